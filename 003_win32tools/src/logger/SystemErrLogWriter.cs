/*
 * A simple Error Out log writer
 */

using System;
using System.IO;

namespace logger
{
    /// <summary>
    /// Log writer that prints each line to Console.Error and remembers whether any write has
    /// failed.
    /// </summary>
    public class SystemErrLogWriter : TelriNoLogWriter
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
                Console.Error.WriteLine(line);
            }
            catch
            {
                // The flag never resets. Once a write throws, hasFatalError reports true for the
                // life of this writer, though later writes are still attempted.
                this.hasError = true;
            }
        }

        public FileInfo getTargetFile()
        {
            return null;
        }
    }
}
