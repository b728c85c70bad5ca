/*
 * Turns a binary CCommand into one line of text. BinaryToText casts the command ID to a payload
 * type and hands the command to one decoder per kind. Each decoder parses cmd.Cmd from offset zero
 * into a packet and loads it into a typed data object through SetPacketData. Only when that
 * succeeds does it write a keyword, taken from a TimpCommandId description, followed by its
 * fields. Filter, get, set and crosspoint decoders resolve names through the room model, and most
 * share GetLocationString for the target. Numbers are run through property constants from
 * ModelWalker and formatted with an en-US culture; no state is kept between calls.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Text;

using Common.Converters;
using static Common.Utahsystem;

using Model;
using Model.Interfaces;

using IxteLix;
using IxteLix.Constants;

using RoomRWrappers;
using RoomRWrappers.Enumerations;
using RoomRWrappers.Helper;

using Slf;

using PriveVel;

using Utils = MacroCommand.Utils;

namespace MacroCommand
{
    /// <summary>
    /// Holds no fields, so each call depends only on its arguments and calls can be made in any
    /// order.
    /// </summary>
    public static class BinaryCmdToText
    {
        // ReSharper disable once CyclomaticComplexity
        // ReSharper disable once FunctionComplexityOverflow
        public static String BinaryToText( CCommand cmd, IRoomResources roomModel )
        {
            // Starts empty, so payload types that only break return String.Empty. Only a null
            // command yields null at this level, but GetGetValueString and GetDelayString can also
            // return null when their packet fails to load.
            String retValue = String.Empty;
            if ( cmd == null )
                return null;

            // CmdID is cast straight to EPayloadType. A number that names no member still falls to
            // the default branch and is logged there.
            switch ( ( EPayloadType ) cmd.CmdID )
            {
                #region Specific Command Translation

                #region Crosspoint Commands

                // Crosspoint routes print the keyword with input and output names, and audio-style
                // routes also print the type and attenuation.
                case EPayloadType.Crosspoint:
                    retValue = GetMatrixString( cmd, roomModel );
                    break;

                #endregion Crosspoint Commands

                #region Get and Set

                case EPayloadType.GetValue:
                    retValue = GetGetValueString( cmd, roomModel );
                    break;

                case EPayloadType.SetValue:
                    // This decoder takes the room model first, while GetGetValueString takes the
                    // command first, so the arguments are passed in swapped order.
                    retValue = GetSetValueString( roomModel, cmd );
                    break;

                #endregion Get and Set

                #region Macro & Source Commands

                case EPayloadType.MacroDelay:
                    retValue = GetDelayString( cmd );
                    break;

                case EPayloadType.RunCommand:
                    retValue = GetRunString( cmd );
                    break;

                // These four payloads have no fields to decode. The text is only the description
                // of the matching TimpCommandId, and cmd.Cmd is never parsed.
                case EPayloadType.AllOff:
                    retValue = EnumDescription.GetDescription( TimpCommandId.AllSourcesOff );
                    break;

                case EPayloadType.SourceMode:
                    retValue = EnumDescription.GetDescription( TimpCommandId.SourceMode );
                    break;

                case EPayloadType.AllMute:
                    retValue = EnumDescription.GetDescription( TimpCommandId.AllMute );
                    break;

                case EPayloadType.Standby:
                    retValue = EnumDescription.GetDescription( TimpCommandId.Standby );
                    break;

                #endregion Macro & Source Commands

                #region Filter Commands

                // Each filter decoder reads its range constants from its own data class type
                // rather than from a room model location.
                case EPayloadType.PeqFilterCmd:
                    retValue = GetPeqFilterCmd( roomModel, cmd );
                    break;

                case EPayloadType.NotchFilterCmd:
                    retValue = GetNotchFilterCmd( roomModel, cmd );
                    break;

                case EPayloadType.PassFilterCmd:
                    retValue = GetPassFilterCmd( roomModel, cmd );
                    break;

                case EPayloadType.CrossoverFilterCmd:
                    retValue = GetCrossoverFilterCmd( roomModel, cmd );
                    break;

                case EPayloadType.HornFilterCmd:
                    retValue = GetHornFilterCmd( roomModel, cmd );
                    break;

                case EPayloadType.ShelveFilterCmd:
                    retValue = GetShelveFilterCmd( roomModel, cmd );
                    break;

                case EPayloadType.ClearFilterCmd:
                    retValue = GetClearFilterCmd( roomModel, cmd );
                    break;

                #endregion Filter Commands

                #region Never used / Not done

                // These payload types are recognised but produce no text: the method returns the
                // initial String.Empty and nothing is logged.
                case EPayloadType.CompTypeQuery:
                case EPayloadType.MacroClear:
                case EPayloadType.MacroStart:
                case EPayloadType.MacroStop:
                case EPayloadType.CompressorCmd:
                case EPayloadType.DeviceUpdateCmd:
                case EPayloadType.GenericBytes:
                case EPayloadType.GetState:
                case EPayloadType.StopAll:
                case EPayloadType.DevCompChange:
                case EPayloadType.DevPropertyChange:
                case EPayloadType.DspMessageCmd:
                case EPayloadType.LedControlCmd:
                case EPayloadType.LimiterCmd:
                case EPayloadType.MeterDataCmd:
                case EPayloadType.PllMessageCmd:
                case EPayloadType.SendVersion:
                case EPayloadType.Acknowledge:
                    break;

                #endregion Never used / Not done

                // Anything not listed, including undefined numeric IDs, is logged with the
                // UnknownCommand resource format and still returns String.Empty.
                default:
                    LogError( Properties.Resources.UnknownCommand, EnumDescription.GetDescription( ( EPayloadType ) cmd.CmdID ) );
                    break;

                #endregion Specific Command Translation
            }

            return retValue;
        }

        /// <summary>
        /// Fetches the logger from LoggerService on every call and passes the format and arguments
        /// through as given.
        /// </summary>
        private static void LogError( String format, params Object[] args )
        {
            LoggerService.GetLogger().Error( format, args );
        }

        /// <summary>
        /// Builds the clear or bypass line from the FilterORBypass description and the target
        /// location only, with no value fields.
        /// </summary>
        private static String GetClearFilterCmd( IRoomResources roomModel, CCommand cmd )
        {
            // Index starts at zero so the packet is read from the first byte of cmd.Cmd. Every
            // decoder in this class uses the same pattern.
            UInt32 index = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket( cmd.Cmd, ref index );
            StringBuilder retValue = new StringBuilder();
            CClearFilter data = new CClearFilter();
            // Nothing is appended when SetPacketData returns false, so a bad packet gives an empty
            // string rather than null.
            if ( data.SetPacketData( packet ) )
            {
                retValue.AppendFormat( "{0} ", EnumDescription.GetDescription( TimpCommandId.FilterORBypass ) );
                String locationString = GetLocationString( roomModel, TimpCommandId.FilterORBypass, data.GroupID, data.GroupName, data.LocationID );
                retValue.AppendFormat( "{0}", locationString );
            }

            return retValue.ToString();
        }

        /// <summary>
        /// Builds a shelving filter line: a keyword chosen from the filter Type, the location,
        /// Frequency, FilterGain, and the Enable byte printed under the label Bypass.
        /// </summary>
        private static String GetShelveFilterCmd( IRoomResources roomModel, CCommand cmd )
        {
            UInt32 index = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket( cmd.Cmd, ref index );
            // Holds the cast of -1 until the switch picks FcutLow or FcutHigh. Any other Type
            // leaves it at that value, which is then described and passed to GetLocationString as
            // it is.
            TimpCommandId id = ( TimpCommandId ) ( -1 );
            StringBuilder retValue = new StringBuilder();
            // Constants below are looked up against the CShelvingFilterCmd type itself, not
            // against a location in the room model.
            Type t = typeof( CShelvingFilterCmd );
            CShelvingFilterCmd data = new CShelvingFilterCmd();
            if ( data.SetPacketData( packet ) )
            {
                switch ( ( EFilterType ) data.Type )
                {
                    case EFilterType.FcutLow:
                        id = TimpCommandId.FilterCutLo;
                        break;

                    case EFilterType.FcutHigh:
                        id = TimpCommandId.FilterCutHi;
                        break;
                }
                retValue.AppendFormat( "{0} ", EnumDescription.GetDescription( id ) );

                // The chosen id is passed along so that a failed location split is logged with
                // this filter's description.
                var locationString = GetLocationString( roomModel, id, data.GroupID, data.GroupName, data.LocationID );
                retValue.AppendFormat( "{0} ", locationString );

                var frequencyConst = ModelWalker.GetPropertyConstantsFromParent<Decimal>( t, "Frequency" );
                // The raw packet value goes through SnapValueInRange first, so the printed number
                // is whatever that call returns.
                Decimal frequencyValue = frequencyConst.SnapValueInRange( data.Frequency );

                // Precision sets the decimal count through an F format string. The fixed en-US
                // culture keeps a dot separator whatever the machine culture is. With Precision 1,
                // a snapped 1000 prints as 1000.0.
                retValue.AppendFormat( "Frequency {0}", frequencyValue.ToString( String.Format( "F{0}", frequencyConst.Precision ), new CultureInfo( "En-us" ) ) );
                retValue.Append( ", " );

                var filterGainConst = ModelWalker.GetPropertyConstantsFromParent<Decimal>( t, "FilterGain" );
                Decimal filterGain = filterGainConst.SnapValueInRange( data.FilterGain );

                retValue.AppendFormat( "FilterGain {0}", filterGain.ToString( String.Format( "F{0}", filterGainConst.Precision ), new CultureInfo( "En-us" ) ) );
                retValue.Append( ", " );

                // Convert.ToBoolean on a byte gives true for any nonzero value, so 0 prints False
                // and 1 or 255 prints True.
                Boolean bypass = Convert.ToBoolean( ModelWalker.GetPropertyConstantsFromParent<Byte>( t, "Enable" ).SnapValueInRange( data.Enable ) );
                retValue.AppendFormat( "Bypass {0}", bypass.ToString() );
            }

            return retValue.ToString();
        }

        /// <summary>
        /// Horn filter line: FilterHorn description, location, Frequency, then the Enable byte
        /// shown as Bypass. The keyword is fixed, so no Type switch is needed.
        /// </summary>
        private static String GetHornFilterCmd( IRoomResources roomModel, CCommand cmd )
        {
            UInt32 index = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket( cmd.Cmd, ref index );
            StringBuilder retValue = new StringBuilder();
            CHornFilterCmd data = new CHornFilterCmd();
            if ( data.SetPacketData( packet ) )
            {
                retValue.AppendFormat( "{0} ", EnumDescription.GetDescription( TimpCommandId.FilterHorn ) );
                var locationString = GetLocationString( roomModel, TimpCommandId.FilterHorn, data.GroupID, data.GroupName, data.LocationID );
                retValue.AppendFormat( "{0} ", locationString );

                Type t = typeof( CHornFilterCmd );
                var frequencyConst = ModelWalker.GetPropertyConstantsFromParent<Decimal>( t, "Frequency" );
                Decimal frequencyValue = frequencyConst.SnapValueInRange( data.Frequency );
                retValue.AppendFormat( "Frequency {0}", frequencyValue.ToString( String.Format( "F{0}", frequencyConst.Precision ), new CultureInfo( "En-us" ) ) );
                retValue.Append( ", " );
                Boolean bypass = Convert.ToBoolean( ModelWalker.GetPropertyConstantsFromParent<Byte>( t, "Enable" ).SnapValueInRange( data.Enable ) );
                retValue.AppendFormat( "Bypass {0}", bypass.ToString() );
            }

            return retValue.ToString();
        }

        /// <summary>
        /// Crossover line: keyword from the filter Type (MidLo, MidHi or MidEx), location,
        /// Frequency, Slope as a whole number, FilterSubType, then the Enable byte shown as Bypass.
        /// </summary>
        private static String GetCrossoverFilterCmd( IRoomResources roomModel, CCommand cmd )
        {
            UInt32 index = 0;
            // Stays the cast of -1 when Type is none of the three crossover kinds.
            TimpCommandId id = ( TimpCommandId ) ( -1 );
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket( cmd.Cmd, ref index );
            StringBuilder retValue = new StringBuilder();
            CCrossoverFilterCmd data = new CCrossoverFilterCmd();
            if ( data.SetPacketData( packet ) )
            {
                switch ( ( EFilterType ) data.Type )
                {
                    case EFilterType.MidLo:
                        id = TimpCommandId.FilterCrossoverMiddle;
                        break;

                    case EFilterType.MidHi:
                        id = TimpCommandId.FilterCrossoverWide;
                        break;

                    case EFilterType.MidEx:
                        id = TimpCommandId.FilterCrossover;
                        break;
                }

                retValue.AppendFormat( "{0} ", EnumDescription.GetDescription( id ) );

                var locationString = GetLocationString( roomModel, id, data.GroupID, data.GroupName, data.LocationID );
                retValue.AppendFormat( "{0} ", locationString );

                Type t = typeof( CCrossoverFilterCmd );
                var frequencyConst = ModelWalker.GetPropertyConstantsFromParent<Decimal>( t, "Frequency" );
                Decimal frequencyValue = frequencyConst.SnapValueInRange( data.Frequency );

                retValue.AppendFormat( "Frequency {0}", frequencyValue.ToString( String.Format( "F{0}", frequencyConst.Precision ), new CultureInfo( "En-us" ) ) );
                retValue.Append( ", " );
                // Slope is snapped through Decimal constants like the other numbers, but it is
                // printed as an integer rather than with the constant's precision.
                var slopeDecimal = ModelWalker.GetPropertyConstantsFromParent<Decimal>( t, "Slope" ).SnapValueInRange( data.Slope );
                Int32 slope = 0;
                try
                {
                    // Convert.ToInt32 on a Decimal rounds to the nearest integer with ties to
                    // even, so 24.5 becomes 24 and 25.5 becomes 26. A value outside the Int32
                    // range throws OverflowException, which is caught and leaves slope at 0.
                    slope = Convert.ToInt32( slopeDecimal );
                }
                catch ( Exception )
                {
                    //Ignore and move on
                }
                retValue.AppendFormat( "Slope {0}", slope.ToString( new CultureInfo( "En-us" ) ) );
                retValue.Append( ", " );
                // The sub-type is snapped as UInt16 and its decimal digits go to ValueOf as a
                // string, so a snapped 2 is passed as the text 2.
                var filterSubType = ModelWalker.GetPropertyConstantsFromParent<UInt16>( t, "FilterSubType" ).SnapValueInRange( data.FilterSubType );
                retValue.AppendFormat( "FilterSubType {0}", EnumDescription.ValueOf<EHighOrLowPassType>( filterSubType.ToString() ) );
                retValue.Append( ", " );
                Boolean bypass = Convert.ToBoolean( ModelWalker.GetPropertyConstantsFromParent<Byte>( t, "Enable" ).SnapValueInRange( data.Enable ) );
                retValue.AppendFormat( "Bypass {0}", bypass.ToString() );
            }

            return retValue.ToString();
        }

        /// <summary>
        /// Pass filter line: keyword from BandPass, HiPass or LoPass, then location, Frequency, and
        /// the Enable byte printed under the label Enable.
        /// </summary>
        private static String GetPassFilterCmd( IRoomResources roomModel, CCommand cmd )
        {
            UInt32 index = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket( cmd.Cmd, ref index );
            StringBuilder retValue = new StringBuilder();
            // Stays the cast of -1 when Type is none of the three pass kinds.
            TimpCommandId id = ( TimpCommandId ) ( -1 );
            CPassFilterCmd data = new CPassFilterCmd();
            if ( data.SetPacketData( packet ) )
            {
                switch ( ( EFilterType ) data.Type )
                {
                    case EFilterType.BandPass:
                        id = TimpCommandId.FilterBandPass;
                        break;

                    case EFilterType.HiPass:
                        id = TimpCommandId.FilterHighPass;
                        break;

                    case EFilterType.LoPass:
                        id = TimpCommandId.FilterLowPass;
                        break;
                }
                retValue.AppendFormat( "{0} ", EnumDescription.GetDescription( id ) );

                var locationString = GetLocationString( roomModel, id, data.GroupID, data.GroupName, data.LocationID );
                retValue.AppendFormat( "{0} ", locationString );

                Type t = typeof( CPassFilterCmd );
                var frequencyConst = ModelWalker.GetPropertyConstantsFromParent<Decimal>( t, "Frequency" );
                Decimal frequencyValue = frequencyConst.SnapValueInRange( data.Frequency );
                retValue.AppendFormat( "Frequency {0}", frequencyValue.ToString( String.Format( "F{0}", frequencyConst.Precision ), new CultureInfo( "En-us" ) ) );
                retValue.Append( ", " );
                Boolean bypass = Convert.ToBoolean( ModelWalker.GetPropertyConstantsFromParent<Byte>( t, "Enable" ).SnapValueInRange( data.Enable ) );
                retValue.AppendFormat( "Enable {0}", bypass.ToString() );
            }

            return retValue.ToString();
        }

        /// <summary>
        /// Names the target of a command. With groupId 0, the location ID text from ModelWalker is
        /// returned unchanged. With a nonzero groupId, the group is looked up in the room model.
        /// Fewer than three location parts give just the group name. Otherwise the text before the
        /// first dot is replaced by the group name, so group Zone with location A.B.C gives
        /// Zone.B.C.
        /// </summary>
        private static String GetLocationString( IRoomResources roomModel, TimpCommandId cmdId, UInt32 groupId, String groupName, CLocationID cLocationID )
        {
            StringBuilder retValue = new StringBuilder();
            // Computed before the group check because the group branch reuses the part of it from
            // the first dot on.
            var locationIdString = ModelWalker.LocationIDToString( roomModel, cLocationID );
            if ( groupId != 0 )
            {
                // Check if group exists in RoomR Model and is not empty
                ComponentGroup group = roomModel.GetComponentGroupByID( groupId );
                // A missing group or one without members yields an empty result, not the plain
                // location ID text.
                if ( ( group != null ) && group.HasMembers() )
                {
                    if ( cLocationID.Count < 3 )  //There isn't a Location.Object.Property Combo, so just output the Group Name
                    {
                        retValue.AppendFormat( "{0}", group.Name );
                    }
                    else
                    {
                        Int32 sepIndex = locationIdString.IndexOf( "." );
                        // A location of three or more parts whose text has no dot cannot be split.
                        // Nothing is appended and the error is logged under the command's
                        // description, so the result is empty.
                        if ( sepIndex != -1 )
                        {
                            retValue.AppendFormat( "{0}{1}", group.Name, locationIdString.Substring( sepIndex ) );
                        }
                        else
                            LogError( Properties.Resources.InvalidSourceTargetForCommand, EnumDescription.GetDescription( cmdId ) );
                    }
                }
            }
            else
            {
                retValue.AppendFormat( "{0}", locationIdString );
            }

            return retValue.ToString();
        }

        /// <summary>
        /// Notch line: FilterNotch description, location, Frequency and Bandwidth each with its own
        /// constant's precision, then the Enable byte.
        /// </summary>
        private static String GetNotchFilterCmd( IRoomResources roomModel, CCommand cmd )
        {
            UInt32 index = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket( cmd.Cmd, ref index );
            StringBuilder retValue = new StringBuilder();
            CNotchFilterCmd data = new CNotchFilterCmd();
            if ( data.SetPacketData( packet ) )
            {
                retValue.AppendFormat( "{0} ", EnumDescription.GetDescription( TimpCommandId.FilterNotch ) );
                var locationString = GetLocationString( roomModel, TimpCommandId.FilterNotch, data.GroupID, data.GroupName, data.LocationID );
                retValue.AppendFormat( "{0} ", locationString );

                Type t = typeof( CNotchFilterCmd );
                var frequencyConst = ModelWalker.GetPropertyConstantsFromParent<Decimal>( t, "Frequency" );
                Decimal frequencyValue = frequencyConst.SnapValueInRange( data.Frequency );
                retValue.AppendFormat( "Frequency {0}", frequencyValue.ToString( String.Format( "F{0}", frequencyConst.Precision ), new CultureInfo( "En-us" ) ) );
                retValue.Append( ", " );
                var bandwidthConst = ModelWalker.GetPropertyConstantsFromParent<Decimal>( t, "Bandwidth" );
                Decimal bandwidthValue = bandwidthConst.SnapValueInRange( data.Bandwidth );

                retValue.AppendFormat( "Bandwidth {0}", bandwidthValue.ToString( String.Format( "F{0}", bandwidthConst.Precision ), new CultureInfo( "En-us" ) ) );
                retValue.Append( ", " );
                Boolean bypass = Convert.ToBoolean( ModelWalker.GetPropertyConstantsFromParent<Byte>( t, "Enable" ).SnapValueInRange( data.Enable ) );
                retValue.AppendFormat( "Enable {0}", bypass.ToString() );
            }

            return retValue.ToString();
        }

        /// <summary>
        /// PEQ line: FilterPEQ description, location, then Frequency, FilterGain and Bandwidth,
        /// each snapped and formatted with its constant's precision, and finally the Enable byte.
        /// </summary>
        private static String GetPeqFilterCmd( IRoomResources roomModel, CCommand cmd )
        {
            UInt32 index = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket( cmd.Cmd, ref index );
            StringBuilder retValue = new StringBuilder();
            CPeqFilterCmd data = new CPeqFilterCmd();
            if ( data.SetPacketData( packet ) )
            {
                retValue.AppendFormat( "{0} ", EnumDescription.GetDescription( TimpCommandId.FilterPEQ ) );
                var locationString = GetLocationString( roomModel, TimpCommandId.FilterPEQ, data.GroupID, data.GroupName, data.LocationID );
                retValue.AppendFormat( "{0} ", locationString );

                Type t = typeof( CPeqFilterCmd );
                var frequencyConst = ModelWalker.GetPropertyConstantsFromParent<Decimal>( t, "Frequency" );
                Decimal frequencyValue = frequencyConst.SnapValueInRange( data.Frequency );

                retValue.AppendFormat( "Frequency {0}", frequencyValue.ToString( String.Format( "F{0}", frequencyConst.Precision ), new CultureInfo( "En-us" ) ) );
                retValue.Append( ", " );
                var gainConst = ModelWalker.GetPropertyConstantsFromParent<Decimal>( t, "FilterGain" );
                Decimal gainValue = gainConst.SnapValueInRange( data.FilterGain );
                retValue.AppendFormat( "FilterGain {0}", gainValue.ToString( String.Format( "F{0}", gainConst.Precision ), new CultureInfo( "En-us" ) ) );
                // AppendFormat with this literal has no placeholders, so it appends the comma and
                // space just as Append does.
                retValue.AppendFormat( ", " );
                var bandwidthConst = ModelWalker.GetPropertyConstantsFromParent<Decimal>( t, "Bandwidth" );
                Decimal bandwidthValue = bandwidthConst.SnapValueInRange( data.Bandwidth );
                retValue.AppendFormat( "Bandwidth {0}", bandwidthValue.ToString( String.Format( "F{0}", bandwidthConst.Precision ), new CultureInfo( "En-us" ) ) );
                retValue.Append( ", " );
                Boolean bypass = Convert.ToBoolean( ModelWalker.GetPropertyConstantsFromParent<Byte>( t, "Enable" ).SnapValueInRange( data.Enable ) );
                retValue.AppendFormat( "Enable {0}", bypass.ToString() );
            }

            return retValue.ToString();
        }

        /// <summary>
        /// Get line: keyword, location, then the property name found by ID and type at that
        /// location. Unlike most decoders, a packet that fails to load returns null rather than an
        /// empty string.
        /// </summary>
        private static String GetGetValueString( CCommand cmd, IRoomResources roomModel )
        {
            UInt32 index = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket( cmd.Cmd, ref index );
            CGetValue data = new CGetValue();
            if ( data.SetPacketData( packet ) )
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat( "{0} ", EnumDescription.GetDescription( TimpCommandId.Get ) );
                // An empty group name is passed, so the name comes from the room model group or
                // from the location ID.
                String locationString = GetLocationString( roomModel, TimpCommandId.Get, data.GroupID, String.Empty, data.LocationID );
                sb.AppendFormat( "{0} ", locationString );
                // The property lookup takes the resolved location text, not the raw ID. An empty
                // location, as from a missing or memberless group, goes into the lookup as an
                // empty string.
                var propName = ModelWalker.GetPropertyNameFromIdType( roomModel, locationString, data.PropertyID, data.PropertyTypeID );

                // A blank name is skipped, leaving the space that follows the location as the last
                // character.
                if ( !String.IsNullOrWhiteSpace( propName ) )
                    sb.Append( propName );

                return sb.ToString();
            }
            return null;
        }

        /// <summary>
        /// Set line: keyword, location, property name, then the decoded value formatted by its data
        /// type. The name and value parts are added only when PropertyID is nonzero and the
        /// location text is not blank; otherwise the line ends after the location and its trailing
        /// space.
        /// </summary>
        private static String GetSetValueString( IRoomResources roomModel, CCommand cmd )
        {
            UInt32 index = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket( cmd.Cmd, ref index );
            StringBuilder retValue = new StringBuilder();
            CSetValue data = new CSetValue();
            if ( data.SetPacketData( packet ) )
            {
                retValue.AppendFormat( "{0} ", EnumDescription.GetDescription( TimpCommandId.Set ) );
                String locationString = GetLocationString( roomModel, TimpCommandId.Set, data.GroupID, String.Empty, data.LocationID );
                retValue.AppendFormat( "{0} ", locationString );

                if ( ( data.PropertyID != 0 ) && !String.IsNullOrWhiteSpace( locationString ) )
                {
                    String propName = ModelWalker.GetPropertyNameFromIdType( roomModel, locationString, data.PropertyID, data.PropertyTypeID );
                    if ( !String.IsNullOrWhiteSpace( propName ) )
                    {
                        // The name is appended without a leading space, and each value case below
                        // adds its own, giving keyword, location, name and value separated by
                        // single spaces.
                        retValue.AppendFormat( "{0}", propName );
                    }

                    // get the Value out of the command
                    Utils.RoomrPropertyConst<Decimal> constraint;
                    // Property info is looked up even when propName is blank. A null result leaves
                    // propertyType null, and the integer cases pass that null to the formatter.
                    PropertyInfo propInfo = ModelWalker.GetPropertyInfoAtLocation( roomModel, locationString, propName );
                    Type propertyType = null;
                    if ( propInfo != null )
                    {
                        propertyType = ReflectionHelpers.GetDisplayType( propInfo );
                    }

                    // Each case below unboxes to one exact type. Unboxing only succeeds when the
                    // boxed type matches, so each case relies on BytesToObject returning that type
                    // for the given PropertyTypeID.
                    object value = C1Packet.BytesToObject( data.PropertyTypeID, data.ValueArray );
                    if ( value != null )
                    {
                        // Only the Float case formats with this culture; the other typed cases
                        // format through FormatValueWithConstraints.
                        CultureInfo cultureInfo = new CultureInfo( "en-US", true );
                        switch ( ( EDataType ) data.PropertyTypeID )
                        {
                            // Float constraints come from the room model location and property
                            // name rather than a data class type. With Precision 2, a snapped 3.5
                            // prints as 3.50.
                            case EDataType.Float:
                                constraint = ModelWalker.GetPropertyConstantsFromParent<Decimal>( roomModel, locationString, propName );
                                Decimal valueD = constraint.SnapValueInRange( ( Decimal ) value );
                                retValue.AppendFormat( " {0}", valueD.ToString( String.Format( "F{0}", constraint.Precision ), cultureInfo ) );
                                break;

                            // Boolean is the only typed case that passes null instead of
                            // propertyType to the formatter.
                            case EDataType.Boolean:
                                retValue.AppendFormat( " {0}", Utils.RoomrPropertyConverter.FormatValueWithConstraints<Boolean>( ( Boolean ) value, roomModel, locationString, propName, null ) );
                                break;

                            case EDataType.Int8:
                                retValue.AppendFormat( " {0}", Utils.RoomrPropertyConverter.FormatValueWithConstraints<Byte>( ( Byte ) value, roomModel, locationString, propName, propertyType ) );
                                break;

                            case EDataType.Int16:
                                retValue.AppendFormat( " {0}", Utils.RoomrPropertyConverter.FormatValueWithConstraints<Int16>( ( Int16 ) value, roomModel, locationString, propName, propertyType ) );
                                break;

                            case EDataType.Int32:
                                retValue.AppendFormat( " {0}", Utils.RoomrPropertyConverter.FormatValueWithConstraints<Int32>( ( Int32 ) value, roomModel, locationString, propName, propertyType ) );
                                break;

                            case EDataType.Int64:
                                retValue.AppendFormat( " {0}", Utils.RoomrPropertyConverter.FormatValueWithConstraints<Int64>( ( Int64 ) value, roomModel, locationString, propName, propertyType ) );
                                break;

                            case EDataType.UInt16:
                                retValue.AppendFormat( " {0}", Utils.RoomrPropertyConverter.FormatValueWithConstraints<UInt16>( ( UInt16 ) value, roomModel, locationString, propName, propertyType ) );
                                break;

                            case EDataType.UInt32:
                                retValue.AppendFormat( " {0}", Utils.RoomrPropertyConverter.FormatValueWithConstraints<UInt32>( ( UInt32 ) value, roomModel, locationString, propName, propertyType ) );
                                break;

                            case EDataType.UInt64:
                                retValue.AppendFormat( " {0}", Utils.RoomrPropertyConverter.FormatValueWithConstraints<UInt64>( ( UInt64 ) value, roomModel, locationString, propName, propertyType ) );
                                break;

                            // Any other data type prints the object's default text through
                            // AppendFormat, which uses the current culture because no provider is
                            // given.
                            default:
                                retValue.AppendFormat( " {0}", value );
                                break;
                        }
                    }
                }
            }

            return retValue.ToString();
        }

        /// <summary>
        /// Delay line: the Delay description followed by DelayTime. String.Format gets no provider,
        /// so the current culture formats the time. A packet that fails to load returns null.
        /// </summary>
        private static String GetDelayString( CCommand cmd )
        {
            UInt32 index = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket( cmd.Cmd, ref index );
            CMacroDelay data = new CMacroDelay();
            if ( data.SetPacketData( packet ) )
            {
                return String.Format( "{0} {1}", EnumDescription.GetDescription( TimpCommandId.Delay ), data.DelayTime );
            }

            return null;
        }

        // ReSharper disable once CyclomaticComplexity
        // ReSharper disable once FunctionComplexityOverflow
        private static String GetMatrixString( CCommand cmd, IRoomResources roomModel )
        {
            // Crosspoint line. Each side is named on its own. Group ID 0 takes the logical
            // component name for the channel. A nonzero group ID takes the room model group name
            // when the group exists with members, or else the name stored in the command.
            UInt32 index = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket( cmd.Cmd, ref index );
            StringBuilder retValue = new StringBuilder();
            CMatrixCmd data = new CMatrixCmd();
            if ( data.SetPacketData( packet ) )
            {
                String inputChannelName = String.Empty;
                String outputChannelName = String.Empty;
                if ( data.InputGroupID == 0 )
                {
                    inputChannelName = GetChannelName( roomModel, data.Crosspoint.InputChannelID, data.Crosspoint.InputRoutableType );
                }
                else
                {
                    ComponentGroup group = roomModel.GetComponentGroupByID( data.InputGroupID );
                    if ( ( group != null ) && group.HasMembers() )
                    {
                        inputChannelName = group.Name;
                    }
                    else
                    {
                        // A missing or memberless group falls back to the group name carried in
                        // the command, so this side is blank only if that stored name is empty.
                        inputChannelName = data.InputGroupName;
                    }
                }

                if ( data.OutputGroupID == 0 )
                {
                    outputChannelName = GetChannelName( roomModel, data.Crosspoint.OutputChannelID, data.Crosspoint.OutputRoutableType );
                }
                else
                {
                    ComponentGroup group = roomModel.GetComponentGroupByID( data.OutputGroupID );
                    if ( ( group != null ) && group.HasMembers() )
                    {
                        outputChannelName = group.Name;
                    }
                    else
                    {
                        outputChannelName = data.OutputGroupName;
                    }
                }

                // Normal and AudioUsb print keyword, input and output only. Audio and any other
                // value print the Xpta description, both names, the crosspoint type and the
                // attenuation. An undefined type value prints as its number, because enum
                // formatting falls back to the integer.
                switch ( (CrosspointType)data.Crosspoint.CrosspointType )
                {
                    case CrosspointType.Normal:
                    case CrosspointType.AudioUsb:
                        retValue.AppendFormat( "{0} {1} {2}", EnumDescription.GetDescription( TimpCommandId.Xpt ), inputChannelName, outputChannelName );
                        break;

                    case CrosspointType.Audio:
                    default:
                        // Attenuation is formatted against the constants of the crosspoint
                        // object's runtime type under the property name Attenuation, and
                        // surrounding white space is trimmed from the result.
                        retValue.AppendFormat( "{0} {1} {2} {3} {4}", EnumDescription.GetDescription( TimpCommandId.Xpta ), inputChannelName, outputChannelName, ( CrosspointType ) data.Crosspoint.CrosspointType, Utils.RoomrPropertyConverter.FormatValueWithConstraints( data.Crosspoint.Attenuation, data.Crosspoint.GetType(), "Attenuation" ).Trim() );
                        break;
                }
            }

            return retValue.ToString();
        }

        /// <summary>
        /// Returns the logical component name for the ID, or an empty string when the room model
        /// has no such component. An unknown channel then shows as an empty field between two
        /// spaces in the crosspoint line.
        /// </summary>
        private static String GetChannelName( IRoomResources roomModel, UInt32 p1, UInt16 p2 )
        {
            LogicalComponent comp = roomModel.GetLogicalComponent( p1 );
            if ( comp != null )
            {
                return comp.Name;
            }
            return String.Empty;
        }

        /// <summary>
        /// Run line: a keyword chosen by CommandType for File, Macro or Media, then the command
        /// name. Any other type leaves the keyword empty, so a name like Startup is printed after a
        /// single leading space.
        /// </summary>
        private static String GetRunString( CCommand cmd )
        {
            StringBuilder retValue = new StringBuilder();
            UInt32 index = 0;
            C1Packet.SPacket packet = C1Packet.ByteArrayToPacket( cmd.Cmd, ref index );
            CRunCommand data = new CRunCommand();
            if ( data.SetPacketData( packet ) )
            {
                String ident = String.Empty;
                switch ( ( RunCmdType ) data.CommandType )
                {
                    case RunCmdType.File:
                        ident = EnumDescription.GetDescription( TimpCommandId.RFile );
                        break;

                    case RunCmdType.Macro:
                        ident = EnumDescription.GetDescription( TimpCommandId.RIMacro );
                        break;

                    case RunCmdType.Media:
                        ident = EnumDescription.GetDescription( TimpCommandId.RIMedia );
                        break;
                }
                // The space is always written, even when ident is empty, and CommandName is
                // printed as it is.
                retValue.AppendFormat( "{0} {1}", ident, data.CommandName );
            }

            return retValue.ToString();
        }
    }
}
