using PriveVel;
using Xunit;

namespace Tests.PriveVel
{
    public class CapabilityTests
    {
        [Fact]
        public void GreenRiverMacroEditorAllowsSetOnRoutesButNotQuery()
        {
            var caps = new PlatformEditorCmdCapability(UtahPlatforms.GreenRiver, CmdEditorSupported.MacroEditor);

            Assert.Contains(TimpCommandId.SET, caps.AllowedCommands);
            Assert.NotNull(caps.GetCommandNounCapabilty(TimpCommandId.SET, TimpCmdNouns.route));
            Assert.DoesNotContain(TimpCommandId.QUERY, caps.AllowedCommands);
            Assert.Null(caps.GetCommandCapabilities(TimpCommandId.QUERY));
            Assert.Null(caps.GetCommandNounCapabilty(TimpCommandId.SET, TimpCmdNouns.Macro));
        }

        [Fact]
        public void IdealQueryRouteIsTheOnlyRouteEntryWithTheQueryOption()
        {
            var caps = new PlatformEditorCmdCapability(UtahPlatforms.Ideal, CmdEditorSupported.MacroEditor);

            var query = Assert.IsAssignableFrom<IMultiLocCapability>(caps.GetCommandNounCapabilty(TimpCommandId.QUERY, TimpCmdNouns.route));
            var set = Assert.IsAssignableFrom<IMultiLocCapability>(caps.GetCommandNounCapabilty(TimpCommandId.SET, TimpCmdNouns.route));
            Assert.True(query.AllowMultipleProperties);
            Assert.False(set.AllowMultipleProperties);
            Assert.True(set.MultiLocation && set.GroupsInSrcLocation && set.GroupsInDestLocation);
        }

        [Fact]
        public void NotchAndLowShelveTogetherDoNotTestAsPeq()
        {
            Assert.False((FilterTypes.Notch | FilterTypes.LowShelve).HasFlag(FilterTypes.Peq));
        }
    }
}
