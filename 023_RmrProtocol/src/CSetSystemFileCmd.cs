using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    /// <summary>
    /// The array and strings are references, so this struct is not the wire layout; GetPacketData
    /// builds it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    struct SSetSystemFileCmd
    {
        public Boolean SuccessStatus;             /**The Response to the status of the command. False means unsuccessful command.*/
        public String BinaryFilename;
        public byte[] SDFValueArray;              /**The data to be saved to filename.*/
        public UInt32 SDFValueArrayLength;        /**Length of the SDFValueArray.*/
        public String Message;                    /**A log or error message containing information about the command execution.*/
    };

    /// <summary>
    /// System-file transfer: file name, data bytes, declared length and message. The SDFValueArray
    /// setter rejects any array longer than SDFValueArrayLength, so the length must be raised
    /// before a larger array is assigned.
    /// </summary>
    public class CSetSystemFileCmd : ISetSystemFileCmd, INotifyPropertyChanged
    {
        SSetSystemFileCmd _SetSystemFileCmd = new SSetSystemFileCmd();

        /// <summary>
        /// Starts with length 0 and an empty array, the only array size that length 0 permits.
        /// </summary>
        public CSetSystemFileCmd()
        {
            _SetSystemFileCmd.BinaryFilename = String.Empty;
            _SetSystemFileCmd.SDFValueArrayLength = 0;
            _SetSystemFileCmd.SDFValueArray = new byte[_SetSystemFileCmd.SDFValueArrayLength];
            _SetSystemFileCmd.Message = String.Empty;
            SetDefaultValues();
        }

        public CSetSystemFileCmd(CSetSystemFileCmd setsystemfilecmd)
        {
            _SetSystemFileCmd.BinaryFilename = String.Empty;
            _SetSystemFileCmd.SDFValueArrayLength = 0;
            _SetSystemFileCmd.SDFValueArray = new byte[_SetSystemFileCmd.SDFValueArrayLength];
            _SetSystemFileCmd.Message = String.Empty;
            SetDefaultValues();
            SetValues(setsystemfilecmd);
        }

        ~CSetSystemFileCmd() { }

        public Boolean SuccessStatus
        {
            get { return _SetSystemFileCmd.SuccessStatus; }
            set { if (IsValidSuccessStatus(value)) { _SetSystemFileCmd.SuccessStatus = value; OnPropertyChanged("SuccessStatus"); } }
        }
        public String BinaryFilename
        {
            get { return _SetSystemFileCmd.BinaryFilename; }
            set { if (IsValidBinaryFilename(value)) { _SetSystemFileCmd.BinaryFilename = value; OnPropertyChanged("BinaryFilename"); } }
        }
        public byte[] SDFValueArray
        {
            get { return _SetSystemFileCmd.SDFValueArray; }
            set { if (IsValidSDFValueArray(value)) { _SetSystemFileCmd.SDFValueArray = value; OnPropertyChanged("SDFValueArray"); } }
        }
        public UInt32 SDFValueArrayLength
        {
            get { return _SetSystemFileCmd.SDFValueArrayLength; }
            set { if (IsValidSDFValueArrayLength(value)) { _SetSystemFileCmd.SDFValueArrayLength = value; OnPropertyChanged("SDFValueArrayLength"); } }
        }
        public String Message
        {
            get { return _SetSystemFileCmd.Message; }
            set { if (IsValidMessage(value)) { _SetSystemFileCmd.Message = value; OnPropertyChanged("Message"); } }
        }


        /// <summary>
        /// The empty array passes for any current length, so here it may be assigned before the
        /// length.
        /// </summary>
        public virtual void SetDefaultValues()
        {

            SuccessStatus = false;
            BinaryFilename = "";
            SDFValueArray = new byte[0];
            SDFValueArrayLength = 0;
            Message = "";
        }

        public void SetValues(CSetSystemFileCmd setsystemfilecmd)
        {
            this.SuccessStatus = setsystemfilecmd.SuccessStatus;
            this.BinaryFilename = setsystemfilecmd.BinaryFilename;
            // The array is written to the field directly: the setter would check it against this
            // object's current length, which may still be smaller than the source array. The copy
            // is a new array and raises no PropertyChanged event. setsystemfilecmd and its array
            // must be non-null.
            _SetSystemFileCmd.SDFValueArray = new byte[setsystemfilecmd.SDFValueArray.Length];
            setsystemfilecmd.SDFValueArray.CopyTo(this.SDFValueArray, 0);
            this.SDFValueArrayLength = setsystemfilecmd.SDFValueArrayLength;
            this.Message = setsystemfilecmd.Message;
        }

        public override bool Equals(Object other)
        {
            return ((other is CSetSystemFileCmd) &&
                (this._SetSystemFileCmd.SuccessStatus == ((CSetSystemFileCmd)other)._SetSystemFileCmd.SuccessStatus) &&
                (this._SetSystemFileCmd.BinaryFilename == ((CSetSystemFileCmd)other)._SetSystemFileCmd.BinaryFilename) &&
                (this._SetSystemFileCmd.SDFValueArrayLength == ((CSetSystemFileCmd)other)._SetSystemFileCmd.SDFValueArrayLength) &&
                this._SetSystemFileCmd.SDFValueArray.SequenceEqual(((CSetSystemFileCmd)other)._SetSystemFileCmd.SDFValueArray) &&
                (this._SetSystemFileCmd.Message == ((CSetSystemFileCmd)other)._SetSystemFileCmd.Message));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual Boolean IsValid()
        {
            return (IsValidSuccessStatus(_SetSystemFileCmd.SuccessStatus) ||
            IsValidBinaryFilename(_SetSystemFileCmd.BinaryFilename) ||
            IsValidSDFValueArray(_SetSystemFileCmd.SDFValueArray) ||
            IsValidSDFValueArrayLength(_SetSystemFileCmd.SDFValueArrayLength) ||
            IsValidMessage(_SetSystemFileCmd.Message) )
            ;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;

            uint dataoffset = 0;

            // Packet type 11 is the tag SetPacketData checks.
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.SetSystemFileCmd, 1);

            C1Packet.SPayload binaryFilenamePayload = C1Packet.CreateStringPayload(_SetSystemFileCmd.BinaryFilename, 0);
            // The array payload, type 9, wraps this object's own array instance.
            C1Packet.SPayload SDFValueArrayPayload; C1Packet.InitPayload(out SDFValueArrayPayload, (ushort)Constants.EPayloadType.VariableLengthByteArray, 1); SDFValueArrayPayload.Payload = _SetSystemFileCmd.SDFValueArray; C1Packet.CalculatePayloadLength(ref SDFValueArrayPayload);
            C1Packet.SPayload messagePayload = C1Packet.CreateStringPayload(_SetSystemFileCmd.Message, 0);

            // Layout: SuccessStatus (1), file name payload, array payload, declared length (4),
            // message payload. Example: 1 + 12 + 1000 + 4 + 8 = 1025 bytes.
            uint length = 1 + binaryFilenamePayload.Header.PayloadLength + SDFValueArrayPayload.Header.PayloadLength + 4 + messagePayload.Header.PayloadLength;

            packet.Payload.Payload = new byte[length];

            //Create our packet
            BitConverter.GetBytes(_SetSystemFileCmd.SuccessStatus).CopyTo(packet.Payload.Payload, dataoffset); ;
            dataoffset += 1;

            //Convert our C1Packet.SPayload's to byte arrays and stick them on the end of the packet
            C1Packet.PayloadToByteArray(binaryFilenamePayload).CopyTo(packet.Payload.Payload, dataoffset);
            dataoffset += binaryFilenamePayload.Header.PayloadLength;

            C1Packet.PayloadToByteArray(SDFValueArrayPayload).CopyTo(packet.Payload.Payload, dataoffset);
            dataoffset += SDFValueArrayPayload.Header.PayloadLength;

            // The declared length is written after the data as its own 4-byte field.
            BitConverter.GetBytes(_SetSystemFileCmd.SDFValueArrayLength).CopyTo(packet.Payload.Payload, dataoffset); ;
            dataoffset += 4;

            C1Packet.PayloadToByteArray(messagePayload).CopyTo(packet.Payload.Payload, dataoffset);
            dataoffset += messagePayload.Header.PayloadLength;

            //After all the parts are added, calculate the length and return the packet
            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        /// <summary>
        /// Reads in the order GetPacketData writes. Returns false for a type other than 11 or on
        /// any exception; fields set before the failure remain set.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool retVal = true;

            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.SetSystemFileCmd)
            {
                try
                {
                    uint dataoffset = 0;

                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)dataoffset);
                    dataoffset += 1;

                    C1Packet.SPayload binaryFilenamePayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref dataoffset);
                    BinaryFilename = System.Text.Encoding.UTF8.GetString(binaryFilenamePayload.Payload);

                    C1Packet.SPayload SDFValueArrayPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref dataoffset);
                    // The length is set from the received data before the array, so
                    // IsValidSDFValueArray accepts the array. In the other order, any array longer
                    // than the previous length would be dropped.
                    SDFValueArrayLength = (uint)(SDFValueArrayPayload.Payload.Length);
                    SDFValueArray = SDFValueArrayPayload.Payload;

                    // The length is then replaced by the 4-byte length field from the packet.
                    SDFValueArrayLength = BitConverter.ToUInt32(packet.Payload.Payload, (int)dataoffset);
                    dataoffset += 4;

                    C1Packet.SPayload messagePayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref dataoffset);
                    Message = System.Text.Encoding.UTF8.GetString(messagePayload.Payload);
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

        protected Boolean IsValidSuccessStatus(Boolean successstatus)
        {
            return true;
        }
        /// <summary>
        /// Null and more than 256 characters are rejected; Length counts UTF-16 code units.
        /// </summary>
        protected Boolean IsValidBinaryFilename(String binaryfilename)
        //                      VALUEMIN            VALUEMAX           VALUEINCREMENTVALUE          
        //CSetSystemFileCmd     0                       256                       1                    
        {
            bool retVal = true;
            if (binaryfilename == null || binaryfilename.Length < 0 || binaryfilename.Length > 256)
            {
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Throws on a null array. The array is valid when it holds no more than
        /// SDFValueArrayLength bytes and at most 20971520 (20 × 1024 × 1024).
        /// </summary>
        protected Boolean IsValidSDFValueArray(byte[] sdfvaluearray)
        //                   VALUEMIN                    VALUEMAX          VALUEINCREMENTVALUE          
        //CSetSystemFileCmd       0 SDFValueArrayLength         20971520                  1                    
        {
            bool retVal = true;
            if (sdfvaluearray.Length > _SetSystemFileCmd.SDFValueArrayLength || sdfvaluearray.Length > 20971520)
            {
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Uses the same 20971520 cap as the array check.
        /// </summary>
        protected Boolean IsValidSDFValueArrayLength(UInt32 sdfvaluearraylength)
        //                   VALUEMIN                    VALUEMAX           VALUEINCREMENTVALUE          
        //CSetSystemFileCmd   0                           20971520                       1                    
        {
            bool retVal = true;
            if (sdfvaluearraylength < 0 || sdfvaluearraylength > 20971520)
            {
                retVal = false;
            }
            else if (((sdfvaluearraylength - 0) % 1) != 0 && (sdfvaluearraylength != 20971520))
            {
                retVal = false;
            }
            return retVal;
        }
        protected Boolean IsValidMessage(String message)
        //                      VALUEMIN            VALUEMAX           VALUEINCREMENTVALUE          
        //CSetSystemFileCmd     0                       256                       1                    
        {
            bool retVal = true;
            if (message == null || message.Length < 0 || message.Length > 256)
            {
                retVal = false;
            }
            return retVal;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
