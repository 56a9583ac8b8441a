using System;
using System.Runtime.InteropServices;

namespace win32tools.parameter
{
	/// <summary>
	/// Keeps a procedure address as 32 bits and passes it as a pointer parameter.
	/// </summary>
	public class PROCPOINTER : Win32Structure, Win32Parameter
	{
		private UInt32 ptr;

		private PROCPOINTER()
		{
			ptr = 0;
		}

		/// <summary>
		/// Creates an empty object and allocates the structure member
		/// </summary>
		public static PROCPOINTER create()
		{
			PROCPOINTER obj = new PROCPOINTER();

			//
			// always "create" as nullptr or undefined
			//

			return obj;
		}
		public static PROCPOINTER create(UInt32 value)
		{
			PROCPOINTER obj = new PROCPOINTER();
			obj.ptr = value;

			return obj;
		}

		/// <summary>
		/// Creates an object form raw memory
		/// </summary>
		public static PROCPOINTER createFrom(IntPtr adr, int ofs)
		{
			PROCPOINTER obj = new PROCPOINTER();
			// Reads four bytes from the given offset.
			obj.ptr = PROCPOINTER.doPeekDWORD(adr, ofs);
			return obj;
		}

		/// <summary>
		/// Creates an object from a WinApi function return value
		/// </summary>
		public static PROCPOINTER createFromFnResult(uint fnResult)
		{
			PROCPOINTER obj = new PROCPOINTER();
			obj.ptr = fnResult;
			// Read the last error straight after the native call so later calls do not overwrite
			// it.
			obj.lastError = Marshal.GetLastWin32Error();
			return obj;
		}

		public PARAMTYPE getParamType()
		{
			return PARAMTYPE.Pointer;
		}
		public uint getParamValue()
		{
			return ptr;
		}
		public override string getStructureType()
		{
			return "PProc";
		}
		public override UInt32 getStructureSize()
		{
			return sizeof(uint);
		}
	}
}
