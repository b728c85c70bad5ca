using System.Windows.Controls.Primitives;

namespace C1_WPFControlsLibrary
{
    /// <summary>
    /// On/off toggle with a LED look; three-state, the third state standing for a mixed group.
    /// </summary>
    public class LedToggleButton : ToggleButton
    {
        public LedToggleButton()
        {
            IsThreeState = true;
        }
    }
}
