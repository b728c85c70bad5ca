/*
 * Carries an FTP transfer failure as an IFileTransferError, built from any Exception or from a
 * message.
 */
using System;

namespace GRHandler.FileTransfer
    {
    public class FTPTransferError : IFileTransferError
        {
        private Exception _ex;
        private string _errString;

        public FTPTransferError ()
            {
            }

        public FTPTransferError(Exception Ex) : this()
            {
            _ex = Ex;
            }

        public FTPTransferError(string err) : this()
            {
            _errString = err;
            }

        /// <summary>
        /// An exception, when given, supplies the text; otherwise a null or whitespace-only message
        /// yields an empty string.
        /// </summary>
        public override string ToString()
            {
            if (_ex != null)
                {
                return _ex.ToString();
                }

            if (!string.IsNullOrWhiteSpace(_errString))
                {
                return _errString;
                }

            return string.Empty;
            }
        }
    }
