/*
 * Wraps a meter data object for binding, and adds or removes it with a meter manager. Change
 * events from the inner object are raised again from the wrapper. Enable has only a setter;
 * setting it calls AddMeter or RemoveMeter on the MeterManager reached through MeterConsumer,
 * keyed by LocationID and the meter type as a byte.
 */
using System;
using CommMgr;
using CommMgr.Interfaces;
using System.ComponentModel;
using RoomRWrappers.Helper;
using IxteLix;
using RoomRWrappers.Enumerations;
using Common.Attributes;

namespace RoomRWrappers
{
    public class WMeter : INotifyPropertyChanged, 
                          IDisposable
    {
        #region Fields

        private CMeter _dsMeter;
        private IMeterManager _meterConsumer;

        #endregion Fields


        #region Constructors

        public WMeter(CMeter dsMeter, IMeterManager meterConsumer)
        {
            _dsMeter = dsMeter;
            _dsMeter.PropertyChanged += new PropertyChangedEventHandler(_dsMeter_PropertyChanged);

            _meterConsumer = meterConsumer;
        }

        /// <summary>
        /// Builds its own inner meter. The handler is hooked before LocationID and MeterType are
        /// assigned, so any change events those assignments raise go through RaisePropertyChanged
        /// before a wrapper listener can be attached.
        /// </summary>
        public WMeter(CLocationID locationID, EMeterType meterType, IMeterManager meterConsumer)
        {
            _dsMeter = new CMeter();
            _dsMeter.PropertyChanged += new PropertyChangedEventHandler(_dsMeter_PropertyChanged);

            _dsMeter.LocationID = locationID;
            // The enum is stored as its byte value and MeterType casts it back on read, so meter
            // type values must fit in a byte.
            _dsMeter.MeterType = (byte)meterType;

            _meterConsumer = meterConsumer;
        }

        #endregion Constructors


        #region Controller Events

        private void _dsMeter_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);            
        }

        #endregion Controller Events


        #region Properties

        public uint ID
        {
            get { return _dsMeter.ID; }
            set { _dsMeter.ID = value; }
        }

        public CLocationID LocationID
        {
            get { return _dsMeter.LocationID; }
            set { _dsMeter.LocationID = value; }
        }

        public EMeterType MeterType
        {
            get { return (EMeterType)_dsMeter.MeterType; }
            set { _dsMeter.MeterType = (byte)value; }
        }

        public decimal Level
        {
            get { return _dsMeter.Level; }
            set { _dsMeter.Level = value; }
        }

        [DisplayType(typeof(EBoolean))]
        [UtahCmdLang(UtahCmdLangControl.CheckBox)]
        public bool Enable
        {
            // Nothing is cached here. True adds a meter for this location and type, false removes
            // it, and setting true twice calls AddMeter twice.
            set
            {
                if (value == true) //add meter
                {
                    MeterMgr.AddMeter(LocationID, (byte)MeterType);
                }
                else   //remove meter
                {
                    MeterMgr.RemoveMeter(LocationID, (byte)MeterType);
                }
            }
        }

        public MeterManager MeterMgr
        {
            get
            {
                // Gives null when no consumer is set. The manager is looked up on every access, so
                // a new MeterConsumer takes effect at the next Enable.
                if (MeterConsumer != null)
                    return MeterConsumer.MeterMgr;

                return null;
            }
        }

        public IMeterManager MeterConsumer
        {
            get { return _meterConsumer; }
            set { _meterConsumer = value; }
        }

        #endregion Properties


        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion Events


        #region IDisposable

        public void Dispose()
        {
            // Removes the handler that either constructor added; a new delegate for the same
            // method and target compares equal to it.
            _dsMeter.PropertyChanged -= new PropertyChangedEventHandler(_dsMeter_PropertyChanged);
        }

        #endregion IDisposable
    }
}
