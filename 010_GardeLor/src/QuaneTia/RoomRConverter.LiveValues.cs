using System;
using System.Collections.Generic;
using System.IO;
using GardeLor;
using IxteLix;
using CommPacketStructure = ObveBex.CommPacketStructure;
using EDevices = IxteLix.Constants.EDevices;

namespace QuaneTia
{
    public partial class RoomRConverter
    {
        /// <summary>
        /// Each live-value file is optional: a null or missing one is skipped. Commands are
        /// returned in the fixed order endpoint, matrix, box, virtual box, Dante labels, and the
        /// first failure stops the rest.
        /// </summary>
        public static bool ConvertLiveValues(byte boxType, byte did, string endpointFile, string matrixFile, string boxLvFile, string vboxTableFile, string danteLabelsFile, out List<C1Packet.SPacket> commands, out EErrorCodes error)
        {
            bool retVal = true;
            commands = new List<C1Packet.SPacket>();
            error = EErrorCodes.NoError;

            if (File.Exists(endpointFile))
            {
                retVal = GetTableCommands(boxType, did, endpointFile, ConvertEPLine, commands, ref error);
            }

            if (retVal && File.Exists(matrixFile))
            {
                retVal = GetTableCommands(boxType, did, matrixFile, ConvertMtxLine, commands, ref error);
            }

            if (retVal && File.Exists(boxLvFile))
            {
                retVal = GetTableCommands(boxType, did, boxLvFile, ConvertBoxLine, commands, ref error);
            }

            if (retVal && File.Exists(vboxTableFile))
            {
                retVal = GetVBoxCommands(vboxTableFile, commands, ref error);
            }

            if (retVal && File.Exists(danteLabelsFile))
            {
                retVal = GetTableCommands(boxType, did, danteLabelsFile, ConvertEPRLine, commands, ref error);
            }

            return retVal;
        }

        /// <summary>
        /// Reads a live-value file and turns each row of its table (from two rows past the
        /// "TABLE - START" marker up to the first row containing "END") into a packet through
        /// lineToFrame and CommandConverter.ConvertFromEpa. A row the converter rejects is dropped.
        /// </summary>
        private static bool GetTableCommands(byte boxType, byte did, string file, Func<string, CommPacketStructure> lineToFrame, List<C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            string[] rows;
            if (!ReadRows(file, out rows, ref error))
            {
                return false;
            }

            for (int i = AdvanceToTable(rows); i < rows.Length && !rows[i].Contains("END"); i++)
            {
                C1Packet.SPacket spacket;
                if (CommandConverter.ConvertFromEpa(boxType, did, lineToFrame(rows[i].TrimEnd('\r')).GetDataStream(), out spacket))
                {
                    commands.Add(spacket);
                }
            }

            return true;
        }

        private static bool ReadRows(string file, out string[] rows, ref EErrorCodes error)
        {
            rows = null;
            try
            {
                rows = File.ReadAllText(file).Split('\n');
            }
            catch
            {
                error = EErrorCodes.FileReadFailed;
                return false;
            }
            return true;
        }

        /// <summary>
        /// A row holds five numeric fields: EPT, EPN, BN, PN, PV.
        /// </summary>
        private static CommPacketStructure ConvertEPLine(string row)
        {
            string[] parts = row.Split(',');

            var epCmd = new CEPCmd();
            epCmd.EP.EP_EPT = Convert.ToDecimal(parts[0]);
            epCmd.EP.EP_EPN = Convert.ToDecimal(parts[1]);
            epCmd.EP.EP_BN = Convert.ToDecimal(parts[2]);
            epCmd.EP.EP_PN = Convert.ToDecimal(parts[3]);
            epCmd.EP.EP_PV = Convert.ToDecimal(parts[4]);

            string payload = String.Empty;
            epCmd.GetEPACommandPayload(ref payload);

            // The status stays 0 (in progress), as version 2 sent live values.
            return new CommPacketStructure() { CommandType = (byte)GardeLor.Constants.EPayloadType.EPCmd, PacketType = (byte)GardeLor.Constants.EPacketType.CMD, PayloadData = payload };
        }

