/*
 * Holds one controller's settings (device ID, port index on that device, X and Y coordinates) plus
 * a CLocationID path that places it in an object tree, and converts them to and from a C1Packet
 * payload. Every field write goes through a property setter that range-checks the value and raises
 * PropertyChanged only when the value is accepted, so defaults, copies, payload decoding and
 * SetValue share one validation path. GetValue and SetValue first resolve a requested path through
 * GetLocalObject, which matches the own path as a prefix, and then pick a field by numeric
 * property ID.
 */
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System;
using System.ComponentModel;

namespace RmrProtocol
{
    public class CController : IController, INotifyPropertyChanged
    {
        /// <summary>
        /// Pack = 1 leaves no padding, so the fields take 4 + 1 + 4 + 4 = 13 bytes, the same fixed
        /// prefix length GetPayloadData writes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SController
        {
            // Private Variable Fields
            public UInt32 DeviceID;
            public byte DevicePortIndex;
            public float X;
            public float Y;
        }
        private SController _Controller = new SController();
        private CLocationID _LocationID = new CLocationID();

        public CController()
        {
            SetDefaultValues();
        }
        /// <summary>
        /// The chained constructor applies defaults first, and then they are overwritten from the
        /// source; a null source throws NullReferenceException.
        /// </summary>
        public CController(CController controller)
            : this()
        {
            SetValues(controller);
        }
        ~CController()
        {
        }

        #region Public Struct Get/Set Methods
        /// <summary>
        /// A rejected value keeps the old one, raises no event and reports no error to the caller,
        /// so read the property back to confirm a write.
        /// </summary>
        public UInt32 DeviceID
        {
            get { return _Controller.DeviceID; }
            set
            {
                // If the value is valid, then assign it and
                // throw a property changed event
                if (IsValidDeviceID(value))
                {
                    _Controller.DeviceID = value;
                    OnPropertyChanged("DeviceID");
                }
            }
        }
        /// <summary>
        /// The validator's bounds cover the whole byte range, so every value is stored.
        /// </summary>
        public byte DevicePortIndex
        {
            get { return _Controller.DevicePortIndex; }
            set
            {
                // If the value is valid, then assign it and
                // throw a property changed event
                if (IsValidDevicePortIndex(value))
                {
                    _Controller.DevicePortIndex = value;
                    OnPropertyChanged("DevicePortIndex");
                }
            }
        }
        /// <summary>
        /// For example 12.34 is stored but 12.345 is ignored, per IsValidX.
        /// </summary>
        public float X
        {
            get { return _Controller.X; }
            set
            {
                // If the value is valid, then assign it and
                // throw a property changed event
                if (IsValidX(value))
                {
                    _Controller.X = value;
                    OnPropertyChanged("X");
                }
            }
        }
        public float Y
        {
            get { return _Controller.Y; }
            set
            {
                // If the value is valid, then assign it and
                // throw a property changed event
                if (IsValidY(value))
                {
                    _Controller.Y = value;
                    OnPropertyChanged("Y");
                }
            }
        }
         #endregion

