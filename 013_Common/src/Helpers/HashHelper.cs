using System.Collections.Generic;

namespace Common.Helpers
{
    /// <summary>
    /// Hash codes combined from several values, for GetHashCode overrides that compare the same
    /// fields as their Equals. A null value counts as 0.
    /// </summary>
    public static class HashHelper
    {
        public static int GetHashCode<T1, T2>(T1 arg1, T2 arg2)
        {
            unchecked
            {
                return 31 * Hash(arg1) + Hash(arg2);
            }
        }

        public static int GetHashCode<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3)
        {
            unchecked
            {
                return 31 * GetHashCode(arg1, arg2) + Hash(arg3);
            }
        }

        /// <summary>
        /// The same for every order of the same items, so collections that hold the same items
        /// in another order hash alike.
        /// </summary>
        public static int GetHashCodeForOrderNoMatterCollection<T>(this IEnumerable<T> list)
        {
            unchecked
            {
                int hash = 0;
                int count = 0;
                foreach (T item in list)
                {
                    hash += Hash(item);
                    count++;
                }
                return 31 * hash + count;
            }
        }

        private static int Hash<T>(T value)
        {
            return value == null ? 0 : value.GetHashCode();
        }
    }
}
