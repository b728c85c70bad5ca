using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GRCommon
{
    /// <summary>
    /// Most recently used entries, newest first, kept in a text file (one entry a line); an entry
    /// added again moves to the top, and the oldest falls off past the maximum.
    /// </summary>
    public abstract class RecentList<T>
    {
        public delegate void ChangedDelegate();

        /// <summary>
        /// Raised after the list has changed and been saved.
        /// </summary>
        public event ChangedDelegate Changed;

        private readonly string _storePath;
        private readonly int _maxCount;
        private readonly StringComparison _keyComparison;
        private readonly List<T> _entries = new List<T>();

        protected RecentList(string storePath, int maxCount, StringComparison keyComparison)
        {
            _storePath = storePath;
            _maxCount = maxCount;
            _keyComparison = keyComparison;

            if (File.Exists(_storePath))
            {
                foreach (string line in File.ReadAllLines(_storePath).Where(l => l.Length > 0).Take(_maxCount))
                {
                    _entries.Add(FromLine(line));
                }
            }
        }

        protected abstract T FromLine(string line);

        protected abstract string ToLine(T entry);

        protected abstract string KeyOf(T entry);

        protected List<T> Entries
        {
            get { return new List<T>(_entries); }
        }

        protected void Add(T entry)
        {
            _entries.RemoveAll(e => string.Equals(KeyOf(e), KeyOf(entry), _keyComparison));
            _entries.Insert(0, entry);
            if (_entries.Count > _maxCount)
            {
                _entries.RemoveRange(_maxCount, _entries.Count - _maxCount);
            }
            SaveAndNotify();
        }

        protected void Remove(string key)
        {
            _entries.RemoveAll(e => string.Equals(KeyOf(e), key, _keyComparison));
            SaveAndNotify();
        }

        protected void Clear()
        {
            _entries.Clear();
            SaveAndNotify();
        }

        private void SaveAndNotify()
        {
            string folder = Path.GetDirectoryName(_storePath);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            File.WriteAllLines(_storePath, _entries.Select(ToLine));

            if (Changed != null)
            {
                Changed();
            }
        }
    }
}
