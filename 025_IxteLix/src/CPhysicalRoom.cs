using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Version-3 room: its layout values and the objects placed in it.
    /// </summary>
    public class CPhysicalRoom : INotifyPropertyChanged
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SPhysicalRoom
        {
            public UInt32 ID;
            public string Name;
            public UInt16 Width;
            public UInt16 Height;
            public bool IsSystemRoom;
            public byte OrderIndex;
            public UInt32 NextSubroomID;
            public UInt32 NextPhysicalComponentID;
            public UInt32 NextDividerID;
            public UInt32 NextRoutableID;
            public UInt32 NextGatingGroupID;
            public UInt32 NextScheduledEventID;
        }

        private SPhysicalRoom _PhysicalRoom = new SPhysicalRoom();
        private CTimedEvent[] _TimedEvents = new CTimedEvent[0];
        private CSubroom[] _Subrooms = new CSubroom[0];
        private CPhysicalComponent[] _PhysicalComponents = new CPhysicalComponent[0];
        private CDivider[] _Dividers = new CDivider[0];
        private CComponentGroup[] _ComponentGroups = new CComponentGroup[0];
        private CLogicalComponent[] _LogicalComponents = new CLogicalComponent[0];
        private CRoomChannel[] _RoomChannels = new CRoomChannel[0];
        private CDeviceResource[] _DeviceResources = new CDeviceResource[0];
        private CGatingGroup[] _GatingGroups = new CGatingGroup[0];
        private CMacro[] _Macros = new CMacro[0];
        private CController[] _Controllers = new CController[0];
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CPhysicalRoom()
        {
            SetDefaultValues();
        }

        public CPhysicalRoom(CPhysicalRoom physicalRoom) : this()
        {
            SetValues(physicalRoom);
        }

        /// <summary>
        /// Upgrades a version-2 object; the values go through this version's setters.
        /// </summary>
        public CPhysicalRoom(RmrProtocol_V2.CPhysicalRoom obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            Name = obj.Name;
            Width = Convert.ToUInt16(obj.Width);
            Height = Convert.ToUInt16(obj.Height);
            IsSystemRoom = obj.IsSystemRoom;
            OrderIndex = Convert.ToByte(obj.OrderIndex);
            NextSubroomID = Convert.ToUInt32(obj.NextSubroomID);
            NextPhysicalComponentID = Convert.ToUInt32(obj.NextPhysicalComponentID);
            NextDividerID = Convert.ToUInt32(obj.NextDividerID);
            NextRoutableID = Convert.ToUInt32(obj.NextRoutableID);
            NextGatingGroupID = Convert.ToUInt32(obj.NextGatingGroupID);
            NextScheduledEventID = Convert.ToUInt32(obj.NextScheduledEventID);
            TimedEvents = new CTimedEvent[obj.TimedEvents.Length];
            for (int i = 0; i < TimedEvents.Length; i++) TimedEvents[i] = new CTimedEvent(obj.TimedEvents[i]);
            Subrooms = new CSubroom[obj.Subrooms.Length];
            for (int i = 0; i < Subrooms.Length; i++) Subrooms[i] = new CSubroom(obj.Subrooms[i]);
            PhysicalComponents = new CPhysicalComponent[obj.PhysicalComponents.Length];
            for (int i = 0; i < PhysicalComponents.Length; i++) PhysicalComponents[i] = new CPhysicalComponent(obj.PhysicalComponents[i]);
            Dividers = new CDivider[obj.Dividers.Length];
            for (int i = 0; i < Dividers.Length; i++) Dividers[i] = new CDivider(obj.Dividers[i]);
            ComponentGroups = new CComponentGroup[obj.ComponentGroups.Length];
            for (int i = 0; i < ComponentGroups.Length; i++) ComponentGroups[i] = new CComponentGroup(obj.ComponentGroups[i]);
            LogicalComponents = new CLogicalComponent[obj.LogicalComponents.Length];
            for (int i = 0; i < LogicalComponents.Length; i++) LogicalComponents[i] = new CLogicalComponent(obj.LogicalComponents[i]);
            RoomChannels = new CRoomChannel[obj.RoomChannels.Length];
            for (int i = 0; i < RoomChannels.Length; i++) RoomChannels[i] = new CRoomChannel(obj.RoomChannels[i]);
            DeviceResources = new CDeviceResource[obj.DeviceResources.Length];
            for (int i = 0; i < DeviceResources.Length; i++) DeviceResources[i] = new CDeviceResource(obj.DeviceResources[i]);
            GatingGroups = new CGatingGroup[obj.GatingGroups.Length];
            for (int i = 0; i < GatingGroups.Length; i++) GatingGroups[i] = new CGatingGroup(obj.GatingGroups[i]);
            Macros = new CMacro[obj.Macros.Length];
            for (int i = 0; i < Macros.Length; i++) Macros[i] = new CMacro(obj.Macros[i]);
            Controllers = new CController[obj.Controllers.Length];
            for (int i = 0; i < Controllers.Length; i++) Controllers[i] = new CController(obj.Controllers[i]);
        }

        /// <summary>
        /// Upgrades a version-1 object; the values go through this version's setters.
        /// </summary>
        public CPhysicalRoom(RmrProtocol.CPhysicalRoom obj) : this()
        {
            ID = Convert.ToUInt32(obj.ID);
            LocationID = new CLocationID(obj.LocationID);
            Name = obj.Name;
            Width = Convert.ToUInt16(obj.Width);
            Height = Convert.ToUInt16(obj.Height);
            IsSystemRoom = obj.IsSystemRoom;
            OrderIndex = Convert.ToByte(obj.OrderIndex);
            NextSubroomID = Convert.ToUInt32(obj.NextSubroomID);
            NextPhysicalComponentID = Convert.ToUInt32(obj.NextPhysicalComponentID);
            NextDividerID = Convert.ToUInt32(obj.NextDividerID);
            NextRoutableID = Convert.ToUInt32(obj.NextRoutableID);
            NextGatingGroupID = Convert.ToUInt32(obj.NextGatingGroupID);
            NextScheduledEventID = Convert.ToUInt32(obj.NextScheduledEventID);
            TimedEvents = new CTimedEvent[obj.TimedEvents.Length];
            for (int i = 0; i < TimedEvents.Length; i++) TimedEvents[i] = new CTimedEvent(obj.TimedEvents[i]);
            Subrooms = new CSubroom[obj.Subrooms.Length];
            for (int i = 0; i < Subrooms.Length; i++) Subrooms[i] = new CSubroom(obj.Subrooms[i]);
            PhysicalComponents = new CPhysicalComponent[obj.PhysicalComponents.Length];
            for (int i = 0; i < PhysicalComponents.Length; i++) PhysicalComponents[i] = new CPhysicalComponent(obj.PhysicalComponents[i]);
            Dividers = new CDivider[obj.Dividers.Length];
            for (int i = 0; i < Dividers.Length; i++) Dividers[i] = new CDivider(obj.Dividers[i]);
            ComponentGroups = new CComponentGroup[obj.ComponentGroups.Length];
            for (int i = 0; i < ComponentGroups.Length; i++) ComponentGroups[i] = new CComponentGroup(obj.ComponentGroups[i]);
            LogicalComponents = new CLogicalComponent[obj.LogicalComponents.Length];
            for (int i = 0; i < LogicalComponents.Length; i++) LogicalComponents[i] = new CLogicalComponent(obj.LogicalComponents[i]);
            RoomChannels = new CRoomChannel[obj.RoomChannels.Length];
            for (int i = 0; i < RoomChannels.Length; i++) RoomChannels[i] = new CRoomChannel(obj.RoomChannels[i]);
            DeviceResources = new CDeviceResource[obj.DeviceResources.Length];
            for (int i = 0; i < DeviceResources.Length; i++) DeviceResources[i] = new CDeviceResource(obj.DeviceResources[i]);
            GatingGroups = new CGatingGroup[obj.GatingGroups.Length];
            for (int i = 0; i < GatingGroups.Length; i++) GatingGroups[i] = new CGatingGroup(obj.GatingGroups[i]);
            Macros = new CMacro[obj.Macros.Length];
            for (int i = 0; i < Macros.Length; i++) Macros[i] = new CMacro(obj.Macros[i]);
            Controllers = new CController[obj.Controllers.Length];
            for (int i = 0; i < Controllers.Length; i++) Controllers[i] = new CController(obj.Controllers[i]);
        }

        public UInt32 ID
        {
            get { return _PhysicalRoom.ID; }
            set
            {
                if (value > ID_Max) value = ID_Max;
                if (value < ID_Min) value = ID_Min;
                _PhysicalRoom.ID = value;
                OnPropertyChanged("ID");
            }
        }
        public static UInt32 ID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_PropertyID { get { return 154; } }

        public string Name
        {
            get { return _PhysicalRoom.Name; }
            set
            {
                _PhysicalRoom.Name = value ?? "";
                OnPropertyChanged("Name");
            }
        }
        public static string Name_Default { get { return ""; } }
        public static UInt32 Name_PropertyID { get { return 0; } }

        public UInt16 Width
        {
            get { return _PhysicalRoom.Width; }
            set
            {
                if (value > Width_Max) value = Width_Max;
                if (value < Width_Min) value = Width_Min;
                _PhysicalRoom.Width = value;
                OnPropertyChanged("Width");
            }
        }
        public static UInt16 Width_Max { get { return UInt16.MaxValue; } }
        public static UInt16 Width_Min { get { return 0; } }
        public static UInt16 Width_Default { get { return 0; } }
        public static UInt32 Width_PropertyID { get { return 151; } }

        public UInt16 Height
        {
            get { return _PhysicalRoom.Height; }
            set
            {
                if (value > Height_Max) value = Height_Max;
                if (value < Height_Min) value = Height_Min;
                _PhysicalRoom.Height = value;
                OnPropertyChanged("Height");
            }
        }
        public static UInt16 Height_Max { get { return UInt16.MaxValue; } }
        public static UInt16 Height_Min { get { return 0; } }
        public static UInt16 Height_Default { get { return 0; } }
        public static UInt32 Height_PropertyID { get { return 152; } }

        public bool IsSystemRoom
        {
            get { return _PhysicalRoom.IsSystemRoom; }
            set
            {
                _PhysicalRoom.IsSystemRoom = value;
                OnPropertyChanged("IsSystemRoom");
            }
        }
        public static bool IsSystemRoom_Default { get { return false; } }
        public static UInt32 IsSystemRoom_PropertyID { get { return 161; } }

        public byte OrderIndex
        {
            get { return _PhysicalRoom.OrderIndex; }
            set
            {
                if (value > OrderIndex_Max) value = OrderIndex_Max;
                if (value < OrderIndex_Min) value = OrderIndex_Min;
                _PhysicalRoom.OrderIndex = value;
                OnPropertyChanged("OrderIndex");
            }
        }
        public static byte OrderIndex_Max { get { return byte.MaxValue; } }
        public static byte OrderIndex_Min { get { return 0; } }
        public static byte OrderIndex_Default { get { return 0; } }
        public static UInt32 OrderIndex_PropertyID { get { return 65729; } }

        public UInt32 NextSubroomID
        {
            get { return _PhysicalRoom.NextSubroomID; }
            set
            {
                if (value > NextSubroomID_Max) value = NextSubroomID_Max;
                if (value < NextSubroomID_Min) value = NextSubroomID_Min;
                _PhysicalRoom.NextSubroomID = value;
                OnPropertyChanged("NextSubroomID");
            }
        }
        public static UInt32 NextSubroomID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 NextSubroomID_Min { get { return 0; } }
        public static UInt32 NextSubroomID_Default { get { return 0; } }
        public static UInt32 NextSubroomID_PropertyID { get { return 65730; } }

        public UInt32 NextPhysicalComponentID
        {
            get { return _PhysicalRoom.NextPhysicalComponentID; }
            set
            {
                if (value > NextPhysicalComponentID_Max) value = NextPhysicalComponentID_Max;
                if (value < NextPhysicalComponentID_Min) value = NextPhysicalComponentID_Min;
                _PhysicalRoom.NextPhysicalComponentID = value;
                OnPropertyChanged("NextPhysicalComponentID");
            }
        }
        public static UInt32 NextPhysicalComponentID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 NextPhysicalComponentID_Min { get { return 0; } }
        public static UInt32 NextPhysicalComponentID_Default { get { return 0; } }
        public static UInt32 NextPhysicalComponentID_PropertyID { get { return 65731; } }

        public UInt32 NextDividerID
        {
            get { return _PhysicalRoom.NextDividerID; }
            set
            {
                if (value > NextDividerID_Max) value = NextDividerID_Max;
                if (value < NextDividerID_Min) value = NextDividerID_Min;
                _PhysicalRoom.NextDividerID = value;
                OnPropertyChanged("NextDividerID");
            }
        }
        public static UInt32 NextDividerID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 NextDividerID_Min { get { return 0; } }
        public static UInt32 NextDividerID_Default { get { return 0; } }
        public static UInt32 NextDividerID_PropertyID { get { return 65732; } }

        public UInt32 NextRoutableID
        {
            get { return _PhysicalRoom.NextRoutableID; }
            set
            {
                if (value > NextRoutableID_Max) value = NextRoutableID_Max;
                if (value < NextRoutableID_Min) value = NextRoutableID_Min;
                _PhysicalRoom.NextRoutableID = value;
                OnPropertyChanged("NextRoutableID");
            }
        }
        public static UInt32 NextRoutableID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 NextRoutableID_Min { get { return 0; } }
        public static UInt32 NextRoutableID_Default { get { return 0; } }
        public static UInt32 NextRoutableID_PropertyID { get { return 65733; } }

        public UInt32 NextGatingGroupID
        {
            get { return _PhysicalRoom.NextGatingGroupID; }
            set
            {
                if (value > NextGatingGroupID_Max) value = NextGatingGroupID_Max;
                if (value < NextGatingGroupID_Min) value = NextGatingGroupID_Min;
                _PhysicalRoom.NextGatingGroupID = value;
                OnPropertyChanged("NextGatingGroupID");
            }
        }
        public static UInt32 NextGatingGroupID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 NextGatingGroupID_Min { get { return 0; } }
        public static UInt32 NextGatingGroupID_Default { get { return 0; } }
        public static UInt32 NextGatingGroupID_PropertyID { get { return 65734; } }

        public UInt32 NextScheduledEventID
        {
            get { return _PhysicalRoom.NextScheduledEventID; }
            set
            {
                if (value > NextScheduledEventID_Max) value = NextScheduledEventID_Max;
                if (value < NextScheduledEventID_Min) value = NextScheduledEventID_Min;
                _PhysicalRoom.NextScheduledEventID = value;
                OnPropertyChanged("NextScheduledEventID");
            }
        }
        public static UInt32 NextScheduledEventID_Max { get { return 0xFFFFFF00; } }
        public static UInt32 NextScheduledEventID_Min { get { return 0; } }
        public static UInt32 NextScheduledEventID_Default { get { return 0; } }
        public static UInt32 NextScheduledEventID_PropertyID { get { return 65735; } }

        public CTimedEvent[] TimedEvents
        {
            get { return _TimedEvents; }
            set { _TimedEvents = value; OnPropertyChanged("TimedEvents"); }
        }

        public CSubroom[] Subrooms
        {
            get { return _Subrooms; }
            set { _Subrooms = value; OnPropertyChanged("Subrooms"); }
        }

        public CPhysicalComponent[] PhysicalComponents
        {
            get { return _PhysicalComponents; }
            set { _PhysicalComponents = value; OnPropertyChanged("PhysicalComponents"); }
        }

        public CDivider[] Dividers
        {
            get { return _Dividers; }
            set { _Dividers = value; OnPropertyChanged("Dividers"); }
        }

        public CComponentGroup[] ComponentGroups
        {
            get { return _ComponentGroups; }
            set { _ComponentGroups = value; OnPropertyChanged("ComponentGroups"); }
        }

        public CLogicalComponent[] LogicalComponents
        {
            get { return _LogicalComponents; }
            set { _LogicalComponents = value; OnPropertyChanged("LogicalComponents"); }
        }

        public CRoomChannel[] RoomChannels
        {
            get { return _RoomChannels; }
            set { _RoomChannels = value; OnPropertyChanged("RoomChannels"); }
        }

        public CDeviceResource[] DeviceResources
        {
            get { return _DeviceResources; }
            set { _DeviceResources = value; OnPropertyChanged("DeviceResources"); }
        }

        public CGatingGroup[] GatingGroups
        {
            get { return _GatingGroups; }
            set { _GatingGroups = value; OnPropertyChanged("GatingGroups"); }
        }

        public CMacro[] Macros
        {
            get { return _Macros; }
            set { _Macros = value; OnPropertyChanged("Macros"); }
        }

        public CController[] Controllers
        {
            get { return _Controllers; }
            set { _Controllers = value; OnPropertyChanged("Controllers"); }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        public virtual void SetDefaultValues()
        {
            ID = ID_Default;
            Name = Name_Default;
            Width = Width_Default;
            Height = Height_Default;
            IsSystemRoom = IsSystemRoom_Default;
            OrderIndex = OrderIndex_Default;
            NextSubroomID = NextSubroomID_Default;
            NextPhysicalComponentID = NextPhysicalComponentID_Default;
            NextDividerID = NextDividerID_Default;
            NextRoutableID = NextRoutableID_Default;
            NextGatingGroupID = NextGatingGroupID_Default;
            NextScheduledEventID = NextScheduledEventID_Default;
            TimedEvents = new CTimedEvent[0];
            Subrooms = new CSubroom[0];
            PhysicalComponents = new CPhysicalComponent[0];
            Dividers = new CDivider[0];
            ComponentGroups = new CComponentGroup[0];
            LogicalComponents = new CLogicalComponent[0];
            RoomChannels = new CRoomChannel[0];
            DeviceResources = new CDeviceResource[0];
            GatingGroups = new CGatingGroup[0];
            Macros = new CMacro[0];
            Controllers = new CController[0];
            LocationID.SetDefaultValues();
        }

        public void SetValues(CPhysicalRoom physicalRoom)
        {
            ID = physicalRoom.ID;
            Name = physicalRoom.Name;
            Width = physicalRoom.Width;
            Height = physicalRoom.Height;
            IsSystemRoom = physicalRoom.IsSystemRoom;
            OrderIndex = physicalRoom.OrderIndex;
            NextSubroomID = physicalRoom.NextSubroomID;
            NextPhysicalComponentID = physicalRoom.NextPhysicalComponentID;
            NextDividerID = physicalRoom.NextDividerID;
            NextRoutableID = physicalRoom.NextRoutableID;
            NextGatingGroupID = physicalRoom.NextGatingGroupID;
            NextScheduledEventID = physicalRoom.NextScheduledEventID;
            TimedEvents = new CTimedEvent[physicalRoom.TimedEvents.Length];
            for (int i = 0; i < TimedEvents.Length; i++) TimedEvents[i] = new CTimedEvent(physicalRoom.TimedEvents[i]);
            Subrooms = new CSubroom[physicalRoom.Subrooms.Length];
            for (int i = 0; i < Subrooms.Length; i++) Subrooms[i] = new CSubroom(physicalRoom.Subrooms[i]);
            PhysicalComponents = new CPhysicalComponent[physicalRoom.PhysicalComponents.Length];
            for (int i = 0; i < PhysicalComponents.Length; i++) PhysicalComponents[i] = new CPhysicalComponent(physicalRoom.PhysicalComponents[i]);
            Dividers = new CDivider[physicalRoom.Dividers.Length];
            for (int i = 0; i < Dividers.Length; i++) Dividers[i] = new CDivider(physicalRoom.Dividers[i]);
            ComponentGroups = new CComponentGroup[physicalRoom.ComponentGroups.Length];
            for (int i = 0; i < ComponentGroups.Length; i++) ComponentGroups[i] = new CComponentGroup(physicalRoom.ComponentGroups[i]);
            LogicalComponents = new CLogicalComponent[physicalRoom.LogicalComponents.Length];
            for (int i = 0; i < LogicalComponents.Length; i++) LogicalComponents[i] = new CLogicalComponent(physicalRoom.LogicalComponents[i]);
            RoomChannels = new CRoomChannel[physicalRoom.RoomChannels.Length];
            for (int i = 0; i < RoomChannels.Length; i++) RoomChannels[i] = new CRoomChannel(physicalRoom.RoomChannels[i]);
            DeviceResources = new CDeviceResource[physicalRoom.DeviceResources.Length];
            for (int i = 0; i < DeviceResources.Length; i++) DeviceResources[i] = new CDeviceResource(physicalRoom.DeviceResources[i]);
            GatingGroups = new CGatingGroup[physicalRoom.GatingGroups.Length];
            for (int i = 0; i < GatingGroups.Length; i++) GatingGroups[i] = new CGatingGroup(physicalRoom.GatingGroups[i]);
            Macros = new CMacro[physicalRoom.Macros.Length];
            for (int i = 0; i < Macros.Length; i++) Macros[i] = new CMacro(physicalRoom.Macros[i]);
            Controllers = new CController[physicalRoom.Controllers.Length];
            for (int i = 0; i < Controllers.Length; i++) Controllers[i] = new CController(physicalRoom.Controllers[i]);
            LocationID = new CLocationID(physicalRoom.LocationID);
        }

        public override bool Equals(object other)
        {
            CPhysicalRoom o = other as CPhysicalRoom;
            if (o == null) return false;
            return _PhysicalRoom.ID == o._PhysicalRoom.ID
                && _PhysicalRoom.Name == o._PhysicalRoom.Name
                && _PhysicalRoom.Width == o._PhysicalRoom.Width
                && _PhysicalRoom.Height == o._PhysicalRoom.Height
                && _PhysicalRoom.IsSystemRoom == o._PhysicalRoom.IsSystemRoom
                && _PhysicalRoom.OrderIndex == o._PhysicalRoom.OrderIndex
                && _PhysicalRoom.NextSubroomID == o._PhysicalRoom.NextSubroomID
                && _PhysicalRoom.NextPhysicalComponentID == o._PhysicalRoom.NextPhysicalComponentID
                && _PhysicalRoom.NextDividerID == o._PhysicalRoom.NextDividerID
                && _PhysicalRoom.NextRoutableID == o._PhysicalRoom.NextRoutableID
                && _PhysicalRoom.NextGatingGroupID == o._PhysicalRoom.NextGatingGroupID
                && _PhysicalRoom.NextScheduledEventID == o._PhysicalRoom.NextScheduledEventID
                && System.Linq.Enumerable.SequenceEqual(_TimedEvents, o._TimedEvents)
                && System.Linq.Enumerable.SequenceEqual(_Subrooms, o._Subrooms)
                && System.Linq.Enumerable.SequenceEqual(_PhysicalComponents, o._PhysicalComponents)
                && System.Linq.Enumerable.SequenceEqual(_Dividers, o._Dividers)
                && System.Linq.Enumerable.SequenceEqual(_ComponentGroups, o._ComponentGroups)
                && System.Linq.Enumerable.SequenceEqual(_LogicalComponents, o._LogicalComponents)
                && System.Linq.Enumerable.SequenceEqual(_RoomChannels, o._RoomChannels)
                && System.Linq.Enumerable.SequenceEqual(_DeviceResources, o._DeviceResources)
                && System.Linq.Enumerable.SequenceEqual(_GatingGroups, o._GatingGroups)
                && System.Linq.Enumerable.SequenceEqual(_Macros, o._Macros)
                && System.Linq.Enumerable.SequenceEqual(_Controllers, o._Controllers)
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
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.PhysicalRoom, 3);
            try
            {
                System.Collections.Generic.List<byte> body = new System.Collections.Generic.List<byte>();
                C1Packet.SPayload p;
                body.AddRange(BitConverter.GetBytes(_PhysicalRoom.ID));
                body.AddRange(C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_PhysicalRoom.Name, 0)));
                body.AddRange(BitConverter.GetBytes(_PhysicalRoom.Width));
                body.AddRange(BitConverter.GetBytes(_PhysicalRoom.Height));
                body.AddRange(BitConverter.GetBytes(_PhysicalRoom.IsSystemRoom));
                body.Add(_PhysicalRoom.OrderIndex);
                body.AddRange(BitConverter.GetBytes(_PhysicalRoom.NextSubroomID));
                body.AddRange(BitConverter.GetBytes(_PhysicalRoom.NextPhysicalComponentID));
                body.AddRange(BitConverter.GetBytes(_PhysicalRoom.NextDividerID));
                body.AddRange(BitConverter.GetBytes(_PhysicalRoom.NextRoutableID));
                body.AddRange(BitConverter.GetBytes(_PhysicalRoom.NextGatingGroupID));
                body.AddRange(BitConverter.GetBytes(_PhysicalRoom.NextScheduledEventID));
                body.AddRange(BitConverter.GetBytes((UInt32)_TimedEvents.Length));
                foreach (CTimedEvent item in _TimedEvents)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
                body.AddRange(BitConverter.GetBytes((UInt32)_Subrooms.Length));
                foreach (CSubroom item in _Subrooms)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
                body.AddRange(BitConverter.GetBytes((UInt32)_PhysicalComponents.Length));
                foreach (CPhysicalComponent item in _PhysicalComponents)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
                body.AddRange(BitConverter.GetBytes((UInt32)_Dividers.Length));
                foreach (CDivider item in _Dividers)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
                body.AddRange(BitConverter.GetBytes((UInt32)_ComponentGroups.Length));
                foreach (CComponentGroup item in _ComponentGroups)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
                body.AddRange(BitConverter.GetBytes((UInt32)_LogicalComponents.Length));
                foreach (CLogicalComponent item in _LogicalComponents)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
                body.AddRange(BitConverter.GetBytes((UInt32)_RoomChannels.Length));
                foreach (CRoomChannel item in _RoomChannels)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
                body.AddRange(BitConverter.GetBytes((UInt32)_DeviceResources.Length));
                foreach (CDeviceResource item in _DeviceResources)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
                body.AddRange(BitConverter.GetBytes((UInt32)_GatingGroups.Length));
                foreach (CGatingGroup item in _GatingGroups)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
                body.AddRange(BitConverter.GetBytes((UInt32)_Macros.Length));
                foreach (CMacro item in _Macros)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
                body.AddRange(BitConverter.GetBytes((UInt32)_Controllers.Length));
                foreach (CController item in _Controllers)
                {
                    item.GetPayloadData(out p);
                    body.AddRange(C1Packet.PayloadToByteArray(p));
                }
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
            if (payload.Header.PayloadType != (ushort)Constants.EPayloadType.PhysicalRoom) return false;
            bool bresult = true;
            if (!sendNotifications) _SendNotification = false;
            try
            {
                byte[] b = payload.Payload;
                UInt32 index = 0;
                if (!isCopy) ID = BitConverter.ToUInt32(b, (int)index);
                index += 4;
                Name = System.Text.Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(b, ref index).Payload);
                Width = BitConverter.ToUInt16(b, (int)index); index += 2;
                Height = BitConverter.ToUInt16(b, (int)index); index += 2;
                IsSystemRoom = BitConverter.ToBoolean(b, (int)index); index += 1;
                OrderIndex = b[index]; index += 1;
                NextSubroomID = BitConverter.ToUInt32(b, (int)index); index += 4;
                NextPhysicalComponentID = BitConverter.ToUInt32(b, (int)index); index += 4;
                NextDividerID = BitConverter.ToUInt32(b, (int)index); index += 4;
                NextRoutableID = BitConverter.ToUInt32(b, (int)index); index += 4;
                NextGatingGroupID = BitConverter.ToUInt32(b, (int)index); index += 4;
                NextScheduledEventID = BitConverter.ToUInt32(b, (int)index); index += 4;
                CTimedEvent[] l_TimedEvents = new CTimedEvent[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_TimedEvents.Length; i++)
                {
                    l_TimedEvents[i] = new CTimedEvent();
                    l_TimedEvents[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _TimedEvents = l_TimedEvents;
                CSubroom[] l_Subrooms = new CSubroom[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_Subrooms.Length; i++)
                {
                    l_Subrooms[i] = new CSubroom();
                    l_Subrooms[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _Subrooms = l_Subrooms;
                CPhysicalComponent[] l_PhysicalComponents = new CPhysicalComponent[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_PhysicalComponents.Length; i++)
                {
                    l_PhysicalComponents[i] = new CPhysicalComponent();
                    l_PhysicalComponents[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _PhysicalComponents = l_PhysicalComponents;
                CDivider[] l_Dividers = new CDivider[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_Dividers.Length; i++)
                {
                    l_Dividers[i] = new CDivider();
                    l_Dividers[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _Dividers = l_Dividers;
                CComponentGroup[] l_ComponentGroups = new CComponentGroup[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_ComponentGroups.Length; i++)
                {
                    l_ComponentGroups[i] = new CComponentGroup();
                    l_ComponentGroups[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _ComponentGroups = l_ComponentGroups;
                CLogicalComponent[] l_LogicalComponents = new CLogicalComponent[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_LogicalComponents.Length; i++)
                {
                    l_LogicalComponents[i] = new CLogicalComponent();
                    l_LogicalComponents[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _LogicalComponents = l_LogicalComponents;
                CRoomChannel[] l_RoomChannels = new CRoomChannel[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_RoomChannels.Length; i++)
                {
                    l_RoomChannels[i] = new CRoomChannel();
                    l_RoomChannels[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _RoomChannels = l_RoomChannels;
                CDeviceResource[] l_DeviceResources = new CDeviceResource[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_DeviceResources.Length; i++)
                {
                    l_DeviceResources[i] = new CDeviceResource();
                    l_DeviceResources[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _DeviceResources = l_DeviceResources;
                CGatingGroup[] l_GatingGroups = new CGatingGroup[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_GatingGroups.Length; i++)
                {
                    l_GatingGroups[i] = new CGatingGroup();
                    l_GatingGroups[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _GatingGroups = l_GatingGroups;
                CMacro[] l_Macros = new CMacro[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_Macros.Length; i++)
                {
                    l_Macros[i] = new CMacro();
                    l_Macros[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _Macros = l_Macros;
                CController[] l_Controllers = new CController[BitConverter.ToUInt32(b, (int)index)]; index += 4;
                for (int i = 0; i < l_Controllers.Length; i++)
                {
                    l_Controllers[i] = new CController();
                    l_Controllers[i].SetPayloadData(C1Packet.ByteArrayToPayload(b, ref index), isCopy, sendNotifications);
                }
                _Controllers = l_Controllers;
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
                OnPropertyChanged("PhysicalRoom");
            }
            return bresult;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode mynode = new CIDNode();
                mynode.ObjectID = ID;
                mynode.Type = (ushort)Constants.EObjects.PhysicalRoom;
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
            foreach (CTimedEvent item in _TimedEvents) item.SetLocationNodes(LocationID.IDNode);
            foreach (CSubroom item in _Subrooms) item.SetLocationNodes(LocationID.IDNode);
            foreach (CPhysicalComponent item in _PhysicalComponents) item.SetLocationNodes(LocationID.IDNode);
            foreach (CDivider item in _Dividers) item.SetLocationNodes(LocationID.IDNode);
            foreach (CComponentGroup item in _ComponentGroups) item.SetLocationNodes(LocationID.IDNode);
            foreach (CLogicalComponent item in _LogicalComponents) item.SetLocationNodes(LocationID.IDNode);
            foreach (CRoomChannel item in _RoomChannels) item.SetLocationNodes(LocationID.IDNode);
            foreach (CDeviceResource item in _DeviceResources) item.SetLocationNodes(LocationID.IDNode);
            foreach (CGatingGroup item in _GatingGroups) item.SetLocationNodes(LocationID.IDNode);
            foreach (CMacro item in _Macros) item.SetLocationNodes(LocationID.IDNode);
            foreach (CController item in _Controllers) item.SetLocationNodes(LocationID.IDNode);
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
            if (!(obj is CPhysicalRoom)) return false;
            SetValues((CPhysicalRoom)obj);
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
                    case 0: return Name;
                    case 151: return Width;
                    case 152: return Height;
                    case 161: return IsSystemRoom;
                    case 65729: return OrderIndex;
                    case 65730: return NextSubroomID;
                    case 65731: return NextPhysicalComponentID;
                    case 65732: return NextDividerID;
                    case 65733: return NextRoutableID;
                    case 65734: return NextGatingGroupID;
                    case 65735: return NextScheduledEventID;
                }
            }
            else if (obj != null)
            {
                foreach (CTimedEvent item in _TimedEvents) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
                foreach (CSubroom item in _Subrooms) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
                foreach (CPhysicalComponent item in _PhysicalComponents) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
                foreach (CDivider item in _Dividers) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
                foreach (CComponentGroup item in _ComponentGroups) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
                foreach (CLogicalComponent item in _LogicalComponents) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
                foreach (CRoomChannel item in _RoomChannels) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
                foreach (CDeviceResource item in _DeviceResources) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
                foreach (CGatingGroup item in _GatingGroups) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
                foreach (CMacro item in _Macros) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
                foreach (CController item in _Controllers) if (item.GetLocalObject(locationid) != null) return item.GetValue(locationid, propertyid);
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
                    case 0: Name = Convert.ToString(value); return true;
                    case 151: Width = Convert.ToUInt16(value); return true;
                    case 152: Height = Convert.ToUInt16(value); return true;
                    case 161: IsSystemRoom = Convert.ToBoolean(value); return true;
                    case 65729: OrderIndex = Convert.ToByte(value); return true;
                    case 65730: NextSubroomID = Convert.ToUInt32(value); return true;
                    case 65731: NextPhysicalComponentID = Convert.ToUInt32(value); return true;
                    case 65732: NextDividerID = Convert.ToUInt32(value); return true;
                    case 65733: NextRoutableID = Convert.ToUInt32(value); return true;
                    case 65734: NextGatingGroupID = Convert.ToUInt32(value); return true;
                    case 65735: NextScheduledEventID = Convert.ToUInt32(value); return true;
                }
            }
            else if (obj != null)
            {
                foreach (CTimedEvent item in _TimedEvents) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
                foreach (CSubroom item in _Subrooms) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
                foreach (CPhysicalComponent item in _PhysicalComponents) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
                foreach (CDivider item in _Dividers) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
                foreach (CComponentGroup item in _ComponentGroups) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
                foreach (CLogicalComponent item in _LogicalComponents) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
                foreach (CRoomChannel item in _RoomChannels) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
                foreach (CDeviceResource item in _DeviceResources) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
                foreach (CGatingGroup item in _GatingGroups) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
                foreach (CMacro item in _Macros) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
                foreach (CController item in _Controllers) if (item.GetLocalObject(locationid) != null) return item.SetValue(locationid, propertyid, value);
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
            object obj = null;
            for (int i = 0; obj == null && i < _TimedEvents.Length; i++) obj = _TimedEvents[i].GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _Subrooms.Length; i++) obj = _Subrooms[i].GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _PhysicalComponents.Length; i++) obj = _PhysicalComponents[i].GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _Dividers.Length; i++) obj = _Dividers[i].GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _ComponentGroups.Length; i++) obj = _ComponentGroups[i].GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _LogicalComponents.Length; i++) obj = _LogicalComponents[i].GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _RoomChannels.Length; i++) obj = _RoomChannels[i].GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _DeviceResources.Length; i++) obj = _DeviceResources[i].GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _GatingGroups.Length; i++) obj = _GatingGroups[i].GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _Macros.Length; i++) obj = _Macros[i].GetLocalObject(locationid);
            for (int i = 0; obj == null && i < _Controllers.Length; i++) obj = _Controllers[i].GetLocalObject(locationid);
            return obj;
        }

        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool set = false;
            for (int i = 0; !set && i < _TimedEvents.Length; i++) set = _TimedEvents[i].SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _Subrooms.Length; i++) set = _Subrooms[i].SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _PhysicalComponents.Length; i++) set = _PhysicalComponents[i].SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _Dividers.Length; i++) set = _Dividers[i].SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _ComponentGroups.Length; i++) set = _ComponentGroups[i].SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _LogicalComponents.Length; i++) set = _LogicalComponents[i].SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _RoomChannels.Length; i++) set = _RoomChannels[i].SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _DeviceResources.Length; i++) set = _DeviceResources[i].SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _GatingGroups.Length; i++) set = _GatingGroups[i].SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _Macros.Length; i++) set = _Macros[i].SetLocalObject(locationid, obj);
            for (int i = 0; !set && i < _Controllers.Length; i++) set = _Controllers[i].SetLocalObject(locationid, obj);
            return set;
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
