using static Common.Utahsystem;
using System;
using System.Collections.Generic;

namespace AudioConfigProperties.ViewModel
{
    /// <summary>
    /// This class manages how required resources are sorted for display and editing
    /// </summary>
    public class ChannelSortComparer : IComparer<AudioConfigResourceVM>
    {
        #region IComparer Members
        /// <summary>
        /// Sorts by type rank, then puts group header rows before their members, then by name. A
        /// null argument throws, because its properties are read without a check.
        /// </summary>
        public int Compare(AudioConfigResourceVM x, AudioConfigResourceVM y)
        {
            int retVal = CompareResourceType(x.RoutableType, y.RoutableType);
            if (retVal != 0)
            {
                return retVal;
            }
            // Only rows of the same type rank reach this point, so each header lands directly
            // above the items of its section.
            retVal = CompareGroup(x.IsGroup, y.IsGroup);
            if (retVal != 0)
            {
                return retVal;
            }
            // This comparison is culture-sensitive, and a null name sorts before any other name.
            return String.Compare(x.Name, y.Name);
        }

        /// <summary>
        /// Because the group items need to appear above the actual items 
        /// they are being compared to, group items will always return the 
        /// lowess number when isGroup = true
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private int CompareGroup(bool a, bool b)
        {
            if (a == b)
            {
                return 0;
            }
            if (a == true)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// This method compares resource objects by their PropertyWithRoutableType
        /// enumerator value and decides something akin to an order of importance.
        /// The farther appart the values are, the harder it has to sort
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private int CompareResourceType(RoutableType a, RoutableType b)
        {
            // the farther appart the properties are in sort index, the harder
            // it will fight to listed earlier
            return ResourceTypeSortIndex(a) - ResourceTypeSortIndex(b);
        }

        /// <summary>
        /// Defines the generic order of importance for the sort on Property types.
        /// This allows all unspecified types to be lumped together, and the specified
        /// properties to be the first ones listed.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private int ResourceTypeSortIndex(RoutableType type)
        {
            // Gaps between the sections leave room to add a type inside a section without
            // renumbering the others.
            switch (type)
            {
                // Input Section
                case RoutableType.Microphone:
                    return 0;
                case RoutableType.BeamformingMic:
                    return 1;
                case RoutableType.LineInput:
                    return 2;
                case RoutableType.AudioCodecInput:
                    return 3;
                case RoutableType.TelcoRx:
                    return 4;

                // Output Section
                case RoutableType.Output:
                    return 50;
                case RoutableType.AudioCodecOutput:
                    return 51;
                case RoutableType.TelcoTx:
                    return 52;

                // Signal Processing Section
                case RoutableType.Submix:
                    return 100;
                case RoutableType.Fader:
                    return 101;

                // Every unlisted type, including Any, shares rank 150. These rows follow the
                // faders and are ordered only by the group flag and the name.
                default:
                    return 150;
            }
        }
        #endregion

    }
}
