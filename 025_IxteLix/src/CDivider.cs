/*
 * Holds one divider record (a name, an ID, four decimal coordinates and a GPIO pin ID) together
 * with a location ID, and exposes each value through a property that clamps and validates before
 * storing and then raises PropertyChanged. The record is written to and read from a Divider-typed
 * C1Packet payload, with the name and location ID nested as sub-payloads around fixed-width
 * fields. Location paths are matched against the object's own path to reach this object or a child
 * for whole-object or per-property get and set, with properties keyed by numeric property IDs. The
 * _SendNotification flag is shared between the setters and SetPayloadData, so a bulk load can mute
 * per-property events and raise a single summary event instead.
 */
#region Using_Directives
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

#endregion

namespace IxteLix
{
    using RmrProtocol;

    /// <summary>
    /// Implements IDivider and INotifyPropertyChanged; every value change made through a public
    /// property is reported to PropertyChanged subscribers.
    /// </summary>
    public class CDivider : IDivider, INotifyPropertyChanged
    {
        #region Attributes

        #region Properties

        /// <summary>
        /// Backing layout for the divider's scalar fields, laid out sequentially with 1-byte
        /// packing; the properties read and write these fields directly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        struct SDivider
        {
            public string Name;
            public uint ID;
            public decimal Left;
            public decimal Right;
            public decimal Top;
            public decimal Bottom;
            public uint GPIOPinID;
        };

        /// <summary>
        /// Single backing store for all scalar properties; Equals and the validation calls read it
        /// directly rather than through the properties.
        /// </summary>
        private SDivider _Divider = new SDivider();
        /// <summary>
        /// The object's position in the location hierarchy, used for path matching and serialized
        /// as a nested payload.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Gate checked by OnPropertyChanged; SetPayloadData clears it while loading and restores
        /// it afterwards, including on failure.
        /// </summary>
        private bool _SendNotification = true;

        #endregion

        #endregion

