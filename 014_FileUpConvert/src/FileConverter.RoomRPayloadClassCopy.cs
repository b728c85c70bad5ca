/*
 * Rebuilds a deserialized payload object from any of three protocol versions as an object of the
 * newest version, so that older data can be carried forward. A single method picks a branch first
 * by payload type and then by source version. Version 1 objects are cast to the RmrProtocol
 * classes, version 2 objects to the RmrProtocol_V2 classes and version 3 objects to the IxteLix
 * classes. Most branches then pass the cast object to a constructor of the matching IxteLix class.
 * Failure shows as a null result together with the caller's success flag, which the method can
 * clear but never sets. Kernel payloads from versions 1 and 2 also get channel counts written onto
 * their card records after construction.
 */
using System;
using System.Xml.Serialization;

using RoomR = RmrProtocol;
using Rm2 = RmrProtocol_V2;
using Rm3 = IxteLix;

namespace FileUpConvert
{
	public partial class FileConverter
	{
		#region Copy Old Class to New Class Helper Functions


		/// <summary>
		/// Returns the converted object for dataType, built from oldClass. The runtime type of
		/// oldClass must be the class that the oldVersion branch casts to; a mismatch throws
		/// InvalidCastException at the cast and does not clear success. An oldVersion outside 1 to
		/// 3, a type and version pair with no converter, or an unlisted dataType returns null and
		/// clears success. Because success is only ever set to false here, the caller must set it
		/// to true before the call. One flag shared across several calls stays false once any of
		/// them has failed.
		/// </summary>
		private object CopyRoomROldPayloadClassToNewClass(Int32 oldVersion, object oldClass, Rm3.Constants.EPayloadType dataType, ref bool success)
		{
			// Stays null on every path that clears success; each branch that converts assigns its
			// new object here and nowhere else.
			object payloadObj = null;

