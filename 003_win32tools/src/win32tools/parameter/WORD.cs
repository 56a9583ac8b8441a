/*
 * Holds a 16-bit value in a managed field rather than native memory, and passes it to calls by
 * value as an integer parameter.
 */
using System;

namespace win32tools.parameter {
	
	public class WORD:Win32Structure,Win32Parameter {

		private WORD() {
			value = 0;
		}

		public static WORD create() {
			WORD p = new WORD();
			return p;
		}

		public static WORD create(UInt16 value) {
			WORD p = new WORD();
			p.value = value;
			return p;
		}

		public static WORD createFrom(IntPtr adr, int ofs) {
			WORD p = new WORD();
			p.value = Win32Base.doPeekWord(adr, ofs);
			return p;
		}

		/// <summary>
		/// Keeps only the low 16 bits, so 0x12345 becomes 0x2345. It reads the last Win32 error at
		/// once, because a later P/Invoke call could replace it.
		/// </summary>
		public static WORD createFromFnResult(UInt32 fnResult) {
			WORD p = new WORD();
			p.value = (UInt16)fnResult;
			p.lastError = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
			return p;
		}

		public void setValue(UInt16 value) {
			this.value = value;
		}

		public UInt16 getValue() {
			return value;
		}

		public PARAMTYPE getParamType() {
			return PARAMTYPE.Integer;
		}

		public UInt32 getParamValue() {
			return value;
		}

		/// <summary>
		/// Reports 2 bytes, because this type allocates no memory.
		/// </summary>
		public override uint getStructureSize() {
			return 2;
		}

		public override string getStructureType() {
			return "Word";
		}

		private UInt16 value;

	}
	
}
