using System;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
struct SVersion
{
	public UInt32 ID;

	/// <summary>
	/// Major is the first number in the Version.
	/// </summary>
	public Byte Major;

	/// <summary>
	/// Minor is the second number in the Version.
	/// </summary>
	public Byte Minor;

	/// <summary>
	/// Revision is the third number in the Version.
	/// </summary>
	public Byte Revision;

	/// <summary>
	/// Build is the fourth number in the Version.
	/// </summary>
	public Byte Build;
}

public class CVersion : IVersion, INotifyPropertyChanged
{
	public CVersion(RmrProtocol_V2.CVersion obj) : this()
	{
		// The earlier protocol's location is wrapped in a new CLocationID. The number fields go
		// through their setters, so they are clamped and validated.
		this.LocationID = new CLocationID(obj.LocationID);
		this.Build = obj.Build;
		this.ID = obj.ID;
		this.Major = obj.Major;
		this.Minor = obj.Minor;
		this.Revision = obj.Revision;
	}

	public CVersion(RmrProtocol.CVersion obj) : this()
	{
		this.LocationID = new CLocationID(obj.LocationID);
		this.Build = obj.Build;
		this.ID = obj.ID;
		this.Major = obj.Major;
		this.Minor = obj.Minor;
		this.Revision = obj.Revision;
	}

	public CVersion() : base()
	{
		SetDefaultValues();
	}

	public CVersion(CVersion version) : this()
	{
		SetValues(version);
	}

	~CVersion()
	{
	}


	SVersion _Version = new SVersion();
	CLocationID _LocationID = new CLocationID();

	public UInt32 ID
	{
		get
		{
			return _Version.ID;
		}
		set
		{
			UInt32 newValue = value;
			// Values above 4294967000 are clamped, not rejected, so 4294967295 is stored as
			// 4294967000. ID_Max reports the same limit.
			if (newValue > 4294967000)
				newValue = 4294967000;
			if (newValue < 0)
				newValue = 0;
			if (IsValidID(newValue))
			{
				_Version.ID = newValue;
				OnPropertyChanged("ID");
			}
		}
	}

	// Major is the first number in the Version.
	public Byte Major
	{
		get
		{
			return _Version.Major;
		}
		set
		{
			Byte newValue = value;
			if (newValue > 255)
				newValue = 255;
			if (newValue < 0)
				newValue = 0;
			if (IsValidMajor(newValue))
			{
				_Version.Major = newValue;
				OnPropertyChanged("Major");
			}
		}
	}

	// Minor is the second number in the Version.
	public Byte Minor
	{
		get
		{
			return _Version.Minor;
		}
		set
		{
			Byte newValue = value;
			if (newValue > 255)
				newValue = 255;
			if (newValue < 0)
				newValue = 0;
			if (IsValidMinor(newValue))
			{
				_Version.Minor = newValue;
				OnPropertyChanged("Minor");
			}
		}
	}

	// Revision is the third number in the Version.
	public Byte Revision
	{
		get
		{
			return _Version.Revision;
		}
		set
		{
			Byte newValue = value;
			if (newValue > 255)
				newValue = 255;
			if (newValue < 0)
				newValue = 0;
			if (IsValidRevision(newValue))
			{
				_Version.Revision = newValue;
				OnPropertyChanged("Revision");
			}
		}
	}

	// Build is the fourth number in the Version.
	public Byte Build
	{
		get
		{
			return _Version.Build;
		}
		set
		{
			Byte newValue = value;
			if (newValue > 255)
				newValue = 255;
			if (newValue < 0)
				newValue = 0;
			if (IsValidBuild(newValue))
			{
				_Version.Build = newValue;
				OnPropertyChanged("Build");
			}
		}
	}

	public CLocationID LocationID
	{
		get { return _LocationID; }
		// Takes the value as given, with no validation and no notification.
		set { _LocationID = value; }
	}

	// ID is a value that will uniquely identify an object.
	public static UInt32 ID_Max
	{
		// Must stay equal to the limit used in the ID setter and in IsValidID.
		get { return 4294967000; }
	}

