namespace GRCommon.Interfaces
{
    /// <summary>
    /// What the screens (Select, Control, Configuration, System) ask of the main window's view model:
    /// the recent-file and recent-connection lists, and the document and connect actions.
    /// </summary>
    public interface IMainVM
    {
        MRU FileMru { get; }

        ConnectionMRU ConnectMRU { get; }

        void OpenMru(string file);

        void Connect(string address);

        void NewDocument();

        void OpenDocument();
    }
}
