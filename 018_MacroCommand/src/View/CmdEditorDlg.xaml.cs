using System;
using System.Windows;
using Model.Interfaces;
using PriveVel;

namespace MacroCommand.View
{
    /// <summary>
    /// Edits one command line: opens with the given text, and OK keeps the edited text as Command
    /// and closes with DialogResult true. The room, platform and editor name what the command is
    /// written for; this plain form takes them without checking the text against them (the view
    /// models check it when Command is written back).
    /// </summary>
    public partial class CmdEditorDlg : Window, IDisposable
    {
        public CmdEditorDlg(string text, IRoomResources room, UtahPlatforms platform, CmdEditorSupported editor)
        {
            InitializeComponent();

            Command = text;
            CommandTB.Text = text;
        }

        public string Command { get; private set; }

        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            Command = CommandTB.Text;
            DialogResult = true;
        }

        /// <summary>
        /// ConfigCmdVM reads Command inside a using block; the dialog holds nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
