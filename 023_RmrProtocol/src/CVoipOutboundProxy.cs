using System;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
public class CVoipOutboundProxy : IVoipOutboundProxy, INotifyPropertyChanged
{
//==============================================================================
// Private Structures
//==============================================================================
	[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
	private struct SVoipOutboundProxy
	{
		/// <summary>
		/// The wire layout is built by hand in GetPayloadData, not by marshalling this struct, so
		/// reordering these fields does not change the packet.
		/// </summary>
		public UInt16					Port;
		public String					FQDN;
		public UInt32					ID;
		public Byte					Enable;
	};

//==============================================================================
// Private Members
//==============================================================================
	private SVoipOutboundProxy _VoipOutboundProxy				= new SVoipOutboundProxy();
	private CLocationID _LocationID						= new CLocationID();

//==============================================================================
// Constructor / Destructor
//==============================================================================
	public CVoipOutboundProxy()
	{
		// initialize the string field
		_VoipOutboundProxy.FQDN = "";

		// set default values
		SetDefaultValues();
	}

	// copy constructor
	public CVoipOutboundProxy(CVoipOutboundProxy voipoutboundproxy) : this()
	{
		// The chained constructor has already applied defaults, so values the source holds that
		// the setters reject end up as defaults.
		SetValues(voipoutboundproxy);
	}

	// destructor
	~CVoipOutboundProxy()
	{
	}

//==============================================================================
// Public Properties
//==============================================================================

	public UInt16 Port
	{
		get
		{
			return _VoipOutboundProxy.Port;
		}
		set
		{
			// Every UInt16 passes the check, so a Port assignment is never dropped.
			if (IsValidPort(value) == true)
			{
				_VoipOutboundProxy.Port = value;
				OnPropertyChanged("Port");
			}
		}
	}

	public String FQDN
	{
		get
		{
			return _VoipOutboundProxy.FQDN;
		}
		set
		{
			// Null or strings longer than 80 characters are ignored, leaving the previous name in
			// place.
			if (IsValidFQDN(value) == true)
			{
				_VoipOutboundProxy.FQDN = value;
				OnPropertyChanged("FQDN");
			}
		}
	}

	public UInt32 ID
	{
		get
		{
			return _VoipOutboundProxy.ID;
		}
		set
		{
			// Values above ID_Max (4294967040) are ignored without any error.
			if (IsValidID(value) == true)
			{
				_VoipOutboundProxy.ID = value;
				OnPropertyChanged("ID");
			}
		}
	}

	public Byte Enable
	{
		get
		{
			return _VoipOutboundProxy.Enable;
		}
		set
		{
			if (IsValidEnable(value) == true)
			{
				// A value of 2 is a toggle command rather than a stored state: 0 becomes 1 and 1
				// becomes 0, so Enable only ever holds 0 or 1. Values 0 and 1 are stored as given,
				// and the change event fires even when the value stays the same.
				if (value == 2)
				{
					// change the runtime value
					_VoipOutboundProxy.Enable = ((_VoipOutboundProxy.Enable == 0)
						? (Byte)(_VoipOutboundProxy.Enable + 1) : (Byte)(_VoipOutboundProxy.Enable - 1));
				}
				else
				{
					// the user wants to change the default value
					_VoipOutboundProxy.Enable = value;
				}
				OnPropertyChanged("Enable");
			}
		}
	}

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

//==============================================================================
// Public Static Values
//==============================================================================
// Port
//==============================================================================
		public static UInt16 Port_Max
		{
			get
			{
				return 65535;
			}
		}

		public static UInt16 Port_Min
		{
			get
			{
				return 0;
			}
		}

		public static UInt16 Port_Default
		{
			get
			{
				return 0;
			}
		}

		public static UInt16 Port_Increment
		{
			get
			{
				return 1;
			}
		}

		public static Byte Port_Precision
		{
			get
			{
				return 1;
			}
		}

		public static Boolean Port_ReadOnly
		{
			get
			{
				return false;
			}
		}

		public static UInt32 Port_ArrayCount
		{
			get
			{
				return 0;
			}
		}

		public static String Port_Description
		{
			get
			{
				return "Port will set the ethernet port for ethernet communication.";
			}
		}

		public static UInt32 Port_PropertyID
		{
			get
			{
				return 3;
			}
		}
//==============================================================================
// FQDN
//==============================================================================
		public static UInt32 FQDN_Max
		{
			get
			{
				return 80;
			}
		}

		public static UInt32 FQDN_Min
		{
			get
			{
				return 0;
			}
		}

		public static UInt32 FQDN_Default
		{
			get
			{
				return 0;
			}
		}

		public static UInt32 FQDN_Increment
		{
			get
			{
				return 1;
			}
		}

		public static Byte FQDN_Precision
		{
			get
			{
				return 1;
			}
		}

		public static Boolean FQDN_ReadOnly
		{
			get
			{
				return false;
			}
		}

		public static UInt32 FQDN_ArrayCount
		{
			get
			{
				return 0;
			}
		}

		public static String FQDN_Description
		{
			get
			{
				return "FQDN will set the fully qualified domain name.";
			}
		}

		public static UInt32 FQDN_PropertyID
		{
			get
			{
				return 25;
			}
		}
//==============================================================================
// ID
//==============================================================================
		public static UInt32 ID_Max
		{
			get
			{
				return 4294967040;
			}
		}

		public static UInt32 ID_Min
		{
			get
			{
				return 0;
			}
		}

		public static UInt32 ID_Default
		{
			get
			{
				return 0;
			}
		}

		public static UInt32 ID_Increment
		{
			get
			{
				return 1;
			}
		}

		public static Byte ID_Precision
		{
			get
			{
				return 1;
			}
		}

		public static Boolean ID_ReadOnly
		{
			get
			{
				return false;
			}
		}

		public static UInt32 ID_ArrayCount
		{
			get
			{
				return 0;
			}
		}

		public static String ID_Description
		{
			get
			{
				return "ID is a value that will uniquely identify an object.";
			}
		}

		public static UInt32 ID_PropertyID
		{
			get
			{
				return 154;
			}
		}

//==============================================================================
// Enable
//==============================================================================
		public static Byte Enable_Max
		{
			get
			{
				// The value 2 is accepted only as the toggle command. It is never stored.
				return 2;
			}
		}

		public static Byte Enable_Min
		{
			get
			{
				return 0;
			}
		}

		public static Byte Enable_Default
		{
			get
			{
				return 0;
			}
		}

		public static Byte Enable_Increment
		{
			get
			{
				return 1;
			}
		}

		public static Byte Enable_Precision
		{
			get
			{
				return 1;
			}
		}

		public static Boolean Enable_ReadOnly
		{
			get
			{
				return false;
			}
		}

		public static UInt32 Enable_ArrayCount
		{
			get
			{
				return 0;
			}
		}

		public static String Enable_Description
		{
			get
			{
				return "OutboundProxyEnable will enable the outbound proxy to use with VoIP.";
			}
		}

		public static UInt32 Enable_PropertyID
		{
			get
			{
				return 65688;
			}
		}
//==============================================================================

	public virtual void SetDefaultValues()
	{
		// Each value goes through its setter. Enable is set to 0 directly, not toggled.
		Port = 0;
		FQDN = "";
		ID = 0;
		Enable = 0;
		LocationID.SetDefaultValues();
	}

	public void SetValues(CVoipOutboundProxy voipoutboundproxy)
	{
		Port = voipoutboundproxy.Port;
		FQDN = voipoutboundproxy.FQDN;
		ID = voipoutboundproxy.ID;
		Enable = voipoutboundproxy.Enable;
		C1Packet.SPayload payloadLocationID;
		voipoutboundproxy.LocationID.GetPayloadData(out payloadLocationID);
		CLocationID locationID = new CLocationID();
		locationID.SetPayloadData(payloadLocationID, false);
		LocationID = locationID;
	}

	public override Boolean Equals(Object other)
	{
		// FQDN is compared by string value. LocationID is compared through its own Equals.
		return (other is CVoipOutboundProxy
		&& _VoipOutboundProxy.Port	== ((CVoipOutboundProxy) other)._VoipOutboundProxy.Port
		&& _VoipOutboundProxy.FQDN	== ((CVoipOutboundProxy) other)._VoipOutboundProxy.FQDN
		&& _VoipOutboundProxy.ID	== ((CVoipOutboundProxy) other)._VoipOutboundProxy.ID
		&& _VoipOutboundProxy.Enable	== ((CVoipOutboundProxy) other)._VoipOutboundProxy.Enable
		&& _LocationID.Equals(((CVoipOutboundProxy) other)._LocationID)
		);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	public virtual Boolean IsValid()
	{
		return (IsValidPort(_VoipOutboundProxy.Port) == true ||
		IsValidFQDN(_VoipOutboundProxy.FQDN) == true ||
		IsValidID(_VoipOutboundProxy.ID) == true ||
		IsValidEnable(_VoipOutboundProxy.Enable) == true);
	}

//==============================================================================
// Payload
//==============================================================================
	public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
	{
		// initialize variables
		Boolean result = true;

		// initialize payload
		C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.VoipOutboundProxy, 1);

		try
		{
			// create payload for FQDN
			C1Packet.SPayload payloadFQDN		= C1Packet.CreateStringPayload(_VoipOutboundProxy.FQDN, 0);

			// create payload for LocationID
			C1Packet.SPayload payloadLocationID;
			_LocationID.GetPayloadData(out payloadLocationID);

			// initialize variables
			UInt32 index						= 0;
			// Seven fixed bytes (2 for Port, 4 for ID, 1 for Enable) plus the full lengths of the
			// two nested payloads. With a 20-byte FQDN payload and a 12-byte LocationID payload,
			// the buffer is 39 bytes.
			UInt32 dataSize						= sizeof(UInt16)
												+ payloadFQDN.Header.PayloadLength
												+ sizeof(UInt32)
												+ sizeof(Byte)
												+ payloadLocationID.Header.PayloadLength
												;

			// allocate memory payload containing data
			payload.Payload						= new Byte[dataSize];

			// Port copied to payload
			BitConverter.GetBytes(_VoipOutboundProxy.Port).CopyTo(payload.Payload, index);
			index							+= sizeof(UInt16);
	
			// FQDN copied to payload
			C1Packet.PayloadToByteArray(payloadFQDN).CopyTo(payload.Payload, index);
			index							+= payloadFQDN.Header.PayloadLength;

			// ID copied to payload
			BitConverter.GetBytes(_VoipOutboundProxy.ID).CopyTo(payload.Payload, index);
			index							+= sizeof(UInt32);

			// Enable copied to payload
			payload.Payload[index++]		= _VoipOutboundProxy.Enable;
	
			// LocationID copied to payload
			C1Packet.PayloadToByteArray(payloadLocationID).CopyTo(payload.Payload, index);
			index							+= payloadLocationID.Header.PayloadLength;

			// calculate payload length
			C1Packet.CalculatePayloadLength(ref payload);
		}
		catch
		{
			// The payload header is already initialised with type 48 even when this fails, so
			// callers must check the return value.
			result							= false;
		}

		return result;
	}

	// Returns: Data successfully copied to the payload structure
	public virtual Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
	{
		// initialize variables
		Boolean result						= true;

		// check payload type
		if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.VoipOutboundProxy)
		{
			try
			{
				UInt32 index				= 0;

				// Port copied from payload
				Port						= BitConverter.ToUInt16(payload.Payload, (Int32) index);
				index						+= sizeof(UInt16);
	
				// FQDN copied from payload
				C1Packet.SPayload payloadFQDN	= C1Packet.ByteArrayToPayload(payload.Payload, ref index);
				// Each value goes through its property setter, so an out-of-range value, such as
				// an FQDN over 80 characters, is silently dropped and the old value kept. The
				// method still returns true.
				FQDN							= Encoding.UTF8.GetString(payloadFQDN.Payload);

				if (isCopy == false)
				{
					// ID copied from payload
					ID							= BitConverter.ToUInt32(payload.Payload, (Int32) index);
				}
				// The index must advance past the four ID bytes even when isCopy skips them, or
				// Enable would be read from the wrong offset.
				index						+= sizeof(UInt32);

				// Enable copied from payload
				Enable						= payload.Payload[index++];
	
				// LocationID is the last field, so skipping it in copy mode leaves nothing unread.
				// A copy keeps its own ID and location.
				if (isCopy == false)
				{
					// LocationID copied from payload
					C1Packet.SPayload payloadLocationID;
					payloadLocationID		= C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					LocationID.SetPayloadData(payloadLocationID, isCopy);
				}
			}
			catch
			{
				result	= false;
			}
		}
		else
		{
			result								= false;
		}

		return result;
	}

