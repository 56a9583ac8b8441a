using System;

// from:
// http://msdn.microsoft.com/en-us/library/windows/desktop/ff403791%28v=vs.85%29.aspx
//
// typedef struct _BLUETOOTH_FIND_RADIO_PARAMS {
//   DWORD dwSize;
// } BLUETOOTH_FIND_RADIO_PARAMS, *PBLUETOOTH_FIND_RADIO_PARAMS;

namespace win32tools.parameter
{
	public class P_BLUETOOTH_FIND_RADIO_PARAMS: Win32Structure, Win32Parameter
	{
		public P_BLUETOOTH_FIND_RADIO_PARAMS()
		{
		}

		/// <summary>
		/// Creates an empty object and allocates the structure member
		/// </summary>
		public static P_BLUETOOTH_FIND_RADIO_PARAMS create()
		{
			P_BLUETOOTH_FIND_RADIO_PARAMS obj = new P_BLUETOOTH_FIND_RADIO_PARAMS();
			// The structure holds only dwSize, four bytes.
			obj.allocMemory(4);
			return obj;
		}
		/// <summary>
		/// Creates an object and attaches a structure member
		/// </summary>
		public static P_BLUETOOTH_FIND_RADIO_PARAMS createAt(IntPtr adr)
		{
			P_BLUETOOTH_FIND_RADIO_PARAMS obj = new P_BLUETOOTH_FIND_RADIO_PARAMS();
			obj.allocParentMemory(adr, 4);
			return obj;
		}
		/// <summary>
		/// Creates an object and attaches a structure member
		/// </summary>
		public static P_BLUETOOTH_FIND_RADIO_PARAMS createAt(Win32Structure p)
		{
			P_BLUETOOTH_FIND_RADIO_PARAMS obj = new P_BLUETOOTH_FIND_RADIO_PARAMS();
			// Attaches at offset 0 of the other structure, unlike the other createAt overloads,
			// which take an offset.
			obj.allocParentMemory(p.getStructurePointer(), 4);
			return obj;
		}

		/// <summary>
		/// The caller must set dwSize, usually to 4, before passing this to native code.
		/// </summary>
		public void set_dwSize(uint value)
		{
			doPokeDWORD(adr, 0, value);
		}
		public UInt32 get_dwSize()
		{
			return doPeekDWORD(adr, 0);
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
			return "P_BLUETOOTH_FIND_RADIO_PARAMS";
		}
	}
}
