using System.Windows;

namespace Common.Dialogs
{
    /// <summary>
    /// The program's message box, owned by the main window when there is one.
    /// </summary>
    public static class C1MessageBox
    {
        public static MessageBoxResult Show(string message, string title = "", MessageBoxButton button = MessageBoxButton.OK)
        {
            Window owner = Application.Current != null ? Application.Current.MainWindow : null;
            if (owner == null)
            {
                return MessageBox.Show(message, title, button);
            }
            return MessageBox.Show(owner, message, title, button);
        }

        public static MessageBoxResult Show(string message, string title, MessageBoxButton button, MessageBoxImage image)
        {
            Window owner = Application.Current != null ? Application.Current.MainWindow : null;
            if (owner == null)
            {
                return MessageBox.Show(message, title, button, image);
            }
            return MessageBox.Show(owner, message, title, button, image);
        }
    }
}