	// support dynamically setting the LocationID by apps
	public virtual void SetLocationNodes(CIDNode[] nodes, Boolean addNode = true)
	{
		// The new location is the caller's path plus one node for this object, keyed by its
		// current ID. For example, 2 parent nodes give a Count of 3. When addNode is false, the
		// location is left as it was.
		if (addNode == true)
		{
			// add specific CIDNode (instance/array index) to the end of a passed in list to create a new LocationID
			CIDNode newNode					= new CIDNode();
			newNode.ObjectID				= ID;
			newNode.Type					= (ushort)Constants.EObjects.VoipOutboundProxy;

			CIDNode[] tempNodes				= new CIDNode[nodes.Length + 1];
			for (int x = 0; x < nodes.Length; x++)
			{
				tempNodes[x]				= nodes[x];
			}
			tempNodes[tempNodes.Length - 1]	= newNode;

			LocationID.VersionNumber		= 1;
			// Count is a single byte, so a path longer than 255 nodes wraps around.
			LocationID.Count				= (Byte) tempNodes.Length;
			LocationID.IDNode				= tempNodes;

			// TotalSize is derived from the serialised location, so it must be computed after the
			// nodes are assigned.
			C1Packet.SPayload sPayload;
			LocationID.GetPayloadData(out sPayload);
			LocationID.TotalSize			= sPayload.Header.PayloadLength;
		}
	}

//==============================================================================
// helper functions to cut down on code duplication
//==============================================================================
	public virtual Object GetLocalObject(CLocationID locationid)
	{
		object retuObj = null;

		CLocationID tempLocID = LocationID;
		// This object matches when its own location path is a prefix of the requested one. For
		// example, with an own Count of 3, a request with the same 3 nodes returns this object,
		// and a request with 4 nodes is handed to the child lookup.
		if (tempLocID.Count <= locationid.Count)
		{
			// compare instances/array indexes to the end of tempLocID unless they don't match
			bool isMatch = true;
			for (ushort x = 0; x < tempLocID.Count; x++)
			{
				if (tempLocID.IDNode[x].Equals(locationid.IDNode[x]) == false)
				{
					isMatch = false;
					break;
				}
			}

			if (isMatch == true)
			{
				// parse Node IDs only when there are extra IDs
				if (locationid.Count > tempLocID.Count)
				{
					// try to get child object which has the matching location id
					retuObj = GetLocalObjectFromChild(locationid);
				}
				else
				{
					// we have a match so return this class
					retuObj = this;
				}
			}
		}

		return retuObj;
	}

