using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace IxteLix
{
	/// <summary>
	/// CSystemDefault class to hold and transmit and receive data.
	/// All random access to unordered data is through direct calls to the structure.
	/// All ordered playback access is through serialization to or deserialization from the ordered packet payload byte array.
	/// </summary>
	public class CSystemDefault : ISystemDefault, INotifyPropertyChanged
	{
		/// <summary>
		/// Packet bytes are written field by field in GetPacketData, not taken from this struct's
		/// layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SSystemDefault
		{
			public bool SuccessStatus;			// Whether the default was successfully set 
			public uint ID;			// ID of the library where set
			public string Message;			// Message explaining success or failure of default  
		}

		// Another constructor.
		public CSystemDefault(RmrProtocol_V2.CSystemDefault obj) : this()
		{
			// Assigning through the setters applies the ID clamp and message check to
			// older-version data. A rejected message leaves the empty default.
			this.ID = obj.ID;
			this.Message = obj.Message;
			this.SuccessStatus = obj.SuccessStatus;
		}

		// Another constructor.
		public CSystemDefault(RmrProtocol.CSystemDefault obj) : this()
		{
			this.ID = obj.ID;
			this.Message = obj.Message;
			this.SuccessStatus = obj.SuccessStatus;
		}

		// Contains real data in unordered structure.  Use Equals() and SetValues() methods to operate on structure data as needed.
		// Will not send notification when changed.
		private SSystemDefault _SystemDefault = new SSystemDefault();
		
		private bool _SendNotification = true;  // True:  Notify caller when data is modified


		// Default constructor.  This will set the default property values.
		public CSystemDefault()
		{
			// The field is set directly before the virtual SetDefaultValues call, so Message is
			// non-null even if an override does not set it.
			_SystemDefault.Message = String.Empty;
			SetDefaultValues();
		}

		// Another constructor.
		public CSystemDefault(CSystemDefault systemdefault) : this()
		{
			// A null argument throws NullReferenceException inside SetValues.
			SetValues(systemdefault);
		}
	
		// Destructor.
		~CSystemDefault()
		{
		}

	 	// SuccessStatus:  Whether the default was successfully set 
		public bool SuccessStatus
		{
			get 	
			{       
				return _SystemDefault.SuccessStatus;
			}
			set 	
			{      
				bool c = value;
				if (IsValidSuccessStatus(c))
				{
					_SystemDefault.SuccessStatus = c;
					// Raised on every accepted assignment, even when the value does not change.
					OnPropertyChanged("SuccessStatus");
				}
			}
		}
	
	 	// ID:  ID of the library where set
		public uint ID
		{
			get 	
			{       
				return _SystemDefault.ID;
			}
			set 	
			{   
				uint c = value;
				// Values above 4294967000 are clamped, not rejected, so 4294967295 is stored as
				// 4294967000. After clamping, IsValidID always accepts the value.
				if (c > 4294967000) c = 4294967000;	
				if (c < 0) c = 0;	
				if (IsValidID(c))
				{
					_SystemDefault.ID = c;
					OnPropertyChanged("ID");
				}
			}
		}
	
	 	// Message:  Message explaining success or failure of default  
		public string Message
		{
			get 	
			{       
				return _SystemDefault.Message;
			}
			set 	
			{      
				string c = value;
				// A null message or one over 256 characters is silently ignored. The old value
				// stays and no PropertyChanged is raised.
				if (IsValidMessage(c))
				{
					_SystemDefault.Message = c;
					OnPropertyChanged("Message");
				}
			}
		}
	
	
		// Set default values.
		public virtual void SetDefaultValues()
		{
			SuccessStatus = false;
			ID = 0;
			Message = "";
		}
	
		/// <summary>
		/// Copies through the setters, so on a live instance this raises up to three
		/// PropertyChanged events, one per property.
		/// </summary>
		public void SetValues(CSystemDefault systemdefault)
		{
			// Set properties.
			SuccessStatus = systemdefault.SuccessStatus;
			ID = systemdefault.ID;
			Message = systemdefault.Message;
		}

		public override bool Equals(System.Object other)
		{
			bool success = false;
				
			// Perform property comparisons if same type.
			if (other is CSystemDefault) 
			{
				// Fields are compared directly, not through the properties. The is-check also
				// accepts derived types, while null or any other type gives false.
				if (_SystemDefault.SuccessStatus != ((CSystemDefault)other)._SystemDefault.SuccessStatus)
				{
					return false;
				}
				if (_SystemDefault.ID != ((CSystemDefault)other)._SystemDefault.ID)
				{
					return false;
				}
				// String inequality here compares by value, ordinal and case-sensitive.
				if (_SystemDefault.Message != ((CSystemDefault)other)._SystemDefault.Message)
				{
					return false;
				}

				// All property comparisons match so return equivalence.
				success = true;
			}
			
			return success;
		}
		
		public override int GetHashCode()
        {
			return base.GetHashCode();
        }
	
		// Validate this system default property values.
		public virtual bool IsValid()
		{
			// All properties are invalid.
			if (IsValidSuccessStatus(_SystemDefault.SuccessStatus) == false && IsValidID(_SystemDefault.ID) == false && IsValidMessage(_SystemDefault.Message) == false)
			{	
				return false;
			}
			
			return true;
		}

		// Create packet for messaging.
		public virtual C1Packet.SPacket GetPacketData()
		{                                            
			// Allocate new packet.
			C1Packet.SPacket packet;
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.SystemDefault, 3);

			// Serialize properties from structure into byte array.
			C1Packet.SPayload structure;
			structure = C1Packet.CreateStringPayload(_SystemDefault.Message, 0);
			uint index = 0;
			// The buffer holds one flag byte, four ID bytes and the string sub-payload, so a
			// PayloadLength of 10 gives 15 bytes.
			packet.Payload.Payload = new byte[1 + 4 + structure.Header.PayloadLength];
			// GetBytes(bool) yields one byte, 1 for true and 0 for false.
			System.BitConverter.GetBytes(_SystemDefault.SuccessStatus).CopyTo(packet.Payload.Payload, index);
			index += 1;
			// Four bytes in this machine's byte order, so sender and receiver must share it.
			System.BitConverter.GetBytes(_SystemDefault.ID).CopyTo(packet.Payload.Payload, index);
			index += 4;
			C1Packet.PayloadToByteArray(structure).CopyTo(packet.Payload.Payload, index);
			index += structure.Header.PayloadLength;

			// Update packet payload length.
			C1Packet.CalculatePacketLength(ref packet);
			return packet;
		}
	
		// Receive data and assign to this structure.
		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool success = true;

			// This type code must equal the one passed to InitPacket in GetPacketData. Any other
			// packet is rejected without touching the properties.
			if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.SystemDefault)
			{
				// Deserialize payload into properties in structure.
				try
				{
					uint index = 0;
					// Any nonzero first byte reads as true.
					SuccessStatus = System.BitConverter.ToBoolean(packet.Payload.Payload, (int)index);
					index += 1;
					// Bytes 1 to 4 are read in this machine's byte order, matching GetBytes in
					// GetPacketData. A payload shorter than 5 bytes throws here and ends in a
					// false return.
					ID = System.BitConverter.ToUInt32(packet.Payload.Payload, (int)index);
					index += 4;
					// The string sub-payload starts at offset 5, right after the flag byte and the
					// four ID bytes.
					C1Packet.SPayload structure = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
					// A decoded message over 256 characters is dropped by the setter, yet the
					// method still returns true.
					Message = System.Text.Encoding.UTF8.GetString(structure.Payload);
				} 
				catch 
				{
					// Nothing is rolled back. Properties assigned before the exception keep their
					// new values.
					success = false;
				}
			}
			else
			{
				success = false;
			}

			return success;
		}
			
	
		// Validate a bool that must be either 'true' or 'false'
		protected bool IsValidSuccessStatus(bool successstatus)
		{
			return true;
		}
		
		// Validate a uint that can range from 0 to 4294967000
		protected bool IsValidID(uint id)
		{
			bool success = true;
			if (id < 0 || id > 4294967000)
			{
				success = false;
			}
			else if ((id - 0) % 1 != 0 && id != 4294967000)
			{
				success = false;
			}
			return success;
		}
		
		// Validate a string that can have length from 0 to 256
		protected bool IsValidMessage(string message) 
		{
			bool success = true;
			if (message == null || message.Length < 0 || message.Length > 256) 
			{
				success = false;
			}
			return success;
		}
	
		
		// Event PropertyChanged in response to PropertyChanged event
		public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		// Notify general unordered structure value modification.
		protected virtual void OnPropertyChanged(string name)
		{
			// Nothing is raised while no handler is attached, as during construction.
			if (PropertyChanged != null && _SendNotification == true)
			{
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
			}
		}
	}
}

