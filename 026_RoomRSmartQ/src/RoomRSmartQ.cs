using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IxteLix;
using EPayloadType = IxteLix.Constants.EPayloadType;

namespace RoomRSmartQ
{
    /// <summary>
    /// One queued command. It holds the wire payload type as a byte plus the command object it came
    /// from.
    /// </summary>
    class RoomRSmartQueueItem
    {
        public byte CommandID { get; set; }
        public object Command { get; set; }

        public RoomRSmartQueueItem()
        {
            CommandID = 0;
            Command = new object();
        }

        public RoomRSmartQueueItem(byte id, object command):this()
        {
            CommandID = id;
            Command = command;
        }

        /// <summary>
        /// A copy constructor. Command is a reference, so the copy and the source point to the same
        /// command object.
        /// </summary>
        public RoomRSmartQueueItem(RoomRSmartQueueItem other):this()
        {
            SetValues(other);
        }

        public void SetValues(RoomRSmartQueueItem other)
        {
            CommandID = other.CommandID;
            Command = other.Command;
        }

        /// <summary>
        /// The hash is the command ID, so every item of one payload type gets the same hash.
        /// </summary>
        public override int GetHashCode()
        {
 	         return CommandID;
        }
    }

    public class RoomRSmartQueue : IDisposable
    {
        /// <summary>
        /// Lower values mean more urgent and are served first by GetNextDictionaryItem. All (5) is
        /// only valid for ClearQueue and GetCount, and AddItem rejects it.
        /// </summary>
        public enum EPriority:byte
        {
            Highest = 0,
            High = 1,
            Medium = 2,
            Low = 3,
            Lowest = 4,        
            All = 5,
        }
        #region members
        /// <summary>
        /// RemoveCount counts entries that a merge replaced or dropped. It is not the number of
        /// commands sent. ClearQueue resets it to zero.
        /// </summary>
        private ulong _RemoveCount;

        private List<RoomRSmartQueueItem> _HighestQueue = new List<RoomRSmartQueueItem>();
        private object _HighestQueueSync = new object();

        private List<RoomRSmartQueueItem> _HighQueue = new List<RoomRSmartQueueItem>();
        private object _HighQueueSync = new object();

        private List<RoomRSmartQueueItem> _MediumQueue = new List<RoomRSmartQueueItem>();
        private object _MediumQueueSync = new object();

        private List<RoomRSmartQueueItem> _LowQueue = new List<RoomRSmartQueueItem>();
        private object _LowQueueSync = new object();

        private List<RoomRSmartQueueItem> _LowestQueue = new List<RoomRSmartQueueItem>();
        private object _LowestQueueSync = new object();

        #endregion members

        #region constructors
        public RoomRSmartQueue()
        {

        }

        /// <summary>
        /// The finalizer runs the same clearing as Dispose. GC.SuppressFinalize is never called, so
        /// a disposed queue is still cleared again during finalization.
        /// </summary>
        ~RoomRSmartQueue()
        {
            ((IDisposable)this).Dispose();
        }
        #endregion constructors

        #region properties

        public UInt64 RemoveCount
        {
            get { return _RemoveCount; }
        }

        #endregion properties

        #region methods
        /// <summary>
        /// Queues a command object at the given priority, Medium by default. Returns false when the
        /// type has no command ID mapping, when All is passed, or when any other exception is
        /// thrown. Nothing is rethrown to the caller.
        /// </summary>
        public bool AddItem(object obj, EPriority priority = EPriority.Medium)
        {
            bool rtn = true;

            try
            {
                //Generate an SQ Cmd
                RoomRSmartQueueItem smartCmd = new RoomRSmartQueueItem(GetCommandID(obj), obj);

                rtn = AddToQueue(smartCmd, priority);
            }
            catch (Exception)
            {

                rtn = false;           
            }

            return rtn;

        }

        /// <summary>
        /// Queues a command rebuilt from a received packet. The item's ID is taken straight from
        /// the packet header's payload type. Returns false on any exception, including payload
        /// types that cannot be rebuilt.
        /// </summary>
        public bool AddItem(IxteLix.C1Packet.SPacket packet, EPriority priority = EPriority.Medium)
        {
            bool rtn = true;

            try
            {
                RoomRSmartQueueItem smartCmd = new RoomRSmartQueueItem((byte)packet.Payload.Header.PayloadType ,GetObjectFromPacket(packet));

                rtn = AddToQueue(smartCmd, priority);
            }
            catch (Exception)
            {             
                rtn = false;              
            }

            return rtn;
        }
        
