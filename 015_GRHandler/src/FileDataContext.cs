using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;
using Common;

namespace GRHandler {
     /// <summary>
     /// Owns a temporary folder and a queue of file names for one job.
     /// </summary>
     internal class FileDataContext : IDisposable {

          private List<String> _fileList;
          private String _tempDir;

          public FileDataContext() {
               TimeStamp = DateTime.Now;
               // Every constructor chains here, so the folder exists on disk as soon as the object
               // does.
               _tempDir = CreateTempDirectory();

               _fileList = new List<String>();
          }

          public FileDataContext(string connStr)
              : this() {
               ConnectString = connStr;
          }

          public FileDataContext(string cstr, string dname)
              : this(cstr) {
               ConnectString = cstr;
               DeviceName = dname;
          }

          // Destructor
          ~FileDataContext() {
               Dispose(false);
          }

          #region IDisposable Members
          // Public dispose
          public void Dispose() {
               // This calls all releases, managed and unmanaged.
               Dispose(true);
          
               // We do not need to invoke the destructor because we have just
               // released up our resources.
               GC.SuppressFinalize(this);
          }

          // Dispose, with behaviors if disposing is called from
          // public method or destructor.
          protected virtual void Dispose(bool disposing) {
               // Test for call from public method initiation.
               if (disposing) {
                    // The folder is removed only on an explicit Dispose; the finalizer path skips
                    // this, so an undisposed context leaves its folder on disk.
                    ReleaseManagedResources();
               }

               // No matter what, release any unmanaged resources in use.
               ReleaseUnmangedResources();
          }

          // Release managed resources
          private void ReleaseManagedResources() {
               Console.WriteLine("Releasing Managed Resources");
               // Remove the data files and temp directory.
               RemoveTempDirectory(_tempDir);
               // If deleting the folder throws, this line is not reached and the queue keeps its
               // names.
               _fileList.Clear();
          }

          // Release unmanaged resources
          private void ReleaseUnmangedResources() {

          }

          #endregion

          #region Properties

          public DateTime TimeStamp { get; protected set; }
          public string ConnectString { get; protected set; }
          public string DeviceName { get; protected set; }

          public string TempDirName{
               get {
                    return _tempDir;
               }
               // Dispose deletes whatever path is stored here, not necessarily the folder created
               // at construction.
               protected set {
                    _tempDir = value;
               }
          }

          public bool MoreToProcess {
               get {
                    return (_fileList.Count > 0) ? true : false;
               }
          }

          #endregion

          #region Methods

          public void AddFile(string fileToProcess) {
               _fileList.Add(fileToProcess);
          }

          public bool RemoveFile(string name) {
               if (_fileList.Contains(name)) {
                    // Remove takes only the first match, so a name added twice must be removed
                    // twice before MoreToProcess turns false.
                    _fileList.Remove(name);
                    return true;
               }
               else {
                    return false;
               }
          }

          private string CreateTempDirectory() {
               // We are going to store the files in a temporary file directory
               string tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

               if (!Directory.Exists(tempPath)) {
                    Directory.CreateDirectory(tempPath);
               }

               return tempPath;
          }

          private void RemoveTempDirectory(string tempDirPath) {
               /*
                * The call fails because the directory is not empty. It must be deleted
                * recursively to work:
                * http://msdn.microsoft.com/en-us/library/bb762914.aspx
                */
               foreach (string file in Directory.EnumerateFiles(tempDirPath, "*.*",
                    System.IO.SearchOption.AllDirectories)) {
                    File.Delete(file);
               }

               // Delete from the bottom up in case there are any sub-directories
               foreach (string dir in Directory.EnumerateDirectories(tempDirPath)) {
                    // Files are already deleted by this point; the non-recursive delete throws
                    // IOException if a directory still holds anything.
                    Directory.Delete(dir);
               }
               Directory.Delete(tempDirPath);
          }

          #endregion
     }
}
