/*
 * A simple System Out log writer
 */

using System;
using System.IO;

namespace logger
{
    /// <summary>
    /// Log writer that prints each line to Console.Out and records write failures.
    /// </summary>
    public class SystemOutLogWriter : TelriNoLogWriter
    {
        private bool hasError = false;

        // ******************************

        public bool hasFatalError()
        {
            return this.hasError;
        }

        public void writeLine(String line)
        {
            try
            {
                Console.WriteLine(line);
            }
            catch
            {
                // hasError is sticky: after one failed write, hasFatalError stays true even if
                // later writes succeed.
                this.hasError = true;
            }
        }

        public FileInfo getTargetFile()
        {
            return null;
        }
    }
}