        /// <summary>
        /// A row holds six numeric fields: EPTI, EPNI, EPTO, EPNO, CPAT, CPAV. ConvertFromEpa maps
        /// the channels back through CommandConverter.Kernel, so that must be set.
        /// </summary>
        private static CommPacketStructure ConvertMtxLine(string row)
        {
            string[] parts = row.Split(',');

            var mtxCmd = new CMTXCmd();
            mtxCmd.MTX.MTX_EPTI = Convert.ToDecimal(parts[0]);
            mtxCmd.MTX.MTX_EPNI = Convert.ToDecimal(parts[1]);
            mtxCmd.MTX.MTX_EPTO = Convert.ToDecimal(parts[2]);
            mtxCmd.MTX.MTX_EPNO = Convert.ToDecimal(parts[3]);
            mtxCmd.MTX.MTX_CPAT = Convert.ToDecimal(parts[4]);
            mtxCmd.MTX.MTX_CPAV = Convert.ToDecimal(parts[5]);

            string payload = String.Empty;
            mtxCmd.GetEPACommandPayload(ref payload);

            return new CommPacketStructure() { CommandType = (byte)GardeLor.Constants.EPayloadType.MTXCmd, PacketType = (byte)GardeLor.Constants.EPacketType.CMD, PayloadData = payload };
        }

        /// <summary>
        /// A row holds BXN, BN and PN as numbers, then the message text (up to the next comma).
        /// </summary>
        private static CommPacketStructure ConvertBoxLine(string row)
        {
            string[] parts = row.Split(',');

            var boxCmd = new CBOXCmd();
            boxCmd.BOX.BOX_BXN = Convert.ToDecimal(parts[0]);
            boxCmd.BOX.BOX_BN = Convert.ToDecimal(parts[1]);
            boxCmd.BOX.BOX_PN = Convert.ToDecimal(parts[2]);
            boxCmd.BOX.BOX_MSG = parts[3];
            boxCmd.BOX.BOX_MSGL = ObveBexCommon.AdjustMSGL(boxCmd.BOX.BOX_MSG.Length);

            string payload = String.Empty;
            boxCmd.GetEPACommandPayload(ref payload);

            return new CommPacketStructure() { CommandType = (byte)GardeLor.Constants.EPayloadType.BOXCmd, PacketType = (byte)GardeLor.Constants.EPacketType.CMD, PayloadData = payload };
        }

        /// <summary>
        /// No file gives the Dante labels file's layout. The only version-3 end point frame that
        /// carries a text and becomes a set value is EPR (EPT, EPN, BN, PN, PV, MSG; see
        /// CommandConverter.CopyEPACmdToRoomRCmd(CEPRCmd...)), whose set values 020's
        /// Utilities.IncomingDanteNameHandler takes as channel names, so its rows are read as EPR
        /// rows, the label being the rest of the row. They are marked successful (status 1),
        /// because that handler drops set values that are not.
        /// </summary>
        private static CommPacketStructure ConvertEPRLine(string row)
        {
            string[] parts = row.Split(new char[] { ',' }, 6);

            var eprCmd = new CEPRCmd();
            eprCmd.EPR.EPR_EPT = Convert.ToDecimal(parts[0]);
            eprCmd.EPR.EPR_EPN = Convert.ToDecimal(parts[1]);
            eprCmd.EPR.EPR_BN = Convert.ToDecimal(parts[2]);
            eprCmd.EPR.EPR_PN = Convert.ToDecimal(parts[3]);
            eprCmd.EPR.EPR_PV = Convert.ToDecimal(parts[4]);
            eprCmd.EPR.EPR_MSG = parts[5];
            eprCmd.EPR.EPR_MSGL = ObveBexCommon.AdjustMSGL(eprCmd.EPR.EPR_MSG.Length);

            string payload = String.Empty;
            eprCmd.GetEPACommandPayload(ref payload);

            return new CommPacketStructure() { CommandType = (byte)GardeLor.Constants.EPayloadType.EPRCmd, PacketType = (byte)GardeLor.Constants.EPacketType.CMD, Status = 1, PayloadData = payload };
        }

        /// <summary>
        /// Returns the index two rows past the next "TABLE - START" marker at or after startIndex
        /// (the marker and the column header are skipped), or rows.Length if there is none.
        /// </summary>
        private static int AdvanceToTable(string[] rows, int startIndex = 0)
        {
            for (var i = startIndex; i < rows.Length; i++)
            {
                if (rows[i].Contains("TABLE - START"))
                {
                    return i + 2;
                }
            }

            return rows.Length;
        }

        /// <summary>
        /// The device's vboxtable.txt, in version 2's layout: one table per device of
        /// "KEY,number,[value]" rows. Each table fills one VTable entry, sent ahead of the
        /// version packets its FW/DANTE/DANTE_EXP rows give.
        /// </summary>
        private static bool GetVBoxCommands(string vboxTableFile, List<C1Packet.SPacket> commands, ref EErrorCodes error)
        {
            string[] rows;
            if (!ReadRows(vboxTableFile, out rows, ref error))
            {
                return false;
            }

            var devices = new List<CVTableDevice>();
            var versions = new List<C1Packet.SPacket>();

            for (int i = AdvanceToTable(rows); i < rows.Length; i = AdvanceToTable(rows, i))
            {
                var device = new CVTableDevice();
                for (; i < rows.Length && !rows[i].Contains("END"); i++)
                {
                    ConvertVBoxLine(rows[i], device, versions);
                }
                devices.Add(device);
            }

            var packet = new CVTableCmd();
            packet.VTable.VTableDevice = devices.ToArray();
            packet.VTable.Count = (byte)devices.Count;
            packet.SuccessStatus = true;

            commands.Add(packet.GetPacketData());
            commands.AddRange(versions);

            return true;
        }

