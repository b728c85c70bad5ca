/*
 * Pairs a location's text form with its parsed id and owning group, and supplies a shared empty
 * instance for "no location".
 */
using System;
using System.Linq;
using static Common.Utahsystem;
using IxteLix;
// Project Name MacroCommand
namespace MacroCommand.Utils
{
    public class LocationData
    {
        public LocationData(string locidStr, CLocationID locId, GroupData grpData)
        {
            LocationIdString = locidStr;
            LocationId = locId;
            GroupData = grpData;
        }
        public string LocationIdString { get; protected set; }
        public CLocationID LocationId { get; protected set; }
        public GroupData GroupData { get; protected set; }

        /// <summary>
        /// Needs both a non-blank text form and a parsed id; the shared empty instance has neither.
        /// </summary>
        public bool HasLocation { get { return !string.IsNullOrWhiteSpace(LocationIdString) && LocationId != null; } }
        public string GetLocationRoot()
        {
            return GetLocationRoot(LocationIdString);
        }

        /// <summary>
        /// Returns the text before the first '.': "A.B.C" gives "A", a string with no dot is
        /// returned whole, and null or blank input gives an empty string.
        /// </summary>
        public static string GetLocationRoot(string locStr)
        {
            if (string.IsNullOrWhiteSpace(locStr)) { return string.Empty; }
            return locStr.Split('.').First();
        }
    }



    public class NullLocationData : LocationData
    {
        private static NullLocationData _instance = null;
        /// <summary>
        /// Built with empty text, no id and the shared empty group, so HasLocation and the group's
        /// HasData are both false.
        /// </summary>
        private NullLocationData()
            : base(string.Empty, null, NullGroupData.GetInstance())
        {
        }

        private static object _lock = new Object();
        public static NullLocationData GetInstance()
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new NullLocationData();
                }
            }
            return _instance;
        }
    }
}
