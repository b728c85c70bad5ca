using System;
using System.ComponentModel; // Required for INotifyPropertyChanged
using System.Runtime.InteropServices;

namespace IxteLix
{
    //-----------------------------------------------------------------------------//
    // STRUCTURES
    //
    /*** Strucure to be used to define a LogicalComponent **/
    public class CLogicalComponent : ILogicalComponent, INotifyPropertyChanged
    {
        #region Constructors/Destruction
        //*****************************************************************************
        // CONSTRUCTORS/DESTRUCTOR
        //-----------------------------------------------------------------------------
        public CLogicalComponent(RmrProtocol_V2.CLogicalComponent obj) : this()
        {
            // this() has already applied the defaults. Values copied here pass through the
            // setters, so out-of-range ones are clamped or dropped. SecondaryName, CardID and
            // CardIndex are not copied and keep their defaults. LocationID becomes a new
            // CLocationID built from the source's rather than the source's own reference.
            LocationID = new CLocationID(obj.LocationID);
            DanteConnectorNumber = obj.DanteConnectorNumber;
            DanteIndex = obj.DanteIndex;
            DeviceConnectorIndex = obj.DeviceConnectorIndex;
            DeviceDID = obj.DeviceDID;
            DeviceType = obj.DeviceType;
            ID = obj.ID;
            IsEnabled = obj.IsEnabled;
            LogicalComponentType = obj.LogicalComponentType;
            Name = obj.Name;
            PhysicalComponentID = obj.PhysicalComponentID;
        }

