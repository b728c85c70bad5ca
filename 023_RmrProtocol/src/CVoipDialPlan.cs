/*
 * Holds one VoIP dial-plan record (a send key, an overall dial timeout, two inter-digit timers,
 * the dial-plan text, a domain name, a numeric ID and a location path) and converts it to and from
 * C1Packet payloads. Each scalar and string property setter checks the value against the static
 * min/max/increment accessors, silently drops rejected values and raises PropertyChanged only for
 * accepted ones. The payload reader, the copy routine and the generic SetValue all assign through
 * those setters, so they apply the same filtering. GetLocalObject and SetLocalObject match a
 * requested CLocationID against this object's own path, and GetValue and SetValue use that match
 * to read or write a property chosen by numeric property ID.
 */
using System;

using System.Text;

using System.Runtime.InteropServices;

 

using System.ComponentModel;               // INotifyPropertyChanged Interface

namespace RmrProtocol
{
#region CVoipDialPlan

    public class CVoipDialPlan : IVoipDialPlan, INotifyPropertyChanged
    {
        #region Member Variables

        /// <summary>
        /// Backing store for every scalar and string property. Because it is a struct held by value
        /// in this field, the property setters change the stored copy in place.
        /// </summary>
        private SVoipDialPlan _VoipDialPlan = new SVoipDialPlan();
        /// <summary>
        /// Location path of this object. It starts as a fresh instance per object, and SetValues
        /// copies into this instance rather than sharing the source's reference.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        #region Structures

        /// <summary>
        /// Sequential layout with 1-byte packing keeps the fields in declaration order. The two
        /// strings are still references, and the payload methods build the wire bytes field by
        /// field rather than from this layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SVoipDialPlan
        {
            public byte SendKey;
            public byte DialTimeout;
            public byte InterDigitShortTimer;
            public byte InterDigitLongTimer;
            public string DialPlanString;
            public string DomainName;
            public UInt32 ID;
        };

