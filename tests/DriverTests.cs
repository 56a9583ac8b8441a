/*
 * Exercises the serial driver a BluetoothSerialPortProvider hands out, over the Winsock stub and
 * the simulated box. The tests cover opening, writing a request, reading its framed reply and
 * closing, as well as the failures for malformed or absent addresses, empty timed reads and a
 * closed port. Each test builds its own provider and driver. The connection count of the simulated
 * radio is static and is checked after the failed opens.
 */
using System;
using System.Threading;

using basic.communication;
using win32tools.classes;
using Xunit;

namespace WgaTests
{
    /// <summary>
    /// Job 28: the Bluetooth serial driver through BluetoothSerialPortProvider, against the
    /// simulated box behind the off-Windows stand-in.
    /// </summary>
    public class DriverTests
    {
        /// <summary>
        /// BluetoothSearchTests reuses this lower-case form and expects the finder to report the
        /// box's MAC exactly so, while the availability entries there are given in upper case.
        /// </summary>
        public const string BOX = "0012f3306a51";

        // GET_GAS_VALUES on channel 0x50: 02 50 00 01 41 41
        private static readonly byte[] GET_GAS_VALUES = { 0x02, 0x50, 0x00, 0x01, 0x41, 0x41 };

        [Fact]
        public void OpenWriteReadClose()
        {
            // Records go to a StringWriter at Development level so the OpenPort, write and
            // ClosePort records can be searched. Writer and level are put back to their defaults
            // before the checks, so a failing assertion does not leave later tests logging here.
            System.IO.StringWriter log = new System.IO.StringWriter();
            logger.TelriNoLogger.setLogWriter(new logger.PrintStreamLogWriter(log));
            logger.TelriNoLogger.setLogLevel(logger.LogLevel.Development);
            BluetoothSerialPortProvider port = new BluetoothSerialPortProvider(BOX, "WGA3");
            port.setDataLoggingOn(true);
            SerialCommunicationDriver driver = port.getDriver();
            driver.openComPort(port, 1000);
            Assert.True(driver.isOpen());
            driver.write(GET_GAS_VALUES, 2000);
            Assert.True(driver.available(1000));
            // A reply starts with 02 50 and a two-byte length, high byte first, so the first read
            // asks for exactly these four bytes.
            byte[] header = driver.read(4, 2000);
            Assert.Equal(new byte[] { 0x02, 0x50 }, new byte[] { header[0], header[1] });
            // The error reply in ReadTimesOutWithWhatArrived has length bytes 00 04, giving len 4.
            // Then 4 + 1 = 5 bytes follow, the payload and one trailing byte.
            int len = header[2] * 256 + header[3];
            byte[] rest = driver.read(len + 1, 500);
            Assert.Equal(len + 1, rest.Length);
            // Payload byte 1 echoes the command byte 0x41 of the request, as 7F does in the error
            // reply further down.
            Assert.Equal(0x41, rest[1]);
            Assert.Same(driver, port.getLastCreatedDriver());
            Assert.True(driver.hasActiveCommunication(true, true, 10000));
            driver.closeComPort();
            // The second close on an already closed port must not throw.
            driver.closeComPort();
            Assert.False(driver.isOpen());
            logger.TelriNoLogger.setLogWriter(new logger.SystemOutLogWriter());
            logger.TelriNoLogger.setLogLevel(logger.LogLevel.User);
            string records = log.ToString();
            Assert.Contains("{type:\"OpenPort\",instance:" + driver.getInstanceHandle(), records);
            Assert.Contains(",data.length:6,data.hexdump:\"02 50 00 01 41 41\"", records);
            Assert.Contains("{type:\"ClosePort\"", records);

            // Enumeration works on the closed driver. With the Bluetooth and USB flags it yields
            // only the simulated box, whose port data is its address, and with the plain serial
            // flag it yields nothing.
            SerialPortProvider[] ports = driver.enumSerialPorts(SerialPortProvider.PORT_TYPE_BT | SerialPortProvider.PORT_TYPE_USB);
            Assert.Equal(new[] { BOX }, Assert.Single(ports).getPortData());
            Assert.Empty(driver.enumSerialPorts(SerialPortProvider.PORT_TYPE_SERIAL));
        }

