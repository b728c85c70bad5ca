/*
 * Declares one request call keyed by a device connection string.
 */
namespace BrilaTor
{
    public interface IRequestExternalNamespace
    {
        void RequestDanteNameSpace(string connectionString);
    }
}