        #endregion

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// The strings are set to String.Empty before SetDefaultValues so the struct never holds
        /// null strings. Any PropertyChanged events raised during construction have no subscribers
        /// yet.
        /// </summary>
        public CVoipDialPlan()
        {
            _VoipDialPlan.DialPlanString = String.Empty;
            _VoipDialPlan.DomainName = String.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Runs the default constructor first, so every field has a valid value before the copy.
        /// SetValues then overwrites all of them, including ID and the location path.
        /// </summary>
        public CVoipDialPlan(CVoipDialPlan voipdialplan)
            : this()
        {
            SetValues(voipdialplan);
        }

        #endregion Constructors

        #region Destructors

        ~CVoipDialPlan()
        {
        }

        #endregion Destructors

        #region Public Methods

        #region Overloaded Operators

        /// <summary>
        /// Assigns through the property setters, so each default must pass its own range check. The
        /// values used here (0, 20, 4, 16, empty strings and 0) all lie within the static Min/Max
        /// accessors. The location path is reset in place rather than replaced.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            SendKey = 0;
            DialTimeout = 20;
            InterDigitShortTimer = 4;
            InterDigitLongTimer = 16;
            DialPlanString = "";
            DomainName = "";
            ID = 0;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies every field from the source, ID included. Values the setters reject (for example
        /// a DialTimeout of 0 in the source struct) leave this object's current value unchanged. A
        /// null source throws NullReferenceException.
        /// </summary>
        public void SetValues(CVoipDialPlan voipdialplan)
        {
            SendKey                  = voipdialplan.SendKey;                  
            DialTimeout              = voipdialplan.DialTimeout;              
            InterDigitShortTimer     = voipdialplan.InterDigitShortTimer;     
            InterDigitLongTimer      = voipdialplan.InterDigitLongTimer;      
            DialPlanString           = voipdialplan.DialPlanString;           
            DomainName               = voipdialplan.DomainName;               
            ID                       = voipdialplan.ID;                       

            // The location path is copied by serialising the source's CLocationID and loading
            // those bytes into this object's own instance. The two objects therefore never share
            // one CLocationID. isCopy false makes the load take every part of the source path.
            C1Packet.SPayload locationpayload;
            voipdialplan.LocationID.GetPayloadData(out locationpayload);
            LocationID.SetPayloadData(locationpayload, false);
        }

        #endregion Overloaded Operators

        /// <summary>
        /// Compares all seven fields and the location path. Strings are compared by value with ==,
        /// and a non-CVoipDialPlan argument or null returns false before any cast is attempted.
        /// </summary>
        public override bool Equals(object other)
        {
            return (other is CVoipDialPlan                           &&
                   _VoipDialPlan.SendKey                  == ((CVoipDialPlan)other)._VoipDialPlan.SendKey                  &&
                   _VoipDialPlan.DialTimeout              == ((CVoipDialPlan)other)._VoipDialPlan.DialTimeout              &&
                   _VoipDialPlan.InterDigitShortTimer     == ((CVoipDialPlan)other)._VoipDialPlan.InterDigitShortTimer     &&
                   _VoipDialPlan.InterDigitLongTimer      == ((CVoipDialPlan)other)._VoipDialPlan.InterDigitLongTimer      &&
                   _VoipDialPlan.DialPlanString           == ((CVoipDialPlan)other)._VoipDialPlan.DialPlanString           &&
                   _VoipDialPlan.DomainName               == ((CVoipDialPlan)other)._VoipDialPlan.DomainName               &&
                   _VoipDialPlan.ID                       == ((CVoipDialPlan)other)._VoipDialPlan.ID                       &&
                   _LocationID.Equals(((CVoipDialPlan)other)._LocationID));
        }

        /// <summary>
        /// Uses only ID, SendKey, DialTimeout and the two strings. These are a subset of what
        /// Equals compares, so two equal objects always get the same hash. The unchecked block lets
        /// the multiply-by-31 steps wrap instead of throwing on overflow.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = _VoipDialPlan.ID.GetHashCode();
                hash = (hash * 31) + _VoipDialPlan.SendKey;
                hash = (hash * 31) + _VoipDialPlan.DialTimeout;
                hash = (hash * 31) + (_VoipDialPlan.DialPlanString == null ? 0 : _VoipDialPlan.DialPlanString.GetHashCode());
                hash = (hash * 31) + (_VoipDialPlan.DomainName == null ? 0 : _VoipDialPlan.DomainName.GetHashCode());
                return hash;
            }
        }

        public virtual bool IsValid()
        {
            return IsValidSendKey(_VoipDialPlan.SendKey)                                     ||
                   IsValidDialTimeout(_VoipDialPlan.DialTimeout)                             ||
                   IsValidInterDigitShortTimer(_VoipDialPlan.InterDigitShortTimer)           ||
                   IsValidInterDigitLongTimer(_VoipDialPlan.InterDigitLongTimer)             ||
                   IsValidDialPlanString(_VoipDialPlan.DialPlanString)                       ||
                   IsValidDomainName(_VoipDialPlan.DomainName)                               ||
                   IsValidID(_VoipDialPlan.ID);
        }

        /// <summary>
        /// Builds the wire form in this order: four single bytes (SendKey, DialTimeout,
        /// InterDigitShortTimer, InterDigitLongTimer), a nested string payload for DialPlanString,
        /// another for DomainName, the 4-byte ID, then the nested location-ID payload. Any
        /// exception is caught and reported as false.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            // Initialised before the try block, so the out parameter is assigned even when
            // building the content fails.
            C1Packet.InitPayload(out payload, (UInt16)Constants.EPayloadType.VoipDialPlan, 1);

