/*
 * Describes a device model with no fixed components: it exposes only the device object and the
 * three kinds whose counts are set at run time, which are beam-forming microphones, AVB and
 * CobraNet. Each Get method builds a new object for an index below its count, which starts at 0,
 * or returns null otherwise. Every built object, and the Device getter, passes through
 * SetLocationID to receive a one-node location path naming the stored device.
 */
using System;

namespace RmrProtocol
{
    public class CTimpanogosEmpty : ITimpanogosEmpty
    {
    //******************************************************
    // Constructors/Destructor
    //******************************************************

        public CTimpanogosEmpty()
        {
        }

        ~CTimpanogosEmpty()
        {
        }
    
    //******************************************************
    // ITimpanogosEmpty Implementation
    //******************************************************

        public CDevice Device
        {
            get 
            { 
                // Returns the stored instance after SetLocationID has rebuilt its LocationID and
                // attached location nodes to it.
                object obj = _Device;
                SetLocationID(ref obj);
                return obj as CDevice; 
            }
            set
            {
                // A null device makes SetLocationID throw on its first access to _Device.ObjectID.
                _Device = value;
            }
        }

        public uint BeamFormingMicrophoneCount
        {
            get 
            {
                return _BeamFormingMicrophoneCount;
            }
            set
            {
                _BeamFormingMicrophoneCount = value;
            }
        }

        public CBeamFormingMicrophone GetBeamFormingMicrophone(ushort index)
        {
            object obj = null;
            // With the count left at its default of 0, every index returns null; after setting it
            // to 1, only index 0 yields an object.
            if (index < _BeamFormingMicrophoneCount)
            {
                obj = new CBeamFormingMicrophone();
                ((CBeamFormingMicrophone)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CBeamFormingMicrophone;
        }

        public uint AVBCount
        {
            get
            {
                return _AVBCount;
            }
            set
            {
                _AVBCount = value;
            }
        }

        public CAVB GetAVB(ushort index)
        {
            object obj = null;
            if (index < _AVBCount)
            {
                obj = new CAVB();
                ((CAVB)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CAVB;
        }

        public uint CobraNetCount
        {
            get
            {
                return _CobraNetCount;
            }
            set
            {
                _CobraNetCount = value;
            }
        }

        public CCobraNet GetCobraNet(ushort index)
        {
            object obj = null;
            if (index < _CobraNetCount)
            {
                obj = new CCobraNet();
                ((CCobraNet)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CCobraNet;
        }

    //******************************************************
    // Private methods and variables.
    //******************************************************
        protected void SetLocationID(ref object obj)
        {
            CIDNode nodeDevice = new CIDNode();
            nodeDevice.ObjectID = this._Device.ObjectID;
            // Node type 4 for this class; the other classes in this document write 0, 2 and 3.
            nodeDevice.Type = 4;
            CIDNode[] nodes = new CIDNode[1];
            nodes[0] = nodeDevice;
            
            this._Device.LocationID.VersionNumber = 1;
            this._Device.LocationID.Count = 1;
            
            this._Device.LocationID.IDNode = nodes;
            C1Packet.SPayload payload;
            // Runs after VersionNumber, Count and IDNode are assigned, so the PayloadLength copied
            // into TotalSize matches those contents.
            this._Device.LocationID.GetPayloadData(out payload);
            this._Device.LocationID.TotalSize = payload.Header.PayloadLength;

            // Only the four types this class can produce are handled; any other object is left
            // without location nodes.
            if (obj is CDevice) { ((CDevice)obj).SetLocationNodes(nodes, true); }
            else if (obj is CBeamFormingMicrophone) { ((CBeamFormingMicrophone)obj).SetLocationNodes(nodes, true); }
            else if (obj is CAVB) { ((CAVB)obj).SetLocationNodes(nodes, true); }
            else if (obj is CCobraNet) { ((CCobraNet)obj).SetLocationNodes(nodes, true); }
        }

        private CDevice     _Device = new CDevice();
        private UInt32      _BeamFormingMicrophoneCount = 0;
        private UInt32      _AVBCount = 0;
        private UInt32      _CobraNetCount = 0;
    }
}
