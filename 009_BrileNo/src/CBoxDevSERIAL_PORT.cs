using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace BrileNo
{
    /// <summary>
    /// Serial-port settings for one device, keyed by ID. Every public setter validates against the
    /// static ranges below, so loaders that go through the properties never store an out-of-range
    /// value.
    /// </summary>
    public class CBoxDevSERIAL_PORT : IBoxDevSERIAL_PORT, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Fields are in the same order as the binary payload. GetPayloadData and SetPayloadData
        /// build and read the bytes field by field; nothing in this class marshals the struct, so
        /// changing this layout does not change the packet.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SBoxDevSERIAL_PORT
        {
            public uint SERIAL_PORT_BAUD_RATE;
            public byte SERIAL_PORT_DATA_BITS;
            public byte SERIAL_PORT_STOP_BITS;
            public byte SERIAL_PORT_PARITY;
            public byte SERIAL_PORT_FLOW_CONTROL;
            public byte SERIAL_PORT_ECHO;
            public uint ID;
        }

        /// <summary>
        /// The single store for all values. Equals and the payload writer read it directly,
        /// bypassing the property getters.
        /// </summary>
        private SBoxDevSERIAL_PORT _BoxDevSERIAL_PORT;

        /// <summary>
        /// The struct starts zeroed. SetDefaultValues then assigns every field through its setter,
        /// so each field must hold a value that passes validation.
        /// </summary>
        public CBoxDevSERIAL_PORT()
        {
            this.SetDefaultValues();
        }

        /// <summary>
        /// Runs this() first, so defaults are in place before the copy. A null argument throws
        /// NullReferenceException inside SetValues.
        /// </summary>
        public CBoxDevSERIAL_PORT(CBoxDevSERIAL_PORT boxdevserial_port)
            : this()
        {
            this.SetValues(boxdevserial_port);
        }

        ~CBoxDevSERIAL_PORT()
        {
        }

        public UInt32 SERIAL_PORT_BAUD_RATE
        {
            get
            {
                return _BoxDevSERIAL_PORT.SERIAL_PORT_BAUD_RATE;
            }
            set
            {
                // An invalid value is dropped silently: no exception, no event, and the old value
                // stays. Every setter in this class behaves the same way, so packet and text
                // loaders can leave a field unchanged without reporting it.
                if (IsValidSERIAL_PORT_BAUD_RATE(value))
                {
                    this._BoxDevSERIAL_PORT.SERIAL_PORT_BAUD_RATE = value;
                    // Raised for any valid assignment, even when the new value equals the current
                    // one.
                    OnPropertyChanged("SERIAL_PORT_BAUD_RATE");
                }
            }
        }

        public byte SERIAL_PORT_DATA_BITS
        {
            get
            {
                return _BoxDevSERIAL_PORT.SERIAL_PORT_DATA_BITS;
            }
            set
            {
                if (IsValidSERIAL_PORT_DATA_BITS(value))
                {
                    this._BoxDevSERIAL_PORT.SERIAL_PORT_DATA_BITS = value;
                    OnPropertyChanged("SERIAL_PORT_DATA_BITS");
                }
            }
        }

        public byte SERIAL_PORT_STOP_BITS
        {
            get
            {
                return _BoxDevSERIAL_PORT.SERIAL_PORT_STOP_BITS;
            }
            set
            {
                if (IsValidSERIAL_PORT_STOP_BITS(value))
                {
                    this._BoxDevSERIAL_PORT.SERIAL_PORT_STOP_BITS = value;
                    OnPropertyChanged("SERIAL_PORT_STOP_BITS");
                }
            }
        }

        public byte SERIAL_PORT_PARITY
        {
            get
            {
                return _BoxDevSERIAL_PORT.SERIAL_PORT_PARITY;
            }
            set
            {
                if (IsValidSERIAL_PORT_PARITY(value))
                {
                    this._BoxDevSERIAL_PORT.SERIAL_PORT_PARITY = value;
                    OnPropertyChanged("SERIAL_PORT_PARITY");
                }
            }
        }

        public byte SERIAL_PORT_FLOW_CONTROL
        {
            get
            {
                return _BoxDevSERIAL_PORT.SERIAL_PORT_FLOW_CONTROL;
            }
            set
            {
                if (IsValidSERIAL_PORT_FLOW_CONTROL(value))
                {
                    this._BoxDevSERIAL_PORT.SERIAL_PORT_FLOW_CONTROL = value;
                    OnPropertyChanged("SERIAL_PORT_FLOW_CONTROL");
                }
            }
        }

        public byte SERIAL_PORT_ECHO
        {
            get
            {
                return _BoxDevSERIAL_PORT.SERIAL_PORT_ECHO;
            }
            set
            {
                if (IsValidSERIAL_PORT_ECHO(value))
                {
                    this._BoxDevSERIAL_PORT.SERIAL_PORT_ECHO = value;
                    OnPropertyChanged("SERIAL_PORT_ECHO");
                }
            }
        }

        public UInt32 ID
        {
            get
            {
                return _BoxDevSERIAL_PORT.ID;
            }
            set
            {
                // IDs above ID_Max are ignored like any other invalid value.
                if (IsValidID(value))
                {
                    this._BoxDevSERIAL_PORT.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }




        #region Static Methods

        /// <summary>
        /// Fixed limits and metadata for each field. Min, Max and Increment drive the IsValid*
        /// checks. MaxParameterSize sets the field widths in the EPA command payload.
        /// ParameterNumber matches the parameter numbers used in the EPA config and macro strings.
        /// </summary>
        public static UInt32 SERIAL_PORT_BAUD_RATE_Max
        {
            get { return Constants.SERIAL_PORT_BAUD_RATE_Max; }
        }

        public static UInt32 SERIAL_PORT_BAUD_RATE_Min
        {
            get { return Constants.SERIAL_PORT_BAUD_RATE_Min; }
        }

        public static UInt32 SERIAL_PORT_BAUD_RATE_Default
        {
            get { return Constants.SERIAL_PORT_BAUD_RATE_Default; }
        }

        public static UInt32 SERIAL_PORT_BAUD_RATE_Increment
        {
            get { return Constants.SERIAL_PORT_BAUD_RATE_Increment; }
        }

        public static byte SERIAL_PORT_BAUD_RATE_Precision
        {
            get { return 1; }
        }

        public static bool SERIAL_PORT_BAUD_RATE_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 SERIAL_PORT_BAUD_RATE_ArrayCount
        {
            get { return 0; }
        }

        public static string SERIAL_PORT_BAUD_RATE_Description
        {
            get { return "BAUD_RATE"; }
        }

        public static UInt32 SERIAL_PORT_BAUD_RATE_ParameterNumber
        {
            get { return Constants.SERIAL_PORT_BAUD_RATE_ParameterNumber; }
        }

        public static UInt32 SERIAL_PORT_BAUD_RATE_MaxParameterSize
        {
            get { return Constants.SERIAL_PORT_BAUD_RATE_MaxParameterSize; }
        }

        public static UInt32 SERIAL_PORT_BAUD_RATE_PropertyID
        {
            get { return Constants.SERIAL_PORT_BAUD_RATE_PropertyID; }
        } 

        /// <summary>
        /// Data bits accept 8, 9 or 10.
        /// </summary>
        public static byte SERIAL_PORT_DATA_BITS_Max
        {
            get { return Constants.SERIAL_PORT_DATA_BITS_Max; }
        }

        public static byte SERIAL_PORT_DATA_BITS_Min
        {
            get { return Constants.SERIAL_PORT_DATA_BITS_Min; }
        }

        public static byte SERIAL_PORT_DATA_BITS_Default
        {
            get { return Constants.SERIAL_PORT_DATA_BITS_Default; }
        }

        public static byte SERIAL_PORT_DATA_BITS_Increment
        {
            get { return Constants.SERIAL_PORT_DATA_BITS_Increment; }
        }

        public static byte SERIAL_PORT_DATA_BITS_Precision
        {
            get { return 1; }
        }

        public static bool SERIAL_PORT_DATA_BITS_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 SERIAL_PORT_DATA_BITS_ArrayCount
        {
            get { return 0; }
        }

        public static string SERIAL_PORT_DATA_BITS_Description
        {
            get { return "DATA_BITS"; }
        }

        public static UInt32 SERIAL_PORT_DATA_BITS_ParameterNumber
        {
            get { return Constants.SERIAL_PORT_DATA_BITS_ParameterNumber; }
        }

        public static UInt32 SERIAL_PORT_DATA_BITS_MaxParameterSize
        {
            get { return Constants.SERIAL_PORT_DATA_BITS_MaxParameterSize; }
        }

        public static UInt32 SERIAL_PORT_DATA_BITS_PropertyID
        {
            get { return Constants.SERIAL_PORT_DATA_BITS_PropertyID; }
        } 

        /// <summary>
        /// Stop bits accept 0, 1 or 2, and default to 1.
        /// </summary>
        public static byte SERIAL_PORT_STOP_BITS_Max
        {
            get { return Constants.SERIAL_PORT_STOP_BITS_Max; }
        }

        public static byte SERIAL_PORT_STOP_BITS_Min
        {
            get { return Constants.SERIAL_PORT_STOP_BITS_Min; }
        }

        public static byte SERIAL_PORT_STOP_BITS_Default
        {
            get { return Constants.SERIAL_PORT_STOP_BITS_Default; }
        }

        public static byte SERIAL_PORT_STOP_BITS_Increment
        {
            get { return Constants.SERIAL_PORT_STOP_BITS_Increment; }
        }

        public static byte SERIAL_PORT_STOP_BITS_Precision
        {
            get { return 1; }
        }

        public static bool SERIAL_PORT_STOP_BITS_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 SERIAL_PORT_STOP_BITS_ArrayCount
        {
            get { return 0; }
        }

        public static string SERIAL_PORT_STOP_BITS_Description
        {
            get { return "STOP_BITS"; }
        }

        public static UInt32 SERIAL_PORT_STOP_BITS_ParameterNumber
        {
            get { return Constants.SERIAL_PORT_STOP_BITS_ParameterNumber; }
        }

        public static UInt32 SERIAL_PORT_STOP_BITS_MaxParameterSize
        {
            get { return Constants.SERIAL_PORT_STOP_BITS_MaxParameterSize; }
        }

        public static UInt32 SERIAL_PORT_STOP_BITS_PropertyID
        {
            get { return Constants.SERIAL_PORT_STOP_BITS_PropertyID; }
        } 

        public static byte SERIAL_PORT_PARITY_Max
        {
            get { return Constants.SERIAL_PORT_PARITY_Max; }
        }

        public static byte SERIAL_PORT_PARITY_Min
        {
            get { return Constants.SERIAL_PORT_PARITY_Min; }
        }

        public static byte SERIAL_PORT_PARITY_Default
        {
            get { return Constants.SERIAL_PORT_PARITY_Default; }
        }

        public static byte SERIAL_PORT_PARITY_Increment
        {
            get { return Constants.SERIAL_PORT_PARITY_Increment; }
        }

        public static byte SERIAL_PORT_PARITY_Precision
        {
            get { return 1; }
        }

        public static bool SERIAL_PORT_PARITY_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 SERIAL_PORT_PARITY_ArrayCount
        {
            get { return 0; }
        }

        public static string SERIAL_PORT_PARITY_Description
        {
            get { return "PARITY"; }
        }

        public static UInt32 SERIAL_PORT_PARITY_ParameterNumber
        {
            get { return Constants.SERIAL_PORT_PARITY_ParameterNumber; }
        }

        public static UInt32 SERIAL_PORT_PARITY_MaxParameterSize
        {
            get { return Constants.SERIAL_PORT_PARITY_MaxParameterSize; }
        }

        public static UInt32 SERIAL_PORT_PARITY_PropertyID
        {
            get { return Constants.SERIAL_PORT_PARITY_PropertyID; }
        } 

        public static byte SERIAL_PORT_FLOW_CONTROL_Max
        {
            get { return Constants.SERIAL_PORT_FLOW_CONTROL_Max; }
        }

        public static byte SERIAL_PORT_FLOW_CONTROL_Min
        {
            get { return Constants.SERIAL_PORT_FLOW_CONTROL_Min; }
        }

        public static byte SERIAL_PORT_FLOW_CONTROL_Default
        {
            get { return Constants.SERIAL_PORT_FLOW_CONTROL_Default; }
        }

        public static byte SERIAL_PORT_FLOW_CONTROL_Increment
        {
            get { return Constants.SERIAL_PORT_FLOW_CONTROL_Increment; }
        }

        public static byte SERIAL_PORT_FLOW_CONTROL_Precision
        {
            get { return 1; }
        }

        public static bool SERIAL_PORT_FLOW_CONTROL_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 SERIAL_PORT_FLOW_CONTROL_ArrayCount
        {
            get { return 0; }
        }

        public static string SERIAL_PORT_FLOW_CONTROL_Description
        {
            get { return "FLOW_CONTROL"; }
        }

        public static UInt32 SERIAL_PORT_FLOW_CONTROL_ParameterNumber
        {
            get { return Constants.SERIAL_PORT_FLOW_CONTROL_ParameterNumber; }
        }

        public static UInt32 SERIAL_PORT_FLOW_CONTROL_MaxParameterSize
        {
            get { return Constants.SERIAL_PORT_FLOW_CONTROL_MaxParameterSize; }
        }

        public static UInt32 SERIAL_PORT_FLOW_CONTROL_PropertyID
        {
            get { return Constants.SERIAL_PORT_FLOW_CONTROL_PropertyID; }
        } 

        public static byte SERIAL_PORT_ECHO_Max
        {
            get { return Constants.SERIAL_PORT_ECHO_Max; }
        }

        public static byte SERIAL_PORT_ECHO_Min
        {
            get { return Constants.SERIAL_PORT_ECHO_Min; }
        }

        public static byte SERIAL_PORT_ECHO_Default
        {
            get { return Constants.SERIAL_PORT_ECHO_Default; }
        }

        public static byte SERIAL_PORT_ECHO_Increment
        {
            get { return Constants.SERIAL_PORT_ECHO_Increment; }
        }

        public static byte SERIAL_PORT_ECHO_Precision
        {
            get { return 1; }
        }

        public static bool SERIAL_PORT_ECHO_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 SERIAL_PORT_ECHO_ArrayCount
        {
            get { return 0; }
        }

        public static string SERIAL_PORT_ECHO_Description
        {
            get { return "ECHO"; }
        }

        public static UInt32 SERIAL_PORT_ECHO_ParameterNumber
        {
            get { return Constants.SERIAL_PORT_ECHO_ParameterNumber; }
        }

        public static UInt32 SERIAL_PORT_ECHO_MaxParameterSize
        {
            get { return Constants.SERIAL_PORT_ECHO_MaxParameterSize; }
        }

        public static UInt32 SERIAL_PORT_ECHO_PropertyID
        {
            get { return Constants.SERIAL_PORT_ECHO_PropertyID; }
        } 

        /// <summary>
        /// This is 255 below UInt32.MaxValue, so the top 255 IDs, including 4294967295, are
        /// rejected.
        /// </summary>
        public static UInt32 ID_Max
        {
            get { return Constants.ID_Max; }
        }

        public static UInt32 ID_Min
        {
            get { return Constants.ID_Min; }
        }

        public static UInt32 ID_Default
        {
            get { return Constants.ID_Default; }
        }

        public static UInt32 ID_Increment
        {
            get { return Constants.ID_Increment; }
        }

        public static byte ID_Precision
        {
            get { return 1; }
        }

        public static bool ID_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 ID_ArrayCount
        {
            get { return 0; }
        }

        public static string ID_Description
        {
            get { return ""; }
        }

        public static UInt32 ID_ParameterNumber
        {
            get { return Constants.ID_ParameterNumber; }
        }

        /// <summary>
        /// ID has parameter number 0 and size 0, so it is left out of the EPA command payload and
        /// the EPA payload length.
        /// </summary>
        public static UInt32 ID_MaxParameterSize
        {
            get { return Constants.ID_MaxParameterSize; }
        }

        public static UInt32 ID_PropertyID
        {
            get { return Constants.ID_PropertyID; }
        } 
        #endregion

        #region Methods
        /// <summary>
        /// These literals must stay equal to the *_Default properties. A literal that failed
        /// validation would leave its field at the struct's zero value. Each assignment raises
        /// PropertyChanged.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            this.SERIAL_PORT_BAUD_RATE = 57600;
            this.SERIAL_PORT_DATA_BITS = 8;
            this.SERIAL_PORT_STOP_BITS = 1;
            this.SERIAL_PORT_PARITY = 0;
            this.SERIAL_PORT_FLOW_CONTROL = 0;
            this.SERIAL_PORT_ECHO = 0;
            this.ID = 0;
        }

        /// <summary>
        /// Copies ID along with the settings. The source's values already passed these same checks,
        /// so every assignment takes effect.
        /// </summary>
        public void SetValues(CBoxDevSERIAL_PORT boxdevserial_port)
        {
            this.SERIAL_PORT_BAUD_RATE = boxdevserial_port.SERIAL_PORT_BAUD_RATE;
            this.SERIAL_PORT_DATA_BITS = boxdevserial_port.SERIAL_PORT_DATA_BITS;
            this.SERIAL_PORT_STOP_BITS = boxdevserial_port.SERIAL_PORT_STOP_BITS;
            this.SERIAL_PORT_PARITY = boxdevserial_port.SERIAL_PORT_PARITY;
            this.SERIAL_PORT_FLOW_CONTROL = boxdevserial_port.SERIAL_PORT_FLOW_CONTROL;
            this.SERIAL_PORT_ECHO = boxdevserial_port.SERIAL_PORT_ECHO;
            this.ID = boxdevserial_port.ID;
        }

        /// <summary>
        /// Compares every stored field, ID included, so two instances with the same settings but
        /// different IDs are not equal.
        /// </summary>
        public override bool Equals(object other)
        {
            return (
             ((other is CBoxDevSERIAL_PORT) &&
             (this._BoxDevSERIAL_PORT.SERIAL_PORT_BAUD_RATE == ((CBoxDevSERIAL_PORT)other)._BoxDevSERIAL_PORT.SERIAL_PORT_BAUD_RATE) &&
             (this._BoxDevSERIAL_PORT.SERIAL_PORT_DATA_BITS == ((CBoxDevSERIAL_PORT)other)._BoxDevSERIAL_PORT.SERIAL_PORT_DATA_BITS) &&
             (this._BoxDevSERIAL_PORT.SERIAL_PORT_STOP_BITS == ((CBoxDevSERIAL_PORT)other)._BoxDevSERIAL_PORT.SERIAL_PORT_STOP_BITS) &&
             (this._BoxDevSERIAL_PORT.SERIAL_PORT_PARITY == ((CBoxDevSERIAL_PORT)other)._BoxDevSERIAL_PORT.SERIAL_PORT_PARITY) &&
             (this._BoxDevSERIAL_PORT.SERIAL_PORT_FLOW_CONTROL == ((CBoxDevSERIAL_PORT)other)._BoxDevSERIAL_PORT.SERIAL_PORT_FLOW_CONTROL) &&
             (this._BoxDevSERIAL_PORT.SERIAL_PORT_ECHO == ((CBoxDevSERIAL_PORT)other)._BoxDevSERIAL_PORT.SERIAL_PORT_ECHO) &&
             (this._BoxDevSERIAL_PORT.ID == ((CBoxDevSERIAL_PORT)other)._BoxDevSERIAL_PORT.ID)
            ));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public virtual bool IsValid()
        {
            return (
                this.IsValidSERIAL_PORT_BAUD_RATE(this._BoxDevSERIAL_PORT.SERIAL_PORT_BAUD_RATE) ||
                this.IsValidSERIAL_PORT_DATA_BITS(this._BoxDevSERIAL_PORT.SERIAL_PORT_DATA_BITS) ||
                this.IsValidSERIAL_PORT_STOP_BITS(this._BoxDevSERIAL_PORT.SERIAL_PORT_STOP_BITS) ||
                this.IsValidSERIAL_PORT_PARITY(this._BoxDevSERIAL_PORT.SERIAL_PORT_PARITY) ||
                this.IsValidSERIAL_PORT_FLOW_CONTROL(this._BoxDevSERIAL_PORT.SERIAL_PORT_FLOW_CONTROL) ||
                this.IsValidSERIAL_PORT_ECHO(this._BoxDevSERIAL_PORT.SERIAL_PORT_ECHO) ||
                this.IsValidID(this._BoxDevSERIAL_PORT.ID)
            );
        }

        //Returns false if failed to get payload data.
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;

            // Payload type 137 is the only type SetPayloadData accepts; the two must stay the
            // same.
            C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.BoxDevSERIAL_PORT, 2);
            try
            {
                UInt32 payloadIndex = 0;
                // 13 bytes laid out as baud rate at 0-3, data bits at 4, stop bits at 5, parity at
                // 6, flow control at 7, echo at 8 and ID at 9-12. The multi-byte values use
                // BitConverter, so they are in host byte order.
                UInt32 payloadLength = 4 * 2 + 1 * 5;
                payload.Payload = new byte[payloadLength];
                //Serial port baud rate goes in the first 4 bytes.
                BitConverter.GetBytes(this._BoxDevSERIAL_PORT.SERIAL_PORT_BAUD_RATE).CopyTo(payload.Payload, payloadIndex);
                payloadIndex += sizeof(UInt32);

                //Serial port data bits goes in the next byte.
                payload.Payload[payloadIndex++] = this._BoxDevSERIAL_PORT.SERIAL_PORT_DATA_BITS;
                //Serial port stop bits goes in the next byte.
                payload.Payload[payloadIndex++] = this._BoxDevSERIAL_PORT.SERIAL_PORT_STOP_BITS;
                //Serial port parity goes in the next byte.
                payload.Payload[payloadIndex++] = this._BoxDevSERIAL_PORT.SERIAL_PORT_PARITY;
                //Serial port flow control goes in the next byte.
                payload.Payload[payloadIndex++] = this._BoxDevSERIAL_PORT.SERIAL_PORT_FLOW_CONTROL;
                //Serial port echo goes in the next byte.
                payload.Payload[payloadIndex++] = this._BoxDevSERIAL_PORT.SERIAL_PORT_ECHO;

                //Box devices 32 bit ID is the next 4 bytes.
                BitConverter.GetBytes(this._BoxDevSERIAL_PORT.ID).CopyTo(payload.Payload, payloadIndex);
                payloadIndex += sizeof(UInt32);

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // When this returns false, payload may be partly filled and must not be sent.
                retVal = false;
            }
            return retVal;
        }

        //Returns false if failed to set payload data.
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            // With isCopy true, the settings are taken from the packet but this instance keeps its
            // own ID.
            bool retVal = true;
            // A packet of any other type returns false and leaves every field untouched.
            if (payload.Header.PayloadType == (ushort)Constants.EDataType.BoxDevSERIAL_PORT)
            {
                try
                {
                    // Values go through the setters, so an out-of-range byte keeps the old value
                    // while the rest still load. A payload shorter than 13 bytes throws partway
                    // through. The fields read before that point keep their new values, and the
                    // method returns false.
                    UInt32 payloadIndex = 0;
                    //Serial port baud rate goes in the first 4 bytes.
                    this.SERIAL_PORT_BAUD_RATE = BitConverter.ToUInt32(payload.Payload, (int)payloadIndex);
                    payloadIndex += sizeof(UInt32);
                    //Serial port data bits goes in the next byte.
                    this.SERIAL_PORT_DATA_BITS = payload.Payload[payloadIndex++];
                    //Serial port stop bits goes in the next byte.
                    this.SERIAL_PORT_STOP_BITS = payload.Payload[payloadIndex++];
                    //Serial port parity goes in the next byte.
                    this.SERIAL_PORT_PARITY = payload.Payload[payloadIndex++];
                    //Serial port flow control goes in the next byte.
                    this.SERIAL_PORT_FLOW_CONTROL = payload.Payload[payloadIndex++];
                    //Serial port echo goes in the next byte.
                    this.SERIAL_PORT_ECHO = payload.Payload[payloadIndex++];

                    //Box devices 32 bit ID is the next 4 bytes.
                    if (!isCopy) { this.ID = BitConverter.ToUInt32(payload.Payload, (int)payloadIndex); }
                    // Advanced even when isCopy skips the ID, so the offsets stay aligned with
                    // GetPayloadData.
                    payloadIndex += sizeof(UInt32);
                }
                catch
                {
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }

            return retVal;
        }


        #region EPA
        public virtual void GetEPAConfigString(ref string configString)
        {
            // Prefix is the sub block 5 plus the ID; for ID 7 it is "5,7,".
            string configBeginning = string.Format("{0},{1},", Constants.BoxDevSERIAL_PORT_BlockNumber, this.ID);
            this.GetEPAConfigString(configBeginning, ref configString);
        }

        public virtual void GetEPAConfigString(string configBeginning, ref string configString)
        {
            // One line per setting, appended to whatever configString already holds. With prefix
            // "5,7," and baud 57600 this line is "5,7,5,1,57600\r\n". The ID itself gets no
            // parameter line.
            configString += string.Format("{0}{1},{2},{3}" + "\r\n", configBeginning, Constants.BoxDevSERIAL_PORT_BlockNumber, Constants.SERIAL_PORT_BAUD_RATE_ParameterNumber, this.SERIAL_PORT_BAUD_RATE);
            configString += string.Format("{0}{1},{2},{3}" + "\r\n", configBeginning, Constants.BoxDevSERIAL_PORT_BlockNumber, Constants.SERIAL_PORT_DATA_BITS_ParameterNumber, this.SERIAL_PORT_DATA_BITS);
            configString += string.Format("{0}{1},{2},{3}" + "\r\n", configBeginning, Constants.BoxDevSERIAL_PORT_BlockNumber, Constants.SERIAL_PORT_STOP_BITS_ParameterNumber, this.SERIAL_PORT_STOP_BITS);
            configString += string.Format("{0}{1},{2},{3}" + "\r\n", configBeginning, Constants.BoxDevSERIAL_PORT_BlockNumber, Constants.SERIAL_PORT_PARITY_ParameterNumber, this.SERIAL_PORT_PARITY);
            configString += string.Format("{0}{1},{2},{3}" + "\r\n", configBeginning, Constants.BoxDevSERIAL_PORT_BlockNumber, Constants.SERIAL_PORT_FLOW_CONTROL_ParameterNumber, this.SERIAL_PORT_FLOW_CONTROL);
            configString += string.Format("{0}{1},{2},{3}" + "\r\n", configBeginning, Constants.BoxDevSERIAL_PORT_BlockNumber, Constants.SERIAL_PORT_ECHO_ParameterNumber, this.SERIAL_PORT_ECHO);
        }

        public virtual void GetEPAGroupConfigString(ref string configString)
        {
            // Replaces configString instead of appending, and adds no trailing comma or line
            // break; for ID 7 the result is "5,7".
            configString = string.Format("{0},{1}", Constants.BoxDevSERIAL_PORT_BlockNumber, this.ID);
        }

        /// <summary>
        /// Gets EPA Macro string that represents a particular boxdev parameter.
        /// </summary>
        /// <param name="prefix">Macro string prefix</param>
        /// <param name="subBlockNumber">ID of sub block</param>
        /// <param name="parameterNumber">ID of the parameter in the sub block</param>
        /// <param name="macrostring">The resulting macro string, unchanged if invalid sub block number or parameter number</param>
        public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
        {
            // Any other sub block, and any parameter number outside 1-6 (including ID's 0), leaves
            // macrostring as it was.
            if (subBlockNumber == 5)
            {
                switch (parameterNumber)
                {
                    case 1:
                        macrostring = string.Format("{0},{1}", prefix, this.SERIAL_PORT_BAUD_RATE);
                        break;
                    case 2:
                        macrostring = string.Format("{0},{1}", prefix, this.SERIAL_PORT_DATA_BITS);
                        break;
                    case 3:
                        macrostring = string.Format("{0},{1}", prefix, this.SERIAL_PORT_STOP_BITS);
                        break;
                    case 4:
                        macrostring = string.Format("{0},{1}", prefix, this.SERIAL_PORT_PARITY);
                        break;
                    case 5:
                        macrostring = string.Format("{0},{1}", prefix, this.SERIAL_PORT_FLOW_CONTROL);
                        break;
                    case 6:
                        macrostring = string.Format("{0},{1}", prefix, this.SERIAL_PORT_ECHO);
                        break;
                    default:
                        break;
                }
            }
        }


        public virtual void GetEPAPayloadLength(ref string payloadLength)
        {
            // 8 + 3 + 4 + 3 + 3 + 3 + 0 = 24, written as the decimal string "24".
            UInt32 payloadLengthNumber = SERIAL_PORT_BAUD_RATE_MaxParameterSize +
                                         SERIAL_PORT_DATA_BITS_MaxParameterSize +
                                         SERIAL_PORT_STOP_BITS_MaxParameterSize +
                                         SERIAL_PORT_PARITY_MaxParameterSize +
                                         SERIAL_PORT_FLOW_CONTROL_MaxParameterSize +
                                         SERIAL_PORT_ECHO_MaxParameterSize +
                                         ID_MaxParameterSize;
            payloadLength = string.Format("{0}", payloadLengthNumber);
        }

        public virtual void GetEPACommandPayload(ref string payload)
        {
            // Field order and widths must mirror SetEPACommandPayload, which reads the fields back
            // in this order using the same MaxParameterSize values. ID is not part of this
            // payload.
            payload += C1Packet.ConvertNumberToString(this.SERIAL_PORT_BAUD_RATE, SERIAL_PORT_BAUD_RATE_MaxParameterSize, this.SERIAL_PORT_BAUD_RATE.ToString().Length);
            payload += C1Packet.ConvertNumberToString(this.SERIAL_PORT_DATA_BITS, SERIAL_PORT_DATA_BITS_MaxParameterSize, this.SERIAL_PORT_DATA_BITS.ToString().Length);
            payload += C1Packet.ConvertNumberToString(this.SERIAL_PORT_STOP_BITS, SERIAL_PORT_STOP_BITS_MaxParameterSize, this.SERIAL_PORT_STOP_BITS.ToString().Length);
            payload += C1Packet.ConvertNumberToString(this.SERIAL_PORT_PARITY, SERIAL_PORT_PARITY_MaxParameterSize, this.SERIAL_PORT_PARITY.ToString().Length);
            payload += C1Packet.ConvertNumberToString(this.SERIAL_PORT_FLOW_CONTROL, SERIAL_PORT_FLOW_CONTROL_MaxParameterSize, this.SERIAL_PORT_FLOW_CONTROL.ToString().Length);
            payload += C1Packet.ConvertNumberToString(this.SERIAL_PORT_ECHO, SERIAL_PORT_ECHO_MaxParameterSize, this.SERIAL_PORT_ECHO.ToString().Length);
        }

        public virtual void SetEPACommandPayload(string payload)
        {
            // index is shared across the reads and advanced by each ConvertStringToNumber call, so
            // the order of the lines below is the wire order. A number too large for byte makes
            // Convert.ToByte throw OverflowException, which is not caught here. Fields set before
            // that point keep their new values, and ID is never changed by this method.
            int index = 0;
            this.SERIAL_PORT_BAUD_RATE = Convert.ToUInt32(C1Packet.ConvertStringToNumber(payload, ref index, SERIAL_PORT_BAUD_RATE_MaxParameterSize));
            this.SERIAL_PORT_DATA_BITS = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, SERIAL_PORT_DATA_BITS_MaxParameterSize));
            this.SERIAL_PORT_STOP_BITS = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, SERIAL_PORT_STOP_BITS_MaxParameterSize));
            this.SERIAL_PORT_PARITY = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, SERIAL_PORT_PARITY_MaxParameterSize));
            this.SERIAL_PORT_FLOW_CONTROL = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, SERIAL_PORT_FLOW_CONTROL_MaxParameterSize));
            this.SERIAL_PORT_ECHO = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref index, SERIAL_PORT_ECHO_MaxParameterSize));
        }

        #endregion

        protected bool IsValidSERIAL_PORT_BAUD_RATE(UInt32 serial_port_baud_rate)
        {
            bool retVal = true;
            // The range test runs first, so the subtraction in the step test cannot wrap below
            // Min. With Increment 1 the remainder is always 0, so every value from 9600 to 115200
            // passes; 9599 and 115201 fail. The same pattern is used in each check below.
            if ((serial_port_baud_rate < CBoxDevSERIAL_PORT.SERIAL_PORT_BAUD_RATE_Min) ||
                (serial_port_baud_rate > CBoxDevSERIAL_PORT.SERIAL_PORT_BAUD_RATE_Max))
            { retVal = false; }
            else if (((serial_port_baud_rate - CBoxDevSERIAL_PORT.SERIAL_PORT_BAUD_RATE_Min) % CBoxDevSERIAL_PORT.SERIAL_PORT_BAUD_RATE_Increment != 0) &&
                     serial_port_baud_rate != CBoxDevSERIAL_PORT.SERIAL_PORT_BAUD_RATE_Max)
            { retVal = false; }

            return retVal;
        }

        protected bool IsValidSERIAL_PORT_DATA_BITS(byte serial_port_data_bits)
        {
            bool retVal = true;
            if ((serial_port_data_bits < CBoxDevSERIAL_PORT.SERIAL_PORT_DATA_BITS_Min) ||
                (serial_port_data_bits > CBoxDevSERIAL_PORT.SERIAL_PORT_DATA_BITS_Max))
            { retVal = false; }
            else if (((serial_port_data_bits - CBoxDevSERIAL_PORT.SERIAL_PORT_DATA_BITS_Min) % CBoxDevSERIAL_PORT.SERIAL_PORT_DATA_BITS_Increment != 0) &&
                     serial_port_data_bits != CBoxDevSERIAL_PORT.SERIAL_PORT_DATA_BITS_Max)
            { retVal = false; }

            return retVal;
        }

        protected bool IsValidSERIAL_PORT_STOP_BITS(byte serial_port_stop_bits)
        {
            bool retVal = true;
            if ((serial_port_stop_bits < CBoxDevSERIAL_PORT.SERIAL_PORT_STOP_BITS_Min) ||
                (serial_port_stop_bits > CBoxDevSERIAL_PORT.SERIAL_PORT_STOP_BITS_Max))
            { retVal = false; }
            else if (((serial_port_stop_bits - CBoxDevSERIAL_PORT.SERIAL_PORT_STOP_BITS_Min) % CBoxDevSERIAL_PORT.SERIAL_PORT_STOP_BITS_Increment != 0) &&
                     serial_port_stop_bits != CBoxDevSERIAL_PORT.SERIAL_PORT_STOP_BITS_Max)
            { retVal = false; }

            return retVal;
        }

        protected bool IsValidSERIAL_PORT_PARITY(byte serial_port_parity)
        {
            bool retVal = true;
            if ((serial_port_parity < CBoxDevSERIAL_PORT.SERIAL_PORT_PARITY_Min) ||
                (serial_port_parity > CBoxDevSERIAL_PORT.SERIAL_PORT_PARITY_Max))
            { retVal = false; }
            else if (((serial_port_parity - CBoxDevSERIAL_PORT.SERIAL_PORT_PARITY_Min) % CBoxDevSERIAL_PORT.SERIAL_PORT_PARITY_Increment != 0) &&
                     serial_port_parity != CBoxDevSERIAL_PORT.SERIAL_PORT_PARITY_Max)
            { retVal = false; }

            return retVal;
        }

        protected bool IsValidSERIAL_PORT_FLOW_CONTROL(byte serial_port_flow_control)
        {
            bool retVal = true;
            if ((serial_port_flow_control < CBoxDevSERIAL_PORT.SERIAL_PORT_FLOW_CONTROL_Min) ||
                (serial_port_flow_control > CBoxDevSERIAL_PORT.SERIAL_PORT_FLOW_CONTROL_Max))
            { retVal = false; }
            else if (((serial_port_flow_control - CBoxDevSERIAL_PORT.SERIAL_PORT_FLOW_CONTROL_Min) % CBoxDevSERIAL_PORT.SERIAL_PORT_FLOW_CONTROL_Increment != 0) &&
                     serial_port_flow_control != CBoxDevSERIAL_PORT.SERIAL_PORT_FLOW_CONTROL_Max)
            { retVal = false; }

            return retVal;
        }

        protected bool IsValidSERIAL_PORT_ECHO(byte serial_port_echo)
        {
            bool retVal = true;
            if ((serial_port_echo < CBoxDevSERIAL_PORT.SERIAL_PORT_ECHO_Min) ||
                (serial_port_echo > CBoxDevSERIAL_PORT.SERIAL_PORT_ECHO_Max))
            { retVal = false; }
            else if (((serial_port_echo - CBoxDevSERIAL_PORT.SERIAL_PORT_ECHO_Min) % CBoxDevSERIAL_PORT.SERIAL_PORT_ECHO_Increment != 0) &&
                     serial_port_echo != CBoxDevSERIAL_PORT.SERIAL_PORT_ECHO_Max)
            { retVal = false; }

            return retVal;
        }

        protected bool IsValidID(UInt32 id)
        {
            bool retVal = true;
            // ID_Min is 0, so only the upper bound can reject here.
            if ((id < CBoxDevSERIAL_PORT.ID_Min) ||
                (id > CBoxDevSERIAL_PORT.ID_Max))
            { retVal = false; }
            else if (((id - CBoxDevSERIAL_PORT.ID_Min) % CBoxDevSERIAL_PORT.ID_Increment != 0) &&
                     id != CBoxDevSERIAL_PORT.ID_Max)
            { retVal = false; }

            return retVal;
        }


        #endregion



        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// name must match the property name exactly, or bound views will not refresh when the
        /// value changes.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null) PropertyChanged(this,
                                                         new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
