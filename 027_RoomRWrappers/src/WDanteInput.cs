using System.ComponentModel;

using IxteLix;

using RoomRWrappers.Interfaces;
using RoomRWrappers.Helper;

namespace RoomRWrappers
{
    /// <summary>
    /// Wraps a CDanteInput for editing; it relays change notifications and never sends device
    /// commands itself.
    /// </summary>
    [DisplayName("DanteInput")]
    [RmrTypeMap(typeof(CDanteInput))]
    public class WDanteInput : IWBase, INotifyPropertyChanged
    {
        #region Fields
        private CDanteInput _dsObj;
        #endregion

        #region Constructor
        public WDanteInput(CDanteInput cDanteInput)
        {
            _dsObj = cDanteInput;
            _dsObj.PropertyChanged += new PropertyChangedEventHandler(_dsObj_PropertyChanged);
        }
        #endregion

        void _dsObj_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        #region Properties
        [DisplayName("ID")]
        public uint ID
        {
            get { return _dsObj.ID; }
            set { _dsObj.ID = value; }
        }

        public string Name
        {
            get { return _dsObj.Name; }
            set { _dsObj.Name = value; }
        }

        public CLocationID LocationID
        {
            get { return _dsObj.LocationID; }
        }

        public CDanteInput DsObj
        {
            get { return _dsObj; }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
