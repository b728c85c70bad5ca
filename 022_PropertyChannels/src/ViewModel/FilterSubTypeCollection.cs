/*
 * Presents a filter's high/low-pass sub-type as strings. SelectedFilterSubType maps
 * FilterVM.FilterSubType to its description and parses text back, and FilterSubTypes lists every
 * EHighOrLowPassType description. A FilterType change on the WFilter node re-raises the selection.
 * Dispose unhooks the node.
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
    public class FilterSubTypeCollection : ViewModelSupport.ViewModelBase
    {
        FilterVM filterVM;
        WFilter _node;

        ObservableCollection<string> _filterSubTypes;

        public FilterSubTypeCollection(FilterVM filterVM, WFilter node)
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

        public string SelectedFilterSubType
        {
            get
            {
                // LowPass and HighPass map to their descriptions; any other value shows as an
                // empty string.
                switch (filterVM.FilterSubType)
                {
                    case EHighOrLowPassType.LowPass:
                        return EnumDescription.GetDescription(EHighOrLowPassType.LowPass);
                    case EHighOrLowPassType.HighPass:
                        return EnumDescription.GetDescription(EHighOrLowPassType.HighPass);
                    default:
                        return string.Empty;
                }
            }
            set
            {
                // The text is parsed back with EnumDescription.ValueOf, so it is expected to be
                // one of the descriptions listed in FilterSubTypes.
                filterVM.FilterSubType = EnumDescription.ValueOf<EHighOrLowPassType>(value);
            }
        }
        public ObservableCollection<string> FilterSubTypes
        {
            get
            {
                // Built once and cached, since the list does not depend on any filter state.
                if (_filterSubTypes == null)
                {
                    _filterSubTypes = new ObservableCollection<string>();
                    foreach (EHighOrLowPassType tipe in Enum.GetValues(typeof(EHighOrLowPassType)))
                    {
                        _filterSubTypes.Add(EnumDescription.GetDescription(tipe));
                    }
                }

                return _filterSubTypes;
            }
        }

        /// <summary>
        /// Only FilterType changes are forwarded; the selection is re-read afterwards, while the
        /// cached list stays the same.
        /// </summary>
        void _WFilterNode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string s = e.PropertyName;
            switch (s)
            {
                case "FilterType":
                    RaisePropertyChanged("SelectedFilterSubType");
                    break;
            }
        }

    }
}
