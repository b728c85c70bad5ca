/*
 * Models one physical room as a set of rectangular subrooms cut by vertical dividers, together
 * with the components, groups, channels, device resources, gating groups, scheduled events,
 * macros, controllers and GPIO pins placed in it. A room is built from admin parameters, from its
 * own XML or from a CPhysicalRoom, and Serialize and GetRmrObject write those two forms back out.
 * Components never store which subroom they belong to. Membership is worked out each time by
 * testing their X and Y against each subroom rectangle with ContainsPoint. Per-kind counters hand
 * out IDs, and one shared counter numbers logical components, component groups, room channels,
 * submixes and faders.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Common.Devices;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using Common.Interfaces;
using Common;
using static Common.Utahsystem;
using Model.Interfaces;
using Model.Properties;
using IxteLix;

namespace Model
{
    /// <summary>
    /// Change notification comes from ModelNotifyChanged. Its RaisePropertyChanged is called by the
    /// Name setter and by the component group methods. Two IRoomResources properties are
    /// implemented explicitly below, so they can only be reached through that interface.
    /// </summary>
    public class PhysicalRoom : ModelNotifyChanged, IRoomModel, ISerialize, IRoomResources
    {
        #region MEMBER VARIABLES
        /// <summary>
        /// AddSubroom reads _name and _ID when it numbers and names new subrooms, so a constructor
        /// must set both before its first AddSubroom call.
        /// </summary>
        private string _name;
        private uint _ID;
        /// <summary>
        /// When set, the per-subroom getters for physical and logical components, device resources
        /// and gating groups skip the geometry test and return the whole room's contents.
        /// </summary>
        private bool _isSystemRoom;
        /// <summary>
        /// Width and height use the same units as subroom corners and component X and Y. The width
        /// is the right edge of the last atomic subroom and the default right boundary for vertical
        /// dividers, and GetDividerOffsetList divides by it.
        /// </summary>
        private double _physRoomWidth;
        private double _physRoomHeight;
        /// <summary>
        /// Kept as an int here, but GetRmrObject narrows it to a byte.
        /// </summary>
        private int _orderIndex;

        /// <summary>
        /// Each counter holds the ID the next item of its kind will get and is post-incremented
        /// when the item is created. The counters are saved by Serialize and GetRmrObject and
        /// restored by the loading constructors, so IDs keep climbing across sessions instead of
        /// restarting.
        /// </summary>
        private uint _nextSubroomID;
        private uint _nextPhysicalComponentID;
        private uint _nextDividerID;
        /// <summary>
        /// This one counter numbers logical components, component groups, room channels, submixes
        /// and faders. They therefore share one ID space, which lets GetIRoutableObject look an ID
        /// up across logical components, device resources and room channels. Gating groups use
        /// their own counter.
        /// </summary>
        private uint _nextIRoutableID;
        private uint _nextGatingGroupID;
        private uint _nextScheduledEventID;

        /// <summary>
        /// Holds the base subroom spanning the whole room plus every atomic and combination
        /// subroom, keyed by SubroomID. Whether a subroom is atomic or a combination is not stored;
        /// it is worked out from the divider positions.
        /// </summary>
        private Dictionary<uint, Subroom> _subrooms;
        private Dictionary<uint, PhysicalComponent> _physicalComponents;
        /// <summary>
        /// Keyed by group name rather than ID, so renaming a group has to move it to a new key, and
        /// looking one up by ID means a scan.
        /// </summary>
        private Dictionary<string, ComponentGroup> _componentGroups;
        private Dictionary<uint, LogicalComponent> _logicalComponents;
        /// <summary>
        /// Keyed by the model ID from the shared routable counter. The kernel's channel ID is a
        /// separate value, and DeleteRoomChannel matches on that one.
        /// </summary>
        private Dictionary<uint, RoomChannel> _roomChannels;
        private Dictionary<uint, Divider> _dividers;
        /// <summary>
        /// Submixes and faders. Each carries a SubroomID that ties it to one subroom directly,
        /// instead of by position as components are.
        /// </summary>
        private Dictionary<uint, DeviceResource> _deviceResources;
        private Dictionary<uint, GatingGroup> _gatingGroups;
        private Dictionary<uint, ScheduledEvent> _scheduledEvents;
        /// <summary>
        /// Pins are split by PinType: Control pins go to the first dictionary and every other type
        /// goes to the second. The same ID may therefore appear once in each.
        /// </summary>
        private Dictionary<uint, GPIOPin> _gpioControlPins;
        private Dictionary<uint, GPIOPin> _gpioStatusPins;
        private MacroContainer _macros;
        /// <summary>
        /// A list rather than a dictionary. AllocateController keeps the pair of device ID and port
        /// index unique.
        /// </summary>
        private List<Controller> _controllers;

        #endregion
        #region CONSTRUCTORS
        /// <summary>
        /// Creates the empty collections and sets every counter to 1. The other constructors chain
        /// here through this(), so the collections exist before they are filled.
        /// </summary>
        public PhysicalRoom()
        {
            _subrooms = new Dictionary<uint, Subroom>();
            _physicalComponents = new Dictionary<uint, PhysicalComponent>();
            _componentGroups = new Dictionary<string, ComponentGroup>();
            _logicalComponents = new Dictionary<uint, LogicalComponent>();
            _roomChannels = new Dictionary<uint, RoomChannel>();
            _deviceResources = new Dictionary<uint, DeviceResource>();
            _gatingGroups = new Dictionary<uint, GatingGroup>();
            _scheduledEvents = new Dictionary<uint, ScheduledEvent>();
            _macros = new MacroContainer();
            _gpioControlPins = new Dictionary<uint, GPIOPin>();
            _gpioStatusPins = new Dictionary<uint, GPIOPin>();
            _controllers = new List<Controller>();

            // Counters start at 1, so 0 is never handed out as an ID.
            // GetDanteChannelPhysicalComponentID returns 0 to mean none found, and
            // SortSubroomsLeftToRight uses ID 0 for its placeholder.
            _nextSubroomID = 1;
            _nextPhysicalComponentID = 1;
            _nextDividerID = 1;
            _nextIRoutableID = 1;
            _nextGatingGroupID = 1;
            _nextScheduledEventID = 1;
            _dividers = new Dictionary<uint, Divider>();
        }

        // make subrooms as governed by the number of dividers


        public PhysicalRoom(uint ID, double height, double width, string name, int numDividers, List<uint> gpioPinIDs, bool ABCNaming, int orderIndex, bool isSystemRoom = false)
            : this()
        {
            // used for new rooms being constructed by the admin
            _ID = ID;
            // Builds a new room from admin input. The base subroom covering the whole rectangle
            // comes first. For numDividers dividers it then lays out numDividers + 1 atomic
            // subrooms, each 50 units wide except the last, which runs to the right edge. It also
            // adds every run of adjacent atomic subrooms except the full span, which the base
            // subroom already covers. gpioPinIDs must hold at least numDividers entries, one per
            // divider in order.
            _physRoomHeight = height;
            _physRoomWidth = width;
            _name = name;
            _isSystemRoom = isSystemRoom;

            // _ID and _name are assigned above because AddSubroom reads both. The null name passed
            // with isBaseSubroom true makes AddSubroom name the base subroom after the room.
            Point topLeft = new Point(0.0, 0.0);
            Point botRight = new Point(_physRoomWidth, _physRoomHeight);
            AddSubroom(topLeft, botRight, null, true);
            _orderIndex = orderIndex;

            // With zero or negative numDividers the room consists of the base subroom alone.
            if (numDividers <= 0)
            {
                return;
            }

            // divBotRight starts at X 0 and moves right by the increment on each pass, so pass i
            // covers X from 50*(i-1) to 50*i. Divider lines stop one unit short of the room
            // height.
            Point divTopLeft = new Point(0.0, 0.0);
            Point divBotRight = new Point(0.0, _physRoomHeight - 1);

            // With ABCNaming, the character at position i of this resource string labels atomic
            // subroom i. Position 0 is never read, and positions up to numDividers + 1 are, so the
            // string must be longer than that.
            string nameStrings = Resources.AddRoomSubroomNameStringABC;

            string subroomName;

            const double dDefaultRoomOffIncrement = 50;
            // Example with width 300 and two dividers. Pass 1 adds atomic 0-50, divider 1 at X 50
            // and combination 0-100; the 0-300 span is skipped. Pass 2 adds 50-100, divider 2 at X
            // 100 and combination 50-300. Pass 3 adds 100-300 and no divider. With numeric labels
            // the names are the room name plus 1, 2, 3, 1_2 and 2_3.
            for (int i = 1; i <= numDividers + 1; i++)
            {
                divTopLeft.X = divBotRight.X;
                divBotRight.X += dDefaultRoomOffIncrement;

                // The last atomic subroom is stretched to the room width, whatever the increment
                // left it at.
                if (i == numDividers + 1)
                {
                    divBotRight.X = _physRoomWidth;
                }

                if (ABCNaming)
                {
                    subroomName = nameStrings[i].ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    // The invariant culture keeps the numeric label free of culture-specific
                    // digits.
                    subroomName = i.ToString(CultureInfo.InvariantCulture);
                }

                // Save this divider number for making subsequent combination subrooms, if needed after this loop
                uint dividerNumLeft = _nextDividerID++;
                // Add the lowest level subroom minus the divider
                AddSubroom(divTopLeft, divBotRight, _name + " " + subroomName);

                // A divider ID is drawn from _nextDividerID on every pass, the last one included,
                // but a divider is stored only on passes 1 to numDividers. It sits on the right
                // edge of atomic subroom i and takes gpioPinIDs[i - 1].
                if (i <= numDividers)
                {
                    _dividers.Add(dividerNumLeft, new Divider(dividerNumLeft, Resources.DividerNameString + " " + i.ToString(CultureInfo.InvariantCulture), 0, 0,
                        new Point(divBotRight.X, 0.0), new Point(divBotRight.X, _physRoomHeight - 1), gpioPinIDs[i - 1]));
                }

                // Point is a value type, so these copies can be widened without moving divTopLeft
                // or divBotRight. Each inner pass pushes the right edge one more increment out
                // from the atomic subroom's left edge.
                Point atomicSubRoomTopLeft = divTopLeft;
                Point atomicSubRoomBottomRight = divBotRight;
                string subroomSuffix = subroomName;
                for (int j = i + 1; j <= numDividers + 1; j++)
                {
                    // For the first atomic subroom, the run that reaches the last one would span
                    // the whole room, which the base subroom already covers.
                    if (i == 1 && j == numDividers + 1)
                    {
                        continue;
                    }

                    atomicSubRoomBottomRight.X += dDefaultRoomOffIncrement;

                    // A run that ends at the last atomic subroom takes the room width as its right
                    // edge.
                    if (j == numDividers + 1)
                    {
                        // Last one...
                        atomicSubRoomBottomRight.X = _physRoomWidth;
                    }

                    // The suffix grows with each subroom the run covers, e.g. A, then A_B, then
                    // A_B_C.
                    if (ABCNaming)
                    {
                        subroomSuffix += "_" + nameStrings[j].ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        subroomSuffix += "_" + j.ToString(CultureInfo.InvariantCulture);
                    }

                    if (j < numDividers + 1)
                    {
                        AddSubroom(atomicSubRoomTopLeft, atomicSubRoomBottomRight, _name + " " + subroomSuffix);
                    }
                    else
                    {
                        AddSubroom(atomicSubRoomTopLeft, atomicSubRoomBottomRight, _name + " " + subroomSuffix);
                    }
                }
            }
        }

        /// <summary>
        /// Construct a room object from the xml stored on the cloud
        /// Populates the room member variables with the data in the xml from the cloud
        /// </summary>
        /// <param name="physRoomElement">The XML Element representation of a physical room.</param>
        public PhysicalRoom(XElement physRoomElement, Kernel.GetRoomChannelNamesDelegate getRoomChannelNamesDelegate)
            : this()
        {
            // Restores a room from the element that Serialize writes. The explicit XAttribute
            // casts to uint, int, bool, double and decimal throw when the attribute is missing,
            // while string casts yield null. Every collection element except MacroContainer must
            // be present, because Element is dereferenced directly. The next-ID counters come back
            // as saved, so new items continue numbering after the loaded ones.
            _name = (string)physRoomElement.Attribute(XName.Get("Name"));
            _ID = (uint)physRoomElement.Attribute(XName.Get("ID"));
            _isSystemRoom = (bool)physRoomElement.Attribute(XName.Get("IsSystemRoom"));
            _physRoomWidth = (double)physRoomElement.Attribute(XName.Get("PhysRoomWidth"));
            _physRoomHeight = (double)physRoomElement.Attribute(XName.Get("PhysRoomHeight"));
            _orderIndex = (int)physRoomElement.Attribute(XName.Get("OrderIndex"));
            _nextSubroomID = (uint)physRoomElement.Attribute(XName.Get("NextSubroomID"));
            _nextPhysicalComponentID = (uint)physRoomElement.Attribute(XName.Get("NextPhysicalComponentID"));
            _nextDividerID = (uint)physRoomElement.Attribute(XName.Get("NextDividerID"));
            _nextIRoutableID = (uint)physRoomElement.Attribute(XName.Get("NextIRoutableID"));
            _nextGatingGroupID = (uint)physRoomElement.Attribute(XName.Get("NextGatingGroupID"));
            _nextScheduledEventID = (uint)physRoomElement.Attribute(XName.Get("NextScheduledEventID"));

            // Subrooms are loaded first and given this room as their parent. Here and in every
            // loop below, Dictionary.Add throws if two saved items share a key.
            foreach (XElement subElement in physRoomElement.Element(XName.Get("Subrooms")).Elements("Subroom"))
            {
                Subroom sub = new Subroom(subElement, this);
                _subrooms.Add(sub.SubroomID, sub);
            }

            foreach (XElement physCompElem in physRoomElement.Element(XName.Get("PhysicalComponents")).Elements("PhysicalComponent"))
            {
                byte[] locationBytes = C1Packet.XElementToBinary(physCompElem.Element(XName.Get("PhysicalLocationID")));
                uint payloadOffset = 0;
                C1Packet.SPayload locationPayload = C1Packet.ByteArrayToPayload(locationBytes, ref payloadOffset);
                new CLocationID().SetPayloadData(locationPayload, false, true);

                // The secondary name, card ID and index, and Dante connector and index are not
                // read from the element. They come back empty or zero, and every component is
                // loaded as enabled.
                PhysicalComponent physComp = new PhysicalComponent(
                    (uint)physCompElem.Attribute(XName.Get("ID")),
                    (PhysicalComponentType)(int)physCompElem.Attribute(XName.Get("PhysicalComponentType")),
                    (string)physCompElem.Attribute(XName.Get("Name")),
                    String.Empty,
                    (Decimal)physCompElem.Attribute(XName.Get("XOffset")),
                    (Decimal)physCompElem.Attribute(XName.Get("YOffset")),
                    (DeviceInfo.ProductID)(int)physCompElem.Attribute(XName.Get("DeviceType")),
                    (int)physCompElem.Attribute(XName.Get("DeviceDID")),
                    (int)physCompElem.Attribute(XName.Get("DeviceConnectorIndex")),
                    (uint)physCompElem.Attribute(XName.Get("PLinkDevID")),
                    0,
                    0,
                    true,
                    0,
                    0);

                _physicalComponents.Add(physComp.ID, physComp);
            }

            foreach (XElement dividerElem in physRoomElement.Element(XName.Get("Dividers")).Elements("Divider"))
            {
                // Dependent divider IDs are read from the XML here. GetTopLeftBoundary and
                // GetBottomRightBoundary consult them. The CPhysicalRoom constructor sets them to
                // 0 instead.
                Divider div = new Divider((uint)dividerElem.Attribute(XName.Get("ID")),
                    (string)dividerElem.Attribute(XName.Get("Name")),
                    (uint)dividerElem.Attribute(XName.Get("DependentDividerTopLeftID")),
                    (uint)dividerElem.Attribute(XName.Get("DependentDividerBottomRightID")),
                    new Point((Double)dividerElem.Attribute(XName.Get("Left")),
                    (Double)dividerElem.Attribute(XName.Get("Top"))),
                    new Point((Double)dividerElem.Attribute(XName.Get("Right")),
                    (Double)dividerElem.Attribute(XName.Get("Bottom"))),
                    (uint)dividerElem.Attribute(XName.Get("GPIOPinID")));

                _dividers.Add(div.ID, div);
            }

            foreach (XElement groupElem in physRoomElement.Element(XName.Get("ComponentGroups")).Elements("ComponentGroup"))
            {
                // Groups are keyed by name, so two saved groups with the same name throw. Members
                // are re-added one ID at a time from the MemberIDs element.
                ComponentGroup group = new ComponentGroup((string)groupElem.Attribute(XName.Get("Name")),
                    (LogicalComponentType)(int)groupElem.Attribute(XName.Get("LogicalComponentGroupType")),
                    (uint)groupElem.Attribute(XName.Get("ComponentGroupID")));

                if (group != null)
                {
                    foreach (XElement memberElem in groupElem.Element(XName.Get("MemberIDs")).Elements("MemberID"))
                    {
                        group.AddComponent((uint)memberElem.Attribute(XName.Get("ID")));
                    }
                    _componentGroups.Add(group.Name, group);
                }
            }

            // MacroContainer is optional. Without it, the empty container made by the default
            // constructor stays in place.
            XElement macroContainerElem = physRoomElement.Element(XName.Get("MacroContainer"));
            if (macroContainerElem != null)
            {
                _macros = new MacroContainer(macroContainerElem);
            }

            foreach (XElement logicalCompElem in physRoomElement.Element(XName.Get("LogicalComponents")).Elements("LogicalComponent"))
            {
                // Logical components are loaded with an empty secondary name, zero card values and
                // IsEnabled true. Only the Dante connector number is read among the Dante fields.
                LogicalComponent log = new LogicalComponent((uint)logicalCompElem.Attribute(XName.Get("ID")),
                    (string)logicalCompElem.Attribute(XName.Get("Name")),
                    string.Empty,
                    (LogicalComponentType)(int)logicalCompElem.Attribute(XName.Get("LogicalComponentType")),
                    (uint)logicalCompElem.Attribute(XName.Get("PhysicalComponentID")),
                    (DeviceInfo.ProductID)(int)logicalCompElem.Attribute(XName.Get("DeviceType")),
                    (int)logicalCompElem.Attribute(XName.Get("DeviceDID")),
                    (int)logicalCompElem.Attribute(XName.Get("DeviceConnectorIndex")), 0,
                    0,
                    true,
                    (int)logicalCompElem.Attribute(XName.Get("DanteConnectorNumber")), 
                    0);

                _logicalComponents.Add(log.ID, log);
            }

            foreach (XElement roomChannelElement in physRoomElement.Element(XName.Get("RoomChannels")).Elements("RoomChannel"))
            {
                // Each channel receives the name delegate passed to this constructor and the
                // template name stored in XML.
                RoomChannel channel = new RoomChannel((uint)roomChannelElement.Attribute(XName.Get("KernelChannelID")),
                    (uint)roomChannelElement.Attribute(XName.Get("ID")),
                    (RoomChannelType)(int)roomChannelElement.Attribute(XName.Get("RoomChannelType")),
                    (bool)roomChannelElement.Attribute(XName.Get("IsChannelOwner")),
                    getRoomChannelNamesDelegate,
                    (string)roomChannelElement.Attribute(XName.Get("ChannelTemplateName")));

                _roomChannels.Add(channel.ID, channel);
            }

            foreach (XElement devResElem in physRoomElement.Element(XName.Get("DeviceResources")).Elements("DeviceResource"))
            {
                // The SubroomID read here is what ties the resource to a subroom; nothing is
                // worked out from position.
                DeviceResource devRes = new DeviceResource(
                    (DeviceResourceType)(int)devResElem.Attribute(XName.Get("DevResType")),
                    (uint)devResElem.Attribute(XName.Get("ID")),
                    (string)devResElem.Attribute(XName.Get("Name")),
                    (uint)devResElem.Attribute(XName.Get("DevResPoolID")),
                    (uint)devResElem.Attribute(XName.Get("SubroomID")), true);

                _deviceResources.Add(devRes.ID, devRes);
            }

            // Gating groups and scheduled events parse their own elements.
            foreach (XElement gatingGroupElem in physRoomElement.Element("GatingGroups").Elements("GatingGroup"))
            {
                GatingGroup gate = new GatingGroup(gatingGroupElem);
                _gatingGroups.Add(gate.ID, gate);
            }

            foreach (XElement timedEventElem in physRoomElement.Element(XName.Get("ScheduledEvents")).Elements("ScheduledEvent"))
            {
                ScheduledEvent evt = new ScheduledEvent(timedEventElem);
                _scheduledEvents.Add(evt.ID, evt);
            }

            foreach (XElement controllerElem in physRoomElement.Element(XName.Get("Controllers")).Elements("Controller"))
            {
                // Controllers are appended in document order, with no duplicate check on device
                // and port.
                _controllers.Add(new Controller((uint)controllerElem.Attribute(XName.Get("DeviceID")),
                    (Decimal)controllerElem.Attribute(XName.Get("XOffset")),
                    (Decimal)controllerElem.Attribute(XName.Get("YOffset")),
                    (uint)controllerElem.Attribute(XName.Get("DevicePortIndex"))));
            }
        }



        /// <summary>
        /// Builds the room from a CPhysicalRoom, the structure GetRmrObject produces. Unlike the
        /// XML path, this copies the secondary name, card and Dante fields of physical components.
        /// Dividers, however, get 0 for both dependent divider IDs, and room channels get an empty
        /// template name.
        /// </summary>
        public PhysicalRoom(CPhysicalRoom cPhysRoom, Kernel.GetRoomChannelNamesDelegate getRoomChannelNamesDelegate, ICommandConsumer commandConsumer) : this()
        {
            _name = cPhysRoom.Name;
            _ID = cPhysRoom.ID;
            _isSystemRoom = cPhysRoom.IsSystemRoom;
            _physRoomHeight = cPhysRoom.Height;
            _physRoomWidth = cPhysRoom.Width;
            _orderIndex = cPhysRoom.OrderIndex;
            _nextDividerID = cPhysRoom.NextDividerID;
            _nextPhysicalComponentID = cPhysRoom.NextPhysicalComponentID;
            _nextGatingGroupID = cPhysRoom.NextGatingGroupID;
            _nextIRoutableID = cPhysRoom.NextRoutableID;
            _nextScheduledEventID = cPhysRoom.NextScheduledEventID;
            _nextSubroomID = cPhysRoom.NextSubroomID;

            // Subrooms receive this room and the command consumer.
            foreach (CSubroom cSubroom in cPhysRoom.Subrooms)
            {
                Subroom r = new Subroom(cSubroom, this, commandConsumer);
                if (r != null)
                {
                    _subrooms.Add(r.SubroomID, r);
                }
            }
            foreach (CPhysicalComponent cPhysComp in cPhysRoom.PhysicalComponents)
            {
                PhysicalComponent comp = new PhysicalComponent(
                    cPhysComp.ID,
                    (PhysicalComponentType)cPhysComp.PhysicalComponentType,
                    cPhysComp.Name,
                    cPhysComp.SecondaryName,
                    cPhysComp.X,
                    cPhysComp.Y,
                    (DeviceInfo.ProductID)cPhysComp.DeviceType,
                    cPhysComp.DeviceDID,
                    cPhysComp.DeviceConnectorIndex,
                    cPhysComp.PLinkDeviceID,
                    cPhysComp.CardID,
                    cPhysComp.CardIndex,
                    cPhysComp.IsEnabled,
                    cPhysComp.DanteConnectorNumber,
                    cPhysComp.DanteIndex);

                if (comp != null)
                { 
                    _physicalComponents.Add(comp.ID, comp);
                }
            }
            foreach (CLogicalComponent cLogComp in cPhysRoom.LogicalComponents)
            {
                LogicalComponent comp = new LogicalComponent(cLogComp);
                if (comp != null)
                {
                    _logicalComponents.Add(comp.ID, comp);
                }
            }
            foreach (CDivider cDivider in cPhysRoom.Dividers)
            {
                Divider div = new Divider(
                    cDivider.ID,
                    cDivider.Name,
                    0,
                    0,
                    new Point((double)cDivider.Left, (double)cDivider.Top),
                    new Point((double)cDivider.Right, (double)cDivider.Bottom),
                    cDivider.GPIOPinID);
                if (div != null)
                {
                    _dividers.Add(div.ID, div);
                }
            }
            foreach (CComponentGroup cCompGroup in cPhysRoom.ComponentGroups)
            {
                ComponentGroup group = new ComponentGroup(cCompGroup);
                _componentGroups.Add(group.Name, group);
            }
            foreach (CRoomChannel cRoomChannel in cPhysRoom.RoomChannels)
            {
                RoomChannel channel = new RoomChannel(cRoomChannel.KernelChannelID, 
                    cRoomChannel.ID, 
                    (RoomChannelType)cRoomChannel.RoomChannelType, 
                    cRoomChannel.IsChannelOwner, 
                    getRoomChannelNamesDelegate,
                    string.Empty);
                _roomChannels.Add(channel.ID, channel);
            }
            foreach (CDeviceResource cDevRes in cPhysRoom.DeviceResources)
            {
                DeviceResource res = new DeviceResource(cDevRes);

                if (res != null)
                {
                    _deviceResources.Add(res.ID, res);
                }     
            }
            foreach (CGatingGroup cGatingGroup in cPhysRoom.GatingGroups)
            {
                GatingGroup g = new GatingGroup(cGatingGroup);
                _gatingGroups.Add(g.ID, g);
            }
            foreach (CTimedEvent cTimedEvent in cPhysRoom.TimedEvents)
            {
                ScheduledEvent sched = new ScheduledEvent(cTimedEvent);
                _scheduledEvents.Add(sched.ID, sched);
            }
            // Macros are appended to the container in array order.
            foreach (CMacro macro in cPhysRoom.Macros)
            {
                Macro room = new Macro(macro);
                if (room != null)
                {
                    _macros.Add(room);
                }
            }
            foreach (CController cPortDevice in cPhysRoom.Controllers)
            {
                _controllers.Add(new Controller(cPortDevice));
            }
        }
        #endregion
        #region DIVIDER / ROOM EVENT DEFINITIONS
        /// <summary>
        /// AddDivider raises this with the new divider's ID, after the divider and its subrooms are
        /// in place and resources have been reassigned.
        /// </summary>
        public delegate void DividerAddedDelegate(uint DividerID);

        public event DividerAddedDelegate DividerAdded;

        /// <summary>
        /// RemoveDivider raises this after the dependent subrooms and the divider are gone and
        /// components and resources have been moved into the merged subroom.
        /// </summary>
        public delegate void DividerRemovedDelegate(uint DividerID);

        public event DividerRemovedDelegate DividerRemoved;

        /// <summary>
        /// AddExistingPhysicalComponent raises this after the logical components are created.
        /// AllocateDanteChannels therefore raises it once per Dante channel.
        /// </summary>
        public delegate void PhysicalComponentAddedDelegate(PhysicalComponent physComponent);

        public event PhysicalComponentAddedDelegate PhysicalComponentAdded;

        /// <summary>
        /// DeletePhysicalComponent raises this after the removal, and also when the ID was not
        /// present.
        /// </summary>
        public delegate void PhysicalComponentRemovedDelegate(uint physComponentID);

        public event PhysicalComponentRemovedDelegate PhysicalComponentRemoved;

        /// <summary>
        /// Only MovePhysicalComponent raises this. MovePhysicalComponentWithinRoom and
        /// RemoveDivider change X and Y without it.
        /// </summary>
        public delegate void PhysicalComponentModifiedDelegate(uint physComponentID);

        public event PhysicalComponentModifiedDelegate PhysicalComponentModified;

        /// <summary>
        /// RenamePhysicalComponent raises this. The old name is empty when a secondary name was set
        /// or the component ID was not found.
        /// </summary>
        public delegate void PhysicalComponentRenamedDelegate(string oldName, string newName);

        public event PhysicalComponentRenamedDelegate PhysicalComponentRenamed;

        /// <summary>
        /// DeleteDevPoolResource raises this while the resource is still in the dictionary, so
        /// handlers can still resolve its ID.
        /// </summary>
        public delegate void DeviceResourceRemovedDelegate(uint deviceResourceID);

        public event DeviceResourceRemovedDelegate DeviceResourceRemoved;

        #endregion
        #region PROPERTY ACCESSORS


        /// <summary>
        /// This room's unique identifier.
        /// </summary>
        public uint ID { get { return _ID; } set { _ID = value; } }

        /// <summary>
        /// True if this is the System default room.
        /// </summary>
        public bool IsSystemRoom { get { return _isSystemRoom; } }

        /// <summary>
        /// This room's height in mm.
        /// </summary>
        public double Height { get { return _physRoomHeight; } set { _physRoomHeight = value; } }

        /// <summary>
        /// This room's width in mm.
        /// </summary>
        public double Width { get { return _physRoomWidth; } set { _physRoomWidth = value; } }

        /// <summary>
        /// This room's name.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                // Nothing happens when the name is unchanged, so no PropertyChanged is raised
                // then.
                if (_name != value)
                {
                    _name = value;

                    // Only the first base subroom found is renamed to match. Other subrooms whose
                    // names were built from the old room name keep the old prefix.
                    foreach (KeyValuePair<uint, Subroom> subroom in _subrooms)
                    {
                        if (subroom.Value.IsBaseSubroom)
                        {
                            subroom.Value.Name = value;
                            break;
                        }
                    }

                    RaisePropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// Setting OrderIndex raises no change notification, unlike Name.
        /// </summary>
        public int OrderIndex
        {
            get { return _orderIndex; }
            set { _orderIndex = value; }
        }

        /// <summary>
        /// The list of subrooms that are contained within this overall room.
        /// </summary>
        public Dictionary<uint, Subroom> Subrooms { get { return _subrooms; } }

        /// <summary>
        /// The list of component groups that are contained within this overall room.
        /// </summary>
        public Dictionary<string, ComponentGroup> ComponentGroups { get { return _componentGroups; } }
        
        /// <summary>
        /// The list of macros that are a part of the this overall room.
        /// </summary>
        public IEnumerable<Macro> Macros { get { return _macros; } }

        /// <summary>
        /// Builds a fresh dictionary on each call, keyed by subroom ID. Each value is a list
        /// snapshot of that subroom's audio configurations.
        /// </summary>
        IDictionary<uint, IEnumerable<AudioConfiguration>> IRoomResources.RoomAudioConfigurations
        {
            get
            {
                Dictionary<uint, IEnumerable<AudioConfiguration>> audioConfigs = new Dictionary<uint, IEnumerable<AudioConfiguration>>();
                foreach (KeyValuePair<uint, Subroom> subroom in Subrooms)
                {
                    audioConfigs.Add(subroom.Key, subroom.Value.AudioConfigs.Values.ToList());
                }
                return audioConfigs;
            }
        }

        /// <summary>
        /// Same shape as the audio configurations: a new dictionary of per-subroom preset snapshots
        /// on every call.
        /// </summary>
        IDictionary<uint, IEnumerable<Preset>> IRoomResources.RoomPresets
        {
            get
            {
                Dictionary<uint, IEnumerable<Preset>> presets = new Dictionary<uint, IEnumerable<Preset>>();
                foreach (KeyValuePair<uint, Subroom> subroom in Subrooms)
                {
                    presets.Add(subroom.Key, subroom.Value.Presets.Values.ToList());
                }
                return presets;
            }
        }
        #endregion PROPERTY ACCESSORS
        #region PUBLIC METHODS
        /// <summary>
        /// Retags every physical and logical component still marked with oldProductID to the
        /// device's new product ID, through UpdateDeviceInfo with -1. It then either allocates
        /// Dante input and output pairs from the given start indices, or removes Dante components
        /// from the onboard start index on. Removal passes false for the card-only flag, so onboard
        /// and card Dante components at or above that index go alike.
        /// </summary>
        public void AddRemoveDanteChannels(Device dev, DeviceInfo.ProductID oldProductID, bool addingDanteChannels, int startingOnBoardAddRemoveDanteChannelIndex, int addRemoveOnboardChannelCount, string onboardLineInDanteChannelBaseName, string onboardOutputDanteChannelBaseName, int startingCardAddRemoveDanteChannelIndex = 0, int addRemoveCardDanteChannelCount = 0, string cardDanteLineInChannelBaseName = "", string cardDanteOutputChannelBaseName = "", uint cardID = 0, ushort cardIndex = 0)
        {
            _physicalComponents.Where(pair => pair.Value.DeviceType == oldProductID).Select(pair => pair.Value).ToList().ForEach(x => x.UpdateDeviceInfo(dev.ProductID, -1));
            _logicalComponents.Where(pair => pair.Value.DeviceType == oldProductID).Select(pair => pair.Value).ToList().ForEach(x => x.UpdateDeviceInfo(dev.ProductID, -1));

            if (addingDanteChannels)
            {
                AllocateDanteChannels(addRemoveOnboardChannelCount, onboardLineInDanteChannelBaseName, onboardOutputDanteChannelBaseName, dev, startingOnBoardAddRemoveDanteChannelIndex);
                if (addRemoveCardDanteChannelCount > 0)
                {
                    AllocateDanteChannels(addRemoveOnboardChannelCount, cardDanteLineInChannelBaseName, cardDanteOutputChannelBaseName, dev, startingCardAddRemoveDanteChannelIndex, cardID);
                }
            }
            else
            {
                DeallocateDanteChannels(false, startingOnBoardAddRemoveDanteChannelIndex);
            }
        }

        /// <summary>
        /// Returns a list of subroom IDs.
        /// </summary>
        public List<uint> GetSubroomIDs()
        {
            // Returned in dictionary order, not sorted.
            return _subrooms.Keys.ToList();
        }

        /// <summary>
        /// Returns a list of subroom names, sorted left to right.
        /// </summary>
        public List<string> GetSubroomNameList()
        {
            // A lone subroom is returned directly. Otherwise names follow SortSubroomsLeftToRight:
            // base subroom first, then by left edge and right edge.
            List<string> subroomList = new List<string>();
            if (_subrooms.Count == 1)
            {
                subroomList.Add(_subrooms.First().Value.Name);
                return subroomList;
            }
            subroomList = SortSubroomsLeftToRight(_subrooms.Values.ToList()).Select(
                            subroom => subroom.Name).ToList();
            return subroomList;
        }

        /// <summary>
        /// Returns a list of atomic subroom names.
        /// </summary>
        public List<string> GetAtomicSubroomNameList()
        {
            return GetAtomicSubroomList().Select(subroom => subroom.Name).ToList();
        }

        /// <summary>
        /// Returns a list of subrooms, sorted left to right.
        /// </summary>
        public List<Subroom> GetAtomicSubroomList()
        {
            // A subroom is atomic when no divider's X, tested at Y 1.0, lies inside it. With no
            // dividers every subroom, the base one included, is atomic. A subroom whose edge sits
            // exactly on a divider counts according to ContainsPoint.
            List<Subroom> subrooms = new List<Subroom>();

            bool isCombinationSubroom = false;
            foreach (var subroomKVP in _subrooms)
            {
                foreach (var dividerKVP in _dividers)
                {
                    if (subroomKVP.Value.ContainsPoint(dividerKVP.Value.TopLeft.X, 1.0))
                    {
                        isCombinationSubroom = true;
                        break;
                    }
                }

                if (!isCombinationSubroom)
                {
                    subrooms.Add(subroomKVP.Value);
                }

                // The flag must be reset for each subroom, or one combination subroom would hide
                // all later ones.
                isCombinationSubroom = false;
            }

            return SortSubroomsLeftToRight(subrooms);
        }

        /// <summary>
        /// Returns a list of subrooms, sorted left to right.
        /// </summary>
        public List<Subroom> GetCombinationSubroomList(bool includeBaseSubroom = true)
        {
            // Complement of GetAtomicSubroomList, using the same divider probe. The base subroom,
            // which spans every divider, is dropped when includeBaseSubroom is false.
            List<Subroom> subrooms = new List<Subroom>();

            bool isCombinationSubroom = false;
            foreach (var subroomKVP in _subrooms)
            {
                foreach (var dividerKVP in _dividers)
                {
                    if (subroomKVP.Value.ContainsPoint(dividerKVP.Value.TopLeft.X, 1.0))
                    {
                        isCombinationSubroom = true;
                        break;
                    }
                }

                if (isCombinationSubroom)
                {
                    // Amounts to: keep the subroom unless it is the base subroom and the caller
                    // excluded it.
                    if ((subroomKVP.Value.IsBaseSubroom && includeBaseSubroom) || !subroomKVP.Value.IsBaseSubroom)
                    {
                        subrooms.Add(subroomKVP.Value);
                    }
                }

                isCombinationSubroom = false;
            }

            return SortSubroomsLeftToRight(subrooms);
        }


        /// <summary>
        /// Returns the base subroom for this room.
        /// </summary>
        public Subroom GetBaseSubroom()
        {
            // Returns null when no subroom is flagged as base. If several are flagged, the first
            // in dictionary order wins.
            return _subrooms
                .Where(pair => pair.Value.IsBaseSubroom)
                .Select(pair => pair.Value).FirstOrDefault();
        }

        /// <summary>
        /// Returns the subroom object with the provided name.
        /// </summary>
        public Subroom GetSubroom(string roomName)
        {
            // Exact, case-sensitive name match. The first match in dictionary order is returned,
            // or null.
            foreach (var pairSub in _subrooms)
            {
                if (pairSub.Value.Name == roomName)
                    return pairSub.Value;
            }
            return null;
        }

        /// <summary>
        /// Returns the subroom object with the provided ID.
        /// </summary>
        public Subroom GetSubroom(uint subroomID)
        {
            // Returns null for unknown IDs, where a dictionary indexer would throw.
            Subroom room = null;
      
            if (_subrooms.ContainsKey(subroomID))
            {
                _subrooms.TryGetValue(subroomID, out room);
                if (room != null)
                {
                    return room;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a boolean list, corresponding to the list of atomic subrooms, indicating which of them
        /// are contained within the provided (assumed) combination subroom.
        /// </summary>
        /// <param name="subroomID">The subroom ID of the subroom to evaluate.</param>
        public List<bool> GetAtomicSubroomInclusionList(uint subroomID)
        {
            // For each atomic subroom, left to right, the point one unit inside its top-left
            // corner is tested against the given subroom. Example: atomics 0-50, 50-100 and
            // 100-300 with subroomID naming 50-300 test (1,1), (51,1) and (101,1) and give false,
            // true, true. The indexer throws for an unknown subroomID.
            List<Subroom> subs = GetAtomicSubroomList();
            List<bool> inclusionList = new List<bool>(subs.Count);
            
            foreach (Subroom sub in subs)
            {
                inclusionList.Add(_subrooms[subroomID].ContainsPoint((sub.TopLeft.X + 1), (sub.TopLeft.Y + 1)));
            }

            return inclusionList;
        }

        public int GetNumChannels(PhysicalComponentType physCompType)
        {
            // Counts physical components of the given type across the whole room, not per subroom.
            return _physicalComponents.Count(p => p.Value.PhysicalComponentType == physCompType);
        }

        public List<uint> GetPhysicalComponentIDs()
        {
            return _physicalComponents.Keys.ToList();
        }

        /// <summary>
        /// Get a list of all the physical component / device resouce / room channel
        /// / gating group names associated with this room Physical Room.
        /// </summary>
        public List<string> GetAllComponentNames()
        {
            // Concatenates physical component, device resource, room channel and gating group
            // names in that order, keeping duplicates. Logical component, group and pin names are
            // not included.
            List<string> allNames = new List<string>();

            foreach (var physComp in _physicalComponents)
            {
                allNames.Add(physComp.Value.Name);
            }

            foreach (var devRes in _deviceResources)
            {
                allNames.Add(devRes.Value.Name);
            }

            foreach (var roomChan in _roomChannels)
            {
                allNames.Add(roomChan.Value.Name);
            }

            foreach (var gatingGroup in _gatingGroups)
            {
                allNames.Add(gatingGroup.Value.Name);
            }

            return allNames;
        }

        /// <summary>
        /// Get a list of all non-dante physical component names associated with this room Physical Room.
        /// </summary>
        public List<string> GetAllNonDantePhysicalComponentNames()
        {
            // Filters out the Dante line input and Dante output types only.
            return _physicalComponents
                .Where(pair => pair.Value.PhysicalComponentType != PhysicalComponentType.DanteOutput &&
                    pair.Value.PhysicalComponentType != PhysicalComponentType.DanteLineInput)
                .Select(pair => pair.Value.Name).ToList();
         }

        public List<PhysicalComponent> GetAllPhysicalComponents()
        {
            return _physicalComponents.Values.ToList();
        }

        /// <summary>
        /// Get a physical component based on its ID
        /// </summary>
        /// <param name="physCompID">Physical component ID that uniquely identifies a piece of auidio hardware in this room.</param>
        /// <returns>A PhysicalComponent object.</returns>
        public PhysicalComponent GetPhysicalComponent(uint physCompID)
        {
            PhysicalComponent physComp;
            // Returns null for unknown IDs.
            if (_physicalComponents.TryGetValue(physCompID ,out physComp))
            {
                return physComp;
            }
            return null;
        }

        internal void AddPLinkDevice(PlinkDeviceInfo.PlinkDeviceType pLinkDevType, uint pLinkDeviceID, string name, double pctFromLeft, double pctFromTop)
        {
        }

        /// <summary>
        /// Every physical component under the parent device is renamed to the same name.
        /// RenamePhysicalComponent runs its duplicate-name check on each call, and the results are
        /// not checked here.
        /// </summary>
        public void RenamePLinkDevice(uint pLinkDevID, string deviceName)
        {
            List<PhysicalComponent> physComponentsByPLinkDevID = _physicalComponents
                .Where(physComponent => physComponent.Value.pLinkDevID == pLinkDevID)
                .Select(physComponent => physComponent.Value).ToList();

            if (physComponentsByPLinkDevID != null && physComponentsByPLinkDevID.Count > 0)
            {
                foreach (PhysicalComponent vsComp in physComponentsByPLinkDevID)
                {
                    RenamePhysicalComponent(vsComp.ID, deviceName);
                }
            }
        }

        /// <summary>
        /// Adds a physical component to the room.
        /// </summary>
        /// <param name="physCompType">Type of physical component to add.</param>
        /// <param name="physCompName">Name of the physical component.</param>
        /// <param name="pLinkDevID">Parent device for this physical component.</param>
        /// <param name="DID">DID of the device directly assigned to assigned port.</param>
        internal uint AddPhysicalComponent(PhysicalComponentType physCompType, string physCompName, string baseName, decimal xOffset, decimal yOffset, DeviceInfo.ProductID devType, int DID, int connectorIndex, IxteLix.CChannel channelPropTemplate1, IxteLix.CChannel channelPropTemplate2, bool isEnabled, uint pLinkDevID = 0, int danteConnectorNum = 0, int danteIndex = 0, uint cardID = 0, UInt16 cardIndex = 0)
        {
            // Takes the next physical component ID and builds a name when none is given, then
            // stores the component through AddExistingPhysicalComponent. That step also creates
            // its logical components and raises PhysicalComponentAdded. The returned ID is the new
            // component's.
            List<string> existingLogicalComponentNames = null;
            // Add component name supplied where name is not empty
            string assignedCompName = physCompName;

            // The ID is consumed before anything else, so the counter advances even if the later
            // Add throws.
            uint physicalComponentID = _nextPhysicalComponentID++;
            // Generated names are checked for uniqueness against logical component names, not
            // physical ones.
            existingLogicalComponentNames = _logicalComponents
                .Select(pair => pair.Value.Name)
                .ToList();

            if (String.IsNullOrEmpty(physCompName))
            {
                if (String.IsNullOrEmpty(baseName))
                {
                    // Types without a case here, such as Speaker, OutputGR or the Dante types,
                    // keep an empty baseName, which produces names like _002.
                    switch (physCompType)
                    {
                        case PhysicalComponentType.Microphone:
                            {
                                baseName = Resources.PhysRoomDefaultMicNameStr;
                                break;
                            }
                        case PhysicalComponentType.BasicMicrophone:
                            {
                                baseName = Resources.PhysRoomDefaultBasicMicNameStr;
                                break;
                            }
                        case PhysicalComponentType.LineInput:
                            {
                                baseName = Resources.PhysRoomDefaultLineNameStr;
                                break;
                            }
                        case PhysicalComponentType.Output:
                            {
                                baseName = Resources.PhysRoomDefaultOutputNameStr;
                                break;
                            }
                        // Headphones take the same default base name as outputs.
                        case PhysicalComponentType.Headphone:
                            {
                                baseName = Resources.PhysRoomDefaultOutputNameStr;
                                break;
                            }
                        case PhysicalComponentType.Telco:
                            {
                                baseName = Resources.PhysRoomDefaultTelcoNameStr;
                                break;
                            }
                    }
                }
                // Counter 1 means the first candidate is suffix 002. Example: with Mic_002 taken,
                // the component is named Mic_003.
                assignedCompName = GetNextAvailableName(baseName, 1, existingLogicalComponentNames);
            }

            PhysicalComponent physicalComponent = new PhysicalComponent(
                physicalComponentID,
                physCompType,
                assignedCompName,
                String.Empty,
                xOffset,
                yOffset, devType,
                DID,
                connectorIndex,
                pLinkDevID,
                cardID,
                cardIndex,
                isEnabled,
                danteConnectorNum,
                danteIndex);

            // No subroom list is passed; subroom membership follows from the component's X and Y.
            AddExistingPhysicalComponent(physicalComponent, null);

            return physicalComponentID;
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate component ID before any logical component is made.
        /// The roomIDs argument is not read.
        /// </summary>
        public void AddExistingPhysicalComponent(PhysicalComponent audioComponent, List<uint> roomIDs)
        {
            _physicalComponents.Add(audioComponent.ID, audioComponent);

            AddLogicalComponent(audioComponent);

            if (PhysicalComponentAdded != null)
            {
                PhysicalComponentAdded(audioComponent);
            }
        }

        /// <summary>
        /// Unknown IDs are ignored. Moving changes which subrooms ContainsPoint reports for the
        /// component, but property objects inside subrooms are not touched here.
        /// </summary>
        public void MovePhysicalComponent(uint physComponentID, Point dropLocation)
        {
            PhysicalComponent physComp;
            _physicalComponents.TryGetValue(physComponentID, out physComp);

            if (physComp != null)
            {
                physComp.X = (Decimal)dropLocation.X;
                physComp.Y = (Decimal)dropLocation.Y;

                if (PhysicalComponentModified != null)
                {
                    PhysicalComponentModified(physComponentID);
                }
            }
        }

        /// <summary>
        /// An empty name returns true without any change. It returns false only when another
        /// physical component already has the name, and that check also applies when setting a
        /// secondary name. Linked logical components are renamed and each subroom updates its
        /// property objects. The event fires even if the physical ID is unknown.
        /// </summary>
        public bool RenamePhysicalComponent(uint physComponentID, String name, bool isSecondaryName = false)
        {
            String oldName = String.Empty;
            // Assume question of whether to allow name reuse was handled
            // by the caller... frequently, the caller does not want to prompt
            // the user with questions to acquire input parameters
            if (name == string.Empty)
                return true;

            // The duplicate check and the physical rename are skipped for an unknown ID, but
            // logical components pointing at that ID are still renamed below.
            if (_physicalComponents.ContainsKey(physComponentID))
            {
                PhysicalComponent pc = _physicalComponents
                    .Where(pair => pair.Value.Name == name && pair.Value.ID != physComponentID)
                    .Select(pair => pair.Value)
                    .FirstOrDefault();

                // The name is compared only against primary names of other physical components,
                // case-sensitively.
                if (pc != null)
                    return false;   // physical component with same name already exists

                if (isSecondaryName)
                {
                    _physicalComponents[physComponentID].SecondaryName = name;
                }
                else
                {
                    oldName = _physicalComponents[physComponentID].Name;
                    _physicalComponents[physComponentID].Name = name;
                }
            }

            // Every logical component made from this physical one is updated; a Telco component
            // has two.
            List<LogicalComponent> logComps = _logicalComponents
                .Where(pair => pair.Value.PhysicalComponentID == physComponentID)
                .Select(pair => pair.Value).ToList();

            if (logComps != null && logComps.Count > 0)
            {
                foreach (LogicalComponent logComp in logComps)
                {
                    if (isSecondaryName)
                    {
                        logComp.SecondaryName = name;
                    }
                    else
                    {
                        logComp.Name = name;

                        // Only primary names are pushed into the subrooms' property objects;
                        // secondary names are not.
                        foreach (var room in _subrooms)
                        {
                            room.Value.UpdatePropertyObjectName(logComp);
                        }
                    }
                }
            }

            // oldName stays empty for a secondary rename or an unknown ID.
            if (PhysicalComponentRenamed != null)
            {
                PhysicalComponentRenamed(oldName, name);
            }
            return true;
        }

        /// <summary>
        /// Unlike RenamePhysicalComponent, this makes no duplicate check, raises no event and does
        /// not update subrooms. It always returns true.
        /// </summary>
        public bool AssignPhysicalComponentSecondaryName(uint physComponentID, String secondaryName)
        {
            // Assume question of whether to allow name reuse was handled
            // by the caller... frequently, the caller does not want to prompt
            // the user with questions to acquire input parameters
            if (secondaryName == String.Empty)
                return true;

            if (_physicalComponents.ContainsKey(physComponentID))
            {
                _physicalComponents[physComponentID].SecondaryName = secondaryName;
            }

            List<LogicalComponent> logComps = _logicalComponents
                .Where(pair => pair.Value.PhysicalComponentID == physComponentID)
                .Select(pair => pair.Value).ToList();

            if (logComps != null && logComps.Count > 0)
            {
                foreach (LogicalComponent logComp in logComps)
                {
                    logComp.SecondaryName = secondaryName;                    
                }
            }

            return true;
        }

        /// <summary>
        /// Looks through our list of RoomAudioComponents and finds the lowest y coordinate for all RoomAudioComponent objects.
        /// </summary>
        /// <returns>The yOffset of the lowest RoomAudioComponent. RoomAudioComponent in mm</returns>
        public Decimal GetLowestPhysicalComponentCoordinate()
        {
            // Returns zero for an empty room. Otherwise it returns the largest Y of any physical
            // component.
            if (_physicalComponents.Count == 0)
                return Decimal.Zero;

            else
            {
                return _physicalComponents.Max(physComp => physComp.Value.Y);
            }
        }

        /// <summary>
        /// Returns all physical components in the associated room with an X, Y offset indicating the physical component exists within the subroom's boundaries.
        /// </summary>
        public List<PhysicalComponent> GetPhysicalComponentsForSubroom(uint subroomID)
        {
            // A system room returns every component, whatever the subroom ID. An unknown subroom
            // ID gives an empty list.
            if (_isSystemRoom)
                return GetAllPhysicalComponents();

            List<PhysicalComponent> physicalComponents = new List<PhysicalComponent>();
            Subroom subroom = null;

            if (_subrooms.TryGetValue(subroomID, out subroom))
            {
                foreach (var pair in _physicalComponents)
                {
                    if (subroom.ContainsPoint((double)pair.Value.X, (double)pair.Value.Y))
                    {
                        physicalComponents.Add(pair.Value);
                    }
                }
            }
            return physicalComponents;
        }

        /// <summary>
        /// GetSubroom returns null for an unknown name, and reading SubroomID from it then throws
        /// NullReferenceException.
        /// </summary>
        public void MovePhysicalComponentWithinRoom(uint physComponentID, String newSubroomName)
        {
            MovePhysicalComponentWithinRoom(physComponentID, GetSubroom(newSubroomName).SubroomID);
        }

        /// <summary>
        /// Sets the member variables used to position RoomAudioComponent object relative the the room. Indirectly determines what room result from division in room object.
        /// </summary>
        /// <param name="physComponentID">ID of the RoomAudioComponent to be moved.</param>
        /// <param name="newSubroomID">ID of the new subroom to be associated with the RoomAudioComponent</param>
        public void MovePhysicalComponentWithinRoom(uint physComponentID, uint newSubroomID)
        {
            // Places the component one unit inside the subroom's top-left corner so ContainsPoint
            // reports it there. Both indexers throw KeyNotFoundException for unknown IDs, and no
            // event is raised.
            _physicalComponents[physComponentID].X = (Decimal)_subrooms[newSubroomID].TopLeft.X + 1;
            _physicalComponents[physComponentID].Y = (Decimal)_subrooms[newSubroomID].TopLeft.Y + 1;
        }

        /// <summary>
        /// The default 0xFFFF means no type filter. Otherwise a component matches when its type
        /// shares any bit with logType.
        /// </summary>
        public IEnumerable<LogicalComponent> GetLogicalComponents(LogicalComponentType logType = (LogicalComponentType)0xFFFF)
        {
            if (logType != (LogicalComponentType)0xFFFF)
            {
                return _logicalComponents
                    .Where(pair => (pair.Value.LogicalComponentType & logType) != 0)
                    .Select(pair => pair.Value).ToList();
            }
            return _logicalComponents.Values.ToList();
        }

        /// <summary>
        /// Unlike GetLogicalComponents, this matches types by equality and sorts by name. In a
        /// system room it falls back to GetLogicalComponents, which matches by shared bits and does
        /// not sort. An unknown subroom ID gives an empty list.
        /// </summary>
        public IEnumerable<LogicalComponent> GetLogicalComponentsForSubroom(uint subroomID, LogicalComponentType logType = (LogicalComponentType)0xFFFF)
        {
            if (_isSystemRoom)
                return GetLogicalComponents(logType);

            List<LogicalComponent> logicalComponents = new List<LogicalComponent>();
            Subroom subroom = null;

            if (_subrooms.TryGetValue(subroomID, out subroom))
            {
                List<uint> includedSubroomIDs = new List<uint>();
                // Despite the list's name, it collects IDs of physical components whose X and Y
                // lie inside the subroom.
                foreach (var pair in _physicalComponents)
                {
                    if (subroom.ContainsPoint((double)pair.Value.X, (double)pair.Value.Y))
                    {
                        includedSubroomIDs.Add(pair.Value.ID);
                    }
                }

                foreach (var lcPair in _logicalComponents)
                {
                    if (includedSubroomIDs.Contains(lcPair.Value.PhysicalComponentID))
                    {
                        if (logType == (LogicalComponentType)0xFFFF || logType == lcPair.Value.LogicalComponentType)
                        {
                            logicalComponents.Add(lcPair.Value);
                        }
                    }
                }
            }
            // Sorted by string.CompareTo, a culture-sensitive comparison, through
            // SortLogicalComponentsByName.
            logicalComponents.Sort(SortLogicalComponentsByName);

            return logicalComponents;
        }

        private static int SortLogicalComponentsByName(LogicalComponent x, LogicalComponent y)
        {
            return x.Name.CompareTo(y.Name);
        }

        /// <summary>
        /// Returns null for unknown IDs.
        /// </summary>
        public LogicalComponent GetLogicalComponent(uint logicialComponentID)
        {
            if (_logicalComponents.ContainsKey(logicialComponentID))
            {
                return _logicalComponents[logicialComponentID];
            }
            return null;
        }

        /// <summary>
        /// SingleOrDefault throws InvalidOperationException when more than one logical component
        /// has the name. AddLogicalComponent gives both Telco entries the same name.
        /// </summary>
        public LogicalComponent GetLogicalComponent(string logicalComponentName)
        {
            return _logicalComponents
                .Where(pair => pair.Value.Name == logicalComponentName)
                .Select(pair => pair.Value).SingleOrDefault();
        }

        /// <summary>
        /// Only the first match in dictionary order is returned, so for a Telco component it
        /// returns one of its two entries.
        /// </summary>
        public LogicalComponent GetLogicalComponentByPhysCompID(uint physCompID)
        {
            return _logicalComponents
                .Where(pair => pair.Value.PhysicalComponentID == physCompID)
                .Select(pair => pair.Value).FirstOrDefault();
        }


        /// <summary>
        /// The query is lazy. It reads the dictionary when enumerated, and changing
        /// _logicalComponents during that enumeration throws.
        /// </summary>
        public IEnumerable<LogicalComponent> GetLogicalComponentsByPhysicalAddress(uint did, DeviceInfo.ProductID deviceType, uint connectorIndex, LogicalComponentType connectorType)
        {
            return _logicalComponents
                .Where(pair => pair.Value.DeviceDID == did
                            && pair.Value.DeviceType == deviceType
                            && pair.Value.DeviceConnectorIndex == connectorIndex
                            && pair.Value.LogicalComponentType == connectorType)
                .Select(pair => pair.Value);
        }

        public int GetNumDividers()
        {
            return _dividers.Count;
        }

        /// <summary>
        /// Returns null for unknown IDs.
        /// </summary>
        public Divider GetDivider(uint divID)
        {
            Divider divider = null;
            if (_dividers.ContainsKey(divID))
            {
                _dividers.TryGetValue(divID, out divider);
            }
            return divider;
        }

        /// <summary>
        /// First exact, case-sensitive name match in dictionary order, or null.
        /// </summary>
        public Divider GetDivider(string dividerName)
        {
            return _dividers
                .Where(pair => pair.Value.Name == dividerName)
                .Select(pair => pair.Value)
                .FirstOrDefault();
        }

        /// <summary>
        /// Returns the IDs of the dividers that are contained in this physicalroom.
        /// </summary>
        public List<uint> GetDividerIDs()
        {
            return _dividers.Keys.ToList();
        }

        /// <summary>
        /// Used by the kernel to add a divider (modifying this phys room object). Convert division in subroom object.
        /// </summary>
        /// <param name="divType">Divider type being added to this room.</param>
        /// <param name="depDivTLID">This is the Top Left dependent divider.</param>
        /// <param name="depDivBRID">This is the Bottom right dependent dividers.</param>
        /// <param name="topLeft">The top left point coordinates for this divider.</param>
        /// <param name="bottomRight">The bottom right point coordinates of this divider.</param>
        /// <param name="gpioPinID">The GPIO Pint controlling this divider.</param>
        // NOTE: Assuming vertical dividers at the moment. Should deprecate horizontal dividers until they're actually implement via the kernel, since the Kernel will send us
        // horizontal divider information in this method which the admin apps may not want.
        public void AddDivider(DividerType divType, uint depDivTLID, uint depDivBRID, Point topLeft, Point bottomRight, uint gpioPinID)
        {
            // The topLeft argument is replaced. The new divider goes 50 units right of the
            // rightmost existing one, or at X 50 when there are none. Example: dividers at 50 and
            // 100 put the new one at 150. Its bottom point is forced to the same X and the room
            // height.
            double offset;

            if (_dividers.Count == 0)
            {
                topLeft = new Point(50, 0);
            }
            else
            {
                // Remember that the topLeft point starts at 0
                double currentMax = _dividers.Max(pair => pair.Value.TopLeft.X);
                topLeft = new Point(currentMax + 50, 0.0);
            }

            // offset is the new divider's X. AddSubroomsForVerticalDivider uses it as the shared
            // edge of the subrooms on either side.
            offset = topLeft.X;
            bottomRight.X = topLeft.X;
            bottomRight.Y = _physRoomHeight;

            // The atomic subroom about to be split is found before any new subroom exists, by
            // probing the divider's X two units below its top.
            List<string> currentSubroomNames = GetAtomicSubroomNameList();
            Subroom splittingSubroom = null;
            foreach (string subroomName in currentSubroomNames)
            {
                if (GetSubroom(subroomName).ContainsPoint(topLeft.X, (topLeft.Y + 2)))
                {
                    splittingSubroom = GetSubroom(subroomName);
                    break;
                }
            }

            List<DeviceResource> faders = null;
            List<DeviceResource> submixes = null;
            List<GatingGroup> gatingGroups = null;
            // Faders, submixes and gating groups tied to the split subroom are collected now. They
            // are reassigned once the new halves exist.
            if (splittingSubroom != null)
            {
                faders = _deviceResources
                .Where(pair => pair.Value.SubroomID == splittingSubroom.SubroomID && pair.Value.DevResType == DeviceResourceType.Fader)
                .Select(pair => pair.Value)
                .ToList();

                submixes = _deviceResources.Where(pair => pair.Value.SubroomID == splittingSubroom.SubroomID && pair.Value.DevResType == DeviceResourceType.Submix).Select(pair => pair.Value).ToList();

                gatingGroups = _gatingGroups.Where(pair => pair.Value.SubroomID == splittingSubroom.SubroomID).Select(pair => pair.Value).ToList();
            }

            // The new subrooms are built before the divider is stored in _dividers, so the divider
            // queries inside AddSubroomsForVerticalDivider see only the existing dividers.
            uint newDividerID = _nextDividerID++;
            AddSubroomsForVerticalDivider(offset, null, null, topLeft, bottomRight, newDividerID);

            // Names are compared case-insensitively.
            List<string> existingDividerNames = _dividers.Select(pair => pair.Value.Name).ToList();

            List<string> lowerCaseDividerNames = new List<string>();
            foreach (string roomName in existingDividerNames)
                lowerCaseDividerNames.Add(roomName.ToLower());

            // The first candidate number is newDividerID + 1. Example: new ID 3 tries number 4,
            // then 5 if a divider already has number 4.
            uint newCounter = newDividerID;
            if (existingDividerNames != null)
            {
                do
                {
                    newCounter++;
                } while (lowerCaseDividerNames.Contains((Common.Properties.Resources.Divider + " " + newCounter).ToLower()));
            }

            // Once the divider is stored, the old split subroom contains its X, so
            // GetAtomicSubroomList stops treating it as atomic. The old subroom itself is kept.
            _dividers.Add(newDividerID, new Divider(newDividerID, Common.Properties.Resources.Divider + " " + newCounter.ToString(CultureInfo.InvariantCulture), depDivTLID, depDivBRID, topLeft, bottomRight, gpioPinID));

            // Reassignment happens only when the split subroom had resources.
            if ((faders != null && faders.Count > 0) || (submixes != null && submixes.Count > 0) || (gatingGroups != null && gatingGroups.Count > 0))
            {
                // Process any splitting issues
                // Fader and submix original subroom
                currentSubroomNames = GetAtomicSubroomNameList();
                // Atomic names are re-read after the divider is stored, so the split subroom no
                // longer appears. The probe two units left of the divider finds the new left half.
                Subroom leftSubRoom = null;
                foreach (string roomName in currentSubroomNames)
                {
                    if (GetSubroom(roomName).ContainsPoint(topLeft.X - 2, topLeft.Y + 2))
                    {
                        leftSubRoom = GetSubroom(roomName);
                        break;
                    }
                }

                Subroom rightSubroom = null;
                foreach (string roomName in currentSubroomNames)
                {
                    if (GetSubroom(roomName).ContainsPoint(topLeft.X + 2, topLeft.Y + 2))
                    {
                        rightSubroom = GetSubroom(roomName);
                        break;
                    }
                }

                // Every collected fader, submix and gating group goes to the left half.
                foreach (var dr in faders)
                {
                    dr.SubroomID = leftSubRoom.SubroomID;
                }
                foreach (var dr in submixes)
                {
                    dr.SubroomID = leftSubRoom.SubroomID;
                }
                foreach (var dr in gatingGroups)
                {
                    dr.SubroomID = leftSubRoom.SubroomID;
                }
            }

            // Raised last, after subrooms, divider and resources are all updated.
            if (DividerAdded != null)
            {
                DividerAdded(newDividerID);
            }
        }

        /// <summary>
        /// Remove a divider from the room via its ID.
        /// </summary>
        /// <param name="ID">This is the ID of divider to use to look against our list of dividers.</param>
        public void RemoveDivider(uint ID)
        {
            // Unknown IDs are ignored. Otherwise the atomic subrooms on both sides are found, the
            // subrooms with a wall on the divider line are removed, and the divider is deleted.
            // Resources and right-side components then move into the merged subroom found at the
            // same spot.
            Divider div;
            if (_dividers.TryGetValue(ID, out div))
            {
                // Only this divider is removed. Dividers that depend on it are not gathered here.
                List<Divider> dividersToRemove = new List<Divider>();

                dividersToRemove.Add(div);

                uint removedDividerId = div.ID;

                // Determine subrooms that will become atomic post-subroom deletion
                List<string> currentSubroomNames = GetAtomicSubroomNameList();
                Subroom subroomRight = null;
                Subroom subroomLeft = null;
                // The side subrooms are found before anything is deleted, by probing two units
                // left and right of the divider's X, two units below its top.
                foreach (string roomName in currentSubroomNames)
                {
                    if (GetSubroom(roomName).ContainsPoint(div.TopLeft.X - 2, div.TopLeft.Y + 2))
                    {
                        subroomLeft = GetSubroom(roomName);
                        break;
                    }
                }
                foreach (string roomName in currentSubroomNames)
                {
                    if (GetSubroom(roomName).ContainsPoint(div.TopLeft.X + 2, div.TopLeft.Y + 2))
                    {
                        subroomRight = GetSubroom(roomName);
                        break;
                    }
                }

                // Determine Physical Components in the right subroom
                List<PhysicalComponent> physicalComponentsInSubroom = GetPhysicalComponentsForSubroom(subroomRight.SubroomID);

                // Determine Faders/Submixes in the left or right subroom
                List<DeviceResource> devfdrs = _deviceResources.Where(
                    pair => pair.Value.SubroomID == subroomLeft.SubroomID ||
                        pair.Value.SubroomID == subroomRight.SubroomID)
                    .Select(pair => pair.Value)
                    .ToList();

                // Every device resource, whatever its type, and every gating group tied to either
                // side is captured before the side subrooms are deleted, so they can be reassigned
                // afterwards.
                List<GatingGroup> gatingGroups = _gatingGroups.Where(
                    pair => pair.Value.SubroomID == subroomLeft.SubroomID ||
                        pair.Value.SubroomID == subroomRight.SubroomID)
                    .Select(pair => pair.Value)
                    .ToList();

                // Subrooms are selected by HasWallOnLine against the divider's own line, and
                // removed before the divider so the atomic list can be rebuilt without it.
                List<uint> dependentSubrooms = GetDependentSubrooms(dividersToRemove);

                foreach (uint removeSubroomID in dependentSubrooms)
                {
                    RemoveSubroom(removeSubroomID);
                }

                // Once the divider is gone, a subroom that spanned it no longer contains any
                // divider X, so it counts as atomic again.
                foreach (Divider divider in dividersToRemove)
                {
                    _dividers.Remove(divider.ID);
                }

                // The probe right of the old divider line now lands in the merged subroom. That
                // subroom receives the captured resources and components.
                currentSubroomNames = GetAtomicSubroomNameList();
                Subroom subroomToSaveFadrSubmix = null;
                foreach (string roomName in currentSubroomNames)
                {
                    if (GetSubroom(roomName).ContainsPoint(div.TopLeft.X + 2, div.TopLeft.Y + 2))
                    {
                        subroomToSaveFadrSubmix = GetSubroom(roomName);
                        break;
                    }
                }
                // Resources keep their old SubroomID if no merged subroom is found.
                if (subroomToSaveFadrSubmix != null && devfdrs.Count > 0)
                {
                    foreach (var dr in devfdrs)
                    {
                        dr.SubroomID = subroomToSaveFadrSubmix.SubroomID;
                    }
                }
                if (subroomToSaveFadrSubmix != null && gatingGroups.Count > 0)
                {
                    foreach (var dr in gatingGroups)
                    {
                        dr.SubroomID = subroomToSaveFadrSubmix.SubroomID;
                    }
                }
                // Move the actual components if required
                if (physicalComponentsInSubroom != null && physicalComponentsInSubroom.Count > 0)
                {
                    // Components from the right side are moved one unit inside the merged
                    // subroom's top-left corner. Left-side components keep their positions, which
                    // still lie inside it.
                    foreach (PhysicalComponent comp in physicalComponentsInSubroom)
                    {

                        comp.X = (Decimal)subroomToSaveFadrSubmix.TopLeft.X + 1;
                        comp.Y = (Decimal)subroomToSaveFadrSubmix.TopLeft.Y + 1;
                    }
                }


                // The divider's ID was saved before removal so handlers receive it.
                if (DividerRemoved != null)
                {
                    DividerRemoved(removedDividerId);
                }
            }
        }

        /// <summary>
        /// Used to move one side of a vertical divider, by selecting the divider and dragging the divider
        /// left or right. Convert division in subroom object.
        /// </summary>
        /// <param name="ID">Divider ID</param>
        /// <param name="newTopLeft">New location point to move this divider to.</param>
        /// <param name="newBottomRight">NEW location point to move this divider to.</param>
        public void MoveDivider(uint ID, Point newTopLeft, Point newBottomRight)
        {
        }

        /// <summary>
        /// Returns a list of integers representing the offset from the 0 line (i.e. the x offset from the left edge of the 0 end border).
        /// </summary>
        /// <returns>
        /// A list a percentage values (0-100) representing the lines between atomic subroom boundaries.
        /// </returns>
        public List<int> GetDividerOffsetList()
        {
            // Each divider's X is given as a whole percentage of the room width, truncated by the
            // int cast. Example: X 150 in a 400-wide room gives 37. The list is in dictionary
            // order, not left to right.
            List<int> dividerOffsetList = new List<int>();
            foreach (var dPair in _dividers)
            {
                dividerOffsetList.Add((int)((dPair.Value.TopLeft.X / _physRoomWidth) * 100));
            }
            return dividerOffsetList;
        }

        /// <summary>
        /// Get a list of all dividers in the applicable physical room sorted by divider offset.
        /// </summary>
        public List<Divider> GetAllDividersLeftToRight()
        {
            // Sorted by the X of each divider's top-left point.
            return _dividers
                .OrderBy(pair => pair.Value.TopLeft.X)
                .Select(pair => pair.Value).ToList();
        }

        /// <summary>
        /// Get a list component group names associated with this physical room object.
        /// </summary>
        /// <returns>A list of string containing name of all component groups.</returns>
        public List<string> GetComponentGroupNames()
        {
            // Group names are the dictionary keys, so this lists all groups, including empty ones.
            return _componentGroups.Keys.ToList();
        }

        /// <summary>
        /// Add a new component group object to this physical room object.
        /// </summary>
        /// <param name="compGroupName"> This name will be used as the new component group name.</param>
        /// <param name="type">Logical component type of this group object.</param>
        public void AddComponentGroup(string compGroupName, LogicalComponentType type)
        {
            // The group ID comes from the shared routable counter. Dictionary.Add throws
            // ArgumentException if the name is taken, after the counter has already advanced.
            uint logicalComponentGroupID = _nextIRoutableID++;
            _componentGroups.Add(compGroupName, new ComponentGroup(compGroupName, type, logicalComponentGroupID));
            RaisePropertyChanged("ComponentGroups");
        }

        public void AddComponentGroup(string compGroupName, LogicalComponentType type, List<uint> physComponentIDs)
        {
            RaisePropertyChanged("ComponentGroups");
        }

        /// <summary>
        /// Create a copied and duplicat component group from the one specified.
        /// </summary>
        /// <param name="sourceGroupName">This is the componenet group name to copy.</param>
        /// <param name="newGroupName">This is the new component groupname.</param>
        public void CloneComponentGroup(string sourceGroupName, string newGroupName)
        {
            // The copy constructor duplicates the source group. It then gets the new name and a
            // fresh routable ID. No PropertyChanged is raised here, unlike Add, Delete and Rename.
            ComponentGroup pToClone = _componentGroups[sourceGroupName];
            if (pToClone != null)
            {
                ComponentGroup newGroup = new ComponentGroup(pToClone);
                newGroup.Name = newGroupName;
                newGroup.ID = _nextIRoutableID++;

                _componentGroups.Add(newGroupName, newGroup);
            }
        }

        /// <summary>
        /// Delete a component group via the ID.
        /// </summary>
        /// <param name="compGroupID">This is ID of the component group to remove.</param>
        public void DeleteComponentGroup(uint compGroupID)
        {
            // Removing inside the foreach is allowed only because the method returns at once,
            // before the enumeration continues. The removal uses the group's Name as key, which
            // relies on keys matching names.
            foreach (var pair in _componentGroups)
            {
                if (pair.Value.ID == compGroupID)
                {
                    _componentGroups.Remove(pair.Value.Name);
                    RaisePropertyChanged("ComponentGroups");
                    return;
                }
            }
        }

        /// <summary>
        /// Retrieve the compnonet group from our groups dictionary via the ID.
        /// </summary>
        /// <param name="compGroupID">Unique identifier for this Component group to request.</param>
        public ComponentGroup GetComponentGroupByID(uint compGroupID)
        {
            // Linear scan by ID. It returns the first match or null.
            return _componentGroups
                .Cast<KeyValuePair<string, ComponentGroup>>()
                .Where(pair => pair.Value.ID == compGroupID)
                .Select(pair => pair.Value).FirstOrDefault();
        }

        /// <summary>
        /// Removes a named group from the list of groups kept by this object
        /// </summary>
        public void DeleteComponentGroup(string compGroupName)
        {
            // Unknown names are ignored without a notification.
            if (_componentGroups.ContainsKey(compGroupName))
            {
                _componentGroups.Remove(compGroupName);
                RaisePropertyChanged("ComponentGroups");
            }
        }

        /// <summary>
        /// Get a specific component group from this physical room object and rename it.
        /// </summary>
        /// <param name="oldCompGroupName">This is the old name used to retrieve the desired existing component group.</param>
        /// <param name="newCompGroupName">This is the new  name for the component group we retrieved.</param>
        public void RenameComponentGroup(string oldCompGroupName, string newCompGroupName)
        {
            // The group has to leave and re-enter the dictionary because its key is its name.
            if (_componentGroups.ContainsKey(oldCompGroupName))
            {
                ComponentGroup temp;
                if (_componentGroups.TryGetValue(oldCompGroupName, out temp))
                {
                    _componentGroups.Remove(oldCompGroupName);
                    temp.Name = newCompGroupName;
                    _componentGroups.Add(newCompGroupName, temp);
                    RaisePropertyChanged("ComponentGroups");
                }
            }
        }

        /// <summary>
        /// Get the compoenent group from this installed room object.
        /// </summary>
        /// <param name="compGroupName">This is the name of the component group to retrieve from this room object.</param>
        public ComponentGroup GetComponentGroup(string compGroupName)
        {
            // Returns null for unknown names.
            ComponentGroup crGroup = null;
            if (_componentGroups.ContainsKey(compGroupName))
            {
                _componentGroups.TryGetValue(compGroupName, out crGroup);
            }
            return crGroup;
        }

        /// <summary>
        /// Get all of the componet groups in this room object.
        /// </summary>
        public Dictionary<string, ComponentGroup> GetAllComponentGroups()
        {
            // Returns the live dictionary, not a copy, so callers' changes alter this room
            // directly.
            return _componentGroups;
        }

        /// <summary>
        /// Retrieves all groups that have members, ordered by name.
        /// </summary>
        /// <returns>A list of component group objects.</returns>
        public IEnumerable<ComponentGroup> GetAllComponentGroupsToList()
        {
            // Sorted by name, then filtered to groups with members, and materialized with ToList.
            return _componentGroups.OrderBy(pair => pair.Value.Name)
                .Where(pair => pair.Value.HasMembers())
                .Select(pair => pair.Value).ToList();
        }

        /// <summary>
        /// Build a list of groups available for a particular subroom.
        /// </summary>
        /// <param name="subroomID">The ID of the subroom to retrive the available groups from.</param>
        public Dictionary<string, ComponentGroup> GetSubroomGroups(uint subroomID)
        {
            // Builds new, trimmed copies of groups, holding only the members that are logical
            // components inside the subroom. Groups with no such member are left out. Example: a
            // group with members 5, 7 and 9 and a subroom holding logical components 5 and 9
            // returns a copy with 5 and 9, keeping the original name, type and ID.
            Dictionary<string, ComponentGroup> groups = new Dictionary<string, ComponentGroup>();

            IEnumerable<LogicalComponent> logComps = GetLogicalComponentsForSubroom(subroomID);

            if (logComps.Any())
            {
                foreach (var pair in _componentGroups)
                {
                    ComponentGroup tempGroup = null;
                    foreach (LogicalComponent logComp in logComps)
                    {
                        if (pair.Value.ContainsComponentID(logComp.ID))
                        {
                            if (tempGroup == null)
                            {
                                tempGroup = new ComponentGroup(pair.Value.Name, pair.Value.LogicalCompGroupType, pair.Value.ID);
                                groups.Add(pair.Value.Name, tempGroup);
                            }
                            tempGroup.AddComponent(logComp.ID);
                        }
                    }
                }
            }
            return groups;
        }

        /// <summary>
        /// Same trimming as GetSubroomGroups, but only groups whose GetLogicalCompGroupType equals
        /// logType are considered.
        /// </summary>
        public Dictionary<string, ComponentGroup> GetSubroomGroupsByLogicalComponentType(uint subroomID, LogicalComponentType logType)
        {
            Dictionary<string, ComponentGroup> groups = new Dictionary<string, ComponentGroup>();

            IEnumerable<LogicalComponent> logComps = GetLogicalComponentsForSubroom(subroomID);

            if (logComps.Any())
            {
                foreach (var pair in _componentGroups)
                {
                    if (pair.Value.GetLogicalCompGroupType() == logType)
                    {
                        ComponentGroup tempGroup = null;
                        foreach (LogicalComponent logComp in logComps)
                        {
                            if (pair.Value.ContainsComponentID(logComp.ID))
                            {
                                if (tempGroup == null)
                                {
                                    tempGroup = new ComponentGroup(pair.Value.Name, pair.Value.LogicalCompGroupType, pair.Value.ID);
                                    groups.Add(pair.Value.Name, tempGroup);
                                }
                                tempGroup.AddComponent(logComp.ID);
                            }
                        }
                    }
                }
            }
            return groups;
        }

        /// <summary>
        /// Retrieves a Room channel object by its name 
        /// </summary>
        /// <param name="channelName"> This is name fo the room channel object to find in the dictionary.</param> 
        /// <returns>A Roomchannel object.</returns>
        public RoomChannel GetRoomChannel(string channelName)
        {
            // First exact, case-sensitive name match in dictionary order, or null.
            foreach (var pair in _roomChannels)
            {
                if (pair.Value.Name == channelName)
                {
                    return pair.Value;
                }
            }
            return null;
        }

        public RoomChannel GetRoomChannel(uint ID)
        {
            // The indexer throws KeyNotFoundException for unknown IDs; it does not return null
            // like the other getters.
            return _roomChannels[ID];
        }

        /// <summary>
        /// Retrieves the names of all room channels.
        /// </summary>
        public List<string> GetRoomChannelNames()
        {
            List<string> channelList = new List<string>();
            foreach (var pair in _roomChannels)
            {
                channelList.Add(pair.Value.Name);
            }
            return channelList;
        }

        /// <summary>
        /// Returns the list of room channel names with the specified type
        /// </summary>
        public List<string> GetRoomChannelNamesByType(RoomChannelType type)
        {
            List<string> channelNames = new List<string>();

            foreach (var pair in _roomChannels)
            {
                if (pair.Value.RoomChannelType == type)
                {
                    channelNames.Add(pair.Value.Name);
                }
            }
            return channelNames;
        }

        /// <summary>
        /// The same channels are returned either way. orderByName chooses sorting by name or
        /// dictionary order.
        /// </summary>
        public List<RoomChannel> GetRoomChannels(RoomChannelType type, bool orderByName = true)
        {
            if (orderByName)
            {
                return _roomChannels
                    .OrderBy(channelPair => channelPair.Value.Name)
                    .Where(channelPair => channelPair.Value.RoomChannelType == type)
                    .Select(channelPair => channelPair.Value).ToList();
            }
            return _roomChannels
                .Where(channelPair => channelPair.Value.RoomChannelType == type)
                .Select(channelPair => channelPair.Value).ToList();
        }

        /// <summary>
        /// Filters by the channel's RoutableType, which is a different property from
        /// RoomChannelType.
        /// </summary>
        public List<RoomChannel> GetRoomChannels(RoutableType type)
        {
            return _roomChannels
                .Where(channelPair => channelPair.Value.RoutableType == type)
                .Select(channelPair => channelPair.Value).ToList();
        }

        public List<DeviceResource> GetAllDeviceResources()
        {
            return _deviceResources.Values.ToList();
        }

        /// <summary>
        /// Returns the list of devices resources of the specified type
        /// </summary>
        /// <param name="type">Type of device resource to retrieve.</param>
        public IEnumerable<DeviceResource> GetDeviceResources(DeviceResourceType type)
        {
            // A resource matches when its type shares any bit with the requested type. The subroom
            // overload below matches by equality instead.
            return _deviceResources
                .Where(deviceResource => (deviceResource.Value.DevResType & type) != 0)
                .Select(deviceResource => deviceResource.Value).ToList();
        }

        /// <summary>
        /// Returns the list of devices resources of the specified type from within the specified Subroom
        /// </summary>
        /// <param name="type">Type of device resource to retrieve.</param>
        public List<DeviceResource> GetDeviceResources(DeviceResourceType type, uint subroomID)
        {
            // In a system room, every resource of exactly this type is returned, unsorted.
            // Otherwise a resource is included when the point two units inside its own subroom's
            // top-left corner lies within the requested subroom, so a combination subroom also
            // lists the resources of the atomic subrooms it covers.
            List<DeviceResource> isGrandParaDt = new List<DeviceResource>();
            if (_isSystemRoom)
            {
                isGrandParaDt = _deviceResources
                    .Where(deviceResource => deviceResource.Value.DevResType == type)
                    .Select(deviceResource => deviceResource.Value).ToList();
            }
            else
            {

                foreach (var dPair in _deviceResources)
                {
                    if (dPair.Value.DevResType == type)
                    {
                        // Example: a fader tied to atomic 50-100 probes (52, 2). A combination
                        // 50-300 contains that point and lists the fader, while atomic 0-50 does
                        // not. Unknown subroom IDs make these indexers throw.
                        double tempX = _subrooms[dPair.Value.SubroomID].TopLeft.X + 2;
                        double tempY = _subrooms[dPair.Value.SubroomID].TopLeft.Y + 2;

                        if (_subrooms[subroomID].ContainsPoint(tempX, tempY))
                        {
                            isGrandParaDt.Add(dPair.Value);
                        }
                    }
                }

                // Sorted by name, ignoring case, through CompareDeviceResourcesByName.
                isGrandParaDt.Sort(CompareDeviceResourcesByName);
            }

            return isGrandParaDt;
        }

        private static int CompareDeviceResourcesByName(DeviceResource x, DeviceResource y)
        {
            return StringComparer.OrdinalIgnoreCase.Compare(x.Name, y.Name);
        }

        public int GetDeviceResourceCount(DeviceResourceType type, uint subroomID)
        {
            // Subroom ID 0, which the subroom counter never issues, counts exact-type resources
            // room-wide. Any other ID uses the geometric test in GetDeviceResources.
            if (subroomID == 0)
            {
                return _deviceResources
                    .Count(p => p.Value.DevResType == type);
            }

            return GetDeviceResources(type, subroomID).Count();
        }

        /// <summary>
        /// Rename the device resource via its ID.
        /// </summary>
        /// <param name="devResourceID">Unique device resource ID to rename.</param>
        /// <param name="name">New device resouce name.</param>
        public void RenameDeviceResource(uint devResourceID, string name)
        {
            // No uniqueness check. Each subroom is asked to update the property objects that show
            // this resource's name.
            if (_deviceResources.ContainsKey(devResourceID))
            {
                _deviceResources[devResourceID].Name = name;

                foreach (var room in _subrooms)
                {
                    room.Value.UpdatePropertyObjectName(_deviceResources[devResourceID]);
                }
            }
        }

        public int GetGatingGroupCount()
        {
            return _gatingGroups.Count();
        }

        public List<GatingGroup> GetAllGatingGroups()
        {
            return _gatingGroups.Values.ToList();
        }

        public GatingGroup GetGatingGroup(uint ID)
        {
            // Returns null for unknown IDs.
            if (_gatingGroups.ContainsKey(ID))
            {
                return _gatingGroups[ID];
            }
            return null;
        }

        public GatingGroup GetGatingGroup(string name)
        {
            // SingleOrDefault throws InvalidOperationException when two gating groups share the
            // name. RenameGatingGroup does not prevent that.
            return _gatingGroups
                .Where(pair => pair.Value.Name == name)
                .Select(pair => pair.Value).SingleOrDefault();
        }


        /// <summary>
        /// Same geometric rule as the subroom overload of GetDeviceResources. Each group's own
        /// subroom is probed two units inside its top-left corner. A system room returns all groups
        /// unsorted.
        /// </summary>
        public List<GatingGroup> GetGatingGroupsForSubroom(uint subroomID)
        {
            List<GatingGroup> gatingGroups = new List<GatingGroup>();

            if (_isSystemRoom)
            {
                return _gatingGroups.Values.ToList();
            }
            else
            {
                foreach (var pair in _gatingGroups)
                {
                    double tempX = _subrooms[pair.Value.SubroomID].TopLeft.X + 2;
                    double tempY = _subrooms[pair.Value.SubroomID].TopLeft.Y + 2;
                    if (_subrooms[subroomID].ContainsPoint(tempX, tempY))
                    {
                        gatingGroups.Add(pair.Value);
                    }
                }

                gatingGroups.Sort(CompareGatingGroupsByName);
            }
            return gatingGroups;
        }

        private static int CompareGatingGroupsByName(GatingGroup x, GatingGroup y)
        {
            return StringComparer.OrdinalIgnoreCase.Compare(x.Name, y.Name);
        }

        /// <summary>
        /// Only the name changes. Unlike RenameDeviceResource, subrooms are not told.
        /// </summary>
        public void RenameGatingGroup(uint ID, string newGroupName)
        {
            if (_gatingGroups.ContainsKey(ID))
            {
                _gatingGroups[ID].Name = newGroupName;
            }
        }

        /// <summary>
        /// Creates a gating group, submix or fader tied to a pool resource and a subroom. Gating
        /// groups take IDs from their own counter and names unique among gating groups. Submixes
        /// and faders take routable IDs and names unique among all device resources. The pool ID is
        /// stored so DeleteDevPoolResource can find the item later.
        /// </summary>
        internal void AddDevicePoolResouce(uint devPoolResID, DevicePoolResourceType type, uint subroomID)
        {
            uint newDevResourceID = 0;
            List<string> existingNames = null;
            switch (type)
            {
                case DevicePoolResourceType.GatingGroup:
                    {
                        newDevResourceID = _nextGatingGroupID++;
                        existingNames = _gatingGroups
                            .Select(pair => pair.Value.Name)
                            .ToList();

                        // Counter 0 means the first candidate suffix is 001. Example: with
                        // suffixes 001 and 002 taken, the new group gets 003.
                        string gatingGroupName = GetNextAvailableName(Common.Utahsystem.GatingGroupDefaultBaseName, 0, existingNames);

                        _gatingGroups.Add(newDevResourceID, new GatingGroup(newDevResourceID, devPoolResID, subroomID, gatingGroupName));

                        break;
                    }
                case DevicePoolResourceType.Submix:
                    {
                        newDevResourceID = _nextIRoutableID++;
                        existingNames = _deviceResources
                            .Select(pair => pair.Value.Name)
                            .ToList();

                        // Submix names are checked against all device resource names, faders
                        // included.
                        string subMixName = GetNextAvailableName(Common.Utahsystem.SubmixDefaultBaseName, 0, existingNames);

                        _deviceResources.Add(newDevResourceID, new DeviceResource(DeviceResourceType.Submix, newDevResourceID, subMixName, devPoolResID, subroomID, true));

                        break;
                    }
                case DevicePoolResourceType.Fader:
                    {
                        newDevResourceID = _nextIRoutableID++;
                        existingNames = _deviceResources
                            .Select(pair => pair.Value.Name)
                            .ToList();

                        string faderName = GetNextAvailableName(Common.Utahsystem.FaderDefaultBaseName, 0, existingNames);

                        _deviceResources.Add(newDevResourceID, new DeviceResource(DeviceResourceType.Fader, newDevResourceID, faderName, devPoolResID, subroomID, true));

                        break;
                    }
                // Any other pool resource type is ignored.
                default:
                    return;
            }
        }

        /// <summary>
        /// Finds the first item whose pool ID matches and removes only that one. Subrooms drop
        /// their references first. A gating group is removed without an event, while a submix or
        /// fader raises DeviceResourceRemoved before leaving the dictionary.
        /// </summary>
        internal void DeleteDevPoolResource(uint devPoolResID, DevicePoolResourceType type)
        {
            switch (type)
            {
                case DevicePoolResourceType.GatingGroup:
                    {
                        GatingGroup devRes = _gatingGroups
                            .Where(pair => pair.Value.DevResPoolID == devPoolResID)
                            .Select(pair => pair.Value).FirstOrDefault();

                        if (devRes != null)
                        {
                            foreach (var pair in _subrooms)
                            {
                                pair.Value.DeleteGatingGroupReferences(devRes.ID);
                            }

                            if (_gatingGroups.ContainsKey(devRes.ID))
                            {
                                _gatingGroups.Remove(devRes.ID);
                            }
                        }
                        break;
                    }
                case DevicePoolResourceType.Submix:
                case DevicePoolResourceType.Fader:
                    {
                        DeviceResource devRes = _deviceResources
                            .Where(pair => pair.Value.DevResPoolID == devPoolResID)
                            .Select(pair => pair.Value).FirstOrDefault();

                        if (devRes != null)
                        {
                            List<uint> devResIDs = new List<uint>();

                            devResIDs.Add(devRes.ID);
                            foreach (var pair in _subrooms)
                            {
                                pair.Value.DeleteDeviceResourceReferences(devResIDs);
                            }

                            // The event fires while the resource can still be looked up by its ID.
                            if (DeviceResourceRemoved != null)
                            {
                                DeviceResourceRemoved(devRes.ID);
                            }

                            _deviceResources.Remove(devRes.ID);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Resolves the subroom by name first. GetSubroom returns null for unknown names, and
        /// reading its ID then throws.
        /// </summary>
        public void MoveDevPoolResourceWithinRoom(DevicePoolResourceType devPoolResType, uint devPoolResourceID, String newSubroomName)
        {
            MoveDevPoolResourceWithinRoom(devPoolResType, devPoolResourceID, GetSubroom(newSubroomName).SubroomID);
        }

        /// <summary>
        /// The ID is used directly as the dictionary key, which is the model ID assigned in
        /// AddDevicePoolResouce, not the pool ID. Only SubroomID changes, and unknown IDs make the
        /// indexer throw.
        /// </summary>
        public void MoveDevPoolResourceWithinRoom(DevicePoolResourceType devPoolResType, uint devPoolResourceID, uint newSubroomID)
        {
            if (DevicePoolResourceType.GatingGroup == devPoolResType)
            {
                // Gating groups live in their own dictionary; every other type is treated as a
                // device resource.
                _gatingGroups[devPoolResourceID].SubroomID = newSubroomID;
            }
            else
            {
                // Must be a device resource
                _deviceResources[devPoolResourceID].SubroomID = newSubroomID;
            }
        }

        /// <summary>
        /// Does nothing if the device and port pair is already present; the first position recorded
        /// is kept.
        /// </summary>
        internal void AllocateController(uint deviceID, Decimal xOffset, Decimal yOffset, uint portIndex)
        {
            foreach (Controller controller in _controllers)
            {
                if (controller.DeviceID == deviceID && controller.DevicePortIndex == portIndex)
                {
                    return;
                }
            }
            _controllers.Add(new Controller(deviceID, xOffset, yOffset, portIndex));
        }

        /// <summary>
        /// Removing inside the foreach works because the method returns at once. Only the first
        /// matching controller goes.
        /// </summary>
        internal void DeallocateController(uint deviceID, uint portIndex)
        {
            foreach (Controller controller in _controllers)
            {
                if (controller.DeviceID == deviceID && controller.DevicePortIndex == portIndex)
                {
                    _controllers.Remove(controller);
                    return;
                }
            }
        }

        public List<Controller> GetControllers()
        {
            // Returns a copy, so callers cannot change the room's controller list through it.
            return _controllers.ToList();
        }

        #region GPIO Pin Methods

        /// <summary>
        /// Adds a GPIOPin object to the assigned list. Dictionary type is 
        /// determined by GPIOPin.PinType.
        /// </summary>
        /// <param name="pin"></param>
        /// <exception cref="System.ArgumentNullException" />
        /// <exception cref="System.ArgumentException" />
        public void AddGPIOPin(GPIOPin pin)
        {
            // Dictionary.Add throws ArgumentException when a pin with the same ID is already in
            // the target dictionary. The same ID can exist once as a control pin and once as a
            // status pin.
            switch (pin.PinType)
            {
                case GPIOPinType.Control:
                    _gpioControlPins.Add(pin.ID, pin);
                    break;
                default:
                    _gpioStatusPins.Add(pin.ID, pin);
                    break;
            }
        }

        /// <summary>
        /// Removes a GPIOPin based on its id. Removes GPIOPin instance form
        /// whichever dictionary associated with pins.
        /// </summary>
        /// <param name="pinID"></param>
        /// <exception cref="System.ArgumentNullException" />
        /// <exception cref="System.ArgumentException" />
        public void RemoveGPIOPin(uint pinID)
        {
            // If a divider uses the pin, its pin ID is cleared to 0 and the method returns there,
            // so the pin stays in its dictionary. A second call then finds no divider using it and
            // removes the pin.
            foreach (KeyValuePair<uint, Divider> divPair in _dividers)
            {
                Divider div = divPair.Value;
                if (div.GPIOPinID == pinID)
                {
                    div.GPIOPinID = 0;
                    return;
                }
            }

            // Control pins are checked first. A status pin with the same ID stays in place when a
            // control pin is removed.
            if (_gpioControlPins.ContainsKey(pinID))
            {
                _gpioControlPins.Remove(pinID);
            }
            else if (_gpioStatusPins.ContainsKey(pinID))
            {
                _gpioStatusPins.Remove(pinID);
            }
        }

        /// <summary>
        /// Returns a GPIOPin object with name equal to pinName.
        /// Searches the control pin dictionary first then searches
        /// the user pin dictionary.  
        /// </summary>
        /// <param name="pinName"></param>
        /// <exception cref="System.ArgumentNullException" />
        /// <exception cref="System.ArgumentException" />
        /// <exception cref="System.InvalidOperationException" />
        public GPIOPin GetGPIOPin(string pinName)
        {
            // Searches control pins before status pins, so a control pin wins when both share the
            // name. Returns null if neither matches.
            GPIOPin pin = _gpioControlPins
                .Where(pair => pair.Value.Name == pinName)
                .Select(pair => pair.Value)
                .FirstOrDefault();

            if (pin == null)
            {
                pin = _gpioStatusPins
                    .Where(pair => pair.Value.Name == pinName)
                    .Select(pair => pair.Value)
                    .FirstOrDefault();
            }

            return pin;
        }

        /// <summary>
        /// Returns the names of all GPIOPin objects.
        /// </summary>
        public List<string> GetGPIOPinNames()
        {
            // Control pin names come first, then status pin names; duplicates are kept.
            var allPinNames = new List<string>();

            allPinNames.AddRange(_gpioControlPins
                .Select(pair => pair.Value.Name)
                .ToList());

            allPinNames.AddRange(_gpioStatusPins
                .Select(pair => pair.Value.Name)
                .ToList());

            return allPinNames;
        }

        #endregion

        /// <summary>
        /// Adds an audio configuration to the given subroom, built from the components located in that subroom.
        /// </summary>
        /// <param name="subroomID">The subroom id to use when making the configs</param>
        public void AddAudioConfiguration(uint subroomID, string newAudioConfigName)
        {
            // Gathers the logical components of physical components inside the subroom and hands
            // them to the subroom as two lists. Unknown subroom IDs are ignored. AddSubroom calls
            // this with an empty name for every new subroom.
            Subroom room = null;
            if (_subrooms.ContainsKey(subroomID))
            {
                room = _subrooms[subroomID];
            }

            if (room != null)
            {
                var theseMics = new List<LogicalComponent>();
                var theseSpeakers = new List<LogicalComponent>();

                foreach (var physical in _physicalComponents)
                {
                    PhysicalComponent p = physical.Value;
                    if (room.ContainsPoint((Double)p.X, (Double)p.Y))
                    {
                        // Only the first logical component found is used. A Telco component has
                        // two, so one of them is left out.
                        LogicalComponent logical = _logicalComponents
                            .Where(pair => pair.Value.PhysicalComponentID == p.ID)
                            .Select(pair => pair.Value).FirstOrDefault();

                        // Microphone and Speaker components go into the first list passed to the
                        // subroom; every other type goes into the second.
                        if (p.PhysicalComponentType == PhysicalComponentType.Microphone || p.PhysicalComponentType == PhysicalComponentType.Speaker)
                        {
                            theseMics.Add(_logicalComponents[logical.ID]);
                        }
                        else
                        {
                            theseSpeakers.Add(_logicalComponents[logical.ID]);
                        }
                    }
                }

                room.AddAudioConfiguration(newAudioConfigName, theseMics, theseSpeakers);
            }
        }

        /// <summary>
        /// Adds a lightweight preset to the subroom parent.
        /// </summary>
        public void AddPreset(uint subroomID, string newPresetName, uint targetAudioConfigID = 0, bool includeChannels = false, bool includeMatrixCrosspoints = false)
        {
            // Unknown subroom IDs are ignored.
            if (_subrooms.ContainsKey(subroomID))
            {
                _subrooms[subroomID].AddPreset(newPresetName, targetAudioConfigID, includeChannels, includeMatrixCrosspoints);
            }
        }

        #region Scheduled Events
        public List<ScheduledEvent> GetAllScheduledEvents()
        {
            return _scheduledEvents.Values.ToList();
        }

        public ScheduledEvent GetScheduledEvent(uint schedEventID)
        {
            ScheduledEvent evt = null;
            // TryGetValue leaves evt null for unknown IDs.
            _scheduledEvents.TryGetValue(schedEventID, out evt);
            return evt;
        }

        public ScheduledEvent GetScheduledEvent(string schedEventName)
        {
            // First exact, case-sensitive name match in dictionary order, or null.
            foreach (KeyValuePair<uint, ScheduledEvent> pair in _scheduledEvents)
            {
                if (pair.Value.Name == schedEventName)
                {
                    return pair.Value;
                }
            }
            return null;
        }


        /// <summary>
        /// Overwrites the event's fields in place. Unknown IDs are ignored.
        /// </summary>
        public void UpdateScheduledEvent(uint scheduledEventID, string name, string description, DateTime startDateTime,
            DateTime endDateTime, bool hasEndTime, ScheduledEventType evtType, int weeklyRecurrence = 0, List<bool> weekDayRecurrence = null,
            MonthlyRecurrenceType monthlyRecurrence = MonthlyRecurrenceType.None, uint macroID = 0)
        {
            ScheduledEvent evt = null;
            _scheduledEvents.TryGetValue(scheduledEventID, out evt);
            if (evt != null)
            {
                evt.Name = name;
                evt.Description = description;
                evt.StartTime = startDateTime;
                evt.EndTime = endDateTime;
                evt.HasExpirationTime = hasEndTime;
                evt.EventType = evtType;

                evt.WeeklyRecurrence = weeklyRecurrence;
                evt.WeeklyRecurrenceDays = weekDayRecurrence;
                evt.MonthlyRecurrence = monthlyRecurrence;
            }
        }

        /// <summary>
        /// Adds the specified scheduled event object to this room
        /// </summary>
        /// <param name="scheduledEvt">The object to add</param>
        public void AddScheduledEvent(ScheduledEvent scheduledEvt)
        {
            // The room assigns the ID, replacing whatever the caller set on the event.
            scheduledEvt.ID = _nextScheduledEventID++;
            _scheduledEvents.Add(scheduledEvt.ID, scheduledEvt);
        }


        /// <summary>
        /// Each subroom handles the deletion while the event still exists; only then is it removed.
        /// Unknown IDs are ignored.
        /// </summary>
        public void DeleteScheduledEvent(uint ID)
        {
            if (_scheduledEvents.ContainsKey(ID))
            {
                foreach (KeyValuePair<uint, Subroom> subroom in _subrooms)
                {
                    subroom.Value.HandleTimerDeletion(ID);
                }
                _scheduledEvents.Remove(ID);
            }
        }
        #endregion
        #region Macro Handling
        public void AddMacro(Macro m)
        {
            _macros.AddMacro(m);
        }

        public void DeleteMacro(Macro m)
        {
            _macros.RemoveMacro(m);
        }

        public bool ContainsMacro(uint p)
        {
            return _macros.ContainsMacro(p);
        }

        /// <summary>
        /// The room keeps no macro counter of its own; the container hands out macro IDs.
        /// </summary>
        public uint NextMacroId()
        {
            return _macros.GetNextId();
        }

        /// <summary>
        /// Names in the container's enumeration order.
        /// </summary>
        public List<string> GetAllMacroNames()
        {
            var allMacroNames = new List<string>();

            allMacroNames.AddRange(_macros
                .Select(macro => macro.Name)
                .ToList());

            return allMacroNames;
        }
        #endregion


        /// <summary>
        /// Called when a device goes from legacy to Dante. Allocates an appropriate number of dante input/output phys/logical pair comps
        /// </summary>
        public void AllocateDanteChannels(int danteChannelCount, string baseInputName, string baseOutputName, Device dev, int startingCounter = 1, uint cardID = 0)
        {
            // Adds danteChannelCount input components, then the same number of output components.
            // DanteIndex and card index run from startingCounter upward. Example: start 5, count 3
            // and base Dev give Dev_RX_5 to Dev_RX_7, then Dev_TX_5 to Dev_TX_7. Names are passed
            // in, so no uniqueness check applies.
            int counter = startingCounter;
            bool enabled = true;

            for (int i = startingCounter; i < danteChannelCount + startingCounter; i++)
            {
                // For card channels (cardID above 0), indices above 249 are added disabled. Since
                // the flag is never set back inside the loop, it stays false for the rest of the
                // pass.
                if (cardID > 0 && i > 249)
                    enabled = false;

                // Components are placed at X 0, Y 0, so their subroom membership is whatever
                // ContainsPoint reports for that corner. The connector index is -1, the parent
                // device ID 0 and the Dante connector number 1.
                AddPhysicalComponent(PhysicalComponentType.DanteLineInput, baseInputName + "_RX_" + counter, null, 0, 0, dev.ProductID, dev.DID, -1, null, null, enabled, 0, 1, i, cardID, (UInt16)i);
                counter++;
            }

            // Counter and enabled flag are reset so the outputs use the same indices and the same
            // card cutoff as the inputs.
            counter = startingCounter;
            enabled = true;
            for (int i = startingCounter; i < danteChannelCount + startingCounter; i++)
            {
                if (cardID > 0 && i > 249)
                    enabled = false;

                AddPhysicalComponent(PhysicalComponentType.DanteOutput, baseOutputName + "_TX_" + counter, null, 0, 0, dev.ProductID, dev.DID, -1, null, null, enabled, 0, 1, i, cardID, (UInt16)i);
                counter++;
            }
        }


        /// <summary>
        /// Deallocates the dante comps in the room from the given index on.
        /// </summary>
        public void DeallocateDanteChannels(bool onlyDanteCardChannels, int startingIndexForRemoval = 0)
        { 
            // With onlyDanteCardChannels false, every Dante input and output at or above the start
            // index goes, onboard or card. With it true, every component with a nonzero CardID at
            // or above that index goes, whatever its type.
            List<PhysicalComponent> danteComponents;
            if (!onlyDanteCardChannels)
            {
                danteComponents = _physicalComponents
                    .Where(pair => (pair.Value.PhysicalComponentType == PhysicalComponentType.DanteLineInput ||
                             pair.Value.PhysicalComponentType == PhysicalComponentType.DanteOutput) &&
                             pair.Value.DanteIndex >= startingIndexForRemoval)
                    .Select(pair => pair.Value).ToList();
            }
            else
            {
                danteComponents = _physicalComponents
                    .Where(pair => pair.Value.CardID != 0 &&
                             pair.Value.DanteIndex >= startingIndexForRemoval)
                    .Select(pair => pair.Value).ToList();
            }
            // The matches were copied with ToList above, so deleting here does not modify the
            // dictionary being enumerated. Each deletion raises PhysicalComponentRemoved.
            foreach (PhysicalComponent danteComp in danteComponents)
            {
                DeletePhysicalComponent(danteComp.ID);
            }
        }
        /// <summary>
        /// Disables Dante inputs and outputs with DanteIndex from start to end inclusive, taking
        /// card channels when areCardChannels is true and onboard channels otherwise. Their logical
        /// components are disabled too. No event is raised.
        /// </summary>
        public void DisableDanteChannels(int start, int end, bool areCardChannels)
        {

            List<PhysicalComponent> components = _physicalComponents.Values
                .Where(physComp => (physComp.PhysicalComponentType == PhysicalComponentType.DanteLineInput || physComp.PhysicalComponentType == PhysicalComponentType.DanteOutput) 
                                && physComp.DanteIndex >= start 
                                && physComp.DanteIndex <= end 
                                && (physComp.CardID != 0) == areCardChannels).ToList();

            foreach (PhysicalComponent comp in components)
            {
                comp.IsEnabled = false;
            }
            // Logical components are matched through their physical component ID.
            List<uint> physCompIDs = components.Select(physComp => physComp.ID).ToList();
            IEnumerable<LogicalComponent> logicalCompsToDisable = _logicalComponents.Values.Where(logComp => physCompIDs.Contains(logComp.PhysicalComponentID));
            foreach (LogicalComponent logComp in logicalCompsToDisable)
            {
                logComp.IsEnabled = false;
            }
        }

        /// <summary>
        /// isDeviceDante true searches onboard channels (CardID 0) and false searches card
        /// channels. A miss returns 0, which no physical component receives because the counter
        /// starts at 1.
        /// </summary>
        public uint GetDanteChannelPhysicalComponentID(bool isDeviceDante, PhysicalComponentType physCompType, int index)
        {
            uint displayDanteChannelID = 0;
            if (isDeviceDante)
            {
                displayDanteChannelID = _physicalComponents
                    .Where(pair => pair.Value.CardID == 0 &&
                        pair.Value.DanteIndex == index &&
                        pair.Value.PhysicalComponentType == physCompType)
                    .Select(pair => pair.Value.ID).FirstOrDefault();
            }
            else
            {
                displayDanteChannelID = _physicalComponents
                    .Where(pair => pair.Value.CardID != 0 &&
                        pair.Value.DanteIndex == index &&
                        pair.Value.PhysicalComponentType == physCompType)
                    .Select(pair => pair.Value.ID).FirstOrDefault();
            }
            return displayDanteChannelID;
        }
        #endregion
        #region SERIALIZATION
        /// <summary>
        /// Writes the element that the XML constructor reads back. The counters go out as
        /// attributes so reloaded rooms keep numbering where they left off. XAttribute formats the
        /// numbers and booleans in XML form, independent of culture.
        /// </summary>
        public XElement Serialize()
        {
            XElement subroomsElement = new XElement(XName.Get("Subrooms"));
            foreach (var room in _subrooms)
            {
                subroomsElement.Add(room.Value.Serialize());
            }

            XElement physCompsElement = new XElement(XName.Get("PhysicalComponents"));
            foreach (var comp in _physicalComponents)
            {
                physCompsElement.Add(comp.Value.Serialize());
            }

            XElement dividersElement = new XElement(XName.Get("Dividers"));
            foreach (var div in _dividers)
            {
                dividersElement.Add(div.Value.Serialize());
            }

            XElement complogGroupElement = new XElement(XName.Get("ComponentGroups"));
            foreach (var comp in _componentGroups)
            {
                complogGroupElement.Add(comp.Value.Serialize());
            }

            XElement logCompsElement = new XElement(XName.Get("LogicalComponents"));
            foreach (var comp in _logicalComponents)
            {
                logCompsElement.Add(comp.Value.Serialize());
            }

            XElement roomChannelsElement = new XElement(XName.Get("RoomChannels"));
            foreach (var comp in _roomChannels)
            {
                roomChannelsElement.Add(comp.Value.Serialize());
            }

            XElement devResElement = new XElement(XName.Get("DeviceResources"));
            foreach (var comp in _deviceResources)
            {
                devResElement.Add(comp.Value.Serialize());
            }

            XElement gatingGroupElement = new XElement("GatingGroups");
            foreach (KeyValuePair<uint, GatingGroup> gate in _gatingGroups)
            {
                gatingGroupElement.Add(gate.Value.Serialize());
            }

            XElement scheduledEventElement = new XElement("ScheduledEvents");
            foreach (KeyValuePair<uint, ScheduledEvent> evt in _scheduledEvents)
            {
                scheduledEventElement.Add(evt.Value.Serialize());
            }

            // The XML constructor reads the macro container when it is present.
            XElement macroContainerElem = _macros.Serialize();

            XElement controllersElem = new XElement(XName.Get("Controllers"));
            foreach (Controller controller in _controllers)
            {
                controllersElem.Add(controller.Serialize());
            }

            // The constructor looks up children by name, so their order here does not matter to
            // it.
            return new XElement(XName.Get("PhysicalRoom"),
                new XAttribute(XName.Get("Name"), _name),
                new XAttribute(XName.Get("ID"), _ID),
                new XAttribute(XName.Get("IsSystemRoom"), _isSystemRoom),
                new XAttribute(XName.Get("PhysRoomWidth"), _physRoomWidth),
                new XAttribute(XName.Get("PhysRoomHeight"), _physRoomHeight),
                new XAttribute(XName.Get("OrderIndex"), _orderIndex),
                new XAttribute(XName.Get("NextSubroomID"), _nextSubroomID),
                new XAttribute(XName.Get("NextPhysicalComponentID"), _nextPhysicalComponentID),
                new XAttribute(XName.Get("NextDividerID"), _nextDividerID),
                new XAttribute(XName.Get("NextIRoutableID"), _nextIRoutableID),
                new XAttribute(XName.Get("NextGatingGroupID"), _nextGatingGroupID),
                new XAttribute(XName.Get("NextScheduledEventID"), _nextScheduledEventID),
                subroomsElement,
                physCompsElement,
                dividersElement,
                complogGroupElement,
                logCompsElement,
                roomChannelsElement,
                devResElement,
                gatingGroupElement,
                scheduledEventElement,
                macroContainerElem,
                controllersElem);
        }
        #endregion
        #region METHODS
        /// <summary>
        /// A room whose ID equals SYSTEM_ROOM_ID gives every subroom SYS_SUBROOM_ID without
        /// touching the counter, so adding a second subroom there makes Dictionary.Add throw. Each
        /// new subroom also gets an empty-named audio configuration built from the components
        /// already inside its rectangle.
        /// </summary>
        private void AddSubroom(Point topLeft, Point bottomRight, string subroomName, bool isBaseSubroom = false)
        {
            // ID of 10000 means it's a system room - but since this matching ID cannot so to the physical room ID
            // constructor, we're hard coding a matching ID (not ideal but it works)
            uint newSubroomID = (_ID == SYSTEM_ROOM_ID) ? SYS_SUBROOM_ID : _nextSubroomID++;

            // A null name becomes the room name for the base subroom. Any other subroom gets the
            // room name plus a number.
            if (subroomName == null)
            {
                subroomName = _name;

                if (!isBaseSubroom)
                {
                    List<string> existingSubroomNames = _subrooms.Select(pair => pair.Value.Name).ToList();

                    List<string> lowerCaseRoomNames = new List<string>();
                    foreach (string roomName in existingSubroomNames)
                        lowerCaseRoomNames.Add(roomName.ToLower());

                    // Numbering starts at the new subroom ID plus 1 and moves up while the name is
                    // taken, compared case-insensitively. Example: room Hall, new ID 4 and an
                    // existing Hall 5 yield Hall 6.
                    uint newCounter = newSubroomID + 1;
                    if (existingSubroomNames != null)
                    {
                        do
                        {
                            subroomName = _name + " " + newCounter++;
                        } while (lowerCaseRoomNames.Contains(subroomName.ToLower()));
                    }
                }
            }

            Subroom newSubroom = new Subroom(newSubroomID, subroomName, topLeft, bottomRight, isBaseSubroom, this);

            _subrooms.Add(newSubroom.SubroomID, newSubroom);

            AddAudioConfiguration(newSubroom.SubroomID, String.Empty);
        }

        /// <summary>
        /// Only the dictionary entry goes; resources and property objects referring to the subroom
        /// are left alone. Unknown IDs are ignored.
        /// </summary>
        private void RemoveSubroom(uint rmID)
        {
            if (_subrooms.ContainsKey(rmID))
            {
                _subrooms.Remove(rmID);
            }
        }

        /// <summary>
        /// Not implemented yet
        /// </summary>
        private void AddSubroomsForHorizontalDivider(List<double> offsetsGreater, List<double> offsetsLesser, double offset, Divider depDivTL, Divider depDivBR, Point divTopLeft, Point divBotRight)
        {
        }

        /// <summary>
        /// Used when we drop a new divider in the admin app, also replaces Subroom.SplitAtOffset from the previous implementation.
        /// </summary>
        private void AddSubroomsForVerticalDivider(double offset, Divider depDivTL, Divider depDivBR, Point divTopLeft, Point divBotRight, uint newDividerID)
        {
            // Adds the subrooms created by a new vertical divider at offset. For every existing
            // divider to its left, a subroom runs from that divider to the new one, followed by
            // one from the left boundary. Then, from the new one to each divider on its right, and
            // from it to the right boundary. Example: dividers at 50 and 100, width 300, new
            // divider at 150 give 100-150, 50-150, 0-150 and 150-300.
            Point topLeft = new Point();
            Point bottomRight = new Point();
            topLeft.Y = divTopLeft.Y;
            bottomRight.Y = divBotRight.Y;

            // Despite the name, these are the dividers left of the new one, nearest first.
            List<Divider> greaterDividers = _dividers
                    .Where(pair => pair.Value.TopLeft.X < divTopLeft.X)
                    .OrderByDescending(pair => pair.Value.TopLeft.X)
                    .Select(pair => pair.Value).ToList();

            bottomRight.X = offset;

            if (greaterDividers.Count > 0)
            {
                foreach (Divider div in greaterDividers)
                {
                    AddSubroom(div.TopLeft, bottomRight, null);
                }
            }

            // AddDivider passes null for both dependent dividers, so this gives 0, the room's left
            // edge.
            topLeft.X = GetTopLeftBoundary(depDivTL, depDivBR);
            AddSubroom(topLeft, bottomRight, null);

            // Generate our subsequent corresponding subrooms here.
            // Will need greater and lesser values that will corresond to the indexes of the greater|lesser dividers
            List<Divider> lesserDividers = _dividers
                    .Where(pair => pair.Value.TopLeft.X > divTopLeft.X)
                    .OrderBy(pair => pair.Value.TopLeft.X)
                    .Select(pair => pair.Value).ToList();

            // When the new divider is the rightmost, as AddDivider places it, the list of dividers
            // to the right is empty and only the final subroom is added.
            topLeft.X = offset;
            if (lesserDividers.Count > 0)
            {
                foreach (Divider div in lesserDividers)
                {
                    AddSubroom(topLeft, div.BottomRight, null);
                }
            }

            // With null dependent dividers, this gives the room width for a vertical divider.
            bottomRight.X = GetBottomRightBoundary(DividerOrientationType.Vertical, depDivTL, depDivBR);

            AddSubroom(topLeft, bottomRight, null);
        }

        /// <summary>
        /// Looks up the top-left dependent divider of each given divider and returns the larger of
        /// the offsets found. -1 marks one not found, and 0 comes back when neither is found.
        /// Example: offsets 20 and 35 give 35, and null arguments give 0.
        /// </summary>
        private double GetTopLeftBoundary(Divider depTopLeftDivider, Divider depBotRightDivider)
        {
            double canadaStop = -1;
            double cubaStop = -1;
            double parisStop = 0;
            if (depTopLeftDivider != null && depTopLeftDivider.DependentDividerTopLeftID != 0)
            {
                Divider topLeftDependentTopLeftDivider;
                if (_dividers.TryGetValue(depTopLeftDivider.DependentDividerTopLeftID, out topLeftDependentTopLeftDivider))
                {
                    canadaStop = topLeftDependentTopLeftDivider.Offset;
                }
            }
            if (depBotRightDivider != null && depBotRightDivider.DependentDividerTopLeftID != 0)
            {
                Divider bottomRightDependentTopLeftDivider;
                if (_dividers.TryGetValue(depBotRightDivider.DependentDividerTopLeftID, out bottomRightDependentTopLeftDivider))
                {
                    cubaStop = bottomRightDependentTopLeftDivider.Offset;
                }
            }
            // If only one offset was found, the other is still -1, so the larger value is the one
            // found.
            if (canadaStop != -1 || cubaStop != -1)
            {
                parisStop = canadaStop > cubaStop ? canadaStop : cubaStop;
            }
            else
            {
                parisStop = 0;
            }
            return parisStop;
        }

        /// <summary>
        /// Mirror of GetTopLeftBoundary. It returns the smaller offset among the bottom-right
        /// dependents found, with 50000000.0 marking one not found. With none found, it returns the
        /// room width for vertical dividers and the height otherwise.
        /// </summary>
        private double GetBottomRightBoundary(DividerOrientationType orient, Divider depTopLeftDivider, Divider depBotRightDivider)
        {
            double usaStop = 50000000.0;
            double mexicoStop = 50000000.0;
            double peruStop = 0;

            if (depTopLeftDivider != null && depTopLeftDivider.DependentDividerBottomRightID != 0)
            {
                Divider topLeftDependentBottomRightDivider;
                if (_dividers.TryGetValue(depTopLeftDivider.DependentDividerBottomRightID, out topLeftDependentBottomRightDivider))
                {
                    usaStop = topLeftDependentBottomRightDivider.Offset;
                }
            }
            if (depBotRightDivider != null && depBotRightDivider.DependentDividerBottomRightID != 0)
            {
                Divider bottomRightDependentBottomRightDivider;
                if (_dividers.TryGetValue(depBotRightDivider.DependentDividerBottomRightID, out bottomRightDependentBottomRightDivider))
                {
                    mexicoStop = bottomRightDependentBottomRightDivider.Offset;
                }
            }
            // If only one offset was found, the other keeps the 50000000.0 marker, so the smaller
            // value is the one found.
            if (usaStop != 50000000.0 || mexicoStop != 50000000.0)
            {
                peruStop = usaStop < mexicoStop ? usaStop : mexicoStop;
            }
            else
            {
                if (orient == DividerOrientationType.Vertical)
                {
                    peruStop = _physRoomWidth;
                }
                else
                {
                    peruStop = _physRoomHeight;
                }
            }
            return peruStop;
        }

        /// <summary>
        /// Gathers dividers that name this divider as either dependent, then each of their
        /// dependents through a recursive call with its own fresh list. The Contains check looks
        /// only at the list of the current call.
        /// </summary>
        private List<Divider> GetDependentDividers(Divider div)
        {
            uint divId = div.ID;
            List<Divider> dependantDividers = new List<Divider>();

            foreach (KeyValuePair<uint, Divider> pair in _dividers)
            {
                if (pair.Value.DependentDividerBottomRightID == divId || pair.Value.DependentDividerTopLeftID == divId)
                {
                    // Catch and prevent the chance of an infinite loop from dependent divider bug
                    if (!dependantDividers.Contains(pair.Value))
                    {
                        dependantDividers.Add(pair.Value);
                        List<Divider> recursivelyFoundDividers = GetDependentDividers(pair.Value);
                        // Deeper dependents are inserted at the front, so they come before the
                        // divider that led to them.
                        dependantDividers.InsertRange(0, recursivelyFoundDividers);
                    }
                }
            }
            return dependantDividers;
        }

        /// <summary>
        /// Returns the ids of the subrooms that would be removed with the provided list of dividers.
        /// </summary>
        /// <param name="divs">The divider list representing the rooms being removed.</param>
        private List<uint> GetDependentSubrooms(List<Divider> divs)
        {
            // A subroom is selected when HasWallOnLine reports a wall on any given divider's line.
            // Each ID appears once even if several dividers match it.
            List<uint> subsToRemove = new List<uint>();
            foreach (Divider div in divs)
            {
                foreach (KeyValuePair<uint, Subroom> sub in _subrooms)
                {
                    // Catch and prevent the chance of an infinite loop from dependent subroom bug
                    if (!subsToRemove.Contains(sub.Value.SubroomID) &&
                        sub.Value.HasWallOnLine(div.TopLeft, div.BottomRight))
                    {
                        subsToRemove.Add(sub.Value.SubroomID);
                    }
                }
            }
            return subsToRemove;
        }

        /// <summary>
        /// Creates the logical components for a new physical component, each with a fresh routable
        /// ID. Types without a case get none, and the subroom step below then skips property
        /// objects. Non-Dante entries are enabled, with zero card and Dante values.
        /// </summary>
        private void AddLogicalComponent(PhysicalComponent physComp)
        {
            LogicalComponent logComp = null;
            
            uint newRoutableID = 0;
            switch (physComp.PhysicalComponentType)
            {
                case PhysicalComponentType.Microphone:
                    {
                        newRoutableID = _nextIRoutableID++;
                        logComp = new LogicalComponent(newRoutableID, physComp.Name, string.Empty,
                            LogicalComponentType.Microphone, physComp.ID, physComp.DeviceType,
                            physComp.DeviceDID, physComp.DeviceConnectorIndex, 0, 0, true, 0, 0);
                        _logicalComponents.Add(newRoutableID, logComp);
                        break;
                    }
                case PhysicalComponentType.BasicMicrophone:
                    {
                        newRoutableID = _nextIRoutableID++;
                        logComp = new LogicalComponent(newRoutableID, physComp.Name,  string.Empty,
                            LogicalComponentType.BasicMicrophone, physComp.ID, physComp.DeviceType,
                            physComp.DeviceDID, physComp.DeviceConnectorIndex, 0, 0, true, 0, 0);
                        _logicalComponents.Add(newRoutableID, logComp);
                        break;
                    }
                case PhysicalComponentType.Speaker:
                    {
                        newRoutableID = _nextIRoutableID++;
                        logComp = new LogicalComponent(newRoutableID, physComp.Name,  string.Empty,
                            LogicalComponentType.SpeakerInput, physComp.ID, physComp.DeviceType,
                            physComp.DeviceDID, physComp.DeviceConnectorIndex, 0, 0, true, 0, 0);
                        _logicalComponents.Add(newRoutableID, logComp);
                        break;
                    }
                case PhysicalComponentType.Headphone:
                    {
                        newRoutableID = _nextIRoutableID++;
                        logComp = new LogicalComponent(newRoutableID, physComp.Name,  string.Empty,
                            LogicalComponentType.HeadphoneInput, physComp.ID, physComp.DeviceType,
                            physComp.DeviceDID, physComp.DeviceConnectorIndex, 0, 0, true, 0, 0);
                        _logicalComponents.Add(newRoutableID, logComp);
                        break;
                    }
                // Telco gets two entries, Rx then Tx, with consecutive routable IDs, the same name
                // and the same physical component ID. logComp ends up holding the Tx entry.
                case PhysicalComponentType.Telco:
                    {
                        newRoutableID = _nextIRoutableID++;
                        logComp = new LogicalComponent(newRoutableID, physComp.Name,  string.Empty,
                            LogicalComponentType.TelcoRx, physComp.ID, physComp.DeviceType,
                            physComp.DeviceDID, physComp.DeviceConnectorIndex, 0, 0, true, 0, 0);
                        _logicalComponents.Add(newRoutableID, logComp);


                        newRoutableID = _nextIRoutableID++;
                        logComp = new LogicalComponent(newRoutableID, physComp.Name,  string.Empty,
                            LogicalComponentType.TelcoTx, physComp.ID, physComp.DeviceType,
                            physComp.DeviceDID, physComp.DeviceConnectorIndex, 0, 0, true, 0, 0);
                        _logicalComponents.Add(newRoutableID, logComp);

                        break;
                    }

                case PhysicalComponentType.LineInput:
                    {
                        newRoutableID = _nextIRoutableID++;
                        logComp = new LogicalComponent(newRoutableID, physComp.Name,  string.Empty,
                            LogicalComponentType.LineInput, physComp.ID, physComp.DeviceType,
                            physComp.DeviceDID, physComp.DeviceConnectorIndex, 0, 0, true, 0, 0);
                        _logicalComponents.Add(newRoutableID, logComp);
                        break;
                    }
                case PhysicalComponentType.Output:
                    {
                        newRoutableID = _nextIRoutableID++;
                        logComp = new LogicalComponent(newRoutableID, physComp.Name,  string.Empty,
                            LogicalComponentType.Output, physComp.ID, physComp.DeviceType,
                            physComp.DeviceDID, physComp.DeviceConnectorIndex, 0, 0, true, 0, 0);
                        _logicalComponents.Add(newRoutableID, logComp);
                        break;
                    }
                case PhysicalComponentType.OutputGR:
                    {
                        newRoutableID = _nextIRoutableID++;
                        logComp = new LogicalComponent(newRoutableID, physComp.Name,  string.Empty,
                            LogicalComponentType.OutputGR, physComp.ID, physComp.DeviceType,
                            physComp.DeviceDID, physComp.DeviceConnectorIndex, 0, 0, true, 0, 0);
                        _logicalComponents.Add(newRoutableID, logComp);
                        break;
                    }
                // Dante entries copy card ID and index, enabled state, Dante connector number and
                // Dante index from the physical component.
                case PhysicalComponentType.DanteLineInput:
                    {
                        newRoutableID = _nextIRoutableID++;
                        logComp = new LogicalComponent(newRoutableID, physComp.Name,  string.Empty,
                            LogicalComponentType.DanteLineInput, physComp.ID, physComp.DeviceType,
                            physComp.DeviceDID, physComp.DeviceConnectorIndex, physComp.CardID, physComp.CardIndex, physComp.IsEnabled, physComp.DanteConnectorNum, physComp.DanteIndex);
                        _logicalComponents.Add(newRoutableID, logComp);
                        break;
                    }
                case PhysicalComponentType.DanteOutput:
                    {
                        newRoutableID = _nextIRoutableID++;
                        logComp = new LogicalComponent(newRoutableID, physComp.Name, string.Empty, 
                            LogicalComponentType.DanteOutput, physComp.ID, physComp.DeviceType,
                            physComp.DeviceDID, physComp.DeviceConnectorIndex, physComp.CardID, physComp.CardIndex, physComp.IsEnabled, physComp.DanteConnectorNum, physComp.DanteIndex);
                        _logicalComponents.Add(newRoutableID, logComp);
                        break;
                    }
            }

            // Only the last logical component created is passed on, so for Telco only the Tx entry
            // reaches the subrooms.
            NotifySubroomsOfResourceAddition(physComp.X, physComp.Y, logComp);
        }

        /// <summary>
        /// Asks every subroom whose rectangle contains the point to create property objects for the
        /// logical component; the system subroom is always asked. Nothing happens when
        /// logicalComponent is null.
        /// </summary>
        private void NotifySubroomsOfResourceAddition(Decimal X, Decimal Y, LogicalComponent logicalComponent)
        {
            // First, determine which of the atomic subrooms contain this logical component (physical component)
            List<Subroom> subroomsThisLogCompResideIn = new List<Subroom>();
            foreach (KeyValuePair<uint, Subroom> subroom in _subrooms)
            {
                // This includes combination subrooms and the base subroom as well as atomic ones,
                // because ContainsPoint alone decides.
                if (subroom.Value.ContainsPoint((Double)X, (Double)Y) || subroom.Value.SubroomID == SYS_SUBROOM_ID)
                {
                    subroomsThisLogCompResideIn.Add(subroom.Value);
                }
            }

            if (logicalComponent != null)
            {
                foreach (Subroom sub in subroomsThisLogCompResideIn)
                {
                    sub.CreatePropertyObjects(logicalComponent);
                }
            }
        }

        /// <summary>
        /// Removes every logical component made from the physical component, first from each group
        /// and then from the room. It then tells each subroom containing the component's position
        /// which IDs went. The position comes from _physicalComponents, so this must run before the
        /// physical entry is removed.
        /// </summary>
        private void DeleteDependentLogicalComponents(uint compID)
        {
            // I. Build the list of IRoutable objects to delete through the process of examining logical components
            // contained in the phys comp we're deleting
            List<uint> logCompIDsToDelete = new List<uint>();
            foreach (KeyValuePair<uint, LogicalComponent> pair in _logicalComponents)
            {
                if (pair.Value.PhysicalComponentID == compID)
                {
                    logCompIDsToDelete.Add(pair.Value.ID);
                }
            }
            // II. Delete the logical components from this room and from component groups.
            foreach (uint itemIDToDel in logCompIDsToDelete)
            {
                // Each logical ID is removed from every group, whether or not the group holds it.
                foreach (KeyValuePair<string, ComponentGroup> pair in _componentGroups)
                {
                    pair.Value.RemoveComponent(itemIDToDel);
                }
                _logicalComponents.Remove(itemIDToDel);
            }

            // III. Determine the sub rooms affected by this logical component removal
            List<Subroom> subroomsToNotify = new List<Subroom>();
            // If the physical component is already gone, the subrooms are not notified.
            PhysicalComponent or;
            if (_physicalComponents.TryGetValue(compID, out or))
            {
                foreach (KeyValuePair<uint, Subroom> pair in _subrooms)
                {
                    if (pair.Value.ContainsPoint((Double)or.X, (Double)or.Y))
                    {
                        subroomsToNotify.Add(pair.Value);
                    }
                }

                // IV. Perform the actual subroom notification step (i.e. deleting the appropriate entries from that subroom's device list)
                foreach (Subroom room in subroomsToNotify)
                {
                    // Each affected subroom gets the full list of removed IDs at once.
                    room.HandleLogicalComponentDeletion(logCompIDsToDelete);
                }
            }
        }

        /// <summary>
        /// Puts the base subroom first, then the rest by left edge, with ties broken by right edge,
        /// through insertion. Example: 50-300, 0-50, 0-100 and base come out as base, 0-50, 0-100,
        /// 50-300.
        /// </summary>
        private List<Subroom> SortSubroomsLeftToRight(List<Subroom> roomsToSort)
        {
            List<Subroom> sortedSubrooms = new List<Subroom>();
            // Slot 0 is held for the base subroom by a placeholder with ID 0. If no base subroom
            // arrives, the placeholder is dropped at the end. This relies on no real subroom
            // having ID 0.
            sortedSubrooms.Add(new Subroom(0, String.Empty, new Point(0.0, 0.0), new Point(0.0, 0.0), false, this));
            foreach (var subroom in roomsToSort)
            {
                if (subroom.IsBaseSubroom)
                {
                    sortedSubrooms[0] = subroom;
                    continue;
                }
                if (sortedSubrooms.Count == 1)
                {
                    sortedSubrooms.Add(subroom);
                }
                else
                {
                    // Sorted entries start at index 1. This finds the first whose left edge is not
                    // smaller than the new subroom's.
                    int insertPos = 1;
                    while (insertPos < sortedSubrooms.Count)
                    {
                        if (subroom.TopLeft.X > sortedSubrooms[insertPos].TopLeft.X)
                        {
                            insertPos++;
                            continue;
                        }
                        break;
                    }
                    // Among entries with the same left edge, this steps past those with a smaller
                    // right edge.
                    while (insertPos < sortedSubrooms.Count)
                    {
                        if (subroom.TopLeft.X == sortedSubrooms[insertPos].TopLeft.X)
                        {
                            if (subroom.BottomRight.X > sortedSubrooms[insertPos].BottomRight.X)
                            {
                                insertPos++;
                                continue;
                            }
                        }
                        break;
                    }
                    sortedSubrooms.Insert(insertPos, subroom);
                }
            }
            // Removes the placeholder when no base subroom replaced it.
            if (sortedSubrooms[0].SubroomID == 0)
                sortedSubrooms.RemoveAt(0);
            return sortedSubrooms;
        }

		/// <summary>
        /// Returns the device name based on the baseName and an incrementing integer, with 3 leading digits, that is unique
        /// within the device list as a whole. Also handles special baseName cases where we need the counter to adjust accordingly.
        /// </summary>
        /// <param name="baseName">The name represting the device being added.</param>
        /// <param name="counter">The counter that we need to adjust depending on device type.</param>
        /// <param name="existingNames">A list of the device names already in the device list .</param>
        /// <returns>A unique device name.</returns>
        private string GetNextAvailableName(string baseName, int counter, List<string> existingNames)
        {
            // Adds one to counter before each try and pads to at least three digits. Example: base
            // Fader, counter 0 and existing Fader_001 give Fader_002. From 1000 on, the number
            // simply grows longer. Comparison is case-sensitive.
            string compName;
            do
            {
                compName = baseName + "_" + (++counter).ToString("D3");
            } while(existingNames.Contains(compName));

            return compName;
        }
        #endregion METHODS
        #region Update Physical Component
        /// <summary>
        /// The matches are copied to a list first because DeletePhysicalComponent removes entries
        /// from the dictionary being searched.
        /// </summary>
        internal void DeletePLinkDevice(uint plinkDevID)
        {
            // Every component with the matching device ID is removed.
            List<PhysicalComponent> physComps = _physicalComponents
                .Where(pair => pair.Value.pLinkDevID == plinkDevID)
                .Select(pair => pair.Value)
                .ToList();

            foreach (PhysicalComponent physComp in physComps)
            {
                DeletePhysicalComponent(physComp.ID);
            }
        }

        /// <summary>
        /// Removes the component ID from every group, deletes its logical components and notifies
        /// subrooms, then drops the entry and raises PhysicalComponentRemoved. The event fires even
        /// if the ID was not present.
        /// </summary>
        internal void DeletePhysicalComponent(uint compID)
        {
            foreach (KeyValuePair<string, ComponentGroup> pair in _componentGroups)
            {
                pair.Value.RemoveComponent(compID);
            }

            // Must run before the Remove below, because it reads the component's position to pick
            // the subrooms to notify.
            DeleteDependentLogicalComponents(compID);

            _physicalComponents.Remove(compID);

            if (PhysicalComponentRemoved != null)
            {
                PhysicalComponentRemoved(compID);
            }
        }
        #endregion
        #region ROOM CHANNELS
        /// <summary>
        /// The channel's model ID comes from the shared routable counter, with an empty template
        /// name. The kernel channel ID is kept separately.
        /// </summary>
        internal void AddRoomChannel(RoomChannelType roomChannelType, Kernel.GetRoomChannelNamesDelegate getChannelNamesDel, uint kernChannelID, bool isChannelOwner)
        {
            uint newRoutableID = _nextIRoutableID++;

            _roomChannels.Add(newRoutableID, new RoomChannel(kernChannelID, newRoutableID, roomChannelType, isChannelOwner, getChannelNamesDel, ""));
        }

        /// <summary>
        /// Matches on the kernel channel ID, not the model ID, and ignores unknown ones. Subrooms
        /// are told the model ID before the channel leaves the dictionary.
        /// </summary>
        internal void DeleteRoomChannel(uint kernelRoomChannelID)
        {
            RoomChannel channelToDelete = null;

            foreach (var pair in _roomChannels)
            {
                if (pair.Value.KernelRoomChannelID == kernelRoomChannelID)
                {
                    channelToDelete = pair.Value;
                    break;
                }
            }

            if (channelToDelete == null)
            {
                return;
            }

            // Room channels go through the same subroom deletion path as logical components, keyed
            // by their routable ID.
            List<uint> ids = new List<uint>();
            ids.Add(channelToDelete.ID);
            foreach (var pair in _subrooms)
            {
                pair.Value.HandleLogicalComponentDeletion(ids);
            }

            _roomChannels.Remove(channelToDelete.ID);
        }
        #endregion ROOM CHANNELS
        #region RMR OBJECT CONVERSIONS
        /// <summary>
        /// Produces the CPhysicalRoom that the matching constructor reads back. Each array is sized
        /// to its collection and filled in enumeration order.
        /// </summary>
        internal CPhysicalRoom GetRmrObject()
        {
            CPhysicalRoom cPhysRoom = new CPhysicalRoom();

            cPhysRoom.Name = _name;
            cPhysRoom.ID = _ID;
            cPhysRoom.IsSystemRoom = _isSystemRoom;
            // Height and width lose their fractional part in the ushort cast, and the order index
            // is narrowed to a byte.
            cPhysRoom.Height = (ushort)_physRoomHeight;
            cPhysRoom.Width = (ushort)_physRoomWidth;
            cPhysRoom.OrderIndex = (byte)_orderIndex;
            
            cPhysRoom.NextDividerID = _nextDividerID;
            cPhysRoom.NextPhysicalComponentID = _nextPhysicalComponentID;
            cPhysRoom.NextGatingGroupID = _nextGatingGroupID;
            cPhysRoom.NextRoutableID = _nextIRoutableID;
            cPhysRoom.NextScheduledEventID = _nextScheduledEventID;
            cPhysRoom.NextSubroomID = _nextSubroomID;

            int i = 0;
            i = 0;
            CSubroom[] cSubrooms = new CSubroom[_subrooms.Count];
            foreach (var pair in _subrooms)
            {
                CSubroom sub = pair.Value.GetRmrObject();
                cSubrooms[i++] = sub;
            }
            cPhysRoom.Subrooms = cSubrooms;

            i = 0;
            CPhysicalComponent[] cPhysComps = new CPhysicalComponent[_physicalComponents.Count];
            foreach (var pair in _physicalComponents)
            {
                CPhysicalComponent comp = pair.Value.GetRmrObject();
                cPhysComps[i++] = comp;
            }
            cPhysRoom.PhysicalComponents = cPhysComps;

            i = 0;
            CLogicalComponent[] cLogComps = new CLogicalComponent[_logicalComponents.Count];
            foreach (var pair in _logicalComponents)
            {
                CLogicalComponent comp = pair.Value.GetRmrObject();
                cLogComps[i++] = comp;
            }
            cPhysRoom.LogicalComponents = cLogComps;

            i = 0;
            CDivider[] cDivs = new CDivider[_dividers.Count];
            foreach (var pair in _dividers)
            {
                CDivider div = pair.Value.GetRmrObject();
                cDivs[i++] = div;
            }
            cPhysRoom.Dividers = cDivs;

            i = 0;
            CComponentGroup[] cCompGroups = new CComponentGroup[_componentGroups.Count];
            foreach (var pair in _componentGroups)
            {
                CComponentGroup compGroup = pair.Value.GetRmrObject();
                cCompGroups[i++] = compGroup;
            }
            cPhysRoom.ComponentGroups = cCompGroups;

            i = 0;
            CRoomChannel[] cRoomChannels = new CRoomChannel[_roomChannels.Count];
            foreach (var pair in _roomChannels)
            {
                CRoomChannel crc = pair.Value.GetRmrObject();
                cRoomChannels[i++] = crc;
            }
            cPhysRoom.RoomChannels = cRoomChannels;

            i = 0;
            CDeviceResource[] cDeviceResources = new CDeviceResource[_deviceResources.Count];
            foreach (var pair in _deviceResources)
            {
                CDeviceResource cdr = pair.Value.GetRmrObject();
                cDeviceResources[i++] = cdr;
            }
            cPhysRoom.DeviceResources = cDeviceResources;

            i = 0;
            CGatingGroup[] cGatingGroups = new CGatingGroup[_gatingGroups.Count];
            foreach (var pair in _gatingGroups)
            {
                CGatingGroup g = pair.Value.GetRmrObject();
                cGatingGroups[i++] = g;
            }
            cPhysRoom.GatingGroups = cGatingGroups;

            i = 0;
            CTimedEvent[] cTimedEvents = new CTimedEvent[_scheduledEvents.Count];
            foreach (var pair in _scheduledEvents)
            {
                CTimedEvent te = pair.Value.GetRmrObject();
                cTimedEvents[i++] = te;
            }
            cPhysRoom.TimedEvents = cTimedEvents;

            i = 0;
            // Macros are sized by the container's Count and filled in its enumeration order.
            CMacro[] cMacros = new CMacro[_macros.Count];
            foreach (var m in _macros)
            {
                CMacro macro = m.GetRmrObject();
                cMacros[i++] = macro;
            }
            cPhysRoom.Macros = cMacros;

            i = 0;
            CController[] cControllers = new CController[_controllers.Count];
            foreach (Controller controller in _controllers)
            {
                cControllers[i++] = controller.GetRmrObject();
            }
            cPhysRoom.Controllers = cControllers;

            return cPhysRoom;
        }
        #endregion

        #region Newly Added From Work w/ RoomR
        /// <summary>
        /// Looks only in device resources, returning null for unknown IDs.
        /// </summary>
        public IRoutable GetDeviceResourceByID(uint targetID)
        {
            if (_deviceResources.ContainsKey(targetID))
                return _deviceResources[targetID];
            else
                return null;
        }

        /// <summary>
        /// Checks logical components, then device resources, then room channels. Because all three
        /// draw IDs from the shared routable counter, an ID from that counter matches at most one.
        /// Gating groups and component groups are not searched.
        /// </summary>
        public IRoutable GetIRoutableObject(uint iRoutableID)
        {
            if (_logicalComponents.ContainsKey(iRoutableID))
                return _logicalComponents[iRoutableID];
            else if (_deviceResources.ContainsKey(iRoutableID))
                return _deviceResources[iRoutableID];
            else if (_roomChannels.ContainsKey(iRoutableID))
                return _roomChannels[iRoutableID];
            return null;
        }

        public string GetRoomName(uint roomId)
        {
            // Returns null when no subroom has the ID.
            return Subrooms.Where(s => roomId == s.Key).Select(s => s.Value.Name).FirstOrDefault();
        }

        /// <summary>
        /// Always sorted by name.
        /// </summary>
        public IEnumerable<RoomChannel> GetRoomChannels(RoomChannelType channelType)
        {
            return GetRoomChannels(channelType, true);
        }

        /// <summary>
        /// Returns the same list as GetAllGatingGroups, in dictionary order.
        /// </summary>
        public IEnumerable<GatingGroup> GetGatingGroups()
        {
            return GetAllGatingGroups();
        }


        #endregion
        #region Device-Specific Physical Component Updates
        /// <summary>
        /// Uses the first key in dictionary order. On an empty room, FirstOrDefault yields 0 and
        /// the indexer throws KeyNotFoundException.
        /// </summary>
        public DeviceInfo.ProductID GetFirstPhysicalCompDeviceType()
        {
            uint firstPhysCompKey = _physicalComponents.Keys.FirstOrDefault();
            return _physicalComponents[firstPhysCompKey].DeviceType;
        }

        #endregion
    }
}