namespace IxteLix
{
	/// <summary>
	/// CSystemReset class to hold and transmit and receive data.
	/// All random access to unordered data is through direct calls to the structure.
	/// All ordered playback access is through serialization to or deserialization from the ordered packet payload byte array.
	/// </summary>
	public class CSystemReset : ISystemReset, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SSystemReset
		{
			public bool SuccessStatus;			// Whether the reset was successfully set 
			public uint ID;			// ID of the library where reset
			public string Message;			// Message explaining success or failure of reset  
		}

		// Another constructor.
		public CSystemReset(RmrProtocol_V2.CSystemReset obj) : this()
		{
			this.ID = obj.ID;
			this.Message = obj.Message;
			this.SuccessStatus = obj.SuccessStatus;
		}

		// Another constructor.
		public CSystemReset(RmrProtocol.CSystemReset obj) : this()
		{
			this.ID = obj.ID;
			this.Message = obj.Message;
			this.SuccessStatus = obj.SuccessStatus;
		}

		// Contains real data in unordered structure.  Use Equals() and SetValues() methods to operate on structure data as needed.
		// Will not send notification when changed.
		private SSystemReset _SystemReset = new SSystemReset();
		
		private bool _SendNotification = true;  // True:  Notify caller when data is modified


		// Default constructor.  This will set the default property values.
		public CSystemReset()
		{
			// Set directly before the virtual SetDefaultValues call so Message is never null, even
			// under an override.
			_SystemReset.Message = String.Empty;
			SetDefaultValues();
		}

