using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Common.Interfaces;
using Matrix.View;
using Model;
using ModelWrappers.Interfaces;
using ViewFilterProj.ViewModel;
using ViewModelSupport;
using static Common.Utahsystem;

namespace Matrix.ViewModel
{
    /// <summary>
    /// View model of MatrixUC2: the rows are the inputs and the columns the outputs of a
    /// configuration, each side in sections of consecutive channels. A left click adds or deletes
    /// the crosspoint under it, a right click sets the attenuation of a crosspoint; the arrow keys
    /// move the selected crosspoint.
    /// </summary>
    public class MatrixUCVM : ViewModelBase
    {
        private const int NO_CELL = -1;
        // MatrixUC2 draws a 4 wide line, centred one past the border, before each cell, so a cell
        // starts 3 past its line; cells start Small (15).
        private const double LINE_WIDTH = 4.0;
        private const double CELL_OFFSET = 3.0;

        // Delegates for the events the view subscribes to
        public delegate void SelectedCrosspointChangedDelegate(int yIndex, int xIndex);
        public delegate void RefreshMatrixRequestDelegate();
        #region Events
        public event SelectedCrosspointChangedDelegate SelectedCrosspointChangedEvt;
        public event RefreshMatrixRequestDelegate RefreshMatrixRequest;
        #endregion

        #region data members
        private readonly Config _config;
        private readonly List<int> _inputSectionSizes;
        private readonly List<int> _outputSectionSizes;
        private readonly List<IRoutable> _inputs;
        private readonly List<IRoutable> _outputs;
        private List<CrosspointItem> _crosspointItems = new List<CrosspointItem>();
        private int _selectedX = NO_CELL;
        private int _selectedY = NO_CELL;
        #endregion data members

        #region Constructors
        /// <summary>
        /// Matrix of an audio configuration: one input section per input type the view filter
        /// shows for the product, one output section per output type, each holding the subroom's
        /// logical components of that type. Crosspoints change in the subroom's configuration
        /// whose events the kernel wrappers follow, in every mode; the last flag is passed false
        /// by every caller.
        /// </summary>
        public MatrixUCVM(Kernel kernel, IKernelWrapper kernelWrapper, PhysicalRoom physRoom, uint subroomID, uint configID,
                          GRViewFilter viewFilter, bool isEdit, bool isRuntime, bool flag)
            : this(physRoom.GetSubroom(subroomID).GetAudioConfiguration(configID),
                   GetInputSections(physRoom, subroomID, viewFilter),
                   GetOutputSections(physRoom, subroomID, viewFilter))
        {
        }

        /// <summary>
        /// Matrix of a preset (configID 0, presetID the preset): the same sections as an audio
        /// configuration's matrix, the crosspoints those of the preset.
        /// </summary>
        public MatrixUCVM(Kernel kernel, IKernelWrapper kernelWrapper, PhysicalRoom physRoom, uint subroomID, uint configID,
                          GRViewFilter viewFilter, uint presetID, bool flag)
            : this(physRoom.GetSubroom(subroomID).GetPreset(presetID),
                   GetInputSections(physRoom, subroomID, viewFilter),
                   GetOutputSections(physRoom, subroomID, viewFilter))
        {
            IsRegularMatrix = false;
        }

        /// <summary>
        /// Takes the configuration and the channels of each input section (rows, top to bottom)
        /// and each output section (columns, left to right).
        /// </summary>
        internal MatrixUCVM(Config config, IEnumerable<IEnumerable<IRoutable>> inputSections, IEnumerable<IEnumerable<IRoutable>> outputSections)
        {
            _config = config;
            List<List<IRoutable>> inputs = inputSections.Select(section => section.ToList()).ToList();
            List<List<IRoutable>> outputs = outputSections.Select(section => section.ToList()).ToList();
            _inputSectionSizes = inputs.Select(section => section.Count).ToList();
            _outputSectionSizes = outputs.Select(section => section.Count).ToList();
            _inputs = inputs.SelectMany(section => section).ToList();
            _outputs = outputs.SelectMany(section => section).ToList();
            IsRegularMatrix = true;
            CrosspointHeightWidth = 15.0;
            ReadCrosspoints();
        }
        #endregion Constructors

        #region Public Properties
        public int InputCount
        {
            get { return _inputSectionSizes.Sum(); }
        }

        public int OutputCount
        {
            get { return _outputSectionSizes.Sum(); }
        }

