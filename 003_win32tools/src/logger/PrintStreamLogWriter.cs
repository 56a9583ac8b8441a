/*
 * Simple print stream log writer
 */


using System;
using System.IO;

namespace logger
{
    /// <summary>
    /// Log writer that sends each line to a caller-supplied TextWriter and records whether any
    /// write failed.
    /// </summary>
    public class PrintStreamLogWriter : TelriNoLogWriter
    {
        private TextWriter outStream;
        private bool hasError = false;

        /// <summary>
        /// A null outStream is accepted here. The first writeLine then throws inside its try block,
        /// so the line is lost and hasError becomes true.
        /// </summary>
        public PrintStreamLogWriter(TextWriter outStream)
        {
            this.outStream = outStream;
        }

        // ******************************

        public bool hasFatalError()
        {
            return this.hasError;
        }

        public void writeLine(String line)
        {
            try
            {
                this.outStream.WriteLine(line);
            }
            catch
            {
                // Once set, hasError is never cleared, so hasFatalError stays true even if later
                // writes succeed.
                this.hasError = true;
            }
        }

        public FileInfo getTargetFile()
        {
            return null;
        }
    }
}
