using System.Windows.Controls;

namespace ScheduledEvents.View
{
    /// <summary>
    /// The timers tab: the room's scheduled events and the add, edit and delete buttons. Missing from the
    /// first commit; ResourcesTabViewVM creates it with a ScheduledEventsVM as its DataContext.
    /// </summary>
    public partial class ScheduledEventsUC : UserControl
    {
        public ScheduledEventsUC()
        {
            InitializeComponent();
        }
    }
}
