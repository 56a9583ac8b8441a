/*
 * Logging level setting
 */

namespace logger
{
    /// <summary>
    /// Ordered logging levels compared by their numeric value: NoLog 0, User 1, Trace 2,
    /// Development 4.
    /// </summary>
    public class LogLevel
    {
        public static readonly LogLevel NoLog = new LogLevel(0);
        public static readonly LogLevel User = new LogLevel(1);
        public static readonly LogLevel Trace = new LogLevel(2);
        public static readonly LogLevel Development = new LogLevel(4);

        private readonly int level;

        private LogLevel(int level)
        {
            this.level = level;
        }

        public int getLevel()
        {
            return this.level;
        }

        /// <summary>
        /// Answers true when the given level is at least this one, or when it is null. For example,
        /// Trace.isForLevel(Development) checks 4 &gt;= 2 and is true, while
        /// Development.isForLevel(User) checks 1 &gt;= 4 and is false.
        /// </summary>
        public bool isForLevel(LogLevel level)
        {
            if (level == null)
            {
                return true;
            }

            if (level.level >= this.level)
            {
                return true;
            }

            return false;
        }
    }
}
