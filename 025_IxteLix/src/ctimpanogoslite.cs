using System;
using IxteLix;

namespace IxteLix
{
    /// <summary>
    /// TimpanogosLite class.  This class implements ITimpanogosLite
    /// </summary>
    public class CTimpanogosLite : ITimpanogosLite
    {
        #region Constructor #1
        /// <summary>
        /// Constructor #1
        /// </summary>
        public CTimpanogosLite() { }
        #endregion

        #region Destructor
        /// <summary>
        /// Destructor
        /// </summary>
        ~CTimpanogosLite()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Each count bounds the index of the matching Get method. Setting one creates nothing.
        /// </summary>
        private UInt32 _InputCount = 0;
        private UInt32 _MicrophoneCount = 0;
        private UInt32 _OutputCount = 0;
        private UInt32 _TelcoReceiveCount = 0;
        private UInt32 _TelcoTransmitCount = 0;
        private UInt32 _UsbTransmitCount = 0;
        private UInt32 _SubmixCount = 0;
        private UInt32 _FaderCount = 0;
        private UInt32 _UsbReceiveCount = 0;
        private UInt32 _SignalGeneratorCount = 0;
        private UInt32 _BeamFormingMicrophoneCount = 0;
        private UInt32 _TimedEventCount = 0;
        /// <summary>
        /// Supplies the ObjectID for every location node. It must not be null, because every getter
        /// reads it.
        /// </summary>
        private CGRDevice _GRDevice = new CGRDevice();
        private UInt32 _VirtualReferenceCount = 0;
        private UInt32 _GatingGroupCount = 0;


		///<summary>Gets and sets the Input property.</summary>
		///<value>Gets and sets the Input property.</value>
        public UInt32 InputCount
        {
            get { return _InputCount; }
            set { _InputCount = value; }
        }

