using System;
using System.Runtime.InteropServices;

namespace win32tools.parameter
{
	/// <summary>
	/// Holds a 32-bit Win32 BOOL as a value with no native memory; any nonzero value reads as true.
	/// </summary>
	public class BOOL : Win32Structure, Win32Parameter
	{
		private UInt32 value;

		private BOOL()
		{
			value = 0;
		}

		/// <summary>
		/// Creates an empty object and allocates the structure member
		/// </summary>
		public static BOOL create()
		{
			BOOL obj = new BOOL();

			//
			// always "create" as false or leave it undefined
			//

			return obj;
		}
		/// <summary>
		/// Creates an object and allocates the structure member
		/// </summary>
		public static BOOL create(bool value)
		{
			BOOL obj = new BOOL();
			obj.value = (uint)(value ? 1 : 0);

			return obj;
		}

		/// <summary>
		/// Creates an object form raw memory
		/// </summary>
		public static BOOL createFrom(IntPtr adr, int ofs)
		{
			BOOL obj = new BOOL();
			obj.value = BOOL.doPeekDWORD(adr, ofs);
			return obj;
		}

		/// <summary>
		/// Creates an object from a WinApi function return value
		/// </summary>
		public static BOOL createFromFnResult(uint fnResult)
		{
			BOOL obj = new BOOL();
			obj.value = fnResult;
			// Must run straight after the native call, before any other call that can change the
			// last error.
			obj.lastError = Marshal.GetLastWin32Error();
			return obj;
		}

		/// <summary>
		/// Shared instance with lazy creation that has no lock; a caller that changes it through
		/// setValue changes it for every user.
		/// </summary>
		private static BOOL valueFalse = null;
		public static BOOL getFalse()
		{
			if (valueFalse == null) {
				valueFalse = new BOOL();
			}
			return valueFalse;
		}
		private static BOOL valueTrue = null;
		public static BOOL getTrue()
		{
			if (valueTrue == null) {
				valueTrue = create(true);
			}
			return valueTrue;
		}

		public void fillFromFnResult(uint fnResult)
		{
			// Keeps the raw return value, so results other than 0 or 1 are kept and still read as
			// true.
			value = fnResult;
			lastError = Marshal.GetLastWin32Error();
		}
		public void setValue(bool value)
		{
			this.value = (uint)(value ? 1 : 0);
		}
		public bool getValue()
		{
			return (value == 0 ? false : true);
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
			return "BOOL";
		}
		public override UInt32 getStructureSize()
		{
			// Fixed at four bytes whatever the size field holds, since no native block is
			// allocated.
			return sizeof(uint);
		}
	}
}
