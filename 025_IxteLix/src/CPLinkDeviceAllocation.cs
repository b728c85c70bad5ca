using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

using RmrProtocol;


/// <summary>
/// Summary description for C++/CLI wrapper class <see cref="CPLinkDeviceAllocation"/>.
/// </summary>

namespace IxteLix
{
  ///<summary>
  /// <para>Abstract representation of C++/CLI wrapper <see cref="CPLinkDeviceAllocation"/>.
  ///  </para>
  ///</summary>
  public class CPLinkDeviceAllocation : IPLinkDeviceAllocation, INotifyPropertyChanged
  {
    /// <summary>
    /// The field order and widths match the serialized layout written by GetPayloadData. With Pack
    /// = 1 the fields have no padding between them, for a total of 17 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
    struct SPLinkDeviceAllocation
    {
      public UInt32 ID;
      public UInt32 DeviceID;
      public byte Index;
      public UInt32 PhysRoomID;
      public UInt32 PLinkDeviceID;
    }

    /// <summary>
    /// Holds the five numeric fields. Every property reads and writes through this struct, and
    /// Equals and payload conversion use it directly.
    /// </summary>
    private SPLinkDeviceAllocation _PLinkDeviceAllocation = new SPLinkDeviceAllocation();
    private CLocationID _LocationID = new CLocationID();
    /// <summary>
    /// Gates OnPropertyChanged and is only switched off while SetPayloadData runs with
    /// sendNotifications false.
    /// </summary>
    private bool _SendNotification = true;

    /// <summary>
    /// Summary description for C# constructor <see cref="CPLinkDeviceAllocation()"/>.
    /// </summary>
    public CPLinkDeviceAllocation()
    {
      // SetDefaultValues is virtual. A subclass override runs here before the subclass constructor
      // body has run.
      SetDefaultValues();
    }

    /// <summary>
    /// Summary description for C# constructor <see cref="CPLinkDeviceAllocation(CPLinkDeviceAllocation plinkdeviceallocation)"/>.
    /// </summary>
    public CPLinkDeviceAllocation(CPLinkDeviceAllocation plinkdeviceallocation)
      : this()
    {
      // this() has already applied defaults, so SetValues overwrites them. A null argument throws
      // a NullReferenceException.
      SetValues(plinkdeviceallocation);
    }

    /// <summary>
    /// Summary description for C# constructor <see cref="CPLinkDeviceAllocation(RmrProtocol_V2.CPLinkDeviceAllocation obj)"/>.
    /// </summary>
    public CPLinkDeviceAllocation(RmrProtocol_V2.CPLinkDeviceAllocation obj)
      : this()
    {
      // Builds a new CLocationID from the source's location rather than keeping the source's
      // reference.
      LocationID = new CLocationID(obj.LocationID);
      DeviceID = obj.DeviceID;
      ID = obj.ID;
      Index = obj.Index;
      PhysRoomID = obj.PhysRoomID;
      PLinkDeviceID = obj.PLinkDeviceID;
    }

    /// <summary>
    /// Summary description for C# constructor <see cref="CPLinkDeviceAllocation(RmrProtocol.CPLinkDeviceAllocation obj)"/>.
    /// </summary>
    public CPLinkDeviceAllocation(RmrProtocol.CPLinkDeviceAllocation obj)
      : this()
    {
      // The ID is not copied from this source type, so it keeps ID_Default of 0 set by this().
      LocationID = new CLocationID(obj.LocationID);
      DeviceID = obj.DeviceID;
      Index = obj.Index;
      PhysRoomID = obj.PhysRoomID;
      PLinkDeviceID = obj.PLinkDeviceID;
    }

    /// <summary>
    /// Summary description for C# deconstructor <see cref="~CPLinkDeviceAllocation()"/>.
    /// </summary>
    ~CPLinkDeviceAllocation()
    {
    }

    /// <summary>
    /// Summary description for C# property <see cref="ID"/>.
    /// <para>ID is a value that will uniquely identify an object.
    ///  </para>
    /// </summary>
    public UInt32 ID
    {
      get { return _PLinkDeviceAllocation.ID; }
      set
      {
        UInt32 id = value;
        // Values above ID_Max are clamped down, so 4294967295 is stored as 4294967000. After
        // clamping, IsValidID always passes because the increment is 1. Every assignment therefore
        // stores a value and raises a notification, even when the value is unchanged.
        if (id > ID_Max)
        {
          id = ID_Max;
        }
        if (id < ID_Min)
        {
          id = ID_Min;
        }
        if (IsValidID(id))
        {
          _PLinkDeviceAllocation.ID = id;
          OnPropertyChanged("ID");
        }
      }
    }

    /// <summary>
    /// Summary description for constant <see cref="ID_Max"/>.
    /// <para>Maximum value for <see cref="ID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 ID_Max { get { return 4294967000; } }

    /// <summary>
    /// Summary description for constant <see cref="ID_Min"/>.
    /// <para>Minimum value for <see cref="ID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 ID_Min { get { return 0; } }

