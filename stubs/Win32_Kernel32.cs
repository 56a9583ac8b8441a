// Stand-in for src/win32tools/dlls/Win32_Kernel32.cs (kernel32), compiled off Windows in its place,
// for the reason given in stubs/Win32_Ws2_32.cs. Closes the handles of SimulatedBluetoothRadio and
// has the system texts of the error codes that the stand-ins return.
using System;
using System.Collections.Generic;

using stubs;
using win32tools;
using win32tools.parameter;

namespace win32tools.dlls
{
  public class Win32_Kernel32: Win32Module{
    public const int ERROR_INVALID_HANDLE=6;
    public const int ERROR_INSUFFICIENT_BUFFER=122;
    public const int ERROR_MR_MID_NOT_FOUND=317;

    private static readonly Dictionary<uint,string> messages=new Dictionary<uint,string>() {
      { 6, "The handle is invalid." },
      { 87, "The parameter is incorrect." },
      { 259, "No more data is available." },
      { 1168, "Element not found." },
      { 10038, "An operation was attempted on something that is not a socket." },
      { 10047, "An address incompatible with the requested protocol was used." },
      { 10057, "A request to send or receive data was disallowed because the socket is not connected." },
      { 10060, "A connection attempt failed because the connected party did not properly respond after a period of time." },
      { 10093, "Either the application has not called WSAStartup, or WSAStartup failed." },
    };

    /// <summary>
    /// Writes the text of dwMessageId into lpBuffer and returns its length; 0 when there is no
    /// such text or it does not fit.
    /// </summary>
    public static DWORD formatMessage(DWORD dwFlags,POINTER lpSource,DWORD dwMessageId,DWORD dwLanguageId,P_WCHAR lpBuffer,DWORD nSize
      ,POINTER arguments) {
      string text;
      DWORD r;
      if (!messages.TryGetValue(dwMessageId.getValue(), out text)) {
        r=DWORD.create(0);
        r.lastError=ERROR_MR_MID_NOT_FOUND;
      } else if (text.Length+3>nSize.getValue()) {
        r=DWORD.create(0);
        r.lastError=ERROR_INSUFFICIENT_BUFFER;
      } else {
        lpBuffer.setValue(text+"\r\n");
        r=DWORD.create((uint)text.Length+2);
      }
      return r;
    }

    public  LONG closeHandle(HANDLE hObject) {
      bool closed=SimulatedBluetoothRadio.closeHandle(hObject.getValue());
      LONG r=LONG.create(closed ? 1 : 0);
      r.lastError=closed ? 0 : ERROR_INVALID_HANDLE;
      return r;
    }

    public  LONG cancelIo(HANDLE hFile) {
      bool open=SimulatedBluetoothRadio.isOpenHandle(hFile.getValue());
      LONG r=LONG.create(open ? 1 : 0);
      r.lastError=open ? 0 : ERROR_INVALID_HANDLE;
      return r;
    }
  } // class
} // namespace