            try
            {
                C1Packet.SPayload payloaddialplanstring = C1Packet.CreateStringPayload(_VoipDialPlan.DialPlanString, 0);
                C1Packet.SPayload payloaddomainname     = C1Packet.CreateStringPayload(_VoipDialPlan.DomainName, 0);
                C1Packet.SPayload payloadlocationid;
                _LocationID.GetPayloadData(out payloadlocationid);

                uint currentindex = 0;
                // The buffer size is the sum of the pieces. For example, if the nested payloads
                // report lengths 10, 8 and 20, Content_Length is 4 + 10 + 8 + 4 + 20 = 46.
                // DialPlanString then starts at offset 4, DomainName at 14, ID at 22 and the
                // location ID at 26.
                uint Content_Length = 4 + 
                            payloaddialplanstring.Header.PayloadLength +
                            payloaddomainname.Header.PayloadLength +
                            sizeof(UInt32)                        +
                            payloadlocationid.Header.PayloadLength;

                payload.Payload                   = new byte[Content_Length];
                payload.Payload[currentindex]     = _VoipDialPlan.SendKey; ++currentindex;
                payload.Payload[currentindex]     = _VoipDialPlan.DialTimeout; ++currentindex;
                payload.Payload[currentindex]     = _VoipDialPlan.InterDigitShortTimer; ++currentindex;
                payload.Payload[currentindex]     = _VoipDialPlan.InterDigitLongTimer; ++currentindex;

                C1Packet.PayloadToByteArray(payloaddialplanstring).CopyTo(payload.Payload, currentindex);
                currentindex += payloaddialplanstring.Header.PayloadLength;
                C1Packet.PayloadToByteArray(payloaddomainname).CopyTo(payload.Payload, currentindex);
                currentindex += payloaddomainname.Header.PayloadLength;

                // BitConverter writes the ID in the machine's native byte order. SetPayloadData
                // reads it back with BitConverter.ToUInt32, so both sides must use the same order.
                BitConverter.GetBytes(_VoipDialPlan.ID).CopyTo(payload.Payload, currentindex);
                currentindex += sizeof(UInt32);
                C1Packet.PayloadToByteArray(payloadlocationid).CopyTo(payload.Payload, currentindex);
                currentindex += payloadlocationid.Header.PayloadLength;

                // Runs only after every byte has been written into payload.Payload.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                result = false;
            }

            return (result);
        }

        /// <summary>
        /// Reads fields in the same order GetPayloadData writes them, using a running offset that
        /// ByteArrayToPayload advances through its ref argument. Fields go through the validating
        /// setters, so an out-of-range byte keeps the old value and the result stays true. A buffer
        /// that is too short throws partway through and returns false. Fields read before that
        /// point stay changed.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;

