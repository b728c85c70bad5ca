/*
 * Holds a firmware update record (name, success flag, firmware bytes, declared length, message,
 * type code and a timed event) and converts it to and from a C1Packet. Values live in a private
 * struct, and each setter except TimedEvent's runs a validator first: rejected values are dropped
 * silently, and accepted ones raise PropertyChanged. The Firmware validator compares against the
 * stored FirmwareLength, so the length must be set before the array, which is the order the
 * constructors and SetPacketData follow. GetPacketData writes the fields in a fixed sequence, and
 * SetPacketData reads them back in that same sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    // DOTNET Payload: 3, FirmwareUpdate
    public class CFirmwareUpdate : IFirmwareUpdate, INotifyPropertyChanged
    {
        // Constructors
        public CFirmwareUpdate(RmrProtocol_V2.CFirmwareUpdate obj) : this()
        {
            // The length goes in before the array because the Firmware setter rejects any array
            // longer than the stored FirmwareLength. Lengths above 20,971,520 are clamped, and the
            // source array must fit in the allocation sized from that clamped value.
            this.FirmwareLength = obj.FirmwareLength;
            this.Firmware = new byte[FirmwareLength];
            obj.Firmware.CopyTo(this.Firmware, 0);
            this.FirmwareType = obj.FirmwareType;
            this.Message = obj.Message;
            this.Name = obj.Name;
            this.SuccessStatus = obj.SuccessStatus;
            // The event is wrapped in a new CTimedEvent built from the source object's event
            // rather than assigned directly.
            this.TimedEvent = new CTimedEvent(obj.TimedEvent);
        }

        public CFirmwareUpdate(RmrProtocol.CFirmwareUpdate obj) : this()
        {
            // This follows the same sequence as the RmrProtocol_V2 overload: length first, so the
            // Firmware validator accepts the copied array.
            this.FirmwareLength = obj.FirmwareLength;
            this.Firmware = new byte[FirmwareLength];
            obj.Firmware.CopyTo(this.Firmware, 0);
            this.FirmwareType = obj.FirmwareType;
            this.Message = obj.Message;
            this.Name = obj.Name;
            this.SuccessStatus = obj.SuccessStatus;
            this.TimedEvent = new CTimedEvent(obj.TimedEvent);
        }

        // Variables to hold property values
        SFirmwareUpdate _FirmwareUpdate = new SFirmwareUpdate();
        private CTimedEvent _TimedEvent = new CTimedEvent();
        /// <summary>
        /// Gate for OnPropertyChanged: events are raised only while this is true.
        /// </summary>
        private bool _SendNotification = true;

        // Constructor
        public CFirmwareUpdate()
        {
            // Seeds the struct with empty strings and a zero-length array, so no field is null
            // when SetDefaultValues runs the validating setters or when Equals or IsValid read the
            // fields.
            _FirmwareUpdate.Name = string.Empty;
            _FirmwareUpdate.FirmwareLength = 0;
            _FirmwareUpdate.Firmware = new byte[_FirmwareUpdate.FirmwareLength];           
            _FirmwareUpdate.Message = string.Empty;
            this.SetDefaultValues();
        }

        // Copy Constructor
        public CFirmwareUpdate(CFirmwareUpdate firmwareupdate)
            : this()
        {
            // The this() call has already applied defaults, so SetValues overwrites them field by
            // field.
            SetValues(firmwareupdate);
        }

        // Destructor
        ~CFirmwareUpdate()
        {
        }        

        // Properties
        // Name
        public string Name
        {
            get
            {
                return _FirmwareUpdate.Name;
            }
            set
            {
                string value2 = value;
                // A rejected value is dropped without error: the old name stays and no
                // notification is raised, so assigning null leaves the previous name in place.
                if (IsValidName(value2) == true)
                {
                    _FirmwareUpdate.Name = value2;
                    OnPropertyChanged("Name");
                }
            }
        }

        // SuccessStatus
        public bool SuccessStatus
        {
            get
            {
                return _FirmwareUpdate.SuccessStatus;
            }
            set
            {
                bool value2 = value;
                if (IsValidSuccessStatus(value2) == true)
                {
                    _FirmwareUpdate.SuccessStatus = value2;
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        // Firmware
        public byte[] Firmware
        {
            get
            {
                return _FirmwareUpdate.Firmware;
            }
            set
            {
                byte[] value2 = value;
                // Validation depends on the current FirmwareLength: with FirmwareLength 100, a
                // 120-byte array is ignored, so set the length first.
                if (IsValidFirmware(value2) == true)
                {
                    _FirmwareUpdate.Firmware = value2;
                    OnPropertyChanged("Firmware");
                }
            }
        }

        // FirmwareLength
        public uint FirmwareLength
        {
            get
            {
                return _FirmwareUpdate.FirmwareLength;
            }
            set
            {
                uint value2 = value;
                // Values above 20,971,520 (20 × 1024 × 1024) are clamped rather than rejected; for
                // example, 30,000,000 is stored as 20,971,520.
                if (value2 > 20971520) value2 = 20971520;
                if (value2 < 0) value2 = 0;
                if (IsValidFirmwareLength(value2) == true)
                {
                    _FirmwareUpdate.FirmwareLength = value2;
                    OnPropertyChanged("FirmwareLength");
                }
            }
        }

        // Message
        public string Message
        {
            get
            {
                return _FirmwareUpdate.Message;
            }
            set
            {
                string value2 = value;
                if (IsValidMessage(value2) == true)
                {
                    _FirmwareUpdate.Message = value2;
                    OnPropertyChanged("Message");
                }
            }
        }

        // FirmwareType
        public ushort FirmwareType
        {
            get
            {
                return _FirmwareUpdate.FirmwareType;
            }
            set
            {
                ushort value2 = value;
                if (value2 > 65535) value2 = 65535;
                if (value2 < 0) value2 = 0;
                if (IsValidFirmwareType(value2) == true)
                {
                    _FirmwareUpdate.FirmwareType = value2;
                    OnPropertyChanged("FirmwareType");
                }
            }
        }

        // TimedEvent
        public CTimedEvent TimedEvent
        {
            get
            {
                return _TimedEvent;
            }
            set
            {
                // Assigns directly, with no validation and no PropertyChanged notification, unlike
                // the other properties.
                _TimedEvent = value;
            }
        }

        // Methods
        // SetDefaultValues
        public virtual void SetDefaultValues()
        {
            // Each assignment goes through its property setter, so each accepted default raises
            // PropertyChanged.
            Name = "";
            SuccessStatus = false;
            // The empty array is assigned before FirmwareLength drops to 0; this works because a
            // zero-length array passes IsValidFirmware against any stored length.
            Firmware = new byte[0];
            FirmwareLength = 0;
            Message = "";
            FirmwareType = 0;
            // The existing event object is kept and only its values are reset before its ID is
            // set.
            TimedEvent.SetDefaultValues();
            TimedEvent.ID = 1;
        }

        // SetValues
        public void SetValues(CFirmwareUpdate firmwareupdate)
        {
            Name = firmwareupdate.Name;
            SuccessStatus = firmwareupdate.SuccessStatus;
            // The array is allocated straight into the backing field, skipping IsValidFirmware,
            // because FirmwareLength may still hold the old, possibly smaller, value at this
            // point. No Firmware notification is raised for it.
            _FirmwareUpdate.Firmware = new byte[firmwareupdate.Firmware.Length];
            firmwareupdate.Firmware.CopyTo(Firmware, 0);
            // The length is copied after the array and is not recalculated from it, so it takes
            // the source's declared value.
            FirmwareLength = firmwareupdate.FirmwareLength;
            Message = firmwareupdate.Message;
            FirmwareType = firmwareupdate.FirmwareType;
            TimedEvent = new CTimedEvent(firmwareupdate.TimedEvent);
        }

        // Equals
        public override bool Equals(object other)
        {
            // Equality covers name, status, declared length, message, type and the timed event.
            // The Firmware byte contents are not compared, so two updates with the same
            // FirmwareLength but different bytes are equal.
            return ((other is CFirmwareUpdate) &&
                    (_FirmwareUpdate.Name == ((CFirmwareUpdate)other)._FirmwareUpdate.Name) &&
                    (_FirmwareUpdate.SuccessStatus == ((CFirmwareUpdate)other)._FirmwareUpdate.SuccessStatus) &&
                    (_FirmwareUpdate.FirmwareLength == ((CFirmwareUpdate)other)._FirmwareUpdate.FirmwareLength) &&
                    (_FirmwareUpdate.Message == ((CFirmwareUpdate)other)._FirmwareUpdate.Message) &&
                    (_FirmwareUpdate.FirmwareType == ((CFirmwareUpdate)other)._FirmwareUpdate.FirmwareType) &&
                    (_TimedEvent.Equals(((CFirmwareUpdate)other)._TimedEvent)));
        }

        // GetHashCode
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // ToString
        public override string ToString()
        {
            string str;
            str = this.Name;
            // An empty name falls back to the default object text, which is the type's full name.
            if (str == string.Empty) str = base.ToString();
            return str;
        }

        // IsValid
        public virtual bool IsValid()
        {
            // Re-runs every per-field validator against the stored values; all must pass.
            return ((IsValidName(_FirmwareUpdate.Name) == true) &&
                     (IsValidSuccessStatus(_FirmwareUpdate.SuccessStatus) == true) &&
                     (IsValidFirmware(_FirmwareUpdate.Firmware) == true) &&
                     (IsValidFirmwareLength(_FirmwareUpdate.FirmwareLength) == true) &&
                     (IsValidMessage(_FirmwareUpdate.Message) == true) &&
                     (IsValidFirmwareType(_FirmwareUpdate.FirmwareType) == true));
        }

        // GetPacketData
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.SPayload newpayload;
            C1Packet.SPayload payloadname;
            C1Packet.SPayload payloadfirmware;
            C1Packet.SPayload payloadmessage;
            C1Packet.SPayload payloadtimedevent;

            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.FirmwareUpdate, 3);

            // Each variable-length field is built as its own sub-payload first, so its
            // PayloadLength is known before the outer buffer is sized.
            payloadname = C1Packet.CreateStringPayload(_FirmwareUpdate.Name, 0);

            // The firmware bytes are wrapped as a variable-length byte array payload, and its
            // length is computed from them, so the serialized size follows the actual array rather
            // than FirmwareLength.
            C1Packet.InitPayload(out newpayload, (ushort)Constants.EPayloadType.VariableLengthByteArray, 1);
            newpayload.Payload = _FirmwareUpdate.Firmware;
            C1Packet.CalculatePayloadLength(ref newpayload);
            payloadfirmware = newpayload;

            payloadmessage = C1Packet.CreateStringPayload(_FirmwareUpdate.Message, 0);

            this._TimedEvent.GetPayloadData(out payloadtimedevent);

            uint position = 0;
            // Buffer size is the four sub-payload lengths plus 1 byte for the flag, 4 for
            // FirmwareLength and 2 for FirmwareType. For example, lengths of 10, 100, 5 and 20
            // give 10+1+100+4+5+2+20 = 142 bytes.
            uint payloadtotalsize = payloadname.Header.PayloadLength +
                                    sizeof(bool) +
                                    payloadfirmware.Header.PayloadLength +
                                    sizeof(uint) +
                                    payloadmessage.Header.PayloadLength +
                                    sizeof(ushort) +
                                    payloadtimedevent.Header.PayloadLength;

            packet.Payload.Payload = new byte[payloadtotalsize];

            // Fields are written in the order name, flag, firmware, length, message, type, event,
            // and SetPacketData reads them in exactly this order, so both must change together.
            // Each step advances position by the same amount counted in the total size.
            C1Packet.PayloadToByteArray(payloadname).CopyTo(packet.Payload.Payload, position);
            position += payloadname.Header.PayloadLength;

            // BitConverter writes a bool as a single byte, matching the sizeof(byte) step here and
            // the sizeof(bool) reserved above.
            BitConverter.GetBytes(_FirmwareUpdate.SuccessStatus).CopyTo(packet.Payload.Payload, position);
            position += sizeof(byte);

            C1Packet.PayloadToByteArray(payloadfirmware).CopyTo(packet.Payload.Payload, position);
            position += payloadfirmware.Header.PayloadLength;

            // Written in the platform's byte order, which is what BitConverter.ToUInt32 in
            // SetPacketData expects.
            BitConverter.GetBytes(_FirmwareUpdate.FirmwareLength).CopyTo(packet.Payload.Payload, position);
            position += sizeof(uint);

            C1Packet.PayloadToByteArray(payloadmessage).CopyTo(packet.Payload.Payload, position);
            position += payloadmessage.Header.PayloadLength;

            BitConverter.GetBytes(_FirmwareUpdate.FirmwareType).CopyTo(packet.Payload.Payload, position);
            position += sizeof(ushort);

            C1Packet.PayloadToByteArray(payloadtimedevent).CopyTo(packet.Payload.Payload, position);
            position += payloadtimedevent.Header.PayloadLength;

            // The packet length is computed only after the payload buffer is filled.
            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        // SetPacketData
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool result = true;

            // Any other payload type is refused with false and changes nothing.
            if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.FirmwareUpdate)
            {
                // Parsing errors, such as reading past the end of a short buffer, are caught and
                // reported as false. Fields set before the failure keep their new values.
                try
                {
                    uint position = 0;
                    C1Packet.SPayload payloadname;
                    C1Packet.SPayload payloadfirmware;
                    C1Packet.SPayload payloadmessage;
                    C1Packet.SPayload payloadtimedevent;

                    payloadname = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref position);
                    // Decoded as UTF-8; if the text exceeds 256 characters, the setter ignores it
                    // and the old name stays.
                    Name = Encoding.UTF8.GetString(payloadname.Payload);

                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)position);
                    position += sizeof(byte);

                    payloadfirmware = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref position);
                    // The length is first set to the received array's size, so IsValidFirmware
                    // accepts the array on the next line. The explicit uint read afterwards then
                    // replaces this value; for example, 100 received bytes set FirmwareLength to
                    // 100, the array is stored, and then the serialized uint is written over it.
                    FirmwareLength = (uint)payloadfirmware.Payload.Length;
                    Firmware = payloadfirmware.Payload;

                    FirmwareLength = BitConverter.ToUInt32(packet.Payload.Payload, (int)position);
                    position += sizeof(uint);

                    payloadmessage = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref position);
                    Message = Encoding.UTF8.GetString(payloadmessage.Payload);

                    FirmwareType = BitConverter.ToUInt16(packet.Payload.Payload, (int)position);
                    position += sizeof(ushort);

                    payloadtimedevent = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref position);
                    TimedEvent.SetPayloadData(payloadtimedevent, false, true);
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

        // IsValidName
        protected bool IsValidName(string name)
        {
            bool result = true;

            // Null or anything over 256 characters is rejected; empty strings pass.
            if (name == null || !(name.Length >= 0) || name.Length > 256) 
            { 
                result = false; 
            }

            return result;
        }

        // IsValidSuccessStatus
        protected bool IsValidSuccessStatus(bool successstatus)
        {
            // Every value is accepted, so the SuccessStatus setter always stores and notifies.
            bool result = true;

            return result;
        }

        // IsValidFirmware
        protected bool IsValidFirmware(byte[] firmware)
        {
            bool result = true;

            // Rejects an array longer than the currently stored FirmwareLength or longer than
            // 20,971,520 bytes. For instance, with FirmwareLength 0, only an empty array is
            // accepted.
            if (firmware.Length > _FirmwareUpdate.FirmwareLength ||
                firmware.Length > 20971520)
            {
                result = false;
            }

            return result;
        }

        // IsValidFirmwareLength
        protected bool IsValidFirmwareLength(uint firmwarelength)
        {
            bool result = true;

            // Accepts 0 through 20,971,520. The setter's clamp means values arriving from it are
            // already within that range.
            if (firmwarelength < 0 || firmwarelength > 20971520)
            {
                result = false;
            }
            else if ((((firmwarelength - 0) % 1) != 0) &&
                     (firmwarelength != 20971520))
            {
                result = false;
            }

            return result;
        }

        // IsValidMessage
        protected bool IsValidMessage(string message)
        {
            bool result = true;

            // Same rule as names: null or over 256 characters is rejected, and an empty string
            // passes.
            if (message == null || !(message.Length >= 0) || message.Length > 256) 
            { 
                result = false; 
            }

            return result;
        }

        // IsValidFirmwareType
        protected bool IsValidFirmwareType(ushort firmwaretype)
        {
            bool result = true;

            // Min: 0, Max: 65535, MultipleOf: , ArrayLength: , Number: 
            // IsChangeable: , HasMin: Yes, HasMax: Yes, HasMultipleOf: , HasArrayLength: , IsIndex: , HasNumber:

            if (firmwaretype < 0 || firmwaretype > 65535)
            {
                result = false;
            }
            else if ((((firmwaretype - 0) % 1) != 0) &&
                     (firmwaretype != 65535))
            {
                result = false;
            }

            return result;
        }

        // TimedEventEquals
        public bool TimedEventEquals(CTimedEvent other)
        {
            bool result = true;

            // Delegates to CTimedEvent.Equals, the same comparison Equals uses for the event.
            result = _TimedEvent.Equals(other);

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
        struct SFirmwareUpdate
        {
            public string Name;
            public bool SuccessStatus;
            public byte[] Firmware;
            public uint FirmwareLength;
            public string Message;
            public ushort FirmwareType;
        };


    }
}
