/*
 * Translates between a RoomR-style object model and a box command model. On the RoomR side a
 * setting is addressed by a location path of typed nodes, a property id and a byte-array value. On
 * the box side it is addressed by endpoint type, endpoint number, block number and parameter
 * number, with a text message and a length field. Lookup methods map each coordinate in one
 * direction or the other, and the value helpers turn byte arrays into text or text into byte
 * arrays according to a data type id. The CopyRoomRCmdToEPACmd overloads sit on top: each reads
 * one RoomR command, calls those lookups, fills the box command passed by ref, and ends by setting
 * the message length through AdjustMSGL. Room-level helpers turn logical channel ids into physical
 * connector numbers and back by scanning the room's component lists, and no state is kept between
 * calls.
 */
using System.Text;

using System;
using System.Net;
using System.ComponentModel;

namespace MeldaVik
{
    /// <summary>
    /// Holds only static helpers and declares no fields, so calls can run in any order and share
    /// nothing but their arguments.
    /// </summary>
    public class ObveBexCommon
    {
        /// <summary>
        /// Filter kind codes written as the first field of filter messages. The horn, notch and PEQ
        /// overloads below put the byte value of CDHorn, Notch and PEQ there, so the numbers, not
        /// the names, are what reach the box.
        /// </summary>
        internal enum EFilterTypes : byte
        {
            None = 0x00,
            AllPass = 0x01,
            LowPass = 0x02,
            HighPass = 0x03,
            LowShelving = 0x04,
            HighShelving = 0x05,
            PEQ = 0x06,
            CDHorn = 0x07,
            BesselCrossover = 0x08,
            ButterworthCrossover = 0x09,
            LinkwitzRileyCrossover = 0x0A,
            Notch = 0x0B,
        }

        /// <summary>
        /// Index form of the serial rate as the RoomR side sends it. GetBaudRateFromRoomR turns the
        /// index back into the rate, so Baud_57600 (3) becomes 57600. Each Description repeats that
        /// rate as text.
        /// </summary>
        internal enum EBaudRate
        {
            [Description("9600")]
            Baud_9600 = 0x00,
            [Description("19200")]
            Baud_19200 = 0x01,
            [Description("38400")]
            Baud_38400 = 0x02,
            [Description("57600")]
            Baud_57600 = 0x03,
            [Description("115200")]
            Baud_115200 = 0x04,
        };

        /// <summary>
        /// Coarse gain steps by index, with the Description holding the step value. Steps 41 and 50
        /// are where GetCoarseGainFromRoomR moves incoming 42 and 49, so a raw gain that is a
        /// multiple of seven from 0 to 56 ends on a step listed here.
        /// </summary>
        internal enum ECoarseGain : byte
        {
            [Description("0")]
            Gain_0 = 0x00,
            [Description("7")]
            Gain_7 = 0x01,
            [Description("14")]
            Gain_14 = 0x02,
            [Description("21")]
            Gain_21 = 0x03,
            [Description("28")]
            Gain_28 = 0x04,
            [Description("35")]
            Gain_35 = 0x05,
            [Description("41")]
            Gain_41 = 0x06,
            [Description("50")]
            Gain_50 = 0x07,
            [Description("56")]
            Gain_56 = 0x08,
        }

        /// <summary>
        /// Code that tells a macro command from a preset command.
        /// </summary>
        internal enum ECommandType
        {
            Macro = 0x00,
            Preset = 0x01,
        }

        /// <summary>
        /// Maps the last node of a location path and a property id to a box block number (the
        /// return value) and a parameter number (the out value). The outer switch picks the object
        /// kind from node.Type and the inner switch picks the property. A pair that no case lists
        /// leaves the parameter at 0. Its block is 0, or the block the object kind sets before its
        /// inner switch (Axia 6, BoxDevSW 11 or 12, GreenRiverVDI 14, BoxDevSerial 5, BasicMic 4).
        /// The BoxDev parts mirror the box tables in GetRoomrPropertyIdFromEPA.
        /// </summary>
        internal static decimal GetEPABlockNumberParameterNumberFromRoomrPropertyId(RmrProtocol.CIDNode node, uint propertyId, out decimal parameterNumber, bool query)
        {
            decimal blockNumber = 0;
            parameterNumber = 0;

            // Object kinds with no case here, such as OutputSpeaker or ChannelDevice, fall out of
            // the switch and return 0 for both numbers without an error. Only the Dante cards and
            // a filter ObjectID above 3 throw.
            switch ((RmrProtocol_V2.Constants.EObjects)node.Type)
            {
                case RmrProtocol_V2.Constants.EObjects.BoxDev:
                    switch ((RmrProtocol_V2.Constants.EProperties)propertyId)
                    {
                        // Property id 0 is treated as a box setting at block 2, parameter 6.
                        // GetRoomrPropertyIdFromEPA returns 0 for that same pair, so the two
                        // directions agree.
                        case 0:
                            parameterNumber = 6;
                            blockNumber = 2;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.DeviceType:
                            parameterNumber = 3;
                            blockNumber = 2;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.SoftwareVersion:
                            parameterNumber = 4;
                            blockNumber = 2;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.LockStatus:
                            parameterNumber = 1;
                            blockNumber = 7;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.Identify:
                            parameterNumber = 1;
                            blockNumber = 1;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.ConsoleMode:
                            parameterNumber = 7;
                            blockNumber = 2;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.GreenRiverLocalHoldSetting:
                            parameterNumber = 5;
                            blockNumber = 2;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.ServicePort:
                            parameterNumber = 2;
                            blockNumber = 2;
                            break;
                        // AGCMaximumGain is a box property, but it sits in the AGC block 4 as
                        // parameter 10, matching the block 4 table in GetRoomrPropertyIdFromEPA.
                        case RmrProtocol_V2.Constants.EProperties.AGCMaximumGain:
                            parameterNumber = 10;
                            blockNumber = 4;
                            break;
                    }
                    break;
                // The Axia block 6 is set before the property switch. An Axia property with no
                // case therefore still comes back as block 6 with parameter 0.
                case RmrProtocol_V2.Constants.EObjects.Axia:
                    blockNumber = 6;
                    switch ((RmrProtocol_V2.Constants.EProperties)propertyId)
                    {
                        case RmrProtocol_V2.Constants.EProperties.BasicMicrophoneFilterCount:
                            // The query flag matters only here. A read (the CGetValue overload
                            // passes true) goes to block 2, parameter 1. A write (the CSetValue
                            // overload passes false) stays in block 6 as parameter 2.
                            // GetRoomrPropertyIdFromEPA maps both pairs back to
                            // BasicMicrophoneFilterCount.
                            if (query) {
                                parameterNumber = 1;
                                blockNumber = 2;
                            }
                            else {
                                parameterNumber = 2;
                            }
                            break;
                        case RmrProtocol_V2.Constants.EProperties.Ducking:
                            parameterNumber = 7;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.AutoLevelControl:
                            parameterNumber = 5;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.GainToAGC:
                            parameterNumber = 6;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.Calibrate:
                            parameterNumber = 4;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.ExternalReference:
                            parameterNumber = 3;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.GainToAGCThreshold:
                            parameterNumber = 1;
                            break;
                    }
                    break;
                case RmrProtocol_V2.Constants.EObjects.BoxDevSW:
                    // ObjectID 0 selects block 11 and every other ObjectID selects block 12.
                    // GetRoomrSubObjectFromBlockNumber reverses this as index 0 and index 1 of the
                    // Dante card info list.
                    blockNumber = node.ObjectID == 0 ? 11 : 12;
                    switch ((RmrProtocol_V2.Constants.EProperties)propertyId)
                    {
                        case RmrProtocol_V2.Constants.EProperties.SoftwareVersion:
                            parameterNumber = 1;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.Addresses:
                            parameterNumber = 2;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.BasicMicrophoneFilterCount:
                            parameterNumber = 3;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.RTPStatus:
                            parameterNumber = 4;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.Diagnostics:
                            parameterNumber = 5;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.CardStatus:
                            parameterNumber = 6;
                            break;
                    }
                    break;
                case RmrProtocol_V2.Constants.EObjects.GreenRiverVDI:
                    // Block 14 is reached when the BOX overloads swap an Axia node for its
                    // GreenRiverVDI parent. The parameter numbers repeat those of the Axia block
                    // for the four properties both share: threshold 1, filter count 2, reference
                    // 3, calibrate 4.
                    blockNumber = 14;
                    switch ((RmrProtocol_V2.Constants.EProperties)propertyId)
                    {
                        case RmrProtocol_V2.Constants.EProperties.BasicMicrophoneFilterCount:
                            parameterNumber = 2;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.Calibrate:
                            parameterNumber = 4;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.ExternalReference:
                            parameterNumber = 3;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.GainToAGCThreshold:
                            parameterNumber = 1;
                            break;
                    }
                    break;
                case RmrProtocol_V2.Constants.EObjects.BoxDevSerial:
                    // All serial port settings sit in block 5. These parameter numbers are the
                    // ones the block 5 table in GetRoomrPropertyIdFromEPA maps back, so parameter
                    // 2 is BaudRate in both directions.
                    blockNumber = 5;
                    switch ((RmrProtocol_V2.Constants.EProperties)propertyId)
                    {
                        case RmrProtocol_V2.Constants.EProperties.Parity:
                            parameterNumber = 1;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.FlowControl:
                            parameterNumber = 5;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.DropCharacterOff:
                            parameterNumber = 6;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.BaudRate:
                            parameterNumber = 2;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.DataBits:
                            parameterNumber = 4;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.ASCIICharacterOn:
                            parameterNumber = 3;
                            break;
                    }
                    break;
                // Every listed AGC property shares block 4, and no property here uses parameter 6.
                // An unlisted AGC property returns block 0, because the block is set inside each
                // case rather than before the switch.
                case RmrProtocol_V2.Constants.EObjects.AGC:
                    switch ((RmrProtocol_V2.Constants.EProperties)propertyId)
                    {
                        case RmrProtocol_V2.Constants.EProperties.AGCEnable:
                            parameterNumber = 1;
                            blockNumber = 4;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.AGCGain:
                            parameterNumber = 2;
                            blockNumber = 4;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.AGCAttack:
                            parameterNumber = 3;
                            blockNumber = 4;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.AGCDecay:
                            parameterNumber = 4;
                            blockNumber = 4;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.AGCNoiseSquelch:
                            parameterNumber = 5;
                            blockNumber = 4;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.AGCNoiseAttenuation:
                            parameterNumber = 7;
                            blockNumber = 4;
                            break;
                    }
                    break;
                case RmrProtocol_V2.Constants.EObjects.BoxDevSettings:
                    switch ((RmrProtocol_V2.Constants.EProperties)propertyId)
                    {
                        case RmrProtocol_V2.Constants.EProperties.MaximumRedundantBoxDev:
                            parameterNumber = 5;
                            blockNumber = 3;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.MinimumRedundantBoxDev:
                            parameterNumber = 6;
                            blockNumber = 3;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.RedundantBoxDevRedundant:
                            parameterNumber = 4;
                            blockNumber = 3;
                            break;
                        // Unlike the redundancy settings in block 3, AGCOverloadRecovery goes to
                        // the AGC block 4 as parameter 8.
                        case RmrProtocol_V2.Constants.EProperties.AGCOverloadRecovery:
                            parameterNumber = 8;
                            blockNumber = 4;
                            break;
                    }
                    break;
                case RmrProtocol_V2.Constants.EObjects.Microphone:
                    switch ((RmrProtocol_V2.Constants.EProperties)propertyId)
                    {
                        case RmrProtocol_V2.Constants.EProperties.InputGainAdjustment:
                            parameterNumber = 3;
                            blockNumber = 1;
                            break;
                        // InputBypassAll sets only the block (5), and its parameter stays 0.
                        // GetEPAParameterNumberFromRoomr also returns 0 for this property.
                        case RmrProtocol_V2.Constants.EProperties.InputBypassAll:
                            blockNumber = 5;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.CoarseGain:
                            parameterNumber = 5;
                            blockNumber = 1;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.IOReferenceLevel:
                            parameterNumber = 1;
                            blockNumber = 1;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.InputGain:
                            parameterNumber = 2;
                            blockNumber = 1;
                            break;
                    }
                    break;
                case RmrProtocol_V2.Constants.EObjects.BasicMic:
                    blockNumber = 4;
                    switch ((RmrProtocol_V2.Constants.EProperties)propertyId)
                    {
                        case RmrProtocol_V2.Constants.EProperties.ReferenceLevel:
                            parameterNumber = 5;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.Attack:
                            parameterNumber = 3;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.Decay:
                            parameterNumber = 4;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.Enable:
                            parameterNumber = 1;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.Ratio:
                            parameterNumber = 2;
                            break;
                    }
                    break;
                case RmrProtocol_V2.Constants.EObjects.Filter:
                    // The filter's ObjectID picks the block: filters 0 to 3 map to blocks 7 to 10,
                    // so filter 2 is block 9. Any other ObjectID throws NotImplementedException
                    // before the property is looked at.
                    switch (node.ObjectID)
                    {
                        case 0:
                            blockNumber = 7;
                            break;
                        case 1:
                            blockNumber = 8;
                            break;
                        case 2:
                            blockNumber = 9;
                            break;
                        case 3:
                            blockNumber = 10;
                            break;
                        default:
                            throw new NotImplementedException(string.Format("Filter number {0} not implemented for getting values", node.ObjectID));
                    }
                    switch ((RmrProtocol_V2.Constants.EProperties)propertyId)
                    {
                        case RmrProtocol_V2.Constants.EProperties.FilterGain:
                            parameterNumber = 2;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.FilterBypass:
                            parameterNumber = 3;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.FilterOrder:
                            parameterNumber = 4;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.FilterMode:
                            parameterNumber = 1;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.FilterFrequency:
                            parameterNumber = 5;
                            break;
                    }
                    break;
                case RmrProtocol_V2.Constants.EObjects.OutputLine:
                    switch ((RmrProtocol_V2.Constants.EProperties)propertyId)
                    {
                        case RmrProtocol_V2.Constants.EProperties.IOReferenceLevel:
                            parameterNumber = 1;
                            blockNumber = 1;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.InputGain:
                            parameterNumber = 2;
                            blockNumber = 1;
                            break;
                        // FilterCount on an output line gives block 2 with parameter 0, the same
                        // block GetEpaBlockNumberFromRoomR picks for it.
                        case RmrProtocol_V2.Constants.EProperties.FilterCount:
                            blockNumber = 2;
                            break;
                    }
                    break;
                // Dante cards have no block table here and throw a plain Exception naming the
                // object kind, so a caller that asks for a Dante property must be ready to catch
                // it.
                case RmrProtocol_V2.Constants.EObjects.DanteInputCard:
                case RmrProtocol_V2.Constants.EObjects.DanteOutputCard:
                    string msg = string.Format("Object {0} not implemented", ((RmrProtocol_V2.Constants.EObjects)node.Type).ToString());
                    throw new System.Exception(msg);
            }

            return blockNumber;
        }

