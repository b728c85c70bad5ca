/*
 * Holds one gating group's settings (four byte-wide mic and mode values plus a group ID), its
 * location path, and a list of mic ID entries, and converts them to and from a protocol payload.
 * Every scalar write goes through a validating property setter, which raises PropertyChanged only
 * when the value is accepted; the deserializer and the property-ID based SetValue use these same
 * setters. SetLocationNodes builds this group's location path from the parent's path and pushes it
 * down to the mic entries. GetLocalObject, SetLocalObject, GetValue and SetValue then route
 * requests by prefix-matching that path, handling them here or passing them to the mic entries.
 */
using System;
using System.Runtime.InteropServices;

using System.ComponentModel;

namespace RmrProtocol
{
    //implements IGatingGroupProps
    public class CGatingGroupProps : IGatingGroupProps, INotifyPropertyChanged
    {
        //implements IGatingGroupProps
        #region Public Methods

        //~CGatingGroupPropsClass constructor
        public CGatingGroupProps()
        {
            // Field initializers have already created the settings struct and the location object,
            // so SetDefaultValues can reset LocationID in place. The mic array starts empty, with
            // its count kept in step.
            _MicIDsCount = 0;
            _MicIDs = new CIDList[_MicIDsCount];
            SetDefaultValues();
        }

        //~CGatingGroupPropsClass constructor
        public CGatingGroupProps(CGatingGroupProps gatinggroupprops)
            : this()
        {
            // SetValues copies the scalars through the setters but takes LocationID and MicIDs by
            // reference, so the new object shares those with the source.
            SetValues(gatinggroupprops);
        }

        //~CGatingGroupPropsClass destructor
        ~CGatingGroupProps()
        {
        }

        //Property setter and getter
        //LastMic
        public byte LastMic
        {
            get { return _GatingGroupProps.LastMic; }
            set 
            {
                // A value that fails validation is dropped without notice: the old value stays and
                // no PropertyChanged event is raised. The other validated setters follow the same
                // pattern.
                if (IsValidLastMic(value))
                {
                    _GatingGroupProps.LastMic = value;
                    OnPropertyChanged("LastMic");
                }
            }
        }

        //MaxMics
        public byte MaxMics
        {
            get { return _GatingGroupProps.MaxMics; }
            set 
            {
                if (IsValidMaxMics(value))
                {
                    _GatingGroupProps.MaxMics = value;
                    OnPropertyChanged("MaxMics");
                }
            }
        }

        //GatingGroupMode
        public byte GatingGroupMode
        {
            get { return _GatingGroupProps.GatingGroupMode; }
            set 
            {
                if (IsValidGatingGroupMode(value))
                {
                    _GatingGroupProps.GatingGroupMode = value;
                    OnPropertyChanged("GatingGroupMode");
                }
            }
        }

        //FirstMicPriorityEnable
        public byte FirstMicPriorityEnable
        {
            get { return _GatingGroupProps.FirstMicPriorityEnable; }
            set 
            {
                // A value of 2 flips the stored flag instead of being stored. Stored 0 becomes 1
                // and stored 1 becomes 0. Together with the 0..2 range check, this keeps the
                // stored value at 0 or 1.
                if (IsValidFirstMicPriorityEnable(value))
                {
                    // for backwards compatibility, toggle
                    if (value == 2)
                    {
                        // toggle. 
                        if (_GatingGroupProps.FirstMicPriorityEnable == 0)
                            _GatingGroupProps.FirstMicPriorityEnable += 1;
                        else
                            _GatingGroupProps.FirstMicPriorityEnable -= 1;
                    }
                    else
                    {
                        _GatingGroupProps.FirstMicPriorityEnable = value;
                    }
                    // The event is raised for a toggle as well as for a direct 0 or 1.
                    OnPropertyChanged("FirstMicPriorityEnable");
                }
            }
        }

        //GatingGroupID
        public uint GatingGroupID
        {
            get { return _GatingGroupProps.GatingGroupID; }
            set 
            {
                if (IsValidGatingGroupID(value))
                {
                    _GatingGroupProps.GatingGroupID = value;
                    OnPropertyChanged("GatingGroupID");
                }
            }
        }

        //LocationID
        public CLocationID LocationID
        {
            get { return _LocationID; }
            // There is no validation and no event here; the new object becomes the one used for
            // serialization, path matching and SetLocationNodes.
            set { _LocationID = value; }
        }

