/*
 * Records one serial-port event (an instance handle, a handle, an event type) plus at most one
 * payload, a port name, a byte buffer or a flag, chosen by the constructor used. serializeTo
 * writes it as a brace-delimited, comma-separated record through LogSerializerTools and adds only
 * the payload fields that were set.
 */
using System;
using System.Text;

using basic;
using basic.communication;

namespace logger
{
	public class WowSerialDataLogger : LogSerializable
	{
		private int instance_handle;
		private int handle;
		private SerialPortDataLogType type;
		private byte[] data;
		private string portName;
		/// <summary>
		/// Nullable so that "no flag" is told apart from false; only the bool constructor sets it.
		/// </summary>
		private bool? flag;

		public WowSerialDataLogger(int instance_handle, int handle, SerialPortDataLogType type, String portName)
		{
			this.instance_handle = instance_handle;
			this.handle = handle;
			this.type = type;
			this.portName = portName;
			this.data = null;
			this.flag = null;
		}

		public WowSerialDataLogger(int instance_handle, int handle, SerialPortDataLogType type, bool flag)
		{
			this.instance_handle = instance_handle;
			this.handle = handle;
			this.type = type;
			this.portName = null;
			this.data = null;
			this.flag = flag;
		}

		public WowSerialDataLogger(int instance_handle, int handle, SerialPortDataLogType type, byte[] data)
		{
			this.instance_handle = instance_handle;
			this.handle = handle;
			this.type = type;
			this.data = data;
			this.portName = null;
			this.flag = null;
		}

		/// <summary>
		/// Each optional field writes its comma first, so the record never ends with a stray comma.
		/// </summary>
		public void serializeTo(LogLevel level, StringBuilder target)
		{
			target.Append('{');
			LogSerializerTools.writeValue(target, "type", type.ToString());
			target.Append(',');
			LogSerializerTools.writeValue(target, "instance", instance_handle);
			target.Append(',');
			LogSerializerTools.writeValue(target, "handle", handle);
			if (portName != null)
			{
				target.Append(',');
				LogSerializerTools.writeValue(target, "portName", portName);
			}
			// A byte payload gives three fields: length, hex dump and ASCII dump; an empty array
			// still writes them, with length 0.
			if (data != null)
			{
				target.Append(',');
				LogSerializerTools.writeValue(target, "data.length", data.Length);
				target.Append(',');
				String hexdump = LogSerializerTools.formatHexDump(data);
				LogSerializerTools.writeValue(target, "data.hexdump", hexdump);
				target.Append(',');
				String asciidump = LogSerializerTools.formatAsciiDump(data);
				LogSerializerTools.writeValue(target, "data.asciidump", asciidump);
			}
			if (flag.HasValue)
			{
				target.Append(',');
				LogSerializerTools.writeValue(target, "flag", flag.Value);
			}
			target.Append('}');
		}

		public int getSerializerVersion()
		{
			return 0;
		}
	}
}
