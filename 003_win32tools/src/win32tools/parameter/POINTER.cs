/*
 * Wraps a pointer value passed to Win32 calls as an integer parameter. It can be built empty, from
 * a raw IntPtr, from another structure's unmanaged address, from memory, or from a function result
 * together with the thread's last Win32 error. Its own create methods record an address and never
 * allocate memory.
 */
using System;
using System.Runtime.InteropServices;

namespace win32tools.parameter
{
	public class POINTER : Win32Structure, Win32Parameter
	{
		private IntPtr value;
		private Win32Structure targetObject = null;

		private POINTER()
		{
			value = IntPtr.Zero;
		}

		/// <summary>
		/// Creates an empty object and allocates the structure member
		/// </summary>
		public static POINTER create()
		{
			POINTER obj = new POINTER();

			//
			// always "create" as 0x00000000, nullptr or undefined
			//

			return obj;
		}
		public static POINTER create(IntPtr value)
		{
			POINTER obj = new POINTER();
			obj.value = value;

			return obj;
		}
		public static POINTER create(Win32Structure target)
		{
			// Only structures backed by own or parent heap memory have an unmanaged address; a
			// DOTNET-mode object is rejected.
			if (target.usesWindowsHeapMemory() == false) {
				throw new WinException("POINTER.create - target object uses no heap memory");
			}
			POINTER obj = new POINTER();
			// Holding the target keeps it reachable while this object is, though disposing the
			// target still frees its block.
			obj.targetObject = target;
			obj.value = target.getStructurePointer();

			return obj;
		}
		public static POINTER create(Win32Structure target, int offset)
		{
			if (target.usesWindowsHeapMemory() == false) {
				throw new WinException("POINTER.create - target object uses no heap memory");
			}
			POINTER obj = new POINTER();
			obj.targetObject = target;
			obj.value = target.getStructurePointer(offset);

			return obj;
		}

		/// <summary>
		/// Creates an object form raw memory
		/// </summary>
		public static POINTER createFrom(IntPtr adr, int ofs)
		{
			POINTER obj = new POINTER();
			// Reads a 32-bit integer at adr+ofs and widens it to an IntPtr.
			obj.value = new IntPtr(POINTER.doPeekInteger(adr, ofs));
			return obj;
		}

		/// <summary>
		/// Creates an object from a WinApi function return value
		/// </summary>
		public static POINTER createFromFnResult(uint fnResult)
		{
			POINTER obj = new POINTER();
			obj.value = new IntPtr(fnResult);
			obj.lastError = Marshal.GetLastWin32Error();
			return obj;
		}

		/// <summary>
		/// get0 hands out one shared instance, so setValue on it changes the zero pointer for every
		/// caller.
		/// </summary>
		private static POINTER value0 = null;
		public static POINTER get0()
		{
			if (value0 == null) {
				value0 = new POINTER();
			}
			return value0;
		}

		public void setValue(IntPtr value)
		{
			this.value = value;
		}
		public IntPtr getValue()
		{
			return value;
		}
		public PARAMTYPE getParamType()
		{
			return PARAMTYPE.Integer;
		}
		public uint getParamValue()
		{
			return (uint)value.ToInt32();
		}
		public override string getStructureType()
		{
			return "POINTER";
		}
		public override UInt32 getStructureSize()
		{
			return sizeof(uint);
		}

		protected Win32Structure getTargetObject()
		{
			return targetObject;
		}
	}
}
