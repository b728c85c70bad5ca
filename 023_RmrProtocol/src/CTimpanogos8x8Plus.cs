/*
 * Describes a device model as a set of component kinds, each with a Count property and a Get
 * method that builds a new object for a zero-based index below that count, or returns null
 * otherwise. Beyond the plain 8x8 set of inputs, microphones, outputs, telco paths, submixes and
 * faders, it adds two USB transmit and two USB receive paths and exposes ten CTimedEvent items.
 * Each built object, and the stored device when read through Device, passes through SetLocationID,
 * which writes node type 3 and the device's ObjectID into a one-node path. That path is stored on
 * the device's LocationID and attached to the object. Beam-forming microphone, AVB and CobraNet
 * counts start at 0 and must be set before their accessors build anything.
 */
using System;

namespace RmrProtocol
{
    public class CTimpanogos8x8Plus : ITimpanogos8x8Plus
    {
        //******************************************************
        // Constructors/Destructor
        //******************************************************

        public CTimpanogos8x8Plus()
        {
        }

        ~CTimpanogos8x8Plus()
        {
        }

        //******************************************************
        // ITimpanogos8x8Plus Implementation
        //******************************************************

        public uint InputCount
        {
            get
            {
                return 4;
            }
        }

        public CInput GetInput(ushort index)
        {
            object obj = null;
            // Indices 0 to 3 build a new CInput; 4 and above return null because obj is never
            // assigned.
            if (index < 4)
            {
                obj = new CInput();
                ((CInput)obj).ID = index;
                // Must follow the ID assignment; it also rewrites the stored _Device.LocationID
                // each time.
                SetLocationID(ref obj);
            }
            // The as cast recovers the CInput from the object variable; null stays null on the
            // out-of-range path.
            return obj as CInput;
        }

        public uint MicrophoneCount
        {
            get
            {
                return 8;
            }
        }

