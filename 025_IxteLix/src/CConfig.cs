/*
 * Holds a room configuration and moves it between deep copies, a binary payload and a
 * location-addressed property interface. The configuration is a name, a numeric ID, a location
 * path and sixteen arrays of child objects. Constructors and SetValues rebuild every array through
 * each child type's copy constructor. GetPayloadData writes the name, the ID, each array as a
 * four-byte count followed by its child payloads, and the location payload in one fixed order, and
 * SetPayloadData reads them back in that same order. SetLocationNodes gives this config a path and
 * hands it to children; GetLocalObject, SetLocalObject, GetValue and SetValue then resolve a
 * CLocationID by prefix match to this config or to the first child that claims it. Name and ID
 * changes raise PropertyChanged unless a parse has switched notifications off.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace IxteLix
{
    /// <summary>
    /// The config of the Room.
    /// </summary>
    public class CConfig
        : IConfig , INotifyPropertyChanged
    {
        #region private structure
        /// <summary>
        /// Sequential layout with Pack = 1 and CharSet.Auto only affects how the struct is
        /// marshaled to unmanaged code. Inside this class it is simply the holder for the two
        /// scalar properties, read and written through _Config by the Name and ID accessors, Equals
        /// and the payload methods.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SConfig
        {
            /// <summary>
            /// Written directly only by the default constructor. Every other write goes through the
            /// Name setter, which drops null and over-long values, so the stored name is never
            /// null.
            /// </summary>
            public string Name;
            /// <summary>
            /// Written only by the ID setter, which clamps into ID_Min..ID_Max. It holds the
            /// default uint 0 until SetDefaultValues assigns it through that setter.
            /// </summary>
            public uint ID;
        }
        #endregion

        #region private members

        // Config
        private SConfig _Config = new SConfig();
		// Properties
        private CInput[] _Inputs;
		/// <summary>
		/// Each array field has a count field beside it. The array property setters and
		/// SetPayloadData keep the count equal to the array length, and GetPayloadData writes the
		/// count rather than the length. A count changed on its own would make the written count
		/// disagree with the number of element payloads that follow it, and the reader would then
		/// misparse everything after that point.
		/// </summary>
		private uint _InputsCount;
		private CMicrophone[] _Microphones;
		private uint _MicrophonesCount;
		private COutput[] _Outputs;
		private uint _OutputsCount;
		private CTelcoReceive[] _TelcoReceives;
		private uint _TelcoReceivesCount;
		private CTelcoTransmit[] _TelcoTransmits;
		private uint _TelcoTransmitsCount;
		private CSubmix[] _Submixes;
		private uint _SubmixesCount;
		private CFader[] _Faders;
		private uint _FadersCount;
		private CGatingGroupProps[] _GatingGroupPropsObjs;
		private uint _GatingGroupPropsObjsCount;
		private CCrosspoint[] _Crosspoints;
		private uint _CrosspointsCount;
		private CBasicMicrophone[] _BasicMicrophones;
		private uint _BasicMicrophonesCount;

		/// <summary>
		/// Location of config
		/// </summary>
		private CLocationID _LocationID = new CLocationID();
		/// <summary>
		/// Fields from here on follow the location in the serialized layout: GetPayloadData writes
		/// the location payload between the last BasicMicrophones element and the DanteInput count.
		/// </summary>
		private CDanteInput[] _DanteInput;
		private uint _DanteInputCount;
		private CAECRef[] _AECRefs;
		private uint _AECRefsCount;
		private CEventAction[] _EventActions;
		private uint _EventActionsCount;
		private COutputGR[] _OutputGRs;
		private uint _OutputGRsCount;
		/// <summary>
		/// ConvergeMatrixEvents is copied, compared and serialized like the other arrays. However,
		/// SetLocationNodes, GetLocalObjectFromChild and SetLocalObjectToChild do not visit it, so
		/// its elements get no location path from this config and cannot be reached by location
		/// lookups through it.
		/// </summary>
		private CConvergeMatrixEvent[] _ConvergeMatrixEvents;
		private uint _ConvergeMatrixEventsCount;
		private CDanteOutput[] _DanteOutput;
		private uint _DanteOutputCount;
		/// <summary>
		/// Gate read by OnPropertyChanged. It starts true and is cleared only inside SetPayloadData
		/// when the caller passes sendNotifications false. Both the normal end and the catch of
		/// that parse set it back to true, so it is false only while such a parse is running.
		/// </summary>
		private bool _SendNotification = true;

        #endregion

        #region CConstructor
        /// <summary>
        /// CConfig default constructor.
        /// </summary>
        public CConfig()
        {
            // The name and every array get values before SetDefaultValues runs, and LocationID has
            // a field initializer. As a result, no property returns null right after construction,
            // and the serializers and lookups can use Length without checks.
            _Config.Name = string.Empty;
            // Property Variables
            _InputsCount = 0;
            // Each array starts at length zero with its count set to match. This is the same empty
            // state that SetDefaultValues produces again.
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

            _DanteInputCount = 0;
			_DanteInput = new CDanteInput[_DanteInputCount];

            _AECRefsCount = 0;
			_AECRefs = new CAECRef[_AECRefsCount];

            _EventActionsCount = 0;
			_EventActions = new CEventAction[_EventActionsCount];

            _OutputGRsCount = 0;
			_OutputGRs = new COutputGR[_OutputGRsCount];

            _ConvergeMatrixEventsCount = 0;
			_ConvergeMatrixEvents = new CConvergeMatrixEvent[_ConvergeMatrixEventsCount];

            // After this last array is built, the constructor calls the virtual SetDefaultValues.
            // An override in a derived class therefore runs before that class's own constructor
            // body. The Name and ID setters it calls raise PropertyChanged before any handler can
            // have been attached, so nothing observes those first events.
            _DanteOutputCount = 0;
			_DanteOutput = new CDanteOutput[_DanteOutputCount];



            // Initialize
            SetDefaultValues();
        }

        /// <summary>
        /// CConfig copy constructor.
        /// </summary>
        /// <param name="config">Configuration to copy.</param>
        public CConfig(CConfig config) : this()
        {
            // Runs after this(), so the copy starts from the default empty state. SetValues then
            // replaces Name, ID, LocationID and every array with new instances. A null config
            // throws NullReferenceException as soon as SetValues reads config.Name.
            SetValues(config);
        }

        /// <summary>
        /// CConfig copy constructor.
        /// </summary>
        /// <param name="obj">Configuration to copy.</param>
        public CConfig(RmrProtocol_V2.CConfig obj) : this()
        {

            // Each array is rebuilt at the source's length and filled element by element through
            // the local type's constructor that takes the protocol object, so no array instance is
            // shared with obj. The property setters keep each count field in step. Fields are
            // copied alphabetically; the steps are independent, so the order does not matter.
            AECRefs = new CAECRef[obj.AECRefs.Length];
            for (int i = 0; i < AECRefs.Length; ++i)
            {
                // The field-by-field mapping from the protocol element lives in the CAECRef
                // constructor; this loop only handles allocation and indexing.
                AECRefs[i] = new CAECRef(obj.AECRefs[i]);
            }
            BasicMicrophones = new CBasicMicrophone[obj.BasicMicrophones.Length];
            for (int i = 0; i < BasicMicrophones.Length; ++i)
            {
                BasicMicrophones[i] = new CBasicMicrophone(obj.BasicMicrophones[i]);
            }
            ConvergeMatrixEvents = new CConvergeMatrixEvent[obj.ConvergeMatrixEvents.Length];
            for (int i = 0; i < ConvergeMatrixEvents.Length; ++i)
            {
                ConvergeMatrixEvents[i] = new CConvergeMatrixEvent(obj.ConvergeMatrixEvents[i]);
            }
            Crosspoints = new CCrosspoint[obj.Crosspoints.Length];
            for (int i = 0; i < Crosspoints.Length; ++i)
            {
                Crosspoints[i] = new CCrosspoint(obj.Crosspoints[i]);
            }
            DanteInput = new CDanteInput[obj.DanteInput.Length];
            for (int i = 0; i < DanteInput.Length; ++i)
            {
                DanteInput[i] = new CDanteInput(obj.DanteInput[i]);
            }
            DanteOutput = new CDanteOutput[obj.DanteOutput.Length];
            for (int i = 0; i < DanteOutput.Length; ++i)
            {
                DanteOutput[i] = new CDanteOutput(obj.DanteOutput[i]);
            }
            EventActions = new CEventAction[obj.EventActions.Length];
            for (int i = 0; i < EventActions.Length; ++i)
            {
                EventActions[i] = new CEventAction(obj.EventActions[i]);
            }
            Faders = new CFader[obj.Faders.Length];
            for (int i = 0; i < Faders.Length; ++i)
            {
                Faders[i] = new CFader(obj.Faders[i]);
            }
            GatingGroupPropsObjs = new CGatingGroupProps[obj.GatingGroupPropsObjs.Length];
            for (int i = 0; i < GatingGroupPropsObjs.Length; ++i)
            {
                GatingGroupPropsObjs[i] = new CGatingGroupProps(obj.GatingGroupPropsObjs[i]);
            }
            // ID goes through its setter, so a source value above ID_Max is stored as ID_Max
            // rather than copied as is. Name, further down, also passes its setter, so a null or
            // over-long source name leaves the default name in place.
            ID = obj.ID;
            Inputs = new CInput[obj.Inputs.Length];
            for (int i = 0; i < Inputs.Length; ++i)
            {
                Inputs[i] = new CInput(obj.Inputs[i]);
            }
            // LocationID is replaced with a new object built from the protocol's location. The
            // default location object set up by SetDefaultValues is discarded, not updated.
            LocationID = new CLocationID(obj.LocationID);
            Microphones = new CMicrophone[obj.Microphones.Length];
            for (int i = 0; i < Microphones.Length; ++i)
            {
                Microphones[i] = new CMicrophone(obj.Microphones[i]);
            }
            Name = obj.Name;
            OutputGRs = new COutputGR[obj.OutputGRs.Length];
            for (int i = 0; i < OutputGRs.Length; ++i)
            {
                OutputGRs[i] = new COutputGR(obj.OutputGRs[i]);
            }
            Outputs = new COutput[obj.Outputs.Length];
            for (int i = 0; i < Outputs.Length; ++i)
            {
                Outputs[i] = new COutput(obj.Outputs[i]);
            }
            Submixes = new CSubmix[obj.Submixes.Length];
            for (int i = 0; i < Submixes.Length; ++i)
            {
                Submixes[i] = new CSubmix(obj.Submixes[i]);
            }
            TelcoReceives = new CTelcoReceive[obj.TelcoReceives.Length];
            for (int i = 0; i < TelcoReceives.Length; ++i)
            {
                TelcoReceives[i] = new CTelcoReceive(obj.TelcoReceives[i]);
            }
            TelcoTransmits = new CTelcoTransmit[obj.TelcoTransmits.Length];
            for (int i = 0; i < TelcoTransmits.Length; ++i)
            {
                TelcoTransmits[i] = new CTelcoTransmit(obj.TelcoTransmits[i]);
            }
        }

        /// <summary>
        /// CConfig copy constructor.
        /// </summary>
        /// <param name="obj">Configuration to copy.</param>
        public CConfig(RmrProtocol.CConfig obj) : this()
        {

            // Same mapping as the other protocol constructor, except that DanteInput and
            // DanteOutput are not read from obj. Those two arrays keep the empty arrays and zero
            // counts from the default constructor.
            AECRefs = new CAECRef[obj.AECRefs.Length];
            for (int i = 0; i < AECRefs.Length; ++i)
            {
                AECRefs[i] = new CAECRef(obj.AECRefs[i]);
            }
            BasicMicrophones = new CBasicMicrophone[obj.BasicMicrophones.Length];
            for (int i = 0; i < BasicMicrophones.Length; ++i)
            {
                BasicMicrophones[i] = new CBasicMicrophone(obj.BasicMicrophones[i]);
            }
            ConvergeMatrixEvents = new CConvergeMatrixEvent[obj.ConvergeMatrixEvents.Length];
            for (int i = 0; i < ConvergeMatrixEvents.Length; ++i)
            {
                ConvergeMatrixEvents[i] = new CConvergeMatrixEvent(obj.ConvergeMatrixEvents[i]);
            }
            Crosspoints = new CCrosspoint[obj.Crosspoints.Length];
            for (int i = 0; i < Crosspoints.Length; ++i)
            {
                Crosspoints[i] = new CCrosspoint(obj.Crosspoints[i]);
            }
            EventActions = new CEventAction[obj.EventActions.Length];
            for (int i = 0; i < EventActions.Length; ++i)
            {
                EventActions[i] = new CEventAction(obj.EventActions[i]);
            }
            Faders = new CFader[obj.Faders.Length];
            for (int i = 0; i < Faders.Length; ++i)
            {
                Faders[i] = new CFader(obj.Faders[i]);
            }
            GatingGroupPropsObjs = new CGatingGroupProps[obj.GatingGroupPropsObjs.Length];
            for (int i = 0; i < GatingGroupPropsObjs.Length; ++i)
            {
                GatingGroupPropsObjs[i] = new CGatingGroupProps(obj.GatingGroupPropsObjs[i]);
            }
            // As in the other protocol constructor, ID and Name pass through their setters, so
            // clamping to ID_Max and the name length check apply to the incoming values.
            ID = obj.ID;
            Inputs = new CInput[obj.Inputs.Length];
            for (int i = 0; i < Inputs.Length; ++i)
            {
                Inputs[i] = new CInput(obj.Inputs[i]);
            }
            LocationID = new CLocationID(obj.LocationID);
            Microphones = new CMicrophone[obj.Microphones.Length];
            for (int i = 0; i < Microphones.Length; ++i)
            {
                Microphones[i] = new CMicrophone(obj.Microphones[i]);
            }
            Name = obj.Name;
            OutputGRs = new COutputGR[obj.OutputGRs.Length];
            for (int i = 0; i < OutputGRs.Length; ++i)
            {
                OutputGRs[i] = new COutputGR(obj.OutputGRs[i]);
            }
            Outputs = new COutput[obj.Outputs.Length];
            for (int i = 0; i < Outputs.Length; ++i)
            {
                Outputs[i] = new COutput(obj.Outputs[i]);
            }
            Submixes = new CSubmix[obj.Submixes.Length];
            for (int i = 0; i < Submixes.Length; ++i)
            {
                Submixes[i] = new CSubmix(obj.Submixes[i]);
            }
            TelcoReceives = new CTelcoReceive[obj.TelcoReceives.Length];
            for (int i = 0; i < TelcoReceives.Length; ++i)
            {
                TelcoReceives[i] = new CTelcoReceive(obj.TelcoReceives[i]);
            }
            TelcoTransmits = new CTelcoTransmit[obj.TelcoTransmits.Length];
            for (int i = 0; i < TelcoTransmits.Length; ++i)
            {
                TelcoTransmits[i] = new CTelcoTransmit(obj.TelcoTransmits[i]);
            }
        }

        /// <summary>
        /// CConfig destructor.
        /// </summary>
        ~CConfig()
        {
        }
        #endregion

        #region public accessors

        /// <summary>
        /// Configuration name.
        /// </summary>
        public string Name
        {
            get { return _Config.Name; }
            set
            {
                string tmpValue = value;
                // Values failing IsValidName (null, or more than Name_Max UTF-16 characters) are
                // dropped without an exception and without a PropertyChanged event. The caller
                // gets no sign that nothing changed. For example, a 257-character name leaves the
                // previous name in place.
                if (IsValidName(tmpValue))
                {
                    _Config.Name = tmpValue;
                    // Raised on every accepted assignment, including one that stores the same name
                    // again. It is suppressed while _SendNotification is false.
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Configuration ID.
        /// </summary>
        public uint ID
        {
            get { return _Config.ID; }
            set
            {
                uint tmpValue = value;
                // The value is clamped before validation: 4294967295 becomes ID_Max, 4294967000.
                // The lower clamp never changes anything, because ID_Min is 0 and the value is
                // unsigned. With ID_Increment 1, IsValidID accepts every clamped value, so this
                // setter always stores and always notifies.
                if (tmpValue > ID_Max)
                {
                    tmpValue = ID_Max;
                }
                if (tmpValue < ID_Min)
                {
                    tmpValue = ID_Min;
                }
                if (IsValidID(tmpValue))
                {
                    _Config.ID = tmpValue;
                    // The event also fires when the stored value equals the old one, or when
                    // clamping stored something different from what the caller passed.
                    OnPropertyChanged("ID");
                }
            }
        }

		/// <summary>
		/// Gets or sets the array of Input objects within the configuration.
		/// </summary>
		public CInput[] Inputs
		{
		    get { return _Inputs; }
		    // Stores the caller's array itself, not a copy, and takes the count from its length.
		    // Element changes made later through either reference are seen by this config. A null
		    // value is first assigned to the field and then throws NullReferenceException on
		    // Length, leaving the old count in place.
		    set { _Inputs = value; _InputsCount = (uint)value.Length; }
		}

		/// <summary>
		/// Gets or sets the array of Microphone objects within the configuration.
		/// </summary>
		public CMicrophone[] Microphones
		{
		    get { return _Microphones; }
		    // Same pattern as Inputs: the count field always follows value.Length, and the array
		    // instance is shared with the caller.
		    set { _Microphones = value; _MicrophonesCount = (uint)value.Length; }
		}

		/// <summary>
		/// Gets or sets the array of Output objects within the configuration.
		/// </summary>
		public COutput[] Outputs
		{
		    get { return _Outputs; }
		    set { _Outputs = value; _OutputsCount = (uint)value.Length; }
		}

		/// <summary>
		/// Gets or sets the array of TelcoReceive objects within the configuration.
		/// </summary>
		public CTelcoReceive[] TelcoReceives
		{
		    get { return _TelcoReceives; }
		    set { _TelcoReceives = value; _TelcoReceivesCount = (uint)value.Length; }
		}

		/// <summary>
		/// Gets or sets the array of TelcoTransmit objects within the configuration.
		/// </summary>
		public CTelcoTransmit[] TelcoTransmits
		{
		    get { return _TelcoTransmits; }
		    set { _TelcoTransmits = value; _TelcoTransmitsCount = (uint)value.Length; }
		}

		/// <summary>
		/// Gets or sets the array of Submix objects within the configuration.
		/// </summary>
		public CSubmix[] Submixes
		{
		    get { return _Submixes; }
		    set { _Submixes = value; _SubmixesCount = (uint)value.Length; }
		}

		/// <summary>
		/// Gets or sets the array of Fader objects within the configuration.
		/// </summary>
		public CFader[] Faders
		{
		    get { return _Faders; }
		    set { _Faders = value; _FadersCount = (uint)value.Length; }
		}

		/// <summary>
		/// Gets or sets the array of GatingGroupProps objects within the configuration.
		/// </summary>
		public CGatingGroupProps[] GatingGroupPropsObjs
		{
		    get { return _GatingGroupPropsObjs; }
		    set { _GatingGroupPropsObjs = value; _GatingGroupPropsObjsCount = (uint)value.Length; }
		}

		/// <summary>
		/// Gets or sets the array of Crosspoint objects within the configuration.
		/// </summary>
		public CCrosspoint[] Crosspoints
		{
		    get { return _Crosspoints; }
		    set { _Crosspoints = value; _CrosspointsCount = (uint)value.Length; }
		}

		/// <summary>
		/// Gets or sets the array of BasicMicrophone objects within the configuration.
		/// </summary>
		public CBasicMicrophone[] BasicMicrophones
		{
		    get { return _BasicMicrophones; }
		    set { _BasicMicrophones = value; _BasicMicrophonesCount = (uint)value.Length; }
		}

		/// <summary>
		/// Gets or sets the location ID portion of config's config portion for the configuration.
		/// </summary>
		public CLocationID LocationID
		{
		    get { return _LocationID; }
		    // No copy and no notification: the given CLocationID becomes shared with the caller.
		    // SetLocationNodes and SetDefaultValues later modify that same object in place.
		    // GetLocalObject, SetLocationNodes, Equals and GetPayloadData all dereference this
		    // value without checking it.
		    set { _LocationID = value; }
		}

		/// <summary>
		/// Gets or sets the array of DanteInput objects within the configuration.
		/// </summary>
		public CDanteInput[] DanteInput
		{
		    get { return _DanteInput; }
		    // Same pattern as the other array setters. In the serialized layout, this count is the
		    // first field after the location payload.
		    set { _DanteInput = value; _DanteInputCount = (uint)value.Length; }
		}

		/// <summary>
		/// Gets or sets the array of AECRef objects within the configuration.
		/// </summary>
		public CAECRef[] AECRefs
		{
		    get { return _AECRefs; }
		    set { _AECRefs = value; _AECRefsCount = (uint)value.Length; }
		}

		/// <summary>
		/// Gets or sets the array of EventAction objects within the configuration.
		/// </summary>
		public CEventAction[] EventActions
		{
		    get { return _EventActions; }
		    set { _EventActions = value; _EventActionsCount = (uint)value.Length; }
		}

		/// <summary>
		/// Gets or sets the array of OutputGR objects within the configuration.
		/// </summary>
		public COutputGR[] OutputGRs
		{
		    get { return _OutputGRs; }
		    set { _OutputGRs = value; _OutputGRsCount = (uint)value.Length; }
		}

		/// <summary>
		/// Gets or sets the array of ConvergeMatrixEvent objects within the configuration.
		/// </summary>
		public CConvergeMatrixEvent[] ConvergeMatrixEvents
		{
		    get { return _ConvergeMatrixEvents; }
		    // Setting this array updates its count for serialization and comparison, but location
		    // lookups still do not search its elements.
		    set { _ConvergeMatrixEvents = value; _ConvergeMatrixEventsCount = (uint)value.Length; }
		}

		/// <summary>
		/// Gets or sets the array of DanteOutput objects within the configuration.
		/// </summary>
		public CDanteOutput[] DanteOutput
		{
		    get { return _DanteOutput; }
		    set { _DanteOutput = value; _DanteOutputCount = (uint)value.Length; }
		}


        /// <summary>
        /// Maximum value for Name.
        /// </summary>
        public static uint Name_Max
        {
            // Upper bound that IsValidName applies to Name.Length. It is counted in UTF-16 code
            // units, not bytes, so 256 characters pass and 257 fail.
            get { return 256; }
        }

        /// <summary>
        /// Minimum value for Name.
        /// </summary>
        public static uint Name_Min
        {
            // Not read by IsValidName, which checks only for null and the upper bound.
            get { return 0; }
        }

        /// <summary>
        /// Default value for Name.
        /// </summary>
        public static uint Name_Default
        {
            get { return 1; }
        }

        /// <summary>
        /// Increment value to Name.
        /// </summary>
        public static uint Name_Increment
        {
            get { return 1; }
        }

        /// <summary>
        /// Decimal precision to Name.
        /// </summary>
        public static byte Name_Precision
        {
            get { return 1; }
        }

        /// <summary>
        /// Indicates whether Name is a read only property.
        /// </summary>
        public static bool Name_ReadOnly
        {
            // Constant metadata. Neither the Name nor the ID setter consults the ReadOnly flags;
            // both accept writes.
            get { return false; }
        }
        /// <summary>
        /// Number of Name properties, 0 if not an array.
        /// </summary>
        public static uint Name_ArrayCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Description of Name.
        /// </summary>
        public static string Name_Description
        {
            get { return "Name is the user defined name that will be given to an object."; }
        }

        /// <summary>
        /// ID of Name.
        /// </summary>
        public static uint Name_PropertyID
        {
            // Property identifier 0 is the case label GetValue and SetValue switch on to reach
            // Name.
            get { return 0;  }
        }

        /// <summary>
        /// Maximum value for ID.
        /// </summary>
        public static uint ID_Max
        {
            // Clamp ceiling for the ID setter and upper bound in IsValidID. A larger uint assigned
            // to ID is lowered to this value rather than rejected.
            get { return 4294967000;
    }
        }

        /// <summary>
        /// Minimum value for ID.
        /// </summary>
        public static uint ID_Min
        {
            // Clamp floor and lower bound for ID. At 0 it can never reject an unsigned value.
            get { return 0; }
        }

        /// <summary>
        /// Default value for ID.
        /// </summary>
        public static uint ID_Default
        {
            get { return 0; }
        }

        /// <summary>
        /// Increment value to ID.
        /// </summary>
        public static uint ID_Increment
        {
            // Step used by IsValidID's modulo test. With a step of 1, every ID within range
            // passes.
            get { return 1; }
        }

        /// <summary>
        /// Decimal precision to ID.
        /// </summary>
        public static byte ID_Precision
        {
            get { return 1; }
        }

        /// <summary>
        /// Indicates whether ID is a read only property.
        /// </summary>
        public static bool ID_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Number of ID properties, 0 if not an array.
        /// </summary>
        public static uint ID_ArrayCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Description of ID.
        /// </summary>
        public static string ID_Description
        {
            get { return "ID is a value that will uniquely identify an object."; }
        }

        /// <summary>
        /// ID of ID.
        /// </summary>
        public static uint ID_PropertyID
        {
            // 154 is 0x9A, the case label GetValue and SetValue use for ID.
            get { return 154;  }
        }


        #endregion

        #region public methods

        /// <summary>
        /// Set all values to their defaults.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Name and ID go through their setters, so each raises PropertyChanged when
            // notifications are on. On a live object this reset is visible to handlers, unlike the
            // call from the constructor.
            Name = "";
            ID = 0;
			// Each count is reset to 0 before its array is rebuilt, so every fill loop in this
			// method runs zero times. The loop bodies, which would number elements 0, 1, 2 and so
			// on through their ID setters, take effect only if one of these counts is set to a
			// nonzero value.
			_InputsCount = 0;
			// The assignment goes through the property setter, which sets _InputsCount again from
			// Length, here 0.
			Inputs = new CInput[_InputsCount];
			for (int i = 0; i < _Inputs.Length; ++i)
			{
				Inputs[i] = new CInput();
				Inputs[i].ID = (uint)i;
			}
			_MicrophonesCount = 0;
			Microphones = new CMicrophone[_MicrophonesCount];
			for (int i = 0; i < _Microphones.Length; ++i)
			{
				Microphones[i] = new CMicrophone();
				Microphones[i].ID = (uint)i;
			}
			_OutputsCount = 0;
			Outputs = new COutput[_OutputsCount];
			for (int i = 0; i < _Outputs.Length; ++i)
			{
				Outputs[i] = new COutput();
				Outputs[i].ID = (uint)i;
			}
			_TelcoReceivesCount = 0;
			TelcoReceives = new CTelcoReceive[_TelcoReceivesCount];
			for (int i = 0; i < _TelcoReceives.Length; ++i)
			{
				TelcoReceives[i] = new CTelcoReceive();
				TelcoReceives[i].ID = (uint)i;
			}
			_TelcoTransmitsCount = 0;
			TelcoTransmits = new CTelcoTransmit[_TelcoTransmitsCount];
			for (int i = 0; i < _TelcoTransmits.Length; ++i)
			{
				TelcoTransmits[i] = new CTelcoTransmit();
				TelcoTransmits[i].ID = (uint)i;
			}
			_SubmixesCount = 0;
			Submixes = new CSubmix[_SubmixesCount];
			for (int i = 0; i < _Submixes.Length; ++i)
			{
				Submixes[i] = new CSubmix();
				Submixes[i].ID = (uint)i;
			}
			_FadersCount = 0;
			Faders = new CFader[_FadersCount];
			for (int i = 0; i < _Faders.Length; ++i)
			{
				Faders[i] = new CFader();
				Faders[i].ID = (uint)i;
			}
			_GatingGroupPropsObjsCount = 0;
			GatingGroupPropsObjs = new CGatingGroupProps[_GatingGroupPropsObjsCount];
			for (int i = 0; i < _GatingGroupPropsObjs.Length; ++i)
			{
				GatingGroupPropsObjs[i] = new CGatingGroupProps();
				GatingGroupPropsObjs[i].ID = (uint)i;
			}
			_CrosspointsCount = 0;
			Crosspoints = new CCrosspoint[_CrosspointsCount];
			for (int i = 0; i < _Crosspoints.Length; ++i)
			{
				Crosspoints[i] = new CCrosspoint();
				Crosspoints[i].ID = (uint)i;
			}
			_BasicMicrophonesCount = 0;
			BasicMicrophones = new CBasicMicrophone[_BasicMicrophonesCount];
			for (int i = 0; i < _BasicMicrophones.Length; ++i)
			{
				BasicMicrophones[i] = new CBasicMicrophone();
				BasicMicrophones[i].ID = (uint)i;
			}
			// LocationID is reset in place rather than replaced, so any other holder of this
			// CLocationID instance sees the reset too.
			LocationID.SetDefaultValues();
			_DanteInputCount = 0;
			DanteInput = new CDanteInput[_DanteInputCount];
			for (int i = 0; i < _DanteInput.Length; ++i)
			{
				DanteInput[i] = new CDanteInput();
				DanteInput[i].ID = (uint)i;
			}
			_AECRefsCount = 0;
			AECRefs = new CAECRef[_AECRefsCount];
			for (int i = 0; i < _AECRefs.Length; ++i)
			{
				AECRefs[i] = new CAECRef();
				AECRefs[i].ID = (uint)i;
			}
			_EventActionsCount = 0;
			EventActions = new CEventAction[_EventActionsCount];
			for (int i = 0; i < _EventActions.Length; ++i)
			{
				EventActions[i] = new CEventAction();
				EventActions[i].ID = (uint)i;
			}
			_OutputGRsCount = 0;
			OutputGRs = new COutputGR[_OutputGRsCount];
			for (int i = 0; i < _OutputGRs.Length; ++i)
			{
				OutputGRs[i] = new COutputGR();
				OutputGRs[i].ID = (uint)i;
			}
			_ConvergeMatrixEventsCount = 0;
			ConvergeMatrixEvents = new CConvergeMatrixEvent[_ConvergeMatrixEventsCount];
			// This loop creates elements without assigning them IDs; with a count of 0 it does not
			// run.
			for (int i = 0; i < _ConvergeMatrixEvents.Length; ++i)
			{
				ConvergeMatrixEvents[i] = new CConvergeMatrixEvent();
			}
			_DanteOutputCount = 0;
			DanteOutput = new CDanteOutput[_DanteOutputCount];
			for (int i = 0; i < _DanteOutput.Length; ++i)
			{
				DanteOutput[i] = new CDanteOutput();
				DanteOutput[i].ID = (uint)i;
			}
		}

        /// <summary>
        /// Set the classes properties with the values of the passed in configuration.
        /// </summary>
        /// <param name="config">Configuration to copy.</param>
        public void SetValues(CConfig config)
        {
            // Name and ID use their setters, so validation, clamping and PropertyChanged apply
            // exactly as for a caller's own assignment. Arrays and LocationID are replaced without
            // any notification.
            Name = config.Name;
            ID = config.ID;

			// Each array becomes a new instance filled through the element type's copy
			// constructor, so the two configs share no array. Whether elements share inner state
			// is up to those constructors. A null array in config throws on Length partway
			// through, leaving the fields copied before it already replaced.
			Inputs = new CInput[config.Inputs.Length];
			for (int i = 0; i < Inputs.Length; ++i)
			{
				Inputs[i] = new CInput(config.Inputs[i]);
			}
			Microphones = new CMicrophone[config.Microphones.Length];
			for (int i = 0; i < Microphones.Length; ++i)
			{
				Microphones[i] = new CMicrophone(config.Microphones[i]);
			}
			Outputs = new COutput[config.Outputs.Length];
			for (int i = 0; i < Outputs.Length; ++i)
			{
				Outputs[i] = new COutput(config.Outputs[i]);
			}
			TelcoReceives = new CTelcoReceive[config.TelcoReceives.Length];
			for (int i = 0; i < TelcoReceives.Length; ++i)
			{
				TelcoReceives[i] = new CTelcoReceive(config.TelcoReceives[i]);
			}
			TelcoTransmits = new CTelcoTransmit[config.TelcoTransmits.Length];
			for (int i = 0; i < TelcoTransmits.Length; ++i)
			{
				TelcoTransmits[i] = new CTelcoTransmit(config.TelcoTransmits[i]);
			}
			Submixes = new CSubmix[config.Submixes.Length];
			for (int i = 0; i < Submixes.Length; ++i)
			{
				Submixes[i] = new CSubmix(config.Submixes[i]);
			}
			Faders = new CFader[config.Faders.Length];
			for (int i = 0; i < Faders.Length; ++i)
			{
				Faders[i] = new CFader(config.Faders[i]);
			}
			GatingGroupPropsObjs = new CGatingGroupProps[config.GatingGroupPropsObjs.Length];
			for (int i = 0; i < GatingGroupPropsObjs.Length; ++i)
			{
				GatingGroupPropsObjs[i] = new CGatingGroupProps(config.GatingGroupPropsObjs[i]);
			}
			Crosspoints = new CCrosspoint[config.Crosspoints.Length];
			for (int i = 0; i < Crosspoints.Length; ++i)
			{
				Crosspoints[i] = new CCrosspoint(config.Crosspoints[i]);
			}
			BasicMicrophones = new CBasicMicrophone[config.BasicMicrophones.Length];
			for (int i = 0; i < BasicMicrophones.Length; ++i)
			{
				BasicMicrophones[i] = new CBasicMicrophone(config.BasicMicrophones[i]);
			}
			// LocationID becomes a copy of the source's. When SetLocalObject copies a config in at
			// an exact match, the target therefore ends up with the incoming config's location
			// path, not its own.
			LocationID = new CLocationID(config.LocationID);
			DanteInput = new CDanteInput[config.DanteInput.Length];
			for (int i = 0; i < DanteInput.Length; ++i)
			{
				DanteInput[i] = new CDanteInput(config.DanteInput[i]);
			}
			AECRefs = new CAECRef[config.AECRefs.Length];
			for (int i = 0; i < AECRefs.Length; ++i)
			{
				AECRefs[i] = new CAECRef(config.AECRefs[i]);
			}
			EventActions = new CEventAction[config.EventActions.Length];
			for (int i = 0; i < EventActions.Length; ++i)
			{
				EventActions[i] = new CEventAction(config.EventActions[i]);
			}
			OutputGRs = new COutputGR[config.OutputGRs.Length];
			for (int i = 0; i < OutputGRs.Length; ++i)
			{
				OutputGRs[i] = new COutputGR(config.OutputGRs[i]);
			}
			ConvergeMatrixEvents = new CConvergeMatrixEvent[config.ConvergeMatrixEvents.Length];
			for (int i = 0; i < ConvergeMatrixEvents.Length; ++i)
			{
				ConvergeMatrixEvents[i] = new CConvergeMatrixEvent(config.ConvergeMatrixEvents[i]);
			}
			DanteOutput = new CDanteOutput[config.DanteOutput.Length];
			for (int i = 0; i < DanteOutput.Length; ++i)
			{
				DanteOutput[i] = new CDanteOutput(config.DanteOutput[i]);
			}
        }

	    /// <summary>
        /// Determines if the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="other">The Object to compare with the current Object.</param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            // The type test comes first, so a null or non-CConfig argument returns false before
            // any cast. After that, it compares Name with string equality, ID, each array by
            // length and element Equals, and LocationID, stopping at the first difference. It
            // reads the array fields directly, so the count fields are not compared.
            return (other is CConfig)
                   && _Config.Name == ((CConfig)other)._Config.Name
                   && _Config.ID == ((CConfig)other)._Config.ID
				   && InputsEquals(((CConfig)other)._Inputs)
				   && MicrophonesEquals(((CConfig)other)._Microphones)
				   && OutputsEquals(((CConfig)other)._Outputs)
				   && TelcoReceivesEquals(((CConfig)other)._TelcoReceives)
				   && TelcoTransmitsEquals(((CConfig)other)._TelcoTransmits)
				   && SubmixesEquals(((CConfig)other)._Submixes)
				   && FadersEquals(((CConfig)other)._Faders)
				   && GatingGroupPropsObjsEquals(((CConfig)other)._GatingGroupPropsObjs)
				   && CrosspointsEquals(((CConfig)other)._Crosspoints)
				   && BasicMicrophonesEquals(((CConfig)other)._BasicMicrophones)
				   && _LocationID.Equals(((CConfig)other)._LocationID)
				   && DanteInputEquals(((CConfig)other)._DanteInput)
				   && AECRefsEquals(((CConfig)other)._AECRefs)
				   && EventActionsEquals(((CConfig)other)._EventActions)
				   && OutputGRsEquals(((CConfig)other)._OutputGRs)
				   && ConvergeMatrixEventsEquals(((CConfig)other)._ConvergeMatrixEvents)
				   && DanteOutputEquals(((CConfig)other)._DanteOutput)
            ;
        }

        /// <summary>
        /// Serves as a hash function for this Object.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        /// <summary>
		/// Returns the name of this instance, or the fully qualified type name if the name is empty.
		/// </summary>
		/// <returns>A String containing the name or the fully qualified type name.</returns>
        public override string ToString()
        {
            string returnValue = Name;
            if (returnValue == string.Empty)
                returnValue = base.ToString();
            return returnValue;
        }
        
        /// <summary>
        /// Tests whether the configuration members are still valid.
        /// </summary>
        /// <returns></returns>
        public virtual bool IsValid()
        {
            return  IsValidName(_Config.Name)
                || IsValidID(_Config.ID)
            ;
        }

        #region IConfig Members

		/// <summary>
		/// Serializes the Configuration properties
		/// </summary>
		/// <param name="payload">SPayload to serialize.</param>
		/// <returns>true if sucessful, false if fails.</returns>
		public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            // Returns false instead of throwing: any exception from a child serializer, a packet
            // helper or a copy that overruns the buffer lands in the catch. The out payload is
            // initialized before the try, so on failure it may still carry a partly written
            // buffer.
            bool ret = true;
            // The Config header type is what SetPayloadData checks first when reading; a payload
            // of any other type is rejected there.
            C1Packet.InitPayload(out payload,(ushort)Constants.EPayloadType.Config,3);
            try
            {
                // The name travels first as a nested payload with its own header. The reader takes
                // it back with ByteArrayToPayload, which moves past it as a unit before the raw ID
                // bytes.
                C1Packet.SPayload cnfg1payload = C1Packet.CreateStringPayload(_Config.Name, 0);
				// First pass: every child serializes into its own SPayload, and payloadSubSize
				// sums their Header.PayloadLength values. This lets the output buffer be sized
				// exactly before anything is copied. The location payload is not summed here but
				// added separately in the size formula.
				uint payloadSubSize = 0;
				C1Packet.SPayload[] inputsPayload = new C1Packet.SPayload[_Inputs.Length];
				for (int i = 0; i < _Inputs.Length; ++i)
				{
					// Each child fills its slot through the out parameter. An exception from any
					// child ends the whole method with false.
					_Inputs[i].GetPayloadData(out inputsPayload[i]);
					payloadSubSize += inputsPayload[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] microphonesPayload = new C1Packet.SPayload[_Microphones.Length];
				for (int i = 0; i < _Microphones.Length; ++i)
				{
					_Microphones[i].GetPayloadData(out microphonesPayload[i]);
					payloadSubSize += microphonesPayload[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] outputsPayload = new C1Packet.SPayload[_Outputs.Length];
				for (int i = 0; i < _Outputs.Length; ++i)
				{
					_Outputs[i].GetPayloadData(out outputsPayload[i]);
					payloadSubSize += outputsPayload[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] telcoReceivesPayload = new C1Packet.SPayload[_TelcoReceives.Length];
				for (int i = 0; i < _TelcoReceives.Length; ++i)
				{
					_TelcoReceives[i].GetPayloadData(out telcoReceivesPayload[i]);
					payloadSubSize += telcoReceivesPayload[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] telcoTransmitsPayload = new C1Packet.SPayload[_TelcoTransmits.Length];
				for (int i = 0; i < _TelcoTransmits.Length; ++i)
				{
					_TelcoTransmits[i].GetPayloadData(out telcoTransmitsPayload[i]);
					payloadSubSize += telcoTransmitsPayload[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] submixesPayload = new C1Packet.SPayload[_Submixes.Length];
				for (int i = 0; i < _Submixes.Length; ++i)
				{
					_Submixes[i].GetPayloadData(out submixesPayload[i]);
					payloadSubSize += submixesPayload[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] fadersPayload = new C1Packet.SPayload[_Faders.Length];
				for (int i = 0; i < _Faders.Length; ++i)
				{
					_Faders[i].GetPayloadData(out fadersPayload[i]);
					payloadSubSize += fadersPayload[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] gatingGroupPropsObjsPayload = new C1Packet.SPayload[_GatingGroupPropsObjs.Length];
				for (int i = 0; i < _GatingGroupPropsObjs.Length; ++i)
				{
					_GatingGroupPropsObjs[i].GetPayloadData(out gatingGroupPropsObjsPayload[i]);
					payloadSubSize += gatingGroupPropsObjsPayload[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] crosspointsPayload = new C1Packet.SPayload[_Crosspoints.Length];
				for (int i = 0; i < _Crosspoints.Length; ++i)
				{
					_Crosspoints[i].GetPayloadData(out crosspointsPayload[i]);
					payloadSubSize += crosspointsPayload[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] basicMicrophonesPayload = new C1Packet.SPayload[_BasicMicrophones.Length];
				for (int i = 0; i < _BasicMicrophones.Length; ++i)
				{
					_BasicMicrophones[i].GetPayloadData(out basicMicrophonesPayload[i]);
					payloadSubSize += basicMicrophonesPayload[i].Header.PayloadLength;
				}
				// The location is a single nested payload with no count in front of it, unlike the
				// arrays on either side of it.
				C1Packet.SPayload locationPayload;
				_LocationID.GetPayloadData(out locationPayload);
				C1Packet.SPayload[] danteInputPayload = new C1Packet.SPayload[_DanteInput.Length];
				for (int i = 0; i < _DanteInput.Length; ++i)
				{
					_DanteInput[i].GetPayloadData(out danteInputPayload[i]);
					payloadSubSize += danteInputPayload[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] aECRefsPayload = new C1Packet.SPayload[_AECRefs.Length];
				for (int i = 0; i < _AECRefs.Length; ++i)
				{
					_AECRefs[i].GetPayloadData(out aECRefsPayload[i]);
					payloadSubSize += aECRefsPayload[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] eventActionsPayload = new C1Packet.SPayload[_EventActions.Length];
				for (int i = 0; i < _EventActions.Length; ++i)
				{
					_EventActions[i].GetPayloadData(out eventActionsPayload[i]);
					payloadSubSize += eventActionsPayload[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] outputGRsPayload = new C1Packet.SPayload[_OutputGRs.Length];
				for (int i = 0; i < _OutputGRs.Length; ++i)
				{
					_OutputGRs[i].GetPayloadData(out outputGRsPayload[i]);
					payloadSubSize += outputGRsPayload[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] convergeMatrixEventsPayload = new C1Packet.SPayload[_ConvergeMatrixEvents.Length];
				for (int i = 0; i < _ConvergeMatrixEvents.Length; ++i)
				{
					_ConvergeMatrixEvents[i].GetPayloadData(out convergeMatrixEventsPayload[i]);
					payloadSubSize += convergeMatrixEventsPayload[i].Header.PayloadLength;
				}
				C1Packet.SPayload[] danteOutputPayload = new C1Packet.SPayload[_DanteOutput.Length];
				for (int i = 0; i < _DanteOutput.Length; ++i)
				{
					_DanteOutput[i].GetPayloadData(out danteOutputPayload[i]);
					payloadSubSize += danteOutputPayload[i].Header.PayloadLength;
				}

                // The second pass writes at offset, which should end exactly at totalBytesNeeded.
                // Offsets advance by each sub-payload's Header.PayloadLength, so that value must
                // equal the length of the array PayloadToByteArray returns. Otherwise later data
                // lands in the wrong place, or CopyTo throws into the catch.
                uint offset = 0;

                // Size = name payload + 4 for the ID + 4 for each of the 16 array counts +
                // location payload + all element payloads, which is 17 four-byte fields in all.
                // With every array empty, a 20-byte name payload and a 30-byte location payload,
                // the total is 20 + 68 + 30 = 118 bytes.
                uint totalBytesNeeded = cnfg1payload.Header.PayloadLength + 
													4 + 4 + 
													4 + 4 + 
													4 + 4 + 
													4 + 4 + 
													4 + 4 + 
													4 + locationPayload.Header.PayloadLength + 
													4 + 4 + 
													4 + 4 + 
													4 + 4 + 
													payloadSubSize;

				payload.Payload = new byte[totalBytesNeeded];

	            // Writes follow the exact order SetPayloadData reads. First come the name and ID.
	            // Then each of Inputs, Microphones, Outputs, TelcoReceives, TelcoTransmits,
	            // Submixes, Faders, GatingGroupPropsObjs, Crosspoints and BasicMicrophones writes
	            // a count and its elements. Next comes the location, and then a count and elements
	            // for each of DanteInput, AECRefs, EventActions, OutputGRs, ConvergeMatrixEvents
	            // and DanteOutput. Reordering either side alone breaks parsing.
	            C1Packet.PayloadToByteArray(cnfg1payload).CopyTo(payload.Payload, offset);
                offset += cnfg1payload.Header.PayloadLength;
				// BitConverter writes the uint as four bytes in the machine's byte order. The
				// reader uses BitConverter.ToUInt32 the same way, so both ends must share
				// endianness.
				BitConverter.GetBytes(_Config.ID).CopyTo(payload.Payload, offset);
				offset += 4;
				// The count comes from _InputsCount, not inputsPayload.Length. The setters keep
				// the two equal; if they differed, the reader would consume the wrong number of
				// element payloads and every later field would shift.
				BitConverter.GetBytes(_InputsCount).CopyTo(payload.Payload, offset);
				offset += 4;
				for (int i = 0; i < inputsPayload.Length; ++i)
				{
					// Elements are copied in array order, so the reader rebuilds each one at the
					// same index.
					C1Packet.PayloadToByteArray(inputsPayload[i]).CopyTo(payload.Payload, offset);
					offset += inputsPayload[i].Header.PayloadLength;
				}
				BitConverter.GetBytes(_MicrophonesCount).CopyTo(payload.Payload, offset);
				offset += 4;
				for (int i = 0; i < microphonesPayload.Length; ++i)
				{
					C1Packet.PayloadToByteArray(microphonesPayload[i]).CopyTo(payload.Payload, offset);
					offset += microphonesPayload[i].Header.PayloadLength;
				}
				BitConverter.GetBytes(_OutputsCount).CopyTo(payload.Payload, offset);
				offset += 4;
				for (int i = 0; i < outputsPayload.Length; ++i)
				{
					C1Packet.PayloadToByteArray(outputsPayload[i]).CopyTo(payload.Payload, offset);
					offset += outputsPayload[i].Header.PayloadLength;
				}
				BitConverter.GetBytes(_TelcoReceivesCount).CopyTo(payload.Payload, offset);
				offset += 4;
				for (int i = 0; i < telcoReceivesPayload.Length; ++i)
				{
					C1Packet.PayloadToByteArray(telcoReceivesPayload[i]).CopyTo(payload.Payload, offset);
					offset += telcoReceivesPayload[i].Header.PayloadLength;
				}
				BitConverter.GetBytes(_TelcoTransmitsCount).CopyTo(payload.Payload, offset);
				offset += 4;
				for (int i = 0; i < telcoTransmitsPayload.Length; ++i)
				{
					C1Packet.PayloadToByteArray(telcoTransmitsPayload[i]).CopyTo(payload.Payload, offset);
					offset += telcoTransmitsPayload[i].Header.PayloadLength;
				}
				BitConverter.GetBytes(_SubmixesCount).CopyTo(payload.Payload, offset);
				offset += 4;
				for (int i = 0; i < submixesPayload.Length; ++i)
				{
					C1Packet.PayloadToByteArray(submixesPayload[i]).CopyTo(payload.Payload, offset);
					offset += submixesPayload[i].Header.PayloadLength;
				}
				BitConverter.GetBytes(_FadersCount).CopyTo(payload.Payload, offset);
				offset += 4;
				for (int i = 0; i < fadersPayload.Length; ++i)
				{
					C1Packet.PayloadToByteArray(fadersPayload[i]).CopyTo(payload.Payload, offset);
					offset += fadersPayload[i].Header.PayloadLength;
				}
				BitConverter.GetBytes(_GatingGroupPropsObjsCount).CopyTo(payload.Payload, offset);
				offset += 4;
				for (int i = 0; i < gatingGroupPropsObjsPayload.Length; ++i)
				{
					C1Packet.PayloadToByteArray(gatingGroupPropsObjsPayload[i]).CopyTo(payload.Payload, offset);
					offset += gatingGroupPropsObjsPayload[i].Header.PayloadLength;
				}
				BitConverter.GetBytes(_CrosspointsCount).CopyTo(payload.Payload, offset);
				offset += 4;
				for (int i = 0; i < crosspointsPayload.Length; ++i)
				{
					C1Packet.PayloadToByteArray(crosspointsPayload[i]).CopyTo(payload.Payload, offset);
					offset += crosspointsPayload[i].Header.PayloadLength;
				}
				BitConverter.GetBytes(_BasicMicrophonesCount).CopyTo(payload.Payload, offset);
				offset += 4;
				for (int i = 0; i < basicMicrophonesPayload.Length; ++i)
				{
					C1Packet.PayloadToByteArray(basicMicrophonesPayload[i]).CopyTo(payload.Payload, offset);
					offset += basicMicrophonesPayload[i].Header.PayloadLength;
				}
				// The location payload is placed here, after the BasicMicrophones elements and
				// before the DanteInput count, with no count of its own, matching the read side.
				C1Packet.PayloadToByteArray(locationPayload).CopyTo(payload.Payload, offset);
				offset += locationPayload.Header.PayloadLength;
				BitConverter.GetBytes(_DanteInputCount).CopyTo(payload.Payload, offset);
				offset += 4;
				for (int i = 0; i < danteInputPayload.Length; ++i)
				{
					C1Packet.PayloadToByteArray(danteInputPayload[i]).CopyTo(payload.Payload, offset);
					offset += danteInputPayload[i].Header.PayloadLength;
				}
				BitConverter.GetBytes(_AECRefsCount).CopyTo(payload.Payload, offset);
				offset += 4;
				for (int i = 0; i < aECRefsPayload.Length; ++i)
				{
					C1Packet.PayloadToByteArray(aECRefsPayload[i]).CopyTo(payload.Payload, offset);
					offset += aECRefsPayload[i].Header.PayloadLength;
				}
				BitConverter.GetBytes(_EventActionsCount).CopyTo(payload.Payload, offset);
				offset += 4;
				for (int i = 0; i < eventActionsPayload.Length; ++i)
				{
					C1Packet.PayloadToByteArray(eventActionsPayload[i]).CopyTo(payload.Payload, offset);
					offset += eventActionsPayload[i].Header.PayloadLength;
				}
				BitConverter.GetBytes(_OutputGRsCount).CopyTo(payload.Payload, offset);
				offset += 4;
				for (int i = 0; i < outputGRsPayload.Length; ++i)
				{
					C1Packet.PayloadToByteArray(outputGRsPayload[i]).CopyTo(payload.Payload, offset);
					offset += outputGRsPayload[i].Header.PayloadLength;
				}
				BitConverter.GetBytes(_ConvergeMatrixEventsCount).CopyTo(payload.Payload, offset);
				offset += 4;
				for (int i = 0; i < convergeMatrixEventsPayload.Length; ++i)
				{
					C1Packet.PayloadToByteArray(convergeMatrixEventsPayload[i]).CopyTo(payload.Payload, offset);
					offset += convergeMatrixEventsPayload[i].Header.PayloadLength;
				}
				BitConverter.GetBytes(_DanteOutputCount).CopyTo(payload.Payload, offset);
				offset += 4;
				for (int i = 0; i < danteOutputPayload.Length; ++i)
				{
					C1Packet.PayloadToByteArray(danteOutputPayload[i]).CopyTo(payload.Payload, offset);
					offset += danteOutputPayload[i].Header.PayloadLength;
				}
                // Called only after every byte of the body has been copied into payload.Payload.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

		/// <summary>
		/// Deserializes the passed in payload.
		/// </summary>
		/// <param name="payload">SPayload to deserialize.</param>
		/// <param name="isCopy">If TRUE, don't copy the ID from the property map into the config (Upload).</param>
		/// <param name="sendNotifications">If FALSE, then don't send any notifications</param>
		public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            // Returns false for a wrong payload type, for any element that fails to parse, and for
            // any exception. Only an exception stops the parse early.
            bool ret = true;
            // A payload of any other type is refused before anything in this config changes.
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Config) // Config
            {

                // The code below mutates fields as it goes. An exception partway leaves the arrays
                // already read replaced and the rest untouched; the caller gets false but no
                // rollback.
                try
                {
                    // Notifications from this object stay off for the whole parse. The flag is
                    // restored at the end of the try block, where one "Config" change is raised,
                    // or in the catch.
                    if(!sendNotifications) _SendNotification = false;

                    // parsePtr indexes payload.Payload, and each read advances it.
                    // ByteArrayToPayload moves it past a whole nested payload, while
                    // ReadElementCount and the ID step each move it four bytes.
                    uint parsePtr = 0;
                    C1Packet.SPayload cnfg1Payload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
                    // With isCopy, the name, ID and location are read past but not applied. This
                    // config keeps its own identity while taking its children from the payload,
                    // and the pointer still moves so that later fields stay aligned.
                    if(!isCopy)
                    {
                        // The nested payload's body bytes are decoded as UTF-8 and passed through
                        // the Name setter, so a decoded name longer than Name_Max characters is
                        // ignored without error.
                        Name = Encoding.UTF8.GetString(cnfg1Payload.Payload);
                    }

					if (!isCopy)
					{
						// Read straight from the outer buffer at the current position, not as a
						// nested payload, matching the four raw bytes GetPayloadData writes after
						// the name.
						ID = BitConverter.ToUInt32(payload.Payload, (int)parsePtr);
					}
					// Advances even when isCopy skipped the read; dropping this step would shift
					// every later field by four bytes.
					parsePtr += 4;
					// ReadElementCount rejects a count larger than the bytes remaining, before the
					// array is allocated. A corrupt count therefore throws FormatException into
					// the catch instead of allocating a huge array.
					_InputsCount = ReadElementCount(payload.Payload, ref parsePtr);
					// The field is assigned directly and its count set from the payload, so the
					// two stay equal without the setter. The Inputs getter used in the loop
					// returns this new array.
					_Inputs = new CInput[_InputsCount];
					for (uint i = 0; i < _InputsCount; ++i)
					{
						// Each call consumes one element's nested payload and leaves parsePtr at
						// the start of the next element or the next count.
						C1Packet.SPayload inputsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
						// A fresh default element is created and then filled, so no element from
						// the previous array survives the parse.
						Inputs[i] = new CInput();
						// On a failed element the loop goes on, so every slot is filled and parsing
						// stays aligned. Later arrays are still filled while the result is false.
						if (!Inputs[i].SetPayloadData(inputsPayload, isCopy, sendNotifications))
						{
							ret = false;
							continue;
						}
					}
					// Every following array repeats the same count, allocate and fill steps, in
					// the order GetPayloadData wrote them.
					_MicrophonesCount = ReadElementCount(payload.Payload, ref parsePtr);
					_Microphones = new CMicrophone[_MicrophonesCount];
					for (uint i = 0; i < _MicrophonesCount; ++i)
					{
						C1Packet.SPayload microphonesPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
						Microphones[i] = new CMicrophone();
						if (!Microphones[i].SetPayloadData(microphonesPayload, isCopy, sendNotifications))
						{
							ret = false;
							continue;
						}
					}
					_OutputsCount = ReadElementCount(payload.Payload, ref parsePtr);
					_Outputs = new COutput[_OutputsCount];
					for (uint i = 0; i < _OutputsCount; ++i)
					{
						C1Packet.SPayload outputsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
						Outputs[i] = new COutput();
						if (!Outputs[i].SetPayloadData(outputsPayload, isCopy, sendNotifications))
						{
							ret = false;
							continue;
						}
					}
					_TelcoReceivesCount = ReadElementCount(payload.Payload, ref parsePtr);
					_TelcoReceives = new CTelcoReceive[_TelcoReceivesCount];
					for (uint i = 0; i < _TelcoReceivesCount; ++i)
					{
						C1Packet.SPayload telcoReceivesPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
						TelcoReceives[i] = new CTelcoReceive();
						if (!TelcoReceives[i].SetPayloadData(telcoReceivesPayload, isCopy, sendNotifications))
						{
							ret = false;
							continue;
						}
					}
					_TelcoTransmitsCount = ReadElementCount(payload.Payload, ref parsePtr);
					_TelcoTransmits = new CTelcoTransmit[_TelcoTransmitsCount];
					for (uint i = 0; i < _TelcoTransmitsCount; ++i)
					{
						C1Packet.SPayload telcoTransmitsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
						TelcoTransmits[i] = new CTelcoTransmit();
						if (!TelcoTransmits[i].SetPayloadData(telcoTransmitsPayload, isCopy, sendNotifications))
						{
							ret = false;
							continue;
						}
					}
					_SubmixesCount = ReadElementCount(payload.Payload, ref parsePtr);
					_Submixes = new CSubmix[_SubmixesCount];
					for (uint i = 0; i < _SubmixesCount; ++i)
					{
						C1Packet.SPayload submixesPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
						Submixes[i] = new CSubmix();
						if (!Submixes[i].SetPayloadData(submixesPayload, isCopy, sendNotifications))
						{
							ret = false;
							continue;
						}
					}
					_FadersCount = ReadElementCount(payload.Payload, ref parsePtr);
					_Faders = new CFader[_FadersCount];
					for (uint i = 0; i < _FadersCount; ++i)
					{
						C1Packet.SPayload fadersPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
						Faders[i] = new CFader();
						if (!Faders[i].SetPayloadData(fadersPayload, isCopy, sendNotifications))
						{
							ret = false;
							continue;
						}
					}
					_GatingGroupPropsObjsCount = ReadElementCount(payload.Payload, ref parsePtr);
					_GatingGroupPropsObjs = new CGatingGroupProps[_GatingGroupPropsObjsCount];
					for (uint i = 0; i < _GatingGroupPropsObjsCount; ++i)
					{
						C1Packet.SPayload gatingGroupPropsObjsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
						GatingGroupPropsObjs[i] = new CGatingGroupProps();
						if (!GatingGroupPropsObjs[i].SetPayloadData(gatingGroupPropsObjsPayload, isCopy, sendNotifications))
						{
							ret = false;
							continue;
						}
					}
					_CrosspointsCount = ReadElementCount(payload.Payload, ref parsePtr);
					_Crosspoints = new CCrosspoint[_CrosspointsCount];
					for (uint i = 0; i < _CrosspointsCount; ++i)
					{
						C1Packet.SPayload crosspointsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
						Crosspoints[i] = new CCrosspoint();
						if (!Crosspoints[i].SetPayloadData(crosspointsPayload, isCopy, sendNotifications))
						{
							ret = false;
							continue;
						}
					}
					_BasicMicrophonesCount = ReadElementCount(payload.Payload, ref parsePtr);
					_BasicMicrophones = new CBasicMicrophone[_BasicMicrophonesCount];
					for (uint i = 0; i < _BasicMicrophonesCount; ++i)
					{
						C1Packet.SPayload basicMicrophonesPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
						BasicMicrophones[i] = new CBasicMicrophone();
						if (!BasicMicrophones[i].SetPayloadData(basicMicrophonesPayload, isCopy, sendNotifications))
						{
							ret = false;
							continue;
						}
					}
					// The location has no count. It is always read to move parsePtr, but applied,
					// in place on the existing LocationID object, only when isCopy is false.
					C1Packet.SPayload locationPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
                    if(!isCopy)
                    {
						LocationID.SetPayloadData(locationPayload, isCopy, sendNotifications);
                    }
					_DanteInputCount = ReadElementCount(payload.Payload, ref parsePtr);
					_DanteInput = new CDanteInput[_DanteInputCount];
					for (uint i = 0; i < _DanteInputCount; ++i)
					{
						C1Packet.SPayload danteInputPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
						DanteInput[i] = new CDanteInput();
						if (!DanteInput[i].SetPayloadData(danteInputPayload, isCopy, sendNotifications))
						{
							ret = false;
							continue;
						}
					}
					_AECRefsCount = ReadElementCount(payload.Payload, ref parsePtr);
					_AECRefs = new CAECRef[_AECRefsCount];
					for (uint i = 0; i < _AECRefsCount; ++i)
					{
						C1Packet.SPayload aECRefsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
						AECRefs[i] = new CAECRef();
						if (!AECRefs[i].SetPayloadData(aECRefsPayload, isCopy, sendNotifications))
						{
							ret = false;
							continue;
						}
					}
					_EventActionsCount = ReadElementCount(payload.Payload, ref parsePtr);
					_EventActions = new CEventAction[_EventActionsCount];
					for (uint i = 0; i < _EventActionsCount; ++i)
					{
						C1Packet.SPayload eventActionsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
						EventActions[i] = new CEventAction();
						if (!EventActions[i].SetPayloadData(eventActionsPayload, isCopy, sendNotifications))
						{
							ret = false;
							continue;
						}
					}
					_OutputGRsCount = ReadElementCount(payload.Payload, ref parsePtr);
					_OutputGRs = new COutputGR[_OutputGRsCount];
					for (uint i = 0; i < _OutputGRsCount; ++i)
					{
						C1Packet.SPayload outputGRsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
						OutputGRs[i] = new COutputGR();
						if (!OutputGRs[i].SetPayloadData(outputGRsPayload, isCopy, sendNotifications))
						{
							ret = false;
							continue;
						}
					}
					_ConvergeMatrixEventsCount = ReadElementCount(payload.Payload, ref parsePtr);
					_ConvergeMatrixEvents = new CConvergeMatrixEvent[_ConvergeMatrixEventsCount];
					for (uint i = 0; i < _ConvergeMatrixEventsCount; ++i)
					{
						C1Packet.SPayload convergeMatrixEventsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
						ConvergeMatrixEvents[i] = new CConvergeMatrixEvent();
						if (!ConvergeMatrixEvents[i].SetPayloadData(convergeMatrixEventsPayload, isCopy, sendNotifications))
						{
							ret = false;
							continue;
						}
					}
					// This is the last array. The parse does not check that parsePtr reached the
					// end of the buffer, so trailing bytes are ignored.
					_DanteOutputCount = ReadElementCount(payload.Payload, ref parsePtr);
					_DanteOutput = new CDanteOutput[_DanteOutputCount];
					for (uint i = 0; i < _DanteOutputCount; ++i)
					{
						C1Packet.SPayload danteOutputPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref parsePtr);
						DanteOutput[i] = new CDanteOutput();
						if (!DanteOutput[i].SetPayloadData(danteOutputPayload, isCopy, sendNotifications))
						{
							ret = false;
							continue;
						}
					}
                    // When notifications were left on, the Name and ID setters have already raised
                    // their own events during the parse, so no summary event is sent.
                    if(!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("Config");
                    }
                }
                catch
                {
                    // No "Config" event is raised on this path, even though some fields may
                    // already hold new values.
                    ret = false;
                    if(!sendNotifications) _SendNotification = true;
                }
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Gives this config a location path and hands it to children. With addNode, the parent
        /// path in nodes is copied into a new array one slot longer, and a node for this config
        /// (its current ID, object type Config) goes last. For example, two parent nodes give a
        /// three-node path with Count 3. With addNode false, the existing LocationID.IDNode is
        /// reused as it is.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                // The node records the ID current at this call. A later ID change does not update
                // the path until SetLocationNodes runs again, so set ID first.
                CIDNode idn = new CIDNode();
                idn.ObjectID = ID;
                idn.Type = (ushort)Constants.EObjects.Config;
                // A new array is built, so the caller's nodes array is not modified, though the
                // CIDNode objects in it are now shared by both arrays.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; ++i)
                {
                    newNodes[i] = nodes[i];
                }
                newNodes[newNodes.Length - 1] = idn;
                LocationID.VersionNumber = 1;
                // Count is stored as a byte, so the cast keeps only the low eight bits of the path
                // length.
                LocationID.Count = (byte)newNodes.Length;
                LocationID.IDNode = newNodes;
                // TotalSize is measured by serializing the location after VersionNumber, Count and
                // IDNode are set, so it reflects the new path. Measuring any earlier would record
                // the old size.
                C1Packet.SPayload p;
                LocationID.GetPayloadData(out p);
                LocationID.TotalSize = p.Header.PayloadLength;
            }

            // Every child in these arrays receives this config's IDNode array, the same instance
            // for all of them.
            foreach (CInput l_Inputs in Inputs)
            {
                l_Inputs.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CMicrophone l_Microphones in Microphones)
            {
                l_Microphones.SetLocationNodes(LocationID.IDNode);
            }
            foreach (COutput l_Outputs in Outputs)
            {
                l_Outputs.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CTelcoReceive l_TelcoReceives in TelcoReceives)
            {
                l_TelcoReceives.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CTelcoTransmit l_TelcoTransmits in TelcoTransmits)
            {
                l_TelcoTransmits.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CSubmix l_Submixes in Submixes)
            {
                l_Submixes.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CFader l_Faders in Faders)
            {
                l_Faders.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CGatingGroupProps l_GatingGroupPropsObjs in GatingGroupPropsObjs)
            {
                l_GatingGroupPropsObjs.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CCrosspoint l_Crosspoints in Crosspoints)
            {
                l_Crosspoints.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CBasicMicrophone l_BasicMicrophones in BasicMicrophones)
            {
                l_BasicMicrophones.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CDanteInput l_DanteInput in DanteInput)
            {
                l_DanteInput.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CAECRef l_AECRefs in AECRefs)
            {
                l_AECRefs.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CEventAction l_EventActions in EventActions)
            {
                l_EventActions.SetLocationNodes(LocationID.IDNode);
            }
            foreach (COutputGR l_OutputGRs in OutputGRs)
            {
                l_OutputGRs.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CDanteOutput l_DanteOutput in DanteOutput)
            {
                l_DanteOutput.SetLocationNodes(LocationID.IDNode);
            }

        }

        /// <summary>
        /// Resolves a location by prefix. If this config's path is a prefix of locationid, an equal
        /// length returns this and a longer path asks the children. Example with this path [A,B]:
        /// [A,B] returns this, [A,B,C] goes to GetLocalObjectFromChild, and [A,X] or [A] returns
        /// null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object retVal = null;

            CLocationID thisId = LocationID;
            // The length test comes first, so that as long as each IDNode array holds Count nodes,
            // the loop stays inside both arrays.
            if (thisId.Count <= locationid.Count)
            {
                bool match = true;
                for (ushort i = 0; i < thisId.Count; ++i)
                {
                    if (!thisId.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    if (locationid.Count > thisId.Count)
                    {
                        retVal = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        // Exact length match: the path names this config itself.
                        retVal = this;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Uses the same prefix match as GetLocalObject. At an exact match, only a CConfig is
        /// applied, through SetValues, which replaces every field including LocationID. Any other
        /// object type at this level returns false and changes nothing.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool foundIt = false;

            CLocationID thisId = LocationID;
            if (thisId.Count <= locationid.Count)
            {
                bool match = true;
                for (ushort i = 0; i < thisId.Count; ++i)
                {
                    if (!thisId.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    if (locationid.Count > thisId.Count)
                    {
                        // For a longer path, the children are tried in turn, and the first one
                        // that accepts obj ends the search.
                        foundIt = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        if (obj is CConfig)
                        {
                            SetValues((CConfig)obj);
                            // This is the only place where SetLocalObject reports success for the
                            // config itself.
                            foundIt = true;
                        }
                    }
                }
            }
            return foundIt;
        }

        /// <summary>
        /// Finds the target object first, then reads from it. For this config, only property ids 0
        /// (Name) and 0x9A (ID) are answered. Any other id, or a location that matches nothing,
        /// returns null.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object retVal = null;
            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CConfig)
                {
                    switch (propertyid)
                    {
						case 0x00000000:
							{
								// Returned boxed as object; callers cast back to string for Name
								// or uint for ID.
								retVal = this.Name;
								break;
							}
						case 0x0000009A:
							{
								retVal = this.ID;
								break;
							}
                    }
                }
                else
                {
                    // Each branch passes the full locationid down so the child can resolve its own
                    // part of the path. The checks are independent ifs rather than else-if, so an
                    // object matching several types would be asked by each, and the last answer
                    // kept.
                    if (obj is CInput)
                    {
                        retVal = ((CInput)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CMicrophone)
                    {
                        retVal = ((CMicrophone)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is COutput)
                    {
                        retVal = ((COutput)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CTelcoReceive)
                    {
                        retVal = ((CTelcoReceive)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CTelcoTransmit)
                    {
                        retVal = ((CTelcoTransmit)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CSubmix)
                    {
                        retVal = ((CSubmix)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CFader)
                    {
                        retVal = ((CFader)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CGatingGroupProps)
                    {
                        retVal = ((CGatingGroupProps)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CCrosspoint)
                    {
                        retVal = ((CCrosspoint)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CBasicMicrophone)
                    {
                        retVal = ((CBasicMicrophone)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CDanteInput)
                    {
                        retVal = ((CDanteInput)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CAECRef)
                    {
                        retVal = ((CAECRef)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CEventAction)
                    {
                        retVal = ((CEventAction)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is COutputGR)
                    {
                        retVal = ((COutputGR)obj).GetValue(locationid, propertyid);
                    }
                    if (obj is CDanteOutput)
                    {
                        retVal = ((CDanteOutput)obj).GetValue(locationid, propertyid);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Uses the same resolution as GetValue. For this config, ids 0 and 0x9A go through the
        /// Name and ID setters, with their validation and clamping. The result is true whenever the
        /// location resolves to this config, including for an id the switch does not handle and for
        /// a name the setter ignores.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retVal = false;
            object obj = GetLocalObject(locationid);
            if (obj != null)
            {
                if (obj is CConfig)
                {
                    switch (propertyid)
                    {
						case 0x00000000:
							// Convert.ToString turns the value into text; the Name setter then
							// drops it if it is null or longer than Name_Max.
							this.Name = Convert.ToString(value);
							break;
						case 0x0000009A:
							// Convert.ToUInt32 throws for values it cannot convert, such as
							// negative numbers or non-numeric strings, and the exception is not
							// caught here.
							this.ID = Convert.ToUInt32(value);
							break;
                    }
                    retVal = true;
                }
                else
                {
                    // This list covers more types than GetValue, including types such as CFilter
                    // and CCompressor that are not held in this config's own arrays and can only
                    // come back from a child's GetLocalObject. Because these are independent ifs,
                    // every matching branch runs and the last result is returned.
                    if (obj is CInput)
                    {
                        retVal = ((CInput)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CAutomaticGainControl)
                    {
                        retVal = ((CAutomaticGainControl)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CMicrophone)
                    {
                        retVal = ((CMicrophone)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is COutput)
                    {
                        retVal = ((COutput)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CTelcoReceive)
                    {
                        retVal = ((CTelcoReceive)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CNoiseCancellation)
                    {
                        retVal = ((CNoiseCancellation)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CTelcoTransmit)
                    {
                        retVal = ((CTelcoTransmit)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CSubmix)
                    {
                        retVal = ((CSubmix)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CFilter)
                    {
                        retVal = ((CFilter)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CCompressor)
                    {
                        retVal = ((CCompressor)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CDelay)
                    {
                        retVal = ((CDelay)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CFader)
                    {
                        retVal = ((CFader)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CGatingGroupProps)
                    {
                        retVal = ((CGatingGroupProps)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CIDList)
                    {
                        retVal = ((CIDList)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CCrosspoint)
                    {
                        retVal = ((CCrosspoint)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CBasicMicrophone)
                    {
                        retVal = ((CBasicMicrophone)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CFilter)
                    {
                        retVal = ((CFilter)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CLimiter)
                    {
                        retVal = ((CLimiter)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CGate)
                    {
                        retVal = ((CGate)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CNoiseCancellation)
                    {
                        retVal = ((CNoiseCancellation)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CDanteInput)
                    {
                        retVal = ((CDanteInput)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CAECRef)
                    {
                        retVal = ((CAECRef)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CEventAction)
                    {
                        retVal = ((CEventAction)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CCommand)
                    {
                        retVal = ((CCommand)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is COutputGR)
                    {
                        retVal = ((COutputGR)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CFilter)
                    {
                        retVal = ((CFilter)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CCompressor)
                    {
                        retVal = ((CCompressor)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CDelay)
                    {
                        retVal = ((CDelay)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CGraphicEqualizer)
                    {
                        retVal = ((CGraphicEqualizer)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CEQBand)
                    {
                        retVal = ((CEQBand)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CLimiter)
                    {
                        retVal = ((CLimiter)obj).SetValue(locationid, propertyid, value);
                    }
                    if (obj is CDanteOutput)
                    {
                        retVal = ((CDanteOutput)obj).SetValue(locationid, propertyid, value);
                    }
                }
            }
            return retVal;
        }
        #endregion
        #endregion

        #region helper methods
        /// <summary>
        /// Tests to ensure the Name is valid.
        /// </summary>
        /// <returns>bool</returns>
        protected bool IsValidName(string name)
        {
            bool returnVal = true;
            // Accepts any non-null string of up to Name_Max characters: a name of exactly 256
            // characters passes, and 257 fails.
            if ((name == null) || (name.Length < 0) || (name.Length > Name_Max))
            {
                returnVal = false;
            }
            return returnVal;
        }

        /// <summary>
        /// Tests to ensure the ID is valid.
        /// </summary>
        /// <returns>bool</returns>
        protected bool IsValidID(uint id)
        {
            // Checks range, then alignment to the step from ID_Min. With ID_Min 0 and ID_Increment
            // 1, the modulo is always 0, so 1000 passes and 4294967001 fails only the range test.
            // The extra ID_Max test lets the top value pass even when it is not a multiple of the
            // step.
            bool returnVal = true;
            if ((id < ID_Min) || (id > ID_Max))
            {
                returnVal = false;
            }
            else
            {
                if (((id - ID_Min) % ID_Increment) != 0)
                {
                    if (id != ID_Max)
                    {
                        returnVal = false;
                    }
                }
            }
            return returnVal;
        }

		/// <summary>
		/// Reads a four-byte count and moves parsePtr past it. Example: in a 100-byte buffer with
		/// parsePtr at 56, the count is read from bytes 56 to 59 and parsePtr moves to 60. That
		/// leaves 40 bytes, so any count above 40 throws FormatException. A read starting within
		/// four bytes of the end throws from BitConverter instead.
		/// </summary>
		private static uint ReadElementCount(byte[] data, ref uint parsePtr)
		{
			uint count = BitConverter.ToUInt32(data, (int)parsePtr);
			parsePtr += 4;
			// Every element occupies at least one byte of the remaining payload.
			if (count > (uint)data.Length - parsePtr)
			{
				throw new FormatException("Element count exceeds payload size.");
			}
			return count;
		}

		/// <summary>
		/// Rebuilds the array from the current _InputsCount with default-constructed elements, so
		/// the count must be set first. Unlike SetDefaultValues, it assigns no element IDs and
		/// bypasses the property setter, so the count is not recomputed.
		/// </summary>
		private void SetInputsArray()
		{
			_Inputs = new CInput[_InputsCount];
			for(uint x = 0; x < _InputsCount; ++x)
			{
				_Inputs[x] = new CInput();
			}
		}
		/// <summary>
		/// Same as the Inputs helper; each of these helpers reads only its own count field and
		/// replaces only its own array.
		/// </summary>
		private void SetMicrophonesArray()
		{
			_Microphones = new CMicrophone[_MicrophonesCount];
			for(uint x = 0; x < _MicrophonesCount; ++x)
			{
				_Microphones[x] = new CMicrophone();
			}
		}
		private void SetOutputsArray()
		{
			_Outputs = new COutput[_OutputsCount];
			for(uint x = 0; x < _OutputsCount; ++x)
			{
				_Outputs[x] = new COutput();
			}
		}
		private void SetTelcoReceivesArray()
		{
			_TelcoReceives = new CTelcoReceive[_TelcoReceivesCount];
			for(uint x = 0; x < _TelcoReceivesCount; ++x)
			{
				_TelcoReceives[x] = new CTelcoReceive();
			}
		}
		private void SetTelcoTransmitsArray()
		{
			_TelcoTransmits = new CTelcoTransmit[_TelcoTransmitsCount];
			for(uint x = 0; x < _TelcoTransmitsCount; ++x)
			{
				_TelcoTransmits[x] = new CTelcoTransmit();
			}
		}
		private void SetSubmixesArray()
		{
			_Submixes = new CSubmix[_SubmixesCount];
			for(uint x = 0; x < _SubmixesCount; ++x)
			{
				_Submixes[x] = new CSubmix();
			}
		}
		private void SetFadersArray()
		{
			_Faders = new CFader[_FadersCount];
			for(uint x = 0; x < _FadersCount; ++x)
			{
				_Faders[x] = new CFader();
			}
		}
		private void SetGatingGroupPropsObjsArray()
		{
			_GatingGroupPropsObjs = new CGatingGroupProps[_GatingGroupPropsObjsCount];
			for(uint x = 0; x < _GatingGroupPropsObjsCount; ++x)
			{
				_GatingGroupPropsObjs[x] = new CGatingGroupProps();
			}
		}
		private void SetCrosspointsArray()
		{
			_Crosspoints = new CCrosspoint[_CrosspointsCount];
			for(uint x = 0; x < _CrosspointsCount; ++x)
			{
				_Crosspoints[x] = new CCrosspoint();
			}
		}
		private void SetBasicMicrophonesArray()
		{
			_BasicMicrophones = new CBasicMicrophone[_BasicMicrophonesCount];
			for(uint x = 0; x < _BasicMicrophonesCount; ++x)
			{
				_BasicMicrophones[x] = new CBasicMicrophone();
			}
		}
		private void SetDanteInputArray()
		{
			_DanteInput = new CDanteInput[_DanteInputCount];
			for(uint x = 0; x < _DanteInputCount; ++x)
			{
				_DanteInput[x] = new CDanteInput();
			}
		}
		private void SetAECRefsArray()
		{
			_AECRefs = new CAECRef[_AECRefsCount];
			for(uint x = 0; x < _AECRefsCount; ++x)
			{
				_AECRefs[x] = new CAECRef();
			}
		}
		private void SetEventActionsArray()
		{
			_EventActions = new CEventAction[_EventActionsCount];
			for(uint x = 0; x < _EventActionsCount; ++x)
			{
				_EventActions[x] = new CEventAction();
			}
		}
		private void SetOutputGRsArray()
		{
			_OutputGRs = new COutputGR[_OutputGRsCount];
			for(uint x = 0; x < _OutputGRsCount; ++x)
			{
				_OutputGRs[x] = new COutputGR();
			}
		}
		private void SetConvergeMatrixEventsArray()
		{
			_ConvergeMatrixEvents = new CConvergeMatrixEvent[_ConvergeMatrixEventsCount];
			for(uint x = 0; x < _ConvergeMatrixEventsCount; ++x)
			{
				_ConvergeMatrixEvents[x] = new CConvergeMatrixEvent();
			}
		}
		private void SetDanteOutputArray()
		{
			_DanteOutput = new CDanteOutput[_DanteOutputCount];
			for(uint x = 0; x < _DanteOutputCount; ++x)
			{
				_DanteOutput[x] = new CDanteOutput();
			}
		}
		/// <summary>
		/// Compares lengths, then walks other's length and stops at the first element that differs.
		/// </summary>
		public bool InputsEquals(CInput[] other)
		{
			// A null other throws on Length. A null element in this config's array throws when its
			// Equals is called, while a null element in other is simply passed to the element's
			// Equals.
			bool ret = (other.Length == _Inputs.Length);
			for (int i = 0; ret && i < other.Length; ++i)
			{
				ret = _Inputs[i].Equals(other[i]);
				if (!ret) break;
			}
			return ret;
		}
		/// <summary>
		/// Public, so a single array can be compared without a full Equals; it applies the same
		/// length-first test as InputsEquals.
		/// </summary>
		public bool MicrophonesEquals(CMicrophone[] other)
		{
			bool ret = (other.Length == _Microphones.Length);
			for (int i = 0; ret && i < other.Length; ++i)
			{
				ret = _Microphones[i].Equals(other[i]);
				if (!ret) break;
			}
			return ret;
		}
		public bool OutputsEquals(COutput[] other)
		{
			bool ret = (other.Length == _Outputs.Length);
			for (int i = 0; ret && i < other.Length; ++i)
			{
				ret = _Outputs[i].Equals(other[i]);
				if (!ret) break;
			}
			return ret;
		}
		public bool TelcoReceivesEquals(CTelcoReceive[] other)
		{
			bool ret = (other.Length == _TelcoReceives.Length);
			for (int i = 0; ret && i < other.Length; ++i)
			{
				ret = _TelcoReceives[i].Equals(other[i]);
				if (!ret) break;
			}
			return ret;
		}
		public bool TelcoTransmitsEquals(CTelcoTransmit[] other)
		{
			bool ret = (other.Length == _TelcoTransmits.Length);
			for (int i = 0; ret && i < other.Length; ++i)
			{
				ret = _TelcoTransmits[i].Equals(other[i]);
				if (!ret) break;
			}
			return ret;
		}
		public bool SubmixesEquals(CSubmix[] other)
		{
			bool ret = (other.Length == _Submixes.Length);
			for (int i = 0; ret && i < other.Length; ++i)
			{
				ret = _Submixes[i].Equals(other[i]);
				if (!ret) break;
			}
			return ret;
		}
		public bool FadersEquals(CFader[] other)
		{
			bool ret = (other.Length == _Faders.Length);
			for (int i = 0; ret && i < other.Length; ++i)
			{
				ret = _Faders[i].Equals(other[i]);
				if (!ret) break;
			}
			return ret;
		}
		public bool GatingGroupPropsObjsEquals(CGatingGroupProps[] other)
		{
			bool ret = (other.Length == _GatingGroupPropsObjs.Length);
			for (int i = 0; ret && i < other.Length; ++i)
			{
				ret = _GatingGroupPropsObjs[i].Equals(other[i]);
				if (!ret) break;
			}
			return ret;
		}
		public bool CrosspointsEquals(CCrosspoint[] other)
		{
			bool ret = (other.Length == _Crosspoints.Length);
			for (int i = 0; ret && i < other.Length; ++i)
			{
				ret = _Crosspoints[i].Equals(other[i]);
				if (!ret) break;
			}
			return ret;
		}
		public bool BasicMicrophonesEquals(CBasicMicrophone[] other)
		{
			bool ret = (other.Length == _BasicMicrophones.Length);
			for (int i = 0; ret && i < other.Length; ++i)
			{
				ret = _BasicMicrophones[i].Equals(other[i]);
				if (!ret) break;
			}
			return ret;
		}
		/// <summary>
		/// Delegates to CLocationID.Equals. Equals on the config calls _LocationID.Equals directly
		/// rather than this helper.
		/// </summary>
		public bool LocationIDEquals(CLocationID other)
		{
			bool ret = true;
			ret = _LocationID.Equals(other);
			return ret;
		}
		public bool DanteInputEquals(CDanteInput[] other)
		{
			bool ret = (other.Length == _DanteInput.Length);
			for (int i = 0; ret && i < other.Length; ++i)
			{
				ret = _DanteInput[i].Equals(other[i]);
				if (!ret) break;
			}
			return ret;
		}
		public bool AECRefsEquals(CAECRef[] other)
		{
			bool ret = (other.Length == _AECRefs.Length);
			for (int i = 0; ret && i < other.Length; ++i)
			{
				ret = _AECRefs[i].Equals(other[i]);
				if (!ret) break;
			}
			return ret;
		}
		public bool EventActionsEquals(CEventAction[] other)
		{
			bool ret = (other.Length == _EventActions.Length);
			for (int i = 0; ret && i < other.Length; ++i)
			{
				ret = _EventActions[i].Equals(other[i]);
				if (!ret) break;
			}
			return ret;
		}
		public bool OutputGRsEquals(COutputGR[] other)
		{
			bool ret = (other.Length == _OutputGRs.Length);
			for (int i = 0; ret && i < other.Length; ++i)
			{
				ret = _OutputGRs[i].Equals(other[i]);
				if (!ret) break;
			}
			return ret;
		}
		public bool ConvergeMatrixEventsEquals(CConvergeMatrixEvent[] other)
		{
			bool ret = (other.Length == _ConvergeMatrixEvents.Length);
			for (int i = 0; ret && i < other.Length; ++i)
			{
				ret = _ConvergeMatrixEvents[i].Equals(other[i]);
				if (!ret) break;
			}
			return ret;
		}
		public bool DanteOutputEquals(CDanteOutput[] other)
		{
			bool ret = (other.Length == _DanteOutput.Length);
			for (int i = 0; ret && i < other.Length; ++i)
			{
				ret = _DanteOutput[i].Equals(other[i]);
				if (!ret) break;
			}
			return ret;
		}
        /// <summary>
        /// Searches the child arrays in a fixed order: Inputs, Microphones, Outputs, TelcoReceives,
        /// TelcoTransmits, Submixes, Faders, GatingGroupPropsObjs, Crosspoints, BasicMicrophones,
        /// DanteInput, AECRefs, EventActions, OutputGRs, DanteOutput. It returns the first non-null
        /// answer, so if two children claim the same path, the earlier one wins. Returns null when
        /// none does.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object retVal = null;

            // retVal is still null at this point. Each later block runs only while nothing has
            // been found, which is what makes the first match final.
            if (retVal == null)
            {
                for (int i = 0; i < _Inputs.Length; ++i)
                {
                    // Each child applies its own GetLocalObject to the full path, so the object
                    // returned may be whatever that child resolves it to.
                    retVal = _Inputs[i].GetLocalObject(locationid);
                    if (retVal != null)
                    {
                        break;
                    }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _Microphones.Length; ++i)
                {
                    retVal = _Microphones[i].GetLocalObject(locationid);
                    if (retVal != null)
                    {
                        break;
                    }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _Outputs.Length; ++i)
                {
                    retVal = _Outputs[i].GetLocalObject(locationid);
                    if (retVal != null)
                    {
                        break;
                    }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _TelcoReceives.Length; ++i)
                {
                    retVal = _TelcoReceives[i].GetLocalObject(locationid);
                    if (retVal != null)
                    {
                        break;
                    }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _TelcoTransmits.Length; ++i)
                {
                    retVal = _TelcoTransmits[i].GetLocalObject(locationid);
                    if (retVal != null)
                    {
                        break;
                    }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _Submixes.Length; ++i)
                {
                    retVal = _Submixes[i].GetLocalObject(locationid);
                    if (retVal != null)
                    {
                        break;
                    }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _Faders.Length; ++i)
                {
                    retVal = _Faders[i].GetLocalObject(locationid);
                    if (retVal != null)
                    {
                        break;
                    }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _GatingGroupPropsObjs.Length; ++i)
                {
                    retVal = _GatingGroupPropsObjs[i].GetLocalObject(locationid);
                    if (retVal != null)
                    {
                        break;
                    }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _Crosspoints.Length; ++i)
                {
                    retVal = _Crosspoints[i].GetLocalObject(locationid);
                    if (retVal != null)
                    {
                        break;
                    }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _BasicMicrophones.Length; ++i)
                {
                    retVal = _BasicMicrophones[i].GetLocalObject(locationid);
                    if (retVal != null)
                    {
                        break;
                    }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _DanteInput.Length; ++i)
                {
                    retVal = _DanteInput[i].GetLocalObject(locationid);
                    if (retVal != null)
                    {
                        break;
                    }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _AECRefs.Length; ++i)
                {
                    retVal = _AECRefs[i].GetLocalObject(locationid);
                    if (retVal != null)
                    {
                        break;
                    }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _EventActions.Length; ++i)
                {
                    retVal = _EventActions[i].GetLocalObject(locationid);
                    if (retVal != null)
                    {
                        break;
                    }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _OutputGRs.Length; ++i)
                {
                    retVal = _OutputGRs[i].GetLocalObject(locationid);
                    if (retVal != null)
                    {
                        break;
                    }
                }
            }
            if (retVal == null)
            {
                for (int i = 0; i < _DanteOutput.Length; ++i)
                {
                    retVal = _DanteOutput[i].GetLocalObject(locationid);
                    if (retVal != null)
                    {
                        break;
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Uses the same order and first-match rule as GetLocalObjectFromChild, stopping at the
        /// first child whose SetLocalObject returns true. A result of false means no child accepted
        /// the path and object.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool retVal = false;

            if (!retVal)
            {
                for (int i = 0; i < _Inputs.Length; ++i)
                {
                    retVal = _Inputs[i].SetLocalObject(locationid, obj);
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _Microphones.Length; ++i)
                {
                    retVal = _Microphones[i].SetLocalObject(locationid, obj);
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _Outputs.Length; ++i)
                {
                    retVal = _Outputs[i].SetLocalObject(locationid, obj);
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _TelcoReceives.Length; ++i)
                {
                    retVal = _TelcoReceives[i].SetLocalObject(locationid, obj);
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _TelcoTransmits.Length; ++i)
                {
                    retVal = _TelcoTransmits[i].SetLocalObject(locationid, obj);
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _Submixes.Length; ++i)
                {
                    retVal = _Submixes[i].SetLocalObject(locationid, obj);
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _Faders.Length; ++i)
                {
                    retVal = _Faders[i].SetLocalObject(locationid, obj);
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _GatingGroupPropsObjs.Length; ++i)
                {
                    retVal = _GatingGroupPropsObjs[i].SetLocalObject(locationid, obj);
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _Crosspoints.Length; ++i)
                {
                    retVal = _Crosspoints[i].SetLocalObject(locationid, obj);
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _BasicMicrophones.Length; ++i)
                {
                    retVal = _BasicMicrophones[i].SetLocalObject(locationid, obj);
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _DanteInput.Length; ++i)
                {
                    retVal = _DanteInput[i].SetLocalObject(locationid, obj);
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _AECRefs.Length; ++i)
                {
                    retVal = _AECRefs[i].SetLocalObject(locationid, obj);
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _EventActions.Length; ++i)
                {
                    retVal = _EventActions[i].SetLocalObject(locationid, obj);
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _OutputGRs.Length; ++i)
                {
                    retVal = _OutputGRs[i].SetLocalObject(locationid, obj);
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            if (!retVal)
            {
                for (int i = 0; i < _DanteOutput.Length; ++i)
                {
                    retVal = _DanteOutput[i].SetLocalObject(locationid, obj);
                    if (retVal)
                    {
                        break;
                    }
                }
            }
            return retVal;
        }

		#region PropertyChanged
        /// <summary>
        /// Property Changed Event
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when property has changed.
        /// </summary>
        /// <param name="name">The name of the property that has changed.</param>
        protected virtual void OnPropertyChanged(string name)
        {
            // Handlers run synchronously on the caller's thread, before the setter that triggered
            // them returns. The call is skipped when nobody subscribes, or while SetPayloadData
            // has notifications switched off.
            if ((PropertyChanged != null) && (_SendNotification))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
		#endregion
        #endregion
    }
}
