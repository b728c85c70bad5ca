using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol
{
	/// <summary>
	/// A channel of the kernel shared between rooms: its name, its number and the physical room that
	/// holds it. Property numbers are those of the version-3 namesake (the name as a channel's).
	/// </summary>
	public class CKernelRoomChannel : IKernelRoomChannel, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SKernelRoomChannel
		{
			public string Name;
			public uint KernelRoomChannelID;
			public uint PhysRoomID;
		}
		private SKernelRoomChannel _KernelRoomChannel = new SKernelRoomChannel();
		private CLocationID _LocationID = new CLocationID();

		public CKernelRoomChannel()
		{
			SetDefaultValues();
		}

		public CKernelRoomChannel(CKernelRoomChannel kernelroomchannel) : this()
		{
			SetValues(kernelroomchannel);
		}

		public string Name
		{
			get { return _KernelRoomChannel.Name; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidName(value))
				{
					_KernelRoomChannel.Name = value;
					OnPropertyChanged("Name");
				}
			}
		}
		public uint KernelRoomChannelID
		{
			get { return _KernelRoomChannel.KernelRoomChannelID; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidKernelRoomChannelID(value))
				{
					_KernelRoomChannel.KernelRoomChannelID = value;
					OnPropertyChanged("KernelRoomChannelID");
				}
			}
		}
		public uint PhysRoomID
		{
			get { return _KernelRoomChannel.PhysRoomID; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidPhysRoomID(value))
				{
					_KernelRoomChannel.PhysRoomID = value;
					OnPropertyChanged("PhysRoomID");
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
		public static uint KernelRoomChannelID_Max { get { return 0xFFFFFF00; } }
		public static uint KernelRoomChannelID_Min { get { return 0; } }
		public static uint KernelRoomChannelID_Default { get { return 0; } }
		public static uint KernelRoomChannelID_PropertyID { get { return 80016; } }
		public static uint PhysRoomID_Max { get { return 0xFFFFFF00; } }
		public static uint PhysRoomID_Min { get { return 0; } }
		public static uint PhysRoomID_Default { get { return 0; } }
		public static uint PhysRoomID_PropertyID { get { return 65790; } }

		public virtual void SetDefaultValues()
		{
			_KernelRoomChannel.Name = Name_Default;
			KernelRoomChannelID = KernelRoomChannelID_Default;
			PhysRoomID = PhysRoomID_Default;
			LocationID.SetDefaultValues();
		}

		public void SetValues(CKernelRoomChannel kernelroomchannel)
		{
			Name = kernelroomchannel.Name;
			KernelRoomChannelID = kernelroomchannel.KernelRoomChannelID;
			PhysRoomID = kernelroomchannel.PhysRoomID;
			LocationID = kernelroomchannel.LocationID;
		}

		public override bool Equals(object other)
		{
			if (!(other is CKernelRoomChannel))
				return false;
			CKernelRoomChannel o = (CKernelRoomChannel)other;
			return _KernelRoomChannel.Name == o._KernelRoomChannel.Name
				&& _KernelRoomChannel.KernelRoomChannelID == o._KernelRoomChannel.KernelRoomChannelID
				&& _KernelRoomChannel.PhysRoomID == o._KernelRoomChannel.PhysRoomID
				&& _LocationID.Equals(o._LocationID);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return IsValidName(_KernelRoomChannel.Name)
				|| IsValidKernelRoomChannelID(_KernelRoomChannel.KernelRoomChannelID)
				|| IsValidPhysRoomID(_KernelRoomChannel.PhysRoomID);
		}

		/// <summary>
		/// The fields in declaration order (strings as nested UTF-8 payloads, arrays as a 4-byte count
		/// and their elements), then the children and last the location as a nested payload.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.KernelRoomChannel, 1);
			try
			{
				byte[] body = new byte[0];
				body = Append(body, C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_KernelRoomChannel.Name ?? "")));
				body = Append(body, BitConverter.GetBytes(_KernelRoomChannel.KernelRoomChannelID));
				body = Append(body, BitConverter.GetBytes(_KernelRoomChannel.PhysRoomID));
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
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.KernelRoomChannel)
			{
				try
				{
					uint index = 0;
					C1Packet.SPayload namepayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					if (!isCopy) Name = Encoding.UTF8.GetString(namepayload.Payload);
					KernelRoomChannelID = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					PhysRoomID = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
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
				node.ObjectID = KernelRoomChannelID;
				node.Type = (ushort)Constants.EObjects.KernelRoomChannel;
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
			if (!(obj is CKernelRoomChannel))
				return false;
			SetValues((CKernelRoomChannel)obj);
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
					case 80016: value = KernelRoomChannelID; break;
					case 65790: value = PhysRoomID; break;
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
				case 80016: KernelRoomChannelID = Convert.ToUInt32(value); break;
				case 65790: PhysRoomID = Convert.ToUInt32(value); break;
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
		protected bool IsValidKernelRoomChannelID(uint kernelroomchannelid)
		{
			return kernelroomchannelid >= KernelRoomChannelID_Min && kernelroomchannelid <= KernelRoomChannelID_Max;
		}
		protected bool IsValidPhysRoomID(uint physroomid)
		{
			return physroomid >= PhysRoomID_Min && physroomid <= PhysRoomID_Max;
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
