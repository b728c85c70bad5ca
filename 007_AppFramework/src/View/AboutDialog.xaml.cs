/*
 * Loads the window's XAML, then shows the localized version caption followed by the file version
 * of the executing assembly's file. That version is read again from the file on every get of
 * Version.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Reflection;

namespace AppFramework.View
{
    /// <summary>
    /// Interaction logic for AboutDialog.xaml
    /// </summary>
    public partial class AboutDialog : Window
    {
        public AboutDialog()
        {
            InitializeComponent();

            textBlockVersion.Text = Version;
        }

        public string Version
        {
            get
            {
                FileVersionInfo fvInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                return AppFramework.Properties.Resources.Version + " " + fvInfo.FileVersion;
            }
        }

    }
}
