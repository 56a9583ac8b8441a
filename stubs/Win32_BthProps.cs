// Stand-in for src/win32tools/dlls/Win32_BthProps.cs (bthprops.cpl), compiled off Windows in its
// place, for the reason given in stubs/Win32_Ws2_32.cs. Finds the one radio and the one device of
// SimulatedBluetoothRadio, with the members BluetoothDeviceFinder calls.
using System;

using stubs;
using win32tools;
using win32tools.parameter;

namespace win32tools.dlls
{
  public class Win32_BthProps:Win32Module{
    public const int ERROR_INVALID_HANDLE=6;
    public const int ERROR_INVALID_PARAMETER=87;
    public const int ERROR_NO_MORE_ITEMS=259;
    public const int ERROR_NOT_FOUND=1168;

    private static T result<T>(T r, int error) where T:Win32Structure {
      r.lastError=error;
      return r;
    }

    private static bool isOpen(HANDLE h) {
      return SimulatedBluetoothRadio.isOpenHandle(h.getValue());
    }

    /// <summary>
    /// The next radio or device of a search: there is only one of each.
    /// </summary>
    private static BOOL findNext(HANDLE hFind) {
      return result(BOOL.create(false), isOpen(hFind) ? ERROR_NO_MORE_ITEMS : ERROR_INVALID_HANDLE);
    }

    private static BOOL findClose(HANDLE hFind) {
      bool closed=SimulatedBluetoothRadio.closeHandle(hFind.getValue());
      return result(BOOL.create(closed), closed ? 0 : ERROR_INVALID_HANDLE);
    }

    private static void writeTime(P_SYSTEMTIME st, DateTime t) {
      st.set_wYear((ushort)t.Year);
      st.set_wMonth((ushort)t.Month);
      st.set_wDayOfWeek((ushort)t.DayOfWeek);
      st.set_wDay((ushort)t.Day);
      st.set_wHour((ushort)t.Hour);
      st.set_wMinute((ushort)t.Minute);
      st.set_wSecond((ushort)t.Second);
      st.set_wMilliseconds((ushort)t.Millisecond);
    }

    public  HANDLE bluetoothFindFirstRadio(P_BLUETOOTH_FIND_RADIO_PARAMS pbtfrp,P_HANDLE phRadio) {
      if (pbtfrp.get_dwSize()!=pbtfrp.getStructureSize()) {
        return result(HANDLE.create(0), ERROR_INVALID_PARAMETER);
      }
      phRadio.setElement(0, (int)SimulatedBluetoothRadio.openHandle());
      return result(HANDLE.create(SimulatedBluetoothRadio.openHandle()), 0);
    }

    public  BOOL bluetoothFindNextRadio(HANDLE hFind,P_HANDLE phRadio) {
      return findNext(hFind);
    }

    public  BOOL bluetoothFindRadioClose(HANDLE hFind) {
      return findClose(hFind);
    }

    public  DWORD bluetoothGetRadioInfo(HANDLE hRadio,P_BLUETOOTH_RADIO_INFO pRadioInfo) {
      if (!isOpen(hRadio)) {
        return result(DWORD.create(ERROR_INVALID_HANDLE), ERROR_INVALID_HANDLE);
      }
      // The dwSize of pRadioInfo is not checked in this stub, whereas the real
      // BluetoothGetRadioInfo turns down a wrong size with ERROR_REVISION_MISMATCH.
      IntPtr adr=pRadioInfo.getStructurePointer();
      pRadioInfo.get_address().setValueAsString(SimulatedBluetoothRadio.RADIO_ADDRESS);
      Win32Base.doPokeStringUnicode(adr, 16, SimulatedBluetoothRadio.RADIO_NAME, true);
      Win32Base.doPokeInteger(adr, 512, 0x0C010C);
      Win32Base.doPokeWord(adr, 516, 1);
      Win32Base.doPokeWord(adr, 518, 0xFFFF);
      return result(DWORD.create(0), 0);
    }

