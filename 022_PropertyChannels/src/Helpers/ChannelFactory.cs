/*
 * Builds the WPF view for a channel by matching the short runtime type name of the channel object,
 * constructing the matching view model and returning its ViewChannel element.
 * CreatePropertyChannel works from one property channel. CreatGroupPropertyChannel passes the
 * whole group as the property source and picks the view from the group's first channel. A type
 * name with no case returns null, so callers must handle a missing view.
 */
namespace PropertyChannels.Helpers
{
    using System.Windows;
    using PropertyChannels.Interfaces;
    using PropertyChannels.ViewModel;

    using PropertyChannels.Enumerations;

    public class ChannelFactory
    {
        public static UIElement CreatePropertyChannel(IPropertyChannel propertyChannel)
        {
            // GetType().Name is the most derived class name without its namespace, so a renamed or
            // subclassed channel type no longer matches any case and falls through to null.
            switch (propertyChannel.Channel.GetType().Name)
            {
                case "WMicrophone":
                    // Most view models here get the Adorner layout for their extended properties.
                    // The basic microphone, output and output GR cases take no layout argument.
                    var micLineInput = new MicLineInputVM(propertyChannel, propertyChannel.Channel, EExtendedPropertiesLayoutType.Adorner);
                    return micLineInput.ViewChannel;

                case "WBasicMicrophone":
                    var basicMicLineInput = new BasicMicLineInputVM(propertyChannel, propertyChannel.Channel);
                    return basicMicLineInput.ViewChannel;

                case "WInput":
                    var lineInput = new LineInputVM(propertyChannel, propertyChannel.Channel, EExtendedPropertiesLayoutType.Adorner);
                    return lineInput.ViewChannel;

                case "WOutput":
                    var output = new OutputVM(propertyChannel, propertyChannel.Channel);
                    return output.ViewChannel;

                case "WOutputGR":
                    var outputGR = new OutputGRVM(propertyChannel, propertyChannel.Channel);
                    return outputGR.ViewChannel;

                case "WSubmix":
                    var submix = new SubmixVM(propertyChannel, propertyChannel.Channel, EExtendedPropertiesLayoutType.Adorner);
                    return submix.ViewChannel;

                case "WFader":
                    var fader = new FaderVM(propertyChannel, propertyChannel.Channel, EExtendedPropertiesLayoutType.Adorner);
                    return fader.ViewChannel;

                case "WTelcoReceive":
                    var telcoRx = new TelcoRxVM(propertyChannel, propertyChannel.Channel, EExtendedPropertiesLayoutType.Adorner);
                    return telcoRx.ViewChannel;

                case "WTelcoTransmit":
                    var telcoTx = new TelcoTxVM(propertyChannel, propertyChannel.Channel, EExtendedPropertiesLayoutType.Adorner);
                    return telcoTx.ViewChannel;

                case "WBeamFormingMicrophone":
                    var beamFormingMic = new BeamFormingMicrophoneVM(propertyChannel, propertyChannel.Channel, EExtendedPropertiesLayoutType.Adorner);
                    return beamFormingMic.ViewChannel;

                // Unrecognised channel types yield null rather than throwing, so the caller
                // decides what to show.
                default:
                    return null;
            }
        }

        /// <summary>
        /// The group is handed to each view model in place of a single property channel, so one
        /// view edits every channel in the group.
        /// </summary>
        public static UIElement CreatGroupPropertyChannel(IPropertyGroup propertyGroup)
        {
            // Only the first channel's type chooses the view, so the group is assumed to hold at
            // least one channel and channels of one kind. A mixed group is shown with the first
            // channel's view.
            switch (propertyGroup.Channels[0].GetType().Name)
            {
                case "WMicrophone":
                    var micLineInput = new MicLineInputVM(propertyGroup, propertyGroup.Channels[0], EExtendedPropertiesLayoutType.Adorner);
                    return micLineInput.ViewChannel;

                case "WBasicMicrophone":
                    var basicMicLineInput = new BasicMicLineInputVM(propertyGroup, propertyGroup.Channels[0]);
                    return basicMicLineInput.ViewChannel;

                case "WInput":
                    var lineInput = new LineInputVM(propertyGroup, propertyGroup.Channels[0], EExtendedPropertiesLayoutType.Adorner);
                    return lineInput.ViewChannel;

                case "WOutput":
                    var output = new OutputVM(propertyGroup, propertyGroup.Channels[0]);
                    return output.ViewChannel;

                case "WOutputGR":
                    var outputGR = new OutputGRVM(propertyGroup, propertyGroup.Channels[0]);
                    return outputGR.ViewChannel;

                // This switch has no cases for WSubmix, WFader, WTelcoReceive or WTelcoTransmit,
                // so groups of those types reach the default and return null.
                case "WBeamFormingMicrophone":
                    var beamFormingMic = new BeamFormingMicrophoneVM(propertyGroup, propertyGroup.Channels[0], EExtendedPropertiesLayoutType.Adorner);
                    return beamFormingMic.ViewChannel;                    
                default:
                    return null;
            }
        }
    }
}
