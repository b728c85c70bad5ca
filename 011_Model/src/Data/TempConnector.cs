using System;
using System.Linq;
using Common.Devices;
using static Common.Utahsystem;

namespace Model.Data
{
    /// <summary>
    /// This is a temporary class used in creation of connectors.
    /// </summary>
    public class TempConnector
    {
        /// <summary>
        /// Used while building connectors. Count tracks how many connectors have been added from
        /// the same parameters.
        /// </summary>
        public uint ID { get;  set; }

        // count of connectors that have been added from the given parameters
        public Int32 Count { get;  set; }
    }
}
