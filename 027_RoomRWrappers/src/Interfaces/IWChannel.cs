using System.ComponentModel;
using System.Xml.Linq;
using Common.Interfaces;
using IxteLix;

namespace RoomRWrappers.Interfaces
{
    /// <summary>
    /// Description of IWChannel.
    /// </summary>
    public interface IWChannel : INotifyPropertyChanged, System.IDisposable
    {
        #region Properties

        /// <summary>
        /// Unique ID of this object inside its parent Module.
        /// </summary>
        uint ID { get; set; }

        /// <summary>
        /// Gets or sets the gain in dB.
        /// </summary>
        decimal Gain { get; set; }

        /// <summary>
        /// Gets or sets the channel's friendly name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets whether the Channel is muted or not.
        /// </summary>
        byte Mute { get; set; }

        /// <summary>
        /// Gets the maximum gain value of the Channel.
        /// </summary>
        decimal GainMax { get; set; }

        /// <summary>
        /// Gets the minimum gain value of the Channel.
        /// </summary>
        decimal GainMin { get; set; }

        /// <summary>
        /// Returns C1Packet.SPayload of this Channel.
        /// </summary>
        C1Packet.SPayload Payload { get; set; }

        /// <summary>
        /// Retrieve a corresponding DsObject.
        /// </summary>
        CChannel DsObj { get; }

        /// <summary>
        /// Retrieve the current EditMode.
        /// </summary>
        EEditMode EditMode { get; set; }

        /// <summary>
        /// Retrieve the parameter if the Device can edit Gain and Mute when EditMode is set to Runtime.
        /// </summary>
        bool CanEditRuntime { get; set; }

        /// <summary>
        /// Retrieve Location Identification for the current Device_.
        /// </summary>
        CLocationID LocationID { get; }

        /// <summary>
        /// Retrieves the parameter when controlling the device is restricted, this allows UI to bring attention to it.
        /// </summary>
        bool AllowSendingCommands { get; set; }

        /// <summary>
        /// From a grouping standpoint for backwards compatibility this is necessary to know that this particular data type to know
        /// which group it should be associated to.
        /// </summary>
        string GroupName { get; set; }

        /// <summary>
        /// From a grouping standpoint for backwards compatibility this is necessary to know that this particular data type to
        /// know which group it should be associated to.
        /// </summary>
        uint GroupID { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Serializes this component into an XElement.
        /// </summary>
        XElement Serialize();

        /// <summary>
        /// Copy the settings of this component to a clipboard.
        /// </summary>
        void CopyToClipboard();

        /// <summary>
        /// Paste the settings from a clipboard to this component.
        /// </summary>
        void PasteFromClipboard();

        /// <summary>
        /// True if the clipboard can be pasted from.
        /// </summary>
        bool CanPasteFromClipboard();

        /// <summary>
        /// Returns this Channel settings to a default state.
        /// </summary>
        void DefaultChannel();

        /// <summary>
        /// Retrieve a corresponding DsObject.
        /// </summary>
        CChannel DsObject();

        /// <summary>
        /// Returns the <see cref="IxteLix.Constants.EDataType"/> for the channel.
        /// </summary>
        /// <returns>The corresponding DsObject type.</returns>
        IxteLix.Constants.EDataType DSObjectType();

        /// <summary>
        /// Allows consumers of the IWChannels interface to send commands.
        /// </summary>
        ICommandConsumer CommandConsumer { get; set; }

        /// <summary>
        /// Applies a value addressed by location and property id; the boolean reports whether it
        /// was applied.
        /// </summary>
        bool SetValue(CLocationID locationid, uint propertyid, object value);

        /// <summary>
        /// Loads channel state from a protocol payload; isCopy marks a copy such as a clipboard
        /// paste rather than a device update.
        /// </summary>
        bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false);

        /// <summary>
        /// Pushes a received meter reading into the channel for display.
        /// </summary>
        void SetMeter(CMeter meter);

        /// <summary>
        /// Pushes a received audio presence state into the channel.
        /// </summary>
        void SetAudioPresence(CAudioPresence audioPresence);
        #endregion
    }
}