	public virtual Boolean SetLocalObject(CLocationID locationid, Object obj)
	{
		bool succeeded = false;

		CLocationID tempLocID = LocationID;
		if (tempLocID.Count <= locationid.Count)
		{
			// compare instances/array indexes to the end of tempLocID unless they don't match
			bool isMatch = true;
			for (ushort x = 0; x < tempLocID.Count; x++)
			{
				if (tempLocID.IDNode[x].Equals(locationid.IDNode[x]) == false)
				{
					isMatch = false;
					break;
				}
			}

			if (isMatch == true)
			{
				// check child object first for the matching locationid
				if (locationid.Count > tempLocID.Count)
				{
					// try to set child object which has the matching location id
					succeeded = SetLocalObjectToChild(locationid, obj);
				}
				else
				{
					// we have a match so try to set this class
					if (obj is CVoipOutboundProxy)
					{
						// this locationid refers to this class so try to set this class
						SetValues((CVoipOutboundProxy) obj);
						succeeded = true;
					}
				}
			}
		}

		return succeeded;
	}

	public virtual Object GetValue(CLocationID locationid, UInt32 propertyid)
	{
		object result = null;

		// try to get object
		object obj = GetLocalObject(locationid);
		if (obj != null)
		{
			if (obj is CVoipOutboundProxy)
			{
				// propertyid refers to this class object, so return value
				switch (propertyid)
				{
					case 3:
						result = Port;
						break;
					case 25:
						result = FQDN;
						break;
					case 154:
						result = ID;
						break;
					case 65688:
						result = Enable;
						break;
				}
			}
		}

		return result;
	}

