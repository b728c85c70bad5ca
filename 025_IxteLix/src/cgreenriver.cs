using System;
using IxteLix;

namespace IxteLix
{
    /// <summary>
    /// GreenRiver class.  This class implements IGreenRiver
    /// </summary>
    public class CGreenRiver : IGreenRiver
    {
        #region Constructor #1
        /// <summary>
        /// Constructor #1
        /// </summary>
        public CGreenRiver() { }
        #endregion

        #region Destructor
        /// <summary>
        /// Destructor
        /// </summary>
        ~CGreenRiver()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Its ObjectID becomes the single location node for every object this class returns. It
        /// must not be null, because SetLocationID reads it on every getter call.
        /// </summary>
        private CGRDevice _GRDevice = new CGRDevice();
        /// <summary>
        /// Each count bounds the index accepted by the matching Get method. Setting a count creates
        /// no objects.
        /// </summary>
        private UInt32 _BasicMicrophoneCount = 0;
        private UInt32 _DanteInputCount = 0;
        private UInt32 _OutputGRCount = 0;
        private UInt32 _DanteOutputCount = 0;
        private UInt32 _ExpDanteInputCount = 0;
        private UInt32 _ExpDanteOutputCount = 0;


		///<summary>Gets and sets the GRDevice property.</summary>
		///<value>Gets and sets the GRDevice property.</value>
        public CGRDevice GRDevice
        {
            get 
            {
                // Returns the stored instance itself after rewriting its location, so callers see
                // and change this same object.
                Object obj = _GRDevice;

                SetLocationID(ref obj);

                return obj as CGRDevice;
            }
            set { _GRDevice = value; }
        }


		///<summary>Gets and sets the BasicMicrophone property.</summary>
		///<value>Gets and sets the BasicMicrophone property.</value>
        public UInt32 BasicMicrophoneCount
        {
            get { return _BasicMicrophoneCount; }
            set { _BasicMicrophoneCount = value; }
        }

