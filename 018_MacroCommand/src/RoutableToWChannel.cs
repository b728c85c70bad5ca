/*
 * Builds lists of routable room resources and turns channel types into wrapper objects. The list
 * helpers read an IRoomResources and always return a fresh list, which is empty when the room is
 * null. The Dante variants differ only in the component-type flag mask they pass. The
 * GetPropertyObject overloads chain together: a routable type, product ID and connector index
 * first give a CChannel from a factory. That CChannel is then handed to a switch that wraps it in
 * the matching W class and copies the routable's name. IsInputObj and IsOutputObj classify a
 * routable by its type, and a type-to-type map turns a C object's exact runtime type into the
 * display name of its wrapper.
 */
using System;
using System.Collections.Generic;

using IxteLix; // for most types used in this file.

using Model.Interfaces;

using RoomRWrappers;
using RoomRWrappers.Interfaces;
using RoomRWrappers.Helper;


using static Common.Utahsystem;
using Common.Interfaces;
using Common.Devices;


namespace MacroCommand
{
    public static class RoutableToWChannel
    {
        /// <summary>
        /// Flag mask of logical component kinds, combined with bitwise OR and passed to
        /// GetLogicalComponents by GetRoomResourcesExcludingDante; it leaves out the two Dante card
        /// flags that the next mask adds.
        /// </summary>
        private static LogicalComponentType _allComponentTypes = LogicalComponentType.ForceInputSelector | LogicalComponentType.Switcher1 | LogicalComponentType.GraphicEqualizer |
                                                               LogicalComponentType.Ducker | LogicalComponentType.GatingGroup | LogicalComponentType.Submix;

        /// <summary>
        /// The same mask as above plus DanteCardInputs and DanteCardOutputs; it is used by
        /// GetRoomResourcesIncludingDante, so the two list methods differ only by these two flags.
        /// </summary>
        private static LogicalComponentType _allRoutableComponentTypes = LogicalComponentType.ForceInputSelector | LogicalComponentType.Switcher1 | LogicalComponentType.GraphicEqualizer |
                                                                      LogicalComponentType.Ducker | LogicalComponentType.GatingGroup | LogicalComponentType.Submix | LogicalComponentType.DanteCardInputs | LogicalComponentType.DanteCardOutputs;

        /// <summary>
        /// Collects the logical components that match the non-Dante mask, then the input/output
        /// card device resources, into a new list. A null room yields an empty list rather than
        /// null, so callers can iterate without checking.
        /// </summary>
        public static List<IRoutable> GetRoomResourcesExcludingDante(this IRoomResources room)
        {
            List<IRoutable> roomResouces = new List<IRoutable>();

            if (null != room)
            {
                roomResouces.AddRange(room.GetLogicalComponents(_allComponentTypes));
                // Card resources are appended after the logical components, so in the result every
                // logical component comes before every card.
                roomResouces.AddRange(room.GetDeviceResources(DeviceResourceType.InputOutputCard));
            }

            return roomResouces;
        }

        /// <summary>
        /// Works like GetRoomResourcesExcludingDante, except that the mask also requests Dante card
        /// inputs and outputs; the card device resources are still added afterwards.
        /// </summary>
        public static List<IRoutable> GetRoomResourcesIncludingDante(this IRoomResources room)
        {
            List<IRoutable> roomResouces = new List<IRoutable>();

            if (null != room)
            {
                roomResouces.AddRange(room.GetLogicalComponents(_allRoutableComponentTypes));
                roomResouces.AddRange(room.GetDeviceResources(DeviceResourceType.InputOutputCard));
            }

            return roomResouces;
        }

        /// <summary>
        /// Copies all component groups of the room into a new list that the caller owns; a null
        /// room gives an empty list.
        /// </summary>
        public static List<IRoutable> GetComponentGroups(this IRoomResources room)
        {
            List<IRoutable> roomResources = new List<IRoutable>();

            if (null != room)
            {
              roomResources.AddRange(room.GetAllComponentGroupsToList());
            }

            return roomResources;
        }

        /// <summary>
        /// Returns every component group of the room, the same contents as GetComponentGroups but
        /// typed as IEnumerable; a null room again yields an empty sequence.
        /// </summary>
        public static IEnumerable<IRoutable> GetComponentGroupsExludingDante(this IRoomResources room)
        {
            List<IRoutable> roomResources = new List<IRoutable>();

            if (null != room)
            {
                roomResources.AddRange(room.GetAllComponentGroupsToList());
            }

            return roomResources;
        }

