/*
 * Holds one divider's settings (a name, an ID, four edge coordinates and a GPIO pin ID) plus the
 * location path that places the divider in an object tree. Values enter through validating
 * property setters, and those setters raise change notifications. SetPayloadData reads the fields
 * from a typed byte payload and GetPayloadData writes them back out in the same fixed order.
 * GetLocalObject and SetLocalObject match a requested CLocationID against this divider's own path.
 * GetValue and SetValue then read or write single fields, keyed by the numeric IDs that the static
 * *_PropertyID members publish.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;
using RmrProtocol;

namespace RmrProtocol
{
    /// <summary>
    /// Every scalar field lives in the private SDivider struct. The location path is kept apart
    /// from it in a CLocationID, so serialization, equality and path matching handle that path
    /// separately.
    /// </summary>
    public class CDivider : IDivider, INotifyPropertyChanged
    { 
        /// <summary>
        /// The struct is held by value, so each setter's assignment changes this instance's copy in
        /// place.
        /// </summary>
        private SDivider _Divider = new SDivider();
        /// <summary>
        /// Created eagerly so that SetDefaultValues and the payload methods can call into the
        /// location object without a null check.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        public CDivider() 
        {
            // Gives the struct's string a non-null value before any setter or getter runs, because
            // a fresh struct's Name starts as null.
            _Divider.Name = System.String.Empty;
            SetDefaultValues();
        }

        public CDivider(CDivider divider) :
            this()
        {
            // The chained this() call has already set the defaults and created a LocationID, so
            // SetValues overwrites a fully initialised object.
            this.SetValues(divider); 
        }
    
        ~CDivider()
        {
        }

        #region Public Properties

        public string Name
        {
            get { return _Divider.Name; }
            set
            {
                // Setters that reject a value leave the old value in place and raise no event.
                // Setters that accept a value raise PropertyChanged even if it equals the current
                // one.
                if (IsValidName(value))
                {
                    _Divider.Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        
        /// <summary>
        /// Each property has a group of static descriptors: Max, Min, Default, Increment,
        /// Precision, ReadOnly, ArrayCount, Description and PropertyID. Name_Max matches the
        /// 256-character limit that IsValidName checks.
        /// </summary>
        public static uint Name_Max
        {
            get { return 256; }
        }
        
        public static uint Name_Min
        {
            get { return 0; }
        }
        
        public static uint Name_Default
        {
            get { return 1; }
        }
        
        public static uint Name_Increment
        {
            get { return 1; }
        }

        public static byte Name_Precision
        {
            get { return 1; }
        }

        public static bool Name_ReadOnly
        {
            get { return false; }
        }
        
        public static uint Name_ArrayCount
        {
            get { return 0; }
        }

        public static string Name_Description
        {
            get { return "Name is the user defined name that will be given to an object."; }
        }

        /// <summary>
        /// The PropertyID values are the keys that GetValue and SetValue dispatch on, so a value
        /// changed here must also be changed in both of those methods.
        /// </summary>
        public static uint Name_PropertyID
        {
            get { return 0; }
        }

        public uint ID
        {
            get { return _Divider.ID; }
            set
            {
                if (IsValidID(value))
                {
                    _Divider.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        
        /// <summary>
        /// Matches the upper bound that IsValidID enforces.
        /// </summary>
        public static uint ID_Max
        {
            get { return 4294967040; }
        }
        
        public static uint ID_Min
        {
            get { return 0; }
        }
        
        public static uint ID_Default
        {
            get { return 0; }
        }
        
        public static uint ID_Increment
        {
            get { return 1; }
        }

        public static byte ID_Precision
        {
            get { return 1; }
        }

        public static bool ID_ReadOnly
        {
            get { return false; }
        }
        
        public static uint ID_ArrayCount
        {
            get { return 0; }
        }

        public static string ID_Description
        {
            get { return "ID is a value that will uniquely identify an object."; }
        }

        /// <summary>
        /// GetValue and SetValue route property id 154 to ID.
        /// </summary>
        public static uint ID_PropertyID
        {
            get { return 154; }
        }

        /// <summary>
        /// This and the next three coordinates share the same bounds (0 to 50000) and the same
        /// default of 1.
        /// </summary>
        public float Left
        {
            get { return _Divider.Left; }
            set
            {
                if (IsValidLeft(value))
                {
                    _Divider.Left = value;
                    OnPropertyChanged("Left");
                }
            }
        }
        
        /// <summary>
        /// Matches the inclusive upper bound in IsValidLeft, so a value of exactly 50000 is
        /// accepted.
        /// </summary>
        public static float Left_Max
        {
            get { return 50000; }
        }
        
        public static float Left_Min
        {
            get { return 0; }
        }
        
        public static float Left_Default
        {
            get { return 1; }
        }
        
        public static float Left_Increment
        {
            get { return 1; }
        }

        public static byte Left_Precision
        {
            get { return 1; }
        }

        public static bool Left_ReadOnly
        {
            get { return false; }
        }
        
        public static uint Left_ArrayCount
        {
            get { return 0; }
        }

        public static string Left_Description
        {
            get { return "Left of TopLeft point specifying divider location"; }
        }

        /// <summary>
        /// Left, Right, Top, Bottom and GPIOPinID use consecutive IDs from 65747 to 65751, in the
        /// order GetValue checks them.
        /// </summary>
        public static uint Left_PropertyID
        {
            get { return 65747; }
        }

        public float Right
        {
            get { return _Divider.Right; }
            set
            {
                if (IsValidRight(value))
                {
                    _Divider.Right = value;
                    OnPropertyChanged("Right");
                }
            }
        }
        
        public static float Right_Max
        {
            get { return 50000; }
        }
        
        public static float Right_Min
        {
            get { return 0; }
        }
        
        public static float Right_Default
        {
            get { return 1; }
        }
        
        public static float Right_Increment
        {
            get { return 1; }
        }

        public static byte Right_Precision
        {
            get { return 1; }
        }

        public static bool Right_ReadOnly
        {
            get { return false; }
        }
        
        public static uint Right_ArrayCount
        {
            get { return 0; }
        }

        public static string Right_Description
        {
            get { return "Right of BottomRight point specifying divider location"; }
        }

        public static uint Right_PropertyID
        {
            get { return 65748; }
        }

        public float Top
        {
            get { return _Divider.Top; }
            set
            {
                if (IsValidTop(value))
                {
                    _Divider.Top = value;
                    OnPropertyChanged("Top");
                }
            }
        }
        
        public static float Top_Max
        {
            get { return 50000; }
        }
        
        public static float Top_Min
        {
            get { return 0; }
        }
        
        public static float Top_Default
        {
            get { return 1; }
        }
        
        public static float Top_Increment
        {
            get { return 1; }
        }

        public static byte Top_Precision
        {
            get { return 1; }
        }

        public static bool Top_ReadOnly
        {
            get { return false; }
        }
        
        public static uint Top_ArrayCount
        {
            get { return 0; }
        }

        public static string Top_Description
        {
            get { return "Top of TopLeft point specifying divider location"; }
        }

        public static uint Top_PropertyID
        {
            get { return 65749; }
        }

        public float Bottom
        {
            get { return _Divider.Bottom; }
            set
            {
                if (IsValidBottom(value))
                {
                    _Divider.Bottom = value;
                    OnPropertyChanged("Bottom");
                }
            }
        }
        
        public static float Bottom_Max
        {
            get { return 50000; }
        }
        
        public static float Bottom_Min
        {
            get { return 0; }
        }
        
        public static float Bottom_Default
        {
            get { return 1; }
        }
        
        public static float Bottom_Increment
        {
            get { return 1; }
        }

        public static byte Bottom_Precision
        {
            get { return 1; }
        }

        public static bool Bottom_ReadOnly
        {
            get { return false; }
        }
        
        public static uint Bottom_ArrayCount
        {
            get { return 0; }
        }

        public static string Bottom_Description
        {
            get { return "Bottom of BottomRight point specifying divider location"; }
        }

        public static uint Bottom_PropertyID
        {
            get { return 65750; }
        }

        /// <summary>
        /// Validated by IsValidGPIOPinID, which applies the same upper bound as ID.
        /// </summary>
        public uint GPIOPinID
        {
            get { return _Divider.GPIOPinID; }
            set
            {
                if (IsValidGPIOPinID(value))
                {
                    _Divider.GPIOPinID = value;
                    OnPropertyChanged("GPIOPinID");
                }
            }
        }
        
        /// <summary>
        /// Matches the upper bound checked in IsValidGPIOPinID.
        /// </summary>
        public static uint GPIOPinID_Max
        {
            get { return 4294967040; }
        }
        
        public static uint GPIOPinID_Min
        {
            get { return 0; }
        }
        
        public static uint GPIOPinID_Default
        {
            get { return 0; }
        }
        
        public static uint GPIOPinID_Increment
        {
            get { return 1; }
        }

        public static byte GPIOPinID_Precision
        {
            get { return 1; }
        }

        public static bool GPIOPinID_ReadOnly
        {
            get { return false; }
        }
        
        public static uint GPIOPinID_ArrayCount
        {
            get { return 0; }
        }

        public static string GPIOPinID_Description
        {
            get { return "ID of GPIO Pin attached to this divider"; }
        }

        public static uint GPIOPinID_PropertyID
        {
            get { return 65751; }
        }

        /// <summary>
        /// Replaces the reference directly, with no validation and no PropertyChanged event.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }
        #endregion
    
        #region Public Methods

        /// <summary>
        /// Each assignment goes through its validating setter, so each default must pass its own
        /// check. LocationID is reset in place, not replaced.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Fundamental properties
            Name = "";
            ID = 0;
            Left = 1;
            Right = 1;
            Top = 1;
            Bottom = 1;
            GPIOPinID = 0;
            // Containted objects
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Scalars are copied through the setters, so any value from the source that fails
        /// validation leaves this object's current value unchanged.
        /// </summary>
        public void SetValues(CDivider divider)
        {
            // Fundamental properties
            Name = divider.Name;
            ID = divider.ID;
            Left = divider.Left;
            Right = divider.Right;
            Top = divider.Top;
            Bottom = divider.Bottom;
            GPIOPinID = divider.GPIOPinID;
            // Containted objects
            C1Packet.SPayload locationIDpayload;
            // The source's location is serialized and then loaded into a brand-new CLocationID, so
            // the two dividers never share one location object. Passing false to SetPayloadData
            // loads every part of that payload.
            divider.LocationID.GetPayloadData(out locationIDpayload);
            LocationID = new CLocationID();
            LocationID.SetPayloadData(locationIDpayload, false);
        }

        /// <summary>
        /// Both objects must be CDivider, every scalar field must match by ==, and the location
        /// paths must match by CLocationID.Equals. Under float ==, a NaN coordinate is never equal
        /// to anything.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CDivider &&
                _Divider.Name == (other as CDivider)._Divider.Name &&
                _Divider.ID == (other as CDivider)._Divider.ID &&
                _Divider.Left == (other as CDivider)._Divider.Left &&
                _Divider.Right == (other as CDivider)._Divider.Right &&
                _Divider.Top == (other as CDivider)._Divider.Top &&
                _Divider.Bottom == (other as CDivider)._Divider.Bottom &&
                _Divider.GPIOPinID == (other as CDivider)._Divider.GPIOPinID &&
                _LocationID.Equals((other as CDivider)._LocationID);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // Uses the 17/31 combine. After the name step the hash is 17*31 + nameHash = 527 +
                // nameHash, and each later field multiplies by 31 again. unchecked makes overflow
                // wrap instead of throw. LocationID is left out, so objects equal under Equals
                // still hash alike.
                int hash = 17;
                hash = hash * 31 + (_Divider.Name == null ? 0 : _Divider.Name.GetHashCode());
                hash = hash * 31 + _Divider.ID.GetHashCode();
                hash = hash * 31 + _Divider.Left.GetHashCode();
                hash = hash * 31 + _Divider.Right.GetHashCode();
                hash = hash * 31 + _Divider.Top.GetHashCode();
                hash = hash * 31 + _Divider.Bottom.GetHashCode();
                hash = hash * 31 + _Divider.GPIOPinID.GetHashCode();
                return hash;
            }
        }

        public virtual bool IsValid()
        {
            return
                    IsValidName(_Divider.Name) ||
                    IsValidID(_Divider.ID) ||
                    IsValidLeft(_Divider.Left) ||
                    IsValidRight(_Divider.Right) ||
                    IsValidTop(_Divider.Top) ||
                    IsValidBottom(_Divider.Bottom) ||
                    IsValidGPIOPinID(_Divider.GPIOPinID);
        }

        /// <summary>
        /// Byte layout: the name as a nested string payload, then ID, Left, Right, Top, Bottom and
        /// GPIOPinID at 4 bytes each, then the nested location payload. SetPayloadData reads the
        /// fields back in this same order.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool Return = true;
            // Stamps the payload with the Divider type before the body is built. SetPayloadData
            // checks this type and rejects payloads without it.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Divider, 1);
            try
            {
                // Fundamental Data Types
                C1Packet.SPayload tmp = C1Packet.CreateStringPayload(_Divider.Name, 0);
                C1Packet.SPayload locationIDpayload;
                _LocationID.GetPayloadData(out locationIDpayload);

                uint index = 0;
                // For example, a name payload with PayloadLength 10 and a location payload with
                // PayloadLength 20 give 10 + 24 + 20 = 54 bytes. The index steps below advance by
                // exactly these amounts.
                uint size = tmp.Header.PayloadLength + 4 + 4 + 4 + 4 + 4 + 4 +
                            locationIDpayload.Header.PayloadLength;
                payload.Payload = new byte[size];
                // _Divider.Name
                C1Packet.PayloadToByteArray(tmp).CopyTo(payload.Payload, index);
                index += tmp.Header.PayloadLength;
                // ID
                BitConverter.GetBytes(_Divider.ID).CopyTo(payload.Payload, index);
                index += 4;
                // Left
                BitConverter.GetBytes(_Divider.Left).CopyTo(payload.Payload, index);
                index += 4;
                // Right
                BitConverter.GetBytes(_Divider.Right).CopyTo(payload.Payload, index);
                index += 4;
                // Top
                BitConverter.GetBytes(_Divider.Top).CopyTo(payload.Payload, index);
                index += 4;
                // Bottom
                BitConverter.GetBytes(_Divider.Bottom).CopyTo(payload.Payload, index);
                index += 4;
                // GPIOPinID
                BitConverter.GetBytes(_Divider.GPIOPinID).CopyTo(payload.Payload, index);
                index += 4;
                // _LocationID
                C1Packet.PayloadToByteArray(locationIDpayload).CopyTo(payload.Payload, index);
                index += locationIDpayload.Header.PayloadLength;
                // Complete paylod structure
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception while building or copying the bytes makes the method return false.
                // The payload may then be only partly filled.
                Return = false;
            }
            return Return;
        }

        /// <summary>
        /// isCopy true skips Name, ID and the location path but still reads the coordinates and
        /// GPIOPinID. This lets another divider's geometry be copied without taking its identity.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool Return = true;
            // A payload of any other type is rejected without touching this object.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Divider)
            {
                try
                {
                    // Fundamental Data Types
                    uint index = 0;
                    // Reading the nested name payload moves index past it, so the 4-byte fields
                    // that follow start at the correct offset.
                    C1Packet.SPayload tmp = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy) Name = Encoding.UTF8.GetString(tmp.Payload);
                    // index still advances past the ID when isCopy is true, so the later fields
                    // stay aligned.
                    if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += 4;
                    // Each value goes through its setter, so out-of-range coordinates are dropped
                    // silently while parsing continues. A payload too short for any read throws,
                    // and the catch returns false.
                    Left = BitConverter.ToSingle(payload.Payload, (int)index);
                    index += 4;
                    Right = BitConverter.ToSingle(payload.Payload, (int)index);
                    index += 4;
                    Top = BitConverter.ToSingle(payload.Payload, (int)index);
                    index += 4;
                    Bottom = BitConverter.ToSingle(payload.Payload, (int)index);
                    index += 4;
                    GPIOPinID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += 4;
                    // Contained in this object
                    // _LocationID
                    if (!isCopy)
                    {
                        // The location payload is read only when its bytes are needed. When isCopy
                        // is true, index simply stops before them.
                        C1Packet.SPayload locationIDpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        _LocationID.SetPayloadData(locationIDpayload, isCopy);
                    }
                }
                catch
                {
                    Return = false;
                }
            }
            else
            {
                Return = false;
            }
            return Return;
        }

        /// <summary>
        /// With addNode false the method does nothing. With addNode true, a null nodes array throws
        /// on nodes.Length.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                // The appended node identifies this divider by its current ID and object type. The
                // ID therefore has to be set before this call.
                CIDNode thisNode = new CIDNode();
                thisNode.ObjectID = ID;
                thisNode.Type = (ushort)Constants.EObjects.Divider;
                // Copies the parent path and adds one slot. For example, 2 incoming nodes give a
                // 3-node path whose last entry, index 2, is this divider.
                CIDNode[] locationNodes = new CIDNode[nodes.Length + 1];
                for (int n = 0; n < nodes.Length; ++n)
                {
                    locationNodes[n] = nodes[n];
                }
                locationNodes[locationNodes.Length - 1] = thisNode;
                // Count is stored as a byte, and TotalSize is computed last because it comes from
                // serializing the path built by the lines above it.
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)locationNodes.Length;
                LocationID.IDNode = locationNodes;
                C1Packet.SPayload locationIDpayload;
                LocationID.GetPayloadData(out locationIDpayload);
                // TotalSize is the serialized length of this location, so it must be refreshed
                // whenever IDNode or Count changes.
                LocationID.TotalSize = locationIDpayload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Returns this divider when the requested path equals its own path. Returns whatever
        /// GetLocalObjectFromChild finds when the request goes deeper. Otherwise returns null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object Return = null;
            CLocationID thisLocationID = LocationID;
            // If this path is longer than the requested one, the request cannot point here or
            // below, so the result stays null.
            if (thisLocationID.Count <= locationid.Count)
            {
                // Check each ID from this up to the ID being looked for
                bool isMatch = true;
                // Compares the shared prefix node by node. This relies on the requested IDNode
                // array holding at least this path's Count entries. A Count of 0 skips the loop
                // and matches any request.
                for (ushort i = 0; i < thisLocationID.Count; ++i)
                {
                    if (!thisLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isMatch = false;
                        break;
                    }
                }
                if (isMatch)
                {
                    // For example, this path of 2 nodes and a request of 3 nodes with the same
                    // first 2 goes to the child lookup. That lookup returns null in this class
                    // unless a subclass overrides it.
                    if (locationid.Count > thisLocationID.Count)
                    {
                        // This class is a child of the top class to be searched for
                        Return = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        // This is the object to used as a parent
                        Return = this;
                    }
                }
            }
            return Return;
        }

        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match, obj must be a CDivider
        /// for its values to be copied in.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool Return = false;
            CLocationID thisLocationID = LocationID;
            if (thisLocationID.Count <= locationid.Count)
            {
                // Check each ID from this up to the ID being looked for
                bool isMatch = true;
                for (ushort i = 0; i < thisLocationID.Count; ++i)
                {
                    if (!thisLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isMatch = false;
                        break;
                    }
                }
                if (isMatch)
                {
                    if (locationid.Count > thisLocationID.Count)
                    {
                        // This class is a child of the top class to be searched for
                        Return = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // This is the object to set
                        if (obj is CDivider)
                        {
                            // Copies the values into this instance and does not replace it, so
                            // existing references and event subscribers stay attached.
                            SetValues((CDivider)obj);
                            Return = true;
                        }
                    }
                }
            }
            return Return;
        }

        /// <summary>
        /// Resolves the path first. Values are then always read from this instance, not from lobj.
        /// An unknown property id, or a path that does not resolve, returns null.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object Return = null;
            object lobj = this.GetLocalObject(locationid);
            if (lobj != null)
            {
                // These literals must stay in step with the *_PropertyID constants above.
                if (propertyid == 0)
                {
                    if (lobj is CDivider) Return = Name;
                }
                else if (propertyid == 154)
                {
                    if (lobj is CDivider) Return = ID;
                }
                else if (propertyid == 65747)
                {
                    if (lobj is CDivider) Return = Left;
                }
                else if (propertyid == 65748)
                {
                    if (lobj is CDivider) Return = Right;
                }
                else if (propertyid == 65749)
                {
                    if (lobj is CDivider) Return = Top;
                }
                else if (propertyid == 65750)
                {
                    if (lobj is CDivider) Return = Bottom;
                }
                else if (propertyid == 65751)
                {
                    if (lobj is CDivider) Return = GPIOPinID;
                }
            }
            return Return;
        }

        /// <summary>
        /// Returns true whenever the path resolves to a CDivider, even when the property id is
        /// unknown or the setter rejected the converted value.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool Return = false;
            object lobj = this.GetLocalObject(locationid);
            if (lobj != null)
            {
                if (propertyid == 0)
                {
                    // Convert.ToString turns a null value into an empty string. The numeric
                    // Convert calls throw on values they cannot convert, for example a negative
                    // number to UInt32, and nothing here catches that.
                    if (lobj is CDivider) Name = Convert.ToString(value);
                }
                else if (propertyid == 154)
                {
                    if (lobj is CDivider) ID = Convert.ToUInt32(value);
                }
                else if (propertyid == 65747)
                {
                    if (lobj is CDivider) Left = Convert.ToSingle(value);
                }
                else if (propertyid == 65748)
                {
                    if (lobj is CDivider) Right = Convert.ToSingle(value);
                }
                else if (propertyid == 65749)
                {
                    if (lobj is CDivider) Top = Convert.ToSingle(value);
                }
                else if (propertyid == 65750)
                {
                    if (lobj is CDivider) Bottom = Convert.ToSingle(value);
                }
                else if (propertyid == 65751)
                {
                    if (lobj is CDivider) GPIOPinID = Convert.ToUInt32(value);
                }
                Return = lobj is CDivider;
            }
            return Return;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Accepts strings of 0 to 256 characters, so an empty name is valid. null is rejected.
        /// </summary>
        protected bool IsValidName(string name)
        {
            // Check value
            bool Return = true;
            if (name == null || name.Length < 0 || name.Length > 256)
            {
                Return = false;
            }
            return Return;
        }

        /// <summary>
        /// Accepts 0 up to the ID_Max bound inclusive, and rejects anything above it.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            // Check value
            bool Return = true;
            if (id < 0 || id > 4294967040)
            {
                Return = false;
            }
            else if (((id - 0) % 1) != 0 && id != 4294967040)
            {
                Return = false;
            }
            return Return;
        }

        /// <summary>
        /// Accepts 0 to 50000 inclusive. For example, -1 and 50000.5 fail the range test, while 0
        /// and 50000 pass. The same rule appears in the Right, Top and Bottom checks.
        /// </summary>
        protected bool IsValidLeft(float left)
        {
            // Check value
            bool Return = true;
            if (left < 0 || left > 50000)
            {
                Return = false;
            }
            else if (((int)(left - 0) % 1) != 0 && (int)left != 50000)
            {
                Return = false;
            }
            return Return;
        }

        protected bool IsValidRight(float right)
        {
            // Check value
            bool Return = true;
            if (right < 0 || right > 50000)
            {
                Return = false;
            }
            else if (((int)(right - 0) % 1) != 0 && (int)right != 50000)
            {
                Return = false;
            }
            return Return;
        }

        protected bool IsValidTop(float top)
        {
            // Check value
            bool Return = true;
            if (top < 0 || top > 50000)
            {
                Return = false;
            }
            else if (((int)(top - 0) % 1) != 0 && (int)top != 50000)
            {
                Return = false;
            }
            return Return;
        }

        protected bool IsValidBottom(float bottom)
        {
            // Check value
            bool Return = true;
            if (bottom < 0 || bottom > 50000)
            {
                Return = false;
            }
            else if (((int)(bottom - 0) % 1) != 0 && (int)bottom != 50000)
            {
                Return = false;
            }
            return Return;
        }

        /// <summary>
        /// Applies the same bounds as IsValidID, so GPIOPinID_Max and ID_Max share one value.
        /// </summary>
        protected bool IsValidGPIOPinID(uint gpiopinid)
        {
            // Check value
            bool Return = true;
            if (gpiopinid < 0 || gpiopinid > 4294967040)
            {
                Return = false;
            }
            else if (((gpiopinid - 0) % 1) != 0 && gpiopinid != 4294967040)
            {
                Return = false;
            }
            return Return;
        }

        /// <summary>
        /// Compares only the location path, through CLocationID.Equals, and ignores all scalar
        /// fields.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool Return = true;
            Return = _LocationID.Equals(other);
            return Return;
        }

        /// <summary>
        /// Returns null here, so a request deeper than this divider's own path finds nothing. Types
        /// that hold children override this to continue the search.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }

        /// <summary>
        /// Returns false here, so SetLocalObject cannot reach below this divider unless a subclass
        /// overrides this.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }

        #endregion

        #region Structures

        /// <summary>
        /// Sequential layout with Pack = 1 keeps the fields in declaration order with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SDivider
        {
            public string Name;
            public uint ID;
            public float Left;
            public float Right;
            public float Top;
            public float Bottom;
            public uint GPIOPinID;
        };

        #endregion

        #region Events

        /// <summary>
        /// Raised by each property setter after it accepts a value. SetValues, SetDefaultValues and
        /// SetPayloadData therefore raise one event per field they accept.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        // This method is called by the Set accessor of each property.
        protected void OnPropertyChanged(string name)
        {
            // When nothing is subscribed, the handler is null and raising the event does nothing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
