using System;

namespace RmrProtocol_V2
{
    /// <summary>
    /// One band of the version-2 graphic equalizer: its ID and its gain (EqFilter), clamped to
    /// -12..12 dB on the 0.5 dB grid of the version-1 equalizer.
    /// </summary>
    public class CEQBand
    {
        private uint _ID;
        private decimal _EqFilter;
        private CLocationID _LocationID = new CLocationID();

        public CEQBand()
        {
            SetDefaultValues();
        }

        public CEQBand(CEQBand eqband) : this()
        {
            ID = eqband.ID;
            EqFilter = eqband.EqFilter;
            LocationID = new CLocationID(eqband.LocationID);
        }

        public uint ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// Out-of-range values are clamped, e.g. 20 becomes 12; a value off the 0.5 dB grid, such
        /// as 3.2, is dropped and the old gain kept.
        /// </summary>
        public decimal EqFilter
        {
            get { return _EqFilter; }
            set
            {
                decimal value1 = value;
                if (value > 12m)
                {
                    value1 = 12m;
                }
                if (value < -12m)
                {
                    value1 = -12m;
                }
                if (value1 % 0.5m == 0)
                {
                    _EqFilter = value1;
                }
            }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }

        public virtual void SetDefaultValues()
        {
            ID = 0;
            EqFilter = 0m;
            LocationID.SetDefaultValues();
        }

        public override bool Equals(object other)
        {
            return other is CEQBand &&
                        _ID == ((CEQBand)other)._ID &&
                        _EqFilter == ((CEQBand)other)._EqFilter &&
                        _LocationID.Equals(((CEQBand)other)._LocationID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Layout: 4-byte ID, EqFilter as a float in a 16-byte slot, then the location payload.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.EQBand, 2);
            try
            {
                C1Packet.SPayload locationidPayload;
                _LocationID.GetPayloadData(out locationidPayload);
                uint index = 0;
                payload.Payload = new byte[sizeof(uint) + 16 + locationidPayload.Header.PayloadLength];
                BitConverter.GetBytes(_ID).CopyTo(payload.Payload, index);
                index += sizeof(uint);
                BitConverter.GetBytes(Decimal.ToSingle(_EqFilter)).CopyTo(payload.Payload, index);
                index += 16;
                C1Packet.PayloadToByteArray(locationidPayload).CopyTo(payload.Payload, index);
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// In copy mode the ID and the location are kept; EqFilter always goes through its setter.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.EQBand)
            {
                try
                {
                    uint index = 0;
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }
                    index += 4;
                    EqFilter = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    index += 16;
                    if (!isCopy)
                    {
                        C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        LocationID.SetPayloadData(locationidPayload, isCopy);
                    }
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

        /// <summary>
        /// Appends this band's node to the equalizer's path.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.EQBand;
                CIDNode[] temp = new CIDNode[nodes.Length + 1];
                nodes.CopyTo(temp, 0);
                temp[temp.Length - 1] = node;
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)temp.Length;
                LocationID.IDNode = temp;
                C1Packet.SPayload payload;
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Returns this band when its path equals locationid; a band has no children.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object result = null;
            if (LocationID.Count == locationid.Count)
            {
                bool validID = true;
                for (ushort i = 0; i < LocationID.Count; i++)
                {
                    if (!LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        validID = false;
                        break;
                    }
                }
                if (validID)
                {
                    result = this;
                }
            }
            return result;
        }

        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool result = false;
            if (obj is CEQBand && GetLocalObject(locationid) != null)
            {
                ID = ((CEQBand)obj).ID;
                EqFilter = ((CEQBand)obj).EqFilter;
                LocationID = new CLocationID(((CEQBand)obj).LocationID);
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Property 154 is ID and 94 is EqFilter (the version-1 equalizer's id for its bands).
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object result = null;
            if (GetLocalObject(locationid) != null)
            {
                switch (propertyid)
                {
                    case 154: result = ID; break;
                    case 94: result = EqFilter; break;
                }
            }
            return result;
        }

        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool result = false;
            if (GetLocalObject(locationid) != null)
            {
                switch (propertyid)
                {
                    case 154: ID = Convert.ToUInt32(value); break;
                    case 94: EqFilter = Convert.ToDecimal(value); break;
                }
                result = true;
            }
            return result;
        }
    }
}
