/*
 * Holds outgoing device commands in five priority lists and hands them back as packets in strict
 * priority order. Commands come in either as command objects, whose payload type is found from
 * their class, or as packets, which are first rebuilt into the matching command object. Both
 * routes wrap the command in a RoomRSmartQueueItem with that type as CommandID. Adding an item
 * equal to one already queued at the same priority overwrites the first match in place, drops any
 * later matches and counts each in RemoveCount. Each list has its own lock object, and no method
 * holds two of them at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IxteLix;
using EPayloadType = IxteLix.Constants.EPayloadType;
using C1Packet = RmrProtocol.C1Packet;

namespace RoomRSmartQ
{
    /// <summary>
    /// Pairs a command object with its payload type byte, so the queue can both find duplicates and
    /// pick the right GetPacketData cast later.
    /// </summary>
    class RoomRSmartQueueItem
    {
        /// <summary>
        /// Payload type of Command as a byte. GetPacket casts Command according to this value, so
        /// the two must always agree.
        /// </summary>
        public byte CommandID { get; set; }
        /// <summary>
        /// Command object itself, typed as object because the queue stores many unrelated command
        /// classes.
        /// </summary>
        public object Command { get; set; }

        /// <summary>
        /// Starts with ID 0 and a plain object as the command, so Command is not null after this
        /// constructor.
        /// </summary>
        public RoomRSmartQueueItem()
        {
            CommandID = 0;
            Command = new object();
        }

        /// <summary>
        /// Chains to the default constructor first, then overwrites both values with the given
        /// ones.
        /// </summary>
        public RoomRSmartQueueItem(byte id, object command):this()
        {
            CommandID = id;
            Command = command;
        }

        /// <summary>
        /// Copy constructor. SetValues copies the Command reference, so the copy and the original
        /// share one command object.
        /// </summary>
        public RoomRSmartQueueItem(RoomRSmartQueueItem other):this()
        {
            SetValues(other);
        }

        /// <summary>
        /// Copies both fields from other by assignment. The command object is shared, not
        /// duplicated.
        /// </summary>
        public void SetValues(RoomRSmartQueueItem other)
        {
            CommandID = other.CommandID;
            Command = other.Command;
        }

        /// <summary>
        /// Hashes on CommandID alone. This stays consistent with Equals, because items that compare
        /// equal always have the same CommandID.
        /// </summary>
        public override int GetHashCode()
        {
 	         return CommandID;
        }

        /// <summary>
        /// Two items are equal when they carry the same command ID and their commands are equal by
        /// the command class's own Equals (CSetValue, for one, leaves the value bytes out, so two
        /// settings of one property are equal).
        /// </summary>
        public override bool Equals(object obj)
        {
            RoomRSmartQueueItem other = obj as RoomRSmartQueueItem;
            return other != null && CommandID == other.CommandID && Command.Equals(other.Command);
        }
    }

    /// <summary>
    /// Five priority lists of RoomRSmartQueueItem with merge-on-add. Producers call AddItem, a
    /// consumer calls GetNextItem until it returns null, and ClearQueue or Dispose empties the
    /// lists and resets RemoveCount.
    /// </summary>
    public class RoomRSmartQueue : IDisposable
    {
        /// <summary>
        /// Highest through Lowest each select one list. All selects every list for ClearQueue and
        /// GetCount, and AddItem rejects it.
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
        /// Counts queued items that were replaced or dropped as duplicates since the last
        /// ClearQueue. Nothing guards it with a lock.
        /// </summary>
        private ulong _RemoveCount;

        /// <summary>
        /// Front of the list is the next item taken. Each list is touched only under its paired
        /// lock object, except for reads of Count in GetCount.
        /// </summary>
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
        /// Finalizer. It runs the same path as Dispose, which clears every list.
        /// </summary>
        ~RoomRSmartQueue()
        {
            ((IDisposable)this).Dispose();
        }
        #endregion constructors

        #region properties

        /// <summary>
        /// Reads the counter kept by AddToQueue. ClearQueue sets it back to zero.
        /// </summary>
        public UInt64 RemoveCount
        {
            get { return _RemoveCount; }
        }

        #endregion properties

        #region methods
        /// <summary>
        /// Queues a command object. Its class picks the CommandID, and the default priority is
        /// Medium. An unknown class makes GetCommandID throw NotImplementedException, and a null
        /// obj throws when its type is read. The catch turns either one into false, so nothing is
        /// queued.
        /// </summary>
        public bool AddItem(object obj, EPriority priority = EPriority.Medium)
        {
            bool rtn = true;

            try
            {
                //Generate an SQ Cmd
                RoomRSmartQueueItem smartCmd = new RoomRSmartQueueItem(GetCommandID(obj), obj);

                // False comes back only when priority is All. Otherwise the item is merged into
                // the chosen list and true is returned.
                rtn = AddToQueue(smartCmd, priority);
            }
            catch (Exception)
            {

                rtn = false;           
            }

            return rtn;

        }

        /// <summary>
        /// Queues a packet. The packet's PayloadType becomes the CommandID, and the body is rebuilt
        /// into the command object of that type. Queued packet items then compare by the same
        /// command-class Equals as items added as objects, so a packet and an object carrying the
        /// same command are merged.
        /// </summary>
        public bool AddItem(C1Packet.SPacket packet, EPriority priority = EPriority.Medium)
        {
            bool rtn = true;

            try
            {
                // GetObjectFromPacket throws for payload types it has no case for. That exception
                // lands in the catch below.
                RoomRSmartQueueItem smartCmd = new RoomRSmartQueueItem((byte)packet.Payload.Header.PayloadType ,GetObjectFromPacket(packet));

                rtn = AddToQueue(smartCmd, priority);
            }
            catch (Exception)
            {             
                // Any failure, including an unknown payload type or a throw from SetPacketData, is
                // reported as false, and the queue is left unchanged.
                rtn = false;              
            }

            return rtn;
        }
        
        /// <summary>
        /// Empties one list or, with All, every list. With All the lists are cleared one after
        /// another, each under its own lock, not all at once.
        /// </summary>
        public void ClearQueue(EPriority priority = EPriority.All)
        {
            // After the switch, RemoveCount is reset to zero whatever priority was passed, even
            // when only one list was cleared.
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
        /// Reports the size of one list, or the sum of all five for All. The default is Medium, not
        /// All, so a call with no argument counts only the medium list.
        /// </summary>
        public int GetCount(EPriority priority = EPriority.Medium)
        {
            int count = 0;

            switch (priority)
            {
                case EPriority.All:
                    // Sum of the five list counts, read without taking any of the locks.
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

        /// <summary>
        /// Returns the next packet to send, or null when all five lists are empty. The item is
        /// removed from its list before it is turned into a packet.
        /// </summary>
        public C1Packet.SPacket? GetNextItem()
        {
            return GetNextDictionaryItem();         
        }

        /// <summary>
        /// Compares two command objects by the same rule the queue uses for duplicates: same
        /// payload type, then the command class's Equals. Unlike AddItem it does not catch, so an
        /// unknown command class or a null argument throws from GetCommandID.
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
               /// Takes the lock of the chosen list and merges the item into it. All has no list of
               /// its own, so it returns false. The result for the other priorities comes from the
               /// list overload.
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
        /// Merge-on-add. The first queued item equal to the new one is replaced in place, keeping
        /// its position in line. Every later equal item is dropped, and with no match the item is
        /// appended. Example: [A1, B, A2] plus A3, where A3 equals A1: index 0 becomes A3, index 2
        /// is dropped, the list is [A3, B] and RemoveCount grows by 2. The caller must hold the
        /// list's lock. The method always returns true.
        /// </summary>
        private bool AddToQueue(RoomRSmartQueueItem item, List<RoomRSmartQueueItem> queue)
        {
            bool rtn = true;

            // Count is taken once. The replace at index i keeps the length unchanged, and the
            // duplicate removals wait until after the loop, so the bound stays right.
            int length = queue.Count;
            bool addedItem = false;
            List<int> removeDupIndex = new List<int>();

            for (int i = 0; i < length; i++)
            {
                // Calls the stored item's Equals with the new item as argument, which compares
                // CommandID and then the stored command's Equals.
                if (queue[i].Equals(item))
                {
                    // Only the first match is replaced. RemoveAt followed by Insert at the same
                    // index swaps in the new item without moving anything else in line.
                    if (!addedItem)
                    {
                        queue.RemoveAt(i);
                        queue.Insert(i, item);
                        addedItem = true;
                        // The replaced older item counts as one removal.
                        _RemoveCount++;
                    }
                    else
                    {
                        // Later matches are only recorded here. Removing them inside the loop
                        // would shift the items still to be checked.
                        removeDupIndex.Add(i);
                    }
                }
            }

            // No equal item found, so the new item goes to the back of its list.
            if (!addedItem)
            {
                queue.Add(item);
            }

            // The recorded duplicates are removed from the last one back, so the indexes still to
            // be removed stay valid, and every removal adds one to RemoveCount.
            for (int i = removeDupIndex.Count; i > 0; i--)
            {
                queue.RemoveAt(removeDupIndex[i-1]);
                _RemoveCount++;
            }

            return rtn;
        }

        /// <summary>
        /// Each Clear helper holds only its own list's lock, so ClearQueue never holds two locks at
        /// once.
        /// </summary>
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
        /// Maps a command object to its payload type byte by testing its class in a fixed order.
        /// The first matching `is` test wins, so a class deriving from an earlier listed class
        /// would get that earlier class's ID. No match throws NotImplementedException, including
        /// for null, where reading the type throws first. The classes listed here are the same 35
        /// payload types that GetObjectFromPacket and GetPacket handle.
        /// </summary>
        private static byte GetCommandID(object obj)
        {
            //Determine the type of object and proper CommandID
            byte rtn = 0;   //Default to discovery

            // Each branch sets rtn, and the final else throws, so the starting value of rtn is
            // never returned.
            if (obj is CSetValue) { rtn = (byte)EPayloadType.SetValue; }
            else if (obj is CMatrixCmd) { rtn = (byte)EPayloadType.MatrixCmd; }
            else if (obj is CClearMatrix) { rtn = (byte)EPayloadType.ClearMatrix; }
            else if (obj is CRunCommand) { rtn = (byte)EPayloadType.RunCommand; }
            else if (obj is CVersionCmd) { rtn = (byte)EPayloadType.VersionCmd; }
            else if (obj is CGetLiveValues) { rtn = (byte)EPayloadType.GetLiveValues; }
            else if (obj is CGetValue) { rtn = (byte)EPayloadType.GetValue; }
            else if (obj is CSetSystemFileCmd) { rtn = (byte)EPayloadType.SetSystemFileCmd; }

            else if (obj is CPassFilterCmd) { rtn = (byte)EPayloadType.PassFilterCmd; }
            else if (obj is CShelvingFilterCmd) { rtn = (byte)EPayloadType.ShelvingFilterCmd; }
            else if (obj is CPeqFilterCmd) { rtn = (byte)EPayloadType.PeqFilterCmd; }
            else if (obj is CHornFilterCmd) { rtn = (byte)EPayloadType.HornFilterCmd; }
            else if (obj is CCrossoverFilterCmd) { rtn = (byte)EPayloadType.CrossoverFilterCmd; }
            else if (obj is CNotchFilterCmd) { rtn = (byte)EPayloadType.NotchFilterCmd; }
            else if (obj is CClearFilter) { rtn = (byte)EPayloadType.ClearFilter; }

                        
            else if (obj is CConnect) { rtn = (byte)EPayloadType.Connect; }
            else if (obj is CDanteGlobalPortCmd) { rtn = (byte)EPayloadType.DanteGlobalPortCmd; }
            else if (obj is CDeleteFiles) { rtn = (byte)EPayloadType.DeleteFiles; }
            else if (obj is CDisconnect) { rtn = (byte)EPayloadType.Disconnect; }
            else if (obj is CDiscovery) { rtn = (byte)EPayloadType.Discovery; }
            else if (obj is CFirmwareUpgradeStatus) { rtn = (byte)EPayloadType.FirmwareUpgradeStatus; }
            else if (obj is CFirmwareUpdate) { rtn = (byte)EPayloadType.FirmwareUpdate; }
            else if (obj is CGetLog) { rtn = (byte)EPayloadType.GetLog; }
            else if (obj is CGetSystemFileCmd) { rtn = (byte)EPayloadType.GetSystemFileCmd; }
            else if (obj is CGpioOutputPinUpdate) { rtn = (byte)EPayloadType.GpioOutputPinUpdate; }
            else if (obj is CMacroDelay) { rtn = (byte)EPayloadType.MacroDelay; }
            else if (obj is CMeterCmd) { rtn = (byte)EPayloadType.MeterCmd; }
            else if (obj is CAudioPresenceCmd) { rtn = (byte)EPayloadType.AudioPresenceCmd; }
            else if (obj is CSystemDefault) { rtn = (byte)EPayloadType.SystemDefault; }
            else if (obj is CSystemReset) { rtn = (byte)EPayloadType.SystemReset; }
            else if (obj is CSystemShutdown) { rtn = (byte)EPayloadType.SystemShutdown; }
            else if (obj is CTransferFile) { rtn = (byte)EPayloadType.TransferFile; }
            else if (obj is CVTableCmd) { rtn = (byte)EPayloadType.VTableCmd; }
            else if (obj is CHeartBeat) { rtn = (byte)EPayloadType.HeartBeat; }
            else if (obj is CFileContainer) { rtn = (byte)EPayloadType.FileContainer; }
            
            else
            { throw new NotImplementedException(string.Format("Command {0} not implemented.", obj.GetType().ToString())); }

            return rtn;
                    }

        /// <summary>
        /// Takes the front item from the first non-empty list, checking Highest, High, Medium, Low
        /// and Lowest in that order. Each lock is held only to check and remove, and is released
        /// before the next list is tried. The packet is built after every lock is released, so an
        /// exception from GetPacket reaches the caller with the item already gone from its list.
        /// </summary>
        private C1Packet.SPacket? GetNextDictionaryItem()
        {
            // Starts as an empty nullable, which is what comes back when every list is empty.
            C1Packet.SPacket? rtn = new C1Packet.SPacket?();
            RoomRSmartQueueItem getCmd = null;

            lock (_HighestQueueSync)
            {
                if (_HighestQueue.Count > 0)
                {
                    // Copies the front item before removing it, so getCmd still holds the command
                    // after RemoveAt.
                    getCmd = new RoomRSmartQueueItem(_HighestQueue[0]);
                    _HighestQueue.RemoveAt(0);
                }
            }

            // Lower lists are looked at only while nothing has been found yet. This is what makes
            // the priority strict: a lower item waits as long as any higher list has items.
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

            // Only a found item is converted. Otherwise the empty nullable from the start is
            // returned.
            if (getCmd != null)
            {
                rtn = GetPacket(getCmd);
            }

            return rtn;
        }

        /// <summary>
        /// Rebuilds the command object for a packet's payload type. Each case creates the class
        /// that GetPacket later casts to for the same type, then lets SetPacketData load it from
        /// the packet. Payload types with no case throw NotImplementedException, which
        /// AddItem(packet) turns into false.
        /// </summary>
        private object GetObjectFromPacket(C1Packet.SPacket packet)
        {
            object rtn = null;

                // The switch is on the raw payload byte, compared against each EPayloadType
                // constant cast to byte.
                switch ((byte)packet.Payload.Header.PayloadType)
                {
                    case (byte)EPayloadType.ClearMatrix:
                        {
                            rtn = new CClearMatrix();
                            ((CClearMatrix)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.Connect:
                        {
                            rtn = new CConnect();
                            ((CConnect)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.DanteGlobalPortCmd:
                        {
                            rtn = new CDanteGlobalPortCmd();
                            ((CDanteGlobalPortCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.DeleteFiles:
                        {
                            rtn = new CDeleteFiles();
                            ((CDeleteFiles)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.Disconnect:
                        {
                            rtn = new CDisconnect();
                            ((CDisconnect)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.Discovery:
                        {
                            rtn = new CDiscovery();
                            ((CDiscovery)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.FirmwareUpgradeStatus:
                        {
                            rtn = new CFirmwareUpgradeStatus();
                            ((CFirmwareUpgradeStatus)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.FirmwareUpdate:
                        {
                            rtn = new CFirmwareUpdate();
                            ((CFirmwareUpdate)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.GetLiveValues:
                        {
                            rtn = new CGetLiveValues();
                            ((CGetLiveValues)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.GetLog:
                        {
                            rtn = new CGetLog();
                            ((CGetLog)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.GetSystemFileCmd:
                        {
                            rtn = new CGetSystemFileCmd();
                            ((CGetSystemFileCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.GetValue:
                        {
                            rtn = new CGetValue();
                            ((CGetValue)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.GpioOutputPinUpdate:
                        {
                            rtn = new CGpioOutputPinUpdate();
                            ((CGpioOutputPinUpdate)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.MacroDelay:
                        {
                            rtn = new CMacroDelay();
                            ((CMacroDelay)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.MatrixCmd:
                        {
                            rtn = new CMatrixCmd();
                            ((CMatrixCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.MeterCmd:
                        {
                            // The MeterCmd packet type is rebuilt as CMeterCmd, the class
                            // GetPacket casts to for it.
                            rtn = new CMeterCmd();
                            ((CMeterCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.RunCommand:
                        {
                            rtn = new CRunCommand();
                            ((CRunCommand)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.SetSystemFileCmd:
                        {
                            rtn = new CSetSystemFileCmd();
                            ((CSetSystemFileCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.SetValue:
                        {
                            rtn = new CSetValue();
                            ((CSetValue)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.SystemDefault:
                        {
                            rtn = new CSystemDefault();
                            ((CSystemDefault)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.SystemReset:
                        {
                            rtn = new CSystemReset();
                            ((CSystemReset)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.SystemShutdown:
                        {
                            rtn = new CSystemShutdown();
                            ((CSystemShutdown)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.TransferFile:
                        {
                            rtn = new CTransferFile();
                            ((CTransferFile)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.VersionCmd:
                        {
                            rtn = new CVersionCmd();
                            ((CVersionCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.VTableCmd:
                        {
                            // The VTableCmd packet type is rebuilt as CVTableCmd, matching the cast
                            // used in GetPacket.
                            rtn = new CVTableCmd();
                            ((CVTableCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.CrossoverFilterCmd:
                        {
                            rtn = new CCrossoverFilterCmd();
                            ((CCrossoverFilterCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.FileContainer:
                        {
                            rtn = new CFileContainer();
                            ((CFileContainer)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.HeartBeat:
                        {
                            rtn = new CHeartBeat();
                            ((CHeartBeat)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.HornFilterCmd:
                        {
                            rtn = new CHornFilterCmd();
                            ((CHornFilterCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.NotchFilterCmd:
                        {
                            rtn = new CNotchFilterCmd();
                            ((CNotchFilterCmd)rtn).SetPacketData(packet);
                        }
                        break;

                    case (byte)EPayloadType.PassFilterCmd:
                        {
                            rtn = new CPassFilterCmd();
                            ((CPassFilterCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.PeqFilterCmd:
                        {
                            rtn = new CPeqFilterCmd();
                            ((CPeqFilterCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.ShelvingFilterCmd:
                        {
                            rtn = new CShelvingFilterCmd();
                            ((CShelvingFilterCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.ClearFilter:
                        {
                            rtn = new CClearFilter();
                            ((CClearFilter)rtn).SetPacketData(packet);
                        }
                        break;
                    case (byte)EPayloadType.AudioPresenceCmd:
                        {
                            rtn = new CAudioPresenceCmd();
                            ((CAudioPresenceCmd)rtn).SetPacketData(packet);
                        }
                        break;
                    // An unhandled payload type throws, naming the type through its EPayloadType
                    // name in the message.
                    default:
                        {
                            throw new NotImplementedException(string.Format("Command {0} not implemented", ((IxteLix.Constants.EPayloadType)packet.Payload.Header.PayloadType).ToString()));
                        }
                    }


            return rtn;
        }

        /// <summary>
        /// Builds a ready-to-send packet from the item's CommandID through the command's own
        /// GetPacketData. The cast on Command has to match the ID, or an InvalidCastException is
        /// thrown. An ID with no case here throws NotImplementedException.
        /// </summary>
        private C1Packet.SPacket? GetPacket(RoomRSmartQueueItem qItem)
        {
            C1Packet.SPacket? rtn = new C1Packet.SPacket?();

            // Dispatches on CommandID as an EPayloadType. Every case here has a matching branch in
            // GetCommandID and in GetObjectFromPacket, so any item the public AddItem methods
            // accept can be turned back into a packet.
            switch ((IxteLix.Constants.EPayloadType)qItem.CommandID)
            {
                case EPayloadType.ClearMatrix:
                    {
                        rtn = ((CClearMatrix)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.Connect:
                    {
                        rtn = ((CConnect)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.DanteGlobalPortCmd:
                    {
                        rtn = ((CDanteGlobalPortCmd)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.DeleteFiles:
                    {
                        rtn = ((CDeleteFiles)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.Disconnect:
                    {
                        rtn = ((CDisconnect)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.Discovery:
                    {
                        rtn = ((CDiscovery)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.FirmwareUpgradeStatus:
                    {
                        rtn = ((CFirmwareUpgradeStatus)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.FirmwareUpdate:
                    {
                        rtn = ((CFirmwareUpdate)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.GetLiveValues:
                    {
                        rtn = ((CGetLiveValues)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.GetLog:
                    {
                        rtn = ((CGetLog)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.GetSystemFileCmd:
                    {
                        rtn = ((CGetSystemFileCmd)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.GetValue:
                    {
                        rtn = ((CGetValue)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.GpioOutputPinUpdate:
                    {
                        rtn = ((CGpioOutputPinUpdate)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.MacroDelay:
                    {
                        rtn = ((CMacroDelay)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.MatrixCmd:
                    {
                        rtn = ((CMatrixCmd)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.MeterCmd:
                    {
                        rtn = ((CMeterCmd)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.RunCommand:
                    {
                        rtn = ((CRunCommand)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.SetSystemFileCmd:
                    {
                        rtn = ((CSetSystemFileCmd)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.SetValue:
                    {
                        rtn = ((CSetValue)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.SystemDefault:
                    {
                        rtn = ((CSystemDefault)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.SystemReset:
                    {
                        rtn = ((CSystemReset)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.SystemShutdown:
                    {
                        rtn = ((CSystemShutdown)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.TransferFile:
                    {
                        rtn = ((CTransferFile)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.VersionCmd:
                    {
                        rtn = ((CVersionCmd)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.VTableCmd:
                    {
                        rtn = ((CVTableCmd)qItem.Command).GetPacketData();
                    }
                    break;
                    
                case EPayloadType.CrossoverFilterCmd:
                    {
                        rtn = ((CCrossoverFilterCmd)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.FileContainer:
                    {
                        rtn = ((CFileContainer)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.HeartBeat:
                    {
                        rtn = ((CHeartBeat)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.HornFilterCmd:
                    {
                        rtn = ((CHornFilterCmd)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.NotchFilterCmd:
                    {
                        rtn = ((CNotchFilterCmd)qItem.Command).GetPacketData();
                    }
                    break;

                case EPayloadType.PassFilterCmd:
                    {
                        rtn = ((CPassFilterCmd)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.PeqFilterCmd:
                    {
                        rtn = ((CPeqFilterCmd)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.ShelvingFilterCmd:
                    {
                        rtn = ((CShelvingFilterCmd)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.ClearFilter:
                    {
                        rtn = ((CClearFilter)qItem.Command).GetPacketData();
                    }
                    break;
                case EPayloadType.AudioPresenceCmd:
                    {
                        rtn = ((CAudioPresenceCmd)qItem.Command).GetPacketData();
                    }
                    break;
                // An item whose CommandID has no case throws, and the exception goes through
                // GetNextDictionaryItem to the caller of GetNextItem.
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
        /// Explicit interface implementation, reached through an IDisposable reference or the
        /// finalizer. It empties all five lists and resets RemoveCount. The queue can still be used
        /// afterwards.
        /// </summary>
        void IDisposable.Dispose()
        {
            ClearQueue(EPriority.All);
        }
        #endregion interface
    }
 
}