        //MicIDs
        public CIDList[] MicIDs
        {
            get { return _MicIDs; }
            set
            {
                // Resetting the count from the array length keeps _MicIDsCount equal to the number
                // of entries, so the count GetPayloadData writes matches the entries it writes
                // after it.
                _MicIDs = value;
                _MicIDsCount = (uint)value.Length;
            }
        }


        //Static Methods
        //Range property access
        //LastMic_Max
        public static byte LastMic_Max
        {
            // Each property has a set of static descriptors: Max, Min, Default, Increment,
            // Precision, ReadOnly, ArrayCount, Description and PropertyID. The IsValid helpers
            // check the same Max and Min bounds.
            get { return 255; }
        }

        //LastMic_Min
        public static byte LastMic_Min
        {
            get { return 0; }
        }

        //LastMic_Default
        public static byte LastMic_Default
        {
            get { return 0; }
        }

        //LastMic_Increment
        public static byte LastMic_Increment
        {
            get { return 1; }
        }

        //LastMic_Precision
        public static byte LastMic_Precision
        {
            get { return 1; }
        }

        //LastMic_ReadOnly
        public static bool LastMic_ReadOnly
        {
            get { return false; }
        }

        //LastMic_ArrayCount
        public static uint LastMic_ArrayCount
        {
            get { return 0; }
        }

        //LastMic_Description
        public static string LastMic_Description
        {
            get { return "LastMic selects last Mic on mode"; }
        }

        //LastMic_PropertyID
        public static uint LastMic_PropertyID
        {
            get { return 124; }
        }

        //MaxMics_Max
        public static byte MaxMics_Max
        {
            get { return 255; }
        }

        //MaxMics_Min
        public static byte MaxMics_Min
        {
            get { return 0; }
        }

        //MaxMics_Default
        public static byte MaxMics_Default
        {
            get { return 4; }
        }

        //MaxMics_Increment
        public static byte MaxMics_Increment
        {
            get { return 1; }
        }

        //MaxMics_Precision
        public static byte MaxMics_Precision
        {
            get { return 1; }
        }

        //MaxMics_ReadOnly
        public static bool MaxMics_ReadOnly
        {
            get { return false; }
        }

        //MaxMics_ArrayCount
        public static uint MaxMics_ArrayCount
        {
            get { return 0; }
        }

        //MaxMics_Description
        public static string MaxMics_Description
        {
            get { return "MaxMics selects the maximum number of microphones"; }
        }

        //MaxMics_PropertyID
        public static uint MaxMics_PropertyID
        {
            get { return 125; }
        }

        //GatingGroupMode_Max
        public static byte GatingGroupMode_Max
        {
            get { return 255; }
        }

        //GatingGroupMode_Min
        public static byte GatingGroupMode_Min
        {
            get { return 0; }
        }

        //GatingGroupMode_Default
        public static byte GatingGroupMode_Default
        {
            get { return 0; }
        }

        //GatingGroupMode_Increment
        public static byte GatingGroupMode_Increment
        {
            get { return 1; }
        }

        //GatingGroupMode_Precision
        public static byte GatingGroupMode_Precision
        {
            get { return 1; }
        }

        //GatingGroupMode_ReadOnly
        public static bool GatingGroupMode_ReadOnly
        {
            get { return false; }
        }

        //GatingGroupMode_ArrayCount
        public static uint GatingGroupMode_ArrayCount
        {
            get { return 0; }
        }

        //GatingGroupMode_Description
        public static string GatingGroupMode_Description
        {
            get { return "GatingGroupMode selects the setting of gating mode. 0 = Auto, 1 = Manual On, 2 = Manual Off"; }
        }

        //GatingGroupMode_PropertyID
        public static uint GatingGroupMode_PropertyID
        {
            get { return 126; }
        }

        //FirstMicPriorityEnable_Max
        public static byte FirstMicPriorityEnable_Max
        {
            // The upper bound of 2 admits the toggle value handled in the FirstMicPriorityEnable
            // setter.
            get { return 2; }
        }

        //FirstMicPriorityEnable_Min
        public static byte FirstMicPriorityEnable_Min
        {
            get { return 0; }
        }

        //FirstMicPriorityEnable_Default
        public static byte FirstMicPriorityEnable_Default
        {
            get { return 0; }
        }

        //FirstMicPriorityEnable_Increment
        public static byte FirstMicPriorityEnable_Increment
        {
            get { return 1; }
        }

