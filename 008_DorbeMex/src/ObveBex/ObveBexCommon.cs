/*
 * Converts between RoomR objects and EPA numbering in both directions. RoomR object types,
 * property ids and location chains become EPA end point types, block numbers and parameter
 * numbers. Reverse lookups rebuild RoomR locations, property ids and logical channel ids from EPA
 * numbers. Every method is static and the class holds no state, but order matters inside some
 * conversions: GetPhysicalIds must rewrite a crosspoint before CopyRoomRToEPA reads it, and an EP
 * command's end point type must be set before its block number is worked out. Each
 * CopyRoomRCmdToEPACmd overload fills one EPA command from one RoomR command and ends by setting
 * MSGL through AdjustMSGL.
 */
namespace ObveBex
{
    using System;
    using System.ComponentModel;

    using DorbeMex;

    using RmrProtocol;

    using Constants = RmrProtocol.Constants;
    // RoomR (version 1) ID nodes: the locations these helpers build are RoomR locations.
    using CIDNode = RmrProtocol.CIDNode;

    /// <summary>
    /// Provides methods to translate EPA to R1 and R1 to EPA
    /// </summary>
    public class ObveBexCommon
    {
        #region Enums

        /// <summary>
        /// EPA property kinds that the converters pass in place of an end point type (Box, the
        /// box settings object) or a block number (Level, the channel's level block).
        /// </summary>
        internal enum EPropertyTypes
        {
            /// <summary>
            /// The member's value is the block-number constant itself, so a converter that casts
            /// Level to float passes that block number where other calls pass an end point type.
            /// </summary>
            Level = DorbeMex.Constants.MicrophoneLEVEL_BlockNumber,
            Box = DorbeMex.Constants.EObjects.BoxDev
        }

        /// <summary>
        /// RoomR router sample-rate values that an EPA BOX message names by rate.
        /// </summary>
        internal enum EAudioSamplingRate
        {
            /// <summary>
            /// The member's value is the RoomR router code itself. No other rate has a name here,
            /// so any other code, when cast, prints as its bare number.
            /// </summary>
            rate_256 = 6
        }

        /// <summary>
        /// The baud rate.
        /// </summary>
        internal enum EBaudRate
        {
            /// <summary>
            /// The baud 9600.
            /// </summary>
            [Description("9600")]
            Baud_9600 = 0,

            /// <summary>
            /// The baud 19200.
            /// </summary>
            [Description("19200")]
            Baud_19200,

            /// <summary>
            /// The baud 38400.
            /// </summary>
            [Description("38400")]
            Baud_38400,

            /// <summary>
            /// The baud 57600.
            /// </summary>
            [Description("57600")]
            Baud_57600,

            /// <summary>
            /// The baud 115200.
            /// </summary>
            [Description("115200")]
            Baud_115200,
        }

        /// <summary>
        /// The command type.
        /// </summary>
        internal enum ECommandType
        {
            /// <summary>
            /// The macro.
            /// </summary>
            Macro, 

            /// <summary>
            /// The preset.
            /// </summary>
            Preset
        }

        /// <summary>
        /// The upload download file types.
        /// </summary>
        public enum EUploadDownloadFileTypes
        {
            /// <summary>
            /// The application.
            /// </summary>
            Application = 0x01, 

            /// <summary>
            /// The config.
            /// </summary>
            Config, 

            /// <summary>
            /// The syslog.
            /// </summary>
            Syslog, 

            /// <summary>
            /// The live.
            /// </summary>
            Live, 

            /// <summary>
            /// The kernel.
            /// </summary>
            Kernel, 

            /// <summary>
            /// The software.
            /// </summary>
            Software, 

            /// <summary>
            /// The firmware bundle.
            /// </summary>
            FirmwareBundle, 

            /// <summary>
            /// The tftp.
            /// </summary>
            TFTP, 

            /// <summary>
            /// The vbox.
            /// </summary>
            VBOX
        }

        #endregion

        #region Methods

        /// <summary>
        /// The get epa block number parameter number from roomr property id.
        /// </summary>
        /// <param name="node">
        /// The node.
        /// </param>
        /// <param name="propertyId">
        /// The property id.
        /// </param>
        /// <param name="parameterNumber">
        /// The parameter number.
        /// </param>
        /// <param name="query">
        /// The query.
        /// </param>
        /// <returns>
        /// The block number.
        /// </returns>
        /// <exception cref="Exception">
        /// </exception>
        internal static float GetEPABlockNumberParameterNumberFromRoomrPropertyId(
            CIDNode node, uint propertyId, out float parameterNumber, bool query)
        {
            // Both outputs start at 0 and each case overwrites what it needs. An object type or
            // property with no case returns block 0 and parameter 0 without error. Only Dante
            // throws. The block is the return value and the parameter comes back through the out
            // argument, so callers such as the BOX copiers read both from one call.
            float bn = 0;
            parameterNumber = 0;
            // node is the last node of a RoomR location chain; its Type picks the object table,
            // and propertyId picks the entry within that table.
            switch ((Constants.EObjects)node.Type)
            {
                case Constants.EObjects.Device:
                    switch (propertyId)
                    {
                        // Device properties are spread across blocks 1, 2, 5 and 7, so each case
                        // sets both numbers.
                        case 0:
                            parameterNumber = 6;
                            bn = 2;
                            break;
                        case 108:
                            parameterNumber = 3;
                            bn = 2;
                            break;
                        case 109:
                            parameterNumber = 1;
                            bn = 5;
                            break;
                        case 110:
                            parameterNumber = 5;
                            bn = 5;
                            break;
                        case 111:
                        case 112:
                        case 113:
                        case 114:
                        case 115:
                        case 116:
                        case 117:
                        case 65659:
                        case 65661:
                        case 65662:
                        case 65822:
                        case 65823:
                        case 65824:
                        case 65825:
                        case 65826:
                        case 65827:
                            // These ids are recognised but have no EPA position; they return block
                            // 0 and parameter 0, the same as an id with no case at all.
                            break;
                        case 118:
                            parameterNumber = 4;
                            bn = 2;
                            break;
                        case 168:
                            parameterNumber = 1;
                            bn = 7;
                            break;
                        case 177:
                            parameterNumber = 1;
                            bn = 1;
                            break;
                        case 65660:
                            parameterNumber = 6;
                            bn = 5;
                            break;
                        case 65663:
                            parameterNumber = 5;
                            bn = 2;
                            break;
                        case 65664:
                            parameterNumber = 2;
                            bn = 2;
                            break;
                    }

                    break;
                case Constants.EObjects.Microphone:
                    switch (propertyId)
                    {
                        // 65843 is listed so that it returns 0 and 0 on purpose rather than by
                        // falling through.
                        case 65843:
                            break;
                        case 36:
                            // The same property 36 sits in two places: a query (CGetValue) reads
                            // block 2 parameter 1, while a set (CSetValue) writes block 6
                            // parameter 2. GetRoomrPropertyIdFromEPA maps both of those positions
                            // back to 36.
                            if (query)
                            {
                                parameterNumber = 1;
                                bn = 2;
                            }
                            else
                            {
                                parameterNumber = 2;
                                bn = 6;
                            }
                            break;
                        case 79:
                            parameterNumber = 7;
                            bn = 6;
                            break;
                        case 65578:
                            parameterNumber = 5;
                            bn = 6;
                            break;
                        case 65579:
                            parameterNumber = 6;
                            bn = 6;
                            break;
                        case 65580:
                            parameterNumber = 4;
                            bn = 6;
                            break;
                        case 65581:
                            parameterNumber = 3;
                            bn = 6;
                            break;
                        // Parameters 1 to 7 of block 6 are filled here and at 79, except parameter
                        // 2, which only the set path of property 36 uses.
                        case 65842:
                            parameterNumber = 1;
                            bn = 6;
                            break;
                    }

                    break;
                case Constants.EObjects.GlobalSystem:
                    switch (propertyId)
                    {
                        // Global system properties 65667 to 65672 take consecutive parameters 1 to
                        // 5 and then 7 in block 4; parameter 6 is not produced here.
                        case 65667:
                            parameterNumber = 1;
                            bn = 4;
                            break;
                        case 65668:
                            parameterNumber = 2;
                            bn = 4;
                            break;
                        case 65669:
                            parameterNumber = 3;
                            bn = 4;
                            break;
                        case 65670:
                            parameterNumber = 4;
                            bn = 4;
                            break;
                        case 65671:
                            parameterNumber = 5;
                            bn = 4;
                            break;
                        case 65672:
                            parameterNumber = 7;
                            bn = 4;
                            break;
                    }

                    break;
                case Constants.EObjects.StackSettings:
                    switch (propertyId)
                    {
                        case 65799:
                        case 65800:
                        case 65803:
                            break;
                        case 65801:
                            parameterNumber = 5;
                            bn = 3;
                            break;
                        case 65802:
                            parameterNumber = 6;
                            bn = 3;
                            break;
                        case 65804:
                            parameterNumber = 4;
                            bn = 3;
                            break;
                        // Unlike the other stack settings, 65840 lives in block 4 next to the
                        // global system parameters, as parameter 8.
                        case 65840:
                            parameterNumber = 8;
                            bn = 4;
                            break;
                    }

                    break;
                case Constants.EObjects.BasicMicrophone:
                    switch (propertyId)
                    {
                        case 65536:
                        case 65538:
                        case 65539:
                            break;
                        case 65699:
                            parameterNumber = 3;
                            bn = 1;
                            break;
                        // 65700 sets block 5 but leaves the parameter at 0, so the caller gets a
                        // block with no parameter.
                        case 65700:
                            bn = 5;
                            break;
                        case 65701:
                            parameterNumber = 5;
                            bn = 1;
                            break;
                        case 2:
                            parameterNumber = 1;
                            bn = 1;
                            break;
                        case 65537:
                            parameterNumber = 2;
                            bn = 1;
                            break;
                    }

                    break;
                case Constants.EObjects.AutomaticGainControl:
                    // The block is set before the property switch, so an AGC property without a
                    // case still returns block 4, with parameter 0.
                    bn = 4f;
                    switch (propertyId)
                    {
                        case 5:
                            parameterNumber = 5f;
                            break;
                        case 6:
                            parameterNumber = 3f;
                            break;
                        case 7:
                            parameterNumber = 4f;
                            break;
                        case 65540:
                            parameterNumber = 1f;
                            break;
                        case 65541:
                            parameterNumber = 2f;
                            break;
                    }

                    break;
                case Constants.EObjects.Filter:
                    // As with AGC, the block is fixed at 7 first, so an unlisted filter property
                    // returns block 7 with parameter 0. The parameter table matches the Filter
                    // table in GetEPAParameterNumberFromRoomr, which throws on an unlisted
                    // property instead.
                    bn = 7f;
                    switch (propertyId)
                    {
                        case 29:
                            parameterNumber = 2f;
                            break;
                        case 30:
                            parameterNumber = 3f;
                            break;
                        case 31:
                            parameterNumber = 4f;
                            break;
                        case 32:
                            parameterNumber = 1f;
                            break;
                        case 178:
                            parameterNumber = 5f;
                            break;
                    }

                    break;
                case Constants.EObjects.Output:
                    switch (propertyId)
                    {
                        case 65536:
                        case 65538:
                        case 65539:
                            break;
                        case 2:
                            parameterNumber = 1f;
                            bn = 1f;
                            break;
                        case 65537:
                            parameterNumber = 2f;
                            bn = 1f;
                            break;
                    }

                    // This check runs after the inner switch, so Output property 65548 gets block
                    // 2 with parameter 0; GetEpaBlockNumberFromRoomR picks block 2 for the same
                    // property.
                    if (propertyId == 65548)
                    {
                        bn = 2f;
                    }

                    break;
                case Constants.EObjects.Dante:
                    // Dante throws an Exception with the object's enum name; every other type
                    // without a case falls out of the switch and returns 0.
                    string msg = "Object {0} not implemented";
                    throw new Exception(string.Format(msg, ((Constants.EObjects)node.Type).ToString()));
            }

            return bn;
        }