        /// <summary>
        /// Create a CChannel when not given one. 
        /// </summary>
        /// <param name="routableType"></param>
        /// <param name="deviceType"></param>
        /// <param name="connectorIndex"></param>
        /// <returns></returns>
        public static CChannel GetPropertyObject(RoutableType routableType, DeviceInfo.ProductID deviceType, int connectorIndex)
        {
            // The int index is narrowed to UInt16. In the default unchecked context 65536 becomes
            // 0 and -1 becomes 65535, so callers must keep the index within 0..65535.
            return DeviceChannelPropertyObjectFactory.GetPropertyObject(deviceType, routableType, (UInt16)connectorIndex);
        }

        /// <summary>
        /// Builds the wrapper in two steps: the factory creates a CChannel for the routable's type,
        /// device and connector, then the IRoutable overload wraps it and copies the name.
        /// iRoutable must not be null here, because its RoutableType is read before the later null
        /// check is reached.
        /// </summary>
        public static IWChannel GetPropertyObject(this IRoutable iRoutable, DeviceInfo.ProductID deviceType, int connectorIndex)
        {
            CChannel cChannel = GetPropertyObject(iRoutable.RoutableType, deviceType, connectorIndex);
            return GetPropertyObject(iRoutable, cChannel);
        }


        /// <summary>
        /// Picks the wrapper class by routableType. With a property object, the wrapper is built
        /// around it after an 'as' cast to the expected C type; without one, a default wrapper is
        /// created. Types with no case, and the two Dante-card cases that only break, return null.
        /// </summary>
        public static IWChannel GetPropertyObject(RoutableType routableType, CChannel propertyObj = null)
        {
            IWChannel roomR = null;
            switch (routableType)
            {
                case RoutableType.BasicMicrophone:
                    if (null != propertyObj)
                    {
                        // If propertyObj is a different C subtype, the 'as' cast gives null, and
                        // that null is what the constructor receives; the same holds for every
                        // case below.
                        roomR = new WBasicMicrophone(propertyObj as CBasicMicrophone);
                    }
                    else
                    {
                        roomR = new WBasicMicrophone();
                    }
                    break;
                case RoutableType.Microphone:
                    if (null != propertyObj)
                    {
                        roomR = new WMicrophone(propertyObj as CMicrophone);
                    }
                    else
                    {
                        roomR = new WMicrophone();
                    }
                    break;
                case RoutableType.BeamformingMic:
                    if (null != propertyObj)
                    {
                        roomR = new WBeamFormingMicrophone(propertyObj as CBeamFormingMicrophone);
                    }
                    else
                    {
                        roomR = new WBeamFormingMicrophone();
                    }
                    break;
                case RoutableType.Input:
                    if (null != propertyObj)
                    {
                        roomR = new WInput(propertyObj as CInput);
                    }
                    else
                    {
                        roomR = new WInput();
                    }
                    break;
                case RoutableType.Output:
                    if (null != propertyObj)
                    {
                        roomR = new WOutput(propertyObj as COutput);
                    }
                    else
                    {
                        roomR = new WOutput();
                    }
                    break;
                case RoutableType.OutputGR:
                    if (null != propertyObj)
                    {
                        roomR = new WOutputGR(propertyObj as COutputGR);
                    }
                    else
                    {
                        roomR = new WOutputGR();
                    }
                    break;
                case RoutableType.TelcoRx:
                    if (null != propertyObj)
                    {
                        roomR = new WTelcoReceive(propertyObj as CTelcoReceive);
                    }
                    else
                    {
                        roomR = new WTelcoReceive();
                    }
                    break;
                case RoutableType.TelcoTx:
                    if (null != propertyObj)
                    {
                        roomR = new WTelcoTransmit(propertyObj as CTelcoTransmit);
                    }
                    else
                    {
                        roomR = new WTelcoTransmit();
                    }
                    break;
                case RoutableType.Submix:
                    if (null != propertyObj)
                    {
                        roomR = new WSubmix(propertyObj as CSubmix);
                    }
                    else
                    {
                        roomR = new WSubmix();
                    }
                    break;
                case RoutableType.Fader:
                    if (null != propertyObj)
                    {
                        roomR = new WFader(propertyObj as CFader);
                    }
                    else
                    {
                        roomR = new WFader();
                    }
                    break;
                case RoutableType.Input_DCI:
                    break;
                case RoutableType.Output_DCO:
                    break;
            }
            return roomR;
        }

        /// <summary>
        /// Returns null for a null routable; otherwise it wraps through the type switch. For
        /// example, a routable of type Output named X with no property object gives a new WOutput
        /// whose Name is X.
        /// </summary>
        public static IWChannel GetPropertyObject(this IRoutable iRoutable, CChannel propertyObj = null)
        {
            if (null == iRoutable)
            {
                return null;
            }
            // The name is copied only when the switch produced a wrapper; otherwise the null
            // result passes through unchanged.
            IWChannel roomR = GetPropertyObject(iRoutable.RoutableType, propertyObj);
            if (null != roomR)
            {
                roomR.Name = iRoutable.Name;
            }
            return roomR;
        }

