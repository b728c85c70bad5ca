using System;
using System.ComponentModel;
using System.Text;
using System.Runtime.InteropServices;

namespace RmrProtocol
{
	/// <summary>
	/// Audio delay setting addressed by a CLocationID. Its location path ends in a node built from
	/// this object's ID and the Delay type.
	/// </summary>
	public class CDelay : IDelay, INotifyPropertyChanged
	{
		#region Constructors

		public CDelay()
		{
			SetDefaultValues();
		}

		public CDelay(CDelay delay) : this()
		{
			SetValues(delay);
		}

		~CDelay()
		{
		}

		#endregion // Constructors

		#region Properties

		// Property for accessing the DelayTime member of the SDelay structure
		public ushort DelayTime
		{
			get
			{
				return _Delay.DelayTime;
			}
			set
			{
				if (IsValidDelayTime(value))
				{
					_Delay.DelayTime = value;
					OnPropertyChanged("DelayTime");
				}
			}
		}

		// Property for accessing the ID member of the SDelay structure
		public uint ID
		{
			get
			{
				return _Delay.ID;
			}
			set
			{
				if (IsValidID(value))
				{
					_Delay.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}

		// Property for accessing the Enable member of the SDelay structure
		public byte Enable
		{
			get
			{
				return _Delay.Enable;
			}
			set
			{
				if (IsValidEnable(value))
				{
					// Value 2 is a toggle command and is never stored. A stored 0 becomes 1, and
					// any other stored value becomes 0. The notification is raised in both cases.
					if (value == Enable_Max)
					{
						if (_Delay.Enable == Enable_Min)
						{
							_Delay.Enable++;
						}
						else
						{
							_Delay.Enable--;
						}
					}
					else
					{
						_Delay.Enable = value;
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

		#endregion // Properties

		#region BackdoorStructure

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
		private struct SDelay
		{
			public ushort DelayTime;
			public uint ID;
			public byte Enable;

		};

		/// <summary>
		/// These limits and property numbers must stay in step with the IsValid checks and the case
		/// numbers in GetValue and SetValue.
		/// </summary>
		static public ushort DelayTime_Max { get { return 5000; } }
		static public ushort DelayTime_Min { get { return 0; } }
		static public ushort DelayTime_Default { get { return 0; } }
		static public ushort DelayTime_Increment { get { return 1; } }
		static public byte DelayTime_Precision { get { return 1; } }
		static public bool DelayTime_ReadOnly { get { return false; } }
		static public uint DelayTime_ArrayCount { get { return 0; } }
		static public string DelayTime_Description { get { return "DelayTime will set the amount of time in ms to delay the audio stream."; } }
		static public uint DelayTime_PropertyID { get { return 35; } }
		static public uint ID_Max { get { return 0xFFFFFF00; } }
		static public uint ID_Min { get { return 0; } }
		static public uint ID_Default { get { return 0; } }
		static public uint ID_Increment { get { return 1; } }
		static public byte ID_Precision { get { return 1; } }
		static public bool ID_ReadOnly { get { return false; } }
		static public uint ID_ArrayCount { get { return 0; } }
		static public string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }
		static public uint ID_PropertyID { get { return 154; } }
		static public byte Enable_Max { get { return 2; } }
		static public byte Enable_Min { get { return 0; } }
		static public byte Enable_Default { get { return 0; } }
		static public byte Enable_Increment { get { return 1; } }
		static public byte Enable_Precision { get { return 1; } }
		static public bool Enable_ReadOnly { get { return false; } }
		static public uint Enable_ArrayCount { get { return 0; } }
		static public string Enable_Description { get { return "Enable will turn on or off the delay. 0 = off, 1 = on, 2 = toggle (used in commands only)."; } }
		static public uint Enable_PropertyID { get { return 65622; } }

		#endregion
		#region Methods

		// This function will go over all of the data members of the SDelay structure and restore them to their default values.  Since this is called in the constructor
		//  it will also initialize all of those data members to safe and known values.
		public virtual void SetDefaultValues()
		{
			// This runs from the constructor. It can reach LocationID because the field
			// initializer has already created _LocationID before the constructor body.
			DelayTime = 0;
			ID = 0;
			Enable = 0;
			LocationID.SetDefaultValues();
		}

		public void SetValues(CDelay delay)
		{
			DelayTime = delay.DelayTime;
			ID = delay.ID;
			Enable = delay.Enable;
			// The source's CLocationID instance is shared, not copied, so later changes to it show
			// in both objects.
			LocationID = delay.LocationID;
		}

		// Description : This overrides the .Net Equals comparison method and indicates that two Delay objects are equal
		//               by comparing each member of the SDelay structure and the location.
		// Parameters  : The other object to compare to this one
		public override bool Equals(object other)
		{
			return (other is CDelay && _Delay.DelayTime == ((CDelay)other)._Delay.DelayTime && _Delay.ID == ((CDelay)other)._Delay.ID && _Delay.Enable == ((CDelay)other)._Delay.Enable && _LocationID.Equals(((CDelay)other)._LocationID));
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		// This function will check whether the members of the SDelay structure in this object contain valid data.
		public virtual bool IsValid()
		{
			return (IsValidDelayTime(_Delay.DelayTime) || IsValidID(_Delay.ID) || IsValidEnable(_Delay.Enable));
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool success = true;
			C1Packet.InitPayload(out payload, (byte)(Constants.EPayloadType.Delay), (byte)C1Packet.PacketVersion);
			try
			{
				C1Packet.SPayload locationidPayload = new C1Packet.SPayload();
				_LocationID.GetPayloadData(out locationidPayload);
				uint currentlocation = 0;
				// The layout is 2 bytes DelayTime, 4 bytes ID, 1 byte Enable, then the location
				// payload. A 12-byte location payload gives 19.
				uint payloadlength = (sizeof(UInt16) + sizeof(uint) + sizeof(byte)) + locationidPayload.Header.PayloadLength;
				payload.Payload = new byte[payloadlength];

				BitConverter.GetBytes(_Delay.DelayTime).CopyTo(payload.Payload, (int)currentlocation);
				currentlocation += sizeof(UInt16);
				BitConverter.GetBytes(_Delay.ID).CopyTo(payload.Payload, (int)currentlocation);
				currentlocation += sizeof(uint);
				payload.Payload[currentlocation++] = _Delay.Enable;
				C1Packet.PayloadToByteArray(locationidPayload).CopyTo(payload.Payload, (int)currentlocation);
				currentlocation += locationidPayload.Header.PayloadLength;

				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				success = false;
			}

			return success;
		}

		// This function will set all of the data members from the SDelay structure based upon a C1Packet.SPayload that was passed in.
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool success = true;
			if (payload.Header.PayloadType == ((byte)Constants.EPayloadType.Delay))
			{
				try
				{
					UInt32 currentlocation = 0;
					// A DelayTime above 5000 is dropped by the setter, and parsing still reports
					// success.
					DelayTime = BitConverter.ToUInt16(payload.Payload, (int)currentlocation);
					currentlocation += sizeof(UInt16);
					// With isCopy the ID bytes are skipped, but the offset still advances so
					// Enable is read from its usual position. The location payload is not read, so
					// ID and LocationID stay unchanged.
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)currentlocation);
					}
					currentlocation += sizeof(UInt32);
					Enable = payload.Payload[currentlocation++];
					if (!isCopy)
					{
						C1Packet.SPayload locationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref currentlocation);
						LocationID.SetPayloadData(locationIDPayload, isCopy);
					}
				}
				catch
				{
					success = false;
				}
			}
			else
			{
				success = false;
			}
			return success;
		}

		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (addNode)
			{
				CIDNode node = new CIDNode();
				// This appends a node for this object to a copy of the given path. Two parent
				// nodes give a three-node location.
				node.ObjectID = ID;
				node.Type = (byte)(Constants.EObjects.Delay);
				CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
				{
					newnodes[i] = nodes[i];
				}
				newnodes[newnodes.Length - 1] = node;
				LocationID.VersionNumber = (CLocationID.VersionNumber_Default);
				LocationID.Count = (byte)newnodes.Length;
				LocationID.IDNode = newnodes;
				C1Packet.SPayload payload;
				LocationID.GetPayloadData(out payload);
				// TotalSize comes from serializing the location, so it must come after Count and
				// IDNode are set. With addNode false nothing changes.
				LocationID.TotalSize = payload.Header.PayloadLength;
			}
		}

