/*
 * Gives a microphone's gain-control and limiter objects plus byte-valued settings, and inherits
 * INotifyPropertyChanged for change notification.
 */
using System.ComponentModel;

namespace RoomRWrappers.Interfaces
{
    public interface IWBasicMicrophone: INotifyPropertyChanged 
    {
        WAutomaticGainControl WAutomaticGainControl { get; }

        WLimiter WLimiter { get; }
        byte PhantomPowerEnable { get; set; }

        byte SpeechLevelEnable { get; set; }
        byte CoarseGain { get; set; }
    }
}
