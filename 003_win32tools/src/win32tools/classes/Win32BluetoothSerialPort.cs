/*
 * Implements the serial driver contract over a Winsock RFCOMM stream socket, creating each native
 * buffer just before the call that uses it and destroying it in a finally block. openComPort
 * checks the address, starts Winsock, creates and connects the socket, and only then stores it in
 * the socket field. closeComPort clears that field first and then closes the socket and calls
 * WSACleanup. A non-null field is therefore the open state read by isOpen, checkOpen and
 * getConnectionHandle. Reads poll with select until a deadline, and writes loop until every byte
 * has been accepted. Timestamps from open, close, read and write feed the supervisor queries.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using basic.communication;
using compatibility;
using logger;

using win32tools.dlls;
using win32tools.parameter;

namespace win32tools.classes
{
	/// <summary>
	/// Serial communication over a Bluetooth RFCOMM socket (Winsock). The box address is the first
	/// entry of the port data: twelve hex digits without separators.
	/// </summary>
	public class Win32BluetoothSerialPort : SerialCommunicationDriver
	{
		/// <summary>
		/// Shared by all instances; Interlocked.Increment in the constructor gives each instance a
		/// distinct handle, starting at 1.
		/// </summary>
		private static int instance_counter = 0;

		private readonly int instance_handle;
		private readonly Win32_Ws2_32 ws2 = new Win32_Ws2_32();
		private readonly TelriNoLogger log = new TelriNoLogger(ModuleEnum.BasicSystem, typeof(Win32BluetoothSerialPort));

		/// <summary>
		/// Open and close change this under lock(this), while read, write and available take a
		/// snapshot through checkOpen without locking.
		/// </summary>
		private DWORD socket = null;
		private string port_name = null;

		private bool debugLoggingOn = false;
		private bool dataLoggingOn = false;

		/// <summary>
		/// These are times from JSystem.currentTimeMillis and stay 0 until the event first happens,
		/// or after resetSupervisorData.
		/// </summary>
		private long lastOpenTime = 0;
		private long lastCloseTime = 0;
		private long lastReadTime = 0;
		private long lastWriteTime = 0;
		private SupervisedThreadInfo lastOpenerThreadInfo = null;

		public Win32BluetoothSerialPort()
		{
			instance_handle = Interlocked.Increment(ref instance_counter);
		}

		public override void openComPort(SerialPortProvider port, int timeout)
		{
			openComPort(port, PARITY_NONE, DATABITS_8, STOPBITS_1, FLOWCONTROL_NONE, timeout);
		}

		public override void openComPort(SerialPortInfo port, int parity, int data_bits, int stop_bits, int flow_control, int timeout)
		{
			openComPort((SerialPortProvider)port, parity, data_bits, stop_bits, flow_control, timeout);
		}

		/// <summary>
		/// Parity, data bits, stop bits and flow control have no meaning for RFCOMM; the connect
		/// waits as long as the Bluetooth stack does.
		/// </summary>
		public override void openComPort(SerialPortProvider port, int parity, int data_bits, int stop_bits, int flow_control, int timeout)
		{
			// The lock is held for the whole open so that two threads cannot both pass the null
			// check and each connect a socket.
			lock (this) {
				if (socket != null) {
					throw new SerialCommunicationException(SerialCommunicationException.ERR_INVALID_STATE, "Port is already open");
				}
				string[] data = port.getPortData();
				string mac = (data != null && data.Length > 0) ? data[0] : null;
				// Twelve hex digits make six bytes, the size of a Bluetooth device address; for
				// example, "A1B2C3D4E5F6" passes and "A1:B2:C3:D4:E5:F6" fails on length.
				if (mac == null || mac.Length != 12 || !Win32Base.isHexDigits(mac)) {
					throw new SerialCommunicationException(SerialCommunicationException.ERR_INVALID_PARAMETER, "Invalid Bluetooth address: " + mac);
				}
				port_name = port.getPortName();
				// Supervisor data is recorded before connecting, so a failed open still updates
				// lastOpenTime and lastOpenerThreadInfo.
				lastOpenTime = JSystem.currentTimeMillis();
				lastOpenerThreadInfo = new SupervisedThreadInfo();
				lastOpenerThreadInfo.thread = Thread.CurrentThread;
				lastOpenerThreadInfo.thread_detected = true;
				lastOpenerThreadInfo.thread_running = true;

				P_WSADATA wsadata = P_WSADATA.create();
				try {
					// 0x0202 requests Winsock version 2.2.
					LONG res = ws2.wsaStartup(WORD.create(0x0202), wsadata);
					if (res.getValue() != 0) {
						throw new SerialCommunicationException(SerialCommunicationException.ERR_OPENING_COM_PORT, "WSAStartup failed, error " + res.getValue());
					}
				} finally {
					wsadata.destroy();
				}

				DWORD s = ws2.socket(LONG.create(Win32_Ws2_32.AF_BTH), LONG.create(Win32_Ws2_32.SOCK_STREAM), LONG.create(Win32_Ws2_32.BTHPROTO_RFCOMM));
				if (s.getValue() == Win32_Ws2_32.INVALID_SOCKET) {
					// Every failure after a successful WSAStartup reads the error first, then
					// undoes the steps taken so far (closesocket, wsaCleanup) before throwing.
					int err = s.getLastError();
					ws2.wsaCleanup();
					throw new SerialCommunicationException(SerialCommunicationException.ERR_OPENING_COM_PORT, "socket failed, error " + err);
				}

				P_SOCKADDR_BTH addr = P_SOCKADDR_BTH.create();
				try {
					// The structure is zeroed first so that unused fields are sent as 0. Port 0
					// lets the stack find the RFCOMM channel from the serial port service class
					// ID.
					addr.zeroMemory();
					addr.set_addressFamily((ushort)Win32_Ws2_32.AF_BTH);
					addr.get_btAddr().setValueAsString(mac);
					addr.get_serviceClassId().setValue(Win32_Ws2_32.SerialPortServiceClass_UUID);
					addr.set_port(0);
					LONG res = ws2.connect(s, addr, LONG.create(addr.getStructureSize()));
					if (res.getParamValue() == Win32_Ws2_32.SOCKET_ERROR) {
						int err = res.getLastError();
						ws2.closesocket(s);
						ws2.wsaCleanup();
						throw new SerialCommunicationException(SerialCommunicationException.ERR_OPENING_COM_PORT, "connect to " + mac + " failed, error " + err);
					}
				} finally {
					addr.destroy();
				}
				// Assigned only after connect succeeds, so a failed open leaves the port closed
				// and it can be retried.
				socket = s;
				logData(new WowSerialDataLogger(instance_handle, (int)s.getValue(), SerialPortDataLogType.OpenPort, port_name));
				if (debugLoggingOn) {
					log.info(LogLevel.Development, "openComPort", "connected to " + mac);
				}
			}
		}

		/// <summary>
		/// Closing a port that is not open does nothing.
		/// </summary>
		public override void closeComPort()
		{
			lock (this) {
				if (socket == null) {
					return;
				}
				DWORD s = socket;
				// Cleared before closesocket, so the port counts as closed even when closesocket
				// fails and the exception below is thrown; a second close then returns at once.
				socket = null;
				lastCloseTime = JSystem.currentTimeMillis();
				if (lastOpenerThreadInfo != null) {
					lastOpenerThreadInfo.thread_running = false;
				}
				logData(new WowSerialDataLogger(instance_handle, (int)s.getValue(), SerialPortDataLogType.ClosePort, port_name));
				DWORD res = ws2.closesocket(s);
				// Pairs with the WSAStartup call in openComPort.
				ws2.wsaCleanup();
				if (res.getValue() == Win32_Ws2_32.SOCKET_ERROR) {
					throw new SerialCommunicationException(SerialCommunicationException.ERR_CLOSING_COM_PORT, "closesocket failed, error " + res.getLastError());
				}
			}
		}

		public override void write(byte[] data, int timeout)
		{
			DWORD s = checkOpen();
			int sent = 0;
			// The buffer holds the whole array and has a size of at least 1, so an empty array
			// still gets a native buffer and the loop sends nothing. The timeout parameter is not
			// used.
			P_Byte buf = P_Byte.create((uint)Math.Max(1, data.Length), data);
			try {
				while (sent < data.Length) {
					if (sent > 0) {
						// After a partial send, the unsent tail is copied to the front of the
						// buffer. For example, with 10 bytes and 4 already sent, bytes 4 to 9 move
						// to the front and the next send passes a length of 6.
						buf.setValue(subArray(data, sent, data.Length - sent));
					}
					LONG res = ws2.send(s, buf, LONG.create(data.Length - sent), LONG.create(0));
					if (res.getValue() < 0) {
						throw new SerialCommunicationException(SerialCommunicationException.ERR_WRITING_COM_PORT, "send failed, error " + res.getLastError());
					}
					sent += res.getValue();
				}
			} finally {
				buf.destroy();
			}
			lastWriteTime = JSystem.currentTimeMillis();
			logData(new WowSerialDataLogger(instance_handle, (int)s.getValue(), SerialPortDataLogType.Write, data));
		}

		public override bool available(int timeout)
		{
			DWORD s = checkOpen();
			// select also reports a socket as readable when the peer has closed it, so true can
			// come before a read that throws.
			bool result = waitReadable(s, timeout);
			logData(new WowSerialDataLogger(instance_handle, (int)s.getValue(), SerialPortDataLogType.Available, result));
			return result;
		}

		/// <summary>
		/// Reads one byte; -1 when none arrived within the timeout.
		/// </summary>
		public override int read(int timeout)
		{
			// The timeout becomes maxTime, so it is in milliseconds like the deadline in the
			// overload below.
			byte[] b = read(1, timeout);
			if (b.Length == 0) {
				return -1;
			}
			return b[0];
		}

		/// <summary>
		/// Keeps reading until maxBytes have arrived or maxTime has passed; returns what arrived,
		/// which may be less than maxBytes, never null.
		/// </summary>
		public override byte[] read(int maxBytes, long maxTime)
		{
			DWORD s = checkOpen();
			List<byte> result = new List<byte>();
			// For example, with maxBytes 8 and maxTime 500: if 3 bytes arrive after 100 ms, the
			// next recv asks for at most 5 bytes and waits up to about 400 ms.
			long deadline = JSystem.currentTimeMillis() + maxTime;
			P_Byte buf = P_Byte.create((uint)Math.Max(1, maxBytes), null);
			try {
				while (result.Count < maxBytes) {
					long left = deadline - JSystem.currentTimeMillis();
					// When left is exactly 0, select still polls once with a zero timeout, so data
					// that is already queued is taken.
					if (left < 0 || !waitReadable(s, (int)left)) {
						break;
					}
					// The requested length is the count still missing, which never exceeds the
					// buffer size maxBytes; each recv writes from the buffer start.
					LONG res = ws2.recv(s, buf, LONG.create(maxBytes - result.Count), LONG.create(0));
					if (res.getValue() < 0) {
						throw new SerialCommunicationException(SerialCommunicationException.ERR_READING_COM_PORT, "recv failed, error " + res.getLastError());
					}
					// A return of 0 means the device closed the connection, which select reported
					// as readable.
					if (res.getValue() == 0) {
						throw new SerialCommunicationException(SerialCommunicationException.ERR_READING_COM_PORT, "Connection closed by the device");
					}
					result.AddRange(buf.getBytesAt(0, (uint)res.getValue()));
				}
			} finally {
				buf.destroy();
			}
			byte[] data = result.ToArray();
			// lastReadTime changes only when bytes arrived, so an empty poll does not count as
			// activity.
			if (data.Length > 0) {
				lastReadTime = JSystem.currentTimeMillis();
			}
			logData(new WowSerialDataLogger(instance_handle, (int)s.getValue(), SerialPortDataLogType.Read, data));
			return data;
		}

		/// <summary>
		/// Lists the Bluetooth devices in range as ports of this driver; other port types have
		/// none.
		/// </summary>
		public override SerialPortProvider[] enumSerialPorts(int port_type)
		{
			List<SerialPortProvider> result = new List<SerialPortProvider>();
			// port_type is a bit mask, so any value with the Bluetooth bit set triggers the device
			// search, whatever other bits it has.
			if ((port_type & SerialPortProvider.PORT_TYPE_BT) != 0) {
				foreach (BluetoothDeviceInfo info in new BluetoothDeviceFinder().listDevices(5500)) {
					result.Add(new BluetoothSerialPortProvider(info.getMac(), info.getName()));
				}
			}
			return result.ToArray();
		}

		public override bool isDebugLoggingOn()
		{
			return debugLoggingOn;
		}

		public override void setDebugLoggingOn(bool debugLoggingOn)
		{
			this.debugLoggingOn = debugLoggingOn;
		}

		public override bool isDataLoggingOn()
		{
			return dataLoggingOn;
		}

		public override void setDataLoggingOn(bool dataLoggingOn)
		{
			this.dataLoggingOn = dataLoggingOn;
		}

		public override bool supportsSupervisingFunctions()
		{
			return true;
		}

		public override void resetSupervisorData()
		{
			// Takes no lock and leaves the socket alone, so an open port stays open with its times
			// zeroed.
			lastOpenTime = 0;
			lastCloseTime = 0;
			lastReadTime = 0;
			lastWriteTime = 0;
			lastOpenerThreadInfo = null;
		}

		public override long getLastOpenTime()
		{
			return lastOpenTime;
		}

		public override long getLastCloseTime()
		{
			return lastCloseTime;
		}

		public override long getLastReadTime()
		{
			return lastReadTime;
		}

		public override long getLastWriteTime()
		{
			return lastWriteTime;
		}

		public override bool isOpen()
		{
			return socket != null;
		}

		/// <summary>
		/// A read or write that never happened counts from the last open.
		/// </summary>
		public override bool hasActiveCommunication(bool check_write, bool check_read, int timespan)
		{
			// Example: with timespan 10000 at time 50000, since is 40000. If the port was opened
			// at 45000 with no write, max(0, 45000) >= 40000, so the write check counts as active.
			// With neither flag set, the result is false.
			long since = JSystem.currentTimeMillis() - timespan;
			bool active = false;
			if (check_write) {
				active |= Math.Max(lastWriteTime, lastOpenTime) >= since;
			}
			if (check_read) {
				active |= Math.Max(lastReadTime, lastOpenTime) >= since;
			}
			if (lastOpenerThreadInfo != null) {
				// The result is also stored on the opener's thread info for the supervisor to
				// read.
				lastOpenerThreadInfo.activity_detected = active;
			}
			return active;
		}

		public override SupervisedThreadInfo getLastOpenerThreadInfo()
		{
			return lastOpenerThreadInfo;
		}

		public override int getInstanceHandle()
		{
			return instance_handle;
		}

		/// <summary>
		/// The socket handle, 0 while the port is closed.
		/// </summary>
		public override long getConnectionHandle()
		{
			// The field is read once, so a close in another thread between the null check and
			// getValue cannot leave a null to dereference.
			DWORD s = socket;
			return (s == null) ? 0 : s.getValue();
		}

		private DWORD checkOpen()
		{
			DWORD s = socket;
			if (s == null) {
				throw new SerialCommunicationException(SerialCommunicationException.ERR_INVALID_STATE, "Port is not open");
			}
			// Callers use this snapshot, not the field, for the rest of their operation.
			return s;
		}

		/// <summary>
		/// select() on the one socket; true when data (or the peer's close) can be read.
		/// </summary>
		private bool waitReadable(DWORD s, int timeout)
		{
			P_fd_set readfds = P_fd_set.create(1);
			P_timeval tv = P_timeval.create();
			try {
				// An fd_set with a single entry holding this socket.
				readfds.set_fd_count(1);
				readfds.set_fd_array(0, (int)s.getValue());
				// The milliseconds are split into seconds and microseconds; for example, 2500
				// becomes 2 s and 500000 µs.
				tv.set_tv_sec(timeout / 1000);
				tv.set_tv_usec((timeout % 1000) * 1000);
				LONG res = ws2.select(LONG.create(0), readfds, null, null, tv);
				if (res.getValue() < 0) {
					throw new SerialCommunicationException(SerialCommunicationException.ERR_AVAILABLE_COM_PORT, "select failed, error " + res.getLastError());
				}
				// select returns the number of ready sockets, here 0 on timeout or 1.
				return res.getValue() > 0;
			} finally {
				readfds.destroy();
				tv.destroy();
			}
		}

		private void logData(WowSerialDataLogger record)
		{
			// Callers build the record even when data logging is off; only writing it to the log
			// is skipped here.
			if (dataLoggingOn) {
				log.data(LogLevel.Development, "serial_data", record);
			}
		}

		private static byte[] subArray(byte[] data, int offset, int count)
		{
			byte[] result = new byte[count];
			Array.Copy(data, offset, result, 0, count);
			return result;
		}
	}
}
