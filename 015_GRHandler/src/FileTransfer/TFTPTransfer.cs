namespace GRHandler.FileTransfer
{
	using System;
	using Tftp.Net;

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
