// Needed as IxteLix.CGetLiveValues by 026 RoomRSmartQ, 004 CommMgr, 010 QuaneTia, 013, 015, 027, 014 (upgrade).
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// Version-3 live-values request or reply (the name of a live-values file), sent as a whole
    /// packet of type GET_LIVE_VALUES, laid out as version 1's.
    /// </summary>
    public class CGetLiveValues : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SGetLiveValues
        {
            public string Name;
            public bool SuccessStatus;
            public uint ID;
        }

        private SGetLiveValues _GetLiveValues = new SGetLiveValues();
        private bool _SendNotification = true;

        public CGetLiveValues()
        {
            _GetLiveValues.Name = String.Empty;
            SetDefaultValues();
        }

        public CGetLiveValues(CGetLiveValues getlivevalues) : this()
        {
            SetValues(getlivevalues);
        }

        /// <summary>
        /// Upgrades a version-1 command (014 FileUpConvert); the values go through this version's
        /// setters.
        /// </summary>
        public CGetLiveValues(RmrProtocol.CGetLiveValues obj) : this()
        {
            Name = obj.Name;
            SuccessStatus = obj.SuccessStatus;
            ID = obj.ID;
        }

        /// <summary>
        /// Upgrades a version-2 command (014 FileUpConvert).
        /// </summary>
        public CGetLiveValues(RmrProtocol_V2.CGetLiveValues obj) : this()
        {
            Name = obj.Name;
            SuccessStatus = obj.SuccessStatus;
            ID = obj.ID;
        }

        /// <summary>
        /// Null and more than 256 characters are rejected, and the old name stays.
        /// </summary>
        public string Name
        {
            get { return _GetLiveValues.Name; }
            set { if (value != null && value.Length <= 256) { _GetLiveValues.Name = value; OnPropertyChanged("Name"); } }
        }

        public bool SuccessStatus
        {
            get { return _GetLiveValues.SuccessStatus; }
            set { _GetLiveValues.SuccessStatus = value; OnPropertyChanged("SuccessStatus"); }
        }

        /// <summary>
        /// Values above 0xFFFFFF00 are ignored.
        /// </summary>
        public uint ID
        {
            get { return _GetLiveValues.ID; }
            set { if (value <= 0xFFFFFF00) { _GetLiveValues.ID = value; OnPropertyChanged("ID"); } }
        }

        public virtual void SetDefaultValues()
        {
            Name = "";
            SuccessStatus = false;
            ID = 0;
        }

        public void SetValues(CGetLiveValues getlivevalues)
        {
            Name = getlivevalues.Name;
            SuccessStatus = getlivevalues.SuccessStatus;
            ID = getlivevalues.ID;
        }

        public override bool Equals(object other)
        {
            return other is CGetLiveValues &&
                _GetLiveValues.Name == ((CGetLiveValues)other)._GetLiveValues.Name &&
                _GetLiveValues.SuccessStatus == ((CGetLiveValues)other)._GetLiveValues.SuccessStatus &&
                _GetLiveValues.ID == ((CGetLiveValues)other)._GetLiveValues.ID;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The name as a string payload, then status (1) and ID (4).
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.GetLiveValues, 3);
            C1Packet.SPayload namePayload = C1Packet.CreateStringPayload(_GetLiveValues.Name, 0);
            uint count = 0;
            packet.Payload.Payload = new byte[namePayload.Header.PayloadLength + 1 + 4];
            C1Packet.PayloadToByteArray(namePayload).CopyTo(packet.Payload.Payload, count);
            count += namePayload.Header.PayloadLength;
            BitConverter.GetBytes(_GetLiveValues.SuccessStatus).CopyTo(packet.Payload.Payload, count);
            count += 1;
            BitConverter.GetBytes(_GetLiveValues.ID).CopyTo(packet.Payload.Payload, count);
            count += 4;
            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// A packet of another type returns false with no field changed. A short buffer returns
        /// false; fields read before it keep their new values.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GetLiveValues)
            {
                try
                {
                    uint count = 0;
                    Name = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref count).Payload);
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)count);
                    count += 1;
                    ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)count);
                    count += 4;
                }
                catch
                {
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            return success;
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
