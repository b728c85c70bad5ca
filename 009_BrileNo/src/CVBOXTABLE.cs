using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

using System.ComponentModel; // For INotifyPropertyChanged
using System.Dynamic;


namespace BrileNo
{
    /// <summary>
    /// One message-box table entry. Every value goes through a range-checking setter, and each
    /// accepted change raises PropertyChanged.
    /// </summary>
    public class CVBOXTABLE : IVBOXTABLE,INotifyPropertyChanged
    {
        
        #region Type Definitions
        /// <summary>
        /// GetPayloadData and SetPayloadData write and read these fields one at a time, so the
        /// binary layout is set there and not by this struct's layout attributes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SVBOXTABLE {
            public decimal VBOXTABLE_BT;

            public decimal VBOXTABLE_DID;

            public decimal VBOXTABLE_BL;

            public decimal VBOXTABLE_MSGL;

            public string VBOXTABLE_MSG;

            /// <summary>
            /// Unique identifier for objects of type VBOXTABLE
            /// </summary>
            public uint ID;
        }
        #endregion
    
        #region Member Variables
        /// <summary>
        /// Every property reads and writes this one struct. The static _Max/_Min members repeat the
        /// limits that the IsValid helpers hard-code.
        /// </summary>
        private SVBOXTABLE _VBOXTABLE;
        #endregion
    
        #region Member Properties
        public decimal VBOXTABLE_BT
        {
            get { return _VBOXTABLE.VBOXTABLE_BT; }
            // A value that fails the check is dropped without an exception, the old value stays
            // and no event is raised. The same holds for every setter below.
            set
            {
                if (IsValidVBOXTABLE_BT(value))
                {
                    _VBOXTABLE.VBOXTABLE_BT = value;
                    OnPropertyChanged("VBOXTABLE_BT"); 
                }
            }
        }

        public decimal VBOXTABLE_DID
        {
            get { return _VBOXTABLE.VBOXTABLE_DID; }
            set
            {
                if (IsValidVBOXTABLE_DID(value))
                {
                    _VBOXTABLE.VBOXTABLE_DID = value;
                    OnPropertyChanged("VBOXTABLE_DID"); 
                }
            }
        }

        public decimal VBOXTABLE_BL
        {
            get { return _VBOXTABLE.VBOXTABLE_BL; }
            set
            {
                if (IsValidVBOXTABLE_BL(value))
                {
                    _VBOXTABLE.VBOXTABLE_BL = value;
                    OnPropertyChanged("VBOXTABLE_BL"); 
                }
            }
        }

        public decimal VBOXTABLE_MSGL
        {
            get { return _VBOXTABLE.VBOXTABLE_MSGL; }
            set
            {
                if (IsValidVBOXTABLE_MSGL(value))
                {
                    _VBOXTABLE.VBOXTABLE_MSGL = value;
                    OnPropertyChanged("VBOXTABLE_MSGL"); 
                }
            }
        }

        public string VBOXTABLE_MSG
        {
            get { return _VBOXTABLE.VBOXTABLE_MSG; }
            set
            {
                if (IsValidVBOXTABLE_MSG(value))
                {
                    _VBOXTABLE.VBOXTABLE_MSG = value;
                    OnPropertyChanged("VBOXTABLE_MSG"); 
                }
            }
        }

        /// <summary>
        /// Unique identifier for objects of type VBOXTABLE
        /// </summary>
        public uint ID
        {
            get { return _VBOXTABLE.ID; }
            set
            {
                // IDs above 4294967040 are dropped. Every value from 0 up to that limit is
                // accepted.
                if (IsValidID(value))
                {
                    _VBOXTABLE.ID = value;
                    OnPropertyChanged("ID"); 
                }
            }
        }
        #endregion
    
        #region Static Properties
        /// <summary>
        /// Get the VBOXTABLE_BT Max value
        /// </summary>
        public static decimal VBOXTABLE_BT_Max { get { return Constants.VBOXTABLE_BT_Max; } }

        /// <summary>
        /// Get the VBOXTABLE_BT Min value
        /// </summary>
        public static decimal VBOXTABLE_BT_Min { get { return Constants.VBOXTABLE_BT_Min; } }

        /// <summary>
        /// Get the VBOXTABLE_BT Default value
        /// </summary>
        public static decimal VBOXTABLE_BT_Default { get { return Constants.VBOXTABLE_BT_Default; } }

        /// <summary>
        /// Get the VBOXTABLE_BT Increment value
        /// </summary>
        public static decimal VBOXTABLE_BT_Increment { get { return Constants.VBOXTABLE_BT_Increment; } }

