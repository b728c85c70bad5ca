/*
 * Holds one macro delay step: a delay time in seconds limited to 0–20 in half-second steps, a
 * success flag and an ID, each set through a clamping or validating setter that raises
 * PropertyChanged. GetPacketData and SetPacketData convert it to and from a 21-byte MacroDelay
 * packet, in which the delay travels as a 4-byte float inside a 16-byte slot.
 */
using RmrProtocol;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    public class CMacroDelay : IMacroDelay, INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMacroDelay
        {
            public decimal DelayTime;
            public bool SuccessStatus;
            public uint ID;
        }

        private SMacroDelay _MacroDelay = new SMacroDelay();
        private bool _SendNotification = true;

        /// <summary>
        /// Copies a protocol-V2 delay through the setters, so a delay time that is out of range or
        /// off-step is clamped or dropped exactly as the DelayTime setter decides.
        /// </summary>
        public CMacroDelay(RmrProtocol_V2.CMacroDelay obj)
            : this()
        {
            DelayTime = obj.DelayTime;
            ID = obj.ID;
            SuccessStatus = obj.SuccessStatus;
        }
        public CMacroDelay(RmrProtocol.CMacroDelay obj)
            : this()
        {
            DelayTime = obj.DelayTime;
            ID = obj.ID;
            SuccessStatus = obj.SuccessStatus;
        }

        public CMacroDelay()
        {
            SetDefaultValues();
        }
        public CMacroDelay(CMacroDelay macrodelay):this()
        {
            SetValues(macrodelay);
        }
        ~CMacroDelay()
        {

        }
        public decimal DelayTime
        {
            get { return _MacroDelay.DelayTime; }
            // Clamps to 0–20, then keeps only multiples of 0.5 s. So 25 becomes 20 and is stored,
            // 2.5 is stored, and 2.3 (2300 ms, remainder 300) is ignored without an event.
            set
            {
                decimal temp = value;
                if (temp > 20) temp = 20;
                if (temp < 0) temp = 0;
                if (IsValidDelayTime(temp)) { _MacroDelay.DelayTime = temp; OnPropertyChanged("DelayTime"); }
            }
        }
        public bool SuccessStatus
        {
            get { return _MacroDelay.SuccessStatus; }
            set
            {
                bool temp = value;
                if (IsValidSuccessStatus(temp)) { _MacroDelay.SuccessStatus = temp; OnPropertyChanged("SuccessStatus"); }
            }
        }
        public uint ID
        {
            get { return _MacroDelay.ID; }
            set
            {
                uint temp = value;
                if (temp > 4294967000) temp = 4294967000;
                if (temp < 0) temp = 0;
                if (IsValidID(temp)) { _MacroDelay.ID = temp; OnPropertyChanged("ID"); }
            }
        }

        #region Static Properties
        /// <summary>
        /// The limits DelayTime's setter clamps to, and the value SetDefaultValues gives.
        /// </summary>
        public static decimal DelayTime_Max
        {
            // Also matches the 20000 ms upper bound in IsValidDelayTime.
            get { return 20; }
        }
        public static decimal DelayTime_Min
        {
            get { return 0; }
        }
        public static decimal DelayTime_Default
        {
            get { return 0; }
        }
        #endregion

        public virtual void SetDefaultValues()
        {
            DelayTime = 0;
            SuccessStatus = false;
            ID = 0;
        }
        public void SetValues(CMacroDelay macrodelay)
        {
            DelayTime = macrodelay.DelayTime;
            SuccessStatus = macrodelay.SuccessStatus;
            ID = macrodelay.ID;
        }
        public override bool Equals(object other)
        {
            return other is CMacroDelay &&
                _MacroDelay.DelayTime == ((CMacroDelay)other)._MacroDelay.DelayTime &&
                _MacroDelay.SuccessStatus == ((CMacroDelay)other)._MacroDelay.SuccessStatus &&
                _MacroDelay.ID == ((CMacroDelay)other)._MacroDelay.ID;
        }
        /// <summary>
        /// Hashes the same three fields Equals compares, so equal delays hash alike. unchecked lets
        /// the multiplication by 397 wrap instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = _MacroDelay.DelayTime.GetHashCode();
                hash = (hash * 397) ^ _MacroDelay.SuccessStatus.GetHashCode();
                hash = (hash * 397) ^ _MacroDelay.ID.GetHashCode();
                return hash;
            }
        }
        public virtual bool IsValid()
        {
            return
                IsValidDelayTime(_MacroDelay.DelayTime) ||
                IsValidSuccessStatus(_MacroDelay.SuccessStatus) ||
                IsValidID(_MacroDelay.ID);
        }
        /// <summary>
        /// Lays out 21 bytes. The first 16 bytes are a slot whose first 4 hold DelayTime as a
        /// float, with the other 12 left zero. SuccessStatus is at offset 16 and the ID at offsets
        /// 17–20. Every half-second value from 0 to 20 is exact as a float, so accepted delays
        /// survive the cast.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            C1Packet.InitPacket(out packet, (byte)Constants.EPayloadType.MacroDelay, 3);
            uint ptr = 0;
            uint payloadlength = (sizeof(decimal) + sizeof(Boolean) + sizeof(UInt32));
            packet.Payload.Payload = new byte[payloadlength];

            BitConverter.GetBytes((float)_MacroDelay.DelayTime).CopyTo(packet.Payload.Payload, ptr);
            ptr += sizeof(decimal);
            BitConverter.GetBytes(_MacroDelay.SuccessStatus).CopyTo(packet.Payload.Payload, ptr);
            ptr += sizeof(Boolean);
            BitConverter.GetBytes(_MacroDelay.ID).CopyTo(packet.Payload.Payload, ptr);
            ptr += sizeof(UInt32);

            C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }
        /// <summary>
        /// Reads the layout GetPacketData writes, turning the float back into decimal before the
        /// DelayTime setter clamps and validates it. A decoded value the setter rejects leaves the
        /// old delay, and ret stays true. A short buffer or a non-finite float throws, and the
        /// method returns false with any earlier fields already assigned.
        /// </summary>
        public virtual Boolean SetPacketData(C1Packet.SPacket packet)
        {
            bool ret = true;
            if (packet.Payload.Header.PayloadType == (byte)Constants.EPayloadType.MacroDelay)
            {
                try
                {
                    UInt32 ptr = 0;
                    DelayTime = (decimal)BitConverter.ToSingle(packet.Payload.Payload, (int)ptr);
                    ptr += sizeof(decimal);
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)ptr);
                    ptr += sizeof(Boolean);
                    ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)ptr);
                    ptr += sizeof(UInt32);
                }
                catch
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }
        /// <summary>
        /// Works in whole milliseconds through Convert.ToInt64, which rounds. So 2.5004 s becomes
        /// 2500 ms and passes, while 2.3 s leaves a remainder of 300 and fails.
        /// </summary>
        protected Boolean IsValidDelayTime(decimal delaytime)
        {
            bool ret = true;
            if (Convert.ToInt64(delaytime * 1000) < Convert.ToInt64(0) ||
                Convert.ToInt64(delaytime * 1000) > Convert.ToInt64(20000)) { ret = false; }
            else if (Convert.ToInt64(delaytime * 1000) % Convert.ToInt64(500) != 0 && delaytime != 20) { ret = false; }
            return ret;
        }
        /// <summary>
        /// Accepts both values.
        /// </summary>
        protected Boolean IsValidSuccessStatus(Boolean successstatus)
        {
            return true;
        }
        /// <summary>
        /// Accepts 0 through 4294967000, the ceiling the ID setter clamps to.
        /// </summary>
        protected Boolean IsValidID(UInt32 id)
        {
            bool ret = true;
            if (id < 0 || id > 4294967000) { ret = false; }
            else if (((id - 0) % (1) != 0) && (id != 4294967000)) { ret = false; }
            return ret;
        }
        public virtual event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached and _SendNotification is set.
        /// </summary>
        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && this._SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
