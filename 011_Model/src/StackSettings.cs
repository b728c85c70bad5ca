using System;
using System.Linq;
using System.Xml.Linq;
using System.Xml;
using Common;
using Common.Interfaces;
using System.Collections.Generic;

namespace Model
{
    /// <summary>
    /// Settings for a unit stack, stored as XML through ModelSerializer, which reads and writes
    /// every public field as an attribute. A new public field must be a string, bool, int or
    /// TimeZoneInfo, or it will not round-trip.
    /// </summary>
    public class StackSettings : Common.ModelNotifyChanged, ISerialize
    {
        /**************************
      * User Settings
      ***************************/
        public string UserName;

        /**************************
         * Stack Settings
         ***************************/
        public string StackName;
        public TimeZoneInfo TimeZone;
        public string StackPassword;
        public bool UsesNetworkTime;
        public bool UsesDaylightSavings;
        public string NTP_TimeServer1;
        public string NTP_TimeServer2;

        /**************************
         * SMTP Settings
         ***************************/
        public bool UseSMTP;
        public string EmailGroup;
        public string EmailRoute;

        public StackSettings()
        {
            // These defaults hold only for this constructor. The XElement constructor sets fields
            // only from attributes that are present, so missing ones stay at the C# defaults
            // (null, false).
            TimeZone = TimeZoneInfo.Local;
            UserName = String.Empty;
            StackPassword = String.Empty;
            StackName = String.Empty;
            UsesNetworkTime = false;
            NTP_TimeServer1 = String.Empty;
            NTP_TimeServer2 = String.Empty;
            // UseSMTP, EmailGroup and EmailRoute are not set here, so they stay false, null and
            // null.
            UsesDaylightSavings = true;
        }

        /// <summary>
        /// Opposite of GetModelRepresentation
        /// This constructor takes an XElement and populates a "View Model" type object with the data
        /// </summary>
        /// <param name="xElement"></param>
        public StackSettings(XElement xElement)
        {
            // unserialize looks the attributes up in a child named "StackSettings". Without that
            // child every field keeps its C# default.
            ModelSerializer.unserialize(xElement, this);
        }

        /// <summary>
        /// Generates a StackSettings ModelView from a StackSettings object generated from the RMR library
        /// </summary>
        /// <param name="cStackSettings"></param>
        public StackSettings(IxteLix.CStackSettings cStackSettings)
        {
            this.StackName = cStackSettings.StackName;
            this.UserName = cStackSettings.UserName;
            this.StackPassword = cStackSettings.Password;
            this.UsesNetworkTime = cStackSettings.UseNetworkTime;
            this.NTP_TimeServer1 = cStackSettings.NTP_Server1;
            this.NTP_TimeServer2 = cStackSettings.NTP_Server2;
            this.UsesDaylightSavings = cStackSettings.UseDaylightSavings;

            try
            {
                // The protocol object carries the time zone in TimeZoneInfo's serialized-string
                // form, not as an Id. Any parse failure falls back to the local zone instead of
                // aborting the copy.
                this.TimeZone = TimeZoneInfo.FromSerializedString(cStackSettings.TimeZone);
            }

            catch (Exception)
            {
                this.TimeZone = TimeZoneInfo.Local;
            }

            this.UseSMTP = cStackSettings.SMTP.UseSMTP;
            this.EmailGroup = cStackSettings.SMTP.EmailGroup;
            this.EmailRoute = cStackSettings.SMTP.EmailRoute;
        }

        /// <summary>
        /// Converts a view model StackSettings
        /// </summary>
        /// <returns>XmlElement</returns>
        public System.Xml.Linq.XElement Serialize()
        {
           // TimeZone is written as its Id, and a null field is written as an empty string. Empty
           // reads back as null for TimeZone, as "" for strings, and makes Boolean.Parse throw for
           // bools.
           return ModelSerializer.serialize(this);
        }

        /// <summary>
        /// Gets RMR object version of model  which can 
        /// be used by the RMR context handler
        /// </summary>
        /// <returns></returns>
        public IxteLix.CStackSettings GetRmrObject()
        {

            IxteLix.CStackSettings stackSettings = new IxteLix.CStackSettings();

            stackSettings.UserName = this.UserName;
            stackSettings.Password = this.StackPassword;
            stackSettings.StackName = this.StackName;
            stackSettings.UseNetworkTime = this.UsesNetworkTime;
            stackSettings.NTP_Server1 = this.NTP_TimeServer1;
            stackSettings.NTP_Server2 = this.NTP_TimeServer2;
            stackSettings.UseDaylightSavings = this.UsesDaylightSavings;

            // This throws if TimeZone is null. The XElement constructor leaves it null when the
            // stored attribute is empty.
            stackSettings.TimeZone = this.TimeZone.ToSerializedString();
            stackSettings.SMTP.UseSMTP = this.UseSMTP;
            stackSettings.SMTP.EmailGroup = this.EmailGroup;
            stackSettings.SMTP.EmailRoute = this.EmailRoute;
            return stackSettings;

        }
    }
}
