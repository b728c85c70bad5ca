using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 controller placed in a room.
    /// </summary>
    public class CController : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SController
        {
            public UInt32 ID;
            public UInt32 DeviceID;
            public byte DevicePortIndex;
            public float X;
            public float Y;
        }

        private SController _Controller = new SController();
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CController()
        {
            SetDefaultValues();
        }

        public CController(CController controller) : this()
        {
            SetValues(controller);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CController(RmrProtocol_V2.CController obj) : this()
        {
            LocationID = new CLocationID(obj.LocationID);
            DeviceID = obj.DeviceID;
            DevicePortIndex = obj.DevicePortIndex;
            X = Convert.ToSingle(obj.X);
            Y = Convert.ToSingle(obj.Y);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CController(RmrProtocol.CController obj) : this()
        {
            LocationID = new CLocationID(obj.LocationID);
            DeviceID = Convert.ToUInt32(obj.DeviceID);
            DevicePortIndex = Convert.ToByte(obj.DevicePortIndex);
            X = Convert.ToSingle(obj.X);
            Y = Convert.ToSingle(obj.Y);
        }

        public UInt32 ID
        {
            get { return _Controller.ID; }
            set
            {
                if (value > ID_Max) value = ID_Max;
                if (value < ID_Min) value = ID_Min;
                _Controller.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 154; } }

        public UInt32 DeviceID
        {
            get { return _Controller.DeviceID; }
            set
            {
                if (value > DeviceID_Max) value = DeviceID_Max;
                if (value < DeviceID_Min) value = DeviceID_Min;
                _Controller.DeviceID = value;
                OnPropertyChanged("DeviceID");
            }
        }
        public static UInt32 DeviceID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 DeviceID_Min { get { return 0; } }
        public static UInt32 DeviceID_Default { get { return 0; } }
        public static UInt32 DeviceID_PropertyID { get { return 65815; } }

        public byte DevicePortIndex
        {
            get { return _Controller.DevicePortIndex; }
            set
            {
                if (value > DevicePortIndex_Max) value = DevicePortIndex_Max;
                if (value < DevicePortIndex_Min) value = DevicePortIndex_Min;
                _Controller.DevicePortIndex = value;
                OnPropertyChanged("DevicePortIndex");
            }
        }
        public static byte DevicePortIndex_Max { get { return byte.MaxValue; } }
        public static byte DevicePortIndex_Min { get { return 0; } }
        public static byte DevicePortIndex_Default { get { return 0; } }
        public static UInt32 DevicePortIndex_PropertyID { get { return 65816; } }

        public float X
        {
            get { return _Controller.X; }
            set
            {
                if (value > X_Max) value = X_Max;
                if (value < X_Min) value = X_Min;
                _Controller.X = value;
                OnPropertyChanged("X");
            }
        }
        public static float X_Max { get { return float.MaxValue; } }
        public static float X_Min { get { return float.MinValue; } }
        public static float X_Default { get { return 0f; } }
        public static UInt32 X_PropertyID { get { return 65817; } }

        public float Y
        {
            get { return _Controller.Y; }
            set
            {
                if (value > Y_Max) value = Y_Max;
                if (value < Y_Min) value = Y_Min;
                _Controller.Y = value;
                OnPropertyChanged("Y");
            }
        }
        public static float Y_Max { get { return float.MaxValue; } }
        public static float Y_Min { get { return float.MinValue; } }
        public static float Y_Default { get { return 0f; } }
        public static UInt32 Y_PropertyID { get { return 65818; } }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
            DeviceID = DeviceID_Default;
            DevicePortIndex = DevicePortIndex_Default;
            X = X_Default;
            Y = Y_Default;
            LocationID.SetDefaultValues();
        }

        public void SetValues(CController controller)
        {
            ID = controller.ID;
            DeviceID = controller.DeviceID;
            DevicePortIndex = controller.DevicePortIndex;
            X = controller.X;
            Y = controller.Y;
            LocationID = new CLocationID(controller.LocationID);
        }

        public override bool Equals(object other)
        {
            CController o = other as CController;
            if (o == null) return false;
            return _Controller.ID == o._Controller.ID
                && _Controller.DeviceID == o._Controller.DeviceID
                && _Controller.DevicePortIndex == o._Controller.DevicePortIndex
                && _Controller.X == o._Controller.X
                && _Controller.Y == o._Controller.Y
                && _LocationID.Equals(o._LocationID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// the values in declaration order, then the child objects, then the location.
        /// A decimal is a float at the start of a 16-byte slot, a string a nested string payload,
        /// an array its count (4 bytes) and then its items' payloads.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool bresult = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Controller, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(_Controller.ID));
                body.AddRange(BitConverter.GetBytes(_Controller.DeviceID));
                body.Add(_Controller.DevicePortIndex);
                body.AddRange(BitConverter.GetBytes(_Controller.X));
                body.AddRange(BitConverter.GetBytes(_Controller.Y));
                _LocationID.GetPayloadData(out p);
                body.AddRange(C1Packet.PayloadToByteArray(p));
                payload.Payload = body.ToArray();
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                bresult = false;
            }
            return bresult;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.Controller) return false;
            bool bresult = true;
            if (!sendNotifications) _SendNotification = false;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                if (!isCopy) ID = BitConverter.ToUInt32(b, (int)index);
                index += 4;
                DeviceID = BitConverter.ToUInt32(b, (int)index); index += 4;
                DevicePortIndex = b[index]; index += 1;
                X = BitConverter.ToSingle(b, (int)index); index += 4;
                Y = BitConverter.ToSingle(b, (int)index); index += 4;
                C1Packet.SPayload locationpayload = C1Packet.ByteArrayToPayload(b, ref index);
                if (!isCopy) LocationID.SetPayloadData(locationpayload, isCopy, sendNotifications);
            }
            catch
            {
                bresult = false;
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("Controller");
            }
            return bresult;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode mynode = new CIDNode();
                mynode.ObjectID = ID;
                mynode.Type = (ushort)Constants.EObjects.Controller;
                CIDNode[] temp = new CIDNode[nodes.Length + 1];
                nodes.CopyTo(temp, 0);
                temp[temp.Length - 1] = mynode;
                LocationID.VersionNumber = 1;
                LocationID.Count = Convert.ToByte(temp.Length);
                LocationID.IDNode = temp;
                C1Packet.SPayload locationpayload;
                LocationID.GetPayloadData(out locationpayload);
                LocationID.TotalSize = locationpayload.Header.PayloadLength;
            }
        }

        public virtual object GetLocalObject(CLocationID locationid)
        {
            if (!IsOnPath(locationid)) return null;
            return locationid.Count > LocationID.Count ? GetLocalObjectFromChild(locationid) : this;
        }

        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            if (!IsOnPath(locationid)) return false;
            if (locationid.Count > LocationID.Count) return SetLocalObjectToChild(locationid, obj);
            if (!(obj is CController)) return false;
            SetValues((CController)obj);
            return true;
        }

        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object obj = GetLocalObject(locationid);
            if (obj == this)
            {
                switch (propertyid)
                {
                    case 154: return ID;
                    case 65815: return DeviceID;
                    case 65816: return DevicePortIndex;
                    case 65817: return X;
                    case 65818: return Y;
                }
            }
            return null;
        }

        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            object obj = GetLocalObject(locationid);
            if (obj == this)
            {
                switch (propertyid)
                {
                    case 154: ID = Convert.ToUInt32(value); return true;
                    case 65815: DeviceID = Convert.ToUInt32(value); return true;
                    case 65816: DevicePortIndex = Convert.ToByte(value); return true;
                    case 65817: X = Convert.ToSingle(value); return true;
                    case 65818: Y = Convert.ToSingle(value); return true;
                }
            }
            return obj == this;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            return _LocationID.Equals(other);
        }

        // True when this object's own path is a prefix of locationid.
        private bool IsOnPath(CLocationID locationid)
        {
            if (LocationID.Count > locationid.Count) return false;
            for (int i = 0; i < LocationID.Count; i++)
            {
                if (!LocationID.IDNode[i].Equals(locationid.IDNode[i])) return false;
            }
            return true;
        }

        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }

        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
