using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Model;
using ModelWrappers.Interfaces;
using ViewModelSupport;
using static Common.Utahsystem;

namespace ComponentGroupMgr.ViewModel
{
    /// <summary>
    /// View model of ComponentGroupEditorCoreUC2, a matrix like MatrixUCVM's: the rows are the
    /// room's channel groups (by name) and the columns its logical components (by ID), the
    /// routable IDs a group holds as members; a crosspoint is set when the component is a member
    /// of the group. A left click toggles the membership of a component of the group's type, any
    /// click and the arrow keys move the selected crosspoint.
    /// </summary>
    public class ComponentGroupEditorVM2 : ViewModelBase
    {
        private const int NO_CELL = -1;

        public delegate void SelectedCrosspointChangedDelegate(int yIndex, int xIndex);
        public delegate void RefreshMatrixRequestDelegate();
        #region Events
        public event SelectedCrosspointChangedDelegate SelectedCrosspointChangedEvt;
        public event RefreshMatrixRequestDelegate RefreshMatrixRequest;
        #endregion

        #region data members
        private readonly List<ComponentGroup> _groups;
        private readonly List<LogicalComponent> _components;
        private int _selectedX = NO_CELL;
        private int _selectedY = NO_CELL;
        #endregion data members

        public ComponentGroupEditorVM2(Kernel kernel, uint physRoomID, IKernelWrapper kernelWrapper)
        {
            PhysicalRoom physRoom = kernel.GetPhysicalRoom(physRoomID);
            _groups = physRoom.GetAllComponentGroups().Values.OrderBy(group => group.Name).ToList();
            _components = physRoom.GetLogicalComponents().OrderBy(component => component.ID).ToList();
        }

        #region Public Properties
        public List<string> GroupNames
        {
            get { return _groups.Select(group => group.Name).ToList(); }
        }

        public List<string> ComponentNames
        {
            get { return _components.Select(component => component.Name).ToList(); }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// True when the component of column x is a member of the group of row y.
        /// </summary>
        public bool IsMember(int x, int y)
        {
            return _groups[y].ContainsComponentID(_components[x].ID);
        }

        /// <summary>
        /// A click selects the cell under it (x the component, y the group); a left click on a
        /// component of the group's own type also adds it to the group or takes it out, and asks
        /// the view to redraw.
        /// </summary>
        public void MouseUpHandler(bool isLeftButton, int x, int y)
        {
            if (x < 0 || x >= _components.Count || y < 0 || y >= _groups.Count)
                return;

            SelectCrosspoint(y, x);
            if (!isLeftButton || _components[x].LogicalComponentType != _groups[y].LogicalCompGroupType)
                return;

            if (IsMember(x, y))
                _groups[y].RemoveComponent(_components[x].ID);
            else
                _groups[y].AddComponent(_components[x].ID);

            if (RefreshMatrixRequest != null)
                RefreshMatrixRequest();
        }

        /// <summary>
        /// The view draws every cell, so the visible range needs nothing here.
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
            if (x < 0 || x >= _components.Count || y < 0 || y >= _groups.Count || (x == _selectedX && y == _selectedY))
                return;

            SelectCrosspoint(y, x);
        }

        /// <summary>
        /// Keys are acted on at key-up.
        /// </summary>
        public void KeyDownEvtHandler(Key keyPressed, ModifierKeyType modKeyType)
        {
        }
        #endregion

        private void SelectCrosspoint(int yIndex, int xIndex)
        {
            _selectedX = xIndex;
            _selectedY = yIndex;
            if (SelectedCrosspointChangedEvt != null)
                SelectedCrosspointChangedEvt(yIndex, xIndex);
        }
    }
}