		// Another constructor.
		public CSystemReset(CSystemReset systemreset) : this()
		{
			SetValues(systemreset);
		}
	
		// Destructor.
		~CSystemReset()
		{
		}

	 	// SuccessStatus:  Whether the reset was successfully set 
		public bool SuccessStatus
		{
			get 	
			{       
				return _SystemReset.SuccessStatus;
			}
			set 	
			{      
				bool c = value;
				if (IsValidSuccessStatus(c))
				{
					_SystemReset.SuccessStatus = c;
					OnPropertyChanged("SuccessStatus");
				}
			}
		}
	
	 	// ID:  ID of the library where reset
		public uint ID
		{
			get 	
			{       
				return _SystemReset.ID;
			}
			set 	
			{   
				uint c = value;
				// Values above 4294967000 are clamped, so 4294967295 is stored as 4294967000 and
				// IsValidID then always accepts.
				if (c > 4294967000) c = 4294967000;	
				if (c < 0) c = 0;	
				if (IsValidID(c))
				{
					_SystemReset.ID = c;
					OnPropertyChanged("ID");
				}
			}
		}
	
	 	// Message:  Message explaining success or failure of reset  
		public string Message
		{
			get 	
			{       
				return _SystemReset.Message;
			}
			set 	
			{      
				string c = value;
				// A null message or one over 256 characters is silently ignored, keeping the old
				// value and raising no event.
				if (IsValidMessage(c))
				{
					_SystemReset.Message = c;
					OnPropertyChanged("Message");
				}
			}
		}
	
	
		// Set default values.
		public virtual void SetDefaultValues()
		{
			SuccessStatus = false;
			ID = 0;
			Message = "";
		}
	
