using System;

// typedef struct _BLUETOOTH_DEVICE_INFO {
//   DWORD                   dwSize;
//   BLUETOOTH_ADDRESS       Address;
//   ULONG                   ulClassofDevice;
//   BOOL                    fConnected;
//   BOOL                    fRemembered;
//   BOOL                    fAuthenticated;
//   SYSTEMTIME              stLastSeen;
//   SYSTEMTIME              stLastUsed;
//   WCHAR                   szName[BLUETOOTH_MAX_NAME_SIZE];
// } BLUETOOTH_DEVICE_INFO, *PBLUETOOTH_DEVICE_INFO;

//typedef struct _SYSTEMTIME {
//  WORD wYear;
//  WORD wMonth;
//  WORD wDayOfWeek;
//  WORD wDay;
//  WORD wHour;
//  WORD wMinute;
//  WORD wSecond;
//  WORD wMilliseconds;
//} SYSTEMTIME, *PSYSTEMTIME;

namespace win32tools.parameter
{
	public class P_BLUETOOTH_DEVICE_INFO : Win32Structure, Win32Parameter
	{
		/// <summary>
		/// 560 bytes covers the fields read below: the name starts at 64 and takes 248 chars, which
		/// is 496 bytes.
		/// </summary>
		private const UInt32 STRUCT_SIZE = 560;
		public P_BLUETOOTH_DEVICE_INFO()
		{
		}

		/// <summary>
		/// Creates an empty object and allocates the structure member
		/// </summary>
		public static P_BLUETOOTH_DEVICE_INFO create()
		{
			P_BLUETOOTH_DEVICE_INFO obj = new P_BLUETOOTH_DEVICE_INFO();
			obj.allocMemory(STRUCT_SIZE);
			return obj;
		}
		/// <summary>
		/// Creates an object and attaches a structure member
		/// </summary>
		public static P_BLUETOOTH_DEVICE_INFO createAt(IntPtr adr)
		{
			P_BLUETOOTH_DEVICE_INFO obj = new P_BLUETOOTH_DEVICE_INFO();
			obj.allocParentMemory(adr, STRUCT_SIZE);
			return obj;
		}
		/// <summary>
		/// Creates an object and attaches a structure member
		/// </summary>
		public static P_BLUETOOTH_DEVICE_INFO createAt(Win32Structure p, int offset)
		{
			P_BLUETOOTH_DEVICE_INFO obj = new P_BLUETOOTH_DEVICE_INFO();
			obj.allocParentMemory(p.getStructurePointer(offset), STRUCT_SIZE);
			return obj;
		}

		public void set_dwSize(uint size)
		{
			doPokeDWORD(adr, 0, size);
		}
		public UInt32 get_dwSize()
		{
			return doPeekDWORD(adr, 0);
		}


		public P_BLUETOOTH_ADDRESS get_address()
		{
			// The address starts at 8, not 4, because the eight-byte address is aligned to 8 after
			// the four-byte dwSize.
			P_BLUETOOTH_ADDRESS obj = P_BLUETOOTH_ADDRESS.createAt(this, 8);
			return obj;
		}

		public Int32 get_ulClassofDevice()
		{
			// 16 is 8 for the address plus 8 for its length.
			return doPeekInteger(adr, 16);
		}
		public Boolean get_fConnected()
		{
			return (doPeekInteger(adr, 20) != 0 ? true : false);
		}
		public Boolean get_fRemembered()
		{
			return (doPeekInteger(adr, 24) != 0 ? true : false);
		}
		public Boolean get_fAuthenticated()
		{
			return (doPeekInteger(adr, 28) != 0 ? true : false);
		}

		public P_SYSTEMTIME get_stLastSeen()
		{
			// Each SYSTEMTIME is eight WORDs, 16 bytes, so last seen is at 32 and last used at 48.
			P_SYSTEMTIME obj = P_SYSTEMTIME.createAt(this, 32);
			return obj;
		}
		public P_SYSTEMTIME get_stLastUsed()
		{
			P_SYSTEMTIME obj = P_SYSTEMTIME.createAt(this, 48);
			return obj;
		}
		
		public string get_szName()
		{
			// The name starts after the two SYSTEMTIME fields, 48 plus 16 is 64.
			return doPeekStringUnicode(adr, 64, 248);
		}

		public PARAMTYPE getParamType()
		{
			return PARAMTYPE.Pointer;
		}
		public uint getParamValue()
		{
			// ToInt32 throws if the native address does not fit in 32 bits.
			return (uint)adr.ToInt32();
		}
		public override string getStructureType()
		{
			return "P_BLUETOOTH_DEVICE_INFO";
		}
	}
}
