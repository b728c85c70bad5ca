/*
 * Holds a command made of three flags, a message, input and output group names, IDs and types,
 * plus a nested CCrosspoint and CLocationID, and turns it into or out of a packet whose payload
 * type is MatrixCmd. Each scalar property writes through to a private struct once its validator
 * accepts the value, then raises PropertyChanged; a rejected value is dropped without notice.
 * GetPacketData writes every field into one byte array in a fixed order, with the strings and the
 * two nested objects embedded as serialized sub-payloads, and SetPacketData reads them back in
 * that same order. SetValues and the copy constructor rebuild the nested objects from their
 * payloads, so a copy shares no nested instance with its source.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
using RmrProtocol;

namespace RmrProtocol
{
    /// <summary>
    /// Only the scalar and string properties raise PropertyChanged; replacing Crosspoint or
    /// LocationID through their setters raises no event.
    /// </summary>
    public class CMatrixCmd : IMatrixCmd, INotifyPropertyChanged
    {
        #region STRUCTS

        /// <summary>
        /// In this class the struct is only in-memory storage: GetPacketData and SetPacketData move
        /// its fields one by one with BitConverter, not through marshalling, so the layout
        /// attributes do not decide the wire format here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SMatrixCmd
        {
            public bool SuccessStatus;

            public bool Query;

            public bool UseAttenuation;

            /// <summary>
            /// In a freshly created struct the three string fields are null until the constructor
            /// assigns them.
            /// </summary>
            public string Message;

            public string InputGroupName;

            public string OutputGroupName;

            public uint InputGroupID;

            public ushort InputGroupType;

            public uint OutputGroupID;

            public ushort OutputGroupType;
        }

        #endregion

        #region MEMBER VARIABLES

        /// <summary>
        /// Backing store for every scalar and string property; Equals reads it directly on both
        /// objects rather than going through the getters.
        /// </summary>
        private SMatrixCmd _MatrixCmd = new SMatrixCmd();
        /// <summary>
        /// Owned nested objects; SetValues replaces both with new instances, while SetPacketData
        /// and SetDefaultValues change the existing ones in place.
        /// </summary>
        private CCrosspoint _Crosspoint = new CCrosspoint();
        private CLocationID _LocationID = new CLocationID();
        #endregion

        #region CONSTRUCTORS - DESTRUCTOR

        public CMatrixCmd()
        {
            // Assigned directly, bypassing the validators, so the string fields are non-null
            // before any setter or Equals can read them.
            _MatrixCmd.Message = String.Empty;
            _MatrixCmd.InputGroupName = String.Empty;
            _MatrixCmd.OutputGroupName = String.Empty;

            // Runs during construction, before anyone can subscribe, so the PropertyChanged events
            // raised by these assignments reach no handler.
            SetDefaultValues();
        }

        public CMatrixCmd(CMatrixCmd matrixcmd)
            : this()
        {
            // this() has already applied the defaults, and SetValues then overwrites every field;
            // a null argument makes SetValues throw NullReferenceException on its first read.
            SetValues(matrixcmd);
        }

        ~CMatrixCmd()
        {

        }
        #endregion

        #region PARAMETERS

        public bool SuccessStatus
        {
            get { return _MatrixCmd.SuccessStatus; }
            // The same pattern appears in every scalar setter: when the validator rejects the
            // value, the field keeps its old value and no event fires. When the value is accepted,
            // the event fires even if the new value equals the old one.
            set
            {
                if (IsValidSuccessStatus(value))
                {
                    _MatrixCmd.SuccessStatus = value;

                    OnPropertyChanged("SuccessStatus");
                }
            }
        }

        public bool Query
        {
            get { return _MatrixCmd.Query; }
            set
            {
                if (IsValidQuery(value))
                {
                    _MatrixCmd.Query = value;

                    OnPropertyChanged("Query");
                }
            }
        }

        public bool UseAttenuation
        {
            get { return _MatrixCmd.UseAttenuation; }
            set
            {
                if (IsValidUseAttenuation(value))
                {
                    _MatrixCmd.UseAttenuation = value;

                    OnPropertyChanged("UseAttenuation");
                }
            }
        }

        public string Message
        {
            get { return _MatrixCmd.Message; }
            set
            {
                // IsValidMessage rejects null and strings longer than 256 characters, so assigning
                // either leaves the previous Message unchanged.
                if (IsValidMessage(value))
                {
                    _MatrixCmd.Message = value;

                    OnPropertyChanged("Message");
                }
            }
        }

        public string InputGroupName
        {
            get { return _MatrixCmd.InputGroupName; }
            set
            {
                if (IsValidInputGroupName(value))
                {
                    _MatrixCmd.InputGroupName = value;

                    OnPropertyChanged("InputGroupName");
                }
            }
        }

        public string OutputGroupName
        {
            get { return _MatrixCmd.OutputGroupName; }
            set
            {
                if (IsValidOutputGroupName(value))
                {
                    _MatrixCmd.OutputGroupName = value;

                    OnPropertyChanged("OutputGroupName");
                }
            }
        }

        public UInt32 InputGroupID
        {
            get { return _MatrixCmd.InputGroupID; }
            set
            {
                // Values above 4294967040 fail IsValidInputGroupID and are ignored; OutputGroupID
                // follows the same rule.
                if (IsValidInputGroupID(value))
                {
                    _MatrixCmd.InputGroupID = value;

                    OnPropertyChanged("InputGroupID");
                }
            }
        }

        public UInt16 InputGroupType
        {
            get { return _MatrixCmd.InputGroupType; }
            set
            {
                if (IsValidInputGroupType(value))
                {
                    _MatrixCmd.InputGroupType = value;

                    OnPropertyChanged("InputGroupType");
                }
            }
        }

        public UInt32 OutputGroupID
        {
            get { return _MatrixCmd.OutputGroupID; }
            set
            {
                if (IsValidOutputGroupID(value))
                {
                    _MatrixCmd.OutputGroupID = value;

                    OnPropertyChanged("OutputGroupID");
                }
            }
        }

        public UInt16 OutputGroupType
        {
            get { return _MatrixCmd.OutputGroupType; }
            set
            {
                if (IsValidOutputGroupType(value))
                {
                    _MatrixCmd.OutputGroupType = value;

                    OnPropertyChanged("OutputGroupType");
                }
            }
        }

        /// <summary>
        /// No validation and no notification; an assigned object is kept by reference, and a null
        /// here would make SetDefaultValues, SetValues and GetPacketData throw.
        /// </summary>
        public CCrosspoint Crosspoint
        {
            get { return _Crosspoint; }
            set { _Crosspoint = value; }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }
        #endregion

        #region METHODS

        #region BASE OBJECT METHODS

        public virtual void SetDefaultValues()
        {
            SuccessStatus = false;
            Query = false;
            UseAttenuation = true;
            Message = "";
            InputGroupName = "";
            OutputGroupName = "";
            InputGroupID = 0;
            InputGroupType = 0;
            OutputGroupID = 0;
            OutputGroupType = 0;
            // The nested objects are reset in place, so any outside code still holding a reference
            // to them sees the reset.
            Crosspoint.SetDefaultValues();
            // Runs after Crosspoint.SetDefaultValues so that it replaces whatever input channel
            // that reset chose; swapping the two lines would lose the value 1.
            Crosspoint.InputChannelID = 1; //Set to input 1 by default
            LocationID.SetDefaultValues();
        }

        public void SetValues(CMatrixCmd matrixcmd)
        {
            SuccessStatus = matrixcmd.SuccessStatus;
            Query = matrixcmd.Query;
            UseAttenuation = matrixcmd.UseAttenuation;
            Message = matrixcmd.Message;
            InputGroupName = matrixcmd.InputGroupName;
            OutputGroupName = matrixcmd.OutputGroupName;
            InputGroupID = matrixcmd.InputGroupID;
            InputGroupType = matrixcmd.InputGroupType;
            OutputGroupID = matrixcmd.OutputGroupID;
            OutputGroupType = matrixcmd.OutputGroupType;
            // Each nested object is copied by serializing the source's instance to a payload and
            // loading that payload into a new object, so later changes to matrixcmd's Crosspoint
            // or LocationID do not reach this copy.
            C1Packet.SPayload crosspointPayload;
            matrixcmd.Crosspoint.GetPayloadData(out crosspointPayload);
            CCrosspoint crosspoint = new CCrosspoint();
            crosspoint.SetPayloadData(crosspointPayload);
            // A new instance is assigned instead of loading the existing _Crosspoint, so a caller
            // that had read the old Crosspoint still holds the old, unchanged object.
            Crosspoint = crosspoint;
            C1Packet.SPayload locationIDPayload;
            matrixcmd.LocationID.GetPayloadData(out locationIDPayload);
            CLocationID locationID = new CLocationID();
            locationID.SetPayloadData(locationIDPayload);
            LocationID = locationID;
        }

        public override bool Equals(object other)
        {
            bool b = false;
            if (other is CMatrixCmd)
            {
                // Strings are compared by value with ==, and the two nested objects are compared
                // through their own Equals; an object that is not a CMatrixCmd, including null,
                // gives false.
                if ((_MatrixCmd.SuccessStatus == ((CMatrixCmd)other)._MatrixCmd.SuccessStatus) &&
                    (_MatrixCmd.Query == ((CMatrixCmd)other)._MatrixCmd.Query) &&
                    (_MatrixCmd.UseAttenuation == ((CMatrixCmd)other)._MatrixCmd.UseAttenuation) &&
                    (_MatrixCmd.Message == ((CMatrixCmd)other)._MatrixCmd.Message) &&
                    (_MatrixCmd.InputGroupName == ((CMatrixCmd)other)._MatrixCmd.InputGroupName) &&
                    (_MatrixCmd.OutputGroupName == ((CMatrixCmd)other)._MatrixCmd.OutputGroupName) &&
                    (_MatrixCmd.InputGroupID == ((CMatrixCmd)other)._MatrixCmd.InputGroupID) &&
                    (_MatrixCmd.InputGroupType == ((CMatrixCmd)other)._MatrixCmd.InputGroupType) &&
                    (_MatrixCmd.OutputGroupID == ((CMatrixCmd)other)._MatrixCmd.OutputGroupID) &&
                    (_MatrixCmd.OutputGroupType == ((CMatrixCmd)other)._MatrixCmd.OutputGroupType) &&
                    (_Crosspoint.Equals(((CMatrixCmd)other)._Crosspoint)) &&
                    (_LocationID.Equals(((CMatrixCmd)other)._LocationID)))
                {
                    b = true;
                }
            }
            return b;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            bool valid = true;

            if (!IsValidSuccessStatus(_MatrixCmd.SuccessStatus) &&
                !IsValidQuery(_MatrixCmd.Query) &&
                !IsValidUseAttenuation(_MatrixCmd.UseAttenuation) &&
                !IsValidMessage(_MatrixCmd.Message) &&
                !IsValidInputGroupName(_MatrixCmd.InputGroupName) &&
                !IsValidOutputGroupName(_MatrixCmd.OutputGroupName) &&
                !IsValidInputGroupID(_MatrixCmd.InputGroupID) &&
                !IsValidInputGroupType(_MatrixCmd.InputGroupType) &&
                !IsValidOutputGroupID(_MatrixCmd.OutputGroupID) &&
                !IsValidOutputGroupType(_MatrixCmd.OutputGroupType))
            {
                valid = false;
            }

            return valid;
        }

        public virtual C1Packet.SPacket GetPacketData()
        {
            C1Packet.SPacket packet;
            // The payload type written here is the one SetPacketData checks for, so a packet made
            // by this method always passes that check.
            C1Packet.InitPacket(out packet, (ushort)Constants.EPayloadType.MatrixCmd, 1);

            //Convert the strings to payloads
            C1Packet.SPayload MessagePayload = C1Packet.CreateStringPayload(_MatrixCmd.Message, 0);
            C1Packet.SPayload InputGroupPayload = C1Packet.CreateStringPayload(_MatrixCmd.InputGroupName, 0);
            C1Packet.SPayload OutputGroupPayload = C1Packet.CreateStringPayload(_MatrixCmd.OutputGroupName, 0);
            C1Packet.SPayload CrosspointPayload;
            _Crosspoint.GetPayloadData(out CrosspointPayload);
            C1Packet.SPayload LocationIDPayload;
            _LocationID.GetPayloadData(out LocationIDPayload);

            // index tracks the write position and must advance by exactly the number of bytes each
            // CopyTo writes, or later fields would overlap earlier ones or leave gaps.
            UInt32 index = 0;
            //1 (bool - SuccessStatus) + 1 (bool - Query) + 1 (bool - UseAttenuation) + X (string - Message) +
            //X (string - InputGroupName) + X (string - OutputGroupName) + 4 (UInt32 - InputGroupID) + 2 (UInt16 - InputGroupType) +
            //4 (UInt32 - OutputGroupID) + 2 (UInt16 - OutputGroupType) + X (SPayload - Crosspoint) + X (SPayload - LocationID)
            UInt32 numBytes = 3 + MessagePayload.Header.PayloadLength + InputGroupPayload.Header.PayloadLength + OutputGroupPayload.Header.PayloadLength + 4 + 2 + 4 + 2 + CrosspointPayload.Header.PayloadLength + LocationIDPayload.Header.PayloadLength; //Base packet length
            packet.Payload.Payload = new byte[numBytes];

            // BitConverter.GetBytes(bool) yields a single byte, 1 or 0, which matches the one-byte
            // step after it.
            BitConverter.GetBytes(_MatrixCmd.SuccessStatus).CopyTo(packet.Payload.Payload, index);
            index += 1;
            BitConverter.GetBytes(_MatrixCmd.Query).CopyTo(packet.Payload.Payload, index);
            index += 1;
            BitConverter.GetBytes(_MatrixCmd.UseAttenuation).CopyTo(packet.Payload.Payload, index);
            index += 1;

            //Get the Message payload and name length and add to the packet.
            C1Packet.PayloadToByteArray(MessagePayload).CopyTo(packet.Payload.Payload, index);
            // The three string payloads are written one after another in Message, InputGroupName,
            // OutputGroupName order, which SetPacketData depends on when it reads them back.
            index += MessagePayload.Header.PayloadLength;

            //Get the InputGroup payload and Name length and add to the packet.
            C1Packet.PayloadToByteArray(InputGroupPayload).CopyTo(packet.Payload.Payload, index);
            index += InputGroupPayload.Header.PayloadLength;

            //Get the OutputGroup payload and Name length and add to the packet.
            C1Packet.PayloadToByteArray(OutputGroupPayload).CopyTo(packet.Payload.Payload, index);
            index += OutputGroupPayload.Header.PayloadLength;

            // BitConverter uses the machine's byte order, so both ends must share it for the
            // 4-byte IDs and 2-byte types to decode to the same numbers.
            BitConverter.GetBytes(_MatrixCmd.InputGroupID).CopyTo(packet.Payload.Payload, index);
            index += 4;
            BitConverter.GetBytes(_MatrixCmd.InputGroupType).CopyTo(packet.Payload.Payload, index);
            index += 2;
            BitConverter.GetBytes(_MatrixCmd.OutputGroupID).CopyTo(packet.Payload.Payload, index);
            index += 4;
            BitConverter.GetBytes(_MatrixCmd.OutputGroupType).CopyTo(packet.Payload.Payload, index);
            index += 2;

            C1Packet.PayloadToByteArray(CrosspointPayload).CopyTo(packet.Payload.Payload, index);
            index += CrosspointPayload.Header.PayloadLength;

            C1Packet.PayloadToByteArray(LocationIDPayload).CopyTo(packet.Payload.Payload, index);
            index += LocationIDPayload.Header.PayloadLength;

            // Called only after the payload array is fully written, so it works on the final
            // contents; nothing in this method catches exceptions, so a failed copy reaches the
            // caller.
            C1Packet.CalculatePacketLength(ref packet);

            return packet;
        }

        public virtual bool SetPacketData(C1Packet.SPacket packet)
        {
            bool success = true;

            // A packet of any other payload type is refused without touching any property.
            if (packet.Payload.Header.PayloadType == (ushort)Constants.EPayloadType.MatrixCmd)
            {
                try
                {
                    UInt32 index = 0;
                    // Fields are read back in the exact order GetPacketData wrote them; a bool is
                    // true for any nonzero byte.
                    SuccessStatus = BitConverter.ToBoolean(packet.Payload.Payload, (int)index);
                    index += 1;
                    Query = BitConverter.ToBoolean(packet.Payload.Payload, (int)index);
                    index += 1;
                    UseAttenuation = BitConverter.ToBoolean(packet.Payload.Payload, (int)index);
                    index += 1;

                    // ByteArrayToPayload advances index by ref past the sub-payload it reads,
                    // which is why no manual index step follows the string reads.
                    C1Packet.SPayload messagePayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    // Decoded as UTF-8, then passed through the setter, so a decoded name longer
                    // than 256 characters is dropped and the previous value stays.
                    Message = UTF8Encoding.UTF8.GetString(messagePayload.Payload);
                    C1Packet.SPayload inputPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    InputGroupName = UTF8Encoding.UTF8.GetString(inputPayload.Payload);
                    C1Packet.SPayload outputPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    OutputGroupName = UTF8Encoding.UTF8.GetString(outputPayload.Payload);

                    InputGroupID = BitConverter.ToUInt32(packet.Payload.Payload, (int)index);
                    index += 4;
                    InputGroupType = BitConverter.ToUInt16(packet.Payload.Payload, (int)index);
                    index += 2;
                    OutputGroupID = BitConverter.ToUInt32(packet.Payload.Payload, (int)index);
                    index += 4;
                    OutputGroupType = BitConverter.ToUInt16(packet.Payload.Payload, (int)index);
                    index += 2;

                    C1Packet.SPayload CrosspointPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    // Loaded into the existing Crosspoint instance, unlike SetValues, which builds
                    // a new one.
                    Crosspoint.SetPayloadData(CrosspointPayload);

                    C1Packet.SPayload LocationIDPayload = C1Packet.ByteArrayToPayload(packet.Payload.Payload, ref index);
                    LocationID.SetPayloadData(LocationIDPayload);
                }
                catch
                {
                    // Any exception, such as a buffer too short for the next field, ends up here,
                    // but properties assigned before the failure keep their new values, so a false
                    // result can leave the object partly updated.
                    success = false;
                }
            }
            else
            {
                // Returned for a wrong payload type, with no property changed.
                success = false;
            }

            return success;
        }

        #region PARAMETER VALIDATIONS

        /// <summary>
        /// Accepts every value, so the SuccessStatus setter always stores and notifies; the Query
        /// and UseAttenuation validators behave the same way.
        /// </summary>
        protected bool IsValidSuccessStatus(bool successstatus)
        {
            bool valid = true;

            return valid;
        }

        protected bool IsValidQuery(bool query)
        {
            bool valid = true;

            return valid;
        }

        protected bool IsValidUseAttenuation(bool useattenuation)
        {
            bool valid = true;

            return valid;
        }

        protected bool IsValidMessage(string message)
        {
            bool valid = true;

            // An empty string passes and null fails; Length counts UTF-16 code units, so a
            // 257-character string fails whatever its UTF-8 size would be. The two group-name
            // validators apply the same rule.
            if (message == null || message.Length < 0 || message.Length > 256)
            {
                valid = false;
            }

            return valid;
        }

        protected bool IsValidInputGroupName(string inputgroupname)
        {
            bool valid = true;

            if (inputgroupname == null || inputgroupname.Length < 0 || inputgroupname.Length > 256)
            {
                valid = false;
            }

            return valid;
        }

        protected bool IsValidOutputGroupName(string outputgroupname)
        {
            bool valid = true;

            if (outputgroupname == null || outputgroupname.Length < 0 || outputgroupname.Length > 256)
            {
                valid = false;
            }

            return valid;
        }

        protected bool IsValidInputGroupID(UInt32 inputgroupid)
        {
            bool valid = true;

            // Accepts 0 through 4294967040; for example, 4294967041 fails and the setter keeps its
            // old ID.
            if (inputgroupid < 0 || inputgroupid > 4294967040)
            {
                valid = false;
            }
            else if ((inputgroupid - 0) % 1 != 0 && !(inputgroupid == 4294967040))
            {
                valid = false;
            }

            return valid;
        }

        protected bool IsValidInputGroupType(UInt16 inputgrouptype)
        {
            bool valid = true;

            // With the range of UInt16 this accepts every value, so InputGroupType and
            // OutputGroupType assignments always store and notify.
            if (inputgrouptype < 0 || inputgrouptype > 65535)
            {
                valid = false;
            }
            else if ((inputgrouptype - 0) % 1 != 0 && !(inputgrouptype == 65535))
            {
                valid = false;
            }

            return valid;
        }

        protected bool IsValidOutputGroupID(UInt32 outputgroupid)
        {
            bool valid = true;

            if (outputgroupid < 0 || outputgroupid > 4294967040)
            {
                valid = false;
            }
            else if ((outputgroupid - 0) % 1 != 0 && !(outputgroupid == 4294967040))
            {
                valid = false;
            }

            return valid;
        }

        protected bool IsValidOutputGroupType(UInt16 outputgrouptype)
        {
            bool valid = true;

            if (outputgrouptype < 0 || outputgrouptype > 65535)
            {
                valid = false;
            }
            else if ((outputgrouptype - 0) % 1 != 0 && !(outputgrouptype == 65535))
            {
                valid = false;
            }

            return valid;
        }

        #endregion

        #region EQUALS METHODS

        //Crosspoint
        public bool CrosspointEquals(CCrosspoint other)
        {
            bool isEqual = true;

            // The initial true is always overwritten; the result is simply
            // _Crosspoint.Equals(other).
            isEqual = _Crosspoint.Equals(other);

            return isEqual;
        }

        //LocationID
        public bool LocationIDEquals(CLocationID other)
        {
            bool isEqual = true;

            // Same as CrosspointEquals, delegating to CLocationID.Equals.
            isEqual = _LocationID.Equals(other);

            return isEqual;
        }

        #endregion

        #region SUBSCRIBE EVENTS

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The check avoids invoking a null delegate when no handler is attached; handlers run
            // synchronously on the thread that called the setter.
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
