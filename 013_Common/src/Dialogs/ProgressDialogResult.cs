using System;
using System.ComponentModel;
using System.Linq;

namespace Common.Dialogs
{
    /// <summary>
    /// Stores the return values from a <see cref="System.Windows.Input.ICommand"/> execution from the
    /// ProgressDialog to the client.
    /// </summary>
    public class ProgressDialogResult
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressDialogResult"/> class.
        /// </summary>
        /// <param name="e">Event argument from the base ICommand's BackgroundWorker completion event.</param>
        public ProgressDialogResult(RunWorkerCompletedEventArgs e)
        {
            // Cancellation is checked before the error and the result, so exactly one of
            // Cancelled, Error or Result is set; reading e.Result on a cancelled or failed run
            // throws.
            if (e.Cancelled)
            {
                Cancelled = true;
                return;
            }

            if (e.Error != null)
            {
                Error = e.Error;
                return;
            }

            // Reached only when the run finished normally; the result may still be null.
            Result = e.Result;
        }
        #endregion //Construction

        #region Public Properties

        /// <summary>
        /// Gets the background process result set by the <see cref="System.Windows.Input.ICommand"/>.
        /// </summary>
        public object Result { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the process was cancelled at the user's request.
        /// </summary>
        public bool Cancelled { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the process failed because of an exception.
        /// </summary>
        public Exception Error { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ProgressDialogResult"/> represents
        /// a failed operation.
        /// </summary>
        public bool OperationFailed
        {
            // A cancelled run does not count as failed; callers check Cancelled separately.
            get { return Error != null; }
        }
        #endregion //Public Properties
    }
}
