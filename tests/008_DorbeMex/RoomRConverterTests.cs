using System;
using System.IO;
using ObveBex;
using Xunit;

namespace Tests.DorbeMex
{
    // Shares the ObveBex command converter's static kernel with other classes of this collection.
    [Collection("ObveBex converters")]
    public class RoomRConverterTests
    {
        [Fact]
        public void SystemFileDeviceIsExportedAsBoxMacroRows()
        {
            // The converter joins paths with '\' (a Windows program); the same string names the
            // file on any system.
            string dir = Path.Combine(Path.GetTempPath(), "dorbemex-" + Guid.NewGuid().ToString("N"));
            string macroFile = dir + "\\Lobby";
            global::RmrProtocol.CDevice device = new global::RmrProtocol.CDevice();
            device.DeviceType = (ushort)global::RmrProtocol.Constants.EDevices.GreenRiver256;
            device.DeviceID = 2;
            device.Name = "Lobby";
            global::RmrProtocol.CKernel kernel = new global::RmrProtocol.CKernel();
            kernel.Devices = new global::RmrProtocol.CDevice[] { device };
            Assert.True(kernel.GetPayloadData(out global::RmrProtocol.C1Packet.SPayload payload));
            string systemFile = dir + ".sdf";
            File.WriteAllBytes(systemFile, global::RmrProtocol.C1Packet.PayloadToByteArray(payload));
            RoomRConverter.EErrorCodes error = RoomRConverter.EErrorCodes.None;
            try
            {
                Assert.True(RoomRConverter.ConvertToCSV(systemFile, dir, ref error));

                string[] lines = File.ReadAllLines(macroFile);
                int start = Array.IndexOf(lines, "MACRO CONFIGURATION TABLE - START");
                Assert.Equal(new[]
                {
                    "SERIAL CMD PREFIX,C2,C3,C4,C5,C6,C7",
                    "BOX,3,6,CLEAR",
                    "BOX,3,7,CLEAR",
                    "BOX,4,8,CLEAR",
                    "BOX,4,9,Lobby",
                    "BOX,5,1,57600",
                    "BOX,6,1,0",
                    "BOX,6,2,CLEAR",
                    "BOX,6,3,CLEAR",
                    "BOX,6,4,CLEAR",
                    "BOX,6,5,CLEAR",
                    "BOX,6,6,CLEAR",
                    "BOX,6,7,CLEAR",
                    "BOX,10,1,CLEAR",
                    "BOX,10,2,CLEAR",
                    "MACRO CONFIGURATION TABLE - END",
                }, lines[(start + 1)..(start + 17)]);
                Assert.Equal(RoomRConverter.EErrorCodes.None, error);
            }
            finally
            {
                foreach (string f in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(dir) + "*"))
                {
                    File.Delete(f);
                }
                foreach (string d in Directory.GetDirectories(Path.GetTempPath(), Path.GetFileName(dir) + "*"))
                {
                    Directory.Delete(d, true);
                }
            }
        }
    }
}
