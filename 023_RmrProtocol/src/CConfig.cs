/*
 * Models a configuration node that carries a validated name and ID, fourteen arrays of child
 * objects and a location path, and converts that tree to and from a flat byte payload.
 * GetPayloadData writes the name, the ID, then each array as a 4-byte count followed by the
 * children's own payloads, with the location payload placed after the basic-microphone section.
 * SetPayloadData reads the same sequence in the same order, so the two must change together.
 * SetLocationNodes builds the path that GetLocalObject, SetLocalObject, GetValue and SetValue
 * later match by prefix to route a request here or into a child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RmrProtocol
{
    /// <summary>
    /// Each array field is paired with a count field that holds its length. That count is the
    /// prefix the serializer writes for the section, so anything that replaces an array must also
    /// update its count. The public array setters and SetPayloadData both do this.
    /// </summary>
    public class CConfig : IConfig, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the two scalar values behind the Name and ID properties. The sequential layout,
        /// packing and character-set attribute affect only interop marshaling; in managed code the
        /// struct is just the backing store. It is a value type, so _Config is modified in place
        /// through its field.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        struct SConfig
        {
            public string Name;
            public UInt32 ID;
        }

        #region Plus plus generator code

        /// <summary>
        /// Metadata for the Name property. Min and Max bound the string length that IsValidName
        /// accepts, so a name of 0 to 256 characters passes.
        /// </summary>
        public static UInt32 Name_Max { get { return 256; } }
        public static UInt32 Name_Min { get { return 0; } }
        public static UInt32 Name_Default { get { return 1; } }
        public static UInt32 Name_Increment { get { return 1; } }
        public static byte Name_Precision { get { return 1; } }
        public static bool Name_ReadOnly { get { return false; } }
        public static UInt32 Name_ArrayCount { get { return 0; } }
        public static string Name_Description { get { return "Name is the user defined name that will be given to an object."; } }
        /// <summary>
        /// Must match the case label that GetValue and SetValue use to select Name.
        /// </summary>
        public static UInt32 Name_PropertyID { get { return 0; } }

        /// <summary>
        /// Writes that fail IsValidName (null, or longer than Name_Max characters) are dropped
        /// without an exception, and PropertyChanged is not raised. Only accepted values reach the
        /// backing struct and notify listeners.
        /// </summary>
        public string Name
        {
            get { return _Config.Name; }
            set
            {
                if (IsValidName(value))
                {
                    _Config.Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Metadata for the ID property. IsValidID checks a value against these bounds and against
        /// the increment step.
        /// </summary>
        public static UInt32 ID_Max { get { return 4294967040; } }
        public static UInt32 ID_Min { get { return 0; } }
        public static UInt32 ID_Default { get { return 0; } }
        public static UInt32 ID_Increment { get { return 1; } }
        public static byte ID_Precision { get { return 1; } }
        public static bool ID_ReadOnly { get { return false; } }
        public static UInt32 ID_ArrayCount { get { return 0; } }
        public static string ID_Description { get { return "ID is a value that will uniquely identify an object."; } }
        /// <summary>
        /// Must match the case label that GetValue and SetValue use to select ID.
        /// </summary>
        public static UInt32 ID_PropertyID { get { return 154; } }

        /// <summary>
        /// As with Name, an out-of-range ID is dropped and listeners are not notified. Only an
        /// accepted value is stored and announced.
        /// </summary>
        public UInt32 ID { get { return _Config.ID; } set { if (IsValidID(value)) { _Config.ID = value; OnPropertyChanged("ID"); } } }

        /// <summary>
        /// The count kept alongside the array is what GetPayloadData writes as this section's
        /// prefix. It must always equal _Inputs.Length.
        /// </summary>
        private CInput[] _Inputs;
        private UInt32 _InputsCount;
        /// <summary>
        /// The setter stores the caller's array reference, not a copy, and takes the count from its
        /// length. Assigning null therefore throws a NullReferenceException when Length is read,
        /// and the old array stays in place.
        /// </summary>
        public CInput[] Inputs { get { return _Inputs; } set { _Inputs = value; _InputsCount = (uint)value.Length; } }

        private CMicrophone[] _Microphones;
        private UInt32 _MicrophonesCount;
        public CMicrophone[] Microphones { get { return _Microphones; } set { _Microphones = value; _MicrophonesCount = (uint)value.Length; } }

        private COutput[] _Outputs;
        private UInt32 _OutputsCount;
        public COutput[] Outputs { get { return _Outputs; } set { _Outputs = value; _OutputsCount = (uint)value.Length; } }

        private CTelcoReceive[] _TelcoReceives;
        private UInt32 _TelcoReceivesCount;
        public CTelcoReceive[] TelcoReceives { get { return _TelcoReceives; } set { _TelcoReceives = value; _TelcoReceivesCount = (uint)value.Length; } }

        private CTelcoTransmit[] _TelcoTransmits;
        private UInt32 _TelcoTransmitsCount;
        public CTelcoTransmit[] TelcoTransmits { get { return _TelcoTransmits; } set { _TelcoTransmits = value; _TelcoTransmitsCount = (uint)value.Length; } }

        private CSubmix[] _Submixes;
        private UInt32 _SubmixesCount;
        public CSubmix[] Submixes { get { return _Submixes; } set { _Submixes = value; _SubmixesCount = (uint)value.Length; } }

        private CFader[] _Faders;
        private UInt32 _FadersCount;
        public CFader[] Faders { get { return _Faders; } set { _Faders = value; _FadersCount = (uint)value.Length; } }

        private CGatingGroupProps[] _GatingGroupPropsObjs;
        private UInt32 _GatingGroupPropsObjsCount;
        public CGatingGroupProps[] GatingGroupPropsObjs { get { return _GatingGroupPropsObjs; } set { _GatingGroupPropsObjs = value; _GatingGroupPropsObjsCount = (uint)value.Length; } }

        private CCrosspoint[] _Crosspoints;
        private UInt32 _CrosspointsCount;
        public CCrosspoint[] Crosspoints { get { return _Crosspoints; } set { _Crosspoints = value; _CrosspointsCount = (uint)value.Length; } }

        private CBasicMicrophone[] _BasicMicrophones;
        private UInt32 _BasicMicrophonesCount;
        public CBasicMicrophone[] BasicMicrophones { get { return _BasicMicrophones; } set { _BasicMicrophones = value; _BasicMicrophonesCount = (uint)value.Length; } }

        /// <summary>
        /// Created eagerly so that SetDefaultValues, SetLocationNodes and serialization can
        /// dereference it without a null check. The setter accepts any reference, including one
        /// shared with another config.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        public CLocationID LocationID { get { return _LocationID; } set { _LocationID = value; } }

        private CAECRef[] _AECRefs;
        private UInt32 _AECRefsCount;
        public CAECRef[] AECRefs { get { return _AECRefs; } set { _AECRefs = value; _AECRefsCount = (uint)value.Length; } }

        private CEventAction[] _EventActions;
        private UInt32 _EventActionsCount;
        public CEventAction[] EventActions { get { return _EventActions; } set { _EventActions = value; _EventActionsCount = (uint)value.Length; } }

        private COutputGR[] _OutputGRs;
        private UInt32 _OutputGRsCount;
        public COutputGR[] OutputGRs { get { return _OutputGRs; } set { _OutputGRs = value; _OutputGRsCount = (uint)value.Length; } }

        private CConvergeMatrixEvent[] _ConvergeMatrixEvents;
        private UInt32 _ConvergeMatrixEventsCount;
        public CConvergeMatrixEvent[] ConvergeMatrixEvents { get { return _ConvergeMatrixEvents; } set { _ConvergeMatrixEvents = value; _ConvergeMatrixEventsCount = (uint)value.Length; } }

        #endregion // Plus plus generator code

        /// <summary>
        /// The width in bytes of each fixed 4-byte field in the payload, namely the ID and every
        /// section count. Both the size calculation and the offset advances use it.
        /// </summary>
        private const UInt32 UInt32FieldLength = sizeof(UInt32);

        /// <summary>
        /// Backing store for Name and ID. Because SConfig is a struct, the field assignments in the
        /// properties change this instance's copy directly.
        /// </summary>
        SConfig _Config = new SConfig();

        /// <summary>
        /// Gives every array a zero-length instance and its count a matching zero before
        /// SetDefaultValues runs. This means the property setters and loops there never see a null
        /// array.
        /// </summary>
        public CConfig()
            : base()
        {
            // The struct's string field starts as null, so it is set to empty here to keep the
            // Name getter from returning null during the rest of construction.
            _Config.Name = String.Empty;

            // This count-then-allocate pattern repeats for every collection and keeps each count
            // equal to its array length from the start.
            _InputsCount = 0;
            _Inputs = new CInput[_InputsCount];

            _MicrophonesCount = 0;
            _Microphones = new CMicrophone[_MicrophonesCount];

            _OutputsCount = 0;
            _Outputs = new COutput[_OutputsCount];

            _TelcoReceivesCount = 0;
            _TelcoReceives = new CTelcoReceive[_TelcoReceivesCount];

            _TelcoTransmitsCount = 0;
            _TelcoTransmits = new CTelcoTransmit[_TelcoTransmitsCount];

            _SubmixesCount = 0;
            _Submixes = new CSubmix[_SubmixesCount];

            _FadersCount = 0;
            _Faders = new CFader[_FadersCount];

            _GatingGroupPropsObjsCount = 0;
            _GatingGroupPropsObjs = new CGatingGroupProps[_GatingGroupPropsObjsCount];

            _CrosspointsCount = 0;
            _Crosspoints = new CCrosspoint[_CrosspointsCount];

            _BasicMicrophonesCount = 0;
            _BasicMicrophones = new CBasicMicrophone[_BasicMicrophonesCount];

            _AECRefsCount = 0;
            _AECRefs = new CAECRef[_AECRefsCount];

            _EventActionsCount = 0;
            _EventActions = new CEventAction[_EventActionsCount];

            _OutputGRsCount = 0;
            _OutputGRs = new COutputGR[_OutputGRsCount];

            _ConvergeMatrixEventsCount = 0;
            _ConvergeMatrixEvents = new CConvergeMatrixEvent[_ConvergeMatrixEventsCount];

            // Runs last so that the defaults go through the validated property setters. Any
            // PropertyChanged events raised here reach no one, since nothing can have subscribed
            // yet.
            SetDefaultValues();
        }

        /// <summary>
        /// Builds a default instance first and then copies the source in through SetValues. The new
        /// config therefore shares the source's arrays and LocationID object instead of owning
        /// copies.
        /// </summary>
        public CConfig(CConfig config)
            : this()
        {
            SetValues(config);
        }

        ~CConfig() { }

        /// <summary>
        /// Resets the name to empty, the ID to 0, and every collection to a fresh array of its
        /// default count. Each default count is zero, so every array ends up empty and no child
        /// objects are created. It is virtual so a subclass can supply different defaults.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Goes through the property, so the value is validated and PropertyChanged fires. An
            // empty string has length 0, which passes Name_Min.
            Name = "";
            ID = 0;

            // Setting the count field first is not what sizes the array in the end: the Inputs
            // setter on the next line recomputes the count from the new array's length. Both steps
            // yield zero here.
            _InputsCount = 0;
            Inputs = new CInput[_InputsCount];
            // If a default count were nonzero, this loop would fill the array with new children
            // numbered by index. For example, a count of 3 would create inputs with IDs 0, 1 and
            // 2.
            for (int i = 0; i < _Inputs.Length; i++)
            {
                Inputs[i] = new CInput();
                Inputs[i].ID = (uint)i;
            }

            _MicrophonesCount = 0;
            Microphones = new CMicrophone[_MicrophonesCount];
            for (int i = 0; i < _Microphones.Length; i++)
            {
                Microphones[i] = new CMicrophone();
                Microphones[i].ID = (uint)i;
            }

            _OutputsCount = 0;
            Outputs = new COutput[_OutputsCount];
            for (int i = 0; i < _Outputs.Length; i++)
            {
                Outputs[i] = new COutput();
                Outputs[i].ID = (uint)i;
            }

            _TelcoReceivesCount = 0;
            TelcoReceives = new CTelcoReceive[_TelcoReceivesCount];
            for (int i = 0; i < _TelcoReceives.Length; i++)
            {
                TelcoReceives[i] = new CTelcoReceive();
                TelcoReceives[i].ID = (uint)i;
            }

            _TelcoTransmitsCount = 0;
            TelcoTransmits = new CTelcoTransmit[_TelcoTransmitsCount];
            for (int i = 0; i < _TelcoTransmits.Length; i++)
            {
                TelcoTransmits[i] = new CTelcoTransmit();
                TelcoTransmits[i].ID = (uint)i;
            }

            _SubmixesCount = 0;
            Submixes = new CSubmix[_SubmixesCount];
            for (int i = 0; i < _Submixes.Length; i++)
            {
                Submixes[i] = new CSubmix();
                Submixes[i].ID = (uint)i;
            }

            _FadersCount = 0;
            Faders = new CFader[_FadersCount];
            for (int i = 0; i < _Faders.Length; i++)
            {
                Faders[i] = new CFader();
                Faders[i].ID = (uint)i;
            }

            _GatingGroupPropsObjsCount = 0;
            GatingGroupPropsObjs = new CGatingGroupProps[_GatingGroupPropsObjsCount];
            // Same numbering pattern, but the index is written to the gating group's own
            // identifier property instead of an ID.
            for (int i = 0; i < _GatingGroupPropsObjs.Length; i++)
            {
                GatingGroupPropsObjs[i] = new CGatingGroupProps();
                GatingGroupPropsObjs[i].GatingGroupID = (uint)i;
            }

            _CrosspointsCount = 0;
            Crosspoints = new CCrosspoint[_CrosspointsCount];
            // Here the index is used as the crosspoint's input-channel identifier.
            for (int i = 0; i < _Crosspoints.Length; i++)
            {
                Crosspoints[i] = new CCrosspoint();
                Crosspoints[i].InputChannelID = (uint)i;
            }

            _BasicMicrophonesCount = 0;
            BasicMicrophones = new CBasicMicrophone[_BasicMicrophonesCount];
            for (int i = 0; i < _BasicMicrophones.Length; i++)
            {
                BasicMicrophones[i] = new CBasicMicrophone();
                BasicMicrophones[i].ID = (uint)i;
            }

            // The location object is reset in place rather than replaced, so any other config
            // sharing this CLocationID instance sees the reset too.
            LocationID.SetDefaultValues();

            _AECRefsCount = 0;
            AECRefs = new CAECRef[_AECRefsCount];
            // Here the index is used as the AEC reference's logical-component identifier.
            for (int i = 0; i < _AECRefs.Length; i++)
            {
                AECRefs[i] = new CAECRef();
                AECRefs[i].LogicalComponentID = (uint)i;
            }

            _EventActionsCount = 0;
            EventActions = new CEventAction[_EventActionsCount];
            for (int i = 0; i < _EventActions.Length; i++)
            {
                EventActions[i] = new CEventAction();
                EventActions[i].EventID = (uint)i;
            }

            _OutputGRsCount = 0;
            OutputGRs = new COutputGR[_OutputGRsCount];
            for (int i = 0; i < _OutputGRs.Length; i++)
            {
                OutputGRs[i] = new COutputGR();
                OutputGRs[i].ID = (uint)i;
            }

            _ConvergeMatrixEventsCount = 0;
            ConvergeMatrixEvents = new CConvergeMatrixEvent[_ConvergeMatrixEventsCount];
            // The index is narrowed to ushort for the event identifier of this type. An index
            // above 65535 would wrap, but the default count is zero.
            for (int i = 0; i < _ConvergeMatrixEvents.Length; i++)
            {
                ConvergeMatrixEvents[i] = new CConvergeMatrixEvent();
                ConvergeMatrixEvents[i].EventID = (ushort)i;
            }

        }

        /// <summary>
        /// Copies another config's state into this one. It throws a NullReferenceException if
        /// config is null, or if any of its arrays is null.
        /// </summary>
        public void SetValues(CConfig config)
        {
            // Name and ID pass through the validated setters. If the source holds a value this
            // instance would reject, the old value is kept and no error is reported.
            this.Name = config.Name;
            this.ID = config.ID;
            // Each array assignment shares the source's array reference, and the setter refreshes
            // the count from that array's length. Later element changes on either config are
            // visible to both.
            this.Inputs = config.Inputs;
            this.Microphones = config.Microphones;
            this.Outputs = config.Outputs;
            this.TelcoReceives = config.TelcoReceives;
            this.TelcoTransmits = config.TelcoTransmits;
            this.Submixes = config.Submixes;
            this.Faders = config.Faders;
            this.GatingGroupPropsObjs = config.GatingGroupPropsObjs;
            this.Crosspoints = config.Crosspoints;
            this.BasicMicrophones = config.BasicMicrophones;
            // The location object is shared by reference as well, so a later SetLocationNodes on
            // either config rewrites the path seen by both.
            this.LocationID = config.LocationID;
            this.AECRefs = config.AECRefs;
            this.EventActions = config.EventActions;
            this.OutputGRs = config.OutputGRs;
            this.ConvergeMatrixEvents = config.ConvergeMatrixEvents;
        }

        /// <summary>
        /// Two configs are equal when they have the same name and ID, arrays of equal length with
        /// pairwise-equal elements, and equal location objects. The &amp;&amp; chain stops at the
        /// first difference, and a non-CConfig argument yields false before any cast runs.
        /// </summary>
        public override bool Equals(object other)
        {
            // Comparing the backing fields skips the property getters. The array helpers receive
            // the other instance's private arrays directly.
            return  other is CConfig &&
                    this._Config.Name == ((CConfig)other)._Config.Name &&
                    this._Config.ID == ((CConfig)other)._Config.ID &&
                    this.InputsEquals(((CConfig)other)._Inputs) &&
                    this.MicrophonesEquals(((CConfig)other)._Microphones) &&
                    this.OutputsEquals(((CConfig)other)._Outputs) &&
                    this.TelcoReceivesEquals(((CConfig)other)._TelcoReceives) &&
                    this.TelcoTransmitsEquals(((CConfig)other)._TelcoTransmits) &&
                    this.SubmixesEquals(((CConfig)other)._Submixes) &&
                    this.FadersEquals(((CConfig)other)._Faders) &&
                    this.GatingGroupPropsObjsEquals(((CConfig)other)._GatingGroupPropsObjs) &&
                    this.CrosspointsEquals(((CConfig)other)._Crosspoints) &&
                    this.BasicMicrophonesEquals(((CConfig)other)._BasicMicrophones) &&
                    this._LocationID.Equals(((CConfig)other)._LocationID) &&
                    this.AECRefsEquals(((CConfig)other)._AECRefs) &&
                    this.EventActionsEquals(((CConfig)other)._EventActions) &&
                    this.OutputGRsEquals(((CConfig)other)._OutputGRs) &&
                    this.ConvergeMatrixEventsEquals(((CConfig)other)._ConvergeMatrixEvents);
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Joins the name check and the ID check with ||, so a true result requires only one of the
        /// two to pass.
        /// </summary>
        public virtual bool IsValid()
        {
            return IsValidName(_Config.Name) ||
            IsValidID(_Config.ID);
        }

        /// <summary>
        /// Serializes this config into payload.Payload. It returns false if any step throws; in
        /// that case payload keeps whatever InitPayload and any partial writes left in it. The
        /// children are serialized first so that the total size is known before the single output
        /// buffer is allocated.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool result = true;
            // Sets up the output payload with the Config payload type before any data is produced.
            // The payload is therefore initialized even if a later step throws.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Config, 1);
            try
            {
                // The name is serialized as its own nested payload. Its header length sizes that
                // region of the buffer and tells the writer how far to move the offset.
                C1Packet.SPayload Name = C1Packet.CreateStringPayload(_Config.Name, 0);

                // Accumulates the byte length of every child payload across all the arrays. The
                // location payload is not included here; it is added separately in TotalSize.
                UInt32 ConfigPayloadLength = 0;
                // Each child fills its own slot through an out parameter, and its header length is
                // added to the total. A null element throws a NullReferenceException, which the
                // catch below turns into a false result.
                C1Packet.SPayload[] InputsPayload = new C1Packet.SPayload[_Inputs.Length];
                for (int i = 0; i < _Inputs.Length; i++)
                {
                    _Inputs[i].GetPayloadData(out InputsPayload[i]);
                    ConfigPayloadLength += InputsPayload[i].Header.PayloadLength;
                }

                C1Packet.SPayload[] MicrophonesPayload = new C1Packet.SPayload[_Microphones.Length];
                for (int i = 0; i < _Microphones.Length; i++)
                {
                    _Microphones[i].GetPayloadData(out MicrophonesPayload[i]);
                    ConfigPayloadLength += MicrophonesPayload[i].Header.PayloadLength;
                }

                C1Packet.SPayload[] OutputsPayload = new C1Packet.SPayload[_Outputs.Length];
                for (int i = 0; i < _Outputs.Length; i++)
                {
                    _Outputs[i].GetPayloadData(out OutputsPayload[i]);
                    ConfigPayloadLength += OutputsPayload[i].Header.PayloadLength;
                }

                C1Packet.SPayload[] TelcoReceivesPayload = new C1Packet.SPayload[_TelcoReceives.Length];
                for (int i = 0; i < _TelcoReceives.Length; i++)
                {
                    _TelcoReceives[i].GetPayloadData(out TelcoReceivesPayload[i]);
                    ConfigPayloadLength += TelcoReceivesPayload[i].Header.PayloadLength;
                }

                C1Packet.SPayload[] TelcoTransmitsPayload = new C1Packet.SPayload[_TelcoTransmits.Length];
                for (int i = 0; i < _TelcoTransmits.Length; i++)
                {
                    _TelcoTransmits[i].GetPayloadData(out TelcoTransmitsPayload[i]);
                    ConfigPayloadLength += TelcoTransmitsPayload[i].Header.PayloadLength;
                }

                C1Packet.SPayload[] SubmixesPayload = new C1Packet.SPayload[_Submixes.Length];
                for (int i = 0; i < _Submixes.Length; i++)
                {
                    _Submixes[i].GetPayloadData(out SubmixesPayload[i]);
                    ConfigPayloadLength += SubmixesPayload[i].Header.PayloadLength;
                }

                C1Packet.SPayload[] FadersPayload = new C1Packet.SPayload[_Faders.Length];
                for (int i = 0; i < _Faders.Length; i++)
                {
                    _Faders[i].GetPayloadData(out FadersPayload[i]);
                    ConfigPayloadLength += FadersPayload[i].Header.PayloadLength;
                }

                C1Packet.SPayload[] GatingGroupPropssPayload = new C1Packet.SPayload[_GatingGroupPropsObjs.Length];
                for (int i = 0; i < _GatingGroupPropsObjs.Length; i++)
                {
                    _GatingGroupPropsObjs[i].GetPayloadData(out GatingGroupPropssPayload[i]);
                    ConfigPayloadLength += GatingGroupPropssPayload[i].Header.PayloadLength;
                }

                C1Packet.SPayload[] CrosspointsPayload = new C1Packet.SPayload[_Crosspoints.Length];
                for (int i = 0; i < _Crosspoints.Length; i++)
                {
                    _Crosspoints[i].GetPayloadData(out CrosspointsPayload[i]);
                    ConfigPayloadLength += CrosspointsPayload[i].Header.PayloadLength;
                }

                C1Packet.SPayload[] BasicMicrophonesPayload = new C1Packet.SPayload[_BasicMicrophones.Length];
                for (int i = 0; i < _BasicMicrophones.Length; i++)
                {
                    _BasicMicrophones[i].GetPayloadData(out BasicMicrophonesPayload[i]);
                    ConfigPayloadLength += BasicMicrophonesPayload[i].Header.PayloadLength;
                }

                // The location path is a single nested payload, not an array, so it has no count
                // prefix.
                C1Packet.SPayload LocationIDPayload;
                _LocationID.GetPayloadData(out LocationIDPayload);

                C1Packet.SPayload[] AECRefsPayload = new C1Packet.SPayload[_AECRefs.Length];
                for (int i = 0; i < _AECRefs.Length; i++)
                {
                    _AECRefs[i].GetPayloadData(out AECRefsPayload[i]);
                    ConfigPayloadLength += AECRefsPayload[i].Header.PayloadLength;
                }

                C1Packet.SPayload[] EventActionsPayload = new C1Packet.SPayload[_EventActions.Length];
                for (int i = 0; i < _EventActions.Length; i++)
                {
                    _EventActions[i].GetPayloadData(out EventActionsPayload[i]);
                    ConfigPayloadLength += EventActionsPayload[i].Header.PayloadLength;
                }

                C1Packet.SPayload[] OutputGRsPayload = new C1Packet.SPayload[_OutputGRs.Length];
                for (int i = 0; i < _OutputGRs.Length; i++)
                {
                    _OutputGRs[i].GetPayloadData(out OutputGRsPayload[i]);
                    ConfigPayloadLength += OutputGRsPayload[i].Header.PayloadLength;
                }

                C1Packet.SPayload[] ConvergeMatrixEventsPayload = new C1Packet.SPayload[_ConvergeMatrixEvents.Length];
                for (int i = 0; i < _ConvergeMatrixEvents.Length; i++)
                {
                    _ConvergeMatrixEvents[i].GetPayloadData(out ConvergeMatrixEventsPayload[i]);
                    ConfigPayloadLength += ConvergeMatrixEventsPayload[i].Header.PayloadLength;
                }
                // Write cursor into payload.Payload. Every write below advances it by exactly the
                // amount that TotalSize reserved for that field.
                UInt32 offset = 0;
                // The sizes are the name payload, one 4-byte field for the ID, ten count prefixes,
                // the location payload, four more count prefixes, and all child payloads: fifteen
                // 4-byte fields in total. For example, a config with every array empty needs name
                // length + 60 + location length bytes.
                UInt32 TotalSize = (Name.Header.PayloadLength +
                    UInt32FieldLength +
                    UInt32FieldLength +
                    UInt32FieldLength +
                    UInt32FieldLength +
                    UInt32FieldLength +
                    UInt32FieldLength +
                    UInt32FieldLength +
                    UInt32FieldLength +
                    UInt32FieldLength +
                    UInt32FieldLength +
                    UInt32FieldLength +
                    LocationIDPayload.Header.PayloadLength +
                    UInt32FieldLength +
                    UInt32FieldLength +
                    UInt32FieldLength +
                    UInt32FieldLength +
                    ConfigPayloadLength);

                // The buffer is sized exactly. If any later write ran past the reserved layout,
                // CopyTo would throw and the method would return false.
                payload.Payload = new byte[TotalSize];

                // The offset arithmetic assumes that each serialized nested payload occupies
                // exactly its Header.PayloadLength bytes.
                C1Packet.PayloadToByteArray(Name).CopyTo(payload.Payload, offset);
                offset += Name.Header.PayloadLength;

                // BitConverter writes in the host's byte order. SetPayloadData reads the value
                // back with BitConverter in the same way.
                BitConverter.GetBytes(_Config.ID).CopyTo(payload.Payload, offset);
                offset += UInt32FieldLength;

                // Each section is a count followed by that many child payloads. The count written
                // comes from the count field, while the loop walks the serialized array, so the
                // two agree only while the count equals the array's length.
                BitConverter.GetBytes(_InputsCount).CopyTo(payload.Payload, offset);
                offset += UInt32FieldLength;
                for (int i = 0; i < InputsPayload.Length; i++)
                {
                    C1Packet.PayloadToByteArray(InputsPayload[i]).CopyTo(payload.Payload, offset);
                    offset += InputsPayload[i].Header.PayloadLength;
                }

                BitConverter.GetBytes(_MicrophonesCount).CopyTo(payload.Payload, offset);
                offset += UInt32FieldLength;
                for (int i = 0; i < MicrophonesPayload.Length; i++)
                {
                    C1Packet.PayloadToByteArray(MicrophonesPayload[i]).CopyTo(payload.Payload, offset);
                    offset += MicrophonesPayload[i].Header.PayloadLength;
                }

                BitConverter.GetBytes(_OutputsCount).CopyTo(payload.Payload, offset);
                offset += UInt32FieldLength;
                for (int i = 0; i < OutputsPayload.Length; i++)
                {
                    C1Packet.PayloadToByteArray(OutputsPayload[i]).CopyTo(payload.Payload, offset);
                    offset += OutputsPayload[i].Header.PayloadLength;
                }

                BitConverter.GetBytes(_TelcoReceivesCount).CopyTo(payload.Payload, offset);
                offset += UInt32FieldLength;
                for (int i = 0; i < TelcoReceivesPayload.Length; i++)
                {
                    C1Packet.PayloadToByteArray(TelcoReceivesPayload[i]).CopyTo(payload.Payload, offset);
                    offset += TelcoReceivesPayload[i].Header.PayloadLength;
                }

                BitConverter.GetBytes(_TelcoTransmitsCount).CopyTo(payload.Payload, offset);
                offset += UInt32FieldLength;
                for (int i = 0; i < TelcoTransmitsPayload.Length; i++)
                {
                    C1Packet.PayloadToByteArray(TelcoTransmitsPayload[i]).CopyTo(payload.Payload, offset);
                    offset += TelcoTransmitsPayload[i].Header.PayloadLength;
                }

                BitConverter.GetBytes(_SubmixesCount).CopyTo(payload.Payload, offset);
                offset += UInt32FieldLength;
                for (int i = 0; i < SubmixesPayload.Length; i++)
                {
                    C1Packet.PayloadToByteArray(SubmixesPayload[i]).CopyTo(payload.Payload, offset);
                    offset += SubmixesPayload[i].Header.PayloadLength;
                }

                BitConverter.GetBytes(_FadersCount).CopyTo(payload.Payload, offset);
                offset += UInt32FieldLength;
                for (int i = 0; i < FadersPayload.Length; i++)
                {
                    C1Packet.PayloadToByteArray(FadersPayload[i]).CopyTo(payload.Payload, offset);
                    offset += FadersPayload[i].Header.PayloadLength;
                }

                BitConverter.GetBytes(_GatingGroupPropsObjsCount).CopyTo(payload.Payload, offset);
                offset += UInt32FieldLength;
                for (int i = 0; i < GatingGroupPropssPayload.Length; i++)
                {
                    C1Packet.PayloadToByteArray(GatingGroupPropssPayload[i]).CopyTo(payload.Payload, offset);
                    offset += GatingGroupPropssPayload[i].Header.PayloadLength;
                }

                BitConverter.GetBytes(_CrosspointsCount).CopyTo(payload.Payload, offset);
                offset += UInt32FieldLength;
                for (int i = 0; i < CrosspointsPayload.Length; i++)
                {
                    C1Packet.PayloadToByteArray(CrosspointsPayload[i]).CopyTo(payload.Payload, offset);
                    offset += CrosspointsPayload[i].Header.PayloadLength;
                }

                BitConverter.GetBytes(_BasicMicrophonesCount).CopyTo(payload.Payload, offset);
                offset += UInt32FieldLength;
                for (int i = 0; i < BasicMicrophonesPayload.Length; i++)
                {
                    C1Packet.PayloadToByteArray(BasicMicrophonesPayload[i]).CopyTo(payload.Payload, offset);
                    offset += BasicMicrophonesPayload[i].Header.PayloadLength;
                }

                // The location payload sits between the basic-microphone section and the
                // AEC-reference section, with no count. SetPayloadData reads it at the same
                // position.
                C1Packet.PayloadToByteArray(LocationIDPayload).CopyTo(payload.Payload, offset);
                offset += LocationIDPayload.Header.PayloadLength;

                BitConverter.GetBytes(_AECRefsCount).CopyTo(payload.Payload, offset);
                offset += UInt32FieldLength;
                for (int i = 0; i < AECRefsPayload.Length; i++)
                {
                    C1Packet.PayloadToByteArray(AECRefsPayload[i]).CopyTo(payload.Payload, offset);
                    offset += AECRefsPayload[i].Header.PayloadLength;
                }

                BitConverter.GetBytes(_EventActionsCount).CopyTo(payload.Payload, offset);
                offset += UInt32FieldLength;
                for (int i = 0; i < EventActionsPayload.Length; i++)
                {
                    C1Packet.PayloadToByteArray(EventActionsPayload[i]).CopyTo(payload.Payload, offset);
                    offset += EventActionsPayload[i].Header.PayloadLength;
                }

                BitConverter.GetBytes(_OutputGRsCount).CopyTo(payload.Payload, offset);
                offset += UInt32FieldLength;
                for (int i = 0; i < OutputGRsPayload.Length; i++)
                {
                    C1Packet.PayloadToByteArray(OutputGRsPayload[i]).CopyTo(payload.Payload, offset);
                    offset += OutputGRsPayload[i].Header.PayloadLength;
                }

                BitConverter.GetBytes(_ConvergeMatrixEventsCount).CopyTo(payload.Payload, offset);
                offset += UInt32FieldLength;
                for (int i = 0; i < ConvergeMatrixEventsPayload.Length; i++)
                {
                    C1Packet.PayloadToByteArray(ConvergeMatrixEventsPayload[i]).CopyTo(payload.Payload, offset);
                    offset += ConvergeMatrixEventsPayload[i].Header.PayloadLength;
                }
                // Called only after every byte of the buffer has been written.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception during sizing or copying is absorbed, and the caller sees only
                // false.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Rebuilds this config from a Config-type payload by walking it in the same order
        /// GetPayloadData writes it. When isCopy is true, the name, ID and location are skipped,
        /// but every child array is still rebuilt and isCopy is passed to each child. Any
        /// exception, including a count that is too large, leaves result false, and the fields
        /// already replaced stay replaced.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool result = true;

            // A payload of any other type is rejected without touching this instance.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Config)
            {
                try
                {
                    UInt32 offset = 0;
                    // Reads the nested name payload and moves offset past it, so the ID read that
                    // follows starts at the right byte even when isCopy is true.
                    C1Packet.SPayload Name = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    // The name bytes are decoded as UTF-8 and assigned through the setter. A
                    // decoded name longer than 256 characters is silently ignored.
                    if (!isCopy) { this.Name = System.Text.Encoding.UTF8.GetString(Name.Payload); }

                    // The offset moves forward whether or not the ID is applied, which keeps the
                    // rest of the read aligned in copy mode.
                    if (!isCopy) { ID = BitConverter.ToUInt32(payload.Payload, (int)offset); }
                    offset += UInt32FieldLength;

                    // Reads and bounds-checks the section count, then advances offset past it.
                    _InputsCount = ReadElementCount(payload.Payload, ref offset);
                    // The count and array fields are written directly, not through the property,
                    // so no PropertyChanged is raised and the count matches the new array from the
                    // start.
                    _Inputs = new CInput[_InputsCount];
                    for (int i = 0; i < _InputsCount; i++)
                    {
                        C1Packet.SPayload InputsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                        _Inputs[i] = new CInput();
                        // When a child rejects its payload, the loop stops and the overall result
                        // becomes false. Slots after that index keep the null that the new array
                        // started with.
                        if (!_Inputs[i].SetPayloadData(InputsPayload, isCopy))
                        {
                            result = false;
                            break;
                        }
                    }

                    _MicrophonesCount = ReadElementCount(payload.Payload, ref offset);
                    _Microphones = new CMicrophone[_MicrophonesCount];
                    for (int i = 0; i < _MicrophonesCount; i++)
                    {
                        C1Packet.SPayload MicrophonesPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                        _Microphones[i] = new CMicrophone();
                        if (!_Microphones[i].SetPayloadData(MicrophonesPayload, isCopy))
                        {
                            result = false;
                            break;
                        }
                    }

                    _OutputsCount = ReadElementCount(payload.Payload, ref offset);
                    _Outputs = new COutput[_OutputsCount];
                    for (int i = 0; i < _OutputsCount; i++)
                    {
                        C1Packet.SPayload OutputsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                        _Outputs[i] = new COutput();
                        if (!_Outputs[i].SetPayloadData(OutputsPayload, isCopy))
                        {
                            result = false;
                            break;
                        }
                    }

                    _TelcoReceivesCount = ReadElementCount(payload.Payload, ref offset);
                    _TelcoReceives = new CTelcoReceive[_TelcoReceivesCount];
                    for (int i = 0; i < _TelcoReceivesCount; i++)
                    {
                        C1Packet.SPayload TelcoReceivesPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                        _TelcoReceives[i] = new CTelcoReceive();
                        if (!_TelcoReceives[i].SetPayloadData(TelcoReceivesPayload, isCopy))
                        {
                            result = false;
                            break;
                        }
                    }

                    _TelcoTransmitsCount = ReadElementCount(payload.Payload, ref offset);
                    _TelcoTransmits = new CTelcoTransmit[_TelcoTransmitsCount];
                    for (int i = 0; i < _TelcoTransmitsCount; i++)
                    {
                        C1Packet.SPayload TelcoTransmitsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                        _TelcoTransmits[i] = new CTelcoTransmit();
                        if (!_TelcoTransmits[i].SetPayloadData(TelcoTransmitsPayload, isCopy))
                        {
                            result = false;
                            break;
                        }
                    }

                    _SubmixesCount = ReadElementCount(payload.Payload, ref offset);
                    _Submixes = new CSubmix[_SubmixesCount];
                    for (int i = 0; i < _SubmixesCount; i++)
                    {
                        C1Packet.SPayload SubmixesPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                        _Submixes[i] = new CSubmix();
                        if (!_Submixes[i].SetPayloadData(SubmixesPayload, isCopy))
                        {
                            result = false;
                            break;
                        }
                    }

                    _FadersCount = ReadElementCount(payload.Payload, ref offset);
                    _Faders = new CFader[_FadersCount];
                    for (int i = 0; i < _FadersCount; i++)
                    {
                        C1Packet.SPayload FadersPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                        _Faders[i] = new CFader();
                        if (!_Faders[i].SetPayloadData(FadersPayload, isCopy))
                        {
                            result = false;
                            break;
                        }
                    }

                    _GatingGroupPropsObjsCount = ReadElementCount(payload.Payload, ref offset);
                    _GatingGroupPropsObjs = new CGatingGroupProps[_GatingGroupPropsObjsCount];
                    for (int i = 0; i < _GatingGroupPropsObjsCount; i++)
                    {
                        C1Packet.SPayload GatingGroupPropssPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                        _GatingGroupPropsObjs[i] = new CGatingGroupProps();
                        if (!_GatingGroupPropsObjs[i].SetPayloadData(GatingGroupPropssPayload, isCopy))
                        {
                            result = false;
                            break;
                        }
                    }

                    _CrosspointsCount = ReadElementCount(payload.Payload, ref offset);
                    _Crosspoints = new CCrosspoint[_CrosspointsCount];
                    for (int i = 0; i < _CrosspointsCount; i++)
                    {
                        C1Packet.SPayload CrosspointsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                        _Crosspoints[i] = new CCrosspoint();
                        if (!_Crosspoints[i].SetPayloadData(CrosspointsPayload, isCopy))
                        {
                            result = false;
                            break;
                        }
                    }

                    _BasicMicrophonesCount = ReadElementCount(payload.Payload, ref offset);
                    _BasicMicrophones = new CBasicMicrophone[_BasicMicrophonesCount];
                    for (int i = 0; i < _BasicMicrophonesCount; i++)
                    {
                        C1Packet.SPayload BasicMicrophonesPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                        _BasicMicrophones[i] = new CBasicMicrophone();
                        if (!_BasicMicrophones[i].SetPayloadData(BasicMicrophonesPayload, isCopy))
                        {
                            result = false;
                            break;
                        }
                    }

                    // The location payload is always read so that offset moves past it, but it is
                    // applied only when isCopy is false.
                    C1Packet.SPayload LocationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                    // The result of the location's SetPayloadData is not checked, so a failure
                    // there does not change this method's result.
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(LocationIDPayload, isCopy);
                    }

                    _AECRefsCount = ReadElementCount(payload.Payload, ref offset);
                    _AECRefs = new CAECRef[_AECRefsCount];
                    for (int i = 0; i < _AECRefsCount; i++)
                    {
                        C1Packet.SPayload AECRefsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                        _AECRefs[i] = new CAECRef();
                        if (!_AECRefs[i].SetPayloadData(AECRefsPayload, isCopy))
                        {
                            result = false;
                            break;
                        }
                    }

                    _EventActionsCount = ReadElementCount(payload.Payload, ref offset);
                    _EventActions = new CEventAction[_EventActionsCount];
                    for (int i = 0; i < _EventActionsCount; i++)
                    {
                        C1Packet.SPayload EventActionsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                        _EventActions[i] = new CEventAction();
                        if (!_EventActions[i].SetPayloadData(EventActionsPayload, isCopy))
                        {
                            result = false;
                            break;
                        }
                    }

                    _OutputGRsCount = ReadElementCount(payload.Payload, ref offset);
                    _OutputGRs = new COutputGR[_OutputGRsCount];
                    for (int i = 0; i < _OutputGRsCount; i++)
                    {
                        C1Packet.SPayload OutputGRsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                        _OutputGRs[i] = new COutputGR();
                        if (!_OutputGRs[i].SetPayloadData(OutputGRsPayload, isCopy))
                        {
                            result = false;
                            break;
                        }
                    }

                    _ConvergeMatrixEventsCount = ReadElementCount(payload.Payload, ref offset);
                    _ConvergeMatrixEvents = new CConvergeMatrixEvent[_ConvergeMatrixEventsCount];
                    for (int i = 0; i < _ConvergeMatrixEventsCount; i++)
                    {
                        C1Packet.SPayload ConvergeMatrixEventsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref offset);
                        _ConvergeMatrixEvents[i] = new CConvergeMatrixEvent();
                        if (!_ConvergeMatrixEvents[i].SetPayloadData(ConvergeMatrixEventsPayload, isCopy))
                        {
                            result = false;
                            break;
                        }
                    }
                }
                catch
                {
                    // Covers out-of-range reads, oversized counts and any exception thrown by a
                    // child.
                    result = false;
                }
            }
            else
            {
                // The payload type did not match Config.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Gives this config its place in the location tree and passes the resulting path down to
        /// the children. With addNode true, the path is the parent nodes plus one node for this
        /// config. With addNode false, the existing LocationID path is reused unchanged. It must
        /// run before GetLocalObject can match anything beneath this node.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Throws a NullReferenceException when nodes is null, because its Length is read.
            if (addNode)
            {
                CIDNode newNode = new CIDNode();
                newNode.ObjectID = ID;
                newNode.Type = (ushort)Constants.EObjects.Config;

                // The parent array is copied into a new array one slot longer, so the caller's
                // array is left unchanged.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }
                // This config's own node goes last, tagged with its current ID and the Config
                // object type. Changing ID later does not update the node until this method runs
                // again.
                newNodes[newNodes.Length - 1] = newNode;

                LocationID.VersionNumber = 1;
                // The node count is stored as a byte. For example, two parent nodes yield a path
                // of 3 nodes and Count 3; a path longer than 255 would wrap in the cast.
                LocationID.Count = (byte)newNodes.Length;
                LocationID.IDNode = newNodes;

                C1Packet.SPayload LocationIDPayload;
                LocationID.GetPayloadData(out LocationIDPayload);
                // TotalSize is found by serializing the updated location and reading back its
                // payload length, so it always reflects the new node count.
                LocationID.TotalSize = LocationIDPayload.Header.PayloadLength;
            }

            // Each child receives this config's full path and extends it with its own node. The
            // ID-node array passed down is the same instance that LocationID holds.
            foreach (CInput comp in _Inputs)
            {
                comp.SetLocationNodes(LocationID.IDNode);
            }

            foreach (CMicrophone comp in _Microphones)
            {
                comp.SetLocationNodes(LocationID.IDNode);
            }

            foreach (COutput comp in _Outputs)
            {
                comp.SetLocationNodes(LocationID.IDNode);
            }

            foreach (CTelcoReceive comp in _TelcoReceives)
            {
                comp.SetLocationNodes(LocationID.IDNode);
            }

            foreach (CTelcoTransmit comp in _TelcoTransmits)
            {
                comp.SetLocationNodes(LocationID.IDNode);
            }

            foreach (CSubmix comp in _Submixes)
            {
                comp.SetLocationNodes(LocationID.IDNode);
            }

            foreach (CFader comp in _Faders)
            {
                comp.SetLocationNodes(LocationID.IDNode);
            }

            foreach (CGatingGroupProps comp in _GatingGroupPropsObjs)
            {
                comp.SetLocationNodes(LocationID.IDNode);
            }

            foreach (CCrosspoint comp in _Crosspoints)
            {
                comp.SetLocationNodes(LocationID.IDNode);
            }

            foreach (CBasicMicrophone comp in _BasicMicrophones)
            {
                comp.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CAECRef comp in _AECRefs)
            {
                comp.SetLocationNodes(LocationID.IDNode);
            }

            foreach (CEventAction comp in _EventActions)
            {
                comp.SetLocationNodes(LocationID.IDNode);
            }

            foreach (COutputGR comp in _OutputGRs)
            {
                comp.SetLocationNodes(LocationID.IDNode);
            }


        }

        /// <summary>
        /// Finds the object addressed by a location path. It returns this config when the path
        /// equals its own, asks the children when the path is longer and starts with its own, and
        /// returns null otherwise.
        /// </summary>
        public virtual Object GetLocalObject(CLocationID locationid)
        {
            Object result = null;

            CLocationID localLocationID = LocationID;

            // A request shorter than this config's own path cannot point here or below. For
            // example, a local Count of 2 against a request Count of 1 returns null.
            if (localLocationID.Count <= locationid.Count)
            {
                bool isLocal = true;

                // Compares node by node up to the local count; the first difference means the
                // request belongs to a different branch. This assumes each IDNode array holds at
                // least as many entries as its Count.
                for (ushort index = 0; index < localLocationID.Count; index++)
                {
                    if (localLocationID.IDNode[index].Equals(locationid.IDNode[index]) == false)
                    {
                        isLocal = false;
                        break;
                    }
                }

                if (isLocal)
                {
                    // For example, with a local path [A,B] and a request [A,B,C], the prefix
                    // matches and the extra node sends the search to the children. The request
                    // [A,B] alone returns this.
                    if (locationid.Count > localLocationID.Count)
                    {
                        result = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        result = this;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Follows the same prefix matching as GetLocalObject, but replaces the addressed object.
        /// An exact match overwrites this config through SetValues; a longer path is delegated to
        /// the children.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, Object obj)
        {
            bool result = false;

            CLocationID localLocationID = LocationID;

            if (localLocationID.Count <= locationid.Count)
            {
                bool isLocal = true;

                for (ushort index = 0; index < localLocationID.Count; index++)
                {
                    if (localLocationID.IDNode[index].Equals(locationid.IDNode[index]) == false)
                    {
                        isLocal = false;
                        break;
                    }
                }

                if (isLocal)
                {
                    if (locationid.Count > localLocationID.Count)
                    {
                        result = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // An exact path match with an object of the wrong type returns false and
                        // leaves this config unchanged.
                        if (obj is CConfig)
                        {
                            SetValues((CConfig)obj);
                            result = true;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads one property from the object addressed by the location path. It returns null when
        /// the path matches nothing or the property ID is not recognized.
        /// </summary>
        public virtual Object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            Object result = null;
            Object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CConfig)
                {
                    // The CConfig branch reads this instance's own properties. Property IDs 0 and
                    // 154 match Name_PropertyID and ID_PropertyID.
                    switch (propertyid)
                    {
                        case 0:
                            result = Name;
                            break;
                        case 154:
                            result = ID;
                            break;
                    }
                }
                else
                {
                    // These are separate if statements, not an else chain; each one tests the
                    // resolved object's type and forwards the call. An object that matches none of
                    // these types leaves result null.
                    if (obj is CInput) { result = ((CInput)obj).GetValue(locationid, propertyid); }
                    if (obj is CMicrophone) { result = ((CMicrophone)obj).GetValue(locationid, propertyid); }
                    if (obj is COutput) { result = ((COutput)obj).GetValue(locationid, propertyid); }
                    if (obj is CTelcoReceive) { result = ((CTelcoReceive)obj).GetValue(locationid, propertyid); }
                    if (obj is CTelcoTransmit) { result = ((CTelcoTransmit)obj).GetValue(locationid, propertyid); }
                    if (obj is CSubmix) { result = ((CSubmix)obj).GetValue(locationid, propertyid); }
                    if (obj is CFader) { result = ((CFader)obj).GetValue(locationid, propertyid); }
                    if (obj is CGatingGroupProps) { result = ((CGatingGroupProps)obj).GetValue(locationid, propertyid); }
                    if (obj is CCrosspoint) { result = ((CCrosspoint)obj).GetValue(locationid, propertyid); }
                    if (obj is CBasicMicrophone) { result = ((CBasicMicrophone)obj).GetValue(locationid, propertyid); }
                    if (obj is CAECRef) { result = ((CAECRef)obj).GetValue(locationid, propertyid); }
                    if (obj is CEventAction) { result = ((CEventAction)obj).GetValue(locationid, propertyid); }
                    if (obj is COutputGR) { result = ((COutputGR)obj).GetValue(locationid, propertyid); }
                }
            }

            return result;
        }

        /// <summary>
        /// Writes one property on the object addressed by the location path. It returns false when
        /// nothing matches, and otherwise returns the target's own result.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, UInt32 propertyid, Object value)
        {
            bool result = false;
            Object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CConfig)
                {
                    switch (propertyid)
                    {
                        case 0:
                            // Convert.ToString and Convert.ToUInt32 can throw for a value that
                            // cannot be converted or is out of range. Nothing here catches that,
                            // so the exception reaches the caller.
                            Name = Convert.ToString(value);
                            break;
                        case 154:
                            ID = Convert.ToUInt32(value);
                            break;
                    }
                    // Set as soon as the target resolves to this config. An unrecognized property
                    // ID changes nothing, and a value that the setter's validation rejects is
                    // dropped, yet result is still true in both cases.
                    result = true;
                }
                else
                {
                    // The same forwarding pattern as in GetValue. A resolved object of any other
                    // type leaves result false.
                    if (obj is CInput) { result = ((CInput)obj).SetValue(locationid, propertyid, value); }
                    if (obj is CMicrophone) { result = ((CMicrophone)obj).SetValue(locationid, propertyid, value); }
                    if (obj is COutput) { result = ((COutput)obj).SetValue(locationid, propertyid, value); }
                    if (obj is CTelcoReceive) { result = ((CTelcoReceive)obj).SetValue(locationid, propertyid, value); }
                    if (obj is CTelcoTransmit) { result = ((CTelcoTransmit)obj).SetValue(locationid, propertyid, value); }
                    if (obj is CSubmix) { result = ((CSubmix)obj).SetValue(locationid, propertyid, value); }
                    if (obj is CFader) { result = ((CFader)obj).SetValue(locationid, propertyid, value); }
                    if (obj is CGatingGroupProps) { result = ((CGatingGroupProps)obj).SetValue(locationid, propertyid, value); }
                    if (obj is CCrosspoint) { result = ((CCrosspoint)obj).SetValue(locationid, propertyid, value); }
                    if (obj is CBasicMicrophone) { result = ((CBasicMicrophone)obj).SetValue(locationid, propertyid, value); }
                    if (obj is CAECRef) { result = ((CAECRef)obj).SetValue(locationid, propertyid, value); }
                    if (obj is CEventAction) { result = ((CEventAction)obj).SetValue(locationid, propertyid, value); }
                    if (obj is COutputGR) { result = ((COutputGR)obj).SetValue(locationid, propertyid, value); }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads a 4-byte section count at offset and checks that it could fit in the bytes that
        /// remain, counting at least one byte per element. Only then does it advance offset. This
        /// caps the array size that SetPayloadData allocates from untrusted input.
        /// </summary>
        private static UInt32 ReadElementCount(byte[] data, ref UInt32 offset)
        {
            UInt32 count = BitConverter.ToUInt32(data, (int)offset);
            UInt32 next = offset + UInt32FieldLength;
            // int minus UInt32 is computed as a long, so an offset past the end makes the right
            // side negative and the check throws. For example, with a length of 20 and an offset
            // of 8, next is 12 and 8 bytes remain: a count of 8 passes and 9 throws.
            if (count > data.Length - next)
            {
                throw new ArgumentOutOfRangeException("data", "Element count exceeds the remaining payload length.");
            }
            offset = next;
            return count;
        }

        /// <summary>
        /// Accepts any non-null string whose length lies between Name_Min and Name_Max inclusive,
        /// so 0 through 256 characters pass and 257 fail. Length counts UTF-16 code units, not
        /// encoded bytes.
        /// </summary>
        protected bool IsValidName(string name)
        {
            bool result = true;

            if (name == null || (name.Length < Name_Min || name.Length > Name_Max))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Checks the range first, then the step: a value must sit a whole number of increments
        /// above ID_Min, unless it equals ID_Max. With ID_Min 0 and an increment of 1, for example,
        /// 5 gives (5 - 0) % 1 = 0 and passes.
        /// </summary>
        protected bool IsValidID(UInt32 id)
        {
            bool result = true;

            if (id < ID_Min || id > ID_Max)
            {
                result = false;
            }
            else if ((id - ID_Min) % ID_Increment != 0 && id != ID_Max)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Rebuilds the array from the current count field and fills it with new children. Unlike
        /// SetDefaultValues, it does not number them. The same pattern repeats for each collection
        /// below.
        /// </summary>
        void SetInputsArray()
        {
            _Inputs = new CInput[_InputsCount];
            for (int i = 0; i < _InputsCount; i++)
            {
                _Inputs[i] = new CInput();
            }
        }

        void SetMicrophonesArray()
        {
            _Microphones = new CMicrophone[_MicrophonesCount];
            for (int i = 0; i < _MicrophonesCount; i++)
            {
                _Microphones[i] = new CMicrophone();
            }
        }

        void SetOutputsArray()
        {
            _Outputs = new COutput[_OutputsCount];
            for (int i = 0; i < _OutputsCount; i++)
            {
                _Outputs[i] = new COutput();
            }
        }

        void SetTelcoReceivesArray()
        {
            _TelcoReceives = new CTelcoReceive[_TelcoReceivesCount];
            for (int i = 0; i < _TelcoReceivesCount; i++)
            {
                _TelcoReceives[i] = new CTelcoReceive();
            }
        }

        void SetTelcoTransmitsArray()
        {
            _TelcoTransmits = new CTelcoTransmit[_TelcoTransmitsCount];
            for (int i = 0; i < _TelcoTransmitsCount; i++)
            {
                _TelcoTransmits[i] = new CTelcoTransmit();
            }
        }

        void SetSubmixesArray()
        {
            _Submixes = new CSubmix[_SubmixesCount];
            for (int i = 0; i < _SubmixesCount; i++)
            {
                _Submixes[i] = new CSubmix();
            }
        }

        void SetFadersArray()
        {
            _Faders = new CFader[_FadersCount];
            for (int i = 0; i < _FadersCount; i++)
            {
                _Faders[i] = new CFader();
            }
        }

        void SetGatingGroupPropsObjsArray()
        {
            _GatingGroupPropsObjs = new CGatingGroupProps[_GatingGroupPropsObjsCount];
            for (int i = 0; i < _GatingGroupPropsObjsCount; i++)
            {
                _GatingGroupPropsObjs[i] = new CGatingGroupProps();
            }
        }

        void SetCrosspointsArray()
        {
            _Crosspoints = new CCrosspoint[_CrosspointsCount];
            for (int i = 0; i < _CrosspointsCount; i++)
            {
                _Crosspoints[i] = new CCrosspoint();
            }
        }

        void SetBasicMicrophonesArray()
        {
            _BasicMicrophones = new CBasicMicrophone[_BasicMicrophonesCount];
            for (int i = 0; i < _BasicMicrophonesCount; i++)
            {
                _BasicMicrophones[i] = new CBasicMicrophone();
            }
        }

        void SetAECRefsArray()
        {
            _AECRefs = new CAECRef[_AECRefsCount];
            for (int i = 0; i < _AECRefsCount; i++)
            {
                _AECRefs[i] = new CAECRef();
            }
        }

        void SetEventActionsArray()
        {
            _EventActions = new CEventAction[_EventActionsCount];
            for (int i = 0; i < _EventActionsCount; i++)
            {
                _EventActions[i] = new CEventAction();
            }
        }

        void SetOutputGRsArray()
        {
            _OutputGRs = new COutputGR[_OutputGRsCount];
            for (int i = 0; i < _OutputGRsCount; i++)
            {
                _OutputGRs[i] = new COutputGR();
            }
        }

        void SetConvergeMatrixEventsArray()
        {
            _ConvergeMatrixEvents = new CConvergeMatrixEvent[_ConvergeMatrixEventsCount];
            for (int i = 0; i < _ConvergeMatrixEventsCount; i++)
            {
                _ConvergeMatrixEvents[i] = new CConvergeMatrixEvent();
            }
        }

        /// <summary>
        /// Two arrays are equal when their lengths match and the elements at each index are equal
        /// by the element type's Equals. Two empty arrays are equal. A null other throws when its
        /// Length is read. The remaining *Equals helpers follow the same steps.
        /// </summary>
        public bool InputsEquals(CInput[] other)
        {
            bool result = other.Length == _Inputs.Length;

            for (int i = 0; result && i < other.Length; i++)
            {
                result = _Inputs[i].Equals(other[i]);
                if (result == false)
                {
                    break;
                }
            }

            return result;
        }

        public bool MicrophonesEquals(CMicrophone[] other)
        {
            bool result = other.Length == _Microphones.Length;

            for (int i = 0; result && i < other.Length; i++)
            {
                result = _Microphones[i].Equals(other[i]);
                if (result == false)
                {
                    break;
                }
            }

            return result;
        }

        public bool OutputsEquals(COutput[] other)
        {
            bool result = other.Length == _Outputs.Length;

            for (int i = 0; result && i < other.Length; i++)
            {
                result = _Outputs[i].Equals(other[i]);
                if (result == false)
                {
                    break;
                }
            }

            return result;
        }

        public bool TelcoReceivesEquals(CTelcoReceive[] other)
        {
            bool result = other.Length == _TelcoReceives.Length;

            for (int i = 0; result && i < other.Length; i++)
            {
                result = _TelcoReceives[i].Equals(other[i]);
                if (result == false)
                {
                    break;
                }
            }

            return result;
        }

        public bool TelcoTransmitsEquals(CTelcoTransmit[] other)
        {
            bool result = other.Length == _TelcoTransmits.Length;

            for (int i = 0; result && i < other.Length; i++)
            {
                result = _TelcoTransmits[i].Equals(other[i]);
                if (result == false)
                {
                    break;
                }
            }

            return result;
        }

        public bool SubmixesEquals(CSubmix[] other)
        {
            bool result = other.Length == _Submixes.Length;

            for (int i = 0; result && i < other.Length; i++)
            {
                result = _Submixes[i].Equals(other[i]);
                if (result == false)
                {
                    break;
                }
            }

            return result;
        }

        public bool FadersEquals(CFader[] other)
        {
            bool result = other.Length == _Faders.Length;

            for (int i = 0; result && i < other.Length; i++)
            {
                result = _Faders[i].Equals(other[i]);
                if (result == false)
                {
                    break;
                }
            }

            return result;
        }

        public bool GatingGroupPropsObjsEquals(CGatingGroupProps[] other)
        {
            bool result = other.Length == _GatingGroupPropsObjs.Length;

            for (int i = 0; result && i < other.Length; i++)
            {
                result = _GatingGroupPropsObjs[i].Equals(other[i]);
                if (result == false)
                {
                    break;
                }
            }

            return result;
        }

        public bool CrosspointsEquals(CCrosspoint[] other)
        {
            bool result = other.Length == _Crosspoints.Length;

            for (int i = 0; result && i < other.Length; i++)
            {
                result = _Crosspoints[i].Equals(other[i]);
                if (result == false)
                {
                    break;
                }
            }

            return result;
        }

        public bool BasicMicrophonesEquals(CBasicMicrophone[] other)
        {
            bool result = other.Length == _BasicMicrophones.Length;

            for (int i = 0; result && i < other.Length; i++)
            {
                result = _BasicMicrophones[i].Equals(other[i]);
                if (result == false)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Delegates entirely to CLocationID.Equals.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool result = true;

            result = _LocationID.Equals(other);

            return result;
        }

        public bool AECRefsEquals(CAECRef[] other)
        {
            bool result = other.Length == _AECRefs.Length;

            for (int i = 0; result && i < other.Length; i++)
            {
                result = _AECRefs[i].Equals(other[i]);
                if (result == false)
                {
                    break;
                }
            }

            return result;
        }

        public bool EventActionsEquals(CEventAction[] other)
        {
            bool result = other.Length == _EventActions.Length;

            for (int i = 0; result && i < other.Length; i++)
            {
                result = _EventActions[i].Equals(other[i]);
                if (result == false)
                {
                    break;
                }
            }

            return result;
        }

        public bool OutputGRsEquals(COutputGR[] other)
        {
            bool result = other.Length == _OutputGRs.Length;

            for (int i = 0; result && i < other.Length; i++)
            {
                result = _OutputGRs[i].Equals(other[i]);
                if (result == false)
                {
                    break;
                }
            }

            return result;
        }

        public bool ConvergeMatrixEventsEquals(CConvergeMatrixEvent[] other)
        {
            bool result = other.Length == _ConvergeMatrixEvents.Length;

            for (int i = 0; result && i < other.Length; i++)
            {
                result = _ConvergeMatrixEvents[i].Equals(other[i]);
                if (result == false)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Asks each child in turn to resolve the path and returns the first non-null answer. The
        /// collections are searched in a fixed order, from inputs through output GRs, so if two
        /// children could claim the same path, the earlier collection wins.
        /// </summary>
        protected virtual Object GetLocalObjectFromChild(CLocationID locationid)
        {
            Object result = null;


            // Every block is guarded by a null check on result, so once a match is found, all
            // later collections are skipped.
            if (result == null)
            {
                for (int i = 0; i < _Inputs.Length; i++)
                {
                    result = _Inputs[i].GetLocalObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }


            if (result == null)
            {
                for (int i = 0; i < _Microphones.Length; i++)
                {
                    result = _Microphones[i].GetLocalObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }


            if (result == null)
            {
                for (int i = 0; i < _Outputs.Length; i++)
                {
                    result = _Outputs[i].GetLocalObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }


            if (result == null)
            {
                for (int i = 0; i < _TelcoReceives.Length; i++)
                {
                    result = _TelcoReceives[i].GetLocalObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }


            if (result == null)
            {
                for (int i = 0; i < _TelcoTransmits.Length; i++)
                {
                    result = _TelcoTransmits[i].GetLocalObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }


            if (result == null)
            {
                for (int i = 0; i < _Submixes.Length; i++)
                {
                    result = _Submixes[i].GetLocalObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }


            if (result == null)
            {
                for (int i = 0; i < _Faders.Length; i++)
                {
                    result = _Faders[i].GetLocalObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }


            if (result == null)
            {
                for (int i = 0; i < _GatingGroupPropsObjs.Length; i++)
                {
                    result = _GatingGroupPropsObjs[i].GetLocalObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }


            if (result == null)
            {
                for (int i = 0; i < _Crosspoints.Length; i++)
                {
                    result = _Crosspoints[i].GetLocalObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }


            if (result == null)
            {
                for (int i = 0; i < _BasicMicrophones.Length; i++)
                {
                    result = _BasicMicrophones[i].GetLocalObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }


            if (result == null)
            {
                for (int i = 0; i < _AECRefs.Length; i++)
                {
                    result = _AECRefs[i].GetLocalObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }


            if (result == null)
            {
                for (int i = 0; i < _EventActions.Length; i++)
                {
                    result = _EventActions[i].GetLocalObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }


            if (result == null)
            {
                for (int i = 0; i < _OutputGRs.Length; i++)
                {
                    result = _OutputGRs[i].GetLocalObject(locationid);
                    if (result != null)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Offers the replacement to each child in the same fixed order as GetLocalObjectFromChild
        /// and stops at the first child that reports success. It returns false when no child
        /// accepts the object.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, Object obj)
        {
            bool result = false;


            if (result == false)
            {
                for (int i = 0; i < _Inputs.Length; i++)
                {
                    result = _Inputs[i].SetLocalObject(locationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }


            if (result == false)
            {
                for (int i = 0; i < _Microphones.Length; i++)
                {
                    result = _Microphones[i].SetLocalObject(locationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }


            if (result == false)
            {
                for (int i = 0; i < _Outputs.Length; i++)
                {
                    result = _Outputs[i].SetLocalObject(locationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }


            if (result == false)
            {
                for (int i = 0; i < _TelcoReceives.Length; i++)
                {
                    result = _TelcoReceives[i].SetLocalObject(locationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }


            if (result == false)
            {
                for (int i = 0; i < _TelcoTransmits.Length; i++)
                {
                    result = _TelcoTransmits[i].SetLocalObject(locationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }


            if (result == false)
            {
                for (int i = 0; i < _Submixes.Length; i++)
                {
                    result = _Submixes[i].SetLocalObject(locationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }


            if (result == false)
            {
                for (int i = 0; i < _Faders.Length; i++)
                {
                    result = _Faders[i].SetLocalObject(locationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }


            if (result == false)
            {
                for (int i = 0; i < _GatingGroupPropsObjs.Length; i++)
                {
                    result = _GatingGroupPropsObjs[i].SetLocalObject(locationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }


            if (result == false)
            {
                for (int i = 0; i < _Crosspoints.Length; i++)
                {
                    result = _Crosspoints[i].SetLocalObject(locationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }


            if (result == false)
            {
                for (int i = 0; i < _BasicMicrophones.Length; i++)
                {
                    result = _BasicMicrophones[i].SetLocalObject(locationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }


            if (result == false)
            {
                for (int i = 0; i < _AECRefs.Length; i++)
                {
                    result = _AECRefs[i].SetLocalObject(locationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }


            if (result == false)
            {
                for (int i = 0; i < _EventActions.Length; i++)
                {
                    result = _EventActions[i].SetLocalObject(locationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }


            if (result == false)
            {
                for (int i = 0; i < _OutputGRs.Length; i++)
                {
                    result = _OutputGRs[i].SetLocalObject(locationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        #region IChangeNotification Members
        /// <summary>
        /// Raised by the Name and ID setters only when a value is accepted. It is not raised by
        /// array changes or by the direct field writes in SetPayloadData.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the handlers only when at least one is subscribed, passing this config as the
        /// sender and the given property name.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
