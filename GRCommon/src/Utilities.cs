using System.Collections.Generic;
using System.Linq;
using Model;

namespace GRCommon
{
    public static class Utilities
    {
        /// <summary>
        /// The names that share the device's file namespace: the system room's macros, physical
        /// components and component groups. A new macro or channel name must be none of them.
        /// </summary>
        public static List<string> GetEPAFileNameConflictList(Kernel kernel)
        {
            PhysicalRoom room = kernel.GetSystemRoom();
            List<string> names = new List<string>();
            names.AddRange(room.GetAllMacroNames());
            names.AddRange(room.GetAllPhysicalComponents().Select(component => component.Name));
            names.AddRange(room.ComponentGroups.Keys);
            return names;
        }
    }
}
