using System;
using System.Linq;

namespace Common.Helpers
{
    public static class CommandLineHelper
    {
        /// <summary>
        /// True when the program was started with the given switch (such as "/EMULATOR"),
        /// compared without regard to case.
        /// </summary>
        public static bool DoCommandLineArgsContain(string arg)
        {
            return Environment.GetCommandLineArgs().Skip(1).Any(a => string.Equals(a, arg, StringComparison.OrdinalIgnoreCase));
        }
    }
}
