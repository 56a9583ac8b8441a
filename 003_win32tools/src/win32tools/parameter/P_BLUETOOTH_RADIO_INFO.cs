using System;

// from:
// http://msdn.microsoft.com/en-us/library/windows/desktop/ff403704%28v=vs.85%29.aspx
//
// typedef struct _BLUETOOTH_RADIO_INFO {
//   DWORD           dwSize;
//   BLUETOOTH_ADDRESS Address;
  // 	WCHAR           szName[BLUETOOTH_MAX_NAME_SIZE];
// 	ULONG           ulClassOfDevice;
// 	USHORT          lmpSubversion;
// 	USHORT          manufacturer;
// } BLUETOOTH_RADIO_INFO, *PBLUETOOTH_RADIO_INFO;
//
//BLUETOOTH_MAX_NAME_SIZE = 248
//
//note: arrays - https://msdn.microsoft.com/de-at/library/ms998558.aspx

namespace win32tools.parameter
{
	public class P_BLUETOOTH_RADIO_INFO : Win32Structure, Win32Parameter
	{
		/// <summary>
		/// 520 bytes: dwSize 4, padding 4, address 8, name 496, class 4, then two two-byte fields.
		/// </summary>
		public const int STRUCT_SIZE = 520;
		public P_BLUETOOTH_RADIO_INFO()
		{
		}

		/// <summary>
		/// Creates an empty object and allocates the structure member
		/// </summary>
		public static P_BLUETOOTH_RADIO_INFO create()
		{
			P_BLUETOOTH_RADIO_INFO obj = new P_BLUETOOTH_RADIO_INFO();
			obj.allocMemory(STRUCT_SIZE);
			return obj;
		}
		/// <summary>
		/// Creates an object and attaches a structure member
		/// </summary>
		public static P_BLUETOOTH_RADIO_INFO createAt(IntPtr adr)
		{
			P_BLUETOOTH_RADIO_INFO obj = new P_BLUETOOTH_RADIO_INFO();
			obj.allocParentMemory(adr, STRUCT_SIZE);
			return obj;
		}
		/// <summary>
		/// Creates an object and attaches a structure member
		/// </summary>
		public static P_BLUETOOTH_RADIO_INFO createAt(Win32Structure p, int offset)
		{
			P_BLUETOOTH_RADIO_INFO obj = new P_BLUETOOTH_RADIO_INFO();
			obj.allocParentMemory(p.getStructurePointer(offset), STRUCT_SIZE);
			return obj;
		}

		public void set_dwSize(int size)
		{
			doPokeInteger(adr, 0, size);
		}
		public Int32 get_dwSize()
		{
			return doPeekInteger(adr, 0);
		}

		public P_BLUETOOTH_ADDRESS get_address()
		{
			P_BLUETOOTH_ADDRESS obj = P_BLUETOOTH_ADDRESS.createAt(this, 8);
			return obj;
		}

		public String get_szName()
		{
			// 16 plus 248 chars of two bytes each ends at 512, where ulClassOfDevice starts.
			return doPeekStringUnicode(adr, 16, 248);
		}
		public Int32 get_ulClassofDevice()
		{
			return doPeekInteger(adr, 512);
		}
		public UInt16 get_lmpSubversion()
		{
			// lmpSubversion and manufacturer are two-byte fields at 516 and 518, ending at 520.
			return doPeekWord(adr, 516);
		}
		public UInt16 get_manufacturer()
		{
			return doPeekWord(adr, 518);
		}

		public PARAMTYPE getParamType()
		{
			return PARAMTYPE.Pointer;
		}
		public uint getParamValue()
		{
			return (uint)adr.ToInt32();
		}
		public override string getStructureType()
		{
			return "P_BLUETOOTH_RADIO_INFO";
		}
	}
}