        /// <summary>
        /// Reads the value from the start of the array according to the RoomR data type and renders
        /// it as text for an EPA message. BitConverter reads in the machine's byte order. An array
        /// shorter than the type needs makes BitConverter throw, and an empty array fails at
        /// valueArray[0]. A type with no case returns an empty string, so the caller's MSGL becomes
        /// 0.
        /// </summary>
        internal static string GetValueFromValueArray(byte[] valueArray, byte propertyTypeId)
        {
            string ret = string.Empty;
            switch ((Constants.EDataType)propertyTypeId)
            {
                case Constants.EDataType.UTF8_String:
                    // BitConverter.ToString renders the bytes as hyphen-separated hex pairs, so
                    // the bytes 0x41 and 0x42 give "41-42" rather than decoded text.
                    ret = BitConverter.ToString(valueArray, 0);
                    break;
                case Constants.EDataType.UInt_8: // byte
                    ret = valueArray[0].ToString();
                    break;
                case Constants.EDataType.UInt_16: // ushort
                    ret = BitConverter.ToUInt16(valueArray, 0).ToString();
                    break;
                case Constants.EDataType.UInt_32: // uint
                    ret = BitConverter.ToUInt32(valueArray, 0).ToString();
                    break;
                case Constants.EDataType.UInt_64: // ulong
                    ret = BitConverter.ToUInt64(valueArray, 0).ToString();
                    break;
                case Constants.EDataType.Int_16: // short
                    ret = BitConverter.ToInt16(valueArray, 0).ToString();
                    break;
                case Constants.EDataType.Int_32: // int
                    ret = BitConverter.ToInt32(valueArray, 0).ToString();
                    break;
                case Constants.EDataType.Int_64: // long
                    ret = BitConverter.ToInt64(valueArray, 0).ToString();
                    break;
                case Constants.EDataType.Float: // float
                    ret = BitConverter.ToSingle(valueArray, 0).ToString();
                    break;
                case Constants.EDataType.Boolean: // boolean
                    // ToBoolean looks at one byte, so any non-zero first byte gives "True" and 0
                    // gives "False".
                    ret = BitConverter.ToBoolean(valueArray, 0).ToString();
                    break;
            }

            return ret;
        }

