using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
	/// <summary>
	/// This is the noisecancellation object that contains all the properties for noisecancellation object.
	/// </summary>
	public class CNoiseCancellation : INoiseCancellation , INotifyPropertyChanged
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the IxteLix.CNoiseCancellation class from CNoiseCancellation object of V2 namespace.
		/// </summary>
		public CNoiseCancellation(RmrProtocol_V2.CNoiseCancellation obj) : this()
		{
			// Goes through the V3 setters, so older values are clamped to V3 ranges. A source
			// Enable of 2 toggles the default that this() has just set.
			this.Enable = obj.Enable;
			this.ID = obj.ID;
			// Builds a new V3 location from the older one, so this object never holds the
			// old-version instance.
			this.LocationID = new CLocationID(obj.LocationID);
			this.NoiseCancellationLevel = obj.NoiseCancellationLevel;
		}

		/// <summary>
		/// Initializes a new instance of the IxteLix.CNoiseCancellation class from CNoiseCancellation object of V1 namespace.
		/// </summary>
		public CNoiseCancellation(RmrProtocol.CNoiseCancellation obj) : this()
		{
			this.Enable = obj.Enable;
			this.ID = obj.ID;
			this.LocationID = new CLocationID(obj.LocationID);
			this.NoiseCancellationLevel = obj.NoiseCancellationLevel;
		}
		/// <summary>
		/// Initializes a new instance of the IxteLix.CNoiseCancellation class.
		/// </summary>
		public CNoiseCancellation()
		{
			// Defaults go through the setters, so they pass the same clamping and validation as
			// any other assignment.
			SetDefaultValues();
		}

		/// <summary>
		/// Initializes a new instance of the IxteLix.CNoiseCancellation class.
		/// </summary>
		/// <param name="noisecancellation"> The noisecancellation instance (object) to initialize the class with its values.</param>
		public CNoiseCancellation(CNoiseCancellation noisecancellation) : this()
		{
			SetValues(noisecancellation);
		}

		/// <summary>
		/// Destructs the IxteLix.CNoiseCancellation class.
		/// </summary>
		~CNoiseCancellation()
		{

		}
		#endregion


		#region Class Variables

		private SNoiseCancellation _NoiseCancellation = new SNoiseCancellation();
		private CLocationID _LocationID = new CLocationID();
		private bool _SendNotification = true;

		#endregion


		#region Public Properties

		/// <summary>
		/// Gets or sets the noise cancellation depth level.
		/// Value range: [6, 15]
		/// Increment: 1
		/// </summary>
		public byte NoiseCancellationLevel
		{
			get { return _NoiseCancellation.NoiseCancellationLevel; }
			set
			{
				byte tempValue = value;
				// Out-of-range values are clamped rather than rejected, so 20 is stored as 15 and
				// 0 as 6. Each assignment raises a notification even when the stored value does
				// not change.
				if (tempValue > NoiseCancellationLevel_Max) tempValue = NoiseCancellationLevel_Max;
				if (tempValue < NoiseCancellationLevel_Min) tempValue = NoiseCancellationLevel_Min;
				if (IsValidNoiseCancellationLevel(tempValue)) { this._NoiseCancellation.NoiseCancellationLevel = tempValue; OnPropertyChanged("NoiseCancellationLevel"); }
			}
		}

		/// <summary>
		/// Gets or sets the noise cancellation identification number.
		/// Value range: [0000, 4294967000]
		/// Increment: 1
		/// </summary>
		public uint ID
		{
			get { return _NoiseCancellation.ID; }
			set
			{
				uint tempValue = value;
				// A full uint is clamped here, so 4294967295 is stored as 4294967000. ID_Min is 0,
				// so the lower clamp never changes the value.
				if (tempValue > ID_Max) tempValue = ID_Max;
				if (tempValue < ID_Min) tempValue = ID_Min;
				if (IsValidID(tempValue)) { this._NoiseCancellation.ID = tempValue; OnPropertyChanged("ID"); }
			}
		}

		/// <summary>
		/// Gets or sets noise cancellation enable.
		/// Value range: [0, 2]
		/// Increment: 1
		/// </summary>
		public byte Enable
		{
			get { return _NoiseCancellation.Enable; }
			set
			{
				// Values above 2 are ignored with no notification, because Enable is validated but
				// not clamped.
				if (IsValidEnable(value))
				{
					// The value 2 is a toggle command and is never stored. It moves the current
					// value one step up from Disable, and one step down from any other value.
					if (value == 2)
					{
						if (_NoiseCancellation.Enable == Enable_Min) _NoiseCancellation.Enable += 1;
						else _NoiseCancellation.Enable -= 1;
					}
					else this._NoiseCancellation.Enable = value;
					OnPropertyChanged("Enable");
				}
			}
		}

		/// <summary>
		/// This location will uniquely identify the noisecancellation object.
		/// </summary>
		public CLocationID LocationID
		{
			get { return _LocationID; }
			// Stores the given instance itself and raises no change notification.
			set { _LocationID = value; }
		}
		#endregion


		#region Static Properties

		/// <summary>
		/// Gets the maximum value of the noise cancellation depth level.
		/// </summary>
		public static byte NoiseCancellationLevel_Max
		{
			get { return 0x0f; }
		}

		/// <summary>
		/// Gets the minimum value of the noise cancellation depth level.
		/// </summary>
		public static byte NoiseCancellationLevel_Min
		{
			get { return 0x06; }
		}

		/// <summary>
		/// Gets the default value of the noise cancellation depth level.
		/// </summary>
		public static byte NoiseCancellationLevel_Default
		{
			// The minimum and the default are both 6, so a new object starts at the lowest level.
			get { return 0x06; }
		}

		/// <summary>
		/// Gets the increment of the noise cancellation depth level.
		/// </summary>
		public static byte NoiseCancellationLevel_Increment
		{
			get { return 0x01; }
		}

		/// <summary>
		///  Gets the precision of the noise cancellation depth level.
		/// </summary>
		public static byte NoiseCancellationLevel_Precision
		{
			get { return 0x01; }
		}

		/// <summary>
		///  Determines the read/write ability of the noise cancellation depth level.
		/// </summary>
		public static bool NoiseCancellationLevel_ReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the size of the noise cancellation depth level array.
		/// </summary>
		public static uint NoiseCancellationLevel_ArrayCount
		{
			get { return 0; }
		}

		/// <summary>
		/// Gets the description of noise cancellation depth level.
		/// </summary>
		public static string NoiseCancellationLevel_Description
		{
			get { return "NoiseCancellationLevel set the depth level of the noise cancellation."; }
		}

		/// <summary>
		/// Gets the noise cancellation depth level property ID.
		/// </summary>
		public static uint NoiseCancellationLevel_PropertyID
		{
			get { return 0x00012; }
		}

		/// <summary>
		/// Gets the maximum value of the noise cancellation identification number.
		/// </summary>
		public static uint ID_Max
		{
			// 0xfffffed8 is 4294967000, the top of the documented range, which is 295 below
			// uint.MaxValue.
			get { return 0xfffffed8; }
		}

		/// <summary>
		/// Gets the minimum value of the noise cancellation identification number.
		/// </summary>
		public static uint ID_Min
		{
			get { return 0x00000000; }
		}

		/// <summary>
		/// Gets the default value of the noise cancellation identification number.
		/// </summary>
		public static uint ID_Default
		{
			get { return 0x00000000; }
		}

		/// <summary>
		/// Gets the increment of the noise cancellation identification number.
		/// </summary>
		public static uint ID_Increment
		{
			get { return 0x00000001; }
		}

		/// <summary>
		///  Gets the precision of the noise cancellation identification number.
		/// </summary>
		public static byte ID_Precision
		{
			get { return 0x01; }
		}

		/// <summary>
		///  Determines the read/write ability of the noise cancellation identification number.
		/// </summary>
		public static bool ID_ReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the size of the noise cancellation identification number array.
		/// </summary>
		public static uint ID_ArrayCount
		{
			get { return 0; }
		}

		/// <summary>
		/// Gets the description of noise cancellation identification number.
		/// </summary>
		public static string ID_Description
		{
			get { return "ID is a value that will uniquely identify an object."; }
		}

		/// <summary>
		/// Gets the noise cancellation identification number property ID.
		/// </summary>
		public static uint ID_PropertyID
		{
			get { return 0x0009a; }
		}

		/// <summary>
		/// Gets the maximum value of noise cancellation enable.
		/// </summary>
		public static byte Enable_Max
		{
			get { return 2; }
		}

		/// <summary>
		/// Gets the minimum value of noise cancellation enable.
		/// </summary>
		public static byte Enable_Min
		{
			get { return 0; }
		}

		/// <summary>
		/// Gets the default value of noise cancellation enable.
		/// </summary>
		public static byte Enable_Default
		{
			get { return 0; }
		}

		/// <summary>
		/// Gets the increment of noise cancellation enable.
		/// </summary>
		public static byte Enable_Increment
		{
			get { return 0x01; }
		}

		/// <summary>
		///  Gets the precision of noise cancellation enable.
		/// </summary>
		public static byte Enable_Precision
		{
			get { return 0x01; }
		}

		/// <summary>
		///  Determines the read/write ability of noise cancellation enable.
		/// </summary>
		public static bool Enable_ReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the size of noise cancellation enable array.
		/// </summary>
		public static uint Enable_ArrayCount
		{
			get { return 0; }
		}

		/// <summary>
		/// Gets the description of noise cancellation enable.
		/// </summary>
		public static string Enable_Description
		{
			get { return "NoiseCancellationEnable will enable noise cancellation."; }
		}

		/// <summary>
		/// Gets the noise cancellation enable property ID.
		/// </summary>
		public static uint Enable_PropertyID
		{
			get { return 0x10095; }
		}
		#endregion


		#region Public Method

		/// <summary>
		/// Set the values of a noisecancellation object to its default values.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			NoiseCancellationLevel = NoiseCancellationLevel_Default;
			ID = ID_Default;
			Enable = Enable_Default;
			// Resets the existing location object in place and does not replace it.
			LocationID.SetDefaultValues();
		}

		/// <summary>
		/// Set the value of a noisecancellation object's properties from CNoiseCancellation instance.
		/// </summary>
		/// <param name="noisecancellation"> The CNoiseCancellation instance (object) to set the values from its properties.</param>
		public void SetValues(CNoiseCancellation noisecancellation)
		{
			NoiseCancellationLevel = noisecancellation.NoiseCancellationLevel;
			ID = noisecancellation.ID;
			Enable = noisecancellation.Enable;
			// The location is taken from the source as a new instance. After this call the
			// object's path equals the source's path.
			LocationID = new CLocationID(noisecancellation.LocationID);
		}

		#endregion


		#region Public Override Methods and Functions

		/// <summary>
		///  Override from the Object class.
		/// </summary>
		/// <param name="other"> The object to compare this noisecancellation to.</param>
		public override bool Equals(object other)
		{
			return other is CNoiseCancellation
				&& (this._NoiseCancellation.NoiseCancellationLevel == ((CNoiseCancellation)other)._NoiseCancellation.NoiseCancellationLevel)
				&& (this._NoiseCancellation.ID == ((CNoiseCancellation)other)._NoiseCancellation.ID)
				&& (this._NoiseCancellation.Enable == ((CNoiseCancellation)other)._NoiseCancellation.Enable)
				&& (this._LocationID.Equals(((CNoiseCancellation)other)._LocationID));
		}

		/// <summary>
		///  Override from the Object class.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Check validity of noisecancellation object.
		/// </summary>
		public virtual bool IsValid()
		{
			// Returns true when any one of the three fields is in range, not only when all of them
			// are.
			return IsValidNoiseCancellationLevel(_NoiseCancellation.NoiseCancellationLevel)
				|| IsValidID(_NoiseCancellation.ID)
				|| IsValidEnable(_NoiseCancellation.Enable);
		}

		/// <summary>
		/// Create payload from its corresponding class properties to get ready for transmission.
		/// </summary>
		/// <param name="payload">The payload to be created.</param>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool ret = true;
			// The header is initialised before the try block, so a failure returns false with the
			// type already set and a partially filled payload.
			C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.NoiseCancellation, 3);

			try
			{
				//locationid variable
				C1Packet.SPayload locationid_payload;

				_LocationID.GetPayloadData(out locationid_payload);

				uint position = 0;
				// Payload layout: byte 0 is the level, bytes 1 to 4 are the ID in BitConverter
				// (machine) byte order, byte 5 is Enable, and the location data starts at byte 6.
				// With a 10-byte location payload the buffer is 16 bytes.
				uint _PayloadLength = 6 + locationid_payload.Header.PayloadLength;
				payload.Payload = new byte[_PayloadLength];
				payload.Payload[position++] = this._NoiseCancellation.NoiseCancellationLevel;
				BitConverter.GetBytes(this._NoiseCancellation.ID).CopyTo(payload.Payload, position);
				position += sizeof(uint);
				payload.Payload[position++] = this._NoiseCancellation.Enable;
				C1Packet.PayloadToByteArray(locationid_payload).CopyTo(payload.Payload, position); position += locationid_payload.Header.PayloadLength;
				// Must run after the buffer is filled, because the header length is taken from the
				// finished payload.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		///  Set noisecancellation object's properties from payload data.
		/// </summary>
		/// <param name="payload">The payload to set the values from.</param>
		/// <param name="isCopy">The flag that determines whether to copy ID value or not. If it's true then don't copy else copy ID value.</param>
		/// <param name="sendNotifications">The flag that determines whether to send notification when value changes or not.</param>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
		{
			bool ret = true;
			// A payload of any other type is refused without changing any field.
			if (payload.Header.PayloadType == (byte)Constants.EPayloadType.NoiseCancellation)
			{

				// Fields read before an exception keep their new values. The method then returns
				// false.
				try
				{
					// When notifications are off, per-property events are suppressed and a single
					// "NoiseCancellation" event is raised at the end.
					if (sendNotifications == false) _SendNotification = false;
					uint position = 0;

					NoiseCancellationLevel = payload.Payload[position++];
					// When isCopy is true, the ID and the location are kept, but the position
					// still skips the four ID bytes so that Enable is read from byte 5.
					if (isCopy == false)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)position);
					}
					position += sizeof(uint);
					// A payload value of 2 acts as a toggle here too, as in the setter.
					Enable = payload.Payload[position++];
					//locationid variable
					C1Packet.SPayload locationid_payload;
					locationid_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref position);
					if (isCopy == false)
					{
						// The nested location receives the same flags and handles its own
						// notifications.
						LocationID.SetPayloadData(locationid_payload, isCopy, sendNotifications);
					}
					if (sendNotifications == false)
					{
						_SendNotification = true;
						OnPropertyChanged("NoiseCancellation");
					}
				}
				catch
				{
					if (sendNotifications == false) _SendNotification = true;
					ret = false;
				}
			}
			else
			{
				ret = false;
			}
			return ret;
		}

		#endregion

		#region Public Locational Methods and Functions

		/// <summary>
		/// Sets the locationid of noisecancellation object.
		/// </summary>
		/// <param name="nodes">Array of locationid nodes that is defined from parents.</param>
		/// <param name="addNode">The flag that determines whether to add node of itself when 
		/// setting the locationid or not. If it's true then add node of itself else don't add node of itself.</param>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			// When addNode is false, the location is left exactly as it was.
			if (addNode == true)
			{
				CIDNode _IDNode = new CIDNode();

				_IDNode.ObjectID = ID;
				_IDNode.Type = (byte)Constants.EObjects.NoiseCancellation;

				// The parent path is copied and this object's node, made from its current ID, is
				// appended as the last element. A null nodes array throws.
				CIDNode[] _IDNodes = new CIDNode[nodes.Length + 1];

				for (int i = 0; i < nodes.Length; i++) _IDNodes[i] = nodes[i];
				_IDNodes[_IDNodes.Length - 1] = _IDNode;

				//locationid variable
				C1Packet.SPayload locationid_payload;
				LocationID.VersionNumber = 1;
				// The count is a byte, so a path of more than 255 nodes wraps.
				LocationID.Count = (byte)_IDNodes.Length;
				LocationID.IDNode = _IDNodes;
				LocationID.GetPayloadData(out locationid_payload);
				// TotalSize is taken from the serialized location, so it has to be set after
				// IDNode and Count.
				LocationID.TotalSize = locationid_payload.Header.PayloadLength;
			}
		}

		/// <summary>
		/// Find out and return the child/children object of noisecancellation.
		/// </summary>
		/// <param name="locationid">The locationid that is relative to noisecancellation object.</param>
		public virtual object GetLocalObject(CLocationID locationid)
		{
			object ret = null;

			CLocationID _LocationID = this.LocationID;

			// The own path must be a prefix of the requested path. With own path [A,B], [A,B]
			// returns this, [A,B,C] goes to the child lookup, and [A] or [A,X] returns null.
			if (_LocationID.Count <= locationid.Count)
			{
				//This flag stays true if the corresponding nodes in Mine and Arg are the same, else it is set to false.
				bool isMatching = true;
				//finding which nodes are the same in Mine
				for (ushort i = 0; i < _LocationID.Count; i++)
				{
					if (_LocationID.IDNode[i].Equals(locationid.IDNode[i]) == false) { isMatching = false; break; }
				}
				if (isMatching == true)
				{
					//to see if this is the destination
					if (locationid.Count > _LocationID.Count)
					{
						// The base child lookup always returns null, so deeper paths resolve only
						// in derived classes.
						ret = GetLocalObjectFromChild(locationid);
					}
					else
					{
						ret = this;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Find out and set the child/children object of noisecancellation.
		/// </summary>
		/// <param name="locationid">The locationid that is relative to noisecancellation object.</param>
		/// <param name="obj">The object setting into noisecancellation object.</param>
		public virtual bool SetLocalObject(CLocationID locationid, object obj)
		{
			bool ret = false;

			CLocationID _LocationID = this.LocationID;

			if (_LocationID.Count <= locationid.Count)
			{
				//This flag stays true if the corresponding nodes in Mine and Arg are the same, else it is set to false.
				bool isMatching = true;
				//finding which nodes are the same in Mine
				for (ushort i = 0; i < _LocationID.Count; i++)
				{
					if (_LocationID.IDNode[i].Equals(locationid.IDNode[i]) == false) { isMatching = false; break; }
				}
				if (isMatching == true)
				{
					//to see if this is the destination
					if (locationid.Count > _LocationID.Count)
					{
						ret = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						// At the destination, only a CNoiseCancellation is accepted. Its values,
						// including its location, replace this object's values.
						if (obj is CNoiseCancellation)
						{
							this.SetValues((CNoiseCancellation)obj);
							ret = true;
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Gets the value of the corresponding values.
		/// </summary>
		/// <param name="locationid">The locationid of the object within the noisecancellation object.</param>
		/// <param name="propertyid">The identifier of the property within the object within the noisecancellation object.</param>
		public virtual object GetValue(CLocationID locationid, uint propertyid)
		{
			object ret = null;

			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CNoiseCancellation)
				{
					switch (propertyid)
					{
						// These case labels must match NoiseCancellationLevel_PropertyID,
						// ID_PropertyID and Enable_PropertyID. An unknown id returns null.
						case 0x00012:
							ret = this.NoiseCancellationLevel;
							break;
						case 0x0009a:
							ret = this.ID;
							break;
						case 0x10095:
							ret = this.Enable;
							break;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Sets the value of the corresponding values.
		/// </summary>
		/// <param name="locationid">The locationid of the object within the noisecancellation object.</param>
		/// <param name="propertyid">The identifier of the property within the object within the noisecancellation object.</param>
		/// <param name="value">The value used to set to the corresponding values.</param>
		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool ret = false;


			object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CNoiseCancellation)
				{
					switch (propertyid)
					{
						case 0x00012:
							// Convert.ToByte throws OverflowException for 300, so the setter's
							// clamp only sees values up to 255. Conversion exceptions are not
							// caught here.
							NoiseCancellationLevel = Convert.ToByte(value);
							break;
						case 0x0009a:
							ID = Convert.ToUInt32(value);
							break;
						case 0x10095:
							Enable = Convert.ToByte(value);
							break;
					}
					// Returns true once the path resolves, even for an unknown property id or a
					// value that was clamped or ignored.
					ret = true;
				}
			}
			return ret;
		}
		#endregion


		#region Protected Methods and Functions

		/// <summary>
		///  Check if noise cancellation depth level is valid or not.
		/// </summary>
		/// <param name="noisecancellationlevel"> The value of noise cancellation depth level of setting value [6, 15] and increment 1.</param>
		protected bool IsValidNoiseCancellationLevel(byte noisecancellationlevel)
		{
			bool ret = true;
			if (noisecancellationlevel < NoiseCancellationLevel_Min || noisecancellationlevel > NoiseCancellationLevel_Max) { ret = false; }
			else if (((noisecancellationlevel - NoiseCancellationLevel_Min) % NoiseCancellationLevel_Increment) != 0
					 && (noisecancellationlevel != NoiseCancellationLevel_Max)) { ret = false; }
			return ret;
		}

		/// <summary>
		///  Check if noise cancellation identification number is valid or not.
		/// </summary>
		/// <param name="id"> The value of noise cancellation identification number of setting value [0000, 4294967000] and increment 1.</param>
		protected bool IsValidID(uint id)
		{
			bool ret = true;
			if (id < ID_Min || id > ID_Max) { ret = false; }
			else if (((id - ID_Min) % ID_Increment) != 0
					 && (id != ID_Max)) { ret = false; }
			return ret;
		}

		/// <summary>
		///  Check if noise cancellation enable is valid or not.
		/// </summary>
		/// <param name="enable"> The value of noise cancellation enable of setting value [0, 2] and increment 1.</param>
		protected bool IsValidEnable(byte enable)
		{
			bool ret = true;
			if (enable < Enable_Min || enable > Enable_Max) { ret = false; }
			else if (((enable - Enable_Min) % Enable_Increment) != 0
					 && (enable != Enable_Max)) { ret = false; }
			return ret;
		}

		#endregion


		#region LocationID Methods and Properties

		/// <summary>
		/// Checks if the given locationid is equal to own's locationid.
		/// </summary>
		/// <param name="other">The locationid to compare this locationid to.</param>
		public bool LocationIDEquals(CLocationID other)
		{
			bool ret = true;
			ret = _LocationID.Equals(other);
			return ret;
		}

		#endregion


		#region Private Method

		/// <summary>
		/// Objects without children return null. Derived classes override this to resolve deeper
		/// paths.
		/// </summary>
		protected virtual object GetLocalObjectFromChild(CLocationID locationid)
		{
			object ret = null;

			return ret;
		}

		/// <summary>
		/// Objects without children refuse the write and return false.
		/// </summary>
		protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
		{
			bool ret = false;

			return ret;
		}

		#endregion


		#region Public and Protected Events

		/// <summary>
		/// A special event that overrides from the notify property changed event.
		/// </summary>
		public virtual event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// A method to send notification to the destination that some properties have been changed.
		/// </summary>
		/// <param name="name"> The name of the property that has changed.</param>
		protected virtual void OnPropertyChanged(string name)
		{
			// Events are raised only when there is a subscriber and SetPayloadData is not
			// suppressing them.
			if (PropertyChanged != null && _SendNotification)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));

			}
		}
		#endregion


		#region Class Structures

		//noisecancellation properties
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]private struct SNoiseCancellation
		{
			/// <summary>
			/// The fields are held in the same order as the payload bytes: level, ID, then Enable.
			/// </summary>
			public byte NoiseCancellationLevel;
			public uint ID;
			public byte Enable;
		};
		#endregion
	}
}
