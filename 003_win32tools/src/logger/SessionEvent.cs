/*
 * SessionEvent - Possible Session events
 */


using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace logger
{
    /// <summary>
    /// Typed enumeration of the four application and session lifecycle events. Each event is
    /// identified by its name, and the private constructor limits the instances to the static
    /// fields here.
    /// </summary>
    public class SessionEvent
    {
        public static readonly SessionEvent ApplicationStart = new SessionEvent("ApplicationStart");
        public static readonly SessionEvent SessionStart = new SessionEvent("SessionStart");
        public static readonly SessionEvent SessionEnd = new SessionEvent("SessionEnd");
        public static readonly SessionEvent ApplicationEnd = new SessionEvent("ApplicationEnd");

        /// <summary>
        /// Must stay after the instance fields, since static fields initialize in textual order.
        /// Only events listed here can be found by getItemForName.
        /// </summary>
        public static readonly SessionEvent[] values = new SessionEvent[] {
            ApplicationStart,
            SessionStart,
            SessionEnd,
            ApplicationEnd,
        };

        // Reverse type lookup
        private static Dictionary<String,SessionEvent> lookupName;

        // ***********************

        private readonly String iname;

        private SessionEvent(String name)
        {
            this.iname = name;
        }

        public String name()
        {
            return this.iname;
        }

        /// <summary>
        /// Builds the map if needed, then matches the name exactly and case-sensitively.
        /// "SessionEnd" gives SessionEnd, while "sessionend" or an unknown name gives null. A null
        /// name throws ArgumentNullException.
        /// </summary>
        public static SessionEvent getItemForName(String name)
        {
            SessionEvent.buildLookups();
            if (SessionEvent.lookupName.ContainsKey(name))
            {
                return SessionEvent.lookupName[name];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Synchronized on the type so concurrent first callers fill the map once. Two events with
        /// the same name would make Add throw ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void buildLookups()
        {
            if (SessionEvent.lookupName != null)
            {
                return;
            }

            // Create map
            SessionEvent.lookupName = new Dictionary<string, SessionEvent>();

            // Walk over every type
            foreach (SessionEvent v in SessionEvent.values)
            {
                SessionEvent.lookupName.Add(v.iname, v);
            }
        }
    }
}
