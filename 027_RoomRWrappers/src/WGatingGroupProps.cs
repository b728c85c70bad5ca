/*
 * Wraps a gating-group data object so that a bound UI can use it through INotifyPropertyChanged.
 * Each property reads and writes straight through to the held CGatingGroupProps. That object's
 * change events are raised again from this wrapper under the same property name. Both constructors
 * create a new inner object and hook its event, so every wrapper starts with forwarding in place.
 */
using IxteLix;
using RoomRWrappers.Enumerations;
using RoomRWrappers.Helper;
using System.ComponentModel;
using Common.Attributes;
using System.Xml.Linq;

namespace RoomRWrappers
{
    [RmrTypeMap(typeof(CGatingGroupProps))]
    public class WGatingGroupProps : INotifyPropertyChanged
    {
        public enum MaxNumberMicsOnValue
        {
            /// <summary>
            /// 255 is the top of the byte range that MaxMics holds.
            /// </summary>
            All = 255
        }

        public enum LastPriorityMicValue
        {
            None = -3,
            LastOn = -2,
        }


        #region Fields

        /// <summary>
        /// Either constructor creates this and it is never replaced, so the one event subscription
        /// made in ConstructorInitializer stays valid for the wrapper's whole life.
        /// </summary>
        private CGatingGroupProps _dsGatingGroup;

        #endregion Fields


        #region Constructors
        
        public WGatingGroupProps()
        {
            _dsGatingGroup = new CGatingGroupProps();
            ConstructorInitializer();
        }


        /// <summary>
        /// This constructor will be used by the Deserialize fucntion which uses an XElement
        /// 
        /// </summary>
        public WGatingGroupProps(XElement wGatingGroupElement)
        {
            _dsGatingGroup = new CGatingGroupProps();
            ConstructorInitializer();
        }

        private void ConstructorInitializer()
        {
            // Without this hook, edits made on the inner object would not reach listeners on the
            // wrapper, including edits made through the setters below.
            _dsGatingGroup.PropertyChanged += new PropertyChangedEventHandler(_dsGatingGroup_PropertyChanged);
        }


        #endregion Constructors


        #region Controller Events

        private void _dsGatingGroup_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        #endregion Controller Events


        #region Properties

        public byte LastMic
        {
            get { return _dsGatingGroup.LastMic; }
            set { _dsGatingGroup.LastMic = value; }
        }

        public byte MaxMics
        {
            get { return _dsGatingGroup.MaxMics; }
            set { _dsGatingGroup.MaxMics = value; }
        }
        
        /// <summary>
        /// The value is stored as a raw byte, and DisplayType names the enumeration used to present
        /// it.
        /// </summary>
        [DisplayType(typeof(EGatingGroupMode))]
        public byte GatingGroupMode
        {
            get { return _dsGatingGroup.GatingGroupMode; }
            set { _dsGatingGroup.GatingGroupMode = value; }
        }

        [UtahCmdLang(UtahCmdLangControl.CheckBox)]
        [DisplayType(typeof(EOnOff))]
        public byte FirstMicPriorityEnable
        {
            get { return _dsGatingGroup.FirstMicPriorityEnable; }
            set { _dsGatingGroup.FirstMicPriorityEnable = value; }
        }

        public CLocationID LocationID
        {
            get { return _dsGatingGroup.LocationID; }
            set { _dsGatingGroup.LocationID = value; }
        }

        #endregion Properties


        #region Functions

        public XElement Serialize()
        {
            return null;
        }

        #endregion Functions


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


        #region Convenience Methods

        /// <summary>
        /// Returns the live inner object rather than a copy, so changes made through it still raise
        /// PropertyChanged on this wrapper.
        /// </summary>
        public CGatingGroupProps DsObject()
        {
            return _dsGatingGroup;
        }

        #endregion Convenience Methods
    }
}
