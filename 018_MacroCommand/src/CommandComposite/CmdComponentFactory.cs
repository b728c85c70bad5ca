/*
 * Rebuilds command-tree nodes in two ways. Deserialize reads an XML element's TokenType attribute
 * and passes the element to the XML constructor of the matching node type. Clone deep-copies an
 * existing node by testing its runtime type and calling that type's copy constructor. CmdComposite
 * calls Deserialize for each child in its XML constructor and Clone for each child in CloneToSelf,
 * so a whole tree is rebuilt by recursion through this class and the composite. Either method
 * returns null when it has no branch for its input, and the composite stores that null as a child.
 */
namespace MacroCommand.CommandComposite
{
    using static Common.Utahsystem;

    using Model;

    using PriveVel;
    using System.Xml.Linq;
    using System;

    public class CmdComponentFactory
    {

        public CmdComponentFactory() { }

        /// <summary>
        /// This Method will take an XElement and reconstitute it into
        /// an instance of an AbstractCommandComponent
        /// </summary>
        public static AbstractCmdComponent Deserialize(XElement componentElement)
        {
            // Stays null for NONE and for any token type without a case below, such as ENUMVALUE,
            // ERROR or CMDNOUN, so those elements yield a null component.
            AbstractCmdComponent retComponent = null;
            // Get the component type

            CommandTokenType type = Common.Converters.EnumDescription.ValueOf<CommandTokenType>(componentElement.Attribute("TokenType").Value);

            // The TokenType text is converted by EnumDescription.ValueOf. An element without that
            // attribute throws NullReferenceException at .Value before this switch is reached.
            switch (type)
            {
                // COMMAND is the only case that builds a composite, and its constructor calls
                // Deserialize again for every child element, recursing down the XML tree.
                case CommandTokenType.COMMAND:      ///CmdComposite subtype
                    retComponent = new CmdComposite(componentElement);
                    break;
                case CommandTokenType.ENDLOCATION:
                    retComponent = new EndLocationLeaf(componentElement);
                    break;
                case CommandTokenType.GROUP:
                    retComponent = new GroupLeaf(componentElement);
                    break;
                case CommandTokenType.ID:
                    retComponent = new IdLeaf(componentElement);
                    break;
                case CommandTokenType.OBJECT:
                    retComponent = new ObjectLeaf(componentElement);
                    break;
                case CommandTokenType.PROPERTY:
                    retComponent = new PropertyLeaf(componentElement);
                    break;
                case CommandTokenType.ROUTETYPE:
                    retComponent = new RouteTypeLeaf(componentElement);
                    break;
                case CommandTokenType.STARTLOCATION:
                    retComponent = new StartLocationLeaf(componentElement);
                    break;
                // STRINGVALUE maps to the base ValueLeaf type itself rather than to a subclass.
                case CommandTokenType.STRINGVALUE:
                    retComponent = new ValueLeaf(componentElement);
                    break;
                case CommandTokenType.INTEGERVALUE:
                    retComponent = new IntValueLeaf(componentElement);
                    break;
                case CommandTokenType.FLOATVALUE:
                    retComponent = new SingleValueLeaf(componentElement);
                    break;
                case CommandTokenType.DECIMALVALUE:
                    retComponent = new DecimalValueLeaf(componentElement);
                    break;
                case CommandTokenType.NONE:
                    break;
            }

            return retComponent;
        }