	// ID is a value that will uniquely identify an object.
	public static UInt32 ID_Min
	{
		get { return 0; }
	}

	// ID is a value that will uniquely identify an object.
	public static UInt32 ID_Default
	{
		get { return 0; }
	}

	// ID is a value that will uniquely identify an object.
	public static UInt32 ID_Increment
	{
		get { return 1; }
	}

	// ID is a value that will uniquely identify an object.
	public static Byte ID_Precision
	{
		get { return 1; }
	}

	// ID is a value that will uniquely identify an object.
	public static bool ID_ReadOnly
	{
		get { return false; }
	}

	// ID is a value that will uniquely identify an object.
	public static UInt32 ID_ArrayCount
	{
		get { return 0; }
	}

	// ID is a value that will uniquely identify an object.
	public static String ID_Description
	{
		get { return "ID is a value that will uniquely identify an object."; }
	}

	// ID is a value that will uniquely identify an object.
	public static UInt32 ID_PropertyID
	{
		get { return 154; }
	}

	// Major is the first number in the Version.
	public static Byte Major_Max
	{
		get { return 255; }
	}

	// Major is the first number in the Version.
	public static Byte Major_Min
	{
		get { return 0; }
	}

	// Major is the first number in the Version.
	public static Byte Major_Default
	{
		get { return 0; }
	}

	// Major is the first number in the Version.
	public static Byte Major_Increment
	{
		get { return 1; }
	}

	// Major is the first number in the Version.
	public static Byte Major_Precision
	{
		get { return 1; }
	}

	// Major is the first number in the Version.
	public static bool Major_ReadOnly
	{
		get { return false; }
	}

	// Major is the first number in the Version.
	public static UInt32 Major_ArrayCount
	{
		get { return 0; }
	}

	// Major is the first number in the Version.
	public static String Major_Description
	{
		get { return "Major is the first number in the Version."; }
	}

	// Major is the first number in the Version.
	public static UInt32 Major_PropertyID
	{
		get { return 65642; }
	}

	// Minor is the second number in the Version.
	public static Byte Minor_Max
	{
		get { return 255; }
	}

	// Minor is the second number in the Version.
	public static Byte Minor_Min
	{
		get { return 0; }
	}

	// Minor is the second number in the Version.
	public static Byte Minor_Default
	{
		get { return 0; }
	}

	// Minor is the second number in the Version.
	public static Byte Minor_Increment
	{
		get { return 1; }
	}

	// Minor is the second number in the Version.
	public static Byte Minor_Precision
	{
		get { return 1; }
	}

	// Minor is the second number in the Version.
	public static bool Minor_ReadOnly
	{
		get { return false; }
	}

	// Minor is the second number in the Version.
	public static UInt32 Minor_ArrayCount
	{
		get { return 0; }
	}

	// Minor is the second number in the Version.
	public static String Minor_Description
	{
		get { return "Minor is the second number in the Version."; }
	}

	// Minor is the second number in the Version.
	public static UInt32 Minor_PropertyID
	{
		get { return 65643; }
	}

	// Revision is the third number in the Version.
	public static Byte Revision_Max
	{
		get { return 255; }
	}

	// Revision is the third number in the Version.
	public static Byte Revision_Min
	{
		get { return 0; }
	}

	// Revision is the third number in the Version.
	public static Byte Revision_Default
	{
		get { return 0; }
	}

	// Revision is the third number in the Version.
	public static Byte Revision_Increment
	{
		get { return 1; }
	}

	// Revision is the third number in the Version.
	public static Byte Revision_Precision
	{
		get { return 1; }
	}

	// Revision is the third number in the Version.
	public static bool Revision_ReadOnly
	{
		get { return false; }
	}

	// Revision is the third number in the Version.
	public static UInt32 Revision_ArrayCount
	{
		get { return 0; }
	}

	// Revision is the third number in the Version.
	public static String Revision_Description
	{
		get { return "Revision is the third number in the Version."; }
	}

	// Revision is the third number in the Version.
	public static UInt32 Revision_PropertyID
	{
		get { return 65644; }
	}

