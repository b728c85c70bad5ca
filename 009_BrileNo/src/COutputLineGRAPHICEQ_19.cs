using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BrileNo
{
    /// <summary>
    /// Model for a graphic EQ module holding only its ID. It has no EQ parameters, so no parameter
    /// values appear in its config or command strings.
    /// </summary>
    public class COutputLineGRAPHICEQ_19 : IOutputLineGRAPHICEQ_19, INotifyPropertyChanged
    {
        #region IMPLEMENTATION VARIABLES
        /// <summary>
        /// Pack = 1 with sequential layout keeps field order without padding. The packet is still
        /// assembled field by field rather than from this struct's memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        struct SOutputLineGRAPHICEQ_19
        {
            public UInt32 ID; // GRAPHIC EQ MODULE
        }
        
        private SOutputLineGRAPHICEQ_19 _OutputLineGRAPHICEQ_19;
        #endregion // IMPLEMENTATION VARIABLES
        

        #region CONSTRUCTORS AND DESTRUCTORS
        /// <summary>
        /// Initializes a new instance of the <see cref="COutputLineGRAPHICEQ_19"/> class.
        /// </summary>
        public COutputLineGRAPHICEQ_19()
        {
            // Set the default values
            SetDefaultValues();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="COutputLineGRAPHICEQ_19"/> class that is a copy of 
        /// a COutputLineGRAPHICEQ_19. 
        /// </summary>
        /// <param name="outputlinegraphiceq_19">The outputlinegraphiceq_19 to be created as a copy.</param>
        public COutputLineGRAPHICEQ_19( COutputLineGRAPHICEQ_19 outputlinegraphiceq_19 ) :
            this()
        {
            // Copy the values
            SetValues( outputlinegraphiceq_19 );
        }
        /// <summary>
        /// Finalizes an instance of the <see cref="COutputLineGRAPHICEQ_19"/> class.
        /// </summary>
        ~COutputLineGRAPHICEQ_19()
        {
        }
        #endregion // CONSTRUCTORS AND DESTRUCTORS


        #region PROPERTIES
        /// <summary>
        /// ID
        /// </summary>
        public UInt32 ID
        {
            get { return _OutputLineGRAPHICEQ_19.ID; }
            set
            {
                // Setter rule: clamp into ID_Min..ID_Max, then keep only what IsValidID accepts. A
                // rejected value leaves the field alone and raises no event.
                UInt32 checkValue = value;
                
                /* Is the value inside the range min-max */
                if ( checkValue > ID_Max )
                {
                    // ID_Max is 4294967040, so UInt32.MaxValue (4294967295) becomes 4294967040
                    // instead of being refused.
                    checkValue = ID_Max;
                }
                if ( checkValue < ID_Min )
                {
                    checkValue = ID_Min;
                }
                /* Is the value one of the possible valid choices */
                if ( IsValidID( checkValue ) )
                {
                    // With an ID_Increment of 1, every clamped value is valid and gets stored.
                    _OutputLineGRAPHICEQ_19.ID = checkValue;
                    // Raised on every accepted assignment, also when the ID is unchanged.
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
            // Called from the constructor before any subscriber exists, so this notification is
            // not seen. As the method is virtual, an override runs before a derived constructor
            // body.
            ID = 0;
        }
        /// <summary>
        /// Sets the public values from another COutputLineGRAPHICEQ_19 class.
        /// </summary>
        /// <param name="outputlinegraphiceq_19">The class to copy.</param>
        public void SetValues( COutputLineGRAPHICEQ_19 outputlinegraphiceq_19 )
        {
            // Uses the setter, so the copied ID is clamped and validated again and PropertyChanged
            // fires. A null source throws NullReferenceException.
            ID = outputlinegraphiceq_19.ID;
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
            // The is test makes null or another type compare false. Only the stored ID is
            // compared.
            return other is COutputLineGRAPHICEQ_19 &&
                _OutputLineGRAPHICEQ_19.ID == ( (COutputLineGRAPHICEQ_19)other )._OutputLineGRAPHICEQ_19.ID;
        }
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            return _OutputLineGRAPHICEQ_19.ID.GetHashCode();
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
            // Only the setter writes the ID, and it keeps valid values only, so this holds for
            // instances built through the class.
            return true
                && IsValidID( _OutputLineGRAPHICEQ_19.ID )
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
            // InitPayload is called outside the try, so an exception from it propagates instead of
            // producing false.
            C1Packet.InitPayload( out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_19, 2 );
            try
            {
                // Layout: bytes 0-3 carry the ID in BitConverter's host byte order, 4 bytes in
                // total.
                UInt32 index = 0;
                /* Fill in the length of the payload */
                UInt32 payloadLength = 4;
                /* Initialize the payload to the size of the payload header plus the payload itself */
                payload.Payload = new byte[payloadLength];
                /* Copy the members into the payload */
                
                // ID
                BitConverter.GetBytes( _OutputLineGRAPHICEQ_19.ID ).CopyTo( payload.Payload, index );
                index += sizeof( UInt32 );

                /* Calculate the packet payload length from the length of the payload plus its header */
                C1Packet.CalculatePayloadLength( ref payload );
            }
            catch
            {
                // Any exception gives false, with the payload as InitPayload and the partial copy
                // left it.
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
            if ( payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_19 )
            {
                // A null Payload or one under 4 bytes makes BitConverter throw. That is caught
                // below and reported as false.
                try
                {
                    /* Save the data in the packet payload corresponding to the class variables */
                    UInt32 index = 0;
                    
                    // ID
                    if ( !isCopy )
                    {
                        // Only runs when isCopy is false. With isCopy true the ID is kept and the
                        // call only verifies the payload type. Values above ID_Max are clamped by
                        // the setter.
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
                // Payloads of another PropertyID are refused and the object stays as it was.
                bRet = false;
            }
            return bRet;
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        /// <param name="configString">A string containing the EPA config string of the MAC commands for the object.</param>
        /// <returns><c>void</c></returns>
        public virtual void GetEPAConfigString( ref string configString )
        {
            // Builds "<group>,<ID>," as the start of each config line. For example, ID 5 gives
            // "<group>,5,".
            string configBeginning = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_19_BlockNumber, ID);
            // The overload called here adds nothing, so configString comes back unchanged for this
            // class.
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
            // Overwrites configString rather than appending, unlike GetEPAConfigString.
            configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_19_BlockNumber, ID);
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
                // The step is counted from ID_Min with ID_Max exempt. An increment of 1 accepts
                // every in-range value.
                isValid = false;
            }
            return isValid;
        }
        #endregion // IMPLEMENTATION METHODS


        #region PROPERTY CHANGED
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // Taking a local copy means a handler removed on another thread between the null test
            // and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    } // end class COutputLineGRAPHICEQ_19
} // end namespace BrileNo
