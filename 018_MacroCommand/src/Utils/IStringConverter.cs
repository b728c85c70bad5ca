namespace MacroCommand.Utils
{
    /// <summary>
    /// Converts command text to a value of T, with the value to use as default.
    /// </summary>
    public interface IStringConverter<T>
    {
        T Convert(string input, T defValue);
    }

    /// <summary>
    /// The limits, step, default, precision and ids of a model property, whatever its value type.
    /// </summary>
    public interface IRoomrPropertyMetadataBase
    {
    }
}
