using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
 
namespace BrileNo
{
	/// <summary>
	/// Block that carries only an ID; its EPA config, macro and command methods produce or consume
	/// nothing.
	/// </summary>
	public class CMicrophoneFILTER_20 : IMicrophoneFILTER_20, INotifyPropertyChanged
	{
		#region Variables
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
		private struct SMicrophoneFILTER_20
		{
			public uint ID;
			
		}
		
		private SMicrophoneFILTER_20 _MicrophoneFILTER_20;
		#endregion
		#region Constructors/Destructors
		/// <summary>
		///  Initializes a new instance of CMicrophoneFILTER_20.
		/// </summary>
		public CMicrophoneFILTER_20()
		{
			// Sets ID to 0 through the setter; no handler can be attached yet, so the event
			// reaches no one.
			SetDefaultValues();
		}
 
		/// <summary>
		///  Initializes a new instance of CMicrophoneFILTER_20.
		/// </summary>
		public CMicrophoneFILTER_20(CMicrophoneFILTER_20 microphonefilter_20)
			: this()
		{
			 // A null source throws NullReferenceException in SetValues.
			 SetValues(microphonefilter_20);
		}
		
		/// <summary>
		/// CMicrophoneFILTER_20 Deconstructor
		/// </summary>
		~CMicrophoneFILTER_20()
		{
		}
		#endregion
		#region Public Properities
		/// <summary>
		/// accessor and test for validity of CMicrophoneFILTER_20 ID
		/// </summary>
		/// <value>Max:4294967040 Min: 0</value>
		public uint ID
		{
			get { return _MicrophoneFILTER_20.ID; }
			set 
            {
                // Values above 4294967040 are dropped without an exception or event.
                if (IsValidID(value))
                {
                    _MicrophoneFILTER_20.ID = value;
                    OnPropertyChanged("ID");
                } 
			}
		}
 
		#endregion
		
		#region public static properties
		
		/// <summary>
		/// Maximum allowed value
		/// </summary>
		/// <value>Max.</value>
		public static uint ID_Max
		{
			get
			{
				return Constants.ID_Max;
			}
		}
		/// <summary>
		/// Minimum allowed value
		/// </summary>
		/// <value>Min.</value>
		public static uint ID_Min
		{
			get
			{
				return Constants.ID_Min;
			}
		}
		/// <summary>
		/// Default value
		/// </summary>
		/// <value>Default.</value>
		public static uint ID_Default
		{
			get
			{
				return Constants.ID_Default;
			}
		}
		/// <summary>
		/// Incremental value
		/// </summary>
		public static uint ID_Increment
		{
			get
			{
				return Constants.ID_Increment;
			}
		}
		/// <summary>
		/// Number of decimal places
		/// </summary>
		public static byte ID_Precision
		{
			get
			{
				return 1;
			}
		}
		/// <summary>
		/// If true, value is read only
		/// </summary>
		/// <value>ReadOnly.</value>
		public static bool ID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Element Array count
		/// </summary>
		public static uint ID_ArrayCount
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// data description
		/// </summary>
		public static string ID_Description
		{
			get
			{
				return "";
			}
		}
		/// <summary>
		/// Parameter Number
		/// </summary>
		public static uint ID_ParameterNumber
		{
			get
			{
				return Constants.ID_ParameterNumber;
			}
		}
		/// <summary>
		/// Maximum size (in bytes)
		/// </summary>
		/// <value>Length.</value>
		public static uint ID_MaxParameterSize
		{
			get
			{
				return Constants.ID_MaxParameterSize;
			}
		}
		/// <summary>
		/// Property Id.
		/// </summary>
		/// <value>Property ID.</value>
		public static uint ID_PropertyID
		{
			get
			{
				return Constants.ID_PropertyID;
			}
		}
		
		#endregion
		
		#region Data Access Methods
		/// <summary>
		/// Sets all parameters to default values
		/// </summary>
		public virtual void SetDefaultValues()
		{
			ID=0;
		}
		
		/// <summary>
		/// Copies all parameters from another CMicrophoneFILTER_20 element
		/// </summary>
		public void SetValues(CMicrophoneFILTER_20 microphonefilter_20)
		{
			ID=microphonefilter_20.ID;
		}
		
