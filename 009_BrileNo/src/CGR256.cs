/*
 * Models a GR256 unit with fixed counts of 6 microphones, 6 output lines and 256 Dante channels,
 * plus its CDevice and CBoxDev. Each factory and each read of Device or BoxDev first calls
 * SetLocationID. That call rebuilds the held device's location ID as one node of type 6 with the
 * device's ObjectID. Out-of-range indexes return null.
 */
namespace BrileNo
{
    using System;

    public class CGR256 : IGR256
    {
        private CDevice _Device;
        private CBoxDev _BoxDev;

        public CGR256()
        {
            this._Device = new CDevice();
            this._BoxDev = new CBoxDev();
        }

        ~CGR256()
        {
        }

        public uint MicrophoneCount {
            get {
                return 6;
            }
        }

        public CMicrophone GetMicrophone(ushort index)
        {
            // Each valid call returns a new object with ID equal to the index; indexes 0–5 are
            // valid, anything else returns null.
            object obj = null;
            if (index < 6)
            {
                obj = new CMicrophone();
                ((CMicrophone) obj).ID = index;
                this.SetLocationID(ref obj);
            }
            return (obj as CMicrophone);
        }

        public uint OutputLineCount {
            get {
                return 6;
            }
        }

        public COutputLine GetOutputLine(ushort index)
        {
            object obj = null;
            if (index < 6)
            {
                obj = new COutputLine();
                ((COutputLine) obj).ID = index;
                this.SetLocationID(ref obj);
            }
            return (obj as COutputLine);
        }

        public uint DanteCount {
            get {
                return 0x100;
            }
        }

        public CDante GetDante(ushort index)
        {
            object obj = null;
            // Valid Dante indexes are 0–255 (0x100 = 256).
            if (index < 0x100)
            {
                obj = new CDante();
                ((CDante) obj).ID = index;
                this.SetLocationID(ref obj);
            }
            return (obj as CDante);
        }

        public CDevice Device {
            get {
                // Every read rebuilds the location ID. After Device is set to null, the next read
                // throws because SetLocationID dereferences _Device.
                object obj = this._Device;
                this.SetLocationID(ref obj);
                return (obj as CDevice);
            }
            set {
                this._Device = value;
            }
        }

        public CBoxDev BoxDev {
            get {
                object obj = this._BoxDev;
                this.SetLocationID(ref obj);
                return (obj as CBoxDev);
            }
            set {
                this._BoxDev = value;
            }
        }



        /// <summary>
        /// Writes a single-node location (version 1, count 1) into _Device.LocationID, then sets
        /// TotalSize from that location's serialized length. Only a CDevice argument also receives
        /// the nodes; for other objects only the held device is updated.
        /// </summary>
        protected void SetLocationID(ref object obj)
        {
            CIDNode idNode = new CIDNode();
            idNode.ObjectID = this._Device.ObjectID;
            idNode.Type = 6;
            CIDNode[] idNodes = new CIDNode[] { idNode };
            this._Device.LocationID.VersionNumber = 1;
            this._Device.LocationID.Count = 1;
            this._Device.LocationID.IDNode = idNodes;
            C1Packet.SPayload payload;
            this._Device.LocationID.GetPayloadData(out payload);
            this._Device.LocationID.TotalSize = payload.Header.PayloadLength;
            if (obj is CDevice)
            {
                ((CDevice) obj).SetLocationNodes(idNodes, true);
            }
        }
    }
}
