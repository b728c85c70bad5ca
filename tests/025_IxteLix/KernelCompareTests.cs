using IxteLix;
using Xunit;

namespace Tests.IxteLix
{
    public class KernelCompareTests
    {
        [Fact]
        public void KernelsWithMoreOrFewerPartsAreNotEqual()
        {
            CKernel empty = new CKernel();
            CKernel withDevice = new CKernel();
            withDevice.Devices = new CGRDevice[] { new CGRDevice() };
            CKernel withRoom = new CKernel();
            withRoom.PhysicalRooms = new CPhysicalRoom[] { new CPhysicalRoom() };

            Assert.False(withDevice.Equals(empty));
            Assert.False(empty.Equals(withDevice));
            Assert.False(withRoom.Equals(empty));
            Assert.False(empty.Equals(withRoom));
        }

        [Fact]
        public void SubroomsWithMoreOrFewerConfigurationsOrPresetsAreNotEqual()
        {
            CSubroom empty = new CSubroom();
            CSubroom withConfig = new CSubroom();
            withConfig.AudioConfigurations = new CAudioConfiguration[] { new CAudioConfiguration() };
            CSubroom withPreset = new CSubroom();
            withPreset.Presets = new CPreset[] { new CPreset() };

            Assert.False(withConfig.Equals(empty));
            Assert.False(empty.Equals(withConfig));
            Assert.False(withPreset.Equals(empty));
            Assert.False(empty.Equals(withPreset));
        }
    }
}
