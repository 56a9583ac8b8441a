/*
 * Reads a Winsock WSADATA block field by field from native memory. create allocates the block, and
 * createAt views existing memory, optionally at an offset into another structure. Only getters
 * exist, so the contents come from native code that writes the block through the pointer this
 * object passes.
 */
using System;
using win32tools.parameter;

namespace win32tools.parameter{

	/// <summary>
	/// 400 bytes (x86): two version words, a 257-byte description at 4 and a 129-byte status at
	/// 261, two word counts at 390 and 392 and a vendor pointer at 396.
	/// </summary>
	public class P_WSADATA:Win32Structure,Win32Parameter {
		
		private const int STRUCT_SIZE = 400;

		public P_WSADATA() {
		}

		public static P_WSADATA create() {
			P_WSADATA p = new P_WSADATA();
			p.allocMemory(P_WSADATA.STRUCT_SIZE);
			return p;
		}

		public static P_WSADATA createAt(IntPtr adr) {
			P_WSADATA p = new P_WSADATA();
			p.allocParentMemory(adr, P_WSADATA.STRUCT_SIZE);
			return p;
		}

		public static P_WSADATA createAt(Win32Structure p, int offset) {
			P_WSADATA p2 = new P_WSADATA();
			p2.allocParentMemory(p.getStructurePointer(offset), P_WSADATA.STRUCT_SIZE);
			return p2;
		}

		public UInt16 get_wVersion() {
			return Win32Base.doPeekWord(adr, 0);
		}

		public UInt16 get_wHighVersion() {
			return Win32Base.doPeekWord(adr, 2);
		}

		public string get_szDescription() {
			return Win32Base.doPeekStringAnsi(adr, 4, 257);
		}

		public string get_szSystemStatus() {
			return Win32Base.doPeekStringAnsi(adr, 261, 129);
		}

		/// <summary>
		/// Reads a 16-bit word and widens it to int.
		/// </summary>
		public int get_iMaxSockets() {
			return Win32Base.doPeekWord(adr, 390);
		}

		public int get_iMaxUdpDg() {
			return Win32Base.doPeekWord(adr, 392);
		}

		/// <summary>
		/// A zero pointer yields null. Otherwise up to 256 ANSI bytes are read from the address
		/// stored in the block, not from the block itself.
		/// </summary>
		public string get_lpVendorInfo() {
			int p = Win32Base.doPeekInteger(adr, 396);
			if(p == 0) {
				return null;
			}
			return Win32Base.doPeekStringAnsi(new IntPtr(p), 0, 256);
		}

		public PARAMTYPE getParamType() {
			return PARAMTYPE.Pointer;
		}

		public UInt32 getParamValue() {
			return (UInt32)adr.ToInt32();
		}

		public override string getStructureType() {
			return "P_WSADATA";
		}

	}

}
