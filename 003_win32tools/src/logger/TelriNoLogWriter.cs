/*
 * Contract for a line-based log sink that also reports fatal errors and its target file.
 */
using System.IO;

namespace logger{
	public interface TelriNoLogWriter {

		void writeLine(string line);
		bool hasFatalError();
		FileInfo getTargetFile();

	}
}
