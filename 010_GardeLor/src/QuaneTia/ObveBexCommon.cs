/*
 * Translates between the Roomr object model (location-ID node chains, property IDs, routable and
 * component types) and the numeric fields of EPA commands: endpoint type and number, block number,
 * parameter number and message text. The CopyRoomRCmdToEPACmd overloads fill the EPA command
 * passed by ref, calling the Get and Convert helpers for each number and AdjustMSGL for the
 * message length. The reverse helpers turn endpoint, block and parameter numbers back into
 * location IDs, property IDs and logical channels. Members are static and share no state; within a
 * copy the endpoint type is set before block helpers read it, and the length comes last.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using IxteLix;
using GardeLor;
using static Common.Utahsystem;
using Constants = IxteLix.Constants;

namespace QuaneTia
{
    /// <summary>
    /// Has no fields: every mapping lives in a switch, and several come in pairs that must agree,
    /// such as GetEPAParameterNumberFromRoomr with GetRoomrPropertyIdFromEPA and
    /// GetBlockNumberForFilter with GetRoomrSubObjectFromBlockNumber, so a new object type or
    /// property usually needs a case in both directions before it round-trips.
    /// </summary>
    public class ObveBexCommon
    {
        /// <summary>
        /// Filter type codes sent as the first number of a filter message. Being a byte enum
        /// numbered from None = 0, PEQ is 6, CDHorn 7 and Notch 11; the horn, PEQ and notch copy
        /// methods cast these to Byte so that the message carries the number rather than the enum
        /// name that String.Format would otherwise print.
        /// </summary>
        internal enum EFilterTypes : byte
        {
            None = 0,
            AllPass,
            LowPass,
            HighPass,
            LowShelving,
            HighShelving,
            PEQ,
            CDHorn,
            BesselCrossover,
            ButterworthCrossover,
            LinkwitzRileyCrossover,
            Notch
        }

        /// <summary>
        /// Position of a serial rate in the Roomr data, 0 for 9600 up to 4 for 115200.
        /// GetBaudRateFromRoomR casts a byte to this enum and returns the rate itself, so byte 3
        /// yields 57600; the Description text repeats that rate as a string.
        /// </summary>
        internal enum EBaudRate
        {
            [Description("9600")]
            Baud_9600= 0,

            [Description("19200")]
            Baud_19200,

            [Description("38400")]
            Baud_38400,

            [Description("57600")]
            Baud_57600,

            [Description("115200")]
            Baud_115200
        }

        /// <summary>
        /// Coarse gain steps numbered 0 to 8, with the step's figure in its Description: 0, 7, 14,
        /// 21, 28 and 35, then 41, 50 and 56. GetCoarseGainFromRoomR moves raw values 42 and 49
        /// onto 41 and 50, the two figures here that are not multiples of 7.
        /// </summary>
        internal enum ECoarseGain : byte
        {
            [Description("0")]
            Gain_0 = 0,

            [Description("7")]
            Gain_7,

            [Description("14")]
            Gain_14,

            [Description("21")]
            Gain_21,

            [Description("28")]
            Gain_28,

            [Description("35")]
            Gain_35,

            [Description("41")]
            Gain_41,

            [Description("50")]
            Gain_50,

            [Description("56")]
            Gain_56
        }

        internal enum ECommandType
        {
            Macro = 0,

            Preset
        }

        /// <summary>
        /// File-type codes written as the FT field of download, upload and load-status commands
        /// after a cast to decimal. Numbering starts at 1: Application 1, Config 2, Syslog 3, Live
        /// 4, Kernel 5, Software 6, FirmwareBundle 7, TFTP 8, VBOX 9. The transfer and delete
        /// copies pass their own byte through instead of using these names.
        /// </summary>
        public enum EUploadDownloadFileTypes
        {
            Application = 1,

            Config,

            Syslog,

            Live,

            Kernel,

            Software,

            FirmwareBundle,

            TFTP,

            VBOX
        }

        #region Utility Functions
        #region Get Functions

        /// <summary>
        /// Converts propertyID from Roomr to EBOX block number, parameter number.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="propertyID"></param>
        /// <param name="blockNumber"></param>
        /// <param name="parameterNumber"></param>
        /// <returns>Returns the EPA block number.</returns>
        internal static decimal GetEPABlockNumberParameterNumberFromRoomrPropertyId(CIDNode node, uint propertyId, out decimal parameterNumber, bool query, bool isInput)
        {
            // The return value is the block number and parameterNumber the parameter number within
            // it. Both start at 0 and change only in a matching case, so a known object with an
            // unlisted property returns block 0, or the object's block, with parameter 0 rather
            // than throwing. For example an AutomaticGainControl node with Threshold returns block
            // 3 and parameter 2.
            decimal bn = 0;
            parameterNumber = 0;
            // The switch runs on the node's own Type cast to EObjects; the box copy methods pass
            // the last location node, or its AnalogMeter parent for a metered output, so the
            // object that owns the property decides the layout.
            switch ((Constants.EObjects)node.Type)
            {
                // These object types have no box parameters: they break with block and parameter
                // both 0 instead of reaching the throwing default, so a box command for one of
                // them is built with block 0 and parameter 0.
                case Constants.EObjects.InputLevelControl:
                case Constants.EObjects.FaderInfo:
                case Constants.EObjects.Mix:
                case Constants.EObjects.MixCell:
                case Constants.EObjects.Router:
                case Constants.EObjects.Channel:
                case Constants.EObjects.RouterCell:
                case Constants.EObjects.LogicCell:
                case Constants.EObjects.AnalogMeter:
                case Constants.EObjects.TonePreset:
                case Constants.EObjects.TonePresetGenerator:
                case Constants.EObjects.TonePresetTable:
                case Constants.EObjects.MuteLogicCell:
                case Constants.EObjects.DspLogicRouter:
                case Constants.EObjects.DigitalObject:
                case Constants.EObjects.MeterInfo:
                case Constants.EObjects.DigitalGain:
                case Constants.EObjects.DigitalMeter:
                case Constants.EObjects.AudioPresence:
                case Constants.EObjects.DspSummerFader:
                    break;

                // AutomaticGainControl spreads its properties over blocks 6 and 3, so bn is set
                // inside each case and an unlisted property leaves both numbers at 0. Property 0,
                // Bypass, AGCMaxGain, AGCCeilingGain and AGCHoldTime are parameters 2, 4, 10, 5
                // and 9 of block 6; the threshold, timing and target properties are parameters 2,
                // 3, 4, 6 and 7 of block 3.
                case Constants.EObjects.AutomaticGainControl:
                    switch (propertyId)
                    {
                        case 0:
                            bn = 6;
                            parameterNumber = 2;
                            break;

                        case (uint)Constants.EProperties.Bypass:
                            bn = 6;
                            parameterNumber = 4;
                            break;

                        case (uint)Constants.EOverriddenProperties.AGCMaxGain:
                            bn = 6;
                            parameterNumber = 10;
                            break;

                        case (uint)Constants.EProperties.Threshold:
                            bn = 3;
                            parameterNumber = 2;
                            break;

                        case (uint)Constants.EProperties.AttackTime:
                            bn = 3;
                            parameterNumber = 3;
                            break;

                        case (uint)Constants.EProperties.DecayTime:
                            bn = 3;
                            parameterNumber = 4;
                            break;

                        case (uint)Constants.EProperties.TargetLevel:
                            bn = 3;
                            parameterNumber = 6;
                            break;

                        case (uint)Constants.EOverriddenProperties.AGCTargetUnity:
                            bn = 3;
                            parameterNumber = 7;
                            break;

                        case (uint)Constants.EOverriddenProperties.AGCCeilingGain:
                            bn = 6;
                            parameterNumber = 5;
                            break;

                        case (uint)Constants.EOverriddenProperties.AGCHoldTime:
                            bn = 6;
                            parameterNumber = 9;
                            break;
                    }
                    break;

                // Compressor is wholly in block 6, assigned before the inner switch, so an
                // unlisted property still returns block 6 with parameter 0. Property 0 is
                // parameter 2 and CompEnable 11; the threshold to knee properties take 3 to 10,
                // with 8 left unassigned.
                case Constants.EObjects.Compressor:
                    bn = 6;
                    switch (propertyId)
                    {
                        case 0:
                            parameterNumber = 2;
                            break;

                        case (uint)Constants.EProperties.CompEnable:
                            parameterNumber = 11;
                            break;

                        case (uint)Constants.EProperties.CompThreshold:
                            parameterNumber = 3;
                            break;

                        case (uint)Constants.EProperties.CompRatio:
                            parameterNumber = 4;
                            break;

                        case (uint)Constants.EProperties.CompAttackTime:
                            parameterNumber = 5;
                            break;

                        case (uint)Constants.EProperties.CompReleaseTime:
                            parameterNumber = 6;
                            break;

                        case (uint)Constants.EProperties.CompGain:
                            parameterNumber = 7;
                            break;

                        case (uint)Constants.EProperties.CompMute:
                            parameterNumber = 9;
                            break;

                        case (uint)Constants.EProperties.CompKneeThreshold:
                            parameterNumber = 10;
                            break;
                    }
                    break;

                // Delay sits in block 3, set before the switch; its five properties take
                // parameters 2 to 6 in the order listed, the same numbers
                // GetEPAParameterNumberFromRoomr gives them, and any other property returns block
                // 3 with parameter 0.
                case Constants.EObjects.Delay:
                    bn = 3;
                    switch (propertyId)
                    {
                        case (uint)Constants.EProperties.DelayEnable:
                            parameterNumber = 2;
                            break;

                        case (uint)Constants.EProperties.Units:
                            parameterNumber = 3;
                            break;

                        case (uint)Constants.EProperties.DelayAmount:
                            parameterNumber = 4;
                            break;

                        case (uint)Constants.EProperties.DelayGain:
                            parameterNumber = 5;
                            break;

                        case (uint)Constants.EProperties.DelayMute:
                            parameterNumber = 6;
                            break;
                    }
                    break;

                case Constants.EObjects.DigitalInternalGeneratorPreset:
                    // isInput picks block 11, otherwise 12. Parameters run 2 to 7 in the order
                    // listed and Duration jumps to 9; the explicit default keeps parameter 0 for
                    // anything else.
                    bn = isInput ? (ushort)11 : (ushort)12;
                    switch (propertyId)
                    {
                        case (uint)Constants.EProperties.Gain:
                            parameterNumber = 2;
                            break;

                        case (uint)Constants.EProperties.AutoCycle :
                            parameterNumber = 3;
                            break;

                        case (uint)Constants.EProperties.MuteAll:
                            parameterNumber = 4;
                            break;

                        case (uint)Constants.EProperties.FrequencyOverride:
                            parameterNumber = 5;
                            break;

                        case (uint)Constants.EProperties.Type:
                            parameterNumber = 6;
                            break;

                        case (uint)Constants.EProperties.Frequency:
                            parameterNumber = 7;
                            break;

                        case (uint)Constants.EProperties.Duration:
                            parameterNumber = 9;
                            break;

                        default:
                            break;
                    }
                    break;

                // The meter bridge is block 14. Table and NumberOfMeterPoints share parameter 2,
                // MeterBridgeEnable is 1, PreInfluence 4 and PostInfluence 3, so the parameter
                // order does not follow the case order; MeterType and MeterLevel are 5 and 6.
                case Constants.EObjects.MeterBridge:
                    bn = 14;
                    switch (propertyId)
                    {
                        case (uint)Constants.EProperties.Table:
                        case (uint)Constants.EOverriddenProperties.NumberOfMeterPoints:
                            parameterNumber = 2;
                            break;

                        case (uint)Constants.EProperties.PreInfluence:
                            parameterNumber = 4;
                            break;

                        case (uint)Constants.EProperties.PostInfluence:
                            parameterNumber = 3;
                            break;

                        case (uint)Constants.EOverriddenProperties.MeterBridgeEnable:
                            parameterNumber = 1;
                            break;

                        case (uint)Constants.EProperties.MeterType:
                            parameterNumber = 5;
                            break;

                        case (uint)Constants.EProperties.MeterLevel:
                            parameterNumber = 6;
                            break;
                    }
                    break;

                // Noise cancellation is block 36, the same block GetEpaBlockNumberFromRoomR gives
                // a NoiseCancellation node for EP commands; its parameter numbers 2 to 7 also
                // match the EP numbering, with ReferenceLevel as 8.
                case Constants.EObjects.NoiseCancellation:
                    bn = 36;
                    switch (propertyId)
                    {
                        case 0:
                            parameterNumber = 2;
                            break;

                        case (uint)Constants.EProperties.Bypass:
                            parameterNumber = 4;
                            break;

                        case (uint)Constants.EProperties.ReferenceLevel:
                            parameterNumber = 8;
                            break;

                        case (uint)Constants.EProperties.NoisesLevel:
                            parameterNumber = 3;
                            break;

                        case (uint)Constants.EOverriddenProperties.NoiseLevel:
                            parameterNumber = 5;
                            break;

                        case (uint)Constants.EOverriddenProperties.MaxAtten:
                            parameterNumber = 6;
                            break;

                        case (uint)Constants.EOverriddenProperties.ThresholdWidth:
                            parameterNumber = 7;
                            break;
                    }
                    break;

                case Constants.EObjects.DSPGeneratorPreset:
                    // DSPGeneratorPreset takes its block from the node's ObjectID, not from the
                    // property: IDs 0 to 9 give blocks 35 to 44, so ObjectID 4 gives 39, the same
                    // table as GetBlockNumberForGEQ. Any other ID throws before the property
                    // switch is reached, whatever the property.
                    switch (node.ObjectID)
                    {
                        case 0:
                            bn = 35;
                            break;
                        case 1:
                            bn = 36;
                            break;
                        case 2:
                            bn = 37;
                            break;
                        case 3:
                            bn = 38;
                            break;
                        case 4:
                            bn = 39;
                            break;
                        case 5:
                            bn = 40;
                            break;
                        case 6:
                            bn = 41;
                            break;
                        case 7:
                            bn = 42;
                            break;
                        case 8:
                            bn = 43;
                            break;
                        case 9:
                            bn = 44;
                            break;

                        //All other general equalizer object are not supported.
                        default:
                            throw new System.NotImplementedException(String.Format("GEQ number {0} not implemented for getting values", node.ObjectID));
                    }

                    // Inside that block, property 0 is parameter 2, Type parameter 94 and
                    // AutoCycle parameter 1; any other property keeps the block with parameter 0.
                    switch (propertyId)
                    {
                        case 0:
                            parameterNumber = 2;
                            break;

                        case (uint)Constants.EProperties.Type:
                            parameterNumber = 94;
                            break;

                        case (uint)Constants.EProperties.AutoCycle:
                            parameterNumber = 1;
                            break;
                    }
                    break;

                case Constants.EObjects.GraphicEqualizer:
                case Constants.EObjects.ParameterEqManage:
                    // Integer arithmetic: ObjectID / 2, plus 15 for an even ID or 19 for an odd
                    // one. ID 0 gives 15, ID 1 gives 19, ID 2 gives 16 and ID 3 gives 20, so even
                    // IDs fill blocks upward from 15 and odd IDs upward from 19. The sum is cast
                    // to ushort and then widened to decimal.
                    bn = (ushort)(node.ObjectID/2 +
                        ((node.ObjectID % 2) == 0 ? 15 : 19));//Note current EBOX values for this are found in a group of 4, but in pairs of 2. this function just starts 
                    //with zero, then a mod operation takes you to the correct parameeter qeq. The divide pushes stereo and mono pairs to the correct address.
                    switch (propertyId)
                    {
                        // Property 0 is the only one mapped, to parameter 1; any other property
                        // returns the computed block with parameter 0.
                        case 0:

                            parameterNumber = 1;
                            break;
                    }
                    break;

                // The dynamics processor starts at block 81, and only the numbered properties
                // decide the rest: 65799 and 65800 stay in block 81 as parameters 3 and 4, 65801
                // to 65804 move the result to block 3, and 65840 to block 4 with parameter 8.
                // 65800 and 65804 both use parameter 4, but in different blocks.
                case Constants.EObjects.DynamicsProcessor:
                    bn = 81;
                    switch (propertyId)
                    {
                        case 0:
                            parameterNumber = 2;
                            break;
                        //Managed compressor
                        case 65799:
                            parameterNumber = 3;
                            break;
                        case 65800:
                            parameterNumber = 4;
                            break;
                        // non managed compressor
                        case 65801:
                            parameterNumber = 5;
                            bn = 3;
                            break;
                        case 65802:
                            parameterNumber = 6;
                            bn = 3;
                            break;
                        case 65803:
                            parameterNumber = 7;
                            bn = 3;
                            break;
                        case 65804:
                            parameterNumber = 4;
                            bn = 3;
                            break;
                        //non managed Limiter
                        case 65840:
                            parameterNumber = 8;
                            bn = 4;
                            break;
                    }
                    break;

                // Outputs use block 90. Properties 0 and 2 both give parameter 1, ActiveEQ and
                // 66072 share parameter 3, and CompressorObjectID is 4; other properties keep
                // block 90 with parameter 0.
                case Constants.EObjects.Output:
                    bn = 90;
                    switch (propertyId)
                    {
                        case 0:
                            parameterNumber = 1;
                            break;

                        case 2:
                            parameterNumber = 1;
                            break;

                        case (uint)Constants.EProperties.ActiveEQ:
                        case 66072:
                            parameterNumber = 3;
                            break;
                        case (uint)Constants.EOverriddenProperties.CompressorObjectID:
                            parameterNumber = 4;
                            break;
                    }
                    break;

                case Constants.EObjects.GRDevice:
                    // GRDevice first maps ObjectID 0 to 9 onto blocks 35 to 44 exactly as
                    // DSPGeneratorPreset does, throwing for other IDs; the property switch below
                    // can then replace that block, as the two device cases do with block 2.
                    switch (node.ObjectID)
                    {
                        case 0:
                            bn = 35;
                            break;
                        case 1:
                            bn = 36;
                            break;
                        case 2:
                            bn = 37;
                            break;
                        case 3:
                            bn = 38;
                            break;
                        case 4:
                            bn = 39;
                            break;
                        case 5:
                            bn = 40;
                            break;
                        case 6:
                            bn = 41;
                            break;
                        case 7:
                            bn = 42;
                            break;
                        case 8:
                            bn = 43;
                            break;
                        case 9:
                            bn = 44;
                            break;

                        default:
                            throw new System.NotImplementedException(String.Format("GEQ number {0} not implemented for getting values", node.ObjectID));
                    }

                    switch (propertyId)
                    {
                        case 0:
                            parameterNumber = 2;
                            break;

                        case (uint)Constants.EProperties.EnableBypass:
                            parameterNumber = 1;
                            break;

                        // The device's type and id: block 2 of the box, as the box table and
                        // GetRoomrPropertyIdFromEPA number them.
                        case 65664:
                            bn = 2;
                            parameterNumber = 2;
                            break;

                        case 65663:
                            bn = 2;
                            parameterNumber = 5;
                            break;
                    }
                    break;

                case Constants.EObjects.DspDevice:
                    // DspDevice sets block and parameter per property. Property 0 gives 0 and 0;
                    // Volume and 65848 are parameters 1 and 4 of block 95; AmbienceLevel and
                    // AnnounceLevel are parameters 2 and 3 of block 2. An unlisted property
                    // returns 0 and 0, with no exception.
                    switch (propertyId)
                    {
                        case 0:
                            bn = 0;
                            break;

                        case (uint)Constants.EProperties.Volume:
                            parameterNumber = 1;
                            bn = 95;
                            break;
                        case 65848:
                            parameterNumber = 4;
                            bn = 95;
                            break;

                        case (uint)Constants.EProperties.AmbienceLevel:
                            parameterNumber = 2;
                            bn = 2;
                            break;
                        case (uint)Constants.EProperties.AnnounceLevel:
                            parameterNumber = 3;
                            bn = 2;
                            break;
                    }
                    break;

                // Csp_HostCip, and RedundantDevInfo and DanteCardInfo below, accept only property
                // IDs 0 and 1 and throw for any other: 0 gives the block with parameter 0, and 1
                // the same block with parameter 2. Csp_HostCip uses block 14, the other two block
                // 13.
                case Constants.EObjects.Csp_HostCip:
                    switch (propertyId)
                    {
                        case 0:
                            bn = 14;
                            break;
                        case 1:
                            parameterNumber = 2;
                            bn = 14;
                            break;
                        default:
                            throw new System.NotImplementedException(String.Format("Parameter number {0} has not been implemented for {1}.", propertyId, node.Type));
                    }
                    break;
                case Constants.EObjects.RedundantDevInfo:
                    switch (propertyId)
                    {
                        case 0:
                            bn = 13;
                            break;
                        case 1:
                            parameterNumber = 2;
                            bn = 13;
                            break;
                        default:
                            throw new System.NotImplementedException(String.Format("Parameter number {0} has not been implemented for {1}.", propertyId, node.Type));
                    }
                    break;
                case Constants.EObjects.DanteCardInfo:
                    switch (propertyId)
                    {
                        case 0:
                            bn = 13;
                            break;
                        case 1:
                            parameterNumber = 2;
                            bn = 13;
                            break;
                        default:
                            throw new System.NotImplementedException(String.Format("Parameter number {0} has not been implemented for {1}.", propertyId, node.Type));

                    }
                    break;
                // Object types absent from every case throw NotImplementedException naming the
                // type, so a box get or set for a new object type fails until a case is added
                // here.
                default:
                    throw new System.NotImplementedException(String.Format("Object {0} not implemented", ((Constants.EObjects)node.Type).ToString()));
            }

            return bn;
        }

        /// <summary>
        /// Returns the text form of the value at the start of valueArray, read as the given
        /// EDataType; a type with no case returns the empty string. The array must hold at least
        /// the type's size, for example 4 bytes for UInt_32 or 8 for Int_64, or BitConverter
        /// throws. The two box copy methods use this text as BOX_MSG.
        /// </summary>
        internal static string GetValueFromValueArray(byte[] valueArray, byte propertyTypeId)
        {
            string value = string.Empty;

            switch ((Constants.EDataType)propertyTypeId)
            {
                case Constants.EDataType.UTF8_String:
                    value = BitConverter.ToString(valueArray, 0);
                    break;

                case Constants.EDataType.UInt_8:
                    value = valueArray[0].ToString();
                    break;

                case Constants.EDataType.UInt_16:
                    value = BitConverter.ToUInt16(valueArray, 0).ToString();
                    break;

                case Constants.EDataType.UInt_32:
                    value = BitConverter.ToUInt32(valueArray, 0).ToString();
                    break;

                case Constants.EDataType.UInt_64:
                    value = BitConverter.ToUInt64(valueArray, 0).ToString();
                    break;

                case Constants.EDataType.Int_16:
                    value = BitConverter.ToInt16(valueArray, 0).ToString();
                    break;

                case Constants.EDataType.Int_32:
                    value = BitConverter.ToInt32(valueArray, 0).ToString();
                    break;

                case Constants.EDataType.Int_64:
                    value = BitConverter.ToInt64(valueArray, 0).ToString();
                    break;

                case Constants.EDataType.Float:
                    // The float goes through decimal, which keeps at most seven significant digits
                    // and prints without an exponent, so 1E-05f becomes the text 0.00001.
                    value = Convert.ToDecimal(BitConverter.ToSingle(valueArray, 0)).ToString();
                    break;

                case Constants.EDataType.Boolean:
                    // BitConverter.ToBoolean reads one byte, counts any non-zero byte as true, and
                    // the result prints as True or False.
                    value = BitConverter.ToBoolean(valueArray, 0).ToString();
                    break;
            }
            

            return value;
        }

        internal static float GetDeviceTypeFromRoomR(ushort deviceType)
        {
            // Only the GreenRiver is recognised. Every other device type returns 0.
            float rt = 0;
            switch((Constants.EDevices)deviceType)
            {
                case Constants.EDevices.GreenRiver:
                    rt = (float)1.0; 
                    break;
                default:
                    break;
            }
            return rt;
        }
   
        /// <summary>
        /// Changes the RMR value to EPA value for endpoint type.
        /// </summary>
        /// <param name="endpointType"></param>
        /// <returns></returns>
        internal static decimal GetEPAEndPointTypeFromRoomr(ushort channelType)
        {
            // The result is the endpoint type code GetRoomrChannelTypeFromEPA reads back (1 channel,
            // 2 global port, 12 Dante), else an EObjects value. Types not listed
            // return 0, which is also the value the group-command paths use for "no endpoint".
            decimal roomrEndPointType = 0;

            switch ((Constants.EObjects)channelType)
            {
                case Constants.EObjects.Output:
                case Constants.EObjects.InputLevelControl:
                case Constants.EObjects.BasicMicrophone:
                case Constants.EObjects.ChannelFader:
                case Constants.EObjects.FaderInfo:
                case Constants.EObjects.LineIn:
                case Constants.EObjects.MatrixInput:
                case Constants.EObjects.MatrixIO:
                case Constants.EObjects.MatrixMixOutput:
                case Constants.EObjects.MatrixOutput:
                case Constants.EObjects.Microphone:
                case Constants.EObjects.Mix:
                case Constants.EObjects.MixCell:
                case Constants.EObjects.Router:
                case Constants.EObjects.SignalGenerator:
                case Constants.EObjects.Channel:
                case Constants.EObjects.DigitalObject:
                case Constants.EObjects.DigitalGain:
                case Constants.EObjects.DigitalMeter:
                case Constants.EObjects.AudioPresence:
                    // Every channel-like object collapses to the channel endpoint type.
                    roomrEndPointType = Convert.ToDecimal(Constants.EObjects.Channel);
                    break;

                // ChannelGroup is sent as the numeric value of EObjects.Compressor, and
                // RedundantDevInfo and DspDevice as that of DspDevice; these three results are
                // EObjects numbers rather than the fixed codes 2, 7 and 12 used below.
                case Constants.EObjects.ChannelGroup:
                    roomrEndPointType = Convert.ToDecimal(Constants.EObjects.Compressor);
                    break;

                // GRDevice becomes 2, which GetRoomrChannelTypeFromEPA turns back into GRDevice
                // and GetRoomrSubObjectFromBlockNumber reads as the device's own blocks.
                case Constants.EObjects.GRDevice:
                    roomrEndPointType = 2;
                    break;

                // The model's output line is the output endpoint type (7) that the CSV writer
                // uses and GetRoomrChannelTypeFromEPA reads back.
                case Constants.EObjects.OutputGR:
                    roomrEndPointType = 7;
                    break;

                case Constants.EObjects.RedundantDevInfo:
                case Constants.EObjects.DspDevice:
                    roomrEndPointType = Convert.ToDecimal(Constants.EObjects.DspDevice);
                    break;

                // All three Dante object kinds share code 12, so the direction is dropped here;
                // GetRoomrChannelTypeFromEPA brings it back from its isInput argument.
                case Constants.EObjects.Dante:
                case Constants.EObjects.DanteInput:
                case Constants.EObjects.DanteOutput:
                    roomrEndPointType = 12;
                    break;

                default:
                    break;
            }

            return roomrEndPointType;
        }

        /// <summary>
        /// Changes the RMR value to EPA value for parameter number.
        /// </summary>
        /// <param name="parameterNumber"></param>
        /// <returns></returns>
        internal static decimal GetEPAParameterNumberFromRoomr(ushort objectType, uint propertyId, bool isInput, ushort parentObjectType)
        {
            // Gives the parameter number used in EP commands for a property of the given object
            // type, starting at 0. This numbering is separate from the box numbering of
            // GetEPABlockNumberParameterNumberFromRoomrPropertyId: CompRatio is 3 here but box
            // parameter 4. For an unlisted property, noise cancellation, the generator presets,
            // meter bridge and output throw, while the other types return 0. Unknown object types
            // throw.
            decimal ept = 0;

            switch ((Constants.EObjects)objectType)
            {
                case Constants.EObjects.AutomaticGainControl:
                    // The six plain AGC properties map to 1 to 6 and the four overridden ones to
                    // 65537 to 65540; these large values are returned as they are, like the small
                    // ones.
                    switch (propertyId)
                    {
                        case (uint)Constants.EProperties.Enable:
                            ept = 1;
                            break;

                        case (uint)Constants.EProperties.Bypass:
                            ept = 2;
                            break;

                        case (uint)Constants.EOverriddenProperties.AGCMaxGain:
                            ept = 65537;
                            break;

                        case (uint)Constants.EProperties.Threshold:
                            ept = 3;
                            break;

                        case (uint)Constants.EProperties.AttackTime:
                            ept = 4;
                            break;

                        case (uint)Constants.EProperties.DecayTime:
                            ept = 5;
                            break;

                        case (uint)Constants.EProperties.TargetLevel:
                            ept = 6;
                            break;

                        case (uint)Constants.EOverriddenProperties.AGCTargetUnity:
                            ept = 65540;
                            break;

                        case (uint)Constants.EOverriddenProperties.AGCCeilingGain:
                            ept = 65538;
                            break;

                        case (uint)Constants.EOverriddenProperties.AGCHoldTime:
                            ept = 65539;
                            break;
                    }
                    break;

                case Constants.EObjects.Compressor:
                    // The compressor's EP numbering uses Enable rather than CompEnable and counts
                    // 1 to 9: threshold 2, ratio 3, attack 4, release 5, gain 6, Bypass 7, mute 8
                    // and knee 9.
                    switch (propertyId)
                    {
                        case (uint)Constants.EProperties.Enable:
                            ept = 1;
                            break;

                        case (uint)Constants.EProperties.CompThreshold:
                            ept = 2;
                            break;

                        case (uint)Constants.EProperties.CompRatio:
                            ept = 3;
                            break;

                        case (uint)Constants.EProperties.CompAttackTime:
                            ept = 4;
                            break;

                        case (uint)Constants.EProperties.CompReleaseTime:
                            ept = 5;
                            break;

                        case (uint)Constants.EProperties.CompGain:
                            ept = 6;
                            break;

                        case (uint)Constants.EProperties.Bypass:
                            ept = 7;
                            break;

                        case (uint)Constants.EProperties.CompMute:
                            ept = 8;
                            break;

                        case (uint)Constants.EProperties.CompKneeThreshold:
                            ept = 9;
                            break;
                    }
                    break;

                case Constants.EObjects.Delay:
                    // Delay parameters equal its box parameters in block 3, DelayEnable 2 up to
                    // DelayMute 6, so both paths number delay properties alike; unlisted delay
                    // properties return 0.
                    switch (propertyId)
                    {
                        case (uint)Constants.EProperties.DelayEnable:
                            ept = 2;
                            break;

                        case (uint)Constants.EProperties.Units:
                            ept = 3;
                            break;

                        case (uint)Constants.EProperties.DelayAmount:
                            ept = 4;
                            break;

                        case (uint)Constants.EProperties.DelayGain:
                            ept = 5;
                            break;

                        case (uint)Constants.EProperties.DelayMute:
                            ept = 6;
                            break;
                    }
                    break;

                case Constants.EObjects.NoiseCancellation:
                    // Noise cancellation numbers match its box parameters for property 0,
                    // NoisesLevel, Bypass and the three overridden properties (2 to 7); any other
                    // property, ReferenceLevel included, throws a plain Exception.
                    switch (propertyId)
                    {
                        case 0:
                            ept = 2;
                            break;

                        case (uint)Constants.EProperties.NoisesLevel:
                            ept = 3;
                            break;

                        case (uint)Constants.EProperties.Bypass:
                            ept = 4;
                            break;

                        case (uint)Constants.EOverriddenProperties.NoiseLevel:
                            ept = 5;
                            break;

                        case (uint)Constants.EOverriddenProperties.MaxAtten:
                            ept = 6;
                            break;

                        case (uint)Constants.EOverriddenProperties.ThresholdWidth:
                            ept = 7;
                            break;

                        default:
                            throw new Exception(String.Format("Property {0} not supported in EPA conversion for noise cancellation object", propertyId));
                    }
                    break;

                // Both generator preset kinds share one table and throw for an unlisted property.
                // FrequencyOverride and Duration map to 65537 and 65540, the rest to 1 to 5.
                case Constants.EObjects.DSPGeneratorPreset:
                case Constants.EObjects.InternalGeneratorPreset:
                    switch (propertyId)
                    {
                        //Enable Manual Frequency
                        case (uint)Constants.EProperties.FrequencyOverride:
                            ept = 65537;
                            break;
                        //AutoCycle Time
                        case (uint)Constants.EProperties.Duration:
                            ept = 65540;
                            break;
                        case (uint)Constants.EProperties.AutoCycle:
                            ept = 1;
                            break;
                        //Gain
                        case (uint)Constants.EProperties.Gain:
                            ept = 2;
                            break;
                        //Frequency
                        case (uint)Constants.EProperties.Frequency:
                            ept = 3;
                            break;
                        //Type
                        case (uint)Constants.EProperties.Type:
                            ept = 4;
                            break;
                        //Name
                        case (uint)Constants.EProperties.Name:
                            ept = 5;
                            break;
                        default:
                            throw new Exception(String.Format("Property {0} not supported in conversion for {1} object", propertyId, ((Constants.EObjects)objectType).ToString()));
                    }
                    break;

                // Table and NumberOfMeterPoints share 2; MeterType and the property numbered right
                // after it both give 4; MeterBridgeEnable is 1 and MeterLevel 5; anything else
                // throws.
                case Constants.EObjects.MeterBridge:
                    switch (propertyId)
                    {
                        case (uint)Constants.EOverriddenProperties.MeterBridgeEnable:
                            ept = 1;
                            break;
                        case (uint)Constants.EProperties.Table:
                        case (uint)Constants.EOverriddenProperties.NumberOfMeterPoints:
                            ept = 2;
                            break;
                        case (uint)Constants.EProperties.MeterType:
                            ept = 4;
                            break;
                        case (uint)Constants.EProperties.MeterType + 1:
                            ept = 4;
                            break;
                        case (uint)Constants.EProperties.MeterLevel:
                            ept = 5;
                            break;
                        default:
                            throw new Exception(String.Format("Property {0} not supported in conversion for {1} object", propertyId, ((Constants.EObjects)objectType).ToString()));
                    }
                    break;

                // GraphicEqualizer here and ParameterEqManage below answer properties 0 and 2 with
                // parameter 1 and return 0 for anything else without throwing.
                case Constants.EObjects.GraphicEqualizer:
                    switch (propertyId)
                    {
                        case 0:
                            ept = 1;
                            break;

                        case 2:
                            ept = 1;
                            break;
                    }
                    break;

                case Constants.EObjects.ParameterEqManage:
                    switch (propertyId)
                    {
                        case 0:
                            ept = 1;
                            break;

                        case 2:
                            ept = 1;
                            break;
                    }
                    break;

                case Constants.EObjects.DynamicsProcessor:
                    switch (propertyId)
                    {
                        case 0:
                            ept = 2;
                            break;
                        //managed compressor
                        case 65799:
                            ept = 3;
                            break;
                        case 65800:
                            ept = 4;
                            break;
                        //non-managed compressor
                        case 65801:
                            ept = 5;
                            break;
                        case 65802:
                            ept = 6;
                            break;
                        case 65803:
                            ept = 7;
                            break;
                        case 65804:
                            ept = 4;
                            break;
                        //non-managed limiter
                        case 65840:
                            ept = 8;
                            break;
                    }
                    break;

                case Constants.EObjects.Output:
                    // Output throws for unlisted properties. Properties 0 and 2 both give 1, 65536
                    // gives 2, ActiveEQ, 65538 and 66336 all give 3, and CompressorObjectID gives
                    // 4.
                    switch (propertyId)
                    {
                        case 0:
                            ept = 1;
                            break;

                        case 2:
                            ept = 1;
                            break;

                        case 65536:
                            ept = 2;
                            break;

                        case (uint)Constants.EProperties.ActiveEQ:
                        case 65538:
                        case 66336:
                            ept = 3;
                            break;
                        case (uint)Constants.EOverriddenProperties.CompressorObjectID:
                            ept = 4;
                            break;
                        default:
                            throw new Exception(String.Format("Property {0} not supported in conversion for {1} object", propertyId, ((Constants.EObjects)objectType).ToString()));
                    }
                    break;

                // The level block (1) of the model's microphone and output line, numbered as the
                // CSV writer and GetRoomrPropertyIdFromEPA number it: gain, mute, phantom power
                // or polarity, coarse gain.
                case Constants.EObjects.BasicMicrophone:
                case Constants.EObjects.OutputGR:
                    switch (propertyId)
                    {
                        case 2:
                            ept = 1;
                            break;

                        case 65537:
                            ept = 2;
                            break;

                        // 65699 and 95 both become 3; GetRoomrPropertyIdFromEPA reads parameter 3
                        // of block 1 back as 65699 for endpoint 1 and as 95 for endpoint 7.
                        // Property 2 and 65537 round-trip the same way through parameters 1 and 2
                        // for both endpoints.
                        case 65699:
                        case 95:
                            ept = 3;
                            break;

                        // 65701 becomes 5, which GetRoomrPropertyIdFromEPA reads back as 65701 for
                        // endpoint 1; properties not listed for these two types return 0.
                        case 65701:
                            ept = 5;
                            break;
                    }
                    break;

                case Constants.EObjects.GRDevice:
                    // GRDevice maps property 0 to 2 and EnableBypass to 1, the same numbers as its
                    // box parameters; other properties return 0.
                    switch (propertyId)
                    {
                        case 0:
                            ept = 2;
                            break;

                        case (uint)Constants.EProperties.EnableBypass:
                            ept = 1;
                            break;
                    }
                    break;

                case Constants.EObjects.DspDevice:
                    // Volume, AmbienceLevel, AnnounceLevel and 65848 give 1 to 4, the same
                    // parameter numbers as their box entries; the default returns 0.
                    switch (propertyId)
                    {
                        case (uint)Constants.EProperties.Volume:
                            ept = 1;
                            break;

                        case (uint)Constants.EProperties.AmbienceLevel:
                            ept = 2;
                            break;

                        case (uint)Constants.EProperties.AnnounceLevel:
                            ept = 3;
                            break;

                        case 65848:
                            ept = 4;
                            break;
                        default:
                            break;
                    }
                    break;

                // Csp_HostCip, RedundantDevInfo and DanteCardInfo number their named properties
                // from 1 in the order listed and return 0 for any other property, without
                // throwing.
                case Constants.EObjects.Csp_HostCip:
                    switch (propertyId)
                    {
                        case (uint)Constants.EProperties.Brand:
                            ept = 1;
                            break;

                        case (uint)Constants.EProperties.SecondaryRouterIpAddress:
                            ept = 2;
                            break;

                        case (uint)Constants.EProperties.SecondaryRouterSubnetMask:
                            ept = 3;
                            break;

                        case (uint)Constants.EProperties.SecondaryRouterGateway:
                            ept = 4;
                            break;
                    }
                    break;

                case Constants.EObjects.RedundantDevInfo:
                    switch (propertyId)
                    {
                        case (uint)Constants.EProperties.State:
                            ept = 1;
                            break;

                        case (uint)Constants.EProperties.IpAddress:
                            ept = 2;
                            break;

                        case (uint)Constants.EProperties.SubnetMask:
                            ept = 3;
                            break;

                        case (uint)Constants.EProperties.RouterAddress:
                            ept = 4;
                            break;
                    }
                    break;

                case Constants.EObjects.DanteCardInfo:
                    switch (propertyId)
                    {
                        case (uint)Constants.EProperties.MacAddress:
                            ept = 1;
                            break;

                        case (uint)Constants.EProperties.SoftwareVersion:
                            ept = 2;
                            break;

                        case (uint)Constants.EProperties.HardwareVersion:
                            ept = 3;
                            break;
                    }
                    break;

                // Unknown object types throw a plain Exception naming the type.
                default:
                    throw new Exception(String.Format("Object {0} not supported in conversion", ((Constants.EObjects)objectType).ToString()));
            }

            return ept;
        }
   
        internal static byte GetPropertyTypeIdFromPropertyId(uint propertyId)
        {
            // Gives the EDataType byte for a property ID, which GetValueFromValueArray and
            // GetValueArrayFromString use to read or write the value. Cases are grouped by data
            // type; C# rejects a repeated case label at compile time, so each ID sits in exactly
            // one group. No ID maps to UInt_64, and an ID not listed throws.
            byte ret = 0;
            switch (propertyId)
            {
                // UTF8_String group, including property 0 and 65799, 65802 to 65804 and 65840, the
                // numbered dynamics processor properties of the other mappings.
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
                case 65902:
                case 65903:
                case 65904:
                case 65905:
                    ret = (byte)Constants.EDataType.UTF8_String;
                    break;

                // UInt_8 group, the largest; GetValueArrayFromString parses these with
                // Convert.ToByte, so their text must be a whole number from 0 to 255 or parsing
                // throws.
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
                case 187:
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
                case 65893:
                    ret = (byte)Constants.EDataType.UInt_8;
                    break;

                // Int_16 holds three IDs, among them 114, which GetRoomrPropertyIdFromEPA returns
                // for parameter 4 of block 3 of endpoint 2.
                case 114:
                case 65744:
                case 65754:
                    ret = (byte)Constants.EDataType.Int_16;
                    break;

                case 65601:
                case 65661:
                case 65682:
                    ret = (byte)Constants.EDataType.Int_32;
                    break;

                // Float group, including 29, 30 and 31, which GetRoomrPropertyIdFromEPA returns
                // for parameters 2 to 4 of the filter blocks; GetValueFromValueArray prints these
                // through decimal.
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
                case 65891:
                    ret = (byte)Constants.EDataType.Float; 
                    break;

                // 65683 is the only Int_64 property.
                case 65683:
                    ret = (byte)Constants.EDataType.Int_64;
                    break;

                // UInt_16 group, including 65664 from parameter 2 of device block 2 and 65888 from
                // parameter 5 of block 69.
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
                case 189:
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
                case 65888:
                    ret = (byte)Constants.EDataType.UInt_16;
                    break;

                // UInt_32 group, including 65663 from parameter 5 of device block 2.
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
                    ret = (byte)Constants.EDataType.UInt_32;
                    break;

                // Only 184 and 65887 are Boolean; 65887 is what parameter 3 of block 9 of endpoint
                // 2 reads back.
                case 184:
                case 65887:
                    ret = (byte)Constants.EDataType.Boolean;
                    break;

                default:
                    // For an unknown ID the message names it from EProperties or else
                    // EOverriddenProperties; an ID in neither leaves the name empty, so the
                    // message shows two spaces where the name would be.
                    string prop = string.Empty;
                    if (Enum.IsDefined(typeof(Constants.EProperties), (Int32)propertyId))
                    {
                        prop = ((Constants.EProperties)(Int32)propertyId).ToString();

                    }
                    else if (Enum.IsDefined(typeof(Constants.EOverriddenProperties), (Int32)propertyId))
                    {
                        prop = ((Constants.EOverriddenProperties)(Int32)propertyId).ToString();
                    }

                    throw new Exception("GetPropertyTypeIdFromPropertyId: Property " + prop + " not implemented.");
            }

            return ret;
        }

        internal static Constants.EObjects GetRoomrChannelTypeFromEPA(decimal ept, bool isInput)
        {
            // Reverses the endpoint codes of GetEPAEndPointTypeFromRoomr: 1 is Channel, 7 Output,
            // 2 GRDevice, and 12 DanteInput or DanteOutput by isInput. Any other code returns 0,
            // which GetRoomrLocationIdFromEPA treats as a bare filter address.
            Constants.EObjects ct = 0;

            // Convert.ToUInt16 rounds a fractional decimal to the nearest whole number and throws
            // OverflowException below 0 or above 65535.
            switch (Convert.ToUInt16(ept))
            {
                case 1:
                    ct = Constants.EObjects.Channel;
                    break;

                case 7:
                    ct = Constants.EObjects.Output;
                    break;

                case 12:
                    ct = isInput ? Constants.EObjects.DanteInput : Constants.EObjects.DanteOutput;
                    break;

                case 2:
                    ct = Constants.EObjects.GRDevice;
                    break;
            }

            return ct;
        }

        internal static CLocationID GetRoomrLocationIdFromEPA(decimal bxn, decimal ept, decimal epn, decimal bn, byte boxType, bool isInput, bool isFilter, decimal pn)
        {
            // Builds a location ID by constructing a CGreenRiver model, giving it device ID bxn,
            // and asking it for the object that the endpoint type, endpoint number and block name.
            // Only boxType 1 is handled; another box type, or an address no case resolves, returns
            // the empty CLocationID made here.
            CLocationID lid = new CLocationID();
            int filterIndex = 0;

            if (boxType == 1)
            {
                CGreenRiver gr = new CGreenRiver();
                // These counts set the model's size: microphone and output indexes 0 to 5 and
                // Dante indexes 0 to 255 are the ones the lookups below can reach.
                gr.BasicMicrophoneCount = 6;
                gr.OutputGRCount = 6;
                gr.DanteInputCount = 256;
                gr.DanteOutputCount = 256;

                // Convert.ToUInt32 throws OverflowException for a negative or too large bxn,
                // before any lookup is made.
                gr.GRDevice.DeviceID = Convert.ToUInt32(bxn);

                Constants.EObjects type = GetRoomrChannelTypeFromEPA(ept, isInput);
                // The endpoint code picks the channel family; Output, Channel and GRDevice then
                // ask GetRoomrSubObjectFromBlockNumber which part of it the block names, while
                // Dante channels ignore the block.
                switch (type)
                {
                    case Constants.EObjects.DanteInput:
                        //Decrement by 1 because note end point numbering is 1 based, and in Utah is 0 based.
                        lid = gr.GetDanteInput(Convert.ToUInt16(epn - 1)).LocationID;
                        break;

                    case Constants.EObjects.DanteOutput:
                        lid = gr.GetDanteOutput(Convert.ToUInt16(epn - 1)).LocationID;
                        break;

                    case Constants.EObjects.Output:
                        // For an output, block 1 and any block without a case, such as 2, fall to
                        // the output itself; blocks 3 to 6 are its filters 0 to 3, and 67, 68 and
                        // 69 its limiter, delay and compressor.
                        type = GetRoomrSubObjectFromBlockNumber(ept, bn, out filterIndex, isFilter);
                        switch (type)
                        {
                            case Constants.EObjects.Output:
                                lid = gr.GetOutputGR(Convert.ToUInt16(epn - 1)).LocationID;
                                break;

                            case Constants.EObjects.Filter:
                                lid = gr.GetOutputGR(Convert.ToUInt16(epn - 1)).Filter[filterIndex].LocationID;
                                break;

                            case Constants.EObjects.Compressor:
                                lid = gr.GetOutputGR(Convert.ToUInt16(epn - 1)).Compressor.LocationID;
                                break;

                            case Constants.EObjects.Delay:
                                lid = gr.GetOutputGR(Convert.ToUInt16(epn - 1)).Delay.LocationID;
                                break;

                            case Constants.EObjects.GraphicEqualizer:
                                lid = gr.GetOutputGR(Convert.ToUInt16(epn - 1)).GraphicEqualizer.LocationID;
                                break;

                            case Constants.EObjects.DSPGeneratorPreset:
                                // Blocks 35 to 44 arrive as DSPGeneratorPreset with filterIndex 0
                                // to 9. pn 1 names the graphic equalizer as a whole and any other
                                // pn the band at that index, so block 37 with pn 2 gives
                                // EQBand[2].
                                if (pn == 1)
                                {
                                    lid = gr.GetOutputGR(Convert.ToUInt16(epn - 1)).GraphicEqualizer.LocationID;
                                }
                                else
                                {
                                    lid = gr.GetOutputGR(Convert.ToUInt16(epn - 1)).GraphicEqualizer.EQBand[filterIndex].LocationID;
                                }
                                break;

                            case Constants.EObjects.Limiter:
                                lid = gr.GetOutputGR(Convert.ToUInt16(epn - 1)).Limiter.LocationID;
                                break;

                            default:
                                lid = gr.GetOutputGR(Convert.ToUInt16(epn - 1)).LocationID;
                                break;
                        }
                        break;

                    case Constants.EObjects.Channel:
                        // For a channel, block 4 is the AGC, blocks 7 to 10 filters 0 to 3, and
                        // block 1 or an unmatched block the microphone itself. With isFilter set,
                        // the block is instead the 1-based filter number.
                        type = GetRoomrSubObjectFromBlockNumber(ept, bn, out filterIndex, isFilter);
                        switch (type)
                        {
                            case Constants.EObjects.AutomaticGainControl:
                                lid = gr.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).AGC.LocationID;
                                break;

                            case Constants.EObjects.Filter:
                                lid = gr.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).Filter[filterIndex].LocationID;
                                break;

                            case Constants.EObjects.Limiter:
                                lid = gr.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).Limiter.LocationID;
                                break;

                            case Constants.EObjects.Gate:
                                lid = gr.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).Gate.LocationID;
                                break;

                            case Constants.EObjects.NoiseCancellation:
                                lid = gr.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).NoiseCancellation.LocationID;
                                break;

                            default:
                                lid = gr.GetBasicMicrophone(Convert.ToUInt16(epn - 1)).LocationID;
                                break;
                        }
                        break;

                    case Constants.EObjects.GRDevice:
                        // For the device, block 6 is its Ethernet values, 5 the serial port, 11
                        // and 12 Dante card info 0 and 1, and 14 the redundant unit's Ethernet
                        // values. Blocks 4 and 9, returned as AudioPresence, and unknown blocks
                        // match no case and leave lid empty.
                        type = GetRoomrSubObjectFromBlockNumber(ept, bn, out filterIndex, isFilter);
                        switch (type)
                        {
                            case Constants.EObjects.GRDevice:
                                lid = gr.GRDevice.LocationID;
                                break;

                            case Constants.EObjects.EthernetValues:
                                lid = gr.GRDevice.EthernetValuesObject.LocationID;
                                break;

                            case Constants.EObjects.SerialPort:
                                lid = gr.GRDevice.SerialPort.LocationID;
                                break;

                            case Constants.EObjects.DanteCardInfo:
                                lid = gr.GRDevice.DanteCardInfo[filterIndex].LocationID;
                                break;

                            case Constants.EObjects.Redundant:
                                lid = gr.GRDevice.RedundantDevInfo.EthernetValues.LocationID;
                                break;
                        }
                        break;

                    case 0:
                        // Code 0 means the endpoint type was none of 1, 2, 7 and 12. A filter
                        // address then uses bn as the 1-based filter number, so bn 1 is Filter[0],
                        // and epn is passed without subtracting 1. Without isFilter, lid stays
                        // empty.
                        if (isInput && isFilter)
                        {
                            lid = gr.GetBasicMicrophone(Convert.ToUInt16(epn)).Filter[Convert.ToUInt16(bn) - 1].LocationID;
                        }
                        else if (!isInput && isFilter)
                        {
                            lid = gr.GetOutputGR(Convert.ToUInt16(epn)).Filter[Convert.ToUInt16(bn) - 1].LocationID;
                        }
                        break;
                }
            }
            return lid;
        }

        internal static Constants.EObjects GetRoomrSubObjectFromBlockNumber(decimal ept, decimal bn, out int index, bool isFilter)
        {
            // Names the sub-object a block addresses inside an endpoint and reports its position
            // among siblings through index. isFilter overrides the endpoint type, so bn 3 gives
            // filter 2 whatever the endpoint. Otherwise the endpoint code (1, 7, 2 or 12) and the
            // block decide; no match returns 0 with index 0.
            Constants.EObjects type = 0;
            index = 0;
            if (isFilter)
            {
                type = Constants.EObjects.Filter;

                // Decrement by 1 since the EPA index starts at 1, but in UTAH we index starting at 0
                index = (int)bn - 1;
            }
            else
            {
                switch (Convert.ToUInt16(ept))
                {
                    case 1:
                        // Channel blocks: 1 the channel, 4 the AGC, 7 to 10 filters 0 to 3, the
                        // inverse of GetBlockNumberForFilter with forFilterCmd false for endpoint
                        // type 1.
                        switch ((ushort)bn)
                        {
                            case 4:
                                type = Constants.EObjects.AutomaticGainControl;
                                break;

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

                            case 1:
                                type = Constants.EObjects.Channel;
                                break;
                        }
                        break;

                    case 7:
                        // Output blocks: 1 the output, 3 to 6 filters 0 to 3, 35 to 44 generator
                        // presets 0 to 9 as in GetBlockNumberForGEQ, and 67, 68 and 69 limiter,
                        // delay and compressor, the blocks GetEpaBlockNumberFromRoomR assigns to
                        // those types. Block 2 is listed but leaves type 0.
                        switch ((ushort)bn)
                        {
                            case 2:
                                break;

                            case 69:
                                type = Constants.EObjects.Compressor;
                                break;

                            case 68:
                                type = Constants.EObjects.Delay;
                                break;

                            case 3:
                                type = Constants.EObjects.Filter;
                                index = 0;
                                break;

                            case 4:
                                type = Constants.EObjects.Filter;
                                index = 1;
                                break;

                            case 5:
                                type = Constants.EObjects.Filter;
                                index = 2;
                                break;

                            case 6:
                                type = Constants.EObjects.Filter;
                                index = 3;
                                break;

                            case 35:
                                type = Constants.EObjects.DSPGeneratorPreset;
                                index = 0;
                                break;

                            case 36:
                                type = Constants.EObjects.DSPGeneratorPreset;
                                index = 1;
                                break;

                            case 37:
                                type = Constants.EObjects.DSPGeneratorPreset;
                                index = 2;
                                break;

                            case 38:
                                type = Constants.EObjects.DSPGeneratorPreset;
                                index = 3;
                                break;

                            case 39:
                                type = Constants.EObjects.DSPGeneratorPreset;
                                index = 4;
                                break;

                            case 40:
                                type = Constants.EObjects.DSPGeneratorPreset;
                                index = 5;
                                break;

                            case 41:
                                type = Constants.EObjects.DSPGeneratorPreset;
                                index = 6;
                                break;

                            case 42:
                                type = Constants.EObjects.DSPGeneratorPreset;
                                index = 7;

                                break;

                            case 43:
                                type = Constants.EObjects.DSPGeneratorPreset;
                                index = 8;
                                break;

                            case 44:
                                type = Constants.EObjects.DSPGeneratorPreset;
                                index = 9;
                                break;

                            case 1:
                                type = Constants.EObjects.Output;
                                break;

                            case 67:
                                type = Constants.EObjects.Limiter;
                                break;
                        }
                        break;

                    // Code 12 gives DanteInput whatever the block, and index stays 0.
                    case 12:
                        type = Constants.EObjects.DanteInput;
                        break;

                    case 2:
                        // Device blocks: nine block numbers count as the device itself, 4 and 9
                        // are AudioPresence, 5 the serial port, 6 Ethernet values, 11 and 12 Dante
                        // card info 0 and 1, and 14 the redundant unit; any other block returns 0.
                        switch ((ushort)bn)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 7:
                            case 8:
                            case 10:
                            case 13:
                            case 15:
                            case 16:
                                // Set type to GlobalPort for these cases
                                type = Constants.EObjects.GRDevice;
                                break;

                            case 4:
                            case 9:
                                type = Constants.EObjects.AudioPresence;
                                break;

                            case 5:
                                type = Constants.EObjects.SerialPort;
                                break;

                            case 6:
                                type = Constants.EObjects.EthernetValues;
                                break;

                            case 11:
                                type = Constants.EObjects.DanteCardInfo;
                                index = 0;
                                break;

                            case 12:
                                type = Constants.EObjects.DanteCardInfo;
                                index = 1;
                                break;

                            case 14:
                                type = Constants.EObjects.Redundant;
                                break;

                            default:
                                break;
                        }
                        break;

                    default:
                        break;
                }
            }
            return type;
        }

        internal static uint GetRoomrPropertyIdFromEPA(decimal epn, decimal bn, decimal pn)
        {
            // Reverses the EP parameter numbering: from the endpoint code in epn, the block and
            // the parameter it returns the Roomr property ID. Every combination not listed throws
            // NotImplementedException, so 0 comes back only where a case sets it, such as
            // parameter 6 of block 2 of code 2.
            uint propertyId = 0;

            // Each decimal is cast straight to ushort, which drops any fraction, so 7.9 becomes 7,
            // and throws OverflowException outside 0 to 65535.
            switch ((ushort)epn)
            {
                // Code 12 has no mapped properties: every block and parameter throws.
                case 12:
                    switch ((ushort)bn)
                    {
                        case 1:
                            switch ((ushort)pn)
                            {
                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }

                        default:
                            // The block-level messages still pass pn first so that placeholders
                            // {1} and {2} pick bn and epn.
                            throw new System.NotImplementedException(String.Format("Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                    }

                case 1:
                    switch ((ushort)bn)
                    {
                        // Block 4 is the channel's AGC block in GetRoomrSubObjectFromBlockNumber;
                        // parameters 1 to 5 are its only entries, and parameters 1 and 2 give
                        // 65540 and 65541.
                        case 4:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = 65540;
                                    break;

                                case 2:
                                    propertyId = 65541;
                                    break;

                                case 3:
                                    propertyId = 6;
                                    break;

                                case 4:
                                    propertyId = 7;
                                    break;

                                case 5:
                                    propertyId = 5;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        // Blocks 7 to 10 are the four channel filters and share one table with
                        // output filter blocks 3 to 6; parameters 1 and 6 both come back as 32.
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                            switch ((ushort)pn)
                            {
                                case 5:
                                    propertyId = 178;
                                    break;

                                case 3:
                                    propertyId = 30;
                                    break;

                                case 4:
                                    propertyId = 31;
                                    break;

                                case 2:
                                    propertyId = 29;
                                    break;

                                case 1:
                                    propertyId = 32;
                                    break;

                                case 6:
                                    propertyId = 32;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        // Block 1 is the channel level block; parameters 1, 2, 3 and 5 are the
                        // inverses of GetEPAParameterNumberFromRoomr for BasicMicrophone, so
                        // property 65537 goes out as 2 and comes back from 2.
                        case 1:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = 2;
                                    break;

                                case 2:
                                    propertyId = 65537;
                                    break;

                                case 3:
                                    propertyId = 65699;
                                    break;

                                case 5:
                                    propertyId = 65701;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        default:
                            throw new System.NotImplementedException(String.Format("BlockNumber {0} not implemented in EndPoint Number {1}.", bn, epn));
                    }
                    break;

                case 7:
                    switch ((ushort)bn)
                    {
                        // Block 69, read as the compressor by GetRoomrSubObjectFromBlockNumber,
                        // maps parameters 1 to 9; parameters 8 and 9 return the same IDs, 65622
                        // and 65891, as parameters 1 and 2 of block 68.
                        case 69:
                            switch ((ushort)pn)
                            {
                                case 5:
                                    propertyId = 65888;
                                    break;

                                case 1:
                                    propertyId = 65571;
                                    break;

                                case 2:
                                    propertyId = 187;
                                    break;

                                case 3:
                                    propertyId = 65572;
                                    break;

                                case 6:
                                    propertyId = 33;
                                    break;

                                case 7:
                                    propertyId = 34;
                                    break;

                                case 4:
                                    propertyId = 65573;
                                    break;

                                case 8:
                                    propertyId = 65622;
                                    break;

                                case 9:
                                    propertyId = 65891;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        // Block 68 is the delay and maps only parameters 1 and 2.
                        case 68:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = 65622;
                                    break;

                                case 2:
                                    propertyId = 65891;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        // Blocks 35 to 44 are the ten generator presets and share one table:
                        // parameter 1 is 188 and parameter 2 is 94.
                        case 35:
                        case 36:
                        case 37:
                        case 38:
                        case 39:
                        case 40:
                        case 41:
                        case 42:
                        case 43:
                        case 44:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = 188;
                                    break;

                                case 2:
                                    propertyId = 94;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        case 3:
                        case 4:
                        case 5:
                        case 6:
                            switch ((ushort)pn)
                            {
                                case 5:
                                    propertyId = 178;
                                    break;

                                case 3:
                                    propertyId = 30;
                                    break;

                                case 4:
                                    propertyId = 31;
                                    break;

                                case 2:
                                    propertyId = 29;
                                    break;

                                case 1:
                                    propertyId = 32;
                                    break;

                                case 6:
                                    propertyId = 32;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        // Block 1 of an output: parameters 1 to 3 mirror the OutputGR mapping,
                        // with 95 for parameter 3, and parameter 4 returns 65848.
                        case 1:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = 2;
                                    break;

                                case 2:
                                    propertyId = 65537;
                                    break;

                                case 3:
                                    propertyId = 95;
                                    break;

                                case 4:
                                    propertyId = 65848;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        //Router
                        case 67:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = 65625;
                                    break;

                                case 2:
                                    propertyId = 65893;
                                    break;

                                case 3:
                                    propertyId = 65626;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        default:
                            throw new System.NotImplementedException(String.Format("Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                    }
                    break;

                case 2:
                    switch ((ushort)bn)
                    {
                        // Block 2 of the device: parameters 2 and 5 give 65664 and 65663, the
                        // inverse of the GRDevice box cases, and parameter 6 gives property 0.
                        case 2:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = 36;
                                    break;

                                case 2:
                                    propertyId = 65664;
                                    break;

                                case 3:
                                    propertyId = 108;
                                    break;

                                case 4:
                                    propertyId = 118;
                                    break;

                                case 5:
                                    propertyId = 65663;
                                    break;

                                case 6:
                                    propertyId = 0;
                                    break;

                                case 7:
                                    propertyId = 185;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        // Blocks 8, 15 and 16 are recognised, but every parameter in them throws,
                        // as an unknown block does, though with the parameter included in the
                        // message.
                        case 8:
                            switch ((ushort)pn)
                            {
                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }

                        // Parameters 5 to 7 of block 3 give 65801 to 65803, the reverse of the
                        // dynamics processor's block 3 box entries, while parameter 4 gives 114.
                        case 3:
                            switch ((ushort)pn)
                            {
                                case 4:
                                    propertyId = 114;
                                    break;

                                case 5:
                                    propertyId = 65801;
                                    break;

                                case 6:
                                    propertyId = 65802;
                                    break;

                                case 7:
                                    propertyId = 65803;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;
                        case 10:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = 65724;
                                    break;
                                case 2:
                                    propertyId = 65725;
                                    break;
                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));

                            }
                            break;
                        // Blocks 12 and 11, which GetRoomrSubObjectFromBlockNumber reads as Dante
                        // card info 1 and 0, share an identical table; parameters 5 and 6 both
                        // give 186 and parameter 8 has no entry.
                        case 12:
                            switch ((ushort)pn)
                            {
                                case 3:
                                    propertyId = 36;
                                    break;

                                case 1:
                                    propertyId = 118;
                                    break;

                                case 4:
                                    propertyId = 65869;
                                    break;

                                case 2:
                                    propertyId = 65870;
                                    break;

                                case 5:
                                case 6:
                                    propertyId = 186;
                                    break;

                                case 7:
                                    propertyId = 0;
                                    break;

                                case 9:
                                    propertyId = 189;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        case 11:
                            switch ((ushort)pn)
                            {
                                case 3:
                                    propertyId = 36;
                                    break;

                                case 1:
                                    propertyId = 118;
                                    break;

                                case 4:
                                    propertyId = 65869;
                                    break;

                                case 2:
                                    propertyId = 65870;
                                    break;

                                case 5:
                                case 6:
                                    propertyId = 186;
                                    break;

                                case 7:
                                    propertyId = 0;
                                    break;

                                case 9:
                                    propertyId = 189;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        // Block 6, the device's Ethernet values, maps parameters 1 to 7; block 14
                        // below repeats its parameters 1 to 4 for the redundant unit.
                        case 6:
                            switch ((ushort)pn)
                            {
                                case 6:
                                    propertyId = 65579;
                                    break;

                                case 1:
                                    propertyId = 65842;
                                    break;

                                case 5:
                                    propertyId = 65578;
                                    break;

                                case 7:
                                    propertyId = 65577;
                                    break;

                                case 4:
                                    propertyId = 65580;
                                    break;

                                case 2:
                                    propertyId = 36;
                                    break;

                                case 3:
                                    propertyId = 65581;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        case 1:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = 177;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                       
                        case 16:
                            switch ((ushort)pn)
                            {
                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                        // Block 4, read as AudioPresence by GetRoomrSubObjectFromBlockNumber, maps
                        // parameters 1 to 5 to 65667 to 65671 in order, 7 to 65672, 8 to 65840, 9
                        // to property 0 and 10 to 65871; parameter 6 throws.
                        case 4:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = 65667;
                                    break;

                                case 2:
                                    propertyId = 65668;
                                    break;

                                case 3:
                                    propertyId = 65669;
                                    break;

                                case 4:
                                    propertyId = 65670;
                                    break;

                                case 5:
                                    propertyId = 65671;
                                    break;

                                case 7:
                                    propertyId = 65672;
                                    break;

                                case 8:
                                    propertyId = 65840;
                                    break;

                                case 9:
                                    propertyId = 0;
                                    break;

                                case 10:
                                    propertyId = 65871;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        case 7:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = 168;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        case 14:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = 65842;
                                    break;

                                case 4:
                                    propertyId = 65580;
                                    break;

                                case 2:
                                    propertyId = 36;
                                    break;

                                case 3:
                                    propertyId = 65581;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        case 15:
                            switch ((ushort)pn)
                            {
                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }

                        // Block 5 is the serial port; its parameters are not in property order: 1
                        // is 109, 2 to 4 are 180 to 182, 5 is 110 and 6 is 183.
                        case 5:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = 109;
                                    break;

                                case 6:
                                    propertyId = 183;
                                    break;

                                case 5:
                                    propertyId = 110;
                                    break;

                                case 2:
                                    propertyId = 180;
                                    break;

                                case 4:
                                    propertyId = 182;
                                    break;

                                case 3:
                                    propertyId = 181;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        // Block 9 maps three parameters, the third of them the Boolean 65887.
                        case 9:
                            switch ((ushort)pn)
                            {
                                case 1:
                                    propertyId = 65885;
                                    break;

                                case 2:
                                    propertyId = 65886;
                                    break;

                                case 3:
                                    propertyId = 65887;
                                    break;

                                default:
                                    throw new System.NotImplementedException(String.Format("Parameter Number {0} in Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                            }
                            break;

                        default:
                            throw new System.NotImplementedException(String.Format("Block Number {1} in EndPoint Number {2} is not implemented for software.", pn, bn, epn));
                    }
                    break;

                // An endpoint code other than 12, 1, 7 or 2 throws.
                default:
                    throw new System.NotImplementedException(String.Format("EndPoint number {0} not implemented in the conversion.", epn));
            }

            return propertyId;
        }

        /// <summary>
        /// Changes a string value to a byte array.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        internal static byte[] GetValueArrayFromString(string val, byte propertyTypeId)
        {
            // Reverse of GetValueFromValueArray: parses the text as the given type and returns
            // BitConverter's bytes; an unlisted type returns an empty array. The text must not be
            // null, since Replace is called on it first.
            byte[] array = new byte[0];
            // Replace removes '0x' anywhere in the text, not only at the start, and the numbers
            // are then parsed in base 10, so '0x10' becomes 10, not 16.
            val = val.Replace("0x", "");
            // 'NA' is read as 0 before parsing, so it yields a zero of the right size for the
            // numeric types and the single character '0' for strings.
            if (val == "NA")
            {
                val = "0";
            }

            switch ((Constants.EDataType)propertyTypeId)
            {
                case Constants.EDataType.UTF8_String:
                    // Trim removes NUL characters at both ends before encoding, so a padded string
                    // does not carry them into the bytes.
                    array = Encoding.UTF8.GetBytes(val.Trim('\0'));
                    break;

                case Constants.EDataType.UInt_8:
                    array = BitConverter.GetBytes((short)Convert.ToByte(val));
                    break;

                case Constants.EDataType.UInt_16:
                    array = BitConverter.GetBytes(Convert.ToUInt16(val));
                    break;

                case Constants.EDataType.UInt_32:
                    array = BitConverter.GetBytes(Convert.ToUInt32(val));
                    break;

                case Constants.EDataType.UInt_64:
                    array = BitConverter.GetBytes(Convert.ToUInt64(val));
                    break;

                case Constants.EDataType.Int_16:
                    array = BitConverter.GetBytes(Convert.ToInt16(val));
                    break;

                case Constants.EDataType.Int_32:
                    array = BitConverter.GetBytes(Convert.ToInt32(val));
                    break;

                case Constants.EDataType.Int_64:
                    array = BitConverter.GetBytes(Convert.ToInt64(val));
                    break;

                case Constants.EDataType.Float:
                    array = BitConverter.GetBytes(Convert.ToSingle(val));
                    break;

                case Constants.EDataType.Boolean:
                    // Boolean goes through Convert.ToByte, so the text must be a number: '0' gives
                    // false, '1' to '255' give true, and 'True' throws FormatException.
                    array = BitConverter.GetBytes(Convert.ToBoolean(Convert.ToByte(val)));
                    break;
            }

            return array;
        }

        /// <summary>
        /// With keepFloat the float's own text is returned. Otherwise Convert.ToInt64 rounds to the
        /// nearest whole number with halves going to the even one, so 2.5 gives '2' and 3.5 gives
        /// '4'; NaN or values beyond the long range throw OverflowException.
        /// </summary>
        internal static string ConvertToString(float p, bool keepFloat = false)
        {

            if (keepFloat)
            {
                return Convert.ToString(p);
            }
            else
            {
                return Convert.ToString(Convert.ToInt64(p));
            }
        }

        internal static string GetIPAddressString(uint address)
        {
            // IPAddress(long) takes the least significant byte of address as the first dotted
            // number, so the uint must hold the four bytes in network order as they sit in memory.
            return new System.Net.IPAddress(address).ToString();
        }

        internal static uint GetBaudRateFromRoomR(byte baudrate)
        {
            // Only the five EBaudRate positions map to a rate; any other byte returns 0.
            switch((EBaudRate)baudrate)
            {
                case EBaudRate.Baud_115200: return 115200;
                case EBaudRate.Baud_19200: return 19200;
                case EBaudRate.Baud_38400: return 38400;
                case EBaudRate.Baud_57600: return 57600;
                case EBaudRate.Baud_9600: return 9600;
            }

            return 0;
        }

        /// <summary>
        /// Values other than 42 and 49 pass through unchanged, so 21 stays 21. The CSetValue EP
        /// copy sends the result as EP_PV when the property is CoarseGain.
        /// </summary>
        internal static byte GetCoarseGainFromRoomR(byte gain)
        {
            if (gain == 42)
            {
                return 41;
            }
            else if (gain == 49)
            {
                return 50;
            }
            return gain;
        }

        internal static UInt16 ConvertPhysicalComponentTypeToEObject(ushort componentType)
        {
            // Starts at 0xFFFF, so a physical type without a case returns 65535. NULL_TYPE and
            // LOGIC_CELL both give LogicCell.
            UInt16 eObject = 0x0000FFFF;

            switch ((PhysicalComponentType)componentType)
            {
                case PhysicalComponentType.LOGIC_CELL:
                    eObject = (UInt16)Constants.EObjects.LogicCell;
                    break;

                case PhysicalComponentType.ANALOG_METER:
                    eObject = (UInt16)Constants.EObjects.AnalogMeter;
                    break;

                case PhysicalComponentType.MONO_SPKR_OUT:
                    eObject = (UInt16)Constants.EObjects.DspDevice;
                    break;

                case PhysicalComponentType.STEREO_SPKR_OUT:
                    eObject = (UInt16)Constants.EObjects.Output;
                    break;

                case PhysicalComponentType.USB_IN:
                    eObject = (UInt16)Constants.EObjects.BasicMicrophone;
                    break;

                case PhysicalComponentType.NULL_TYPE:
                    eObject = (UInt16)Constants.EObjects.LogicCell;
                    break;

                case PhysicalComponentType.DANTE_IN:
                    eObject = (UInt16)Constants.EObjects.DanteOutput;
                    break;

                case PhysicalComponentType.DANTE_OUT:
                    eObject = (UInt16)Constants.EObjects.Dante;
                    break;
                case PhysicalComponentType.AUDIO_PRESENCE:
                    eObject = (UInt16)Constants.EObjects.AudioPresence;
                    break;

                default:
                    break;
            }

            return eObject;
        }

        internal static Constants.EObjects ConvertRoutableTypeToEObject(ushort routeType)
        {
            // Starts at 0xFFFF cast to EObjects; INVALID, DELETED and routable types without a
            // case keep it. GetPhysicalIds uses the result both to skip matrix sides and as the
            // crosspoint's new routable type; MATRIX_SINGLE_IN and MATRIX_SINGLE_OUT both give
            // MatrixIO.
            Constants.EObjects eType = (Constants.EObjects)0x0000FFFF;

            switch ((RoutableType)routeType)
            {
                case RoutableType.MIC:
                case RoutableType.BasicMicrophone:
                    eType = Constants.EObjects.BasicMicrophone;
                    break;

                case RoutableType.OutputGR:
                    eType = Constants.EObjects.OutputGR;
                    break;

                case RoutableType.ILC:
                    eType = Constants.EObjects.InputLevelControl;
                    break;

                case RoutableType.MIX:
                    eType = Constants.EObjects.Mix;
                    break;

                case RoutableType.SPEAKER:
                    eType = Constants.EObjects.Output;
                    break;

                case RoutableType.ROUTER:
                    eType = Constants.EObjects.Router;
                    break;

                case RoutableType.DANTE_IN:
                    eType = Constants.EObjects.DanteOutput;
                    break;

                case RoutableType.DANTE_OUT:
                    eType = Constants.EObjects.Dante;
                    break;

                // The model's Dante channels: the object types GetPhysicalIdFromLogicalId numbers
                // by their Dante index and GetRoomrChannelTypeFromEPA reads back.
                case RoutableType.DanteLineInput:
                    eType = Constants.EObjects.DanteInput;
                    break;

                case RoutableType.DanteOutput:
                    eType = Constants.EObjects.DanteOutput;
                    break;

                case RoutableType.METER:
                    eType = Constants.EObjects.AnalogMeter;
                    break;

                case RoutableType.LINE_OUT:
                    eType = Constants.EObjects.LineIn;
                    break;

                case RoutableType.USB_IN:
                    eType = Constants.EObjects.Microphone;
                    break;

                case RoutableType.CHANNEL_FADER:
                    eType = Constants.EObjects.ChannelFader;
                    break;

                case RoutableType.MATRIX_SINGLE_IN:
                    eType = Constants.EObjects.MatrixIO;
                    break;

                case RoutableType.MATRIX_MULTI_IN:
                    eType = Constants.EObjects.MatrixInput;
                    break;

                case RoutableType.MATRIX_SINGLE_OUT:
                    eType = Constants.EObjects.MatrixIO;
                    break;

                case RoutableType.MATRIX_MULTI_OUT:
                    eType = Constants.EObjects.MatrixOutput;
                    break;

                case RoutableType.INVALID:
                    break;

                case RoutableType.DELETED:
                    break;
            }

            return eType;
        }

        internal static UInt16 ConvertRoutableTypeToPhysicalComponentType(ushort routeType)
        {
            // Picks the physical component type that GetRoomrLogicalChannelFromEPA searches for;
            // unmapped routable types give 0xFFFF, which only a component of that exact type would
            // match.
            UInt16 eObject = 0x0000FFFF;

            switch ((RoutableType)routeType)
            {
                case RoutableType.MIC:
                    eObject = (UInt16)PhysicalComponentType.NULL_TYPE;
                    break;

                case RoutableType.BasicMicrophone:
                    eObject = (UInt16)PhysicalComponentType.BasicMicrophone;
                    break;

                case RoutableType.OutputGR:
                    eObject = (UInt16)PhysicalComponentType.OutputGR;
                    break;

                case RoutableType.DanteLineInput:
                    eObject = (UInt16)PhysicalComponentType.DanteLineInput;
                    break;

                case RoutableType.DanteOutput:
                    eObject = (UInt16)PhysicalComponentType.DanteOutput;
                    break;

                case RoutableType.ILC:
                    eObject = (UInt16)PhysicalComponentType.MONO_SPKR_OUT;
                    break;

                case RoutableType.MIX:
                    eObject = (UInt16)PhysicalComponentType.DANTE_IN;
                    break;

                case RoutableType.SPEAKER:
                    eObject = (UInt16)PhysicalComponentType.AUDIO_PRESENCE;
                    break;

                case RoutableType.ROUTER:
                    eObject = (UInt16)PhysicalComponentType.USB_IN;
                    break;

                case RoutableType.DANTE_IN:
                    eObject = (UInt16)PhysicalComponentType.DANTE_IN;
                    break;

                case RoutableType.DANTE_OUT:
                    eObject = (UInt16)PhysicalComponentType.DANTE_IN;
                    break;

                case RoutableType.METER:
                    eObject = (UInt16)PhysicalComponentType.ANALOG_METER;
                    break;

                case RoutableType.LINE_OUT:
                    eObject = (UInt16)PhysicalComponentType.USB_IN;
                    break;

                case RoutableType.MIC_IN:
                case RoutableType.LINE_IN:
                    eObject = (UInt16)PhysicalComponentType.MONO_SPKR_OUT;
                    break;

                case RoutableType.INVALID:
                    break;

                case RoutableType.DELETED:
                    break;
            }

            return eObject;
        }

        internal static Constants.EObjects ConvertLogicalComponentTypeToEObject(ushort componentType)
        {

            // Logical types without a case return 0.
            Constants.EObjects eObject = 0;

            switch ((LogicalComponentType)componentType)
            {
                // Possible objects
                // ILC
                case LogicalComponentType.ILC:
                    eObject = Constants.EObjects.InputLevelControl;
                    break;

                // Output
                case LogicalComponentType.OUTPUT:
                    eObject = Constants.EObjects.Output;
                    break;

                // Meter
                case LogicalComponentType.METER:
                    eObject = Constants.EObjects.AnalogMeter;
                    break;

                // USB IN
                case LogicalComponentType.USB_IN:
                    eObject = Constants.EObjects.Microphone;
                    break;

                // MAC Calls this DSP_BOARD. Eventually call the Dante. Dante in the Logical component type is correct
                case LogicalComponentType.DANTE_OUT:
                    eObject = Constants.EObjects.Dante;
                    break;

                // MAC Calls this DSP_BOARD. Eventually call the Dante Out. Dante Out in the Logical component type is correct
                case LogicalComponentType.DANTE_IN:
                    eObject = Constants.EObjects.DanteOutput;
                    break;
            }

            return eObject;
        }

        internal static UInt16 ConvertRoutableTypeToLogicalComponentType(ushort componentType)
        {
            // Each listed routable type gets a distinct single-bit code from 0x0001 to 0x0200;
            // INVALID gives 0xFFFF and unlisted types 0.
            UInt16 eObject = 0x00;

            switch ((RoutableType)componentType)
            {
                // Possible objects
                // ILC
                case RoutableType.ILC:
                    eObject = 0x0002;
                    break;

                // Output
                case RoutableType.SPEAKER:
                    eObject = 0x0004;
                    break;

                // Meter
                case RoutableType.METER:
                    eObject = 0x0080;
                    break;

                // USB IN
                case RoutableType.USB_IN:
                    eObject = 0x0100;
                    break;

                // MAC Calls this DSP_BOARD. Eventually call the Dante. Dante in the Logical component type is correct
                case RoutableType.DANTE_IN:
                    eObject = 0x0008;
                    break;

                // MAC Calls this DSP_BOARD. Eventually call the Dante Out. Dante Out in the Logical component type is correct
                case RoutableType.DANTE_OUT:
                    eObject = 0x0001;
                    break;
                        
                // Invalid
                case RoutableType.INVALID:
                    eObject = 0xFFFF;
                    break;
                        
                case RoutableType.LINE_OUT:
                    eObject = 0x0010;
                    break;

                case RoutableType.DELETED:
                    eObject = 0x0200;
                    break;

                case RoutableType.MIC_IN:
                    eObject = 0x0020;
                    break;

                case RoutableType.LINE_IN:
                    eObject = 0x0040;
                    break;

                default:
                    break;
            }

            return eObject;
        }

        internal static decimal AdjustMSGL(decimal length)
        {
            // Adds one to any positive length and leaves 0 alone, so an empty message gives MSGL 0
            // and '0 0 0 0' gives 8. Callers pass the final message length, after any group-name
            // prefix has been added.
            decimal val = length;
            if (val > 0)
            {
                val++;
            }


            return val;
        }
        #endregion Get Functions

        #region Copy Functions

        internal static void CopyRoomRToEPA(CCrosspoint robj, ref CMTX eobj)
        {
            // Endpoint types go through GetEPAEndPointTypeFromRoomr, so the routable-type fields
            // are read as EObjects numbers, which is what GetPhysicalIds writes into them; the
            // channel IDs are sent as they stand.
            eobj.MTX_EPTI = GetEPAEndPointTypeFromRoomr(robj.InputRoutableType);
            eobj.MTX_EPNI = Convert.ToDecimal(robj.InputChannelID);
            eobj.MTX_EPTO = GetEPAEndPointTypeFromRoomr(robj.OutputRoutableType);
            eobj.MTX_EPNO = Convert.ToDecimal(robj.OutputChannelID);
            // ConvertCrosspointTypeToEPACrosspointType throws for crosspoint types it does not
            // list, so the whole copy fails for them.
            eobj.MTX_CPAT = ConvertCrosspointTypeToEPACrosspointType(robj.CrosspointType);
            eobj.MTX_CPAV = Convert.ToDecimal(robj.Attenuation);
            // The message starts empty; the CMatrixCmd copy may replace it with group names
            // afterwards.
            eobj.MTX_MSG = "";
            eobj.MTX_MSGL = AdjustMSGL(eobj.MTX_MSG.Length);
        }
        internal static void GetPhysicalIds(CPhysicalRoom room, ref CCrosspoint cp, int danteChannelCount)
        {
            // Rewrites the crosspoint in place: each side's logical channel ID becomes its
            // physical ID and its routable type becomes the EObjects value. Matrix sides are not
            // looked up and end with ID 0, as does a side whose logical ID matches nothing.
            Constants.EObjects inputType = ConvertRoutableTypeToEObject(cp.InputRoutableType);
            Constants.EObjects outputType = ConvertRoutableTypeToEObject(cp.OutputRoutableType);
            uint inputPhysicalID = 0;
            uint outputPhysicalID = 0;
            bool found = false;

            if (inputType != Constants.EObjects.MatrixIO && inputType != Constants.EObjects.MatrixInput)
            {
                GetPhysicalIdFromLogicalId(room, cp.InputChannelID, ref inputPhysicalID, inputType, ref found, danteChannelCount);
            }
            // found must be cleared: GetPhysicalIdFromLogicalId leaves its outer loop after the
            // first logical component when found is already true, so the output lookup would stop
            // early.
            found = false;
            
            if (outputType != Constants.EObjects.MatrixIO && outputType != Constants.EObjects.MatrixOutput)
            {
                GetPhysicalIdFromLogicalId(room, cp.OutputChannelID, ref outputPhysicalID, outputType, ref found, danteChannelCount);
            }
            // The crosspoint now holds physical IDs and EObjects types, the form CopyRoomRToEPA
            // feeds to GetEPAEndPointTypeFromRoomr.
            cp.InputChannelID = inputPhysicalID;
            cp.InputRoutableType = (ushort)inputType;
            cp.OutputChannelID = outputPhysicalID;
            cp.OutputRoutableType = (ushort)outputType;
        }

        internal static decimal GetBlockNumberForFilter(decimal ept, decimal filterIndex, bool forFilterCmd)
        {
            // Maps a 0-based filter index to a block. With forFilterCmd the result is the 1-based
            // filter number, so index 2 gives 3; otherwise channels (endpoint 1) use blocks 7 to
            // 10 and outputs (endpoint 7) blocks 3 to 6, so index 1 on an output gives 4. Any
            // other endpoint type gives 0 in both modes, and an index above 3 throws.
            decimal bn = new decimal(0f);

            switch ((int)filterIndex)
            {
                case 0:
                    if (ept == 1)
                    {
                        bn = forFilterCmd ? filterIndex + 1 : new decimal(7f);
                    }
                    else if (ept == 7)
                    {
                        bn = forFilterCmd ? filterIndex + 1 : new decimal(3f);
                    }
                    break;

                case 1:
                    if (ept == 1)
                    {
                        bn = forFilterCmd ? filterIndex + 1 : new decimal(8f);
                    }
                    else if (ept == 7)
                    {
                        bn = forFilterCmd ? filterIndex + 1 : new decimal(4f);
                    }
                    break;

                case 2:
                    if (ept == 1)
                    {
                        bn = forFilterCmd ? filterIndex + 1 : new decimal(9f);
                    }
                    else if (ept == 7)
                    {
                        bn = forFilterCmd ? filterIndex + 1 : new decimal(5f);
                    }
                    break;

                case 3:
                    if (ept == 1)
                    {
                        bn = forFilterCmd ? filterIndex + 1 : new decimal(10f);
                    }
                    else if (ept == 7)
                    {
                        bn = forFilterCmd ? filterIndex + 1 : new decimal(6f);
                    }
                    break;

                default:
                    throw new NotImplementedException(String.Format("filter number {0} not implemented in GetBlockNumberForFilter", filterIndex));
            }

            return bn;
        }

        internal static void GetPhysicalIdFromLogicalId(CPhysicalRoom room, uint logicalId, ref uint physicalId, Constants.EObjects iTypeId, ref bool found, int danteChannelCount)
        {
            // Scans logical components for the ID, then physical components for the one it points
            // to. Dante channels become DanteIndex + 64 per connector after the first, plus
            // danteChannelCount for a card other than 0: DanteIndex 5 on connector 2 gives 69, or
            // 197 with 128 channels on card 1. physicalId and found stay untouched if nothing
            // matches.
            foreach (CLogicalComponent lc in room.LogicalComponents)
            {
                if (lc.ID == logicalId)
                {
                    foreach (CPhysicalComponent pc in room.PhysicalComponents)
                    {
                        if (pc.ID == lc.PhysicalComponentID)
                        {
                            // Dante numbering is chosen from the EObjects type the caller passes,
                            // not from the physical component's own type.
                            if (iTypeId == Constants.EObjects.DanteInput || iTypeId == Constants.EObjects.DanteOutput)
                            {
                                if (pc.CardID == 0)
                                {
                                    physicalId = (uint)(pc.DanteIndex + (64 * (pc.DanteConnectorNumber - 1)));
                                }
                                else
                                {
                                    physicalId = (uint)(pc.DanteIndex + (64 * (pc.DanteConnectorNumber - 1)) + danteChannelCount);
                                }
                            }
                            else
                            {
                                //For some reason at the emberplus level the physical ids are stored starting with 1.
                                physicalId = (uint)(pc.DeviceConnectorIndex + 1);
                            }
                            found = true;
                            break;
                        }
                    }
                }
                // Stops at the first logical component that produced a result; a later one with
                // the same ID is not read.
                if (found)
                {
                    break;
                }
            }
        }

        internal static void CopyRoomRCmdToEPACmd(CAudioPresenceCmd robj, ref CMETERPRESENTCmd eobj)
        {
            // TOV is 75 when Enable is 1 and 0 otherwise, and RN is 1 for every command; the
            // message is empty, so MSGL is 0.
            eobj.METERPRESENT.METERPRESENT_MSG = String.Empty;
            eobj.METERPRESENT.METERPRESENT_MSGL = AdjustMSGL(eobj.METERPRESENT.METERPRESENT_MSG.Length);
            eobj.METERPRESENT.METERPRESENT_RN = 1;
            eobj.METERPRESENT.METERPRESENT_TOV = Convert.ToDecimal(robj.Enable == 1 ? 75 : 0);
        }

        internal static void CopyRoomRCmdToEPACmd(CClearFilter robj, ref CFILTERCmd eobj)
        {
            CIDNode lastNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//The location id for the filter (always last)
            CIDNode lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//Parent to the location id for the filter whose location id was provided.

            // When the last node is a Filter or Router its parent is the endpoint; for any other
            // type the last node serves as both. Filter and Router addresses need at least two
            // nodes, or reading Count - 2 throws.
            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Filter || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Router)
            {
                lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];
            }

            // EPN is 1-based, so endpoint ObjectID 0 is sent as 1, and FN comes from
            // GetBlockNumberForFilter in filter-command mode, the 1-based filter number.
            eobj.FILTER.FILTER_EPT = ObveBexCommon.GetEPAEndPointTypeFromRoomr(lastButOneNode.Type);
            eobj.FILTER.FILTER_EPN = lastButOneNode.ObjectID + (decimal)1.0;
            eobj.FILTER.FILTER_FN = GetBlockNumberForFilter(eobj.FILTER.FILTER_EPT, lastNode.ObjectID, true);
            // Four zero fields, giving MSGL 8 when no group name is added.
            eobj.FILTER.FILTER_MSG = String.Format("0 0 0 0");

            // A group name is put in front of the message and the endpoint type and number become
            // 0, so group 'Zone' gives 'Zone 0 0 0 0' and MSGL 13. FN keeps the number computed
            // from the real endpoint.
            if (robj.GroupName != string.Empty)
            {
                eobj.FILTER.FILTER_MSG = String.Format("{0} {1}", robj.GroupName, eobj.FILTER.FILTER_MSG);
                eobj.FILTER.FILTER_EPT = 0;
                eobj.FILTER.FILTER_EPN = 0;
            }

            eobj.FILTER.FILTER_MSGL = AdjustMSGL(eobj.FILTER.FILTER_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CClearMatrix robj, ref CCLRMATRIXCmd eobj)
        {
            eobj.CLRMATRIX.CLRMATRIX_MSG = "";
            eobj.CLRMATRIX.CLRMATRIX_MSGL = AdjustMSGL(eobj.CLRMATRIX.CLRMATRIX_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CConnect robj, ref CAUTHENTICATIONCmd eobj)
        {
            // User name and password are joined by one space; names of 5 and 4 characters give a
            // 10-character message and MSGL 11.
            eobj.AUTHENTICATION.AUTHENTICATION_MSG = robj.Connection.UsrName + " " + robj.Connection.Password;
            eobj.AUTHENTICATION.AUTHENTICATION_MSGL = AdjustMSGL(eobj.AUTHENTICATION.AUTHENTICATION_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CCrossoverFilterCmd robj, ref CEPCmd eobj)
        {
            CIDNode lastNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//The location id for the filter (always last)
            CIDNode lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//Parent to the location id for the filter whose location id was provided.

            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Filter || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Router)
            {
                lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];
            }

            // EP_PN is 6 for every filter-setting copy, and EP_BN uses the per-endpoint block
            // layout, so filter 1 on a channel goes to block 8 and on an output to block 4. The
            // message is type, frequency, slope, subtype and enable; the Int32 casts make type and
            // subtype print as numbers.
            eobj.EP.EP_EPT = ObveBexCommon.GetEPAEndPointTypeFromRoomr(lastButOneNode.Type);
            eobj.EP.EP_EPN = lastButOneNode.ObjectID + (decimal)1.0;
            eobj.EP.EP_BN = GetBlockNumberForFilter(eobj.EP.EP_EPT, lastNode.ObjectID, false);
            eobj.EP.EP_PN = (decimal)6.0;
            eobj.EP.EP_MSG = String.Format("{0} {1} {2} {3} {4}", (Int32)robj.Type, robj.Frequency, robj.Slope, (Int32)robj.FilterSubType, robj.Enable);

            // With a group name the message gains it as a prefix and EP_EPT and EP_EPN become 0,
            // while EP_BN keeps the block computed from the real endpoint type.
            if (robj.GroupName != string.Empty)
            {
                eobj.EP.EP_MSG = String.Format("{0} {1}", robj.GroupName, eobj.EP.EP_MSG);
                eobj.EP.EP_EPT = 0;
                eobj.EP.EP_EPN = 0;
            }

            eobj.EP.EP_MSGL = AdjustMSGL(eobj.EP.EP_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CCrossoverFilterCmd robj, ref CFILTERCmd eobj)
        {
            CIDNode lastNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//The location id for the filter (always last)
            CIDNode lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//Parent to the location id for the filter whose location id was provided.

            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Filter || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Router)
            {
                lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];
            }

            // Filter-command form: FN is the 1-based filter number instead of a block, with the
            // same five message fields as the EP form.
            eobj.FILTER.FILTER_EPT = ObveBexCommon.GetEPAEndPointTypeFromRoomr(lastButOneNode.Type);
            eobj.FILTER.FILTER_EPN = lastButOneNode.ObjectID + (decimal)1.0;
            eobj.FILTER.FILTER_FN = GetBlockNumberForFilter(eobj.FILTER.FILTER_EPT, lastNode.ObjectID, true);
            eobj.FILTER.FILTER_MSG = String.Format("{0} {1} {2} {3} {4}", (Int32)robj.Type, robj.Frequency, robj.Slope, (Int32)robj.FilterSubType, robj.Enable);

            if (robj.GroupName != string.Empty)
            {
                eobj.FILTER.FILTER_MSG = String.Format("{0} {1}", robj.GroupName, eobj.FILTER.FILTER_MSG);
                eobj.FILTER.FILTER_EPT = 0;
                eobj.FILTER.FILTER_EPN = 0;
            }

            eobj.FILTER.FILTER_MSGL = AdjustMSGL(eobj.FILTER.FILTER_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CDanteGlobalPortCmd robj, ref CGPCmd eobj)
        {
            // EN takes the command's ID and the message is sent as given, with its length plus one
            // as MSGL.
            eobj.GP.GP_EN = robj.ID;
            eobj.GP.GP_MSG = robj.Message;
            eobj.GP.GP_MSGL = AdjustMSGL(eobj.GP.GP_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CDeleteFiles robj, ref CDELFILECmd eobj)
        {
            eobj.DELFILE.DELFILE_BXN = robj.ID;
            // The file type comes from the command type through GetFileTypeFromCommandType, and
            // the file name is the message.
            eobj.DELFILE.DELFILE_FT = GetFileTypeFromCommandType(robj.CommandType);
            eobj.DELFILE.DELFILE_MSG = robj.FileName;
            eobj.DELFILE.DELFILE_MSGL = AdjustMSGL(eobj.DELFILE.DELFILE_MSG.Length);
        }

        /// <summary>
        /// Passes the byte through unchanged as a decimal, so the command type is sent as the
        /// file-type number without mapping it onto EUploadDownloadFileTypes.
        /// </summary>
        private static decimal GetFileTypeFromCommandType(byte fileType)
        {
            return fileType;
        }

        internal static void CopyRoomRCmdToEPACmd(CDiscovery robj, ref CDISCOVERYCmd eobj)
        {
            eobj.DISCOVERY.DISCOVERY_PA = robj.VTable.AuthenticationPort;
            eobj.DISCOVERY.DISCOVERY_ST = robj.StatusMessage;
            // VirtualDID is hex text parsed in base 16, so '1F' is sent as 31; an empty VirtualDID
            // leaves VDID as it was, and non-hex text throws FormatException.
            if (robj.VirtualDID.Length > 0)
            {
                eobj.DISCOVERY.DISCOVERY_VDID = Convert.ToDecimal(Convert.ToUInt64(robj.VirtualDID, 16));//EPA is not in hex.
            }
            eobj.DISCOVERY.DISCOVERY_MSG = "";
            eobj.DISCOVERY.DISCOVERY_MSGL = AdjustMSGL(eobj.DISCOVERY.DISCOVERY_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(byte did, CFirmwareUpdate robj, ref CDNLOADCmd eobj)
        {
            eobj.DNLOAD.DNLOAD_BXN = did;
            // FirmwareBundle sends file type 7, and the bundle's name is the message.
            eobj.DNLOAD.DNLOAD_FT = (decimal)EUploadDownloadFileTypes.FirmwareBundle;
            eobj.DNLOAD.DNLOAD_MSG = robj.Name;
            eobj.DNLOAD.DNLOAD_MSGL = AdjustMSGL(eobj.DNLOAD.DNLOAD_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(byte did, CFirmwareUpgradeStatus robj, ref CLOADSTATCmd eobj)
        {
            eobj.LOADSTAT.LOADSTAT_BXN = did;
            // Application is file type 1, and the message is empty.
            eobj.LOADSTAT.LOADSTAT_FT = (decimal)EUploadDownloadFileTypes.Application;
            eobj.LOADSTAT.LOADSTAT_MSG = "";
            eobj.LOADSTAT.LOADSTAT_MSGL = AdjustMSGL(eobj.LOADSTAT.LOADSTAT_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CGetLiveValues robj, ref CUPLOADCmd eobj)
        {
            eobj.UPLOAD.UPLOAD_BXN = robj.ID;
            // Live is file type 4, and BXN comes from the command's own ID rather than a separate
            // device argument.
            eobj.UPLOAD.UPLOAD_FT = (decimal)EUploadDownloadFileTypes.Live;
            eobj.UPLOAD.UPLOAD_MSG = robj.Name;
            eobj.UPLOAD.UPLOAD_MSGL = AdjustMSGL(eobj.UPLOAD.UPLOAD_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(byte did, CGetLog robj, ref CUPLOADCmd eobj)
        {
            eobj.UPLOAD.UPLOAD_BXN = did;
            // Syslog is file type 3, and the log name is the message.
            eobj.UPLOAD.UPLOAD_FT = (decimal)EUploadDownloadFileTypes.Syslog;
            eobj.UPLOAD.UPLOAD_MSG = robj.Name;
            eobj.UPLOAD.UPLOAD_MSGL = AdjustMSGL(eobj.UPLOAD.UPLOAD_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(byte did, CGetSystemFileCmd robj, ref CUPLOADCmd eobj)
        {
            eobj.UPLOAD.UPLOAD_BXN = did;
            // Kernel is file type 5; the binary file name is the message, as in the
            // CSetSystemFileCmd download.
            eobj.UPLOAD.UPLOAD_FT = (decimal)EUploadDownloadFileTypes.Kernel;
            eobj.UPLOAD.UPLOAD_MSG = robj.BinaryFilename;
            eobj.UPLOAD.UPLOAD_MSGL = AdjustMSGL(eobj.UPLOAD.UPLOAD_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CGetValue robj, ref CBOXCmd eobj)
        {
            // BXN is the ObjectID of the root location node.
            eobj.BOX.BOX_BXN = robj.LocationID.IDNode[0].ObjectID;

            decimal blockNumber;
            CIDNode node = robj.LocationID.IDNode[robj.LocationID.Count - 1];

            int temp = robj.LocationID.Count - 2;
            // An Output under an AnalogMeter is addressed through the meter. temp > 0 needs at
            // least three nodes, so the root node is never taken as that meter.
            if (node.Type == (ushort)Constants.EObjects.Output && temp > 0)//For outputs only 
            {
                if (robj.LocationID.IDNode[temp].Type == (ushort)Constants.EObjects.AnalogMeter)//that are connected to a meter
                    node = robj.LocationID.IDNode[temp];//the parent should be the meter
            }
            bool isInput = node.Type == (Int32)Constants.EObjects.Channel;

            // The return value becomes BOX_BN and the out value, whatever its local name, BOX_PN.
            // This get path passes true for the query argument and the set path false.
            eobj.BOX.BOX_BN = ObveBexCommon.GetEPABlockNumberParameterNumberFromRoomrPropertyId(node, robj.PropertyID, out blockNumber, true, isInput);
            eobj.BOX.BOX_PN = blockNumber;
            eobj.BOX.BOX_MSG = GetValueFromValueArray(robj.ValueArray, robj.PropertyTypeID);
            eobj.BOX.BOX_MSGL = AdjustMSGL(eobj.BOX.BOX_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(byte did, CGpioOutputPinUpdate robj, ref CGPIOCmd eobj)
        {
            eobj.GPIO.GPIO_BXN = did;
            // Connector, pin number and pin state are copied as given; the message is empty.
            eobj.GPIO.GPIO_OPC = robj.OutputConnector;
            eobj.GPIO.GPIO_OPN = robj.OutputPinNumber;
            eobj.GPIO.GPIO_OPS = robj.OutputPinState;
            eobj.GPIO.GPIO_MSG = "";
            eobj.GPIO.GPIO_MSGL = AdjustMSGL(eobj.GPIO.GPIO_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CHeartBeat robj, ref CHEARTBEATCmd eobj)
        {
            // BXN is the command's ID and its message passes through unchanged.
            eobj.HEARTBEAT.HEARTBEAT_BXN = robj.ID;
            eobj.HEARTBEAT.HEARTBEAT_MSG = robj.Message;
            eobj.HEARTBEAT.HEARTBEAT_MSGL = AdjustMSGL(eobj.HEARTBEAT.HEARTBEAT_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CHornFilterCmd robj, ref CEPCmd eobj)
        {
            CIDNode lastNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//The location id for the filter (always last)
            CIDNode lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//Parent to the location id for the filter whose location id was provided.

            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Filter || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Router)
            {
                lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];
            }

            eobj.EP.EP_EPT = GetEPAEndPointTypeFromRoomr(lastButOneNode.Type);
            eobj.EP.EP_EPN = lastButOneNode.ObjectID + (decimal)1.0;
            eobj.EP.EP_BN = GetBlockNumberForFilter(eobj.EP.EP_EPT, lastNode.ObjectID, false);
            eobj.EP.EP_PN = (decimal)6.0;
            // The horn message has three fields: 7 for CDHorn, the frequency and the enable value.
            eobj.EP.EP_MSG = String.Format("{0} {1} {2}", (Byte)EFilterTypes.CDHorn, robj.Frequency, robj.Enable);

            if (robj.GroupName != string.Empty)
            {
                eobj.EP.EP_MSG = String.Format("{0} {1}", robj.GroupName, eobj.EP.EP_MSG);
                eobj.EP.EP_EPT = 0;
                eobj.EP.EP_EPN = 0;
            }

            eobj.EP.EP_MSGL = AdjustMSGL(eobj.EP.EP_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CHornFilterCmd robj, ref CFILTERCmd eobj)
        {
            CIDNode lastNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//The location id for the filter (always last)
            CIDNode lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//Parent to the location id for the filter whose location id was provided.

            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Filter || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Router)
            {
                lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];
            }

            eobj.FILTER.FILTER_EPT = GetEPAEndPointTypeFromRoomr(lastButOneNode.Type);
            eobj.FILTER.FILTER_EPN = lastButOneNode.ObjectID + (decimal)1.0;
            eobj.FILTER.FILTER_FN = GetBlockNumberForFilter(eobj.FILTER.FILTER_EPT, lastNode.ObjectID, true);
            // The filter form pads the horn message to five fields with two zeros between the
            // frequency and the enable value.
            eobj.FILTER.FILTER_MSG = String.Format("{0} {1} 0 0 {2}", (Byte)EFilterTypes.CDHorn, robj.Frequency, robj.Enable);

            if (robj.GroupName != string.Empty)
            {
                eobj.FILTER.FILTER_MSG = String.Format("{0} {1}", robj.GroupName, eobj.FILTER.FILTER_MSG);
                eobj.FILTER.FILTER_EPT = 0;
                eobj.FILTER.FILTER_EPN = 0;
            }

            eobj.FILTER.FILTER_MSGL = AdjustMSGL(eobj.FILTER.FILTER_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CMacroDelay robj, ref CWAITCmd eobj)
        {
            // DLY is the macro's delay time as given; the message is empty.
            eobj.WAIT.WAIT_DLY = robj.DelayTime;
            eobj.WAIT.WAIT_MSG = "";
            eobj.WAIT.WAIT_MSGL = AdjustMSGL(eobj.WAIT.WAIT_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CGetValue robj, ref CEPCmd eobj)
        {
            CIDNode lastNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//The node for the property (always last)
            CIDNode lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//Parent to the node the property needs to be set on.

            // For Filter, Router, DSPGeneratorPreset, AudioPresence, Delay, NoiseCancellation and
            // Csp_HostCip the endpoint is the parent node; for other types the last node is both
            // endpoint and property owner.
            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Filter || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Router||
                robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.DSPGeneratorPreset || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.AudioPresence||
                robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Delay || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.NoiseCancellation||
                robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Csp_HostCip)
            {
                lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];
            }

            eobj.EP.EP_EPT = GetEPAEndPointTypeFromRoomr(lastButOneNode.Type);
            // The model's channels (an endpoint type the mapping knows) are numbered from 1, as
            // the set path and the CSV number them; the other get types keep their number.
            eobj.EP.EP_EPN = lastButOneNode.ObjectID + (eobj.EP.EP_EPT != 0 ? 1 : 0);
            // Must come after EP_EPT is set, since filter blocks are computed from it; the parent
            // passed is the endpoint node chosen above.
            GetEpaBlockNumberFromRoomR(robj.PropertyID, ref eobj, lastNode, lastButOneNode);
            // GetEPAParameterNumberFromRoomr throws for some unlisted properties and object types,
            // so a get for them fails here.
            eobj.EP.EP_PN = GetEPAParameterNumberFromRoomr(lastNode.Type, robj.PropertyID, false,lastButOneNode.Type);
            // A get sends an empty message and MSGL 0.
            eobj.EP.EP_MSG = "";
            eobj.EP.EP_MSGL = AdjustMSGL(eobj.EP.EP_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CPhysicalRoom room, CMatrixCmd robj, ref CMTXCmd eobj, CKernel kernel)
        {
            // GetPhysicalIds rewrites the new CCrosspoint built from robj.Crosspoint, and the
            // Dante offset it uses is the first kernel device's channel count.
            CCrosspoint cp = new CCrosspoint(robj.Crosspoint);
            GetPhysicalIds(room, ref cp, kernel.Devices[0].DanteChannelCount);
            CMTX mtx = new CMTX(eobj.MTX);
            CopyRoomRToEPA(cp, ref mtx);
            // An input group zeroes the input endpoint and becomes the message; an output group
            // zeroes the output endpoint and is appended, after '|' when both exist, so groups 'A'
            // and 'B' give 'A|B' and MSGL 4.
            if (robj.InputGroupName != string.Empty)
            {
                mtx.MTX_EPTI = 0;
                mtx.MTX_EPNI = 0;
                mtx.MTX_MSG = robj.InputGroupName;
            }

            if (robj.OutputGroupName != string.Empty)
            {
                mtx.MTX_EPTO = 0;
                mtx.MTX_EPNO = 0;
                if (robj.InputGroupName != string.Empty)
                {
                    mtx.MTX_MSG += "|";
                }
                mtx.MTX_MSG += robj.OutputGroupName;
            }
            // The record is stored back first and MSGL computed last from its final message.
            eobj.MTX = mtx;
            eobj.MTX.MTX_MSGL = AdjustMSGL(eobj.MTX.MTX_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CMeterCmd robj, ref CLEVELQUERYCmd eobj)
        {
            // NLQ is the number of meters the command holds.
            eobj.LEVELQUERY.LEVELQUERY_NLQ = robj.Count;
            for (int i = 0; i < robj.Count; i++)
            {
                //RMR allows the meter point to be on LineIn, etc. But, there is an issue
                //with the EPTT. It only allows it to be on the meter is allowed, so the
                //board number fix is neccessary
                CIDNode boardNumFix = robj.Meter[i].LocationID.IDNode[0];
                CIDNode outPointFix = robj.Meter[i].LocationID.IDNode[robj.Meter[i].LocationID.Count - 1];
                eobj.LEVELQUERY.LEVELQUERY_BXN = boardNumFix.ObjectID;
                // The endpoint type comes from the last node of each meter's location, and EPN is
                // that node's ObjectID as it stands.
                eobj.LEVELQUERY.LEVELQUERY_EPT = GetEPAEndPointTypeFromRoomr(outPointFix.Type);
                eobj.LEVELQUERY.LEVELQUERY_EPN = outPointFix.ObjectID;
                eobj.LEVELQUERY.LEVELQUERY_MT = robj.Meter[i].MeterType;
                eobj.LEVELQUERY.LEVELQUERY_MV = Convert.ToDecimal(robj.Meter[i].Gain);

            }
            eobj.LEVELQUERY.LEVELQUERY_MSG = "";
            eobj.LEVELQUERY.LEVELQUERY_MSGL = AdjustMSGL(eobj.LEVELQUERY.LEVELQUERY_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CMeterCmd robj, ref CMETERTABLECmd eobj)
        {
            // TOV is 75 when Enable is 1 and 1 otherwise.
            eobj.METERTABLE.METERTABLE_TOV = Convert.ToDecimal(robj.Enable == 1 ? 75 : 1);
            if (robj.Count >= 1)//RoomR 3.0 will send a nlq of 0 on creation but everything worked before so keep it this way.
            {
                eobj.METERTABLE.METERTABLE_TN = 1;
            }
            else
            {
                eobj.METERTABLE.METERTABLE_TN = robj.Count;//EPA 3.0 does not allow for non-existent objects.
            }
            eobj.METERTABLE.METERTABLE_MSG = "";
            eobj.METERTABLE.METERTABLE_MSGL = AdjustMSGL(eobj.METERTABLE.METERTABLE_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CMeter robj, ref CMETERCmd eobj)
        {
            CIDNode lastNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//The node for the property (always last)
            // The endpoint is the meter's last location node with a 1-based EPN, so ObjectID 2 is
            // sent as 3.
            eobj.METER.METER_EPT = GetEPAEndPointTypeFromRoomr(lastNode.Type);
            eobj.METER.METER_EPN = (lastNode.ObjectID + 1);
            eobj.METER.METER_MT = robj.MeterType;
            eobj.METER.METER_MSG = "";
            eobj.METER.METER_MSGL = AdjustMSGL(eobj.METER.METER_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CNotchFilterCmd robj, ref CEPCmd eobj)
        {
            CIDNode lastNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//The location id for the filter (always last)
            CIDNode lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//Parent to the location id for the filter whose location id was provided.

            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Filter || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Router)
            {
                lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];
            }

            eobj.EP.EP_EPT = ObveBexCommon.GetEPAEndPointTypeFromRoomr(lastButOneNode.Type);
            eobj.EP.EP_EPN = lastButOneNode.ObjectID + (decimal)1.0;
            eobj.EP.EP_BN = GetBlockNumberForFilter(eobj.EP.EP_EPT, lastNode.ObjectID, false);
            eobj.EP.EP_PN = (decimal)6.0;
            // The notch message has four fields: 11 for Notch, the frequency, the bandwidth and
            // the enable value.
            eobj.EP.EP_MSG = String.Format("{0} {1} {2} {3}", (Byte)EFilterTypes.Notch, robj.Frequency, robj.Bandwidth, robj.Enable);

            if (robj.GroupName != string.Empty)
            {
                eobj.EP.EP_MSG = String.Format("{0} {1}", robj.GroupName, eobj.EP.EP_MSG);
                eobj.EP.EP_EPT = 0;
                eobj.EP.EP_EPN = 0;
            }

            eobj.EP.EP_MSGL = AdjustMSGL(eobj.EP.EP_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CNotchFilterCmd robj, ref CFILTERCmd eobj)
        {
            CIDNode lastNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//The location id for the filter (always last)
            CIDNode lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//Parent to the location id for the filter whose location id was provided.

            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Filter || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Router)
            {
                lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];
            }

            eobj.FILTER.FILTER_EPT = GetEPAEndPointTypeFromRoomr(lastButOneNode.Type);
            eobj.FILTER.FILTER_EPN = lastButOneNode.ObjectID + (decimal)1.0;
            eobj.FILTER.FILTER_FN = GetBlockNumberForFilter(eobj.FILTER.FILTER_EPT, lastNode.ObjectID, true);
            // The filter form inserts a 0 after the frequency so that the bandwidth sits in the
            // fourth of five fields.
            eobj.FILTER.FILTER_MSG = String.Format("{0} {1} 0 {2} {3}", (Byte)EFilterTypes.Notch, robj.Frequency, robj.Bandwidth, robj.Enable);

            if (robj.GroupName != string.Empty)
            {
                eobj.FILTER.FILTER_MSG = String.Format("{0} {1}", robj.GroupName, eobj.FILTER.FILTER_MSG);
                eobj.FILTER.FILTER_EPT = 0;
                eobj.FILTER.FILTER_EPN = 0;
            }

            eobj.FILTER.FILTER_MSGL = AdjustMSGL(eobj.FILTER.FILTER_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CPassFilterCmd robj, ref CEPCmd eobj)
        {
            CIDNode lastNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//The location id for the filter (always last)
            CIDNode lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//Parent to the location id for the filter whose location id was provided.



            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Filter || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Router)
            {
                lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];
            }

            eobj.EP.EP_EPT = GetEPAEndPointTypeFromRoomr(lastButOneNode.Type);
            eobj.EP.EP_EPN = lastButOneNode.ObjectID + (decimal)1.0;
            eobj.EP.EP_BN = GetBlockNumberForFilter(eobj.EP.EP_EPT, lastNode.ObjectID, false);
            eobj.EP.EP_PN = (decimal)6.0;
            // The pass filter message has three fields: the type cast to Byte, the frequency and
            // the enable value.
            eobj.EP.EP_MSG = String.Format("{0} {1} {2}", (Byte)robj.Type, robj.Frequency, robj.Enable);
            if (robj.GroupName != string.Empty)
            {
                eobj.EP.EP_MSG = String.Format("{0} {1}", robj.GroupName, eobj.EP.EP_MSG);
                eobj.EP.EP_EPT = 0;
                eobj.EP.EP_EPN = 0;
            }
            eobj.EP.EP_MSGL = AdjustMSGL(eobj.EP.EP_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CPassFilterCmd robj, ref CFILTERCmd eobj)
        {
            CIDNode lastNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//The location id for the filter (always last)
            CIDNode lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//Parent to the location id for the filter whose location id was provided.

            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Filter || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Router)
            {
                lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];
            }

            eobj.FILTER.FILTER_EPT = GetEPAEndPointTypeFromRoomr(lastButOneNode.Type);
            eobj.FILTER.FILTER_EPN = lastButOneNode.ObjectID + (decimal)1.0;
            eobj.FILTER.FILTER_FN = GetBlockNumberForFilter(eobj.FILTER.FILTER_EPT, lastNode.ObjectID, true);
            // The filter form pads to five fields with two zeros between the frequency and the
            // enable value.
            eobj.FILTER.FILTER_MSG = String.Format("{0} {1} 0 0 {2}", robj.Type, robj.Frequency, robj.Enable);

            if (robj.GroupName != string.Empty)
            {
                eobj.FILTER.FILTER_MSG = String.Format("{0} {1}", robj.GroupName, eobj.FILTER.FILTER_MSG);
                eobj.FILTER.FILTER_EPT = 0;
                eobj.FILTER.FILTER_EPN = 0;
            }

            eobj.FILTER.FILTER_MSGL = AdjustMSGL(eobj.FILTER.FILTER_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CPeqFilterCmd robj, ref CEPCmd eobj)
        {
            CIDNode lastNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//The location id for the filter (always last)
            CIDNode lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//Parent to the location id for the filter whose location id was provided.

            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Filter || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Router)
            {
                lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];
            }

            eobj.EP.EP_EPT = GetEPAEndPointTypeFromRoomr(lastButOneNode.Type);
            eobj.EP.EP_EPN = lastButOneNode.ObjectID + (decimal)1.0;
            eobj.EP.EP_BN = GetBlockNumberForFilter(eobj.EP.EP_EPT, lastNode.ObjectID, false);
            eobj.EP.EP_PN = (decimal)6.0;
            // The PEQ message has five fields, 6 for PEQ, frequency, gain, bandwidth and enable,
            // the same in the EP and filter forms.
            eobj.EP.EP_MSG = String.Format("{0} {1} {2} {3} {4}", (Byte)EFilterTypes.PEQ, robj.Frequency, robj.FilterGain, robj.Bandwidth, robj.Enable);

            if (robj.GroupName != string.Empty)
            {
                eobj.EP.EP_MSG = String.Format("{0} {1}", robj.GroupName, eobj.EP.EP_MSG);
                eobj.EP.EP_EPT = 0;
                eobj.EP.EP_EPN = 0;
            }

            eobj.EP.EP_MSGL = AdjustMSGL(eobj.EP.EP_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CPeqFilterCmd robj, ref CFILTERCmd eobj)
        {
            CIDNode lastNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//The location id for the filter (always last)
            CIDNode lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//Parent to the location id for the filter whose location id was provided.

            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Filter || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Router)
            {
                lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];
            }

            eobj.FILTER.FILTER_EPT = GetEPAEndPointTypeFromRoomr(lastButOneNode.Type);
            eobj.FILTER.FILTER_EPN = lastButOneNode.ObjectID + (decimal)1.0;
            eobj.FILTER.FILTER_FN = GetBlockNumberForFilter(eobj.FILTER.FILTER_EPT, lastNode.ObjectID, true);
            eobj.FILTER.FILTER_MSG = String.Format("{0} {1} {2} {3} {4}", (Byte)EFilterTypes.PEQ, robj.Frequency, robj.FilterGain, robj.Bandwidth, robj.Enable);

            if (robj.GroupName != string.Empty)
            {
                eobj.FILTER.FILTER_MSG = String.Format("{0} {1}", robj.GroupName, eobj.FILTER.FILTER_MSG);
                eobj.FILTER.FILTER_EPT = 0;
                eobj.FILTER.FILTER_EPN = 0;
            }

            eobj.FILTER.FILTER_MSGL = AdjustMSGL(eobj.FILTER.FILTER_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CRunCommand robj, ref CEPCFCmd eobj)
        {
            // The four CRunCommand overloads differ only in which record gets the command name;
            // the ref type the caller passes picks the record.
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
            // Same routing as the CGetValue box copy: root ObjectID as BXN, the metered-output
            // rule, and the value bytes written as text.
            eobj.BOX.BOX_BXN = robj.LocationID.IDNode[0].ObjectID;

            decimal blockNumber;
            CIDNode node = robj.LocationID.IDNode[robj.LocationID.Count - 1];

            int temp = robj.LocationID.Count - 2;
            if (node.Type == (ushort)Constants.EObjects.Output && temp > 0)//For outputs only 
            {
                if (robj.LocationID.IDNode[temp].Type == (ushort)Constants.EObjects.AnalogMeter)//that are connected to a meter
                    node = robj.LocationID.IDNode[temp];//the parent should be the meter
            }
            bool isInput = node.Type == (Int32)Constants.EObjects.Channel;

            eobj.BOX.BOX_BN = ObveBexCommon.GetEPABlockNumberParameterNumberFromRoomrPropertyId(node, robj.PropertyID, out blockNumber, false, isInput);
            eobj.BOX.BOX_PN = blockNumber;
            eobj.BOX.BOX_MSG = GetValueFromValueArray(robj.ValueArray, robj.PropertyTypeID);
            eobj.BOX.BOX_MSGL = AdjustMSGL(eobj.BOX.BOX_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CSetValue robj, ref CWAITCmd eobj)
        {
            // The first four bytes of ValueArray are read as a float and widened to decimal, so
            // 2.5f gives DLY 2.5; fewer than four bytes throws.
            eobj.WAIT.WAIT_DLY = Convert.ToDecimal(BitConverter.ToSingle(robj.ValueArray, 0));
            eobj.WAIT.WAIT_MSG = "";
            eobj.WAIT.WAIT_MSGL = AdjustMSGL(eobj.WAIT.WAIT_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CSetValue robj, ref CEPCmd eobj)
        {
            CIDNode lastNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//The node for the property (always last)
            CIDNode lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//parent to the node the property needs to be set on.

          

            // For these nine types the endpoint is the parent node; for any other type the last
            // node is both endpoint and property owner.
            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Filter || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Router || 
                robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.NoiseCancellation || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Delay ||
                robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Limiter || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.DynamicsProcessor||
                robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.GRDevice || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.GraphicEqualizer ||
                robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.DSPGeneratorPreset)
            {
                lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];
            }

            // Checked after the list above and so overriding it: a ParameterEqManage, or a Delay
            // under a MeterBridge, sits two levels below its endpoint, so the node three from the
            // end is taken. Unless the last node is ParameterEqManage this condition reads Count -
            // 2, so a set needs at least two nodes.
            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.ParameterEqManage ||
                (robj.LocationID.IDNode[robj.LocationID.Count - 2].Type == (Int32)Constants.EObjects.MeterBridge &&
                robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Delay))
            {
                lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 3];
            }

            // isInput is true when the endpoint is a Channel.
            bool isInput = lastButOneNode.Type == (Int32)Constants.EObjects.Channel;

            eobj.EP.EP_EPT = GetEPAEndPointTypeFromRoomr(lastButOneNode.Type);
            eobj.EP.EP_EPN = lastButOneNode.ObjectID + (decimal)1.0;
            // Block and parameter take the node just above the last one as parent, even when the
            // endpoint came from three nodes up.
            GetEpaBlockNumberFromRoomR(robj.PropertyID, ref eobj, lastNode, robj.LocationID.IDNode[robj.LocationID.Count - 2]);
            eobj.EP.EP_PN = GetEPAParameterNumberFromRoomr(lastNode.Type, robj.PropertyID, isInput, robj.LocationID.IDNode[robj.LocationID.Count - 2].Type);

            // CoarseGain sends its first byte through GetCoarseGainFromRoomR, so 42 becomes 41.
            // Other values longer than one byte are decoded by C1Packet.BytesToObject for their
            // data type and sent as a decimal; a single byte is sent as its number.
            if (robj.PropertyID == (uint)Constants.EOverriddenProperties.CoarseGain)
            {
                eobj.EP.EP_PV = GetCoarseGainFromRoomR(robj.ValueArray[0]);
            }
            else if (robj.ValueArray.Length > 1)
            {
                float value = Convert.ToSingle(C1Packet.BytesToObject((RmrProtocol.Constants.EDataType)robj.PropertyTypeID, robj.ValueArray));
                eobj.EP.EP_PV = Convert.ToDecimal((C1Packet.BytesToObject((RmrProtocol.Constants.EDataType)robj.PropertyTypeID, robj.ValueArray)));
            }
            else
            {
                eobj.EP.EP_PV = robj.ValueArray[0];
            }

            // With a group name the endpoint type and number become 0 and the group name is the
            // whole message; otherwise the message is empty and MSGL 0.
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

        internal static void CopyRoomRCmdToEPACmd(CShelvingFilterCmd robj, ref CEPCmd eobj)
        {
            CIDNode lastNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//The location id for the filter (always last)
            CIDNode lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//Parent to the location id for the filter whose location id was provided.

            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Filter || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Router)
            {
                lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];
            }

            eobj.EP.EP_EPT = ObveBexCommon.GetEPAEndPointTypeFromRoomr(lastButOneNode.Type);
            eobj.EP.EP_EPN = lastButOneNode.ObjectID + (decimal)1.0;
            eobj.EP.EP_BN = GetBlockNumberForFilter(eobj.EP.EP_EPT, lastNode.ObjectID, false);
            eobj.EP.EP_PN = (decimal)6.0;
            // The shelving message is type, frequency, gain, a 0 and the enable value, the same
            // five fields in both forms.
            eobj.EP.EP_MSG = String.Format("{0} {1} {2} 0 {3}", robj.Type, robj.Frequency, robj.FilterGain, robj.Enable);

            if (robj.GroupName != string.Empty)
            {
                eobj.EP.EP_MSG = String.Format("{0} {1}", robj.GroupName, eobj.EP.EP_MSG);
                eobj.EP.EP_EPT = 0;
                eobj.EP.EP_EPN = 0;
            }

            eobj.EP.EP_MSGL = AdjustMSGL(eobj.EP.EP_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CShelvingFilterCmd robj, ref CFILTERCmd eobj)
        {
            CIDNode lastNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//The location id for the filter (always last)
            CIDNode lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 1];//Parent to the location id for the filter whose location id was provided.

            if (robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Filter || robj.LocationID.IDNode[robj.LocationID.Count - 1].Type == (Int32)Constants.EObjects.Router)
            {
                lastButOneNode = robj.LocationID.IDNode[robj.LocationID.Count - 2];
            }

            eobj.FILTER.FILTER_EPT = ObveBexCommon.GetEPAEndPointTypeFromRoomr(lastButOneNode.Type);
            eobj.FILTER.FILTER_EPN = lastButOneNode.ObjectID + (decimal)1.0;
            eobj.FILTER.FILTER_FN = GetBlockNumberForFilter(eobj.FILTER.FILTER_EPT, lastNode.ObjectID, true);
            eobj.FILTER.FILTER_MSG = String.Format("{0} {1} {2} 0 {3}", robj.Type, robj.Frequency, robj.FilterGain, robj.Enable);

            if (robj.GroupName != string.Empty)
            {
                eobj.FILTER.FILTER_MSG = String.Format("{0} {1}", robj.GroupName, eobj.FILTER.FILTER_MSG);
                eobj.FILTER.FILTER_EPT = 0;
                eobj.FILTER.FILTER_EPN = 0;
            }

            eobj.FILTER.FILTER_MSGL = AdjustMSGL(eobj.FILTER.FILTER_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CSystemDefault robj, ref CFACTORYDEFAULTCmd eobj)
        {
            eobj.FACTORYDEFAULT.FACTORYDEFAULT_BXN = robj.ID;
            eobj.FACTORYDEFAULT.FACTORYDEFAULT_MSG = "";
            eobj.FACTORYDEFAULT.FACTORYDEFAULT_MSGL = AdjustMSGL(eobj.FACTORYDEFAULT.FACTORYDEFAULT_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(byte did, CSetSystemFileCmd robj, ref CDNLOADCmd eobj)
        {
            eobj.DNLOAD.DNLOAD_BXN = did;
            eobj.DNLOAD.DNLOAD_FT = (decimal)EUploadDownloadFileTypes.Kernel;
            eobj.DNLOAD.DNLOAD_MSG = robj.BinaryFilename;
            eobj.DNLOAD.DNLOAD_MSGL = AdjustMSGL(eobj.DNLOAD.DNLOAD_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CStackDateTimeCmd robj, ref CBOXCmd eobj, byte did)
        {
            string dateTime;

            // Time is a count of seconds: times 1000 times 10000 gives the 100-nanosecond ticks
            // from the start of year 1 that the DateTime(long) constructor takes.
            DateTime t2 = new DateTime((long)robj.Time * 1000 * 10000);

            // Month, day, year, hour, minute and second are joined by single spaces without zero
            // padding and written to block 3, parameter 3 of box did.
            dateTime = t2.Month + " " + t2.Day + " " + t2.Year + " " + t2.Hour + " " + t2.Minute + " " + t2.Second;

            eobj.BOX.BOX_BXN = did;
            eobj.BOX.BOX_BN = 3;
            eobj.BOX.BOX_PN = 3;
            eobj.BOX.BOX_MSG = dateTime;
            eobj.BOX.BOX_MSGL = AdjustMSGL(eobj.BOX.BOX_MSG.Length);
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
            // FileType is sent as given, while the firmware and kernel copies use fixed
            // EUploadDownloadFileTypes values.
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
            // Device ID, type, type number and version text are copied across unchanged.
            eobj.VERSION.VERSION_BXN = robj.DeviceID;
            eobj.VERSION.VERSION_DT = robj.DeviceType;
            eobj.VERSION.VERSION_DTN = robj.DeviceTypeNumber;
            eobj.VERSION.VERSION_MSG = robj.VersionString;
            eobj.VERSION.VERSION_MSGL = AdjustMSGL(eobj.VERSION.VERSION_MSG.Length);
        }

        internal static void CopyRoomRCmdToEPACmd(CVTableCmd robj, ref CVBOXTABLECmd eobj)
        {
            // BT comes from the first device of the command's VTable.
            eobj.VBOXTABLE.VBOXTABLE_BT = robj.VTable.VTableDevice[0].DeviceType;
            eobj.VBOXTABLE.VBOXTABLE_DID = 0;//Changed from the device id from A300 board to 0/default. 
            //This is to prevent a disconnection from occurring. Since this can only be changed from A300 to standard
            //not the other way (with the disconnect, we remove this possibility.
            eobj.VBOXTABLE.VBOXTABLE_MSG = "";
            eobj.VBOXTABLE.VBOXTABLE_MSGL = AdjustMSGL(eobj.VBOXTABLE.VBOXTABLE_MSG.Length);
        }

        private static void GetEpaBlockNumberFromRoomR(uint propertyID, ref CEPCmd eobj, CIDNode originalNode, CIDNode parentNode)
        {
            // Sets EP_BN from the type of the node that owns the property; the parent matters only
            // for InternalGeneratorPreset, which uses 69 under MeterInfo and 68 otherwise. Types
            // without a case leave EP_BN as it was.
            switch ((Constants.EObjects)originalNode.Type)
            {
                case Constants.EObjects.Channel:
                    eobj.EP.EP_BN = new decimal(4);
                    break;

                case Constants.EObjects.Filter:
                    // Reads EP_EPT, so a filter with ObjectID 2 gets block 5 on an output (7) and
                    // 9 on a channel (1).
                    eobj.EP.EP_BN = GetBlockNumberForFilter(eobj.EP.EP_EPT, originalNode.ObjectID, false);
                    break;

                case Constants.EObjects.Delay:
                    eobj.EP.EP_BN = new decimal(68);
                    break;

                case Constants.EObjects.Compressor:
                    eobj.EP.EP_BN = new decimal(69);
                    break;

                case Constants.EObjects.AutomaticGainControl:
                    eobj.EP.EP_BN = new decimal(6);
                    break;

                case Constants.EObjects.Limiter:
                    eobj.EP.EP_BN = new decimal(67);
                    break;

                case Constants.EObjects.NoiseCancellation:
                    eobj.EP.EP_BN = new decimal(36);
                    break;

                case Constants.EObjects.DSPGeneratorPreset:
                    // ObjectID 0 to 9 gives blocks 35 to 44, and GRDevice below uses the same
                    // table; an ObjectID beyond 9 throws.
                    eobj.EP.EP_BN = GetBlockNumberForGEQ(eobj.EP.EP_EPT, originalNode.ObjectID);
                    break;

                case Constants.EObjects.MeterInfo:
                    eobj.EP.EP_BN = new decimal(69);
                    break;

                case Constants.EObjects.Output:
                    eobj.EP.EP_BN = new decimal(3);
                    break;

                case Constants.EObjects.BasicMicrophone:
                // BasicMicrophone and OutputGR properties sit in block 1, the level block
                // GetRoomrPropertyIdFromEPA reads back.
                case Constants.EObjects.OutputGR:
                    eobj.EP.EP_BN = new decimal(1);
                    break;

                case Constants.EObjects.InternalGeneratorPreset:
                    if (parentNode.Type == (int)Constants.EObjects.MeterInfo)
                    {
                        eobj.EP.EP_BN = new decimal(69);
                    }
                    else
                    {
                        eobj.EP.EP_BN = new decimal(68);
                    }
                    break;

                case Constants.EObjects.GRDevice:
                    eobj.EP.EP_BN = GetBlockNumberForGEQ(eobj.EP.EP_EPT, originalNode.ObjectID);
                    break;

                case Constants.EObjects.DspDevice:
                case Constants.EObjects.RedundantDevInfo:
                case Constants.EObjects.DanteCardInfo:
                    eobj.EP.EP_BN = new decimal(1);
                    break;

                case Constants.EObjects.Csp_HostCip:
                    eobj.EP.EP_BN = new decimal(14);
                    break;
            }
        }

        private static decimal GetBlockNumberForGEQ(decimal ept, uint geqIndex)
        {
            // ObjectID 0 to 9 maps to blocks 35 to 44, block = 35 + index, so 6 gives 41;
            // GetRoomrSubObjectFromBlockNumber maps these blocks back to indexes 0 to 9 for
            // endpoint 7. Higher indexes throw.
            decimal bn = new decimal(0f);

            switch ((int)geqIndex)
            {
                case 0:
                    bn = new decimal(35f);
                    break;

                case 1:
                    bn = new decimal(36f);
                    break;

                case 2:
                    bn = new decimal(37f);
                    break;

                case 3:
                    bn = new decimal(38f);
                    break;

                case 4:
                    bn = new decimal(39f);
                    break;

                case 5:
                    bn = new decimal(40f);
                    break;

                case 6:
                    bn = new decimal(41f);
                    break;

                case 7:
                    bn = new decimal(42f);
                    break;

                case 8:
                    bn = new decimal(43f);
                    break;

                case 9:
                    bn = new decimal(44f);
                    break;

                default:
                    throw new NotImplementedException(String.Format("geq number {0} not implemented in GetBlockNumberForGEQ", geqIndex));
            }

            return bn;
        }

        internal static uint GetRoomrLogicalChannelFromEPA(CPhysicalRoom room, UInt16 routableType, uint epaChannelNumber, CKernel kernel)
        {
            // Finds the logical channel for an EPA channel number: physical components of the type
            // ConvertRoutableTypeToPhysicalComponentType gives are searched for the number, then
            // the first logical component pointing at the match is returned. UInt32.MaxValue means
            // no physical or no logical match.
            UInt16 physicalComponentType = ObveBexCommon.ConvertRoutableTypeToPhysicalComponentType(routableType);

            uint physicalComponentId = UInt32.MaxValue;

            UInt16 logicalComponentType = ObveBexCommon.ConvertRoutableTypeToLogicalComponentType(routableType);

            uint logicalComponentId = UInt32.MaxValue;

            foreach (CPhysicalComponent pc in room.PhysicalComponents)
            {
                if (pc.PhysicalComponentType == physicalComponentType)
                {
                    // Dante numbers above the first kernel device's channel count belong to a
                    // card: with 64 channels, number 70 matches a component with CardID above 0
                    // and DanteIndex 6, while number 10 matches CardID 0 and DanteIndex 10. A
                    // number equal to the count itself is looked for on card 0.
                    if (physicalComponentType == (UInt16)PhysicalComponentType.DANTE_IN || physicalComponentType == (UInt16)PhysicalComponentType.DANTE_OUT ||
                        physicalComponentType == (UInt16)PhysicalComponentType.DanteLineInput || physicalComponentType == (UInt16)PhysicalComponentType.DanteOutput)
                    {
                        uint danteChannelCount = kernel.Devices[0].DanteChannelCount;

                        // Check if danteNumber is greater than the dante channel count
                        if (epaChannelNumber > danteChannelCount)
                        {
                            if (pc.CardID > 0 && pc.DanteIndex == epaChannelNumber - (danteChannelCount))
                            {
                                physicalComponentId = pc.ID;
                                break;
                            }
                        }
                        else if (pc.CardID == 0 && pc.DanteIndex == epaChannelNumber)
                        {
                            physicalComponentId = pc.ID;
                            break;
                        }
                    }
                    else
                    {
                        //For some reason at the emberplus level the physical ids are stored starting with 1.
                        if ((pc.DeviceConnectorIndex + 1) == epaChannelNumber)
                        {
                            physicalComponentId = pc.ID;
                            break;
                        }
                    }
                }
            }

            // The logical search runs only after a physical match; otherwise the result stays
            // UInt32.MaxValue.
            if (physicalComponentId != UInt32.MaxValue)
            {
                foreach (CLogicalComponent lc in room.LogicalComponents)
                {
                    if (lc.PhysicalComponentID == physicalComponentId)
                    {
                        logicalComponentId = lc.ID;
                        break;
                    }
                }
            }

            return logicalComponentId;
        }

        internal static UInt16 ConvertEObjectToRoutableType(Constants.EObjects eObjects)
        {
            // Object types without a case return 0.
            RoutableType eObject = 0;

            switch (eObjects)
            {
                // Endpoint types 1 and 7 are the model's microphone and output line, as
                // GetRoomrLocationIdFromEPA builds them.
                case Constants.EObjects.Channel:
                    eObject = RoutableType.BasicMicrophone;
                    break;

                case Constants.EObjects.Output:
                    eObject = RoutableType.OutputGR;
                    break;

                case Constants.EObjects.InputLevelControl:
                    eObject = RoutableType.ILC;
                    break;

                case Constants.EObjects.Mix:
                    eObject = RoutableType.MIX;
                    break;

                case Constants.EObjects.BasicMicrophone:
                    eObject = RoutableType.MIC;
                    break;

                case Constants.EObjects.Router:
                    eObject = RoutableType.ROUTER;
                    break;

                // Endpoint type 12 is the model's Dante channels, as GetRoomrChannelTypeFromEPA
                // reads them by direction.
                case Constants.EObjects.DanteInput:
                    eObject = RoutableType.DanteLineInput;
                    break;

                case Constants.EObjects.DanteOutput:
                    eObject = RoutableType.DanteOutput;
                    break;

                case Constants.EObjects.Dante:
                    eObject = RoutableType.DANTE_OUT;
                    break;

                case Constants.EObjects.AnalogMeter:
                    eObject = RoutableType.METER;
                    break;

                case Constants.EObjects.LineIn:
                    eObject = RoutableType.LINE_OUT;
                    break;

                case Constants.EObjects.Microphone:
                    eObject = RoutableType.USB_IN;
                    break;

                case Constants.EObjects.ChannelFader:
                    eObject = RoutableType.CHANNEL_FADER;
                    break;

                case Constants.EObjects.MatrixIO:
                    eObject = RoutableType.MATRIX_SINGLE_IN;
                    break;

                case Constants.EObjects.MatrixInput:
                    eObject = RoutableType.MATRIX_MULTI_IN;
                    break;

                case Constants.EObjects.MatrixOutput:
                    eObject = RoutableType.MATRIX_MULTI_OUT;
                    break;

                default:
                    break;
            }

            return (UInt16)eObject;
        }

        internal static UInt16 ConvertEObjectToPhysicalType(Constants.EObjects eObjects)
        {
            // Object types without a case return 0; LineIn, Microphone and DspDevice all give
            // MONO_SPKR_OUT.
            PhysicalComponentType eObject = 0;

            switch (eObjects)
            {
                case Constants.EObjects.Output:
                    eObject = PhysicalComponentType.STEREO_SPKR_OUT;
                    break;

                case Constants.EObjects.DspDevice:
                    eObject = PhysicalComponentType.MONO_SPKR_OUT;
                    break;

                case Constants.EObjects.Dante:
                    eObject = PhysicalComponentType.DANTE_IN;
                    break;

                case Constants.EObjects.DanteOutput:
                    eObject = PhysicalComponentType.DANTE_OUT;
                    break;

                case Constants.EObjects.BasicMicrophone:
                    eObject = PhysicalComponentType.USB_IN;
                    break;

                case Constants.EObjects.AnalogMeter:
                    eObject = PhysicalComponentType.ANALOG_METER;
                    break;

                case Constants.EObjects.LineIn:
                    eObject = PhysicalComponentType.MONO_SPKR_OUT;
                    break;

                case Constants.EObjects.Microphone:
                    eObject = PhysicalComponentType.MONO_SPKR_OUT;
                    break;
            }

            return (UInt16)eObject;
        }

        /// <summary>
        /// Changes the RMR value to EPA value for crosspoint types.
        /// </summary>
        /// <param name="cpType"></param>
        /// <returns></returns>
        internal static decimal ConvertCrosspointTypeToEPACrosspointType(ushort cpType)
        {
            // Only TIE_LINE is sent as 1; Normal is sent as 0, as are the types listed below.
            decimal cp = 0;

            switch ((CrosspointType)cpType)
            {
                case CrosspointType.Normal:
                    cp = Convert.ToDecimal("0");
                    break;

                case CrosspointType.TIE_LINE:
                    cp = Convert.ToDecimal("1");
                    break;

                // Muted crosspoints are sent with the same code as normal ones, and so are the
                // model's own types: Crosspoint from the matrix, NonGated, Gated and PreAEC from
                // the macro language. Any other crosspoint type throws.
                case CrosspointType.Mute:
                case CrosspointType.Crosspoint:
                case CrosspointType.NonGated:
                case CrosspointType.Gated:
                case CrosspointType.PreAEC:
                    cp = Convert.ToDecimal("0");
                    break;

                default:
                    throw new NotImplementedException(String.Format("Crosspoint type {0} not implemented in translation.", ((CrosspointType)cpType).ToString()));
            }

            return cp;
        }
        #endregion Copy Functions

        #endregion Utility Functions
    }
}
