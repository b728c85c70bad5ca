/*
 * DeviceFactory builds name-to-product-ID lookups for one device family and creates new Device
 * objects with default settings. CreateDevice sets fixed model defaults, loads GPIO pin
 * descriptors from Devices.xml next to the running executable, and then sizes the offline
 * CGreenRiver object from DeviceInfo counts. It finally copies that object's location ID into
 * DsDevice, so the CGreenRiver object has to be created first.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using Common.Devices;
using static Common.Utahsystem;
using System.IO;

namespace Model.Data
{
    public static class DeviceFactory
    {
        /// <summary>
        /// Returns the name of all ProductIDs available
        /// This can be used to produce human readable strings
        /// to identify a device based on it's product ID
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, DeviceInfo.ProductID> GetDeviceTypesDictionary(bool getTimpDevices = true)
        {
            Dictionary<string, DeviceInfo.ProductID> ret = new Dictionary<string, DeviceInfo.ProductID>();

            // Only one family is returned: Timp types when true, Green River types otherwise.
            if (getTimpDevices)
            {
                foreach (DeviceInfo.ProductID pid in DeviceInfo.TimpDeviceTypes)
                {
                    // Dictionary.Add throws ArgumentException if two product IDs in the list share
                    // the same type name.
                    ret.Add(DeviceInfo.GetDeviceTypeName(pid), pid);
                }
            }
            else
            {
                foreach (DeviceInfo.ProductID pid in DeviceInfo.GreenRiverDeviceTypes)
                {
                    ret.Add(DeviceInfo.GetDeviceTypeName(pid), pid);
                }
            }

            return ret;
        }

        public static Device CreateDevice(DeviceInfo.ProductID deviceType, string deviceName, int DID)
        {
            /* SETUP MODEL DATA */
            Device Device = new Device(deviceType);
            Device.ID = 0;
            Device.ProductID = deviceType;
            Device.DID = DID;
            Device.Name = deviceName;
            Device.OrderIndex = -1;
            Device.DHCPEnable = true;
            Device.SerialEchoEnable = DeviceInfo.ESerialEchoEnable.On;
            Device.FlowControl = DeviceInfo.EFlowControl.None;
            
            // Only the instance count lookups further down need this object; the type name comes
            // from a static call.
            DeviceInfo deviceInfo = new DeviceInfo();


            Device.DeviceTypeName = DeviceInfo.GetDeviceTypeName(deviceType);

            // Load Available GPIO Pins for this device
            using (StreamReader sr = new StreamReader(GetDeviceRepoPath()))
            using (var reader = new XmlTextReader(sr) { XmlResolver = null })
            {
                // With XmlResolver set to null, external references in the document are not
                // fetched.
                var xml = XDocument.Load(reader);
                // The root element must be GPIOPins; otherwise Element returns null and the loop
                // throws NullReferenceException.
                foreach (var portElement in xml.Element("GPIOPins").Elements("Port"))
                {
                    var portLetter = (string)portElement.Attribute("letter");
                    // Each descriptor needs integer start and end attributes, because the explicit
                    // int casts below throw when either is missing or non-numeric.
                    foreach (var pinDescElement in portElement.Elements("AvailPinDescriptor"))
                    {
                        // First create the pin type
                        GPIOPinType type;
                        // Any other type value, including a missing attribute, gives a Status pin.
                        if ((string)pinDescElement.Attribute("type") == "control")
                        {
                            type = GPIOPinType.Control;
                        }
                        else
                        {
                            type = GPIOPinType.Status;
                        }

                        // Next create the pin availability type
                        Device.GPIOPinDescriptor.PinAvailabilityType avail = Device.GPIOPinDescriptor.PinAvailabilityType.None;

                        // A missing or unrecognised alternating value matches no case and leaves
                        // the availability as None.
                        switch ((string)pinDescElement.Attribute("alternating"))
                        {
                            case "odd":
                                avail = Device.GPIOPinDescriptor.PinAvailabilityType.Odd;
                                break;

                            case "even":
                                avail = Device.GPIOPinDescriptor.PinAvailabilityType.Even;
                                break;

                            case "all":
                                avail = Device.GPIOPinDescriptor.PinAvailabilityType.All;
                                break;
                        }

                        // Now add the finished pin to the device
                        Device.AddGPIOPinDescriptor(new Device.GPIOPinDescriptor(portLetter, avail, (int)pinDescElement.Attribute("start"), (int)pinDescElement.Attribute("end"), type));
                    }
                }
            }

            /* SETUP RMR DATA */
            // create CGreenRiver object.  CGreenRiver is needed for offline devices.
            Device.GreenRiverLocIDDevice = new IxteLix.CGreenRiver();
            // Inputs and outputs both get the same maximum Dante channel count for the type.
            Device.GreenRiverLocIDDevice.DanteInputCount = deviceInfo.GetMaxDanteChannelCount(deviceType);
            Device.GreenRiverLocIDDevice.DanteOutputCount = deviceInfo.GetMaxDanteChannelCount(deviceType); 
            Device.GreenRiverLocIDDevice.BasicMicrophoneCount = (uint)deviceInfo.GetBasicMicrophoneCount(deviceType);
            Device.GreenRiverLocIDDevice.OutputGRCount = (uint)deviceInfo.GetOutputGRCount(deviceType);


            Device.DsDevice.DeviceType = 0x01;
            // This reads the location ID from the CGreenRiver object assigned above, so the two
            // steps cannot be swapped.
            Device.DsDevice.LocationID = Device.GreenRiverLocIDDevice.GRDevice.LocationID;
            // Custom events use the fixed multicast group with separate listen and destination
            // ports, 1400 and 1402.
            Device.DsDevice.DanteCustEvtMulticastIPAddress = "224.0.0.1";
            Device.DsDevice.DanteCustEvtListenPort = 1400;
            Device.DsDevice.DanteCustEvtDestinationPort = 1402;

            return Device;
        }

        private static string GetDeviceRepoPath()
        {
            // The path is built from the main module's directory, so app\Tool.exe resolves to
            // app\Data\Devices.xml, whatever the current working directory is.
            string path = Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), "Data", "Devices.xml");
            return path;
        }
    }
}