		public void SetValues(CSystemReset systemreset)
		{
			// Set properties.
			SuccessStatus = systemreset.SuccessStatus;
			ID = systemreset.ID;
			Message = systemreset.Message;
		}

		public override bool Equals(System.Object other)
		{
			bool success = false;
				
			// Perform property comparisons if same type.
			if (other is CSystemReset) 
			{
				// The is-check also accepts derived types; null or other types give false.
				if (_SystemReset.SuccessStatus != ((CSystemReset)other)._SystemReset.SuccessStatus)
				{
					return false;
				}
				if (_SystemReset.ID != ((CSystemReset)other)._SystemReset.ID)
				{
					return false;
				}
				if (_SystemReset.Message != ((CSystemReset)other)._SystemReset.Message)
				{
					return false;
				}

				// All property comparisons match so return equivalence.
				success = true;
			}
			
			return success;
		}
		
		public override int GetHashCode()
        {
			return base.GetHashCode();
        }
	
		// Validate this system reset property values.
		public virtual bool IsValid()
		{
			// All properties are invalid.
			if (IsValidSuccessStatus(_SystemReset.SuccessStatus) == false && IsValidID(_SystemReset.ID) == false && IsValidMessage(_SystemReset.Message) == false)
			{	
				return false;
			}
			
			return true;
		}

		// Create packet for messaging.
		public virtual C1Packet.SPacket GetPacketData()
		{                                            
			// Allocate new packet.
			C1Packet.SPacket packet;
			// The type code 5 must match the check in SetPacketData.
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.SystemReset, 3);

			// Serialize properties from structure into byte array.
			C1Packet.SPayload structure;
			structure = C1Packet.CreateStringPayload(_SystemReset.Message, 0);
			uint index = 0;
			// One flag byte, four ID bytes, then the string sub-payload.
			packet.Payload.Payload = new byte[1 + 4 + structure.Header.PayloadLength];
			System.BitConverter.GetBytes(_SystemReset.SuccessStatus).CopyTo(packet.Payload.Payload, index);
			index += 1;
			System.BitConverter.GetBytes(_SystemReset.ID).CopyTo(packet.Payload.Payload, index);
			index += 4;
			C1Packet.PayloadToByteArray(structure).CopyTo(packet.Payload.Payload, index);
			index += structure.Header.PayloadLength;

			// Update packet payload length.
			C1Packet.CalculatePacketLength(ref packet);
			return packet;
		}
	
		// Receive data and assign to this structure.
		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool success = true;

			if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.SystemReset)
			{
				// Deserialize payload into properties in structure.
				try
				{
					uint index = 0;
					SuccessStatus = System.BitConverter.ToBoolean(packet.Payload.Payload, (int)index);
					index += 1;
					// A payload shorter than 5 bytes throws here and ends in a false return.
					ID = System.BitConverter.ToUInt32(packet.Payload.Payload, (int)index);
					index += 4;
					C1Packet.SPayload structure = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
					// A decoded message over 256 characters is dropped while the method still
					// returns true.
					Message = System.Text.Encoding.UTF8.GetString(structure.Payload);
				} 
				catch 
				{
					// Properties assigned before the exception keep their new values.
					success = false;
				}
			}
			else
			{
				success = false;
			}

			return success;
		}
			
	
		// Validate a bool that must be either 'true' or 'false'
		protected bool IsValidSuccessStatus(bool successstatus)
		{
			return true;
		}
		
		// Validate a uint that can range from 0 to 4294967000
		protected bool IsValidID(uint id)
		{
			bool success = true;
			if (id < 0 || id > 4294967000)
			{
				success = false;
			}
			else if ((id - 0) % 1 != 0 && id != 4294967000)
			{
				success = false;
			}
			return success;
		}
		
		// Validate a string that can have length from 0 to 256
		protected bool IsValidMessage(string message) 
		{
			bool success = true;
			if (message == null || message.Length < 0 || message.Length > 256) 
			{
				success = false;
			}
			return success;
		}
	
		
		// Event PropertyChanged in response to PropertyChanged event
		public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		// Notify general unordered structure value modification.
		protected virtual void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null && _SendNotification == true)
			{
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
			}
		}
	}
}

