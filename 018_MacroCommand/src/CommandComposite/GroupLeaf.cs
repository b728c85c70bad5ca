/*
 * Names a component group in the command tree by its numeric id and its logical type. It can be
 * built from a name, from the ComponentGroup model object, from XML or as a copy. Serialize adds
 * GroupID and GroupType attributes to the base element, and the XML constructor reads the same two
 * back. Equality compares token type, name, id and logical type, and hashing combines id and
 * logical type with the BaseLeaf hash.
 */
namespace MacroCommand.CommandComposite
{
    using Common.Converters;
    using Common.Helpers;
    using static Common.Utahsystem;

    using Model;

    using System.Xml.Linq;
    using System;

    public class GroupLeaf : BaseLeaf
    {
        private UInt32 _groupId;
        /// <summary>
        /// Remains UNDEFINED until an XML or model constructor sets it; the name-only constructor
        /// leaves the id at 0 and this value unchanged.
        /// </summary>
        private LogicalComponentType _locgicalGroupType = LogicalComponentType.UNDEFINED;

        public GroupLeaf(string name)
            : base(name, CommandTokenType.GROUP)
        {
        }

        public GroupLeaf(GroupLeaf grp)
            : this(grp.Name)
        {
            _groupId = grp._groupId;
            _locgicalGroupType = grp._locgicalGroupType;

          
        }


        public GroupLeaf(XElement componentElement)
            : base(componentElement)
        {
            // The explicit XAttribute-to-UInt32 conversion throws if GroupID is missing or is not
            // a valid unsigned number.
            _groupId = (UInt32)componentElement.Attribute("GroupID");
            _locgicalGroupType = EnumDescription.ValueOf<LogicalComponentType>(componentElement.Attribute("GroupType").Value);
        }

        public GroupLeaf(ComponentGroup grp)
            : this(grp.Name)
        {

            _groupId = grp.ID;
            _locgicalGroupType = grp.LogicalCompGroupType;

        }

        public UInt32 GroupID
        {
            get { return _groupId; }
        }

        public LogicalComponentType GroupLogicalType
        {
            get { return _locgicalGroupType; }
        }

        public override XElement Serialize()
        {
            XElement retObj = base.Serialize();
            retObj.Add(new XAttribute("GroupID", _groupId));
            retObj.Add(new XAttribute("GroupType", _locgicalGroupType));
            return retObj;
        }


        #region bool Equals(GroupLeaf other) - comparison

        public virtual int GetHashCode(GroupLeaf obj)
        {
            if (obj == null)
            {
                return 0;
            }

            return HashHelper.GetHashCode(obj._groupId, obj._locgicalGroupType, base.GetHashCode());
        }

        #region Overrides of Object

        public override int GetHashCode()
        {
            return GetHashCode(this);
        }

        public override int GetHashCode(AbstractCmdComponent obj)
        {
            GroupLeaf comp = obj as GroupLeaf;
            if (comp == null)
            {
                return 0;
            }
            // Any argument that is not a GroupLeaf hashes to 0, the same as a null group.
            return GetHashCode(comp);
        }

        #endregion


        public bool Equals(GroupLeaf other)
        {
            if (other == null)
            {
                return false;
            }

            if (_tokenType != other._tokenType ||
                _name != other._name ||
                _groupId != other._groupId ||
                _locgicalGroupType != other._locgicalGroupType)
            {
                return false;
            }

            return true;
        }

        public virtual bool Equals(GroupLeaf x, GroupLeaf y)
        {
            if (x == null || y == null)
            {
                return false;
            }

            return x.Equals(y);
        }


        public override bool Equals(object obj )
        {
            if (obj == null)
            {
                return false;
            }

            GroupLeaf group = obj as GroupLeaf;

            if (group == null)
            {
                return false;
            }

            return Equals(group);
        }

        public static bool operator ==(GroupLeaf lf1, GroupLeaf lf2)
        {
            // The object casts stop this null test from recursing into the operator; object.Equals
            // then returns true only when both sides are null.
            if ((object)lf1 == null || (object)lf2 == null)
            {
                return object.Equals(lf1, lf2);
            }

            return lf1.Equals(lf2);
        }

        public static bool operator !=(GroupLeaf lf1, GroupLeaf lf2)
        {
            // This null test goes through the overloaded == above, which handles nulls with object
            // casts.
            if (lf1 == null || lf2 == null)
            {
                return !object.Equals(lf1, lf2);
            }

            return !(lf1.Equals(lf2));
        }
        #endregion

        #region IEqualityComparer<GroupLeaf> Members
        /// <summary>
        /// Both arguments must be GroupLeaf; otherwise the result is false, including when both are
        /// null.
        /// </summary>
        public override bool Equals(AbstractCmdComponent x, AbstractCmdComponent y)
        {
            GroupLeaf xx = x as GroupLeaf;
            GroupLeaf yy = y as GroupLeaf;
            if (xx == null || yy == null)
            {
                return false;
            }
            return Equals(xx, yy);
        }
        
        #endregion
    }
}
