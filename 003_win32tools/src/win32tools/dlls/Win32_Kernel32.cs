/*
 * Wraps three kernel32 functions in the same convert, call and wrap pattern as the other modules.
 * formatMessage turns a numeric error code into text, for example one read from wsaGetLastError.
 * closeHandle and cancelIo act on handles produced elsewhere. formatMessage is static and the
 * other two are instance methods.
 */
using win32tools;
using win32tools.parameter;
using System.Runtime.InteropServices;
namespace win32tools.dlls
{
  public class Win32_Kernel32: Win32Module{
    
    [DllImport("kernel32.dll", EntryPoint="FormatMessageW", SetLastError = true)]
    private static extern uint formatMessage(uint dwFlags,uint lpSource,uint dwMessageId,uint dwLanguageId,uint lpBuffer,uint nSize
      ,uint arguments);
    /// <summary>
    /// Returns the number of WCHARs written without the terminating null, or 0 on failure. nSize
    /// counts WCHARs, not bytes, unless the flags ask the system to allocate the buffer.
    /// </summary>
    public static DWORD formatMessage(DWORD dwFlags,POINTER lpSource,DWORD dwMessageId,DWORD dwLanguageId,P_WCHAR lpBuffer,DWORD nSize
      ,POINTER arguments) {
      uint retVal=formatMessage(convPar(dwFlags),convPar(lpSource),convPar(dwMessageId),convPar(dwLanguageId),convPar(lpBuffer), convPar(nSize)
      ,convPar(arguments));
      return DWORD.createFromFnResult(retVal);
    } // formatMessage
    
    [DllImport("kernel32.dll", SetLastError=true)]
    private static extern uint CloseHandle(uint hObject);
    /// <summary>
    /// The native result is a BOOL, so a nonzero LONG means the handle was closed.
    /// </summary>
    public  LONG closeHandle(HANDLE hObject) {
      uint retVal=CloseHandle(convPar(hObject));
      return LONG.createFromFnResult(retVal);
    } // closeHandle
    
    [DllImport("kernel32.dll", SetLastError=true)]
    private static extern uint CancelIo(uint hFile);
    public  LONG cancelIo(HANDLE hFile) {
      uint retVal=CancelIo(convPar(hFile));
      return LONG.createFromFnResult(retVal);
    } // cancelIo
    
  } // class
} // namespace
