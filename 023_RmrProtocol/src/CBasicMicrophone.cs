/*
 * Models a microphone input as three byte settings plus four filter children, and moves it to and
 * from a packet payload and a node-path addressing scheme. The property setters check each byte
 * against the static Min/Max/Increment metadata. They treat the Toggle value as a command that
 * flips the stored state, and raise PropertyChanged only for accepted values. GetPayloadData
 * writes the base payload, the three bytes and the four filter payloads in that order, and
 * SetPayloadData reads them back in the same order, so the two must change together.
 * SetLocationNodes has to run before any path lookup, because GetLocalObject, GetValue and
 * SetValue match an incoming CLocationID against the chain it builds and pass longer paths on to
 * children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    public class CBasicMicrophone: CInput, IBasicMicrophone, System.ComponentModel.INotifyPropertyChanged
    {
        #region struct
        /// <summary>
        /// Sequential layout with Pack=1 keeps the three byte fields adjacent with no padding. Here
        /// the struct only holds state, since the payload code writes each byte by hand.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto, Pack=1)]
	    private struct SBasicMicrophone
	    {
            public byte PhantomPowerEnable;
            public byte SpeechLevelEnable;
            public byte CoarseGain;
	    }
        #endregion

        #region memebers
        //NOTE: private member
        private SBasicMicrophone _BasicMicrophone = new SBasicMicrophone();

        //NOTE: cascaded array object. To be setup in constructor
        private CFilter[] _Filter = new CFilter[4];
        #endregion

        #region constructor and destructor
        /// <summary>
        /// Allocates all four filters before SetDefaultValues runs, so the default pass finds no
        /// null slot and only resets each filter and gives it an ID from 0 to 3.
        /// </summary>
        public CBasicMicrophone()
        {
            _Filter[0] = new CFilter();
            _Filter[1] = new CFilter();
            _Filter[2] = new CFilter();
            _Filter[3] = new CFilter();
            SetDefaultValues();
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so defaults and the four filters exist
        /// before SetValues overwrites them from the source object.
        /// </summary>
        public CBasicMicrophone(CBasicMicrophone basicmicrophone)
            : this()
        {
            SetValues(basicmicrophone);
        }
        ~CBasicMicrophone()
        {
        }
        #endregion

        #region property and methods
        public byte PhantomPowerEnable
        {
            get {
                return _BasicMicrophone.PhantomPowerEnable;
            }
            // A value that fails IsValidPhantomPowerEnable is ignored silently: the stored byte
            // stays as it was and no PropertyChanged is raised.
            set {
                if (IsValidPhantomPowerEnable(value))
                {
                    //SPECIAL CASE: toggle phantom power
                    if (value == (byte)Constants.EToggle.Toggle)
                    {
                        // Toggle is accepted by the validator but never stored as such. From Off
                        // the field moves one step up, and from any other value one step down. The
                        // unchecked block makes a byte wrap around instead of throwing if the
                        // build uses checked arithmetic.
                        unchecked
                        {
                            if (_BasicMicrophone.PhantomPowerEnable == (byte)Constants.EToggle.Off)
                                _BasicMicrophone.PhantomPowerEnable++;
                            else
                                _BasicMicrophone.PhantomPowerEnable--;
                        }
                    }
                    else
                        _BasicMicrophone.PhantomPowerEnable = value;

                    // Raised after both the toggle path and the direct-assignment path, but only
                    // for values that passed validation.
                    OnPropertyChanged("PhantomPowerEnable");
                }
            }
        }
        public byte SpeechLevelEnable
        {
            get {
                return _BasicMicrophone.SpeechLevelEnable;
            }
            // Follows the same rules as PhantomPowerEnable: invalid bytes are dropped silently,
            // and Toggle steps up from Off or down from any other value.
            set {
                if (IsValidSpeechLevelEnable(value))
                {
                    //SPECIAL CASE: toggle speech level
                    if (value == (byte)Constants.EToggle.Toggle)
                    {
                        unchecked
                        {
                            if (_BasicMicrophone.SpeechLevelEnable == (byte)Constants.EToggle.Off)
                                _BasicMicrophone.SpeechLevelEnable++;
                            else
                                _BasicMicrophone.SpeechLevelEnable--;
                        }
                    }
                    else
                        _BasicMicrophone.SpeechLevelEnable = value;

                    OnPropertyChanged("SpeechLevelEnable");
                }
            }
        }
        public byte CoarseGain
        {
            get {
                return _BasicMicrophone.CoarseGain;
            }
            // Only multiples of 7 from 0 to 56 pass IsValidCoarseGain. For example, 21 is stored
            // and reported, while 20 or 60 leaves the old gain in place with no notification.
            set {
                if (IsValidCoarseGain(value))
                {
                    _BasicMicrophone.CoarseGain = value;

                    OnPropertyChanged("CoarseGain");
                }
            }
        }
        public CFilter[] Filter
        {
            get {
                return _Filter;
            }
            // Replaces the backing array with a fresh one of the current length (four) and copies
            // the incoming elements into it. Array.CopyTo throws if the source is longer. A
            // shorter source leaves the trailing slots null until SetDefaultValues fills them
            // again.
            set {
                _Filter = new CFilter[_Filter.Length];
                value.CopyTo(_Filter, 0);
            }
        }
        /// <summary>
        /// The index is unsigned, so only the upper bound matters. Indexes 0 to 3 return that slot,
        /// and anything else returns null instead of throwing.
        /// </summary>
        public CFilter GetFilter(uint index)
        {
            CFilter filter = null;
            if (index >= 0 && index <= 3)
            {
                filter = _Filter[index];
            }
            return filter;
        }
        /// <summary>
        /// Returns false and changes nothing for an index above 3. A null filter is accepted and
        /// stored as given.
        /// </summary>
        public bool SetFilter(uint index, CFilter filter)
        {
            bool retVal = false;
            if (index >= 0 && index <= 3)
            {
                _Filter[index] = filter;
                retVal = true;
            }
            return retVal;
        }
        /// <summary>
        /// These static members describe PhantomPowerEnable to callers. The range runs from Off to
        /// Toggle with step 1, and PropertyID is the number that GetValue and SetValue switch on.
        /// </summary>
        public static byte PhantomPowerEnable_Max
        {
            get { return (byte)Constants.EToggle.Toggle; }
        }
        public static byte PhantomPowerEnable_Min
        {
            get { return (byte)Constants.EToggle.Off; }
        }
        public static byte PhantomPowerEnable_Default
        {
            get { return (byte)Constants.EToggle.Off; }
        }
        public static byte PhantomPowerEnable_Increment
        {
            get { return 1; }
        }
        public static byte PhantomPowerEnable_Precision
        {
            get { return 1; }
        }
        public static bool PhantomPowerEnable_ReadOnly
        {
            get { return false; }
        }
        public static uint PhantomPowerEnable_ArrayCount
        {
            get { return 0; }
        }
        public static string PhantomPowerEnable_Description
        {
            get { return "PhantomPowerEnable will turn on or off power for the microphone."; }
        }
        public static uint PhantomPowerEnable_PropertyID
        {
            get { return 0x100A3; }
        }
        /// <summary>
        /// Metadata for SpeechLevelEnable, built the same way as the phantom-power block. Its
        /// PropertyID is the key used in the GetValue and SetValue switches.
        /// </summary>
        public static byte SpeechLevelEnable_Max
        {
            get { return (byte)Constants.EToggle.Toggle; }
        }
        public static byte SpeechLevelEnable_Min
        {
            get { return (byte)Constants.EToggle.Off; }
        }
        public static byte SpeechLevelEnable_Default
        {
            get { return (byte)Constants.EToggle.Off; }
        }
        public static byte SpeechLevelEnable_Increment
        {
            get { return 1; }
        }
        public static byte SpeechLevelEnable_Precision
        {
            get { return 1; }
        }
        public static bool SpeechLevelEnable_ReadOnly
        {
            get { return false; }
        }
        public static uint SpeechLevelEnable_ArrayCount
        {
            get { return 0; }
        }
        public static string SpeechLevelEnable_Description
        {
            get { return "SpeechLevelEnable will enable speech level control."; }
        }
        public static uint SpeechLevelEnable_PropertyID
        {
            get { return 0x100A4; }
        }
        /// <summary>
        /// CoarseGain metadata drives IsValidCoarseGain directly. Min 0, Max 56 and Increment 7
        /// give the nine accepted values 0, 7, 14, … 56.
        /// </summary>
        public static byte CoarseGain_Max
        {
            get { return 56; }
        }
        public static byte CoarseGain_Min
        {
            get { return 0; }
        }
        public static byte CoarseGain_Default
        {
            get { return 0; }
        }
        public static byte CoarseGain_Increment
        {
            get { return 7; }
        }
        public static byte CoarseGain_Precision
        {
            get { return 1; }
        }
        public static bool CoarseGain_ReadOnly
        {
            get { return false; }
        }
        public static uint CoarseGain_ArrayCount
        {
            get { return 0; }
        }
        public static string CoarseGain_Description
        {
            get { return "CoarseGain will adjust the gain in 7dB increments."; }
        }
        public static uint CoarseGain_PropertyID
        {
            get { return 0x100A5; }
        }
        /// <summary>
        /// Resets the base part first, then assigns through the property setters so PropertyChanged
        /// fires for each default. It also recreates any filter slot left null by SetFilter or the
        /// Filter setter before resetting it.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            PhantomPowerEnable = (byte)Constants.EToggle.Off;

            SpeechLevelEnable = (byte)Constants.EToggle.Off;

            CoarseGain = 0;

            if (_Filter[0] == null)
                _Filter[0] = new CFilter();
            _Filter[0].SetDefaultValues();
            // Filter IDs match their array positions, which keeps each filter's node in
            // SetLocationNodes distinct.
            _Filter[0].ID = 0;
            if (_Filter[1] == null)
                _Filter[1] = new CFilter();
            _Filter[1].SetDefaultValues();
            _Filter[1].ID = 1;
            if (_Filter[2] == null)
                _Filter[2] = new CFilter();
            _Filter[2].SetDefaultValues();
            _Filter[2].ID = 2;
            if (_Filter[3] == null)
                _Filter[3] = new CFilter();
            _Filter[3].SetDefaultValues();
            _Filter[3].ID = 3;
        }
        /// <summary>
        /// The three bytes pass through the validating setters, so invalid source values do not
        /// overwrite this object's values. The four filter slots receive the source's filter
        /// elements by direct assignment, not through a per-filter SetValues call.
        /// </summary>
        public void SetValues(CBasicMicrophone basicmicrophone)
        {
            base.SetValues(basicmicrophone);
            PhantomPowerEnable = basicmicrophone.PhantomPowerEnable;
            SpeechLevelEnable = basicmicrophone.SpeechLevelEnable;
            CoarseGain = basicmicrophone.CoarseGain;
            // Filter returns the live backing array, so these lines write straight into _Filter.
            Filter[0] = basicmicrophone.Filter[0];
            Filter[1] = basicmicrophone.Filter[1];
            Filter[2] = basicmicrophone.Filter[2];
            Filter[3] = basicmicrophone.Filter[3];
        }
        /// <summary>
        /// The filter comparisons come after the type and base checks. Because &amp;&amp;
        /// short-circuits, the casts on the following lines are never evaluated when other is not a
        /// CBasicMicrophone.
        /// </summary>
        public override bool Equals(object other)
        {
            bool retVal = false;

            retVal = (other is CBasicMicrophone);
            retVal = retVal && base.Equals(other);

            if (retVal)
            {
                retVal = _BasicMicrophone.PhantomPowerEnable == ((CBasicMicrophone)(other))._BasicMicrophone.PhantomPowerEnable;
                retVal = retVal && _BasicMicrophone.SpeechLevelEnable == ((CBasicMicrophone)(other))._BasicMicrophone.SpeechLevelEnable;
                retVal = retVal && _BasicMicrophone.CoarseGain == ((CBasicMicrophone)(other))._BasicMicrophone.CoarseGain;
            }
            // Filters are compared slot by slot in array order. The first mismatch stops the
            // chain.
            retVal = retVal && _Filter[0].Equals(((CBasicMicrophone)other)._Filter[0]);
            retVal = retVal && _Filter[1].Equals(((CBasicMicrophone)other)._Filter[1]);
            retVal = retVal && _Filter[2].Equals(((CBasicMicrophone)other)._Filter[2]);
            retVal = retVal && _Filter[3].Equals(((CBasicMicrophone)other)._Filter[3]);

            return retVal;
        }
        /// <summary>
        /// Uses only the base hash, which ignores the microphone bytes and filters. Objects that
        /// differ only in those fields share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Checks the base part and the three stored bytes with the same validators the setters
        /// use. The filters are not checked here.
        /// </summary>
        public override bool IsValid()
        {
            bool retVal = false;

            retVal = base.IsValid();
            retVal = retVal && IsValidPhantomPowerEnable(_BasicMicrophone.PhantomPowerEnable);
            retVal = retVal && IsValidSpeechLevelEnable(_BasicMicrophone.SpeechLevelEnable);
            retVal = retVal && IsValidCoarseGain(_BasicMicrophone.CoarseGain);

            return retVal;
        }
        /// <summary>
        /// Compares this object's filters with the first other.Length slots of the given array and
        /// stops at the first mismatch. An empty array yields true.
        /// </summary>
        public bool FilterEquals(CFilter[] other)
        {
            bool retVal = true;

            for (int i = 0; i < other.Length; i++)
            {
                retVal = _Filter[i].Equals(other[i]);
                if (!retVal)
                    break;
            }
            return retVal;
        }

        #region payload
        /// <summary>
        /// Builds a BasicMicrophone payload whose body is the base object's serialized payload,
        /// then three setting bytes, then the four filter payloads. On any exception it returns
        /// false, and the payload may be partly filled.
        /// </summary>
        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.BasicMicrophone, 0x01);

            try
            {
                //KLUDGE: need to calculate byte array size beforehand so array resizing operation is eliminated.
                //        This is done by getting payload of all subobjects manually, choose the appropriate ID
                //        instead of calling the GetPayloadData() recursively, and calculate byte array size. 
                C1Packet.SPayload chainedpayload;
                // Every child payload is produced before the buffer exists, so extra_size can be
                // summed once and the array allocated at its final size.
                base.GetPayloadData(out chainedpayload);

                C1Packet.SPayload PayloadFilter0;
                _Filter[0].GetPayloadData(out PayloadFilter0);
                C1Packet.SPayload PayloadFilter1;
                _Filter[1].GetPayloadData(out PayloadFilter1);
                C1Packet.SPayload PayloadFilter2;
                _Filter[2].GetPayloadData(out PayloadFilter2);
                C1Packet.SPayload PayloadFilter3;
                _Filter[3].GetPayloadData(out PayloadFilter3);

                uint offset = 0;
                // Each child adds its header's PayloadLength, and the three microphone bytes add
                // one each. For instance, a base length of 10 and filter lengths of 8 each give 10
                // + 3 + 32 = 45 bytes.
                uint extra_size = chainedpayload.Header.PayloadLength 
                    + 1 + 1 + 1 
                    + PayloadFilter0.Header.PayloadLength
                    + PayloadFilter1.Header.PayloadLength
                    + PayloadFilter2.Header.PayloadLength
                    + PayloadFilter3.Header.PayloadLength
                    ;
                {
                    payload.Payload = new byte[extra_size];
                }
                C1Packet.PayloadToByteArray(chainedpayload).CopyTo(payload.Payload, offset);
                // The offset moves by the same PayloadLength used in the size sum, so every write
                // starts where the previous chunk ended.
                offset += chainedpayload.Header.PayloadLength;

                payload.Payload[offset++] = _BasicMicrophone.PhantomPowerEnable;
                payload.Payload[offset++] = _BasicMicrophone.SpeechLevelEnable;
                payload.Payload[offset++] = _BasicMicrophone.CoarseGain;

                C1Packet.PayloadToByteArray(PayloadFilter0).CopyTo(payload.Payload, offset);
                offset += PayloadFilter0.Header.PayloadLength;
                C1Packet.PayloadToByteArray(PayloadFilter1).CopyTo(payload.Payload, offset);
                offset += PayloadFilter1.Header.PayloadLength;
                C1Packet.PayloadToByteArray(PayloadFilter2).CopyTo(payload.Payload, offset);
                offset += PayloadFilter2.Header.PayloadLength;
                C1Packet.PayloadToByteArray(PayloadFilter3).CopyTo(payload.Payload, offset);
                offset += PayloadFilter3.Header.PayloadLength;

                // Runs last so the header length reflects the fully written body.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// Rejects, with no changes, any payload whose type is not BasicMicrophone. Otherwise it
        /// reads the chunks back in exactly the order GetPayloadData wrote them.
        /// </summary>
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool retVal = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.BasicMicrophone)
            {
                try
                {
                    uint offset = 0;
	                // ByteArrayToPayload advances offset past the chunk it parses, which lines the
	                // next read up on the first setting byte.
	                C1Packet.SPayload chainedpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    base.SetPayloadData(chainedpayload, isCopy);

                    // These go through the setters, so an out-of-range byte in the payload is
                    // skipped silently while the method still returns true.
                    PhantomPowerEnable = payload.Payload[offset++];
                    SpeechLevelEnable = payload.Payload[offset++];
                    CoarseGain = payload.Payload[offset++];

                    // The four filter chunks are decoded in slot order 0 to 3. An exception
                    // partway through leaves earlier settings applied and returns false.
                    C1Packet.SPayload PayloadFilter0 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    Filter[0].SetPayloadData(PayloadFilter0, isCopy);
                    C1Packet.SPayload PayloadFilter1 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    Filter[1].SetPayloadData(PayloadFilter1, isCopy);
                    C1Packet.SPayload PayloadFilter2 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    Filter[2].SetPayloadData(PayloadFilter2, isCopy);
                    C1Packet.SPayload PayloadFilter3 = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    Filter[3].SetPayloadData(PayloadFilter3, isCopy);
                }
                catch
                {
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }
        #endregion

        #region path and navigation
        /// <summary>
        /// When addNode is true, the method appends a node for this object to the parent chain and
        /// rebuilds LocationID from the longer chain. The base is then called with addNode false so
        /// it reuses this chain without adding a second node.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            //NOTE: CONTROLLED CHAIN. VALUE SHOULD BE COMPLETE
            if (addNode)
            {
                //construct node
                CIDNode IDNode = new CIDNode();
                IDNode.ObjectID = ID;
                IDNode.Type = (ushort)Constants.EObjects.BasicMicrophone;

                //copy the memberCIDNode[] nodes to new list
                CIDNode[] temp = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                    temp[i] = nodes[i];
                // This object's own node always goes last, after a copy of every parent node.
                temp[temp.Length - 1] = IDNode;

                //populate the CLocationID
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)temp.Length;
                LocationID.IDNode = temp;
                C1Packet.SPayload payload;
                LocationID.GetPayloadData(out payload);
                // TotalSize is taken from LocationID's own serialized payload length, so it is
                // computed after Count and IDNode are set.
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
            base.SetLocationNodes(LocationID.IDNode, false);

            // Each filter receives the finished chain and, with the default addNode, appends its
            // own node, so a filter's path is one node longer than this object's.
            foreach (var filter in _Filter)
                filter.SetLocationNodes(LocationID.IDNode);
        }
        /// <summary>
        /// Returns null unless this object's path is a prefix of the requested one. For example, if
        /// this path has 3 nodes and the request has 4 with the same first 3, the search moves to
        /// the children; with exactly 3 matching nodes it returns this object.
        /// </summary>
        public override object GetLocalObject(CLocationID locationid)
        {
            object retVal = null;

            CLocationID temp = LocationID;
            if (temp.Count <= locationid.Count)
            {
                bool found = true;
                for (ushort i = 0; i < temp.Count; i++)
                {
                    if (!temp.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        found = false;
                        break;
                    }
                }
                if (found)
                {
                    if (locationid.Count > temp.Count)
                    {
                        retVal = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        retVal = this;
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Uses the same prefix match as GetLocalObject. At this object's own level it accepts only
        /// a CBasicMicrophone and copies its values in. A deeper path goes to the children.
        /// </summary>
        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool retVal = false;

            CLocationID temp = LocationID;
            if (temp.Count <= locationid.Count)
            {
                bool found = true;
                for (ushort i = 0; i < temp.Count; i++)
                {
                    if (!temp.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        found = false;
                        break;
                    }
                }
                if (found)
                {
                    if (locationid.Count > temp.Count)
                    {
                        retVal = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CBasicMicrophone)
                        {
                            SetValues((CBasicMicrophone)(obj));
                            retVal = true;
                        }
                    }
                }
            }

            return retVal;
        }
        /// <summary>
        /// Asks the base children first, then the filters in slot order, and returns the first
        /// non-null match.
        /// </summary>
        protected object GetLocalObjectFromChild(CLocationID locationid)
        {
            object retVal = null;

            retVal = base.GetLocalObjectFromChild(locationid);
            if (retVal == null)
            {
                for (int i = 0; i < _Filter.Length; i++)
                {
                    retVal = _Filter[i].GetLocalObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Tries the base children first, then the filters in order, stopping at the first one that
        /// reports success.
        /// </summary>
        protected bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool retVal = false;

            retVal = base.SetLocalObjectToChild(locationid, obj);
            if (!retVal)
            {
                for (int i = 0; i < _Filter.Length; i++)
                {
                    retVal = _Filter[i].SetLocalObject(locationid, obj);
                    if (retVal)
                        break;
                }
            }
            return retVal;
        }
        #endregion

        #region properties
        /// <summary>
        /// Resolves the path first. For this object it answers the three own property IDs and
        /// passes any other ID to the base. For a filter it asks that filter. For anything else, or
        /// an unmatched path, it returns null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object value = null;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CBasicMicrophone)
                {
                    switch (propertyid)
                    {
                        case 0x100A3:
                            value = PhantomPowerEnable;
                            break;
                        case 0x100A4:
                            value = SpeechLevelEnable;
                            break;
                        case 0x100A5:
                            value = CoarseGain;
                            break;
                        default:
                            value = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
                else
                {
                    if (obj is CFilter)
                    {
                        value = ((CFilter)(obj)).GetValue(locationid, propertyid);
                    }
                }
            }
            return value;
        }
        /// <summary>
        /// A recognised property ID returns true even when the setter rejected the converted byte.
        /// Convert.ToByte throws on values outside 0–255 or non-numeric strings, and these
        /// exceptions are not caught here. A null value converts to 0.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retVal = false;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CBasicMicrophone)
                {
                    switch (propertyid)
                    {
                        case 0x100A3:
                            PhantomPowerEnable = Convert.ToByte(value);
                            retVal = true;
                            break;
                        case 0x100A4:
                            SpeechLevelEnable = Convert.ToByte(value);
                            retVal = true;
                            break;
                        case 0x100A5:
                            CoarseGain = Convert.ToByte(value);
                            retVal = true;
                            break;
                        default:
                            retVal = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    if (obj is CFilter)
                    {
                        retVal = ((CFilter)obj).SetValue(locationid, propertyid, value);
                    }
                    else
                    {
                        // Objects that are neither this type nor a filter, such as base children,
                        // are handled by the base implementation.
                        retVal = base.SetValue(locationid, propertyid, value);
                    }
                }
            }
            return retVal;
        }
        #endregion

        /// <summary>
        /// Accepts bytes from Off to Toggle. With an increment of 1 the step test never fails, so
        /// this is effectively a range check, and Toggle is named explicitly as allowed.
        /// </summary>
        protected bool IsValidPhantomPowerEnable(byte phantompowerenable)
        {
            bool retVal = true;

            if (phantompowerenable < (byte)Constants.EToggle.Off || phantompowerenable > (byte)Constants.EToggle.Toggle)
            {
                retVal = false;
            }
            else if (((phantompowerenable - (byte)Constants.EToggle.Off) % PhantomPowerEnable_Increment != 0) && (phantompowerenable != (byte)Constants.EToggle.Toggle))
            {
                retVal = false;
            }
            return retVal;
        }
        protected bool IsValidSpeechLevelEnable(byte speechlevelenable)
        {
            bool retVal = true;

            if (speechlevelenable < (byte)Constants.EToggle.Off || speechlevelenable > (byte)Constants.EToggle.Toggle)
            {
                retVal = false;
            }
            else if (((speechlevelenable - (byte)Constants.EToggle.Off) % SpeechLevelEnable_Increment != 0) && (speechlevelenable != (byte)Constants.EToggle.Toggle))
            {
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// A range check followed by a step check from Min. For example, 35 passes because 35 % 7
        /// is 0, 36 fails because 36 % 7 is 1, and Max is always allowed even if it were off-step.
        /// </summary>
        protected bool IsValidCoarseGain(byte coarsegain)
        {
            bool retVal = true;

            if (coarsegain < CoarseGain_Min || coarsegain > CoarseGain_Max)
            {
                retVal = false;
            }
            else if (((coarsegain - CoarseGain_Min) % CoarseGain_Increment != 0) && (coarsegain != CoarseGain_Max))
            {
                retVal = false;
            }
            return retVal;
        }
        #endregion
    }
}