        /// <summary>
        /// Cell size the view draws at; the view sets it on every zoom change.
        /// </summary>
        public double CrosspointHeightWidth { get; set; }

        /// <summary>
        /// False for a preset's matrix, which the legend tells apart.
        /// </summary>
        public bool IsRegularMatrix { get; private set; }

        /// <summary>
        /// Row labels: the input names, top to bottom.
        /// </summary>
        public List<string> InputLabels
        {
            get { return _inputs.Select(input => input.Name).ToList(); }
        }

        /// <summary>
        /// Column labels: the output names, left to right.
        /// </summary>
        public List<string> OutputLabels
        {
            get { return _outputs.Select(output => output.Name).ToList(); }
        }

        /// <summary>
        /// The crosspoints set between the shown inputs and outputs, placed on the grid.
        /// </summary>
        public List<CrosspointItem> CrosspointItems
        {
            get { return _crosspointItems; }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Output indexes where one output section ends and the next begins, for the vertical
        /// separator lines.
        /// </summary>
        public List<int> GetVerticalSectionSeparators()
        {
            return GetSectionSeparators(_outputSectionSizes);
        }

        /// <summary>
        /// Input indexes where one input section ends and the next begins, for the horizontal
        /// separator lines.
        /// </summary>
        public List<int> GetHorizontalSectionSeparators()
        {
            return GetSectionSeparators(_inputSectionSizes);
        }

        /// <summary>
        /// Reads the crosspoints again (placed at the current cell size, so also after a zoom
        /// change) and asks the view to redraw the grid.
        /// </summary>
        public void RefreshMatrix(bool reloadFromModel)
        {
            ReadCrosspoints();
            if (RefreshMatrixRequest != null)
                RefreshMatrixRequest();
        }

        /// <summary>
        /// A click selects the cell under it (x is the output, y the input). A left click adds the
        /// crosspoint, at the level saved for the pair, or deletes it; a right click on a
        /// crosspoint opens SetAttenuationDlg and sets the level chosen there.
        /// </summary>
        public void MouseUpHandler(bool isLeftButton, int x, int y)
        {
            if (x < 0 || x >= OutputCount || y < 0 || y >= InputCount)
                return;

            SelectCrosspoint(y, x);
            IRoutable input = _inputs[y];
            IRoutable output = _outputs[x];
            Crosspoint cp = _config.GetCrosspoint(input.ID, input.RoutableType, output.ID, output.RoutableType);
            if (isLeftButton)
            {
                if (cp != null)
                    _config.DeleteCrosspoint(input.ID, input.RoutableType, output.ID, output.RoutableType, true);
                else
                    _config.AddCrosspoint(input.ID, input.RoutableType, output.ID, output.RoutableType, Config.NO_ATTENUATION, CrosspointType.Crosspoint, true);
            }
            else
            {
                if (cp == null)
                    return;
                decimal? attenuation = AskAttenuation(System.Convert.ToDecimal(cp.Attenuation));
                if (attenuation == null)
                    return;
                _config.UpdateCrosspoint(input.ID, input.RoutableType, output.ID, output.RoutableType, attenuation.Value, cp.CPType, true);
            }
            RefreshMatrix(true);
        }

        /// <summary>
        /// Every crosspoint is read on refresh, so the visible range needs nothing here.
        /// </summary>
        public void ScrollChangedHandler(int leftX, int topY, int rightX, int bottomY)
        {
        }

        /// <summary>
        /// The arrow keys move the selection one cell, staying inside the grid; with nothing
        /// selected they do nothing.
        /// </summary>
        public void KeyUpEvtHandler(Key keyPressed, ModifierKeyType modKeyType)
        {
            if (_selectedX == NO_CELL || _selectedY == NO_CELL)
                return;

            int x = _selectedX;
            int y = _selectedY;
            switch (keyPressed)
            {
                case Key.Up:
                    y--;
                    break;
                case Key.Down:
                    y++;
                    break;
                case Key.Left:
                    x--;
                    break;
                case Key.Right:
                    x++;
                    break;
            }
            if (x < 0 || x >= OutputCount || y < 0 || y >= InputCount || (x == _selectedX && y == _selectedY))
                return;

            SelectCrosspoint(y, x);
        }

        /// <summary>
        /// MatrixUC2 keeps key-down to itself (it only swallows Tab), so keys are acted on at
        /// key-up.
        /// </summary>
        public void KeyDownEvtHandler(Key keyPressed, ModifierKeyType modKeyType)
        {
        }
        #endregion

        #region Private functions
        /// <summary>
        /// Rows, top to bottom: microphones, basic microphones, line inputs, telco receive, Dante
        /// inputs, each as a section where the view filter shows the type.
        /// </summary>
        private static List<IEnumerable<IRoutable>> GetInputSections(PhysicalRoom physRoom, uint subroomID, GRViewFilter viewFilter)
        {
            return GetSections(physRoom, subroomID, viewFilter,
                new[] { LogicalComponentType.Microphone, LogicalComponentType.BasicMicrophone, LogicalComponentType.LineInput,
                        LogicalComponentType.TelcoRx, LogicalComponentType.DanteLineInput });
        }

        /// <summary>
        /// Columns, left to right: outputs, OutputGRs, telco transmit, Dante outputs.
        /// </summary>
        private static List<IEnumerable<IRoutable>> GetOutputSections(PhysicalRoom physRoom, uint subroomID, GRViewFilter viewFilter)
        {
            return GetSections(physRoom, subroomID, viewFilter,
                new[] { LogicalComponentType.Output, LogicalComponentType.OutputGR, LogicalComponentType.TelcoTx,
                        LogicalComponentType.DanteOutput });
        }

        private static List<IEnumerable<IRoutable>> GetSections(PhysicalRoom physRoom, uint subroomID, GRViewFilter viewFilter, LogicalComponentType[] types)
        {
            return types.Where(viewFilter.ShowsType)
                        .Select(type => physRoom.GetLogicalComponentsForSubroom(subroomID, type).Cast<IRoutable>())
                        .ToList();
        }

        /// <summary>
        /// The level chosen in SetAttenuationDlg, null when it is cancelled.
        /// </summary>
        internal System.Func<decimal, decimal?> AskAttenuation = currentAttenuation =>
        {
            SetAttenuationDlg dialog = new SetAttenuationDlg(currentAttenuation);
            dialog.Owner = System.Windows.Application.Current.MainWindow;
            return dialog.ShowDialog() == true ? dialog.NewAttenuation : null;
        };

        /// <summary>
        /// One item per crosspoint of a shown input and output, at its cell's top-left corner.
        /// </summary>
        private void ReadCrosspoints()
        {
            double pitch = CrosspointHeightWidth + LINE_WIDTH;
            _crosspointItems = new List<CrosspointItem>();
            for (int y = 0; y < _inputs.Count; y++)
                for (int x = 0; x < _outputs.Count; x++)
                {
                    Crosspoint cp = _config.GetCrosspoint(_inputs[y].ID, _inputs[y].RoutableType, _outputs[x].ID, _outputs[x].RoutableType);
                    if (cp != null)
                        _crosspointItems.Add(new CrosspointItem(x, y, x * pitch + CELL_OFFSET, y * pitch + CELL_OFFSET, CrosspointHeightWidth, cp.Attenuation));
                }
            RaisePropertyChanged("CrosspointItems");
        }

        private void SelectCrosspoint(int yIndex, int xIndex)
        {
            _selectedX = xIndex;
            _selectedY = yIndex;
            if (SelectedCrosspointChangedEvt != null)
                SelectedCrosspointChangedEvt(yIndex, xIndex);
        }

        /// <summary>
        /// The running total after each section, leaving out the outer edges (drawn as border)
        /// and repeats from empty sections, e.g. sections 4, 0, 8, 2 give 4 and 12.
        /// </summary>
        private static List<int> GetSectionSeparators(List<int> sectionSizes)
        {
            List<int> separators = new List<int>();
            int total = sectionSizes.Sum();
            int boundary = 0;
            foreach (int size in sectionSizes)
            {
                boundary += size;
                if (size > 0 && boundary < total)
                    separators.Add(boundary);
            }
            return separators;
        }
        #endregion
    }

    /// <summary>
    /// A set crosspoint as the grid shows it: its cell (X the output, Y the input), where the
    /// cell lies on the canvas and the attenuation written in it.
    /// </summary>
    public class CrosspointItem
    {
        public CrosspointItem(int x, int y, double left, double top, double size, string attenuation)
        {
            X = x;
            Y = y;
            Left = left;
            Top = top;
            Size = size;
            Attenuation = attenuation;
        }

        public int X { get; private set; }
        public int Y { get; private set; }
        public double Left { get; private set; }
        public double Top { get; private set; }
        public double Size { get; private set; }
        public string Attenuation { get; private set; }
    }
}