        /// <summary>
        /// Each test uses as, which also matches subclasses, so a derived type must be tested
        /// before its base. DecimalValueLeaf, EnumerationValueLeaf and GenericIntergalTypeLeaf
        /// derive from ValueLeaf and are checked above it; tested after it, they would go through
        /// the ValueLeaf copy constructor and come back as plain ValueLeaf objects. The first match
        /// wins.
        /// </summary>
        public static AbstractCmdComponent Clone(AbstractCmdComponent comp)
        {
            CmdComposite composite = comp as CmdComposite;
            if (composite != null)
            {
                // The CmdComposite copy constructor calls CloneToSelf, which calls Clone for each
                // child, so nested composites are copied to any depth.
                return new CmdComposite(composite);
            }

            GroupLeaf groupLeaf = comp as GroupLeaf;
            if (groupLeaf != null)
            {
                return new GroupLeaf(groupLeaf);
            }

            ObjectLeaf objLeaf = comp as ObjectLeaf;
            if (objLeaf != null)
            {
                return new ObjectLeaf(objLeaf);
            }

            AudioConfigLeaf audioCfgLeaf = comp as AudioConfigLeaf;
            if (audioCfgLeaf != null)
            {
                return new AudioConfigLeaf(audioCfgLeaf);
            }

            IdLeaf idLeaf = comp as IdLeaf;
            if (idLeaf != null)
            {
                return new IdLeaf(idLeaf);
            }

            PropertyLeaf propLeaf = comp as PropertyLeaf;
            if (propLeaf != null)
            {
                return new PropertyLeaf(propLeaf);
            }

            // Any ISetPropertyValue, which GenericIntergalTypeLeaf<T> implements, goes to the
            // generic helper because the closed T cannot be named in an as test here.
            ISetPropertyValue clonePropVal = comp as ISetPropertyValue;
            if (clonePropVal != null)
            {
                // The helper returns null for an unsupported value type, and the as cast passes
                // that null through as the result.
                return GenericIntergalTypeLeafFactory(clonePropVal) as AbstractCmdComponent;
            }

            IntValueLeaf intValueLeaf = comp as IntValueLeaf;
            if (intValueLeaf != null)
            {
                return new IntValueLeaf(intValueLeaf);
            }

            SingleValueLeaf singleValLeaf = comp as SingleValueLeaf;
            if (singleValLeaf != null)
            {
                return new SingleValueLeaf(singleValLeaf);
            }

            DecimalValueLeaf decimalLeaf = comp as DecimalValueLeaf;
            if (decimalLeaf != null)
            {
                return new DecimalValueLeaf(decimalLeaf);
            }

            EnumerationValueLeaf enumLeaf = comp as EnumerationValueLeaf;
            if (enumLeaf != null)
            {
                return new EnumerationValueLeaf(enumLeaf);
            }

            ByteValueLeaf byteLeaf = comp as ByteValueLeaf;
            if (byteLeaf != null)
            {
                return new ByteValueLeaf(byteLeaf);
            }

            BoolValueLeaf boolLeaf = comp as BoolValueLeaf;
            if (boolLeaf != null)
            {
                return new BoolValueLeaf(boolLeaf);
            }

            ValueLeaf valueLeaf = comp as ValueLeaf;
            if (valueLeaf != null)
            {
                return new ValueLeaf(valueLeaf);
            }

            StartLocationLeaf startLeaf = comp as StartLocationLeaf;
            if (startLeaf != null)
            {
                return new StartLocationLeaf(startLeaf);
            }

            EndLocationLeaf endLeaf = comp as EndLocationLeaf;
            if (endLeaf != null)
            {
                return new EndLocationLeaf(endLeaf);
            }

            RouteTypeLeaf typeLeaf = comp as RouteTypeLeaf;
            if (typeLeaf != null)
            {
                return new RouteTypeLeaf(typeLeaf);
            }
            // Reached for null input and for any type with no branch above, such as ErrorLeaf or
            // CmdNoun.
            return null;
        }

        /// <summary>
        /// Picks the closed generic copy constructor from spv.ValueType; for example, a leaf whose
        /// ValueType is UInt16 is copied by new GenericIntergalTypeLeaf&lt;UInt16&gt;(...). The
        /// argument must be a GenericIntergalTypeLeaf of that same T, because the copy constructor
        /// reads fields of the cast result. A value type not listed, such as string or long, leaves
        /// retVal null.
        /// </summary>
        private static ISetPropertyValue GenericIntergalTypeLeafFactory(ISetPropertyValue spv)
        {
            ISetPropertyValue retVal = null;
            if (spv.ValueType == typeof(int))
            {
                retVal = new GenericIntergalTypeLeaf<int>(spv as GenericIntergalTypeLeaf<int>);
            }
            else if (spv.ValueType == typeof(UInt32))
            {
                retVal = new GenericIntergalTypeLeaf<UInt32>(spv as GenericIntergalTypeLeaf<UInt32>);
            }
            else if (spv.ValueType == typeof(Int16))
            {
                retVal = new GenericIntergalTypeLeaf<Int16>(spv as GenericIntergalTypeLeaf<Int16>);
            }
            else if (spv.ValueType == typeof(UInt16))
            {
                retVal = new GenericIntergalTypeLeaf<UInt16>(spv as GenericIntergalTypeLeaf<UInt16>);
            }
            else if (spv.ValueType == typeof(sbyte))
            {
                retVal = new GenericIntergalTypeLeaf<sbyte>(spv as GenericIntergalTypeLeaf<sbyte>);
            }
            else if (spv.ValueType == typeof(byte))
            {
                retVal = new GenericIntergalTypeLeaf<byte>(spv as GenericIntergalTypeLeaf<byte>);
            }
            else if (spv.ValueType == typeof(bool))
            {
                retVal = new GenericIntergalTypeLeaf<bool>(spv as GenericIntergalTypeLeaf<bool>);
            }
            else if (spv.ValueType == typeof(decimal))
            {
                retVal = new GenericIntergalTypeLeaf<decimal>(spv as GenericIntergalTypeLeaf<decimal>);
            }
            else if (spv.ValueType == typeof(float))
            {
                retVal = new GenericIntergalTypeLeaf<float>(spv as GenericIntergalTypeLeaf<float>);
            }
            else if (spv.ValueType == typeof(double))
            {
                retVal = new GenericIntergalTypeLeaf<double>(spv as GenericIntergalTypeLeaf<double>);
            }

            return retVal;
        }
    }
}
