/*
 * Wraps a CSubmix channel object so that other code can read and change it through one type. Most
 * properties pass straight through to the wrapped object. The filter, compressor and delay
 * wrappers are built once, at construction, from the channel's sub-objects. Change notifications
 * from the wrapped object are raised again under the same property name until Dispose unhooks
 * them. The channel can be saved to XML and rebuilt from it, copied to and pasted from the
 * clipboard as a payload, and reset to defaults, and both paste and reset keep the channel's name.
 */
using System;
using IxteLix;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using RoomRWrappers.Interfaces;
using RoomRWrappers.Enumerations;
using System.Windows;
using Common.Interfaces;
using Common.Attributes;

namespace RoomRWrappers
{
    [System.ComponentModel.DisplayName("Submix")]
    [RoomRWrappers.Helper.RmrTypeMap(typeof(IxteLix.CSubmix))]
    public class WSubmix : IWChannel, System.ComponentModel.INotifyPropertyChanged, IDisposable, IHaveWFilters, IHaveWCompressor
        , IHaveWDelay
    {
        /// <summary>
        /// Every constructor sets this before calling ConstructorInitializer, which reads it right
        /// away.
        /// </summary>
        private CSubmix _dsChannel;
        private EEditMode _editMode;
        private bool _canEditRuntime;
        private ICommandConsumer _commandConsumer;

        #region WrappedProperties
        [System.ComponentModel.DisplayName("ID")]
        public uint ID { get { return _dsChannel.ID; } set { _dsChannel.ID = value; } }
        [System.ComponentModel.DisplayName("Gain")]
        public decimal Gain { get { return _dsChannel.Gain; } set { _dsChannel.Gain = value; } }
        public string Name { get { return _dsChannel.Name; } set { _dsChannel.Name = value; } }
        [System.ComponentModel.DisplayName("Mute")]
        [RoomRWrappers.Helper.DisplayType(typeof(EOnOff))]
        public byte Mute { get { return _dsChannel.Mute; } set { _dsChannel.Mute = value; } }
        [UtahCmdLangAttribute(UtahCmdLangControl.gain)]
        public decimal GainMax { get { return _dsChannel.GainMax; } set { _dsChannel.GainMax = value; } }
        [UtahCmdLangAttribute(UtahCmdLangControl.gain)]
        public decimal GainMin { get { return _dsChannel.GainMin; } set { _dsChannel.GainMin = value; } }
        public CLocationID LocationID { get { return _dsChannel.LocationID; } }
        /// <summary>
        /// This value, GroupName and GroupID are stored only in the wrapper and are not passed to
        /// the channel. GroupName starts as an empty string and GroupID starts at zero.
        /// </summary>
        public bool AllowSendingCommands { get; set; }

        public string GroupName
        {
            get; 
            set;
        }
        public uint GroupID{
            get;
            set;
        }
        public CChannel DsObj { get { return _dsChannel; } }
        public EEditMode EditMode { get { return _editMode; } set { _editMode = value; } }
        public bool CanEditRuntime { get { return _canEditRuntime; } set { _canEditRuntime = value; } }

        public ICommandConsumer CommandConsumer
        {
            get { return _commandConsumer; }
            set { _commandConsumer = value; }
        }


        /// <summary>
        /// Returns the channel's own array, so changes to its elements go straight to the channel.
        /// </summary>
        public CFilter[] Filter
        {
            get { return _dsChannel.Filter; }
        }

        private ObservableCollection<WFilter> _wFilters;
         /// <summary>
         /// Holds one WFilter per filter slot, and each wrapper's index matches its position in
         /// Filter.
         /// </summary>
         public ObservableCollection<WFilter> WFilters
        {
            get { return _wFilters; }
        }

        private WCompressor _wCompressor;
         public WCompressor WCompressor
         {
             get { return _wCompressor; }
         }

         private WDelay _wDelay;
         public WDelay WDelay
         {
             get
             {
                 return _wDelay;
             }
         }

        #endregion

        #region PayloadProperty

        /// <summary>
        /// Each read fills a new payload from the channel. The setter passes true as its third
        /// argument, while the SetPayloadData method below passes false.
        /// </summary>
        public C1Packet.SPayload Payload
        {
            get
            {
                
                C1Packet.SPayload payload = new C1Packet.SPayload();
                _dsChannel.GetPayloadData(out payload);
                return payload;
            }
            set
            {
                _dsChannel.SetPayloadData(value, false, true);
            }
        }

        #endregion

        #region constructor stuff

        public WSubmix()
		{
			_dsChannel = new CSubmix();
            ConstructorInitializer();
		}

        public WSubmix(CSubmix cSubmix)
		{
			// The given channel is stored as it is, and this wrapper subscribes to its change
			// events.
			_dsChannel = cSubmix;
            ConstructorInitializer();
		}
		
        public WSubmix(XElement wSubmixElement)
		{
            // The ObjectType attribute picks the type to build. Serialize writes
            // "IxteLix.CSubmix" there, so its output reloads through this constructor. The
            // cast throws if the element describes another channel type.
            this._dsChannel = (CSubmix)Helper.SerializeHelper.XElementToCChannelHelper(wSubmixElement,
                (string)wSubmixElement.Attribute("ObjectType"));
            ConstructorInitializer();
		}

        /// <summary>
        /// Needs _dsChannel to be set first. The filter list matches the Filter length at this
        /// moment and is never rebuilt. For example, three filters give WFilter indexes 0, 1 and 2.
        /// </summary>
        private void ConstructorInitializer()
        {
            _wFilters = new ObservableCollection<WFilter>();
            for (int x = 0; x < _dsChannel.Filter.Length; x++)
            {
                _wFilters.Add(new WFilter(this, (ushort)x));
            }

            _wCompressor = new WCompressor(_dsChannel.CompressorObject);

            _wDelay = new WDelay(_dsChannel.DelayObject);
            // While this handler stays attached, the channel keeps a reference to the wrapper.
            // Dispose is the only place that removes it.
            _dsChannel.PropertyChanged += _dsChannel_PropertyChanged;
            GroupName = string.Empty;
        }

        #endregion
        
        #region IDisposable Members

        /// <summary>
        /// Dispose only unsubscribes from the channel. It does not release the filter, compressor
        /// or delay wrappers.
        /// </summary>
        public void Dispose()
        {
            _dsChannel.PropertyChanged -= _dsChannel_PropertyChanged;
        }

        void _dsChannel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Raised again with this wrapper as the sender, so listeners bound to the wrapper see
            // the channel's changes.
            RaisePropertyChanged(e.PropertyName);
        }

