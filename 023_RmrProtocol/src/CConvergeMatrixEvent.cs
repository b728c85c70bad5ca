/*
 * Holds one matrix event: a description, an event ID and a list of CConvMatrixEvtCommand entries.
 * Setters check the description length and the 1..255 ID range before storing a value and raising
 * PropertyChanged. GetPayloadData writes the description, the ID, a 32-bit command count and then
 * each command's own payload. SetPayloadData reads this back, checks the count against the bytes
 * left, and builds new command objects from their nested payloads. The count field follows the
 * array and is what gets written, so the array must be replaced only through the property or the
 * reader.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Runtime.InteropServices;
using System.ComponentModel;

namespace RmrProtocol
{
    public class CConvergeMatrixEvent : IConvergeMatrixEvent, INotifyPropertyChanged
    {
        /// <summary>
        /// _ConvMatrixEvtCommandsCount is written as the count on the wire and must equal the array
        /// length. The ConvMatrixEvtCommands setter and SetPayloadData keep the two in step.
        /// </summary>
        private CConvMatrixEvtCommand[] _ConvMatrixEvtCommands;
        private uint _ConvMatrixEvtCommandsCount;

        // Define local Structure
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SConvergeMatrixEvent
        {
            public string Description;
            public UInt16 EventID;
        }

        // Declare local Properties
        private SConvergeMatrixEvent _ConvergeMatrixEvent = new SConvergeMatrixEvent();

    	// class constructors and destructor
    	public CConvergeMatrixEvent()
    	{
        _ConvergeMatrixEvent.Description = String.Empty;
                _ConvMatrixEvtCommandsCount = 0;
        // An empty array rather than null, so Length and the loops work before any commands are
        // set.
        _ConvMatrixEvtCommands = new CConvMatrixEvtCommand[_ConvMatrixEvtCommandsCount];

    		SetDefaultValues();
    	}
    
    	/// <summary>
    	/// The array reference is copied, not its elements, so both events share the same command
    	/// objects.
    	/// </summary>
    	public CConvergeMatrixEvent(CConvergeMatrixEvent convergematrixevent):this()
    	{
    		SetValues(convergematrixevent);
    	}
    
        ~CConvergeMatrixEvent()
        {

        }

        //Property Accessors and Mutators

        public string Description
        {
            get { return _ConvergeMatrixEvent.Description; }
            set
            {
                if (this.IsValidDescription(value))
                {
                    _ConvergeMatrixEvent.Description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
        public UInt16 EventID
        {
            get { return _ConvergeMatrixEvent.EventID; }
            set
            {
                if (this.IsValidEventID(value))
                {
                    _ConvergeMatrixEvent.EventID = value;
                    OnPropertyChanged("EventID");
                }
            }
        }
        public CConvMatrixEvtCommand[] ConvMatrixEvtCommands
        {
            get { return _ConvMatrixEvtCommands; }
            set
            {
                // Assigning null throws at value.Length. This setter raises no PropertyChanged.
                _ConvMatrixEvtCommands = value;
                _ConvMatrixEvtCommandsCount = (uint)value.Length;
            }
        }


        /// <summary>
        /// Static limit metadata. IsValidDescription and IsValidEventID repeat 60, 1 and 255 as
        /// literals, so both places must change together.
        /// </summary>
        public static uint Description_Max
        {
            get { return 60; }
        }
        public static uint Description_Min
        {
            get { return 0; }
        }
        public static uint Description_Default
        {
            get { return 0; }
        }
        public static uint Description_Increment
        {
            get { return 1; }
        }
        public static byte Description_Precision
        {
            get { return 1; }
        }
        public static bool Description_ReadOnly
        {
            get { return false; }
        }
        public static uint Description_ArrayCount
        {
            get { return 0; }
        }
        public static string Description_Description
        {
            get { return "user description"; }
        }
        public static UInt32 Description_PropertyID
        {
            get { return 65859; }
        }

        public static UInt16 EventID_Max
        {
            get { return 255; }
        }
        public static UInt16 EventID_Min
        {
            get { return 1; }
        }
        public static UInt16 EventID_Default
        {
            get { return 0; }
        }
        public static UInt16 EventID_Increment
        {
            get { return 1; }
        }
        public static byte EventID_Precision
        {
            get { return 1; }
        }
        public static bool EventID_ReadOnly
        {
            get { return false; }
        }
        public static uint EventID_ArrayCount
        {
            get { return 0; }
        }
        public static string EventID_Description
        {
            get { return "ID of the Event this custom event is tied to"; }
        }
        public static UInt32 EventID_PropertyID
        {
            get { return 65861; }
        }

    
    	// IConvergeMatrixEvent Methods
    	
        public virtual void SetDefaultValues()
        {
            this.Description = "";
            // EventID_Default is 0, but the setter accepts only 1..255, so this assignment is
            // rejected and the ID keeps its current value. On a new object that value is 0.
            this.EventID = 0;
            _ConvMatrixEvtCommandsCount = 0;
            // With a count of 0 this is an empty array, so the loop below does not run.
            this.ConvMatrixEvtCommands = new CConvMatrixEvtCommand[_ConvMatrixEvtCommandsCount];
            for (int i = 0; i < this._ConvMatrixEvtCommands.Length; i++)
            {
                this.ConvMatrixEvtCommands[i] = new CConvMatrixEvtCommand();
            }
        }
        public void SetValues(CConvergeMatrixEvent convergematrixevent)
        {
            this.Description = convergematrixevent.Description;
            this.EventID = convergematrixevent.EventID;
            this.ConvMatrixEvtCommands = convergematrixevent.ConvMatrixEvtCommands;
        }
        /// <summary>
        /// The commands are compared element by element with CConvMatrixEvtCommand.Equals, so two
        /// events with separate but equal command arrays are equal.
        /// </summary>
        public override bool Equals(System.Object other)
        {
            return other is CConvergeMatrixEvent &&
            this._ConvergeMatrixEvent.Description == ((CConvergeMatrixEvent)other)._ConvergeMatrixEvent.Description && 
            this._ConvergeMatrixEvent.EventID == ((CConvergeMatrixEvent)other)._ConvergeMatrixEvent.EventID && 
            this.ConvMatrixEvtCommandsEquals(((CConvergeMatrixEvent)other)._ConvMatrixEvtCommands);
        }
        public override int GetHashCode()
        {
            // Only Description and EventID are hashed. Objects that are equal under Equals share
            // both values, so they get the same hash.
            return ((this._ConvergeMatrixEvent.Description == null) ? 0 : this._ConvergeMatrixEvent.Description.GetHashCode()) ^ this._ConvergeMatrixEvent.EventID.GetHashCode();
        }
        public virtual bool IsValid()
        {
            // Only the description and ID are checked here. The commands are not validated.
            return 
            this.IsValidDescription(this._ConvergeMatrixEvent.Description) && 
            this.IsValidEventID(this._ConvergeMatrixEvent.EventID);
        }
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;

            C1Packet.InitPayload(out payload, (UInt16)Constants.EPayloadType.ConvergeMatrixEvent, 1);

            try
            {
                C1Packet.SPayload _Description = C1Packet.CreateStringPayload(this._ConvergeMatrixEvent.Description, 0);
                uint _ConvMatrixEvtCommandsTotalSize = 0;
                // Each command is serialised first so that the total size is known before the
                // buffer is allocated. A null entry throws, and the catch then returns false.
                C1Packet.SPayload[] _ConvMatrixEvtCommandsPayload = new C1Packet.SPayload[this._ConvMatrixEvtCommands.Length];
                for (int i = 0; i < this._ConvMatrixEvtCommands.Length; i++)
                {
                    _ConvMatrixEvtCommands[i].GetPayloadData(out _ConvMatrixEvtCommandsPayload[i]);
                    _ConvMatrixEvtCommandsTotalSize += _ConvMatrixEvtCommandsPayload[i].Header.PayloadLength;
                }

                uint _Index = 0;
                // For example, a description payload of 8 bytes and two commands of 45 and 50
                // bytes give 8 + 2 + 4 + 95 = 109 bytes.
                uint _Length = _Description.Header.PayloadLength + (sizeof(UInt16)) + (sizeof(UInt32)) + _ConvMatrixEvtCommandsTotalSize;
                payload.Payload = new byte[_Length];
                
                C1Packet.PayloadToByteArray(_Description).CopyTo(payload.Payload, _Index);
                _Index += _Description.Header.PayloadLength;
                System.BitConverter.GetBytes(_ConvergeMatrixEvent.EventID).CopyTo(payload.Payload, _Index);
                _Index += sizeof(UInt16);
                // The count is a uint, so BitConverter writes 4 bytes, which matches the
                // sizeof(UInt32) step.
                System.BitConverter.GetBytes(_ConvMatrixEvtCommandsCount).CopyTo(payload.Payload, _Index);
                _Index += sizeof(UInt32);
                for (int i = 0; i < _ConvMatrixEvtCommandsPayload.Length; i++)
                {
                    C1Packet.PayloadToByteArray(_ConvMatrixEvtCommandsPayload[i]).CopyTo(payload.Payload, _Index);
                    _Index += _ConvMatrixEvtCommandsPayload[i].Header.PayloadLength;
                }

                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }

            return result;
        }
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;

            if (payload.Header.PayloadType == (UInt16)Constants.EPayloadType.ConvergeMatrixEvent)
            {
                try
                {
                    UInt32 _Index = 0;

                    // _Description
                    C1Packet.SPayload _Description = C1Packet.ByteArrayToPayload(payload.Payload, ref _Index);
                    // A description longer than 60 characters is ignored by the setter, and
                    // reading still continues.
                    this.Description = Encoding.UTF8.GetString(_Description.Payload);
                    
                    // _EventID
                    this.EventID = System.BitConverter.ToUInt16(payload.Payload, (int)_Index);
                    _Index += sizeof(UInt16);
                    
                    // _ConvMatrixEvtCommands Count
                    UInt32 _Count = System.BitConverter.ToUInt32(payload.Payload, (int)_Index);
                    // Because ToUInt32 succeeded, _Index is no larger than the buffer length, so
                    // the subtraction in the check below cannot wrap. For example, a 30-byte
                    // buffer with _Index 16 leaves 14 bytes, so a count of 20 is rejected.
                    _Index += sizeof(UInt32);

                    // every command occupies at least one byte of the remaining payload
                    if (_Count > (UInt32)payload.Payload.Length - _Index)
                    {
                        // Description and EventID have already been updated when the count is
                        // rejected, and the old commands stay in place.
                        result = false;
                    }
                    else
                    {
                        _ConvMatrixEvtCommandsCount = _Count;

                        // _ConvMatrixEvtCommands DataStore
                        _ConvMatrixEvtCommands = new CConvMatrixEvtCommand[this._ConvMatrixEvtCommandsCount];
                        // The count field is set before the loop, so even if a later entry fails
                        // it still matches the new array's length.
                        for (int i = 0; i < this._ConvMatrixEvtCommandsCount; i++)
                        {
                            C1Packet.SPayload _ConvMatrixEvtCommandsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref _Index);
                            this._ConvMatrixEvtCommands[i] = new CConvMatrixEvtCommand();
                            
                            if (!this._ConvMatrixEvtCommands[i].SetPayloadData(_ConvMatrixEvtCommandsPayload, isCopy))
                            {
                                // Reading stops at the first command that fails. That entry keeps
                                // the values read before the failure, and every later slot stays
                                // null.
                                result = false;
                                break;
                            }
                        }
                    }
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
        protected bool IsValidDescription(string description)
        {
            bool result = true;

            if ((description == null) || (description.Length < 0) || description.Length > 60)          
            {
                result = false;
            }
            return result;
        }
        protected bool IsValidEventID(UInt16 eventid)
        {
            bool result = true;

            // The range is 1..255, and the modulo test never rejects anything because the
            // increment is 1.
            if ((eventid < 1) || (eventid > 255))
            {
                result = false;
            }
            else if (((eventid - 1) % 1) != 0 && (eventid != 255))
            {
            	result = false;
            }
            return result;
        }
        
        //property Array Helpers

        private void SetConvMatrixEvtCommandsArray()
        {
            this._ConvMatrixEvtCommands = new CConvMatrixEvtCommand[this._ConvMatrixEvtCommandsCount];
            for (int i = 0; i < this._ConvMatrixEvtCommandsCount; i++)
            {
                this._ConvMatrixEvtCommands[i] = new CConvMatrixEvtCommand();
            }

        }
        public bool ConvMatrixEvtCommandsEquals(CConvMatrixEvtCommand[] other)
        {
            bool result = true;

            // A null argument or a different length returns false. Two empty arrays compare as
            // equal.
            if (other == null || other.Length != this._ConvMatrixEvtCommands.Length)
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                result = this._ConvMatrixEvtCommands[i].Equals(other[i]);
                if (!result)
                {
                    break;
                }
            }
            return result;
        }
        

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        // helper function to fire the event
        protected void OnPropertyChanged(string name)
        {
            // With no subscribers the event is null, so it is raised only when at least one
            // handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion


    }
}
