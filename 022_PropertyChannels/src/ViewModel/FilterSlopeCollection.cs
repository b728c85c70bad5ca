using System;
using ViewModelSupport;
using RoomRWrappers;
using System.Collections.ObjectModel;
using RoomRWrappers.Enumerations;
using Common.Converters;
using System.ComponentModel;

namespace PropertyChannels.ViewModel
{
    /// <summary>
    /// View-model for the slope combo box of one filter; which slopes are offered depends on the
    /// filter type.
    /// </summary>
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
                switch (filterVM.FilterSlope)
                {
                    case ENode_Slope.Twelve:
                        return EnumDescription.GetDescription(ENode_Slope.Twelve);
                    case ENode_Slope.Eighteen:
                        return EnumDescription.GetDescription(ENode_Slope.Eighteen);
                    case ENode_Slope.TwentyFour:
                        return EnumDescription.GetDescription(ENode_Slope.TwentyFour);
                    default:
                        return string.Empty;
                }
            }
            set
            {
                // A null is ignored, so clearing the combo selection while its list is rebuilt
                // does not change the filter's slope.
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
                // Rebuilt on every read rather than cached, so the list follows the current filter
                // type after a FilterSlopes change notice.
                _filterSlopes = new ObservableCollection<string>();
                foreach (ENode_Slope slope in Enum.GetValues(typeof(ENode_Slope)))
                {
                    // The Eighteen slope is left out only for High_Pass_w_Delay_Short; every other
                    // type gets all slopes.
                    if (slope != ENode_Slope.Eighteen || filterVM.FilterType != EFilterType.High_Pass_w_Delay_Short)
                        _filterSlopes.Add(EnumDescription.GetDescription(slope));
                }

                return _filterSlopes;
            }
        }


        /// <summary>
        /// A type change can add or remove the Eighteen entry, so both the list and the selected
        /// text are raised again.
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
