using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

using Model;
using Model.Interfaces;

using Common.Attributes;
using Common.Converters;
using Common.Devices;
using static Common.Devices.DeviceCardInfo;
using static Common.Devices.DeviceInfo;
using static Common.Utahsystem;

using IxteLix;

using Slf;

using RoomRWrappers;
using RoomRWrappers.Helper;
using RoomRWrappers.Interfaces;

namespace MacroCommand
{
    /// <summary>
    /// Class to walk through the model to retrieve values based on a "hierarchy list".
    /// Has methods that translate from string to CLocationID and other way around
    /// 
    /// Error cases : different logical components have same names. Because untah supports 2 different systems controllers with
    /// same names, GetRoom will cause errors. Hopefully no room will have the same name.
    /// 
    /// </summary>
    public static class ModelWalker
    {

        /// <summary>
        /// Mapping of IxteLix constants CIDNode.Type to Logical Component Types
        /// </summary>
        static Dictionary<Constants.EObjects, LogicalComponentType> RoomrToModelMap = new Dictionary<Constants.EObjects, LogicalComponentType>()
        {
            { Constants.EObjects.EO_GUI_PROCESS_GROUPS , LogicalComponentType.GroupConnector },
            { Constants.EObjects.EO_USB_GROUPS , LogicalComponentType.USBRouterGroup },
            { Constants.EObjects.EO_CONTROLGROUPS , LogicalComponentType.Control},
            { Constants.EObjects.EO_MIXER , LogicalComponentType.Mixer },
            { Constants.EObjects.EO_GAIN , LogicalComponentType.AudioLevel },
            { Constants.EObjects.EO_SWITCHER , LogicalComponentType.Switcher },
            { Constants.EObjects.EO_SWITCHERAUTOMIX , LogicalComponentType.SwitcherAutomix },
            { Constants.EObjects.EO_ECHOCANCELLER , LogicalComponentType.EchoCanceller },
            { Constants.EObjects.EO_DELAY , LogicalComponentType.Delay },
            { Constants.EObjects.EO_DANTE , LogicalComponentType.Dante },
            { Constants.EObjects.BasicMicrophone , LogicalComponentType.BasicMicrophone },
            { Constants.EObjects.OutputGR , LogicalComponentType.OutputGR }
        };

        /// <summary>
        /// Returns true if symbol found. False otherwise.
        /// </summary>
        public static bool FindSymbol(IRoomResources roomModel, string locationId)
        {
            Tuple<Type, object> objInstance = GetModelInstanceOfLocation(roomModel, locationId);
            if (objInstance != null && objInstance.Item1 != null && objInstance.Item2 != null)
            {
                return true;
            }
            return false;
        }

        #region [ GetLocationData ]

        /// <summary>
        /// Get a location id from a string in the following format: LocationString.PropertyAccessor[.settingId]
        /// NOTE: use _- so you can find symbol in one line
        /// var us = ModelWalker.GetLocationData(rm, TestHelper._boardId);
        ///            _ = us;
        /// </summary>
        public static Utils.LocationData GetLocationData(IRoomResources roomModel, string locationStr)
        {
            Utils.LocationData location = Utils.NullLocationData.GetInstance();
            Utils.GroupData group = Utils.NullGroupData.GetInstance();

            // check to see if they are looking at a group
            StringBuilder tempLocation = new StringBuilder();
            // Only the root segment is tested as a group name, and only a group with members
            // counts. A group named root then attaches GroupData while the full string is still
            // resolved as a location.
            ComponentGroup grp = GetGroup(roomModel, Utils.LocationData.GetLocationRoot(locationStr));
            if (grp != null)
            {
                group = new Utils.GroupData(grp.ID, grp.LogicalCompGroupType, grp.Name);
            }

            tempLocation.Append(locationStr);
            string tstLocStr = tempLocation.ToString();
            CLocationID tstLocId = ModelWalker.StringToLocationID(roomModel, tstLocStr);
            if (tstLocId != null)
            {
                // When the path does not resolve, the shared null-object instance is returned
                // instead of null. Callers compare by reference against NullLocationData.
                location = new Utils.LocationData(tstLocStr, tstLocId, group);
            }

            return location;
        }

        #endregion

        #region [ Validation of the Property Name given a location]

        /// <summary>
        /// Validate that the propertyName given exists for the Object located n the Location 
        /// </summary>
        /// <param name="roomModel"></param>
        /// <param name="srcLoc"></param>
        /// <param name="propertyName"></param>
        /// <returns>true it is a valid Property name for the source location</returns>
        public static bool ValidatePropertyName(IRoomResources roomModel, string srcLoc, string propertyName)
        {
            return ModelWalker.GetPropertyInfoAtLocation(roomModel, srcLoc, propertyName) != null;
        }

        #endregion

        #region [ Preset Validation ]

