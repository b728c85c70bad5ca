/*
 * User control that, when disposed, also disposes its DataContext if that object is disposable.
 */
namespace PropertyChannels.View
{
    using System;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for OutputGR.xaml
    /// </summary>
    public partial class OutputGR : UserControl, IDisposable
    {
        public OutputGR()
        {
            this.InitializeComponent();
        }
        
        public void Dispose()
        {
            // The as cast yields null for a missing or non-disposable DataContext, so Dispose then
            // does nothing.
            IDisposable suspect = this.DataContext as IDisposable;
            if (suspect != null)
            {
                suspect.Dispose();
            }
        }
    }
}
