/*
 * Holds the list of expected Bluetooth devices, each keyed by its lowercased MAC, and answers
 * lookups and pass checks over that list. Callers fill it through the addDevice overloads, which
 * differ only in whether they supply a state and the mandatory and eobd flags.
 * BluetoothDeviceFinder.updateAvailabilityInfo then rewrites the state of every entry that is not
 * Connected. Both checks count an entry as satisfied only when its state is Found or Connected.
 */
using System;
using System.Collections.Generic;

namespace basic.communication
{
    public class BluetoothDeviceAvailabilityInfo
    {
        /// <summary>
        /// Public and shared by reference: BluetoothDeviceFinder iterates it and changes item
        /// states in place. Duplicate MACs are not rejected, and the lookups return the first
        /// match.
        /// </summary>
        public List<BluetoothDeviceAvailabilityItem> devices;

        public  BluetoothDeviceAvailabilityInfo()
        {
            this.devices = new List<BluetoothDeviceAvailabilityItem>();
        }

        public void addDevice(string mac, int id, String name, BluetoothConnectionState state)
        {
            this.devices.Add(new BluetoothDeviceAvailabilityItem(state, id, name, mac));
        }

        public void addDevice(String mac, int id, String name, bool eobdDevice)
        {
            this.devices.Add(new BluetoothDeviceAvailabilityItem(id, name, mac, eobdDevice));
        }

        public void addDevice(String mac, int id, String name, BluetoothConnectionState state, bool mandatory, bool eobdDevice)
        {
            this.devices.Add(new BluetoothDeviceAvailabilityItem(state, id, name, mac, mandatory, eobdDevice));
        }

        /// <summary>
        /// Returns null when no entry matches.
        /// </summary>
        public BluetoothDeviceAvailabilityItem getAvailability(String mac)
        {

            foreach (BluetoothDeviceAvailabilityItem item in devices)
            {
                // mac.Equals is case-sensitive and stored MACs are lowercased, so an upper-case
                // argument never matches. A null mac throws.
                if (mac.Equals(item.mac))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// A null result means the MAC is not listed, which keeps that case apart from any real
        /// state such as Unknown.
        /// </summary>
        public BluetoothConnectionState? getConnectionState(String mac)
        {
            foreach (BluetoothDeviceAvailabilityItem item in this.devices)
            {
                if (mac.Equals(item.mac))
                {
                    return item.state;
                }
            }

            return null;
        }

        /// <summary>
        /// Entries that are not mandatory are skipped, so an empty list or one with no mandatory
        /// entries yields true.
        /// </summary>
        public bool mandatoryDevicesOK()
        {
            foreach (BluetoothDeviceAvailabilityItem item in this.devices)
            {
                if (item.mandatory)
                {
                    switch (item.state)
                    {
                        case BluetoothConnectionState.Found:
                            {
                                break;
                            }

                        case BluetoothConnectionState.Connected:
                            {
                                break;
                            }

                        default:
                            {
                                return false;
                            }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Same test as mandatoryDevicesOK but over every entry. Any Unknown or NotFound entry
        /// makes it false, and an empty list yields true.
        /// </summary>
        public bool allDevicesOK()
        {
            foreach (BluetoothDeviceAvailabilityItem item in this.devices)
            {
                switch (item.state)
                {
                    case BluetoothConnectionState.Found:
                        {
                            break;
                        }

                    case BluetoothConnectionState.Connected:
                        {
                            break;
                        }

                    default:
                        {
                            return false;
                        }
                }
            }
            return true;
        }
    }
}
