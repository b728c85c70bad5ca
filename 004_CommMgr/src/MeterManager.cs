/*
 * Keeps reference counts of requested meters, keyed by location and meter type, and of audio
 * presence, keyed by location alone, so many callers can share one subscription. Only the first
 * request for a key sends an enable command, and only the release that drops its count below one
 * sends a disable command; other calls just adjust the count. Commands are built as CMeterCmd or
 * CAudioPresenceCmd packets with Enable 0x01 or 0x00 and handed to the ICommandConsumer given at
 * construction. The batch methods gather every key that changes state into one array and send a
 * single command, or none if nothing changed.
 */
using System;
using System.Collections.Generic;

using IxteLix;
using Common;
using Common.Helpers;
using Common.Interfaces;
using GRHandler;

namespace CommMgr
{
    public class MeterManager
    {
        /// <summary>
        /// Holds one entry per distinct location and meter type pair that is currently enabled; an
        /// entry is removed when its count reaches zero.
        /// </summary>
        private List<ActiveMeter> _activeMeters;
        private List<ActivePresence> _activePresence;

        private ICommandConsumer _commandConsumer;

        public MeterManager(ICommandConsumer commandConsumer)
        {
            _commandConsumer = commandConsumer;
            _activeMeters = new List<ActiveMeter>();
            _activePresence = new List<ActivePresence>();
        }

	    public void AddAudioPresence(CLocationID locationID)	    
	    {
            // Matching relies on CLocationID.Equals. A repeated request only increments the count
            // and sends nothing.
            ActivePresence activePresence = _activePresence.Find(item => item.LocationID.Equals(locationID));
            if (activePresence != null)
            {
                activePresence.AddPresence();
            }
            else
            {
                activePresence = new ActivePresence(locationID);
                _activePresence.Add(activePresence);
                CAudioPresence[] audioPresence = new CAudioPresence[1];
                audioPresence[0] = new CAudioPresence();
                audioPresence[0].LocationID = locationID;
                ActivatePresence(audioPresence);
            }
	    }

        public void RemoveAudioPresence(CLocationID locationID)	    
        {
            ActivePresence activePresence = _activePresence.Find(item => item.LocationID.Equals(locationID));
            if (activePresence != null)
            {
                // The disable command goes out only when the count falls from 1 to 0. A location
                // that was never added is ignored without error.
                if (activePresence.RemovePresence() < 1)
                {
                    _activePresence.Remove(activePresence);
                    CAudioPresence[] audioPresence = new CAudioPresence[1];
                    audioPresence[0] = new CAudioPresence();
                    audioPresence[0].LocationID = locationID;
                    DeactivatePresence(audioPresence);
                }
            }
        }


        public void AddMeter(CLocationID locationID, byte meterType)
        {
            // For example, two AddMeter calls for the same location and type 5 send one enable
            // command and leave a count of 2. The first RemoveMeter then only lowers the count to
            // 1 and sends nothing.
            ActiveMeter activeMeter = _activeMeters.Find(item => item.LocationID.Equals(locationID) && item.MeterType == meterType);
            if (activeMeter != null)
            {
                activeMeter.AddMeter();
            }
            else
            {
                activeMeter = new ActiveMeter(locationID, meterType);
                _activeMeters.Add(activeMeter);
                CMeter[] meter = new CMeter[1];
                meter[0] = new CMeter();
                meter[0].LocationID = locationID;
                meter[0].MeterType = meterType;
                ActivateMeters(meter);
            }
        }

        public void AddMeters(CMeter[] meters)
        {
            // Starts empty and grows by one slot for each new key, so it ends up holding exactly
            // the pairs that were not yet active.
            CMeter[] newMeters = new CMeter[0];
            int count = 0;
            foreach (CMeter meter in meters)
            {
                // A new ActiveMeter joins the list before the next element is checked. As a
                // result, a pair repeated within the same array is sent once and counted twice.
                ActiveMeter activeMeter = _activeMeters.Find(item => item.LocationID.Equals(meter.LocationID) && item.MeterType == meter.MeterType);
                if (activeMeter != null)
                {
                    activeMeter.AddMeter();
                }
                else
                {
                    activeMeter = new ActiveMeter(meter.LocationID, meter.MeterType);
                    _activeMeters.Add(activeMeter);
                    Array.Resize(ref newMeters, ++count);
                    newMeters[count - 1] = new CMeter();
                    newMeters[count - 1].LocationID = meter.LocationID;
                    newMeters[count - 1].MeterType = meter.MeterType;
                }
            }
            // An empty input, or one holding only pairs that are already active, sends no command.
            if (newMeters.Length != 0) ActivateMeters(newMeters);
        }

        public void RemoveMeter(CLocationID locationID, byte meterType)
        {
            ActiveMeter activeMeter = _activeMeters.Find(item => item.LocationID.Equals(locationID) && item.MeterType == meterType);
            if (activeMeter != null)
            {
                if (activeMeter.RemoveMeter() < 1)
                {
                    _activeMeters.Remove(activeMeter);
                    CMeter[] meter = new CMeter[1];
                    meter[0] = new CMeter();
                    meter[0].LocationID = locationID;
                    meter[0].MeterType = meterType;
                    DeactivateMeters(meter);
                }
            }
        }