		// This function uses a CLocationID object to identify this object or a child object.  If the location points below this
		//  object, GetLocalObjectFromChild is called to find the child, otherwise this object is returned.  Null is returned when
		//  the location does not match.  THIS FUNCTION WILL GET ONLY OBJECTS AND WILL NOT CREATE NEW OBJECTS.
		public virtual object GetLocalObject(CLocationID locationid)
		{
			object retValue = null;
			// This object's location must be a prefix of the requested one. A shorter request
			// never matches and returns null.
			if (LocationID.Count <= locationid.Count)
			{
				bool isCorrectDevice = true;
				for (ushort x = 0; x < LocationID.Count; x++)
				{
					if (!LocationID.IDNode[x].Equals(locationid.IDNode[x]))
					{
						isCorrectDevice = false;
						break;
					}
				}
				if (isCorrectDevice)
				{
					// A longer matching request points below this object. The base child lookup
					// returns null.
					if (locationid.Count > LocationID.Count)
					{
						retValue = GetLocalObjectFromChild(locationid);
					}
					else
					{
						retValue = this;
					}
				}
			}
			return retValue;
		}

		// Description : This function will update a local object or a object that is below this one in the Layer structure
		// Parameters  : CLocationID that represents the object wished to update, obj contains the new CDelay for the object selected
		// Returns     : .True if setting was successful, otherwise .False
		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool success = false;

