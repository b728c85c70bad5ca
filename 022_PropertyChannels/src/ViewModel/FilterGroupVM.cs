namespace PropertyChannels.ViewModel {

	using System;
	using System.Windows.Media;
	using System.Windows;
	using System.Windows.Threading;
	using System.ComponentModel;
	using System.Collections.ObjectModel;
	using System.Collections.Generic;
	using System.Linq;
	using RoomRWrappers;
	using PropertyChannels.Interfaces;
	using RoomRWrappers.Interfaces;
	using ViewModelSupport;
	using PropertyChannels.Helpers;
	using RoomRWrappers.Enumerations;

	/// <summary>
	/// View model for one channel's filter group. It owns one FilterVM and one coefficient matrix
	/// per WFilter of the reference channel, and builds the magnitude and phase paths lazily.
	/// </summary>
	public class FilterGroupVM : ViewModelBase {
		private LogGraphVM _graph;

		/// <summary>
		/// A collection of all filter matrices, indexed by the filter
		/// </summary>
		private Dictionary<RoomRWrappers.WFilter , FilterMatrix> Matrices;

		/// <summary>
		/// IHaveFilters Reference Channel this FilterGroupVM belongs to
		/// </summary>
		internal IHaveWFilters _refChannel;

		/// <summary>
		/// SampleRate
		/// </summary>
		private const double SampleRate = 48000.0;

		/// <summary>
		/// CDHorn SampleRate
		/// </summary>
		private const double CDHornSampleRate = 23000.0;

		/// <summary>
		/// The parent to this group
		/// </summary>
		private IPropertyBase _propertyBase;

		/// <summary>
		/// A collection of all FilterVM items
		/// </summary>
		private ObservableCollection<FilterVM> _filters;

		/// <summary>
		/// The FilterPath
		/// </summary>
		private PathGeometry path;

		/// <summary>
		/// The Phase PathVisualPath
		/// </summary>
		private PathGeometry _phasePath;

		/// <summary>
		/// The selected FilterVM
		/// </summary>
		private FilterVM _selectedFilter;

		/// <summary>
		/// Returns true when this FilterGroupVM group is selected
		/// </summary>
		private bool _isSelected;

		/// <summary>
		/// The visibility of the filter path
		/// </summary>
		private Visibility _filterPathVisibility;

		private Visibility _phasePathVisibility = Visibility.Hidden;

		/// <summary>
		/// Initializes a new instance of the <see cref="FilterGroupVM"/> class.
		/// </summary>
		/// <param name="propertyBase">IPropertyBase Parent</param>
		/// <param name="refChannel">IHaveFilters reference channel</param>
		/// <param name="graph">The graph instance</param>
		/// <param name="isAutoSync">auto sync</param>
		/// <param name="editMode">IHaveFilters Edit Mode</param>
		public FilterGroupVM(IPropertyBase propertyBase, IHaveWFilters refChannel
			, LogGraphVM graph , bool isAutoSync , EEditMode editMode) {
			_propertyBase = propertyBase;

			_graph = graph;
			_graph.PropertyChanged += this.graph_PropertyChanged;

			this._refChannel = refChannel;
			_filters = new System.Collections.ObjectModel.ObservableCollection<FilterVM>();
			this.Matrices = new Dictionary<WFilter , FilterMatrix>();
			foreach(RoomRWrappers.WFilter filter in refChannel.WFilters) {
				FilterVM fvm = new FilterVM(this , filter , _graph , isAutoSync ,  editMode);
				_filters.Add(fvm);
				fvm.PropertyChanged += this.filterVM_PropertyChanged;
				filter.PropertyChanged += this.node_PropertyChanged;
				// The matrix must exist before UpdateMatrix and before any property change from
				// the filter, because every later lookup indexes Matrices[filter] directly.
				this.Matrices.Add(filter , new FilterMatrix(3 , 4));
				// Coefficients are computed once here so the first draw reflects the current
				// settings without waiting for a change event.
				this.UpdateMatrix(filter);
			}
			// The first filter starts selected. An empty channel leaves SelectedFilter null.
			if(_filters.Count > 0)
				SelectedFilter = _filters[0];
			PhasePathVisibility = Visibility.Hidden;
		}

		/// <summary>
		/// Dispose this FilterGroupVM with the specificed
		/// disposing condition
		/// </summary>
		/// <param name="disposing">Specify whether it's disposing or not</param>
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
			// This only unsubscribes the filters currently in the channel's list, which mirrors
			// what the constructor subscribed at creation time.
			foreach(RoomRWrappers.WFilter filter in this._refChannel.WFilters) {
				filter.PropertyChanged -= this.node_PropertyChanged;
			}
			_graph.PropertyChanged -= this.graph_PropertyChanged;
			foreach(FilterVM filterVM in _filters) {
				filterVM.PropertyChanged -= this.filterVM_PropertyChanged;
				// The FilterVMs are owned by this group, so they are disposed along with it.
				filterVM.Dispose();
			}
		}

		/// <summary>
		/// Whenever the FilterVM has been changed , this method will be called
		/// </summary>
		/// <param name="sender">The sending FilterVM</param>
		/// <param name="e">PropertyChangedEventArgs</param>
		private void filterVM_PropertyChanged(object sender ,
				PropertyChangedEventArgs e) {
			switch(e.PropertyName) {
			case "NodeSelected":
				SelectedFilter = sender as FilterVM;
				break;
			case "MakeSameOnFilter":
				// The raised property name is the filter's position as text, for example "2". A
				// sender that is not in Filters gives "-1".
				RaisePropertyChanged(this.Filters.IndexOf(sender as FilterVM).ToString());
				break;
			}
		}

		/// <summary>
		/// Whenever the graph has been changed , this method will be called
		/// </summary>
		/// <param name="sender">The sending Graph</param>
		/// <param name="e">PropertyChangedEventArgs</param>
		private void graph_PropertyChanged(object sender , PropertyChangedEventArgs e) {
			// A graph change can alter the chart size and axis mapping, so both cached paths are
			// dropped. Assigning null raises PropertyChanged, so bindings read the getters again
			// and the paths are rebuilt.
			RaisePropertyChanged("ClippingRect");
			FilterPath = null;
			PhasePath = null;
		}

		/// <summary>
		/// Whenever the filter node is changed , this method will be called
		/// </summary>
		/// <param name="sender">The sending filter node</param>
		/// <param name="e">PropertyChangedEventArgs</param>
		private void node_PropertyChanged(object sender , PropertyChangedEventArgs e) {
			// Every setting that affects the response recomputes that filter's coefficients first
			// and then drops both cached paths. The order matters, because a redraw with stale
			// coefficients would draw the old curve.
			switch(e.PropertyName) {
			case "FilterGain":
				this.UpdateMatrix((RoomRWrappers.WFilter)sender);
				this.FilterPath = null;
				this.PhasePath = null;
				break;
			case "FilterType":
				this.UpdateMatrix((RoomRWrappers.WFilter)sender);
				this.FilterPath = null;
				this.PhasePath = null;
				break;
			case "Enable":
				this.UpdateMatrix((RoomRWrappers.WFilter)sender);
				this.FilterPath = null;
				this.PhasePath = null;
				break;
			case "FilterSubType":
				this.UpdateMatrix((RoomRWrappers.WFilter)sender);
				this.FilterPath = null;
				this.PhasePath = null;
				break;
			case "Frequency":
				this.UpdateMatrix((RoomRWrappers.WFilter)sender);
				this.FilterPath = null;
				this.PhasePath = null;
				break;
			case "Bandwidth":
				this.UpdateMatrix((RoomRWrappers.WFilter)sender);
				this.FilterPath = null;
				this.PhasePath = null;
				break;
			case "FilterSlope":
				this.UpdateMatrix((RoomRWrappers.WFilter)sender);
				this.FilterPath = null;
				this.PhasePath = null;
				break;
			}
		}

		/// <summary>
		/// Returns the parent of this FilterGroupVM
		/// </summary>
		/// <returns>All FilterGroupVM parent</returns>
		public IPropertyBase PropertyBase {
			get { return this._propertyBase; }
		}

		#region ViewModel

		/// <summary>
		/// Returns the collection of FilterVM
		/// </summary>
		public ObservableCollection<FilterVM> Filters {
			get { return this._filters; }
		}

		/// <summary>
		/// Returns the PathGeometry according to the Filters
		/// </summary>
		public PathGeometry FilterPath {
			get {
				// The path is built only when it has been invalidated and the curve is visible.
				// While it is hidden the getter returns null, or the last cached path.
				if(this.path == null && FilterPathVisibility == Visibility.Visible) {
					bool allGPassFilter = true;
					path = new PathGeometry();
					PathFigure pf = new PathFigure();
					pf.StartPoint = new Point(0.0f , _graph.getY(0));
					// One sample per horizontal pixel from 0 to chartWidth inclusive, with each
					// pixel mapped to a frequency by the graph.
					for(double x = 0.0f; x <= _graph.chartWidth; x++) {
						Complex gain = null;
						for(int i = 0; i < this.Filters.Count; i++) {
							// None filters never contribute to the curve. They only clear
							// allGPassFilter when some other type is present.
							if(this.Filters[i].FilterType != EFilterType.None) {
								allGPassFilter = false;
								if(this.Filters[i].Enable) {
									// A null gain means no enabled filter has contributed yet at
									// this pixel, so the first response is taken as is instead of
									// being multiplied.
									if(gain == null) {
										gain = ComplexGain(_graph.getFrequency(x) , this.Filters[i].
				Node);
									} else {
										gain *= ComplexGain(_graph.getFrequency(x) , this.Filters[i].Node);
									}
								}
							}
						}
						if(gain != null) {
							// Magnitude in dB is 20·log10|H|. For example, |H| = 2 gives about
							// 6.02 dB and |H| = 0.5 gives about -6.02 dB.
							double y = _graph.getY(Math.Log10(gain.Abs()) * 20);
							// |H| = 0 gives log10 = -infinity. Such pixels are skipped rather than
							// plotted.
							if(y != double.PositiveInfinity && y != double.NegativeInfinity) {
								// The first pixel replaces the start point, and every later pixel
								// adds a line segment.
								if(x == 0)
									pf.StartPoint = new Point(x , y);
								else
									pf.Segments.Add(new LineSegment(new Point(x , y) , true));
							}
						}
					}
					// When nothing was plotted, for example because every filter is disabled, a
					// flat 0 dB line is drawn across the chart. When every filter is None, the
					// figure keeps only its start point.
					if(pf.Segments.Count == 0 && !allGPassFilter)
						pf.Segments.Add(new LineSegment(new Point(_graph.chartWidth , _graph.getY(0.0f)) , true));
					path.Figures.Add(pf);
				}
				return path;
			}
			set {
				path = value;
				this.RaisePropertyChanged("FilterPath");
			}
		}

		/// <summary>
		/// Returns the PathGeometry according to the Filters
		/// </summary>
		public PathGeometry PhasePath {
			get {
				if(_phasePath == null && PhasePathVisibility == Visibility.Visible) {
					_phasePath = new PathGeometry();
					PathFigure pf = new PathFigure();
					pf.StartPoint = new Point(0.0f , _graph.getY(0));
					for(double x = 0.0f; x <= _graph.chartWidth; x++) {
						Complex gain = null;
						for(int i = 0; i < this.Filters.Count; i++) {
							// Unlike the magnitude path, disabled and None filters are filtered
							// in a single test, and there is no all-None exception.
							if(this.Filters[i].FilterType != EFilterType.None && this.
Filters[i].Enable) {
								if(gain == null) {
									gain = ComplexGain(_graph.getFrequency(x) , this.Filters[i].Node);
								} else {
									gain *= ComplexGain(_graph.getFrequency(x) , this.Filters[i].Node);
								}
							}
						}
						if(gain != null) {
							// ComplexAmp returns the angle in [0, 2π). Values above π are wrapped
							// to the range (-π, π].
							double y = ComplexAmp(gain);
							if(y > Math.PI)
								y = y - 2 * Math.PI;
							// The phase is scaled so that ±π maps to ∓18 graph units, and the sign
							// is inverted. For example, π/2 becomes -9 and -π/2 becomes 9.
							y = -1.0f * (y / Math.PI) * 18.0f;
							y = _graph.getY(y);
							if(y != double.PositiveInfinity && y != double.NegativeInfinity) {
								if(x == 0f)
									pf.StartPoint = new Point(x , y);
								else
									pf.Segments.Add(new LineSegment(new Point(x , y) , true));
							}
						}
					}
					// With no plotted pixel, a flat line at 0 is drawn, which is the zero-phase
					// position.
					if(pf.Segments.Count == 0)
						pf.Segments.Add(new LineSegment(new Point(_graph.chartWidth , _graph.getY(0.0f)) , true));
					_phasePath.Figures.Add(pf);
				}
				return _phasePath;
			}
			set {
				this._phasePath = value;
				this.RaisePropertyChanged("PhasePath");
			}
		}

		/// <summary>
		/// Gets or sets the selected FilterVM
		/// </summary>
		public FilterVM SelectedFilter {
			get { return this._selectedFilter; }
			set {
				// The previous filter is deselected before the new one is marked. Through this
				// setter, at most one FilterVM in the group has Selected set.
				if(this._selectedFilter != null) {
					this._selectedFilter.Selected = false;
				}
				this._selectedFilter = value;
				if(this._selectedFilter != null) {
					this._selectedFilter.Selected = true;
				}
				this.RaisePropertyChanged("SelectedFilter");
			}
		}

		/// <summary>
		/// Gets or sets whether this filter group is selected
		/// </summary>
		public bool IsSelected {
			get { return this._isSelected; }
			// The thickness, color and Z order all derive from IsSelected, so their notifications
			// are raised together with it.
			set {
				this._isSelected = value;
				this.RaisePropertyChanged("FilterPathThickness");
				this.RaisePropertyChanged("FilterPathColor");
				this.RaisePropertyChanged("ZIndex");
				this.RaisePropertyChanged("IsSelected");
			}
		}

		/// <summary>
		/// Indicates that this filter path will be drawn with a greater thickness
		/// if the current filter group is the selected group
		/// </summary>
		/// <returns>2 if selected , otherwise 1</returns>
		public double FilterPathThickness {
			get { return this.IsSelected ? 2 : 1; }
		}

		/// <summary>
		/// Indicates that this filter path will be drawn with another color
		/// if the current filter group is the selected group
		/// </summary>
		/// <returns>Black if not selected , otherwise Red</returns>
		public Brush FilterPathColor {
			get { return IsSelected ? Brushes.Red : Brushes.Black; }
		}

		/// <summary>
		/// Returns the ZIndex of this current filter path
		/// </summary>
		public int ZIndex {
			// The selected group is raised to Z index 99 so its curve draws above the unselected
			// groups at 1.
			get { return IsSelected ? 99 : 1; }
		}

		/// <summary>
		/// Gets the clipping size for the graph
		/// </summary>
		public Rect ClippingRect {
			get { return new Rect(0 , 0 , _graph.chartWidth , _graph.chartHeight); }
		}

		#endregion ViewModel

		/// <summary>
		/// Gets the string value of the attached IHaveFilters reference channel name
		/// </summary>
		public override string ToString() {
			return _refChannel.Name;
		}

		/// <summary>
		/// Gets or sets the visibility of phase visible path
		/// </summary>
		public Visibility PhasePathVisibility {
			get { return _phasePathVisibility; }
			set {
				_phasePathVisibility = value;
				RaisePropertyChanged("PhasePathVisibility");
				RaisePropertyChanged("PhasePath");
			}
		}

		/// <summary>
		/// Gets or sets the visibility of the filter path
		/// </summary>
		public Visibility FilterPathVisibility {
			get { return _filterPathVisibility; }
			set {
				_filterPathVisibility = value;
				RaisePropertyChanged("FilterPathVisibility");
				RaisePropertyChanged("FilterPath");
			}
		}

		/// <summary>
		/// Returns the complex gain for current assigned frequency
		/// </summary>
		/// <param name="frequency">Assigned frequency</param>
		/// <param name="filter">
		/// The filter node to be drawn based in the frequency
		/// </param>
		/// <returns>Complex gain</returns>
		private Complex ComplexGain(double frequency , RoomRWrappers.WFilter filter) {
			Complex c1 = new Complex(0 , 0);
			Complex c2 = new Complex(0 , 0);
			Complex cs = new Complex(0 , 0);
			Complex C0 = new Complex(0 , 0);
			Complex[] C1 = { new Complex(0 , 0) , new Complex(0 , 0) };
			// Raising 10 to the log10 of the frequency gives back the frequency itself, so Wfs is
			// just frequency / 48000. For example, 1000 Hz gives about 0.0208 cycles per sample.
			double Wfs = Math.Pow(10.0f , Math.Log10(frequency)) / SampleRate;
			double cosWfs = Math.Cos(2 * Math.PI * Wfs);
			double cos2Wfs = Math.Cos(4 * Math.PI * Wfs);
			double sinWfs = Math.Sin(2 * Math.PI * Wfs);
			double sin2Wfs = Math.Sin(4 * Math.PI * Wfs);

			int filter_count = 0;
			switch(filter.FilterType) {
			case EFilterType.BesselCrossover:
			case EFilterType.ButterworthCrossover:
			case EFilterType.LinkwitzRileyCrossover:
				filter_count = 1;
				break;
			default:
				filter_count = 0;
				break;
			}

			// Crossover types run two second-order sections, columns 0/1 and 2/3. Every other type
			// runs only the first section, so columns 2 and 3 are never read for them.
			for(int i = 0; i <= filter_count; i++) {
				c1.im = 0.0f;
				// The even column holds the numerator taps of a section in rows 0..2. They are
				// evaluated as b0 + b1·cos w + b2·cos 2w plus the imaginary part b1·sin w + b2·sin
				// 2w.
				c1.re = this.Matrices[filter][0 , (i * 2)] + this.Matrices
[filter][1 , (i * 2)] * cosWfs + this.Matrices[filter][2 , (i * 2)] * cos2Wfs;
				c2.im = this.Matrices[filter][1 , (i * 2)] * sinWfs + this.
Matrices[filter][2 , (i * 2)] * sin2Wfs;
				c2.re = 0.0f;
				cs = c1 + c2;

				c1.im = 0.0f;
				// The odd column is the denominator of the same section. Its leading term is fixed
				// at 1, so row 0 of that column is never read here and rows 1..2 are a1 and a2.
				c1.re = 1.0f + this.Matrices[filter][1 , (i * 2 + 1)] * cosWfs +
					this.Matrices[filter][2 , (i * 2 + 1)] * cos2Wfs;
				c2.im = this.Matrices[filter][1 , (i * 2 + 1)] * sinWfs +
					this.Matrices[filter][2 , (i * 2 + 1)] * sin2Wfs;
				C0 = c1 + c2;
				C1[i] = cs / C0;
			}
			// The sections are cascaded by multiplying their responses, so the product's magnitude
			// in dB is the sum of the two sections' dB.
			if(filter_count == 1) {
				return C1[0] * C1[1];
			} else {
				return C1[0];
			}
		}

		/// <summary>
		/// Updates the Matrix according to the filter node
		/// </summary>
		/// <param name="filterNode">Specifies a FilterNode</param>
		private void UpdateMatrix(RoomRWrappers.WFilter filterNode) {
			// Types without a case, such as None, leave the matrix unchanged. None is never
			// drawn anyway.
			switch(filterNode.FilterType) {
			case EFilterType.AllPass:
				UpdateAllPassMatrix(filterNode);
				break;
			case EFilterType.BesselCrossover:
				UpdateBesselMatrix(filterNode);
				break;
			case EFilterType.ButterworthCrossover:
				UpdateButterworthMatrix(filterNode);
				break;
			case EFilterType.CDHorn:
				UpdateCDHornMatrix(filterNode);
				break;
			case EFilterType.HighPass:
				UpdateHighPassMatrix(filterNode);
				break;
			case EFilterType.HighShelving:
				UpdateHighShelvingMatrix(filterNode);
				break;
			case EFilterType.LinkwitzRileyCrossover:
				UpdateLinkwitzMatrix(filterNode);
				break;
			case EFilterType.LowPass:
				UpdateLowPassMatrix(filterNode);
				break;
			case EFilterType.LowShelving:
				UpdateLowShelvingMatrix(filterNode);
				break;
			case EFilterType.Notch:
				UpdateNotchMatrix(filterNode);
				break;
			case EFilterType.PEQ:
				UpdatePEQMatrix(filterNode);
				break;
			}
		}

		/// <summary>
		/// Returns the complex amp for current assigned complex value
		/// </summary>
		/// <param name="C">Assigned complex value</param>
		/// <returns>Complex amp</returns>
		private double ComplexAmp(Complex C) {
			// This returns the angle of C in [0, 2π). The exact axes are handled first, so a
			// purely negative imaginary value gives 3π/2 and a negative real value gives π.
			double value = 0.0f;
			if(C.re == 0.0f) {
				if(C.im > 0.0f) value = Math.PI / 2;
				else if(C.im < 0.0f) value = (3.0f * Math.PI) / 2;
				else value = 0.0f;
			} else if(C.im == 0.0f) {
				if(C.re > 0.0f) value = 0.0f;
				else value = Math.PI;
			} else {
				// ESBArcTan takes the real part first and the imaginary part second, which is the
				// reverse of Math.Atan2's argument order.
				value = ESBArcTan(C.re , C.im);
				// Atan2 is negative only when the imaginary part is negative. Adding 2π moves
				// those angles into [π, 2π).
				if(value < 0.0f) {
					if(C.im < 0.0f)
						value += 2 * Math.PI;
					else
						value += Math.PI;
				} else if(C.im < 0.0f)
					value += Math.PI;
			}
			return value;
		}

		/// <summary>
		/// Applies ESBArcTan for its computation
		/// </summary>
		/// <param name="x">A double variable</param>
		/// <param name="y">A double variable</param>
		/// <returns>Computation of the parameters</returns>
		private double ESBArcTan(double x , double y) {
			double value;
			if(FloatIsZero(x)) {
				if(FloatIsZero(y)) value = 0.0f;
				else if(y > 0.0f) value = Math.PI / 2.0f;
				else value = -Math.PI / 2.0f;
			} else if(FloatIsZero(y)) {
				if(x > 0.0f) value = 0.0f;
				else value = Math.PI;
			} else {
				value = Math.Atan2(y , x);
			}
			return value;
		}

		/// <summary>
		/// Checks if the floating is zero
		/// </summary>
		/// <param name="x">The floating variable</param>
		/// <returns>result of computation</returns>
		private bool FloatIsZero(double x) {
			// double.Epsilon is the smallest positive double, so only an exact zero, positive or
			// negative, counts as zero.
			return Math.Abs(x) < double.Epsilon;
		}

		private double Ln(double x) {
			return Math.Log(x , Math.E);
		}

		private double ArcSinh(double x) {
			return Ln(x + Math.Sqrt((x * x) + 1));
		}

		private double Square(double x) {
			return x * x;
		}

		/// <summary>
		/// Converts from Bandwidth to Q
		/// </summary>
		/// <param name="bandwidth">Bandwidth</param>
		/// <returns>Q value</returns>
		public double BandwidthToQ(double bandwidth) {
			// Converts a bandwidth in octaves to Q. For example, 1 octave gives sinh(0.3466) ≈
			// 0.354, so Q ≈ 1.414. A bandwidth of 0 divides by zero and gives infinity.
			return 1.0 / (2 * Math.Sinh(Ln(2) / 2 * bandwidth));
		}

		/// <summary>
		/// Converts from Q to Bandwidth
		/// </summary>
		/// <param name="q">Q</param>
		/// <returns>Bandwidth</returns>
		public double QToBandwidth(double q) {
			// This is the inverse of BandwidthToQ. For example, Q ≈ 1.414 gives back about 1
			// octave. A Q of 0 gives infinity inside ArcSinh.
			return 2 * ArcSinh(1 / (2 * q)) * (1 / Ln(2));
		}

		/// <summary>
		/// Returns the current angular frequency of the filter
		/// </summary>
		/// <param name="filter">The current filter node</param>
		/// <returns>The Omega of the specified filter node</returns>
		private double Omega(RoomRWrappers.WFilter filter) {
			// CD_Horn ignores the filter's Frequency and uses a fixed 23000 Hz corner:
			// 2π·23000/48000 ≈ 3.011 rad.
			if(filter.FilterType == EFilterType.CDHorn)
				return 2 * Math.PI * CDHornSampleRate / SampleRate;
			else
				return 2 * Math.PI * ((double)filter.Frequency / SampleRate);
		}

		/// <summary>
		/// Returns the alpha coefficient for the specified quality factor
		/// </summary>
		/// <param name="q">Quality factor q</param>
		/// <param name="filter">The current filter node</param>
		/// <returns>The alpha coefficient</returns>
		private double Alpha(double q , RoomRWrappers.WFilter filter) {
			return Math.Sin(this.Omega(filter)) / (2 * q);
		}

		/// <summary>
		/// Converts from filter gain to amplitude
		/// </summary>
		/// <param name="filter">The current filter node</param>
		/// <returns>Amplitude corresponding to filter gain</returns>
		private double dBToL(RoomRWrappers.WFilter filter) {
			double Gain = (double)filter.FilterGain;
			// For CD_Horn, the gain comes from the Frequency setting and not from FilterGain. For
			// example, 1000 Hz gives -19.827·3 + 84.535 ≈ 25.05 dB, which is a linear gain of
			// about 17.9.
			if(filter.FilterType == EFilterType.CDHorn)
				Gain = -19.827 * Math.Log10((double)filter.Frequency) + 84.535;
			// Converts dB to a linear amplitude. For example, 6 dB gives about 2.0 and -6 dB gives
			// about 0.5.
			return Math.Pow(10.0f , (Gain / 20.0f));
		}

		/// <summary>
		/// Gets the current A value from the filter node
		/// </summary>
		/// <param name="filter">The current Filter node</param>
		/// <returns>A value</returns>
		private double GetA(RoomRWrappers.WFilter filter) {
			// A is the square root of the linear gain, that is 10^(gain/40). For example, 6 dB
			// gives A ≈ 1.413.
			return Math.Sqrt(Math.Pow(10.0f , (double)filter.FilterGain / 20.0f));
		}

		/// <summary>
		/// Gets the current Beta value from the filter node
		/// </summary>
		/// <param name="filter">The current Filter node</param>
		/// <returns>Beta value</returns>
		private double Beta(RoomRWrappers.WFilter filter) {
			double A = this.GetA(filter);
			// The expression reduces to √(2A). For example, A ≈ 1.413 gives beta ≈ 1.681.
			return Math.Sqrt(((Square(A) + 1.0f) / 1.0f) - Square(A - 1.0f));
		}

		/// <summary>
		/// Updates the matrix of the current filters node with a AllPass value
		/// </summary>
		/// <param name="filter">The current Filter node</param>
		private void UpdateAllPassMatrix(RoomRWrappers.WFilter filter) {
			// Q = √2/2 ≈ 0.707 is fixed, so AllPass, LowPass and HighPass ignore the Bandwidth
			// setting.
			double Q = Math.Sqrt(2) / 2;
			double alpha = this.Alpha(Q , filter);
			double cosOmega = Math.Cos(this.Omega(filter));
			double valMatrix = 1.0f / (1.0f + alpha);
			// For an all-pass, the numerator is the denominator reversed, so the magnitude stays
			// at 1 and only the phase changes.
			this.Matrices[filter][0 , 0] = (1.0f - alpha) * valMatrix;
			this.Matrices[filter][1 , 0] = -2 * cosOmega * valMatrix;
			this.Matrices[filter][2 , 0] = (1.0f + alpha) * valMatrix;
			this.Matrices[filter][0 , 1] = (1.0f + alpha) * valMatrix;
			this.Matrices[filter][1 , 1] = -2 * cosOmega * valMatrix;
			this.Matrices[filter][2 , 1] = (1.0f - alpha) * valMatrix;
		}

		/// <summary>
		/// Updates the Matrix of the current filter with a LowPass value
		/// </summary>
		/// <param name="filter">The current filter node to be updated
		/// </param>
		private void UpdateLowPassMatrix(RoomRWrappers.WFilter filter) {
			double Q = Math.Sqrt(2) / 2;
			double alpha = this.Alpha(Q , filter);
			double cosOmega = Math.Cos(this.Omega(filter));
			double valMatrix = 1 / (1 + alpha);
			this.Matrices[filter][0 , 0] = ((1 - cosOmega) / 2.0f) * valMatrix;
			this.Matrices[filter][1 , 0] = (1.0f - cosOmega) * valMatrix;
			this.Matrices[filter][2 , 0] = ((1 - cosOmega) / 2.0f) * valMatrix;
			this.Matrices[filter][0 , 1] = (1.0f + alpha) * valMatrix;
			this.Matrices[filter][1 , 1] = -2 * cosOmega * valMatrix;
			this.Matrices[filter][2 , 1] = (1.0f - alpha) * valMatrix;
		}

		/// <summary>
		/// Updates the Matrix of the current filter with a HighPass value
		/// </summary>
		/// <param name="filter">The current filter node to be updated
		/// </param>
		private void UpdateHighPassMatrix(RoomRWrappers.WFilter filter) {
			double Q = Math.Sqrt(2) / 2;
			double alpha = this.Alpha(Q , filter);
			double cosOmega = Math.Cos(this.Omega(filter));
			double valMatrix = 1.0f / (1.0f + alpha);
			this.Matrices[filter][0 , 0] = ((1.0f + cosOmega) / 2.0f) * valMatrix;
			this.Matrices[filter][1 , 0] = -(1.0f + cosOmega) * valMatrix;
			this.Matrices[filter][2 , 0] = ((1.0f + cosOmega) / 2.0f) * valMatrix;
			this.Matrices[filter][0 , 1] = (1.0f + alpha) * valMatrix;
			this.Matrices[filter][1 , 1] = -2 * cosOmega * valMatrix;
			this.Matrices[filter][2 , 1] = (1 - alpha) * valMatrix;
		}

		/// <summary>
		/// Updates the Matrix of the current filter with a PEQ value
		/// </summary>
		/// <param name="filter">The current filter node to be updated
		/// </param>
		private void UpdatePEQMatrix(RoomRWrappers.WFilter filter) {
			double rangeCoefficient = this.dBToL(filter);
			double cosOmega = Math.Cos(this.Omega(filter));
			double rangeGain = 0.0f;
			double tanAlpha = 0.0f;
			double rangeTan = 0.0f;
			// The target level of the bandwidth edge depends on the linear gain L. Between 0.5 and
			// 2 it is √((1+L²)/2). At or above 2 it is L/√2, and below 0.5 it is √2·L.
			if(rangeCoefficient > 1 && rangeCoefficient < 2) {
				rangeGain = Math.Sqrt((1 + Math.Pow(rangeCoefficient , 2.0f))
					/ 2.0f);
			} else if(rangeCoefficient >= 2) {
				rangeGain = Math.Sqrt(Math.Pow(rangeCoefficient , 2.0f)
					/ 2.0f);
			} else if(rangeCoefficient < 0.5) {
				rangeGain = Math.Sqrt(2 * Math.Pow(rangeCoefficient , 2.0f));
			} else {
				rangeGain = Math.Sqrt((1 + Math.Pow(rangeCoefficient , 2.0f))
					/ 2.0f);
			}
			// When f/(fs·Q) exceeds 0.1, the tangent is replaced by a scaled sine of 0.7·ω. The
			// tangent grows without bound as its argument nears π/2.
			if(((double)filter.Frequency / (SampleRate * this
.BandwidthToQ((double)filter.Bandwidth))) > 0.1) {
				tanAlpha = (1.5 / (2 * this
.BandwidthToQ((double)filter.Bandwidth)) * Math.Sin((2 * Math.PI * (double)filter
					.Frequency) * 0.7 / SampleRate));
			} else {
				tanAlpha = Math.Tan((Math.PI * (double)filter.Frequency) / (SampleRate * this
.BandwidthToQ((double)filter.Bandwidth)));
			}
			// A gain of exactly 0 dB would make the ratio below 0/0. Forcing rangeTan to 0 makes
			// numerator and denominator identical, so the response is flat at unity.
			if(filter.FilterGain == 0.0M) {
				rangeTan = 0.0f;
			} else {
				// At exactly 0.5 or 2 the denominator L² - G² can be zero or the ratio can go
				// negative, and Math.Sqrt then yields NaN or infinity.
				rangeTan = Math.Sqrt((Math.Pow(rangeGain , 2) - 1) / (Math.Pow(rangeCoefficient , 2) - Math.Pow(rangeGain , 2.0f)))
					* tanAlpha;
			}
			this.Matrices[filter][0 , 0] = (1 + rangeCoefficient * rangeTan)
				/ (1 + rangeTan);
			this.Matrices[filter][1 , 0] = -2 * (cosOmega / (1 + rangeTan));
			this.Matrices[filter][2 , 0] = (1 - rangeCoefficient * rangeTan)
				/ (1 + rangeTan);
			this.Matrices[filter][0 , 1] = 1;
			this.Matrices[filter][1 , 1] = -2 * (cosOmega / (1 + rangeTan));
			this.Matrices[filter][2 , 1] = (1 - rangeTan) / (1 + rangeTan);
		}

		/// <summary>
		/// Updates the Matrix of the current filter with a HighShelving value
		/// </summary>
		/// <param name="filter">The current filter node to be updated
		/// </param>
		private void UpdateHighShelvingMatrix(RoomRWrappers.WFilter filter) {
			double A = this.GetA(filter);
			double cosOmega = Math.Cos(this.Omega(filter));
			double beta = this.Beta(filter);
			double sinOmega = Math.Sin(this.Omega(filter));
			// This is the normaliser. Every coefficient, including the denominator's leading term,
			// is divided by it, so that column 1 row 0 equals 1.
			double valMatrix = 1.0f / (A + 1.0f - (A - 1.0f
				) * cosOmega + beta * sinOmega);
			this.Matrices[filter][0 , 0] = A * (A + 1.0f + (A - 1.0f) *
				cosOmega + beta * sinOmega) * valMatrix;
			this.Matrices[filter][1 , 0] = -2 * A * (A - 1.0f + (A + 1
				) * cosOmega) * valMatrix;
			this.Matrices[filter][2 , 0] = A * (A + 1.0f + (A - 1.0f) * cosOmega
				- beta * sinOmega) * valMatrix;
			this.Matrices[filter][0 , 1] = (A + 1.0f - (A - 1.0f) *
				cosOmega + (beta * sinOmega)) * valMatrix;
			this.Matrices[filter][1 , 1] = 2 * (A - 1.0f - (A + 1.0f) * cosOmega)
				* valMatrix;
			this.Matrices[filter][2 , 1] = (A + 1.0f - (A - 1.0f) *
				cosOmega - beta * sinOmega) * valMatrix;
		}

		/// <summary>
		/// Updates the Matrix of the current filter with a LowShelving value
		/// </summary>
		/// <param name="filter">The current filter node to be updated
		/// </param>
		private void UpdateLowShelvingMatrix(RoomRWrappers.WFilter filter) {
			double A = this.GetA(filter);
			double cosOmega = Math.Cos(this.Omega(filter));
			double beta = this.Beta(filter);
			double sinOmega = Math.Sin(this.Omega(filter));
			double valMatrix = 1 / (A + 1 + (A - 1) * cosOmega + beta * sinOmega);
			this.Matrices[filter][0 , 0] = A * (A + 1 - (A - 1) * cosOmega + beta * sinOmega) * valMatrix;
			this.Matrices[filter][1 , 0] = 2 * A * (A - 1 - (A + 1) * cosOmega) * valMatrix;
			this.Matrices[filter][2 , 0] = A * (A + 1 - (A - 1) * cosOmega - beta * sinOmega) * valMatrix;
			this.Matrices[filter][0 , 1] = (A + 1 + (A - 1) * cosOmega + beta * sinOmega) * valMatrix;
			this.Matrices[filter][1 , 1] = -2 * (A - 1 + (A + 1) * cosOmega) * valMatrix;
			this.Matrices[filter][2 , 1] = (A + 1 + (A - 1) * cosOmega - beta * sinOmega) * valMatrix;
		}

		/// <summary>
		/// Updates the Matrix of the current filter with a Butterworth value
		/// </summary>
		/// <param name="filter">The current filter node to be updated
		/// </param>
		private void UpdateButterworthMatrix(RoomRWrappers.WFilter filter) {
			double cosOmega = Math.Cos(this.Omega(filter));
			// √2/2.6131259298 ≈ 0.5412. Together with 1.30656 it is the Q pair of a fourth-order
			// Butterworth made from two second-order sections.
			double ButterVal = Math.Sqrt(2.0f) / 2.6131259298; double alpha = 0;
			double aMatrix = 0;
			if(filter.FilterSlope == ENode_Slope.dB12) {
				alpha = this.Alpha(Math.Sqrt(2) / 2 , filter);
				aMatrix = 1 / (1 + alpha);
				if(filter.FilterSubType == EHighOrLowPassType.LowPass) {
					this.Matrices[filter][0 , 0] = ((1 - cosOmega) / 2) * aMatrix;
					this.Matrices[filter][1 , 0] = (1 - cosOmega) * aMatrix;
					this.Matrices[filter][2 , 0] = ((1 - cosOmega) / 2) * aMatrix;
					this.Matrices[filter][0 , 1] = (1 + alpha) * aMatrix;
					this.Matrices[filter][1 , 1] = -2 * cosOmega * aMatrix;
					this.Matrices[filter][2 , 1] = (1 - alpha) * aMatrix;
					// At 12 dB/oct the second section is set to identity (b = 1, 0, 0 and a1 = a2
					// = 0), so the cascade equals the first section alone.
					this.Matrices[filter][0 , 2] = 1;
					this.Matrices[filter][1 , 2] = 0;
					this.Matrices[filter][2 , 2] = 0;
					this.Matrices[filter][0 , 3] = 1;
					this.Matrices[filter][1 , 3] = 0;
					this.Matrices[filter][2 , 3] = 0;
				} else if(filter.FilterSubType == EHighOrLowPassType.HighPass) {
					this.Matrices[filter][0 , 0] = ((1 + cosOmega) / 2) * aMatrix;
					this.Matrices[filter][1 , 0] = -(1 + cosOmega) * aMatrix;
					this.Matrices[filter][2 , 0] = ((1 + cosOmega) / 2) * aMatrix;
					this.Matrices[filter][0 , 1] = (1 + alpha) * aMatrix;
					this.Matrices[filter][1 , 1] = -2 * cosOmega * aMatrix;
					this.Matrices[filter][2 , 1] = (1 - alpha) * aMatrix;
					this.Matrices[filter][0 , 2] = 1;
					this.Matrices[filter][1 , 2] = 0;
					this.Matrices[filter][2 , 2] = 0;
					this.Matrices[filter][0 , 3] = 1;
					this.Matrices[filter][1 , 3] = 0;
					this.Matrices[filter][2 , 3] = 0;
				}
			} else if(filter.FilterSlope == ENode_Slope.dB18) {
				// The 18 dB/oct second-order section uses Q = 1. Together with the first-order
				// section it forms a third-order Butterworth.
				alpha = this.Alpha(1 , filter);
				aMatrix = 1 / (1 + alpha);
				// This is cot(ω/2), the bilinear-transform factor. At 18 dB/oct, the second
				// section is a first-order low-pass or high-pass with b2 = a2 = 0.
				double tan = 1 / (Math.Tan(Omega(filter) / 2.0f));
				if(filter.FilterSubType == EHighOrLowPassType.LowPass) {
					this.Matrices[filter][0 , 0] = ((1 - cosOmega) / 2) * aMatrix;
					this.Matrices[filter][1 , 0] = (1 - cosOmega) * aMatrix;
					this.Matrices[filter][2 , 0] = ((1 - cosOmega) / 2) * aMatrix;
					this.Matrices[filter][0 , 1] = (1 + alpha) * aMatrix;
					this.Matrices[filter][1 , 1] = -2 * cosOmega * aMatrix;
					this.Matrices[filter][2 , 1] = (1 - alpha) * aMatrix;
					this.Matrices[filter][0 , 2] = 1 / (1 + tan);
					this.Matrices[filter][1 , 2] = 1 / (1 + tan);
					this.Matrices[filter][2 , 2] = 0;
					this.Matrices[filter][0 , 3] = 1;
					this.Matrices[filter][1 , 3] = (1 - tan) / (1 + tan);
					this.Matrices[filter][2 , 3] = 0;
				} else if(filter.FilterSubType == EHighOrLowPassType.HighPass) {
					this.Matrices[filter][0 , 0] = ((1 + cosOmega) / 2) * aMatrix;
					this.Matrices[filter][1 , 0] = -(1 + cosOmega) * aMatrix;
					this.Matrices[filter][2 , 0] = ((1 + cosOmega) / 2) * aMatrix;
					this.Matrices[filter][0 , 1] = (1 + alpha) * aMatrix;
					this.Matrices[filter][1 , 1] = -2 * cosOmega * aMatrix;
					this.Matrices[filter][2 , 1] = (1 - alpha) * aMatrix;
					this.Matrices[filter][0 , 2] = tan / (1 + tan);
					this.Matrices[filter][1 , 2] = -tan / (1 + tan);
					this.Matrices[filter][2 , 2] = 0;
					this.Matrices[filter][0 , 3] = 1;
					this.Matrices[filter][1 , 3] = (1 - tan) / (1 + tan);
					this.Matrices[filter][2 , 3] = 0;
				}
			} else if(filter.FilterSlope == ENode_Slope.dB24) {
				if(filter.FilterSubType == EHighOrLowPassType.LowPass) {
					alpha = this.Alpha(1.30656296490 , filter);
					aMatrix = 1 / (1 + alpha);
					this.Matrices[filter][0 , 0] = ((1 - cosOmega) / 2) * aMatrix;
					this.Matrices[filter][1 , 0] = (1 - cosOmega) * aMatrix;
					this.Matrices[filter][2 , 0] = ((1 - cosOmega) / 2) * aMatrix;
					this.Matrices[filter][0 , 1] = (1 + alpha) * aMatrix;
					this.Matrices[filter][1 , 1] = -2 * cosOmega * aMatrix;
					this.Matrices[filter][2 , 1] = (1 - alpha) * aMatrix;
					alpha = this.Alpha(ButterVal , filter);
					aMatrix = 1 / (1 + alpha);
					this.Matrices[filter][0 , 2] = ((1 - cosOmega) / 2) * aMatrix;
					this.Matrices[filter][1 , 2] = (1 - cosOmega) * aMatrix;
					this.Matrices[filter][2 , 2] = ((1 - cosOmega) / 2) * aMatrix;
					this.Matrices[filter][0 , 3] = (1 + alpha) * aMatrix;
					this.Matrices[filter][1 , 3] = -2 * cosOmega * aMatrix;
					this.Matrices[filter][2 , 3] = (1 - alpha) * aMatrix;
				} else if(filter.FilterSubType == EHighOrLowPassType.HighPass) {
					alpha = this.Alpha(1.30656296490 , filter);
					aMatrix = 1 / (1 + alpha);
					this.Matrices[filter][0 , 0] = ((1 + cosOmega) / 2) * aMatrix;
					this.Matrices[filter][1 , 0] = -(1 + cosOmega) * aMatrix;
					this.Matrices[filter][2 , 0] = ((1 + cosOmega) / 2) * aMatrix;
					this.Matrices[filter][0 , 1] = (1 + alpha) * aMatrix;
					this.Matrices[filter][1 , 1] = -2 * cosOmega * aMatrix;
					this.Matrices[filter][2 , 1] = (1 - alpha) * aMatrix;
					alpha = this.Alpha(ButterVal , filter);
					aMatrix = 1 / (1 + alpha);
					this.Matrices[filter][0 , 2] = ((1 + cosOmega) / 2) * aMatrix;
					this.Matrices[filter][1 , 2] = -(1 + cosOmega) * aMatrix;
					this.Matrices[filter][2 , 2] = ((1 + cosOmega) / 2) * aMatrix;
					this.Matrices[filter][0 , 3] = (1 + alpha) * aMatrix;
					this.Matrices[filter][1 , 3] = -2 * cosOmega * aMatrix;
					this.Matrices[filter][2 , 3] = (1 - alpha) * aMatrix;
				}
			}
		}

		/// <summary>
		/// Updates the Matrix of the current filter with a Linkwitz value
		/// </summary>
		/// <param name="filter">The current filter node to be updated
		/// </param>
		private void UpdateLinkwitzMatrix(RoomRWrappers.WFilter filter) {
			double valMatrix = 0;
			double cosOmega = Math.Cos(this.Omega(filter));
			// cot(ω/2) becomes infinite at a Frequency of 0 and then makes the coefficient
			// fractions NaN.
			double tan = 1/(Math.Tan(Omega(filter) / 2.0f));
			// At 12 dB/oct, the Linkwitz response is two identical first-order sections in
			// cascade. At 24 dB/oct, it is two identical Q = 0.707 Butterworth sections.
			if(filter.FilterSlope == ENode_Slope.dB12) {
				if(filter.FilterSubType == EHighOrLowPassType.LowPass) {
					this.Matrices[filter][0 , 0] = 1 / (1 + tan);
					this.Matrices[filter][1 , 0] = 1 / (1 + tan);
					this.Matrices[filter][2 , 0] = 0;
					this.Matrices[filter][0 , 1] = 1;
					this.Matrices[filter][1 , 1] = (1 - tan) / (1 + tan);
					this.Matrices[filter][2 , 1] = 0;
					this.Matrices[filter][0 , 2] = 1 / (1 + tan);
					this.Matrices[filter][1 , 2] = 1 / (1 + tan);
					this.Matrices[filter][2 , 2] = 0;
					this.Matrices[filter][0 , 3] = 1;
					this.Matrices[filter][1 , 3] = (1 - tan) / (1 + tan);
					this.Matrices[filter][2 , 3] = 0;
				} else if(filter.FilterSubType == EHighOrLowPassType.HighPass) {
					this.Matrices[filter][0 , 0] = (tan) / (1 + tan);
					this.Matrices[filter][1 , 0] = -(tan) / (1 + tan);
					this.Matrices[filter][2 , 0] = 0;
					this.Matrices[filter][0 , 1] = 1;
					this.Matrices[filter][1 , 1] = (1 - tan) / (1 + tan);
					this.Matrices[filter][2 , 1] = 0;
					this.Matrices[filter][0 , 2] = (tan) / (1 + tan);
					this.Matrices[filter][1 , 2] = -(tan) / (1 + tan);
					this.Matrices[filter][2 , 2] = 0;
					this.Matrices[filter][0 , 3] = 1;
					this.Matrices[filter][1 , 3] = (1 - tan) / (1 + tan);
					this.Matrices[filter][2 , 3] = 0;
				}
			} else if(filter.FilterSlope == ENode_Slope.dB24) {
				double Q = Math.Sqrt(2) / 2;
				double alpha = this.Alpha(Q , filter);
				valMatrix = 1 / (1 + alpha);
				if(filter.FilterSubType == EHighOrLowPassType.LowPass) {
					this.Matrices[filter][0 , 0] = ((1 - cosOmega) / 2) * valMatrix;
					this.Matrices[filter][1 , 0] = (1 - cosOmega) * valMatrix;
					this.Matrices[filter][2 , 0] = ((1 - cosOmega) / 2) * valMatrix;
					this.Matrices[filter][0 , 1] = (1 + alpha) * valMatrix;
					this.Matrices[filter][1 , 1] = -2 * cosOmega * valMatrix;
					this.Matrices[filter][2 , 1] = (1 - alpha) * valMatrix;
					this.Matrices[filter][0 , 2] = ((1 - cosOmega) / 2) * valMatrix;
					this.Matrices[filter][1 , 2] = (1 - cosOmega) * valMatrix;
					this.Matrices[filter][2 , 2] = ((1 - cosOmega) / 2) * valMatrix;
					this.Matrices[filter][0 , 3] = (1 + alpha) * valMatrix;
					this.Matrices[filter][1 , 3] = -2 * cosOmega * valMatrix;
					this.Matrices[filter][2 , 3] = (1 - alpha) * valMatrix;
				} else if(filter.FilterSubType == EHighOrLowPassType.HighPass) {
					this.Matrices[filter][0 , 0] = ((1 + cosOmega) / 2) * valMatrix;
					this.Matrices[filter][1 , 0] = -(1 + cosOmega) * valMatrix;
					this.Matrices[filter][2 , 0] = ((1 + cosOmega) / 2) * valMatrix;
					this.Matrices[filter][0 , 1] = (1 + alpha) * valMatrix;
					this.Matrices[filter][1 , 1] = -2 * cosOmega * valMatrix;
					this.Matrices[filter][2 , 1] = (1 - alpha) * valMatrix;
					this.Matrices[filter][0 , 2] = ((1 + cosOmega) / 2) * valMatrix;
					this.Matrices[filter][1 , 2] = -(1 + cosOmega) * valMatrix;
					this.Matrices[filter][2 , 2] = ((1 + cosOmega) / 2) * valMatrix;
					this.Matrices[filter][0 , 3] = (1 + alpha) * valMatrix;
					this.Matrices[filter][1 , 3] = -2 * cosOmega * valMatrix;
					this.Matrices[filter][2 , 3] = (1 - alpha) * valMatrix;
				}
			}
		}

		/// <summary>
		/// Updates the Matrix of the current filter with a Bessel value
		/// </summary>
		/// <param name="filter">The current filter node to be updated
		/// </param>
		private void UpdateBesselMatrix(RoomRWrappers.WFilter filter) {
			double v1 = 0;
			double valMatrix = 0; double tan = 0;
			if(filter.FilterSlope == ENode_Slope.dB12) {
				if(filter.FilterSubType == EHighOrLowPassType.LowPass) {
					// The Bessel low-pass moves its corner up by a fixed factor per section. For
					// example, 1000 Hz uses an effective corner of 1274 Hz.
					v1 = (this.Omega(filter) * 1.274);
					// The scaled angle is capped just below π, at about 0.99·24000 Hz. At or past
					// that point, the section's sin and cos would fold back past the sampling
					// limit.
					if(v1 > 0.99 * Math.PI) {
						v1 = 0.99 * Math.PI;
					}
					// Dividing sin by the constant is the same as using 2·alpha with Q ≈ 0.577, so
					// this is the standard biquad with a Bessel-specific Q.
					valMatrix = 1 / (1 + (Math.Sin(v1) / 1.1547344110854503));
					this.Matrices[filter][0 , 0] = ((1 - Math.Cos(v1)) / 2.0f) * valMatrix;
					this.Matrices[filter][1 , 0] = (1.0f - Math.Cos(v1)) * valMatrix;
					this.Matrices[filter][2 , 0] = ((1 - Math.Cos(v1)) / 2.0f) * valMatrix;
					this.Matrices[filter][0 , 1] = (1 + Math.Sin(v1) / 1.1547344110854503) * valMatrix;
					this.Matrices[filter][1 , 1] = (-2.0f * Math.Cos(v1)) * valMatrix;
					this.Matrices[filter][2 , 1] = (1 - Math.Sin(v1) / 1.1547344110854503) * valMatrix;
					this.Matrices[filter][0 , 2] = 1;
					this.Matrices[filter][1 , 2] = 0;
					this.Matrices[filter][2 , 2] = 0;
					this.Matrices[filter][0 , 3] = 1;
					this.Matrices[filter][1 , 3] = 0;
					this.Matrices[filter][2 , 3] = 0;
				} else if(filter.FilterSubType == EHighOrLowPassType.HighPass) {
					// The high-pass divides ω by the same factor, so its corner moves down instead
					// of up. No cap is needed, because the result only gets smaller.
					valMatrix = 1 / (1 + (Math.Sin(this.Omega(filter) / 1.274) / 1.1547344110854503));
					this.Matrices[filter][0 , 0] = ((1.0f + Math.Cos(this.
Omega(filter) / 1.274)) / 2.0f) * valMatrix;
					this.Matrices[filter][1 , 0] = (-(1.0f + Math.Cos(this.Omega(filter) / 1.274)) * valMatrix);
					this.Matrices[filter][2 , 0] = ((1.0f + Math.Cos(this.
Omega(filter) / 1.274)) / 2.0f) * valMatrix;
					this.Matrices[filter][0 , 1] = (1 + (Math.Sin(this
.Omega(filter) / 1.274) / 1.1547344110854503)) * valMatrix;
					this.Matrices[filter][1 , 1] = (-2.0f * Math.Cos(this
.Omega(filter) / 1.274) * valMatrix);
					this.Matrices[filter][2 , 1] = (1 - (Math.Sin(this
.Omega(filter) / 1.274) / 1.1547344110854503)) * valMatrix;
					this.Matrices[filter][0 , 2] = 1;
					this.Matrices[filter][1 , 2] = 0;
					this.Matrices[filter][2 , 2] = 0;
					this.Matrices[filter][0 , 3] = 1;
					this.Matrices[filter][1 , 3] = 0;
					this.Matrices[filter][2 , 3] = 0;
				}
			} else if(filter.FilterSlope == ENode_Slope.dB18) {
				if(filter.FilterSubType == EHighOrLowPassType.LowPass) {
					v1 = (this.Omega(filter) * 1.454);
					if(v1 > 0.99 * Math.PI) {
						v1 = 0.99 * Math.PI;
					}
					valMatrix = 1 / (1 + (Math.Sin(v1) / 1.38217000691085));
					this.Matrices[filter][0 , 0] = ((1 - Math.Cos(v1)) / 2.0f) * valMatrix;
					this.Matrices[filter][1 , 0] = ((1 - Math.Cos(v1))) * valMatrix;
					this.Matrices[filter][2 , 0] = ((1 - Math.Cos(v1)) / 2.0f) * valMatrix;
					this.Matrices[filter][0 , 1] = (1.0f + (Math.Sin(v1) / 1.38217000691085)) * valMatrix;
					this.Matrices[filter][1 , 1] = (-2.0f * Math.Cos(v1)) * valMatrix;
					this.Matrices[filter][2 , 1] = (1.0f - (Math.Sin(v1) / 1.38217000691085)) * valMatrix;
					// The first-order section of the 18 dB/oct Bessel uses its own corner factor
					// of 1.328, with the same cap below π.
					v1 = (this.Omega(filter) * 1.328);
					if(v1 > 0.99 * Math.PI) {
						v1 = 0.99 * Math.PI;
					}
					tan = 1 / (Math.Tan(v1 / 2.0f));
					this.Matrices[filter][0 , 2] = 1 / (1 + tan);
					this.Matrices[filter][1 , 2] = 1 / (1 + tan);
					this.Matrices[filter][2 , 2] = 0;
					this.Matrices[filter][0 , 3] = 1;
					this.Matrices[filter][1 , 3] = (1 - tan) / (1 + tan);
					this.Matrices[filter][2 , 3] = 0;
				} else if(filter.FilterSubType == EHighOrLowPassType.HighPass) {
					valMatrix = 1 / (1 + (Math.Sin(this.Omega(filter) / 1.454) / 1.38217000691085));
					this.Matrices[filter][0 , 0] = ((1.0f + Math.Cos(this.
Omega(filter) / 1.454)) / 2.0f) * valMatrix;
					this.Matrices[filter][1 , 0] = (-(1.0f + Math.Cos(this.Omega(filter) / 1.454)) * valMatrix);
					this.Matrices[filter][2 , 0] = ((1.0f + Math.Cos(this.
Omega(filter) / 1.454)) / 2.0f) * valMatrix;
					this.Matrices[filter][0 , 1] = (1 + (Math.Sin(this
.Omega(filter) / 1.454) / 1.38217000691085)) * valMatrix;
					this.Matrices[filter][1 , 1] = (-2.0f * Math.Cos(this
.Omega(filter) / 1.454) * valMatrix);
					this.Matrices[filter][2 , 1] = (1 - (Math.Sin(this
.Omega(filter) / 1.454) / 1.38217000691085)) * valMatrix;
					tan = 1 / (Math.Tan(this.Omega(filter) / 1.328 / 2.0f));
					this.Matrices[filter][0 , 2] = (tan) / (1 + tan);
					this.Matrices[filter][1 , 2] = (-tan) / (1 + tan);
					this.Matrices[filter][2 , 2] = 0;
					this.Matrices[filter][0 , 3] = 1;
					this.Matrices[filter][1 , 3] = (1 - tan) / (1 + tan);
					this.Matrices[filter][2 , 3] = 0;
				}
			} else if(filter.FilterSlope == ENode_Slope.dB24) {
				if(filter.FilterSubType == EHighOrLowPassType.LowPass) {
					v1 = (this.Omega(filter) * 1.436);
					if(v1 > 0.99 * Math.PI) {
						v1 = 0.99 * Math.PI;
					}
					valMatrix = 1 / (1 + (Math.Sin(v1) / 1.0438413361169103));
					this.Matrices[filter][0 , 0] = ((1 - Math.Cos(v1)) / 2.0f) * valMatrix;
					this.Matrices[filter][1 , 0] = ((1 - Math.Cos(v1))) * valMatrix;
					this.Matrices[filter][2 , 0] = ((1 - Math.Cos(v1)) / 2.0f) * valMatrix;
					this.Matrices[filter][0 , 1] = (1.0f + (Math.Sin(v1) / 1.0438413361169103)) *
valMatrix;
					this.Matrices[filter][1 , 1] = (-2.0f * Math.
Cos(v1)) * valMatrix;
					this.Matrices[filter][2 , 1] = (1.0f - (Math.Sin(v1) / 1.0438413361169103)) * valMatrix;
					// The fourth-order Bessel uses two different section corners (×1.436 and
					// ×1.61), each with its own Q divisor, so the two sections are not identical.
					v1 = (this.Omega(filter) * 1.61);
					if(v1 > 0.99 * Math.PI) {
						v1 = 0.99 * Math.PI;
					}
					valMatrix = 1 / (1 + (Math.Sin(v1) / 1.6116035455278));
					this.Matrices[filter][0 , 2] = ((1 - Math.Cos(v1)) / 2.0f) * valMatrix;
					this.Matrices[filter][1 , 2] = ((1 - Math.Cos(v1))) * valMatrix;
					this.Matrices[filter][2 , 2] = ((1 - Math.Cos(v1)) / 2.0f) * valMatrix;
					this.Matrices[filter][0 , 3] = (1.0f + (Math.Sin(v1) / 1.6116035455278)) * valMatrix;
					this.Matrices[filter][1 , 3] = (-2.0f * Math.Cos(v1)) * valMatrix;
					this.Matrices[filter][2 , 3] = (1.0f - (Math.Sin(v1) / 1.6116035455278)) * valMatrix;
				} else if(filter.FilterSubType == EHighOrLowPassType.HighPass) {
					valMatrix = 1 / (1 + (Math.Sin(this.Omega(filter) / 1.436) / 1.0438413361169103));
					this.Matrices[filter][0 , 0] = ((1.0f + Math.Cos(this.
Omega(filter) / 1.436)) / 2.0f) * valMatrix;
					this.Matrices[filter][1 , 0] = (-(1.0f + Math.Cos(this.Omega(filter) / 1.436)) * valMatrix);
					this.Matrices[filter][2 , 0] = ((1.0f + Math.Cos(this.
Omega(filter) / 1.436)) / 2.0f) * valMatrix;
					this.Matrices[filter][0 , 1] = (1 + (Math.Sin(this.Omega
(filter) / 1.436) / 1.0438413361169103)) * valMatrix;
					this.Matrices[filter][1 , 1] = (-2.0f * Math.Cos(this.
Omega(filter) / 1.436) * valMatrix);
					this.Matrices[filter][2 , 1] = (1 - (Math.Sin(this
.Omega(filter) / 1.436) / 1.0438413361169103)) * valMatrix;
					valMatrix = 1 / (1 + (Math.Sin(this.Omega(filter) / 1.61) / 1.6116035455278));
					this.Matrices[filter][0 , 2] = ((1.0f + Math.Cos(this.
Omega(filter) / 1.61)) / 2.0f) * valMatrix;
					this.Matrices[filter][1 , 2] = (-(1.0f + Math.Cos(this.Omega(filter) / 1.61)) * valMatrix);
					this.Matrices[filter][2 , 2] = ((1.0f + Math.Cos(this.
Omega(filter) / 1.61)) / 2.0f) * valMatrix;
					this.Matrices[filter][0 , 3] = (1 + (Math.Sin(this.Omega
(filter) / 1.61) / 1.6116035455278)) * valMatrix;
					this.Matrices[filter][1 , 3] = (-2.0f * Math.Cos(this.Omega(
						filter) / 1.61) * valMatrix);
					this.Matrices[filter][2 , 3] = (1 - (Math.Sin(this.Omega(
						filter) / 1.61) / 1.6116035455278)) * valMatrix;
				}
			}
		}

		/// <summary>
		/// Updates the Matrix of the current filter with a Notch value
		/// </summary>
		/// <param name="filterNode">The current filter node to be updated
		/// </param>
		private void UpdateNotchMatrix(RoomRWrappers.WFilter filterNode) {
			// For the notch, the width comes from Bandwidth in octaves, converted to Q. A narrower
			// bandwidth gives a higher Q and a sharper notch.
			double Q = BandwidthToQ((double)filterNode.Bandwidth);
			double alpha = this.Alpha(Q , filterNode);
			double cosOmega = Math.Cos(this.Omega(filterNode));
			double aMatrix = 1 / (1 + alpha);
			// The numerator is 1, -2cos ω, 1, so the gain is exactly zero at the notch frequency
			// and that pixel is skipped on the magnitude path.
			this.Matrices[filterNode][0 , 0] = (1.0f) * aMatrix;
			this.Matrices[filterNode][1 , 0] = -2 * cosOmega * aMatrix;
			this.Matrices[filterNode][2 , 0] = (1.0f) * aMatrix;
			this.Matrices[filterNode][0 , 1] = (1 + alpha) * aMatrix;
			this.Matrices[filterNode][1 , 1] = -2 * cosOmega * aMatrix;
			this.Matrices[filterNode][2 , 1] = (1 - alpha) * aMatrix;
		}

		/// <summary>
		/// Updates the Matrix of the current filter with a CD_Horn value
		/// </summary>
		/// <param name="filterNode">The current filter node to be updated
		/// </param>
		private void UpdateCDHornMatrix(RoomRWrappers.WFilter filterNode) {
			double hornSampleRate = CDHornSampleRate;
			double rangeCoefficient = this.dBToL(filterNode);
			double cosOmega = Math.Cos(this.Omega(filterNode));
			double rangeGain = 0.0f;
			double rangeTan = 0.0f;
			double tanAlpha = 0.0f;
			double q = Math.Sqrt(2) / 2;
			if(rangeCoefficient > 1 && rangeCoefficient < 2) {
				rangeGain = Math.Sqrt((1 + Math.Pow(rangeCoefficient , 2.0f))
					/ 2.0f);
			} else if(rangeCoefficient >= 2) {
				rangeGain = Math.Sqrt(Math.Pow(rangeCoefficient , 2.0f)
					/ 2.0f);
			} else if(rangeCoefficient < 0.5) {
				rangeGain = Math.Sqrt(2 * Math.Pow(rangeCoefficient , 2.0f));
			} else {
				rangeGain = Math.Sqrt((1 + Math.Pow(rangeCoefficient , 2.0f))
					/ 2.0f);
			}
			// For the horn, 23000/(48000·0.707) ≈ 0.678, which is above 0.1. So the sine form is
			// always the one taken here, with fixed inputs.
			if((hornSampleRate / (SampleRate * q)) > 0.1) {
				tanAlpha = (1.5 / (2 * q) * Math.Sin((2 * Math.PI * hornSampleRate) *
0.7 / SampleRate));
			} else {
				tanAlpha = Math.Tan((Math.PI * hornSampleRate) / (SampleRate * q));
			}
			// This recomputes the frequency-derived gain in dB that dBToL used. It is only tested
			// for exactly 0, which happens only at a Frequency of about 18,500 Hz.
			double frequency = -19.827 * Math.Log10((double)
filterNode.Frequency) + 84.535;
			if(frequency == 0.0f) {
				rangeTan = 0.0f;
			} else {
				rangeTan = (Math.Sqrt((Math.Pow(rangeGain , 2) - 1) /
					((Math.Pow(rangeCoefficient , 2) - Math.Pow(rangeGain , 2.0f)))))
					* tanAlpha;
			}
			// The coefficient layout matches the PEQ's, so the horn acts as a single shelf-like
			// section at the fixed 23000 Hz corner, with its gain set by Frequency.
			this.Matrices[filterNode][0 , 0] = (1 + rangeCoefficient *
				rangeTan) / (1 + rangeTan);
			this.Matrices[filterNode][1 , 0] = -2 * (cosOmega / (1 + rangeTan));
			this.Matrices[filterNode][2 , 0] = (1 - rangeCoefficient * rangeTan)
				/ (1 + rangeTan);
			this.Matrices[filterNode][0 , 1] = 1;
			this.Matrices[filterNode][1 , 1] = -2 * (cosOmega / (1 + rangeTan));
			this.Matrices[filterNode][2 , 1] = (1 - rangeTan) / (1 + rangeTan);
		}

	}
}
