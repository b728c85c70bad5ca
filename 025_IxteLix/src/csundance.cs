using System;
using IxteLix;

namespace IxteLix
{
    /// <summary>
    /// Sundance class.  This class implements ISundance
    /// </summary>
    public class CSundance : ISundance
    {
        #region Constructor #1
        /// <summary>
        /// Constructor #1
        /// </summary>
        public CSundance() { }
        #endregion

        #region Destructor
        /// <summary>
        /// Destructor
        /// </summary>
        ~CSundance()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Source of the ObjectID in every location node. It must not be null, because each getter
        /// reads it.
        /// </summary>
        private CGRDevice _GRDevice = new CGRDevice();
        private UInt32 _BasicMicrophoneCount = 0;
        private UInt32 _OutputGRCount = 0;


		///<summary>Gets and sets the GRDevice property.</summary>
		///<value>Gets and sets the GRDevice property.</value>
        public CGRDevice GRDevice
        {
            // Stamps the location on the stored instance and returns that same instance, not a
            // copy.
            get 
            {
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

            // Null when index is at or past BasicMicrophoneCount. Each call returns a new object
            // whose changes are not kept here.
            if (index < _BasicMicrophoneCount)
            {
                obj = new CBasicMicrophone();
                (obj as CBasicMicrophone).ID = index;

                SetLocationID(ref obj);
            }

            return obj as CBasicMicrophone;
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

            // Same rule for OutputGRCount. A count of 0 makes every index return null.
            if (index < _OutputGRCount)
            {
                obj = new COutputGR();
                (obj as COutputGR).ID = index;

                SetLocationID(ref obj);
            }

            return obj as COutputGR;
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
            // The node type is kSundanceModel. Only the three types checked below receive nodes.
            idNode.Type = (byte)Constants.EDevices.Sundance;
            
            // the array of nodes
            CIDNode[] idNodes = new CIDNode[1];
            idNodes[0] = idNode;
            
            // the LocationID
            _GRDevice.LocationID.VersionNumber = 1;
            _GRDevice.LocationID.Count = 1;
            _GRDevice.LocationID.IDNode = idNodes;
            C1Packet.SPayload payload;
            _GRDevice.LocationID.GetPayloadData(out payload);
            // Measured after VersionNumber, Count and IDNode are assigned, because TotalSize is
            // the length of their serialized form.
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
            else if (obj is COutputGR)
            {
                (obj as COutputGR).SetLocationNodes(idNodes, true);
            }
        }
        #endregion
    }
}