        /// <summary>
        /// The get device type from epa.
        /// </summary>
        /// <param name="deviceType">
        /// The device type.
        /// </param>
        /// <returns>
        /// The <see cref="ushort"/>.
        /// </returns>
        internal static ushort GetDeviceTypeFromEPA(float deviceType)
        {
            // GR128 and any unlisted EPA device type both give 0, so a result of 0 cannot tell
            // them apart.
            ushort ret = 0;
            switch ((DorbeMex.Constants.EDevices)deviceType)
            {
                case DorbeMex.Constants.EDevices.GR128:
                    ret = 0;
                    break;
                case DorbeMex.Constants.EDevices.GR256:
                    ret = (ushort)Constants.EDevices.GreenRiver256;
                    break;
                case DorbeMex.Constants.EDevices.GR512:
                    ret = (ushort)Constants.EDevices.GreenRiver512;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// The get device type from room r.
        /// </summary>
        /// <param name="deviceType">
        /// The device type.
        /// </param>
        /// <returns>
        /// The <see cref="float"/>.
        /// </returns>
        internal static float GetDeviceTypeFromRoomR(ushort deviceType)
        {
            // The float holds the EPA enum's integer value. GreenRiver64 and any unlisted RoomR
            // type both give 0.
            float ret = 0;
            switch ((Constants.EDevices)deviceType)
            {
                case Constants.EDevices.GreenRiver256:
                    ret = (int)DorbeMex.Constants.EDevices.GR256; // DEVICE_TYPE_GR256;
                    break;
                case Constants.EDevices.GreenRiver512:
                    ret = (int)DorbeMex.Constants.EDevices.GR512; // DEVICE_TYPE_GR512;
                    break;
                case Constants.EDevices.GreenRiver64:
                    ret = 0;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// The get endpoint type epa to room r.
        /// </summary>
        /// <param name="channelType">
        /// The channel type.
        /// </param>
        /// <returns>
        /// The <see cref="float"/>.
        /// </returns>
        internal static float GetEPAEndPointTypeFromRoomr(ushort channelType)
        {
            // The result is the EPA enum value as a float, in the form written into EP_EPT,
            // MTX_EPTI, MTX_EPTO and LEVELQUERY_EPT by the copiers below.
            float ret = 0;
            // Both OutputGR and Output map to the protocol's OutputLine. Unlisted types give
            // 0.
            switch ((Constants.EObjects)channelType)
            {
                case Constants.EObjects.OutputGR:
                case Constants.EObjects.Output:
                    ret = Convert.ToSingle(DorbeMex.Constants.EObjects.OutputLine);
                    break;
                case Constants.EObjects.BasicMicrophone:
                    ret = Convert.ToSingle(DorbeMex.Constants.EObjects.Microphone);
                    break;
                case Constants.EObjects.Dante:
                    ret = Convert.ToSingle(DorbeMex.Constants.EObjects.Dante);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// The get EPA parameter number from room r.
        /// </summary>
        /// <param name="objectType">
        /// The object type.
        /// </param>
        /// <param name="propertyId">
        /// The property id.
        /// </param>
        /// <returns>
        /// The <see cref="float"/>.
        /// </returns>
        internal static float GetEPAParameterNumberFromRoomr(ushort objectType, uint propertyId)
        {
            // Maps a RoomR object type and property id to an EPA parameter number. Input,
            // BasicMicrophone and Output fall back recursively to the Channel table. An object
            // type with no case throws, and so does an unlisted Filter or AGC property. Dante
            // returns 0 even though its case comes after default, because a C# switch matches a
            // case wherever it is written.
            float ret = 0;
            Constants.EObjects type = (Constants.EObjects)objectType;
            switch (type)
            {
                case Constants.EObjects.Channel:
                    // For Channel objects, property 2 is parameter 1 and property 65537 is parameter
                    // 2. Any other property gives 0.
                    if (propertyId == 2)
                    {
                        ret = 1;
                    }
                    else
                    {
                        if (propertyId == 65537)
                        {
                            ret = 2;
                        }
                    }

                    break;
                case Constants.EObjects.Input:
                    // Input is handled exactly like Channel.
                    ret = GetEPAParameterNumberFromRoomr((int)Constants.EObjects.Channel, propertyId);
                    break;
                case Constants.EObjects.BasicMicrophone:
                    switch (propertyId)
                    {
                        // 65700 returns 0 on purpose;
                        // GetEPABlockNumberParameterNumberFromRoomrPropertyId gives it block 5
                        // with parameter 0 as well.
                        case 65700:
                            break;
                        case 65699:
                            ret = 3;
                            break;
                        case 65701:
                            ret = 5;
                            break;
                        default:
                            // Other microphone properties fall back through Input to Channel, so 2
                            // gives 1, 65537 gives 2, and anything else gives 0.
                            ret = GetEPAParameterNumberFromRoomr((int)Constants.EObjects.Input, propertyId);
                            break;
                    }

                    break;
                case Constants.EObjects.Filter:
                    switch (propertyId)
                    {
                        case 29:
                            ret = 2;
                            break;
                        case 30:
                            ret = 3;
                            break;
                        case 31:
                            ret = 4;
                            break;
                        case 32:
                            ret = 1;
                            break;
                        case 178:
                            ret = 5;
                            break;
                        // Unlike Channel and Output, which give 0 for an unknown property, an
                        // unknown Filter property throws an Exception naming the id and the object
                        // type.
                        default:
                            string s = string.Format(
                                "Property {0} not supported in conversion for object {1}",
                                                     propertyId, 
                                                     type.ToString());
                            throw new Exception(s);
                    }

                    break;
                case Constants.EObjects.AutomaticGainControl:
                    switch (propertyId)
                    {
                        case 5:
                            ret = 5;
                            break;
                        case 6:
                            ret = 3;
                            break;
                        case 7:
                            ret = 4;
                            break;
                        case 65540:
                            ret = 1;
                            break;
                        case 65541:
                            ret = 2;
                            break;
                        default:
                            string s2 = string.Format(
                                "Property {0} not supported in conversion for object {1}",
                                                     propertyId, 
                                                     type.ToString());
                            throw new Exception(s2);
                    }

                    break;
                case Constants.EObjects.Output:
                    switch (propertyId)
                    {
                        // 65548 gives parameter 0; its block (2) comes from
                        // GetEpaBlockNumberFromRoomR.
                        case 65548:
                            break;
                        case 65537:
                            ret = 2;
                            break;
                        case 2:
                            ret = 1;
                            break;
                        // 65848 is parameter 4; GetRoomrPropertyIdFromEPA turns (7, 1, 4) back
                        // into 65848.
                        case 65848:
                            ret = 4;
                            break;
                        default:
                            // Falls back to the Channel mapping: 2 gives 1, 65537 gives 2, and
                            // anything else gives 0.
                            ret = GetEPAParameterNumberFromRoomr((int)Constants.EObjects.Channel, propertyId);
                            break;
                    }

                    break;
                // Any object type not listed above, such as Device or GlobalSystem, throws here,
                // so EP copiers must only be given owning nodes of the listed types.
                default:
                    string s1 = string.Format("Object {0} not supported in conversion", type.ToString());
                    throw new Exception(s1);
                case Constants.EObjects.Dante:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Gets the data type id of a property.
        /// </summary>
        /// <param name="propertyId">
        /// The property id.
        /// </param>
        /// <returns>
        /// The property type id.
        /// </returns>
        /// <exception cref="Exception">
        /// </exception>
        internal static byte GetPropertyTypeIdFromPropertyId(uint propertyId)
        {
            // Returns the RoomR data type id for a property id, and that type then drives
            // GetValueFromValueArray and GetValueArrayFromString. Each listed id belongs to
            // exactly one group. No group yields UInt_64 or Boolean, so this method never returns
            // those types. An id with no case throws. For example, property 2 is Float while 65537
            // is UInt_8.
            byte pt = 0;
            switch (propertyId)
            {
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
                case 65761:
                case 65763:
                case 65764:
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
                    pt = (byte)Constants.EDataType.UTF8_String; // 0
                    break;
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
                case 65623:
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
                case 65660:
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
                    // Most control properties fall in this single-byte group, including 65537,
                    // 65540, 65699 to 65701 and the microphone ids 65842 and 65843.
                    pt = (byte)Constants.EDataType.UInt_8; // 1
                    break;
                // Only three properties are signed 16-bit; 114 is one of them, which
                // GetRoomrPropertyIdFromEPA gives for block 3 parameter 4 of case 13.
                case 114:
                case 65744:
                case 65754:
                    pt = (byte)Constants.EDataType.Int_16; // 2
                    break;
                case 65601:
                case 65661:
                case 65682:
                    pt = (byte)Constants.EDataType.Int_32; // 3
                    break;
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
                    // The filter properties 29, 30 and 31 and AGC properties 5, 6 and 65541 are
                    // floats, while filter property 32 and AGC property 65540 are bytes.
                    pt = (byte)Constants.EDataType.Float; // 4
                    break;
                // 65683 is the one id that maps to Int_64.
                case 65683:
                    pt = (byte)Constants.EDataType.Int_64; // 5
                    break;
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
                    pt = (byte)Constants.EDataType.UInt_16; // 6
                    break;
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
                    pt = (byte)Constants.EDataType.UInt_32; // 7
                    break;
                default:
                    // The exception names the property from EPropertyId, or else from
                    // EOverriddenProperties. If neither defines the id, the name is empty.
                    var s = string.Empty;
                    if (Enum.IsDefined(typeof(Constants.EPropertyId), propertyId))
                    {
                        s = ((Constants.EPropertyId)propertyId).ToString();
                    }
                    else
                    {
                        if (Enum.IsDefined(typeof(Constants.EOverriddenProperties), propertyId))
                        {
                            s = ((Constants.EOverriddenProperties)propertyId).ToString();
                        }
                    }

                    throw new Exception(string.Format("GetPropertyTypeIdFromPropertyId: Property {0} not implemented.", s));
            }

            return pt;
        }

        /// <summary>
        /// The get room r object from epa.
        /// </summary>
        /// <param name="ept">
        /// The ept.
        /// </param>
        /// <returns>
        /// The <see cref="Constants.EObjects"/>.
        /// </returns>
        internal static Constants.EObjects GetRoomrChannelTypeFromEPA(float ept)
        {
            // ept is cast to the EPA object enum. Microphone, OutputLine, Dante and BoxDev each
            // map to a RoomR type, and anything else gives (EObjects)0, which
            // GetRoomrLocationIdFromEPA treats as having no location.
            Constants.EObjects type = 0;
            switch ((DorbeMex.Constants.EObjects)ept)
            {
                case DorbeMex.Constants.EObjects.Microphone:
                    type = Constants.EObjects.BasicMicrophone;
                    break;
                case DorbeMex.Constants.EObjects.OutputLine:
                    type = Constants.EObjects.Output;
                    break;
                case DorbeMex.Constants.EObjects.Dante:
                    type = Constants.EObjects.Dante;
                    break;
                case DorbeMex.Constants.EObjects.BoxDev:
                    type = Constants.EObjects.Device;
                    break;
            }

            return type;
        }

        /// <summary>
        /// The get roomr location id from epa.
        /// </summary>
        /// <param name="bxn">
        /// The bxn.
        /// </param>
        /// <param name="ept">
        /// The ept.
        /// </param>
        /// <param name="epn">
        /// The epn.
        /// </param>
        /// <param name="bn">
        /// The bn.
        /// </param>
        /// <param name="boxType">
        /// The box Type.
        /// </param>
        /// <returns>
        /// The <see cref="CLocationID"/>.
        /// </returns>
        internal static CLocationID GetRoomrLocationIdFromEPA(float bxn, float ept, float epn, float bn, byte boxType)
        {
            // Builds a box model of the type named by boxType, sets its DeviceID from bxn (rounded
            // by Convert), and returns the location of the object that ept, epn and bn point to.
            // An unknown boxType, or an ept or bn with no match, returns the freshly made empty
            // CLocationID. Where epn - 1 is used, an epn of 0 gives -1, and Convert.ToUInt16
            // throws OverflowException.
            var ret = new CLocationID();
            switch (boxType)
            {
                // On a GreenRiver256 box every lookup turns epn into index epn - 1, for Dante,
                // outputs and microphones alike.
                case (byte)Constants.EDevices.GreenRiver256:
                    var box = new CGreenRiver256();
                    box.Device.DeviceID = Convert.ToUInt32(bxn);
                    int index;
                    var type = GetRoomrChannelTypeFromEPA(ept);
                    switch (type)
                    {
                        case Constants.EObjects.Dante:
                            ret = box.GetDante(Convert.ToUInt16(epn - 1)).LocationID;
                            break;
                        case Constants.EObjects.Output:
                            ret = box.GetOutputGR(Convert.ToUInt16(epn - 1)).LocationID;
                            break;
                        case Constants.EObjects.BasicMicrophone:
                            // For a microphone the block picks the sub-object. For example, ept
                            // Microphone, epn 2 and bn 8 give microphone index 1, type Filter and
                            // index 1, so the result is Filter[1]'s location on that microphone.
                            type = GetRoomrSubObjectFromBlockNumber(ept, bn, out index);
                            switch (type)
                            {
                                case Constants.EObjects.AutomaticGainControl:
                                    ret = box.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).AGC.LocationID;
                                    break;
                                case Constants.EObjects.Filter:
                                    ret = box.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).Filter[index].LocationID;
                                    break;
                                default:
                                    // A block with no sub-object match leaves type at 0, which is
                                    // neither AGC, Filter nor BasicMicrophone, so ret keeps the
                                    // empty location.
                                    if (type == Constants.EObjects.BasicMicrophone)
                                    {
                                        ret = box.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).LocationID;
                                    }
                                    break;
                            }
                            break;
                        // BoxDev maps to Device, and the result is the box's own location,
                        // whatever epn and bn are.
                        case Constants.EObjects.Device:
                            ret = box.Device.LocationID;
                            break;

                    }

                    break;
                // On GreenRiver512 the Dante and output lookups pass epn unchanged, while the
                // microphone lookups still subtract 1.
                case (byte)Constants.EDevices.GreenRiver512:
                     var box2 = new CGreenRiver512();
                     box2.Device.DeviceID = Convert.ToUInt32(bxn);
                     int index2;
                    var type2 = GetRoomrChannelTypeFromEPA(ept);
                    switch (type2)
                    {
                        case Constants.EObjects.Dante:
                            ret = box2.GetDante(Convert.ToUInt16(epn)).LocationID;
                            break;
                        case Constants.EObjects.Output:
                            ret = box2.GetOutputGR(Convert.ToUInt16(epn)).LocationID;
                            break;
                        case Constants.EObjects.BasicMicrophone:
                            type2 = GetRoomrSubObjectFromBlockNumber(ept, bn, out index2);
                            switch (type2)
                            {
                                case Constants.EObjects.AutomaticGainControl:
                                    ret = box2.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).AGC.LocationID;
                                    break;
                                case Constants.EObjects.Filter:
                                    ret = box2.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).Filter[index2].LocationID;
                                    break;
                                default:
                                    if (type2 == Constants.EObjects.BasicMicrophone)
                                    {
                                        ret = box2.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).LocationID;
                                    }
                                    break;
                            }
                            break;
                        case Constants.EObjects.Device:
                            ret = box2.Device.LocationID;
                            break;
                    }
 
                    break;
                // GreenRiver64 follows the same indexing as GreenRiver512: epn unchanged for Dante
                // and outputs, epn - 1 for microphones.
                case (byte)Constants.EDevices.GreenRiver64:
                     var box3 = new CGreenRiver64();
                     box3.Device.DeviceID = Convert.ToUInt32(bxn);
                     int index3;
                    var type3 = GetRoomrChannelTypeFromEPA(ept);
                    switch (type3)
                    {
                        case Constants.EObjects.Dante:
                            ret = box3.GetDante(Convert.ToUInt16(epn)).LocationID;
                            break;
                        case Constants.EObjects.Output:
                            ret = box3.GetOutputGR(Convert.ToUInt16(epn)).LocationID;
                            break;
                        case Constants.EObjects.BasicMicrophone:
                            type3 = GetRoomrSubObjectFromBlockNumber(ept, bn, out index3);
                            switch (type3)
                            {
                                case Constants.EObjects.AutomaticGainControl:
                                    ret = box3.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).AGC.LocationID;
                                    break;
                                case Constants.EObjects.Filter:
                                    ret = box3.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).Filter[index3].LocationID;
                                    break;
                                default:
                                    if (type3 == Constants.EObjects.BasicMicrophone)
                                    {
                                        ret = box3.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).LocationID;
                                    }
                                    break;
                            }
                            break;
                        case Constants.EObjects.Device:
                            ret = box3.Device.LocationID;
                            break;
                    }

                    break;
            }

            return ret;
        }

        /// <summary>
        /// The get room r object from epa.
        /// </summary>
        /// <param name="ept">
        /// The ept.
        /// </param>
        /// <param name="bn">
        /// The bn.
        /// </param>
        /// <param name="index">
        /// The index.
        /// </param>
        /// <returns>
        /// The <see cref="Constants.EObjects"/>.
        /// </returns>
        internal static Constants.EObjects GetRoomrSubObjectFromBlockNumber(float ept, float bn, out int index)
        {
            // index is 0 on every path except filter blocks. For a microphone, blocks 2, 3, 5, 6
            // and above 10 give type 0. bn is truncated by the ushort cast, so 7.9 counts as block
            // 7.
            Constants.EObjects type = 0;
            index = 0;
            switch ((DorbeMex.Constants.EObjects)ept)
            {
                case DorbeMex.Constants.EObjects.Microphone:
                    switch ((ushort)bn)
                    {
                        case 1:
                            type = Constants.EObjects.BasicMicrophone;
                            break;
                        case 4:
                            type = Constants.EObjects.AutomaticGainControl;
                            break;
                        // Blocks 7 to 10 are filters 0 to 3, the inverse of
                        // GetBlockNumberForFilter for ept 1; that method also produces blocks 11
                        // to 14, which have no case here.
                        case 7:
                            type = Constants.EObjects.Filter;
                            index = 0;
                            break;
                        case 8:
                            type = Constants.EObjects.Filter;
                            index = 1;
                            break;
                        case 9:
                            type = Constants.EObjects.Filter;
                            index = 2;
                            break;
                        case 10:
                            type = Constants.EObjects.Filter;
                            index = 3;
                            break;
                    }

                    break;
                case DorbeMex.Constants.EObjects.OutputLine:
                    type = Constants.EObjects.Output;
                    break;
                case DorbeMex.Constants.EObjects.Dante:
                    type = Constants.EObjects.Dante;
                    break;
                case DorbeMex.Constants.EObjects.BoxDev:
                    type = Constants.EObjects.Device;
                    break;
            }

            return type;
        }

