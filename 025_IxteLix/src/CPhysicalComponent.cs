/*
 * Holds one physical component's settings (names, IDs, X/Y position, Dante and card indexes,
 * enable flag and a location path) and moves them between this object, two protocol object shapes
 * and a flat byte payload. Apart from LocationID, the values live in a private struct behind
 * properties. Numeric setters first clamp input to the field's static Min/Max, and every setter
 * except LocationID's runs its IsValid check before it stores the value and raises
 * PropertyChanged. A rejected value leaves the old one in place without any error. GetPayloadData
 * and SetPayloadData write and read the fields in one fixed order with fixed widths, so the two
 * must change together. GetLocalObject's path matching gates SetLocalObject, GetValue and
 * SetValue, which pick fields by the numbers published in the static *_PropertyID members.
 */
using System;

namespace IxteLix {
    /// <summary>
    /// Raises change events through OnPropertyChanged, which honours the _SendNotification switch.
    /// Derived types can resolve deeper location paths by overriding the two protected child hooks
    /// near the end.
    /// </summary>
    public class CPhysicalComponent : IPhysicalComponent, System.ComponentModel.INotifyPropertyChanged {

        /// <summary>
        /// Runs the default constructor first, so SecondaryName, CardID and CardIndex, which are
        /// not copied here, keep their defaults. Each value goes through its property setter, so
        /// out-of-range numbers are clamped. A value the checks refuse, such as a Name over 256
        /// characters, is dropped and the default stays.
        /// </summary>
        public CPhysicalComponent(RmrProtocol_V2.CPhysicalComponent obj) : this() {
            // Replaces the CLocationID made by the field initializer with a new one built from the
            // protocol object's location.
            LocationID = new CLocationID(obj.LocationID);
            DanteCard = obj.DanteCard;
            DanteConnectorNumber = obj.DanteConnectorNumber;
            DanteIndex = obj.DanteIndex;
            DeviceConnectorIndex = obj.DeviceConnectorIndex;
            DeviceDID = obj.DeviceDID;
            DeviceType = obj.DeviceType;
            ID = obj.ID;
            IsEnabled = obj.IsEnabled;
            Name = obj.Name;
            PhysicalComponentType = obj.PhysicalComponentType;
            PLinkDeviceID = obj.PLinkDeviceID;
            PropertyID = obj.PropertyID;
            X = obj.X;
            Y = obj.Y;
        }

        /// <summary>
        /// Same as the V2 constructor except that IsEnabled and DanteCard are not copied, so they
        /// stay at their defaults of true and false.
        /// </summary>
        public CPhysicalComponent(RmrProtocol.CPhysicalComponent obj) : this() {
            LocationID = new CLocationID(obj.LocationID);
            DanteConnectorNumber = obj.DanteConnectorNumber;
            DanteIndex = obj.DanteIndex;
            DeviceConnectorIndex = obj.DeviceConnectorIndex;
            DeviceDID = obj.DeviceDID;
            DeviceType = obj.DeviceType;
            ID = obj.ID;
            Name = obj.Name;
            PhysicalComponentType = obj.PhysicalComponentType;
            PLinkDeviceID = obj.PLinkDeviceID;
            PropertyID = obj.PropertyID;
            // X and Y pass through System.Convert.ToDecimal before the setter clamps them to
            // 0..50000. A result with a third decimal digit that survives rounding, such as
            // 12.345, is refused by IsValidX, and the default 1.00 stays.
            X = System.Convert.ToDecimal(obj.X);
            Y = System.Convert.ToDecimal(obj.Y);
        }

        //
        //  Member variables
        //
        SPhysicalComponent  _PhysicalComponent  = new SPhysicalComponent();
        /// <summary>
        /// Holds the path of ID nodes that locates this component; _PhysicalComponent above holds
        /// every other field. Both start populated by their initializers, so SetDefaultValues has a
        /// LocationID object to reset.
        /// </summary>
        CLocationID         _LocationID         = new CLocationID();

        //
        //  Constructors, finalizers, assignment operators
        //
        public CPhysicalComponent() {
            // A new struct holds null strings. Setting both names to empty here keeps the getters
            // from returning null, whatever an override of SetDefaultValues assigns.
            _PhysicalComponent.Name = string.Empty;
            _PhysicalComponent.SecondaryName = string.Empty;
            // SetDefaultValues is virtual, so a derived override runs here, before the derived
            // constructor's own body. No handler can be attached yet, so these setters raise no
            // events.
            SetDefaultValues();
        }

        /// <summary>
        /// Starts from defaults, then copies field by field with SetValues, so the copy gets a new
        /// CLocationID rather than sharing the source's.
        /// </summary>
        public CPhysicalComponent(CPhysicalComponent physicalcomponent) : this() {
            SetValues(physicalcomponent);
        }

        ~CPhysicalComponent() {
        }

        //
        //  Public properties
        //

        public string Name {
            // Name has no clamping. The setter stores a value only if IsValidName accepts it
            // (non-null, at most 256 characters), and a rejected value is dropped without an
            // exception or an event.
            get { return _PhysicalComponent.Name; }
            set { string tmp = value;
                if (IsValidName(tmp)) {
                    _PhysicalComponent.Name = tmp;
                    OnPropertyChanged("Name");
                }
            }
        }

        public uint ID {
            get { return _PhysicalComponent.ID; }
            set { uint tmp = value;
                // Clamping before validation pulls an out-of-range value to the nearest bound
                // instead of refusing it: 4294967295 becomes ID_Max, 4294967000.
                if (tmp > ID_Max)    tmp = ID_Max;
                if (tmp < ID_Min)    tmp = ID_Min;
                if (IsValidID(tmp)) {
                    _PhysicalComponent.ID = tmp;
                    OnPropertyChanged("ID");
                }
            }
        }

        public decimal X {
            get { return _PhysicalComponent.X; }
            set { decimal tmp = value;
                // After the clamp X is within 0..50000, so IsValidX can then only reject values
                // off the 0.01 grid. 60000 is stored as 50000, while 12.345 is refused and X keeps
                // its old value.
                if (tmp > X_Max)    tmp = X_Max;
                if (tmp < X_Min)    tmp = X_Min;
                if (IsValidX(tmp)) {
                    _PhysicalComponent.X = tmp;
                    OnPropertyChanged("X");
                }
            }
        }

        public decimal Y {
            get { return _PhysicalComponent.Y; }
            set { decimal tmp = value;
                // Y follows the same rule as X: it is clamped to 0..50000, then refused by
                // IsValidY if a third decimal digit survives rounding. For example, 7.005 scales
                // to 7005, which is not a multiple of 10.
                if (tmp > Y_Max)    tmp = Y_Max;
                if (tmp < Y_Min)    tmp = Y_Min;
                if (IsValidY(tmp)) {
                    _PhysicalComponent.Y = tmp;
                    OnPropertyChanged("Y");
                }
            }
        }

        public uint PropertyID {
            get { return _PhysicalComponent.PropertyID; }
            set { uint tmp = value;
                // Same clamp-then-validate pattern as ID. With an increment of 1, the step test in
                // IsValidPropertyID never rejects a value inside the range.
                if (tmp > PropertyID_Max)    tmp = PropertyID_Max;
                if (tmp < PropertyID_Min)    tmp = PropertyID_Min;
                if (IsValidPropertyID(tmp)) {
                    _PhysicalComponent.PropertyID = tmp;
                    OnPropertyChanged("PropertyID");
                }
            }
        }

