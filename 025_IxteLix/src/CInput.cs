using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 input channel: a channel with its automatic gain control.
    /// </summary>
    public class CInput : CChannel
    {
        private CAutomaticGainControl _AGC = new CAutomaticGainControl();

        public CInput()
        {
            SetDefaultValues();
        }

        public CInput(CInput input) : this()
        {
            SetValues(input);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CInput(RmrProtocol_V2.CInput obj) : base(obj)
        {
            AGC = new CAutomaticGainControl(obj.AGC);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CInput(RmrProtocol.CInput obj) : base(obj)
        {
            AGC = new CAutomaticGainControl(obj.AGC);
        }

        public CAutomaticGainControl AGC
        {
            get { return _AGC; }
            set { _AGC = value; OnPropertyChanged("AGC"); }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            AGC.SetDefaultValues();
        }

        public void SetValues(CInput input)
        {
            base.SetValues(input);
            AGC = new CAutomaticGainControl(input.AGC);
        }

        public override bool Equals(object other)
        {
            CInput o = other as CInput;
            if (o == null) return false;
            return base.Equals(other)
                && _AGC.Equals(o._AGC);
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Input, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                base.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                _AGC.GetPayloadData(out p);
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.Input) return false;
            bool bresult = true;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                bresult = base.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                AGC.SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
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
            if (addNode) LocationID.IDNode[LocationID.Count - 1].Type = (ushort)Constants.EObjects.Input;
            _AGC.SetLocationNodes(LocationID.IDNode);
        }

        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            if (locationid.Count == LocationID.Count && obj is CInput && GetLocalObject(locationid) == this)
            {
                SetValues((CInput)obj);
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
                }
            }
            else if (obj != null)
            {
                if (obj == _AGC || _AGC.GetLocalObject(locationid) != null) return _AGC.GetValue(locationid, propertyid);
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
                }
            }
            else if (obj != null)
            {
                if (_AGC.GetLocalObject(locationid) != null) return _AGC.SetValue(locationid, propertyid, value);
            }
            return base.SetValue(locationid, propertyid, value);
        }

        protected override object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;
            if (obj == null) obj = _AGC.GetLocalObject(locationid);
            if (obj == null) obj = base.GetLocalObjectFromChild(locationid);
            return obj;
        }

        protected override bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool set = false;
            if (!set) set = _AGC.SetLocalObject(locationid, obj);
            if (!set) set = base.SetLocalObjectToChild(locationid, obj);
            return set;
        }
    }
}