    /// <summary>
    /// Summary description for constant <see cref="ID_Default"/>.
    /// <para>Default value for <see cref="ID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 ID_Default { get { return 0; } }

    /// <summary>
    /// Summary description for constant <see cref="ID_Increment"/>.
    /// <para>Smallest resolution for <see cref="ID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 ID_Increment { get { return 1; } }

    /// <summary>
    /// Summary description for constant <see cref="ID_Precision"/>.
    /// <para>Number of decimal places of precision for <see cref="ID"/>.
    ///  </para>
    /// </summary>
    public static byte ID_Precision { get { return 1; } }

    /// <summary>
    /// Summary description for constant <see cref="ID_ReadOnly"/>.
    /// <para>Whether or not <see cref="ID"/> is read only.
    ///  </para>
    /// </summary>
    public static bool ID_ReadOnly { get { return false; } }

    /// <summary>
    /// Summary description for constant <see cref="ID_ArrayCount"/>.
    /// <para>Number of array elements of <see cref="ID"/>, non-zero indicates that the property is an array.
    ///  </para>
    /// </summary>
    public static UInt32 ID_ArrayCount { get { return 0; } }

    /// <summary>
    /// Summary description for constant <see cref="ID_Description"/>.
    /// <para>Description of <see cref="ID"/>.
    ///  </para>
    /// </summary>
    public static string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }

    /// <summary>
    /// Summary description for constant <see cref="ID_PropertyID"/>.
    /// <para>PropertyID of <see cref="ID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 ID_PropertyID { get { return 154; } }

    /// <summary>
    /// Summary description for C# property <see cref="DeviceID"/>.
    /// <para>PLink Device ID.
    /// </para>
    /// </summary>
    public UInt32 DeviceID
    {
      get { return _PLinkDeviceAllocation.DeviceID; }
      set
      {
        UInt32 deviceid = value;
        // Clamped the same way as ID, so any value above 4294967000 is stored as 4294967000.
        if (deviceid > DeviceID_Max)
        {
          deviceid = DeviceID_Max;
        }
        if (deviceid < DeviceID_Min)
        {
          deviceid = DeviceID_Min;
        }
        if (IsValidDeviceID(deviceid))
        {
          _PLinkDeviceAllocation.DeviceID = deviceid;
          OnPropertyChanged("DeviceID");
        }
      }
    }

    /// <summary>
    /// Summary description for constant <see cref="DeviceID_Max"/>.
    /// <para>Maximum value for <see cref="DeviceID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 DeviceID_Max { get { return 4294967000; } }

    /// <summary>
    /// Summary description for constant <see cref="DeviceID_Min"/>.
    /// <para>Minimum value for <see cref="DeviceID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 DeviceID_Min { get { return 0; } }

    /// <summary>
    /// Summary description for constant <see cref="DeviceID_Default"/>.
    /// <para>Default value for <see cref="DeviceID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 DeviceID_Default { get { return 0; } }

    /// <summary>
    /// Summary description for constant <see cref="DeviceID_Increment"/>.
    /// <para>Smallest resolution for <see cref="DeviceID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 DeviceID_Increment { get { return 1; } }

    /// <summary>
    /// Summary description for constant <see cref="DeviceID_Precision"/>.
    /// <para>Number of decimal places of precision for <see cref="DeviceID"/>.
    ///  </para>
    /// </summary>
    public static byte DeviceID_Precision { get { return 1; } }

    /// <summary>
    /// Summary description for constant <see cref="DeviceID_ReadOnly"/>.
    /// <para>Whether or not <see cref="DeviceID"/> is read only.
    ///  </para>
    /// </summary>
    public static bool DeviceID_ReadOnly { get { return false; } }

    /// <summary>
    /// Summary description for constant <see cref="DeviceID_ArrayCount"/>.
    /// <para>Number of array elements of <see cref="DeviceID"/>, non-zero indicates that the property is an array.
    ///  </para>
    /// </summary>
    public static UInt32 DeviceID_ArrayCount { get { return 0; } }

    /// <summary>
    /// Summary description for constant <see cref="DeviceID_Description"/>.
    /// <para>Description of <see cref="DeviceID"/>.
    ///  </para>
    /// </summary>
    public static string DeviceID_Description { get { return "ID is a value that will uniquely identify an object."; } }

    /// <summary>
    /// Summary description for constant <see cref="DeviceID_PropertyID"/>.
    /// <para>PropertyID of <see cref="DeviceID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 DeviceID_PropertyID { get { return 65788; } }

    /// <summary>
    /// Summary description for C# property <see cref="Index"/>.
    /// <para>The physical connection order for the Plink Devices.
    /// </para>
    /// </summary>
    public byte Index
    {
      get { return _PLinkDeviceAllocation.Index; }
      set
      {
        byte index = value;
        // Index is a byte and Index_Max is 255, so every byte value is already in range and is
        // stored as given.
        if (index > Index_Max)
        {
          index = Index_Max;
        }
        if (index < Index_Min)
        {
          index = Index_Min;
        }
        if (IsValidIndex(index))
        {
          _PLinkDeviceAllocation.Index = index;
          OnPropertyChanged("Index");
        }
      }
    }

