/*
 * Routes file uploads and downloads to an FTP or TFTP transfer object, creating a new one for each
 * call and disposing it afterwards. The four-argument overloads always use FTP with the user name
 * and password passed in that call. The two-argument overloads use FTP with the credentials stored
 * by the credentials constructor, and use TFTP after the parameterless constructor.
 */
using GRHandler.FileTransfer;
using System;
using System.Net;

namespace GRHandler.FileTransfer
{
    /// <summary>
    /// overriding class for dual purpose file transfer...
    /// </summary>
    public class FileTransfer : IFTAuthTransfer, IFileTransfer, IDisposable
    {
        NetworkCredential _credentails;
        bool _useFTP;

        public FileTransfer()
        {

        }

        public FileTransfer(NetworkCredential creds)
        {
            // Copies only the user name and password into a new credential; a null creds throws
            // here.
            _credentails = new NetworkCredential(creds.UserName, creds.Password);

            _useFTP = true;
        }

        ~FileTransfer() { this.Dispose(false); }


        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);

        }

        /// <summary>
        /// Called from Dispose, both release steps run; called from the finalizer, only the
        /// unmanaged step runs.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseManagedResources();
            }

            ReleaseUnmangedResources();
        }

        private void ReleaseManagedResources()
        {
        }

        private void ReleaseUnmangedResources()
        {
        }


        public IFileTransferError Put(string uri, string fileName, string username, string password)
        {
            using (FTPTransfer fau = new FTPTransfer())
            {
                // The using block disposes the FTP object once its error result has been taken.
                return ((IFTAuthTransfer)fau).Put(uri, fileName, username, password);
            }
        }


        public IFileTransferError Get(string uri, string fileName, string username, string password)
        {
            using (FTPTransfer fag = new FTPTransfer())
            {
                return ((IFTAuthTransfer)fag).Get(uri, fileName, username, password);
            }
        }

        #region IFileTransfer Members

        public IFileTransferError Put(string uri, string fileName)
        {
            IFileTransferError ft_error = null;
            IFileTransfer ft = null;
            
            // The credentials constructor is the only place that sets either field, so FTP is
            // chosen exactly when that constructor was used; otherwise TFTP runs with no login.
            if ((_credentails != null) || _useFTP)
            {
                ft = new FTPTransfer();
                ft_error = (ft as IFTAuthTransfer).Put(uri, fileName, _credentails.UserName, _credentails.Password);
            }
            else
            {
                ft = new TFTPTransfer();
                ft_error = ft.Put(uri, fileName);
            }

            if (ft != null) ft.Dispose();
            

            return ft_error;
        }

        /// <summary>
        /// Chooses FTP or TFTP by the same rule as Put.
        /// </summary>
        public IFileTransferError Get(string uri, string fileName)
        {
            IFileTransferError ft_error = null;
            IFileTransfer ft = null;

            if ((_credentails != null) || _useFTP)
            {
                ft = new FTPTransfer();
                ft_error = (ft as IFTAuthTransfer).Get(uri, fileName, _credentails.UserName, _credentails.Password);
            }
            else
            {
                ft = new TFTPTransfer();
                ft_error = ft.Get(uri, fileName);
            }

            if (ft != null) ft.Dispose();

            return ft_error;
        }
        #endregion
    }

  
}