        /// <summary>
        /// The get room propertyID from epa.
        /// </summary>
        /// <param name="epn">
        /// The epn.
        /// </param>
        /// <param name="bn">
        /// The bn.
        /// </param>
        /// <param name="pn">
        /// The pn.
        /// </param>
        /// <returns>
        /// The <see cref="uint"/>.
        /// </returns>
        internal static uint GetRoomrPropertyIdFromEPA(float epn, float bn, float pn)
        {
            // Maps an EPA position back to a RoomR property id, mostly the inverse of
            // GetEPABlockNumberParameterNumberFromRoomrPropertyId and
            // GetEPAParameterNumberFromRoomr. Each float is truncated to ushort before matching,
            // and any unmatched combination returns 0. Note that 0 is also the real id returned
            // for case 13, block 2, parameter 6. For example, (1, 4, 3) gives 6, the AGC property
            // that maps to parameter 3.
            uint id = 0;
            switch ((ushort)epn)
            {
                // Case 12 never sets id, so every input with this first value returns 0.
                case 12:
                    switch ((ushort)bn)
                    {
                        case 1:
                            break;
                    }

                    break;
                case 1:
                    switch ((ushort)bn)
                    {
                        case 4:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    id = 65540;
                                    break;
                                case 2:
                                    id = 65541;
                                    break;
                                case 3:
                                    id = 6;
                                    break;
                                case 4:
                                    id = 7;
                                    break;
                                case 5:
                                    id = 5;
                                    break;
                            }

                            break;
                        // All four filter blocks share one parameter table; the filter's index is
                        // not part of the property id and comes from the location built by
                        // GetRoomrSubObjectFromBlockNumber.
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                            switch ((ushort)pn)
                            {
                                case 6:
                                    break;
                                case 5:
                                    id = 178;
                                    break;
                                case 3:
                                    id = 30;
                                    break;
                                case 4:
                                    id = 31;
                                    break;
                                case 2:
                                    id = 29;
                                    break;
                                case 1:
                                    id = 32;
                                    break;
                            }

                            break;
                        // These are the BasicMicrophone entries: parameter 1 gives 2, 2 gives
                        // 65537, 3 gives 65699 and 5 gives 65701. Parameter 4 returns 0.
                        case 1:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    id = 2;
                                    break;
                                case 2:
                                    id = 65537;
                                    break;
                                case 3:
                                    id = 65699;
                                    break;
                                case 5:
                                    id = 65701;
                                    break;
                            }

                            break;
                    }

                    break;
                // Block 1 mirrors the Output table. Block 2 returns 0, although the forward map
                // puts Output property 65548 in block 2.
                case 7:
                    switch ((ushort)bn)
                    {
                        case 2:
                            break;
                        case 1:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    id = 2;
                                    break;
                                case 2:
                                    id = 65537;
                                    break;
                                case 4:
                                    id = 65848;
                                    break;
                            }

