using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol
{
	/// <summary>
	/// Output limiter of a power amplifier: an enable flag and the threshold it limits at. Property
	/// numbers are those of the version-3 namesake.
	/// </summary>
	public class CLimiter : ILimiter, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SLimiter
		{
			public uint ID;
			public byte Enable;
			public float Threshold;
		}
		private SLimiter _Limiter = new SLimiter();
		private CLocationID _LocationID = new CLocationID();

		public CLimiter()
		{
			SetDefaultValues();
		}

		public CLimiter(CLimiter limiter) : this()
		{
			SetValues(limiter);
		}

		public uint ID
		{
			get { return _Limiter.ID; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidID(value))
				{
					_Limiter.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}
		public byte Enable
		{
			get { return _Limiter.Enable; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidEnable(value))
				{
					_Limiter.Enable = value;
					OnPropertyChanged("Enable");
				}
			}
		}
		public float Threshold
		{
			get { return _Limiter.Threshold; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidThreshold(value))
				{
					_Limiter.Threshold = value;
					OnPropertyChanged("Threshold");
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

		public static uint ID_Max { get { return 0xFFFFFF00; } }
		public static uint ID_Min { get { return 0; } }
		public static uint ID_Default { get { return 0; } }
		public static uint ID_PropertyID { get { return 154; } }
		public static byte Enable_Max { get { return 1; } }
		public static byte Enable_Min { get { return 0; } }
		public static byte Enable_Default { get { return 0; } }
		public static uint Enable_PropertyID { get { return 65571; } }
		public static float Threshold_Max { get { return float.MaxValue; } }
		public static float Threshold_Min { get { return float.MinValue; } }
		public static float Threshold_Default { get { return 0f; } }
		public static uint Threshold_PropertyID { get { return 65573; } }

		public virtual void SetDefaultValues()
		{
			ID = ID_Default;
			Enable = Enable_Default;
			Threshold = Threshold_Default;
			LocationID.SetDefaultValues();
		}

		public void SetValues(CLimiter limiter)
		{
			ID = limiter.ID;
			Enable = limiter.Enable;
			Threshold = limiter.Threshold;
			LocationID = limiter.LocationID;
		}

		public override bool Equals(object other)
		{
			if (!(other is CLimiter))
				return false;
			CLimiter o = (CLimiter)other;
			return _Limiter.ID == o._Limiter.ID
				&& _Limiter.Enable == o._Limiter.Enable
				&& _Limiter.Threshold == o._Limiter.Threshold
				&& _LocationID.Equals(o._LocationID);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return IsValidID(_Limiter.ID)
				|| IsValidEnable(_Limiter.Enable)
				|| IsValidThreshold(_Limiter.Threshold);
		}

		/// <summary>
		/// The fields in declaration order (strings as nested UTF-8 payloads, arrays as a 4-byte count
		/// and their elements), then the children and last the location as a nested payload.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Limiter, 1);
			try
			{
				byte[] body = new byte[0];
				body = Append(body, BitConverter.GetBytes(_Limiter.ID));
				body = Append(body, new byte[] { _Limiter.Enable });
				body = Append(body, BitConverter.GetBytes(_Limiter.Threshold));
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
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Limiter)
			{
				try
				{
					uint index = 0;
					if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					Enable = payload.Payload[index];
					index += 1;
					Threshold = BitConverter.ToSingle(payload.Payload, (int)index);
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
				node.ObjectID = ID;
				node.Type = (ushort)Constants.EObjects.Limiter;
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
			if (!(obj is CLimiter))
				return false;
			SetValues((CLimiter)obj);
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
					case 154: value = ID; break;
					case 65571: value = Enable; break;
					case 65573: value = Threshold; break;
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
				case 154: ID = Convert.ToUInt32(value); break;
				case 65571: Enable = Convert.ToByte(value); break;
				case 65573: Threshold = Convert.ToSingle(value); break;
				default: break;
			}
			return true;
		}

		public bool LocationIDEquals(CLocationID other)
		{
			return _LocationID.Equals(other);
		}

		protected bool IsValidID(uint id)
		{
			return id >= ID_Min && id <= ID_Max;
		}
		protected bool IsValidEnable(byte enable)
		{
			return enable >= Enable_Min && enable <= Enable_Max;
		}
		protected bool IsValidThreshold(float threshold)
		{
			return threshold >= Threshold_Min && threshold <= Threshold_Max;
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
