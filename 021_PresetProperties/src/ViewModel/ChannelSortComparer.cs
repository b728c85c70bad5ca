/*
 * Orders preset resources for display by three keys in turn: the rank of their routable type, then
 * group entries ahead of single channels, then name.
 */
using System.Collections.Generic;
using System.Collections;
using Common;
using static Common.Utahsystem;
namespace PresetProperties.ViewModel
{
    public class ChannelSortComparer : IComparer<PresetResourceVM>
    {
        #region IComparer<PresetResourceVM> Members

        /// <summary>
        /// Both arguments must be non-null, since their properties are read directly.
        /// </summary>
        public int Compare(PresetResourceVM x, PresetResourceVM y)
        {
            int retval;

            retval = CompareResourceType(x.RoutableType, y.RoutableType);
            if (retval != 0)
            {
                return retval;
            }

            retval = CompareGroup(x.IsGroup, y.IsGroup);
            if (retval != 0)
            {
                return retval;
            }

            // string.Compare here is culture-sensitive and places a null name before any other.
            return string.Compare(x.Name, y.Name);
        }

        int CompareGroup(bool a, bool b)
        {
            if (a == b)
            {
                return 0; // same group equal
            }

            if (a)
            {
                return -1; // first is group returns before b
            }

            return 1; // second is group returns after b
        }

        int CompareResourceType(RoutableType a, RoutableType b)
        {
            // A negative difference puts a first; for example Microphone (0) against Output (50)
            // gives -50, so microphones come before outputs.
            return ResourceTypeSortIndex(a) - ResourceTypeSortIndex(b);
        }

        int ResourceTypeSortIndex(RoutableType type)
        {
            switch (type)
            {
                case RoutableType.Microphone: return 0;
                case RoutableType.BeamformingMic: return 1;
                case RoutableType.LineInput: return 2;
                case RoutableType.Telco: return 3;
                case RoutableType.Submix: return 4;
                case RoutableType.Output: return 50;
                case RoutableType.Audioblade: return 51;
                case RoutableType.TelcoHybrid: return 52;
                case RoutableType.Fader: return 100;
                case RoutableType.InputGatingGroup: return 101;
                // Every type not listed, including Null, shares rank 150, so among them the group
                // and name keys decide the order.
                default: return 150;
            }
        }
        #endregion
    }
}
