using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 telephone receive channel: an input with its line settings and noise cancellation.
    /// </summary>
    public class CTelcoReceive : CInput
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct STelcoReceive
        {
            public byte ClearEffectEnable;
            public byte TelcoLevelControlEnable;
        }

        private STelcoReceive _TelcoReceive = new STelcoReceive();
        private CNoiseCancellation _NoiseCancellation = new CNoiseCancellation();

        public CTelcoReceive()
        {
            SetDefaultValues();
        }

        public CTelcoReceive(CTelcoReceive telcoReceive) : this()
        {
            SetValues(telcoReceive);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CTelcoReceive(RmrProtocol_V2.CTelcoReceive obj) : base(obj)
        {
            ClearEffectEnable = Convert.ToByte(obj.ClearEffectEnable);
            TelcoLevelControlEnable = Convert.ToByte(obj.TelcoLevelControlEnable);
            NoiseCancellation = new CNoiseCancellation(obj.NoiseCancellation);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CTelcoReceive(RmrProtocol.CTelcoReceive obj) : base(obj)
        {
            ClearEffectEnable = Convert.ToByte(obj.ClearEffectEnable);
            TelcoLevelControlEnable = Convert.ToByte(obj.TelcoLevelControlEnable);
            NoiseCancellation = new CNoiseCancellation(obj.NoiseCancellation);
        }

        public byte ClearEffectEnable
        {
            get { return _TelcoReceive.ClearEffectEnable; }
            set
            {
                if (value > ClearEffectEnable_Max) value = ClearEffectEnable_Max;
                if (value < ClearEffectEnable_Min) value = ClearEffectEnable_Min;
                _TelcoReceive.ClearEffectEnable = value;
                OnPropertyChanged("ClearEffectEnable");
            }
        }
        public static byte ClearEffectEnable_Max { get { return 1; } }
        public static byte ClearEffectEnable_Min { get { return 0; } }
        public static byte ClearEffectEnable_Default { get { return 0; } }
        public static UInt32 ClearEffectEnable_PropertyID { get { return 65551; } }

        public byte TelcoLevelControlEnable
        {
            get { return _TelcoReceive.TelcoLevelControlEnable; }
            set
            {
                if (value > TelcoLevelControlEnable_Max) value = TelcoLevelControlEnable_Max;
                if (value < TelcoLevelControlEnable_Min) value = TelcoLevelControlEnable_Min;
                _TelcoReceive.TelcoLevelControlEnable = value;
                OnPropertyChanged("TelcoLevelControlEnable");
            }
        }
        public static byte TelcoLevelControlEnable_Max { get { return 1; } }
        public static byte TelcoLevelControlEnable_Min { get { return 0; } }
        public static byte TelcoLevelControlEnable_Default { get { return 0; } }
        public static UInt32 TelcoLevelControlEnable_PropertyID { get { return 65556; } }

        public CNoiseCancellation NoiseCancellation
        {
            get { return _NoiseCancellation; }
            set { _NoiseCancellation = value; OnPropertyChanged("NoiseCancellation"); }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            ClearEffectEnable = ClearEffectEnable_Default;
            TelcoLevelControlEnable = TelcoLevelControlEnable_Default;
            NoiseCancellation.SetDefaultValues();
        }

        public void SetValues(CTelcoReceive telcoReceive)
        {
            base.SetValues(telcoReceive);
            ClearEffectEnable = telcoReceive.ClearEffectEnable;
            TelcoLevelControlEnable = telcoReceive.TelcoLevelControlEnable;
            NoiseCancellation = new CNoiseCancellation(telcoReceive.NoiseCancellation);
        }

        public override bool Equals(object other)
        {
            CTelcoReceive o = other as CTelcoReceive;
            if (o == null) return false;
            return base.Equals(other)
                && _TelcoReceive.ClearEffectEnable == o._TelcoReceive.ClearEffectEnable
                && _TelcoReceive.TelcoLevelControlEnable == o._TelcoReceive.TelcoLevelControlEnable
                && _NoiseCancellation.Equals(o._NoiseCancellation);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The base payload first, then the values in declaration order, then the child objects.
        /// A decimal is a float at the start of a 16-byte slot, a string a nested string payload,
        /// an array its count (4 bytes) and then its items' payloads.
        /// </summary>
        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool bresult = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.TelcoReceive, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                base.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                body.Add(_TelcoReceive.ClearEffectEnable);
                body.Add(_TelcoReceive.TelcoLevelControlEnable);
                _NoiseCancellation.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                payload.Payload = body.ToArray();
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                bresult = false;
            }
            return bresult;
        }

        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.TelcoReceive) return false;
            bool bresult = true;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                bresult = base.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                ClearEffectEnable = b[index]; index += 1;
                TelcoLevelControlEnable = b[index]; index += 1;
                NoiseCancellation.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
            }
            catch
            {
                bresult = false;
            }
            return bresult;
        }

        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            base.SetLocationNodes(nodes, addNode);
            // The base tags the new node with its own type; this object's node carries its own.
            if (addNode) LocationID.IDNode[LocationID.Count - 1].Type = (ushort)Constants.EObjects.TelcoReceive;
            _NoiseCancellation.SetLocationNodes(LocationID.IDNode);
        }

        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            if (locationid.Count == LocationID.Count && obj is CTelcoReceive && GetLocalObject(locationid) == this)
            {
                SetValues((CTelcoReceive)obj);
                return true;
            }
            return base.SetLocalObject(locationid, obj);
        }

        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object obj = GetLocalObject(locationid);
            if (obj == this)
            {
                switch (propertyid)
                {
                    case 65551: return ClearEffectEnable;
                    case 65556: return TelcoLevelControlEnable;
                }
            }
            else if (obj != null)
            {
                if (obj == _NoiseCancellation || _NoiseCancellation.GetLocalObject(locationid) != null) return _NoiseCancellation.GetValue(locationid, propertyid);
            }
            return base.GetValue(locationid, propertyid);
        }

        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            object obj = GetLocalObject(locationid);
            if (obj == this)
            {
                switch (propertyid)
                {
                    case 65551: ClearEffectEnable = Convert.ToByte(value); return true;
                    case 65556: TelcoLevelControlEnable = Convert.ToByte(value); return true;
                }
            }
            else if (obj != null)
            {
                if (_NoiseCancellation.GetLocalObject(locationid) != null) return _NoiseCancellation.SetValue(locationid, propertyid, value);
            }
            return base.SetValue(locationid, propertyid, value);
        }

        protected override object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;
            if (obj == null) obj = _NoiseCancellation.GetLocalObject(locationid);
            if (obj == null) obj = base.GetLocalObjectFromChild(locationid);
            return obj;
        }

        protected override bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool set = false;
            if (!set) set = _NoiseCancellation.SetLocalObject(locationid, obj);
            if (!set) set = base.SetLocalObjectToChild(locationid, obj);
            return set;
        }
    }
}
