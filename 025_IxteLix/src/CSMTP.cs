using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using static RmrProtocol.C1Packet;


namespace IxteLix
{
    /// <summary>
    /// Settings for error e-mail notification. Each value is range-checked on assignment, and the
    /// whole object packs into, or unpacks from, a single protocol payload of type 107.
    /// </summary>
    public class CSMTP : ISMTP, INotifyPropertyChanged
    {

        #region Fields
      [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
      private struct SSMTP
      {
          public string EmailGroup;
          public string EmailRoute;
          public bool UseSMTP;
      };

      private SSMTP _SMTP = new SSMTP();
      /// <summary>
      /// Cleared only while SetPayloadData sets several fields at once, so that a single combined
      /// change is raised instead.
      /// </summary>
      private bool _SendNotification = true;

        #endregion

        #region Constructor / Destructor
      /// <summary>
      /// SMTP V2 to V3 conversion constructor
      /// </summary>
      /// <param name="obj">SMTP V2</param>
      public CSMTP(RmrProtocol_V2.CSMTP obj) : this()
      {
          // this() has already applied the defaults. A V2 value the setters reject, such as null
          // or longer than 64 characters, leaves the default in place.
          EmailGroup = obj.EmailGroup;
          EmailRoute = obj.EmailRoute;
          UseSMTP = obj.UseSMTP;
      }

      /// <summary>
        /// SMTP constructor
        /// </summary>
        public CSMTP()
        {
            // The struct's string fields start as null. Setting them directly here means the
            // getters return empty strings even if an override of SetDefaultValues leaves them
            // unset.
            _SMTP.EmailGroup = string.Empty;
            _SMTP.EmailRoute = string.Empty;
            // SetDefaultValues is virtual, so an override runs here before any derived constructor
            // body has executed.
            SetDefaultValues();
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="smtp">SMTP to copy</param>
        public CSMTP(CSMTP smtp)
            : this()
        {
            // Copies through the public setters, so each copied value raises PropertyChanged if a
            // listener is attached.
            SetValues(smtp);
        }

        /// <summary>
        /// SMTP Destructor
        /// </summary>
        ~CSMTP()
        {
        }

        #endregion

        #region Properties
        /// <summary>
        /// the email group
        /// </summary>
        public string EmailGroup
        {
            get { return _SMTP.EmailGroup; }
            // The setter silently drops an invalid value, so the old value stays and no event is
            // raised. A valid value raises the event even when it equals the current one.
            set { string group = value; if (IsValidEmailGroup(group)){ _SMTP.EmailGroup = group; OnPropertyChanged("EmailGroup"); } }
        }

        /// <summary>
        /// the email route
        /// </summary>
        public string EmailRoute
        {
            get { return _SMTP.EmailRoute; }
            // Same rule as EmailGroup: null or more than 64 characters is ignored.
            set { string route = value; if (IsValidEmailRoute(route)) { _SMTP.EmailRoute = route; OnPropertyChanged("EmailRoute"); } }
        }

        /// <summary>
        /// use SMTP or not
        /// </summary>
        public bool UseSMTP
        {
            get { return _SMTP.UseSMTP; }
            set { bool useSmtp = value; if (IsValidUseSMTP(useSmtp)) { _SMTP.UseSMTP = useSmtp; OnPropertyChanged("UseSMTP"); } }
        }
        #endregion

        #region Meta Properties
        /// <summary>
        /// Getter for the defined maximum value of the property
        /// </summary>
        public static uint EmailGroup_Max { get { return 64; } }

        /// <summary>
        /// Getter for the defined minimum value of the property
        /// </summary>
        public static uint EmailGroup_Min { get { return 0; } }

        /// <summary>
        /// Getter for the defined default value of the property
        /// </summary>
        public static uint EmailGroup_Default { get { return 0; } }

        /// <summary>
        /// Getter for the defined increment/decrement value of the property
        /// </summary>
        public static uint EmailGroup_Increment { get { return 1; } }

        /// <summary>
        /// Getter for the defined precision value of the property
        /// </summary>
        public static byte EmailGroup_Precision { get { return 1; } }

        /// <summary>
        /// Getter for the defined read only state of the property
        /// </summary>
        public static bool EmailGroup_ReadOnly { get { return false; } }

        /// <summary>
        /// Getter for the defined allocated array count of the property
        /// </summary>
        public static uint EmailGroup_ArrayCount { get { return 0; } }

        /// <summary>
        /// Getter for the defined description of the property
        /// </summary>
        public static string EmailGroup_Description { get { return "Email of the person to receive error emails"; } }

        /// <summary>
        /// Getter for the defined protocol ID of the property
        /// </summary>
        public static uint EmailGroup_PropertyID { get { return 0x1013D; } }

        /// <summary>
        /// Getter for the defined maximum value of the property
        /// </summary>
        public static uint EmailRoute_Max { get { return 64; } }

        /// <summary>
        /// Getter for the defined minimum value of the property
        /// </summary>
        public static uint EmailRoute_Min { get { return 0; } }

        /// <summary>
        /// Getter for the defined default value of the property
        /// </summary>
        public static uint EmailRoute_Default { get { return 0; } }

        /// <summary>
        /// Getter for the defined increment/decrement value of the property
        /// </summary>
        public static uint EmailRoute_Increment { get { return 1; } }

        /// <summary>
        /// Getter for the defined precision value of the property
        /// </summary>
        public static byte EmailRoute_Precision { get { return 1; } }

        /// <summary>
        /// Getter for the defined read only state of the property
        /// </summary>
        public static bool EmailRoute_ReadOnly { get { return false; } }

        /// <summary>
        /// Getter for the defined allocated array count of the property
        /// </summary>
        public static uint EmailRoute_ArrayCount { get { return 0; } }

        /// <summary>
        /// Getter for the defined description of the property
        /// </summary>
        public static string EmailRoute_Description { get { return "Email for routing error emails"; } }

        /// <summary>
        /// Getter for the defined protocol ID of the property
        /// </summary>
        public static uint EmailRoute_PropertyID { get { return 0x1013E; } }

        /// <summary>
        /// Getter for the defined maximum value of the property
        /// </summary>
        public static bool UseSMTP_Max { get { return true; } }

        /// <summary>
        /// Getter for the defined minimum value of the property
        /// </summary>
        public static bool UseSMTP_Min { get { return false; } }

        /// <summary>
        /// Getter for the defined default value of the property
        /// </summary>
        public static bool UseSMTP_Default { get { return false; } }

        /// <summary>
        /// Getter for the defined increment/decrement value of the property
        /// </summary>
        public static bool UseSMTP_Increment { get { return true; } }

        /// <summary>
        /// Getter for the defined precision value of the property
        /// </summary>
        public static byte UseSMTP_Precision { get { return 1; } }

        /// <summary>
        /// Getter for the defined read only state of the property
        /// </summary>
        public static bool UseSMTP_ReadOnly { get { return false; } }

        /// <summary>
        /// Getter for the defined allocated array count of the property
        /// </summary>
        public static uint UseSMTP_ArrayCount { get { return 0; } }

        /// <summary>
        /// Getter for the defined description of the property
        /// </summary>
        public static string UseSMTP_Description { get { return "Use SMTP or not"; } }

        /// <summary>
        /// Getter for the defined protocol ID of the property
        /// </summary>
        public static uint UseSMTP_PropertyID { get { return 0x1013F; } }
        #endregion

        #region Functions
        /// <summary>
        /// Sets the various properties of the class to their default value
        /// </summary>
        public virtual void SetDefaultValues()
        {
            EmailGroup = "";
            EmailRoute = "";
            UseSMTP = false;
        }

        /// <summary>
        /// Sets the values of one object to the values of the parameter object
        /// </summary>
        /// <param name="smtp">Object containing the values to set</param>
        public void SetValues(CSMTP smtp)
        {
            EmailGroup = smtp.EmailGroup;
            EmailRoute = smtp.EmailRoute;
            UseSMTP = smtp.UseSMTP;
        }

        /// <summary>
        /// Tests this object for equality to another
        /// </summary>
        /// <param name="other">Object to test for equality</param>
        /// <returns>True if equal, false otherwise</returns>
        public override bool Equals(object other)
        {
            // Compares the stored field values directly, without going through the getters.
            return (other is CSMTP &&
                   _SMTP.EmailGroup == ((CSMTP)other)._SMTP.EmailGroup &&
                   _SMTP.EmailRoute == ((CSMTP)other)._SMTP.EmailRoute &&
                   _SMTP.UseSMTP == ((CSMTP)other)._SMTP.UseSMTP);
        }

        /// <summary>
        /// Hash function
        /// </summary>
        /// <returns>Hash of the protocol object</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Tests this object for valid values to itself
        /// </summary>
        public virtual bool IsValid()
        {
            return (IsValidEmailGroup(_SMTP.EmailGroup) ||
                IsValidEmailRoute(_SMTP.EmailRoute) ||
                IsValidUseSMTP(_SMTP.UseSMTP));
        }

        /// <summary>
        /// Gets the payload data stored in this object
        /// </summary>
        /// <param name="payload">New payload value for this object</param>
        /// <returns>True for success, otherwise false</returns>
        public virtual bool GetPayloadData(out SPayload payload)
        {
            bool success = true;
            // Type 107 with three fields, the same type SetPayloadData checks for.
            InitPayload(out payload, (ushort)Constants.EPayloadType.SMTP, 3);
            try
            {
                SPayload EmailGroup_payload = CreateStringPayload(_SMTP.EmailGroup, 0);
                SPayload EmailRoute_payload = CreateStringPayload(_SMTP.EmailRoute, 0);
                uint idx = 0;
                // The buffer holds both string sub-payloads plus one byte for the flag. For
                // example, sub-payload lengths of 10 and 14 give 25 bytes, with the flag at index
                // 24.
                uint payloadCount = (EmailGroup_payload.Header.PayloadLength + EmailRoute_payload.Header.PayloadLength + 1);
                payload.Payload = new byte[payloadCount];
                // This assumes PayloadToByteArray yields exactly PayloadLength bytes, because idx
                // advances by that length to place the next field.
                PayloadToByteArray(EmailGroup_payload).CopyTo(payload.Payload, idx);
                idx += EmailGroup_payload.Header.PayloadLength;
                PayloadToByteArray(EmailRoute_payload).CopyTo(payload.Payload, idx);
                idx += EmailRoute_payload.Header.PayloadLength;
                // BitConverter.GetBytes(bool) returns a single byte, which matches the one byte
                // reserved above.
                BitConverter.GetBytes(_SMTP.UseSMTP).CopyTo(payload.Payload, idx);
                idx++;
                CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception while packing returns false, and the payload may then be only
                // partly filled.
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Sets the object's properties to the data stored in the payload
        /// </summary>
        /// <param name="payload">Payload to store in this object</param>
        /// <returns>True for success, otherwise false</returns>
        public virtual bool SetPayloadData(SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool success = true;
            // Only payload type 107 is accepted. Any other type returns false and leaves every
            // field untouched.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.SMTP)
            {
                try
                {
                    // With sendNotifications false, the three property setters below raise no
                    // events. After they finish, a single "SMTP" change is raised instead of three
                    // separate ones.
                    if (!sendNotifications) _SendNotification = false;
                    uint idx = 0;
                    // Fields are read in the same order GetPayloadData writes them: group, route,
                    // then one flag byte. idx advances past each sub-payload, so any change to the
                    // layout must be made on both sides.
                    SPayload EmailGroup_payload = ByteArrayToPayload(payload.Payload, ref idx);
                    // The decoded string still goes through the setter. A value that is null or
                    // longer than 64 characters is ignored, and the previous group is kept.
                    EmailGroup = Encoding.UTF8.GetString(EmailGroup_payload.Payload); 
                    SPayload EmailRoute_payload = ByteArrayToPayload(payload.Payload, ref idx);
                    EmailRoute = Encoding.UTF8.GetString(EmailRoute_payload.Payload); 
                    // BitConverter.ToBoolean reads one byte at idx, and any nonzero byte means
                    // true.
                    UseSMTP = BitConverter.ToBoolean(payload.Payload, (int)idx); idx++;
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("SMTP");
                    }
                }
                catch
                {
                    // A failure partway through can leave earlier fields already updated while
                    // later ones keep their old values.
                    _SendNotification = true;
                    success = false;
                }
            }
            else
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Tests EmailGroup for valid value
        /// </summary>
        /// <param name="emailgroup">value to test</param>
        /// <returns>True if valid, false otherwise</returns>
        protected bool IsValidEmailGroup(string emailgroup)
        {
            bool valid = true;
            // Length counts UTF-16 characters, not UTF-8 bytes. A 64-character value with
            // non-ASCII text therefore encodes to more than 64 bytes in the payload.
            if (null == emailgroup || emailgroup.Length < 0 || emailgroup.Length > 64)
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Tests EmailRoute for valid value
        /// </summary>
        /// <param name="emailroute">value to test</param>
        /// <returns>True if valid, false otherwise</returns>
        protected bool IsValidEmailRoute(string emailroute)
        {
            bool valid = true;
            if (null == emailroute || emailroute.Length < 0 || emailroute.Length > 64)
            {
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Tests UseSMTP for valid value
        /// </summary>
        /// <param name="usesmtp">value to test</param>
        /// <returns>True if valid, false otherwise</returns>
        protected bool IsValidUseSMTP(bool usesmtp)
        {
            return true;
        }
        #endregion

        #region Events
        public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies listeners that a property value has changed
        /// </summary>
        /// <param name="name">name of the property that changed</param>
        protected virtual void OnPropertyChanged(string name)
        {
            // An event is raised only when a listener is attached and notifications are not
            // currently suppressed.
            if (null != PropertyChanged && _SendNotification)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
