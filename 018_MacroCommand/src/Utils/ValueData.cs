using System;

namespace MacroCommand.Utils
{
    /// <summary>
    /// A value data object for properties from a model
    /// </summary>
    public class ValueData
    {
        /// <summary>
        /// Constructor with no arguments
        /// </summary>
        public ValueData()
        {
            this.PropertyId = 0;
            this.PropertyTypeID = 0;
            // Value starts as an empty array rather than null. Identifier is left null by this
            // constructor.
            this.Value = new byte[] { };
        }

        /// <summary>
        /// Constructor for a value data object
        /// </summary>
        /// <param name="pId">The ID of the property</param>
        /// <param name="typeId">The ID for the type of the property</param>
        /// <param name="value">The value of the property</param>
        /// <param name="sId">String identifier for this property value</param>
        public ValueData(uint pId, ushort typeId, byte[] value, string sId) : this()
        {
            // The parameterless constructor runs first and every field is then overwritten, so
            // Value can still end up null if null is passed in.
            this.PropertyId = pId;
            this.PropertyTypeID = typeId;
            this.Value = value;
            this.Identifier = sId;
        }

        /// <summary>
        /// Readonly Property to get the Property ID
        /// </summary>
        public uint PropertyId { get; protected set; }

        /// <summary>
        /// Readonly Property to get the type of the property
        /// </summary>
        public ushort PropertyTypeID { get; protected set; }

        /// <summary>
        /// Readonly Property to get the value of the property
        /// </summary>
        public byte[] Value { get; protected set; }

        /// <summary>
        /// A string identifier for the property (used to identify properties that came from StatusResources)
        /// </summary>
        public string Identifier { get; protected set; }
    }
}
