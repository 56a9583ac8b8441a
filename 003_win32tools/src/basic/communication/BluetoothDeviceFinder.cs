/*
 * Scans for Bluetooth devices through the Windows Bluetooth API wrappers and marks expected
 * devices as found or not found. updateAvailabilityInfo collects the MACs of entries that are not
 * Connected and calls listDevices. listDevices first walks only remembered devices, removing the
 * pairing for those MACs, then runs a full inquiry; each non-connected entry is then set to Found
 * or NotFound by MAC. addBluetoothRadios enumerates every local radio, and for each one
 * addBluetoothDevices appends the devices it reports to the shared result list. Native handles and
 * parameter buffers are released in finally blocks, and WinException is logged rather than
 * rethrown, so a failed scan yields an empty or partial list.
 */
using System;
using System.Collections.Generic;
using System.Text;

using logger;

using win32tools;
using win32tools.parameter;
using win32tools.dlls;


namespace basic.communication
{
    public class BluetoothDeviceFinder {

        private TelriNoLogger log;
        private Win32_Kernel32 kernel = new Win32_Kernel32();
        private Win32_BthProps bthProps = new Win32_BthProps();


        public BluetoothDeviceFinder() {
            this.log = new TelriNoLogger(ModuleEnum.BasicSystem, this.GetType());
        }


        /// <summary>
        /// necessaryDevice is only compared with the empty string. Any other value makes every
        /// non-connected eobd entry mandatory, which mandatoryDevicesOK later enforces. Entries
        /// already Connected keep their state and flags.
        /// </summary>
        public void updateAvailabilityInfo(BluetoothDeviceAvailabilityInfo availability_info, String necessaryDevice) {

            // Suche bluetooth devices und schau ob sie die gesuchten dabei haben
            List<String> delete_remembered_macs = new List<string>();

            // Koppelungen löschen
            foreach (BluetoothDeviceAvailabilityItem item in availability_info.devices) {
                // Connected entries stay out of the removal list, so their remembered pairing is
                // left in place.
                if (BluetoothConnectionState.Connected != item.state) {
                    delete_remembered_macs.Add(item.mac);
                }
            }

            // Devices finden
            List<BluetoothDeviceInfo> device_infos = this.listDevices(delete_remembered_macs, 5500);
            // Matching works because both sides are lowercase: items lowercase their MAC in their
            // constructors, and BluetoothDeviceInfo does the same in its constructor.
            foreach (BluetoothDeviceAvailabilityItem item in availability_info.devices) {
                if (BluetoothConnectionState.Connected != item.state) {
                    BluetoothDeviceInfo deviceInfo = this.getInfoForMac(item.mac, device_infos);
                    if (deviceInfo != null) {
                        // Found only means the MAC appeared in this scan; it does not mean
                        // connected.
                        item.state = BluetoothConnectionState.Found;
                    } else {
                        item.state = BluetoothConnectionState.NotFound;
                    }

                    if (necessaryDevice != "") {
                        if (item.eobdDevice) item.mandatory = true;
                    }
                }
            }
        }