    /// <summary>
    /// Summary description for constant <see cref="Index_Max"/>.
    /// <para>Maximum value for <see cref="Index"/>.
    ///  </para>
    /// </summary>
    public static byte Index_Max { get { return 255; } }

    /// <summary>
    /// Summary description for constant <see cref="Index_Min"/>.
    /// <para>Minimum value for <see cref="Index"/>.
    ///  </para>
    /// </summary>
    public static byte Index_Min { get { return 0; } }

    /// <summary>
    /// Summary description for constant <see cref="Index_Default"/>.
    /// <para>Default value for <see cref="Index"/>.
    ///  </para>
    /// </summary>
    public static byte Index_Default { get { return 0; } }

    /// <summary>
    /// Summary description for constant <see cref="Index_Increment"/>.
    /// <para>Smallest resolution for <see cref="Index"/>.
    ///  </para>
    /// </summary>
    public static byte Index_Increment { get { return 1; } }

    /// <summary>
    /// Summary description for constant <see cref="Index_Precision"/>.
    /// <para>Number of decimal places of precision for <see cref="Index"/>.
    ///  </para>
    /// </summary>
    public static byte Index_Precision { get { return 1; } }

    /// <summary>
    /// Summary description for constant <see cref="Index_ReadOnly"/>.
    /// <para>Whether or not <see cref="Index"/> is read only.
    ///  </para>
    /// </summary>
    public static bool Index_ReadOnly { get { return false; } }

    /// <summary>
    /// Summary description for constant <see cref="Index_ArrayCount"/>.
    /// <para>Number of array elements of <see cref="Index"/>, non-zero indicates that the property is an array.
    ///  </para>
    /// </summary>
    public static UInt32 Index_ArrayCount { get { return 0; } }

    /// <summary>
    /// Summary description for constant <see cref="Index_Description"/>.
    /// <para>Description of <see cref="Index"/>.
    ///  </para>
    /// </summary>
    public static string Index_Description { get { return "Order of the Plink Device in the chain"; } }

    /// <summary>
    /// Summary description for constant <see cref="Index_PropertyID"/>.
    /// <para>PropertyID of <see cref="Index"/>.
    ///  </para>
    /// </summary>
    public static UInt32 Index_PropertyID { get { return 65789; } }

    /// <summary>
    /// Summary description for C# property <see cref="PhysRoomID"/>.
    /// <para>Physical Room ID.
    /// </para>
    /// </summary>
    public UInt32 PhysRoomID
    {
      get { return _PLinkDeviceAllocation.PhysRoomID; }
      set
      {
        UInt32 physroomid = value;
        // Clamped the same way as ID, so any value above 4294967000 is stored as 4294967000.
        if (physroomid > PhysRoomID_Max)
        {
          physroomid = PhysRoomID_Max;
        }
        if (physroomid < PhysRoomID_Min)
        {
          physroomid = PhysRoomID_Min;
        }
        if (IsValidPhysRoomID(physroomid))
        {
          _PLinkDeviceAllocation.PhysRoomID = physroomid;
          OnPropertyChanged("PhysRoomID");
        }
      }
    }

    /// <summary>
    /// Summary description for constant <see cref="PhysRoomID_Max"/>.
    /// <para>Maximum value for <see cref="PhysRoomID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 PhysRoomID_Max { get { return 4294967000; } }

    /// <summary>
    /// Summary description for constant <see cref="PhysRoomID_Min"/>.
    /// <para>Minimum value for <see cref="PhysRoomID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 PhysRoomID_Min { get { return 0; } }

    /// <summary>
    /// Summary description for constant <see cref="PhysRoomID_Default"/>.
    /// <para>Default value for <see cref="PhysRoomID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 PhysRoomID_Default { get { return 0; } }

    /// <summary>
    /// Summary description for constant <see cref="PhysRoomID_Increment"/>.
    /// <para>Smallest resolution for <see cref="PhysRoomID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 PhysRoomID_Increment { get { return 1; } }

    /// <summary>
    /// Summary description for constant <see cref="PhysRoomID_Precision"/>.
    /// <para>Number of decimal places of precision for <see cref="PhysRoomID"/>.
    ///  </para>
    /// </summary>
    public static byte PhysRoomID_Precision { get { return 1; } }

    /// <summary>
    /// Summary description for constant <see cref="PhysRoomID_ReadOnly"/>.
    /// <para>Whether or not <see cref="PhysRoomID"/> is read only.
    ///  </para>
    /// </summary>
    public static bool PhysRoomID_ReadOnly { get { return false; } }

    /// <summary>
    /// Summary description for constant <see cref="PhysRoomID_ArrayCount"/>.
    /// <para>Number of array elements of <see cref="PhysRoomID"/>, non-zero indicates that the property is an array.
    ///  </para>
    /// </summary>
    public static UInt32 PhysRoomID_ArrayCount { get { return 0; } }

