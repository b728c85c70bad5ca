/*
 * Rebuilds this object's state from one GlobalSystem-type payload by walking its byte array with a
 * single offset cursor: a leading 32-bit ID, then a run of nested payloads read strictly one after
 * another. Six nested payloads become UTF-8 text properties, one goes to SNMP, the next 255 go to
 * CommandList[0] through CommandList[254] in index order, and a final one goes to LocationID. Each
 * nested object decodes its own bytes through its own SetPayloadData and receives the same isCopy
 * flag. With isCopy set, the ID and LocationID are neither read nor changed. A wrong payload type,
 * or any exception while decoding, yields false.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.ComponentModel;
using System.Security.Cryptography;

namespace RmrProtocol
{
	public partial class CGlobalSystem : IGlobalSystem, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Returns true only when the header names the GlobalSystem type and every read in the walk
		/// completes without throwing. The bool results of the nested SetPayloadData calls are not
		/// inspected, so a child that returns false does not change this result. Fields are
		/// assigned as the walk proceeds, so a failure part-way leaves the earlier properties and
		/// commands holding new data and the later ones holding whatever they held before the call.
		/// Because the method is virtual, a subclass override replaces this whole walk.
		/// </summary>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
		{
			// Starts as success. Only the default branch and the catch below set it to false, so
			// reaching the return with it still true means every read in the sequence ran.
			bool IsValid = true;
			// The header's type code is compared with the enum value cast to ushort, so the header
			// field carries the raw numeric code. There is only one case; every other code falls
			// to default and leaves all fields as they were.
			switch (payload.Header.PayloadType)
			{
				// The cast is needed because the switch expression is a ushort and the enum
				// constant is not. Changing the enum member's underlying value changes which
				// header code this method accepts.
				case (ushort)Constants.EPayloadType.GlobalSystem:
				{
					// Every read below sits inside this try. A short buffer, a null byte array, a
					// missing or null CommandList element, or a nested decoder that throws
					// therefore all end in the same false result instead of reaching the caller.
					try
					{
						// DataFieldNo is the byte offset into payload.Payload, shared by every
						// read in this block. It is passed by reference to each ByteArrayToPayload
						// call, so the position that call leaves behind is where the next nested
						// payload is read from. Reordering, adding or removing a read shifts every
						// later field onto the wrong bytes.
						UInt32 DataFieldNo = 0;
						// BitConverter reads the four bytes at offset 0 in the host machine's byte
						// order; on a little-endian host the bytes 01 00 00 00 give ID = 1. An
						// array shorter than four bytes, or a null array, throws, and the catch
						// turns that into false. In copy mode this read is skipped, so the
						// existing ID is kept.
						if (!isCopy) ID = BitConverter.ToUInt32(payload.Payload, (int)DataFieldNo);
						// The cursor moves past the four ID bytes whether or not they were read,
						// because the layout always contains them. Without this step in copy mode,
						// the country text would be read from offset 0 and every later field would
						// be misaligned. After this line DataFieldNo is 4.
						DataFieldNo += sizeof(uint);
						// This is the first nested payload, read from offset 4. Counting from 1,
						// it is child 1 of the run that ends with LocationID. Here and below, only
						// its position in the sequence ties a child to a field.
						C1Packet.SPayload child_CountryString = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						// The child's bytes are decoded as UTF-8. A zero-length child gives an
						// empty string, and invalid byte sequences become U+FFFD instead of
						// throwing. A null byte array does throw, which ends the method with
						// false.
						CountryString = Encoding.UTF8.GetString(child_CountryString.Payload);
						// Children 2 through 6 repeat the same pattern of decoding and then
						// assigning. Each string's length is whatever its child payload holds;
						// this method applies no limit.
						C1Packet.SPayload child_StateString = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						StateString = Encoding.UTF8.GetString(child_StateString.Payload);
						C1Packet.SPayload child_CityString = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CityString = Encoding.UTF8.GetString(child_CityString.Payload);
						C1Packet.SPayload child_CompanyString = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CompanyString = Encoding.UTF8.GetString(child_CompanyString.Payload);
						C1Packet.SPayload child_BuildingString = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						BuildingString = Encoding.UTF8.GetString(child_BuildingString.Payload);
						// The region text is child 6, the last of the text fields. After it the
						// run switches from plain text to nested objects that decode themselves.
						C1Packet.SPayload child_RegionString = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						RegionString = Encoding.UTF8.GetString(child_RegionString.Payload);
						// Child 7 goes to the SNMP object, not to a CommandList slot, so the first
						// CommandList element is fed by child 8. SNMP must be non-null: calling
						// into a null reference throws, and the method then returns false with the
						// six text properties already replaced.
						C1Packet.SPayload child_STC_SNMP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						// The isCopy flag is passed unchanged to SNMP and to every command below.
						// Whatever the nested types keep in copy mode therefore stays consistent
						// with what this method keeps.
						SNMP.SetPayloadData(child_STC_SNMP, isCopy);
						// From here on, CommandList is filled strictly by index. Counting children
						// from 1, CommandList[k] receives child k + 8; for example, CommandList[0]
						// gets child 8 and CommandList[254] gets child 262. CommandList must have
						// a non-null element at every index from 0 to 254.
						C1Packet.SPayload child_STC_InactiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						// Index 0 starts the first named group, which runs to index 15. That is 16
						// command entries, because this group's SNMP-named child went to the SNMP
						// property above rather than into CommandList.
						CommandList[0].SetPayloadData(child_STC_InactiveSystem, isCopy);
						// In this group the child named RebootServerUDP comes before the one named
						// RestartServerUDP, landing at indices 1 and 2. Later groups do not all
						// use that order, so when matching a command to its wire position, go by
						// the index, not by the local variable's name.
						C1Packet.SPayload child_STC_RebootServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[1].SetPayloadData(child_STC_RebootServerUDP, isCopy);
						C1Packet.SPayload child_STC_RestartServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[2].SetPayloadData(child_STC_RestartServerUDP, isCopy);
						// LoadExtraAddress is at index 3 here, offset 3 into the group, because
						// this group has no SNMP slot in CommandList. In the 17-entry groups below
						// it sits at offset 4, for example index 20.
						C1Packet.SPayload child_STC_LoadExtraAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[3].SetPayloadData(child_STC_LoadExtraAddress, isCopy);
						C1Packet.SPayload child_STC_ActiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[4].SetPayloadData(child_STC_ActiveSystem, isCopy);
						C1Packet.SPayload child_STC_TurnLightsOn = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[5].SetPayloadData(child_STC_TurnLightsOn, isCopy);
						C1Packet.SPayload child_STC_SetLightPercent = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[6].SetPayloadData(child_STC_SetLightPercent, isCopy);
						C1Packet.SPayload child_STC_ActiveNetFixIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[7].SetPayloadData(child_STC_ActiveNetFixIP, isCopy);
						C1Packet.SPayload child_STC_ActiveFWAPIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[8].SetPayloadData(child_STC_ActiveFWAPIP, isCopy);
						C1Packet.SPayload child_STC_ActiveUSBNetIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[9].SetPayloadData(child_STC_ActiveUSBNetIP, isCopy);
						C1Packet.SPayload child_STC_ActiveLightColor = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[10].SetPayloadData(child_STC_ActiveLightColor, isCopy);
						C1Packet.SPayload child_STC_ConfigNetWork = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[11].SetPayloadData(child_STC_ConfigNetWork, isCopy);
						C1Packet.SPayload child_STC_NextGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[12].SetPayloadData(child_STC_NextGroup, isCopy);
						C1Packet.SPayload child_STC_BeforeGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[13].SetPayloadData(child_STC_BeforeGroup, isCopy);
						C1Packet.SPayload child_STC_LeftAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[14].SetPayloadData(child_STC_LeftAmp, isCopy);
						// CommandList[15] closes the first group. It is child 23, so the next
						// group begins with child 24.
						C1Packet.SPayload child_STC_RightAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[15].SetPayloadData(child_STC_RightAmp, isCopy);
						// The second named group spans indices 16 through 32, which is 17 entries,
						// because here the SNMP-named child does occupy a CommandList slot. In
						// every 17-entry group the names sit at fixed offsets from the group's
						// first index: SNMP 0, InactiveSystem 1, the two server entries 2 and 3,
						// LoadExtraAddress 4, ActiveSystem 5, TurnLightsOn 6, SetLightPercent 7,
						// ActiveNetFixIP 8, ActiveFWAPIP 9, ActiveUSBNetIP 10, ActiveLightColor
						// 11, ConfigNetWork 12, NextGroup 13, BeforeGroup 14, LeftAmp 15, RightAmp
						// 16. For example, ActiveLightColor here is 16 + 11 = 27.
						C1Packet.SPayload child_CTS_SNMP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[16].SetPayloadData(child_CTS_SNMP, isCopy);
						C1Packet.SPayload child_CTS_InactiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[17].SetPayloadData(child_CTS_InactiveSystem, isCopy);
						// Unlike the first group, this one puts RestartServerUDP before
						// RebootServerUDP, at indices 18 and 19.
						C1Packet.SPayload child_CTS_RestartServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[18].SetPayloadData(child_CTS_RestartServerUDP, isCopy);
						C1Packet.SPayload child_CTS_RebootServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[19].SetPayloadData(child_CTS_RebootServerUDP, isCopy);
						C1Packet.SPayload child_CTS_LoadExtraAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[20].SetPayloadData(child_CTS_LoadExtraAddress, isCopy);
						C1Packet.SPayload child_CTS_ActiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[21].SetPayloadData(child_CTS_ActiveSystem, isCopy);
						C1Packet.SPayload child_CTS_TurnLightsOn = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[22].SetPayloadData(child_CTS_TurnLightsOn, isCopy);
						C1Packet.SPayload child_CTS_SetLightPercent = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[23].SetPayloadData(child_CTS_SetLightPercent, isCopy);
						C1Packet.SPayload child_CTS_ActiveNetFixIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[24].SetPayloadData(child_CTS_ActiveNetFixIP, isCopy);
						C1Packet.SPayload child_CTS_ActiveFWAPIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[25].SetPayloadData(child_CTS_ActiveFWAPIP, isCopy);
						C1Packet.SPayload child_CTS_ActiveUSBNetIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[26].SetPayloadData(child_CTS_ActiveUSBNetIP, isCopy);
						C1Packet.SPayload child_CTS_ActiveLightColor = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[27].SetPayloadData(child_CTS_ActiveLightColor, isCopy);
						C1Packet.SPayload child_CTS_ConfigNetWork = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[28].SetPayloadData(child_CTS_ConfigNetWork, isCopy);
						C1Packet.SPayload child_CTS_NextGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[29].SetPayloadData(child_CTS_NextGroup, isCopy);
						C1Packet.SPayload child_CTS_BeforeGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[30].SetPayloadData(child_CTS_BeforeGroup, isCopy);
						C1Packet.SPayload child_CTS_LeftAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[31].SetPayloadData(child_CTS_LeftAmp, isCopy);
						// CommandList[32] ends the group, since 16 + 17 - 1 = 32.
						C1Packet.SPayload child_CTS_RightAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[32].SetPayloadData(child_CTS_RightAmp, isCopy);
						// The next group spans 33 through 49. With the restart-then-reboot order,
						// those two children land at 35 and 36.
						C1Packet.SPayload child_RTS_SNMP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[33].SetPayloadData(child_RTS_SNMP, isCopy);
						C1Packet.SPayload child_RTS_InactiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[34].SetPayloadData(child_RTS_InactiveSystem, isCopy);
						C1Packet.SPayload child_RTS_RestartServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[35].SetPayloadData(child_RTS_RestartServerUDP, isCopy);
						C1Packet.SPayload child_RTS_RebootServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[36].SetPayloadData(child_RTS_RebootServerUDP, isCopy);
						C1Packet.SPayload child_RTS_LoadExtraAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[37].SetPayloadData(child_RTS_LoadExtraAddress, isCopy);
						C1Packet.SPayload child_RTS_ActiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[38].SetPayloadData(child_RTS_ActiveSystem, isCopy);
						C1Packet.SPayload child_RTS_TurnLightsOn = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[39].SetPayloadData(child_RTS_TurnLightsOn, isCopy);
						C1Packet.SPayload child_RTS_SetLightPercent = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[40].SetPayloadData(child_RTS_SetLightPercent, isCopy);
						C1Packet.SPayload child_RTS_ActiveNetFixIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[41].SetPayloadData(child_RTS_ActiveNetFixIP, isCopy);
						C1Packet.SPayload child_RTS_ActiveFWAPIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[42].SetPayloadData(child_RTS_ActiveFWAPIP, isCopy);
						C1Packet.SPayload child_RTS_ActiveUSBNetIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[43].SetPayloadData(child_RTS_ActiveUSBNetIP, isCopy);
						C1Packet.SPayload child_RTS_ActiveLightColor = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[44].SetPayloadData(child_RTS_ActiveLightColor, isCopy);
						C1Packet.SPayload child_RTS_ConfigNetWork = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[45].SetPayloadData(child_RTS_ConfigNetWork, isCopy);
						C1Packet.SPayload child_RTS_NextGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[46].SetPayloadData(child_RTS_NextGroup, isCopy);
						C1Packet.SPayload child_RTS_BeforeGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[47].SetPayloadData(child_RTS_BeforeGroup, isCopy);
						C1Packet.SPayload child_RTS_LeftAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[48].SetPayloadData(child_RTS_LeftAmp, isCopy);
						// CommandList[49] ends this group, since 33 + 17 - 1 = 49.
						C1Packet.SPayload child_RTS_RightAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[49].SetPayloadData(child_RTS_RightAmp, isCopy);
						// This group spans 50 through 66. Like the first group, it places
						// RebootServerUDP (52) before RestartServerUDP (53).
						C1Packet.SPayload child_STR_SNMP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[50].SetPayloadData(child_STR_SNMP, isCopy);
						C1Packet.SPayload child_STR_InactiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[51].SetPayloadData(child_STR_InactiveSystem, isCopy);
						C1Packet.SPayload child_STR_RebootServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[52].SetPayloadData(child_STR_RebootServerUDP, isCopy);
						C1Packet.SPayload child_STR_RestartServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[53].SetPayloadData(child_STR_RestartServerUDP, isCopy);
						C1Packet.SPayload child_STR_LoadExtraAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[54].SetPayloadData(child_STR_LoadExtraAddress, isCopy);
						C1Packet.SPayload child_STR_ActiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[55].SetPayloadData(child_STR_ActiveSystem, isCopy);
						C1Packet.SPayload child_STR_TurnLightsOn = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[56].SetPayloadData(child_STR_TurnLightsOn, isCopy);
						C1Packet.SPayload child_STR_SetLightPercent = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[57].SetPayloadData(child_STR_SetLightPercent, isCopy);
						C1Packet.SPayload child_STR_ActiveNetFixIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[58].SetPayloadData(child_STR_ActiveNetFixIP, isCopy);
						C1Packet.SPayload child_STR_ActiveFWAPIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[59].SetPayloadData(child_STR_ActiveFWAPIP, isCopy);
						C1Packet.SPayload child_STR_ActiveUSBNetIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[60].SetPayloadData(child_STR_ActiveUSBNetIP, isCopy);
						C1Packet.SPayload child_STR_ActiveLightColor = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[61].SetPayloadData(child_STR_ActiveLightColor, isCopy);
						C1Packet.SPayload child_STR_ConfigNetWork = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[62].SetPayloadData(child_STR_ConfigNetWork, isCopy);
						C1Packet.SPayload child_STR_NextGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[63].SetPayloadData(child_STR_NextGroup, isCopy);
						C1Packet.SPayload child_STR_BeforeGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[64].SetPayloadData(child_STR_BeforeGroup, isCopy);
						C1Packet.SPayload child_STR_LeftAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[65].SetPayloadData(child_STR_LeftAmp, isCopy);
						C1Packet.SPayload child_STR_RightAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[66].SetPayloadData(child_STR_RightAmp, isCopy);
						// This group spans 67 through 83, with 17 entries, RestartServerUDP at 69
						// and RebootServerUDP at 70.
						C1Packet.SPayload child_ReceptionSNMP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[67].SetPayloadData(child_ReceptionSNMP, isCopy);
						C1Packet.SPayload child_ReceptionInactiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[68].SetPayloadData(child_ReceptionInactiveSystem, isCopy);
						C1Packet.SPayload child_ReceptionRestartServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[69].SetPayloadData(child_ReceptionRestartServerUDP, isCopy);
						C1Packet.SPayload child_ReceptionRebootServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[70].SetPayloadData(child_ReceptionRebootServerUDP, isCopy);
						C1Packet.SPayload child_ReceptionLoadExtraAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[71].SetPayloadData(child_ReceptionLoadExtraAddress, isCopy);
						C1Packet.SPayload child_ReceptionActiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[72].SetPayloadData(child_ReceptionActiveSystem, isCopy);
						C1Packet.SPayload child_ReceptionTurnLightsOn = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[73].SetPayloadData(child_ReceptionTurnLightsOn, isCopy);
						C1Packet.SPayload child_ReceptionSetLightPercent = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[74].SetPayloadData(child_ReceptionSetLightPercent, isCopy);
						C1Packet.SPayload child_ReceptionActiveNetFixIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[75].SetPayloadData(child_ReceptionActiveNetFixIP, isCopy);
						C1Packet.SPayload child_ReceptionActiveFWAPIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[76].SetPayloadData(child_ReceptionActiveFWAPIP, isCopy);
						C1Packet.SPayload child_ReceptionActiveUSBNetIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[77].SetPayloadData(child_ReceptionActiveUSBNetIP, isCopy);
						C1Packet.SPayload child_ReceptionActiveLightColor = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[78].SetPayloadData(child_ReceptionActiveLightColor, isCopy);
						C1Packet.SPayload child_ReceptionConfigNetWork = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[79].SetPayloadData(child_ReceptionConfigNetWork, isCopy);
						C1Packet.SPayload child_ReceptionNextGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[80].SetPayloadData(child_ReceptionNextGroup, isCopy);
						C1Packet.SPayload child_ReceptionBeforeGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[81].SetPayloadData(child_ReceptionBeforeGroup, isCopy);
						C1Packet.SPayload child_ReceptionLeftAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[82].SetPayloadData(child_ReceptionLeftAmp, isCopy);
						C1Packet.SPayload child_ReceptionRightAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[83].SetPayloadData(child_ReceptionRightAmp, isCopy);
						// This group spans 84 through 100. CommandList[100] is child 108 in the
						// run.
						C1Packet.SPayload child_AnunciatorSNMP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[84].SetPayloadData(child_AnunciatorSNMP, isCopy);
						C1Packet.SPayload child_AnunciatorInactiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[85].SetPayloadData(child_AnunciatorInactiveSystem, isCopy);
						C1Packet.SPayload child_AnunciatorRestartServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[86].SetPayloadData(child_AnunciatorRestartServerUDP, isCopy);
						C1Packet.SPayload child_AnunciatorRebootServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[87].SetPayloadData(child_AnunciatorRebootServerUDP, isCopy);
						C1Packet.SPayload child_AnunciatorLoadExtraAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[88].SetPayloadData(child_AnunciatorLoadExtraAddress, isCopy);
						C1Packet.SPayload child_AnunciatorActiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[89].SetPayloadData(child_AnunciatorActiveSystem, isCopy);
						C1Packet.SPayload child_AnunciatorTurnLightsOn = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[90].SetPayloadData(child_AnunciatorTurnLightsOn, isCopy);
						C1Packet.SPayload child_AnunciatorSetLightPercent = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[91].SetPayloadData(child_AnunciatorSetLightPercent, isCopy);
						C1Packet.SPayload child_AnunciatorActiveNetFixIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[92].SetPayloadData(child_AnunciatorActiveNetFixIP, isCopy);
						C1Packet.SPayload child_AnunciatorActiveFWAPIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[93].SetPayloadData(child_AnunciatorActiveFWAPIP, isCopy);
						C1Packet.SPayload child_AnunciatorActiveUSBNetIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[94].SetPayloadData(child_AnunciatorActiveUSBNetIP, isCopy);
						C1Packet.SPayload child_AnunciatorActiveLightColor = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[95].SetPayloadData(child_AnunciatorActiveLightColor, isCopy);
						C1Packet.SPayload child_AnunciatorConfigNetWork = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[96].SetPayloadData(child_AnunciatorConfigNetWork, isCopy);
						C1Packet.SPayload child_AnunciatorNextGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[97].SetPayloadData(child_AnunciatorNextGroup, isCopy);
						C1Packet.SPayload child_AnunciatorBeforeGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[98].SetPayloadData(child_AnunciatorBeforeGroup, isCopy);
						C1Packet.SPayload child_AnunciatorLeftAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[99].SetPayloadData(child_AnunciatorLeftAmp, isCopy);
						C1Packet.SPayload child_AnunciatorRightAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[100].SetPayloadData(child_AnunciatorRightAmp, isCopy);
						// The group starting at 101 spans only 101 through 116, which is 16
						// entries. It has one RestartServerUDP-named child and no
						// RebootServerUDP-named one, so every entry after the restart child sits
						// one offset lower than in a 17-entry group. For example, LoadExtraAddress
						// is at 104, offset 3, and ActiveLightColor is at 111, offset 10 instead
						// of 11.
						C1Packet.SPayload child_BroadcastStationSNMP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[101].SetPayloadData(child_BroadcastStationSNMP, isCopy);
						C1Packet.SPayload child_BroadcastStationInactiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[102].SetPayloadData(child_BroadcastStationInactiveSystem, isCopy);
						C1Packet.SPayload child_BroadcastStationrRestartServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[103].SetPayloadData(child_BroadcastStationrRestartServerUDP, isCopy);
						C1Packet.SPayload child_BroadcastStationLoadExtraAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[104].SetPayloadData(child_BroadcastStationLoadExtraAddress, isCopy);
						C1Packet.SPayload child_BroadcastStationActiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[105].SetPayloadData(child_BroadcastStationActiveSystem, isCopy);
						C1Packet.SPayload child_BroadcastStationTurnLightsOn = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[106].SetPayloadData(child_BroadcastStationTurnLightsOn, isCopy);
						C1Packet.SPayload child_BroadcastStationSetLightPercent = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[107].SetPayloadData(child_BroadcastStationSetLightPercent, isCopy);
						C1Packet.SPayload child_BroadcastStationActiveNetFixIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[108].SetPayloadData(child_BroadcastStationActiveNetFixIP, isCopy);
						C1Packet.SPayload child_BroadcastStationActiveFWAPIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[109].SetPayloadData(child_BroadcastStationActiveFWAPIP, isCopy);
						C1Packet.SPayload child_BroadcastStationActiveUSBNetIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[110].SetPayloadData(child_BroadcastStationActiveUSBNetIP, isCopy);
						C1Packet.SPayload child_BroadcastStationActiveLightColor = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[111].SetPayloadData(child_BroadcastStationActiveLightColor, isCopy);
						C1Packet.SPayload child_BroadcastStationConfigNetWork = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[112].SetPayloadData(child_BroadcastStationConfigNetWork, isCopy);
						C1Packet.SPayload child_BroadcastStationNextGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[113].SetPayloadData(child_BroadcastStationNextGroup, isCopy);
						C1Packet.SPayload child_BroadcastStationBeforeGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[114].SetPayloadData(child_BroadcastStationBeforeGroup, isCopy);
						C1Packet.SPayload child_BroadcastStationLeftAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[115].SetPayloadData(child_BroadcastStationLeftAmp, isCopy);
						// CommandList[116] ends the 16-entry group, since 101 + 16 - 1 = 116.
						C1Packet.SPayload child_BroadcastStationRightAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[116].SetPayloadData(child_BroadcastStationRightAmp, isCopy);
						// Because the previous group held 16 entries, this one starts at 117
						// rather than 118 and spans 117 through 133. Its ActiveLightColor is back
						// at offset 11, at index 128.
						C1Packet.SPayload child_ExtensionSNMP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[117].SetPayloadData(child_ExtensionSNMP, isCopy);
						C1Packet.SPayload child_ExtensionInactiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[118].SetPayloadData(child_ExtensionInactiveSystem, isCopy);
						C1Packet.SPayload child_ExtensionRestartServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[119].SetPayloadData(child_ExtensionRestartServerUDP, isCopy);
						C1Packet.SPayload child_ExtensionRebootServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[120].SetPayloadData(child_ExtensionRebootServerUDP, isCopy);
						C1Packet.SPayload child_ExtensionLoadExtraAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[121].SetPayloadData(child_ExtensionLoadExtraAddress, isCopy);
						C1Packet.SPayload child_ExtensionActiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[122].SetPayloadData(child_ExtensionActiveSystem, isCopy);
						C1Packet.SPayload child_ExtensionTurnLightsOn = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[123].SetPayloadData(child_ExtensionTurnLightsOn, isCopy);
						C1Packet.SPayload child_ExtensionSetLightPercent = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[124].SetPayloadData(child_ExtensionSetLightPercent, isCopy);
						C1Packet.SPayload child_ExtensionActiveNetFixIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[125].SetPayloadData(child_ExtensionActiveNetFixIP, isCopy);
						C1Packet.SPayload child_ExtensionActiveFWAPIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[126].SetPayloadData(child_ExtensionActiveFWAPIP, isCopy);
						C1Packet.SPayload child_ExtensionActiveUSBNetIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[127].SetPayloadData(child_ExtensionActiveUSBNetIP, isCopy);
						C1Packet.SPayload child_ExtensionActiveLightColor = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[128].SetPayloadData(child_ExtensionActiveLightColor, isCopy);
						C1Packet.SPayload child_ExtensionConfigNetWork = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[129].SetPayloadData(child_ExtensionConfigNetWork, isCopy);
						C1Packet.SPayload child_ExtensionNextGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[130].SetPayloadData(child_ExtensionNextGroup, isCopy);
						C1Packet.SPayload child_ExtensionBeforeGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[131].SetPayloadData(child_ExtensionBeforeGroup, isCopy);
						C1Packet.SPayload child_ExtensionLeftAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[132].SetPayloadData(child_ExtensionLeftAmp, isCopy);
						C1Packet.SPayload child_ExtensionRightAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[133].SetPayloadData(child_ExtensionRightAmp, isCopy);
						// This group spans 134 through 150. Its first entry, CommandList[134], is
						// fed by child 142 of the run.
						C1Packet.SPayload child_ELCSNMP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[134].SetPayloadData(child_ELCSNMP, isCopy);
						C1Packet.SPayload child_ELCInactiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[135].SetPayloadData(child_ELCInactiveSystem, isCopy);
						C1Packet.SPayload child_ELCRestartServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[136].SetPayloadData(child_ELCRestartServerUDP, isCopy);
						C1Packet.SPayload child_ELCRebootServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[137].SetPayloadData(child_ELCRebootServerUDP, isCopy);
						C1Packet.SPayload child_ELCLoadExtraAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[138].SetPayloadData(child_ELCLoadExtraAddress, isCopy);
						C1Packet.SPayload child_ELCActiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[139].SetPayloadData(child_ELCActiveSystem, isCopy);
						C1Packet.SPayload child_ELCTurnLightsOn = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[140].SetPayloadData(child_ELCTurnLightsOn, isCopy);
						C1Packet.SPayload child_ELCSetLightPercent = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[141].SetPayloadData(child_ELCSetLightPercent, isCopy);
						C1Packet.SPayload child_ELCActiveNetFixIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[142].SetPayloadData(child_ELCActiveNetFixIP, isCopy);
						C1Packet.SPayload child_ELCActiveFWAPIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[143].SetPayloadData(child_ELCActiveFWAPIP, isCopy);
						C1Packet.SPayload child_ELCActiveUSBNetIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[144].SetPayloadData(child_ELCActiveUSBNetIP, isCopy);
						C1Packet.SPayload child_ELCActiveLightColor = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[145].SetPayloadData(child_ELCActiveLightColor, isCopy);
						C1Packet.SPayload child_ELCConfigNetWork = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[146].SetPayloadData(child_ELCConfigNetWork, isCopy);
						C1Packet.SPayload child_ELCNextGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[147].SetPayloadData(child_ELCNextGroup, isCopy);
						C1Packet.SPayload child_ELCBeforeGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[148].SetPayloadData(child_ELCBeforeGroup, isCopy);
						C1Packet.SPayload child_ELCLeftAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[149].SetPayloadData(child_ELCLeftAmp, isCopy);
						C1Packet.SPayload child_ELCRightAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[150].SetPayloadData(child_ELCRightAmp, isCopy);
						// This group spans 151 through 167. It is the first group whose names
						// carry SF, and its layout matches the other 17-entry groups, with
						// RestartServerUDP (153) before RebootServerUDP (154).
						C1Packet.SPayload child_CTSSFSNMP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[151].SetPayloadData(child_CTSSFSNMP, isCopy);
						C1Packet.SPayload child_CTSSFInactiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[152].SetPayloadData(child_CTSSFInactiveSystem, isCopy);
						C1Packet.SPayload child_CTSSFRestartServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[153].SetPayloadData(child_CTSSFRestartServerUDP, isCopy);
						C1Packet.SPayload child_CTSSFRebootServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[154].SetPayloadData(child_CTSSFRebootServerUDP, isCopy);
						C1Packet.SPayload child_CTSSFLoadExtraAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[155].SetPayloadData(child_CTSSFLoadExtraAddress, isCopy);
						C1Packet.SPayload child_CTSSFActiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[156].SetPayloadData(child_CTSSFActiveSystem, isCopy);
						C1Packet.SPayload child_CTSSFTurnLightsOn = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[157].SetPayloadData(child_CTSSFTurnLightsOn, isCopy);
						C1Packet.SPayload child_CTSSFSetLightPercent = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[158].SetPayloadData(child_CTSSFSetLightPercent, isCopy);
						C1Packet.SPayload child_CTSSFActiveNetFixIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[159].SetPayloadData(child_CTSSFActiveNetFixIP, isCopy);
						C1Packet.SPayload child_CTSSFActiveFWAPIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[160].SetPayloadData(child_CTSSFActiveFWAPIP, isCopy);
						C1Packet.SPayload child_CTSSFActiveUSBNetIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[161].SetPayloadData(child_CTSSFActiveUSBNetIP, isCopy);
						C1Packet.SPayload child_CTSSFActiveLightColor = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[162].SetPayloadData(child_CTSSFActiveLightColor, isCopy);
						C1Packet.SPayload child_CTSSFConfigNetWork = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[163].SetPayloadData(child_CTSSFConfigNetWork, isCopy);
						C1Packet.SPayload child_CTSSFNextGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[164].SetPayloadData(child_CTSSFNextGroup, isCopy);
						C1Packet.SPayload child_CTSSFBeforeGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[165].SetPayloadData(child_CTSSFBeforeGroup, isCopy);
						C1Packet.SPayload child_CTSSFLeftAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[166].SetPayloadData(child_CTSSFLeftAmp, isCopy);
						C1Packet.SPayload child_CTSSFRightAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[167].SetPayloadData(child_CTSSFRightAmp, isCopy);
						// This group spans 168 through 184. It returns to the first group's order,
						// with RebootServerUDP at 170 before RestartServerUDP at 171.
						C1Packet.SPayload child_STCSFSNMP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[168].SetPayloadData(child_STCSFSNMP, isCopy);
						C1Packet.SPayload child_STCSFInactiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[169].SetPayloadData(child_STCSFInactiveSystem, isCopy);
						C1Packet.SPayload child_STCSFRebootServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[170].SetPayloadData(child_STCSFRebootServerUDP, isCopy);
						C1Packet.SPayload child_STCSFRestartServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[171].SetPayloadData(child_STCSFRestartServerUDP, isCopy);
						C1Packet.SPayload child_STCSFLoadExtraAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[172].SetPayloadData(child_STCSFLoadExtraAddress, isCopy);
						C1Packet.SPayload child_STCSFActiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[173].SetPayloadData(child_STCSFActiveSystem, isCopy);
						C1Packet.SPayload child_STCSFTurnLightsOn = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[174].SetPayloadData(child_STCSFTurnLightsOn, isCopy);
						C1Packet.SPayload child_STCSFSetLightPercent = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[175].SetPayloadData(child_STCSFSetLightPercent, isCopy);
						C1Packet.SPayload child_STCSFActiveNetFixIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[176].SetPayloadData(child_STCSFActiveNetFixIP, isCopy);
						C1Packet.SPayload child_STCSFActiveFWAPIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[177].SetPayloadData(child_STCSFActiveFWAPIP, isCopy);
						C1Packet.SPayload child_STCSFActiveUSBNetIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[178].SetPayloadData(child_STCSFActiveUSBNetIP, isCopy);
						C1Packet.SPayload child_STCSFActiveLightColor = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[179].SetPayloadData(child_STCSFActiveLightColor, isCopy);
						C1Packet.SPayload child_STCSFConfigNetWork = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[180].SetPayloadData(child_STCSFConfigNetWork, isCopy);
						C1Packet.SPayload child_STCSFNextGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[181].SetPayloadData(child_STCSFNextGroup, isCopy);
						C1Packet.SPayload child_STCSFBeforeGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[182].SetPayloadData(child_STCSFBeforeGroup, isCopy);
						C1Packet.SPayload child_STCSFLeftAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[183].SetPayloadData(child_STCSFLeftAmp, isCopy);
						C1Packet.SPayload child_STCSFRightAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[184].SetPayloadData(child_STCSFRightAmp, isCopy);
						// This group spans 185 through 201, with RestartServerUDP at 187 and
						// RebootServerUDP at 188.
						C1Packet.SPayload child_RTSSFSNMP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[185].SetPayloadData(child_RTSSFSNMP, isCopy);
						C1Packet.SPayload child_RTSSFInactiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[186].SetPayloadData(child_RTSSFInactiveSystem, isCopy);
						C1Packet.SPayload child_RTSSFRestartServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[187].SetPayloadData(child_RTSSFRestartServerUDP, isCopy);
						C1Packet.SPayload child_RTSSFRebootServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[188].SetPayloadData(child_RTSSFRebootServerUDP, isCopy);
						C1Packet.SPayload child_RTSSFLoadExtraAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[189].SetPayloadData(child_RTSSFLoadExtraAddress, isCopy);
						C1Packet.SPayload child_RTSSFActiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[190].SetPayloadData(child_RTSSFActiveSystem, isCopy);
						C1Packet.SPayload child_RTSSFTurnLightsOn = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[191].SetPayloadData(child_RTSSFTurnLightsOn, isCopy);
						C1Packet.SPayload child_RTSSFSetLightPercent = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[192].SetPayloadData(child_RTSSFSetLightPercent, isCopy);
						C1Packet.SPayload child_RTSSFActiveNetFixIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[193].SetPayloadData(child_RTSSFActiveNetFixIP, isCopy);
						C1Packet.SPayload child_RTSSFActiveFWAPIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[194].SetPayloadData(child_RTSSFActiveFWAPIP, isCopy);
						C1Packet.SPayload child_RTSSFActiveUSBNetIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[195].SetPayloadData(child_RTSSFActiveUSBNetIP, isCopy);
						C1Packet.SPayload child_RTSSFActiveLightColor = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[196].SetPayloadData(child_RTSSFActiveLightColor, isCopy);
						C1Packet.SPayload child_RTSSFConfigNetWork = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[197].SetPayloadData(child_RTSSFConfigNetWork, isCopy);
						C1Packet.SPayload child_RTSSFNextGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[198].SetPayloadData(child_RTSSFNextGroup, isCopy);
						C1Packet.SPayload child_RTSSFBeforeGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[199].SetPayloadData(child_RTSSFBeforeGroup, isCopy);
						C1Packet.SPayload child_RTSSFLeftAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[200].SetPayloadData(child_RTSSFLeftAmp, isCopy);
						C1Packet.SPayload child_RTSSFRightAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[201].SetPayloadData(child_RTSSFRightAmp, isCopy);
						// This group spans 202 through 218, with RebootServerUDP at 204 before
						// RestartServerUDP at 205.
						C1Packet.SPayload child_STRSFSNMP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[202].SetPayloadData(child_STRSFSNMP, isCopy);
						C1Packet.SPayload child_STRSFInactiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[203].SetPayloadData(child_STRSFInactiveSystem, isCopy);
						C1Packet.SPayload child_STRSFRebootServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[204].SetPayloadData(child_STRSFRebootServerUDP, isCopy);
						C1Packet.SPayload child_STRSFRestartServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[205].SetPayloadData(child_STRSFRestartServerUDP, isCopy);
						C1Packet.SPayload child_STRSFLoadExtraAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[206].SetPayloadData(child_STRSFLoadExtraAddress, isCopy);
						C1Packet.SPayload child_STRSFActiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[207].SetPayloadData(child_STRSFActiveSystem, isCopy);
						C1Packet.SPayload child_STRSFTurnLightsOn = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[208].SetPayloadData(child_STRSFTurnLightsOn, isCopy);
						C1Packet.SPayload child_STRSFSetLightPercent = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[209].SetPayloadData(child_STRSFSetLightPercent, isCopy);
						C1Packet.SPayload child_STRSFActiveNetFixIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[210].SetPayloadData(child_STRSFActiveNetFixIP, isCopy);
						C1Packet.SPayload child_STRSFActiveFWAPIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[211].SetPayloadData(child_STRSFActiveFWAPIP, isCopy);
						C1Packet.SPayload child_STRSFActiveUSBNetIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[212].SetPayloadData(child_STRSFActiveUSBNetIP, isCopy);
						C1Packet.SPayload child_STRSFActiveLightColor = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[213].SetPayloadData(child_STRSFActiveLightColor, isCopy);
						C1Packet.SPayload child_STRSFConfigNetWork = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[214].SetPayloadData(child_STRSFConfigNetWork, isCopy);
						C1Packet.SPayload child_STRSFNextGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[215].SetPayloadData(child_STRSFNextGroup, isCopy);
						C1Packet.SPayload child_STRSFBeforeGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[216].SetPayloadData(child_STRSFBeforeGroup, isCopy);
						C1Packet.SPayload child_STRSFLeftAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[217].SetPayloadData(child_STRSFLeftAmp, isCopy);
						C1Packet.SPayload child_STRSFRightAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[218].SetPayloadData(child_STRSFRightAmp, isCopy);
						// This group spans 219 through 235. CommandList[235] is child 243 of the
						// run.
						C1Packet.SPayload child_ReceptionSFSNMP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[219].SetPayloadData(child_ReceptionSFSNMP, isCopy);
						C1Packet.SPayload child_ReceptionSFInactiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[220].SetPayloadData(child_ReceptionSFInactiveSystem, isCopy);
						C1Packet.SPayload child_ReceptionSFRestartServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[221].SetPayloadData(child_ReceptionSFRestartServerUDP, isCopy);
						C1Packet.SPayload child_ReceptionSFRebootServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[222].SetPayloadData(child_ReceptionSFRebootServerUDP, isCopy);
						C1Packet.SPayload child_ReceptionSFLoadExtraAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[223].SetPayloadData(child_ReceptionSFLoadExtraAddress, isCopy);
						C1Packet.SPayload child_ReceptionSFActiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[224].SetPayloadData(child_ReceptionSFActiveSystem, isCopy);
						C1Packet.SPayload child_ReceptionSFTurnLightsOn = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[225].SetPayloadData(child_ReceptionSFTurnLightsOn, isCopy);
						C1Packet.SPayload child_ReceptionSFSetLightPercent = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[226].SetPayloadData(child_ReceptionSFSetLightPercent, isCopy);
						C1Packet.SPayload child_ReceptionSFActiveNetFixIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[227].SetPayloadData(child_ReceptionSFActiveNetFixIP, isCopy);
						C1Packet.SPayload child_ReceptionSFActiveFWAPIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[228].SetPayloadData(child_ReceptionSFActiveFWAPIP, isCopy);
						C1Packet.SPayload child_ReceptionSFActiveUSBNetIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[229].SetPayloadData(child_ReceptionSFActiveUSBNetIP, isCopy);
						C1Packet.SPayload child_ReceptionSFActiveLightColor = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[230].SetPayloadData(child_ReceptionSFActiveLightColor, isCopy);
						C1Packet.SPayload child_ReceptionSFConfigNetWork = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[231].SetPayloadData(child_ReceptionSFConfigNetWork, isCopy);
						C1Packet.SPayload child_ReceptionSFNextGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[232].SetPayloadData(child_ReceptionSFNextGroup, isCopy);
						C1Packet.SPayload child_ReceptionSFBeforeGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[233].SetPayloadData(child_ReceptionSFBeforeGroup, isCopy);
						C1Packet.SPayload child_ReceptionSFLeftAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[234].SetPayloadData(child_ReceptionSFLeftAmp, isCopy);
						C1Packet.SPayload child_ReceptionSFRightAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[235].SetPayloadData(child_ReceptionSFRightAmp, isCopy);
						// This group spans 236 through 252 and is the last 17-entry group in the
						// sequence.
						C1Packet.SPayload child_AnunciatorSFSNMP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[236].SetPayloadData(child_AnunciatorSFSNMP, isCopy);
						C1Packet.SPayload child_AnunciatorSFInactiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[237].SetPayloadData(child_AnunciatorSFInactiveSystem, isCopy);
						C1Packet.SPayload child_AnunciatorSFRestartServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[238].SetPayloadData(child_AnunciatorSFRestartServerUDP, isCopy);
						C1Packet.SPayload child_AnunciatorSFRebootServerUDP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[239].SetPayloadData(child_AnunciatorSFRebootServerUDP, isCopy);
						C1Packet.SPayload child_AnunciatorSFLoadExtraAddress = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[240].SetPayloadData(child_AnunciatorSFLoadExtraAddress, isCopy);
						C1Packet.SPayload child_AnunciatorSFActiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[241].SetPayloadData(child_AnunciatorSFActiveSystem, isCopy);
						C1Packet.SPayload child_AnunciatorSFTurnLightsOn = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[242].SetPayloadData(child_AnunciatorSFTurnLightsOn, isCopy);
						C1Packet.SPayload child_AnunciatorSFSetLightPercent = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[243].SetPayloadData(child_AnunciatorSFSetLightPercent, isCopy);
						C1Packet.SPayload child_AnunciatorSFActiveNetFixIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[244].SetPayloadData(child_AnunciatorSFActiveNetFixIP, isCopy);
						C1Packet.SPayload child_AnunciatorSFActiveFWAPIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[245].SetPayloadData(child_AnunciatorSFActiveFWAPIP, isCopy);
						C1Packet.SPayload child_AnunciatorSFActiveUSBNetIP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[246].SetPayloadData(child_AnunciatorSFActiveUSBNetIP, isCopy);
						C1Packet.SPayload child_AnunciatorSFActiveLightColor = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[247].SetPayloadData(child_AnunciatorSFActiveLightColor, isCopy);
						C1Packet.SPayload child_AnunciatorSFConfigNetWork = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[248].SetPayloadData(child_AnunciatorSFConfigNetWork, isCopy);
						C1Packet.SPayload child_AnunciatorSFNextGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[249].SetPayloadData(child_AnunciatorSFNextGroup, isCopy);
						C1Packet.SPayload child_AnunciatorSFBeforeGroup = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[250].SetPayloadData(child_AnunciatorSFBeforeGroup, isCopy);
						C1Packet.SPayload child_AnunciatorSFLeftAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[251].SetPayloadData(child_AnunciatorSFLeftAmp, isCopy);
						C1Packet.SPayload child_AnunciatorSFRightAmp = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[252].SetPayloadData(child_AnunciatorSFRightAmp, isCopy);
						// The final two CommandList reads, indices 253 and 254, carry the SNMP and
						// InactiveSystem names of one more group. No higher CommandList index is
						// read, so any element past 254 keeps its previous state.
						C1Packet.SPayload child_BroadcastStationSFSNMP = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						CommandList[253].SetPayloadData(child_BroadcastStationSFSNMP, isCopy);
						C1Packet.SPayload child_BroadcastStationSFInactiveSystem = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
						// CommandList[254] is child 262, the last child decoded in copy mode. In
						// that mode any bytes after it are not examined.
						CommandList[254].SetPayloadData(child_BroadcastStationSFInactiveSystem, isCopy);
						// Copy mode stops before the LocationID child, so its bytes are never read
						// and LocationID keeps its current state. The isCopy passed inside this
						// block is therefore always false.
						if (!isCopy)
						{
							// Child 263 is the last read in normal mode. The cursor is not
							// compared with the array length afterwards, so bytes after this child
							// are ignored rather than rejected.
							C1Packet.SPayload child_LocationID = C1Packet.ByteArrayToPayload(payload.Payload, ref DataFieldNo);
							// LocationID must be non-null here. A null reference throws, and the
							// method returns false after every other field has already been
							// updated.
							LocationID.SetPayloadData(child_LocationID, isCopy);
						}
					}
					catch
					{
						// This catch names no exception type, so it absorbs every exception from
						// the block, including those thrown inside nested SetPayloadData calls.
						// The exception itself is discarded, and callers get only false, with no
						// indication of which field failed.
						IsValid = false;
					}
				}
				// The break sits after the case block's braces. Both the success path and the
				// caught-failure path leave the switch here and go to the single return.
				break;
				default:
					// A payload of any other type is rejected before a single byte is read, so no
					// field changes on this path.
					IsValid = false;
					break;
			}
			// A true result means the type matched and no read threw. It does not confirm that the
			// bytes were fully consumed or that each nested object accepted its child.
			return IsValid;
		}
	}
}
