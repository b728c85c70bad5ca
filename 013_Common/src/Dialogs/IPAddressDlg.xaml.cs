using System.Windows;
using System.Windows.Controls;

namespace Common.Dialogs
{
    /// <summary>
    /// Interaction logic for IPAddressDlg.xaml
    /// </summary>
    public partial class IPAddressDlg : Window
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="IPAddressDlg"/> class.
        /// </summary>
        public IPAddressDlg()
        {
            InitializeComponent();
        }
        #endregion // Construction

        #region Properties

        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        /// <value>The IP address.</value>
        public string IPAddress { get; set; }
        #endregion // Properties

        #region Event Handlers

        /// <summary>
        /// Handles the Click event of the Button control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            IPAddress = IPAddressTextBox.Text;
            // Setting DialogResult makes ShowDialog return true; closing the window any other way
            // makes it return false.
            DialogResult = true;
            this.Close();
        } 
        #endregion // Event Handlers

        #region Public Methods

        /// <summary>
        /// Gets the IP address.
        /// </summary>
        /// <param name="ipAddress">The IP address.</param>
        /// <param name="title">The title.</param>
        public static bool GetIPAddress(ref string ipAddress, string title = "")
        {
            IPAddressDlg dlg = new IPAddressDlg();
            dlg.IPAddress = ipAddress;
            dlg.Title = title;
            dlg.Owner = Application.Current.MainWindow;
            // After a modal dialog closes, ShowDialog returns true or false, never null, so
            // reading Value does not throw.
            bool res = dlg.ShowDialog().Value;
            if (res)
            {
                // Validation runs only after OK and shows the rule's own message; an invalid entry
                // returns false before ipAddress is assigned, so it keeps its old value.
                System.Windows.Controls.ValidationResult validationResult = new Common.ValidationRules.IPv4ValidationRule().Validate(dlg.IPAddress, System.Globalization.CultureInfo.CurrentCulture);
                if (!validationResult.IsValid)
                {
                    C1MessageBox.Show((string)validationResult.ErrorContent);
                    return false;
                }
            }

            // On cancel dlg.IPAddress still holds the passed-in value, so ipAddress is unchanged.
            ipAddress = dlg.IPAddress; 
            return res;
        }
        #endregion // Public Methods
    }
}
