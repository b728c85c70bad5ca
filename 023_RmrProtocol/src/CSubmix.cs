/*
 * Models a submix as a channel that also owns four filters, one compressor and one delay, and
 * keeps all seven parts in step for defaults, copying, equality and wire serialization. A submix's
 * bytes are the base channel's payload followed by each filter, the compressor and the delay,
 * packed back to back, and SetPayloadData reads them back in that same order. SetLocationNodes
 * extends the parent's location path with a submix node and pushes the result down to every child.
 * Lookups by location path match the submix's own path as a prefix, then either return the submix
 * or search the children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace RmrProtocol
{
    public class CSubmix : CChannel, ISubmix
    {
        /// <summary>
        /// Always holds four entries; SetDefaultValues gives them IDs 0 to 3, and the
        /// serialization, copy and equality code address exactly these four slots.
        /// </summary>
        private CFilter[] _Filter = new CFilter[4];
        private CCompressor _CompressorObject = new CCompressor();
        private CDelay _DelayObject = new CDelay();

        /// <summary>
        /// Field initializers run before base(), so if the base constructor calls the
        /// SetDefaultValues override, _Filter is already a four-slot array of nulls and the null
        /// checks there create the filters.
        /// </summary>
        public CSubmix() : base()
        {
            _Filter[0] = new CFilter();
            _Filter[1] = new CFilter();
            _Filter[2] = new CFilter();
            _Filter[3] = new CFilter();
            SetDefaultValues();
        }

        /// <summary>
        /// this() builds a fully defaulted submix first, so SetValues always finds non-null
        /// filters, compressor and delay to copy into.
        /// </summary>
        public CSubmix(CSubmix submix):this()
        {
            SetValues(submix);
        }

        ~CSubmix()
        {
        }

        /// <summary>
        /// The getter hands out the live array, so writing an element through it changes this
        /// submix. The setter copies the elements into a new array of the current length (four), so
        /// the caller's array object is not kept but the filter objects are shared.
        /// </summary>
        public CFilter[] Filter
        {
            get
            {
                return _Filter;
            }
            set
            {
                _Filter = new CFilter[_Filter.Length];
                value.CopyTo(_Filter, 0);
            }
        }

        /// <summary>
        /// Returns null for any index of 4 or more instead of throwing.
        /// </summary>
        public CFilter GetFilter(uint index)
        {
            CFilter filter = null;
            if (index >= 0 && index < _Filter.Length)
            {
                filter = _Filter[index];
            }
            return filter;
        }

        /// <summary>
        /// Returns false and leaves the array untouched when the index is out of range; otherwise
        /// the given reference is stored as is.
        /// </summary>
        public bool SetFilter(uint index, CFilter filter)
        {
            bool ret = false;

            if (index >= 0 && index < _Filter.Length)
            {
                _Filter[index] = filter;
                ret = true;
            }
            return ret;
        }

        public CCompressor CompressorObject
        {
            get { return _CompressorObject; }
            // Stores the caller's reference, so the compressor is shared with the caller, not
            // copied.
            set { _CompressorObject = value; }
        }

        public CDelay DelayObject
        {
            get { return _DelayObject; }
            set { _DelayObject = value; }
        }

        /// <summary>
        /// Channel defaults are restored first, then each child is reset and given its ID. The
        /// filters get IDs 0 to 3 by slot, and the compressor and delay both get ID 1.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            if (_Filter[0] == null) _Filter[0] = new CFilter();
            _Filter[0].SetDefaultValues();
            Filter[0].ID = 0;

            if (_Filter[1] == null) _Filter[1] = new CFilter();
            _Filter[1].SetDefaultValues();
            Filter[1].ID = 1;

            if (_Filter[2] == null) _Filter[2] = new CFilter();
            _Filter[2].SetDefaultValues();
            Filter[2].ID = 2;

            if (_Filter[3] == null) _Filter[3] = new CFilter();
            _Filter[3].SetDefaultValues();
            Filter[3].ID = 3;

            CompressorObject.SetDefaultValues();
            CompressorObject.ID = 1;

            DelayObject.SetDefaultValues();
            DelayObject.ID = 1;
        }

        public void SetValues(CSubmix submix)
        {
            base.SetValues(submix);

            // The values, with their location paths, are copied into this submix's own filters,
            // compressor and delay, so later changes to either submix do not reach the other.
            Filter[0].SetValues(submix.Filter[0]);
            Filter[1].SetValues(submix.Filter[1]);
            Filter[2].SetValues(submix.Filter[2]);
            Filter[3].SetValues(submix.Filter[3]);

            CompressorObject.SetValues(submix.CompressorObject);
            // The delay is copied by taking the source's payload and applying it with isCopy
            // false, rather than through a SetValues call.
            C1Packet.SPayload delaypayload;
            submix.DelayObject.GetPayloadData(out delaypayload);
            DelayObject.SetPayloadData(delaypayload, false);
        }

        public override bool Equals(Object other)
        {
            // The type test comes first, so the casts that follow never fail, and the && chain
            // stops at the first part that differs.
            return other is CSubmix && base.Equals(other) &&
                                       this._Filter[0].Equals(((CSubmix)other)._Filter[0]) &&
                                       this._Filter[1].Equals(((CSubmix)other)._Filter[1]) &&
                                       this._Filter[2].Equals(((CSubmix)other)._Filter[2]) &&
                                       this._Filter[3].Equals(((CSubmix)other)._Filter[3]) &&
                                       this._CompressorObject.Equals(((CSubmix)other)._CompressorObject) &&
                                       this._DelayObject.Equals(((CSubmix)other)._DelayObject);
        }

        public override int GetHashCode()
        {
            // Uses only the channel state. Two submixes that are Equal also pass base.Equals, so
            // they still produce the same hash.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            return base.IsValid();
        }

        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool ret = true;
            // The header is set to the Submix type before the try, so the payload carries that
            // type even when false is returned.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Submix);

            try
            {
                C1Packet.SPayload nodeplayload, filterpayload1, filterpayload2, filterpayload3, filterpayload4;
                C1Packet.SPayload compressionpayload, delaypayload;

                base.GetPayloadData(out nodeplayload);
                _Filter[0].GetPayloadData(out filterpayload1);
                _Filter[1].GetPayloadData(out filterpayload2);
                _Filter[2].GetPayloadData(out filterpayload3);
                _Filter[3].GetPayloadData(out filterpayload4);
                _CompressorObject.GetPayloadData(out compressionpayload);
                _DelayObject.GetPayloadData(out delaypayload);

                uint addr = 0;
                // The buffer is sized to the sum of the seven parts' PayloadLength values. For
                // example, a 40-byte channel part, four 20-byte filters, a 30-byte compressor and
                // a 25-byte delay give 175 bytes.
                uint payloadlen = nodeplayload.Header.PayloadLength +
                                  filterpayload1.Header.PayloadLength + 
                                  filterpayload2.Header.PayloadLength + 
                                  filterpayload3.Header.PayloadLength + 
                                  filterpayload4.Header.PayloadLength +
                                  compressionpayload.Header.PayloadLength + 
                                  delaypayload.Header.PayloadLength;

                payload.Payload = new byte[payloadlen];

                // Each part is written at addr, then addr moves on by that part's PayloadLength.
                // With the numbers above, the filters start at 40, 60, 80 and 100, the compressor
                // at 120 and the delay at 150. This relies on each serialized part being exactly
                // PayloadLength bytes long.
                C1Packet.PayloadToByteArray(nodeplayload).CopyTo(payload.Payload, addr);
                addr += nodeplayload.Header.PayloadLength;

                C1Packet.PayloadToByteArray(filterpayload1).CopyTo(payload.Payload, addr);
                addr += filterpayload1.Header.PayloadLength;

                C1Packet.PayloadToByteArray(filterpayload2).CopyTo(payload.Payload, addr);
                addr += filterpayload2.Header.PayloadLength;

                C1Packet.PayloadToByteArray(filterpayload3).CopyTo(payload.Payload, addr);
                addr += filterpayload3.Header.PayloadLength;

                C1Packet.PayloadToByteArray(filterpayload4).CopyTo(payload.Payload, addr);
                addr += filterpayload4.Header.PayloadLength;

                C1Packet.PayloadToByteArray(compressionpayload).CopyTo(payload.Payload, addr);
                addr += compressionpayload.Header.PayloadLength;

                C1Packet.PayloadToByteArray(delaypayload).CopyTo(payload.Payload, addr);
                addr += delaypayload.Header.PayloadLength;

                // Runs only after every part has been copied into Payload.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception while building or copying the parts ends up here; the caller only
                // sees false.
                ret = false;
            }
            return ret;
        }

        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool ret = true;

            // A payload of any other type is rejected before anything in this submix changes.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Submix)
            {
                try
                {
                    uint addr = 0;
                    // ByteArrayToPayload moves addr past each part it reads, so the reads must
                    // follow the same order GetPayloadData writes: channel, filters 0 to 3,
                    // compressor, delay.
                    C1Packet.SPayload  nodepayload = C1Packet.ByteArrayToPayload(payload.Payload, ref addr);
                    base.SetPayloadData(nodepayload, isCopy);

                    C1Packet.SPayload filterpayload1 = C1Packet.ByteArrayToPayload(payload.Payload, ref addr);
                    Filter[0].SetPayloadData(filterpayload1, isCopy);

                    C1Packet.SPayload filterpayload2 = C1Packet.ByteArrayToPayload(payload.Payload, ref addr);
                    Filter[1].SetPayloadData(filterpayload2, isCopy);

                    C1Packet.SPayload filterpayload3 = C1Packet.ByteArrayToPayload(payload.Payload, ref addr);
                    Filter[2].SetPayloadData(filterpayload3, isCopy);

                    C1Packet.SPayload filterpayload4 = C1Packet.ByteArrayToPayload(payload.Payload, ref addr);
                    Filter[3].SetPayloadData(filterpayload4, isCopy);

                    C1Packet.SPayload compressorpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref addr);
                    CompressorObject.SetPayloadData(compressorpayload, isCopy);

                    C1Packet.SPayload delaypayload = C1Packet.ByteArrayToPayload(payload.Payload, ref addr);
                    DelayObject.SetPayloadData(delaypayload, isCopy);
                }
                catch
                {
                    // Parts that were applied before the exception stay applied, so a false result
                    // can leave the submix partly updated.
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // When addNode is false, nodes is ignored and the submix's existing LocationID is
            // pushed down to its children unchanged.
            if (addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.Submix;

                // Copies the parent path and appends this submix's node. A parent path [A] becomes
                // [A, S].
                CIDNode[] nodearray = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    nodearray[i] = nodes[i];
                }
                nodearray[nodearray.Length - 1] = node;

                LocationID.VersionNumber = 1;
                // The node count is stored as a byte.
                LocationID.Count = (byte)nodearray.Length;
                LocationID.IDNode = nodearray;

                C1Packet.SPayload payload;
                LocationID.GetPayloadData(out payload);
                // TotalSize is taken from the serialized length of the location just built, so it
                // matches the new node list.
                LocationID.TotalSize = payload.Header.PayloadLength;
            }

            // The channel gets the finished path with addNode false, so it does not append a
            // second node. It runs after LocationID has been updated because every child reads
            // from it.
            base.SetLocationNodes(LocationID.IDNode, false);
            foreach (CFilter filter in _Filter)
            {
                // Each child appends its own node. With path [A, S], every filter ends up with [A,
                // S, F].
                filter.SetLocationNodes(LocationID.IDNode, true);
            }
            _CompressorObject.SetLocationNodes(LocationID.IDNode, true);
            _DelayObject.SetLocationNodes(LocationID.IDNode, true);
        }

        public override object GetLocalObject(CLocationID locationid)
        {
            object returnobj = null;

            CLocationID mylocationid = LocationID;

            // A requested path shorter than this submix's path can never address it or its
            // children, so the result stays null.
            if (mylocationid.Count <= locationid.Count)
            {
                bool issubmix = true;

                // Every node of this submix's path must equal the matching node of the request.
                // This makes the submix's path a prefix of the requested one.
                for (ushort i = 0; i < mylocationid.Count; i++)
                {
                    if (!mylocationid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        issubmix = false;
                        break;
                    }
                }

                if (issubmix)
                {
                    // A longer path names something beneath this submix, so the search goes to the
                    // children. A path of the same length names the submix itself.
                    if (locationid.Count > mylocationid.Count)
                    {
                        returnobj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        returnobj = this;
                    }
                }
            }
            return returnobj;
        }

        public override bool SetLocalObject(CLocationID locationid, Object obj)
        {
            bool ret = false;

            CLocationID mylocationid = LocationID;

            if (mylocationid.Count <= locationid.Count)
            {
                bool issubmix = true;

                for (ushort i = 0; i < mylocationid.Count; i++)
                {
                    if (!mylocationid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        issubmix = false;
                        break;
                    }
                }

                if (issubmix)
                {
                    if (locationid.Count > mylocationid.Count)
                    {
                        ret = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // An exact match accepts only a CSubmix. Its values are copied into this
                        // instance and the reference is not stored. Any other object type gives
                        // false.
                        if (obj is CSubmix)
                        {
                            SetValues((CSubmix)obj);
                            ret = true;
                        }
                    }
                }
            }
            return ret;
        }

        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object ret = null;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                // The object can be this submix or any child found by GetLocalObjectFromChild.
                // Properties of the submix itself are read through the channel implementation.
                if (obj is CSubmix)
                {
                    ret = base.GetValue(locationid, propertyid);
                }
                else
                {
                    // An object found through the channel's own children that is not a filter,
                    // compressor or delay leaves the result null.
                    if (obj is CFilter)
                        ret = ((CFilter)obj).GetValue(locationid, propertyid);
                    if (obj is CCompressor)
                        ret = ((CCompressor)obj).GetValue(locationid, propertyid);
                    if (obj is CDelay)
                        ret = ((CDelay)obj).GetValue(locationid, propertyid);
                }
            }

            return ret;
        }

        public override bool SetValue(CLocationID locationid, uint propertyid, Object value)
        {
            bool ret = false;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CSubmix)
                {
                    ret = base.SetValue(locationid, propertyid, value);
                    // For the submix itself, true is returned whatever base.SetValue reported.
                    ret = true;
                }
                else
                {
                    if (obj is CFilter)
                        ret = ((CFilter)obj).SetValue(locationid, propertyid, value);
                    else if (obj is CCompressor)
                        ret = ((CCompressor)obj).SetValue(locationid, propertyid, value);
                    else if (obj is CDelay)
                        ret = ((CDelay)obj).SetValue(locationid, propertyid, value);
                    else
                        ret = base.SetValue(locationid, propertyid, value);
                }
            }

           return ret;
        }

        public bool FilterEquals(CFilter[] other)
        {
            bool ret = true;

            // Compares only as many slots as other has. An empty array returns true, and the loop
            // stops at the first filter that differs.
            for (int i = 0; i < other.Length; i++)
            {
                ret = this._Filter[i].Equals(other[i]);
                if (!ret)
                    break;
            }

            return ret;
        }

        public bool CompressorObjectEquals(CCompressor other)
        {
            bool ret = true;
            ret = this._CompressorObject.Equals(other);

            return ret;
        }

        public bool DelayObjectEquals(CDelay other)
        {
            bool ret = true;
            ret = this._DelayObject.Equals(other);

            return ret;
        }

        protected Object GetLocalObjectFromChild(CLocationID locationid)
        {
            Object returnobj = null;
            // Searches in a fixed order and returns the first match: the channel's own children,
            // then filters 0 to 3, then the compressor, then the delay.
            returnobj = base.GetLocalObjectFromChild(locationid);

            if (returnobj == null)
            {
                for (int i = 0; i < _Filter.Length; i++)
                {
                    returnobj = _Filter[i].GetLocalObject(locationid);
                    if (returnobj != null)
                        break;
                }
            }

            if (returnobj == null)
            {
                returnobj = _CompressorObject.GetLocalObject(locationid);
            }

            if (returnobj == null)
            {
                returnobj = _DelayObject.GetLocalObject(locationid);
            }

            return returnobj;
        }

        protected bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool ret = false;
            // Uses the same order as GetLocalObjectFromChild and stops at the first child that
            // accepts the object.
            ret = base.SetLocalObjectToChild(locationid, obj);

            if (!ret)
            {
                for (int i = 0; i < _Filter.Length; i++)
                {
                    ret = _Filter[i].SetLocalObject(locationid, obj);
                    if (ret)
                        break;
                }
            }

            if (!ret)
            {
                ret = _CompressorObject.SetLocalObject(locationid, obj);
            }

            if (!ret)
            {
                ret = _DelayObject.SetLocalObject(locationid, obj);
            }


            // False means no child's path matched or no matching child accepted the object.
            return ret;
        }
    }
}
