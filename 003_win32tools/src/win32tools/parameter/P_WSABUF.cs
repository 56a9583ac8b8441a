/*
 * Views an 8-byte x86 WSABUF: an int length at offset 0 and a 32-bit buffer address at 4. create
 * allocates the block, while createAt maps it onto existing memory. The object is passed by its
 * address.
 */
using win32tools.parameter;
using System;

namespace win32tools.parameter {

	public class P_WSABUF: Win32Structure, Win32Parameter {

		private P_WSABUF() {
		}

		public static P_WSABUF create() {
			P_WSABUF p = new P_WSABUF();
			p.allocMemory(8);
			return p;
		}

		public static P_WSABUF createAt(IntPtr adr) {
			P_WSABUF p = new P_WSABUF();
			p.allocParentMemory(adr, 8);
			return p;
		}

		public static P_WSABUF createAt(Win32Structure p) {
			P_WSABUF p2 = new P_WSABUF();
			p2.allocParentMemory(p.getStructurePointer(), 8);
			return p2;
		}

		public int get_len() {
			return Win32Base.doPeekInteger(adr, 0);
		}

		public void set_len(int value) {
			Win32Base.doPokeInteger(adr, 0, value);
		}

		/// <summary>
		/// Reads the address as a 32-bit int and wraps it in a new POINTER; no buffer data is
		/// copied.
		/// </summary>
		public POINTER get_buf() {
			int buf = Win32Base.doPeekInteger(adr, 4);
			return POINTER.create(new IntPtr(buf));
		}

		public void set_buf(POINTER p) {
			Win32Base.doPokeInteger(adr, 4, ((IntPtr)p.getValue()).ToInt32());
		}

		/// <summary>
		/// Stores a raw address, for a caller that has no POINTER object.
		/// </summary>
		public void set_buf(int pointer) {
			Win32Base.doPokeInteger(adr, 4, pointer);
		}

		public PARAMTYPE getParamType() {
			return PARAMTYPE.Pointer;
		}

		public UInt32 getParamValue() {
			return (UInt32)adr.ToInt32();
		}

		public override string getStructureType() {
			return "PWSABUF";
		}


	}

}
