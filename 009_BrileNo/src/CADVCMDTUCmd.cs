using System;
using System.ComponentModel;
namespace BrileNo
{
	/// <summary>
	/// Command wrapper around one CADVCMDTU. It builds and parses the ADVANCED_MODIFY_DTU_CMD
	/// packet, whose payload is the serialized ADVANCED_MODIFY_DTU sub-payload. SetDefaultValues
	/// leaves a new command with ID 1, not ID_Default.
	/// </summary>
	public class CADVCMDTUCmd : IADVCMDTUCmd, System.ComponentModel.INotifyPropertyChanged
	{
		#region Private Member Variables
		/// <summary>
		/// Private member variable for all the parameters in the Advanced Modify DTU structure.
		/// </summary>
		private CADVCMDTU _ADVCMDTU = new CADVCMDTU();

		#endregion

		#region Constructors/Destructors
		/// <summary>
		/// Constructs an object of class CADVCMDTUCmd.
		/// </summary>
		public CADVCMDTUCmd()
		{
			// Set all values to defaults.
			SetDefaultValues();
		}
		
		/// <summary>
		/// Copy constructor for an object of class CADVCMDTUCmd.
		/// </summary>	
		public CADVCMDTUCmd(CADVCMDTUCmd advcmdtucmd):
			this()
		{
			// Clone the various values from the passed in object.
			SetValues(advcmdtucmd);
		}
		
		/// <summary>
		/// Destructor for the class CADVCMDTUCmd.
		/// </summary>	
		~CADVCMDTUCmd()
		{
		}
		#endregion

		#region Advanced Modify DTU Structure Members

		/// <summary>
		/// Gets and sets member ADVCMDTU of the Advanced Modify DTU command.
		/// </summary>
		public CADVCMDTU ADVCMDTU
		{
			get
			{
				return _ADVCMDTU;
			}
			// The reference is stored as given. It is not copied and no PropertyChanged is raised.
			// It must not be null, because GetPacketData, the EPA methods and Equals all call into
			// it.
			set
			{
				// SetValues also replaces the inner object through this setter. Handlers attached
				// to the previous inner instance then stop seeing changes made through this
				// command.
				_ADVCMDTU = value;
			}
		}

		#endregion

		#region Methods
		/// <summary>
		/// Sets the structure for the Advanced Modify DTU structure member variables to the default values.
		/// </summary>
		public virtual void SetDefaultValues( )
		{
			// Set each member to its default.
			ADVCMDTU.SetDefaultValues();
			
			// Set the ID of this command specifically.
			ADVCMDTU.ID = 1;
		}
		
		/// <summary>
		/// Clones the member values of another Advanced Modify DTU structure into this object.
		/// </summary>
		/// <param name="advcmdtucmd">The object whose values we are cloning into this object.</param>	
		public void SetValues(CADVCMDTUCmd advcmdtucmd)
		{
			// Copy over the various member values.
			ADVCMDTU = new CADVCMDTU(advcmdtucmd.ADVCMDTU);
		}

		/// <summary>
		/// Indicates whether this Advanced Modify DTU structure is equal to the another Advanced Modify DTU structure.
		/// </summary>
		/// <param name="other">The other object to compare against.</param>
		/// <returns>true if the both objects are equal to each other.</returns>		
		public override bool Equals(object other)
		{
			// Sets the return value according to whether or not the two structures are the same.
			bool result = (other is CADVCMDTUCmd && 
				_ADVCMDTU.Equals(((CADVCMDTUCmd)other)._ADVCMDTU)
			);

			// Return the result.
			return (result);
		}
		
		/// <summary>
		/// This function is added to clear a warning. It is currently not specially implemented.
		/// </summary>
		/// <returns>An integer hash of this object.</returns>
		public override int GetHashCode()
		{
			// The hash comes from the object reference, not from the wrapped ID.
			return base.GetHashCode();
		}
		
		/// <summary>
		/// Checks to see if the data is valid for the Advanced Modify DTU structure.
		/// </summary>
		/// <returns>true if all structure members are valid.</returns>
		public virtual bool IsValid()
		{
			// At present all status and property structure member ranges are only
			// checked when set, so this simple test is sufficient.
			bool result = true;
			
			// Return the result.
			return (result);
		}
		
		/// <summary>
		/// Gets a packet containing the Advanced Modify DTU structure.
		/// </summary>
		/// <returns>The packet object to be filled in with the structure data.</returns>
		public virtual C1Packet.SPacket GetPacketData()
		{
			// Init locals.
			C1Packet.SPacket packet;
			C1Packet.SPayload subpayload;
			// The sub-payload always starts at offset 0 of the packet payload. SetPacketData reads
			// it from the same place.
			uint index = 0;
			
			// Initialize the packet.
			C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.ADVCMDTUCmd, 1);
			
