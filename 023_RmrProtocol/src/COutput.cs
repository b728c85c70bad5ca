using System;

namespace RmrProtocol
{
    /// <summary>
    /// An output channel: a channel that can count open microphones. Base of the power amplifier,
    /// class-D, telephone, VoIP and USB outputs. No file gives the property number of
    /// NumberOpenMicsEnable; it is that of the version-3 namesake.
    /// </summary>
    public class COutput : CChannel, IOutput
    {
        private byte _NumberOpenMicsEnable;

        public COutput()
        {
            SetDefaultValues();
        }

        public COutput(COutput output) : this()
        {
            SetValues(output);
        }

        public byte NumberOpenMicsEnable
        {
            get { return _NumberOpenMicsEnable; }
            set
            {
                // A value out of range is dropped and the old one kept.
                if (IsValidNumberOpenMicsEnable(value))
                {
                    _NumberOpenMicsEnable = value;
                    OnPropertyChanged("NumberOpenMicsEnable");
                }
            }
        }

        public static byte NumberOpenMicsEnable_Max { get { return 1; } }
        public static byte NumberOpenMicsEnable_Min { get { return 0; } }
        public static byte NumberOpenMicsEnable_Default { get { return 0; } }
        public static uint NumberOpenMicsEnable_PropertyID { get { return 80001; } }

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
            return (other is COutput) && base.Equals(other) && _NumberOpenMicsEnable == ((COutput)other)._NumberOpenMicsEnable;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return base.IsValid() || IsValidNumberOpenMicsEnable(_NumberOpenMicsEnable);
        }

        /// <summary>
        /// The body is the whole channel payload, header included, followed by NumberOpenMicsEnable.
        /// </summary>
        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Output, 1);
            try
            {
                C1Packet.SPayload basepayload;
                base.GetPayloadData(out basepayload);
                payload.Payload = new byte[basepayload.Header.PayloadLength + 1];
                C1Packet.PayloadToByteArray(basepayload).CopyTo(payload.Payload, 0);
                payload.Payload[basepayload.Header.PayloadLength] = _NumberOpenMicsEnable;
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
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Output)
            {
                try
                {
                    uint index = 0;
                    C1Packet.SPayload basepayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    result = base.SetPayloadData(basepayload, isCopy);
                    NumberOpenMicsEnable = payload.Payload[index++];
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
                node.Type = (ushort)Constants.EObjects.Output;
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
                if (!(obj is COutput))
                    return false;
                SetValues((COutput)obj);
                return true;
            }
            return base.SetLocalObject(locationid, obj);
        }

        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            if (propertyid == 80001 && GetLocalObject(locationid) == this)
                return NumberOpenMicsEnable;
            // Every other property is the channel's.
            return base.GetValue(locationid, propertyid);
        }

        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            if (propertyid == 80001 && GetLocalObject(locationid) == this)
            {
                NumberOpenMicsEnable = Convert.ToByte(value);
                return true;
            }
            return base.SetValue(locationid, propertyid, value);
        }

        protected bool IsValidNumberOpenMicsEnable(byte value)
        {
            return value >= NumberOpenMicsEnable_Min && value <= NumberOpenMicsEnable_Max;
        }
    }
}
