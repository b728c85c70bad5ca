using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol
{
	/// <summary>
	/// Noise cancellation of a microphone or receive channel: a level and an enable flag. No file
	/// gives the level's property number; 80100 follows on after the numbers the other versions add.
	/// </summary>
	public class CNoiseCancellation : INoiseCancellation, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SNoiseCancellation
		{
			public byte NoiseCancellationLevel;
			public uint ID;
			public byte Enable;
		}
		private SNoiseCancellation _NoiseCancellation = new SNoiseCancellation();
		private CLocationID _LocationID = new CLocationID();

		public CNoiseCancellation()
		{
			SetDefaultValues();
		}

		public CNoiseCancellation(CNoiseCancellation noisecancellation) : this()
		{
			SetValues(noisecancellation);
		}

		public byte NoiseCancellationLevel
		{
			get { return _NoiseCancellation.NoiseCancellationLevel; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidNoiseCancellationLevel(value))
				{
					_NoiseCancellation.NoiseCancellationLevel = value;
					OnPropertyChanged("NoiseCancellationLevel");
				}
			}
		}
		public uint ID
		{
			get { return _NoiseCancellation.ID; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidID(value))
				{
					_NoiseCancellation.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}
		public byte Enable
		{
			get { return _NoiseCancellation.Enable; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidEnable(value))
				{
					_NoiseCancellation.Enable = value;
					OnPropertyChanged("Enable");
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

		public static byte NoiseCancellationLevel_Max { get { return 255; } }
		public static byte NoiseCancellationLevel_Min { get { return 0; } }
		public static byte NoiseCancellationLevel_Default { get { return 0; } }
		public static uint NoiseCancellationLevel_PropertyID { get { return 80100; } }
		public static uint ID_Max { get { return 0xFFFFFF00; } }
		public static uint ID_Min { get { return 0; } }
		public static uint ID_Default { get { return 0; } }
		public static uint ID_PropertyID { get { return 154; } }
		public static byte Enable_Max { get { return 1; } }
		public static byte Enable_Min { get { return 0; } }
		public static byte Enable_Default { get { return 0; } }
		public static uint Enable_PropertyID { get { return 65618; } }

		public virtual void SetDefaultValues()
		{
			NoiseCancellationLevel = NoiseCancellationLevel_Default;
			ID = ID_Default;
			Enable = Enable_Default;
			LocationID.SetDefaultValues();
		}

		public void SetValues(CNoiseCancellation noisecancellation)
		{
			NoiseCancellationLevel = noisecancellation.NoiseCancellationLevel;
			ID = noisecancellation.ID;
			Enable = noisecancellation.Enable;
			LocationID = new CLocationID(noisecancellation.LocationID);
		}

		public override bool Equals(object other)
		{
			if (!(other is CNoiseCancellation))
				return false;
			CNoiseCancellation o = (CNoiseCancellation)other;
			return _NoiseCancellation.NoiseCancellationLevel == o._NoiseCancellation.NoiseCancellationLevel
				&& _NoiseCancellation.ID == o._NoiseCancellation.ID
				&& _NoiseCancellation.Enable == o._NoiseCancellation.Enable
				&& _LocationID.Equals(o._LocationID);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return IsValidNoiseCancellationLevel(_NoiseCancellation.NoiseCancellationLevel)
				|| IsValidID(_NoiseCancellation.ID)
				|| IsValidEnable(_NoiseCancellation.Enable);
		}

		/// <summary>
		/// The fields in declaration order (strings as nested UTF-8 payloads, arrays as a 4-byte count
		/// and their elements), then the children and last the location as a nested payload.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.NoiseCancellation, 1);
			try
			{
				byte[] body = new byte[0];
				body = Append(body, new byte[] { _NoiseCancellation.NoiseCancellationLevel });
				body = Append(body, BitConverter.GetBytes(_NoiseCancellation.ID));
				body = Append(body, new byte[] { _NoiseCancellation.Enable });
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
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.NoiseCancellation)
			{
				try
				{
					uint index = 0;
					NoiseCancellationLevel = payload.Payload[index];
					index += 1;
					if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					Enable = payload.Payload[index];
					index += 1;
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
				node.Type = (ushort)Constants.EObjects.NoiseCancellation;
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
			if (!(obj is CNoiseCancellation))
				return false;
			SetValues((CNoiseCancellation)obj);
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
					case 80100: value = NoiseCancellationLevel; break;
					case 154: value = ID; break;
					case 65618: value = Enable; break;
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
				case 80100: NoiseCancellationLevel = Convert.ToByte(value); break;
				case 154: ID = Convert.ToUInt32(value); break;
				case 65618: Enable = Convert.ToByte(value); break;
				default: break;
			}
			return true;
		}

		public bool LocationIDEquals(CLocationID other)
		{
			return _LocationID.Equals(other);
		}

		protected bool IsValidNoiseCancellationLevel(byte noisecancellationlevel)
		{
			return noisecancellationlevel >= NoiseCancellationLevel_Min && noisecancellationlevel <= NoiseCancellationLevel_Max;
		}
		protected bool IsValidID(uint id)
		{
			return id >= ID_Min && id <= ID_Max;
		}
		protected bool IsValidEnable(byte enable)
		{
			return enable >= Enable_Min && enable <= Enable_Max;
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
