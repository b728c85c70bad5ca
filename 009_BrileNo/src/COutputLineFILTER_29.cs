using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace  BrileNo
{
/// <summary>
/// Holds one uint ID. It travels as payload type 93 in the binary form and after prefix 31 in
/// config strings.
/// </summary>
public class COutputLineFILTER_29 :IOutputLineFILTER_29, INotifyPropertyChanged
{
	/// This structure encapsulates the data model used by this class
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto, Pack = 1)]
	private struct SOutputLineFILTER_29
	{
		public uint ID; 
	}
		
	/// Runtime instance of the data model stored in local variable: _OutputLineFILTER_29 
	private SOutputLineFILTER_29 _OutputLineFILTER_29 = new SOutputLineFILTER_29();
		
	/// <summary>
	/// Sets default values in this class
	/// </summary>
	public COutputLineFILTER_29()
	{
		this.SetDefaultValues();
	}
		
	/// <summary>
	/// Sets values in this class
	/// </summary>
	public COutputLineFILTER_29(COutputLineFILTER_29 outputlinefilter_29):this()
	{
		// this() has already applied the defaults. A null source throws when its ID is read.
		this.SetValues(outputlinefilter_29);
	}
		
	/// <summary>
	/// Destructor
	/// </summary>
	~COutputLineFILTER_29()
	{
	}

	/// <summary>
	/// Identifier 
	/// </summary> 
	public uint ID 
	{ 
		get
		{return _OutputLineFILTER_29.ID;}

		set
		{
			System.UInt32 temp = value;

				// Values above ID_Max are clamped, not rejected, so 4294967295 is stored as
				// 4294967040. This literal must stay equal to ID_Max.
				if (temp > 4294967040)
					temp = 4294967040;

				if (temp < 0)
					temp = 0;
				if (this.IsValidID(temp))
				{
					// PropertyChanged fires on every accepted set, even when the value is
					// unchanged.
					this._OutputLineFILTER_29.ID = temp;
					OnPropertyChanged("ID");
				}

		}
	}
	public static uint ID_Max { get { return 4294967040; } }
	public static uint ID_Min { get { return 0; } }
	public static uint ID_Default { get { return 0; } }
	public static uint ID_Increment { get { return 1; } }
	public static byte ID_Precision { get { return 1; } }
	public static Boolean ID_ReadOnly { get { return false; } }
	public static uint ID_ArrayCount { get { return 0; } }
	public static String ID_Description { get { return ""; } }
	public static uint ID_ParameterNumber { get { return 0; } }
	public static uint ID_MaxParameterSize { get { return 0; } }
	public static uint ID_PropertyID { get { return 286; } }

	/// <summary>
	/// Sets the default values in this object
	/// </summary>
	public virtual void SetDefaultValues()
	{
		this.ID = 0;
	}
		
	/// <summary>
	/// Copies the values in this object from the argument
	/// </summary>
	/// <param name="outputlinefilter_29">The source of the value to be copied</param>

	public void SetValues(COutputLineFILTER_29 outputlinefilter_29)
	{
		this.ID = outputlinefilter_29.ID;
	}

	/// <summary>
	/// Compares the other object to this object.  Objects are equal
	/// if their values are the same.
	/// </summary>
	/// <param name="other">Object to be compared</param>
	public override bool Equals(Object other)
	{
		if (!(other is COutputLineFILTER_29))
			return false;
		// Equality uses ID only. Null or any other type gives false.
		return (this._OutputLineFILTER_29.ID == ((COutputLineFILTER_29)other)._OutputLineFILTER_29.ID);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	/// <summary>
	/// Determines whether the data in this object is valid
	/// </summary>
	public virtual bool IsValid()
	{
		return this.IsValidID(this._OutputLineFILTER_29.ID);
	}

	/// <summary>
	/// Gets the C1Protocol payload representing this object
	/// </summary>
	/// <param name="payload">The payload representing this object</param>
	public virtual bool GetPayloadData(out C1Packet.SPayload payload)
	{
		bool gppb_return = true;
		// Type 93 here must match the check in SetPayloadData.
		C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_29, 2);
		try
		{
				uint payloadIdx = 0;
				uint sizeof_OutputLineFILTER_29 = 4;
				payload.Payload = new byte[sizeof_OutputLineFILTER_29];

				// BitConverter uses host byte order, so on a little-endian host ID 1 becomes 01 00
				// 00 00.
				BitConverter.GetBytes(_OutputLineFILTER_29.ID).CopyTo(payload.Payload, payloadIdx);
				payloadIdx += sizeof(Int32);
				C1Packet.CalculatePayloadLength(ref payload);
		}
		catch
		{
			// On any exception the caller gets false and the payload may be only partly built.
			gppb_return = false;
		}
		return gppb_return;
	}
		
	/// <summary>
	/// Sets the data in this object  from the C1Protocol payload
	/// </summary>
	/// <param name="payload">The payload to set from</param>
	/// <param name="isCopy">When true, the source data came from a Copy command</param>
	public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
	{
		bool spb_return = true;
		// Any other payload type returns false and leaves ID unchanged.
		if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineFILTER_29)
		{
			try
			{
				uint payloadIdx = 0;
				//Only use the payload data if this is not a Copy
				if (!isCopy)
				{
					// This goes through the setter, so large values clamp and PropertyChanged
					// fires. A null payload or one shorter than 4 bytes throws, so the call
					// returns false.
					this.ID = BitConverter.ToUInt32(payload.Payload, (Int32)payloadIdx);
				}
					payloadIdx += sizeof(Int32);
			}
			catch
			{
				spb_return = false;
			}

		}
		else
		{
			spb_return = false;
		}
		return spb_return;
	}

		
	/// <summary>
	/// Gets the EPAConfigString version of this object.  This 
	//  method is used to build a getter message. 
	/// </summary>
	/// <param name="configString">The EPAConfigString being returned</param>
	public virtual void GetEPAConfigString(ref string configString)
	{	
		// For ID 5 this gives "31,5,". The overload below leaves configString unchanged unless a
		// derived class overrides it.
		string propertyID = string.Format("{0},{1},", Constants.OutputLineFILTER_29_BlockNumber, this.ID);
		this.GetEPAConfigString(propertyID, ref configString);
		

	}
	/// <summary>
	/// This method is overridden by the derived class to generate the rest of the 
    /// configString after the configBeginning that is created in the above method
	/// </summary>
	public virtual void GetEPAConfigString(string configBeginning, ref string configString)
	{
	}
		
	/// <summary>
	/// Gets the EPAGroupString version of this object.
	/// </summary>
	public virtual void GetEPAGroupConfigString(ref string configString)
	{
		// There is no trailing comma here, so ID 5 gives "31,5".
		configString = string.Format("{0},{1}",Constants.OutputLineFILTER_29_BlockNumber, this.ID);
	}
		
	/// <summary>
	/// This is the later shell to get the EPAMacroString
	/// </summary>
	public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
	{
		string temp;
		temp = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
	}
		
	/// <summary>
	/// Gets the ePAPayloadLength
	/// </summary>
	public virtual void GetEPAPayloadLength(ref string payloadLength)
	{
		uint length = ID_MaxParameterSize;
		// ID_MaxParameterSize is 0, so this yields "0".
		payloadLength = string.Format("{0}", length);
	}
		
	/// <summary>
	/// This is the later shell to get the EPACommandPayload
	/// </summary>
	public virtual void GetEPACommandPayload(ref string payload)
	{
	} // GetEPACommandPayload
		
	/// <summary>
	/// This is the later shell to set the EPACommandPayload
	/// </summary>
	public virtual void SetEPACommandPayload(string payload)
	{
	} // SetEPACommandPayload
		
	/// <summary>
	/// Validates the ID value
	/// </summary>
	/// <param name="id">Value to be validate</param>
	protected bool IsValidID(uint id)
	{
		bool listv_return = true;
		// Validate minimum and maximum values
		if (id < ID_Min || id > ID_Max)
		{
			listv_return = false;
		}
		else
		{
			// id is at least ID_Min here, so the subtraction cannot wrap. With ID_Increment 1 the
			// remainder is always 0, so only the range check matters.
			uint remainder = (id - ID_Min) % ID_Increment;
			//Validate increment value, but except if we are at the Max value
			if (remainder != 0 && id != ID_Max)
			{
				listv_return = false;
			}
		}
		return listv_return;
	}
					
		///Implement INotifyPropertyChanged interface
		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string name)
		{
			// With no subscribers, no event is raised.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}
	}
}
