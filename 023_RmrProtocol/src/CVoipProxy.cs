/*
 * Holds one VoIP proxy configuration: port, SIP port type and transport, authentication user,
 * password and enable flag, an ID and an FQDN. It also owns a TLS child, an outbound-proxy child
 * and its own LocationID path, and converts the whole tree to and from a C1Packet payload of type
 * VoipProxy. Scalar setters check the static *_Min, *_Max and *_Increment constants, silently drop
 * rejected values and raise PropertyChanged on accepted ones; SetDefaultValues, SetValues and
 * SetPayloadData all write scalars through these setters. SetLocationNodes should run after ID is
 * set, because it appends the current ID to the parent's path and pushes that path to the
 * children. GetLocalObject and SetLocalObject then resolve a CLocationID path by prefix match, and
 * GetValue and SetValue use that to read or write a property by numeric ID here or in a child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RmrProtocol
{
    public class CVoipProxy : IVoipProxy, System.ComponentModel.INotifyPropertyChanged
    {
        #region -------------------- Nested Types --------------------

        /// <summary>
        /// Backing storage for the scalar fields. The field order matches the order in which
        /// GetPayloadData writes them and SetPayloadData reads them. In a new struct the String
        /// fields are null, which is why the constructor assigns empty strings before anything
        /// reads them.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto, Pack = 1)]
        private struct SVoipProxy
        {
            public UInt16 Port;
            public Byte SipPortType;
            public String SipAuthenticationUser;
            public String SipAuthenticationPassword;
            public Byte SipTransportMethod;
            public UInt32 ID;
            public Byte SipAuthenticationEnable;
            public String FQDN;
        }
        
        #endregion

        #region -------------------- Private Fields --------------------
		
        /// <summary>
        /// A struct held in a field, so the setters write into it in place. The three child objects
        /// are created here so the properties below are non-null from construction, unless a caller
        /// later assigns null.
        /// </summary>
        private SVoipProxy	_VoipProxy						= new SVoipProxy();
        private CVoipTLS	_VoipTLS						= new CVoipTLS();
        private CVoipOutboundProxy	_VoipOutboundProxy		= new CVoipOutboundProxy();
        private CLocationID	_LocationID						= new CLocationID();
        #endregion

        #region -------------------- Constructor/Destructor --------------------

        public CVoipProxy()
        {
            // The string validators reject null, so these direct writes make the strings non-null
            // before SetDefaultValues runs, even if an override of that virtual method skips them.
            _VoipProxy.SipAuthenticationUser = string.Empty;
            _VoipProxy.SipAuthenticationPassword = string.Empty;
            _VoipProxy.FQDN = string.Empty;
            // SetDefaultValues is virtual, so a derived class's override runs here, before that
            // derived constructor's own body.
            SetDefaultValues();
        }

        /// <summary>
        /// The default constructor runs first, so every field starts at its default. SetValues then
        /// overwrites the fields from the source, including its ID, and copies the children through
        /// their payloads. A null source throws inside SetValues.
        /// </summary>
        public CVoipProxy(CVoipProxy voipproxy) : this()
        {
            SetValues(voipproxy);
        }

        ~CVoipProxy()
        {
            
        }
        #endregion

        #region -------------------- Property Methods --------------------

        public UInt16 Port
        {
            get
            {
                return _VoipProxy.Port;
            }
            set
            {
                // An invalid value is dropped without an exception and without PropertyChanged. A
                // valid value raises the event even when it equals the current value. Every
                // validated setter below follows the same pattern.
                if (IsValidPort(value))
                {
                    _VoipProxy.Port = value;
                    OnPropertyChanged("Port");
                }
            }
        }

        public Byte SipPortType
        {
            get
            {
                return _VoipProxy.SipPortType;
            }
            set
            {
                // Accepts 0 to 2; for example 3 is rejected and the previous port type stays.
                if (IsValidSipPortType(value))
                {
                    _VoipProxy.SipPortType = value;
                    OnPropertyChanged("SipPortType");
                }
            }
        }

        public String SipAuthenticationUser
        {
            get
            {
                return _VoipProxy.SipAuthenticationUser;
            }
            set
            {
                // A null user, or one longer than SipAuthenticationUser_Max characters, leaves the
                // old user in place.
                if (IsValidSipAuthenticationUser(value))
                {
                    _VoipProxy.SipAuthenticationUser = value;
                    OnPropertyChanged("SipAuthenticationUser");
                }
            }
        }

        public String SipAuthenticationPassword
        {
            get
            {
                return _VoipProxy.SipAuthenticationPassword;
            }
            set
            {
                // The 16-character limit counts .NET string characters, not the UTF-8 bytes that
                // SetPayloadData decodes.
                if (IsValidSipAuthenticationPassword(value))
                {
                    _VoipProxy.SipAuthenticationPassword = value;
                    OnPropertyChanged("SipAuthenticationPassword");
                }
            }
        }

        public Byte SipTransportMethod
        {
            get
            {
                return _VoipProxy.SipTransportMethod;
            }
            set
            {
                if (IsValidSipTransportMethod(value))
                {
                    _VoipProxy.SipTransportMethod = value;
                    OnPropertyChanged("SipTransportMethod");
                }
            }
        }

        public UInt32 ID
        {
            get
            {
                return _VoipProxy.ID;
            }
            set
            {
                // Values above ID_Max are rejected, so for example UInt32.MaxValue never becomes
                // an ID through this setter.
                if (IsValidID(value))
                {
                    _VoipProxy.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        public Byte SipAuthenticationEnable
        {
            get
            {
                return _VoipProxy.SipAuthenticationEnable;
            }
            set
            {
                if (IsValidSipAuthenticationEnable(value))
                {
                    // A value of 2 toggles instead of being stored: 0 becomes 1, and 1 becomes 0.
                    // Because 2 is never written here, the stored value stays 0 or 1, and a
                    // payload byte or SetValue call carrying 2 flips the current state.
                    if (value == 2)
                    {
                        _VoipProxy.SipAuthenticationEnable = (Byte)(_VoipProxy.SipAuthenticationEnable == 0 ? _VoipProxy.SipAuthenticationEnable + 1 : _VoipProxy.SipAuthenticationEnable - 1);
                    }
                    else
                    {
                        _VoipProxy.SipAuthenticationEnable = value;
                    }
                    OnPropertyChanged("SipAuthenticationEnable");
                }
            }
        }

        public String FQDN
        {
            get
            {
                return _VoipProxy.FQDN;
            }
            set
            {
                // A null FQDN, or one longer than 80 characters, is dropped.
                if (IsValidFQDN(value))
                {
                    _VoipProxy.FQDN = value;
                    OnPropertyChanged("FQDN");
                }
            }
        }

        public CVoipTLS VoipTLS
        {

            get
            {
                return _VoipTLS;
            }

            set
            {
                // Replaces the child without validation and without PropertyChanged. The new child
                // does not get this object's location path until SetLocationNodes runs again.
                _VoipTLS = value;
            }
        }

        public CVoipOutboundProxy VoipOutboundProxy
        {

            get
            {
                return _VoipOutboundProxy;
            }

            set
            {
                // As with VoipTLS, there is no validation, no event and no path propagation on
                // assignment.
                _VoipOutboundProxy = value;
            }
        }

        public CLocationID LocationID
        {

            get
            {
                return _LocationID;
            }

            set
            {
                // Replacing LocationID changes the path that GetLocalObject and SetLocalObject
                // match against. The children keep their previous path until SetLocationNodes is
                // called.
                _LocationID = value;
            }
        }

        #endregion

        #region -------------------- Parameter Constant Values --------------------

        //'Port' Constant Values
        public static UInt16 Port_Max
        {
            get
            {
                // Port_Min and Port_Max span the whole UInt16 range, so IsValidPort accepts every
                // port while these constants stay as they are.
                return 65535;
            }
        }
        public static UInt16 Port_Min
        {
            get
            {
                return 0;
            }
        }
        public static UInt16 Port_Default
        {
            get
            {
                return 0;
            }
        }
        public static UInt16 Port_Increment
        {
            get
            {
                return 1;
            }
        }
        public static Byte Port_Precision
        {
            get
            {
                return 1;
            }
        }
        public static Boolean Port_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 Port_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static String Port_Description
        {
            get
            {
                return "Port will set the ethernet port for ethernet communication.";
            }
        }
        public static UInt32 Port_PropertyID
        {
            get
            {
                // The *_PropertyID values are the keys that GetValue and SetValue switch on. Those
                // switches use literal numbers, so changing an ID here means changing both
                // switches as well.
                return 3;
            }
        }

        //'SipPortType' Constant Values
        public static Byte SipPortType_Max
        {
            get
            {
                // Together with SipPortType_Min, this limits the port type to the three codes 0, 1
                // and 2.
                return 2;
            }
        }
        public static Byte SipPortType_Min
        {
            get
            {
                return 0;
            }
        }
        public static Byte SipPortType_Default
        {
            get
            {
                return 0;
            }
        }
        public static Byte SipPortType_Increment
        {
            get
            {
                return 1;
            }
        }
        public static Byte SipPortType_Precision
        {
            get
            {
                return 1;
            }
        }
        public static Boolean SipPortType_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 SipPortType_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static String SipPortType_Description
        {
            get
            {
                // The port-type codes and the transport-method codes (see
                // SipTransportMethod_Description) list the transports in different orders. A value
                // of one therefore cannot be reused as the other.
                return "SipPortType will set the type of port to use for VoIP. 0 = TCP, 1 = TLS, 2 = UDP.";
            }
        }
        public static UInt32 SipPortType_PropertyID
        {
            get
            {
                return 55;
            }
        }

        //'SipAuthenticationUser' Constant Values
        public static UInt32 SipAuthenticationUser_Max
        {
            get
            {
                // This is a length limit in characters, checked by IsValidSipAuthenticationUser.
                // The *_Default of 0 for string fields is not used: SetDefaultValues assigns an
                // empty string instead.
                return 50;
            }
        }
        public static UInt32 SipAuthenticationUser_Min
        {
            get
            {
                return 0;
            }
        }
        public static UInt32 SipAuthenticationUser_Default
        {
            get
            {
                return 0;
            }
        }
        public static UInt32 SipAuthenticationUser_Increment
        {
            get
            {
                return 1;
            }
        }
        public static Byte SipAuthenticationUser_Precision
        {
            get
            {
                return 1;
            }
        }
        public static Boolean SipAuthenticationUser_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 SipAuthenticationUser_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static String SipAuthenticationUser_Description
        {
            get
            {
                return "SipAuthenticationUser will set the user for SIP proxy authentication.";
            }
        }
        public static UInt32 SipAuthenticationUser_PropertyID
        {
            get
            {
                return 56;
            }
        }

        //'SipAuthenticationPassword' Constant Values
        public static UInt32 SipAuthenticationPassword_Max
        {
            get
            {
                // This is the password length limit in characters, checked by
                // IsValidSipAuthenticationPassword.
                return 16;
            }
        }
        public static UInt32 SipAuthenticationPassword_Min
        {
            get
            {
                return 0;
            }
        }
        public static UInt32 SipAuthenticationPassword_Default
        {
            get
            {
                return 0;
            }
        }
        public static UInt32 SipAuthenticationPassword_Increment
        {
            get
            {
                return 1;
            }
        }
        public static Byte SipAuthenticationPassword_Precision
        {
            get
            {
                return 1;
            }
        }
        public static Boolean SipAuthenticationPassword_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 SipAuthenticationPassword_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static String SipAuthenticationPassword_Description
        {
            get
            {
                return "SipAuthenticationPassword will set the password of the SIP proxy authentication.";
            }
        }
        public static UInt32 SipAuthenticationPassword_PropertyID
        {
            get
            {
                return 57;
            }
        }

        //'SipTransportMethod' Constant Values
        public static Byte SipTransportMethod_Max
        {
            get
            {
                // The transport method is limited to 0, 1 and 2, matching the three codes in its
                // description.
                return 2;
            }
        }
        public static Byte SipTransportMethod_Min
        {
            get
            {
                return 0;
            }
        }
        public static Byte SipTransportMethod_Default
        {
            get
            {
                return 0;
            }
        }
        public static Byte SipTransportMethod_Increment
        {
            get
            {
                return 1;
            }
        }
        public static Byte SipTransportMethod_Precision
        {
            get
            {
                return 1;
            }
        }
        public static Boolean SipTransportMethod_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 SipTransportMethod_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static String SipTransportMethod_Description
        {
            get
            {
                return "SipTransportMethod will se the method of SIP transport. 0 = UDP, 1 = TCP, 2 = TLS (if available).";
            }
        }
        public static UInt32 SipTransportMethod_PropertyID
        {
            get
            {
                return 58;
            }
        }

        //'ID' Constant Values
        public static UInt32 ID_Max
        {
            get
            {
                // This is the upper bound for ID. IsValidID rejects anything larger, so the top of
                // the UInt32 range is never accepted by the ID setter, SetPayloadData or SetValue.
                return 4294967040;
            }
        }
        public static UInt32 ID_Min
        {
            get
            {
                return 0;
            }
        }
        public static UInt32 ID_Default
        {
            get
            {
                return 0;
            }
        }
        public static UInt32 ID_Increment
        {
            get
            {
                return 1;
            }
        }
        public static Byte ID_Precision
        {
            get
            {
                return 1;
            }
        }
        public static Boolean ID_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 ID_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static String ID_Description
        {
            get
            {
                return "ID is a value that will uniquely identify an object.";
            }
        }
        public static UInt32 ID_PropertyID
        {
            get
            {
                return 154;
            }
        }

        //'SipAuthenticationEnable' Constant Values
        public static Byte SipAuthenticationEnable_Max
        {
            get
            {
                // A maximum of 2 lets the validator accept 2, which the SipAuthenticationEnable
                // setter treats as a toggle rather than a stored value.
                return 2;
            }
        }
        public static Byte SipAuthenticationEnable_Min
        {
            get
            {
                return 0;
            }
        }
        public static Byte SipAuthenticationEnable_Default
        {
            get
            {
                return 0;
            }
        }
        public static Byte SipAuthenticationEnable_Increment
        {
            get
            {
                return 1;
            }
        }
        public static Byte SipAuthenticationEnable_Precision
        {
            get
            {
                return 1;
            }
        }
        public static Boolean SipAuthenticationEnable_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 SipAuthenticationEnable_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static String SipAuthenticationEnable_Description
        {
            get
            {
                return "SipAuthenticationEnable will enable the authentication of the SIP proxy.";
            }
        }
        public static UInt32 SipAuthenticationEnable_PropertyID
        {
            get
            {
                return 65606;
            }
        }

        //'FQDN' Constant Values
        public static UInt32 FQDN_Max
        {
            get
            {
                // This is the FQDN length limit in characters, checked by IsValidFQDN.
                return 80;
            }
        }
        public static UInt32 FQDN_Min
        {
            get
            {
                return 0;
            }
        }
        public static UInt32 FQDN_Default
        {
            get
            {
                return 0;
            }
        }
        public static UInt32 FQDN_Increment
        {
            get
            {
                return 1;
            }
        }
        public static Byte FQDN_Precision
        {
            get
            {
                return 1;
            }
        }
        public static Boolean FQDN_ReadOnly
        {
            get
            {
                return false;
            }
        }
        public static UInt32 FQDN_ArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static String FQDN_Description
        {
            get
            {
                return "ProxyFQDN will set the domain name of the proxy to use for VoIP.";
            }
        }
        public static UInt32 FQDN_PropertyID
        {
            get
            {
                return 65607;
            }
        }

        #endregion

        #region -------------------- Methods --------------------

        #region ---------- Default Values Method ----------
        public virtual void SetDefaultValues()
        {
            // Defaults go through the property setters, so each accepted field raises
            // PropertyChanged.
            Port = CVoipProxy.Port_Default;
            SipPortType = CVoipProxy.SipPortType_Default;
            SipAuthenticationUser = "";
            SipAuthenticationPassword = "";
            SipTransportMethod = CVoipProxy.SipTransportMethod_Default;
            ID = CVoipProxy.ID_Default;
            // The default 0 is stored directly; only the value 2 triggers the toggle.
            SipAuthenticationEnable = CVoipProxy.SipAuthenticationEnable_Default;
            FQDN = "";
            // Each child's ID is set to 1 only after its own SetDefaultValues, which would
            // otherwise overwrite it. This instance's ID defaults to 0.
            VoipTLS.SetDefaultValues();
			VoipTLS.ID = 1;
            VoipOutboundProxy.SetDefaultValues();
			VoipOutboundProxy.ID = 1;
            LocationID.SetDefaultValues();
        }
        #endregion

        #region ---------- Copy Method ----------
        public void SetValues(CVoipProxy voipproxy)
        {
            // Scalars go through the setters, so a source value the validators reject leaves this
            // instance's current value in place.
            Port = voipproxy.Port;
            SipPortType = voipproxy.SipPortType;
            SipAuthenticationUser = voipproxy.SipAuthenticationUser;
            SipAuthenticationPassword = voipproxy.SipAuthenticationPassword;
            SipTransportMethod = voipproxy.SipTransportMethod;
            ID = voipproxy.ID;
            // The source holds 0 or 1, never 2, so the toggle path is not taken when copying.
            SipAuthenticationEnable = voipproxy.SipAuthenticationEnable;
            FQDN = voipproxy.FQDN;
            // Each child is copied by serializing the source child and loading the bytes into this
            // instance's child with isCopy false. The Boolean results of both calls are ignored.
            // The source's LocationID is copied as well, and SetLocalObject undoes that
            // afterwards.
            C1Packet.SPayload payloadChild;
            voipproxy.VoipTLS.GetPayloadData(out payloadChild);
            VoipTLS.SetPayloadData(payloadChild, false);
            voipproxy.VoipOutboundProxy.GetPayloadData(out payloadChild);
            VoipOutboundProxy.SetPayloadData(payloadChild, false);
            voipproxy.LocationID.GetPayloadData(out payloadChild);
            LocationID.SetPayloadData(payloadChild, false);
        }
        #endregion

        #region ---------- Check Method ----------
        public override bool Equals(object other)
        {
            bool flag = true;

            // Compares every struct field, including ID and password, then the three children
            // through their own Equals. The `is` test makes null or any other type unequal, and
            // the || chain stops at the first difference. The string != operators compare by
            // value.
            if(!(other is CVoipProxy) || (_VoipProxy.Port != ((CVoipProxy)other)._VoipProxy.Port) || (_VoipProxy.SipPortType != ((CVoipProxy)other)._VoipProxy.SipPortType) || (_VoipProxy.SipAuthenticationUser != ((CVoipProxy)other)._VoipProxy.SipAuthenticationUser) || (_VoipProxy.SipAuthenticationPassword != ((CVoipProxy)other)._VoipProxy.SipAuthenticationPassword) || (_VoipProxy.SipTransportMethod != ((CVoipProxy)other)._VoipProxy.SipTransportMethod) || (_VoipProxy.ID != ((CVoipProxy)other)._VoipProxy.ID) || (_VoipProxy.SipAuthenticationEnable != ((CVoipProxy)other)._VoipProxy.SipAuthenticationEnable) || (_VoipProxy.FQDN != ((CVoipProxy)other)._VoipProxy.FQDN) || !_VoipTLS.Equals(((CVoipProxy)other)._VoipTLS) || !_VoipOutboundProxy.Equals(((CVoipProxy)other)._VoipOutboundProxy)  || !_LocationID.Equals(((CVoipProxy)other)._LocationID))
            {
                flag = false;
            }

            return flag;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #region ---------- Validity Check ----------
        public virtual Boolean IsValid()
        {
            Boolean bIsValid = true;

            if (!IsValidPort(_VoipProxy.Port) && !IsValidSipPortType(_VoipProxy.SipPortType) && !IsValidSipAuthenticationUser(_VoipProxy.SipAuthenticationUser) && !IsValidSipAuthenticationPassword(_VoipProxy.SipAuthenticationPassword) && !IsValidSipTransportMethod(_VoipProxy.SipTransportMethod) && !IsValidID(_VoipProxy.ID) && !IsValidSipAuthenticationEnable(_VoipProxy.SipAuthenticationEnable) && !IsValidFQDN(_VoipProxy.FQDN))
            {
                bIsValid = false;
            }

            return bIsValid;
        }
        #endregion

        #region ---------- Set/Get value from payload ----------
        public virtual Boolean SetPayloadData(C1Packet.SPayload payload, Boolean isCopy = false)
        {
            Boolean bIsSet = true;

            // A payload of any other type returns false before any field is touched.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.VoipProxy)
            {
                try
                {
                    C1Packet.SPayload payloadTemp;
                    // Fields are read in this order: UInt16 port, port-type byte, nested user
                    // payload, nested password payload, transport byte, UInt32 ID, enable byte,
                    // nested FQDN, nested VoipTLS, nested VoipOutboundProxy, then nested
                    // LocationID. For a user payload of U bytes and a password payload of P bytes,
                    // the transport byte sits at 3+U+P, the ID at 4+U+P and the enable byte at
                    // 8+U+P.
                    UInt32 uiOffset = 0;

                    // BitConverter reads in machine byte order, the same order GetPayloadData's
                    // BitConverter.GetBytes writes on the same architecture.
                    Port = System.BitConverter.ToUInt16(payload.Payload, (Int32)uiOffset);
                    uiOffset += 2;
                    SipPortType = payload.Payload[uiOffset++];
                    // ByteArrayToPayload takes uiOffset by ref. Each following read relies on it
                    // being moved past the nested payload just read.
                    payloadTemp = C1Packet.ByteArrayToPayload(payload.Payload, ref uiOffset);
                    // The string is decoded as UTF-8. If the result exceeds the setter's length
                    // limit, it is dropped silently and parsing continues.
                    SipAuthenticationUser = Encoding.UTF8.GetString(payloadTemp.Payload);
                    payloadTemp = C1Packet.ByteArrayToPayload(payload.Payload, ref uiOffset);
                    SipAuthenticationPassword = Encoding.UTF8.GetString(payloadTemp.Payload);
                    SipTransportMethod = payload.Payload[uiOffset++];
                    // With isCopy the incoming ID is ignored, but uiOffset still advances by 4
                    // below, so the fields after it are read from the right place.
                    if (!isCopy)
                    {
                        ID = System.BitConverter.ToUInt32(payload.Payload, (Int32)uiOffset);
                    }
                    uiOffset += 4;
                    // An incoming byte of 2 toggles the current state instead of being stored.
                    SipAuthenticationEnable = payload.Payload[uiOffset++];
                    payloadTemp = C1Packet.ByteArrayToPayload(payload.Payload, ref uiOffset);
                    FQDN = Encoding.UTF8.GetString(payloadTemp.Payload);
                    payloadTemp = C1Packet.ByteArrayToPayload(payload.Payload, ref uiOffset);
                    // The children receive the same isCopy flag. Their return values are ignored,
                    // so a child that fails to parse does not make this method return false.
                    VoipTLS.SetPayloadData(payloadTemp, isCopy);
                    payloadTemp = C1Packet.ByteArrayToPayload(payload.Payload, ref uiOffset);
                    VoipOutboundProxy.SetPayloadData(payloadTemp, isCopy);
                    // LocationID is the last field, so skipping it under isCopy shifts no other
                    // read, and this instance keeps its own path.
                    if (!isCopy)
                    {
                        payloadTemp = C1Packet.ByteArrayToPayload(payload.Payload, ref uiOffset);
                        LocationID.SetPayloadData(payloadTemp, isCopy);
                    }
                }
                catch
                {
                    // Any exception, such as an index past the end of a short buffer, ends the
                    // read and returns false. Fields assigned before the failure keep their new
                    // values.
                    bIsSet = false;
                }
            }
            else
            {
                bIsSet = false;
            }

            // True means the bytes were parsed, not that every value was kept: setters may have
            // discarded out-of-range values.
            return bIsSet;
        }

        public virtual Boolean GetPayloadData(out C1Packet.SPayload payload)
        {
            Boolean bGetDataSuccess = true;
            // This runs before the try, so the out parameter is assigned even when serialization
            // fails later.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.VoipProxy, 1);

            try
            {
                // The nested payloads are built first because their lengths are needed to size the
                // buffer.
                C1Packet.SPayload payloadSipAuthenticationUser = C1Packet.CreateStringPayload(_VoipProxy.SipAuthenticationUser, 0);
                C1Packet.SPayload payloadSipAuthenticationPassword = C1Packet.CreateStringPayload(_VoipProxy.SipAuthenticationPassword, 0);
                C1Packet.SPayload payloadFQDN = C1Packet.CreateStringPayload(_VoipProxy.FQDN, 0);
                C1Packet.SPayload payloadVoipTLS;
                // The children's Boolean results are ignored here; only exceptions make this
                // method return false.
                VoipTLS.GetPayloadData(out payloadVoipTLS);
                C1Packet.SPayload payloadVoipOutboundProxy;
                VoipOutboundProxy.GetPayloadData(out payloadVoipOutboundProxy);
                C1Packet.SPayload payloadLocationID;
                LocationID.GetPayloadData(out payloadLocationID);
                UInt32 uiOffset = 0;
                // The size is nine fixed bytes (2 port, 1 port type, 1 transport, 4 ID, 1 enable)
                // plus the lengths of the six nested payloads. For example, if each nested payload
                // were 10 bytes, the buffer would be 9 + 60 = 69 bytes.
                UInt32 uiPayloadSize = sizeof(UInt16) + sizeof(Byte) + payloadSipAuthenticationUser.Header.PayloadLength + payloadSipAuthenticationPassword.Header.PayloadLength + sizeof(Byte) + sizeof(UInt32) + sizeof(Byte) + payloadFQDN.Header.PayloadLength + payloadVoipTLS.Header.PayloadLength + payloadVoipOutboundProxy.Header.PayloadLength + payloadLocationID.Header.PayloadLength;
                payload.Payload = new Byte[uiPayloadSize];

                // Fields are written in exactly the order SetPayloadData reads them; GetBytes on a
                // UInt16 yields the 2 bytes skipped next.
                BitConverter.GetBytes(_VoipProxy.Port).CopyTo(payload.Payload, uiOffset);
                uiOffset += 2;
                payload.Payload[uiOffset++] = _VoipProxy.SipPortType;
                // Each nested payload is copied whole, and the offset advances by its
                // Header.PayloadLength, the same amount counted in uiPayloadSize. The writes fill
                // the buffer exactly only while PayloadToByteArray returns that many bytes.
                C1Packet.PayloadToByteArray(payloadSipAuthenticationUser).CopyTo(payload.Payload, uiOffset);
                uiOffset += payloadSipAuthenticationUser.Header.PayloadLength;
                C1Packet.PayloadToByteArray(payloadSipAuthenticationPassword).CopyTo(payload.Payload, uiOffset);
                uiOffset += payloadSipAuthenticationPassword.Header.PayloadLength;
                payload.Payload[uiOffset++] = _VoipProxy.SipTransportMethod;
                BitConverter.GetBytes(_VoipProxy.ID).CopyTo(payload.Payload, uiOffset);
                uiOffset += 4;
                payload.Payload[uiOffset++] = _VoipProxy.SipAuthenticationEnable;
                C1Packet.PayloadToByteArray(payloadFQDN).CopyTo(payload.Payload, uiOffset);
                uiOffset += payloadFQDN.Header.PayloadLength;
                C1Packet.PayloadToByteArray(payloadVoipTLS).CopyTo(payload.Payload, uiOffset);
                uiOffset += payloadVoipTLS.Header.PayloadLength;
                C1Packet.PayloadToByteArray(payloadVoipOutboundProxy).CopyTo(payload.Payload, uiOffset);
                uiOffset += payloadVoipOutboundProxy.Header.PayloadLength;
                // LocationID is always written, even though SetPayloadData with isCopy stops
                // before reading it.
                C1Packet.PayloadToByteArray(payloadLocationID).CopyTo(payload.Payload, uiOffset);
                uiOffset += payloadLocationID.Header.PayloadLength;
                // This runs last, once the buffer holds its final contents.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // On failure, payload keeps whatever InitPayload and the completed steps left in
                // it.
                bGetDataSuccess = false;
            }

            return bGetDataSuccess;
        }
        #endregion

        #region ---------- Hierarchy & Path ----------
        public virtual void SetLocationNodes(CIDNode[] nodes, Boolean addNode = true)
        {
            if (addNode == true)
            {
                // Builds this object's path as the caller's nodes plus one node for itself. For
                // example, a parent path [A, B] becomes [A, B, this]. A null nodes array throws
                // here.
                CIDNode newnode = new CIDNode();
                // The ID is captured now; if ID changes later, the path is stale until
                // SetLocationNodes is called again.
                newnode.ObjectID = ID;
                newnode.Type = (ushort)Constants.EObjects.VoipProxy;
                CIDNode[] idnodenew = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    idnodenew[i] = nodes[i];
                }

                idnodenew[idnodenew.Length - 1] = newnode;
                LocationID.VersionNumber = 1;
                // Count is a Byte, so a path longer than 255 nodes would wrap.
                LocationID.Count = (Byte)idnodenew.Length;
                LocationID.IDNode = idnodenew;
                C1Packet.SPayload payloadLocID;
                LocationID.GetPayloadData(out payloadLocID);
                // TotalSize is taken from the serialized LocationID, so it must be computed after
                // Count and IDNode are set.
                LocationID.TotalSize = payloadLocID.Header.PayloadLength;
            }
            // This runs in both modes. With addNode false, the existing path is re-sent to the
            // children unchanged, which SetLocalObject relies on after restoring its own
            // LocationID.
            _VoipTLS.SetLocationNodes(LocationID.IDNode);
            _VoipOutboundProxy.SetLocationNodes(LocationID.IDNode);
        }

        public virtual object GetLocalObject(CLocationID locationid)
        {
            object obj = null;

            //'If Me is the direct parent of 'idNode'
            CLocationID serverNodes = this.LocationID;
            // This node's path must be a prefix of the target. If this path is longer than the
            // target, the result is null. An empty own path (Count 0) matches every target.
            if (serverNodes.Count <= locationid.Count)
            {
                Boolean isMatched = true;

                //'Check matching parents
                for (UInt16 nodeIndex = 0; nodeIndex < serverNodes.Count; nodeIndex++)
                {
                    // Nodes are compared position by position with CIDNode.Equals, and the first
                    // mismatch ends the search. For example, own [A, B] against target [A, X, C]
                    // returns null.
                    if (!serverNodes.IDNode[nodeIndex].Equals(locationid.IDNode[nodeIndex]))
                    {
                        isMatched = false;
                        break;
                    }
                }
                //'A direct parent
                if (isMatched == true)
                {
                    //'Search children
                    if (locationid.Count > serverNodes.Count)
                    {
                        // A longer target, such as own [A, B] against target [A, B, C], is handed
                        // to VoipTLS and then VoipOutboundProxy. A path of equal length resolves
                        // to this instance.
                        obj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        //'Object hit
                        obj = this;
                    }
                }
            }
            // Returns null when neither this node nor a child owns the path.
            return obj;
        }

        /// <summary>
        /// Uses the same prefix rule as GetLocalObject. On a direct hit only a CVoipProxy is
        /// accepted. Its values are copied into this instance through SetValues, while this
        /// instance keeps its own LocationID and passes it down to its children.
        /// </summary>
        public virtual Boolean SetLocalObject(CLocationID locationid, Object obj)
        {
            Boolean bIsSuccessful = false;

            // If Me is the direct parent of 'locationid'
            CLocationID serverNodes = this.LocationID;
            // Uses the same prefix rule as GetLocalObject: a longer own path or a mismatched node
            // returns false.
            if (serverNodes.Count <= locationid.Count)
            {
                Boolean isMatched = true;

                // Check matching parents
                for (UInt16 nodeIndex = 0; nodeIndex < serverNodes.Count; nodeIndex++)
                {
                    if (!serverNodes.IDNode[nodeIndex].Equals(locationid.IDNode[nodeIndex]))
                    {
                        isMatched = false;
                        break;
                    }
                }
                // A direct parent
                if (isMatched == true)
                {
                    // Search children
                    if (locationid.Count > serverNodes.Count)
                    {
                        // Returns false when neither child accepts the path.
                        bIsSuccessful = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // Object hit
                        if (obj is CVoipProxy)
                        {
                            // Saved before SetValues, which would otherwise replace this
                            // instance's LocationID with the source's.
                            C1Packet.SPayload payloadOwnLocation;
                            LocationID.GetPayloadData(out payloadOwnLocation);
                            SetValues((CVoipProxy)obj);
                            // Restores this node's own path over the copied one.
                            LocationID.SetPayloadData(payloadOwnLocation, false);
                            // addNode is false because the restored path already ends with this
                            // node. The call re-sends that path to the children, whose contents
                            // were just copied from the source.
                            SetLocationNodes(LocationID.IDNode, false);
                            // At an exact hit, any object that is not a CVoipProxy leaves the
                            // result false.
                            bIsSuccessful = true;
                        }
                    }
                }
            }
            return bIsSuccessful;
        }
        #endregion

        #region ---------- Field Get/Set  ----------
        public virtual object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            // Resolution follows the prefix rule, so the target must lie at or below this node.
            object obj = GetLocalObject(locationid);
            object value = null;

            if (obj != null)
            {
                // A hit on this node yields this instance, so the switch reads this object's own
                // properties. The value is boxed as UInt16, Byte, String or UInt32. An unknown
                // property ID leaves value null.
                if (obj is CVoipProxy)
                {
                    switch (propertyid)
                    {
                        // These literals match the *_PropertyID constants declared above.
                        case 3:
                            value = Port;
                            break;

                        case 55:
                            value = SipPortType;
                            break;

                        case 56:
                            value = SipAuthenticationUser;
                            break;

                        case 57:
                            value = SipAuthenticationPassword;
                            break;

                        case 58:
                            value = SipTransportMethod;
                            break;

                        case 154:
                            value = ID;
                            break;

                        case 65606:
                            value = SipAuthenticationEnable;
                            break;

                        case 65607:
                            value = FQDN;
                            break;
                    }
                }
                else
                {
                    if (obj is CVoipTLS)
                    {
                        // The full path is passed down, so the child resolves the target again
                        // from its own position.
                        value = ((CVoipTLS)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CVoipOutboundProxy)
                    {
                        value = ((CVoipOutboundProxy)obj).GetValue(locationid, propertyid);
                    }
                }
            }
            return value;
        }

        public virtual Boolean SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            Boolean bIsSetSuccessful = false;
            object obj = GetLocalObject(locationid);

            if (obj != null)
            {
                if (obj is CVoipProxy)
                {
                    switch (propertyid)
                    {
                        case 3:
                            // Convert throws when a value does not fit; for example 70000 for Port
                            // raises an OverflowException, which is not caught here.
                            Port = Convert.ToUInt16(value);
                            break;

                        case 55:
                            SipPortType = Convert.ToByte(value);
                            break;

                        case 56:
                            SipAuthenticationUser = Convert.ToString(value);
                            break;

                        case 57:
                            SipAuthenticationPassword = Convert.ToString(value);
                            break;

                        case 58:
                            SipTransportMethod = Convert.ToByte(value);
                            break;

                        case 154:
                            ID = Convert.ToUInt32(value);
                            break;

                        case 65606:
                            // Passing 2 here toggles authentication rather than storing 2.
                            SipAuthenticationEnable = Convert.ToByte(value);
                            break;

                        case 65607:
                            FQDN = Convert.ToString(value);
                            break;
                    }

                    // True means the target was this node. Setters silently ignore invalid values,
                    // and unknown IDs match no case, so true does not guarantee that anything
                    // changed.
                    bIsSetSuccessful = true;
                }
                else
                {
                    if (obj is CVoipTLS)
                    {
                        // The child's own result is passed through unchanged.
                        bIsSetSuccessful = ((CVoipTLS)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CVoipOutboundProxy)
                    {
                        bIsSetSuccessful = ((CVoipOutboundProxy)obj).SetValue(locationid, propertyid, value);
                    }
                }
            }
            return bIsSetSuccessful;
        }
        #endregion

        #region ---------- Validity check ----------
        protected Boolean IsValidPort(UInt16 port)
        {
            Boolean bIsValid = true;

            // A value passes if it lies within [Min, Max] and sits on the step grid counted from
            // Min, with Max always allowed. With Min 0, Max 65535 and step 1, no UInt16 is
            // rejected; with Min 0, Max 12 and step 5, the value 12 would still pass though 12 % 5
            // is 2.
            if (((port < Port_Min) || (port > Port_Max)))
            {
                bIsValid = false;
            }
            else if(((port - Port_Min) % Port_Increment) != 0 && port != Port_Max)
            {
                bIsValid = false;
            }

            return bIsValid;
        }

        protected Boolean IsValidSipPortType(Byte sipporttype)
        {
            Boolean bIsValid = true;

            // Accepts 0, 1 and 2; for example 3 fails the range test.
            if (((sipporttype < SipPortType_Min) || (sipporttype > SipPortType_Max)))
            {
                bIsValid = false;
            }
            else if(((sipporttype - SipPortType_Min) % SipPortType_Increment) != 0 && sipporttype != SipPortType_Max)
            {
                bIsValid = false;
            }

            return bIsValid;
        }

        protected Boolean IsValidSipAuthenticationUser(String sipauthenticationuser)
        {
            Boolean bIsValid = true;

            // The null test comes first so that Length is never read on null. Length is never
            // negative, so the Min test only matters if Min is raised.
            if ((sipauthenticationuser == null) || (sipauthenticationuser.Length < SipAuthenticationUser_Min) || (sipauthenticationuser.Length > SipAuthenticationUser_Max))
            {
                bIsValid = false;
            }

            return bIsValid;
        }

        protected Boolean IsValidSipAuthenticationPassword(String sipauthenticationpassword)
        {
            Boolean bIsValid = true;

            // The same rule as the user check, with a 16-character maximum.
            if ((sipauthenticationpassword == null) || (sipauthenticationpassword.Length < SipAuthenticationPassword_Min) || (sipauthenticationpassword.Length > SipAuthenticationPassword_Max))
            {
                bIsValid = false;
            }

            return bIsValid;
        }

        protected Boolean IsValidSipTransportMethod(Byte siptransportmethod)
        {
            Boolean bIsValid = true;

            // Accepts 0, 1 and 2, like the port-type check.
            if (((siptransportmethod < SipTransportMethod_Min) || (siptransportmethod > SipTransportMethod_Max)))
            {
                bIsValid = false;
            }
            else if(((siptransportmethod - SipTransportMethod_Min) % SipTransportMethod_Increment) != 0 && siptransportmethod != SipTransportMethod_Max)
            {
                bIsValid = false;
            }

            return bIsValid;
        }

        protected Boolean IsValidID(UInt32 id)
        {
            Boolean bIsValid = true;

            // Rejects only IDs above ID_Max; the step test never fails with increment 1.
            if (((id < ID_Min) || (id > ID_Max)))
            {
                bIsValid = false;
            }
            else if(((id - ID_Min) % ID_Increment) != 0 && id != ID_Max)
            {
                bIsValid = false;
            }

            return bIsValid;
        }

        protected Boolean IsValidSipAuthenticationEnable(Byte sipauthenticationenable)
        {
            Boolean bIsValid = true;

            // Accepts 0, 1 and 2, and the setter treats 2 as a toggle.
            if (((sipauthenticationenable < SipAuthenticationEnable_Min) || (sipauthenticationenable > SipAuthenticationEnable_Max)))
            {
                bIsValid = false;
            }
            else if(((sipauthenticationenable - SipAuthenticationEnable_Min) % SipAuthenticationEnable_Increment) != 0 && sipauthenticationenable != SipAuthenticationEnable_Max)
            {
                bIsValid = false;
            }

            return bIsValid;
        }

        protected Boolean IsValidFQDN(String fqdn)
        {
            Boolean bIsValid = true;

            // A null FQDN, or one longer than 80 characters, fails; the empty string passes.
            if ((fqdn == null) || (fqdn.Length < FQDN_Min) || (fqdn.Length > FQDN_Max))
            {
                bIsValid = false;
            }

            return bIsValid;
        }

        public Boolean VoipTLSEquals(CVoipTLS other)
        {
            Boolean bIsValid = true;
            
            // The result is whatever CVoipTLS.Equals reports for the argument.
            bIsValid = _VoipTLS.Equals(other);

            return bIsValid;
        }

        public Boolean VoipOutboundProxyEquals(CVoipOutboundProxy other)
        {
            Boolean bIsValid = true;

            // The result is whatever CVoipOutboundProxy.Equals reports for the argument.
            bIsValid = _VoipOutboundProxy.Equals(other);

            return bIsValid;
        }

        public Boolean LocationIDEquals(CLocationID other)
        {
            Boolean bIsValid = true;

            // The result is whatever CLocationID.Equals reports for the argument.
            bIsValid = _LocationID.Equals(other);

            return bIsValid;
        }

        #endregion

        #region ---------- Child Common Methods ----------

        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;
            if (obj == null)
            {
                // VoipTLS is searched before VoipOutboundProxy, and the first non-null result
                // wins. LocationID is not searched as a child.
                obj = _VoipTLS.GetLocalObject(locationid);
            }
            if (obj == null)
            {
                obj = _VoipOutboundProxy.GetLocalObject(locationid);
            }
            return obj;
        }

        protected virtual Boolean SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            Boolean bIsSuccessful = false;
            if (!bIsSuccessful)
            {
                // Uses the same order as GetLocalObjectFromChild and stops at the first child that
                // reports success.
                bIsSuccessful = _VoipTLS.SetLocalObject(locationid, obj);
            }
            if (!bIsSuccessful)
            {
                bIsSuccessful = _VoipOutboundProxy.SetLocalObject(locationid, obj);
            }
            return bIsSuccessful;
        }

        #endregion

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Only the validated scalar setters and the SipAuthenticationEnable toggle call this.
        /// Assigning VoipTLS, VoipOutboundProxy or LocationID raises no event.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
