/*
 * Maps an EAudioPresenceValue to one of three brushes for a WPF binding, signalling absent,
 * present or clipping audio. The brushes are settable properties with defaults from the
 * constructor, and Convert reads them on every call, so a replaced brush applies to later
 * conversions; conversion runs one way only.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using System.Globalization;
using RoomRWrappers.Enumerations;

namespace PropertyChannels.Converters
{
    public class AudioPresenceToColorConverter : IValueConverter
    {
        #region Construction
        public Brush NotPresentBrush { get; set; }
        public Brush PresentBrush { get; set; }
        public Brush ClippingBrush { get; set; }

        public AudioPresenceToColorConverter()
        {
            // Set up a few default values
            NotPresentBrush = Brushes.Transparent;
            PresentBrush = Brushes.LimeGreen;
            ClippingBrush = Brushes.Red;

        }
        #endregion

        #region Methods
        /// <summary>
        /// Anything that is not an EAudioPresenceValue, null included, yields null rather than a
        /// brush; an enum value outside the three named cases falls back to NotPresentBrush.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // check there isn't an incorrect value type being passed in
            if (!(value is EAudioPresenceValue))
                return null;

            switch ((EAudioPresenceValue)value )
            {
                case EAudioPresenceValue.NotPresent:
                    return NotPresentBrush;

                case EAudioPresenceValue.Present:
                    return PresentBrush;

                case EAudioPresenceValue.Clipping:
                    return ClippingBrush;

                default:
                    return NotPresentBrush;
            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
