/*
 * Exposes a fixed set of numbered sub-objects of one device (inputs, outputs, VoIP items, signal
 * generator, beamforming microphones, timed events, AVB, CobraNet) through Count properties and
 * Get methods. Each Get method builds a new object on every call, gives it ID = index, and passes
 * it to SetLocationID. Out-of-range indices return null. SetLocationID rewrites the shared
 * _Device.LocationID from the device's ObjectID on every call, then gives the same one-node list
 * to the requested object. Most counts are constants, while the beamforming microphone, AVB and
 * CobraNet counts are settable fields that start at zero.
 */
using System;

namespace RmrProtocol
{
    public class CTimpanogosVoip : ITimpanogosVoip 
    {
        /// <summary>
        /// Starts at 0, so GetBeamFormingMicrophone returns null for every index until the setter
        /// raises it.
        /// </summary>
        private uint _BeamFormingMicrophoneCount = 0;
        /// <summary>
        /// Supplies the ObjectID for every location node, and its LocationID is overwritten on each
        /// SetLocationID call; the Device setter replaces it.
        /// </summary>
        private CDevice _Device = new CDevice();
        /// <summary>
        /// AVB and CobraNet counts also start at 0, so their Get methods return null until a count
        /// is set.
        /// </summary>
        private uint _AVBCount = 0;
        private uint _CobraNetCount = 0;

