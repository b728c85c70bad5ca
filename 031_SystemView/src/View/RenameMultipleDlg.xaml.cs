using System.Windows;
using System.Windows.Controls;

namespace SystemView.View
{
    /// <summary>
    /// Asks which list of items to rename (up to four, an empty label hides its choice), the
    /// base name, the first index and whether an underscore goes between them. OK hands these to
    /// the RenameMultipleReq handler, which closes the dialog once the names are accepted.
    /// </summary>
    public partial class RenameMultipleDlg : Window
    {
        public enum RenameItemType
        {
            First,
            Second,
            Third,
            Fourth
        }

        public delegate void RenameMultipleReqDelegate(RenameItemType itemType, string name, int index, bool useUnderscoreInName, Window renameDlg);
        public event RenameMultipleReqDelegate RenameMultipleReq;

        public RenameMultipleDlg(string firstItem, string secondItem, string thirdItem, string fourthItem)
        {
            InitializeComponent();

            SetChoice(FirstRB, firstItem);
            SetChoice(SecondRB, secondItem);
            SetChoice(ThirdRB, thirdItem);
            SetChoice(FourthRB, fourthItem);
        }

        private static void SetChoice(RadioButton choice, string label)
        {
            choice.Content = label;
            choice.Visibility = string.IsNullOrEmpty(label) ? Visibility.Collapsed : Visibility.Visible;
        }

        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            int index;
            // A start index that is not a number leaves the dialog open.
            if (!int.TryParse(IndexTB.Text, out index))
            {
                return;
            }

            RenameItemType itemType = RenameItemType.First;
            if (SecondRB.IsChecked == true)
            {
                itemType = RenameItemType.Second;
            }
            else if (ThirdRB.IsChecked == true)
            {
                itemType = RenameItemType.Third;
            }
            else if (FourthRB.IsChecked == true)
            {
                itemType = RenameItemType.Fourth;
            }

            if (RenameMultipleReq != null)
            {
                RenameMultipleReq(itemType, NameTB.Text, index, UnderscoreCB.IsChecked == true, this);
            }
        }
    }
}