        #region Constructors and Destructor
        /// <summary>
        /// Name is set directly first so the backing field is non-null before SetDefaultValues runs
        /// the validating setters.
        /// </summary>
        public CDivider()
        {
            _Divider.Name = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor: starts from the defaults, then copies every value through the setters,
        /// giving the copy its own CLocationID instance.
        /// </summary>
        public CDivider(CDivider divider)
            : this()
        {
            SetValues(divider);
        }

        ~CDivider()
        {

        }
        #endregion

        #region Accessors

        /// <summary>
        /// A null name or one longer than 256 characters is ignored with no event; otherwise the
        /// value is stored and an event fires even if it is unchanged.
        /// </summary>
        public string Name { get { return _Divider.Name; } set { string temp = value; if (IsValidName(temp)) { _Divider.Name = temp; OnPropertyChanged("Name"); } } }
        /// <summary>
        /// Values above 0xFFFFFED8 are clamped to it before validation, so for example 0xFFFFFFFF
        /// is stored as 0xFFFFFED8.
        /// </summary>
        public uint ID { get { return _Divider.ID; } set { uint temp = value; if (temp > 0xFFFFFED8) temp = 0xFFFFFED8; if (temp < 0x00000000) temp = 0x00000000; if (IsValidID(temp)) { _Divider.ID = temp; OnPropertyChanged("ID"); } } }
        /// <summary>
        /// Same clamp-then-validate pattern as Right, Top and Bottom: inputs are forced into 0.00
        /// to 50000.00, so 60000.5 becomes 50000.00 and -3 becomes 0.00 before being stored and
        /// announced.
        /// </summary>
        public decimal Left { get { return _Divider.Left; } set { decimal temp = value; if (temp > 50000.00m) temp = 50000.00m; if (temp < 0.00m) temp = 0.00m; if (IsValidLeft(temp)) { _Divider.Left = temp; OnPropertyChanged("Left"); } } }
        public decimal Right { get { return _Divider.Right; } set { decimal temp = value; if (temp > 50000.00m) temp = 50000.00m; if (temp < 0.00m) temp = 0.00m; if (IsValidRight(temp)) { _Divider.Right = temp; OnPropertyChanged("Right"); } } }
        public decimal Top { get { return _Divider.Top; } set { decimal temp = value; if (temp > 50000.00m) temp = 50000.00m; if (temp < 0.00m) temp = 0.00m; if (IsValidTop(temp)) { _Divider.Top = temp; OnPropertyChanged("Top"); } } }
        public decimal Bottom { get { return _Divider.Bottom; } set { decimal temp = value; if (temp > 50000.00m) temp = 50000.00m; if (temp < 0.00m) temp = 0.00m; if (IsValidBottom(temp)) { _Divider.Bottom = temp; OnPropertyChanged("Bottom"); } } }
        /// <summary>
        /// Clamped to the same upper bound as ID, 0xFFFFFED8.
        /// </summary>
        public uint GPIOPinID { get { return _Divider.GPIOPinID; } set { uint temp = value; if (temp > 0xFFFFFED8) temp = 0xFFFFFED8; if (temp < 0x00000000) temp = 0x00000000; if (IsValidGPIOPinID(temp)) { _Divider.GPIOPinID = temp; OnPropertyChanged("GPIOPinID"); } } }

        /// <summary>
        /// Unlike the other properties, assigning LocationID raises no PropertyChanged event.
        /// </summary>
        public CLocationID LocationID { get { return _LocationID; } set { _LocationID = value; } }

        #region Attributes

        #region Name

        //	Name Attributes Accessors
        static public uint Name_Max { get { return 256; } }
        static public uint Name_Min { get { return 0; } }
        static public uint Name_Default { get { return 1; } }
        static public uint Name_Increment { get { return 1; } }
        static public byte Name_Precision { get { return 1; } }
        static public bool Name_ReadOnly { get { return false; } }
        static public uint Name_ArrayCount { get { return 0; } }
        static public string Name_Description
        {
            get { return "Name is the user defined name that will be given to an object."; }
        }
        /// <summary>
        /// The *_PropertyID values are the keys that GetValue and SetValue switch on; Name is 0
        /// here.
        /// </summary>
        static public uint Name_PropertyID { get { return 0; } }
        #endregion
        #region ID

        //	ID Attributes Accessors
        static public uint ID_Max { get { return 0xFFFFFED8; } }
        /// <summary>
        /// ID_Max matches the clamp used in the ID setter and in IsValidID.
        /// </summary>
        static public uint ID_Min { get { return 0; } }
        static public uint ID_Default { get { return 0; } }
        static public uint ID_Increment { get { return 1; } }
        static public byte ID_Precision { get { return 1; } }
        static public bool ID_ReadOnly { get { return false; } }
        static public uint ID_ArrayCount { get { return 0; } }
        static public string ID_Description
        {
            get { return "ID is a value that will uniquely identify an object."; }
        }
        static public uint ID_PropertyID { get { return 154; } }
        #endregion
        #region Left

        //	Left Attributes Accessors
        static public decimal Left_Max { get { return 50000.00m; } }
        /// <summary>
        /// Left_Min and Left_Max mirror the setter's clamp range, and Left_Default matches the 1.00
        /// assigned in SetDefaultValues; Right, Top and Bottom follow the same pattern.
        /// </summary>
        static public decimal Left_Min { get { return 0.00m; } }
        static public decimal Left_Default { get { return 1.00m; } }
        static public decimal Left_Increment { get { return 1.00m; } }
        static public byte Left_Precision { get { return 1; } }
        static public bool Left_ReadOnly { get { return false; } }
        static public uint Left_ArrayCount { get { return 0; } }
        static public string Left_Description
        {
            get { return "Left of TopLeft point specifying divider location"; }
        }
        static public uint Left_PropertyID { get { return 65747; } }
        #endregion
        #region Right

        //	Right Attributes Accessors
        static public decimal Right_Max { get { return 50000.00m; } }
        static public decimal Right_Min { get { return 0.00m; } }
        static public decimal Right_Default { get { return 1.00m; } }
        static public decimal Right_Increment { get { return 1.00m; } }
        static public byte Right_Precision { get { return 1; } }
        static public bool Right_ReadOnly { get { return false; } }
        static public uint Right_ArrayCount { get { return 0; } }
        static public string Right_Description
        {
            get { return "Right of BottomRight point specifying divider location"; }
        }
        static public uint Right_PropertyID { get { return 65748; } }
        #endregion
        #region Top

        //	Top Attributes Accessors
        static public decimal Top_Max { get { return 50000.00m; } }
        static public decimal Top_Min { get { return 0.00m; } }
        static public decimal Top_Default { get { return 1.00m; } }
        static public decimal Top_Increment { get { return 1.00m; } }
        static public byte Top_Precision { get { return 1; } }
        static public bool Top_ReadOnly { get { return false; } }
        static public uint Top_ArrayCount { get { return 0; } }
        static public string Top_Description
        {
            get { return "Top of TopLeft point specifying divider location"; }
        }
        static public uint Top_PropertyID { get { return 65749; } }
        #endregion
        #region Bottom

        //	Bottom Attributes Accessors
        static public decimal Bottom_Max { get { return 50000.00m; } }
        static public decimal Bottom_Min { get { return 0.00m; } }
        static public decimal Bottom_Default { get { return 1.00m; } }
        static public decimal Bottom_Increment { get { return 1.00m; } }
        static public byte Bottom_Precision { get { return 1; } }
        static public bool Bottom_ReadOnly { get { return false; } }
        static public uint Bottom_ArrayCount { get { return 0; } }
        static public string Bottom_Description 
        {
            get { return "Bottom of BottomRight point specifying divider location"; }
        }
        static public uint Bottom_PropertyID { get { return 65750; } }
        #endregion
        #region GPIOPinID

        //	GPIOPinID Attributes Accessors
        static public uint GPIOPinID_Max { get { return 0xFFFFFED8; } }
        static public uint GPIOPinID_Min { get { return 0; } }
        static public uint GPIOPinID_Default { get { return 0; } }
        static public uint GPIOPinID_Increment { get { return 1; } }
        static public byte GPIOPinID_Precision { get { return 1; } }
        static public bool GPIOPinID_ReadOnly { get { return false; } }
        static public uint GPIOPinID_ArrayCount { get { return 0; } }
        static public string GPIOPinID_Description 
        {
            get { return "ID of GPIO Pin attached to this divider"; }
        }
        static public uint GPIOPinID_PropertyID { get { return 65751; } }
        #endregion
        #endregion

        #endregion

        #region Static Members

        #endregion

        #region Methods

        #region Class Instance
        /// <summary>
        /// Resets values through the setters, so each assignment raises PropertyChanged when there
        /// are subscribers and notifications are enabled; it is virtual so derived types can reset
        /// their own state as well.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            Name = "";
            ID = 0;
            Left = 1.00m;
            Right = 1.00m;
            Top = 1.00m;
            Bottom = 1.00m;
            GPIOPinID = 0;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies through the setters, so the source values are clamped and validated again; the
        /// location ID is rebuilt as a new CLocationID so the two objects do not share one. A null
        /// divider throws.
        /// </summary>
        public void SetValues(CDivider divider)
        {
            Name = divider.Name;
            ID = divider.ID;
            Left = divider.Left;
            Right = divider.Right;
            Top = divider.Top;
            Bottom = divider.Bottom;
            GPIOPinID = divider.GPIOPinID;
            LocationID = new CLocationID(divider.LocationID);
        }

        /// <summary>
        /// Equal only to another CDivider whose backing fields and location ID all match; the name
        /// comparison is ordinal and case-sensitive.
        /// </summary>
        public override bool Equals(object other)
        {
            return (other is CDivider
				&& _Divider.Name == ((CDivider)other)._Divider.Name
				&& _Divider.ID.Equals(((CDivider)other)._Divider.ID)
				&& _Divider.Left.Equals(((CDivider)other)._Divider.Left)
				&& _Divider.Right.Equals(((CDivider)other)._Divider.Right)
				&& _Divider.Top.Equals(((CDivider)other)._Divider.Top)
				&& _Divider.Bottom.Equals(((CDivider)other)._Divider.Bottom)
				&& _Divider.GPIOPinID.Equals(((CDivider)other)._Divider.GPIOPinID)
				&& _LocationID.Equals(((CDivider)other)._LocationID));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Falls back to the type's full name when Name is empty, so an unnamed divider prints as
        /// "IxteLix.CDivider".
        /// </summary>
        public override string ToString()
        {
            string temp = Name;
            if (temp == string.Empty)
                temp = base.ToString();
            return temp;
        }

        #region Binary
        public virtual bool IsValid()
        {
            return !(!IsValidName(_Divider.Name) && !IsValidID(_Divider.ID) && !IsValidLeft(_Divider.Left) && !IsValidRight(_Divider.Right) && !IsValidTop(_Divider.Top) && !IsValidBottom(_Divider.Bottom)) || IsValidGPIOPinID(_Divider.GPIOPinID);
        }

        /// <summary>
        /// Writes the record in this order: name sub-payload, 4-byte ID, four 16-byte coordinate
        /// slots (Left, Right, Top, Bottom), 4-byte GPIO pin ID, then the location-ID sub-payload.
        /// Any exception makes it return false, leaving payload as InitPayload created it or as
        /// partly filled.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool returnValue = true;

            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Divider, 3);
            try
            {
                C1Packet.SPayload temp;
                C1Packet.SPayload LocationIDPayload;
                // The name is wrapped in its own string sub-payload, so its length travels with it
                // and the reader can skip past it.
                temp = C1Packet.CreateStringPayload(_Divider.Name, 0);
                _LocationID.GetPayloadData(out LocationIDPayload);
                uint index = 0;
                uint length = 0;

                // Fixed fields take 4 + 4×16 + 4 = 72 bytes; for example, a 10-byte name
                // sub-payload and a 30-byte location sub-payload give 112 bytes in total.
                length += 4 + 16 + 16 + 16 + 16 + 4 + LocationIDPayload.Header.PayloadLength + temp.Header.PayloadLength;
                payload.Payload = new byte[length];
                C1Packet.PayloadToByteArray(temp).CopyTo(payload.Payload, index);
                index += temp.Header.PayloadLength;
                BitConverter.GetBytes(_Divider.ID).CopyTo(payload.Payload, index);
                index += 4;
                // The decimal is narrowed to a 4-byte float and written at the start of its
                // 16-byte slot; the other 12 bytes stay zero because a new byte array is
                // zero-filled.
                BitConverter.GetBytes((float)_Divider.Left).CopyTo(payload.Payload, index);
                index += 16;
                BitConverter.GetBytes((float)_Divider.Right).CopyTo(payload.Payload, index);
                index += 16;
                BitConverter.GetBytes((float)_Divider.Top).CopyTo(payload.Payload, index);
                index += 16;
                BitConverter.GetBytes((float)_Divider.Bottom).CopyTo(payload.Payload, index);
                index += 16;
                BitConverter.GetBytes(_Divider.GPIOPinID).CopyTo(payload.Payload, index);
                index += 4;
                C1Packet.PayloadToByteArray(LocationIDPayload).CopyTo(payload.Payload, index);
                index += LocationIDPayload.Header.PayloadLength;
                // Called only after the byte array is fully written, so it sees the final
                // contents.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Reads fields in the same order GetPayloadData writes them and returns false for any
        /// other payload type. With isCopy set, Name, ID and the location ID are left unchanged,
        /// but the coordinates and GPIO pin ID are still overwritten.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool returnValue = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Divider)
            {
                try
                {
                    // Mutes per-property events so a bulk load can raise one combined notification
                    // at the end.
                    if (!sendNotifications) _SendNotification = false;
                    uint index = 0;
                    C1Packet.SPayload temp;
                    // Parses the name sub-payload and advances index past it, to the start of the
                    // ID field.
                    temp = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy)
                    {
                        // Name bytes are decoded as UTF-8; a result longer than 256 characters is
                        // silently rejected by the setter.
                        Name = System.Text.Encoding.UTF8.GetString(temp.Payload);
                    }
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }
                    // The index advances even when the ID is skipped, so the later offsets stay
                    // aligned with the writer's layout.
                    index += 4;
                    // Reads the 4-byte float at the start of the 16-byte slot; a NaN or infinite
                    // value makes the decimal conversion throw, which is caught below and returns
                    // false.
                    Left = (decimal)(BitConverter.ToSingle(payload.Payload, (int)index));
                    index += 16;
                    Right = (decimal)(BitConverter.ToSingle(payload.Payload, (int)index));
                    index += 16;
                    Top = (decimal)(BitConverter.ToSingle(payload.Payload, (int)index));
                    index += 16;
                    Bottom = (decimal)(BitConverter.ToSingle(payload.Payload, (int)index));
                    index += 16;
                    GPIOPinID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += 4;
                    // Parses the trailing location-ID sub-payload, which starts right after the
                    // 4-byte GPIO field.
                    temp = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(temp, isCopy, sendNotifications);
                    }

                    // When events were muted, a single "Divider" event replaces the individual
                    // ones; when they were not, each setter has already raised its own.
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
						OnPropertyChanged("Divider");
                    }
                }