        /// <summary>
        /// Opens a fresh driver on mac, requires the open to throw and leave the port closed, and
        /// returns the exception's id.
        /// </summary>
        private static int openError(string mac)
        {
            BluetoothSerialPortProvider port = new BluetoothSerialPortProvider(mac, "WGA3");
            SerialCommunicationDriver driver = port.getDriver();
            SerialCommunicationException e = Assert.Throws<SerialCommunicationException>(() => driver.openComPort(port, 1000));
            Assert.False(driver.isOpen());
            return e.getID();
        }

        [Fact]
        public void OpenFailsForMalformedOrAbsentAddress()
        {
            // Colons or a non-hex digit make the address invalid as a parameter. A well-formed
            // address the radio does not answer fails as an open error, coming from the stub's
            // WSAETIMEDOUT.
            Assert.Equal(SerialCommunicationException.ERR_INVALID_PARAMETER, openError("00:12:f3:30:6a:51"));
            Assert.Equal(SerialCommunicationException.ERR_INVALID_PARAMETER, openError("0012f3306a5x"));
            Assert.Equal(SerialCommunicationException.ERR_OPENING_COM_PORT, openError("001122334455"));
            // The stub counts a connection only on a successful connect, so none of the failed
            // opens may leave one behind.
            Assert.Equal(0, stubs.SimulatedBluetoothRadio.openConnections);
        }

        [Fact]
        public void ReadTimesOutWithWhatArrived()
        {
            BluetoothSerialPortProvider port = new BluetoothSerialPortProvider(BOX, "WGA3");
            SerialCommunicationDriver driver = port.getDriver();
            driver.openComPort(port, 1000);
            try {
                // Nothing has been sent, so nothing is queued. available(100) is false and the
                // single-byte read gives -1 once its timeout has passed.
                Assert.False(driver.available(100));
                Assert.Equal(-1, driver.read(100));
                DateTime start = DateTime.Now;
                // A timed read returns what arrived, here nothing, only after waiting out its
                // timeout. The 290 ms bound leaves room for clock granularity around the 300 ms.
                Assert.Empty(driver.read(4, 300));
                Assert.True((DateTime.Now - start).TotalMilliseconds >= 290);
                driver.write(GET_GAS_VALUES, 2000);
                // Asking for 1000 bytes returns the whole reply once the 300 ms pass: 4 header
                // bytes, len payload bytes and one trailing byte make len + 5.
                byte[] all = driver.read(1000, 300);
                Assert.Equal(all[2] * 256 + all[3] + 5, all.Length);
                // a command the box does not know: PCCOMM_ERR_ParameterInvalidCommand (2105)
                driver.write(new byte[] { 0x02, 0x50, 0x00, 0x01, 0x7F, 0x7F }, 2000);
                // Length 00 04 is followed by the payload 00 7F 08 39 and one trailing byte. 7F
                // echoes the command, and 0x0839 is 2105, high byte first.
                Assert.Equal(new byte[] { 0x02, 0x50, 0x00, 0x04, 0x00, 0x7F, 0x08, 0x39, 0xC0 }, driver.read(9, 1000));
            } finally {
                driver.closeComPort();
            }
            // After the close a read fails at once with ERR_INVALID_STATE instead of timing out.
            Assert.Equal(SerialCommunicationException.ERR_INVALID_STATE,
                Assert.Throws<SerialCommunicationException>(() => driver.read(4, 100)).getID());
        }

        /// <summary>
        /// Job 31: a Winsock error code turns into its system text through the Kernel32 binding.
        /// </summary>
        [Fact]
        public void WinExceptionTellsTheSystemText()
        {
            // 10060 is in the Kernel32 stub's message table, so its text follows the code after a
            // colon, without the line break formatMessage appends. 4711 is not there, so
            // formatMessage gives 0 and the message ends at the code.
            Assert.Equal("WinException when calling 'connect', Win32 ErrorCode 10060: A connection attempt failed because the connected party did not properly respond after a period of time.",
                new win32tools.WinException("connect", 10060).getMessage());
            Assert.Equal("WinException when calling 'connect', Win32 ErrorCode 4711", new win32tools.WinException("connect", 4711).getMessage());
        }
    }
}