        /// <summary>
        /// Empties one list, or every list for All, and always resets RemoveCount to zero. That
        /// reset happens even when only a single priority is cleared.
        /// </summary>
        public void ClearQueue(EPriority priority = EPriority.All)
        {
            switch (priority)
            {
                case EPriority.All:
                    {
                        ClearHighQueue();
                        ClearHighestQueue();
                        ClearLowQueue();
                        ClearLowestQueue();
                        ClearMediumQueue();
                    }
                    break;
                case EPriority.High:
                    {
                        ClearHighQueue();
                    }
                    break;
                case EPriority.Highest:
                    {
                        ClearHighestQueue();
                    }
                    break;
                case EPriority.Low:
                    {
                        ClearLowQueue();
                    }
                    break;
                case EPriority.Lowest:
                    {
                        ClearLowestQueue();
                    }
                    break;
                case EPriority.Medium:
                    {
                        ClearMediumQueue();
                    }
                    break;
            }

            //Clear RemoveCount
            _RemoveCount = 0;
        }

        /// <summary>
        /// Counts read the lists without taking their locks, so a value taken while other threads
        /// add or remove items can already be stale. For All, the result is the sum of five
        /// separate reads.
        /// </summary>
        public int GetCount(EPriority priority = EPriority.Medium)
        {
            int count = 0;

            switch (priority)
            {
                case EPriority.All:
                    count = _HighestQueue.Count + _HighQueue.Count + _LowestQueue.Count + _LowQueue.Count + _MediumQueue.Count;
                    break;
                case EPriority.High:
                    count = _HighQueue.Count;
                    break;
                case EPriority.Highest:
                    count = _HighestQueue.Count;
                    break;
                case EPriority.Low:
                    count = _LowQueue.Count;
                    break;
                case EPriority.Lowest:
                    count = _LowestQueue.Count;
                    break;
                case EPriority.Medium:
                    count = _MediumQueue.Count;
                    break;
                default:
                    break;
            }

            return count;
        }

        public IxteLix.C1Packet.SPacket? GetNextItem()
        {
            return GetNextDictionaryItem();         
        }

        /// <summary>
        /// Wraps both objects the same way AddToQueue does and compares them with the item's
        /// Equals. This gives the same equality test the merge uses. It throws
        /// NotImplementedException for unmapped types, because the exception is not caught here.
        /// </summary>
        public static bool AreCommandsEqual(object cmd1, object cmd2)
        {
            RoomRSmartQueueItem smartCmd1 = new RoomRSmartQueueItem(GetCommandID(cmd1), cmd1);
            RoomRSmartQueueItem smartCmd2 = new RoomRSmartQueueItem(GetCommandID(cmd2), cmd2);

            return smartCmd1.Equals(smartCmd2);
        }
        #endregion methods

        #region privatemethods

               /// <summary>
               /// Sends the item to the list for its priority under that list's own lock. All is
               /// not a real list, so it is rejected with false. An out-of-range value falls to the
               /// default branch and returns true without adding anything.
               /// </summary>
               private bool AddToQueue(RoomRSmartQueueItem item, EPriority priority)
        {
            bool rtn = true;

            switch (priority)
            {
                case EPriority.All:
                {
                    rtn = false;
                }
                    break;
                case EPriority.High:
                {
                    lock (_HighQueueSync)
                    {
                        rtn = AddToQueue(item, _HighQueue);
                    }
                }
                    break;
                case EPriority.Highest:
                {
                    lock (_HighestQueueSync)
                    {
                        rtn = AddToQueue(item, _HighestQueue);
                    }
                }
                    break;
                case EPriority.Low:
                {
                    lock (_LowQueueSync)
                    {
                        rtn = AddToQueue(item, _LowQueue);
                    }
                }
                    break;
                case EPriority.Lowest:
                {
                    lock(_LowestQueueSync)
                    {
                        rtn = AddToQueue(item, _LowestQueue);
                    }
                }
                    break;
                case EPriority.Medium:
                {
                    lock (_MediumQueueSync)
                    {
                        rtn = AddToQueue(item, _MediumQueue);
                    }
                }
                    break;
                default:
                    break;
            }

            return rtn;
        }

