/*
 * Holds a named virtual reference made of a name, an output byte, a numeric ID and a location
 * path, and converts it to and from the packed binary payloads built with C1Packet and from two
 * protocol-library object types. Setters check each value before storing it in a private
 * sequential struct and then raise PropertyChanged, while a private flag lets SetPayloadData
 * silence the per-property events and raise one aggregate event at the end. SetLocationNodes
 * builds this object's location path by appending its own ID node to a parent path.
 * GetLocalObject, SetLocalObject, GetValue and SetValue match an incoming path against that path,
 * node by node, to decide whether a request targets this object. Static limit properties expose
 * per-property bounds and the numeric property IDs (0, 127, 154) that the GetValue and SetValue
 * switches use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;// marshalling
using RmrProtocol_V2;
using RmrProtocol;

namespace IxteLix
{
    public class CVirtualReference : IVirtualReference, INotifyPropertyChanged
    {
        /// <summary>
        /// Builds from the RmrProtocol_V2 object: the default constructor runs first so every field
        /// holds its default, then Name, output and ID go through the checking setters, so a null
        /// or over-long name leaves the empty default in place.
        /// </summary>
        public CVirtualReference(RmrProtocol_V2.CVirtualReference obj) : this()
        {
            // The source location is wrapped in a new CLocationID instance rather than assigned by
            // reference.
            LocationID = new CLocationID(obj.LocationID);
            ID = obj.ID;
            Name = obj.Name;
            VirtualReferenceOutput = obj.VirtualReferenceOutput;            
        }
        /// <summary>
        /// Same field-for-field conversion as the constructor above, taking the older RmrProtocol
        /// object type.
        /// </summary>
        public CVirtualReference(RmrProtocol.CVirtualReference obj) : this()
        {
            LocationID = new CLocationID(obj.LocationID);
            ID = obj.ID;
            Name = obj.Name;
            VirtualReferenceOutput = obj.VirtualReferenceOutput;            
        }

        #region Private properties
        /// <summary>
        /// Plain storage for the three scalar fields, declared in the same order in which
        /// GetPayloadData writes them: Name, output byte, then ID.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SVirtualReference
        {
            public string Name;
            public byte VirtualReferenceOutput;
            public uint ID;
        }
        private SVirtualReference _VirtualReference = new SVirtualReference();

        private CLocationID _LocationID = new CLocationID();

        /// <summary>
        /// While this is false, OnPropertyChanged raises nothing. Only SetPayloadData clears it,
        /// and it sets it back to true on both its success and exception paths.
        /// </summary>
        private bool _SendNotification = true;
        #endregion Private properties

        #region Constructor/Destructors
        public CVirtualReference()
        {
            // Gives Name a non-null value before SetDefaultValues runs its setters.
            _VirtualReference.Name = string.Empty;
            SetDefaultValues();
        }

        public CVirtualReference(CVirtualReference virtualreference)
            : this()
        {
            // Copy constructor: starts from defaults and then copies every field through
            // SetValues, including a new CLocationID wrapping the source's location.
            SetValues(virtualreference);
        }

        ~CVirtualReference()
        {

        }
        #endregion Constructor/Destructors

        #region Public Properties
        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public string Name
        {
            get
            { return _VirtualReference.Name; }
            set
            {
                string newValue = value;                
                // An invalid name is dropped silently: the stored name stays as it was and no
                // event is raised. For example, a 257-character string is ignored.
                if (IsValidName(newValue))
                {
                    _VirtualReference.Name = newValue;
                    OnPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// VirtualReferenceOutput sets the output that will be used as a virtual reference.
        /// </summary>
        public byte VirtualReferenceOutput
        {
            get
            { return _VirtualReference.VirtualReferenceOutput; }
            set
            {
                byte newValue = value;                
                if (newValue > 255)
                    newValue = 255;                
                if (newValue < 0)
                    newValue = 0;                
                // An accepted value raises a notification even when it equals the value already
                // stored.
                if (IsValidVirtualReferenceOutput(newValue))
                {
                    _VirtualReference.VirtualReferenceOutput = newValue;
                    OnPropertyChanged("VirtualReferenceOutput");
                }
            }
        }
        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public uint ID
        {
            get
            { return _VirtualReference.ID; }
            set
            {
                uint newValue = value;                
                // Values above 4294967000 are clamped rather than rejected; for example,
                // 4294967295 is stored as 4294967000, which IsValidID then accepts.
                if (newValue > 4294967000)
                    newValue = 4294967000;                
                if (newValue < 0)
                    newValue = 0;                
                if (IsValidID(newValue))
                {
                    _VirtualReference.ID = newValue;
                    OnPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// LocationID is a unique list to identify an object.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            // Stores the given reference as is, with no copy, no null check and no PropertyChanged
            // event.
            set { _LocationID = value; }
        }
        #endregion Public Properties

        #region Public Property/Count Limits

        /// <summary>
        /// The static descriptors below publish each property's limits and metadata. Name_Max (256)
        /// matches the length bound in IsValidName, and the *_PropertyID values are the case labels
        /// used by GetValue and SetValue.
        /// </summary>
        public static uint Name_Max
        { get { return 256; } }
        public static uint Name_Min
        { get { return 0; } }
        public static uint Name_Default
        { get { return 1; } }
        public static uint Name_Increment
        { get { return 1; } }
        public static byte Name_Precision
        { get { return 1; } }
        public static bool Name_ReadOnly
        { get { return ((false)); } }
        public static uint Name_ArrayCount
        { get { return 0; } }
        public static string Name_Description
        { get { return "Name is the user defined name that will be given to an object."; } }
        public static uint Name_PropertyID { get { return 0; } }

        public static byte VirtualReferenceOutput_Max
        { get { return 255; } }
        public static byte VirtualReferenceOutput_Min
        { get { return 0; } }
        public static byte VirtualReferenceOutput_Default
        { get { return 0; } }
        public static byte VirtualReferenceOutput_Increment
        { get { return 1; } }
        public static byte VirtualReferenceOutput_Precision
        { get { return 1; } }
        public static bool VirtualReferenceOutput_ReadOnly
        { get { return ((false)); } }
        public static uint VirtualReferenceOutput_ArrayCount
        { get { return 0; } }
        public static string VirtualReferenceOutput_Description
        { get { return "VirtualReferenceOutput sets the output that will be used as a virtual reference."; } }
        public static uint VirtualReferenceOutput_PropertyID { get { return 127; } }

        /// <summary>
        /// Same bound that the ID setter clamps to and that IsValidID enforces.
        /// </summary>
        public static uint ID_Max
        { get { return 4294967000; } }
        public static uint ID_Min
        { get { return 0; } }
        public static uint ID_Default
        { get { return 0; } }
        public static uint ID_Increment
        { get { return 1; } }
        public static byte ID_Precision
        { get { return 1; } }
        public static bool ID_ReadOnly
        { get { return ((false)); } }
        public static uint ID_ArrayCount
        { get { return 0; } }
        public static string ID_Description
        { get { return "ID is a value that will uniquely identify an object."; } }
        public static uint ID_PropertyID { get { return 154; } }
        #endregion Public Property/Count Limits

        #region Public methods
        /// <summary>
        /// Resets through the public setters, so each reset raises an event when notifications are
        /// enabled. LocationID is reset in place rather than replaced.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            Name = "";
            VirtualReferenceOutput = 0;
            ID = 0;
            LocationID.SetDefaultValues();            
        }

        /// <summary>
        /// Scalar values are copied through the checking setters. The location is replaced by a new
        /// CLocationID built from the source's location, not by the source's own reference.
        /// </summary>
        public void SetValues(CVirtualReference virtualreference)
        {
            Name = virtualreference.Name;
            VirtualReferenceOutput = virtualreference.VirtualReferenceOutput;
            ID = virtualreference.ID;
            LocationID = new CLocationID(virtualreference.LocationID);            
        }

        /// <summary>
        /// Two instances are equal only when name, output byte, ID and location path all match; the
        /// location comparison is delegated to CLocationID.Equals.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CVirtualReference
                && _VirtualReference.Name == ((CVirtualReference)other)._VirtualReference.Name
                && _VirtualReference.VirtualReferenceOutput == ((CVirtualReference)other)._VirtualReference.VirtualReferenceOutput
                && _VirtualReference.ID == ((CVirtualReference)other)._VirtualReference.ID
                && _LocationID.Equals(((CVirtualReference)other)._LocationID);
        }

        public override int GetHashCode()
        {
            // XOR of ID, output byte and name, with a null name treated as empty. LocationID is
            // left out, so instances that differ only in location share a hash code, which still
            // agrees with Equals.
            return _VirtualReference.ID.GetHashCode() ^ _VirtualReference.VirtualReferenceOutput.GetHashCode() ^ (_VirtualReference.Name ?? string.Empty).GetHashCode();
        }

        public override string ToString()
        {
            string tempStr = this.Name;
            // An unnamed instance falls back to object.ToString, which gives the full type name,
            // for example "IxteLix.CVirtualReference".
            if (tempStr == string.Empty)
                tempStr = base.ToString();
            return tempStr;
        }

        public virtual bool IsValid()
        {
            bool isValid;

            isValid = IsValidName(_VirtualReference.Name);
            isValid = isValid || IsValidVirtualReferenceOutput(_VirtualReference.VirtualReferenceOutput);
            isValid = isValid || IsValidID(_VirtualReference.ID);
            return isValid;
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retVal;
            retVal = true;
            // Sets up the outer payload header with the VirtualReference payload type before the
            // body is assembled.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.VirtualReference, 3);
            try
            {
                C1Packet.SPayload
                    NamePayload = C1Packet.CreateStringPayload(_VirtualReference.Name, 0),
                    LocationIDPayload;
                _LocationID.GetPayloadData(out LocationIDPayload);
                uint index = 0;
                // Body size is the name sub-payload length, plus 1 byte for the output, plus 4
                // bytes for the ID, plus the location sub-payload length. For example, a 10-byte
                // name part and a 20-byte location part give a 35-byte body.
                uint payloadLength = NamePayload.Header.PayloadLength + sizeof(byte) + sizeof(uint) + LocationIDPayload.Header.PayloadLength;
                payload.Payload = new byte[payloadLength];
                C1Packet.PayloadToByteArray(NamePayload).CopyTo(payload.Payload, index);
                // The write offset moves by each part's Header.PayloadLength, so the parts lie
                // back to back in the same order that SetPayloadData reads them.
                index += NamePayload.Header.PayloadLength;
                payload.Payload[index++] = _VirtualReference.VirtualReferenceOutput;
                // BitConverter uses the machine's byte order, and SetPayloadData reads the ID back
                // with BitConverter.ToUInt32, so both sides rely on the same convention.
                BitConverter.GetBytes(_VirtualReference.ID).CopyTo(payload.Payload, index);
                index += sizeof(uint);
                C1Packet.PayloadToByteArray(LocationIDPayload).CopyTo(payload.Payload, index);
                index += LocationIDPayload.Header.PayloadLength;
                // The outer header length is filled in only after the body array is complete.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception while building the body turns into a false result, and the payload
                // may then be left partly filled.
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Decodes a body laid out as GetPayloadData writes it, returning false for any other
        /// payload type. With isCopy true, the name, ID and location are skipped, but their bytes
        /// are still consumed and the output byte is still assigned.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool retVal;
            retVal = true;
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.VirtualReference)
            {
                try
                {
                    if (!sendNotifications)
                        _SendNotification = false;
                    // It is necessary to break the payload down into sub-payloads for processing
                    uint index = 0;
                    // ByteArrayToPayload moves index past the name sub-payload, so the next read
                    // lands on the output byte.
                    C1Packet.SPayload NamePayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if(!isCopy)
                    {
                        // Decoded as UTF-8 and passed through the Name setter, so a name longer
                        // than 256 characters is ignored.
                        Name = Encoding.UTF8.GetString(NamePayload.Payload);
                    }
                    C1Packet.SPayload LocationIDPayload;
                    VirtualReferenceOutput = payload.Payload[index++];
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    }
                    // The offset moves past the 4 ID bytes even when the ID is skipped, keeping
                    // the location sub-payload correctly aligned.
                    index += sizeof(uint);
                    LocationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy)
                    {
                        // The nested location decode receives the same copy and notification
                        // flags.
                        LocationID.SetPayloadData(LocationIDPayload, isCopy, sendNotifications);
                    }
                    // When per-property events were suppressed, notifications are turned back on
                    // and one aggregate "VirtualReference" event replaces the individual ones.
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("VirtualReference");
                    }
                }
                catch
                {
                    // The flag is restored on failure so later setters notify again. Fields
                    // assigned before the exception keep their new values.
                    if (!sendNotifications)
                        _SendNotification = true;
                    retVal = false;
                }
            }
            else
            {
                // A payload of another type is rejected without touching any field.
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// The new path is the parent's nodes followed by one node holding this object's current ID
        /// and the VirtualReference type. For example, 2 parent nodes give Count 3 with this object
        /// last. Changing ID later does not update the path, and with addNode false nothing
        /// changes.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode newNode = new CIDNode();
                newNode.ObjectID = ID;
                newNode.Type = (ushort)Constants.EObjects.VirtualReference;

                // copy the incoming id nodes to the newnodes
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    // copy the incoming nodes
                    newNodes[i] = nodes[i];
                }
                // add our node to the end
                newNodes[newNodes.Length - 1] = newNode;

                // copy the LocationIDs
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)newNodes.Length;
                LocationID.IDNode = newNodes;
                C1Packet.SPayload payload;
                LocationID.GetPayloadData(out payload);
                // TotalSize comes from serialising the location, so it must be computed after
                // IDNode and Count are assigned.
                LocationID.TotalSize = payload.Header.PayloadLength; 
            }
        }

        /// <summary>
        /// The request's path must begin with every node of this object's path. For example, with
        /// this path [A,B], the request [A,B] returns this, [A,B,C] is passed to
        /// GetLocalObjectFromChild, and [A] or [A,X] returns null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object retObj = null;
            CLocationID thisID = this.LocationID;
            // make sure the id is not shorter than our ids
            if (thisID.Count <= locationid.Count)
            {
                // make sure all the ids are the same
                bool same = true;
                for (ushort i = 0; i < thisID.Count; i++)
                {
                    if (thisID.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        same = false;
                        break;
                    }
                }

                // if all are the same find out next step
                if (same)
                {
                    if (locationid.Count > thisID.Count)
                    {
                        // if the incoming id is larger try to get object from the children
                        retObj = this.GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        // if the incoming id is = then return this
                        retObj = this;
                    }
                }
            }
            return retObj;
        }

        /// <summary>
        /// Uses the same prefix matching as GetLocalObject. On an exact match, all values are
        /// copied from obj when it is a CVirtualReference; otherwise the result is false.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool retVal = false;
            CLocationID thisID = this.LocationID;
            // make sure the id is not shorter than our ids
            if (thisID.Count <= locationid.Count)
            {
                // make sure all the ids are the same
                bool same = true;
                for (ushort i = 0; i < thisID.Count; i++)
                {
                    if (thisID.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        same = false;
                        break;
                    }
                }

                // if all are the same find out next step
                if (same)
                {
                    if (locationid.Count > thisID.Count)
                    {
                        // if the incoming id is larger try to set object from the children
                        retVal = this.SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // if the incoming id is = then set
                        if (obj is CVirtualReference)
                        {
                            // SetValues also replaces the location, so this object takes on the
                            // source's path.
                            this.SetValues((CVirtualReference)obj);
                            retVal = true;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Resolves the path first. On a match, it returns the property chosen by propertyid, read
        /// from this instance. An unmatched path or an unknown property ID gives null.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object retVal = null;
            // first walk the LocationID to find the 
            object obj = GetLocalObject(locationid);
            if (obj != null) // if null then could't find it to query it
            {
                // check the type of object before querying
                if (obj is CVirtualReference)
                {
                    switch (propertyid)
                    {
                        case 0: // Name
                            retVal = this.Name;
                            break;
                        case 127: // VirtualReferenceOutput
                            retVal = this.VirtualReferenceOutput;
                            break;
                        case 154: // ID
                            retVal = this.ID;
                            break;
                    }
                }
                else
                {
                    // do nothing for now
                }
            }
            return retVal;
        }

        /// <summary>
        /// Resolves the path the same way as GetValue, then converts the value to the property's
        /// type before the checking setter runs.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool retVal = false;
            // first walk the LocationID to find the 
            object obj = GetLocalObject(locationid);
            if (obj != null) // if null then could't find it to query it
            {
                // check the type of object before querying
                if (obj is CVirtualReference)
                {
                    switch (propertyid)
                    {
                        case 0: // Name
                            this.Name =  Convert.ToString(value);
                            break;
                        case 127: // VirtualReferenceOutput
                            // Convert.ToByte throws for values it cannot represent, such as 300
                            // (OverflowException) or "abc" (FormatException), and nothing here
                            // catches it.
                            this.VirtualReferenceOutput =  Convert.ToByte(value);
                            break;
                        case 154: // ID
                            this.ID =  Convert.ToUInt32(value);
                            break;
                    }
                    retVal = true;
                }
                else
                {
                    // do nothing for now
                }
            }
            return retVal;
        }
        #endregion Public methods

        #region Protected methods
        /// <summary>
        /// Rejects null and names longer than 256 characters; an empty name is accepted.
        /// </summary>
        protected bool IsValidName(string name)
        {
            bool isValid;
            isValid = true;
            if ((name == null) || (name.Length < 0) || (name.Length > 256))
            {
                isValid = false;
            }
            return isValid;
        }
        protected bool IsValidVirtualReferenceOutput(byte virtualreferenceoutput)
        {
            bool isValid;
            isValid = true;
            if ((virtualreferenceoutput < 0) || (virtualreferenceoutput > 255))
            {
                isValid = false;
            }
            else if (((virtualreferenceoutput - 0) % 1 != 0))
            {
                if (virtualreferenceoutput != 255)
                {
                    isValid = false;
                }
            }
            return isValid;
        }
        /// <summary>
        /// Accepts IDs up to 4294967000; for example, 4294967001 is rejected.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool isValid;
            isValid = true;
            if ((id < 0) || (id > 4294967000))
            {
                isValid = false;
            }
            else if (((id - 0) % 1 != 0))
            {
                if (id != 4294967000)
                {
                    isValid = false;
                }
            }
            return isValid;
        }
        #endregion Protected methods

        /// <summary>
        /// Compares only the location path, delegating to CLocationID.Equals.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool isEqual = true;
            isEqual = _LocationID.Equals(other);
            return isEqual;
        }

        #region Children Methods
        /// <summary>
        /// Has no children, so this always returns null and a path longer than this object's never
        /// resolves here; subclasses can override it.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;
            // no children
            return obj;
        }

        /// <summary>
        /// Has no children, so this always returns false; subclasses can override it to pass a set
        /// down to a child.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool retVal = false;
            // no children
            return retVal;
        }
        #endregion

        #region Property Notifications
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached and notifications are not suppressed by
        /// SetPayloadData.
        /// </summary>
        protected virtual void OnPropertyChanged(string name)
        {
            if ((PropertyChanged != null) && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion Property Notifications
    }
}