	// Build is the fourth number in the Version.
	public static Byte Build_Max
	{
		get { return 255; }
	}

	// Build is the fourth number in the Version.
	public static Byte Build_Min
	{
		get { return 0; }
	}

	// Build is the fourth number in the Version.
	public static Byte Build_Default
	{
		get { return 0; }
	}

	// Build is the fourth number in the Version.
	public static Byte Build_Increment
	{
		get { return 1; }
	}

	// Build is the fourth number in the Version.
	public static Byte Build_Precision
	{
		get { return 1; }
	}

	// Build is the fourth number in the Version.
	public static bool Build_ReadOnly
	{
		get { return false; }
	}

	// Build is the fourth number in the Version.
	public static UInt32 Build_ArrayCount
	{
		get { return 0; }
	}

	// Build is the fourth number in the Version.
	public static String Build_Description
	{
		get { return "Build is the fourth number in the Version."; }
	}

	// Build is the fourth number in the Version.
	public static UInt32 Build_PropertyID
	{
		get { return 65645; }
	}

	public virtual void SetDefaultValues()
	{
		ID = 0;
		Major = 0;
		Minor = 0;
		Revision = 0;
		Build = 0;
		// Resets the existing location object in place, so LocationID must not be null here.
		LocationID.SetDefaultValues();
	}

	public void SetValues(CVersion version)
	{
		ID = version.ID;
		Major = version.Major;
		Minor = version.Minor;
		Revision = version.Revision;
		Build = version.Build;
		// A new CLocationID is built from the source's location, so this object does not hold the
		// source's instance. LocationID raises no change notification.
		LocationID = new CLocationID(version.LocationID);
	}

	/// <summary>
	/// The location path is part of the comparison, so two versions with equal numbers but
	/// different locations are not equal.
	/// </summary>
	public override bool Equals(Object other)
	{
		return 	(other is CVersion) &&
			(_Version.ID == ((CVersion)other)._Version.ID) &&
			(_Version.Major == ((CVersion)other)._Version.Major) &&
			(_Version.Minor == ((CVersion)other)._Version.Minor) &&
			(_Version.Revision == ((CVersion)other)._Version.Revision) &&
			(_Version.Build == ((CVersion)other)._Version.Build) &&
			_LocationID.Equals(((CVersion)other)._LocationID);
	}

	public override int GetHashCode()
	{
		return _Version.ID.GetHashCode() ^ (_Version.Major << 24) ^ (_Version.Minor << 16) ^ (_Version.Revision << 8) ^ _Version.Build;
	}

	public virtual bool IsValid()
	{
		return 	IsValidID(_Version.ID) ||
			IsValidMajor(_Version.Major) ||
			IsValidMinor(_Version.Minor) ||
			IsValidRevision(_Version.Revision) ||
			IsValidBuild(_Version.Build);
	}

