using System;
using System.Runtime.InteropServices;

namespace win32tools.parameter
{
	/// <summary>
	/// Signed 32-bit value; the unsigned overloads keep the bit pattern, so 0xFFFFFFFF is held as
	/// -1.
	/// </summary>
	public class LONG : Win32Structure, Win32Parameter
	{
		private int value;

		private LONG()
		{
			value = 0;
		}

		/// <summary>
		/// Creates an empty object and allocates the structure member
		/// </summary>
		public static LONG create()
		{
			LONG obj = new LONG();

			//
			// always "create" as 0x00000000, null or undefined
			//

			return obj;
		}
		/// <summary>
		/// Creates an object and allocates the structure member
		/// </summary>
		public static LONG create(Int32 value)
		{
			LONG obj = new LONG();
			obj.value = value;

			return obj;
		}
		public static LONG create(UInt32 value)
		{
			LONG obj = new LONG();
			obj.value = (Int32)value;

			return obj;
		}

		/// <summary>
		/// Creates an object form raw memory
		/// </summary>
		public static LONG createFrom(IntPtr adr, int ofs)
		{
			LONG obj = new LONG();
			obj.value = LONG.doPeekInteger(adr, ofs);
			return obj;
		}

		/// <summary>
		/// Creates an object from a WinApi function return value
		/// </summary>
		public static LONG createFromFnResult(uint fnResult)
		{
			LONG obj = new LONG();
			obj.value = (Int32)fnResult;
			obj.lastError = Marshal.GetLastWin32Error();
			return obj;
		}

		private static LONG value0 = null;
		public static LONG get0()
		{
			if (value0 == null) {
				value0 = new LONG();
			}
			return value0;
		}
		/// <summary>
		/// Shares the same instance as get0, so false and zero are one object.
		/// </summary>
		public static LONG getFalse()
		{
			if (value0 == null) {
				value0 = new LONG();
			}
			return value0;
		}
		private static LONG value1 = null;
		public static LONG getTrue()
		{
			if (value1 == null) {
				value1 = create(1);
			}
			return value1;
		}

		public void fillFromFnResult(uint fnResult)
		{
			value = (Int32)fnResult;
			lastError = Marshal.GetLastWin32Error();
		}
		public void setValue(Int32 value)
		{
			this.value = value;
		}
		public Int32 getValue()
		{
			return value;
		}
		public PARAMTYPE getParamType()
		{
			return PARAMTYPE.Integer;
		}
		public uint getParamValue()
		{
			// The cast keeps the bits, so -1 is passed as 0xFFFFFFFF.
			return (UInt32)value;
		}
		public override string getStructureType()
		{
			return "LONG";
		}
		public override UInt32 getStructureSize()
		{
			return sizeof(UInt32);
		}

		public bool asBoolean()
		{
			if (value != 0) {
				return true;
			}
			return false;
		}
	}
}
