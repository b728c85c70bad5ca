using System;
using AppFramework.Interfaces;
using AppFramework.Enumerations;

namespace AppFramework.NavigationModel
{
    /// <summary>
    /// ViewPayLoad.
    /// </summary>
    public class ViewPayload : ICommandPayload
    {

        #region private variables
        /// <summary>
        /// Data based on View
        /// </summary>
        private System.Type _viewType;
        private System.Type _viewModelType;

        /// <summary>
        /// Extra Argument.
        /// </summary>
        private uint _arg1;
        /// <summary>
        /// Extra Argument.
        /// </summary>
        private uint _arg2;
        /// <summary>
        /// Display name.
        /// </summary>
        private string _label;
        /// <summary>
        /// Navigation item.
        /// </summary>
        private ENavigationItem _navigationItem;
        /// <summary>
        /// Payload Type.
        /// </summary>
        private EPayloadType _payloadType = EPayloadType.View;
        #endregion

        #region constructors
        /// <summary>
        /// Base constructor; the other constructors chain to it. Arguments that are not passed stay
        /// 0 and the label stays null, and the sidebar then uses the enum's description. For
        /// example, ViewPayload(typeof(InfoView), typeof(InfoVM), ENavigationItem.InfoInfo) gives
        /// Arag1 = 0, Arg2 = 0 and Label = null.
        /// </summary>
        public ViewPayload(System.Type viewType, System.Type viewModelType, ENavigationItem navigationItem)
        {
            this._viewType = viewType;
            this._viewModelType = viewModelType;
            this._navigationItem = navigationItem;
        }

        /// <summary>
        /// Constructor for ViewPayLoad.
        /// </summary>
        /// <param name="viewType"></param>
        /// <param name="viewModelType"></param>
        /// <param name="navigationItem"></param>
        /// <param name="arg1"></param>
        public ViewPayload(System.Type viewType, System.Type viewModelType, ENavigationItem navigationItem, uint arg1)
            : this(viewType, viewModelType, navigationItem)
        {
            this._arg1 = arg1;
        }

        /// <summary>
        /// Constructor for ViewPayLoad.
        /// </summary>
        /// <param name="label"></param>
        /// <param name="viewType"></param>
        /// <param name="viewModelType"></param>
        /// <param name="navigationItem"></param>
        /// <param name="arg1"></param>
        public ViewPayload(string label, System.Type viewType, System.Type viewModelType, ENavigationItem navigationItem, uint arg1)
            : this(viewType, viewModelType, navigationItem, arg1)
        {
            this._label = label;
        }

        /// <summary>
        /// Constructor for ViewPayLoad.
        /// </summary>
        /// <param name="viewType"></param>
        /// <param name="viewModelType"></param>
        /// <param name="navigationItem"></param>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        public ViewPayload(System.Type viewType, System.Type viewModelType, ENavigationItem navigationItem, uint arg1, uint arg2)
            : this(viewType, viewModelType, navigationItem, arg1)
        {
            this._arg2 = arg2;
        }

        /// <summary>
        /// Constructor for ViewPayLoad.
        /// </summary>
        /// <param name="label"></param>
        /// <param name="viewType"></param>
        /// <param name="viewModelType"></param>
        /// <param name="navigationItem"></param>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        public ViewPayload(string label, System.Type viewType, System.Type viewModelType, ENavigationItem navigationItem, uint arg1, uint arg2)
            : this(viewType, viewModelType, navigationItem, arg1, arg2)
        {
            // Chains through the constructor that takes arg1 and arg2, so the label is the only
            // field left to set here.
            this._label = label;
        }
        #endregion

        #region properties

        /// <summary>
        /// Type of view control.
        /// </summary>
        public System.Type ViewType { get { return this._viewType; } }

        public System.Type ViewModelType { get { return this._viewModelType; } }

        /// <summary>
        /// Returns the value stored from the arg1 constructor parameter.
        /// </summary>
        public uint Arag1 { get { return this._arg1; } }

        public uint Arg2 { get { return this._arg2; } }

        public string Label { get { return this._label; } }

        /// <summary>
        /// Always View. AddSidebarNavSection relies on this when it casts the payload back to
        /// ViewPayload.
        /// </summary>
        public EPayloadType PayloadType { get { return this._payloadType; } }

        public ENavigationItem NavigationItem { get { return this._navigationItem; } }
        #endregion
    }
}
