/*
 * Models one crosspoint as seven numeric fields plus a CLocationID, kept in a private packed
 * struct and reached only through range-checked properties that raise PropertyChanged. Every
 * setter clamps the value to its _Min/_Max pair, then stores it only if it also lies on the
 * _Increment grid. GetPayloadData and SetPayloadData convert between the fields and a
 * C1Packet.SPayload with a fixed 34-byte head followed by the nested location payload.
 * GetLocalObject, SetLocalObject, GetValue and SetValue resolve a requested location path against
 * this object's own path, then read or write one property chosen by a numeric property ID. The
 * constructors that take RmrProtocol objects copy values in through the same setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxteLix
{
    public class CCrosspoint : ICrosspoint, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Raw storage for the seven scalar fields, packed with no padding; the public properties
        /// are the only writers after validation, while Equals, IsValid and the payload code read
        /// it directly.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private struct SCrosspoint
        {
            public uint ID;
            /// <summary>
            /// Held as decimal in memory but written to and read from payloads as a 4-byte float,
            /// so only values a float can represent survive a round trip; the 0.5 steps the setter
            /// allows all do, e.g. -12.5.
            /// </summary>
            public decimal Attenuation;
            public ushort InputRoutableType;
            public ushort OutputRoutableType;
            public uint InputChannelID;
            public uint OutputChannelID;
            public ushort CrosspointType;
        }

        /// <summary>
        /// Value-type field, so the property setters change it in place; copying a CCrosspoint
        /// means copying these fields one by one, as SetValues does.
        /// </summary>
        private SCrosspoint _Crosspoint = new SCrosspoint();
        private CLocationID _LocationID = new CLocationID();
        /// <summary>
        /// Gate checked by OnPropertyChanged; only SetPayloadData turns it off, and it must turn it
        /// back on on every exit path or this instance stops raising events for good.
        /// </summary>
        private bool _SendNotification = true;

        /// <summary>
        /// Goes through SetDefaultValues, so every field is assigned through its setter;
        /// PropertyChanged fires, but no handler can be attached yet.
        /// </summary>
        public CCrosspoint()
        {
	        SetDefaultValues();
        }

        /// <summary>
        /// Starts from defaults, then takes every field and a new CLocationID built from the
        /// source, so the two instances do not share one location object; a null argument throws
        /// inside SetValues.
        /// </summary>
        public CCrosspoint(CCrosspoint crosspoint)
            : this()
        {
	        SetValues(crosspoint);
        }

        ~CCrosspoint()
        {
        }

        public UInt32 ID
        {
            get { return _Crosspoint.ID; }
            // Clamps, then validates; with an increment of 1 every clamped value passes, so the
            // net effect is a clamp, e.g. 4294967295 is stored as 4294967000.
            set
            {
                UInt32 newvalue = value;
                if (newvalue > ID_Max)
                    newvalue = ID_Max;
                if (newvalue < ID_Min)
                    newvalue = ID_Min;
                if (IsValidID(newvalue))
                {
                    _Crosspoint.ID = newvalue;
                    OnPropertyChanged("ID");
                }
            }
        }

        public Decimal Attenuation
        {
            get { return _Crosspoint.Attenuation; }
            // Out-of-range values clamp to an end (25 becomes 12.00, -30 becomes -20.00), but an
            // in-range value off the 0.5 grid, such as 0.75, fails IsValidAttenuation and is
            // dropped silently: the old value stays and no event is raised.
            set
            {
                Decimal newvalue = value;
                if (newvalue > Attenuation_Max)
                    newvalue = Attenuation_Max;
                if (newvalue < Attenuation_Min)
                    newvalue = Attenuation_Min;
                if (IsValidAttenuation(newvalue))
                {
                    _Crosspoint.Attenuation = newvalue;
                    OnPropertyChanged("Attenuation");
                }
            }
        }

        public UInt16 InputRoutableType
        {
            get { return _Crosspoint.InputRoutableType; }
            // The limits span the whole UInt16 range and the increment is 1, so every value is
            // stored and raises PropertyChanged.
            set
            {
                UInt16 newvalue = value;
                if (newvalue > InputRoutableType_Max)
                    newvalue = InputRoutableType_Max;
                if (newvalue < InputRoutableType_Min)
                    newvalue = InputRoutableType_Min;
                if (IsValidInputRoutableType(newvalue))
                {
                    _Crosspoint.InputRoutableType = newvalue;
                    OnPropertyChanged("InputRoutableType");
                }
            }
        }

        public UInt16 OutputRoutableType
        {
            get { return _Crosspoint.OutputRoutableType; }
            // Same full-range rule as InputRoutableType: any UInt16 is accepted.
            set
            {
                UInt16 newvalue = value;
                if (newvalue > OutputRoutableType_Max)
                    newvalue = OutputRoutableType_Max;
                if (newvalue < OutputRoutableType_Min)
                    newvalue = OutputRoutableType_Min;
                if (IsValidOutputRoutableType(newvalue))
                {
                    _Crosspoint.OutputRoutableType = newvalue;
                    OnPropertyChanged("OutputRoutableType");
                }
            }
        }

        public UInt32 InputChannelID
        {
            get { return _Crosspoint.InputChannelID; }
            // Clamped to 0..4294967000 like ID; every value inside that range passes the increment
            // check.
            set
            {
                UInt32 newvalue = value;
                if (newvalue > InputChannelID_Max)
                    newvalue = InputChannelID_Max;
                if (newvalue < InputChannelID_Min)
                    newvalue = InputChannelID_Min;
                if (IsValidInputChannelID(newvalue))
                {
                    _Crosspoint.InputChannelID = newvalue;
                    OnPropertyChanged("InputChannelID");
                }
            }
        }

        public UInt32 OutputChannelID
        {
            get { return _Crosspoint.OutputChannelID; }
            set
            {
                UInt32 newvalue = value;
                if (newvalue > OutputChannelID_Max)
                    newvalue = OutputChannelID_Max;
                if (newvalue < OutputChannelID_Min)
                    newvalue = OutputChannelID_Min;
                if (IsValidOutputChannelID(newvalue))
                {
                    _Crosspoint.OutputChannelID = newvalue;
                    OnPropertyChanged("OutputChannelID");
                }
            }
        }

        public UInt16 CrosspointType
        {
            get { return _Crosspoint.CrosspointType; }
            // Full UInt16 range with increment 1, so every value is accepted.
            set
            {
                UInt16 newvalue = value;
                if (newvalue > CrosspointType_Max)
                    newvalue = CrosspointType_Max;
                if (newvalue < CrosspointType_Min)
                    newvalue = CrosspointType_Min;
                if (IsValidCrosspointType(newvalue))
                {
                    _Crosspoint.CrosspointType = newvalue;
                    OnPropertyChanged("CrosspointType");
                }
            }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            // Stores the reference as given with no check and no PropertyChanged, so callers that
            // keep the passed object still share it with this instance.
            set { _LocationID = value; }
        }

        // Constants
        public static UInt32 ID_Max
        {
            // Sits below UInt32.MaxValue (4294967295), so the largest 295 possible values are
            // clamped down to this one by the setter.
            get { return 4294967000; }
        }

        public static UInt32 ID_Min
        {
            get { return 0; }
        }

        public static UInt32 ID_Default
        {
            // SetDefaultValues assigns literal zeros rather than reading these _Default values, so
            // a change here has no effect there unless both are edited.
            get { return 0; }
        }

        public static UInt32 ID_Increment
        {
            // Used as the modulus in the IsValid checks; a value of 1 makes every integer on the
            // range valid.
            get { return 1; }
        }

        public static byte ID_Precision
        {
            get { return 1; }
        }

        public static bool ID_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 ID_ArrayCount
        {
            get { return 0; }
        }

        public static String ID_Description
        {
            get { return @"ID is a value that will uniquely identify an object."; }
        }

        public static UInt32 ID_PropertyID
        {
            // GetValue and SetValue switch on the literal 154 rather than this property, and the
            // same holds for the other _PropertyID values, so a renumbering must change both
            // places.
            get { return 154; }
        }

        public static Decimal Attenuation_Max
        {
            get { return 12.00M; }
        }

        public static Decimal Attenuation_Min
        {
            // Together with Max 12.00 and Increment 0.50 this gives (12 - (-20)) / 0.5 + 1 = 65
            // storable attenuation values.
            get { return -20.00M; }
        }

        public static Decimal Attenuation_Default
        {
            get { return 0.00M; }
        }

        public static Decimal Attenuation_Increment
        {
            get { return 0.50M; }
        }

        public static byte Attenuation_Precision
        {
            get { return 1; }
        }

        public static bool Attenuation_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 Attenuation_ArrayCount
        {
            get { return 0; }
        }

        public static String Attenuation_Description
        {
            get { return @"Attenuation"; }
        }

        public static UInt32 Attenuation_PropertyID
        {
            get { return 165; }
        }

        public static UInt16 InputRoutableType_Max
        {
            get { return 65535; }
        }

        public static UInt16 InputRoutableType_Min
        {
            get { return 0; }
        }

        public static UInt16 InputRoutableType_Default
        {
            get { return 0; }
        }

        public static UInt16 InputRoutableType_Increment
        {
            get { return 1; }
        }

        public static byte InputRoutableType_Precision
        {
            get { return 1; }
        }

        public static bool InputRoutableType_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 InputRoutableType_ArrayCount
        {
            get { return 0; }
        }

        public static String InputRoutableType_Description
        {
            get { return @"Enumeration"; }
        }

        public static UInt32 InputRoutableType_PropertyID
        {
            // The four routable, channel and type properties use consecutive IDs 65694 to 65698,
            // matching the cases in GetValue and SetValue.
            get { return 65694; }
        }

        public static UInt16 OutputRoutableType_Max
        {
            get { return 65535; }
        }

        public static UInt16 OutputRoutableType_Min
        {
            get { return 0; }
        }

        public static UInt16 OutputRoutableType_Default
        {
            get { return 0; }
        }

        public static UInt16 OutputRoutableType_Increment
        {
            get { return 1; }
        }

        public static byte OutputRoutableType_Precision
        {
            get { return 1; }
        }

        public static bool OutputRoutableType_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 OutputRoutableType_ArrayCount
        {
            get { return 0; }
        }

        public static String OutputRoutableType_Description
        {
            get { return @"Enumeration"; }
        }

        public static UInt32 OutputRoutableType_PropertyID
        {
            get { return 65695; }
        }

        public static UInt32 InputChannelID_Max
        {
            get { return 4294967000; }
        }

        public static UInt32 InputChannelID_Min
        {
            get { return 0; }
        }

        public static UInt32 InputChannelID_Default
        {
            get { return 0; }
        }

        public static UInt32 InputChannelID_Increment
        {
            get { return 1; }
        }

        public static byte InputChannelID_Precision
        {
            get { return 1; }
        }

        public static bool InputChannelID_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 InputChannelID_ArrayCount
        {
            get { return 0; }
        }

        public static String InputChannelID_Description
        {
            get { return @"ID of input"; }
        }

        public static UInt32 InputChannelID_PropertyID
        {
            get { return 65696; }
        }

        public static UInt32 OutputChannelID_Max
        {
            get { return 4294967000; }
        }

        public static UInt32 OutputChannelID_Min
        {
            get { return 0; }
        }

        public static UInt32 OutputChannelID_Default
        {
            get { return 0; }
        }

        public static UInt32 OutputChannelID_Increment
        {
            get { return 1; }
        }

        public static byte OutputChannelID_Precision
        {
            get { return 1; }
        }

        public static bool OutputChannelID_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 OutputChannelID_ArrayCount
        {
            get { return 0; }
        }

        public static String OutputChannelID_Description
        {
            get { return @"ID of Output"; }
        }

        public static UInt32 OutputChannelID_PropertyID
        {
            get { return 65697; }
        }

        public static UInt16 CrosspointType_Max
        {
            get { return 65535; }
        }

        public static UInt16 CrosspointType_Min
        {
            get { return 0; }
        }

        public static UInt16 CrosspointType_Default
        {
            get { return 0; }
        }

        public static UInt16 CrosspointType_Increment
        {
            get { return 1; }
        }

        public static byte CrosspointType_Precision
        {
            get { return 1; }
        }

        public static bool CrosspointType_ReadOnly
        {
            get { return false; }
        }

        public static UInt32 CrosspointType_ArrayCount
        {
            get { return 0; }
        }

        public static String CrosspointType_Description
        {
            get { return @"Enumeration"; }
        }

        public static UInt32 CrosspointType_PropertyID
        {
            get { return 65698; }
        }

        // Methods
        public virtual void SetDefaultValues()
        {
            // Each assignment runs through its setter, so a subscriber sees one PropertyChanged
            // per field; all the zeros pass validation, so every field really is reset.
            ID = 0;
            Attenuation = 0.00M;
            InputRoutableType = 0;
            OutputRoutableType = 0;
            InputChannelID = 0;
            OutputChannelID = 0;
            CrosspointType = 0;

            // Resets the existing location object in place rather than replacing it, so any other
            // holder of the same reference sees the reset too.
            LocationID.SetDefaultValues();
        }

        public void SetValues(CCrosspoint crosspoint)
        {
            // Runs through the setters, so values in crosspoint outside this class's limits are
            // clamped or dropped here; a null crosspoint throws a NullReferenceException.
            ID = crosspoint.ID;
            Attenuation = crosspoint.Attenuation;
            InputRoutableType = crosspoint.InputRoutableType;
            OutputRoutableType = crosspoint.OutputRoutableType;
            InputChannelID = crosspoint.InputChannelID;
            OutputChannelID = crosspoint.OutputChannelID;
            CrosspointType = crosspoint.CrosspointType;
            // A new CLocationID built from the source replaces the current one, so later changes
            // to the source's location do not reach this instance.
            LocationID = new CLocationID(crosspoint.LocationID);
        }

        public override bool Equals(object other)
        {
            // Compares all seven struct fields and then the locations through CLocationID.Equals;
            // any object that is not a CCrosspoint, including null, gives false.
            return other is CCrosspoint && _Crosspoint.ID == ((CCrosspoint)other)._Crosspoint.ID && _Crosspoint.Attenuation == ((CCrosspoint)other)._Crosspoint.Attenuation && _Crosspoint.InputRoutableType == ((CCrosspoint)other)._Crosspoint.InputRoutableType && _Crosspoint.OutputRoutableType == ((CCrosspoint)other)._Crosspoint.OutputRoutableType && _Crosspoint.InputChannelID == ((CCrosspoint)other)._Crosspoint.InputChannelID && _Crosspoint.OutputChannelID == ((CCrosspoint)other)._Crosspoint.OutputChannelID && _Crosspoint.CrosspointType == ((CCrosspoint)other)._Crosspoint.CrosspointType && _LocationID.Equals(((CCrosspoint)other)._LocationID);
        }

        public override int GetHashCode()
        {
            // Returns object's reference-based hash instead of one built from the fields that
            // Equals compares.
            return base.GetHashCode();
        }
	
        public virtual bool IsValid()
        {
            // The checks are joined with ||, so this is true as soon as any one field passes its
            // check.
            return (IsValidID(_Crosspoint.ID) || IsValidAttenuation(_Crosspoint.Attenuation) || IsValidInputRoutableType(_Crosspoint.InputRoutableType) || IsValidOutputRoutableType(_Crosspoint.OutputRoutableType) || IsValidInputChannelID(_Crosspoint.InputChannelID) || IsValidOutputChannelID(_Crosspoint.OutputChannelID) || IsValidCrosspointType(_Crosspoint.CrosspointType) );
        }

        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool retval = true;
            // Starts an empty payload tagged with the Crosspoint payload type before the body is
            // built; the body is only attached inside the try.
            C1Packet.InitPayload(out payload, (uint)Constants.EPayloadType.Crosspoint, 3);

            try
            {
                C1Packet.SPayload sLocationIDPayload;

                // The nested location payload is built first because its length decides the size
                // of the buffer allocated below.
                _LocationID.GetPayloadData(out sLocationIDPayload);

                uint offset = 0;
                // 34 is the fixed head: ID 4 + attenuation slot 16 + two routable types 2 + 2 +
                // two channel IDs 4 + 4 + CrosspointType 2; the location bytes start at offset 34.
                uint payloadLength = (34 + sLocationIDPayload.Header.PayloadLength);
                //this is unlimited so we can choose the array size..
                payload.Payload = new Byte[payloadLength];

                //Copy the data into the payload buffer
                System.BitConverter.GetBytes(_Crosspoint.ID).CopyTo(payload.Payload, offset); offset += 4;

                // The float fills bytes 4 to 7 of a 16-byte slot; bytes 8 to 19 are skipped and
                // stay zero from the new array, and InputRoutableType begins at 20.
                System.BitConverter.GetBytes((float)_Crosspoint.Attenuation).CopyTo(payload.Payload, offset); offset += 16;

                System.BitConverter.GetBytes(_Crosspoint.InputRoutableType).CopyTo(payload.Payload, offset); offset += 2;

                System.BitConverter.GetBytes(_Crosspoint.OutputRoutableType).CopyTo(payload.Payload, offset); offset += 2;

                System.BitConverter.GetBytes(_Crosspoint.InputChannelID).CopyTo(payload.Payload, offset); offset += 4;

                System.BitConverter.GetBytes(_Crosspoint.OutputChannelID).CopyTo(payload.Payload, offset); offset += 4;

                System.BitConverter.GetBytes(_Crosspoint.CrosspointType).CopyTo(payload.Payload, offset); offset += 2;

                //Add array items
                C1Packet.PayloadToByteArray(sLocationIDPayload).CopyTo(payload.Payload, offset); offset += sLocationIDPayload.Header.PayloadLength;

                // Called after every byte is copied so the header length describes the finished
                // buffer; if any CopyTo throws for lack of room, the catch returns false instead.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // A failure leaves payload with whatever was already filled in, so callers must
                // check the return value before using it.
                retval = false;
            }

            return retval;
        }

        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool retval = true;
            // A payload of any other type is refused with false and no field is touched.
            if (payload.Header.PayloadType == (uint)Constants.EPayloadType.Crosspoint)
            {
                try
                {
                    // Turning the gate off makes each setter below store its value quietly, so
                    // subscribers get a single "Crosspoint" event at the end instead of one per
                    // field.
                    if (!sendNotifications)
                        _SendNotification = false;

                    uint offset = 0;

                    // With isCopy the ID is left unchanged, but offset still advances by 4 so
                    // every later field is read from its fixed position.
                    if (!isCopy)
                    {
                        ID = System.BitConverter.ToUInt32(payload.Payload, (Int32)(offset)); //Index 0
                    }
                    offset += 4;

                    // Reads only the 4-byte float at offset 4, then skips the full 16-byte slot to
                    // reach offset 20, mirroring the layout GetPayloadData writes.
                    Attenuation = (Decimal)System.BitConverter.ToSingle(payload.Payload, (Int32)(offset));
                    offset += 16;

                    // Each read goes through its setter, so a payload value off the grid is
                    // dropped silently while the method still returns true.
                    InputRoutableType = System.BitConverter.ToUInt16(payload.Payload, (Int32)(offset));
                    offset += 2;

                    OutputRoutableType = System.BitConverter.ToUInt16(payload.Payload, (Int32)(offset));
                    offset += 2;

                    InputChannelID = System.BitConverter.ToUInt32(payload.Payload, (Int32)(offset));
                    offset += 4;

                    OutputChannelID = System.BitConverter.ToUInt32(payload.Payload, (Int32)(offset));
                    offset += 4;

                    CrosspointType = System.BitConverter.ToUInt16(payload.Payload, (Int32)(offset));
                    offset += 2;

                    //Add array items
                    C1Packet.SPayload tPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    // The nested payload is parsed from offset 34 in both cases, but with isCopy
                    // this instance keeps its own location, just as it keeps its own ID.
                    if (!isCopy)
                    {
                       LocationID.SetPayloadData(tPayload, isCopy, sendNotifications);
                    }

                    // The aggregate "Crosspoint" event fires only in the quiet mode; in normal
                    // mode each setter has already raised its own event.
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("Crosspoint");
                    }
                }
                catch
                {
                    // A short buffer or bad nested payload lands here; the gate is reopened so
                    // later changes notify again, but fields set before the failure keep their new
                    // values.
                    if (!sendNotifications)
                        _SendNotification = true;
                    retval = false;
                }
            }
            else
            {
                retval = false;
            }

            return retval;
        }

        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // With addNode false the method does nothing; otherwise nodes is read for its length,
            // so a null array throws.
            if (addNode)
            {
                //Add our node to the nodes collection..
                CIDNode IDNode = new CIDNode();
                // The node records the current ID, so ID must be set before this call; a later ID
                // change does not update the stored path.
                IDNode.ObjectID = ID;
                IDNode.Type = (ushort)Constants.EObjects.Crosspoint;

                // Builds a new array one longer than the parent path and appends this crosspoint's
                // node last, e.g. a 2-node parent path gives Count 3.
                CIDNode[] tmpNode = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    tmpNode[i] = nodes[i];
                }
                tmpNode[tmpNode.Length - 1] = IDNode;
                LocationID.VersionNumber = 1;
                LocationID.Count = (Byte)tmpNode.Length;
                LocationID.IDNode = tmpNode;

                C1Packet.SPayload sLocationIDPayload;
                LocationID.GetPayloadData(out sLocationIDPayload);
                // TotalSize is taken from serializing the location after VersionNumber, Count and
                // IDNode are set, so it reflects the new path.
                LocationID.TotalSize = sLocationIDPayload.Header.PayloadLength;
            }
        }

        public virtual object GetLocalObject(CLocationID locationid)
        {
            object retObject = null;

            CLocationID currentlocationid = LocationID;

            // A requested path shorter than this object's own path can never point at this object
            // or anything below it, so the result stays null.
            if (currentlocationid.Count <= locationid.Count)
            {
                bool match = true;
                for (UInt16 i = 0; i < currentlocationid.Count; i++)
                {
                    // Only the first Count nodes are compared, so this object's path must be a
                    // prefix of the requested one.
                    if (!currentlocationid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }

                if (match)
                {
                    // A longer path points below this object and goes to GetLocalObjectFromChild;
                    // an equal-length match is this object, e.g. own Count 3 with requested Count
                    // 3 returns this, requested Count 4 returns null from the base hook.
                    if (locationid.Count > currentlocationid.Count)
                    {
                        retObject = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        retObject = this;
                    }
                }
            }

            return retObject;
        }

        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool retBool = false;
            CLocationID currentlocationid = LocationID;

            if (currentlocationid.Count <= locationid.Count)
            {
                bool match = true;
                for (UInt16 i = 0; i < currentlocationid.Count; i++)
                {
                    // Calls the static object.Equals, which tolerates null nodes and otherwise
                    // defers to the node's own Equals.
                    if (!Equals(currentlocationid.IDNode[i], locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }

                if (match)
                {
                    if (locationid.Count > currentlocationid.Count)
                    {
                        retBool = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // Only another CCrosspoint is accepted; SetValues then copies its fields
                        // and also replaces this object's LocationID with one built from obj's.
                        if (obj is CCrosspoint)
                        {
                            SetValues((CCrosspoint)obj);
                            retBool = true;
                        }
                    }
                }
            }

            return retBool;
        }

        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object retObject = null;
            // Resolves the path first; a path that matches nothing, or that points to a child,
            // returns null from the base lookup.
            object localobject = GetLocalObject(locationid);

            if (localobject != null)
            {
                if (localobject is CCrosspoint)
                {
                    // The property is read from this instance, not from localobject; an unknown
                    // propertyid falls through and returns null.
                    switch (propertyid)
                    {
                        case 154:
                            retObject = ID;
                            break;
                        case 165:
                            retObject = Attenuation;
                            break;
                        case 65694:
                            retObject = InputRoutableType;
                            break;
                        case 65695:
                            retObject = OutputRoutableType;
                            break;
                        case 65696:
                            retObject = InputChannelID;
                            break;
                        case 65697:
                            retObject = OutputChannelID;
                            break;
                        case 65698:
                            retObject = CrosspointType;
                            break;
                    }
                }
            }

            return retObject;
        }

        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool retBool = false;
            object localobject = GetLocalObject(locationid);

            if (localobject != null)
            {
                if (localobject is CCrosspoint)
                {
                    // Each case converts value with Convert, which throws on an unconvertible or
                    // out-of-range input, e.g. -1 for a UInt32 field raises OverflowException, and
                    // the exception is not caught here.
                    switch (propertyid)
                    {
                        case 154:
                            ID = Convert.ToUInt32(value);
                            break;
                        case 165:
                            Attenuation = Convert.ToDecimal(value);
                            break;
                        case 65694:
                            InputRoutableType = Convert.ToUInt16(value);
                            break;
                        case 65695:
                            OutputRoutableType = Convert.ToUInt16(value);
                            break;
                        case 65696:
                            InputChannelID = Convert.ToUInt32(value);
                            break;
                        case 65697:
                            OutputChannelID = Convert.ToUInt32(value);
                            break;
                        case 65698:
                            CrosspointType = Convert.ToUInt16(value);
                            break;
                    }
                    // Set whenever the location matched, even if propertyid had no case or the
                    // setter dropped the value, so true does not confirm that a field changed.
                    retBool = true;
                }
            }

            return retBool;
        }

        // Checks
        protected bool IsValidID(UInt32 id)
        {
            bool retValue = true;
            // Checks the range first, then that the value sits a whole number of increments above
            // Min; Max itself is allowed even when it is off the grid.
            if (id < ID_Min || id > ID_Max)
            {
                retValue = false;
            }
            else if ((id - ID_Min) % ID_Increment != 0 && id != ID_Max)
            {
                retValue = false;
            }
            return retValue;
        }

        protected bool IsValidAttenuation(Decimal attenuation)
        {
            bool retValue = true;
            // Scales both sides by 1000 and rounds to Int64 so the grid test is integer
            // arithmetic, e.g. -19.5 gives -19500, and -19500 % 500 = 0, so it is valid; 0.75
            // gives 750 % 500 = 250 and is rejected.
            if (Convert.ToInt64(attenuation*1000) < Convert.ToInt64(Attenuation_Min*1000) || Convert.ToInt64(attenuation*1000) > Convert.ToInt64(Attenuation_Max*1000))
            {
                retValue = false;
            }
            else if (Convert.ToInt64(attenuation*1000) % Convert.ToInt64(Attenuation_Increment*1000) != 0 && attenuation != Attenuation_Max)
            {
                retValue = false;
            }
            return retValue;
        }

        protected bool IsValidInputRoutableType(UInt16 inputroutabletype)
        {
            bool retValue = true;
            // A UInt16 can never fall outside 0..65535 and any value is a multiple of 1, so with
            // the current constants this always returns true.
            if (inputroutabletype < InputRoutableType_Min || inputroutabletype > InputRoutableType_Max)
            {
                retValue = false;
            }
            else if ((inputroutabletype - InputRoutableType_Min) % InputRoutableType_Increment != 0 && inputroutabletype != InputRoutableType_Max)
            {
                retValue = false;
            }
            return retValue;
        }

        protected bool IsValidOutputRoutableType(UInt16 outputroutabletype)
        {
            bool retValue = true;
            if (outputroutabletype < OutputRoutableType_Min || outputroutabletype > OutputRoutableType_Max)
            {
                retValue = false;
            }
            else if ((outputroutabletype - OutputRoutableType_Min) % OutputRoutableType_Increment != 0 && outputroutabletype != OutputRoutableType_Max)
            {
                retValue = false;
            }
            return retValue;
        }

        protected bool IsValidInputChannelID(UInt32 inputchannelid)
        {
            bool retValue = true;
            if (inputchannelid < InputChannelID_Min || inputchannelid > InputChannelID_Max)
            {
                retValue = false;
            }
            else if ((inputchannelid - InputChannelID_Min) % InputChannelID_Increment != 0 && inputchannelid != InputChannelID_Max)
            {
                retValue = false;
            }
            return retValue;
        }

        protected bool IsValidOutputChannelID(UInt32 outputchannelid)
        {
            bool retValue = true;
            if (outputchannelid < OutputChannelID_Min || outputchannelid > OutputChannelID_Max)
            {
                retValue = false;
            }
            else if ((outputchannelid - OutputChannelID_Min) % OutputChannelID_Increment != 0 && outputchannelid != OutputChannelID_Max)
            {
                retValue = false;
            }
            return retValue;
        }

        protected bool IsValidCrosspointType(UInt16 crosspointtype)
        {
            bool retValue = true;
            if (crosspointtype < CrosspointType_Min || crosspointtype > CrosspointType_Max)
            {
                retValue = false;
            }
            else if ((crosspointtype - CrosspointType_Min) % CrosspointType_Increment != 0 && crosspointtype != CrosspointType_Max)
            {
                retValue = false;
            }
            return retValue;
        }

        public bool LocationIDEquals(CLocationID other)
        {
            bool retValue = true;
            // Delegates entirely to CLocationID.Equals with this instance's stored location.
            retValue = _LocationID.Equals(other);
            return retValue;
        }

        /// <summary>
        /// Base hook with no children: any path that reaches past this object resolves to null;
        /// derived types can override to descend.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }

        /// <summary>
        /// Base hook with no children, so writes aimed below this object report false.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, Object obj)
        {
            return false;
        }

        #region INotifyPropertyChanged Members

        public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string name)
        {
            // Skips raising the event while SetPayloadData has the gate closed, and when nothing
            // is subscribed.
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion

        // External Conversions...
        public CCrosspoint(RmrProtocol_V2.CCrosspoint obj)
            : this()
        {
            // Each value passes through the setters after the defaults from this(), so
            // out-of-range source values are clamped or dropped, and the location is a new
            // CLocationID built from the source's.
            Attenuation = obj.Attenuation;
            CrosspointType = obj.CrosspointType;
            ID = obj.ID;
            InputChannelID = obj.InputChannelID;
            InputRoutableType = obj.InputRoutableType;
            LocationID = new CLocationID(obj.LocationID);
            OutputChannelID = obj.OutputChannelID;
            OutputRoutableType = obj.OutputRoutableType;
        }

        /// <summary>
        /// No ID is copied from obj, so instances built this way keep the default ID of 0 assigned
        /// by this().
        /// </summary>
        public CCrosspoint(RmrProtocol.CCrosspoint obj)
            : this()
        {
            // Goes through Convert.ToDecimal before the Attenuation setter, so the clamp and the
            // 0.5-step check still apply to the converted number.
            Attenuation = Convert.ToDecimal(obj.Attenuation);
            CrosspointType = obj.CrosspointType;
            InputChannelID = obj.InputChannelID;
            InputRoutableType = obj.InputRoutableType;
            LocationID = new CLocationID(obj.LocationID);
            OutputChannelID = obj.OutputChannelID;
            OutputRoutableType = obj.OutputRoutableType;
        }
    }
}
