using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GardeLor;
using IxteLix;

namespace QuaneTia
{
    /// <summary>
    /// Version 3 of the kernel to EPA configuration table converter (009's MeldaVik.RoomRConverter
    /// is version 2). It writes the box, end point and matrix tables of a solution into a folder,
    /// and turns the live-value files a device sends back into packets.
    /// </summary>
    public partial class RoomRConverter
    {
        #region error codes

        /// <summary>
        /// Stored as a byte, as version 2's. NoError is zero, so a default code reads as no error.
        /// </summary>
        public enum EErrorCodes : byte
        {
            NoError,
            FileReadFailed,
            DestinationDirectoryCreationFailed,
            FileCreationFailed,
            FileCloseFailed,
            ConversionFailed,
            /// <summary>
            /// The live values came from no known device (the handler has no device id and type).
            /// </summary>
            InvalidLiveValueSourceDevice
        }

        #endregion

        private const string _RevisionLine                                      = "Revision: {0}{1}";
        private const string _TimestampLine                                     = "Timestamp: {0}{1}{1}";

        private const string _EndPointFileNameSuffix                            = "_EPCF";
        private const string _EndPointHeader                                    = "END POINT CONFIGURATION FILE{0}{0}";
        private const string _EndPointTableStart                                = "END POINT CONFIGURATION TABLE - START{0}";
        private const string _EndPointTableHeader                               = "EPT,EPN,BN,PN,PV{0}";
        private const string _EndPointTableEnd                                  = "END POINT CONFIGURATION TABLE - END{0}";

        private const string _MatrixFileNameSuffix                              = "_MTCF";
        private const string _MatrixHeader                                      = "MATRIX CONFIGURATION FILE{0}{0}";
        private const string _MatrixTableStart                                  = "MATRIX CONFIGURATION TABLE - START{0}";
        private const string _MatrixTableHeader                                 = "EPTI,EPNI,EPTO,EPNO,CPAT,CPAV{0}";
        private const string _MatrixTableEnd                                    = "MATRIX CONFIGURATION TABLE - END{0}{0}";

        private const string _BoxFileName                                       = "Box";
        private const string _BoxHeader                                         = "BOX CONFIGURATION FILE{0}{0}";
        private const string _BoxTableStart                                     = "BOX CONFIGURATION TABLE - START{0}";
        private const string _BoxTableHeader                                    = "BN,PN,PV{0}";
        private const string _BoxTableEnd                                       = "BOX CONFIGURATION TABLE - END{0}{0}";

        /// <summary>
        /// End point types of the rows written here: a channel (microphone) and an output line,
        /// as CommandConverter.ConvertFromEpa reads them back (GetRoomrChannelTypeFromEPA).
        /// </summary>
        private const int _ChannelEndPointType                                  = 1;
        private const int _OutputEndPointType                                   = 7;

        /// <summary>
        /// CreateFile joins this folder to each file name. Set by ConvertToCSV, so conversions
        /// must not run at the same time, as in version 2.
        /// </summary>
        private static string _DestinationDirectory = string.Empty;

