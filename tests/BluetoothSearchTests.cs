/*
 * Runs BluetoothDeviceFinder against the simulated radio behind the Win32_BthProps stub. The
 * radio's pairing flags and handle set are static, so each test first sets remembered and
 * authenticated itself, because connecting and removing a device change them. Each test then
 * checks that every handle a search opened was closed again. The tests rely on the assembly
 * running its tests one after another, so that no other test touches the shared radio state
 * meanwhile.
 */
using System;
using System.Collections.Generic;

using basic.communication;
using stubs;
using Xunit;

namespace WgaTests
{
    /// <summary>
    /// Job 29: the Bluetooth device search through BluetoothDeviceFinder on the simulated radio.
    /// </summary>
    public class BluetoothSearchTests
    {
        [Fact]
        public void ListDevicesFindsTheBox()
        {
            SimulatedBluetoothRadio.remembered = true;
            SimulatedBluetoothRadio.authenticated = true;
            // The argument 5500 does not hold the test up, since the stub's device search returns
            // at once.
            List<BluetoothDeviceInfo> devices = new BluetoothDeviceFinder().listDevices(5500);
            BluetoothDeviceInfo box = Assert.Single(devices);
            Assert.Equal(DriverTests.BOX, box.getMac());
            Assert.Equal("WGA3", box.getName());
            Assert.True(box.getRemembered());
            Assert.True(box.getAuthenticated());
            Assert.Equal(SimulatedBluetoothRadio.BOX_CLASS_OF_DEVICE, box.getDeviceClass());
            // The stub refreshes lastSeen only when a search asks for an inquiry of unknown
            // devices, so this date check also shows that the finder asks for one.
            Assert.Equal(DateTime.Now.Date, box.getLastSeen().Value.Date);
            Assert.Empty(SimulatedBluetoothRadio.openHandles);
        }

        [Fact]
        public void AvailabilityFindsTheBoxAndRemovesItsPairing()
        {
            SimulatedBluetoothRadio.remembered = true;
            SimulatedBluetoothRadio.authenticated = true;
            BluetoothDeviceFinder finder = new BluetoothDeviceFinder();

            BluetoothDeviceAvailabilityInfo connected = new BluetoothDeviceAvailabilityInfo();
            connected.addDevice("0012F3306A51", 1, "WGA3", BluetoothConnectionState.Connected);
            // The box is already marked Connected in the info, and the update must leave it so
            // without removing the pairing, as the listing after it shows.
            finder.updateAvailabilityInfo(connected, "");
            Assert.Equal(BluetoothConnectionState.Connected, connected.getConnectionState(DriverTests.BOX));
            Assert.True(finder.listDevices(5500)[0].getRemembered());

            BluetoothDeviceAvailabilityInfo info = new BluetoothDeviceAvailabilityInfo();
            info.addDevice("0012F3306A51", 1, "WGA3", true);
            info.addDevice("001122334455", 2, "other", true);
            // The box is now only offered as available. After the update it is Found, and the
            // other address, which the stub radio never lists, is NotFound. The pairing is gone,
            // which in the stub only bluetoothRemoveDevice does. listDevices still yields an
            // element 0 because the stub lists the box on an inquiry whether paired or not.
            finder.updateAvailabilityInfo(info, "WGA3");
            Assert.Equal(BluetoothConnectionState.Found, info.getConnectionState(DriverTests.BOX));
            Assert.Equal(BluetoothConnectionState.NotFound, info.getConnectionState("001122334455"));
            Assert.True(info.getAvailability(DriverTests.BOX).mandatory);
            Assert.False(finder.listDevices(5500)[0].getRemembered());
            Assert.Empty(SimulatedBluetoothRadio.openHandles);
        }
    }
}
