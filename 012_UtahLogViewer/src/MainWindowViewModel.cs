/*
 * Backs the main window with file commands and a list of parsed syslog messages. Open shows a file
 * dialog, then reads the chosen file line by line through the syslog parser into LogMessages.
 * Close empties that list, and Exit shuts the application down. After each load or clear, change
 * notices for LogMessages, MessageCount and ShowRowCount are raised so the bound counts refresh.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using ExtendedGrid.ExtendedGridControl;
using Microsoft.Win32;
using Syslog;
using Syslog.Parser;
using SyslogViewer.ViewModel;
using ViewModelSupport;
using System.IO;

namespace UtahLogViewer
{
    public class MainWindowViewModel : ViewModelBase
    {
        private ICommand _fileOpenCmd;
        private ICommand _fileCloseCmd;
        private ICommand _fileExitCmd;
        private SyslogViewModel _syslogVM;
        /// <summary>
        /// Created once in the constructor and only cleared afterwards, so bindings keep pointing
        /// at the same collection instance.
        /// </summary>
        private ObservableCollection<SyslogMessage> _logMessages;

        public MainWindowViewModel()
        {
            // Create an entries list.
            _logMessages = new ObservableCollection<SyslogMessage>();
        }

        public SyslogViewModel DataStore
        {
            get { return (_syslogVM); }
            protected set
            {
                _syslogVM = value;
                this.RaisePropertyChanged("DataStore");
            }
        }

        #region Command Properties
        public ICommand FileOpenCommand
        {
            get
            {
                // Built on first read and cached, so every binding receives the same command
                // instance; the Close and Exit command properties follow the same pattern.
                if (_fileOpenCmd == null)
                {
                    _fileOpenCmd = new RelayCommand(param => this.ExecuteFileOpen(param),
                        param => this.CanExecuteFileOpen(param));
                }
                return (_fileOpenCmd);
            }
        }

        public ICommand FileCloseCommand
        {
            get
            {
                if (_fileCloseCmd == null)
                {
                    _fileCloseCmd = new RelayCommand(param => this.ExecuteFileClose(param),
                        param => this.CanExecuteFileClose(param));
                }
                return (_fileCloseCmd);
            }
        }

        public ICommand FileExitCommand
        {
            get
            {
                if (_fileExitCmd == null)
                {
                    _fileExitCmd = new RelayCommand(param => this.ExecuteFileExit(param),
                        param => this.CanExecuteFileExit(param));
                }
                return (_fileExitCmd);
            }
        }
        #endregion

        public ObservableCollection<SyslogMessage> LogMessages { get { return (_logMessages); } }

        #region Command Methods
        /// <summary>
        /// Returns true when the user picked a file and it was loaded, false when the dialog was
        /// dismissed without a choice.
        /// </summary>
        private Object ExecuteFileOpen(Object Param)
        {
            string docFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "LorneDex\\Converge Matrix");
            // The dialog starts in a subfolder of the user's documents folder, created here if
            // absent so InitialDirectory points at an existing path.
            if (!Directory.Exists(docFolder))
            {
                Directory.CreateDirectory(docFolder);
            }

            // Configure open file dialog box
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Title = "Locate Log Files";
            dlg.FileName = "messages";
            dlg.DefaultExt = ".dlog";
            dlg.Filter = "Device Log files (.dlog)|*.dlog|All Files (*.*)|*.*";
            dlg.InitialDirectory = docFolder;

            // Open document
            bool? result = dlg.ShowDialog();
            // ShowDialog yields a nullable bool; only an explicit true counts as a choice, so both
            // false and null return false.
            if (result == true)
            {
                this.OpenLogFile(dlg.FileName);

                return (true);
            }
            return (false);
        }

        /// <summary>
        /// Computed from the collection rather than stored, so the UI sees a new value only when a
        /// PropertyChanged notice for this name is raised.
        /// </summary>
        public int MessageCount
        {
            get
            {
                if( _logMessages == null )
                    return 0;
                return (_logMessages.Count);
            }
        }

        public bool ShowRowCount
        {
            get { return (_logMessages.Count > 0); }
        }

        private bool CanExecuteFileOpen(Object param)
        {
            return (true);
        }

        /// <summary>
        /// Enables Close only while messages are loaded; with an empty list the command stays
        /// disabled.
        /// </summary>
        private bool CanExecuteFileClose(Object param)
        {
            if (_logMessages.Count > 0)
                return (true);
            return (false);
        }

        /// <summary>
        /// Clearing the collection notifies the grid itself, but the computed count and visibility
        /// properties need explicit notices.
        /// </summary>
        private void ExecuteFileClose(Object param)
        {
            _logMessages.Clear();
            this.RaisePropertyChanged("LogMessages");
            this.RaisePropertyChanged("MessageCount");
            this.RaisePropertyChanged("ShowRowCount");
        }

        private bool CanExecuteFileExit(Object param)
        {
            return (true);
        }

        private Object ExecuteFileExit(Object param)
        {
            Application.Current.Shutdown();
            return (null);
        }

        #endregion

        /// <summary>
        /// Replaces the current messages with those parsed from filePath; the old list is emptied
        /// before reading starts.
        /// </summary>
        private void OpenLogFile(string filePath)
        {
            var parser = new SyslogParser();
            _logMessages.Clear();

            // Open the file and read it line by line.
            TextReader tReader = new StreamReader(filePath);
            string sLine = string.Empty;
            while ((sLine = tReader.ReadLine()) != null)
            {
                // Lines the parser rejects by returning null are skipped, so a file of 10 lines
                // with 3 unparsable ones yields MessageCount 7 and ShowRowCount true.
                SyslogMessage sMessage = parser.Parse(sLine);
                if (sMessage != null)
                    _logMessages.Add(sMessage);
            }
            tReader.Close();
            tReader = null;

            // Raised once after the whole file is read, so count-based bindings update with the
            // final totals.
            this.RaisePropertyChanged("LogMessages");
            this.RaisePropertyChanged("MessageCount");
            this.RaisePropertyChanged("ShowRowCount");
        }
    }
}
