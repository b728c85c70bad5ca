/*
 * Models an expansion Dante input with a name, an ID, a secondary name and a CLocationID path, and
 * no child objects. The setters validate each value, clamping the ID first, and raise
 * PropertyChanged. Defaults, copies, payload parsing and property-ID writes all pass through these
 * setters. GetPayloadData and SetPayloadData write and read Name, ID, SecondaryName and LocationID
 * in the same order. SetLocationNodes builds this object's path; GetLocalObject and SetLocalObject
 * then match requests against it, and GetValue and SetValue read or write fields by property ID.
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
    /// Type of information that will be kept about an expansion Dante signal level input. Includes a user defined name, unique application ID, secondary defined name, input level, and phantom.
    /// </summary>
    public class CExpDanteInput : IExpDanteInput, INotifyPropertyChanged
    {
        #region Private

        /// <summary>
        /// Holds the three values behind the Name, ID and SecondaryName properties; Equals compares
        /// these fields directly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SExpDanteInput
        {
            public String Name;
            public UInt32 ID;
            public String SecondaryName;
        }

        private SExpDanteInput _ExpDanteInput = new SExpDanteInput();
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Cleared by SetPayloadData while parsing with notifications suppressed, and set back on
        /// both success and failure.
        /// </summary>
        private bool _SendNotification = true;

        #endregion

        #region Public
        
        #region Constructors

        /// <summary>
        /// Base CExpDanteInput constructor
        /// </summary>
        public CExpDanteInput()
        {
            // Both strings start empty rather than null; SetDefaultValues then assigns the same
            // empty values through the setters.
            _ExpDanteInput.Name = String.Empty;
            _ExpDanteInput.SecondaryName = String.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public CExpDanteInput(CExpDanteInput expdanteinput)
            : this()
        {
            SetValues(expdanteinput);
        }

        ~CExpDanteInput()
        {
            //!!! Do not close streams in destructors.. that would render the object unusable !!!//
        }
        
        #endregion

        #region Property/Fields

        public string Name
        {
            get 
            { 
                return _ExpDanteInput.Name;
            }
            set
            {
                string val = value;
                // Names of 0 to 256 characters are accepted, including the empty string; null and
                // longer strings are ignored without a notification.
                if(IsValidName(val))
                {
                    _ExpDanteInput.Name = val;
                    OnPropertyChanged("Name");
                }
            }
        }

        public UInt32 ID
        {
            get 
            { 
                return _ExpDanteInput.ID;
            }
            set
            {
                // Clamped to ID_Max before validation, so 4294967295 is stored as 4294967000.
                UInt32 val = value;
                if(val > ID_Max)
                    val = ID_Max;
                if(val < ID_Min)
                    val = ID_Min;
                if(IsValidID(val))
                {
                    _ExpDanteInput.ID = val;
                    OnPropertyChanged("ID");
                }
            }
        }

        public string SecondaryName
        {
            get 
            { 
                return _ExpDanteInput.SecondaryName;
            }
            set
            {
                string val = value;
                // Limited to 64 characters; a longer or null value leaves the old secondary name
                // in place.
                if(IsValidSecondaryName(val))
                {
                    _ExpDanteInput.SecondaryName = val;
                    OnPropertyChanged("SecondaryName");
                }
            }
        }

        /// <summary>
        /// Assigned without validation or notification; SetValues replaces it with a newly built
        /// instance.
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

        #region Name

        /// <summary>
        /// Name_Min 0 and Name_Max 256 match the length range in IsValidName; Name_PropertyID 0 is
        /// the Name case in GetValue and SetValue.
        /// </summary>
        public static UInt32 Name_Max
        {
            get { return 256; }
        }

        public static UInt32 Name_Min
        {
            get { return 0; }
        }

        public static UInt32 Name_Default
        {
            get { return 1; }
        }

        public static UInt32 Name_Increment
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

        public static UInt32 Name_ArrayCount
        {
            get { return 0; }
        }

        public static string Name_Description
        {
            get { return "Name is the user defined name that will be given to an object."; }
        }

        public static UInt32 Name_PropertyID
        {
            get { return 0; }
        }

        #endregion Name
        #region ID

        /// <summary>
        /// ID metadata: the setter clamps to these bounds, and property ID 154 selects ID.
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
        #region SecondaryName

        /// <summary>
        /// SecondaryName_Max 64 matches IsValidSecondaryName; property ID 65904 selects
        /// SecondaryName.
        /// </summary>
        public static UInt32 SecondaryName_Max
        {
            get { return 64; }
        }

        public static UInt32 SecondaryName_Min
        {
            get { return 0; }
        }

        public static UInt32 SecondaryName_Default
        {
            get { return 1; }
        }

        public static UInt32 SecondaryName_Increment
        {
            get { return 1; }
        }

        public static byte SecondaryName_Precision
        {
            get { return 1; }
        }

        public static bool SecondaryName_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 SecondaryName_ArrayCount
        {
            get { return 0; }
        }

        public static string SecondaryName_Description
        {
            get { return "SecondaryName is the user defined name that will be given to an object."; }
        }

        public static UInt32 SecondaryName_PropertyID
        {
            get { return 65904; }
        }

        #endregion SecondaryName
        #endregion Statics

        #region Methods
        
        /// <summary>
        /// Used by the constructor to assign default values to variables
        /// </summary>
        virtual public void SetDefaultValues()
        {
            // Each default goes through its setter and may raise PropertyChanged; empty strings
            // pass validation here, so both names are actually assigned.
            Name = "";
            ID = 0;
            SecondaryName = "";
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Sets this object with all the values of another.
        /// </summary>
        public void SetValues(CExpDanteInput expdanteinput)
        {

            // Copies through the setters, so clamping and validation apply and notifications fire;
            // the location is rebuilt with its copy constructor.
            Name = expdanteinput.Name;
            ID = expdanteinput.ID;
            SecondaryName = expdanteinput.SecondaryName;
            LocationID = new CLocationID(expdanteinput.LocationID);

        }

        public override bool Equals(object other)
        {
            // Compares the stored fields directly and defers to CLocationID.Equals for the path;
            // null or another type gives false.
            return ((other is CExpDanteInput) && (this._ExpDanteInput.Name == ((CExpDanteInput)other)._ExpDanteInput.Name) &&
                   (this._ExpDanteInput.ID == ((CExpDanteInput)other)._ExpDanteInput.ID) &&
                   (this._ExpDanteInput.SecondaryName == ((CExpDanteInput)other)._ExpDanteInput.SecondaryName) &&
                   (this._LocationID.Equals(((CExpDanteInput)other)._LocationID)));
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Gets the string representation of the object
        /// </summary>
        public override string ToString()
        {
            // Shows the name when it is set; an empty name falls back to object's default, the
            // type's full name.
            string retVal = Name;
            if (retVal == string.Empty)
                retVal = base.ToString();
            return retVal;
        }


        /// <summary>
        /// Determines if the current object is valid.
        /// </summary>
        /// <returns>Success (true) or false.</returns>
        virtual public bool IsValid()
        {
            // The checks are combined with OR, so one passing field is enough; because the stored
            // ID only comes from the clamping setter or the default 0, the ID check passes for any
            // stored value.
            return (IsValidName(_ExpDanteInput.Name)
                    || IsValidID(_ExpDanteInput.ID)
                    || IsValidSecondaryName(_ExpDanteInput.SecondaryName));
                    
        }

        /// <summary>
        /// Get the information in byte format
        /// </summary>
        /// <param name="payload">Information about its structure</param>
        /// <returns>Success (true) or false.</returns>
        virtual public Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean result = true;

            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.ExpDanteInput, 3);

            try
            {
                // Both strings become sub-payloads first, so their lengths are known before the
                // buffer is sized.
                C1Packet.SPayload Name = C1Packet.CreateStringPayload(_ExpDanteInput.Name, 0);
                C1Packet.SPayload SecondaryName = C1Packet.CreateStringPayload(_ExpDanteInput.SecondaryName, 0);
                
                C1Packet.SPayload LocationID;
                _LocationID.GetPayloadData(out LocationID);

                UInt32 payloadIndex = 0;

                // The layout is the Name sub-payload, a 4-byte ID, the SecondaryName sub-payload
                // and the LocationID sub-payload. Example: Name 10 bytes, SecondaryName 8 and
                // LocationID 20 give 10+4+8+20 = 42.
                UInt32 totalPayloadSize = (0
                             + Name.Header.PayloadLength
                             + 4
                             + SecondaryName.Header.PayloadLength
                             + LocationID.Header.PayloadLength
                                    );

                payload.Payload = new byte[totalPayloadSize];

                // Parts are written in the order SetPayloadData reads them, and the index advances
                // by each part's header length; BitConverter writes the ID in the machine's byte
                // order.
                C1Packet.PayloadToByteArray(Name).CopyTo(payload.Payload, payloadIndex);
                payloadIndex += Name.Header.PayloadLength;
                BitConverter.GetBytes(_ExpDanteInput.ID).CopyTo(payload.Payload, payloadIndex);
                payloadIndex += sizeof(UInt32);
                C1Packet.PayloadToByteArray(SecondaryName).CopyTo(payload.Payload, payloadIndex);
                payloadIndex += SecondaryName.Header.PayloadLength;
                C1Packet.PayloadToByteArray(LocationID).CopyTo(payload.Payload, payloadIndex);
                payloadIndex += LocationID.Header.PayloadLength;


                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception while building the payload becomes a false result instead of
                // propagating.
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

            // Payloads of any other type are rejected with false, and the object is not changed.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.ExpDanteInput)
            {
                try
                {
                    if(!sendNotifications)
                        _SendNotification = false;
                    UInt32 payloadIndex = 0;

                    // The Name sub-payload is parsed even for a copy, because ByteArrayToPayload
                    // advances the index past it and the ID comes after it.
                    C1Packet.SPayload parsedPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
                    ////IsCopy, don't set the following
                    if (!isCopy)
                    {
                        Name = Encoding.UTF8.GetString(parsedPayload.Payload);
                    }
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)payloadIndex);
                    }
                    // The index steps over the 4 ID bytes whether or not the ID was applied.
                    payloadIndex += 4; //UInt32 Length
                    C1Packet.SPayload parsedPayload1 = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
                    // SecondaryName is applied in both modes; its setter ignores text longer than
                    // 64 characters.
                    SecondaryName = Encoding.UTF8.GetString(parsedPayload1.Payload);

                    C1Packet.SPayload LocationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadIndex);
                    // The location sub-payload is read in both modes to finish the parse, but a
                    // copy keeps this object's path.
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(LocationIDPayload, isCopy, sendNotifications);
                    }

                    // The individual setters stayed silent, so a single ExpDanteInput notification
                    // announces the change.
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("ExpDanteInput");
                    }
                }
                catch
                {
                    // Notifications are switched back on even when parsing fails, so later setters
                    // are not left silent; fields set before the failure keep their values.
                    if (!sendNotifications)
                        _SendNotification = true;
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
        /// Appends a node holding this object's current ID and the ExpDanteInput type to the
        /// parent's path and stores it. Example: a 3-node parent path gives Count 4. With addNode
        /// false nothing changes, and there is no child to pass the path to.
        /// </summary>
        virtual public void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode module = new CIDNode();
                module.ObjectID = ID;
                module.Type = (ushort)Constants.EObjects.ExpDanteInput;

                // A new array leaves the caller's array unchanged; Count is a byte, so a length
                // above 255 would wrap.
                CIDNode[] nodeArray = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                    nodeArray[i] = nodes[i];
                nodeArray[nodeArray.Length - 1] = module;

                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)nodeArray.Length;
                LocationID.IDNode = nodeArray;
                C1Packet.SPayload payload;
                // Serialized here only to learn its size for TotalSize.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Gets an object with the specified location within this object
        /// </summary>
        /// <param name="locationid">Information to specify an object.</param>
        virtual public object GetLocalObject(CLocationID locationid)
        {
            // A request equal to this object's path returns this object. A longer request with a
            // matching prefix goes to GetLocalObjectFromChild, which returns null here, and any
            // other request also gives null.
            object obj = null;
            CLocationID mylocation = LocationID;
            if (mylocation.Count <= locationid.Count)
            {
                // Stays true unless some node of this object's path differs from the request's
                // node at the same index; an empty own path matches every request.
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
            // Only an exact path match with a CExpDanteInput copies its values and returns true;
            // longer paths go to SetLocalObjectToChild, which returns false.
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
                        if (obj is CExpDanteInput)
                        {
                            SetValues((CExpDanteInput)obj);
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
            // Property IDs 0, 154 and 65904 return Name, ID and SecondaryName; an unknown ID or an
            // unresolved path returns null.
            object Result = null;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CExpDanteInput)
                {
                    switch (propertyid)
                    {
                        case 0:
                            Result = Name;
                            break;
                        case 154:
                            Result = ID;
                            break;
                        case 65904:
                            Result = SecondaryName;
                            break;
                    }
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
            // Writes go through the setters after Convert. The result is true whenever the path
            // names this object, even for an unknown property ID or a value the setter ignored,
            // and a value Convert cannot handle throws.
            bool Result = false;

            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CExpDanteInput)
                {
                    switch (propertyid)
                    {
                        case 0:
                            Name = Convert.ToString(value);
                            break;
                        case 154:
                            ID = Convert.ToUInt32(value);
                            break;
                        case 65904:
                            SecondaryName = Convert.ToString(value);
                            break;
                    }
                    Result = true;
                }
            }
            return Result;
        }

        #region Auxiliary Methods

        protected bool IsValidName(string name)
        {
            bool retVal = true;

            // A string length is never negative, so only null or more than 256 characters fails.
            if ((name == null) || (name.Length < 0) || (name.Length > 256))
            {
                retVal = false;
            }

            return retVal;
        }

        protected bool IsValidID(UInt32 id)
        {
            bool retVal = true;

            // For a UInt32, the lower-bound test and the modulo-1 test never fail, so only values
            // above 4294967000 are invalid.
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

        protected bool IsValidSecondaryName(string secondaryname)
        {
            bool retVal = true;

            // Only null or more than 64 characters fails.
            if ((secondaryname == null) || (secondaryname.Length < 0) || (secondaryname.Length > 64))
            {
                retVal = false;
            }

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
        /// This object has no children, so no deeper path resolves.
        /// </summary>
        virtual protected object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }

        /// <summary>
        /// Likewise, no child accepts a write.
        /// </summary>
        virtual protected bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }

        #endregion Auxiliary Methods
        #endregion Methods

        #region INotifyPropertyChanged Implementation
        virtual public event PropertyChangedEventHandler PropertyChanged;

        virtual protected void OnPropertyChanged(String name)
        {
            // Raises the event only when a handler is attached and notifications are not
            // suppressed.
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #endregion Public
    }
}
