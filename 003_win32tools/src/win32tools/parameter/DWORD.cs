using System;
using System.Runtime.InteropServices;

namespace win32tools.parameter
{
	/// <summary>
	/// Unsigned 32-bit value with no native memory, passed to native calls as a plain integer.
	/// </summary>
	public class DWORD : Win32Structure, Win32Parameter
	{
		private UInt32 value;

		private DWORD()
		{
			value = 0;
		}

		/// <summary>
		/// Creates an empty object and allocates the structure member
		/// </summary>
		public static DWORD create()
		{
			DWORD obj = new DWORD();

			//
			// always "create" as 0x00000000, null or undefined
			//

			return obj;
		}
		/// <summary>
		/// Creates an object and allocates the structure member
		/// </summary>
		public static DWORD create(UInt32 value)
		{
			DWORD obj = new DWORD();
			obj.value = value;

			return obj;
		}

		/// <summary>
		/// Creates an object form raw memory
		/// </summary>
		public static DWORD createFrom(IntPtr adr, int ofs)
		{
			DWORD obj = new DWORD();
			obj.value = DWORD.doPeekDWORD(adr, ofs);
			return obj;
		}

		/// <summary>
		/// Creates an object from a WinApi function return value
		/// </summary>
		public static DWORD createFromFnResult(UInt32 fnResult)
		{
			DWORD obj = new DWORD();
			obj.value = fnResult;
			// Read the last error straight after the native call so later calls do not overwrite
			// it.
			obj.lastError = Marshal.GetLastWin32Error();
			return obj;
		}

		/// <summary>
		/// Shared instances built on first use with no lock; calling setValue on one changes it for
		/// every user.
		/// </summary>
		private static DWORD value0 = null;
		public static DWORD get0()
		{
			if (value0 == null) {
				value0 = new DWORD();
			}
			return value0;
		}
		private static DWORD value1 = null;
		public static DWORD get1()
		{
			if (value1 == null) {
				value1 = create(1);
			}
			return value1;
		}

		private static DWORD value8f = null;
		public static DWORD get8f()
		{
			if (value8f == null) {
				// All bits set, 0xFFFFFFFF.
				value8f = create(0xffffffff);
			}
			return value8f;
		}

		public void setValue(UInt32 value)
		{
			this.value = value;
		}
		public UInt32 getValue()
		{
			return value;
		}
		public PARAMTYPE getParamType()
		{
			return PARAMTYPE.Integer;
		}
		public uint getParamValue()
		{
			return value;
		}
		public override string getStructureType()
		{
			return "DWORD";
		}
		public override UInt32 getStructureSize()
		{
			return sizeof(uint);
		}
	}
}
