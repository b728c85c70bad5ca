using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Model;
using ModelWrappers.Interfaces;
using ViewFilterProj.ViewModel;
using ViewModelSupport;
using static Common.Utahsystem;

namespace Matrix.ViewModel
{
    /// <summary>
    /// View model of MatrixUC2: the rows are the inputs and the columns the outputs, each side in
    /// sections of consecutive channels. It keeps the selected crosspoint, moved by cell clicks
    /// and arrow keys, and asks the view to redraw.
    /// </summary>
    public class MatrixUCVM : ViewModelBase
    {
        private const int NO_CELL = -1;

        // Delegates for the events the view subscribes to
        public delegate void SelectedCrosspointChangedDelegate(int yIndex, int xIndex);
        public delegate void RefreshMatrixRequestDelegate();
        #region Events
        public event SelectedCrosspointChangedDelegate SelectedCrosspointChangedEvt;
        public event RefreshMatrixRequestDelegate RefreshMatrixRequest;
        #endregion

        #region data members
        private readonly List<int> _inputSectionSizes;
        private readonly List<int> _outputSectionSizes;
        private int _selectedX = NO_CELL;
        private int _selectedY = NO_CELL;
        #endregion data members

        #region Constructors
        /// <summary>
        /// Matrix of an audio configuration: one input section per input type the view filter
        /// shows for the product, one output section per output type, each holding the subroom's
        /// logical components of that type. isEdit and isRuntime would govern changing crosspoints,
        /// which MatrixUC2 does not offer; the last flag is passed false by every caller.
        /// </summary>
        public MatrixUCVM(Kernel kernel, IKernelWrapper kernelWrapper, PhysicalRoom physRoom, uint subroomID, uint configID,
                          GRViewFilter viewFilter, bool isEdit, bool isRuntime, bool flag)
            : this(GetInputSectionSizes(physRoom, subroomID, viewFilter),
                   GetOutputSectionSizes(physRoom, subroomID, viewFilter))
        {
        }

        /// <summary>
        /// Matrix of a preset (configID 0, presetID the preset): the same sections as an audio
        /// configuration's matrix.
        /// </summary>
        public MatrixUCVM(Kernel kernel, IKernelWrapper kernelWrapper, PhysicalRoom physRoom, uint subroomID, uint configID,
                          GRViewFilter viewFilter, uint presetID, bool flag)
            : this(GetInputSectionSizes(physRoom, subroomID, viewFilter),
                   GetOutputSectionSizes(physRoom, subroomID, viewFilter))
        {
        }

        /// <summary>
        /// Takes the number of channels in each input section (rows, top to bottom) and each
        /// output section (columns, left to right).
        /// </summary>
        internal MatrixUCVM(IEnumerable<int> inputSectionSizes, IEnumerable<int> outputSectionSizes)
        {
            _inputSectionSizes = inputSectionSizes.ToList();
            _outputSectionSizes = outputSectionSizes.ToList();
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
        /// Asks the view to redraw the grid. reloadFromModel (false after a zoom change) asks for
        /// the crosspoints to be read again; MatrixUC2 draws no crosspoint values, so none are read.
        /// </summary>
        public void RefreshMatrix(bool reloadFromModel)
        {
            if (RefreshMatrixRequest != null)
                RefreshMatrixRequest();
        }

        /// <summary>
        /// A click of either button selects the cell under it (x is the output, y the input).
        /// </summary>
        public void MouseUpHandler(bool isLeftButton, int x, int y)
        {
            SelectCrosspoint(y, x);
        }

        /// <summary>
        /// The visible range is for reading the shown crosspoints; MatrixUC2 draws no crosspoint
        /// values, so none are read.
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
        private static List<int> GetInputSectionSizes(PhysicalRoom physRoom, uint subroomID, GRViewFilter viewFilter)
        {
            return GetSectionSizes(physRoom, subroomID, viewFilter,
                new[] { LogicalComponentType.Microphone, LogicalComponentType.BasicMicrophone, LogicalComponentType.LineInput,
                        LogicalComponentType.TelcoRx, LogicalComponentType.DanteLineInput });
        }

        /// <summary>
        /// Columns, left to right: outputs, OutputGRs, telco transmit, Dante outputs.
        /// </summary>
        private static List<int> GetOutputSectionSizes(PhysicalRoom physRoom, uint subroomID, GRViewFilter viewFilter)
        {
            return GetSectionSizes(physRoom, subroomID, viewFilter,
                new[] { LogicalComponentType.Output, LogicalComponentType.OutputGR, LogicalComponentType.TelcoTx,
                        LogicalComponentType.DanteOutput });
        }

        private static List<int> GetSectionSizes(PhysicalRoom physRoom, uint subroomID, GRViewFilter viewFilter, LogicalComponentType[] types)
        {
            return types.Where(viewFilter.ShowsType)
                        .Select(type => physRoom.GetLogicalComponentsForSubroom(subroomID, type).Count())
                        .ToList();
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
}
