/*
 * Immutable snapshot of one device reported by a Bluetooth scan: MAC, class of device, the
 * connected, remembered and authenticated flags, optional last-seen and last-used times, and the
 * name. The constructor lowercases the MAC so BluetoothDeviceFinder can match it against the
 * lowercased MACs of BluetoothDeviceAvailabilityItem; a null MAC throws. The other members are
 * plain getters.
 */
using System;

namespace basic.communication {
    public class BluetoothDeviceInfo {

        private String mac;
        private int device_class;
        private bool connected;
        private bool remembered;
        private bool authenticated;
        /// <summary>
        /// Null when the scan reported no usable time; the same holds for last_used.
        /// </summary>
        private DateTime? last_seen;
        private DateTime? last_used;
        private String name;

        public BluetoothDeviceInfo(String mac, int device_class, bool connected, bool remembered, bool authenticated, 
            DateTime? last_seen, DateTime? last_used, String name) {

            this.mac = mac.ToLower();
            this.device_class = device_class;
            this.connected = connected;
            this.remembered = remembered;
            this.authenticated = authenticated;
            this.last_seen = last_seen;
            this.last_used = last_used;
            this.name = name;
        }


        public String getMac() {
            return this.mac;
        }
        public int getDeviceClass() {
            return this.device_class;
        }
        public bool getConnected() {
            return this.connected;
        }
        public bool getRemembered() {
            return this.remembered;
        }
        public bool getAuthenticated() {
            return this.authenticated;
        }
        public DateTime? getLastSeen() {
            return this.last_seen;
        }
        public DateTime? getLastUsed() {
            return this.last_used;
        }
        public String getName() {
            return this.name;
        }
    }
}
