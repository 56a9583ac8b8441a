/*
 * Wraps a native buffer of UTF-16 characters, two bytes each, where the inherited size counts
 * bytes. The create overloads allocate memory of their own, while the createAt overloads view
 * memory that already exists at an address or inside another structure. Setters and getters then
 * read or write that memory through Win32Base. The object is passed to calls as a pointer to its
 * buffer.
 */
using win32tools;
using System;
using win32tools.parameter;

namespace win32tools.parameter {

	public class P_WCHAR: Win32Structure, Win32Parameter {

		private P_WCHAR() {
		}

		/// <summary>
		/// Reserves one 2-byte character slot; this code writes no initial value into it.
		/// </summary>
		public static P_WCHAR create() {
			P_WCHAR p = new P_WCHAR();
			p.allocMemory(2);
			return p;
		}

		public static P_WCHAR create(char value) {
			P_WCHAR p = new P_WCHAR();
			p.allocMemory(2);
			Win32Base.doPokeWord(p.adr, 0, value);
			return p;
		}

		/// <summary>
		/// values may not exceed elementCount. Without values, a single zero char is written, so
		/// the buffer reads as an empty string. For example, create(1024u, null) allocates 2048
		/// bytes. Shorter values are copied without a terminator, and this code leaves the
		/// remaining slots unwritten.
		/// </summary>
		public static P_WCHAR create(UInt32 elementCount, char[] values) {
			if(values != null) {
				if(values.Length > elementCount) {
					throw new WinException(WinException.ERR_ParamSize);
				}
			}
			P_WCHAR p = new P_WCHAR();
			p.allocMemory(elementCount * 2);
			if(values != null) {
				int ofs = 0;
				for(int i = 0; i < values.Length; i++) {
					Win32Base.doPokeWord(p.adr, ofs, values[i]);
					ofs += 2;
				}
			} else {
				Win32Base.doPokeWord(p.adr, 0, 0);
			}
			return p;
		}

		/// <summary>
		/// Adds two bytes for the terminator: "abc" allocates 2*3+2 = 8 bytes.
		/// </summary>
		public static P_WCHAR create(string data) {
			if(data == null) {
				throw new WinException(WinException.ERR_NullPointer);
			}
			P_WCHAR p = new P_WCHAR();
			p.allocMemory((UInt32)(2 * data.Length + 2));
			Win32Base.doPokeStringUnicode(p.adr, 0, data, true);
			return p;
		}

		/// <summary>
		/// The length must be at most elementCount - 1 to leave one slot for the terminator; for
		/// example, elementCount 4 accepts up to 3 chars.
		/// </summary>
		public static P_WCHAR create(string data, UInt32 elementCount) {
			if(data == null) {
				throw new WinException(WinException.ERR_NullPointer);
			}
			int len = data.Length;
			if(len > elementCount - 1) {
				throw new WinException(WinException.ERR_ParamSize);
			}
			P_WCHAR p = new P_WCHAR();
			p.allocMemory(elementCount * 2);
			Win32Base.doPokeStringUnicode(p.adr, 0, data, true);
			return p;
		}

		public static P_WCHAR createAt(IntPtr adr) {
			P_WCHAR p = new P_WCHAR();
			p.allocParentMemory(adr, 2);
			return p;
		}

		/// <summary>
		/// newSize counts characters and is doubled to bytes.
		/// </summary>
		public static P_WCHAR createAt(IntPtr adr, int newSize) {
			P_WCHAR p = new P_WCHAR();
			p.allocParentMemory(adr, (UInt32)(newSize * 2));
			return p;
		}

		public static P_WCHAR createAt(Win32Structure p) {
			P_WCHAR p2 = new P_WCHAR();
			p2.allocParentMemory(p.getStructurePointer(), 2);
			return p2;
		}

		public static P_WCHAR createAt(Win32Structure p, UInt32 newSize) {
			P_WCHAR p2 = new P_WCHAR();
			p2.allocParentMemory(p.getStructurePointer(), newSize * 2);
			return p2;
		}
		/// <summary>
		/// Capacity keeps one slot free for the terminator: with size 8, at most (8-2)/2 = 3 chars
		/// fit.
		/// </summary>
		public void setValue(string data) {
			if(data.Length > (size - 2) / 2) {
				throw new WinException(WinException.ERR_ParamSize);
			}
			Win32Base.doPokeStringUnicode(adr, 0, data, true);
		}

		/// <summary>
		/// May fill every slot; no terminator is written, and slots past data.Length keep their old
		/// contents.
		/// </summary>
		public void setValue(char[] data) {
			if(data.Length > size / 2) {
				throw new WinException(WinException.ERR_ParamSize);
			}
			int ofs = 0;
			for(int i = 0; i < data.Length; i++) {
				Win32Base.doPokeWord(adr, ofs, data[i]);
				ofs += 2;
			}
		}

		public string getValue_String() {
			return Win32Base.doPeekStringUnicode(adr, 0, size / 2);
		}
		/// <summary>
		/// Returns all size/2 slots, including any past a terminator.
		/// </summary>
		public char[] getValue() {
			char[] r = new char[size / 2];
			int ofs = 0;
			for(int i = 0; i < size / 2; i++) {
				r[i] = (char)Win32Base.doPeekWord(adr, ofs);
				ofs += 2;
			}
			return r;
		}
		public char getElement(int element) {
			if(element < 0 || element >= size / 2) {
				throw new WinException(WinException.ERR_IndexOutOfRange);
			}
			return (char)Win32Base.doPeekWord(adr, element * 2);
		}
		public void setElement(int element, char value) {
			if(element < 0 || element >= size / 2) {
				throw new WinException(WinException.ERR_IndexOutOfRange);
			}
			Win32Base.doPokeWord(adr, element * 2, value);
		}

		public PARAMTYPE getParamType() {
			return PARAMTYPE.Pointer;
		}

		/// <summary>
		/// IntPtr.ToInt32 throws OverflowException in a 64-bit process when the address does not
		/// fit in 32 bits.
		/// </summary>
		public UInt32 getParamValue() {
			return (UInt32)adr.ToInt32();
		}

		public override string getStructureType() {
			return "PWideChar";
		}

	}

}
