/*
 * Provides archive, hashing and binary file helpers. CompressTranslatedFiles builds a
 * gzip-compressed tar by calling AddDirectoryFilesToArchive once for the directory and once for
 * each direct subdirectory, and both methods depend on the process-wide current directory.
 * ComputeMD5Sum hashes either bytes or a file read through ReadBinaryFile. The read and write
 * helpers log failures and report them as null or false.
 */
using System;
using ICSharpCode.SharpZipLib.Tar;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;
using Slf;
using QuaneTia;
using System.Security.Cryptography;


namespace GRHandler.Helpers
    {
    public class GRHandlerUtils
        {
        public GRHandlerUtils()
            {
            }
        /// <summary>
        /// Packs the files of fileDirectory and of its direct subdirectories into a randomly named
        /// .tgz, created inside fileDirectory. The result is the archive path with NoError, or an
        /// empty path with ArchiveCreationFailure when a directory pass returns false or throws.
        /// </summary>
        public static Tuple<string, GRHandlerReturnCodes> CompressTranslatedFiles(string solutionName, string fileDirectory)
            {
            ILogger _logger = LoggerService.GetLogger();
            TarArchive archive = null;
            // The archive is created inside the directory being packed, under a random name from
            // Path.GetRandomFileName. AddDirectoryFilesToArchive skips it so that the archive does
            // not contain itself.
            string tempFilename = Path.Combine(fileDirectory, string.Format("{0}.tgz", Path.GetRandomFileName()));
            Stream stream = File.Create(tempFilename);
            GZipOutputStream gZipStream = null;
            if (stream != null)
                {
                gZipStream = new GZipOutputStream(stream);
                // Level 1 is the fastest and lightest of the deflate levels 1 to 9.
                gZipStream.SetLevel(1);
                }
            if (gZipStream != null)
                {

                // A blocking factor of 20 means 20 records of 512 bytes each, so the output is
                // written in 10240-byte blocks.
                archive = TarArchive.CreateOutputTarArchive(gZipStream, 20);
                }

            if(archive != null)
                {
                // Every entry gets user id 0, an empty user name, group id 0 and group name
                // "None".
                archive.SetUserInfo(0, String.Empty, 0, "None");
                }

            string origDirectory = Directory.GetCurrentDirectory();
            // Needed because entries are created from bare file names, which resolve against the
            // current directory. This setting is process-wide.
            Directory.SetCurrentDirectory(fileDirectory);
            try
                {
                // Top-level files go in first, then each direct subdirectory in turn.
                // GetDirectories is not recursive here, so deeper levels are not packed, and a
                // false result from any pass ends the whole archive.
                if (AddDirectoryFilesToArchive(archive, tempFilename, fileDirectory) == true)
                    {
                    string[] directoryNames = Directory.GetDirectories(fileDirectory);
                    foreach (string dir in directoryNames)
                        {
                        if (AddDirectoryFilesToArchive(archive, tempFilename, dir) == false)
                            {
                            return new Tuple<string, GRHandlerReturnCodes>(string.Empty, GRHandlerReturnCodes.ArchiveCreationFailure);
                            }
                        }
                    }
                else
                    {
                    return new Tuple<string, GRHandlerReturnCodes>(string.Empty, GRHandlerReturnCodes.ArchiveCreationFailure);
                    }
                }
            catch (Exception eX)
                {
                _logger.Error(eX.ToString());
                Directory.SetCurrentDirectory(origDirectory);
                return new Tuple<string, GRHandlerReturnCodes>(string.Empty, GRHandlerReturnCodes.ArchiveCreationFailure);
                }
            finally
                {
                // Runs on every exit, including the early returns, so the archive is closed before
                // the caller gets the result.
                if (archive != null)
                    archive.Close();
                }
            Directory.SetCurrentDirectory(origDirectory);
            return new Tuple<string, GRHandlerReturnCodes>(tempFilename, GRHandlerReturnCodes.NoError);
            }

        public static bool AddDirectoryFilesToArchive(TarArchive archive, string archiveName, string fileDirectory)
            {
            // Each call moves the current directory to the directory it packs, so the bare names
            // used when creating entries resolve to that directory's files.
            Directory.SetCurrentDirectory(fileDirectory);
            try
                {
                string[] dirFileList = Directory.GetFiles(fileDirectory);
                foreach (string fileName in dirFileList)
                    {
                    // A substring test against the full archive path, so the archive being written
                    // is never added to itself.
                    if (archiveName.Contains(fileName) == false)
                        {
                        TarEntry tarEntry = TarEntry.CreateEntryFromFile(Path.GetFileName(fileName));
                        archive.WriteEntry(tarEntry, false);
                        }
                    }
                }
            catch (FieldAccessException)
                { 
                // Only FieldAccessException is turned into false; any other exception propagates
                // to the caller.
                return false;
                }
            return true;
            }

        public static byte [] ComputeMD5Sum (byte[] data)
        {
            return MD5.Create().ComputeHash(data);
        }

        public static byte[] ComputeMD5Sum (string filePath)
        {
            return ComputeMD5Sum (ReadBinaryFile(filePath));
        }

        public static byte[] ReadBinaryFile(string fileName)
            {
            ILogger _logger = LoggerService.GetLogger();
            byte[] data = null;
            // A missing file and a failed read, which is logged, both leave data null, so callers
            // must handle a null result.
            if (File.Exists(fileName))
                {
                try
                    {
                    FileStream fsFile = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                    data = new byte[fsFile.Length];
                    fsFile.Read(data, 0, (int)fsFile.Length);
                    fsFile.Close();
                    }
                catch (Exception eX)
                    {
                    _logger.Error(eX);
                    }
                }
            return data;
            }

        public static bool WriteBinaryFile(string fileName, byte[] data, uint length)
            {
            ILogger _logger = LoggerService.GetLogger();
            try
                {
                // CreateNew fails when the file already exists, so an existing file is not
                // overwritten; that failure is logged and gives false.
                FileStream fsFile = new FileStream(fileName, FileMode.CreateNew);
                fsFile.Write(data, 0, (int)length);
                fsFile.Close();
                }
            catch (Exception eX)
                {
                _logger.Error(eX.ToString());
                return false;
                }

            return true;
            }
        }
    }
