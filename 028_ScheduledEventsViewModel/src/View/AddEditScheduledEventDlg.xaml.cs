using System.Windows;

namespace ScheduledEvents.View
{
    /// <summary>
    /// The add/edit scheduled event dialog. Missing from the first commit; ScheduledEventsVM opens it with an
    /// AddEditScheduledEventVM as its DataContext and closes it on the view model's RequestClose.
    /// </summary>
    public partial class AddEditScheduledEventDlg : Window
    {
        public AddEditScheduledEventDlg()
        {
            InitializeComponent();
        }
    }
}
