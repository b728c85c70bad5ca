using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Common.ValidationRules;

namespace Common.Dialogs
{
    /// <summary>
    /// Interaction logic for AddRenameItmDlg.xaml
    /// </summary>
    public partial class AddRenameItmDlg : Window
    {
        #region Enums

        public enum ItemChangeType
        {
            Rename,
            New,
            DefaultNew
        }
        #endregion // Enums

        #region Delegates / Events

        public delegate void AddRenameItemDelegate(ItemChangeType changeType, string oldItemName, string newItemName);

        /// <summary>
        /// Raised once when OK succeeds, with the dialog type, the current name (empty if none was
        /// given) and the entered name.
        /// </summary>
        public event AddRenameItemDelegate AddRenameItemReq;
        #endregion // Delegates / Events

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="AddRenameItmDlg"/> class.
        /// </summary>
        /// <param name="dlgType">Type of the DLG.</param>
        /// <param name="currItemName">Name of the curr item.</param>
        /// <param name="itemNames">The item names.</param>
        /// <param name="maxNameLength">Maximum length of the name.</param>
        /// <param name="itemTypeName">Name of the item type.</param>
        public AddRenameItmDlg(ItemChangeType dlgType, string currItemName, List<string> itemNames, int maxNameLength, string itemTypeName)
        {
            InitializeComponent();
            _dlgType = dlgType;

            // A null current name becomes empty so the equality test in okBtn_Click compares
            // against a string; the Rename label still shows the caller's value as given.
            if (currItemName != null)
            {
                _currItemName = currItemName;
            }
            else
            {
                _currItemName = "";
            }

            // The text box enforces the length limit as the user types.
            newItemNameTB.MaxLength = maxNameLength;
            newItemNameTB.UpdateLayout();
            _itemTypeName = itemTypeName;
            // The names are copied, so later changes to the caller's list do not affect the
            // duplicate check.
            _itemNames = new List<string>();

            if (itemNames != null && itemNames.Count > 0)
            {
                foreach (string nm in itemNames)
                {
                    _itemNames.Add(nm);
                }
            }

            NewItemNameLbl.Content = Properties.Resources.AddRenameItemDlgName;

            switch (_dlgType)
            {
                case ItemChangeType.Rename:
                    this.Title = Properties.Resources.AddRenameDlgRenameDlgTitle + " " + _itemTypeName;
                    CurrentNameLbl.Content = Properties.Resources.AddRenameItemDlgCurrName;
                    oldNameTB.Text = currItemName;
                    break;
                case ItemChangeType.New:
                    this.Title = Properties.Resources.AddRenameItemDlgAdd + " " + _itemTypeName;
                    oldNameTB.Visibility = System.Windows.Visibility.Hidden;
                    CurrentNameLbl.Visibility = System.Windows.Visibility.Hidden;
                    break;
                case ItemChangeType.DefaultNew:
                    this.Title = Properties.Resources.AddRenameItemDlgAdd + " " + _itemTypeName;
                    // The suggested name is preselected so typing replaces it.
                    newItemNameTB.Text = currItemName;
                    newItemNameTB.SelectAll();
                    oldNameTB.Visibility = System.Windows.Visibility.Hidden;
                    CurrentNameLbl.Visibility = System.Windows.Visibility.Hidden;
                    break;
            }
        }
        #endregion // Construction

        #region Properties

        /// <summary>
        /// Gets or sets the name of the item.
        /// </summary>
        /// <value>The name of the item.</value>
        public string ItemName { get; set; }

        /// <summary>
        /// Gets the maximum length of the name.
        /// </summary>
        /// <value>The maximum length of the name.</value>
        public int MaxNameLength { get; private set; }
        #endregion // Properties

        #region Event Handlers

        /// <summary>
        /// Handles the Click event of the okBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void okBtn_Click(object sender, RoutedEventArgs e)
        {
            // Any failing validation rule stops here before the uniqueness check, and the dialog
            // stays open.
            if (!DialogValidator.IsValid(this))
            {
                return;
            }

            // A name already in the list is rejected unless it equals the current name, so
            // renaming an item to its own name is allowed. The comparison is case-sensitive.
            if (_itemNames.Contains(ItemName) && ItemName != _currItemName)
            {
                C1MessageBox.Show(_itemTypeName + " " + Properties.Resources.ItemNameAlreadyExistsError, Properties.Resources.NameErrDlgTitle);
                // Focus returns to the name box and the dialog stays open for another try.
                FocusManager.SetFocusedElement(this, newItemNameTB);
                return;
            }

            // The request is raised only after both checks pass, and the dialog then closes
            // whether or not anyone handled it. Cancel closes without raising it.
            if (AddRenameItemReq != null)
            {
                AddRenameItemReq(_dlgType, _currItemName, ItemName);
            }

            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the cancelBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void cancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion // Event Handlers

        #region Member Variables

        private ItemChangeType _dlgType;

        /// <summary>
        /// Name of the current item.
        /// </summary>
        private string _currItemName;

        private List<string> _itemNames;

        private string _itemTypeName; 
        #endregion // Member Variables
    }
}