        /// <summary>
        /// Validate if Preset exists
        /// </summary>
        /// <param name="roomModel"></param>
        /// <param name="presetName"></param>
        /// <returns>true if Preset exists</returns>
        public static bool PresetExists(IRoomResources roomModel, string presetName)
        {
            foreach (uint key in roomModel.RoomPresets.Keys)
            {
                // Names are compared with ordinal case-sensitive equality across every preset list
                // in the model. The first match in any list returns true.
                var presets = roomModel.RoomPresets[key].Where(p => p.Name == presetName);
                if (presets != null)
                {
                    Preset p = presets.FirstOrDefault();
                    if (p != null)
                    {
                        return true; // presetName is in the model
                    }
                }
            }
            return false;
        }

        #endregion

        #region [ Audio Configuration Validation ]

        /// <summary>
        /// Validate if Audio Configuration exists
        /// </summary>
        /// <param name="roomModel"></param>
        /// <param name="acCfgName"></param>
        /// <returns>true if Audio Configuration exists</returns>
        public static bool AudioConfigExists(IRoomResources roomModel, string acCfgName)
        {
            foreach (uint key in roomModel.RoomAudioConfigurations.Keys)
            {
                // Same rule as for presets: a case-sensitive name match in any configuration list.
                var acCfgs = roomModel.RoomAudioConfigurations[key].Where(p => p.Name == acCfgName);
                if (acCfgs != null)
                {
                    AudioConfiguration cfg = acCfgs.FirstOrDefault();
                    if (cfg != null)
                    {
                        return true; // Audio Config is in the model
                    }
                }
            }
            return false;
        }

        #endregion

        #region [ LocationID to and from string conversion methods ]

        /// <summary>
        /// Converts a string representing heirarchy path (same format as RoomR Script files)
        /// to a LocationID
        /// </summary>
        /// <param name="roomModel"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static CLocationID StringToLocationID(IRoomResources roomModel, string p)
        {
            CLocationID locationId = null;

            // The resolved object's own LocationID property is preferred. Only when that lookup
            // fails is the ID taken from the device channel factory, based on the component's
            // routable type.
            Tuple<PropertyInfo, object> t = ModelWalker.GetInstanceOfPropertyAtLocation(roomModel, p, "LocationID");
            if (t != null)
            {
                locationId = t.Item2 as CLocationID;
            }
            else
            {
                // Item2 is read without a null check, so a null roomModel (which makes the call
                // return null) throws here.
                LogicalComponent c = ModelWalker.GetModelInstanceOfLocation(roomModel, p).Item2 as LogicalComponent;
                if (c != null)
                {
                    RoutableType itemType = c.RoutableType;
                    if (itemType == RoutableType.DANTERx)
                    {
                        // DanteIndex is one-based and the factory index is zero-based; DanteIndex
                        // 1 selects factory index 0. A DanteIndex of 0 wraps to 65535 in the
                        // ushort cast.
                        CDanteInput i = DeviceChannelPropertyObjectFactory.GetDanteInputPropObject(c.DeviceType, DeviceCardType.TesiraForteDante, (ushort)(c.DanteIndex - 1));
                        if (i != null)
                        {
                            locationId = i.LocationID;
                        }
                    }
                    else if (itemType == RoutableType.DANTETx)
                    {
                        CDanteOutput o = DeviceChannelPropertyObjectFactory.GetDanteOutputPropObject(c.DeviceType, DeviceCardType.TesiraForteDante, (ushort)(c.DanteIndex - 1));
                        if (o != null)
                        {
                            locationId = o.LocationID;
                        }
                    }
                    else
                    {
                        CChannel channelInstance = DeviceChannelPropertyObjectFactory.GetPropertyObject(c.DeviceType, c.RoutableType, (ushort)c.DeviceConnectorIndex);
                        if (channelInstance != null)
                        {
                            locationId = channelInstance.LocationID;
                        }
                    }
                }
            }

            return locationId;
        }