        public CTimpanogosVoip()
        {
        }
        ~CTimpanogosVoip()
        {
        }
        /// <summary>
        /// Constant 2, matching the index bound checked in GetInput.
        /// </summary>
        public uint InputCount
        {
            get { return 2; }
        }
        /// <summary>
        /// Returns a new CInput on every call, so GetInput(1) called twice gives two distinct
        /// objects, both with ID 1; index 2 or higher yields null.
        /// </summary>
        public CInput GetInput(ushort index)
        {
            object inputobject = null;
            if (index < 2)
            {
                inputobject = new CInput();
                ((CInput)inputobject).ID = index;
                SetLocationID(ref inputobject);
            }
            // An `as` cast on null gives null, so an out-of-range index returns null without
            // throwing.
            return inputobject as CInput;
        }
        public uint OutputCount
        {
            get { return 2; }
        }
        /// <summary>
        /// Same pattern as GetInput: indices 0 and 1 produce a fresh COutput, and any other index
        /// yields null.
        /// </summary>
        public COutput GetOutput(ushort index)
        {
            object outputobject = null;
            if (index < 2)
            {
                outputobject = new COutput();                
                ((COutput)outputobject).ID = index;
                SetLocationID(ref outputobject);
            }
            return outputobject as COutput;
        }
        public uint VoipTransmitCount
        {
            get { return 1; }
        }
        /// <summary>
        /// Only index 0 is accepted here, as in the receive, common, proxy, dial plan and signal
        /// generator getters below.
        /// </summary>
        public CVoipTransmit GetVoipTransmit(ushort index)
        {
            object transmitobject = null;
            if (index < 1)
            {
                transmitobject = new CVoipTransmit();
                ((CVoipTransmit)transmitobject).ID = index;
                SetLocationID(ref transmitobject);
            }
            return transmitobject as CVoipTransmit;
        }
        public uint VoipReceiveCount
        {
            get { return 1; }
        }
        /// <summary>
        /// Index 0 gives a new CVoipReceive with location nodes set; any other index gives null.
        /// </summary>
        public CVoipReceive GetVoipReceive(ushort index)
        {
            object receiveobject = null;
            if (index < 1)
            {
                receiveobject = new CVoipReceive();
                ((CVoipReceive)receiveobject).ID = index;
                SetLocationID(ref receiveobject);
            }
            return receiveobject as CVoipReceive;
        }
        public uint VoipCommonCount
        {
            get { return 1; }
        }
        public CVoipCommon GetVoipCommon(ushort index)
        {
            object commonobject = null;
            if (index < 1)
            {
                commonobject = new CVoipCommon();
                ((CVoipCommon)commonobject).ID = index;
                SetLocationID(ref commonobject);
            }
            return commonobject as CVoipCommon;
        }
        public uint VoipProxyCount
        {
            get { return 1; }
        }
        public CVoipProxy GetVoipProxy(ushort index)
        {
            object proxyobject = null;
            if (index < 1)
            {
                proxyobject = new CVoipProxy();
                ((CVoipProxy)proxyobject).ID = index;
                SetLocationID(ref proxyobject);
            }
            return proxyobject as CVoipProxy;
        }
        public uint VoipDialPlanCount
        {
            get { return 1; }
        }
        /// <summary>
        /// Index 0 gives a new CVoipDialPlan; every call builds a separate instance.
        /// </summary>
        public CVoipDialPlan GetVoipDialPlan(ushort index)
        {
            object dialplanobject = null;
            if (index < 1)
            {
                dialplanobject = new CVoipDialPlan();
                ((CVoipDialPlan)dialplanobject).ID = index;
                SetLocationID(ref dialplanobject);
            }

            return dialplanobject as CVoipDialPlan;
        }
        public uint SignalGeneratorCount
        {
            get { return 1; }
        }
        public CSignalGenerator GetSignalGenerator(ushort index)
        {
            object signalgeneratorobject = null;
            if (index < 1)
            {
                signalgeneratorobject = new CSignalGenerator();
                ((CSignalGenerator)signalgeneratorobject).ID = index;
                SetLocationID(ref signalgeneratorobject);
            }

            return signalgeneratorobject as CSignalGenerator;
        }
        public uint BeamFormingMicrophoneCount
        {
            get { return _BeamFormingMicrophoneCount; }
            set { _BeamFormingMicrophoneCount = value; }
        }
        /// <summary>
        /// The bound is the settable count, so with BeamFormingMicrophoneCount = 3, indices 0 to 2
        /// return objects and index 3 returns null.
        /// </summary>
        public CBeamFormingMicrophone GetBeamFormingMicrophone(ushort index)
        {
            object beamformingmicrophoneobject = null;
            if (index < _BeamFormingMicrophoneCount)
            {
                beamformingmicrophoneobject = new CBeamFormingMicrophone();
                ((CBeamFormingMicrophone)beamformingmicrophoneobject).ID = index;
                SetLocationID(ref beamformingmicrophoneobject);
            }

            return beamformingmicrophoneobject as CBeamFormingMicrophone;
        }
        public uint TimedEventCount
        {
            get { return 10; }
        }
        /// <summary>
        /// Ten timed events are exposed, so indices 0 to 9 succeed and 10 or higher returns null.
        /// </summary>
        public CTimedEvent GetTimedEvent(ushort index)
        {
            object timedeventobject = null;
            if (index < 10)
            {
                timedeventobject = new CTimedEvent();
                ((CTimedEvent)timedeventobject).ID = index;
                SetLocationID(ref timedeventobject);
            }

            return timedeventobject as CTimedEvent;
        }
        /// <summary>
        /// Unlike the Get methods, returns the stored instance itself, after refreshing its own
        /// LocationID and location nodes on every read.
        /// </summary>
        public CDevice Device
        {
            get {
                object deviceobject = _Device;
                SetLocationID(ref deviceobject);
                return deviceobject as CDevice; 
            }
            // Later SetLocationID calls use the new device's ObjectID; if null is stored, every
            // later Get method and Device read throws when SetLocationID reads _Device.ObjectID.
            set { _Device = value; }
        }
        public uint AVBCount
        {
            get { return _AVBCount; }
            set { _AVBCount = value; }
        }
        /// <summary>
        /// Bounded by AVBCount, so it returns null for every index while the count is 0.
        /// </summary>
        public CAVB GetAVB(ushort index)
        {
            object avbobject = null;
            if (index < _AVBCount)
            {
                avbobject = new CAVB();
                ((CAVB)avbobject).ID = index;
                SetLocationID(ref avbobject);
            }
            return avbobject as CAVB;
        }
        public uint CobraNetCount
        {
            get { return _CobraNetCount; }
            set { _CobraNetCount = value; }
        }
        /// <summary>
        /// Bounded by CobraNetCount, following the same rule as GetAVB.
        /// </summary>
        public CCobraNet GetCobraNet(ushort index)
        {
            object cobranetobject = null;
            if (index < _CobraNetCount)
            {
                cobranetobject = new CCobraNet();
                ((CCobraNet)cobranetobject).ID = index;
                SetLocationID(ref cobranetobject);
            }
            return cobranetobject as CCobraNet;
        }
        /// <summary>
        /// Builds a one-element node array from the current device's ObjectID and stores it as the
        /// device's LocationID. It then hands the same array to obj through that type's
        /// SetLocationNodes.
        /// </summary>
        protected void SetLocationID(ref object obj)
        {
            CIDNode newnode = new CIDNode();
            newnode.ObjectID = _Device.ObjectID;
            newnode.Type = 1;
            CIDNode[] nodes = { newnode };
            // These fields are filled before GetPayloadData so the payload it reports, and
            // therefore TotalSize, reflects the new single-node list.
            _Device.LocationID.VersionNumber = 1;
            _Device.LocationID.Count = 1;
            _Device.LocationID.IDNode = nodes;
            C1Packet.SPayload payload;
            _Device.LocationID.GetPayloadData(out payload);
            _Device.LocationID.TotalSize = payload.Header.PayloadLength;
            // Dispatches on runtime type; an object of any unlisted type gets no location nodes,
            // although the device's LocationID has still been rewritten above.
            if (obj is CInput)
            {
                ((CInput)obj).SetLocationNodes(nodes, true);
            }
            else if (obj is COutput)
            {
                ((COutput)obj).SetLocationNodes(nodes, true);
            }
            else if (obj is CVoipTransmit)
            {
                ((CVoipTransmit)obj).SetLocationNodes(nodes, true);
            }
            else if (obj is CVoipReceive)
            {
                ((CVoipReceive)obj).SetLocationNodes(nodes, true);
            }
            else if (obj is CVoipCommon)
            {
                ((CVoipCommon)obj).SetLocationNodes(nodes, true);
            }
            else if (obj is CVoipProxy)
            {
                ((CVoipProxy)obj).SetLocationNodes(nodes, true);
            }
            else if (obj is CVoipDialPlan)
            {
                ((CVoipDialPlan)obj).SetLocationNodes(nodes, true);
            }
            else if (obj is CSignalGenerator)
            {
                ((CSignalGenerator)obj).SetLocationNodes(nodes, true);
            }
            else if (obj is CBeamFormingMicrophone)
            {
                ((CBeamFormingMicrophone)obj).SetLocationNodes(nodes, true);
            }
            else if (obj is CTimedEvent)
            {
                ((CTimedEvent)obj).SetLocationNodes(nodes, true);
            }
            else if (obj is CDevice)
            {
                ((CDevice)obj).SetLocationNodes(nodes, true);
            }
            else if (obj is CAVB)
            {
                ((CAVB)obj).SetLocationNodes(nodes, true);
            }
            else if (obj is CCobraNet)
            {
                ((CCobraNet)obj).SetLocationNodes(nodes, true);
            }
        }
    }
}
