/*
 * Exposes MessageBoxW as a static method that converts its arguments, calls the import and wraps
 * the uint result.
 */
using win32tools;
using win32tools.parameter;
using System.Runtime.InteropServices;
namespace win32tools.dlls
{
  public class Win32_User32:Win32Module{
    [DllImport("user32.dll", SetLastError = true)]
    private static extern uint MessageBoxW(uint hWnd, uint lpText, uint lpCaption, uint uType);
    /// <summary>
    /// The result is the ID of the button the user pressed, or 0 when the box could not be shown.
    /// </summary>
    public static LONG messageBox(HANDLE hWnd, P_WCHAR lpText, P_WCHAR lpCaption, DWORD uType) {
      uint retVal = MessageBoxW(convPar(hWnd), convPar(lpText), convPar(lpCaption), convPar(uType));
      return LONG.createFromFnResult(retVal);
    } // messageBox
  } // class
} // namespace
