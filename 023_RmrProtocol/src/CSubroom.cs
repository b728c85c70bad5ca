using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol
{
	/// <summary>
	/// A part of a physical room with its own audio configurations and presets. No file gives these
	/// property numbers (the name and ID take the channel's); the rest are numbered on from 80111.
	/// </summary>
	public class CSubroom : ISubroom, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SSubroom
		{
			public string Name;
			public uint ID;
			public float Top;
			public float Right;
			public float Bottom;
			public float Left;
			public uint NextAudioConfigID;
			public uint NextPresetID;
			public bool IsBaseSubroom;
		}
		private SSubroom _Subroom = new SSubroom();
		private CAudioConfiguration[] _AudioConfigurations;
		private CPreset[] _Presets;
		private CLocationID _LocationID = new CLocationID();

		public CSubroom()
		{
			_AudioConfigurations = new CAudioConfiguration[0];
			_Presets = new CPreset[0];
			SetDefaultValues();
		}

		public CSubroom(CSubroom subroom) : this()
		{
			SetValues(subroom);
		}

		public string Name
		{
			get { return _Subroom.Name; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidName(value))
				{
					_Subroom.Name = value;
					OnPropertyChanged("Name");
				}
			}
		}
		public uint ID
		{
			get { return _Subroom.ID; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidID(value))
				{
					_Subroom.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}
		public float Top
		{
			get { return _Subroom.Top; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidTop(value))
				{
					_Subroom.Top = value;
					OnPropertyChanged("Top");
				}
			}
		}
		public float Right
		{
			get { return _Subroom.Right; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidRight(value))
				{
					_Subroom.Right = value;
					OnPropertyChanged("Right");
				}
			}
		}
		public float Bottom
		{
			get { return _Subroom.Bottom; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidBottom(value))
				{
					_Subroom.Bottom = value;
					OnPropertyChanged("Bottom");
				}
			}
		}
		public float Left
		{
			get { return _Subroom.Left; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidLeft(value))
				{
					_Subroom.Left = value;
					OnPropertyChanged("Left");
				}
			}
		}
		public uint NextAudioConfigID
		{
			get { return _Subroom.NextAudioConfigID; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidNextAudioConfigID(value))
				{
					_Subroom.NextAudioConfigID = value;
					OnPropertyChanged("NextAudioConfigID");
				}
			}
		}
		public uint NextPresetID
		{
			get { return _Subroom.NextPresetID; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidNextPresetID(value))
				{
					_Subroom.NextPresetID = value;
					OnPropertyChanged("NextPresetID");
				}
			}
		}
		public bool IsBaseSubroom
		{
			get { return _Subroom.IsBaseSubroom; }
			set
			{
				// A value out of range is dropped and the old one kept.
				if (IsValidIsBaseSubroom(value))
				{
					_Subroom.IsBaseSubroom = value;
					OnPropertyChanged("IsBaseSubroom");
				}
			}
		}
		public CAudioConfiguration[] AudioConfigurations
		{
			get { return _AudioConfigurations; }
			set { _AudioConfigurations = value; }
		}
		public CPreset[] Presets
		{
			get { return _Presets; }
			set { _Presets = value; }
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
		public static float Top_Max { get { return float.MaxValue; } }
		public static float Top_Min { get { return float.MinValue; } }
		public static float Top_Default { get { return 0f; } }
		public static uint Top_PropertyID { get { return 80111; } }
		public static float Right_Max { get { return float.MaxValue; } }
		public static float Right_Min { get { return float.MinValue; } }
		public static float Right_Default { get { return 0f; } }
		public static uint Right_PropertyID { get { return 80112; } }
		public static float Bottom_Max { get { return float.MaxValue; } }
		public static float Bottom_Min { get { return float.MinValue; } }
		public static float Bottom_Default { get { return 0f; } }
		public static uint Bottom_PropertyID { get { return 80113; } }
		public static float Left_Max { get { return float.MaxValue; } }
		public static float Left_Min { get { return float.MinValue; } }
		public static float Left_Default { get { return 0f; } }
		public static uint Left_PropertyID { get { return 80114; } }
		public static uint NextAudioConfigID_Max { get { return 0xFFFFFF00; } }
		public static uint NextAudioConfigID_Min { get { return 0; } }
		public static uint NextAudioConfigID_Default { get { return 0; } }
		public static uint NextAudioConfigID_PropertyID { get { return 80115; } }
		public static uint NextPresetID_Max { get { return 0xFFFFFF00; } }
		public static uint NextPresetID_Min { get { return 0; } }
		public static uint NextPresetID_Default { get { return 0; } }
		public static uint NextPresetID_PropertyID { get { return 80116; } }
		public static bool IsBaseSubroom_Default { get { return false; } }
		public static uint IsBaseSubroom_PropertyID { get { return 80117; } }

		public virtual void SetDefaultValues()
		{
			_Subroom.Name = Name_Default;
			ID = ID_Default;
			Top = Top_Default;
			Right = Right_Default;
			Bottom = Bottom_Default;
			Left = Left_Default;
			NextAudioConfigID = NextAudioConfigID_Default;
			NextPresetID = NextPresetID_Default;
			IsBaseSubroom = IsBaseSubroom_Default;
			_AudioConfigurations = new CAudioConfiguration[0];
			_Presets = new CPreset[0];
			LocationID.SetDefaultValues();
		}

		public void SetValues(CSubroom subroom)
		{
			Name = subroom.Name;
			ID = subroom.ID;
			Top = subroom.Top;
			Right = subroom.Right;
			Bottom = subroom.Bottom;
			Left = subroom.Left;
			NextAudioConfigID = subroom.NextAudioConfigID;
			NextPresetID = subroom.NextPresetID;
			IsBaseSubroom = subroom.IsBaseSubroom;
			AudioConfigurations = subroom.AudioConfigurations;
			Presets = subroom.Presets;
			LocationID = subroom.LocationID;
		}

		public override bool Equals(object other)
		{
			if (!(other is CSubroom))
				return false;
			CSubroom o = (CSubroom)other;
			return _Subroom.Name == o._Subroom.Name
				&& _Subroom.ID == o._Subroom.ID
				&& _Subroom.Top == o._Subroom.Top
				&& _Subroom.Right == o._Subroom.Right
				&& _Subroom.Bottom == o._Subroom.Bottom
				&& _Subroom.Left == o._Subroom.Left
				&& _Subroom.NextAudioConfigID == o._Subroom.NextAudioConfigID
				&& _Subroom.NextPresetID == o._Subroom.NextPresetID
				&& _Subroom.IsBaseSubroom == o._Subroom.IsBaseSubroom
				&& ArrayEquals(_AudioConfigurations, o._AudioConfigurations)
				&& ArrayEquals(_Presets, o._Presets)
				&& _LocationID.Equals(o._LocationID);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return IsValidName(_Subroom.Name)
				|| IsValidID(_Subroom.ID)
				|| IsValidTop(_Subroom.Top)
				|| IsValidRight(_Subroom.Right)
				|| IsValidBottom(_Subroom.Bottom)
				|| IsValidLeft(_Subroom.Left)
				|| IsValidNextAudioConfigID(_Subroom.NextAudioConfigID)
				|| IsValidNextPresetID(_Subroom.NextPresetID)
				|| IsValidIsBaseSubroom(_Subroom.IsBaseSubroom);
		}

		/// <summary>
		/// The fields in declaration order (strings as nested UTF-8 payloads, arrays as a 4-byte count
		/// and their elements), then the children and last the location as a nested payload.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Subroom, 1);
			try
			{
				byte[] body = new byte[0];
				body = Append(body, C1Packet.PayloadToByteArray(C1Packet.CreateStringPayload(_Subroom.Name ?? "")));
				body = Append(body, BitConverter.GetBytes(_Subroom.ID));
				body = Append(body, BitConverter.GetBytes(_Subroom.Top));
				body = Append(body, BitConverter.GetBytes(_Subroom.Right));
				body = Append(body, BitConverter.GetBytes(_Subroom.Bottom));
				body = Append(body, BitConverter.GetBytes(_Subroom.Left));
				body = Append(body, BitConverter.GetBytes(_Subroom.NextAudioConfigID));
				body = Append(body, BitConverter.GetBytes(_Subroom.NextPresetID));
				body = Append(body, BitConverter.GetBytes(_Subroom.IsBaseSubroom));
				body = Append(body, BitConverter.GetBytes((uint)_AudioConfigurations.Length));
				foreach (CAudioConfiguration item in _AudioConfigurations)
				{
					C1Packet.SPayload itempayload;
					item.GetPayloadData(out itempayload);
					body = Append(body, C1Packet.PayloadToByteArray(itempayload));
				}
				body = Append(body, BitConverter.GetBytes((uint)_Presets.Length));
				foreach (CPreset item in _Presets)
				{
					C1Packet.SPayload itempayload;
					item.GetPayloadData(out itempayload);
					body = Append(body, C1Packet.PayloadToByteArray(itempayload));
				}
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
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Subroom)
			{
				try
				{
					uint index = 0;
					C1Packet.SPayload namepayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
					if (!isCopy) Name = Encoding.UTF8.GetString(namepayload.Payload);
					if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					Top = BitConverter.ToSingle(payload.Payload, (int)index);
					index += 4;
					Right = BitConverter.ToSingle(payload.Payload, (int)index);
					index += 4;
					Bottom = BitConverter.ToSingle(payload.Payload, (int)index);
					index += 4;
					Left = BitConverter.ToSingle(payload.Payload, (int)index);
					index += 4;
					NextAudioConfigID = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					NextPresetID = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					IsBaseSubroom = BitConverter.ToBoolean(payload.Payload, (int)index);
					index += 1;
					uint audioconfigurationscount = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					if (audioconfigurationscount > (uint)payload.Payload.Length - index)
						return false;
					_AudioConfigurations = new CAudioConfiguration[audioconfigurationscount];
					for (uint i = 0; i < audioconfigurationscount; i++)
					{
						_AudioConfigurations[i] = new CAudioConfiguration();
						if (!_AudioConfigurations[i].SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy))
							return false;
					}
					uint presetscount = BitConverter.ToUInt32(payload.Payload, (int)index);
					index += 4;
					if (presetscount > (uint)payload.Payload.Length - index)
						return false;
					_Presets = new CPreset[presetscount];
					for (uint i = 0; i < presetscount; i++)
					{
						_Presets[i] = new CPreset();
						if (!_Presets[i].SetPayloadData(C1Packet.ByteArrayToPayload(payload.Payload, ref index), isCopy))
							return false;
					}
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
				node.Type = (ushort)Constants.EObjects.Subroom;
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
			foreach (CAudioConfiguration item in _AudioConfigurations)
				item.SetLocationNodes(LocationID.IDNode);
			foreach (CPreset item in _Presets)
				item.SetLocationNodes(LocationID.IDNode);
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
			if (!(obj is CSubroom))
				return false;
			SetValues((CSubroom)obj);
			return true;
		}

		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object localobj = GetLocalObject(locationid);
			if (localobj != null && localobj != this)
				return GetChildValue(localobj, locationid, propertyid);
			object value = null;
			if (localobj == this)
			{
				switch (propertyid)
				{
					case 65536: value = Name; break;
					case 154: value = ID; break;
					case 80111: value = Top; break;
					case 80112: value = Right; break;
					case 80113: value = Bottom; break;
					case 80114: value = Left; break;
					case 80115: value = NextAudioConfigID; break;
					case 80116: value = NextPresetID; break;
					case 80117: value = IsBaseSubroom; break;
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
			if (localobj != null && localobj != this)
				return SetChildValue(localobj, locationid, propertyid, value);
			if (localobj != this)
				return false;
			switch (propertyid)
			{
				case 65536: Name = Convert.ToString(value); break;
				case 154: ID = Convert.ToUInt32(value); break;
				case 80111: Top = Convert.ToSingle(value); break;
				case 80112: Right = Convert.ToSingle(value); break;
				case 80113: Bottom = Convert.ToSingle(value); break;
				case 80114: Left = Convert.ToSingle(value); break;
				case 80115: NextAudioConfigID = Convert.ToUInt32(value); break;
				case 80116: NextPresetID = Convert.ToUInt32(value); break;
				case 80117: IsBaseSubroom = Convert.ToBoolean(value); break;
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
		protected bool IsValidTop(float top)
		{
			return top >= Top_Min && top <= Top_Max;
		}
		protected bool IsValidRight(float right)
		{
			return right >= Right_Min && right <= Right_Max;
		}
		protected bool IsValidBottom(float bottom)
		{
			return bottom >= Bottom_Min && bottom <= Bottom_Max;
		}
		protected bool IsValidLeft(float left)
		{
			return left >= Left_Min && left <= Left_Max;
		}
		protected bool IsValidNextAudioConfigID(uint nextaudioconfigid)
		{
			return nextaudioconfigid >= NextAudioConfigID_Min && nextaudioconfigid <= NextAudioConfigID_Max;
		}
		protected bool IsValidNextPresetID(uint nextpresetid)
		{
			return nextpresetid >= NextPresetID_Min && nextpresetid <= NextPresetID_Max;
		}
		protected bool IsValidIsBaseSubroom(bool isbasesubroom)
		{
			return true;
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
			object obj = null;
			for (int i = 0; obj == null && i < _AudioConfigurations.Length; i++)
				obj = _AudioConfigurations[i].GetLocalObject(locationid);
			for (int i = 0; obj == null && i < _Presets.Length; i++)
				obj = _Presets[i].GetLocalObject(locationid);
			return obj;
		}

		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			bool result = false;
			for (int i = 0; !result && i < _AudioConfigurations.Length; i++)
				result = _AudioConfigurations[i].SetLocalObject(locationid, obj);
			for (int i = 0; !result && i < _Presets.Length; i++)
				result = _Presets[i].SetLocalObject(locationid, obj);
			return result;
		}

		// The object the path names lies in one child; that child resolves the property.
		private object GetChildValue(object localobj, CLocationID locationid, uint propertyid)
		{
			foreach (CAudioConfiguration item in _AudioConfigurations)
			{
				if (item.GetLocalObject(locationid) != null)
					return item.GetValue(locationid, propertyid);
			}
			foreach (CPreset item in _Presets)
			{
				if (item.GetLocalObject(locationid) != null)
					return item.GetValue(locationid, propertyid);
			}
			return null;
		}

		private bool SetChildValue(object localobj, CLocationID locationid, uint propertyid, object value)
		{
			foreach (CAudioConfiguration item in _AudioConfigurations)
			{
				if (item.GetLocalObject(locationid) != null)
					return item.SetValue(locationid, propertyid, value);
			}
			foreach (CPreset item in _Presets)
			{
				if (item.GetLocalObject(locationid) != null)
					return item.SetValue(locationid, propertyid, value);
			}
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
