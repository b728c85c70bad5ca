using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace IxteLix
{
    /// <summary>
    /// A Class for Sound Masking Level. This class has properties
    /// defined for selecting a Sound Mask Mode and Level
    /// </summary>
    public class CSoundMask: ISoundMask,INotifyPropertyChanged
    {
        /// <summary>
        ///  SoundMask Structure 
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1)]
        struct SSoundMask
        {
            public byte SoundMaskMode;
            public ushort SoundMaskTimer;
            public uint ID;
            public byte Enable;
            public decimal Level;
        };

        private SSoundMask _SoundMask = new SSoundMask();

        /// <summary>
        /// Location ID of SoundMask object of default.
        /// </summary>
        private CLocationID                _LocationID = new CLocationID();

        /// <summary>
        /// Determines whether or not property changed events are sent
        /// </summary>
        private bool _SendNotification = true;

        /// <summary>
        /// This constructor accepts a version 2 CSoundMask object.
        /// </summary>
        public CSoundMask(RmrProtocol_V2.CSoundMask obj)
            : this()
        {
            // Both older versions go through the setters after this() has applied the defaults, so
            // their values are clamped and validated. A value the setter declines leaves the
            // default in place, and an incoming Enable of 2 flips the default 0 to 1.
            LocationID = new CLocationID(obj.LocationID);
            Enable = obj.Enable;
            ID = obj.ID;
            Level = obj.Level;
            SoundMaskMode = obj.SoundMaskMode;
            SoundMaskTimer = obj.SoundMaskTimer;
        }

        /// <summary>
        /// This constructor accepts a version 1 CSoundMask object.
        /// </summary>
        public CSoundMask(RmrProtocol.CSoundMask obj)
            : this()
        {
            LocationID = new CLocationID(obj.LocationID);
            Enable = obj.Enable;
            ID = obj.ID;
            // The version 1 level is converted to decimal before the same checks. A level off the
            // 0.5 step, such as 3.3, leaves Level at its default 0.
            Level = Convert.ToDecimal(obj.Level);
            SoundMaskMode = obj.SoundMaskMode;
            SoundMaskTimer = obj.SoundMaskTimer;
        }

        /// <summary>
        /// This is the default constructor for the CSoundMask class.
        /// </summary>
        public CSoundMask()
        {
            // Runs every setter with its default so all fields and the location start from known
            // values before the other constructors overwrite them.
            SetDefaultValues();
        }

        /// <summary>
        /// This constructor accepts a CSoundMask object.
        /// </summary>        
        public CSoundMask(CSoundMask soundmask)
            : this()
        {
            SetValues(soundmask);
        }
        
        /// <summary>
        /// Destructor for CSoundMask
        /// </summary>
        ~CSoundMask()
        {
        }
        
        /// <summary>
        /// SoundMaskMode sets the sound mask mode. 0 = voice mode, 1 = wideband mode.
        /// </summary>               
        public byte SoundMaskMode
        {
            get {
                return _SoundMask.SoundMaskMode;
            }
            
            set {

                // Values above 1 are pulled down to 1 before validation, so 5 is stored as 1
                // rather than rejected.
                byte tempval = value;

                // cap value at maximum
                if(tempval > 1)
                    tempval = 1;
                
                // cap value at minimum
                if(tempval < 0)
                    tempval = 0;
                

                if(IsValidSoundMaskMode(tempval))
                {
                    _SoundMask.SoundMaskMode = tempval;
                    OnPropertyChanged("SoundMaskMode");
                }
                else
                {

                }
            }
        }

        /// <summary>
        /// SoundMaskTimer sets the timer on sound mask signal in hours.
        /// </summary>               
        public ushort SoundMaskTimer
        {
            get {
                return _SoundMask.SoundMaskTimer;
            }

            set {

                // Values above 1440 are clamped to 1440 rather than rejected, so the validation
                // below always accepts what reaches it.
                ushort tempval = value;

                // cap value at maximum
                if(tempval > 1440)
                    tempval = 1440;
                
                // cap value at minimum
                if(tempval < 0)
                    tempval = 0;

                if(IsValidSoundMaskTimer(tempval))
                {
                    _SoundMask.SoundMaskTimer = tempval;
                    OnPropertyChanged("SoundMaskTimer");
                }
                else
                {

                }
            }
        }

        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>               
        public uint ID
        {
            get {
                return _SoundMask.ID;
            }
            
            set {

                // IDs from 4294967001 up to 4294967295 (uint.MaxValue) are clamped to 4294967000.
                uint tempval = value;

                // cap value at maximum
                if(tempval > 4294967000)
                    tempval = 4294967000;
                
                // cap value at minimum
                if(tempval < 0)
                    tempval = 0;

                if(IsValidID(tempval))
                {
                    _SoundMask.ID = tempval;
                    OnPropertyChanged("ID");
                }
                else
                {

                }
            }
        }

        /// <summary>
        /// Enable will turn the sound mask on and off. 0 = off, 1 = on, 2 = toggle (used in commands only).
        /// </summary>               
        public byte Enable
        {
            get {
                return _SoundMask.Enable;
            }
            
            set {

                if(IsValidEnable(value))
                {

                    // 2 is a command, not a state: from 0 it becomes 1, and from 1 it becomes 0.
                    // Because of this the stored Enable is only ever 0 or 1.
                    if(value == 2)
                    {
                        if(_SoundMask.Enable == 0x00)
                            _SoundMask.Enable += 1;
                        else
                            _SoundMask.Enable -= 1;
                    }
                    else
                    {
                        _SoundMask.Enable = value;
                    }
                    OnPropertyChanged("Enable");
                }
                else
                {

                }
            }
        }

        /// <summary>
        /// Level will control the sound mask level of the audio within the object.
        /// </summary>               
        public decimal Level
        {
            get {
                return _SoundMask.Level;
            }
            
            set {

                // Clamping keeps the value within -65..20, so 25 becomes 20. It must also lie on
                // the 0.5 step to pass IsValidLevel. A value such as 3.3 is ignored, leaving the
                // previous Level and raising no event.
                decimal tempval = value;

                // cap value at maximum
                if(tempval > 20)
                    tempval = 20;
                
                // cap value at minimum
                if(tempval < -65)
                    tempval = -65;

                if(IsValidLevel(tempval))
                {
                    _SoundMask.Level = tempval;
                    OnPropertyChanged("Level");
                }
                else
                {

                }
            }
        }

        /// <summary>
        /// Location ID of SoundMask object of default.
        /// </summary>               
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; }
        }

        /// <summary>
        /// SoundMaskMode_Max returns the maximum value that the property SoundMaskMode can represent.
        /// Name: SoundMaskMode_Max
        /// Description: Maximum value that can fit in the data type that represents SoundMaskMode.  
        /// </summary>
        public static byte SoundMaskMode_Max { get { return 1; } }

        /// <summary>
        /// SoundMaskMode_Min returns the minimum value that the SoundMaskMode property can represent.
        /// Name: SoundMaskMode_Min
        /// Description: Minimum value that can fit in the data type that represents SoundMaskMode.  
        /// </summary>
        public static byte SoundMaskMode_Min { get { return 0; } }

        /// <summary>
        /// SoundMaskMode_Default returns the default value for SoundMaskMode.
        /// Name: SoundMaskMode_Default
        /// Description: DefaultValue used for Class Property.  
        /// </summary>
        public static byte SoundMaskMode_Default { get { return 0; } }

        /// <summary>
        /// SoundMaskMode_Increment returns the required value between MinValue and MaxValue enforced for SoundMaskMode property.
        /// Name: SoundMaskMode_Increment
        /// Description: Increment value between Min and Max used for Class properties of type numerical.  
        /// </summary>
        public static byte SoundMaskMode_Increment { get { return 1; } }

        /// <summary>
        /// SoundMaskMode_Precision returns the precision allowed for SoundMaskMode property.
        /// Name: SoundMaskMode_Precision
        /// Description: Precision allowed for Class property.  
        /// </summary>
        public static byte SoundMaskMode_Precision { get { return 1; } }

        /// <summary>
        /// SoundMaskMode_ReadOnly returns the read only setting for SoundMaskMode property.
        /// Name: SoundMaskMode_ReadOnly
        /// Description: Read-only flag for Class property.  
        /// </summary>
        public static bool SoundMaskMode_ReadOnly { get { return false; } }

        /// <summary>
        /// SoundMaskMode_ArrayCount returns the total number of elements for SoundMaskMode property.
        /// Name: SoundMaskMode_ArrayCount
        /// Description: Total Number of elements for Class array property.  
        /// </summary>
        public static uint SoundMaskMode_ArrayCount { get { return 0; } }

        /// <summary>
        /// SoundMaskMode_Description returns the description for SoundMaskMode property.
        /// Name: SoundMaskMode_Description
        /// Description: Description for Class property.  
        /// </summary>
        public static string SoundMaskMode_Description { get { return @"SoundMaskMode sets the sound mask mode. 0 = voice mode, 1 = wideband mode."; } }

        // how to use: "Property.PropertyID".

        /// <summary>
        /// SoundMaskMode_PropertyID returns the Property ID for SoundMaskMode property.
        /// Name: SoundMaskMode_PropertyID
        /// Description: Property ID for Class property.  
        /// </summary>
        public static uint SoundMaskMode_PropertyID { get { return 92; } }

        /// <summary>
        /// SoundMaskTimer_Max returns the maximum value that the property SoundMaskTimer can represent.
        /// Name: SoundMaskTimer_Max
        /// Description: Maximum value that can fit in the data type that represents SoundMaskTimer.  
        /// </summary>
        public static ushort SoundMaskTimer_Max { get { return 1440; } }

        /// <summary>
        /// SoundMaskTimer_Min returns the minimum value that the SoundMaskTimer property can represent.
        /// Name: SoundMaskTimer_Min
        /// Description: Minimum value that can fit in the data type that represents SoundMaskTimer.  
        /// </summary>
        public static ushort SoundMaskTimer_Min { get { return 0; } }

        /// <summary>
        /// SoundMaskTimer_Default returns the default value for SoundMaskTimer.
        /// Name: SoundMaskTimer_Default
        /// Description: DefaultValue used for Class Property.  
        /// </summary>
        public static ushort SoundMaskTimer_Default { get { return 0; } }

        /// <summary>
        /// SoundMaskTimer_Increment returns the required value between MinValue and MaxValue enforced for SoundMaskTimer property.
        /// Name: SoundMaskTimer_Increment
        /// Description: Increment value between Min and Max used for Class properties of type numerical.  
        /// </summary>
        public static ushort SoundMaskTimer_Increment { get { return 1; } }

        /// <summary>
        /// SoundMaskTimer_Precision returns the precision allowed for SoundMaskTimer property.
        /// Name: SoundMaskTimer_Precision
        /// Description: Precision allowed for Class property.  
        /// </summary>
        public static byte SoundMaskTimer_Precision { get { return 1; } }

        /// <summary>
        /// SoundMaskTimer_ReadOnly returns the read only setting for SoundMaskTimer property.
        /// Name: SoundMaskTimer_ReadOnly
        /// Description: Read-only flag for Class property.  
        /// </summary>
        public static bool SoundMaskTimer_ReadOnly { get { return false; } }

        /// <summary>
        /// SoundMaskTimer_ArrayCount returns the total number of elements for SoundMaskTimer property.
        /// Name: SoundMaskTimer_ArrayCount
        /// Description: Total Number of elements for Class array property.  
        /// </summary>
        public static uint SoundMaskTimer_ArrayCount { get { return 0; } }

        /// <summary>
        /// SoundMaskTimer_Description returns the description for SoundMaskTimer property.
        /// Name: SoundMaskTimer_Description
        /// Description: Description for Class property.  
        /// </summary>
        public static string SoundMaskTimer_Description { get { return @"SoundMaskTimer sets the timer on sound mask signal in hours."; } }

        // how to use: "Property.PropertyID".

        /// <summary>
        /// SoundMaskTimer_PropertyID returns the Property ID for SoundMaskTimer property.
        /// Name: SoundMaskTimer_PropertyID
        /// Description: Property ID for Class property.  
        /// </summary>
        public static uint SoundMaskTimer_PropertyID { get { return 93; } }

        /// <summary>
        /// ID_Max returns the maximum value that the property ID can represent.
        /// Name: ID_Max
        /// Description: Maximum value that can fit in the data type that represents ID.  
        /// </summary>
        public static uint ID_Max { get { return 4294967000; } }

        /// <summary>
        /// ID_Min returns the minimum value that the ID property can represent.
        /// Name: ID_Min
        /// Description: Minimum value that can fit in the data type that represents ID.  
        /// </summary>
        public static uint ID_Min { get { return 0; } }

        /// <summary>
        /// ID_Default returns the default value for ID.
        /// Name: ID_Default
        /// Description: DefaultValue used for Class Property.  
        /// </summary>
        public static uint ID_Default { get { return 0; } }

        /// <summary>
        /// ID_Increment returns the required value between MinValue and MaxValue enforced for ID property.
        /// Name: ID_Increment
        /// Description: Increment value between Min and Max used for Class properties of type numerical.  
        /// </summary>
        public static uint ID_Increment { get { return 1; } }

        /// <summary>
        /// ID_Precision returns the precision allowed for ID property.
        /// Name: ID_Precision
        /// Description: Precision allowed for Class property.  
        /// </summary>
        public static byte ID_Precision { get { return 1; } }

        /// <summary>
        /// ID_ReadOnly returns the read only setting for ID property.
        /// Name: ID_ReadOnly
        /// Description: Read-only flag for Class property.  
        /// </summary>
        public static bool ID_ReadOnly { get { return false; } }

        /// <summary>
        /// ID_ArrayCount returns the total number of elements for ID property.
        /// Name: ID_ArrayCount
        /// Description: Total Number of elements for Class array property.  
        /// </summary>
        public static uint ID_ArrayCount { get { return 0; } }

        /// <summary>
        /// ID_Description returns the description for ID property.
        /// Name: ID_Description
        /// Description: Description for Class property.  
        /// </summary>
        public static string ID_Description { get { return @"ID is a value that will uniquely identify an object."; } }

        // how to use: "Property.PropertyID".

        /// <summary>
        /// ID_PropertyID returns the Property ID for ID property.
        /// Name: ID_PropertyID
        /// Description: Property ID for Class property.  
        /// </summary>
        public static uint ID_PropertyID { get { return 154; } }

        /// <summary>
        /// Enable_Max returns the maximum value that the property Enable can represent.
        /// Name: Enable_Max
        /// Description: Maximum value that can fit in the data type that represents Enable.  
        /// </summary>
        public static byte Enable_Max { get { return 2; } }

        /// <summary>
        /// Enable_Min returns the minimum value that the Enable property can represent.
        /// Name: Enable_Min
        /// Description: Minimum value that can fit in the data type that represents Enable.  
        /// </summary>
        public static byte Enable_Min { get { return 0; } }

        /// <summary>
        /// Enable_Default returns the default value for Enable.
        /// Name: Enable_Default
        /// Description: DefaultValue used for Class Property.  
        /// </summary>
        public static byte Enable_Default { get { return 0; } }

        /// <summary>
        /// Enable_Increment returns the required value between MinValue and MaxValue enforced for Enable property.
        /// Name: Enable_Increment
        /// Description: Increment value between Min and Max used for Class properties of type numerical.  
        /// </summary>
        public static byte Enable_Increment { get { return 1; } }

        /// <summary>
        /// Enable_Precision returns the precision allowed for Enable property.
        /// Name: Enable_Precision
        /// Description: Precision allowed for Class property.  
        /// </summary>
        public static byte Enable_Precision { get { return 1; } }

        /// <summary>
        /// Enable_ReadOnly returns the read only setting for Enable property.
        /// Name: Enable_ReadOnly
        /// Description: Read-only flag for Class property.  
        /// </summary>
        public static bool Enable_ReadOnly { get { return false; } }

        /// <summary>
        /// Enable_ArrayCount returns the total number of elements for Enable property.
        /// Name: Enable_ArrayCount
        /// Description: Total Number of elements for Class array property.  
        /// </summary>
        public static uint Enable_ArrayCount { get { return 0; } }

        /// <summary>
        /// Enable_Description returns the description for Enable property.
        /// Name: Enable_Description
        /// Description: Description for Class property.  
        /// </summary>
        public static string Enable_Description { get { return @"Enable will turn the sound mask on and off. 0 = off, 1 = on, 2 = toggle (used in commands only)."; } }

        // how to use: "Property.PropertyID".

        /// <summary>
        /// Enable_PropertyID returns the Property ID for Enable property.
        /// Name: Enable_PropertyID
        /// Description: Property ID for Class property.  
        /// </summary>
        public static uint Enable_PropertyID { get { return 65620; } }

        /// <summary>
        /// Level_Max returns the maximum value that the property Level can represent.
        /// Name: Level_Max
        /// Description: Maximum value that can fit in the data type that represents Level.  
        /// </summary>
        public static decimal Level_Max { get { return 20.00m; } }

        /// <summary>
        /// Level_Min returns the minimum value that the Level property can represent.
        /// Name: Level_Min
        /// Description: Minimum value that can fit in the data type that represents Level.  
        /// </summary>
        public static decimal Level_Min { get { return -65.00m; } }

        /// <summary>
        /// Level_Default returns the default value for Level.
        /// Name: Level_Default
        /// Description: DefaultValue used for Class Property.  
        /// </summary>
        public static decimal Level_Default { get { return 0.0m; } }

        /// <summary>
        /// Level_Increment returns the required value between MinValue and MaxValue enforced for Level property.
        /// Name: Level_Increment
        /// Description: Increment value between Min and Max used for Class properties of type numerical.  
        /// </summary>
        public static decimal Level_Increment { get { return 0.5m; } }

        /// <summary>
        /// Level_Precision returns the precision allowed for Level property.
        /// Name: Level_Precision
        /// Description: Precision allowed for Class property.  
        /// </summary>
        public static byte Level_Precision { get { return 1; } }

        /// <summary>
        /// Level_ReadOnly returns the read only setting for Level property.
        /// Name: Level_ReadOnly
        /// Description: Read-only flag for Class property.  
        /// </summary>
        public static bool Level_ReadOnly { get { return false; } }

        /// <summary>
        /// Level_ArrayCount returns the total number of elements for Level property.
        /// Name: Level_ArrayCount
        /// Description: Total Number of elements for Class array property.  
        /// </summary>
        public static uint Level_ArrayCount { get { return 0; } }

        /// <summary>
        /// Level_Description returns the description for Level property.
        /// Name: Level_Description
        /// Description: Description for Class property.  
        /// </summary>
        public static string Level_Description { get { return @"Level will control the sound mask level of the audio within the object."; } }

        // how to use: "Property.PropertyID".

        /// <summary>
        /// Level_PropertyID returns the Property ID for Level property.
        /// Name: Level_PropertyID
        /// Description: Property ID for Class property.  
        /// </summary>
        public static uint Level_PropertyID { get { return 65621; } }

        /// <summary>
        /// This method sets the default values for all properties
        /// </summary>
        public virtual void SetDefaultValues()
        {
            SoundMaskMode = 0;
            SoundMaskTimer = 0;
            ID = 0;
            Enable = 0;
            // 0L is a long literal that converts implicitly to decimal 0.
            Level = 0L;
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// This method accepts a CSoundMask to set the values of properties
        /// </summary>
        public void SetValues(CSoundMask soundmask)
        {
            // The source's Enable is always 0 or 1, never 2, so the copy takes the same state
            // instead of toggling.
            SoundMaskMode = soundmask.SoundMaskMode;
            SoundMaskTimer = soundmask.SoundMaskTimer;
            ID = soundmask.ID;
            Enable = soundmask.Enable;
            Level = soundmask.Level;
            // A new CLocationID is built from the source's, so the two objects do not share one
            // reference.
            LocationID = new CLocationID(soundmask.LocationID);
        }

        /// <summary>
        /// Overloaded Method for comparing
        /// </summary>
        public override bool Equals(object other)
        {
            return ((other is CSoundMask) &&
            (this._SoundMask.SoundMaskMode == ((CSoundMask)other)._SoundMask.SoundMaskMode)
            && (this._SoundMask.SoundMaskTimer == ((CSoundMask)other)._SoundMask.SoundMaskTimer)
            && (this._SoundMask.ID == ((CSoundMask)other)._SoundMask.ID)
            && (this._SoundMask.Enable == ((CSoundMask)other)._SoundMask.Enable)
            && (this._SoundMask.Level == ((CSoundMask)other)._SoundMask.Level)
            && this._LocationID.Equals(((CSoundMask)other)._LocationID));
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer hash code.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// This method determines if the values in the properties are valid.
        /// </summary>
        public virtual bool IsValid()
        {
            return !(!this.IsValidSoundMaskMode(this._SoundMask.SoundMaskMode)
            && !this.IsValidSoundMaskTimer(this._SoundMask.SoundMaskTimer)
            && !this.IsValidID(this._SoundMask.ID)
            && !this.IsValidEnable(this._SoundMask.Enable)
            && !this.IsValidLevel(this._SoundMask.Level));
        }

        /// <summary>
        /// This method returns an SPayload type that represents the object.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool status = true;

            // Type 34 is the value SetPayloadData checks for, so both must change together.
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.SoundMask, 3);

            try
            {
                C1Packet.SPayload tempPayload1;

                _LocationID.GetPayloadData(out tempPayload1);

                uint k = 0;
                
                uint iSize;
                
                // The fixed fields take 24 bytes: mode 1 + timer 2 + ID 4 + Enable 1 + Level 16.
                // The nested location payload follows them. The offsets are 0, 1, 3, 7, 8 and 24.
                iSize = 24 + tempPayload1.Header.PayloadLength;
                
                payload.Payload = new byte[iSize];
                
                payload.Payload[k++] = _SoundMask.SoundMaskMode;
                
                System.BitConverter.GetBytes(_SoundMask.SoundMaskTimer).CopyTo(payload.Payload, k); k += 2;
                
                System.BitConverter.GetBytes(_SoundMask.ID).CopyTo(payload.Payload, k); k += 4;
                
                payload.Payload[k++] = _SoundMask.Enable;
                
                // Level goes out as a 4-byte float at the start of a 16-byte slot sized like a
                // decimal. The other 12 bytes stay zero, and SetPayloadData reads the float back
                // from the same spot. Values on the 0.5 grid, such as -64.5, survive the float
                // round trip exactly.
                System.BitConverter.GetBytes((Single)_SoundMask.Level).CopyTo(payload.Payload, k); k += 16;
                
                C1Packet.PayloadToByteArray(tempPayload1).CopyTo(payload.Payload, k); k += tempPayload1.Header.PayloadLength;
                
                // The length is recalculated only after the buffer is filled. Any exception leaves
                // status false with the payload partly built.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// This method sets the values of the properties according to the SPayload passed in
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            bool status = true;

            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.SoundMask)
            {
                try
                {
                    // With notifications off, each setter stays silent. A single "SoundMask" event
                    // is raised at the end instead of one per field.
                    if (!sendNotifications)
                    {
                        _SendNotification = false;
                    }
                    // Fields are read in the same order and widths GetPayloadData writes them, and
                    // BitConverter uses the machine byte order on both sides. Each value passes
                    // through its setter, so clamping, validation and the Enable toggle apply to
                    // received data too.
                    uint k = 0;
                    
                    SoundMaskMode = payload.Payload[k++];
                    
                    SoundMaskTimer = System.BitConverter.ToUInt16(payload.Payload, (int)k); k += 2;
                    
                    // With isCopy set, the settings are taken over but this object keeps its own
                    // ID and LocationID, so its address does not change.
                    if(!isCopy)
                    {
                        ID = System.BitConverter.ToUInt32(payload.Payload, (int)k); 
                        
                    }
                    // The cursor moves past the 4 ID bytes even when isCopy skips them, so Enable
                    // and Level are still read from offsets 7 and 8.
                    k += 4;
                    
                    // A received Enable of 2 flips the current state rather than being stored.
                    Enable = payload.Payload[k++];
                    
                    Level = (Decimal)System.BitConverter.ToSingle(payload.Payload, (int)k); k += 16;
                    
                    // The nested location payload is parsed even when isCopy ignores it, keeping
                    // the cursor in step with the layout GetPayloadData writes.
                    C1Packet.SPayload tempPayload1 = C1Packet.ByteArrayToPayload(payload.Payload, ref k);
                    
                    if(!isCopy)
                    {
                        LocationID.SetPayloadData(tempPayload1, isCopy, sendNotifications);
                    }
                    
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("SoundMask");
                    }
                }
                catch
                {
                    // A short or malformed buffer makes BitConverter or the nested parse throw,
                    // and the method then returns false. Fields read before the failure keep their
                    // new values.
                    status = false;
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                    }
                }
            }
            else
            {
                    // A payload of any type other than 34 is refused without touching the object.
                    status = false;
            }

            return status;
        }

        /// <summary>
        /// This method will set the node for this object into the locationid passed in.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if(addNode)
            {
                CIDNode tempNode = new CIDNode();
                tempNode.ObjectID = ID;
                tempNode.Type = (ushort)Constants.EObjects.SoundMask;
                
                // The incoming path is copied into an array one element longer, and this object's
                // node, carrying its ID and type 24, goes at the end. The caller's array is left
                // as it was.
                CIDNode[] tempNodeArray = new CIDNode[nodes.Length + 1];
                for(int i = 0;i<nodes.Length;i++)
                {
                    tempNodeArray[i] = nodes[i];
                }
                
                tempNodeArray[tempNodeArray.Length -1] = tempNode;
                
                LocationID.VersionNumber = 1;
                // The (byte) cast keeps only the low 8 bits, so a path of 256 nodes would record a
                // Count of 0.
                LocationID.Count = (byte)tempNodeArray.Length;
                LocationID.IDNode = tempNodeArray;
                
                // TotalSize comes from the serialized location. It must stay after the Count and
                // IDNode assignments so that it includes the new node.
                C1Packet.SPayload tempPayload;
                LocationID.GetPayloadData(out tempPayload);
                LocationID.TotalSize = tempPayload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// This classed allows a Location ID to link this class to its respective object(s) as defined by the location nodes.
        /// The method accepts a CLocationID object and returns one of the supported Type Objects.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            object tempObject = null;
            CLocationID mylocationid = LocationID;

            // The request matches only if this object's location path is a prefix of it: each of
            // this object's nodes must equal the node at the same position.
            if(mylocationid.Count <= locationid.Count)
            {
                bool flag = true;

                for(ushort i=0; i<mylocationid.Count; i++)
                {
                    if(!mylocationid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        flag = false;
                        break;
                    }
                }

                if(flag)
                {
                    // A longer request addresses something below this object and goes to
                    // GetLocalObjectFromChild, which returns null here. An equal-length match
                    // addresses this object itself. With a Count of 0 here, every request matches
                    // the empty prefix.
                    if(locationid.Count > mylocationid.Count)
                    {
                        tempObject = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        tempObject = this;
                    }
                }
            }

            return tempObject;
        }

        /// <summary>
        /// This classed allows a Location ID to link this class to its respective object(s) as defined by the location nodes.
        /// The method accepts a CLocationID object and returns true/false.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool flag = false;
            CLocationID mylocationid = LocationID;

            // Uses the same prefix rule as GetLocalObject.
            if(mylocationid.Count <= locationid.Count)
            {
                bool childflag = true;
                for(ushort i=0; i<mylocationid.Count; i++)
                {
                    if(!mylocationid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        childflag = false;
                        break;
                    }
                }
                if(childflag)
                {
                    if(locationid.Count > mylocationid.Count)
                    {
                        flag = SetLocalObjectToChild(locationid,obj);
                    }
                    else
                    {
                        // Only a CSoundMask is accepted for this exact address. Any other object
                        // leaves the values unchanged and returns false.
                        if (obj is CSoundMask)
                        {
                            SetValues((CSoundMask)obj);
                        
                            flag = true;
                        }
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// This method accepts a PropertyID and a LocationID and return the value for this property
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object returnValue = null;
            object myTempObject = GetLocalObject(locationid);
            if(myTempObject != null)
            {
                if (myTempObject is CSoundMask) 
                {
                    switch (propertyid)
                    {

                        // The hex IDs match the PropertyID constants: 0x5c = 92 SoundMaskMode,
                        // 0x5d = 93 SoundMaskTimer, 0x9a = 154 ID, 0x10014 = 65620 Enable, 0x10015
                        // = 65621 Level. An unknown ID returns null.
                        case (0x5c):
                            returnValue = SoundMaskMode;
                            break;

                        case (0x5d):
                            returnValue = SoundMaskTimer;
                            break;

                        case (0x9a):
                            returnValue = ID;
                            break;

                        case (0x10014):
                            returnValue = Enable;
                            break;

                        case (0x10015):
                            returnValue = Level;
                            break;

                        default:
                            break;
                    }
                }
				else
				{
				}
            }
            return returnValue;
        }

        /// <summary>
        /// This method accepts a PropertyID and a LocationID and sets the value for this property
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool status = false;
            object myTempObject = GetLocalObject(locationid);
            if(myTempObject != null)
            {
                if (myTempObject is CSoundMask) 
                {
                    switch (propertyid)
                    {

                        // Convert throws for a value that does not fit the target type, such as
                        // 300 for a byte, before the setter's clamping runs, and nothing here
                        // catches it. A null value converts to 0.
                        case (0x5c):
                            SoundMaskMode = Convert.ToByte(value);
                            break;

                        case (0x5d):
                            SoundMaskTimer = Convert.ToUInt16(value);
                            break;

                        case (0x9a):
                            ID = Convert.ToUInt32(value);
                            break;

                        case (0x10014):
                            Enable = Convert.ToByte(value);
                            break;

                        case (0x10015):
                            Level = Convert.ToDecimal(value);
                            break;

                        default:
                            break;
                    }

                    // true means only that the location resolved to a CSoundMask. An unknown
                    // property ID, or a value the setter declines, still returns true.
                    status = true;
                }
				else
				{
					
				}
            }
            return status;
        }

        /// <summary>
        /// This method validates SoundMaskMode according to its MinValue and MaxValue and also checks the precision
        /// </summary>
        protected bool IsValidSoundMaskMode(byte soundmaskmode)
        {
            bool isValid = true;
            // The step test uses % 1, which is 0 for every integer, so for this whole-number field
            // only the range decides validity. The same holds for the timer, ID and Enable checks.
            if ((soundmaskmode < 0) || (soundmaskmode > 1))
            {
                isValid = false;
            }
            else if (((soundmaskmode - 0) % 1 != 0) && !(soundmaskmode == 1))
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// This method validates SoundMaskTimer according to its MinValue and MaxValue and also checks the precision
        /// </summary>
        protected bool IsValidSoundMaskTimer(ushort soundmasktimer)
        {
            bool isValid = true;
            if ((soundmasktimer < 0) || (soundmasktimer > 1440))
            {
                isValid = false;
            }
            else if (((soundmasktimer - 0) % 1 != 0) && !(soundmasktimer == 1440))
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// This method validates ID according to its MinValue and MaxValue and also checks the precision
        /// </summary>
        protected bool IsValidID(uint id)
        {
            bool isValid = true;
            if ((id < 0) || (id > 4294967000))
            {
                isValid = false;
            }
            else if (((id - 0) % 1 != 0) && !(id == 4294967000))
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// This method validates Enable according to its MinValue and MaxValue and also checks the precision
        /// </summary>
        protected bool IsValidEnable(byte enable)
        {
            bool isValid = true;
            if ((enable < 0) || (enable > 2))
            {
                isValid = false;
            }
            else if (((enable - 0) % 1 != 0) && !(enable == 2))
            {
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// This method validates Level according to its MinValue and MaxValue and also checks the precision
        /// </summary>
        protected bool IsValidLevel(decimal level)
        {
            bool isValid = true;

            // The level is scaled by 1000 and rounded to a whole number so the range and step
            // tests run on integers. For example, 3.5 gives 3500, and 3500 % 500 is 0, so it is
            // valid. 3.3 gives 3300 with remainder 300 and is rejected. Negative values keep a
            // negative remainder, so -64.3 fails the same way.
            if (((Convert.ToInt64(level*1000) < (Convert.ToInt64(-65.0m*1000))) || (Convert.ToInt64(level*1000) > (Convert.ToInt64(20.0m*1000)))))
            {
                isValid = false;
            }
            else if ((Convert.ToInt64(level*1000) % (Convert.ToInt64(0.5m*1000)) != 0) && level != 20.0m)
            {
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// This method accepts a CLocationID and compares its value to this objects LocationID value.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            bool returnStatus = true;
            
            returnStatus = _LocationID.Equals(other);
            
            return returnStatus;
        }

        /// <summary>
        /// This virtual method returns the child of this object.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            return null;
        }

        /// <summary>
        /// This virtual method sets the child of this object.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            return false;
        }

        /// <summary>
        /// The event required by the INotifyPropertyChanged interface
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This method will send off a notification that the wrapper properties have changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string name)
        {
            // Setters call this after every accepted change. SetPayloadData turns
            // _SendNotification off to batch the changes into one event.
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