                            break;
                    }

                    break;
                // Case 13 collects the Device, Microphone, GlobalSystem and StackSettings tables
                // by block. Each inner switch undoes one column of the forward map, for example
                // block 5 parameter 6 gives 65660.
                case 13:
                    switch ((ushort)bn)
                    {
                        case 1:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    id = 177;
                                    break;
                            }

                            break;
                        case 2:
                            switch ((ushort)pn)
                            {
                                // Block 2 parameter 1 gives 36, matching the query position of
                                // Microphone property 36.
                                case 1:
                                    id = 36;
                                    break;
                                case 6:
                                    id = 0;
                                    break;
                                case 3:
                                    id = 108;
                                    break;
                                case 4:
                                    id = 118;
                                    break;
                                case 2:
                                    id = 65664;
                                    break;
                                case 5:
                                    id = 65663;
                                    break;
                            }

                            break;
                        case 3:
                            switch ((ushort)pn)
                            {
                                // Parameters 1, 2, 3 and 7 of block 3 are recognised but return 0.
                                case 1:
                                case 2:
                                case 3:
                                case 7:
                                    break;

                                case 4:
                                    id = 114;
                                    break;
                                case 5:
                                    id = 65801;
                                    break;
                                case 6:
                                    id = 65802;
                                    break;
                            }

                            break;
                        case 4:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    id = 65667;
                                    break;
                                case 2:
                                    id = 65668;
                                    break;
                                case 3:
                                    id = 65669;
                                    break;
                                case 4:
                                    id = 65670;
                                    break;
                                case 5:
                                    id = 65671;
                                    break;
                                case 7:
                                    id = 65672;
                                    break;
                                // Parameter 8 of block 4 gives the stack setting 65840, beside the
                                // global system ids in parameters 1 to 7.
                                case 8:
                                    id = 65840;
                                    break;
                            }

                            break;
                        case 5:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    id = 109;
                                    break;
                                case 6:
                                    id = 65660;
                                    break;
                                case 5:
                                    id = 110;
                                    break;
                            }

                            break;
                        case 6:
                            switch ((ushort)pn)
                            {
                                case 6:
                                    id = 65579;
                                    break;
                                case 1:
                                    id = 65842;
                                    break;
                                case 5:
                                    id = 65578;
                                    break;
                                case 7:
                                    id = 65577;
                                    break;
                                case 4:
                                    id = 65580;
                                    break;
                                // Block 6 parameter 2 also gives 36, matching the set position of
                                // Microphone property 36, so both positions map to the same
                                // property.
                                case 2:
                                    id = 36;
                                    break;
                                case 3:
                                    id = 65581;
                                    break;
                            }

                            break;
                        // Block 7 has a single entry: parameter 1 is Device property 168.
                        case 7:
                            if ((ushort)pn == 1)
                            {
                                id = 168;
                            }

                            break;
                    }

                    break;
            }

            return id;
        }

        /// <summary>
        /// The get value array from string.
        /// </summary>
        /// <param name="val">
        /// The val.
        /// </param>
        /// <param name="propertyTypeId">
        /// The property type id.
        /// </param>
        /// <returns>
        /// The <see cref="byte[]"/>.
        /// </returns>
        internal static byte[] GetValueArrayFromString(string val, byte propertyTypeId)
        {
            // Turns text into the RoomR byte form of the given data type, the reverse of
            // GetValueFromValueArray. Every "0x" is removed and the rest is parsed as decimal in
            // the current culture, so "0x10" becomes ten, not sixteen. Text that does not parse
            // throws FormatException, and out-of-range text throws OverflowException. A type with
            // no case returns an empty array. A null val throws at Replace.
            var ret = new byte[0];
            // Replace is case-sensitive, so "0X10" keeps its prefix, and every numeric conversion
            // then throws FormatException.
            val = val.Replace("0x", string.Empty);
            switch ((Constants.EDataType)propertyTypeId)
            {
                case Constants.EDataType.UTF8_String: // 0:
                    // Trim removes NUL characters from both ends only; NULs inside the text stay
                    // and are encoded.
                    ret = System.Text.Encoding.UTF8.GetBytes(val.Trim(new[] { (char)0 }));
                    break;
                case Constants.EDataType.UInt_8: // 1: // byte
                    // The byte is widened to short before GetBytes, so a UInt_8 value takes two
                    // bytes; on a little-endian machine "200" gives {200, 0}. Text above 255
                    // throws OverflowException in ToByte.
                    ret = BitConverter.GetBytes((short)Convert.ToByte(val));
                    break;
                case Constants.EDataType.UInt_16: // 6: // ushort
                    ret = BitConverter.GetBytes(Convert.ToUInt16(val));
                    break;
                case Constants.EDataType.UInt_32: // 7: // uint
                    ret = BitConverter.GetBytes(Convert.ToUInt32(val));
                    break;
                case Constants.EDataType.UInt_64: // 8: // ulong
                    ret = BitConverter.GetBytes(Convert.ToUInt64(val));
                    break;
                case Constants.EDataType.Int_16: // 2: // short
                    ret = BitConverter.GetBytes(Convert.ToInt16(val));
                    break;
                case Constants.EDataType.Int_32: // 3: // int
                    ret = BitConverter.GetBytes(Convert.ToInt32(val));
                    break;
                case Constants.EDataType.Int_64: // 5: // long
                    ret = BitConverter.GetBytes(Convert.ToInt64(val));
                    break;
                case Constants.EDataType.Float: // 4: // float
                    ret = BitConverter.GetBytes(Convert.ToSingle(val));
                    break;
                case Constants.EDataType.Boolean: // 10: // bool
                    ret = BitConverter.GetBytes(Convert.ToBoolean(val));
                    break;
            }

            return ret;
        }
        #endregion


        /// <summary>
        /// Without keepFloat the value is rounded by Convert.ToInt64, which rounds halves to even,
        /// so 2.5 gives "2" and 3.5 gives "4". Both branches format with the current culture.
        /// </summary>
        internal static string ConvertToString(float p, bool keepFloat = false)
        {
            return (keepFloat) ? Convert.ToString(p) : Convert.ToString(Convert.ToInt64(p));
        }

        internal static string GetIPAddressString(uint address)
        {
            // IPAddress takes the uint as a long whose low byte is the first octet on a
            // little-endian machine, so 0x0100007F prints as 127.0.0.1.
            return (new System.Net.IPAddress(address)).ToString();
        }

        internal static uint GetBaudRateFromRoomR(byte baudrate)
        {
            // The byte is the EBaudRate position: 0 is 9600 and so on up to 4, which is 115200.
            // Any other byte returns 0, and the position of default in the switch has no effect.
            switch ((EBaudRate)baudrate)
            {
                case EBaudRate.Baud_115200: return 115200;
                case EBaudRate.Baud_19200: return 19200;
                case EBaudRate.Baud_38400: return 38400;
                case EBaudRate.Baud_57600: return 57600;
                default: return 0;
                case EBaudRate.Baud_9600: return 9600;
            }
        }

        internal static ushort ConvertPhysicalComponentTypeToEObject(ushort componentType)
        {
            // 0xffff marks a component type with no EObject, including LocationHA. DeviceMic and
            // DeviceUnknown both give BasicMicrophone, and both Dante directions give Dante.
            ushort returnVal = 0xffff;
            switch ((Common.Utahsystem.PhysicalComponentType)componentType)
            {
                case Common.Utahsystem.PhysicalComponentType.DeviceMic:
                    returnVal = (ushort)Constants.EObjects.BasicMicrophone;
                    break;
                case Common.Utahsystem.PhysicalComponentType.DeviceHA:
                    returnVal = (ushort)Constants.EObjects.Microphone;
                    break;
                case Common.Utahsystem.PhysicalComponentType.DeviceDante_rx: // same as dante_tx
                case Common.Utahsystem.PhysicalComponentType.DeviceDante_tx:
                    returnVal = (ushort)Constants.EObjects.Dante;
                    break;
                case Common.Utahsystem.PhysicalComponentType.DeviceEPove:
                    returnVal = (ushort)Constants.EObjects.Input;
                    break;
                case Common.Utahsystem.PhysicalComponentType.DeviceUnknown:
                    returnVal = (ushort)Constants.EObjects.BasicMicrophone;
                    break;
                case Common.Utahsystem.PhysicalComponentType.DeviceComponent:
                    returnVal = (ushort)Constants.EObjects.OutputGR;
                    break;
                case Common.Utahsystem.PhysicalComponentType.LocationSvMsg:
                    returnVal = (ushort)Constants.EObjects.Output;
                    break;
            }
            return returnVal;
        }

        internal static Constants.EObjects ConvertRoutableTypeToEObject(ushort routeType)
        {
            // (EObjects)0xffff marks an unmapped routable type; None keeps this value.
            Constants.EObjects returnVal = ((Constants.EObjects)0xffff);
            switch ((Common.Utahsystem.RoutableType)routeType)
            {
                case Common.Utahsystem.RoutableType.MicChannel:
                    returnVal = Constants.EObjects.BasicMicrophone;
                    break;
                case Common.Utahsystem.RoutableType.MicChannelHA:
                    returnVal = Constants.EObjects.Microphone;
                    break;
                case Common.Utahsystem.RoutableType.DANTERx:
                case Common.Utahsystem.RoutableType.DANTETx:
                    returnVal = Constants.EObjects.Dante;
                    break;
                case Common.Utahsystem.RoutableType.FAXIOOutput:
                    returnVal = Constants.EObjects.AECRef;
                    break;
                case Common.Utahsystem.RoutableType.RoomCommand:
                    returnVal = Constants.EObjects.Input;
                    break;
                // Both MicChannel and OutputLine give BasicMicrophone; going back,
                // ConvertEObjectToRoutableType turns BasicMicrophone into MicChannel.
                case Common.Utahsystem.RoutableType.OutputLine:
                    returnVal = Constants.EObjects.BasicMicrophone;
                    break;
                case Common.Utahsystem.RoutableType.ServerMessage:
                    returnVal = Constants.EObjects.OutputGR;
                    break;
                case Common.Utahsystem.RoutableType.OutputLineHA:
                    returnVal = Constants.EObjects.Output;
                    break;
                case Common.Utahsystem.RoutableType.EPOVEChannel:
                    returnVal = Constants.EObjects.SoundMask;
                    break;
                case Common.Utahsystem.RoutableType.VTable:
                    returnVal = Constants.EObjects.VTable;
                    break;
                case Common.Utahsystem.RoutableType.VTableHA:
                    returnVal = Constants.EObjects.VTableDevice;
                    break;
                case Common.Utahsystem.RoutableType.None:
                    break;
            }
            return returnVal;
        }

        internal static ushort ConvertRoutableTypeToPhysicalComponentType(ushort routeType)
        {
            // 0xffff is returned for None and any unlisted type. GetRoomrLogicalChannelFromEPA
            // then matches no component.
            ushort returnVal = 0xffff;
            switch ((Common.Utahsystem.RoutableType)routeType)
            {
                case Common.Utahsystem.RoutableType.MicChannel:
                    returnVal = (ushort)Common.Utahsystem.PhysicalComponentType.DeviceMic;
                    break;
                case Common.Utahsystem.RoutableType.MicChannelHA:
                    returnVal = (ushort)Common.Utahsystem.PhysicalComponentType.DeviceHA;
                    break;
                case Common.Utahsystem.RoutableType.DANTERx:
                    returnVal = (ushort)Common.Utahsystem.PhysicalComponentType.DeviceDante_rx;
                    break;
                case Common.Utahsystem.RoutableType.DANTETx:
                    returnVal = (ushort)Common.Utahsystem.PhysicalComponentType.DeviceDante_tx;
                    break;
                case Common.Utahsystem.RoutableType.RoomCommand:
                    returnVal = (ushort)Common.Utahsystem.PhysicalComponentType.DeviceEPove;
                    break;
                case Common.Utahsystem.RoutableType.OutputLine:
                    returnVal = (ushort)Common.Utahsystem.PhysicalComponentType.DeviceUnknown;
                    break;
                case Common.Utahsystem.RoutableType.ServerMessage:
                    returnVal = (ushort)Common.Utahsystem.PhysicalComponentType.DeviceComponent;
                    break;
                case Common.Utahsystem.RoutableType.OutputLineHA:
                    returnVal = (ushort)Common.Utahsystem.PhysicalComponentType.LocationSvMsg;
                    break;
                case Common.Utahsystem.RoutableType.VTable:
                case Common.Utahsystem.RoutableType.VTableHA:
                    // VTable and VTableHA share LocationHA, and
                    // ConvertPhysicalComponentTypeToEObject has no case for LocationHA, so this
                    // route returns 0xffff there.
                    returnVal = (ushort)Common.Utahsystem.PhysicalComponentType.LocationHA;
                    break;
                case Common.Utahsystem.RoutableType.None:
                    break;
            }
            return returnVal;
        }

        internal static Constants.EObjects ConvertLogicalComponentTypeToEObject(ushort componentType)
        {
            // LogicalUnknown and any unlisted logical type both give (EObjects)0. LogicalMicgain
            // and LogicalMixgain both give BasicMicrophone.
            var returnVal = (Constants.EObjects)0;
            switch ((Common.Utahsystem.LogicalComponentType)componentType)
            {
                case Common.Utahsystem.LogicalComponentType.LogicalMicgain:
                    returnVal = Constants.EObjects.BasicMicrophone;
                    break;
                case Common.Utahsystem.LogicalComponentType.LogicalMicgainHa:
                    returnVal = Constants.EObjects.Microphone;
                    break;
                case Common.Utahsystem.LogicalComponentType.LogicalRx:
                case Common.Utahsystem.LogicalComponentType.LogicalTx:
                    returnVal = Constants.EObjects.Dante;
                    break;
                case Common.Utahsystem.LogicalComponentType.LogicalRoomcmd:
                    returnVal = Constants.EObjects.Input;
                    break;
                case Common.Utahsystem.LogicalComponentType.LogicalMixgain:
                    returnVal = Constants.EObjects.BasicMicrophone;
                    break;
                case Common.Utahsystem.LogicalComponentType.LogicalServermessage:
                    returnVal = Constants.EObjects.OutputGR;
                    break;
                case Common.Utahsystem.LogicalComponentType.LogicalLcdDisplay:
                    returnVal = Constants.EObjects.Output;
                    break;
                case Common.Utahsystem.LogicalComponentType.LogicalVtable:
                    returnVal = Constants.EObjects.VTable;
                    break;
                case Common.Utahsystem.LogicalComponentType.LogicalMixgainHa:
                    returnVal = Constants.EObjects.VTableDevice;
                    break;
                case Common.Utahsystem.LogicalComponentType.LogicalUnknown:
                    break;
            }
            return returnVal;
        }

        internal static ushort ConvertRoutableTypeToLogicalComponentType(ushort componentType)
        {
            // Unlisted routable types give 0, while None gives LogicalUnknown explicitly.
            ushort returnVal = 0;
            switch ((Common.Utahsystem.RoutableType)componentType)
            {
                case Common.Utahsystem.RoutableType.MicChannel:
                    returnVal = (ushort)Common.Utahsystem.LogicalComponentType.LogicalMicgain;
                    break;
                case Common.Utahsystem.RoutableType.MicChannelHA:
                    returnVal = (ushort)Common.Utahsystem.LogicalComponentType.LogicalMicgainHa;
                    break;
                case Common.Utahsystem.RoutableType.DANTERx:
                    returnVal = (ushort)Common.Utahsystem.LogicalComponentType.LogicalRx;
                    break;
                case Common.Utahsystem.RoutableType.DANTETx:
                    returnVal = (ushort)Common.Utahsystem.LogicalComponentType.LogicalTx;
                    break;
                case Common.Utahsystem.RoutableType.RoomCommand:
                    returnVal = (ushort)Common.Utahsystem.LogicalComponentType.LogicalRoomcmd;
                    break;
                case Common.Utahsystem.RoutableType.OutputLine:
                    returnVal = (ushort)Common.Utahsystem.LogicalComponentType.LogicalMixgain;
                    break;
                case Common.Utahsystem.RoutableType.None:
                    returnVal = (ushort)Common.Utahsystem.LogicalComponentType.LogicalUnknown;
                    break;
                case Common.Utahsystem.RoutableType.ServerMessage:
                    returnVal = (ushort)Common.Utahsystem.LogicalComponentType.LogicalServermessage;
                    break;
                case Common.Utahsystem.RoutableType.OutputLineHA:
                    returnVal = (ushort)Common.Utahsystem.LogicalComponentType.LogicalLcdDisplay;
                    break;
                case Common.Utahsystem.RoutableType.VTable:
                    returnVal = (ushort)Common.Utahsystem.LogicalComponentType.LogicalVtable;
                    break;
                case Common.Utahsystem.RoutableType.VTableHA:
                    returnVal = (ushort)Common.Utahsystem.LogicalComponentType.LogicalMixgainHa;
                    break;
            }
            return returnVal;
        }
        

        /// <summary>
        /// EPA message lengths count one more than the text when there is text, so "abc" gives 4
        /// and an empty message gives 0. Callers pass MSG.Length, so a copier handed a null message
        /// throws NullReferenceException before this runs.
        /// </summary>
        internal static float AdjustMSGL(float length)
        {
            var ret = length;
            if (ret > 0)
            {
                ret += 1;
            }

            return ret;
        }

        #region Define Conversion functions
        internal static void CopyRoomRToEPA(CCrosspoint robj, ref CMTX eobj)
        {
            // Channel ids are copied as given, so for the matrix command they must already be
            // physical ids, and the routable types must already hold EObjects values.
            // GetPhysicalIds does both. An unknown crosspoint type throws from
            // ConvertCrosspointTypeToEPACrosspointType. The message is empty, so MTX_MSGL is 0
            // until a caller sets a group name.
            eobj.MTX_EPTI = GetEPAEndPointTypeFromRoomr(robj.InputRoutableType);
            eobj.MTX_EPNI = robj.InputChannelID;
            eobj.MTX_EPTO = GetEPAEndPointTypeFromRoomr(robj.OutputRoutableType);
            eobj.MTX_EPNO = robj.OutputChannelID;
            eobj.MTX_CPAT = ConvertCrosspointTypeToEPACrosspointType(robj.CrosspointType);
            eobj.MTX_CPAV = Convert.ToSingle(robj.Attenuation);
            eobj.MTX_MSG = "";
            eobj.MTX_MSGL = AdjustMSGL(eobj.MTX_MSG.Length);
        }

        internal static void GetPhysicalIds(CPhysicalRoom room, ref CCrosspoint cp)
        {
            // Rewrites a crosspoint in place: each routable type becomes its EObjects value, and
            // each logical channel id becomes the physical channel number. An unmapped routable
            // type becomes 0xffff and is still looked up as a non-Dante channel.
            var inType = ConvertRoutableTypeToEObject(cp.InputRoutableType);
            var outType = ConvertRoutableTypeToEObject(cp.OutputRoutableType);
            uint inGraph = 0;
            uint outGraph = 0;
            var found = false;
            // AECRef and SoundMask endpoints are not looked up, so their channel becomes 0.
            // An ID that is not found also becomes 0.
            if (inType != Constants.EObjects.AECRef && inType != Constants.EObjects.SoundMask)
            {
                GetPhysicalIdFromLogicalId(room, cp.InputChannelID, ref inGraph, inType, ref found);
            }
            // found must be cleared because GetPhysicalIdFromLogicalId stops after its first
            // logical component whenever found is already true, which would cut the output search
            // short.
            found = false;
            if (outType != Constants.EObjects.AECRef && outType != Constants.EObjects.SoundMask)
            {
                GetPhysicalIdFromLogicalId(room, cp.OutputChannelID, ref outGraph, outType, ref found);
            }

            cp.InputChannelID = inGraph;
            // From here on the routable-type fields hold EObjects values, which is what
            // GetEPAEndPointTypeFromRoomr in CopyRoomRToEPA expects.
            cp.InputRoutableType = (ushort)inType;
            cp.OutputChannelID = outGraph;
            cp.OutputRoutableType = (ushort)outType;
        }

        /// <summary>
        /// filterIndex is truncated to int and must be 0 to 7. With ept 1 the block is 7 + index,
        /// and with ept 7 it is 3 + index, so ept 1 and index 2 give block 9. Any other ept or
        /// index returns 0.
        /// </summary>
        internal static float GetBlockNumberForFilter(float ept, float filterIndex)
        {
            float bn = 0;
            switch ((int)filterIndex)
            {
                case 0:
                    if (ept == 1f)
                    {
                        bn = 7f;
                    }
                    else if (ept == 7f)
                    {
                        bn = 3f;
                    }
                    break;
                case 1:
                    if (ept == 1f)
                    {
                        bn = 8f;
                    }
                    else if (ept == 7f)
                    {
                        bn = 4f;
                    }
                    break;
                case 2:
                    if (ept == 1f)
                    {
                        bn = 9f;
                    }
                    else if (ept == 7f)
                    {
                        bn = 5f;
                    }
                    break;
                case 3:
                    if (ept == 1f)
                    {
                        bn = 10;
                    }
                    else if (ept == 7f)
                    {
                        bn = 6f;
                    }
                    break;
                case 4:
                    if (ept == 1f)
                    {
                        bn = 11f;
                    }
                    else if (ept == 7f)
                    {
                        bn = 7f;
                    }
                    break;
                case 5:
                    if (ept == 1f)
                    {
                        bn = 12f;
                    }
                    else if (ept == 7f)
                    {
                        bn = 8f;
                    }
                    break;
                case 6:
                    if (ept == 1f)
                    {
                        bn = 13f;
                    }
                    else if (ept == 7f)
                    {
                        bn = 9f;
                    }
                    break;
                case 7:
                    if (ept == 1f)
                    {
                        bn = 14f;
                    }
                    else if (ept == 7f)
                    {
                        bn = 10f;
                    }
                    break;
            }

            return bn;
        }

        internal static void GetPhysicalIdFromLogicalId(
            CPhysicalRoom room, uint logicalId, ref uint physicalId, Constants.EObjects iTypeId, ref bool found)
        {
            // Finds the logical component with the given id, then its physical component, and
            // writes the EPA channel number. For Dante the number is DanteIndex + 64 × (connector
            // − 1); for anything else it is DeviceConnectorIndex + 1. When nothing matches,
            // physicalId and found keep the values passed in.
            foreach (var cLogicalComponent in room.LogicalComponents)
            {
                if (cLogicalComponent.ID == logicalId)
                {
                    foreach (var cPhysicalComponent in room.PhysicalComponents)
                    {
                        if (cPhysicalComponent.ID == cLogicalComponent.PhysicalComponentID)
                        {
                            // Dante numbers are not shifted by one, so DanteIndex 10 on connector
                            // 3 gives 138, while a device connector index of 2 gives 3.
                            if (iTypeId == Constants.EObjects.Dante)
                            {
                                physicalId = (uint)(cPhysicalComponent.DanteIndex
                                                    + (64 * (cPhysicalComponent.DanteConnectorNumber - 1)));
                            }
                            else
                            {
                                physicalId = (uint)(cPhysicalComponent.DeviceConnectorIndex + 1);
                            }

                            found = true;
                            break;
                        }
                    }
                }

                // The inner break only leaves the physical loop; this check ends the logical loop
                // at the first match.
                if (found)
                {
                    break;
                }
            }
        }

        #region Command Conversions

        internal static void CopyRoomRCmdToEPACmd(CClearMatrix robj, ref CCLRMATRIXCmd eobj)
        {
            // The clear-matrix command carries nothing but an empty message, so MSGL is 0.
            eobj.CLRMATRIX.CLRMATRIX_MSG = "";
            eobj.CLRMATRIX.CLRMATRIX_MSGL = AdjustMSGL(eobj.CLRMATRIX.CLRMATRIX_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CConnect robj, ref CAUTHENTICATIONCmd eobj)
        {
            // The message is the user name and password joined by one space, so a 4-character name
            // and a 6-character password give an 11-character message with MSGL 12.
            eobj.AUTHENTICATION.AUTHENTICATION_MSG = robj.Connection.UsrName + " " + robj.Connection.Password;
            eobj.AUTHENTICATION.AUTHENTICATION_MSGL = AdjustMSGL(eobj.AUTHENTICATION.AUTHENTICATION_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CDanteGlobalPortCmd robj, ref CGPCmd eobj)
        {
            eobj.GP.GP_EN = robj.ID;
            eobj.GP.GP_MSG = robj.Message;
            eobj.GP.GP_MSGL = AdjustMSGL(eobj.GP.GP_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CDeleteFiles robj, ref CDELFILECmd eobj)
        {
            eobj.DELFILE.DELFILE_BXN = robj.ID;
            // GetFileTypeFromCommandType returns the byte unchanged as a float, so the command
            // type is used directly as the EPA file type.
            eobj.DELFILE.DELFILE_FT = GetFileTypeFromCommandType(robj.CommandType);
            eobj.DELFILE.DELFILE_MSG = robj.FileName;
            eobj.DELFILE.DELFILE_MSGL = AdjustMSGL(eobj.DELFILE.DELFILE_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CDiscovery robj, ref CDISCOVERYCmd eobj)
        {
            // Only the authentication port is carried; the message is empty, so MSGL is 0.
            eobj.DISCOVERY.DISCOVERY_PA = robj.VTable.AuthenticationPort;
            eobj.DISCOVERY.DISCOVERY_MSG = "";
            eobj.DISCOVERY.DISCOVERY_MSGL = AdjustMSGL(eobj.DISCOVERY.DISCOVERY_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(byte did, CFirmwareUpdate robj, ref CDNLOADCmd eobj)
        {
            eobj.DNLOAD.DNLOAD_BXN = did;
            // FirmwareBundle is the seventh member counting from Application = 1, so the file type
            // sent is 7.
            eobj.DNLOAD.DNLOAD_FT = (float)EUploadDownloadFileTypes.FirmwareBundle;
            eobj.DNLOAD.DNLOAD_MSG = robj.Name;
            eobj.DNLOAD.DNLOAD_MSGL = AdjustMSGL(eobj.DNLOAD.DNLOAD_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(byte did, CFirmwareUpgradeStatus robj, ref CLOADSTATCmd eobj)
        {
            eobj.LOADSTAT.LOADSTAT_BXN = did;
            // The status query always names file type Application (1), whatever robj holds.
            eobj.LOADSTAT.LOADSTAT_FT = (float)EUploadDownloadFileTypes.Application;
            eobj.LOADSTAT.LOADSTAT_MSG = "";
            eobj.LOADSTAT.LOADSTAT_MSGL = AdjustMSGL(eobj.LOADSTAT.LOADSTAT_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CGetLiveValues robj, ref CUPLOADCmd eobj)
        {
            eobj.UPLOAD.UPLOAD_BXN = robj.ID;
            // Live values are uploaded as file type 4, with the box number taken from robj.ID
            // rather than a did argument.
            eobj.UPLOAD.UPLOAD_FT = (float)EUploadDownloadFileTypes.Live;
            eobj.UPLOAD.UPLOAD_MSG = robj.Name;
            eobj.UPLOAD.UPLOAD_MSGL = AdjustMSGL(eobj.UPLOAD.UPLOAD_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(byte did, CGetLog robj, ref CUPLOADCmd eobj)
        {
            eobj.UPLOAD.UPLOAD_BXN = did;
            // Syslog is file type 3; the log name becomes the message.
            eobj.UPLOAD.UPLOAD_FT = (float)EUploadDownloadFileTypes.Syslog;
            eobj.UPLOAD.UPLOAD_MSG = robj.Name;
            eobj.UPLOAD.UPLOAD_MSGL = AdjustMSGL(eobj.UPLOAD.UPLOAD_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(byte did, CGetSystemFileCmd robj, ref CUPLOADCmd eobj)
        {
            eobj.UPLOAD.UPLOAD_BXN = did;
            // System files go as Software (6), the same type the download overload at 2421 uses.
            eobj.UPLOAD.UPLOAD_FT = (float)EUploadDownloadFileTypes.Software;
            eobj.UPLOAD.UPLOAD_MSG = robj.BinaryFilename;
            eobj.UPLOAD.UPLOAD_MSGL = AdjustMSGL(eobj.UPLOAD.UPLOAD_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CGetValue robj, ref CBOXCmd eobj)
        {
            // The box number comes from the first node of the location chain, and block and
            // parameter come from the last node with query set to true. A Microphone property 36
            // therefore reads block 2 parameter 1. The value bytes are rendered as text for the
            // message.
            eobj.BOX.BOX_BXN = robj.LocationID.IDNode[0].ObjectID;
            float pn;
            eobj.BOX.BOX_BN = GetEPABlockNumberParameterNumberFromRoomrPropertyId(
                robj.LocationID.IDNode[robj.LocationID.Count - 1], robj.PropertyID, out pn, true);
            eobj.BOX.BOX_PN = pn;
            eobj.BOX.BOX_MSG = GetValueFromValueArray(robj.ValueArray, robj.PropertyTypeID);
            eobj.BOX.BOX_MSGL = AdjustMSGL(eobj.BOX.BOX_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(byte did, CGpioOutputPinUpdate robj, ref CGPIOCmd eobj)
        {
            eobj.GPIO.GPIO_BXN = did;
            // The connector, pin number and pin state are copied as given; no range check is made
            // here.
            eobj.GPIO.GPIO_OPC = robj.OutputConnector;
            eobj.GPIO.GPIO_OPN = robj.OutputPinNumber;
            eobj.GPIO.GPIO_OPS = robj.OutputPinState;
            eobj.GPIO.GPIO_MSG = "";
            eobj.GPIO.GPIO_MSGL = AdjustMSGL(eobj.GPIO.GPIO_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CHeartBeat robj, ref CHEARTBEATCmd eobj)
        {
            eobj.HEARTBEAT.HEARTBEAT_BXN = robj.ID;
            eobj.HEARTBEAT.HEARTBEAT_MSG = robj.Message;
            eobj.HEARTBEAT.HEARTBEAT_MSGL = AdjustMSGL(eobj.HEARTBEAT.HEARTBEAT_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CMacroDelay robj, ref CWAITCmd eobj)
        {
            // The delay is copied as given and the message is empty, so MSGL is 0.
            eobj.WAIT.WAIT_DLY = robj.DelayTime;
            eobj.WAIT.WAIT_MSG = "";
            eobj.WAIT.WAIT_MSGL = AdjustMSGL(eobj.WAIT.WAIT_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CGetValue robj, ref CEPCmd eobj)
        {
            // ID is the node that owns the property. For a Filter or AGC the end point is the node
            // before it, the microphone that holds them, so such chains need at least two nodes.
            var ID = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            var outputIDNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (int)Constants.EObjects.Filter ||
                robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (int)Constants.EObjects.AutomaticGainControl)
            {
                outputIDNode = robj.LocationID.IDNode[robj.LocationID.Count - 2]; // we're dealing with a filter or an AGC property
            }

            eobj.EP.EP_EPT = GetEPAEndPointTypeFromRoomr(outputIDNode.Type);
            // RoomR object ids start at 0 and EPA end point numbers at 1, so object 0 becomes end
            // point 1.
            eobj.EP.EP_EPN = outputIDNode.ObjectID + 1; // EPA is 1-based
            // This must follow the EP_EPT assignment, because a Filter's block is worked out from
            // the end point type already stored in eobj.
            GetEpaBlockNumberFromRoomR(robj.PropertyID, ref eobj, ID);
            // This throws for an unsupported object type or an unknown Filter or AGC property,
            // leaving eobj partly filled.
            eobj.EP.EP_PN = GetEPAParameterNumberFromRoomr(ID.Type, robj.PropertyID);
            // An absent or empty value array leaves EP_PV as it was in eobj. Otherwise the first
            // four bytes are read as a float, and an array of 1 to 3 bytes makes ToSingle throw.
            if (robj.ValueArray != null && robj.ValueArray.Length != 0)
            {
                eobj.EP.EP_PV = BitConverter.ToSingle(robj.ValueArray, 0);
            }

            eobj.EP.EP_MSG = "";
            eobj.EP.EP_MSGL = AdjustMSGL(eobj.EP.EP_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CPhysicalRoom room, CMatrixCmd robj, ref CMTXCmd eobj)
        {
            // currCP is built from robj.Crosspoint, and GetPhysicalIds rewrites currCP's channel
            // ids and routable types.
            var currCP = new CCrosspoint(robj.Crosspoint);

            // translate known logical ids to physical ids
            GetPhysicalIds(room, ref currCP);

            // copy crosspoint to EPA byte stream
            var EpaCP = new CMTX(eobj.MTX);
            // Must run after GetPhysicalIds, which has turned the routable types into EObjects
            // values and the channels into physical numbers.
            CopyRoomRToEPA(currCP, ref EpaCP);

            // user group and group name
            if (robj.InputGroupName != string.Empty)
            {
                // A named input group replaces the input end point: type and number become 0 and
                // the group name becomes the message.
                EpaCP.MTX_EPTI = 0;
                EpaCP.MTX_EPNI = 0;
                EpaCP.MTX_MSG = robj.InputGroupName;
            }

            if (robj.OutputGroupName != string.Empty)
            {
                EpaCP.MTX_EPTO = 0;
                EpaCP.MTX_EPNO = 0;
                // When both groups are named, the message is input and output names joined by "|",
                // so "A" and "B" give "A|B" and MSGL 4.
                if (robj.InputGroupName != string.Empty)
                {
                    EpaCP.MTX_MSG += "|";
                }

                EpaCP.MTX_MSG += robj.OutputGroupName;
            }

            // MSGL is recomputed here because CopyRoomRToEPA set it for an empty message before
            // the group names were added.
            eobj.MTX = EpaCP;
            eobj.MTX.MTX_MSGL = AdjustMSGL(eobj.MTX.MTX_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CMeterCmd robj, ref CLEVELQUERYCmd eobj)
        {
            // The level fields hold one meter each, so after the loop they carry the values of
            // meter Count − 1. With Count 0 they keep what they held. EPN here is the raw
            // ObjectID, with no +1 as in the EP copiers.
            eobj.LEVELQUERY.LEVELQUERY_NLQ = robj.Count;
            for (var i = 0; i < robj.Count; i++)
            {
                var deviceIDNode = robj.Meter[i].LocationID.IDNode[0];
                var endpointIDNode = robj.Meter[i].LocationID.IDNode[robj.Meter[i].LocationID.Count - 1];
                eobj.LEVELQUERY.LEVELQUERY_BXN = deviceIDNode.ObjectID;
                eobj.LEVELQUERY.LEVELQUERY_EPT = GetEPAEndPointTypeFromRoomr(endpointIDNode.Type);
                eobj.LEVELQUERY.LEVELQUERY_EPN = endpointIDNode.ObjectID;
                eobj.LEVELQUERY.LEVELQUERY_MT = robj.Meter[i].MeterType;
                eobj.LEVELQUERY.LEVELQUERY_MV = robj.Meter[i].Gain;
            }

            eobj.LEVELQUERY.LEVELQUERY_MSG = "";
            eobj.LEVELQUERY.LEVELQUERY_MSGL = AdjustMSGL(eobj.LEVELQUERY.LEVELQUERY_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CRunCommand robj, ref CEPCFCmd eobj)
        {
            // Four overloads copy the same command name into different EPA commands; the caller
            // chooses the target by the eobj type it passes.
            eobj.EPCF.EPCF_MSG = robj.CommandName;
            eobj.EPCF.EPCF_MSGL = AdjustMSGL(eobj.EPCF.EPCF_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CRunCommand robj, ref CGPIOATUCmd eobj)
        {
            eobj.GPIOATU.GPIOATU_MSG = robj.CommandName;
            eobj.GPIOATU.GPIOATU_MSGL = AdjustMSGL(eobj.GPIOATU.GPIOATU_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CRunCommand robj, ref CMCCFCmd eobj)
        {
            eobj.MCCF.MCCF_MSG = robj.CommandName;
            eobj.MCCF.MCCF_MSGL = AdjustMSGL(eobj.MCCF.MCCF_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CRunCommand robj, ref CMTCFCmd eobj)
        {
            eobj.MTCF.MTCF_MSG = robj.CommandName;
            eobj.MTCF.MTCF_MSGL = AdjustMSGL(eobj.MTCF.MTCF_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CSetValue robj, ref CBOXCmd eobj)
        {
            // Same as the query overload, but with query false, so Microphone property 36 writes
            // block 6 parameter 2.
            eobj.BOX.BOX_BXN = robj.LocationID.IDNode[0].ObjectID;
            float pn;
            eobj.BOX.BOX_BN = GetEPABlockNumberParameterNumberFromRoomrPropertyId(
                robj.LocationID.IDNode[robj.LocationID.Count - 1], robj.PropertyID, out pn, false);
            eobj.BOX.BOX_PN = pn;
            eobj.BOX.BOX_MSG = GetValueFromValueArray(robj.ValueArray, robj.PropertyTypeID);
            eobj.BOX.BOX_MSGL = AdjustMSGL(eobj.BOX.BOX_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CSetValue robj, ref CWAITCmd eobj)
        {
            // The first four value bytes are the delay as a float; a shorter array makes ToSingle
            // throw.
            eobj.WAIT.WAIT_DLY = BitConverter.ToSingle(robj.ValueArray, 0);
            eobj.WAIT.WAIT_MSG = "";
            eobj.WAIT.WAIT_MSGL = AdjustMSGL(eobj.WAIT.WAIT_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CSetValue robj, ref CEPCmd eobj)
        {
            // Node selection matches the CGetValue overload: the property's owner, with the end
            // point moved one node back for a Filter or AGC.
            var ID = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            var outputIDNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];
            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (int)Constants.EObjects.Filter ||
                robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (int)Constants.EObjects.AutomaticGainControl)
            {
                outputIDNode = robj.LocationID.IDNode[robj.LocationID.Count - 2]; // we're dealing with a filter or an AGC property
            }

            eobj.EP.EP_EPT = GetEPAEndPointTypeFromRoomr(outputIDNode.Type);
            eobj.EP.EP_EPN = outputIDNode.ObjectID + 1; // EPA is 1-based
            GetEpaBlockNumberFromRoomR(robj.PropertyID, ref eobj, ID);
            eobj.EP.EP_PN = GetEPAParameterNumberFromRoomr(ID.Type, robj.PropertyID);
            // A one-byte value is taken as its number, so {3} gives 3. An empty array throws at
            // [0]. Longer arrays are decoded by C1Packet.BytesToObject for the property's data
            // type and then converted to float.
            if (robj.ValueArray.Length <= 1)
            {
                eobj.EP.EP_PV = robj.ValueArray[0];
            }
            else
            {
                eobj.EP.EP_PV = Convert.ToSingle(
                    C1Packet.BytesToObject((Constants.EDataType)robj.PropertyTypeID, robj.ValueArray));
            }

            // A group name clears end point type and number after the block and parameter have
            // already been worked out from the real end point, so those stay as computed.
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

        internal static void CopyRoomRCmdToEPACmd(CSystemDefault robj, ref CFACTORYDEFAULTCmd eobj)
        {
            // The box number comes from robj.ID and the message is empty, so MSGL is 0.
            eobj.FACTORYDEFAULT.FACTORYDEFAULT_BXN = robj.ID;
            eobj.FACTORYDEFAULT.FACTORYDEFAULT_MSG = "";
            eobj.FACTORYDEFAULT.FACTORYDEFAULT_MSGL = AdjustMSGL(eobj.FACTORYDEFAULT.FACTORYDEFAULT_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(byte did, CSetSystemFileCmd robj, ref CDNLOADCmd eobj)
        {
            eobj.DNLOAD.DNLOAD_BXN = did;
            // Setting a system file downloads it as Software (6), with the binary file name as the
            // message.
            eobj.DNLOAD.DNLOAD_FT = (float)EUploadDownloadFileTypes.Software;
            eobj.DNLOAD.DNLOAD_MSG = robj.BinaryFilename;
            eobj.DNLOAD.DNLOAD_MSGL = AdjustMSGL(eobj.DNLOAD.DNLOAD_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CSystemReset robj, ref CRESETCmd eobj)
        {
            eobj.RESET.RESET_BXN = robj.ID;
            eobj.RESET.RESET_MSG = "";
            eobj.RESET.RESET_MSGL = AdjustMSGL(eobj.RESET.RESET_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CSystemShutdown robj, ref CSHUTDOWNCmd eobj)
        {
            eobj.SHUTDOWN.ID = robj.ID;
            eobj.SHUTDOWN.SHUTDOWN_MSG = "";
            eobj.SHUTDOWN.SHUTDOWN_MSGL = AdjustMSGL(eobj.SHUTDOWN.SHUTDOWN_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(byte did, CTransferFile robj, ref CDNLOADCmd eobj)
        {
            eobj.DNLOAD.DNLOAD_BXN = did;
            // The file type is passed through from robj, unlike the other transfer copiers, which
            // fix it.
            eobj.DNLOAD.DNLOAD_FT = robj.FileType;
            eobj.DNLOAD.DNLOAD_MSG = robj.Name;
            eobj.DNLOAD.DNLOAD_MSGL = AdjustMSGL(eobj.DNLOAD.DNLOAD_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(byte did, CTransferFile robj, ref CUPLOADCmd eobj)
        {
            eobj.UPLOAD.UPLOAD_BXN = did;
            eobj.UPLOAD.UPLOAD_FT = robj.FileType;
            eobj.UPLOAD.UPLOAD_MSG = robj.Name;
            eobj.UPLOAD.UPLOAD_MSGL = AdjustMSGL(eobj.UPLOAD.UPLOAD_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CVersionCmd robj, ref CVERSIONCmd eobj)
        {
            // Device id, type, type number and version text are copied as given; MSGL follows the
            // version string's length.
            eobj.VERSION.VERSION_BXN = robj.DeviceID;
            eobj.VERSION.VERSION_DT = robj.DeviceType;
            eobj.VERSION.VERSION_DTN = robj.DeviceTypeNumber;
            eobj.VERSION.VERSION_MSG = robj.VersionString;
            eobj.VERSION.VERSION_MSGL = AdjustMSGL(eobj.VERSION.VERSION_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CVTableCmd robj, ref CVBOXTABLECmd eobj)
        {
            // Only the first VTable device's type is sent, so VTableDevice needs at least one
            // entry. The device id is always 0.
            eobj.VBOXTABLE.VBOXTABLE_BT = robj.VTable.VTableDevice[0].DeviceType;
            eobj.VBOXTABLE.VBOXTABLE_DID = 0;
            eobj.VBOXTABLE.VBOXTABLE_MSG = "";
            eobj.VBOXTABLE.VBOXTABLE_MSGL = AdjustMSGL(eobj.VBOXTABLE.VBOXTABLE_MSG.Length);
        }

        private static void GetEpaBlockNumberFromRoomR(uint propertyID, ref CEPCmd eobj, CIDNode originalNode)
        {
            // Sets EP_BN from the type of the node that owns the property. A Filter uses its
            // ObjectID as the filter index together with the EP_EPT already stored, so filter 1
            // under an end point type of 1 gives block 8. Any type with no case leaves EP_BN as it
            // was.
            switch ((Constants.EObjects)originalNode.Type)
            {
                case Constants.EObjects.BasicMicrophone:
                    eobj.EP.EP_BN = 1;
                    break;
                case Constants.EObjects.AutomaticGainControl:
                    eobj.EP.EP_BN = 4;
                    break;
                case Constants.EObjects.Filter:
                    eobj.EP.EP_BN = GetBlockNumberForFilter(eobj.EP.EP_EPT, originalNode.ObjectID);
                    break;
                case Constants.EObjects.Output:
                    // Property 65548 lives in block 2; every other Output property lives in
                    // block 1.
                    if (propertyID == 65548)
                    {
                        eobj.EP.EP_BN = 2;
                    }
                    else
                    {
                        eobj.EP.EP_BN = 1;
                    }

                    break;
                case Constants.EObjects.Dante:
                    eobj.EP.EP_BN = 1;
                    break;
            }
        }
        #endregion

        #endregion

        internal static uint GetRoomrLogicalChannelFromEPA(CPhysicalRoom room, 
            ushort routableType, uint epaChannelNumber)
        {
            // Inverse of GetPhysicalIdFromLogicalId. The routable type picks a physical component
            // type, the first component of that type whose EPA channel number equals
            // epaChannelNumber is chosen, and then the first logical component that points to it.
            // uint.MaxValue means no match at either step, and that includes a routable type that
            // maps to 0xffff.
            ushort valPct = 0xffff;
            valPct = ConvertRoutableTypeToPhysicalComponentType(routableType);

            uint valPcId = uint.MaxValue;

            foreach (CPhysicalComponent pc in room.PhysicalComponents)
            {
                if (pc.PhysicalComponentType == valPct)
                {
                    if (valPct == (ushort)Common.Utahsystem.PhysicalComponentType.DeviceDante_rx
                        || valPct == (ushort)Common.Utahsystem.PhysicalComponentType.DeviceDante_tx)
                    {
                        // Dante matching here steps 64 per connector. For example, index 5 on
                        // connector 2 gives 69.
                        if ((pc.DanteIndex + (64 * (pc.DanteConnectorNumber - 1))) == (int)epaChannelNumber)
                        {
                            valPcId = pc.ID;
                        }
                        else
                        {
                            // A Dante component whose number does not match is skipped without
                            // trying the device-connector test below.
                            continue; // go the next one
                        }
                        break;
                    }
                    // Non-Dante channels are 1-based, so DeviceConnectorIndex 2 matches EPA
                    // channel 3.
                    if ((pc.DeviceConnectorIndex + 1) == epaChannelNumber)
                    {
                        valPcId = pc.ID; 
                        break;
                    }
                }
                
            }
            // now the correct valPcId is found
            uint valLct = uint.MaxValue; // We want  LCId that is associated with the PCid

            // The logical search runs only after a physical match; the first logical component
            // that refers to it wins.
            if (valPcId != uint.MaxValue)
            {
                foreach (CLogicalComponent lc in room.LogicalComponents)
                {
                    if (lc.PhysicalComponentID == valPcId) // if match, then get lcid
                    {
                        valLct = lc.ID;
                        break;
                    }
                }
            }

            return valLct;
        }
        #region Assign Type Functions

        /// <summary>
        /// Converts an object type to a routable type.
        /// </summary>
        /// <param name="eObjects">
        /// The object type.
        /// </param>
        /// <param name="input">
        /// Whether the object is an input.
        /// </param>
        /// <returns>
        /// The <see cref="ushort"/>.
        /// </returns>
        internal static ushort ConvertEObjectToRoutableType(Constants.EObjects eObjects, bool input = true)
        {
            // The input flag matters only for Dante, where it picks DANTERx (true) or DANTETx
            // (false). Unlisted objects give 0. Output gives OutputLineHA, which
            // ConvertRoutableTypeToEObject turns back into Output.
            var routeType = (Common.Utahsystem.RoutableType)0;
            switch (eObjects)
            {
                case Constants.EObjects.BasicMicrophone:
                    routeType = Common.Utahsystem.RoutableType.MicChannel;
                    break;
                case Constants.EObjects.Microphone:
                    routeType = Common.Utahsystem.RoutableType.MicChannelHA;
                    break;
                case Constants.EObjects.Dante:
                    if (input)
                    {
                        routeType = Common.Utahsystem.RoutableType.DANTERx;
                    }
                    else
                    {
                        routeType = Common.Utahsystem.RoutableType.DANTETx;
                    }
                    break;
                case Constants.EObjects.AECRef:
                    routeType = Common.Utahsystem.RoutableType.FAXIOOutput;
                    break;
                case Constants.EObjects.Input:
                    routeType = Common.Utahsystem.RoutableType.RoomCommand;
                    break;
                case Constants.EObjects.OutputGR:
                    routeType = Common.Utahsystem.RoutableType.ServerMessage;
                    break;
                case Constants.EObjects.Output:
                    routeType = Common.Utahsystem.RoutableType.OutputLineHA;
                    break;
                case Constants.EObjects.SoundMask:
                    routeType = Common.Utahsystem.RoutableType.EPOVEChannel;
                    break;
                case Constants.EObjects.VTable:
                    routeType = Common.Utahsystem.RoutableType.VTable;
                    break;
                case Constants.EObjects.VTableDevice:
                    routeType = Common.Utahsystem.RoutableType.VTableHA;
                    break;
            }             

            return (ushort)routeType;
        }

        internal static ushort ConvertEObjectToPhysicalType(Constants.EObjects eObjects, bool input)
        {
            // Unlisted objects give physical type 0. VTable and VTableDevice share LocationHA.
            var pcTyp = (Common.Utahsystem.PhysicalComponentType)0;
            switch (eObjects)
            {
                case Constants.EObjects.BasicMicrophone:
                    pcTyp = Common.Utahsystem.PhysicalComponentType.DeviceMic;
                    break;
                case Constants.EObjects.Microphone:
                    pcTyp = Common.Utahsystem.PhysicalComponentType.DeviceHA;
                    break;
                // As in ConvertEObjectToRoutableType, input picks the receive side and output
                // picks the transmit side.
                case Constants.EObjects.Dante:
                    if (input)
                    {
                        pcTyp = Common.Utahsystem.PhysicalComponentType.DeviceDante_rx;
                    }
                    else
                    {
                        pcTyp = Common.Utahsystem.PhysicalComponentType.DeviceDante_tx;
                    }
                    break;
                case Constants.EObjects.Input:
                    pcTyp = Common.Utahsystem.PhysicalComponentType.DeviceEPove;
                    break;
                case Constants.EObjects.OutputGR:
                    pcTyp = Common.Utahsystem.PhysicalComponentType.DeviceComponent;
                    break;
                case Constants.EObjects.Output:
                    pcTyp = Common.Utahsystem.PhysicalComponentType.LocationSvMsg;
                    break;
                case Constants.EObjects.VTable:
                    pcTyp = Common.Utahsystem.PhysicalComponentType.LocationHA;
                    break;
                case Constants.EObjects.VTableDevice:
                    pcTyp = Common.Utahsystem.PhysicalComponentType.LocationHA;
                    break;
            }

            return (ushort)pcTyp;
        }

        internal static float ConvertCrosspointTypeToEPACrosspointType(ushort cpType)
        {
            float ret = 0;
            // Normal gives 1. None and CP_INVERTPHASE both give 0, and any other type throws
            // NotImplementedException.
            switch ((Common.Utahsystem.CrosspointType)cpType)
            {
                case Common.Utahsystem.CrosspointType.Normal:
                    ret = 1;
                    break;
                case Common.Utahsystem.CrosspointType.None:
                case Common.Utahsystem.CrosspointType.CP_INVERTPHASE:
                    break;
                default:
                    string s = string.Format(
                        "Crosspoint type {0} not implemented in translation.",
                        ((Common.Utahsystem.CrosspointType)cpType).ToString());
                    // This throws NotImplementedException rather than the plain Exception used
                    // elsewhere here, and CopyRoomRToEPA lets it pass up to the matrix copier's
                    // caller.
                    throw new NotImplementedException(s);
            }

            return ret;
        }

        private static float GetFileTypeFromCommandType(byte fileType)
        {
            // The byte is returned as a float with no mapping, so 3 becomes 3f.
            return fileType;
        }
        #endregion
    }
}