        public CMicrophone GetMicrophone(ushort index)
        {
            object obj = null;
            if (index < 8)
            {
                obj = new CMicrophone();
                ((CMicrophone)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CMicrophone;
        }

        public uint OutputCount
        {
            get
            {
                return 12;
            }
        }

        public COutput GetOutput(ushort index)
        {
            object obj = null;
            if (index < 12)
            {
                obj = new COutput();
                ((COutput)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as COutput;
        }

        public uint TelcoReceiveCount
        {
            get
            {
                return 1;
            }
        }

        public CTelcoReceive GetTelcoReceive(ushort index)
        {
            object obj = null;
            // Only index 0 is accepted, matching a TelcoReceiveCount of 1.
            if (index < 1)
            {
                obj = new CTelcoReceive();
                ((CTelcoReceive)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CTelcoReceive;
        }

        public uint TelcoTransmitCount
        {
            get
            {
                return 1;
            }
        }

        public CTelcoTransmit GetTelcoTransmit(ushort index)
        {
            object obj = null;
            if (index < 1)
            {
                obj = new CTelcoTransmit();
                ((CTelcoTransmit)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CTelcoTransmit;
        }

        public uint UsbTransmitCount
        {
            get
            {
                // Two USB transmit paths, matching the bound in GetUsbTransmit.
                return 2;
            }
        }

        public CUsbTransmit GetUsbTransmit(ushort index)
        {
            object obj = null;
            // GetUsbTransmit(1) returns an object with ID 1; GetUsbTransmit(2) returns null.
            if (index < 2)
            {
                obj = new CUsbTransmit();
                ((CUsbTransmit)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CUsbTransmit;
        }

        public uint SubmixCount
        {
            get
            {
                return 8;
            }
        }

        public CSubmix GetSubmix(ushort index)
        {
            object obj = null;
            if (index < 8)
            {
                obj = new CSubmix();
                ((CSubmix)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CSubmix;
        }

        public uint FaderCount
        {
            get
            {
                return 4;
            }
        }

        public CFader GetFader(ushort index)
        {
            object obj = null;
            if (index < 4)
            {
                // An index below 4 builds a CFader with that index as its ID.
                obj = new CFader();
                ((CFader)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CFader;
        }

        public uint UsbReceiveCount
        {
            get
            {
                // Two USB receive paths; the constant must match the index < 2 test in
                // GetUsbReceive.
                return 2;
            }
        }

        public CUsbReceive GetUsbReceive(ushort index)
        {
            object obj = null;
            if (index < 2)
            {
                obj = new CUsbReceive();
                ((CUsbReceive)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CUsbReceive;
        }

        public uint SignalGeneratorCount
        {
            get
            {
                return 1;
            }
        }

        public CSignalGenerator GetSignalGenerator(ushort index)
        {
            object obj = null;
            if (index < 1)
            {
                obj = new CSignalGenerator();
                ((CSignalGenerator)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CSignalGenerator;
        }

        public uint BeamFormingMicrophoneCount
        {
            get
            {
                // Defaults to 0, so GetBeamFormingMicrophone returns null until a caller sets
                // this.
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
            // The bound is the settable field: after setting the count to 4, indices 0 to 3
            // succeed and 4 returns null. Because index is a ushort, counts above 65536 leave part
            // of the range unreachable.
            if (index < _BeamFormingMicrophoneCount)
            {
                obj = new CBeamFormingMicrophone();
                ((CBeamFormingMicrophone)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CBeamFormingMicrophone;
        }

        public uint TimedEventCount
        {
            get
            {
                // Ten CTimedEvent items, the same as the amp class and unlike the single
                // CTimedEvents object of the plain 8x8 class.
                return 10;
            }
        }

        public CTimedEvent GetTimedEvent(ushort index)
        {
            object obj = null;
            if (index < 10)
            {
                obj = new CTimedEvent();
                ((CTimedEvent)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CTimedEvent;
        }

        public CDevice Device
        {
            get
            {
                // The stored device is returned as the same instance after SetLocationID rebuilds
                // its LocationID and gives it location nodes, so each read of Device mutates it.
                object obj = _Device;
                SetLocationID(ref obj);
                return obj as CDevice;
            }
            set
            {
                // Replaces the source of ObjectID for all later location paths; assigning null
                // causes a NullReferenceException in SetLocationID on the next Get call or Device
                // read.
                _Device = value;
            }
        }

        public uint VirtualReferenceCount
        {
            get
            {
                return 4;
            }
        }

        public CVirtualReference GetVirtualReference(ushort index)
        {
            object obj = null;
            if (index < 4)
            {
                obj = new CVirtualReference();
                ((CVirtualReference)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CVirtualReference;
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
            // _AVBCount starts at 0, so no AVB object is built until AVBCount is set.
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
            // Same rule as GetAVB, bounded by _CobraNetCount.
            if (index < _CobraNetCount)
            {
                obj = new CCobraNet();
                ((CCobraNet)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CCobraNet;
        }

        public uint GatingGroupCount
        {
            get
            {
                return 10;
            }
        }

        public CGatingGroup GetGatingGroup(ushort index)
        {
            object obj = null;
            // Ten gating groups: indices 0 to 9 build objects, and 10 and above return null.
            if (index < 10)
            {
                obj = new CGatingGroup();
                ((CGatingGroup)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CGatingGroup;
        }

        //******************************************************
        // Private methods and variables.
        //******************************************************
        protected void SetLocationID(ref object obj)
        {
            // A new one-node array is built on each call from the current device's ObjectID.
            CIDNode nodeDevice = new CIDNode();
            nodeDevice.ObjectID = this._Device.ObjectID;
            // This class writes node type 3, where its siblings in this document write 0, 2 or 4.
            nodeDevice.Type = 3;
            CIDNode[] nodes = new CIDNode[1];
            nodes[0] = nodeDevice;

            // LocationID is rewritten in place on the stored device, so every Get call leaves it
            // describing this one-node path, using the same array that is later handed to the
            // component.
            this._Device.LocationID.VersionNumber = 1;
            this._Device.LocationID.Count = 1;

            this._Device.LocationID.IDNode = nodes;
            C1Packet.SPayload payload;
            // Order matters: the payload is built from the fields set just above, and TotalSize
            // copies its PayloadLength, so moving these lines earlier would record a size for
            // stale contents.
            this._Device.LocationID.GetPayloadData(out payload);
            this._Device.LocationID.TotalSize = payload.Header.PayloadLength;

            // Type dispatch over the object parameter; this list includes CUsbTransmit and
            // CUsbReceive, and a type absent from it would leave its object without location
            // nodes.
            if (obj is CInput) { ((CInput)obj).SetLocationNodes(nodes, true); }
            else if (obj is CMicrophone) { ((CMicrophone)obj).SetLocationNodes(nodes, true); }
            else if (obj is COutput) { ((COutput)obj).SetLocationNodes(nodes, true); }
            else if (obj is CTelcoReceive) { ((CTelcoReceive)obj).SetLocationNodes(nodes, true); }
            else if (obj is CTelcoTransmit) { ((CTelcoTransmit)obj).SetLocationNodes(nodes, true); }
            else if (obj is CUsbTransmit) { ((CUsbTransmit)obj).SetLocationNodes(nodes, true); }
            else if (obj is CSubmix) { ((CSubmix)obj).SetLocationNodes(nodes, true); }
            else if (obj is CFader) { ((CFader)obj).SetLocationNodes(nodes, true); }
            else if (obj is CUsbReceive) { ((CUsbReceive)obj).SetLocationNodes(nodes, true); }
            else if (obj is CSignalGenerator) { ((CSignalGenerator)obj).SetLocationNodes(nodes, true); }
            else if (obj is CBeamFormingMicrophone) { ((CBeamFormingMicrophone)obj).SetLocationNodes(nodes, true); }
            else if (obj is CTimedEvent) { ((CTimedEvent)obj).SetLocationNodes(nodes, true); }
            else if (obj is CDevice) { ((CDevice)obj).SetLocationNodes(nodes, true); }
            else if (obj is CVirtualReference) { ((CVirtualReference)obj).SetLocationNodes(nodes, true); }
            else if (obj is CAVB) { ((CAVB)obj).SetLocationNodes(nodes, true); }
            else if (obj is CCobraNet) { ((CCobraNet)obj).SetLocationNodes(nodes, true); }
            else if (obj is CGatingGroup) { ((CGatingGroup)obj).SetLocationNodes(nodes, true); }
        }

        /// <summary>
        /// The three settable counts all start at zero.
        /// </summary>
        private UInt32 _BeamFormingMicrophoneCount = 0;
        /// <summary>
        /// Created with the instance so SetLocationID has a device before any Device assignment.
        /// </summary>
        private CDevice _Device = new CDevice();
        private UInt32 _AVBCount = 0;
        private UInt32 _CobraNetCount = 0;
    }
}
