/*
 * A WPF user control that loads its XAML layout and, when disposed, disposes its data context if
 * that object is disposable.
 */
using Common;
using System;
using System.Windows.Controls;

namespace Info.View
{
    /// <summary>
    /// Interaction logic for InfoView.xaml
    /// </summary>
    public partial class InfoView : UserControl, IDisposable
    {
        public InfoView()
        {
            this.InitializeComponent();
        }

        public void Dispose()
        {
            IDisposable disposableViewModel = this.DataContext as IDisposable;
            // When the data context is null or not disposable, nothing is disposed and the data
            // context stays set.
            if (disposableViewModel != null)
            {
                disposableViewModel.Dispose();
                // Clearing it detaches the bindings from the disposed object.
                this.DataContext = null;
            }
        }
    }
}
