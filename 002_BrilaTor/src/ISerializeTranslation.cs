/*
 * Declares one call that takes a file path and returns a bool.
 */
namespace BrilaTor
{
    public interface ISerializeTranslation
    {
        bool SerializeTranslation(string pathFileName);
    }
}
