/*
 * Describes a WSAQUERYSET as a fixed 60-byte header plus caller-chosen extra bytes after it. The
 * setters write only dwSize at 0, the service class pointer at 8, the namespace at 20 and the
 * context pointer at 28. All other header bytes are left as allocated.
 */
using win32tools.parameter;
using System;

namespace win32tools.parameter {

	public class P_WSAQUERYSET: Win32Structure, Win32Parameter {

		private P_WSAQUERYSET() {
		}

		/// <summary>
		/// For example, extra_bytes 100 allocates 160 bytes.
		/// </summary>
		public static P_WSAQUERYSET create(UInt32 extra_bytes) {
			P_WSAQUERYSET p = new P_WSAQUERYSET();
			p.allocMemory(60 + extra_bytes);
			return p;
		}

		public static P_WSAQUERYSET createAt(IntPtr adr, UInt32 extra_bytes) {
			P_WSAQUERYSET p = new P_WSAQUERYSET();
			p.allocParentMemory(adr, 60 + extra_bytes);
			return p;
		}

		public static P_WSAQUERYSET createAt(Win32Structure p, UInt32 extra_bytes) {
			P_WSAQUERYSET p2 = new P_WSAQUERYSET();
			p2.allocParentMemory(p.getStructurePointer(), 60 + extra_bytes);
			return p2;
		}

		public void set_dwSize(int value) {
			Win32Base.doPokeInteger(adr, 0, value);
		}

		public void set_lpServiceClassId(int value) {
			Win32Base.doPokeInteger(adr, 8, value);
		}

		/// <summary>
		/// Stores only the GUID's address, so the GUID object and its memory must outlive every use
		/// of this structure.
		/// </summary>
		public void set_lpServiceClassId(P_GUID guid) {
			Win32Base.doPokeInteger(adr, 8, ((IntPtr)guid.getStructurePointer()).ToInt32());
		}

		public void set_dwNamespace(int value) {
			Win32Base.doPokeInteger(adr, 20, value);
		}

		public void set_lpszContext(int value) {
			Win32Base.doPokeInteger(adr, 28, value);
		}

		/// <summary>
		/// Stores only the string's address, so the P_CHAR must outlive every use of this
		/// structure.
		/// </summary>
		public void set_lpszContext(P_CHAR value) {
			Win32Base.doPokeInteger(adr, 28, ((IntPtr)value.getStructurePointer()).ToInt32());
		}

		public PARAMTYPE getParamType() {
			return PARAMTYPE.Pointer;
		}

		public UInt32 getParamValue() {
			return (UInt32)adr.ToInt32();
		}

		public override string getStructureType() {
			return "P_WSAQUERYSET";
		}


	}

}
