/*
 * Views an 8-byte timeval holding int seconds at offset 0 and int microseconds at offset 4. create
 * allocates the block, and createAt maps it onto existing memory. The object is passed by its
 * address.
 */
using System;
using win32tools.parameter;

namespace win32tools.parameter {

	public class P_timeval: Win32Structure, Win32Parameter {

		private P_timeval() {
		}

		public static P_timeval create() {
			P_timeval p = new P_timeval();
			p.allocMemory(8);
			return p;
		}

		public static P_timeval createAt(IntPtr adr) {
			P_timeval p = new P_timeval();
			p.allocParentMemory(adr, 8);
			return p;
		}

		public static P_timeval createAt(Win32Structure p) {
			P_timeval p2 = new P_timeval();
			p2.allocParentMemory(p.getStructurePointer(), 8);
			return p2;
		}

		public void set_tv_sec(int value) {
			Win32Base.doPokeInteger(adr, 0, value);
		}
		public int get_tv_sec() {
			return Win32Base.doPeekInteger(adr, 0);
		}

		public int get_tv_usec() {
			return Win32Base.doPeekInteger(adr, 4);
		}
		/// <summary>
		/// Microseconds are kept apart from seconds: 1.5 s is tv_sec 1 and tv_usec 500000.
		/// </summary>
		public void set_tv_usec(int value) {
			Win32Base.doPokeInteger(adr, 4, value);
		}

		public PARAMTYPE getParamType() {
			return PARAMTYPE.Pointer;
		}

		public UInt32 getParamValue() {
			return (UInt32)adr.ToInt32();
		}

		public override string getStructureType() {
			return "P_timeval";
		}


	}

}
