/*
 * Holds one device's settings (three strings, a link order, a device type and three counts) in a
 * private struct behind validated, change-notifying properties. It also converts them to and from
 * a nested type-length-value payload. Every setter checks the value against static limit
 * properties and quietly drops any value that fails. SetDefaultValues, SetValues and
 * SetPayloadData all assign through those setters, so each accepted value raises PropertyChanged.
 * GetPayloadData writes the fields in a fixed order and SetPayloadData reads them back in that
 * same order, with the IDNode child's own payload nested last. Equals compares every field plus
 * IDNode, while GetHashCode leaves IDNode out.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace RmrProtocol
{
    ///*****************************************************************
    /// <summary>
    /// Description:	This class represents the VTableDevice object of RMR.
    /// </summary>
    /// <remarks>	2/13/2015, Created </remarks>
    ///*****************************************************************
    public class CVTableDevice : IVTableDevice, System.ComponentModel.INotifyPropertyChanged
    {
        #region Declarations
        /// <summary>
        /// Plain storage for the property values; the properties read and write its fields
        /// directly. GetPayloadData serializes each field by hand rather than marshaling the
        /// struct, so the wire layout comes from that method, not from these layout attributes. The
        /// field order here does match the write order: three strings, one byte, one UInt16, then
        /// three bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        private struct SVTableDevice
        {
            /// <remarks>		Name is the user defined name that will be given to an object				</remarks>
            public String Name;
            /// <remarks>		The format will be 203.0.113.101				</remarks>
            public String IPAddress;
            /// <remarks>		MacAddress will hold the Mac address of the ethernet port of the device				</remarks>
            public String MacAddress;
            /// <remarks>		GLinkOrder is the order of a VTable device in which it appears in a system stack				</remarks>
            public byte GLinkOrder;
            /// <remarks>		DeviceType is the Vtable device 				</remarks>
            public UInt16 DeviceType;
            /// <remarks>		NumberBeamFormers is the number of BeamForming Microphones connected to this device				</remarks>
            public byte NumberBeamFormers;
            /// <remarks>		NumberCobraNets is the number of CobraNet breakout boxes connected to this device				</remarks>
            public byte NumberCobraNets;
            /// <remarks>		NumberAVBs is the number of AVB breakout boxes connected to this device				</remarks>
            public byte NumberAVBs;
        }

        /// <summary>
        /// Because this is a struct held in a field, a write like _VTableDevice.Name = value
        /// changes this object's stored value in place. new SVTableDevice() leaves the strings null
        /// and every number 0 until the constructor replaces them.
        /// </summary>
        private SVTableDevice _VTableDevice = new SVTableDevice();
        /// <summary>
        /// Created by the field initializer so that IDNode already exists when the constructor
        /// calls SetDefaultValues, which in turn calls IDNode.SetDefaultValues and would throw
        /// NullReferenceException on a null node.
        /// </summary>
        private CIDNode _IDNode = new CIDNode();
        #endregion
        #region Constructors / Destructors
        ///*****************************************************************
        /// <summary>Constructor				</summary>
        /// <remarks>
        /// 2/13/2015, Created
        /// </remarks>
        ///*****************************************************************
        public CVTableDevice()
        {
            // The strings are set directly, bypassing the setters, so they are never null even if
            // a derived override of the virtual SetDefaultValues skips them. GetHashCode calls
            // GetHashCode on all three strings and would throw on null.
            _VTableDevice.Name = string.Empty;
            _VTableDevice.IPAddress = string.Empty;
            _VTableDevice.MacAddress = string.Empty;
            // SetDefaultValues is virtual, so in a derived class the override runs here, before
            // that derived class's constructor body has run. No handler can be attached yet, so
            // the PropertyChanged events raised by the setters during construction reach no one.
            SetDefaultValues();
        }

        ///*****************************************************************
        /// <summary>
        /// Custom Constructor
        /// </summary>
        /// <param name="vtabledevice"></param>
        /// <remarks>
        /// 2/13/2015, Created
        /// </remarks>
        ///*****************************************************************
        public CVTableDevice(CVTableDevice vtabledevice)
            : this()
        {
            // Runs only after this() has applied every default. A source value that this object's
            // setters reject therefore leaves the default in place rather than an unset field. A
            // null argument throws NullReferenceException from inside SetValues.
            SetValues(vtabledevice);
        }

        ///*****************************************************************
        /// <summary>
        /// Destructor
        /// </summary>
        /// <remarks>
        /// 2/13/2015, Created
        /// </remarks>
        ///*****************************************************************
        ~CVTableDevice()
        {
        }
        #endregion
        #region Public Properties
        ///*****************************************************************
        /// <summary>
        /// Name 
        /// <para>
        /// Access                                 : Read/Write
        /// </para>            
        /// </summary>
        /// <remarks>
        /// 2/13/2015, Created
        /// </remarks>
        ///*****************************************************************
        public String Name
        {
            get
            {
                return _VTableDevice.Name;
            }
            set
            {
                // The setter accepts null for nothing and a string of 0 to 256 characters. A
                // rejected value is dropped with no exception and no event, so the caller has to
                // read Name back to learn whether the assignment took effect. For example, "" is
                // stored, while a 257-character string leaves the old name in place.
                if (IsValidName(value))
                {
                    _VTableDevice.Name = value;
                    // Raised on every accepted assignment, including one that stores the value
                    // already held. Handlers therefore cannot treat the event as proof that the
                    // value changed.
                    OnPropertyChanged("Name");
                }
            }
        }

        ///*****************************************************************
        /// <summary>
        /// IPAddress 
        /// <para>
        /// Access                                 : Read/Write
        /// </para>            
        /// </summary>
        /// <remarks>
        /// 2/13/2015, Created
        /// </remarks>
        ///*****************************************************************
        public String IPAddress
        {
            get
            {
                return _VTableDevice.IPAddress;
            }
            set
            {
                // Only null and the length are checked. Any text of 0 to 20 characters is stored
                // whatever its characters are, and a 21-character string is silently ignored.
                if (IsValidIPAddress(value))
                {
                    _VTableDevice.IPAddress = value;
                    OnPropertyChanged("IPAddress");
                }
            }
        }

        ///*****************************************************************
        /// <summary>
        /// MacAddress 
        /// <para>
        /// Access                                 : Read/Write
        /// </para>            
        /// </summary>
        /// <remarks>
        /// 2/13/2015, Created
        /// </remarks>
        ///*****************************************************************
        public String MacAddress
        {
            get
            {
                return _VTableDevice.MacAddress;
            }
            set
            {
                // Checked the same way as IPAddress: a non-null string of at most 20 characters is
                // stored, and its characters are not inspected.
                if (IsValidMacAddress(value))
                {
                    _VTableDevice.MacAddress = value;
                    OnPropertyChanged("MacAddress");
                }
            }
        }

        ///*****************************************************************
        /// <summary>
        /// GLinkOrder 
        /// <para>
        /// Access                                 : Read/Write
        /// </para>            
        /// </summary>
        /// <remarks>
        /// 2/13/2015, Created
        /// </remarks>
        ///*****************************************************************
        public byte GLinkOrder
        {
            get
            {
                return _VTableDevice.GLinkOrder;
            }
            set
            {
                // 0 is the only byte value that fails, because the minimum is 1 and the maximum
                // equals Byte.MaxValue. Assigning 0 keeps the previous order and raises no event.
                if (IsValidGLinkOrder(value))
                {
                    _VTableDevice.GLinkOrder = value;
                    OnPropertyChanged("GLinkOrder");
                }
            }
        }

        ///*****************************************************************
        /// <summary>
        /// DeviceType 
        /// <para>
        /// Access                                 : Read/Write
        /// </para>            
        /// </summary>
        /// <remarks>
        /// 2/13/2015, Created
        /// </remarks>
        ///*****************************************************************
        public UInt16 DeviceType
        {
            get
            {
                return _VTableDevice.DeviceType;
            }
            set
            {
                // The limits span the whole UInt16 range, so every value passes. Each assignment
                // therefore stores the value and raises PropertyChanged.
                if (IsValidDeviceType(value))
                {
                    _VTableDevice.DeviceType = value;
                    OnPropertyChanged("DeviceType");
                }
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberBeamFormers 
        /// <para>
        /// Access                                 : Read/Write
        /// </para>            
        /// </summary>
        /// <remarks>
        /// 2/13/2015, Created
        /// </remarks>
        ///*****************************************************************
        public byte NumberBeamFormers
        {
            get
            {
                return _VTableDevice.NumberBeamFormers;
            }
            set
            {
                // Values 0 through 6 are stored. Assigning 7 or more keeps the previous count,
                // raises no event and throws nothing.
                if (IsValidNumberBeamFormers(value))
                {
                    _VTableDevice.NumberBeamFormers = value;
                    OnPropertyChanged("NumberBeamFormers");
                }
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberCobraNets 
        /// <para>
        /// Access                                 : Read/Write
        /// </para>            
        /// </summary>
        /// <remarks>
        /// 2/13/2015, Created
        /// </remarks>
        ///*****************************************************************
        public byte NumberCobraNets
        {
            get
            {
                return _VTableDevice.NumberCobraNets;
            }
            set
            {
                // Same 0 to 6 rule as NumberBeamFormers; 7 to 255 is dropped silently.
                if (IsValidNumberCobraNets(value))
                {
                    _VTableDevice.NumberCobraNets = value;
                    OnPropertyChanged("NumberCobraNets");
                }
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberAVBs 
        /// <para>
        /// Access                                 : Read/Write
        /// </para>            
        /// </summary>
        /// <remarks>
        /// 2/13/2015, Created
        /// </remarks>
        ///*****************************************************************
        public byte NumberAVBs
        {
            get
            {
                return _VTableDevice.NumberAVBs;
            }
            set
            {
                // Same 0 to 6 rule; a larger count leaves the old value and raises no event.
                if (IsValidNumberAVBs(value))
                {
                    _VTableDevice.NumberAVBs = value;
                    OnPropertyChanged("NumberAVBs");
                }
            }
        }

        ///*****************************************************************
        /// <summary>
        /// IDNode 
        /// <para>
        /// Access                                 : Read/Write
        /// </para>            
        /// </summary>
        /// <remarks>
        /// 2/13/2015, Created
        /// </remarks>
        ///*****************************************************************
        public CIDNode IDNode
        {
            get
            {
                return _IDNode;
            }
            set
            {
                // Stores the given reference without validation and without raising
                // PropertyChanged. Because CIDNode is a class, the caller and this device then
                // share one node, and later changes through either reference are seen by both. A
                // null here makes SetDefaultValues and SetValues throw, and makes GetPayloadData
                // and SetPayloadData return false.
                _IDNode = value;
            }
        }
        #endregion
        #region Public Constants
        #region  Name
        ///*****************************************************************
        /// <summary>
        /// Name Maximum                    : (Dec)256, (Hex)0x100
        /// </summary>
        ///*****************************************************************
        public static UInt32 Name_Max
        {
            // Each limit property returns a literal on every call. The validators read the _Max
            // values for the strings and both _Min and _Max for the numeric fields, so editing one
            // of those literals changes what the setters and SetPayloadData accept.
            get
            {
                // IsValidName compares this with string.Length, which counts UTF-16 code units,
                // not encoded bytes. A 256-character name made of non-ASCII characters therefore
                // passes here but encodes to more than 256 bytes of UTF-8.
                return 256;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// Name Minimum                    : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static UInt32 Name_Min
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// Name Default                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static UInt32 Name_Default
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// Name Increment                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static UInt32 Name_Increment
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// Name Precision                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static Byte Name_Precision
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// Name Control                      : ReadWrite
        /// </summary>
        ///*****************************************************************
        public static Boolean Name_ReadOnly
        {
            get
            {
                return false;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// Name Count                        : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static UInt32 Name_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// Name Description                  : Name is the user defined name that will be given to an object
        /// </summary>
        ///*****************************************************************
        public static String Name_Description
        {
            get
            {
                return "Name is the user defined name that will be given to an object.";
            }
        }

        ///*****************************************************************
        /// <summary>
        /// Name PID                          : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static UInt32 Name_PropertyID
        {
            get
            {
                return 0;
            }
        }
        #endregion
        #region  IPAddress
        ///*****************************************************************
        /// <summary>
        /// IPAddress Maximum                    : (Dec)20, (Hex)0x14
        /// </summary>
        ///*****************************************************************
        public static UInt32 IPAddress_Max
        {
            get
            {
                // Upper bound on IPAddress length in characters, used by IsValidIPAddress; a
                // 21-character string is refused by the setter.
                return 20;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// IPAddress Minimum                    : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static UInt32 IPAddress_Min
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// IPAddress Default                    : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static UInt32 IPAddress_Default
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// IPAddress Increment                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static UInt32 IPAddress_Increment
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// IPAddress Precision                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static Byte IPAddress_Precision
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// IPAddress Control                      : ReadWrite
        /// </summary>
        ///*****************************************************************
        public static Boolean IPAddress_ReadOnly
        {
            get
            {
                return false;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// IPAddress Count                        : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static UInt32 IPAddress_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// IPAddress Description                  : The format will be 203.0.113.101
        /// </summary>
        ///*****************************************************************
        public static String IPAddress_Description
        {
            get
            {
                return "The format will be 203.0.113.101.";
            }
        }

        ///*****************************************************************
        /// <summary>
        /// IPAddress PID                          : (Dec)36, (Hex)0x24
        /// </summary>
        ///*****************************************************************
        public static UInt32 IPAddress_PropertyID
        {
            get
            {
                return 36;
            }
        }
        #endregion
        #region  MacAddress
        ///*****************************************************************
        /// <summary>
        /// MacAddress Maximum                    : (Dec)20, (Hex)0x14
        /// </summary>
        ///*****************************************************************
        public static UInt32 MacAddress_Max
        {
            get
            {
                // Upper bound on MacAddress length in characters, used by IsValidMacAddress in the
                // same way as the IPAddress limit.
                return 20;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// MacAddress Minimum                    : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static UInt32 MacAddress_Min
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// MacAddress Default                    : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static UInt32 MacAddress_Default
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// MacAddress Increment                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static UInt32 MacAddress_Increment
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// MacAddress Precision                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static Byte MacAddress_Precision
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// MacAddress Control                      : ReadWrite
        /// </summary>
        ///*****************************************************************
        public static Boolean MacAddress_ReadOnly
        {
            get
            {
                return false;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// MacAddress Count                        : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static UInt32 MacAddress_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// MacAddress Description                  : MacAddress will hold the Mac address of the ethernet port of the device
        /// </summary>
        ///*****************************************************************
        public static String MacAddress_Description
        {
            get
            {
                return "MacAddress will hold the Mac address of the ethernet port of the device.";
            }
        }

        ///*****************************************************************
        /// <summary>
        /// MacAddress PID                          : (Dec)118, (Hex)0x76
        /// </summary>
        ///*****************************************************************
        public static UInt32 MacAddress_PropertyID
        {
            get
            {
                return 118;
            }
        }
        #endregion
        #region  GLinkOrder
        ///*****************************************************************
        /// <summary>
        /// GLinkOrder Maximum                    : (Dec)255, (Hex)0xFF
        /// </summary>
        ///*****************************************************************
        public static Byte GLinkOrder_Max
        {
            get
            {
                // Returned as a Byte, so 255 is also the largest value the GLinkOrder field can
                // hold. Within IsValidGLinkOrder, only the minimum can exclude a value.
                return 255;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// GLinkOrder Minimum                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static Byte GLinkOrder_Min
        {
            get
            {
                // Because this minimum is 1, the struct's initial 0 is not a valid order.
                // SetDefaultValues therefore assigns 1 explicitly.
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// GLinkOrder Default                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static Byte GLinkOrder_Default
        {
            get
            {
                // SetDefaultValues writes the literal 1 rather than reading this property, so
                // changing the default here does not change what SetDefaultValues stores.
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// GLinkOrder Increment                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static Byte GLinkOrder_Increment
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// GLinkOrder Precision                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static Byte GLinkOrder_Precision
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// GLinkOrder Control                      : ReadWrite
        /// </summary>
        ///*****************************************************************
        public static Boolean GLinkOrder_ReadOnly
        {
            get
            {
                return false;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// GLinkOrder Count                        : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static UInt32 GLinkOrder_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// GLinkOrder Description                  : GLinkOrder is the order of a VTable device in which it appears in a system stack
        /// </summary>
        ///*****************************************************************
        public static String GLinkOrder_Description
        {
            get
            {
                return "GLinkOrder is the order of a VTable device in which it appears in a system stack.";
            }
        }

        ///*****************************************************************
        /// <summary>
        /// GLinkOrder PID                          : (Dec)65716, (Hex)0x100B4
        /// </summary>
        ///*****************************************************************
        public static UInt32 GLinkOrder_PropertyID
        {
            get
            {
                return 65716;
            }
        }
        #endregion
        #region  DeviceType
        ///*****************************************************************
        /// <summary>
        /// DeviceType Maximum                    : (Dec)65535, (Hex)0xFFFF
        /// </summary>
        ///*****************************************************************
        public static UInt16 DeviceType_Max
        {
            get
            {
                // Together with a minimum of 0, this covers every UInt16, so IsValidDeviceType
                // accepts any value.
                return 65535;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// DeviceType Minimum                    : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static UInt16 DeviceType_Min
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// DeviceType Default                    : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static UInt16 DeviceType_Default
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// DeviceType Increment                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static UInt16 DeviceType_Increment
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// DeviceType Precision                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static Byte DeviceType_Precision
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// DeviceType Control                      : ReadWrite
        /// </summary>
        ///*****************************************************************
        public static Boolean DeviceType_ReadOnly
        {
            get
            {
                return false;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// DeviceType Count                        : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static UInt32 DeviceType_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// DeviceType Description                  : Enumeration
        /// </summary>
        ///*****************************************************************
        public static String DeviceType_Description
        {
            get
            {
                return "Enumeration";
            }
        }

        ///*****************************************************************
        /// <summary>
        /// DeviceType PID                          : (Dec)65717, (Hex)0x100B5
        /// </summary>
        ///*****************************************************************
        public static UInt32 DeviceType_PropertyID
        {
            get
            {
                return 65717;
            }
        }
        #endregion
        #region  NumberBeamFormers
        ///*****************************************************************
        /// <summary>
        /// NumberBeamFormers Maximum                    : (Dec)6, (Hex)0x6
        /// </summary>
        ///*****************************************************************
        public static Byte NumberBeamFormers_Max
        {
            get
            {
                // IsValidNumberBeamFormers uses this limit, so any byte from 7 to 255 is refused
                // by the setter and ignored when it arrives in a payload.
                return 6;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberBeamFormers Minimum                    : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static Byte NumberBeamFormers_Min
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberBeamFormers Default                    : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static Byte NumberBeamFormers_Default
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberBeamFormers Increment                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static Byte NumberBeamFormers_Increment
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberBeamFormers Precision                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static Byte NumberBeamFormers_Precision
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberBeamFormers Control                      : ReadWrite
        /// </summary>
        ///*****************************************************************
        public static Boolean NumberBeamFormers_ReadOnly
        {
            get
            {
                return false;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberBeamFormers Count                        : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static UInt32 NumberBeamFormers_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberBeamFormers Description                  : NumberBeamFormers is the number of BeamForming Microphones connected to this device
        /// </summary>
        ///*****************************************************************
        public static String NumberBeamFormers_Description
        {
            get
            {
                return "NumberBeamFormers is the number of BeamForming Microphones connected to this device.";
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberBeamFormers PID                          : (Dec)65718, (Hex)0x100B6
        /// </summary>
        ///*****************************************************************
        public static UInt32 NumberBeamFormers_PropertyID
        {
            get
            {
                return 65718;
            }
        }
        #endregion
        #region  NumberCobraNets
        ///*****************************************************************
        /// <summary>
        /// NumberCobraNets Maximum                    : (Dec)6, (Hex)0x6
        /// </summary>
        ///*****************************************************************
        public static Byte NumberCobraNets_Max
        {
            get
            {
                // Used by IsValidNumberCobraNets as the same 0 to 6 bound.
                return 6;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberCobraNets Minimum                    : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static Byte NumberCobraNets_Min
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberCobraNets Default                    : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static Byte NumberCobraNets_Default
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberCobraNets Increment                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static Byte NumberCobraNets_Increment
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberCobraNets Precision                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static Byte NumberCobraNets_Precision
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberCobraNets Control                      : ReadWrite
        /// </summary>
        ///*****************************************************************
        public static Boolean NumberCobraNets_ReadOnly
        {
            get
            {
                return false;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberCobraNets Count                        : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static UInt32 NumberCobraNets_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberCobraNets Description                  : NumberCobraNets is the number of CobraNet breakout boxes connected to this device
        /// </summary>
        ///*****************************************************************
        public static String NumberCobraNets_Description
        {
            get
            {
                return "NumberCobraNets is the number of CobraNet breakout boxes connected to this device.";
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberCobraNets PID                          : (Dec)65719, (Hex)0x100B7
        /// </summary>
        ///*****************************************************************
        public static UInt32 NumberCobraNets_PropertyID
        {
            get
            {
                return 65719;
            }
        }
        #endregion
        #region  NumberAVBs
        ///*****************************************************************
        /// <summary>
        /// NumberAVBs Maximum                    : (Dec)6, (Hex)0x6
        /// </summary>
        ///*****************************************************************
        public static Byte NumberAVBs_Max
        {
            get
            {
                // Used by IsValidNumberAVBs as the same 0 to 6 bound.
                return 6;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberAVBs Minimum                    : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static Byte NumberAVBs_Min
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberAVBs Default                    : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static Byte NumberAVBs_Default
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberAVBs Increment                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static Byte NumberAVBs_Increment
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberAVBs Precision                    : (Dec)1, (Hex)0x1
        /// </summary>
        ///*****************************************************************
        public static Byte NumberAVBs_Precision
        {
            get
            {
                return 1;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberAVBs Control                      : ReadWrite
        /// </summary>
        ///*****************************************************************
        public static Boolean NumberAVBs_ReadOnly
        {
            get
            {
                return false;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberAVBs Count                        : (Dec)0, (Hex)0x0
        /// </summary>
        ///*****************************************************************
        public static UInt32 NumberAVBs_ArrayCount
        {
            get
            {
                return 0;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberAVBs Description                  : NumberAVBs is the number of AVB breakout boxes connected to this device
        /// </summary>
        ///*****************************************************************
        public static String NumberAVBs_Description
        {
            get
            {
                return "NumberAVBs is the number of AVB breakout boxes connected to this device.";
            }
        }

        ///*****************************************************************
        /// <summary>
        /// NumberAVBs PID                          : (Dec)65720, (Hex)0x100B8
        /// </summary>
        ///*****************************************************************
        public static UInt32 NumberAVBs_PropertyID
        {
            get
            {
                return 65720;
            }
        }
        #endregion
        #endregion

        #region Methods
        ///*****************************************************************
        /// <summary>
        /// Set properties to default value
        /// </summary>
        /// <remarks>2/13/2015, Created</remarks>
        ///*****************************************************************
        public virtual void SetDefaultValues()
        {
            // Every assignment goes through a setter, so each literal must pass validation and
            // each one raises PropertyChanged. If a literal here fell outside its limits, the
            // previous value would stay with no error.
            Name = "";
            IPAddress = "";
            MacAddress = "";

            // 1 rather than 0 because GLinkOrder_Min is 1; the setter would ignore a 0.
            GLinkOrder = 1;
            DeviceType = 0;
            NumberBeamFormers = 0;
            NumberCobraNets = 0;
            NumberAVBs = 0;

            // The node is reset first and ObjectID is written after it. Whatever value the reset
            // gives ObjectID is therefore replaced by 1; doing the two steps in the other order
            // would lose the 1.
            IDNode.SetDefaultValues();
            IDNode.ObjectID = 1;
        }

        ///*****************************************************************
        /// <summary>
        /// Set properties according to the passed in value
        /// </summary>
        /// <param name="vtabledevice">The desired value</param>
        /// <remarks>2/13/2015, Created</remarks>
        ///*****************************************************************
        public void SetValues(CVTableDevice vtabledevice)
        {
            // Values stored in another instance reached it through the same setters, so each is
            // normally accepted here too. Each accepted copy raises PropertyChanged on this
            // object, not on the source.
            Name = vtabledevice.Name;
            IPAddress = vtabledevice.IPAddress;
            MacAddress = vtabledevice.MacAddress;

            GLinkOrder = vtabledevice.GLinkOrder;
            DeviceType = vtabledevice.DeviceType;
            NumberBeamFormers = vtabledevice.NumberBeamFormers;
            NumberCobraNets = vtabledevice.NumberCobraNets;
            NumberAVBs = vtabledevice.NumberAVBs;

            // The source's IDNode values are copied into this device's own IDNode.
            IDNode.SetValues(vtabledevice.IDNode);
        }

        ///*****************************************************************
        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="other"></param>
        /// <returns>Status</returns>
        /// <remarks>2/13/2015, Created</remarks>
        ///*****************************************************************
        public override bool Equals(Object other)
        {
            bool isSame = false;

            // The is test is false for null and for any other type, so those return false. The
            // fields are read straight from both structs, and == on strings compares their
            // contents ordinally. The IDNode clause delegates to CIDNode.Equals. PropertyChanged
            // subscribers play no part in equality.
            if ((other is CVTableDevice) &&
                (this._VTableDevice.Name == ((CVTableDevice)other)._VTableDevice.Name) &&
                (this._VTableDevice.IPAddress == ((CVTableDevice)other)._VTableDevice.IPAddress) &&
                (this._VTableDevice.MacAddress == ((CVTableDevice)other)._VTableDevice.MacAddress) &&
                (this._VTableDevice.GLinkOrder == ((CVTableDevice)other)._VTableDevice.GLinkOrder) &&
                (this._VTableDevice.DeviceType == ((CVTableDevice)other)._VTableDevice.DeviceType) &&
                (this._VTableDevice.NumberBeamFormers == ((CVTableDevice)other)._VTableDevice.NumberBeamFormers) &&
                (this._VTableDevice.NumberCobraNets == ((CVTableDevice)other)._VTableDevice.NumberCobraNets) &&
                (this._VTableDevice.NumberAVBs == ((CVTableDevice)other)._VTableDevice.NumberAVBs) &&
                (this._IDNode.Equals(((CVTableDevice)other)._IDNode))
                )
            {
                isSame = true;
            }

            return isSame;
        }

        ///*****************************************************************
        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <returns>Hash Code</returns>
        /// <remarks>2/13/2015, Created</remarks>
        ///*****************************************************************
        public override int GetHashCode()
        {
            // unchecked makes the multiply-and-add wrap on overflow instead of throwing when the
            // project compiles with overflow checking on.
            unchecked
            {
                // Starts at 17 and folds in each field as hash * 31 + field. The first step gives
                // 17 * 31 = 527, plus the Name hash.
                int hash = 17;
                // String hash codes are not guaranteed to stay the same between processes (they
                // are randomized on .NET Core). This result is only good for in-memory lookups and
                // must not be saved or sent.
                hash = hash * 31 + _VTableDevice.Name.GetHashCode();
                hash = hash * 31 + _VTableDevice.IPAddress.GetHashCode();
                hash = hash * 31 + _VTableDevice.MacAddress.GetHashCode();
                // The byte and UInt16 fields widen to int before the addition. A GLinkOrder of 1
                // therefore adds exactly 1 to the running value.
                hash = hash * 31 + _VTableDevice.GLinkOrder;
                hash = hash * 31 + _VTableDevice.DeviceType;
                hash = hash * 31 + _VTableDevice.NumberBeamFormers;
                hash = hash * 31 + _VTableDevice.NumberCobraNets;
                hash = hash * 31 + _VTableDevice.NumberAVBs;
                // IDNode is left out, so devices that differ only in IDNode share a hash. Equal
                // devices still hash equally, which is what Equals pairing requires. Every field
                // here is mutable and the hash shifts after any accepted set, so a device must not
                // be changed while it is a key in a dictionary or a hash set.
                return hash;
            }
        }

        ///*****************************************************************
        /// <summary>
        /// Validate the property values
        /// </summary>
        /// <returns>True: At least one valid property, False: Invalid object</returns>
        /// <remarks>2/13/2015, Created</remarks>
        ///*****************************************************************
        public virtual bool IsValid()
        {
            // The || chain short-circuits, so the validators after the first one that passes are
            // never run. It reads the raw struct fields, not the properties, and raises no events.
            return (IsValidName(_VTableDevice.Name) ||
                IsValidIPAddress(_VTableDevice.IPAddress) ||
                IsValidMacAddress(_VTableDevice.MacAddress) ||
                IsValidGLinkOrder(_VTableDevice.GLinkOrder) ||
                IsValidDeviceType(_VTableDevice.DeviceType) ||
                IsValidNumberBeamFormers(_VTableDevice.NumberBeamFormers) ||
                IsValidNumberCobraNets(_VTableDevice.NumberCobraNets) ||
                IsValidNumberAVBs(_VTableDevice.NumberAVBs)
                );
        }

        ///*****************************************************************
        /// <summary>
        /// Convert the object into TLV payload
        /// </summary>
        /// <param name="payload"></param>
        /// <returns>Status</returns>
        /// <remarks>2/13/2015, Created</remarks>
        ///*****************************************************************
        public virtual bool GetPayloadData(out C1Packet.SPayload payload)
        {
            bool isSuccess = true;

            // The out parameter is initialized before the try block, so the caller always receives
            // a payload carrying this type, even when the method returns false.
            C1Packet.InitPayload(out payload, (byte)Constants.EPayloadType.VTableDevice, 1);

            try
            {
                // Each string becomes its own nested sub-payload. SetPayloadData reads them back
                // with ByteArrayToPayload in the same order: Name, IPAddress, MacAddress.
                C1Packet.SPayload payloadName = C1Packet.CreateStringPayload(_VTableDevice.Name, 0);
                C1Packet.SPayload payloadIPAddress = C1Packet.CreateStringPayload(_VTableDevice.IPAddress, 0);
                C1Packet.SPayload payloadMacAddress = C1Packet.CreateStringPayload(_VTableDevice.MacAddress, 0);
                C1Packet.SPayload payloadIDNode;
                // The child node builds its own payload, and its bytes are appended after all of
                // this device's own fields.
                _IDNode.GetPayloadData(out payloadIDNode);

                UInt32 byteArrayOffset = 0;
                // Total size is the three string sub-payload lengths, plus 6 fixed bytes (1 for
                // GLinkOrder, 2 for DeviceType, 3 for the counts), plus the IDNode length. With
                // lengths of 10, 15, 20 and 30, the total is 10 + 15 + 20 + 6 + 30 = 81 bytes.
                UInt32 totalPayloadLength = payloadName.Header.PayloadLength + payloadIPAddress.Header.PayloadLength + payloadMacAddress.Header.PayloadLength +
                    sizeof(Byte) + sizeof(UInt16) + sizeof(Byte) + sizeof(Byte) + sizeof(Byte) + payloadIDNode.Header.PayloadLength;
                // The array is sized once to the exact total. Each sub-payload's
                // Header.PayloadLength must equal the number of bytes PayloadToByteArray returns
                // for it; otherwise a later CopyTo or indexed write throws, and the catch turns
                // that into a false result.
                payload.Payload = new byte[totalPayloadLength];

                // Each block is copied at the running offset, and the offset then advances by that
                // block's length. The order of these copies is the wire order SetPayloadData
                // expects, so the two methods must change together.
                C1Packet.PayloadToByteArray(payloadName).CopyTo(payload.Payload, byteArrayOffset);
                byteArrayOffset += payloadName.Header.PayloadLength;
                C1Packet.PayloadToByteArray(payloadIPAddress).CopyTo(payload.Payload, byteArrayOffset);
                byteArrayOffset += payloadIPAddress.Header.PayloadLength;
                C1Packet.PayloadToByteArray(payloadMacAddress).CopyTo(payload.Payload, byteArrayOffset);
                byteArrayOffset += payloadMacAddress.Header.PayloadLength;
                // The postfix increment writes at the current offset and then moves past it. In
                // the 10/15/20/30 example, GLinkOrder lands at offset 45.
                payload.Payload[byteArrayOffset++] = _VTableDevice.GLinkOrder;
                // BitConverter uses the machine's byte order, given by
                // BitConverter.IsLittleEndian. SetPayloadData reads with BitConverter.ToUInt16, so
                // both ends agree when they run on machines of the same endianness. In the
                // example, DeviceType fills offsets 46 and 47.
                BitConverter.GetBytes(_VTableDevice.DeviceType).CopyTo(payload.Payload, byteArrayOffset);
                byteArrayOffset += sizeof(UInt16);
                // The three counts take one byte each; in the example they sit at offsets 48, 49
                // and 50.
                payload.Payload[byteArrayOffset++] = _VTableDevice.NumberBeamFormers;
                payload.Payload[byteArrayOffset++] = _VTableDevice.NumberCobraNets;
                payload.Payload[byteArrayOffset++] = _VTableDevice.NumberAVBs;
                // In the example, the IDNode block starts at offset 51 and ends at 81, exactly the
                // array length.
                C1Packet.PayloadToByteArray(payloadIDNode).CopyTo(payload.Payload, byteArrayOffset);
                byteArrayOffset += payloadIDNode.Header.PayloadLength;

                // Called last, once payload.Payload holds the complete byte array.
                C1Packet.CalculatePayloadLength(ref payload);
            }
            catch
            {
                // Any exception is swallowed here. The caller gets false along with a payload
                // holding the initialized header and whatever bytes were written before the
                // failure.
                isSuccess = false;
            }

            return isSuccess;
        }

        ///*****************************************************************
        /// <summary>
        /// Parse the payload and update the object properties
        /// </summary>
        /// <param name="payload"></param>
        /// <returns>Status</returns>
        /// <remarks>2/13/2015, Created</remarks>
        ///*****************************************************************
        public virtual bool SetPayloadData(C1Packet.SPayload payload, bool isCopy = false)
        {
            bool isSuccess = true;

            // Only a VTableDevice-type payload is parsed. Any other type returns false without
            // touching a single property.
            if (payload.Header.PayloadType == (byte)Constants.EPayloadType.VTableDevice)
            {
                try
                {
                    // One cursor walks the whole buffer. ByteArrayToPayload advances it through
                    // ref, and the fixed-size fields advance it by hand, so the reads must follow
                    // GetPayloadData's write order exactly.
                    UInt32 index = 0;

                    // The Name sub-payload is parsed even when isCopy is true, because that moves
                    // the cursor past it. Only the assignment is skipped, so a copy keeps this
                    // object's own Name.
                    C1Packet.SPayload nPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    if (!isCopy)
                    {
                        // The bytes are decoded as UTF-8 and passed through the setter. A decoded
                        // name longer than 256 characters is ignored silently, and parsing
                        // continues.
                        Name = System.Text.Encoding.UTF8.GetString(nPayload.Payload);
                    }
                    C1Packet.SPayload ipPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // The strings decode the same way. An address longer than 20 characters keeps
                    // the old value while the method can still return true.
                    IPAddress = System.Text.Encoding.UTF8.GetString(ipPayload.Payload);
                    C1Packet.SPayload macPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    MacAddress = System.Text.Encoding.UTF8.GetString(macPayload.Payload);
                    // A 0 arriving from the wire fails IsValidGLinkOrder. The old order stays, and
                    // the result is still true.
                    GLinkOrder = payload.Payload[index++];
                    // ToUInt16 takes an int start index, hence the cast. If fewer than two bytes
                    // remain, it throws an argument exception, which the catch reports as false.
                    DeviceType = BitConverter.ToUInt16(payload.Payload, (int)(index));
                    index += sizeof(UInt16);
                    // A count above 6 from the wire is ignored by its setter without stopping the
                    // parse.
                    NumberBeamFormers = payload.Payload[index++];
                    NumberCobraNets = payload.Payload[index++];
                    NumberAVBs = payload.Payload[index++];
                    C1Packet.SPayload iDPayload = C1Packet.ByteArrayToPayload(payload.Payload, ref index);
                    // isCopy is forwarded, so the child node decides for itself which of its
                    // values a copy leaves alone.
                    IDNode.SetPayloadData(iDPayload, isCopy);
                }
                catch
                {
                    // Properties assigned before the failing read keep their new values, and their
                    // PropertyChanged events have already fired. A false result can therefore come
                    // with a partly updated device.
                    isSuccess = false;
                }
            }
            else
            {
                isSuccess = false;
            }

            return isSuccess;
        }

        ///*****************************************************************
        /// <summary>
        /// Validate parameters
        /// </summary>
        /// <param name="name"></param>
        /// <remarks>2/13/2015, Created</remarks>
        ///*****************************************************************
        protected bool IsValidName(String name)
        {
            bool isValidData = true;
            // null fails and "" passes. The int Length and the UInt32 Name_Max are both promoted
            // to long for the comparison, so no value wraps. For example, 256 characters pass and
            // 257 fail.
            if ((name == null) ||
                (name.Length < 0) ||
                (name.Length > Name_Max))
            {
                isValidData = false;
            }
            return isValidData;
        }

        ///*****************************************************************
        /// <summary>
        /// Validate parameters
        /// </summary>
        /// <param name="ipaddress"></param>
        /// <remarks>2/13/2015, Created</remarks>
        ///*****************************************************************
        protected bool IsValidIPAddress(String ipaddress)
        {
            bool isValidData = true;
            // Same shape as IsValidName with a 20-character limit; for example, 20 characters pass
            // and 21 fail.
            if ((ipaddress == null) ||
                (ipaddress.Length < 0) ||
                (ipaddress.Length > IPAddress_Max))
            {
                isValidData = false;
            }
            return isValidData;
        }

        ///*****************************************************************
        /// <summary>
        /// Validate parameters
        /// </summary>
        /// <param name="macaddress"></param>
        /// <remarks>2/13/2015, Created</remarks>
        ///*****************************************************************
        protected bool IsValidMacAddress(String macaddress)
        {
            bool isValidData = true;
            // Same shape again with the 20-character MacAddress_Max; the characters themselves are
            // not examined.
            if ((macaddress == null) ||
                (macaddress.Length < 0) ||
                (macaddress.Length > MacAddress_Max))
            {
                isValidData = false;
            }
            return isValidData;
        }

        ///*****************************************************************
        /// <summary>
        /// Validate parameters
        /// </summary>
        /// <param name="glinkorder"></param>
        /// <remarks>2/13/2015, Created</remarks>
        ///*****************************************************************
        protected bool IsValidGLinkOrder(byte glinkorder)
        {
            bool isValidData = true;
            // The byte and the Byte limits are compared as ints. 0 fails the lower bound, and
            // every value from 1 to 255 passes.
            if (glinkorder < GLinkOrder_Min || glinkorder > GLinkOrder_Max)
            {
                isValidData = false;
            }
            else if ((glinkorder - GLinkOrder_Min) % 1 != 0 && glinkorder != GLinkOrder_Max)
            {
                isValidData = false;
            }
            return isValidData;
        }

        ///*****************************************************************
        /// <summary>
        /// Validate parameters
        /// </summary>
        /// <param name="devicetype"></param>
        /// <remarks>2/13/2015, Created</remarks>
        ///*****************************************************************
        protected bool IsValidDeviceType(UInt16 devicetype)
        {
            bool isValidData = true;
            // Against the 0 to 65535 bounds, every UInt16 passes the range test.
            if (devicetype < DeviceType_Min || devicetype > DeviceType_Max)
            {
                isValidData = false;
            }
            else if ((devicetype - DeviceType_Min) % 1 != 0 && devicetype != DeviceType_Max)
            {
                isValidData = false;
            }
            return isValidData;
        }

        ///*****************************************************************
        /// <summary>
        /// Validate parameters
        /// </summary>
        /// <param name="numberbeamformers"></param>
        /// <remarks>2/13/2015, Created</remarks>
        ///*****************************************************************
        protected bool IsValidNumberBeamFormers(byte numberbeamformers)
        {
            bool isValidData = true;
            // For example, 6 passes because it equals the maximum, and 7 fails because 7 > 6.
            if (numberbeamformers < NumberBeamFormers_Min || numberbeamformers > NumberBeamFormers_Max)
            {
                isValidData = false;
            }
            else if ((numberbeamformers - NumberBeamFormers_Min) % 1 != 0 && numberbeamformers != NumberBeamFormers_Max)
            {
                isValidData = false;
            }
            return isValidData;
        }

        ///*****************************************************************
        /// <summary>
        /// Validate parameters
        /// </summary>
        /// <param name="numbercobranets"></param>
        /// <remarks>2/13/2015, Created</remarks>
        ///*****************************************************************
        protected bool IsValidNumberCobraNets(byte numbercobranets)
        {
            bool isValidData = true;
            // The same 0 to 6 range test as the beamformer count.
            if (numbercobranets < NumberCobraNets_Min || numbercobranets > NumberCobraNets_Max)
            {
                isValidData = false;
            }
            else if ((numbercobranets - NumberCobraNets_Min) % 1 != 0 && numbercobranets != NumberCobraNets_Max)
            {
                isValidData = false;
            }
            return isValidData;
        }

        ///*****************************************************************
        /// <summary>
        /// Validate parameters
        /// </summary>
        /// <param name="numberavbs"></param>
        /// <remarks>2/13/2015, Created</remarks>
        ///*****************************************************************
        protected bool IsValidNumberAVBs(byte numberavbs)
        {
            bool isValidData = true;
            // The same 0 to 6 range test; for example, 255 fails the upper bound.
            if (numberavbs < NumberAVBs_Min || numberavbs > NumberAVBs_Max)
            {
                isValidData = false;
            }
            else if ((numberavbs - NumberAVBs_Min) % 1 != 0 && numberavbs != NumberAVBs_Max)
            {
                isValidData = false;
            }
            return isValidData;
        }

        /// <summary>
        /// Compares only the child node, using CIDNode.Equals, and ignores every other field. It is
        /// the same comparison that forms the last clause of Equals.
        /// </summary>
        public bool IDNodeEquals(CIDNode other)
        {
            bool isSame = true;
            // The starting value of true is always overwritten here, so the result is exactly what
            // CIDNode.Equals returns.
            isSame = _IDNode.Equals(other);
            return isSame;
        }

        /// <summary>
        /// Fired by OnPropertyChanged after each accepted setter assignment. Handlers run
        /// synchronously on whichever thread set the property, including while SetValues or
        /// SetPayloadData is still partway through.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name argument is a string literal in each setter, so renaming a property also means
        /// editing its literal, or binding clients stop matching it.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // The event field stays null until the first handler subscribes. This check skips
            // raising the event in that case instead of throwing NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
