namespace GRHandler.FileTransfer
{
	using System;
	using System.IO;
	using System.Threading;
	using Tftp.Net;

	/// <summary>
	/// TFTP file transfer (octet mode). The URI is the device's host name; the remote file carries
	/// the local file's name.
	/// </summary>
	public class TFTPTransfer : IFileTransfer
	{
		public IFileTransferError Put(string uri, string fileName)
		{
			using(Stream file = File.OpenRead(fileName))
			{
				return Run(new TftpClient(uri).Upload(Path.GetFileName(fileName)), file);
			}
		}

		public IFileTransferError Get(string uri, string fileName)
		{
			using(Stream file = File.Create(fileName))
			{
				return Run(new TftpClient(uri).Download(Path.GetFileName(fileName)), file);
			}
		}

		/// <summary>
		/// Runs one transfer to its end; null on success.
		/// </summary>
		private static IFileTransferError Run(ITftpTransfer transfer, Stream stream)
		{
			IFileTransferError error = null;
			using(ManualResetEvent done = new ManualResetEvent(false))
			{
				transfer.TransferMode = TftpTransferMode.octet;
				transfer.OnFinished += (t) => done.Set();
				transfer.OnError += (t, e) =>
				{
					NetworkError networkError = e as NetworkError;
					error = (networkError != null) ? new TFTPNetworkError(networkError.Exception) : new TFTPTransferError();
					done.Set();
				};
				transfer.Start(stream);
				done.WaitOne();
			}
			transfer.Dispose();
			return error;
		}

		public void Dispose()
		{
		}
	}

	/// <summary>
	/// Helper class to encapsulate Tftp.Net.NetworkError.
	/// </summary>
	public class TFTPNetworkError : Tftp.Net.NetworkError, IFileTransferError
	{
		/// <summary>
		/// Network error derived from Tftp.Net.NetworkError.
		/// </summary>
		/// <param name="ex">Exception caught.</param>
		public TFTPNetworkError(Exception ex)
			:
			base(ex)
		{
		}
	}

	/// <summary>
	/// Helper class to encapsulate Tftp.Net.TftpTransferError.
	/// </summary>
	public class TFTPTransferError : Tftp.Net.TftpTransferError, IFileTransferError
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public TFTPTransferError()
			:
			base()
		{
		}

		/// <summary>
		/// Converts TFTP error to string
		/// </summary>
		/// <returns>TFTPTransferError instance converted to string</returns>
		public override string ToString()
		{
			// Returns an empty string for every instance, so any log or message built from this
			// error through IFileTransferError.ToString carries no text from the underlying TFTP
			// error.
			return string.Empty;
		}
	}
}
