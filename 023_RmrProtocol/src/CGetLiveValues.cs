/*
 * Carries a name, a success flag and an ID, and converts them to and from a whole protocol packet
 * of GetLiveValues type. Property setters validate each value and raise PropertyChanged only for
 * accepted ones, and SetPacketData writes through those same setters. The packet holds the name as
 * a nested string payload, followed by one byte for the flag and four bytes for the ID.
 */
using System;
using System.Runtime.InteropServices;

using System.ComponentModel;

namespace RmrProtocol
{
    //implements IGetLiveValues
    public class CGetLiveValues : IGetLiveValues, INotifyPropertyChanged
    {
        //implements IGetLiveValues
        #region Public Methods

        //~CGetLiveValuesClass constructor
        public CGetLiveValues()
        {
            // The name is set directly, bypassing the setter, so the field is non-null before
            // SetDefaultValues runs.
            _GetLiveValues.Name = String.Empty;
            SetDefaultValues();
        }

        //~CGetLiveValuesClass constructor
        public CGetLiveValues(CGetLiveValues getlivevalues)
            : this()
        {
            SetValues(getlivevalues);
        }

        //~CGetLiveValuesClass destructor
        ~CGetLiveValues()
        {
        }


        //Property setter and getter
        //Name
        public string Name
        {
            get { return _GetLiveValues.Name; }
            set 
            {
                // A null name, or one longer than 256 characters, is ignored: the old value stays
                // and no event is raised.
                if (IsValidName(value))
                {
                    _GetLiveValues.Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        //SuccessStatus
        public bool SuccessStatus
        {
            get { return _GetLiveValues.SuccessStatus; }
            set 
            {
                if (IsValidSuccessStatus(value))
                {
                    _GetLiveValues.SuccessStatus = value;
                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        //ID
        public uint ID
        {
            get { return _GetLiveValues.ID; }
            set 
            {
                if (IsValidID(value))
                {
                    _GetLiveValues.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }


        //Functions
        //SetDefaultValues
        public virtual void SetDefaultValues()
        {
            // The defaults go through the setters, so each one raises PropertyChanged.
            Name = "";
            SuccessStatus = false;
            ID = 0;
        }

        //SetValues
        public void SetValues(CGetLiveValues getlivevalues)
        {
            Name = getlivevalues.Name;
            SuccessStatus = getlivevalues.SuccessStatus;
            ID = getlivevalues.ID;
        }

        //Equals
        public override bool Equals(object other)
        {
            // Names are compared with the string == operator, so equality is by content, not by
            // reference.
            return other is CGetLiveValues &&
                _GetLiveValues.Name == ((CGetLiveValues)other)._GetLiveValues.Name && 
                _GetLiveValues.SuccessStatus == ((CGetLiveValues)other)._GetLiveValues.SuccessStatus && 
                _GetLiveValues.ID == ((CGetLiveValues)other)._GetLiveValues.ID;
        }
        
        //GetHashCode
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        //Valid
        public virtual bool IsValid()
        {
            return (IsValidName(_GetLiveValues.Name) && 
                    IsValidSuccessStatus(_GetLiveValues.SuccessStatus) && 
                    IsValidID(_GetLiveValues.ID));
        }

        //GetPacketData
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (uint)Constants.EPayloadType.GetLiveValues, 1);
            C1Packet.SPayload Name_string_payload = C1Packet.CreateStringPayload(_GetLiveValues.Name, 0);
            uint count = 0;
            // The size is the name payload's length plus 1 byte for the flag and 4 for the ID. For
            // example, a 10-byte name payload gives 15 bytes. The offsets below follow this same
            // order.
            uint payloadsize = (Name_string_payload.Header.PayloadLength + 1 + 4);
            packet.Payload.Payload = new byte[payloadsize];

            C1Packet.PayloadToByteArray(Name_string_payload).CopyTo(packet.Payload.Payload, count);
            count += (Name_string_payload.Header.PayloadLength);

            // BitConverter writes a bool as a single byte.
            BitConverter.GetBytes(_GetLiveValues.SuccessStatus).CopyTo(packet.Payload.Payload, count);
            count += 1;

            BitConverter.GetBytes(_GetLiveValues.ID).CopyTo(packet.Payload.Payload, count);
            count += 4;

            // The packet length is computed only after the whole payload buffer is filled.
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        //SetPacketData
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (uint)Constants.EPayloadType.GetLiveValues)
            {
                try
                {
                    uint count = 0;

                    // ByteArrayToPayload moves count past the nested name payload, so the flag is
                    // read from the first byte after it.
                    C1Packet.SPayload Name_payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref count);
                    // The name bytes are decoded as UTF-8. A decoded name longer than 256
                    // characters is dropped by the setter, and the old name is kept.
                    Name = System.Text.Encoding.UTF8.GetString(Name_payload.Payload);

                    // Any nonzero byte reads as true.
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)count);
                    count += 1;

                    ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)count);
                    count += 4;
                }
                catch
                {
                    // An exception, such as a buffer too short for the flag or the ID, makes the
                    // method return false. Fields already read keep their new values.
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            return success;
        }
        #endregion

        #region Protected Methods

        //IsValid
        protected bool IsValidName(string name)
        {
            bool returnBool = true;
            // A string's length is never negative, so only null and lengths above 256 fail.
            if (name == null || name.Length < 0 || name.Length > 256)
            {
                returnBool = false;
            }

            return returnBool;
        }

        protected bool IsValidSuccessStatus(bool successstatus)
        {
            // Every flag value is accepted.
            return true;
        }

        protected bool IsValidID(uint id)
        {
            bool returnBool = true;
            // A uint is never below 0, so only IDs above 0xFFFFFF00 are rejected; the modulo-1
            // test never rejects.
            if (id < 0 || id > 0xFFFFFF00)
            {
                returnBool = false;
            }
            else if ((id - 0) % 1 != 0 && id != 0xFFFFFF00)
            {
                returnBool = false;
            }

            return returnBool;
        }
        #endregion

        #region Private Methods
        #endregion

        #region Private Fields
        //server object private fields
        //structs
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SGetLiveValues
        {
            public string Name;
            public bool SuccessStatus;
            public uint ID;
        }

        private SGetLiveValues _GetLiveValues = new SGetLiveValues();
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The event is raised only when there are subscribers.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