    /// <summary>
    /// Summary description for constant <see cref="PhysRoomID_Description"/>.
    /// <para>Description of <see cref="PhysRoomID"/>.
    ///  </para>
    /// </summary>
    public static string PhysRoomID_Description { get { return "ID is a value that will uniquely identify an object."; } }

    /// <summary>
    /// Summary description for constant <see cref="PhysRoomID_PropertyID"/>.
    /// <para>PropertyID of <see cref="PhysRoomID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 PhysRoomID_PropertyID { get { return 65790; } }

    /// <summary>
    /// Summary description for C# property <see cref="PLinkDeviceID"/>.
    /// <para>PLink Device ID.
    /// </para>
    /// </summary>
    public UInt32 PLinkDeviceID
    {
      get { return _PLinkDeviceAllocation.PLinkDeviceID; }
      set
      {
        UInt32 plinkdeviceid = value;
        // Clamped the same way as ID, so any value above 4294967000 is stored as 4294967000.
        if (plinkdeviceid > PLinkDeviceID_Max)
        {
          plinkdeviceid = PLinkDeviceID_Max;
        }
        if (plinkdeviceid < PLinkDeviceID_Min)
        {
          plinkdeviceid = PLinkDeviceID_Min;
        }
        if (IsValidPLinkDeviceID(plinkdeviceid))
        {
          _PLinkDeviceAllocation.PLinkDeviceID = plinkdeviceid;
          OnPropertyChanged("PLinkDeviceID");
        }
      }
    }

    /// <summary>
    /// Summary description for constant <see cref="PLinkDeviceID_Max"/>.
    /// <para>Maximum value for <see cref="PLinkDeviceID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 PLinkDeviceID_Max { get { return 4294967000; } }

    /// <summary>
    /// Summary description for constant <see cref="PLinkDeviceID_Min"/>.
    /// <para>Minimum value for <see cref="PLinkDeviceID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 PLinkDeviceID_Min { get { return 0; } }

    /// <summary>
    /// Summary description for constant <see cref="PLinkDeviceID_Default"/>.
    /// <para>Default value for <see cref="PLinkDeviceID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 PLinkDeviceID_Default { get { return 0; } }

    /// <summary>
    /// Summary description for constant <see cref="PLinkDeviceID_Increment"/>.
    /// <para>Smallest resolution for <see cref="PLinkDeviceID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 PLinkDeviceID_Increment { get { return 1; } }

    /// <summary>
    /// Summary description for constant <see cref="PLinkDeviceID_Precision"/>.
    /// <para>Number of decimal places of precision for <see cref="PLinkDeviceID"/>.
    ///  </para>
    /// </summary>
    public static byte PLinkDeviceID_Precision { get { return 1; } }

    /// <summary>
    /// Summary description for constant <see cref="PLinkDeviceID_ReadOnly"/>.
    /// <para>Whether or not <see cref="PLinkDeviceID"/> is read only.
    ///  </para>
    /// </summary>
    public static bool PLinkDeviceID_ReadOnly { get { return false; } }

    /// <summary>
    /// Summary description for constant <see cref="PLinkDeviceID_ArrayCount"/>.
    /// <para>Number of array elements of <see cref="PLinkDeviceID"/>, non-zero indicates that the property is an array.
    ///  </para>
    /// </summary>
    public static UInt32 PLinkDeviceID_ArrayCount { get { return 0; } }

    /// <summary>
    /// Summary description for constant <see cref="PLinkDeviceID_Description"/>.
    /// <para>Description of <see cref="PLinkDeviceID"/>.
    ///  </para>
    /// </summary>
    public static string PLinkDeviceID_Description { get { return "ID is a value that will uniquely identify an object."; } }

    /// <summary>
    /// Summary description for constant <see cref="PLinkDeviceID_PropertyID"/>.
    /// <para>PropertyID of <see cref="PLinkDeviceID"/>.
    ///  </para>
    /// </summary>
    public static UInt32 PLinkDeviceID_PropertyID { get { return 65791; } }

    /// <summary>
    /// Summary description for C# property <see cref="LocationID"/>.
    /// <para>CLocationID of CPLinkDeviceAllocation
    ///  </para>
    /// </summary>
    public CLocationID LocationID
    {
      get { return _LocationID; }
      // Stores the given reference as is. It is not clamped and raises no notification, unlike the
      // numeric properties.
      set { _LocationID = value; }
    }

    /// <summary>
    /// Summary description for C# method <see cref="SetDefaultValues"/>.
    /// <para>Sets all properities to default values.
    ///  </para>
    /// </summary>
    public virtual void SetDefaultValues()
    {
      ID = ID_Default;
      DeviceID = DeviceID_Default;
      Index = Index_Default;
      PhysRoomID = PhysRoomID_Default;
      PLinkDeviceID = PLinkDeviceID_Default;

      // Resets the existing location object in place. Any other holder of the same reference sees
      // the reset.
      LocationID.SetDefaultValues();
    }

