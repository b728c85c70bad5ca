using System;
using System.Linq;
using Model;
using Model.Interfaces;
using MacroCommand.CommandComposite;
using MacroCommand.ViewModel;

namespace MacroCommand.Utils
{
    /// <summary>
    /// Range, step, default and display precision for one property value of type T.
    /// </summary>
    public class RoomrPropertyConst<T> : IRoomrPropertyMetadataBase
    {
        public RoomrPropertyConst() { }

        public RoomrPropertyConst(T min, T max, T increment, T defVal, byte precision, ushort propId, string description, ushort pTypeID)
            : this()
        {
            Min = min;
            Max = max;
            Increment = increment;
            Default = defVal;
            Precision = precision;
            PropertyID = propId;
            Description = description;
            PropertyTypeID = pTypeID;
        }

        public T Min { get; set; }
        public T Max { get; set; }
        public T Increment { get; set; }
        public T Default { get; set; }


        public byte Precision { get; set; }

        public uint PropertyID { get; set; }

        public ushort PropertyTypeID { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// If the incoming value is out of range set it back to the value of minimum or maximum.
        /// </summary>
        /// <param name="testValue">value to check if it is on range or not</param>
        /// <returns>the converted value from the testValue <br /> returns testValue if it was in range.</returns>
        public T SnapValueInRange(T testValue)
        {
            // T must implement IComparable<T>. Otherwise this cast yields null and CompareTo
            // throws.
            IComparable<T> objToCompare = testValue as IComparable<T>;

            // Clamps to the bounds. With Min 0 and Max 10: -3 gives 0, 12 gives 10, and 7 stays 7.
            if (objToCompare.CompareTo(Min) < 0)
            {
                return Min;
            }
            else if (objToCompare.CompareTo(Max) > 0)
            {
                return Max;
            }
            return testValue;
        }

        public bool IsInRange(T testValue)
        {
            T boundValue = SnapValueInRange(testValue);

            // In range exactly when clamping leaves the value unchanged, so Min and Max themselves
            // count as in range.
            if ((testValue as IComparable<T>).CompareTo(boundValue) != 0)
            {
                return false;
            }
            return true;
        }

    }
}
