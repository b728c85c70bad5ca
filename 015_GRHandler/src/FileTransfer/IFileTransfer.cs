namespace GRHandler.FileTransfer
{
	using System;

	/// <summary>
	/// Generic protocol agnostic file transter interface
	/// </summary>
	public interface IFileTransfer : IDisposable
	{
		/// <summary>
		/// Transfers file to the specified URI.
		/// </summary>
		/// <param name="uri">URI to send files to.</param>
		/// <param name="fileName">Filename to send.</param>
		/// <returns>On success, null is returned; otherwise, an error occurred.</returns>
		IFileTransferError Put(string uri, string fileName);

		/// <summary>
		/// Gets file from the specified URI.
		/// </summary>
		/// <param name="uri">URI to send files to.</param>
		/// <param name="fileName">Filename to send.</param>
		/// <returns>On success, null is returned; otherwise, an error occurred.</returns>
		IFileTransferError Get(string uri, string fileName);
	}

	/// <summary>
	/// Generic protocol agnostic file transfer error interface
	/// </summary>
	public interface IFileTransferError
	{
		/// <summary>
		/// Prints string representation
		/// </summary>
		/// <returns>String rep of error object</returns>
		string ToString();
	}
}
