/*
 * Turns binary macro commands into lines of text command syntax. BinaryToText reads the command ID
 * and passes the command to one handler per payload type. Each handler decodes cmd.Cmd into a
 * packet starting at offset zero, loads it into a typed command object through SetPacketData, and
 * builds the text with a StringBuilder. The filter, set and query handlers share GetLocationString
 * to write the target location, putting a group name in its place where the packet has one.
 * Numbers are passed through the model's property constraints and then formatted with en-US
 * culture. No state is kept between calls except the property name strings at the end of the
 * class, which the methods only read.
 */
using Common;
using Common.Converters;
using static Common.Utahsystem;
using GRCommon;
using MacroCommand.Properties;
using MacroCommand.Utils;
using Model;
using Model.Interfaces;
using IxteLix;
using RoomRWrappers.Enumerations;
using RoomRWrappers.Helper;
using Slf;
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using PriveVel;
using IxteLix.Constants;

namespace MacroCommand
{
    public static class BinaryToIdealCmdText
    {

        /// <summary>
        /// Convert a binary command to ideal command string
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="roomModel"></param>
        /// <returns></returns>
        public static string BinaryToText(CCommand cmd, IRoomResources roomModel)
        {
            // retValue starts empty, so an unknown command ID gives an empty string after logging.
            // A null command returns null before any decoding, so callers can get either result.
            string retValue = string.Empty;
            if (cmd == null)
            {
                return null;
            }
            // The raw CmdID is cast to EPayloadType without a range check. A value with no
            // matching case falls to the default branch.
            EPayloadType cmdId = (EPayloadType)cmd.CmdID;
            switch (cmdId)
            {
                case EPayloadType.GetValue:
                    retValue = GetQueryValueString(cmd, roomModel);
                    break;
                case EPayloadType.MacroDelay:
                    retValue = GetDelayString(cmd);  // $DELAY 1250
                    break;
                case EPayloadType.MatrixCmd:
                    retValue = GetMatrixString(cmd, roomModel);
                    break;
                case EPayloadType.RunCommand:
                    retValue = GetRunString(cmd);
                    break;
                case EPayloadType.SetValue:
                    retValue = GetSetValueString(roomModel, cmd);
                    break;
                case EPayloadType.PeqFilterCmd:
                    retValue = GetPeqFilterCmd(roomModel, cmd);
                    break;
                case EPayloadType.NotchFilterCmd:
                    retValue = GetNotchFilterCmd(roomModel, cmd);
                    break;
                case EPayloadType.PassFilterCmd:
                    retValue = GetPassFilterCmd(roomModel, cmd);
                    break;
                case EPayloadType.CrossoverFilterCmd:
                    retValue = GetCrossoverFilterCmd(roomModel, cmd);
                    break;
                case EPayloadType.HornFilterCmd:
                    retValue = GetHornFilterCmd(roomModel, cmd);
                    break;
                case EPayloadType.ShelvingFilterCmd:
                    retValue = GetShelveFilterCmd(roomModel, cmd);
                    break;
                case EPayloadType.ClearFilter:
                    retValue = GetClearFilterCmd(roomModel, cmd);
                    break;

                default:
                    // The unknown ID is logged both as its enum description and as the raw number.
                    // Nothing is assigned here, so the empty retValue is returned.
                    LogError(Resources.UnknownCommand, ((EPayloadType)cmd.CmdID).GetDescription(), cmd.CmdID);
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Every error in this class goes through this helper to the shared logger. format is a
        /// composite format string from the resources, and args fills its placeholders.
        /// </summary>
        private static void LogError(string format, params object[] args)
        {
            LoggerService.GetLogger().Error(format, args);
        }

        /// <summary>
        /// A clear-filter command has no parameters of its own, so it is always written with the
        /// filter type set to "none".
        /// </summary>
        private static string GetClearFilterCmd(IRoomResources roomModel, CCommand cmd)
        {
            // Decoding always starts at byte zero of cmd.Cmd. ByteArrayToPacket advances offset,
            // but offset is not read again afterwards. If SetPacketData rejects the packet, the
            // builder stays empty and an empty string is returned rather than null.
            uint offset = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(cmd.Cmd, ref offset);
            StringBuilder sb = new StringBuilder();

            CClearFilter clearFilter = new CClearFilter();
            if (clearFilter.SetPacketData(packet))
            {
                string strLocation = GetLocationString(roomModel, PriveVel.TimpCommandId.CLRFILTER, clearFilter.GroupID,
                    clearFilter.GroupName, clearFilter.LocationID);

                // The output is the clear-filter abbreviation, the location, then "FilterType
                // none", separated by single spaces and with no trailing comma.
                sb.AppendFormat("{0} {1} {2} {3}", EAbbreviationId.TimpCmdClearFilter.GetDescription(), strLocation, FILTERTYPE, NONE);
            }
            return sb.ToString();
        }

        private static string GetShelveFilterCmd(IRoomResources roomModel, CCommand cmd)
        {
            uint offset = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(cmd.Cmd, ref offset);
            // type is only meaningful once SetPacketData has succeeded. It stays 0 and unused when
            // the packet is rejected.
            EFilterType type = 0;
            StringBuilder sb = new StringBuilder();
            // The shelving constraints are looked up on CFilter, the same type the PEQ, notch,
            // pass and horn handlers use, so these filters share frequency, gain and enable ranges
            // and precisions.
            Type objType = typeof(CFilter);
            CShelvingFilterCmd shelvingFilter = new CShelvingFilterCmd();
            if (shelvingFilter.SetPacketData(packet))
            {
                // Unlike PEQ, notch and horn, the written filter type comes from the packet, so
                // each shelving variant is named by its own enum description.
                type = (EFilterType)shelvingFilter.Type;  

                // FilterType
                string strLocation = GetLocationString(roomModel, PriveVel.TimpCommandId.FILTER, shelvingFilter.GroupID,
                    shelvingFilter.GroupName, shelvingFilter.LocationID);

                sb.AppendFormat("{0} {1} {2} {3}, ", EAbbreviationId.TimpCmdFilter.GetDescription(), strLocation,
                    FILTERTYPE, type.GetDescription());

                // Frequency (Hz)
                var propertyConst = ModelWalker.GetPropertyConstantsFromParent<decimal>(objType, FREQUENCY);
                // The raw frequency goes through SnapValueInRange of the Frequency constraint. It
                // is then formatted as "F" plus that constraint's Precision: for example,
                // precision 1 turns 1000 into "1000.0" and precision 0 turns it into "1000". The
                // en-US culture keeps '.' as the decimal separator whatever the machine's locale
                // is.
                var snapValue = propertyConst.SnapValueInRange(shelvingFilter.Frequency);
                sb.AppendFormat("{0} {1}", FREQUENCY, snapValue.ToString(string.Format("F{0}", propertyConst.Precision), new CultureInfo("En-us")));
                sb.Append(", ");
                // Filter-Gain (dB)
                propertyConst = ModelWalker.GetPropertyConstantsFromParent<decimal>(objType, FILTERGAIN);
                snapValue = propertyConst.SnapValueInRange(shelvingFilter.FilterGain);
                // The gain is snapped and formatted with its own constraint. Its number of
                // decimals can therefore differ from the frequency's.
                sb.AppendFormat("{0} {1}", FILTERGAIN, snapValue.ToString(string.Format("F{0}", propertyConst.Precision), new CultureInfo("En-us")));
                sb.Append(", ");
                // Enable
                var propertyConstByte = ModelWalker.GetPropertyConstantsFromParent<byte>(objType, ENABLE);
                // Enable is snapped as a byte, and Convert.ToBoolean then turns any non-zero
                // result into true. The text therefore carries "True" or "False" from
                // bool.ToString.
                var snapEnableValue = Convert.ToBoolean(propertyConstByte.SnapValueInRange(shelvingFilter.Enable));
                sb.AppendFormat("{0} {1}", ENABLE, snapEnableValue.ToString());
            }
            return sb.ToString();
        }

        private static string GetHornFilterCmd(IRoomResources roomModel, CCommand cmd)
        {
            uint offset = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(cmd.Cmd, ref offset);
            StringBuilder sb = new StringBuilder();

            CHornFilterCmd hornFilterCmd = new CHornFilterCmd();
            if (hornFilterCmd.SetPacketData(packet))
            {
                // input channel ID
                string strLocation = GetLocationString(roomModel, PriveVel.TimpCommandId.FILTER,
                    hornFilterCmd.GroupID, hornFilterCmd.GroupName, hornFilterCmd.LocationID);

                // The horn filter type is written as the fixed CDHorn description. Only frequency
                // and enable are read from the command after the location.
                sb.AppendFormat("{0} {1} {2} {3}, ", EAbbreviationId.TimpCmdFilter.GetDescription(), strLocation,
                    FILTERTYPE, EFilterType.CDHorn.GetDescription());

                // Frequency (Hz)
                Type objType = typeof(CFilter);
                var propertyConst = ModelWalker.GetPropertyConstantsFromParent<decimal>(objType, FREQUENCY);
                var snapValue = propertyConst.SnapValueInRange(hornFilterCmd.Frequency);
                sb.AppendFormat("{0} {1}", FREQUENCY, snapValue.ToString(string.Format("F{0}", propertyConst.Precision), new CultureInfo("En-us")));
                sb.Append(", ");
                // Enable
                var propertyConstByte = ModelWalker.GetPropertyConstantsFromParent<byte>(objType, ENABLE);
                var snapEnableValue = Convert.ToBoolean(propertyConstByte.SnapValueInRange(hornFilterCmd.Enable));
                sb.AppendFormat("{0} {1}", ENABLE, snapEnableValue.ToString());
            }
            return sb.ToString();
        }

        private static string GetCrossoverFilterCmd(IRoomResources roomModel, CCommand cmd)
        {
            uint offset = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(cmd.Cmd, ref offset);
            StringBuilder sb = new StringBuilder();

            CCrossoverFilterCmd cCrossoverFilterCmd = new CCrossoverFilterCmd();
            if (cCrossoverFilterCmd.SetPacketData(packet))
            {
                // input channel ID
                string strLocation = GetLocationString(roomModel, PriveVel.TimpCommandId.FILTER,
                    cCrossoverFilterCmd.GroupID, cCrossoverFilterCmd.GroupName, cCrossoverFilterCmd.LocationID);

                // The crossover filter type is the packet's own type. It is followed by frequency,
                // slope, sub type and enable, in that order, each pair separated by ", ".
                sb.AppendFormat("{0} {1} {2} {3}, ", EAbbreviationId.TimpCmdFilter.GetDescription(), strLocation,
                    FILTERTYPE, ((EFilterType)cCrossoverFilterCmd.Type).GetDescription());

                // Frequency (Hz)
                Type objType = typeof(CCrossoverFilterCmd);
                // Here the constraints come from CCrossoverFilterCmd rather than CFilter, so the
                // crossover frequency uses that type's range and precision.
                var propertyConst = ModelWalker.GetPropertyConstantsFromParent<decimal>(objType, FREQUENCY);
                var snapValue = propertyConst.SnapValueInRange(cCrossoverFilterCmd.Frequency);
                sb.AppendFormat("{0} {1}", FREQUENCY, snapValue.ToString(string.Format("F{0}", propertyConst.Precision), new CultureInfo("En-us")));
                sb.Append(", ");

                // Slope
                decimal slopeValue = ModelWalker.GetPropertyConstantsFromParent<decimal>(objType, SLOPE).SnapValueInRange(cCrossoverFilterCmd.Slope);

                // using Convert to round as Decimal.ToStrong() has trouble with rounding
                // and tends to round down in many case (eg. 6.54 rounds to 6.5, 6.56 rounds to 6.6)
                int slopeValue1 = 0;
                try
                {
                    // Convert.ToInt32 on a decimal rounds to the nearest integer, and ties go to
                    // the even number: 12.5 gives 12 and 13.5 gives 14. A value outside the int
                    // range throws, and the empty catch leaves the slope at 0.
                    slopeValue1 = Convert.ToInt32(slopeValue);
                }
                catch (Exception)
                {
                    /* do nothing */
                }
                // The slope is always written as a whole number with no decimals, formatted in
                // en-US culture.
                sb.AppendFormat("{0} {1}", SLOPE, slopeValue1.ToString(new CultureInfo("En-us")));

                // The separator is appended even when the slope conversion failed, so the field
                // order of the text never changes.
                sb.Append(", ");

                // FilterSubType
                ushort filterSubValue = ModelWalker.GetPropertyConstantsFromParent<ushort>(objType, "FilterSubType").SnapValueInRange(
                    cCrossoverFilterCmd.FilterSubType);
                // Written as its number: the sub type's names are keywords of the grammar.
                sb.AppendFormat("FilterSubType {0}", filterSubValue);

                sb.Append(", ");

                // Enable
                var propertyConstByte = ModelWalker.GetPropertyConstantsFromParent<byte>(objType, ENABLE);
                // As with the other filters, any non-zero snapped Enable byte is written as
                // "True".
                var snapEnableValue = Convert.ToBoolean(propertyConstByte.SnapValueInRange(cCrossoverFilterCmd.Enable));
                sb.AppendFormat("{0} {1}", ENABLE, snapEnableValue.ToString());
            }
            return sb.ToString();
        }

        private static string GetPassFilterCmd(IRoomResources roomModel, CCommand cmd)
        {
            uint offset = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(cmd.Cmd, ref offset);
            StringBuilder sb = new StringBuilder();

            CPassFilterCmd cPassFilterCmd = new CPassFilterCmd();
            if (cPassFilterCmd.SetPacketData(packet))
            {
                // input channel ID
                string strLocation = GetLocationString(roomModel, PriveVel.TimpCommandId.FILTER,
                    cPassFilterCmd.GroupID, cPassFilterCmd.GroupName, cPassFilterCmd.LocationID);

                // The pass filter type is read from the packet, so the pass variant is named by
                // its own enum description. Only frequency and enable follow it.
                sb.AppendFormat("{0} {1} {2} {3}, ", EAbbreviationId.TimpCmdFilter.GetDescription(), strLocation,
                    FILTERTYPE, ((EFilterType)cPassFilterCmd.Type).GetDescription());

                // Frequency (Hz)
                Type objType = typeof(CFilter);
                var propertyConst = ModelWalker.GetPropertyConstantsFromParent<decimal>(objType, FREQUENCY);
                var snapValue = propertyConst.SnapValueInRange(cPassFilterCmd.Frequency);
                sb.AppendFormat("{0} {1}", FREQUENCY, snapValue.ToString(string.Format("F{0}", propertyConst.Precision), new CultureInfo("En-us")));
                sb.Append(", ");
                // Enable
                var propertyConstByte = ModelWalker.GetPropertyConstantsFromParent<byte>(objType, ENABLE);
                var snapEnableValue = Convert.ToBoolean(propertyConstByte.SnapValueInRange(cPassFilterCmd.Enable));
                sb.AppendFormat("{0} {1}", ENABLE, snapEnableValue.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes the location through ModelWalker.LocationIDToString, then puts a group name in
        /// place of it when one is given. With a location Count under three, the group name alone
        /// is the location. Otherwise the text from the first dot onward is kept, and the group
        /// name replaces what came before it: for example, location "Mic1.Filter2" with group
        /// "Mics" gives "Mics.Filter2". A blank group name means the written location is used
        /// unchanged.
        /// </summary>
        private static string GetLocationString(IRoomResources roomModel, PriveVel.TimpCommandId cmdId,
            uint groupId, string groupName, CLocationID cLocationID)
        {
            StringBuilder sb = new StringBuilder();
            string strLocation = ModelWalker.LocationIDToString(roomModel, cLocationID);
            if (!string.IsNullOrWhiteSpace(groupName)) // grouping
            {
                // A CLocationID whose Count is below three is written as the bare group name, and
                // the written location text is ignored.
                if (cLocationID.Count < 3)
                {
                    sb.AppendFormat("{0}", groupName);
                }
                else
                {
                    // Only the first dot is searched for, so everything after it, including
                    // further dots, stays in the result.
                    int index = strLocation.IndexOf(".");
                    // When the written location has no dot, the error is logged with the command's
                    // description and nothing is appended. The method then returns an empty
                    // location.
                    if (index != -1)
                    {
                        sb.AppendFormat("{0}{1}", groupName, strLocation.Substring(index));
                    }
                    else
                    {
                        // shouldn't happen
                        LogError(Resources.InvalidSourceTargetForCommand, cmdId.GetDescription());
                    }
                }
            }
            else
            {
                sb.AppendFormat("{0}", strLocation);
            }
            return sb.ToString();
        }

        private static string GetNotchFilterCmd(IRoomResources roomModel, CCommand cmd)
        {
            uint offset = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(cmd.Cmd, ref offset);
            StringBuilder sb = new StringBuilder();

            CNotchFilterCmd notchFilterCmd = new CNotchFilterCmd();
            if (notchFilterCmd.SetPacketData(packet))
            {
                // input channel ID
                string strLocation = GetLocationString(roomModel, PriveVel.TimpCommandId.FILTER,
                    notchFilterCmd.GroupID, notchFilterCmd.GroupName, notchFilterCmd.LocationID);

                // The notch type is written as the fixed Notch description, followed by frequency,
                // bandwidth and enable.
                sb.AppendFormat("{0} {1} {2} {3}, ", EAbbreviationId.TimpCmdFilter.GetDescription(), strLocation,
                    FILTERTYPE, EFilterType.Notch.GetDescription());
                Type objType = typeof(CFilter);
                // Frequency (Hz)
                var propertyConst = ModelWalker.GetPropertyConstantsFromParent<decimal>(objType, FREQUENCY);
                var snapValue = propertyConst.SnapValueInRange(notchFilterCmd.Frequency);
                sb.AppendFormat("{0} {1}", FREQUENCY, snapValue.ToString(string.Format("F{0}", propertyConst.Precision), new CultureInfo("En-us")));
                sb.Append(", ");
                // Bandwidth
                propertyConst = ModelWalker.GetPropertyConstantsFromParent<decimal>(objType, BANDWIDTH);
                // The bandwidth is snapped and formatted with the Bandwidth constraint's own
                // precision. For example, precision 2 writes 1 as "1.00".
                snapValue = propertyConst.SnapValueInRange(notchFilterCmd.Bandwidth);
                sb.AppendFormat("{0} {1}", BANDWIDTH, snapValue.ToString(string.Format("F{0}", propertyConst.Precision), new CultureInfo("En-us")));
                sb.Append(", ");
                // Enable
                var propertyConstByte = ModelWalker.GetPropertyConstantsFromParent<byte>(objType, ENABLE);
                var snapEnableValue = Convert.ToBoolean(propertyConstByte.SnapValueInRange(notchFilterCmd.Enable));
                sb.AppendFormat("{0} {1}", ENABLE, snapEnableValue.ToString());
            }
            return sb.ToString();
        }

        private static string GetPeqFilterCmd(IRoomResources roomModel, CCommand cmd)
        {
            uint offset = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(cmd.Cmd, ref offset);
            StringBuilder sb = new StringBuilder();

            CPeqFilterCmd peqFilterCmd = new CPeqFilterCmd();
            if (peqFilterCmd.SetPacketData(packet))
            {
                // input channel ID
                string strLocation = GetLocationString(roomModel, PriveVel.TimpCommandId.FILTER,
                    peqFilterCmd.GroupID, peqFilterCmd.GroupName, peqFilterCmd.LocationID);

                // The PEQ type is written as the fixed PEQ description, followed by frequency,
                // filter gain, bandwidth and enable, all checked against CFilter constraints.
                sb.AppendFormat("{0} {1} {2} {3},", EAbbreviationId.TimpCmdFilter.GetDescription(), strLocation,
                    FILTERTYPE, EFilterType.PEQ.GetDescription());
                // Frequency (Hz)
                Type objType = typeof(CFilter);
                var propertyConst = ModelWalker.GetPropertyConstantsFromParent<decimal>(objType, FREQUENCY);
                var snapValue = propertyConst.SnapValueInRange(peqFilterCmd.Frequency);
                sb.AppendFormat("{0} {1}", FREQUENCY, snapValue.ToString(string.Format("F{0}", propertyConst.Precision), new CultureInfo("En-us")));
                sb.Append(", ");
                // Filter-Gain (dB)
                propertyConst = ModelWalker.GetPropertyConstantsFromParent<decimal>(objType, FILTERGAIN);
                snapValue = propertyConst.SnapValueInRange(peqFilterCmd.FilterGain);
                sb.AppendFormat("{0} {1}", FILTERGAIN, snapValue.ToString(string.Format("F{0}", propertyConst.Precision), new CultureInfo("En-us")));
                sb.AppendFormat(", ");
                // Bandwidth
                propertyConst = ModelWalker.GetPropertyConstantsFromParent<decimal>(objType, BANDWIDTH);
                snapValue = propertyConst.SnapValueInRange(peqFilterCmd.Bandwidth);
                sb.AppendFormat("{0} {1}", BANDWIDTH, snapValue.ToString(string.Format("F{0}", propertyConst.Precision), new CultureInfo("En-us")));
                sb.Append(", ");                
                // Enable
                var propertyConstByte = ModelWalker.GetPropertyConstantsFromParent<byte>(objType, ENABLE);
                var snapEnableValue = Convert.ToBoolean(propertyConstByte.SnapValueInRange(peqFilterCmd.Enable));
                sb.AppendFormat("{0} {1}", ENABLE, snapEnableValue.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds the query keyword, the location and, when the model finds one, the property name.
        /// Unlike the other handlers, this one returns null when the packet is rejected.
        /// </summary>
        private static string GetQueryValueString(CCommand cmd, IRoomResources roomModel)
        {
            uint offset = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(cmd.Cmd, ref offset);
            CGetValue queryValueCmd = new CGetValue();
            if (queryValueCmd.SetPacketData(packet))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("{0} ", PriveVel.TimpCommandId.QUERY.GetDescription());
                // An empty group name is passed, so a query is always written by its location ID,
                // never by a group name.
                string strLocation = GetLocationString(roomModel, PriveVel.TimpCommandId.QUERY, queryValueCmd.GroupID,
                    string.Empty, queryValueCmd.LocationID);

                sb.AppendFormat("{0} ", strLocation);
                // The property name is found from the written location text plus the property and
                // type IDs, so it depends on GetLocationString returning a non-empty location.
                // When no name is found, the text ends with the location and a trailing space.
                string propertyName = ModelWalker.GetPropertyNameFromIdType(roomModel, strLocation, queryValueCmd.PropertyID, queryValueCmd.PropertyTypeID);
                if (!string.IsNullOrWhiteSpace(propertyName))
                {
                    sb.Append(propertyName);
                }
                return sb.ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the SET keyword, the location, the property name and then the value, formatted
        /// according to the packet's data type. A rejected packet returns an empty string.
        /// </summary>
        private static string GetSetValueString(IRoomResources roomModel, CCommand cmd)
        {
            uint offset = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(cmd.Cmd, ref offset);
            StringBuilder sb = new StringBuilder();
            CSetValue setValueCmd = new CSetValue();
            if (setValueCmd.SetPacketData(packet))
            {
                sb.AppendFormat("{0} ", PriveVel.TimpCommandId.SET.GetDescription());

                string strLocation = GetLocationString(roomModel, PriveVel.TimpCommandId.SET, setValueCmd.GroupID,
                    setValueCmd.GroupName, setValueCmd.LocationID);

                sb.AppendFormat("{0} ", strLocation);
                // With a zero property ID or a blank location, the result is only the keyword and
                // location with a trailing space, and no value is decoded.
                if (setValueCmd.PropertyID != 0 && !string.IsNullOrWhiteSpace(strLocation))
                {
                    string propertyName = ModelWalker.GetPropertyNameFromIdType(roomModel, strLocation, setValueCmd.PropertyID, setValueCmd.PropertyTypeID);
                    if (!string.IsNullOrWhiteSpace(propertyName))
                    {
                        sb.AppendFormat("{0}", propertyName);
                    }

                    // get the underlying type - used when property is supposed to be an enumeration.
                    PropertyInfo infoAsModel = ModelWalker.GetPropertyInfoAtLocation(roomModel, strLocation, propertyName);
                    Type propertyTypeOverride = null;
                    if (infoAsModel != null)
                    {
                        propertyTypeOverride = ReflectionHelpers.GetDisplayType(infoAsModel);
                    }


                    // The value bytes are converted according to the declared property type ID. A
                    // null result leaves the text without any value.
                    object valueObj = C1Packet.BytesToObject(setValueCmd.PropertyTypeID, setValueCmd.ValueArray);
                    if (valueObj != null)
                    {
                        // The en-US culture keeps '.' as the decimal separator for float values,
                        // whatever the machine's locale is.
                        CultureInfo culture = new CultureInfo("en-US", true);
                        switch ((EDataType)setValueCmd.PropertyTypeID)
                        {
                            case EDataType.Float:
                                {
                                    // The float constraints are looked up by location and property
                                    // name. When none exist, the value is written unsnapped with
                                    // one decimal.
                                    RoomrPropertyConst<decimal> constraints = ModelWalker.GetPropertyConstantsFromParent<decimal>(roomModel, strLocation, propertyName);
                                    // This decimal is 0.0 with scale 1. It is replaced in both
                                    // branches below before being written.
                                    decimal qValue = new decimal(0, 0, 0, false, 1);
                                    if (constraints != null)
                                    {
                                        qValue = constraints.SnapValueInRange(Convert.ToDecimal(valueObj));
                                        // For example, with a constraint of precision 2, a snapped
                                        // value of 2.5 is written as " 2.50".
                                        sb.AppendFormat(" {0}", qValue.ToString(string.Format("F{0}", constraints.Precision), culture));
                                    }
                                    else
                                    {
                                        qValue = Convert.ToDecimal(valueObj);
                                        // Without constraints, the value is written with exactly
                                        // one decimal. For example, 3.14159 becomes " 3.1".
                                        sb.AppendFormat(" {0}", qValue.ToString("F1", culture));
                                    }
                                    break;
                                }
                            case EDataType.Boolean:
                                {
                                    // Booleans are formatted through the property's constraints by
                                    // location and name, without the display type override.
                                    sb.AppendFormat(" {0}", RoomrPropertyConverter.FormatValueWithConstraints((bool)valueObj,
                                        roomModel, strLocation, propertyName));
                                }
                                break;
                            case EDataType.UInt_8: // enumerations coming thru as bytes.
                                {
                                    // For every integer width, the boxed value is unboxed to its
                                    // exact type and passed with the display type. The cast must
                                    // match the type that BytesToObject produced, or an invalid
                                    // cast is thrown.
                                    sb.AppendFormat(" {0}", RoomrPropertyConverter.FormatValueWithConstraints((byte)valueObj,
                                        roomModel, strLocation, propertyName, propertyTypeOverride));
                                    break;
                                }
                            case EDataType.Int_16: // enumerations coming thru as signed shorts
                                {
                                    sb.AppendFormat(" {0}", RoomrPropertyConverter.FormatValueWithConstraints((short)valueObj,
                                        roomModel, strLocation, propertyName, propertyTypeOverride));
                                    break;
                                }
                            case EDataType.Int_32: // enumerations coming thru as signed ints
                                {
                                    sb.AppendFormat(" {0}", RoomrPropertyConverter.FormatValueWithConstraints((int)valueObj,
                                        roomModel, strLocation, propertyName, propertyTypeOverride));
                                    break;
                                }
                            case EDataType.Int_64: // enumerations coming thru as signed long
                                {
                                    sb.AppendFormat(" {0}", RoomrPropertyConverter.FormatValueWithConstraints((long)valueObj,
                                        roomModel, strLocation, propertyName, propertyTypeOverride));
                                    break;
                                }
                            case EDataType.UInt_16: // enumerations coming thru as unsigned shorts
                                {
                                    sb.AppendFormat(" {0}", RoomrPropertyConverter.FormatValueWithConstraints((ushort)valueObj,
                                        roomModel, strLocation, propertyName, propertyTypeOverride));
                                    break;
                                }
                            case EDataType.UInt_32: // enumerations coming thru as unsigned ints
                                {
                                    sb.AppendFormat(" {0}", RoomrPropertyConverter.FormatValueWithConstraints((uint)valueObj,
                                        roomModel, strLocation, propertyName, propertyTypeOverride));
                                    break;
                                }
                            case EDataType.UInt_64: // enumerations coming thru as unsigned longs
                                {
                                    sb.AppendFormat(" {0}", RoomrPropertyConverter.FormatValueWithConstraints((ulong)valueObj,
                                        roomModel, strLocation, propertyName, propertyTypeOverride));
                                    break;
                                }
                            default:
                                {
                                    // Any other data type is written through its own ToString. No
                                    // format provider is given, so the current culture applies
                                    // here rather than en-US.
                                    sb.AppendFormat(" {0}", valueObj);
                                    break;
                                }
                        }
                    }
                }
            }
            // This method never returns null. A failure gives an empty or partial line instead.
            return sb.ToString();
        }

        /// <summary>
        /// Writes the WAIT keyword and the raw delay time, formatted with the current culture. When
        /// the packet is rejected it returns null, unlike the handlers that return an empty string.
        /// </summary>
        private static string GetDelayString(CCommand cmd)
        {
            uint offset = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(cmd.Cmd, ref offset);
            CMacroDelay cDelayCmd = new CMacroDelay();
            if (cDelayCmd.SetPacketData(packet))
            {
                // first part of the cmd, not in baseNode of input
                return string.Format("{0} {1}", PriveVel.TimpCommandId.WAIT.GetDescription(),
                    cDelayCmd.DelayTime);
            }
            return null;
        }

        /// <summary>
        /// Builds route text. Mute and RoutableReset crosspoints become disable or enable route, no
        /// crosspoint type delete or disable route. All other crosspoint types become set route with
        /// its level, or enable route when no attenuation is used.
        /// </summary>
        private static string GetMatrixString(CCommand cmd, IRoomResources roomModel)
        {
            // Decodes the matrix packet and works out the input and output names before choosing
            // the route form. A rejected packet gives an empty string.
            uint offset = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(cmd.Cmd, ref offset);
            StringBuilder sb = new StringBuilder();
            CMatrixCmd matrixCmd = new CMatrixCmd();
            if (matrixCmd.SetPacketData(packet))
            {
                string strInputName = string.Empty;
                string strOutputName = string.Empty;
                // The input side uses the group name from the packet as it stands. Only the output
                // side checks its group against the model.
                if (string.IsNullOrWhiteSpace(matrixCmd.InputGroupName))
                {
                    // Channel names come from the model's logical components. An unknown channel
                    // ID gives an empty name, which leaves a double space in the written route.
                    strInputName = GetChannelName(roomModel, matrixCmd.Crosspoint.InputChannelID, matrixCmd.Crosspoint.InputRoutableType);
                }
                else
                {
                    strInputName = matrixCmd.InputGroupName;
                }
                if (string.IsNullOrWhiteSpace(matrixCmd.OutputGroupName))
                {
                    strOutputName = GetChannelName(roomModel, matrixCmd.Crosspoint.OutputChannelID, matrixCmd.Crosspoint.OutputRoutableType);
                }
                else
                {
                    // An output group found by ID in the model that has members takes priority
                    // over the name in the packet, so the model's current group name is written.
                    ComponentGroup group = roomModel.GetComponentGroupByID(matrixCmd.OutputGroupID);
                    if (group != null && group.HasMembers())
                    {
                        strOutputName = group.Name;
                    }
                    else // poor match
                    {
                        strOutputName = matrixCmd.OutputGroupName;
                        // else would be group with no member,  which will cause input to fail.
                        // code in converter to search for in group names won't have any members.
                    }
                }

                // The crosspoint type decides the verb. Mute and RoutableReset use UseAttenuation
                // to choose between disable and enable, None chooses between delete and disable,
                // and every other type chooses between set and enable.
                switch ((CrosspointType)matrixCmd.Crosspoint.CrosspointType)
                {
                    case CrosspointType.Mute:
                    case CrosspointType.RoutableReset:
                        {
                            // For Mute and RoutableReset, UseAttenuation set gives "disable route"
                            // and clear gives "enable route".
                            if (matrixCmd.UseAttenuation)
                            {
                                sb.AppendFormat("{0} {1} {2} {3}", PriveVel.TimpCommandId.DISABLE.GetDescription(),
                                    PriveVel.TimpCommandId.ROUTE.GetDescription(), strInputName, strOutputName);
                            }
                            else
                            {
                                sb.AppendFormat("{0} {1} {2} {3}", PriveVel.TimpCommandId.ENABLE.GetDescription(),
                                    PriveVel.TimpCommandId.ROUTE.GetDescription(), strInputName, strOutputName);
                            }
                        }
                        break;
                    case CrosspointType.None:
                        // The delete route and disable route forms send no crosspoint type.
                        sb.AppendFormat("{0} {1} {2} {3}", (matrixCmd.UseAttenuation ? PriveVel.TimpCommandId.DELETE : PriveVel.TimpCommandId.DISABLE).GetDescription(),
                            PriveVel.TimpCommandId.ROUTE.GetDescription(), strInputName, strOutputName);
                        break;
                    default:
                        {
                            if (matrixCmd.UseAttenuation)
                            {
                                // The crosspoint type is written by its enum name after the output
                                // name. The level follows as a separate value.
                                sb.AppendFormat("{0} {1} {2} {3} {4}", PriveVel.TimpCommandId.SET.GetDescription(),
                                    PriveVel.TimpCommandId.ROUTE.GetDescription(), strInputName, strOutputName,
                                    (CrosspointType)matrixCmd.Crosspoint.CrosspointType);

                                // The attenuation is formatted with the constraints of the
                                // Attenuation property on the crosspoint's runtime type, so that
                                // type sets its range and precision.
                                sb.AppendFormat(" {0}", RoomrPropertyConverter.FormatValueWithConstraints(matrixCmd.Crosspoint.Attenuation,
                                    matrixCmd.Crosspoint.GetType(), ANNTENUATION));
                            }
                            else
                            {
                                // Without attenuation, every other crosspoint type is written as a
                                // plain "enable route" with no level.
                                sb.AppendFormat("{0} {1} {2} {3}", PriveVel.TimpCommandId.ENABLE.GetDescription(),
                                    PriveVel.TimpCommandId.ROUTE.GetDescription(), strInputName, strOutputName);
                            }
                        }
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the name of the logical component with this ID, or an empty string when the
        /// model has none.
        /// </summary>
        private static string GetChannelName(IRoomResources roomModel, uint channelId, ushort routableType)
        {
            LogicalComponent lc = roomModel.GetLogicalComponent(channelId);
            if (lc != null)  // logical component should be referenced by factory component.
            {
                return lc.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes the RUN keyword and the command name from the packet. A rejected packet gives an
        /// empty string.
        /// </summary>
        private static string GetRunString(CCommand cmd)
        {
            StringBuilder sb = new StringBuilder();
            uint offset = 0;

            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket(cmd.Cmd, ref offset);
            CRunCommand cRunCmd = new CRunCommand();
            if (cRunCmd.SetPacketData(packet))
            {
                // first part of the cmd, not in baseNode of input
                string strRunCmd = PriveVel.TimpCommandId.RUN.GetDescription();
                // The command name is inserted exactly as decoded, with no quoting. A name that
                // contains spaces therefore appears as several words.
                sb.AppendFormat("{0} {1}", strRunCmd, cRunCmd.CommandName);
            }

            return sb.ToString();
        }


        /// <summary>
        /// These strings act both as keywords in the output text and as property names for the
        /// ModelWalker constraint lookups, so changing one changes both the text and which
        /// constraint is found.
        /// </summary>
        private static string FILTERTYPE = "FilterType";
        private static string FREQUENCY = "Frequency";
        private static string SLOPE = "Slope";
        /// <summary>
        /// NONE is the filter type value written by the clear-filter handler, which sends no filter
        /// parameters.
        /// </summary>
        private static string NONE = "none";
        private static string FILTERGAIN = "FilterGain";
        private static string ENABLE = "Enable";
        /// <summary>
        /// This is the property name used to find the crosspoint attenuation constraints when a
        /// route level is formatted.
        /// </summary>
        private static string ANNTENUATION = "Attenuation";
        private static string BANDWIDTH = "Bandwidth";
    }
}
