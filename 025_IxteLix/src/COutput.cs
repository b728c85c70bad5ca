using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 output channel.
    /// </summary>
    public class COutput : CChannel
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SOutput
        {
            public byte NumberOpenMicsEnable;
        }

        private SOutput _Output = new SOutput();

        public COutput()
        {
            SetDefaultValues();
        }

        public COutput(COutput output) : this()
        {
            SetValues(output);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public COutput(RmrProtocol_V2.COutput obj) : base(obj)
        {
            NumberOpenMicsEnable = Convert.ToByte(obj.NumberOpenMicsEnable);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public COutput(RmrProtocol.COutput obj) : base(obj)
        {
            NumberOpenMicsEnable = Convert.ToByte(obj.NumberOpenMicsEnable);
        }

        public byte NumberOpenMicsEnable
        {
            get { return _Output.NumberOpenMicsEnable; }
            set
            {
                if (value > NumberOpenMicsEnable_Max) value = NumberOpenMicsEnable_Max;
                if (value < NumberOpenMicsEnable_Min) value = NumberOpenMicsEnable_Min;
                _Output.NumberOpenMicsEnable = value;
                OnPropertyChanged("NumberOpenMicsEnable");
            }
        }
        public static byte NumberOpenMicsEnable_Max { get { return 1; } }
        public static byte NumberOpenMicsEnable_Min { get { return 0; } }
        public static byte NumberOpenMicsEnable_Default { get { return 0; } }
        public static UInt32 NumberOpenMicsEnable_PropertyID { get { return 80001; } }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            NumberOpenMicsEnable = NumberOpenMicsEnable_Default;
        }

        public void SetValues(COutput output)
        {
            base.SetValues(output);
            NumberOpenMicsEnable = output.NumberOpenMicsEnable;
        }

        public override bool Equals(object other)
        {
            COutput o = other as COutput;
            if (o == null) return false;
            return base.Equals(other)
                && _Output.NumberOpenMicsEnable == o._Output.NumberOpenMicsEnable;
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Output, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                base.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                body.Add(_Output.NumberOpenMicsEnable);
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.Output) return false;
            bool bresult = true;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                bresult = base.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                NumberOpenMicsEnable = b[index]; index += 1;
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
            if (addNode) LocationID.IDNode[LocationID.Count - 1].Type = (ushort)Constants.EObjects.Output;
        }

        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            if (locationid.Count == LocationID.Count && obj is COutput && GetLocalObject(locationid) == this)
            {
                SetValues((COutput)obj);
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
                    case 80001: return NumberOpenMicsEnable;
                }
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
                    case 80001: NumberOpenMicsEnable = Convert.ToByte(value); return true;
                }
            }
            return base.SetValue(locationid, propertyid, value);
        }

        protected override object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;
            if (obj == null) obj = base.GetLocalObjectFromChild(locationid);
            return obj;
        }

        protected override bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool set = false;
            if (!set) set = base.SetLocalObjectToChild(locationid, obj);
            return set;
        }
    }
}