	public virtual bool GetPayloadData(out C1Packet.SPayload payload)
	{
		bool rv = true;
		// Payload type 40 is the value SetPayloadData checks for, so the two must stay equal.
		C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Version, 3);
		try {
		C1Packet.SPayload destPayloadLocationID;
		_LocationID.GetPayloadData(out destPayloadLocationID);
		uint destIndex = 0;
		// The fixed part is 8 bytes: ID 4, then one byte each for Major, Minor, Revision and
		// Build. The location payload follows, so the buffer holds 8 plus its length.
		uint totalSize = 8 + destPayloadLocationID.Header.PayloadLength;
		payload.Payload = new byte[totalSize];

		BitConverter.GetBytes(_Version.ID).CopyTo(payload.Payload, destIndex);
		destIndex = destIndex + sizeof(UInt32);

		payload.Payload[destIndex++] = _Version.Major;

		payload.Payload[destIndex++] = _Version.Minor;

		payload.Payload[destIndex++] = _Version.Revision;

		payload.Payload[destIndex++] = _Version.Build;

		// The location payload must turn into exactly Header.PayloadLength bytes, because the
		// offset moves on by that amount.
		C1Packet.PayloadToByteArray(destPayloadLocationID).CopyTo(payload.Payload, destIndex);
		destIndex = destIndex + destPayloadLocationID.Header.PayloadLength;

		C1Packet.CalculatePayloadLength(ref payload);
		} catch {
			rv = false;
		}
		return rv;
	}

	public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
	{
		bool rv = true;
		if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Version)
		{
			try
			{
				// Notifications are held back while the fields load. They are switched on again
				// below, with a single "Version" event in place of one per field.
				if(!sendNotifications) _SendNotification = false;
				uint index = 0;

		if(!isCopy)
		{
			// If this is a copy the ID can't be changed, so throw it away
			ID = BitConverter.ToUInt32(payload.Payload, (int)index);
		}
		// The offset moves past the ID even when the ID is not read, so Major is always taken from
		// offset 4.
		index = index + sizeof(UInt32);

		Major = payload.Payload[index++];

		Minor = payload.Payload[index++];

		Revision = payload.Payload[index++];

		Build = payload.Payload[index++];

		C1Packet.SPayload payloadLocationID;
		// The location payload is parsed even for a copy, so index stays aligned. Only applying it
		// is skipped.
		payloadLocationID = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
		if(!isCopy)
		{
			// If this is a copy the LocationID can't be changed, so throw it away
			LocationID.SetPayloadData(payloadLocationID, isCopy, sendNotifications);
		}

				if(!sendNotifications)
				{
					_SendNotification = true;
					OnPropertyChanged("Version");
				}
			}
			catch
			{
				if(!sendNotifications) _SendNotification = true;
				rv = false;
			}
		}
		else
		{
			rv = false;
		}

		return rv;
	}

	/// <summary>
	/// Builds this object's path from the given parent nodes plus one node for itself, with
	/// ObjectID = ID and Type 30. For example, two parent nodes give a path with Count 3. When
	/// addNode is false, nothing changes.
	/// </summary>
	public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
	{
		if (addNode)
		{
			CIDNode node = new CIDNode();
			node.ObjectID = ID;
			node.Type = (ushort)Constants.EObjects.Version;
			int i;
			CIDNode[] tempNodes = new CIDNode[nodes.Length + 1];

			for (i = 0; i < nodes.Length; i++)
			{
				tempNodes[i] = nodes[i];
			}

			tempNodes[tempNodes.Length - 1] = node;
			LocationID.VersionNumber = 1;
			LocationID.Count = (byte)tempNodes.Length;
			LocationID.IDNode = tempNodes;
			C1Packet.SPayload locationIDPayload;
			LocationID.GetPayloadData(out locationIDPayload);
			// Computed from the serialized location after VersionNumber, Count and IDNode are set,
			// so it reflects the new path.
			LocationID.TotalSize = locationIDPayload.Header.PayloadLength;
		}
	}

	/// <summary>
	/// This object's path must be a prefix of locationid. An equal path returns this. A longer one
	/// is passed to GetLocalObjectFromChild, which in this class returns null. A shorter or
	/// differing path gives null.
	/// </summary>
	public virtual object GetLocalObject(CLocationID locationid)
	{
		Object rv = null;
		CLocationID currLocationID = LocationID;
		if (currLocationID.Count <= locationid.Count)
		{
			bool match = true;
			for (ushort i = 0; i < currLocationID.Count; i++)
			{
				if (currLocationID.IDNode[i].Equals(locationid.IDNode[i]) == false)
				{
					match = false;
					break;
				}
			}
			if (match)
			{
				if (locationid.Count > currLocationID.Count)
				{
					rv = GetLocalObjectFromChild(locationid);
				}
				else
				{
					rv = this;
				}
			}
		}
		return rv;
	}

	public virtual bool SetLocalObject(CLocationID locationid, Object obj)
	{
		bool rv = false;
		CLocationID currLocationID = LocationID;
		if (currLocationID.Count <= locationid.Count)
		{
			bool match = true;
			for (ushort i = 0; i < currLocationID.Count; i++)
			{
				if (currLocationID.IDNode[i].Equals(locationid.IDNode[i]) == false)
				{
					match = false;
					break;
				}
			}
			if (match)
			{
				if (locationid.Count > currLocationID.Count)
				{
					rv = SetLocalObjectToChild(locationid, obj);
				}
				else
				{
					// When the path matches but the object is not a CVersion, the method returns
					// false and changes nothing.
					if (obj is CVersion)
					{
						SetValues((CVersion)obj);
						rv = true;
					}
				}
			}
		}
		return rv;
	}

	/// <summary>
	/// Returns null when the path does not resolve or propertyid matches none of the five property
	/// IDs.
	/// </summary>
	public virtual Object GetValue(CLocationID locationid, UInt32 propertyid)
	{
		Object rv = null;
		Object localObj = GetLocalObject(locationid);
		if (localObj != null)
		{
			if (localObj is CVersion)
			{
				switch(propertyid)
				{
					// These cases must match the *_PropertyID values: 154 for ID, and 65642 to
					// 65645 for Major, Minor, Revision and Build.
					case 154:
						rv = ID;
						break;
					case 65642:
						rv = Major;
						break;
					case 65643:
						rv = Minor;
						break;
					case 65644:
						rv = Revision;
						break;
					case 65645:
						rv = Build;
						break;
				}
			}
		}
		return rv;
	}

	/// <summary>
	/// rv becomes true once the path resolves, whether or not propertyid matched a case and whether
	/// or not the setter accepted the value. Convert.ToByte throws OverflowException for values
	/// outside 0 to 255, and the exception leaves this method.
	/// </summary>
	public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, Object value)
	{
		bool rv = false;
		Object localObj = GetLocalObject(locationid);
		if (localObj != null)
		{
			if (localObj is CVersion)
			{
				switch(propertyid)
				{
					case 154:
						ID = Convert.ToUInt32(value);
						break;
					case 65642:
						Major = Convert.ToByte(value);
						break;
					case 65643:
						Minor = Convert.ToByte(value);
						break;
					case 65644:
						Revision = Convert.ToByte(value);
						break;
					case 65645:
						Build = Convert.ToByte(value);
						break;
				}
				rv = true;
			}
		}
		return rv;
	}

	protected bool IsValidID(UInt32 id)
	{
		bool rv = true;

		if (id < 0 || id > 4294967000)
		{
			rv = false;
		}
		else if (((id - 0) % 1) != 0 && id != 4294967000)
		{
			rv = false;
		}
		return rv;
	}

	protected bool IsValidMajor(Byte major)
	{
		bool rv = true;

		if (major < 0 || major > 255)
		{
			rv = false;
		}
		else if (((major - 0) % 1) != 0 && major != 255)
		{
			rv = false;
		}
		return rv;
	}

	protected bool IsValidMinor(Byte minor)
	{
		bool rv = true;

		if (minor < 0 || minor > 255)
		{
			rv = false;
		}
		else if (((minor - 0) % 1) != 0 && minor != 255)
		{
			rv = false;
		}
		return rv;
	}

	protected bool IsValidRevision(Byte revision)
	{
		bool rv = true;

		if (revision < 0 || revision > 255)
		{
			rv = false;
		}
		else if (((revision - 0) % 1) != 0 && revision != 255)
		{
			rv = false;
		}
		return rv;
	}

	protected bool IsValidBuild(Byte build)
	{
		bool rv = true;

		if (build < 0 || build > 255)
		{
			rv = false;
		}
		else if (((build - 0) % 1) != 0 && build != 255)
		{
			rv = false;
		}
		return rv;
	}

	public bool LocationIDEquals(CLocationID other)
	{
		bool rv = true;
		rv = _LocationID.Equals(other);
		return rv;
	}

	protected virtual Object GetLocalObjectFromChild(CLocationID locationid)
	{
		Object rv = null;

		return rv;
	}

	protected virtual bool SetLocalObjectToChild(CLocationID locationid, Object obj)
	{
		bool rv = false;

		return rv;
	}

	public virtual event PropertyChangedEventHandler PropertyChanged;

	protected virtual void OnPropertyChanged(String name)
	{
		if (PropertyChanged != null && _SendNotification)
		{
			PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
	}
	private bool _SendNotification = true;
}
}
