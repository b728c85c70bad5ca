using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;

using IxteLix;     // CMeter etc..
using System.Threading;

namespace GRHandler.Helpers
{
    /// <summary>
    /// Keeps the requested meters and audio-presence monitors and, while either list holds entries,
    /// re-sends enable commands every sixty seconds to the last connect string received.
    /// </summary>
    public class MeterManager : IDisposable
    {
        System.Threading.Timer _timer;
        List<CMeter> _meters;
        List<CAudioPresence> _aupMeters;
        ISendCommand _commandConsumer;
        string _connectString;
        /// <summary>
        /// 1000 * 60 * 1 = 60,000 ms, used as both the timer's first delay and its period.
        /// </summary>
        const int SIXTYSECONDS = (1000 * 60 * 1);


        public MeterManager(ISendCommand commandConsumer) 
        {
            _commandConsumer = commandConsumer;
            _meters = new List<CMeter>();
            _aupMeters = new List<CAudioPresence>();

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~MeterManager() { Dispose(false); }

        /// <summary>
        /// Only the disposing path touches the timer and the lists; the finalizer path does nothing
        /// here.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_timer != null)
                {
                    // StopAll sends the disable commands before it disposes and drops the timer, so
                    // the remote side also stops metering.
                    StopAll();
                }
                _meters.Clear();
                _aupMeters.Clear();
            }
        }

        public IList<CMeter> Meters
        {
            // the meters that I manage...
            get { return _meters; }
        }

        public IList<CAudioPresence> AUPMeters
        {
            get { return _aupMeters; }
        }

        public ISendCommand CmdConsumer
        {
            get { return _commandConsumer; }
        }

        public string ConnectString
        {
            get { return _connectString; }
        }

        private void StopTimer()
        {
            // The timer is dropped only when both lists are empty; one entry left in either list
            // keeps it running.
            if ((_aupMeters.Count() < 1) && (_meters.Count() < 1) && (_timer != null))
            {
                _timer.Dispose();
                _timer = null;
            }
        }


        public void StopAll()
        {
            // force all meters to stop
            // and turn off that timer....
            CMeterCmd mc = MakeMeterCmd(this.Meters, 0);
            this.CmdConsumer.SendCommand(this.ConnectString, mc.GetPacketData());

            CAudioPresenceCmd apc = MakeAUPCmd(this._aupMeters, 0);
            this.CmdConsumer.SendCommand(this.ConnectString, apc.GetPacketData());
            // The timer is dropped, so the next request after a reconnect starts a new one.
            if (_timer != null) _timer.Dispose();
            _timer = null;

        }


        /// <summary>
        /// the timer handler, pumps out updated meter commands to the connect string
        /// </summary>
        /// <param name="state"></param>
        public static void ElapsedCallBack(object state)
        {
            // State is the MeterManager handed to the timer; any other object is ignored.
            MeterManager lmm = state as MeterManager;
            if (lmm != null)
            {
                // Each tick re-sends enable (1) for meters and for audio presence, even when one
                // list is empty.
                CMeterCmd cmd = MakeMeterCmd(lmm.Meters, 1);
                lmm.CmdConsumer.SendCommand(lmm.ConnectString, cmd.GetPacketData());

                CAudioPresenceCmd apc = MakeAUPCmd(lmm.AUPMeters, 1);
                lmm.CmdConsumer.SendCommand(lmm.ConnectString, apc.GetPacketData());
               
            }
        }

        /// <summary>
        /// meter request from the cloud..
        /// </summary>
        /// <param name="connectStr">the connect string on needs to respond on.</param>
        /// <param name="meterCmd">System Request to make appear. Based on data in the cmd object.</param>
        public void MeterRequest(string connectStr, CMeterCmd meterCmd)
        {
            // Overwrites the connect string, so every timer send goes to whichever string arrived
            // last, for both lists.
            _connectString = connectStr;
            // Any Enable value other than 1 is handled as a removal.
            if (1 == meterCmd.Enable)
            {
                // only enable
                AddMeters(meterCmd.Meter);
            }
            else
            {
                RemoveMeters(meterCmd.Meter);
            }

        }

        private void RemoveMeters(CMeter[] cMeter)
        {
            foreach (CMeter m in cMeter)
            {
                // Meters are matched on LocationID plus MeterType, so one location can hold one
                // meter of each type.
                CMeter item = _meters.Find(p => (p.LocationID.Equals(m.LocationID) && (p.MeterType == m.MeterType)));
                if (item != null)
                {
                    _meters.Remove(item);
                }
            }

            StopTimer();
        }

        public void AddMeters(CMeter[] meters)
        {
            foreach (CMeter m in meters)
            {
                CMeter item = _meters.Find(p => (p.LocationID.Equals(m.LocationID) && (p.MeterType == m.MeterType)));
                // Duplicates are skipped; a repeated request only makes sure the timer exists.
                if (item == null)
                {
                    _meters.Add(m);
                }
                
            }
            // A timer is created only when none exists, keeping a single cycle; the first send
            // comes after sixty seconds, not at once.
            if (_timer == null)
            {
                this._timer = new System.Threading.Timer(ElapsedCallBack, this, SIXTYSECONDS, SIXTYSECONDS);
            }
        }

        internal void AudioPresenceRequest(string connectionString, CAudioPresenceCmd aupCmd)
        {
            _connectString = connectionString;
            if (1 == aupCmd.Enable)
            {
                AddAUP(aupCmd.AudioPresence);
            }
            else
            {
                RemoveAUP(aupCmd.AudioPresence);
            }
        }

        private void RemoveAUP(CAudioPresence[] cAudioPresence)
        {
            foreach (CAudioPresence m in cAudioPresence)
            {
                CAudioPresence item = _aupMeters.Find(p => (p.LocationID.Equals(m.LocationID)));
                if (item != null)
                {
                    _aupMeters.Remove(item);
                }

            }

            // Monitors not named stay, so StopTimer below keeps the timer while any of them is left.
            StopTimer();
        }

        private void AddAUP(CAudioPresence[] cAudioPresence)
        {
            foreach (CAudioPresence m in cAudioPresence)
            {
                CAudioPresence item = _aupMeters.Find(p => (p.LocationID.Equals(m.LocationID)));
                if (item == null)
                {
                    _aupMeters.Add(m);
                }
            }
            if (this._timer == null)
            {
                this._timer = new System.Threading.Timer(ElapsedCallBack, this, SIXTYSECONDS, SIXTYSECONDS);

            }
        }

        /// <summary>
        /// The command carries the given meters and the enable flag: 1 enables, 0 disables.
        /// </summary>
        public static CMeterCmd MakeMeterCmd(IList<CMeter> meters, byte enable)
        {
            CMeterCmd cmd = new CMeterCmd();

            cmd.Enable = enable;
            cmd.Meter = meters.ToArray();

            return cmd;
        }

        public static CAudioPresenceCmd MakeAUPCmd(IList<CAudioPresence> audioP, byte enable)
        {
            CAudioPresenceCmd cmd = new CAudioPresenceCmd();
            cmd.Enable = enable;
            cmd.AudioPresence = audioP.ToArray();

            return cmd;
        }
    }
}
