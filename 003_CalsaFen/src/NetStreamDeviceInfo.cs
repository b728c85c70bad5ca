/*
 * Keeps the raw reply bytes without parsing them; Name is set separately.
 */
namespace CalsaFen
{
    internal class NetStreamDeviceInfo
    {
        byte[] data;

        public NetStreamDeviceInfo(byte[] data)
        {
            this.data = data;
        }

        public string Name { get; set; }
    }
}
