/*
 * Gives typed access to a 32-byte BLUETOOTH_DEVICE_SEARCH_PARAMS block in unmanaged memory, either
 * allocated here or located inside another structure. Each setter writes one field at a fixed byte
 * offset, and each getter reads it back. The block is handed to Win32 calls by its address through
 * getParamValue.
 */
using System;

// typedef struct _BLUETOOTH_DEVICE_SEARCH_PARAMS {
//   DWORD             dwSize;
//   BOOL              fReturnAuthenticated;
//   BOOL              fReturnRemembered;
//   BOOL              fReturnUnknown;
//   BOOL              fReturnConnected;
//   BOOL              fIssueInquiry;
//   UCHAR             cTimeoutMultiplier;
//   HANDLE            hRadio;
// } BLUETOOTH_DEVICE_SEARCH_PARAMS, *PBLUETOOTH_DEVICE_SEARCH_PARAMS;

namespace win32tools.parameter
{
	public class P_BLUETOOTH_DEVICE_SEARCH_PARAMS : Win32Structure, Win32Parameter
	{
		/// <summary>
		/// Offsets used below: dwSize 0, the five flags 4 to 20, cTimeoutMultiplier 24 and hRadio
		/// 28, so the last 4-byte field ends at 32.
		/// </summary>
		private const int STRUCT_SIZE = 32;
		public P_BLUETOOTH_DEVICE_SEARCH_PARAMS()
		{
		}

		/// <summary>
		/// Creates an empty object and allocates the structure member
		/// </summary>
		public static P_BLUETOOTH_DEVICE_SEARCH_PARAMS create()
		{
			P_BLUETOOTH_DEVICE_SEARCH_PARAMS obj = new P_BLUETOOTH_DEVICE_SEARCH_PARAMS();
			// AllocHGlobal does not clear the block, so a field not set or cleared with zeroMemory
			// keeps whatever bytes were there.
			obj.allocMemory(STRUCT_SIZE);
			return obj;
		}
		/// <summary>
		/// Creates an object and attaches a structure member
		/// </summary>
		public static P_BLUETOOTH_DEVICE_SEARCH_PARAMS createAt(IntPtr adr)
		{
			P_BLUETOOTH_DEVICE_SEARCH_PARAMS obj = new P_BLUETOOTH_DEVICE_SEARCH_PARAMS();
			obj.allocParentMemory(adr, STRUCT_SIZE);
			return obj;
		}
		/// <summary>
		/// Creates an object and attaches a structure member
		/// </summary>
		public static P_BLUETOOTH_DEVICE_SEARCH_PARAMS createAt(Win32Structure p, int offset)
		{
			P_BLUETOOTH_DEVICE_SEARCH_PARAMS obj = new P_BLUETOOTH_DEVICE_SEARCH_PARAMS();
			obj.allocParentMemory(p.getStructurePointer(offset), STRUCT_SIZE);
			return obj;
		}



		public void set_dwSize(uint size)
		{
			// Nothing fills dwSize on its own, so the caller writes it before passing the block.
			doPokeDWORD(adr, 0, size);
		}
		public UInt32 get_dwSize()
		{
			return doPeekDWORD(adr, 0);
		}
		public void set_fReturnAuthenticated(bool value)
		{
			// Flags are stored as 32-bit integers, 1 for true and 0 for false, and the getters
			// treat any nonzero value as true.
			doPokeInteger(adr, 4, (value ? 1 : 0));
		}
		public Boolean get_fReturnAuthenticated()
		{
			return (doPeekInteger(adr, 4) == 0 ? false : true);
		}

		public void set_fReturnRemembered(bool value)
		{
			doPokeInteger(adr, 8, (value ? 1 : 0));
		}
		public Boolean get_fReturnRemembered()
		{
			return (doPeekInteger(adr, 8) == 0 ? false : true);
		}

		public void set_fReturnUnknown(bool value)
		{
			doPokeInteger(adr, 12, (value ? 1 : 0));
		}
		public Boolean get_fReturnUnknown()
		{
			return (doPeekInteger(adr, 12) == 0 ? false : true);
		}

		public void set_fReturnConnected(bool value)
		{
			doPokeInteger(adr, 16, (value ? 1 : 0));
		}
		public Boolean get_fReturnConnected()
		{
			return (doPeekInteger(adr, 16) == 0 ? false : true);
		}

		public void set_fIssueInquiry(bool value)
		{
			doPokeInteger(adr, 20, (value ? 1 : 0));
		}
		public Boolean get_fIssueInquiry()
		{
			return (doPeekInteger(adr, 20) == 0 ? false : true);
		}

		public void set_cTimeoutMultiplier(UInt16 value)
		{
			// Written as a 16-bit word, so bytes 24 and 25 both change.
			doPokeWord(adr, 24, value);
		}
		public UInt16 get_cTimeoutMultiplier()
		{
			return doPeekWord(adr, 24);
		}

		public void set_hRadio(HANDLE value)
		{
			// Stores the handle's 32-bit value; get_hRadio returns a new HANDLE built from those
			// bytes, not the object passed in.
			doPokeDWORD(adr, 28, value.getValue());
		}
		public HANDLE get_hRadio()
		{
			return HANDLE.create(doPeekDWORD(adr, 28));
		}

		public PARAMTYPE getParamType()
		{
			return PARAMTYPE.Pointer;
		}
		public uint getParamValue()
		{
			// Passes the block's address, not its contents.
			return (uint)adr.ToInt32();
		}
		public override string getStructureType()
		{
			return "P_BLUETOOTH_DEVICE_SEARCH_PARAMS";
		}
	}
}
