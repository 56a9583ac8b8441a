/*
 * Logging Module Enumeration
 */

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace logger
{
    /// <summary>
    /// Typed enumeration of logging modules identified by name. The constructor is private, so the
    /// three static fields are the only instances, and getItemForName maps a name back to one of
    /// them.
    /// </summary>
    public class ModuleEnum
    {
        public static readonly ModuleEnum Undefined = new ModuleEnum("Undefined");
        public static readonly ModuleEnum BasicSystem = new ModuleEnum("BasicSystem");
        public static readonly ModuleEnum DeviceWGA = new ModuleEnum("DeviceWGA");

        /// <summary>
        /// Declared after the instances because static fields initialize in textual order.
        /// buildLookups reads only this array, so a new module missing from it cannot be found by
        /// name.
        /// </summary>
        public static readonly ModuleEnum[] values = new ModuleEnum[] {
            Undefined,
            BasicSystem,
            DeviceWGA,
        };

        // Reverse type lookup
        private static Dictionary<String,ModuleEnum> lookupName;

        // ***********************

        private readonly String iname;

        private ModuleEnum(String name)
        {
            this.iname = name;
        }

        public String name()
        {
            return this.iname;
        }

        /// <summary>
        /// Exact, case-sensitive match: "DeviceWGA" gives DeviceWGA, while "devicewga" gives null.
        /// A null name makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public static ModuleEnum getItemForName(String name)
        {
            ModuleEnum.buildLookups();
            if (ModuleEnum.lookupName.ContainsKey(name))
            {
                return ModuleEnum.lookupName[name];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Locks on the type so the map is built only once, on the first lookup. A non-null
        /// lookupName means it is already built.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void buildLookups()
        {
            if (ModuleEnum.lookupName != null)
            {
                return;
            }

            // Create map
            ModuleEnum.lookupName = new Dictionary<string, ModuleEnum>();

            // Walk over every type
            foreach (ModuleEnum v in ModuleEnum.values)
            {
                ModuleEnum.lookupName.Add(v.iname, v);
            }
        }
    }
}