        //FirstMicPriorityEnable_Precision
        public static byte FirstMicPriorityEnable_Precision
        {
            get { return 1; }
        }

        //FirstMicPriorityEnable_ReadOnly
        public static bool FirstMicPriorityEnable_ReadOnly
        {
            get { return false; }
        }

        //FirstMicPriorityEnable_ArrayCount
        public static uint FirstMicPriorityEnable_ArrayCount
        {
            get { return 0; }
        }

        //FirstMicPriorityEnable_Description
        public static string FirstMicPriorityEnable_Description
        {
            get { return "FirstMicPriorityEnable will turn on or off the first mic priority. 0 = off, 1 = on, 2 = toggle (used in commands only)."; }
        }

        //FirstMicPriorityEnable_PropertyID
        public static uint FirstMicPriorityEnable_PropertyID
        {
            get { return 65690; }
        }

        //GatingGroupID_Max
        public static uint GatingGroupID_Max
        {
            // IsValidGatingGroupID rejects any ID above this bound.
            get { return 0xFFFFFF00; }
        }

        //GatingGroupID_Min
        public static uint GatingGroupID_Min
        {
            get { return 0x00000000; }
        }

        //GatingGroupID_Default
        public static uint GatingGroupID_Default
        {
            get { return 0; }
        }

        //GatingGroupID_Increment
        public static uint GatingGroupID_Increment
        {
            get { return 1; }
        }

        //GatingGroupID_Precision
        public static byte GatingGroupID_Precision
        {
            get { return 1; }
        }

        //GatingGroupID_ReadOnly
        public static bool GatingGroupID_ReadOnly
        {
            get { return false; }
        }

        //GatingGroupID_ArrayCount
        public static uint GatingGroupID_ArrayCount
        {
            get { return 0; }
        }

        //GatingGroupID_Description
        public static string GatingGroupID_Description
        {
            get { return "ID of the Gating Group this object represents"; }
        }

        //GatingGroupID_PropertyID
        public static uint GatingGroupID_PropertyID
        {
            get { return 65691; }
        }

        //Functions
        //SetDefaultValues
        public virtual void SetDefaultValues()
        {
            // Defaults go through the setters, so each raises PropertyChanged, and they match the
            // _Default descriptors. The method is virtual and is also called from the constructor.
            LastMic = 0;
            MaxMics = 4;
            GatingGroupMode = 0;
            FirstMicPriorityEnable = 0;
            GatingGroupID = 0;
            // The existing location object is reset in place, so any holder that shares it sees
            // the reset.
            LocationID.SetDefaultValues();
            _MicIDsCount = 0;
            MicIDs = new CIDList[_MicIDsCount];
            // The array was just made with a count of zero, so this loop runs no iterations. With
            // a nonzero count, each entry would be created with its index as its ID.
            for (int iter = 0; iter < _MicIDs.Length; iter++)
            {
                MicIDs[iter] = new CIDList();
                MicIDs[iter].ID = (uint)iter;
            }
        }

        //SetValues
        public void SetValues(CGatingGroupProps gatinggroupprops)
        {
            // The source's FirstMicPriorityEnable is always 0 or 1, so copying it through the
            // setter stores it directly and never toggles.
            LastMic = gatinggroupprops.LastMic;
            MaxMics = gatinggroupprops.MaxMics;
            GatingGroupMode = gatinggroupprops.GatingGroupMode;
            FirstMicPriorityEnable = gatinggroupprops.FirstMicPriorityEnable;
            GatingGroupID = gatinggroupprops.GatingGroupID;
            // Both assignments copy references, not contents, so later changes to the location or
            // the mic entries show up in both objects.
            LocationID = gatinggroupprops.LocationID;
            MicIDs = gatinggroupprops.MicIDs;
        }

        //Equals
        public override bool Equals(object other)
        {
            // Two objects are equal when all five scalar fields match, the locations are equal by
            // CLocationID.Equals, and the mic arrays have the same length with pairwise equal
            // entries.
            return other is CGatingGroupProps &&
                _GatingGroupProps.LastMic == ((CGatingGroupProps)other)._GatingGroupProps.LastMic && 
                _GatingGroupProps.MaxMics == ((CGatingGroupProps)other)._GatingGroupProps.MaxMics && 
                _GatingGroupProps.GatingGroupMode == ((CGatingGroupProps)other)._GatingGroupProps.GatingGroupMode && 
                _GatingGroupProps.FirstMicPriorityEnable == ((CGatingGroupProps)other)._GatingGroupProps.FirstMicPriorityEnable && 
                _GatingGroupProps.GatingGroupID == ((CGatingGroupProps)other)._GatingGroupProps.GatingGroupID && 
                _LocationID.Equals(((CGatingGroupProps)other)._LocationID) &&
                MicIDsEquals(((CGatingGroupProps)other)._MicIDs);
        }
        
