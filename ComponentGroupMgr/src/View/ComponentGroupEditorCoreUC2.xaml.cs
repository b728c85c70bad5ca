using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ComponentGroupMgr.ViewModel;
using static Common.Utahsystem;

namespace ComponentGroupMgr.View
{
    /// <summary>
    /// The channel-group matrix, in the manner of Matrix.View.MatrixUC2: group names down the left,
    /// component names across the top, one cell per crosspoint (filled when the component is a
    /// member). Clicks, keys and scrolling go up to the owner as events; the view model's events
    /// come back through matrixVM_SelectedCrosspointChangeEvt and matrixVM_RefreshMatrixRequest.
    /// </summary>
    public partial class ComponentGroupEditorCoreUC2 : UserControl
    {
        public delegate void KeyDownDelegate(Key keyPressed, ModifierKeyType modKeyType);
        public delegate void KeyUpDelegate(Key keyPressed, ModifierKeyType modKeyType);
        public delegate void MouseUpDelegate(bool IsLeftButton, int x, int y);
        public delegate void ScrollChangedDelegate(int leftX, int topY, int rightX, int bottomY);
        #region Events
        public event MouseUpDelegate MouseUpEvt;
        public event KeyUpDelegate KeyUpEvt;
        public event KeyDownDelegate KeyDownEvt;
        public event ScrollChangedDelegate ScrollChangedEvt;
        #endregion

        private const double CELL_SIZE = 21.0;

        private Border[,] _cells = new Border[0, 0];
        private Border _selectedCell;

        public ComponentGroupEditorCoreUC2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the labels and cells from the DataContext, which must be a ComponentGroupEditorVM2.
        /// </summary>
        public void InitMatrixGrid()
        {
            ComponentGroupEditorVM2 vm = (ComponentGroupEditorVM2)DataContext;
            List<string> groups = vm.GroupNames;
            List<string> components = vm.ComponentNames;

            MatrixGrid.Children.Clear();
            MatrixGrid.RowDefinitions.Clear();
            MatrixGrid.ColumnDefinitions.Clear();
            MatrixGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            MatrixGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            _cells = new Border[components.Count, groups.Count];
            _selectedCell = null;

            for (int x = 0; x < components.Count; x++)
            {
                MatrixGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(CELL_SIZE) });
                TextBlock label = new TextBlock { Text = components[x], LayoutTransform = new RotateTransform(-90), Margin = new Thickness(0, 0, 0, 2) };
                Grid.SetColumn(label, x + 1);
                MatrixGrid.Children.Add(label);
            }
            for (int y = 0; y < groups.Count; y++)
            {
                MatrixGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(CELL_SIZE) });
                TextBlock label = new TextBlock { Text = groups[y], VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 4, 0) };
                Grid.SetRow(label, y + 1);
                MatrixGrid.Children.Add(label);

                for (int x = 0; x < components.Count; x++)
                {
                    Border cell = new Border { BorderBrush = Brushes.Gray, BorderThickness = new Thickness(0.5), Tag = new Point(x, y) };
                    cell.MouseUp += Cell_MouseUp;
                    Grid.SetRow(cell, y + 1);
                    Grid.SetColumn(cell, x + 1);
                    MatrixGrid.Children.Add(cell);
                    _cells[x, y] = cell;
                }
            }
            matrixVM_RefreshMatrixRequest();
        }

        public void matrixVM_SelectedCrosspointChangeEvt(int yIndex, int xIndex)
        {
            if (_selectedCell != null)
                _selectedCell.BorderThickness = new Thickness(0.5);
            _selectedCell = _cells[xIndex, yIndex];
            _selectedCell.BorderThickness = new Thickness(2);
        }

        public void matrixVM_RefreshMatrixRequest()
        {
            ComponentGroupEditorVM2 vm = DataContext as ComponentGroupEditorVM2;
            if (vm == null)
                return;

            for (int x = 0; x < _cells.GetLength(0); x++)
                for (int y = 0; y < _cells.GetLength(1); y++)
                    _cells[x, y].Background = vm.IsMember(x, y) ? Brushes.SteelBlue : Brushes.White;
        }

        private void Cell_MouseUp(object sender, MouseButtonEventArgs e)
        {
            MainSV.Focus();
            Point cell = (Point)((Border)sender).Tag;
            if (MouseUpEvt != null)
                MouseUpEvt(e.ChangedButton == MouseButton.Left, (int)cell.X, (int)cell.Y);
        }

        /// <summary>
        /// Reports the range of cells in view, counted from the first cell under the labels.
        /// </summary>
        private void MainSV_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (ScrollChangedEvt != null)
            {
                ScrollChangedEvt((int)(e.HorizontalOffset / CELL_SIZE), (int)(e.VerticalOffset / CELL_SIZE),
                                 (int)((e.HorizontalOffset + e.ViewportWidth) / CELL_SIZE), (int)((e.VerticalOffset + e.ViewportHeight) / CELL_SIZE));
            }
        }

        private void HandleKeyUp(object sender, KeyEventArgs e)
        {
            if (KeyUpEvt != null)
            {
                KeyUpEvt(e.Key, GetModifier());
                e.Handled = true;
            }
        }

        private void HandleKeyDown(object sender, KeyEventArgs e)
        {
            if (KeyDownEvt != null)
            {
                KeyDownEvt(e.Key, GetModifier());
            }
        }

        /// <summary>
        /// Only one modifier is reported, with Shift ahead of Ctrl and Ctrl ahead of Alt, as in MatrixUC2.
        /// </summary>
        private static ModifierKeyType GetModifier()
        {
            if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                return ModifierKeyType.Shift;
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                return ModifierKeyType.Control;
            if (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt))
                return ModifierKeyType.Alt;
            return ModifierKeyType.None;
        }
    }
}
