/*
 * Describes a device resource with a type, ID, name, pool ID, subroom ID, and enabled and selected
 * flags. It implements IRoutable by treating transmit resources as sources and every other type as
 * a destination. It is built from values or from a CDeviceResource and written as a
 * "DeviceResource" XML element. GetRmrObject converts it back to a CDeviceResource. The enabled
 * and selected flags live only in this object, since neither Serialize nor GetRmrObject carries
 * them.
 */
using System.Xml.Linq;
using Common;
using Common.Interfaces;
using IxteLix;
using static Common.Utahsystem;

namespace Model
{
	public class DeviceResource : ModelNotifyChanged, IRoutable, ISerialize
	{
		//------------------------------------------------------------------------------
		// Attributes
		//------------------------------------------------------------------------------
		// Resource types.
		private DeviceResourceType _devResType;
		private uint _ID;
		private string _name;
		private uint _devResPoolID;
		private uint _subroomID;
		private bool _isEnabled;
        private bool _isSelected;
		
		//------------------------------------------------------------------------------
		// Constructors
		//------------------------------------------------------------------------------
		public DeviceResource ( DeviceResourceType devResType, uint ID, string name, uint devResPoolID, uint subroomID, bool isEnabled = true )
		{
			_devResType = devResType;
			_ID = ID;
			_devResPoolID = devResPoolID;
			_subroomID = subroomID;
			_name = name;
			_isEnabled = isEnabled;
		}

		/// <summary>
		/// IsEnabled is not read from the protocol object; it defaults to true, as in the
		/// constructor above.
		/// </summary>
		public DeviceResource(CDeviceResource cDevRes)
		{
			_devResType = (DeviceResourceType)cDevRes.DeviceResourceType;
			_ID = cDevRes.ID;
			_devResPoolID = cDevRes.DevicePoolResourceID;
			_subroomID = cDevRes.SubroomID;

			_name = cDevRes.Name;
			_isEnabled = true;
		}
		#region XML Serialization ISerialize
		public XElement Serialize()
		{
			return new XElement("DeviceResource",
				new XAttribute ("ID", _ID),
				new XAttribute("Name", _name),
				new XAttribute("DevResType", (int)_devResType),
				new XAttribute("DevResPoolID", _devResPoolID),
				new XAttribute("SubroomID", _subroomID));
		}
		#endregion
		//------------------------------------------------------------------------------
		// Class Methods
		//------------------------------------------------------------------------------

		public string Name
		{
            get
            {
                return _name;
            }

			internal set
			{
				_name = value;
			}
		}

		public string SecondaryName 
		{
			get
			{
				// Always an empty string for device resources.
				return "";
			}
		}

		public uint ID
		{
			get
			{
				return _ID;
			}

			private set
			{
				_ID = value;
			}
		}

		public DeviceResourceType DevResType
		{
			get
			{
				return this._devResType;
			}

			private set
			{
				_devResType = value;
			}
		}

		public RoutableType RoutableType
		{
			get
			{
				// Only E_DEV_RESOURCE_TYPE_TX maps to Source. Every other type, including any
				// unlisted value, maps to Destination.
				if ( _devResType == DeviceResourceType.E_DEV_RESOURCE_TYPE_TX )
				{
                    return RoutableType.Source;
				}
                else
                {
                    return RoutableType.Destination;
                }
			}
		}

		public bool IsSelected
		{
			get
			{
				return _isSelected;
			}
			set
			{
				// The comparison only skips a redundant write. No change notification is raised
				// either way.
				if ( _isSelected != value )
				{
					_isSelected = value;
				}
			}
		}

		public uint PhysicalComponentID
		{
			get
			{
				// Fixed at 0 for every device resource.
				return 0;
			}
		}

		public bool IsEnabled
		{
			get
			{
				return _isEnabled;
			}

			set
			{
				_isEnabled = value;
			}
		}

        public uint DevResPoolID 
        { 
            get 
            {
                return _devResPoolID;
            } 
        }

		/// <summary>
		/// The subroom can be changed publicly after construction. ID and type have private
		/// setters, and the pool ID has no setter at all.
		/// </summary>
		public uint SubroomID
		{

			get
			{
				return _subroomID;
			}
			set
			{
				_subroomID = value;
			}
		}

        internal CDeviceResource GetRmrObject()
        {
            // Builds a new CDeviceResource from the current fields on each call, so later changes
            // to that object do not reach this one.
            return ( new CDeviceResource()
            {
                DeviceResourceType = (ushort)_devResType,
                ID = _ID,
                Name = _name,
                DevicePoolResourceID = _devResPoolID,
                SubroomID = _subroomID
            });
        }
    }
}
