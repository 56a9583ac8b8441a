/*
 * Type of a log item
 */

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace logger
{
    /// <summary>
    /// Typed enumeration of log item kinds. Each instance carries a full name and a four-character
    /// short name, and two static maps turn either name back into its instance. The constructor is
    /// private, so the static fields below are the only instances, and comparing them by reference
    /// is enough.
    /// </summary>
    public class LogItemType
    {
        // Reverse type lookup
        private static Dictionary<string,LogItemType> lookupName;
        /// <summary>
        /// Both maps stay null until the first lookup, when buildLookups fills them together from
        /// the values array.
        /// </summary>
        private static Dictionary<string,LogItemType> lookupShortName;

        // Values
        public readonly static LogItemType Header = new LogItemType("Header", "Head");
        /// <summary>
        /// Every full name and every short name in this list is distinct. A duplicate would make
        /// Dictionary.Add throw ArgumentException inside buildLookups on the first lookup.
        /// </summary>
        public readonly static LogItemType SessionInfo = new LogItemType("SessionInfo", "Sess");
        public readonly static LogItemType Meta = new LogItemType("Meta", "Meta");
        public readonly static LogItemType Data = new LogItemType("Data", "Data");
        public readonly static LogItemType Info = new LogItemType("Info", "Info");
        public readonly static LogItemType Warning = new LogItemType("Warning", "Warn");
        public readonly static LogItemType Debug = new LogItemType("Debug", "Debu");
        public readonly static LogItemType Error = new LogItemType("Error", "Erro");
        public readonly static LogItemType StackTrace = new LogItemType("StackTrace", "Trac");
        public readonly static LogItemType Link = new LogItemType("Link", "Link");
        public readonly static LogItemType ExternalLog = new LogItemType("ExternalLog", "Exlo");
        public readonly static LogItemType NotImplemented = new LogItemType("NotImplemented", "NoIm");
        public readonly static LogItemType ToDo = new LogItemType("ToDo", "ToDo");
        public readonly static LogItemType EventUI = new LogItemType("EventUI", "EvUI");
        public readonly static LogItemType EventFunction = new LogItemType("EventFunction", "EvFn");
        public readonly static LogItemType SystemOut = new LogItemType("SystemOut", "SysO");
        /// <summary>
        /// Static fields initialize in textual order, so the values array declared below must stay
        /// after every instance, or it would hold nulls. A new kind must also be added to that
        /// array, or neither lookup will find it.
        /// </summary>
        public readonly static LogItemType ErrorOut = new LogItemType("ErrorOut", "ErOu");

        // Type array
        public static readonly LogItemType[] values = new LogItemType[] {
            Header,
            SessionInfo,
            Meta,
            Data,
            Info,
            Warning,
            Debug,
            Error,
            StackTrace,
            Link,
            ExternalLog,
            NotImplemented,
            ToDo,
            EventUI,
            EventFunction,
            SystemOut,
            ErrorOut,
        };

        // ***********************

        private String shortName;
        /// <summary>
        /// The full name is used only as the key of lookupName and has no public getter.
        /// </summary>
        private String name;

        private LogItemType(String name, String shortName)
        {
            this.shortName = shortName;
            this.name = name;
        }

        public String getShortName()
        {
            return this.shortName;
        }

        /// <summary>
        /// Looks up by exact, case-sensitive short name. For example, "Warn" gives Warning, while
        /// "warn" or "Warning" gives null. A null argument makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public static LogItemType getItemForShortName(String shortName)
        {
            LogItemType.buildLookups();
            if (LogItemType.lookupShortName.ContainsKey(shortName))
            {
                return LogItemType.lookupShortName[shortName];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up by exact, case-sensitive full name. For example, "StackTrace" gives StackTrace,
        /// while "Trac" gives null. A null argument throws, as with the short-name lookup.
        /// </summary>
        public static LogItemType getItemForName(String name)
        {
            LogItemType.buildLookups();
            if (LogItemType.lookupName.ContainsKey(name))
            {
                return LogItemType.lookupName[name];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Synchronized static methods lock on the type, so concurrent first lookups build the maps
        /// only once. A non-null lookupName marks that building has already happened.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static void buildLookups()
        {
            if (LogItemType.lookupName != null)
            {
                return;
            }

            // Create map
            LogItemType.lookupName = new Dictionary<string, LogItemType>();
            LogItemType.lookupShortName = new Dictionary<string, LogItemType>();

            // Walk over every type
            foreach (LogItemType v in LogItemType.values)
            {
                LogItemType.lookupName.Add(v.name, v);
                LogItemType.lookupShortName.Add(v.getShortName(), v);
            }
        }
    }
}