			// Get the parameter data for each member of the structure.
			_ADVCMDTU.GetPayloadData(out subpayload);
			// The buffer is sized from the sub-payload's length header. CopyTo throws if
			// PayloadToByteArray returns more bytes than that header counts, so both must cover
			// the same header-plus-data bytes.
			packet.Payload.Payload = new byte[subpayload.Header.PayloadLength];
			C1Packet.PayloadToByteArray(subpayload).CopyTo(packet.Payload.Payload, index);
			index += subpayload.Header.PayloadLength;
			
			// Calculate the packet length.
			C1Packet.CalculatePacketLength(ref packet);
			
			// Return the result.
			return (packet);
		}
		
		/// <summary>
		/// Sets the Advanced Modify DTU structure from a packet.
		/// </summary>
		/// <param name="packet">The packet object to fill the structure data from.</param>
		/// <returns>true if the operation succeeded.</returns>
		public virtual bool SetPacketData(C1Packet.SPacket packet)
		{			
			// Set the result.
			bool result = true;
			
			// Insure the packet payload type is correct.
			if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.ADVCMDTUCmd)
			{
				// Only exceptions are reported as false. For example, a byte array that
				// ByteArrayToPayload cannot parse returns false here.
				try
				{
					// Init locals.
					C1Packet.SPayload payload;
					// Reading starts at offset 0, matching where GetPacketData places the
					// sub-payload.
					uint index = 0;

					// Get the packet data for each member of the structure.
					payload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
					// SetPayloadData checks the inner payload type on its own.
					ADVCMDTU.SetPayloadData(payload);
					
				}
    			catch
    			{
    				// We failed to get the packet data, indicate this.
    				result = false;
    			}
			}
			else
			{
				// We failed to get the packet data, indicate this.
				result = false;
			}
			
			// Return the result.
			return (result);
		}

		/// <summary>
		/// Gets the command type for the Advanced Modify DTU structure for EPA.
		/// </summary>
		/// <param name="commandType">The string (passed by reference) that holds the command type.</param>
		public virtual void GetEPACommandTypeString(ref string commandType)
		{
			// The command type text is the enum's numeric value, not its name.
			commandType = ((int)Constants.EPayloadType.ADVCMDTUCmd).ToString();
		}

		/// <summary>
		/// Gets the command payload length for the Advanced Modify DTU structure for EPA.
		/// </summary>
		/// <param name="payloadLength">The string (passed by reference) that holds the payload length.</param>
		public virtual void GetEPACommandPayloadLength(ref string payloadLength)
		{
			// Forwards to the inner structure, which reports "0" because its only member has a
			// maximum parameter size of 0.
			_ADVCMDTU.GetEPAPayloadLength(ref payloadLength);
		}

		/// <summary>
		/// Gets the payload string for the Advanced Modify DTU structure for EPA.
		/// </summary>
		/// <param name="payload">The string (passed by reference) that holds the payload.</param>
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Set the payload.
			payload = string.Empty;
			
			// Concatenate the strings.
			_ADVCMDTU.GetEPACommandPayload(ref payload);
		}
		
		/// <summary>
		/// Sets the command payload for the Advanced Modify DTU structure from EPA.
		/// </summary>
		/// <param name="payload">The string that holds the payload.</param>
		public virtual void SetEPACommandPayload(string payload)
		{
			// Use the payload to set the command values for EPA.
			_ADVCMDTU.SetEPACommandPayload(payload);
		}
		#endregion

		#region Compare Functions
		/// <summary>
		/// Indicates whether this Advanced Modify DTU ADVCMDTU structure is equal to the another DTU ADVCMDTU structure.
		/// </summary>
		/// <param name="other">The other object to compare against.</param>
		/// <returns>true if the both objects are equal to each other.</returns>		
		public bool ADVCMDTUEquals(CADVCMDTU other)
		{
			// Compares the ID only, through CADVCMDTU.Equals. A null argument gives false.
			return (_ADVCMDTU.Equals(other));
		}
		#endregion
		#region Notify Property Changed
		/// <summary>
		/// Notifies the receiver that a member variable value has changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Issues the property changed event notification.
		/// </summary>
		/// <param name="name">The name of the variable that has changed.</param>
		protected void OnPropertyChanged(string name)
		{
			// The event is not raised when nothing is subscribed.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion
	}

}