        /// <summary>
        /// Takes a location id trys to find the string heirarchy path associated with it
        /// e.g. System.Configuration.Channel1
        /// </summary>
        /// <param name="roomModel"></param>
        /// <param name="locationId"></param>
        /// <returns></returns>
        public static string LocationIDToString(IRoomResources roomModel, CLocationID locationId)
        {
            string result = string.Empty;
            StringBuilder builder = new StringBuilder();
            uint compId = uint.MaxValue;
            // These sentinels are left in place when the ID has fewer nodes than their branch
            // reads; they are passed on to the physical-address lookup unchanged.
            LogicalComponentType compType = (LogicalComponentType)Byte.MaxValue;
            uint deviceConnectorIndex = uint.MaxValue;
            // Location IDs do not carry the device type, so the device type of the first physical
            // component is assumed for every lookup.
            ProductID deviceType = roomModel.GetFirstPhysicalCompDeviceType();

            if (locationId.IDNode.Count() >= 1)
            {
                Constants.EObjects itemType = (Constants.EObjects)locationId.IDNode[0].Type;
                deviceConnectorIndex = locationId.IDNode[0].ObjectID;
            }
            if (locationId.IDNode.Count() >= 2)
            {
                // A node type missing from RoomrToModelMap throws KeyNotFoundException.
                compType = ModelWalker.RoomrToModelMap[(Constants.EObjects)locationId.IDNode[1].Type];
                compId = locationId.IDNode[1].ObjectID;
            }

            IEnumerable<LogicalComponent> lcs = roomModel.GetLogicalComponentsByPhysicalAddress(deviceConnectorIndex, deviceType, compId, compType);
            if (lcs.Count() > 1)
            {
                // The protocol path names one component only at device connector, device type,
                // component id and component type. More than one match means the path cannot be
                // resolved, so it throws rather than picking one.
                throw new InvalidOperationException("more then one logical component from GetLogicalGetLogicalComponentsByPhysicalAddress");
            }

            LogicalComponent lc = lcs.SingleOrDefault();
            if (lc != null)
            {
                builder.Append(lc.Name);
            }
            else
            {
                return string.Empty;
            }

            if (locationId.IDNode.Count() > 2)
            {
                // will need to convert each LocationID into an object type and find the display name and build a name out of this e.g. Filter1.
                IWChannel channel = RoutableToWChannel.GetPropertyObject(lc, deviceType, (int)compId);

                List<string> lst = new List<string>();
                // This walks prefixes of the location ID from the longest (all nodes) down to two
                // nodes. Each prefix is looked up as a local object on the channel. For a
                // four-node ID, the prefixes have 4, 3 and 2 nodes.
                for (int i = locationId.IDNode.Count(); i > 1; i -= 1)
                {
                    CLocationID partial = new CLocationID();
                    partial.IDNode = new CIDNode[i];
                    for (int j = 0; j < i; j++)
                    {
                        partial.IDNode[j] = new CIDNode(locationId.IDNode[j]);
                    }
                    partial.Count = (byte)i;

                    object myobj = channel.DsObj.GetLocalObject(partial);
                    // look for the name
                    string dispName = RoutableToWChannel.GetDisplayNameForPhysicalObject(myobj);

                    if (!string.IsNullOrWhiteSpace(dispName))
                    {
                        CFilter filt = myobj as CFilter;
                        if (filt != null)
                        {
                            // Filter and band IDs are zero-based in the object but one-based in
                            // the path. A filter with ID 0 and display name "Filter" becomes
                            // "Filter1", which FindFilters turns back into ID 0.
                            lst.Add(string.Format("{0}{1}", dispName, filt.ID + 1));
                        }
                        else
                        {
                            CEQBand band = myobj as CEQBand;
                            if (band != null)
                            {
                                lst.Add(string.Format("{0}{1}", dispName, band.ID + 1));
                            }
                            else
                            {
                                lst.Add(string.Format("{0}", dispName));
                            }
                        }
                    }
                }

                // After the reverse, the list runs from the shortest prefix to the longest. The
                // first entry belongs to the two-node prefix, which is the component already
                // written from lc.Name, so the loop below starts at index 1.
                lst.Reverse();
                for (int i = 1; i < lst.Count(); i++)
                {
                    builder.AppendFormat(".{0}", lst[i]);
                }
            }

            return builder.ToString();
        }


        #endregion

        #region [ REFLECTION / Model Instance Helpers ]

        /// <summary>
        /// 
        /// </summary>
        /// <param name="roomModel"></param>
        /// <param name="locationList"></param>
        /// <returns>pair containing the Type and the Instance of the object</returns>
        public static Tuple<Type, object> GetModelInstanceOfLocation(IRoomResources roomModel, string locationList)
        {
            Type objType = null;
            object objInstance = null;

            if (roomModel == null)
            {
                // A null model gives null, while an unresolvable path gives a tuple holding nulls.
                // Callers check for both.
                return null;
            }

            // The path must not be null; Split is called without a check.
            foreach (string symbol in locationList.Split('.'))
            {
                if (!string.IsNullOrWhiteSpace(symbol))
                {
                    // Only the first non-blank segment is resolved as a component or group name.
                    // Every later segment is resolved against the object reached so far. Empty
                    // segments, as in "A..B", are skipped.
                    if (objType == null && objInstance == null)
                    {
                        Tuple<Type, object> t = GetComponent(roomModel, symbol);
                        if (t != null)
                        {
                            objType = t.Item1;
                            objInstance = t.Item2;
                        }
                    }
                    else if (objInstance != null && objType != null)
                    {
                        Tuple<Type, object> t = FindFilters(objType, objInstance, symbol);
                        if (t != null)
                        {
                            objType = t.Item1;
                            objInstance = t.Item2;
                            // A matched filter or band segment replaces the current object. The
                            // continue skips the property lookup, because "Filter2" is not a
                            // property name.
                            continue;
                        }

                        PropertyInfo pinfo = GetPropertyInfo(symbol, objType);
                        if (pinfo == null)
                        {
                            // Once a segment fails to resolve, both values stay null for the
                            // remaining segments, since neither branch above applies. The method
                            // then returns a tuple of nulls instead of null.
                            objInstance = null;
                            objType = null;
                        }
                        else
                        {
                            objType = pinfo.PropertyType;
                            objInstance = pinfo.GetValue(objInstance, null);
                        }
                    }
                }
            }
            return new Tuple<Type, object>(objType, objInstance);
        }