        /// <summary>
        /// Get the VBOXTABLE_BT Precision value
        /// </summary>
        public static byte VBOXTABLE_BT_Precision { get { return 1; } }

        /// <summary>
        /// Get the VBOXTABLE_BT ReadOnly value
        /// </summary>
        public static bool VBOXTABLE_BT_ReadOnly { get { return false; } }

        /// <summary>
        /// Get the VBOXTABLE_BT ArrayCount value
        /// </summary>
        public static uint VBOXTABLE_BT_ArrayCount { get { return 0; } }

        /// <summary>
        /// Get the VBOXTABLE_BT Description value
        /// </summary>
        public static string VBOXTABLE_BT_Description { get { return "Box Type"; } }

        /// <summary>
        /// Get the VBOXTABLE_BT ParameterNumber value
        /// </summary>
        public static uint VBOXTABLE_BT_ParameterNumber { get { return Constants.VBOXTABLE_BT_ParameterNumber; } }

        /// <summary>
        /// Get the VBOXTABLE_BT MaxParameterSize value
        /// </summary>
        public static uint VBOXTABLE_BT_MaxParameterSize { get { return Constants.VBOXTABLE_BT_MaxParameterSize; } }
            
        /// <summary>
        /// Get the VBOXTABLE_BT PropertyID value
        /// </summary>
        public static uint VBOXTABLE_BT_PropertyID { get { return Constants.VBOXTABLE_BT_PropertyID; } }
        
        /// <summary>
        /// Get the VBOXTABLE_DID Max value
        /// </summary>
        public static decimal VBOXTABLE_DID_Max { get { return Constants.VBOXTABLE_DID_Max; } }

        /// <summary>
        /// Get the VBOXTABLE_DID Min value
        /// </summary>
        public static decimal VBOXTABLE_DID_Min { get { return Constants.VBOXTABLE_DID_Min; } }

        /// <summary>
        /// Get the VBOXTABLE_DID Default value
        /// </summary>
        public static decimal VBOXTABLE_DID_Default { get { return Constants.VBOXTABLE_DID_Default; } }

        /// <summary>
        /// Get the VBOXTABLE_DID Increment value
        /// </summary>
        public static decimal VBOXTABLE_DID_Increment { get { return Constants.VBOXTABLE_DID_Increment; } }

        /// <summary>
        /// Get the VBOXTABLE_DID Precision value
        /// </summary>
        public static byte VBOXTABLE_DID_Precision { get { return 1; } }

        /// <summary>
        /// Get the VBOXTABLE_DID ReadOnly value
        /// </summary>
        public static bool VBOXTABLE_DID_ReadOnly { get { return false; } }

        /// <summary>
        /// Get the VBOXTABLE_DID ArrayCount value
        /// </summary>
        public static uint VBOXTABLE_DID_ArrayCount { get { return 0; } }

        /// <summary>
        /// Get the VBOXTABLE_DID Description value
        /// </summary>
        public static string VBOXTABLE_DID_Description { get { return "Device Identity Number"; } }

        /// <summary>
        /// Get the VBOXTABLE_DID ParameterNumber value
        /// </summary>
        public static uint VBOXTABLE_DID_ParameterNumber { get { return Constants.VBOXTABLE_DID_ParameterNumber; } }

        /// <summary>
        /// Get the VBOXTABLE_DID MaxParameterSize value
        /// </summary>
        public static uint VBOXTABLE_DID_MaxParameterSize { get { return Constants.VBOXTABLE_DID_MaxParameterSize; } }
            
        /// <summary>
        /// Get the VBOXTABLE_DID PropertyID value
        /// </summary>
        public static uint VBOXTABLE_DID_PropertyID { get { return Constants.VBOXTABLE_DID_PropertyID; } }
        
        /// <summary>
        /// Get the VBOXTABLE_BL Max value
        /// </summary>
        public static decimal VBOXTABLE_BL_Max { get { return Constants.VBOXTABLE_BL_Max; } }

        /// <summary>
        /// Get the VBOXTABLE_BL Min value
        /// </summary>
        public static decimal VBOXTABLE_BL_Min { get { return Constants.VBOXTABLE_BL_Min; } }

        /// <summary>
        /// Get the VBOXTABLE_BL Default value
        /// </summary>
        public static decimal VBOXTABLE_BL_Default { get { return Constants.VBOXTABLE_BL_Default; } }