        //GetHashCode
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        //Valid
        public virtual bool IsValid()
        {
            // Only the five scalar fields are checked here; the location and the mic entries are
            // not validated.
            return (IsValidLastMic(_GatingGroupProps.LastMic) && 
                    IsValidMaxMics(_GatingGroupProps.MaxMics) && 
                    IsValidGatingGroupMode(_GatingGroupProps.GatingGroupMode) && 
                    IsValidFirstMicPriorityEnable(_GatingGroupProps.FirstMicPriorityEnable) && 
                    IsValidGatingGroupID(_GatingGroupProps.GatingGroupID));
        }

        //GetPayloadData
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            //sets the unused fields to 0
            C1Packet.InitPayload(out payload, (uint)Constants.EPayloadType.GatingGroupProps, 1);
            try
            {
                C1Packet.SPayload local_LocationID;
                _LocationID.GetPayloadData(out local_LocationID);
                uint size_MicIDs = 0;
                // Each mic entry is serialized first so that the total buffer size is known before
                // any bytes are written.
                C1Packet.SPayload[] payload_MicIDs = new C1Packet.SPayload[_MicIDs.Length];
                for (int iter = 0; iter < _MicIDs.Length; iter++)
                {
                    _MicIDs[iter].GetPayloadData(out payload_MicIDs[iter]);
                    size_MicIDs += (payload_MicIDs[iter].Header.PayloadLength);
                }
                uint count = 0;
                // The layout is 4 single bytes, a 4-byte group ID, the location payload, a 4-byte
                // mic count, then each mic payload. For example, a 20-byte location and two
                // 12-byte mic payloads give 8 + 20 + 4 + 24 = 56 bytes. Offsets advance by each
                // child's Header.PayloadLength, so that length must equal the byte count
                // PayloadToByteArray produces.
                uint payloadsize = (8 + local_LocationID.Header.PayloadLength + 4 + size_MicIDs);
                payload.Payload = new byte[payloadsize];

                // This byte order must match what SetPayloadData reads, field for field.
                payload.Payload[count++] = _GatingGroupProps.LastMic;

                payload.Payload[count++] = _GatingGroupProps.MaxMics;

                payload.Payload[count++] = _GatingGroupProps.GatingGroupMode;

                payload.Payload[count++] = _GatingGroupProps.FirstMicPriorityEnable;

                // BitConverter uses the machine's byte order for the 4-byte ID.
                BitConverter.GetBytes(_GatingGroupProps.GatingGroupID).CopyTo(payload.Payload, count);
                count += 4;

                C1Packet.PayloadToByteArray(local_LocationID).CopyTo(payload.Payload, count);
                count += local_LocationID.Header.PayloadLength;

                // The element count goes before the entries so that the reader can size its array
                // before parsing them.
                BitConverter.GetBytes(_MicIDsCount).CopyTo(payload.Payload, count);
                count += 4;

                for (int iter = 0; iter < payload_MicIDs.Length; iter++)
                {
                    C1Packet.PayloadToByteArray(payload_MicIDs[iter]).CopyTo(payload.Payload, count);
                    count += (payload_MicIDs[iter].Header.PayloadLength);
                }
                // This runs last, after every byte of the buffer has been placed.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception during serialization, such as a copy running past the buffer,
                // turns into a false result. The payload keeps whatever InitPayload and the
                // partial writes gave it.
                success = false;
            }
            return success;
        }