        /// <summary>
        /// Get a Input in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CInput GetInput(UInt16 index)
        {
            Object obj = null;

            // Null when index is at or past InputCount. Each call builds a new object, so changes
            // to it are not kept here.
            if (index < _InputCount)
            {
                obj = new CInput();
                (obj as CInput).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CInput;
        }


		///<summary>Gets and sets the Microphone property.</summary>
		///<value>Gets and sets the Microphone property.</value>
        public UInt32 MicrophoneCount
        {
            get { return _MicrophoneCount; }
            set { _MicrophoneCount = value; }
        }

        /// <summary>
        /// Get a Microphone in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CMicrophone GetMicrophone(UInt16 index)
        {
            Object obj = null;

            // Same rule for MicrophoneCount. The UInt16 index cannot reach entries past 65535.
            if (index < _MicrophoneCount)
            {
                obj = new CMicrophone();
                (obj as CMicrophone).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CMicrophone;
        }


		///<summary>Gets and sets the Output property.</summary>
		///<value>Gets and sets the Output property.</value>
        public UInt32 OutputCount
        {
            get { return _OutputCount; }
            set { _OutputCount = value; }
        }

        /// <summary>
        /// Get a Output in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public COutput GetOutput(UInt16 index)
        {
            Object obj = null;

            // A count of 0 makes every index return null.
            if (index < _OutputCount)
            {
                obj = new COutput();
                (obj as COutput).ID = index;

                SetLocationID(ref obj);
            }

            return obj as COutput;
        }


		///<summary>Gets and sets the TelcoReceive property.</summary>
		///<value>Gets and sets the TelcoReceive property.</value>
        public UInt32 TelcoReceiveCount
        {
            get { return _TelcoReceiveCount; }
            set { _TelcoReceiveCount = value; }
        }

        /// <summary>
        /// Get a TelcoReceive in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CTelcoReceive GetTelcoReceive(UInt16 index)
        {
            Object obj = null;

            // The ID is the requested index, and the location is stamped before the object is
            // returned.
            if (index < _TelcoReceiveCount)
            {
                obj = new CTelcoReceive();
                (obj as CTelcoReceive).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CTelcoReceive;
        }


		///<summary>Gets and sets the TelcoTransmit property.</summary>
		///<value>Gets and sets the TelcoTransmit property.</value>
        public UInt32 TelcoTransmitCount
        {
            get { return _TelcoTransmitCount; }
            set { _TelcoTransmitCount = value; }
        }

        /// <summary>
        /// Get a TelcoTransmit in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CTelcoTransmit GetTelcoTransmit(UInt16 index)
        {
            Object obj = null;

            // Null past TelcoTransmitCount. Otherwise a new, separately stamped object.
            if (index < _TelcoTransmitCount)
            {
                obj = new CTelcoTransmit();
                (obj as CTelcoTransmit).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CTelcoTransmit;
        }


		///<summary>Gets and sets the UsbTransmit property.</summary>
		///<value>Gets and sets the UsbTransmit property.</value>
        public UInt32 UsbTransmitCount
        {
            get { return _UsbTransmitCount; }
            set { _UsbTransmitCount = value; }
        }

        /// <summary>
        /// Get a UsbTransmit in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CUsbTransmit GetUsbTransmit(UInt16 index)
        {
            Object obj = null;

            // Every call here also rewrites the shared device's LocationID.
            if (index < _UsbTransmitCount)
            {
                obj = new CUsbTransmit();
                (obj as CUsbTransmit).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CUsbTransmit;
        }


		///<summary>Gets and sets the Submix property.</summary>
		///<value>Gets and sets the Submix property.</value>
        public UInt32 SubmixCount
        {
            get { return _SubmixCount; }
            set { _SubmixCount = value; }
        }

        /// <summary>
        /// Get a Submix in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CSubmix GetSubmix(UInt16 index)
        {
            Object obj = null;

            // Null when index reaches SubmixCount.
            if (index < _SubmixCount)
            {
                obj = new CSubmix();
                (obj as CSubmix).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CSubmix;
        }


		///<summary>Gets and sets the Fader property.</summary>
		///<value>Gets and sets the Fader property.</value>
        public UInt32 FaderCount
        {
            get { return _FaderCount; }
            set { _FaderCount = value; }
        }

        /// <summary>
        /// Get a Fader in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CFader GetFader(UInt16 index)
        {
            Object obj = null;

            // New object per call. Two calls with one index give distinct instances.
            if (index < _FaderCount)
            {
                obj = new CFader();
                (obj as CFader).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CFader;
        }


		///<summary>Gets and sets the UsbReceive property.</summary>
		///<value>Gets and sets the UsbReceive property.</value>
        public UInt32 UsbReceiveCount
        {
            get { return _UsbReceiveCount; }
            set { _UsbReceiveCount = value; }
        }

        /// <summary>
        /// Get a UsbReceive in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CUsbReceive GetUsbReceive(UInt16 index)
        {
            Object obj = null;

            // Null past UsbReceiveCount.
            if (index < _UsbReceiveCount)
            {
                obj = new CUsbReceive();
                (obj as CUsbReceive).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CUsbReceive;
        }


		///<summary>Gets and sets the SignalGenerator property.</summary>
		///<value>Gets and sets the SignalGenerator property.</value>
        public UInt32 SignalGeneratorCount
        {
            get { return _SignalGeneratorCount; }
            set { _SignalGeneratorCount = value; }
        }

        /// <summary>
        /// Get a SignalGenerator in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CSignalGenerator GetSignalGenerator(UInt16 index)
        {
            Object obj = null;

            // Same bound-then-stamp rule for SignalGeneratorCount.
            if (index < _SignalGeneratorCount)
            {
                obj = new CSignalGenerator();
                (obj as CSignalGenerator).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CSignalGenerator;
        }


		///<summary>Gets and sets the BeamFormingMicrophone property.</summary>
		///<value>Gets and sets the BeamFormingMicrophone property.</value>
        public UInt32 BeamFormingMicrophoneCount
        {
            get { return _BeamFormingMicrophoneCount; }
            set { _BeamFormingMicrophoneCount = value; }
        }

        /// <summary>
        /// Get a BeamFormingMicrophone in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CBeamFormingMicrophone GetBeamFormingMicrophone(UInt16 index)
        {
            Object obj = null;

            // Null when index is at or past BeamFormingMicrophoneCount.
            if (index < _BeamFormingMicrophoneCount)
            {
                obj = new CBeamFormingMicrophone();
                (obj as CBeamFormingMicrophone).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CBeamFormingMicrophone;
        }


		///<summary>Gets and sets the TimedEvent property.</summary>
		///<value>Gets and sets the TimedEvent property.</value>
        public UInt32 TimedEventCount
        {
            get { return _TimedEventCount; }
            set { _TimedEventCount = value; }
        }

        /// <summary>
        /// Get a TimedEvent in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CTimedEvent GetTimedEvent(UInt16 index)
        {
            Object obj = null;

            // Null past TimedEventCount.
            if (index < _TimedEventCount)
            {
                obj = new CTimedEvent();
                (obj as CTimedEvent).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CTimedEvent;
        }


		///<summary>Gets and sets the GRDevice property.</summary>
		///<value>Gets and sets the GRDevice property.</value>
        public CGRDevice GRDevice
        {
            get 
            {
                // Returns the stored instance itself after rewriting its location, so callers
                // change this same object.
                Object obj = _GRDevice;

                SetLocationID(ref obj);

                return obj as CGRDevice;
            }
            set { _GRDevice = value; }
        }


		///<summary>Gets and sets the VirtualReference property.</summary>
		///<value>Gets and sets the VirtualReference property.</value>
        public UInt32 VirtualReferenceCount
        {
            get { return _VirtualReferenceCount; }
            set { _VirtualReferenceCount = value; }
        }

        /// <summary>
        /// Get a VirtualReference in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CVirtualReference GetVirtualReference(UInt16 index)
        {
            Object obj = null;

            // Null when index reaches VirtualReferenceCount.
            if (index < _VirtualReferenceCount)
            {
                obj = new CVirtualReference();
                (obj as CVirtualReference).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CVirtualReference;
        }


		///<summary>Gets and sets the GatingGroup property.</summary>
		///<value>Gets and sets the GatingGroup property.</value>
        public UInt32 GatingGroupCount
        {
            get { return _GatingGroupCount; }
            set { _GatingGroupCount = value; }
        }

        /// <summary>
        /// Get a GatingGroup in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CGatingGroup GetGatingGroup(UInt16 index)
        {
            Object obj = null;

            // Null past GatingGroupCount. Otherwise a new stamped object.
            if (index < _GatingGroupCount)
            {
                obj = new CGatingGroup();
                (obj as CGatingGroup).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CGatingGroup;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sets the location id of a particular object
        /// </summary>
        /// <param name="obj"></param>
        protected void SetLocationID(ref Object obj)
        {
            // the node
            CIDNode idNode = new CIDNode();
            idNode.ObjectID = _GRDevice.ObjectID;
            // One-node path: the device's ObjectID plus kTimpanogosLiteModel. The type checks
            // below pick the first match. Objects of types not listed get no location.
            idNode.Type = (byte)Constants.EDevices.TimpanogosLite;
            
            // the array of nodes
            CIDNode[] idNodes = new CIDNode[1];
            idNodes[0] = idNode;
            
            // the LocationID
            _GRDevice.LocationID.VersionNumber = 1;
            // Count is the number of nodes in IDNode and must stay 1 for the single node built
            // here.
            _GRDevice.LocationID.Count = 1;
            _GRDevice.LocationID.IDNode = idNodes;
            C1Packet.SPayload payload;
            // TotalSize is taken from the serialized LocationID, so it must be measured after
            // VersionNumber, Count and IDNode are set.
            _GRDevice.LocationID.GetPayloadData(out payload);
            _GRDevice.LocationID.TotalSize = payload.Header.PayloadLength;
            
            // now set the id
            if (obj is CInput)
            {
                (obj as CInput).SetLocationNodes(idNodes, true);
            }
            else if (obj is CMicrophone)
            {
                (obj as CMicrophone).SetLocationNodes(idNodes, true);
            }
            else if (obj is COutput)
            {
                (obj as COutput).SetLocationNodes(idNodes, true);
            }
            else if (obj is CTelcoReceive)
            {
                (obj as CTelcoReceive).SetLocationNodes(idNodes, true);
            }
            else if (obj is CTelcoTransmit)
            {
                (obj as CTelcoTransmit).SetLocationNodes(idNodes, true);
            }
            else if (obj is CUsbTransmit)
            {
                (obj as CUsbTransmit).SetLocationNodes(idNodes, true);
            }
            else if (obj is CSubmix)
            {
                (obj as CSubmix).SetLocationNodes(idNodes, true);
            }
            else if (obj is CFader)
            {
                (obj as CFader).SetLocationNodes(idNodes, true);
            }
            else if (obj is CUsbReceive)
            {
                (obj as CUsbReceive).SetLocationNodes(idNodes, true);
            }
            else if (obj is CSignalGenerator)
            {
                (obj as CSignalGenerator).SetLocationNodes(idNodes, true);
            }
            else if (obj is CBeamFormingMicrophone)
            {
                (obj as CBeamFormingMicrophone).SetLocationNodes(idNodes, true);
            }
            else if (obj is CTimedEvent)
            {
                (obj as CTimedEvent).SetLocationNodes(idNodes, true);
            }
            else if (obj is CGRDevice)
            {
                (obj as CGRDevice).SetLocationNodes(idNodes, true);
            }
            else if (obj is CVirtualReference)
            {
                (obj as CVirtualReference).SetLocationNodes(idNodes, true);
            }
            else if (obj is CGatingGroup)
            {
                (obj as CGatingGroup).SetLocationNodes(idNodes, true);
            }
        }
        #endregion
    }
}
