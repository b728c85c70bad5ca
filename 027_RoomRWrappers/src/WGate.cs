/*
 * Exposes a CGate's settings as a bindable object that writes straight through to the CGate, with
 * no validation or conversion. The constructor subscribes to the CGate's PropertyChanged, and
 * every change is re-raised under the same name; the finalizer removes that subscription.
 */
using System.ComponentModel;

using Common.Attributes;
using Common.Interfaces;

using RoomRWrappers.Enumerations;
using RoomRWrappers.Helper;

using IxteLix;

namespace RoomRWrappers
{
    [DisplayName("Gate")]
    [RmrTypeMap(typeof(CGate))]
    public class WGate : INotifyPropertyChanged
    {
        /// <summary>
        /// Supplied by the caller rather than looked up by index as WFilter does.
        /// </summary>
        private CGate _dsGate;

        public WGate(CGate dsGate)
        {
            _dsGate = dsGate;

            _dsGate.PropertyChanged += new PropertyChangedEventHandler(_dsGate_PropertyChanged);
        }

        ~WGate()
        {
            _dsGate.PropertyChanged -= new PropertyChangedEventHandler(_dsGate_PropertyChanged);
        }

        /// <summary>
        /// Forwards every name unfiltered; unlike WFilter, gate changes never produce commands.
        /// </summary>
        void _dsGate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        public byte GateRatio
        {
            get { return _dsGate.GateRatio; }
            set { _dsGate.GateRatio = value; }
        }

       [DisplayType(typeof(EGateMode))]
        public byte GateMode
        {
            get { return _dsGate.GateMode; }
            set { _dsGate.GateMode = value; }
        }

        public decimal GateHold
        {
            get { return _dsGate.GateHold; }
            set { _dsGate.GateHold = value; }
        }

        /// <summary>
        /// Maps to the CGate's OverrideEnable byte without conversion; unlike WFilter.Enable it is
        /// not a bool, so any byte value passes through.
        /// </summary>
        [DisplayType( typeof( EBoolean ) )]
        [UtahCmdLang( UtahCmdLangControl.EnableBypass )]
        [DisplayName( "Enable" )]
        public byte Enable
        {
            get { return _dsGate.OverrideEnable; }
            set { _dsGate.OverrideEnable = value; }
        }

        public uint ID
        {
            get { return _dsGate.ID; }
            set { _dsGate.ID = value; }
        }

        public CLocationID LocationID
        {
            get { return _dsGate.LocationID; }
            set { _dsGate.LocationID = value; }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
