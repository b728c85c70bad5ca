/*
 * Wraps one ID for an output-line graphic EQ entry, validating it on every set and raising
 * PropertyChanged for accepted values. GetPayloadData writes the ID as a 4-byte payload, and
 * SetPayloadData reads it back after matching the payload type tag. Equals and GetHashCode both
 * depend only on the ID. The EPA text methods produce a group string and a zero payload length,
 * and the remaining ones add nothing for this entry.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace DorbeMex
{
	public class COutputLineGRAPHICEQ_20 : IOutputLineGRAPHICEQ_20, INotifyPropertyChanged
	{
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SOutputLineGRAPHICEQ_20
		{
			public uint ID;
		}
		/// <summary>
		/// Struct field holding the ID; the setter is the only path that validates, while the
		/// payload writer and Equals read it raw.
		/// </summary>
		private COutputLineGRAPHICEQ_20.SOutputLineGRAPHICEQ_20 _OutputLineGRAPHICEQ_20;
		public uint ID
		{
			get
			{
				return this._OutputLineGRAPHICEQ_20.ID;
			}
			set
			{
				// Invalid input is discarded with no exception and no event, leaving the previous
				// ID in place.
				if (this.IsValidID(value))
				{
					this._OutputLineGRAPHICEQ_20.ID = value;
					this.OnPropertyChanged("ID");
				}
			}
		}
		/// <summary>
		/// The range and step exposed here are the same literals IsValidID tests, so update both
		/// together.
		/// </summary>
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
		public COutputLineGRAPHICEQ_20()
		{
			this.SetDefaultValues();
		}
		/// <summary>
		/// this() sets the default ID before SetValues copies the other object's; a null source
		/// throws NullReferenceException.
		/// </summary>
		public COutputLineGRAPHICEQ_20(COutputLineGRAPHICEQ_20 outputlinegraphiceq_20)
			: this()
		{
			this.SetValues(outputlinegraphiceq_20);
		}
		~COutputLineGRAPHICEQ_20()
		{
		}
		public virtual void SetDefaultValues()
		{
			this.ID = 0u;
		}
		public void SetValues(COutputLineGRAPHICEQ_20 outputlinegraphiceq_20)
		{
			this.ID = outputlinegraphiceq_20.ID;
		}
		public override bool Equals(object other)
		{
			return other is COutputLineGRAPHICEQ_20 && this._OutputLineGRAPHICEQ_20.ID == ((COutputLineGRAPHICEQ_20)other)._OutputLineGRAPHICEQ_20.ID;
		}
		public override int GetHashCode()
		{
			// Equal objects hash alike because both use only ID, but the hash changes when ID
			// does, so an instance used as a dictionary key must not have its ID changed.
			return this._OutputLineGRAPHICEQ_20.ID.GetHashCode();
		}
		public virtual bool IsValid()
		{
			return this.IsValidID(this._OutputLineGRAPHICEQ_20.ID);
		}
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			var isValid = true;
			C1Packet.InitPayload(out payload, (ushort)Constants.EDataType.OutputLineGRAPHICEQ_20, 1);
			try
			{
				uint num = 0u;
				// The payload is the ID alone, 4 bytes in BitConverter's native byte order.
				uint num2 = 4u;
				payload.Payload = new byte[num2];
				BitConverter.GetBytes(this._OutputLineGRAPHICEQ_20.ID).CopyTo(payload.Payload, (long)((ulong)num));
				num += 4u;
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
			// Returns false, touching nothing, when the payload carries a different type tag.
			if (payload.Header.PayloadType == (ushort)Constants.EDataType.OutputLineGRAPHICEQ_20)
			{
				try
				{
					uint num = 0u;
					// When isCopy is true the existing ID is kept, so a matching payload yields
					// true with no change.
					if (!isCopy)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (int)num);
					}
					num += 4u;
				}
				catch
				{
					// Hit when the array holds fewer than 4 bytes, turning the read failure into
					// false.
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
			// Forms "block,ID," and delegates to the overload, which adds nothing here and leaves
			// configString as it was.
			string configBeginning = String.Format("{0},{1},", Constants.OutputLineGRAPHICEQ_20_BlockNumber, ID);
			GetEPAConfigString(configBeginning, ref configString);
		}
		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{

		}
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			// Sets configString to "block,ID", discarding whatever it held.
			configString = string.Format("{0},{1}", Constants.OutputLineGRAPHICEQ_20_BlockNumber, ID);
		}
		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
		}
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			// ID_MaxParameterSize is 0, so "0" is reported.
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
			var valid = true;
			// Accepts 0 up to ID_Max inclusive; the increment check adds no further restriction.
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
		/// Runs on every accepted set, even when the value is the same.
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