        /// <summary>
        /// Merges the item into one priority list, and the caller must hold that list's lock. The
        /// first entry that compares equal is overwritten in place, so the new command keeps the
        /// older one's position in the send order instead of moving to the back. Each replacement
        /// adds one to RemoveCount. Only when nothing matched is the item appended at the end.
        /// </summary>
        private bool AddToQueue(RoomRSmartQueueItem item, List<RoomRSmartQueueItem> queue)
        {
            bool rtn = true;

            // The count is taken once before the loop. The loop only replaces entries and never
            // inserts or removes, so the length stays valid while it runs.
            int length = queue.Count;
            bool addedItem = false;
            List<int> removeDupIndex = new List<int>();

            for (int i = 0; i < length; i++)
            {
                if (queue[i].Equals(item))
                {
                    if (!addedItem)
                    {
                        // RemoveAt followed by Insert at the same index replaces the entry without
                        // shifting any other item. For example, with [a, b, c] and a match at
                        // index 1, the result is [a, new, c].
                        queue.RemoveAt(i);
                        queue.Insert(i, item);
                        addedItem = true;
                        _RemoveCount++;
                    }
                    else
                    {
                        // Later matches are only recorded here. Removing them inside the loop
                        // would shift the indexes that are still to be visited.
                        removeDupIndex.Add(i);
                    }
                }
            }

            if (!addedItem)
            {
                queue.Add(item);
            }

            // The loop runs backwards from the count of recorded duplicates, and every pass adds
            // one to RemoveCount. Two recorded duplicates mean two removals and RemoveCount rising
            // by two.
            for (int i = removeDupIndex.Count; i > 0; i--)
            {
                queue.RemoveAt(i-1);
                _RemoveCount++;
            }

            return rtn;
        }

        private void ClearHighQueue()
        {
             lock(_HighQueueSync)
             {
                _HighQueue.Clear();                   
             }
        }

        private void ClearHighestQueue()
        {
            lock (_HighestQueueSync)
            {
                _HighestQueue.Clear();
            }
        }

        private void ClearLowQueue()
        {
            lock(_LowQueueSync)
            {
                _LowQueue.Clear();
            }
        }

        private void ClearLowestQueue()
        {
            lock(_LowestQueueSync)
            {
                _LowestQueue.Clear();
            }
        }

        private void ClearMediumQueue()
        {
            lock(_MediumQueueSync)
            {
                _MediumQueue.Clear();
            }           
        }

