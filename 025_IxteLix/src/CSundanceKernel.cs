/*
 * Holds one Sundance Kernel configuration: a name, an ID, a device, a location path, timed events,
 * and arrays of basic microphones, GPIO pins, macros and outputs. It converts that configuration
 * to and from a version 2 object, another instance and a binary payload. GetPayloadData writes the
 * parts in a fixed order with a 32-bit count before each array, and SetPayloadData reads them back
 * in the same order, so the two must change together. SetLocationNodes gives this object and every
 * child a path of ID nodes; GetLocalObject, SetLocalObject, GetValue and SetValue match a
 * requested path against it and hand longer paths on to the children. Name and ID changes raise
 * PropertyChanged unless _SendNotification is cleared during a payload load.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RmrProtocol_V2;

namespace IxteLix
{
    /// <summary>
    /// Implements ISundanceKernel over private fields. Each array property is paired with a count
    /// field that the serializer writes as that array's length prefix, and the array setters keep
    /// the two equal.
    /// </summary>
    public class CSundanceKernel : ISundanceKernel, INotifyPropertyChanged
    {
        #region Data
        /// <summary>
        ///                             Structure to hold the private variables.
        /// </summary>
        /// <param name="_Name">        A string value that represents the name of the Sundance Kernel.
        /// <param name="_ID">          A unsigned integer value that represents the Sundance Kernel's identification number.
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SSundanceKernel
        {
            public string Name;                     //This is a value that represents the name of the Sundance Kernel.
            public UInt32 ID;                       //This is a value that represents the Sundance Kernel's identification number.
        }
        private SSundanceKernel _SundanceKernel = new SSundanceKernel(); //A structure that contains the private variables.

        /// <summary>
        /// The child objects are created by field initializers, so SetDefaultValues, called from
        /// the constructor, can reset them in place rather than replace them.
        /// </summary>
        private CGRDevice _Device = new CGRDevice();
        private CBasicMicrophone[] _BasicMicrophone;
        /// <summary>
        /// _BasicMicrophoneCount, like the other count fields, must equal the Length of its array.
        /// GetPayloadData writes the count but loops over the array, so a mismatch would make the
        /// stored count disagree with the elements that follow it.
        /// </summary>
        private UInt32 _BasicMicrophoneCount;
        private CLocationID _LocationID = new CLocationID();
        private CTimedEvents _TimedEvents = new CTimedEvents();
        private CGPIOPin[] _GPIOPin;
        private UInt32 _GPIOPinCount;
        private CMacro[] _Macro;
        private UInt32 _MacroCount;
        private COutputGR[] _OutputGR;
        private UInt32 _OutputGRCount;

        /// <summary>
        /// Gates OnPropertyChanged. SetPayloadData clears it while loading with notifications off
        /// and sets it again before returning, both on success and after an exception.
        /// </summary>
        private bool _SendNotification = true;
        #endregion

        #region ISundanceKernel
        /// <summary>
        ///  Creates an instance of the CSundanceKernel class from a version 2 instance.
        /// </summary>
        /// <param name="sundancekernel">    A version 2 CSundanceKernel that is to be converted.</param>
        public CSundanceKernel(RmrProtocol_V2.CSundanceKernel sundancekernel) : this()
        {
            // Runs after the default constructor, so every part already holds defaults. Each
            // element is rebuilt through its own version 2 conversion constructor, which gives
            // arrays of the same length as the source.
            BasicMicrophone = new CBasicMicrophone[sundancekernel.BasicMicrophone.Length];
            for (int i = 0; i < BasicMicrophone.Length; i++)
            {
                BasicMicrophone[i] = new CBasicMicrophone(sundancekernel.BasicMicrophone[i]);
            }

            Device = new CGRDevice(sundancekernel.Device);

            GPIOPin = new CGPIOPin[sundancekernel.GPIOPin.Length];
            for (int i = 0; i < GPIOPin.Length; i++)
            {
                GPIOPin[i] = new CGPIOPin(sundancekernel.GPIOPin[i]);
            }

            LocationID = new CLocationID(sundancekernel.LocationID);

            Macro = new CMacro[sundancekernel.Macro.Length];
            for (int i = 0; i < Macro.Length; i++)
            {
                Macro[i] = new CMacro(sundancekernel.Macro[i]);
            }

            OutputGR = new COutputGR[sundancekernel.OutputGR.Length];
            for (int i = 0; i < OutputGR.Length; i++)
            {
                OutputGR[i] = new COutputGR(sundancekernel.OutputGR[i]);
            }

            // ID and Name go through their setters. A version 2 ID above ID_Max is therefore
            // clamped, and a name longer than Name_Max characters is ignored, leaving the empty
            // default.
            ID = sundancekernel.ID;
            Name = sundancekernel.Name;
            TimedEvents = new CTimedEvents(sundancekernel.TimedEvents);
        }

        /// <summary>
        ///  Default Constructor.
        ///  Creates an instance with default values.
        /// </summary>
        public CSundanceKernel()
        {
            // The arrays start empty rather than null, so the Length checks, foreach loops and
            // Equals helpers work before any data is loaded.
            _SundanceKernel.Name = string.Empty;
            _BasicMicrophoneCount = 0;
            _BasicMicrophone = new CBasicMicrophone[_BasicMicrophoneCount];
            _GPIOPinCount = 0;
            _GPIOPin = new CGPIOPin[_GPIOPinCount];
            _MacroCount = 0;
            _Macro = new CMacro[_MacroCount];
            _OutputGRCount = 0;
            _OutputGR = new COutputGR[_OutputGRCount];

            // SetDefaultValues then resets the child objects made by the field initializers. It
            // also raises the Name and ID change events, which have no subscribers at this point.
            SetDefaultValues();
        }

        /// <summary>
        ///  Creates an instance of the CSundanceKernel class that is a copy of another.
        /// </summary>
        /// <param name="sundancekernel">    A CSundanceKernel that is to be copied.</param>
        public CSundanceKernel(CSundanceKernel sundancekernel) : this()
        {
            // this() runs first, so SetValues overwrites a fully defaulted instance. SetValues
            // builds new arrays and child objects, so the copy holds none of the source's
            // references.
            SetValues(sundancekernel);
        }

        /// <summary>
        ///  Destructor.
        /// </summary>
        ~CSundanceKernel()
        {
        }




        /// <summary>
        /// Name                      
        ///                            This is a value that represents the name of the Sundance Kernel.
        /// 
        ///  type:    string
        ///  range:   0 to 256
        /// </summary>
        public string Name
        {
            get
            {
                return _SundanceKernel.Name;
            }

            set   
            {
                // A null value, or one longer than Name_Max (256) characters, fails IsValidName
                // and is dropped with no exception and no change event. An empty string is
                // accepted.
                string tempValue = value;
                if (IsValidName(tempValue))
                {
                    _SundanceKernel.Name = tempValue;
                    // Raised on every accepted assignment, even when the new name equals the old
                    // one.
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// ID                        
        ///                            This is a value that represents the Sundance Kernel's identification number.
        /// 
        ///  type:    uint
        ///  range:   0 to 4,294,967,000
        ///  default: 0
        ///  increment: 1
        /// </summary>
        public UInt32 ID
        {
            get
            {
                return _SundanceKernel.ID;
            }

            set  
            {
                UInt32 tempValue = value;
                // Out-of-range values are clamped rather than rejected: 4,294,967,295 becomes
                // ID_Max, 4,294,967,000. An unsigned value cannot fall below ID_Min 0, so the
                // second line never changes it.
                if(tempValue > ID_Max) tempValue = ID_Max;
                if(tempValue < ID_Min) tempValue = ID_Min;

                // After clamping, the check passes for every value because ID_Increment is 1. The
                // ID is therefore always stored and the event always raised.
                if (IsValidID(tempValue))
                {
                    _SundanceKernel.ID = tempValue;
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        ///  The device of the Sundance Kernel.
        /// </summary>
        public CGRDevice Device
        {
            get
            {
                return _Device;
            }

            set
            {
                // Stores the caller's object as this kernel's device without copying it, and
                // raises no change event.
                _Device = value;
            }
        }

        /// <summary>
        ///  The basic microphones of the Sundance Kernel.
        /// </summary>
        public CBasicMicrophone[] BasicMicrophone
        {
            get
            {
                return _BasicMicrophone;
            }

            set
            {
                // value must not be null: the field is assigned first, and reading value.Length
                // then throws before the count is updated.
                _BasicMicrophone = value;
                _BasicMicrophoneCount = (UInt32)value.Length;
            }
        }

        /// <summary>
        ///  The location identifier of the Sundance Kernel.
        /// </summary>
        public CLocationID LocationID
        {
            get
            {
                return _LocationID;
            }

            set
            {
                // Stores the reference as given. SetLocationNodes later rewrites this object's
                // nodes in place.
                _LocationID = value;
            }
        }

        /// <summary>
        ///  The timed events of the Sundance Kernel.
        /// </summary>
        public CTimedEvents TimedEvents
        {
            get
            {
                return _TimedEvents;
            }

            set
            {
                _TimedEvents = value;
            }
        }

        /// <summary>
        ///  The GPIO pins of the Sundance Kernel.
        /// </summary>
        public CGPIOPin[] GPIOPin
        {
            get
            {
                return _GPIOPin;
            }

            set
            {
                // Keeps _GPIOPinCount in step with the array so GetPayloadData writes the right
                // element count.
                _GPIOPin = value;
                _GPIOPinCount = (UInt32)value.Length;
            }
        }

        /// <summary>
        ///  The macros of the Sundance Kernel.
        /// </summary>
        public CMacro[] Macro
        {
            get
            {
                return _Macro;
            }

            set
            {
                // Same pairing as the other arrays: the count follows the new array's length.
                _Macro = value;
                _MacroCount = (UInt32)value.Length;
            }
        }

        /// <summary>
        ///  The outputs of the Sundance Kernel.
        /// </summary>
        public COutputGR[] OutputGR
        {
            get
            {
                return _OutputGR;
            }

            set
            {
                // Same pairing for outputs. A null array throws here, just as it does for the
                // other array setters.
                _OutputGR = value;
                _OutputGRCount = (UInt32)value.Length;
            }
        }

        /// <summary>
        /// Static metadata for the Name property. Name_Max and Name_Min are the limits IsValidName
        /// uses, and Name_PropertyID 0 is the case label that GetValue and SetValue switch on for
        /// the name.
        /// </summary>
        public static UInt32 Name_Max { get { return 256; } }
        public static UInt32 Name_Min { get { return 0; } }
        public static UInt32 Name_Default { get { return 1; } }
        public static UInt32 Name_Increment { get { return 1; } }
        public static byte Name_Precision { get { return 1; } }
        public static bool Name_ReadOnly { get { return false; } }
        public static UInt32 Name_ArrayCount { get { return 0; } }
        public static string Name_Description { get { return "Name is the user defined name that will be given to an object."; } }
        public static UInt32 Name_PropertyID { get { return 0x00000000; } }

        /// <summary>
        /// Metadata for ID. ID_Max and ID_Min bound the clamp in the ID setter, ID_Increment drives
        /// IsValidID, and ID_PropertyID 0x9A is the case label GetValue and SetValue use for ID.
        /// </summary>
        public static UInt32 ID_Max { get { return 4294967000; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_Increment { get { return 1; } }
        public static byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static UInt32 ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }
        public static UInt32 ID_PropertyID { get { return 0x0000009A; } }

        /// <summary>
        ///  Sets all values back to default.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Name and ID are reset through their setters, so change events fire unless
            // _SendNotification is off.
            Name = "";
            ID = 0;

            // The device keeps its object and is given ID 1 after its reset, so 1 is the value
            // left in place. TimedEvents below is handled the same way.
            Device.SetDefaultValues();
            Device.ID = 1;

            // With the count at zero, the array is empty and the numbering loop does not run. A
            // nonzero count would fill it with default microphones numbered 0, 1, 2 and so on; the
            // GPIO, macro and output blocks follow the same pattern.
            _BasicMicrophoneCount = 0;
            BasicMicrophone = new CBasicMicrophone[_BasicMicrophoneCount];
            for (int i = 0; i < _BasicMicrophone.Length; i++)
            {
                BasicMicrophone[i] = new CBasicMicrophone();
                BasicMicrophone[i].ID = (UInt32)i;
            }

            LocationID.SetDefaultValues();

            TimedEvents.SetDefaultValues();
            TimedEvents.ID = 1;

            _GPIOPinCount = 0;
            GPIOPin = new CGPIOPin[_GPIOPinCount];
            for (int i = 0; i < _GPIOPin.Length; i++)
            {
                GPIOPin[i] = new CGPIOPin();
                GPIOPin[i].ID = (uint)i;
            }

            _MacroCount = 0;
            Macro = new CMacro[_MacroCount];
            for (int i = 0; i < _Macro.Length; i++)
            {
                Macro[i] = new CMacro();
                Macro[i].ID = (uint)i;
            }

            _OutputGRCount = 0;
            OutputGR = new COutputGR[_OutputGRCount];
            for (int i = 0; i < _OutputGR.Length; i++)
            {
                OutputGR[i] = new COutputGR();
                OutputGR[i].ID = (uint)i;
            }
        }

        /// <summary>
        ///  Sets all of the values of an instance to be equivalent to the values of another.
        /// </summary>
        /// <param name="sundancekernel">    A CSundanceKernel that contains a set of values to copy.
        public void SetValues(CSundanceKernel sundancekernel)
        {
            // Name and ID go through the setters, so validation and change events apply as usual.
            // Every child is rebuilt through a copy constructor, so no object is shared with the
            // source.
            Name = sundancekernel.Name;
			ID = sundancekernel.ID;
			Device = new CGRDevice(sundancekernel.Device);
			// Each array is reallocated at the source's length, and assigning it through the
			// property also updates its count field.
			BasicMicrophone = new CBasicMicrophone[sundancekernel.BasicMicrophone.Length];
			for (int i = 0; i < BasicMicrophone.Length; i++)
			{
				BasicMicrophone[i] = new CBasicMicrophone(sundancekernel.BasicMicrophone[i]);
			}
			// The location ID is copied too, so the copy carries the source's path until
			// SetLocationNodes is called on it.
			LocationID = new CLocationID(sundancekernel.LocationID);
			TimedEvents = new CTimedEvents(sundancekernel.TimedEvents);
			GPIOPin = new CGPIOPin[sundancekernel.GPIOPin.Length];
			for (int i = 0; i < GPIOPin.Length; i++)
			{
				GPIOPin[i] = new CGPIOPin(sundancekernel.GPIOPin[i]);
			}
			Macro = new CMacro[sundancekernel.Macro.Length];
			for (int i = 0; i < Macro.Length; i++)
			{
				Macro[i] = new CMacro(sundancekernel.Macro[i]);
			}
			OutputGR = new COutputGR[sundancekernel.OutputGR.Length];
			for (int i = 0; i < OutputGR.Length; i++)
			{
				OutputGR[i] = new COutputGR(sundancekernel.OutputGR[i]);
			}
        }

        public override bool Equals(object other)
        {
            // Compares the private fields of both instances, cheapest first: name and ID, then
            // each child through its own Equals, then the arrays element by element. A null or
            // non-CSundanceKernel argument fails the is test and returns false.
            return (other is CSundanceKernel 
                && _SundanceKernel.Name == ((CSundanceKernel)other)._SundanceKernel.Name
                && _SundanceKernel.ID == ((CSundanceKernel)other)._SundanceKernel.ID
                && _Device.Equals(((CSundanceKernel)other)._Device)
                && BasicMicrophoneEquals(((CSundanceKernel)other)._BasicMicrophone)
                && _LocationID.Equals(((CSundanceKernel)other)._LocationID)
                && _TimedEvents.Equals(((CSundanceKernel)other)._TimedEvents)
                && GPIOPinEquals(((CSundanceKernel)other)._GPIOPin)
                && MacroEquals(((CSundanceKernel)other)._Macro)
                && OutputGREquals(((CSundanceKernel)other)._OutputGR));
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // When the name is empty, falls back to object's ToString, which gives the type name,
            // so an unnamed kernel still shows a readable label.
            string tempString = Name;
            if (tempString == string.Empty) tempString = base.ToString();
            return tempString;
        }

        public virtual bool IsValid()
        {
            // Returns true when either the stored name or the stored ID passes its range check.
            return (IsValidName(_SundanceKernel.Name)
                    || IsValidID(_SundanceKernel.ID));
        }

        /// <summary>
        ///  Creates a payload that represents an instance's data.
        /// </summary>
        /// <param name="payload">    Contains the information of the instance. This is an out parameter.
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;

            // Sets the header to the SundanceKernel payload type. SetPayloadData checks this type
            // before reading anything.
            C1Packet.InitPayload(out payload, (uint)Constants.EPayloadType.SundanceKernel, 3);

            try
            {

                // Each part is serialized into its own payload first, so its length is known
                // before the single output buffer is allocated. The name is wrapped as a string
                // payload.
                C1Packet.SPayload name = C1Packet.CreateStringPayload(_SundanceKernel.Name, 0);

                C1Packet.SPayload device;
                _Device.GetPayloadData(out device);

                // Sums the byte lengths of all microphone payloads for the buffer size. The same
                // pattern follows for GPIO pins, macros and outputs.
                UInt32 basicmicrophonePayloads = 0;
                C1Packet.SPayload[] basicmicrophone = new C1Packet.SPayload[_BasicMicrophone.Length];
                for (int i = 0; i < _BasicMicrophone.Length; i++)
                {
                    _BasicMicrophone[i].GetPayloadData(out basicmicrophone[i]);
                    basicmicrophonePayloads += basicmicrophone[i].Header.PayloadLength;
                }

                C1Packet.SPayload locationid;
                _LocationID.GetPayloadData(out locationid);

                C1Packet.SPayload timedevents;
                _TimedEvents.GetPayloadData(out timedevents);

                UInt32 gPIOpinPayloads = 0;
                C1Packet.SPayload[] gPIOpin = new C1Packet.SPayload[_GPIOPin.Length];
                for (int i = 0; i < _GPIOPin.Length; i++)
                {
                    _GPIOPin[i].GetPayloadData(out gPIOpin[i]);
                    gPIOpinPayloads += gPIOpin[i].Header.PayloadLength;
                }

                UInt32 macroPayloads = 0;
                C1Packet.SPayload[] macro = new C1Packet.SPayload[_Macro.Length];
                for (int i = 0; i < _Macro.Length; i++)
                {
                    _Macro[i].GetPayloadData(out macro[i]);
                    macroPayloads += macro[i].Header.PayloadLength;
                }

                UInt32 outputgrPayloads = 0;
                C1Packet.SPayload[] outputgr = new C1Packet.SPayload[_OutputGR.Length];
                for (int i = 0; i < _OutputGR.Length; i++)
                {
                    _OutputGR[i].GetPayloadData(out outputgr[i]);
                    outputgrPayloads += outputgr[i].Header.PayloadLength;
                }

                UInt32 index = 0;
                // The buffer size is the sum of every sub-payload length plus five 4-byte fields:
                // the ID and the four array counts. Example: with all arrays empty and name,
                // device, location and timed-events payloads of 10, 40, 20 and 30 bytes, length =
                // 10+40+20+30+20 = 120.
                UInt32 length = name.Header.PayloadLength
                                    + sizeof(UInt32)
                                    + device.Header.PayloadLength
                                    + sizeof(UInt32)
                                    + locationid.Header.PayloadLength
                                    + timedevents.Header.PayloadLength
                                    + sizeof(UInt32)
                                    + sizeof(UInt32)
                                    + sizeof(UInt32)
                                    + basicmicrophonePayloads
                                    + gPIOpinPayloads
                                    + macroPayloads
                                    + outputgrPayloads
                                    ;

                // The code treats Header.PayloadLength as the number of bytes PayloadToByteArray
                // produces, so index advances by exactly that amount after each copy and ends at
                // length.
                payload.Payload = new byte[length];

                // The write order is the wire format: name, ID, device, microphone count and
                // microphones, location ID, timed events, GPIO count and pins, macro count and
                // macros, output count and outputs. SetPayloadData reads in this same order.
                C1Packet.PayloadToByteArray(name).CopyTo(payload.Payload, index); index += name.Header.PayloadLength;
                // BitConverter uses the host's byte order for the ID and the counts, and
                // SetPayloadData reads them back with BitConverter as well.
                BitConverter.GetBytes(_SundanceKernel.ID).CopyTo(payload.Payload, index); index += sizeof(UInt32);

                C1Packet.PayloadToByteArray(device).CopyTo(payload.Payload, index); index += device.Header.PayloadLength;
                BitConverter.GetBytes(_BasicMicrophoneCount).CopyTo(payload.Payload, index); index += sizeof(UInt32);
                for (int i = 0; i < basicmicrophone.Length; i++)
                {
                    C1Packet.PayloadToByteArray(basicmicrophone[i]).CopyTo(payload.Payload, index); index += basicmicrophone[i].Header.PayloadLength;
                }
                C1Packet.PayloadToByteArray(locationid).CopyTo(payload.Payload, index); index += locationid.Header.PayloadLength;
                C1Packet.PayloadToByteArray(timedevents).CopyTo(payload.Payload, index); index += timedevents.Header.PayloadLength;
                BitConverter.GetBytes(_GPIOPinCount).CopyTo(payload.Payload, index); index += sizeof(UInt32);
                for (int i = 0; i < gPIOpin.Length; i++)
                {
                    C1Packet.PayloadToByteArray(gPIOpin[i]).CopyTo(payload.Payload, index); index += gPIOpin[i].Header.PayloadLength;
                }
                BitConverter.GetBytes(_MacroCount).CopyTo(payload.Payload, index); index += sizeof(UInt32);
                for (int i = 0; i < macro.Length; i++)
                {
                    C1Packet.PayloadToByteArray(macro[i]).CopyTo(payload.Payload, index); index += macro[i].Header.PayloadLength;
                }
                BitConverter.GetBytes(_OutputGRCount).CopyTo(payload.Payload, index); index += sizeof(UInt32);
                for (int i = 0; i < outputgr.Length; i++)
                {
                    C1Packet.PayloadToByteArray(outputgr[i]).CopyTo(payload.Payload, index); index += outputgr[i].Header.PayloadLength;
                }

                // Runs last, once payload.Payload holds every byte of the body.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception thrown while building, such as a copy running past the buffer,
                // makes the method return false. payload then holds whatever was built before the
                // failure.
                success = false;
            }

            return success;
        }

        /// <summary>
        ///  Sets the values of an instance based on the passed in information.
        /// </summary>
        /// <param name="payload">    Contains the values the instance is to be based off of.
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool success = true;

            // Only a payload tagged with the SundanceKernel type is read. Any other type returns
            // false without touching the instance.
            if (payload.Header.PayloadType == (uint)Constants.EPayloadType.SundanceKernel)
            {
                try
                {
                    // With notifications off, the setters' per-property events are suppressed for
                    // the whole load and replaced by one SundanceKernel event at the end. Children
                    // receive the same flag.
                    if(sendNotifications == false) _SendNotification = false;
                    
                    // index walks payload.Payload in the order GetPayloadData wrote it.
                    // ByteArrayToPayload and ReadElementCount advance it past whatever they read.
                    UInt32 index = 0;

                    C1Packet.SPayload name = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // With isCopy true, the name, ID and location ID are read past but not
                    // applied, so the instance keeps its own identity while taking the other
                    // settings.
                    if (!isCopy) { Name = Encoding.UTF8.GetString(name.Payload); }
                    if (!isCopy) { ID = BitConverter.ToUInt32(payload.Payload, (int)index); }
                    // The ID's four bytes are skipped in every case, so the position stays correct
                    // whether or not the ID was applied.
                    index += sizeof(UInt32);
                    C1Packet.SPayload device = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // The device and timed events always receive their sub-payloads, with isCopy
                    // and sendNotifications passed through unchanged.
                    Device.SetPayloadData(device, isCopy, sendNotifications);
                    // ReadElementCount throws on a count larger than the bytes left, so a corrupt
                    // count fails before a huge array is allocated. The catch below turns that
                    // into a false result.
                    _BasicMicrophoneCount = ReadElementCount(payload.Payload, ref index);
                    // The array is replaced with fresh default elements, each filled from its own
                    // sub-payload. A child that returns false stops its loop and sets success to
                    // false.
                    _BasicMicrophone = new CBasicMicrophone[_BasicMicrophoneCount];
                    for (int i = 0; i < _BasicMicrophoneCount; i++)
                    {
                        C1Packet.SPayload basicmicrophone = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        BasicMicrophone[i] = new CBasicMicrophone();
                        if (!BasicMicrophone[i].SetPayloadData(basicmicrophone, isCopy, sendNotifications))
                        {
                            success = false; break;
                        }
                    }
                    C1Packet.SPayload locationid = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // The location ID sub-payload is always consumed above, so the following
                    // fields line up even when it is not applied.
                    if (!isCopy) { LocationID.SetPayloadData(locationid, isCopy, sendNotifications); }
                    C1Packet.SPayload timedevents = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    TimedEvents.SetPayloadData(timedevents, isCopy, sendNotifications);
                    _GPIOPinCount = ReadElementCount(payload.Payload, ref index);
                    _GPIOPin = new CGPIOPin[_GPIOPinCount];
                    for (int i = 0; i < _GPIOPinCount; i++)
                    {
                        C1Packet.SPayload gPIOpin = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        GPIOPin[i] = new CGPIOPin();
                        if (!GPIOPin[i].SetPayloadData(gPIOpin, isCopy, sendNotifications))
                        {
                            success = false; break;
                        }
                    }
                    _MacroCount = ReadElementCount(payload.Payload, ref index);
                    _Macro = new CMacro[_MacroCount];
                    for (int i = 0; i < _MacroCount; i++)
                    {
                        C1Packet.SPayload macro = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        Macro[i] = new CMacro();
                        if (!Macro[i].SetPayloadData(macro, isCopy, sendNotifications))
                        {
                            success = false; break;
                        }
                    }
                    _OutputGRCount = ReadElementCount(payload.Payload, ref index);
                    _OutputGR = new COutputGR[_OutputGRCount];
                    for (int i = 0; i < _OutputGRCount; i++)
                    {
                        C1Packet.SPayload outputgr = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                        OutputGR[i] = new COutputGR();
                        if (!OutputGR[i].SetPayloadData(outputgr, isCopy, sendNotifications))
                        {
                            success = false;
                            break;
                        }
                    }

                    // The flag is restored before OnPropertyChanged; otherwise the summary event
                    // would be suppressed too. The event is raised even if a child reported
                    // failure.
                    if(sendNotifications == false)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("SundanceKernel");
                    }
                }
                catch
                {
                    // After an exception the flag is still restored, so later property changes
                    // notify again. No summary event is raised, and the instance may be partly
                    // updated.
                    if(sendNotifications == false) _SendNotification = true;
                    success = false;
                }
            }
            else
            {
                success = false;
            }

            return success;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // nodes is the parent's path. With addNode true, this kernel's path becomes that path
            // plus one node for itself. With addNode false, the current LocationID is kept and
            // nodes goes unused.
            if (addNode)
            {
                // add an idnode to the locationid
                CIDNode tempNode = new CIDNode();
                // The node records the ID at the time of the call, so after the ID changes the
                // path is out of date until this method runs again.
                tempNode.ObjectID = ID;
                tempNode.Type = (ushort)Constants.EObjects.SundanceKernel;

                // transfer all old nodes and the new one into a new array
                CIDNode[] tempIDNode = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    tempIDNode[i] = nodes[i];
                }
                tempIDNode[tempIDNode.Length - 1] = tempNode;
                // set the total size and the count
                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)tempIDNode.Length;
                LocationID.IDNode = tempIDNode;
                C1Packet.SPayload payload;
                // TotalSize is measured by serializing LocationID after Count and IDNode are set,
                // so it reflects the new node list rather than the old one.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }

            // Each child receives this kernel's full path and appends its own node, so every
            // object's path is its parent's path plus one entry.
            Device.SetLocationNodes(LocationID.IDNode, true);

            foreach (CBasicMicrophone tempBasicMicrophone in _BasicMicrophone)
            {
                tempBasicMicrophone.SetLocationNodes(LocationID.IDNode, true);
            }

            TimedEvents.SetLocationNodes(LocationID.IDNode, true);

            foreach (CGPIOPin tempGPIOPin in _GPIOPin)
            {
                tempGPIOPin.SetLocationNodes(LocationID.IDNode, true);
            }

            foreach (CMacro tempMacro in _Macro)
            {
                tempMacro.SetLocationNodes(LocationID.IDNode, true);
            }

            foreach (COutputGR tempOutputGR in _OutputGR)
            {
                tempOutputGR.SetLocationNodes(LocationID.IDNode, true);
            }
        }

        public virtual object GetLocalObject(CLocationID locationid)
        {
            object obj = null;
            CLocationID internalLocationID = LocationID;

            // A path shorter than this kernel's cannot point at it or at anything below it.
            // Otherwise its first Count nodes must match exactly. With this kernel at [A, B]: [A,
            // B] returns this, [A, B, C] is searched in the children, and [A, X, C] returns null.
            if (internalLocationID.Count <= locationid.Count)
            {
                bool pass = true;
                for (ushort i = 0; i < internalLocationID.Count; i++)
                {
                    if (!internalLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        pass = false;
                        break;
                    }
                }
                if (pass)
                {
                    if (locationid.Count > internalLocationID.Count)
                    {
                        obj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        obj = this;
                    }
                }
            }
            return obj;
        }

        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool success = false;
            CLocationID internalLocationID = LocationID;

            if (internalLocationID.Count <= locationid.Count)
            {
                bool pass = true;
                for (ushort i = 0; i < internalLocationID.Count; i++)
                {
                    if (!internalLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        pass = false;
                        break;
                    }
                }
                if (pass)
                {
                    if (locationid.Count > internalLocationID.Count)
                    {
                        success = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // An exact path match replaces this kernel's values only when obj is a
                        // CSundanceKernel, copying everything including its name, ID and location
                        // ID. Any other object type leaves the instance unchanged and returns
                        // false.
                        if (obj is CSundanceKernel)
                        {
                            SetValues((CSundanceKernel)obj);
                            success = true;
                        }
                    }
                }
            }
            return success;
        }

        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object value = null;

            // The path is resolved first. A null result means it matches nothing here, and the
            // method returns null.
            object tempObject = GetLocalObject(locationid);

            if (tempObject != null)
            {
                if (tempObject is CSundanceKernel)
                {
                    // The property IDs match Name_PropertyID and ID_PropertyID, and the value is
                    // read from this instance. Any other ID returns null.
                    switch (propertyid)
                    {
                        case 0x00000000: value = this.Name; break;
                        case 0x0000009A: value = this.ID; break;
                    }
                }
                else
                {
                    // For a child, the full location ID and property ID go to that child's own
                    // GetValue. A resolved type not listed here leaves value null.
                    if (tempObject is CGRDevice)
                    {
                        value = ((CGRDevice)tempObject).GetValue(locationid, propertyid);
                    }
                    if (tempObject is CBasicMicrophone)
                    {
                        value = ((CBasicMicrophone)tempObject).GetValue(locationid, propertyid);
                    }
                    if (tempObject is CTimedEvents)
                    {
                        value = ((CTimedEvents)tempObject).GetValue(locationid, propertyid);
                    }
                    if (tempObject is CGPIOPin)
                    {
                        value = ((CGPIOPin)tempObject).GetValue(locationid, propertyid);
                    }
                    if (tempObject is CMacro)
                    {
                        value = ((CMacro)tempObject).GetValue(locationid, propertyid);
                    }
                    if (tempObject is COutputGR)
                    {
                        value = ((COutputGR)tempObject).GetValue(locationid, propertyid);
                    }
                }
            }

            return value;
        }

        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool success = false;

            object tempObject = GetLocalObject(locationid);
            if (tempObject != null)
            {
                if (tempObject is CSundanceKernel)
                {
                    switch (propertyid)
                    {
                        // Convert.ToString and Convert.ToUInt32 turn the incoming object into the
                        // property's type. ToUInt32 throws for negative or non-numeric input, and
                        // that exception is not caught here. The ID then passes through the
                        // clamping setter.
                        case 0x00000000: this.Name = Convert.ToString(value); break;
                        case 0x0000009A: this.ID = Convert.ToUInt32(value); break;
                    }
                    // Set to true for any property ID once the path resolves to this kernel.
                    success = true;
                }
                else
                {
                    // Deeper objects are dispatched by runtime type to their own SetValue. Each
                    // check is a separate if, so when an object matches several listed types, the
                    // last matching call decides success.
                    if (tempObject is CGRDevice)
                    {
                        success = ((CGRDevice)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CEthernetValues)
                    {
                        success = ((CEthernetValues)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CSerialPort)
                    {
                        success = ((CSerialPort)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CDanteCardInfo)
                    {
                        success = ((CDanteCardInfo)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CBasicMicrophone)
                    {
                        success = ((CBasicMicrophone)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CFilter)
                    {
                        success = ((CFilter)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CLimiter)
                    {
                        success = ((CLimiter)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CGate)
                    {
                        success = ((CGate)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CNoiseCancellation)
                    {
                        success = ((CNoiseCancellation)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CTimedEvents)
                    {
                        success = ((CTimedEvents)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CTimedEvent)
                    {
                        success = ((CTimedEvent)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CGPIOPin)
                    {
                        success = ((CGPIOPin)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CMacro)
                    {
                        success = ((CMacro)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CCommand)
                    {
                        success = ((CCommand)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CCommandString)
                    {
                        success = ((CCommandString)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is COutputGR)
                    {
                        success = ((COutputGR)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CFilter)
                    {
                        success = ((CFilter)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CCompressor)
                    {
                        success = ((CCompressor)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CDelay)
                    {
                        success = ((CDelay)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CGraphicEqualizer)
                    {
                        success = ((CGraphicEqualizer)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CEQBand)
                    {
                        success = ((CEQBand)tempObject).SetValue(locationid, propertyid, value);
                    }
                    if (tempObject is CLimiter)
                    {
                        success = ((CLimiter)tempObject).SetValue(locationid, propertyid, value);
                    }
                }
            }
            return success;
        }
        #endregion

        #region Methods

        /// <summary>
        ///  Determines if a value is valid based on the established range.
        /// </summary>
        /// <param name="name">        The string to evaluate.
        protected bool IsValidName(string name)
        {
            bool valid = true;

            // A null name fails the first test before name.Length is read, because || stops once
            // its left side is true. Name_Min is 0, so every non-null name meets the lower bound
            // and only lengths over 256 fail.
            if (!(name != null && name.Length >= Name_Min) 
                || name.Length > Name_Max)
            {
                valid = false;
            }
            
            return valid;
        }

        /// <summary>
        ///  Determines if a value is valid based on the established range, minimum, and default value.
        /// </summary>
        /// <param name="id">        The value to evaluate.
        protected bool IsValidID(UInt32 id)
        {
            bool valid = true;

            // With ID_Min 0 and ID_Increment 1, (id - 0) % 1 is 0 for every id, so any value up to
            // ID_Max is valid. For example, 7 gives 7 % 1 = 0, while 4,294,967,001 fails the range
            // test.
            if (id < ID_Min || id > ID_Max)
            {
                valid = false;
            }
            else if ((id - ID_Min) % ID_Increment == 0 || id == ID_Max)
            {
                // Do nothing. All conditions met.
            }
            else
            {
                valid = false;
            }
            
            return valid;
        }
        #endregion

        private static UInt32 ReadElementCount(byte[] data, ref UInt32 index)
        {
            // Reads the 4-byte count at index and moves index past it before the check, so the
            // bound below counts only the bytes after the count. BitConverter.ToUInt32 itself
            // throws if fewer than four bytes remain.
            UInt32 count = BitConverter.ToUInt32(data, (int)index); index += sizeof(UInt32);
            // every element is stored as its own payload and takes at least one byte
            if (count > data.Length - index)
            {
                // Example: a 100-byte array with the count at offset 40 leaves 56 bytes, so a
                // count of 56 passes and 57 throws. data.Length - index mixes int and uint, which
                // C# evaluates as long, so the subtraction cannot wrap.
                throw new ArgumentOutOfRangeException("data");
            }
            return count;
        }

        private void SetBasicMicrophoneArray()
        {
            // Rebuilds the microphone array at _BasicMicrophoneCount with default elements whose
            // IDs are not assigned, so the count must be set before the call. The three helpers
            // below do the same for GPIO pins, macros and outputs.
            _BasicMicrophone = new CBasicMicrophone[_BasicMicrophoneCount];
            for (int i = 0; i < _BasicMicrophoneCount; i++)
            {
                _BasicMicrophone[i] = new CBasicMicrophone();
            }
        }
        
        private void SetGPIOPinArray()
        {
            _GPIOPin = new CGPIOPin[_GPIOPinCount];
            for (int i = 0; i < _GPIOPinCount; i++)
            {
                _GPIOPin[i] = new CGPIOPin();
            }
        }
        
        private void SetMacroArray()
        {
            _Macro = new CMacro[_MacroCount];
            for (int i = 0; i < _MacroCount; i++)
            {
                _Macro[i] = new CMacro();
            }
        }
        
        private void SetOutputGRArray()
        {
            _OutputGR = new COutputGR[_OutputGRCount];
            for (int i = 0; i < _OutputGRCount; i++)
            {
                _OutputGR[i] = new COutputGR();
            }
        }
        
        // Device Equals
        public bool DeviceEquals(CGRDevice other)
        {
            bool pass = true;
            // Delegates to the device's Equals. The location ID and timed-events helpers below
            // follow the same pattern.
            pass = _Device.Equals(other);
            return pass;
        }

        // BasicMicrophone Equals
        public bool BasicMicrophoneEquals(CBasicMicrophone[] other)
        {
            bool pass = true;
            // A null array or a length mismatch is unequal. Two empty arrays are equal because the
            // loop never runs and pass stays true. Elements are compared by position, so the same
            // microphones in a different order are unequal.
            if (other == null || other.Length != _BasicMicrophone.Length) return false;
            for (int i = 0; i < other.Length; i++)
            {
                pass = _BasicMicrophone[i].Equals(other[i]);
                if (!pass)
                {
                    break;
                }
            }
            return pass;
        }

        // LocationID Equals
        public bool LocationIDEquals(CLocationID other)
        {
            bool pass = true;
            pass = _LocationID.Equals(other);
            return pass;
        }

        // TimedEvents Equals
        public bool TimedEventsEquals(CTimedEvents other)
        {
            bool pass = true;
            pass = _TimedEvents.Equals(other);
            return pass;
        }

        // GPIOPin Equals
        public bool GPIOPinEquals(CGPIOPin[] other)
        {
            bool pass = true;
            // Same rules as BasicMicrophoneEquals: null or a different length is false; otherwise
            // elements are compared position by position.
            if (other == null || other.Length != _GPIOPin.Length) return false;
            for (int i = 0; i < other.Length; i++)
            {
                pass = _GPIOPin[i].Equals(other[i]);
                if (!pass)
                {
                    break;
                }
            }
            return pass;
        }

        // Macro Equals
        public bool MacroEquals(CMacro[] other)
        {
            bool pass = true;
            // Position-by-position comparison, so a reordered macro list counts as different.
            if (other == null || other.Length != _Macro.Length) return false;
            for (int i = 0; i < other.Length; i++)
            {
                pass = _Macro[i].Equals(other[i]);
                if (!pass)
                {
                    break;
                }
            }
            return pass;
        }

        // OutputGR Equals
        public bool OutputGREquals(COutputGR[] other)
        {
            bool pass = true;
            // Same rules for outputs. The loop stops at the first unequal pair.
            if (other == null || other.Length != _OutputGR.Length) return false;
            for (int i = 0; i < other.Length; i++)
            {
                pass = _OutputGR[i].Equals(other[i]);
                if (!pass)
                {
                    break;
                }
            }
            return pass;
        }

        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;

            // Children are searched in a fixed order: device, microphones, timed events, GPIO
            // pins, macros, outputs. The first non-null result wins, and LocationID is not
            // searched.
            if (obj == null) { obj = _Device.GetLocalObject(locationid); }
            if (obj == null)
            {
                for (int i = 0; i < _BasicMicrophone.Length; i++)
                {
                    obj = _BasicMicrophone[i].GetLocalObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null) { obj = _TimedEvents.GetLocalObject(locationid); }
            if (obj == null)
            {
                for (int i = 0; i < _GPIOPin.Length; i++)
                {
                    obj = _GPIOPin[i].GetLocalObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _Macro.Length; i++)
                {
                    obj = _Macro[i].GetLocalObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _OutputGR.Length; i++)
                {
                    obj = _OutputGR[i].GetLocalObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }

            return obj;
        }

        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool success = false;

            // Uses the same order as GetLocalObjectFromChild. The first child that accepts the
            // object ends the search, and false means no child did.
            if (!success) { success = _Device.SetLocalObject(locationid, obj); }
            if (!success)
            {
                for (int i = 0; i < _BasicMicrophone.Length; i++)
                {
                    success = _BasicMicrophone[i].SetLocalObject(locationid, obj);
                    if (success)
                    {
                        break;
                    }
                }
            }
            if (!success) { success = _TimedEvents.SetLocalObject(locationid, obj); }
            if (!success)
            {
                for (int i = 0; i < _GPIOPin.Length; i++)
                {
                    success = _GPIOPin[i].SetLocalObject(locationid, obj);
                    if (success)
                    {
                        break;
                    }
                }
            }
            if (!success)
            {
                for (int i = 0; i < _Macro.Length; i++)
                {
                    success = _Macro[i].SetLocalObject(locationid, obj);
                    if (success)
                    {
                        break;
                    }
                }
            }
            if (!success)
            {
                for (int i = 0; i < _OutputGR.Length; i++)
                {
                    success = _OutputGR[i].SetLocalObject(locationid, obj);
                    if (success)
                    {
                        break;
                    }
                }
            }

            return success;
        }
        public virtual event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string name)
        {
            // Raises the event only when a handler is attached and _SendNotification is true.
            if(PropertyChanged != null && _SendNotification == true) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

    }
}
