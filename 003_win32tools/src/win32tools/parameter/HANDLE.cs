using System;
using System.Runtime.InteropServices;

namespace win32tools.parameter
{
	/// <summary>
	/// Keeps a handle as 32 bits, so a handle value wider than 32 bits cannot be held.
	/// </summary>
	public class HANDLE : Win32Structure, Win32Parameter
	{
		private UInt32 value;

		private HANDLE()
		{
			value = 0;
		}

		/// <summary>
		/// Creates an empty object and allocates the structure member
		/// </summary>
		public static HANDLE create()
		{
			HANDLE obj = new HANDLE();

			//
			// always "create" as 0x00000000, null or undefined
			//

			return obj;
		}
		/// <summary>
		/// Creates an object and allocates the structure member
		/// </summary>
		public static HANDLE create(UInt32 value)
		{
			HANDLE obj = new HANDLE();
			obj.value = value;

			return obj;
		}

		/// <summary>
		/// Creates an object form raw memory
		/// </summary>
		public static HANDLE createFrom(IntPtr adr, int ofs)
		{
			HANDLE obj = new HANDLE();
			// Reads four bytes from the given offset.
			obj.value = HANDLE.doPeekDWORD(adr, ofs);
			return obj;
		}

		/// <summary>
		/// Creates an object from a WinApi function return value
		/// </summary>
		public static HANDLE createFromFnResult(UInt32 fnResult)
		{
			HANDLE obj = new HANDLE();
			obj.value = fnResult;
			// Read the last error straight after the native call so later calls do not overwrite
			// it.
			obj.lastError = Marshal.GetLastWin32Error();
			return obj;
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
			return "Handle";
		}
		public override UInt32 getStructureSize()
		{
			return sizeof(uint);
		}
	}
}
