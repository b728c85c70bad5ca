namespace PresetProperties.View
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for PresetPropertiesView.xaml
    /// </summary>
    public partial class PresetPropertiesView : UserControl
    {
        #region ctor

        /// <summary>
        /// Constructor.
        /// </summary>
        public PresetPropertiesView()
        {
            // Loads the XAML and creates listViewResouces and textBlockSelection; both fields are
            // null before this call.
            InitializeComponent();
        }
        #endregion // ctor
    }
}
