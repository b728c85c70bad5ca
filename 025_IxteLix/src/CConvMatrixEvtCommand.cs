/*
 * Holds one event command (an index, a target-device string, a local-target flag, a text command
 * and a nested CCommand) and converts it to and from a C1Packet payload. Each setter of the four
 * struct-backed values clamps or validates its input before storing it and raising
 * PropertyChanged, so values decoded from a payload pass the same checks as values set by callers.
 * GetPayloadData writes the fields in a fixed order and SetPayloadData reads them back in that
 * same order, so the two must be changed together. SetPayloadData can mute per-property events
 * through a shared flag and then raise a single change event for the whole object.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace IxteLix
{
	public class CConvMatrixEvtCommand : IConvMatrixEvtCommand, INotifyPropertyChanged
	{
		#region Data Structure
		/// <summary>
		/// Pack and layout fix the in-memory field order only; the byte order on the wire is set by
		/// the explicit writes in GetPayloadData, not by marshaling this struct.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
		private struct SConvMatrixEvtCommand
		{
			public UInt16 Index;
			public String TargetDevice;
			public bool IsLocalTarget;
			public String TextCommand;
		}
		#endregion

		#region Member
		/// <summary>
		/// Backing store for the four value properties; as a struct field it is updated in place by
		/// each setter.
		/// </summary>
		private SConvMatrixEvtCommand _ConvMatrixEvtCommand = new SConvMatrixEvtCommand();

		/// <summary>
		/// The nested command, serialized last in the payload and compared in Equals; SetValues
		/// replaces it with a new instance built from the source's command.
		/// </summary>
		private CCommand _Command = new CCommand();
		#endregion

		#region Constructors
		/// <summary>
		/// The strings start empty so the struct holds no null even before SetDefaultValues runs
		/// its setters.
		/// </summary>
		public CConvMatrixEvtCommand()
		{
			_ConvMatrixEvtCommand.TargetDevice = String.Empty;
			_ConvMatrixEvtCommand.TextCommand = String.Empty;

			SetDefaultValues();
		}

		/// <summary>
		/// Chaining to the default constructor gives this instance its own CCommand and defaults
		/// before SetValues overwrites every field from the source.
		/// </summary>
		public CConvMatrixEvtCommand(CConvMatrixEvtCommand convmatrixevtcommand)
			: this()
		{
			SetValues(convmatrixevtcommand);
		}
		~CConvMatrixEvtCommand()
		{ }
		#endregion

		#region Properties
		public UInt16 Index
		{
			get { return _ConvMatrixEvtCommand.Index; }
			// Input is clamped to Index_Min..Index_Max first, so 6000 is stored as 5000 rather
			// than rejected; PropertyChanged fires even when the new value equals the old one.
			set
			{
				UInt16 input = value;

				if (input > Index_Max)
					input = Index_Max;

				if (input < Index_Min)
					input = Index_Min;

				if (IsValidIndex(input))
				{
					_ConvMatrixEvtCommand.Index = input;

					OnPropertyChanged("Index"); 
				}
			}
		}

        public string TargetDevice
        {
            get { return _ConvMatrixEvtCommand.TargetDevice; }
            // A null or a string longer than TargetDevice_Max (256) characters is silently
            // ignored: the previous value stays and no event is raised.
            set
            {
                string input = value;

                if (IsValidTargetDevice(input))
                {
                    _ConvMatrixEvtCommand.TargetDevice = input;

                    OnPropertyChanged("TargetDevice"); 
                }
            }
        }

        public bool IsLocalTarget
        {
            get { return _ConvMatrixEvtCommand.IsLocalTarget; }
            // IsValidIsLocalTarget accepts every bool, so each assignment is stored and notified.
            set
            {
                bool input = value;

                if (IsValidIsLocalTarget(input))
                {
                    _ConvMatrixEvtCommand.IsLocalTarget = input;

                    OnPropertyChanged("IsLocalTarget"); 
                }
            }
        }

		public String TextCommand
		{
			get { return _ConvMatrixEvtCommand.TextCommand; }
			// Same rule as TargetDevice but with a 255-character limit; Length counts UTF-16
			// characters, not the UTF-8 bytes written to the payload.
			set
			{
				String input = value;

				if (IsValidTextCommand(input))
				{
					_ConvMatrixEvtCommand.TextCommand = input;

					OnPropertyChanged("TextCommand");
				}
			}
		}

		public CCommand Command
		{
			get { return _Command; }
			// Stores the reference as given, with no validation and no change event.
			set
			{
				_Command = value;
			}
		}
		#endregion

		#region Static Properties
		/// <summary>
		/// Within this class the setter and IsValidIndex read Index_Max and Index_Min, and
		/// SetDefaultValues reads Index_Default.
		/// </summary>
		public static UInt16 Index_Max
		{
			get { return 5000; }
		}
		public static UInt16 Index_Min
		{
			get { return 0; }
		}
		public static UInt16 Index_Default
		{
			get { return 0; }
		}
		public static UInt16 Index_Increment
		{
			get { return 1; }
		}
		public static byte Index_Precision
		{
			get { return 1; }
		}
		public static bool Index_ReadOnly
		{
			get { return false; }
		}
		public static UInt32 Index_ArrayCount
		{
			get { return 0; }
		}
		public static String Index_Description
		{
			get { return "Index of command"; }
		}

		public static UInt32 Index_PropertyID
		{
			get { return 0x00010106; }
		}

		/// <summary>
		/// The TargetDevice limits are character counts checked by IsValidTargetDevice;
		/// SetDefaultValues assigns an empty string instead of reading TargetDevice_Default.
		/// </summary>
		public static UInt32 TargetDevice_Max
		{
			get { return 256; }
		}
		public static UInt32 TargetDevice_Min
		{
			get { return 0; }
		}
		public static UInt32 TargetDevice_Default
		{
			get { return 0; }
		}
		public static UInt32 TargetDevice_Increment
		{
			get { return 1; }
		}
		public static byte TargetDevice_Precision
		{
			get { return 1; }
		}
		public static bool TargetDevice_ReadOnly
		{
			get { return false; }
		}
		public static UInt32 TargetDevice_ArrayCount
		{
			get { return 0; }
		}
		public static String TargetDevice_Description
		{
			get { return ""; }
		}

		public static UInt32 TargetDevice_PropertyID
		{
			get { return 0x00010107; }
		}

		public static bool IsLocalTarget_Max
		{
			get { return true; }
		}
		public static bool IsLocalTarget_Min
		{
			get { return false; }
		}
		public static bool IsLocalTarget_Default
		{
			get { return false; }
		}
		public static bool IsLocalTarget_Increment
		{
			get { return true; }
		}
		public static byte IsLocalTarget_Precision
		{
			get { return 1; }
		}
		public static bool IsLocalTarget_ReadOnly
		{
			get { return false; }
		}
		public static UInt32 IsLocalTarget_ArrayCount
		{
			get { return 0; }
		}
		public static String IsLocalTarget_Description
		{
			get { return "Is the destion for this command local? "; }
		}

		public static UInt32 IsLocalTarget_PropertyID
		{
			get { return 0x0001010B; }
		}

		public static UInt32 TextCommand_Max
		{
			get { return 255; }
		}
		public static UInt32 TextCommand_Min
		{
			get { return 0; }
		}
		public static UInt32 TextCommand_Default
		{
			get { return 0; }
		}
		public static UInt32 TextCommand_Increment
		{
			get { return 1; }
		}
		public static byte TextCommand_Precision
		{
			get { return 1; }
		}
		public static bool TextCommand_ReadOnly
		{
			get { return false; }
		}
		public static UInt32 TextCommand_ArrayCount
		{
			get { return 0; }
		}
		public static String TextCommand_Description
		{
			get { return "a text only command"; }
		}

		public static UInt32 TextCommand_PropertyID
		{
			get { return 0x0001010C; }
		}
		#endregion

		#region Functions
        /// <summary>
        /// Resets go through the property setters, so each one raises PropertyChanged when a
        /// handler is attached; Command.ID is set to 1 after the nested defaults are applied,
        /// overriding whatever CCommand's own defaults chose.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            Index = Index_Default;
            TargetDevice = "";
            IsLocalTarget = IsLocalTarget_Default;
            TextCommand = "";
            Command.SetDefaultValues();
            Command.ID = 1;

        }
		
        /// <summary>
        /// Copies through the setters, so the source's values are re-clamped and re-validated
        /// against this class's limits; a null argument throws on the first property read.
        /// </summary>
        public void SetValues(CConvMatrixEvtCommand convmatrixevtcommand)
        {
            Index = convmatrixevtcommand.Index;
            TargetDevice = convmatrixevtcommand.TargetDevice;
            IsLocalTarget = convmatrixevtcommand.IsLocalTarget;
            TextCommand = convmatrixevtcommand.TextCommand;
            Command = new CCommand(convmatrixevtcommand.Command); 
        }

        /// <summary>
        /// Compares the raw struct fields, with strings compared by value through ==, and hands the
        /// nested command to CCommand.Equals; a null or other-type argument yields false through
        /// the is-check.
        /// </summary>
        public override bool Equals(object other)
        {
            return other is CConvMatrixEvtCommand
                && _ConvMatrixEvtCommand.Index == ((CConvMatrixEvtCommand)other)._ConvMatrixEvtCommand.Index
                && _ConvMatrixEvtCommand.TargetDevice == ((CConvMatrixEvtCommand)other)._ConvMatrixEvtCommand.TargetDevice
                && _ConvMatrixEvtCommand.IsLocalTarget == ((CConvMatrixEvtCommand)other)._ConvMatrixEvtCommand.IsLocalTarget
                && _ConvMatrixEvtCommand.TextCommand == ((CConvMatrixEvtCommand)other)._ConvMatrixEvtCommand.TextCommand
                && _Command.Equals(((CConvMatrixEvtCommand)other)._Command);
        }

		/// <summary>
		/// Starts from Index's hash, then for each further field multiplies by 31 and adds that
		/// field's hash, with null strings adding 0; unchecked lets the multiplication wrap instead
		/// of throwing on overflow.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int hash = _ConvMatrixEvtCommand.Index.GetHashCode();
				hash = hash * 31 + (_ConvMatrixEvtCommand.TargetDevice == null ? 0 : _ConvMatrixEvtCommand.TargetDevice.GetHashCode());
				hash = hash * 31 + _ConvMatrixEvtCommand.IsLocalTarget.GetHashCode();
				hash = hash * 31 + (_ConvMatrixEvtCommand.TextCommand == null ? 0 : _ConvMatrixEvtCommand.TextCommand.GetHashCode());
				return hash;
			}
		}

        public virtual bool IsValid()
        {
            return IsValidIndex(_ConvMatrixEvtCommand.Index)
                || IsValidTargetDevice(_ConvMatrixEvtCommand.TargetDevice)
                || IsValidIsLocalTarget(_ConvMatrixEvtCommand.IsLocalTarget)
                || IsValidTextCommand(_ConvMatrixEvtCommand.TextCommand);
        }

		/// <summary>
		/// Layout written: 2-byte Index, TargetDevice as a nested string payload, 1-byte
		/// IsLocalTarget, TextCommand as a nested string payload, then the nested command's
		/// payload. The payload is initialised before the try so the out parameter is assigned even
		/// when an exception turns the result to false.
		/// </summary>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
		{
			bool result = true;

			C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.ConvMatrixEvtCommand, 0x03);

			try
			{
			
			// The sub-payloads are built first because their header lengths are needed to size the
			// buffer.
			C1Packet.SPayload TargetDevicepayload = C1Packet.CreateStringPayload(_ConvMatrixEvtCommand.TargetDevice, 0);
			C1Packet.SPayload TextCommandpayload = C1Packet.CreateStringPayload(_ConvMatrixEvtCommand.TextCommand, 0);
			C1Packet.SPayload Commandpayload;
			_Command.GetPayloadData(out Commandpayload);

            UInt32 i = 0;
			UInt32 payloadLength;
			// Example: with sub-payload lengths of 10, 12 and 20 bytes the buffer is 2 + 10 + 1 +
			// 12 + 20 = 45 bytes; adding a field means updating both this sum and the write
			// sequence below.
			payloadLength = (2)
				+ TargetDevicepayload.Header.PayloadLength
				+ (1)
				+ TextCommandpayload.Header.PayloadLength
				+ Commandpayload.Header.PayloadLength;

			payload.Payload = new Byte[payloadLength];
			
			// BitConverter uses the machine's byte order, so the reading side must use the same
			// endianness.
			BitConverter.GetBytes(_ConvMatrixEvtCommand.Index).CopyTo(payload.Payload, i);
			i += 2;
			
			C1Packet.PayloadToByteArray(TargetDevicepayload).CopyTo(payload.Payload, i);
			i += TargetDevicepayload.Header.PayloadLength;

			// GetBytes(bool) yields exactly one byte, matching the 1 counted in the length.
			BitConverter.GetBytes(_ConvMatrixEvtCommand.IsLocalTarget).CopyTo(payload.Payload, i);
			i += 1;

			C1Packet.PayloadToByteArray(TextCommandpayload).CopyTo(payload.Payload, i);
			i += TextCommandpayload.Header.PayloadLength;

			C1Packet.PayloadToByteArray(Commandpayload).CopyTo(payload.Payload, i);
			i += Commandpayload.Header.PayloadLength;

			// The header length is computed only once the buffer is fully written.
			C1Packet.CalculatePayloadLength(ref payload);

			}
			catch
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Reads fields in the order GetPayloadData writes them. A payload of another type returns
		/// false without touching any field. Values go through the setters, so out-of-range numbers
		/// are clamped and invalid strings ignored; an exception midway returns false with the
		/// fields read so far already changed.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
		{
			bool result = true;
			
			
			if (payload.Header.PayloadType == (UInt16)Constants.EPayloadType.ConvMatrixEvtCommand)
			{
				try
				{
					
					// With sendNotifications false, per-property events are muted for the whole
					// read and one "ConvMatrixEvtCommand" event follows a successful read; the
					// catch also restores the flag so a failed read does not leave events switched
					// off.
					if (!sendNotifications)
						_SendNotification = false;

					UInt32 i = 0;

					Index = BitConverter.ToUInt16(payload.Payload, (int)i);
					i += 2;

					// ByteArrayToPayload advances i by ref past the nested payload, so the next
					// fixed-size read starts right after it; the string bytes are decoded as
					// UTF-8.
					C1Packet.SPayload TargetDevicepayload = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
					TargetDevice = System.Text.Encoding.UTF8.GetString(TargetDevicepayload.Payload);

					IsLocalTarget = BitConverter.ToBoolean(payload.Payload, (int)i);
					i += 1;

					C1Packet.SPayload TextCommandpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
					TextCommand = System.Text.Encoding.UTF8.GetString(TextCommandpayload.Payload);

					C1Packet.SPayload Commandpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref i);
					// The nested command receives the same isCopy and sendNotifications arguments
					// this call was given.
					Command.SetPayloadData(Commandpayload, isCopy, sendNotifications);

					if (!sendNotifications)
					{
						_SendNotification = true;

						OnPropertyChanged("ConvMatrixEvtCommand");
					}

				}
				catch
				{
					if (!sendNotifications)
						_SendNotification = true;

					result = false;
				}
				
			}
			else
			{
				result = false;
			}

			return result;
		}
		#endregion

		#region Protected Functions
        /// <summary>
        /// With Index_Min 0 and an increment of 1 the modulo test never fails, so every value in
        /// 0..5000 passes and 5001 fails the range test; Index_Max is exempt from the step test.
        /// </summary>
        protected bool IsValidIndex(UInt16 index)
        {
            bool result = true;
            if (index < Index_Min || index > Index_Max)
            {
                result = false;
            }
            else if (((index - Index_Min) % Index_Increment != 0) && (index != Index_Max))
            {
                result = false;
            }

			
            return result;
        }
        /// <summary>
        /// Null is rejected before Length is read; an empty string passes because the minimum is 0.
        /// </summary>
        protected bool IsValidTargetDevice(String targetdevice)
        {
            bool result = true;
            if (targetdevice == null || !(targetdevice.Length >= TargetDevice_Min && targetdevice.Length <= TargetDevice_Max) )
            {
                result = false;
            }

            return result;
        }
        protected bool IsValidIsLocalTarget(bool islocaltarget)
        {
            return true;
        }
		protected bool IsValidTextCommand(String textcommand)
		{
			bool result = true;
			if (textcommand == null || !(textcommand.Length >= TextCommand_Min && textcommand.Length <= TextCommand_Max))
			{
				result = false;
			}
	
			return result;
		}

        public bool CommandEquals(CCommand other)
        {
            bool result = true;
            result = _Command.Equals(other);
            return result;
        }
		#endregion

		#region INotifyPropertyChanged Members
		public virtual event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Events are raised only when a handler is attached and _SendNotification is true.
		/// </summary>
		protected virtual void OnPropertyChanged(String name)
		{
			if (PropertyChanged != null && _SendNotification == true)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		/// <summary>
		/// Starts true; within this class only SetPayloadData changes it, and it sets it back to
		/// true on both success and failure.
		/// </summary>
		private bool _SendNotification = true;
		#endregion

        #region Convert
        /// <summary>
        /// Defaults are applied first by this(); each value then passes through the setters, so an
        /// out-of-range index is clamped and a string that fails validation leaves the empty
        /// default in place.
        /// </summary>
        public CConvMatrixEvtCommand(RmrProtocol_V2.CConvMatrixEvtCommand obj) 
			: this()
        {
            Command = new CCommand(obj.Command);	
			Index = obj.Index;
			IsLocalTarget = obj.IsLocalTarget;
			TargetDevice = obj.TargetDevice;
			TextCommand = obj.TextCommand;
        }

        /// <summary>
        /// Same mapping as the constructor above, for RmrProtocol.CConvMatrixEvtCommand.
        /// </summary>
        public CConvMatrixEvtCommand(RmrProtocol.CConvMatrixEvtCommand obj) 
			: this()
        {
            Command = new CCommand(obj.Command);	
			Index = obj.Index;
			IsLocalTarget = obj.IsLocalTarget;
			TargetDevice = obj.TargetDevice;
			TextCommand = obj.TextCommand;
        } 
        #endregion
    }
}
