namespace IxteLix
{
    /// <summary>
    /// Upgrades of CGlobalSystem from versions 1 and 2, which the file converter (FileUpConvert)
    /// calls; the values go through this version's setters.
    /// </summary>
    public partial class CGlobalSystem
    {
        public CGlobalSystem(RmrProtocol_V2.CGlobalSystem obj) : this()
        {
            ID = obj.ID;
            LocationID = new CLocationID(obj.LocationID);
            CountryString = obj.CountryString;
            StateString = obj.StateString;
            CityString = obj.CityString;
            CompanyString = obj.CompanyString;
            BuildingString = obj.BuildingString;
            RegionString = obj.RegionString;
            SNMP = new CSNMPSettings(obj.SNMP);
            for (int i = 0; i < obj.CommandList.Length && i < CommandList.Length; i++)
            {
                if (obj.CommandList[i] != null) CommandList[i] = new CCommand(obj.CommandList[i]);
            }
        }

        public CGlobalSystem(RmrProtocol.CGlobalSystem obj) : this()
        {
            ID = obj.ID;
            LocationID = new CLocationID(obj.LocationID);
            CountryString = obj.CountryString;
            StateString = obj.StateString;
            CityString = obj.CityString;
            CompanyString = obj.CompanyString;
            BuildingString = obj.BuildingString;
            RegionString = obj.RegionString;
            SNMP = new CSNMPSettings(obj.SNMP);
            for (int i = 0; i < obj.CommandList.Length && i < CommandList.Length; i++)
            {
                if (obj.CommandList[i] != null) CommandList[i] = new CCommand(obj.CommandList[i]);
            }
        }
    }
}
