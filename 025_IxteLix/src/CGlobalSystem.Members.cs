using System;
using System.ComponentModel;

namespace IxteLix
{
    /// <summary>
    /// The rest of CGlobalSystem: fields, properties, constructors, copy, compare and
    /// GetPayloadData, the mirror of SetPayloadData in GlobalSystem.cs.
    /// </summary>
    public partial class CGlobalSystem : IGlobalSystem, INotifyPropertyChanged
    {
        private const int CommandCount = 255;

        private SGlobalSystem _GlobalSystem = new SGlobalSystem();
        private CCommand[] _CommandList = new CCommand[CommandCount];
        private CSNMPSettings _SNMP = new CSNMPSettings();
        private CLocationID _LocationID = new CLocationID();
        private bool _SendNotification = true;

        public CGlobalSystem()
        {
            SetDefaultValues();
        }

        public CGlobalSystem(CGlobalSystem globalsystem) : this()
        {
            SetValues(globalsystem);
        }

        public uint ID
        {
            get { return _GlobalSystem.ID; }
            set { if (IsValidID(value)) { _GlobalSystem.ID = value; OnPropertyChanged("ID"); } }
        }
        public string CountryString
        {
            get { return _GlobalSystem.CountryString; }
            set { if (IsValidCountryString(value)) { _GlobalSystem.CountryString = value; OnPropertyChanged("CountryString"); } }
        }
        public string StateString
        {
            get { return _GlobalSystem.StateString; }
            set { if (IsValidStateString(value)) { _GlobalSystem.StateString = value; OnPropertyChanged("StateString"); } }
        }
        public string CityString
        {
            get { return _GlobalSystem.CityString; }
            set { if (IsValidCityString(value)) { _GlobalSystem.CityString = value; OnPropertyChanged("CityString"); } }
        }
        public string CompanyString
        {
            get { return _GlobalSystem.CompanyString; }
            set { if (IsValidCompanyString(value)) { _GlobalSystem.CompanyString = value; OnPropertyChanged("CompanyString"); } }
        }
        public string BuildingString
        {
            get { return _GlobalSystem.BuildingString; }
            set { if (IsValidBuildingString(value)) { _GlobalSystem.BuildingString = value; OnPropertyChanged("BuildingString"); } }
        }
        public string RegionString
        {
            get { return _GlobalSystem.RegionString; }
            set { if (IsValidRegionString(value)) { _GlobalSystem.RegionString = value; OnPropertyChanged("RegionString"); } }
        }
        public CCommand[] CommandList
        {
            get { return _CommandList; }
            set { _CommandList = value; OnPropertyChanged("CommandList"); }
        }
        public CSNMPSettings SNMP
        {
            get { return _SNMP; }
            set { _SNMP = value; OnPropertyChanged("SNMP"); }
        }
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        public virtual void SetDefaultValues()
        {
            ID = 0;
            CountryString = "";
            StateString = "";
            CityString = "";
            CompanyString = "";
            BuildingString = "";
            RegionString = "";
            SNMP.SetDefaultValues();
            SNMP.ID = 1;
            // Every slot holds a command tagged with its own index, kept as the same instance on a
            // reset so that holders of the reference still point into the table.
            for (int i = 0; i < CommandCount; i++)
            {
                if (_CommandList[i] == null) _CommandList[i] = new CCommand();
                _CommandList[i].SetDefaultValues();
                _CommandList[i].CmdID = (ushort)i;
            }
            LocationID.SetDefaultValues();
        }

        public void SetValues(CGlobalSystem globalsystem)
        {
            ID = globalsystem.ID;
            CountryString = globalsystem.CountryString;
            StateString = globalsystem.StateString;
            CityString = globalsystem.CityString;
            CompanyString = globalsystem.CompanyString;
            BuildingString = globalsystem.BuildingString;
            RegionString = globalsystem.RegionString;
            SNMP = new CSNMPSettings(globalsystem.SNMP);
            for (int i = 0; i < CommandCount; i++)
            {
                CommandList[i] = new CCommand(globalsystem.CommandList[i]);
            }
            LocationID = new CLocationID(globalsystem.LocationID);
        }

        public override bool Equals(object other)
        {
            return (other is CGlobalSystem)
                && _GlobalSystem.ID == ((CGlobalSystem)other)._GlobalSystem.ID
                && _GlobalSystem.CountryString == ((CGlobalSystem)other)._GlobalSystem.CountryString
                && _GlobalSystem.StateString == ((CGlobalSystem)other)._GlobalSystem.StateString
                && _GlobalSystem.CityString == ((CGlobalSystem)other)._GlobalSystem.CityString
                && _GlobalSystem.CompanyString == ((CGlobalSystem)other)._GlobalSystem.CompanyString
                && _GlobalSystem.BuildingString == ((CGlobalSystem)other)._GlobalSystem.BuildingString
                && _GlobalSystem.RegionString == ((CGlobalSystem)other)._GlobalSystem.RegionString
                && SNMPEquals(((CGlobalSystem)other)._SNMP)
                && CommandListEquals(((CGlobalSystem)other)._CommandList)
                && LocationIDEquals(((CGlobalSystem)other)._LocationID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public virtual bool IsValid()
        {
            return IsValidID(_GlobalSystem.ID)
                && IsValidCountryString(_GlobalSystem.CountryString)
                && IsValidStateString(_GlobalSystem.StateString)
                && IsValidCityString(_GlobalSystem.CityString)
                && IsValidCompanyString(_GlobalSystem.CompanyString)
                && IsValidBuildingString(_GlobalSystem.BuildingString)
                && IsValidRegionString(_GlobalSystem.RegionString);
        }

        /// <summary>
        /// Writes the system payload (type 43): the ID, the six location strings, the SNMP
        /// settings, the 255 commands and the location, in the order SetPayloadData reads them.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool ret = true;
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.GlobalSystem, 3);
            try
            {
                C1Packet.SPayload[] parts = new C1Packet.SPayload[6 + 1 + CommandCount + 1];
                int n = 0;
                foreach (string s in new string[] { CountryString, StateString, CityString, CompanyString, BuildingString, RegionString })
                {
                    parts[n++] = C1Packet.CreateStringPayload(s, 0);
                }
                _SNMP.GetPayloadData(out parts[n++]);
                for (int i = 0; i < CommandCount; i++)
                {
                    _CommandList[i].GetPayloadData(out parts[n++]);
                }
                _LocationID.GetPayloadData(out parts[n++]);

                uint length = 4;
                foreach (C1Packet.SPayload part in parts) length += part.Header.PayloadLength;
                payload.Payload = new byte[length];
                uint index = 0;
                BitConverter.GetBytes(_GlobalSystem.ID).CopyTo(payload.Payload, index);
                index += 4;
                foreach (C1Packet.SPayload part in parts)
                {
                    C1Packet.PayloadToByteArray(part).CopyTo(payload.Payload, index);
                    index += part.Header.PayloadLength;
                }
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                ret = false;
            }
            return ret;
        }
    }
}