        public bool IsEnabled {
            get { return _PhysicalComponent.IsEnabled; }
            set { bool tmp = value;
                // IsValidIsEnabled accepts both values. No setter in this class compares the new
                // value with the stored one, so every accepted assignment raises PropertyChanged,
                // even when nothing changes.
                if (IsValidIsEnabled(tmp)) {
                    _PhysicalComponent.IsEnabled = tmp;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        public uint PLinkDeviceID {
            get { return _PhysicalComponent.PLinkDeviceID; }
            set { uint tmp = value;
                // Clamped to 0..4294967000, like ID, before IsValidPLinkDeviceID runs.
                if (tmp > PLinkDeviceID_Max)    tmp = PLinkDeviceID_Max;
                if (tmp < PLinkDeviceID_Min)    tmp = PLinkDeviceID_Min;
                if (IsValidPLinkDeviceID(tmp)) {
                    _PhysicalComponent.PLinkDeviceID = tmp;
                    OnPropertyChanged("PLinkDeviceID");
                }
            }
        }

        public short DanteConnectorNumber {
            get { return _PhysicalComponent.DanteConnectorNumber; }
            set { short tmp = value;
                // This is the only signed field. Negative input clamps up to 0 and anything above
                // 32000 clamps down, so -5 is stored as 0 and 32767 as 32000.
                if (tmp > DanteConnectorNumber_Max)    tmp = DanteConnectorNumber_Max;
                if (tmp < DanteConnectorNumber_Min)    tmp = DanteConnectorNumber_Min;
                if (IsValidDanteConnectorNumber(tmp)) {
                    _PhysicalComponent.DanteConnectorNumber = tmp;
                    OnPropertyChanged("DanteConnectorNumber");
                }
            }
        }

        public ushort DanteIndex {
            get { return _PhysicalComponent.DanteIndex; }
            set { ushort tmp = value;
                // DanteIndex_Min and DanteIndex_Max span the whole ushort range, so these clamps
                // never change the value. The same holds for PhysicalComponentType, DeviceType,
                // DeviceConnectorIndex and CardIndex, and for DeviceDID over the byte range.
                if (tmp > DanteIndex_Max)    tmp = DanteIndex_Max;
                if (tmp < DanteIndex_Min)    tmp = DanteIndex_Min;
                if (IsValidDanteIndex(tmp)) {
                    _PhysicalComponent.DanteIndex = tmp;
                    OnPropertyChanged("DanteIndex");
                }
            }
        }

        public ushort PhysicalComponentType {
            get { return _PhysicalComponent.PhysicalComponentType; }
            set { ushort tmp = value;
                // Full-range bounds, so any ushort is stored and announced.
                if (tmp > PhysicalComponentType_Max)    tmp = PhysicalComponentType_Max;
                if (tmp < PhysicalComponentType_Min)    tmp = PhysicalComponentType_Min;
                if (IsValidPhysicalComponentType(tmp)) {
                    _PhysicalComponent.PhysicalComponentType = tmp;
                    OnPropertyChanged("PhysicalComponentType");
                }
            }
        }

        public ushort DeviceType {
            get { return _PhysicalComponent.DeviceType; }
            set { ushort tmp = value;
                if (tmp > DeviceType_Max)    tmp = DeviceType_Max;
                if (tmp < DeviceType_Min)    tmp = DeviceType_Min;
                if (IsValidDeviceType(tmp)) {
                    _PhysicalComponent.DeviceType = tmp;
                    OnPropertyChanged("DeviceType");
                }
            }
        }

        public byte DeviceDID {
            get { return _PhysicalComponent.DeviceDID; }
            set { byte tmp = value;
                // With bounds 0 and 255, every byte passes both the clamps and IsValidDeviceDID.
                if (tmp > DeviceDID_Max)    tmp = DeviceDID_Max;
                if (tmp < DeviceDID_Min)    tmp = DeviceDID_Min;
                if (IsValidDeviceDID(tmp)) {
                    _PhysicalComponent.DeviceDID = tmp;
                    OnPropertyChanged("DeviceDID");
                }
            }
        }

        public ushort DeviceConnectorIndex {
            get { return _PhysicalComponent.DeviceConnectorIndex; }
            set { ushort tmp = value;
                if (tmp > DeviceConnectorIndex_Max)    tmp = DeviceConnectorIndex_Max;
                if (tmp < DeviceConnectorIndex_Min)    tmp = DeviceConnectorIndex_Min;
                if (IsValidDeviceConnectorIndex(tmp)) {
                    _PhysicalComponent.DeviceConnectorIndex = tmp;
                    OnPropertyChanged("DeviceConnectorIndex");
                }
            }
        }

        public bool DanteCard {
            get { return _PhysicalComponent.DanteCard; }
            set { bool tmp = value;
                // IsValidDanteCard accepts both values, as IsValidIsEnabled does.
                if (IsValidDanteCard(tmp)) {
                    _PhysicalComponent.DanteCard = tmp;
                    OnPropertyChanged("DanteCard");
                }
            }
        }

        public string SecondaryName {
            get { return _PhysicalComponent.SecondaryName; }
            set { string tmp = value;
                // Limited to 64 characters by IsValidSecondaryName. Null and longer strings are
                // dropped without an event.
                if (IsValidSecondaryName(tmp)) {
                    _PhysicalComponent.SecondaryName = tmp;
                    OnPropertyChanged("SecondaryName");
                }
            }
        }

        public uint CardID {
            get { return _PhysicalComponent.CardID; }
            set { uint tmp = value;
                // Clamped to 0..4294967000, like ID. Neither protocol constructor sets CardID or
                // CardIndex; only the defaults, SetValues, payloads and SetValue do.
                if (tmp > CardID_Max)    tmp = CardID_Max;
                if (tmp < CardID_Min)    tmp = CardID_Min;
                if (IsValidCardID(tmp)) {
                    _PhysicalComponent.CardID = tmp;
                    OnPropertyChanged("CardID");
                }
            }
        }

        public ushort CardIndex {
            get { return _PhysicalComponent.CardIndex; }
            set { ushort tmp = value;
                if (tmp > CardIndex_Max)    tmp = CardIndex_Max;
                if (tmp < CardIndex_Min)    tmp = CardIndex_Min;
                if (IsValidCardIndex(tmp)) {
                    _PhysicalComponent.CardIndex = tmp;
                    OnPropertyChanged("CardIndex");
                }
            }
        }

        public CLocationID LocationID {
            // Unlike the other properties, LocationID is neither checked nor announced, and the
            // setter accepts any reference, including null. The getter returns the stored object
            // itself, so SetLocationNodes and LocationID.SetDefaultValues change it in place.
            get { return _LocationID; }
            set { _LocationID = value; }
        }

        //
        //  Static properties
        //
        public static uint Name_Max {
            // Each field has a block of static metadata. For numeric fields, Max and Min are the
            // bounds the setters clamp to and the IsValid checks compare against. Default matches
            // what SetDefaultValues assigns, Increment is the step, and PropertyID is the number
            // GetValue and SetValue switch on. For the two strings, Max equals the length limit
            // that IsValidName and IsValidSecondaryName write as a literal.
            get { return 256; }
        }

        public static uint Name_Min {
            get { return 0; }
        }

        public static uint Name_Default {
            get { return 1; }
        }

        public static uint Name_Increment {
            get { return 1; }
        }

        public static byte Name_Precision {
            get { return 1; }
        }

        public static bool Name_ReadOnly {
            get { return false; }
        }

        public static uint Name_ArrayCount {
            get { return 0; }
        }

        public static string Name_Description {
            get { return "Name is the user defined name that will be given to an object.";}
        }

        /// <summary>
        /// Property number 0 selects Name in GetValue and SetValue.
        /// </summary>
        public static uint Name_PropertyID {
            get { return 0; }
        }

        public static uint ID_Max {
            // 4294967000 is below uint.MaxValue (4294967295), so the ID setter's clamp can lower a
            // value. PropertyID, PLinkDeviceID and CardID use the same bound.
            get { return 4294967000; }
        }

        public static uint ID_Min {
            get { return 0; }
        }

        public static uint ID_Default {
            get { return 0; }
        }

        public static uint ID_Increment {
            get { return 1; }
        }

        public static byte ID_Precision {
            get { return 1; }
        }

        public static bool ID_ReadOnly {
            get { return false; }
        }

        public static uint ID_ArrayCount {
            get { return 0; }
        }

        public static string ID_Description {
            get { return "ID is a value that will uniquely identify an object.";}
        }

        public static uint ID_PropertyID {
            // 154 reappears as a literal case label in GetValue and SetValue. Changing it here
            // without changing those labels breaks access by number.
            get { return 154; }
        }

        public static decimal X_Max {
            // 50000.00 matches the 50000000 upper bound in IsValidX, which works on X times 1000.
            get { return 50000.00M; }
        }

        public static decimal X_Min {
            get { return 0; }
        }

        public static decimal X_Default {
            get { return 1; }
        }

        public static decimal X_Increment {
            // 0.01 is the grid IsValidX enforces. SetDefaultValues sets X to 100 times this, which
            // is 1.00, equal to X_Default.
            get { return (decimal)0.01; }
        }

        public static byte X_Precision {
            // Two decimal places, matching the 0.01 step.
            get { return 2; }
        }

        public static bool X_ReadOnly {
            get { return false; }
        }

        public static uint X_ArrayCount {
            get { return 0; }
        }

        public static string X_Description {
            get { return "X is a value that represents the horizontal coordinate point.";}
        }

        public static uint X_PropertyID {
            get { return 155; }
        }

        public static decimal Y_Max {
            get { return 50000.00M; }
        }

        public static decimal Y_Min {
            get { return 0; }
        }

        public static decimal Y_Default {
            get { return 1; }
        }

        public static decimal Y_Increment {
            get { return (decimal)0.01; }
        }

        public static byte Y_Precision {
            get { return 2; }
        }

        public static bool Y_ReadOnly {
            get { return false; }
        }

        public static uint Y_ArrayCount {
            get { return 0; }
        }

        public static string Y_Description {
            get { return "Y is a value that represents the vertical coordinate point.";}
        }

        public static uint Y_PropertyID {
            // Case label 156 in GetValue and SetValue reaches Y.
            get { return 156; }
        }

        public static uint PropertyID_Max {
            get { return 4294967000; }
        }

        public static uint PropertyID_Min {
            get { return 0; }
        }

        public static uint PropertyID_Default {
            get { return 0; }
        }

        public static uint PropertyID_Increment {
            get { return 1; }
        }

        public static byte PropertyID_Precision {
            get { return 1; }
        }

        public static bool PropertyID_ReadOnly {
            get { return false; }
        }

        public static uint PropertyID_ArrayCount {
            get { return 0; }
        }

        public static string PropertyID_Description {
            get { return "PropertyID will hold the enumeration for a property or overridden property.";}
        }

        public static uint PropertyID_PropertyID {
            // Case label 158 reaches PropertyID, the field that stores a property number, not this
            // component's own metadata.
            get { return 158; }
        }

        public static bool IsEnabled_Max {
            get { return true; }
        }

        public static bool IsEnabled_Min {
            get { return false; }
        }

        public static bool IsEnabled_Default {
            // True is what SetDefaultValues assigns and what the RmrProtocol constructor leaves in
            // place.
            get { return true; }
        }

        public static bool IsEnabled_Increment {
            get { return true; }
        }

        public static byte IsEnabled_Precision {
            get { return 1; }
        }

        public static bool IsEnabled_ReadOnly {
            get { return false; }
        }

        public static uint IsEnabled_ArrayCount {
            get { return 0; }
        }

        public static string IsEnabled_Description {
            get { return "IsEnabled will state whether the object is enabled or disabled.";}
        }

        public static uint IsEnabled_PropertyID {
            get { return 184; }
        }

        public static uint PLinkDeviceID_Max {
            get { return 4294967000; }
        }

        public static uint PLinkDeviceID_Min {
            get { return 0; }
        }

        public static uint PLinkDeviceID_Default {
            get { return 0; }
        }

        public static uint PLinkDeviceID_Increment {
            get { return 1; }
        }

        public static byte PLinkDeviceID_Precision {
            get { return 1; }
        }

        public static bool PLinkDeviceID_ReadOnly {
            get { return false; }
        }

        public static uint PLinkDeviceID_ArrayCount {
            get { return 0; }
        }

        public static string PLinkDeviceID_Description {
            get { return "PLinkDeviceID is the ID of the PLink device";}
        }

        public static uint PLinkDeviceID_PropertyID {
            // The fields from PLinkDeviceID onward use property numbers above 65535, so any code
            // that stores these numbers needs a type wider than ushort, as the uint return type
            // here provides.
            get { return 65743; }
        }

        public static short DanteConnectorNumber_Max {
            // 32000 is inside short's limit of 32767, so the setter's upper clamp can act.
            get { return 32000; }
        }

        public static short DanteConnectorNumber_Min {
            get { return 0; }
        }

        public static short DanteConnectorNumber_Default {
            get { return 0; }
        }

        public static short DanteConnectorNumber_Increment {
            get { return 1; }
        }

        public static byte DanteConnectorNumber_Precision {
            get { return 1; }
        }

        public static bool DanteConnectorNumber_ReadOnly {
            get { return false; }
        }

        public static uint DanteConnectorNumber_ArrayCount {
            get { return 0; }
        }

        public static string DanteConnectorNumber_Description {
            get { return "DanteConnectorNumber is the number of the Dante connector";}
        }

        public static uint DanteConnectorNumber_PropertyID {
            get { return 65744; }
        }

        public static ushort DanteIndex_Max {
            get { return 65535; }
        }

        public static ushort DanteIndex_Min {
            get { return 0; }
        }

        public static ushort DanteIndex_Default {
            get { return 0; }
        }

        public static ushort DanteIndex_Increment {
            get { return 1; }
        }

        public static byte DanteIndex_Precision {
            get { return 1; }
        }

        public static bool DanteIndex_ReadOnly {
            get { return false; }
        }

        public static uint DanteIndex_ArrayCount {
            get { return 0; }
        }

        public static string DanteIndex_Description {
            get { return "Index of the channel in the Dante Connector";}
        }

        public static uint DanteIndex_PropertyID {
            get { return 65745; }
        }

        public static ushort PhysicalComponentType_Max {
            get { return 65535; }
        }

        public static ushort PhysicalComponentType_Min {
            get { return 0; }
        }

        public static ushort PhysicalComponentType_Default {
            get { return 0; }
        }

        public static ushort PhysicalComponentType_Increment {
            get { return 1; }
        }

        public static byte PhysicalComponentType_Precision {
            get { return 1; }
        }

        public static bool PhysicalComponentType_ReadOnly {
            get { return false; }
        }

        public static uint PhysicalComponentType_ArrayCount {
            get { return 0; }
        }

        public static string PhysicalComponentType_Description {
            get { return "Enumeration";}
        }

        public static uint PhysicalComponentType_PropertyID {
            get { return 65746; }
        }

        public static ushort DeviceType_Max {
            get { return 65535; }
        }

        public static ushort DeviceType_Min {
            get { return 0; }
        }

        public static ushort DeviceType_Default {
            get { return 0; }
        }

        public static ushort DeviceType_Increment {
            get { return 1; }
        }

        public static byte DeviceType_Precision {
            get { return 1; }
        }

        public static bool DeviceType_ReadOnly {
            get { return false; }
        }

        public static uint DeviceType_ArrayCount {
            get { return 0; }
        }

        public static string DeviceType_Description {
            get { return "Device Type of the owning device";}
        }

        public static uint DeviceType_PropertyID {
            get { return 65849; }
        }

        public static byte DeviceDID_Max {
            // 255 is byte.MaxValue, so no byte is ever clamped.
            get { return 255; }
        }

        public static byte DeviceDID_Min {
            get { return 0; }
        }

        public static byte DeviceDID_Default {
            get { return 0; }
        }

        public static byte DeviceDID_Increment {
            get { return 1; }
        }

        public static byte DeviceDID_Precision {
            get { return 1; }
        }

        public static bool DeviceDID_ReadOnly {
            get { return false; }
        }

        public static uint DeviceDID_ArrayCount {
            get { return 0; }
        }

        public static string DeviceDID_Description {
            get { return "Device DID";}
        }

        public static uint DeviceDID_PropertyID {
            get { return 65850; }
        }

        public static ushort DeviceConnectorIndex_Max {
            get { return 65535; }
        }

        public static ushort DeviceConnectorIndex_Min {
            get { return 0; }
        }

        public static ushort DeviceConnectorIndex_Default {
            get { return 0; }
        }

        public static ushort DeviceConnectorIndex_Increment {
            get { return 1; }
        }

        public static byte DeviceConnectorIndex_Precision {
            get { return 1; }
        }

        public static bool DeviceConnectorIndex_ReadOnly {
            get { return false; }
        }

        public static uint DeviceConnectorIndex_ArrayCount {
            get { return 0; }
        }

        public static string DeviceConnectorIndex_Description {
            get { return "Index of the connector";}
        }

        public static uint DeviceConnectorIndex_PropertyID {
            get { return 65854; }
        }

        public static bool DanteCard_Max {
            get { return true; }
        }

        public static bool DanteCard_Min {
            get { return false; }
        }

        public static bool DanteCard_Default {
            // False is what SetDefaultValues assigns and what the RmrProtocol constructor leaves
            // in place.
            get { return false; }
        }

        public static bool DanteCard_Increment {
            get { return true; }
        }

        public static byte DanteCard_Precision {
            get { return 1; }
        }

        public static bool DanteCard_ReadOnly {
            get { return false; }
        }

        public static uint DanteCard_ArrayCount {
            get { return 0; }
        }

        public static string DanteCard_Description {
            get { return "True if this component represent a physical component on a dante card.";}
        }

        public static uint DanteCard_PropertyID {
            get { return 65873; }
        }

        public static uint SecondaryName_Max {
            // This 64 matches the literal limit in IsValidSecondaryName; changing one alone makes
            // them disagree.
            get { return 64; }
        }

        public static uint SecondaryName_Min {
            get { return 0; }
        }

        public static uint SecondaryName_Default {
            get { return 0; }
        }

        public static uint SecondaryName_Increment {
            get { return 0; }
        }

        public static byte SecondaryName_Precision {
            get { return 1; }
        }

        public static bool SecondaryName_ReadOnly {
            get { return false; }
        }

        public static uint SecondaryName_ArrayCount {
            get { return 0; }
        }

        public static string SecondaryName_Description {
            get { return "Secondary Name of the object.  Used initially to store the dante assigned name for dante channels.  Dante channel names are max 31--but this field should be able to support other types if needed.";}
        }

        public static uint SecondaryName_PropertyID {
            get { return 65899; }
        }

        public static uint CardID_Max {
            get { return 4294967000; }
        }

        public static uint CardID_Min {
            get { return 0; }
        }

        public static uint CardID_Default {
            get { return 0; }
        }

        public static uint CardID_Increment {
            get { return 1; }
        }

        public static byte CardID_Precision {
            get { return 1; }
        }

        public static bool CardID_ReadOnly {
            get { return false; }
        }

        public static uint CardID_ArrayCount {
            get { return 0; }
        }

        public static string CardID_Description {
            get { return "";}
        }

        public static uint CardID_PropertyID {
            get { return 65906; }
        }

        public static ushort CardIndex_Max {
            get { return 65535; }
        }

        public static ushort CardIndex_Min {
            get { return 0; }
        }

        public static ushort CardIndex_Default {
            get { return 0; }
        }

        public static ushort CardIndex_Increment {
            get { return 1; }
        }

        public static byte CardIndex_Precision {
            get { return 1; }
        }

        public static bool CardIndex_ReadOnly {
            get { return false; }
        }

        public static uint CardIndex_ArrayCount {
            get { return 0; }
        }

        public static string CardIndex_Description {
            get { return "Index of the physical component on the card represented by CardID";}
        }

        public static uint CardIndex_PropertyID {
            get { return 65907; }
        }

        /// <summary>
        /// Resets every field through its setter. Each assignment is checked and, once a handler is
        /// attached and notifications are on, raises its own PropertyChanged. X and Y are derived
        /// from their increments (100 × 0.01 = 1.00) so that they equal X_Default and Y_Default.
        /// </summary>
        public virtual void SetDefaultValues() {
            Name = "";
            ID = 0;
            X = 100*X_Increment;
            Y = 100*Y_Increment;
            PropertyID = 0;
            IsEnabled = true;
            PLinkDeviceID = 0;
            DanteConnectorNumber = 0;
            DanteIndex = 0;
            PhysicalComponentType = 0;
            DeviceType = 0;
            DeviceDID = 0;
            DeviceConnectorIndex = 0;
            DanteCard = false;
            SecondaryName = "";
            CardID = 0;
            CardIndex = 0;

            // Resets the existing location object rather than replacing it, so anyone holding that
            // object sees the reset. If LocationID was set to null, this call throws.
            LocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies each field through its setter, so the source's values are checked again and each
        /// raises PropertyChanged on this object. A null argument throws on the first read.
        /// </summary>
        public void SetValues(CPhysicalComponent physicalcomponent) {
            Name = physicalcomponent.Name;
            ID = physicalcomponent.ID;
            X = physicalcomponent.X;
            Y = physicalcomponent.Y;
            PropertyID = physicalcomponent.PropertyID;
            IsEnabled = physicalcomponent.IsEnabled;
            PLinkDeviceID = physicalcomponent.PLinkDeviceID;
            DanteConnectorNumber = physicalcomponent.DanteConnectorNumber;
            DanteIndex = physicalcomponent.DanteIndex;
            PhysicalComponentType = physicalcomponent.PhysicalComponentType;
            DeviceType = physicalcomponent.DeviceType;
            DeviceDID = physicalcomponent.DeviceDID;
            DeviceConnectorIndex = physicalcomponent.DeviceConnectorIndex;
            DanteCard = physicalcomponent.DanteCard;
            SecondaryName = physicalcomponent.SecondaryName;
            CardID = physicalcomponent.CardID;
            CardIndex = physicalcomponent.CardIndex;
            // A new CLocationID built from the source's is assigned, so the two components do not
            // hold the same location object.
            LocationID = new CLocationID(physicalcomponent.LocationID);
        }

        /// <summary>
        /// Compares the two structs field by field, with strings compared by value through ==, and
        /// the locations through CLocationID.Equals. Null or any other type fails the is test
        /// before the casts run.
        /// </summary>
        public override bool Equals(object other) {
            return (other is CPhysicalComponent &&
                    _PhysicalComponent.Name == ((CPhysicalComponent)other)._PhysicalComponent.Name &&
                    _PhysicalComponent.ID == ((CPhysicalComponent)other)._PhysicalComponent.ID &&
                    _PhysicalComponent.X == ((CPhysicalComponent)other)._PhysicalComponent.X &&
                    _PhysicalComponent.Y == ((CPhysicalComponent)other)._PhysicalComponent.Y &&
                    _PhysicalComponent.PropertyID == ((CPhysicalComponent)other)._PhysicalComponent.PropertyID &&
                    _PhysicalComponent.IsEnabled == ((CPhysicalComponent)other)._PhysicalComponent.IsEnabled &&
                    _PhysicalComponent.PLinkDeviceID == ((CPhysicalComponent)other)._PhysicalComponent.PLinkDeviceID &&
                    _PhysicalComponent.DanteConnectorNumber == ((CPhysicalComponent)other)._PhysicalComponent.DanteConnectorNumber &&
                    _PhysicalComponent.DanteIndex == ((CPhysicalComponent)other)._PhysicalComponent.DanteIndex &&
                    _PhysicalComponent.PhysicalComponentType == ((CPhysicalComponent)other)._PhysicalComponent.PhysicalComponentType &&
                    _PhysicalComponent.DeviceType == ((CPhysicalComponent)other)._PhysicalComponent.DeviceType &&
                    _PhysicalComponent.DeviceDID == ((CPhysicalComponent)other)._PhysicalComponent.DeviceDID &&
                    _PhysicalComponent.DeviceConnectorIndex == ((CPhysicalComponent)other)._PhysicalComponent.DeviceConnectorIndex &&
                    _PhysicalComponent.DanteCard == ((CPhysicalComponent)other)._PhysicalComponent.DanteCard &&
                    _PhysicalComponent.SecondaryName == ((CPhysicalComponent)other)._PhysicalComponent.SecondaryName &&
                    _PhysicalComponent.CardID == ((CPhysicalComponent)other)._PhysicalComponent.CardID &&
                    _PhysicalComponent.CardIndex == ((CPhysicalComponent)other)._PhysicalComponent.CardIndex &&
                    _LocationID.Equals(((CPhysicalComponent)other)._LocationID) );
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// Name cannot become null through the setters, so the only fallback case is the empty
        /// name, where base.ToString() supplies the text.
        /// </summary>
        public override string ToString() {
            string tmp = Name;
            if (tmp == string.Empty)
                tmp = base.ToString();

            return (tmp);
        }

        /// <summary>
        /// Reads the struct fields directly, not through the getters, and passes each to the same
        /// check its setter uses.
        /// </summary>
        public virtual bool IsValid() {
            return ( IsValidName(_PhysicalComponent.Name) ||
                     IsValidID(_PhysicalComponent.ID) ||
                     IsValidX(_PhysicalComponent.X) ||
                     IsValidY(_PhysicalComponent.Y) ||
                     IsValidPropertyID(_PhysicalComponent.PropertyID) ||
                     IsValidIsEnabled(_PhysicalComponent.IsEnabled) ||
                     IsValidPLinkDeviceID(_PhysicalComponent.PLinkDeviceID) ||
                     IsValidDanteConnectorNumber(_PhysicalComponent.DanteConnectorNumber) ||
                     IsValidDanteIndex(_PhysicalComponent.DanteIndex) ||
                     IsValidPhysicalComponentType(_PhysicalComponent.PhysicalComponentType) ||
                     IsValidDeviceType(_PhysicalComponent.DeviceType) ||
                     IsValidDeviceDID(_PhysicalComponent.DeviceDID) ||
                     IsValidDeviceConnectorIndex(_PhysicalComponent.DeviceConnectorIndex) ||
                     IsValidDanteCard(_PhysicalComponent.DanteCard) ||
                     IsValidSecondaryName(_PhysicalComponent.SecondaryName) ||
                     IsValidCardID(_PhysicalComponent.CardID) ||
                     IsValidCardIndex(_PhysicalComponent.CardIndex) );
        }

        /// <summary>
        /// Serializes the component into one PhysicalComponent payload. Name, SecondaryName and
        /// LocationID are built as nested payloads first, because their lengths decide the buffer
        /// size. Fields are written in a fixed order that SetPayloadData reads back the same way,
        /// so adding, moving or resizing a field means changing both methods. Any exception is
        /// caught and reported as false, leaving a partly filled payload.
        /// </summary>
        public virtual bool GetPayloadData(out C1Packet.SPayload payload) {
			bool retVal = true;

            // InitPayload assigns the out parameter before anything else can throw, so the caller
            // always receives an initialized payload, even when false is returned.
            C1Packet.InitPayload(out payload, (int)Constants.EPayloadType.PhysicalComponent, 3);
            try {
                C1Packet.SPayload pmdname_payload = C1Packet.CreateStringPayload(_PhysicalComponent.Name, 0);
                C1Packet.SPayload pmdsecondaryname_payload = C1Packet.CreateStringPayload(_PhysicalComponent.SecondaryName, 0);
                C1Packet.SPayload pmdlocationid;
                _LocationID.GetPayloadData(out pmdlocationid);

                uint position = 0;
                // Size is the three nested payload lengths plus 63 fixed bytes (40 + 16 + 7 across
                // the three commented rows). Nested lengths of 10, 8 and 20 give a 101-byte
                // buffer. The breakdown lists SecondaryName with Name, but in the buffer it sits
                // after DanteCard; the total does not depend on order.
                uint tmpSize = pmdname_payload.Header.PayloadLength +  
                                    pmdsecondaryname_payload.Header.PayloadLength + 4 + 16 + 16 + 4 +       // ID, X, Y, PropertyID
                                    1 + 4 + 2 + 2 + 2 + 2 + 1 + 2 +                                         // Enabled, PLinkDeviceID, DanteConnectorNumber, DanteIndex, PhysicalComponentType, DeviceType, DeviceDID, DeviceConnectorIndex
                                    1 + 4 + 2 +                                                             // Dante Card, CardID, CardIndex
                                    pmdlocationid.Header.PayloadLength;

                // A new byte array starts all zero, which fills the unused bytes of the 16-byte X
                // and Y slots.
                payload.Payload = new byte[tmpSize];

                C1Packet.PayloadToByteArray(pmdname_payload).CopyTo(payload.Payload, position);
                // Each offset after a nested payload advances by that payload's
                // Header.PayloadLength. The bytes copied by PayloadToByteArray and this count must
                // agree for later fields to land where SetPayloadData reads them.
                position += pmdname_payload.Header.PayloadLength;
                BitConverter.GetBytes(_PhysicalComponent.ID).CopyTo(payload.Payload, position);
                position += 4;

                // X is narrowed from decimal to a 4-byte float but given a 16-byte slot, so the
                // other 12 bytes stay zero. BitConverter writes the float in the machine's byte
                // order, as it does for every field here.
                BitConverter.GetBytes((float)_PhysicalComponent.X).CopyTo(payload.Payload, position);
                position += 16;
                BitConverter.GetBytes((float)_PhysicalComponent.Y).CopyTo(payload.Payload, position);
                position += 16;

                BitConverter.GetBytes(_PhysicalComponent.PropertyID).CopyTo(payload.Payload, position);
                position += 4;
                // BitConverter.GetBytes(bool) yields a single byte, matching the 1-byte step.
                BitConverter.GetBytes(_PhysicalComponent.IsEnabled).CopyTo(payload.Payload, position);
                position += 1;
                BitConverter.GetBytes(_PhysicalComponent.PLinkDeviceID).CopyTo(payload.Payload, position);
                position += 4;
                BitConverter.GetBytes(_PhysicalComponent.DanteConnectorNumber).CopyTo(payload.Payload, position);
                position += 2;
                BitConverter.GetBytes(_PhysicalComponent.DanteIndex).CopyTo(payload.Payload, position);
                position += 2;
                BitConverter.GetBytes(_PhysicalComponent.PhysicalComponentType).CopyTo(payload.Payload, position);
                position += 2;
                BitConverter.GetBytes(_PhysicalComponent.DeviceType).CopyTo(payload.Payload, position);
                position += 2;
                // DeviceDID is already a byte, so it is stored directly and the post-increment
                // moves past it.
                payload.Payload[position++] = _PhysicalComponent.DeviceDID;
                BitConverter.GetBytes(_PhysicalComponent.DeviceConnectorIndex).CopyTo(payload.Payload, position);
                position += 2;
                BitConverter.GetBytes(_PhysicalComponent.DanteCard).CopyTo(payload.Payload, position);
                position += 1;
                // SecondaryName's nested payload follows the DanteCard byte, not Name.
                C1Packet.PayloadToByteArray(pmdsecondaryname_payload).CopyTo(payload.Payload, position);
                position += pmdsecondaryname_payload.Header.PayloadLength;
                BitConverter.GetBytes(_PhysicalComponent.CardID).CopyTo(payload.Payload, position);
                position += 4;
                BitConverter.GetBytes(_PhysicalComponent.CardIndex).CopyTo(payload.Payload, position);
                position += 2;
                // LocationID comes last, so its variable length shifts no other field.
                C1Packet.PayloadToByteArray(pmdlocationid).CopyTo(payload.Payload, position);
                position += pmdlocationid.Header.PayloadLength;
                // The header length is worked out only after every byte is in place.
                C1Packet.CalculatePayloadLength(ref payload);

            } catch {
                retVal = false;
            }

            return (retVal);
        }

        /// <summary>
        /// Reads the fields back in the order GetPayloadData writes them; a payload of any other
        /// type returns false and changes nothing. With isCopy, this object keeps its own Name, ID
        /// and LocationID and takes every other field, yet the reader still steps over the skipped
        /// bytes so later offsets stay aligned. Every decoded value goes through its setter, so
        /// out-of-range values are clamped and refused ones are dropped without failing the call.
        /// </summary>
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy=false, bool sendNotifications=true) {
            bool retVal = true;

            if (payload.Header.PayloadType == (int)Constants.EPayloadType.PhysicalComponent) {
                try {
                    // With sendNotifications false, the individual setters stay silent and a
                    // single PhysicalComponent change is raised at the end.
                    if (!sendNotifications)
                        _SendNotification = false;
                        
                    uint position = 0;
                    // ByteArrayToPayload moves position past the nested Name payload, even when
                    // isCopy means the name is not used.
                    C1Packet.SPayload pmdname_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref position);
                    if (!isCopy) {
                        Name = System.Text.Encoding.UTF8.GetString(pmdname_payload.Payload);
                    }
                    if (!isCopy) {
                        ID = BitConverter.ToUInt32(payload.Payload, (int)position);
                    }
                    // The ID width is skipped whether or not ID was read, so X starts at the same
                    // offset in both modes.
                    position += 4;
                    // Only the first four bytes of each 16-byte slot are read as a float, matching
                    // how GetPayloadData writes X and Y.
                    X = (decimal)BitConverter.ToSingle(payload.Payload, (int)position);
                    position += 16;
                    Y = (decimal)BitConverter.ToSingle(payload.Payload, (int)position);
                    position += 16;
                    PropertyID = BitConverter.ToUInt32(payload.Payload, (int)position);
                    position += 4;
                    // BitConverter.ToBoolean treats any nonzero byte as true.
                    IsEnabled = BitConverter.ToBoolean(payload.Payload, (int)position);
                    position += 1;
                    PLinkDeviceID = BitConverter.ToUInt32(payload.Payload, (int)position);
                    position += 4;
                    DanteConnectorNumber = BitConverter.ToInt16(payload.Payload, (int)position);
                    position += 2;
                    DanteIndex = BitConverter.ToUInt16(payload.Payload, (int)position);
                    position += 2;
                    PhysicalComponentType = BitConverter.ToUInt16(payload.Payload, (int)position);
                    position += 2;
                    DeviceType = BitConverter.ToUInt16(payload.Payload, (int)position);
                    position += 2;
                    DeviceDID = payload.Payload[position++];
                    DeviceConnectorIndex = BitConverter.ToUInt16(payload.Payload, (int)position);
                    position += 2;
                    DanteCard = BitConverter.ToBoolean(payload.Payload, (int)position);
                    position += 1;
                    // Reading the nested SecondaryName payload moves position on to CardID.
                    C1Packet.SPayload pmdsecondaryname_payload = C1Packet.ByteArrayToPayload(payload.Payload, ref position);
                    SecondaryName = System.Text.Encoding.UTF8.GetString(pmdsecondaryname_payload.Payload);
                    CardID = BitConverter.ToUInt32(payload.Payload, (int)position);
                    position += 4;
                    CardIndex = BitConverter.ToUInt16(payload.Payload, (int)position);
                    position += 2;
                    C1Packet.SPayload pmdlocationid = C1Packet.ByteArrayToPayload(payload.Payload, ref position);
                    if (!isCopy) {
                        // isCopy is false inside this branch, so the location is always read in
                        // full; notifications follow the caller's choice.
                        LocationID.SetPayloadData(pmdlocationid, isCopy, sendNotifications);
                    }
                    if (!sendNotifications) {
                        _SendNotification = true;
                        // The flag is restored before the event is raised, because
                        // OnPropertyChanged checks it.
                        OnPropertyChanged("PhysicalComponent");
                    }
                } catch {
                    // On failure the flag is restored but no combined event is raised, and fields
                    // already read keep their new values. A buffer too short for the fixed fields,
                    // for example, throws partway through and the call returns false.
                    if (!sendNotifications)
                        _SendNotification = true;
                    retVal = false;
                }
            } else {
                retVal = false;
            }

            return (retVal);
        }

        /// <summary>
        /// Builds this component's location as the parent path plus one node for itself, typed
        /// PhysicalComponent and carrying the current ID, so ID must be set first and later ID
        /// changes are not reflected. With addNode false nothing changes. A 2-node parent path
        /// gives a 3-node location whose last node is this component. Count is a byte, so the path
        /// must stay at 255 nodes or fewer to match the array length.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode=true) {
            if (addNode) {
                CIDNode curnode = new CIDNode();
                curnode.ObjectID = ID;
                curnode.Type = (ushort)Constants.EObjects.PhysicalComponent;
                CIDNode[] nn = new CIDNode[nodes.Length+1];
                // Copies the parent nodes into a longer array, so the caller's array is neither
                // resized nor written.
                for (int i=0; i<nodes.Length; i++) {
                    nn[i] = nodes[i];
                }
                nn[nn.Length-1] = curnode;

                LocationID.VersionNumber = 1;
                LocationID.Count = (byte)nn.Length;
                LocationID.IDNode = nn;
                C1Packet.SPayload payload;
                // TotalSize is taken from a serialized form of the location, so VersionNumber,
                // Count and IDNode must be set before this call for the size to include the new
                // node.
                LocationID.GetPayloadData(out payload);
                LocationID.TotalSize = payload.Header.PayloadLength;
            }
        }

        /// <summary>
        /// Resolves a location path against this component. The requested path must begin with all
        /// of this component's nodes; an equal-length match returns this, and a longer one goes to
        /// GetLocalObjectFromChild. A mismatch or a shorter request gives null. With this location
        /// [A, B], a request [A, B] returns this and [A, C] returns null.
        /// </summary>
        public virtual object GetLocalObject(CLocationID locationid) {
            object retVal = null;

            CLocationID currentid = LocationID;
            if (currentid.Count <= locationid.Count) {
                bool match = true;
                // Only the first currentid.Count nodes are compared. The Count test above keeps
                // the index inside the requested path, as long as each IDNode array holds Count
                // entries.
                for (ushort i=0; i<currentid.Count; i++) {
                    if (!currentid.IDNode[i].Equals(locationid.IDNode[i])) {
                        match = false;
                        break;
                    }
                }

                if (match) {
                    // A longer request names something below this component, which only an
                    // override of the child hook can supply.
                    if (locationid.Count > currentid.Count) {
                        retVal = GetLocalObjectFromChild(locationid);
                    } else {
                        retVal = this;
                    }
                }
            }

            return (retVal);
        }

        /// <summary>
        /// Uses the same prefix match as GetLocalObject. On an exact match it copies every field
        /// from a CPhysicalComponent, including its LocationID, so the stored path becomes the
        /// source's. Any other object type returns false and changes nothing.
        /// </summary>
        public virtual bool SetLocalObject(CLocationID locationid, object obj) {
            bool retVal = false;

            CLocationID currentid = LocationID;
            if (currentid.Count <= locationid.Count) {
                bool match = true;
                for (ushort i=0; i<currentid.Count; i++) {
                    if (!currentid.IDNode[i].Equals(locationid.IDNode[i])) {
                        match = false;
                        break;
                    }
                }

                if (match) {
                    if (locationid.Count > currentid.Count) {
                        retVal = SetLocalObjectToChild(locationid, obj);
                    } else {
                        // SetValues reads every property of the argument, so only a
                        // CPhysicalComponent can be copied in.
                        if (obj is CPhysicalComponent) {
                            SetValues((CPhysicalComponent)obj);
                            retVal = true;
                        }
                    }
                }
            }

            return (retVal);
        }

        /// <summary>
        /// Returns one field, boxed in its own type, after checking that the path resolves to a
        /// CPhysicalComponent; property 155, for example, yields X as a decimal. The value is read
        /// from this object's own properties. An unknown property number or an unresolved path
        /// gives null.
        /// </summary>
        public virtual object GetValue(CLocationID locationid, uint propertyid) {
            object retVal = null;

            object localobj = GetLocalObject(locationid);
            if (localobj != null) {
                if (localobj is CPhysicalComponent) {
                    switch (propertyid) {
                    // These labels repeat the *_PropertyID values as literals, so both places must
                    // change together.
                    case 0:
                        retVal = Name;
                        break;
                    case 154:
                        retVal = ID;
                        break;
                    case 155:
                        retVal = X;
                        break;
                    case 156:
                        retVal = Y;
                        break;
                    case 158:
                        retVal = PropertyID;
                        break;
                    case 184:
                        retVal = IsEnabled;
                        break;
                    case 65743:
                        retVal = PLinkDeviceID;
                        break;
                    case 65744:
                        retVal = DanteConnectorNumber;
                        break;
                    case 65745:
                        retVal = DanteIndex;
                        break;
                    case 65746:
                        retVal = PhysicalComponentType;
                        break;
                    case 65849:
                        retVal = DeviceType;
                        break;
                    case 65850:
                        retVal = DeviceDID;
                        break;
                    case 65854:
                        retVal = DeviceConnectorIndex;
                        break;
                    case 65873:
                        retVal = DanteCard;
                        break;
                    case 65899:
                        retVal = SecondaryName;
                        break;
                    case 65906:
                        retVal = CardID;
                        break;
                    case 65907:
                        retVal = CardIndex;
                        break;
                    }
                } else {
                }
            }

            return (retVal);
        }

        /// <summary>
        /// Converts value to the field's type with System.Convert and assigns it through the
        /// setter, so clamping and checks still apply. The result is true whenever the path
        /// resolves, even for an unknown property number or a value the setter drops. Property 155
        /// with 12.345m passes conversion, IsValidX refuses it, X stays unchanged, and the call
        /// still returns true. A value Convert cannot turn into the type, such as -1 for a uint
        /// field, throws instead.
        /// </summary>
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value) {
            bool retVal = false;

            object localobj = GetLocalObject(locationid);
            if (localobj != null) {
                if (localobj is CPhysicalComponent) {
                    switch (propertyid) {
                    // Same literal property numbers as in GetValue; a number with no case here
                    // falls through untouched.
                    case 0:
                        Name = System.Convert.ToString(value);
                        break;
                    case 154:
                        ID = System.Convert.ToUInt32(value);
                        break;
                    case 155:
                        X = System.Convert.ToDecimal(value);
                        break;
                    case 156:
                        Y = System.Convert.ToDecimal(value);
                        break;
                    case 158:
                        PropertyID = System.Convert.ToUInt32(value);
                        break;
                    case 184:
                        IsEnabled = System.Convert.ToBoolean(value);
                        break;
                    case 65743:
                        PLinkDeviceID = System.Convert.ToUInt32(value);
                        break;
                    case 65744:
                        DanteConnectorNumber = System.Convert.ToInt16(value);
                        break;
                    case 65745:
                        DanteIndex = System.Convert.ToUInt16(value);
                        break;
                    case 65746:
                        PhysicalComponentType = System.Convert.ToUInt16(value);
                        break;
                    case 65849:
                        DeviceType = System.Convert.ToUInt16(value);
                        break;
                    case 65850:
                        DeviceDID = System.Convert.ToByte(value);
                        break;
                    case 65854:
                        DeviceConnectorIndex = System.Convert.ToUInt16(value);
                        break;
                    case 65873:
                        DanteCard = System.Convert.ToBoolean(value);
                        break;
                    case 65899:
                        SecondaryName = System.Convert.ToString(value);
                        break;
                    case 65906:
                        CardID = System.Convert.ToUInt32(value);
                        break;
                    case 65907:
                        CardIndex = System.Convert.ToUInt16(value);
                        break;
                    }
                    // Set after the switch whatever case ran, including none.
                    retVal = true;
                } else {
                }
            }

            return (retVal);
        }


        //
        //  Private/Protected methods
        //
        protected bool IsValidName(string name) {
            // Accepts any non-null string of 0 to 256 characters, counted as string.Length (UTF-16
            // code units); the empty string passes.
            bool retVal = true;

            if ((name == null) || (name.Length < 0) || (name.Length > 256)) {
                retVal = false;
            }

            return (retVal);
        }

        /// <summary>
        /// Shape shared by the numeric checks: a value outside [Min, Max] fails, then its offset
        /// from Min must be a whole number of Increment steps. Max itself is let through even when
        /// it is off the grid. With ID_Increment at 1, every in-range value passes, 12345 for
        /// example.
        /// </summary>
        protected bool IsValidID(uint id) {
            bool retVal = true;

            if ((id < ID_Min) || (id > ID_Max))
                retVal = false;
            else if (((id - ID_Min) % ID_Increment) != 0) {
                if (id != ID_Max)
                    retVal = false;
            }

            return (retVal);
        }

        /// <summary>
        /// Works in thousandths. x times 1000 is rounded to a whole number by Convert.ToInt64 (to
        /// the nearest value, with ties going to even), must lie in 0..50000000, and must be a
        /// multiple of 10, which puts it on the 0.01 grid. So 12.34 gives 12340 and passes, and
        /// 12.345 gives 12345 and fails. 12.3401 gives 12340 and passes, and the setter then stores
        /// 12.3401 unchanged.
        /// </summary>
        protected bool IsValidX(decimal x) {
            bool retVal = true;

            if ((Convert.ToInt64(x*1000) < Convert.ToInt64(0)) || (Convert.ToInt64(x*1000) > Convert.ToInt64(50000000))) {
                retVal = false;
            } else if ((Convert.ToInt64(x*1000) % Convert.ToInt64(10.00M)) != 0) {
                if (x != X_Max)
                    retVal = false;
            }

            return (retVal);
        }

        /// <summary>
        /// Same thousandths test as IsValidX, with the same 0..50000 range and 0.01 grid.
        /// </summary>
        protected bool IsValidY(decimal y) {
            bool retVal = true;

            if ((Convert.ToInt64(y*1000) < Convert.ToInt64(0)) || (Convert.ToInt64(y*1000) > Convert.ToInt64(50000000))) {
                retVal = false;
            } else if ((Convert.ToInt64(y*1000) % Convert.ToInt64(10.00M)) != 0) {
                if (y != Y_Max)
                    retVal = false;
            }

            return (retVal);
        }

        protected bool IsValidPropertyID(uint propertyid) {
            bool retVal = true;

            if ((propertyid < PropertyID_Min) || (propertyid > PropertyID_Max))
                retVal = false;
            else if (((propertyid - PropertyID_Min) % PropertyID_Increment) != 0) {
                if (propertyid != PropertyID_Max)
                    retVal = false;
            }

            return (retVal);
        }

        /// <summary>
        /// Both boolean values are accepted; the argument is not examined.
        /// </summary>
        protected bool IsValidIsEnabled(bool isenabled) {
            bool retVal = true;

            return (retVal);
        }

        protected bool IsValidPLinkDeviceID(uint plinkdeviceid) {
            bool retVal = true;

            if ((plinkdeviceid < PLinkDeviceID_Min) || (plinkdeviceid > PLinkDeviceID_Max))
                retVal = false;
            else if (((plinkdeviceid - PLinkDeviceID_Min) % PLinkDeviceID_Increment) != 0) {
                if (plinkdeviceid != PLinkDeviceID_Max)
                    retVal = false;
            }

            return (retVal);
        }

        /// <summary>
        /// Range is 0..32000, so any negative number fails the first test before the step test is
        /// reached.
        /// </summary>
        protected bool IsValidDanteConnectorNumber(short danteconnectornumber) {
            bool retVal = true;

            if ((danteconnectornumber < DanteConnectorNumber_Min) || (danteconnectornumber > DanteConnectorNumber_Max))
                retVal = false;
            else if (((danteconnectornumber - DanteConnectorNumber_Min) % DanteConnectorNumber_Increment) != 0) {
                if (danteconnectornumber != DanteConnectorNumber_Max)
                    retVal = false;
            }

            return (retVal);
        }

        protected bool IsValidDanteIndex(ushort danteindex) {
            bool retVal = true;

            if ((danteindex < DanteIndex_Min) || (danteindex > DanteIndex_Max))
                retVal = false;
            else if (((danteindex - DanteIndex_Min) % DanteIndex_Increment) != 0) {
                if (danteindex != DanteIndex_Max)
                    retVal = false;
            }

            return (retVal);
        }

        protected bool IsValidPhysicalComponentType(ushort physicalcomponenttype) {
            bool retVal = true;

            if ((physicalcomponenttype < PhysicalComponentType_Min) || (physicalcomponenttype > PhysicalComponentType_Max))
                retVal = false;
            else if (((physicalcomponenttype - PhysicalComponentType_Min) % PhysicalComponentType_Increment) != 0) {
                if (physicalcomponenttype != PhysicalComponentType_Max)
                    retVal = false;
            }

            return (retVal);
        }

        protected bool IsValidDeviceType(ushort devicetype) {
            bool retVal = true;

            if ((devicetype < DeviceType_Min) || (devicetype > DeviceType_Max))
                retVal = false;
            else if (((devicetype - DeviceType_Min) % DeviceType_Increment) != 0) {
                if (devicetype != DeviceType_Max)
                    retVal = false;
            }

            return (retVal);
        }

        /// <summary>
        /// The byte arithmetic is done in int; with bounds 0 and 255, every byte passes.
        /// </summary>
        protected bool IsValidDeviceDID(byte devicedid) {
            bool retVal = true;

            if ((devicedid < DeviceDID_Min) || (devicedid > DeviceDID_Max))
                retVal = false;
            else if (((devicedid - DeviceDID_Min) % DeviceDID_Increment) != 0) {
                if (devicedid != DeviceDID_Max)
                    retVal = false;
            }

            return (retVal);
        }

        protected bool IsValidDeviceConnectorIndex(ushort deviceconnectorindex) {
            bool retVal = true;

            if ((deviceconnectorindex < DeviceConnectorIndex_Min) || (deviceconnectorindex > DeviceConnectorIndex_Max))
                retVal = false;
            else if (((deviceconnectorindex - DeviceConnectorIndex_Min) % DeviceConnectorIndex_Increment) != 0) {
                if (deviceconnectorindex != DeviceConnectorIndex_Max)
                    retVal = false;
            }

            return (retVal);
        }

        /// <summary>
        /// Both values are accepted, as in IsValidIsEnabled.
        /// </summary>
        protected bool IsValidDanteCard(bool dantecard) {
            bool retVal = true;

            return (retVal);
        }

        /// <summary>
        /// Same rule as IsValidName with a 64-character limit.
        /// </summary>
        protected bool IsValidSecondaryName(string secondaryname) {
            bool retVal = true;

            if ((secondaryname == null) || (secondaryname.Length < 0) || (secondaryname.Length > 64)) {
                retVal = false;
            }

            return (retVal);
        }

        protected bool IsValidCardID(uint cardid) {
            bool retVal = true;

            if ((cardid < CardID_Min) || (cardid > CardID_Max))
                retVal = false;
            else if (((cardid - CardID_Min) % CardID_Increment) != 0) {
                if (cardid != CardID_Max)
                    retVal = false;
            }

            return (retVal);
        }

        protected bool IsValidCardIndex(ushort cardindex) {
            bool retVal = true;

            if ((cardindex < CardIndex_Min) || (cardindex > CardIndex_Max))
                retVal = false;
            else if (((cardindex - CardIndex_Min) % CardIndex_Increment) != 0) {
                if (cardindex != CardIndex_Max)
                    retVal = false;
            }

            return (retVal);
        }

        /// <summary>
        /// Compares only the location path through CLocationID.Equals, without the other fields
        /// that Equals also checks.
        /// </summary>
        public bool LocationIDEquals(CLocationID other) {
            bool retVal = true;

            retVal = _LocationID.Equals(other);

            return(retVal);
        }

        /// <summary>
        /// Hook for derived types with children: GetLocalObject calls it when the requested path
        /// goes past this component's own. Here it yields null, so deeper paths resolve to nothing.
        /// </summary>
        protected virtual object GetLocalObjectFromChild(CLocationID locationid) {
            object retVal = null;

            return (retVal);
        }

        /// <summary>
        /// Counterpart of GetLocalObjectFromChild for SetLocalObject; here every deeper path gives
        /// false.
        /// </summary>
        protected virtual bool SetLocalObjectToChild(CLocationID locationid, object obj) {
            bool retVal = false;

            return (retVal);
        }


        /// <summary>
        /// Handlers receive the changed property's name, or PhysicalComponent after a
        /// SetPayloadData call with notifications held back.
        /// </summary>
        public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// While _SendNotification is false, events are dropped, not queued; SetPayloadData raises
        /// one PhysicalComponent event in their place.
        /// </summary>
        protected virtual void OnPropertyChanged(string name) {
            if ((PropertyChanged != null) && (_SendNotification))
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
        /// <summary>
        /// Only SetPayloadData clears this, and it sets it back on both its success and failure
        /// paths.
        /// </summary>
        private bool _SendNotification = true;

        //
        //  Private structures
        //
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Auto, Pack=1)]
        private struct SPhysicalComponent {
            /// <summary>
            /// Backing store for all fields but LocationID. It is held by value in
            /// _PhysicalComponent, so the setters change it in place. The sequential, packed layout
            /// attribute does not shape the payload bytes: GetPayloadData writes each field by hand
            /// with its own width. X and Y, for example, are held here as decimals but written as
            /// 4-byte floats in 16-byte slots.
            /// </summary>
            public      string  Name;
            public      uint    ID;
            public      decimal X;
            public      decimal Y;
            public      uint    PropertyID;
            public      bool    IsEnabled;
            public      uint    PLinkDeviceID;
            public      short   DanteConnectorNumber;
            public      ushort  DanteIndex;
            public      ushort  PhysicalComponentType;
            public      ushort  DeviceType;
            public      byte    DeviceDID;
            public      ushort  DeviceConnectorIndex;
            public      bool    DanteCard;
            public      string  SecondaryName;
            public      uint    CardID;
            public      ushort  CardIndex;
        }
    }
}