	public virtual Boolean SetValue(CLocationID locationid, UInt32 propertyid, Object value)
	{
		bool result = false;

		// try to get object
		object obj = GetLocalObject(locationid);
		if (obj != null)
		{
			if (obj is CVoipOutboundProxy)
			{
				// propertyid refers to this class object, so set value
				switch (propertyid)
				{
					case 3:
						Port = System.Convert.ToUInt16(value);
						break;
					case 25:
						FQDN = System.Convert.ToString(value);
						break;
					case 154:
						ID = System.Convert.ToUInt32(value);
						break;
					case 65688:
						Enable = System.Convert.ToByte(value);
						break;
				}
				// True is returned even for an unknown property id, or when the setter rejected
				// the value.
				result = true;
			}
		}

		return result;
	}

//==============================================================================
// Protected Validation
//==============================================================================
	protected Boolean IsValidPort(UInt16 port)
	{
		bool result = true;

		// type: Range (name: Min Max)
		// check min and max
		if (port < 0 || port > 65535)
		{
			result = false;
		}
		// check increment
		else if ((port - 0) % 1 != 0 && port != 65535)
		{
			result = false;
		}

		return result;
	}

	protected Boolean IsValidFQDN(String fqdn)
	{
		bool result = true;

		// check for null and maximum length
		if (fqdn != null && fqdn.Length >= 0 && fqdn.Length <= 80)
		{
			// valid
		}
		else
		{
			result = false;
		}

		return result;
	}

