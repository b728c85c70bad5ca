using System;
using Common.Converters;
using Model.Interfaces;
using RoomRWrappers.Enumerations;
using PriveVel;

namespace MacroCommand.Utils
{
    /// <summary>
    /// Turns typed text into device protocol bytes. It checks or clamps values against the property
    /// constants the room model holds for a parent type and property name.
    /// </summary>
    public class RoomrPropertyConverter
    {
        /// <summary>
        /// Converts a string value to bytes. Reports an error if the format was bad or the string was empty etc.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="errorReporter"></param>
        /// <param name="roomModel"></param>
        /// <param name="parentLocation"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static byte[] ConvertToBytes<T>(string input, IErrorReporter errorReporter, IRoomResources roomModel, string parentLocation, string propertyName)
        {
            //get the propertyConstants that will be used to convert input Value
            Tuple<Type, object> tempTuple = ModelWalker.GetModelInstanceOfLocation(roomModel, parentLocation);
            // Only the located model type (Item1) is passed on; the constants lookup needs the
            // type, not the instance.
            return ConvertToBytes<T>(input, errorReporter, tempTuple.Item1, propertyName);
        }

        /// <summary>
        /// Converts a string value to bytes. Reports an error if the format was bad or the string was empty etc.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="errorReporter"></param>
        /// <param name="parentType"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static byte[] ConvertToBytes<T>(string input, IErrorReporter errorReporter, Type parentType, string propertyName)
        {
            // Stays null when the value is out of range or overflows. In both cases the error has
            // already been reported, so callers should treat null as an input that was rejected
            // and reported.
            byte[] ret = null;

            //get the propertyConstants that will be used to convert input Value
            RoomrPropertyConst<T> propInfo = ModelWalker.GetPropertyConstantsFromParent<T>(parentType, propertyName);

            // Only OverflowException is caught here. A FormatException from malformed text, or a
            // KeyNotFoundException for a T with no registered string converter, reaches the
            // caller.
            try
            {
                //convert the value using the default converter
                var result = StringConverters<T>.Default.Convert(input, propInfo.Default);

                //if the object type is within the constraints for this device the issue the command
                if (IsPropertyInRange<T>(result, parentType, propertyName))
                {
                    // The range check comes before encoding, so only values inside the model's
                    // limits are turned into bytes. The protocol type ID is chosen by T, not by
                    // the property.
                    ret = C1Packet.ObjectToBytes(C1Packet.CLRTypeToRoomRTypeID[typeof(T)], result);
                }
                else
                {
                    //property out of range error
                    errorReporter.ReportError(Properties.Resources.PropertyOutOfRangeError, propertyName, propInfo.Min, propInfo.Max);
                }
            }
            catch (OverflowException)
            {
                //property out of range error
                errorReporter.ReportError(Properties.Resources.PropertyOutOfRangeError, propertyName, propInfo.Min, propInfo.Max);
            }

            return ret;
        }

        /// <summary>
        /// Adds any units that might be needed and takes the model into account when representing the value as a string
        /// </summary>
        /// <param name="value">The value to be formatted</param>
        /// <param name="roomModel">The room model</param>
        /// <param name="locationStr">The string representing the location in the room model</param>
        /// <param name="propertyName">The name of the property</param>
        /// <returns>A string that represents the property within the model</returns>
        public static string FormatValueWithConstraints<T>(T value, IRoomResources roomModel, string locationStr, string propertyName, Type displayType = null)
        {
            //if it is of type enum, use that type to take the value (T) and convert it into a type that can be displayed
            //since we need to display T as the given type(displayType) the value we get back is this type but thought of as a T
            //so we need to conver value from T to displayType which is what this IS doing
            if (displayType != null && displayType.IsEnum)
            {
                // Plain on/off and boolean display types are replaced by their toggle counterparts
                // before the description is looked up.
                if (displayType == typeof(EOnOff))
                {
                    displayType = typeof(EOnOffToggle);
                }
                else if (displayType == typeof(EBoolean))
                {
                    displayType = typeof(EBooleanToggle);
                }
                // The order matters: the value is clamped to the model's range first, then
                // formatted as text, then resolved in displayType. The description therefore
                // always names an in-range value.
                return Common.Converters.EnumDescription.GetDescription(EnumDescription.ValueOf(displayType, string.Format("{0}", LimitPropertyValueWithConstraints<T>(value, roomModel, locationStr, propertyName))));
            }

            // Without an enum display type, the clamped value is formatted with the current
            // culture.
            return string.Format("{0}", LimitPropertyValueWithConstraints<T>(value, roomModel, locationStr, propertyName));
        }

        public static string FormatValueWithConstraints<T>(T value, Type parentType, string propertyName)
        {
            return string.Format("{0}", LimitPropertyValueWithConstraints<T>(value, parentType, propertyName));
        }

        /// <summary>
        /// Clamps instead of rejecting: out-of-range values are snapped into range. ConvertToBytes
        /// rejects such values instead of snapping them.
        /// </summary>
        public static T LimitPropertyValueWithConstraints<T>(T value, IRoomResources roomModel, string locationStr, string propertyName)
        {
            //get the propertyConstants that will be used to convert input Value
            return ModelWalker.GetPropertyConstantsFromParent<T>(roomModel, locationStr, propertyName).SnapValueInRange(value);
        }

        public static T LimitPropertyValueWithConstraints<T>(T value, Type parentType, string propertyName)
        {
            return ModelWalker.GetPropertyConstantsFromParent<T>(parentType, propertyName).SnapValueInRange(value);
        }

        /// <summary>
        /// Only checks the value; it is never changed, unlike in LimitPropertyValueWithConstraints.
        /// </summary>
        public static bool IsPropertyInRange<T>(T value, IRoomResources roomModel, string locationStr, string propertyName)
        {
            //get the propertyConstants that will be used to convert input Value
            return ModelWalker.GetPropertyConstantsFromParent<T>(roomModel, locationStr, propertyName).IsInRange(value);
        }

        public static bool IsPropertyInRange<T>(T value, Type parent, string propertyName)
        {
            //get the propertyConstants that will be used to convert input Value
            return ModelWalker.GetPropertyConstantsFromParent<T>(parent, propertyName).IsInRange(value);
        }
    }
}
