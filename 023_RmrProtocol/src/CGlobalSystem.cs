/*
 * Resets a CGlobalSystem instance to a first-boot state. The system ID goes to zero, the six
 * location and organisation strings are emptied, the SNMP sub-object is reset and numbered 1, and
 * LocationID is reset last. In between, every command slot named by an RmrId member is prepared in
 * the same three steps. First a CCommand is created only if the slot is null, so existing command
 * objects are kept and reused. Then that object is reset, and finally its CmdID is set to the same
 * integer used as its index, which keeps slot position and ID in step. No null check guards SNMP,
 * LocationID or the command collection, so all three must exist before the call.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Schema;

namespace RmrProtocol
{
    /// <summary>
    /// This class will set some default values into the Settings object,
    /// a copy of which will be serially sent with the table so that each
    /// client may get the same settings in use globally.
    /// </summary>
    public partial class CGlobalSystem : IGlobalSystem, INotifyPropertyChanged
    {
        /// <summary>
        /// Call this after constructing to be sure everything is in a 
        /// valid state for new & first boot up
        /// </summary>
        public virtual void SetDefaultValues() 
        { 
            // Zero is the starting system ID after a reset. Any ID the instance held before is
            // discarded, so a caller that must keep an assigned ID has to set it again after this
            // method returns.
            ID = 0;

            // The six descriptive text fields are all assigned the empty string rather than null.
            // A reused instance therefore keeps none of an earlier site's country, state, city,
            // company, building or region text.
            CountryString = "";
            StateString = "";
            // None of these six assignments reads another field, so their order among themselves
            // has no effect on the result.
            CityString = "";
            CompanyString = "";
            BuildingString = "";
            // Region is the last of the text fields cleared. Once this line has run, the object
            // carries no location text until a caller assigns it.
            RegionString = "";

            // SNMP is reset in place through its own SetDefaultValues rather than being replaced.
            // There is no null check, so the SNMP object must already exist when this method runs,
            // or the call throws before any command slot is touched.
            SNMP.SetDefaultValues();
            // The ID is written after the reset so that whatever SetDefaultValues leaves in
            // SNMP.ID is overwritten. Swapping these two lines could leave the reset's value
            // instead of 1. The SNMP entry starts at 1, while the system ID above starts at 0.
            SNMP.ID = 1; 

            // Every command slot follows the pattern that starts with this restart entry. The slot
            // is allocated only when it is null, then reset, then given its ID. Allocating only on
            // null keeps any CCommand already stored here, so references to it held elsewhere
            // still point at the live entry after the reset.
            if (_CommandList[(int)RmrId.expCmdRestart] == null)
                _CommandList[(int)RmrId.expCmdRestart] = new CCommand();
            // The null check and allocation go through _CommandList, while the reset and the ID
            // write go through CommandList. The code relies on both naming the same storage;
            // otherwise the object created just above would not be the one reset here.
            CommandList[(int)RmrId.expCmdRestart].SetDefaultValues();
            // CmdID is assigned after SetDefaultValues so the reset cannot leave another ID in
            // place. The ID is the same integer used as the index. For an RmrId member that casts
            // to 3, for example, slot 3 ends up holding a command whose CmdID is 3.
            CommandList[(int)RmrId.expCmdRestart].CmdID = (int)RmrId.expCmdRestart;

            // The display-off and display-on entries are separate slots with separate objects.
            // Resetting one never touches its partner, and the same holds for each On/Off pair
            // further down.
            if (_CommandList[(int)RmrId.expCmdDisplayOff] == null)
                _CommandList[(int)RmrId.expCmdDisplayOff] = new CCommand();
            CommandList[(int)RmrId.expCmdDisplayOff].SetDefaultValues();
            CommandList[(int)RmrId.expCmdDisplayOff].CmdID = (int)RmrId.expCmdDisplayOff;

            // The display-on slot is prepared independently of display-off above. This method
            // never checks that paired entries agree with each other; it only gives each one its
            // defaults and its ID.
            if (_CommandList[(int)RmrId.expCmdDisplayOn] == null)
                _CommandList[(int)RmrId.expCmdDisplayOn] = new CCommand();
            CommandList[(int)RmrId.expCmdDisplayOn].SetDefaultValues();
            CommandList[(int)RmrId.expCmdDisplayOn].CmdID = (int)RmrId.expCmdDisplayOn;

            // The software-update entry gets no special handling here. Any value it needs beyond
            // what CCommand.SetDefaultValues sets, other than CmdID, must be assigned by code that
            // runs after this method.
            if (_CommandList[(int)RmrId.expCmdSoftUpdate] == null)
                _CommandList[(int)RmrId.expCmdSoftUpdate] = new CCommand();
            CommandList[(int)RmrId.expCmdSoftUpdate].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSoftUpdate].CmdID = (int)RmrId.expCmdSoftUpdate;

            // The unlock-door entry here and the lock-door entry further down are distinct slots
            // reset independently. Nothing in this method links them or orders them relative to
            // each other.
            if (_CommandList[(int)RmrId.expCmdUnlockDoor] == null)
                _CommandList[(int)RmrId.expCmdUnlockDoor] = new CCommand();
            CommandList[(int)RmrId.expCmdUnlockDoor].SetDefaultValues();
            CommandList[(int)RmrId.expCmdUnlockDoor].CmdID = (int)RmrId.expCmdUnlockDoor;

            // The call entries from here through the Hr entry are all prepared the same way. This
            // method does not distinguish a call command from any other kind; only the index and
            // the stamped ID differ between them.
            if (_CommandList[(int)RmrId.expCmdCallMso] == null)
                _CommandList[(int)RmrId.expCmdCallMso] = new CCommand();
            CommandList[(int)RmrId.expCmdCallMso].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallMso].CmdID = (int)RmrId.expCmdCallMso;

            // On a fresh instance whose slot is still null, this block creates a new CCommand. On
            // a later call to SetDefaultValues the slot is non-null, so the existing object is
            // reset and no allocation happens. Repeated calls therefore produce the same end
            // state.
            if (_CommandList[(int)RmrId.expCmdCallBangAlert] == null)
                _CommandList[(int)RmrId.expCmdCallBangAlert] = new CCommand();
            CommandList[(int)RmrId.expCmdCallBangAlert].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallBangAlert].CmdID = (int)RmrId.expCmdCallBangAlert;

            if (_CommandList[(int)RmrId.expCmdCallUrAlert] == null)
                _CommandList[(int)RmrId.expCmdCallUrAlert] = new CCommand();
            CommandList[(int)RmrId.expCmdCallUrAlert].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallUrAlert].CmdID = (int)RmrId.expCmdCallUrAlert;

            // The UR reset entry is its own slot, separate from the UR alert entry above. Each
            // slot gets its own object, so resetting or changing one never affects the other.
            if  (_CommandList[(int)RmrId.expCmdCallUrReset] == null)
                _CommandList[(int)RmrId.expCmdCallUrReset] = new CCommand();
            CommandList[(int)RmrId.expCmdCallUrReset].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallUrReset].CmdID = (int)RmrId.expCmdCallUrReset;

            // If two RmrId names ever shared a value, the later block would find the slot already
            // filled, reset the same object again and write the same integer as CmdID. The end
            // state would then be unchanged, with one object standing for both names.
            if (_CommandList[(int)RmrId.expCmdCallIt] == null)
                _CommandList[(int)RmrId.expCmdCallIt] = new CCommand();
            CommandList[(int)RmrId.expCmdCallIt].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallIt].CmdID = (int)RmrId.expCmdCallIt;

            if (_CommandList[(int)RmrId.expCmdCallRs] == null)
                _CommandList[(int)RmrId.expCmdCallRs] = new CCommand();
            CommandList[(int)RmrId.expCmdCallRs].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallRs].CmdID = (int)RmrId.expCmdCallRs;

            if (_CommandList[(int)RmrId.expCmdCallHr] == null)
                _CommandList[(int)RmrId.expCmdCallHr] = new CCommand();
            CommandList[(int)RmrId.expCmdCallHr].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallHr].CmdID = (int)RmrId.expCmdCallHr;

            // The schedule entry receives only defaults and its ID. Any data it carries beyond
            // what CCommand.SetDefaultValues sets has to be written by later code.
            if (_CommandList[(int)RmrId.expCmdSchedule] == null)
                _CommandList[(int)RmrId.expCmdSchedule] = new CCommand();
            CommandList[(int)RmrId.expCmdSchedule].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSchedule].CmdID = (int)RmrId.expCmdSchedule;

            // Lock door is prepared here, far from unlock door, and that is harmless. Each block
            // writes only its own slot, so block order changes nothing in the values this method
            // assigns.
            if (_CommandList[(int)RmrId.expCmdLockDoor] == null)
                _CommandList[(int)RmrId.expCmdLockDoor] = new CCommand();
            CommandList[(int)RmrId.expCmdLockDoor].SetDefaultValues();
            CommandList[(int)RmrId.expCmdLockDoor].CmdID = (int)RmrId.expCmdLockDoor;

            // The help-call pair uses two slots, two objects and two IDs. The On entry is filled
            // before the Off entry, but neither depends on the other having been prepared.
            if (_CommandList[(int)RmrId.expCmdHelpCallOn] == null)
                _CommandList[(int)RmrId.expCmdHelpCallOn] = new CCommand();
            CommandList[(int)RmrId.expCmdHelpCallOn].SetDefaultValues();
            CommandList[(int)RmrId.expCmdHelpCallOn].CmdID = (int)RmrId.expCmdHelpCallOn;

            if (_CommandList[(int)RmrId.expCmdHelpCallOff] == null)
                _CommandList[(int)RmrId.expCmdHelpCallOff] = new CCommand();
            CommandList[(int)RmrId.expCmdHelpCallOff].SetDefaultValues();
            CommandList[(int)RmrId.expCmdHelpCallOff].CmdID = (int)RmrId.expCmdHelpCallOff;

            // The Clerv pair follows the same pair handling as the help calls above: each slot is
            // allocated if null, reset, then stamped with its own index as CmdID.
            if (_CommandList[(int)RmrId.expCmdClervCallOn] == null)
                _CommandList[(int)RmrId.expCmdClervCallOn] = new CCommand();
            CommandList[(int)RmrId.expCmdClervCallOn].SetDefaultValues();
            CommandList[(int)RmrId.expCmdClervCallOn].CmdID = (int)RmrId.expCmdClervCallOn;

            if (_CommandList[(int)RmrId.expCmdClervCallOff] == null)
                _CommandList[(int)RmrId.expCmdClervCallOff] = new CCommand();
            CommandList[(int)RmrId.expCmdClervCallOff].SetDefaultValues();
            CommandList[(int)RmrId.expCmdClervCallOff].CmdID = (int)RmrId.expCmdClervCallOff;

            // The cleanup pair comes next in the same form. Because allocation happens only on
            // null, calling this method after a partial load keeps whatever cleanup objects were
            // already in place and just resets them.
            if (_CommandList[(int)RmrId.expCmdCleanupCallOn] == null)
                _CommandList[(int)RmrId.expCmdCleanupCallOn] = new CCommand();
            CommandList[(int)RmrId.expCmdCleanupCallOn].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCleanupCallOn].CmdID = (int)RmrId.expCmdCleanupCallOn;

            if (_CommandList[(int)RmrId.expCmdCleanupCallOff] == null)
                _CommandList[(int)RmrId.expCmdCleanupCallOff] = new CCommand();
            CommandList[(int)RmrId.expCmdCleanupCallOff].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCleanupCallOff].CmdID = (int)RmrId.expCmdCleanupCallOff;

            // The bang-alert On/Off pair is separate from the bang-alert call entry near the top.
            // Those are different RmrId names, so each gets its own slot and ID unless the enum
            // maps them to the same value.
            if (_CommandList[(int)RmrId.expCmdBangAlertCallOn] == null)
                _CommandList[(int)RmrId.expCmdBangAlertCallOn] = new CCommand();
            CommandList[(int)RmrId.expCmdBangAlertCallOn].SetDefaultValues();
            CommandList[(int)RmrId.expCmdBangAlertCallOn].CmdID = (int)RmrId.expCmdBangAlertCallOn;

            if (_CommandList[(int)RmrId.expCmdBangAlertCallOff] == null)
                _CommandList[(int)RmrId.expCmdBangAlertCallOff] = new CCommand();
            CommandList[(int)RmrId.expCmdBangAlertCallOff].SetDefaultValues();
            CommandList[(int)RmrId.expCmdBangAlertCallOff].CmdID = (int)RmrId.expCmdBangAlertCallOff;

            // The first lamp's On/Off pair is prepared here. The second lamp's pair comes after
            // the request-IP entry, with no change in handling between them.
            if (_CommandList[(int)RmrId.expCmdSmartLamp1On] == null)
                _CommandList[(int)RmrId.expCmdSmartLamp1On] = new CCommand();
            CommandList[(int)RmrId.expCmdSmartLamp1On].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSmartLamp1On].CmdID = (int)RmrId.expCmdSmartLamp1On;

            if (_CommandList[(int)RmrId.expCmdSmartLamp1Off] == null)
                _CommandList[(int)RmrId.expCmdSmartLamp1Off] = new CCommand();
            CommandList[(int)RmrId.expCmdSmartLamp1Off].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSmartLamp1Off].CmdID = (int)RmrId.expCmdSmartLamp1Off;

            // The request-IP entry sits between the two lamp pairs. Since each block writes only
            // its own slot, this placement affects nothing but the order in which the resets run.
            if (_CommandList[(int)RmrId.expCmdRequestIPaddr] == null)
                _CommandList[(int)RmrId.expCmdRequestIPaddr] = new CCommand();
            CommandList[(int)RmrId.expCmdRequestIPaddr].SetDefaultValues();
            CommandList[(int)RmrId.expCmdRequestIPaddr].CmdID = (int)RmrId.expCmdRequestIPaddr;

            // The second lamp pair repeats the first lamp's handling with its own two RmrId
            // indices. A slot whose index is outside the command collection's bounds makes the
            // indexing throw here, and no later block runs.
            if (_CommandList[(int)RmrId.expCmdSmartLamp2On] == null)
                _CommandList[(int)RmrId.expCmdSmartLamp2On] = new CCommand();
            CommandList[(int)RmrId.expCmdSmartLamp2On].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSmartLamp2On].CmdID = (int)RmrId.expCmdSmartLamp2On;

            if (_CommandList[(int)RmrId.expCmdSmartLamp2Off] == null)
                _CommandList[(int)RmrId.expCmdSmartLamp2Off] = new CCommand();
            CommandList[(int)RmrId.expCmdSmartLamp2Off].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSmartLamp2Off].CmdID = (int)RmrId.expCmdSmartLamp2Off;

            // The locate On/Off pair is prepared the same way. After this method returns, both
            // slots are non-null and carry CmdID values equal to their indices.
            if (_CommandList[(int)RmrId.expCmdLocateOn] == null)
                _CommandList[(int)RmrId.expCmdLocateOn] = new CCommand();
            CommandList[(int)RmrId.expCmdLocateOn].SetDefaultValues();
            CommandList[(int)RmrId.expCmdLocateOn].CmdID = (int)RmrId.expCmdLocateOn;

            if (_CommandList[(int)RmrId.expCmdLocateOff] == null)
                _CommandList[(int)RmrId.expCmdLocateOff] = new CCommand();
            CommandList[(int)RmrId.expCmdLocateOff].SetDefaultValues();
            CommandList[(int)RmrId.expCmdLocateOff].CmdID = (int)RmrId.expCmdLocateOff;

            // The standby entry gets its defaults and ID like every other slot. This method issues
            // no command; it only prepares the table entry.
            if (_CommandList[(int)RmrId.expCmdGotoStandby] == null)
                _CommandList[(int)RmrId.expCmdGotoStandby] = new CCommand();
            CommandList[(int)RmrId.expCmdGotoStandby].SetDefaultValues();
            CommandList[(int)RmrId.expCmdGotoStandby].CmdID = (int)RmrId.expCmdGotoStandby;

            // The status-request and inventory-request entries that follow are independent slots.
            // Each is reset even if it was just created, so the method does not rely on the
            // CCommand constructor leaving default values.
            if (_CommandList[(int)RmrId.expCmdReqStatus] == null)
                _CommandList[(int)RmrId.expCmdReqStatus] = new CCommand();
            CommandList[(int)RmrId.expCmdReqStatus].SetDefaultValues();
            CommandList[(int)RmrId.expCmdReqStatus].CmdID = (int)RmrId.expCmdReqStatus;

            if (_CommandList[(int)RmrId.expCmdReqInventory] == null)
                _CommandList[(int)RmrId.expCmdReqInventory] = new CCommand();
            CommandList[(int)RmrId.expCmdReqInventory].SetDefaultValues();
            CommandList[(int)RmrId.expCmdReqInventory].CmdID = (int)RmrId.expCmdReqInventory;

            // Here the Off entry is prepared before the On entry, the reverse of most pairs. The
            // order makes no difference, because neither block reads the other's slot.
            if (_CommandList[(int)RmrId.expCmdGoOobOff] == null)
                _CommandList[(int)RmrId.expCmdGoOobOff] = new CCommand();
            CommandList[(int)RmrId.expCmdGoOobOff].SetDefaultValues();
            CommandList[(int)RmrId.expCmdGoOobOff].CmdID = (int)RmrId.expCmdGoOobOff;

            if (_CommandList[(int)RmrId.expCmdGoOobOn] == null)
                _CommandList[(int)RmrId.expCmdGoOobOn] = new CCommand();
            CommandList[(int)RmrId.expCmdGoOobOn].SetDefaultValues();
            CommandList[(int)RmrId.expCmdGoOobOn].CmdID = (int)RmrId.expCmdGoOobOn;

            // The three audio-device entries are three consecutive blocks. Each is indexed by its
            // own enum name, so the code does not depend on their numeric values being
            // consecutive.
            if (_CommandList[(int)RmrId.expCmdChangeAudioDevice1] == null)
                _CommandList[(int)RmrId.expCmdChangeAudioDevice1] = new CCommand();
            CommandList[(int)RmrId.expCmdChangeAudioDevice1].SetDefaultValues();
            CommandList[(int)RmrId.expCmdChangeAudioDevice1].CmdID = (int)RmrId.expCmdChangeAudioDevice1;

            if (_CommandList[(int)RmrId.expCmdChangeAudioDevice2] == null)
                _CommandList[(int)RmrId.expCmdChangeAudioDevice2] = new CCommand();
            CommandList[(int)RmrId.expCmdChangeAudioDevice2].SetDefaultValues();
            CommandList[(int)RmrId.expCmdChangeAudioDevice2].CmdID = (int)RmrId.expCmdChangeAudioDevice2;

            if (_CommandList[(int)RmrId.expCmdChangeAudioDevice3] == null)
                _CommandList[(int)RmrId.expCmdChangeAudioDevice3] = new CCommand();
            CommandList[(int)RmrId.expCmdChangeAudioDevice3].SetDefaultValues();
            CommandList[(int)RmrId.expCmdChangeAudioDevice3].CmdID = (int)RmrId.expCmdChangeAudioDevice3;

            // The scan start and stop entries are plain slots, allocated if missing, reset, then
            // given their index as CmdID.
            if (_CommandList[(int)RmrId.expCmdStartScan] == null)
                _CommandList[(int)RmrId.expCmdStartScan] = new CCommand();
            CommandList[(int)RmrId.expCmdStartScan].SetDefaultValues();
            CommandList[(int)RmrId.expCmdStartScan].CmdID = (int)RmrId.expCmdStartScan;

            if (_CommandList[(int)RmrId.expCmdStopScan] == null)
                _CommandList[(int)RmrId.expCmdStopScan] = new CCommand();
            CommandList[(int)RmrId.expCmdStopScan].SetDefaultValues();
            CommandList[(int)RmrId.expCmdStopScan].CmdID = (int)RmrId.expCmdStopScan;

            // The scheduler play and stop entries follow the same handling. Resetting them here
            // does not start or stop anything; it only sets table values.
            if (_CommandList[(int)RmrId.expCmdPlayScheduler] == null)
                _CommandList[(int)RmrId.expCmdPlayScheduler] = new CCommand();
            CommandList[(int)RmrId.expCmdPlayScheduler].SetDefaultValues();
            CommandList[(int)RmrId.expCmdPlayScheduler].CmdID = (int)RmrId.expCmdPlayScheduler;

            if (_CommandList[(int)RmrId.expCmdStopScheduler] == null)
                _CommandList[(int)RmrId.expCmdStopScheduler] = new CCommand();
            CommandList[(int)RmrId.expCmdStopScheduler].SetDefaultValues();
            CommandList[(int)RmrId.expCmdStopScheduler].CmdID = (int)RmrId.expCmdStopScheduler;

            // The mute and unmute volume entries are a pair of separate slots. After the reset
            // each carries only defaults plus its own ID.
            if (_CommandList[(int)RmrId.expCmdMuteVolume] == null)
                _CommandList[(int)RmrId.expCmdMuteVolume] = new CCommand();
            CommandList[(int)RmrId.expCmdMuteVolume].SetDefaultValues();
            CommandList[(int)RmrId.expCmdMuteVolume].CmdID = (int)RmrId.expCmdMuteVolume;

            if (_CommandList[(int)RmrId.expCmdUnmuteVolume] == null)
                _CommandList[(int)RmrId.expCmdUnmuteVolume] = new CCommand();
            CommandList[(int)RmrId.expCmdUnmuteVolume].SetDefaultValues();
            CommandList[(int)RmrId.expCmdUnmuteVolume].CmdID = (int)RmrId.expCmdUnmuteVolume;

            // The get-volume and set-volume entries differ only by index here. The absolute-volume
            // pair further down uses different RmrId names, so those are further separate slots.
            if (_CommandList[(int)RmrId.expCmdGetVolume] == null)
                _CommandList[(int)RmrId.expCmdGetVolume] = new CCommand();
            CommandList[(int)RmrId.expCmdGetVolume].SetDefaultValues();
            CommandList[(int)RmrId.expCmdGetVolume].CmdID = (int)RmrId.expCmdGetVolume;

            if (_CommandList[(int)RmrId.expCmdSetVolume] == null)
                _CommandList[(int)RmrId.expCmdSetVolume] = new CCommand();
            CommandList[(int)RmrId.expCmdSetVolume].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSetVolume].CmdID = (int)RmrId.expCmdSetVolume;

            // The align-audio entry is prepared like its neighbours. Any parameters it needs must
            // be set by later code, since this method writes only defaults and CmdID.
            if (_CommandList[(int)RmrId.expCmdAlignAudio] == null)
                _CommandList[(int)RmrId.expCmdAlignAudio] = new CCommand();
            CommandList[(int)RmrId.expCmdAlignAudio].SetDefaultValues();
            CommandList[(int)RmrId.expCmdAlignAudio].CmdID = (int)RmrId.expCmdAlignAudio;

            // Reboot is a different RmrId name from the restart entry at the top, so it has its
            // own slot and object. This method treats the two identically, and neither stands in
            // for the other.
            if (_CommandList[(int)RmrId.expCmdReboot] == null)
                _CommandList[(int)RmrId.expCmdReboot] = new CCommand();
            CommandList[(int)RmrId.expCmdReboot].SetDefaultValues();
            CommandList[(int)RmrId.expCmdReboot].CmdID = (int)RmrId.expCmdReboot;

            // The scout start and stop entries come next, then the roll start and stop entries,
            // all in the same three-step form.
            if (_CommandList[(int)RmrId.expCmdStartScout] == null)
                _CommandList[(int)RmrId.expCmdStartScout] = new CCommand();
            CommandList[(int)RmrId.expCmdStartScout].SetDefaultValues();
            CommandList[(int)RmrId.expCmdStartScout].CmdID = (int)RmrId.expCmdStartScout;

            if (_CommandList[(int)RmrId.expCmdStopScout] == null)
                _CommandList[(int)RmrId.expCmdStopScout] = new CCommand();
            CommandList[(int)RmrId.expCmdStopScout].SetDefaultValues();
            CommandList[(int)RmrId.expCmdStopScout].CmdID = (int)RmrId.expCmdStopScout;

            if (_CommandList[(int)RmrId.expCmdStartRoll] == null)
                _CommandList[(int)RmrId.expCmdStartRoll] = new CCommand();
            CommandList[(int)RmrId.expCmdStartRoll].SetDefaultValues();
            CommandList[(int)RmrId.expCmdStartRoll].CmdID = (int)RmrId.expCmdStartRoll;

            if (_CommandList[(int)RmrId.expCmdStopRoll] == null)
                _CommandList[(int)RmrId.expCmdStopRoll] = new CCommand();
            CommandList[(int)RmrId.expCmdStopRoll].SetDefaultValues();
            CommandList[(int)RmrId.expCmdStopRoll].CmdID = (int)RmrId.expCmdStopRoll;

            // The custom-alert entry is one more standard slot. Like every command slot, it is
            // left non-null once this method completes without an exception.
            if (_CommandList[(int)RmrId.expCmdCallCustomAlert] == null)
                _CommandList[(int)RmrId.expCmdCallCustomAlert] = new CCommand();
            CommandList[(int)RmrId.expCmdCallCustomAlert].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallCustomAlert].CmdID = (int)RmrId.expCmdCallCustomAlert;

            // The four phone-call entries are four separate blocks, one per RmrId name. Adding a
            // fifth would need a new block here, because this method fills only the slots it names
            // explicitly.
            if (_CommandList[(int)RmrId.expCmdCallPhone1] == null)
                _CommandList[(int)RmrId.expCmdCallPhone1] = new CCommand();
            CommandList[(int)RmrId.expCmdCallPhone1].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallPhone1].CmdID = (int)RmrId.expCmdCallPhone1;

            if (_CommandList[(int)RmrId.expCmdCallPhone2] == null)
                _CommandList[(int)RmrId.expCmdCallPhone2] = new CCommand();
            CommandList[(int)RmrId.expCmdCallPhone2].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallPhone2].CmdID = (int)RmrId.expCmdCallPhone2;

            if (_CommandList[(int)RmrId.expCmdCallPhone3] == null)
                _CommandList[(int)RmrId.expCmdCallPhone3] = new CCommand();
            CommandList[(int)RmrId.expCmdCallPhone3].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallPhone3].CmdID = (int)RmrId.expCmdCallPhone3;

            if (_CommandList[(int)RmrId.expCmdCallPhone4] == null)
                _CommandList[(int)RmrId.expCmdCallPhone4] = new CCommand();
            CommandList[(int)RmrId.expCmdCallPhone4].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallPhone4].CmdID = (int)RmrId.expCmdCallPhone4;

            // Cancel-call and end-call are distinct slots with distinct IDs. Nothing here shares a
            // CCommand object between them.
            if (_CommandList[(int)RmrId.expCmdCancelCall] == null)
                _CommandList[(int)RmrId.expCmdCancelCall] = new CCommand();
            CommandList[(int)RmrId.expCmdCancelCall].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCancelCall].CmdID = (int)RmrId.expCmdCancelCall;

            if (_CommandList[(int)RmrId.expCmdEndCall] == null)
                _CommandList[(int)RmrId.expCmdEndCall] = new CCommand();
            CommandList[(int)RmrId.expCmdEndCall].SetDefaultValues();
            CommandList[(int)RmrId.expCmdEndCall].CmdID = (int)RmrId.expCmdEndCall;

            // The test entries from here through the presenter test are prepared exactly like
            // operational commands. The method does not flag them in any way beyond their index
            // and ID.
            if (_CommandList[(int)RmrId.expCmdCallStreamTest] == null)
                _CommandList[(int)RmrId.expCmdCallStreamTest] = new CCommand();
            CommandList[(int)RmrId.expCmdCallStreamTest].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallStreamTest].CmdID = (int)RmrId.expCmdCallStreamTest;

            if (_CommandList[(int)RmrId.expCmdCallVolumeTest] == null)
                _CommandList[(int)RmrId.expCmdCallVolumeTest] = new CCommand();
            CommandList[(int)RmrId.expCmdCallVolumeTest].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallVolumeTest].CmdID = (int)RmrId.expCmdCallVolumeTest;

            if (_CommandList[(int)RmrId.expCmdCallStreamToneTest] == null)
                _CommandList[(int)RmrId.expCmdCallStreamToneTest] = new CCommand();
            CommandList[(int)RmrId.expCmdCallStreamToneTest].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallStreamToneTest].CmdID = (int)RmrId.expCmdCallStreamToneTest;

            if (_CommandList[(int)RmrId.expCmdCallSchedulerTest] == null)
                _CommandList[(int)RmrId.expCmdCallSchedulerTest] = new CCommand();
            CommandList[(int)RmrId.expCmdCallSchedulerTest].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallSchedulerTest].CmdID = (int)RmrId.expCmdCallSchedulerTest;

            if (_CommandList[(int)RmrId.expCmdCallPresenterTest] == null)
                _CommandList[(int)RmrId.expCmdCallPresenterTest] = new CCommand();
            CommandList[(int)RmrId.expCmdCallPresenterTest].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallPresenterTest].CmdID = (int)RmrId.expCmdCallPresenterTest;

            // The use-phone entry is prepared here. The phone-control entries that follow all keep
            // the same allocate-if-null, reset, stamp-ID order.
            if (_CommandList[(int)RmrId.expCmdUsePhone] == null)
                _CommandList[(int)RmrId.expCmdUsePhone] = new CCommand();
            CommandList[(int)RmrId.expCmdUsePhone].SetDefaultValues();
            CommandList[(int)RmrId.expCmdUsePhone].CmdID = (int)RmrId.expCmdUsePhone;

            // The microphone-test entry is another standard slot. Calling the reset before the ID
            // write matters here as elsewhere, so the ID cannot be lost to the reset.
            if (_CommandList[(int)RmrId.expCmdTestMic] == null)
                _CommandList[(int)RmrId.expCmdTestMic] = new CCommand();
            CommandList[(int)RmrId.expCmdTestMic].SetDefaultValues();
            CommandList[(int)RmrId.expCmdTestMic].CmdID = (int)RmrId.expCmdTestMic;

            // The phone start and stop entries form a pair of independent slots. Stopping
            // telephony further down is a separate RmrId name with its own slot.
            if (_CommandList[(int)RmrId.expCmdStartPhone] == null)
                _CommandList[(int)RmrId.expCmdStartPhone] = new CCommand();
            CommandList[(int)RmrId.expCmdStartPhone].SetDefaultValues();
            CommandList[(int)RmrId.expCmdStartPhone].CmdID = (int)RmrId.expCmdStartPhone;

            if (_CommandList[(int)RmrId.expCmdStopPhone] == null)
                _CommandList[(int)RmrId.expCmdStopPhone] = new CCommand();
            CommandList[(int)RmrId.expCmdStopPhone].SetDefaultValues();
            CommandList[(int)RmrId.expCmdStopPhone].CmdID = (int)RmrId.expCmdStopPhone;

            // The dump-phone entry follows. If its CCommand.SetDefaultValues threw, this slot
            // would keep its old ID, and every later slot plus LocationID would stay unreset.
            if (_CommandList[(int)RmrId.expCmdDumpPhone] == null)
                _CommandList[(int)RmrId.expCmdDumpPhone] = new CCommand();
            CommandList[(int)RmrId.expCmdDumpPhone].SetDefaultValues();
            CommandList[(int)RmrId.expCmdDumpPhone].CmdID = (int)RmrId.expCmdDumpPhone;

            // The stop-telephony entry is separate from stop-phone above. The two get different
            // IDs as long as their RmrId values differ.
            if (_CommandList[(int)RmrId.expCmdStopTelephony] == null)
                _CommandList[(int)RmrId.expCmdStopTelephony] = new CCommand();
            CommandList[(int)RmrId.expCmdStopTelephony].SetDefaultValues();
            CommandList[(int)RmrId.expCmdStopTelephony].CmdID = (int)RmrId.expCmdStopTelephony;

            // The reset-phone entry is only given defaults here. Preparing this table entry has no
            // effect on any phone.
            if (_CommandList[(int)RmrId.expCmdResetPhone] == null)
                _CommandList[(int)RmrId.expCmdResetPhone] = new CCommand();
            CommandList[(int)RmrId.expCmdResetPhone].SetDefaultValues();
            CommandList[(int)RmrId.expCmdResetPhone].CmdID = (int)RmrId.expCmdResetPhone;

            // The mute-phone and unmute-phone entries are a pair handled independently, like the
            // volume mute pair earlier.
            if (_CommandList[(int)RmrId.expCmdMutePhone] == null)
                _CommandList[(int)RmrId.expCmdMutePhone] = new CCommand();
            CommandList[(int)RmrId.expCmdMutePhone].SetDefaultValues();
            CommandList[(int)RmrId.expCmdMutePhone].CmdID = (int)RmrId.expCmdMutePhone;

            if (_CommandList[(int)RmrId.expCmdUnmutePhone] == null)
                _CommandList[(int)RmrId.expCmdUnmutePhone] = new CCommand();
            CommandList[(int)RmrId.expCmdUnmutePhone].SetDefaultValues();
            CommandList[(int)RmrId.expCmdUnmutePhone].CmdID = (int)RmrId.expCmdUnmutePhone;

            // The speaker and handset entries are prepared one after the other, with no coupling
            // between them in this method.
            if (_CommandList[(int)RmrId.expCmdPhoneSpeaker] == null)
                _CommandList[(int)RmrId.expCmdPhoneSpeaker] = new CCommand();
            CommandList[(int)RmrId.expCmdPhoneSpeaker].SetDefaultValues();
            CommandList[(int)RmrId.expCmdPhoneSpeaker].CmdID = (int)RmrId.expCmdPhoneSpeaker;

            if (_CommandList[(int)RmrId.expCmdPhoneHandset] == null)
                _CommandList[(int)RmrId.expCmdPhoneHandset] = new CCommand();
            CommandList[(int)RmrId.expCmdPhoneHandset].SetDefaultValues();
            CommandList[(int)RmrId.expCmdPhoneHandset].CmdID = (int)RmrId.expCmdPhoneHandset;

            // The speaker mute and unmute pair repeats the pair handling, using two further RmrId
            // indices.
            if (_CommandList[(int)RmrId.expCmdMutePhoneSpeaker] == null)
                _CommandList[(int)RmrId.expCmdMutePhoneSpeaker] = new CCommand();
            CommandList[(int)RmrId.expCmdMutePhoneSpeaker].SetDefaultValues();
            CommandList[(int)RmrId.expCmdMutePhoneSpeaker].CmdID = (int)RmrId.expCmdMutePhoneSpeaker;

            if (_CommandList[(int)RmrId.expCmdUnmutePhoneSpeaker] == null)
                _CommandList[(int)RmrId.expCmdUnmutePhoneSpeaker] = new CCommand();
            CommandList[(int)RmrId.expCmdUnmutePhoneSpeaker].SetDefaultValues();
            CommandList[(int)RmrId.expCmdUnmutePhoneSpeaker].CmdID = (int)RmrId.expCmdUnmutePhoneSpeaker;

            // The accept-call and decline-call entries follow. Each block still checks its own
            // slot for null, so a table partly filled beforehand is completed rather than rebuilt.
            if (_CommandList[(int)RmrId.expCmdAcceptCall] == null)
                _CommandList[(int)RmrId.expCmdAcceptCall] = new CCommand();
            CommandList[(int)RmrId.expCmdAcceptCall].SetDefaultValues();
            CommandList[(int)RmrId.expCmdAcceptCall].CmdID = (int)RmrId.expCmdAcceptCall;

            if (_CommandList[(int)RmrId.expCmdDeclineCall] == null)
                _CommandList[(int)RmrId.expCmdDeclineCall] = new CCommand();
            CommandList[(int)RmrId.expCmdDeclineCall].SetDefaultValues();
            CommandList[(int)RmrId.expCmdDeclineCall].CmdID = (int)RmrId.expCmdDeclineCall;

            // The call-all and call-admins entries are standard slots that precede the numbered
            // call entries.
            if (_CommandList[(int)RmrId.expCmdCallAll] == null)
                _CommandList[(int)RmrId.expCmdCallAll] = new CCommand();
            CommandList[(int)RmrId.expCmdCallAll].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallAll].CmdID = (int)RmrId.expCmdCallAll;

            if (_CommandList[(int)RmrId.expCmdCallAdmins] == null)
                _CommandList[(int)RmrId.expCmdCallAdmins] = new CCommand();
            CommandList[(int)RmrId.expCmdCallAdmins].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCallAdmins].CmdID = (int)RmrId.expCmdCallAdmins;

            // Call0 through Call5 are six consecutive blocks. Each indexes by name, so the code
            // works whatever integers those enum members hold.
            if (_CommandList[(int)RmrId.expCmdCall0] == null)
                _CommandList[(int)RmrId.expCmdCall0] = new CCommand();
            CommandList[(int)RmrId.expCmdCall0].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCall0].CmdID = (int)RmrId.expCmdCall0;

            if (_CommandList[(int)RmrId.expCmdCall1] == null)
                _CommandList[(int)RmrId.expCmdCall1] = new CCommand();
            CommandList[(int)RmrId.expCmdCall1].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCall1].CmdID = (int)RmrId.expCmdCall1;

            if (_CommandList[(int)RmrId.expCmdCall2] == null)
                _CommandList[(int)RmrId.expCmdCall2] = new CCommand();
            CommandList[(int)RmrId.expCmdCall2].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCall2].CmdID = (int)RmrId.expCmdCall2;

            if (_CommandList[(int)RmrId.expCmdCall3] == null)
                _CommandList[(int)RmrId.expCmdCall3] = new CCommand();
            CommandList[(int)RmrId.expCmdCall3].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCall3].CmdID = (int)RmrId.expCmdCall3;

            if (_CommandList[(int)RmrId.expCmdCall4] == null)
                _CommandList[(int)RmrId.expCmdCall4] = new CCommand();
            CommandList[(int)RmrId.expCmdCall4].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCall4].CmdID = (int)RmrId.expCmdCall4;

            if (_CommandList[(int)RmrId.expCmdCall5] == null)
                _CommandList[(int)RmrId.expCmdCall5] = new CCommand();
            CommandList[(int)RmrId.expCmdCall5].SetDefaultValues();
            CommandList[(int)RmrId.expCmdCall5].CmdID = (int)RmrId.expCmdCall5;

            // The five day-lapse entries (on, off, start, add, stop) each get their own slot,
            // object and ID in the listed order.
            if (_CommandList[(int)RmrId.expCmdDayLapseOn] == null)
                _CommandList[(int)RmrId.expCmdDayLapseOn] = new CCommand();
            CommandList[(int)RmrId.expCmdDayLapseOn].SetDefaultValues();
            CommandList[(int)RmrId.expCmdDayLapseOn].CmdID = (int)RmrId.expCmdDayLapseOn;

            if (_CommandList[(int)RmrId.expCmdDayLapseOff] == null)
                _CommandList[(int)RmrId.expCmdDayLapseOff] = new CCommand();
            CommandList[(int)RmrId.expCmdDayLapseOff].SetDefaultValues();
            CommandList[(int)RmrId.expCmdDayLapseOff].CmdID = (int)RmrId.expCmdDayLapseOff;

            if (_CommandList[(int)RmrId.expCmdDayLapseStart] == null)
                _CommandList[(int)RmrId.expCmdDayLapseStart] = new CCommand();
            CommandList[(int)RmrId.expCmdDayLapseStart].SetDefaultValues();
            CommandList[(int)RmrId.expCmdDayLapseStart].CmdID = (int)RmrId.expCmdDayLapseStart;

            if (_CommandList[(int)RmrId.expCmdDayLapseAdd] == null)
                _CommandList[(int)RmrId.expCmdDayLapseAdd] = new CCommand();
            CommandList[(int)RmrId.expCmdDayLapseAdd].SetDefaultValues();
            CommandList[(int)RmrId.expCmdDayLapseAdd].CmdID = (int)RmrId.expCmdDayLapseAdd;

            if (_CommandList[(int)RmrId.expCmdDayLapseStop] == null)
                _CommandList[(int)RmrId.expCmdDayLapseStop] = new CCommand();
            CommandList[(int)RmrId.expCmdDayLapseStop].SetDefaultValues();
            CommandList[(int)RmrId.expCmdDayLapseStop].CmdID = (int)RmrId.expCmdDayLapseStop;

            // The ADPCM and PCM mode entries are two independent slots. Resetting both here does
            // not choose between the modes; it only gives each entry its defaults.
            if (_CommandList[(int)RmrId.expCmdAdpcmMode] == null)
                _CommandList[(int)RmrId.expCmdAdpcmMode] = new CCommand();
            CommandList[(int)RmrId.expCmdAdpcmMode].SetDefaultValues();
            CommandList[(int)RmrId.expCmdAdpcmMode].CmdID = (int)RmrId.expCmdAdpcmMode;

            if (_CommandList[(int)RmrId.expCmdPcmMode] == null)
                _CommandList[(int)RmrId.expCmdPcmMode] = new CCommand();
            CommandList[(int)RmrId.expCmdPcmMode].SetDefaultValues();
            CommandList[(int)RmrId.expCmdPcmMode].CmdID = (int)RmrId.expCmdPcmMode;

            // The absolute-volume get and set entries are separate from the plain volume entries
            // above, because they use different RmrId names.
            if (_CommandList[(int)RmrId.expCmdGetAbsVolume] == null)
                _CommandList[(int)RmrId.expCmdGetAbsVolume] = new CCommand();
            CommandList[(int)RmrId.expCmdGetAbsVolume].SetDefaultValues();
            CommandList[(int)RmrId.expCmdGetAbsVolume].CmdID = (int)RmrId.expCmdGetAbsVolume;

            if (_CommandList[(int)RmrId.expCmdSetAbsVolume] == null)
                _CommandList[(int)RmrId.expCmdSetAbsVolume] = new CCommand();
            CommandList[(int)RmrId.expCmdSetAbsVolume].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSetAbsVolume].CmdID = (int)RmrId.expCmdSetAbsVolume;

            // The WAV template text entry is prepared like the rest. Any text it should carry must
            // be written after this method, which sets only defaults and CmdID.
            if (_CommandList[(int)RmrId.expCmdSetWavTemplateText] == null)
                _CommandList[(int)RmrId.expCmdSetWavTemplateText] = new CCommand();
            CommandList[(int)RmrId.expCmdSetWavTemplateText].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSetWavTemplateText].CmdID = (int)RmrId.expCmdSetWavTemplateText;

            // The dial-out extension entry is the last of the 97 named commands. The 158 spare
            // entries that follow use the same three steps.
            if (_CommandList[(int)RmrId.expCmdDialoutTelExt] == null)
                _CommandList[(int)RmrId.expCmdDialoutTelExt] = new CCommand();
            CommandList[(int)RmrId.expCmdDialoutTelExt].SetDefaultValues();
            CommandList[(int)RmrId.expCmdDialoutTelExt].CmdID = (int)RmrId.expCmdDialoutTelExt;

            // Spare entries are allocated and stamped exactly like named ones, so each of Spare1
            // through Spare158 holds a real CCommand with a CmdID afterwards, not a null slot.
            if (_CommandList[(int)RmrId.expCmdSpare1] == null)
                _CommandList[(int)RmrId.expCmdSpare1] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare1].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare1].CmdID = (int)RmrId.expCmdSpare1;

            if (_CommandList[(int)RmrId.expCmdSpare2] == null)
                _CommandList[(int)RmrId.expCmdSpare2] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare2].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare2].CmdID = (int)RmrId.expCmdSpare2;

            if (_CommandList[(int)RmrId.expCmdSpare3] == null)
                _CommandList[(int)RmrId.expCmdSpare3] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare3].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare3].CmdID = (int)RmrId.expCmdSpare3;

            if (_CommandList[(int)RmrId.expCmdSpare4] == null)
                _CommandList[(int)RmrId.expCmdSpare4] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare4].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare4].CmdID = (int)RmrId.expCmdSpare4;

            if (_CommandList[(int)RmrId.expCmdSpare5] == null)
                _CommandList[(int)RmrId.expCmdSpare5] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare5].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare5].CmdID = (int)RmrId.expCmdSpare5;

            // A derived class that overrides this virtual method without calling the base version
            // skips every one of these steps. Its slots would keep whatever they held before.
            if (_CommandList[(int)RmrId.expCmdSpare6] == null)
                _CommandList[(int)RmrId.expCmdSpare6] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare6].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare6].CmdID = (int)RmrId.expCmdSpare6;

            if (_CommandList[(int)RmrId.expCmdSpare7] == null)
                _CommandList[(int)RmrId.expCmdSpare7] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare7].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare7].CmdID = (int)RmrId.expCmdSpare7;

            if (_CommandList[(int)RmrId.expCmdSpare8] == null)
                _CommandList[(int)RmrId.expCmdSpare8] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare8].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare8].CmdID = (int)RmrId.expCmdSpare8;

            if (_CommandList[(int)RmrId.expCmdSpare9] == null)
                _CommandList[(int)RmrId.expCmdSpare9] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare9].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare9].CmdID = (int)RmrId.expCmdSpare9;

            if (_CommandList[(int)RmrId.expCmdSpare10] == null)
                _CommandList[(int)RmrId.expCmdSpare10] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare10].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare10].CmdID = (int)RmrId.expCmdSpare10;

            // For a spare member that casts to 150, for example, the first call finds slot 150
            // null, creates a CCommand, resets it and writes 150 to CmdID. A second call reuses
            // that object and writes 150 again.
            if (_CommandList[(int)RmrId.expCmdSpare11] == null)
                _CommandList[(int)RmrId.expCmdSpare11] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare11].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare11].CmdID = (int)RmrId.expCmdSpare11;

            if (_CommandList[(int)RmrId.expCmdSpare12] == null)
                _CommandList[(int)RmrId.expCmdSpare12] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare12].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare12].CmdID = (int)RmrId.expCmdSpare12;

            if (_CommandList[(int)RmrId.expCmdSpare13] == null)
                _CommandList[(int)RmrId.expCmdSpare13] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare13].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare13].CmdID = (int)RmrId.expCmdSpare13;

            if (_CommandList[(int)RmrId.expCmdSpare14] == null)
                _CommandList[(int)RmrId.expCmdSpare14] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare14].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare14].CmdID = (int)RmrId.expCmdSpare14;

            if (_CommandList[(int)RmrId.expCmdSpare15] == null)
                _CommandList[(int)RmrId.expCmdSpare15] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare15].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare15].CmdID = (int)RmrId.expCmdSpare15;

            if (_CommandList[(int)RmrId.expCmdSpare16] == null)
                _CommandList[(int)RmrId.expCmdSpare16] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare16].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare16].CmdID = (int)RmrId.expCmdSpare16;

            if (_CommandList[(int)RmrId.expCmdSpare17] == null)
                _CommandList[(int)RmrId.expCmdSpare17] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare17].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare17].CmdID = (int)RmrId.expCmdSpare17;

            if (_CommandList[(int)RmrId.expCmdSpare18] == null)
                _CommandList[(int)RmrId.expCmdSpare18] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare18].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare18].CmdID = (int)RmrId.expCmdSpare18;

            if (_CommandList[(int)RmrId.expCmdSpare19] == null)
                _CommandList[(int)RmrId.expCmdSpare19] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare19].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare19].CmdID = (int)RmrId.expCmdSpare19;

            if (_CommandList[(int)RmrId.expCmdSpare20] == null)
                _CommandList[(int)RmrId.expCmdSpare20] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare20].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare20].CmdID = (int)RmrId.expCmdSpare20;

            // Spare slots count toward the size the command collection must have. Every RmrId
            // index used in this method has to be within its bounds, or the indexing throws before
            // the rest of the reset runs.
            if (_CommandList[(int)RmrId.expCmdSpare21] == null)
                _CommandList[(int)RmrId.expCmdSpare21] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare21].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare21].CmdID = (int)RmrId.expCmdSpare21;

            if (_CommandList[(int)RmrId.expCmdSpare22] == null)
                _CommandList[(int)RmrId.expCmdSpare22] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare22].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare22].CmdID = (int)RmrId.expCmdSpare22;

            if (_CommandList[(int)RmrId.expCmdSpare23] == null)
                _CommandList[(int)RmrId.expCmdSpare23] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare23].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare23].CmdID = (int)RmrId.expCmdSpare23;

            if (_CommandList[(int)RmrId.expCmdSpare24] == null)
                _CommandList[(int)RmrId.expCmdSpare24] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare24].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare24].CmdID = (int)RmrId.expCmdSpare24;

            if (_CommandList[(int)RmrId.expCmdSpare25] == null)
                _CommandList[(int)RmrId.expCmdSpare25] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare25].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare25].CmdID = (int)RmrId.expCmdSpare25;

            if (_CommandList[(int)RmrId.expCmdSpare26] == null)
                _CommandList[(int)RmrId.expCmdSpare26] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare26].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare26].CmdID = (int)RmrId.expCmdSpare26;

            if (_CommandList[(int)RmrId.expCmdSpare27] == null)
                _CommandList[(int)RmrId.expCmdSpare27] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare27].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare27].CmdID = (int)RmrId.expCmdSpare27;

            if (_CommandList[(int)RmrId.expCmdSpare28] == null)
                _CommandList[(int)RmrId.expCmdSpare28] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare28].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare28].CmdID = (int)RmrId.expCmdSpare28;

            if (_CommandList[(int)RmrId.expCmdSpare29] == null)
                _CommandList[(int)RmrId.expCmdSpare29] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare29].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare29].CmdID = (int)RmrId.expCmdSpare29;

            if (_CommandList[(int)RmrId.expCmdSpare30] == null)
                _CommandList[(int)RmrId.expCmdSpare30] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare30].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare30].CmdID = (int)RmrId.expCmdSpare30;

            // A new RmrId member added to the enum gets no entry from this method until a matching
            // block is written. Its slot keeps whatever it held, which is null on a fresh
            // collection.
            if (_CommandList[(int)RmrId.expCmdSpare31] == null)
                _CommandList[(int)RmrId.expCmdSpare31] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare31].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare31].CmdID = (int)RmrId.expCmdSpare31;

            if (_CommandList[(int)RmrId.expCmdSpare32] == null)
                _CommandList[(int)RmrId.expCmdSpare32] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare32].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare32].CmdID = (int)RmrId.expCmdSpare32;

            if (_CommandList[(int)RmrId.expCmdSpare33] == null)
                _CommandList[(int)RmrId.expCmdSpare33] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare33].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare33].CmdID = (int)RmrId.expCmdSpare33;

            if (_CommandList[(int)RmrId.expCmdSpare34] == null)
                _CommandList[(int)RmrId.expCmdSpare34] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare34].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare34].CmdID = (int)RmrId.expCmdSpare34;

            if (_CommandList[(int)RmrId.expCmdSpare35] == null)
                _CommandList[(int)RmrId.expCmdSpare35] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare35].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare35].CmdID = (int)RmrId.expCmdSpare35;

            if (_CommandList[(int)RmrId.expCmdSpare36] == null)
                _CommandList[(int)RmrId.expCmdSpare36] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare36].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare36].CmdID = (int)RmrId.expCmdSpare36;

            if (_CommandList[(int)RmrId.expCmdSpare37] == null)
                _CommandList[(int)RmrId.expCmdSpare37] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare37].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare37].CmdID = (int)RmrId.expCmdSpare37;

            if (_CommandList[(int)RmrId.expCmdSpare38] == null)
                _CommandList[(int)RmrId.expCmdSpare38] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare38].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare38].CmdID = (int)RmrId.expCmdSpare38;

            if (_CommandList[(int)RmrId.expCmdSpare39] == null)
                _CommandList[(int)RmrId.expCmdSpare39] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare39].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare39].CmdID = (int)RmrId.expCmdSpare39;

            if (_CommandList[(int)RmrId.expCmdSpare40] == null)
                _CommandList[(int)RmrId.expCmdSpare40] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare40].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare40].CmdID = (int)RmrId.expCmdSpare40;

            // Slots whose indices are not named anywhere in this method are never touched. They
            // stay as they were, whether null or holding an older command.
            if (_CommandList[(int)RmrId.expCmdSpare41] == null)
                _CommandList[(int)RmrId.expCmdSpare41] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare41].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare41].CmdID = (int)RmrId.expCmdSpare41;

            if (_CommandList[(int)RmrId.expCmdSpare42] == null)
                _CommandList[(int)RmrId.expCmdSpare42] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare42].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare42].CmdID = (int)RmrId.expCmdSpare42;

            if (_CommandList[(int)RmrId.expCmdSpare43] == null)
                _CommandList[(int)RmrId.expCmdSpare43] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare43].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare43].CmdID = (int)RmrId.expCmdSpare43;

            if (_CommandList[(int)RmrId.expCmdSpare44] == null)
                _CommandList[(int)RmrId.expCmdSpare44] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare44].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare44].CmdID = (int)RmrId.expCmdSpare44;

            if (_CommandList[(int)RmrId.expCmdSpare45] == null)
                _CommandList[(int)RmrId.expCmdSpare45] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare45].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare45].CmdID = (int)RmrId.expCmdSpare45;

            if (_CommandList[(int)RmrId.expCmdSpare46] == null)
                _CommandList[(int)RmrId.expCmdSpare46] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare46].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare46].CmdID = (int)RmrId.expCmdSpare46;

            if (_CommandList[(int)RmrId.expCmdSpare47] == null)
                _CommandList[(int)RmrId.expCmdSpare47] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare47].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare47].CmdID = (int)RmrId.expCmdSpare47;

            if (_CommandList[(int)RmrId.expCmdSpare48] == null)
                _CommandList[(int)RmrId.expCmdSpare48] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare48].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare48].CmdID = (int)RmrId.expCmdSpare48;

            if (_CommandList[(int)RmrId.expCmdSpare49] == null)
                _CommandList[(int)RmrId.expCmdSpare49] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare49].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare49].CmdID = (int)RmrId.expCmdSpare49;

            if (_CommandList[(int)RmrId.expCmdSpare50] == null)
                _CommandList[(int)RmrId.expCmdSpare50] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare50].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare50].CmdID = (int)RmrId.expCmdSpare50;

            // Resetting a spare slot that already holds an object changes that object in place.
            // Any code holding a reference to it sees the defaults and the freshly written ID.
            if (_CommandList[(int)RmrId.expCmdSpare51] == null)
                _CommandList[(int)RmrId.expCmdSpare51] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare51].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare51].CmdID = (int)RmrId.expCmdSpare51;

            if (_CommandList[(int)RmrId.expCmdSpare52] == null)
                _CommandList[(int)RmrId.expCmdSpare52] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare52].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare52].CmdID = (int)RmrId.expCmdSpare52;

            if (_CommandList[(int)RmrId.expCmdSpare53] == null)
                _CommandList[(int)RmrId.expCmdSpare53] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare53].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare53].CmdID = (int)RmrId.expCmdSpare53;

            if (_CommandList[(int)RmrId.expCmdSpare54] == null)
                _CommandList[(int)RmrId.expCmdSpare54] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare54].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare54].CmdID = (int)RmrId.expCmdSpare54;

            if (_CommandList[(int)RmrId.expCmdSpare55] == null)
                _CommandList[(int)RmrId.expCmdSpare55] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare55].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare55].CmdID = (int)RmrId.expCmdSpare55;

            if (_CommandList[(int)RmrId.expCmdSpare56] == null)
                _CommandList[(int)RmrId.expCmdSpare56] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare56].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare56].CmdID = (int)RmrId.expCmdSpare56;

            if (_CommandList[(int)RmrId.expCmdSpare57] == null)
                _CommandList[(int)RmrId.expCmdSpare57] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare57].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare57].CmdID = (int)RmrId.expCmdSpare57;

            if (_CommandList[(int)RmrId.expCmdSpare58] == null)
                _CommandList[(int)RmrId.expCmdSpare58] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare58].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare58].CmdID = (int)RmrId.expCmdSpare58;

            if (_CommandList[(int)RmrId.expCmdSpare59] == null)
                _CommandList[(int)RmrId.expCmdSpare59] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare59].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare59].CmdID = (int)RmrId.expCmdSpare59;

            if (_CommandList[(int)RmrId.expCmdSpare60] == null)
                _CommandList[(int)RmrId.expCmdSpare60] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare60].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare60].CmdID = (int)RmrId.expCmdSpare60;

            // The spare handling does not depend on where in the collection the index falls. Each
            // block reads and writes only the slot named by its own enum member.
            if (_CommandList[(int)RmrId.expCmdSpare61] == null)
                _CommandList[(int)RmrId.expCmdSpare61] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare61].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare61].CmdID = (int)RmrId.expCmdSpare61;

            if (_CommandList[(int)RmrId.expCmdSpare62] == null)
                _CommandList[(int)RmrId.expCmdSpare62] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare62].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare62].CmdID = (int)RmrId.expCmdSpare62;

            if (_CommandList[(int)RmrId.expCmdSpare63] == null)
                _CommandList[(int)RmrId.expCmdSpare63] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare63].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare63].CmdID = (int)RmrId.expCmdSpare63;

            if (_CommandList[(int)RmrId.expCmdSpare64] == null)
                _CommandList[(int)RmrId.expCmdSpare64] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare64].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare64].CmdID = (int)RmrId.expCmdSpare64;

            if (_CommandList[(int)RmrId.expCmdSpare65] == null)
                _CommandList[(int)RmrId.expCmdSpare65] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare65].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare65].CmdID = (int)RmrId.expCmdSpare65;

            if (_CommandList[(int)RmrId.expCmdSpare66] == null)
                _CommandList[(int)RmrId.expCmdSpare66] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare66].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare66].CmdID = (int)RmrId.expCmdSpare66;

            if (_CommandList[(int)RmrId.expCmdSpare67] == null)
                _CommandList[(int)RmrId.expCmdSpare67] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare67].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare67].CmdID = (int)RmrId.expCmdSpare67;

            if (_CommandList[(int)RmrId.expCmdSpare68] == null)
                _CommandList[(int)RmrId.expCmdSpare68] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare68].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare68].CmdID = (int)RmrId.expCmdSpare68;

            if (_CommandList[(int)RmrId.expCmdSpare69] == null)
                _CommandList[(int)RmrId.expCmdSpare69] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare69].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare69].CmdID = (int)RmrId.expCmdSpare69;

            if (_CommandList[(int)RmrId.expCmdSpare70] == null)
                _CommandList[(int)RmrId.expCmdSpare70] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare70].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare70].CmdID = (int)RmrId.expCmdSpare70;

            // Because each block is self-contained, removing one spare block leaves only that slot
            // untouched on later calls. Every other slot is unaffected.
            if (_CommandList[(int)RmrId.expCmdSpare71] == null)
                _CommandList[(int)RmrId.expCmdSpare71] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare71].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare71].CmdID = (int)RmrId.expCmdSpare71;

            if (_CommandList[(int)RmrId.expCmdSpare72] == null)
                _CommandList[(int)RmrId.expCmdSpare72] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare72].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare72].CmdID = (int)RmrId.expCmdSpare72;

            if (_CommandList[(int)RmrId.expCmdSpare73] == null)
                _CommandList[(int)RmrId.expCmdSpare73] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare73].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare73].CmdID = (int)RmrId.expCmdSpare73;

            if (_CommandList[(int)RmrId.expCmdSpare74] == null)
                _CommandList[(int)RmrId.expCmdSpare74] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare74].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare74].CmdID = (int)RmrId.expCmdSpare74;

            if (_CommandList[(int)RmrId.expCmdSpare75] == null)
                _CommandList[(int)RmrId.expCmdSpare75] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare75].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare75].CmdID = (int)RmrId.expCmdSpare75;

            if (_CommandList[(int)RmrId.expCmdSpare76] == null)
                _CommandList[(int)RmrId.expCmdSpare76] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare76].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare76].CmdID = (int)RmrId.expCmdSpare76;

            if (_CommandList[(int)RmrId.expCmdSpare77] == null)
                _CommandList[(int)RmrId.expCmdSpare77] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare77].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare77].CmdID = (int)RmrId.expCmdSpare77;

            if (_CommandList[(int)RmrId.expCmdSpare78] == null)
                _CommandList[(int)RmrId.expCmdSpare78] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare78].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare78].CmdID = (int)RmrId.expCmdSpare78;

            if (_CommandList[(int)RmrId.expCmdSpare79] == null)
                _CommandList[(int)RmrId.expCmdSpare79] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare79].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare79].CmdID = (int)RmrId.expCmdSpare79;

            if (_CommandList[(int)RmrId.expCmdSpare80] == null)
                _CommandList[(int)RmrId.expCmdSpare80] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare80].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare80].CmdID = (int)RmrId.expCmdSpare80;

            // The ID write comes last in every block, including the spares. After the method,
            // reading CmdID from any named slot returns that slot's own index.
            if (_CommandList[(int)RmrId.expCmdSpare81] == null)
                _CommandList[(int)RmrId.expCmdSpare81] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare81].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare81].CmdID = (int)RmrId.expCmdSpare81;

            if (_CommandList[(int)RmrId.expCmdSpare82] == null)
                _CommandList[(int)RmrId.expCmdSpare82] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare82].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare82].CmdID = (int)RmrId.expCmdSpare82;

            if (_CommandList[(int)RmrId.expCmdSpare83] == null)
                _CommandList[(int)RmrId.expCmdSpare83] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare83].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare83].CmdID = (int)RmrId.expCmdSpare83;

            if (_CommandList[(int)RmrId.expCmdSpare84] == null)
                _CommandList[(int)RmrId.expCmdSpare84] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare84].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare84].CmdID = (int)RmrId.expCmdSpare84;

            if (_CommandList[(int)RmrId.expCmdSpare85] == null)
                _CommandList[(int)RmrId.expCmdSpare85] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare85].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare85].CmdID = (int)RmrId.expCmdSpare85;

            if (_CommandList[(int)RmrId.expCmdSpare86] == null)
                _CommandList[(int)RmrId.expCmdSpare86] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare86].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare86].CmdID = (int)RmrId.expCmdSpare86;

            if (_CommandList[(int)RmrId.expCmdSpare87] == null)
                _CommandList[(int)RmrId.expCmdSpare87] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare87].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare87].CmdID = (int)RmrId.expCmdSpare87;

            if (_CommandList[(int)RmrId.expCmdSpare88] == null)
                _CommandList[(int)RmrId.expCmdSpare88] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare88].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare88].CmdID = (int)RmrId.expCmdSpare88;

            if (_CommandList[(int)RmrId.expCmdSpare89] == null)
                _CommandList[(int)RmrId.expCmdSpare89] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare89].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare89].CmdID = (int)RmrId.expCmdSpare89;

            if (_CommandList[(int)RmrId.expCmdSpare90] == null)
                _CommandList[(int)RmrId.expCmdSpare90] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare90].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare90].CmdID = (int)RmrId.expCmdSpare90;

            // An exception part way through the spares leaves earlier slots reset and later ones,
            // plus LocationID, in their prior state. The object is then only partly reset.
            if (_CommandList[(int)RmrId.expCmdSpare91] == null)
                _CommandList[(int)RmrId.expCmdSpare91] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare91].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare91].CmdID = (int)RmrId.expCmdSpare91;

            if (_CommandList[(int)RmrId.expCmdSpare92] == null)
                _CommandList[(int)RmrId.expCmdSpare92] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare92].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare92].CmdID = (int)RmrId.expCmdSpare92;

            if (_CommandList[(int)RmrId.expCmdSpare93] == null)
                _CommandList[(int)RmrId.expCmdSpare93] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare93].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare93].CmdID = (int)RmrId.expCmdSpare93;

            if (_CommandList[(int)RmrId.expCmdSpare94] == null)
                _CommandList[(int)RmrId.expCmdSpare94] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare94].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare94].CmdID = (int)RmrId.expCmdSpare94;

            if (_CommandList[(int)RmrId.expCmdSpare95] == null)
                _CommandList[(int)RmrId.expCmdSpare95] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare95].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare95].CmdID = (int)RmrId.expCmdSpare95;

            if (_CommandList[(int)RmrId.expCmdSpare96] == null)
                _CommandList[(int)RmrId.expCmdSpare96] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare96].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare96].CmdID = (int)RmrId.expCmdSpare96;
            // Spare97 through Spare100 are written without blank lines between them. The layout is
            // cosmetic, and these blocks work exactly like the others.
            if (_CommandList[(int)RmrId.expCmdSpare97] == null)
                _CommandList[(int)RmrId.expCmdSpare97] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare97].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare97].CmdID = (int)RmrId.expCmdSpare97;
            if (_CommandList[(int)RmrId.expCmdSpare98] == null)
                _CommandList[(int)RmrId.expCmdSpare98] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare98].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare98].CmdID = (int)RmrId.expCmdSpare98;
            if (_CommandList[(int)RmrId.expCmdSpare99] == null)
                _CommandList[(int)RmrId.expCmdSpare99] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare99].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare99].CmdID = (int)RmrId.expCmdSpare99;
            // Spare100 completes the run of compact blocks. From Spare101 onward the blank-line
            // layout returns, with no change in behaviour.
            if (_CommandList[(int)RmrId.expCmdSpare100] == null)
                _CommandList[(int)RmrId.expCmdSpare100] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare100].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare100].CmdID = (int)RmrId.expCmdSpare100;

            // The remaining spare entries continue through Spare158, each indexed by its enum name
            // rather than by a counter, so no arithmetic on indices takes place.
            if (_CommandList[(int)RmrId.expCmdSpare101] == null)
                _CommandList[(int)RmrId.expCmdSpare101] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare101].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare101].CmdID = (int)RmrId.expCmdSpare101;

            if (_CommandList[(int)RmrId.expCmdSpare102] == null)
                _CommandList[(int)RmrId.expCmdSpare102] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare102].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare102].CmdID = (int)RmrId.expCmdSpare102;

            if (_CommandList[(int)RmrId.expCmdSpare103] == null)
                _CommandList[(int)RmrId.expCmdSpare103] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare103].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare103].CmdID = (int)RmrId.expCmdSpare103;

            if (_CommandList[(int)RmrId.expCmdSpare104] == null)
                _CommandList[(int)RmrId.expCmdSpare104] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare104].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare104].CmdID = (int)RmrId.expCmdSpare104;

            if (_CommandList[(int)RmrId.expCmdSpare105] == null)
                _CommandList[(int)RmrId.expCmdSpare105] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare105].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare105].CmdID = (int)RmrId.expCmdSpare105;

            if (_CommandList[(int)RmrId.expCmdSpare106] == null)
                _CommandList[(int)RmrId.expCmdSpare106] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare106].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare106].CmdID = (int)RmrId.expCmdSpare106;

            if (_CommandList[(int)RmrId.expCmdSpare107] == null)
                _CommandList[(int)RmrId.expCmdSpare107] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare107].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare107].CmdID = (int)RmrId.expCmdSpare107;

            if (_CommandList[(int)RmrId.expCmdSpare108] == null)
                _CommandList[(int)RmrId.expCmdSpare108] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare108].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare108].CmdID = (int)RmrId.expCmdSpare108;

            if (_CommandList[(int)RmrId.expCmdSpare109] == null)
                _CommandList[(int)RmrId.expCmdSpare109] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare109].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare109].CmdID = (int)RmrId.expCmdSpare109;

            // Running this method twice in a row leaves every named slot holding the same objects
            // with the same CmdID values. Only the first call allocates.
            if (_CommandList[(int)RmrId.expCmdSpare110] == null)
                _CommandList[(int)RmrId.expCmdSpare110] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare110].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare110].CmdID = (int)RmrId.expCmdSpare110;

            if (_CommandList[(int)RmrId.expCmdSpare111] == null)
                _CommandList[(int)RmrId.expCmdSpare111] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare111].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare111].CmdID = (int)RmrId.expCmdSpare111;

            if (_CommandList[(int)RmrId.expCmdSpare112] == null)
                _CommandList[(int)RmrId.expCmdSpare112] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare112].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare112].CmdID = (int)RmrId.expCmdSpare112;

            if (_CommandList[(int)RmrId.expCmdSpare113] == null)
                _CommandList[(int)RmrId.expCmdSpare113] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare113].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare113].CmdID = (int)RmrId.expCmdSpare113;

            if (_CommandList[(int)RmrId.expCmdSpare114] == null)
                _CommandList[(int)RmrId.expCmdSpare114] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare114].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare114].CmdID = (int)RmrId.expCmdSpare114;

            if (_CommandList[(int)RmrId.expCmdSpare115] == null)
                _CommandList[(int)RmrId.expCmdSpare115] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare115].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare115].CmdID = (int)RmrId.expCmdSpare115;

            if (_CommandList[(int)RmrId.expCmdSpare116] == null)
                _CommandList[(int)RmrId.expCmdSpare116] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare116].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare116].CmdID = (int)RmrId.expCmdSpare116;

            if (_CommandList[(int)RmrId.expCmdSpare117] == null)
                _CommandList[(int)RmrId.expCmdSpare117] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare117].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare117].CmdID = (int)RmrId.expCmdSpare117;

            if (_CommandList[(int)RmrId.expCmdSpare118] == null)
                _CommandList[(int)RmrId.expCmdSpare118] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare118].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare118].CmdID = (int)RmrId.expCmdSpare118;

            if (_CommandList[(int)RmrId.expCmdSpare119] == null)
                _CommandList[(int)RmrId.expCmdSpare119] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare119].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare119].CmdID = (int)RmrId.expCmdSpare119;

            // Each spare CCommand is reset even when it was just constructed, so the defaults come
            // from CCommand.SetDefaultValues and not from whatever its constructor leaves.
            if (_CommandList[(int)RmrId.expCmdSpare120] == null)
                _CommandList[(int)RmrId.expCmdSpare120] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare120].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare120].CmdID = (int)RmrId.expCmdSpare120;

            if (_CommandList[(int)RmrId.expCmdSpare121] == null)
                _CommandList[(int)RmrId.expCmdSpare121] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare121].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare121].CmdID = (int)RmrId.expCmdSpare121;

            if (_CommandList[(int)RmrId.expCmdSpare122] == null)
                _CommandList[(int)RmrId.expCmdSpare122] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare122].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare122].CmdID = (int)RmrId.expCmdSpare122;

            if (_CommandList[(int)RmrId.expCmdSpare123] == null)
                _CommandList[(int)RmrId.expCmdSpare123] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare123].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare123].CmdID = (int)RmrId.expCmdSpare123;

            if (_CommandList[(int)RmrId.expCmdSpare124] == null)
                _CommandList[(int)RmrId.expCmdSpare124] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare124].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare124].CmdID = (int)RmrId.expCmdSpare124;

            if (_CommandList[(int)RmrId.expCmdSpare125] == null)
                _CommandList[(int)RmrId.expCmdSpare125] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare125].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare125].CmdID = (int)RmrId.expCmdSpare125;

            if (_CommandList[(int)RmrId.expCmdSpare126] == null)
                _CommandList[(int)RmrId.expCmdSpare126] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare126].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare126].CmdID = (int)RmrId.expCmdSpare126;

            if (_CommandList[(int)RmrId.expCmdSpare127] == null)
                _CommandList[(int)RmrId.expCmdSpare127] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare127].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare127].CmdID = (int)RmrId.expCmdSpare127;

            if (_CommandList[(int)RmrId.expCmdSpare128] == null)
                _CommandList[(int)RmrId.expCmdSpare128] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare128].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare128].CmdID = (int)RmrId.expCmdSpare128;

            if (_CommandList[(int)RmrId.expCmdSpare129] == null)
                _CommandList[(int)RmrId.expCmdSpare129] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare129].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare129].CmdID = (int)RmrId.expCmdSpare129;

            // The command collection itself is never replaced or resized here. The method only
            // fills and resets entries inside the existing storage.
            if (_CommandList[(int)RmrId.expCmdSpare130] == null)
                _CommandList[(int)RmrId.expCmdSpare130] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare130].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare130].CmdID = (int)RmrId.expCmdSpare130;

            if (_CommandList[(int)RmrId.expCmdSpare131] == null)
                _CommandList[(int)RmrId.expCmdSpare131] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare131].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare131].CmdID = (int)RmrId.expCmdSpare131;

            if (_CommandList[(int)RmrId.expCmdSpare132] == null)
                _CommandList[(int)RmrId.expCmdSpare132] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare132].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare132].CmdID = (int)RmrId.expCmdSpare132;

            if (_CommandList[(int)RmrId.expCmdSpare133] == null)
                _CommandList[(int)RmrId.expCmdSpare133] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare133].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare133].CmdID = (int)RmrId.expCmdSpare133;

            if (_CommandList[(int)RmrId.expCmdSpare134] == null)
                _CommandList[(int)RmrId.expCmdSpare134] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare134].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare134].CmdID = (int)RmrId.expCmdSpare134;

            if (_CommandList[(int)RmrId.expCmdSpare135] == null)
                _CommandList[(int)RmrId.expCmdSpare135] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare135].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare135].CmdID = (int)RmrId.expCmdSpare135;

            if (_CommandList[(int)RmrId.expCmdSpare136] == null)
                _CommandList[(int)RmrId.expCmdSpare136] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare136].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare136].CmdID = (int)RmrId.expCmdSpare136;

            if (_CommandList[(int)RmrId.expCmdSpare137] == null)
                _CommandList[(int)RmrId.expCmdSpare137] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare137].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare137].CmdID = (int)RmrId.expCmdSpare137;

            if (_CommandList[(int)RmrId.expCmdSpare138] == null)
                _CommandList[(int)RmrId.expCmdSpare138] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare138].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare138].CmdID = (int)RmrId.expCmdSpare138;

            if (_CommandList[(int)RmrId.expCmdSpare139] == null)
                _CommandList[(int)RmrId.expCmdSpare139] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare139].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare139].CmdID = (int)RmrId.expCmdSpare139;

            // Slots are handled strictly one after another, with no loop or shared counter.
            // Changing one block cannot shift the index used by another.
            if (_CommandList[(int)RmrId.expCmdSpare140] == null)
                _CommandList[(int)RmrId.expCmdSpare140] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare140].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare140].CmdID = (int)RmrId.expCmdSpare140;

            if (_CommandList[(int)RmrId.expCmdSpare141] == null)
                _CommandList[(int)RmrId.expCmdSpare141] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare141].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare141].CmdID = (int)RmrId.expCmdSpare141;

            if (_CommandList[(int)RmrId.expCmdSpare142] == null)
                _CommandList[(int)RmrId.expCmdSpare142] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare142].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare142].CmdID = (int)RmrId.expCmdSpare142;

            if (_CommandList[(int)RmrId.expCmdSpare143] == null)
                _CommandList[(int)RmrId.expCmdSpare143] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare143].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare143].CmdID = (int)RmrId.expCmdSpare143;

            if (_CommandList[(int)RmrId.expCmdSpare144] == null)
                _CommandList[(int)RmrId.expCmdSpare144] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare144].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare144].CmdID = (int)RmrId.expCmdSpare144;

            if (_CommandList[(int)RmrId.expCmdSpare145] == null)
                _CommandList[(int)RmrId.expCmdSpare145] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare145].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare145].CmdID = (int)RmrId.expCmdSpare145;

            if (_CommandList[(int)RmrId.expCmdSpare146] == null)
                _CommandList[(int)RmrId.expCmdSpare146] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare146].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare146].CmdID = (int)RmrId.expCmdSpare146;

            if (_CommandList[(int)RmrId.expCmdSpare147] == null)
                _CommandList[(int)RmrId.expCmdSpare147] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare147].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare147].CmdID = (int)RmrId.expCmdSpare147;

            if (_CommandList[(int)RmrId.expCmdSpare148] == null)
                _CommandList[(int)RmrId.expCmdSpare148] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare148].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare148].CmdID = (int)RmrId.expCmdSpare148;

            if (_CommandList[(int)RmrId.expCmdSpare149] == null)
                _CommandList[(int)RmrId.expCmdSpare149] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare149].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare149].CmdID = (int)RmrId.expCmdSpare149;

            // These later spare slots get the same non-null guarantee as the first spares, once
            // the method returns without an exception.
            if (_CommandList[(int)RmrId.expCmdSpare150] == null)
                _CommandList[(int)RmrId.expCmdSpare150] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare150].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare150].CmdID = (int)RmrId.expCmdSpare150;

            if (_CommandList[(int)RmrId.expCmdSpare151] == null)
                _CommandList[(int)RmrId.expCmdSpare151] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare151].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare151].CmdID = (int)RmrId.expCmdSpare151;

            if (_CommandList[(int)RmrId.expCmdSpare152] == null)
                _CommandList[(int)RmrId.expCmdSpare152] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare152].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare152].CmdID = (int)RmrId.expCmdSpare152;

            if (_CommandList[(int)RmrId.expCmdSpare153] == null)
                _CommandList[(int)RmrId.expCmdSpare153] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare153].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare153].CmdID = (int)RmrId.expCmdSpare153;

            if (_CommandList[(int)RmrId.expCmdSpare154] == null)
                _CommandList[(int)RmrId.expCmdSpare154] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare154].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare154].CmdID = (int)RmrId.expCmdSpare154;

            if (_CommandList[(int)RmrId.expCmdSpare155] == null)
                _CommandList[(int)RmrId.expCmdSpare155] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare155].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare155].CmdID = (int)RmrId.expCmdSpare155;

            if (_CommandList[(int)RmrId.expCmdSpare156] == null)
                _CommandList[(int)RmrId.expCmdSpare156] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare156].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare156].CmdID = (int)RmrId.expCmdSpare156;

            if (_CommandList[(int)RmrId.expCmdSpare157] == null)
                _CommandList[(int)RmrId.expCmdSpare157] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare157].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare157].CmdID = (int)RmrId.expCmdSpare157;

            // Spare158 is the last command slot prepared. After this block, every RmrId name
            // listed in this method maps to a non-null CCommand whose CmdID equals its index.
            if (_CommandList[(int)RmrId.expCmdSpare158] == null)
                _CommandList[(int)RmrId.expCmdSpare158] = new CCommand();
            CommandList[(int)RmrId.expCmdSpare158].SetDefaultValues();
            CommandList[(int)RmrId.expCmdSpare158].CmdID = (int)RmrId.expCmdSpare158;

            // LocationID is reset last and, like SNMP, without a null check, so it must already
            // exist. No ID is assigned to it afterwards, so its own SetDefaultValues decides every
            // value it ends with.
            LocationID.SetDefaultValues();

        }
    }
}