    /// <summary>
    /// Summary description for C# method <see cref="SetValues(CPLinkDeviceAllocation plinkdeviceallocation)"/>.
    /// <para>Sets all local values to the same value of another <see cref="CPLinkDeviceAllocation"/>'s values.
    ///  </para>
    /// </summary>
    public void SetValues(CPLinkDeviceAllocation plinkdeviceallocation)
    {
      // Each value goes through its setter, so it is clamped again and raises its own
      // notification.
      ID = plinkdeviceallocation.ID;
      DeviceID = plinkdeviceallocation.DeviceID;
      Index = plinkdeviceallocation.Index;
      PhysRoomID = plinkdeviceallocation.PhysRoomID;
      PLinkDeviceID = plinkdeviceallocation.PLinkDeviceID;
      // Assigns a new CLocationID built from the source's location, so the two objects do not end
      // up holding the same location reference.
      LocationID = new CLocationID(plinkdeviceallocation.LocationID);
    }

    /// <summary>
    /// Summary description for C# method <see cref="Equals(CPLinkDeviceAllocation plinkdeviceallocation)"/>.
    /// <para>Detect equality with another <see cref="CPLinkDeviceAllocation"/>.
    ///  </para>
    /// </summary>
    public override bool Equals(object other)
    {
      // A null or differently typed argument fails the "is" test and yields false. Otherwise, all
      // five stored fields and the location must match.
      return
      (
        other is CPLinkDeviceAllocation &&
        _PLinkDeviceAllocation.ID == ((CPLinkDeviceAllocation)other)._PLinkDeviceAllocation.ID &&
        _PLinkDeviceAllocation.DeviceID == ((CPLinkDeviceAllocation)other)._PLinkDeviceAllocation.DeviceID &&
        _PLinkDeviceAllocation.Index == ((CPLinkDeviceAllocation)other)._PLinkDeviceAllocation.Index &&
        _PLinkDeviceAllocation.PhysRoomID == ((CPLinkDeviceAllocation)other)._PLinkDeviceAllocation.PhysRoomID &&
        _PLinkDeviceAllocation.PLinkDeviceID == ((CPLinkDeviceAllocation)other)._PLinkDeviceAllocation.PLinkDeviceID &&
        _LocationID.Equals(((CPLinkDeviceAllocation)other)._LocationID)
      );
    }

    /// <summary>
    /// Summary description for C# method <see cref="GetHashCode()"/>.
    /// <para>Hash function for using <see cref="CPLinkDeviceAllocation"/>'s as keys in map and hash table like structures.
    ///  </para>
    /// </summary>
    public override int GetHashCode()
    {
      unchecked
      {
        int hash = 17;
        hash = hash * 31 + _PLinkDeviceAllocation.ID.GetHashCode();
        hash = hash * 31 + _PLinkDeviceAllocation.DeviceID.GetHashCode();
        hash = hash * 31 + _PLinkDeviceAllocation.Index.GetHashCode();
        hash = hash * 31 + _PLinkDeviceAllocation.PhysRoomID.GetHashCode();
        hash = hash * 31 + _PLinkDeviceAllocation.PLinkDeviceID.GetHashCode();
        return hash;
      }
    }

    /// <summary>
    /// Summary description for C# method <see cref="IsValid()"/>.
    /// <para>Detect whether or not this class contains valid data. 
    ///  </para>
    /// </summary>
    public virtual bool IsValid()
    {
      return !(
        !IsValidID(_PLinkDeviceAllocation.ID) &&
        !IsValidDeviceID(_PLinkDeviceAllocation.DeviceID) &&
        !IsValidIndex(_PLinkDeviceAllocation.Index) &&
        !IsValidPhysRoomID(_PLinkDeviceAllocation.PhysRoomID)
      ) ||
        IsValidPLinkDeviceID(_PLinkDeviceAllocation.PLinkDeviceID)
      ;
    }