	protected Boolean IsValidID(UInt32 id)
	{
		bool result = true;

		// type: Range (name: Min Max)
		// check min and max
		if (id < 0 || id > 4294967040)
		{
			result = false;
		}
		// check increment
		else if ((id - 0) % 1 != 0 && id != 4294967040)
		{
			result = false;
		}

		return result;
	}

	protected Boolean IsValidEnable(Byte enable)
	{
		bool result = true;

		// type: Range (name: Min Max)
		// check min and max
		if (enable < 0 || enable > 2)
		{
			result = false;
		}
		// check increment
		else if ((enable - 0) % 1 != 0 && enable != 2)
		{
			result = false;
		}

		return result;
	}

	public Boolean LocationIDEquals(CLocationID other)
	{
		bool result = true;
		result = _LocationID.Equals(other);
		return result;
	}

	/// <summary>
	/// With no child objects here, a longer path always resolves to null.
	/// </summary>
	protected virtual Object GetLocalObjectFromChild(CLocationID locationid)
	{
		return null;
	}

	protected virtual Boolean SetLocalObjectToChild(CLocationID locationid, Object obj)
	{
		return false;
	}

	#region INotifyPropertyChanged Implementation
	public event PropertyChangedEventHandler PropertyChanged;

	protected void OnPropertyChanged(String name)
	{
		// Make a temporary copy of the event to avoid possibility of a
		// race condition if the last subscriber unsubscribes
		// immediately after the null check and before the event is raised.
		PropertyChangedEventHandler handler = PropertyChanged;
		if (handler != null)
		{
			handler(this, new PropertyChangedEventArgs(name));
		}
	}
	#endregion INotifyPropertyChanged Implementation
}}
