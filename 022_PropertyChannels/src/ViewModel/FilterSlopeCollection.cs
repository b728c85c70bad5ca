/*
 * Presents one filter's slope as strings for selection. SelectedFilterSlope maps
 * FilterVM.FilterSlope to its enum description and parses text back, while FilterSlopes builds the
 * list of allowed descriptions. A FilterType change on the WFilter node re-raises both properties,
 * so the view re-reads the list and the selection. Dispose unhooks the node.
 */
using System;
using ViewModelSupport;
using RoomRWrappers;
using System.Collections.ObjectModel;
using RoomRWrappers.Enumerations;
using Common.Converters;
using System.ComponentModel;

namespace PropertyChannels.ViewModel
{
    public class FilterSlopeCollection : ViewModelSupport.ViewModelBase
    {
        FilterVM filterVM;
        WFilter _node;

        ObservableCollection<string> _filterSlopes;

        public FilterSlopeCollection(FilterVM filterVM, WFilter node)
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

        public string SelectedFilterSlope
        {
            get
            {
                // Only the 12, 18 and 24 dB slopes have text; any other value shows as an empty
                // string.
                switch (filterVM.FilterSlope)
                {
                    case ENode_Slope.dB12:
                        return EnumDescription.GetDescription(ENode_Slope.dB12);
                    case ENode_Slope.dB18:
                        return EnumDescription.GetDescription(ENode_Slope.dB18);
                    case ENode_Slope.dB24:
                        return EnumDescription.GetDescription(ENode_Slope.dB24);
                    default:
                        return string.Empty;
                }
            }
            set
            {
                // A null selection is ignored, leaving FilterSlope as it was.
                if (value != null)
                {
                    filterVM.FilterSlope = EnumDescription.ValueOf<ENode_Slope>(value);
                }
            }
        }
        public ObservableCollection<string> FilterSlopes
        {
            get
            {
                // Rebuilt on every read, so after a FilterType change the view receives a new list
                // that matches the current type.
                _filterSlopes = new ObservableCollection<string>();
                foreach (ENode_Slope slope in Enum.GetValues(typeof(ENode_Slope)))
                {
                    // The 18 dB slope is left out only for Linkwitz-Riley (12 or 24 dB); every other
                    // type gets all slopes.
                    if (slope != ENode_Slope.dB18 || filterVM.FilterType != EFilterType.LinkwitzRileyCrossover)
                        _filterSlopes.Add(EnumDescription.GetDescription(slope));
                }

                return _filterSlopes;
            }
        }


        /// <summary>
        /// Only FilterType matters here, because it decides whether the 18 dB slope is offered.
        /// </summary>
        void _WFilterNode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string s = e.PropertyName;
            switch (s)
            {
                case "FilterType":
                    RaisePropertyChanged("FilterSlopes");
                    RaisePropertyChanged("SelectedFilterSlope");
                    break;
            }
        }
    }
}
