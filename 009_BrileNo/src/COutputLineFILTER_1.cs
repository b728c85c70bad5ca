/*
 * Holds the settings of one output-line filter: a type code, three decimal values, a bypass flag,
 * a short text field and an ID. It moves them between this object and several binary and text
 * formats. Apart from the constructor's first empty-text assignment, every write goes through a
 * property setter. Each numeric setter clamps input to the range given by the matching static
 * Max/Min properties. Every setter then runs the matching IsValid method and, only when that
 * passes, stores the value and raises PropertyChanged. Copying, binary payload decoding and EPA
 * command decoding all assign through those setters, so they share the same clamping and silent
 * rejection. Encoders and decoders keep one field order (TYPE, FCY, GAIN, BW, BYPASS, ALL, then
 * ID), so each reader must match its writer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BrileNo
{
    //--------------------------------------------------------------------------

    public class COutputLineFILTER_1 : IOutputLineFILTER_1, INotifyPropertyChanged
    {
        #region Structures ---------------------------------------------------
        
        /// <summary>
        /// Single backing store for every property; getters read it directly while writes go
        /// through the setters. Sequential layout with Pack = 1 only matters if the struct is
        /// marshaled; the binary payload below is built field by field, not copied from this
        /// layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutputLineFILTER_1 
        {
			public byte		FILTER_1_TYPE;
			public decimal	FILTER_1_FCY;
			public decimal	FILTER_1_GAIN;
			public decimal	FILTER_1_BW;
			public byte		FILTER_1_BYPASS;
			/// <summary>
			/// A string field in a struct starts as null, which is why the constructor assigns
			/// string.Empty before anything else.
			/// </summary>
			public string	FILTER_1_ALL;
			public uint		ID;
        }

        #endregion //Structures

        #region Variables ----------------------------------------------------

        /// <summary>
        /// Held by value inside the class, so Equals can read another instance's fields through its
        /// private copy of this struct.
        /// </summary>
        private SOutputLineFILTER_1 _OutputLineFILTER_1;

        #endregion //Variables
        
        #region Construction/Destruction ------------------------------------

        public COutputLineFILTER_1()
        {
            // Gives the text field a non-null value before any setter runs, so the getter never
            // hands out null during construction.
            _OutputLineFILTER_1.FILTER_1_ALL = string.Empty;
            // Applies defaults through the setters; no handler can be attached yet, so the
            // PropertyChanged events raised here reach nobody.
            SetDefaultValues();
        }

        //----------------------------------------------------------------------
        
        public COutputLineFILTER_1(COutputLineFILTER_1 outputlinefilter_1)
            : this()
        {
            // Runs after this() has applied defaults, then copies each value through the setters,
            // so the source's values are clamped and validated again; a null source throws
            // NullReferenceException when its first property is read.
            SetValues(outputlinefilter_1);
        }

        //----------------------------------------------------------------------

        ~COutputLineFILTER_1() 
        {
        }

        #endregion //Construction/Destruction

        #region Properties ---------------------------------------------------
        //------------------------------------
        // FILTER_1_TYPE Property
        public byte FILTER_1_TYPE
        {
            get { return _OutputLineFILTER_1.FILTER_1_TYPE; }
            set 
            {
				byte valueCur = value;

                // Clamps before validating, e.g. 200 becomes 11 and is stored, so out-of-range
                // input is limited here rather than rejected.
                if (valueCur > 11)
                    valueCur = 11;
                if (valueCur < 0)
                    valueCur = 0;
                // Store and notification happen only when validation passes; otherwise the old
                // value stays and no event fires. The event also fires when the new value equals
                // the old one.
                if (IsValidFILTER_1_TYPE(valueCur))
                {
                    _OutputLineFILTER_1.FILTER_1_TYPE = valueCur;
                    OnPropertyChanged("FILTER_1_TYPE");
                }
            }
        }

        /// <summary>
        /// Max and Min repeat the limits hard-coded in the setter and in IsValidFILTER_1_TYPE;
        /// changing one place without the others lets the published range and the enforced range
        /// drift apart.
        /// </summary>
        public static byte FILTER_1_TYPE_Max
        {
            get { return 11; }
        }

        public static byte FILTER_1_TYPE_Min
        {
            get { return 0; }
        }

        public static byte FILTER_1_TYPE_Default
        {
            get { return 0; }
        }

        public static byte FILTER_1_TYPE_Increment
        {
            get { return 1; }
        }

        public static byte FILTER_1_TYPE_Precision
        {
            get { return 1; }
        }

        public static bool FILTER_1_TYPE_ReadOnly
        {
            get { return false; }
        }

        public static uint FILTER_1_TYPE_ArrayCount
        {
            get { return 0; }
        }
        
        public static string FILTER_1_TYPE_Description
        {
            get { return "TYPE"; }
        }
        
        /// <summary>
        /// ParameterNumber values 1 through 6 match the parameter cases in GetEPAMacroString, which
        /// switches on literal numbers rather than reading these properties.
        /// </summary>
        public static uint FILTER_1_TYPE_ParameterNumber
        {
            get { return 1; }
        }
        
        /// <summary>
        /// MaxParameterSize is the fixed text width used by GetEPACommandPayload and
        /// SetEPACommandPayload and is summed by GetEPAPayloadLength.
        /// </summary>
        public static uint FILTER_1_TYPE_MaxParameterSize
        {
            get { return 3; }
        }
        
        public static uint FILTER_1_TYPE_PropertyID
        {
            get { return 10; }
        }
        
		#region value arrays if present


		#endregion //value arrays if present


        //------------------------------------
        // FILTER_1_FCY Property
        public decimal FILTER_1_FCY
        {
            get { return _OutputLineFILTER_1.FILTER_1_FCY; }
            set 
            {
				decimal valueCur = value;

                // Clamps to 20.00..20000.00 first, e.g. 25000 becomes 20000.00 and 5 becomes
                // 20.00, so only a step error can make IsValidFILTER_1_FCY reject the value.
                if (valueCur > 20000.00M)
                    valueCur = 20000.00M;
                if (valueCur < 20.00M)
                    valueCur = 20.00M;
                // A value inside the range but off the 0.01 step, such as 1000.005, fails
                // validation and is dropped silently, leaving the previous frequency in place.
                if (IsValidFILTER_1_FCY(valueCur))
                {
                    _OutputLineFILTER_1.FILTER_1_FCY = valueCur;
                    OnPropertyChanged("FILTER_1_FCY");
                }
            }
        }

        public static decimal FILTER_1_FCY_Max
        {
            get { return 20000.00M; }
        }

        public static decimal FILTER_1_FCY_Min
        {
            get { return 20.00M; }
        }

        /// <summary>
        /// Matches the value SetDefaultValues assigns.
        /// </summary>
        public static decimal FILTER_1_FCY_Default
        {
            get { return 1000.00M; }
        }

        public static decimal FILTER_1_FCY_Increment
        {
            // The step the validator enforces by scaling to thousandths and testing divisibility
            // by 10.
            get { return 0.01M; }
        }

        public static byte FILTER_1_FCY_Precision
        {
            get { return 2; }
        }

        public static bool FILTER_1_FCY_ReadOnly
        {
            get { return false; }
        }

        public static uint FILTER_1_FCY_ArrayCount
        {
            get { return 0; }
        }
        
        public static string FILTER_1_FCY_Description
        {
            get { return "FCY"; }
        }
        
        public static uint FILTER_1_FCY_ParameterNumber
        {
            get { return 2; }
        }
        
        public static uint FILTER_1_FCY_MaxParameterSize
        {
            get { return 10; }
        }
        
        public static uint FILTER_1_FCY_PropertyID
        {
            get { return 11; }
        }
        
		#region value arrays if present


		#endregion //value arrays if present


        //------------------------------------
        // FILTER_1_GAIN Property
        public decimal FILTER_1_GAIN
        {
            get { return _OutputLineFILTER_1.FILTER_1_GAIN; }
            set 
            {
				decimal valueCur = value;

                // Range is -15.00..15.00; e.g. 20 is stored as 15.00, while -3.456 stays in range
                // but fails the 0.01 step check and is ignored.
                if (valueCur > 15.00M)
                    valueCur = 15.00M;
                if (valueCur < -15.00M)
                    valueCur = -15.00M;
                if (IsValidFILTER_1_GAIN(valueCur))
                {
                    _OutputLineFILTER_1.FILTER_1_GAIN = valueCur;
                    OnPropertyChanged("FILTER_1_GAIN");
                }
            }
        }

        public static decimal FILTER_1_GAIN_Max
        {
            get { return 15.00M; }
        }

        public static decimal FILTER_1_GAIN_Min
        {
            get { return -15.00M; }
        }

        public static decimal FILTER_1_GAIN_Default
        {
            get { return 0.00M; }
        }

        public static decimal FILTER_1_GAIN_Increment
        {
            get { return 0.01M; }
        }

        public static byte FILTER_1_GAIN_Precision
        {
            get { return 2; }
        }

        public static bool FILTER_1_GAIN_ReadOnly
        {
            get { return false; }
        }

        public static uint FILTER_1_GAIN_ArrayCount
        {
            get { return 0; }
        }
        
        public static string FILTER_1_GAIN_Description
        {
            get { return "GAIN"; }
        }
        
        public static uint FILTER_1_GAIN_ParameterNumber
        {
            get { return 3; }
        }
        
        public static uint FILTER_1_GAIN_MaxParameterSize
        {
            get { return 7; }
        }
        
        public static uint FILTER_1_GAIN_PropertyID
        {
            get { return 12; }
        }
        
		#region value arrays if present


		#endregion //value arrays if present


        //------------------------------------
        // FILTER_1_BW Property
        public decimal FILTER_1_BW
        {
            get { return _OutputLineFILTER_1.FILTER_1_BW; }
            set 
            {
				decimal valueCur = value;

                // Range is 0.05..5.00; a value of 0 is raised to 0.05 and accepted.
                if (valueCur > 5.00M)
                    valueCur = 5.00M;
                if (valueCur < 0.05M)
                    valueCur = 0.05M;
                if (IsValidFILTER_1_BW(valueCur))
                {
                    _OutputLineFILTER_1.FILTER_1_BW = valueCur;
                    OnPropertyChanged("FILTER_1_BW");
                }
            }
        }

        public static decimal FILTER_1_BW_Max
        {
            get { return 5.00M; }
        }

        public static decimal FILTER_1_BW_Min
        {
            get { return 0.05M; }
        }

        public static decimal FILTER_1_BW_Default
        {
            // 0.33 lies on the 0.01 grid (330 thousandths, divisible by 10), so the default passes
            // validation.
            get { return 0.33M; }
        }

        public static decimal FILTER_1_BW_Increment
        {
            get { return 0.01M; }
        }

        public static byte FILTER_1_BW_Precision
        {
            get { return 2; }
        }

        public static bool FILTER_1_BW_ReadOnly
        {
            get { return false; }
        }

        public static uint FILTER_1_BW_ArrayCount
        {
            get { return 0; }
        }
        
        public static string FILTER_1_BW_Description
        {
            get { return "BW"; }
        }
        
        public static uint FILTER_1_BW_ParameterNumber
        {
            get { return 4; }
        }
        
        public static uint FILTER_1_BW_MaxParameterSize
        {
            get { return 6; }
        }
        
        public static uint FILTER_1_BW_PropertyID
        {
            get { return 13; }
        }
        
		#region value arrays if present


		#endregion //value arrays if present


        //------------------------------------
        // FILTER_1_BYPASS Property
        public byte FILTER_1_BYPASS
        {
            get { return _OutputLineFILTER_1.FILTER_1_BYPASS; }
            set 
            {
				byte valueCur = value;

                // Any byte above 1 collapses to 1, so the field only ever holds 0 or 1.
                if (valueCur > 1)
                    valueCur = 1;
                if (valueCur < 0)
                    valueCur = 0;
                if (IsValidFILTER_1_BYPASS(valueCur))
                {
                    _OutputLineFILTER_1.FILTER_1_BYPASS = valueCur;
                    OnPropertyChanged("FILTER_1_BYPASS");
                }
            }
        }

        public static byte FILTER_1_BYPASS_Max
        {
            get { return 1; }
        }

        public static byte FILTER_1_BYPASS_Min
        {
            get { return 0; }
        }

        public static byte FILTER_1_BYPASS_Default
        {
            get { return 1; }
        }

        public static byte FILTER_1_BYPASS_Increment
        {
            get { return 1; }
        }

        public static byte FILTER_1_BYPASS_Precision
        {
            get { return 1; }
        }

        public static bool FILTER_1_BYPASS_ReadOnly
        {
            get { return false; }
        }

        public static uint FILTER_1_BYPASS_ArrayCount
        {
            get { return 0; }
        }
        
        public static string FILTER_1_BYPASS_Description
        {
            get { return "BYPASS"; }
        }
        
        public static uint FILTER_1_BYPASS_ParameterNumber
        {
            get { return 5; }
        }
        
        public static uint FILTER_1_BYPASS_MaxParameterSize
        {
            get { return 6; }
        }
        
        public static uint FILTER_1_BYPASS_PropertyID
        {
            get { return 14; }
        }
        
		#region value arrays if present


		#endregion //value arrays if present


        //------------------------------------
        // FILTER_1_ALL Property
        public string FILTER_1_ALL
        {
            get { return _OutputLineFILTER_1.FILTER_1_ALL; }
            set 
            {
				string valueCur = value;

                // Text is not clamped: null or anything longer than three characters is rejected
                // and the old text kept, so a four-character string is ignored rather than
                // truncated.
                if (IsValidFILTER_1_ALL(valueCur))
                {
                    _OutputLineFILTER_1.FILTER_1_ALL = valueCur;
                    OnPropertyChanged("FILTER_1_ALL");
                }
            }
        }

        /// <summary>
        /// For this text property Max and MaxParameterSize count characters; 3 is the same limit
        /// IsValidFILTER_1_ALL checks.
        /// </summary>
        public static uint FILTER_1_ALL_Max
        {
            get { return 3; }
        }

        public static uint FILTER_1_ALL_Min
        {
            get { return 0; }
        }

        public static uint FILTER_1_ALL_Default
        {
            get { return 1; }
        }

        public static uint FILTER_1_ALL_Increment
        {
            get { return 1; }
        }

        public static byte FILTER_1_ALL_Precision
        {
            get { return 1; }
        }

        public static bool FILTER_1_ALL_ReadOnly
        {
            get { return false; }
        }

        public static uint FILTER_1_ALL_ArrayCount
        {
            get { return 0; }
        }
        
        public static string FILTER_1_ALL_Description
        {
            get { return "ALL"; }
        }
        
        public static uint FILTER_1_ALL_ParameterNumber
        {
            get { return 6; }
        }
        
        public static uint FILTER_1_ALL_MaxParameterSize
        {
            get { return 3; }
        }
        
        public static uint FILTER_1_ALL_PropertyID
        {
            get { return 15; }
        }
        
		#region value arrays if present


		#endregion //value arrays if present


        //------------------------------------
        // ID Property
        public uint ID
        {
            get { return _OutputLineFILTER_1.ID; }
            set 
            {
				uint valueCur = value;

                // Clamps to 0xFFFFFF00, so 0xFFFFFFFF is stored as 0xFFFFFF00; every value up to
                // that limit is accepted.
                if (valueCur > 0xFFFFFF00)
                    valueCur = 0xFFFFFF00;
                if (valueCur < 0)
                    valueCur = 0;
                if (IsValidID(valueCur))
                {
                    _OutputLineFILTER_1.ID = valueCur;
                    OnPropertyChanged("ID");
                }
            }
        }

        public static uint ID_Max
        {
            get { return 0xFFFFFF00; }
        }

        public static uint ID_Min
        {
            get { return 0; }
        }

        public static uint ID_Default
        {
            get { return 0; }
        }

        public static uint ID_Increment
        {
            get { return 1; }
        }

        public static byte ID_Precision
        {
            get { return 1; }
        }

        public static bool ID_ReadOnly
        {
            get { return false; }
        }

        public static uint ID_ArrayCount
        {
            get { return 0; }
        }
        
        public static string ID_Description
        {
            get { return ""; }
        }
        
        public static uint ID_ParameterNumber
        {
            get { return 0; }
        }
        
        /// <summary>
        /// Zero, so the ID adds nothing to the total in GetEPAPayloadLength and has no width in the
        /// EPA command payload.
        /// </summary>
        public static uint ID_MaxParameterSize
        {
            get { return 0; }
        }
        
        public static uint ID_PropertyID
        {
            get { return 286; }
        }
        
		#region value arrays if present


		#endregion //value arrays if present




        #endregion //Properties

        #region Methods ------------------------------------------------------

		//------------------------------------------------------
        // Set default values for a COutputLineFILTER_1 Data Object
		//
        // Notes: Sets default values.
        //
        //		  
        public virtual void SetDefaultValues()
        {
            // Each assignment goes through its setter, so defaults are validated like any other
            // input and raise PropertyChanged if a handler is attached.
            FILTER_1_TYPE = 0;
            FILTER_1_FCY = 1000.00M;
            FILTER_1_GAIN = 0.00M;
            FILTER_1_BW = 0.33M;
            FILTER_1_BYPASS = 1;
            FILTER_1_ALL = "";
            ID = 0;
        }
                
		//------------------------------------------------------
        // Set values for a COutputLineFILTER_1 Data Object
		//
        // PARAMETERS:
		//			outputlinefilter_1 - The COutputLineFILTER_1 used to set values in this one.
        //
        // Notes: Sets values to those in the COutputLineFILTER_1 values.  If the values are 
        //        out of range they will be set between the min and max properties.
        //
        //		  
        public void SetValues(COutputLineFILTER_1 outputlinefilter_1)
        {
            // Copies in declaration order through the setters; a source built by this class
            // already holds validated values, so each one is normally accepted unchanged.
            FILTER_1_TYPE = outputlinefilter_1.FILTER_1_TYPE;
            FILTER_1_FCY = outputlinefilter_1.FILTER_1_FCY;
            FILTER_1_GAIN = outputlinefilter_1.FILTER_1_GAIN;
            FILTER_1_BW = outputlinefilter_1.FILTER_1_BW;
            FILTER_1_BYPASS = outputlinefilter_1.FILTER_1_BYPASS;
            FILTER_1_ALL = outputlinefilter_1.FILTER_1_ALL;
            ID = outputlinefilter_1.ID;
        }
                
		//------------------------------------------------------
		// Test for equality of a COutputLineFILTER_1 Data Object against an object
		//
		// PARAMETERS:
		// other - The data object to check for valid data.
        //
        // RETURN:  
		//		This function returns if the objects are equal.
        //
        // Notes: 
        //
		//			
        public override bool Equals(object other) 
        {
            // The type test runs first, so a null or differently typed argument returns false
            // before any cast. Decimal fields compare by value, so 1000.0 and 1000.00 count as
            // equal, and the text compares ordinally with ==.
            if (other is COutputLineFILTER_1 
             && _OutputLineFILTER_1.FILTER_1_TYPE == ((COutputLineFILTER_1)other)._OutputLineFILTER_1.FILTER_1_TYPE
             && _OutputLineFILTER_1.FILTER_1_FCY == ((COutputLineFILTER_1)other)._OutputLineFILTER_1.FILTER_1_FCY
             && _OutputLineFILTER_1.FILTER_1_GAIN == ((COutputLineFILTER_1)other)._OutputLineFILTER_1.FILTER_1_GAIN
             && _OutputLineFILTER_1.FILTER_1_BW == ((COutputLineFILTER_1)other)._OutputLineFILTER_1.FILTER_1_BW
             && _OutputLineFILTER_1.FILTER_1_BYPASS == ((COutputLineFILTER_1)other)._OutputLineFILTER_1.FILTER_1_BYPASS
             && _OutputLineFILTER_1.FILTER_1_ALL == ((COutputLineFILTER_1)other)._OutputLineFILTER_1.FILTER_1_ALL
             && _OutputLineFILTER_1.ID == ((COutputLineFILTER_1)other)._OutputLineFILTER_1.ID)
                return true;

            return false;
        }
        
        //----------------------------------------------------------------------
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
                
		//------------------------------------------------------
        // Checks if Data is valid
		//
        // RETURN:  
		//		This function returns True if Data is valid. 
        //
        // Notes: Tests Data against max, min, and increment properties to determine validity of Data.
        //
        //		  
        public virtual bool IsValid()
        {
            return 
                  IsValidFILTER_1_TYPE( FILTER_1_TYPE)
                 || IsValidFILTER_1_FCY( FILTER_1_FCY)
                 || IsValidFILTER_1_GAIN( FILTER_1_GAIN)
                 || IsValidFILTER_1_BW( FILTER_1_BW)
                 || IsValidFILTER_1_BYPASS( FILTER_1_BYPASS)
                 || IsValidFILTER_1_ALL( FILTER_1_ALL)
                 || IsValidID( ID);
        }


		//------------------------------------------------------
        // Returns the payload for the OutputLineFILTER_1.
		//
        // PARAMETERS:
		//		payload				-	[out] payload for of OutputLineFILTER_1
        //
        // RETURN:  
		//		This function returns True if successful. 
        //
        // Notes: 
        //
        //		  
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            // Starts true and turns false only when the catch block runs.
            bool valueRet = true;

            // Tags the header with the OutputLineFILTER_1 type so SetPayloadData accepts it; the
            // header length is filled in later by CalculatePayloadLength.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_1, 2); // 2 is the protocol version at time of generation

            try { // Use try block to catch payload problems.

                // Create Sub Blocks that make up the message
				C1Packet.SPayload sILTER_1_ALL = C1Packet.CreateStringPayload(_OutputLineFILTER_1.FILTER_1_ALL, 0);
               
                uint destinationIndex = 0;
                // The fixed part is 1 + 16 + 16 + 16 + 1 + 4 = 54 bytes plus the string
                // sub-payload's length, giving offsets TYPE 0, FCY 1, GAIN 17, BW 33, BYPASS 49,
                // text at 50, and ID right after the text.
                uint size  = 1 // size of FILTER_1_TYPE
                            + 16 // size of FILTER_1_FCY
                            + 16 // size of FILTER_1_GAIN
                            + 16 // size of FILTER_1_BW
                            + 1 // size of FILTER_1_BYPASS
                            + sILTER_1_ALL.Header.PayloadLength // size of FILTER_1_ALL
                            + 4; // size of ID
                            ;

                // A new byte array starts zeroed, so any byte of a slot not written below is sent
                // as zero.
                payload.Payload = new byte[size];

                // Copy each variable in the payload.

                // Parameter #1 FILTER_1_TYPE
                payload.Payload[destinationIndex] = _OutputLineFILTER_1.FILTER_1_TYPE;
                destinationIndex += 1;

                // Parameter #2 FILTER_1_FCY
                System.BitConverter.GetBytes((float)_OutputLineFILTER_1.FILTER_1_FCY).CopyTo(payload.Payload, destinationIndex);
                // The decimal is cast to float and BitConverter writes its four bytes at the start
                // of this 16-byte slot; the offset still advances by 16, the same stride
                // SetPayloadData reads with.
                destinationIndex += 16;

                // Parameter #3 FILTER_1_GAIN
                System.BitConverter.GetBytes((float)_OutputLineFILTER_1.FILTER_1_GAIN).CopyTo(payload.Payload, destinationIndex);
                destinationIndex += 16;

                // Parameter #4 FILTER_1_BW
                System.BitConverter.GetBytes((float)_OutputLineFILTER_1.FILTER_1_BW).CopyTo(payload.Payload, destinationIndex);
                destinationIndex += 16;

                // Parameter #5 FILTER_1_BYPASS
                payload.Payload[destinationIndex] = _OutputLineFILTER_1.FILTER_1_BYPASS;
                destinationIndex += 1;

                // Parameter #6 FILTER_1_ALL
                C1Packet.PayloadToByteArray(sILTER_1_ALL).CopyTo(payload.Payload, destinationIndex);
                // Advances by the sub-payload's PayloadLength, the same amount the size
                // computation above reserved for the text.
                destinationIndex += sILTER_1_ALL.Header.PayloadLength;

                // Parameter #286 ID
                System.BitConverter.GetBytes(_OutputLineFILTER_1.ID).CopyTo(payload.Payload, destinationIndex);
                // BitConverter writes the four bytes of ID in the machine's byte order.
                destinationIndex += 4;

                // Calculate the payload length.
                C1Packet.CalculatePayloadLength(ref payload);

            }
            catch
            {
                // something wrong with payload such as index out of range.
                valueRet = false;
            }

            // False means an exception was caught while building; payload may then hold an
            // initialized header and a partly filled array.
            return valueRet;
        }

		//------------------------------------------------------
        // Set a OutputLineFILTER_1 Data Object with the payload
		//
        // PARAMETERS:
		//		payload				-	payload for OutputLineFILTER_1
		//		isCopy				-   boolean telling if this is a full copy or partial copy. Used mainly to determine if the Preset
		//							      or Collection indexes should be copied.
        //
        // RETURN:  
		//		This function returns True if successful. 
        //
        // Notes: 
        //
        //		  
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool valueRet = true;

			// Only a payload tagged as OutputLineFILTER_1 is decoded; any other type returns false
			// and leaves every property unchanged.
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_1 )
            {
                try { // Use try block to catch payload problems.

                    // Uses the same offsets and strides GetPayloadData writes, so the two must
                    // change together. Because each field is assigned through its setter as soon
                    // as it is read, a later exception leaves the earlier fields already updated.
                    uint sourceIndex = 0;

                    // Parameter #1 FILTER_1_TYPE
                    FILTER_1_TYPE = payload.Payload[sourceIndex];
                    sourceIndex += 1;

                    // Parameter #2 FILTER_1_FCY
                    FILTER_1_FCY = (decimal)System.BitConverter.ToSingle(payload.Payload, (int)sourceIndex);
                    // ToSingle reads the first four bytes of the 16-byte slot; the explicit
                    // float-to-decimal conversion keeps at most seven significant digits, so 0.33
                    // written as a float comes back as 0.33 and passes the step check.
                    sourceIndex += 16;

                    // Parameter #3 FILTER_1_GAIN
                    FILTER_1_GAIN = (decimal)System.BitConverter.ToSingle(payload.Payload, (int)sourceIndex);
                    sourceIndex += 16;

                    // Parameter #4 FILTER_1_BW
                    FILTER_1_BW = (decimal)System.BitConverter.ToSingle(payload.Payload, (int)sourceIndex);
                    sourceIndex += 16;

                    // Parameter #5 FILTER_1_BYPASS
                    FILTER_1_BYPASS = payload.Payload[sourceIndex];
                    // A decoded byte above 1 is stored as 1 by the setter rather than rejected.
                    sourceIndex += 1;

                    // Parameter #6 FILTER_1_ALL
					C1Packet.SPayload sILTER_1_ALL = C1Packet.ByteArrayToPayload(payload.Payload, ref sourceIndex);

					// Convert back to original type.
					FILTER_1_ALL =  System.Text.Encoding.UTF8.GetString(sILTER_1_ALL.Payload);


                    // Parameter #286 ID
                    if ( !isCopy )
                    {
                        // Skipped when isCopy is true, so copying a payload into an existing
                        // object keeps that object's own ID; the index still advances past the
                        // four bytes.
                        ID = System.BitConverter.ToUInt32(payload.Payload, (int)sourceIndex);
                    }
                    sourceIndex += 4;
                }
                catch
                {
                    // something wrong with payload such as index out of range.
                    valueRet = false;
                }
            }
            else
            {
                //The payload did not match with this object.
                valueRet = false;
            }

            return valueRet;
        }

		//------------------------------------------------------
        // Writes config parms for this class and all subobjects
		//
		// PARAMETERS:
		//		configString	-	[out] variable holding config string
		//
		// Notes: GUID type = 3
		//
        public virtual void GetEPAConfigString(ref string configString)
        {
            string configBeginning; 
                // The prefix is the block number, the ID and a trailing comma, e.g. "<block>,5,"
                // for ID 5.
                configBeginning = string.Format("{0},{1},",
                    Constants.OutputLineFILTER_1_BlockNumber,
                    ID);

            // The overload appends to configString rather than replacing it, so the caller's
            // existing text is kept.
            GetEPAConfigString( configBeginning, ref configString );
        }
        
		//------------------------------------------------------
        // Writes config parms for this class and all subobjects
		//
		// PARAMETERS:
		//		configBeginning -	[in] string with initial parms already in place
		//		configString	-	[out] variable holding config string
		//
		// Notes: GUID type = 3
		//
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Each line is prefix, block number, parameter number and value, ended by CR LF. Five
            // lines are produced, for TYPE, FCY, GAIN, BW and BYPASS; the text field and ID get no
            // line of their own. Parameter numbers come from Constants, not from this class's
            // static ParameterNumber properties.
            configString += string.Format("{0}{1},{2},{3}\r\n",
                       configBeginning,
                       Constants.OutputLineFILTER_1_BlockNumber,
                       Constants.FILTER_1_TYPE_ParameterNumber,
                       FILTER_1_TYPE);
            // Decimal values print with their stored scale, so the default frequency appears as
            // 1000.00.
            configString += string.Format("{0}{1},{2},{3}\r\n",
                       configBeginning,
                       Constants.OutputLineFILTER_1_BlockNumber,
                       Constants.FILTER_1_FCY_ParameterNumber,
                       FILTER_1_FCY);
            configString += string.Format("{0}{1},{2},{3}\r\n",
                       configBeginning,
                       Constants.OutputLineFILTER_1_BlockNumber,
                       Constants.FILTER_1_GAIN_ParameterNumber,
                       FILTER_1_GAIN);
            configString += string.Format("{0}{1},{2},{3}\r\n",
                       configBeginning,
                       Constants.OutputLineFILTER_1_BlockNumber,
                       Constants.FILTER_1_BW_ParameterNumber,
                       FILTER_1_BW);
            configString += string.Format("{0}{1},{2},{3}\r\n",
                       configBeginning,
                       Constants.OutputLineFILTER_1_BlockNumber,
                       Constants.FILTER_1_BYPASS_ParameterNumber,
                       FILTER_1_BYPASS);
        }


		//------------------------------------------------------
        // Writes config parms for the groups in this class and all subobjects
        // Used to write groups that make up presets.
        //
		// PARAMETERS:
		//		configString	-	[out] variable holding config string
		//
		// Notes: 
		//
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Replaces configString instead of appending, unlike GetEPAConfigString; a default
            // object yields the block number followed by ",0".
            configString = string.Format("{0},{1}",
                Constants.OutputLineFILTER_1_BlockNumber,
                ID);
        }

		//------------------------------------------------------
        // Writes macro string for a particular subblock and parameter of the OutputLineFILTER_1.
		//
		// PARAMETERS:
		//		prefix				-	[in] string with prefix
		//		subBlockNumber		-	[in] the sub block number
		//		parameterNumber		-	[in] the parameter number
		//		macroString			-	[out] the string with macro itself.
		//
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string beginning = string.Format("{0},{1},{2},",
                                                prefix,
                                                subBlockNumber,
                                                parameterNumber);
			// Only sub-block 3 produces output; for any other sub-block, or a parameter number
			// outside 1..6, macrostring keeps whatever the caller passed in.
			switch (subBlockNumber)
			{
				// Do subblocks
				case 3:
					// Do Parameters.
					switch (parameterNumber)
					{
						case 1:
							// The macro is the prefix and the current value joined by a comma;
							// subBlockNumber and parameterNumber only choose which value.
							macrostring = string.Format("{0},{1}",
											prefix,
											FILTER_1_TYPE);
							break;
						case 2:
							macrostring = string.Format("{0},{1}",
											prefix,
											FILTER_1_FCY);
							break;
						case 3:
							macrostring = string.Format("{0},{1}",
											prefix,
											FILTER_1_GAIN);
							break;
						case 4:
							macrostring = string.Format("{0},{1}",
											prefix,
											FILTER_1_BW);
							break;
						case 5:
							macrostring = string.Format("{0},{1}",
											prefix,
											FILTER_1_BYPASS);
							break;
						case 6:
							macrostring = string.Format("{0},{1}",
											prefix,
											FILTER_1_ALL);
							break;
					}

					break;
            }
		}


		//------------------------------------------------------
        // Finds the payload length for the messages that set parameters of the OutputLineFILTER_1.
		//
		// PARAMETERS:
		//		payloadLength		-	[in] string containing payloadLength
		//
        // Notes:  Assumes all parameters are set.  This is used for setting the buffer size on the embedded controller.

        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // Adds the fixed text widths 3 + 10 + 7 + 6 + 6 + 3 + 0 = 35, so payloadLength becomes
            // "35" whatever the current values are.
            uint minTS =   FILTER_1_TYPE_MaxParameterSize // 
                         + FILTER_1_FCY_MaxParameterSize // 
                         + FILTER_1_GAIN_MaxParameterSize // 
                         + FILTER_1_BW_MaxParameterSize // 
                         + FILTER_1_BYPASS_MaxParameterSize // 
                         + FILTER_1_ALL_MaxParameterSize // 
                         + ID_MaxParameterSize // ;

                         ;

            payloadLength = string.Format("{0}", minTS);
        }

		//------------------------------------------------------
        // Writes out the parameters to a string
		//
		// PARAMETERS:
		//		payload			-	[out] string containing payload
		//
		// Notes: This function is used for the payload of the messages to 
        //        embedded controller.  Objects read in out of order.
        //
        //      This will typically use the max parameter size for formatting.
		//
		public virtual void GetEPACommandPayload(ref string payload)
        {   
            // Appends to payload with no separators between fields. ConvertNumberToString receives
            // each value, its MaxParameterSize as width, and the length of its default ToString
            // text as the last argument, e.g. 7 for 1000.00.
            payload  +=  C1Packet.ConvertNumberToString(FILTER_1_TYPE, FILTER_1_TYPE_MaxParameterSize, FILTER_1_TYPE.ToString().Length);
            // Decimals are passed as double; SetEPACommandPayload reads them back with the same
            // widths and order, so the two methods must stay in step.
            payload  +=  C1Packet.ConvertNumberToString((double)FILTER_1_FCY,  FILTER_1_FCY_MaxParameterSize,   FILTER_1_FCY.ToString().Length);
            payload  +=  C1Packet.ConvertNumberToString((double)FILTER_1_GAIN,  FILTER_1_GAIN_MaxParameterSize,   FILTER_1_GAIN.ToString().Length);
            payload  +=  C1Packet.ConvertNumberToString((double)FILTER_1_BW,  FILTER_1_BW_MaxParameterSize,   FILTER_1_BW.ToString().Length);
            payload  +=  C1Packet.ConvertNumberToString(FILTER_1_BYPASS,      FILTER_1_BYPASS_MaxParameterSize,      FILTER_1_BYPASS.ToString().Length);
            // The text is appended as is, without padding, which is why it comes after every
            // fixed-width field.
            payload  +=  FILTER_1_ALL;
        }
        
		//------------------------------------------------------
        // Sets from an EPA command payload
		//
		// PARAMETERS:
		//		payload			-	[in] command  payload
		//
		// Notes: payload is a string of address = value commands ended by   
		//			'\r' 0x0D character.
		//
        public virtual void SetEPACommandPayload(string payload)
        {
            // Starts at the beginning of payload; index is passed by reference so each read can
            // continue where the previous one stopped.
            int index = 0;
            // Convert.ToByte rounds the parsed number to the nearest integer and throws
            // OverflowException outside 0..255; an in-range result is then clamped by the setter
            // to 0..11.
            FILTER_1_TYPE = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, FILTER_1_TYPE_MaxParameterSize));
            FILTER_1_FCY = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, FILTER_1_FCY_MaxParameterSize);
            FILTER_1_GAIN = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, FILTER_1_GAIN_MaxParameterSize);
            FILTER_1_BW = (decimal)C1Packet.ConvertStringToNumber(payload, ref index, FILTER_1_BW_MaxParameterSize);
            FILTER_1_BYPASS = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, FILTER_1_BYPASS_MaxParameterSize));
            // Takes up to 3 characters, fewer when the payload ends sooner.
            FILTER_1_ALL = payload.Substring(index, Math.Min((int)FILTER_1_ALL_MaxParameterSize, payload.Length - index));
            index += (int)FILTER_1_ALL_MaxParameterSize;
        }
        
        #endregion //Methods

        #region " Validation "

        //------------------------------------------------------------------------
        protected bool IsValidFILTER_1_TYPE(byte filter_1_type)
        {
            // Accepts exactly 0 through 11; because the setter clamps first, every value it passes
            // here is accepted.
            bool valueRet = true;

            // Check max & min bounds
            if ((filter_1_type < 0) || (filter_1_type > 11))
            {
                valueRet = false;
            }
            // Check increment
            else if ((((filter_1_type - 0) % 1) != 0) && (filter_1_type != 11))
            {
                valueRet = false;
            }

            return valueRet;
        }
    
        //------------------------------------------------------------------------
        protected bool IsValidFILTER_1_FCY(decimal filter_1_fcy)
        {
            // Works in thousandths so bounds and step become integer tests: 20.00 and 20000.00
            // become 20000 and 20000000, and the 0.01 step becomes a multiple of 10. For 1000.005
            // the scaled value is 1000005, whose remainder 5 fails the step test.
            bool valueRet = true;

            // Check max & min bounds
            if ((Convert.ToInt64(filter_1_fcy * 1000) < Convert.ToInt64(20000.00M))
             || (Convert.ToInt64(filter_1_fcy * 1000) > Convert.ToInt64(20000000.00M)))
            {
                valueRet = false;
            }
            // Check increment
            else if ((Convert.ToInt64(filter_1_fcy * 1000) % Convert.ToInt64(10.00M) != 0) && (filter_1_fcy != 20000.00M))
            {
                // The maximum 20000.00 is exempt from the step test; every other in-range value
                // must lie on the 0.01 grid.
                valueRet = false;
            }

            return valueRet;
        }
    
        //------------------------------------------------------------------------
        protected bool IsValidFILTER_1_GAIN(decimal filter_1_gain)
        {
            // Same thousandths scheme for -15.00..15.00: -3.45 gives -3450 with remainder 0 and is
            // accepted; C# remainders keep the sign, so -3456 gives -6 and is rejected.
            bool valueRet = true;

            // Check max & min bounds
            if ((Convert.ToInt64(filter_1_gain * 1000) < Convert.ToInt64(-15000.00M))
             || (Convert.ToInt64(filter_1_gain * 1000) > Convert.ToInt64(15000.00M)))
            {
                valueRet = false;
            }
            // Check increment
            else if ((Convert.ToInt64(filter_1_gain * 1000) % Convert.ToInt64(10.00M) != 0) && (filter_1_gain != 15.00M))
            {
                valueRet = false;
            }

            return valueRet;
        }
    
        //------------------------------------------------------------------------
        protected bool IsValidFILTER_1_BW(decimal filter_1_bw)
        {
            // Bounds of 50 and 5000 thousandths correspond to 0.05 and 5.00; the default 0.33
            // scales to 330 and passes.
            bool valueRet = true;

            // Check max & min bounds
            if ((Convert.ToInt64(filter_1_bw * 1000) < Convert.ToInt64(50.00M))
             || (Convert.ToInt64(filter_1_bw * 1000) > Convert.ToInt64(5000.00M)))
            {
                valueRet = false;
            }
            // Check increment
            else if ((Convert.ToInt64(filter_1_bw * 1000) % Convert.ToInt64(10.00M) != 0) && (filter_1_bw != 5.00M))
            {
                valueRet = false;
            }

            return valueRet;
        }
    
        //------------------------------------------------------------------------
        protected bool IsValidFILTER_1_BYPASS(byte filter_1_bypass)
        {
            // Accepts only 0 and 1.
            bool valueRet = true;

            // Check max & min bounds
            if ((filter_1_bypass < 0) || (filter_1_bypass > 1))
            {
                valueRet = false;
            }
            // Check increment
            else if ((((filter_1_bypass - 0) % 1) != 0) && (filter_1_bypass != 1))
            {
                valueRet = false;
            }

            return valueRet;
        }
    
        //------------------------------------------------------------------------
        protected bool IsValidFILTER_1_ALL(string filter_1_all)
        {
            // Accepts any non-null string of zero to three characters, so the empty string passes.
            bool valueRet = true;

            // Check max & min bounds
            if ((filter_1_all == null) || (filter_1_all.Length < 0) || (filter_1_all.Length > 3))
            {
                valueRet = false;
            }

            return valueRet;
        }
    
        //------------------------------------------------------------------------
        protected bool IsValidID(uint id)
        {
            // Accepts 0 through 0xFFFFFF00.
            bool valueRet = true;

            // Check max & min bounds
            if ((id < 0) || (id > 0xFFFFFF00))
            {
                valueRet = false;
            }
            // Check increment
            else if ((((id - 0) % 1) != 0) && (id != 0xFFFFFF00))
            {
                valueRet = false;
            }

            return valueRet;
        }
    
        #endregion " Validation "

        #region " Events "

        /// <summary>
        /// Raised by each setter after a validated value is stored.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Skips raising when nothing is subscribed, since invoking a null delegate would throw
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion " Events "

    }
}