			// The payload type always arrives as an Rm3 enum value, whatever version oldClass
			// comes from, so this outer switch picks the target class and each inner switch on
			// oldVersion picks which version's class oldClass is cast to.
			switch (dataType)
			{
				// For example, oldVersion 2 with an Rm2.CAdaptiveVolume takes case 2 and returns a
				// new Rm3.CAdaptiveVolume built from it, while oldVersion 4 reaches the inner
				// default, which returns null and clears success.
				case Rm3.Constants.EPayloadType.AdaptiveVolume:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CAdaptiveVolume((RoomR.CAdaptiveVolume)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CAdaptiveVolume((Rm2.CAdaptiveVolume)(oldClass)); break;
						case 3:
							// Version 3 input is already the target class, yet a new object is
							// still constructed from it, so every successful branch returns a new
							// instance rather than oldClass itself.
							payloadObj = new Rm3.CAdaptiveVolume((Rm3.CAdaptiveVolume)(oldClass)); break;
						// Any oldVersion below 1 or above 3 lands here: no object is built,
						// success is cleared, and the same holds in every inner default below.
						default:
							success = false;
							break;
					}
					// Each outer case ends with its own break after the inner switch, because C#
					// does not allow control to fall through into the next case label.
					break;
				case Rm3.Constants.EPayloadType.AECRef:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CAECRef((RoomR.CAECRef)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CAECRef((Rm2.CAECRef)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CAECRef((Rm3.CAECRef)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				// For example, oldVersion 1 with a RoomR.CAudioConfiguration builds an
				// Rm3.CAudioConfiguration from it. The same call with an Rm2.CAudioConfiguration
				// throws at the cast, because the version number, not the runtime type of the
				// object, decides which cast runs.
				case Rm3.Constants.EPayloadType.AudioConfiguration:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CAudioConfiguration((RoomR.CAudioConfiguration)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CAudioConfiguration((Rm2.CAudioConfiguration)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CAudioConfiguration((Rm3.CAudioConfiguration)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.AutomaticGainControl:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CAutomaticGainControl((RoomR.CAutomaticGainControl)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CAutomaticGainControl((Rm2.CAutomaticGainControl)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CAutomaticGainControl((Rm3.CAutomaticGainControl)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				// AVB and AVBStream are separate payload types, and each maps to its own class in
				// all three versions, so an AVB object cannot be passed under the AVBStream type.
				case Rm3.Constants.EPayloadType.AVB:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CAVB((RoomR.CAVB)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CAVB((Rm2.CAVB)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CAVB((Rm3.CAVB)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.AVBStream:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CAVBStream((RoomR.CAVBStream)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CAVBStream((Rm2.CAVBStream)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CAVBStream((Rm3.CAVBStream)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.BasicMicrophone:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CBasicMicrophone((RoomR.CBasicMicrophone)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CBasicMicrophone((Rm2.CBasicMicrophone)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CBasicMicrophone((Rm3.CBasicMicrophone)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.BeamFormingMicrophone:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CBeamFormingMicrophone((RoomR.CBeamFormingMicrophone)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CBeamFormingMicrophone((Rm2.CBeamFormingMicrophone)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CBeamFormingMicrophone((Rm3.CBeamFormingMicrophone)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				// The cast chosen by the version also selects which constructor overload of the
				// target class is called, for example Rm3.CChannel(RoomR.CChannel) for version 1
				// and Rm3.CChannel(Rm2.CChannel) for version 2.
				case Rm3.Constants.EPayloadType.Channel:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CChannel((RoomR.CChannel)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CChannel((Rm2.CChannel)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CChannel((Rm3.CChannel)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.ChannelConnector:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CChannelConnector((RoomR.CChannelConnector)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CChannelConnector((Rm2.CChannelConnector)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CChannelConnector((Rm3.CChannelConnector)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.ClassDOutput:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CClassDOutput((RoomR.CClassDOutput)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CClassDOutput((Rm2.CClassDOutput)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CClassDOutput((Rm3.CClassDOutput)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.CobraNet:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CCobraNet((RoomR.CCobraNet)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CCobraNet((Rm2.CCobraNet)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CCobraNet((Rm3.CCobraNet)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Command:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CCommand((RoomR.CCommand)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CCommand((Rm2.CCommand)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CCommand((Rm3.CCommand)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.CommandString:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CCommandString((RoomR.CCommandString)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CCommandString((Rm2.CCommandString)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CCommandString((Rm3.CCommandString)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.ComponentGroup:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CComponentGroup((RoomR.CComponentGroup)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CComponentGroup((Rm2.CComponentGroup)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CComponentGroup((Rm3.CComponentGroup)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Compressor:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CCompressor((RoomR.CCompressor)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CCompressor((Rm2.CCompressor)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CCompressor((Rm3.CCompressor)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				// Config follows the same three-way pattern. The source object is only read
				// through the cast and handed to the constructor, and this method stores no
				// reference to it.
				case Rm3.Constants.EPayloadType.Config:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CConfig((RoomR.CConfig)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CConfig((Rm2.CConfig)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CConfig((Rm3.CConfig)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Connection:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CConnection((RoomR.CConnection)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CConnection((Rm2.CConnection)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CConnection((Rm3.CConnection)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.ConnectorsInUse:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CConnectorsInUse((RoomR.CConnectorsInUse)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CConnectorsInUse((Rm2.CConnectorsInUse)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CConnectorsInUse((Rm3.CConnectorsInUse)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Controller:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CController((RoomR.CController)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CController((Rm2.CController)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CController((Rm3.CController)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.ControllerAllocationObj:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CControllerAllocationObj((RoomR.CControllerAllocationObj)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CControllerAllocationObj((Rm2.CControllerAllocationObj)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CControllerAllocationObj((Rm3.CControllerAllocationObj)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.ConvergeMatrixEvent:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CConvergeMatrixEvent((RoomR.CConvergeMatrixEvent)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CConvergeMatrixEvent((Rm2.CConvergeMatrixEvent)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CConvergeMatrixEvent((Rm3.CConvergeMatrixEvent)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.ConvMatrixEvtCommand:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CConvMatrixEvtCommand((RoomR.CConvMatrixEvtCommand)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CConvMatrixEvtCommand((Rm2.CConvMatrixEvtCommand)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CConvMatrixEvtCommand((Rm3.CConvMatrixEvtCommand)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Crosspoint:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CCrosspoint((RoomR.CCrosspoint)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CCrosspoint((Rm2.CCrosspoint)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CCrosspoint((Rm3.CCrosspoint)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				// Version 1 input is not converted for this type. It fails in the same way as an
				// unknown version, with a null result and success cleared; versions 2 and 3 are
				// rebuilt.
				case Rm3.Constants.EPayloadType.DanteCardInfo:
					switch (oldVersion)
					{
						case 1:
							success = false;
							break;
						case 2:
							payloadObj = new Rm3.CDanteCardInfo((Rm2.CDanteCardInfo)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CDanteCardInfo((Rm3.CDanteCardInfo)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.DanteInput:
					switch (oldVersion)
					{
						// Version 1 input for both DanteInput and DanteOutput is cast to the
						// single class RoomR.CDante, and only the target constructor tells the two
						// apart.
						case 1:
							payloadObj = new Rm3.CDanteInput((RoomR.CDante)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CDanteInput((Rm2.CDanteInput)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CDanteInput((Rm3.CDanteInput)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.DanteOutput:
					switch (oldVersion)
					{
						case 1:
							// This uses the same RoomR.CDante source as the DanteInput branch
							// above, but it is passed to the Rm3.CDanteOutput constructor.
							payloadObj = new Rm3.CDanteOutput((RoomR.CDante)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CDanteOutput((Rm2.CDanteOutput)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CDanteOutput((Rm3.CDanteOutput)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Delay:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CDelay((RoomR.CDelay)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CDelay((Rm2.CDelay)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CDelay((Rm3.CDelay)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				// Versions 1 and 2 hold this payload as a general CDevice of their own namespace,
				// which is turned into an Rm3.CGRDevice; only version 3 input is already a
				// CGRDevice.
				case Rm3.Constants.EPayloadType.GRDevice:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CGRDevice((RoomR.CDevice)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CGRDevice((Rm2.CDevice)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CGRDevice((Rm3.CGRDevice)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.DeviceCardPair:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CDeviceCardPair((RoomR.CDeviceCardPair)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CDeviceCardPair((Rm2.CDeviceCardPair)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CDeviceCardPair((Rm3.CDeviceCardPair)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.DevicePoolResource:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CDevicePoolResource((RoomR.CDevicePoolResource)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CDevicePoolResource((Rm2.CDevicePoolResource)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CDevicePoolResource((Rm3.CDevicePoolResource)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.DeviceResource:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CDeviceResource((RoomR.CDeviceResource)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CDeviceResource((Rm2.CDeviceResource)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CDeviceResource((Rm3.CDeviceResource)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Divider:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CDivider((RoomR.CDivider)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CDivider((Rm2.CDivider)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CDivider((Rm3.CDivider)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Ducker:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CDucker((RoomR.CDucker)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CDucker((Rm2.CDucker)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CDucker((Rm3.CDucker)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.EthernetValues:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CEthernetValues((RoomR.CEthernetValues)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CEthernetValues((Rm2.CEthernetValues)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CEthernetValues((Rm3.CEthernetValues)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.EventAction:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CEventAction((RoomR.CEventAction)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CEventAction((Rm2.CEventAction)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CEventAction((Rm3.CEventAction)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Fader:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CFader((RoomR.CFader)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CFader((Rm2.CFader)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CFader((Rm3.CFader)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.FeedbackElimination:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CFeedbackElimination((RoomR.CFeedbackElimination)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CFeedbackElimination((Rm2.CFeedbackElimination)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CFeedbackElimination((Rm3.CFeedbackElimination)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Filter:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CFilter((RoomR.CFilter)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CFilter((Rm2.CFilter)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CFilter((Rm3.CFilter)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Gate:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CGate((RoomR.CGate)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CGate((Rm2.CGate)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CGate((Rm3.CGate)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.GatingGroup:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CGatingGroup((RoomR.CGatingGroup)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CGatingGroup((Rm2.CGatingGroup)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CGatingGroup((Rm3.CGatingGroup)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.GatingGroupProps:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CGatingGroupProps((RoomR.CGatingGroupProps)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CGatingGroupProps((Rm2.CGatingGroupProps)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CGatingGroupProps((Rm3.CGatingGroupProps)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.GLink:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CGLink((RoomR.CGLink)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CGLink((Rm2.CGLink)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CGLink((Rm3.CGLink)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.GlobalSystem:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CGlobalSystem((RoomR.CGlobalSystem)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CGlobalSystem((Rm2.CGlobalSystem)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CGlobalSystem((Rm3.CGlobalSystem)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.GPIOPin:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CGPIOPin((RoomR.CGPIOPin)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CGPIOPin((Rm2.CGPIOPin)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CGPIOPin((Rm3.CGPIOPin)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.GPIOProps:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CGPIOProps((RoomR.CGPIOProps)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CGPIOProps((Rm2.CGPIOProps)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CGPIOProps((Rm3.CGPIOProps)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.GraphicEqualizer:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CGraphicEqualizer((RoomR.CGraphicEqualizer)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CGraphicEqualizer((Rm2.CGraphicEqualizer)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CGraphicEqualizer((Rm3.CGraphicEqualizer)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				// IDList converts to Rm3.CIDList in every version, unlike the IDNode branch that
				// follows.
				case Rm3.Constants.EPayloadType.IDList:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CIDList((RoomR.CIDList)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CIDList((Rm2.CIDList)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CIDList((Rm3.CIDList)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				// Every version here is cast to RoomR.CIDNode and rebuilt as one, so the result
				// stays a version 1 class. Input labelled version 2 or 3 must still be a
				// RoomR.CIDNode at run time, or the cast throws.
				case Rm3.Constants.EPayloadType.IDNode:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new RoomR.CIDNode((RoomR.CIDNode)(oldClass)); break;
						case 2:
							payloadObj = new RoomR.CIDNode((RoomR.CIDNode)(oldClass)); break;
						case 3:
							payloadObj = new RoomR.CIDNode((RoomR.CIDNode)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Input:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CInput((RoomR.CInput)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CInput((Rm2.CInput)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CInput((Rm3.CInput)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				// Kernel is the only type whose branches do more than construct. Versions 1 and 2
				// then write channel counts onto the new kernel's card records, while version 3 is
				// rebuilt with no change.
				case Rm3.Constants.EPayloadType.Kernel:
					switch (oldVersion)
					{
						case 1:
							// The constructor runs first, so the channel count below is written
							// onto the new kernel and not onto oldClass.
							payloadObj = new Rm3.CKernel((RoomR.CKernel)(oldClass));
							// The device kind is read from the old kernel's first device, with
							// DeviceType cast to the version 1 enum. A version 1 kernel with an
							// empty Devices array throws here after construction and before any
							// count is set.
							RoomR.Constants.EDevices devType = (RoomR.Constants.EDevices)((RoomR.CKernel)oldClass).Devices[0].DeviceType;
							// Only the first device is examined for version 1. For example, a
							// GreenRiver256 first device sets ChannelCount 256 on the first card
							// record of the new kernel's first device.
							switch (devType)
							{
								// A version-1 CobraNet interface device or GreenRiver64 is given
								// 64 channels on its card record.
								case RoomR.Constants.EDevices.CobranetInterface:
								case RoomR.Constants.EDevices.GreenRiver64:
									((Rm3.CKernel)payloadObj).Devices[0].DanteCardInfo[0].ChannelCount = 64;
									break;
								// A version-1 Dante interface device or GreenRiver256 is given
								// 256 channels on its card record.
								case RoomR.Constants.EDevices.DanteInterface:
								case RoomR.Constants.EDevices.GreenRiver256:
									((Rm3.CKernel)payloadObj).Devices[0].DanteCardInfo[0].ChannelCount = 256;
									break;
								// Any other device kind needs no count, so the new kernel is left
								// as its constructor built it.
								default:
									break;
							}
							break;
						case 2:
							// Construction comes before the loop. The loop reads old device i and
							// writes new device i by the same index, so the new Devices array must
							// have at least as many entries as the old one, or the write throws.
							payloadObj = new Rm3.CKernel((Rm2.CKernel)(oldClass));
							// A version-2 kernel may hold no device or several: each GreenRiver64
							// or GreenRiver256 is given its channel count on its first card record,
							// as version 1's device is above.
							for (int i = 0; i < ((Rm2.CKernel)oldClass).Devices.Length; i++)
							{
								// Unlike version 1, the interface device kinds are not matched
								// here, and with no default label any other kind is skipped. For
								// example, old devices [GreenRiver256, other, GreenRiver64] set
								// 256 on new device 0, nothing on device 1 and 64 on device 2.
								switch ((Rm2.Constants.EDevices)((Rm2.CKernel)oldClass).Devices[i].DeviceType)
								{
									case Rm2.Constants.EDevices.GreenRiver64:
										((Rm3.CKernel)payloadObj).Devices[i].DanteCardInfo[0].ChannelCount = 64;
										break;
									case Rm2.Constants.EDevices.GreenRiver256:
										((Rm3.CKernel)payloadObj).Devices[i].DanteCardInfo[0].ChannelCount = 256;
										break;
								}
							}
							break;
						case 3:
							// Version 3 kernels pass through the constructor only, and their
							// channel counts are not adjusted.
							payloadObj = new Rm3.CKernel((Rm3.CKernel)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.KernelRoomChannel:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CKernelRoomChannel((RoomR.CKernelRoomChannel)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CKernelRoomChannel((Rm2.CKernelRoomChannel)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CKernelRoomChannel((Rm3.CKernelRoomChannel)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Limiter:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CLimiter((RoomR.CLimiter)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CLimiter((Rm2.CLimiter)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CLimiter((Rm3.CLimiter)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				// As with IDNode, all three versions use RoomR.CLocationID as both the source and
				// the result class, so this branch never produces an Rm3 object.
				case Rm3.Constants.EPayloadType.LocationID:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new RoomR.CLocationID((RoomR.CLocationID)(oldClass)); break;
						case 2:
							payloadObj = new RoomR.CLocationID((RoomR.CLocationID)(oldClass)); break;
						case 3:
							payloadObj = new RoomR.CLocationID((RoomR.CLocationID)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.LogicalComponent:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CLogicalComponent((RoomR.CLogicalComponent)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CLogicalComponent((Rm2.CLogicalComponent)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CLogicalComponent((Rm3.CLogicalComponent)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Macro:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CMacro((RoomR.CMacro)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CMacro((Rm2.CMacro)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CMacro((Rm3.CMacro)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Meter:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CMeter((RoomR.CMeter)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CMeter((Rm2.CMeter)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CMeter((Rm3.CMeter)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Microphone:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CMicrophone((RoomR.CMicrophone)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CMicrophone((Rm2.CMicrophone)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CMicrophone((Rm3.CMicrophone)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.NoiseCancellation:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CNoiseCancellation((RoomR.CNoiseCancellation)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CNoiseCancellation((Rm2.CNoiseCancellation)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CNoiseCancellation((Rm3.CNoiseCancellation)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.NoiseGate:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CNoiseGate((RoomR.CNoiseGate)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CNoiseGate((Rm2.CNoiseGate)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CNoiseGate((Rm3.CNoiseGate)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				// Output and OutputGR are distinct payload types with their own classes in every
				// version, and each is converted only through its own constructor.
				case Rm3.Constants.EPayloadType.Output:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.COutput((RoomR.COutput)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.COutput((Rm2.COutput)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.COutput((Rm3.COutput)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.OutputGR:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.COutputGR((RoomR.COutputGR)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.COutputGR((Rm2.COutputGR)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.COutputGR((Rm3.COutputGR)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.PhoneBook:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CPhoneBook((RoomR.CPhoneBook)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CPhoneBook((Rm2.CPhoneBook)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CPhoneBook((Rm3.CPhoneBook)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.PhoneBookEntry:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CPhoneBookEntry((RoomR.CPhoneBookEntry)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CPhoneBookEntry((Rm2.CPhoneBookEntry)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CPhoneBookEntry((Rm3.CPhoneBookEntry)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.PhysicalComponent:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CPhysicalComponent((RoomR.CPhysicalComponent)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CPhysicalComponent((Rm2.CPhysicalComponent)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CPhysicalComponent((Rm3.CPhysicalComponent)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.PhysicalRoom:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CPhysicalRoom((RoomR.CPhysicalRoom)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CPhysicalRoom((Rm2.CPhysicalRoom)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CPhysicalRoom((Rm3.CPhysicalRoom)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.PLinkDeviceAllocation:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CPLinkDeviceAllocation((RoomR.CPLinkDeviceAllocation)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CPLinkDeviceAllocation((Rm2.CPLinkDeviceAllocation)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CPLinkDeviceAllocation((Rm3.CPLinkDeviceAllocation)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.PowerAmp:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CPowerAmp((RoomR.CPowerAmp)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CPowerAmp((Rm2.CPowerAmp)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CPowerAmp((Rm3.CPowerAmp)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.PowerAmpCommon:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CPowerAmpCommon((RoomR.CPowerAmpCommon)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CPowerAmpCommon((Rm2.CPowerAmpCommon)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CPowerAmpCommon((Rm3.CPowerAmpCommon)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Preset:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CPreset((RoomR.CPreset)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CPreset((Rm2.CPreset)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CPreset((Rm3.CPreset)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				// As with DanteCardInfo, version 1 input is refused and only versions 2 and 3 are
				// rebuilt.
				case Rm3.Constants.EPayloadType.RedundantDevInfo:
					switch (oldVersion)
					{
						case 1:
							success = false;
							break;
						case 2:
							payloadObj = new Rm3.CRedundantDevInfo((Rm2.CRedundantDevInfo)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CRedundantDevInfo((Rm3.CRedundantDevInfo)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.RoomChannel:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CRoomChannel((RoomR.CRoomChannel)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CRoomChannel((Rm2.CRoomChannel)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CRoomChannel((Rm3.CRoomChannel)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				// Version 1 input fails for SerialPort as well, and version 2 is the earliest
				// version this branch accepts.
				case Rm3.Constants.EPayloadType.SerialPort:
					switch (oldVersion)
					{
						case 1:
							success = false;
							break;
						case 2:
							payloadObj = new Rm3.CSerialPort((Rm2.CSerialPort)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CSerialPort((Rm3.CSerialPort)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.SignalGenerator:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CSignalGenerator((RoomR.CSignalGenerator)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CSignalGenerator((Rm2.CSignalGenerator)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CSignalGenerator((Rm3.CSignalGenerator)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				// For example, oldVersion 3 with an Rm3.CSNMPSettings returns a second
				// Rm3.CSNMPSettings built from the first, and success keeps whatever value the
				// caller passed in.
				case Rm3.Constants.EPayloadType.SNMPSettings:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CSNMPSettings((RoomR.CSNMPSettings)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CSNMPSettings((Rm2.CSNMPSettings)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CSNMPSettings((Rm3.CSNMPSettings)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.SoundMask:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CSoundMask((RoomR.CSoundMask)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CSoundMask((Rm2.CSoundMask)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CSoundMask((Rm3.CSoundMask)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.StackSettings:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CStackSettings((RoomR.CStackSettings)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CStackSettings((Rm2.CStackSettings)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CStackSettings((Rm3.CStackSettings)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Submix:
					switch (oldVersion)
					{
						case 1:
							break;
						case 2:
							payloadObj = new Rm3.CSubmix((Rm2.CSubmix)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CSubmix((Rm3.CSubmix)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Subroom:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CSubroom((RoomR.CSubroom)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CSubroom((Rm2.CSubroom)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CSubroom((Rm3.CSubroom)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.TelcoReceive:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CTelcoReceive((RoomR.CTelcoReceive)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CTelcoReceive((Rm2.CTelcoReceive)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CTelcoReceive((Rm3.CTelcoReceive)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.TelcoTransmit:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CTelcoTransmit((RoomR.CTelcoTransmit)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CTelcoTransmit((Rm2.CTelcoTransmit)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CTelcoTransmit((Rm3.CTelcoTransmit)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.TimedEvent:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CTimedEvent((RoomR.CTimedEvent)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CTimedEvent((Rm2.CTimedEvent)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CTimedEvent((Rm3.CTimedEvent)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.TimedEvents:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CTimedEvents((RoomR.CTimedEvents)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CTimedEvents((Rm2.CTimedEvents)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CTimedEvents((Rm3.CTimedEvents)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.UsbReceive:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CUsbReceive((RoomR.CUsbReceive)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CUsbReceive((Rm2.CUsbReceive)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CUsbReceive((Rm3.CUsbReceive)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.UsbTransmit:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CUsbTransmit((RoomR.CUsbTransmit)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CUsbTransmit((Rm2.CUsbTransmit)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CUsbTransmit((Rm3.CUsbTransmit)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.Version:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CVersion((RoomR.CVersion)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CVersion((Rm2.CVersion)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CVersion((Rm3.CVersion)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.VirtualReference:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CVirtualReference((RoomR.CVirtualReference)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CVirtualReference((Rm2.CVirtualReference)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CVirtualReference((Rm3.CVirtualReference)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				// Each Voip payload type from here to VoipTransmit converts from all three
				// versions through its own class.
				case Rm3.Constants.EPayloadType.VoipCommon:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CVoipCommon((RoomR.CVoipCommon)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CVoipCommon((Rm2.CVoipCommon)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CVoipCommon((Rm3.CVoipCommon)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.VoipDialPlan:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CVoipDialPlan((RoomR.CVoipDialPlan)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CVoipDialPlan((Rm2.CVoipDialPlan)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CVoipDialPlan((Rm3.CVoipDialPlan)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.VoipOutboundProxy:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CVoipOutboundProxy((RoomR.CVoipOutboundProxy)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CVoipOutboundProxy((Rm2.CVoipOutboundProxy)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CVoipOutboundProxy((Rm3.CVoipOutboundProxy)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.VoipProxy:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CVoipProxy((RoomR.CVoipProxy)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CVoipProxy((Rm2.CVoipProxy)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CVoipProxy((Rm3.CVoipProxy)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.VoipReceive:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CVoipReceive((RoomR.CVoipReceive)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CVoipReceive((Rm2.CVoipReceive)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CVoipReceive((Rm3.CVoipReceive)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.VoipTLS:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CVoipTLS((RoomR.CVoipTLS)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CVoipTLS((Rm2.CVoipTLS)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CVoipTLS((Rm3.CVoipTLS)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.VoipTransmit:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CVoipTransmit((RoomR.CVoipTransmit)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CVoipTransmit((Rm2.CVoipTransmit)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CVoipTransmit((Rm3.CVoipTransmit)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.VTable:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CVTable((RoomR.CVTable)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CVTable((Rm2.CVTable)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CVTable((Rm3.CVTable)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.VTableDevice:
					switch (oldVersion)
					{
						case 1:
							payloadObj = new Rm3.CVTableDevice((RoomR.CVTableDevice)(oldClass)); break;
						case 2:
							payloadObj = new Rm3.CVTableDevice((Rm2.CVTableDevice)(oldClass)); break;
						case 3:
							payloadObj = new Rm3.CVTableDevice((Rm3.CVTableDevice)(oldClass)); break;
						default:
							success = false;
							break;
					}
					break;
				// The types from here down are converted only from newer versions. Labels 1 and 2
				// share the failing default body, which names the refused versions without
				// changing behaviour.
				case Rm3.Constants.EPayloadType.AudioPresence:
					switch (oldVersion)
					{
						// Case 3 comes first, but the order of labels in a C# switch does not
						// change which branch runs.
						case 3:
							payloadObj = new Rm3.CAudioPresence((Rm3.CAudioPresence)oldClass); break;
						case 1:
						case 2:
						default:
							success = false;
							break;
					}
					break;
				// Like AudioPresence, DevCard is accepted only from version 3 input.
				case Rm3.Constants.EPayloadType.DevCard:
					switch (oldVersion)
					{
						case 3:
							payloadObj = new Rm3.CDevCard((Rm3.CDevCard)oldClass); break;
						case 1:
						case 2:
						default:
							success = false;
							break;
					}
					break;
				// EQBand is accepted from versions 2 and 3. Label 1 shares the default body, so a
				// version 1 band returns null and clears success.
				case Rm3.Constants.EPayloadType.EQBand:
					switch (oldVersion)
					{
						case 2:
							payloadObj = new Rm3.CEQBand((Rm2.CEQBand)oldClass); break;
						case 3:
							payloadObj = new Rm3.CEQBand((Rm3.CEQBand)oldClass); break;
						case 1:
						default:
							success = false;
							break;
					}
					break;
				// Both ExpDanteInput here and ExpDanteOutput below convert only version 3 objects.
				case Rm3.Constants.EPayloadType.ExpDanteInput:
					switch (oldVersion)
					{
						case 3:
							payloadObj = new Rm3.CExpDanteInput((Rm3.CExpDanteInput)oldClass); break;
						case 1:
						case 2:
						default:
							success = false;
							break;
					}
					break;
				case Rm3.Constants.EPayloadType.ExpDanteOutput:
					switch (oldVersion)
					{
						case 3:
							payloadObj = new Rm3.CExpDanteOutput((Rm3.CExpDanteOutput)oldClass); break;
						case 1:
						case 2:
						default:
							success = false;
							break;
					}
					break;
				// SMTP follows the EQBand pattern, converting versions 2 and 3 and refusing
				// version 1.
				case Rm3.Constants.EPayloadType.SMTP:
					switch (oldVersion)
					{
						case 2:
							payloadObj = new Rm3.CSMTP((Rm2.CSMTP)oldClass); break;
						case 3:
							payloadObj = new Rm3.CSMTP((Rm3.CSMTP)oldClass); break;
						case 1:
						default:
							success = false;
							break;
					}
					break;
				// SundanceKernel is also converted from versions 2 and 3 only, and unlike Kernel
				// it gets no channel count adjustment after construction.
				case Rm3.Constants.EPayloadType.SundanceKernel:
					switch (oldVersion)
					{
						case 2:
							payloadObj = new Rm3.CSundanceKernel((Rm2.CSundanceKernel)oldClass); break;
						case 3:
							payloadObj = new Rm3.CSundanceKernel((Rm3.CSundanceKernel)oldClass); break;
						case 1:
						default:
							success = false;
							break;
					}
					break;
				// Any value not listed above cannot be rebuilt and always fails.
				default:
					// The outcome matches an unsupported version: the result stays null and
					// success is cleared.
					success = false;
					break;
			}
			// The result is typed as object, so the caller must cast it to the class that the
			// dataType branch builds, which is an RoomR class for IDNode and LocationID and an Rm3
			// class otherwise.
			return payloadObj;
		}


		#endregion
	}
}