        /// <summary>
        /// Turns a value byte array into the text placed in a box message. It reads from offset 0
        /// with BitConverter, using the type given by propertyTypeId. For the numeric and boolean
        /// types the array must hold at least as many bytes as the type needs, or BitConverter
        /// throws. A type id with no case returns an empty string. Numbers are formatted with the
        /// current culture, so the decimal separator in float text depends on it.
        /// </summary>
        internal static string GetValueFromValueArray(byte[] valueArray, byte propertyTypeId)
        {
            string returnValue = string.Empty;

            switch ((RmrProtocol_V2.Constants.EDataType)propertyTypeId)
            {
                case RmrProtocol_V2.Constants.EDataType.dtString:
                    returnValue = BitConverter.ToString(valueArray, 0);
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtByte:
                    // A byte value uses only the first element and ignores the rest, so {200, 1}
                    // gives "200".
                    returnValue = valueArray[0].ToString();
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtI16:
                    returnValue = BitConverter.ToUInt16(valueArray, 0).ToString();
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtI32:
                    returnValue = BitConverter.ToUInt32(valueArray, 0).ToString();
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtI64:
                    returnValue = BitConverter.ToUInt64(valueArray, 0).ToString();
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtS16:
                    returnValue = BitConverter.ToInt16(valueArray, 0).ToString();
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtS32:
                    returnValue = BitConverter.ToInt32(valueArray, 0).ToString();
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtS64:
                    returnValue = BitConverter.ToInt64(valueArray, 0).ToString();
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtFloat32:
                    // The float is converted to decimal before formatting. Convert.ToDecimal
                    // throws OverflowException for NaN, infinity or magnitudes beyond the range of
                    // decimal.
                    returnValue = Convert.ToDecimal( BitConverter.ToSingle(valueArray, 0)).ToString();
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtBoolean:
                    // Any nonzero first byte reads as true, and the text is the Boolean name, True
                    // or False.
                    returnValue = BitConverter.ToBoolean(valueArray, 0).ToString();
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Converts a box device code, carried as a float, to the RoomR device code. The (int) cast
        /// drops any fraction, so 2.9 is treated as 2. GR128 and any code with no case both give 0.
        /// </summary>
        internal static ushort GetDeviceTypeFromEPA(float deviceType)
        {
            ushort ret = 0;
            switch ((BrileNo.Constants.EDevices)(int)deviceType)
            {
                case BrileNo.Constants.EDevices.GR128:
                    ret = 0;
                    break;
                case BrileNo.Constants.EDevices.GR256:
                    ret = (ushort)RmrProtocol_V2.Constants.EDevices.GreenRiver256;
                    break;
                case BrileNo.Constants.EDevices.GR512:
                    ret = (ushort)RmrProtocol_V2.Constants.EDevices.GreenRiver512;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Reverse of GetDeviceTypeFromEPA: GreenRiver64 maps to GR128, and codes with no case give
        /// 0. The result is the BrileNo enum value widened to float.
        /// </summary>
        internal static float GetDeviceTypeFromRoomR(ushort deviceType)
        {
            float ret = 0;
            switch ((RmrProtocol_V2.Constants.EDevices)deviceType)
            {
                case RmrProtocol_V2.Constants.EDevices.GreenRiver256:
                    ret = (int)BrileNo.Constants.EDevices.GR256;
                    break;
                case RmrProtocol_V2.Constants.EDevices.GreenRiver512:
                    ret = (int)BrileNo.Constants.EDevices.GR512;
                    break;
                case RmrProtocol_V2.Constants.EDevices.GreenRiver64:
                    ret = (int)BrileNo.Constants.EDevices.GR128;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Maps a RoomR object kind to a box endpoint type. GPIOInput and OutputLine both become
        /// OutputLine, and both Dante cards become Dante, so the reverse in
        /// GetRoomrChannelTypeFromEPA needs an isInput flag to tell the cards apart. Unlisted kinds
        /// give 0, which is also the value the command copiers write for group-addressed commands.
        /// </summary>
        internal static decimal GetEPAEndPointTypeFromRoomr(ushort channelType)
        {
            decimal output = 0;
            switch ((RmrProtocol_V2.Constants.EObjects)channelType)
            {
                case RmrProtocol_V2.Constants.EObjects.GPIOInput:
                case RmrProtocol_V2.Constants.EObjects.OutputLine:
                    output = Convert.ToDecimal((int)BrileNo.Constants.EObjects.OutputLine);
                    break;
                case RmrProtocol_V2.Constants.EObjects.Microphone:
                    output = Convert.ToDecimal((int)BrileNo.Constants.EObjects.Microphone);
                    break;
                case RmrProtocol_V2.Constants.EObjects.DanteInputCard:
                    output = Convert.ToDecimal((int)BrileNo.Constants.EObjects.Dante);
                    break;
                case RmrProtocol_V2.Constants.EObjects.DanteOutputCard:
                    output = Convert.ToDecimal((int)BrileNo.Constants.EObjects.Dante);
                    break;
                default:
                    break;
            }

            return output;
        }

        /// <summary>
        /// Maps an object kind and a property id to a box parameter number. Some kinds delegate:
        /// Device reuses the ChannelDevice table, Microphone falls back to Device for properties it
        /// does not list, and OutputLine falls back to ChannelDevice, so at most two extra calls
        /// are made. Filter and BasicMic throw for unknown properties. An object kind with no case
        /// also throws, so box settings must go through
        /// GetEPABlockNumberParameterNumberFromRoomrPropertyId instead.
        /// </summary>
        internal static decimal GetEPAParameterNumberFromRoomr(ushort objectType, uint propertyId)
        {
            decimal parameterNumber = 0;

            switch ((RmrProtocol_V2.Constants.EObjects)objectType)
            {
                case RmrProtocol_V2.Constants.EObjects.ChannelDevice:
                    switch ((RmrProtocol_V2.Constants.EProperties)propertyId)
                    {
                        case RmrProtocol_V2.Constants.EProperties.IOReferenceLevel:
                            parameterNumber = 1;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.InputGain:
                            parameterNumber = 2;
                            break;
                    }
                    break;
                case RmrProtocol_V2.Constants.EObjects.Device:
                    parameterNumber = GetEPAParameterNumberFromRoomr((ushort)RmrProtocol_V2.Constants.EObjects.ChannelDevice, propertyId);
                    break;
                case RmrProtocol_V2.Constants.EObjects.Microphone:
                    switch ((RmrProtocol_V2.Constants.EProperties)propertyId)
                    {
                        // InputBypassAll returns 0 here, matching the empty parameter that
                        // GetEPABlockNumberParameterNumberFromRoomrPropertyId gives it.
                        case RmrProtocol_V2.Constants.EProperties.InputBypassAll:
                            break;
                        case RmrProtocol_V2.Constants.EProperties.InputGainAdjustment:
                            parameterNumber = 3;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.CoarseGain:
                            parameterNumber = 5;
                            break;
                        default:
                            // Microphone with InputGain has no case of its own, so it goes to
                            // Device, then to ChannelDevice, and returns 2. A property that
                            // ChannelDevice does not list either comes back as 0.
                            parameterNumber = GetEPAParameterNumberFromRoomr((ushort)RmrProtocol_V2.Constants.EObjects.Device, propertyId);
                            break;
                    }
                    break;
                // These filter parameter numbers match those of the Filter object in
                // GetEPABlockNumberParameterNumberFromRoomrPropertyId. Only the block differs from
                // filter to filter, and that is chosen by GetBlockNumberForFilter.
                case RmrProtocol_V2.Constants.EObjects.Filter:
                    switch ((RmrProtocol_V2.Constants.EProperties)propertyId)
                    {
                        case RmrProtocol_V2.Constants.EProperties.FilterGain:
                            parameterNumber = 2;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.FilterBypass:
                            parameterNumber = 3;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.FilterOrder:
                            parameterNumber = 4;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.FilterMode:
                            parameterNumber = 1;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.FilterFrequency:
                            parameterNumber = 5;
                            break;
                        default:
                            string msg = string.Format("Property {0} not supported in conversion for object {1}", propertyId, ((RmrProtocol_V2.Constants.EObjects)objectType).ToString());
                            throw new System.Exception(msg);
                    }
                    break;
                case RmrProtocol_V2.Constants.EObjects.BasicMic:
                    switch ((RmrProtocol_V2.Constants.EProperties)propertyId)
                    {
                        case RmrProtocol_V2.Constants.EProperties.ReferenceLevel:
                            parameterNumber = 5;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.Attack:
                            parameterNumber = 3;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.Decay:
                            parameterNumber = 4;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.Enable:
                            parameterNumber = 1;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.Ratio:
                            parameterNumber = 2;
                            break;
                        default:
                            string msg = string.Format("Property {0} not supported in conversion for object {1}", propertyId, ((RmrProtocol_V2.Constants.EObjects)objectType).ToString());
                            throw new System.Exception(msg);
                    }
                    break;
                case RmrProtocol_V2.Constants.EObjects.OutputLine:
                    switch ((RmrProtocol_V2.Constants.EProperties)propertyId)
                    {
                        // FilterCount gives parameter 0 here; GetEpaBlockNumberFromRoomR supplies
                        // its block 2.
                        case RmrProtocol_V2.Constants.EProperties.FilterCount:
                            break;
                        case RmrProtocol_V2.Constants.EProperties.InputGain:
                            parameterNumber = 2;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.IOReferenceLevel:
                            parameterNumber = 1;
                            break;
                        case RmrProtocol_V2.Constants.EProperties.OutputBypassAll:
                            parameterNumber = 4;
                            break;
                        default:
                            parameterNumber = GetEPAParameterNumberFromRoomr((ushort)RmrProtocol_V2.Constants.EObjects.ChannelDevice, propertyId);
                            break;
                    }
                    break;
                // Dante cards return 0 here without error, while
                // GetEPABlockNumberParameterNumberFromRoomrPropertyId throws for them.
                case RmrProtocol_V2.Constants.EObjects.DanteInputCard:
                case RmrProtocol_V2.Constants.EObjects.DanteOutputCard:
                    break;
                // Every other object kind throws, including BoxDev, Axia and the serial and AGC
                // objects. This method therefore serves only the endpoint-style nodes listed
                // above.
                default:
                    string msg1 = string.Format("Object {0} not supported in conversion", ((RmrProtocol_V2.Constants.EObjects)objectType).ToString());
                    throw new System.Exception(msg1);
            }

            return parameterNumber;
        }

		/// <summary>
		/// Returns the data type id for a property id, which picks how a value array is read or
		/// written. The numeric cases are grouped by the type they return, and the named cases
		/// after them cover the ids GetRoomrPropertyIdFromEPA produces. C# rejects two case labels
		/// with the same value, so adding an id that is already listed, as a number or as an enum
		/// member, stops the build instead of silently choosing one group.
		/// </summary>
		internal static byte GetPropertyTypeIdFromPropertyId(uint propertyId)
		{
			byte returnValue = 0;
			switch (propertyId)
			{
				// Ids in this group return the string type. Property id 0 is among them, the id
				// GetRoomrPropertyIdFromEPA produces for block 2 parameter 6 and for block 4
				// parameter 9.
				case 0:
				case 4:
				case 25:
				case 36:
				case 56:
				case 57:
				case 59:
				case 60:
				case 61:
				case 68:
				case 69:
				case 79:
				case 108:
				case 118:
				case 166:
				case 167:
				case 65536:
				case 65562:
				case 65563:
				case 65564:
				case 65577:
				case 65578:
				case 65579:
				case 65580:
				case 65581:
				case 65582:
				case 65595:
				case 65602:
				case 65603:
				case 65604:
				case 65605:
				case 65607:
				case 65640:
				case 65641:
				case 65650:
				case 65651:
				case 65652:
				case 65657:
				case 65662:
				case 65667:
				case 65668:
				case 65669:
				case 65670:
				case 65671:
				case 65672:
				case 65676:
				case 65677:
				case 65678:
				case 65679:
				case 65692:
				case 65693:
				case 65704:
				case 65705:
				case 65724:
				case 65725:
				case 65765:
				case 65766:
				case 65767:
				case 65768:
				case 65769:
				case 65770:
				case 65793:
				case 65799:
				case 65802:
				case 65803:
				case 65804:
				case 65812:
				case 65813:
				case 65814:
				case 65828:
				case 65829:
				case 65830:
				case 65831:
				case 65834:
				case 65840:
				case 65857:
				case 65869:
				case 65870:
				case 65871:
				case 65885:
				case 65886:
					returnValue = (byte)RmrProtocol_V2.Constants.EDataType.dtString;
					break;
				// Ids from here to the next assignment are one-byte values. GetValueFromValueArray
				// reads only the first byte of their arrays.
				case 1:
				case 8:
				case 9:
				case 12:
				case 13:
				case 15:
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
				case 22:
				case 24:
				case 26:
				case 32:
				case 33:
				case 39:
				case 41:
				case 42:
				case 43:
				case 44:
				case 45:
				case 46:
				case 47:
				case 48:
				case 50:
				case 51:
				case 55:
				case 58:
				case 62:
				case 63:
				case 64:
				case 65:
				case 66:
				case 67:
				case 70:
				case 71:
				case 72:
				case 75:
				case 76:
				case 77:
				case 80:
				case 83:
				case 84:
				case 85:
				case 86:
				case 87:
				case 88:
				case 89:
				case 90:
				case 91:
				case 92:
				case 95:
				case 96:
				case 97:
				case 98:
				case 99:
				case 100:
				case 101:
				case 103:
				case 104:
				case 106:
				case 107:
				case 109:
				case 110:
				case 111:
				case 115:
				case 116:
				case 117:
				case 122:
				case 123:
				case 124:
				case 125:
				case 126:
				case 127:
				case 128:
				case 129:
				case 130:
				case 132:
				case 133:
				case 134:
				case 135:
				case 139:
				case 140:
				case 141:
				case 149:
				case 150:
				case 153:
				case 159:
				case 168:
				case 170:
				case 171:
				case 172:
				case 173:
				case 177:
				case 178:
				case 180:
				case 181:
				case 182:
				case 183:
				case 185:
				case 188:
				case 65537:
				case 65540:
				case 65542:
				case 65543:
				case 65544:
				case 65545:
				case 65546:
				case 65548:
				case 65549:
				case 65550:
				case 65551:
				case 65552:
				case 65553:
				case 65554:
				case 65555:
				case 65556:
				case 65565:
				case 65566:
				case 65571:
				case 65574:
				case 65583:
				case 65587:
				case 65588:
				case 65589:
				case 65590:
				case 65596:
				case 65597:
				case 65598:
				case 65599:
				case 65600:
				case 65606:
				case 65608:
				case 65612:
				case 65615:
				case 65616:
				case 65618:
				case 65620:
				case 65622:
				case 65624:
				case 65625:
				case 65627:
				case 65628:
				case 65629:
				case 65630:
				case 65631:
				case 65632:
				case 65633:
				case 65634:
				case 65635:
				case 65636:
				case 65639:
				case 65642:
				case 65643:
				case 65644:
				case 65645:
				case 65648:
				case 65649:
				case 65654:
				case 65658:
				case 65659:
				case 65680:
				case 65681:
				case 65684:
				case 65685:
				case 65688:
				case 65689:
				case 65690:
				case 65699:
				case 65700:
				case 65701:
				case 65707:
				case 65709:
				case 65712:
				case 65713:
				case 65714:
				case 65716:
				case 65718:
				case 65719:
				case 65720:
				case 65721:
				case 65722:
				case 65723:
				case 65729:
				case 65789:
				case 65794:
				case 65816:
				case 65820:
				case 65842:
				case 65843:
				case 65848:
				case 65850:
				case 65855:
					returnValue = (byte)RmrProtocol_V2.Constants.EDataType.dtByte;
					break;
				// Signed 16-bit ids. GetValueFromValueArray reads them with ToInt16, so bytes FF
				// FF give -1 rather than 65535.
				case 114:
				case 65744:
				case 65754:
					returnValue = (byte)RmrProtocol_V2.Constants.EDataType.dtS16;
					break;
				case 65601:
				case 65661:
				case 65682:
					returnValue = (byte)RmrProtocol_V2.Constants.EDataType.dtS32;
					break;
				// This group is typed as 4-byte floats, decoded with BitConverter.ToSingle and
				// written with BitConverter.GetBytes on a float.
				case 2:
				case 5:
				case 6:
				case 10:
				case 11:
				case 14:
				case 29:
				case 30:
				case 31:
				case 49:
				case 81:
				case 94:
				case 155:
				case 156:
				case 165:
				case 65538:
				case 65539:
				case 65541:
				case 65547:
				case 65557:
				case 65558:
				case 65559:
				case 65560:
				case 65561:
				case 65567:
				case 65568:
				case 65569:
				case 65572:
				case 65573:
				case 65584:
				case 65585:
				case 65586:
				case 65591:
				case 65592:
				case 65593:
				case 65594:
				case 65613:
				case 65614:
				case 65617:
				case 65619:
				case 65621:
				case 65626:
				case 65736:
				case 65737:
				case 65738:
				case 65739:
				case 65747:
				case 65748:
				case 65749:
				case 65750:
				case 65817:
				case 65818:
					returnValue = (byte)RmrProtocol_V2.Constants.EDataType.dtFloat32;
					break;
				// A single id is typed as a signed 64-bit value.
				case 65683:
					returnValue = (byte)RmrProtocol_V2.Constants.EDataType.dtS64;
					break;
				// Unsigned 16-bit group, read with ToUInt16 and written through Convert.ToUInt16.
				case 3:
				case 7:
				case 23:
				case 27:
				case 28:
				case 34:
				case 35:
				case 37:
				case 38:
				case 40:
				case 52:
				case 53:
				case 54:
				case 82:
				case 93:
				case 105:
				case 119:
				case 131:
				case 146:
				case 151:
				case 152:
				case 164:
				case 186:
				case 65609:
				case 65610:
				case 65611:
				case 65646:
				case 65647:
				case 65653:
				case 65655:
				case 65664:
				case 65694:
				case 65695:
				case 65698:
				case 65702:
				case 65706:
				case 65708:
				case 65715:
				case 65717:
				case 65726:
				case 65727:
				case 65728:
				case 65745:
				case 65752:
				case 65755:
				case 65796:
				case 65811:
				case 65845:
				case 65847:
				case 65849:
				case 65853:
				case 65854:
				case 65856:
				case 65872:
					returnValue = (byte)RmrProtocol_V2.Constants.EDataType.dtI16;
					break;
				// Unsigned 32-bit group, read with ToUInt32 and written through Convert.ToUInt32.
				case 78:
				case 102:
				case 112:
				case 120:
				case 138:
				case 142:
				case 143:
				case 144:
				case 145:
				case 154:
				case 158:
				case 160:
				case 65637:
				case 65638:
				case 65663:
				case 65686:
				case 65691:
				case 65696:
				case 65697:
				case 65703:
				case 65730:
				case 65731:
				case 65732:
				case 65733:
				case 65734:
				case 65735:
				case 65740:
				case 65741:
				case 65753:
				case 65759:
				case 65771:
				case 65772:
				case 65773:
				case 65774:
				case 65775:
				case 65776:
				case 65777:
				case 65784:
				case 65786:
				case 65806:
				case 65807:
				case 65815:
				case 65819:
				case 65846:
					returnValue = (byte)RmrProtocol_V2.Constants.EDataType.dtI32;
					break;
				// Property 184 is the only numeric id typed as Boolean, so its text form is True
				// or False.
				case 184:
					returnValue = (byte)RmrProtocol_V2.Constants.EDataType.dtBoolean;
					break;
				// Version 2's own property ids (024 numbers them from 70001), as GetRoomrPropertyIdFromEPA
				// returns them. Endpoint values (microphone and output line) always arrive as 4-byte
				// floats; the box ones are read from the box text by these types.
				case (uint)RmrProtocol_V2.Constants.EProperties.Ratio:
				case (uint)RmrProtocol_V2.Constants.EProperties.Attack:
				case (uint)RmrProtocol_V2.Constants.EProperties.Decay:
				case (uint)RmrProtocol_V2.Constants.EProperties.ReferenceLevel:
				case (uint)RmrProtocol_V2.Constants.EProperties.FilterFrequency:
				case (uint)RmrProtocol_V2.Constants.EProperties.FilterBypass:
				case (uint)RmrProtocol_V2.Constants.EProperties.FilterOrder:
				case (uint)RmrProtocol_V2.Constants.EProperties.FilterGain:
				case (uint)RmrProtocol_V2.Constants.EProperties.FilterMode:
				case (uint)RmrProtocol_V2.Constants.EProperties.IOReferenceLevel:
				case (uint)RmrProtocol_V2.Constants.EProperties.InputGain:
				case (uint)RmrProtocol_V2.Constants.EProperties.InputGainAdjustment:
				case (uint)RmrProtocol_V2.Constants.EProperties.CoarseGain:
				case (uint)RmrProtocol_V2.Constants.EProperties.OutputBypassAll:
				case (uint)RmrProtocol_V2.Constants.EProperties.AGCGain:
				case (uint)RmrProtocol_V2.Constants.EProperties.AGCAttack:
				case (uint)RmrProtocol_V2.Constants.EProperties.AGCDecay:
				case (uint)RmrProtocol_V2.Constants.EProperties.AGCNoiseSquelch:
				case (uint)RmrProtocol_V2.Constants.EProperties.AGCNoiseAttenuation:
				case (uint)RmrProtocol_V2.Constants.EProperties.AGCOverloadRecovery:
				case (uint)RmrProtocol_V2.Constants.EProperties.AGCMaximumGain:
				case (uint)RmrProtocol_V2.Constants.EProperties.GainToAGC:
				case (uint)RmrProtocol_V2.Constants.EProperties.GainToAGCThreshold:
				case (uint)RmrProtocol_V2.Constants.EProperties.ExternalReference:
					returnValue = (byte)RmrProtocol_V2.Constants.EDataType.dtFloat32;
					break;
				// Text-valued box properties: SoftwareVersion comes from block 2 or blocks 11 and
				// 12, and Addresses and RTPStatus from blocks 11 and 12.
				case (uint)RmrProtocol_V2.Constants.EProperties.SoftwareVersion:
				case (uint)RmrProtocol_V2.Constants.EProperties.Addresses:
				case (uint)RmrProtocol_V2.Constants.EProperties.RTPStatus:
					returnValue = (byte)RmrProtocol_V2.Constants.EDataType.dtString;
					break;
				// ServicePort and BaudRate are typed as unsigned 32-bit values.
				case (uint)RmrProtocol_V2.Constants.EProperties.ServicePort:
				case (uint)RmrProtocol_V2.Constants.EProperties.BaudRate:
					returnValue = (byte)RmrProtocol_V2.Constants.EDataType.dtI32;
					break;
				// The remaining box settings, flags and serial options are typed as single bytes.
				case (uint)RmrProtocol_V2.Constants.EProperties.Identify:
				case (uint)RmrProtocol_V2.Constants.EProperties.BasicMicrophoneFilterCount:
				case (uint)RmrProtocol_V2.Constants.EProperties.GreenRiverLocalHoldSetting:
				case (uint)RmrProtocol_V2.Constants.EProperties.ConsoleMode:
				case (uint)RmrProtocol_V2.Constants.EProperties.BlockingMode:
				case (uint)RmrProtocol_V2.Constants.EProperties.MaximumRedundantBoxDev:
				case (uint)RmrProtocol_V2.Constants.EProperties.MinimumRedundantBoxDev:
				case (uint)RmrProtocol_V2.Constants.EProperties.AGCEnable:
				case (uint)RmrProtocol_V2.Constants.EProperties.Parity:
				case (uint)RmrProtocol_V2.Constants.EProperties.DropCharacterOff:
				case (uint)RmrProtocol_V2.Constants.EProperties.FlowControl:
				case (uint)RmrProtocol_V2.Constants.EProperties.DataBits:
				case (uint)RmrProtocol_V2.Constants.EProperties.ASCIICharacterOn:
				case (uint)RmrProtocol_V2.Constants.EProperties.AutoLevelControl:
				case (uint)RmrProtocol_V2.Constants.EProperties.InputDuckingEnable:
				case (uint)RmrProtocol_V2.Constants.EProperties.Calibrate:
				case (uint)RmrProtocol_V2.Constants.EProperties.LockStatus:
				case (uint)RmrProtocol_V2.Constants.EProperties.DiscoverSubType:
				case (uint)RmrProtocol_V2.Constants.EProperties.DiscoverSubTypeTCP:
				case (uint)RmrProtocol_V2.Constants.EProperties.DiscoverSubTypeUDP:
					returnValue = (byte)RmrProtocol_V2.Constants.EDataType.dtByte;
					break;
				// An id in no group throws. The message names the id through EProperties or
				// EOverriddenProperties when either defines it; otherwise the name part is empty.
				default:
					string msg = string.Empty;
					if (Enum.IsDefined(typeof(RmrProtocol_V2.Constants.EProperties), propertyId))
						msg = ((RmrProtocol_V2.Constants.EProperties)propertyId).ToString();
					else if (Enum.IsDefined(typeof(RmrProtocol_V2.Constants.EOverriddenProperties), propertyId))
						msg = ((RmrProtocol_V2.Constants.EOverriddenProperties)propertyId).ToString();

					throw new System.Exception(string.Format(@"GetPropertyTypeIdFromPropertyId: Property {0} not implemented.", msg));
			}

			return returnValue;
		}

		/// <summary>
		/// Maps a box endpoint type to a RoomR object kind, truncating the decimal with the (int)
		/// cast. A Dante endpoint needs isInput to choose the input or the output card. Endpoint
		/// types with no case return 0, which GetRoomrLocationIdFromEPA handles as its own filter
		/// branch.
		/// </summary>
		internal static RmrProtocol_V2.Constants.EObjects GetRoomrChannelTypeFromEPA(decimal ept, bool isInput)
        {
            RmrProtocol_V2.Constants.EObjects objectId = 0;
            switch ((BrileNo.Constants.EObjects)(int)ept)
            {
                case BrileNo.Constants.EObjects.Microphone:
                    objectId = RmrProtocol_V2.Constants.EObjects.Microphone;
                    break;
                case BrileNo.Constants.EObjects.OutputLine:
                    objectId = RmrProtocol_V2.Constants.EObjects.OutputLine;
                    break;
                case BrileNo.Constants.EObjects.Dante: //if this object is retrieved, it identifies the card-- need to find out in which side the card actually is so input card or output card
                    if (isInput)
                        objectId = RmrProtocol_V2.Constants.EObjects.DanteInputCard;
                    else
                        objectId = RmrProtocol_V2.Constants.EObjects.DanteOutputCard;
                    break;
                case BrileNo.Constants.EObjects.BoxDev:
                    objectId = RmrProtocol_V2.Constants.EObjects.BoxDev;
                    break;
            }

            return objectId;
        }

        /// <summary>
        /// Builds the RoomR location path for a box address. bxn is the box id, ept the endpoint
        /// type, epn the 1-based endpoint number, bn the block number and boxType the device model.
        /// It creates a new device object of that model, sets its DeviceID to bxn, walks to the
        /// addressed channel or sub-object and returns that object's LocationID. An unlisted model,
        /// channel kind or sub-object returns the newly constructed CLocationID instead of
        /// throwing.
        /// </summary>
        internal static RmrProtocol.CLocationID GetRoomrLocationIdFromEPA(decimal bxn, decimal ept, decimal epn, decimal bn, byte boxType, bool isInput = true, bool isFilter = false)
        {
            RmrProtocol.CLocationID locationId = new RmrProtocol.CLocationID();
            int index = 0;


                // Only the GR256 branch resolves box sub-objects and the filter path with no
                // channel kind. The other models return the device's own location for any BoxDev
                // address.
                switch (boxType)
                {
                    case (byte)BrileNo.Constants.EDevices.GR256:
                        RmrProtocol_V2.CGreenRiver256 gr256 = new RmrProtocol_V2.CGreenRiver256();
                        // Convert.ToUInt32 rounds a fractional bxn to the nearest whole number and
                        // throws OverflowException for a value that rounds below zero.
                        gr256.Device.DeviceID = Convert.ToUInt32(bxn);
                        RmrProtocol_V2.Constants.EObjects channelType = GetRoomrChannelTypeFromEPA(ept, isInput);
                        switch (channelType)
                        {
                            case RmrProtocol_V2.Constants.EObjects.Microphone:
                                // For a microphone the block decides the target. With isFilter
                                // set, bn is a 1-based filter number. Otherwise block 4 is the AGC
                                // part, blocks 7 to 10 are filters 0 to 3, and block 1 is the
                                // microphone itself. Any other block leaves the location unset.
                                RmrProtocol_V2.Constants.EObjects subObjectId = GetRoomrSubObjectFromBlockNumber(ept, bn, out index, isFilter);
                                switch (subObjectId)
                                {
                                    case RmrProtocol_V2.Constants.EObjects.BasicMic:
                                        // epn is 1-based on the box and 0-based in the device
                                        // object, so endpoint 3 reads microphone index 2.
                                        // Convert.ToUInt16 throws OverflowException when epn is 0,
                                        // because epn - 1 is then negative.
                                        locationId = gr256.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).AGC.LocationID;
                                        break;
                                    case RmrProtocol_V2.Constants.EObjects.Filter:
                                        // Filter[index] uses the index set by
                                        // GetRoomrSubObjectFromBlockNumber, so block 8 addresses
                                        // the second filter of the microphone.
                                        locationId = gr256.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).Filter[index].LocationID;
                                        break;
                                    default:
                                        if (subObjectId == RmrProtocol_V2.Constants.EObjects.Microphone)
                                            locationId = gr256.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).LocationID;
                                        break;
                                }
                                break;
                            // Output lines and Dante cards resolve by endpoint number alone; the
                            // block number is not consulted for them.
                            case RmrProtocol_V2.Constants.EObjects.OutputLine:
                                locationId = gr256.GetOutputGR(Convert.ToUInt16(epn - 1)).LocationID;
                                break;
                            case RmrProtocol_V2.Constants.EObjects.DanteInputCard:
                                locationId = gr256.GetDanteInput(Convert.ToUInt16(epn - 1)).LocationID;
                                break;
                            case RmrProtocol_V2.Constants.EObjects.DanteOutputCard:
                                locationId = gr256.GetDanteOutput(Convert.ToUInt16(epn - 1)).LocationID;
                                break;
                            case RmrProtocol_V2.Constants.EObjects.BoxDev:
                                // BoxDev addresses pick the part of the device by block number.
                                // For blocks 11 and 12 the out index selects Dante card info entry
                                // 0 or 1.
                                RmrProtocol_V2.Constants.EObjects roomrSubObjectFromBlockNumber = GetRoomrSubObjectFromBlockNumber(ept, bn, out index, isFilter);
                                switch (roomrSubObjectFromBlockNumber)
                                {
                                    case RmrProtocol_V2.Constants.EObjects.BoxDev:
                                        locationId = gr256.Device.LocationID;
                                        break;
                                    case RmrProtocol_V2.Constants.EObjects.BoxDevSW:
                                        locationId = gr256.Device.DanteCardInfo[index].LocationID;
                                        break;
                                    case RmrProtocol_V2.Constants.EObjects.BoxDevSerial:
                                        locationId = gr256.Device.SerialPort.LocationID;
                                        break;
                                    case RmrProtocol_V2.Constants.EObjects.Axia:
                                        locationId = gr256.Device.EthernetValuesObject.LocationID;
                                        break;
                                    case RmrProtocol_V2.Constants.EObjects.GreenRiverVDI:
                                        // Block 14 resolves to the Ethernet values held under the
                                        // redundant device info.
                                        locationId = gr256.Device.RedundantDevInfo.EthernetValues.LocationID;
                                        break;
                                }
                                break;
                            #region Filter Commands NoGroup

                            // Reached when GetRoomrChannelTypeFromEPA matched none of its endpoint
                            // types. With isFilter set, isInput picks a microphone filter or an
                            // output filter. epn indexes the channel as given, and bn - 1 gives
                            // the filter index. Without isFilter nothing is set.
                            case 0:
                                if (isInput && isFilter)
                                    locationId = gr256.GetBasicMicrophone(Convert.ToUInt16(epn)).Filter[Convert.ToUInt16(bn) - 1].LocationID;
                                else if (!isInput && isFilter)
                                    locationId = gr256.GetOutputGR(Convert.ToUInt16(epn)).Filter[Convert.ToUInt16(bn) - 1].LocationID;
                                break;

                            #endregion
                        }

                        break;
                    case (byte)BrileNo.Constants.EDevices.GR512:
                        // Same handling as GR256 for microphones, output lines and Dante cards; a
                        // BoxDev address returns the device's own location.
                        RmrProtocol_V2.CGreenRiver512 gr512 = new RmrProtocol_V2.CGreenRiver512();
                        gr512.Device.DeviceID = Convert.ToUInt32(bxn);
                        RmrProtocol_V2.Constants.EObjects channelType512 = GetRoomrChannelTypeFromEPA(ept, isInput);
                        switch (channelType512)
                        {
                            case RmrProtocol_V2.Constants.EObjects.Microphone:
                                RmrProtocol_V2.Constants.EObjects subObjectId = GetRoomrSubObjectFromBlockNumber(ept, bn, out index, isFilter);
                                switch (subObjectId)
                                {
                                    case RmrProtocol_V2.Constants.EObjects.BasicMic:
                                        locationId = gr512.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).AGC.LocationID;
                                        break;
                                    case RmrProtocol_V2.Constants.EObjects.Filter:
                                        locationId = gr512.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).Filter[index].LocationID;
                                        break;
                                    default:
                                        if (subObjectId == RmrProtocol_V2.Constants.EObjects.Microphone)
                                            locationId = gr512.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).LocationID;
                                        break;
                                }
                                break;
                            case RmrProtocol_V2.Constants.EObjects.OutputLine:
                                locationId = gr512.GetOutputGR(Convert.ToUInt16(epn - 1)).LocationID;
                                break;
                            case RmrProtocol_V2.Constants.EObjects.DanteInputCard:
                                locationId = gr512.GetDanteInput(Convert.ToUInt16(epn - 1)).LocationID;
                                break;
                            case RmrProtocol_V2.Constants.EObjects.DanteOutputCard:
                                locationId = gr512.GetDanteOutput(Convert.ToUInt16(epn - 1)).LocationID;
                                break;
                            case RmrProtocol_V2.Constants.EObjects.BoxDev:
                                locationId = gr512.Device.LocationID;
                                break;
                        }
                        break;
                    case (byte)RmrProtocol_V2.Constants.EDevices.GreenRiver64:
                        RmrProtocol_V2.CGreenRiver64 gr64  = new RmrProtocol_V2.CGreenRiver64();
                        gr64.Device.DeviceID = Convert.ToUInt32(bxn);
                        RmrProtocol_V2.Constants.EObjects channelType64 = GetRoomrChannelTypeFromEPA(ept, isInput);
                        switch (channelType64)
                        {
                            case RmrProtocol_V2.Constants.EObjects.Microphone:
                                RmrProtocol_V2.Constants.EObjects subObjectId = GetRoomrSubObjectFromBlockNumber(ept, bn, out index, isFilter);
                                switch (subObjectId)
                                {
                                    case RmrProtocol_V2.Constants.EObjects.BasicMic:
                                        locationId = gr64.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).AGC.LocationID;
                                        break;
                                    case RmrProtocol_V2.Constants.EObjects.Filter:
                                        locationId = gr64.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).Filter[index].LocationID;
                                        break;
                                    default:
                                        if (subObjectId == RmrProtocol_V2.Constants.EObjects.Microphone)
                                            locationId = gr64.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).LocationID;
                                        break;
                                }
                                break;
                            case RmrProtocol_V2.Constants.EObjects.OutputLine:
                                locationId = gr64.GetOutputGR(Convert.ToUInt16(epn - 1)).LocationID;
                                break;
                            case RmrProtocol_V2.Constants.EObjects.DanteInputCard:
                                locationId = gr64.GetDanteInput(Convert.ToUInt16(epn - 1)).LocationID;
                                break;
                            case RmrProtocol_V2.Constants.EObjects.DanteOutputCard:
                                locationId = gr64.GetDanteOutput(Convert.ToUInt16(epn - 1)).LocationID;
                                break;
                            case RmrProtocol_V2.Constants.EObjects.BoxDev:
                                locationId = gr64.Device.LocationID;
                                break;
                        }
                        break;
                }

            return locationId;
        }

        /// <summary>
        /// Finds which RoomR sub-object a box block addresses and, for sub-objects held in lists,
        /// their index through the out parameter. With isFilter set, the block is a 1-based filter
        /// number and the endpoint type is ignored, so bn 3 gives Filter with index 2. Otherwise
        /// microphones and box devices are resolved by block, while output lines and Dante
        /// endpoints are resolved by type alone. Unlisted blocks and types return 0 with index 0.
        /// </summary>
        internal static RmrProtocol_V2.Constants.EObjects GetRoomrSubObjectFromBlockNumber(decimal ept, decimal bn, out int index, bool isFilter)
        {
            RmrProtocol_V2.Constants.EObjects subObjectId = 0;
            index = 0;

            if (isFilter)
            {
                subObjectId = RmrProtocol_V2.Constants.EObjects.Filter;
                // The (int) cast truncates a fractional block number before the shift from 1-based
                // to 0-based.
                index = (int)bn - 1; 
            }
            else
            {
                BrileNo.Constants.EObjects epaEndPoint = (BrileNo.Constants.EObjects)(int)ept;
                switch (epaEndPoint)
                {
                    case BrileNo.Constants.EObjects.Microphone:
                        // The (ushort) cast on a decimal throws OverflowException outside 0 to
                        // 65535 and drops any fraction inside that range. Blocks 7 to 10 are
                        // filters 0 to 3, the same blocks
                        // GetEPABlockNumberParameterNumberFromRoomrPropertyId gives filter
                        // ObjectIDs 0 to 3.
                        switch ((ushort)bn)
                        {
                            case 4:
                                subObjectId = RmrProtocol_V2.Constants.EObjects.BasicMic;
                                break;
                            case 7:
                                subObjectId = RmrProtocol_V2.Constants.EObjects.Filter;
                                index = 0;
                                break;
                            case 8:
                                subObjectId = RmrProtocol_V2.Constants.EObjects.Filter;
                                index = 1;
                                break;
                            case 9:
                                subObjectId = RmrProtocol_V2.Constants.EObjects.Filter;
                                index = 2;
                                break;
                            case 10:
                                subObjectId = RmrProtocol_V2.Constants.EObjects.Filter;
                                index = 3;
                                break;
                            case 1:
                                subObjectId = RmrProtocol_V2.Constants.EObjects.Microphone;
                                break;
                        }
                        break;
                    case BrileNo.Constants.EObjects.OutputLine:
                        subObjectId = RmrProtocol_V2.Constants.EObjects.OutputLine;
                        break;
                    case BrileNo.Constants.EObjects.Dante:
                        subObjectId = RmrProtocol_V2.Constants.EObjects.DanteInputCard;
                        break;
                    case BrileNo.Constants.EObjects.BoxDev:
                        // Box device blocks split into the device itself, its settings, the serial
                        // port, the Axia values, the two Dante card info entries (blocks 11 and
                        // 12) and the redundant device's Ethernet values (block 14).
                        switch ((ushort)bn)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 7:
                            case 8:
                            case 10:
                            case 13:
                                subObjectId = RmrProtocol_V2.Constants.EObjects.BoxDev;
                                break;
                            case 4:
                            case 9:
                                subObjectId = RmrProtocol_V2.Constants.EObjects.BoxDevSettings;
                                break;
                            case 5:
                                subObjectId = RmrProtocol_V2.Constants.EObjects.BoxDevSerial;
                                break;
                            case 6:
                                subObjectId = RmrProtocol_V2.Constants.EObjects.Axia;
                                break;
                            case 11:
                                subObjectId = RmrProtocol_V2.Constants.EObjects.BoxDevSW;
                                index = 0;
                                break;
                            case 12:
                                subObjectId = RmrProtocol_V2.Constants.EObjects.BoxDevSW;
                                index = 1;
                                break;
                            case 14:
                                subObjectId = RmrProtocol_V2.Constants.EObjects.GreenRiverVDI;
                                break;
                        }
                        break;
                }
            }

            return subObjectId;
        }

        /// <summary>
        /// Turns a box address into a RoomR property id. The epn argument is compared with BrileNo
        /// endpoint object kinds (Dante, Microphone, OutputLine, BoxDev); bn is the block and pn
        /// the parameter. All three go through (ushort) casts, which throw OverflowException
        /// outside 0 to 65535. Every combination not listed throws NotImplementedException, so a
        /// normal return is a mapped id or one of the two explicit 0 entries.
        /// </summary>
        internal static uint GetRoomrPropertyIdFromEPA(decimal epn, decimal bn, decimal pn)
        {
            uint propertyId = 0;

            string msg = string.Empty;

            switch ((ushort)epn)
            {
                // Dante endpoints have no property table and throw for every block.
                case (ushort)BrileNo.Constants.EObjects.Dante:
                    switch ((ushort)bn)
                    {
                        case 1:
                            msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                            throw new NotImplementedException(msg);
                        default:
                            throw new NotImplementedException(string.Format(@"Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                    }
                case (ushort)BrileNo.Constants.EObjects.Microphone:
                    switch ((ushort)bn)
                    {
                        // Microphone blocks 2, 5 and 6 are recognised but throw. Block 4 is the
                        // AGC section, blocks 7 to 10 are the four filters and block 1 is the
                        // input stage.
                        case 2:
                        case 6:
                            throw new NotImplementedException(string.Format(@"Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                        case 4:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.Enable;
                                    break;
                                case 2:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.Ratio;
                                    break;
                                case 3:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.Attack;
                                    break;
                                case 4:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.Decay;
                                    break;
                                case 5:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.ReferenceLevel;
                                    break;
                                default:
                                    msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                                    throw new NotImplementedException(msg);
                            }
                            break;
                        case 5:
                            msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                            throw new NotImplementedException(msg);
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                            switch ((ushort)pn)
                            {
                                case 5:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.FilterFrequency;
                                    break;
                                case 3:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.FilterBypass;
                                    break;
                                case 4:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.FilterOrder;
                                    break;
                                case 2:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.FilterGain;
                                    break;
                                case 1:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.FilterMode;
                                    break;
                                // Parameter 6 is also the EP_PN that the filter command copiers
                                // below write; here it maps to FilterMode, the same as parameter
                                // 1.
                                case 6:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.FilterMode;
                                    break;
                                default:
                                    msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                                    throw new NotImplementedException(msg);
                            }
                            break;
                        case 1:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.IOReferenceLevel;
                                    break;
                                case 2:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.InputGain;
                                    break;
                                case 3:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.InputGainAdjustment;
                                    break;
                                case 5:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.CoarseGain;
                                    break;
                                default:
                                    msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                                    throw new NotImplementedException(msg);
                            }
                            break;
                        default:
                            throw new NotImplementedException(string.Format(@"BlockNumber {0} not implemented in EndPoint Number {1}.", bn, epn));
                    }
                    break;
                case (ushort)BrileNo.Constants.EObjects.OutputLine:
                    switch ((ushort)bn)
                    {
                        // Output block 1 maps parameters 1 and 2 as the microphone input stage
                        // does, and adds OutputBypassAll as parameter 4, the number
                        // GetEPAParameterNumberFromRoomr gives that property.
                        case 1:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.IOReferenceLevel;
                                    break;
                                case 2:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.InputGain;
                                    break;
                                case 4:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.OutputBypassAll;
                                    break;
                                default:
                                    msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                                    throw new NotImplementedException(msg);
                            }
                            break;
                        case 2:
                            msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                            throw new NotImplementedException(msg);
                        default:
                            throw new NotImplementedException(string.Format(@"Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                    }
                    break;
                case (ushort)BrileNo.Constants.EObjects.BoxDev:
                    switch ((ushort)bn)
                    {
                        case 1:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.Identify;
                                    break;
                                default:
                                    msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                                    throw new NotImplementedException(msg);
                            }
                            break;
                        // Box block 2 holds the device-wide settings. Parameter 1 maps to
                        // BasicMicrophoneFilterCount, the read address the forward table gives
                        // when its query flag is set.
                        case 2:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.BasicMicrophoneFilterCount;
                                    break;
                                case 2:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.ServicePort;
                                    break;
                                case 3:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.DeviceType;
                                    break;
                                case 4:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.SoftwareVersion;
                                    break;
                                case 5:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.GreenRiverLocalHoldSetting;
                                    break;
                                case 6:
                                    // Parameter 6 returns property id 0, the reverse of the case 0
                                    // entry in
                                    // GetEPABlockNumberParameterNumberFromRoomrPropertyId.
                                    // GetPropertyTypeIdFromPropertyId types id 0 as a string.
                                    propertyId = 0;
                                    break;
                                case 7:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.ConsoleMode;
                                    break;
                                default:
                                    msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                                    throw new NotImplementedException(msg);
                            }
                            break;
                        // Block 3 holds the redundancy settings at parameters 4 to 6; other
                        // parameters in this block throw.
                        case 3:
                            switch ((ushort)pn)
                            {
                                case 4:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.BlockingMode;
                                    break;
                                case 5:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.MaximumRedundantBoxDev;
                                    break;
                                case 6:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.MinimumRedundantBoxDev;
                                    break;
                                default:
                                    msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                                    throw new NotImplementedException(msg);
                            }
                            break;
                        case 4:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.AGCEnable;
                                    break;
                                case 2:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.AGCGain;
                                    break;
                                case 3:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.AGCAttack;
                                    break;
                                case 4:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.AGCDecay;
                                    break;
                                case 5:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.AGCNoiseSquelch;
                                    break;
                                case 7:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.AGCNoiseAttenuation;
                                    break;
                                case 8:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.AGCOverloadRecovery;
                                    break;
                                case 9:
                                    // Parameter 9 in the AGC block returns property id 0 rather
                                    // than a named property.
                                    propertyId = 0;
                                    break;
                                case 10:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.AGCMaximumGain;
                                    break;
                                default:
                                    msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                                    throw new NotImplementedException(msg);
                            }
                            break;
                        case 5:
                            // The cases are not in parameter order, so read the numbers rather
                            // than the positions when editing this table.
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.Parity;
                                    break;
                                case 6:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.DropCharacterOff;
                                    break;
                                case 5:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.FlowControl;
                                    break;
                                case 2:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.BaudRate;
                                    break;
                                case 4:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.DataBits;
                                    break;
                                case 3:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.ASCIICharacterOn;
                                    break;
                                default:
                                    msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                                    throw new NotImplementedException(msg);
                            }
                            break;
                        case 6:
                            switch ((ushort)pn)
                            {
                                // Block 6 holds the Axia values. Parameter 2 maps to
                                // BasicMicrophoneFilterCount, the write address the forward table
                                // gives when query is false.
                                case 6:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.GainToAGC;
                                    break;
                                case 1:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.GainToAGCThreshold;
                                    break;
                                case 5:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.AutoLevelControl;
                                    break;
                                case 7:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.InputDuckingEnable;
                                    break;
                                case 4:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.Calibrate;
                                    break;
                                case 2:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.BasicMicrophoneFilterCount;
                                    break;
                                case 3:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.ExternalReference;
                                    break;
                                default:
                                    msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                                    throw new NotImplementedException(msg);
                            }
                            break;
                        case 7:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.LockStatus;
                                    break;
                                default:
                                    msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                                    throw new NotImplementedException(msg);
                            }
                            break;
                        // Blocks 11 and 12 are the two Dante card info entries and share one
                        // parameter table; GetRoomrSubObjectFromBlockNumber tells them apart by
                        // index.
                        case 11:
                            switch ((ushort)pn)
                            {
                                case 3:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.BasicMicrophoneFilterCount;
                                    break;
                                case 1:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.SoftwareVersion;
                                    break;
                                case 4:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.RTPStatus;
                                    break;
                                case 2:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.Addresses;
                                    break;
                                default:
                                    msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                                    throw new NotImplementedException(msg);
                            }
                            break;
                        case 12:
                            switch ((ushort)pn)
                            {
                                case 3:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.BasicMicrophoneFilterCount;
                                    break;
                                case 1:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.SoftwareVersion;
                                    break;
                                case 4:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.RTPStatus;
                                    break;
                                case 2:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.Addresses;
                                    break;
                                default:
                                    msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                                    throw new NotImplementedException(msg);
                            }
                            break;
                        // Block 14 repeats the block 6 numbers for the four properties it shares
                        // with it, so the same pn means the same property in both blocks.
                        case 14:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.GainToAGCThreshold;
                                    break;
                                case 4:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.Calibrate;
                                    break;
                                case 2:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.BasicMicrophoneFilterCount;
                                    break;
                                case 3:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.ExternalReference;
                                    break;
                                default:
                                    msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                                    throw new NotImplementedException(msg);
                            }
                            break;
                        // Block 9 maps parameters 1 to 3 to the three discovery subtype
                        // properties.
                        case 9:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.DiscoverSubTypeTCP;
                                    break;
                                case 2:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.DiscoverSubTypeUDP;
                                    break;
                                case 3:
                                    propertyId = (uint)RmrProtocol_V2.Constants.EProperties.DiscoverSubType;
                                    break;
                                default:
                                    msg = string.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn);
                                    throw new NotImplementedException(msg);
                            }
                            break;
                        default:
                            throw new NotImplementedException(string.Format(@"Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                    }
                    break;
                default:
                    throw new NotImplementedException(string.Format(@"EndPoint number {0} not implemented in the conversion.", epn));
            }


            return propertyId;
        }

        /// <summary>
        /// Turns value text into the byte array for the given data type id, the reverse of
        /// GetValueFromValueArray. Every "0x" substring is removed first, wherever it occurs. The
        /// rest is parsed by Convert as a base-10 number in the current culture, so the text must
        /// be a decimal number after the removal or Convert throws FormatException or
        /// OverflowException. A null val throws at Replace, and a type id with no case returns an
        /// empty array.
        /// </summary>
        internal static byte[] GetValueArrayFromString(string val, byte propertyTypeId)
        {
            byte[] value = new byte[0];

            val = val.Replace("0x", "");
            switch ((RmrProtocol_V2.Constants.EDataType)propertyTypeId)
            {
                case RmrProtocol_V2.Constants.EDataType.dtString:
                    // Leading and trailing NUL characters are trimmed before UTF-8 encoding, so
                    // "ab" followed by two NULs encodes as the two bytes of "ab".
                    value = System.Text.Encoding.UTF8.GetBytes(val.Trim('\0'));
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtByte:
                    value = BitConverter.GetBytes((short)Convert.ToByte(val));
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtI16:
                    value = BitConverter.GetBytes(Convert.ToUInt16(val));
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtI32:
                    value = BitConverter.GetBytes(Convert.ToUInt32(val));
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtI64:
                    value = BitConverter.GetBytes(Convert.ToUInt64(val));
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtS16:
                    value = BitConverter.GetBytes(Convert.ToInt16(val));
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtS32:
                    value = BitConverter.GetBytes(Convert.ToInt32(val));
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtS64:
                    value = BitConverter.GetBytes(Convert.ToInt64(val));
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtFloat32:
                    value = BitConverter.GetBytes(Convert.ToSingle(val));
                    break;
                case RmrProtocol_V2.Constants.EDataType.dtBoolean:
                    // Convert.ToBoolean accepts only "True" or "False" in any letter case, with
                    // surrounding white space allowed; "1" throws FormatException.
                    value = BitConverter.GetBytes(Convert.ToBoolean(val));
                    break;
            }

            return value;
        }

        /// <summary>
        /// Formats a float for a message. With keepFloat the float's own text is used. Otherwise
        /// Convert.ToInt64 rounds to the nearest whole number with ties to even, so 2.5 gives "2",
        /// 3.5 gives "4" and 3.7 gives "4". On that path NaN or values outside the long range throw
        /// OverflowException.
        /// </summary>
        internal static string ConvertToString(float p, bool keepFloat = false)
        {
            if (keepFloat)
                return Convert.ToString(p);
            else
                return Convert.ToString(Convert.ToInt64(p));
        }

        internal static string GetIPAddressString(uint address)
        {
            return new System.Net.IPAddress(address).ToString();
        }

        /// <summary>
        /// Maps an EBaudRate index to the rate in bits per second, so 3 gives 57600; an index above
        /// 4 gives 0 instead of throwing.
        /// </summary>
        internal static uint GetBaudRateFromRoomR(byte baudrate)
        {
            switch((EBaudRate)baudrate)
            {
                case EBaudRate.Baud_115200:
                    return 115200;
                case EBaudRate.Baud_19200:
                    return 19200;
                case EBaudRate.Baud_38400:
                    return 38400;
                case EBaudRate.Baud_57600:
                    return 57600;
                case EBaudRate.Baud_9600:
                    return 9600;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Moves the two raw gains that are not coarse gain steps, 42 and 49, to the listed steps
        /// 41 and 50. Every other value passes through unchanged, including values above 56.
        /// </summary>
        internal static byte GetCoarseGainFromRoomR(byte gain)
        {
            if (gain == 42)
                return 41;
            else if (gain == 49)
                return 50;
            else
                return gain;
        }

        #region Constants

        /// <summary>
        /// Maps a physical component type to a RoomR object kind number. Invalid is treated as
        /// Microphone, TwistedPair becomes OutputLine and OutputSpeaker stays OutputSpeaker. Types
        /// with no case return the sentinel 0xFFFF, which a caller can test for before casting the
        /// result to EObjects.
        /// </summary>
        internal static ushort ConvertPhysicalComponentTypeToEObject(ushort componentType)
        {
            ushort ept = 0xFFFF;
            switch ((Common.Utahsystem.PhysicalComponentType)componentType)
            {
                case Common.Utahsystem.PhysicalComponentType.InputMic:
                    ept = (ushort)RmrProtocol_V2.Constants.EObjects.Microphone;
                    break;
                case Common.Utahsystem.PhysicalComponentType.OutputSpeaker:
                    ept = (ushort)RmrProtocol_V2.Constants.EObjects.OutputSpeaker;
                    break;
                case Common.Utahsystem.PhysicalComponentType.DanteLineInput:
                    ept = (ushort)RmrProtocol_V2.Constants.EObjects.DanteInputCard;
                    break;
                case Common.Utahsystem.PhysicalComponentType.DanteOutput:
                    ept = (ushort)RmrProtocol_V2.Constants.EObjects.DanteOutputCard;
                    break;
                case Common.Utahsystem.PhysicalComponentType.Sink:
                    ept = (ushort)RmrProtocol_V2.Constants.EObjects.Device;
                    break;
                case Common.Utahsystem.PhysicalComponentType.Invalid:
                    ept = (ushort)RmrProtocol_V2.Constants.EObjects.Microphone;
                    break;
                case Common.Utahsystem.PhysicalComponentType.GPIO:
                    ept = (ushort)RmrProtocol_V2.Constants.EObjects.GPIOInput;
                    break;
                case Common.Utahsystem.PhysicalComponentType.TwistedPair:
                    ept = (ushort)RmrProtocol_V2.Constants.EObjects.OutputLine;
                    break;
            }
            return ept;
        }

        /// <summary>
        /// Maps a routable type to a RoomR object kind. Routable OutputLine becomes the
        /// OutputSpeaker object, TwistedPair becomes the OutputLine object, and Audio shares
        /// Microphone. ConvertEObjectToRoutableType reverses this mapping, except that Audio comes
        /// back as Microphone. Unlisted types return 0xFFFF cast to EObjects.
        /// </summary>
        internal static RmrProtocol_V2.Constants.EObjects ConvertRoutableTypeToEObject(ushort routeType)
        {
            RmrProtocol_V2.Constants.EObjects componentType = (RmrProtocol_V2.Constants.EObjects)0xFFFF;
            switch ((Common.Utahsystem.RoutableType)routeType)
            {
                case Common.Utahsystem.RoutableType.Microphone:
                    componentType = RmrProtocol_V2.Constants.EObjects.Microphone;
                    break;
                case Common.Utahsystem.RoutableType.OutputLine:
                    componentType = RmrProtocol_V2.Constants.EObjects.OutputSpeaker;
                    break;
                case Common.Utahsystem.RoutableType.DanteInputCard:
                    componentType = RmrProtocol_V2.Constants.EObjects.DanteInputCard;
                    break;
                case Common.Utahsystem.RoutableType.DanteOutputCard:
                    componentType = RmrProtocol_V2.Constants.EObjects.DanteOutputCard;
                    break;
                case Common.Utahsystem.RoutableType.Tone:
                    componentType = RmrProtocol_V2.Constants.EObjects.ToneGenerator;
                    break;
                case Common.Utahsystem.RoutableType.Device:
                    componentType = RmrProtocol_V2.Constants.EObjects.Device;
                    break;
                case Common.Utahsystem.RoutableType.Audio:
                    componentType = RmrProtocol_V2.Constants.EObjects.Microphone;
                    break;
                case Common.Utahsystem.RoutableType.GPIO:
                    componentType = RmrProtocol_V2.Constants.EObjects.GPIOInput;
                    break;
                case Common.Utahsystem.RoutableType.TwistedPair:
                    componentType = RmrProtocol_V2.Constants.EObjects.OutputLine;
                    break;
                case Common.Utahsystem.RoutableType.Bypass:
                    componentType = RmrProtocol_V2.Constants.EObjects.Bypass;
                    break;
                case Common.Utahsystem.RoutableType.VirtualInput:
                    componentType = RmrProtocol_V2.Constants.EObjects.VirtualInput;
                    break;
                case Common.Utahsystem.RoutableType.VirtualOutput:
                    componentType = RmrProtocol_V2.Constants.EObjects.VirtualOutput;
                    break;
            }
            return componentType;
        }

        /// <summary>
        /// Maps a routable type to a physical component type for GetRoomrLogicalChannelFromEPA.
        /// Both virtual types become Consumer and Audio becomes Invalid. Tone, Bypass and other
        /// unlisted types return 0xFFFF.
        /// </summary>
        internal static ushort ConvertRoutableTypeToPhysicalComponentType(ushort routeType)
        {
            ushort componentType = 0xFFFF;
            switch ((Common.Utahsystem.RoutableType)routeType)
            {
                case Common.Utahsystem.RoutableType.Microphone:
                    componentType = (ushort)Common.Utahsystem.PhysicalComponentType.InputMic;
                    break;
                case Common.Utahsystem.RoutableType.OutputLine:
                    componentType = (ushort)Common.Utahsystem.PhysicalComponentType.OutputSpeaker;
                    break;
                case Common.Utahsystem.RoutableType.DanteInputCard:
                    componentType = (ushort)Common.Utahsystem.PhysicalComponentType.DanteLineInput;
                    break;
                case Common.Utahsystem.RoutableType.DanteOutputCard:
                    componentType = (ushort)Common.Utahsystem.PhysicalComponentType.DanteOutput;
                    break;
                case Common.Utahsystem.RoutableType.Device:
                    componentType = (ushort)Common.Utahsystem.PhysicalComponentType.Sink;
                    break;
                case Common.Utahsystem.RoutableType.Audio:
                    componentType = (ushort)Common.Utahsystem.PhysicalComponentType.Invalid;
                    break;
                case Common.Utahsystem.RoutableType.GPIO:
                    componentType = (ushort)Common.Utahsystem.PhysicalComponentType.GPIO;
                    break;
                case Common.Utahsystem.RoutableType.TwistedPair:
                    componentType = (ushort)Common.Utahsystem.PhysicalComponentType.TwistedPair;
                    break;
                case Common.Utahsystem.RoutableType.VirtualInput:
                case Common.Utahsystem.RoutableType.VirtualOutput:
                    componentType = (ushort)Common.Utahsystem.PhysicalComponentType.Consumer;
                    break;
            }
            return componentType;
        }

        /// <summary>
        /// Maps a logical component type to a RoomR object kind. PrimaryActivity and Audio both
        /// give Microphone, Sound gives OutputSpeaker, and unlisted types give 0.
        /// </summary>
        internal static RmrProtocol_V2.Constants.EObjects ConvertLogicalComponentTypeToEObject(ushort componentType)
        {
            RmrProtocol_V2.Constants.EObjects eObjects = 0;
            switch ((Common.Utahsystem.LogicalComponentType)componentType)
            {
                case Common.Utahsystem.LogicalComponentType.PrimaryActivity:
                    eObjects = RmrProtocol_V2.Constants.EObjects.Microphone;
                    break;
                case Common.Utahsystem.LogicalComponentType.Sound:
                    eObjects = RmrProtocol_V2.Constants.EObjects.OutputSpeaker;
                    break;
                case Common.Utahsystem.LogicalComponentType.DanteChannel:
                    eObjects = RmrProtocol_V2.Constants.EObjects.DanteInputCard;
                    break;
                case Common.Utahsystem.LogicalComponentType.DanteChannelOut:
                    eObjects = RmrProtocol_V2.Constants.EObjects.DanteOutputCard;
                    break;
                case Common.Utahsystem.LogicalComponentType.Device:
                    eObjects = RmrProtocol_V2.Constants.EObjects.Device;
                    break;
                case Common.Utahsystem.LogicalComponentType.Audio:
                    eObjects = RmrProtocol_V2.Constants.EObjects.Microphone;
                    break;
                case Common.Utahsystem.LogicalComponentType.GPIO:
                    eObjects = RmrProtocol_V2.Constants.EObjects.GPIOInput;
                    break;
                case Common.Utahsystem.LogicalComponentType.TwistedPair:
                    eObjects = RmrProtocol_V2.Constants.EObjects.OutputLine;
                    break;
                case Common.Utahsystem.LogicalComponentType.VirtualInput:
                    eObjects = RmrProtocol_V2.Constants.EObjects.VirtualInput;
                    break;
                case Common.Utahsystem.LogicalComponentType.VirtualOutput:
                    eObjects = RmrProtocol_V2.Constants.EObjects.VirtualOutput;
                    break;
            }
            return eObjects;
        }

        /// <summary>
        /// Reads its argument as a RoutableType and returns the logical component type. Invalid
        /// maps to Invalid, while Tone, Bypass and unlisted values return 0.
        /// </summary>
        internal static ushort ConvertRoutableTypeToLogicalComponentType(ushort componentType)
        {
            ushort routeType = 0;
            switch ((Common.Utahsystem.RoutableType)componentType)
            {
                case Common.Utahsystem.RoutableType.Microphone:
                    routeType = (ushort)Common.Utahsystem.LogicalComponentType.PrimaryActivity;
                    break;
                case Common.Utahsystem.RoutableType.OutputLine:
                    routeType = (ushort)Common.Utahsystem.LogicalComponentType.Sound;
                    break;
                case Common.Utahsystem.RoutableType.DanteInputCard:
                    routeType = (ushort)Common.Utahsystem.LogicalComponentType.DanteChannel;
                    break;
                case Common.Utahsystem.RoutableType.DanteOutputCard:
                    routeType = (ushort)Common.Utahsystem.LogicalComponentType.DanteChannelOut;
                    break;
                case Common.Utahsystem.RoutableType.Device:
                    routeType = (ushort)Common.Utahsystem.LogicalComponentType.Device;
                    break;
                case Common.Utahsystem.RoutableType.Audio:
                    routeType = (ushort)Common.Utahsystem.LogicalComponentType.Audio;
                    break;
                case Common.Utahsystem.RoutableType.Invalid:
                    routeType = (ushort)Common.Utahsystem.LogicalComponentType.Invalid;
                    break;
                case Common.Utahsystem.RoutableType.GPIO:
                    routeType = (ushort)Common.Utahsystem.LogicalComponentType.GPIO;
                    break;
                case Common.Utahsystem.RoutableType.TwistedPair:
                    routeType = (ushort)Common.Utahsystem.LogicalComponentType.TwistedPair;
                    break;
                case Common.Utahsystem.RoutableType.VirtualInput:
                    routeType = (ushort)Common.Utahsystem.LogicalComponentType.VirtualInput;
                    break;
                case Common.Utahsystem.RoutableType.VirtualOutput:
                    routeType = (ushort)Common.Utahsystem.LogicalComponentType.VirtualOutput;
                    break;
            }
            return routeType;
        }

        /// <summary>
        /// Returns the value for a message length field: one more than the text length when the
        /// text is not empty, and 0 when it is. "abc" gives 4 and "" gives 0; a negative input is
        /// returned unchanged.
        /// </summary>
        internal static decimal AdjustMSGL(decimal length)
        {
            decimal adjustedLength = length;
            if (adjustedLength > 0)
                adjustedLength++;
            return adjustedLength;
        }

        /// <summary>
        /// Fills a box matrix record from a crosspoint. GetEPAEndPointTypeFromRoomr reads the
        /// routable type fields as EObjects, so the crosspoint must first go through
        /// GetPhysicalIds, which rewrites those fields to EObjects values and the channel ids to
        /// physical numbers. ConvertCrosspointTypeToEPACrosspointType throws for any type other
        /// than Normal, ChannelInsert and MeterSource. The message is empty, so the length is 0
        /// until a caller adds text.
        /// </summary>
        internal static void CopyRoomRToEPA(RmrProtocol_V2.CCrosspoint robj, ref BrileNo.CMTX eobj)
        {
            eobj.MTX_EPTI = GetEPAEndPointTypeFromRoomr(robj.InputRoutableType);
            eobj.MTX_EPNI = robj.InputChannelID;
            eobj.MTX_EPTO = GetEPAEndPointTypeFromRoomr(robj.OutputRoutableType);
            eobj.MTX_EPNO = robj.OutputChannelID;
            eobj.MTX_CPAT = ConvertCrosspointTypeToEPACrosspointType(robj.CrosspointType);
            eobj.MTX_CPAV = Convert.ToDecimal(robj.Attenuation);
            eobj.MTX_MSG = "";
            eobj.MTX_MSGL = AdjustMSGL(eobj.MTX_MSG.Length);
        }

        /// <summary>
        /// Rewrites a crosspoint in place from logical to physical addressing. Each routable type
        /// becomes its RoomR object kind, and each channel id becomes the physical channel number
        /// found in the room. Tone generator and bypass ends have no physical lookup and get
        /// channel id 0, and so does an id with no match.
        /// </summary>
        internal static void GetPhysicalIds(RmrProtocol_V2.CPhysicalRoom room, ref RmrProtocol_V2.CCrosspoint cp)
        {
            RmrProtocol_V2.Constants.EObjects inputId = ConvertRoutableTypeToEObject(cp.InputRoutableType);
            RmrProtocol_V2.Constants.EObjects outputId = ConvertRoutableTypeToEObject(cp.OutputRoutableType);
            uint inputPhysicalId = 0;
            uint outputPhysicalId = 0;
            bool found = false;

            if (inputId != RmrProtocol_V2.Constants.EObjects.ToneGenerator &&
                inputId != RmrProtocol_V2.Constants.EObjects.Bypass)
                GetPhysicalIdFromLogicalId(room, cp.InputChannelID, ref inputPhysicalId, inputId, ref found);

            // found must be cleared before the output lookup. GetPhysicalIdFromLogicalId leaves
            // its outer loop once found is true, so a stale true would stop the search after the
            // first logical component.
            found = false;
            if (outputId != RmrProtocol_V2.Constants.EObjects.ToneGenerator &&
                outputId != RmrProtocol_V2.Constants.EObjects.Bypass)
                GetPhysicalIdFromLogicalId(room, cp.OutputChannelID, ref outputPhysicalId, outputId, ref found);

            cp.InputChannelID = inputPhysicalId;
            cp.InputRoutableType = (ushort)inputId;
            cp.OutputChannelID = outputPhysicalId;
            cp.OutputRoutableType = (ushort)outputId;
        }

        /// <summary>
        /// Gives the box block for a filter from its 0-based index, 0 to 7. For filter commands
        /// (forFilterCmd true) it is the 1-based filter number, index + 1, whatever the endpoint
        /// type. For EP commands it depends on ept: type 1 puts filters at blocks 7 to 14 and type
        /// 7 at blocks 3 to 10. Index 2 gives 3 for a filter command, 9 for type 1 and 5 for type
        /// 7. Any other ept returns 0, and an index outside 0 to 7 throws NotImplementedException.
        /// </summary>
        internal static decimal GetBlockNumberForFilter(decimal ept, decimal filterIndex, bool forFilterCmd)
        {
            decimal blockNumber = 0.0m;
            // The (int) cast truncates a fractional filter index before the switch.
            switch ((int)filterIndex)
            {
                case 0: //1 index based
                    if (ept == 1)
                    {
                        if (forFilterCmd)
                            blockNumber = filterIndex + 1;
                        else
                            blockNumber = 7;
                    }
                    else if (ept == 7)
                    {
                        if (forFilterCmd)
                            blockNumber = filterIndex + 1;
                        else
                            blockNumber = 3;
                    }
                    break;
                case 1: //1 index based
                    if (ept == 1)
                    {
                        if (forFilterCmd)
                            blockNumber = filterIndex + 1;
                        else
                            blockNumber = 8;
                    }
                    else if (ept == 7)
                    {
                        if (forFilterCmd)
                            blockNumber = filterIndex + 1;
                        else
                            blockNumber = 4;
                    }
                    break;
                case 2: //1 index based
                    if (ept == 1)
                    {
                        if (forFilterCmd)
                            blockNumber = filterIndex + 1;
                        else
                            blockNumber = 9;
                    }
                    else if (ept == 7)
                    {
                        if (forFilterCmd)
                            blockNumber = filterIndex + 1;
                        else
                            blockNumber = 5;
                    }
                    break;
                case 3: //1 index based
                    if (ept == 1)
                    {
                        if (forFilterCmd)
                            blockNumber = filterIndex + 1;
                        else
                            blockNumber = 10;
                    }
                    else if (ept == 7)
                    {
                        if (forFilterCmd)
                            blockNumber = filterIndex + 1;
                        else
                            blockNumber = 6;
                    }
                    break;
                case 4: //1 index based
                    if (ept == 1)
                    {
                        if (forFilterCmd)
                            blockNumber = filterIndex + 1;
                        else
                            blockNumber = 11;
                    }
                    else if (ept == 7)
                    {
                        if (forFilterCmd)
                            blockNumber = filterIndex + 1;
                        else
                            blockNumber = 7;
                    }
                    break;
                case 5: //1 index based
                    if (ept == 1)
                    {
                        if (forFilterCmd)
                            blockNumber = filterIndex + 1;
                        else
                            blockNumber = 12;
                    }
                    else if (ept == 7)
                    {
                        if (forFilterCmd)
                            blockNumber = filterIndex + 1;
                        else
                            blockNumber = 8;
                    }
                    break;
                case 6: //1 index based
                    if (ept == 1)
                    {
                        if (forFilterCmd)
                            blockNumber = filterIndex + 1;
                        else
                            blockNumber = 13;
                    }
                    else if (ept == 7)
                    {
                        if (forFilterCmd)
                            blockNumber = filterIndex + 1;
                        else
                            blockNumber = 9;
                    }
                    break;
                case 7: //1 index based
                    if (ept == 1)
                    {
                        if (forFilterCmd)
                            blockNumber = filterIndex + 1;
                        else
                            blockNumber = 14;
                    }
                    else if (ept == 7)
                    {
                        if (forFilterCmd)
                            blockNumber = filterIndex + 1;
                        else
                            blockNumber = 10;
                    }
                    break;
                default:
                    throw new NotImplementedException(string.Format("filter number {0} not implemented in GetBlockNumberForFilter", filterIndex));
            }
            return blockNumber;
        }

        /// <summary>
        /// Finds the physical channel number for a logical id. It looks for the logical component
        /// with that ID, then for the physical component it points to. Dante channels are numbered
        /// across connectors of 64, so connector 1 index 10 gives 10 and connector 3 index 0 gives
        /// 128. Other kinds use DeviceConnectorIndex + 1, so index 0 gives 1. When nothing matches,
        /// physicalId and found keep their incoming values. GetRoomrLogicalChannelFromEPA does the
        /// reverse search.
        /// </summary>
        internal static void GetPhysicalIdFromLogicalId(RmrProtocol_V2.CPhysicalRoom room, uint logicalId, ref uint physicalId, RmrProtocol_V2.Constants.EObjects iTypeId, ref bool found)
        {
            foreach (RmrProtocol_V2.CLogicalComponent lc in room.LogicalComponents)
            {
                if (lc.ID == logicalId)
                {
                    foreach (RmrProtocol_V2.CPhysicalComponent pc in room.PhysicalComponents)
                    {
                        if (pc.ID == lc.PhysicalComponentID)
                        {
                            if (iTypeId == RmrProtocol_V2.Constants.EObjects.DanteInputCard ||
                                iTypeId == RmrProtocol_V2.Constants.EObjects.DanteOutputCard)
                            {
                                physicalId = (uint)(pc.DanteIndex + 64 * (pc.DanteConnectorNumber - 1));
                            }
                            else
                                physicalId = (uint)(pc.DeviceConnectorIndex + 1);
                            found = true;
                            break;
                        }
                    }
                }
                // Checked after each logical component, so the scan ends at the first physical
                // match. A logical component with the right ID but no physical match lets the scan
                // continue to later components.
                if (found) break;
            }
        }

        /// <summary>
        /// Builds a clear-filter command. The last location node is the filter. The endpoint number
        /// comes from its channel, the filter number from GetBlockNumberForFilter, and the message
        /// is four zero fields, "0 0 0 0", which gives a length of 8.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CClearFilter robj, ref BrileNo.CFILTERCmd eobj)
        {
            RmrProtocol.CIDNode filterNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            RmrProtocol.CIDNode channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            // channelNode starts as the last node and moves to the node before it only for Filter
            // or BasicMic targets, so such paths need at least two nodes; for other targets the
            // last node serves as both.
            if (filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Filter || filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.BasicMic)
                channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];

            //for filter commands if it does not have a some kind of group
            eobj.FILTER.FILTER_EPT = GetEPAEndPointTypeFromRoomr(channelNode.Type);
            // ObjectID is 0-based while the box endpoint number is 1-based, so channel 0 becomes
            // endpoint 1.
            eobj.FILTER.FILTER_EPN = channelNode.ObjectID + 1;

            // With forFilterCmd true the filter number is ObjectID + 1 for any endpoint type, so
            // filter 0 is sent as 1.
            eobj.FILTER.FILTER_FN = GetBlockNumberForFilter(eobj.FILTER.FILTER_EPT, filterNode.ObjectID, true);
            eobj.FILTER.FILTER_MSG = string.Format("{0} {1} {2} {3}", 0, 0, 0, 0);
            // A group-addressed command puts the group name in front of the message and zeroes the
            // endpoint type and number. With group "G1" the message becomes "G1 0 0 0 0", length
            // 11.
            if (robj.GroupName != string.Empty)
            {
                eobj.FILTER.FILTER_MSG = string.Format("{0} {1}", robj.GroupName, eobj.FILTER.FILTER_MSG);
                eobj.FILTER.FILTER_EPT = 0;
                eobj.FILTER.FILTER_EPN = 0;
            }
            // The length is computed last, after any group prefix, so it counts the final message.
            eobj.FILTER.FILTER_MSGL = AdjustMSGL(eobj.FILTER.FILTER_MSG.Length);
        }

        /// <summary>
        /// The clear-matrix command takes nothing from robj; its message is empty and its length 0.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CClearMatrix robj, ref BrileNo.CCLRMATRIXCmd eobj)
        {
            eobj.CLRMATRIX.CLRMATRIX_MSG = "";
            eobj.CLRMATRIX.CLRMATRIX_MSGL = AdjustMSGL(eobj.CLRMATRIX.CLRMATRIX_MSG.Length);
        }

        /// <summary>
        /// The message is the user name and the password joined by a single space. A 5-character
        /// name and an 8-character password give 14 characters and a length field of 15.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CConnect robj, ref BrileNo.CAUTHENTICATIONCmd eobj)
        {
            //need to form username passord string
            eobj.AUTHENTICATION.AUTHENTICATION_MSG = robj.Connection.UsrName + " " + robj.Connection.Password;
			eobj.AUTHENTICATION.AUTHENTICATION_MSGL = AdjustMSGL(eobj.AUTHENTICATION.AUTHENTICATION_MSG.Length);
        }

        /// <summary>
        /// Crossover filter as an EP command. The block comes from GetBlockNumberForFilter with
        /// forFilterCmd false, the parameter is 6, and the message has five fields: type,
        /// frequency, slope, subtype and bypass. Filter 1 on endpoint type 1 goes to block 8.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CCrossoverFilterCmd robj, ref BrileNo.CEPCmd eobj)
        {
            RmrProtocol.CIDNode filterNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            RmrProtocol.CIDNode channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            if (filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Filter || filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.BasicMic)
                channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];

            eobj.EP.EP_EPT = GetEPAEndPointTypeFromRoomr(channelNode.Type);
            eobj.EP.EP_EPN = channelNode.ObjectID + 1;
            eobj.EP.EP_BN = GetBlockNumberForFilter(eobj.EP.EP_EPT, filterNode.ObjectID, false);
            // EP filter commands write to parameter 6 and place every filter field in the message
            // text instead of in EP_PV.
            eobj.EP.EP_PN = 6;
            eobj.EP.EP_MSG = string.Format("{0} {1} {2} {3} {4}", robj.Type, robj.Frequency, robj.Slope, robj.FilterSubType, robj.Bypass);
            if (robj.GroupName != string.Empty)
            {
                eobj.EP.EP_MSG = string.Format("{0} {1}", robj.GroupName, eobj.EP.EP_MSG);
                eobj.EP.EP_EPT = 0;
                eobj.EP.EP_EPN = 0;
            }
            eobj.EP.EP_MSGL = AdjustMSGL(eobj.EP.EP_MSG.Length);
        }

        /// <summary>
        /// Filter-command form of the crossover: the same five fields, with the 1-based filter
        /// number in FILTER_FN instead of a block and a parameter.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CCrossoverFilterCmd robj, ref BrileNo.CFILTERCmd eobj)
        {
            RmrProtocol.CIDNode filterNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            RmrProtocol.CIDNode channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            if (filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Filter || filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.BasicMic)
                channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];

            //for filter commands if it does not have a some kind of group
            eobj.FILTER.FILTER_EPT = GetEPAEndPointTypeFromRoomr(channelNode.Type);
            eobj.FILTER.FILTER_EPN = channelNode.ObjectID + 1;
            eobj.FILTER.FILTER_FN = GetBlockNumberForFilter(eobj.FILTER.FILTER_EPT, filterNode.ObjectID, true);
            eobj.FILTER.FILTER_MSG = string.Format("{0} {1} {2} {3} {4}", robj.Type, robj.Frequency, robj.Slope, robj.FilterSubType, robj.Bypass);
            if (robj.GroupName != string.Empty)
            {
                eobj.FILTER.FILTER_MSG = string.Format("{0} {1}", robj.GroupName, eobj.FILTER.FILTER_MSG);
                eobj.FILTER.FILTER_EPT = 0; 
                eobj.FILTER.FILTER_EPN = 0;
            }
            eobj.FILTER.FILTER_MSGL = AdjustMSGL(eobj.FILTER.FILTER_MSG.Length);
        }

        /// <summary>
        /// Copies the port id and the message text straight across.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CDanteGlobalPortCmd robj, ref BrileNo.CGPCmd eobj)
        {
            eobj.GP.GP_EN = robj.ID;
            eobj.GP.GP_MSG = robj.Message;
            eobj.GP.GP_MSGL = AdjustMSGL(eobj.GP.GP_MSG.Length);
        }

        /// <summary>
        /// The file type is the command type byte, widened to decimal by
        /// GetFileTypeFromCommandType.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CDeleteFiles robj, ref BrileNo.CDELFILECmd eobj)
        {
            eobj.DELFILE.DELFILE_BXN = robj.ID;
            eobj.DELFILE.DELFILE_FT = GetFileTypeFromCommandType(robj.CommandType);
            eobj.DELFILE.DELFILE_MSG = robj.FileName;
            eobj.DELFILE.DELFILE_MSGL = AdjustMSGL(eobj.DELFILE.DELFILE_MSG.Length);
        }

        /// <summary>
        /// Discovery carries the authentication port and the status message; the message text is
        /// empty.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CDiscovery robj, ref BrileNo.CDISCOVERYCmd eobj)
        {
            eobj.DISCOVERY.DISCOVERY_PA = robj.VTable.AuthenticationPort;
            eobj.DISCOVERY.DISCOVERY_ST = robj.StatusMessage;
            eobj.DISCOVERY.DISCOVERY_MSG = "";
            eobj.DISCOVERY.DISCOVERY_MSGL = AdjustMSGL(eobj.DISCOVERY.DISCOVERY_MSG.Length);
        }

        /// <summary>
        /// Firmware downloads use the box id passed as did and file type FirmwareBundle (7); the
        /// message is the file name.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(byte did, RmrProtocol_V2.CFirmwareUpdate robj, ref BrileNo.CDNLOADCmd eobj)
        {
            eobj.DNLOAD.DNLOAD_BXN = did;
            eobj.DNLOAD.DNLOAD_FT = (decimal)EUploadDownloadFileTypes.FirmwareBundle;
            eobj.DNLOAD.DNLOAD_MSG = robj.Name;
            eobj.DNLOAD.DNLOAD_MSGL = AdjustMSGL(eobj.DNLOAD.DNLOAD_MSG.Length);
        }

        /// <summary>
        /// Upgrade status queries send file type 0x01, the same number as
        /// EUploadDownloadFileTypes.Application, and read nothing from robj.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(byte did, RmrProtocol_V2.CFirmwareUpgradeStatus robj, ref BrileNo.CLOADSTATCmd eobj)
        {
            eobj.LOADSTAT.LOADSTAT_BXN = did;
            eobj.LOADSTAT.LOADSTAT_FT = 0x01;
            eobj.LOADSTAT.LOADSTAT_MSG = "";
            eobj.LOADSTAT.LOADSTAT_MSGL = AdjustMSGL(eobj.LOADSTAT.LOADSTAT_MSG.Length);
        }

        /// <summary>
        /// Live values are fetched as an upload of file type Live (4) named by robj.Name, addressed
        /// by robj.ID rather than by a did argument.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CGetLiveValues robj, ref BrileNo.CUPLOADCmd eobj)
        {
            eobj.UPLOAD.UPLOAD_BXN = robj.ID;
            eobj.UPLOAD.UPLOAD_FT = (decimal)EUploadDownloadFileTypes.Live;
            eobj.UPLOAD.UPLOAD_MSG = robj.Name;
            eobj.UPLOAD.UPLOAD_MSGL = AdjustMSGL( eobj.UPLOAD.UPLOAD_MSG.Length);
        }

        /// <summary>
        /// Log requests are uploads of file type Syslog (3), named by robj.Name.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(byte did, RmrProtocol_V2.CGetLog robj, ref BrileNo.CUPLOADCmd eobj)
        {
            eobj.UPLOAD.UPLOAD_BXN = did;
            eobj.UPLOAD.UPLOAD_FT = (decimal)EUploadDownloadFileTypes.Syslog;
            eobj.UPLOAD.UPLOAD_MSG = robj.Name;
            eobj.UPLOAD.UPLOAD_MSGL = AdjustMSGL( eobj.UPLOAD.UPLOAD_MSG.Length);
        }

        /// <summary>
        /// System file reads upload file type Software (6) named by the binary file name; the
        /// CSetSystemFileCmd overload sends the same type as a download.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(byte did, RmrProtocol_V2.CGetSystemFileCmd robj, ref BrileNo.CUPLOADCmd eobj)
        {
            eobj.UPLOAD.UPLOAD_BXN = did;
            eobj.UPLOAD.UPLOAD_FT = (decimal)EUploadDownloadFileTypes.Software;
            eobj.UPLOAD.UPLOAD_MSG = robj.BinaryFilename;
            eobj.UPLOAD.UPLOAD_MSGL = AdjustMSGL(eobj.UPLOAD.UPLOAD_MSG.Length);
        }

        /// <summary>
        /// Box value query. The box number is the first node's ObjectID. The block and parameter
        /// come from the last node and the property id with query set to true. The message is the
        /// value array as text.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CGetValue robj, ref BrileNo.CBOXCmd eobj)
        {
            eobj.BOX.BOX_BXN = robj.LocationID.IDNode[0].ObjectID;
            decimal parameterNumber;
            RmrProtocol.CIDNode node = robj.LocationID.IDNode[robj.LocationID.Count - 1]; //red vs. non red box dev object
            int index = robj.LocationID.Count - 2;
            // An Axia node whose parent is GreenRiverVDI is replaced by that parent, so the lookup
            // uses block 14 instead of 6. index > 0 requires at least three nodes, so the first
            // node, which holds the box number, is never the one swapped in.
            if (node.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Axia && index > 0)
                if (robj.LocationID.IDNode[index].Type == (ushort)RmrProtocol_V2.Constants.EObjects.GreenRiverVDI)
                    node = robj.LocationID.IDNode[index];
            eobj.BOX.BOX_BN = GetEPABlockNumberParameterNumberFromRoomrPropertyId(node, robj.PropertyID, out parameterNumber, true);
            eobj.BOX.BOX_PN = parameterNumber;
            eobj.BOX.BOX_MSG = GetValueFromValueArray(robj.ValueArray, robj.PropertyTypeID);
            eobj.BOX.BOX_MSGL = AdjustMSGL(eobj.BOX.BOX_MSG.Length);
        }

        /// <summary>
        /// GPIO output updates copy the connector, pin and state; the box id comes from did.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(byte did, RmrProtocol_V2.CGpioOutputPinUpdate robj, ref BrileNo.CGPIOCmd eobj)
        {
            eobj.GPIO.GPIO_BXN = did;
            eobj.GPIO.GPIO_OPC = robj.OutputConnector;
            eobj.GPIO.GPIO_OPN = robj.OutputPinNumber;
            eobj.GPIO.GPIO_OPS = robj.OutputPinState;
            eobj.GPIO.GPIO_MSG = "";
            eobj.GPIO.GPIO_MSGL = AdjustMSGL(eobj.GPIO.GPIO_MSG.Length);
        }

        /// <summary>
        /// Heartbeats copy the id and the message text; the length counts that text.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CHeartBeat robj, ref BrileNo.CHEARTBEATCmd eobj)
        {
            eobj.HEARTBEAT.HEARTBEAT_BXN = robj.ID;
            eobj.HEARTBEAT.HEARTBEAT_MSG = robj.Message;
            eobj.HEARTBEAT.HEARTBEAT_MSGL = AdjustMSGL(eobj.HEARTBEAT.HEARTBEAT_MSG.Length);
        }

        /// <summary>
        /// Horn filter as an EP command: a three-field message of the CDHorn code (7), frequency
        /// and bypass, at parameter 6.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CHornFilterCmd robj, ref BrileNo.CEPCmd eobj)
        {
            RmrProtocol.CIDNode filterNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            RmrProtocol.CIDNode channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            if (filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Filter || filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.BasicMic)
                channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];

            eobj.EP.EP_EPT = GetEPAEndPointTypeFromRoomr(channelNode.Type);
            eobj.EP.EP_EPN = channelNode.ObjectID + 1;
            eobj.EP.EP_BN = GetBlockNumberForFilter(eobj.EP.EP_EPT, filterNode.ObjectID, false);
            eobj.EP.EP_PN = 6;
            eobj.EP.EP_MSG = string.Format("{0} {1} {2}", (byte)EFilterTypes.CDHorn, robj.Frequency, robj.Bypass);
            if (robj.GroupName != string.Empty)
            {
                eobj.EP.EP_MSG = string.Format("{0} {1}", robj.GroupName, eobj.EP.EP_MSG);
                eobj.EP.EP_EPT = 0;
                eobj.EP.EP_EPN = 0;
            }
            eobj.EP.EP_MSGL = AdjustMSGL(eobj.EP.EP_MSG.Length);
        }

        /// <summary>
        /// The filter-command form pads the horn message to five fields with zeros in the third and
        /// fourth places, so it has the same field count as the other FILTER messages.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CHornFilterCmd robj, ref BrileNo.CFILTERCmd eobj)
        {
            RmrProtocol.CIDNode filterNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            RmrProtocol.CIDNode channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            if (filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Filter || filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.BasicMic)
                channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];

            //for filter commands if it does not have a some kind of group   
            eobj.FILTER.FILTER_EPT = GetEPAEndPointTypeFromRoomr(channelNode.Type);
            eobj.FILTER.FILTER_EPN = channelNode.ObjectID + 1;
            eobj.FILTER.FILTER_FN = GetBlockNumberForFilter(eobj.FILTER.FILTER_EPT, filterNode.ObjectID, true);
            eobj.FILTER.FILTER_MSG = string.Format("{0} {1} {2} {3} {4}", (byte)EFilterTypes.CDHorn, robj.Frequency, 0, 0, robj.Bypass);
            if (robj.GroupName != string.Empty)
            {
                eobj.FILTER.FILTER_MSG = string.Format("{0} {1}", robj.GroupName, eobj.FILTER.FILTER_MSG);
                eobj.FILTER.FILTER_EPT = 0;
                eobj.FILTER.FILTER_EPN = 0;
            }
            eobj.FILTER.FILTER_MSGL = AdjustMSGL(eobj.FILTER.FILTER_MSG.Length);
        }

        /// <summary>
        /// A macro delay copies the delay time and sends no message.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CMacroDelay robj, ref BrileNo.CWAITCmd eobj)
        {
			eobj.WAIT.WAIT_DLY = robj.DelayTime;
            eobj.WAIT.WAIT_MSG = "";
            eobj.WAIT.WAIT_MSGL = AdjustMSGL(eobj.WAIT.WAIT_MSG.Length);
        }

        /// <summary>
        /// Value query on an endpoint. EP_EPT must be set before GetEpaBlockNumberFromRoomR runs,
        /// because a filter's block depends on the endpoint type. GetEPAParameterNumberFromRoomr
        /// throws for object kinds and properties it does not list. The endpoint number here is the
        /// channel's ObjectID as is.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CGetValue robj, ref BrileNo.CEPCmd eobj)
        {
            RmrProtocol.CIDNode node = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            RmrProtocol.CIDNode channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            if (node.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Filter || node.Type == (ushort)RmrProtocol_V2.Constants.EObjects.BasicMic)
                channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];

            eobj.EP.EP_EPT = GetEPAEndPointTypeFromRoomr(channelNode.Type);
            eobj.EP.EP_EPN = channelNode.ObjectID;
            GetEpaBlockNumberFromRoomR(robj.PropertyID, ref eobj, node);
            eobj.EP.EP_PN = GetEPAParameterNumberFromRoomr(node.Type, robj.PropertyID);
            eobj.EP.EP_MSG = "";
            eobj.EP.EP_MSGL = AdjustMSGL(eobj.EP.EP_MSG.Length);
        }

        /// <summary>
        /// Matrix command. GetPhysicalIds converts the crosspoint to physical ids before
        /// CopyRoomRToEPA reads it, and the filled record is assigned back to eobj. Group names
        /// zero the endpoint on their side and go into the message. An input group "A" alone gives
        /// "A", an output group "B" alone gives "B", and both give "A|B" with length 4.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CPhysicalRoom room, RmrProtocol_V2.CMatrixCmd robj, ref BrileNo.CMTXCmd eobj)
        {
            RmrProtocol_V2.CCrosspoint crosspoint = new RmrProtocol_V2.CCrosspoint(robj.Crosspoint);
            //Need to search physical components for correct ID
            GetPhysicalIds(room, ref crosspoint);
            BrileNo.CMTX mtxObj = new BrileNo.CMTX(eobj.MTX);
            CopyRoomRToEPA(crosspoint, ref mtxObj);
            if (robj.InputGroupName != string.Empty)
            {
                mtxObj.MTX_EPTI = 0;
                mtxObj.MTX_EPNI = 0;
                mtxObj.MTX_MSG = robj.InputGroupName;
            }
            if (robj.OutputGroupName != string.Empty)
            {
                mtxObj.MTX_EPTO = 0;
                mtxObj.MTX_EPNO = 0;
                if (robj.InputGroupName != string.Empty)
                    mtxObj.MTX_MSG += "|";
                mtxObj.MTX_MSG += robj.OutputGroupName;
            }
            eobj.MTX = mtxObj;
            // The length is recomputed here because CopyRoomRToEPA set it for an empty message,
            // before any group names were added.
            eobj.MTX.MTX_MSGL = AdjustMSGL(eobj.MTX.MTX_MSG.Length);
        }

        /// <summary>
        /// Meter query. NLQ holds the meter count. Each meter's box number comes from its first
        /// location node, and its endpoint from its last node, whose ObjectID is used as is. With a
        /// count of 0 the loop does not run, and only NLQ and the empty message are set.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CMeterCmd robj, ref BrileNo.CLEVELQUERYCmd eobj)
        {
            eobj.LEVELQUERY.LEVELQUERY_NLQ = robj.Count;
            for (int i = 0; i < robj.Count; i++)
            {
                RmrProtocol.CIDNode bxn = robj.Meter[i].LocationID.IDNode[0];
                RmrProtocol.CIDNode ept = robj.Meter[i].LocationID.IDNode[robj.Meter[i].LocationID.Count - 1];

                eobj.LEVELQUERY.LEVELQUERY_BXN = bxn.ObjectID;
                eobj.LEVELQUERY.LEVELQUERY_EPT = GetEPAEndPointTypeFromRoomr(ept.Type);
                eobj.LEVELQUERY.LEVELQUERY_EPN = ept.ObjectID;
                eobj.LEVELQUERY.LEVELQUERY_MT = robj.Meter[i].MeterType;
                eobj.LEVELQUERY.LEVELQUERY_MV = Convert.ToDecimal(robj.Meter[i].Gain);
            }
            eobj.LEVELQUERY.LEVELQUERY_MSG = "";
            eobj.LEVELQUERY.LEVELQUERY_MSGL = AdjustMSGL(eobj.LEVELQUERY.LEVELQUERY_MSG.Length);
        }

        /// <summary>
        /// Notch filter as an EP command: the Notch code (11), frequency, bandwidth and bypass, at
        /// parameter 6.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CNotchFilterCmd robj, ref BrileNo.CEPCmd eobj)
        {
            RmrProtocol.CIDNode filterNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            RmrProtocol.CIDNode channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            if (filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Filter || filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.BasicMic)
                channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];

            eobj.EP.EP_EPT = GetEPAEndPointTypeFromRoomr(channelNode.Type);
            eobj.EP.EP_EPN = channelNode.ObjectID + 1;
            eobj.EP.EP_BN = GetBlockNumberForFilter(eobj.EP.EP_EPT, filterNode.ObjectID, false);
            eobj.EP.EP_PN = 6;
            eobj.EP.EP_MSG = string.Format("{0} {1} {2} {3}", (byte)EFilterTypes.Notch, robj.Frequency, robj.Bandwidth, robj.Bypass);
            if (robj.GroupName != string.Empty)
            {
                eobj.EP.EP_MSG = string.Format("{0} {1}", robj.GroupName, eobj.EP.EP_MSG);
                eobj.EP.EP_EPT = 0;
                eobj.EP.EP_EPN = 0;
            }
            eobj.EP.EP_MSGL = AdjustMSGL(eobj.EP.EP_MSG.Length);
        }

        /// <summary>
        /// Filter-command form: the same values with a zero in the third field, where PEQ and
        /// shelving put gain.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CNotchFilterCmd robj, ref BrileNo.CFILTERCmd eobj)
        {
            RmrProtocol.CIDNode filterNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            RmrProtocol.CIDNode channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            if (filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Filter || filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.BasicMic)
                channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];

            //for filter commands if it does not have a some kind of group
            eobj.FILTER.FILTER_EPT = GetEPAEndPointTypeFromRoomr(channelNode.Type);
            eobj.FILTER.FILTER_EPN = channelNode.ObjectID + 1;
            eobj.FILTER.FILTER_FN = GetBlockNumberForFilter(eobj.FILTER.FILTER_EPT, filterNode.ObjectID, true);
            eobj.FILTER.FILTER_MSG = string.Format("{0} {1} {2} {3} {4}", (byte)EFilterTypes.Notch, robj.Frequency, 0, robj.Bandwidth, robj.Bypass);
            if (robj.GroupName != string.Empty)
            {
                eobj.FILTER.FILTER_MSG = string.Format("{0} {1}", robj.GroupName, eobj.FILTER.FILTER_MSG);
                eobj.FILTER.FILTER_EPT = 0;
                eobj.FILTER.FILTER_EPN = 0;
            }
            eobj.FILTER.FILTER_MSGL = AdjustMSGL(eobj.FILTER.FILTER_MSG.Length);
        }

        /// <summary>
        /// Pass filter as an EP command: robj.Type supplies the filter code, followed by frequency
        /// and bypass.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CPassFilterCmd robj, ref BrileNo.CEPCmd eobj)
        {
            RmrProtocol.CIDNode filterNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            RmrProtocol.CIDNode channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            if (filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Filter || filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.BasicMic)
                channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];

            eobj.EP.EP_EPT = GetEPAEndPointTypeFromRoomr(channelNode.Type);
            eobj.EP.EP_EPN = channelNode.ObjectID + 1;
            eobj.EP.EP_BN = GetBlockNumberForFilter(eobj.EP.EP_EPT, filterNode.ObjectID, false);
            eobj.EP.EP_PN = 6;
            eobj.EP.EP_MSG = string.Format("{0} {1} {2}", robj.Type, robj.Frequency, robj.Bypass);
            if (robj.GroupName != string.Empty)
            {
                eobj.EP.EP_MSG = string.Format("{0} {1}", robj.GroupName, eobj.EP.EP_MSG);
                eobj.EP.EP_EPT = 0;
                eobj.EP.EP_EPN = 0;
            }
            eobj.EP.EP_MSGL = AdjustMSGL(eobj.EP.EP_MSG.Length);
        }

        /// <summary>
        /// The filter-command form pads with zeros in the third and fourth fields to reach five
        /// fields.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CPassFilterCmd robj, ref BrileNo.CFILTERCmd eobj)
        {
            RmrProtocol.CIDNode filterNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            RmrProtocol.CIDNode channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            if (filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Filter || filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.BasicMic)
                channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];

            //for filter commands if it does not have a some kind of group
            eobj.FILTER.FILTER_EPT = GetEPAEndPointTypeFromRoomr(channelNode.Type);
            eobj.FILTER.FILTER_EPN = channelNode.ObjectID + 1;
            eobj.FILTER.FILTER_FN = GetBlockNumberForFilter(eobj.FILTER.FILTER_EPT, filterNode.ObjectID, true);
            eobj.FILTER.FILTER_MSG = string.Format("{0} {1} {2} {3} {4}", robj.Type, robj.Frequency, 0, 0, robj.Bypass);
            if (robj.GroupName != string.Empty)
            {
                eobj.FILTER.FILTER_MSG = string.Format("{0} {1}", robj.GroupName, eobj.FILTER.FILTER_MSG);
                eobj.FILTER.FILTER_EPT = 0;
                eobj.FILTER.FILTER_EPN = 0;
            }
            eobj.FILTER.FILTER_MSGL = AdjustMSGL(eobj.FILTER.FILTER_MSG.Length);
        }

        /// <summary>
        /// PEQ as an EP command: the PEQ code (6), frequency, gain, bandwidth and bypass.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CPeqFilterCmd robj, ref BrileNo.CEPCmd eobj)
        {
            RmrProtocol.CIDNode filterNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            RmrProtocol.CIDNode channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            if (filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Filter || filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.BasicMic)
                channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];

            eobj.EP.EP_EPT = GetEPAEndPointTypeFromRoomr(channelNode.Type);
            eobj.EP.EP_EPN = channelNode.ObjectID + 1;
            eobj.EP.EP_BN = GetBlockNumberForFilter(eobj.EP.EP_EPT, filterNode.ObjectID, false);
            eobj.EP.EP_PN = 6;
            eobj.EP.EP_MSG = string.Format("{0} {1} {2} {3} {4}", (byte)EFilterTypes.PEQ, robj.Frequency, robj.Gain, robj.Bandwidth, robj.Bypass);
            if (robj.GroupName != string.Empty)
            {
                eobj.EP.EP_MSG = string.Format("{0} {1}", robj.GroupName, eobj.EP.EP_MSG);
                eobj.EP.EP_EPT = 0;
                eobj.EP.EP_EPN = 0;
            }
            eobj.EP.EP_MSGL = AdjustMSGL(eobj.EP.EP_MSG.Length);
        }

        /// <summary>
        /// PEQ fills all five fields, so its EP and filter-command messages have the same text.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CPeqFilterCmd robj, ref BrileNo.CFILTERCmd eobj)
        {
            RmrProtocol.CIDNode filterNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            RmrProtocol.CIDNode channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            if (filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Filter || filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.BasicMic)
                channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];

            //for filter commands if it does not have a some kind of group
            eobj.FILTER.FILTER_EPT = GetEPAEndPointTypeFromRoomr(channelNode.Type);
            eobj.FILTER.FILTER_EPN = channelNode.ObjectID + 1;
            eobj.FILTER.FILTER_FN = GetBlockNumberForFilter(eobj.FILTER.FILTER_EPT, filterNode.ObjectID, true);
            eobj.FILTER.FILTER_MSG = string.Format("{0} {1} {2} {3} {4}", (byte)EFilterTypes.PEQ, robj.Frequency, robj.Gain, robj.Bandwidth, robj.Bypass);
            if (robj.GroupName != string.Empty)
            {
                eobj.FILTER.FILTER_MSG = string.Format("{0} {1}", robj.GroupName, eobj.FILTER.FILTER_MSG);
                eobj.FILTER.FILTER_EPT = 0;
                eobj.FILTER.FILTER_EPN = 0;
            }
            eobj.FILTER.FILTER_MSGL = AdjustMSGL(eobj.FILTER.FILTER_MSG.Length);
        }

        /// <summary>
        /// Running a named command file sends only its name; the length counts that name.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CRunCommand robj, ref BrileNo.CEPCFCmd eobj)
        {
            eobj.EPCF.EPCF_MSG = robj.CommandName;
            eobj.EPCF.EPCF_MSGL = AdjustMSGL(eobj.EPCF.EPCF_MSG.Length);
        }

        /// <summary>
        /// This overload and the two after it differ from the one above only in which command
        /// object receives the name.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CRunCommand robj, ref BrileNo.CGPIOATUCmd eobj)
        {
            eobj.GPIOATU.GPIOATU_MSG = robj.CommandName;
            eobj.GPIOATU.GPIOATU_MSGL = AdjustMSGL(eobj.GPIOATU.GPIOATU_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CRunCommand robj, ref BrileNo.CMCCFCmd eobj)
        {
            eobj.MCCF.MCCF_MSG = robj.CommandName;
            eobj.MCCF.MCCF_MSGL = AdjustMSGL(eobj.MCCF.MCCF_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CRunCommand robj, ref BrileNo.CMTCFCmd eobj)
        {
            eobj.MTCF.MTCF_MSG = robj.CommandName;
            eobj.MTCF.MTCF_MSGL = AdjustMSGL(eobj.MTCF.MTCF_MSG.Length);
        }

        /// <summary>
        /// Box value write. It works like the query overload but passes query false, so
        /// BasicMicrophoneFilterCount on an Axia node goes to block 6, parameter 2, instead of
        /// block 2, parameter 1.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CSetValue robj, ref BrileNo.CBOXCmd eobj)
        {
            eobj.BOX.BOX_BXN = robj.LocationID.IDNode[0].ObjectID;
            decimal parameterNumber;
            RmrProtocol.CIDNode node = robj.LocationID.IDNode[robj.LocationID.Count - 1]; //red vs. non red box dev object
            int index = robj.LocationID.Count - 2;
            if (node.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Axia && index > 0)
                if (robj.LocationID.IDNode[index].Type == (ushort)RmrProtocol_V2.Constants.EObjects.GreenRiverVDI)
                    node = robj.LocationID.IDNode[index];
            eobj.BOX.BOX_BN = GetEPABlockNumberParameterNumberFromRoomrPropertyId(node, robj.PropertyID, out parameterNumber, false);
            eobj.BOX.BOX_PN = parameterNumber;
            eobj.BOX.BOX_MSG = GetValueFromValueArray(robj.ValueArray, robj.PropertyTypeID);
            eobj.BOX.BOX_MSGL = AdjustMSGL(eobj.BOX.BOX_MSG.Length);
        }

        /// <summary>
        /// A delay set through CSetValue reads the first four bytes of the value as a float; a
        /// shorter array throws.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CSetValue robj, ref BrileNo.CWAITCmd eobj)
        {
			eobj.WAIT.WAIT_DLY = Convert.ToDecimal(BitConverter.ToSingle(robj.ValueArray, 0));
            eobj.WAIT.WAIT_MSG = "";
            eobj.WAIT.WAIT_MSGL = AdjustMSGL(eobj.WAIT.WAIT_MSG.Length);
        }

        /// <summary>
        /// Value write on an endpoint. The endpoint number is ObjectID + 1. The block and parameter
        /// are found as in the query overload, with EP_EPT set first, and the value goes to EP_PV
        /// rather than into the message.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CSetValue robj, ref BrileNo.CEPCmd eobj)
        {
            RmrProtocol.CIDNode node = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            RmrProtocol.CIDNode channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            if (node.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Filter || node.Type == (ushort)RmrProtocol_V2.Constants.EObjects.BasicMic)
                channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];

            eobj.EP.EP_EPT = GetEPAEndPointTypeFromRoomr(channelNode.Type);
            eobj.EP.EP_EPN = channelNode.ObjectID + 1;
            GetEpaBlockNumberFromRoomR( robj.PropertyID, ref eobj, node);
            eobj.EP.EP_PN = GetEPAParameterNumberFromRoomr(node.Type, robj.PropertyID);
            // Coarse gain uses only the first byte, adjusted by GetCoarseGainFromRoomR, so [42] is
            // sent as 41. An array longer than one byte is decoded by BytesToObject with the
            // property's type id and sent as a decimal, and a one-byte array is sent as that byte,
            // so [3] gives 3.
            if (robj.PropertyID == (uint)RmrProtocol_V2.Constants.EProperties.CoarseGain)
                eobj.EP.EP_PV = GetCoarseGainFromRoomR(robj.ValueArray[0]);
            else if (robj.ValueArray.Length > 1) //if it has multiple values the value is float
            {
                float value = Convert.ToSingle(RmrProtocol.C1Packet.BytesToObject((uint)(RmrProtocol_V2.Constants.EDataType)robj.PropertyTypeID, robj.ValueArray));
                eobj.EP.EP_PV = Convert.ToDecimal(RmrProtocol.C1Packet.BytesToObject((uint)(RmrProtocol_V2.Constants.EDataType)robj.PropertyTypeID, robj.ValueArray));
            }
            else 
                eobj.EP.EP_PV = robj.ValueArray[0];

            // With a group, the name alone is the message and the endpoint is zeroed; otherwise
            // the message is empty and its length 0.
            if (robj.GroupName != string.Empty)
            {
                eobj.EP.EP_EPT = 0;
                eobj.EP.EP_EPN = 0;
                eobj.EP.EP_MSG = robj.GroupName;
            }
            else
            {
                eobj.EP.EP_MSG = string.Empty;
            }
            eobj.EP.EP_MSGL = AdjustMSGL(eobj.EP.EP_MSG.Length);
        }

        /// <summary>
        /// Shelving as an EP command: type, frequency, gain, a zero fourth field and bypass, the
        /// same five fields as its filter-command form below.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CShelvingFilterCmd robj, ref BrileNo.CEPCmd eobj)
        {
            RmrProtocol.CIDNode filterNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            RmrProtocol.CIDNode channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            if (filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Filter || filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.BasicMic)
                channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];

            eobj.EP.EP_EPT = GetEPAEndPointTypeFromRoomr(channelNode.Type);
            eobj.EP.EP_EPN = channelNode.ObjectID + 1;
            eobj.EP.EP_BN = GetBlockNumberForFilter(eobj.EP.EP_EPT, filterNode.ObjectID, false);
            eobj.EP.EP_PN = 6;
            eobj.EP.EP_MSG = string.Format("{0} {1} {2} {3} {4}", robj.Type, robj.Frequency, robj.Gain, 0, robj.Bypass);
            if (robj.GroupName != string.Empty)
            {
                eobj.EP.EP_MSG = string.Format("{0} {1}", robj.GroupName, eobj.EP.EP_MSG);
                eobj.EP.EP_EPT = 0;
                eobj.EP.EP_EPN = 0;
            }
            eobj.EP.EP_MSGL = AdjustMSGL(eobj.EP.EP_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CShelvingFilterCmd robj, ref BrileNo.CFILTERCmd eobj)
        {
            RmrProtocol.CIDNode filterNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            RmrProtocol.CIDNode channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            if (filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.Filter || filterNode.Type == (ushort)RmrProtocol_V2.Constants.EObjects.BasicMic)
                channelNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];

            //for filter commands if it does not have a some kind of group
            eobj.FILTER.FILTER_EPT = GetEPAEndPointTypeFromRoomr(channelNode.Type);
            eobj.FILTER.FILTER_EPN = channelNode.ObjectID + 1;
            eobj.FILTER.FILTER_FN = GetBlockNumberForFilter(eobj.FILTER.FILTER_EPT, filterNode.ObjectID, true);
            eobj.FILTER.FILTER_MSG = string.Format("{0} {1} {2} {3} {4}", robj.Type, robj.Frequency, robj.Gain, 0, robj.Bypass);
            if (robj.GroupName != string.Empty)
            {
                eobj.FILTER.FILTER_MSG = string.Format("{0} {1}", robj.GroupName, eobj.FILTER.FILTER_MSG);
                eobj.FILTER.FILTER_EPT = 0;
                eobj.FILTER.FILTER_EPN = 0;
            }
            eobj.FILTER.FILTER_MSGL = AdjustMSGL(eobj.FILTER.FILTER_MSG.Length);
        }

        /// <summary>
        /// Factory default, reset and shutdown commands carry only the box id and an empty message.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CSystemDefault robj, ref BrileNo.CFACTORYDEFAULTCmd eobj)
        {
            eobj.FACTORYDEFAULT.FACTORYDEFAULT_BXN = robj.ID;
            eobj.FACTORYDEFAULT.FACTORYDEFAULT_MSG = "";
            eobj.FACTORYDEFAULT.FACTORYDEFAULT_MSGL = AdjustMSGL(eobj.FACTORYDEFAULT.FACTORYDEFAULT_MSG.Length);
        }

        /// <summary>
        /// Writes a system file as a download of type Software (6), named by the binary file name.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(byte did, RmrProtocol_V2.CSetSystemFileCmd robj, ref BrileNo.CDNLOADCmd eobj)
        {
            eobj.DNLOAD.DNLOAD_BXN = did;
            eobj.DNLOAD.DNLOAD_FT = (decimal)EUploadDownloadFileTypes.Software;
            eobj.DNLOAD.DNLOAD_MSG = robj.BinaryFilename;
            eobj.DNLOAD.DNLOAD_MSGL = AdjustMSGL(eobj.DNLOAD.DNLOAD_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CSystemReset robj, ref BrileNo.CRESETCmd eobj)
        {
            eobj.RESET.RESET_BXN = robj.ID;
            eobj.RESET.RESET_MSG = "";
            eobj.RESET.RESET_MSGL = AdjustMSGL(eobj.RESET.RESET_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CSystemShutdown robj, ref BrileNo.CSHUTDOWNCmd eobj)
        {
            eobj.SHUTDOWN.ID = robj.ID;
            eobj.SHUTDOWN.SHUTDOWN_MSG = "";
            eobj.SHUTDOWN.SHUTDOWN_MSGL = AdjustMSGL(eobj.SHUTDOWN.SHUTDOWN_MSG.Length);
        }

        /// <summary>
        /// Transfers pass the caller's file type through unchanged, as a download here and as an
        /// upload in the next overload.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(byte did, RmrProtocol_V2.CTransferFile robj, ref BrileNo.CDNLOADCmd eobj)
        {
            eobj.DNLOAD.DNLOAD_BXN = did;
            eobj.DNLOAD.DNLOAD_FT = robj.FileType;
            eobj.DNLOAD.DNLOAD_MSG = robj.Name;
            eobj.DNLOAD.DNLOAD_MSGL = AdjustMSGL(eobj.DNLOAD.DNLOAD_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(byte did, RmrProtocol_V2.CTransferFile robj, ref BrileNo.CUPLOADCmd eobj)
        {
            eobj.UPLOAD.UPLOAD_BXN = did;
            eobj.UPLOAD.UPLOAD_FT = robj.FileType;
            eobj.UPLOAD.UPLOAD_MSG = robj.Name;
            eobj.UPLOAD.UPLOAD_MSGL = AdjustMSGL(eobj.UPLOAD.UPLOAD_MSG.Length);
        }

        /// <summary>
        /// Copies the version fields one to one; the length counts the version string.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CVersionCmd robj, ref BrileNo.CVERSIONCmd eobj)
        {
            eobj.VERSION.VERSION_BXN = robj.DeviceID;
            eobj.VERSION.VERSION_DT = robj.DeviceType;
            eobj.VERSION.VERSION_DTN = robj.DeviceTypeNumber;
            eobj.VERSION.VERSION_MSG = robj.VersionString;
            eobj.VERSION.VERSION_MSGL = AdjustMSGL(eobj.VERSION.VERSION_MSG.Length);
        }

        /// <summary>
        /// Only the first VTable entry is read, so the VTable needs at least one device; DID is set
        /// to 0.
        /// </summary>
        internal static void CopyRoomRCmdToEPACmd(RmrProtocol_V2.CVTableCmd robj, ref BrileNo.CVBOXTABLECmd eobj)
        {
            eobj.VBOXTABLE.VBOXTABLE_BT = robj.VTable.VTableDevice[0].DeviceType;
            eobj.VBOXTABLE.VBOXTABLE_DID = 0;
            eobj.VBOXTABLE.VBOXTABLE_MSG = "";
            eobj.VBOXTABLE.VBOXTABLE_MSGL = AdjustMSGL(eobj.VBOXTABLE.VBOXTABLE_MSG.Length);
        }

        #endregion

        /// <summary>
        /// Sets EP_BN from the node kind, the endpoint counterpart of
        /// GetEPABlockNumberParameterNumberFromRoomrPropertyId. The microphone input stage is block
        /// 1, BasicMic block 4, filters come from GetBlockNumberForFilter, output lines use 2 for
        /// FilterCount and 1 otherwise, and Dante cards use 1. Other kinds leave EP_BN as it was,
        /// so a reused command object keeps its earlier block.
        /// </summary>
        private static void GetEpaBlockNumberFromRoomR(uint propertyID, ref BrileNo.CEPCmd eobj, RmrProtocol.CIDNode originalNode)
        {
            switch ((RmrProtocol_V2.Constants.EObjects)originalNode.Type)
            {
                case RmrProtocol_V2.Constants.EObjects.Microphone:
                    eobj.EP.EP_BN = 1;
                    break;
                case RmrProtocol_V2.Constants.EObjects.BasicMic:
                    eobj.EP.EP_BN = 4;
                    break;
                case RmrProtocol_V2.Constants.EObjects.Filter:
                    // Reads EP_EPT, which the callers set first; filter ObjectID 1 on endpoint
                    // type 1 gives block 8.
                    eobj.EP.EP_BN = GetBlockNumberForFilter(eobj.EP.EP_EPT, originalNode.ObjectID, false);
                    break;
                case RmrProtocol_V2.Constants.EObjects.OutputLine:
                    if (propertyID == (uint)RmrProtocol_V2.Constants.EProperties.FilterCount)
                        eobj.EP.EP_BN = 2;
                    else
                        eobj.EP.EP_BN = 1;
                    break;
                case RmrProtocol_V2.Constants.EObjects.DanteOutputCard:
                case RmrProtocol_V2.Constants.EObjects.DanteInputCard:
                    eobj.EP.EP_BN = 1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reverse of GetPhysicalIdFromLogicalId. It finds the physical component, of the kind
        /// derived from routableType, whose channel number equals epaChannelNumber. Then it returns
        /// the ID of the first logical component that points at that physical component.
        /// uint.MaxValue is returned when either search fails.
        /// </summary>
        internal static uint GetRoomrLogicalChannelFromEPA(RmrProtocol_V2.CPhysicalRoom room, ushort routableType, uint epaChannelNumber)
        {
            ushort componentType = ConvertRoutableTypeToPhysicalComponentType(routableType);
            uint physicalId = uint.MaxValue;
            ushort logicalComponentType = ConvertRoutableTypeToLogicalComponentType(routableType);
            uint logicalId = uint.MaxValue;
            foreach (RmrProtocol_V2.CPhysicalComponent pc in room.PhysicalComponents)
            {
                // Only components of the physical kind derived from routableType are compared, so
                // the same channel number can match different components for different routable
                // types.
                if (pc.PhysicalComponentType == componentType)
                {
                    if (componentType == (ushort)Common.Utahsystem.PhysicalComponentType.DanteLineInput ||
                        componentType == (ushort)Common.Utahsystem.PhysicalComponentType.DanteOutput)
                    {
                        // Dante channels are matched by index within the connector plus 64 for
                        // each earlier connector. For example, connector 2 with index 5 gives 5 +
                        // 64 * 1 = 69. Other types are matched on DeviceConnectorIndex + 1.
                        if (pc.DanteIndex + 64 * (pc.DanteConnectorNumber - 1) == epaChannelNumber)
                        {
                            physicalId = pc.ID;
                            break;
                        }
                    }
                    else
                    {
                        if (pc.DeviceConnectorIndex + 1 == epaChannelNumber)
                        {
                            physicalId = pc.ID;
                            break;
                        }
                    }
                }
            }

            // Skipped when no physical component matched, which leaves the uint.MaxValue result.
            if (physicalId != uint.MaxValue)
            {
                foreach (RmrProtocol_V2.CLogicalComponent lc in room.LogicalComponents)
                {
                    if (lc.PhysicalComponentID == physicalId)
                    {
                        logicalId = lc.ID;
                        break;
                    }
                }
            }
            return logicalId;
        }

        /// <summary>
        /// Maps a RoomR object kind to a routable type, the reverse of
        /// ConvertRoutableTypeToEObject; kinds with no case return 0.
        /// </summary>
        internal static ushort ConvertEObjectToRoutableType(RmrProtocol_V2.Constants.EObjects eObjects)
        {
            Common.Utahsystem.RoutableType roomrId = 0;
            switch (eObjects)
            {
                case RmrProtocol_V2.Constants.EObjects.Microphone:
                    roomrId = Common.Utahsystem.RoutableType.Microphone;
                    break;
                case RmrProtocol_V2.Constants.EObjects.OutputSpeaker:
                    roomrId = Common.Utahsystem.RoutableType.OutputLine;
                    break;
                case RmrProtocol_V2.Constants.EObjects.DanteInputCard:
                    roomrId = Common.Utahsystem.RoutableType.DanteInputCard;
                    break;
                case RmrProtocol_V2.Constants.EObjects.DanteOutputCard:
                    roomrId = Common.Utahsystem.RoutableType.DanteOutputCard;
                    break;
                case RmrProtocol_V2.Constants.EObjects.ToneGenerator:
                    roomrId = Common.Utahsystem.RoutableType.Tone;
                    break;
                case RmrProtocol_V2.Constants.EObjects.Device:
                    roomrId = Common.Utahsystem.RoutableType.Device;
                    break;
                case RmrProtocol_V2.Constants.EObjects.GPIOInput:
                    roomrId = Common.Utahsystem.RoutableType.GPIO;
                    break;
                case RmrProtocol_V2.Constants.EObjects.OutputLine:
                    roomrId = Common.Utahsystem.RoutableType.TwistedPair;
                    break;
                case RmrProtocol_V2.Constants.EObjects.Bypass:
                    roomrId = Common.Utahsystem.RoutableType.Bypass;
                    break;
                case RmrProtocol_V2.Constants.EObjects.VirtualInput:
                    roomrId = Common.Utahsystem.RoutableType.VirtualInput;
                    break;
                case RmrProtocol_V2.Constants.EObjects.VirtualOutput:
                    roomrId = Common.Utahsystem.RoutableType.VirtualOutput;
                    break;
            }
            return (ushort)roomrId;
        }

        /// <summary>
        /// Maps a RoomR object kind to a physical component type. Both virtual kinds give Consumer
        /// and unlisted kinds give 0.
        /// </summary>
        internal static ushort ConvertEObjectToPhysicalType(RmrProtocol_V2.Constants.EObjects eObjects)
        {
            Common.Utahsystem.PhysicalComponentType physicalId = 0;
            switch (eObjects)
            {
                case RmrProtocol_V2.Constants.EObjects.Microphone:
                    physicalId = Common.Utahsystem.PhysicalComponentType.InputMic;
                    break;
                case RmrProtocol_V2.Constants.EObjects.OutputSpeaker:
                    physicalId = Common.Utahsystem.PhysicalComponentType.OutputSpeaker;
                    break;
                case RmrProtocol_V2.Constants.EObjects.DanteInputCard:
                    physicalId = Common.Utahsystem.PhysicalComponentType.DanteLineInput;
                    break;
                case RmrProtocol_V2.Constants.EObjects.DanteOutputCard:
                    physicalId = Common.Utahsystem.PhysicalComponentType.DanteOutput;
                    break;
                case RmrProtocol_V2.Constants.EObjects.Device:
                    physicalId = Common.Utahsystem.PhysicalComponentType.Sink;
                    break;
                case RmrProtocol_V2.Constants.EObjects.GPIOInput:
                    physicalId = Common.Utahsystem.PhysicalComponentType.GPIO;
                    break;
                case RmrProtocol_V2.Constants.EObjects.OutputLine:
                    physicalId = Common.Utahsystem.PhysicalComponentType.TwistedPair;
                    break;
                case RmrProtocol_V2.Constants.EObjects.VirtualInput:
                     physicalId = Common.Utahsystem.PhysicalComponentType.Consumer;
                    break;
                case RmrProtocol_V2.Constants.EObjects.VirtualOutput:
                     physicalId = Common.Utahsystem.PhysicalComponentType.Consumer;
                    break;
            }
            return (ushort)physicalId;
        }

        /// <summary>
        /// MeterSource gives 1, Normal and ChannelInsert give 0, and any other crosspoint type
        /// throws NotImplementedException naming it.
        /// </summary>
        internal static decimal ConvertCrosspointTypeToEPACrosspointType(ushort cpType)
        {
            decimal epaCPType = 0.0m;
            switch ((Common.Utahsystem.CrosspointType)cpType)
            {
                case Common.Utahsystem.CrosspointType.MeterSource:
                    epaCPType = 1.0M;
                    break;
                case Common.Utahsystem.CrosspointType.Normal:
                case Common.Utahsystem.CrosspointType.ChannelInsert:
                    return epaCPType;
                default:
                    throw new System.NotImplementedException(string.Format(@"Crosspoint type {0} not implemented in translation.", ((Common.Utahsystem.CrosspointType)cpType).ToString()));
            }

            return epaCPType;
        }

        /// <summary>
        /// Passes the file type byte through as a decimal.
        /// </summary>
        private static decimal GetFileTypeFromCommandType(byte fileType)
        {
            return fileType;
        }

        /// <summary>
        /// File type codes written to the FT fields of download and upload commands; the firmware,
        /// live, log and system file overloads pick from these.
        /// </summary>
        public enum EUploadDownloadFileTypes
        {
            Application = 1,
            Config = 2,
            Syslog = 3,
            Live = 4,
            Kernel = 5,
            Software = 6,
            FirmwareBundle = 7,
            TFTP = 8,
            VBOX = 9
        }
    }
}