        /// <summary>
        /// Only the third field is the value, so a value must not contain a comma. Version rows
        /// take the device ID as read so far, so the DID row must come first. Version 3 knows the
        /// versions of the GreenRiver and its two Dante cards only (004's SessionInfo reads no
        /// other), so the CSV, KERNEL, UBOOT, FPGA and DSP rows are not sent.
        /// </summary>
        private static void ConvertVBoxLine(string row, CVTableDevice device, List<C1Packet.SPacket> versions)
        {
            string[] parts = row.Split(',');
            string data = parts[2].Trim(new char[] { '[', ']', '\r', '\n', ' ' });
            EDevices? versionOf = null;

            switch (parts[0])
            {
                case "DID":
                    // The device ID is written in hexadecimal.
                    device.IDNode.ObjectID = Convert.ToUInt32(data, 16);
                    break;
                case "GLINK":
                    device.GLinkOrder = Convert.ToByte(data);
                    break;
                case "SERIAL_NUMBER":
                    device.SerialNumber = data;
                    break;
                case "MODEL":
                    // Version 3 has one GreenRiver model, where version 2 told the 256 apart.
                    device.DeviceType = (ushort)EDevices.GreenRiver;
                    device.IDNode.Type = (ushort)EDevices.GreenRiver;
                    break;
                case "IP":
                    device.IPAddress = data;
                    break;
                case "MAC":
                    device.MacAddress = data;
                    break;
                case "LOCATION":
                    device.Name = data;
                    break;
                case "VIRTUAL_DID":
                    device.VirtualDID = data;
                    break;
                case "DANTE_MAIN_PRIMARY_LINK":
                    device.DanteCardInfo[0].LinkStatus = Convert.ToByte(data);
                    break;
                case "DANTE_MAIN_PRIMARY_MAC":
                    device.DanteCardInfo[0].MacAddress = data;
                    break;
                case "DANTE_MAIN_PRIMARY_IP":
                    device.DanteCardInfo[0].IPAddress = data;
                    break;
                case "DANTE_MAIN_SECONDARY_LINK":
                    device.DanteCardInfo[0].SecondaryLinkStatus = Convert.ToByte(data);
                    break;
                case "DANTE_MAIN_SECONDARY_MAC":
                    device.DanteCardInfo[0].SecondaryMacAddress = data;
                    break;
                case "DANTE_MAIN_SECONDARY_IP":
                    device.DanteCardInfo[0].SecondaryIPAddress = data;
                    break;
                case "DANTE_EXP_PRIMARY_LINK":
                    device.DanteCardInfo[1].LinkStatus = Convert.ToByte(data);
                    break;
                case "DANTE_EXP_PRIMARY_MAC":
                    device.DanteCardInfo[1].MacAddress = data;
                    break;
                case "DANTE_EXP_PRIMARY_IP":
                    device.DanteCardInfo[1].IPAddress = data;
                    break;
                case "DANTE_EXP_SECONDARY_LINK":
                    device.DanteCardInfo[1].SecondaryLinkStatus = Convert.ToByte(data);
                    break;
                case "DANTE_EXP_SECONDARY_MAC":
                    device.DanteCardInfo[1].SecondaryMacAddress = data;
                    break;
                case "DANTE_EXP_SECONDARY_IP":
                    device.DanteCardInfo[1].SecondaryIPAddress = data;
                    break;
                case "FW":
                    versionOf = EDevices.GreenRiver;
                    break;
                case "DANTE":
                    versionOf = EDevices.DeviceType_DanteBridgerDante;
                    break;
                case "DANTE_EXP":
                    versionOf = EDevices.DeviceType_DanteExpansionBridger;
                    break;
            }

            if (versionOf.HasValue)
            {
                var cmd = new CVersionCmd
                {
                    DeviceID = device.IDNode.ObjectID,
                    DeviceType = (ushort)versionOf.Value,
                    DeviceTypeNumber = Convert.ToByte(parts[1]),
                    SuccessStatus = true,
                    VersionString = data
                };
                versions.Add(cmd.GetPacketData());
            }
        }
    }
}
