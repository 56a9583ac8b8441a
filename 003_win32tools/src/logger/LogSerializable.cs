/*
 * Contract for objects that append their log text to a StringBuilder, with a serializer version.
 */
using System.Text;
namespace logger {
	public interface LogSerializable {
		void serializeTo(LogLevel level, StringBuilder target);
		int getSerializerVersion();
	}
}
