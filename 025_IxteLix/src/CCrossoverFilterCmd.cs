/*
 * Holds a crossover filter command (frequency, slope, filter subtype, enable state, identifiers,
 * group data, a message and a nested location id) and converts it to and from a C1Packet packet.
 * Each numeric setter clamps its input to a fixed range and then validates it before storing it
 * and raising PropertyChanged; string setters only validate. GetPacketData writes the fields in a
 * fixed sequence and SetPacketData reads them in that same sequence, so their offsets must change
 * together. The static properties publish ranges, defaults, steps and property ids for Frequency,
 * Slope, FilterSubType and Enable.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace IxteLix
{
	public class CCrossoverFilterCmd : ICrossoverFilterCmd, INotifyPropertyChanged
	{
		#region Data Structure
		/// <summary>
		/// Frequency and Slope are decimal in memory but are cast to float when written and cast
		/// back to decimal when read.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SCrossoverFilterCmd
		{
			public decimal Frequency;
			public UInt16 Type;
			public bool SuccessStatus;
			public UInt32 ID;
			public byte Enable;
			public String Message;
			public String GroupName;
			public UInt32 GroupID;
			public UInt16 GroupType;
			public decimal Slope;
			public UInt16 FilterSubType;
		}
		#endregion

		#region Member
		private SCrossoverFilterCmd _CrossoverFilterCmd = new SCrossoverFilterCmd();

		/// <summary>
		/// The nested location, serialized last in the packet; SetValues replaces it with a new
		/// instance built from the source's location.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();
		#endregion

		#region Constructors
		/// <summary>
		/// The strings start empty so the struct holds no null before SetDefaultValues runs.
		/// </summary>
		public CCrossoverFilterCmd()
		{
			_CrossoverFilterCmd.Message = String.Empty;
			_CrossoverFilterCmd.GroupName = String.Empty;

			SetDefaultValues();
		}

		public CCrossoverFilterCmd(CCrossoverFilterCmd crossoverfiltercmd)
			: this()
		{
			SetValues(crossoverfiltercmd);
		}
		~CCrossoverFilterCmd()
		{ }
		#endregion

		#region Properties
		public decimal Frequency
		{
			get { return _CrossoverFilterCmd.Frequency; }
			// Input is clamped to 20..20000, so 25000 becomes 20000 and 5 becomes 20; a value
			// inside the range but off the 0.01 step, such as 100.005, is then rejected by
			// IsValidFrequency and the old frequency is kept.
			set
			{
				decimal input = value;

				if (input > 20000m)
					input = 20000m;

				if (input < 20m)
					input = 20m;

				if (IsValidFrequency(input))
				{
					_CrossoverFilterCmd.Frequency = input;

					OnPropertyChanged("Frequency"); 
				}
			}
		}

		public UInt16 Type
		{
			get { return _CrossoverFilterCmd.Type; }
			// IsValidType accepts every ushort, so any value assigned here is stored.
			set
			{
				UInt16 input = value;

				if (input > 65535)
					input = 65535;

				if (input < 0)
					input = 0;

				if (IsValidType(input))
				{
					_CrossoverFilterCmd.Type = input;

					OnPropertyChanged("Type"); 
				}
			}
		}

		public bool SuccessStatus
		{
			get { return _CrossoverFilterCmd.SuccessStatus; }
			set
			{
				bool input = value;

				if (IsValidSuccessStatus(input))
				{
					_CrossoverFilterCmd.SuccessStatus = input;

					OnPropertyChanged("SuccessStatus"); 
				}
			}
		}

		public UInt32 ID
		{
			get { return _CrossoverFilterCmd.ID; }
			// Values above 4294967000 are clamped, so UInt32.MaxValue (4294967295) is stored as
			// 4294967000; anything at or below that passes IsValidID unchanged.
			set
			{
				UInt32 input = value;

				if (input > 4294967000u)
					input = 4294967000u;

				if (input < 0u)
					input = 0u;

				if (IsValidID(input))
				{
					_CrossoverFilterCmd.ID = input;

					OnPropertyChanged("ID"); 
				}
			}
		}

		public byte Enable
		{
			get { return _CrossoverFilterCmd.Enable; }
			// Values above 2 are clamped to 2, so 5 is stored as 2; 0, 1 and 2 pass unchanged.
			set
			{
				byte input = value;

				if (input > 2)
					input = 2;

				if (input < 0)
					input = 0;

				if (IsValidEnable(input))
				{
					_CrossoverFilterCmd.Enable = input;

					OnPropertyChanged("Enable"); 
				}
			}
		}

		public String Message
		{
			get { return _CrossoverFilterCmd.Message; }
			// A null or a string over 256 characters is ignored, leaving the previous message and
			// raising no event; GroupName below follows the same rule.
			set
			{
				String input = value;

				if (IsValidMessage(input))
				{
					_CrossoverFilterCmd.Message = input;

					OnPropertyChanged("Message");
				}
			}
		}

		public String GroupName
		{
			get { return _CrossoverFilterCmd.GroupName; }
			set
			{
				String input = value;

				if (IsValidGroupName(input))
				{
					_CrossoverFilterCmd.GroupName = input;

					OnPropertyChanged("GroupName");
				}
			}
		}

		public UInt32 GroupID
		{
			get { return _CrossoverFilterCmd.GroupID; }
			set
			{
				UInt32 input = value;

				if (input > 4294967000u)
					input = 4294967000u;

				if (input < 0u)
					input = 0u;

				if (IsValidGroupID(input))
				{
					_CrossoverFilterCmd.GroupID = input;

					OnPropertyChanged("GroupID"); 
				}
			}
		}

		public UInt16 GroupType
		{
			get { return _CrossoverFilterCmd.GroupType; }
			set
			{
				UInt16 input = value;

				if (input > 65535)
					input = 65535;

				if (input < 0)
					input = 0;

				if (IsValidGroupType(input))
				{
					_CrossoverFilterCmd.GroupType = input;

					OnPropertyChanged("GroupType"); 
				}
			}
		}

		public decimal Slope
		{
			get { return _CrossoverFilterCmd.Slope; }
			set
			{
				// Clamped to 12..24 and then required to sit on a 0.01 step: 18.5 is stored, 30
				// becomes 24, and 18.505 is rejected, leaving the previous slope.
				decimal input = value;

				if (input > 24m)
					input = 24m;

				if (input < 12m)
					input = 12m;

				if (IsValidSlope(input))
				{
					_CrossoverFilterCmd.Slope = input;

					OnPropertyChanged("Slope"); 
				}
			}
		}

		public UInt16 FilterSubType
		{
			get { return _CrossoverFilterCmd.FilterSubType; }
			set
			{
				// Clamped into 2..3, so 0 and 1 become 2 and any value above 3 becomes 3.
				UInt16 input = value;

				if (input > 3)
					input = 3;

				if (input < 2)
					input = 2;

				if (IsValidFilterSubType(input))
				{
					_CrossoverFilterCmd.FilterSubType = input;

					OnPropertyChanged("FilterSubType"); 
				}
			}
		}

		public CLocationID LocationID
		{
			get { return _LocationID; }
			// Stores the reference as given, with no validation and no change event.
			set
			{
				_LocationID = value;
			}
		}
		#endregion

		#region Public Static Properties
		// The limits the command language reads for a crossover: the ranges the setters above clamp
		// to, and the property ids the crossover statement reads its values by.
		public static decimal Frequency_Max { get { return 20000.00M; } }
		/// <summary>
		/// The setters and validators use literal limits rather than these properties, so a changed
		/// range must be updated in both places.
		/// </summary>
		public static decimal Frequency_Min { get { return 20.00M; } }
		public static decimal Frequency_Default { get { return 1000.00M; } }
		public static decimal Frequency_Increment { get { return 0.01M; } }
		public static byte Frequency_Precision { get { return 2; } }
		public static uint Frequency_PropertyID { get { return 29; } }
		public static decimal Slope_Max { get { return 24M; } }
		public static decimal Slope_Min { get { return 12M; } }
		public static decimal Slope_Default { get { return 12M; } }
		public static decimal Slope_Increment { get { return 0.01M; } }
		public static byte Slope_Precision { get { return 2; } }
		public static uint Slope_PropertyID { get { return 65621; } }
		public static UInt16 FilterSubType_Max { get { return 3; } }
		public static UInt16 FilterSubType_Min { get { return 2; } }
		public static UInt16 FilterSubType_Default { get { return 2; } }
		public static UInt16 FilterSubType_Increment { get { return 1; } }
		public static uint FilterSubType_PropertyID { get { return 65622; } }
		public static byte Enable_Max { get { return 2; } }
		public static byte Enable_Min { get { return 0; } }
		public static byte Enable_Default { get { return 0; } }
		public static byte Enable_Increment { get { return 1; } }
		public static uint Enable_PropertyID { get { return 178; } }
		#endregion

		#region Functions
		/// <summary>
		/// Resets go through the setters, and each one raises PropertyChanged when a handler is
		/// attached; Frequency 1000, Slope 12, FilterSubType 2 and Enable 0 match the _Default
		/// properties.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			Frequency = 1000m;
			Type = 0;
			SuccessStatus = false;
			ID = 0;
			Enable = 0;
			Message = "";
			GroupName = "";
			GroupID = 0;
			GroupType = 0;
			Slope = 12;
			FilterSubType = 2;
			LocationID.SetDefaultValues();
		}

		/// <summary>
		/// Copies through the setters, so every value is re-clamped and re-validated; a null
		/// argument throws on the first property read.
		/// </summary>
		public void SetValues(CCrossoverFilterCmd crossoverfiltercmd)
		{
			Frequency = crossoverfiltercmd.Frequency;
			Type = crossoverfiltercmd.Type;
			SuccessStatus = crossoverfiltercmd.SuccessStatus;
			ID = crossoverfiltercmd.ID;
			Enable = crossoverfiltercmd.Enable;
			Message = crossoverfiltercmd.Message;
			GroupName = crossoverfiltercmd.GroupName;
			GroupID = crossoverfiltercmd.GroupID;
			GroupType = crossoverfiltercmd.GroupType;
			Slope = crossoverfiltercmd.Slope;
			FilterSubType = crossoverfiltercmd.FilterSubType;
			LocationID = new CLocationID(crossoverfiltercmd.LocationID);
		}

		/// <summary>
		/// Compares all eleven struct fields plus LocationID; decimal == compares numerically, so
		/// 1000.0 equals 1000.00.
		/// </summary>
		public override bool Equals(object other)
		{
			return other is CCrossoverFilterCmd
				&& _CrossoverFilterCmd.Frequency == ((CCrossoverFilterCmd)other)._CrossoverFilterCmd.Frequency
				&& _CrossoverFilterCmd.Type == ((CCrossoverFilterCmd)other)._CrossoverFilterCmd.Type
				&& _CrossoverFilterCmd.SuccessStatus == ((CCrossoverFilterCmd)other)._CrossoverFilterCmd.SuccessStatus
				&& _CrossoverFilterCmd.ID == ((CCrossoverFilterCmd)other)._CrossoverFilterCmd.ID
				&& _CrossoverFilterCmd.Enable == ((CCrossoverFilterCmd)other)._CrossoverFilterCmd.Enable
				&& _CrossoverFilterCmd.Message == ((CCrossoverFilterCmd)other)._CrossoverFilterCmd.Message
				&& _CrossoverFilterCmd.GroupName == ((CCrossoverFilterCmd)other)._CrossoverFilterCmd.GroupName
				&& _CrossoverFilterCmd.GroupID == ((CCrossoverFilterCmd)other)._CrossoverFilterCmd.GroupID
				&& _CrossoverFilterCmd.GroupType == ((CCrossoverFilterCmd)other)._CrossoverFilterCmd.GroupType
				&& _CrossoverFilterCmd.Slope == ((CCrossoverFilterCmd)other)._CrossoverFilterCmd.Slope
				&& _CrossoverFilterCmd.FilterSubType == ((CCrossoverFilterCmd)other)._CrossoverFilterCmd.FilterSubType
				&& _LocationID.Equals(((CCrossoverFilterCmd)other)._LocationID);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return IsValidFrequency(_CrossoverFilterCmd.Frequency)
				|| IsValidType(_CrossoverFilterCmd.Type)
				|| IsValidSuccessStatus(_CrossoverFilterCmd.SuccessStatus)
				|| IsValidID(_CrossoverFilterCmd.ID)
				|| IsValidEnable(_CrossoverFilterCmd.Enable)
				|| IsValidMessage(_CrossoverFilterCmd.Message)
				|| IsValidGroupName(_CrossoverFilterCmd.GroupName)
				|| IsValidGroupID(_CrossoverFilterCmd.GroupID)
				|| IsValidGroupType(_CrossoverFilterCmd.GroupType)
				|| IsValidSlope(_CrossoverFilterCmd.Slope)
				|| IsValidFilterSubType(_CrossoverFilterCmd.FilterSubType);
		}

		/// <summary>
		/// Builds a whole packet of type CrossoverFilterCmd rather than a bare payload. There is no
		/// try block here, so an exception from any helper reaches the caller, whereas
		/// SetPacketData turns exceptions into false. The decimal-to-float casts here pair with the
		/// float-to-decimal casts in SetPacketData, so changing one type means changing both.
		/// </summary>
		public virtual C1Packet.SPacket GetPacketData()
		{
			C1Packet.SPacket packet;
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.CrossoverFilterCmd, 0x03);

			C1Packet.SPayload Messagepayload = C1Packet.CreateStringPayload(_CrossoverFilterCmd.Message, 0);
			C1Packet.SPayload GroupNamepayload = C1Packet.CreateStringPayload(_CrossoverFilterCmd.GroupName, 0);
			C1Packet.SPayload LocationIDpayload;
			_LocationID.GetPayloadData(out LocationIDpayload);

            UInt32 i = 0;
			UInt32 payloadLength;
			payloadLength = (Messagepayload.Header.PayloadLength + 24)
				+ (GroupNamepayload.Header.PayloadLength + 4)
				+ (2)
				+ (16)
				+ (2)
				+ LocationIDpayload.Header.PayloadLength;

			packet.Payload.Payload = new Byte[payloadLength];
			
			BitConverter.GetBytes((float)_CrossoverFilterCmd.Frequency).CopyTo(packet.Payload.Payload, i);
			i += 16;
			
			BitConverter.GetBytes(_CrossoverFilterCmd.Type).CopyTo(packet.Payload.Payload, i);
			i += 2;

			BitConverter.GetBytes(_CrossoverFilterCmd.SuccessStatus).CopyTo(packet.Payload.Payload, i);
			i += 1;

			BitConverter.GetBytes(_CrossoverFilterCmd.ID).CopyTo(packet.Payload.Payload, i);
			i += 4;

			// Enable goes out as one raw byte, and the post-increment moves i past it.
			packet.Payload.Payload[i++] = _CrossoverFilterCmd.Enable;

			// Each nested string payload advances i by its header length, so every later
			// fixed-size field shifts with the string lengths.
			C1Packet.PayloadToByteArray(Messagepayload).CopyTo(packet.Payload.Payload, i);
			i += Messagepayload.Header.PayloadLength;

			C1Packet.PayloadToByteArray(GroupNamepayload).CopyTo(packet.Payload.Payload, i);
			i += GroupNamepayload.Header.PayloadLength;

			BitConverter.GetBytes(_CrossoverFilterCmd.GroupID).CopyTo(packet.Payload.Payload, i);
			i += 4;

			BitConverter.GetBytes(_CrossoverFilterCmd.GroupType).CopyTo(packet.Payload.Payload, i);
			i += 2;

			BitConverter.GetBytes((float)_CrossoverFilterCmd.Slope).CopyTo(packet.Payload.Payload, i);
			i += 16;

			BitConverter.GetBytes(_CrossoverFilterCmd.FilterSubType).CopyTo(packet.Payload.Payload, i);
			i += 2;

			C1Packet.PayloadToByteArray(LocationIDpayload).CopyTo(packet.Payload.Payload, i);
			i += LocationIDpayload.Header.PayloadLength;

			// The packet length is computed only once the payload buffer is fully written.
			C1Packet.CalculatePacketLength(ref packet);

			return packet;
		}

		/// <summary>
		/// Reads the fields in write order. A packet of another payload type returns false with no
		/// field changed; a short or malformed buffer throws inside the try and returns false, with
		/// the fields read so far already updated. Values pass through the setters, so a decoded
		/// Enable of 7 is stored as 2, and each assignment raises its own event because this method
		/// does not mute notifications.
		/// </summary>
		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool result = true;
			
			if (packet.Payload.Header.PayloadType == (UInt16)Constants.EPayloadType.CrossoverFilterCmd)
			{
				try
				{
					UInt32 i = 0;

					Frequency = (decimal)BitConverter.ToSingle(packet.Payload.Payload, (int)i);
					i += 16;

					Type = BitConverter.ToUInt16(packet.Payload.Payload, (int)i);
					i += 2;

					SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)i);
					i += 1;

					ID = BitConverter.ToUInt32(packet.Payload.Payload, (int)i);
					i += 4;

					Enable = packet.Payload.Payload[i++];

					// ByteArrayToPayload advances i by ref past the nested payload; the string
					// bytes are decoded as UTF-8.
					C1Packet.SPayload Messagepayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref i);
					Message = System.Text.Encoding.UTF8.GetString(Messagepayload.Payload);

					C1Packet.SPayload GroupNamepayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref i);
					GroupName = System.Text.Encoding.UTF8.GetString(GroupNamepayload.Payload);

					GroupID = BitConverter.ToUInt32(packet.Payload.Payload, (int)i);
					i += 4;

					GroupType = BitConverter.ToUInt16(packet.Payload.Payload, (int)i);
					i += 2;

					Slope = (decimal)BitConverter.ToSingle(packet.Payload.Payload, (int)i);
					i += 16;

					FilterSubType = BitConverter.ToUInt16(packet.Payload.Payload, (int)i);
					i += 2;

					C1Packet.SPayload LocationIDpayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref i);
					LocationID.SetPayloadData(LocationIDpayload);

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
		#endregion

		#region Protected Functions
		/// <summary>
		/// Works in thousandths so the step test is an integer modulo: value × 1000 must lie in
		/// 20000..20000000 and be a multiple of 10, which is a 0.01 step. Example: 440.25 gives
		/// 440250, and 440250 % 10 = 0, so it passes; 440.255 gives 440255 and fails.
		/// Convert.ToInt64 rounds, so 440.2501 becomes 440250 and also passes.
		/// </summary>
		protected bool IsValidFrequency(decimal frequency)
		{
			bool result = true;
			
			if (Convert.ToInt64(frequency * 1000) < Convert.ToInt64(20000m) || Convert.ToInt64(frequency * 1000) > Convert.ToInt64(20000000m))
			{
				result = false;
			}
			else if (Convert.ToInt64(frequency * 1000) % Convert.ToInt64(10m) != 0 && frequency != 20000m)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// The range test cannot fail for a ushort, and the step test with modulus 1 never fails,
		/// so every value passes.
		/// </summary>
		protected bool IsValidType(UInt16 type)
		{
			bool result = true;
			if (type < 0 || type > 65535)
			{
				result = false;
			}
			else if (((type - 0) % 1 != 0) && (type != 65535))
			{
				result = false;
			}

			
			return result;
		}
		protected bool IsValidSuccessStatus(bool successstatus)
		{
			return true;
		}
		/// <summary>
		/// Accepts 0..4294967000; the step test with modulus 1 never fails, so only the upper bound
		/// matters.
		/// </summary>
		protected bool IsValidID(UInt32 id)
		{
			bool result = true;
			if (id < 0u || id > 4294967000u)
			{
				result = false;
			}
			else if (((id - 0u) % 1u != 0u) && (id != 4294967000u))
			{
				result = false;
			}

			
			return result;
		}
		/// <summary>
		/// Accepts 0, 1 and 2; any byte above 2 fails the range test.
		/// </summary>
		protected bool IsValidEnable(byte enable)
		{
			bool result = true;
			if (enable < 0 || enable > 2)
			{
				result = false;
			}
			else if (((enable - 0) % 1 != 0) && (enable != 2))
			{
				result = false;
			}

			
			return result;
		}
		/// <summary>
		/// Null is rejected before Length is read; strings of 0..256 characters pass, including the
		/// empty string.
		/// </summary>
		protected bool IsValidMessage(String message)
		{
			bool result = true;
			if (message == null || !(message.Length >= 0 && message.Length <= 256))
			{
				result = false;
			}
	
			return result;
		}
		protected bool IsValidGroupName(String groupname)
		{
			bool result = true;
			if (groupname == null || !(groupname.Length >= 0 && groupname.Length <= 256))
			{
				result = false;
			}
	
			return result;
		}
		protected bool IsValidGroupID(UInt32 groupid)
		{
			bool result = true;
			if (groupid < 0u || groupid > 4294967000u)
			{
				result = false;
			}
			else if (((groupid - 0u) % 1u != 0u) && (groupid != 4294967000u))
			{
				result = false;
			}

			
			return result;
		}
		protected bool IsValidGroupType(UInt16 grouptype)
		{
			bool result = true;
			if (grouptype < 0 || grouptype > 65535)
			{
				result = false;
			}
			else if (((grouptype - 0) % 1 != 0) && (grouptype != 65535))
			{
				result = false;
			}

			
			return result;
		}
		/// <summary>
		/// Same thousandths method as IsValidFrequency with bounds 12000..24000: 12.34 gives 12340
		/// and passes, while 12.345 gives 12345 and fails.
		/// </summary>
		protected bool IsValidSlope(decimal slope)
		{
			bool result = true;
			
			if (Convert.ToInt64(slope * 1000) < Convert.ToInt64(12000m) || Convert.ToInt64(slope * 1000) > Convert.ToInt64(24000m))
			{
				result = false;
			}
			else if (Convert.ToInt64(slope * 1000) % Convert.ToInt64(10m) != 0 && slope != 24m)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Only 2 and 3 pass; the step test with modulus 1 never fails.
		/// </summary>
		protected bool IsValidFilterSubType(UInt16 filtersubtype)
		{
			bool result = true;
			if (filtersubtype < 2 || filtersubtype > 3)
			{
				result = false;
			}
			else if (((filtersubtype - 2) % 1 != 0) && (filtersubtype != 3))
			{
				result = false;
			}

			
			return result;
		}

		public bool LocationIDEquals(CLocationID other)
		{
			bool result = true;
			result = _LocationID.Equals(other);
			return result;
		}
		#endregion

		#region INotifyPropertyChanged Members
		public virtual event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// _SendNotification is never cleared in this class, so events depend only on a handler
		/// being attached.
		/// </summary>
		protected virtual void OnPropertyChanged(String name)
		{
			if (PropertyChanged != null && _SendNotification == true)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		private bool _SendNotification = true;
		#endregion

        #region Convert
        /// <summary>
        /// The V2 object's Bypass value maps to Enable. Every value passes through the setters
        /// after the defaults, so a Frequency of 10 is stored as 20 and a string that fails
        /// validation leaves the empty default.
        /// </summary>
        public CCrossoverFilterCmd(RmrProtocol_V2.CCrossoverFilterCmd obj) 
			: this()
        {
            Enable = obj.Bypass;	
			FilterSubType = obj.FilterSubType;	
			Frequency = obj.Frequency;	
			GroupID = obj.GroupID;	
			GroupName = obj.GroupName;	
			GroupType = obj.GroupType;	
			ID = obj.ID;	
			Message = obj.Message;	
			Slope = obj.Slope;	
			SuccessStatus = obj.SuccessStatus;	
			Type = obj.Type;	
			LocationID = new CLocationID(obj.LocationID);
        }
        #endregion
    }
}
