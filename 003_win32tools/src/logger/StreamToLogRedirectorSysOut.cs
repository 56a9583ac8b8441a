/*
 * A redirector for the system out stream to the log
 */
using System;
using System.IO;
using System.Text;

namespace logger
{
    /// <summary>
    /// TextWriter that buffers characters and passes each finished line to
    /// TelriNoLogger.logSystemOut.
    /// </summary>
    public class StreamToLogRedirectorSysOut : TextWriter
    {
        private StringBuilder sb = new StringBuilder();
        private Encoding encoding = Encoding.ASCII;

        /// <summary>
        /// A '\n' flushes the buffer as one log entry and empties it, and '\r' is ignored. An
        /// unterminated final line is never passed on unless a newline follows.
        /// </summary>
        public override void Write(Char ch)
        {
            if (ch == '\r')
            {
                return;
            }

            if (ch == '\n')
            {
                TelriNoLogger.logSystemOut(this.sb.ToString());
                this.sb.Clear();
            }
            else
            {
                this.sb.Append(ch);
            }
        }

        public override Encoding Encoding
        {
            get
            {
                return this.encoding;
            }
        }
    }
}
