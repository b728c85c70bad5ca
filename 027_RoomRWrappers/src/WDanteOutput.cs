/*
 * Wraps a CDanteOutput data object for the UI layer. Property reads and writes go straight to the
 * wrapped object, and its PropertyChanged events are re-raised with the wrapper as sender.
 * Whole-object state moves as a C1Packet.SPayload, which is how resetting to defaults,
 * SetPayloadData, clipboard copy and clipboard paste all work. Clipboard data is keyed by a format
 * string built from the wrapped type name and location version, so a paste only finds data copied
 * from a matching object.
 */
using System.ComponentModel;
using System.Windows;

using Common.Attributes;

using IxteLix;
using IxteLix.Constants;

using RoomRWrappers.Interfaces;
using RoomRWrappers.Helper;
using RoomRWrappers.Enumerations;

using RoomRWrappers.Properties;

namespace RoomRWrappers
{
    [DisplayName("DanteOutput")]
    [RmrTypeMap(typeof(CDanteOutput))]
    public class WDanteOutput : IWBase
    {
        #region Fields
        /// <summary>
        /// The wrapped object, set once by a constructor; every property and payload method reads
        /// or writes this instance.
        /// </summary>
        private CDanteOutput _dsObj;
        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public WDanteOutput()
        {
            _dsObj = new CDanteOutput();

            ConstructorInitializer();
        }

        public WDanteOutput(CDanteOutput cDanteOutput)
        {
            _dsObj = cDanteOutput;

            ConstructorInitializer();
        }

        private void ConstructorInitializer()
        {
            // Subscribing here means changes made on the data object reach the wrapper's
            // listeners, including changes not made through this wrapper.
            _dsObj.PropertyChanged += new PropertyChangedEventHandler(_dsObj_PropertyChanged);
        }
        #endregion

        public void Dispose()
        {
            // A new delegate instance still removes the handler because delegates compare equal by
            // target and method; this ends the data object's reference to the wrapper through the
            // event.
            _dsObj.PropertyChanged -= new PropertyChangedEventHandler(_dsObj_PropertyChanged);
        }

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

        public CDanteOutput DsObj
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

        #region IChannel_Methods and Properties

        public void DefaultChannel()
        {
            C1Packet.SPayload tmpPayload;
            // Reads the payload of a freshly constructed CDanteOutput, which holds that type's
            // construction-time values, and applies it to the wrapped object in place, so the
            // existing subscription stays attached.
            new CDanteOutput().GetPayloadData(out tmpPayload);
            _dsObj.SetPayloadData(tmpPayload, true, true);
        }

        public CDanteOutput DsObject()
        {
            return _dsObj;
        }

        public EDataType DSObjectType()
        {
            return EDataType.DANTE_OUTPUT_PROP_DATA;
        }

        public bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            return _dsObj.SetValue(locationid, propertyid, value);
        }

        public bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            return _dsObj.SetPayloadData(payload, isCopy, true);
        }

        #endregion

        #region Clipboard
        public void CopyToClipboard()
        {
            C1Packet.SPayload payload = new C1Packet.SPayload();

            this._dsObj.GetPayloadData(out payload);

            Clipboard.SetData(ClipboardFormatString, payload);
        }
        public void PasteFromClipboard()
        {
            C1Packet.SPayload? payload = Clipboard.GetData(ClipboardFormatString) as C1Packet.SPayload?;

            // Check CanPasteFromClipboard first: if the clipboard has no data in this format, the
            // nullable is empty and the cast throws InvalidOperationException.
            _dsObj.SetPayloadData((C1Packet.SPayload)payload, true, true);
        }
        public bool CanPasteFromClipboard()
        {
            return Clipboard.ContainsData(ClipboardFormatString);
        }

        private string ClipboardFormatString
        {
            get
            {
                // For example, a CDanteOutput whose location version is 2 gives the resource
                // prefix followed by "CDanteOutput_v2".
                return Resources.CB_FMT + _dsObj.GetType().Name + "_v" + _dsObj.LocationID.VersionNumber.ToString();
            }
        }
        #endregion


    }
}
