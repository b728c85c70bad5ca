namespace GRHandler.FileTransfer
{
	using System;
	using System.IO;
	using System.Net;

	/// <summary>
	/// FTP file transfer. The URI is the device's host name; the remote file carries the local
	/// file's name.
	/// </summary>
	public class FTPTransfer : IFTAuthTransfer
	{
		public IFileTransferError Put(string uri, string fileName)
		{
			return Put(uri, fileName, string.Empty, string.Empty);
		}

		public IFileTransferError Get(string uri, string fileName)
		{
			return Get(uri, fileName, string.Empty, string.Empty);
		}

		public IFileTransferError Put(string uri, string fileName, string username, string password)
		{
			try
			{
				FtpWebRequest request = CreateRequest(uri, fileName, username, password, WebRequestMethods.Ftp.UploadFile);
				using(Stream file = File.OpenRead(fileName))
				using(Stream remote = request.GetRequestStream())
				{
					file.CopyTo(remote);
				}
				using(request.GetResponse())
				{
				}
			}
			catch(WebException webEx)
			{
				return new FTPNetworkError(webEx);
			}
			catch(Exception ex)
			{
				return new FTPTransferError(ex);
			}
			return null;
		}

		public IFileTransferError Get(string uri, string fileName, string username, string password)
		{
			try
			{
				FtpWebRequest request = CreateRequest(uri, fileName, username, password, WebRequestMethods.Ftp.DownloadFile);
				using(WebResponse response = request.GetResponse())
				using(Stream remote = response.GetResponseStream())
				using(Stream file = File.Create(fileName))
				{
					remote.CopyTo(file);
				}
			}
			catch(WebException webEx)
			{
				return new FTPNetworkError(webEx);
			}
			catch(Exception ex)
			{
				return new FTPTransferError(ex);
			}
			return null;
		}

		private static FtpWebRequest CreateRequest(string uri, string fileName, string username, string password, string method)
		{
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(string.Format("ftp://{0}/{1}", uri, Path.GetFileName(fileName)));
			request.Method = method;
			request.UseBinary = true;
			request.Credentials = new NetworkCredential(username, password);
			return request;
		}

		public void Dispose()
		{
		}
	}
}
