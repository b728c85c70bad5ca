/*
 * Holds one output line's delay settings (an enable flag, a delay value and an ID) and keeps each
 * within its range and step before storing it. Every write, including defaults and copies, goes
 * through the property setters. Each setter clamps the value, checks its step and raises
 * PropertyChanged. The same three fields are read and written in fixed orders: a binary packet
 * payload through C1Packet, and EPA text strings for configuration, macros and command payloads.
 * Callers must read a payload back in the order it was written.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BrileNo
{
	public class COutputLineDELAY : IOutputLineDELAY, INotifyPropertyChanged
	{
		#region Member variables
		/// <summary>
		/// Backing store for all three properties; Equals, GetHashCode and the payload writer read
		/// it directly, bypassing the setters.
		/// </summary>
		private SOutputLineDELAY _OutputLineDELAY;
		#endregion // Member variables

		#region Constructors
		public COutputLineDELAY()
		{
			// Set default values
			SetDefaultValues();
		}

		/// <summary>
		/// this() applies the defaults first, then SetValues copies the source through the setters,
		/// so the copied values are checked again.
		/// </summary>
		public COutputLineDELAY(COutputLineDELAY outputlinedelay)
			: this()
		{
			// Set values
			SetValues(outputlinedelay);
		}

		~COutputLineDELAY()
		{

		}
		#endregion // Constructors

	    #region Property accessors
		public byte DELAY_ENABLE
	    {
		    get { return _OutputLineDELAY.DELAY_ENABLE; }
		    // The value is clamped to 0..1; the step check that follows can then only pass, so any
		    // byte ends up stored as 0 or 1.
		    set
		    {
			    byte temp = value;
			    if (temp > DELAY_ENABLE_Max)
			    {
					temp = DELAY_ENABLE_Max;
			    }
			    if (temp < DELAY_ENABLE_Min)
			    {
					temp = DELAY_ENABLE_Min;
			    }
			    if (IsValidDELAY_ENABLE(temp))
			    {
					_OutputLineDELAY.DELAY_ENABLE = temp;
				    OnPropertyChanged("DELAY_ENABLE");
			    }
		    }
	    }

		public static byte DELAY_ENABLE_Max { get { return 1; } }

		public static byte DELAY_ENABLE_Min { get { return 0; } }

		public static byte DELAY_ENABLE_Default { get { return 0; } }

		public static byte DELAY_ENABLE_Increment { get { return 1; } }

		public static byte DELAY_ENABLE_Precision { get { return 1; } }

		public static bool DELAY_ENABLE_ReadOnly { get { return false; } }

		public static uint DELAY_ENABLE_ArrayCount { get { return 0; } }

		public static string DELAY_ENABLE_Description { get { return "ENABLE"; } }

		public static uint DELAY_ENABLE_ParameterNumber { get { return 1; } }

		public static uint DELAY_ENABLE_MaxParameterSize { get { return 3; } }

		public static uint DELAY_ENABLE_PropertyID { get { return 60; } }


		public decimal DELAY_VALUE
	    {
		    get { return _OutputLineDELAY.DELAY_VALUE; }
		    // Clamping runs before the step check, so 300 becomes 250 and is stored. A value like
		    // 0.75 stays in range but fails the 0.50 step, so the old value is kept and no event
		    // fires.
		    set
		    {
			    decimal temp = value;
			    if (temp > DELAY_VALUE_Max)
			    {
					temp = DELAY_VALUE_Max;
			    }
			    if (temp < DELAY_VALUE_Min)
			    {
					temp = DELAY_VALUE_Min;
			    }
			    if (IsValidDELAY_VALUE(temp))
			    {
					_OutputLineDELAY.DELAY_VALUE = temp;
				    OnPropertyChanged("DELAY_VALUE");
			    }
		    }
	    }

		public static decimal DELAY_VALUE_Max { get { return 250.00m; } }

		public static decimal DELAY_VALUE_Min { get { return .00m; } }

		public static decimal DELAY_VALUE_Default { get { return .00m; } }

		public static decimal DELAY_VALUE_Increment { get { return .50m; } }

		public static byte DELAY_VALUE_Precision { get { return 1; } }

		public static bool DELAY_VALUE_ReadOnly { get { return false; } }

		public static uint DELAY_VALUE_ArrayCount { get { return 0; } }

		public static string DELAY_VALUE_Description { get { return "VALUE"; } }

		public static uint DELAY_VALUE_ParameterNumber { get { return 2; } }

		public static uint DELAY_VALUE_MaxParameterSize { get { return 6; } }

		public static uint DELAY_VALUE_PropertyID { get { return 61; } }


		public uint ID
	    {
		    get { return _OutputLineDELAY.ID; }
		    // Values above ID_Max are clamped down to it rather than rejected.
		    set
		    {
			    uint temp = value;
			    if (temp > ID_Max)
			    {
					temp = ID_Max;
			    }
			    if (temp < ID_Min)
			    {
					temp = ID_Min;
			    }
			    if (IsValidID(temp))
			    {
					_OutputLineDELAY.ID = temp;
				    OnPropertyChanged("ID");
			    }
		    }
	    }

		public static uint ID_Max { get { return 4294967040; } }

		public static uint ID_Min { get { return 0; } }

		public static uint ID_Default { get { return 0; } }

		public static uint ID_Increment { get { return 1; } }

		public static byte ID_Precision { get { return 1; } }

		public static bool ID_ReadOnly { get { return false; } }

		public static uint ID_ArrayCount { get { return 0; } }

		public static string ID_Description { get { return ""; } }

		public static uint ID_ParameterNumber { get { return 0; } }

		public static uint ID_MaxParameterSize { get { return 0; } }

		public static uint ID_PropertyID { get { return 286; } }


	    #endregion // Property accessors

		#region Member functions
		/// <summary>
		/// Defaults go through the setters, so PropertyChanged is raised for each field that has a
		/// subscriber.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			DELAY_ENABLE = DELAY_ENABLE_Default;
			DELAY_VALUE = DELAY_VALUE_Default;
			ID = ID_Default;
		}

		public void SetValues(COutputLineDELAY outputlinedelay)
		{
			DELAY_ENABLE = outputlinedelay.DELAY_ENABLE;
			DELAY_VALUE = outputlinedelay.DELAY_VALUE;
			ID = outputlinedelay.ID;
		}

		/// <summary>
		/// Compares the raw stored fields of both objects; GetHashCode hashes the same three
		/// fields, so equal objects hash alike.
		/// </summary>
		public override bool Equals(object other)
		{
			return other is COutputLineDELAY &&
       			this._OutputLineDELAY.DELAY_ENABLE == ((COutputLineDELAY)other)._OutputLineDELAY.DELAY_ENABLE &&
       			this._OutputLineDELAY.DELAY_VALUE == ((COutputLineDELAY)other)._OutputLineDELAY.DELAY_VALUE &&
       			this._OutputLineDELAY.ID == ((COutputLineDELAY)other)._OutputLineDELAY.ID
				;
		}

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + _OutputLineDELAY.DELAY_ENABLE.GetHashCode();
                hash = hash * 31 + _OutputLineDELAY.DELAY_VALUE.GetHashCode();
                hash = hash * 31 + _OutputLineDELAY.ID.GetHashCode();
                return hash;
            }
        }

		public virtual bool IsValid()
		{
			return 
				IsValidDELAY_ENABLE(_OutputLineDELAY.DELAY_ENABLE)
				|| IsValidDELAY_VALUE(_OutputLineDELAY.DELAY_VALUE)
				|| IsValidID(_OutputLineDELAY.ID)
				;
		}

		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool status = true;

			// The payload is tagged with the OutputLineDELAY data type; SetPayloadData rejects any
			// payload whose header type differs.
			C1Packet.InitPayload(out payload, (byte)Constants.EDataType.OutputLineDELAY, 2);	// 130, 2

			try
			{
				uint offset = 0;
				// The length is 1 + 16 + 4 = 21 bytes, because the delay slot is sized as a
				// decimal.
				uint payloadLength = sizeof(byte) + sizeof(decimal) + sizeof(uint);
				uint sourceIndex = 0;

				payload.Payload = new byte[payloadLength];

				payload.Payload[offset++] = _OutputLineDELAY.DELAY_ENABLE;

				{
				    // Only a 4-byte float is written into the 16-byte delay slot, and the offset
				    // still moves by 16. The ID therefore lands at byte 17, the layout
				    // SetPayloadData expects.
				    byte[] buffer = BitConverter.GetBytes((float)_OutputLineDELAY.DELAY_VALUE);
				    Array.Copy(buffer, sourceIndex, payload.Payload, offset, buffer.Length);
				    offset += sizeof(decimal);
				}

				{
				    byte[] buffer = BitConverter.GetBytes(_OutputLineDELAY.ID);
				    Array.Copy(buffer, sourceIndex, payload.Payload, offset, buffer.Length);
				    offset += sizeof(uint);
				}

	            // Calculate payload lengths
	            C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				status = false;
			}

			return status;
		}

		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool status = true;

	        if (payload.Header.PayloadType == (int)Constants.EDataType.OutputLineDELAY)
			{
				try
				{
					uint offset = 0;

					// Each field is read at the same offset GetPayloadData wrote it: enable at 0,
					// float delay at 1, ID at 17. Every value passes through the setters, so an
					// out-of-step delay is dropped silently.
					DELAY_ENABLE = payload.Payload[offset++];

					DELAY_VALUE = (decimal)BitConverter.ToSingle(payload.Payload, (int) offset);
				    offset += sizeof(decimal);

				    // With isCopy the ID keeps its current value, but the offset still advances
				    // past it.
				    if (!isCopy)
				    {
						ID = BitConverter.ToUInt32(payload.Payload, (int) offset);
				    }
				    offset += sizeof(uint);
				}
				catch
				{
					status = false;
				}
			}
			else
			{
				status = false;
			}

			return status;
		}

		public virtual void GetEPAConfigString(ref string configString)
		{
			// The prefix holds the block number and this object's ID, and the other overload
			// prepends it to each parameter line.
			string configBeginning = string.Format("{0},{1},", Constants.OutputLineDELAY_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			// Writes one line per parameter: prefix, block number, parameter number, value. The ID
			// gets no line of its own.
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineDELAY_BlockNumber, Constants.DELAY_ENABLE_ParameterNumber, DELAY_ENABLE);
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineDELAY_BlockNumber, Constants.DELAY_VALUE_ParameterNumber, DELAY_VALUE);
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.OutputLineDELAY_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			// Build config beginning
			string configBeginning = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);

			// Only the enable (1) and delay (2) parameters of this block set macrostring; any
			// other block or parameter number leaves it unchanged.
			if (subBlockNumber == Constants.OutputLineDELAY_BlockNumber)
			{
				switch (parameterNumber)
				{
				case 1:
					macrostring = string.Format("{0},{1}", prefix, DELAY_ENABLE);
					break;
				case 2:
					macrostring = string.Format("{0},{1}", prefix, DELAY_VALUE);
					break;
				}				
			}
		}

		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// Sums the fixed text widths: 3 + 6 + 0 = 9, since the ID takes no space in the
			// command payload.
			uint length = DELAY_ENABLE_MaxParameterSize + DELAY_VALUE_MaxParameterSize + ID_MaxParameterSize;

			payloadLength = string.Format("{0}", length);
		}

		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Enable is appended first, then the delay; SetEPACommandPayload reads them back in
			// that order.
			payload += C1Packet.ConvertNumberToString(DELAY_ENABLE, DELAY_ENABLE_MaxParameterSize, DELAY_ENABLE.ToString().Length);

			payload += C1Packet.ConvertNumberToString((double)DELAY_VALUE, DELAY_VALUE_MaxParameterSize, DELAY_VALUE.ToString().Length);

		}

		public virtual void SetEPACommandPayload(string payload)
		{
			int startIndex = 0;

			// startIndex is passed by ref, so after the enable field it points at the start of the
			// delay field.
			DELAY_ENABLE = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref startIndex, DELAY_ENABLE_MaxParameterSize));

			// The parsed delay still goes through the setter, so out-of-range values are clamped
			// and off-step values are ignored.
			DELAY_VALUE = (decimal)C1Packet.ConvertStringToNumber(payload, ref startIndex, DELAY_VALUE_MaxParameterSize);
		}
		#endregion // Member functions

		#region Member accessors
		protected bool IsValidDELAY_ENABLE(byte delay_enable)
		{
		    bool isValid = true;

            if ((delay_enable < DELAY_ENABLE_Min) || (delay_enable > DELAY_ENABLE_Max))
            {
                isValid = false;
            }
            else if (((delay_enable - DELAY_ENABLE_Min) % DELAY_ENABLE_Increment != 0) && (delay_enable != DELAY_ENABLE_Max))
            {
                isValid = false;
            }

		    return isValid;
		}

		protected bool IsValidDELAY_VALUE(decimal delay_value)
		{
		    bool isValid = true;

            // Both sides are scaled by 1000 and converted to Int64, which rounds to the nearest
            // whole number. For example, 0.5004 becomes 500, passes the check, and is stored
            // unrounded.
            if ((Convert.ToInt64(delay_value * 1000) < Convert.ToInt64(DELAY_VALUE_Min * 1000)) || (Convert.ToInt64(delay_value * 1000) > Convert.ToInt64(DELAY_VALUE_Max * 1000)))
            {
                isValid = false;
            }
            else if ((Convert.ToInt64(delay_value * 1000) % Convert.ToInt64(DELAY_VALUE_Increment * 1000) != 0) && (delay_value != DELAY_VALUE_Max))
            {
                isValid = false;
            }

		    return isValid;
		}

		protected bool IsValidID(uint id)
		{
		    bool isValid = true;

            if ((id < ID_Min) || (id > ID_Max))
            {
                isValid = false;
            }
            else if (((id - ID_Min) % ID_Increment != 0) && (id != ID_Max))
            {
                isValid = false;
            }

		    return isValid;
		}
		#endregion // Member accessors

		// Declare the event.
		public event PropertyChangedEventHandler PropertyChanged;

		// Create the OnPropertyChanged method to raise the event.
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		/// <summary>
		/// Sequential layout with Pack = 1; the payload code above still copies each field by hand
		/// and does not marshal the struct as a whole.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SOutputLineDELAY
		{
			public byte DELAY_ENABLE;
			public decimal DELAY_VALUE;
			public uint ID;
		}
	}
}
