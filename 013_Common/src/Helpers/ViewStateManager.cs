using System.Collections.Generic;

namespace Common.Helpers
{
    /// <summary>
    /// Remembers view state (such as the selected tab) by key while a kernel is open.
    /// </summary>
    public class ViewStateManager
    {
        private readonly Dictionary<string, int> _intStates = new Dictionary<string, int>();

        /// <summary>
        /// 0 for a key never set.
        /// </summary>
        public int GetStateInt(string key)
        {
            int value;
            _intStates.TryGetValue(key, out value);
            return value;
        }

        public void SetStateInt(string key, int value)
        {
            _intStates[key] = value;
        }
    }
}
