using System;

namespace win32tools
{
	/// <summary>
	/// Error codes of this library, negative like the codes in WinException.
	/// </summary>
	public class WinExceptionCode
	{
		public const int functionAbortedNullPointer = WinException.ERR_NullPointer;
	}
}