        /// <summary>
        /// Get a BasicMicrophone in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CBasicMicrophone GetBasicMicrophone(UInt16 index)
        {
            Object obj = null;

            // An index at or above the count returns null. Each call builds a new object, so
            // changes made to it are not kept here. Because the index is UInt16, entries past
            // 65535 can never be reached.
            if (index < _BasicMicrophoneCount)
            {
                obj = new CBasicMicrophone();
                (obj as CBasicMicrophone).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CBasicMicrophone;
        }


		///<summary>Gets and sets the DanteInput property.</summary>
		///<value>Gets and sets the DanteInput property.</value>
        public UInt32 DanteInputCount
        {
            get { return _DanteInputCount; }
            set { _DanteInputCount = value; }
        }

        /// <summary>
        /// Get a DanteInput in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CDanteInput GetDanteInput(UInt16 index)
        {
            Object obj = null;

            // Same rule: a new object per call, or null once index reaches DanteInputCount.
            if (index < _DanteInputCount)
            {
                obj = new CDanteInput();
                (obj as CDanteInput).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CDanteInput;
        }


		///<summary>Gets and sets the OutputGR property.</summary>
		///<value>Gets and sets the OutputGR property.</value>
        public UInt32 OutputGRCount
        {
            get { return _OutputGRCount; }
            set { _OutputGRCount = value; }
        }

        /// <summary>
        /// Get a OutputGR in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public COutputGR GetOutputGR(UInt16 index)
        {
            Object obj = null;

            // Null when index is at or past OutputGRCount. Otherwise a new, separately stamped
            // object.
            if (index < _OutputGRCount)
            {
                obj = new COutputGR();
                (obj as COutputGR).ID = index;

                SetLocationID(ref obj);
            }

            return obj as COutputGR;
        }


		///<summary>Gets and sets the DanteOutput property.</summary>
		///<value>Gets and sets the DanteOutput property.</value>
        public UInt32 DanteOutputCount
        {
            get { return _DanteOutputCount; }
            set { _DanteOutputCount = value; }
        }

        /// <summary>
        /// Get a DanteOutput in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CDanteOutput GetDanteOutput(UInt16 index)
        {
            Object obj = null;

            // A count of 0 makes every index return null.
            if (index < _DanteOutputCount)
            {
                obj = new CDanteOutput();
                (obj as CDanteOutput).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CDanteOutput;
        }


		///<summary>Gets and sets the ExpDanteInput property.</summary>
		///<value>Gets and sets the ExpDanteInput property.</value>
        public UInt32 ExpDanteInputCount
        {
            get { return _ExpDanteInputCount; }
            set { _ExpDanteInputCount = value; }
        }

        /// <summary>
        /// Get a ExpDanteInput in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CExpDanteInput GetExpDanteInput(UInt16 index)
        {
            Object obj = null;

            // The ID is the requested index, so the same index always yields an equal ID on a new
            // object.
            if (index < _ExpDanteInputCount)
            {
                obj = new CExpDanteInput();
                (obj as CExpDanteInput).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CExpDanteInput;
        }


		///<summary>Gets and sets the ExpDanteOutput property.</summary>
		///<value>Gets and sets the ExpDanteOutput property.</value>
        public UInt32 ExpDanteOutputCount
        {
            get { return _ExpDanteOutputCount; }
            set { _ExpDanteOutputCount = value; }
        }

        /// <summary>
        /// Get a ExpDanteOutput in the array
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CExpDanteOutput GetExpDanteOutput(UInt16 index)
        {
            Object obj = null;

            // Null past ExpDanteOutputCount. The location is stamped before the object is
            // returned.
            if (index < _ExpDanteOutputCount)
            {
                obj = new CExpDanteOutput();
                (obj as CExpDanteOutput).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CExpDanteOutput;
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
            // Every object gets a one-node path: the device's ObjectID plus the model type, here
            // kGreenRiverModel.
            idNode.ObjectID = _GRDevice.ObjectID;
            idNode.Type = (byte)Constants.EDevices.GreenRiver;
            
            // the array of nodes
            CIDNode[] idNodes = new CIDNode[1];
            idNodes[0] = idNode;
            
            // the LocationID
            _GRDevice.LocationID.VersionNumber = 1;
            // Count is the number of nodes in IDNode and must stay 1 while a single node is built.
            _GRDevice.LocationID.Count = 1;
            _GRDevice.LocationID.IDNode = idNodes;
            C1Packet.SPayload payload;
            // TotalSize is the serialized length of this LocationID, so it is measured only after
            // the fields above are set. Every call rewrites the device's LocationID, even when obj
            // is another object. Objects of any type not listed below get no location.
            _GRDevice.LocationID.GetPayloadData(out payload);
            _GRDevice.LocationID.TotalSize = payload.Header.PayloadLength;
            
            // now set the id
            if (obj is CGRDevice)
            {
                (obj as CGRDevice).SetLocationNodes(idNodes, true);
            }
            else if (obj is CBasicMicrophone)
            {
                (obj as CBasicMicrophone).SetLocationNodes(idNodes, true);
            }
            else if (obj is CDanteInput)
            {
                (obj as CDanteInput).SetLocationNodes(idNodes, true);
            }
            else if (obj is COutputGR)
            {
                (obj as COutputGR).SetLocationNodes(idNodes, true);
            }
            else if (obj is CDanteOutput)
            {
                (obj as CDanteOutput).SetLocationNodes(idNodes, true);
            }
            else if (obj is CExpDanteInput)
            {
                (obj as CExpDanteInput).SetLocationNodes(idNodes, true);
            }
            else if (obj is CExpDanteOutput)
            {
                (obj as CExpDanteOutput).SetLocationNodes(idNodes, true);
            }
        }
        #endregion
    }
}
