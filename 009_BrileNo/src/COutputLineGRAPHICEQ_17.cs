using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BrileNo
{
    /// <summary>
    /// Model for a graphic EQ module that holds only its ID. It has no EQ parameters, so its config
    /// and command strings carry no parameter values.
    /// </summary>
    public class COutputLineGRAPHICEQ_17 : IOutputLineGRAPHICEQ_17, INotifyPropertyChanged
    {
        #region IMPLEMENTATION VARIABLES
        /// <summary>
        /// Sequential layout with Pack = 1 keeps the field in declaration order with no padding.
        /// The packet payload is built field by field, not copied from this struct's memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        struct SOutputLineGRAPHICEQ_17
        {
            public UInt32 ID; // GRAPHIC EQ MODULE
        }
        
        private SOutputLineGRAPHICEQ_17 _OutputLineGRAPHICEQ_17;
        #endregion // IMPLEMENTATION VARIABLES
        

        #region CONSTRUCTORS AND DESTRUCTORS
        /// <summary>
        /// Initializes a new instance of the <see cref="COutputLineGRAPHICEQ_17"/> class.
        /// </summary>
        public COutputLineGRAPHICEQ_17()
        {
            // Set the default values
            SetDefaultValues();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="COutputLineGRAPHICEQ_17"/> class that is a copy of 
        /// a COutputLineGRAPHICEQ_17. 
        /// </summary>
        /// <param name="outputlinegraphiceq_17">The outputlinegraphiceq_17 to be created as a copy.</param>
        public COutputLineGRAPHICEQ_17( COutputLineGRAPHICEQ_17 outputlinegraphiceq_17 ) :
            this()
        {
            // Copy the values
            SetValues( outputlinegraphiceq_17 );
        }
        /// <summary>
        /// Finalizes an instance of the <see cref="COutputLineGRAPHICEQ_17"/> class.
        /// </summary>
        ~COutputLineGRAPHICEQ_17()
        {
        }
        #endregion // CONSTRUCTORS AND DESTRUCTORS


        #region PROPERTIES
        /// <summary>
        /// ID
        /// </summary>
        public UInt32 ID
        {
            get { return _OutputLineGRAPHICEQ_17.ID; }
            set
            {
                // Setter rule: clamp into ID_Min..ID_Max, then store only if IsValidID accepts the
                // result. A rejected value leaves the field unchanged and raises no event.
                UInt32 checkValue = value;
                
                /* Is the value inside the range min-max */
                if ( checkValue > ID_Max )
                {
                    // ID_Max is 4294967040, so UInt32.MaxValue (4294967295) is stored as
                    // 4294967040 rather than refused.
                    checkValue = ID_Max;
                }
                if ( checkValue < ID_Min )
                {
                    checkValue = ID_Min;
                }
                /* Is the value one of the possible valid choices */
                if ( IsValidID( checkValue ) )
                {
                    // With ID_Increment at 1, IsValidID accepts every clamped value, so any
                    // assignment is stored.
                    _OutputLineGRAPHICEQ_17.ID = checkValue;
                    // Raised on every accepted assignment, even when the new ID equals the old
                    // one.
                    OnPropertyChanged( "ID" );
                }
            }
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static UInt32 ID_Max { get { return 4294967040; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static UInt32 ID_Min { get { return 0; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static UInt32 ID_Default { get { return 0; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static UInt32 ID_Increment { get { return 1; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static byte ID_Precision { get { return 1; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static bool ID_ReadOnly { get { return false; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static UInt32 ID_ArrayCount { get { return 0; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static string ID_Description { get { return ""; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static UInt32 ID_ParameterNumber { get { return 0; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static UInt32 ID_MaxParameterSize { get { return 0; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static UInt32 ID_PropertyID { get { return 286; } }
        #endregion PROPERTIES


        #region IMPLEMENTATION METHODS
        /// <summary>
        /// Sets the public values to their default value.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Called from the constructor before any handler can subscribe, so this change
            // notification is never observed. Because the method is virtual, an override runs
            // before a derived constructor body.
            ID = 0;
        }
        /// <summary>
        /// Sets the public values from another COutputLineGRAPHICEQ_17 class.
        /// </summary>
        /// <param name="outputlinegraphiceq_17">The class to copy.</param>
        public void SetValues( COutputLineGRAPHICEQ_17 outputlinegraphiceq_17 )
        {
            // Goes through the ID setter, so the copied value is clamped and checked again and
            // PropertyChanged fires. A null source throws NullReferenceException.
            ID = outputlinegraphiceq_17.ID;
        }
        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals( object other )
        {
            // The is test turns null or another type into false. Only the stored ID is compared.
            return other is COutputLineGRAPHICEQ_17 &&
                _OutputLineGRAPHICEQ_17.ID == ( (COutputLineGRAPHICEQ_17)other )._OutputLineGRAPHICEQ_17.ID;
        }
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            return _OutputLineGRAPHICEQ_17.ID.GetHashCode();
        }
        /// <summary>
        /// Determines whether the entire object is valid
        /// </summary>
        /// <returns>
        ///   <c>true</c> if valid; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>
        /// GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO
        /// </remarks>
        public virtual bool IsValid()
        {
            // Only the setter writes the ID, and it stores valid values only, so this holds for
            // any instance built through the class.
            return true
                && IsValidID( _OutputLineGRAPHICEQ_17.ID )
                ;
        }
        /// <summary>
        /// Gets the packet payload data to be used when creating 
        /// a packet that represents this class.
        /// </summary>
        /// <param name="payload">Structure representing the packet payload.</param>
        /// <returns>
        /// boolean - true if number conversion of packet payload data is successful;  false otherwise.
        /// </returns>
        public virtual bool GetPayloadData( out C1Packet.SPayload payload )
        {
            /* Initialize output */
            bool bRet = true;
            // InitPayload runs outside the try, so an exception from it propagates instead of
            // producing false.
            C1Packet.InitPayload( out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_17, 2 );
            try
            {
                // Layout: bytes 0-3 hold the ID in BitConverter's host byte order, 4 bytes in all.
                UInt32 index = 0;
                /* Fill in the length of the payload */
                UInt32 payloadLength = 4;
                /* Initialize the payload to the size of the payload header plus the payload itself */
                payload.Payload = new byte[payloadLength];
                /* Copy the members into the payload */
                
                // ID
                BitConverter.GetBytes( _OutputLineGRAPHICEQ_17.ID ).CopyTo( payload.Payload, index );
                index += sizeof( UInt32 );

                /* Calculate the packet payload length from the length of the payload plus its header */
                C1Packet.CalculatePayloadLength( ref payload );
            }
            catch
            {
                // Any exception ends the build with false. The payload then keeps whatever
                // InitPayload and the partial copy left in it.
                bRet = false;
            }
            return bRet;
        }
        /// <summary>
        /// Sets class values from a packet payload.
        /// </summary>
        /// <param name="payload">Packet payload data. A structure containing the packet payload.</param>
        /// <param name="isCopy">boolean - Determines if the parameters and properties are also changed or if values only do a copy</param>
        /// <returns>
        /// boolean - true if number conversion of packet payload data is successful;  false otherwise.
        /// </returns>
        public virtual bool SetPayloadData( C1Packet.SPayload payload, bool isCopy = false )
        {
            /* Initialize output */
            bool bRet = true;
            /* Verify the payload type is correct */
            if ( payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_17 )
            {
                // A null Payload array or one shorter than 4 bytes makes BitConverter throw, which
                // is caught below and returned as false.
                try
                {
                    /* Save the data in the packet payload corresponding to the class variables */
                    UInt32 index = 0;
                    
                    // ID
                    if ( !isCopy )
                    {
                        // Reached only when isCopy is false. With isCopy true the current ID is
                        // kept and the call only checks the payload type. The value passes through
                        // the setter, so anything above ID_Max is clamped.
                        ID = BitConverter.ToUInt32( payload.Payload, (int)index );
                    }
                    index += sizeof( UInt32 );
                }
                catch
                {
                    bRet = false;
                }
            }
            else
            {
                // A payload of any other PropertyID is refused without changing this object.
                bRet = false;
            }
            return bRet;
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        /// <param name="configString">A string containing the EPA config string of the MAC commands for the object.</param>
        /// <returns><c>void</c></returns>
        public virtual void GetEPAConfigString( ref string configString )
        {
            // Builds the prefix "<group>,<ID>," for each config line. For example, ID 5 gives
            // "<group>,5,".
            string configBeginning = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_17_BlockNumber, ID);
            // The overload called here appends nothing, so configString comes back unchanged for
            // this class.
            GetEPAConfigString( configBeginning, ref configString );
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        /// <param name="configBeginning">A string containing the EPA config string beginning for the object.</param>
        /// <param name="configString">A string containing the EPA config string of the MAC commands for the object.</param>
        /// <returns><c>void</c></returns>
        public virtual void GetEPAConfigString( string configBeginning, ref string configString )
        {
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        /// <param name="configString">The group configurations for the specific parameters of this item</param>
        /// <returns><c>void</c></returns>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Overwrites configString instead of appending to it, unlike GetEPAConfigString.
            configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_17_BlockNumber, ID);
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        /// <returns><c>void</c></returns>
        public virtual void GetEPAMacroString( string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring )
        {
            string subblockPrefix = String.Format( "{0},{1},{2},", prefix, subBlockNumber, parameterNumber );
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        /// <param name="payloadLength">A string containing the payload length of the packets for the object.</param>
        /// <returns><c>void</c></returns>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Sum the payload lengths of the members of this STRUCT
            UInt32 epaLength = ID_MaxParameterSize;
            
            // create the payload lengths string
            payloadLength = string.Format("{0}", epaLength);
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        /// <param name="payload">A string containing the EPA string of the payload members for the object.</param>
        /// <returns><c>void</c></returns>
        public virtual void GetEPACommandPayload( ref string payload )
        {
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        /// <param name="payload">A string containing the EPA string of the payload members for the object.</param>
        /// <returns><c>void</c></returns>
        public virtual void SetEPACommandPayload( string payload )
        {
        }
        /// <summary>
        /// Determines whether the specified ID is valid.
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>
        /// true if the specified id is valid; otherwise, false.
        /// </returns>
        protected bool IsValidID( UInt32 id )
        {
            bool isValid = true;
            if ( id < ID_Min || id > ID_Max )
            {
                isValid = false;
            }
            else if ( ( id - ID_Min ) % ID_Increment != 0 && !( id == ID_Max ) )
            {
                // The step is measured from ID_Min and ID_Max itself is exempt. With an increment
                // of 1, any value in range passes.
                isValid = false;
            }
            return isValid;
        }
        #endregion // IMPLEMENTATION METHODS


        #region PROPERTY CHANGED
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null test and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    } // end class COutputLineGRAPHICEQ_17
} // end namespace BrileNo