        #endregion

        /// <summary>
        /// The root carries WrapperType and ObjectType attributes, and its single child is the
        /// serialized channel. The XElement constructor reads ObjectType to rebuild the channel.
        /// </summary>
        public XElement Serialize()
        {
            XElement root = new XElement("WrapperObj",
                new XAttribute("WrapperType", "WSubmix"),
                new XAttribute("ObjectType", "IxteLix.CSubmix")

                );

            root.Add(Helper.SerializeHelper.ClrObjToXElementHelper(this._dsChannel));

            return root;
        }
        #region implementing INotifyPropertyChanged

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string name)
        {
            // With no subscribers, nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region copy paste
        public void CopyToClipboard()
		{
            C1Packet.SPayload payload = new C1Packet.SPayload();
            this._dsChannel.GetPayloadData(out payload);
            Clipboard.SetData(this.ClipboardFormatString,payload);
		}

        public void PasteFromClipboard()
        {

            // The name is saved before the paste and restored after it, so pasting settings from
            // another channel does not rename this one.
            string name = this._dsChannel.Name;

            // If the clipboard holds no payload under this format, the value is null and .Value
            // throws InvalidOperationException. CanPasteFromClipboard checks for the format first.
            C1Packet.SPayload? temp = Clipboard.GetData(this.ClipboardFormatString) as C1Packet.SPayload?;

            this._dsChannel.SetPayloadData(temp.Value,false,true);
            this._dsChannel.Name = name;
        }

        public bool CanPasteFromClipboard()
        {
            return Clipboard.ContainsData(this.ClipboardFormatString);
        }

        private string ClipboardFormatString
        {
            get
            {
                // Joins a resource prefix, the runtime type name and the location's version
                // number. A CSubmix at version 2 gives the prefix plus "CSubmix_v2", so a paste
                // only finds data copied from the same type and version.
                return RoomRWrappers.Properties.Resources.CB_FMT + this._dsChannel.GetType().Name + "_v" + _dsChannel.LocationID.VersionNumber;
            }
        }
		#endregion

        public void DefaultChannel()
        {
            // Resetting to defaults would otherwise overwrite the name, so it is saved and put
            // back.
            string name = this._dsChannel.Name;
            this._dsChannel.SetDefaultValues();
            this._dsChannel.Name = name;
        }

        #region IWChannel Members


        public CChannel DsObject()
        {
            return this._dsChannel;
        }

        public IxteLix.Constants.EDataType DSObjectType()
        {
            // Always reports submix property data, whatever the wrapped object holds.
            return IxteLix.Constants.EDataType.SUBMIX_PROP_DATA;
        }

        #endregion

        public bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            return this._dsChannel.SetValue(locationid, propertyid, value);
        }

        public bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            // Passes isCopy through, with false as the third argument, unlike the Payload setter.
            return _dsChannel.SetPayloadData(payload, isCopy, false);
        }

        public void SetMeter(CMeter meter)
        {

        }

        public void SetAudioPresence(CAudioPresence audioPresence)
        {

        }
    }
}
