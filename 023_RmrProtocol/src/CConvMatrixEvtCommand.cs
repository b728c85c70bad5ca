/*
 * Keeps one command entry of a matrix event: a numeric index, a target device name, a local-target
 * flag, a text command and a nested CCommand. Its properties check each value before storing it
 * and raise PropertyChanged only when a value is accepted. GetPayloadData writes the fields into a
 * C1Packet payload in a fixed order, and SetPayloadData reads them back in that same order through
 * the same property setters. The constructor ends by calling SetDefaultValues, which also sets the
 * nested command's CmdID to the pair-event command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RmrProtocol
{
    public class CConvMatrixEvtCommand : IConvMatrixEvtCommand, INotifyPropertyChanged
    {
        // Define local Structure
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SConvMatrixEvtCommand
        {
            /// <summary>
            /// GetPayloadData writes these fields one by one, so the wire layout comes from the
            /// order used there, not from this struct's memory layout.
            /// </summary>
            public UInt16 Index;
            public string TargetDevice;
            public bool IsLocalTarget;
            public string TextCommand;
        }

        // Declare local Properties
        private SConvMatrixEvtCommand _ConvMatrixEvtCommand = new SConvMatrixEvtCommand();
        /// <summary>
        /// Built here so that SetDefaultValues, called from the constructor, can reset it without a
        /// null check.
        /// </summary>
        private CCommand _Command = new CCommand();

        /// <summary>
        /// The strings start as String.Empty so the getters never return null, even before
        /// SetDefaultValues runs.
        /// </summary>
        public CConvMatrixEvtCommand()
        {
            this._ConvMatrixEvtCommand.TargetDevice = String.Empty;
            this._ConvMatrixEvtCommand.TextCommand = String.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// this() resets every field first, then SetValues copies the source through the validating
        /// setters.
        /// </summary>
        public CConvMatrixEvtCommand(CConvMatrixEvtCommand convmatrixevtcommand)
            : this()
        {
            SetValues(convmatrixevtcommand);
        }

        ~CConvMatrixEvtCommand()
        {

        }

        //Property Accessors and Mutators

        public UInt16 Index
        {
            get { return _ConvMatrixEvtCommand.Index; }
            set
            {
                // A rejected value is dropped without an exception and without an event, so the
                // old Index stays in place.
                if (this.IsValidIndex(value))
                {
                    _ConvMatrixEvtCommand.Index = value;
                    OnPropertyChanged("Index");
                }
            }
        }
        public string TargetDevice
        {
            get { return _ConvMatrixEvtCommand.TargetDevice; }
            set
            {
                if (this.IsValidTargetDevice(value))
                {
                    _ConvMatrixEvtCommand.TargetDevice = value;
                    OnPropertyChanged("TargetDevice");
                }
            }
        }
        public bool IsLocalTarget
        {
            get { return _ConvMatrixEvtCommand.IsLocalTarget; }
            set
            {
                if (this.IsValidIsLocalTarget(value))
                {
                    _ConvMatrixEvtCommand.IsLocalTarget = value;
                    OnPropertyChanged("IsLocalTarget");
                }
            }
        }
        public string TextCommand
        {
            get { return _ConvMatrixEvtCommand.TextCommand; }
            set
            {
                if (this.IsValidTextCommand(value))
                {
                    _ConvMatrixEvtCommand.TextCommand = value;
                    OnPropertyChanged("TextCommand");
                }
            }
        }
        /// <summary>
        /// Unlike the other properties, this one stores any value as given, null included, and
        /// raises no PropertyChanged.
        /// </summary>
        public CCommand Command
        {
            get { return _Command; }
            set
            {
                _Command = value;
            }
        }

        /// <summary>
        /// These static members only describe each property's limits. IsValidIndex,
        /// IsValidTargetDevice and IsValidTextCommand repeat the same bounds as literals (5000,
        /// 256, 255), so a change to a bound here has to be made there as well.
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
        public static uint Index_ArrayCount
        {
            get { return 0; }
        }
        public static string Index_Description
        {
            get { return "Index of command"; }
        }
        public static UInt32 Index_PropertyID
        {
            get { return 65862; }
        }

        public static uint TargetDevice_Max
        {
            get { return 256; }
        }
        public static uint TargetDevice_Min
        {
            get { return 0; }
        }
        public static uint TargetDevice_Default
        {
            get { return 0; }
        }
        public static uint TargetDevice_Increment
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
        public static uint TargetDevice_ArrayCount
        {
            get { return 0; }
        }
        public static string TargetDevice_Description
        {
            get { return ""; }
        }
        public static UInt32 TargetDevice_PropertyID
        {
            get { return 65863; }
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
        public static uint IsLocalTarget_ArrayCount
        {
            get { return 0; }
        }
        public static string IsLocalTarget_Description
        {
            get { return "Is the destion for this command local? "; }
        }
        public static UInt32 IsLocalTarget_PropertyID
        {
            get { return 65867; }
        }

        public static uint TextCommand_Max
        {
            get { return 255; }
        }
        public static uint TextCommand_Min
        {
            get { return 0; }
        }
        public static uint TextCommand_Default
        {
            get { return 0; }
        }
        public static uint TextCommand_Increment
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
        public static uint TextCommand_ArrayCount
        {
            get { return 0; }
        }
        public static string TextCommand_Description
        {
            get { return "a text only command"; }
        }
        public static UInt32 TextCommand_PropertyID
        {
            get { return 65868; }
        }

    
    	// IConvMatrixEvtCommand Methods
    	
        public virtual void SetDefaultValues()
        {
            this.Index = 0;
            this.TargetDevice = "";
            this.IsLocalTarget = false;
            this.TextCommand = "";
            this.Command.SetDefaultValues();
            // This comes after Command.SetDefaultValues so that resetting the command does not
            // replace the ID set here.
            this.Command.CmdID = (UInt16)Constants.ECommands.PairEvent;
        }
        /// <summary>
        /// The values go through the setters, so a source value that this object rejects is
        /// skipped, and the current value stays.
        /// </summary>
        public void SetValues(CConvMatrixEvtCommand convmatrixevtcommand)
        {
            this.Index = convmatrixevtcommand.Index;
            this.TargetDevice = convmatrixevtcommand.TargetDevice;
            this.IsLocalTarget = convmatrixevtcommand.IsLocalTarget;
            this.TextCommand = convmatrixevtcommand.TextCommand;
            this.Command = convmatrixevtcommand.Command;
        }
        /// <summary>
        /// Two objects are equal only when all four stored fields match and the nested commands are
        /// equal by CCommand.Equals.
        /// </summary>
        public override bool Equals(System.Object other)
        {
            return other is CConvMatrixEvtCommand &&
            this._ConvMatrixEvtCommand.Index == ((CConvMatrixEvtCommand)other)._ConvMatrixEvtCommand.Index && 
            this._ConvMatrixEvtCommand.TargetDevice == ((CConvMatrixEvtCommand)other)._ConvMatrixEvtCommand.TargetDevice && 
            this._ConvMatrixEvtCommand.IsLocalTarget == ((CConvMatrixEvtCommand)other)._ConvMatrixEvtCommand.IsLocalTarget && 
            this._ConvMatrixEvtCommand.TextCommand == ((CConvMatrixEvtCommand)other)._ConvMatrixEvtCommand.TextCommand && 
            this._Command.Equals(((CConvMatrixEvtCommand)other)._Command);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public virtual bool IsValid()
        {
            return 
            this.IsValidIndex(this._ConvMatrixEvtCommand.Index) || 
            this.IsValidTargetDevice(this._ConvMatrixEvtCommand.TargetDevice) || 
            this.IsValidIsLocalTarget(this._ConvMatrixEvtCommand.IsLocalTarget) || 
            this.IsValidTextCommand(this._ConvMatrixEvtCommand.TextCommand);
        }
        /// <summary>
        /// Returns false if any step throws. In that case the payload has been initialised, but it
        /// may be only partly filled.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;

            // The type tag set here is the one SetPayloadData checks before it reads anything.
            C1Packet.InitPayload(out payload, (UInt16)Constants.EPayloadType.ConvMatrixEvtCommand, 1);

            try
            {
                C1Packet.SPayload _TargetDevice = C1Packet.CreateStringPayload(this._ConvMatrixEvtCommand.TargetDevice, 0);
                C1Packet.SPayload _TextCommand = C1Packet.CreateStringPayload(this._ConvMatrixEvtCommand.TextCommand, 0);
                C1Packet.SPayload _Command; _Command = new C1Packet.SPayload();
                this._Command.GetPayloadData(out _Command);

                uint _Index = 0;
                // Layout is a 2-byte Index, the nested TargetDevice payload, a 1-byte flag, the
                // nested TextCommand payload and the nested Command payload. For example, nested
                // lengths of 10, 12 and 20 give 2 + 10 + 1 + 12 + 20 = 45 bytes.
                uint _Length = (sizeof(UInt16)) + _TargetDevice.Header.PayloadLength + (sizeof(bool)) + _TextCommand.Header.PayloadLength + _Command.Header.PayloadLength;
                payload.Payload = new byte[_Length];
                
                System.BitConverter.GetBytes(_ConvMatrixEvtCommand.Index).CopyTo(payload.Payload, _Index);
                _Index += sizeof(UInt16);
                // The offset then moves forward by the nested PayloadLength, so the bytes from
                // PayloadToByteArray must be exactly that long or the fields after it will land at
                // the wrong place.
                C1Packet.PayloadToByteArray(_TargetDevice).CopyTo(payload.Payload, _Index);
                _Index += _TargetDevice.Header.PayloadLength;
                // BitConverter writes a bool as one byte, which matches the sizeof(bool) step
                // below.
                System.BitConverter.GetBytes(_ConvMatrixEvtCommand.IsLocalTarget).CopyTo(payload.Payload, _Index);
                _Index += sizeof(bool);
                C1Packet.PayloadToByteArray(_TextCommand).CopyTo(payload.Payload, _Index);
                _Index += _TextCommand.Header.PayloadLength;
                C1Packet.PayloadToByteArray(_Command).CopyTo(payload.Payload, _Index);
                _Index += _Command.Header.PayloadLength;

                // This recomputes the header length now that the body has been filled in.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Returns false for any other payload type. It also returns false when reading throws, for
        /// example on a buffer that is too short. Fields read before the failure keep their new
        /// values.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;

            if (payload.Header.PayloadType == (UInt16)Constants.EPayloadType.ConvMatrixEvtCommand)
            {
                try
                {
                    // The fields are read in the order GetPayloadData wrote them.
                    // ByteArrayToPayload moves _Index past each nested payload through its ref
                    // argument.
                    UInt32 _Index = 0;

                    // _Index
                    this.Index = System.BitConverter.ToUInt16(payload.Payload, (int)_Index);
                    _Index += sizeof(UInt16);
                    
                    // _TargetDevice
                    C1Packet.SPayload _TargetDevice = C1Packet.ByteArrayToPayload(payload.Payload, ref _Index);
                    // A decoded string longer than 256 characters is rejected by the setter
                    // without error, so the call still returns true.
                    this.TargetDevice = Encoding.UTF8.GetString(_TargetDevice.Payload);
                    
                    // _IsLocalTarget
                    this.IsLocalTarget = System.BitConverter.ToBoolean(payload.Payload, (int)_Index);
                    _Index += sizeof(bool);
                    
                    // _TextCommand
                    C1Packet.SPayload _TextCommand = C1Packet.ByteArrayToPayload(payload.Payload, ref _Index);
                    this.TextCommand = Encoding.UTF8.GetString(_TextCommand.Payload);
                    
                    // _Command
                    C1Packet.SPayload _Command = C1Packet.ByteArrayToPayload(payload.Payload, ref _Index);
                    // isCopy is passed on unchanged, and the nested command's own return value is
                    // not checked.
                    this._Command.SetPayloadData(_Command, isCopy);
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
        
        //property testing for valid values
        protected bool IsValidIndex(UInt16 index)
        {
            // With an increment of 1 the modulo test always gives 0, so only the range 0..5000 can
            // reject a value.
            bool result = true;

            if ((index < 0) || (index > 5000))
            {
                result = false;
            }
            else if (((index - 0) % 1) != 0 && (index != 5000))
            {
            	result = false;
            }
            return result;
        }
        protected bool IsValidTargetDevice(string targetdevice)
        {
            bool result = true;

            // Null or more than 256 characters is rejected. The empty string is accepted.
            if ((targetdevice == null) || (targetdevice.Length < 0) || targetdevice.Length > 256)          
            {
                result = false;
            }
            return result;
        }
        protected bool IsValidIsLocalTarget(bool islocaltarget)
        {
            bool result = true;

            // Every bool is accepted, so the IsLocalTarget setter always stores its value and
            // raises the event.
            return result;
        }
        protected bool IsValidTextCommand(string textcommand)
        {
            bool result = true;

            if ((textcommand == null) || (textcommand.Length < 0) || textcommand.Length > 255)          
            {
                result = false;
            }
            return result;
        }
        
        //property Array Helpers

        public bool CommandEquals(CCommand other)
        {
            // Compares only the nested command, using CCommand.Equals with the argument as given.
            bool result = true;
            result = this._Command.Equals(other);
            return result;
        }
        

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        // helper function to fire the event
        protected void OnPropertyChanged(string name)
        {
            // With no subscribers the event is null, and this check stops a
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

    }
}
