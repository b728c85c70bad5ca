namespace GRHandler.FileTransfer
{
	using System;

	/// <summary>
	/// File transfer (with validation)
	/// </summary>
	public interface IFTAuthTransfer : IFileTransfer, IDisposable
	{
		/// <summary>
		/// Transfers file to the specified URI with the specified user name and password.
		/// </summary>
		/// <param name="uri">URI to send files to.</param>
		/// <param name="fileName">Filename to send.</param>
		/// <param name="username">Username.</param>
		/// <param name="password">Password.</param>
		/// <returns>On success, null is returned; otherwise, an error occurred.</returns>
		IFileTransferError Put(string uri, string fileName, string username, string password);

		/// <summary>
		/// Gets file from the specified URI with the specified user name and password.
		/// </summary>
		/// <param name="uri">URI to send files to.</param>
		/// <param name="fileName">Filename to send.</param>
		/// <param name="username">Username.</param>
		/// <param name="password">Password.</param>
		/// <returns>On success, null is returned; otherwise, an error occurred.</returns>
		IFileTransferError Get(string uri, string fileName, string username, string password);
	}
}
