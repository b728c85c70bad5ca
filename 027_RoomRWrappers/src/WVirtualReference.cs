/*
 * Wraps a CVirtualReference so that its Name, VirtualReferenceOutput, ID and LocationID can be
 * read and written through this object. It re-raises the wrapped object's PropertyChanged events
 * with the same property name.
 */
using IxteLix;
using RoomRWrappers.Helper;
using System;
using System.ComponentModel;
using System.Xml.Linq;

namespace RoomRWrappers
{
    /// <summary>
    /// Wrapping virtual reference object.
    /// </summary>
    [RmrTypeMap(typeof(CVirtualReference))]
    public class WVirtualReference : INotifyPropertyChanged
    {
        #region Members
        
        /// <summary>
        /// Both constructors, including the XML one, create a new CVirtualReference here, so every
        /// wrapper starts from a new object.
        /// </summary>
        private CVirtualReference _dsVirtualReference;

        #endregion
        #region Constructors

        public WVirtualReference()
        {
            _dsVirtualReference = new CVirtualReference();
            ConstructorInitializer();
        }

        public WVirtualReference(XElement wVirtualReferenceElement)
        {            
            _dsVirtualReference = new CVirtualReference();
            ConstructorInitializer();
        }

        /// <summary>
        /// Attaching the handler lets listeners on this wrapper see changes made directly to the
        /// wrapped object.
        /// </summary>
        private void ConstructorInitializer()
        {
            _dsVirtualReference.PropertyChanged += new PropertyChangedEventHandler(_dsVirtualReference_PropertyChanged);
        }

        #endregion

        #region Properties

        private void _dsVirtualReference_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e.PropertyName);
        }

        public string Name
        {
            get { return _dsVirtualReference.Name; }
            set { _dsVirtualReference.Name = value; }
        }

        public byte VirtualReferenceOutput
        {
            get { return _dsVirtualReference.VirtualReferenceOutput; }
            set { _dsVirtualReference.VirtualReferenceOutput = value; }
        }

        public UInt32 ID
        {
            get { return _dsVirtualReference.ID; }
            set { _dsVirtualReference.ID = value; }
        }

        /// <summary>
        /// Unlike the channel wrappers, this one also lets LocationID be replaced on the wrapped
        /// object.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _dsVirtualReference.LocationID; }
            set { _dsVirtualReference.LocationID = value; }
        }

        #endregion

        #region Methods

        public XElement Serialize()
        {
            return null;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The sender is this wrapper, not the wrapped object. Nothing happens when no handler is
        /// attached.
        /// </summary>
        protected void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #endregion
    }
}
