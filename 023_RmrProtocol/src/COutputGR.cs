using System;

namespace RmrProtocol
{
    /// <summary>
    /// An output of a GreenRiver device: a channel switched between microphone and line level. The
    /// property number of MicLineSwitch is that of the version-3 namesake.
    /// </summary>
    public class COutputGR : CChannel, IOutputGR
    {
        private byte _MicLineSwitch;

        public COutputGR()
        {
            SetDefaultValues();
        }

        public COutputGR(COutputGR outputgr) : this()
        {
            SetValues(outputgr);
        }

        public byte MicLineSwitch
        {
            get { return _MicLineSwitch; }
            set
            {
                // A value out of range is dropped and the old one kept.
                if (IsValidMicLineSwitch(value))
                {
                    _MicLineSwitch = value;
                    OnPropertyChanged("MicLineSwitch");
                }
            }
        }

        public static byte MicLineSwitch_Max { get { return 1; } }
        public static byte MicLineSwitch_Min { get { return 0; } }
        public static byte MicLineSwitch_Default { get { return 0; } }
        public static uint MicLineSwitch_PropertyID { get { return 80002; } }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            MicLineSwitch = MicLineSwitch_Default;
        }

        public void SetValues(COutputGR outputgr)
        {
            base.SetValues(outputgr);
            MicLineSwitch = outputgr.MicLineSwitch;
        }

        public override bool Equals(object other)
        {
            return (other is COutputGR) && base.Equals(other) && _MicLineSwitch == ((COutputGR)other)._MicLineSwitch;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return base.IsValid() || IsValidMicLineSwitch(_MicLineSwitch);
        }

        /// <summary>
        /// The body is the whole channel payload, header included, followed by MicLineSwitch.
        /// </summary>
        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.OutputGR, 1);
            try
            {
                C1Packet.SPayload basepayload;
                base.GetPayloadData(out basepayload);
                payload.Payload = new byte[basepayload.Header.PayloadLength + 1];
                C1Packet.PayloadToByteArray(basepayload).CopyTo(payload.Payload, 0);
                payload.Payload[basepayload.Header.PayloadLength] = _MicLineSwitch;
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.OutputGR)
            {
                try
                {
                    uint index = 0;
                    C1Packet.SPayload basepayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    result = base.SetPayloadData(basepayload, isCopy);
                    MicLineSwitch = payload.Payload[index++];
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

        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.OutputGR;
                CIDNode[] temp = new CIDNode[nodes.Length + 1];
                nodes.CopyTo(temp, 0);
                temp[temp.Length - 1] = node;
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)temp.Length;
                LocationID.IDNode = temp;
                C1Packet.SPayload locationpayload;
                LocationID.GetPayloadData(out locationpayload);
                LocationID.TotalSize = locationpayload.Header.PayloadLength;
            }
            // The path already ends in this object's node, so the base adds none.
            base.SetLocationNodes(LocationID.IDNode, false);
        }

        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            if (locationid.Count == LocationID.Count && GetLocalObject(locationid) == this)
            {
                if (!(obj is COutputGR))
                    return false;
                SetValues((COutputGR)obj);
                return true;
            }
            return base.SetLocalObject(locationid, obj);
        }

        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            if (propertyid == 80002 && GetLocalObject(locationid) == this)
                return MicLineSwitch;
            // Every other property is the channel's.
            return base.GetValue(locationid, propertyid);
        }

        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            if (propertyid == 80002 && GetLocalObject(locationid) == this)
            {
                MicLineSwitch = Convert.ToByte(value);
                return true;
            }
            return base.SetValue(locationid, propertyid, value);
        }

        protected bool IsValidMicLineSwitch(byte value)
        {
            return value >= MicLineSwitch_Min && value <= MicLineSwitch_Max;
        }
    }
}
