/*
 * Keeps discovered devices grouped into DeviceFamily objects keyed by virtual ID, in a bindable
 * collection. An arrival creates the family the first time that ID is seen and adds the device to
 * it. It then purges the same IP address from every other family, so a device that changes virtual
 * ID moves instead of appearing twice. A removal takes the device out of the first family that
 * holds its address. Both paths drop any family they leave with no devices.
 */
using CommMgr;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using ViewModelSupport;

namespace Select.ViewModel
{
    #region Supporting classes

    /// <summary>
    /// This this class is a list of families. A family is all devices that have a common virtual ID
    /// </summary>
    
    public class DeviceList : ViewModelBase
    {
        #region members

        /// <summary>
        /// Exposed read-only through Families; the same collection instance lives as long as this
        /// object, so UI bindings stay attached.
        /// </summary>
        private ObservableCollection<DeviceFamily> _families;

        #endregion

        #region Constructors
        public DeviceList()
        {
            _families = new ObservableCollection<DeviceFamily>();
        }

        public ObservableCollection<DeviceFamily> Families
        {
            get { return _families; }
        }
        
        #endregion

        #region public methods

        /// <summary>
        /// Example: a device first listed under virtual ID "2" is now reported with "5". Family "5"
        /// is found or created and gets the device. RemoveMismatches then deletes that address from
        /// "2" and drops "2" if it is left empty.
        /// </summary>
        public void HandleDeviceArrival(ConnectDeviceInfo connectdeviceInfo)
        {
            // Adding a device from the list
            DeviceFamily df = GetFamilyByVirualID(connectdeviceInfo.discoveryData.VirtualDID);
            if (df == null)  // family does not exist
            {
                df = new DeviceFamily(connectdeviceInfo.discoveryData.VirtualDID);
                Families.Add(df);
            }

            df.HandleDeviceArrival(connectdeviceInfo);

            // See if there is a wrongly added device and remove it
            RemoveMismatches(connectdeviceInfo.ipAddress, connectdeviceInfo.discoveryData.VirtualDID);
        }

        /// <summary>
        /// Unknown addresses are ignored. Only the first family holding the address is touched,
        /// which is enough while RemoveMismatches keeps each address in a single family.
        /// </summary>
        public void HandleDeviceRemoval(string IPAddress)
        {
            DeviceFamily df = GetFamilyContainingIPAddress(IPAddress);
            if (df != null)
            {
                df.HandleDeviceRemoval(IPAddress);
                if (df.Devices.Count <= 0)
                    Families.Remove(df);
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Linear scan with ordinal string equality. It returns null when no family matches, and
        /// HandleDeviceArrival treats that as a new family.
        /// </summary>
        private DeviceFamily GetFamilyByVirualID(string virtualID)
        {
            foreach (DeviceFamily df in this.Families)
            {
                if (df.VirutalID == virtualID)
                {
                    return df;
                }
            }
            return null;
        }

        private DeviceFamily GetFamilyContainingIPAddress(string IPAddress)
        {
            foreach (DeviceFamily df in this.Families)
            {
                foreach (DeviceInfo di in df.Devices)
                {
                    if (di.IPAddress == IPAddress)
                    {
                        return df;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Empty families are gathered in trashList and removed after the loop, because removing
        /// from an ObservableCollection while enumerating it throws.
        /// </summary>
        private void RemoveMismatches(string ipAddress, string virtualID)
        {
            List<DeviceFamily> trashList = new List<DeviceFamily>();

            foreach (DeviceFamily df in Families)
            {
                // string.Compare returns 0 for equal strings, so only families with a different
                // virtual ID are searched and the arriving device's own family is left alone.
                if (string.Compare(df.VirutalID, virtualID) != 0)
                {
                    // Matching addresses are collected first and removed afterwards, so Devices is
                    // not changed while it is being enumerated.
                    List<string> IPATrashList = new List<string>();
                    foreach (DeviceInfo di in df.Devices)
                    {
                        if (di.IPAddress == ipAddress)
                            IPATrashList.Add(ipAddress);
                    }
                    foreach (string ipa in IPATrashList)
                    {
                        df.HandleDeviceRemoval(ipa);
                    }

                    if (df.Devices.Count <= 0)
                    {
                        trashList.Add(df);
                    }
                }
            }

            foreach (DeviceFamily df in trashList)
            {
                Families.Remove(df);
            }
        }

        #endregion
    }

    #endregion
}
