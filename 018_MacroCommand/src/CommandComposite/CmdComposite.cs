/*
 * Keeps an ordered list of child components under a command id, a name and a token type, and forms
 * the composite node of the command tree. Children come from Add, from the XML constructor through
 * CmdComponentFactory.Deserialize, or from CloneToSelf through CmdComponentFactory.Clone.
 * Serialize writes them back as nested elements in list order. Equality walks the children
 * pairwise in order, and enumeration yields the node itself followed by its direct children.
 * SetCommandId and Clear both empty the child list, calling Clear on each child first so nested
 * composites are emptied too.
 */
namespace MacroCommand.CommandComposite
{
    using Common.Helpers;
    using static Common.Utahsystem;

    using PriveVel;

    using System.Collections.Generic;
    using Common.Converters;
    using System.Xml.Linq;
    using System;
    using System.Collections;

    public class CmdComposite : AbstractCmdComponent, IEnumerable<AbstractCmdComponent>
    {
        protected List<AbstractCmdComponent> _children = new List<AbstractCmdComponent>();
        /// <summary>
        /// Starts as the same unchecked cast of -1 that Clear restores, and keeps that value for
        /// composites built from a name alone.
        /// </summary>
        protected TimpCommandId _commandId = unchecked((TimpCommandId)(-1));

        /// <summary>
        /// Represents a composite of AbstractCmdComponents
        /// </summary>
        public CmdComposite(string name) : base(name) { }

        /// <summary>
        /// Represents a given TimpCommand.
        /// </summary>
        public CmdComposite(TimpCommandId commandId) : this(commandId.GetDescription())
        {
            // The chained constructor has already set the name from the id's description. Only
            // here is the token type forced to COMMAND; the name-only constructor leaves it unset.
            _commandId = commandId;
            _tokenType = CommandTokenType.COMMAND;
        }

        /// <summary>
        /// Represents a composite of AbstractCmdComponents
        /// </summary>
        public CmdComposite(CmdComposite cmd)
        {
            // CloneToSelf copies the scalar fields and clones every child through the factory, so
            // the copy does not share child objects with the source.
            this.CloneToSelf(cmd);
        }

        public CmdComposite(XElement cmdElement)
        {
            // The Name, TokenType and CommandID attributes must all be present, because a missing
            // one throws NullReferenceException at .Value.
            _name = cmdElement.Attribute("Name").Value.ToString();
            _tokenType = EnumDescription.ValueOf<CommandTokenType>(cmdElement.Attribute("TokenType").Value);
            _commandId = EnumDescription.ValueOf<TimpCommandId>(cmdElement.Attribute("CommandID").Value.ToString());

            foreach (XElement elm in cmdElement.Elements())
            {
                // Each child element is rebuilt by the factory, and an element the factory cannot
                // map is added as a null entry.
                _children.Add(CmdComponentFactory.Deserialize(elm));
            }

        }

        public TimpCommandId CommandId
        {
            get { return _commandId; }
        }

        public override string ToString()
        {
            // The text comes from the command id's description, not from _name, so it can differ
            // from the name after SetCommandId.
            return _commandId.GetDescription();
        }

        public override void Add(AbstractCmdComponent component)
        {
            _children.Add(component);
        }

        public override void Remove(AbstractCmdComponent component)
        {
            _children.Remove(component);
        }

        public void SetCommandId(TimpCommandId commandId)
        {
            // Only the id changes: _name and _tokenType keep their old values, and every existing
            // child is discarded.
            _commandId = commandId;

            foreach (AbstractCmdComponent cmp in _children)
            {
                cmp.Clear();
            }

            _children.Clear();
        }

        public override void Clear()
        {
            // The name is kept, while the token type goes back to COMMAND and the id to the unset
            // value used at construction.
            _tokenType = CommandTokenType.COMMAND;
            _commandId = unchecked((TimpCommandId)(-1));
            foreach (AbstractCmdComponent cmp in _children)
            {
                cmp.Clear();
            }
            _children.Clear();
        }

        #region IEnumerable<AbstractCmdComponent> Members

