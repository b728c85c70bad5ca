using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Helpers;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using IxteLix;
using IxteLix.Constants;
using Xunit;
using C1Packet = RmrProtocol.C1Packet;
using CIDNode = RmrProtocol.CIDNode;
using CLocationID = RmrProtocol.CLocationID;

namespace Tests.GRHandler
{
    /// <summary>
    /// The GR handler's headless jobs: meters kept alive, the translation archive, the packet
    /// helpers and the per-job temp folder.
    /// </summary>
    // The archive step sets the process's current folder for a moment, which the push of
    // DeviceTransferTests (in this collection) does too.
    [Collection("QuaneTia converters")]
    public class GRHandlerTests
    {
        private class Recorder : global::GRHandler.Helpers.ISendCommand
        {
            public List<Tuple<string, C1Packet.SPacket>> Sent = new List<Tuple<string, C1Packet.SPacket>>();

            public bool SendCommand(string connectString, C1Packet.SPacket cmd)
            {
                Sent.Add(Tuple.Create(connectString, cmd));
                return true;
            }
        }

        private static CLocationID Location(uint objectId)
        {
            return new CLocationID { IDNode = new[] { new CIDNode { Type = 2, ObjectID = objectId } } };
        }

        private static CMeter Meter(uint objectId)
        {
            return new CMeter { LocationID = Location(objectId), MeterType = 1 };
        }

        private static byte Enable(C1Packet.SPacket packet, EPayloadType expected)
        {
            Tuple<EPayloadType, object> decoded = Decoder.CommandDecoder(packet);
            Assert.Equal(expected, decoded.Item1);
            return expected == EPayloadType.MeterCmd ? ((CMeterCmd)decoded.Item2).Enable : ((CAudioPresenceCmd)decoded.Item2).Enable;
        }

        [Fact]
        public void MeterManagerReEnablesMetersOnEachTickAndDisablesThemOnDispose()
        {
            var sent = new Recorder();
            var manager = new global::GRHandler.Helpers.MeterManager(sent);
            manager.MeterRequest("10.0.0.2:5000", new CMeterCmd { Enable = 1, Meter = new[] { Meter(5) } });

            global::GRHandler.Helpers.MeterManager.ElapsedCallBack(manager);

            Assert.Equal(2, sent.Sent.Count);
            Assert.Equal(1, Enable(sent.Sent[0].Item2, EPayloadType.MeterCmd));
            Assert.Equal(1, Enable(sent.Sent[1].Item2, EPayloadType.AudioPresenceCmd));

            manager.Dispose();

            Assert.Equal(4, sent.Sent.Count);
            Assert.Equal(0, Enable(sent.Sent[2].Item2, EPayloadType.MeterCmd));
            Assert.Equal(0, Enable(sent.Sent[3].Item2, EPayloadType.AudioPresenceCmd));
            Assert.All(sent.Sent, s => Assert.Equal("10.0.0.2:5000", s.Item1));
            Assert.Empty(manager.Meters);
        }

        [Fact]
        public void MeterManagerTickAndStopNameTheKeptMeters()
        {
            var sent = new Recorder();
            using (var manager = new global::GRHandler.Helpers.MeterManager(sent))
            {
                manager.MeterRequest("10.0.0.2:5000", new CMeterCmd { Enable = 1, Meter = new[] { Meter(5), Meter(6) } });

                global::GRHandler.Helpers.MeterManager.ElapsedCallBack(manager);
                manager.StopAll();

                Assert.Equal(new uint[] { 5, 6 }, ((CMeterCmd)Decoder.CommandDecoder(sent.Sent[0].Item2).Item2).Meter.Select(m => m.LocationID.IDNode[0].ObjectID));
                Assert.Equal(new uint[] { 5, 6 }, ((CMeterCmd)Decoder.CommandDecoder(sent.Sent[2].Item2).Item2).Meter.Select(m => m.LocationID.IDNode[0].ObjectID));
            }
        }

