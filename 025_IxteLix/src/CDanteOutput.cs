namespace IxteLix
{
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.ComponentModel;

/// <summary>
/// Output channel node in the device tree. It is serialized as payload type 106, version 3, and
/// marked in location paths by node type 96. Setters validate, ignore rejected values and raise
/// PropertyChanged. The LocationID setter raises nothing.
/// </summary>
public class CDanteOutput: IDanteOutput, INotifyPropertyChanged
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
    private struct SDanteOutput
    {
        public string Name;

        public uint ID;

        public string SecondaryName;
    }

    private SDanteOutput _DanteOutput = default(CDanteOutput.SDanteOutput);

    /// <summary>
    /// Initialized here because field initializers run before the constructor body, so
    /// SetDefaultValues can reset it without a null check.
    /// </summary>
    private CLocationID _LocationID = new CLocationID();

    /// <summary>
    /// Cleared only inside SetPayloadData when sendNotifications is false.
    /// </summary>
    private bool _SendNotification = true;

    //
    // Summary:
    //     Initializes a new instance of the IxteLix.CDanteOutput class.
    public CDanteOutput()
    {
        // Set directly before the virtual SetDefaultValues call so both strings are non-null even
        // if an override skips them.
        this._DanteOutput.Name = string.Empty;
        this._DanteOutput.SecondaryName = string.Empty;
        SetDefaultValues();
    }

    //
    // Summary:
    //     Initializes a new instance of the IxteLix.CDanteOutput class.
    //
    // Parameters:
    //   danteoutput:
    //     The object to copy.
    public CDanteOutput(CDanteOutput danteoutput) : this()
    {
        SetValues(danteoutput);
    }

    //
    // Summary:
    //     Destructor for the IxteLix.CDanteOutput class.
    ~CDanteOutput()
    {
    }

//
    /// <summary> Name is the user defined name that will be given to an object. </summary>
    public string Name
    {
        get
        {
            return _DanteOutput.Name;
        }
        set
        {
            string newName = value;
            // A null name or one over 256 characters is ignored. The old name stays and no event
            // is raised.
            if (IsValidName(newName))
            {
                _DanteOutput.Name = newName;
                this.OnPropertyChanged("Name");
            }
        }
    }

//
/// <summary> Maximum number of characters allowed </summary>
    public static uint Name_Max
    {
        get
        {
            // Must stay equal to the 256 limit in IsValidName.
            return 256;
        }
    }

//
/// <summary> Minimum number of characters allowed </summary>
    public static uint Name_Min
    {
        get
        {
            return 0;
        }
    }

//
/// <summary> Default value </summary>
    public static uint Name_Default
    {
        get
        {
            return 1;
        }
    }

//
/// <summary> Change amount incrementally. </summary>
    public static uint Name_Increment
    {
        get
        {
            return 1;
        }
    }

//
/// <summary> Number of digits past the decimal. </summary>
    public static byte Name_Precision
    {
        get
        {
            return 1;
        }
    }

//
/// <summary> Is the property read only. </summary>
    public static bool Name_ReadOnly
    {
        get
        {
            return false;
        }
    }

//
/// <summary> Size of the static array. </summary>
    public static uint Name_ArrayCount
    {
        get
        {
            return 0;
        }
    }

//
/// <summary> Name is the user defined name that will be given to an object. </summary>
    public static string Name_Description
    {
        get
        {
            return "Name is the user defined name that will be given to an object.";
        }
    }

//
/// <summary> PropertyID for the property. </summary>
    public static uint Name_PropertyID
    {
        get
        {
            // Property IDs appear as literals in the GetValue and SetValue switches. Change both
            // places together.
            return 0;
        }
    }

//
    /// <summary> ID is a value that will uniquely identify an object. </summary>
    public uint ID
    {
        get
        {
            return _DanteOutput.ID;
        }
        set
        {
            uint newID = value;
            // Clamps instead of rejecting: 4294967295 becomes 4294967000.
            if (newID > 4294967000)
                newID = 4294967000;
            if (newID < 0)
                newID = 0;
            if (IsValidID(newID))
            {
                _DanteOutput.ID = newID;
                this.OnPropertyChanged("ID");
            }
        }
    }

//
/// <summary> Maximum value of the property. </summary>
    public static uint ID_Max
    {
        get
        {
            // Matches the clamp in the ID setter and the upper bound in IsValidID.
            return 4294967000;
        }
    }

//
/// <summary> Minimum value of the property. </summary>
    public static uint ID_Min
    {
        get
        {
            return 0;
        }
    }

//
/// <summary> Default value </summary>
    public static uint ID_Default
    {
        get
        {
            return 0;
        }
    }

//
/// <summary> Change amount incrementally. </summary>
    public static uint ID_Increment
    {
        get
        {
            return 1;
        }
    }

//
/// <summary> Number of digits past the decimal. </summary>
    public static byte ID_Precision
    {
        get
        {
            return 1;
        }
    }

//
/// <summary> Is the property read only. </summary>
    public static bool ID_ReadOnly
    {
        get
        {
            return false;
        }
    }

//
/// <summary> Size of the static array. </summary>
    public static uint ID_ArrayCount
    {
        get
        {
            return 0;
        }
    }

//
/// <summary> ID is a value that will uniquely identify an object. </summary>
    public static string ID_Description
    {
        get
        {
            return "ID is a value that will uniquely identify an object.";
        }
    }

//
/// <summary> PropertyID for the property. </summary>
    public static uint ID_PropertyID
    {
        get
        {
            return 154;
        }
    }

//
    /// <summary> SecondaryName is the user defined name that will be given to an object. </summary>
    public string SecondaryName
    {
        get
        {
            return _DanteOutput.SecondaryName;
        }
        set
        {
            string newSecondaryName = value;
            if (IsValidSecondaryName(newSecondaryName))
            {
                _DanteOutput.SecondaryName = newSecondaryName;
                this.OnPropertyChanged("SecondaryName");
            }
        }
    }

//
/// <summary> Maximum number of characters allowed </summary>
    public static uint SecondaryName_Max
    {
        get
        {
            // Must stay equal to the 64 limit in IsValidSecondaryName.
            return 64;
        }
    }

//
/// <summary> Minimum number of characters allowed </summary>
    public static uint SecondaryName_Min
    {
        get
        {
            return 0;
        }
    }

//
/// <summary> Default value </summary>
    public static uint SecondaryName_Default
    {
        get
        {
            return 1;
        }
    }

//
/// <summary> Change amount incrementally. </summary>
    public static uint SecondaryName_Increment
    {
        get
        {
            return 1;
        }
    }

//
/// <summary> Number of digits past the decimal. </summary>
    public static byte SecondaryName_Precision
    {
        get
        {
            return 1;
        }
    }

//
/// <summary> Is the property read only. </summary>
    public static bool SecondaryName_ReadOnly
    {
        get
        {
            return false;
        }
    }

//
/// <summary> Size of the static array. </summary>
    public static uint SecondaryName_ArrayCount
    {
        get
        {
            return 0;
        }
    }

//
/// <summary> SecondaryName is the user defined name that will be given to an object. </summary>
    public static string SecondaryName_Description
    {
        get
        {
            return "SecondaryName is the user defined name that will be given to an object.";
        }
    }

//
/// <summary> PropertyID for the property. </summary>
    public static uint SecondaryName_PropertyID
    {
        get
        {
            // The input class uses 65902 for the same property, so the two IDs are not
            // interchangeable.
            return 65903;
        }
    }

//
    /// <summary> Location identification. Each array field represents a slot in the device matrix and a value represents an endpoint. </summary>
    public CLocationID LocationID
    {
        get
        {
            return _LocationID;
        }
        set
        {
            // Stores the given reference as is and raises no PropertyChanged.
            _LocationID = value;
        }
    }


    //
    // Summary:
    //     Sets the object's values to their default.
    public virtual void SetDefaultValues()
    {
        Name = "";
        ID = 0;
        SecondaryName = "";
        // Resets the existing LocationID in place rather than replacing it.
        LocationID.SetDefaultValues();
    }

    //
    // Summary:
    //     Copies the data from a Dante output.
    //
    // Parameters:
    //   danteoutput:
    //     Dante output to copy from
    public void SetValues(CDanteOutput danteoutput)
    {
        Name = danteoutput.Name;
        ID = danteoutput.ID;
        SecondaryName = danteoutput.SecondaryName;
        // A newly constructed CLocationID is assigned so this object does not hold the source's
        // instance.
        LocationID = new CLocationID(danteoutput.LocationID);
    }

    //
    // Summary:
    //     Checks equality of the IxteLix.CDanteOutput class.
    //
    // Parameters:
    //   other:
    //     The object to compare against.
    //
    // Returns:
    //     True if the IxteLix.CDanteOutput instance equals the other object;
    //     false otherwise.
    public override bool Equals(object other)
    {
        // LocationID takes part in equality. Outputs with identical names and IDs at different
        // locations are not equal.
        return other is CDanteOutput
            && this._DanteOutput.Name == ((CDanteOutput)other)._DanteOutput.Name
            && this._DanteOutput.ID == ((CDanteOutput)other)._DanteOutput.ID
            && this._DanteOutput.SecondaryName == ((CDanteOutput)other)._DanteOutput.SecondaryName
            && this._LocationID.Equals(((CDanteOutput)other)._LocationID);
    }

    //
    // Summary:
    //     Calculates a hash for this instance.
    //
    // Returns:
    //     Hash for the instance.
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }


    //
    // Summary:
    //     Gets the string name for this block
    //
    // Returns:
    //     Name if it is set, otherwise the default implementation for Object.ToString()
    public override string ToString()
    {
        string blockName = Name;

        // Name is never null, because the setter rejects null. An empty name falls back to the
        // type name from Object.ToString.
        if (blockName == string.Empty)
            blockName = base.ToString();

        return blockName;
    }


    //
    /// <summary> Returns true if the instance of this class is considered valid. </summary>
    public virtual bool IsValid()
    {
        return IsValidName(_DanteOutput.Name)
            || IsValidID(_DanteOutput.ID)
            || IsValidSecondaryName(_DanteOutput.SecondaryName);
    }


    //
    /// <summary> Get the payload data for this payload. </summary>
    public virtual bool GetPayloadData(out C1Packet.SPayload payload)
    {
        bool ret = true;
        // Type 106 must match the type that SetPayloadData accepts.
        C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.DanteOutput, 3);

        try
        {
            // Get string payloads
            C1Packet.SPayload userdata_Name_payload = C1Packet.CreateStringPayload(_DanteOutput.Name, 0);
            C1Packet.SPayload userdata_SecondaryName_payload = C1Packet.CreateStringPayload(_DanteOutput.SecondaryName, 0);
            C1Packet.SPayload uselessdata_LocationID_payload;
            _LocationID.GetPayloadData(out uselessdata_LocationID_payload);

            uint payloadLoc = 0;

            // Setup payload
            uint userData_payload_length = userdata_Name_payload.Header.PayloadLength + 4 + userdata_SecondaryName_payload.Header.PayloadLength + uselessdata_LocationID_payload.Header.PayloadLength;
            // Layout: Name string payload, 4-byte ID, SecondaryName string payload, then the
            // LocationID payload. With nested payloads of N, S and L bytes, the array is N + 4 + S
            // + L bytes and ID starts at offset N.
            payload.Payload = new byte[userData_payload_length];

            // Fill the payload data field
            C1Packet.PayloadToByteArray(userdata_Name_payload).CopyTo(payload.Payload, (int)payloadLoc);
            payloadLoc += userdata_Name_payload.Header.PayloadLength;
            BitConverter.GetBytes(_DanteOutput.ID).CopyTo(payload.Payload, payloadLoc);
            payloadLoc += 4;
            C1Packet.PayloadToByteArray(userdata_SecondaryName_payload).CopyTo(payload.Payload, (int)payloadLoc);
            payloadLoc += userdata_SecondaryName_payload.Header.PayloadLength;
            C1Packet.PayloadToByteArray(uselessdata_LocationID_payload).CopyTo(payload.Payload, (int)payloadLoc);
            payloadLoc += uselessdata_LocationID_payload.Header.PayloadLength;


            // Calculate the current payload size
            C1Packet.CalculatePayloadLength(ref payload);
        }
        catch
        {
            // Any exception returns false, and the payload may be only partly filled.
            ret = false;
        }

        return ret;
    }

    //
    /// <summary> Set the payload data for this payload. </summary>
    public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
    {
        bool ret = true;
        if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.DanteOutput)
        {
            try
            {
                // Suppresses per-property events during the load, so subscribers get one
                // "DanteOutput" event at the end instead.
                if (!sendNotifications)
                    _SendNotification = false;

                uint payloadLoc = 0;
                // Read order must mirror the write order in GetPayloadData.
                C1Packet.SPayload Name_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadLoc);
                // With isCopy, Name, ID and LocationID keep their current values. Their bytes are
                // still read so later offsets stay aligned. SecondaryName is applied either way.
                if (!isCopy) { Name = Encoding.UTF8.GetString(Name_payload.Payload); }
                if (!isCopy) { ID = BitConverter.ToUInt32(payload.Payload, (int)payloadLoc); }
                // Advances past the ID even when isCopy skipped assigning it.
                payloadLoc += 4;
                C1Packet.SPayload SecondaryName_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadLoc);
                SecondaryName = Encoding.UTF8.GetString(SecondaryName_payload.Payload);
                C1Packet.SPayload LocationID_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref payloadLoc);
                if (!isCopy) { LocationID.SetPayloadData(LocationID_payload, isCopy, sendNotifications); }

                if (!sendNotifications)
                {
                    _SendNotification = true;
                    // The event name is "DanteOutput", not a property name, so a handler that
                    // filters on property names will not match it.
                    this.OnPropertyChanged("DanteOutput");
                }
            }
            catch
            {
                if (!sendNotifications) _SendNotification = true;
                ret = false;
            }
        }
        else
        {
            ret = false;
        }

        return ret;
    }


    //
    // Summary:
    //     Builds the location of this object from the parent nodes
    //
    // Parameters:
    //   nodes:
    //     Nodes of the parent location
    //
    //   addNode:
    //     Whether the node of this object is appended to the location
    public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        // With addNode false, the current LocationID is left untouched.
        if (addNode)
        {
            CIDNode node = new CIDNode();
            node.ObjectID = ID;
            // 96 marks an output node; the input class uses 73.
            node.Type = (ushort)Constants.EObjects.DanteOutput;
            // Builds a new array so the caller's nodes array is not modified. A parent path [A, B]
            // becomes [A, B, this] with Count 3.
            CIDNode[] locationNodes = new CIDNode[nodes.Length + 1];
            C1Packet.SPayload locationPayload;

            for (int i = 0; i < nodes.Length; i++)
            {
                locationNodes[i] = nodes[i];
            }
            locationNodes[locationNodes.Length - 1] = node;

            LocationID.VersionNumber = 1;
            // Count is a byte, so a path of 256 nodes would wrap to 0.
            LocationID.Count = (byte)locationNodes.Length;
            LocationID.IDNode = locationNodes;
            // Serialized after Count and IDNode are set, so TotalSize reflects the new path.
            LocationID.GetPayloadData(out locationPayload);
            LocationID.TotalSize = locationPayload.Header.PayloadLength;
        }
    }

    //
    // Summary:
    //     Gets the object found at a location
    //
    // Parameters:
    //   locationid:
    //     Location in the models tree
    public virtual object GetLocalObject(CLocationID locationid)
    {
        object obj = null;
        CLocationID thisLocation = LocationID;

        // Matches when this location is a prefix of locationid. An equal length returns this
        // object. A longer path goes to GetLocalObjectFromChild, which returns null here. A
        // shorter path returns null.
        if (thisLocation.Count <= locationid.Count)
        {
            bool isMatch = true;
            for (ushort i = 0; i < thisLocation.Count; i++)
            {
                if (!thisLocation.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    isMatch = false;
                    break;
                }
            }

            if (isMatch)
            {
                if (locationid.Count > thisLocation.Count)
                    obj = GetLocalObjectFromChild(locationid);
                else
                    obj = this;
            }
        }

        return obj;
    }

    //
    // Summary:
    //     Sets the object found at a location
    //
    // Parameters:
    //   locationid:
    //     Location in the models tree
    //
    //   obj:
    //     Object to set values from
    public virtual bool SetLocalObject(CLocationID locationid, object obj)
    {
        bool ret = false;
        CLocationID thisLocation = LocationID;

        if (thisLocation.Count <= locationid.Count)
        {
            bool isMatch = true;
            for (ushort i = 0; i < thisLocation.Count; i++)
            {
                if (!thisLocation.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    isMatch = false;
                    break;
                }
            }

            if (isMatch)
            {
                if (locationid.Count > thisLocation.Count)
                {
                    ret = SetLocalObjectToChild(locationid, obj);
                }
                else if (obj is CDanteOutput)
                {
                    SetValues((CDanteOutput)obj);
                    ret = true;
                }
            }
        }

        return ret;
    }

    //
    // Summary:
    //     Gets a property value of the object found at a location
    //
    // Parameters:
    //   locationid:
    //     Location in the models tree
    //
    //   propertyid:
    //     PropertyID of the property to get
    public virtual object GetValue(CLocationID locationid, uint propertyid)
    {
        object value = null;
        object obj = GetLocalObject(locationid);

        // Values are read from this instance. An unknown property ID returns null.
        if (obj != null && obj is CDanteOutput)
        {
            switch (propertyid)
            {
                case 0:
                    value = Name;
                    break;
                case 154:
                    value = ID;
                    break;
                case 65903:
                    value = SecondaryName;
                    break;
            }
        }

        return value;
    }

    //
    // Summary:
    //     Sets a property value of the object found at a location
    //
    // Parameters:
    //   locationid:
    //     Location in the models tree
    //
    //   propertyid:
    //     PropertyID of the property to set
    //
    //   value:
    //     Value to set
    public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
    {
        bool ret = false;
        object obj = GetLocalObject(locationid);

        if (obj != null && obj is CDanteOutput)
        {
            switch (propertyid)
            {
                case 0:
                    // Convert.ToString turns a null value into an empty string.
                    Name = Convert.ToString(value);
                    break;
                case 154:
                    // Convert.ToUInt32 throws for negative, too large or non-numeric values, and
                    // the exception reaches the caller.
                    ID = Convert.ToUInt32(value);
                    break;
                case 65903:
                    SecondaryName = Convert.ToString(value);
                    break;
            }
            ret = true;
        }

        return ret;
    }


    //
    // Summary:
    //     Tests whether name is a valid value
    //
    // Parameters:
    //   name:
    //     Value to test with
    //
    // Returns:
    //     True if value is within min and max bounds and meets the mod-based increment
    //     requirement; otherwise false
    protected bool IsValidName(string name)
    {
        bool valid = true;
        // Length counts UTF-16 characters, not UTF-8 bytes. An empty name is valid.
        if (name == null || name.Length < 0 || name.Length > 256)
        {
            valid = false;
        }

        return valid;
    }

    //
    // Summary:
    //     Tests whether id is a valid value
    //
    // Parameters:
    //   id:
    //     Value to test with
    //
    // Returns:
    //     True if value is within min and max bounds and meets the mod-based increment
    //     requirement; otherwise false
    protected bool IsValidID(uint id)
    {
        bool valid = true;
        if (id < 0 || id > 4294967000)
        {
            valid = false;
        }
        else if ((id - 0) % 1 != 0 && id != 4294967000)
        {
            valid = false;
        }

        return valid;
    }

    //
    // Summary:
    //     Tests whether secondaryname is a valid value
    //
    // Parameters:
    //   secondaryname:
    //     Value to test with
    //
    // Returns:
    //     True if value is within min and max bounds and meets the mod-based increment
    //     requirement; otherwise false
    protected bool IsValidSecondaryName(string secondaryname)
    {
        bool valid = true;
        if (secondaryname == null || secondaryname.Length < 0 || secondaryname.Length > 64)
        {
            valid = false;
        }

        return valid;
    }

    //
    // Summary:
    //     Tests whether LocationID equals other LocationIDLocation identification. Each array field represents a slot in the device matrix and a value represents an endpoint.
    //
    // Parameters:
    //   other:
    //     Location to compare against
    //
    // Returns:
    //     True if Location is equal to other CLocationID; otherwise false
    public bool LocationIDEquals(CLocationID other)
    {
        bool isEqual = true;
        isEqual = this._LocationID.Equals(other);
        return isEqual;
    }

    //
    // Summary:
    //     Gets values from a child using a location
    //
    // Parameters:
    //   locationid:
    //     Location in the models tree
    protected virtual object GetLocalObjectFromChild(CLocationID locationid)
    {
        // This level has no children, so any deeper path resolves to null. A derived class can
        // override this to descend.
        object obj = null;

        return obj;
    }

    //
    // Summary:
    //     Sets values into a child using a location
    //
    // Parameters:
    //   locationid:
    //     Location in the models tree
    //
    //   obj:
    //     Object to set values from
    protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
    {
        bool ret = false;


        return ret;
    }


    //
    // Events
    //
    // Summary:
    //     The event that gets fired when a property changes
    public virtual event PropertyChangedEventHandler PropertyChanged;


    //
    // Methods
    //
    // Summary:
    //     When a property changes, the PropertyChanged event is raised
    //
    // Parameters:
    //   name:
    //     The name of the property that has changed
    protected virtual void OnPropertyChanged(string name)
    {
        if (this.PropertyChanged != null && _SendNotification)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }



    //
    // Summary:
    //     Initializes a new instance of the IxteLix.CDanteOutput class from an
    //     existing RmrProtocol_V2.CDanteOutput.
    //
    // Parameters:
    //   obj:
    //     Existing CDanteOutput to create this object from.
    public CDanteOutput(RmrProtocol_V2.CDanteOutput obj) : this()
    {
        // SecondaryName is not taken from the source and keeps its empty default. Values pass
        // through the setters, so an ID above 4294967000 is clamped.
        ID = obj.ID;
        LocationID = new CLocationID(obj.LocationID);
        Name = obj.Name;
    }

    //
    // Summary:
    //     Initializes a new instance of the IxteLix.CDanteOutput class from an
    //     existing RmrProtocol.CDante.
    //
    // Parameters:
    //   obj:
    //     Existing CDante to create this object from.
    public CDanteOutput(RmrProtocol.CDante obj) : this()
    {
        // As with the V2 conversion, SecondaryName stays empty and the ID is clamped by the
        // setter.
        ID = obj.ID;
        LocationID = new CLocationID(obj.LocationID);
        Name = obj.Name;
    }

}
}
