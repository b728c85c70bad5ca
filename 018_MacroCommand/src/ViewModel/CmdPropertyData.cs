/*
 * Exposes the range bounds and step size of a numeric leaf as read-only properties, with one class
 * for double-valued leaves and one for int-valued leaves. Each constructor passes its leaf to the
 * base class. Every getter re-casts the inherited _componentValue with `as` on each read, so a
 * value of any other type yields 0 instead of throwing.
 */
using System;
using MacroCommand.CommandComposite;

namespace MacroCommand.ViewModel
{
    class CmdSingleRangedProperty : CmdPropertyData
    {

        public CmdSingleRangedProperty(SingleValueLeaf singleValueLeaf) : base(singleValueLeaf)
        {
            
        }

        public Double Max
        {
            get
            {
                SingleValueLeaf singleValue = _componentValue as SingleValueLeaf;

                if (singleValue != null)
                {
                    return singleValue.Max;
                }

                // When _componentValue is null or not a SingleValueLeaf, Max, Min and Increment
                // all read 0.
                return 0;
            }
        }

        public Double Min
        {
            get
            {
                SingleValueLeaf singleValue = _componentValue as SingleValueLeaf;

                if (singleValue != null)
                {
                    return singleValue.Min;
                }
                return 0;
            }
        }

        public Double Increment
        {
            get
            {
                SingleValueLeaf singleValue = _componentValue as SingleValueLeaf;
                if (singleValue != null)
                    return singleValue.Increment;
                return 0;
            }
        }

        
    }

    class CmdIntRangedProperty : CmdPropertyData
    {

        public CmdIntRangedProperty(IntValueLeaf ValueLeaf) : base(ValueLeaf)
        {
            
        }

        public int Max
        {
            get
            {
                IntValueLeaf singleValue = _componentValue as IntValueLeaf;

                if (singleValue != null)
                {
                    return singleValue.Max;
                }

                // The same zero fallback applies to IntValueLeaf, so a mismatched leaf reports a
                // range of 0 to 0.
                return 0;
            }
        }

        public int Min
        {
            get
            {
                IntValueLeaf singleValue = _componentValue as IntValueLeaf;

                if (singleValue != null)
                {
                    return singleValue.Min;
                }
                return 0;
            }
        }

        public int Increment
        {
            get
            {
                IntValueLeaf singleValue = _componentValue as IntValueLeaf;
                if (singleValue != null)
                    return singleValue.Increment;
                return 0;
            }
        }

    }
}
