/*
 * Models a device resource record: a name, four 32-bit identifiers, a 16-bit type and a
 * CLocationID path, with validating property setters that raise PropertyChanged. Static per-field
 * members publish bounds, defaults, descriptions and numeric property IDs, and those property IDs
 * are the keys GetValue and SetValue switch on. GetPayloadData and SetPayloadData turn the record
 * into a C1Packet payload and back, using one fixed field order and nesting the name and
 * LocationID as sub-payloads. GetLocalObject and SetLocalObject match a requested CLocationID
 * against this object's own path by prefix, and GetValue and SetValue use that match before
 * touching a property. SetLocationNodes builds that own path from a parent's nodes.
 */
using System;
using System.Xml.Schema;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace RmrProtocol
{  
    /// <summary>
    /// Holds the raw values behind the public properties; GetPayloadData writes the same fields one
    /// at a time, in this declaration order, rather than marshalling the struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    struct SDeviceResource{
        public String Name;
        public UInt32 ID;
        public UInt32 PropertyID;
        public UInt32 DevicePoolResourceID;
        public UInt32 SubroomID;
        public UInt16 DeviceResourceType;
    }

    public class CDeviceResource : IDeviceResource, INotifyPropertyChanged {
	    /// <summary>
	    /// Kept in a field rather than a property, so the setters can assign its members in place;
	    /// a default struct starts with Name null until the constructor sets it.
	    /// </summary>
	    private SDeviceResource _DeviceResource = new SDeviceResource();
	    /// <summary>
	    /// Location path of this object; SetValues assigns the source's instance, so objects filled
	    /// through SetValues or the copy constructor share one CLocationID with their source.
	    /// </summary>
	    private CLocationID _LocationID = new CLocationID();

	    /// <summary>
	    /// Name is made non-null directly, then every default goes through the validating setters;
	    /// SetDefaultValues is virtual, so a derived override runs here, before that derived
	    /// class's constructor body.
	    /// </summary>
	    public CDeviceResource(){
		    _DeviceResource.Name = string.Empty;

		    SetDefaultValues();
	    }
	    /// <summary>
	    /// The default constructor runs first, so every field is defaulted before SetValues copies
	    /// the source; a null source throws NullReferenceException inside SetValues.
	    /// </summary>
	    public CDeviceResource(CDeviceResource deviceresource) : this(){
		    //copy constructor;
		    SetValues(deviceresource);
	    }
	    ~CDeviceResource(){
	    }

        public String Name {
            get { return _DeviceResource.Name; }
            // A value failing IsValidName (null or longer than 256 characters) is dropped
            // silently: the old name stays and no event fires; an accepted value raises
            // PropertyChanged even if it equals the current one.
            set {
                if (IsValidName(value)) {
                    _DeviceResource.Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public UInt32 ID {
            get { return _DeviceResource.ID; }
            // Values above 4294967040 are ignored without notice, so the top 255 UInt32 values,
            // 4294967041 through 4294967295, can never be stored.
            set {
                if (IsValidID(value)) {
                    _DeviceResource.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        public UInt32 PropertyID {
            get { return _DeviceResource.PropertyID; }
            // Same bound as ID: values above 4294967040 are ignored and raise no event.
            set {
                if (IsValidPropertyID(value)) {
                    _DeviceResource.PropertyID = value;
                    OnPropertyChanged("PropertyID");
                }
            }
        }

        public UInt32 DevicePoolResourceID {
            get { return _DeviceResource.DevicePoolResourceID; }
            // Same bound as ID: values above 4294967040 are ignored and raise no event.
            set {
                if (IsValidDevicePoolResourceID(value)) {
                    _DeviceResource.DevicePoolResourceID = value;
                    OnPropertyChanged("DevicePoolResourceID");
                }
            }
        }

        public UInt32 SubroomID {
            get { return _DeviceResource.SubroomID; }
            // Same bound as ID: values above 4294967040 are ignored and raise no event.
            set {
                if (IsValidSubroomID(value)) {
                    _DeviceResource.SubroomID = value;
                    OnPropertyChanged("SubroomID");
                }
            }
        }

        public UInt16 DeviceResourceType {
            get { return _DeviceResource.DeviceResourceType; }
            // The validator accepts the whole UInt16 range, so every value is stored and raises
            // PropertyChanged.
            set {
                if (IsValidDeviceResourceType(value)) {
                    _DeviceResource.DeviceResourceType = value;
                    OnPropertyChanged("DeviceResourceType");
                }
            }
        }

        public CLocationID LocationID {
            get { return _LocationID; }
            // Takes the reference as given, with no validation and no event; with null here
            // SetDefaultValues and Equals throw and GetPayloadData returns false.
            set {
                _LocationID = value;
            }
        }

        /// <summary>
        /// Each field has the same set of static metadata: bounds, default, step, precision,
        /// read-only flag, array count, description and numeric property ID. The *_PropertyID
        /// numbers (0, 154, 158, 65758, 65759, 65760) are the case labels in GetValue and SetValue,
        /// so a change here must be matched there. Name_Max equals the 256-character limit
        /// IsValidName enforces.
        /// </summary>
        public static UInt32 Name_Max{
		    get {
			    return 256;
		    }
	    }
	    public static UInt32 Name_Min{
		    get {
			    return 0;	
		    }
	    }
	    public static UInt32 Name_Default{
		    get {
			    return 1;	
		    }
	    }
	    public static UInt32 Name_Increment{
		    get {
			    return 1;	
		    }
	    }
	    public static byte Name_Precision{
		    get {
			    return 1;	
		    }
	    }
	    public static bool Name_ReadOnly{
		    get {
			    return false;	
		    }
	    }
	    public static UInt32 Name_ArrayCount{
		    get {
			    return 0;
		    }
	    }
	    public static String Name_Description{
		    get {
			    return "Name is the user defined name that will be given to an object.";	
		    }
	    }
	    public static UInt32 Name_PropertyID{
		    get {
			    return 0;
		    }
	    }
	    /// <summary>
	    /// The same 4294967040 upper bound that IsValidID checks.
	    /// </summary>
	    public static UInt32 ID_Max{
		    get {
			    return 4294967040;
		    }
	    }
	    public static UInt32 ID_Min{
		    get {
			    return 0;	
		    }
	    }
	    public static UInt32 ID_Default{
		    get {
			    return 0;	
		    }
	    }
	    public static UInt32 ID_Increment{
		    get {
			    return 1;	
		    }
	    }
	    public static byte ID_Precision{
		    get {
			    return 1;	
		    }
	    }
	    public static bool ID_ReadOnly{
		    get {
			    return false;	
		    }
	    }
	    public static UInt32 ID_ArrayCount{
		    get {
			    return 0;
		    }
	    }
	    public static String ID_Description{
		    get {
			    return "ID is a value that will uniquely identify an object.";	
		    }
	    }
	    public static UInt32 ID_PropertyID{
		    get {
			    return 154;
		    }
	    }
	    public static UInt32 PropertyID_Max{
		    get {
			    return 4294967040;
		    }
	    }
	    public static UInt32 PropertyID_Min{
		    get {
			    return 0;	
		    }
	    }
	    public static UInt32 PropertyID_Default{
		    get {
			    return 0;	
		    }
	    }
	    public static UInt32 PropertyID_Increment{
		    get {
			    return 1;	
		    }
	    }
	    public static byte PropertyID_Precision{
		    get {
			    return 1;	
		    }
	    }
	    public static bool PropertyID_ReadOnly{
		    get {
			    return false;	
		    }
	    }
	    public static UInt32 PropertyID_ArrayCount{
		    get {
			    return 0;
		    }
	    }
	    public static String PropertyID_Description{
		    get {
			    return "PropertyID will hold the enumeration for a property or overridden property.";	
		    }
	    }
	    public static UInt32 PropertyID_PropertyID{
		    get {
			    return 158;
		    }
	    }
	    public static UInt32 DevicePoolResourceID_Max{
		    get {
			    return 4294967040;
		    }
	    }
	    public static UInt32 DevicePoolResourceID_Min{
		    get {
			    return 0;	
		    }
	    }
	    public static UInt32 DevicePoolResourceID_Default{
		    get {
			    return 0;	
		    }
	    }
	    public static UInt32 DevicePoolResourceID_Increment{
		    get {
			    return 1;	
		    }
	    }
	    public static byte DevicePoolResourceID_Precision{
		    get {
			    return 1;	
		    }
	    }
	    public static bool DevicePoolResourceID_ReadOnly{
		    get {
			    return false;	
		    }
	    }
	    public static UInt32 DevicePoolResourceID_ArrayCount{
		    get {
			    return 0;
		    }
	    }
	    public static String DevicePoolResourceID_Description{
		    get {
			    return "ID is a value that will uniquely identify an object.";	
		    }
	    }
	    public static UInt32 DevicePoolResourceID_PropertyID{
		    get {
			    return 65758;
		    }
	    }
	    public static UInt32 SubroomID_Max{
		    get {
			    return 4294967040;
		    }
	    }
	    public static UInt32 SubroomID_Min{
		    get {
			    return 0;	
		    }
	    }
	    public static UInt32 SubroomID_Default{
		    get {
			    return 0;	
		    }
	    }
	    public static UInt32 SubroomID_Increment{
		    get {
			    return 1;	
		    }
	    }
	    public static byte SubroomID_Precision{
		    get {
			    return 1;	
		    }
	    }
	    public static bool SubroomID_ReadOnly{
		    get {
			    return false;	
		    }
	    }
	    public static UInt32 SubroomID_ArrayCount{
		    get {
			    return 0;
		    }
	    }
	    public static String SubroomID_Description{
		    get {
			    return "ID is a value that will uniquely identify an object.";	
		    }
	    }
	    public static UInt32 SubroomID_PropertyID{
		    get {
			    return 65759;
		    }
	    }
	    /// <summary>
	    /// UInt16.MaxValue, so together with a minimum of 0 these bounds exclude no value.
	    /// </summary>
	    public static UInt16 DeviceResourceType_Max{
		    get {
			    return 65535;
		    }
	    }
	    public static UInt16 DeviceResourceType_Min{
		    get {
			    return 0;	
		    }
	    }
	    public static UInt16 DeviceResourceType_Default{
		    get {
			    return 0;	
		    }
	    }
	    public static UInt16 DeviceResourceType_Increment{
		    get {
			    return 1;	
		    }
	    }
	    public static byte DeviceResourceType_Precision{
		    get {
			    return 1;	
		    }
	    }
	    public static bool DeviceResourceType_ReadOnly{
		    get {
			    return false;	
		    }
	    }
	    public static UInt32 DeviceResourceType_ArrayCount{
		    get {
			    return 0;
		    }
	    }
	    public static String DeviceResourceType_Description{
		    get {
			    return "Enumeration --DevResType";	
		    }
	    }
	    public static UInt32 DeviceResourceType_PropertyID{
		    get {
			    return 65760;
		    }
	    }

	    /// <summary>
	    /// Goes through the setters, so each reset raises PropertyChanged; LocationID is reset in
	    /// place, not replaced, so any object sharing that instance (see SetValues) is reset too.
	    /// </summary>
	    public virtual void SetDefaultValues(){
		    Name = "";
		    ID = 0;
		    PropertyID = 0;
		    DevicePoolResourceID = 0;
		    SubroomID = 0;
		    DeviceResourceType = 0;
		    LocationID.SetDefaultValues();
	    }

	    /// <summary>
	    /// Copies through the validating setters, so every copied field raises PropertyChanged;
	    /// LocationID is assigned by reference, leaving both objects pointing at the same
	    /// CLocationID.
	    /// </summary>
	    public void SetValues(CDeviceResource deviceresource){
		    Name = deviceresource.Name;
		    ID = deviceresource.ID;
		    PropertyID = deviceresource.PropertyID;
		    DevicePoolResourceID = deviceresource.DevicePoolResourceID;
		    SubroomID = deviceresource.SubroomID;
		    DeviceResourceType = deviceresource.DeviceResourceType;
		    LocationID = deviceresource.LocationID;
	    }

	    /// <summary>
	    /// Compares every stored field, Name by string value and LocationID through
	    /// CLocationID.Equals; anything that is not a CDeviceResource, null included, is unequal.
	    /// </summary>
	    public override bool Equals(Object other){
		    return (other is CDeviceResource &&
				    _DeviceResource.Name == ((CDeviceResource)other)._DeviceResource.Name &&
				    _DeviceResource.ID == ((CDeviceResource)other)._DeviceResource.ID &&
				    _DeviceResource.PropertyID == ((CDeviceResource)other)._DeviceResource.PropertyID &&
				    _DeviceResource.DevicePoolResourceID == ((CDeviceResource)other)._DeviceResource.DevicePoolResourceID &&
				    _DeviceResource.SubroomID == ((CDeviceResource)other)._DeviceResource.SubroomID &&
				    _DeviceResource.DeviceResourceType == ((CDeviceResource)other)._DeviceResource.DeviceResourceType &&
				    _LocationID.Equals(((CDeviceResource)other)._LocationID));
	    }

	    /// <summary>
	    /// Folds the fields together by multiplying by 31 and adding; unchecked lets the arithmetic
	    /// wrap instead of throwing. LocationID is left out, which still gives equal objects equal
	    /// hashes because Equals compares a superset. The hash changes whenever a field does.
	    /// </summary>
	    public override int GetHashCode(){
		    unchecked {
			    int hash = _DeviceResource.Name.GetHashCode();
			    hash = hash * 31 + _DeviceResource.ID.GetHashCode();
			    hash = hash * 31 + _DeviceResource.PropertyID.GetHashCode();
			    hash = hash * 31 + _DeviceResource.DevicePoolResourceID.GetHashCode();
			    hash = hash * 31 + _DeviceResource.SubroomID.GetHashCode();
			    hash = hash * 31 + _DeviceResource.DeviceResourceType.GetHashCode();
			    return hash;
		    }
	    }

	    public virtual bool IsValid(){
		    return (IsValidName(_DeviceResource.Name) ||
			    IsValidID(_DeviceResource.ID) ||
			    IsValidPropertyID(_DeviceResource.PropertyID) ||
			    IsValidDevicePoolResourceID(_DeviceResource.DevicePoolResourceID) ||
			    IsValidSubroomID(_DeviceResource.SubroomID) ||
			    IsValidDeviceResourceType(_DeviceResource.DeviceResourceType));
	    }

	    /// <summary>
	    /// Writes the name as a nested UTF-8 string payload, then ID, PropertyID,
	    /// DevicePoolResourceID and SubroomID as four UInt32 values, DeviceResourceType as a
	    /// UInt16, then the LocationID payload. The fixed part is 4*4+2 = 18 bytes, so a 12-byte
	    /// name payload and a 20-byte location payload give 12+18+20 = 50 bytes. Any exception
	    /// becomes a false return, and the payload may then be partly filled.
	    /// </summary>
	    public virtual bool GetPayloadData(out C1Packet.SPayload payload){
		    bool returnValue = true;
		    C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.DeviceResource, 1);

		    try	{
			    C1Packet.SPayload name = 
				    C1Packet.CreateStringPayload(this._DeviceResource.Name, 0 /*UTF8*/);
			    C1Packet.SPayload locationid;
			    _LocationID.GetPayloadData(out locationid);
			    uint index = 0;
			    uint payloadLength = name.Header.PayloadLength + 
				    sizeof(UInt32) + 
				    sizeof(UInt32) + 
				    sizeof(UInt32) + 
				    sizeof(UInt32) + 
				    sizeof(UInt16) + 
				    locationid.Header.PayloadLength;
			    // Each offset advance below uses a nested payload's Header.PayloadLength, so that
			    // length must match the byte count PayloadToByteArray produces for the later
			    // fields to land at the right offsets.
			    payload.Payload = new byte[payloadLength];

			    //copy name
			    C1Packet.PayloadToByteArray(name).CopyTo(payload.Payload, index);
			    index += name.Header.PayloadLength;
			    // BitConverter uses the machine's byte order (little-endian on common platforms);
			    // SetPayloadData reads it back with the same converter.
			    BitConverter.GetBytes(this._DeviceResource.ID).CopyTo(payload.Payload, index);
			    index += sizeof(UInt32);
			    BitConverter.GetBytes(this._DeviceResource.PropertyID).CopyTo(payload.Payload, index);
			    index += sizeof(UInt32);
			    BitConverter.GetBytes(this._DeviceResource.DevicePoolResourceID).CopyTo(payload.Payload, index);
			    index += sizeof(UInt32);
			    BitConverter.GetBytes(this._DeviceResource.SubroomID).CopyTo(payload.Payload, index);
			    index += sizeof(UInt32);
			    BitConverter.GetBytes(this._DeviceResource.DeviceResourceType).CopyTo(payload.Payload, index);
			    index += sizeof(UInt16);
			    C1Packet.PayloadToByteArray(locationid).CopyTo(payload.Payload, index);
			    index += locationid.Header.PayloadLength;
			    // Runs after every byte is in place, so the header length is computed from the
			    // finished buffer.
			    C1Packet.CalculatePayloadLength(ref payload);
		    }
		    catch{
			    returnValue = false;
		    }
		    return returnValue;
	    }

	    /// <summary>
	    /// Reads fields in the order GetPayloadData writes them. It returns false for another
	    /// payload type or on any exception, and fields assigned before the exception keep their
	    /// new values. With isCopy true, Name, ID and LocationID keep their current values and only
	    /// the other four fields are taken, but the name and ID bytes are still stepped over so the
	    /// later offsets line up.
	    /// </summary>
	    public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false){
		    bool returnValue = true;
		    if(payload.Header.PayloadType == (ushort)Constants.EPayloadType.DeviceResource){
			    try{
				    UInt32 index = 0;
				    // ByteArrayToPayload moves index past the whole name sub-payload, leaving it
				    // at the first UInt32.
				    C1Packet.SPayload nameOstring = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
				    if(!isCopy){
					    // Every assignment here goes through a validating setter, so a decoded
					    // value that fails validation is dropped silently while parsing continues
					    // and the method can still return true.
					    this.Name = System.Text.Encoding.UTF8.GetString(nameOstring.Payload);
				    }
				    if (!isCopy){
					    this.ID = BitConverter.ToUInt32(payload.Payload, (int)index);
				    }
				    index += sizeof(UInt32);
				    this.PropertyID = BitConverter.ToUInt32(payload.Payload, (int)index);
				    index += sizeof(UInt32);
				    this.DevicePoolResourceID = BitConverter.ToUInt32(payload.Payload, (int)index);
				    index += sizeof(UInt32);
				    this.SubroomID = BitConverter.ToUInt32(payload.Payload, (int)index);
				    index += sizeof(UInt32);
				    this.DeviceResourceType = BitConverter.ToUInt16(payload.Payload, (int)index);
				    index += sizeof(UInt16);
				    // The LocationID sub-payload comes last, so skipping it when isCopy is true
				    // needs no index update.
				    if (!isCopy){
					    C1Packet.SPayload locationidPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					    LocationID.SetPayloadData(locationidPayload, isCopy);
				    }
			    }
			    catch{
				    returnValue = false;
			    }
		    }
		    else{
			    returnValue = false;	
		    }
		    return returnValue;
	    }

	    /// <summary>
	    /// Builds this object's path as the parent path plus one node for itself, tagged with its
	    /// current ID and the DeviceResource object type; two parent nodes give a three-node path
	    /// ending in this object. The byte cast truncates counts above 255. TotalSize is then taken
	    /// from serializing the new path. With addNode false nothing changes, and a null nodes
	    /// array throws.
	    /// </summary>
	    public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true){
		    if(addNode){
			    //add a new node
			    CIDNode node = new CIDNode();
			    node.ObjectID = ID;
			    node.Type = (byte)Constants.EObjects.DeviceResource;
			    CIDNode[] locationidnode = new CIDNode[nodes.Length + 1];
			    for(int i = 0; i < nodes.Length; ++i){
				    locationidnode[i] = nodes[i];
			    }
			    locationidnode[locationidnode.Length-1] = node;
			    LocationID.VersionNumber = 1;
			    LocationID.Count = (byte)locationidnode.Length;
			    LocationID.IDNode = locationidnode;
			    C1Packet.SPayload payload;
			    LocationID.GetPayloadData(out payload);
			    LocationID.TotalSize = payload.Header.PayloadLength;
		    }
	    }

	    /// <summary>
	    /// Treats this object's path as a prefix: each of its nodes must equal the node at the same
	    /// position in the request. An exact match returns this, a longer matching request goes to
	    /// GetLocalObjectFromChild, and a shorter or differing one gives null. For example, own
	    /// path A,B against request A,B,C reaches the child lookup; an empty own path matches any
	    /// request.
	    /// </summary>
	    public virtual Object GetLocalObject(CLocationID locationid){
		    Object returnValue = null;
		    CLocationID thisLocationID = LocationID;
		    if(thisLocationID.Count <= locationid.Count){
			    bool isValid = true;
			    for(UInt16 index = 0; index < thisLocationID.Count; ++index){
				    if(!thisLocationID.IDNode[index].Equals(locationid.IDNode[index])){
					    isValid = false;
					    break;
				    }
			    }
			    if(isValid){
				    if(locationid.Count > thisLocationID.Count){
					    returnValue = this.GetLocalObjectFromChild(locationid);
				    }
				    else{
					    returnValue = this;
				    }
			    }
		    }
		    return returnValue;
	    }

	    /// <summary>
	    /// Uses the same prefix match as GetLocalObject. On an exact match only a CDeviceResource
	    /// is accepted, copied in through SetValues, after which this object uses that object's
	    /// LocationID instance; anything else, or a longer path the child hook does not handle,
	    /// returns false.
	    /// </summary>
	    public virtual bool SetLocalObject(CLocationID locationid, Object obj){
		    bool returnValue = false;
		    CLocationID thisLocationID = LocationID;
		    if(thisLocationID.Count <= locationid.Count){
			    bool isValid = true;
			    for(UInt16 index = 0; index < thisLocationID.Count; ++index){
				    if(!thisLocationID.IDNode[index].Equals(locationid.IDNode[index])){
					    isValid = false;
					    break;
				    }
			    }
			    if(isValid){
				    if(locationid.Count > thisLocationID.Count){
					    returnValue = this.SetLocalObjectToChild(locationid, obj);
				    }
				    else{
    					if(obj is CDeviceResource){
						    this.SetValues((CDeviceResource)obj);
						    returnValue = true;
					    }
				    }
			    }
		    }
		    return returnValue;
	    }

	    /// <summary>
	    /// Case labels are the *_PropertyID numbers; an unknown ID or a location that does not
	    /// resolve returns null. Values are read from this instance and boxed as their own types,
	    /// UInt32 or UInt16 for the numbers.
	    /// </summary>
	    public virtual Object GetValue(CLocationID locationid, UInt32 propertyid){
		    Object returnValue = null;
		    Object localObj = this.GetLocalObject(locationid);
		    if(localObj != null){
			    if(localObj is CDeviceResource){
				    switch(propertyid){
					    case 0:
						    returnValue = this.Name;
						    break;
					    case 154:
						    returnValue = this.ID;
						    break;
					    case 158:
						    returnValue = this.PropertyID;
						    break;
					    case 65758:
						    returnValue = this.DevicePoolResourceID;
						    break;
					    case 65759:
						    returnValue = this.SubroomID;
						    break;
					    case 65760:
						    returnValue = this.DeviceResourceType;
						    break;
				    }
			    }
			    else{
			    }
		    }
		    return returnValue;
	    }
	    /// <summary>
	    /// System.Convert exceptions (format, cast, overflow, such as 70000 for the UInt16 type)
	    /// reach the caller. The method returns true whenever the location resolves to a
	    /// CDeviceResource, even for an unknown property ID or a value the setter rejects.
	    /// </summary>
	    public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, Object value){
		    bool returnValue = false;
		    Object localObj = this.GetLocalObject(locationid);
		    if(localObj != null){
			    if(localObj is CDeviceResource){
				    switch(propertyid){
					    case 0:
						    this.Name = Convert.ToString(value);
						    break;
					    case 154:
						    this.ID = Convert.ToUInt32(value);
						    break;
					    case 158:
						    this.PropertyID = Convert.ToUInt32(value);
						    break;
					    case 65758:
						    this.DevicePoolResourceID = Convert.ToUInt32(value);
						    break;
					    case 65759:
						    this.SubroomID = Convert.ToUInt32(value);
						    break;
					    case 65760:
						    this.DeviceResourceType = Convert.ToUInt16(value);
						    break;
				    }
				    returnValue = true;
			    }
			    else{
			    }
		    }
		    return returnValue;
	    }

        /// <summary>
        /// A length is never negative, so the rule that counts is non-null and at most 256
        /// characters; an empty string passes.
        /// </summary>
        protected Boolean IsValidName(String name) {
            Boolean returnValue = true;
            if (name == null || name.Length < 0 || name.Length > 256) {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// An unsigned value can't be below 0 and any value modulo 1 is 0, so only the upper bound
        /// decides: 4294967040 passes, 4294967041 fails.
        /// </summary>
        protected Boolean IsValidID(UInt32 id) {
            Boolean returnValue = true;
            if (id < 0 || id > 4294967040) {
                returnValue = false;
            }
            else if (((id - 0) % 1 != 0) && (id != 4294967040)) {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Same rule as IsValidID: only values above 4294967040 fail.
        /// </summary>
        protected Boolean IsValidPropertyID(UInt32 propertyid) {
            Boolean returnValue = true;
            if (propertyid < 0 || propertyid > 4294967040) {
                returnValue = false;
            }
            else if (((propertyid - 0) % 1 != 0) && (propertyid != 4294967040)) {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Same rule as IsValidID: only values above 4294967040 fail.
        /// </summary>
        protected Boolean IsValidDevicePoolResourceID(UInt32 devicepoolresourceid) {
            Boolean returnValue = true;
            if (devicepoolresourceid < 0 || devicepoolresourceid > 4294967040) {
                returnValue = false;
            }
            else if (((devicepoolresourceid - 0) % 1 != 0) && (devicepoolresourceid != 4294967040)) {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Same rule as IsValidID: only values above 4294967040 fail.
        /// </summary>
        protected Boolean IsValidSubroomID(UInt32 subroomid) {
            Boolean returnValue = true;
            if (subroomid < 0 || subroomid > 4294967040) {
                returnValue = false;
            }
            else if (((subroomid - 0) % 1 != 0) && (subroomid != 4294967040)) {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// No UInt16 exceeds 65535, so this always returns true.
        /// </summary>
        protected Boolean IsValidDeviceResourceType(UInt16 deviceresourcetype) {
            Boolean returnValue = true;
            if (deviceresourcetype < 0 || deviceresourcetype > 65535) {
                returnValue = false;
            }
            else if (((deviceresourcetype - 0) % 1 != 0) && (deviceresourcetype != 65535)) {
                returnValue = false;
            }
            return returnValue;
        }


	    /// <summary>
	    /// Delegates to CLocationID.Equals on the stored location, which throws if that location is
	    /// null.
	    /// </summary>
	    public bool LocationIDEquals(CLocationID other){
		    bool returnValue = true;
		    returnValue = _LocationID.Equals(other);
		    return returnValue;
	    }

	    /// <summary>
	    /// Hook for derived types that hold children, called with the full requested path once this
	    /// object's own nodes have matched; the base type has none and returns null.
	    /// </summary>
	    protected virtual Object GetLocalObjectFromChild(CLocationID locationid){
		    return null;
	    }
	    /// <summary>
	    /// Counterpart hook for SetLocalObject; returning false here makes setting through a longer
	    /// path fail unless a derived type overrides it.
	    /// </summary>
	    protected virtual bool SetLocalObjectToChild(CLocationID locationid, Object obj){
		    return false;
	    }

	    public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called only after a setter accepts a value; the null check skips raising when nobody has
        /// subscribed.
        /// </summary>
        protected void OnPropertyChanged(string name) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
