namespace SyslogViewer.ViewModel
{
    /// <summary>
    /// The viewer's data store view model; MainWindowViewModel.DataStore holds one (never assigned yet).
    /// </summary>
    public class SyslogViewModel
    {
    }
}
