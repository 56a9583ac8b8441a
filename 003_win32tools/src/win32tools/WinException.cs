/*
 * Carries a Win32 or library error code, an optional call name and an optional message, and builds
 * readable text from them on demand. Only exceptions built with a call name and an error code are
 * tagged WinCall; for those, getMessage asks the system for the error text through FormatMessage.
 * The other constructors produce Api exceptions, whose text is assembled from the stored fields
 * alone. None of the constructors passes a message to the base Exception, so callers read the text
 * through getMessage.
 */
using System;
using win32tools.parameter;
using win32tools.dlls;

namespace win32tools{

	public class WinException: Exception {
		/// <summary>
		/// Api type with an empty call name; additionalMessage stays null, and string concatenation
		/// in getMessage renders null as empty text.
		/// </summary>
		public WinException(int newWinError) {
			exceptionType = EXTYPE.Api;
			winCall = "";
			errorCode = newWinError;
		}

		public WinException(string message) {
			exceptionType = EXTYPE.Api;
			winCall = "";
			errorCode = 0;
			additionalMessage = message;
		}

		public WinException(string newWinCall, int newWinError) {
			exceptionType = EXTYPE.WinCall;
			winCall = newWinCall;
			errorCode = newWinError;
		}

		public WinException(string callingProc, int errorCode, string message) {
			exceptionType = EXTYPE.Api;
			winCall = callingProc;
			this.errorCode = errorCode;
			additionalMessage = message;
		}

		/// <summary>
		/// Uses a 1024-char buffer and language id 0. A zero result or any exception leaves the
		/// text empty; the stack trace goes to stderr. Trim strips surrounding whitespace such as
		/// trailing line breaks.
		/// </summary>
		private string getWindowsMessage(UInt32 win32ErrorCode) {
			string result = "";
			try {
				DWORD flags = DWORD.create(Win32_Consts.FORMAT_MESSAGE_IGNORE_INSERTS | Win32_Consts.FORMAT_MESSAGE_FROM_SYSTEM);
				DWORD messageId = DWORD.create(win32ErrorCode);
				DWORD languageId = DWORD.get0();
				P_WCHAR buffer = P_WCHAR.create(1024u, null);
				DWORD bufferSize = DWORD.create(1024);
				DWORD res = Win32_Kernel32.formatMessage(flags, null, messageId, languageId, buffer, bufferSize, null);
				if(res.getValue() != 0){
					result = buffer.getValue_String();
				}
			} catch(Exception e) {
				System.Console.Error.WriteLine(e.StackTrace);
			}
			return result.Trim();
		}
		/// <summary>
		/// For example, WinException("CreateFile", 2) yields "WinException when calling
		/// 'CreateFile', Win32 ErrorCode 2", then ": " and the system text if any was found. Api
		/// exceptions fall through to the call-name, error-code or message-only forms, in that
		/// order.
		/// </summary>
		public string getMessage() {
			if(exceptionType == EXTYPE.WinCall) {
				string msg = getWindowsMessage((UInt32)errorCode);
				string r = "WinException when calling '" + winCall + "', Win32 ErrorCode " + errorCode;
				if(msg.Length > 0) {
					r += ": " + msg;
				}
				return r;
			} else if(winCall.Length > 0) {
				return "WinException when calling '" + winCall + "', Error Code:" + errorCode + " " + additionalMessage;
			} else if(errorCode != 0) {
				return "WinException, Error Code:" + errorCode + " " + additionalMessage;
			} else {
				return "WinException: " + additionalMessage;
			}
		}

		public string getLocalizedMessage() {
			return getMessage();
		}

		/// <summary>
		/// Negative library codes, raised through the error-code-only constructor, so getMessage
		/// prints them as "WinException, Error Code:-1100 ".
		/// </summary>
		public const int ERR_ParamSize = -1100;
		public const int ERR_ParamValue = -1101;
		public const int ERR_MissingZeroTermination = -1102;
		public const int ERR_NullPointer = -1103;
		public const int ERR_IndexOutOfRange = -1104;

		private EXTYPE exceptionType;
		private string winCall;
		private int errorCode;
		private string additionalMessage;
	}

}
