/*
 * Keeps one unsigned 32-bit ID, range-checks it and carries it between the object, a four-byte
 * packet payload and comma-separated configuration text. The constructors, SetValues and
 * SetPayloadData all assign through the ID setter, so IsValidID is the single gate and
 * PropertyChanged fires only for accepted values. SetPayloadData reads back only payloads whose
 * header carries the data type that GetPayloadData writes.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;

#pragma warning disable 0219

namespace DorbeMex
{
	public class COutputLineFILTER_12 : IOutputLineFILTER_12, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
		private struct SOutputLineFILTER_12
		{
			public UInt32 ID;
		}

		private SOutputLineFILTER_12 _OutputLineFILTER_12;

		public COutputLineFILTER_12()
		{
			SetDefaultValues();
		}

		/// <summary>
		/// this() applies the defaults first, then SetValues copies the source ID through the
		/// setter; a null source throws NullReferenceException when its ID is read.
		/// </summary>
		public COutputLineFILTER_12(COutputLineFILTER_12 outputlinefilter_12) : this()
		{
			SetValues(outputlinefilter_12);
		}

		~COutputLineFILTER_12()
		{
		}

		public UInt32 ID
		{
			get
			{
				return _OutputLineFILTER_12.ID;
			}
			// A value that IsValidID rejects is dropped with no exception and no event, keeping
			// the old ID; an accepted value raises "ID" even when it equals the current one.
			set
			{
				if (IsValidID(value))
				{
					_OutputLineFILTER_12.ID = value;
					OnPropertyChanged("ID");
				}
			}
		}
		public static UInt32 ID_Max
		{
			get
			{
				
				return 4294967040;
			}
		}

		public static UInt32 ID_Min
		{
			get
			{
				
				return 0;
			}
		}

		public static UInt32 ID_Default
		{
			get
			{
				
				return 0;
			}
		}

		public static UInt32 ID_Increment
		{
			get
			{
				
				return 1;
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

		public static UInt32 ID_ArrayCount
		{
			get
			{
				
				return 0;
			}
		}

		public static string ID_Description
		{
			get
			{
				
				return "";
			}
		}

		public static UInt32 ID_ParameterNumber
		{
			get
			{
				
				return 0;
			}
		}

		public static UInt32 ID_MaxParameterSize
		{
			get
			{
				
				return 0; // Max parameter packet size
			}
		}

		public static UInt32 ID_PropertyID
		{
			get
			{
				
				return 0x0101;
			}
		}

		/// <summary>
		/// Assigns through the setter, so "ID" is raised here as well.
		/// </summary>
		public virtual void SetDefaultValues()
		{
			ID					 = 0;
		}

		public void SetValues(COutputLineFILTER_12 outputlinefilter_12)
		{
			ID					 = outputlinefilter_12.ID;
		}

		/// <summary>
		/// Compares IDs only; a null or differently typed argument fails the is test and gives
		/// false.
		/// </summary>
		public override bool Equals(object other)
		{
			return (other is COutputLineFILTER_12) && (_OutputLineFILTER_12.ID == ((COutputLineFILTER_12)other)._OutputLineFILTER_12.ID);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		/// <summary>
		/// This method checks if the values of the class are valid
		/// </summary>

		public virtual bool IsValid()
		{
			return IsValidID(_OutputLineFILTER_12.ID);
		}

		/// <summary>
		/// This method builds the payload structure for the parameter
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;

			UInt32 offset;
			UInt32 payload_length;

			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineFILTER_12, 1);

			try
			{
				offset = 0;
				payload_length = 4; // Sum the size of up all the variables to compute the payload length
				payload.Payload = new byte[payload_length];

					// BitConverter uses the machine's byte order: on little-endian hardware ID 258
					// becomes bytes 02 01 00 00.
					BitConverter.GetBytes(_OutputLineFILTER_12.ID).CopyTo(payload.Payload, offset); offset += 4;

				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// This method sets the payload structure for the parameter
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			bool result = true;

			// Any other header type gives false and leaves ID untouched.
			if (payload.Header.PayloadType == (byte)Constants.EDataType.OutputLineFILTER_12)
			{
				try
				{
					UInt32 offset;

					offset = 0;
						// With isCopy the bytes are skipped and true is still returned; otherwise
						// the value goes through the setter, so a read of 4294967295 is over the
						// limit, ignored, and still reported as true.
						if (!isCopy)
						{ ID = BitConverter.ToUInt32(payload.Payload, (int)offset); }
					offset += 4;
				}
				catch
				{
					// A null Payload or one shorter than four bytes makes ToUInt32 throw, which is
					// reported as false.
					result = false;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		public virtual void GetEPAConfigString(ref string configString)
		{
			string commandString;
			// Builds the block number, the ID and a trailing comma, e.g. "block,7," for ID 7, and
			// passes it to the two-argument overload as configBeginning.
			commandString = string.Format("{0},{1},",
				Constants.OutputLineFILTER_12_BlockNumber, ID);
			GetEPAConfigString(commandString, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}

		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// Overwrites configString, with no trailing comma: "block,7" for ID 7.
			configString = string.Format("{0},{1}",
				Constants.OutputLineFILTER_12_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, UInt32 subBlockNumber, UInt32 parameterNumber, ref string macrostring)
		{
			string dummy;

			dummy = string.Format("{0},{1},{2},",
				prefix, subBlockNumber, parameterNumber);
		}

		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			UInt32 length;

			// ID_MaxParameterSize is 0, so payloadLength becomes "0".
			length = COutputLineFILTER_12.ID_MaxParameterSize;

			payloadLength = string.Format("{0}", length);
		}

		public virtual void GetEPACommandPayload(ref string payload)
		{
		}

		public virtual void SetEPACommandPayload(string payload)
		{
		}

		/// <summary>
		/// For a UInt32 the negative test and the % 1 test never reject, so only values above
		/// 4294967040 fail: 4294967040 passes, 4294967041 fails.
		/// </summary>
		protected bool IsValidID(UInt32 id)
		{
			bool result = true;

			if (id < 0 || id > 4294967040)
			{
				result = false;
			}
			else if (((id - 0) % 1) != 0 && (id != 4294967040))
			{
				result = false;
			}
			
			return result;
		}
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			// With no subscribers the event is null and nothing is raised.
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}


	}
}