        #region Public Instance Methods
        /// <summary>
        /// Static metadata per property. The limits and defaults repeat the literals in the
        /// IsValid* methods and SetDefaultValues, and the PropertyID values are the case labels in
        /// GetValue and SetValue, so editing one copy alone makes them disagree.
        /// </summary>
        public static UInt32 DeviceID_Max { get { return 4294967040; } }
        public static UInt32 DeviceID_Min { get { return 0; } }
        public static UInt32 DeviceID_Default { get { return 0; } }
        public static UInt32 DeviceID_Increment { get { return 1; } }
        public static byte DeviceID_Precision { get { return 1; } }
        public static bool DeviceID_ReadOnly { get { return false; } }
        public static UInt32 DeviceID_ArrayCount { get { return 0; } }
        public static string DeviceID_Description { get { return "ID is a value that will uniquely identify an object."; } }
        public static UInt32 DeviceID_PropertyID { get { return 65815; } }
        public static byte DevicePortIndex_Max { get { return 255; } }
        public static byte DevicePortIndex_Min { get { return 0; } }
        public static byte DevicePortIndex_Default { get { return 0; } }
        public static byte DevicePortIndex_Increment { get { return 1; } }
        public static byte DevicePortIndex_Precision { get { return 1; } }
        public static bool DevicePortIndex_ReadOnly { get { return false; } }
        public static UInt32 DevicePortIndex_ArrayCount { get { return 0; } }
        public static string DevicePortIndex_Description { get { return "Index of serial port on device."; } }
        public static UInt32 DevicePortIndex_PropertyID { get { return 65816; } }
        public static float X_Max { get { return 50000.0f; } }
        public static float X_Min { get { return 0.0f; } }
        public static float X_Default { get { return 1.0f; } }
        public static float X_Increment { get { return 0.01f; } }
        public static byte X_Precision { get { return 2; } }
        public static bool X_ReadOnly { get { return false; } }
        public static UInt32 X_ArrayCount { get { return 0; } }
        public static string X_Description { get { return "X is a value that represents the horizontal coordinate point."; } }
        public static UInt32 X_PropertyID { get { return 65817; } }
        public static float Y_Max { get { return 50000.0f; } }
        public static float Y_Min { get { return 0.0f; } }
        public static float Y_Default { get { return 1.0f; } }
        public static float Y_Increment { get { return 0.01f; } }
        public static byte Y_Precision { get { return 2; } }
        public static bool Y_ReadOnly { get { return false; } }
        public static UInt32 Y_ArrayCount { get { return 0; } }
        public static string Y_Description { get { return "Y is a value that represents the vertical coordinate point."; } }
        public static UInt32 Y_PropertyID { get { return 65818; } }
        /// <summary>
        /// Assigns through the setters, so each default raises PropertyChanged. Because the method
        /// is virtual, an override also runs from this class's constructor, before the subclass
        /// constructor body.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            DeviceID = 0;
            DevicePortIndex = 0;
            X = 1.0f;
            Y = 1.0f;
            LocationID.SetDefaultValues();
        }
        public void SetValues(CController controller)
        {
            DeviceID = controller.DeviceID;
            DevicePortIndex = controller.DevicePortIndex;
            X = controller.X;
            Y = controller.Y;
            // The path is copied by encoding the source's CLocationID and decoding it into a new
            // instance, so the two objects never hold the same CLocationID reference, and anyone
            // holding the previous one keeps the old path.
            C1Packet.SPayload idsPayload;
            controller.LocationID.GetPayloadData(out idsPayload);
            LocationID = new CLocationID();
            LocationID.SetPayloadData(idsPayload, false);
        }
        public override bool Equals(object other)
        {
            return other is CController
                && _Controller.DeviceID == ((CController)other)._Controller.DeviceID
                && _Controller.DevicePortIndex == ((CController)other)._Controller.DevicePortIndex
                && _Controller.X == ((CController)other)._Controller.X
                && _Controller.Y == ((CController)other)._Controller.Y
                && _LocationID.Equals(((CController)other)._LocationID);
        }
        /// <summary>
        /// Folds the fields with multiply-by-31 inside an unchecked block, so overflow wraps
        /// instead of throwing; DeviceID 2 and port 1 give 2 * 31 + 1 = 63 before the float hashes
        /// are added. The location path is not hashed.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = _Controller.DeviceID.GetHashCode();
                hash = hash * 31 + _Controller.DevicePortIndex.GetHashCode();
                hash = hash * 31 + _Controller.X.GetHashCode();
                hash = hash * 31 + _Controller.Y.GetHashCode();
                return hash;
            }
        }
        public virtual bool IsValid()
        {
            return IsValidDeviceID(_Controller.DeviceID) ||
            IsValidDevicePortIndex(_Controller.DevicePortIndex) ||
            IsValidX(_Controller.X) ||
            IsValidY(_Controller.Y);
        }
        /// <summary>
        /// Writes a 13-byte prefix (DeviceID, port, X, Y in BitConverter's host byte order)
        /// followed by the encoded location path. Any exception returns false, but payload is still
        /// initialized with the Controller type, so check the result before using it.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            UInt32 dest_offset;
            UInt32 packetSize;
            C1Packet.SPayload idsPayload;

            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Controller, 1);
            try
            {
                _LocationID.GetPayloadData(out idsPayload);

                dest_offset = 0;
                // 13 is the byte count of the four fields; the nested path is sized from its
                // header length.
                packetSize = 13 + idsPayload.Header.PayloadLength;
                payload.Payload = new byte[packetSize];

                // Offsets advance 0, 4, 5, 9, 13, and SetPayloadData reads in this same order, so
                // the two must change together.
                BitConverter.GetBytes(_Controller.DeviceID).CopyTo(payload.Payload, dest_offset);
                dest_offset += sizeof(UInt32);
                payload.Payload[dest_offset++] = _Controller.DevicePortIndex;
                BitConverter.GetBytes(_Controller.X).CopyTo(payload.Payload, dest_offset);
                dest_offset += sizeof(float);
                BitConverter.GetBytes(_Controller.Y).CopyTo(payload.Payload, dest_offset);
                dest_offset += sizeof(float);

                C1Packet.PayloadToByteArray(idsPayload).CopyTo(payload.Payload, dest_offset);
                dest_offset += idsPayload.Header.PayloadLength;

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Reads the GetPayloadData layout back through the setters, so a value that fails
        /// validation keeps the old one while later fields still load. Another payload type returns
        /// false with nothing changed; with isCopy true, only the four fields are read and the path
        /// is left alone.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;
            UInt32 src_offset;
            C1Packet.SPayload idsPayload;

            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Controller)
            {
                try
                {
                    src_offset = 0;
                    DeviceID = BitConverter.ToUInt32(payload.Payload, (int)src_offset);
                    src_offset += sizeof(UInt32);
                    DevicePortIndex = payload.Payload[src_offset++];
                    X = BitConverter.ToSingle(payload.Payload, (int)src_offset);
                    src_offset += sizeof(float);
                    Y = BitConverter.ToSingle(payload.Payload, (int)src_offset);
                    src_offset += sizeof(float);

                    if (!isCopy)
                    {
                        // src_offset is 13 here and is passed by ref, so the nested decode
                        // continues where the fields ended.
                        idsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref src_offset);
                        LocationID.SetPayloadData(idsPayload, isCopy);
                    }
                }
                catch
                {
                    // Fields decoded before a failure, such as a truncated buffer, stay assigned,
                    // so false can mean a partial update.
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
        /// Sets the own path to the given parents plus one Controller node keyed by the DeviceID
        /// read now, so changing DeviceID later leaves the path stale until this runs again. With
        /// addNode false nothing changes; a null nodes array throws NullReferenceException.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            CIDNode tempNode;
            CIDNode[] tempNodes;
            C1Packet.SPayload idsPayload;

            if (addNode)
            {
                tempNode = new CIDNode();
                tempNode.ObjectID = DeviceID;
                tempNode.Type = (ushort)Constants.EObjects.Controller;

                // Copies into a new array one slot longer, so parents [A, B] become [A, B, self]
                // and the caller's array is untouched.
                tempNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    tempNodes[i] = nodes[i];
                }
                tempNodes[tempNodes.Length - 1] = tempNode;

                LocationID.VersionNumber = 1;
                // In the default unchecked context the byte cast wraps, so 256 nodes store Count
                // 0.
                LocationID.Count = (byte)tempNodes.Length;
                LocationID.IDNode = tempNodes;
                LocationID.GetPayloadData(out idsPayload);
                // TotalSize is computed by encoding the path after Count and IDNode are set.
                LocationID.TotalSize = idsPayload.Header.PayloadLength;
            }
        }
	    /// <summary>
	    /// The own path must be a prefix of the request. For own path [A, B]: [A, B] returns this;
	    /// [A, B, C] goes to GetLocalObjectFromChild, which returns null here; [A] or [A, X]
	    /// returns null.
	    /// </summary>
	    public virtual object GetLocalObject( CLocationID locationid )
        {
            object result = null;
            CLocationID controllerID = LocationID;

            if( locationid.Count < controllerID.Count )
                return result;

            bool match = true;
            for( ushort i = 0; i < controllerID.Count; i++ )
            {
                if( !controllerID.IDNode[i].Equals( locationid.IDNode[i] ) )
                {
                    match = false;
                    break;
                }
            }

            if( match )
            {
                if( locationid.Count > controllerID.Count )
                    result = GetLocalObjectFromChild( locationid );
                else
                    result = this;
            }

            return result;
        }
        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match it copies a
        /// CController's values into this instance rather than storing obj, and it returns false
        /// for any other type.
        /// </summary>
        public virtual bool SetLocalObject( CLocationID locationid, object obj )
        {
            bool result = false;
            CLocationID controllerID = LocationID;

            if( locationid.Count < controllerID.Count )
                return result;

            bool match = true;
            for( ushort i = 0; i < controllerID.Count; i++ )
            {
                if( !controllerID.IDNode[i].Equals( locationid.IDNode[i] ) )
                {
                    match = false;
                    break;
                }
            }

            if( match )
            {
                if( locationid.Count > controllerID.Count )
                    result = SetLocalObjectToChild( locationid, obj );
                else
                {
                    if( obj is CController )
                    {
                        SetValues( (CController)obj );
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the boxed value for one of the IDs 65815 to 65818, read from this instance. It
        /// returns null when the path does not resolve or the ID is unknown.
        /// </summary>
        public virtual object GetValue( CLocationID locationid, UInt32 propertyid )
        {
            object result = null;

            object obj = this.GetLocalObject( locationid );
            if( obj != null)
            {
                if( obj is CController )
                {
                    switch( propertyid )
                    {
                        case 65815:
                            result = DeviceID;
                            break;
                        case 65816:
                            result = DevicePortIndex;
                            break;
                        case 65817:
                            result = X;
                            break;
                        case 65818:
                            result = Y;
                            break;
                    }
                }
                else
                {
                }
            }

            return result;
        }
        /// <summary>
        /// Conversion errors, such as 300 for the port or a non-numeric string, throw out of this
        /// method. The result is true whenever the path resolves to a CController, even if the ID
        /// matched no case or the setter rejected the value.
        /// </summary>
        public virtual bool SetValue( CLocationID locationid, UInt32 propertyid, object value )
        {
            bool result = false;
            
            object obj = this.GetLocalObject( locationid );
            if( obj != null )
            {
                if( obj is CController )
                {
                    switch( propertyid )
                    {
                        case 65815:
                            DeviceID = Convert.ToUInt32( value );
                            break;
                        case 65816:
                            DevicePortIndex = Convert.ToByte( value );
                            break;
                        case 65817:
                            X = Convert.ToSingle( value );
                            break;
                        case 65818:
                            Y = Convert.ToSingle( value );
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

        #region Protected Instance Methods
	    /// <summary>
	    /// Accepts 0 to 4294967040 inclusive; 4294967041 and above are rejected.
	    /// </summary>
	    protected bool IsValidDeviceID( UInt32 deviceid )
        {
            bool result = true;
            if ((deviceid < 0) || (deviceid > 4294967040))
            {
                result = false;
            }
            else if (((deviceid - 0) % 1) != 0)
            {
                if ((deviceid != 4294967040) || (deviceid != 4294967040))
                {
                    result = false;
                }
            }

            return result;
        }

        protected bool IsValidDevicePortIndex(byte deviceportindex)
        {
            bool result = true;
            if ((deviceportindex < 0) || (deviceportindex > 255))
            {
                result = false;
            }
            else if (((deviceportindex - 0) % 1) != 0)
            {
                if ((deviceportindex != 255) || (deviceportindex != 255))
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Scales by 1000, rounds with Convert.ToInt64, then requires 0 to 50000000 and a multiple
        /// of 10, which means 0 to 50000 in 0.01 steps. Example: 3.14 gives 3140 and passes; 3.145
        /// gives 3145, leaves remainder 5, and fails. Rounding turns -0.0004 into 0, so it passes.
        /// NaN, or a scaled value beyond the long range, throws OverflowException through the
        /// setter.
        /// </summary>
        protected bool IsValidX(float x)
        {
            bool result = true;
            if ((System.Convert.ToInt64((x * 1000)) < System.Convert.ToInt64(0)) || (System.Convert.ToInt64((x * 1000)) > System.Convert.ToInt64(50000000)))
            {
                result = false;
            }
            else if ((System.Convert.ToInt64((x * 1000)) % System.Convert.ToInt64(10)) != 0)
            {
                if ((x != 50000f) || (x != 50000f))
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Same scaled test as IsValidX, used for Y.
        /// </summary>
        protected bool IsValidY(float y)
        {
            bool result = true;
            if ((System.Convert.ToInt64((y * 1000)) < System.Convert.ToInt64(0)) || (System.Convert.ToInt64((y * 1000)) > System.Convert.ToInt64(50000000)))
            {
                result = false;
            }
            else if ((System.Convert.ToInt64((y * 1000)) % System.Convert.ToInt64(10)) != 0)
            {
                if ((y != 50000f) || (y != 50000f))
                {
                    result = false;
                }
            }

            return result;
        } 
        #endregion

        #region Header File
        public bool LocationIDEquals( CLocationID other )
        {
            bool result = true;
            result = _LocationID.Equals( other );

            return result;
        }
        /// <summary>
        /// The setter stores the reference as given, so the caller shares it; null makes
        /// GetLocalObject throw NullReferenceException.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }
        /// <summary>
        /// Hook for paths longer than the own one. This class returns null here and false in
        /// SetLocalObjectToChild, so such paths resolve to nothing unless a subclass overrides
        /// them.
        /// </summary>
        protected virtual object GetLocalObjectFromChild( CLocationID locationid )
        {
            return null;
        }
        protected virtual bool SetLocalObjectToChild( CLocationID locationid, object obj )
        {
            return false;
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the delegate before the null check, so an unsubscribe on another thread between
        /// the check and the call cannot cause a NullReferenceException.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
