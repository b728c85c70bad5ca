/*
 * A user control whose Dispose passes disposal on to its DataContext when that object implements
 * IDisposable.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Model;
using PropertyChannels.Interfaces;
using PropertyChannels.ViewModel;

namespace PropertyChannels.View
{
    /// <summary>
    /// Interaction logic for BasicMicLineInput.xaml
    /// </summary>
    public partial class BasicMicLineInput 
        : UserControl, IDisposable
    {
        public BasicMicLineInput()
        {
            InitializeComponent();
        }

        public void Dispose()
        {
            // Any other DataContext, or none, makes Dispose do nothing.
            IDisposable viewModel = DataContext as IDisposable;
            if (viewModel != null)
            {
                viewModel.Dispose();
            }
        }
    }
}
