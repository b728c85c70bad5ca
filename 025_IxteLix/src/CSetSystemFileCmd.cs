/*
 * Holds a set-system-file command: a success flag, a file name, a byte array of file contents with
 * a separate length, and a message, and converts it to and from a packet. Setters silently ignore
 * rejected input. The array setter accepts only an array no longer than the stored length, so code
 * that fills both sets the length first. GetPacketData writes the flag, name, array, length and
 * message in order, with the strings and the array as nested payloads, and SetPacketData reads
 * them back in the same order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices; // StructLayout, LayoutKind, CharSet, DllImport
using System.ComponentModel; // INotifyPropertyChanged

namespace IxteLix
{
	public class CSetSystemFileCmd : ISetSystemFileCmd, INotifyPropertyChanged
	{
		/// <summary>
		/// Sets SDFValueArrayLength before the array because the array setter rejects an array
		/// longer than the stored length; in the reverse order the empty default would remain. The
		/// source array is copied into a new buffer of that length, so a length of 5 gives a 5-byte
		/// copy.
		/// </summary>
		public CSetSystemFileCmd(RmrProtocol_V2.CSetSystemFileCmd obj) : this()
		{
			BinaryFilename = obj.BinaryFilename;
			Message = obj.Message;
			SDFValueArrayLength = obj.SDFValueArrayLength;
			SDFValueArray = new byte[SDFValueArrayLength];
			obj.SDFValueArray.CopyTo(SDFValueArray, 0); 
			SuccessStatus = obj.SuccessStatus;
		}

		/// <summary>
		/// Does the same as the constructor above for the other protocol type, with the same
		/// length-before-array order.
		/// </summary>
		public CSetSystemFileCmd(RmrProtocol.CSetSystemFileCmd obj) : this()
		{
			BinaryFilename = obj.BinaryFilename;
			Message = obj.Message;
			SDFValueArrayLength = obj.SDFValueArrayLength;
			SDFValueArray = new byte[SDFValueArrayLength];
			obj.SDFValueArray.CopyTo(SDFValueArray, 0); 
			SuccessStatus = obj.SuccessStatus;
		}


		// Block of data defined in an enumeration for bulk data transfer:
		// The order must match the property list and align to 1 byte boundaries
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SSetSystemFileCmd
		{
			public bool SuccessStatus;
			public string BinaryFilename;
			public byte[] SDFValueArray;
			public uint SDFValueArrayLength;
			public string Message;
		}
		// The underlying list of data:
		private SSetSystemFileCmd _SetSystemFileCmd = new SSetSystemFileCmd();
		// Property data:

        // mute notifications while setting values
        private bool _SendNotification = true;

		// Boolean
		/// <summary>
		/// Ack or Nack depending on if the file is succesfully set
		/// </summary>
		public bool SuccessStatus 
		{
			get
			{
				return _SetSystemFileCmd.SuccessStatus;
			}
			set
			{
				bool v = value;
				if (IsValidSuccessStatus(v))
				{
					_SetSystemFileCmd.SuccessStatus = v;
				    OnPropertyChanged("SuccessStatus");
				}
			}
		}

		// StringProperty
		/// <summary>
		/// Name of the file to be changed
		/// </summary>
		public string BinaryFilename 
		{
			get
			{
				return _SetSystemFileCmd.BinaryFilename;
			}
			// A null name, or one longer than 256 characters, is dropped without error and the
			// previous name stays.
			set
			{
				string v = value;
				if (IsValidBinaryFilename(v))
				{
					_SetSystemFileCmd.BinaryFilename = v;
				    OnPropertyChanged("BinaryFilename");
				}
			}
		}

		// ArrayByteType
		/// <summary>
		/// Array of the contents of the file. The initial array contains the length of the file.
		/// </summary>
		public byte[] SDFValueArray 
		{
			get
			{
				return _SetSystemFileCmd.SDFValueArray;
			}
			// For example, with SDFValueArrayLength at 0, assigning a 4-byte array is ignored.
			// Once the length is set to 4, the same assignment is stored.
			set
			{
				byte[] v = value;
				if (IsValidSDFValueArray(v))
				{
					_SetSystemFileCmd.SDFValueArray = v;
				    OnPropertyChanged("SDFValueArray");
				}
			}
		}

		// ArrayByteTypeLength property accessor
		/// <summary>
		/// Length of the SDF Value Array
		/// </summary>
		public uint SDFValueArrayLength 
		{
			get
			{
				return _SetSystemFileCmd.SDFValueArrayLength;
			}
			// Values above 4294967000 are clamped to it. The stored array is not resized to match.
			set
			{
				uint v = value;
				if (v > 4294967000) v = 4294967000;
				if (v < 0) v = 0;
				if (IsValidSDFValueArrayLength(v))
				{
					_SetSystemFileCmd.SDFValueArrayLength = v;
				    OnPropertyChanged("SDFValueArrayLength");
				}
			}
		}

		// StringProperty
		/// <summary>
		/// Error messgae if the file is not successfully set
		/// </summary>
		public string Message 
		{
			get
			{
				return _SetSystemFileCmd.Message;
			}
			set
			{
				string v = value;
				if (IsValidMessage(v))
				{
					_SetSystemFileCmd.Message = v;
				    OnPropertyChanged("Message");
				}
			}
		}


        // Constructors/Destructor:

		// initialize the array before applying the defaults
		public CSetSystemFileCmd()
		{
			// The raw fields are set directly, so the getters return non-null values even before
			// SetDefaultValues runs.
			_SetSystemFileCmd.BinaryFilename = new string("".ToCharArray());
			_SetSystemFileCmd.SDFValueArrayLength = 0;
			_SetSystemFileCmd.SDFValueArray = new byte[_SetSystemFileCmd.SDFValueArrayLength];
			_SetSystemFileCmd.Message = new string("".ToCharArray());

			SetDefaultValues();
		}

		public CSetSystemFileCmd(CSetSystemFileCmd setsystemfilecmd) : this()
		{
			SetValues(setsystemfilecmd);
		}

        ~CSetSystemFileCmd()
        {
        }

		// Virtual Methods:
        public virtual void SetDefaultValues()
        {
			// The empty array is always accepted, since a zero-length array cannot exceed the
			// stored length.
			SuccessStatus = false;
			BinaryFilename = "";
			SDFValueArray = new byte[0];
			SDFValueArrayLength = 0;
			Message = "";
        }

        /// <summary>
        /// Assigns the array straight to the field, bypassing the setter whose check against the
        /// current length could reject a longer source. It then copies the source bytes in and sets
        /// the length afterwards.
        /// </summary>
        public void SetValues(CSetSystemFileCmd setsystemfilecmd)
        {
			SuccessStatus = setsystemfilecmd.SuccessStatus;
			BinaryFilename = setsystemfilecmd.BinaryFilename;
			_SetSystemFileCmd.SDFValueArray = new byte[setsystemfilecmd.SDFValueArray.Length];
			setsystemfilecmd.SDFValueArray.CopyTo(SDFValueArray, 0); 
			SDFValueArrayLength = setsystemfilecmd.SDFValueArrayLength;
			Message = setsystemfilecmd.Message;
        }

		// Operations:
        public override bool Equals(object other)
        {
            // Compares the flag, the strings and the stored length, but not the array contents, so
            // two commands with different bytes of equal length compare equal.
            return (other is CSetSystemFileCmd) &&
				(_SetSystemFileCmd.SuccessStatus == ((CSetSystemFileCmd)other)._SetSystemFileCmd.SuccessStatus) &&
				(_SetSystemFileCmd.BinaryFilename == ((CSetSystemFileCmd)other)._SetSystemFileCmd.BinaryFilename) &&
				(_SetSystemFileCmd.SDFValueArrayLength == ((CSetSystemFileCmd)other)._SetSystemFileCmd.SDFValueArrayLength) &&
				(_SetSystemFileCmd.Message == ((CSetSystemFileCmd)other)._SetSystemFileCmd.Message);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
	        return (
				(IsValidSuccessStatus(_SetSystemFileCmd.SuccessStatus)) &&
				(IsValidBinaryFilename(_SetSystemFileCmd.BinaryFilename)) &&
				(IsValidSDFValueArray(_SetSystemFileCmd.SDFValueArray)) &&
				(IsValidSDFValueArrayLength(_SetSystemFileCmd.SDFValueArrayLength)) &&
				(IsValidMessage(_SetSystemFileCmd.Message)) 
			);
        }

        /// <summary>
        /// The packet body holds, in order: one byte for SuccessStatus (BitConverter writes a bool
        /// as one byte), the nested filename payload, the nested array payload, the 4-byte length
        /// in host byte order, and the nested message payload.
        /// </summary>
        public virtual C1Packet.SPacket GetPacketData()
        {
		    C1Packet.SPacket packet;
		    C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.SetSystemFileCmd, 3);
			C1Packet.SPayload tempBinaryFilename = C1Packet.CreateStringPayload(_SetSystemFileCmd.BinaryFilename, 0);
			C1Packet.SPayload tempSDFValueArray;
			C1Packet.InitPayload(out tempSDFValueArray, (ushort)Constants.EPayloadType.VariableLengthByteArray, 1);
			tempSDFValueArray.Payload = _SetSystemFileCmd.SDFValueArray;
			C1Packet.CalculatePayloadLength(ref tempSDFValueArray);
			C1Packet.SPayload tempMessage = C1Packet.CreateStringPayload(_SetSystemFileCmd.Message, 0);

			uint offset = 0;
			// For example, nested lengths of 10, 8 and 6 give 1 + 10 + 8 + 4 + 6 = 29 bytes.
			uint size = 1 + tempBinaryFilename.Header.PayloadLength + tempSDFValueArray.Header.PayloadLength + 4 + tempMessage.Header.PayloadLength;
			packet.Payload.Payload = new byte[size];

			// SuccessStatus
			BitConverter.GetBytes(_SetSystemFileCmd.SuccessStatus).CopyTo(packet.Payload.Payload, offset);
			offset += 1;
			// BinaryFilename
			C1Packet.PayloadToByteArray(tempBinaryFilename).CopyTo(packet.Payload.Payload, offset);
			offset += tempBinaryFilename.Header.PayloadLength;
			// SDFValueArray
			C1Packet.PayloadToByteArray(tempSDFValueArray).CopyTo(packet.Payload.Payload, offset);
			offset += tempSDFValueArray.Header.PayloadLength;
			// SDFValueArrayLength
			BitConverter.GetBytes(_SetSystemFileCmd.SDFValueArrayLength).CopyTo(packet.Payload.Payload, offset); offset += 4;
			// Message
			C1Packet.PayloadToByteArray(tempMessage).CopyTo(packet.Payload.Payload, offset);
			offset += tempMessage.Header.PayloadLength;
			
		    // Computed last so that the packet header covers the finished body.
		    C1Packet.CalculatePacketLength(ref packet);
            return packet;
        }

        /// <summary>
        /// If the payload type differs, it returns false and changes nothing. An exception while
        /// reading, such as one from a truncated body, is swallowed and returns false, and fields
        /// read before it stay updated.
        /// </summary>
        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true; // hope
			// SetSystemFileCmd is payload type 11
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.SetSystemFileCmd)
            {

				try
				{
					// SuccessStatus
					uint offset = 0;
					SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)offset); offset += 1;
					C1Packet.SPayload tempBinaryFilename = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
					// Decodes the nested filename bytes as UTF-8. A result longer than 256
					// characters is ignored by the setter.
					BinaryFilename = System.Text.Encoding.UTF8.GetString(tempBinaryFilename.Payload);

					C1Packet.SPayload tempSDFValueArray = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
					// The length is set to the received array's size before the array is assigned,
					// so the setter's length check accepts it. The explicit length field read next
					// then replaces this value.
					SDFValueArrayLength = (uint)tempSDFValueArray.Payload.Length;
					SDFValueArray = tempSDFValueArray.Payload;

					SDFValueArrayLength = System.BitConverter.ToUInt32(packet.Payload.Payload, (int)offset); offset += 4;
					C1Packet.SPayload tempMessage = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref offset);
					Message = System.Text.Encoding.UTF8.GetString(tempMessage.Payload);
				}
				catch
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

        // Validations:
        protected bool IsValidSuccessStatus(bool successstatus)
        {
            return true;
        }
        protected bool IsValidBinaryFilename(string binaryfilename)
        {
            bool isvalid = true;
            if (binaryfilename == null || binaryfilename.Length < 0 ||binaryfilename.Length > 256)
            {
                isvalid = false;
            }
            return isvalid;
        }
		protected bool IsValidSDFValueArray(byte[] sdfvaluearray)
		{
			// Compares against the length currently stored, not against a parameter, which is why
			// callers set SDFValueArrayLength before the array.
			bool isvalid = true;
			if (sdfvaluearray.Length > _SetSystemFileCmd.SDFValueArrayLength || sdfvaluearray.Length > 4294967000)
			{
				isvalid = false;
			}
			return isvalid;
		}
        protected bool IsValidSDFValueArrayLength(uint sdfvaluearraylength)
        {
            bool isvalid = true;
            if ((sdfvaluearraylength < 0) || (sdfvaluearraylength > 4294967000))
            {
                isvalid = false;
            }
			else if (((sdfvaluearraylength - 0) % 1 != 0) && (sdfvaluearraylength != 4294967000))
			{
			    isvalid = false;
			}
            return isvalid;
        }
        protected bool IsValidMessage(string message)
        {
            bool isvalid = true;
            if (message == null || message.Length < 0 ||message.Length > 256)
            {
                isvalid = false;
            }
            return isvalid;
        }

        /////////////////////////////////////////////
        // Observable Stuff:
        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string name)
        {
            // Raises the event only when a handler is attached and notifications are enabled.
            if ((PropertyChanged != null) && _SendNotification)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        //
        /////////////////////////////////////////////
	}
}