    /// <summary>
    /// Lists the box when it is of a kind the search asks for; an inquiry finds it in range, paired
    /// or not.
    /// </summary>
    public  HANDLE bluetoothFindFirstDevice(P_BLUETOOTH_DEVICE_SEARCH_PARAMS pbtsp,P_BLUETOOTH_DEVICE_INFO pbtdi) {
      if (pbtsp.get_dwSize()!=pbtsp.getStructureSize() || pbtdi.get_dwSize()!=pbtdi.getStructureSize()) {
        return result(HANDLE.create(0), ERROR_INVALID_PARAMETER);
      }
      if (!isOpen(pbtsp.get_hRadio())) {
        return result(HANDLE.create(0), ERROR_INVALID_HANDLE);
      }
      lock (SimulatedBluetoothRadio.sync) {
        bool connected=SimulatedBluetoothRadio.openConnections>0;
        // An inquiry here ends at once and the search's timeout multiplier is never read, whereas
        // the real BluetoothFindFirstDevice with fIssueInquiry set searches for that many units of
        // 1.28 seconds before it returns.
        bool inquiry=pbtsp.get_fIssueInquiry() && pbtsp.get_fReturnUnknown();
        if (inquiry) {
          SimulatedBluetoothRadio.lastSeen=DateTime.Now;
        }
        bool listed=inquiry
          || (pbtsp.get_fReturnRemembered() && SimulatedBluetoothRadio.remembered)
          || (pbtsp.get_fReturnAuthenticated() && SimulatedBluetoothRadio.authenticated)
          || (pbtsp.get_fReturnConnected() && connected);
        if (!listed) {
          return result(HANDLE.create(0), ERROR_NO_MORE_ITEMS);
        }
        IntPtr adr=pbtdi.getStructurePointer();
        pbtdi.get_address().setValueAsString(SimulatedBluetoothRadio.BOX_ADDRESS);
        Win32Base.doPokeInteger(adr, 16, SimulatedBluetoothRadio.BOX_CLASS_OF_DEVICE);
        Win32Base.doPokeInteger(adr, 20, connected ? 1 : 0);
        Win32Base.doPokeInteger(adr, 24, SimulatedBluetoothRadio.remembered ? 1 : 0);
        Win32Base.doPokeInteger(adr, 28, SimulatedBluetoothRadio.authenticated ? 1 : 0);
        writeTime(pbtdi.get_stLastSeen(), SimulatedBluetoothRadio.lastSeen);
        writeTime(pbtdi.get_stLastUsed(), SimulatedBluetoothRadio.lastUsed);
        Win32Base.doPokeStringUnicode(adr, 64, SimulatedBluetoothRadio.BOX_NAME, true);
      }
      return result(HANDLE.create(SimulatedBluetoothRadio.openHandle()), 0);
    }

    public  BOOL bluetoothFindNextDevice(HANDLE hFind,P_BLUETOOTH_DEVICE_INFO pbtdi) {
      return findNext(hFind);
    }

    public  BOOL bluetoothFindDeviceClose(HANDLE hFind) {
      return findClose(hFind);
    }

    /// <summary>
    /// Forgets the pairing; the result is an error code, 0 when the device was removed.
    /// </summary>
    public  DWORD bluetoothRemoveDevice(P_BLUETOOTH_ADDRESS pAddress) {
      lock (SimulatedBluetoothRadio.sync) {
        if (!SimulatedBluetoothRadio.isBoxAddress(pAddress.getValueAsString()) || !SimulatedBluetoothRadio.remembered) {
          return result(DWORD.create(ERROR_NOT_FOUND), 0);
        }
        SimulatedBluetoothRadio.remembered=false;
        SimulatedBluetoothRadio.authenticated=false;
        return result(DWORD.create(0), 0);
      }
    }
  } // class
} // namespace
