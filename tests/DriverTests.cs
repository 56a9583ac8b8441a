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
        public const string BOX = "0012f3306a51";

        // GET_GAS_VALUES on channel 0x50: 02 50 00 01 41 41
        private static readonly byte[] GET_GAS_VALUES = { 0x02, 0x50, 0x00, 0x01, 0x41, 0x41 };

        [Fact]
        public void OpenWriteReadClose()
        {
            BluetoothSerialPortProvider port = new BluetoothSerialPortProvider(BOX, "WGA3");
            SerialCommunicationDriver driver = port.getDriver();
            driver.openComPort(port, 1000);
            Assert.True(driver.isOpen());
            driver.write(GET_GAS_VALUES, 2000);
            Assert.True(driver.available(1000));
            byte[] header = driver.read(4, 2000);
            Assert.Equal(new byte[] { 0x02, 0x50 }, new byte[] { header[0], header[1] });
            int len = header[2] * 256 + header[3];
            byte[] rest = driver.read(len + 1, 500);
            Assert.Equal(len + 1, rest.Length);
            Assert.Equal(0x41, rest[1]);
            Assert.Same(driver, port.getLastCreatedDriver());
            Assert.True(driver.hasActiveCommunication(true, true, 10000));
            driver.closeComPort();
            driver.closeComPort();
            Assert.False(driver.isOpen());
        }
    }
}
