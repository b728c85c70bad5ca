using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    /// <summary>
    /// The strings are references, so this struct is not the wire layout; GetPacketData builds that
    /// layout byte by byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    struct SRunCommand
    {
        public Boolean SuccessStatus;             /**RunCommandResponseMessage Test Member Boolean-values false or true.*/
        public UInt32 ID;                         /**RunCommandResponseMessage Test Member UInt32-value range 0 to 4294967040.*/
        public Byte CommandType;                  /**RunCommandResponseMessage Test Member Byte-value range 0 to 255.*/
        public String CommandName;                /**RunCommandResponseMessage Test Member string-value.*/
        public String Message;                    /**RunCommandResponseMessage Test Member string-value.*/
    };

    /// <summary>
    /// Run-command request or response. Setters ignore invalid values and raise no event for them.
    /// </summary>
    public class CRunCommand : IRunCommand, INotifyPropertyChanged
    {
        SRunCommand _RunCommand = new SRunCommand();

        /// <summary>
        /// The string fields are non-null before any setter runs.
        /// </summary>
        public CRunCommand()
        {
            _RunCommand.CommandName = String.Empty;
            _RunCommand.Message = String.Empty;
            SetDefaultValues();
        }

        public CRunCommand(CRunCommand runcommand)
        {
            _RunCommand.CommandName = String.Empty;
            _RunCommand.Message = String.Empty;
            SetDefaultValues();
            SetValues(runcommand);
        }

        ~CRunCommand() { }

        public Boolean SuccessStatus
        {
            get { return _RunCommand.SuccessStatus; }
            set { if (IsValidSuccessStatus(value)) { _RunCommand.SuccessStatus = value; OnPropertyChanged("SuccessStatus"); } }
        }
        public UInt32 ID
        {
            get { return _RunCommand.ID; }
            set { if (IsValidID(value)) { _RunCommand.ID = value; OnPropertyChanged("ID"); } }
        }
        public Byte CommandType
        {
            get { return _RunCommand.CommandType; }
            set { if (IsValidCommandType(value)) { _RunCommand.CommandType = value; OnPropertyChanged("CommandType"); } }
        }
        public String CommandName
        {
            get { return _RunCommand.CommandName; }
            set { if (IsValidCommandName(value)) { _RunCommand.CommandName = value; OnPropertyChanged("CommandName"); } }
        }
        public String Message
        {
            get { return _RunCommand.Message; }
            set { if (IsValidMessage(value)) { _RunCommand.Message = value; OnPropertyChanged("Message"); } }
        }


        /// <summary>
        /// Each reset goes through its setter and raises PropertyChanged for that field.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            SuccessStatus = false;
            ID = 0;
            CommandType = 0;
            CommandName = "";
            Message = "";
        }

        /// <summary>
        /// runcommand must not be null. Values its setters reject leave the current ones in place.
        /// </summary>
        public void SetValues(CRunCommand runcommand)
        {
            this.SuccessStatus = runcommand.SuccessStatus;
            this.ID = runcommand.ID;
            this.CommandType = runcommand.CommandType;
            this.CommandName = runcommand.CommandName;
            this.Message = runcommand.Message;
        }

        public override bool Equals(Object other)
        {
            return ((other is CRunCommand) &&
                (this._RunCommand.SuccessStatus == ((CRunCommand)other)._RunCommand.SuccessStatus) &&
                (this._RunCommand.ID == ((CRunCommand)other)._RunCommand.ID) &&
                (this._RunCommand.CommandType == ((CRunCommand)other)._RunCommand.CommandType) &&
                (this._RunCommand.CommandName == ((CRunCommand)other)._RunCommand.CommandName) &&
                (this._RunCommand.Message == ((CRunCommand)other)._RunCommand.Message));
        }

        public override int GetHashCode()
        {
            int hash = 17;
            hash = hash * 31 + _RunCommand.SuccessStatus.GetHashCode();
            hash = hash * 31 + _RunCommand.ID.GetHashCode();
            hash = hash * 31 + _RunCommand.CommandType.GetHashCode();
            hash = hash * 31 + (_RunCommand.CommandName == null ? 0 : _RunCommand.CommandName.GetHashCode());
            hash = hash * 31 + (_RunCommand.Message == null ? 0 : _RunCommand.Message.GetHashCode());
            return hash;
        }

        public virtual Boolean IsValid()
        {
            return (IsValidSuccessStatus(_RunCommand.SuccessStatus) ||
            IsValidID(_RunCommand.ID) ||
            IsValidCommandType(_RunCommand.CommandType) ||
            IsValidCommandName(_RunCommand.CommandName) ||
            IsValidMessage(_RunCommand.Message) );
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;

            uint dataoffset = 0;

            // Packet type 20 is the tag SetPacketData checks.
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.RunCommand, 1);

            C1Packet.SPayload namePayload = C1Packet.CreateStringPayload(_RunCommand.CommandName, 0);
            C1Packet.SPayload messagePayload = C1Packet.CreateStringPayload(_RunCommand.Message, 0);

            // The fixed prefix is 6 bytes: SuccessStatus (1), ID (4), CommandType (1). The name
            // payload and then the message payload follow. Example: a 10-byte name payload and a
            // 12-byte message payload give 28 bytes.
            uint length = 6 + namePayload.Header.PayloadLength + messagePayload.Header.PayloadLength;

            packet.Payload.Payload = new byte[length];

            //Create our packet
            BitConverter.GetBytes(_RunCommand.SuccessStatus).CopyTo(packet.Payload.Payload, dataoffset); ;
            dataoffset += 1;
            BitConverter.GetBytes(_RunCommand.ID).CopyTo(packet.Payload.Payload, dataoffset); ;
            dataoffset += 4;
            // The post-increment writes at offset 5 and leaves the offset at 6, where the name
            // payload starts.
            packet.Payload.Payload[dataoffset++] = _RunCommand.CommandType;

            //Convert our C1Packet.SPayload's to byte arrays and stick them on the end of the packet
            C1Packet.PayloadToByteArray(namePayload).CopyTo(packet.Payload.Payload, dataoffset);
            dataoffset += namePayload.Header.PayloadLength;

            C1Packet.PayloadToByteArray(messagePayload).CopyTo(packet.Payload.Payload, dataoffset);
            dataoffset += messagePayload.Header.PayloadLength;

            //After all the parts are added, calculate the length and return the packet
            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        /// <summary>
        /// Reads fields in the order GetPacketData writes them. Returns false for a type other than
        /// 20 or on any exception; fields set before the failure remain set. A decoded string over
        /// 256 characters is dropped by its setter, yet true is still returned.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool retVal = true;

            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.RunCommand)
            {
                try
                {
                    uint dataoffset = 0;

                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)dataoffset);
                    dataoffset += 1;
                    ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)dataoffset);
                    dataoffset += 4;
                    CommandType = packet.Payload.Payload[dataoffset++];

                    // ByteArrayToPayload moves dataoffset past each nested payload, so the message
                    // read starts right after the name.
                    C1Packet.SPayload namePayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref dataoffset);
                    CommandName = System.Text.Encoding.UTF8.GetString(namePayload.Payload);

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
        /// Only values above 4294967040 fail.
        /// </summary>
        protected Boolean IsValidID(UInt32 id)
        //               VALUEMIN                VALUEMAX        VALUEINCREMENTVALUE          
        //CRunCommand     0                       4294967040                  1                    
        {
            bool retVal = true;
            if (id < 0 || id > 4294967040)
            {
                retVal = false;
            }
            else if (((id - 0) % 1) != 0 && (id != 4294967040))
            {
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Every byte value passes.
        /// </summary>
        protected Boolean IsValidCommandType(Byte commandtype)
        //               VALUEMIN                VALUEMAX        VALUEINCREMENTVALUE          
        //CRunCommand     0                       255                  1                    
        {
            bool retVal = true;
            if (commandtype < 0 || commandtype > 255)
            {
                retVal = false;
            }
            else if (((commandtype - 0) % 1) != 0 && (commandtype != 255))
            {
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Null and more than 256 characters are rejected. Length counts UTF-16 code units, not
        /// encoded bytes.
        /// </summary>
        protected Boolean IsValidCommandName(String commandname)
        //                VALUEMIN            VALUEMAX           VALUEINCREMENTVALUE          
        //CRunCommand     0                       256                       1                    
        {
            bool retVal = true;
            if (commandname == null || commandname.Length < 0 || commandname.Length > 256)
            {
                retVal = false;
            }
            return retVal;
        }
        protected Boolean IsValidMessage(String message)
        //                VALUEMIN            VALUEMAX           VALUEINCREMENTVALUE          
        //CRunCommand     0                       256                       1                    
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