        // StopAll runs on each disconnect; the manager is kept for the next connection.
        [Fact]
        public void MeterManagerKeepsMetersAliveAgainAfterStopAll()
        {
            var sent = new Recorder();
            using (var manager = new global::GRHandler.Helpers.MeterManager(sent))
            {
                manager.MeterRequest("10.0.0.2:5000", new CMeterCmd { Enable = 1, Meter = new[] { Meter(5) } });
                manager.StopAll();
                manager.MeterRequest("10.0.0.2:5000", new CMeterCmd { Enable = 1, Meter = new[] { Meter(5) } });

                var timer = (System.Threading.Timer)typeof(global::GRHandler.Helpers.MeterManager).GetField("_timer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(manager);
                timer.Change(0, System.Threading.Timeout.Infinite);
                System.Threading.SpinWait.SpinUntil(() => sent.Sent.Count >= 4, 5000);

                Assert.Equal(1, Enable(sent.Sent[2].Item2, EPayloadType.MeterCmd));
            }
        }

        [Fact]
        public void MeterManagerMatchesMetersByLocationAndType()
        {
            using (var manager = new global::GRHandler.Helpers.MeterManager(new Recorder()))
            {
                manager.MeterRequest("10.0.0.2:5000", new CMeterCmd { Enable = 1, Meter = new[] { Meter(5), Meter(5), Meter(6) } });
                Assert.Equal(2, manager.Meters.Count);

                // A disable names the meter by a new object with an equal location.
                manager.MeterRequest("10.0.0.2:5000", new CMeterCmd { Enable = 0, Meter = new[] { Meter(5) } });

                Assert.Equal(6u, manager.Meters.Single().LocationID.IDNode[0].ObjectID);
            }
        }

        // An audio-presence enable keeps the monitors it names, matched by location, as a
        // meter enable keeps its meters.
        [Fact]
        public void MeterManagerKeepsTheAudioPresenceMonitorsItIsAskedFor()
        {
            using (var manager = new global::GRHandler.Helpers.MeterManager(new Recorder()))
            {
                manager.AudioPresenceRequest("10.0.0.2:5000", new CAudioPresenceCmd { Enable = 1, AudioPresence = new[] { new CAudioPresence { LocationID = Location(5) }, new CAudioPresence { LocationID = Location(5) }, new CAudioPresence { LocationID = Location(6) } } });

                Assert.Equal(new uint[] { 5, 6 }, manager.AUPMeters.Select(m => m.LocationID.IDNode[0].ObjectID));
            }
        }

        [Fact]
        public void MeterManagerTickAndStopNameTheKeptAudioPresenceMonitors()
        {
            var sent = new Recorder();
            using (var manager = new global::GRHandler.Helpers.MeterManager(sent))
            {
                manager.AudioPresenceRequest("10.0.0.2:5000", new CAudioPresenceCmd { Enable = 1, AudioPresence = new[] { new CAudioPresence { LocationID = Location(5) }, new CAudioPresence { LocationID = Location(6) } } });

                global::GRHandler.Helpers.MeterManager.ElapsedCallBack(manager);
                manager.StopAll();

                Assert.Equal(new uint[] { 5, 6 }, ((CAudioPresenceCmd)Decoder.CommandDecoder(sent.Sent[1].Item2).Item2).AudioPresence.Select(m => m.LocationID.IDNode[0].ObjectID));
                Assert.Equal(new uint[] { 5, 6 }, ((CAudioPresenceCmd)Decoder.CommandDecoder(sent.Sent[3].Item2).Item2).AudioPresence.Select(m => m.LocationID.IDNode[0].ObjectID));
            }
        }

        [Fact]
        public void MeterManagerDisablesOnlyTheAudioPresenceMonitorsItNames()
        {
            using (var manager = new global::GRHandler.Helpers.MeterManager(new Recorder()))
            {
                manager.AudioPresenceRequest("10.0.0.2:5000", new CAudioPresenceCmd { Enable = 1, AudioPresence = new[] { new CAudioPresence { LocationID = Location(5) }, new CAudioPresence { LocationID = Location(6) } } });

                manager.AudioPresenceRequest("10.0.0.2:5000", new CAudioPresenceCmd { Enable = 0, AudioPresence = new[] { new CAudioPresence { LocationID = Location(5) } } });

                Assert.Equal(6u, manager.AUPMeters.Single().LocationID.IDNode[0].ObjectID);
            }
        }

        [Fact]
        public void TranslatedFilesArePackedIntoATgzByBareName()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.csv"), "1,2");
            File.WriteAllText(Path.Combine(dir, "sub", "b.csv"), "3,4");
            string before = Directory.GetCurrentDirectory();
            try
            {
                var result = global::GRHandler.Helpers.GRHandlerUtils.CompressTranslatedFiles("solution", dir);

                Assert.Equal(global::GRHandler.GRHandlerReturnCodes.NoError, result.Item2);
                Assert.Equal(dir, Path.GetDirectoryName(result.Item1));
                Assert.Equal(before, Directory.GetCurrentDirectory());
                var names = new List<string>();
                using (var tar = new TarInputStream(new GZipInputStream(File.OpenRead(result.Item1)), null))
                {
                    for (TarEntry entry = tar.GetNextEntry(); entry != null; entry = tar.GetNextEntry())
                    {
                        names.Add(entry.Name);
                    }
                }
                Assert.Equal(new[] { "a.csv", "b.csv" }, names.OrderBy(n => n));
            }
            finally
            {
                Directory.SetCurrentDirectory(before);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PropertyPacketDecodesToTheSameSetValue()
        {
            C1Packet.SPacket packet = global::GRHandler.Helpers.SPacketHelpers.PropertyToSPacket(Location(7), 154, EDataType.UInt_32, 42u);

            Tuple<EPayloadType, object> decoded = Decoder.CommandDecoder(packet);

            Assert.Equal(EPayloadType.SetValue, decoded.Item1);
            var setValue = (CSetValue)decoded.Item2;
            Assert.Equal(154u, setValue.PropertyID);
            Assert.Equal(Location(7), setValue.LocationID);
            Assert.Equal(42u, C1Packet.BytesToObject(setValue.PropertyTypeID, setValue.ValueArray));
        }

        // The device's id and type come back in two SetValue replies; live values are translated
        // with them only once both have come.
        [Fact]
        public void LiveValuesAreTranslatedOnlyOnceTheDeviceIdAndTypeHaveBothCome()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + "_endpoint.txt");
            File.WriteAllText(file, "TABLE - START\nEPT,EPN,BN,PN,PV\n1,1,1,1,-6\nEND\n");
            Type type = typeof(global::GRHandler.GRHandler);
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            using (var handler = new global::GRHandler.GRHandler())
            {
                handler.DeviceLanguage = global::CalsaFen.ConversionLocator.EDeviceLanguage.Epa;
                Action<uint> reply = property => type.GetMethod("DataTunnelDataReceivedHandler", flags).Invoke(handler, new object[] { "10.0.0.2:5000", global::CalsaFen.C1LocatorCommon.EDeviceType.Timpanogos, global::BrilaTor.DataTunnelCommon.EStatusValue.Success, global::BrilaTor.DataTunnelCommon.EDataType.Command,
                    global::GRHandler.Helpers.SPacketHelpers.PropertyToSPacket(new CGreenRiver().GRDevice.LocationID, property, EDataType.UInt_32, 1u) });
                Func<int> translated = () => ((IEnumerable<C1Packet.SPacket>)((System.Runtime.CompilerServices.ITuple)type.GetMethod("TranslateLiveValuesToSPacket", flags).Invoke(handler, new object[] { file }))[1]).Count();

                reply(CGRDevice.DeviceID_PropertyID);
                Assert.Equal(0, translated());

                reply(CGRDevice.DeviceType_PropertyID);
                Assert.Equal(1, translated());
            }
            File.Delete(file);
        }

        [Fact]
        public void FileContextQueuesNamesAndRemovesItsFolderOnDispose()
        {
            string dir;
            using (var context = new global::GRHandler.FileDataContext("10.0.0.2:5000"))
            {
                dir = context.TempDirName;
                Directory.CreateDirectory(Path.Combine(dir, "live"));
                File.WriteAllText(Path.Combine(dir, "live", "values.csv"), "1");
                context.AddFile("values.csv");
                Assert.True(context.MoreToProcess);
                Assert.False(context.RemoveFile("other.csv"));
                Assert.True(context.RemoveFile("values.csv"));
                Assert.False(context.MoreToProcess);
            }
            Assert.False(Directory.Exists(dir));
        }
    }
}
