/*
 * Defines the common base for every node in the command composite. Leaves and composites share a
 * name, an optional display name and a token type. Each must supply add, remove and clear, XML
 * serialization, copying from another node and its own equality. Because the class is its own
 * IEqualityComparer, a node can be passed wherever a comparer of components is expected. Change
 * notification comes from ModelNotifyChanged.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using Common;
using Common.Interfaces;

namespace MacroCommand.CommandComposite
{
    public abstract class AbstractCmdComponent : ModelNotifyChanged, ISerialize, IEqualityComparer<AbstractCmdComponent>
    {
        protected string _name = string.Empty;
        protected string _displayName = string.Empty;
        protected CommandTokenType _tokenType;

        #region construction
        public AbstractCmdComponent()
        { }

        public AbstractCmdComponent(string name)
        {
            _name = name;
        }
        public AbstractCmdComponent(string name, CommandTokenType tokenType)
            : this(name)
        {
            _tokenType = tokenType;
        }

        /// <summary>
        /// Copies only the name and token type, not the display name of comp, so DisplayName on the
        /// copy falls back to the name.
        /// </summary>
        public AbstractCmdComponent(AbstractCmdComponent comp)
            : this(comp.Name, comp.TokenType)
        { 
        }

        #endregion construction

        #region public interface
        public string Name { get { return _name; } }

        /// <summary>
        /// handy when you want to display a leaf component differently then the string identifying it in the composite
        /// usefull for group lists where sometimes we want to display "G-All Outputs(101)"
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Null, empty or whitespace display names fall back to the name, so a leaf with no
                // display name shows its identifying string.
                if (string.IsNullOrWhiteSpace(_displayName))
                {
                    return _name;
                }
                else
                {
                    return _displayName;
                }
            }
        }
        public CommandTokenType TokenType { 
            get { return _tokenType; }
            protected set { _tokenType = value; } 
        }

        #endregion

        #region abstract interface
        public abstract void Add(AbstractCmdComponent c);
        public abstract void Remove(AbstractCmdComponent c);

        public abstract bool Equals(AbstractCmdComponent x, AbstractCmdComponent y);
        public abstract int GetHashCode(AbstractCmdComponent obj); 
        public abstract XElement Serialize();
        public abstract void CloneToSelf(AbstractCmdComponent comp);
        public abstract void Clear();

        #endregion
    }
}
