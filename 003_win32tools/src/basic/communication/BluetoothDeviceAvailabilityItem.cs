/*
 * Mutable record for one expected Bluetooth device: connection state, id, display name, MAC and
 * two flags. Every constructor lowercases the MAC so it matches the lowercased MACs of scan
 * results; a null MAC throws. Constructors that omit a flag set it to false, and the id-first
 * constructor starts the state as Unknown.
 */
using System;

namespace basic.communication
{
    public class BluetoothDeviceAvailabilityItem
    {
        public BluetoothConnectionState state;
        public int id;
        public String name;
        public String mac;
        public bool mandatory;
        public bool eobdDevice;

        public BluetoothDeviceAvailabilityItem(BluetoothConnectionState state, int id, String name, String mac)
        {
            this.state = state;
            this.name = name;
            this.id = id;
            this.mac = mac.ToLower();
            this.mandatory = false;
            this.eobdDevice = false;
        }


        public BluetoothDeviceAvailabilityItem(BluetoothConnectionState state, int id, String name, String mac, Boolean mandatory, Boolean eobdDevice)
        {
            this.state = state;
            this.id = id;
            this.name = name;
            this.mac = mac.ToLower();
            this.mandatory = mandatory;
            this.eobdDevice = eobdDevice;
        }


        public BluetoothDeviceAvailabilityItem(int id, String name, String mac, Boolean eobdDevice)
        {
            this.state = BluetoothConnectionState.Unknown;
            this.id = id;
            this.name = name;
            this.mac = mac.ToLower();
            this.mandatory = false;
            this.eobdDevice = eobdDevice;
        }
    }
}