        /// <summary>
        /// Writes one box file per device, then a matrix and an end point file for each audio
        /// configuration and preset of the system room (named after it). Returns false with the
        /// cause in error at the first failing step; files written before it stay on disk.
        /// </summary>
        public static bool ConvertToCSV(CKernel kernel, string csvDestinationPath, out EErrorCodes error)
        {
            bool retVal = true;
            error = EErrorCodes.NoError;

            // Create the destination directory if it doesn't exist
            try
            {
                if (!Directory.Exists(csvDestinationPath))
                {
                    Directory.CreateDirectory(csvDestinationPath);
                }
                _DestinationDirectory = csvDestinationPath;
            }
            catch
            {
                retVal = false;
                error = EErrorCodes.DestinationDirectoryCreationFailed;
            }

            // Version 2 took the room's device ID from the first device and threw without one.
            if (retVal && (kernel == null || kernel.Devices == null || kernel.Devices.Length == 0))
            {
                retVal = false;
                error = EErrorCodes.ConversionFailed;
            }

            if (retVal)
            {
                foreach (CGRDevice device in kernel.Devices)
                {
                    retVal = WriteBoxDevToFile(device, ref error);
                    if (!retVal)
                    {
                        break;
                    }
                }
            }

            if (retVal && kernel.SystemRoom != null)
            {
                // Dante channels of a second card are numbered on after the first device's count.
                int danteChannelCount = kernel.Devices[0].DanteChannelCount;

                foreach (CSubroom subroom in kernel.SystemRoom.Subrooms)
                {
                    List<CConfig> configs = new List<CConfig>(subroom.AudioConfigurations);
                    configs.AddRange(subroom.Presets);

                    foreach (CConfig config in configs)
                    {
                        retVal = WriteCrosspointsToFile(kernel.SystemRoom, config, danteChannelCount, ref error)
                            && WriteEndPointsToFile(config, ref error);
                        if (!retVal)
                        {
                            break;
                        }
                    }

                    if (!retVal)
                    {
                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// The board block (2) of the device: model, serial number, MAC address, box number and
        /// name, at the parameter numbers ConvertFromEpa maps back to the device's properties.
        /// The file is the box name followed by the device ID ("Box1").
        /// </summary>
        private static bool WriteBoxDevToFile(CGRDevice device, ref EErrorCodes error)
        {
            FileStream fs = CreateFile(string.Format("{0}{1}", _BoxFileName, device.DeviceID), "", _BoxHeader, _BoxTableStart, _BoxTableHeader);
            if (fs == null)
            {
                error = EErrorCodes.FileCreationFailed;
                return false;
            }

            WriteToFile(fs, string.Format("{0},{1},{2}", 2, 2, ObveBexCommon.ConvertToString(ObveBexCommon.GetDeviceTypeFromRoomR(device.DeviceType), false)));
            WriteToFile(fs, string.Format("{0},{1},{2}", 2, 3, device.SerialNumber));
            WriteToFile(fs, string.Format("{0},{1},{2}", 2, 4, device.MacAddress));
            WriteToFile(fs, string.Format("{0},{1},{2}", 2, 5, device.DeviceID));
            WriteToFile(fs, string.Format("{0},{1},{2}", 2, 6, device.Name));

            return FinishFile(fs, _BoxTableEnd, ref error);
        }

        /// <summary>
        /// One row per crosspoint, its channel ids turned into the device's physical ones first
        /// (on a copy, so the kernel keeps its logical ids).
        /// </summary>
        private static bool WriteCrosspointsToFile(CPhysicalRoom room, CConfig config, int danteChannelCount, ref EErrorCodes error)
        {
            FileStream fs = CreateFile(config.Name, _MatrixFileNameSuffix, _MatrixHeader, _MatrixTableStart, _MatrixTableHeader);
            if (fs == null)
            {
                error = EErrorCodes.FileCreationFailed;
                return false;
            }

            foreach (CCrosspoint crosspoint in config.Crosspoints)
            {
                CCrosspoint roomCrosspoint = new CCrosspoint(crosspoint);
                ObveBexCommon.GetPhysicalIds(room, ref roomCrosspoint, danteChannelCount);

                CMTX mtx = new CMTX();
                ObveBexCommon.CopyRoomRToEPA(roomCrosspoint, ref mtx);
                WriteToFile(fs, string.Format("{0},{1},{2},{3},{4},{5}", mtx.MTX_EPTI, mtx.MTX_EPNI, mtx.MTX_EPTO, mtx.MTX_EPNO, mtx.MTX_CPAT, mtx.MTX_CPAV));
            }

            return FinishFile(fs, _MatrixTableEnd, ref error);
        }

        /// <summary>
        /// The level block (1) of each microphone and output line: end point type, end point
        /// number (the device index in the channel's location + 1, as version 2 and the set-value
        /// path number it; EPA numbering starts at 1), block, parameter, value. The
        /// parameter numbers are those ConvertFromEpa maps back (GetRoomrPropertyIdFromEPA):
        /// microphones 1 gain, 2 mute, 3 phantom power, 5 coarse gain; outputs 1 gain, 2 mute,
        /// 3 polarity.
        /// </summary>
        private static bool WriteEndPointsToFile(CConfig config, ref EErrorCodes error)
        {
            FileStream fs = CreateFile(config.Name, _EndPointFileNameSuffix, _EndPointHeader, _EndPointTableStart, _EndPointTableHeader);
            if (fs == null)
            {
                error = EErrorCodes.FileCreationFailed;
                return false;
            }

            foreach (CBasicMicrophone mic in config.BasicMicrophones)
            {
                string beginning = string.Format("{0},{1},{2},", _ChannelEndPointType, mic.LocationID.IDNode[1].ObjectID + 1, 1);
                WriteToFile(fs, beginning + string.Format("{0},{1}", 1, mic.Gain));
                WriteToFile(fs, beginning + string.Format("{0},{1}", 2, mic.Mute));
                WriteToFile(fs, beginning + string.Format("{0},{1}", 3, mic.PhantomPowerEnable));
                WriteToFile(fs, beginning + string.Format("{0},{1}", 5, ObveBexCommon.GetCoarseGainFromRoomR(mic.CoarseGain)));
            }

            foreach (COutputGR output in config.OutputGRs)
            {
                string beginning = string.Format("{0},{1},{2},", _OutputEndPointType, output.LocationID.IDNode[1].ObjectID + 1, 1);
                WriteToFile(fs, beginning + string.Format("{0},{1}", 1, output.Gain));
                WriteToFile(fs, beginning + string.Format("{0},{1}", 2, output.Mute));
                WriteToFile(fs, beginning + string.Format("{0},{1}", 3, output.Polarity));
            }

            return FinishFile(fs, _EndPointTableEnd, ref error);
        }

        /// <summary>
        /// Creates or truncates &lt;directory&gt;/&lt;name&gt;&lt;suffix&gt; and writes the
        /// revision, timestamp, header, table start and table header lines, as version 2. Returns
        /// null on any failure; the caller closes the stream with FinishFile.
        /// </summary>
        private static FileStream CreateFile(string name, string suffix, string header, string tableStart, string tableHeader)
        {
            FileStream fileStream = null;

            try
            {
                fileStream = File.Open(Path.Combine(_DestinationDirectory, name + suffix), FileMode.Create, FileAccess.ReadWrite, FileShare.None);

                // write the beginning of the file, this is version specific
                WriteText(fileStream, String.Format(_RevisionLine, "2.0.17.0", Environment.NewLine));
                WriteText(fileStream, String.Format(_TimestampLine, "4/21/2015 10:17:21 AM", Environment.NewLine));
                WriteText(fileStream, String.Format(header, Environment.NewLine));
                WriteText(fileStream, String.Format(tableStart, Environment.NewLine));
                WriteText(fileStream, String.Format(tableHeader, Environment.NewLine));
            }
            catch
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
                fileStream = null;
            }

            return fileStream;
        }

        /// <summary>
        /// Writes the table end, then flushes and closes the stream.
        /// </summary>
        private static bool FinishFile(FileStream fs, string tableEnd, ref EErrorCodes error)
        {
            var retval = true;

            try
            {
                WriteText(fs, String.Format(tableEnd, Environment.NewLine));
                fs.Flush();
                fs.Close();
            }
            catch
            {
                retval = false;
                error = EErrorCodes.FileCloseFailed;
            }

            return retval;
        }

        private static void WriteToFile(FileStream fs, string line)
        {
            WriteText(fs, line + Environment.NewLine);
        }

        private static void WriteText(FileStream fs, string text)
        {
            var ary = Encoding.UTF8.GetBytes(text);
            fs.Write(ary, 0, ary.Length);
        }
    }
}
