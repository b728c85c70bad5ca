/*
 * Holds an event action record made of a numeric ID, a type, a command string, a nested CCommand
 * and a location path, with range checks, change notification and conversion to and from binary
 * payloads. The scalar setters check their value and silently drop anything rejected, and they
 * raise PropertyChanged only when a value is accepted. GetPayloadData and SetPayloadData use the
 * same order: ID, type, then Cmd, EventCommand and LocationID as nested payloads. SetLocationNodes
 * builds this object's path and passes it down to EventCommand. GetLocalObject, SetLocalObject,
 * GetValue and SetValue compare against that path, so it must be set before lookups can match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RmrProtocol
{
    public class CEventAction : IEventAction, INotifyPropertyChanged
    {
        /// <summary>
        /// Groups the three scalar fields. GetPayloadData writes them to bytes field by field and
        /// does not use this layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SEventAction
        {
            public uint EventID;
            public ushort EventType;
            public String Cmd;
        }

        private SEventAction _EventAction = new SEventAction();
        /// <summary>
        /// Child command object. It is the only child that path lookups search below this object.
        /// </summary>
        private CCommand _EventCommand = new CCommand();
        /// <summary>
        /// Path of this object in the object tree. SetLocationNodes sets it, and the lookup methods
        /// compare requested paths against it.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        #region Constructors
        public CEventAction()
        {
            // Needed because SetDefaultValues assigns "" through the Cmd setter, and IsValidCmd
            // rejects empty strings. Without this line Cmd would stay null.
            _EventAction.Cmd = String.Empty;

            SetDefaultValues();
        }

        public CEventAction(CEventAction eventaction)
            : this()
        {
            SetValues(eventaction);
        }
        #endregion

        ~CEventAction() { }

        #region Member Properties
        public uint EventID
        {
            get { return _EventAction.EventID; }
            // Values outside 0..0xFFFFFF00 are dropped without an error, so callers cannot tell
            // from the setter that nothing changed.
            set 
            { 
                if (IsValidEventID(value))
                {
                    _EventAction.EventID = value;
                    OnPropertyChanged("EventID");
                }
            }
        }

        public ushort EventType
        {
            get { return _EventAction.EventType; }
            // EventType_Max is 0xFFFF and the increment is 1, so every ushort passes and this
            // setter always stores the value.
            set 
            { 
                if (IsValidEventType(value))
                {
                    _EventAction.EventType = value;
                    OnPropertyChanged("EventType");
                }
            }
        }

        public String Cmd
        {
            get { return _EventAction.Cmd; }
            // Accepts only non-null strings of 1 to 256 characters (Cmd_Max is 0x100). Other
            // values leave Cmd unchanged.
            set {
                if (IsValidCmd(value))
                {
                    _EventAction.Cmd = value;
                    OnPropertyChanged("Cmd");
                }
            }
        }

        public CCommand EventCommand
        {
            get { return _EventCommand; }
            set { _EventCommand = value; }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }
        #endregion

        #region Min/Max Values, Precision
        /// <summary>
        /// The *_PropertyID values match the case labels in GetValue and SetValue. Cmd_Min and
        /// Cmd_Max bound the string length in characters, not a numeric value.
        /// </summary>
        public static uint EventID_Max { get { return 0xFFFFFF00; } }
        public static uint EventID_Min { get { return 0; } }
        public static uint EventID_Default { get { return 0; } }
        public static uint EventID_Increment { get { return 0x1; } }
        public static byte EventID_Precision { get { return 0x1; } }
        public static bool EventID_ReadOnly { get { return false; } }
        public static uint EventID_ArrayCount { get { return 0; } }
        public static String EventID_Description { get { return "ID"; } }
        public static uint EventID_PropertyID { get { return 0x10212; } }

        public static ushort EventType_Max { get { return 0xFFFF; } }
        public static ushort EventType_Min { get { return 0; } }
        public static ushort EventType_Default { get { return 0; } }
        public static ushort EventType_Increment { get { return 0x1; } }
        public static byte EventType_Precision { get { return 0x1; } }
        public static bool EventType_ReadOnly { get { return false; } }
        public static uint EventType_ArrayCount { get { return 0; } }
        public static String EventType_Description { get { return "Enumeration"; } }
        public static uint EventType_PropertyID { get { return 0x10213; } }

        public static uint Cmd_Max { get { return 0x100; } }
        public static uint Cmd_Min { get { return 0x1; } }
        public static uint Cmd_Default { get { return 0x1; } }
        public static uint Cmd_Increment { get { return 0x1; } }
        public static byte Cmd_Precision { get { return 0x1; } }
        public static bool Cmd_ReadOnly { get { return false; } }
        public static uint Cmd_ArrayCount { get { return 0; } }
        public static String Cmd_Description { get { return "Name is the user defined name that will be given to an object."; } }
        public static uint Cmd_PropertyID { get { return 0x10214; } }
        #endregion

        #region Protocol Methods
        public virtual void SetDefaultValues()
        {
            this.EventID = EventID_Default;
            this.EventType = EventType_Default;
            // IsValidCmd rejects this empty string, so Cmd keeps its current value instead of
            // being cleared.
            this.Cmd = "";

            this.EventCommand.SetDefaultValues();
            this.EventCommand.CmdID = 0x1;
            this.LocationID.SetDefaultValues();
        }
        /// <summary>
        /// Scalars go through the setters, so a value this object rejects is skipped. The two
        /// children are filled by a GetPayloadData/SetPayloadData round trip instead of assigning
        /// the other object's references.
        /// </summary>
        public void SetValues(CEventAction eventaction)
        {
            this.EventID = eventaction.EventID;
            this.EventType = eventaction.EventType;
            this.Cmd = eventaction.Cmd;

            C1Packet.SPayload tmpPayload_EventCommand;
            eventaction.EventCommand.GetPayloadData(out tmpPayload_EventCommand);
            this.EventCommand.SetPayloadData(tmpPayload_EventCommand, false);
            C1Packet.SPayload tmpPayload_LocationID;
            eventaction.LocationID.GetPayloadData(out tmpPayload_LocationID);
            this.LocationID.SetPayloadData(tmpPayload_LocationID, false);
        }
        /// <summary>
        /// Compares every stored field and both children. Cmd uses string value equality.
        /// </summary>
        public override bool Equals(object other)
        {
            return (other is CEventAction &&
                    this._EventAction.EventID == ((CEventAction)other)._EventAction.EventID &&
                    this._EventAction.EventType == ((CEventAction)other)._EventAction.EventType &&
                    this._EventAction.Cmd == ((CEventAction)other)._EventAction.Cmd &&
                    this._EventCommand.Equals(((CEventAction)other)._EventCommand) &&
                    this._LocationID.Equals(((CEventAction)other)._LocationID));
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public virtual bool IsValid()
        {
            // Returns true as soon as any one of the three checks passes. It does not require all
            // of them.
            return (IsValidEventID(this._EventAction.EventID) ||
                    IsValidEventType(this._EventAction.EventType) ||
                    IsValidCmd(this._EventAction.Cmd));
        }
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean retVal = true;

            // Marks the payload as an EventAction so that SetPayloadData will accept it.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.EventAction, 1);

            try
            {
                C1Packet.SPayload tmpPayload_Cmd = C1Packet.CreateStringPayload(_EventAction.Cmd, 0);

                C1Packet.SPayload tmpPayload_EventCommand;
                _EventCommand.GetPayloadData(out tmpPayload_EventCommand);

                C1Packet.SPayload tmpPayload_LocationID;
                _LocationID.GetPayloadData(out tmpPayload_LocationID);

                // The 6 is the 4-byte EventID plus the 2-byte EventType written first. The nested
                // payloads follow, each sized by its header's PayloadLength.
                UInt32 totalsize = 6 + tmpPayload_Cmd.Header.PayloadLength +
                                     tmpPayload_EventCommand.Header.PayloadLength + 
                                     tmpPayload_LocationID.Header.PayloadLength;

                payload.Payload = new Byte[totalsize];

                UInt32 dataOffset = 0;

                // BitConverter writes in the machine's byte order. For example, on a little-endian
                // host EventID 5 becomes 05 00 00 00 at offsets 0 to 3, and EventType 2 becomes 02
                // 00 at offsets 4 to 5, so Cmd starts at offset 6.
                BitConverter.GetBytes(_EventAction.EventID).CopyTo(payload.Payload, dataOffset);
                dataOffset += sizeof(UInt32);

                BitConverter.GetBytes(_EventAction.EventType).CopyTo(payload.Payload, dataOffset);
                dataOffset += sizeof(UInt16);

                C1Packet.PayloadToByteArray(tmpPayload_Cmd).CopyTo(payload.Payload, dataOffset);
                dataOffset += tmpPayload_Cmd.Header.PayloadLength;

                C1Packet.PayloadToByteArray(tmpPayload_EventCommand).CopyTo(payload.Payload, dataOffset);
                dataOffset += tmpPayload_EventCommand.Header.PayloadLength;

                C1Packet.PayloadToByteArray(tmpPayload_LocationID).CopyTo(payload.Payload, dataOffset);
                dataOffset += tmpPayload_LocationID.Header.PayloadLength;

                // Runs after the buffer is filled so the header length reflects the final array.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception while building the buffer gives false. The payload may be partly
                // filled or have no buffer yet.
                retVal = false;
            }

            return retVal;
        }
        public virtual bool SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            Boolean retVal = true;

            // Payloads of any other type are refused without touching this object.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.EventAction)
            {
                try
                {
                    UInt32 dataOffset = 0;

                    // Fields are read in the same order GetPayloadData wrote them. Each value
                    // passes through its setter, so an out-of-range ID is dropped without making
                    // the call fail.
                    EventID = BitConverter.ToUInt32(payload.Payload, (Int32)dataOffset);
                    dataOffset += sizeof(UInt32);

                    EventType = BitConverter.ToUInt16(payload.Payload, (Int32)dataOffset);
                    dataOffset += sizeof(UInt16);

                    // ByteArrayToPayload advances dataOffset by reference, so each following
                    // nested payload is read from where the previous one ended.
                    C1Packet.SPayload tmpPayload_Cmd = C1Packet.ByteArrayToPayload(payload.Payload, ref dataOffset);
                    // Cmd is decoded as UTF-8. An empty decoded string is rejected by the setter
                    // and Cmd keeps its old value.
                    Cmd = System.Text.Encoding.UTF8.GetString(tmpPayload_Cmd.Payload);

                    C1Packet.SPayload tmpPayload_EventCommand = C1Packet.ByteArrayToPayload(payload.Payload, ref dataOffset);
                    EventCommand.SetPayloadData(tmpPayload_EventCommand, isCopy);

                    // When isCopy is true the LocationID bytes are not read, so this object keeps
                    // its own path. The flag is also forwarded to EventCommand.
                    if (!isCopy)
                    {
                        C1Packet.SPayload tmpPayload_LocationID = C1Packet.ByteArrayToPayload(payload.Payload, ref dataOffset);
                        LocationID.SetPayloadData(tmpPayload_LocationID, isCopy);
                    }
                }
                catch
                {
                    // If reading fails partway, the fields already assigned keep their new values
                    // and the result is false.
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }

            return retVal;
        }

        #endregion
        #region Node Methods
        /// <summary>
        /// With addNode true, the caller's path is extended with a node for this object. With
        /// false, the current LocationID is kept and only passed down to EventCommand.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode tmpIDNode = new CIDNode();
                tmpIDNode.ObjectID = EventID;
                tmpIDNode.Type = (ushort)Constants.EObjects.EventAction;
                // For example, a 2-node parent path gives a 3-node array: the parent's two nodes
                // followed by this object's node (ObjectID = EventID).
                CIDNode[] idNodes = new CIDNode[nodes.Length + 1];
                for (int x = 0; x < nodes.Length; ++x)
                {
                    idNodes[x] = nodes[x];
                }
                idNodes[idNodes.Length - 1] = tmpIDNode;

                LocationID.VersionNumber = 1;
                // The byte cast keeps only the low 8 bits in an unchecked context, so paths longer
                // than 255 nodes do not fit in Count.
                LocationID.Count = (Byte)idNodes.Length;
                LocationID.IDNode = idNodes;

                C1Packet.SPayload payload;
                // LocationID is serialized only to measure it: TotalSize is taken from the
                // resulting payload length.
                LocationID.GetPayloadData(out payload);

                LocationID.TotalSize = payload.Header.PayloadLength;
            }

            // EventCommand always gets this object's path with addNode true, so it appends its own
            // node after it.
            EventCommand.SetLocationNodes(LocationID.IDNode, true);
        }

        #endregion
        #region Set/Get External Values Methods
        /// <summary>
        /// This object's path must be a prefix of the requested path. An equal length returns this
        /// object. A longer path is handed to EventCommand. For example, own Count 3 and a query of
        /// 4 nodes whose first 3 match goes to the child.
        /// </summary>
        public virtual Object GetLocalObject(CLocationID locationid)
        {
            Object retVal = null;

            CLocationID thisLocationID = this.LocationID;
            // A requested path shorter than this object's path can never match, so the result is
            // null.
            if (thisLocationID.Count <= locationid.Count)
            {
                Boolean isValidNodes = true;
                for (UInt16 x = 0; x < thisLocationID.Count; ++x)
                {
                    if (!thisLocationID.IDNode[x].Equals(locationid.IDNode[x]))
                    {
                        isValidNodes = false;
                        break;
                    }
                }

                if (isValidNodes)
                {
                    if (locationid.Count > thisLocationID.Count)
                    {
                        retVal = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        retVal = this;
                    }
                }
            }

            return retVal;
        }
        /// <summary>
        /// Uses the same prefix matching as GetLocalObject. A replacement at this level is applied
        /// only when obj is a CEventAction. Otherwise the result is false.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, Object obj)
        {
            Boolean retVal = false;

            CLocationID thisLocationID = this.LocationID;
            if (thisLocationID.Count <= locationid.Count)
            {
                Boolean isValidNodes = true;
                for (UInt16 x = 0; x < thisLocationID.Count; ++x)
                {
                    if (!thisLocationID.IDNode[x].Equals(locationid.IDNode[x]))
                    {
                        isValidNodes = false;
                        break;
                    }
                }

                if (isValidNodes)
                {
                    if (locationid.Count > thisLocationID.Count)
                    {
                        retVal = SetLocalObjectToChild(locationid, obj);                        
                    }
                    else
                    {
                        if (obj is CEventAction)
                        {
                            C1Packet.SPayload ownLocation;
                            // SetValues also copies obj's LocationID. Saving this object's path
                            // first lets it be restored, so the object stays at its place in the
                            // tree.
                            this.LocationID.GetPayloadData(out ownLocation);
                            this.SetValues((CEventAction)obj);
                            this.LocationID.SetPayloadData(ownLocation, false);
                            // Re-sends the restored path to EventCommand. SetValues copied obj's
                            // command, including that command's location.
                            this.SetLocationNodes(this.LocationID.IDNode, false);
                            retVal = true;
                        }
                    }
                }
            }

            return retVal;
        }

        // GetValue, SetValue methods are for internal use only. 
        // USE GetLocalObject and SetLocalObect for programming configuration
        public virtual Object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            Object retVal = null;

            // The path decides which object answers. The property ID then picks a field, or the
            // work is passed to a CCommand found below this object.
            Object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CEventAction)
                {
                    // The IDs match EventID_PropertyID, EventType_PropertyID and Cmd_PropertyID.
                    // An unknown ID returns null.
                    switch (propertyid)
                    {
                        case 0x10212:
                            retVal = EventID;
                            break;

                        case 0x10213:
                            retVal = EventType;
                            break;

                        case 0x10214:
                            retVal = Cmd;
                            break;
                    }
                }
                else if (obj is CCommand)
                {
                    retVal = ((CCommand)obj).GetValue(locationid, propertyid);
                }
            }

            return retVal;
        }
        public virtual Boolean SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            Boolean retVal = false;

            // Convert calls are not guarded here, so a value that cannot be converted throws to
            // the caller.
            Object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CEventAction)
                {
                    switch (propertyid)
                    {
                        case 0x10212:
                            EventID = Convert.ToUInt32(value);
                            break;

                        case 0x10213:
                            EventType = Convert.ToUInt16(value);
                            break;

                        case 0x10214:
                            Cmd = Convert.ToString(value);
                            break;
                    }
                    // Set to true even for an unknown property ID or a value the setter dropped.
                    // It only means the path resolved to this object.
                    retVal = true;
                }
                else if (obj is CCommand)
                {
                    retVal = ((CCommand)obj).SetValue(locationid, propertyid, value);
                }
            }

            return retVal;
        }

        #endregion
        #region IsValid Methods
        protected bool IsValidEventID(UInt32 eventid)
        {
            Boolean retVal = true;

            if ((eventid < EventID_Min) || (eventid > EventID_Max))
            {
                retVal = false;
            }
            else if (((eventid - EventID_Default) % EventID_Increment != 0) &&
                     (eventid != EventID_Max))
            {
                retVal = false; 
            }

            return retVal;
        }
        protected bool IsValidEventType(UInt16 eventtype)
        {
            Boolean retVal = true;

            if ((eventtype < EventType_Min) || (eventtype > EventType_Max))
            {
                retVal = false;
            }
            else if (((eventtype - EventType_Default) % EventType_Increment != 0) &&
                     (eventtype != EventType_Max))
            {
                retVal = false; 
            }

            return retVal;
        }
        protected bool IsValidCmd(string cmd)
        {
            Boolean retVal = true;

            // The length counts UTF-16 characters, not encoded bytes, so the UTF-8 payload of a
            // valid Cmd can be longer than 256 bytes.
            if ((cmd == null) || (cmd.Length < Cmd_Min) || (cmd.Length > Cmd_Max))
            {
                retVal = false;
            }

            return retVal;
        }

        #region IEventAction Members
        public bool EventCommandEquals(CCommand other)
        {
            Boolean retVal = true;

            retVal = this._EventCommand.Equals(other);

            return retVal;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            Boolean retVal = true;

            retVal = this._LocationID.Equals(other);

            return retVal;
        }

        #endregion

        #endregion
        #region Protected/Private Methods
        /// <summary>
        /// EventCommand is the only child searched, and its result, possibly null, is returned as
        /// is.
        /// </summary>
        protected virtual Object GetLocalObjectFromChild(CLocationID locationid)
        {
            Object retVal = null;

            if (retVal == null)
            {
                retVal = _EventCommand.GetLocalObject(locationid);
            }

            return retVal;
        }

        /// <summary>
        /// EventCommand is the only child that can take the object, and its result is returned
        /// unchanged.
        /// </summary>
        protected virtual Boolean SetLocalObjectToChild(CLocationID locationid, Object obj)
        {
            Boolean retVal = false;

            if (!retVal)
            {
                retVal = _EventCommand.SetLocalObject(locationid, obj);
            }

            return retVal;
        }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called only by the three scalar setters after a value is accepted. Replacing
        /// EventCommand or LocationID raises no event.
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
