/*
 * Defines an audio configuration that adds no settings of its own to CConfig: defaults, copying,
 * equality and validation all come from the base. For packets, the base's payload is serialized
 * and wrapped inside an outer payload tagged with the AudioConfiguration type, and reading
 * reverses this after checking the tag. Objects are addressed by a location ID, a path of ID nodes
 * built by SetLocationNodes. GetLocalObject and SetLocalObject match that path as a prefix and
 * either act on this object or pass longer paths to the base's child lookup. GetValue and SetValue
 * first resolve the target this way, then defer every property to the base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RmrProtocol
{
    public class CAudioConfiguration : CConfig, IAudioConfiguration, IConfig, INotifyPropertyChanged
    {
        public CAudioConfiguration()
        {
            this.SetDefaultValues();
        }

        /// <summary>
        /// Runs the default constructor first, so defaults are set before the other instance's
        /// values are copied over them.
        /// </summary>
        public CAudioConfiguration(CAudioConfiguration audioconfiguration)
            : this()
        {
            this.SetValues(audioconfiguration);
        }

        ~CAudioConfiguration()
        {
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
        }

        public void SetValues(CAudioConfiguration audioconfiguration)
        {
            base.SetValues(audioconfiguration);
        }

        public override bool Equals(object other)
        {
            // The other object must be a CAudioConfiguration or a subclass, so a plain CConfig
            // with equal base values is not equal to this.
            return (other is CAudioConfiguration) && base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return base.IsValid();
        }

        #region 패킷
        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool bResult = true;
            // The outer payload is tagged before the try block, so on failure the out parameter
            // still carries the AudioConfiguration type.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.AudioConfiguration, 1);
            try
            {
                C1Packet.SPayload payloadConfig;
                base.GetPayloadData(out payloadConfig);

                uint dst_Index = 0;
                uint src_length = payloadConfig.Header.PayloadLength;
                // The outer buffer is sized from the inner header's PayloadLength, and the
                // serialized inner payload is copied at offset 0; if that array were longer,
                // CopyTo would throw and the method would return false.
                payload.Payload = new byte[src_length];

                C1Packet.PayloadToByteArray(payloadConfig).CopyTo(payload.Payload, dst_Index);
                dst_Index += payloadConfig.Header.PayloadLength;

                // The length is recalculated only after Payload is filled, so the header reflects
                // the wrapped bytes.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                bResult = false;
            }
            return bResult;
        }

        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool bResult = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.AudioConfiguration)
            {
                try
                {
                    uint src_Index = 0;
                    // The inner payload is parsed from the start of the outer bytes, which mirrors
                    // the offset 0 used by GetPayloadData.
                    C1Packet.SPayload payloadConfig = C1Packet.ByteArrayToPayload(payload.Payload, ref src_Index);
                    base.SetPayloadData(payloadConfig, isCopy);
                }
                catch
                {
                    bResult = false;
                }
            }
            else
            {
                // A payload with any other type is rejected without changing this object.
                bResult = false;
            }
            return bResult;
        }
        #endregion
        #region 기타

        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                // Appends a node for this object to the parent's path; for example, a two-node
                // parent path gives a three-node LocationID with Count 3.
                CIDNode node = new CIDNode();
                node.ObjectID = this.ID;
                node.Type = (ushort)Constants.EObjects.AudioConfiguration;

                CIDNode[] new_IDNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    new_IDNodes[i] = nodes[i];
                }
                new_IDNodes[new_IDNodes.Length - 1] = node;

                this.LocationID.VersionNumber = 1;
                this.LocationID.Count = (byte)new_IDNodes.Length;
                this.LocationID.IDNode = new_IDNodes;

                C1Packet.SPayload payload;
                this.LocationID.GetPayloadData(out payload);
                // TotalSize is taken from the serialized location ID, so it stays in step with the
                // node list just stored.
                this.LocationID.TotalSize = payload.Header.PayloadLength;
            }

            // Passes false so the base does not append a second node to the path already completed
            // here.
            base.SetLocationNodes(LocationID.IDNode, false);
        }

        public override object GetLocalObject(CLocationID locationid)
        {
            object obj = null;

            CLocationID myLocationID = this.LocationID;

            // The request must be at least as long as this object's path; for example, with its
            // own path [A,B], a request [A,B] returns this, [A,B,C] goes to the child lookup, and
            // [A,X] or [A] returns null.
            if (myLocationID.Count <= locationid.Count)
            {
                bool bEqual = true;
                for (ushort i = 0; i < myLocationID.Count; i++)
                {
                    if (!myLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        bEqual = false;
                        break;
                    }
                }

                if (bEqual)
                {
                    if (locationid.Count > myLocationID.Count)
                    {
                        obj = this.GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        obj = this;
                    }
                }
            }

            return obj;
        }

        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool bResult = false;
            CLocationID myLocationID = this.LocationID;

            if (myLocationID.Count <= locationid.Count)
            {
                bool bEqual = true;
                for (ushort i = 0; i < myLocationID.Count; i++)
                {
                    if (!myLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        bEqual = false;
                        break;
                    }
                }

                if (bEqual)
                {
                    if (locationid.Count > myLocationID.Count)
                    {
                        bResult = this.SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // On an exact path match, only another CAudioConfiguration is accepted,
                        // and its values are copied into this instance rather than replacing it.
                        if (obj is CAudioConfiguration)
                        {
                            this.SetValues((CAudioConfiguration)obj);
                            bResult = true;
                        }
                    }
                }
            }

            return bResult;
        }

        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object value = null;
            object obj = GetLocalObject(locationid);

            if (obj != null)
            {
                if (obj is CAudioConfiguration)
                {
                    // The switch has only a default case, so every property, including ones for
                    // this object itself, is read by the base.
                    switch ((Constants.EPropertyId)propertyid)
                    {
                        default:
                            value = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
                else
                {
                    // A channel or other child of the configuration is resolved by the base.
                    value = base.GetValue(locationid, propertyid);
                }
            }
            return value;
        }

        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool bResult = false;
            object obj = GetLocalObject(locationid);

            if (obj != null)
            {
                if (obj is CAudioConfiguration)
                {
                    // As in GetValue, every property falls through to the base, which writes it.
                    switch ((Constants.EPropertyId)propertyid)
                    {
                        default:
                            bResult = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    // A resolved child object is written through the base in the same way.
                    bResult = base.SetValue(locationid, propertyid, value);
                }
            }
            return bResult;
        }

        /// <summary>
        /// Forwards longer paths to the base's child lookup unchanged.
        /// </summary>
        protected object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;

            obj = base.GetLocalObjectFromChild(locationid);

            return obj;
        }

        protected bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool bResult = false;

            bResult = base.SetLocalObjectToChild(locationid, obj);

            return bResult;
        }

        #endregion
    }
}
