/*
 * Describes a Bluetooth serial port known by a MAC address and hands out Win32BluetoothSerialPort
 * drivers for it.
 */
using basic;
using basic.communication;

namespace win32tools.classes
{
	public class BluetoothSerialPortProvider : SerialPortInfo
	{
		public BluetoothSerialPortProvider(string mac, string name) : base(8, name, new string[] { mac }, typeof(Win32BluetoothSerialPort))
		{ }

		/// <summary>
		/// Each call builds a new driver, copies the logging switches into it and replaces
		/// last_created_driver.
		/// </summary>
		public override SerialCommunicationDriver getDriver()
		{
			Win32BluetoothSerialPort port = new Win32BluetoothSerialPort();
			if (isDataLoggingOn())
			{
				port.setDataLoggingOn(true);
			}
			if (isDebugLoggingOn())
			{
				port.setDebugLoggingOn(true);
			}
			last_created_driver = port;
			return port;
		}
	}
}
