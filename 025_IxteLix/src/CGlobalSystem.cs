/*
 * Defines two data objects that are addressed by a chain of ID nodes. The global-system part
 * appends its own node to a parent path, passes the longer path to its SNMP settings and each
 * command, and then routes get and set requests by location and property ID either to its own
 * string fields or to the first child that claims the path. The GPIO output-pin update keeps five
 * clamped and validated fields in a marshalable struct. It can be built from either RmrProtocol
 * version and converts to and from a packet payload in a fixed byte order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace IxteLix
{
  public partial class CGlobalSystem : IGlobalSystem, INotifyPropertyChanged {

    //Class Method 
    public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
      // When addNode is false, the existing LocationID.IDNode is kept and only pushed down to the
      // children.
      if (addNode)
      {
        // This node identifies the system itself and becomes the last element of its own location
        // path.
        CIDNode ID = new CIDNode();
        ID.ObjectID = this.ID;
        ID.Type = (ushort)Constants.EObjects.GlobalSystem; // 33;

        // The parent path is copied and one slot is added at the end; for example, 3 parent nodes
        // give 4 nodes, with this system's node at index 3 and Count set to 4.
        CIDNode[] newNodes = new CIDNode[nodes.Length + 1];

        for (int i = 0; i < nodes.Length; i++)
        {
          newNodes[i] = nodes[i];
        }
        newNodes[newNodes.Length - 1] = ID;


        this.LocationID.VersionNumber = 1;
        this.LocationID.Count = (byte)newNodes.Length;
        this.LocationID.IDNode = newNodes;

        // TotalSize is read from the serialized payload, so it must be computed after Count and
        // IDNode are assigned.
        C1Packet.SPayload payload;
        this.LocationID.GetPayloadData(out payload);
        this.LocationID.TotalSize = payload.Header.PayloadLength;
      }
      // Children get the updated path after it has been stored, so each one can extend this
      // system's path rather than an older one.
      _SNMP.SetLocationNodes(LocationID.IDNode);
      foreach (CCommand c in _CommandList)
      {
        c.SetLocationNodes(LocationID.IDNode);
      }
    }

    //Class Method 
    public virtual object GetLocalObject(CLocationID locationid)
    {
      // The request matches when this system's path is a prefix of it. With our Count 2: a
      // matching 2-node request returns this, a matching 3-node request is handed to the children,
      // and a 1-node or mismatching request returns null.
      object obj = null;
      CLocationID myLocationID = this.LocationID;
      if (myLocationID.Count <= locationid.Count)
      {
        bool match = true;
        for (ushort i = 0; i < myLocationID.Count; i++)
        {
          if (!(myLocationID.IDNode[i]).Equals(locationid.IDNode[i]))
          {
            match = false;
            break;
          }
        }
        if (match)
        {
          if (locationid.Count > myLocationID.Count)
            obj = GetLocalObjectFromChild(locationid);
          else
            obj = this;
        }
      }
      return obj;
    }

    //Class Method 
    public virtual bool SetLocalObject(CLocationID locationid, object obj)
    {
      bool status = false;
      CLocationID myLocationID = this.LocationID;
      if (myLocationID.Count <= locationid.Count)
      {
        bool match = true;
        for (ushort i = 0; i < myLocationID.Count; i++)
        {
          if (!myLocationID.IDNode[i].Equals(locationid.IDNode[i]))
          {
            match = false;
            break;
          }
        }
        if (match)
        {
          // A longer path belongs to a descendant, so the first child that accepts it decides the
          // result.
          if (locationid.Count > myLocationID.Count)
            status = SetLocalObjectToChild(locationid, obj);
          else
          {
            // Only a CGlobalSystem instance is accepted for this node; its values are copied in
            // through SetValues, and any other type leaves status false.
            if (obj is CGlobalSystem)
            {
              this.SetValues((CGlobalSystem)obj);
              status = true;
            }
          }
        }
      }
      return status;
    }

    //Class Method 
    public virtual object GetValue(CLocationID locationid, uint propertyid)
    {
      // Resolves the target with GetLocalObject, then reads one of its own fields or forwards the
      // request to the SNMP or command object that owns the path; an unresolved path gives null.
      object obj = null;

      object localobj = GetLocalObject(locationid);
      if (localobj != null)
      {
        if (localobj is CGlobalSystem)
        {
          // A property ID not listed here leaves obj null.
          switch (propertyid)
          {
            case 0x09a: 
              obj = this.ID;
              break;
            case 0x10083: 
              obj = this.CountryString;
              break;
            case 0x10084: 
              obj = this.StateString;
              break;
            case 0x10085: 
              obj = this.CityString;
              break;
            case 0x10086: 
              obj = this.CompanyString;
              break;
            case 0x10087: 
              obj = this.BuildingString;
              break;
            case 0x10088: 
              obj = this.RegionString;
              break;
          }
        }
        else if (localobj is CSNMPSettings)
        {
          obj = ((CSNMPSettings)localobj).GetValue(locationid, propertyid);
        }
        else if (localobj is CCommand)
        {
          obj = ((CCommand)localobj).GetValue(locationid, propertyid);
        }
      }
      return obj;
    }

    //Class Method 
    public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
    {
      // Mirrors GetValue: the path is resolved first, and the property ID then selects the field
      // to write or the child that handles the write.
      bool status = false;
      object localobj = GetLocalObject(locationid);
      if (localobj != null)
      {
        if (localobj is CGlobalSystem)
        {
          switch (propertyid)
          {
            case 0x09a: 
              // Convert.ToUInt32 throws for values it cannot convert, and that exception reaches
              // the caller.
              this.ID = Convert.ToUInt32(value);
              break;
            case 0x10083: 
              this.CountryString = Convert.ToString(value);
              break;
            case 0x10084: 
              this.StateString = Convert.ToString(value);
              break;
            case 0x10085: 
              this.CityString = Convert.ToString(value);
              break;
            case 0x10086: 
              this.CompanyString = Convert.ToString(value);
              break;
            case 0x10087: 
              this.BuildingString = Convert.ToString(value);
              break;
            case 0x10088: 
              this.RegionString = Convert.ToString(value);
              break;
          }
          // Status is true whenever the path names this system, even if the property ID matched no
          // case.
          status = true;
        }
        else if (localobj is CSNMPSettings)
        {
          status = ((CSNMPSettings)localobj).SetValue(locationid, propertyid, value);
        }
        else if (localobj is CCommand)
        {
          status = ((CCommand)localobj).SetValue(locationid, propertyid, value);
        }
      }
      return status;
    }

    //Class Method 
    protected bool IsValidID(uint id)
    {
      // Accepts IDs from 0 through 0xFFFFFED8 inclusive.
      bool status = true;
      if (id < 0x0 || id > 0xFFFFFED8) status = false; // Range check
      if ((id - 0x0) % 0x1 != 0x0 && id != 0xFFFFFED8) status = false; // Step check
      return status;
    }

    //Class Method 
    protected bool IsValidCountryString(string countrystring)
    {
      // Location strings must be non-null and 1 to 64 characters long, which matches the
      // 64-character ByValTStr fields of SGlobalSystem; the five checks below apply the same rule.
      bool status = true;
      if (countrystring == null || countrystring.Length < 0x1) status = false;  // Length Min check
      else if (countrystring.Length > 0x40) status = false; // Length Max check
      return status;
    }

    //Class Method 
    protected bool IsValidStateString(string statestring)
    {
      bool status = true;
      if (statestring == null || statestring.Length < 0x1) status = false;  // Length Min check
      else if (statestring.Length > 0x40) status = false; // Length Max check
      return status;
    }

    //Class Method 
    protected bool IsValidCityString(string citystring)
    {
      bool status = true;
      if (citystring == null || citystring.Length < 0x1) status = false;  // Length Min check
      else if (citystring.Length > 0x40) status = false; // Length Max check
      return status;
    }

    //Class Method 
    protected bool IsValidCompanyString(string companystring)
    {
      bool status = true;
      if (companystring == null || companystring.Length < 0x1) status = false;  // Length Min check
      else if (companystring.Length > 0x40) status = false; // Length Max check
      return status;
    }

    //Class Method 
    protected bool IsValidBuildingString(string buildingstring)
    {
      bool status = true;
      if (buildingstring == null || buildingstring.Length < 0x1) status = false;  // Length Min check
      else if (buildingstring.Length > 0x40) status = false; // Length Max check
      return status;
    }

    //Class Method 
    protected bool IsValidRegionString(string regionstring)
    {
      bool status = true;
      if (regionstring == null || regionstring.Length < 0x1) status = false;  // Length Min check
      else if (regionstring.Length > 0x40) status = false; // Length Max check
      return status;
    }

    //Class Method 
    public bool SNMPEquals(CSNMPSettings other)
    {
      bool status = true;
      // Equality is delegated to CSNMPSettings.Equals.
      status = _SNMP.Equals(other);
      return status;
    }

    //Class Method 
    public bool CommandListEquals(CCommand[] other)
    {
      // Arrays of different length are unequal. Otherwise elements are compared pairwise in order
      // until the first mismatch, and two empty arrays compare equal.
      bool status = true;
      if (other.Length != _CommandList.Length) return false;
      for (int i = 0; i < other.Length; i++)
      {
        status = _CommandList[i].Equals(other[i]);
        if (status == false) break;
      }
      return status;
    }

    //Class Method 
    public bool LocationIDEquals(CLocationID other)
    {
      bool status = true;
      status = _LocationID.Equals(other);
      return status;
    }

    /// <summary>
    /// Searches the SNMP settings first and then the commands in array order; the first non-null
    /// match wins and later children are not asked.
    /// </summary>
    protected virtual object GetLocalObjectFromChild(CLocationID locationid)
    {
      object obj = null;
      if (obj == null) obj = _SNMP.GetLocalObject(locationid);
      if (obj == null) 
      {
        for (int i = 0; i < _CommandList.Length; i++)
        {
          obj = _CommandList[i].GetLocalObject(locationid);
          if (obj != null) break;
        }
      }
      return obj;
    }

    /// <summary>
    /// Uses the same search order as GetLocalObjectFromChild and stops at the first child that
    /// reports success.
    /// </summary>
    protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
    {
      bool status = false;
      if (!status) status = _SNMP.SetLocalObject(locationid, obj);
      if (!status) 
      {
        for (int i = 0; i < _CommandList.Length; i++)
        {
          status = _CommandList[i].SetLocalObject(locationid, obj);
          if (status) break;
        }
      }
      return status;
    }

    public virtual event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string name)
    {
      // The event fires only when there are subscribers and _SendNotification is set, so turning
      // the flag off silences every property setter.
      if (PropertyChanged != null && _SendNotification)
        PropertyChanged(this, new PropertyChangedEventArgs(name));
    }

    // Data Member Structure
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    private struct SGlobalSystem
    {
      /// <summary>
      /// Sequential layout with Pack = 1 gives the uint followed by six fixed 64-character strings.
      /// </summary>
      public uint ID;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
      public string CountryString;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
      public string StateString;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
      public string CityString;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
      public string CompanyString;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
      public string BuildingString;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
      public string RegionString;
    }
  }


  /// <summary>
  /// Holds the result of a GPIO output-pin change: success flag, connector, pin number, pin state
  /// and a message.
  /// </summary>
  public class CGpioOutputPinUpdate : IGpioOutputPinUpdate, INotifyPropertyChanged
  {
    // CGpioOutputPinUpdate RmrProtocol Copy Constructor
    public CGpioOutputPinUpdate(RmrProtocol_V2.CGpioOutputPinUpdate obj) : this()
    {
      // Values go through the property setters, so out-of-range numbers from the protocol object
      // are clamped and validated just as local assignments are.
      Message = obj.Message;
      OutputConnector = obj.OutputConnector;
      OutputPinNumber = obj.OutputPinNumber;
      OutputPinState = obj.OutputPinState;
      SuccessStatus = obj.SuccessStatus;
    }

    // CGpioOutputPinUpdate RmrProtocol Copy Constructor
    public CGpioOutputPinUpdate(RmrProtocol.CGpioOutputPinUpdate obj) : this()
    {
      Message = obj.Message;
      OutputConnector = obj.OutputConnector;
      OutputPinNumber = obj.OutputPinNumber;
      OutputPinState = obj.OutputPinState;
      SuccessStatus = obj.SuccessStatus;
    }



    //Data Member Variables
    private SGpioOutputPinUpdate _GpioOutputPinUpdate = new SGpioOutputPinUpdate();
    /// <summary>
    /// Gates OnPropertyChanged for this instance.
    /// </summary>
    private bool _SendNotification = true;

    // Constructor
    public CGpioOutputPinUpdate()
    {
      // Gives the struct's string field a non-null value before SetDefaultValues runs the setters.
      _GpioOutputPinUpdate.Message = String.Empty;
      SetDefaultValues();
    }

    /// <summary>
    /// The default constructor runs first, then every field is overwritten from the source through
    /// the setters.
    /// </summary>
    public CGpioOutputPinUpdate(CGpioOutputPinUpdate gpiooutputpinupdate) : this()
    {
      SetValues(gpiooutputpinupdate);
    }

    ~CGpioOutputPinUpdate()
    {
    }

    // Data Property SuccessStatus
    public bool SuccessStatus
    {
      get { return _GpioOutputPinUpdate.SuccessStatus; }
      set
      {
        bool tmp = value;
        if (IsValidSuccessStatus(tmp))
        {
          _GpioOutputPinUpdate.SuccessStatus = tmp;
          OnPropertyChanged("SuccessStatus");
        }
      }
    }

    // Data Property OutputConnector
    public byte OutputConnector
    {
      get { return _GpioOutputPinUpdate.OutputConnector; }
      set
      {
        byte tmp = value;
        // Values above 9 are clamped instead of rejected; for example, 12 is stored as 9 and a
        // change notification is raised.
        if (tmp > 0x9) tmp = 0x9;
        if (tmp < 0x0) tmp = 0x0;
        if (IsValidOutputConnector(tmp))
        {
          _GpioOutputPinUpdate.OutputConnector = tmp;
          OnPropertyChanged("OutputConnector");
        }
      }
    }

    // Data Property OutputPinNumber
    public byte OutputPinNumber
    {
      get { return _GpioOutputPinUpdate.OutputPinNumber; }
      set
      {
        byte tmp = value;
        // Pin numbers are capped at 0x63 (99), so 150 is stored as 99.
        if (tmp > 0x63) tmp = 0x63;
        if (tmp < 0x0) tmp = 0x0;
        if (IsValidOutputPinNumber(tmp))
        {
          _GpioOutputPinUpdate.OutputPinNumber = tmp;
          OnPropertyChanged("OutputPinNumber");
        }
      }
    }

    // Data Property OutputPinState
    public byte OutputPinState
    {
      get { return _GpioOutputPinUpdate.OutputPinState; }
      set
      {
        byte tmp = value;
        // Same clamp as OutputConnector: anything above 9 becomes 9.
        if (tmp > 0x9) tmp = 0x9;
        if (tmp < 0x0) tmp = 0x0;
        if (IsValidOutputPinState(tmp))
        {
          _GpioOutputPinUpdate.OutputPinState = tmp;
          OnPropertyChanged("OutputPinState");
        }
      }
    }

    // Data Property Message
    public string Message
    {
      get { return _GpioOutputPinUpdate.Message; }
      set
      {
        string tmp = value;
        // A null message fails validation, so the old value is kept and no notification is raised.
        if (IsValidMessage(tmp))
        {
          _GpioOutputPinUpdate.Message = tmp;
          OnPropertyChanged("Message");
        }
      }
    }

    // Method SetDefaultValues
    public virtual void SetDefaultValues()
    {
      // Each assignment goes through its setter, so subscribers receive one notification per
      // property.
      SuccessStatus = false;
      OutputConnector = (0x0);
      OutputPinNumber = (0x0);
      OutputPinState = (0x0);
      Message = "";
    }

    // Method SetValues
    public void SetValues(CGpioOutputPinUpdate gpiooutputpinupdate)
    {
      // Copies field by field through the setters, so the source's values are clamped and
      // validated again here.
      SuccessStatus = gpiooutputpinupdate.SuccessStatus;
      OutputConnector = gpiooutputpinupdate.OutputConnector;
      OutputPinNumber = gpiooutputpinupdate.OutputPinNumber;
      OutputPinState = gpiooutputpinupdate.OutputPinState;
      Message = gpiooutputpinupdate.Message;
    }

    // Method Equals
    public override bool Equals(object other)
    {
      // Compares all five struct fields; Message uses string ==, which compares by value.
      return other is CGpioOutputPinUpdate
        && _GpioOutputPinUpdate.SuccessStatus == ((CGpioOutputPinUpdate)other)._GpioOutputPinUpdate.SuccessStatus
        && _GpioOutputPinUpdate.OutputConnector == ((CGpioOutputPinUpdate)other)._GpioOutputPinUpdate.OutputConnector
        && _GpioOutputPinUpdate.OutputPinNumber == ((CGpioOutputPinUpdate)other)._GpioOutputPinUpdate.OutputPinNumber
        && _GpioOutputPinUpdate.OutputPinState == ((CGpioOutputPinUpdate)other)._GpioOutputPinUpdate.OutputPinState
        && _GpioOutputPinUpdate.Message == ((CGpioOutputPinUpdate)other)._GpioOutputPinUpdate.Message;
    }

    // Method GetHashcode
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    // Method IsValid
    public virtual bool IsValid()
    {
      return !(IsValidSuccessStatus(_GpioOutputPinUpdate.SuccessStatus) == false
        && IsValidOutputConnector(_GpioOutputPinUpdate.OutputConnector) == false
        && IsValidOutputPinNumber(_GpioOutputPinUpdate.OutputPinNumber) == false
        && IsValidOutputPinState(_GpioOutputPinUpdate.OutputPinState) == false)
        || IsValidMessage(_GpioOutputPinUpdate.Message);
    }

    // Packet IO
    public virtual C1Packet.SPacket GetPacketData()
    {
      C1Packet.SPacket packet;
      C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.GpioOutputPinUpdate, 0x3);
      C1Packet.SPayload pmessage = C1Packet.CreateStringPayload(_GpioOutputPinUpdate.Message, 0x0);
      uint i = 0;
      // The payload is 1 byte for the bool, 3 bytes for connector, pin number and state, then the
      // message payload. For example, a message payload length of 10 gives 14 bytes.
      uint length = (4 + pmessage.Header.PayloadLength);
      packet.Payload.Payload = new byte[length];
      // BitConverter.GetBytes(bool) produces one byte, which is why the index moves forward by 1.
      BitConverter.GetBytes(_GpioOutputPinUpdate.SuccessStatus).CopyTo(packet.Payload.Payload, i);
      i += (1);
      packet.Payload.Payload[i++] = _GpioOutputPinUpdate.OutputConnector;
      packet.Payload.Payload[i++] = _GpioOutputPinUpdate.OutputPinNumber;
      packet.Payload.Payload[i++] = _GpioOutputPinUpdate.OutputPinState;
      // The message starts at offset 4, after the four fixed bytes.
      C1Packet.PayloadToByteArray(pmessage).CopyTo(packet.Payload.Payload, i);
      i += pmessage.Header.PayloadLength;
      // The packet length is filled in only after the payload array is complete.
      C1Packet.CalculatePacketLength(ref packet);
      return packet;
    }

    public virtual bool SetPacketData(C1Packet.SPacket packet)
    {
      bool status = true;
      // Packets of any other payload type are refused and the object is left unchanged.
      if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.GpioOutputPinUpdate)
      {
        try
        {
          uint i = 0;

          // Fields are read in the same order GetPacketData writes them. An exception, such as
          // from a payload that is too short, sets status to false, but fields already assigned
          // before the failure keep their new values.
          SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)(i));
          i++;
          OutputConnector = packet.Payload.Payload[i++];
          OutputPinNumber = packet.Payload.Payload[i++];
          OutputPinState = packet.Payload.Payload[i++];

          // ByteArrayToPayload advances i by reference past the message payload it parses.
          C1Packet.SPayload mes = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref i);
          // The message bytes are decoded as UTF-8 and then passed through the Message setter's
          // length check.
          Message = System.Text.Encoding.UTF8.GetString(mes.Payload);
        }
        catch { status = false; };
      }
      else
      {
        status = false;
      }
      return status;
    }

    // Enforce global data constraints
    protected bool IsValidSuccessStatus(bool successstatus)
    {
      return true;
    }
    protected bool IsValidOutputConnector(byte outputconnector)
    {
      bool status = true;
      // The connector is limited to 0 through 9, the same bound the setter clamps to.
      if (outputconnector < 0x0 || outputconnector > 0x9) status = false; // Range check
      if ((outputconnector - 0x0) % 0x1 != 0x0 && outputconnector != 0x9) status = false; // Step check
      return status;
    }
    protected bool IsValidOutputPinNumber(byte outputpinnumber)
    {
      bool status = true;
      if (outputpinnumber < 0x0 || outputpinnumber > 0x63) status = false; // Range check
      if ((outputpinnumber - 0x0) % 0x1 != 0x0 && outputpinnumber != 0x63) status = false; // Step check
      return status;
    }
    protected bool IsValidOutputPinState(byte outputpinstate)
    {
      bool status = true;
      if (outputpinstate < 0x0 || outputpinstate > 0x9) status = false; // Range check
      if ((outputpinstate - 0x0) % 0x1 != 0x0 && outputpinstate != 0x9) status = false; // Step check
      return status;
    }
    protected bool IsValidMessage(string message)
    {
      bool status = true;
      // Messages must be non-null and at most 256 characters, matching the 256-character ByValTStr
      // field in SGpioOutputPinUpdate.
      if (message == null || message.Length < 0x0) status = false;  // Length Min check
      else if (message.Length > 0x100) status = false; // Length Max check
      return status;
    }

    public virtual event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string name)
    {
      // With _SendNotification set to false, setters still store values but raise no event.
      if (PropertyChanged != null && _SendNotification)
        PropertyChanged(this, new PropertyChangedEventArgs(name));
    }

    // Data Member Structure
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    private struct SGpioOutputPinUpdate
    {
      /// <summary>
      /// Packed sequential layout: the bool, three bytes, then a fixed 256-character string.
      /// </summary>
      public bool SuccessStatus;
      public byte OutputConnector;
      public byte OutputPinNumber;
      public byte OutputPinState;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
      public string Message;
    }
  }
}
