/*
 * Represents a named rectangular divider with an ID, top-left and bottom-right points, a GPIO pin
 * ID and the IDs of the dependent dividers at its top-left and bottom-right. Serialize writes it
 * as a "Divider" XML element with the rectangle split into Top, Left, Bottom and Right.
 * GetRmrObject converts it to a CDivider.
 */
using System.Xml.Linq;
using Common.Interfaces;
using System.Windows;
using IxteLix;
using Common;
using static Common.Utahsystem;

namespace Model
{
	public class Divider : ModelNotifyChanged, ISerialize
	{
		//------------------------------------------------------------------------------
		// Attributes
		//------------------------------------------------------------------------------
		private string _name;
		private uint _ID;
		private Point _topLeft;
		private Point _bottomRight;
		private uint _gpioPinID;
		private uint _dependentDividerTopLeftID;
		private uint _dependentDividerBottomRightID;
		//------------------------------------------------------------------------------
		// Constructors
		//------------------------------------------------------------------------------

		public Divider(uint ID, string name, uint depDivTLID, uint depDivBRID2, Point topLeft, Point bottomRight, uint gpioPinID)
		{
			_ID = ID;
			_name = name;
			// depDivTLID and depDivBRID2 fill the top-left and bottom-right dependent divider IDs
			// respectively. The points are stored as given, with no check that the top-left point
			// really lies above and to the left of the bottom-right one.
			_dependentDividerTopLeftID = depDivTLID;
			_dependentDividerBottomRightID = depDivBRID2;
			_topLeft = topLeft;
			_bottomRight = bottomRight;
			_gpioPinID = gpioPinID;
		}
		#region XML Serialization ISerialize
		public XElement Serialize()
		{
			return new XElement("Divider",
				new XAttribute ("ID", _ID),
				new XAttribute("Name", _name),
				new XAttribute("DependentDividerTopLeftID", _dependentDividerTopLeftID),
				new XAttribute("DependentDividerBottomRightID", _dependentDividerBottomRightID),
				new XAttribute("Top", _topLeft.Y),
				new XAttribute("Left", _topLeft.X),
				new XAttribute("Bottom", _bottomRight.Y),
				new XAttribute("Right", _bottomRight.X),
				new XAttribute("GPIOPinID", _gpioPinID));
		}
		#endregion
		public string Name
		{
            get
            {
                return _name;
            }
			set
			{
				if (value != _name)
				{
                    _name = value;
                }
				
				
			}
		}
        /// <summary>
        /// The offset is the divider's left edge, the top-left X. A divider from (120, 0) to (120,
        /// 400) has offset 120.
        /// </summary>
        public double Offset 
        {
            get 
            {
                return _topLeft.X;
            }
        }

		public uint DependentDividerTopLeftID
		{
			get
			{
				return _dependentDividerTopLeftID;
			}

		}

		public uint DependentDividerBottomRightID
		{
			get
			{
				return _dependentDividerBottomRightID;
			}
		}
		public uint ID
		{
			get
			{
                return _ID;
            }

		}

		public Point TopLeft
		{
			get { return _topLeft; }
			set
			{
				_topLeft = value;
			}
		}


		public Point BottomRight
		{
			get { return _bottomRight; }
			set
			{
				_bottomRight = value;
			}
		}

		public DividerType DividerType
		{
			get 
			{
                // Every divider reports DividerType.Function, whatever its fields hold.
                return DividerType.Function;
			}
		}

        public uint GPIOPinID
        {
            get
            {
                return _gpioPinID;
            }
            set
            {
                _gpioPinID = value;
            }
        }

        internal CDivider GetRmrObject()
	    {
	        // Only the name, the ID and the four edges are set on the CDivider, with the edges
	        // converted from double to decimal. The GPIO pin and the dependent divider IDs are not
	        // set on it.
	        return (new CDivider()
            {
                Name = _name,
                ID = _ID,
                Top = (decimal)_topLeft.Y,
                Left = (decimal)_topLeft.X,
                Bottom = (decimal)_bottomRight.Y,
                Right = (decimal)_bottomRight.X
            });
	    }

    }


}