namespace IxteLix
{
	/// <summary>
	/// CSystemShutdown class to hold and transmit and receive data.
	/// All random access to unordered data is through direct calls to the structure.
	/// All ordered playback access is through serialization to or deserialization from the ordered packet payload byte array.
	/// </summary>
	public class CSystemShutdown : ISystemShutdown, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Auto)]
		private struct SSystemShutdown
		{
			public bool SuccessStatus;			// Whether the shutdown was successfully set 
			public uint ID;			// ID of the library where shutdown
			public string Message;			// Message explaining success or failure of shutdown  
		}

		// Another constructor.
		public CSystemShutdown(RmrProtocol_V2.CSystemShutdown obj) : this()
		{
			this.ID = obj.ID;
			this.Message = obj.Message;
			this.SuccessStatus = obj.SuccessStatus;
		}

		// Another constructor.
		public CSystemShutdown(RmrProtocol.CSystemShutdown obj) : this()
		{
			this.ID = obj.ID;
			this.Message = obj.Message;
			this.SuccessStatus = obj.SuccessStatus;
		}

		// Contains real data in unordered structure.  Use Equals() and SetValues() methods to operate on structure data as needed.
		// Will not send notification when changed.
		private SSystemShutdown _SystemShutdown = new SSystemShutdown();
		
		private bool _SendNotification = true;  // True:  Notify caller when data is modified


		// Default constructor.  This will set the default property values.
		public CSystemShutdown()
		{
			// Set directly before the virtual SetDefaultValues call so Message is never null, even
			// under an override.
			_SystemShutdown.Message = String.Empty;
			SetDefaultValues();
		}

		// Another constructor.
		public CSystemShutdown(CSystemShutdown systemshutdown) : this()
		{
			SetValues(systemshutdown);
		}
	
		// Destructor.
		~CSystemShutdown()
		{
		}

	 	// SuccessStatus:  Whether the shutdown was successfully set 
		public bool SuccessStatus
		{
			get 	
			{       
				return _SystemShutdown.SuccessStatus;
			}
			set 	
			{      
				bool c = value;
				if (IsValidSuccessStatus(c))
				{
					_SystemShutdown.SuccessStatus = c;
					OnPropertyChanged("SuccessStatus");
				}
			}
		}
	
	 	// ID:  ID of the library where shutdown
		public uint ID
		{
			get 	
			{       
				return _SystemShutdown.ID;
			}
			set 	
			{   
				uint c = value;
				// Values above 4294967000 are clamped, so 4294967295 is stored as 4294967000 and
				// IsValidID then always accepts.
				if (c > 4294967000) c = 4294967000;	
				if (c < 0) c = 0;	
				if (IsValidID(c))
				{
					_SystemShutdown.ID = c;
					OnPropertyChanged("ID");
				}
			}
		}
	
	 	// Message:  Message explaining success or failure of shutdown  
		public string Message
		{
			get 	
			{       
				return _SystemShutdown.Message;
			}
			set 	
			{      
				string c = value;
				// A null message or one over 256 characters is silently ignored, keeping the old
				// value and raising no event.
				if (IsValidMessage(c))
				{
					_SystemShutdown.Message = c;
					OnPropertyChanged("Message");
				}
			}
		}
	
	
		// Set default values.
		public virtual void SetDefaultValues()
		{
			SuccessStatus = false;
			ID = 0;
			Message = "";
		}
	
		public void SetValues(CSystemShutdown systemshutdown)
		{
			// Set properties.
			SuccessStatus = systemshutdown.SuccessStatus;
			ID = systemshutdown.ID;
			Message = systemshutdown.Message;
		}

		public override bool Equals(System.Object other)
		{
			bool success = false;
				
			// Perform property comparisons if same type.
			if (other is CSystemShutdown) 
			{
				// The is-check also accepts derived types; null or other types give false.
				if (_SystemShutdown.SuccessStatus != ((CSystemShutdown)other)._SystemShutdown.SuccessStatus)
				{
					return false;
				}
				if (_SystemShutdown.ID != ((CSystemShutdown)other)._SystemShutdown.ID)
				{
					return false;
				}
				if (_SystemShutdown.Message != ((CSystemShutdown)other)._SystemShutdown.Message)
				{
					return false;
				}

				// All property comparisons match so return equivalence.
				success = true;
			}
			
			return success;
		}
		
		public override int GetHashCode()
        {
			return base.GetHashCode();
        }
	
		// Validate this system shutdown property values.
		public virtual bool IsValid()
		{
			// All properties are invalid.
			if (IsValidSuccessStatus(_SystemShutdown.SuccessStatus) == false && IsValidID(_SystemShutdown.ID) == false && IsValidMessage(_SystemShutdown.Message) == false)
			{	
				return false;
			}
			
			return true;
		}

		// Create packet for messaging.
		public virtual C1Packet.SPacket GetPacketData()
		{                                            
			// Allocate new packet.
			C1Packet.SPacket packet;
			// The type code 13 must match the check in SetPacketData.
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.SystemShutdown, 3);

			// Serialize properties from structure into byte array.
			C1Packet.SPayload structure;
			structure = C1Packet.CreateStringPayload(_SystemShutdown.Message, 0);
			uint index = 0;
			// One flag byte, four ID bytes, then the string sub-payload.
			packet.Payload.Payload = new byte[1 + 4 + structure.Header.PayloadLength];
			System.BitConverter.GetBytes(_SystemShutdown.SuccessStatus).CopyTo(packet.Payload.Payload, index);
			index += 1;
			System.BitConverter.GetBytes(_SystemShutdown.ID).CopyTo(packet.Payload.Payload, index);
			index += 4;
			C1Packet.PayloadToByteArray(structure).CopyTo(packet.Payload.Payload, index);
			index += structure.Header.PayloadLength;

			// Update packet payload length.
			C1Packet.CalculatePacketLength(ref packet);
			return packet;
		}
	
		// Receive data and assign to this structure.
		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{
			bool success = true;

			if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.SystemShutdown)
			{
				// Deserialize payload into properties in structure.
				try
				{
					uint index = 0;
					SuccessStatus = System.BitConverter.ToBoolean(packet.Payload.Payload, (int)index);
					index += 1;
					// A payload shorter than 5 bytes throws here and ends in a false return.
					ID = System.BitConverter.ToUInt32(packet.Payload.Payload, (int)index);
					index += 4;
					C1Packet.SPayload structure = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
					// A decoded message over 256 characters is dropped while the method still
					// returns true.
					Message = System.Text.Encoding.UTF8.GetString(structure.Payload);
				} 
				catch 
				{
					// Properties assigned before the exception keep their new values.
					success = false;
				}
			}
			else
			{
				success = false;
			}

			return success;
		}
			
	
		// Validate a bool that must be either 'true' or 'false'
		protected bool IsValidSuccessStatus(bool successstatus)
		{
			return true;
		}
		
		// Validate a uint that can range from 0 to 4294967000
		protected bool IsValidID(uint id)
		{
			bool success = true;
			if (id < 0 || id > 4294967000)
			{
				success = false;
			}
			else if ((id - 0) % 1 != 0 && id != 4294967000)
			{
				success = false;
			}
			return success;
		}
		
		// Validate a string that can have length from 0 to 256
		protected bool IsValidMessage(string message) 
		{
			bool success = true;
			if (message == null || message.Length < 0 || message.Length > 256) 
			{
				success = false;
			}
			return success;
		}
	
		
		// Event PropertyChanged in response to PropertyChanged event
		public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		// Notify general unordered structure value modification.
		protected virtual void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null && _SendNotification == true)
			{
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
			}
		}
	}
}
