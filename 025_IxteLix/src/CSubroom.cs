using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// Data model for one subroom. Scalar values live in an SSubroom struct, while LocationID and
    /// the two child arrays are held beside it. Each scalar setter clamps, validates and raises
    /// PropertyChanged unless notifications are suppressed.
    /// </summary>
    public class CSubroom : ISubroom, INotifyPropertyChanged
    {
        private SSubroom _Subroom = new SSubroom();
        private CLocationID _LocationID = new CLocationID();
        private CAudioConfiguration[] _AudioConfigurations;
        /// <summary>
        /// This must equal the length of _AudioConfigurations, because it is the count written
        /// before the array in the payload.
        /// </summary>
        private uint _AudioConfigurationsCount = 0;
        private CPreset[] _Presets;
        private uint _PresetsCount = 0;
        /// <summary>
        /// When false, OnPropertyChanged raises nothing. SetPayloadData clears it while decoding
        /// silently and then sets it back.
        /// </summary>
        private bool _SendNotification = true;
        
        /// <summary>
        /// The arrays start empty rather than null, so SetDefaultValues and the payload code can
        /// read their lengths. No handler is attached yet, so the default setters raise no events.
        /// </summary>
        public CSubroom()
        {
            _Subroom.Name = string.Empty;
            _AudioConfigurationsCount = 0;
            _AudioConfigurations = new CAudioConfiguration[_AudioConfigurationsCount];
            _PresetsCount = 0;
            _Presets = new CPreset[_PresetsCount];
            SetDefaultValues();
        }
        /// <summary>
        /// This is a deep copy. LocationID and every child are new instances, so later changes to
        /// one object never show in the other.
        /// </summary>
        public CSubroom(CSubroom subroom)
            : this()
        {
            SetValues(subroom);            
        }

		/// <summary>
        /// RmrProtocol_V2 to V3 Conversion
        /// </summary>
        public CSubroom(RmrProtocol_V2.CSubroom obj) : this()
        {
            //Convert RmrProtocol_V2 To IxteLix
            this.AudioConfigurations = new CAudioConfiguration[obj.AudioConfigurations.Length];
            // Every child is rebuilt as a new V3 object by its own conversion constructor, keeping
            // the same order.
            for (int i = 0; i < this.AudioConfigurations.Length; i++)
                this.AudioConfigurations[i] = new CAudioConfiguration(obj.AudioConfigurations[i]);
            this.LocationID = new CLocationID(obj.LocationID);
            this.Presets = new CPreset[obj.Presets.Length];
            for (int i = 0; i < this.Presets.Length; i++)
                this.Presets[i] = new CPreset(obj.Presets[i]);
            // The older values go through the V3 setters, so bounds outside 0..50000 are clamped
            // and an over-long or null name is ignored.
            this.Bottom = Convert.ToDecimal(obj.Bottom);
            this.ID = obj.ID;
            this.IsBaseSubroom = obj.IsBaseSubroom;
            this.Left = Convert.ToDecimal(obj.Left);
            this.Name = obj.Name;
            this.NextAudioConfigID = obj.NextAudioConfigID;
            this.NextPresetID = obj.NextPresetID;
            this.Right = Convert.ToDecimal(obj.Right);
            this.Top = Convert.ToDecimal(obj.Top);
        }

        /// <summary>
        /// RmrProtocol_V1 to V3 Conversion
        /// </summary>
        public CSubroom(RmrProtocol.CSubroom obj) : this()
        {
            //Convert RmrProtocol_V1 To IxteLix
            this.AudioConfigurations = new CAudioConfiguration[obj.AudioConfigurations.Length];
            // Same conversion as from V2. Each child is rebuilt as a V3 object in the same order.
            for (int i = 0; i < this.AudioConfigurations.Length; i++)
                this.AudioConfigurations[i] = new CAudioConfiguration(obj.AudioConfigurations[i]);
            this.LocationID = new CLocationID(obj.LocationID);
            this.Presets = new CPreset[obj.Presets.Length];
            for (int i = 0; i < this.Presets.Length; i++)
                this.Presets[i] = new CPreset(obj.Presets[i]);
            // Bounds are clamped to 0..50000 by the setters, just as in the V2 conversion.
            this.Bottom = Convert.ToDecimal(obj.Bottom);
            this.ID = obj.ID;
            this.IsBaseSubroom = obj.IsBaseSubroom;
            this.Left = Convert.ToDecimal(obj.Left);
            this.Name = obj.Name;
            this.NextAudioConfigID = obj.NextAudioConfigID;
            this.NextPresetID = obj.NextPresetID;
            this.Right = Convert.ToDecimal(obj.Right);
            this.Top = Convert.ToDecimal(obj.Top);
        }
        
    	~CSubroom()
        {
        }
        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>        
        #region Name

        /// <summary>
        /// Gets or sets the Name property
        /// </summary>
        public string Name
        {
            get { return _Subroom.Name; }
            set
            {
                string val = value;
                // A null name or one longer than 256 characters is dropped silently. The old name
                // stays and no notification is raised.
                if (IsValidName(val))
                {
                    _Subroom.Name = val;
                    OnPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// Maximum value for the Name property
        /// </summary>
        public static uint Name_Max
        {
            get { return 256; }
        }
        /// <summary>
        /// Minimum value for the Name property
        /// </summary>
        public static uint Name_Min
        {
            get { return 0; }
        }
        /// <summary>
        /// Default value for the Name property
        /// </summary>
        public static uint Name_Default
        {
            get { return 1; }
        }
        /// <summary>
        /// The value the Name property increments/decrements by
        /// </summary>
        public static uint Name_Increment
        {
            get { return 1; }
        }
        /// <summary>
        /// The precision of the Name property
        /// </summary>
        public static byte Name_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// The data type of the Name property(true: Read-Only, false: Not Read-Only)
        /// </summary>
        public static bool Name_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Returns the Array Count of the Name property
        /// </summary>
        public static uint Name_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Description of the Name property
        /// </summary>
        public static string Name_Description
        {
            get { return "Name is the user defined name that will be given to an object."; }
        }
        /// <summary>
        /// PropertyID of the Name property
        /// </summary>
        public static uint Name_PropertyID
        {
            get { return 0x00000000; }
        }
        #endregion

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>        
        #region ID

        /// <summary>
        /// Gets or sets the ID property
        /// </summary>
        public uint ID
        {
            get { return _Subroom.ID; }
            set
            {
                uint val = value;
                // Out-of-range values are stored as the nearest bound rather than rejected. For
                // example, 4294967295 is stored as 4294967000.
                if (val > ID_Max) val = ID_Max;
                if (val < ID_Min) val = ID_Min;
                if (IsValidID(val))
                {
                    _Subroom.ID = val;
                    OnPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// Maximum value for the ID property
        /// </summary>
        public static uint ID_Max
        {
            get { return 4294967000; }
        }
        /// <summary>
        /// Minimum value for the ID property
        /// </summary>
        public static uint ID_Min
        {
            get { return 0; }
        }
        /// <summary>
        /// Default value for the ID property
        /// </summary>
        public static uint ID_Default
        {
            get { return 0; }
        }
        /// <summary>
        /// The value the ID property increments/decrements by
        /// </summary>
        public static uint ID_Increment
        {
            get { return 1; }
        }
        /// <summary>
        /// The precision of the ID property
        /// </summary>
        public static byte ID_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// The data type of the ID property(true: Read-Only, false: Not Read-Only)
        /// </summary>
        public static bool ID_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Returns the Array Count of the ID property
        /// </summary>
        public static uint ID_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Description of the ID property
        /// </summary>
        public static string ID_Description
        {
            get { return "ID is a value that will uniquely identify an object."; }
        }
        /// <summary>
        /// PropertyID of the ID property
        /// </summary>
        public static uint ID_PropertyID
        {
            get { return 0x0000009A; }
        }
        #endregion

        /// <summary>
        /// Top of TopLeft Point
        /// </summary>        
        #region Top

        /// <summary>
        /// Gets or sets the Top property
        /// </summary>
        public decimal Top
        {
            get { return _Subroom.Top; }
            set
            {
                decimal val = value;
                // Values are clamped before validation. For example, 60000.5 is stored as 50000.00
                // and -3 is stored as 0.00.
                if (val > Top_Max) val = Top_Max;
                if (val < Top_Min) val = Top_Min;
                if (IsValidTop(val))
                {
                    _Subroom.Top = val;
                    OnPropertyChanged("Top");
                }
            }
        }
        /// <summary>
        /// Maximum value for the Top property
        /// </summary>
        public static decimal Top_Max
        {
            get { return 50000.00M; }
        }
        /// <summary>
        /// Minimum value for the Top property
        /// </summary>
        public static decimal Top_Min
        {
            get { return 0.00M; }
        }
        /// <summary>
        /// Default value for the Top property
        /// </summary>
        public static decimal Top_Default
        {
            get { return 1.00M; }
        }
        /// <summary>
        /// The value the Top property increments/decrements by
        /// </summary>
        public static decimal Top_Increment
        {
            get { return 1.00M; }
        }
        /// <summary>
        /// The precision of the Top property
        /// </summary>
        public static byte Top_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// The data type of the Top property(true: Read-Only, false: Not Read-Only)
        /// </summary>
        public static bool Top_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Returns the Array Count of the Top property
        /// </summary>
        public static uint Top_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Description of the Top property
        /// </summary>
        public static string Top_Description
        {
            get { return "Top of TopLeft Point"; }
        }
        /// <summary>
        /// PropertyID of the Top property
        /// </summary>
        public static uint Top_PropertyID
        {
            get { return 0x000100C8; }
        }
        #endregion

        /// <summary>
        /// Right part of BottomRight point
        /// </summary>        
        #region Right

        /// <summary>
        /// Gets or sets the Right property
        /// </summary>
        public decimal Right
        {
            get { return _Subroom.Right; }
            set
            {
                decimal val = value;
                if (val > Right_Max) val = Right_Max;
                if (val < Right_Min) val = Right_Min;
                if (IsValidRight(val))
                {
                    _Subroom.Right = val;
                    OnPropertyChanged("Right");
                }
            }
        }
        /// <summary>
        /// Maximum value for the Right property
        /// </summary>
        public static decimal Right_Max
        {
            get { return 50000.00M; }
        }
        /// <summary>
        /// Minimum value for the Right property
        /// </summary>
        public static decimal Right_Min
        {
            get { return 0.00M; }
        }
        /// <summary>
        /// Default value for the Right property
        /// </summary>
        public static decimal Right_Default
        {
            get { return 1.00M; }
        }
        /// <summary>
        /// The value the Right property increments/decrements by
        /// </summary>
        public static decimal Right_Increment
        {
            get { return 1.00M; }
        }
        /// <summary>
        /// The precision of the Right property
        /// </summary>
        public static byte Right_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// The data type of the Right property(true: Read-Only, false: Not Read-Only)
        /// </summary>
        public static bool Right_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Returns the Array Count of the Right property
        /// </summary>
        public static uint Right_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Description of the Right property
        /// </summary>
        public static string Right_Description
        {
            get { return "Right part of BottomRight point"; }
        }
        /// <summary>
        /// PropertyID of the Right property
        /// </summary>
        public static uint Right_PropertyID
        {
            get { return 0x000100C9; }
        }
        #endregion

        /// <summary>
        /// Bottom part of BottomRight point
        /// </summary>        
        #region Bottom

        /// <summary>
        /// Gets or sets the Bottom property
        /// </summary>
        public decimal Bottom
        {
            get { return _Subroom.Bottom; }
            set
            {
                decimal val = value;
                if (val > Bottom_Max) val = Bottom_Max;
                if (val < Bottom_Min) val = Bottom_Min;
                if (IsValidBottom(val))
                {
                    _Subroom.Bottom = val;
                    OnPropertyChanged("Bottom");
                }
            }
        }
        /// <summary>
        /// Maximum value for the Bottom property
        /// </summary>
        public static decimal Bottom_Max
        {
            get { return 50000.00M; }
        }
        /// <summary>
        /// Minimum value for the Bottom property
        /// </summary>
        public static decimal Bottom_Min
        {
            get { return 0.00M; }
        }
        /// <summary>
        /// Default value for the Bottom property
        /// </summary>
        public static decimal Bottom_Default
        {
            get { return 1.00M; }
        }
        /// <summary>
        /// The value the Bottom property increments/decrements by
        /// </summary>
        public static decimal Bottom_Increment
        {
            get { return 1.00M; }
        }
        /// <summary>
        /// The precision of the Bottom property
        /// </summary>
        public static byte Bottom_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// The data type of the Bottom property(true: Read-Only, false: Not Read-Only)
        /// </summary>
        public static bool Bottom_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Returns the Array Count of the Bottom property
        /// </summary>
        public static uint Bottom_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Description of the Bottom property
        /// </summary>
        public static string Bottom_Description
        {
            get { return "Bottom part of BottomRight point"; }
        }
        /// <summary>
        /// PropertyID of the Bottom property
        /// </summary>
        public static uint Bottom_PropertyID
        {
            get { return 0x000100CA; }
        }
        #endregion

        /// <summary>
        /// Left part of TopLeft point
        /// </summary>        
        #region Left

        /// <summary>
        /// Gets or sets the Left property
        /// </summary>
        public decimal Left
        {
            get { return _Subroom.Left; }
            set
            {
                decimal val = value;
                if (val > Left_Max) val = Left_Max;
                if (val < Left_Min) val = Left_Min;
                if (IsValidLeft(val))
                {
                    _Subroom.Left = val;
                    OnPropertyChanged("Left");
                }
            }
        }
        /// <summary>
        /// Maximum value for the Left property
        /// </summary>
        public static decimal Left_Max
        {
            get { return 50000.00M; }
        }
        /// <summary>
        /// Minimum value for the Left property
        /// </summary>
        public static decimal Left_Min
        {
            get { return 0.00M; }
        }
        /// <summary>
        /// Default value for the Left property
        /// </summary>
        public static decimal Left_Default
        {
            get { return 1.00M; }
        }
        /// <summary>
        /// The value the Left property increments/decrements by
        /// </summary>
        public static decimal Left_Increment
        {
            get { return 1.00M; }
        }
        /// <summary>
        /// The precision of the Left property
        /// </summary>
        public static byte Left_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// The data type of the Left property(true: Read-Only, false: Not Read-Only)
        /// </summary>
        public static bool Left_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Returns the Array Count of the Left property
        /// </summary>
        public static uint Left_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Description of the Left property
        /// </summary>
        public static string Left_Description
        {
            get { return "Left part of TopLeft point"; }
        }
        /// <summary>
        /// PropertyID of the Left property
        /// </summary>
        public static uint Left_PropertyID
        {
            get { return 0x000100CB; }
        }
        #endregion

        /// <summary>
        /// NextAudioConfigID is the ID for the next audio configuration
        /// </summary>        
        #region NextAudioConfigID

        /// <summary>
        /// Gets or sets the NextAudioConfigID property
        /// </summary>
        public uint NextAudioConfigID
        {
            get { return _Subroom.NextAudioConfigID; }
            set
            {
                uint val = value;
                if (val > NextAudioConfigID_Max) val = NextAudioConfigID_Max;
                if (val < NextAudioConfigID_Min) val = NextAudioConfigID_Min;
                if (IsValidNextAudioConfigID(val))
                {
                    _Subroom.NextAudioConfigID = val;
                    OnPropertyChanged("NextAudioConfigID");
                }
            }
        }
        /// <summary>
        /// Maximum value for the NextAudioConfigID property
        /// </summary>
        public static uint NextAudioConfigID_Max
        {
            get { return 4294967000; }
        }
        /// <summary>
        /// Minimum value for the NextAudioConfigID property
        /// </summary>
        public static uint NextAudioConfigID_Min
        {
            get { return 0; }
        }
        /// <summary>
        /// Default value for the NextAudioConfigID property
        /// </summary>
        public static uint NextAudioConfigID_Default
        {
            get { return 0; }
        }
        /// <summary>
        /// The value the NextAudioConfigID property increments/decrements by
        /// </summary>
        public static uint NextAudioConfigID_Increment
        {
            get { return 1; }
        }
        /// <summary>
        /// The precision of the NextAudioConfigID property
        /// </summary>
        public static byte NextAudioConfigID_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// The data type of the NextAudioConfigID property(true: Read-Only, false: Not Read-Only)
        /// </summary>
        public static bool NextAudioConfigID_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Returns the Array Count of the NextAudioConfigID property
        /// </summary>
        public static uint NextAudioConfigID_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Description of the NextAudioConfigID property
        /// </summary>
        public static string NextAudioConfigID_Description
        {
            get { return "NextAudioConfigID is the ID for the next audio configuration"; }
        }
        /// <summary>
        /// PropertyID of the NextAudioConfigID property
        /// </summary>
        public static uint NextAudioConfigID_PropertyID
        {
            get { return 0x000100CC; }
        }
        #endregion

        /// <summary>
        /// NextPresetID is the ID for the next preset
        /// </summary>        
        #region NextPresetID

        /// <summary>
        /// Gets or sets the NextPresetID property
        /// </summary>
        public uint NextPresetID
        {
            get { return _Subroom.NextPresetID; }
            set
            {
                uint val = value;
                if (val > NextPresetID_Max) val = NextPresetID_Max;
                if (val < NextPresetID_Min) val = NextPresetID_Min;
                if (IsValidNextPresetID(val))
                {
                    _Subroom.NextPresetID = val;
                    OnPropertyChanged("NextPresetID");
                }
            }
        }
        /// <summary>
        /// Maximum value for the NextPresetID property
        /// </summary>
        public static uint NextPresetID_Max
        {
            get { return 4294967000; }
        }
        /// <summary>
        /// Minimum value for the NextPresetID property
        /// </summary>
        public static uint NextPresetID_Min
        {
            get { return 0; }
        }
        /// <summary>
        /// Default value for the NextPresetID property
        /// </summary>
        public static uint NextPresetID_Default
        {
            get { return 0; }
        }
        /// <summary>
        /// The value the NextPresetID property increments/decrements by
        /// </summary>
        public static uint NextPresetID_Increment
        {
            get { return 1; }
        }
        /// <summary>
        /// The precision of the NextPresetID property
        /// </summary>
        public static byte NextPresetID_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// The data type of the NextPresetID property(true: Read-Only, false: Not Read-Only)
        /// </summary>
        public static bool NextPresetID_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Returns the Array Count of the NextPresetID property
        /// </summary>
        public static uint NextPresetID_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Description of the NextPresetID property
        /// </summary>
        public static string NextPresetID_Description
        {
            get { return "NextPresetID is the ID for the next preset"; }
        }
        /// <summary>
        /// PropertyID of the NextPresetID property
        /// </summary>
        public static uint NextPresetID_PropertyID
        {
            get { return 0x000100CD; }
        }
        #endregion

        /// <summary>
        /// Is this the subroom that includes all partitions
        /// </summary>        
        #region IsBaseSubroom

        /// <summary>
        /// Gets or sets the IsBaseSubroom property
        /// </summary>
        public bool IsBaseSubroom
        {
            get { return _Subroom.IsBaseSubroom; }
            set
            {
                bool val = value;
                if (IsValidIsBaseSubroom(val))
                {
                    _Subroom.IsBaseSubroom = val;
                    OnPropertyChanged("IsBaseSubroom");
                }
            }
        }
        /// <summary>
        /// Maximum value for the IsBaseSubroom property
        /// </summary>
        public static bool IsBaseSubroom_Max
        {
            get { return true; }
        }
        /// <summary>
        /// Minimum value for the IsBaseSubroom property
        /// </summary>
        public static bool IsBaseSubroom_Min
        {
            get { return false; }
        }
        /// <summary>
        /// Default value for the IsBaseSubroom property
        /// </summary>
        public static bool IsBaseSubroom_Default
        {
            get { return false; }
        }
        /// <summary>
        /// The value the IsBaseSubroom property increments/decrements by
        /// </summary>
        public static bool IsBaseSubroom_Increment
        {
            get { return true; }
        }
        /// <summary>
        /// The precision of the IsBaseSubroom property
        /// </summary>
        public static byte IsBaseSubroom_Precision
        {
            get { return 1; }
        }
        /// <summary>
        /// The data type of the IsBaseSubroom property(true: Read-Only, false: Not Read-Only)
        /// </summary>
        public static bool IsBaseSubroom_ReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// Returns the Array Count of the IsBaseSubroom property
        /// </summary>
        public static uint IsBaseSubroom_ArrayCount
        {
            get { return 0; }
        }
        /// <summary>
        /// Description of the IsBaseSubroom property
        /// </summary>
        public static string IsBaseSubroom_Description
        {
            get { return "Is this the subroom that includes all partitions"; }
        }
        /// <summary>
        /// PropertyID of the IsBaseSubroom property
        /// </summary>
        public static uint IsBaseSubroom_PropertyID
        {
            get { return 0x000100CE; }
        }
        #endregion

        

        /// <summary>
        /// Gets or sets the LocationID property
        /// </summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            // The given instance is stored itself, not a copy, and no notification is raised.
            set { _LocationID = value; }
        }
        /// <summary>
        /// Gets or sets the Audio Configuration array property
        /// </summary>
        public CAudioConfiguration[] AudioConfigurations
        {
            get { return _AudioConfigurations; }
            // Reading value.Length means a null array throws. The count is kept equal to the
            // length so the payload count matches the items written. No notification is raised.
            set { _AudioConfigurations = value; _AudioConfigurationsCount = (uint)value.Length; }
        }        
        /// <summary>
        /// Gets or sets the Preset array property
        /// </summary>
        public CPreset[] Presets
        {
            get { return _Presets; }
            set { _Presets = value; _PresetsCount = (uint)value.Length; }
        }




        
        /// <summary>
        /// Sets a subroom's values to their default values
        /// </summary>
        public virtual void SetDefaultValues()
        {            
            // Defaults go through the setters, so each one raises a notification when a handler is
            // attached.
            Name = "";            
            ID = 0;            
            Top = 1.00M;            
            Right = 1.00M;            
            Bottom = 1.00M;            
            Left = 1.00M;            
            NextAudioConfigID = 0;            
            NextPresetID = 0;            
            IsBaseSubroom = false;            
            // LocationID is reset in place, so any reference to it held elsewhere sees the
            // defaults.
            LocationID.SetDefaultValues();            
            // With a count of zero both arrays are empty and the fill loops do not run.
            _AudioConfigurationsCount = 0;            
            AudioConfigurations = new CAudioConfiguration[_AudioConfigurationsCount];            
            for(int i = 0; i < _AudioConfigurations.Length; i++)
            {
                AudioConfigurations[i] = new CAudioConfiguration();
                AudioConfigurations[i].ID = (uint)i;
            }          
            _PresetsCount = 0;            
            Presets = new CPreset[_PresetsCount];            
            for(int i = 0; i < _Presets.Length; i++)
            {
                Presets[i] = new CPreset();
                Presets[i].ID = (uint)i;
            }        
        }

        /// <summary>
        /// Values are copied, never shared. Scalars pass through the setters, so they are clamped
        /// and each raises its own notification. LocationID and children are rebuilt through their
        /// copy constructors.
        /// </summary>
        public void SetValues(CSubroom subroom)
        {
            Name = subroom.Name;
            ID = subroom.ID;
            Top = subroom.Top;
            Right = subroom.Right;
            Bottom = subroom.Bottom;
            Left = subroom.Left;
            NextAudioConfigID = subroom.NextAudioConfigID;
            NextPresetID = subroom.NextPresetID;
            IsBaseSubroom = subroom.IsBaseSubroom;
            LocationID = new CLocationID(subroom.LocationID);
            AudioConfigurations = new CAudioConfiguration[subroom.AudioConfigurations.Length];
            for(int i = 0; i < AudioConfigurations.Length; i++)
            {
                AudioConfigurations[i] = new CAudioConfiguration(subroom.AudioConfigurations[i]);
            }
            Presets = new CPreset[subroom.Presets.Length];
            for(int i = 0; i < Presets.Length; i++)
            {
                Presets[i] = new CPreset(subroom.Presets[i]);
            }
        }

        public override bool Equals(object other)
        {
            // Scalars are compared on the struct fields directly, so no getter logic takes part.
            // LocationID and the children are compared through their own Equals.
            return other is CSubroom
                   && _Subroom.Name == ((CSubroom)other)._Subroom.Name
                   && _Subroom.ID == ((CSubroom)other)._Subroom.ID
                   && _Subroom.Top == ((CSubroom)other)._Subroom.Top
                   && _Subroom.Right == ((CSubroom)other)._Subroom.Right
                   && _Subroom.Bottom == ((CSubroom)other)._Subroom.Bottom
                   && _Subroom.Left == ((CSubroom)other)._Subroom.Left
                   && _Subroom.NextAudioConfigID == ((CSubroom)other)._Subroom.NextAudioConfigID
                   && _Subroom.NextPresetID == ((CSubroom)other)._Subroom.NextPresetID
                   && _Subroom.IsBaseSubroom == ((CSubroom)other)._Subroom.IsBaseSubroom
                   && _LocationID.Equals(((CSubroom)other)._LocationID)
                   && AudioConfigurationsEquals(((CSubroom)other)._AudioConfigurations)
                   && PresetsEquals(((CSubroom)other)._Presets)
            ;
        }

        // override object.GetHashCode
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // An empty name falls back to the type's full name, so a list never shows a blank
            // entry.
            string s = Name;
            if (s == string.Empty)
                s = base.ToString();
            return s;
        }

        /// <summary>
        /// Checks if the values of a Subroom Object are valid
        /// </summary>
        /// <returns>True: valid, False: was not valid</returns>
        public virtual bool IsValid()
        {
            return !(!IsValidName(_Subroom.Name)
                && !IsValidID(_Subroom.ID)
                && !IsValidTop(_Subroom.Top)
                && !IsValidRight(_Subroom.Right)
                && !IsValidBottom(_Subroom.Bottom)
                && !IsValidLeft(_Subroom.Left)
                && !IsValidNextAudioConfigID(_Subroom.NextAudioConfigID)
                && !IsValidNextPresetID(_Subroom.NextPresetID)
                && !IsValidIsBaseSubroom(_Subroom.IsBaseSubroom)
                );
        }

        /// <summary>
        /// Packages up the subroom
        /// </summary>
        /// <param name="payload">An out parameter of type SPayload</param>
        /// <returns>True: successful, False: failure or exception thrown</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool bStatus = true;
            // The header is set before the try, so the caller gets a typed payload even when
            // serialization fails and false is returned.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.Subroom, 3);
            try
            {
                //Serialize the types in this class
                C1Packet.SPayload StringPayload = C1Packet.CreateStringPayload(_Subroom.Name, 0);                
                C1Packet.SPayload LocationIDPayload;
                _LocationID.GetPayloadData(out LocationIDPayload);
                
                uint totalSize = 0;
                // Children are serialized first so their sizes are known before the single output
                // array is allocated.
                C1Packet.SPayload[] AudioConfigurationsPayloads = new C1Packet.SPayload[_AudioConfigurations.Length];
                for (int i = 0; i < _AudioConfigurations.Length; i++)
                {                    
                    _AudioConfigurations[i].GetPayloadData(out AudioConfigurationsPayloads[i]);
                    totalSize += AudioConfigurationsPayloads[i].Header.PayloadLength;
                }
                C1Packet.SPayload[] PresetsPayloads = new C1Packet.SPayload[_Presets.Length];
                for (int i = 0; i < _Presets.Length; i++)
                {                    
                    _Presets[i].GetPayloadData(out PresetsPayloads[i]);
                    totalSize += PresetsPayloads[i].Header.PayloadLength;
                }
               
                // Byte budget, matching the writes below: name payload + 4 (ID) + 4 × 16 (each
                // bound gets a 16-byte slot, though only a 4-byte float is written into it) + 4 +
                // 4 (next IDs) + 1 (bool) + location payload + 4 + 4 (the two counts) + all child
                // payloads. For a 10-byte name payload, a 20-byte location payload and no children
                // that is 10 + 4 + 64 + 8 + 1 + 20 + 8 = 115 bytes. The unused 12 bytes of each
                // bound slot stay zero from the array allocation.
                uint index = 0;
                
                // MetaData: Name, fixed fields, LocationID, ArrayCount + AudioConfigurations, ArrayCount + Presets
                uint metaDataSize = StringPayload.Header.PayloadLength + sizeof(uint) + sizeof(float) * 4 + sizeof(float) * 4 + sizeof(float) * 4 + sizeof(float) * 4 + sizeof(uint) + sizeof(uint) + sizeof(bool) + LocationIDPayload.Header.PayloadLength + 4 + 4 + totalSize;
                
                // Allocate byte arrays
                payload.Payload = new byte[metaDataSize];
                
                
                // Copy the bytes from each payload into the payload array
                C1Packet.PayloadToByteArray(StringPayload).CopyTo(payload.Payload, index);
                index += StringPayload.Header.PayloadLength;             
                BitConverter.GetBytes(_Subroom.ID).CopyTo(payload.Payload, index);
                index += sizeof(uint);             
                // Bounds are held as decimal but sent as float. Whole numbers in 0..50000 survive
                // the round trip exactly, since float holds every integer up to 16777216.
                BitConverter.GetBytes((float)_Subroom.Top).CopyTo(payload.Payload, index);
                index += sizeof(float) * 4;             
                BitConverter.GetBytes((float)_Subroom.Right).CopyTo(payload.Payload, index);
                index += sizeof(float) * 4;             
                BitConverter.GetBytes((float)_Subroom.Bottom).CopyTo(payload.Payload, index);
                index += sizeof(float) * 4;             
                BitConverter.GetBytes((float)_Subroom.Left).CopyTo(payload.Payload, index);
                index += sizeof(float) * 4;             
                BitConverter.GetBytes(_Subroom.NextAudioConfigID).CopyTo(payload.Payload, index);
                index += sizeof(uint);             
                BitConverter.GetBytes(_Subroom.NextPresetID).CopyTo(payload.Payload, index);
                index += sizeof(uint);             
                // BitConverter.GetBytes(bool) yields one byte, which matches the sizeof(bool)
                // step.
                BitConverter.GetBytes(_Subroom.IsBaseSubroom).CopyTo(payload.Payload, index);
                index += sizeof(bool);
                C1Packet.PayloadToByteArray(LocationIDPayload).CopyTo(payload.Payload, index);
                index += LocationIDPayload.Header.PayloadLength;
                // The count goes before the items so the reader knows how many nested payloads
                // follow. The AudioConfigurations setter keeps the count equal to the array
                // length.
                BitConverter.GetBytes(_AudioConfigurationsCount).CopyTo(payload.Payload, index);
                index += sizeof(uint);
                for (int i = 0; i < AudioConfigurationsPayloads.Length; i++)
                {
                    C1Packet.PayloadToByteArray(AudioConfigurationsPayloads[i]).CopyTo(payload.Payload, index);
                    // The index advances by Header.PayloadLength after each copy, so that length
                    // must equal the number of bytes PayloadToByteArray produced for the child.
                    index += AudioConfigurationsPayloads[i].Header.PayloadLength;
                }
                BitConverter.GetBytes(_PresetsCount).CopyTo(payload.Payload, index);
                index += sizeof(uint);
                for (int i = 0; i < PresetsPayloads.Length; i++)
                {
                    C1Packet.PayloadToByteArray(PresetsPayloads[i]).CopyTo(payload.Payload, index);
                    index += PresetsPayloads[i].Header.PayloadLength;
                }


                // This runs last, once every byte is in place.
                C1Packet.CalculatePayloadLength(ref payload);                
            }
            catch
            {
                // Any exception during packing ends up here. The payload may then be partly
                // filled.
                bStatus = false;
            }
            return bStatus;
        }

		/// <summary>
        /// Sets this instance to the data in the payload
        /// </summary>
        /// <param name="payload">The Packed Payload Data</param>
        /// <param name="isCopy">True: Called from CopyResponse, else False</param>
        /// <param name="sendNotifications">True: Send Notifications, False: Do not send the notifications</param>
        /// <returns>True means the payload was decoded correctly, False means exception thrown</returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            // A payload of any other type returns false without touching this instance. The fields
            // must be read in exactly the order GetPayloadData writes them.
            bool bStatus = true;
            //Unpackage the rmr_subroom
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.Subroom)
            {
                try
                {
                    // While decoding with sendNotifications false, the property setters below
                    // raise nothing. A single "Subroom" notification is raised once the whole
                    // payload is in.
                    if (!sendNotifications)
                        _SendNotification = false;
                    uint index = 0;
                    // ByteArrayToPayload reads a nested payload at index and, through the ref
                    // argument, moves index past it. Every later read depends on that advance.
                    C1Packet.SPayload StringPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    
                    if (!isCopy)
                        Name = Encoding.UTF8.GetString(StringPayload.Payload);
                    // With isCopy the ID is kept, but index still advances past its four bytes so
                    // every later field is read from the right offset.
                    if (!isCopy)
                        ID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += sizeof(uint);
                    // Decoded values go through the setters, so they are clamped to 0..50000 and
                    // each raises its own notification when notifications are on.
                    Top = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    // The reader steps over the same 16-byte slot per bound that GetPayloadData
                    // reserves, so a change to the slot size or field order must be made on both
                    // sides together.
                    index += sizeof(float) * 4;
                    Right = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    index += sizeof(float) * 4;
                    Bottom = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    index += sizeof(float) * 4;
                    Left = (decimal)BitConverter.ToSingle(payload.Payload, (int)index);
                    index += sizeof(float) * 4;
                    NextAudioConfigID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += sizeof(uint);
                    NextPresetID = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += sizeof(uint);
                    IsBaseSubroom = BitConverter.ToBoolean(payload.Payload, (int)index);
                    index += sizeof(bool);
                    // The location payload is always parsed, even when isCopy leaves the current
                    // LocationID untouched. This is because parsing it is what moves index past it
                    // to the audio configuration count.
                    C1Packet.SPayload LocationIDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);                    
                    if (!isCopy)
                        _LocationID.SetPayloadData(LocationIDPayload, isCopy, sendNotifications);                    
                    uint audioConfigurationsCount = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += sizeof(uint);
                    // Each nested item takes at least one byte, so a count larger than the bytes
                    // left cannot be genuine and is rejected before the array is allocated. For
                    // example, with 1000 bytes left a count of 5000 throws, is caught below and
                    // the call returns false. The four-byte read just above succeeded, so index is
                    // at most the array length here and the unsigned subtraction cannot wrap.
                    if (audioConfigurationsCount > (uint)payload.Payload.Length - index)
                        throw new ArgumentOutOfRangeException("payload");
                    _AudioConfigurationsCount = audioConfigurationsCount;
					// The arrays are replaced directly, not through the AudioConfigurations and
					// Presets setters. So the count is assigned by hand on the line before to keep
					// it equal to the array length.
					_AudioConfigurations = new CAudioConfiguration[_AudioConfigurationsCount];
                    for (int i = 0; i < _AudioConfigurationsCount; i++)
                    {                        
                        C1Packet.SPayload AudioConfigurationsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);                        
                        AudioConfigurations[i] = new CAudioConfiguration();                        
                        // When a child fails to decode, the result becomes false and the loop
                        // goes on, so every slot is filled and the presets stay aligned.
                        if(!AudioConfigurations[i].SetPayloadData(AudioConfigurationsPayload, isCopy, sendNotifications))
                        {                            
                            bStatus = false;
                            continue;
                        }
                    }                    
                    uint presetsCount = BitConverter.ToUInt32(payload.Payload, (int)index);
                    index += sizeof(uint);
                    // Same bound as for the audio configurations. It is measured from the index
                    // after all of them have been read, so it limits the presets to the bytes that
                    // are really left.
                    if (presetsCount > (uint)payload.Payload.Length - index)
                        throw new ArgumentOutOfRangeException("payload");
                    _PresetsCount = presetsCount;
					_Presets = new CPreset[_PresetsCount];
                    for (int i = 0; i < _PresetsCount; i++)
                    {                        
                        C1Packet.SPayload PresetsPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);                        
                        Presets[i] = new CPreset();                        
                        if(!Presets[i].SetPayloadData(PresetsPayload, isCopy, sendNotifications))
                        {                            
                            bStatus = false;
                            continue;
                        }
                    }
					// This restores notifications after a silent decode. It replaces the
					// per-property events with one event whose name is "Subroom".
					if (!sendNotifications)
					{
						_SendNotification = true;
						OnPropertyChanged("Subroom");
					}
                }
                catch
                {
                    // Any exception while decoding, including a rejected count, returns false.
                    // Fields decoded before the failure keep their new values.
                    if (!sendNotifications) _SendNotification = true;
                    bStatus = false;
                }
            }
            else
            {
                bStatus = false;
            }
            
            return bStatus;
        }
        /// <summary>
        /// Walks the tree and sets all the LocationID's
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="addNode"></param>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            
            // This appends a node for this subroom to the parent's path. The parent's array is
            // copied into a new one, so it is never modified. With addNode false, the existing
            // LocationID is passed on unchanged.
            if (addNode)
            {
                CIDNode node = new CIDNode();
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.Subroom;
                CIDNode[] tempnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    tempnodes[i] = nodes[i];
                }
                tempnodes[tempnodes.Length - 1] = node;
                LocationID.VersionNumber = 1;
                // Count is a byte, so the path length must stay below 256 nodes.
                LocationID.Count = (byte)tempnodes.Length;
                LocationID.IDNode = tempnodes;
                C1Packet.SPayload temppayload;
                // The location is serialized only after IDNode and Count are set, so TotalSize
                // reflects the new path.
                LocationID.GetPayloadData(out temppayload);
                LocationID.TotalSize = temppayload.Header.PayloadLength;
            }
            // Children get this subroom's full path and extend it with their own node.
            foreach (CAudioConfiguration audioconfiguration in _AudioConfigurations)
            {
                audioconfiguration.SetLocationNodes(LocationID.IDNode);
            }                
            foreach (CPreset preset in _Presets)
            {
                preset.SetLocationNodes(LocationID.IDNode);
            }                
        }
        /// <summary>
        /// Walks the Subroom tree and gets the object with Locationid
        /// </summary>
        /// <param name="locationid">The location id of the object to find</param>
        /// <returns>Null if not found, else found object</returns>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            // The search matches on path prefix. This subroom's path must be a prefix of the
            // target path. An equal length means the target is this subroom, and a longer path is
            // handed to the children. For example, with an own path of two nodes, a target of the
            // same two nodes returns this, and a target of those two plus one more node searches
            // the audio configurations and presets.
            object returnobj = null;
            CLocationID lid = LocationID;
            // A target path shorter than this subroom's path can only lie above it, so null is
            // returned.
            if (!(lid.Count > locationid.Count))
            {
                //Validate
                bool valid = true;
                for (ushort i = 0; i < lid.Count; i++)
                {
                    // Nodes are compared with Equals, so equal values match even when they are
                    // distinct instances.
                    if (!lid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        valid = false;
                        break;
                    }
                }
                if (valid)
                {
                    if (locationid.Count > lid.Count)
                    {
                        returnobj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        returnobj = this;
                    }
                }
            }
            return returnobj;
        }

        /// <summary>
        /// Walks the tree and sets the object at location id with obj
        /// </summary>
        /// <param name="locationid">The location id</param>
        /// <param name="obj">The object to set at location id</param>
        /// <returns>False if fails, True if succeeds</returns>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool bStatus = false;
            CLocationID lid = LocationID;
            if (lid.Count <= locationid.Count)
            {
                //Validate
                bool valid = true;
                for (ushort i = 0; i < lid.Count; i++)
                {
                    if (!lid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        valid = false;
                        break;
                    }
                }
                if (valid)
                {
                    if (locationid.Count > lid.Count)
                    {
                        bStatus = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // Only a CSubroom can replace this subroom, and its values are copied into
                        // this instance. References to this object held elsewhere therefore keep
                        // seeing the new values. Any other object type gives false.
                        if (obj is CSubroom)
                        {
                            SetValues((CSubroom)obj);
                            bStatus = true;
                        }
                    }
                }
            }
            return bStatus;
        }
        /// <summary>
        /// Gets the value at propertyid
        /// </summary>
        /// <param name="locationid">The object of the object to get the value of</param>
        /// <param name="propertyid">The property id of the value to get</param>
        /// <returns>The object's value, if not found returns null</returns>		
		public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object returnobj = null;
            // Only this subroom or one of its children can be returned by GetLocalObject. A
            // CSubroom result is therefore this instance, and its own properties are read.
            object objectToGetFrom = GetLocalObject(locationid);
            if (objectToGetFrom != null)
            {
                if (objectToGetFrom is CSubroom)
                {
                    // An unknown property id leaves the result null, the same as when no object is
                    // found.
                    switch (propertyid)
                    {
                        //List all the properties that this object contains
                                                
                        case 0x00000000:                          
                            returnobj = Name;
                            break;
                                                
                        case 0x0000009A:                          
                            returnobj = ID;
                            break;
                                                
                        case 0x000100C8:                          
                            returnobj = Top;
                            break;
                                                
                        case 0x000100C9:                          
                            returnobj = Right;
                            break;
                                                
                        case 0x000100CA:                          
                            returnobj = Bottom;
                            break;
                                                
                        case 0x000100CB:                          
                            returnobj = Left;
                            break;
                                                
                        case 0x000100CC:                          
                            returnobj = NextAudioConfigID;
                            break;
                                                
                        case 0x000100CD:                          
                            returnobj = NextPresetID;
                            break;
                                                
                        case 0x000100CE:                          
                            returnobj = IsBaseSubroom;
                            break;
                    }
                }
                else
                {
                    // check if the object is a child of this object
					if (objectToGetFrom is CAudioConfiguration)
                    {
                        // The child resolves the same full location id again and reads the
                        // property itself.
                        returnobj = ((CAudioConfiguration)objectToGetFrom).GetValue(locationid, propertyid);
                    }
					if (objectToGetFrom is CPreset)
                    {
                        returnobj = ((CPreset)objectToGetFrom).GetValue(locationid, propertyid);
                    }
                }
            }
            return returnobj;
        }

        /// <summary>
        /// Sets the value at propertyid
        /// </summary>
        /// <param name="locationid">The locationid of the object to set the value of</param>
        /// <param name="propertyid">The property id of the value to use</param>
        /// <param name="value">The value to set</param>
        /// <returns>True means there was an object at location id, else false</returns>
		public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            // Exceptions from the Convert calls, such as a string that is not a number, are not
            // caught here and reach the caller.
            bool bStatus = false;
            object objectToSetTo = GetLocalObject(locationid);
            if (objectToSetTo != null) 
            {
                if (objectToSetTo is CSubroom)
                {
                    switch (propertyid)
                    {
                        //List all the properties that this object contains
                                                
                        case 0x00000000:                          
                            Name = Convert.ToString(value);
                            break;
                                                
                        case 0x0000009A:                          
                            ID = Convert.ToUInt32(value);
                            break;
                                                
                        case 0x000100C8:                          
                            Top = Convert.ToDecimal(value);
                            break;
                                                
                        case 0x000100C9:                          
                            Right = Convert.ToDecimal(value);
                            break;
                                                
                        case 0x000100CA:                          
                            Bottom = Convert.ToDecimal(value);
                            break;
                                                
                        case 0x000100CB:                          
                            Left = Convert.ToDecimal(value);
                            break;
                                                
                        case 0x000100CC:                          
                            NextAudioConfigID = Convert.ToUInt32(value);
                            break;
                                                
                        case 0x000100CD:                          
                            NextPresetID = Convert.ToUInt32(value);
                            break;
                                                
                        case 0x000100CE:                          
                            IsBaseSubroom = Convert.ToBoolean(value);
                            break;
                    }
                    // True is returned whenever the target is this subroom, even for an unknown
                    // property id or a value that a setter discards.
                    bStatus = true;
                }
                else
                {
                    // check if the object is a child of this object
					if (objectToSetTo is CAudioConfiguration)
                    {
                        bStatus = ((CAudioConfiguration)objectToSetTo).SetValue(locationid, propertyid, value);
                    }
					if (objectToSetTo is CPreset)
                    {
                        bStatus = ((CPreset)objectToSetTo).SetValue(locationid, propertyid, value);
                    }                    
                    if (objectToSetTo is CIDList)
                    {
                        bStatus = ((CIDList)objectToSetTo).SetValue(locationid, propertyid, value);
                    }                    
                    if (objectToSetTo is CIDList)
                    {
                        bStatus = ((CIDList)objectToSetTo).SetValue(locationid, propertyid, value);
                    }                    
                    if (objectToSetTo is CIDList)
                    {
                        bStatus = ((CIDList)objectToSetTo).SetValue(locationid, propertyid, value);
                    }                    
                    if (objectToSetTo is CIDList)
                    {
                        bStatus = ((CIDList)objectToSetTo).SetValue(locationid, propertyid, value);
                    }                    
                    if (objectToSetTo is CIDList)
                    {
                        bStatus = ((CIDList)objectToSetTo).SetValue(locationid, propertyid, value);
                    }
                }
            }

            return bStatus;
        }

        /// <summary>
        /// Checks if the value is valid
        /// </summary>
        /// <param name="name">The value to check</param>
        /// <returns>True if valid, False if invalid</returns>
        protected bool IsValidName(string name)
        {
            bool retVal = true;
            // Check UTF8 string
            
            if (name == null || name.Length < 0 || name.Length > 256)
            {
                retVal = false;
            }
            
            return retVal;
        }        
        /// <summary>
        /// Checks if the value is valid
        /// </summary>
        /// <param name="id">The value to check</param>
        /// <returns>True if valid, False if invalid</returns>
        protected bool IsValidID(uint id)
        {
            bool retVal = true;
            
            if (id < 0 || id > 4294967000)
            {
                retVal = false;
            }
            if (((id - 0) % 1) != 0 && id != 4294967000)
            {
                retVal = false;
            }
            
            return retVal;
        }        
        /// <summary>
        /// Checks if the value is valid
        /// </summary>
        /// <param name="top">The value to check</param>
        /// <returns>True if valid, False if invalid</returns>
        protected bool IsValidTop(decimal top)
        {
            bool retVal = true;
            
            // This range matches Top_Min and Top_Max. Because the setter clamps first, a value
            // reaching this check from the setter is always in range.
            if (top < 0.00M || top > 50000.00M)
            {
                retVal = false;
            }
            if (((int)top - (decimal)0.000000) % 1 != 0 && (int)top != 50000.00M)
            {
                retVal = false;
            }
            
            return retVal;
        }        
        /// <summary>
        /// Checks if the value is valid
        /// </summary>
        /// <param name="right">The value to check</param>
        /// <returns>True if valid, False if invalid</returns>
        protected bool IsValidRight(decimal right)
        {
            bool retVal = true;
            
            if (right < 0.00M || right > 50000.00M)
            {
                retVal = false;
            }
            if (((int)right - (decimal)0.000000) % 1 != 0 && (int)right != 50000.00M)
            {
                retVal = false;
            }
            
            return retVal;
        }        
        /// <summary>
        /// Checks if the value is valid
        /// </summary>
        /// <param name="bottom">The value to check</param>
        /// <returns>True if valid, False if invalid</returns>
        protected bool IsValidBottom(decimal bottom)
        {
            bool retVal = true;
            
            if (bottom < 0.00M || bottom > 50000.00M)
            {
                retVal = false;
            }
            if (((int)bottom - (decimal)0.000000) % 1 != 0 && (int)bottom != 50000.00M)
            {
                retVal = false;
            }
            
            return retVal;
        }        
        /// <summary>
        /// Checks if the value is valid
        /// </summary>
        /// <param name="left">The value to check</param>
        /// <returns>True if valid, False if invalid</returns>
        protected bool IsValidLeft(decimal left)
        {
            bool retVal = true;
            
            if (left < 0.00M || left > 50000.00M)
            {
                retVal = false;
            }
            if (((int)left - (decimal)0.000000) % 1 != 0 && (int)left != 50000.00M)
            {
                retVal = false;
            }
            
            return retVal;
        }        
        /// <summary>
        /// Checks if the value is valid
        /// </summary>
        /// <param name="nextaudioconfigid">The value to check</param>
        /// <returns>True if valid, False if invalid</returns>
        protected bool IsValidNextAudioConfigID(uint nextaudioconfigid)
        {
            bool retVal = true;
            
            if (nextaudioconfigid < 0 || nextaudioconfigid > 4294967000)
            {
                retVal = false;
            }
            if (((nextaudioconfigid - 0) % 1) != 0 && nextaudioconfigid != 4294967000)
            {
                retVal = false;
            }
            
            return retVal;
        }        
        /// <summary>
        /// Checks if the value is valid
        /// </summary>
        /// <param name="nextpresetid">The value to check</param>
        /// <returns>True if valid, False if invalid</returns>
        protected bool IsValidNextPresetID(uint nextpresetid)
        {
            bool retVal = true;
            
            if (nextpresetid < 0 || nextpresetid > 4294967000)
            {
                retVal = false;
            }
            if (((nextpresetid - 0) % 1) != 0 && nextpresetid != 4294967000)
            {
                retVal = false;
            }
            
            return retVal;
        }        
        /// <summary>
        /// Checks if the value is valid
        /// </summary>
        /// <param name="isbasesubroom">The value to check</param>
        /// <returns>True if valid, False if invalid</returns>
        protected bool IsValidIsBaseSubroom(bool isbasesubroom)
        {
            // Both values are accepted.
            bool retVal = true;
            
            return retVal;
        }

        private void SetAudioConfigurationsArray()
        {
            _AudioConfigurations = new CAudioConfiguration[_AudioConfigurationsCount];
            for (int i = 0; i < _AudioConfigurationsCount; i++)
            {
                _AudioConfigurations[i] = new CAudioConfiguration();
            }
        }

        private void SetPresetsArray()
        {
            _Presets = new CPreset[_PresetsCount];
            for (int i = 0; i < _PresetsCount; i++)
            {
                _Presets[i] = new CPreset();
            }
        }

        /// <summary>
        /// This equals function tests if the LocationID is the same.
        /// </summary>
        /// <param name="other">The other variable type to test equality with</param>
        /// <returns>True if they are equal, else False</returns>
        public bool LocationIDEquals(CLocationID other)
        {
            bool bretval = true;
            bretval = _LocationID.Equals(other);
            return bretval;
        }
        /// <summary>
        /// This equals function tests if the AudioConfigurations are the same. This is called from the .Equals method
        /// </summary>
        /// <param name="other">The other variable type to test equality with</param>
        /// <returns>True if they are equal, else False</returns>
        public bool AudioConfigurationsEquals(CAudioConfiguration[] other)
        {
            bool bretval = true;
            if (other.Length != _AudioConfigurations.Length) return false;
            for (int i = 0; i < other.Length; i++)
            {
                bretval = _AudioConfigurations[i].Equals(other[i]);
                if (!bretval)
                    break;
            }
            return bretval;
        }
        /// <summary>
        /// This equals function tests if the Presets are the same. This is called from the .Equals method
        /// </summary>
        /// <param name="other">The other variable type to test equality with</param>
        /// <returns>True if they are equal, else False</returns>
        public bool PresetsEquals(CPreset[] other)
        {
            bool bretval = true;
            if (other.Length != _Presets.Length) return false;
            for (int i = 0; i < other.Length; i++)
            {
                bretval = _Presets[i].Equals(other[i]);
                if (!bretval)
                    break;
            }
            return bretval;
        }




        /// <summary>
        /// The first child that resolves the path wins. Audio configurations are searched before
        /// presets, so with duplicate paths the audio configuration is returned.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            object returnobj = null;
            //check if audioconfigurations is it
            
            if(returnobj == null)
            {
                for (int i = 0; i < _AudioConfigurations.Length; i++)
                {
                    returnobj = _AudioConfigurations[i].GetLocalObject(locationid);
                    if(returnobj != null)
                        break;
                }
            }
            //check if presets is it
            
            if(returnobj == null)
            {
                for (int i = 0; i < _Presets.Length; i++)
                {
                    returnobj = _Presets[i].GetLocalObject(locationid);
                    if(returnobj != null)
                        break;
                }
            }

            return returnobj;
        }

        /// <summary>
        /// The first child that accepts the object ends the search. Audio configurations are tried
        /// before presets.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            bool bStatus = false;
            //check if audioconfigurations is it
            
            if (!bStatus)
            {
                for (int i = 0; i < _AudioConfigurations.Length; i++)
                {
                    bStatus = _AudioConfigurations[i].SetLocalObject(locationid, obj);
                    if (bStatus)
                        break;
                }
            }
            //check if presets is it
            
            if (!bStatus)
            {
                for (int i = 0; i < _Presets.Length; i++)
                {
                    bStatus = _Presets[i].SetLocalObject(locationid, obj);
                    if (bStatus)
                        break;
                }
            }

            return bStatus;
        }
        public virtual event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string name)
        {
            // Nothing is raised without a subscriber or while notifications are suppressed during
            // a silent decode.
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        private struct SSubroom
        {
            public string Name;
            public uint ID;
            /// <summary>
            /// Bounds are kept as decimal in memory but written to the payload as 4-byte floats.
            /// </summary>
            public decimal Top;
            public decimal Right;
            public decimal Bottom;
            public decimal Left;
            public uint NextAudioConfigID;
            public uint NextPresetID;
            public bool IsBaseSubroom;
        };
    }
}
