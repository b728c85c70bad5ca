using System;
using EPointTypes = GardeLor.Constants.EPointTypes;

namespace QuaneTia
{
    /// <summary>
    /// Order of the meters in meter table 1, the table a METERTABLE command asks for (TN 1): the
    /// switches first, then the cue outputs, of the device model that
    /// ObveBexCommon.GetRoomrLocationIdFromEPA builds (six of each), all with meter type 0.
    /// </summary>
    public class MeterTableTranslation
    {
        private const int _ChannelCount = 6;

        /// <summary>
        /// Item1 is the 1-based order, Item2 the endpoint type, Item3 the endpoint number and Item4
        /// the meter type.
        /// </summary>
        public Tuple<int, decimal, decimal, byte> GetEPInfoFromOrder(int order)
        {
            bool isSwitch = order <= _ChannelCount;
            decimal ept = isSwitch ? (decimal)EPointTypes.SW : (decimal)EPointTypes.CUE;
            decimal epn = isSwitch ? order : order - _ChannelCount;

            return Tuple.Create(order, ept, epn, (byte)0);
        }
    }
}