                catch
                {
                    // Restores the gate so a failed load does not leave the object muted; fields
                    // assigned before the failure keep their new values.
                    if (!sendNotifications) _SendNotification = true;
                    returnValue = false;
                }
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Builds this object's location path by appending its own node (its ID, typed as Divider)
        /// to the parent path. For example, a two-node parent path gives a three-node path with
        /// this divider at index 2 and Count set to 3. Count is cast to byte, so 256 nodes would
        /// store 0. A null nodes array throws; with addNode false nothing changes.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.Divider;

                CIDNode[] newArray = new CIDNode[nodes.Length + 1];
                for (int index = 0; index < nodes.Length; ++index)
                {
                    newArray[index] = nodes[index];
                }
                newArray[newArray.Length - 1] = node;

                // TotalSize is taken from serializing the location ID, so this must come after
                // IDNode and Count are assigned.
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)newArray.Length;
                LocationID.IDNode = newArray;
                C1Packet.SPayload LocationIDPayload;

                LocationID.GetPayloadData(out LocationIDPayload);
				LocationID.TotalSize = LocationIDPayload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Matches only when this object's path is a prefix of the requested one: an equal-length
        /// match returns this, and a longer request is handed to GetLocalObjectFromChild. For
        /// example, own path [A,B] with request [A,B,C] goes to the child lookup, while [A,X]
        /// returns null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object returnObject = null;
            CLocationID myLocationID = LocationID;

            if (myLocationID.Count <= locationid.Count)
            {
                bool isMatch = true;
                ushort index;
                for (index = 0; index < myLocationID.Count; ++index)
                {
                    // Compares node by node with IDNode's Equals; the first mismatch ends the
                    // search.
                    if (!myLocationID.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        isMatch = false;
                        break;
                    }
                }

                if (isMatch)
                {
                    if (locationid.Count > myLocationID.Count)
                    {
                        returnObject = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        returnObject = this;
                    }
                }
            }
            return returnObject;
        }

        /// <summary>
        /// Uses the same prefix match as GetLocalObject; an exact match copies obj into this
        /// instance via SetValues only when obj is a CDivider, and otherwise returns false.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool returnValue = false;
            CLocationID myLocationID = LocationID;

            if (myLocationID.Count <= locationid.Count)
            {
                bool isMatch = true;
                ushort index;
                for (index = 0; index < myLocationID.Count; ++index)
                {
                    if (!myLocationID.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        isMatch = false;
                        break;
                    }
                }

                if (isMatch)
                {
                    if (locationid.Count > myLocationID.Count)
                    {
                        returnValue = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CDivider)
                        {
                            SetValues((CDivider)obj);
                            returnValue = true;
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Resolves the path first and returns null if nothing matches. The property ID then
        /// selects one of this instance's own property values, returned boxed; an unknown ID also
        /// gives null.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object returnValue = null;
            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CDivider)
                {
                switch (propertyid)
                {
                    case 0:
                        returnValue = Name;
                        break;
                    case 154:
                        returnValue = ID;
                        break;
                    case 65747:
                        returnValue = Left;
                        break;
                    case 65748:
                        returnValue = Right;
                        break;
                    case 65749:
                        returnValue = Top;
                        break;
                    case 65750:
                        returnValue = Bottom;
                        break;
                    case 65751:
                        returnValue = GPIOPinID;
                        break;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Once the path resolves to a CDivider this returns true for any property ID, including
        /// IDs that change nothing. Values pass through Convert and then the setters' clamping, so
        /// "70000" for Left (65747) stores 50000.00. A value Convert cannot handle throws, and
        /// nothing here catches it.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool returnValue = false;
            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CDivider)
                {
                    switch (propertyid)
                    {
                        case 0:
                            Name = Convert.ToString(value);
                            break;
                        case 154:
                            ID = Convert.ToUInt32(value);
                            break;
                        case 65747:
                            Left = Convert.ToDecimal(value);
                            break;
                        case 65748:
                            Right = Convert.ToDecimal(value);
                            break;
                        case 65749:
                            Top = Convert.ToDecimal(value);
                            break;
                        case 65750:
                            Bottom = Convert.ToDecimal(value);
                            break;
                        case 65751:
                            GPIOPinID = Convert.ToUInt32(value);
                            break;
                        }
                    returnValue = true;
                }
            }

            return returnValue;
        }
        #endregion

        #region Validation

        /// <summary>
        /// Empty strings are accepted; only null or more than 256 characters (Name_Max) fail.
        /// </summary>
        protected bool IsValidName(string name)
        {
            bool returnValue = true;

			if((name == null || name.Length < 0) || name.Length > 256)
            {
                returnValue = false;
            }

            return returnValue;
        }
        /// <summary>
        /// Range check against ID_Max; the ID setter clamps first, so values arriving from it
        /// already fall inside this range.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool returnValue = true;

            if (id < 0x00000000 || id > 0xFFFFFED8)
            {
                returnValue = false;
            }
            else if ((id - (0x00000000)) % 1 != 0 && id != 0xFFFFFED8)
            {
                returnValue = false;
            }
            return returnValue;
        }
        /// <summary>
        /// Accepts 0.00 to 50000.00 inclusive; the coordinate setters clamp into this range before
        /// calling these checks.
        /// </summary>
        protected bool IsValidLeft(decimal left)
        {
            bool returnValue = true;

            if (left < 0.00m || left > 50000.00m)
            {
                returnValue = false;
            }
            else if (((int)left - (0.00m)) % 1 != 0 && (int)left != (int)50000.00m)
            {
                returnValue = false;
            }
            return returnValue;
        }
        protected bool IsValidRight(decimal right)
        {
            bool returnValue = true;

            if (right < 0.00m || right > 50000.00m)
            {
                returnValue = false;
            }
            else if (((int)right - (0.00m)) % 1 != 0 && (int)right != (int)50000.00m)
            {
                returnValue = false;
            }
            return returnValue;
        }
        protected bool IsValidTop(decimal top)
        {
            bool returnValue = true;

            if (top < 0.00m || top > 50000.00m)
            {
                returnValue = false;
            }
            else if (((int)top - (0.00m)) % 1 != 0 && (int)top != (int)50000.00m)
            {
                returnValue = false;
            }
            return returnValue;
        }
        protected bool IsValidBottom(decimal bottom)
        {
            bool returnValue = true;

            if (bottom < 0.00m || bottom > 50000.00m)
            {
                returnValue = false;
            }
            else if (((int)bottom - (0.00m)) % 1 != 0 && (int)bottom != (int)50000.00m)
            {
                returnValue = false;
            }
            return returnValue;
        }
        /// <summary>
        /// Same range rule as IsValidID, using the GPIOPinID bounds.
        /// </summary>
        protected bool IsValidGPIOPinID(uint gpiopinid)
        {
            bool returnValue = true;

            if (gpiopinid < 0x00000000 || gpiopinid > 0xFFFFFED8)
            {
                returnValue = false;
            }
            else if ((gpiopinid - (0x00000000)) % 1 != 0 && gpiopinid != 0xFFFFFED8)
            {
                returnValue = false;
            }
            return returnValue;
        }

        #endregion

        /// <summary>
        /// Delegates entirely to CLocationID.Equals on the stored location ID.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool isMatch = true;

            isMatch = _LocationID.Equals(other);

            return isMatch;
        }
        #endregion

        #region Virtual Functions
        /// <summary>
        /// The base divider has no children, so a deeper path resolves to null; a derived type
        /// overrides this to descend further.
        /// </summary>
        virtual protected object GetLocalObjectFromChild(CLocationID locationid)
        {
            object returnObject = null;

            return returnObject;
        }

        /// <summary>
        /// Base counterpart for setting an object deeper in the path; it always reports failure.
        /// </summary>
        virtual protected bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool returnValue = false;

            return returnValue;
        }
        #endregion

        #endregion

        #region Event Handlers
        virtual public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Fires only when there are subscribers and _SendNotification is set; every property
        /// setter calls it with its own name, and SetPayloadData calls it once with "Divider".
        /// </summary>
        virtual protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null
                && _SendNotification)
            {

                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region V2 Conversion
        /// <summary>
        /// Builds from the V2 protocol object through the setters, so clamping and name validation
        /// apply; the location ID is converted into a new CLocationID. A null obj throws.
        /// </summary>
        public CDivider(RmrProtocol_V2.CDivider obj)
            : this()
        {
            Bottom = obj.Bottom;

            GPIOPinID = obj.GPIOPinID;

            ID = obj.ID;

            Left = obj.Left;

            Name = obj.Name;

            Right = obj.Right;

            Top = obj.Top;

            LocationID = new CLocationID(obj.LocationID);
        }

        #endregion

        #region V3 Conversion
        /// <summary>
        /// Same as the V2 conversion except that coordinates go through Convert.ToDecimal before
        /// the setters clamp them into 0.00 to 50000.00.
        /// </summary>
        public CDivider(RmrProtocol.CDivider obj)
            : this()
        {
            Bottom = Convert.ToDecimal(obj.Bottom);

            GPIOPinID = obj.GPIOPinID;

            ID = obj.ID;

            Left = Convert.ToDecimal(obj.Left);

            Name = obj.Name;

            Right = Convert.ToDecimal(obj.Right);

            Top = Convert.ToDecimal(obj.Top);

            LocationID = new CLocationID(obj.LocationID);
        }

        #endregion
    }
}
