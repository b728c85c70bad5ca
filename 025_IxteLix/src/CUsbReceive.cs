using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace IxteLix
{
	/// <summary> USB Receive is an object that contains all the necessary information to operate a audio processing line for usb based audio receiving on a associating channeling point. </summary>
	/// <remarks> This is functionally the same as the SUsbReceive structure. </remarks>
	/// <remarks> This class was generated automatically by a tool. If it is altered, it may cause the assembly to not operate correctly.  </remarks>
	public class CUsbReceive : IUsbReceive, INotifyPropertyChanged
	{
		/// <summary> This constructor was specifically added for Version 3 and constructs this object from the V2 object. </summary>
		public CUsbReceive(RmrProtocol_V2.CUsbReceive obj) : this()
		{
			// New V3 child objects are built from the older AGC and LocationID, which replaces the
			// instances that were defaulted by this().
			AGC = new CAutomaticGainControl(obj.AGC);
			LocationID = new CLocationID(obj.LocationID);
			// The setters check only the range and the 0.5 step, so the order of Gain, GainMax and
			// GainMin does not affect what is accepted.
			Gain = obj.Gain;
			GainMax = obj.GainMax;
			GainMin = obj.GainMin;
			ID = obj.ID;
			Mute = obj.Mute;
			Name = obj.Name;
		}

		/// <summary> This constructor was specifically added for Version 3 and constructs this object from the Version 1 object. </summary>
		public CUsbReceive(RmrProtocol.CUsbReceive obj) : this()
		{
			AGC = new CAutomaticGainControl(obj.AGC);
			LocationID = new CLocationID(obj.LocationID);
			// The converted gains still pass through the ±12 clamp and the 0.5 step check. For
			// example, 15 becomes 12, while 3.3 is rejected and the default of 12 remains.
			Gain = Convert.ToDecimal(obj.Gain);
			GainMax = Convert.ToDecimal(obj.GainMax);
			GainMin = Convert.ToDecimal(obj.GainMin);
			ID = obj.ID;
			Mute = obj.Mute;
			Name = obj.Name;
		}

		/// <summary> SUsbReceive structure contains information about all the audio processing being used on a audio channeling point.  See each individual property for information about what they operation as. </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)] private struct SUsbReceive
		{
			public UInt32 ID; // ID is a value that will uniquely identify an object. Optional=False
			public string Name; // Name is the user defined name that will be given to an object. Array Size=64 Optional=False
			public byte Mute; // Mute is used to halt the audio flow within the object. 0 = off, 1 = on, 2 = toggle (used in commands only). Optional=False
			public Decimal Gain; // GainMax will limit the maximum level of gain within the object to a new value. The value of this property cannot be lower than the minimum gain level or the value of GainMin. Optional=False
			public Decimal GainMax; // GainMax will limit the maximum level of gain within the object to a new value. The value of this property cannot be lower than the minimum gain level or the value of GainMin. Optional=False
			public Decimal GainMin; // GainMin will limit the minimum level of gain within the objet to a new value. The value of this property cannot be higher than the maximum gain level or the value of GainMax. Optional=False
		}

		private SUsbReceive _UsbReceive = new SUsbReceive();
		private CAutomaticGainControl _AGC = new CAutomaticGainControl();
		private CLocationID _LocationID = new CLocationID();

		/// <summary> Constructor. </summary>
		public CUsbReceive()
		{
			// SetDefaultValues assigns "" to Name, which IsValidName rejects because the minimum
			// is one character. This line is therefore what keeps the name from being null.
			_UsbReceive.Name = string.Empty;
			SetDefaultValues();
		}

		/// <summary> Copy Constructor. </summary>
		public CUsbReceive(CUsbReceive usbreceive) : this()
		{
			SetValues(usbreceive);
		}


		/// <summary> Destructor. </summary>
		~CUsbReceive()
		{
		}


		/// <summary> ID proeprty. </summary>
		/// <remarks> ID is a value that will uniquely identify an object. </remarks>
		public UInt32 ID
		{
			get { return _UsbReceive.ID; }
			// The ID is clamped to 4294967000, so 4294967295 is stored as 4294967000.
			set { UInt32 val = value; if (val > 4294967000) val = 4294967000; if (val < 0) val = 0; if (IsValidID(val) == true) { _UsbReceive.ID = val; OnPropertyChanged("ID"); } }
		}

		/// <summary> Name proeprty. </summary>
		/// <remarks> Name is the user defined name that will be given to an object. </remarks>
		public string Name
		{
			get { return _UsbReceive.Name; }
			// The name must be 1 to 64 characters. Null or empty input is ignored without any
			// notification.
			set { string val = value; if (IsValidName(val) == true) { _UsbReceive.Name = val; OnPropertyChanged("Name"); } }
		}

		/// <summary> Mute proeprty. </summary>
		/// <remarks> Mute is used to halt the audio flow within the object. 0 = off, 1 = on, 2 = toggle (used in commands only). </remarks>
		public byte Mute
		{
			get { return _UsbReceive.Mute; }
			// A value of 2 is never stored. It toggles the current state instead, so 0 becomes 1
			// and 1 becomes 0. Values above 2 are ignored, and a valid set raises "Mute" even when
			// the value did not change.
			set { if (IsValidMute(value) == true) { if (value == 2) { if (_UsbReceive.Mute == 0) _UsbReceive.Mute++; else _UsbReceive.Mute--; } else { _UsbReceive.Mute = value; } OnPropertyChanged("Mute"); } }
		}

		/// <summary> Gain proeprty. </summary>
		/// <remarks> GainMax will limit the maximum level of gain within the object to a new value. The value of this property cannot be lower than the minimum gain level or the value of GainMin. </remarks>
		public Decimal Gain
		{
			get { return _UsbReceive.Gain; }
			// The value is first clamped to ±12 and must then be a multiple of 0.5. For example,
			// 20 becomes 12 and is stored, while 3.25 is rejected and Gain stays unchanged.
			set { Decimal val = value; if (val > (Decimal)12.00) val = (Decimal)12.00; if (val < (Decimal)(-12.00)) val = (Decimal)(-12.00); if (IsValidGain(val) == true) { _UsbReceive.Gain = val; OnPropertyChanged("Gain"); } }
		}

		/// <summary> GainMax proeprty. </summary>
		/// <remarks> GainMax will limit the maximum level of gain within the object to a new value. The value of this property cannot be lower than the minimum gain level or the value of GainMin. </remarks>
		public Decimal GainMax
		{
			get { return _UsbReceive.GainMax; }
			// Uses the same clamp and 0.5 step check as Gain.
			set { Decimal val = value; if (val > (Decimal)12.00) val = (Decimal)12.00; if (val < (Decimal)(-12.00)) val = (Decimal)(-12.00); if (IsValidGainMax(val) == true) { _UsbReceive.GainMax = val; OnPropertyChanged("GainMax"); } }
		}

		/// <summary> GainMin proeprty. </summary>
		/// <remarks> GainMin will limit the minimum level of gain within the objet to a new value. The value of this property cannot be higher than the maximum gain level or the value of GainMax. </remarks>
		public Decimal GainMin
		{
			get { return _UsbReceive.GainMin; }
			// Uses the same clamp and 0.5 step check as Gain.
			set { Decimal val = value; if (val > (Decimal)12.00) val = (Decimal)12.00; if (val < (Decimal)(-12.00)) val = (Decimal)(-12.00); if (IsValidGainMin(val) == true) { _UsbReceive.GainMin = val; OnPropertyChanged("GainMin"); } }
		}

		/// <summary> Automatic Gain Control ojbect. </summary>
		/// <remarks> Automatic Gain Control ojbect. </remarks>
		public CAutomaticGainControl AGC
		{
			get { return _AGC; }
			// The given instance is stored as is, without copying and without a change
			// notification.
			set { _AGC = value; }
		}

		/// <summary> Location IDs. </summary>
		/// <remarks> Location IDs. </remarks>
		public CLocationID LocationID
		{
			get { return _LocationID; }
			// The given instance is stored as is, without copying and without a change
			// notification.
			set { _LocationID = value; }
		}

		#region Statics
		/// <summary> ID Property. </summary>
		/// <remarks> ID is a value that will uniquely identify an object. </remarks>
		public static UInt32 ID_Max { get { return 4294967000; } }
		/// <summary> ID Property. </summary>
		/// <remarks> ID is a value that will uniquely identify an object. </remarks>
		public static UInt32 ID_Min { get { return 0; } }
		/// <summary> Default ID value. </summary>
		public static UInt32 ID_Default { get { return 0; } }
		/// <summary> Value by which the value can be incremented or decremented by. Should be a factor of (max - min). </summary>
		public static UInt32 ID_Increment { get { return 1; } }
		/// <summary> Precision of the value. </summary>
		public static byte ID_Precision { get { return 1; } }
		/// <summary> Is the value read only. </summary>
		public static bool ID_ReadOnly { get { return false; } }
		/// <summary> Size Count of Array. Zero if not a array. </summary>
		public static UInt32 ID_ArrayCount { get { return 0; } }
		/// <summary> Property Description. </summary>
		public static string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }
		/// <summary> PropertyID. </summary>
		public static UInt32 ID_PropertyID { get { return 0x9A; } }
		/// <summary> Name Property. </summary>
		/// <remarks> Name is the user defined name that will be given to an object. </remarks>
		public static UInt32 Name_Max { get { return 64; } }
		/// <summary> Name Property. </summary>
		/// <remarks> Name is the user defined name that will be given to an object. </remarks>
		public static UInt32 Name_Min { get { return 1; } }
		/// <summary> Default Name value. </summary>
		public static UInt32 Name_Default { get { return 0; } }
		/// <summary> Value by which the value can be incremented or decremented by. Should be a factor of (max - min). </summary>
		public static UInt32 Name_Increment { get { return 1; } }
		/// <summary> Precision of the value. </summary>
		public static byte Name_Precision { get { return 1; } }
		/// <summary> Is the value read only. </summary>
		public static bool Name_ReadOnly { get { return false; } }
		/// <summary> Size Count of Array. Zero if not a array. </summary>
		public static UInt32 Name_ArrayCount { get { return 0; } }
		/// <summary> Property Description. </summary>
		public static string Name_Description { get { return "Name is the user defined name that will be given to an object."; } }
		/// <summary> PropertyID. </summary>
		public static UInt32 Name_PropertyID { get { return 0x1002E; } }
		/// <summary> Mute Property. </summary>
		/// <remarks> Mute is used to halt the audio flow within the object. 0 = off, 1 = on, 2 = toggle (used in commands only). </remarks>
		public static byte Mute_Max { get { return 2; } }
		/// <summary> Mute Property. </summary>
		/// <remarks> Mute is used to halt the audio flow within the object. 0 = off, 1 = on, 2 = toggle (used in commands only). </remarks>
		public static byte Mute_Min { get { return 0; } }
		/// <summary> Default Mute value. </summary>
		public static byte Mute_Default { get { return 0; } }
		/// <summary> Value by which the value can be incremented or decremented by. Should be a factor of (max - min). </summary>
		public static byte Mute_Increment { get { return 1; } }
		/// <summary> Precision of the value. </summary>
		public static byte Mute_Precision { get { return 1; } }
		/// <summary> Is the value read only. </summary>
		public static bool Mute_ReadOnly { get { return false; } }
		/// <summary> Size Count of Array. Zero if not a array. </summary>
		public static UInt32 Mute_ArrayCount { get { return 0; } }
		/// <summary> Property Description. </summary>
		public static string Mute_Description { get { return "Mute is used to halt the audio flow within the object. 0 = off, 1 = on, 2 = toggle (used in commands only)."; } }
		/// <summary> PropertyID. </summary>
		public static UInt32 Mute_PropertyID { get { return 0x1002F; } }
		/// <summary> Gain Property. </summary>
		/// <remarks> GainMax will limit the maximum level of gain within the object to a new value. The value of this property cannot be lower than the minimum gain level or the value of GainMin. </remarks>
		public static Decimal Gain_Max { get { return (Decimal)12.00; } }
		/// <summary> Gain Property. </summary>
		/// <remarks> GainMax will limit the maximum level of gain within the object to a new value. The value of this property cannot be lower than the minimum gain level or the value of GainMin. </remarks>
		public static Decimal Gain_Min { get { return (Decimal)(-12.00); } }
		/// <summary> Default Gain value. </summary>
		public static Decimal Gain_Default { get { return (Decimal)12.00; } }
		/// <summary> Value by which the value can be incremented or decremented by. Should be a factor of (max - min). </summary>
		public static Decimal Gain_Increment { get { return (Decimal)0.50; } }
		/// <summary> Precision of the value. </summary>
		public static byte Gain_Precision { get { return 2; } }
		/// <summary> Is the value read only. </summary>
		public static bool Gain_ReadOnly { get { return false; } }
		/// <summary> Size Count of Array. Zero if not a array. </summary>
		public static UInt32 Gain_ArrayCount { get { return 0; } }
		/// <summary> Property Description. </summary>
		public static string Gain_Description { get { return "GainMax will limit the maximum level of gain within the object to a new value. The value of this property cannot be lower than the minimum gain level or the value of GainMin."; } }
		/// <summary> PropertyID. </summary>
		public static UInt32 Gain_PropertyID { get { return 0x10030; } }
		/// <summary> GainMax Property. </summary>
		/// <remarks> GainMax will limit the maximum level of gain within the object to a new value. The value of this property cannot be lower than the minimum gain level or the value of GainMin. </remarks>
		public static Decimal GainMax_Max { get { return (Decimal)12.00; } }
		/// <summary> GainMax Property. </summary>
		/// <remarks> GainMax will limit the maximum level of gain within the object to a new value. The value of this property cannot be lower than the minimum gain level or the value of GainMin. </remarks>
		public static Decimal GainMax_Min { get { return (Decimal)(-12.00); } }
		/// <summary> Default GainMax value. </summary>
		public static Decimal GainMax_Default { get { return (Decimal)12.00; } }
		/// <summary> Value by which the value can be incremented or decremented by. Should be a factor of (max - min). </summary>
		public static Decimal GainMax_Increment { get { return (Decimal)0.50; } }
		/// <summary> Precision of the value. </summary>
		public static byte GainMax_Precision { get { return 2; } }
		/// <summary> Is the value read only. </summary>
		public static bool GainMax_ReadOnly { get { return false; } }
		/// <summary> Size Count of Array. Zero if not a array. </summary>
		public static UInt32 GainMax_ArrayCount { get { return 0; } }
		/// <summary> Property Description. </summary>
		public static string GainMax_Description { get { return "GainMax will limit the maximum level of gain within the object to a new value. The value of this property cannot be lower than the minimum gain level or the value of GainMin."; } }
		/// <summary> PropertyID. </summary>
		public static UInt32 GainMax_PropertyID { get { return 0x10031; } }
		/// <summary> GainMin Property. </summary>
		/// <remarks> GainMin will limit the minimum level of gain within the objet to a new value. The value of this property cannot be higher than the maximum gain level or the value of GainMax. </remarks>
		public static Decimal GainMin_Max { get { return (Decimal)12.00; } }
		/// <summary> GainMin Property. </summary>
		/// <remarks> GainMin will limit the minimum level of gain within the objet to a new value. The value of this property cannot be higher than the maximum gain level or the value of GainMax. </remarks>
		public static Decimal GainMin_Min { get { return (Decimal)(-12.00); } }
		/// <summary> Default GainMin value. </summary>
		public static Decimal GainMin_Default { get { return (Decimal)(-12.00); } }
		/// <summary> Value by which the value can be incremented or decremented by. Should be a factor of (max - min). </summary>
		public static Decimal GainMin_Increment { get { return (Decimal)0.50; } }
		/// <summary> Precision of the value. </summary>
		public static byte GainMin_Precision { get { return 2; } }
		/// <summary> Is the value read only. </summary>
		public static bool GainMin_ReadOnly { get { return false; } }
		/// <summary> Size Count of Array. Zero if not a array. </summary>
		public static UInt32 GainMin_ArrayCount { get { return 0; } }
		/// <summary> Property Description. </summary>
		public static string GainMin_Description { get { return "GainMin will limit the minimum level of gain within the objet to a new value. The value of this property cannot be higher than the maximum gain level or the value of GainMax."; } }
		/// <summary> PropertyID. </summary>
		public static UInt32 GainMin_PropertyID { get { return 0x10032; } }
		#endregion

		/// <summary> SetDefaultValues function. </summary>
		/// <remarks> Sets all the properties in this object to their default values. </remarks>
		public virtual void SetDefaultValues()
		{
			ID = 0;
			Name = "";
			Mute = 0;
			// The default gain is the top of the range and matches Gain_Default.
			Gain = (Decimal)12.00;
			GainMax = (Decimal)12.00;
			GainMin = (Decimal)(-12.00);
			AGC.SetDefaultValues();
			// AGC.ID is set after AGC.SetDefaultValues so that the AGC default reset does not
			// overwrite it.
			AGC.ID = 1;
			LocationID.SetDefaultValues();
		}

		/// <summary> This function copies all the value from another instance of this object into this instance. </summary>
		public void SetValues(CUsbReceive usbreceive)
		{
			ID = usbreceive.ID;
			Name = usbreceive.Name;
			Mute = usbreceive.Mute;
			Gain = usbreceive.Gain;
			GainMax = usbreceive.GainMax;
			GainMin = usbreceive.GainMin;
			// The children are copied into new instances so that this object never shares its AGC
			// or LocationID with the source.
			AGC = new CAutomaticGainControl(usbreceive.AGC);
			LocationID = new CLocationID(usbreceive.LocationID);
		}

		/// <summary> This function checks this instance of the CUsbReceive object with another CUsbReceive object to determine if they are equal. </summary>
		public override bool Equals(object other)
		{
			// Equality also covers AGC and LocationID through their own Equals methods.
			return other is CUsbReceive
			         && _UsbReceive.ID == ((CUsbReceive)other)._UsbReceive.ID
			         && _UsbReceive.Name == ((CUsbReceive)other)._UsbReceive.Name
			         && _UsbReceive.Mute == ((CUsbReceive)other)._UsbReceive.Mute
			         && _UsbReceive.Gain == ((CUsbReceive)other)._UsbReceive.Gain
			         && _UsbReceive.GainMax == ((CUsbReceive)other)._UsbReceive.GainMax
			         && _UsbReceive.GainMin == ((CUsbReceive)other)._UsbReceive.GainMin
			         && _AGC.Equals(((CUsbReceive)other)._AGC)
			         && _LocationID.Equals(((CUsbReceive)other)._LocationID);
		}

		/// <summary> Base GetHashCode function. </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}


		/// <summary> IsValid function. </summary>
		/// <remarks> Checks the validity of the current values of this object. </remarks>
		public virtual bool IsValid()
		{
			return !(IsValidID(_UsbReceive.ID) == false
			         && IsValidName(_UsbReceive.Name) == false
			         && IsValidMute(_UsbReceive.Mute) == false
			         && IsValidGain(_UsbReceive.Gain) == false
			         && IsValidGainMax(_UsbReceive.GainMax) == false)
			         || IsValidGainMin(_UsbReceive.GainMin) == true;
		}

		/// <summary> GetPayloadData function. </summary>
		/// <remarks> This function will create a payload that can be sent out to be used to update the specified object. </remarks>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool status = true;
			// Payload type 0x19 must match the type that SetPayloadData accepts.
			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.UsbReceive, 3);
			try
			{
				C1Packet.SPayload name_payload = C1Packet.CreateStringPayload(_UsbReceive.Name, 0);
				C1Packet.SPayload agc_payload; _AGC.GetPayloadData(out agc_payload);
				C1Packet.SPayload locationid_payload; _LocationID.GetPayloadData(out locationid_payload);

				UInt32 buffer_pos = 0;
				// The layout is a 4-byte ID, the name payload, 1 Mute byte, three 16-byte gain
				// slots, the AGC payload and the LocationID payload. For example, with a 20-byte
				// name, 30-byte AGC and 40-byte location payload: 4 + 20 + 1 + 48 + 30 + 40 = 143
				// bytes.
				UInt32 packPayLen = 4 + name_payload.Header.PayloadLength + 1 + 16 + 16 + 16 + agc_payload.Header.PayloadLength + locationid_payload.Header.PayloadLength;
				payload.Payload = new byte[packPayLen];
				BitConverter.GetBytes(_UsbReceive.ID).CopyTo(payload.Payload, buffer_pos);
				buffer_pos += 4;
				C1Packet.PayloadToByteArray(name_payload).CopyTo(payload.Payload, buffer_pos);
				buffer_pos += name_payload.Header.PayloadLength;
				payload.Payload[buffer_pos++] = _UsbReceive.Mute;
				// Each gain is written as a 4-byte float at the start of its 16-byte slot, and the
				// remaining bytes stay zero from the array allocation. Every 0.5 step between -12
				// and 12 converts to float exactly.
				BitConverter.GetBytes((float)_UsbReceive.Gain).CopyTo(payload.Payload, buffer_pos);
				buffer_pos += 16;
				BitConverter.GetBytes((float)_UsbReceive.GainMax).CopyTo(payload.Payload, buffer_pos);
				buffer_pos += 16;
				BitConverter.GetBytes((float)_UsbReceive.GainMin).CopyTo(payload.Payload, buffer_pos);
				buffer_pos += 16;
				C1Packet.PayloadToByteArray(agc_payload).CopyTo(payload.Payload, buffer_pos);
				buffer_pos += agc_payload.Header.PayloadLength;
				C1Packet.PayloadToByteArray(locationid_payload).CopyTo(payload.Payload, buffer_pos);
				buffer_pos += locationid_payload.Header.PayloadLength;

				// The payload length is filled in only after every field has been written.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				status = false;
			}
			return status;
		}

		/// <summary> SetPayloadData function. </summary>
		/// <remarks> This function will parse a payload that is passed in to update the current object. </remarks>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
		{
			bool status = true;
			if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.UsbReceive)
			{
				try
				{
					// When sendNotifications is false, the per-property events are suppressed and
					// a single "UsbReceive" event is raised at the end.
					if (sendNotifications == false) _SendNotification = false;
					UInt32 buffer_pos = 0;
					// With isCopy, the ID, Name and LocationID of this object are kept, so
					// settings can be taken from another channel without taking its identity.
					// Their bytes are still stepped over so that the following fields line up.
					if (isCopy == false)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)buffer_pos);
					}
					buffer_pos += 4;
					C1Packet.SPayload name_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref buffer_pos);
					if (isCopy == false)
					{
						Name = Encoding.UTF8.GetString(name_payload.Payload);
					}
					// An incoming 2 toggles Mute rather than being stored.
					Mute = payload.Payload[buffer_pos++];
					// The float is read from the first 4 bytes of each 16-byte slot, matching
					// GetPayloadData. The setter then applies the clamp and the 0.5 step check.
					Gain = (Decimal)(BitConverter.ToSingle(payload.Payload, (int)buffer_pos));
					buffer_pos += 16;
					GainMax = (Decimal)(BitConverter.ToSingle(payload.Payload, (int)buffer_pos));
					buffer_pos += 16;
					GainMin = (Decimal)(BitConverter.ToSingle(payload.Payload, (int)buffer_pos));
					buffer_pos += 16;
					C1Packet.SPayload agc_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref buffer_pos);
					// The AGC is parsed even for a copy, and both flags are passed down to it.
					AGC.SetPayloadData(agc_payload, isCopy, sendNotifications);
					C1Packet.SPayload locationid_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref buffer_pos);
					if (isCopy == false)
					{
						LocationID.SetPayloadData(locationid_payload, isCopy, sendNotifications);
					}
					if (sendNotifications == false)
					{
						_SendNotification = true;
						// Notifications are re-enabled before the summary event is raised so that
						// OnPropertyChanged actually sends it.
						OnPropertyChanged("UsbReceive");
					}
				}
				catch
				{
					if (sendNotifications == false) _SendNotification = true;
					status = false;
				}
			}
			else
			{
				status = false;
			}
			return status;
		}

		/// <summary> SetLocationNodes Proeprty specific function. </summary>
		/// <remarks> This function can prepare the object for transmitting to a device. This will double check to make sure the current object's information is in the correct location. </remarks>
		public virtual void SetLocationNodes(CIDNode[] nodes , bool addNode = true)
		{
			// With addNode, this object's node (type 0x0F, its ID) is appended to the parent's
			// path and stored as LocationID. For example, a 2-node parent path gives Count 3.
			// Count is cast to byte, so paths longer than 255 nodes wrap.
			if(addNode == true)
			{
				CIDNode node = new CIDNode();
				node.ObjectID = ID;
				node.Type = (ushort)Constants.EObjects.UsbReceive;
				// A new array is built so that the caller's array is never modified. A null nodes
				// argument throws.
				CIDNode[] nodes_temp = new CIDNode[nodes.Length + 1];
				for(int i = 0; i < nodes.Length; ++i)
				{
					nodes_temp[i] = nodes[i];
				}
				nodes_temp[nodes_temp.Length - 1] = node;
				
				C1Packet.SPayload payload;
				LocationID.VersionNumber = 1;
				LocationID.Count = (byte)nodes_temp.Length;
				LocationID.IDNode = nodes_temp;
				LocationID.GetPayloadData(out payload);
				// TotalSize comes from the serialized payload, so the payload can be built only
				// after IDNode and Count are set.
				LocationID.TotalSize = payload.Header.PayloadLength;
			}
			// The AGC always receives this object's path extended by its own node, even when
			// addNode is false.
			_AGC.SetLocationNodes(LocationID.IDNode, true);
		}

		/// <summary> This function should be called first when searching for a specific child object. It looks in the current object to find it's children if that class is a composite classs. </summary>
		public virtual Object GetLocalObject(CLocationID locationid)
		{
			Object obj = null;
			CLocationID local = LocationID;
			// The requested path must be at least as long as this object's path and must start
			// with it. An equal length means this object, a longer path searches the children, and
			// anything else returns null.
			if (!(local.Count > locationid.Count))
			{
				Boolean isLocal = true;
				for (UInt16 i = 0; i < local.Count; ++i)
				{
					if (local.IDNode[i].Equals(locationid.IDNode[i]) == false)
					{
						isLocal = false;
						break;
					}
				}
				if (isLocal == true)
				{
					if (locationid.Count > local.Count)
					{
						obj = GetLocalObjectFromChild(locationid);
					}
					else
					{
						obj = this;
					}
				}
			}
			return obj;
		}

		/// <summary> This function should be called first when trying to update a specific child object. It looks in the current object to find it's children if that class is a composite classs. </summary>
		public virtual Boolean SetLocalObject(CLocationID locationid, Object obj)
		{
			Boolean ret_obj = false;
			CLocationID local = LocationID;
			if (!(local.Count > locationid.Count))
			{
				Boolean isLocal = true;
				for (UInt16 i = 0; i < local.Count; ++i)
				{
					if (!local.IDNode[i].Equals(locationid.IDNode[i]))
					{
						isLocal = false;
						break;
					}
				}
				if (isLocal == true)
				{
					if (locationid.Count > local.Count)
					{
						ret_obj = SetLocalObjectToChild(locationid, obj);
					}
					else
					{
						// At this object's own path, only a CUsbReceive is accepted. Any other
						// type returns false.
						if (obj is CUsbReceive)
						{
							SetValues((CUsbReceive)obj);
							ret_obj = true;
						}
					}
				}
			}
			return ret_obj;
		}

		/// <summary> This function can return the value of a specific property at a specific array element in a object. </summary>
		public virtual Object GetValue(CLocationID locationid, UInt32 propertyid)
		{
			Object objvalue = null;
			Object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CUsbReceive)
				{
					// The case labels match the *_PropertyID statics. An unknown property ID
					// returns null.
					switch (propertyid)
					{
						case 0x9A:
							objvalue = ID;
							break;
						case 0x1002E:
							objvalue = Name;
							break;
						case 0x1002F:
							objvalue = Mute;
							break;
						case 0x10030:
							objvalue = Gain;
							break;
						case 0x10031:
							objvalue = GainMax;
							break;
						case 0x10032:
							objvalue = GainMin;
							break;
					}
				}
				else if (obj is CAutomaticGainControl)
				{
					// The lookup is handed to the AGC with the same path. Any other descendant
					// type returns null.
					objvalue = ((CAutomaticGainControl)obj).GetValue(locationid, propertyid);
				}
			}
			return objvalue;
		}

		/// <summary> This function can set the value of a specific property at a specific array element in a object. </summary>
		public virtual Boolean SetValue(CLocationID locationid, UInt32 propertyid, Object value)
		{
			Boolean ret_val = false;
			Object obj = GetLocalObject(locationid);
			if (obj != null)
			{
				if (obj is CUsbReceive)
				{
					// Convert throws on unconvertible values, and the exception is not caught
					// here.
					switch (propertyid)
					{
						case 0x9A:
							ID = Convert.ToUInt32(value);
							break;
						case 0x1002E:
							Name = Convert.ToString(value);
							break;
						case 0x1002F:
							Mute = Convert.ToByte(value);
							break;
						case 0x10030:
							Gain = Convert.ToDecimal(value);
							break;
						case 0x10031:
							GainMax = Convert.ToDecimal(value);
							break;
						case 0x10032:
							GainMin = Convert.ToDecimal(value);
							break;
					}
					// True means the path matched this object, not that a value was stored. An
					// unknown property ID or a value rejected by the setter still returns true.
					ret_val = true;
				}
				else if (obj is CAutomaticGainControl)
				{
					ret_val = ((CAutomaticGainControl)obj).SetValue(locationid, propertyid, value);
				}
			}
			return ret_val;
		}

		// Validate Functions

		/// <summary> The IsValidID function detects whether the passed value is valid to be stored in the ID property. </summary>
		protected bool IsValidID(UInt32 id)
		{
			bool ret_val = true;
			// Every UInt32 up to 4294967000 is accepted, and the step of 1 always holds.
			if (id < 0 || id > 4294967000)
			{
				ret_val = false;
			}
			else if ((id - 0) % 1 != 0 && id != 4294967000)
			{
				ret_val = false;
			}
			return ret_val;
		}
		/// <summary> The IsValidName function detects whether the passed value is valid to be stored in the Name property. </summary>
		protected bool IsValidName(string name)
		{
			bool ret_val = true;
			// Names of 1 to 64 characters are accepted, and null is rejected.
			if ((name == null || name.Length < 1) || name.Length > 64)
			{
				ret_val = false;
			}
			return ret_val;
		}
		/// <summary> The IsValidMute function detects whether the passed value is valid to be stored in the Mute property. </summary>
		protected bool IsValidMute(byte mute)
		{
			bool ret_val = true;
			if (mute < 0 || mute > 2)
			{
				ret_val = false;
			}
			else if ((mute - 0) % 1 != 0 && mute != 2)
			{
				ret_val = false;
			}
			return ret_val;
		}
		/// <summary> The IsValidGain function detects whether the passed value is valid to be stored in the Gain property. </summary>
		protected bool IsValidGain(Decimal gain)
		{
			bool ret_val = true;
			// The check works in thousandths, so gain * 1000, rounded to Int64, must lie within
			// ±12000 and be a multiple of 500. For example, 3.5 gives 3500 and is valid, while
			// 3.25 gives 3250, remainder 250, and is rejected. The rounding means 3.0004 counts as
			// 3000 and passes.
			if (Convert.ToInt64(gain * 1000) < Convert.ToInt64((Decimal)(-12000.00)) || Convert.ToInt64(gain * 1000) > Convert.ToInt64((Decimal)12000.00))
			{
				ret_val = false;
			}
			else if (Convert.ToInt64(gain * 1000) % Convert.ToInt64((Decimal)500.00) != 0 && gain != (Decimal)12.00)
			{
				ret_val = false;
			}
			return ret_val;
		}
		/// <summary> The IsValidGainMax function detects whether the passed value is valid to be stored in the GainMax property. </summary>
		protected bool IsValidGainMax(Decimal gainmax)
		{
			bool ret_val = true;
			// Uses the same thousandths check as IsValidGain.
			if (Convert.ToInt64(gainmax * 1000) < Convert.ToInt64((Decimal)(-12000.00)) || Convert.ToInt64(gainmax * 1000) > Convert.ToInt64((Decimal)12000.00))
			{
				ret_val = false;
			}
			else if (Convert.ToInt64(gainmax * 1000) % Convert.ToInt64((Decimal)500.00) != 0 && gainmax != (Decimal)12.00)
			{
				ret_val = false;
			}
			return ret_val;
		}
		/// <summary> The IsValidGainMin function detects whether the passed value is valid to be stored in the GainMin property. </summary>
		protected bool IsValidGainMin(Decimal gainmin)
		{
			bool ret_val = true;
			// Uses the same thousandths check as IsValidGain.
			if (Convert.ToInt64(gainmin * 1000) < Convert.ToInt64((Decimal)(-12000.00)) || Convert.ToInt64(gainmin * 1000) > Convert.ToInt64((Decimal)12000.00))
			{
				ret_val = false;
			}
			else if (Convert.ToInt64(gainmin * 1000) % Convert.ToInt64((Decimal)500.00) != 0 && gainmin != (Decimal)12.00)
			{
				ret_val = false;
			}
			return ret_val;
		}

		/// <summary> This function is used to check if two objects of type CAutomaticGainControl are equal. </summary>
		/// <remarks> This function should not be used for comparing objects. </remarks>
		public Boolean AGCEquals(CAutomaticGainControl other)
		{
			Boolean ret_val = true;
			ret_val = _AGC.Equals(other);
			return ret_val;
		}

		/// <summary> This function is used to check if two objects of type CLocationID are equal. </summary>
		/// <remarks> This function should not be used for comparing objects. </remarks>
		public Boolean LocationIDEquals(CLocationID other)
		{
			Boolean ret_val = true;
			ret_val = _LocationID.Equals(other);
			return ret_val;
		}

		/// <summary>
		/// The AGC is the only child searched below this object.
		/// </summary>
		protected virtual Object GetLocalObjectFromChild(CLocationID locationid)
		{
			Object obj = null;
			if (obj == null)
			{
				// Locate AGC
				obj = _AGC.GetLocalObject(locationid);
			}
			return obj;
		}

		/// <summary>
		/// The AGC is the only child that can be updated below this object.
		/// </summary>
		protected virtual Boolean SetLocalObjectToChild(CLocationID locationid, Object obj)
		{
			Boolean ret_obj = false;
			if (ret_obj == false)
			{
				// Set AGC
				ret_obj = _AGC.SetLocalObject(locationid, obj);
			}
			return ret_obj;
		}
		
		// INotifyPropertyChanged Implementations

		/// <summary> This event handler can be subscribed to in order to proactively be notified of changes in this object. </summary>
		public virtual event PropertyChangedEventHandler PropertyChanged;

		// Prevents all notifications from being sent out for bulk updates. The updated function should send this notification so users know they can requery for the updated values.
		private bool _SendNotification = true;

		/// <summary> This function is used to send a notification out to the users that a property in this object has changed. </summary>
		protected virtual void OnPropertyChanged(string name)
		{
			// Individual events stay silent during a bulk update in SetPayloadData, which sends
			// one "UsbReceive" event instead.
			if (PropertyChanged != null && _SendNotification)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