            // A payload of any other type is rejected without touching this object.
            if (payload.Header.PayloadType == (UInt16)Constants.EPayloadType.VoipDialPlan)
            {
                try
                {
                    uint currentindex = 0;

                    SendKey                  = payload.Payload[currentindex]; ++currentindex;
                    DialTimeout              = payload.Payload[currentindex]; ++currentindex;
                    InterDigitShortTimer     = payload.Payload[currentindex]; ++currentindex;
                    InterDigitLongTimer      = payload.Payload[currentindex]; ++currentindex;

                    C1Packet.SPayload dialplanstring = C1Packet.ByteArrayToPayload(payload.Payload, ref currentindex);
                    // The nested string payload bytes are decoded as UTF-8.
                    DialPlanString = System.Text.Encoding.UTF8.GetString(dialplanstring.Payload);
                    C1Packet.SPayload domainname     = C1Packet.ByteArrayToPayload(payload.Payload, ref currentindex);
                    DomainName = System.Text.Encoding.UTF8.GetString(domainname.Payload);

                    // With isCopy true, the record takes the settings but keeps its own ID and
                    // location path. Only the ID and location-ID reads are skipped.
                    if (isCopy == false)
                    {
                        ID                   = BitConverter.ToUInt32(payload.Payload, (int)currentindex);
                    }
                    // The offset moves past the 4 ID bytes whether or not the ID was read, so the
                    // offset stays in line with the layout.
                    currentindex += sizeof(UInt32);

                    if (isCopy == false)
                    {
                        C1Packet.SPayload payloadlocationid = C1Packet.ByteArrayToPayload(payload.Payload, ref currentindex);
                        LocationID.SetPayloadData(payloadlocationid, isCopy);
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
            return (result);
        }

        /// <summary>
        /// Builds this object's location path as the parent path plus one node that carries this
        /// object's ID and type. The caller's array is copied, not modified. With addNode false,
        /// nothing changes. A null nodes array throws.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode == true)
            {
                CIDNode node = new CIDNode();
                node.ObjectID   = this.ID;
                node.Type       = (UInt16)Constants.EObjects.VoipDialPlan;

                // Example: two parent nodes [A, B] become [A, B, self], and Count becomes 3.
                CIDNode[] temp = new CIDNode[nodes.Length + 1];
                for (int index = 0; index < nodes.Length; ++index) temp[index] = nodes[index];
                temp[temp.Length - 1] = node;

                LocationID.VersionNumber = 1;
                // The cast to byte keeps only the low 8 bits in the default unchecked context, so
                // a path of 256 nodes would record a Count of 0.
                LocationID.Count         = (byte)temp.Length;
                LocationID.IDNode        = temp;

                C1Packet.SPayload payload;
                LocationID.GetPayloadData(out payload);
                // TotalSize is taken from a serialisation made after IDNode and Count are set, so
                // it includes the node just appended. Setting it earlier would give the old size.
                LocationID.TotalSize     = payload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Treats this object's path as a prefix of the requested one. Example: with own path [A,
        /// B], a request for [A, B] returns this, [A, B, C] is passed to GetLocalObjectFromChild,
        /// and [A, X] or the shorter [A] return null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object result = null;

            CLocationID mylocationid = LocationID;

            // A requested path shorter than this object's own path can never match. Checking this
            // first also keeps the index loop inside locationid.IDNode.
            if (mylocationid.Count <= locationid.Count)
            {
                bool isequal = true;

                for (ushort index = 0; index < mylocationid.Count; ++index)
                {
                    if (mylocationid.IDNode[index].Equals(locationid.IDNode[index]) == false)
                    {
                        isequal = false;
                        break;
                    }
                }

                if (isequal == true)
                {
                    if (locationid.Count > mylocationid.Count)
                    {
                        result = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        result = this;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match, obj's values are copied
        /// into this instance through SetValues, so this object keeps its identity but takes obj's
        /// ID and location path. The result is false for a non-matching path or when obj is not a
        /// CVoipDialPlan.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool result = false;

            CLocationID mylocationid = LocationID;

            if (mylocationid.Count <= locationid.Count)
            {
                bool isequal = true;

                for (ushort index = 0; index < mylocationid.Count; ++index)
                {
                    if (mylocationid.IDNode[index].Equals(locationid.IDNode[index]) == false)
                    {
                        isequal = false;
                        break;
                    }
                }

                if (isequal == true)
                {
                    if (locationid.Count > mylocationid.Count)
                    {
                        // Deeper paths are passed to the child hook, which in this class always
                        // returns false.
                        result = SetLocalObjectToChild(locationid, obj);
                    }
                    else if (obj is CVoipDialPlan)
                    {
                        this.SetValues((CVoipDialPlan)obj);
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the boxed value (byte, string or UInt32) of the property named by propertyid. It
        /// returns null when the path does not resolve or the property ID is not one of the seven
        /// handled here.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object result = null;

            // In this class a match resolves to this instance, so the switch below reads this
            // object's own properties.
            object obj = GetLocalObject(locationid);

            if (obj != null)
            {
                if (obj is CVoipDialPlan)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.EPropertyId.VoipDialPlanSendKey:
                            result = SendKey;
                            break;
                        case (uint)Constants.EPropertyId.VoipDialPlanDialTimeout:
                            result = DialTimeout;
                            break;
                        case (uint)Constants.EPropertyId.VoipDialPlanInterDigitShortTimer:
                            result = InterDigitShortTimer;
                            break;
                        case (uint)Constants.EPropertyId.VoipDialPlanInterDigitLongTimer:
                            result = InterDigitLongTimer;
                            break;
                        case (uint)Constants.EPropertyId.VoipDialPlanDialPlanString:
                            result = DialPlanString;
                            break;
                        case (uint)Constants.EPropertyId.VoipDialPlanDomainName:
                            result = DomainName;
                            break;
                        case (uint)Constants.EPropertyId.ID:
                            result = ID;
                            break;
                    }
                }
                else
                {
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true whenever the path resolves to a CVoipDialPlan, even when propertyid is
        /// unknown or the setter rejects the converted value. Conversion errors are not caught:
        /// Convert.ToByte throws OverflowException for 300 and FormatException for a non-numeric
        /// string.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool result = false;

            object obj = GetLocalObject(locationid);

            if (obj != null)
            {
                if (obj is CVoipDialPlan)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.EPropertyId.VoipDialPlanSendKey:
                            SendKey = Convert.ToByte(value);
                            break;
                        case (uint)Constants.EPropertyId.VoipDialPlanDialTimeout:
                            DialTimeout = Convert.ToByte(value);
                            break;
                        case (uint)Constants.EPropertyId.VoipDialPlanInterDigitShortTimer:
                            InterDigitShortTimer = Convert.ToByte(value);
                            break;
                        case (uint)Constants.EPropertyId.VoipDialPlanInterDigitLongTimer:
                            InterDigitLongTimer = Convert.ToByte(value);
                            break;
                        case (uint)Constants.EPropertyId.VoipDialPlanDialPlanString:
                            DialPlanString = Convert.ToString(value);
                            break;
                        case (uint)Constants.EPropertyId.VoipDialPlanDomainName:
                            DomainName = Convert.ToString(value);
                            break;
                        case (uint)Constants.EPropertyId.ID:
                            ID = Convert.ToUInt32(value);
                            break;
                    }

                    result = true;
                }
                else
                {
                }
            }

            return result;
        }
        #endregion Public Methods

        #region Min/Max/Default Accessors

        /// <summary>
        /// The static accessors below describe each property's range, step, default and property
        /// ID. The IsValid* methods read these Min, Max and Increment values, so changing one here
        /// changes what the setters accept.
        /// </summary>
        public static byte SendKey_Max
		{
			get { return  2; }
		}

		public static byte SendKey_Min
		{
			get { return  0; }
		}

		public static byte SendKey_Default
		{
			get { return  0; }
		}

		public static byte SendKey_Increment
		{
			get { return  1; }
		}

		public static byte SendKey_Precision
		{
			get { return  1; }
		}

		public static bool SendKey_ReadOnly
		{
			get { return  false; }
		}

		public static UInt32 SendKey_ArrayCount
		{
			get { return  0; }
		}

		public static string SendKey_Description
		{
			get { return "SendKey will set the key that will send the number to dial. 0 = pound, 1 = star, 2 = none."; }
		}

		public static UInt32 SendKey_PropertyID
		{
			get { return (uint)Constants.EPropertyId.VoipDialPlanSendKey; }
		}

		/// <summary>
		/// DialTimeout accepts 1 through 30, so a value of 0 is always rejected by the setter.
		/// </summary>
		public static byte DialTimeout_Max
		{
			get { return  30; }
		}

		public static byte DialTimeout_Min
		{
			get { return  1; }
		}

		public static byte DialTimeout_Default
		{
			get { return  20; }
		}

		public static byte DialTimeout_Increment
		{
			get { return  1; }
		}

		public static byte DialTimeout_Precision
		{
			get { return  1; }
		}

		public static bool DialTimeout_ReadOnly
		{
			get { return  false; }
		}

		public static UInt32 DialTimeout_ArrayCount
		{
			get { return  0; }
		}

		public static string DialTimeout_Description
		{
			get { return "DialTimeout will set the total dial timeout value in seconds."; }
		}

		public static UInt32 DialTimeout_PropertyID
		{
			get { return (uint)Constants.EPropertyId.VoipDialPlanDialTimeout; }
		}

		/// <summary>
		/// Both inter-digit timers accept 1 through 20.
		/// </summary>
		public static byte InterDigitShortTimer_Max
		{
			get { return  20; }
		}

		public static byte InterDigitShortTimer_Min
		{
			get { return  1; }
		}

		public static byte InterDigitShortTimer_Default
		{
			get { return  4; }
		}

		public static byte InterDigitShortTimer_Increment
		{
			get { return  1; }
		}

		public static byte InterDigitShortTimer_Precision
		{
			get { return  1; }
		}

		public static bool InterDigitShortTimer_ReadOnly
		{
			get { return  false; }
		}

		public static UInt32 InterDigitShortTimer_ArrayCount
		{
			get { return  0; }
		}

		public static string InterDigitShortTimer_Description
		{
			get { return "InterDigitShortTimer will set the total inter-digit timer delay allowable prior to the entire dial string being sent to the proxy. 1 = 15 seconds, 2 = 30 seconds, 3 = 45 seconds."; }
		}

		public static UInt32 InterDigitShortTimer_PropertyID
		{
			get { return (uint)Constants.EPropertyId.VoipDialPlanInterDigitShortTimer; }
		}

		public static byte InterDigitLongTimer_Max
		{
			get { return  20; }
		}

		public static byte InterDigitLongTimer_Min
		{
			get { return  1; }
		}

		public static byte InterDigitLongTimer_Default
		{
			get { return  16; }
		}

		public static byte InterDigitLongTimer_Increment
		{
			get { return  1; }
		}

		public static byte InterDigitLongTimer_Precision
		{
			get { return  1; }
		}

		public static bool InterDigitLongTimer_ReadOnly
		{
			get { return  false; }
		}

		public static UInt32 InterDigitLongTimer_ArrayCount
		{
			get { return  0; }
		}

		public static string InterDigitLongTimer_Description
		{
			get { return "InterDigitLongTimer will set the allowable time interval after the channel has gone off-hook and the first key is pressed before the re-order tone is played. 1 = 15 seconds, 2 = 30 seconds, 3 = 45 seconds."; }
		}

		public static UInt32 InterDigitLongTimer_PropertyID
		{
			get { return (uint)Constants.EPropertyId.VoipDialPlanInterDigitLongTimer; }
		}

		/// <summary>
		/// The DialPlanString limits are string lengths in UTF-16 characters, not a numeric range.
		/// IsValidDialPlanString allows 0 to 1000 characters.
		/// </summary>
		public static UInt32 DialPlanString_Max
		{
			get { return  1000; }
		}

		public static UInt32 DialPlanString_Min
		{
			get { return  0; }
		}

		public static UInt32 DialPlanString_Default
		{
			get { return  0; }
		}

		public static UInt32 DialPlanString_Increment
		{
			get { return  1; }
		}

		public static byte DialPlanString_Precision
		{
			get { return  1; }
		}

		public static bool DialPlanString_ReadOnly
		{
			get { return  false; }
		}

		public static UInt32 DialPlanString_ArrayCount
		{
			get { return  0; }
		}

		public static string DialPlanString_Description
		{
			get { return "DialPlanString will set the dial plan rules."; }
		}

		public static UInt32 DialPlanString_PropertyID
		{
			get { return (uint)Constants.EPropertyId.VoipDialPlanDialPlanString; }
		}

		/// <summary>
		/// DomainName may be 0 to 255 characters long.
		/// </summary>
		public static UInt32 DomainName_Max
		{
			get { return  255; }
		}

		public static UInt32 DomainName_Min
		{
			get { return  0; }
		}

		public static UInt32 DomainName_Default
		{
			get { return  0; }
		}

		public static UInt32 DomainName_Increment
		{
			get { return  1; }
		}

		public static byte DomainName_Precision
		{
			get { return  1; }
		}

		public static bool DomainName_ReadOnly
		{
			get { return  false; }
		}

		public static UInt32 DomainName_ArrayCount
		{
			get { return  0; }
		}

		public static string DomainName_Description
		{
			get { return "DomainName will set the Domain Name that is used in the dial plan."; }
		}

		public static UInt32 DomainName_PropertyID
		{
			get { return (uint)Constants.EPropertyId.VoipDialPlanDomainName; }
		}

		/// <summary>
		/// IsValidID rejects any ID above this value.
		/// </summary>
		public static UInt32 ID_Max
		{
			get { return  4294967040; }
		}

		public static UInt32 ID_Min
		{
			get { return  0; }
		}

		public static UInt32 ID_Default
		{
			get { return  0; }
		}

		public static UInt32 ID_Increment
		{
			get { return  1; }
		}

		public static byte ID_Precision
		{
			get { return  1; }
		}

		public static bool ID_ReadOnly
		{
			get { return  false; }
		}

		public static UInt32 ID_ArrayCount
		{
			get { return  0; }
		}

		public static string ID_Description
		{
			get { return "ID is a value that will uniquely identify an object."; }
		}

		public static UInt32 ID_PropertyID
		{
			get { return (uint)Constants.EPropertyId.ID; }
		}

		#endregion Min/Max/Default Accessors

        #region Property Accessors

        public byte SendKey
        {
            get { return _VoipDialPlan.SendKey; }
            // Each setter below follows the same pattern: a rejected value is silently ignored and
            // no event is raised. An accepted value is stored and PropertyChanged fires even when
            // it equals the old value.
            set
            {
                if (IsValidSendKey(value) == true)
                {
                    _VoipDialPlan.SendKey = value;
                    OnPropertyChanged("SendKey");
                }
            }
        }

        public byte DialTimeout
        {
            get { return _VoipDialPlan.DialTimeout; }
            set
            {
                if (IsValidDialTimeout(value) == true)
                {
                    _VoipDialPlan.DialTimeout = value;
                    OnPropertyChanged("DialTimeout");
                }
            }
        }

        public byte InterDigitShortTimer
        {
            get { return _VoipDialPlan.InterDigitShortTimer; }
            set
            {
                if (IsValidInterDigitShortTimer(value) == true)
                {
                    _VoipDialPlan.InterDigitShortTimer = value;
                    OnPropertyChanged("InterDigitShortTimer");
                }
            }
        }

        public byte InterDigitLongTimer
        {
            get { return _VoipDialPlan.InterDigitLongTimer; }
            set
            {
                if (IsValidInterDigitLongTimer(value) == true)
                {
                    _VoipDialPlan.InterDigitLongTimer = value;
                    OnPropertyChanged("InterDigitLongTimer");
                }
            }
        }

        public string DialPlanString
        {
            get { return _VoipDialPlan.DialPlanString; }
            set
            {
                if (IsValidDialPlanString(value) == true)
                {
                    _VoipDialPlan.DialPlanString = value;
                    OnPropertyChanged("DialPlanString");
                }
            }
        }

        public string DomainName
        {
            get { return _VoipDialPlan.DomainName; }
            set
            {
                if (IsValidDomainName(value) == true)
                {
                    _VoipDialPlan.DomainName = value;
                    OnPropertyChanged("DomainName");
                }
            }
        }

        public UInt32 ID
        {
            get { return _VoipDialPlan.ID; }
            set
            {
                if (IsValidID(value) == true)
                {
                    _VoipDialPlan.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Unlike the other properties, this setter neither validates nor raises PropertyChanged.
        /// It replaces the reference, so the new CLocationID is then shared with whoever supplied
        /// it.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }
        #endregion Property Accessors

        #region Protected Methods

        /// <summary>
        /// A value is valid when it lies within Min and Max and sits on a step of Increment counted
        /// from Min, with Max always allowed. With Increment 1, the step test is always 0, so only
        /// the range matters. If Increment were 4 with Min 1, the value 5 would pass, 6 would fail,
        /// and Max would pass regardless.
        /// </summary>
        protected bool IsValidSendKey (byte sendkey)
		{
			bool result = true;

			if (sendkey < SendKey_Min || sendkey > SendKey_Max)
			{
				result = false;
			}
			else if ((sendkey - SendKey_Min) % SendKey_Increment != 0 && (sendkey == SendKey_Max) == false)
			{
				result = false;
			}

			return result;
		}

        protected bool IsValidDialTimeout (byte dialtimeout)
		{
			bool result = true;

			if (dialtimeout < DialTimeout_Min || dialtimeout > DialTimeout_Max)
			{
				result = false;
			}
			else if ((dialtimeout - DialTimeout_Min) % DialTimeout_Increment != 0 && (dialtimeout == DialTimeout_Max) == false)
			{
				result = false;
			}

			return result;
		}

        protected bool IsValidInterDigitShortTimer (byte interdigitshorttimer)
		{
			bool result = true;

			if (interdigitshorttimer < InterDigitShortTimer_Min || interdigitshorttimer > InterDigitShortTimer_Max)
			{
				result = false;
			}
			else if ((interdigitshorttimer - InterDigitShortTimer_Min) % InterDigitShortTimer_Increment != 0 && (interdigitshorttimer == InterDigitShortTimer_Max) == false)
			{
				result = false;
			}

			return result;
		}

        protected bool IsValidInterDigitLongTimer (byte interdigitlongtimer)
		{
			bool result = true;

			if (interdigitlongtimer < InterDigitLongTimer_Min || interdigitlongtimer > InterDigitLongTimer_Max)
			{
				result = false;
			}
			else if ((interdigitlongtimer - InterDigitLongTimer_Min) % InterDigitLongTimer_Increment != 0 && (interdigitlongtimer == InterDigitLongTimer_Max) == false)
			{
				result = false;
			}

			return result;
		}

        /// <summary>
        /// A null string is rejected, so a setter call with null keeps the previous value. An empty
        /// string is accepted.
        /// </summary>
        protected bool IsValidDialPlanString (string dialplanstring)
        {
            bool result = true;

            if (result == true)
            {
                if ((dialplanstring == null) || (dialplanstring.Length < 0) || dialplanstring.Length > DialPlanString_Max)
                {
                    result = false;
                }
            }

            return result;
        }

        protected bool IsValidDomainName (string domainname)
        {
            bool result = true;

            if (result == true)
            {
                if ((domainname == null) || (domainname.Length < 0) || domainname.Length > DomainName_Max)
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the same range and step rule as IsValidSendKey. Because ID_Min is 0, the
        /// subtraction cannot wrap the unsigned value.
        /// </summary>
        protected bool IsValidID (UInt32 id)
		{
			bool result = true;

			if (id < ID_Min || id > ID_Max)
			{
				result = false;
			}
			else if ((id - ID_Min) % ID_Increment != 0 && (id == ID_Max) == false)
			{
				result = false;
			}

			return result;
		}
        /// <summary>
        /// Compares only the location path, ignoring every other field.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool result = true;

            result = _LocationID.Equals(other);

            return (result);
        }

        #endregion Protected Methods

        #region Helper Methods

        /// <summary>
        /// This base version always returns null, so a request for a path longer than this object's
        /// own path resolves to nothing. Derived classes can override this hook to resolve deeper
        /// paths.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object result = null;

            return result;
        }

        /// <summary>
        /// This base version always returns false. SetLocalObject relies on it for requested paths
        /// longer than this object's own.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool result = false;

            return result;
        }

        #endregion Helper Methods

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when at least one handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }

#endregion CVoipDialPlan
}