        /// <summary>
        /// Get the VBOXTABLE_BL Increment value
        /// </summary>
        public static decimal VBOXTABLE_BL_Increment { get { return Constants.VBOXTABLE_BL_Increment; } }

        /// <summary>
        /// Get the VBOXTABLE_BL Precision value
        /// </summary>
        public static byte VBOXTABLE_BL_Precision { get { return 1; } }

        /// <summary>
        /// Get the VBOXTABLE_BL ReadOnly value
        /// </summary>
        public static bool VBOXTABLE_BL_ReadOnly { get { return false; } }

        /// <summary>
        /// Get the VBOXTABLE_BL ArrayCount value
        /// </summary>
        public static uint VBOXTABLE_BL_ArrayCount { get { return 0; } }

        /// <summary>
        /// Get the VBOXTABLE_BL Description value
        /// </summary>
        public static string VBOXTABLE_BL_Description { get { return "Box Label"; } }

        /// <summary>
        /// Get the VBOXTABLE_BL ParameterNumber value
        /// </summary>
        public static uint VBOXTABLE_BL_ParameterNumber { get { return Constants.VBOXTABLE_BL_ParameterNumber; } }

        /// <summary>
        /// Get the VBOXTABLE_BL MaxParameterSize value
        /// </summary>
        public static uint VBOXTABLE_BL_MaxParameterSize { get { return Constants.VBOXTABLE_BL_MaxParameterSize; } }
            
        /// <summary>
        /// Get the VBOXTABLE_BL PropertyID value
        /// </summary>
        public static uint VBOXTABLE_BL_PropertyID { get { return Constants.VBOXTABLE_BL_PropertyID; } }
        
        /// <summary>
        /// Get the VBOXTABLE_MSGL Max value
        /// </summary>
        public static decimal VBOXTABLE_MSGL_Max { get { return Constants.VBOXTABLE_MSGL_Max; } }

        /// <summary>
        /// Get the VBOXTABLE_MSGL Min value
        /// </summary>
        public static decimal VBOXTABLE_MSGL_Min { get { return Constants.VBOXTABLE_MSGL_Min; } }

        /// <summary>
        /// Get the VBOXTABLE_MSGL Default value
        /// </summary>
        public static decimal VBOXTABLE_MSGL_Default { get { return Constants.VBOXTABLE_MSGL_Default; } }

        /// <summary>
        /// Get the VBOXTABLE_MSGL Increment value
        /// </summary>
        public static decimal VBOXTABLE_MSGL_Increment { get { return Constants.VBOXTABLE_MSGL_Increment; } }

        /// <summary>
        /// Get the VBOXTABLE_MSGL Precision value
        /// </summary>
        public static byte VBOXTABLE_MSGL_Precision { get { return 1; } }

        /// <summary>
        /// Get the VBOXTABLE_MSGL ReadOnly value
        /// </summary>
        public static bool VBOXTABLE_MSGL_ReadOnly { get { return false; } }

        /// <summary>
        /// Get the VBOXTABLE_MSGL ArrayCount value
        /// </summary>
        public static uint VBOXTABLE_MSGL_ArrayCount { get { return 0; } }

        /// <summary>
        /// Get the VBOXTABLE_MSGL Description value
        /// </summary>
        public static string VBOXTABLE_MSGL_Description { get { return "Message Length"; } }

        /// <summary>
        /// Get the VBOXTABLE_MSGL ParameterNumber value
        /// </summary>
        public static uint VBOXTABLE_MSGL_ParameterNumber { get { return Constants.VBOXTABLE_MSGL_ParameterNumber; } }

        /// <summary>
        /// Get the VBOXTABLE_MSGL MaxParameterSize value
        /// </summary>
        public static uint VBOXTABLE_MSGL_MaxParameterSize { get { return Constants.VBOXTABLE_MSGL_MaxParameterSize; } }
            
        /// <summary>
        /// Get the VBOXTABLE_MSGL PropertyID value
        /// </summary>
        public static uint VBOXTABLE_MSGL_PropertyID { get { return Constants.VBOXTABLE_MSGL_PropertyID; } }
        
        /// <summary>
        /// Get the VBOXTABLE_MSG Max value
        /// </summary>
        public static uint VBOXTABLE_MSG_Max { get { return Constants.VBOXTABLE_MSG_Max; } }

        /// <summary>
        /// Get the VBOXTABLE_MSG Min value
        /// </summary>
        public static uint VBOXTABLE_MSG_Min { get { return Constants.VBOXTABLE_MSG_Min; } }

