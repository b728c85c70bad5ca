/*
 * Presents a filter's type as strings. The list of choices depends on the kind of channel behind
 * the filter's group. SelectedFilterType maps FilterVM.FilterType to its description and parses
 * text back as EFilterType. The list is built on first read, sorted with FilterTypeComparer and
 * cached. A FilterType change on the WFilter node re-raises the selection, and Dispose unhooks the
 * node.
 */
using System;
using System.Collections.Generic;
using ViewModelSupport;
using RoomRWrappers;
using System.Collections.ObjectModel;
using RoomRWrappers.Enumerations;
using Common.Converters;
using System.ComponentModel;

namespace PropertyChannels.ViewModel
{
    public class FilterTypeCollection : ViewModelSupport.ViewModelBase
    {
        FilterVM filterVM;
        WFilter _node;

        ObservableCollection<string> _filterTypes;

        public FilterTypeCollection(FilterVM filterVM, WFilter node)
        {
            this.filterVM = filterVM;
            _node = node;
            _node.PropertyChanged += new PropertyChangedEventHandler(_WFilterNode_PropertyChanged);

        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _node.PropertyChanged -= new PropertyChangedEventHandler(_WFilterNode_PropertyChanged);
        }

        public string SelectedFilterType
        {
            get
            {
                // Each listed EFilterType member maps to its description; a value outside these
                // cases shows as an empty string.
                switch (filterVM.FilterType)
                {
                    case EFilterType.AllPass:
                        return EnumDescription.GetDescription(EFilterType.AllPass);
                    case EFilterType.BesselCrossover:
                        return EnumDescription.GetDescription(EFilterType.BesselCrossover);
                    case EFilterType.ButterworthCrossover:
                        return EnumDescription.GetDescription(EFilterType.ButterworthCrossover);
                    case EFilterType.CDHorn:
                        return EnumDescription.GetDescription(EFilterType.CDHorn);
                    case EFilterType.HighPass:
                        return EnumDescription.GetDescription(EFilterType.HighPass);
                    case EFilterType.HighShelving:
                        return EnumDescription.GetDescription(EFilterType.HighShelving);
                    case EFilterType.LinkwitzRileyCrossover:
                        return EnumDescription.GetDescription(EFilterType.LinkwitzRileyCrossover);
                    case EFilterType.LowPass:
                        return EnumDescription.GetDescription(EFilterType.LowPass);
                    case EFilterType.LowShelving:
                        return EnumDescription.GetDescription(EFilterType.LowShelving);
                    case EFilterType.None:
                        return EnumDescription.GetDescription(EFilterType.None);
                    case EFilterType.Notch:
                        return EnumDescription.GetDescription(EFilterType.Notch);
                    case EFilterType.PEQ:
                        return EnumDescription.GetDescription(EFilterType.PEQ);
                    default:
                        return string.Empty;
                }
            }
            set
            {
                // Text from any of the three possible lists is parsed as an EFilterType
                // description.
                filterVM.FilterType = EnumDescription.ValueOf<EFilterType>(value);
            }
        }
        public ObservableCollection<string> FilterTypes
        {
            get
            {
                // The channel kind is checked only on the first read; the cached list is reused
                // afterwards, even if the channel changes.
                if (_filterTypes == null)
                {
                    List<string> collection = new List<string>();
                    // Microphones get EBasicMicFilterType, WOutputGR channels get
                    // EOutputGRFilterType, and any other channel gets the full EFilterType set.
                    if (filterVM.GroupVM._refChannel is WBasicMicrophone)
                    {
                        foreach (EBasicMicFilterType type in Enum.GetValues(typeof(EBasicMicFilterType)))
                        {
                            collection.Add(EnumDescription.GetDescription(type));
                        }
                    }
                    else if (filterVM.GroupVM._refChannel is WOutputGR)
                    {
                        foreach (EOutputGRFilterType type in Enum.GetValues(typeof(EOutputGRFilterType)))
                        {
                            collection.Add(EnumDescription.GetDescription(type));
                        }
                    }
                    else
                    {
                        foreach (EFilterType type in Enum.GetValues(typeof(EFilterType)))
                        {
                            collection.Add(EnumDescription.GetDescription(type));
                        }
                    }

                    // Entries appear in ordinal order of their description text rather than in
                    // enum declaration order.
                    collection.Sort(new FilterTypeComparer());

                    _filterTypes = new ObservableCollection<string>(collection);
                }

                return _filterTypes;
            }
        }

        /// <summary>
        /// Only FilterType changes are re-raised; the list is not rebuilt.
        /// </summary>
        void _WFilterNode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string s = e.PropertyName;
            switch (s)
            {
                case "FilterType":
                    RaisePropertyChanged("SelectedFilterType");
                    break;
            }
        }
    }

    /// <summary>
    /// Orders strings by ordinal character code, so the result does not vary with culture and
    /// capitals sort before lower case, e.g. "Z" before "a".
    /// </summary>
    public class FilterTypeComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return string.CompareOrdinal(x, y);
        }
    }
}
