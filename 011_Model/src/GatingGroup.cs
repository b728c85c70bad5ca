/*
 * Holds a gating group's ID, device resource pool ID, subroom ID and name. It can be built from
 * values, from a "GatingGroup" XML element in the form Serialize writes, or from a CGatingGroup.
 * GetRmrObject converts it back to a CGatingGroup.
 */
using System;
using System.Xml.Linq;
using Common;
using Common.Interfaces;
using IxteLix;
using static Common.Utahsystem;

namespace Model
{
	public class GatingGroup : ModelNotifyChanged, ISerialize
    {
		private uint _ID;
		private uint _devResPoolID;
		private string _name;
		private uint _subroomID;


        public GatingGroup(uint ID, uint devResPoolID, uint subroomID, string name )
        {
			_ID = ID;
			_devResPoolID = devResPoolID;
			_subroomID = subroomID;
			_name = name;
        }
		#region XML Serialization ISerialize		
		public GatingGroup ( XElement gatingGroupElement )
        {
			// The explicit uint casts throw if an attribute is missing or not a valid number. The
			// string cast of Name returns null when that attribute is absent, and Serialize writes
			// a null name back as an empty string.
			_ID = (uint)gatingGroupElement.Attribute ("ID");
			_devResPoolID = (uint)gatingGroupElement.Attribute ("DevResPoolID");
			_subroomID = (uint)gatingGroupElement.Attribute ("SubroomID");
			_name = (string)gatingGroupElement.Attribute ("Name");
		 }

		public XElement Serialize()
		{
			return new XElement("GatingGroup",
				new XAttribute ("ID", _ID),
				new XAttribute("DevResPoolID", _devResPoolID),
				new XAttribute("SubroomID", _subroomID),
				new XAttribute("Name", _name ?? string.Empty) );
		}
		#endregion

		public GatingGroup( CGatingGroup cGatingGrp )
		{
			_ID = cGatingGrp.ID;
			_devResPoolID  = cGatingGrp.DevResPoolID ;
			_subroomID = cGatingGrp.SubroomID;
			_name = cGatingGrp.Name;
		}


        public uint ID
        {
            get { return _ID; }
        }

		public string Name
		{
			get { return _name; }

			set { _name = value; }
		}

		public uint SubroomID
		{
			get { return _subroomID; }
			set { _subroomID = value; }
		}

		public uint DevResPoolID
		{
			get { return _devResPoolID; }
			set { _devResPoolID = value; }
		}

        internal CGatingGroup GetRmrObject()
        {
            // A new CGatingGroup is built from the current fields on every call.
            return (new CGatingGroup()
            {
                ID = _ID,
                DevResPoolID = _devResPoolID,
                Name = _name,
                SubroomID = _subroomID
            });
        }
    }
}
