using System;
using System.Text;

namespace win32tools.parameter
{
	public class P_BLUETOOTH_ADDRESS : Win32Structure, Win32Parameter
	{
		public P_BLUETOOTH_ADDRESS()
		{
		}

		/// <summary>
		/// Creates an empty object and allocates the structure member
		/// </summary>
		public static P_BLUETOOTH_ADDRESS create()
		{
			P_BLUETOOTH_ADDRESS obj = new P_BLUETOOTH_ADDRESS();
			// Eight bytes hold the six address bytes plus two padding bytes, and all are zeroed.
			obj.allocMemory(8);
			obj.clearValue();
			return obj;
		}
		/// <summary>
		/// Creates an object and attaches a structure member
		/// </summary>
		public static P_BLUETOOTH_ADDRESS createAt(IntPtr adr)
		{
			P_BLUETOOTH_ADDRESS obj = new P_BLUETOOTH_ADDRESS();
			obj.allocParentMemory(adr, 8);
			return obj;
		}
		/// <summary>
		/// Creates an object and attaches a structure member
		/// </summary>
		public static P_BLUETOOTH_ADDRESS createAt(Win32Structure p, int offset)
		{
			P_BLUETOOTH_ADDRESS obj = new P_BLUETOOTH_ADDRESS();
			obj.allocParentMemory(p.getStructurePointer(offset), 8);
			return obj;
		}

		/// <summary>
		/// Gets the address as a string (very specific format)
		/// </summary>
		public string getValueAsString()
		{
			StringBuilder sb = new StringBuilder();
			// Bytes are stored lowest first, so they are read from 5 down to 0; bytes 05 04 03 02
			// 01 00 give "050403020100" with no separators.
			for (int i = 5; i >= 0; i--) {
				byte b = doPeekByte(adr, i);
				sb.Append(formatHex2(b));
			}
			return sb.ToString();
		}
		/// <summary>
		/// Sets the address to 00:00:00:00:00:00
		/// </summary>
		public void clearValue()
		{
			for (var i = 0; i < 8; i++) {
				doPokeByte(adr, i, 0x00);
			}
		}
		/// <summary>
		/// Sets the address from a string
		/// </summary>
		public void setValueAsString(string mac)
		{
			// Expects twelve hex digits with no separators; a shorter string throws and extra
			// characters are ignored.
			for (var i = 0; i < 6; i++) {
				string test = mac.Substring(i*2, 2);
				doPokeByte(adr, 5-i, (byte)(Byte.Parse(test, System.Globalization.NumberStyles.HexNumber)));
			}
			// The two padding bytes are cleared so the eight-byte value holds only the address.
			doPokeByte(adr, 6, 0x00);
			doPokeByte(adr, 7, 0x00);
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
			return "P_BLUETOOTH_ADDRESS";
		}
	}
}
