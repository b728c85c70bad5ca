/*
 * Holds only the ID for microphone filter #10 and converts it to and from the same external forms
 * as the other filter classes. The ID setter validates the range and raises PropertyChanged. The
 * binary payload is just the 4-byte ID. The EPA text methods produce either a prefix with no
 * parameter lines or nothing at all.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace DorbeMex
{
	/// <summary>
	/// Storage behind the ID property. It has no other fields.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
	struct SMicrophoneFILTER_10
	{
		public UInt32 ID;
	}

	/// <summary>
	/// 
	/// NO DATA
	/// 
	/// Microphone filter #10, identifier only
	/// </summary>
	public class CMicrophoneFILTER_10 : IMicrophoneFILTER_10,  INotifyPropertyChanged
	{
		#region Members

		private SMicrophoneFILTER_10 _MicrophoneFILTER_10;

		#endregion // Members

		#region Constructors/Destructors

		public CMicrophoneFILTER_10()
		{
			SetDefaultValues();
		}

		public CMicrophoneFILTER_10(CMicrophoneFILTER_10 microphonefilter_10)
			: this()
		{
			SetValues(microphonefilter_10);
		}

		~CMicrophoneFILTER_10()
		{
		}

		#endregion // Constructors/Destructors

		#region Properties

		/// <summary>
		/// Values above 4294967040 are ignored, and the ID keeps its previous value.
		/// </summary>
		public UInt32 ID
		{
			get { return _MicrophoneFILTER_10.ID; }
			set { if (IsValidID(value)) { _MicrophoneFILTER_10.ID = value; OnPropertyChanged("ID"); } }
		}

		#endregion // Properties

		#region Statics

		public static UInt32 ID_Max { get { return 4294967040; } }
		public static UInt32 ID_Min { get { return 0; } }
		public static UInt32 ID_Default { get { return 0; } }
		public static UInt32 ID_Increment { get { return 1; } }
		public static byte ID_Precision { get { return 1; } }
		public static bool ID_ReadOnly { get { return false; } }
		public static UInt32 ID_ArrayCount { get { return 0; } }
		public static string ID_Description { get { return ""; } }
		public static UInt32 ID_ParameterNumber { get { return 0; } }
		public static UInt32 ID_MaxParameterSize { get { return 0; } }
		public static UInt32 ID_PropertyID { get { return 257; } }

		#endregion // Statics

		#region Methods

		public virtual void SetDefaultValues()
		{
			ID = CMicrophoneFILTER_10.ID_Default;
		}

		public void SetValues(CMicrophoneFILTER_10 microphonefilter_10)
		{
			ID = microphonefilter_10.ID;
		}

		/// <summary>
		/// Two instances are equal exactly when their IDs match.
		/// </summary>
		public override bool Equals(object other)
		{
			if (other is CMicrophoneFILTER_10)
			{
				return (_MicrophoneFILTER_10.ID == ((CMicrophoneFILTER_10)other)._MicrophoneFILTER_10.ID)
;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Hashes the same single field that Equals compares, so equal objects give equal hash
			// codes.
			return _MicrophoneFILTER_10.ID.GetHashCode();
		}

		public virtual bool IsValid()
		{
			return (IsValidID(_MicrophoneFILTER_10.ID))
;
		}

		/// <summary>
		/// The payload is exactly 4 bytes, the ID in BitConverter byte order. InitPayload runs
		/// before the try block, so the out value is set even on failure.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool success = true;

			C1Packet.InitPayload(out payload, (byte)Constants.EDataType.MicrophoneFILTER_10, 1);

			try
			{
				uint iLoc = 0;
				uint tempLen = sizeof(UInt32);
				payload.Payload = new byte[tempLen];

				BitConverter.GetBytes(_MicrophoneFILTER_10.ID).CopyTo(payload.Payload, iLoc);
				iLoc += 4;
				
				C1Packet.CalculatePayloadLength(ref payload);
			}
			catch (Exception)
			{
				success = false;
			}

			return success;
		}

		/// <summary>
		/// A type mismatch or a buffer shorter than 4 bytes returns false. With isCopy true the ID
		/// is not read and nothing changes.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy=false)
		{
			bool success = true;

			if (payload.Header.PayloadType == (byte)Constants.EDataType.MicrophoneFILTER_10)
			{
				try
				{
					uint iLoc = 0;

					if (isCopy == false)
					{
						ID = BitConverter.ToUInt32(payload.Payload, (Int32)iLoc);
					}
						iLoc += 4;
				}
				catch (Exception)
				{
					success = false;
				}
			}
			else
			{
				success = false;
			}

			return success;
		}

		/// <summary>
		/// Builds the "block,ID," prefix, but the overload it calls appends no lines, so
		/// configString stays as it was.
		/// </summary>
		public virtual void GetEPAConfigString(ref string configString)
		{
			string configBeginning = String.Format("{0},{1},", Constants.MicrophoneFILTER_10_BlockNumber, ID);

			GetEPAConfigString(configBeginning, ref configString);
		}

		public virtual void GetEPAConfigString(string configBeginning, ref string configString)
		{
		}

		/// <summary>
		/// Replaces configString with "block,ID".
		/// </summary>
		public virtual void GetEPAGroupConfigString(ref string configString)
		{
			configString = string.Format("{0},{1}", Constants.MicrophoneFILTER_10_BlockNumber, ID);
		}

		public virtual void GetEPAMacroString(string prefix, uint subBlockNumber, uint parameterNumber, ref string macrostring)
		{
			string parameterString = string.Format("{0},{1},{2},", prefix, subBlockNumber, parameterNumber);
		}

		/// <summary>
		/// ID_MaxParameterSize is 0, so this always yields "0".
		/// </summary>
		public virtual void GetEPAPayloadLength(ref string payloadLength)
		{
			uint totalLength = 0;

			totalLength = ID_MaxParameterSize;

			payloadLength = string.Format("{0}",totalLength);
		}

		/// <summary>
		/// The EPA command payload has no fields here, so the payload string is left unchanged.
		/// </summary>
		public virtual void GetEPACommandPayload(ref string payload)
		{	
		}

		public virtual void SetEPACommandPayload(string payload)
		{
		}

		#region Validity Helper Methods

		/// <summary>
		/// Valid for 0 through 4294967040, the same limit as ID_Max.
		/// </summary>
		protected bool IsValidID(uint id)
		{
			bool valid = true;

			if ((id < 0) || (id > 4294967040))
			{
				valid = false;
			}
			else if (((id - 0) % 1 != 0) && (id != 4294967040))
			{
				valid = false;
			}

			return valid;
		}

		#endregion // Validity Helper Methods

		#endregion // Methods

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the event only when at least one handler is attached.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, (new PropertyChangedEventArgs(name)));
			}
		}

		#endregion // INotifyPropertyChanged Members
	}
}