        /// <summary>
        /// Returns true for types that carry an input side. channel must not be null, since its
        /// RoutableType is read directly. Fader and Submix also appear in IsOutputObj, so both
        /// methods return true for them.
        /// </summary>
        public static bool IsInputObj(this IRoutable channel)
        {
            if (channel.RoutableType == RoutableType.Fader ||
                channel.RoutableType == RoutableType.Submix ||
                channel.RoutableType == RoutableType.Microphone ||
                channel.RoutableType == RoutableType.Input ||
                channel.RoutableType == RoutableType.BeamformingMic ||
                channel.RoutableType == RoutableType.DanteLineInput ||
                channel.RoutableType == RoutableType.TelcoRx ||
                channel.RoutableType == RoutableType.Input_DCI ||
                channel.RoutableType == RoutableType.BasicMicrophone)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counterpart of IsInputObj. Microphone types are absent here, so a BasicMicrophone,
        /// Microphone or BeamformingMic gives false. Like IsInputObj, it reads channel without a
        /// null check.
        /// </summary>
        public static bool IsOutputObj(this IRoutable channel)
        {
            //CMicrophone does not contain an output
            if (channel.RoutableType == RoutableType.Fader ||
                channel.RoutableType == RoutableType.Submix ||
                channel.RoutableType == RoutableType.OutputGR ||
                channel.RoutableType == RoutableType.Output ||
                channel.RoutableType == RoutableType.TelcoTx ||
                channel.RoutableType == RoutableType.DanteOutput ||
                channel.RoutableType == RoutableType.Output_DCO)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps each C property class to its W wrapper class. Entries with a null value are known
        /// types that have no wrapper, and GetDisplayNameForPhysicalObject treats them like types
        /// that are not listed at all.
        /// </summary>
        private static Dictionary<Type, Type> roomrToWrapperMap = new Dictionary<Type, Type>
        { 
            { typeof (CBasicMicrophone) , typeof (WBasicMicrophone) },
            { typeof (CBeamFormingMicrophone) , typeof(WBeamFormingMicrophone)},
            { typeof (CMicrophone) , typeof (WMicrophone) },
            { typeof (CInput) , typeof (WInput) },
            { typeof (COutput) , typeof (WOutput) },
            { typeof (COutputGR) , typeof (WOutputGR) },
            { typeof (CFader) , typeof (WFader) },
            { typeof (CDelay), typeof (WDelay) },
            { typeof (CAutomaticGainControl), typeof (WAutomaticGainControl) },
            { typeof (CCompressor), typeof (WCompressor) },
            { typeof (CNoiseCancellation), typeof (WNoiseCancellation) },
            { typeof (CFilter), typeof (WFilter) },
            { typeof (CGate), typeof (WGate) },
            { typeof (CSubmix), typeof (WSubmix) },
            { typeof (CGatingGroupProps), typeof (WGatingGroupProps) },
            { typeof (CTelcoTransmit), typeof (WTelcoTransmit) },
            { typeof (CTelcoReceive), typeof (WTelcoReceive) },
            { typeof (CVirtualReference), typeof (WVirtualReference) },
            { typeof (CLimiter), typeof (WLimiter) },
            { typeof (CEQBand), typeof (WEQBand) },
            { typeof (CMeter), typeof (WMeter) },
            { typeof (CGraphicEqualizer), typeof (WGraphicEqualizer) },
            { typeof (CDanteInput), null },
            { typeof (CDanteOutput), null },
            { typeof (CGatingGroup), null },
            { typeof (CDucker), null },
            { typeof (CCobraNet), null },
            { typeof (CSignalGenerator), null }
        };


        /// <summary>
        /// Looks up the wrapper type by the object's exact runtime type and returns the display
        /// name that ReflectionHelpers reads from it. physicalObj must not be null, because GetType
        /// is called on it. A subclass of a listed type does not match, so it falls through like
        /// any unlisted type.
        /// </summary>
        public static string GetDisplayNameForPhysicalObject(object physicalObj)
        {
            if (roomrToWrapperMap.ContainsKey(physicalObj.GetType()))
            {
                Type wrapperType = roomrToWrapperMap[physicalObj.GetType()];
                if (null != wrapperType)
                {
                    return ReflectionHelpers.GetDisplayName(wrapperType);
                }
            }
            // Fixed fallback string, returned both for unlisted types and for listed types whose
            // wrapper is null, for example a CDucker.
            return "DEADBEEF";
        }
    }
}
