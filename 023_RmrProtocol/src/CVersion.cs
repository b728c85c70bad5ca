/*
 * Holds a four-part version number plus a numeric ID in a packed 8-byte struct, together with a
 * CLocationID that places the object in a tree of nodes. Every property write goes through a range
 * check and raises PropertyChanged only when the value is accepted. GetPayloadData and
 * SetPayloadData convert between the object and a C1Packet payload: the 8 fixed bytes come first,
 * then the nested LocationID payload. GetLocalObject, SetLocalObject, GetValue and SetValue
 * resolve a CLocationID by prefix-matching node lists, then read or write a field chosen by its
 * numeric property ID.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
    public class CVersion : RmrProtocol.IVersion, System.ComponentModel.INotifyPropertyChanged
    {
        #region Constructors
        /**
         * Name: CVersion
         * Desc: Constructor, creates an instance.
         * Note: IF THE CLASS HAS ANY CHILDREN YOU MUST CREATE THE CHILD INSTANCES HERE!
         * Input: nothing
         * Output: instance
         */
        public CVersion()
        {
            // The field initializers have already created _LocationID by the time this runs, so
            // SetDefaultValues can reset it without a null check.
            SetDefaultValues();
        }
        /**
         * Name: CVersion
         * Desc: Copy constructor, creates an instance.
         * Input: CVersion version
         * Output: instance
         */
        public CVersion(CVersion version) : this()
        {
            // The chained this() call resets everything to defaults first; SetValues then
            // overwrites each field from the source through the validating setters.
            SetValues(version);
        }
        /**
         * Name: ~CVersion
         * Desc: Destructor, destroys an instance and cleans up any memory. 
         * IF THE CLASS HAS ANY CHILDREN, DELETE THEM!
         * Input: nothing
         * Output: nothing
         */
        ~CVersion()
        {
        }
        #endregion

        #region Variable Members
        /// <summary>
        /// Backed by _Version.ID. The setter drops values that fail IsValidID without any error and
        /// without raising PropertyChanged.
        /// </summary>
        public uint ID
        {
            get { return this._Version.ID; }
            set
            {
                if (IsValidID(value))
                {
                    this._Version.ID = value;
                    this.OnPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// Major_Min is 0 and Major_Max is 255, so every byte passes IsValidMajor and the setter
        /// always stores the value. Minor, Revision and Build behave the same way.
        /// </summary>
        public byte Major
        {
            get { return this._Version.Major; }
            set
            {
                if (IsValidMajor(value))
                {
                    this._Version.Major = value;
                    this.OnPropertyChanged("Major");
                }
            }
        }
        public byte Minor
        {
            get { return this._Version.Minor; }
            set
            {
                if (IsValidMinor(value))
                {
                    this._Version.Minor = value;
                    this.OnPropertyChanged("Minor");
                }
            }
        }
        public byte Revision
        {
            get { return this._Version.Revision; }
            set
            {
                if (IsValidRevision(value))
                {
                    this._Version.Revision = value;
                    this.OnPropertyChanged("Revision");
                }
            }
        }
        public byte Build
        {
            get { return this._Version.Build; }
            set
            {
                if (IsValidBuild(value))
                {
                    this._Version.Build = value;
                    this.OnPropertyChanged("Build");
                }
            }
        }
        /// <summary>
        /// Plain auto-style accessor with no validation or change notification; assigning here
        /// replaces the owned instance instead of copying into it.
        /// </summary>
        public CLocationID LocationID { get { return _LocationID; } set { _LocationID = value; } }
        #endregion

        #region Static Members
        /// <summary>
        /// Upper bound used by IsValidID, so an ID of 4294967041 or more is rejected by the ID
        /// setter.
        /// </summary>
        public static uint ID_Max { get { return 4294967040; } }
        public static uint ID_Min { get { return 0; } }
        public static uint ID_Default { get { return 0; } }
        public static uint ID_Increment { get { return 1; } }
        public static byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static uint ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }
        /// <summary>
        /// The five *_PropertyID values are the keys that GetValue and SetValue switch on.
        /// </summary>
        public static uint ID_PropertyID { get { return 154; } }
        public static byte Major_Max { get { return 255; } }
        public static byte Major_Min { get { return 0; } }
        public static byte Major_Default { get { return 0; } }
        public static byte Major_Increment { get { return 1; } }
        public static byte Major_Precision { get { return 1; } }
        public static bool Major_ReadOnly { get { return false; } }
        public static uint Major_ArrayCount { get { return 0; } }
        public static string Major_Description { get { return "Major is the first number in the Version."; } }
        public static uint Major_PropertyID { get { return 65642; } }
        public static byte Minor_Max { get { return 255; } }
        public static byte Minor_Min { get { return 0; } }
        public static byte Minor_Default { get { return 0; } }
        public static byte Minor_Increment { get { return 1; } }
        public static byte Minor_Precision { get { return 1; } }
        public static bool Minor_ReadOnly { get { return false; } }
        public static uint Minor_ArrayCount { get { return 0; } }
        public static string Minor_Description { get { return "Minor is the second number in the Version."; } }
        public static uint Minor_PropertyID { get { return 65643; } }
        public static byte Revision_Max { get { return 255; } }
        public static byte Revision_Min { get { return 0; } }
        public static byte Revision_Default { get { return 0; } }
        public static byte Revision_Increment { get { return 1; } }
        public static byte Revision_Precision { get { return 1; } }
        public static bool Revision_ReadOnly { get { return false; } }
        public static uint Revision_ArrayCount { get { return 0; } }
        public static string Revision_Description { get { return "Revision is the third number in the Version."; } }
        public static uint Revision_PropertyID { get { return 65644; } }
        public static byte Build_Max { get { return 255; } }
        public static byte Build_Min { get { return 0; } }
        public static byte Build_Default { get { return 0; } }
        public static byte Build_Increment { get { return 1; } }
        public static byte Build_Precision { get { return 1; } }
        public static bool Build_ReadOnly { get { return false; } }
        public static uint Build_ArrayCount { get { return 0; } }
        public static string Build_Description { get { return "Build is the fourth number in the Version."; } }
        public static uint Build_PropertyID { get { return 65645; } }
        #endregion

        #region Operators
        #pragma warning disable 660, 661
        #region Structure
        /// <summary>
        /// Sequential layout with Pack = 1 puts the fields in declared order with no padding: 4
        /// bytes of ID, then Major, Minor, Revision and Build, 8 bytes in total. GetPayloadData
        /// writes the same 8 bytes in this order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        struct SVersion //8 byte
        {
            public uint ID; //4 byte
            public byte Major; //1 byte
            public byte Minor; //1 byte
            public byte Revision; //1 byte
            public byte Build; //1 bytes
        };
        #endregion
        #endregion

        #region Member Functions
        /// <summary>
        /// Resets the five numbers through their setters, so PropertyChanged fires for each one,
        /// and also resets the owned LocationID in place.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            this.ID = ID_Default; this.Major = Major_Default; this.Minor = Minor_Default; this.Revision = Revision_Default; this.Build = Build_Default;
            this.LocationID.SetDefaultValues();
        }
        public void SetValues(CVersion version)
        {
            // ID is copied through the setter like the other fields, so a source ID above ID_Max
            // would leave this instance's ID unchanged.
            this.ID = version.ID; this.Major = version.Major; this.Minor = version.Minor; this.Revision = version.Revision; this.Build = version.Build;
            // This copies the other instance's LocationID values into this instance's own
            // LocationID instead of sharing the object.
            this.LocationID.SetValues(version.LocationID);
        }
        /// <summary>
        /// Two instances are equal when all five numeric fields match and their LocationIDs compare
        /// equal under CLocationID.Equals.
        /// </summary>
        public override bool Equals(object other)
        {
            return (other is CVersion) && 
                (this._Version.ID == ((CVersion)other)._Version.ID) &&
                (this._Version.Major == ((CVersion)other)._Version.Major) &&
                (this._Version.Minor == ((CVersion)other)._Version.Minor) &&
                (this._Version.Revision == ((CVersion)other)._Version.Revision) &&
                (this._Version.Build == ((CVersion)other)._Version.Build) &&
                this._LocationID.Equals(((CVersion)other)._LocationID);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public virtual bool IsValid()
        {
            return (IsValidID(this._Version.ID) || IsValidMajor(this._Version.Major) ||
                IsValidMinor(this._Version.Minor) || IsValidRevision(this._Version.Revision) ||
                IsValidBuild(this._Version.Build));
        }
        /// <summary>
        /// Serializes into a Version payload. The buffer is 8 fixed bytes plus the LocationID
        /// payload's PayloadLength. The method returns false if any step throws, and the payload
        /// may then be only partly filled.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool status = true;
            uint index;

            // Initializes the payload header with the Version type before the body is built, so
            // the type is set even when a later step fails.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Version, 1);
            try
            {
                C1Packet.SPayload payload_LocationID;
                this._LocationID.GetPayloadData(out payload_LocationID);

                index = 0;
                // The nested LocationID payload is built first because its length decides how
                // large the buffer must be.
                uint payloadsize = 8 + payload_LocationID.Header.PayloadLength;
                payload.Payload = new byte[payloadsize];

                // BitConverter writes the ID in the machine's byte order, and SetPayloadData reads
                // it back with the matching BitConverter call. index then advances by 4 to reach
                // the four single-byte fields.
                System.BitConverter.GetBytes(this._Version.ID).CopyTo(payload.Payload, index); index += sizeof(uint);
                payload.Payload[index++] = this._Version.Major;
                payload.Payload[index++] = this._Version.Minor;
                payload.Payload[index++] = this._Version.Revision;
                payload.Payload[index++] = this._Version.Build;

                // The serialized LocationID starts right after the 8 fixed bytes, at offset 8.
                C1Packet.PayloadToByteArray(payload_LocationID).CopyTo(payload.Payload, index);
                index += payload_LocationID.Header.PayloadLength;
                // Updates the header length from the body just built.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                status = false;
            }

            return status;
        }
        /// <summary>
        /// Reads the fields back in the order GetPayloadData wrote them. With isCopy true, the ID
        /// and the nested LocationID are skipped, so only Major, Minor, Revision and Build change.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool status = true;
            uint index;

            // A payload of any other type is rejected with false and no field is touched.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Version)
            {
                try
                {
                    index = 0;
                    // The 4 ID bytes are skipped even when not read, so the version bytes are
                    // still found at offsets 4 to 7.
                    if (!isCopy)
                    {
                        this.ID = System.BitConverter.ToUInt32(payload.Payload, (int)index);
                    }
                    index += sizeof(uint);
                    this.Major = payload.Payload[index++];
                    this.Minor = payload.Payload[index++];
                    this.Revision = payload.Payload[index++];
                    this.Build = payload.Payload[index++];

                    if (!isCopy)
                    {
                        // ByteArrayToPayload takes index by ref, starting at offset 8 where the
                        // nested LocationID payload begins. If it throws, the catch returns false
                        // but the version bytes already assigned stay set.
                        C1Packet.SPayload tempPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        this.LocationID.SetPayloadData(tempPayload, isCopy);
                    }
                }
                catch
                {
                    status = false;
                }
            }
            else
            {
                status = false;
            }

            return status;
        }
        /// <summary>
        /// Builds this object's location as the parent's node path plus one new node for itself,
        /// made from this ID and the Version object type. It does nothing when addNode is false.
        /// The nodes array must not be null.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode new_node = new CIDNode();
                new_node.ObjectID = this.ID;
                new_node.Type = (ushort)Constants.EObjects.Version;

                // Copies into a new array one longer than the input, so the caller's array is not
                // modified. For example, 2 parent nodes give a 3-node path with this object last.
                CIDNode[] temp = new CIDNode[(nodes.Length + 1)];
                for (int i = 0; i < nodes.Length; i++)
                {
                    temp[i] = nodes[i];
                }
                temp[(temp.Length - 1)] = new_node;

                this.LocationID.VersionNumber = 1;
                // Count is a byte, so a path of 256 nodes would be stored as 0.
                this.LocationID.Count = (byte)temp.Length;
                this.LocationID.IDNode = temp;
                //need to update the size.
                C1Packet.SPayload payload_LocationID;
                // Serializes the updated LocationID only to measure it, and stores that
                // PayloadLength as TotalSize.
                this.LocationID.GetPayloadData(out payload_LocationID);
                this.LocationID.TotalSize = payload_LocationID.Header.PayloadLength;
            }          
        }
        /// <summary>
        /// Returns this object when locationid's node list equals this LocationID exactly. When
        /// this path is a strict prefix of locationid, it defers to GetLocalObjectFromChild.
        /// Otherwise it returns null. For example, with a local path [A,B]: [A,B] gives this,
        /// [A,B,C] goes to the child lookup, and [A] or [A,X] gives null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid) 
        {
            object result = null;
            CLocationID local = this.LocationID;

            // A query shorter than this path cannot point to this object or its children, and the
            // check also keeps the loop below from indexing past locationid's nodes.
            if (local.Count <= locationid.Count)
            {
                bool isMatch = true;
                for (ushort i = 0; i < local.Count; i++)
                {
                    if (!local.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isMatch = false;
                        break;
                    }
                }
                if (isMatch)
                {
                    // After the prefix match, a longer query points below this object.
                    if (locationid.Count > local.Count)
                    {
                        result =  GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        result =  this;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match it copies values from
        /// obj only when obj is a CVersion; any other object type returns false.
        /// </summary>
        public virtual Boolean SetLocalObject(CLocationID locationid, object obj) 
        {
            bool isSetSuccessful = false;
            CLocationID local = this.LocationID;

            if (local.Count <= locationid.Count)
            {
                bool isMatch = true;
                for (ushort i = 0; i < local.Count; i++)
                {
                    if (!local.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isMatch = false;
                        break;
                    }
                }
                if (isMatch)
                {
                    if (locationid.Count > local.Count)
                    {
                        isSetSuccessful = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // SetValues copies into this instance, including LocationID, so obj itself
                        // is not kept.
                        if (obj is CVersion)
                        {
                            this.SetValues((CVersion)obj);
                            isSetSuccessful = true;
                        }
                    }
                }
            }
            return isSetSuccessful;
        }
        /// <summary>
        /// Resolves the location first and returns null when nothing matches. A property ID outside
        /// the five *_PropertyID values also returns null. Values are boxed as uint for ID and byte
        /// for the others.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid) 
        {
            object result = null;

            object obj = this.GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CVersion)
                {
                    // The case labels repeat ID_PropertyID, Major_PropertyID, Minor_PropertyID,
                    // Revision_PropertyID and Build_PropertyID, so changing a static value means
                    // changing the matching case here.
                    switch (propertyid)
                    {
                        case 154:
                            result = this.ID; 
                            break;
                        case 65642:
                            result = this.Major; 
                            break;
                        case 65643:
                            result = this.Minor; 
                            break;
                        case 65644:
                            result = this.Revision; 
                            break;
                        case 65645:
                            result = this.Build; 
                            break;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Writes one field, chosen by property ID, through its validating setter once the location
        /// resolves.
        /// </summary>
        public virtual Boolean SetValue(CLocationID locationid, uint propertyid, object value) 
        {
            bool isSetSuccessful = false;

            object obj = this.GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CVersion)
                {
                    switch (propertyid)
                    {
                        case 154:
                            // Convert.ToUInt32 and Convert.ToByte throw on values out of range or
                            // in the wrong format (for example, Convert.ToByte(300) throws
                            // OverflowException), and nothing here catches the exception.
                            this.ID = Convert.ToUInt32(value);
                            break;
                        case 65642:
                            this.Major = Convert.ToByte(value); 
                            break;
                        case 65643:
                            this.Minor = Convert.ToByte(value); 
                            break;
                        case 65644:
                            this.Revision = Convert.ToByte(value); 
                            break;
                        case 65645:
                            this.Build = Convert.ToByte(value); 
                            break;
                    }
                    // Reports success whenever the location resolved, even for an unknown property
                    // ID or a value the setter rejected.
                    isSetSuccessful = true;
                }
            }
            return isSetSuccessful;
        }
        #endregion

        #region Protected Members
        /// <summary>
        /// Accepts IDs from ID_Min to ID_Max inclusive; for example, 4294967040 passes and
        /// 4294967041 fails. Because ID_Increment is 1, the step check never rejects a value in
        /// range.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool result = true;
            // The step check that follows allows ID_Max even when it is off-step, so the top of
            // the range is always reachable.
            if (id < ID_Min || id > ID_Max)
            {
                result = false;
            }
            else if ((id - ID_Min) % ID_Increment != 0)
            {
                if (id != ID_Max)
                {
                    result = false; 
                }
            }
            return result;
        }
        /// <summary>
        /// Follows the same pattern as IsValidID, using the Major bounds and step.
        /// </summary>
        protected bool IsValidMajor(byte major)
        {
            bool result = true;
            if (major < Major_Min || major > Major_Max)
            {
                result = false;
            }
            else if ((major - Major_Min) % Major_Increment != 0)
            {
                if (major != Major_Max)
                {
                    result = false; 
                }
            }
            return result;
        }
        protected bool IsValidMinor(byte minor)
        {
            bool result = true;
            if (minor < Minor_Min || minor > Minor_Max)
            {
                result = false;
            }
            else if ((minor - Minor_Min) % Minor_Increment != 0)
            {
                if (minor != Minor_Max)
                {
                    result = false; 
                }
            }
            return result;
        }
        protected bool IsValidRevision(byte revision)
        {
            bool result = true;
            if (revision < Revision_Min || revision > Revision_Max)
            {
                result = false;
            }
            else if ((revision - Revision_Min) % Revision_Increment != 0)
            {
                if (revision != Revision_Max)
                {
                    result = false; 
                }
            }
            return result;
        }
        protected bool IsValidBuild(byte build)
        {
            bool result = true;
            if (build < Build_Min || build > Build_Max)
            {
                result = false;
            }
            else if ((build - Build_Min) % Build_Increment != 0)
            {
                if (build != Build_Max)
                {
                    result = false; 
                }
            }
            return result;
        }
        #endregion

        #region Functions
        /**
         * Name: LocationIDEquals
         * Desc: Checks this instances LocationID for equality to the locationid passed in.
         * Input: CLocationID other
         * Output: boolean status - whether it is equal or not.
         */
        public bool LocationIDEquals(CLocationID other)
        {
            bool result = true;

            // Delegates entirely to CLocationID.Equals.
            result = this._LocationID.Equals(other);
            return result;
        }
        /**
         * Name: GetLocalObjectFromChild
         * Desc: Gets the object from this instance matching the location id, but from the child.
         * Input: CLocationID locationid
         * Output: object - null if not found
         */
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            // Returns null, so a GetLocalObject query that reaches below this object finds
            // nothing.
            object result = null;

            return result;
        }
        /**
         * Name: SetLocalObjectToChild
         * Desc: Sets the object to this instance matching the location id, but from the child.
         * Input: CLocationID locationid
         * Output: bool - true if the object was set successfully, false otherwise
         */
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            // Returns false, so SetLocalObject fails for any location deeper than this object.
            bool isSetSuccessful = false;

            return isSetSuccessful;
        }
        #endregion

        #region Variables
        /// <summary>
        /// Holds the five numbers, all zero from default(SVersion) until SetDefaultValues runs.
        /// </summary>
        private SVersion _Version = default(SVersion);
        /// <summary>
        /// Each instance owns its own CLocationID; SetValues and SetDefaultValues change it in
        /// place rather than replacing it.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        #endregion

        #region Events
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Delegates
        #endregion

        #region Helper Functions
        protected void OnPropertyChanged(string name)
        {
            // Checks for subscribers first, because raising an event that has none would throw
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