        //SetPayloadData
        public virtual bool SetPayloadData(C1Packet.SPayload payload,  bool isCopy = false)
        {
            bool success = true;
            // A payload of any other type is rejected before any field is touched.
            if (payload.Header.PayloadType == (uint)Constants.EPayloadType.GatingGroupProps)
            {
                try
                {
                    uint count = 0;

                    // Values go through the setters, so a rejected value leaves the old one in
                    // place and an accepted one raises PropertyChanged. Fields read before a later
                    // failure stay updated even when the method returns false.
                    LastMic = (payload.Payload[count++]);

                    MaxMics = (payload.Payload[count++]);

                    GatingGroupMode = (payload.Payload[count++]);

                    // A wire value of 2 toggles the current flag instead of storing 2.
                    FirstMicPriorityEnable = (payload.Payload[count++]);

                    // The read offset follows the same layout as GetPayloadData;
                    // ByteArrayToPayload advances count past each nested payload it reads.
                    GatingGroupID = BitConverter.ToUInt32(payload.Payload, (int)count);
                    count += 4;

                    C1Packet.SPayload local_LocationID;
                    // The location payload is always stepped over; with isCopy set, LocationID
                    // keeps its current value.
                    local_LocationID = C1Packet.ByteArrayToPayload(payload.Payload, ref count);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(local_LocationID, isCopy);
                    }

                    // The declared count is checked against the bytes left before any array is
                    // allocated from it. For example, 10 bytes left and a count of 11 fails here.
                    uint micIDsCount = BitConverter.ToUInt32(payload.Payload, (int)count);
                    count += 4;
                    // every mic entry occupies at least one byte of the remaining payload
                    if (micIDsCount > payload.Payload.Length - count)
                    {
                        // On this failure, the existing mic array and count are left unchanged.
                        success = false;
                    }
                    else
                    {
                        // The count and the new array are committed before the entries are parsed.
                        // If an entry fails, the break leaves that entry only partly set and all
                        // later slots null.
                        _MicIDsCount = micIDsCount;
                        _MicIDs = new CIDList[_MicIDsCount];
                        for (int iter = 0; iter < _MicIDsCount; iter++)
                        {
                            C1Packet.SPayload MicIDs_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref count);
                            MicIDs[iter] = new CIDList();
                            // isCopy is passed through to each mic entry unchanged.
                            if (!MicIDs[iter].SetPayloadData(MicIDs_payload, isCopy))
                            {
                                success = false;
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    // An exception, such as reading past the end of a short buffer, makes the
                    // method return false; fields already assigned keep their new values.
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            return success;
        }

        //SetLocationNodes
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {

            // This group's path is built by copying the parent's nodes and appending one node for
            // this group. For example, a 2-node parent path gives a 3-node path with Count 3. With
            // addNode false, the current LocationID is kept as is.
            if (addNode)
            {
                CIDNode addnode = new CIDNode();
                // The node captures the current GatingGroupID, so the ID must be set before this
                // call, or the path goes stale.
                addnode.ObjectID = GatingGroupID;
                addnode.Type = (ushort)Constants.EObjects.GatingGroupProps;

                CIDNode[] temp = new CIDNode[nodes.Length + 1];
                for (int iter = 0; iter < nodes.Length; iter++)
                {
                    temp[iter] = nodes[iter];
                }
                temp[temp.Length - 1] = addnode;

                LocationID.VersionNumber = 1;
                // Count is a byte, so a path longer than 255 nodes wraps around.
                LocationID.Count = (byte)(temp.Length);
                LocationID.IDNode = temp;
                C1Packet.SPayload payload;
                LocationID.GetPayloadData(out payload);
                // TotalSize is taken from serializing the location after IDNode is replaced, so it
                // reflects the new path.
                LocationID.TotalSize = payload.Header.PayloadLength;
            }

            // Each mic entry receives this group's full path and appends its own node, since
            // addNode is passed as true.
            foreach (CIDList _MicIDs_Element in _MicIDs)
            {
                _MicIDs_Element.SetLocationNodes(LocationID.IDNode, true);
            }
        }

        //GetLocalObject
        public virtual object GetLocalObject(CLocationID locationid)
        {
            // This group's path is matched as a prefix of the requested path. Equal length with
            // all nodes matching returns this object. A longer path whose first nodes match is
            // passed to the mic entries. A shorter or mismatched path gives null.
            object returnObj = null;
            //verify the path is supported by this class
            CLocationID combinedLocID = LocationID;

            if (combinedLocID.Count <= locationid.Count)
            {
                bool valid = true;
                for (ushort i = 0; i < combinedLocID.Count; i++)
                {
                    if (!combinedLocID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        valid = false;
                        break;
                    }
                }

                if (valid)
                {
                    // For example, with an own path of 3 nodes and a request of 4 nodes whose
                    // first 3 match, the mic entries are searched.
                    if (locationid.Count > combinedLocID.Count)
                    {
                        returnObj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        returnObj = this;
                    }
                }
            }

            return returnObj;
        }

        //SetLocalObject
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            // The same prefix matching as GetLocalObject is used. An exact match copies the
            // settings from obj through SetValues, and a longer path is passed to the mic entries.
            bool returnBool = false;
            CLocationID combinedLocID = LocationID;

            if (combinedLocID.Count <= locationid.Count)
            {
                bool valid = true;
                for (ushort i = 0; i < combinedLocID.Count; i++)
                {
                    if (!combinedLocID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        valid = false;
                        break;
                    }
                }

                if (valid)
                {
                    if (locationid.Count > combinedLocID.Count)
                    {
                        returnBool = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // An exact path match with any other object type returns false and changes
                        // nothing.
                        if (obj is CGatingGroupProps)
                        {
                            SetValues((CGatingGroupProps)obj);
                            returnBool = true;
                        }
                    }
                }
            }
            return returnBool;
        }

        //GetValue
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            // The location resolves to either this object or a mic entry, and the property is read
            // from that one. An unresolved path or an unknown property ID returns null.
            object value = null;
            object localObj = GetLocalObject(locationid);

            if (localObj != null)
            {
                // The values come from this instance's properties, not from localObj's.
                if (localObj is CGatingGroupProps)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.EPropertyId.LastMic:
                            value = LastMic;
                            break;
                        case (uint)Constants.EPropertyId.MaxMics:
                            value = MaxMics;
                            break;
                        case (uint)Constants.EPropertyId.GatingGroupMode:
                            value = GatingGroupMode;
                            break;
                        case (uint)Constants.EPropertyId.FirstMicPriorityEnable:
                            value = FirstMicPriorityEnable;
                            break;
                        case (uint)Constants.EPropertyId.GatingGroupID:
                            value = GatingGroupID;
                            break;
                    }
                }
                else if (localObj is CIDList)
                {
                    // The full location and property ID are passed to the mic entry, which
                    // resolves them again.
                    value = ((CIDList)localObj).GetValue(locationid, propertyid);
                }
            }
            return value;
        }

        //SetValue
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            // A property is written on this object or on the resolved mic entry. Convert.ToByte
            // and Convert.ToUInt32 throw on values that are out of range or cannot be converted,
            // for example 300 for a byte, and nothing here catches that.
            bool success = false;
            object localObj = GetLocalObject(locationid);
            if (localObj != null)
            {
                if (localObj is CGatingGroupProps)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.EPropertyId.LastMic:
                            LastMic = Convert.ToByte(value);
                            break;
                        case (uint)Constants.EPropertyId.MaxMics:
                            MaxMics = Convert.ToByte(value);
                            break;
                        case (uint)Constants.EPropertyId.GatingGroupMode:
                            GatingGroupMode = Convert.ToByte(value);
                            break;
                        case (uint)Constants.EPropertyId.FirstMicPriorityEnable:
                            FirstMicPriorityEnable = Convert.ToByte(value);
                            break;
                        case (uint)Constants.EPropertyId.GatingGroupID:
                            GatingGroupID = Convert.ToUInt32(value);
                            break;
                    }
                    // The result is true whenever the path resolves to this object, even if the ID
                    // matches no case or the setter rejected the value.
                    success = true;
                }
                else if (localObj is CIDList)
                {
                    // For a mic entry, the result is whatever that entry's SetValue reports.
                    success = ((CIDList)localObj).SetValue(locationid, propertyid, value);
                }
            }
            return success;
        }
        #endregion

        #region Protected Methods

        //IsValid
        protected bool IsValidLastMic(byte lastmic)
        {
            // A byte cannot fall outside 0..255, and any value modulo 1 is 0, so this check
            // accepts every byte. IsValidMaxMics and IsValidGatingGroupMode behave the same way.
            bool returnBool = true;
            if (lastmic < 0 || lastmic > 255)
            {
                returnBool = false;
            }
            else if ((lastmic - 0) % 1 != 0 && lastmic != 255)
            {
                returnBool = false;
            }

            return returnBool;
        }

        protected bool IsValidMaxMics(byte maxmics)
        {
            bool returnBool = true;
            if (maxmics < 0 || maxmics > 255)
            {
                returnBool = false;
            }
            else if ((maxmics - 0) % 1 != 0 && maxmics != 255)
            {
                returnBool = false;
            }

            return returnBool;
        }

        protected bool IsValidGatingGroupMode(byte gatinggroupmode)
        {
            bool returnBool = true;
            if (gatinggroupmode < 0 || gatinggroupmode > 255)
            {
                returnBool = false;
            }
            else if ((gatinggroupmode - 0) % 1 != 0 && gatinggroupmode != 255)
            {
                returnBool = false;
            }

            return returnBool;
        }

        protected bool IsValidFirstMicPriorityEnable(byte firstmicpriorityenable)
        {
            bool returnBool = true;
            // Only 0, 1 and 2 pass; 2 is the toggle value the setter handles.
            if (firstmicpriorityenable < 0 || firstmicpriorityenable > 2)
            {
                returnBool = false;
            }
            else if ((firstmicpriorityenable - 0) % 1 != 0 && firstmicpriorityenable != 2)
            {
                returnBool = false;
            }

            return returnBool;
        }

        protected bool IsValidGatingGroupID(uint gatinggroupid)
        {
            bool returnBool = true;
            // A uint is never below 0, so only IDs above 0xFFFFFF00 fail.
            if (gatinggroupid < 0 || gatinggroupid > 0xFFFFFF00)
            {
                returnBool = false;
            }
            else if ((gatinggroupid - 0) % 1 != 0 && gatinggroupid != 0xFFFFFF00)
            {
                returnBool = false;
            }

            return returnBool;
        }

        private void SetMicIDsArray()
        {
            // The array is rebuilt at the current _MicIDsCount, each slot with a fresh CIDList, so
            // the array and the count agree.
            _MicIDs = new CIDList[_MicIDsCount];
            for (int iter = 0; iter < _MicIDsCount; iter++)
            {
                _MicIDs[iter] = new CIDList();
            }
        }

        public bool LocationIDEquals(CLocationID other)
        {
            bool returnbool = true;
            returnbool = _LocationID.Equals(other);
            return returnbool;
        }

        public bool MicIDsEquals(CIDList[] other)
        {
            bool returnbool = true;
            // Arrays of different lengths are unequal. Otherwise, entries are compared pairwise
            // and the loop stops at the first mismatch. Two empty arrays compare equal.
            if (other.Length != _MicIDs.Length)
            {
                return false;
            }
            for (int iter = 0; iter < other.Length; iter++)
            {
                returnbool = _MicIDs[iter].Equals(other[iter]);
                if (!returnbool)
                {
                    break;
                }
            }
            return returnbool;
        }

        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object returnObj = null;


            if (returnObj == null)
            {
                // Mic entries are tried in array order, and the first non-null result wins.
                for (int iter = 0; iter < _MicIDs.Length; iter++)
                {
                    returnObj = _MicIDs[iter].GetLocalObject(locationid);
                    if (returnObj != null)
                    {
                        break;
                    }
                }
            }

            return returnObj;
        }

        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool returnObj = false;


            if (returnObj == false)
            {
                // Mic entries are tried in array order, and the first entry that accepts the
                // object ends the search.
                for (int iter = 0; iter < _MicIDs.Length; iter++)
                {
                    returnObj = _MicIDs[iter].SetLocalObject(locationid, obj);
                    if (returnObj)
                    {
                        break;
                    }
                }
            }

            return returnObj;
        }
        #endregion

        #region Private Methods
        #endregion

        #region Private Fields
        //server object private fields
        private CIDList[] _MicIDs;
        /// <summary>
        /// The count always equals the _MicIDs length; the constructor, the MicIDs setter,
        /// SetDefaultValues and SetPayloadData keep the two in step.
        /// </summary>
        private uint _MicIDsCount;

        //structs
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SGatingGroupProps
        {
            /// <summary>
            /// The field order matches the first eight bytes GetPayloadData writes: four single
            /// bytes, then the 4-byte ID.
            /// </summary>
            public byte LastMic;
            public byte MaxMics;
            public byte GatingGroupMode;
            public byte FirstMicPriorityEnable;
            public uint GatingGroupID;
        }

        /// <summary>
        /// Initialized here, before any constructor body runs, so the setters called from
        /// SetDefaultValues have storage to write to.
        /// </summary>
        private SGatingGroupProps _GatingGroupProps = new SGatingGroupProps();
        private CLocationID _LocationID = new CLocationID();
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The event is raised only when there are subscribers; the name passed is the
            // property's name.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
