using System.ComponentModel;
using System.Windows;
using RoomRWrappers;
using RoomRWrappers.Enumerations;
using RoomRWrappers.Interfaces;
using ViewModelSupport;

namespace PropertyChannels.ViewModel
{
    /// <summary>
    /// View model for one filter of a filter group: its settings, its node on the graph (placed by
    /// frequency and gain) and its combo-box lists.
    /// </summary>
    public class FilterVM : ViewModelBase
    {
        /// <summary>
        /// Half the node's size in the graph template: the node's margin is its centre less this.
        /// </summary>
        private const double NodeOffset = 6.0;

        private FilterGroupVM _groupVM;
        private WFilter _node;
        private LogGraphVM _graph;
        private bool _isAutoSync;
        private bool _selected;
        private Visibility _indeterminate = Visibility.Hidden;
        private FilterTypeCollection _filterTypes;
        private FilterSubTypeCollection _filterSubTypes;
        private FilterSlopeCollection _filterSlopes;

        public FilterVM(FilterGroupVM groupVM, WFilter node, LogGraphVM graph, bool isAutoSync, EEditMode editMode)
        {
            _groupVM = groupVM;
            _node = node;
            _graph = graph;
            _isAutoSync = isAutoSync;
            _filterTypes = new FilterTypeCollection(this, node);
            _filterSubTypes = new FilterSubTypeCollection(this, node);
            _filterSlopes = new FilterSlopeCollection(this, node);
            _node.PropertyChanged += new PropertyChangedEventHandler(node_PropertyChanged);
            _graph.PropertyChanged += new PropertyChangedEventHandler(graph_PropertyChanged);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _node.PropertyChanged -= new PropertyChangedEventHandler(node_PropertyChanged);
            _graph.PropertyChanged -= new PropertyChangedEventHandler(graph_PropertyChanged);
            _filterTypes.Dispose();
            _filterSubTypes.Dispose();
            _filterSlopes.Dispose();
        }

        public FilterGroupVM GroupVM
        {
            get { return _groupVM; }
        }

        public WFilter Node
        {
            get { return _node; }
        }

        public FilterTypeCollection FilterTypes
        {
            get { return _filterTypes; }
        }

        public FilterSubTypeCollection FilterSubTypes
        {
            get { return _filterSubTypes; }
        }

        public FilterSlopeCollection FilterSlopes
        {
            get { return _filterSlopes; }
        }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                RaisePropertyChanged("Selected");
            }
        }

        /// <summary>
        /// Visible while the channels being edited disagree on this filter.
        /// </summary>
        public Visibility Indeterminate
        {
            get { return _indeterminate; }
            set
            {
                _indeterminate = value;
                RaisePropertyChanged("Indeterminate");
            }
        }

        public EFilterType FilterType
        {
            get { return _node.FilterType; }
            set
            {
                _node.FilterType = value;
                MakeSame();
            }
        }

        public bool Enable
        {
            get { return _node.Enable; }
            set
            {
                _node.Enable = value;
                MakeSame();
            }
        }

        public decimal Bandwidth
        {
            get { return _node.Bandwidth; }
            set
            {
                _node.Bandwidth = value;
                MakeSame();
            }
        }

        public ENode_Slope FilterSlope
        {
            get { return _node.FilterSlope; }
            set
            {
                _node.FilterSlope = value;
                MakeSame();
            }
        }

        public EHighOrLowPassType FilterSubType
        {
            get { return _node.FilterSubType; }
            set
            {
                _node.FilterSubType = value;
                MakeSame();
            }
        }

        /// <summary>
        /// Where the node sits on the graph: across by frequency, down by gain. Moving the node
        /// sets both.
        /// </summary>
        public Thickness NodeMargin
        {
            get
            {
                return new Thickness(_graph.getX((double)_node.Frequency) - NodeOffset, _graph.getY((double)_node.FilterGain) - NodeOffset, 0, 0);
            }
            set
            {
                _node.Frequency = (decimal)_graph.getFrequency(value.Left + NodeOffset);
                _node.FilterGain = (decimal)_graph.getGain(value.Top + NodeOffset);
                MakeSame();
            }
        }

        /// <summary>
        /// Tells the group that the user picked this filter's node.
        /// </summary>
        public void NodeSelected()
        {
            RaisePropertyChanged("NodeSelected");
        }

        /// <summary>
        /// With auto sync, an edit made here is copied to the same filter of every channel.
        /// </summary>
        private void MakeSame()
        {
            if (_isAutoSync)
            {
                RaisePropertyChanged("MakeSameOnFilter");
            }
        }

        private void node_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
            RaisePropertyChanged("NodeMargin");
        }

        private void graph_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged("NodeMargin");
        }
    }
}