        /// <summary>
        /// This path copies neither DanteIndex, IsEnabled, SecondaryName, CardID nor CardIndex, so
        /// those fields keep the values set by this(). The other fields pass through their setters.
        /// </summary>
        public CLogicalComponent(RmrProtocol.CLogicalComponent obj) : this()
        {
            LocationID = new CLocationID(obj.LocationID);
            DanteConnectorNumber = obj.DanteConnectorNumber;
            DeviceConnectorIndex = obj.DeviceConnectorIndex;
            DeviceDID = obj.DeviceDID;
            DeviceType = obj.DeviceType;
            ID = obj.ID;
            LogicalComponentType = obj.LogicalComponentType;
            Name = obj.Name;
            PhysicalComponentID = obj.PhysicalComponentID;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CLogicalComponent()
        {
            // Both strings get a non-null value directly, before any setter or the virtual
            // SetDefaultValues runs. An override that reads them therefore sees an empty string
            // rather than null.
            _LogicalComponent.Name = string.Empty; _LogicalComponent.SecondaryName = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="logicalcomponent">Initial Value</param>
        public CLogicalComponent(CLogicalComponent logicalcomponent)
            : this()
        {
            // this() has already run, so SetValues overwrites the defaults. A null argument throws
            // here.
            SetValues(logicalcomponent);
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~CLogicalComponent() { }
        #endregion Constructors/Destruction
        #region Properties
        //*****************************************************************************
        // PROPERTIES
        //-----------------------------------------------------------------------------
        public string Name
        {
            get { return (_LogicalComponent.Name); }
            set
            {
                string tempval = value;
                // A null value, or a name of more than 256 characters, is dropped silently and the
                // old Name stays. No exception or event follows.
                if (IsValidName(tempval))
                {
                    _LogicalComponent.Name = tempval;
                    OnPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static uint Name_Max { get { return (256); } }
        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static uint Name_Min { get { return (0); } }
        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static uint Name_Default { get { return (1); } }
        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static uint Name_Increment { get { return (1); } }
        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static byte Name_Precision { get { return (1); } }
        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static bool Name_ReadOnly { get { return (false); } }
        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static uint Name_ArrayCount { get { return (0); } }
        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static string Name_Description { get { return ("Name is the user defined name that will be given to an object."); } }
        /// <summary>
        /// Name is the user defined name that will be given to an object.
        /// </summary>
        public static uint Name_PropertyID { get { return (0); } }


        public uint ID
        {
            get { return (_LogicalComponent.ID); }
            set
            {
                uint tempval = value;
                // Values above ID_Max are pulled down to it before validation. For example,
                // 4294967295 becomes 4294967000.
                if (tempval > 4294967000) tempval = 4294967000;
                if (tempval < 0) tempval = 0;
                // A rejected value leaves the field unchanged and raises no event. An accepted
                // value raises PropertyChanged even when it equals the old value.
                if (IsValidID(tempval))
                {
                    _LogicalComponent.ID = tempval;
                    OnPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static uint ID_Max { get { return (4294967000); } }
        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static uint ID_Min { get { return (0); } }
        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static uint ID_Default { get { return (0); } }
        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static uint ID_Increment { get { return (1); } }
        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static byte ID_Precision { get { return (1); } }
        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static bool ID_ReadOnly { get { return (false); } }
        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static uint ID_ArrayCount { get { return (0); } }
        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static string ID_Description { get { return ("ID is a value that will uniquely identify an object."); } }
        /// <summary>
        /// ID is a value that will uniquely identify an object.
        /// </summary>
        public static uint ID_PropertyID { get { return (154); } }


        public bool IsEnabled
        {
            get { return (_LogicalComponent.IsEnabled); }
            set
            {
                bool tempval = value;
                if (IsValidIsEnabled(tempval))
                {
                    _LogicalComponent.IsEnabled = tempval;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }
        /// <summary>
        /// IsEnabled will state whether the object is enabled or disabled.
        /// </summary>
        public static bool IsEnabled_Max { get { return (true); } }
        /// <summary>
        /// IsEnabled will state whether the object is enabled or disabled.
        /// </summary>
        public static bool IsEnabled_Min { get { return (false); } }
        /// <summary>
        /// IsEnabled will state whether the object is enabled or disabled.
        /// </summary>
        public static bool IsEnabled_Default { get { return (true); } }
        /// <summary>
        /// IsEnabled will state whether the object is enabled or disabled.
        /// </summary>
        public static bool IsEnabled_Increment { get { return (true); } }
        /// <summary>
        /// IsEnabled will state whether the object is enabled or disabled.
        /// </summary>
        public static byte IsEnabled_Precision { get { return (1); } }
        /// <summary>
        /// IsEnabled will state whether the object is enabled or disabled.
        /// </summary>
        public static bool IsEnabled_ReadOnly { get { return (false); } }
        /// <summary>
        /// IsEnabled will state whether the object is enabled or disabled.
        /// </summary>
        public static uint IsEnabled_ArrayCount { get { return (0); } }
        /// <summary>
        /// IsEnabled will state whether the object is enabled or disabled.
        /// </summary>
        public static string IsEnabled_Description { get { return ("IsEnabled will state whether the object is enabled or disabled."); } }
        /// <summary>
        /// IsEnabled will state whether the object is enabled or disabled.
        /// </summary>
        public static uint IsEnabled_PropertyID { get { return (184); } }


        public uint PhysicalComponentID
        {
            get { return (_LogicalComponent.PhysicalComponentID); }
            set
            {
                uint tempval = value;
                if (tempval > 4294967000) tempval = 4294967000;
                if (tempval < 0) tempval = 0;
                if (IsValidPhysicalComponentID(tempval))
                {
                    _LogicalComponent.PhysicalComponentID = tempval;
                    OnPropertyChanged("PhysicalComponentID");
                }
            }
        }
        /// <summary>
        /// PhysicalComponentID is the id of the related physical component
        /// </summary>
        public static uint PhysicalComponentID_Max { get { return (4294967000); } }
        /// <summary>
        /// PhysicalComponentID is the id of the related physical component
        /// </summary>
        public static uint PhysicalComponentID_Min { get { return (0); } }
        /// <summary>
        /// PhysicalComponentID is the id of the related physical component
        /// </summary>
        public static uint PhysicalComponentID_Default { get { return (0); } }
        /// <summary>
        /// PhysicalComponentID is the id of the related physical component
        /// </summary>
        public static uint PhysicalComponentID_Increment { get { return (1); } }
        /// <summary>
        /// PhysicalComponentID is the id of the related physical component
        /// </summary>
        public static byte PhysicalComponentID_Precision { get { return (1); } }
        /// <summary>
        /// PhysicalComponentID is the id of the related physical component
        /// </summary>
        public static bool PhysicalComponentID_ReadOnly { get { return (false); } }
        /// <summary>
        /// PhysicalComponentID is the id of the related physical component
        /// </summary>
        public static uint PhysicalComponentID_ArrayCount { get { return (0); } }
        /// <summary>
        /// PhysicalComponentID is the id of the related physical component
        /// </summary>
        public static string PhysicalComponentID_Description { get { return ("PhysicalComponentID is the id of the related physical component"); } }
        /// <summary>
        /// PhysicalComponentID is the id of the related physical component
        /// </summary>
        public static uint PhysicalComponentID_PropertyID { get { return (65753); } }

        public short DanteConnectorNumber
        {
            get { return (_LogicalComponent.DanteConnectorNumber); }
            set
            {
                short tempval = value;
                // Values outside 1 to 255 are clamped rather than rejected: 0 and -5 both become
                // 1, and 1000 becomes 255.
                if (tempval > 255) tempval = 255;
                if (tempval < 1) tempval = 1;
                if (IsValidDanteConnectorNumber(tempval))
                {
                    _LogicalComponent.DanteConnectorNumber = tempval;
                    OnPropertyChanged("DanteConnectorNumber");
                }
            }
        }
        /// <summary>
        /// DanteConnectorNumber is the number of the Dante connector
        /// </summary>
        public static short DanteConnectorNumber_Max { get { return (255); } }
        /// <summary>
        /// DanteConnectorNumber is the number of the Dante connector
        /// </summary>
        public static short DanteConnectorNumber_Min { get { return (1); } }
        /// <summary>
        /// DanteConnectorNumber is the number of the Dante connector
        /// </summary>
        public static short DanteConnectorNumber_Default { get { return (0); } }
        /// <summary>
        /// DanteConnectorNumber is the number of the Dante connector
        /// </summary>
        public static short DanteConnectorNumber_Increment { get { return (1); } }
        /// <summary>
        /// DanteConnectorNumber is the number of the Dante connector
        /// </summary>
        public static byte DanteConnectorNumber_Precision { get { return (1); } }
        /// <summary>
        /// DanteConnectorNumber is the number of the Dante connector
        /// </summary>
        public static bool DanteConnectorNumber_ReadOnly { get { return (false); } }
        /// <summary>
        /// DanteConnectorNumber is the number of the Dante connector
        /// </summary>
        public static uint DanteConnectorNumber_ArrayCount { get { return (0); } }
        /// <summary>
        /// DanteConnectorNumber is the number of the Dante connector
        /// </summary>
        public static string DanteConnectorNumber_Description { get { return ("DanteConnectorNumber is the number of the Dante connector"); } }
        /// <summary>
        /// DanteConnectorNumber is the number of the Dante connector
        /// </summary>
        public static uint DanteConnectorNumber_PropertyID { get { return (65754); } }

        public ushort LogicalComponentType
        {
            get { return (_LogicalComponent.LogicalComponentType); }
            set
            {
                ushort tempval = value;
                if (tempval > 65535) tempval = 65535;
                if (tempval < 0) tempval = 0;
                if (IsValidLogicalComponentType(tempval))
                {
                    _LogicalComponent.LogicalComponentType = tempval;
                    OnPropertyChanged("LogicalComponentType");
                }
            }
        }
        /// <summary>
        /// Enumeration
        /// </summary>
        public static ushort LogicalComponentType_Max { get { return (65535); } }
        /// <summary>
        /// Enumeration
        /// </summary>
        public static ushort LogicalComponentType_Min { get { return (0); } }
        /// <summary>
        /// Enumeration
        /// </summary>
        public static ushort LogicalComponentType_Default { get { return (0); } }
        /// <summary>
        /// Enumeration
        /// </summary>
        public static ushort LogicalComponentType_Increment { get { return (1); } }
        /// <summary>
        /// Enumeration
        /// </summary>
        public static byte LogicalComponentType_Precision { get { return (1); } }
        /// <summary>
        /// Enumeration
        /// </summary>
        public static bool LogicalComponentType_ReadOnly { get { return (false); } }
        /// <summary>
        /// Enumeration
        /// </summary>
        public static uint LogicalComponentType_ArrayCount { get { return (0); } }
        /// <summary>
        /// Enumeration
        /// </summary>
        public static string LogicalComponentType_Description { get { return ("Enumeration"); } }
        /// <summary>
        /// Enumeration
        /// </summary>
        public static uint LogicalComponentType_PropertyID { get { return (65755); } }

        public ushort DeviceType
        {
            get { return (_LogicalComponent.DeviceType); }
            set
            {
                ushort tempval = value;
                if (tempval > 65535) tempval = 65535;
                if (tempval < 0) tempval = 0;
                if (IsValidDeviceType(tempval))
                {
                    _LogicalComponent.DeviceType = tempval;
                    OnPropertyChanged("DeviceType");
                }
            }
        }
        /// <summary>
        /// Device Type of the owning Physical Component object
        /// </summary>
        public static ushort DeviceType_Max { get { return (65535); } }
        /// <summary>
        /// Device Type of the owning Physical Component object
        /// </summary>
        public static ushort DeviceType_Min { get { return (0); } }
        /// <summary>
        /// Device Type of the owning Physical Component object
        /// </summary>
        public static ushort DeviceType_Default { get { return (0); } }
        /// <summary>
        /// Device Type of the owning Physical Component object
        /// </summary>
        public static ushort DeviceType_Increment { get { return (1); } }
        /// <summary>
        /// Device Type of the owning Physical Component object
        /// </summary>
        public static byte DeviceType_Precision { get { return (1); } }
        /// <summary>
        /// Device Type of the owning Physical Component object
        /// </summary>
        public static bool DeviceType_ReadOnly { get { return (false); } }
        /// <summary>
        /// Device Type of the owning Physical Component object
        /// </summary>
        public static uint DeviceType_ArrayCount { get { return (0); } }
        /// <summary>
        /// Device Type of the owning Physical Component object
        /// </summary>
        public static string DeviceType_Description { get { return ("Device Type of the owning Physical Component object"); } }
        /// <summary>
        /// Device Type of the owning Physical Component object
        /// </summary>
        public static uint DeviceType_PropertyID { get { return (65853); } }

        public byte DeviceDID
        {
            get { return (_LogicalComponent.DeviceDID); }
            set
            {
                byte tempval = value;
                if (tempval > 255) tempval = 255;
                if (tempval < 0) tempval = 0;
                if (IsValidDeviceDID(tempval))
                {
                    _LogicalComponent.DeviceDID = tempval;
                    OnPropertyChanged("DeviceDID");
                }
            }
        }
        /// <summary>
        /// DID of the owning object
        /// </summary>
        public static byte DeviceDID_Max { get { return (255); } }
        /// <summary>
        /// DID of the owning object
        /// </summary>
        public static byte DeviceDID_Min { get { return (0); } }
        /// <summary>
        /// DID of the owning object
        /// </summary>
        public static byte DeviceDID_Default { get { return (0); } }
        /// <summary>
        /// DID of the owning object
        /// </summary>
        public static byte DeviceDID_Increment { get { return (1); } }
        /// <summary>
        /// DID of the owning object
        /// </summary>
        public static byte DeviceDID_Precision { get { return (1); } }
        /// <summary>
        /// DID of the owning object
        /// </summary>
        public static bool DeviceDID_ReadOnly { get { return (false); } }
        /// <summary>
        /// DID of the owning object
        /// </summary>
        public static uint DeviceDID_ArrayCount { get { return (0); } }
        /// <summary>
        /// DID of the owning object
        /// </summary>
        public static string DeviceDID_Description { get { return ("DID of the owning object"); } }
        /// <summary>
        /// DID of the owning object
        /// </summary>
        public static uint DeviceDID_PropertyID { get { return (65855); } }

        public ushort DeviceConnectorIndex
        {
            get { return (_LogicalComponent.DeviceConnectorIndex); }
            set
            {
                ushort tempval = value;
                if (tempval > 65535) tempval = 65535;
                if (tempval < 0) tempval = 0;
                if (IsValidDeviceConnectorIndex(tempval))
                {
                    _LogicalComponent.DeviceConnectorIndex = tempval;
                    OnPropertyChanged("DeviceConnectorIndex");
                }
            }
        }
        /// <summary>
        /// Index of the connector on the Device
        /// </summary>
        public static ushort DeviceConnectorIndex_Max { get { return (65535); } }
        /// <summary>
        /// Index of the connector on the Device
        /// </summary>
        public static ushort DeviceConnectorIndex_Min { get { return (0); } }
        /// <summary>
        /// Index of the connector on the Device
        /// </summary>
        public static ushort DeviceConnectorIndex_Default { get { return (0); } }
        /// <summary>
        /// Index of the connector on the Device
        /// </summary>
        public static ushort DeviceConnectorIndex_Increment { get { return (1); } }
        /// <summary>
        /// Index of the connector on the Device
        /// </summary>
        public static byte DeviceConnectorIndex_Precision { get { return (1); } }
        /// <summary>
        /// Index of the connector on the Device
        /// </summary>
        public static bool DeviceConnectorIndex_ReadOnly { get { return (false); } }
        /// <summary>
        /// Index of the connector on the Device
        /// </summary>
        public static uint DeviceConnectorIndex_ArrayCount { get { return (0); } }
        /// <summary>
        /// Index of the connector on the Device
        /// </summary>
        public static string DeviceConnectorIndex_Description { get { return ("Index of the connector on the Device"); } }
        /// <summary>
        /// Index of the connector on the Device
        /// </summary>
        public static uint DeviceConnectorIndex_PropertyID { get { return (65856); } }

        public ushort DanteIndex
        {
            get { return (_LogicalComponent.DanteIndex); }
            set
            {
                ushort tempval = value;
                if (tempval > 65535) tempval = 65535;
                if (tempval < 0) tempval = 0;
                if (IsValidDanteIndex(tempval))
                {
                    _LogicalComponent.DanteIndex = tempval;
                    OnPropertyChanged("DanteIndex");
                }
            }
        }
        public static ushort DanteIndex_Max { get { return (65535); } }
        public static ushort DanteIndex_Min { get { return (0); } }
        public static ushort DanteIndex_Default { get { return (0); } }
        public static ushort DanteIndex_Increment { get { return (1); } }
        public static byte DanteIndex_Precision { get { return (1); } }
        public static bool DanteIndex_ReadOnly { get { return (false); } }
        public static uint DanteIndex_ArrayCount { get { return (0); } }
        public static string DanteIndex_Description { get { return (""); } }
        public static uint DanteIndex_PropertyID { get { return (65877); } }

        public string SecondaryName
        {
            get { return (_LogicalComponent.SecondaryName); }
            set
            {
                string tempval = value;
                // A null value, or a name of more than 64 characters, is dropped silently and the
                // old SecondaryName stays.
                if (IsValidSecondaryName(tempval))
                {
                    _LogicalComponent.SecondaryName = tempval;
                    OnPropertyChanged("SecondaryName");
                }
            }
        }
        /// <summary>
        /// Secondary name of object--initially used for Dante assigned names but made large enough to support other name types if needed.
        /// </summary>
        public static uint SecondaryName_Max { get { return (64); } }
        /// <summary>
        /// Secondary name of object--initially used for Dante assigned names but made large enough to support other name types if needed.
        /// </summary>
        public static uint SecondaryName_Min { get { return (0); } }
        /// <summary>
        /// Secondary name of object--initially used for Dante assigned names but made large enough to support other name types if needed.
        /// </summary>
        public static uint SecondaryName_Default { get { return (0); } }
        /// <summary>
        /// Secondary name of object--initially used for Dante assigned names but made large enough to support other name types if needed.
        /// </summary>
        public static uint SecondaryName_Increment { get { return (0); } }
        /// <summary>
        /// Secondary name of object--initially used for Dante assigned names but made large enough to support other name types if needed.
        /// </summary>
        public static byte SecondaryName_Precision { get { return (1); } }
        /// <summary>
        /// Secondary name of object--initially used for Dante assigned names but made large enough to support other name types if needed.
        /// </summary>
        public static bool SecondaryName_ReadOnly { get { return (false); } }
        /// <summary>
        /// Secondary name of object--initially used for Dante assigned names but made large enough to support other name types if needed.
        /// </summary>
        public static uint SecondaryName_ArrayCount { get { return (0); } }
        /// <summary>
        /// Secondary name of object--initially used for Dante assigned names but made large enough to support other name types if needed.
        /// </summary>
        public static string SecondaryName_Description { get { return ("Secondary name of object--initially used for Dante assigned names but made large enough to support other name types if needed."); } }
        /// <summary>
        /// Secondary name of object--initially used for Dante assigned names but made large enough to support other name types if needed.
        /// </summary>
        public static uint SecondaryName_PropertyID { get { return (65900); } }

        public uint CardID
        {
            get { return (_LogicalComponent.CardID); }
            set
            {
                uint tempval = value;
                // As with ID, values above 4294967000 are pulled down to that value before
                // validation.
                if (tempval > 4294967000) tempval = 4294967000;
                if (tempval < 0) tempval = 0;
                if (IsValidCardID(tempval))
                {
                    _LogicalComponent.CardID = tempval;
                    OnPropertyChanged("CardID");
                }
            }
        }
        /// <summary>
        /// ID of the device Card
        /// </summary>
        public static uint CardID_Max { get { return (4294967000); } }
        /// <summary>
        /// ID of the device Card
        /// </summary>
        public static uint CardID_Min { get { return (0); } }
        /// <summary>
        /// ID of the device Card
        /// </summary>
        public static uint CardID_Default { get { return (0); } }
        /// <summary>
        /// ID of the device Card
        /// </summary>
        public static uint CardID_Increment { get { return (1); } }
        /// <summary>
        /// ID of the device Card
        /// </summary>
        public static byte CardID_Precision { get { return (1); } }
        /// <summary>
        /// ID of the device Card
        /// </summary>
        public static bool CardID_ReadOnly { get { return (false); } }
        /// <summary>
        /// ID of the device Card
        /// </summary>
        public static uint CardID_ArrayCount { get { return (0); } }
        /// <summary>
        /// ID of the device Card
        /// </summary>
        public static string CardID_Description { get { return ("ID of the device Card"); } }
        /// <summary>
        /// ID of the device Card
        /// </summary>
        public static uint CardID_PropertyID { get { return (65914); } }

        public ushort CardIndex
        {
            get { return (_LogicalComponent.CardIndex); }
            set
            {
                ushort tempval = value;
                if (tempval > 65535) tempval = 65535;
                if (tempval < 0) tempval = 0;
                if (IsValidCardIndex(tempval))
                {
                    _LogicalComponent.CardIndex = tempval;
                    OnPropertyChanged("CardIndex");
                }
            }
        }
        /// <summary>
        /// Index on the card
        /// </summary>
        public static ushort CardIndex_Max { get { return (65535); } }
        /// <summary>
        /// Index on the card
        /// </summary>
        public static ushort CardIndex_Min { get { return (0); } }
        /// <summary>
        /// Index on the card
        /// </summary>
        public static ushort CardIndex_Default { get { return (0); } }
        /// <summary>
        /// Index on the card
        /// </summary>
        public static ushort CardIndex_Increment { get { return (1); } }
        /// <summary>
        /// Index on the card
        /// </summary>
        public static byte CardIndex_Precision { get { return (1); } }
        /// <summary>
        /// Index on the card
        /// </summary>
        public static bool CardIndex_ReadOnly { get { return (false); } }
        /// <summary>
        /// Index on the card
        /// </summary>
        public static uint CardIndex_ArrayCount { get { return (0); } }
        /// <summary>
        /// Index on the card
        /// </summary>
        public static string CardIndex_Description { get { return ("Index on the card"); } }
        /// <summary>
        /// Index on the card
        /// </summary>
        public static uint CardIndex_PropertyID { get { return (65915); } }
        //*****************************************************************************
        // PROPERTY ACCESSORS
        //-----------------------------------------------------------------------------
        /// <summary>
        /// This is a composite type. If it is set to anything except null, all accesses to values
        /// will be dependent and interdependent across properties and objects in this component.
        /// </summary>
        public CLocationID LocationID
        {
            get { return (_LocationID); }
            // Nothing here rejects null. Equals, SetDefaultValues, LocationIDEquals and the
            // location lookups all dereference this value, and GetPayloadData returns false when
            // it is null. Unlike the other properties, assigning this raises no PropertyChanged.
            set { _LocationID = value; }
        }

        #endregion Properties
        #region Methods
        //*****************************************************************************
        // PUBLICS
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Set object properties to default values .
        /// </summary>
        public virtual void SetDefaultValues()
        {
            // Each default goes through its setter, so it is validated like any other value and
            // raises PropertyChanged to any listeners already attached.
            Name = "";
            ID = 0;
            IsEnabled = true;
            PhysicalComponentID = 0;
            // The setter clamps 0 up to 1, so the stored default is 1.
            DanteConnectorNumber = 0;
            LogicalComponentType = 0;
            DeviceType = 0;
            DeviceDID = 0;
            DeviceConnectorIndex = 0;
            DanteIndex = 0;
            SecondaryName = "";
            CardID = 0;
            CardIndex = 0;
            // _LocationID comes from its field initializer, which runs before any constructor
            // body, so it exists when this method is called from the constructor. If LocationID
            // has been set to null, this call throws.
            LocationID.SetDefaultValues();
        }
        /// <summary>
        /// Set All Values of the Object at once.
        /// </summary>
        /// <param name="logicalcomponent">Initial Value</param>
        public void SetValues(CLogicalComponent logicalcomponent)
        {
            // Values are copied through the setters, so each field is validated again and raises
            // its own event. A null argument throws before anything changes.
            Name = logicalcomponent.Name;
            ID = logicalcomponent.ID;
            IsEnabled = logicalcomponent.IsEnabled;
            PhysicalComponentID = logicalcomponent.PhysicalComponentID;
            DanteConnectorNumber = logicalcomponent.DanteConnectorNumber;
            LogicalComponentType = logicalcomponent.LogicalComponentType;
            DeviceType = logicalcomponent.DeviceType;
            DeviceDID = logicalcomponent.DeviceDID;
            DeviceConnectorIndex = logicalcomponent.DeviceConnectorIndex;
            DanteIndex = logicalcomponent.DanteIndex;
            SecondaryName = logicalcomponent.SecondaryName;
            CardID = logicalcomponent.CardID;
            CardIndex = logicalcomponent.CardIndex;
            // A new CLocationID is built from the source's, so the two objects do not hold the
            // same reference.
            LocationID = new CLocationID(logicalcomponent.LocationID);
        }
        /// <summary>
        /// Compare this to another object to determine if they are equal.
        /// </summary>
        /// <param name="other">Value to compare to.</param>
        /// <returns>True - this == other | False - this != other</returns>
        public override bool Equals(object other)
        {
            // Backing fields are compared directly, bypassing the getters, and the location is
            // compared with CLocationID.Equals. A null argument, or one of another type, gives
            // false.
            return (
                (other is CLogicalComponent)
                && (_LogicalComponent.Name == ((CLogicalComponent)other)._LogicalComponent.Name)
                && (_LogicalComponent.ID == ((CLogicalComponent)other)._LogicalComponent.ID)
                && (_LogicalComponent.IsEnabled == ((CLogicalComponent)other)._LogicalComponent.IsEnabled)
                && (_LogicalComponent.PhysicalComponentID == ((CLogicalComponent)other)._LogicalComponent.PhysicalComponentID)
                && (_LogicalComponent.DanteConnectorNumber == ((CLogicalComponent)other)._LogicalComponent.DanteConnectorNumber)
                && (_LogicalComponent.LogicalComponentType == ((CLogicalComponent)other)._LogicalComponent.LogicalComponentType)
                && (_LogicalComponent.DeviceType == ((CLogicalComponent)other)._LogicalComponent.DeviceType)
                && (_LogicalComponent.DeviceDID == ((CLogicalComponent)other)._LogicalComponent.DeviceDID)
                && (_LogicalComponent.DeviceConnectorIndex == ((CLogicalComponent)other)._LogicalComponent.DeviceConnectorIndex)
                && (_LogicalComponent.DanteIndex == ((CLogicalComponent)other)._LogicalComponent.DanteIndex)
                && (_LogicalComponent.SecondaryName == ((CLogicalComponent)other)._LogicalComponent.SecondaryName)
                && (_LogicalComponent.CardID == ((CLogicalComponent)other)._LogicalComponent.CardID)
                && (_LogicalComponent.CardIndex == ((CLogicalComponent)other)._LogicalComponent.CardIndex)
                && (_LocationID.Equals(((CLogicalComponent)other)._LocationID))
                );
        }
        /// <summary>
        /// Required to support Equals.
        /// </summary>
        /// <returns>Hash Code</returns>
        public override int GetHashCode()
        {
            return (base.GetHashCode());
        }
        /// <summary>
        /// Convert this object to a string.
        /// </summary>
        /// <returns>This object in string format.</returns>
        public override string ToString()
        {
            string s = Name;
            // An empty Name falls back to object.ToString(), which gives the type's full name.
            if (s == string.Empty) s = base.ToString();
            return (s);
        }
        /// <summary>
        /// Verify whether any object property is valid.
        /// </summary>
        public virtual bool IsValid()
        {
            return (
                (IsValidName(_LogicalComponent.Name))
                || IsValidID(_LogicalComponent.ID) || IsValidIsEnabled(_LogicalComponent.IsEnabled) || IsValidPhysicalComponentID(_LogicalComponent.PhysicalComponentID) || IsValidDanteConnectorNumber(_LogicalComponent.DanteConnectorNumber) || IsValidLogicalComponentType(_LogicalComponent.LogicalComponentType) || IsValidDeviceType(_LogicalComponent.DeviceType) || IsValidDeviceDID(_LogicalComponent.DeviceDID) || IsValidDeviceConnectorIndex(_LogicalComponent.DeviceConnectorIndex) || IsValidDanteIndex(_LogicalComponent.DanteIndex) || IsValidSecondaryName(_LogicalComponent.SecondaryName) || IsValidCardID(_LogicalComponent.CardID) || IsValidCardIndex(_LogicalComponent.CardIndex));
        }
        /// <summary>
        /// Create a payload that represents this object.
        /// </summary>
        /// <param name="payload">Populated Payload to be created.</param>
        /// <returns>True - Payload created successfully | False - Payload not created.</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool success = true;
            // RmrPayloadMacros.h
            // LGL_PAYLOAD_TYPE ^ 'L', ^ 'G', ^ 'L', ^ '?',
            C1Packet.InitPayload(out payload, (ushort)Constants.EPayloadType.LogicalComponent, 3); /**< Required line for each creation **/

            /****************************************************************/
            /****                            TOP                         ****/
            /*CLogicalComponent CreatePayloadData vvvvv*/
            /****  do not change anything above this line.               ****/
            /****  do not change anything below this line.               ****/

            try
            {
                /* Create all lower payloads to calculate sizes */
                C1Packet.SPayload namepayload = C1Packet.CreateStringPayload(_LogicalComponent.Name, 0); /* LOWER PAYLOAD */
                C1Packet.SPayload secondarynamepayload = C1Packet.CreateStringPayload(_LogicalComponent.SecondaryName, 0); /* LOWER PAYLOAD */
                C1Packet.SPayload locationidpayload;  /* LOWER PAYLOAD */
                // The location payload has to be built before totalsize is summed, because its
                // length is part of the sum. If LocationID is null this throws, and the catch
                // below turns that into a false return.
                _LocationID.GetPayloadData(out locationidpayload); /* LOWER PAYLOAD */

                // get to next index in destination
                uint dest_ix = 0; 

                // calculate size needed, index, and create the payload
                uint totalsize =
                      namepayload.Header.PayloadLength /* string length is variable - can be larger than 256 chars */
                    + sizeof(uint)
                    + sizeof(bool)
                    + sizeof(uint)
                    + sizeof(short)
                    + sizeof(ushort)
                    + sizeof(ushort)
                    + sizeof(byte)
                    + sizeof(ushort)
                    + sizeof(ushort)
                    + secondarynamepayload.Header.PayloadLength /* string length is variable - can be larger than 256 chars */
                    + sizeof(uint)
                    + sizeof(ushort)
                    + locationidpayload.Header.PayloadLength
                    ;
                // BitConverter gives 4 bytes for a uint, 1 for a bool and 2 for a short or ushort.
                // With the single DeviceDID byte, the fixed fields come to 26 bytes when the UNIT_
                // constants match those sizes. A 10-byte name payload, a 12-byte secondary name
                // payload and a 20-byte location payload would then give a 68-byte array.
                payload.Payload = new byte[totalsize];

                // copy bytes of each member of this into this payload
                // get the byte array from the lower payload and copy that into our current payload
                C1Packet.PayloadToByteArray(namepayload).CopyTo(payload.Payload, dest_ix); dest_ix += namepayload.Header.PayloadLength;
                // BitConverter writes in the host's byte order, which is little-endian on the
                // usual x86 and x64 .NET Framework hosts. SetPayloadData also reads with
                // BitConverter, so both ends agree only when they share that order.
                BitConverter.GetBytes(_LogicalComponent.ID).CopyTo(payload.Payload, dest_ix); dest_ix += sizeof(uint);
                BitConverter.GetBytes(_LogicalComponent.IsEnabled).CopyTo(payload.Payload, dest_ix); dest_ix += sizeof(bool);
                BitConverter.GetBytes(_LogicalComponent.PhysicalComponentID).CopyTo(payload.Payload, dest_ix); dest_ix += sizeof(uint);
                BitConverter.GetBytes(_LogicalComponent.DanteConnectorNumber).CopyTo(payload.Payload, dest_ix); dest_ix += sizeof(short);
                BitConverter.GetBytes(_LogicalComponent.LogicalComponentType).CopyTo(payload.Payload, dest_ix); dest_ix += sizeof(ushort);
                BitConverter.GetBytes(_LogicalComponent.DeviceType).CopyTo(payload.Payload, dest_ix); dest_ix += sizeof(ushort);
                // DeviceDID is written as a single raw byte rather than through BitConverter, and
                // the reader takes it back the same way with source_ix++. The size sum counts it
                // as UNIT_BYTE while the index moves by exactly one, so the two agree only while
                // UNIT_BYTE is 1.
                payload.Payload[dest_ix++] = _LogicalComponent.DeviceDID;
                BitConverter.GetBytes(_LogicalComponent.DeviceConnectorIndex).CopyTo(payload.Payload, dest_ix); dest_ix += sizeof(ushort);
                BitConverter.GetBytes(_LogicalComponent.DanteIndex).CopyTo(payload.Payload, dest_ix); dest_ix += sizeof(ushort);
                C1Packet.PayloadToByteArray(secondarynamepayload).CopyTo(payload.Payload, dest_ix); dest_ix += secondarynamepayload.Header.PayloadLength;
                BitConverter.GetBytes(_LogicalComponent.CardID).CopyTo(payload.Payload, dest_ix); dest_ix += sizeof(uint);
                BitConverter.GetBytes(_LogicalComponent.CardIndex).CopyTo(payload.Payload, dest_ix); dest_ix += sizeof(ushort);
                C1Packet.PayloadToByteArray(locationidpayload).CopyTo(payload.Payload, dest_ix); dest_ix += locationidpayload.Header.PayloadLength;

                // final payload data length calculated including any bytes that contain the length
                C1Packet.CalculatePayloadLength(ref payload); /* ensure the payload length is correct */
            }
            catch
            {
                // When this returns false, payload still holds whatever InitPayload and any
                // finished copies put into it. Callers must check the return value rather than the
                // buffer.
                success = false;
            }

            /*CLogicalComponent CreatePayloadData ^^^^^*/
            /****                      BOTTOM                         ****/
            /****************************************************************/

            return (success);
        }
        /// <summary>
        /// Modify this object based on the contents of a payload.
        /// </summary>
        /// <param name="payload">Payload containing new values.</param>
        /// <returns>True - Object updated | False - Object not updated.</returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false, bool sendNotifications = true)
        {
            // Field order and widths here must mirror GetPayloadData exactly. The payload has no
            // per-field tags, so a change made on only one side misreads every field after it.
            bool success = true;
            // RmrPayloadMacros.h
            // LGL_PAYLOAD_TYPE ^ 'L', ^ 'G', ^ 'L', ^ '?',
            if (payload.Header.PayloadType == (ushort)Constants.EPayloadType.LogicalComponent) /**< Required line for each creation **/
            {
            
                /****************************************************************/
                /****                            TOP                         ****/
                /*CLogicalComponent SetPayloadData vvvvv*/
                /**** do not change anything above this line.               ****/
                /**** do not change anything below this line.               ****/

                try
                {
                    // With notifications off, each setter below stays silent and a single
                    // "LogicalComponent" change is raised at the end instead. The flag is per
                    // instance, so any other code that changes this object while it is false also
                    // raises no events.
                    if (!sendNotifications)
                        _SendNotification = false;
                    // set the indexes
                    uint source_ix = 0;
                    // The name's lower payload is parsed even when isCopy keeps the current Name,
                    // because parsing it is what moves source_ix past the name to the ID.
                    C1Packet.SPayload namepayload = C1Packet.ByteArrayToPayload(payload.Payload, ref source_ix); /* LOWER PAYLOAD */
                    // The decoded string goes through the Name setter. More than 256 characters
                    // fails IsValidName and is dropped without error, so the old Name stays and
                    // parsing continues. Length is counted in UTF-16 characters after UTF-8
                    // decoding, not in bytes.
                    if (!isCopy) { Name = System.Text.Encoding.UTF8.GetString(namepayload.Payload); /* STRING needs to be unpackaged */ }
                    // The ID bytes are skipped even when isCopy keeps the current ID. The index
                    // advance sits outside the braces so that every later field still lines up;
                    // moving it inside would shift every following read by UNIT_UINT bytes.
                    if (!isCopy) { ID = BitConverter.ToUInt32(payload.Payload, (int)source_ix); } source_ix += sizeof(uint);
                    // Every decoded value goes through its public setter, so it is clamped and
                    // validated exactly as a direct assignment would be.
                    IsEnabled = BitConverter.ToBoolean(payload.Payload, (int)source_ix); source_ix += sizeof(bool);
                    PhysicalComponentID = BitConverter.ToUInt32(payload.Payload, (int)source_ix); source_ix += sizeof(uint);
                    // Wire values pass through the setter clamp: 0 becomes 1 and 300 becomes 255.
                    // A value read back after a round trip can therefore differ from the bytes
                    // received.
                    DanteConnectorNumber = BitConverter.ToInt16(payload.Payload, (int)source_ix); source_ix += sizeof(short);
                    LogicalComponentType = BitConverter.ToUInt16(payload.Payload, (int)source_ix); source_ix += sizeof(ushort);
                    DeviceType = BitConverter.ToUInt16(payload.Payload, (int)source_ix); source_ix += sizeof(ushort);
                    DeviceDID = payload.Payload[source_ix++];
                    DeviceConnectorIndex = BitConverter.ToUInt16(payload.Payload, (int)source_ix); source_ix += sizeof(ushort);
                    DanteIndex = BitConverter.ToUInt16(payload.Payload, (int)source_ix); source_ix += sizeof(ushort);
                    C1Packet.SPayload secondarynamepayload = C1Packet.ByteArrayToPayload(payload.Payload, ref source_ix); /* LOWER PAYLOAD */
                    // A decoded string of more than 64 characters fails IsValidSecondaryName and
                    // is dropped silently. The old SecondaryName stays and the remaining fields
                    // are still read.
                    SecondaryName = System.Text.Encoding.UTF8.GetString(secondarynamepayload.Payload); /* STRING needs to be unpackaged */
                    CardID = BitConverter.ToUInt32(payload.Payload, (int)source_ix); source_ix += sizeof(uint);
                    CardIndex = BitConverter.ToUInt16(payload.Payload, (int)source_ix); source_ix += sizeof(ushort);
                    C1Packet.SPayload locationidpayload = C1Packet.ByteArrayToPayload(payload.Payload, ref source_ix); /* LOWER PAYLOAD */
                    // isCopy leaves the location tree as it is. Its bytes were still parsed just
                    // above, so source_ix stays correct either way.
                    if (!isCopy)
                    {
                        LocationID.SetPayloadData(locationidpayload, isCopy, sendNotifications);
                    }

                    // Events are switched back on before the summary event is raised; otherwise
                    // OnPropertyChanged would drop that event as well.
                    if (!sendNotifications)
                    {
                        _SendNotification = true;
                        OnPropertyChanged("LogicalComponent");
                    }
                }
                catch
                {
                    // A short or malformed buffer ends up here, for example when BitConverter
                    // reads past the end. Fields decoded before the failure keep their new values,
                    // so the object can be partly updated even though false is returned.
                    success = false;
                    if (!sendNotifications)
                        _SendNotification = true;
                }
            }
            else { success = false; }
            /*CLogicalComponent SetPayloadData ^^^^^*/
            /**** BOTTOM                                              ****/
            /****************************************************************/

            return (success);
        }
        /// <summary>
        /// Add nodes to LocationID that are specific to the LogicalComponent object.
        /// </summary>
        /// <param name="nodes">Aray of nodes to attach to LocationID.</param>
        /// <param name="addNode">True - Nodes[] is a list of nodes from a parent that do not contain a node to this | False - Nodes[] is already the completely defined list.</param>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (addNode)
            {
                // Add the node this that contains this object if this has not be setup. It is the client object for a LogicalComponent so this will be called first in all cases.
                CIDNode node = new CIDNode();
                // The node captures the ID value at this moment. Setting ID later does not update
                // the path, so ID must be assigned before this is called.
                node.ObjectID = ID;
                node.Type = (ushort)Constants.EObjects.LogicalComponent;
                // A new array one longer than the parent path is built. The caller's array is left
                // unchanged and this object's node is always last. A null nodes argument throws
                // here.
                CIDNode[] newnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newnodes[i] = nodes[i];
                }
                newnodes[newnodes.Length - 1] = node;
                // VersionNumber is set to 1 whenever a node is appended, whatever it held before.
                LocationID.VersionNumber = 1;
                // Count is a byte, so a parent path of 255 nodes gives 256 nodes and Count stores
                // 0.
                LocationID.Count = (byte)newnodes.Length;
                LocationID.IDNode = newnodes;

                C1Packet.SPayload locationpayload;
                // TotalSize is measured by serializing after Count and IDNode are set. Doing this
                // any earlier would record the old path's length.
                LocationID.GetPayloadData(out locationpayload);
                LocationID.TotalSize = locationpayload.Header.PayloadLength;
            }
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Get the local object that this class contains for the locationid passed using Get.
        /// </summary>
        /// <param name="locationid">LocationID to query.</param>
        /// <returns>Object found.</returns>
        public virtual object GetLocalObject(CLocationID locationid)
        {
            // The result stays null when the query is shorter than this object's path or when any
            // node differs.
            object obj = null;

            /**< get LogicalComponent */
            CLocationID mylocationid = LocationID;

            // check to see if id is being used
            if ((mylocationid.Count <= locationid.Count))
            {
                /**< confirm ids match */
                bool matchid = true;
                // This is a prefix match: every node of this object's own path must equal the node
                // at the same position in the query. An own path of zero nodes matches any query,
                // and a null query throws.
                for (UInt16 index = 0; index < mylocationid.Count; index++)
                {
                    if (!(mylocationid.IDNode[index].Equals(locationid.IDNode[index])))
                    {
                        matchid = false;
                        break;
                    }
                }

                // check to see if id matches and is valid
                if (matchid)
                {
                    // check to see if request is for a child object
                    if (locationid.Count > mylocationid.Count)
                    {
                        // A longer query that shares the prefix goes to the child hook. In this
                        // class that hook returns null, so such lookups find nothing unless a
                        // subclass overrides it.
                        obj = GetLocalObjectFromChild(locationid);
                    }
                    else
                    {
                        /**< This object is the Search target! */
                        obj = this;
                    }
                }
            }

            return (obj);
        }
        /// <summary>
        /// Set the local object that this class contains for the locationid passed using 'set'.
        /// </summary>
        /// <param name="locationid">Location id to set.</param>
        /// <param name="obj">Object to set.</param>
        /// <returns>True - Object updated | False - Object not updated.</returns>
        public virtual bool SetLocalObject(CLocationID locationid, object obj)
        {
            bool success = false;

            /**< get LogicalComponent */
            CLocationID mylocationid = LocationID;

            // check to see if id is being used
            if ((mylocationid.Count <= locationid.Count))
            {
                /**< confirm ids match */
                bool matchid = true;
                // The matching rules are the same as in GetLocalObject: the query must be at least
                // as long as this object's path and begin with it.
                for (UInt16 index = 0; index < mylocationid.Count; index++)
                {
                    if (!(mylocationid.IDNode[index].Equals(locationid.IDNode[index])))
                    {
                        matchid = false;
                        break;
                    }
                }

                // check to see if id matches and is valid
                if (matchid)
                {
                    // check to see if request is for a child object
                    if (locationid.Count > mylocationid.Count)
                    {
                        // As with GetLocalObjectFromChild, the hook here returns false in this
                        // class, so deeper paths cannot be set without a subclass.
                        success = SetLocalObjectToChild(locationid, obj);
                    }
                    else
                    {
                        // Only another CLogicalComponent is accepted. Its values are copied into
                        // this instance through SetValues, and the instance itself is not
                        // replaced. Any other type, including null, leaves success false.
                        if (obj is CLogicalComponent)
                        {
                            SetValues(((CLogicalComponent)obj));
                            success = true;
                        }
                    }
                }
            }

            return (success);
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Get property value for a matching locationid.
        /// </summary>
        /// <param name="locationid">LocationID to query.</param>
        /// <param name="propertyid">PropertyID(s) to query.</param>
        /// <returns>Objects found to match.</returns>
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object valueout = null;

            /**< get LogicalComponent */
            object obj = GetLocalObject(locationid);

            if (obj != null)
            {
                /**< reduce the cast since it is used multiple times */
                CLogicalComponent logicalcomponent = (obj as CLogicalComponent);

                /**< this object */
                if (logicalcomponent != null)
                {

                    // The case values must stay equal to the matching _PropertyID constants. An
                    // unknown id returns null, the same result as a location that did not match,
                    // so callers cannot tell the two apart.
                    switch (propertyid)  // PropertyID
                    {
                    /**<LogicalComponent (continued)> */
                    /**<Name> */
                    case 0: { valueout = Name; break; }
                    /**<ID> */
                    case 154: { valueout = ID; break; }
                    /**<IsEnabled> */
                    case 184: { valueout = IsEnabled; break; }
                    /**<PhysicalComponentID> */
                    case 65753: { valueout = PhysicalComponentID; break; }
                    /**<DanteConnectorNumber> */
                    case 65754: { valueout = DanteConnectorNumber; break; }
                    /**<LogicalComponentType> */
                    case 65755: { valueout = LogicalComponentType; break; }
                    /**<DeviceType> */
                    case 65853: { valueout = DeviceType; break; }
                    /**<DeviceDID> */
                    case 65855: { valueout = DeviceDID; break; }
                    /**<DeviceConnectorIndex> */
                    case 65856: { valueout = DeviceConnectorIndex; break; }
                    /**<DanteIndex> */
                    case 65877: { valueout = DanteIndex; break; }
                    /**<SecondaryName> */
                    case 65900: { valueout = SecondaryName; break; }
                    /**<CardID> */
                    case 65914: { valueout = CardID; break; }
                    /**<CardIndex> */
                    case 65915: { valueout = CardIndex; break; }
                    }
                }
                else
                { /**< child objects */ }
            }
            return (valueout);
        }
        /// <summary>
        /// Set property value for a matching locationid.
        /// </summary>
        /// <param name="locationid">LocationID to query.</param>
        /// <param name="propertyid">Property to set.</param>
        /// <param name="value">Value to set to.</param>
        /// <returns>True - object found and able to be set | False - Object not found or not able to be set.</returns>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool success = false;

            /**< get LogicalComponent */
            object obj = GetLocalObject(locationid);

            if (obj != null)
            {
                /**< reduce the cast since it is used multiple times */
                CLogicalComponent logicalcomponent = (obj as CLogicalComponent);

                /**< this object */
                if (logicalcomponent != null)
                {

                    switch (propertyid)  // PropertyID
                    {
                    /**<LogicalComponent (continued)> */
                    /**<Name> */
                    case 0:
                        {
                            // Convert.ToString on a null object gives an empty string, so a null
                            // value clears Name instead of being rejected.
                            Name = Convert.ToString(value);
                            break;
                        }
                    /**<ID> */
                    case 154:
                        {
                            // A null value converts to 0 and an unparsable string throws. An
                            // accepted value is still clamped by the ID setter.
                            ID = Convert.ToUInt32(value);
                            break;
                        }
                    /**<IsEnabled> */
                    case 184:
                        {
                            IsEnabled = Convert.ToBoolean(value);
                            break;
                        }
                    /**<PhysicalComponentID> */
                    case 65753:
                        {
                            PhysicalComponentID = Convert.ToUInt32(value);
                            break;
                        }
                    /**<DanteConnectorNumber> */
                    case 65754:
                        {
                            // The value is converted to short first. A value of 300 therefore
                            // reaches the setter and is stored as 255, while 40000 throws
                            // OverflowException in Convert before the setter is ever called.
                            DanteConnectorNumber = Convert.ToInt16(value);
                            break;
                        }
                    /**<LogicalComponentType> */
                    case 65755:
                        {
                            LogicalComponentType = Convert.ToUInt16(value);
                            break;
                        }
                    /**<DeviceType> */
                    case 65853:
                        {
                            DeviceType = Convert.ToUInt16(value);
                            break;
                        }
                    /**<DeviceDID> */
                    case 65855:
                        {
                            // Convert throws OverflowException for out-of-range numbers, for
                            // example 300 here, and FormatException for strings it cannot parse.
                            // Neither exception is caught in this method.
                            DeviceDID = Convert.ToByte(value);
                            break;
                        }
                    /**<DeviceConnectorIndex> */
                    case 65856:
                        {
                            DeviceConnectorIndex = Convert.ToUInt16(value);
                            break;
                        }
                    /**<DanteIndex> */
                    case 65877:
                        {
                            DanteIndex = Convert.ToUInt16(value);
                            break;
                        }
                    /**<SecondaryName> */
                    case 65900:
                        {
                            SecondaryName = Convert.ToString(value);
                            break;
                        }
                    /**<CardID> */
                    case 65914:
                        {
                            CardID = Convert.ToUInt32(value);
                            break;
                        }
                    /**<CardIndex> */
                    case 65915:
                        {
                            CardIndex = Convert.ToUInt16(value);
                            break;
                        }
                    }
                    // A true result only means that the location matched. It is also returned for
                    // an unknown property id, and when a setter rejected the value and kept the
                    // old one, such as a 300-character Name.
                    success = true;
                }
                else
                { /**< child objects */ }
            }
            return (success);
        }
        //-----------------------------------------------------------------------------
        // PROTECTED
        //-----------------------------------------------------------------------------
        protected bool IsValidName(string name)
        {
            bool isvalid = true;

            // Validate locally.
            if ((name == null) || (name.Length < 0) || (name.Length > 256))
            { isvalid = false; }

            return (isvalid);
        }

        protected bool IsValidID(uint id)
        {
            bool isvalid = true;

            // Validate locally.
            if ((id < 0) || (id > 4294967000))
            { isvalid = false; }
            // Not Divisible by Increment
            else if ((((id - 0) % 1) != 0) && (id != 4294967000))
            { isvalid = false; }

            return (isvalid);
        }

        /// <summary>
        /// Every bool is accepted.
        /// </summary>
        protected bool IsValidIsEnabled(bool isenabled)
        {
            bool isvalid = true;

            return (isvalid);
        }

        protected bool IsValidPhysicalComponentID(uint physicalcomponentid)
        {
            bool isvalid = true;

            // Validate locally.
            if ((physicalcomponentid < 0) || (physicalcomponentid > 4294967000))
            { isvalid = false; }
            // Not Divisible by Increment
            else if ((((physicalcomponentid - 0) % 1) != 0) && (physicalcomponentid != 4294967000))
            { isvalid = false; }

            return (isvalid);
        }

        protected bool IsValidDanteConnectorNumber(short danteconnectornumber)
        {
            bool isvalid = true;

            // Validate locally.
            if ((danteconnectornumber < 1) || (danteconnectornumber > 255))
            { isvalid = false; }
            // Not Divisible by Increment
            else if ((((danteconnectornumber - 1) % 1) != 0) && (danteconnectornumber != 255))
            { isvalid = false; }

            return (isvalid);
        }

        protected bool IsValidLogicalComponentType(ushort logicalcomponenttype)
        {
            bool isvalid = true;

            // Validate locally.
            if ((logicalcomponenttype < 0) || (logicalcomponenttype > 65535))
            { isvalid = false; }
            // Not Divisible by Increment
            else if ((((logicalcomponenttype - 0) % 1) != 0) && (logicalcomponenttype != 65535))
            { isvalid = false; }

            return (isvalid);
        }

        protected bool IsValidDeviceType(ushort devicetype)
        {
            bool isvalid = true;

            // Validate locally.
            if ((devicetype < 0) || (devicetype > 65535))
            { isvalid = false; }
            // Not Divisible by Increment
            else if ((((devicetype - 0) % 1) != 0) && (devicetype != 65535))
            { isvalid = false; }

            return (isvalid);
        }

        protected bool IsValidDeviceDID(byte devicedid)
        {
            bool isvalid = true;

            // Validate locally.
            if ((devicedid < 0) || (devicedid > 255))
            { isvalid = false; }
            // Not Divisible by Increment
            else if ((((devicedid - 0) % 1) != 0) && (devicedid != 255))
            { isvalid = false; }

            return (isvalid);
        }

        protected bool IsValidDeviceConnectorIndex(ushort deviceconnectorindex)
        {
            bool isvalid = true;

            // Validate locally.
            if ((deviceconnectorindex < 0) || (deviceconnectorindex > 65535))
            { isvalid = false; }
            // Not Divisible by Increment
            else if ((((deviceconnectorindex - 0) % 1) != 0) && (deviceconnectorindex != 65535))
            { isvalid = false; }

            return (isvalid);
        }

        protected bool IsValidDanteIndex(ushort danteindex)
        {
            bool isvalid = true;

            // Validate locally.
            if ((danteindex < 0) || (danteindex > 65535))
            { isvalid = false; }
            // Not Divisible by Increment
            else if ((((danteindex - 0) % 1) != 0) && (danteindex != 65535))
            { isvalid = false; }

            return (isvalid);
        }

        protected bool IsValidSecondaryName(string secondaryname)
        {
            bool isvalid = true;

            // Validate locally.
            if ((secondaryname == null) || (secondaryname.Length < 0) || (secondaryname.Length > 64))
            { isvalid = false; }

            return (isvalid);
        }

        protected bool IsValidCardID(uint cardid)
        {
            bool isvalid = true;

            // Validate locally.
            if ((cardid < 0) || (cardid > 4294967000))
            { isvalid = false; }
            // Not Divisible by Increment
            else if ((((cardid - 0) % 1) != 0) && (cardid != 4294967000))
            { isvalid = false; }

            return (isvalid);
        }

        protected bool IsValidCardIndex(ushort cardindex)
        {
            bool isvalid = true;

            // Validate locally.
            if ((cardindex < 0) || (cardindex > 65535))
            { isvalid = false; }
            // Not Divisible by Increment
            else if ((((cardindex - 0) % 1) != 0) && (cardindex != 65535))
            { isvalid = false; }

            return (isvalid);
        }
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Compare LocationID with inputted id.
        /// </summary>
        /// <param name="other">Target id.</param>
        /// <returns>True - Matches | False - Does not match.</returns>
        public bool LocationIDEquals(CLocationID other)
        {
            bool isequal = true;

            isequal = _LocationID.Equals(other);

            return (isequal);
        }
        /// <summary>
        /// Get a location from this objects children.
        /// </summary>
        /// <param name="locationid">LocationID to query.</param>
        /// <returns>Object matching location id.</returns>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            // This returns null in this class. A subclass with child objects overrides it so that
            // GetLocalObject can reach them.
            object obj = null;

            return (obj);
        }
        /// <summary>
        /// Set a location for for this objects children.
        /// </summary>
        /// <param name="locationid">LocationID to query.</param>
        /// <param name="obj">Object to set.</param>
        /// <returns>True - Object found and can be set | False - Object not found or not able to be set.</returns>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj)
        {
            // This returns false in this class, so SetLocalObject fails for any path longer than
            // this object's own.
            bool success = false;

            return (success);
        }
        #endregion  Methods
        #region Data
        #region Backing Stores
        //*****************************************************************************
        // MMEMBER VARIABLES
        //-----------------------------------------------------------------------------
        /**< Backing Members **/
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SLogicalComponent
        {
            /// <summary>
            /// This is the backing store for the scalar fields, and its order follows the payload
            /// sequence. The wire format itself is written field by field in GetPayloadData and
            /// SetPayloadData, not taken from this layout attribute.
            /// </summary>
            public string Name;
            public uint ID;
            public bool IsEnabled;
            public uint PhysicalComponentID;
            public short DanteConnectorNumber;
            public ushort LogicalComponentType;
            public ushort DeviceType;
            public byte DeviceDID;
            public ushort DeviceConnectorIndex;
            public ushort DanteIndex;
            public string SecondaryName;       // local name defined by Dev. Support, not adopted to current structure;
            public uint CardID;               // Id of Device Card if available;
            public ushort CardIndex;
        }
        /// <summary>
        /// Setters write here only after validation. Equals, IsValid and GetPayloadData read these
        /// fields directly.
        /// </summary>
        private SLogicalComponent _LogicalComponent;

        // composite (object result) types
        /**< Optional LocationID.  A way to know where this object resides in the tree. Versioning. **/
        private CLocationID _LocationID = new CLocationID();
        #endregion Backing Stores
        #region Member Variables
        #endregion Member Variables
        //*****************************************************************************
        // EVENTS
        //-----------------------------------------------------------------------------
        /// <summary>
        /// Event that occurs when a property is updated
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Nothing is raised while _SendNotification is false; SetPayloadData uses this to batch
        /// many property updates into a single event.
        /// </summary>
        protected virtual void OnPropertyChanged(string name)
        {
            if ((PropertyChanged != null) && (_SendNotification))
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        // support for delayed property change notifications for mass sets via SetPayloadData
        // to prevent spamming.
        private bool _SendNotification = true;
        #endregion Data
    }
}