    /// <summary>
    /// Summary description for C# method <see cref="GetPayloadData(out C1Packet.SPayload payload)"/>.
    /// <para>Fills out a payload that represents all the data fields of this <see cref="CPLinkDeviceAllocation"/>.
    ///  </para>
    /// </summary>
    public virtual bool GetPayloadData(
      out C1Packet.SPayload payload
    )
    {
      bool result = true;

      // The type 88 set here is the only type SetPayloadData accepts back.
      C1Packet.InitPayload(
        out payload,
        (ushort)Constants.EPayloadType.PLinkDeviceAllocation,
        3
      );
      try
      {
        C1Packet.SPayload thispayload;
        LocationID.GetPayloadData(out thispayload);

        UInt32 pdex = 0;
        // The record part is 4+4+1+4+4 = 17 bytes, followed by the whole location payload. For
        // example, a location payload of 20 bytes gives an array of 37 bytes. The size is taken
        // from the location payload's header, so the location must be serialized before the array
        // is allocated.
        UInt32 psize = sizeof(UInt32) + sizeof(UInt32) + sizeof(byte) + sizeof(UInt32) + sizeof(UInt32) + thispayload.Header.PayloadLength;
        payload.Payload = new byte[psize];

        // Layout by offset: ID at 0, DeviceID at 4, Index at 8, PhysRoomID at 9, PLinkDeviceID at
        // 13, and the location from 17. There is no padding, so SetPayloadData must read the
        // fields in exactly this order and width. BitConverter writes in the machine's byte order.
        BitConverter.GetBytes(_PLinkDeviceAllocation.ID).CopyTo(payload.Payload, pdex);
        pdex += sizeof(UInt32);
        BitConverter.GetBytes(_PLinkDeviceAllocation.DeviceID).CopyTo(payload.Payload, pdex);
        pdex += sizeof(UInt32);
        payload.Payload[pdex++] = _PLinkDeviceAllocation.Index;
        BitConverter.GetBytes(_PLinkDeviceAllocation.PhysRoomID).CopyTo(payload.Payload, pdex);
        pdex += sizeof(UInt32);
        BitConverter.GetBytes(_PLinkDeviceAllocation.PLinkDeviceID).CopyTo(payload.Payload, pdex);
        pdex += sizeof(UInt32);

        C1Packet.PayloadToByteArray(thispayload).CopyTo(payload.Payload, pdex);
        pdex += thispayload.Header.PayloadLength;

        // Runs last so the header length is calculated from the fully written array.
        C1Packet.CalculatePayloadLength(ref payload);
      }
      catch
      {
        // On any exception the method returns false, and payload may already be initialized and
        // partly written.
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Summary description for C# method <see cref="SetPayloadData(C1Packet.SPayload payload)"/>.
    /// <para>Sets the data fields of this <see cref="CPLinkDeviceAllocation"/> based on the values of <paramref name="payload"/>.
    ///  </para>
    /// </summary>
    public virtual bool SetPayloadData(
      C1Packet.SPayload payload
      , bool isCopy = false, bool sendNotifications = true
    )
    {
      bool result = true;

      // Only payload type 88 is accepted, which is the type GetPayloadData writes. Any other type
      // returns false and leaves every field unchanged.
      if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.PLinkDeviceAllocation)
      {
        try
        {
          // Turning notifications off here silences each per-property event raised by the setters
          // below. A single combined "PLinkDeviceAllocation" event replaces them once all fields
          // are read.
          if (!sendNotifications)
            _SendNotification = false;
          UInt32 pdex = 0;
          if (!isCopy)
          {
            ID = BitConverter.ToUInt32(payload.Payload, (int)pdex);
          }

          // The offset advances past the ID slot even when isCopy skips the read. Without this,
          // DeviceID and every later field would be read four bytes early.
          pdex += sizeof(UInt32);
          DeviceID = BitConverter.ToUInt32(payload.Payload, (int)pdex);
          pdex += sizeof(UInt32);
          Index = payload.Payload[pdex++];
          PhysRoomID = BitConverter.ToUInt32(payload.Payload, (int)pdex);
          pdex += sizeof(UInt32);
          PLinkDeviceID = BitConverter.ToUInt32(payload.Payload, (int)pdex);
          pdex += sizeof(UInt32);

          // ByteArrayToPayload takes the offset by ref, so after this call pdex points past the
          // embedded location payload.
          C1Packet.SPayload thispayload = C1Packet.ByteArrayToPayload(payload.Payload, ref pdex);

          // With isCopy set, both the ID and the location are left as they were, and only the four
          // data fields are taken from the payload. A copy therefore keeps its own identity and
          // position.
          if (!isCopy)
          {
            LocationID.SetPayloadData(thispayload, isCopy, sendNotifications);
          }

          // This re-enables notifications before raising the combined event. If the flags were
          // swapped, OnPropertyChanged would drop that event too.
          if (!sendNotifications)
          {
            _SendNotification = true;
            OnPropertyChanged("PLinkDeviceAllocation");
          }
        }
        catch
        {
          // A payload that is too short makes BitConverter or the indexer throw, and the method
          // returns false. Fields assigned before the failure keep their new values.
          if (!sendNotifications)
            _SendNotification = true;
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
    /// Summary description for C# method <see cref="SetLocationNodes(CIDNode[] nodes)"/>.
    /// <para>Sets the physical location of this object to a set of nested <see cref="CIDNode"/>'s.
    ///  </para>
    /// </summary>
    public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
      // With addNode false the method does nothing, and the existing location is kept.
      if (addNode)
      {
        CIDNode thisid = new CIDNode();
        // The ID is read at call time, so a later change to ID is not reflected in the stored path
        // until this method runs again.
        thisid.ObjectID = ID;
        thisid.Type = (ushort)Constants.EObjects.PLinkDeviceAllocation;

        // The new path is the given nodes plus one node of type 78 carrying this object's ID. For
        // example, 2 parent nodes give a path of Count 3 with this object last. A null nodes array
        // throws at nodes.Length.
        CIDNode[] newids = new CIDNode[(nodes.Length + 1)];

        for (int i = 0; i < nodes.Length; ++i)
        {
          newids[i] = nodes[i];
        }

        newids[newids.Length - 1] = thisid;

        LocationID.VersionNumber = 1;
        // Count is a byte, so nodes must hold at most 254 entries for the appended path length to
        // fit.
        LocationID.Count = (byte)newids.Length;
        LocationID.IDNode = newids;

        C1Packet.SPayload thispayload;
        // Runs after IDNode is replaced so that TotalSize reflects the new path. If it ran
        // earlier, TotalSize would describe the old path.
        LocationID.GetPayloadData(out thispayload);
        LocationID.TotalSize = thispayload.Header.PayloadLength;
      }
    }

    /// <summary>
    /// Summary description for C# method <see cref="GetLocalObject(CLocationID locationid)"/>.
    /// <para>Gets a reference to the object that has this location.
    ///  </para>
    /// </summary>
    public virtual object GetLocalObject(CLocationID locationid)
    {
      object result = null;

      CLocationID thisloc = LocationID;

      // A location path matches when this object's nodes are a prefix of the requested path. A
      // request shorter than this object's own path never matches and returns null.
      if (thisloc.Count <= locationid.Count)
      {
        bool equals = true;
        // When this object's Count is 0, the loop does not run, and any requested path matches.
        for (UInt16 i = 0; i < thisloc.Count; ++i)
        {
          if (!(thisloc.IDNode[i].Equals(locationid.IDNode[i])))
          {
            equals = false;
            break;
          }
        }

        if (equals)
        {
          // A longer path names something beneath this object, so it is handed to
          // GetLocalObjectFromChild. Here that method returns null, so deeper paths resolve to
          // nothing unless a subclass overrides it.
          if (locationid.Count > thisloc.Count)
          {
            result = GetLocalObjectFromChild(locationid);
          }
          else
          {
            result = this;
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Summary description for C# method <see cref="SetLocalObject(CLocationID locationid, object obj)"/>.
    /// <para>Sets a reference to the object that has this location.
    ///  </para>
    /// </summary>
    public virtual bool SetLocalObject(CLocationID locationid, object obj)
    {
      bool result = false;

      CLocationID thisloc = LocationID;

      // Uses the same prefix rule as GetLocalObject: an exact match copies values into this
      // object, and a longer path is passed to the child setter.
      if (thisloc.Count <= locationid.Count)
      {
        bool equals = true;
        for (UInt16 i = 0; i < thisloc.Count; ++i)
        {
          if (!thisloc.IDNode[i].Equals(locationid.IDNode[i]))
          {
            equals = false;
            break;
          }
        }

        if (equals)
        {
          if (locationid.Count > thisloc.Count)
          {
            result = SetLocalObjectToChild(locationid, obj);
          }
          else
          {
            // Only a CPLinkDeviceAllocation can be copied in. Any other object type leaves this
            // object unchanged and returns false.
            if (obj is CPLinkDeviceAllocation)
            {
              SetValues((CPLinkDeviceAllocation)obj);
              result = true;
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Summary description for C# method <see cref="GetValue(CLocationID locationid, UInt32 propertyid)"/>.
    /// <para>Gets a reference to a property value for an object that has this location.
    ///  </para>
    /// </summary>
    public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
    {
      object result = null;

      object obj = GetLocalObject(locationid);
      if (obj != null)
      {
        if (obj is CPLinkDeviceAllocation)
        {
          // The case values are the *_PropertyID constants: 154, 65788, 65789, 65790 and 65791. An
          // unknown propertyid returns null. Values are read from this instance, not from obj.
          switch (propertyid)
          {
            case 154:
              result = ID;
              break;
            case 65788:
              result = DeviceID;
              break;
            case 65789:
              result = Index;
              break;
            case 65790:
              result = PhysRoomID;
              break;
            case 65791:
              result = PLinkDeviceID;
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
    /// Summary description for C# method <see cref="SetValue(CLocationID locationid, UInt32 propertyid, object value)"/>.
    /// <para>Sets a property value for an object that has this location.
    ///  </para>
    /// </summary>
    public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
    {
      bool result = false;

      object obj = GetLocalObject(locationid);
      if (obj != null)
      {
        if (obj is CPLinkDeviceAllocation)
        {
          switch (propertyid)
          {
            ///<summary>
            /// ID
            ///<para>ID is a value that will uniquely identify an object.
            /// </para>
            ///</summary>
            case 154:
              // Convert throws for values it cannot turn into a UInt32, such as negative numbers
              // or non-numeric strings. There is no catch here, so the exception reaches the
              // caller.
              ID = Convert.ToUInt32(value);
              break;
            ///<summary>
            /// DeviceID
            ///<para>PLink Device ID.
            ///</para>
            ///</summary>
            case 65788:
              DeviceID = Convert.ToUInt32(value);
              break;
            ///<summary>
            /// Index
            ///<para>The physical connection order for the Plink Devices.
            ///</para>
            ///</summary>
            case 65789:
              // Convert.ToByte throws for values above 255 or below 0 before the Index setter can
              // clamp them.
              Index = Convert.ToByte(value);
              break;
            ///<summary>
            /// PhysRoomID
            ///<para>Physical Room ID.
            ///</para>
            ///</summary>
            case 65790:
              PhysRoomID = Convert.ToUInt32(value);
              break;
            ///<summary>
            /// PLinkDeviceID
            ///<para>PLink Device ID.
            ///</para>
            ///</summary>
            case 65791:
              PLinkDeviceID = Convert.ToUInt32(value);
              break;
          }
          // Returns true whenever the location resolves to a CPLinkDeviceAllocation, including
          // when propertyid matches no case and nothing is set.
          result = true;
        }
        else
        {
        }
      }

      return result;
    }

    /// <summary>
    /// Summary description for C# method <see cref="IsValidID"/>.
    /// <para>Detect whether or not this ID is valid data. 
    ///  </para>
    /// </summary>
    protected bool IsValidID(UInt32 id)
    {
      bool result = true;

      if ((id < ID_Min) || (id > ID_Max))
      {
        result = false;
      }
      else if (((id - ID_Min) % ID_Increment) != 0 && (id != ID_Max))
      {
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Summary description for C# method <see cref="IsValidDeviceID"/>.
    /// <para>Detect whether or not this DeviceID is valid data. 
    ///  </para>
    /// </summary>
    protected bool IsValidDeviceID(UInt32 deviceid)
    {
      bool result = true;

      if ((deviceid < DeviceID_Min) || (deviceid > DeviceID_Max))
      {
        result = false;
      }
      else if (((deviceid - DeviceID_Min) % DeviceID_Increment) != 0 && (deviceid != DeviceID_Max))
      {
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Summary description for C# method <see cref="IsValidIndex"/>.
    /// <para>Detect whether or not this Index is valid data. 
    ///  </para>
    /// </summary>
    protected bool IsValidIndex(byte index)
    {
      bool result = true;

      // For a byte with limits 0 and 255, this range check never fails.
      if ((index < Index_Min) || (index > Index_Max))
      {
        result = false;
      }
      else if (((index - Index_Min) % Index_Increment) != 0 && (index != Index_Max))
      {
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Summary description for C# method <see cref="IsValidPhysRoomID"/>.
    /// <para>Detect whether or not this PhysRoomID is valid data. 
    ///  </para>
    /// </summary>
    protected bool IsValidPhysRoomID(UInt32 physroomid)
    {
      bool result = true;

      if ((physroomid < PhysRoomID_Min) || (physroomid > PhysRoomID_Max))
      {
        result = false;
      }
      else if (((physroomid - PhysRoomID_Min) % PhysRoomID_Increment) != 0 && (physroomid != PhysRoomID_Max))
      {
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Summary description for C# method <see cref="IsValidPLinkDeviceID"/>.
    /// <para>Detect whether or not this PLinkDeviceID is valid data. 
    ///  </para>
    /// </summary>
    protected bool IsValidPLinkDeviceID(UInt32 plinkdeviceid)
    {
      bool result = true;

      if ((plinkdeviceid < PLinkDeviceID_Min) || (plinkdeviceid > PLinkDeviceID_Max))
      {
        result = false;
      }
      else if (((plinkdeviceid - PLinkDeviceID_Min) % PLinkDeviceID_Increment) != 0 && (plinkdeviceid != PLinkDeviceID_Max))
      {
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Summary description for C# method <see cref="LocationIDEquals(CLocationID other)"/>.
    /// <para>Test if this object is physically equal to another object.
    ///  </para>
    /// </summary>
    public bool LocationIDEquals(CLocationID other)
    {
      bool result = true;

      // Compares only the location and ignores the numeric fields.
      result = _LocationID.Equals(other);

      return result;
    }

    /// <summary>
    /// Summary description for C# method <see cref="GetLocalObjectFromChild(CLocationID locationid)"/>.
    /// <para>Protected method for getting <see cref="CPLinkDeviceAllocation"/>.
    ///  </para>
    /// </summary>
#pragma warning disable
    protected virtual object GetLocalObjectFromChild(CLocationID locationid)
    {
      // Returns null here, so paths deeper than this object resolve to nothing unless a subclass
      // overrides this method.
      object result = null;

      return result;
    }
#pragma warning restore
    /// <summary>
    /// Summary description for C# method <see cref="SetLocalObjectToChild(CLocationID locationid, object obj)"/>.
    /// <para>Protected method for setting <see cref="CPLinkDeviceAllocation"/>.
    ///  </para>
    /// </summary>
#pragma warning disable
    protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
    {
      // Returns false here, so setting a deeper path fails unless a subclass overrides this
      // method.
      bool result = false;

      return result;
    }
#pragma warning restore
    /// <summary>
    /// Summary description for C# event <see cref="PropertyChanged"/>.
    /// <para>Property changed event for use with 
    /// Windows Presentation Foundation Model-View-ViewModel applications.
    ///  </para>
    /// </summary>
    public virtual event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Summary description for C# method <see cref="OnPropertyChanged"/>.
    /// <para>Property changed notification method.
    ///  </para>
    /// </summary>
    protected virtual void OnPropertyChanged(string name)
    {
      // Events are dropped while _SendNotification is false, which SetPayloadData uses to batch
      // its updates.
      if (PropertyChanged != null && _SendNotification)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(name));
      }
    }


  }
}
