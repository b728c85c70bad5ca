/*
 * Models a graphic EQ band with an action byte, a gain in dB-like steps and an ID, each guarded by
 * its own IsValid method so the setters silently drop out-of-range values. GetPayloadData packs
 * the three fields into a 9-byte binary payload, and SetPayloadData unpacks it in the same order.
 * The EPA methods turn action and gain into text for config lines, macros and command payloads; ID
 * appears only in the config prefix and group string. Static descriptor properties publish each
 * field's range, step, size and parameter number next to the validation literals.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace DorbeMex
{
	public class COutputLineGRAPHICEQ_2 : IOutputLineGRAPHICEQ_2, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SOutputLineGRAPHICEQ_2
		{
			public byte GRAPHICEQ_2_ACTION;
			public float GRAPHICEQ_2_GAIN;
			public uint ID;
		}
		/// <summary>
		/// Packed struct holding all three fields; Equals and the payload writer read it directly
		/// instead of going through the properties.
		/// </summary>
		private COutputLineGRAPHICEQ_2.SOutputLineGRAPHICEQ_2 _OutputLineGRAPHICEQ_2;
		public byte GRAPHICEQ_2_ACTION
		{
			get
			{
				return this._OutputLineGRAPHICEQ_2.GRAPHICEQ_2_ACTION;
			}
			set
			{
				// Each setter validates first and, on rejection, keeps the old value and raises no
				// event.
				if (this.IsValidGRAPHICEQ_2_ACTION(value))
				{
					this._OutputLineGRAPHICEQ_2.GRAPHICEQ_2_ACTION = value;
					this.OnPropertyChanged("GRAPHICEQ_2_ACTION");
				}
			}
		}
		public float GRAPHICEQ_2_GAIN
		{
			get
			{
				return this._OutputLineGRAPHICEQ_2.GRAPHICEQ_2_GAIN;
			}
			set
			{
				if (this.IsValidGRAPHICEQ_2_GAIN(value))
				{
					this._OutputLineGRAPHICEQ_2.GRAPHICEQ_2_GAIN = value;
					this.OnPropertyChanged("GRAPHICEQ_2_GAIN");
				}
			}
		}
		public uint ID
		{
			get
			{
				return this._OutputLineGRAPHICEQ_2.ID;
			}
			set
			{
				if (this.IsValidID(value))
				{
					this._OutputLineGRAPHICEQ_2.ID = value;
					this.OnPropertyChanged("ID");
				}
			}
		}
		/// <summary>
		/// Action accepts 0 to 3 in steps of 1, matching IsValidGRAPHICEQ_2_ACTION; its
		/// MaxParameterSize of 3 feeds the EPA command payload.
		/// </summary>
		public static byte GRAPHICEQ_2_ACTION_Max
		{
			get
			{
				return 3;
			}
		}
		public static byte GRAPHICEQ_2_ACTION_Min
		{
			get
			{
				return 0;
			}
		}
		public static byte GRAPHICEQ_2_ACTION_Default
		{
			get
			{
				return 0;
			}
		}
		public static byte GRAPHICEQ_2_ACTION_Increment
		{
			get
			{
				return 1;
			}
		}
		public static byte GRAPHICEQ_2_ACTION_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool GRAPHICEQ_2_ACTION_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint GRAPHICEQ_2_ACTION_ArrayCount
		{
			get
			{
				return 0u;
			}
		}
		public static string GRAPHICEQ_2_ACTION_Description
		{
			get
			{
				return "ACTION";
			}
		}
		public static uint GRAPHICEQ_2_ACTION_ParameterNumber
		{
			get
			{
				return 1u;
			}
		}
		public static uint GRAPHICEQ_2_ACTION_MaxParameterSize
		{
			get
			{
				return 3u;
			}
		}
		public static uint GRAPHICEQ_2_ACTION_PropertyID
		{
			get
			{
				return 39u;
			}
		}
		/// <summary>
		/// Gain runs from -12 to 12 in 0.5 steps, the same bounds IsValidGRAPHICEQ_2_GAIN checks
		/// after scaling by 1000.
		/// </summary>
		public static float GRAPHICEQ_2_GAIN_Max
		{
			get
			{
				return 12f;
			}
		}
		public static float GRAPHICEQ_2_GAIN_Min
		{
			get
			{
				return -12f;
			}
		}
		public static float GRAPHICEQ_2_GAIN_Default
		{
			get
			{
				return 0f;
			}
		}
		public static float GRAPHICEQ_2_GAIN_Increment
		{
			get
			{
				return 0.5f;
			}
		}
		public static byte GRAPHICEQ_2_GAIN_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool GRAPHICEQ_2_GAIN_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint GRAPHICEQ_2_GAIN_ArrayCount
		{
			get
			{
				return 0u;
			}
		}
		public static string GRAPHICEQ_2_GAIN_Description
		{
			get
			{
				return "GAIN";
			}
		}
		public static uint GRAPHICEQ_2_GAIN_ParameterNumber
		{
			get
			{
				return 2u;
			}
		}
		public static uint GRAPHICEQ_2_GAIN_MaxParameterSize
		{
			get
			{
				return 6u;
			}
		}
		public static uint GRAPHICEQ_2_GAIN_PropertyID
		{
			get
			{
				return 40u;
			}
		}
		public static uint ID_Max
		{
			get
			{
				return 4294967040u;
			}
		}
		public static uint ID_Min
		{
			get
			{
				return 0u;
			}
		}
		public static uint ID_Default
		{
			get
			{
				return 0u;
			}
		}
		public static uint ID_Increment
		{
			get
			{
				return 1u;
			}
		}
		public static byte ID_Precision
		{
			get
			{
				return 1;
			}
		}
		public static bool ID_ReadOnly
		{
			get
			{
				return false;
			}
		}
		public static uint ID_ArrayCount
		{
			get
			{
				return 0u;
			}
		}
		public static string ID_Description
		{
			get
			{
				return "";
			}
		}
		public static uint ID_ParameterNumber
		{
			get
			{
				return 0u;
			}
		}
		public static uint ID_MaxParameterSize
		{
			get
			{
				return 0u;
			}
		}
		public static uint ID_PropertyID
		{
			get
			{
				return 257u;
			}
		}
		public COutputLineGRAPHICEQ_2()
		{
			this.SetDefaultValues();
		}
		/// <summary>
		/// Defaults are applied by this() before the copy, and each field then goes through its
		/// validating setter; null throws.
		/// </summary>
		public COutputLineGRAPHICEQ_2(COutputLineGRAPHICEQ_2 outputlinegraphiceq_2)
			: this()
		{
			this.SetValues(outputlinegraphiceq_2);
		}
		~COutputLineGRAPHICEQ_2()
		{
		}
		/// <summary>
		/// Each default passes its own validator, so all three assignments take effect.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			this.GRAPHICEQ_2_ACTION = 0;
			this.GRAPHICEQ_2_GAIN = 0f;
			this.ID = 0u;
		}
		public void SetValues(COutputLineGRAPHICEQ_2 outputlinegraphiceq_2)
		{
			this.GRAPHICEQ_2_ACTION = outputlinegraphiceq_2.GRAPHICEQ_2_ACTION;
			this.GRAPHICEQ_2_GAIN = outputlinegraphiceq_2.GRAPHICEQ_2_GAIN;
			this.ID = outputlinegraphiceq_2.ID;
		}
		public override bool Equals(object other)
		{
			// Compares raw struct fields, gain with exact float equality, so 0.5f and 0.50001f
			// differ.
			return other is COutputLineGRAPHICEQ_2 && this._OutputLineGRAPHICEQ_2.GRAPHICEQ_2_ACTION == ((COutputLineGRAPHICEQ_2)other)._OutputLineGRAPHICEQ_2.GRAPHICEQ_2_ACTION && this._OutputLineGRAPHICEQ_2.GRAPHICEQ_2_GAIN == ((COutputLineGRAPHICEQ_2)other)._OutputLineGRAPHICEQ_2.GRAPHICEQ_2_GAIN && this._OutputLineGRAPHICEQ_2.ID == ((COutputLineGRAPHICEQ_2)other)._OutputLineGRAPHICEQ_2.ID;
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public virtual bool IsValid()
		{
			return this.IsValidGRAPHICEQ_2_ACTION(this._OutputLineGRAPHICEQ_2.GRAPHICEQ_2_ACTION) || this.IsValidGRAPHICEQ_2_GAIN(this._OutputLineGRAPHICEQ_2.GRAPHICEQ_2_GAIN) || this.IsValidID(this._OutputLineGRAPHICEQ_2.ID);
		}
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			var isValid = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_2, 1);
			try
			{
				uint num = 0u;
				// Layout: byte 0 action, bytes 1 to 4 gain as a float, bytes 5 to 8 ID, giving 1 +
				// 4 + 4 = 9, all in BitConverter's native byte order.
				uint num2 = 9u;
				payload.Payload = new byte[num2];
				payload.Payload[(int)(num++)] = this._OutputLineGRAPHICEQ_2.GRAPHICEQ_2_ACTION;
				BitConverter.GetBytes(this._OutputLineGRAPHICEQ_2.GRAPHICEQ_2_GAIN).CopyTo(payload.Payload, (long)((ulong)num));
				num += 4u;
				BitConverter.GetBytes(this._OutputLineGRAPHICEQ_2.ID).CopyTo(payload.Payload, (long)((ulong)num));
				num += 4u;
				// Called once the array is filled, so it works on the finished payload.
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				isValid = false;
			}
			return isValid;
		}
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			var isValid = true;
			// A payload with another type tag returns false and changes nothing.
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_2)
			{
				try
				{
					uint num = 0u;
					// Fields go through the setters, so an out-of-range action or gain in the
					// payload is ignored while the method still returns true.
					GRAPHICEQ_2_ACTION = payload.Payload[(int)(num++)];
					GRAPHICEQ_2_GAIN = BitConverter.ToSingle(payload.Payload, (int)num);
					num += 4u;
					// isCopy keeps this object's ID while still taking action and gain; the offset
					// advances either way.
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)num);
					}
					num += 4u;
				}
				catch
				{
					// A short array throws partway through, so fields read before the failure keep
					// their new values while the result is false.
					isValid = false;
				}
			}
			else
			{
				isValid = false;
			}
			return isValid;
		}
		public virtual void GetEPAConfigString(ref string configString)
		{
			// The prefix "block,ID," goes to the overload below, which appends one line per
			// parameter.
			string configBeginning = String.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_2_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
			// ID 7 with action 2 and gain -1.5 appends "36,7,36,1,2\r\n" and "36,7,36,2,-1.5\r\n".
			// Gain is formatted with the invariant culture.
			configString += string.Format("{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_2_BlockNumber, Constants.GRAPHICEQ_2_ACTION_ParameterNumber, GRAPHICEQ_2_ACTION);
			configString += string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1},{2},{3}\r\n", configBeginning, Constants.OutputLineGRAPHICEQ_2_BlockNumber, Constants.GRAPHICEQ_2_GAIN_ParameterNumber, GRAPHICEQ_2_GAIN);
		}
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// Assigns rather than appends, giving "block,ID".
			configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_2_BlockNumber, ID);
		}
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
			// Only sub-block 36 with parameter 1 or 2 sets macrostring to "prefix,value"; any
			// other pair leaves it as passed in.
			if (subBlockNumber == 36u)
			{
				switch (parameterNumber)
				{
				case 1u:
					macrostring = string.Format("{0},{1}", prefix, GRAPHICEQ_2_ACTION);
					break;
				case 2u:
					// Gain is formatted with the current culture here, unlike the invariant
					// formatting in the config string.
					macrostring = string.Format("{0},{1}", prefix, GRAPHICEQ_2_GAIN);
					break;
				}
			}
		}
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// Sums the per-field maxima, 3 + 6 + 0, so the result is "9".
			uint num = GRAPHICEQ_2_ACTION_MaxParameterSize + GRAPHICEQ_2_GAIN_MaxParameterSize + ID_MaxParameterSize;
			payloadLength = string.Format("{0}", num);
		}
		public virtual void GetEPACommandPayload(ref string payload)
		{
			// Action comes first and gain second; SetEPACommandPayload must read them in the same
			// order.
			payload = payload + C1Packet.ConvertNumberToString(GRAPHICEQ_2_ACTION, GRAPHICEQ_2_ACTION_MaxParameterSize, GRAPHICEQ_2_ACTION.ToString().Length);
			payload = payload + C1Packet.ConvertNumberToString(GRAPHICEQ_2_GAIN, GRAPHICEQ_2_GAIN_MaxParameterSize, GRAPHICEQ_2_GAIN.ToString().Length);
		}
		public virtual void SetEPACommandPayload(string payload)
		{
			int num = 0;
			// num is shared through ref, so each ConvertStringToNumber call continues where the
			// previous one stopped.
			GRAPHICEQ_2_ACTION = Convert.ToByte(C1Packet.ConvertStringToNumber(payload, ref num, GRAPHICEQ_2_ACTION_MaxParameterSize));
			GRAPHICEQ_2_GAIN = Convert.ToSingle(C1Packet.ConvertStringToNumber(payload, ref num, GRAPHICEQ_2_GAIN_MaxParameterSize));
		}
		protected bool IsValidGRAPHICEQ_2_ACTION(byte graphiceq_2_action)
		{
			var valid = true;
			// Allows 0 through 3; for example 4 is rejected and the setter keeps the old action.
			if (graphiceq_2_action < 0 || graphiceq_2_action > 3)
			{
				valid = false;
			}
			else if ((graphiceq_2_action - 0) % 1 != 0 && graphiceq_2_action != 3)
			{
				valid = false;
			}
			return valid;
		}
		protected bool IsValidGRAPHICEQ_2_GAIN(float graphiceq_2_gain)
		{
			var valid = true;
			// Gain is scaled by 1000 and rounded to a long, then must lie in -12000..12000 and be
			// a multiple of 500: 1.5 gives 1500 and passes, 1.2 gives 1200 and fails, -12.5 gives
			// -12500 and fails. NaN, or a product outside long range, makes Convert.ToInt64 throw
			// OverflowException instead of returning false.
			if (Convert.ToInt64(graphiceq_2_gain * 1000f) < Convert.ToInt64(-12000f) || Convert.ToInt64(graphiceq_2_gain * 1000f) > Convert.ToInt64(12000f))
			{
				valid = false;
			}
			else if (Convert.ToInt64(graphiceq_2_gain * 1000f) % Convert.ToInt64(500f) != 0L && graphiceq_2_gain != 12f)
			{
				valid = false;
			}
			return valid;
		}
		protected bool IsValidID(uint id)
		{
			var valid = true;
			// ID accepts 0 through ID_Max; the step-of-1 check rejects nothing in range.
			if (id < 0u || id > 4294967040u)
			{
				valid = false;
			}
			else if ((id - 0u) % 1u != 0u && id != 4294967040u)
			{
				valid = false;
			}
			return valid;
		}
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Fires only for accepted sets, even when the stored value does not change.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