		/// <summary>
		/// determine if all parameters are equal between two CMicrophoneFILTER_20 elements
		/// </summary>
		/// <value>true/false</value>
		public override bool Equals(Object other)
		{
			// Equal only when the other object is also a CMicrophoneFILTER_20 with the same ID;
			// null gives false.
			return ((other is CMicrophoneFILTER_20) && (_MicrophoneFILTER_20.ID == ((CMicrophoneFILTER_20)other)._MicrophoneFILTER_20.ID));
		}
		
		/// <summary>
		/// GetHashCode() override to ensure the use of hash table using CMicrophoneFILTER_20 elements as key
		/// will function correctly without duplicated element error
		/// <summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		/// <summary>
		/// determine if all parameters are valid
		/// </summary>
		/// <value>true/false</value>
		public virtual bool IsValid()
		{
			return (IsValidID(_MicrophoneFILTER_20.ID));
		}
		
		/// <summary>
		/// returns the appropriate SPayload for CMicrophoneFILTER_20
		/// </summary>
		/// <value>payload.</value>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;
			// Payload type 49 marks this block, and SetPayloadData accepts only that type.
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneFILTER_20, 2);
			try
			{
				uint offset = 0;
				// Always 4 bytes: the ID in the machine's byte order.
				uint size = offset + sizeof(uint);
				payload.Payload = new Byte[size];
				BitConverter.GetBytes (_MicrophoneFILTER_20.ID).CopyTo (payload.Payload, offset); 
				offset += sizeof(uint); 
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// sets all values from SPayload to CMicrophoneFILTER_20
		/// </summary>
		/// <value>true/false.</value>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool result = true;
			// Any other type returns false and leaves ID unchanged.
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneFILTER_20)
			{
				try
				{
					uint offset = 0;
					// With isCopy nothing is read, so any type-49 payload returns true, even an
					// empty one. Without isCopy, an array shorter than 4 bytes throws and the
					// method returns false.
					if (!isCopy)
					{ ID = BitConverter.ToUInt32(payload.Payload, (int) offset); }
					offset += sizeof(uint);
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
		/// <summary>
		/// returns EPA string.
		/// </summary>
		/// <value>Config string.</value>
		public virtual void GetEPAConfigString(ref string configString)
		{
			// The prefix goes to an overload that appends nothing, so configString comes back
			// unchanged.
			string configBeginning = string.Format("{0},{1},", Constants.MicrophoneFILTER_20_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}
		/// <summary>
		/// Returns the EPA string.
		/// </summary>
		/// <value>Config String.</value>
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}
		/// <summary>
		///  Gets SBlockConfig for group
		/// </summary>
		/// <value>Config string.</value>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// Overwrites configString with "block,ID".
			configString = string.Format("{0},{1}", Constants.MicrophoneFILTER_20_BlockNumber, ID);
		}
		/// <summary>
		/// Gets formatted macro string.
		/// </summary>
		/// <value>Macro string.</value>
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			// macrostring is never assigned here, so the caller's value is kept.
			string scratchMacroString = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
		}
		
		/// <summary>
		/// fills in the total payload length
		/// </summary>
		/// <value>Returns length.</value>
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			uint totalLength = 0;
			// ID_MaxParameterSize is 0, so the reported length is "0", matching the empty command
			// payload.
			totalLength = ID_MaxParameterSize;
			payloadLength = string.Format("{0}",totalLength);
			
		}
		/// <summary>
		/// fills in the payload for EPA command
		/// </summary>
		/// <value>Returns payload.</value>
		public virtual void GetEPACommandPayload(ref string payload)
		{
		}
		/// <summary>
		/// Parses the EPA payload
		/// </summary>
		public virtual void SetEPACommandPayload(string payload)
		{
		}
		/// <summary>
		/// determine ID is a valid value
		/// </summary>
		/// <value>true/false</value>
		protected Boolean IsValidID(uint id)
		{
			Boolean result = true;
			// A uint is never below 0 and is always divisible by 1, so only the upper bound can
			// reject a value.
			if ((id < 0) || (id > 4294967040))
			{ result = false; }
			else if ((id - 0) % 1 != 0 && id != 4294967040)
			{ result = false; }
			return result;
		}
		#endregion
		#region INotifyPropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Generate property changed events.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
 
		}
		#endregion
	}
}
