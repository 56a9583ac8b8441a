/*
 * Holds Win32 flag values for FormatMessage and MessageBox as unsigned 32-bit constants, so
 * callers can combine them with bitwise OR.
 */
using System;

namespace win32tools {

	public static class Win32_Consts {

		/// <summary>
		/// FormatMessage flags; WinException combines IGNORE_INSERTS with FROM_SYSTEM to look up
		/// system error text.
		/// </summary>
		public const UInt32 FORMAT_MESSAGE_ALLOCATE_BUFFER = 0x00000100;
		public const UInt32 FORMAT_MESSAGE_IGNORE_INSERTS = 0x00000200;
		public const UInt32 FORMAT_MESSAGE_FROM_STRING = 0x00000400;
		public const UInt32 FORMAT_MESSAGE_FROM_HMODULE = 0x00000800;
		public const UInt32 FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;
		public const UInt32 FORMAT_MESSAGE_ARGUMENT_ARRAY = 0x00002000;
		/// <summary>
		/// A mask over the low byte, not a flag: the width bits share that byte with no other flag
		/// here.
		/// </summary>
		public const UInt32 FORMAT_MESSAGE_MAX_WIDTH_MASK = 0x000000FF;

		/// <summary>
		/// MessageBox flags fall into bit groups: button set in the low nibble, icon in the next
		/// nibble, default button in the third nibble, then modality and miscellaneous bits.
		/// </summary>
		public const UInt32 MB_OK = 0x00000000;
		public const UInt32 MB_OKCANCEL = 0x00000001;
		public const UInt32 MB_ABORTRETRYIGNORE = 0x00000002;
		public const UInt32 MB_YESNOCANCEL = 0x00000003;
		public const UInt32 MB_YESNO = 0x00000004;
		public const UInt32 MB_RETRYCANCEL = 0x00000005;
		public const UInt32 MB_ICONHAND = 0x00000010;
		public const UInt32 MB_ICONQUESTION = 0x00000020;
		public const UInt32 MB_ICONEXCLAMATION = 0x00000030;
		public const UInt32 MB_ICONASTERISK = 0x00000040;
		public const UInt32 MB_USERICON = 0x00000080;
		/// <summary>
		/// These aliases reuse earlier values, so combining an alias with its original adds no
		/// bits.
		/// </summary>
		public const UInt32 MB_ICONWARNING = MB_ICONEXCLAMATION;
		public const UInt32 MB_ICONERROR = MB_ICONHAND;
		public const UInt32 MB_ICONINFORMATION = MB_ICONASTERISK;
		public const UInt32 MB_ICONSTOP = MB_ICONHAND;
		public const UInt32 MB_DEFBUTTON1 = 0x00000000;
		public const UInt32 MB_DEFBUTTON2 = 0x00000100;
		public const UInt32 MB_DEFBUTTON3 = 0x00000200;
		public const UInt32 MB_DEFBUTTON4 = 0x00000300;
		public const UInt32 MB_APPLMODAL = 0x00000000;
		public const UInt32 MB_SYSTEMMODAL = 0x00001000;
		public const UInt32 MB_TASKMODAL = 0x00002000;
		public const UInt32 MB_HELP = 0x00004000;
		public const UInt32 MB_NOFOCUS = 0x00008000;
		public const UInt32 MB_SETFOREGROUND = 0x00010000;
		public const UInt32 MB_DEFAULT_DESKTOP_ONLY = 0x00020000;
		public const UInt32 MB_TOPMOST = 0x00040000;
		public const UInt32 MB_RIGHT = 0x00080000;
		public const UInt32 MB_RTLREADING = 0x00100000;
		public const UInt32 MB_SERVICE_NOTIFICATION = 0x00200000;
		/// <summary>
		/// Has the same value as MB_TOPMOST (0x40000), so the two cannot be told apart once OR-ed
		/// into flags.
		/// </summary>
		public const UInt32 MB_SERVICE_NOTIFICATION_NT3X = 0x00040000;
		/// <summary>
		/// Masks isolate one group: for MB_YESNO | MB_ICONQUESTION = 0x24, AND with MB_TYPEMASK
		/// gives 4 and AND with MB_ICONMASK gives 0x20.
		/// </summary>
		public const UInt32 MB_TYPEMASK = 0x0000000F;
		public const UInt32 MB_ICONMASK = 0x000000F0;
		public const UInt32 MB_DEFMASK = 0x00000F00;
		public const UInt32 MB_MODEMASK = 0x00003000;
		public const UInt32 MB_MISCMASK = 0x0000C000;
	}

}
