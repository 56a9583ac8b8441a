/*
 * Wraps the Bluetooth radio and device enumeration functions of bthprops.cpl. Each public method
 * passes its typed arguments through convPar from Win32Module, calls the matching private import,
 * and wraps the raw uint result with the createFromFnResult factory of its declared return type.
 * The find functions work in sequence: a find-first call returns a search handle and the first
 * result, find-next calls with that handle return later results until they report false, and the
 * matching close call releases the search handle. Radio handles returned through phRadio are
 * separate and are closed with CloseHandle, which Win32_Kernel32.closeHandle exposes.
 */
using win32tools;
using win32tools.parameter;
using System.Runtime.InteropServices;
namespace win32tools.dlls
{
  public class Win32_BthProps:Win32Module{
    
    protected static int moduleHandle=0;
    
    [DllImport("bthprops.cpl", SetLastError=true)]
    private static extern uint BluetoothFindFirstRadio(uint pbtfrp,uint phRadio);
    /// <summary>
    /// Returns the search handle, which is NULL when no radio is found or the call fails, and
    /// writes the first radio handle into phRadio. The search handle feeds bluetoothFindNextRadio
    /// and must end with bluetoothFindRadioClose.
    /// </summary>
    public  HANDLE bluetoothFindFirstRadio(P_BLUETOOTH_FIND_RADIO_PARAMS pbtfrp,P_HANDLE phRadio) {
      uint retVal=BluetoothFindFirstRadio(convPar(pbtfrp),convPar(phRadio));
      return HANDLE.createFromFnResult(retVal);
    } // bluetoothFindFirstRadio
    [DllImport("bthprops.cpl", SetLastError=true)]
    private static extern uint BluetoothFindNextRadio(uint hFind,uint phRadio);
    /// <summary>
    /// A false result ends the enumeration, either because no radios remain or because of an error,
    /// and the last error tells which.
    /// </summary>
    public  BOOL bluetoothFindNextRadio(HANDLE hFind,P_HANDLE phRadio) {
      uint retVal=BluetoothFindNextRadio(convPar(hFind),convPar(phRadio));
      return BOOL.createFromFnResult(retVal);
    } // bluetoothFindNextRadio
    [DllImport("bthprops.cpl", SetLastError=true)]
    private static extern uint BluetoothFindRadioClose(uint hFind);
    /// <summary>
    /// Closes only the search handle; radio handles already handed out stay open until each is
    /// passed to CloseHandle.
    /// </summary>
    public  BOOL bluetoothFindRadioClose(HANDLE hFind) {
      uint retVal=BluetoothFindRadioClose(convPar(hFind));
      return BOOL.createFromFnResult(retVal);
    } // bluetoothFindRadioClose
    [DllImport("bthprops.cpl", SetLastError=true)]
    private static extern uint BluetoothGetRadioInfo(uint hRadio,uint pRadioInfo);
    /// <summary>
    /// The result is an error code, with 0 meaning success; the structure behind pRadioInfo needs
    /// its size field set before the call.
    /// </summary>
    public  DWORD bluetoothGetRadioInfo(HANDLE hRadio,P_BLUETOOTH_RADIO_INFO pRadioInfo) {
      uint retVal=BluetoothGetRadioInfo(convPar(hRadio),convPar(pRadioInfo));
      return DWORD.createFromFnResult(retVal);
    } // bluetoothGetRadioInfo
    [DllImport("bthprops.cpl", SetLastError=true)]
    private static extern uint BluetoothFindFirstDevice(uint pbtsp,uint pbtdi);
    /// <summary>
    /// The search parameters choose which devices are listed and whether a fresh inquiry runs.
    /// pbtdi needs its size field set, and the returned handle must end with
    /// bluetoothFindDeviceClose.
    /// </summary>
    public  HANDLE bluetoothFindFirstDevice(P_BLUETOOTH_DEVICE_SEARCH_PARAMS pbtsp,P_BLUETOOTH_DEVICE_INFO pbtdi) {
      uint retVal=BluetoothFindFirstDevice(convPar(pbtsp),convPar(pbtdi));
      return HANDLE.createFromFnResult(retVal);
    } // bluetoothFindFirstDevice
    [DllImport("bthprops.cpl", SetLastError=true)]
    private static extern uint BluetoothFindNextDevice(uint hFind,uint pbtdi);
    public  BOOL bluetoothFindNextDevice(HANDLE hFind,P_BLUETOOTH_DEVICE_INFO pbtdi) {
      uint retVal=BluetoothFindNextDevice(convPar(hFind),convPar(pbtdi));
      return BOOL.createFromFnResult(retVal);
    } // bluetoothFindNextDevice
    [DllImport("bthprops.cpl", SetLastError=true)]
    private static extern uint BluetoothFindDeviceClose(uint hFind);
    public  BOOL bluetoothFindDeviceClose(HANDLE hFind) {
      uint retVal=BluetoothFindDeviceClose(convPar(hFind));
      return BOOL.createFromFnResult(retVal);
    } // bluetoothFindDeviceClose
    [DllImport("bthprops.cpl", SetLastError=true)]
    private static extern uint BluetoothRemoveDevice(uint pAddress);
    /// <summary>
    /// The result is an error code, with 0 meaning the device was removed.
    /// </summary>
    public  DWORD bluetoothRemoveDevice(P_BLUETOOTH_ADDRESS pAddress) {
      uint retVal=BluetoothRemoveDevice(convPar(pAddress));
      return DWORD.createFromFnResult(retVal);
    } // bluetoothRemoveDevice
    
  } // class
} // namespace
