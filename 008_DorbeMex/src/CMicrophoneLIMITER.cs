/*
 * Holds a microphone LIMITER block that carries only an ID, kept in a packed private struct behind
 * a range-checked ID property that raises PropertyChanged when a value is accepted. GetPayloadData
 * and SetPayloadData move that ID as a 4-byte payload tagged MicrophoneLIMITER. Among the EPA text
 * methods, only the group config string and the payload length produce output; the config, macro
 * and command payload methods leave their outputs as they were.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
namespace DorbeMex
{
    /// <summary>
    /// Microphone LIMITER Object
    /// </summary>
	public class CMicrophoneLIMITER : IMicrophoneLIMITER, INotifyPropertyChanged
    {
        /// <summary>
        /// LIMITER structure
        /// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto, Pack=1)]
		private struct SMicrophoneLIMITER
		{
			public uint ID;
			
		}
		
		private SMicrophoneLIMITER _MicrophoneLIMITER;
		public CMicrophoneLIMITER() : base()
		{
			// Goes through the ID setter, so the default of 0 passes the same range check as any
			// other write.
			SetDefaultValues();
		}
		
		public CMicrophoneLIMITER(CMicrophoneLIMITER microphonelimiter) : this()
		{
			SetValues(microphonelimiter);
		}
		
		~CMicrophoneLIMITER()
		{
		}
		
		public System.UInt32 ID
		{
			get
			{
				return _MicrophoneLIMITER.ID;
			}

			set
			{
				// An ID above 4294967040 is dropped without error; the old ID stays and no event
				// is raised.
				if (IsValidID(value))
				{
					_MicrophoneLIMITER.ID = value;
					OnPropertyChanged("ID");
				}

			}

		}
		
		public static System.UInt32 ID_Max
		{
			get
			{
				return 4294967040;
			}

		}
		
		public static System.UInt32 ID_Min
		{
			get
			{
				return 0;
			}

		}
		
		public static System.UInt32 ID_Default
		{
			get
			{
				return 0;
			}

		}
		
		public static System.UInt32 ID_Increment
		{
			get
			{
				return 1;
			}

		}
		
		public static System.Byte ID_Precision
		{
			get
			{
				return 1;
			}

		}
		
		public static System.Boolean ID_ReadOnly
		{
			get
			{
				return false;
			}

		}
		
		public static System.UInt32 ID_ArrayCount
		{
			get
			{
				return 0;
			}

		}
		
		public static System.String ID_Description
		{
			get
			{
				return "";
			}

		}
		
		public static System.UInt32 ID_ParameterNumber
		{
			get
			{
				return 0;
			}

		}
		
		public static System.UInt32 ID_MaxParameterSize
		{
			get
			{
				// A width of 0 makes GetEPAPayloadLength report "0".
				return 0;
			}

		}
		
		public static System.UInt32 ID_PropertyID
		{
			get
			{
				return 257;
			}

		}
		
		public virtual void SetDefaultValues()
		{
			ID = 0;
		}
		
		public void SetValues(CMicrophoneLIMITER microphonelimiter)
		{
			ID = microphonelimiter.ID;
		}
		
		public override bool Equals(object other)
		{
			return other is CMicrophoneLIMITER && _MicrophoneLIMITER.ID == ((CMicrophoneLIMITER)other)._MicrophoneLIMITER.ID;
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public virtual bool IsValid()
		{
			return IsValidID(_MicrophoneLIMITER.ID);
		}
		
		/// <summary>
		/// Writes ID into a 4-byte array in BitConverter's machine byte order; any exception inside
		/// the try returns false.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool flag = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.MicrophoneLIMITER, 1);
			try
			{
				uint num = 0;
				uint num2 = 4;
				payload.Payload = new byte[num2];
				BitConverter.GetBytes(_MicrophoneLIMITER.ID).CopyTo(payload.Payload, checked(num));
				num += 4u;
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				flag = false;
			}
			return flag;
		}
		
		/// <summary>
		/// Accepts only a payload typed MicrophoneLIMITER. With isCopy the ID is not read at all,
		/// so a matching payload returns true without changing anything. Otherwise, a payload
		/// shorter than 4 bytes makes BitConverter throw and returns false.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool flag = true;
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.MicrophoneLIMITER)
			{
				try
				{
					uint num = 0;
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, checked((int)num));
					}
					num += 4u;
				}
				catch
				{
					flag = false;
				}
			}
			else
			{
				flag = false;
			}
			return flag;
		}
		
		public virtual void GetEPAConfigString(ref string configString)
		{
			// Builds the block-number,ID prefix, but the overload it calls appends nothing, so
			// configString comes back unchanged.
			string configBeginning = string.Format("{0},{1},", Constants.MicrophoneLIMITER_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}
		
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}
		
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// Overwrites configString with the block number and ID.
			configString = string.Format("{0},{1}", Constants.MicrophoneLIMITER_BlockNumber, ID);
		}
		
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
		}
		
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			uint num = ID_MaxParameterSize;
			payloadLength = string.Format("{0}", num);
		}
		
		public virtual void GetEPACommandPayload(ref string payload)
		{
		}
		
		public virtual void SetEPACommandPayload(string payload)
		{
		}
		
		protected bool IsValidID(uint id)
		{
			bool flag = true;
			// id < 0 cannot hold for a uint, so only the upper bound rejects values.
			if (id < 0 || id > 4294967040u)
			{
				flag = false;
			}
			else if ((id - 0u) % 1u != 0u && id != 4294967040u)
			{
				flag = false;
			}
			return flag;
		}
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected void OnPropertyChanged(string name)
		{
			// Raises the event only when a handler is subscribed.
			if (PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
	}
}
