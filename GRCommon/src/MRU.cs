using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GRCommon
{
    /// <summary>
    /// Most recently used documents, newest first, kept in a text file (one path a line).
    /// </summary>
    public class MRU
    {
        public delegate void ChangedDelegate();

        /// <summary>
        /// Raised after the list has changed and been saved.
        /// </summary>
        public event ChangedDelegate Changed;

        public class RecentFileData
        {
            public RecentFileData(string filepath)
            {
                Filepath = filepath;
            }

            public string Filepath { get; private set; }

            public string FileName
            {
                get { return Path.GetFileName(Filepath); }
            }
        }

        private readonly string _storePath;
        private readonly int _maxCount;
        private readonly List<RecentFileData> _recentFiles = new List<RecentFileData>();

        public MRU(string storePath, int maxCount = 10)
        {
            _storePath = storePath;
            _maxCount = maxCount;

            if (File.Exists(_storePath))
            {
                foreach (string line in File.ReadAllLines(_storePath).Where(l => l.Length > 0).Take(_maxCount))
                {
                    _recentFiles.Add(new RecentFileData(line));
                }
            }
        }

        public List<RecentFileData> RecentFiles
        {
            get { return new List<RecentFileData>(_recentFiles); }
        }

        /// <summary>
        /// Puts the path at the top; a path already listed moves up, and the oldest falls off past the maximum.
        /// </summary>
        public void AddFilePath(string filepath)
        {
            _recentFiles.RemoveAll(f => string.Equals(f.Filepath, filepath, StringComparison.OrdinalIgnoreCase));
            _recentFiles.Insert(0, new RecentFileData(filepath));
            if (_recentFiles.Count > _maxCount)
            {
                _recentFiles.RemoveRange(_maxCount, _recentFiles.Count - _maxCount);
            }
            SaveAndNotify();
        }

        public void RemoveFilePath(string filepath)
        {
            _recentFiles.RemoveAll(f => string.Equals(f.Filepath, filepath, StringComparison.OrdinalIgnoreCase));
            SaveAndNotify();
        }

        public void RemoveAllFilePaths()
        {
            _recentFiles.Clear();
            SaveAndNotify();
        }

        private void SaveAndNotify()
        {
            string folder = Path.GetDirectoryName(_storePath);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            File.WriteAllLines(_storePath, _recentFiles.Select(f => f.Filepath));

            if (Changed != null)
            {
                Changed();
            }
        }
    }
}
