using System;
using System.Diagnostics;
using System.ComponentModel;
/*
 *  CheckPropertyName() -> break the program when it is executed in debug mode and some wrong name is passed to the property
 *  RaisePropertyChanged() -> send view update request when the member variable is changed.
 */
namespace MacroCommand.ViewModel
{
    public abstract class ViewModelBaseSimple : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Notifies bound views. Does nothing when there are no subscribers, and the name is not
        /// checked here.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #region Debugging Aides

        /// <summary>
        /// Warns the developer if this object does not have
        /// a public property with the specified name. This 
        /// method does not exist in a Release build.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public void CheckPropertyName(string propertyName)
        {
            // Verify that the property name matches a real,  
            // public, instance property on this object.

            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                // Only compiled into DEBUG builds. In release builds, calls to this method and the
                // evaluation of their arguments are removed entirely.
                throw new Exception(string.Format("Could not find property \"{0}\"", propertyName));
            }
        }
        #endregion // Debugging Aides

    }
}
