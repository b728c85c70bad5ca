/*
 * Models an event action: an ID, an event ID, an event type and a command string, plus an embedded
 * CCommand and a CLocationID path. The property setters clamp numbers to the static Max/Min
 * values, run the IsValid checks and raise PropertyChanged. Defaults, copies, payload parsing and
 * property-ID writes all go through those setters. GetPayloadData and SetPayloadData write and
 * read the same field order. SetLocationNodes builds this object's path from its parent's nodes
 * and hands it to the command; GetLocalObject, SetLocalObject, GetValue and SetValue then route
 * requests by matching that path prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Use the object to send a command when an event is trigged by a type of space controller.
    /// </summary>
    public class CEventAction : IEventAction, INotifyPropertyChanged
    {
        #region Private

        /// <summary>
        /// Holds the four scalar values that the ID, EventID, EventType and Cmd properties read and
        /// write; Equals compares these fields directly rather than through the properties.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SEventAction
        {
            public UInt32 ID;
            public UInt32 EventID;
            public UInt16 EventType;
            public String  Cmd;
        }

        private SEventAction _EventAction = new SEventAction();
        /// <summary>
        /// The embedded command; SetLocationNodes passes it this object's path, and location
        /// lookups longer than this object's path are delegated to it.
        /// </summary>
        private CCommand _EventCommand = new CCommand();
        /// <summary>
        /// This object's path, set by SetLocationNodes: the parent's nodes followed by a node for
        /// this object; the routing methods compare its IDNode prefix with incoming paths.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// When false, OnPropertyChanged raises nothing; SetPayloadData clears it while parsing
        /// with notifications suppressed and sets it back after a successful parse.
        /// </summary>
        private bool _SendNotification = true;

        #endregion

        #region Public
        
        #region Constructors

        /// <summary>
        /// Base CEventAction constructor
        /// </summary>
        public CEventAction()
        {
            // Cmd is given a non-null value here because SetDefaultValues assigns an empty Cmd
            // through the setter, which rejects an empty string and would otherwise leave the
            // struct field null.
            _EventAction.Cmd = String.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public CEventAction(CEventAction eventaction)
            : this()
        {
            SetValues(eventaction);
        }

        ~CEventAction()
        {
            //!!! Do not close streams in destructors.. that would render the object unusable !!!//
        }
        
        #endregion

        #region Property/Fields

        public UInt32 ID
        {
            get 
            { 
                return _EventAction.ID;
            }
            set
            {
                // Out-of-range values are clamped rather than rejected: setting 4294967295 stores
                // ID_Max, 4294967000, and raises the notification.
                UInt32 val = value;
                if(val > ID_Max)
                    val = ID_Max;
                if(val < ID_Min)
                    val = ID_Min;
                if(IsValidID(val))
                {
                    _EventAction.ID = val;
                    OnPropertyChanged("ID");
                }
            }
        }

        public UInt32 EventID
        {
            get 
            { 
                return _EventAction.EventID;
            }
            set
            {
                UInt32 val = value;
                // Clamped the same way as ID, against EventID_Max and EventID_Min, before
                // validation.
                if(val > EventID_Max)
                    val = EventID_Max;
                if(val < EventID_Min)
                    val = EventID_Min;
                if(IsValidEventID(val))
                {
                    _EventAction.EventID = val;
                    OnPropertyChanged("EventID");
                }
            }
        }

        public UInt16 EventType
        {
            get 
            { 
                return _EventAction.EventType;
            }
            set
            {
                UInt16 val = value;
                // EventType_Max equals UInt16.MaxValue and EventType_Min is 0, so neither clamp
                // changes a UInt16 value and every value is stored.
                if(val > EventType_Max)
                    val = EventType_Max;
                if(val < EventType_Min)
                    val = EventType_Min;
                if(IsValidEventType(val))
                {
                    _EventAction.EventType = val;
                    OnPropertyChanged("EventType");
                }
            }
        }

        public string Cmd
        {
            get 
            { 
                return _EventAction.Cmd;
            }
            set
            {
                string val = value;
                // There is no clamping here: a null, empty or over-256-character string is
                // ignored, the old command stays and no notification is raised.
                if(IsValidCmd(val))
                {
                    _EventAction.Cmd = val;
                    OnPropertyChanged("Cmd");
                }
            }
        }

        /// <summary>
        /// Replaced without validation or notification; the assigned reference is kept as is, and
        /// its location path is not updated until SetLocationNodes runs again.
        /// </summary>
        public CCommand EventCommand
        {
            get
            {
                return _EventCommand;
            }
            set
            {
                _EventCommand = value;
            }

        }

        /// <summary>
        /// Also assigned without notification; SetValues and the version constructors replace it
        /// with a newly built instance.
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

        #region Statics

        #region ID

        /// <summary>
        /// ID metadata: the setter clamps to these bounds, and ID_PropertyID 154 is the key
        /// GetValue and SetValue switch on for ID.
        /// </summary>
        public static UInt32 ID_Max
        {
            get { return 4294967000; }
        }

        public static UInt32 ID_Min
        {
            get { return 0; }
        }

        public static UInt32 ID_Default
        {
            get { return 0; }
        }

        public static UInt32 ID_Increment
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

        public static UInt32 ID_ArrayCount
        {
            get { return 0; }
        }

        public static string ID_Description
        {
            get { return "ID is a value that will uniquely identify an object."; }
        }

        public static UInt32 ID_PropertyID
        {
            get { return 154; }
        }

        #endregion ID
        #region EventID

        /// <summary>
        /// EventID metadata; EventID_PropertyID 65810 matches the EventID case in GetValue and
        /// SetValue.
        /// </summary>
        public static UInt32 EventID_Max
        {
            get { return 4294967000; }
        }

        public static UInt32 EventID_Min
        {
            get { return 0; }
        }

        public static UInt32 EventID_Default
        {
            get { return 0; }
        }

        public static UInt32 EventID_Increment
        {
            get { return 1; }
        }

        public static byte EventID_Precision
        {
            get { return 1; }
        }

        public static bool EventID_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 EventID_ArrayCount
        {
            get { return 0; }
        }

        public static string EventID_Description
        {
            get { return "ID"; }
        }

        public static UInt32 EventID_PropertyID
        {
            get { return 65810; }
        }

        #endregion EventID
        #region EventType

        /// <summary>
        /// EventType metadata; EventType_PropertyID 65811 matches the EventType case in GetValue
        /// and SetValue.
        /// </summary>
        public static UInt16 EventType_Max
        {
            get { return 65535; }
        }

        public static UInt16 EventType_Min
        {
            get { return 0; }
        }

        public static UInt16 EventType_Default
        {
            get { return 0; }
        }

        public static UInt16 EventType_Increment
        {
            get { return 1; }
        }

        public static byte EventType_Precision
        {
            get { return 1; }
        }

        public static bool EventType_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 EventType_ArrayCount
        {
            get { return 0; }
        }

        public static string EventType_Description
        {
            get { return "Enumeration"; }
        }

        public static UInt32 EventType_PropertyID
        {
            get { return 65811; }
        }

        #endregion EventType
        #region Cmd

        /// <summary>
        /// Cmd_Min and Cmd_Max mirror the 1 to 256 character range enforced by IsValidCmd;
        /// Cmd_PropertyID 65812 selects Cmd in GetValue and SetValue.
        /// </summary>
        public static UInt32 Cmd_Max
        {
            get { return 256; }
        }

        public static UInt32 Cmd_Min
        {
            get { return 1; }
        }

        public static UInt32 Cmd_Default
        {
            get { return 1; }
        }

        public static UInt32 Cmd_Increment
        {
            get { return 1; }
        }

        public static byte Cmd_Precision
        {
            get { return 1; }
        }

        public static bool Cmd_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 Cmd_ArrayCount
        {
            get { return 0; }
        }

        public static string Cmd_Description
        {
            get { return "Name is the user defined name that will be given to an object."; }
        }

        public static UInt32 Cmd_PropertyID
        {
            get { return 65812; }
        }

        #endregion Cmd
        #endregion Statics

        #region Methods
        
        /// <summary>
        /// Used by the constructor to assign default values to variables
        /// </summary>
        virtual public void SetDefaultValues()
        {
            // Each default goes through its setter and may raise PropertyChanged; the empty Cmd is
            // rejected by IsValidCmd, so Cmd keeps its current value.
            ID = 0;
            EventID = 0;
            EventType = 0;
            Cmd = "";

            // The embedded command gets its own defaults and then ID 1 in place of its default ID.
            EventCommand.SetDefaultValues();
            EventCommand.ID = 1;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Sets this object with all the values of another.
        /// </summary>
        public void SetValues(CEventAction eventaction)
        {

            // Copies run through the setters, so values are clamped and validated and
            // notifications fire; an empty source Cmd leaves this object's Cmd as it was.
            ID = eventaction.ID;
            EventID = eventaction.EventID;
            EventType = eventaction.EventType;
            Cmd = eventaction.Cmd;
            // The children are rebuilt with constructors that take the source's objects, rather
            // than assigning the source's references.
            EventCommand = new CCommand(eventaction.EventCommand);
            LocationID = new CLocationID(eventaction.LocationID);

        }

        public override bool Equals(object other)
        {
            // Compares the stored struct fields and then defers to the embedded command's and
            // location's own Equals; any object that is not a CEventAction, including null, gives
            // false.
            return ((other is CEventAction) && (this._EventAction.ID == ((CEventAction)other)._EventAction.ID) &&
                   (this._EventAction.EventID == ((CEventAction)other)._EventAction.EventID) &&
                   (this._EventAction.EventType == ((CEventAction)other)._EventAction.EventType) &&
                   (this._EventAction.Cmd == ((CEventAction)other)._EventAction.Cmd) &&
                   (this._EventCommand.Equals(((CEventAction)other)._EventCommand)) &&
                   (this._LocationID.Equals(((CEventAction)other)._LocationID)));
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines if the current object is valid.
        /// </summary>
        /// <returns>Success (true) or false.</returns>
        virtual public bool IsValid()
        {
            // Cmd passes if it meets IsValidCmd or is exactly empty, so a freshly constructed
            // object, whose Cmd is empty, counts as valid.
            return (IsValidID(_EventAction.ID)
                    && IsValidEventID(_EventAction.EventID)
                    && IsValidEventType(_EventAction.EventType)
                    && (IsValidCmd(_EventAction.Cmd) || _EventAction.Cmd == String.Empty));
                    
        }

        /// <summary>
        /// Get the information in byte format
        /// </summary>
        /// <param name="payload">Information about its structure</param>
        /// <returns>Success (true) or false.</returns>
        virtual public Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean result = true;

            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.EventAction, 3);

            try
            {
                // Each nested value is first turned into its own sub-payload, so that its header
                // length is known before the outer buffer is sized.
                C1Packet.SPayload Cmd = C1Packet.CreateStringPayload(_EventAction.Cmd, 0);
                
                C1Packet.SPayload EventCommand;
                _EventCommand.GetPayloadData(out EventCommand);
                C1Packet.SPayload LocationID;
                _LocationID.GetPayloadData(out LocationID);

                UInt32 payloadIndex = 0;

                // The 10 is the fixed part: 4 bytes of ID, 4 of EventID and 2 of EventType. With a
                // Cmd sub-payload length of 12, EventCommand 30 and LocationID 20, the buffer is
                // 10+12+30+20 = 72 bytes.
                UInt32 totalPayloadSize = (10
                             + Cmd.Header.PayloadLength
                             + EventCommand.Header.PayloadLength
                             + LocationID.Header.PayloadLength
                                    );

                payload.Payload = new byte[totalPayloadSize];

                // Fields are written in the order SetPayloadData reads them: ID, EventID,
                // EventType, then the Cmd, EventCommand and LocationID sub-payloads. BitConverter
                // uses the machine's byte order.
                BitConverter.GetBytes(_EventAction.ID).CopyTo(payload.Payload, payloadIndex);
                payloadIndex += sizeof(UInt32);
                BitConverter.GetBytes(_EventAction.EventID).CopyTo(payload.Payload, payloadIndex);
                payloadIndex += sizeof(UInt32);
                BitConverter.GetBytes(_EventAction.EventType).CopyTo(payload.Payload, payloadIndex);
                payloadIndex += sizeof(UInt16);
                // Each sub-payload is copied as serialized bytes, and the index advances by that
                // sub-payload's header length.
                C1Packet.PayloadToByteArray(Cmd).CopyTo(payload.Payload, payloadIndex);
                payloadIndex += Cmd.Header.PayloadLength;
                C1Packet.PayloadToByteArray(EventCommand).CopyTo(payload.Payload, payloadIndex);
                payloadIndex += EventCommand.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LocationID).CopyTo(payload.Payload, payloadIndex);
                payloadIndex += LocationID.Header.PayloadLength;


                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception while building the payload is turned into a false result instead
                // of propagating.
                result = false;
            }

            return result;

        }


        /// <summary>
        /// Set the values of this object using the information given.
        /// </summary>
        /// <param name="payload">Information to create structure.</param>
        /// <param name="isCopy">Are we doing just a copy (true) or a set(false)</param>
        /// <param name="sendNotifications">Send or suppress notifications.</param>
        /// <returns>Success (true) or false.</returns>
        virtual public bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool retVal = true;

            // Only payloads tagged as EventAction are parsed; any other type returns false without
            // touching the object.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.EventAction)
            {
                try
                {
                    // With notifications suppressed, the setters below stay silent, and one
                    // combined EventAction notification is raised once parsing finishes.
                    if(!sendNotifications)
                        _SendNotification = false;
                    UInt32 payloadIndex = 0;

                    ////IsCopy, don't set the following
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)payloadIndex);
                    }
                    // The index advances even when the ID is skipped for a copy, so the later
                    // fields are still read at their fixed offsets: EventID at 4, EventType at 8
                    // and the sub-payloads from 10.
                    payloadIndex += 4; //UInt32 Length
                    EventID = BitConverter.ToUInt32(payload.Payload, (int)payloadIndex);
                    payloadIndex += 4; //UInt32 Length
                    EventType = BitConverter.ToUInt16(payload.Payload, (int)payloadIndex);
                    payloadIndex += 2; //UInt16 Length

                    // ByteArrayToPayload reads one sub-payload at the index and advances the index
                    // past it. The command text is decoded as UTF-8, and the Cmd setter ignores an
                    // empty result.
                    C1Packet.SPayload parsedPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
                    Cmd = Encoding.UTF8.GetString(parsedPayload.Payload);

                    C1Packet.SPayload EventCommandPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
                    // The command receives the same isCopy and notification flags, so its own copy
                    // rules apply.
                    EventCommand.SetPayloadData(EventCommandPayload, isCopy, sendNotifications);

                    // The LocationID sub-payload is always read so the parse is complete, but a
                    // copy keeps this object's existing path.
                    C1Packet.SPayload LocationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(LocationIDPayload, isCopy, sendNotifications);
                    }

                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("EventAction");
                    }
                }
                catch
                {
                    // A parse failure, such as reading past the end of the buffer, returns false;
                    // fields set before the failure keep their new values.
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }

            return retVal;
        }
        
        /// <summary>
        /// Appends a node holding this object's current ID and the EventAction type to the parent's
        /// path and stores the result as LocationID. Example: a 2-node parent path becomes a 3-node
        /// path with Count 3. The ID must be set before this call, because the node copies it.
        /// </summary>
        virtual public void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode module = new CIDNode();
                module.ObjectID = ID;
                module.Type = (ushort)Constants.EObjects.EventAction;

                // A new array is built, so the caller's array is not modified; Count is stored as
                // a byte, so a path longer than 255 nodes would wrap.
                CIDNode[] nodeArray = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                    nodeArray[i] = nodes[i];
                nodeArray[nodeArray.Length - 1] = module;

                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)nodeArray.Length;
                LocationID.IDNode = nodeArray;
                C1Packet.SPayload payload;
                // The location is serialized here only to measure its size, which is stored as
                // TotalSize.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
            // Runs even when addNode is false, passing this object's current path to the embedded
            // command with addNode set.
            _EventCommand.SetLocationNodes(LocationID.IDNode, true);
        }

        /// <summary>
        /// Gets an object with the specified location within this object
        /// </summary>
        /// <param name="locationid">Information to specify an object.</param>
        virtual public object GetLocalObject(CLocationID locationid)
        {
            // Returns this object when the request path equals its own, and asks the embedded
            // command when the request is longer and starts with this object's path; otherwise it
            // returns null. Example: with an own path A,B, the request A,B,C goes to the command
            // and A,X,C gives null.
            object obj = null;
            CLocationID mylocation = LocationID;
            // A request shorter than this object's path cannot name this object or a child.
            if (mylocation.Count <= locationid.Count)
            {
                // Stays true unless a node in this object's path differs from the request's node
                // at the same position; with an empty own path, every request matches.
                bool isLocal = true;

                //Check to see if first part of locationid matches This locationid
                for (UInt16 i = 0; i < mylocation.Count; i++)
                {
                    if (!mylocation.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isLocal = false;
                        break;
                    }
                }


                if (isLocal)
                {
                    if (locationid.Count > mylocation.Count)
                    {
                        obj = GetLocalObjectFromChild(locationid);
                    }
                    else //Both CIDNode's are identical, therefore this must be the object
                    {
                        obj = this;
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Sets information in an object with the specified location within this object
        /// </summary>
        /// <param name="locationid">Information to specify an object.</param>
        virtual public bool SetLocalObject(CLocationID locationid, object obj)
        {
            // Routes like GetLocalObject: a longer matching path is passed to the embedded
            // command, an exact match copies a CEventAction's values into this object, and
            // anything else returns false.
            bool retVal = false;
            CLocationID mylocation = LocationID;
            if (mylocation.Count <= locationid.Count)
            {
                bool isLocal = true;


                //Check to see if first part of locationid matches This locationid
                for (UInt16 i = 0; i < mylocation.Count; i++)
                {
                    if (!mylocation.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isLocal = false;
                        break;
                    }
                }

                if (isLocal)
                {
                    if (locationid.Count > mylocation.Count)
                    {
                        retVal = SetLocalObjectToChild(locationid, obj);
                    }
                    else //Both CIDNode's are identical, therefore this must be the object
                    {
                        // An exact match whose object has another type is not applied, and the
                        // method returns false.
                        if (obj is CEventAction)
                        {
                            SetValues((CEventAction)obj);
                            retVal = true;
                        }
                    }

                }
            }

            return retVal;
        }

        /// <summary>
        /// Get the value of this objects property
        /// </summary>
        /// <param name="locationid">location id of this object, sub object.</param>
        /// <param name="propertyid">Property id to retrieve.</param>
        /// <returns>Query value (success) or null</returns>
        virtual public object GetValue(CLocationID locationid, uint propertyid)
        {
            object Result = null;

            // Resolves the path first. If it names this object, the property ID selects a field;
            // if it names a CCommand, the request is forwarded with the same path and ID. An
            // unknown ID, or a path that resolves nowhere, gives null.
            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CEventAction)
                {
                    switch (propertyid)
                    {
                        case 154:
                            Result = ID;
                            break;
                        case 65810:
                            Result = EventID;
                            break;
                        case 65811:
                            Result = EventType;
                            break;
                        case 65812:
                            Result = Cmd;
                            break;
                    }
                }
                else if (obj is CCommand)
                {
                    Result = ((CCommand)obj).GetValue(locationid, propertyid);
                }
            }
            return Result;
        }

        /// <summary>
        /// Set the value of the object.
        /// </summary>
        /// <param name="locationid">location id of this object, sub object.</param>
        /// <param name="propertyid">Property id to write to.</param>
        /// <returns>Success (true) or false.</returns>
        virtual public bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            // Routing is the same as in GetValue. For this object, the value is converted with
            // Convert and written through the setter, so clamping and validation apply. The result
            // is true whenever the path names this object, even for an unknown property ID or a
            // value the setter ignored. A value Convert cannot handle throws out of this method.
            bool Result = false;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CEventAction)
                {
                    switch (propertyid)
                    {
                        case 154:
                            ID = Convert.ToUInt32(value);
                            break;
                        case 65810:
                            EventID = Convert.ToUInt32(value);
                            break;
                        case 65811:
                            EventType = Convert.ToUInt16(value);
                            break;
                        case 65812:
                            Cmd = Convert.ToString(value);
                            break;
                    }
                    Result = true;
                }
                else if (obj is CCommand)
                {
                    Result = ((CCommand)obj).SetValue(locationid, propertyid, value);
                }
            }
            return Result;
        }

        #region Auxiliary Methods

        protected bool IsValidID(UInt32 id)
        {
            bool retVal = true;

            // A UInt32 is never below 0, and any remainder modulo 1 is 0, so only values above
            // 4294967000 return false; the numeric setters clamp before calling this.
            if ((id < 0) || (id > 4294967000))
            {
                retVal = false;
            }
            else if (((id - 0) % 1 != 0) && (id != 4294967000))
            {
                retVal = false;
            }
            return retVal;
        }

        protected bool IsValidEventID(UInt32 eventid)
        {
            bool retVal = true;

            // Same rule as IsValidID: only values above 4294967000 fail.
            if ((eventid < 0) || (eventid > 4294967000))
            {
                retVal = false;
            }
            else if (((eventid - 0) % 1 != 0) && (eventid != 4294967000))
            {
                retVal = false;
            }
            return retVal;
        }

        protected bool IsValidEventType(UInt16 eventtype)
        {
            bool retVal = true;

            // The UInt16 range ends at 65535, so every event type passes.
            if ((eventtype < 0) || (eventtype > 65535))
            {
                retVal = false;
            }
            else if (((eventtype - 0) % 1 != 0) && (eventtype != 65535))
            {
                retVal = false;
            }
            return retVal;
        }

        protected bool IsValidCmd(string cmd)
        {
            bool retVal = true;

            // A command must be non-null and 1 to 256 characters long; this is the only check the
            // Cmd setter makes.
            if ((cmd == null) || (cmd.Length < 1) || (cmd.Length > 256))
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Determines if the current EventCommand is equal to an existing EventCommand.
        /// </summary>
        /// <param name="EventCommand">Value to compare to this value.</param>
        /// <returns>True if equal, false if not.</returns>
        public bool EventCommandEquals(CCommand other)
        {
            bool retVal = true;
            // Delegates to the embedded command's Equals.
            retVal = _EventCommand.Equals(other);
            return retVal;
        }

        /// <summary>
        /// Determines if the current LocationID is equal to an existing LocationID.
        /// </summary>
        /// <param name="LocationID">Value to compare to this value.</param>
        /// <returns>True if equal, false if not.</returns>
        public bool LocationIDEquals(CLocationID other)
        {
            bool retVal = true;
            // Delegates to CLocationID.Equals.
            retVal = _LocationID.Equals(other);
            return retVal;
        }

        /// <summary>
        /// The embedded command is the only child searched; null means no object exists at that
        /// path.
        /// </summary>
        virtual protected object GetLocalObjectFromChild(CLocationID locationid)
        {
            object foundobj = null;
            if (foundobj == null)
            {
                foundobj = _EventCommand.GetLocalObject(locationid);
            }
            return foundobj;
        }

        /// <summary>
        /// Likewise forwards only to the embedded command; false means it did not accept the path.
        /// </summary>
        virtual protected bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool retVal = false;
            if (!retVal)
            {
                retVal = _EventCommand.SetLocalObject(locationid, obj);
            }
            return retVal;
        }

        #endregion Auxiliary Methods
        #endregion Methods

        #region INotifyPropertyChanged Implementation
        virtual public event PropertyChangedEventHandler PropertyChanged;

        virtual protected void OnPropertyChanged(String name)
        {
            // Nothing is raised when no handler is attached or while SetPayloadData has
            // notifications suppressed.
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region Updates

        #region Updates for V2
        /// <summary>
        /// Initialize this object with the value of a V2 object
        /// </summary>
        /// <param name="value">The object to initialize from.</param>
        public CEventAction(RmrProtocol_V2.CEventAction obj)
            : this()
        {

            // Fields are copied through this version's setters, so the V2 values are clamped and
            // validated here; the embedded objects are rebuilt by constructors that take the V2
            // objects.
            Cmd = obj.Cmd;
            EventID = obj.EventID;
            EventType = obj.EventType;
            ID = obj.ID;
            EventCommand = new CCommand(obj.EventCommand);
            LocationID = new CLocationID(obj.LocationID);
        }

        #endregion Updates for V2

        #region Updates for V1
        /// <summary>
        /// Initialize this object with the value of a V1 object.
        /// </summary>
        /// <param name="value">The object to initialize from.</param>
        public CEventAction(RmrProtocol.CEventAction obj)
            : this()
        {

            // The V1 object's ID is not copied, so ID keeps the default 0 set by the chained
            // constructor.
            Cmd = obj.Cmd;
            EventID = obj.EventID;
            EventType = obj.EventType;
            EventCommand = new CCommand(obj.EventCommand);
            LocationID = new CLocationID(obj.LocationID);
        }
        #endregion Updates for V1
        #endregion //Updates

        #endregion Public
    }
}
