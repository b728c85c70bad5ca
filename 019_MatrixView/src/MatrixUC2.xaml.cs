/*
 * Draws a crosspoint grid of input rows by output columns on MatrixCanvas, sized from the
 * MatrixUCVM in DataContext, and turns scrolling, mouse clicks and keys into events for its owner.
 * The grid is built from black lines with thinner white lines on top, then black section
 * separators, and the selected cell's row and column lines are repainted in red. All position
 * maths uses one pitch, cell size plus line width, to map pixels to cell indices, both for
 * hit-testing and for the visible range reported on scroll. Scroll offsets are mirrored between
 * MainSV and the topSV and leftSV viewers, and scroll reports are held back while a mouse button
 * is down and replayed on release. The zoom combo picks one of three size sets, after which the
 * view model gets the new cell size and is asked to refresh the matrix.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Common.Helpers;
using static Common.Utahsystem;
using Matrix.ViewModel;
using System.Collections.Generic;
using System;

namespace Matrix.View
{
    /// <summary>
    /// User control that draws the crosspoint grid and handles its scrolling, zooming, mouse and key input.
    /// </summary>
    public partial class MatrixUC2 : UserControl, IDisposable
    {
        // The Size options for the crosspoint and label cells
        public enum SizeMode { Small, Medium, Large };

        // Delegates to forward events up to its owner
        public delegate void KeyDownDelegate(System.Windows.Input.Key keyPressed, ModifierKeyType modKeyType);
        public delegate void KeyUpDelegate(System.Windows.Input.Key keyPressed, ModifierKeyType modKeyType);
        /// <summary>
        /// x is the column index (output side) and y the row index (input side), as computed by
        /// GetCellHit; IsLeftButton is false for any button other than the left one.
        /// </summary>
        public delegate void MouseUpDelegate(bool IsLeftButton, int x, int y);
        /// <summary>
        /// The arguments are cell indices from CalculateVisibleCells for the viewport's top-left
        /// and bottom-right corners; the far pair is not clamped, so it can reach the output or
        /// input count.
        /// </summary>
        public delegate void ScrollChangedDelegate(int leftX, int topY, int rightX, int bottomY);
        #region Events
        public event MouseUpDelegate MouseUpEvt;
        public event KeyUpDelegate KeyUpEvt;
        public event KeyDownDelegate KeyDownEvt;
        public event ScrollChangedDelegate ScrollChangedEvt;
        #endregion

        /// <summary>
        /// Marks "no cell" for the selection and for press tracking; valid indices start at 0.
        /// </summary>
        private const int NO_CELL = -1;
        private const double SCROLL_VIEW_BAR_WIDTH = 18.0;
        // sizing info for each of the three display sizes
        // crosspointSize used for both height and width, which forces square cells
        private const double SMALL_CROSSPOINT_SIZE = 15.0;
        /// <summary>
        /// With the 4-wide grid line, the cell pitch is 19, 25 or 31, which equals the label row
        /// height of the same mode.
        /// </summary>
        private const double MEDIUM_CROSSPOINT_SIZE = 21.0;
        private const double LARGE_CROSSPOINT_SIZE = 27.0;
        private const double LARGE_LABEL_ROW_HEIGHT = 31.0;
        private const double LARGE_LABEL_HEIGHT = 25.0;
        private const double LARGE_FONT_SIZE = 11.0;

        private const double MEDIUM_LABEL_ROW_HEIGHT = 25.0;
        private const double MEDIUM_LABEL_HEIGHT = 21.0;
        private const double MEDIUM_FONT_SIZE = 9.0;

        private const double SMALL_LABEL_ROW_HEIGHT = 19.0;
        private const double SMALL_LABEL_HEIGHT = 15.0;
        private const double SMALL_FONT_SIZE = 8.0;

        #region data members
        private int _inputCount;
        private int _outputCount;
        /// <summary>
        /// True between a press and a release on the viewer; while it is true, scroll reports are
        /// stored in _lastScrollChangedEventArgs instead of being raised.
        /// </summary>
        private bool _mouseDown;
        /// <summary>
        /// Cell under the last left or right button press, or NO_CELL; a release raises MouseUpEvt
        /// only when it lands on that same cell.
        /// </summary>
        private int _lastMouseLeftX = NO_CELL;
        private int _lastMouseLeftY = NO_CELL;
        private int _lastMouseRightX = NO_CELL;
        private int _lastMouseRightY = NO_CELL;
        /// <summary>
        /// The currently outlined cell; DrawMatrixGrid resets it to NO_CELL because the redraw
        /// removes the outline.
        /// </summary>
        private int _selectedX = NO_CELL;
        private int _selectedY = NO_CELL;
        private double _cellwidth = SMALL_CROSSPOINT_SIZE;
        private double _labelHeight = SMALL_LABEL_HEIGHT;
        private double _labelRowHeight = SMALL_LABEL_ROW_HEIGHT;
        private double _labelFontSize = MEDIUM_FONT_SIZE;
        private double _attenFontSize = SMALL_FONT_SIZE;
        /// <summary>
        /// Width of the black grid lines; cell size plus this gives the pitch, e.g. 15 + 4 = 19 at
        /// Small size.
        /// </summary>
        private int _linewidth = 4;
        /// <summary>
        /// White separators are drawn centred on the 4-wide black lines, leaving 1 px of black on
        /// each side.
        /// </summary>
        private int _cellSeparatorWidth = 2;
        /// <summary>
        /// Offset of every line from the canvas edge, so the first grid line sits at 1.
        /// </summary>
        private int _borderwidth = 1;
        /// <summary>
        /// Latest scroll arguments received while a button was down; they are replayed and cleared
        /// on mouse up, and dropped by ScrollHome.
        /// </summary>
        private ScrollChangedEventArgs _lastScrollChangedEventArgs = null;
        private SizeMode _cellSizeMode = SizeMode.Small;
        #endregion data members

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public MatrixUC2()
        {
            _cellSizeMode = SizeMode.Small;
            InitializeComponent();
            // Reads ZoomComboBox, which InitializeComponent creates, so it must run after it; an
            // index outside 0 to 2 keeps the Small defaults.
            ConfigureSizeSettings();
        }
        #endregion Constructors

        #region Dispose Support
        public void Dispose()
        {
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Cells are square, so this one value is both the height and the width.
        /// </summary>
        public double CurrentCellHeightWidthDouble
        {
            get { return _cellwidth; }
        }
        public double CurrentLabelHeight
        {
            get { return _labelHeight; }
        }
        public double CurrentLabelRowHeight
        {
            get { return _labelRowHeight; }
        }
        public double AttenFontSize
        {
            get { return _attenFontSize; ; }
        }
        public SizeMode CellSizeMode
        {
            get { return _cellSizeMode; }
        }

        #endregion

        #region Public Functions
        /// <summary>
        /// Requires DataContext to be a MatrixUCVM, because drawing reads the input and output
        /// counts and the section separators from it.
        /// </summary>
        public void InitMatrixGrid()
        {
            DrawMatrixGrid();
        }

        /// <summary>
        /// Keeps the row labels and the grid at the same vertical offset.
        /// </summary>
        public void UpdateVerticalScrollValue(double newVerticalScrollValue)
        {
            this.leftSV.ScrollToVerticalOffset(newVerticalScrollValue);
            MainSV.ScrollToVerticalOffset(newVerticalScrollValue);
        }
        #endregion

        #region Private functions

        /// <summary>
        /// Method to draw the actual matrix grid on the canvas.
        /// </summary>
        private void DrawMatrixGrid()
        {
            // The first two canvas children, an ItemsControl and a Rectangle, are kept; everything
            // drawn earlier (grid, separators, selection lines) is removed and drawn again. The
            // casts throw if those two are not first.
            ItemsControl icLines = (ItemsControl)(MatrixCanvas.Children[0]);
            Rectangle whiteLinesRect = (Rectangle)(MatrixCanvas.Children[1]);
            MatrixCanvas.Children.Clear();
            MatrixCanvas.Children.Add(icLines);
            MatrixCanvas.Children.Add(whiteLinesRect);

            topSV.SetValue(Grid.ColumnSpanProperty, 5);
            MainSV.SetValue(Grid.ColumnSpanProperty, 4);            

            // Black goes first and white on top: the narrower white strokes turn each black line
            // into a white separator with black edges.
            DrawBlackLines(MatrixCanvas);
            DrawWhiteLines(MatrixCanvas);
            _selectedX = NO_CELL;
            _selectedY = NO_CELL;
        }

        /// <summary>
        /// Function to draw the black lines on the UC. These black lines are drawn first and the white lines are later drawn on top of these black lines.
        /// </summary>
        /// <param name="matrixCanvas"></param>
        private void DrawBlackLines(Canvas matrixCanvas)
        {
            // Counts are re-read on every draw, so a new view model size takes effect on the next
            // DrawMatrixGrid. Example: 8 inputs at Small size give a height of 8*15 + 9*4 = 156.
            _inputCount = ((MatrixUCVM)(DataContext)).InputCount;
            _outputCount = ((MatrixUCVM)(DataContext)).OutputCount;
            matrixCanvas.Height = _inputCount * _cellwidth + (_inputCount + 1) * _linewidth;
            matrixCanvas.Width = _outputCount * _cellwidth + (_outputCount + 1) * _linewidth;

            SolidColorBrush blackBrush = new SolidColorBrush();
            blackBrush.Color = Color.FromRgb(0, 0, 0);

            Line tVertLine;
            // There is one line per boundary, so outputCount + 1 vertical lines; line x sits at
            // x*19 + 1 at Small size, i.e. 1, 20, 39 and so on.
            for (int x = 0; x <= _outputCount; x++)
            {
                tVertLine = new Line();
                tVertLine.X1 = x * _cellwidth + x * _linewidth + _borderwidth;
                tVertLine.Y1 = _borderwidth;
                tVertLine.X2 = tVertLine.X1;
                tVertLine.Y2 = _borderwidth + _inputCount * _cellwidth + _inputCount * _linewidth;
                tVertLine.Stroke = blackBrush;
                tVertLine.StrokeThickness = _linewidth;
                matrixCanvas.Children.Add(tVertLine);
            }

            Line tHoriLine;
            // Likewise inputCount + 1 horizontal lines, each spanning the full grid width.
            for (int y = 0; y <= _inputCount; y++)
            {
                tHoriLine = new Line();
                tHoriLine.X1 = _borderwidth;
                tHoriLine.Y1 = y * _cellwidth + y * _linewidth + _borderwidth;
                tHoriLine.X2 = _borderwidth + _outputCount * _cellwidth + _outputCount * _linewidth;
                tHoriLine.Y2 = tHoriLine.Y1;
                tHoriLine.Stroke = blackBrush;
                tHoriLine.StrokeThickness = _linewidth;
                matrixCanvas.Children.Add(tHoriLine);
            }
        }

        /// <summary>
        /// Function to draw the white lines on the UC.
        /// </summary>
        /// <param name="matrixCanvas"></param>
        private void DrawWhiteLines(Canvas matrixCanvas)
        {
            // Draw white lines on top of black lines.
            Line whiteLine;
            SolidColorBrush whiteBrush = new SolidColorBrush();
            whiteBrush.Color = Color.FromArgb(255, 255, 255, 255);

            // Draw vertical white lines
            for (int x = 0; x <= _outputCount; x++)
            {
                whiteLine = new Line();
                whiteLine.X1 = x * _cellwidth + x * _linewidth + _borderwidth;
                whiteLine.Y1 = _borderwidth;
                whiteLine.X2 = whiteLine.X1;
                whiteLine.Y2 = _borderwidth + (_inputCount) * _cellwidth + (_inputCount) * _linewidth - 1.0;
                whiteLine.Stroke = whiteBrush;
                whiteLine.StrokeThickness = _cellSeparatorWidth;
                matrixCanvas.Children.Add(whiteLine);
            }

            // Draw horizontal white lines
            for (int y = 0; y <= _inputCount; y++)
            {
                whiteLine = new Line();
                whiteLine.X1 = _borderwidth;
                whiteLine.Y1 = y * _cellwidth + y * _linewidth + _borderwidth;
                whiteLine.X2 = _borderwidth + (_outputCount) * _cellwidth + (_outputCount) * _linewidth;
                whiteLine.Y2 = whiteLine.Y1;
                whiteLine.Stroke = whiteBrush;
                whiteLine.StrokeThickness = _cellSeparatorWidth;
                matrixCanvas.Children.Add(whiteLine);
            }
            // Separators are drawn after the white lines so they stay visible over them.
            DrawSectionSeparatorLines();
        }


        /// <summary>
        /// Draws black lines of width 3 over the white separators at the column and row boundaries
        /// the view model lists. A boundary index n lands where grid line n is, e.g. index 4 at
        /// Small size gives x = 4*19 + 1 = 77.
        /// </summary>
        private void DrawSectionSeparatorLines()
        {
            SolidColorBrush blackBrush = new SolidColorBrush();
            blackBrush.Color = Color.FromArgb(255, 000, 000, 000);
            Line sectionSeperatorWhiteLine;

            MatrixUCVM matrixVM = DataContext as MatrixUCVM;

            List<int> sectionWidths = matrixVM.GetVerticalSectionSeparators();
            List<int> sectionHeights = matrixVM.GetHorizontalSectionSeparators();

            if (sectionWidths.Count > 0)
            {
                foreach (int x in sectionWidths)
                {
                    sectionSeperatorWhiteLine = new Line();
                    sectionSeperatorWhiteLine.X1 = x * _cellwidth + x * _linewidth + _borderwidth;
                    // Starts and ends 1 px inside the outer border line.
                    sectionSeperatorWhiteLine.Y1 = _borderwidth + 1;
                    sectionSeperatorWhiteLine.X2 = sectionSeperatorWhiteLine.X1;
                    sectionSeperatorWhiteLine.Y2 = _borderwidth + (_inputCount) * _cellwidth + (_inputCount) * _linewidth - 1.0;
                    sectionSeperatorWhiteLine.Stroke = blackBrush;
                    sectionSeperatorWhiteLine.StrokeThickness = _cellSeparatorWidth + 1;
                    MatrixCanvas.Children.Add(sectionSeperatorWhiteLine);
                }
            }

            if (sectionHeights.Count > 0)
            {
                foreach (int y in sectionHeights)
                {
                    sectionSeperatorWhiteLine = new Line();
                    sectionSeperatorWhiteLine.X1 = _borderwidth + 1;
                    sectionSeperatorWhiteLine.Y1 = y * _cellwidth + y * _linewidth + _borderwidth;
                    sectionSeperatorWhiteLine.X2 = _borderwidth + (_outputCount) * _cellwidth + (_outputCount) * _linewidth - 1.0;
                    sectionSeperatorWhiteLine.Y2 = sectionSeperatorWhiteLine.Y1;
                    sectionSeperatorWhiteLine.Stroke = blackBrush;
                    sectionSeperatorWhiteLine.StrokeThickness = _cellSeparatorWidth + 1;
                    MatrixCanvas.Children.Add(sectionSeperatorWhiteLine);
                }
            }
        }

        /// <summary>
        /// Mirrors the offsets to topSV and leftSV, then reports the visible cell range to the
        /// owner. During a press it only stores the arguments, so the owner is not notified
        /// mid-click.
        /// </summary>
        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs arg)
        {
            if (arg == null)
            {
                return;
            }

            //Synchronize horizontal scroll
            topSV.ScrollToHorizontalOffset(arg.HorizontalOffset);
            leftSV.ScrollToVerticalOffset(arg.VerticalOffset);
            if (_mouseDown)
            {
                _lastScrollChangedEventArgs = arg;
                return;
            }

            // Calculate visible cells from scroll event parameters
            int leftX, topY, rightX, bottomY = 0;
            // Example at Small size: offsets (95, 38) and a 380 by 190 viewport give columns 5 to
            // 25 and rows 2 to 12.
            CalculateVisibleCells(new Point(arg.HorizontalOffset, arg.VerticalOffset),
                                       new Point(arg.ViewportWidth + arg.HorizontalOffset, arg.ViewportHeight + arg.VerticalOffset),
                                       out leftX, out topY, out rightX, out bottomY);
            if (ScrollChangedEvt != null)
            {
                UIServices.SetBusyState();
                ScrollChangedEvt(leftX, topY, rightX, bottomY);
            }
        }

        /// <summary>
        /// This is the reverse direction of the sync: a horizontal change in the viewer that raised
        /// this event moves MainSV to match.
        /// </summary>
        private void ScrollViewer_OutputScrollChanged(object sender, ScrollChangedEventArgs arg)
        {
            MainSV.ScrollToHorizontalOffset(arg.HorizontalOffset);
        }

        private void ScrollViewer_InputScrollChanged(object sender, ScrollChangedEventArgs arg)
        {
            MainSV.ScrollToVerticalOffset(arg.VerticalOffset);
        }

        /// <summary>
        /// Maps a point in grid coordinates to a column x and row y. Returns false, with both set
        /// to NO_CELL, when the canvas is disabled, when the point is beyond the viewport or the
        /// last cell, or when it falls on a pitch boundary.
        /// </summary>
        private bool GetCellHit(Point p, out int x, out int y)
        {
            // Initialize out parameters
            x = NO_CELL;
            y = NO_CELL;

            // Disallow clicks when grid cannot be clicked on
            if (!MatrixCanvas.IsEnabled)
                return false;
 
            // Example: 8 outputs at Small size reject any X above 8*19 = 152.
            if (p.X > MainSV.HorizontalOffset + MainSV.ViewportWidth || p.X > _outputCount * (_cellwidth+ _linewidth))
                return false;
            if (p.Y > MainSV.VerticalOffset + MainSV.ViewportHeight || p.Y > _inputCount * (_cellwidth + _linewidth))
                return false;
            // The divisor works out to cell size plus line width (1 + 15 + 4 - 2 + 1 = 19 at Small
            // size), so an X or Y exactly on a multiple of the pitch counts as a grid line and is
            // not a hit.
            if ((int)p.X % ((_cellSeparatorWidth / 2) + (int)_cellwidth + _linewidth - _cellSeparatorWidth + (_cellSeparatorWidth / 2)) == 0 ||
                (int)p.Y % ((_cellSeparatorWidth / 2) + (int)_cellwidth + _linewidth - _cellSeparatorWidth + (_cellSeparatorWidth / 2)) == 0)
                return false;

            // Integer division by the pitch: X = 40 at Small size gives 40 / 19 = column 2.
            x = (int)p.X / ((int)_cellwidth + _linewidth);
            y = (int)p.Y / ((int)_cellwidth + _linewidth);
            return true;
        }

        /// <summary>
        /// Converts two pixel corners to cell indices by truncating division by the pitch; the
        /// results are not clamped to the grid size.
        /// </summary>
        private void CalculateVisibleCells(Point topLeft, Point bottomRight, out int leftX, out int topY, out int rightX, out int bottomY)
        {
            leftX = (int)topLeft.X / ((int)_cellwidth + _linewidth);
            topY = (int)topLeft.Y / ((int)_cellwidth + _linewidth);
            rightX = (int)bottomRight.X / ((int)_cellwidth + _linewidth);
            bottomY = (int)bottomRight.Y / ((int)_cellwidth + _linewidth);
        }

        /// <summary>
        /// A click is a press and a release on the same cell with the same button; MouseUpEvt is
        /// raised only then.
        /// </summary>
        private void MainSV_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs arg)
        {
            ScrollViewer sv = sender as ScrollViewer;
            if (sv == null)
                return;

            // This is cleared before the deferred scroll replay below, so that
            // ScrollViewer_ScrollChanged passes its _mouseDown check and reports.
            _mouseDown = false;

            // Calculate as a function of the scroll view offset
            Point p = arg.GetPosition(sv);
            // Adding the scroll offsets turns the viewer-relative position into the grid
            // coordinates that GetCellHit expects.
            p.X += sv.HorizontalOffset;
            p.Y += sv.VerticalOffset;
            int x, y;

            if (GetCellHit(p, out x, out y))
            {
                if (arg.ChangedButton == System.Windows.Input.MouseButton.Left)
                {
                    if (x == _lastMouseLeftX && y == _lastMouseLeftY)
                        if (MouseUpEvt != null)
                            MouseUpEvt(true, x, y);
                }
                else
                {
                    // Every button other than the left one is handled as the right button.
                    if (x == _lastMouseRightX && y == _lastMouseRightY)
                        if (MouseUpEvt != null)
                            MouseUpEvt(false, x, y);
                }
            }
            // Scroll changes that arrived during the press are reported now, using only the most
            // recent arguments.
            if(_lastScrollChangedEventArgs != null)
            {
                ScrollViewer_ScrollChanged(sv, _lastScrollChangedEventArgs);
                _lastScrollChangedEventArgs = null;
            }
            // Press tracking is reset on every release, hit or miss, so a release never matches an
            // older press.
            _lastMouseLeftX = NO_CELL;
            _lastMouseLeftY = NO_CELL;
            _lastMouseRightX = NO_CELL;
            _lastMouseRightY = NO_CELL;
        }

        /// <summary>
        /// Handler for mouse button down.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        private void MainSV_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs arg)
        {
            ScrollViewer sv = sender as ScrollViewer;
            if (sv == null)
                return;
            // Marks the press so that scroll reports are deferred until the release.
            _mouseDown = true;
            Point p = arg.GetPosition(sv);
            p.X += sv.HorizontalOffset;
            p.Y += sv.VerticalOffset;
            int x, y;
            // A hit records the cell for the pressed button only; a miss clears the records for
            // both buttons.
            if (GetCellHit(p, out x, out y))
            {
                if (arg.ChangedButton == System.Windows.Input.MouseButton.Left)
                {
                    _lastMouseLeftX = x;
                    _lastMouseLeftY = y;
                }
                else
                {
                    _lastMouseRightX = x;
                    _lastMouseRightY = y;
                }
            }
            else
            {
                _lastMouseLeftX = NO_CELL;
                _lastMouseLeftY = NO_CELL;
                _lastMouseRightX = NO_CELL;
                _lastMouseRightY = NO_CELL;
            }
        }

        /// <summary>
        /// Parameters arrive row first, then column. Reselecting the same cell redraws nothing.
        /// Otherwise the old outline is painted white, the section separators are redrawn because
        /// that white can cover them, and then the new outline is painted red.
        /// </summary>
        public void matrixVM_SelectedCrosspointChangeEvt(int yIndex, int xIndex)
        {
            if (_selectedX ==  xIndex && _selectedY == yIndex)
                return;

            DrawSelectionLines(_selectedX, _selectedY, false);
            DrawSectionSeparatorLines();
            DrawSelectionLines(xIndex, yIndex, true);

            _selectedX = xIndex;
            _selectedY = yIndex;
        }

        /// <summary>
        /// Draws the two vertical lines beside column xIndex from the top edge down to the bottom
        /// of row yIndex. It also draws the two horizontal lines above and below row yIndex from
        /// the left edge to the right of column xIndex. Each call adds four Line children that stay
        /// until the next DrawMatrixGrid.
        /// </summary>
        private void DrawSelectionLines(int xIndex, int yIndex, bool isSelected)
        {
            SolidColorBrush whiteBrush = new SolidColorBrush();
            // White erases an earlier outline, and red marks a new one.
            if (!isSelected)
                whiteBrush.Color = Color.FromArgb(255, 255, 255, 255);
            else
                whiteBrush.Color = Color.FromArgb(255, 255, 0, 0);
            Line whiteLine =  new Line();
            whiteLine.X1 = xIndex * _cellwidth + xIndex * _linewidth + _borderwidth;
            whiteLine.Y1 = _borderwidth;
            whiteLine.X2 = whiteLine.X1;
            whiteLine.Y2 = _borderwidth + (yIndex + 1) * _cellwidth + (yIndex + 1) * _linewidth - 1.0;
            whiteLine.Stroke = whiteBrush;
            whiteLine.StrokeThickness = _cellSeparatorWidth;
            MatrixCanvas.Children.Add(whiteLine);
            whiteLine = new Line();

            whiteLine.X1 = (xIndex + 1) * _cellwidth + (xIndex + 1) * _linewidth + _borderwidth;
            whiteLine.Y1 = _borderwidth;
            whiteLine.X2 = whiteLine.X1;
            whiteLine.Y2 = _borderwidth + (yIndex + 1) * _cellwidth + (yIndex + 1) * _linewidth - 1.0;
            whiteLine.Stroke = whiteBrush;
            whiteLine.StrokeThickness = _cellSeparatorWidth;
            MatrixCanvas.Children.Add(whiteLine);

            int lineThickness;
            // Selected horizontal lines are 1 px wide; erasing uses the full width of 2 so the
            // whole earlier red line is covered.
            if (isSelected)
                lineThickness = _cellSeparatorWidth - 1;
            else
                lineThickness = _cellSeparatorWidth;

            whiteLine = new Line();
            whiteLine.X1 = _borderwidth;
            whiteLine.Y1 = yIndex * _cellwidth + yIndex * _linewidth + _borderwidth;
            whiteLine.X2 = _borderwidth + (xIndex + 1) * _cellwidth + (xIndex + 1) * _linewidth;
            whiteLine.Y2 = whiteLine.Y1;
            whiteLine.Stroke = whiteBrush;
            whiteLine.StrokeThickness = lineThickness;
            MatrixCanvas.Children.Add(whiteLine);

            whiteLine = new Line();
            whiteLine.X1 = _borderwidth;
            whiteLine.Y1 = (yIndex + 1) * _cellwidth + (yIndex + 1) * _linewidth + _borderwidth;
            whiteLine.X2 = _borderwidth + (xIndex + 1) * _cellwidth + (xIndex + 1) * _linewidth;
            whiteLine.Y2 = whiteLine.Y1;
            whiteLine.Stroke = whiteBrush;
            whiteLine.StrokeThickness = lineThickness;
            MatrixCanvas.Children.Add(whiteLine);
        }

        /// <summary>
        /// Event handler for Key Up events.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {

            // Only one modifier is reported, checked in the order Shift, Control, Alt, so
            // Shift+Ctrl reports Shift. The key is marked handled only when the event has a
            // subscriber.
            if (KeyUpEvt != null)
            {

                ModifierKeyType modKey = ModifierKeyType.None;
                if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift))
                    modKey = ModifierKeyType.Shift;
                else if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
                    modKey = ModifierKeyType.Control;
                else if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftAlt) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightAlt))
                    modKey = ModifierKeyType.Alt;
                KeyUpEvt(e.Key, modKey);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handler for Key Down Events.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HandleKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Must handle tab key to prevent arrow key traversal using shift keys in this UC and others
            // And must be here at this point in the chain because, ultimately, shift-tab is caught at the
            // control containing the UC.
            if (e.Key == System.Windows.Input.Key.Tab)
            {
                e.Handled = true;
                return;
            }
        }

        public void matrixVM_RefreshMatrixRequest()
        {
            UIServices.SetBusyState();
            // DrawMatrixGrid resets _selectedX and _selectedY to NO_CELL, so the selection is
            // copied first. That reset also stops the same-cell check in
            // matrixVM_SelectedCrosspointChangeEvt from skipping the redraw. Arguments go row
            // first.
            int selectedX = _selectedX, selectedY = _selectedY;
            DrawMatrixGrid();
            // The redraw cleared the outline; the selected cell is outlined again.
            if (selectedX != NO_CELL)
                matrixVM_SelectedCrosspointChangeEvt(selectedY, selectedX);
        }
            

        private void ConfigureSizeSettings()
        {
            // Indices 0, 1 and 2 map to Small, Medium and Large; any other index, such as -1 with
            // nothing selected, leaves the current values. The label font size is not changed
            // here.
            switch (ZoomComboBox.SelectedIndex)
            {
                case 0:
                    _cellwidth = SMALL_CROSSPOINT_SIZE;
                    _labelHeight = SMALL_LABEL_HEIGHT;
                    _labelRowHeight = SMALL_LABEL_ROW_HEIGHT;
                    _attenFontSize = SMALL_FONT_SIZE;
                    _cellSizeMode = SizeMode.Small;
                    break;
                case 1:
                    _cellwidth = MEDIUM_CROSSPOINT_SIZE;
                    _labelHeight = MEDIUM_LABEL_HEIGHT;
                    _labelRowHeight = MEDIUM_LABEL_ROW_HEIGHT;
                    _attenFontSize = MEDIUM_FONT_SIZE;
                    _cellSizeMode = SizeMode.Medium;
                    break;
                case 2:
                    _cellwidth = LARGE_CROSSPOINT_SIZE;
                    _labelHeight = LARGE_LABEL_HEIGHT;
                    _labelRowHeight = LARGE_LABEL_ROW_HEIGHT;
                    _attenFontSize = LARGE_FONT_SIZE;
                    _cellSizeMode = SizeMode.Large;
                    break;
            }
        }
        private void ZoomSelectionChangedHandler(object sender, RoutedEventArgs e)
        {
            ConfigureSizeSettings();
            // Regenerating the label items rebuilds them after the size values change.
            InputLabelsList.Items.Refresh();
            OutputLabelList.Items.Refresh();
            // The new cell size is pushed to the view model before it is asked to refresh; with no
            // DataContext, only the local sizes change.
            if (DataContext != null)
            {
                ((MatrixUCVM)(DataContext)).CrosspointHeightWidth = _cellwidth;
                ((MatrixUCVM)(DataContext)).RefreshMatrix(false);
            }
        }

        /// <summary>
        /// Handler for the Legend button: the legend of a configuration's or a preset's matrix.
        /// </summary>
        private void ShowLegend(object sender, RoutedEventArgs e)
        {
            // Requires a MatrixUCVM DataContext; the dialog is modal and owned by the window that
            // holds this control.
            MatrixLegendDlg legend = new MatrixLegendDlg(((MatrixUCVM)DataContext).IsRegularMatrix);
            legend.Owner = Window.GetWindow(this);
            legend.ShowDialog();
        }

        /// <summary>
        /// Handler for Scroll Home button
        /// </summary>
        private void ScrollHome(object sender, RoutedEventArgs e)
        {
            UIServices.SetBusyState();
            // Any deferred scroll is dropped so a later mouse up cannot report the old position.
            _lastScrollChangedEventArgs = null;
            MainSV.ScrollToHorizontalOffset(0);
            MainSV.ScrollToVerticalOffset(0);
            leftSV.ScrollToVerticalOffset(0);
            topSV.ScrollToHorizontalOffset(0);
            int leftX, topY, rightX, bottomY;
            // The range is computed from the origin directly instead of waiting for scroll events;
            // e.g. a 380 by 190 viewport at Small size gives columns 0 to 20 and rows 0 to 10.
            CalculateVisibleCells(new System.Windows.Point(0, 0),
                     new System.Windows.Point(MainSV.ViewportWidth + 0, MainSV.ViewportHeight + 0),
                     out leftX, out topY, out rightX, out bottomY);
            // The owner is told only when it has subscribed to ScrollChangedEvt.
            if (ScrollChangedEvt != null)
                ScrollChangedEvt(leftX, topY, rightX, bottomY);
        }
        #endregion
    }
}