        /// <summary>
        /// Get the VBOXTABLE_MSG Default value
        /// </summary>
        public static uint VBOXTABLE_MSG_Default { get { return Constants.VBOXTABLE_MSG_Default; } }

        /// <summary>
        /// Get the VBOXTABLE_MSG Increment value
        /// </summary>
        public static uint VBOXTABLE_MSG_Increment { get { return Constants.VBOXTABLE_MSG_Increment; } }

        /// <summary>
        /// Get the VBOXTABLE_MSG Precision value
        /// </summary>
        public static byte VBOXTABLE_MSG_Precision { get { return 1; } }

        /// <summary>
        /// Get the VBOXTABLE_MSG ReadOnly value
        /// </summary>
        public static bool VBOXTABLE_MSG_ReadOnly { get { return false; } }

        /// <summary>
        /// Get the VBOXTABLE_MSG ArrayCount value
        /// </summary>
        public static uint VBOXTABLE_MSG_ArrayCount { get { return 0; } }

        /// <summary>
        /// Get the VBOXTABLE_MSG Description value
        /// </summary>
        public static string VBOXTABLE_MSG_Description { get { return "Message"; } }

        /// <summary>
        /// Get the VBOXTABLE_MSG ParameterNumber value
        /// </summary>
        public static uint VBOXTABLE_MSG_ParameterNumber { get { return Constants.VBOXTABLE_MSG_ParameterNumber; } }

        /// <summary>
        /// Get the VBOXTABLE_MSG MaxParameterSize value
        /// </summary>
        public static uint VBOXTABLE_MSG_MaxParameterSize { get { return Constants.VBOXTABLE_MSG_MaxParameterSize; } }
            
        /// <summary>
        /// Get the VBOXTABLE_MSG PropertyID value
        /// </summary>
        public static uint VBOXTABLE_MSG_PropertyID { get { return Constants.VBOXTABLE_MSG_PropertyID; } }
        
        /// <summary>
        /// Get the ID Max value
        /// </summary>
        public static uint ID_Max { get { return Constants.ID_Max; } }

        /// <summary>
        /// Get the ID Min value
        /// </summary>
        public static uint ID_Min { get { return Constants.ID_Min; } }

        /// <summary>
        /// Get the ID Default value
        /// </summary>
        public static uint ID_Default { get { return Constants.ID_Default; } }

        /// <summary>
        /// Get the ID Increment value
        /// </summary>
        public static uint ID_Increment { get { return Constants.ID_Increment; } }

        /// <summary>
        /// Get the ID Precision value
        /// </summary>
        public static byte ID_Precision { get { return 1; } }

        /// <summary>
        /// Get the ID ReadOnly value
        /// </summary>
        public static bool ID_ReadOnly { get { return false; } }

        /// <summary>
        /// Get the ID ArrayCount value
        /// </summary>
        public static uint ID_ArrayCount { get { return 0; } }

        /// <summary>
        /// Get the ID Description value
        /// </summary>
        public static string ID_Description { get { return ""; } }

        /// <summary>
        /// Get the ID ParameterNumber value
        /// </summary>
        public static uint ID_ParameterNumber { get { return Constants.ID_ParameterNumber; } }

        /// <summary>
        /// Get the ID MaxParameterSize value
        /// </summary>
        public static uint ID_MaxParameterSize { get { return Constants.ID_MaxParameterSize; } }
            
        /// <summary>
        /// Get the ID PropertyID value
        /// </summary>
        public static uint ID_PropertyID { get { return Constants.ID_PropertyID; } }
        #endregion
    
        #region Constructors/Destructors
        /// <summary>
        /// The message starts empty and not null before SetDefaultValues runs, so the message field
        /// never holds null.
        /// </summary>
        public CVBOXTABLE() {
        
            // Allocate the little pieces individually
            _VBOXTABLE.VBOXTABLE_MSG = string.Empty;
        
            // SetDefaultValues is virtual. An override in a derived class runs here, before that
            // class's own constructor body.
            SetDefaultValues();
        }
    
        /// <summary>
        /// Create an instance the same as the provided instance of VBOXTABLE
        /// </summary>
        /// <param name="vboxtable"> The instance to copy </param>
        public CVBOXTABLE(CVBOXTABLE vboxtable) 
            : this() 
        {
            // Copies through the setters, so the ID is copied as well. A null argument throws
            // NullReferenceException.
            SetValues(vboxtable);
        }
    
        ~CVBOXTABLE() {
        }
        #endregion
    