        /// <summary>
        /// Maps a command object to the byte of its payload type by testing its runtime type in
        /// order. A type with no branch here throws NotImplementedException, and a null object
        /// throws NullReferenceException on GetType. Add a branch here whenever a new command class
        /// is introduced, or AddItem will return false for it.
        /// </summary>
        private static byte GetCommandID(object obj)
        {
            //Determine the type of object and proper CommandID
            byte rtn = 0;   //Default to discovery

            if (obj is CSetValue) { rtn = (byte)CSetValue.PayloadType; }
            else if (obj is CMatrixCmd) { rtn = (byte)CMatrixCmd.PayloadType; }
            else if (obj is CClearMatrix) { rtn = (byte)CClearMatrix.PayloadType; }
            else if (obj is CRunCommand) { rtn = (byte)CRunCommand.PayloadType; }
            else if (obj is CVersionCmd) { rtn = (byte)CVersionCmd.PayloadType; }
            else if (obj is CGetLiveValues) { rtn = (byte)CGetLiveValues.PayloadType; }
            else if (obj is CGetValue) { rtn = (byte)CGetValue.PayloadType; }
            else if (obj is CSetSystemFileCmd) { rtn = (byte)CSetSystemFileCmd.PayloadType; }

            else if (obj is CPassFilterCmd) { rtn = (byte)CPassFilterCmd.PayloadType; }
            else if (obj is CShelvingFilterCmd) { rtn = (byte)CShelvingFilterCmd.PayloadType; }
            else if (obj is CPeqFilterCmd) { rtn = (byte)CPeqFilterCmd.PayloadType; }
            else if (obj is CHornFilterCmd) { rtn = (byte)CHornFilterCmd.PayloadType; }
            else if (obj is CCrossoverFilterCmd) { rtn = (byte)CCrossoverFilterCmd.PayloadType; }
            else if (obj is CNotchFilterCmd) { rtn = (byte)CNotchFilterCmd.PayloadType; }
            else if (obj is CClearFilter) { rtn = (byte)CClearFilter.PayloadType; }

                        
            else if (obj is CConnect) { rtn = (byte)CConnect.PayloadType; }
            else if (obj is CDanteGlobalPortCmd) { rtn = (byte)CDanteGlobalPortCmd.PayloadType; }
            else if (obj is CDeleteFiles) { rtn = (byte)CDeleteFiles.PayloadType; }
            else if (obj is CDisconnect) { rtn = (byte)CDisconnect.PayloadType; }
            else if (obj is CDiscovery) { rtn = (byte)CDiscovery.PayloadType; }
            else if (obj is CFirmwareUpgradeStatus) { rtn = (byte)CFirmwareUpgradeStatus.PayloadType; }
            else if (obj is CFirmwareUpdate) { rtn = (byte)CFirmwareUpdate.PayloadType; }
            else if (obj is CGetLog) { rtn = (byte)CGetLog.PayloadType; }
            else if (obj is CGetSystemFileCmd) { rtn = (byte)CGetSystemFileCmd.PayloadType; }
            else if (obj is CGpioOutputPinUpdate) { rtn = (byte)CGpioOutputPinUpdate.PayloadType; }
            else if (obj is CMacroDelay) { rtn = (byte)CMacroDelay.PayloadType; }
            else if (obj is CMeter) { rtn = (byte)CMeter.PayloadType; }
            else if (obj is CSystemDefault) { rtn = (byte)CSystemDefault.PayloadType; }
            else if (obj is CSystemReset) { rtn = (byte)CSystemReset.PayloadType; }
            else if (obj is CSystemShutdown) { rtn = (byte)CSystemShutdown.PayloadType; }
            else if (obj is CTransferFile) { rtn = (byte)CTransferFile.PayloadType; }
            else if (obj is CVTable) { rtn = (byte)CVTable.PayloadType; }
            else if (obj is CHeartBeat) { rtn = (byte)CHeartBeat.PayloadType; }
            else if (obj is CFileContainer) { rtn = (byte)CFileContainer.PayloadType; }
            
            else
            { throw new NotImplementedException(string.Format("Command {0} not implemented.", obj.GetType().ToString())); }

            return rtn;
                    }

        /// <summary>
        /// Takes the head of the first non-empty list in strict priority order: Highest, High,
        /// Medium, Low, Lowest. A lower list is served only when every higher list was empty at the
        /// moment it was checked. Each lock is held only while its own list is read, so a
        /// higher-priority add can arrive after that list has been passed over.
        /// </summary>
        private IxteLix.C1Packet.SPacket? GetNextDictionaryItem()
        {
            IxteLix.C1Packet.SPacket? rtn = new IxteLix.C1Packet.SPacket?();
            RoomRSmartQueueItem getCmd = null;

            lock (_HighestQueueSync)
            {
                if (_HighestQueue.Count > 0)
                {
                    // The head is copied before RemoveAt, so the item survives after it leaves the
                    // list. The copy shares the same Command reference.
                    getCmd = new RoomRSmartQueueItem(_HighestQueue[0]);
                    _HighestQueue.RemoveAt(0);
                }
            }

            if (getCmd == null)
            {
                lock (_HighQueueSync)
                {
                    if (_HighQueue.Count > 0)
                    {
                        getCmd = new RoomRSmartQueueItem(_HighQueue[0]);
                        _HighQueue.RemoveAt(0);
                    }
                }
            }

            if (getCmd == null)
            {
                lock (_MediumQueueSync)
                {
                    if (_MediumQueue.Count > 0)
                    {
                        getCmd = new RoomRSmartQueueItem(_MediumQueue[0]);
                        _MediumQueue.RemoveAt(0);
                    }
                }
            }

            if (getCmd == null)
            {
                lock (_LowQueueSync)
                {
                    if (_LowQueue.Count > 0)
                    {
                        getCmd = new RoomRSmartQueueItem(_LowQueue[0]);
                        _LowQueue.RemoveAt(0);
                    }
                }
            }

            if (getCmd == null)
            {
                lock (_LowestQueueSync)
                {
                    if (_LowestQueue.Count > 0)
                    {
                        getCmd = new RoomRSmartQueueItem(_LowestQueue[0]);
                        _LowestQueue.RemoveAt(0);
                    }
                }
            }

            // When every list is empty the result stays a Nullable with no value, and callers must
            // check HasValue before use.
            if (getCmd != null)
            {
                rtn = GetPacket(getCmd);
            }

            return rtn;
        }

