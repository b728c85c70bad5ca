using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol
{
	/// <summary>
	/// Automatic gain control of an input: the level it steers to (Target), the level it starts at
	/// (Threshold), how fast it reacts (Attack) and the gain it may add. Property numbers are those
	/// of the version-3 namesake.
	/// </summary>
	public class CAutomaticGainControl : IAutomaticGainControl, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SAutomaticGainControl
		{
			public float Threshold;
			public float Target;
			public ushort Attack;
			public uint ID;
			public byte Enable;
			public float Gain;
		}
		private SAutomaticGainControl _AutomaticGainControl = new SAutomaticGainControl();
		private CLocationID _LocationID = new CLocationID();

		public CAutomaticGainControl()
		{
			SetDefaultValues();
		}

		public CAutomaticGainControl(CAutomaticGainControl automaticgaincontrol) : this()
		{
			SetValues(automaticgaincontrol);
		}

		public float Threshold
		{
			get { return _AutomaticGainControl.Threshold; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidThreshold(value))
				{
					_AutomaticGainControl.Threshold = value;
					OnPropertyChanged("Threshold");
				}
			}
		}
		public float Target
		{
			get { return _AutomaticGainControl.Target; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidTarget(value))
				{
					_AutomaticGainControl.Target = value;
					OnPropertyChanged("Target");
				}
			}
		}
		public ushort Attack
		{
			get { return _AutomaticGainControl.Attack; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidAttack(value))
				{
					_AutomaticGainControl.Attack = value;
					OnPropertyChanged("Attack");
				}
			}
		}
		public uint ID
		{
			get { return _AutomaticGainControl.ID; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidID(value))
				{
					_AutomaticGainControl.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}
		public byte Enable
		{
			get { return _AutomaticGainControl.Enable; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidEnable(value))
				{
					_AutomaticGainControl.Enable = value;
					OnPropertyChanged("Enable");
				}
			}
		}
		public float Gain
		{
			get { return _AutomaticGainControl.Gain; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidGain(value))
				{
					_AutomaticGainControl.Gain = value;
					OnPropertyChanged("Gain");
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

		public static float Threshold_Max { get { return float.MaxValue; } }
		public static float Threshold_Min { get { return float.MinValue; } }
		public static float Threshold_Default { get { return -20f; } }
		public static uint Threshold_PropertyID { get { return 65573; } }
		public static float Target_Max { get { return float.MaxValue; } }
		public static float Target_Min { get { return float.MinValue; } }
		public static float Target_Default { get { return -10f; } }
		public static uint Target_PropertyID { get { return 80017; } }
		public static ushort Attack_Max { get { return 65535; } }
		public static ushort Attack_Min { get { return 0; } }
		public static ushort Attack_Default { get { return 0; } }
		public static uint Attack_PropertyID { get { return 7; } }
		public static uint ID_Max { get { return 0xFFFFFF00; } }
		public static uint ID_Min { get { return 0; } }
		public static uint ID_Default { get { return 0; } }
		public static uint ID_PropertyID { get { return 154; } }
		public static byte Enable_Max { get { return 1; } }
		public static byte Enable_Min { get { return 0; } }
		public static byte Enable_Default { get { return 0; } }
		public static uint Enable_PropertyID { get { return 65571; } }
		public static float Gain_Max { get { return float.MaxValue; } }
		public static float Gain_Min { get { return float.MinValue; } }
		public static float Gain_Default { get { return 0f; } }
		public static uint Gain_PropertyID { get { return 65584; } }

		public virtual void SetDefaultValues()
		{
			Threshold = Threshold_Default;
			Target = Target_Default;
			Attack = Attack_Default;
			ID = ID_Default;
			Enable = Enable_Default;
			Gain = Gain_Default;
			LocationID.SetDefaultValues();
		}

		public void SetValues(CAutomaticGainControl automaticgaincontrol)
		{
			Threshold = automaticgaincontrol.Threshold;
			Target = automaticgaincontrol.Target;
			Attack = automaticgaincontrol.Attack;
			ID = automaticgaincontrol.ID;
			Enable = automaticgaincontrol.Enable;
			Gain = automaticgaincontrol.Gain;
			LocationID = automaticgaincontrol.LocationID;
		}

		public override bool Equals(object other)
		{
			if (!(other is CAutomaticGainControl))
				return false;
			CAutomaticGainControl o = (CAutomaticGainControl)other;
			return _AutomaticGainControl.Threshold == o._AutomaticGainControl.Threshold
				&& _AutomaticGainControl.Target == o._AutomaticGainControl.Target
				&& _AutomaticGainControl.Attack == o._AutomaticGainControl.Attack
				&& _AutomaticGainControl.ID == o._AutomaticGainControl.ID
				&& _AutomaticGainControl.Enable == o._AutomaticGainControl.Enable
				&& _AutomaticGainControl.Gain == o._AutomaticGainControl.Gain
				&& _LocationID.Equals(o._LocationID);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return IsValidThreshold(_AutomaticGainControl.Threshold)
				|| IsValidTarget(_AutomaticGainControl.Target)
				|| IsValidAttack(_AutomaticGainControl.Attack)
				|| IsValidID(_AutomaticGainControl.ID)
				|| IsValidEnable(_AutomaticGainControl.Enable)
				|| IsValidGain(_AutomaticGainControl.Gain);
		}

		/// <summary>
		/// The fields in declaration order (strings as nested UTF-8 payloads, arrays as a 4-byte count
		/// and their elements), then the children and last the location as a nested payload.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.AutomaticGainControl, 1);
			try
			{
				byte[] body = new byte[0];
				body = Append(body, BitConverter.GetBytes(_AutomaticGainControl.Threshold));
				body = Append(body, BitConverter.GetBytes(_AutomaticGainControl.Target));
				body = Append(body, BitConverter.GetBytes(_AutomaticGainControl.Attack));
				body = Append(body, BitConverter.GetBytes(_AutomaticGainControl.ID));
				body = Append(body, new byte[] { _AutomaticGainControl.Enable });
				body = Append(body, BitConverter.GetBytes(_AutomaticGainControl.Gain));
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
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.AutomaticGainControl)
			{
				try
				{
					uint index = 0;
					Threshold = BitConverter.ToSingle(payload.Payload, (int)index);
					index += 4;
					Target = BitConverter.ToSingle(payload.Payload, (int)index);
					index += 4;
					Attack = BitConverter.ToUInt16(payload.Payload, (int)index);
					index += 2;
					if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					Enable = payload.Payload[index];
					index += 1;
					Gain = BitConverter.ToSingle(payload.Payload, (int)index);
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
				node.Type = (ushort)Constants.EObjects.AutomaticGainControl;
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
			if (!(obj is CAutomaticGainControl))
				return false;
			SetValues((CAutomaticGainControl)obj);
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
					case 65573: value = Threshold; break;
					case 80017: value = Target; break;
					case 7: value = Attack; break;
					case 154: value = ID; break;
					case 65571: value = Enable; break;
					case 65584: value = Gain; break;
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
				case 65573: Threshold = Convert.ToSingle(value); break;
				case 80017: Target = Convert.ToSingle(value); break;
				case 7: Attack = Convert.ToUInt16(value); break;
				case 154: ID = Convert.ToUInt32(value); break;
				case 65571: Enable = Convert.ToByte(value); break;
				case 65584: Gain = Convert.ToSingle(value); break;
				default: break;
			}
			return true;
		}

		public bool LocationIDEquals(CLocationID other)
		{
			return _LocationID.Equals(other);
		}

		protected bool IsValidThreshold(float threshold)
		{
			return threshold >= Threshold_Min && threshold <= Threshold_Max;
		}
		protected bool IsValidTarget(float target)
		{
			return target >= Target_Min && target <= Target_Max;
		}
		protected bool IsValidAttack(ushort attack)
		{
			return attack >= Attack_Min && attack <= Attack_Max;
		}
		protected bool IsValidID(uint id)
		{
			return id >= ID_Min && id <= ID_Max;
		}
		protected bool IsValidEnable(byte enable)
		{
			return enable >= Enable_Min && enable <= Enable_Max;
		}
		protected bool IsValidGain(float gain)
		{
			return gain >= Gain_Min && gain <= Gain_Max;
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
