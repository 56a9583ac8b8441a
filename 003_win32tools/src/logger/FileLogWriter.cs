/*
 * A disk based log writer
 */

using System;
using System.IO;

namespace logger
{
    /// <summary>
    /// Log writer that appends each line to a disk file through a StreamWriter. If opening the file
    /// fails, the exception is swallowed and the writer is left without a stream. From then on,
    /// every writeLine call is dropped silently.
    /// </summary>
    public class FileLogWriter : TelriNoLogWriter
    {
        private FileStream output;

        private StreamWriter printStream;

        private FileInfo targetFile = null;

        public FileLogWriter(FileInfo logFile, bool append)
        {
            try
            {
                // With append, existing content is kept and lines go to the end. Otherwise
                // FileMode.Create makes a new file or truncates an existing one to empty.
                FileMode openMode;
                if (append)
                {
                    openMode = FileMode.Append;
                }
                else
                {
                    openMode = FileMode.Create;
                }

                // A null logFile opens nothing, so getTargetFile returns null and every line is
                // dropped.
                if (logFile != null)
                {
                    this.targetFile = logFile;
                    this.output = new FileStream(logFile.FullName, openMode);
                    this.printStream = new StreamWriter(this.output);
                    // Every line goes to the file as it is written.
                    this.printStream.AutoFlush = true;
                }
            }
            catch
            {
            }
        }

        // ***************************

        public bool hasFatalError()
        {
            // Always false here: failed opens and failed writes are not recorded, unlike the
            // console and TextWriter writers.
            return false;
        }

        public void writeLine(String line)
        {
            try
            {
                // Any exception, including the one raised when no stream was opened, is caught,
                // and the line is lost.
                this.printStream.WriteLine(line);
            }
            catch
            {
            }
        }

        public FileInfo getTargetFile()
        {
            return this.targetFile;
        }
    }
}
