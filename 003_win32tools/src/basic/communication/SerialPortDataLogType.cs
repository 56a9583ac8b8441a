/*
 * Names the serial port events that a data log entry can record.
 */
namespace basic.communication{

	public enum SerialPortDataLogType {
		OpenPort,
		ClosePort,
		Write,
		Read,
		ReadBuffer,
		Available,
		AvailableRaw
	}

}
