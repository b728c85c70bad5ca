/*
 * Holds one phone book entry: a name, a phone number, a validity flag, an ID, a speed-dial byte
 * and a location path. Property setters check each value against the limits that the static
 * metadata properties publish, store it only if it passes, and then raise PropertyChanged.
 * GetPayloadData packs the fields into a PhoneBookEntry payload in a fixed order, and
 * SetPayloadData reads them back in that same order. GetValue and SetValue first resolve a
 * CLocationID through GetLocalObject, then use a numeric property ID to pick the field.
 * SetLocationNodes has to run after ID is set, because it copies the ID into the new location
 * node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;

namespace RmrProtocol
{
    /// <summary>
    /// Keeps the five scalar values in a private struct and keeps the location as a separate
    /// CLocationID object. Child lookups go through virtual hooks that a subclass can override.
    /// </summary>
    public class CPhoneBookEntry : IPhoneBookEntry, INotifyPropertyChanged
    {
        #region private data members

        /// <summary>
        /// The layout attribute only matters when the struct is marshaled. The payload methods
        /// below write each field by hand, so the byte layout they produce does not depend on it.
        /// </summary>
        [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto, Pack = 1)]
        private struct SPhoneBookEntry
        {
            /// <summary>
            /// Name is the user defined name that will be given to an object.
            /// Max: 256
            /// Min: 0
            /// Default: 1
            /// Increment: 1
            /// Precision: 1
            /// ReadOnly: false
            /// Arraycount: 0
            /// </summary>
            public string Name;

            /// <summary>
            /// PhoneNumber will store a phone number.
            /// Max: 45
            /// Min: 0
            /// Default: 0
            /// Increment: 1
            /// Precision: 1
            /// ReadOnly: false
            /// Arraycount: 0
            /// </summary>
            public string PhoneNumber;

            /// <summary>
            /// HasValidData will state whether an object is valid or has valid data.
            /// Max: true
            /// Min: false
            /// Default: false
            /// Increment: true
            /// Precision: 1
            /// ReadOnly: false
            /// Arraycount: 0
            /// </summary>
            public bool HasValidData;

            /// <summary>
            /// ID is a value that will uniquely identify an object.
            /// Max: 4294967040
            /// Min: 0
            /// Default: 0
            /// Increment: 1
            /// Precision: 1
            /// ReadOnly: false
            /// Arraycount: 0
            /// </summary>
            public uint ID;

            /// <summary>
            /// SpeedDial is the quick call number for the phone number
            /// Max: 255
            /// Min: 0
            /// Default: 0
            /// Increment: 1
            /// Precision: 1
            /// ReadOnly: false
            /// Arraycount: 0
            /// </summary>
            public byte SpeedDial;
        }

        #endregion

        #region private data instances

        /// <summary>
        /// Every scalar value lives here. Equals and GetHashCode read these fields directly and do
        /// not go through the properties.
        /// </summary>
        private SPhoneBookEntry _PhoneBookEntry = new SPhoneBookEntry();

        /// <summary>
        /// The entry's path of ID nodes. SetValues replaces it by reference, so two entries can end
        /// up sharing one instance.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        #endregion

        #region constructor, destructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CPhoneBookEntry"/> class.
        /// </summary>
        public CPhoneBookEntry()
        {
            // Struct string fields start as null. Storing empty strings first keeps them non-null
            // even before the virtual SetDefaultValues runs, and GetHashCode would throw on a null
            // Name or PhoneNumber.
            _PhoneBookEntry.Name = string.Empty;
            _PhoneBookEntry.PhoneNumber = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CPhoneBookEntry"/> class.
        /// </summary>
        public CPhoneBookEntry(CPhoneBookEntry phonebookentry)
            : this()
        {
            // this() has already applied the defaults, so this call overwrites them. The
            // LocationID reference is then shared with the source entry, not duplicated.
            SetValues(phonebookentry);
        }

        ~CPhoneBookEntry()
        {
        }
        #endregion

        #region public structures

        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// Max: 256
        /// Min: 0
        /// Default: 1
        /// Increment: 1
        /// Precision: 1
        /// ReadOnly: false
        /// Arraycount: 0
        /// </summary>
        public string Name
        {
            get
            {
                return _PhoneBookEntry.Name;
            }
            set
            {
                // A rejected value is dropped without an exception and without an event. For
                // example, a 257-character name leaves the old name in place.
                if (IsValidName(value))
                {
                    _PhoneBookEntry.Name = value;
                    // Raised after every accepted store, even when the new value equals the old
                    // one.
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// PhoneNumber will store a phone number.
        /// Max: 45
        /// Min: 0
        /// Default: 0
        /// Increment: 1
        /// Precision: 1
        /// ReadOnly: false
        /// Arraycount: 0
        /// </summary>
        public string PhoneNumber
        {
            get
            {
                return _PhoneBookEntry.PhoneNumber;
            }
            set
            {
                // Null or anything longer than 45 characters is ignored, and the previous number
                // stays.
                if (IsValidPhoneNumber(value))
                {
                    _PhoneBookEntry.PhoneNumber = value;
                    OnPropertyChanged("PhoneNumber");
                }
            }
        }

        /// <summary>
        /// HasValidData will state whether an object is valid or has valid data.
        /// Max: true
        /// Min: false
        /// Default: false
        /// Increment: true
        /// Precision: 1
        /// ReadOnly: false
        /// Arraycount: 0
        /// </summary>
        public bool HasValidData
        {
            get
            {
                return _PhoneBookEntry.HasValidData;
            }
            set
            {
                // IsValidHasValidData accepts both values, so this store always happens.
                if (IsValidHasValidData(value))
                {
                    _PhoneBookEntry.HasValidData = value;
                    OnPropertyChanged("HasValidData");
                }
            }
        }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// Max: 4294967040
        /// Min: 0
        /// Default: 0
        /// Increment: 1
        /// Precision: 1
        /// ReadOnly: false
        /// Arraycount: 0
        /// </summary>
        public uint ID
        {
            get
            {
                return _PhoneBookEntry.ID;
            }
            set
            {
                // Values above 4294967040 are dropped. For example, 4294967295 leaves ID
                // unchanged.
                if (IsValidID(value))
                {
                    _PhoneBookEntry.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// SpeedDial is the quick call number for the phone number
        /// Max: 255
        /// Min: 0
        /// Default: 0
        /// Increment: 1
        /// Precision: 1
        /// ReadOnly: false
        /// Arraycount: 0
        /// </summary>
        public byte SpeedDial
        {
            get
            {
                return _PhoneBookEntry.SpeedDial;
            }
            set
            {
                // Every byte value passes the check, so each assignment stores and notifies.
                if (IsValidSpeedDial(value))
                {
                    _PhoneBookEntry.SpeedDial = value;
                    OnPropertyChanged("SpeedDial");
                }
            }
        }
        #endregion

        #region local object

        /// <summary>
        /// The setter neither validates the value nor raises PropertyChanged. It stores the
        /// reference exactly as given.
        /// </summary>
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }
            set
            {
                _LocationID = value;
            }
        }
        #endregion

        #region public static properties

        /// <summary>
        /// Name_Max matches the 256-character limit that IsValidName enforces.
        /// </summary>
        public static UInt32 Name_Max
        {
            get
            {
                return 256;
            }
        }
        public static UInt32 Name_Min
        {
            get
            {
                return 0;
            }
        }
        public static UInt32 Name_Default
        {
            get
            {
                return 1;
            }
        }
        public static UInt32 Name_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte Name_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool Name_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 Name_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string Name_Description
        {
            get
            {
                return "Name is the user defined name that will be given to an object.";
            }
        }
        /// <summary>
        /// 0 is the key that GetValue and SetValue use to select Name.
        /// </summary>
        public static UInt32 Name_PropertyID
        {
            get
            {
                return 0;
            }
        }
        /// <summary>
        /// Matches the 45-character limit in IsValidPhoneNumber.
        /// </summary>
        public static UInt32 PhoneNumber_Max
        {
            get
            {
                return 45;
            }
        }
        public static UInt32 PhoneNumber_Min
        {
            get
            {
                return 0;
            }
        }
        public static UInt32 PhoneNumber_Default
        {
            get
            {
                return 0;
            }
        }
        public static UInt32 PhoneNumber_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte PhoneNumber_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool PhoneNumber_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 PhoneNumber_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string PhoneNumber_Description
        {
            get
            {
                return "PhoneNumber will store a phone number.";
            }
        }
        /// <summary>
        /// 4 is the key GetValue and SetValue use for PhoneNumber.
        /// </summary>
        public static UInt32 PhoneNumber_PropertyID
        {
            get
            {
                return 4;
            }
        }
        public static bool HasValidData_Max
        {
            get
            {
                return true;
            }
        }
        public static bool HasValidData_Min
        {
            get
            {
                return false;
            }
        }
        public static bool HasValidData_Default
        {
            get
            {
                return false;
            }
        }
        public static bool HasValidData_Increment
        {
            get
            {
                return true;
            }
        }
        public static byte HasValidData_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool HasValidData_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 HasValidData_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string HasValidData_Description
        {
            get
            {
                return "HasValidData will state whether an object is valid or has valid data.";
            }
        }
        /// <summary>
        /// 147 is the key GetValue and SetValue use for HasValidData.
        /// </summary>
        public static UInt32 HasValidData_PropertyID
        {
            get
            {
                return 147;
            }
        }
        /// <summary>
        /// The same upper bound that IsValidID checks.
        /// </summary>
        public static UInt32 ID_Max
        {
            get
            {
                return 4294967040;
            }
        }
        public static UInt32 ID_Min
        {
            get
            {
                return 0;
            }
        }
        public static UInt32 ID_Default
        {
            get
            {
                return 0;
            }
        }
        public static UInt32 ID_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte ID_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool ID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string ID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }
        /// <summary>
        /// 154 is the key GetValue and SetValue use for ID.
        /// </summary>
        public static UInt32 ID_PropertyID
        {
            get
            {
                return 154;
            }
        }
        public static byte SpeedDial_Max
        {
            get
            {
                return 255;
            }
        }
        public static byte SpeedDial_Min
        {
            get
            {
                return 0;
            }
        }
        public static byte SpeedDial_Default
        {
            get
            {
                return 0;
            }
        }
        public static byte SpeedDial_Increment
        {
            get
            {
                return 1;
            }
        }
        public static byte SpeedDial_Precision
        {
            get
            {
                return 1;
            }
        }
        public static bool SpeedDial_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 SpeedDial_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string SpeedDial_Description
        {
            get
            {
                return "SpeedDial is the quick call number for the phone number";
            }
        }
        /// <summary>
        /// 65721 is the key GetValue and SetValue use for SpeedDial.
        /// </summary>
        public static UInt32 SpeedDial_PropertyID
        {
            get
            {
                return 65721;
            }
        }
        #endregion

        #region public virtual functions

        /// <summary>
        /// This method populates the default data for the class
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Each assignment goes through its setter, so one call can raise PropertyChanged five
            // times.
            Name = "";
            PhoneNumber = "";
            HasValidData = false;
            ID = 0;
            SpeedDial = 0;
            // Resets the existing location object in place instead of replacing it. Any other
            // entry sharing that instance sees the reset too.
            LocationID.SetDefaultValues();
        }
        /// <summary>
        /// Copies through the setters, so each value is validated again and each accepted value
        /// raises its event. A null argument throws when its Name is read.
        /// </summary>
        public void SetValues(CPhoneBookEntry phonebookentry)
        {
            Name = phonebookentry.Name;
            PhoneNumber = phonebookentry.PhoneNumber;
            HasValidData = phonebookentry.HasValidData;
            ID = phonebookentry.ID;
            SpeedDial = phonebookentry.SpeedDial;
            // A reference assignment: after this, both entries point at the same CLocationID
            // object.
            LocationID = phonebookentry.LocationID;
        }

        public override bool Equals(object other)
        {
            // The `is` test lets a derived instance compare equal to a base instance when all
            // stored fields match. The location is compared through CLocationID.Equals.
            return other is CPhoneBookEntry && this._PhoneBookEntry.Name == ((CPhoneBookEntry)other)._PhoneBookEntry.Name && this._PhoneBookEntry.PhoneNumber == ((CPhoneBookEntry)other)._PhoneBookEntry.PhoneNumber && this._PhoneBookEntry.HasValidData == ((CPhoneBookEntry)other)._PhoneBookEntry.HasValidData && this._PhoneBookEntry.ID == ((CPhoneBookEntry)other)._PhoneBookEntry.ID && this._PhoneBookEntry.SpeedDial == ((CPhoneBookEntry)other)._PhoneBookEntry.SpeedDial && this._LocationID.Equals(((CPhoneBookEntry)other)._LocationID);
        }

        //hash is built from the same stored fields that Equals compares
        public override int GetHashCode()
        {
            // Unchecked lets the multiply-and-add wrap on overflow instead of throwing. The first
            // step is 17 * 31 + Name hash, which is 527 plus that hash. Name and PhoneNumber are
            // never null here because the constructor and the setters keep them non-null.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + _PhoneBookEntry.Name.GetHashCode();
                hash = hash * 31 + _PhoneBookEntry.PhoneNumber.GetHashCode();
                hash = hash * 31 + _PhoneBookEntry.HasValidData.GetHashCode();
                hash = hash * 31 + _PhoneBookEntry.ID.GetHashCode();
                hash = hash * 31 + _PhoneBookEntry.SpeedDial.GetHashCode();
                return hash;
            }
        }

        public virtual bool IsValid()
        {
            // Stops at the first field that fails. Every write to the struct in this class goes
            // through these same checks or stores an empty string, so this re-applies the setter
            // rules to the stored values.
            bool isValid = true;
            if (IsValidName(_PhoneBookEntry.Name) == false)
            {
                isValid = false;
            }
            else if (IsValidPhoneNumber(_PhoneBookEntry.PhoneNumber) == false)
            {
                isValid = false;
            }
            else if (IsValidHasValidData(_PhoneBookEntry.HasValidData) == false)
            {
                isValid = false;
            }
            else if (IsValidID(_PhoneBookEntry.ID) == false)
            {
                isValid = false;
            }
            else if (IsValidSpeedDial(_PhoneBookEntry.SpeedDial) == false)
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Returns false if any step throws. In that case payload keeps the header set by
        /// InitPayload, and its byte array may be missing or only partly filled.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;

            // Sets the payload type to PhoneBookEntry before anything else, so the header exists
            // even if packing fails later.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.PhoneBookEntry, 1);
            try
            {
                C1Packet.SPayload temp, temp2;
                // Each string becomes its own nested payload with its own header, so a reader can
                // find where each string ends.
                temp = C1Packet.CreateStringPayload(_PhoneBookEntry.Name);
                temp2 = C1Packet.CreateStringPayload(_PhoneBookEntry.PhoneNumber);
                C1Packet.SPayload locationStruct;
                LocationID.GetPayloadData(out locationStruct);

                UInt32 size = 0;
                // Layout: name payload, phone payload, 1 flag byte, 4 ID bytes, 1 speed-dial byte,
                // location payload. That makes 6 fixed bytes plus the three nested lengths. If a
                // nested Header.PayloadLength differs from the length of its PayloadToByteArray
                // output, CopyTo overruns and the method returns false.
                UInt32 totalSize = temp.Header.PayloadLength + temp2.Header.PayloadLength + sizeof(bool) + sizeof(uint) + sizeof(byte) + locationStruct.Header.PayloadLength;
                payload.Payload = new byte[totalSize];
                C1Packet.PayloadToByteArray(temp).CopyTo(payload.Payload, size);
                size += temp.Header.PayloadLength;
                C1Packet.PayloadToByteArray(temp2).CopyTo(payload.Payload, size);
                size += temp2.Header.PayloadLength;
                // BitConverter writes a bool as a single byte, 1 or 0, which matches the
                // sizeof(bool) step that follows.
                BitConverter.GetBytes(_PhoneBookEntry.HasValidData).CopyTo(payload.Payload, size);
                size += sizeof(bool);
                // BitConverter uses the machine's byte order, so the reader must run with the same
                // endianness.
                BitConverter.GetBytes(_PhoneBookEntry.ID).CopyTo(payload.Payload, size);
                size += sizeof(UInt32);
                // Post-increment writes the speed dial at the current offset and then moves past
                // it in a single step.
                payload.Payload[size++] = _PhoneBookEntry.SpeedDial;
                C1Packet.PayloadToByteArray(locationStruct).CopyTo(payload.Payload, size);
                size += locationStruct.Header.PayloadLength;
                // Recomputes the header length once the byte array is complete. It has to come
                // last so the length covers every field.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// When isCopy is true, the Name, ID and location are not applied, but the reader still
        /// steps over the name and the ID bytes so the later offsets stay correct.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;

            // A payload of any other type is rejected before any field changes.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.PhoneBookEntry)
            {
                try
                {
                    UInt32 size = 0;
                    // ByteArrayToPayload moves size past the nested name payload, which puts the
                    // next read at the phone number.
                    C1Packet.SPayload tempName = C1Packet.ByteArrayToPayload(payload.Payload, ref size);
                    if (!isCopy)
                    {
                        // The text is decoded as UTF-8 and goes through the setter, so a decoded
                        // name longer than 256 characters is dropped without an error.
                        this.Name = Encoding.UTF8.GetString(tempName.Payload);
                    }
                    C1Packet.SPayload tempphonenumber = C1Packet.ByteArrayToPayload(payload.Payload, ref size);
                    this.PhoneNumber = Encoding.UTF8.GetString(tempphonenumber.Payload);
                    // BitConverter.ToBoolean reads one byte, and any nonzero value becomes true.
                    this.HasValidData = BitConverter.ToBoolean(payload.Payload, (int)size);
                    size = size + sizeof(bool);
                    if (!isCopy)
                    {
                        this.ID = BitConverter.ToUInt32(payload.Payload, (int)size);
                    }
                    size = size + sizeof(UInt32);
                    // Reads one byte and moves the offset past it. This mirrors the writer.
                    this.SpeedDial = payload.Payload[size++];
                    if (!isCopy)
                    {
                        C1Packet.SPayload locationStruct = C1Packet.ByteArrayToPayload(payload.Payload, ref size);
                        // This branch only runs when isCopy is false, so the location parser also
                        // receives false.
                        this.LocationID.SetPayloadData(locationStruct, isCopy);
                    }

                }
                catch
                {
                    // Fields already assigned before the exception keep their new values, so a
                    // failed read can leave the entry partly updated.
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
        /// Builds this entry's path by appending one node to the parent nodes. For example, 2
        /// parent nodes give a 3-node array and Count 3. Nothing happens when addNode is false.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode newNode = new CIDNode();
                // Takes the ID as it is at call time. Changing ID afterwards does not update the
                // node.
                newNode.ObjectID = ID;
                newNode.Type = (ushort)Constants.EObjects.PhoneBookEntry;
                CIDNode[] nodeArray = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    nodeArray[i] = nodes[i];
                }
                nodeArray[nodeArray.Length - 1] = newNode;
                LocationID.VersionNumber = 1;
                // Count is a byte, so a path with more than 255 nodes wraps when cast.
                LocationID.Count = (byte)nodeArray.Length;
                LocationID.IDNode = nodeArray;
                C1Packet.SPayload locationStruct;
                // Serializes the location only to measure it, then stores that length as
                // TotalSize.
                LocationID.GetPayloadData(out locationStruct);
                LocationID.TotalSize = locationStruct.Header.PayloadLength;
            }

        }

        /// <summary>
        /// Works as a prefix match. With our path [A,B], a request for [A,B] returns this entry,
        /// and a request for [A,B,C] is passed to GetLocalObjectFromChild. A request for [A] or
        /// [A,X] returns null. An empty path of our own matches every request.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object localObject = null;
            CLocationID ourLocationID = LocationID;
            if (ourLocationID.Count <= locationid.Count)
            {
                bool matchFound = true;
                // Indexes the requested path by our own Count, which the length test above keeps
                // in range.
                for (UInt16 i = 0; i < ourLocationID.Count; i++)
                {
                    if (ourLocationID.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        matchFound = false;
                        break;
                    }
                }
                if (matchFound)
                {
                    if (locationid.Count > ourLocationID.Count)
                    {
                        localObject = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        localObject = this;
                    }
                }
            }
            return localObject;
        }

        /// <summary>
        /// Uses the same prefix rule as GetLocalObject. On an exact match it copies the values from
        /// obj only when obj is a CPhoneBookEntry; otherwise it returns false.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool result = false;

            CLocationID ourLocationID = LocationID;
            if (ourLocationID.Count <= locationid.Count)
            {
                bool matchFound = true;
                for (UInt16 i = 0; i < ourLocationID.Count; i++)
                {
                    if (ourLocationID.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        matchFound = false;
                        break;
                    }
                }
                if (matchFound)
                {
                    if (locationid.Count > ourLocationID.Count)
                    {
                        result = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CPhoneBookEntry)
                        {
                            SetValues((CPhoneBookEntry)obj);
                            result = true;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null when the location does not resolve or the property ID is unknown. When the
        /// location does resolve to a CPhoneBookEntry, the switch reads this instance's properties.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object resultObject = null;
            object localObject = GetLocalObject(locationid);
            if (localObject != null)
            {
                if (localObject is CPhoneBookEntry)
                {
                    switch (propertyid)
                    {
                        case 0:
                            resultObject = Name;
                            break;
                        case 4:
                            resultObject = PhoneNumber;
                            break;
                        case 147:
                            resultObject = HasValidData;
                            break;
                        case 154:
                            resultObject = ID;
                            break;
                        case 65721:
                            resultObject = SpeedDial;
                            break;
                    }
                }
                else
                {
                }
            }

            return resultObject;
        }

        /// <summary>
        /// Returns true whenever the location resolves to a CPhoneBookEntry, even for an unknown
        /// property ID or a value the setter silently rejects. Convert errors are not caught: for
        /// example, Convert.ToByte(300) throws OverflowException to the caller.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool result = false;

            object localObject = GetLocalObject(locationid);

            if (localObject != null)
            {
                if (localObject is CPhoneBookEntry)
                {
                    switch (propertyid)
                    {
                        case 0:
                            // Convert.ToString returns an empty string for a null object, so a
                            // null value clears the name.
                            Name = Convert.ToString(value);
                            break;
                        case 4:
                            PhoneNumber = Convert.ToString(value);
                            break;
                        case 147:
                            HasValidData = Convert.ToBoolean(value);
                            break;
                        case 154:
                            ID = Convert.ToUInt32(value);
                            break;
                        case 65721:
                            SpeedDial = Convert.ToByte(value);
                            break;
                    }
                    result = true;
                }
                else
                {
                }
            }
            return result;
        }
        #endregion

        #region Location Verification methods
        /// <summary>
        /// Accepts null-free strings of 0 to 256 characters. For example, 256 characters passes and
        /// 257 fails.
        /// </summary>
        protected bool IsValidName(string name)
        {
            bool result = true;
            if (name == null || name.Length < 0 || name.Length > 256)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Accepts non-null strings of up to 45 characters, including the empty string.
        /// </summary>
        protected bool IsValidPhoneNumber(string phonenumber)
        {
            bool result = true;
            if (phonenumber == null || phonenumber.Length < 0 || phonenumber.Length > 45)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Both true and false are accepted.
        /// </summary>
        protected bool IsValidHasValidData(bool hasvaliddata)
        {
            return true;
        }
        /// <summary>
        /// Accepts 0 through 4294967040 inclusive. With a step of 1, the modulo test rejects
        /// nothing inside that range.
        /// </summary>
        protected bool IsValidID(UInt32 id)
        {
            bool result = true;
            if (id < 0 || id > 4294967040)
            {
                result = false;
            }
            else if (((id - 0) % 1 != 0) && id != 4294967040)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// With bounds 0 to 255 and a step of 1, every byte value passes.
        /// </summary>
        protected bool IsValidSpeedDial(byte speeddial)
        {
            bool result = true;
            if (speeddial < 0 || speeddial > 255)
            {
                result = false;
            }
            else if (((speeddial - 0) % 1 != 0) && speeddial != 255)
            {
                result = false;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Delegates to CLocationID.Equals using the stored location instance.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool result = true;
            result = _LocationID.Equals(other);
            return result;
        }

        #region Logic Methods
        /// <summary>
        /// This base class has no children, so any deeper path resolves to null unless a subclass
        /// overrides this hook.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }
        /// <summary>
        /// Without an override, a write to a deeper path reports failure.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }
        #endregion

        #region INotifyPropertyChanged members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when there are no subscribers. Otherwise the name passed in is the property
        /// name the event reports.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