        #region Methods
        /// <summary>
        /// Set all member variables to their default values
        /// </summary>
        public virtual void SetDefaultValues() {
            // Defaults go through the setters, so each one raises PropertyChanged. During
            // construction no handler is attached yet.
            VBOXTABLE_BT = 0;
            VBOXTABLE_DID = 0;
            VBOXTABLE_BL = 0;
            VBOXTABLE_MSGL = 0;
            VBOXTABLE_MSG = "";
            ID = 0;
        }
    
        /// <summary>
        /// Set this instance of VBOXTABLE to match the provided instance
        /// </summary>
        /// <param name="vboxtable"> The instance which to match </param>
        public void SetValues(CVBOXTABLE vboxtable) {
            // Fields are copied one by one through the setters. Each copied value is checked again
            // and raises its own change event.
            VBOXTABLE_BT = vboxtable.VBOXTABLE_BT;
            VBOXTABLE_DID = vboxtable.VBOXTABLE_DID;
            VBOXTABLE_BL = vboxtable.VBOXTABLE_BL;
            VBOXTABLE_MSGL = vboxtable.VBOXTABLE_MSGL;
            VBOXTABLE_MSG = vboxtable.VBOXTABLE_MSG;
            ID = vboxtable.ID;
        }

        /// <summary>
        /// Compares the raw stored values. Float fields use exact ==, so two values that differ
        /// only by rounding are not equal.
        /// </summary>
        public override bool Equals(object other) {
            return other is CVBOXTABLE 
                && _VBOXTABLE.VBOXTABLE_BT == ((CVBOXTABLE)other)._VBOXTABLE.VBOXTABLE_BT 
                && _VBOXTABLE.VBOXTABLE_DID == ((CVBOXTABLE)other)._VBOXTABLE.VBOXTABLE_DID 
                && _VBOXTABLE.VBOXTABLE_BL == ((CVBOXTABLE)other)._VBOXTABLE.VBOXTABLE_BL 
                && _VBOXTABLE.VBOXTABLE_MSGL == ((CVBOXTABLE)other)._VBOXTABLE.VBOXTABLE_MSGL 
                && _VBOXTABLE.VBOXTABLE_MSG == ((CVBOXTABLE)other)._VBOXTABLE.VBOXTABLE_MSG 
                && _VBOXTABLE.ID == ((CVBOXTABLE)other)._VBOXTABLE.ID;
        }

        /// <summary>
        /// Required override, get the hashcode
        /// </summary>
        /// <returns> The hashcode </returns>
        public override int GetHashCode() {
            return base.GetHashCode();
        }
    
        /// <summary>
        /// Check whether all instance variable values are valid within that variable's bounds and step increment
        /// </summary>
        /// <returns> 
        /// true    The variables are within their bounds and step increment. 
        /// false   The variables are *not* within their bounds and step increment. 
        /// </returns>
        public virtual bool IsValid() {
        
            return   IsValidVBOXTABLE_BT(_VBOXTABLE.VBOXTABLE_BT)
                  || IsValidVBOXTABLE_DID(_VBOXTABLE.VBOXTABLE_DID)
                  || IsValidVBOXTABLE_BL(_VBOXTABLE.VBOXTABLE_BL)
                  || IsValidVBOXTABLE_MSGL(_VBOXTABLE.VBOXTABLE_MSGL)
                  || IsValidVBOXTABLE_MSG(_VBOXTABLE.VBOXTABLE_MSG)
                  || IsValidID(_VBOXTABLE.ID)
                  ;
        }
    