			if (LocationID.Count <= locationid.Count)
			{
				bool isCorrectDevice = true;
				for (ushort x = 0; x < LocationID.Count; x++)
				{
					if (!LocationID.IDNode[x].Equals(locationid.IDNode[x]))
					{
						isCorrectDevice = false;
						break;
					}
				}
				if (isCorrectDevice)
				{
					if (locationid.Count > LocationID.Count)
					{
						success = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						// An object of any other type leaves the values unchanged and returns
						// false.
						if (obj is CDelay)
						{
							SetValues((CDelay)obj);
							success = true;
						}
					}
				}
			}
			return success;
		}

		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object value = null;
			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CDelay)
				{
					// The case numbers match DelayTime_PropertyID, ID_PropertyID and
					// Enable_PropertyID. An unknown number returns null. Values are read from this
					// object.
					switch(propertyid)
					{
						case 35: value = DelayTime;break;
						case 154: value = ID;break;
						case 65622: value = Enable;break;
					}
				}
			}
			return value;
		}

		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool success = false;
			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CDelay)
				{
					switch(propertyid)
					{
						// Convert throws when the value does not fit the type. A value that fits
						// but fails validation is dropped by the setter.
						case 35: DelayTime = Convert.ToUInt16(value);break;
						case 154: ID = Convert.ToUInt32(value);break;
						case 65622: Enable = Convert.ToByte(value);break;
					}
					// This reports true whenever the target is found, including for unknown
					// property numbers and values the setter rejected.
					success = true;
				}
			}
			return success;
		}

		// Description : This function will validate whether the passed in ushort is within range of the DelayTime member
		// Parameters  : ushort DelayTime.
		// Returns     : .True if DelayTime is in range, otherwise .False
		protected bool IsValidDelayTime(ushort delaytime)
		{
			bool valid = true;
			// Accepts 0 to 5000 inclusive. The step-of-1 check never rejects a value in that
			// range.
			if (delaytime < 0 || delaytime > 5000)
			{
				valid = false;
			}
			else if (((delaytime - 0) % 1) != 0 && delaytime != 5000)
			{
				valid = false;
			}
			return valid;
		}

		protected bool IsValidID(uint id)
		{
			bool valid = true;
			if (id < 0 || id > 0xFFFFFF00)
			{
				valid = false;
			}
			else if (((id - 0) % 1) != 0 && id != 0xFFFFFF00)
			{
				valid = false;
			}
			return valid;
		}

		// Description : This function will validate whether the passed in byte is within range of the Enable member
		// Parameters  : byte Enable.
		// Returns     : .True if Enable is in range, otherwise .False
		protected bool IsValidEnable(byte enable)
		{
			bool valid = true;
			if (enable < 0 || enable > 2)
			{
				valid = false;
			}
			else if (((enable - 0) % 1) != 0 && enable != 2)
			{
				valid = false;
			}
			return valid;
		}

		public bool LocationIDEquals(CLocationID other)
		{
			bool isequal = true;
			isequal = _LocationID.Equals(other);
			return isequal;
		}

		// Descriptiont: This function is called by the GetLocalObject function when the ID points to a child
		//               object that has a CLocationID that .Count is greater than this objects. It will allow
		//               the derived classes to manage the logic required of whatever is layered upon them.
		// Parameters  : CLocationID that points to a child object
		// Returns     : object that contains current child
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			// Derived classes override this to resolve locations deeper than this object.
			return null;
		}

		// Description : This function is called by the SetLocalObject function when the child
		//               object that has a CLocationID that .Count is greater than this objects.
		//               It will allow the derived classes to manage the logic required of whatever
		//               is layered upon them.
		// Parameters  : CLocationID that represents the object wished to update, obj contains
		//               the new values for the object selected
		// Returns     : .True if setting was successful, otherwise .False
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			return false;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

		#endregion // Methods

		#region DataMembers

		private SDelay _Delay = new SDelay();
		private CLocationID _LocationID = new CLocationID();
		#endregion // DataMembers
	}	// End of class
}	// End of namespace
