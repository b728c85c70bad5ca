using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BrileNo
{
    /// <summary>
    /// Model for a graphic EQ setting on an output line. It holds an action code from 0 to 3, a
    /// gain between -12 and 12 in 0.5 steps, and the module ID. Every value passes range and step
    /// checks in its setter.
    /// </summary>
    public class COutputLineGRAPHICEQ_2 : IOutputLineGRAPHICEQ_2, INotifyPropertyChanged
    {
        #region IMPLEMENTATION VARIABLES
        /// <summary>
        /// Pack = 1 with sequential layout keeps field order without padding. The packet offsets in
        /// GetPayloadData do not follow this struct's memory layout, because the payload is written
        /// field by field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        struct SOutputLineGRAPHICEQ_2
        {
            public byte GRAPHICEQ_2_ACTION; // ACTION
            public Decimal GRAPHICEQ_2_GAIN; // GAIN
            public UInt32 ID; // AUDIO OUTPUT LINE MODULE
        }
        
        private SOutputLineGRAPHICEQ_2 _OutputLineGRAPHICEQ_2;
        #endregion // IMPLEMENTATION VARIABLES
        

        #region CONSTRUCTORS AND DESTRUCTORS
        /// <summary>
        /// Initializes a new instance of the <see cref="COutputLineGRAPHICEQ_2"/> class.
        /// </summary>
        public COutputLineGRAPHICEQ_2()
        {
            // Set the default values
            SetDefaultValues();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="COutputLineGRAPHICEQ_2"/> class that is a copy of 
        /// a COutputLineGRAPHICEQ_2. 
        /// </summary>
        /// <param name="outputlinegraphiceq_2">The outputlinegraphiceq_2 to be created as a copy.</param>
        public COutputLineGRAPHICEQ_2( COutputLineGRAPHICEQ_2 outputlinegraphiceq_2 ) :
            this()
        {
            // Copy the values
            SetValues( outputlinegraphiceq_2 );
        }
        /// <summary>
        /// Finalizes an instance of the <see cref="COutputLineGRAPHICEQ_2"/> class.
        /// </summary>
        ~COutputLineGRAPHICEQ_2()
        {
        }
        #endregion // CONSTRUCTORS AND DESTRUCTORS


        #region PROPERTIES
        /// <summary>
        /// GRAPHICEQ_2_ACTION
        /// </summary>
        public byte GRAPHICEQ_2_ACTION
        {
            get { return _OutputLineGRAPHICEQ_2.GRAPHICEQ_2_ACTION; }
            set
            {
                byte checkValue = value;
                
                /* Is the value inside the range min-max */
                if ( checkValue > GRAPHICEQ_2_ACTION_Max )
                {
                    // GRAPHICEQ_2_ACTION_Max is 3, so for example 7 is stored as 3. Since
                    // ACTION_Min is 0, only this upper clamp can change a byte.
                    checkValue = GRAPHICEQ_2_ACTION_Max;
                }
                if ( checkValue < GRAPHICEQ_2_ACTION_Min )
                {
                    checkValue = GRAPHICEQ_2_ACTION_Min;
                }
                /* Is the value one of the possible valid choices */
                if ( IsValidGRAPHICEQ_2_ACTION( checkValue ) )
                {
                    // With an increment of 1, every clamped action from 0 to 3 is accepted.
                    _OutputLineGRAPHICEQ_2.GRAPHICEQ_2_ACTION = checkValue;
                    OnPropertyChanged( "GRAPHICEQ_2_ACTION" );
                }
            }
        }
        /// <summary>
        /// GRAPHICEQ_2_GAIN
        /// </summary>
        public Decimal GRAPHICEQ_2_GAIN
        {
            get { return _OutputLineGRAPHICEQ_2.GRAPHICEQ_2_GAIN; }
            set
            {
                Decimal checkValue = value;
                
                /* Is the value inside the range min-max */
                if ( checkValue > GRAPHICEQ_2_GAIN_Max )
                {
                    // Out-of-range gains are clamped, not refused: 20 becomes 12.00 and -15
                    // becomes -12.00.
                    checkValue = GRAPHICEQ_2_GAIN_Max;
                }
                if ( checkValue < GRAPHICEQ_2_GAIN_Min )
                {
                    checkValue = GRAPHICEQ_2_GAIN_Min;
                }
                /* Is the value one of the possible valid choices */
                if ( IsValidGRAPHICEQ_2_GAIN( checkValue ) )
                {
                    // Only gains on the 0.5 grid get here. A value such as 0.3 is not rounded to
                    // the nearest step; it is dropped silently, keeping the previous gain and
                    // raising no event.
                    _OutputLineGRAPHICEQ_2.GRAPHICEQ_2_GAIN = checkValue;
                    OnPropertyChanged( "GRAPHICEQ_2_GAIN" );
                }
            }
        }
        /// <summary>
        /// ID
        /// </summary>
        public UInt32 ID
        {
            get { return _OutputLineGRAPHICEQ_2.ID; }
            set
            {
                UInt32 checkValue = value;
                
                /* Is the value inside the range min-max */
                if ( checkValue > ID_Max )
                {
                    // ID_Max is 4294967040, so larger IDs are clamped down to it.
                    checkValue = ID_Max;
                }
                if ( checkValue < ID_Min )
                {
                    checkValue = ID_Min;
                }
                /* Is the value one of the possible valid choices */
                if ( IsValidID( checkValue ) )
                {
                    _OutputLineGRAPHICEQ_2.ID = checkValue;
                    OnPropertyChanged( "ID" );
                }
            }
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static byte GRAPHICEQ_2_ACTION_Max { get { return 3; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static byte GRAPHICEQ_2_ACTION_Min { get { return 0; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static byte GRAPHICEQ_2_ACTION_Default { get { return 0; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static byte GRAPHICEQ_2_ACTION_Increment { get { return 1; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static byte GRAPHICEQ_2_ACTION_Precision { get { return 1; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static bool GRAPHICEQ_2_ACTION_ReadOnly { get { return false; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static UInt32 GRAPHICEQ_2_ACTION_ArrayCount { get { return 0; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static string GRAPHICEQ_2_ACTION_Description { get { return "ACTION"; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static UInt32 GRAPHICEQ_2_ACTION_ParameterNumber { get { return 1; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static UInt32 GRAPHICEQ_2_ACTION_MaxParameterSize { get { return 3; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static UInt32 GRAPHICEQ_2_ACTION_PropertyID { get { return 40; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static Decimal GRAPHICEQ_2_GAIN_Max { get { return 12.00M; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static Decimal GRAPHICEQ_2_GAIN_Min { get { return -12.00M; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static Decimal GRAPHICEQ_2_GAIN_Default { get { return  0.00M; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static Decimal GRAPHICEQ_2_GAIN_Increment { get { return 0.50M; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static byte GRAPHICEQ_2_GAIN_Precision { get { return 1; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static bool GRAPHICEQ_2_GAIN_ReadOnly { get { return false; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static UInt32 GRAPHICEQ_2_GAIN_ArrayCount { get { return 0; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static string GRAPHICEQ_2_GAIN_Description { get { return "GAIN"; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static UInt32 GRAPHICEQ_2_GAIN_ParameterNumber { get { return 2; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static UInt32 GRAPHICEQ_2_GAIN_MaxParameterSize { get { return 6; } }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        public static UInt32 GRAPHICEQ_2_GAIN_PropertyID { get { return 41; } }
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
            // These literals match the _Default properties (0, 0.00M, 0), so change both together.
            // This runs from the constructor before anyone can subscribe, and as a virtual method
            // an override runs before a derived constructor body.
            GRAPHICEQ_2_ACTION = 0;
            // Decimal keeps the scale of 0.00M, so the default gain prints as "0.00" in config
            // strings, while a gain read from a packet prints as, for example, "1.5".
            GRAPHICEQ_2_GAIN = 0.00M;
            ID = 0;
        }
        /// <summary>
        /// Sets the public values from another COutputLineGRAPHICEQ_2 class.
        /// </summary>
        /// <param name="outputlinegraphiceq_2">The class to copy.</param>
        public void SetValues( COutputLineGRAPHICEQ_2 outputlinegraphiceq_2 )
        {
            // Each value goes through its setter, so it is clamped and validated again and raises
            // PropertyChanged. A null source throws NullReferenceException before anything is
            // copied.
            GRAPHICEQ_2_ACTION = outputlinegraphiceq_2.GRAPHICEQ_2_ACTION;
            GRAPHICEQ_2_GAIN = outputlinegraphiceq_2.GRAPHICEQ_2_GAIN;
            ID = outputlinegraphiceq_2.ID;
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
            // Decimal equality ignores scale, so gains of 1.5M and 1.50M compare equal. null or
            // another type gives false.
            return other is COutputLineGRAPHICEQ_2 &&
                _OutputLineGRAPHICEQ_2.GRAPHICEQ_2_ACTION == ( (COutputLineGRAPHICEQ_2)other )._OutputLineGRAPHICEQ_2.GRAPHICEQ_2_ACTION &&
                _OutputLineGRAPHICEQ_2.GRAPHICEQ_2_GAIN == ( (COutputLineGRAPHICEQ_2)other )._OutputLineGRAPHICEQ_2.GRAPHICEQ_2_GAIN &&
                _OutputLineGRAPHICEQ_2.ID == ( (COutputLineGRAPHICEQ_2)other )._OutputLineGRAPHICEQ_2.ID;
        }
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = _OutputLineGRAPHICEQ_2.GRAPHICEQ_2_ACTION.GetHashCode();
                hash = hash * 31 + _OutputLineGRAPHICEQ_2.GRAPHICEQ_2_GAIN.GetHashCode();
                hash = hash * 31 + _OutputLineGRAPHICEQ_2.ID.GetHashCode();
                return hash;
            }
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
            return false
                || IsValidGRAPHICEQ_2_ACTION( _OutputLineGRAPHICEQ_2.GRAPHICEQ_2_ACTION )
                || IsValidGRAPHICEQ_2_GAIN( _OutputLineGRAPHICEQ_2.GRAPHICEQ_2_GAIN )
                || IsValidID( _OutputLineGRAPHICEQ_2.ID )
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
            // InitPayload runs outside the try, so its exceptions propagate rather than returning
            // false.
            C1Packet.InitPayload( out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_2, 2 );
            // Every 0.5 gain step from -12 to 12 is exact as a float, so the (float) cast here and
            // the (decimal) cast in SetPayloadData give back the same value.
            try
            {
                // Layout: byte 0 is the action, bytes 1-4 the gain as a float, bytes 5-16 are left
                // zero, and bytes 17-20 are the ID. The length is 21 = 1 + 16 + 4.
                UInt32 index = 0;
                /* Fill in the length of the payload */
                UInt32 payloadLength = 21;
                /* Initialize the payload to the size of the payload header plus the payload itself */
                payload.Payload = new byte[payloadLength];
                /* Copy the members into the payload */
                
                // GRAPHICEQ_2_ACTION
                payload.Payload[index++] = GRAPHICEQ_2_ACTION;
                
                // GRAPHICEQ_2_GAIN
                BitConverter.GetBytes( (float)GRAPHICEQ_2_GAIN ).CopyTo( payload.Payload, index );
                // The gain takes a 16-byte slot although the float fills only its first 4 bytes.
                // SetPayloadData skips the same 16, so both sides must change together.
                index += 16;
                
                // ID
                BitConverter.GetBytes( _OutputLineGRAPHICEQ_2.ID ).CopyTo( payload.Payload, index );
                index += sizeof( UInt32 );

                /* Calculate the packet payload length from the length of the payload plus its header */
                C1Packet.CalculatePayloadLength( ref payload );
            }
            catch
            {
                // Any exception yields false with the payload partly filled.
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
            if ( payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_2 )
            {
                // Fields are applied in order through their setters, so a short payload leaves
                // earlier fields changed. For example, a 10-byte payload updates the action and
                // gain, then fails on the ID and returns false.
                try
                {
                    /* Save the data in the packet payload corresponding to the class variables */
                    UInt32 index = 0;
                    
                    // GRAPHICEQ_2_ACTION
                    GRAPHICEQ_2_ACTION = payload.Payload[index++];
                    
                    // GRAPHICEQ_2_GAIN
                    GRAPHICEQ_2_GAIN = (decimal)BitConverter.ToSingle( payload.Payload, (int)index );
                    // Matches the 16-byte gain slot written by GetPayloadData, so the ID is read
                    // from offset 17.
                    index += 16;
                    
                    // ID
                    if ( !isCopy )
                    {
                        // Only the ID honours isCopy. The action and gain above are applied
                        // whether or not isCopy is set.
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
                // A payload of another PropertyID is refused with no field changed.
                bRet = false;
            }
            return bRet;
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        /// <param name="configString">A string containing the EPA config string of the MAC commands for the object.</param>
        /// <returns><c>void</c></returns>
        public virtual void GetEPAConfigString( ref string configString )
        {
            // Prefix "<group>,<ID>," shared by every config line below.
            string configBeginning = string.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_2_BlockNumber, ID);
            GetEPAConfigString( configBeginning, ref configString );
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        /// <param name="configBeginning">A string containing the EPA config string beginning for the object.</param>
        /// <param name="configString">A string containing the EPA config string of the MAC commands for the object.</param>
        /// <returns><c>void</c></returns>
        public virtual void GetEPAConfigString( string configBeginning, ref string configString )
        {
            configString += String.Format( "{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_2_BlockNumber, Constants.GRAPHICEQ_2_ACTION_ParameterNumber, GRAPHICEQ_2_ACTION );
            // The gain is formatted with the current culture, so its decimal separator follows the
            // thread's culture setting.
            configString += String.Format( "{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_2_BlockNumber, Constants.GRAPHICEQ_2_GAIN_ParameterNumber, GRAPHICEQ_2_GAIN );
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        /// <param name="configString">The group configurations for the specific parameters of this item</param>
        /// <returns><c>void</c></returns>
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Overwrites configString instead of appending.
            configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_2_BlockNumber, ID);
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        /// <returns><c>void</c></returns>
        public virtual void GetEPAMacroString( string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring )
        {
            string subblockPrefix = String.Format( "{0},{1},{2},", prefix, subBlockNumber, parameterNumber );
            // macrostring is set only when both the sub-block and the parameter number match. Any
            // other pair leaves it as it was passed in.
            if ( subBlockNumber == Constants.OutputLineGRAPHICEQ_2_BlockNumber )
            {
                switch ( parameterNumber )
                {
                    case Constants.GRAPHICEQ_2_ACTION_ParameterNumber:
                        // The result has the form "<prefix>,<value>".
                        macrostring = String.Format( "{0},{1}",  prefix, GRAPHICEQ_2_ACTION  );
                        break;
                    case Constants.GRAPHICEQ_2_GAIN_ParameterNumber:
                        macrostring = String.Format( "{0},{1}",  prefix, GRAPHICEQ_2_GAIN  );
                        break;
                }
            }
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        /// <param name="payloadLength">A string containing the payload length of the packets for the object.</param>
        /// <returns><c>void</c></returns>
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Sum the payload lengths of the members of this STRUCT
            UInt32 epaLength = GRAPHICEQ_2_ACTION_MaxParameterSize
                + GRAPHICEQ_2_GAIN_MaxParameterSize
                + ID_MaxParameterSize;
            
            // create the payload lengths string
            payloadLength = string.Format("{0}", epaLength);
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        /// <param name="payload">A string containing the EPA string of the payload members for the object.</param>
        /// <returns><c>void</c></returns>
        public virtual void GetEPACommandPayload( ref string payload )
        {
            // create the payload string from the members
            payload += C1Packet.ConvertNumberToString( GRAPHICEQ_2_ACTION, GRAPHICEQ_2_ACTION_MaxParameterSize, GRAPHICEQ_2_ACTION.ToString().Length );
            // Fields are fixed width: 3 characters for the action and 6 for the gain, 9 in total,
            // as GetEPAPayloadLength reports. SetEPACommandPayload reads them back in this same
            // order.
            payload += C1Packet.ConvertNumberToString( (double)GRAPHICEQ_2_GAIN, GRAPHICEQ_2_GAIN_MaxParameterSize, GRAPHICEQ_2_GAIN.ToString().Length );
        }
        /// <summary>GENERATED CODE, DO NOT CHANGE - MAINTAINED BY VISUAL STUDIO</summary>
        /// <param name="payload">A string containing the EPA string of the payload members for the object.</param>
        /// <returns><c>void</c></returns>
        public virtual void SetEPACommandPayload( string payload )
        {
            // set the payload members from the payload string
            int charIndex = 0;
            // The order and widths (3, then 6) must match GetEPACommandPayload, because charIndex
            // advances across both fields. Convert.ToByte throws OverflowException for a number
            // outside 0-255, and nothing here catches it.
            GRAPHICEQ_2_ACTION = Convert.ToByte( C1Packet.ConvertStringToNumber( payload, ref charIndex, GRAPHICEQ_2_ACTION_MaxParameterSize ) );
            // The gain goes through its setter, so an off-step value from the string is ignored
            // and the previous gain is kept.
            GRAPHICEQ_2_GAIN = (decimal)C1Packet.ConvertStringToNumber( payload, ref charIndex, GRAPHICEQ_2_GAIN_MaxParameterSize );
        }
        /// <summary>
        /// Determines whether the specified graphiceq_2_action is valid.
        /// </summary>
        /// <param name="graphiceq_2_action">ACTION</param>
        /// <returns>
        /// true if the specified graphiceq_2_action is valid; otherwise, false.
        /// </returns>
        protected bool IsValidGRAPHICEQ_2_ACTION( byte graphiceq_2_action )
        {
            bool isValid = true;
            if ( graphiceq_2_action < GRAPHICEQ_2_ACTION_Min || graphiceq_2_action > GRAPHICEQ_2_ACTION_Max )
            {
                isValid = false;
            }
            else if ( ( graphiceq_2_action - GRAPHICEQ_2_ACTION_Min ) % GRAPHICEQ_2_ACTION_Increment != 0 && !( graphiceq_2_action == GRAPHICEQ_2_ACTION_Max ) )
            {
                isValid = false;
            }
            return isValid;
        }
        /// <summary>
        /// Determines whether the specified graphiceq_2_gain is valid.
        /// </summary>
        /// <param name="graphiceq_2_gain">GAIN</param>
        /// <returns>
        /// true if the specified graphiceq_2_gain is valid; otherwise, false.
        /// </returns>
        protected bool IsValidGRAPHICEQ_2_GAIN( decimal graphiceq_2_gain )
        {
            bool isValid = true;
            // Bounds are compared in whole thousandths: -12.00 to 12.00 becomes -12000 to 12000.
            // Convert.ToInt64 rounds to the nearest whole number, ties to even.
            if ( Convert.ToInt64( graphiceq_2_gain * 1000 ) < Convert.ToInt64(GRAPHICEQ_2_GAIN_Min*1000) || Convert.ToInt64( graphiceq_2_gain * 1000 ) > Convert.ToInt64(GRAPHICEQ_2_GAIN_Max*1000) )
            {
                isValid = false;
            }
            else if ( ( Convert.ToInt64( graphiceq_2_gain * 1000 ) % Convert.ToInt64( GRAPHICEQ_2_GAIN_Increment * 1000 ) != 0 ) && !( graphiceq_2_gain == GRAPHICEQ_2_GAIN_Max ) )
            {
                // Step test on the scaled value: 1.5 gives 1500 % 500 = 0 and passes, while 1.25
                // gives 1250 % 500 = 250 and fails. C# keeps the dividend's sign, so -1.25 gives
                // -250 and also fails. The GAIN_Max exemption only matters for an off-grid
                // maximum; 12000 % 500 is 0.
                isValid = false;
            }
            return isValid;
        }
        /// <summary>
        /// Determines whether the specified ID is valid.
        /// </summary>
        /// <param name="id">AUDIO OUTPUT LINE MODULE</param>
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
                isValid = false;
            }
            return isValid;
        }
        #endregion // IMPLEMENTATION METHODS


        #region PROPERTY CHANGED
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // The local copy keeps a handler removed on another thread, between the null test and
            // the call, from causing a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    } // end class COutputLineGRAPHICEQ_2
} // end namespace BrileNo