        /// <summary>
        /// Returns a specific property of an object at a given location.
        /// e.g. 
        /// the system controller has a property called system name
        /// 
        /// Example Call:
        /// 
        ///    Tuple<PropertyInfo, object> x = ModelWalker.GetInstanceOfPropertyAtLocation(rm, "MMC-6.System", "Name");
        ///    var pinfo = x.Item1;
        ///    var tempobj = x.Item2;
        ///    if(tempobj != null) {    // it's a string so game done here!
        ///    //    Console.WriteLine(tempobj);
        ///    }
        ///    else {
        ///    }
        ///    
        /// Example 2: Get the LocationId object from a symbol
        ///    Tuple<PropertyInfo, object> x = ModelWalker.GetInstanceOfPropertyAtLocation(roomModel, gainSym, "LocationId");
        ///    var pinfo = x.Item1;
        ///    var locId = x.Item2 as CLocationID;
        ///    if(locId != null) {
        ///        //Console.WriteLine("{0}", locId.ToCodeStyle());
        ///    }
        ///    else {
        ///    }
        /// </summary>
        /// <param name="roomModelDomain"></param>
        /// <param name="locationlist">.'s seperated list defining location</param>
        /// <param name="propName">Name of the property on a particular object to access</param>
        /// <returns>an instance of an object that is a property of a particular object at a location in the source control system. e.g. would return what name of the system is.</returns>
        public static Tuple<PropertyInfo, object> GetInstanceOfPropertyAtLocation(IRoomResources roomModel, string locationList, string propName)
        {
            Type objType = null;
            object objInstance = null;
            Tuple<Type, object> t = GetModelInstanceOfLocation(roomModel, locationList);
            if (t != null && t.Item1 != null && t.Item2 != null)
            {
                objType = t.Item1;
                objInstance = t.Item2;
                PropertyInfo pinfo = GetPropertyInfo(propName, objType);
                if (pinfo == null)
                {
                    objInstance = null;
                    objType = null;
                }
                else
                {
                    objType = pinfo.PropertyType;
                    objInstance = pinfo.GetValue(objInstance, null);
                    return new Tuple<PropertyInfo, object>(pinfo, objInstance);
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a specific property of an object at a given location.
        /// e.g. the system controller has a property called system name
        /// 
        /// example:
        /// 
        ///     PropertyInfo p = ModelWalker.GetPropertyInfoAtLocation(roomModel, gainSym, "LocationId");
        ///     object objInstance = null;
        ///     if (p != null)
        ///     {
        ///        objInstance = p.GetValue(objInstance, null);
        ///     }
        /// 
        /// </summary>
        /// <param name="roomModelDomain"></param>
        /// <param name="locationlist">.'s seperated list defining location</param>
        /// <param name="PropertyName">Name of the property on a particular object to access</param>
        /// <returns> PropertyInfo of an instance property object at a location in the source control system. e.g. SystemController.Name</returns>
        public static PropertyInfo GetPropertyInfoAtLocation(IRoomResources roomModel, string locationList, string PropertyName)
        {
            Type objType = null;
            PropertyInfo propInfo = null;
            Tuple<Type, object> t = GetModelInstanceOfLocation(roomModel, locationList);
            if (t != null && t.Item1 != null && t.Item2 != null)
            {
                objType = t.Item1;
                object objInstance = t.Item2;
                propInfo = GetPropertyInfo(PropertyName, objType);
            }
            return propInfo;
        }

        /// <summary>
        /// Given A Type representing an instance of a model object return the property information for a specific property.
        /// </summary>
        /// <param name="objInstance">a model object instance</param>
        /// <param name="propertyInfo">propertyInfo object containing information about a property of the model object instance</param>
        /// <returns>true if properityInfo valid, false otherwise</returns>
        public static PropertyInfo GetPropertyInfo(string propertyName, Type reflectedType)
        {
            LoggerService.GetLogger();

            if (string.IsNullOrWhiteSpace(propertyName))
            {
                return null;
            }

            // optimization
            MemberInfo displayedTypeInfo = ModelWalker.GetMemberInfoByDisplayName(propertyName, reflectedType);
            if (displayedTypeInfo != null)
            {
                // A property matched by display name or member name takes priority over the scan
                // below, which matches class-typed properties by their type's display name.
                return reflectedType.GetProperty(displayedTypeInfo.Name);
            }

            // iterate over all the members of this type and check the ui type or the Attribute to see if they match.
            PropertyInfo[] memberProperties = reflectedType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            for (int i = 0; i < memberProperties.Count(); i++)
            {
                PropertyInfo pinfo = memberProperties[i];

                string displayName = ReflectionHelpers.GetDisplayName(pinfo.PropertyType);
                UtahCmdLangAttribute uiAttr = ReflectionHelpers.GetAttribute<UtahCmdLangAttribute>(pinfo, false);

                // ignore security here so we can set files etc.
                if (uiAttr == null || uiAttr.ControlValue != UtahCmdLangControl.Ignore)
                {
                    // based on the attribute name
                    if (pinfo.PropertyType.IsClass)
                    {
                        // this should only be itt.
                        if (string.Equals(displayName, propertyName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return pinfo;
                        }
                    }
                    else
                    {
                        // based on the display type attribute
                        if (string.Equals(ReflectionHelpers.GetDisplayName(pinfo), propertyName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return pinfo;
                        }
                        // based on the raw member name
                        else if (string.Equals(pinfo.Name, propertyName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return pinfo;
                        }
                    }
                }
            }
            return null;
        }

        public static MemberInfo GetMemberInfoByDisplayName(string displayName, Type reflectedType)
        {
            LoggerService.GetLogger();

            // based on the raw member name
            MemberInfo[] memInfo = reflectedType.GetMembers(BindingFlags.Public | BindingFlags.Instance);
            for (int i = 0; i < memInfo.Count(); i++)
            {
                MemberInfo m = memInfo[i];

                if (m.MemberType == MemberTypes.Property)
                {
                    UtahCmdLangAttribute uiAttr = ReflectionHelpers.GetAttribute<UtahCmdLangAttribute>(m, false);
                    // ignore security here so we can get files etc.
                    if (uiAttr == null || uiAttr.ControlValue != UtahCmdLangControl.Ignore)
                    {
                        DisplayNameAttribute dispNameAttr = ReflectionHelpers.GetAttribute<DisplayNameAttribute>(m, false);
                        if (dispNameAttr != null && string.Equals(displayName, dispNameAttr.DisplayName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return m;
                        }
                        else if (string.Equals(displayName, m.Name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return m;
                        }
                    }
                }
            }

            return null;
        }

        public static PropertyInfo GetPropertyInfo(Type reflectedType, uint propertyId)
        {
            // based on the raw member name
            PropertyInfo[] memInfo = reflectedType.GetProperties(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            for (int i = 0; i < memInfo.Count(); i++)
            {
                PropertyInfo m = memInfo[i];

                if (m.MemberType == MemberTypes.Property)
                {
                    // The first public static property whose name contains "_PropertyID" and
                    // whose value is propertyId is returned, in reflection order.
                    if (m.Name.Contains("_PropertyID") && (uint)m.GetValue(null) == propertyId)
                    {
                        return m;
                    }
                }
            }

            return null;
        }

        #region [ Private Utility Methods ]

        /// <summary>
        /// 
        /// </summary>
        /// <param name="roomModel"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        private static ComponentGroup GetGroup(IRoomResources roomModel, string symbol)
        {
            ComponentGroup grp = roomModel.GetComponentGroup(symbol);
            if (grp != null && grp.HasMembers())
            {
                return grp;
            }
            return null;
        }

        /// <summary>
        /// This should cover the root symbol for components or groups
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="roomModel"></param>
        /// <returns></returns>
        private static Tuple<Type, object> GetComponent(IRoomResources roomModel, string symbol)
        {
            Type objType = null;
            object objInstance = null;

            LogicalComponent component = roomModel.GetLogicalComponent(symbol);
            if (component != null)
            {
                // Dante and group-connector components are walked as the model object itself.
                // Every other component is walked through its device channel wrapper.
                if (component.LogicalComponentType == LogicalComponentType.Dante ||
                    component.LogicalComponentType == LogicalComponentType.GroupConnector)
                {
                    objType = component.GetType();
                    objInstance = component;
                }
                else
                {
                    objInstance = RoutableToWChannel.GetPropertyObject(component, component.DeviceType, component.DeviceConnectorIndex);
                    if (objInstance != null)
                    {
                        objType = objInstance.GetType();
                    }
                }
            }
            else
            {
                ComponentGroup group = roomModel.GetComponentGroup(symbol);
                if (group != null && group.HasMembers())
                {
                    // A group resolves through its first member only, so later segments of the
                    // path are read from that member's object.
                    uint firstPhysId = group.MemberIDs.First();
                    LogicalComponent myc = roomModel.GetLogicalComponentByPhysCompID(firstPhysId);
                    if (myc != null)
                    {
                        if (group.LogicalCompGroupType == LogicalComponentType.Dante || group.LogicalCompGroupType == LogicalComponentType.GroupConnector)
                        {
                            objType = myc.GetType();
                            objInstance = myc;
                        }
                        else
                        {
                            objInstance = RoutableToWChannel.GetPropertyObject(myc, null);
                            if (objInstance != null)
                            {
                                objType = objInstance.GetType();
                            }
                        }
                    }
                }
            }

            if (objType == null || objInstance == null)
            {
                return null;
            }

            return new Tuple<Type, object>(objType, objInstance);
        }


        internal static Tuple<Type, object> FindFilters(Type objType, object objInstance, string symbol)
        {
            if (string.IsNullOrWhiteSpace(symbol))
            {
                return null;
            }

            Regex bandRegex = new Regex("^Band(?<index>[1-9]\\d*)", RegexOptions.IgnoreCase);
            Regex filterRegex = new Regex("^Filter(?<index>[1-9]\\d*)", RegexOptions.IgnoreCase);

            Type tempObjType = objType;
            object tempObjInstance = objInstance;
            int arrayIndex;

            // check filters
            if (filterRegex.IsMatch(symbol))
            {
                // The current type must expose a public WFilters property. Otherwise GetProperty
                // returns null and GetValue throws instead of falling through to the property
                // lookup.
                var filters = tempObjType.GetProperty("WFilters", BindingFlags.Public | BindingFlags.Instance).GetValue(tempObjInstance, null) as ICollection<WFilter>;
                if (filters != null)
                {
                    Match t = filterRegex.Match(symbol);

                    int index = 1;
                    try
                    {
                        index = Convert.ToInt32(t.Groups["index"].ToString());
                        arrayIndex = index;
                        // The path index is one-based and ID is zero-based: "Filter3" gives index
                        // 2, which is then matched against WFilter.ID. The regex only accepts
                        // digits that start with 1-9, so the result is never below zero unless the
                        // number overflows.
                        index = arrayIndex - 1;
                    }
                    catch (Exception ex)
                    {
                        _ = ex;
                        // If Convert.ToInt32 throws (a digit run too large for int), the fallback
                        // index is 1, which selects the second filter.
                        index = 1;
                    }

                    // Both bounds compare against the collection count, while the lookup is by ID.
                    // This assumes the IDs run from 0 to Count-1. If no element has that ID,
                    // FirstOrDefault returns null and the GetType call that follows throws.
                    if (index > -1 && index < filters.Count)
                    {
                        var fltr = filters.Cast<WFilter>().Where(f => (UInt64)index == f.ID);
                        if (fltr != null)
                        {
                            tempObjInstance = fltr.FirstOrDefault();
                            tempObjType = tempObjInstance.GetType();
                        }
                    }
                }
            }
            // Check bands
            else if (bandRegex.IsMatch(symbol))
            {
                // The current type must expose WEQBands in the same way; a missing property throws
                // rather than returning null.
                var bands = tempObjType.GetProperty("WEQBands", BindingFlags.Public | BindingFlags.Instance).GetValue(tempObjInstance, null) as ICollection<WEQBand>;
                if (bands != null)
                {
                    Match t = bandRegex.Match(symbol);

                    int index = 1;
                    try
                    {
                        index = Convert.ToInt32(t.Groups["index"].ToString());
                        arrayIndex = index;
                        // Same one-based to zero-based conversion as for filters: "Band1" selects
                        // the band with ID 0.
                        index = arrayIndex - 1;
                    }
                    catch (Exception ex)
                    {
                        _ = ex;
                        index = 1;
                    }

                    if (index > -1 && index < bands.Count)
                    {
                        var b = bands.Cast<WEQBand>().Where(f => (UInt64)index == f.ID);
                        if (b != null)
                        {
                            tempObjInstance = b.FirstOrDefault();
                            tempObjType = tempObjInstance.GetType();
                        }
                    }
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

            return new Tuple<Type, object>(tempObjType, tempObjInstance);
        }

        #endregion

        #region [ CONST Helpers ]

        /// <summary>
        /// Returns a set of constants useful for property validation
        /// Use: var t = ModelWalker.GetPropertyConstantsFromParent<int>(rm, "Source", "InputGain");
        ///    _ = t;
        /// </summary>
        public static Utils.RoomrPropertyConst<T> GetPropertyConstantsFromParent<T>(IRoomResources roomModel, string parentLocation, string propertyName)
        {
            // An unresolved parent location makes Item1 null, which yields null from the overload
            // below. A null roomModel throws here instead.
            return ModelWalker.GetPropertyConstantsFromParent<T>(ModelWalker.GetModelInstanceOfLocation(roomModel, parentLocation).Item1, propertyName);
        }

        /// <summary>
        /// pass in a type and return the properties defined for the constants
        /// Use: var t = ModelWalker.GetPropertyConstantsFromParent<int>(rm, "Source", "InputGain");
        ///    _ = t;
        /// </summary>
        public static Utils.RoomrPropertyConst<T> GetPropertyConstantsFromParent<T>(Type parentType, string propertyName)
        {
            string[] postfixes = { "Max", "Min", "Increment", "Default", "Precision", "PropertyID", "Description", "PropertyTypeID" };
            if (parentType == null)
            {
                return null;
            }

            RmrTypeMapAttribute dsTypeName = ReflectionHelpers.GetAttribute<RmrTypeMapAttribute>(parentType, false);
            if (dsTypeName != null)
            {
                // When the type carries a type-map attribute, the constants are read from the
                // mapped protocol type rather than from the model type.
                parentType = dsTypeName.DSTypeMap;
            }

            ILogger logger = LoggerService.GetLogger();
            Utils.RoomrPropertyConst<T> constants = new Utils.RoomrPropertyConst<T>();
            try
            {
                // The constants are static fields: no instance is needed to read them.
                object rmrcons = null;
                foreach (var postfix in postfixes)
                {
                    // try the property name directly first
                    PropertyInfo pInfo = parentType.GetProperty(string.Format("{0}_{1}", propertyName, postfix), BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
                    // try with the class name? I don't think this happens
                    if (pInfo == null)
                    {
                        pInfo = parentType.GetProperty(string.Format("{0}{1}_{2}", parentType.Name, propertyName, postfix), BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
                    }

                    if (pInfo == null)
                    {
                        // Version 3 has no shared constants class: its display types hold their
                        // limits as constant fields of their own (WFilter.Frequency_Min).
                        Type rType = parentType;
                        // Substring(1) drops the leading character of the type name. For a
                        // one-character name this gives an empty prefix, and for an empty name it
                        // throws.
                        string typeName = parentType.Name.Substring(1);
                        FieldInfo fInfo = rType.GetField(string.Format("{0}{1}_{2}", typeName, propertyName, postfix), BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
                        if (fInfo == null)
                        {
                            fInfo = rType.GetField(string.Format("{0}{1}_{2}", parentType.Name, propertyName, postfix), BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
                            if (fInfo == null)
                            {
                                fInfo = rType.GetField(string.Format("{0}_{1}", propertyName, postfix), BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
                            }
                        }

                        if (fInfo != null)
                        {
                            logger.Debug("Found constant {0} had a value of {1}", fInfo.Name, fInfo.GetValue(rmrcons));
                            switch (postfix)
                            {
                                case "Default":
                                    // T must match the field's exact boxed type. A mismatch throws
                                    // InvalidCastException, which the outer catch logs, returning
                                    // the constants filled in so far.
                                    constants.Default = (T)fInfo.GetValue(rmrcons);
                                    break;
                                case "Min":
                                    constants.Min = (T)fInfo.GetValue(rmrcons);
                                    break;
                                case "Max":
                                    constants.Max = (T)fInfo.GetValue(rmrcons);
                                    break;
                                case "Increment":
                                    constants.Increment = (T)fInfo.GetValue(rmrcons);
                                    break;
                                case "Precision":
                                    constants.Precision = (byte)fInfo.GetValue(rmrcons);
                                    break;
                                case "PropertyID":
                                    constants.PropertyID = (UInt32)fInfo.GetValue(rmrcons);
                                    break;
                                case "PropertyTypeID":
                                    constants.PropertyTypeID = (UInt16)fInfo.GetValue(rmrcons);
                                    break;
                                case "Description":
                                    constants.Description = (string)fInfo.GetValue(rmrcons);
                                    break;
                            }
                            continue;
                        }
                    }

                    if (pInfo != null)
                    {
                        switch (postfix)
                        {
                            case "Default":
                                constants.Default = (T)pInfo.GetValue(parentType, null);
                                break;
                            case "Min":
                                constants.Min = (T)pInfo.GetValue(parentType, null);
                                break;
                            case "Max":
                                constants.Max = (T)pInfo.GetValue(parentType, null);
                                break;
                            case "Increment":
                                constants.Increment = (T)pInfo.GetValue(parentType, null);
                                break;
                            case "Precision":
                                constants.Precision = (byte)pInfo.GetValue(parentType, null);
                                break;
                            case "PropertyID":
                                constants.PropertyID = (UInt32)pInfo.GetValue(parentType, null);
                                break;
                            case "PropertyTypeID":
                                constants.PropertyTypeID = (UInt16)pInfo.GetValue(parentType, null);
                                break;
                            case "Description":
                                constants.Description = (string)pInfo.GetValue(parentType, null);
                                break;
                        }
                    }
                }
            }
            catch (InvalidCastException ex)
            {
                LoggerService.GetLogger().Error("[ModelWalker][GetPropertyConstantsFromParent] Invalid cast exception {0}", ex.Message);
            }
            return constants;
        }

        /// <summary>
        /// given a parent identified by a path string find the 
        /// property id of a certain "property" of that parent.
        /// </summary>
        /// <param name="parentType"></param>
        /// <param name="propertyName"></param>
        /// <param name="">
        /// Optional value used to pass in secondary value if the property name if not found.
        /// Can be used to represent a displayName alias for the purpose of finding a property ID
        /// </param>
        /// <returns>
        /// non-zero propertyid
        /// </returns>
        public static uint GetObjectPropertyID(IRoomResources roomModel, string parentLocation, string propertyName, string displayAlias = "")
        {
            Tuple<Type, object> instanceData = ModelWalker.GetModelInstanceOfLocation(roomModel, parentLocation);
            if (instanceData == null || instanceData.Item2 == null)
            {
                return 0;
            }

            // This method uses the runtime type of the instance, while GetPropertyNameFromIdType
            // uses the walked declared type.
            Type parentType = instanceData.Item2.GetType();

            // handle command type
            RmrTypeMapAttribute dsTypeName = ReflectionHelpers.GetAttribute<RmrTypeMapAttribute>(parentType, false);
            if (dsTypeName != null)
            {
                parentType = dsTypeName.DSTypeMap;
            }

            // The alias is tried first and the property name only when the alias gives 0, so an
            // alias that maps to an ID hides the property name. The default empty alias builds the
            // name "_PropertyID".
            uint propertyId = GetPropertyId(parentType, instanceData.Item2, displayAlias);
            if (propertyId < 1)
            {
                propertyId = GetPropertyId(parentType, instanceData.Item2, propertyName);
            }
            return propertyId;
        }

        private static uint GetPropertyId(Type parentType, object parentInstance, string propertyName)
        {
            // try the property name directly first
            string propId = "PropertyID";
            PropertyInfo pInfo = parentType.GetProperty(string.Format("{0}_{1}", propertyName, propId), BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            // try with the class name? I don't think this happens
            if (pInfo == null)
            {
                pInfo = parentType.GetProperty(string.Format("{0}{1}_{2}", parentType.Name, propertyName, propId), BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            }

            if (pInfo != null)
            {
                // This is a static property, so the instance argument is ignored. The value must
                // be boxed as UInt32, or the cast throws.
                return (UInt32)pInfo.GetValue(parentInstance, null);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Search the property names on a specific type for the regex (?<PropertyName>\\w+)_PropertyID in a select index
        /// </summary>
        /// <param name="roomModel"></param>
        /// <param name="parentLocation"></param>
        /// <param name="propertyId"></param>
        /// <param name="propertyType"></param>
        /// <returns>The PropertyName found on the parent type</returns>
        public static string GetPropertyNameFromIdType(IRoomResources roomModel, string parentLocation, uint propertyId, uint propertyType)
        {
            Regex ptRgx = new Regex("(?<PropertyName>\\w+)_PropertyID");
            Tuple<Type, object> instanceData = ModelWalker.GetModelInstanceOfLocation(roomModel, parentLocation);
            if (instanceData == null || instanceData.Item1 == null || instanceData.Item2 == null)
            {
                return null; // bad model or parentLocation.
            }

            Type parentType = instanceData.Item1;

            // handle command type
            RmrTypeMapAttribute dsTypeName = ReflectionHelpers.GetAttribute<RmrTypeMapAttribute>(parentType, false);
            if (dsTypeName != null)
            {
                parentType = dsTypeName.DSTypeMap;
            }

            foreach (PropertyInfo pInfo in parentType.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy))
            {
                Match m = ptRgx.Match(pInfo.Name);
                if (m.Success)
                {
                    // Every static property name containing "_PropertyID" must hold a uint; any
                    // other boxed type throws InvalidCastException, which is not caught here.
                    uint pid = (uint)pInfo.GetValue(instanceData.Item2);
                    if (propertyId == pid)
                    {
                        var pType = ReflectionHelpers.GetDisplayType(pInfo);
                        Group g = m.Groups["PropertyName"];
                        if (g != null)
                        {
                            return g.ToString();
                        }
                    }
                }
            }

            // try the prop ids 
            try
            {
                // Casting an integer to an enum never throws InvalidCastException. The catch only
                // covers that exception type from GetDescription, so this return is reached for
                // any ID and the EOverriddenProperties lookup after it runs only when the first
                // call throws that exception.
                return EnumDescription.GetDescription((Constants.EProperties)propertyId);
            }
            catch (InvalidCastException ex)
            {
                _ = ex;
            };

            try
            {
                return EnumDescription.GetDescription((Constants.EOverriddenProperties)propertyId);
            }
            catch (InvalidCastException ex)
            {
                _ = ex;
            };

            return null;
        }


        #endregion

        #region [ Helper Functionality ]

        internal static LogicalComponentType GetLogicalCompontentType(IRoomResources roomModel, Utils.LocationData srcLocation)
        {
            // This is a reference comparison against the shared NullGroupData instance, so group
            // data built any other way counts as a real group.
            if (srcLocation.GroupData != Utils.NullGroupData.GetInstance())
            {
                return srcLocation.GroupData.GroupType;
            }

            LogicalComponent lc = roomModel.GetLogicalComponent(srcLocation.GetLocationRoot());
            if (lc != null)
            {
                return lc.LogicalComponentType;
            }

            return LogicalComponentType.NotYetImplemented;
        }


        #endregion


        #endregion
    }
}