        /// <summary>
        /// Yields this node first, then each direct child once; grandchildren are not visited. For
        /// example, a composite with two children, one of them a composite, yields three items.
        /// </summary>
        public IEnumerator<AbstractCmdComponent> GetEnumerator()
        {
            yield return this;

            foreach (AbstractCmdComponent child in _children)
            {
                yield return child;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        #region Comparisons

        #region IEquatable<CmdComposite> Members

        /// <summary>
        /// Children are compared by position using their own virtual Equals, so the same children
        /// in a different order make two composites unequal.
        /// </summary>
        public bool Equals(CmdComposite other)
        {

            if (other == null)
            {
                return false;
            }

            if (_commandId != other._commandId ||
                _tokenType != other._tokenType ||
                _name != other._name)
            {
                return false;
            }

            if (_children.Count != other._children.Count)
            {
                return false;
            }

            // all components need to match
            bool retVal = true;
            for (int i = 0; i < _children.Count; i++)
            {
                if (!_children[i].Equals(other._children[i]))
                {
                    retVal = false;
                    break;
                }
            }
            return retVal;
        }

        public virtual bool Equals(CmdComposite x, CmdComposite y)
        {
            if (x == null || y == null)
            {
                return false;
            }

            return x.Equals(y);
        }
        #endregion

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            CmdComposite cmpObj = obj as CmdComposite;

            if (cmpObj == null)
            {
                return false;
            }

            return Equals(cmpObj);
        }

        public static bool operator ==(CmdComposite lf1, CmdComposite lf2)
        {
            // The object casts stop this null test from calling the operator again; Object.Equals
            // then returns true only when both sides are null.
            if ((object)lf1 == null || (object)lf2 == null)
            {
                return Object.Equals(lf1, lf2);
            }

            return lf1.Equals(lf2);
        }

        public static bool operator !=(CmdComposite lf1, CmdComposite lf2)
        {
            // This lf1 == null test calls the overloaded == above, which handles nulls itself.
            if (lf1 == null || lf2 == null)
            {
                return !Object.Equals(lf1, lf2);
            }

            return !(lf1.Equals(lf2));
        }

        #endregion

        #region IEqualityComparer<CmdComposite> Members

        /// <summary>
        /// Returns false unless both arguments are CmdComposite, so two nulls also compare unequal.
        /// </summary>
        public override bool Equals(AbstractCmdComponent x, AbstractCmdComponent y)
        {
            CmdComposite xx = x as CmdComposite;
            CmdComposite yy = y as CmdComposite;
            if (xx == null || yy == null)
            {
                return false;
            }

            return Equals(xx, yy);
        }

        public override int GetHashCode(AbstractCmdComponent obj)
        {
            // Combines the hash of the children collection with the command id and the name. Token
            // type is left out, which still gives equal composites equal hashes.
            return HashHelper.GetHashCode(_children.GetHashCodeForOrderNoMatterCollection<AbstractCmdComponent>(),
                                          _commandId,
                                          _name);
        }

        public override int GetHashCode()
        {
            return GetHashCode(this);
        }
        #endregion

        public override System.Xml.Linq.XElement Serialize()
        {
            List<XElement> cmdChildren = new List<XElement>();

            foreach (AbstractCmdComponent cmp in _children)
            {
                cmdChildren.Add(cmp.Serialize());
            }
           
            // The element name is the token type text, and the XElement constructor reads back the
            // same CommandID, Name and TokenType attribute names.
            return new XElement(_tokenType.ToString(),
                                new XAttribute("CommandID", _commandId),
                                new XAttribute("Name", _name),
                                new XAttribute("TokenType", _tokenType.ToString()),
                                cmdChildren);
        }

        public override void CloneToSelf(AbstractCmdComponent comp)
        {
            // An argument that is not a CmdComposite leaves this node unchanged.
            CmdComposite cmpComp = comp as CmdComposite;
            if (cmpComp == null)
            {
                return;
            }

            _tokenType = cmpComp._tokenType;
            _commandId = cmpComp._commandId;
            _name = cmpComp._name;
            _children.Clear();
            foreach (AbstractCmdComponent c in cmpComp._children)
            {
                this._children.Add(CmdComponentFactory.Clone(c));
            }
        }
    }   
}