        /// <summary>
        /// Binary layout: BT, DID, BL and MSGL as 4-byte floats at offsets 0, 4, 8 and 12, then the
        /// message as a nested string payload, then the 4-byte ID. BitConverter uses the machine's
        /// byte order, and SetPayloadData reads with the same order.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload) {
            bool isSerialized = true;
            // The header is set up before the try, so on failure the caller still gets an
            // initialised payload along with a false result.
            C1Packet.InitPayload(out payload, (ushort)(uint)Constants.EDataType.VBOXTABLE, 2);
            try
            {
                // Create a payload for the string member
                C1Packet.SPayload string_pl;
                // Buffer size is 16 + string payload length + 4. For example, a string payload
                // length of 10 gives 30 bytes, with the ID at offset 26.
                string_pl = C1Packet.CreateStringPayload(_VBOXTABLE.VBOXTABLE_MSG);

                // Calculate the payload length by adding up the size of the payloads
                uint pls = 0;

                // Calculate the length for the string payload
                uint stringPayloadLength = string_pl.Header.PayloadLength;

                // Add the lengths for the members and string payloads
                uint map_dataPayloadLength = 4 * 4 + stringPayloadLength + 4; // 4 * 4 for the four floats, 4 for ID

                // Set the payload length to the sum of the two payload lengths
                payload.Payload = new byte[map_dataPayloadLength];


                // Copy the VBOXTABLE_BT member to the byte array
                BitConverter.GetBytes((float)_VBOXTABLE.VBOXTABLE_BT).CopyTo(payload.Payload, pls);
                pls += 4;

                // Copy the VBOXTABLE_DID member to the byte array
                BitConverter.GetBytes((float)_VBOXTABLE.VBOXTABLE_DID).CopyTo(payload.Payload, pls);
                pls += 4;

                // Copy the VBOXTABLE_BL member to the byte array
                BitConverter.GetBytes((float)_VBOXTABLE.VBOXTABLE_BL).CopyTo(payload.Payload, pls);
                pls += 4;

                // Copy the VBOXTABLE_MSGL member to the byte array
                BitConverter.GetBytes((float)_VBOXTABLE.VBOXTABLE_MSGL).CopyTo(payload.Payload, pls);
                pls += 4;


                // Copy the payload in the string member
                C1Packet.PayloadToByteArray(string_pl).CopyTo(payload.Payload, pls);
                // Moves past the nested string payload by its declared length, so the ID lands
                // right after it.
                pls += string_pl.Header.PayloadLength;


                // Copy the id to the end of the buffer            
                BitConverter.GetBytes(_VBOXTABLE.ID).CopyTo(payload.Payload, pls);
                // pls now equals the buffer length. CalculatePayloadLength then sets the header
                // from the filled payload.
                pls += 4; // Add 4 for the id

                // Calculate the actual payload length for the current object
                C1Packet.CalculatePayloadLength(ref payload);

            }
            catch
            {
                // Any exception during packing reports false. The payload may already be partly
                // filled.
                isSerialized = false;
            }
            return isSerialized;
        }
    
        /// <summary>
        /// Reads the layout written by GetPayloadData. When isCopy is true, the stored ID is kept
        /// and not overwritten.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false) {
            bool isSerialized = true;
            // A payload of any other type is rejected and every field stays unchanged.
            if (payload.Header.PayloadType == (uint)Constants.EDataType.VBOXTABLE)
            {
                try
                {
                    // Reads must follow the exact order and widths of GetPayloadData. Reordering
                    // either method breaks the other.
                    uint pls = 0;
                
                    // Copy the VBOXTABLE_BT member
                    VBOXTABLE_BT = (decimal)BitConverter.ToSingle(payload.Payload, (int)pls);
                    pls += 4; // Advance by 4
                
                    // Copy the VBOXTABLE_DID member
                    VBOXTABLE_DID = (decimal)BitConverter.ToSingle(payload.Payload, (int)pls);
                    pls += 4; // Advance by 4
                
                    // Copy the VBOXTABLE_BL member
                    VBOXTABLE_BL = (decimal)BitConverter.ToSingle(payload.Payload, (int)pls);
                    pls += 4; // Advance by 4
                
                    // Copy the VBOXTABLE_MSGL member
                    VBOXTABLE_MSGL = (decimal)BitConverter.ToSingle(payload.Payload, (int)pls);
                    pls += 4; // Advance by 4
                
                    // Copy the string member with a payload

                    C1Packet.SPayload string_pl;
                    // pls is passed by ref, so the ID is read from wherever this call leaves the
                    // offset.
                    string_pl = C1Packet.ByteArrayToPayload(payload.Payload, ref pls);
                    // The message bytes are decoded as UTF-8.
                    VBOXTABLE_MSG = Encoding.UTF8.GetString(string_pl.Payload);
                
                
                    // This is a special case, if this is being filled by Copy constructor or SetValue, don't
                    // overwrite the ID
                    if (!isCopy)
                    {
                        // Copy the id member                
                        ID = BitConverter.ToUInt32(payload.Payload, (int)pls);
                    }
                    pls += 4; // Advance to the end

                }
                catch
                {
                    // Fields are assigned one at a time, so a short buffer that throws part way
                    // leaves the earlier fields already updated.
                    isSerialized = false;
                }
            }
            else
            {
                isSerialized = false;
            }
            return isSerialized;
        }
        public virtual void GetEPAConfigString(ref string configString)
        {
            // Prefix "0,ID,". For example, ID 7 gives "0,7,".
            string configBeginning = string.Format("{0},{1},", Constants.VBOXTABLE_BlockNumber, this.ID);
            GetEPAConfigString(configBeginning, ref configString);
        }
        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // Each parameter becomes one CRLF line: prefix, sub-block 0, parameter number, value.
            // For example, ID 7 and BT 2 give "0,7,0,0,2". Output is appended to configString,
            // which is not cleared first. Values use the current culture's number format.
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.VBOXTABLE_BlockNumber, Constants.VBOXTABLE_BT_ParameterNumber, VBOXTABLE_BT);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.VBOXTABLE_BlockNumber, Constants.VBOXTABLE_DID_ParameterNumber, VBOXTABLE_DID);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.VBOXTABLE_BlockNumber, Constants.VBOXTABLE_BL_ParameterNumber, VBOXTABLE_BL);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.VBOXTABLE_BlockNumber, Constants.VBOXTABLE_MSGL_ParameterNumber, VBOXTABLE_MSGL);
            configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.VBOXTABLE_BlockNumber, Constants.VBOXTABLE_MSG_ParameterNumber, VBOXTABLE_MSG);
        }
        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Unlike GetEPAConfigString, this replaces configString rather than appending to it.
            configString = string.Format("{0},{1}", Constants.VBOXTABLE_BlockNumber, this.ID);
        }
        public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
        {
            string mhdr = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

            // Only sub-block 0 with parameter 0 to 4 assigns macrostring. Any other combination
            // leaves it unchanged. The result is the prefix and the value, without the sub-block
            // or parameter number.
            switch (subBlockNumber)
            {
                case 0:
                    switch (parameterNumber)
                    {
                        case 0:
                            macrostring = string.Format("{0},{1}", prefix, VBOXTABLE_BT);
                            break;
                        case 1:
                            macrostring = string.Format("{0},{1}", prefix, VBOXTABLE_DID);
                            break;
                        case 2:
                            macrostring = string.Format("{0},{1}", prefix, VBOXTABLE_BL);
                            break;
                        case 3:
                            macrostring = string.Format("{0},{1}", prefix, VBOXTABLE_MSGL);
                            break;
                        case 4:
                            macrostring = string.Format("{0},{1}", prefix, VBOXTABLE_MSG);
                            break;
                    }
                    break;
                default:
                    break;
            }
        }
        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // The message's size is 0, so it adds nothing. The total is 2 + 4 + 4 + 4 + 0 + 0 =
            // 14.
            uint sum = VBOXTABLE_BT_MaxParameterSize + VBOXTABLE_DID_MaxParameterSize + VBOXTABLE_BL_MaxParameterSize + VBOXTABLE_MSGL_MaxParameterSize + VBOXTABLE_MSG_MaxParameterSize + ID_MaxParameterSize;

            payloadLength = string.Format("{0}", sum);
        }
        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Each number gets a fixed width from its MaxParameterSize: BT 2, DID 4, BL 4, MSGL 4.
            // The result is appended to payload.
            payload += C1Packet.ConvertNumberToString((double)VBOXTABLE_BT, VBOXTABLE_BT_MaxParameterSize, VBOXTABLE_BT.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)VBOXTABLE_DID, VBOXTABLE_DID_MaxParameterSize, VBOXTABLE_DID.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)VBOXTABLE_BL, VBOXTABLE_BL_MaxParameterSize, VBOXTABLE_BL.ToString().Length);
            payload += C1Packet.ConvertNumberToString((double)VBOXTABLE_MSGL, VBOXTABLE_MSGL_MaxParameterSize, VBOXTABLE_MSGL.ToString().Length);
        // The message is added with no length or delimiter. It must stay last, because the parser
        // takes everything left over as the message.
        payload += VBOXTABLE_MSG;
        }
        public virtual void SetEPACommandPayload(string payload)
        {
            
            int startIndex = 0;

            // The order and widths must match GetEPACommandPayload exactly, since startIndex moves
            // forward through the string by each width.
            VBOXTABLE_BT = (decimal)Convert.ToSingle((C1Packet.ConvertStringToNumber(payload, ref startIndex, VBOXTABLE_BT_MaxParameterSize)));
            VBOXTABLE_DID = (decimal)Convert.ToSingle((C1Packet.ConvertStringToNumber(payload, ref startIndex, VBOXTABLE_DID_MaxParameterSize)));
            VBOXTABLE_BL = (decimal)Convert.ToSingle((C1Packet.ConvertStringToNumber(payload, ref startIndex, VBOXTABLE_BL_MaxParameterSize)));
            VBOXTABLE_MSGL = (decimal)Convert.ToSingle((C1Packet.ConvertStringToNumber(payload, ref startIndex, VBOXTABLE_MSGL_MaxParameterSize)));
// Whatever remains after the four numbers is the message. Values that fail a setter's check are
// dropped without an error.
VBOXTABLE_MSG = payload.Substring(startIndex);
        }
        
        protected bool IsValidVBOXTABLE_BT(decimal vboxtable_bt) {
            bool isValid = true;

            // Scales by 1000 and rounds to a whole number. For example, 1.5 gives 1500, which is a
            // multiple of 10 (the 0.01 step), so it is valid. 1.005 gives 1005, which is not a
            // multiple of 10. Rounding lets decimal error such as 1229.9999 count as 1230. NaN or
            // infinity makes Convert.ToInt64 throw OverflowException instead of returning false.
            // The maximum is accepted even when it is off the step.
            if (Convert.ToInt64(vboxtable_bt * 1000) < Convert.ToInt64((-9) * 1000) 
                    || Convert.ToInt64(vboxtable_bt * 1000) > Convert.ToInt64(99 * 1000))
            {
                isValid = false;
            }
            else
            {
                // Check whether the value lies on the step increment
                if (Convert.ToInt64(vboxtable_bt * 1000) % Convert.ToInt64(0.01 * 1000) != 0
                    && vboxtable_bt != (99))
                {
                    isValid = false;
                }
            }
    
            return isValid;
        }

        protected bool IsValidVBOXTABLE_DID(decimal vboxtable_did) {
            bool isValid = true;

            // Same scaled check as box type, with the range -999 to 9999.
            if (Convert.ToInt64(vboxtable_did * 1000) < Convert.ToInt64((-999) * 1000) 
                    || Convert.ToInt64(vboxtable_did * 1000) > Convert.ToInt64(9999 * 1000))
            {
                isValid = false;
            }
            else
            {
                // Check whether the value lies on the step increment
                if (Convert.ToInt64(vboxtable_did * 1000) % Convert.ToInt64(0.01 * 1000) != 0
                    && vboxtable_did != (9999))
                {
                    isValid = false;
                }
            }
    
            return isValid;
        }

        protected bool IsValidVBOXTABLE_BL(decimal vboxtable_bl) {
            bool isValid = true;

            // Same scaled check as box type, with the range -999 to 9999.
            if (Convert.ToInt64(vboxtable_bl * 1000) < Convert.ToInt64((-999) * 1000) 
                    || Convert.ToInt64(vboxtable_bl * 1000) > Convert.ToInt64(9999 * 1000))
            {
                isValid = false;
            }
            else
            {
                // Check whether the value lies on the step increment
                if (Convert.ToInt64(vboxtable_bl * 1000) % Convert.ToInt64(0.01 * 1000) != 0
                    && vboxtable_bl != (9999))
                {
                    isValid = false;
                }
            }
    
            return isValid;
        }

        protected bool IsValidVBOXTABLE_MSGL(decimal vboxtable_msgl) {
            bool isValid = true;

            // Same scaled check as box type, with the range -999 to 9999.
            if (Convert.ToInt64(vboxtable_msgl * 1000) < Convert.ToInt64((-999) * 1000) 
                    || Convert.ToInt64(vboxtable_msgl * 1000) > Convert.ToInt64(9999 * 1000))
            {
                isValid = false;
            }
            else
            {
                // Check whether the value lies on the step increment
                if (Convert.ToInt64(vboxtable_msgl * 1000) % Convert.ToInt64(0.01 * 1000) != 0
                    && vboxtable_msgl != (9999))
                {
                    isValid = false;
                }
            }
    
            return isValid;
        }

        protected bool IsValidVBOXTABLE_MSG(string vboxtable_msg) {
            bool isValid = true;

            // Null is rejected. An empty message is valid, and the limit is 8192 characters, not
            // bytes.
            if (vboxtable_msg == null || vboxtable_msg.Length < 0 || vboxtable_msg.Length > 8192)
            {
                isValid = false;
            }
    
            return isValid;
        }

        protected bool IsValidID(uint id) {
            bool isValid = true;

            if (id < 0 || id > 4294967040)
            {
                isValid = false;
            }
            else
            {
                // Check whether the value lies on the step increment
                if ((id - 0) % 1 != 0
                    && id != (4294967040))
                {
                    isValid = false;
                }
            }
    
            return isValid;
        }
        #endregion
    
        #region Event Handling
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The handler is read twice, so a handler removed between the check and the call can cause
        /// a null call.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
