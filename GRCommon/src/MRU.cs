using System;
using System.Collections.Generic;
using System.IO;

namespace GRCommon
{
    /// <summary>
    /// Most recently used documents, newest first, kept in a text file (one path a line).
    /// </summary>
    public class MRU : RecentList<MRU.RecentFileData>
    {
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

        public MRU(string storePath, int maxCount = 10)
            : base(storePath, maxCount, StringComparison.OrdinalIgnoreCase)
        {
        }

        public List<RecentFileData> RecentFiles
        {
            get { return Entries; }
        }

        /// <summary>
        /// Puts the path at the top; a path already listed moves up, and the oldest falls off past the maximum.
        /// </summary>
        public void AddFilePath(string filepath)
        {
            Add(new RecentFileData(filepath));
        }

        public void RemoveFilePath(string filepath)
        {
            Remove(filepath);
        }

        public void RemoveAllFilePaths()
        {
            Clear();
        }

        protected override RecentFileData FromLine(string line)
        {
            return new RecentFileData(line);
        }

        protected override string ToLine(RecentFileData entry)
        {
            return entry.Filepath;
        }

        protected override string KeyOf(RecentFileData entry)
        {
            return entry.Filepath;
        }
    }
}
