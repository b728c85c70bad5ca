/*
 * Holds a firmware upgrade progress report (success flag, completion percentage and message) and
 * converts it to and from a C1Packet. Values live in a private struct and go through validating
 * setters. These setters clamp the percentage to 100, drop rejected messages, and raise
 * PropertyChanged for accepted values. GetPacketData lays out a flag byte, a percentage byte and a
 * string sub-payload for the message, and SetPacketData reads them back in the same order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    // DOTNET Payload: 4, FirmwareUpgradeStatus
    public class CFirmwareUpgradeStatus : IFirmwareUpgradeStatus, INotifyPropertyChanged
    {
        // Constructors
        public CFirmwareUpgradeStatus(RmrProtocol_V2.CFirmwareUpgradeStatus obj) : this()
        {
            // Values pass through the setters, so a PercentComplete above 100 from the source is
            // stored as 100, and a null or over-long message leaves the default empty string.
            this.Message = obj.Message;
            this.PercentComplete = obj.PercentComplete;
            this.SuccessStatus = obj.SuccessStatus;
        }

        public CFirmwareUpgradeStatus(RmrProtocol.CFirmwareUpgradeStatus obj) : this()
        {
            // Same property copy as the RmrProtocol_V2 overload, with the same clamping and
            // validation.
            this.Message = obj.Message;
            this.PercentComplete = obj.PercentComplete;
            this.SuccessStatus = obj.SuccessStatus;
        }

        // Variables to hold property values
        SFirmwareUpgradeStatus _FirmwareUpgradeStatus = new SFirmwareUpgradeStatus();
        /// <summary>
        /// Gate for OnPropertyChanged: events are raised only while this is true.
        /// </summary>
        private bool _SendNotification = true;

        // Constructor
        public CFirmwareUpgradeStatus()
        {
            // The message is made non-null before SetDefaultValues runs, since the struct's string
            // field would otherwise start as null.
            _FirmwareUpgradeStatus.Message = string.Empty;
            this.SetDefaultValues();
        }

        // Copy Constructor
        public CFirmwareUpgradeStatus(CFirmwareUpgradeStatus firmwareupgradestatus)
            : this()
        {
            // The this() call has already applied defaults, so SetValues overwrites them.
            SetValues(firmwareupgradestatus);
        }

        // Destructor
        ~CFirmwareUpgradeStatus()
        {
        }        

        // Properties
        // SuccessStatus
        public bool SuccessStatus
        {
            get
            {
                return _FirmwareUpgradeStatus.SuccessStatus;
            }
            set
            {
                bool value2 = value;
                // IsValidSuccessStatus accepts every value, so this setter always stores and
                // notifies.
                if (IsValidSuccessStatus(value2) == true)
                {
                    _FirmwareUpgradeStatus.SuccessStatus = value2;
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        // PercentComplete
        public Byte PercentComplete
        {
            get
            {
                return _FirmwareUpgradeStatus.PercentComplete;
            }
            set
            {
                Byte value2 = value;
                // Values above 100 are clamped rather than rejected: 150 is stored as 100, so
                // IsValidPercentComplete then always passes here.
                if (value2 > 100) value2 = 100;
                if (value2 < 0) value2 = 0;
                if (IsValidPercentComplete(value2) == true)
                {
                    _FirmwareUpgradeStatus.PercentComplete = value2;
                    OnPropertyChanged("PercentComplete");
                }
            }
        }

        // Message
        public string Message
        {
            get
            {
                return _FirmwareUpgradeStatus.Message;
            }
            set
            {
                string value2 = value;
                // Null or more than 256 characters leaves the old message in place and raises
                // nothing.
                if (IsValidMessage(value2) == true)
                {
                    _FirmwareUpgradeStatus.Message = value2;
                    OnPropertyChanged("Message");
                }
            }
        }

        // Methods
        // SetDefaultValues
        public virtual void SetDefaultValues()
        {
            // Each default goes through its setter and raises PropertyChanged.
            SuccessStatus = false;
            PercentComplete = 0;
            Message = "";
        }

        // SetValues
        public void SetValues(CFirmwareUpgradeStatus firmwareupgradestatus)
        {
            SuccessStatus = firmwareupgradestatus.SuccessStatus;
            PercentComplete = firmwareupgradestatus.PercentComplete;
            Message = firmwareupgradestatus.Message;
        }

        // Equals
        public override bool Equals(object other)
        {
            // Compares all three stored fields. GetHashCode combines the same three, so equal
            // objects hash alike.
            return ((other is CFirmwareUpgradeStatus) &&
                    (_FirmwareUpgradeStatus.SuccessStatus == ((CFirmwareUpgradeStatus)other)._FirmwareUpgradeStatus.SuccessStatus) &&
                    (_FirmwareUpgradeStatus.PercentComplete == ((CFirmwareUpgradeStatus)other)._FirmwareUpgradeStatus.PercentComplete) &&
                    (_FirmwareUpgradeStatus.Message == ((CFirmwareUpgradeStatus)other)._FirmwareUpgradeStatus.Message));
        }

        // GetHashCode
        public override int GetHashCode()
        {
            unchecked
            {
                // Uses a 17/31 combine in unchecked arithmetic so overflow wraps instead of
                // throwing; a null message contributes 0.
                int hash = 17;
                hash = hash * 31 + _FirmwareUpgradeStatus.SuccessStatus.GetHashCode();
                hash = hash * 31 + _FirmwareUpgradeStatus.PercentComplete.GetHashCode();
                hash = hash * 31 + (_FirmwareUpgradeStatus.Message == null ? 0 : _FirmwareUpgradeStatus.Message.GetHashCode());
                return hash;
            }
        }

        // IsValid
        public virtual bool IsValid()
        {
            return (!((IsValidSuccessStatus(_FirmwareUpgradeStatus.SuccessStatus) == false) &&
                     (IsValidPercentComplete(_FirmwareUpgradeStatus.PercentComplete) == false)) ||
                     (IsValidMessage(_FirmwareUpgradeStatus.Message) == true));
        }

        // GetPacketData
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.SPayload payloadmessage;

            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.FirmwareUpgradeStatus, 3);

            // The message becomes a string sub-payload whose PayloadLength both sizes the buffer
            // and advances the position.
            payloadmessage = C1Packet.CreateStringPayload(_FirmwareUpgradeStatus.Message, 0);

            uint position = 0;
            // Layout is a 1-byte flag, a 1-byte percentage, then the message payload; for example,
            // a message payload length of 12 gives 14 bytes.
            uint payloadtotalsize = sizeof(bool) + sizeof(byte) + 
                                    payloadmessage.Header.PayloadLength;

            packet.Payload.Payload = new byte[payloadtotalsize];

            // BitConverter emits a single byte for the bool, so sizeof(bool), which is 1, is the
            // matching step.
            BitConverter.GetBytes(_FirmwareUpgradeStatus.SuccessStatus).CopyTo(packet.Payload.Payload, position);
            position += sizeof(bool);

            // The percentage is stored as a raw byte and needs no conversion.
            packet.Payload.Payload[position] = _FirmwareUpgradeStatus.PercentComplete;
            position += sizeof(byte);

            C1Packet.PayloadToByteArray(payloadmessage).CopyTo(packet.Payload.Payload, position);
            position += payloadmessage.Header.PayloadLength;

            // The packet length is computed only after the payload buffer is filled.
            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        // SetPacketData
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;

            // A wrong payload type returns false without touching any field.
            if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.FirmwareUpgradeStatus)
            {
                // Exceptions from a short buffer become false, and fields already read keep their
                // new values.
                try
                {
                    uint position = 0;
                    C1Packet.SPayload payloadmessage;

                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)position);
                    position += sizeof(bool);

                    // Reads a raw byte and advances position past it in the same step; values
                    // above 100 are clamped by the setter.
                    PercentComplete = packet.Payload.Payload[position++];

                    payloadmessage = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref position);
                    // Decoded as UTF-8; a result over 256 characters is ignored by the setter.
                    Message = Encoding.UTF8.GetString(payloadmessage.Payload);

                }
                catch 
                { 
                    result = false; 
                }
            }
            else 
            { 
                result = false; 
            }

            return result;
        }

        // IsValidSuccessStatus
        protected bool IsValidSuccessStatus(bool successstatus)
        {
            // Every value is accepted.
            bool result = true;

            return result;
        }

        // IsValidPercentComplete
        protected bool IsValidPercentComplete(byte percentcomplete)
        {
            bool result = true;

            // Min: 0, Max: 100, MultipleOf: , ArrayLength: , Number: 
            // IsChangeable: , HasMin: Yes, HasMax: Yes, HasMultipleOf: , HasArrayLength: , IsIndex: , HasNumber:

            if (percentcomplete < 0 || percentcomplete > 100)
            {
                result = false;
            }
            else if ((((percentcomplete - 0) % 1) != 0) &&
                     (percentcomplete != 100))
            {
                result = false;
            }

            return result;
        }

        // IsValidMessage
        protected bool IsValidMessage(string message)
        {
            bool result = true;

            // Null or more than 256 characters is rejected; an empty string passes.
            if (message == null || !(message.Length >= 0) || message.Length > 256) 
            { 
                result = false; 
            }

            return result;
        }

        // OnPropertyChanged
        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(String name)
        {
            // Nothing is raised when no handler is attached or notifications are switched off.
            if (PropertyChanged != null && _SendNotification == true)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        // Structs
        // Free structure
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        struct SFirmwareUpgradeStatus
        {
            public bool SuccessStatus;
            public Byte PercentComplete;
            public string Message;
        };


    }
}
