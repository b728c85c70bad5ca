using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol
{
	/// <summary>
	/// A Dante audio network box of a kernel or GreenRiver device: its addresses, its channel names
	/// and its versions. No file gives these property numbers; they are numbered on from 80101.
	/// </summary>
	public class CDante : IDante, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SDante
		{
			public string Name;
			public uint ID;
			public string DeviceVersion;
			public string CapableVersion;
			public string MicroBlazeVersion;
		}
		private SDante _Dante = new SDante();
		private uint[] _IPAddress;
		private ulong[] _MacAddress;
		private string[] _InputChannelName;
		private string[] _OutputChannelName;
		private CLocationID _LocationID = new CLocationID();

		public CDante()
		{
			_IPAddress = new uint[0];
			_MacAddress = new ulong[0];
			_InputChannelName = new string[0];
			_OutputChannelName = new string[0];
			SetDefaultValues();
		}

		public CDante(CDante dante) : this()
		{
			SetValues(dante);
		}

		public string Name
		{
			get { return _Dante.Name; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidName(value))
				{
					_Dante.Name = value;
					OnPropertyChanged("Name");
				}
			}
		}
		public uint ID
		{
			get { return _Dante.ID; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidID(value))
				{
					_Dante.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}
		public uint[] IPAddress
		{
			get { return _IPAddress; }
			set
			{
				if (value != null)
				{
					_IPAddress = value;
					OnPropertyChanged("IPAddress");
				}
			}
		}
		public ulong[] MacAddress
		{
			get { return _MacAddress; }
			set
			{
				if (value != null)
				{
					_MacAddress = value;
					OnPropertyChanged("MacAddress");
				}
			}
		}
		public string[] InputChannelName
		{
			get { return _InputChannelName; }
			set
			{
				if (value != null)
				{
					_InputChannelName = value;
					OnPropertyChanged("InputChannelName");
				}
			}
		}
		public string[] OutputChannelName
		{
			get { return _OutputChannelName; }
			set
			{
				if (value != null)
				{
					_OutputChannelName = value;
					OnPropertyChanged("OutputChannelName");
				}
			}
		}
		public string DeviceVersion
		{
			get { return _Dante.DeviceVersion; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidDeviceVersion(value))
				{
					_Dante.DeviceVersion = value;
					OnPropertyChanged("DeviceVersion");
				}
			}
		}
		public string CapableVersion
		{
			get { return _Dante.CapableVersion; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidCapableVersion(value))
				{
					_Dante.CapableVersion = value;
					OnPropertyChanged("CapableVersion");
				}
			}
		}
		public string MicroBlazeVersion
		{
			get { return _Dante.MicroBlazeVersion; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidMicroBlazeVersion(value))
				{
					_Dante.MicroBlazeVersion = value;
					OnPropertyChanged("MicroBlazeVersion");
				}
			}
		}
		public CLocationID LocationID
		{
			get { return _LocationID; }
			set
			{
				_LocationID = value;
				OnPropertyChanged("LocationID");
			}
		}

		public static string Name_Default { get { return ""; } }
		public static uint Name_PropertyID { get { return 65536; } }
		public static uint ID_Max { get { return 0xFFFFFF00; } }
		public static uint ID_Min { get { return 0; } }
		public static uint ID_Default { get { return 0; } }
		public static uint ID_PropertyID { get { return 154; } }
		public static uint IPAddress_PropertyID { get { return 80101; } }
		public static uint MacAddress_PropertyID { get { return 80102; } }
		public static uint InputChannelName_PropertyID { get { return 80103; } }
		public static uint OutputChannelName_PropertyID { get { return 80104; } }
		public static string DeviceVersion_Default { get { return ""; } }
		public static uint DeviceVersion_PropertyID { get { return 80105; } }
		public static string CapableVersion_Default { get { return ""; } }
		public static uint CapableVersion_PropertyID { get { return 80106; } }
		public static string MicroBlazeVersion_Default { get { return ""; } }
		public static uint MicroBlazeVersion_PropertyID { get { return 80107; } }

		public virtual void SetDefaultValues()
		{
			_Dante.Name = Name_Default;
			ID = ID_Default;
			IPAddress = new uint[0];
			MacAddress = new ulong[0];
			InputChannelName = new string[0];
			OutputChannelName = new string[0];
			_Dante.DeviceVersion = DeviceVersion_Default;
			_Dante.CapableVersion = CapableVersion_Default;
			_Dante.MicroBlazeVersion = MicroBlazeVersion_Default;
			LocationID.SetDefaultValues();
		}

		public void SetValues(CDante dante)
		{
			Name = dante.Name;
			ID = dante.ID;
			IPAddress = dante.IPAddress;
			MacAddress = dante.MacAddress;
			InputChannelName = dante.InputChannelName;
			OutputChannelName = dante.OutputChannelName;
			DeviceVersion = dante.DeviceVersion;
			CapableVersion = dante.CapableVersion;
			MicroBlazeVersion = dante.MicroBlazeVersion;
			LocationID = dante.LocationID;
		}

		public override bool Equals(object other)
		{
			if (!(other is CDante))
				return false;
			CDante o = (CDante)other;
			return _Dante.Name == o._Dante.Name
				&& _Dante.ID == o._Dante.ID
				&& ArrayEquals(_IPAddress, o._IPAddress)
				&& ArrayEquals(_MacAddress, o._MacAddress)
				&& ArrayEquals(_InputChannelName, o._InputChannelName)
				&& ArrayEquals(_OutputChannelName, o._OutputChannelName)
				&& _Dante.DeviceVersion == o._Dante.DeviceVersion
				&& _Dante.CapableVersion == o._Dante.CapableVersion
				&& _Dante.MicroBlazeVersion == o._Dante.MicroBlazeVersion
				&& _LocationID.Equals(o._LocationID);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return IsValidName(_Dante.Name)
				|| IsValidID(_Dante.ID)
				|| IsValidDeviceVersion(_Dante.DeviceVersion)
				|| IsValidCapableVersion(_Dante.CapableVersion)
				|| IsValidMicroBlazeVersion(_Dante.MicroBlazeVersion);
		}

		/// <summary>
		/// The fields in declaration order (strings as nested UTF-8 payloads, arrays as a 4-byte count
		/// and their elements), then the children and last the location as a nested payload.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Dante, 1);
			try
			{
				byte[] body = new byte[0];
				body = Append(body, C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_Dante.Name ?? "")));
				body = Append(body, BitConverter.GetBytes(_Dante.ID));
				body = Append(body, BitConverter.GetBytes((uint)_IPAddress.Length));
				foreach (uint item in _IPAddress)
					body = Append(body, BitConverter.GetBytes(item));
				body = Append(body, BitConverter.GetBytes((uint)_MacAddress.Length));
				foreach (ulong item in _MacAddress)
					body = Append(body, BitConverter.GetBytes(item));
				body = Append(body, BitConverter.GetBytes((uint)_InputChannelName.Length));
				foreach (string item in _InputChannelName)
					body = Append(body, C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(item ?? "")));
				body = Append(body, BitConverter.GetBytes((uint)_OutputChannelName.Length));
				foreach (string item in _OutputChannelName)
					body = Append(body, C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(item ?? "")));
				body = Append(body, C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_Dante.DeviceVersion ?? "")));
				body = Append(body, C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_Dante.CapableVersion ?? "")));
				body = Append(body, C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_Dante.MicroBlazeVersion ?? "")));
				C1Packet.SPayload locationpayload;
				_LocationID.GetPayloadData(out locationpayload);
				body = Append(body, C1Packet.PayloadToByteArray(locationpayload));
				payload.Payload = body;
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Reads what GetPayloadData writes. With isCopy the ID, the name and the location keep their
		/// values, as in the sibling classes.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool result = true;
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Dante)
			{
				try
				{
					uint index = 0;
					C1Packet.SPayload namepayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					if (!isCopy) Name = Encoding.UTF8.GetString(namepayload.Payload);
					if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					uint ipaddresscount = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					// Every element takes at least one byte of what is left.
					if (ipaddresscount > (uint)payload.Payload.Length - index)
						return false;
					uint[] ipaddressarray = new uint[ipaddresscount];
					for (uint i = 0; i < ipaddresscount; i++)
					{
						ipaddressarray[i] = BitConverter.ToUInt32(payload.Payload, (int)index);
						index += 4;
					}
					IPAddress = ipaddressarray;
					uint macaddresscount = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					// Every element takes at least one byte of what is left.
					if (macaddresscount > (uint)payload.Payload.Length - index)
						return false;
					ulong[] macaddressarray = new ulong[macaddresscount];
					for (uint i = 0; i < macaddresscount; i++)
					{
						macaddressarray[i] = BitConverter.ToUInt64(payload.Payload, (int)index);
						index += 8;
					}
					MacAddress = macaddressarray;
					uint inputchannelnamecount = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					// Every element takes at least one byte of what is left.
					if (inputchannelnamecount > (uint)payload.Payload.Length - index)
						return false;
					string[] inputchannelnamearray = new string[inputchannelnamecount];
					for (uint i = 0; i < inputchannelnamecount; i++)
					{
						inputchannelnamearray[i] = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
					}
					InputChannelName = inputchannelnamearray;
					uint outputchannelnamecount = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					// Every element takes at least one byte of what is left.
					if (outputchannelnamecount > (uint)payload.Payload.Length - index)
						return false;
					string[] outputchannelnamearray = new string[outputchannelnamecount];
					for (uint i = 0; i < outputchannelnamecount; i++)
					{
						outputchannelnamearray[i] = Encoding.UTF8.GetString(C1Packet.ByteArrayToPayload(payload.Payload, ref index).Payload);
					}
					OutputChannelName = outputchannelnamearray;
					C1Packet.SPayload deviceversionpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					DeviceVersion = Encoding.UTF8.GetString(deviceversionpayload.Payload);
					C1Packet.SPayload capableversionpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					CapableVersion = Encoding.UTF8.GetString(capableversionpayload.Payload);
					C1Packet.SPayload microblazeversionpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					MicroBlazeVersion = Encoding.UTF8.GetString(microblazeversionpayload.Payload);
					C1Packet.SPayload locationpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					if (!isCopy)
						LocationID.SetPayloadData(locationpayload, isCopy);
				}
				catch
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (addNode)
			{
				CIDNode node = new CIDNode();
				node.ObjectID = ID;
				node.Type = (ushort)Constants.EObjects.Dante;
				CIDNode[] temp = new CIDNode[nodes.Length + 1];
				nodes.CopyTo(temp, 0);
				temp[temp.Length - 1] = node;
				LocationID.VersionNumber = 1;
				LocationID.Count = (byte)temp.Length;
				LocationID.IDNode = temp;
				C1Packet.SPayload locationpayload;
				LocationID.GetPayloadData(out locationpayload);
				LocationID.TotalSize = locationpayload.Header.PayloadLength;
			}
		}

		public virtual object GetLocalObject(CLocationID locationid)
		{
			if (!IsOnPath(locationid))
				return null;
			return (locationid.Count > LocationID.Count) ? GetLocalObjectFromChild(locationid) : this;
		}

		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			if (!IsOnPath(locationid))
				return false;
			if (locationid.Count > LocationID.Count)
				return SetLocalObjectToChild(locationid, obj);
			if (!(obj is CDante))
				return false;
			SetValues((CDante)obj);
			return true;
		}

		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object localobj = GetLocalObject(locationid);
			object value = null;
			if (localobj == this)
			{
				switch (propertyid)
				{
					case 65536: value = Name; break;
					case 154: value = ID; break;
					case 80101: value = IPAddress; break;
					case 80102: value = MacAddress; break;
					case 80103: value = InputChannelName; break;
					case 80104: value = OutputChannelName; break;
					case 80105: value = DeviceVersion; break;
					case 80106: value = CapableVersion; break;
					case 80107: value = MicroBlazeVersion; break;
					default: break;
				}
			}
			return value;
		}

		/// <summary>
		/// True when the path names this object (or, for a child, the child took the value), whether
		/// or not the value was in range, as in the sibling classes.
		/// </summary>
		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			object localobj = GetLocalObject(locationid);
			if (localobj != this)
				return false;
			switch (propertyid)
			{
				case 65536: Name = Convert.ToString(value); break;
				case 154: ID = Convert.ToUInt32(value); break;
				case 80101: IPAddress = (uint[])value; break;
				case 80102: MacAddress = (ulong[])value; break;
				case 80103: InputChannelName = (string[])value; break;
				case 80104: OutputChannelName = (string[])value; break;
				case 80105: DeviceVersion = Convert.ToString(value); break;
				case 80106: CapableVersion = Convert.ToString(value); break;
				case 80107: MicroBlazeVersion = Convert.ToString(value); break;
				default: break;
			}
			return true;
		}

		public bool LocationIDEquals(CLocationID other)
		{
			return _LocationID.Equals(other);
		}

		protected bool IsValidName(string name)
		{
			return name != null && name.Length <= 64;
		}
		protected bool IsValidID(uint id)
		{
			return id >= ID_Min && id <= ID_Max;
		}
		protected bool IsValidDeviceVersion(string deviceversion)
		{
			return deviceversion != null && deviceversion.Length <= 64;
		}
		protected bool IsValidCapableVersion(string capableversion)
		{
			return capableversion != null && capableversion.Length <= 64;
		}
		protected bool IsValidMicroBlazeVersion(string microblazeversion)
		{
			return microblazeversion != null && microblazeversion.Length <= 64;
		}

		// True when this object's own path is a prefix of locationid.
		private bool IsOnPath(CLocationID locationid)
		{
			if (LocationID.Count > locationid.Count)
				return false;
			for (int i = 0; i < LocationID.Count; i++)
			{
				if (!LocationID.IDNode[i].Equals(locationid.IDNode[i]))
					return false;
			}
			return true;
		}

		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			return null;
		}

		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			return false;
		}

		private static bool ArrayEquals<T>(T[] a, T[] b)
		{
			if (a.Length != b.Length)
				return false;
			for (int i = 0; i < a.Length; i++)
			{
				if (!Equals(a[i], b[i]))
					return false;
			}
			return true;
		}

		private static byte[] Append(byte[] body, byte[] bytes)
		{
			byte[] result = new byte[body.Length + bytes.Length];
			body.CopyTo(result, 0);
			bytes.CopyTo(result, body.Length);
			return result;
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(name));
		}
	}
}
