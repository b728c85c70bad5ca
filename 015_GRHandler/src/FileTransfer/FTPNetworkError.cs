/*
 * Carries a network-level FTP failure as an IFileTransferError, built from either a WebException
 * or a message.
 */
using System;
using System.Net;

namespace GRHandler.FileTransfer
    {
    public class FTPNetworkError : IFileTransferError
        {
        private Exception _ex;
        private string _errString;

        public FTPNetworkError()
            {
            }

        public FTPNetworkError(WebException webEx) : this()
            {
            _ex = webEx;
            }

        public FTPNetworkError(string err) : this()
            {
            _errString = err;
            }

        /// <summary>
        /// Exception text takes precedence over the message; with neither set, or with a blank
        /// message, the result is an empty string.
        /// </summary>
        public override string ToString()
            {
            if (_ex != null)
                {
                return _ex.ToString();
                }

            if (!string.IsNullOrWhiteSpace (_errString))
                {
                return _errString;
                }

            return string.Empty;
            }
        }
    }
