using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol
{
	/// <summary>
	/// Noise gate of a power amplifier: mode, timer, filter and threshold. Property numbers are those
	/// of the version-3 namesake.
	/// </summary>
	public class CNoiseGate : INoiseGate, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SNoiseGate
		{
			public byte NoiseGateMode;
			public byte NoiseGateTimer;
			public byte NoiseGateFilter;
			public uint ID;
			public byte Enable;
			public float Threshold;
		}
		private SNoiseGate _NoiseGate = new SNoiseGate();
		private CLocationID _LocationID = new CLocationID();

		public CNoiseGate()
		{
			SetDefaultValues();
		}

		public CNoiseGate(CNoiseGate noisegate) : this()
		{
			SetValues(noisegate);
		}

		public byte NoiseGateMode
		{
			get { return _NoiseGate.NoiseGateMode; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidNoiseGateMode(value))
				{
					_NoiseGate.NoiseGateMode = value;
					OnPropertyChanged("NoiseGateMode");
				}
			}
		}
		public byte NoiseGateTimer
		{
			get { return _NoiseGate.NoiseGateTimer; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidNoiseGateTimer(value))
				{
					_NoiseGate.NoiseGateTimer = value;
					OnPropertyChanged("NoiseGateTimer");
				}
			}
		}
		public byte NoiseGateFilter
		{
			get { return _NoiseGate.NoiseGateFilter; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidNoiseGateFilter(value))
				{
					_NoiseGate.NoiseGateFilter = value;
					OnPropertyChanged("NoiseGateFilter");
				}
			}
		}
		public uint ID
		{
			get { return _NoiseGate.ID; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidID(value))
				{
					_NoiseGate.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}
		public byte Enable
		{
			get { return _NoiseGate.Enable; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidEnable(value))
				{
					_NoiseGate.Enable = value;
					OnPropertyChanged("Enable");
				}
			}
		}
		public float Threshold
		{
			get { return _NoiseGate.Threshold; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidThreshold(value))
				{
					_NoiseGate.Threshold = value;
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

		public static byte NoiseGateMode_Max { get { return 255; } }
		public static byte NoiseGateMode_Min { get { return 0; } }
		public static byte NoiseGateMode_Default { get { return 0; } }
		public static uint NoiseGateMode_PropertyID { get { return 89; } }
		public static byte NoiseGateTimer_Max { get { return 255; } }
		public static byte NoiseGateTimer_Min { get { return 0; } }
		public static byte NoiseGateTimer_Default { get { return 0; } }
		public static uint NoiseGateTimer_PropertyID { get { return 90; } }
		public static byte NoiseGateFilter_Max { get { return 255; } }
		public static byte NoiseGateFilter_Min { get { return 0; } }
		public static byte NoiseGateFilter_Default { get { return 0; } }
		public static uint NoiseGateFilter_PropertyID { get { return 91; } }
		public static uint ID_Max { get { return 0xFFFFFF00; } }
		public static uint ID_Min { get { return 0; } }
		public static uint ID_Default { get { return 0; } }
		public static uint ID_PropertyID { get { return 154; } }
		public static byte Enable_Max { get { return 1; } }
		public static byte Enable_Min { get { return 0; } }
		public static byte Enable_Default { get { return 0; } }
		public static uint Enable_PropertyID { get { return 65618; } }
		public static float Threshold_Max { get { return float.MaxValue; } }
		public static float Threshold_Min { get { return float.MinValue; } }
		public static float Threshold_Default { get { return 0f; } }
		public static uint Threshold_PropertyID { get { return 65619; } }

		public virtual void SetDefaultValues()
		{
			NoiseGateMode = NoiseGateMode_Default;
			NoiseGateTimer = NoiseGateTimer_Default;
			NoiseGateFilter = NoiseGateFilter_Default;
			ID = ID_Default;
			Enable = Enable_Default;
			Threshold = Threshold_Default;
			LocationID.SetDefaultValues();
		}

		public void SetValues(CNoiseGate noisegate)
		{
			NoiseGateMode = noisegate.NoiseGateMode;
			NoiseGateTimer = noisegate.NoiseGateTimer;
			NoiseGateFilter = noisegate.NoiseGateFilter;
			ID = noisegate.ID;
			Enable = noisegate.Enable;
			Threshold = noisegate.Threshold;
			LocationID = noisegate.LocationID;
		}

		public override bool Equals(object other)
		{
			if (!(other is CNoiseGate))
				return false;
			CNoiseGate o = (CNoiseGate)other;
			return _NoiseGate.NoiseGateMode == o._NoiseGate.NoiseGateMode
				&& _NoiseGate.NoiseGateTimer == o._NoiseGate.NoiseGateTimer
				&& _NoiseGate.NoiseGateFilter == o._NoiseGate.NoiseGateFilter
				&& _NoiseGate.ID == o._NoiseGate.ID
				&& _NoiseGate.Enable == o._NoiseGate.Enable
				&& _NoiseGate.Threshold == o._NoiseGate.Threshold
				&& _LocationID.Equals(o._LocationID);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return IsValidNoiseGateMode(_NoiseGate.NoiseGateMode)
				|| IsValidNoiseGateTimer(_NoiseGate.NoiseGateTimer)
				|| IsValidNoiseGateFilter(_NoiseGate.NoiseGateFilter)
				|| IsValidID(_NoiseGate.ID)
				|| IsValidEnable(_NoiseGate.Enable)
				|| IsValidThreshold(_NoiseGate.Threshold);
		}

		/// <summary>
		/// The fields in declaration order (strings as nested UTF-8 payloads, arrays as a 4-byte count
		/// and their elements), then the children and last the location as a nested payload.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.NoiseGate, 1);
			try
			{
				byte[] body = new byte[0];
				body = Append(body, new byte[] { _NoiseGate.NoiseGateMode });
				body = Append(body, new byte[] { _NoiseGate.NoiseGateTimer });
				body = Append(body, new byte[] { _NoiseGate.NoiseGateFilter });
				body = Append(body, BitConverter.GetBytes(_NoiseGate.ID));
				body = Append(body, new byte[] { _NoiseGate.Enable });
				body = Append(body, BitConverter.GetBytes(_NoiseGate.Threshold));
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
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.NoiseGate)
			{
				try
				{
					uint index = 0;
					NoiseGateMode = payload.Payload[index];
					index += 1;
					NoiseGateTimer = payload.Payload[index];
					index += 1;
					NoiseGateFilter = payload.Payload[index];
					index += 1;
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
				node.Type = (ushort)Constants.EObjects.NoiseGate;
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
			if (!(obj is CNoiseGate))
				return false;
			SetValues((CNoiseGate)obj);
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
					case 89: value = NoiseGateMode; break;
					case 90: value = NoiseGateTimer; break;
					case 91: value = NoiseGateFilter; break;
					case 154: value = ID; break;
					case 65618: value = Enable; break;
					case 65619: value = Threshold; break;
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
				case 89: NoiseGateMode = Convert.ToByte(value); break;
				case 90: NoiseGateTimer = Convert.ToByte(value); break;
				case 91: NoiseGateFilter = Convert.ToByte(value); break;
				case 154: ID = Convert.ToUInt32(value); break;
				case 65618: Enable = Convert.ToByte(value); break;
				case 65619: Threshold = Convert.ToSingle(value); break;
				default: break;
			}
			return true;
		}

		public bool LocationIDEquals(CLocationID other)
		{
			return _LocationID.Equals(other);
		}

		protected bool IsValidNoiseGateMode(byte noisegatemode)
		{
			return noisegatemode >= NoiseGateMode_Min && noisegatemode <= NoiseGateMode_Max;
		}
		protected bool IsValidNoiseGateTimer(byte noisegatetimer)
		{
			return noisegatetimer >= NoiseGateTimer_Min && noisegatetimer <= NoiseGateTimer_Max;
		}
		protected bool IsValidNoiseGateFilter(byte noisegatefilter)
		{
			return noisegatefilter >= NoiseGateFilter_Min && noisegatefilter <= NoiseGateFilter_Max;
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
