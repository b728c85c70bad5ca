/*
 * Holds one stack's settings: a password, user name, stack name, time zone, two NTP servers,
 * network-time and daylight-savings flags, a numeric ID, and child LocationID and SMTP objects.
 * Values are kept in a private struct and only change through property setters. Each setter checks
 * its value against static range properties and silently ignores a value that fails. The object
 * turns into a binary payload through GetPayloadData and is rebuilt through SetPayloadData, which
 * must read fields in the same order. GetLocalObject, SetLocalObject, GetValue and SetValue find
 * this object by matching LocationID node paths, then read or write properties by numeric property
 * ID. PropertyChanged fires per property, unless a bulk payload load turns it off through
 * _SendNotification.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    public class CStackSettings : IStackSettings, INotifyPropertyChanged
    {
        /// <summary>
        /// StackSettings structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SStackSettings
        {
            /// <summary>
            /// ID is a value that will uniquely identify an object.
            /// </summary>
            public uint ID;

            /// <summary>
            /// A new struct leaves its string fields null, so the constructor sets every one to
            /// String.Empty before any setter or validator reads them.
            /// </summary>
            public string Password;

            /// <summary>
            /// Use network time
            /// </summary>
            public bool UseNetworkTime;

            public bool UseDaylightSavings;

            /// <summary>
            /// Network Time Protocol Server 1
            /// </summary>
            public string NTP_Server1;

            public string NTP_Server2;

            /// <summary>
            /// Time Zone descriptor string
            /// </summary>
            public string TimeZone;

            /// <summary>
            /// Stack name
            /// </summary>
            public string StackName;

            /// <summary>
            /// User Name goes with password
            /// </summary>
            public string UserName;

        };

        /// <summary>
        /// StackSettings object.
        /// </summary>
        private SStackSettings _StackSettings = new SStackSettings();

        /// <summary>
        /// Location id of the object.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        /// <summary>
        /// SMTP Server Connection Stuff
        /// </summary>
        private CSMTP _SMTP = new CSMTP();

        /// <summary>
        /// Tells wheater or not notificatons should be sent.
        /// </summary>
        private bool _SendNotification = true;

        /// <summary>
        /// Constructor.
        /// </summary>
        public CStackSettings()
        {
            // This direct write matters because some setters refuse an empty string: TimeZone
            // needs at least TimeZone_Min (1) character, so SetDefaultValues' TimeZone = "" is
            // ignored and TimeZone stays as String.Empty from this line.
            _StackSettings.Password = String.Empty;
            _StackSettings.NTP_Server1 = String.Empty;
            _StackSettings.NTP_Server2 = String.Empty;
            _StackSettings.TimeZone = String.Empty;
            _StackSettings.StackName = String.Empty;
            _StackSettings.UserName = String.Empty;


            // Defaults go through the validating setters, so they must come after the string
            // fields are non-null; no handler can be attached yet, so no PropertyChanged is raised
            // here.
            SetDefaultValues();
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~CStackSettings()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CStackSettings(CStackSettings stacksettings)
            : this() // must call constructor or member objects are not intialized.
        {
            // this() has already set defaults; SetValues then copies each value through the
            // setters, so any source value a setter rejects leaves the default in place.
            SetValues(stacksettings);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CStackSettings ( RmrProtocol_V2.CStackSettings obj ) : this ( )
        {
            // Converts from the RmrProtocol_V2 type: the children are built by their own
            // constructors from obj's children, and scalar values pass through the same setters as
            // local assignments.
            LocationID = new CLocationID ( obj.LocationID );
            SMTP = new CSMTP ( obj.SMTP );

            // The ID setter clamps before storing, so an out-of-range ID from obj is stored as the
            // nearest limit.
            ID = obj.ID;
            NTP_Server1 = obj.NTP_Server1;
            NTP_Server2 = obj.NTP_Server2;
            Password = obj.Password;
            StackName = obj.StackName;
            TimeZone = obj.TimeZone;
            UseDaylightSavings = obj.UseDaylightSavings;
            UseNetworkTime = obj.UseNetworkTime;
            UserName = obj.UserName;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CStackSettings(RmrProtocol.CStackSettings obj)
            : this()
        {
            // The RmrProtocol form copies no ID or SMTP, so those keep the values this() gave them
            // (ID 0 and SMTP.SetDefaultValues()).
            LocationID = new CLocationID(obj.LocationID);

            NTP_Server1 = obj.NTP_Server1;
            NTP_Server2 = obj.NTP_Server2;
            Password = obj.Password;
            StackName = obj.StackName;
            TimeZone = obj.TimeZone;
            UseDaylightSavings = obj.UseDaylightSavings;
            UseNetworkTime = obj.UseNetworkTime;
            UserName = obj.UserName;
        }

        //=========================================================================================
        // Parameters
        //=========================================================================================
        #region Parameters

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public uint ID
        {
            get { return _StackSettings.ID; }
            // Clamps into [ID_Min, ID_Max] rather than rejecting, then re-checks with IsValidID
            // before storing and notifying.
            set
            {
                uint id = value;
                // Example: assigning 4294967295 stores 4294967000 (ID_Max), while 12345 is stored
                // unchanged.
                if (id > ID_Max)
                {
                    id = ID_Max;
                }
                if (id < ID_Min)
                {
                    id = ID_Min;
                }

                if (IsValidID(id))
                {
                    _StackSettings.ID = id;
                    // Raised on every accepted assignment, even when the new ID equals the old
                    // one.
                    OnPropertyChanged("ID");
                }
            }
        }

        //-------------------------------------------------------------------------------------

        public string Password
        {
            get { return _StackSettings.Password; }
            // A null password or one longer than Password_Max (50) characters is dropped without
            // an exception or notification, and the old value stays.
            set
            {
                string password = value;

                if (IsValidPassword(password))
                {
                    _StackSettings.Password = password;
                    OnPropertyChanged("Password");
                }
            }
        }


        /// <summary>
        /// Use network time
        /// </summary>
        public bool UseNetworkTime
        {
            get { return _StackSettings.UseNetworkTime; }
            // IsValidUseNetworkTime returns true for both values, so each assignment is stored and
            // raises PropertyChanged.
            set
            {
                bool usenetworktime = value;

                if (IsValidUseNetworkTime(usenetworktime))
                {
                    _StackSettings.UseNetworkTime = usenetworktime;
                    OnPropertyChanged("UseNetworkTime");
                }
            }
        }


        public bool UseDaylightSavings
        {
            get { return _StackSettings.UseDaylightSavings; }
            set
            {
                bool usedaylightsavings = value;

                // As with UseNetworkTime, the validator accepts both values, so this branch is
                // taken on each assignment.
                if (IsValidUseDaylightSavings(usedaylightsavings))
                {
                    _StackSettings.UseDaylightSavings = usedaylightsavings;
                    OnPropertyChanged("UseDaylightSavings");
                }
            }
        }


        /// <summary>
        /// Network Time Protocol Server 1
        /// </summary>
        public string NTP_Server1
        {
            get { return _StackSettings.NTP_Server1; }
            set
            {
                string ntp_server1 = value;

                // Accepts 0 to 128 characters (NTP_Server1_Min/Max); a longer or null string is
                // ignored.
                if (IsValidNTP_Server1(ntp_server1))
                {
                    _StackSettings.NTP_Server1 = ntp_server1;
                    OnPropertyChanged("NTP_Server1");
                }
            }
        }

        //-------------------------------------------------------------------------------------

        public string NTP_Server2
        {
            get { return _StackSettings.NTP_Server2; }
            set
            {
                string ntp_server2 = value;

                // Same 0–128 character rule as NTP_Server1, through its own limits
                // NTP_Server2_Min/Max.
                if (IsValidNTP_Server2(ntp_server2))
                {
                    _StackSettings.NTP_Server2 = ntp_server2;
                    OnPropertyChanged("NTP_Server2");
                }
            }
        }

        //-------------------------------------------------------------------------------------

        /// <summary>
        /// Time Zone descriptor string
        /// </summary>
        public string TimeZone
        {
            get { return _StackSettings.TimeZone; }
            set
            {
                string timezone = value;

                // TimeZone_Min is 1, so an empty string is rejected here: assigning "" leaves the
                // previous time zone in place.
                if (IsValidTimeZone(timezone))
                {
                    _StackSettings.TimeZone = timezone;
                    OnPropertyChanged("TimeZone");
                }
            }
        }

        //-------------------------------------------------------------------------------------

        /// <summary>
        /// Stack name
        /// </summary>
        public string StackName
        {
            get { return _StackSettings.StackName; }
            set
            {
                string stackname = value;

                // StackName allows at most 24 characters; for example, a 25-character name is
                // ignored and the old name is kept.
                if (IsValidStackName(stackname))
                {
                    _StackSettings.StackName = stackname;
                    OnPropertyChanged("StackName");
                }
            }
        }

        //-------------------------------------------------------------------------------------

        /// <summary>
        /// User Name goes with password
        /// </summary>
        public string UserName
        {
            get { return _StackSettings.UserName; }
            set
            {
                string username = value;

                // Allows 0 to 50 characters; null or longer values are ignored.
                if (IsValidUserName(username))
                {
                    _StackSettings.UserName = username;
                    OnPropertyChanged("UserName");
                }
            }
        }


        #endregion

        //=========================================================================================
        // Object References
        //=========================================================================================
        #region Object References

        /// <summary>
        /// Location id of the object.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            // Replaces the reference with no validation and no PropertyChanged, and the previous
            // instance is dropped, not updated.
            set { _LocationID = value; }
        }

        //-------------------------------------------------------------------------------------

        /// <summary>
        /// SMTP Server Connection Stuff
        /// </summary>
        public CSMTP SMTP
        {
            get { return _SMTP; }
            // Same as LocationID: a plain reference swap with no validation and no notification.
            set { _SMTP = value; }
        }



        #endregion

        //==============================================================================
        // Range, Precision, Footprint,  Etc
        //==============================================================================
        #region Range, Precision, Footprint, Etc

        public static uint ID_Max { get { return 4294967000; } }

        /// <summary>
        /// ID_Min and ID_Max are the clamp limits in the ID setter and the range test in IsValidID.
        /// </summary>
        public static uint ID_Min { get { return 0; } }

        public static uint ID_Default { get { return 0; } }

        /// <summary>
        /// IsValidID takes (id - ID_Min) modulo this value, so with 1 no in-range ID is rejected by
        /// the step test.
        /// </summary>
        public static uint ID_Increment { get { return 1; } }

        public static byte ID_Precision { get { return 1; } }

        public static bool ID_ReadOnly { get { return false; } }

        public static uint ID_ArrayCount { get { return 0; } }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }

        /// <summary>
        /// Each *_PropertyID value is also written as a literal case label in GetValue and
        /// SetValue, so a change here must be made in both switches.
        /// </summary>
        public static uint ID_PropertyID { get { return 154; } }

        //-------------------------------------------------------------------------------------

        public static uint Password_Max { get { return 50; } }

        /// <summary>
        /// For string properties, Min and Max are limits on string.Length in UTF-16 characters,
        /// checked by the matching IsValid* method.
        /// </summary>
        public static uint Password_Min { get { return 0; } }

        public static uint Password_Default { get { return 1; } }

        public static uint Password_Increment { get { return 1; } }

        public static byte Password_Precision { get { return 1; } }

        public static bool Password_ReadOnly { get { return false; } }

        public static uint Password_ArrayCount { get { return 0; } }

        public static string Password_Description { get { return "Name is the user defined name that will be given to an object."; } }

        /// <summary>
        /// Matches case 65799 in GetValue and SetValue.
        /// </summary>
        public static uint Password_PropertyID { get { return 65799; } }

        //-------------------------------------------------------------------------------------

        public static bool UseNetworkTime_Max { get { return true; } }

        public static bool UseNetworkTime_Min { get { return false; } }

        public static bool UseNetworkTime_Default { get { return true; } }

        public static bool UseNetworkTime_Increment { get { return true; } }

        public static byte UseNetworkTime_Precision { get { return 1; } }

        public static bool UseNetworkTime_ReadOnly { get { return false; } }

        public static uint UseNetworkTime_ArrayCount { get { return 0; } }

        /// <summary>
        /// Use network time
        /// </summary>
        public static string UseNetworkTime_Description { get { return "Use network time"; } }

        /// <summary>
        /// Matches case 65800 in the GetValue and SetValue switches.
        /// </summary>
        public static uint UseNetworkTime_PropertyID { get { return 65800; } }

        //-------------------------------------------------------------------------------------

        public static bool UseDaylightSavings_Max { get { return true; } }

        public static bool UseDaylightSavings_Min { get { return false; } }

        public static bool UseDaylightSavings_Default { get { return true; } }

        public static bool UseDaylightSavings_Increment { get { return true; } }

        public static byte UseDaylightSavings_Precision { get { return 1; } }

        public static bool UseDaylightSavings_ReadOnly { get { return false; } }

        public static uint UseDaylightSavings_ArrayCount { get { return 0; } }

        public static string UseDaylightSavings_Description { get { return "Name is the user defined name that will be given to an object."; } }

        /// <summary>
        /// Matches case 65801 in the GetValue and SetValue switches.
        /// </summary>
        public static uint UseDaylightSavings_PropertyID { get { return 65801; } }

        //-------------------------------------------------------------------------------------

        public static uint NTP_Server1_Max { get { return 128; } }

        public static uint NTP_Server1_Min { get { return 0; } }

        public static uint NTP_Server1_Default { get { return 1; } }

        public static uint NTP_Server1_Increment { get { return 1; } }

        public static byte NTP_Server1_Precision { get { return 1; } }

        public static bool NTP_Server1_ReadOnly { get { return false; } }

        public static uint NTP_Server1_ArrayCount { get { return 0; } }

        /// <summary>
        /// Network Time Protocol Server 1
        /// </summary>
        public static string NTP_Server1_Description { get { return "Network Time Protocol Server 1"; } }

        /// <summary>
        /// Matches case 65802 in the GetValue and SetValue switches.
        /// </summary>
        public static uint NTP_Server1_PropertyID { get { return 65802; } }

        //-------------------------------------------------------------------------------------

        public static uint NTP_Server2_Max { get { return 128; } }

        public static uint NTP_Server2_Min { get { return 0; } }

        public static uint NTP_Server2_Default { get { return 0; } }

        public static uint NTP_Server2_Increment { get { return 1; } }

        public static byte NTP_Server2_Precision { get { return 1; } }

        public static bool NTP_Server2_ReadOnly { get { return false; } }

        public static uint NTP_Server2_ArrayCount { get { return 0; } }

        public static string NTP_Server2_Description { get { return "Network Time Protocol Server 1"; } }

        /// <summary>
        /// Matches case 65803 in the GetValue and SetValue switches.
        /// </summary>
        public static uint NTP_Server2_PropertyID { get { return 65803; } }

        //-------------------------------------------------------------------------------------

        public static uint TimeZone_Max { get { return 4096; } }

        /// <summary>
        /// The minimum of 1 character is why IsValidTimeZone rejects an empty string, unlike the
        /// other string properties.
        /// </summary>
        public static uint TimeZone_Min { get { return 1; } }

        public static uint TimeZone_Default { get { return 1; } }

        public static uint TimeZone_Increment { get { return 1; } }

        public static byte TimeZone_Precision { get { return 1; } }

        public static bool TimeZone_ReadOnly { get { return false; } }

        public static uint TimeZone_ArrayCount { get { return 0; } }

        /// <summary>
        /// Time Zone descriptor string
        /// </summary>
        public static string TimeZone_Description { get { return "Time Zone descriptor string"; } }

        /// <summary>
        /// Matches case 65804 in the GetValue and SetValue switches.
        /// </summary>
        public static uint TimeZone_PropertyID { get { return 65804; } }

        //-------------------------------------------------------------------------------------

        public static uint StackName_Max { get { return 24; } }

        /// <summary>
        /// Together with StackName_Max (24), this gives the length range IsValidStackName checks.
        /// </summary>
        public static uint StackName_Min { get { return 0; } }

        public static uint StackName_Default { get { return 1; } }

        public static uint StackName_Increment { get { return 1; } }

        public static byte StackName_Precision { get { return 1; } }

        public static bool StackName_ReadOnly { get { return false; } }

        public static uint StackName_ArrayCount { get { return 0; } }

        /// <summary>
        /// Stack name
        /// </summary>
        public static string StackName_Description { get { return "Stack name"; } }

        /// <summary>
        /// Matches case 65840 in the GetValue and SetValue switches.
        /// </summary>
        public static uint StackName_PropertyID { get { return 65840; } }

        //-------------------------------------------------------------------------------------

        public static uint UserName_Max { get { return 50; } }

        public static uint UserName_Min { get { return 0; } }

        public static uint UserName_Default { get { return 0; } }

        public static uint UserName_Increment { get { return 0; } }

        public static byte UserName_Precision { get { return 1; } }

        public static bool UserName_ReadOnly { get { return false; } }

        public static uint UserName_ArrayCount { get { return 0; } }

        /// <summary>
        /// User Name goes with password
        /// </summary>
        public static string UserName_Description { get { return "User Name goes with password"; } }

        /// <summary>
        /// Matches case 65857 in the GetValue and SetValue switches.
        /// </summary>
        public static uint UserName_PropertyID { get { return 65857; } }

        #endregion

        //=========================================================================================
        // Methods
        //=========================================================================================
        #region Methods

        public virtual void SetDefaultValues()
        {
            // Each value goes through its setter, so validation and PropertyChanged apply;
            // TimeZone = "" fails IsValidTimeZone, so calling this on a filled object keeps its
            // current time zone.
            ID = 0;
            Password = "";
            UseNetworkTime = true;
            UseDaylightSavings = true;
            NTP_Server1 = "";
            NTP_Server2 = "";
            TimeZone = "";
            StackName = "";
            UserName = "";


            // The children are reset in place; the same LocationID and SMTP instances stay
            // attached.
            LocationID.SetDefaultValues();
            SMTP.SetDefaultValues();
        }

        /// <summary>
        /// Copies every property from stacksettings through the setters, so values the setters
        /// reject keep this object's current values.
        /// </summary>
        public void SetValues(CStackSettings stacksettings)
        {
            ID = stacksettings.ID;
            Password = stacksettings.Password;
            UseNetworkTime = stacksettings.UseNetworkTime;
            UseDaylightSavings = stacksettings.UseDaylightSavings;
            NTP_Server1 = stacksettings.NTP_Server1;
            NTP_Server2 = stacksettings.NTP_Server2;
            TimeZone = stacksettings.TimeZone;
            StackName = stacksettings.StackName;
            UserName = stacksettings.UserName;

            // New instances are built from the source's children, so afterwards the two objects
            // hold different LocationID and SMTP references.
            LocationID = new CLocationID(stacksettings.LocationID);
            SMTP = new CSMTP(stacksettings.SMTP);
        }

        public override bool Equals(object other)
        {
            // Value equality: string fields use ==, which compares contents, and the two children
            // are compared through their own Equals; a non-CStackSettings argument, null included,
            // gives false.
            return other is CStackSettings &&
                            _StackSettings.ID == ((CStackSettings)other)._StackSettings.ID &&
                            _StackSettings.Password == ((CStackSettings)other)._StackSettings.Password &&
                            _StackSettings.UseNetworkTime == ((CStackSettings)other)._StackSettings.UseNetworkTime &&
                            _StackSettings.UseDaylightSavings == ((CStackSettings)other)._StackSettings.UseDaylightSavings &&
                            _StackSettings.NTP_Server1 == ((CStackSettings)other)._StackSettings.NTP_Server1 &&
                            _StackSettings.NTP_Server2 == ((CStackSettings)other)._StackSettings.NTP_Server2 &&
                            _StackSettings.TimeZone == ((CStackSettings)other)._StackSettings.TimeZone &&
                            _StackSettings.StackName == ((CStackSettings)other)._StackSettings.StackName &&
                            _StackSettings.UserName == ((CStackSettings)other)._StackSettings.UserName &&

                            _LocationID.Equals(((CStackSettings)other)._LocationID) &&
                            _SMTP.Equals(((CStackSettings)other)._SMTP);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return
                        IsValidID(ID) ||
                        IsValidPassword(Password) ||
                        IsValidUseNetworkTime(UseNetworkTime) ||
                        IsValidUseDaylightSavings(UseDaylightSavings) ||
                        IsValidNTP_Server1(NTP_Server1) ||
                        IsValidNTP_Server2(NTP_Server2) ||
                        IsValidTimeZone(TimeZone) ||
                        IsValidStackName(StackName) ||
                        IsValidUserName(UserName);
        }

        /// <summary>
        /// Writes the wire layout: 4-byte ID, password sub-payload, two one-byte flags, then
        /// sub-payloads for NTP_Server1, NTP_Server2, TimeZone, StackName, UserName, LocationID and
        /// SMTP; SetPayloadData reads them back in this order.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool ret_val = true;

            // Sets payload as an out value before the try, so the caller gets a payload tagged
            // with the StackSettings type even when the method returns false.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.StackSettings, 3);

            try
            {
                // Each string is wrapped in its own sub-payload, and its header length is used
                // below both to size the buffer and to step the offset.
                C1Packet.SPayload password_obj = C1Packet.CreateStringPayload(_StackSettings.Password, 0);
                C1Packet.SPayload ntp_server1_obj = C1Packet.CreateStringPayload(_StackSettings.NTP_Server1, 0);
                C1Packet.SPayload ntp_server2_obj = C1Packet.CreateStringPayload(_StackSettings.NTP_Server2, 0);
                C1Packet.SPayload timezone_obj = C1Packet.CreateStringPayload(_StackSettings.TimeZone, 0);
                C1Packet.SPayload stackname_obj = C1Packet.CreateStringPayload(_StackSettings.StackName, 0);
                C1Packet.SPayload username_obj = C1Packet.CreateStringPayload(_StackSettings.UserName, 0);

                C1Packet.SPayload locationid_payload;
                // The child objects are serialized first so their lengths are known before the
                // buffer is allocated.
                _LocationID.GetPayloadData(out locationid_payload);

                C1Packet.SPayload smtp_payload;
                _SMTP.GetPayloadData(out smtp_payload);

                UInt32 offset = 0;
                // The total is 4 for the ID, plus 1 for each bool, plus each sub-payload's
                // PayloadLength; for example, seven sub-payloads of 10 bytes each give 4 + 2 + 70
                // = 76 bytes.
                UInt32 data_size = 4 + password_obj.Header.PayloadLength +
                    sizeof(bool) + sizeof(bool) +
                    ntp_server1_obj.Header.PayloadLength +
                    ntp_server2_obj.Header.PayloadLength +
                    timezone_obj.Header.PayloadLength +
                    stackname_obj.Header.PayloadLength +
                    username_obj.Header.PayloadLength +
                    locationid_payload.Header.PayloadLength +
                    smtp_payload.Header.PayloadLength;
                    

                // The buffer is sized exactly, so each copy must write no more than its header's
                // PayloadLength or CopyTo throws and the method returns false.
                payload.Payload = new byte[data_size];

                // BitConverter writes the uint in host byte order; on a little-endian machine ID 7
                // becomes the bytes 07 00 00 00.
                BitConverter.GetBytes(_StackSettings.ID).CopyTo(payload.Payload, offset);
                offset += 4;
                // The offset moves by Header.PayloadLength, not by the length of the copied array,
                // so the two must agree for later fields to land where SetPayloadData expects
                // them.
                C1Packet.PayloadToByteArray(password_obj).CopyTo(payload.Payload, offset);
                offset += password_obj.Header.PayloadLength;
                // sizeof(bool) is 1 in C#, and BitConverter.GetBytes(bool) gives one byte, 1 for
                // true and 0 for false.
                BitConverter.GetBytes(_StackSettings.UseNetworkTime).CopyTo(payload.Payload, offset);
                offset += sizeof(bool);
                BitConverter.GetBytes(_StackSettings.UseDaylightSavings).CopyTo(payload.Payload, offset);
                offset += sizeof(bool);
                C1Packet.PayloadToByteArray(ntp_server1_obj).CopyTo(payload.Payload, offset);
                offset += ntp_server1_obj.Header.PayloadLength;
                C1Packet.PayloadToByteArray(ntp_server2_obj).CopyTo(payload.Payload, offset);
                offset += ntp_server2_obj.Header.PayloadLength;
                C1Packet.PayloadToByteArray(timezone_obj).CopyTo(payload.Payload, offset);
                offset += timezone_obj.Header.PayloadLength;
                C1Packet.PayloadToByteArray(stackname_obj).CopyTo(payload.Payload, offset);
                offset += stackname_obj.Header.PayloadLength;
                C1Packet.PayloadToByteArray(username_obj).CopyTo(payload.Payload, offset);
                offset += username_obj.Header.PayloadLength;
                C1Packet.PayloadToByteArray(locationid_payload).CopyTo(payload.Payload, offset);
                offset += locationid_payload.Header.PayloadLength;
                C1Packet.PayloadToByteArray(smtp_payload).CopyTo(payload.Payload, offset);
                offset += smtp_payload.Header.PayloadLength;

                // The header length is set only once the body is fully written.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception in building or copying gives false; payload then holds the header
                // from InitPayload and a body that may be null or only partly written.
                ret_val = false;
            }

            return ret_val;
        }

        /// <summary>
        /// Reads fields in the order GetPayloadData writes them; isCopy keeps this object's ID and
        /// LocationID, and sendNotifications false swaps per-property events for a single
        /// "StackSettings" event at the end.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool ret_val = true;

            // A payload of any other type is refused before any field changes.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.StackSettings)
            {
                try
                {
                    // Turns off OnPropertyChanged for the whole load; both the success path and
                    // the catch turn it back on.
                    if (!sendNotifications)
                        _SendNotification = false;

                    UInt32 offset = 0;
                    // Even when the ID is kept, the offset below still moves past its 4 bytes so
                    // later fields stay aligned.
                    if (!isCopy)
                    {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)offset);
                    }
                    offset += 4;

                    // ByteArrayToPayload takes the offset by ref; the flag reads that follow use
                    // that offset directly, so it must come back pointing past the password
                    // sub-payload.
                    C1Packet.SPayload password_obj = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    // The bytes are decoded as UTF-8 and then go through the Password setter, so a
                    // string over 50 characters is dropped and the old password kept.
                    Password = Encoding.UTF8.GetString(password_obj.Payload);
                    // BitConverter.ToBoolean returns true for any nonzero byte, so 0x02 is read as
                    // true.
                    UseNetworkTime = BitConverter.ToBoolean(payload.Payload, (int)offset);
                    offset += sizeof(bool);
                    UseDaylightSavings = BitConverter.ToBoolean(payload.Payload, (int)offset);
                    offset += sizeof(bool);

                    C1Packet.SPayload ntp_server1_obj = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    NTP_Server1 = Encoding.UTF8.GetString(ntp_server1_obj.Payload);
                    C1Packet.SPayload ntp_server2_obj = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    NTP_Server2 = Encoding.UTF8.GetString(ntp_server2_obj.Payload);
                    C1Packet.SPayload timezone_obj = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    TimeZone = Encoding.UTF8.GetString(timezone_obj.Payload);
                    C1Packet.SPayload stackname_obj = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    StackName = Encoding.UTF8.GetString(stackname_obj.Payload);
                    C1Packet.SPayload username_obj = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    UserName = Encoding.UTF8.GetString(username_obj.Payload);
                    C1Packet.SPayload locationid_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    // On a copy the LocationID sub-payload is still parsed so the offset moves
                    // past it, but it is not applied.
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationid_payload, isCopy, sendNotifications);
                    }
                    C1Packet.SPayload smtp_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    // Unlike ID and LocationID, SMTP is applied even when isCopy is true, and
                    // isCopy and sendNotifications are passed down.
                    SMTP.SetPayloadData(smtp_payload, isCopy, sendNotifications);

                    // One aggregate notification stands for all the per-property events suppressed
                    // during the load.
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("StackSettings");
                    }
                }
                catch
                {
                    // Fields assigned before the exception keep their new values; the flag is
                    // restored but no "StackSettings" event is raised.
                    if (!sendNotifications)
                        _SendNotification = true;
                    ret_val = false;
                }
            }
            else
            {
                // Wrong payload type: returns false and changes nothing.
                ret_val = false;
            }
            return ret_val;
        }

        /// <summary>
        /// Builds this object's location path by appending a node for itself to the parent's nodes;
        /// for example, 2 parent nodes give a LocationID with Count 3, ending in this node. With
        /// addNode false it does nothing.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                CIDNode node = new CIDNode();

                // The ID is read now; a later change to ID does not update this node.
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.StackSettings;

                // A new array is built, so the caller's nodes array is left as it was.
                CIDNode[] modified_nodes = new CIDNode[nodes.Length + 1];
                int count = 0;
                foreach (CIDNode current_node in nodes)
                {
                    modified_nodes[count] = current_node;
                    ++count;
                }
                modified_nodes[modified_nodes.Length - 1] = node;

                // Replaces the LocationID fields on the existing instance rather than assigning a
                // new CLocationID.
                LocationID.VersionNumber = 1;
                LocationID.Count = (Byte)modified_nodes.Length;
                LocationID.IDNode = modified_nodes;

                C1Packet.SPayload node_payload_pkt;
                // The LocationID is serialized only to measure it, so TotalSize records the
                // payload length for the new node list.
                LocationID.GetPayloadData(out node_payload_pkt);

                LocationID.TotalSize = node_payload_pkt.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Returns this object when locationid equals its own path, asks a child when locationid is
        /// longer and starts with its path, and returns null otherwise. With own path [A,B]: [A,B]
        /// gives this, [A,B,C] gives the child lookup, and [A] or [A,X] give null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object obj = null;
            CLocationID locid = LocationID;
            // A requested path shorter than this object's own path cannot point at it or at
            // anything below it.
            if (!(locid.Count > locationid.Count))
            {
                // has to check at our level first
                bool found = true;
                for (UInt16 i = 0; i < locid.Count; ++i)
                {
                    if (!locid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    // The requested path goes deeper than this object, so GetLocalObjectFromChild
                    // resolves it; in this class that returns null.
                    if (locationid.Count > locid.Count)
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

        /// <summary>
        /// Uses the same path matching as GetLocalObject; on an exact match the values of a
        /// CStackSettings obj are copied in through SetValues.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool ret_val = false;
            CLocationID locid = LocationID;
            if (!(locid.Count > locationid.Count))
            {
                // has to check at our level first
                bool found = true;
                for (UInt16 i = 0; i < locid.Count; ++i)
                {
                    if (!locid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    if (locationid.Count > locid.Count)
                    {
                        ret_val = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // Any other object type at the exact path is not applied, and the method
                        // returns false.
                        if (obj is CStackSettings)
                        {
                            SetValues((CStackSettings)obj);
                            ret_val = true;
                        }
                    }
                }
            }
            return ret_val;
        }

        /// <summary>
        /// Resolves the path, then returns the property named by propertyid, boxed; an unknown
        /// property ID or a path that does not match gives null.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object obj = null;
            object local_obj = GetLocalObject(locationid);
            if (local_obj != null)
            {
                if (local_obj is CStackSettings)
                {
                    // The case labels are the *_PropertyID values written as literals.
                    switch (propertyid)
                    {
                        case 154:
                            obj = ID;
                            break;
                        case 65799:
                            obj = Password;
                            break;
                        case 65800:
                            obj = UseNetworkTime;
                            break;
                        case 65801:
                            obj = UseDaylightSavings;
                            break;
                        case 65802:
                            obj = NTP_Server1;
                            break;
                        case 65803:
                            obj = NTP_Server2;
                            break;
                        case 65804:
                            obj = TimeZone;
                            break;
                        case 65840:
                            obj = StackName;
                            break;
                        case 65857:
                            obj = UserName;
                            break;
                    }
                }
                else
                {

                }
            }
            return obj;
        }

        /// <summary>
        /// Writes by property ID through the validating setters; Convert throws on values it cannot
        /// convert, for example a negative number for ID or "yes" for a bool.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool ret_val = false;
            object local_obj = GetLocalObject(locationid);
            if (local_obj != null)
            {
                if (local_obj is CStackSettings)
                {
                    switch (propertyid)
                    {
                        case 154:
                            ID = Convert.ToUInt32(value);
                            break;
                        case 65799:
                            Password = Convert.ToString(value);
                            break;
                        case 65800:
                            UseNetworkTime = Convert.ToBoolean(value);
                            break;
                        case 65801:
                            UseDaylightSavings = Convert.ToBoolean(value);
                            break;
                        case 65802:
                            NTP_Server1 = Convert.ToString(value);
                            break;
                        case 65803:
                            NTP_Server2 = Convert.ToString(value);
                            break;
                        case 65804:
                            TimeZone = Convert.ToString(value);
                            break;
                        case 65840:
                            StackName = Convert.ToString(value);
                            break;
                        case 65857:
                            UserName = Convert.ToString(value);
                            break;
                    }
                    // True is set after the switch, so an unknown property ID, or a value the
                    // setter silently rejects, still returns true.
                    ret_val = true;
                }
                else
                {

                }
            }
            return ret_val;
        }

        #endregion

        #region Validations

        /// <summary>
        /// Rejects values outside [ID_Min, ID_Max]; the step test only rejects a value that is off
        /// the ID_Increment grid and not equal to ID_Max.
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool ret_val = true;
            if (id < ID_Min || id > ID_Max)
            {
                ret_val = false;
            }
            else if (((id - ID_Min) % ID_Increment) != 0 && !(id == ID_Max))
            {
                ret_val = false;
            }
            return ret_val;
        }


        /// <summary>
        /// Length counts UTF-16 characters, not UTF-8 bytes, so a 50-character password may take
        /// more than 50 bytes on the wire.
        /// </summary>
        protected bool IsValidPassword(string password)
        {
            bool ret_val = true;
            if (password == null || password.Length < Password_Min || password.Length > Password_Max)
            {
                ret_val = false;
            }
            return ret_val;
        }

        /// <summary>
        /// Both bool values are in range, so this always returns true; the flag setters keep the
        /// check only for symmetry with the others.
        /// </summary>
        protected bool IsValidUseNetworkTime(bool usenetworktime)
        {
            bool ret_val = true;

            return ret_val;
        }

        protected bool IsValidUseDaylightSavings(bool usedaylightsavings)
        {
            bool ret_val = true;

            return ret_val;
        }

        protected bool IsValidNTP_Server1(string ntp_server1)
        {
            bool ret_val = true;
            if (ntp_server1 == null || ntp_server1.Length < NTP_Server1_Min || ntp_server1.Length > NTP_Server1_Max)
            {
                ret_val = false;
            }
            return ret_val;
        }

        protected bool IsValidNTP_Server2(string ntp_server2)
        {
            bool ret_val = true;
            if (ntp_server2 == null || ntp_server2.Length < NTP_Server2_Min || ntp_server2.Length > NTP_Server2_Max)
            {
                ret_val = false;
            }
            return ret_val;
        }

        protected bool IsValidTimeZone(string timezone)
        {
            bool ret_val = true;
            // Unlike the other string checks, this one rejects the empty string, because
            // TimeZone_Min is 1.
            if (timezone == null || timezone.Length < TimeZone_Min || timezone.Length > TimeZone_Max)
            {
                ret_val = false;
            }
            return ret_val;
        }

        protected bool IsValidStackName(string stackname)
        {
            bool ret_val = true;
            if (stackname == null || stackname.Length < StackName_Min || stackname.Length > StackName_Max)
            {
                ret_val = false;
            }
            return ret_val;
        }

        protected bool IsValidUserName(string username)
        {
            bool ret_val = true;
            if (username == null || username.Length < UserName_Min || username.Length > UserName_Max)
            {
                ret_val = false;
            }
            return ret_val;
        }

        /// <summary>
        /// Delegates to CLocationID.Equals; the initial true is overwritten before the return.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool ret_val = true;
            ret_val = _LocationID.Equals(other);
            return ret_val;
        }

        /// <summary>
        /// Delegates to CSMTP.Equals.
        /// </summary>
        public bool SMTPEquals(CSMTP other)
        {
            bool ret_val = true;
            ret_val = _SMTP.Equals(other);
            return ret_val;
        }

        #endregion

        #region Privates

        /// <summary>
        /// Returns null here, so deeper paths resolve to nothing unless a derived class overrides
        /// this.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object obj = null;

            return obj;
        }

        /// <summary>
        /// Returns false here, so writes to deeper paths fail unless a derived class overrides
        /// this.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool ret_val = false;

            return ret_val;
        }

        #endregion

        #region Events / Delegates

        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string name)
        {
            // No event is raised while SetPayloadData has suppressed notifications, or when no
            // handler is attached.
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }

}
