/*
 * Provides the leaf node of the command composite, identified by its token type and name. A leaf
 * cannot hold children, so Add and Remove throw and Clear does nothing. Serialize writes an
 * element named after the token type with TokenType and Name attributes, and the XElement
 * constructor reads those attributes back; the display name is not written. Equality and hashing
 * both use only token type and name, so equal leaves hash alike in dictionaries and sets.
 */
using System;
using System.Linq;
using System.Xml.Linq;

using Common;
using Common.Converters;
using Common.Helpers;
using Common.Interfaces;

namespace MacroCommand.CommandComposite
{
    public class BaseLeaf : AbstractCmdComponent
    {
        #region construction
        public BaseLeaf(string name) : base(name)
        { }
        public BaseLeaf(string name, CommandTokenType tokenType)
            : base(name, tokenType)
        { }
        /// <summary>
        /// Needs both Name and TokenType attributes; if either is missing, Attribute returns null
        /// and reading Value throws NullReferenceException.
        /// </summary>
        public BaseLeaf(XElement componentElement)
        {
            _name = componentElement.Attribute("Name").Value.ToString();
            _tokenType = EnumDescription.ValueOf<CommandTokenType>(componentElement.Attribute("TokenType").Value);
        }

        /// <summary>
        /// Accepts any BaseLeaf subclass but copies only the base fields, display name included;
        /// subclass data on either side is left untouched. Anything that is not a BaseLeaf throws
        /// InvalidCastException.
        /// </summary>
        public override void CloneToSelf(AbstractCmdComponent comp)
        {
            BaseLeaf b = comp as BaseLeaf;
            if (null == b)
            {
                throw new InvalidCastException("cannot clone component!!!!");
            }
            _name = b.Name;
            _tokenType = b.TokenType;
            _displayName = b._displayName;
        }
        #endregion construction

        /// <summary>
        /// method exists only to allow leafs and composites to have a uniform interface
        /// </summary>
        /// <param name="c">not used</param>
        public override void Add(AbstractCmdComponent c)
        {
            throw new InvalidOperationException("Cannot add a component to a leaf.");
        }

        /// <summary>
        /// method exists only to allow leafs and composites to have a uniform interface
        /// </summary>
        /// <param name="c">not used</param>
        public override void Remove(AbstractCmdComponent c)
        {
            throw new InvalidOperationException("Cannot remove a component from a leaf.");
        }

        public override void Clear()
        {
        }

        #region public interface
        public override string ToString()
        {
            return DisplayName;
        }

        /// <summary>
        /// Serialize the component using an XElement tree.
        /// </summary>
        /// <returns>An XElement tree representing this component.</returns>
        public override System.Xml.Linq.XElement Serialize()
        {
            XElement serializedThis = new XElement(this.TokenType.ToString(),
                new XAttribute("TokenType", _tokenType.ToString()),
                new XAttribute("Name", _name));

            return serializedThis;
        }
        /// <summary>
        /// Returns 0 for null. Otherwise it hashes the same two fields that Equals compares, so
        /// equal leaves share a hash.
        /// </summary>
        public virtual int GetHashCode(BaseLeaf obj)
        {
            if (null == obj)
            { return 0; }
                  
            return HashHelper.GetHashCode<CommandTokenType,string>(obj.TokenType, obj.Name);
        }
        public override int GetHashCode()
        {
           return GetHashCode(this);
        }

        /// <summary>
        /// String != is ordinal and case-sensitive, so the names "Out" and "OUT" differ; the
        /// display name plays no part.
        /// </summary>
        public bool Equals(BaseLeaf other)
        {
            if (null == other)
            {
                return false;
            }

            if (this._tokenType != other._tokenType ||
                this._name != other._name)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when either argument is null, including when both are.
        /// </summary>
        public virtual bool Equals(BaseLeaf x, BaseLeaf y)
        {
            if (null == x || null == y)
            {
                return false;
            }
            return x.Equals(y);
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            BaseLeaf gl = obj as BaseLeaf;
            if (null == gl)
                return false;

            return Equals(gl);
        }

        public static bool operator ==(BaseLeaf lf1, BaseLeaf lf2)
        {
            // Casting to object avoids recursing into this operator; two null operands compare
            // equal through object.Equals.
            if ((object)lf1 == null || (object)lf2 == null)
                return object.Equals(lf1, lf2);

            return lf1.Equals(lf2);
        }
        public static bool operator !=(BaseLeaf lf1, BaseLeaf lf2)
        {
            if (lf1 == null || lf2 == null)
                return !object.Equals(lf1, lf2);

            return !(lf1.Equals(lf2));
        }
        /// <summary>
        /// Comparer entry point. If either component is not a BaseLeaf, for example a composite,
        /// the result is false.
        /// </summary>
        public override bool Equals(AbstractCmdComponent x, AbstractCmdComponent y)
        {
            BaseLeaf gl1 = x as BaseLeaf;
            BaseLeaf gl2 = y as BaseLeaf;
            if (null == gl1 || null == gl2)
            {
                return false;
            }
            
            return Equals(gl1, gl2);
        }

        /// <summary>
        /// Null or non-leaf components hash to 0.
        /// </summary>
        public override int GetHashCode(AbstractCmdComponent obj)
        {
            BaseLeaf gl = obj as BaseLeaf;
            if (null == gl)
            {
                return 0;
            }
            
            return GetHashCode(gl);
        }
        #endregion 

    }
}