        /// <summary>
        /// Linear search by exact MAC; returns null when the device was not reported.
        /// </summary>
        private BluetoothDeviceInfo getInfoForMac(String mac, List<BluetoothDeviceInfo> device_infos) {
            foreach (BluetoothDeviceInfo info in device_infos) {
                if (mac.Equals(info.getMac())) {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Full scan of every radio with a new inquiry. No pairings are removed on this path.
        /// </summary>
        public List<BluetoothDeviceInfo> listDevices(int timeout_ms) {

            List<BluetoothDeviceInfo> result = new List<BluetoothDeviceInfo>();

            this.addBluetoothRadios(result, false, null, timeout_ms);

            return result;
        }

        // timeout_ms zwischen 5120 und 61440
        public List<BluetoothDeviceInfo> listDevices(List<String> delete_remembered_macs, int timeout_ms) {

            // This first pass lists only remembered devices without an inquiry, and that is where
            // the pairings named in delete_remembered_macs are removed. Its device list is not
            // returned. A null or empty list skips the pass.
            if (delete_remembered_macs != null && delete_remembered_macs.Count > 0) {
                List<BluetoothDeviceInfo> remdev = new List<BluetoothDeviceInfo>();
                this.addBluetoothRadios(remdev, true, delete_remembered_macs, timeout_ms);
            }

            // The returned list comes from a separate full scan that runs after any removals.
            return this.listDevices(timeout_ms);
        }


        /// <summary>
        /// find_only_remembered, delete_remembered_macs and timeout_ms are passed unchanged to
        /// addBluetoothDevices for each radio.
        /// </summary>
        private void addBluetoothRadios(List<BluetoothDeviceInfo> result, bool find_only_remembered, List<String> delete_remembered_macs, int timeout_ms) {

            try {
                // Parameter initialisieren
                P_BLUETOOTH_FIND_RADIO_PARAMS param_radio_find = P_BLUETOOTH_FIND_RADIO_PARAMS.create();
                // The native call checks dwSize against the structure size, so it must be set
                // before the call.
                param_radio_find.set_dwSize(param_radio_find.getStructureSize());
                P_HANDLE param_radio_handle = P_HANDLE.create();

                try {
                    // get first radio
                    HANDLE result_handle = this.bthProps.bluetoothFindFirstRadio(param_radio_find, param_radio_handle);

                    // baue liste der gefundenen Radios auf
                    if (result_handle.getValue() == 0) {
                        // A zero find handle means enumeration did not start. Returning here skips
                        // the radio-close finally below, which is entered only once a valid handle
                        // is held; the outer finally still frees the parameter buffers.
                        int error_code = result_handle.getLastError();
                        if (error_code != 259) { // if not NO_MORE_ITEMS
                            this.log.error("addBluetoothRadios", "Windows Error Code in bluetoothFindFirstRadio: " + error_code);
                        }
                        return;
                    }

                    try {
                        // bearbeite jeden einzelnen gefundenen Radio
                        while (true) {
                            this.log.info(LogLevel.Development, "addBluetoothRadios", "Bluetooth radio found handle=" + result_handle.getValue());

                            // sich selbst koppeln für einen einzelnen gerade gefundenen Radio
                            {
                                // The radio handle written by the find call sits in element 0 of
                                // the handle buffer. Each radio handle is closed after its device
                                // scan, even if that scan throws.
                                HANDLE radio_handle = HANDLE.create((uint) param_radio_handle.getElement(0));
                                try {
                                    this.addBluetoothDevices(radio_handle, result, find_only_remembered, delete_remembered_macs, timeout_ms);
                                } finally {
                                    this.kernel.closeHandle(radio_handle);
                                }
                            }

                            // hole naechsten Radio
                            BOOL result_next = this.bthProps.bluetoothFindNextRadio(result_handle, param_radio_handle);
                            // bluetoothFindNextRadio overwrites the same handle buffer, so the
                            // next iteration reads the new radio. A false result ends the loop.
                            if (!result_next.getValue()) {
               
                                int error_code = result_next.getLastError();
                                if (error_code != 259) { // if not NO_MORE_ITEMS
                                    this.log.error("addBluetoothRadios", "Windows Error Code in bluetoothFindNextRadio: " + error_code);
                                }
                                break;
                            }
                        }
                    } finally {
                        // The find handle is closed even when a device scan throws. A close
                        // failure is only logged.
                        BOOL result_close = this.bthProps.bluetoothFindRadioClose(result_handle);
                        if (!result_close.getValue()) {
                            int error_code = result_close.getLastError();
                            this.log.error("addBluetoothRadios", "Windows Error Code in bluetoothFindRadioClose: " + error_code);
                        }
                    }
                } finally {
                    // The parameter buffers are freed last, after the find handle has been closed.
                    param_radio_find.destroy();
                    param_radio_handle.destroy();
                }
            } catch (WinException exc) {
                // Only WinException is caught here; any other exception type propagates to the
                // caller.
                this.log.error("addBluetoothRadios", "Exception while searching Bluetooth radios", exc, false);
            }
        }


        /// <summary>
        /// Appends one BluetoothDeviceInfo for each device the given radio reports. Along the way
        /// it removes the pairing of any reported device whose lowercased MAC is in
        /// delete_remembered_macs.
        /// </summary>
        private void addBluetoothDevices(HANDLE radio_handle, List<BluetoothDeviceInfo> result, bool find_only_remembered, List<String> delete_remembered_macs, int timeout_ms) {

            // parameter initialize
            P_BLUETOOTH_DEVICE_SEARCH_PARAMS param_search = P_BLUETOOTH_DEVICE_SEARCH_PARAMS.create();
            P_BLUETOOTH_DEVICE_INFO param_info = P_BLUETOOTH_DEVICE_INFO.create();
            
            try {
                param_search.set_dwSize(param_search.getStructureSize());
                param_search.set_hRadio(radio_handle);
                
                
                param_search.set_fReturnUnknown(true); // true if undetected devices are returned
                param_search.set_fReturnConnected(false); // true if connected devices are to be returned
                param_search.set_fReturnRemembered(true); // true if remembered devices are returned
                param_search.set_fReturnAuthenticated(true); // true if authenticated devices are returned

                int timeoutMultiplier;
                // Remembered-only mode skips the inquiry and uses a zero multiplier, so only
                // stored devices are reported and there is no inquiry wait.
                if (find_only_remembered) {
                    param_search.set_fIssueInquiry(false);  // true if a new inquiry is to be performed; otherwise, false
                    // ??? conflicting sentences in description ??? - recommended: false, see issueInquiry
                    // The bluetoothFindFirstDevice issues an inquiry to search for devices if the fReturnUnknown member is TRUE and the fIssueInquiry member is TRUE.
                    timeoutMultiplier = 0;
                } else {
                    param_search.set_fIssueInquiry(true);  // true if a new inquiry is to be performed; otherwise, false

                    // Example: the 5500 ms used by updateAvailabilityInfo gives 5500 / 1280 = 4 by
                    // integer division, which is a 5.12 s inquiry. Values below 1280 give 0. The
                    // cap of 48 gives 61.44 s, the upper bound noted on listDevices.
                    timeoutMultiplier = timeout_ms / 1280;
                    if (timeoutMultiplier < 0) {
                        timeoutMultiplier = 0;
                    }
                    if (timeoutMultiplier > 48) {
                        timeoutMultiplier = 48;
                    }
                }
                param_search.set_cTimeoutMultiplier((ushort) timeoutMultiplier); // 1.28s * Multiplier = Timeout ()


                // clear parameter
                param_info.zeroMemory();
                // The info buffer is zeroed and its dwSize set once before the first call. The
                // same buffer is then reused for every later device.
                param_info.set_dwSize(param_info.getStructureSize());

                HANDLE search_result = this.bthProps.bluetoothFindFirstDevice(param_search, param_info);
                // As with radios, a zero handle means no device or an error. Returning here skips
                // the device-close finally but not the buffer cleanup.
                if (search_result.getValue() == 0) {
                    int error_code = search_result.getLastError();
                    if (error_code != 259) { // if not NO_MORE_ITEMS
                        this.log.error("addBluetoothDevices", "Windows Error Code in bluetoothFindFirstDevice: " + error_code);
                    }
                    return;
                }

                try {
                    while(true) {

                        // The MAC keeps the formatter's case for the log lines.
                        // BluetoothDeviceInfo lowercases its own copy for matching.
                        String mac = param_info.get_address().getValueAsString();
                        String name = param_info.get_szName();

                        if (find_only_remembered) {
                            this.log.info(LogLevel.User, "addBluetoothDevices", "Remembered Bluetooth Device found at "+mac+": "+name);
                        } else {
                            this.log.info(LogLevel.User, "addBluetoothDevices", "Bluetooth Device found at "+mac+": "+name);
                        }


                        if (delete_remembered_macs != null) {
                            // The listed MACs are lower case (BluetoothDeviceAvailabilityItem),
                            // getValueAsString is upper case.
                            if (delete_remembered_macs.Contains(mac.ToLower())) {
                                log.info(LogLevel.User, "addBluetoothDevices", "Removing Remembered Device at " + mac);
                                // The pairing is removed while this device's data is still in
                                // param_info, and the device is still added to the result
                                // afterwards. The result code is only logged.
                                DWORD resultcode = this.bthProps.bluetoothRemoveDevice(param_info.get_address());
                                this.log.info(LogLevel.User, "addBluetoothDevices", "RemoveDevice at mac " + mac + " result=" + resultcode.getValue());
                            }
                        }

                        int deviceClass = param_info.get_ulClassofDevice();
                        bool connected = param_info.get_fConnected();
                        bool remembered = param_info.get_fRemembered();
                        bool authenticated = param_info.get_fAuthenticated();
                        // Either timestamp may be null; a null one is left out of the log line
                        // below. Ticks are logged instead of a formatted date.
                        DateTime? lastSeen = param_info.get_stLastSeen().getTimeAsDateTime();
                        DateTime? lastUsed = param_info.get_stLastUsed().getTimeAsDateTime();

                        StringBuilder sb = new StringBuilder();
                        sb.Append("Bluetooth Device found: "+mac);
                        sb.Append(" name:" + name);
                        sb.Append(" connected:" + connected);
                        sb.Append(" remembered:" + remembered);
                        sb.Append(" authenticated:" + authenticated);
                        if (lastSeen != null) sb.Append(" last_seen:" + lastSeen.Value.Ticks);
                        if (lastUsed != null) sb.Append(" last_used:" + lastUsed.Value.Ticks);
                        this.log.info(LogLevel.Development, "addBluetoothDevices", sb.ToString());

                        BluetoothDeviceInfo device = new BluetoothDeviceInfo(mac, deviceClass, connected, remembered, authenticated, lastSeen, lastUsed, name);
                        result.Add(device);

                        // The next device overwrites param_info, so every field must be read
                        // before this call.
                        BOOL result_next = this.bthProps.bluetoothFindNextDevice(search_result, param_info);
                        if (!result_next.getValue()) {

                            int error_code = result_next.getLastError();

                            if (error_code != 259) { // if not NO_MORE_ITEMS
                                this.log.error("addBluetoothDevices", "Windows Error Code in bluetoothFindNextDevice: " + error_code);
                            }
                            break;
                        }
                    }
                } finally {
                    // The device find handle is closed even if building an entry throws. A close
                    // failure is only logged.
                    BOOL result_close = this.bthProps.bluetoothFindDeviceClose(search_result);
                    if (!result_close.getValue()) {
                        int error_code = result_close.getLastError();
                        this.log.error("addBluetoothDevices", "Windows Error Code in bluetoothFindDeviceClose: " + error_code);
                    }
                }
            } finally {
                // Runs on every exit path, including the early return when no device was found.
                param_search.destroy();
                param_info.destroy();
            }
        }
    }
}
