/*
 * Holds the id, type and name of an audio group, with one shared empty instance standing for "no
 * group"; HasData tells a filled group from the default one.
 */
using System;

using static Common.Utahsystem;

// Project Name MacroCommand
namespace MacroCommand.Utils
{
    public class GroupData
    {
        /// <summary>
        /// These defaults, id 0, type None and an empty name, are exactly the values HasData
        /// rejects.
        /// </summary>
        public GroupData()
        {
            GroupId = 0;
            GroupType = Common.Utahsystem.LogicalComponentType.None;
            GroupName = string.Empty;
        }

        public GroupData(uint id, LogicalComponentType grpType, string grpName)
        {
            GroupId = id;
            GroupType = grpType;
            GroupName = grpName;
        }

        public uint GroupId { get; protected set; }
        public LogicalComponentType GroupType { get; protected set; }
        public string GroupName { get; protected set; }

        public bool HasData
        {
            get
            {
                // All three values must be set: a group with id 5 and a name but type None still
                // has no data.
                if (GroupId != 0 && LogicalComponentType.None != GroupType && !string.IsNullOrWhiteSpace(GroupName))
                {
                    return true;
                }
                return false;
            }
        }

    }

    public class NullGroupData : GroupData
    {
        private static NullGroupData _instance = null;
        private NullGroupData()
            : base()
        {
        }

        private static object _lock = new Object();
        /// <summary>
        /// Creates the single instance on the first call under a lock, so concurrent first calls
        /// share one object.
        /// </summary>
        public static NullGroupData GetInstance()
        {
            lock (_lock)
            {
                if (_instance == null)
                {
                    _instance = new NullGroupData();
                }
            }
            return _instance;
        }
    }

}
