using System;
using System.Collections.Generic;
using Common.Devices;
using static Common.Utahsystem;
using Common.Interfaces;

namespace Model.Data
{
    /// <summary>
    /// Creates peripheral-link devices by type. The name dictionary shares DeviceFactory's rule of
    /// unique display names.
    /// </summary>
    public class PLinkDeviceFactory
    {
        /// <summary>
        /// Returns the name of all available concrete IPlinkDevice instances known to the system.
        /// This is a dictionary of human readable type name to type of plinkdevice.
        /// It can be used to generate a view.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<String, PlinkDeviceInfo.PlinkDeviceType> GetPLinkDeviceTypesDictionary()
        {
            Dictionary<String, PlinkDeviceInfo.PlinkDeviceType> ret = new Dictionary<String, PlinkDeviceInfo.PlinkDeviceType>();

            foreach(PlinkDeviceInfo.PlinkDeviceType pldType in PlinkDeviceInfo.PlinkDeviceTypes)
            {
                ret.Add(PlinkDeviceInfo.GetDeviceTypeName(pldType), pldType);
            }

            return ret;
        }

        /// <summary>
        /// Returns null for Revolabs and for any type without a case here, so callers must check
        /// the result.
        /// </summary>
        public static IPLinkDevice CreatePLinkDevice(PlinkDeviceInfo.PlinkDeviceType pLinkDeviceType, uint ID, int DID, String pLinkDeviceName, int pLinkOrder)
        {
           
            IPLinkDevice nDevice = null;

                switch(pLinkDeviceType)
                {
                    case PlinkDeviceInfo.PlinkDeviceType.BeamformingMic:
                        nDevice = new BeamformingMic(ID, DID, pLinkDeviceName, pLinkOrder);
                        break;
                    case PlinkDeviceInfo.PlinkDeviceType.CobraNet:
                        nDevice = new CobraNet(ID, DID, pLinkDeviceName, pLinkOrder);
                        break;
                    case PlinkDeviceInfo.PlinkDeviceType.Revolabs:
                        nDevice = null;
                        break;
                    default:
                        nDevice = null;
                        break;
                }

            return nDevice;
        }

    }
}