        /// <summary>
        /// Rebuilds a command object from the payload type in a received packet's header. Payload
        /// types with no case throw NotImplementedException, and AddItem turns that into a false
        /// return.
        /// </summary>
        private object GetObjectFromPacket(C1Packet.SPacket packet)
        {
            object rtn = null;

                switch ((byte)packet.Payload.Header.PayloadType)
                {
                    case (byte)CClearMatrix.PayloadType:
                        {
                            rtn = new CClearMatrix();
                            ((CClearMatrix)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CConnect.PayloadType:
                        {
                            rtn = new CConnect();
                            ((CConnect)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CDanteGlobalPortCmd.PayloadType:
                        {
                            rtn = new CDanteGlobalPortCmd();
                            ((CDanteGlobalPortCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CDeleteFiles.PayloadType:
                        {
                            rtn = new CDeleteFiles();
                            ((CDeleteFiles)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CDisconnect.PayloadType:
                        {
                            rtn = new CDisconnect();
                            ((CDisconnect)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CDiscovery.PayloadType:
                        {
                            rtn = new CDiscovery();
                            ((CDiscovery)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CFirmwareUpgradeStatus.PayloadType:
                        {
                            rtn = new CFirmwareUpgradeStatus();
                            ((CFirmwareUpgradeStatus)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CFirmwareUpdate.PayloadType:
                        {
                            rtn = new CFirmwareUpdate();
                            ((CFirmwareUpdate)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CGetLiveValues.PayloadType:
                        {
                            rtn = new CGetLiveValues();
                            ((CGetLiveValues)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CGetLog.PayloadType:
                        {
                            rtn = new CGetLog();
                            ((CGetLog)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CGetSystemFileCmd.PayloadType:
                        {
                            rtn = new CGetSystemFileCmd();
                            ((CGetSystemFileCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CGetValue.PayloadType:
                        {
                            rtn = new CGetValue();
                            ((CGetValue)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CGpioOutputPinUpdate.PayloadType:
                        {
                            rtn = new CGpioOutputPinUpdate();
                            ((CGpioOutputPinUpdate)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CMacroDelay.PayloadType:
                        {
                            rtn = new CMacroDelay();
                            ((CMacroDelay)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CMatrixCmd.PayloadType:
                        {
                            rtn = new CMatrixCmd();
                            ((CMatrixCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CMeter.PayloadType:
                        {
                            // The METER payload type is rebuilt as CMeterCmd. That is the same
                            // class GetPacket casts to for METER_CMD.
                            rtn = new CMeterCmd();
                            ((CMeterCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CRunCommand.PayloadType:
                        {
                            rtn = new CRunCommand();
                            ((CRunCommand)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CSetSystemFileCmd.PayloadType:
                        {
                            rtn = new CSetSystemFileCmd();
                            ((CSetSystemFileCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CSetValue.PayloadType:
                        {
                            rtn = new CSetValue();
                            ((CSetValue)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CSystemDefault.PayloadType:
                        {
                            rtn = new CSystemDefault();
                            ((CSystemDefault)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CSystemReset.PayloadType:
                        {
                            rtn = new CSystemReset();
                            ((CSystemReset)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CSystemShutdown.PayloadType:
                        {
                            rtn = new CSystemShutdown();
                            ((CSystemShutdown)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CTransferFile.PayloadType:
                        {
                            rtn = new CTransferFile();
                            ((CTransferFile)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CVersionCmd.PayloadType:
                        {
                            rtn = new CVersionCmd();
                            ((CVersionCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CVTable.PayloadType:
                        {
                            // The VTable payload type is rebuilt as CVTableCmd, matching the cast
                            // used in GetPacket.
                            rtn = new CVTableCmd();
                            ((CVTableCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CCrossoverFilterCmd.PayloadType:
                        {
                            rtn = new CCrossoverFilterCmd();
                            ((CCrossoverFilterCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CFileContainer.PayloadType:
                        {
                            rtn = new CFileContainer();
                            ((CFileContainer)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CHeartBeat.PayloadType:
                        {
                            rtn = new CHeartBeat();
                            ((CHeartBeat)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CHornFilterCmd.PayloadType:
                        {
                            rtn = new CHornFilterCmd();
                            ((CHornFilterCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CNotchFilterCmd.PayloadType:
                        {
                            rtn = new CNotchFilterCmd();
                            ((CNotchFilterCmd)rtn).SetPacketData(packet);
                        }
                        break;

                    case (byte)CPassFilterCmd.PayloadType:
                        {
                            rtn = new CPassFilterCmd();
                            ((CPassFilterCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CPeqFilterCmd.PayloadType:
                        {
                            rtn = new CPeqFilterCmd();
                            ((CPeqFilterCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CShelvingFilterCmd.PayloadType:
                        {
                            rtn = new CShelvingFilterCmd();
                            ((CShelvingFilterCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CClearFilter.PayloadType:
                        {
                            rtn = new CClearFilter();
                            ((CClearFilter)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)CAudioPresenceCmd.PayloadType:
                        {
                            rtn = new CAudioPresenceCmd();
                            ((CAudioPresenceCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    default:
                        {
                            throw new NotImplementedException(string.Format("Command {0} not implemented", ((IxteLix.Constants.EPayloadType)packet.Payload.Header.PayloadType).ToString()));
                        }
                    }


            return rtn;
        }

        /// <summary>
        /// Builds a ready-to-send packet from the item's CommandID. The header gets the payload
        /// type and its byte length cast to ushort, then the payload bytes follow. The cast on
        /// Command has to match the ID, or an InvalidCastException is thrown. An ID with no case
        /// here throws NotImplementedException.
        /// </summary>
        private IxteLix.C1Packet.SPacket? GetPacket(RoomRSmartQueueItem qItem)
        {
            IxteLix.C1Packet.SPacket? rtn = new IxteLix.C1Packet.SPacket?();

            switch ((IxteLix.Constants.EPayloadType)qItem.CommandID)
            {
                case EPayloadType.CLEAR_MATRIX_CMD:
                    {
                        CClearMatrix.SPayload payload = ((CClearMatrix)qItem.Command).GetPayload();
                        // The byte length is cast to ushort, so a payload of 65536 bytes or more
                        // wraps around. For example, 65540 becomes 4.
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CClearMatrix)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.CONNECT_CMD:
                    {
                        CConnect.SPayload payload = ((CConnect)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CConnect)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.DANTE_GLOBAL_PORT:
                    {
                        CDanteGlobalPortCmd.SPayload payload = ((CDanteGlobalPortCmd)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CDanteGlobalPortCmd)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.DELETE_FILES:
                    {
                        CDeleteFiles.SPayload payload = ((CDeleteFiles)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CDeleteFiles)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.DISCONNECT_CMD:
                    {
                        CDisconnect.SPayload payload = ((CDisconnect)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CDisconnect)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.DISCOVERY_CMD:
                    {
                        CDiscovery.SPayload payload = ((CDiscovery)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CDiscovery)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.FIRMWARE_UPGRADE_STATUS:
                    {
                        CFirmwareUpgradeStatus.SPayload payload = ((CFirmwareUpgradeStatus)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CFirmwareUpgradeStatus)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.FIRMWARE_UPDATE_CMD:
                    {
                        CFirmwareUpdate.SPayload payload = ((CFirmwareUpdate)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CFirmwareUpdate)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.GET_LIVE_VALUES_CMD:
                    {
                        CGetLiveValues.SPayload payload = ((CGetLiveValues)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CGetLiveValues)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.GET_LOG_CMD:
                    {
                        CGetLog.SPayload payload = ((CGetLog)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CGetLog)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.GET_SYSTEM_FILE:
                    {
                        CGetSystemFileCmd.SPayload payload = ((CGetSystemFileCmd)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CGetSystemFileCmd)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.GET_VALUE_CMD:
                    {
                        CGetValue.SPayload payload = ((CGetValue)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CGetValue)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.GPIO_OUTPUT_PIN_UPDATE:
                    {
                        CGpioOutputPinUpdate.SPayload payload = ((CGpioOutputPinUpdate)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CGpioOutputPinUpdate)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.MACRO_DELAY_CMD:
                    {
                        CMacroDelay.SPayload payload = ((CMacroDelay)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CMacroDelay)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.MATRIX_CMD:
                    {
                        CMatrixCmd.SPayload payload = ((CMatrixCmd)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CMatrixCmd)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.METER_CMD:
                    {
                        CMeterCmd.SPayload payload = ((CMeterCmd)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CMeterCmd)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.RUN_COMMAND:
                    {
                        CRunCommand.SPayload payload = ((CRunCommand)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CRunCommand)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.SET_SYSTEM_FILE:
                    {
                        CSetSystemFileCmd.SPayload payload = ((CSetSystemFileCmd)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CSetSystemFileCmd)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.SET_VALUE_CMD:
                    {
                        CSetValue.SPayload payload = ((CSetValue)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CSetValue)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.SYSTEM_DEFAULT_CMD:
                    {
                        CSystemDefault.SPayload payload = ((CSystemDefault)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CSystemDefault)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.SYSTEM_RESET_CMD:
                    {
                        CSystemReset.SPayload payload = ((CSystemReset)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CSystemReset)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.SYSTEM_SHUTDOWN_CMD:
                    {
                        CSystemShutdown.SPayload payload = ((CSystemShutdown)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CSystemShutdown)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.TRANSFERFILE:
                    {
                        CTransferFile.SPayload payload = ((CTransferFile)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CTransferFile)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.VERSION_CMD:
                    {
                        CVersionCmd.SPayload payload = ((CVersionCmd)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CVersionCmd)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.VTABLE_CMD:
                    {
                        CVTableCmd.SPayload payload = ((CVTableCmd)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CVTableCmd)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                    
                case EPayloadType.CROSSOVER_FILTER_CMD:
                    {
                        CCrossoverFilterCmd.SPayload payload = ((CCrossoverFilterCmd)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CCrossoverFilterCmd)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.FILE_CONTAINER:
                    {
                        CFileContainer.SPayload payload = ((CFileContainer)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CFileContainer)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.HEARTBEAT_CMD:
                    {
                        CHeartBeat.SPayload payload = ((CHeartBeat)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CHeartBeat)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.HORN_FILTER_CMD:
                    {
                        CHornFilterCmd.SPayload payload = ((CHornFilterCmd)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CHornFilterCmd)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.NOTCH_FILTER_CMD:
                    {
                        CNotchFilterCmd.SPayload payload = ((CNotchFilterCmd)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CNotchFilterCmd)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;

                case EPayloadType.PASS_FILTER_CMD:
                    {
                        CPassFilterCmd.SPayload payload = ((CPassFilterCmd)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CPassFilterCmd)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.PEQ_FILTER_CMD:
                    {
                        CPeqFilterCmd.SPayload payload = ((CPeqFilterCmd)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CPeqFilterCmd)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.SHELVING_FILTER_CMD:
                    {
                        CShelvingFilterCmd.SPayload payload = ((CShelvingFilterCmd)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CShelvingFilterCmd)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.CLEAR_FILTER:
                    {
                        CClearFilter.SPayload payload = ((CClearFilter)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CClearFilter)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                case EPayloadType.AUDIO_PRESENCE_CMD:
                    {
                        CAudioPresenceCmd.SPayload payload = ((CAudioPresenceCmd)qItem.Command).GetPayload();
                        rtn = new C1Packet.SPacket(new C1Packet.SPayload(C1Packet.SPayload.SPayloadHeader.InitDefaults(payload.PayloadType, (ushort)payload.ByteLength), ((CAudioPresenceCmd)qItem.Command).GetPayload().GetBytes()));
                    }
                    break;
                default:
                    {
                        throw new NotImplementedException(string.Format("Command {0} not implemented", ((IxteLix.Constants.EPayloadType)qItem.CommandID).ToString()));
                    }
            }

            return rtn;
        }
        #endregion privatemethods

        #region interface
        /// <summary>
        /// Disposing only empties the lists and resets RemoveCount. The queue object itself can
        /// still be used afterwards.
        /// </summary>
        void IDisposable.Dispose()
        {
            ClearQueue(EPriority.All);
        }
        #endregion interface
    }
 
}
