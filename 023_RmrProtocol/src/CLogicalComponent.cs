using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace RmrProtocol
{
    /// <summary>
    /// CLogicalComponent
    /// </summary>
    public class CLogicalComponent : ILogicalComponent, INotifyPropertyChanged
    {
        /// <summary>
        /// Field order and sizes (string, then 4, 4, 2, 2, 2, 1, 2 bytes) follow the payload
        /// layout. The payload is written field by field with BitConverter, not by marshalling this
        /// struct.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto, Pack = 1 )]
        private struct SLogicalComponent
        {
            public string Name;
            public UInt32 ID;
            public UInt32 PhysicalComponentID;
            public Int16 DanteConnectorNumber;
            public UInt16 LogicalComponentType;
            public UInt16 DeviceType;
            public byte DeviceDID;
            public UInt16 DeviceConnectorIndex;
        }
#region Member Variables...
        /// <summary>
        /// Holds the values behind every property except LocationID. Equals and the payload code
        /// read these fields directly, bypassing the getters.
        /// </summary>
        private SLogicalComponent _LogicalComponent = new SLogicalComponent();
        private CLocationID _LocationID = new CLocationID();
#endregion Member Variables...
#region Constructors...
        /// <summary>
        /// Initializes a new instance of the <see cref="CLogicalComponent"/> class. 
        /// </summary>
        public CLogicalComponent( )
        {  
            //Initialize each member variable
            _LogicalComponent.Name = string.Empty;
            // Name was set directly just before this, so the field is not null even if an override
            // of SetDefaultValues leaves Name alone. SetDefaultValues is virtual and called from
            // the constructor, so an override runs before a derived constructor body.
            SetDefaultValues();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CLogicalComponent"/> class.
        /// </summary>
        /// <param name="logicalcomponent">The LogicalComponent object.</param>
        public CLogicalComponent( CLogicalComponent logicalcomponent ) : this()
        {  
            // this() runs first, so defaults are in place before copying. A null argument throws
            // in SetValues.
            SetValues( logicalcomponent );
        }
        /// <summary>
        /// Finalizes an instance of the <see cref="CLogicalComponent"/> class.
        /// </summary>
        ~CLogicalComponent()
        {
        }
#endregion Constructors...
#region Properties...
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get 
            { 
                return _LogicalComponent.Name;
            }
            set
            {
                // A rejected value is dropped silently: no exception, no event, and the old value
                // stays. An accepted value raises PropertyChanged even when it equals the current
                // one.
                if (IsValidName(value))
                {
                    _LogicalComponent.Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>
        /// The ID.
        /// </value>
        public UInt32 ID
        {
            get 
            { 
                return _LogicalComponent.ID;
            }
            set
            {
                if (IsValidID(value))
                {
                    _LogicalComponent.ID = value;
                    OnPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// Gets or sets the physicalcomponentid.
        /// </summary>
        /// <value>
        /// The physicalcomponentid.
        /// </value>
        public UInt32 PhysicalComponentID
        {
            get 
            { 
                return _LogicalComponent.PhysicalComponentID;
            }
            set
            {
                if (IsValidPhysicalComponentID(value))
                {
                    _LogicalComponent.PhysicalComponentID = value;
                    OnPropertyChanged("PhysicalComponentID");
                }
            }
        }
        /// <summary>
        /// Gets or sets the danteconnectornumber.
        /// </summary>
        /// <value>
        /// The danteconnectornumber.
        /// </value>
        public Int16 DanteConnectorNumber
        {
            get 
            { 
                return _LogicalComponent.DanteConnectorNumber;
            }
            set
            {
                // Values outside 1..255, including 0, are dropped without an exception or event.
                if (IsValidDanteConnectorNumber(value))
                {
                    _LogicalComponent.DanteConnectorNumber = value;
                    OnPropertyChanged("DanteConnectorNumber");
                }
            }
        }
        /// <summary>
        /// Gets or sets the logicalcomponenttype.
        /// </summary>
        /// <value>
        /// The logicalcomponenttype.
        /// </value>
        public UInt16 LogicalComponentType
        {
            get 
            { 
                return _LogicalComponent.LogicalComponentType;
            }
            set
            {
                if (IsValidLogicalComponentType(value))
                {
                    _LogicalComponent.LogicalComponentType = value;
                    OnPropertyChanged("LogicalComponentType");
                }
            }
        }
        /// <summary>
        /// Gets or sets the devicetype.
        /// </summary>
        /// <value>
        /// The devicetype.
        /// </value>
        public UInt16 DeviceType
        {
            get 
            { 
                return _LogicalComponent.DeviceType;
            }
            set
            {
                if (IsValidDeviceType(value))
                {
                    _LogicalComponent.DeviceType = value;
                    OnPropertyChanged("DeviceType");
                }
            }
        }
        /// <summary>
        /// Gets or sets the devicedid.
        /// </summary>
        /// <value>
        /// The devicedid.
        /// </value>
        public byte DeviceDID
        {
            get 
            { 
                return _LogicalComponent.DeviceDID;
            }
            set
            {
                if (IsValidDeviceDID(value))
                {
                    _LogicalComponent.DeviceDID = value;
                    OnPropertyChanged("DeviceDID");
                }
            }
        }
        /// <summary>
        /// Gets or sets the deviceconnectorindex.
        /// </summary>
        /// <value>
        /// The deviceconnectorindex.
        /// </value>
        public UInt16 DeviceConnectorIndex
        {
            get 
            { 
                return _LogicalComponent.DeviceConnectorIndex;
            }
            set
            {
                if (IsValidDeviceConnectorIndex(value))
                {
                    _LogicalComponent.DeviceConnectorIndex = value;
                    OnPropertyChanged("DeviceConnectorIndex");
                }
            }
        }
        /// <summary>
        /// Gets or sets the locationid.
        /// </summary>
        /// <value>
        /// The locationid.
        /// </value>
        public CLocationID LocationID
        {
            get 
            { 
                return _LocationID;
            }
            set
            {
                // This setter does no validation and raises no PropertyChanged. The object
                // assigned here is the one used for path matching and serialisation.
                _LocationID = value;
            }
        }
#endregion Properties...
#region Property Attributes...
        /// <summary>
        /// Gets the attribute: Name's maximum value
        /// </summary>
        public static UInt32 Name_Max
        { 
            // Matches the 256-character limit enforced in IsValidName.
            get { return 256; } 
        }
        /// <summary>
        /// Gets the attribute: Name's minimum value
        /// </summary>
        public static UInt32 Name_Min
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: Name's default
        /// </summary>
        public static UInt32 Name_Default
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: Name's increment
        /// </summary>
        public static UInt32 Name_Increment
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: Name's precision
        /// </summary>
        public static byte Name_Precision
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: Name's readonly
        /// </summary>
        public static bool Name_ReadOnly
        { 
            get { return false; } 
        }
        /// <summary>
        /// Gets the attribute: Name's arraycount
        /// </summary>
        public static UInt32 Name_ArrayCount
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: Name's Description
        /// </summary>
        public static string Name_Description
        { 
            get { return "Name is the user defined name that will be given to an object."; } 
        }
        /// <summary>
        /// Gets the attribute: Name's PropertyID
        /// </summary>
        public static UInt32 Name_PropertyID
        { 
            get { return 0X0000; } 
        }
        /// <summary>
        /// Gets the attribute: ID's maximum value
        /// </summary>
        public static UInt32 ID_Max
        { 
            // Matches the upper bound enforced in IsValidID.
            get { return 0xFFFFFF00; } 
        }
        /// <summary>
        /// Gets the attribute: ID's minimum value
        /// </summary>
        public static UInt32 ID_Min
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: ID's default
        /// </summary>
        public static UInt32 ID_Default
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: ID's increment
        /// </summary>
        public static UInt32 ID_Increment
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: ID's precision
        /// </summary>
        public static byte ID_Precision
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: ID's readonly
        /// </summary>
        public static bool ID_ReadOnly
        { 
            get { return false; } 
        }
        /// <summary>
        /// Gets the attribute: ID's arraycount
        /// </summary>
        public static UInt32 ID_ArrayCount
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: ID's Description
        /// </summary>
        public static string ID_Description
        { 
            get { return "ID is a value that will uniquely identify an object."; } 
        }
        /// <summary>
        /// Gets the attribute: ID's PropertyID
        /// </summary>
        public static UInt32 ID_PropertyID
        { 
            get { return 0x009A; } 
        }
        /// <summary>
        /// Gets the attribute: PhysicalComponentID's maximum value
        /// </summary>
        public static UInt32 PhysicalComponentID_Max
        { 
            get { return 0xFFFFFF00; } 
        }
        /// <summary>
        /// Gets the attribute: PhysicalComponentID's minimum value
        /// </summary>
        public static UInt32 PhysicalComponentID_Min
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: PhysicalComponentID's default
        /// </summary>
        public static UInt32 PhysicalComponentID_Default
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: PhysicalComponentID's increment
        /// </summary>
        public static UInt32 PhysicalComponentID_Increment
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: PhysicalComponentID's precision
        /// </summary>
        public static byte PhysicalComponentID_Precision
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: PhysicalComponentID's readonly
        /// </summary>
        public static bool PhysicalComponentID_ReadOnly
        { 
            get { return false; } 
        }
        /// <summary>
        /// Gets the attribute: PhysicalComponentID's arraycount
        /// </summary>
        public static UInt32 PhysicalComponentID_ArrayCount
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: PhysicalComponentID's Description
        /// </summary>
        public static string PhysicalComponentID_Description
        { 
            get { return "PhysicalComponentID is the id of the related physical component"; } 
        }
        /// <summary>
        /// Gets the attribute: PhysicalComponentID's PropertyID
        /// </summary>
        public static UInt32 PhysicalComponentID_PropertyID
        { 
            get { return 0x0100D9; } 
        }
        /// <summary>
        /// Gets the attribute: DanteConnectorNumber's maximum value
        /// </summary>
        public static Int16 DanteConnectorNumber_Max
        { 
            // Together with the minimum of 1, this mirrors the range enforced in
            // IsValidDanteConnectorNumber.
            get { return 255; } 
        }
        /// <summary>
        /// Gets the attribute: DanteConnectorNumber's minimum value
        /// </summary>
        public static Int16 DanteConnectorNumber_Min
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: DanteConnectorNumber's default
        /// </summary>
        public static Int16 DanteConnectorNumber_Default
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: DanteConnectorNumber's increment
        /// </summary>
        public static Int16 DanteConnectorNumber_Increment
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: DanteConnectorNumber's precision
        /// </summary>
        public static byte DanteConnectorNumber_Precision
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: DanteConnectorNumber's readonly
        /// </summary>
        public static bool DanteConnectorNumber_ReadOnly
        { 
            get { return false; } 
        }
        /// <summary>
        /// Gets the attribute: DanteConnectorNumber's arraycount
        /// </summary>
        public static UInt32 DanteConnectorNumber_ArrayCount
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: DanteConnectorNumber's Description
        /// </summary>
        public static string DanteConnectorNumber_Description
        { 
            get { return "DanteConnectorNumber is the number of the Dante connector"; } 
        }
        /// <summary>
        /// Gets the attribute: DanteConnectorNumber's PropertyID
        /// </summary>
        public static UInt32 DanteConnectorNumber_PropertyID
        { 
            get { return 0x0100DA; } 
        }
        /// <summary>
        /// Gets the attribute: LogicalComponentType's maximum value
        /// </summary>
        public static UInt16 LogicalComponentType_Max
        { 
            get { return 65535; } 
        }
        /// <summary>
        /// Gets the attribute: LogicalComponentType's minimum value
        /// </summary>
        public static UInt16 LogicalComponentType_Min
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: LogicalComponentType's default
        /// </summary>
        public static UInt16 LogicalComponentType_Default
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: LogicalComponentType's increment
        /// </summary>
        public static UInt16 LogicalComponentType_Increment
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: LogicalComponentType's precision
        /// </summary>
        public static byte LogicalComponentType_Precision
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: LogicalComponentType's readonly
        /// </summary>
        public static bool LogicalComponentType_ReadOnly
        { 
            get { return false; } 
        }
        /// <summary>
        /// Gets the attribute: LogicalComponentType's arraycount
        /// </summary>
        public static UInt32 LogicalComponentType_ArrayCount
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: LogicalComponentType's Description
        /// </summary>
        public static string LogicalComponentType_Description
        { 
            get { return "Enumeration"; } 
        }
        /// <summary>
        /// Gets the attribute: LogicalComponentType's PropertyID
        /// </summary>
        public static UInt32 LogicalComponentType_PropertyID
        { 
            get { return 0x0100DB; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceType's maximum value
        /// </summary>
        public static UInt16 DeviceType_Max
        { 
            get { return 65535; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceType's minimum value
        /// </summary>
        public static UInt16 DeviceType_Min
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceType's default
        /// </summary>
        public static UInt16 DeviceType_Default
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceType's increment
        /// </summary>
        public static UInt16 DeviceType_Increment
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceType's precision
        /// </summary>
        public static byte DeviceType_Precision
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceType's readonly
        /// </summary>
        public static bool DeviceType_ReadOnly
        { 
            get { return false; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceType's arraycount
        /// </summary>
        public static UInt32 DeviceType_ArrayCount
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceType's Description
        /// </summary>
        public static string DeviceType_Description
        { 
            get { return "Device Type of the owning Physical Component object"; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceType's PropertyID
        /// </summary>
        public static UInt32 DeviceType_PropertyID
        { 
            get { return 0x01013D; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceDID's maximum value
        /// </summary>
        public static byte DeviceDID_Max
        { 
            get { return 255; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceDID's minimum value
        /// </summary>
        public static byte DeviceDID_Min
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceDID's default
        /// </summary>
        public static byte DeviceDID_Default
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceDID's increment
        /// </summary>
        public static byte DeviceDID_Increment
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceDID's precision
        /// </summary>
        public static byte DeviceDID_Precision
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceDID's readonly
        /// </summary>
        public static bool DeviceDID_ReadOnly
        { 
            get { return false; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceDID's arraycount
        /// </summary>
        public static UInt32 DeviceDID_ArrayCount
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceDID's Description
        /// </summary>
        public static string DeviceDID_Description
        { 
            get { return "DID of the owning object"; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceDID's PropertyID
        /// </summary>
        public static UInt32 DeviceDID_PropertyID
        { 
            get { return 0x01013F; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceConnectorIndex's maximum value
        /// </summary>
        public static UInt16 DeviceConnectorIndex_Max
        { 
            get { return 65535; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceConnectorIndex's minimum value
        /// </summary>
        public static UInt16 DeviceConnectorIndex_Min
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceConnectorIndex's default
        /// </summary>
        public static UInt16 DeviceConnectorIndex_Default
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceConnectorIndex's increment
        /// </summary>
        public static UInt16 DeviceConnectorIndex_Increment
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceConnectorIndex's precision
        /// </summary>
        public static byte DeviceConnectorIndex_Precision
        { 
            get { return 1; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceConnectorIndex's readonly
        /// </summary>
        public static bool DeviceConnectorIndex_ReadOnly
        { 
            get { return false; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceConnectorIndex's arraycount
        /// </summary>
        public static UInt32 DeviceConnectorIndex_ArrayCount
        { 
            get { return 0; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceConnectorIndex's Description
        /// </summary>
        public static string DeviceConnectorIndex_Description
        { 
            get { return "Index of the connector on the Device"; } 
        }
        /// <summary>
        /// Gets the attribute: DeviceConnectorIndex's PropertyID
        /// </summary>
        public static UInt32 DeviceConnectorIndex_PropertyID
        { 
            get { return 0x010140; } 
        }
#endregion Property Attributes...
#region ICComponent Implementation...
        /// <summary>
        /// Sets the default values.
        /// </summary>
        public virtual void SetDefaultValues()
        { 
            // Each default goes through its setter, so only defaults that pass validation are
            // stored, and each stored one raises PropertyChanged.
            Name = "";
            ID = 0;
            PhysicalComponentID = 0;
            DanteConnectorNumber = 0;
            LogicalComponentType = 0;
            DeviceType = 0;
            DeviceDID = 0;
            DeviceConnectorIndex = 0;
            LocationID.SetDefaultValues();
        }
        /// <summary>
        /// Sets the values.
        /// </summary>
        /// <param name="logicalcomponent">The LogicalComponent object.</param>
        public void SetValues(CLogicalComponent logicalcomponent)
        { 
            // Values are copied through the setters, so a source value that fails validation
            // leaves this instance's current value in place. A null argument throws here.
            Name = logicalcomponent.Name;
            ID = logicalcomponent.ID;
            PhysicalComponentID = logicalcomponent.PhysicalComponentID;
            DanteConnectorNumber = logicalcomponent.DanteConnectorNumber;
            LogicalComponentType = logicalcomponent.LogicalComponentType;
            DeviceType = logicalcomponent.DeviceType;
            DeviceDID = logicalcomponent.DeviceDID;
            DeviceConnectorIndex = logicalcomponent.DeviceConnectorIndex;
            C1Packet.SPayload locationidpayload;
            logicalcomponent.LocationID.GetPayloadData( out locationidpayload );
            CLocationID locationid = new CLocationID();
            locationid.SetPayloadData( locationidpayload, false );
            LocationID = locationid;
        }
        /// <summary>
        /// Equalses the specified object.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// True if the objects are the same.
        /// </returns>
        public override bool Equals(object other)
        {
            bool bReturn = false;
            // Compares field values, not references. Name uses string value equality, and the
            // location is compared through CLocationID.Equals.
            if( ( other is CLogicalComponent ) &&
                ( _LogicalComponent.Name == ((CLogicalComponent)other)._LogicalComponent.Name ) &&
                ( _LogicalComponent.ID == ((CLogicalComponent)other)._LogicalComponent.ID ) &&
                ( _LogicalComponent.PhysicalComponentID == ((CLogicalComponent)other)._LogicalComponent.PhysicalComponentID ) &&
                ( _LogicalComponent.DanteConnectorNumber == ((CLogicalComponent)other)._LogicalComponent.DanteConnectorNumber ) &&
                ( _LogicalComponent.LogicalComponentType == ((CLogicalComponent)other)._LogicalComponent.LogicalComponentType ) &&
                ( _LogicalComponent.DeviceType == ((CLogicalComponent)other)._LogicalComponent.DeviceType ) &&
                ( _LogicalComponent.DeviceDID == ((CLogicalComponent)other)._LogicalComponent.DeviceDID ) &&
                ( _LogicalComponent.DeviceConnectorIndex == ((CLogicalComponent)other)._LogicalComponent.DeviceConnectorIndex ) &&
                ( _LocationID.Equals( ((CLogicalComponent)other)._LocationID ) == true ) )
            {
                bReturn = true;
            }
            return bReturn;
        }
        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>
        /// hash code
        /// </returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns>
        /// True if a valid object
        /// </returns>
        public virtual bool IsValid()
        {
            return ( IsValidName( _LogicalComponent.Name ) &&
                IsValidID( _LogicalComponent.ID ) &&
                IsValidPhysicalComponentID( _LogicalComponent.PhysicalComponentID ) &&
                IsValidLogicalComponentType( _LogicalComponent.LogicalComponentType ) &&
                IsValidDeviceType( _LogicalComponent.DeviceType ) &&
                IsValidDeviceDID( _LogicalComponent.DeviceDID ) &&
                IsValidDeviceConnectorIndex( _LogicalComponent.DeviceConnectorIndex ) );
        }
        /// <summary>
        /// Gets the payload data.
        /// </summary>
        /// <param name="payload">The payload.</param>
        /// <returns>True if successful</returns>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool bReturn = true;
            // The payload is initialised before the try so the out parameter is assigned on every
            // path, including when the catch returns false.
            C1Packet.InitPayload( out payload, (byte)Constants.EPayloadType.LogicalComponent );
            try
            {
                //always implemented 
                C1Packet.SPayload namepayload = C1Packet.CreateStringPayload( _LogicalComponent.Name );
                C1Packet.SPayload locationidpayload;
                _LocationID.GetPayloadData(out locationidpayload );

                //calculate the length
                UInt32 i1 = 0;
                // Wire layout, in this order: the name payload, then a fixed 17-byte block, then
                // the location payload. The block holds ID (4 bytes), PhysicalComponentID (4),
                // DanteConnectorNumber (2), LogicalComponentType (2), DeviceType (2), DeviceDID
                // (1) and DeviceConnectorIndex (2). With a name payload length of 10 and a
                // location payload length of 20, the buffer is 10 + 17 + 20 = 47 bytes. ID then
                // starts at offset 10 and the location payload at offset 27. SetPayloadData reads
                // the same order, so any change here must be made there too.
                UInt32 u32PayloadSize = namepayload.Header.PayloadLength +
                    4 +
                    4 +
                    2 +
                    2 +
                    2 +
                    1 +
                    2 +
                    locationidpayload.Header.PayloadLength;
                //now copy the data
                payload.Payload = new byte[u32PayloadSize];
                C1Packet.PayloadToByteArray( namepayload ).CopyTo( payload.Payload, i1 );
                i1 += namepayload.Header.PayloadLength;
                // Multi-byte fields use BitConverter's host byte order, the same order the
                // BitConverter reads in SetPayloadData expect.
                BitConverter.GetBytes( _LogicalComponent.ID ).CopyTo( payload.Payload, i1 );
                i1 += 4;
                BitConverter.GetBytes( _LogicalComponent.PhysicalComponentID ).CopyTo( payload.Payload, i1 );
                i1 += 4;
                BitConverter.GetBytes( _LogicalComponent.DanteConnectorNumber ).CopyTo( payload.Payload, i1 );
                i1 += 2;
                BitConverter.GetBytes( _LogicalComponent.LogicalComponentType ).CopyTo( payload.Payload, i1 );
                i1 += 2;
                BitConverter.GetBytes( _LogicalComponent.DeviceType ).CopyTo( payload.Payload, i1 );
                i1 += 2;
                // DeviceDID is a single byte written directly. The post-increment moves the offset
                // by exactly 1, so DeviceConnectorIndex starts at name length + 15.
                payload.Payload[i1++] = _LogicalComponent.DeviceDID;
                BitConverter.GetBytes( _LogicalComponent.DeviceConnectorIndex ).CopyTo( payload.Payload, i1 );
                i1 += 2;
                C1Packet.PayloadToByteArray( locationidpayload ).CopyTo( payload.Payload, i1 );
                i1 += locationidpayload.Header.PayloadLength;
                // This runs only after the whole buffer is written, so the header is set from the
                // finished payload.
                C1Packet.CalculatePayloadLength( ref payload );
            }
            catch
            {
                // Any exception while building, including one from the name or location
                // conversion, yields false. The payload may then hold a partly written buffer.
                bReturn = false;
            }
            return bReturn;
        }
        /// <summary>
        /// Sets the payload data.
        /// </summary>
        /// <param name="payload">The payload.</param>
        /// <param name="isCopy">Whether the MemberVariables should be set this is used with response messages where the entire object is not returned, just the arraycounts postive or negative( Adding or Removing items in the array ).</param>
        /// <returns>True if successful</returns>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false )
        {
            bool bReturn = true;
            if( payload.Header.PayloadType == (byte)Constants.EPayloadType.LogicalComponent )
            {
                try
                {
                    UInt32 i1 = 0;
                    // always implemented 
                    C1Packet.SPayload namepayload = C1Packet.ByteArrayToPayload( payload.Payload, ref i1);
                    if( !isCopy )
                    {
                        Name = Encoding.UTF8.GetString( namepayload.Payload );
                    }
                    // With isCopy set, Name, ID and LocationID are left untouched. The offset
                    // still steps over ID so the remaining fields line up.
                    if( !isCopy )
                    {
                        ID = BitConverter.ToUInt32( payload.Payload, (int)i1 );
                    }
                    i1 += 4;
                    // These fields go through the property setters, so each value is validated. A
                    // DanteConnectorNumber outside 1..255 from the payload is dropped and the old
                    // value kept. Each accepted value raises PropertyChanged.
                    PhysicalComponentID = BitConverter.ToUInt32( payload.Payload, (int)i1 );
                    i1 += 4;
                    DanteConnectorNumber = BitConverter.ToInt16( payload.Payload, (int)i1 );
                    i1 += 2;
                    LogicalComponentType = BitConverter.ToUInt16( payload.Payload, (int)i1 );
                    i1 += 2;
                    DeviceType = BitConverter.ToUInt16( payload.Payload, (int)i1 );
                    i1 += 2;
                    DeviceDID = payload.Payload[i1++];
                    DeviceConnectorIndex = BitConverter.ToUInt16( payload.Payload, (int)i1 );
                    i1 += 2;
                    // always implemented 
                    if( !isCopy )
                    {
                        C1Packet.SPayload locationidpayload = C1Packet.ByteArrayToPayload( payload.Payload, ref i1);
                        _LocationID.SetPayloadData( locationidpayload, isCopy );
                    }
                }
                catch
                {
                    // An exception, such as one from a payload too short for the fixed block,
                    // returns false. Fields assigned before the failure keep their new values.
                    bReturn = false;
                }
            }
            else
            {
                // Only structured payloads are accepted; any other type returns false without
                // changing anything.
                bReturn = false;
            }
            return bReturn;
        }
        /// <summary>
        /// Sets the location nodes representing the containment heirarchy of the object.
        /// </summary>
        /// <param name="nodes">The parent nodes.</param>
        /// <param name="addNode">If set to <c>true</c> adds the component node to the nodes list.</param>
        public virtual void SetLocationNodes( CIDNode[] nodes, bool addNode = true )
        {
            // With addNode false, the location is left as it is.
            if( addNode )
            {
                CIDNode node = new CIDNode();
                // The node captures ID at this moment, so set ID before calling. A later change to
                // ID is not carried into the stored path.
                node.ObjectID = ID;
                node.Type = (byte)Constants.EObjects.LogicalComponent;
                //add it to the array
                CIDNode[] idnode = new CIDNode[nodes.Length + 1];
                for( int i = 0; i < nodes.Length; i++)
                {
                    idnode[i] = nodes[i];
                }
                idnode[idnode.Length - 1] = node;
                // VersionNumber, Count and IDNode are all set before serialising, so TotalSize is
                // taken from the payload of the updated location.
                _LocationID.VersionNumber = 1;
                // The count is stored as a byte, so the path length must stay at or below 255 for
                // it to be exact.
                _LocationID.Count = (byte)idnode.Length;
                _LocationID.IDNode = idnode;
                C1Packet.SPayload locationidpayload;
                _LocationID.GetPayloadData( out locationidpayload );
                _LocationID.TotalSize = locationidpayload.Header.PayloadLength;
            }
        }        
        /// <summary>
        /// Gets the local object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        public virtual object GetLocalObject( CLocationID locationid )
        {
            object objReturn = null;
            CLocationID locMyid =  LocationID;
            // A path shorter than this component's own location cannot name it or anything below
            // it, so null is returned.
            if( locMyid.Count <= locationid.Count )
            {
                bool bMatch = true;
                // Prefix match: every node of this component's location must equal the node at the
                // same position in the requested path.
                for( UInt16 i = 0; i < locMyid.Count; i++ )
                {
                    if( locMyid.IDNode[i].Equals( locationid.IDNode[i] ) == false )
                    {
                        bMatch = false;
                        break;
                    }
                }
                // yes, locationid looks like me
                if( bMatch )
                {
                    // if it has more entries than me, look elsewhere because I am not the container
                    if( locationid.Count > locMyid.Count  )
                    {
                        // A longer path names something below this component, and the base child
                        // lookup returns null.
                        objReturn = GetLocalObjectFromChild( locationid );
                    }
                    // I am the container
                    else
                    {
                        // Equal lengths with all nodes matching means the path names this
                        // component itself.
                        objReturn = this;
                    }
                }
            }
            return objReturn;
        }
        /// <summary>
        /// Sets the local object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public virtual bool SetLocalObject( CLocationID locationid, object obj )
        {
            bool bReturn = false;

            CLocationID locMyid =  LocationID;
            // Same prefix rule as GetLocalObject; a shorter path returns false.
            if( locMyid.Count <= locationid.Count )
            {
                bool bMatch = true;
                for( UInt16 i = 0; i < locMyid.Count; i++ )
                {
                    if( locMyid.IDNode[i].Equals( locationid.IDNode[i] ) == false )
                    {
                        bMatch = false;
                        break;
                    }
                }
                // yes, locationid looks like me
                if( bMatch )
                {
                    // if it has more entries than me, look elsewhere because I am not the container
                    if( locationid.Count > locMyid.Count  )
                    {
                        // A longer path is passed down, and the base child setter returns false.
                        bReturn = SetLocalObjectToChild( locationid, obj );
                    }
                    // I am the container
                    else
                    {
                        // Only another CLogicalComponent is accepted. Its values are copied in
                        // through the setters, so a field that fails validation keeps its current
                        // value.
                        if( obj is CLogicalComponent)
                        {
                            this.SetValues( (CLogicalComponent)obj );
                            bReturn = true;
                        }
                    }
                }
            }
            return bReturn;
        }
        /// <summary>
        /// Generic Get Used For Reflection on some objects.
        /// </summary>
        /// <remarks>
        /// NOT TO BE USED FOR NORMAL OPERATIONS!!!! 
        /// </remarks>
        /// <param name="locationid">The LocationID</param>
        /// <param name="propertyid">Property ID</param>
        /// <returns><para>The boxed value</para><para>or</para><para>null if cannot be found</para></returns>
        public virtual object GetValue( CLocationID locationid, UInt32 propertyid )
        {
            // Returns null when the path does not resolve to this component or when propertyid
            // matches no case.
            object objReturn = null;
            object container = GetLocalObject( locationid );
            if( container != null )
            {
                if( container is CLogicalComponent)
                {
                    switch( propertyid )
                    {
                        // These case values must stay equal to the matching *_PropertyID
                        // attributes, since both identify the same properties.
                        case 0x0000:
                            objReturn = Name;
                            break;
                        case 0x009A:
                            objReturn = ID;
                            break;
                        case 0x0100D9:
                            objReturn = PhysicalComponentID;
                            break;
                        case 0x0100DA:
                            objReturn = DanteConnectorNumber;
                            break;
                        case 0x0100DB:
                            objReturn = LogicalComponentType;
                            break;
                        case 0x01013D:
                            objReturn = DeviceType;
                            break;
                        case 0x01013F:
                            objReturn = DeviceDID;
                            break;
                        case 0x010140:
                            objReturn = DeviceConnectorIndex;
                            break;
                        default:
                            break;
                    }
                }
            }
            return objReturn;
        }
        /// <summary>
        /// Generic Set is for reflection on some objects
        /// NOT TO BE USED FOR NORMAL OPERATIONS!!!! 
        /// </summary>
        /// <param name="locationid">The LocationID</param>
        /// <param name="propertyid">The ID of the property</param>
        /// <param name="value">The value to set.</param>
        /// <returns><para>true if set occurs</para><para>OR</para><para>false if value cannot be set.</para></returns>
        public virtual bool SetValue( CLocationID locationid, UInt32 propertyid, Object value)
        {
            bool bReturn = false;
            // A true result only means the path resolved. An unknown propertyid, or a value the
            // setter rejects, still returns true.
            object container = GetLocalObject( locationid );
            if( container != null )
            {
                if( container is CLogicalComponent)
                {
                    switch( propertyid )
                    {
                        case 0x0000:
                            // Convert throws on a value that cannot be converted or lies outside
                            // the target type's range, for example 70000 to UInt16. The exception
                            // is not caught here.
                            Name = Convert.ToString( value );
                            break;
                        case 0x009A:
                            ID = Convert.ToUInt32( value );
                            break;
                        case 0x0100D9:
                            PhysicalComponentID = Convert.ToUInt32( value );
                            break;
                        case 0x0100DA:
                            DanteConnectorNumber = Convert.ToInt16( value );
                            break;
                        case 0x0100DB:
                            LogicalComponentType = Convert.ToUInt16( value );
                            break;
                        case 0x01013D:
                            DeviceType = Convert.ToUInt16( value );
                            break;
                        case 0x01013F:
                            DeviceDID = Convert.ToByte( value );
                            break;
                        case 0x010140:
                            DeviceConnectorIndex = Convert.ToUInt16( value );
                            break;
                        default:
                        break;
                    }
                    bReturn = true;
                }
            }
            return bReturn;
        }
#endregion ICComponent Implementation...
#region Validation Methods...
        /// <summary>
        /// Name Greater Than or Equal to 0 and Less Than or Equal to 256
        /// </summary>
        /// <returns><c>true</c> if [is valid name] [the specified name]; otherwise, <c>false</c>.</returns>
        protected bool IsValidName(string name)
        {
            bool bReturn = true;
            // Length counts UTF-16 characters, not encoded bytes. An empty name is allowed, while
            // null and names over 256 characters are rejected.
            if( ( name == null || name.Length < 0 ) || name.Length > 256 )
            {
                bReturn = false;
            }
            return bReturn;
        }
        /// <summary>
        /// ID Greater Than or Equal to 0 and Less Than or Equal to 4294967040
        /// <para>ID Equals ( 4294967040 - 0 ) % 1</para>
        /// </summary>
        /// <returns><c>true</c> if [is valid id] [the specified id]; otherwise, <c>false</c>.</returns>
        protected bool IsValidID(UInt32 id)
        {
            bool bReturn = true;
            // Range is 0 to 0xFFFFFF00 (4294967040); values from 0xFFFFFF01 to 0xFFFFFFFF are
            // rejected. With an increment of 1, every value inside the range passes the second
            // check.
            if( id < 0 || id > 0xFFFFFF00 )
            {
                bReturn = false;
            }
            else if( ( ( id - 0 ) % 1 ) !=  0 && id != 0xFFFFFF00 )
            {
                bReturn = false;
            }
            return bReturn;
        }
        /// <summary>
        /// PhysicalComponentID Greater Than or Equal to 0 and Less Than or Equal to 4294967040
        /// <para>PhysicalComponentID Equals ( 4294967040 - 0 ) % 1</para>
        /// </summary>
        /// <returns><c>true</c> if [is valid physicalcomponentid] [the specified physicalcomponentid]; otherwise, <c>false</c>.</returns>
        protected bool IsValidPhysicalComponentID(UInt32 physicalcomponentid)
        {
            bool bReturn = true;
            // Same range as ID: 0 to 0xFFFFFF00, with the top 255 values of UInt32 rejected.
            if( physicalcomponentid < 0 || physicalcomponentid > 0xFFFFFF00 )
            {
                bReturn = false;
            }
            else if( ( ( physicalcomponentid - 0 ) % 1 ) !=  0 && physicalcomponentid != 0xFFFFFF00 )
            {
                bReturn = false;
            }
            return bReturn;
        }
        /// <summary>
        /// DanteConnectorNumber Greater Than or Equal to 1 and Less Than or Equal to 255
        /// <para>DanteConnectorNumber Equals ( 255 - 1 ) % 1</para>
        /// </summary>
        /// <returns><c>true</c> if [is valid danteconnectornumber] [the specified danteconnectornumber]; otherwise, <c>false</c>.</returns>
        protected bool IsValidDanteConnectorNumber(Int16 danteconnectornumber)
        {
            bool bReturn = true;
            // Range is 1 to 255, so 0 and all negative values are rejected even though the type is
            // signed.
            if( danteconnectornumber < 1 || danteconnectornumber > 255 )
            {
                bReturn = false;
            }
            else if( ( ( danteconnectornumber - 1 ) % 1 ) !=  0 && danteconnectornumber != 255 )
            {
                bReturn = false;
            }
            return bReturn;
        }
        /// <summary>
        /// LogicalComponentType Greater Than or Equal to 0 and Less Than or Equal to 65535
        /// <para>LogicalComponentType Equals ( 65535 - 0 ) % 1</para>
        /// </summary>
        /// <returns><c>true</c> if [is valid logicalcomponenttype] [the specified logicalcomponenttype]; otherwise, <c>false</c>.</returns>
        protected bool IsValidLogicalComponentType(UInt16 logicalcomponenttype)
        {
            bool bReturn = true;
            // The range spans the whole UInt16 type, so every value is accepted.
            if( logicalcomponenttype < 0 || logicalcomponenttype > 65535 )
            {
                bReturn = false;
            }
            else if( ( ( logicalcomponenttype - 0 ) % 1 ) !=  0 && logicalcomponenttype != 65535 )
            {
                bReturn = false;
            }
            return bReturn;
        }
        /// <summary>
        /// DeviceType Greater Than or Equal to 0 and Less Than or Equal to 65535
        /// <para>DeviceType Equals ( 65535 - 0 ) % 1</para>
        /// </summary>
        /// <returns><c>true</c> if [is valid devicetype] [the specified devicetype]; otherwise, <c>false</c>.</returns>
        protected bool IsValidDeviceType(UInt16 devicetype)
        {
            bool bReturn = true;
            // The range spans the whole UInt16 type, so every value is accepted.
            if( devicetype < 0 || devicetype > 65535 )
            {
                bReturn = false;
            }
            else if( ( ( devicetype - 0 ) % 1 ) !=  0 && devicetype != 65535 )
            {
                bReturn = false;
            }
            return bReturn;
        }
        /// <summary>
        /// DeviceDID Greater Than or Equal to 0 and Less Than or Equal to 255
        /// <para>DeviceDID Equals ( 255 - 0 ) % 1</para>
        /// </summary>
        /// <returns><c>true</c> if [is valid devicedid] [the specified devicedid]; otherwise, <c>false</c>.</returns>
        protected bool IsValidDeviceDID(byte devicedid)
        {
            bool bReturn = true;
            // The range spans the whole byte type, so every value is accepted.
            if( devicedid < 0 || devicedid > 255 )
            {
                bReturn = false;
            }
            else if( ( ( devicedid - 0 ) % 1 ) !=  0 && devicedid != 255 )
            {
                bReturn = false;
            }
            return bReturn;
        }
        /// <summary>
        /// DeviceConnectorIndex Greater Than or Equal to 0 and Less Than or Equal to 65535
        /// <para>DeviceConnectorIndex Equals ( 65535 - 0 ) % 1</para>
        /// </summary>
        /// <returns><c>true</c> if [is valid deviceconnectorindex] [the specified deviceconnectorindex]; otherwise, <c>false</c>.</returns>
        protected bool IsValidDeviceConnectorIndex(UInt16 deviceconnectorindex)
        {
            bool bReturn = true;
            // The range spans the whole UInt16 type, so every value is accepted.
            if( deviceconnectorindex < 0 || deviceconnectorindex > 65535 )
            {
                bReturn = false;
            }
            else if( ( ( deviceconnectorindex - 0 ) % 1 ) !=  0 && deviceconnectorindex != 65535 )
            {
                bReturn = false;
            }
            return bReturn;
        }
#endregion Validation Methods...
#region Utility Methods...
        /// <summary>
        /// Determines whether the two locations are the same
        /// </summary>
        /// <param name="other">The other CLocationID object you want to compare</param>
        /// <returns>
        ///   <c>true</c> if [locations are the same]; otherwise, <c>false</c>.</returns>
        public bool LocationIDEquals( CLocationID other )
        {
            bool bReturn = true;
            bReturn = _LocationID.Equals( other );
            return bReturn;
        }
#endregion Utility Methods...
#region Heirarchy Methods...
        /// <summary>
        /// Gets the requested object from a container heirarchy.  It is expected that the Location Path will match a portion of the object's internal heirarchy.  If a match is found, the object is returned for access, or the path is continued with a child object until the object reached is the object being sought. 
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid)
        {
            // This class holds no children, so a longer path does not resolve here unless a
            // derived class overrides this.
            return null;
        }
        /// <summary>
        /// Sets the object in the container heirarchy.  It is expected that the Location Path will match a portion of the object's internal heirarchy.  If a match is found, the object is returned for access, or the path is continued with a child object until the object reached is the object being sought. 
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        protected virtual bool SetLocalObjectToChild( CLocationID locationid, object obj )
        {
            // This class holds no children, so setting through a longer path fails here unless a
            // derived class overrides this.
            return false;
        }
#endregion Heirarchy Methods...
#region INotifyPropartyChanged Implementation...
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="name">The name.</param>
        protected void OnPropertyChanged(string name)
        {
            // The name passed must match the property name exactly, as listeners identify the
            // changed property by that string.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
#endregion INotifyPropartyChanged Implementation...
    }
}
