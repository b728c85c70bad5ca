/*
 * Describes a device model as a catalogue of components, where each Count property gives the
 * number of a kind and the paired Get method builds a new object for a zero-based index, or
 * returns null when the index is out of range. Compared with the plain 8x8 class in this document,
 * it adds four power amplifier channels and one common power amplifier object, drops faders, and
 * exposes ten CTimedEvent items. Every built object and the Device getter run through
 * SetLocationID, which rewrites the stored device's LocationID to a single node and attaches that
 * node array to the object. Beam-forming microphone, AVB and CobraNet counts start at 0 and are
 * settable.
 */
using System;

namespace RmrProtocol
{
    public class CTimpanogos8x8Amp : ITimpanogos8x8Amp
    {
        //******************************************************
        // Constructors/Destructor
        //******************************************************

        public CTimpanogos8x8Amp()
        {
        }

        ~CTimpanogos8x8Amp()
        {
        }

        //******************************************************
        // ITimpanogos8x8Amp Implementation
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
            // An index of 4 or more leaves obj null, so the caller gets null; GetInput(0) through
            // GetInput(3) each return a new CInput.
            if (index < 4)
            {
                obj = new CInput();
                ((CInput)obj).ID = index;
                // Called once ID is assigned; as a side effect it also rewrites _Device.LocationID
                // on every call.
                SetLocationID(ref obj);
            }
            // The as cast converts back from object, and a null obj passes through as null.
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
                // One telco receive path, so GetTelcoReceive accepts only index 0.
                return 1;
            }
        }

        public CTelcoReceive GetTelcoReceive(ushort index)
        {
            object obj = null;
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

        public uint PowerAmpCount
        {
            get
            {
                // Four channels, matching the index < 4 test in GetPowerAmp; both values must
                // change together.
                return 4;
            }
        }

        public CPowerAmp GetPowerAmp(ushort index)
        {
            object obj = null;
            // GetPowerAmp(2) yields a CPowerAmp with ID 2 and location nodes attached;
            // GetPowerAmp(4) returns null.
            if (index < 4)
            {
                obj = new CPowerAmp();
                ((CPowerAmp)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CPowerAmp;
        }

        public uint BeamFormingMicrophoneCount
        {
            get
            {
                // Starts at 0, so GetBeamFormingMicrophone returns null for all indices until this
                // count is set.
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
            // Compared against the settable count rather than a constant: with the count at 3,
            // index 2 builds an object and index 3 returns null.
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
                // Ten CTimedEvent items here, unlike the single CTimedEvents object on the plain
                // 8x8 class.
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
                // Returns the stored device itself, not a copy, after SetLocationID has rebuilt
                // its LocationID and attached location nodes to it.
                object obj = _Device;
                SetLocationID(ref obj);
                return obj as CDevice;
            }
            set
            {
                // The new device supplies ObjectID for every later location path; a null value
                // makes SetLocationID throw NullReferenceException on its first access to _Device.
                _Device = value;
            }
        }

        public uint PowerAmpCommonCount
        {
            get
            {
                return 1;
            }
        }

        public CPowerAmpCommon GetPowerAmpCommon(ushort index)
        {
            object obj = null;
            // Only index 0 is valid, since PowerAmpCommonCount is 1.
            if (index < 1)
            {
                obj = new CPowerAmpCommon();
                ((CPowerAmpCommon)obj).ID = index;
                SetLocationID(ref obj);
            }
            return obj as CPowerAmpCommon;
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
            // _AVBCount defaults to 0, so this returns null until AVBCount is set.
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
            // Same rule with _CobraNetCount: e.g. after CobraNetCount = 1, only GetCobraNet(0)
            // returns an object.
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
            // Builds a new one-element array on each call, holding a node for the current device's
            // ObjectID.
            CIDNode nodeDevice = new CIDNode();
            nodeDevice.ObjectID = this._Device.ObjectID;
            // This class writes node type 2; the other device classes in this document write 0, 3
            // or 4.
            nodeDevice.Type = 2;
            CIDNode[] nodes = new CIDNode[1];
            nodes[0] = nodeDevice;

            // Rewrites the stored device's LocationID in place, so every Get call leaves the
            // device describing this one-node path.
            this._Device.LocationID.VersionNumber = 1;
            this._Device.LocationID.Count = 1;

            this._Device.LocationID.IDNode = nodes;
            C1Packet.SPayload payload;
            // GetPayloadData must run after VersionNumber, Count and IDNode are set, because
            // TotalSize is taken from the PayloadLength it reports for those current contents.
            this._Device.LocationID.GetPayloadData(out payload);
            this._Device.LocationID.TotalSize = payload.Header.PayloadLength;

            // Runtime type checks are needed because obj arrives as object; this chain includes
            // CPowerAmp, CTimedEvent and CPowerAmpCommon, and any type left out would get no
            // location nodes.
            if (obj is CInput) { ((CInput)obj).SetLocationNodes(nodes, true); }
            else if (obj is CMicrophone) { ((CMicrophone)obj).SetLocationNodes(nodes, true); }
            else if (obj is COutput) { ((COutput)obj).SetLocationNodes(nodes, true); }
            else if (obj is CTelcoReceive) { ((CTelcoReceive)obj).SetLocationNodes(nodes, true); }
            else if (obj is CTelcoTransmit) { ((CTelcoTransmit)obj).SetLocationNodes(nodes, true); }
            else if (obj is CSubmix) { ((CSubmix)obj).SetLocationNodes(nodes, true); }
            else if (obj is CSignalGenerator) { ((CSignalGenerator)obj).SetLocationNodes(nodes, true); }
            else if (obj is CPowerAmp) { ((CPowerAmp)obj).SetLocationNodes(nodes, true); }
            else if (obj is CBeamFormingMicrophone) { ((CBeamFormingMicrophone)obj).SetLocationNodes(nodes, true); }
            else if (obj is CTimedEvent) { ((CTimedEvent)obj).SetLocationNodes(nodes, true); }
            else if (obj is CDevice) { ((CDevice)obj).SetLocationNodes(nodes, true); }
            else if (obj is CPowerAmpCommon) { ((CPowerAmpCommon)obj).SetLocationNodes(nodes, true); }
            else if (obj is CVirtualReference) { ((CVirtualReference)obj).SetLocationNodes(nodes, true); }
            else if (obj is CAVB) { ((CAVB)obj).SetLocationNodes(nodes, true); }
            else if (obj is CCobraNet) { ((CCobraNet)obj).SetLocationNodes(nodes, true); }
            else if (obj is CGatingGroup) { ((CGatingGroup)obj).SetLocationNodes(nodes, true); }
        }

        /// <summary>
        /// Zero at construction; these three counts are the only settable ones, and all the others
        /// are constants.
        /// </summary>
        private UInt32      _BeamFormingMicrophoneCount = 0;
        /// <summary>
        /// Constructed up front so SetLocationID has a device to read from unless a caller assigns
        /// null.
        /// </summary>
        private CDevice     _Device = new CDevice();
        private UInt32      _AVBCount = 0;
        private UInt32      _CobraNetCount = 0;
    }
}
