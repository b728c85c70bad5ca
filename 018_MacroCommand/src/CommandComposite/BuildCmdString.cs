/*
 * Turns a command composite into its command text and pulls out the location sections that lie
 * between start and end location markers. ToString walks the composite's components once and
 * appends each one according to its token type. While inside a location it tracks the previous
 * component, so object names there can be chained with dots. LocationLists, LocationList and
 * LocationListToString walk the same sequence again and split it at StartLocationLeaf and
 * EndLocationLeaf instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

using Common;

namespace MacroCommand.CommandComposite
{
    public static class BuildCmdString 
    {
        /// <summary>
        /// Because the instance object.ToString() takes precedence over an extension method, this
        /// is reached only through static call syntax, BuildCmdString.ToString(cmd). Input that is
        /// not a CmdComposite returns an empty string.
        /// </summary>
        static public String ToString(this AbstractCmdComponent abCmd)
        {
            StringBuilder cmdBuilder = new StringBuilder();
            // The fixed en-US culture keeps decimal points as dots whatever the machine's regional
            // settings.
            CultureInfo culture = new CultureInfo("en-US", true);

            CmdComposite root = abCmd as CmdComposite;
            if (null == root)
            {
               return String.Empty; // not a good return value...
            }
            bool isStartLocation = false;
            AbstractCmdComponent previous = null;
            foreach (AbstractCmdComponent leaf in root)
            {
                switch (leaf.TokenType)
                {
                    case CommandTokenType.COMMAND:
                        cmdBuilder.AppendFormat(culture, "{0}", leaf.ToString());
                        break;
                    case CommandTokenType.GROUP:
                        cmdBuilder.AppendFormat(culture, " {0}", leaf.ToString());
                        break;
                    case CommandTokenType.OBJECT:
                        // Objects outside a location are dropped. Inside one, the separator
                        // depends on the previous component: for STARTLOCATION, OBJECT A, OBJECT B
                        // with A an ObjectLeaf, A follows the marker and gets a space, B follows
                        // an ObjectLeaf and gets a dot, giving " A.B".
                        if (isStartLocation)
                        {
                            if(BuildCmdString.PartOfLocation(previous))
                            {
                                cmdBuilder.AppendFormat(culture, ".{0}", leaf.ToString());
                            }
                            else
                            {
                                cmdBuilder.AppendFormat(culture, " {0}", leaf.ToString());
                            }
                        }
                        break;
                    case CommandTokenType.PROPERTY:
                        // Properties append DisplayName, so a display name set on the leaf
                        // replaces its name in the command.
                        cmdBuilder.AppendFormat(culture, " {0}", leaf.DisplayName);
                        break;
                    case CommandTokenType.STARTLOCATION:
                        isStartLocation = true;
                        break;
                    case CommandTokenType.ENDLOCATION:
                        isStartLocation = false;
                        break;
                    case CommandTokenType.STRINGVALUE:
                    case CommandTokenType.ID:
                    case CommandTokenType.ROUTETYPE:
                    case CommandTokenType.AUDIOCONFIG:
                        cmdBuilder.AppendFormat(culture, " {0}", leaf.ToString());
                        break;
                    case CommandTokenType.INTEGERVALUE:
                        cmdBuilder.AppendFormat(culture, " {0}", leaf.ToString());
                        break;
                    case CommandTokenType.FLOATVALUE:
                        // A decimal GenericIntergalTypeLeaf uses its own precision, so value 1.5
                        // with Precision 2 gives " 1.50". Any other leaf's text is parsed with the
                        // current culture and written with three decimals.
                        GenericIntergalTypeLeaf<decimal> floatVal = leaf as GenericIntergalTypeLeaf<decimal>;
                        if (floatVal != null)
                        {
                            cmdBuilder.AppendFormat(" {0}", floatVal.Value.ToString(string.Format("F{0}", floatVal.Precision), culture));
                        }
                        else
                        {
                            cmdBuilder.AppendFormat(" {0}", Convert.ToDecimal(leaf.ToString()).ToString("F3", culture));
                        }
                        break;
                    case CommandTokenType.DECIMALVALUE:
                        GenericIntergalTypeLeaf<decimal> decimalVal = leaf as GenericIntergalTypeLeaf<decimal>;
                        if (decimalVal != null)
                        {
                            cmdBuilder.AppendFormat(" {0}", decimalVal.Value.ToString(string.Format("F{0}", decimalVal.Precision), culture));
                        }
                        else
                        {
                            cmdBuilder.AppendFormat(" {0}", Convert.ToDecimal(leaf.ToString()).ToString("F3", culture));
                        }
                        break;
                    case CommandTokenType.ENUMVALUE:
                        // The leaf must be an EnumerationValueLeaf, otherwise eval is null and
                        // reading SelectedEnum throws. The enum is written as its integer value,
                        // not its name.
                        EnumerationValueLeaf eval = leaf as EnumerationValueLeaf;
                        cmdBuilder.AppendFormat(culture, " {0}", Convert.ToInt32(eval.SelectedEnum).ToString());
                        break;
                }

                // Kept so the next OBJECT can choose between a dot and a space.
                previous = leaf;
            }
            string cmdString = cmdBuilder.ToString();
            // NONE appearing anywhere in the text, even inside a longer word, empties the whole
            // command.
            if (cmdString.Contains("NONE"))
            {
                return string.Empty;
            }
            return cmdString;
        }

        /// <summary>
        /// True for GroupLeaf or ObjectLeaf instances, whose names join with a dot inside a
        /// location.
        /// </summary>
        static bool PartOfLocation(AbstractCmdComponent comp)
        {
            GroupLeaf gl = comp as GroupLeaf;
            ObjectLeaf oL = comp as ObjectLeaf;
            if (gl == null && oL == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds one list per StartLocationLeaf, holding the components up to the next
        /// EndLocationLeaf; components outside markers are skipped. For COMMAND, START, A, B, END,
        /// START, C, END the result is [[A, B], [C]]. A null composite throws
        /// InvalidOperationException.
        /// </summary>
        static public IEnumerable<IEnumerable<AbstractCmdComponent>> LocationLists(CmdComposite cmd)
        {
            List<List<AbstractCmdComponent>> list = new List<List<AbstractCmdComponent>>();
            bool isStartLocation = false;
            int x = -1;
            if(cmd == null)
            {
                throw new InvalidOperationException();
            }
            foreach (AbstractCmdComponent leaf in cmd)
            {
                StartLocationLeaf startL = leaf as StartLocationLeaf;
                EndLocationLeaf endL = leaf as EndLocationLeaf;
                if (startL != null)
                {
                    list.Add(new List<AbstractCmdComponent>());
                    x++;
                    isStartLocation = true;
                }
                else if (endL != null)
                {
                    isStartLocation = false;
                }
                else if(isStartLocation)
                {
                    list[x].Add(leaf);
                }
            }
            return list;
        }
        /// <summary>
        /// Start and end markers are counted from -1. A component is kept only while the start
        /// count equals locationIndex and the end count is still below it, which is between the
        /// matching pair. With index 0 on COMMAND, START, A, B, END the result is A, B; an index
        /// with no matching start yields an empty list.
        /// </summary>
        static public IEnumerable<AbstractCmdComponent> LocationList(CmdComposite cmd, int locationIndex )
        {
            List<AbstractCmdComponent> list = new List<AbstractCmdComponent>();
            int startLocation = -1;
            int endLocation = -1;
            if (cmd == null)
            {
                throw new InvalidOperationException();
            }
            foreach (AbstractCmdComponent leaf in cmd)
            {
                StartLocationLeaf startL = leaf as StartLocationLeaf;
                EndLocationLeaf endL = leaf as EndLocationLeaf;
                if (startL != null)
                {
                    startLocation++;
                }
                else if (endL != null)
                {
                    endLocation++;
                }
                else if (startLocation == locationIndex && endLocation < locationIndex)
                {
                    list.Add(leaf);
                }
            }
            return list;
        }
        /// <summary>
        /// Joins the selected location's components with dots, so A and B become "A.B"; an empty
        /// location gives an empty string.
        /// </summary>
        static public string LocationListToString(CmdComposite cmd, int locationIndex)
        {
            StringBuilder cmdBuilder = new StringBuilder();
            IEnumerable<AbstractCmdComponent> ListAsEnumerable = LocationList(cmd, locationIndex);
            int cnt = ListAsEnumerable.Count();
            int j = 0;
            foreach (AbstractCmdComponent leaf in ListAsEnumerable)
            {
                if (j == 0)
                {
                    cmdBuilder.Append(leaf.ToString());
                }
                else
                {
                    cmdBuilder.AppendFormat(".{0}", leaf.ToString());
                }
                j++;
            }
            return cmdBuilder.ToString();
        }
    }

}
