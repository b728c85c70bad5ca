namespace PresetProperties.View
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for PresetPropertiesView.xaml
    /// </summary>
    public partial class PresetPropertiesView : UserControl, IDisposable
    { 

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            // Release view model.
            var disposable = this.DataContext as IDisposable;

            // A context that is not IDisposable stays attached.
            if (disposable != null)
            {
                disposable.Dispose();
                // Clearing the context makes a repeated Dispose call do nothing, so the view model
                // is disposed only once.
                this.DataContext = null;
            }
        }
    }
}
