/*
 * Holds a preset: the base CConfig data plus five lists of CIDList entries (device resources,
 * gating groups, GPIO, logical components, timers), and converts it to and from a byte payload in
 * one fixed order. GetPayloadData writes the base payload, then each list as a 4-byte count
 * followed by its children's payloads; SetPayloadData reads them back in the same order, so the
 * two must change together. Each list array has a count field that the setters keep equal to its
 * length, and that count is what is written. SetLocationNodes gives the preset a location path and
 * passes it to every child. GetLocalObject, SetLocalObject, GetValue and SetValue match that path
 * to reach this preset or one of its children.
 */
namespace RmrProtocol
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;

    #endregion Using Directives

    public class CPreset : CConfig, IPreset, IConfig, INotifyPropertyChanged
    {
        //-----------------------------------------------------------------
        // Fields
        //-----------------------------------------------------------------
        #region Fields

        private CIDList[] _DeviceResourceIDs;
        /// <summary>
        /// Each list array has a count field beside it. GetPayloadData writes that count ahead of
        /// the list, so it must equal the array's length; the property setters and SetPayloadData
        /// keep the two in step.
        /// </summary>
        private uint _DeviceResourceIDsCount;
        private CIDList[] _GatingGroupIDs;
        private uint _GatingGroupIDsCount;
        private CIDList[] _GPIOIDs;
        private uint _GPIOIDsCount;
        private CIDList[] _LogicalComponentIDs;
        private uint _LogicalComponentIDsCount;
        private CIDList[] _TimerIDs;
        private uint _TimerIDsCount;
        #endregion Fields

        //-----------------------------------------------------------------
        // Constructor/Destructor
        //-----------------------------------------------------------------
        #region Constructor

        public CPreset()
        {
            // Every list starts as an empty array rather than null, so Equals, GetPayloadData and
            // the child searches can read Length before anything is assigned.
            _DeviceResourceIDsCount = 0;
            _DeviceResourceIDs = new CIDList[_DeviceResourceIDsCount];
            _GatingGroupIDsCount = 0;
            _GatingGroupIDs = new CIDList[_GatingGroupIDsCount];
            _GPIOIDsCount = 0;
            _GPIOIDs = new CIDList[_GPIOIDsCount];
            _LogicalComponentIDsCount = 0;
            _LogicalComponentIDs = new CIDList[_LogicalComponentIDsCount];
            _TimerIDsCount = 0;
            _TimerIDs = new CIDList[_TimerIDsCount];

            // SetDefaultValues is virtual, so a subclass override runs here before the subclass's
            // own constructor body.
            SetDefaultValues();
        }

        public CPreset(CPreset preset)
            : this()
        {
            // The chained this() builds a default preset first. SetValues then overwrites the base
            // data and points each list at the source's arrays, so both presets hold the same
            // array objects and CIDList elements.
            SetValues(preset);
        }

        ~CPreset()
        { }
        #endregion Constructor

        //-----------------------------------------------------------------
        // Properties
        //-----------------------------------------------------------------
        #region Properties
        public CIDList[] DeviceResourceIDs
        {
            get { return _DeviceResourceIDs; }
            set
            {
                _DeviceResourceIDs = value;
                // Keeping the count in step matters because GetPayloadData writes this count ahead
                // of the entries it serialises from the array. A null value throws here when
                // Length is read.
                _DeviceResourceIDsCount = (uint)value.Length;
            }
        }
        public CIDList[] GatingGroupIDs
        {
            get { return _GatingGroupIDs; }
            set
            {
                _GatingGroupIDs = value;
                // Same count rule as DeviceResourceIDs.
                _GatingGroupIDsCount = (uint)value.Length;
            }
        }
        public CIDList[] GPIOIDs
        {
            get { return _GPIOIDs; }
            set
            {
                _GPIOIDs = value;
                _GPIOIDsCount = (uint)value.Length;
            }
        }
        public CIDList[] LogicalComponentIDs
        {
            get { return _LogicalComponentIDs; }
            set
            {
                _LogicalComponentIDs = value;
                _LogicalComponentIDsCount = (uint)value.Length;
            }
        }
        public CIDList[] TimerIDs
        {
            get { return _TimerIDs; }
            set
            {
                _TimerIDs = value;
                _TimerIDsCount = (uint)value.Length;
            }
        }


        #endregion Properties

        //-----------------------------------------------------------------
        // Methods
        //-----------------------------------------------------------------
        #region Methods

        public override void SetDefaultValues()
        {
            // Base defaults come first. Each list is then replaced through its property, so count
            // and array stay paired.
            base.SetDefaultValues();

            _DeviceResourceIDsCount = 0;
            DeviceResourceIDs = new CIDList[_DeviceResourceIDsCount];
            // While the count is zero this loop has no iterations. With a count of 3, the slots
            // would get new CIDList entries with IDs 0, 1 and 2, each numbered by its index.
            for (int i = 0; i < _DeviceResourceIDs.Length; ++i)
            {
                DeviceResourceIDs[i] = new CIDList();
                DeviceResourceIDs[i].ID = (uint)i;
            }
            _GatingGroupIDsCount = 0;
            GatingGroupIDs = new CIDList[_GatingGroupIDsCount];
            for (int i = 0; i < _GatingGroupIDs.Length; ++i)
            {
                GatingGroupIDs[i] = new CIDList();
                GatingGroupIDs[i].ID = (uint)i;
            }
            _GPIOIDsCount = 0;
            GPIOIDs = new CIDList[_GPIOIDsCount];
            for (int i = 0; i < _GPIOIDs.Length; ++i)
            {
                GPIOIDs[i] = new CIDList();
                GPIOIDs[i].ID = (uint)i;
            }
            _LogicalComponentIDsCount = 0;
            LogicalComponentIDs = new CIDList[_LogicalComponentIDsCount];
            for (int i = 0; i < _LogicalComponentIDs.Length; ++i)
            {
                LogicalComponentIDs[i] = new CIDList();
                LogicalComponentIDs[i].ID = (uint)i;
            }
            _TimerIDsCount = 0;
            TimerIDs = new CIDList[_TimerIDsCount];
            for (int i = 0; i < _TimerIDs.Length; ++i)
            {
                TimerIDs[i] = new CIDList();
                TimerIDs[i].ID = (uint)i;
            }
        }

        public void SetValues(CPreset preset)
        {
            // Base fields are copied first. The list assignments go through the setters, so each
            // count follows the source array's length.
            base.SetValues(preset);

            // Arrays are reference types, so this preset and the source now hold the very same
            // arrays, and a later change to an element is seen through both.
            DeviceResourceIDs = preset.DeviceResourceIDs;
            GatingGroupIDs = preset.GatingGroupIDs;
            GPIOIDs = preset.GPIOIDs;
            LogicalComponentIDs = preset.LogicalComponentIDs;
            TimerIDs = preset.TimerIDs;
        }

        public override bool Equals(object other)
        {
            // The type test comes first and && stops early, so the casts never run on a
            // non-CPreset. Lists compare by length and then element by element in order, so the
            // same entries in a different order are not equal.
            return (
                    (other is CPreset) &&
                    base.Equals(other) &&
                    DeviceResourceIDsEquals(((CPreset)other)._DeviceResourceIDs) &&
                    GatingGroupIDsEquals(((CPreset)other)._GatingGroupIDs) &&
                    GPIOIDsEquals(((CPreset)other)._GPIOIDs) &&
                    LogicalComponentIDsEquals(((CPreset)other)._LogicalComponentIDs) &&
                    TimerIDsEquals(((CPreset)other)._TimerIDs)
            );
        }
        public override int GetHashCode()
        {
            // Only base data feeds the hash, so presets that differ only in their ID lists get the
            // same hash.
            return base.GetHashCode();
        }
        public override bool IsValid()
        {
            // Validity is decided by base data alone; the ID lists are not checked here.
            return (base.IsValid());
        }
        public override bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal = true;
            // The header is set up before the try, so even on failure the caller gets an
            // initialised payload of type Preset along with a false result.
            C1Packet.InitPayload(out payload, (uint)Constants.EPayloadType.Preset, 1);
            try
            {
                C1Packet.SPayload baseConfigPayloadData;
                // The base and every child are serialised first, so all lengths are known before
                // the single output buffer is allocated.
                base.GetPayloadData(out baseConfigPayloadData);
                uint size = 0;
                // There is one payload slot per entry, sized by the array length. The count field
                // written later must agree with it.
                C1Packet.SPayload[] deviceResourcePayloadData = new C1Packet.SPayload[_DeviceResourceIDs.Length];
                for (int i = 0; i < _DeviceResourceIDs.Length; ++i)
                {
                    _DeviceResourceIDs[i].GetPayloadData(out deviceResourcePayloadData[i]);
                    // size sums Header.PayloadLength over the children of all five lists.
                    size += deviceResourcePayloadData[i].Header.PayloadLength;
                }
                C1Packet.SPayload[] gatingGroupPayloadData = new C1Packet.SPayload[_GatingGroupIDs.Length];
                for (int i = 0; i < _GatingGroupIDs.Length; ++i)
                {
                    _GatingGroupIDs[i].GetPayloadData(out gatingGroupPayloadData[i]);
                    size += gatingGroupPayloadData[i].Header.PayloadLength;
                }
                C1Packet.SPayload[] gPIOPayloadData = new C1Packet.SPayload[_GPIOIDs.Length];
                for (int i = 0; i < _GPIOIDs.Length; ++i)
                {
                    _GPIOIDs[i].GetPayloadData(out gPIOPayloadData[i]);
                    size += gPIOPayloadData[i].Header.PayloadLength;
                }
                C1Packet.SPayload[] logicalComponentPayloadData = new C1Packet.SPayload[_LogicalComponentIDs.Length];
                for (int i = 0; i < _LogicalComponentIDs.Length; ++i)
                {
                    _LogicalComponentIDs[i].GetPayloadData(out logicalComponentPayloadData[i]);
                    size += logicalComponentPayloadData[i].Header.PayloadLength;
                }
                C1Packet.SPayload[] timerPayloadData = new C1Packet.SPayload[_TimerIDs.Length];
                for (int i = 0; i < _TimerIDs.Length; ++i)
                {
                    _TimerIDs[i].GetPayloadData(out timerPayloadData[i]);
                    size += timerPayloadData[i].Header.PayloadLength;
                }
                uint j = 0;
                // For example, a 30-byte base payload, two device resources of 12 bytes each and
                // four empty lists give 30 + 5 * 4 + 24 = 74 bytes.
                uint payloadLength =
                    (
                        baseConfigPayloadData.Header.PayloadLength +
                        4 + // _DeviceResourceIDsCount
                        4 + // _GatingGroupIDsCount
                        4 + // _GPIOIDsCount
                        4 + // _LogicalComponentIDsCount
                        4 + // _TimerIDsCount
                        size);

                payload.Payload = new byte[payloadLength];
                // j is the write offset. Each copy advances it by the length just counted, so
                // after the last list it has added up to payloadLength.
                C1Packet.PayloadToByteArray(baseConfigPayloadData).CopyTo(payload.Payload, j); j += baseConfigPayloadData.Header.PayloadLength;
                // Each list is written as its 4-byte count in the machine's byte order
                // (BitConverter), followed by its children's payloads. The section order (base,
                // device resources, gating groups, GPIO, logical components, timers) must match
                // SetPayloadData.
                BitConverter.GetBytes(_DeviceResourceIDsCount).CopyTo(payload.Payload, j); j += 4;
                for (int i = 0; i < deviceResourcePayloadData.Length; ++i)
                {
                    C1Packet.PayloadToByteArray(deviceResourcePayloadData[i]).CopyTo(payload.Payload, j); j += deviceResourcePayloadData[i].Header.PayloadLength;
                }
                BitConverter.GetBytes(_GatingGroupIDsCount).CopyTo(payload.Payload, j); j += 4;
                for (int i = 0; i < gatingGroupPayloadData.Length; ++i)
                {
                    C1Packet.PayloadToByteArray(gatingGroupPayloadData[i]).CopyTo(payload.Payload, j); j += gatingGroupPayloadData[i].Header.PayloadLength;
                }
                BitConverter.GetBytes(_GPIOIDsCount).CopyTo(payload.Payload, j); j += 4;
                for (int i = 0; i < gPIOPayloadData.Length; ++i)
                {
                    C1Packet.PayloadToByteArray(gPIOPayloadData[i]).CopyTo(payload.Payload, j); j += gPIOPayloadData[i].Header.PayloadLength;
                }
                BitConverter.GetBytes(_LogicalComponentIDsCount).CopyTo(payload.Payload, j); j += 4;
                for (int i = 0; i < logicalComponentPayloadData.Length; ++i)
                {
                    C1Packet.PayloadToByteArray(logicalComponentPayloadData[i]).CopyTo(payload.Payload, j); j += logicalComponentPayloadData[i].Header.PayloadLength;
                }
                BitConverter.GetBytes(_TimerIDsCount).CopyTo(payload.Payload, j); j += 4;
                for (int i = 0; i < timerPayloadData.Length; ++i)
                {
                    C1Packet.PayloadToByteArray(timerPayloadData[i]).CopyTo(payload.Payload, j); j += timerPayloadData[i].Header.PayloadLength;
                }
                // This runs only after every body byte is in place, so it sees the finished
                // Payload array.
                C1Packet.CalculatePayloadLength(ref payload);

            }
            catch
            {
                // Any exception, such as a CopyTo past the end of the buffer or a child throwing,
                // becomes a false result instead of propagating.
                retVal = false;
            }


            return (retVal);
        }
        public override bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool retVal = true;

            // Only a Preset-typed payload is decoded; any other type returns false without
            // touching this object.
            if (payload.Header.PayloadType == (uint)Constants.EPayloadType.Preset)
            {
                try
                {
                    // i is the read offset into the body. Every ByteArrayToPayload and
                    // ReadItemCount call advances it, so the sections must be read in exactly the
                    // order GetPayloadData wrote them.
                    uint i = 0;

                    C1Packet.SPayload baseConfigPayloadData = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
                    base.SetPayloadData(baseConfigPayloadData, isCopy);

                    // ReadItemCount throws if the stated count exceeds the bytes left. The catch
                    // below turns that into false before an oversized array is allocated.
                    _DeviceResourceIDsCount = ReadItemCount(payload.Payload, ref i);
                    // Count and array are set together, so a later GetPayloadData writes a
                    // matching count.
                    _DeviceResourceIDs = new CIDList[_DeviceResourceIDsCount];
                    for (int j = 0; j < _DeviceResourceIDsCount; ++j)
                    {
                        C1Packet.SPayload deviceResourcePayloadData = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
                        // A fresh CIDList per slot, filled from the next child payload in the
                        // body.
                        DeviceResourceIDs[j] = new CIDList();
                        // A child that rejects its payload stops this list with a false result,
                        // leaving the later slots null. Decoding still moves on to the next list.
                        if (!DeviceResourceIDs[j].SetPayloadData(deviceResourcePayloadData, isCopy))
                        {
                            retVal = false;
                            break;
                        }
                    }

                    _GatingGroupIDsCount = ReadItemCount(payload.Payload, ref i);
                    // The remaining lists follow the same pattern: count, then array, then one
                    // child payload per entry.
                    _GatingGroupIDs = new CIDList[_GatingGroupIDsCount];
                    for (int j = 0; j < _GatingGroupIDsCount; ++j)
                    {
                        C1Packet.SPayload gatingGroupPayloadData = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
                        GatingGroupIDs[j] = new CIDList();
                        if (!GatingGroupIDs[j].SetPayloadData(gatingGroupPayloadData, isCopy))
                        {
                            retVal = false;
                            break;
                        }
                    }

                    _GPIOIDsCount = ReadItemCount(payload.Payload, ref i);
                    _GPIOIDs = new CIDList[_GPIOIDsCount];
                    for (int j = 0; j < _GPIOIDsCount; ++j)
                    {
                        C1Packet.SPayload gPIOPayloadData = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
                        GPIOIDs[j] = new CIDList();
                        if (!GPIOIDs[j].SetPayloadData(gPIOPayloadData, isCopy))
                        {
                            retVal = false;
                            break;
                        }
                    }

                    _LogicalComponentIDsCount = ReadItemCount(payload.Payload, ref i);
                    _LogicalComponentIDs = new CIDList[_LogicalComponentIDsCount];
                    for (int j = 0; j < _LogicalComponentIDsCount; ++j)
                    {
                        C1Packet.SPayload logicalComponentPayloadData = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
                        LogicalComponentIDs[j] = new CIDList();
                        if (!LogicalComponentIDs[j].SetPayloadData(logicalComponentPayloadData, isCopy))
                        {
                            retVal = false;
                            break;
                        }
                    }

                    _TimerIDsCount = ReadItemCount(payload.Payload, ref i);
                    _TimerIDs = new CIDList[_TimerIDsCount];
                    for (int j = 0; j < _TimerIDsCount; ++j)
                    {
                        C1Packet.SPayload timerPayloadData = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
                        TimerIDs[j] = new CIDList();
                        if (!TimerIDs[j].SetPayloadData(timerPayloadData, isCopy))
                        {
                            retVal = false;
                            break;
                        }
                    }
                }
                catch
                {
                    // An exception, such as reading past the end of the body, gives false. Lists
                    // decoded before it keep their new contents.
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }

            return (retVal);
        }
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // With addNode, the path becomes the given parent nodes plus one node for this preset;
            // a parent path of two nodes gives a three-node path.
            if (addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = this.ID;
                node.Type = (int)Constants.EObjects.Preset;
                CIDNode[] idn = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; ++i)
                {
                    idn[i] = nodes[i];
                }
                // The new node goes last, so the path runs from the root down to this preset.
                idn[idn.Length - 1] = node;
                this.LocationID.VersionNumber = 1;
                // Count is stored as a byte, so a path longer than 255 nodes would wrap.
                this.LocationID.Count = (byte)idn.Length;
                this.LocationID.IDNode = idn;
                C1Packet.SPayload payload;
                // TotalSize is taken from the serialised location ID, so it must be computed after
                // VersionNumber, Count and IDNode are set.
                this.LocationID.GetPayloadData(out payload);
                this.LocationID.TotalSize = payload.Header.PayloadLength;
            }
            // Base gets the finished path with addNode false, so it does not append a second node.
            // Each child then gets this preset's path to build its own on.
            base.SetLocationNodes(this.LocationID.IDNode, false);
            foreach (CIDList resource in _DeviceResourceIDs)
            {
                resource.SetLocationNodes(this.LocationID.IDNode);
            }
            foreach (CIDList resource in _GatingGroupIDs)
            {
                resource.SetLocationNodes(this.LocationID.IDNode);
            }
            foreach (CIDList resource in _GPIOIDs)
            {
                resource.SetLocationNodes(this.LocationID.IDNode);
            }
            foreach (CIDList resource in _LogicalComponentIDs)
            {
                resource.SetLocationNodes(this.LocationID.IDNode);
            }
            foreach (CIDList resource in _TimerIDs)
            {
                resource.SetLocationNodes(this.LocationID.IDNode);
            }
        }

        public override object GetLocalObject(CLocationID locationid)
        {
            object retVal = null;

            // This preset owns a location when its own path is a leading part of the requested
            // one. With its path [A, B]: a request [A, B] returns this; [A, B, C] is searched
            // among children; [A, X, C] or the shorter [A] return null.
            CLocationID myLocationID = this.LocationID;
            if (myLocationID.Count <= locationid.Count)
            {
                bool isMyLocation = true;
                for (ushort i = 0; i < myLocationID.Count; ++i)
                {
                    if (!myLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isMyLocation = false;
                        break;
                    }
                }

                if (isMyLocation)
                {
                    // A longer request points below this preset, so the search continues in base
                    // children and then the five lists.
                    if (locationid.Count > myLocationID.Count)
                    {
                        retVal = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        retVal = this;
                    }
                }
            }

            return (retVal);
        }
        public override bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool retVal = false;

            // This uses the same prefix test as GetLocalObject. On an exact match the object must
            // be a CPreset, whose values are copied in; otherwise false is returned.
            CLocationID myLocationID = this.LocationID;
            if (myLocationID.Count <= locationid.Count)
            {
                bool isMyLocation = true;
                for (ushort i = 0; i < myLocationID.Count; ++i)
                {
                    if (!myLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isMyLocation = false;
                        break;
                    }
                }

                if (isMyLocation)
                {
                    if (locationid.Count > myLocationID.Count)
                    {
                        retVal = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CPreset)
                        {
                            SetValues((CPreset)obj);
                            retVal = true;
                        }
                    }
                }
            }

            return (retVal);
        }

        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object retVal = null;
            // The location is resolved first; if no object sits on that path, null is returned.
            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CPreset)
                {
                    // No preset-specific property ids are handled here, so every id falls through
                    // to base.
                    switch ((Constants.EPropertyId)propertyid)
                    {
                        default:
                            retVal = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
                else
                {
                    // A CIDList found below this preset answers the property itself. A match of
                    // any other type yields null.
                    if (obj is CIDList)
                    {
                        retVal = ((CIDList)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CIDList)
                    {
                        retVal = ((CIDList)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CIDList)
                    {
                        retVal = ((CIDList)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CIDList)
                    {
                        retVal = ((CIDList)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CIDList)
                    {
                        retVal = ((CIDList)obj).GetValue(locationid, propertyid);
                    }
                }
            }

            return (retVal);
        }
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retVal = false;
            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CPreset)
                {
                    switch ((Constants.EPropertyId)propertyid)
                    {
                        default:
                            // For the preset itself the base call does the work, but the reported
                            // result is true whatever base returns.
                            retVal = base.SetValue(locationid, propertyid, value);
                            retVal = true;
                            break;
                    }
                }
                else
                {
                    if (obj is CIDList)
                    {
                        retVal = ((CIDList)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CIDList)
                    {
                        retVal = ((CIDList)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CIDList)
                    {
                        retVal = ((CIDList)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CIDList)
                    {
                        retVal = ((CIDList)obj).SetValue(locationid, propertyid, value);
                    }
                    // Objects on the path that are neither this preset nor a CIDList are handed to
                    // base.SetValue.
                    if (obj is CIDList)
                    {
                        retVal = ((CIDList)obj).SetValue(locationid, propertyid, value);
                    }
                    else
                    {
                        retVal = base.SetValue(locationid, propertyid, value);
                    }
                }
            }

            return (retVal);
        }

        /// <summary>
        /// Rebuilds the array from the count field, which must be set first; every slot gets a new
        /// default CIDList.
        /// </summary>
        private void SetDeviceResourceIDsArray()
        {
            _DeviceResourceIDs = new CIDList[_DeviceResourceIDsCount];
            for (int i = 0; i < _DeviceResourceIDsCount; ++i)
            {
                _DeviceResourceIDs[i] = new CIDList();
            }
        }
        private void SetGatingGroupIDsArray()
        {
            _GatingGroupIDs = new CIDList[_GatingGroupIDsCount];
            for (int i = 0; i < _GatingGroupIDsCount; ++i)
            {
                _GatingGroupIDs[i] = new CIDList();
            }
        }
        private void SetGPIOIDsArray()
        {
            _GPIOIDs = new CIDList[_GPIOIDsCount];
            for (int i = 0; i < _GPIOIDsCount; ++i)
            {
                _GPIOIDs[i] = new CIDList();
            }
        }
        private void SetLogicalComponentIDsArray()
        {
            _LogicalComponentIDs = new CIDList[_LogicalComponentIDsCount];
            for (int i = 0; i < _LogicalComponentIDsCount; ++i)
            {
                _LogicalComponentIDs[i] = new CIDList();
            }
        }
        private void SetTimerIDsArray()
        {
            _TimerIDs = new CIDList[_TimerIDsCount];
            for (int i = 0; i < _TimerIDsCount; ++i)
            {
                _TimerIDs[i] = new CIDList();
            }
        }
        /// <summary>
        /// A different length returns false at once. Otherwise elements are compared in order and
        /// the first mismatch stops the loop, so two empty arrays are equal. A null argument throws
        /// when its Length is read.
        /// </summary>
        public bool DeviceResourceIDsEquals(CIDList[] other)
        {
            bool retVal = true;
            if (other.Length != _DeviceResourceIDs.Length) { return false; }
            for (int i = 0; i < other.Length; ++i)
            {
                retVal = _DeviceResourceIDs[i].Equals(other[i]);
                if (!retVal) { break; }
            }

            return (retVal);
        }
        public bool GatingGroupIDsEquals(CIDList[] other)
        {
            bool retVal = true;
            if (other.Length != _GatingGroupIDs.Length) { return false; }
            for (int i = 0; i < other.Length; ++i)
            {
                retVal = _GatingGroupIDs[i].Equals(other[i]);
                if (!retVal) { break; }
            }

            return (retVal);
        }
        public bool GPIOIDsEquals(CIDList[] other)
        {
            bool retVal = true;
            if (other.Length != _GPIOIDs.Length) { return false; }
            for (int i = 0; i < other.Length; ++i)
            {
                retVal = _GPIOIDs[i].Equals(other[i]);
                if (!retVal) { break; }
            }

            return (retVal);
        }
        public bool LogicalComponentIDsEquals(CIDList[] other)
        {
            bool retVal = true;
            if (other.Length != _LogicalComponentIDs.Length) { return false; }
            for (int i = 0; i < other.Length; ++i)
            {
                retVal = _LogicalComponentIDs[i].Equals(other[i]);
                if (!retVal) { break; }
            }

            return (retVal);
        }
        public bool TimerIDsEquals(CIDList[] other)
        {
            bool retVal = true;
            if (other.Length != _TimerIDs.Length) { return false; }
            for (int i = 0; i < other.Length; ++i)
            {
                retVal = _TimerIDs[i].Equals(other[i]);
                if (!retVal) { break; }
            }

            return (retVal);
        }

        #endregion Methods

        #region Helper Methods

        /// <summary>
        /// Reads a 4-byte count at offset and moves offset past it. The count is checked against
        /// the bytes left, so each entry must have at least one byte. With a 20-byte body and
        /// offset 0, offset becomes 4 and 16 bytes remain: 16 passes and 17 throws. data.Length -
        /// offset is computed as long, so an offset past the end gives a negative bound and also
        /// throws.
        /// </summary>
        private static uint ReadItemCount(byte[] data, ref uint offset)
        {
            uint count = BitConverter.ToUInt32(data, (int)offset); offset += 4;
            if (count > data.Length - offset)
            {
                throw new ArgumentOutOfRangeException("data");
            }
            return count;
        }

        /// <summary>
        /// Searches base children first, then the lists in the fixed order device resources, gating
        /// groups, GPIO, logical components, timers. The first non-null answer wins, and later
        /// lists are not asked.
        /// </summary>
        protected object GetLocalObjectFromChild(CLocationID locationid)
        {
            object retVal = null;

            retVal = base.GetLocalObjectFromChild(locationid);

            if (retVal == null)
            {
                for (int i = 0; i < _DeviceResourceIDs.Length; ++i)
                {
                    retVal = _DeviceResourceIDs[i].GetLocalObject(locationid);
                    // The first child that claims the location ends this list's scan.
                    if (retVal != null) { break; }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _GatingGroupIDs.Length; ++i)
                {
                    retVal = _GatingGroupIDs[i].GetLocalObject(locationid);
                    if (retVal != null) { break; }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _GPIOIDs.Length; ++i)
                {
                    retVal = _GPIOIDs[i].GetLocalObject(locationid);
                    if (retVal != null) { break; }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _LogicalComponentIDs.Length; ++i)
                {
                    retVal = _LogicalComponentIDs[i].GetLocalObject(locationid);
                    if (retVal != null) { break; }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _TimerIDs.Length; ++i)
                {
                    retVal = _TimerIDs[i].GetLocalObject(locationid);
                    if (retVal != null) { break; }
                }
            }

            return (retVal);
        }

        /// <summary>
        /// Uses the same order as GetLocalObjectFromChild. The first child that accepts the object
        /// ends the search, and false means none did.
        /// </summary>
        protected bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool retVal = false;

            retVal = base.SetLocalObjectToChild(locationid, obj);

            if (!retVal)
            {
                for (int i = 0; i < _DeviceResourceIDs.Length; ++i)
                {
                    retVal = _DeviceResourceIDs[i].SetLocalObject(locationid, obj);
                    if (retVal) { break; }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _GatingGroupIDs.Length; ++i)
                {
                    retVal = _GatingGroupIDs[i].SetLocalObject(locationid, obj);
                    if (retVal) { break; }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _GPIOIDs.Length; ++i)
                {
                    retVal = _GPIOIDs[i].SetLocalObject(locationid, obj);
                    if (retVal) { break; }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _LogicalComponentIDs.Length; ++i)
                {
                    retVal = _LogicalComponentIDs[i].SetLocalObject(locationid, obj);
                    if (retVal) { break; }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _TimerIDs.Length; ++i)
                {
                    retVal = _TimerIDs[i].SetLocalObject(locationid, obj);
                    if (retVal) { break; }
                }
            }

            return (retVal);
        }
        #endregion Helper Methods

    }
}