        public void RemoveMeters(CMeter[] meters)
        {
            CMeter[] removedMeters = new CMeter[0];
            int count = 0;
            foreach (CMeter meter in meters)
            {
                ActiveMeter activeMeter = _activeMeters.Find(item => item.LocationID.Equals(meter.LocationID) && item.MeterType == meter.MeterType);
                // The && short-circuits, so RemoveMeter is called only on an entry that was found.
                // Each call lowers the count by one even when it stays above zero, and only pairs
                // that reach zero are collected for the disable command.
                if ((activeMeter != null) && (activeMeter.RemoveMeter() < 1))
                {
                    Array.Resize(ref removedMeters, ++count);
                    removedMeters[count - 1] = new CMeter();
                    removedMeters[count - 1].LocationID = meter.LocationID;
                    removedMeters[count - 1].MeterType = meter.MeterType;
                    _activeMeters.Remove(activeMeter);
                }
            }
            if (removedMeters.Length != 0) DeactivateMeters(removedMeters);
        }

        private void ActivatePresence(CAudioPresence[] audioPresence)
        {
            CAudioPresenceCmd presenceCommand = new CAudioPresenceCmd();
            presenceCommand.Enable = 0x01;
            // The elements are copied into a new array owned by the command rather than assigning
            // the caller's array to it.
            presenceCommand.AudioPresence = new CAudioPresence[audioPresence.Length];
            for (int i = 0; i < presenceCommand.AudioPresence.Length; i++)
            {
                presenceCommand.AudioPresence[i] = audioPresence[i];
            }
            _commandConsumer.SendCommand(presenceCommand.GetPacketData());
        }

        private void DeactivatePresence(CAudioPresence[] audioPresence)
        {
            CAudioPresenceCmd presenceCommand = new CAudioPresenceCmd();
            // Differs from ActivatePresence only in setting Enable to 0x00.
            presenceCommand.Enable = 0x00;
            presenceCommand.AudioPresence = new CAudioPresence[audioPresence.Length];
            for (int i = 0; i < presenceCommand.AudioPresence.Length; i++)
            {
                presenceCommand.AudioPresence[i] = audioPresence[i];
            }
            _commandConsumer.SendCommand(presenceCommand.GetPacketData());
        }

        /// <summary>
        /// Serves both single and batch enables; the array length decides how many meters the one
        /// packet carries.
        /// </summary>
        private void ActivateMeters(CMeter[] meters)
        {
            CMeterCmd meterCommand = new CMeterCmd();
            meterCommand.Enable = 0x01;
            meterCommand.Meter = new CMeter[meters.Length];
            for (int i = 0; i < meterCommand.Meter.Length; i++)
            {
                meterCommand.Meter[i] = meters[i];
            }
            _commandConsumer.SendCommand(meterCommand.GetPacketData());
        }

        private void DeactivateMeters(CMeter[] meters)
        {
            CMeterCmd meterCommand = new CMeterCmd();
            meterCommand.Enable = 0x00;
            meterCommand.Meter = new CMeter[meters.Length];
            for (int i = 0; i < meterCommand.Meter.Length; i++)
            {
                meterCommand.Meter[i] = meters[i];
            }
            _commandConsumer.SendCommand(meterCommand.GetPacketData());
        }
    }

    /// <summary>
    /// Counts how many outstanding requests share one location and meter type. A new instance
    /// starts at one because it is created for the first request.
    /// </summary>
    public class ActiveMeter
    {
        private CLocationID _locationID;
        private byte _meterType;
        private int _referenceCount;

        public ActiveMeter(CLocationID locationID, byte meterType)
        {
            _locationID = locationID;
            _meterType = meterType;
            _referenceCount = 1;
        }

        public CLocationID LocationID
        {
            get
            {
                return _locationID;
            }
        }

        public byte MeterType
        {
            get
            {
                return _meterType;
            }
        }

        public int ReferenceCount
        {
            get
            {
                return _referenceCount;
            }
        }

        public void AddMeter()
        {
            _referenceCount++;
        }

        /// <summary>
        /// Returns the count after the decrement; MeterManager treats a result below 1 as the last
        /// release and drops the entry.
        /// </summary>
        public int RemoveMeter()
        {
            return --_referenceCount;
        }
    }

    /// <summary>
    /// Uses the same reference-counting scheme as ActiveMeter, but keyed by location alone, for
    /// audio presence.
    /// </summary>
    public class ActivePresence
    {
        private CLocationID _locationID;
        private int _referenceCount;

        public ActivePresence(CLocationID locationID)
        {
            _locationID = locationID;
            _referenceCount = 1;
        }

        public CLocationID LocationID
        {
            get
            {
                return _locationID;
            }
        }

        public int ReferenceCount
        {
            get
            {
                return _referenceCount;
            }
        }

        public void AddPresence()
        {
            _referenceCount++;
        }

        public int RemovePresence()
        {
            return --_referenceCount;
        }
    }

}
