/*
 * Provides extension methods that convert between the single-byte 0x00/0x01 form and EActiveState
 * or nullable bool. It also lists an enum's member names. The conversions are not exact inverses,
 * because unknown bytes and null values collapse differently in each direction.
 */
namespace PropertyChannels.Helpers
{
    using System;
    using System.Collections.Generic;
    using static C1_WPFControlsLibrary.ControlsCommon;

    public static class Common
    {
        public static byte ActiveStateToByte(this EActiveState value)
        {
            switch (value)
            {
                case EActiveState.Inactive:
                    {
                        return 0x00;
                    }
                case EActiveState.Active:
                    {
                        return 0x01;
                    }
            }

            // Any state other than Active or Inactive also encodes as 0x00.
            return 0x00;
        }

        public static EActiveState ByteToIsCheckedState(this byte value)
        {
            // Only exactly 0x01 counts as Active; for example 0x02 decodes to Inactive.
            if (value == 0x01)
            {
                return EActiveState.Active;
            }

            return EActiveState.Inactive;
        }

        public static bool? ByteToBool(this byte value)
        {
            switch (value)
            {
                case 0x00:
                    {
                        return false;
                    }
                case 0x01:
                    {
                        return true;
                    }
            }

            // Unlike ByteToIsCheckedState, bytes other than 0x00 and 0x01 give null, so 0x02
            // decodes to null rather than false.
            return null;
        }

        public static byte BoolToByte(this bool? value)
        {
            // Null and false both encode as 0x00, so null sent through BoolToByte and back through
            // ByteToBool comes back as false.
            if (value.HasValue == false)
            {
                return 0x00;
            }

            if (value == false)
            {
                return 0x00;
            }

            return 0x01;
        }

        public static List<string> EnumToStringList(Type enumType)
        {
            if (enumType != null && enumType.IsEnum)
            {
                // Enum.GetNames orders the names by underlying value.
                return new List<string>(Enum.GetNames(enumType));
            }

            // A null or non-enum type gives null rather than an empty list.
            return null;
        }
    }
}
