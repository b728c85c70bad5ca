/*
 * Copies the ID, the location strings, SNMP, the first 255 command entries and LocationID from
 * another instance into this one, in place.
 */
namespace RmrProtocol
{
    public partial class CGlobalSystem:IGlobalSystem, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// A null argument throws NullReferenceException on the first property read.
        /// </summary>
        public void SetValues(CGlobalSystem globalsystem)
        {

            ID = globalsystem.ID;
            CountryString = globalsystem.CountryString;
            StateString = globalsystem.StateString;
            CityString = globalsystem.CityString;
            CompanyString = globalsystem.CompanyString;
            BuildingString = globalsystem.BuildingString;
            RegionString = globalsystem.RegionString;
            SNMP = globalsystem.SNMP;
            // Copies entries into this object's existing CommandList instead of sharing the
            // source's collection. Both collections need at least 255 entries, or the indexing
            // throws.
            for (int index = 0; index < 255; index++)
            {
                CommandList[index] = globalsystem.CommandList[index];
            }
            LocationID = globalsystem.LocationID;
        }
    }
}
