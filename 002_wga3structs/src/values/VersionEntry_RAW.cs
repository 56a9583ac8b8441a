using System;
using System.Text;

namespace wga3.structs.values
{
	/// <summary>
	/// One 256-byte version record, kept as raw bytes. The last 4 bytes, at offset 252, hold a
	/// little-endian CRC32 over the first 252 bytes.
	/// </summary>
	public class VersionEntry_RAW : WgaStruct
	{
		//	wga3/structs/values/VersionEntry_RAW.java
		//	begin of fields: VersionEntry_RAW.java
		public int index = 0;
		public byte[] raw_value;
		public const char VERSION_TYPE_ALL = (char)0;
		public const char VERSION_TYPE_UNINITIALIZED = (char)0xFF;
		public const char VERSION_TYPE_HARDWARE = 'X';
		public const char VERSION_TYPE_MEASSURING_BENCH = 'M';
		public const char VERSION_TYPE_BIOS = 'B';
		public const char VERSION_TYPE_APPLICATION = 'A';
		public const char VERSION_TYPE_FACTORY_SOFTWARE = 'F';
		public const char VERSION_TYPE_BOOTLOADER = 'L';
		public const char VERSION_TYPE_PACKAGE = 'P';
		public const int BLOCK_CURRENT_HARDWARE_VERSION = 0;
		public const int BLOCK_CURRENT_BIOS_VERSION = 1;
		public const int BLOCK_CURRENT_MEASSURING_BENCH = 2;
		public const int BLOCK_CURRENT_BOOTLOADER = 3;
		public const int BLOCK_CURRENT_FIRMWARE = 4;
		public const int BLOCK_CURRENT_PACKAGE = 5;
		public const int BLOCK_CURRENT_FACTORY_SOFTWARE = 6;
		public const int BLOCK_VERSION_LOG_AREA = 8;
		public const int NO_VERSION_DATE = 0;
		//	end of fields: VersionEntry_RAW.java
		//	begin of constructors: VersionEntry_RAW.java
		//	begin of constructor: VersionEntry_RAW()
		public VersionEntry_RAW()
		{
			this.index = 0;
			this.raw_value = new byte[256];
		}

		//end of constructor

		//	begin of constructor: VersionEntry_RAW(byte[])
		public VersionEntry_RAW(byte[] data)
		{
			processData(data);
		}

		//end of constructor

		//	begin of constructor: VersionEntry_RAW(byte[], boolean)
		public VersionEntry_RAW(byte[] data, bool check_cs)
		{
			processData(data);
			if (check_cs)
			{
				var iCSCalc = calcChecksum(raw_value);
				var iCSRead = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 252);
				if (!iCSCalc.Equals(iCSRead))
				{
					throw new WgaException(WgaException.ERR_INVALID_ANSWER, "Checksum in Version Entry is wrong!");
				}
			}
		}

		//end of constructor
		//	end of constructors: VersionEntry_RAW.java
		//	begin of methods: VersionEntry_RAW.java
		//	begin of method: isUninitializedFlash()
		public bool isUninitializedFlash()
		{
			foreach (var b in this.raw_value)
			{
				if (b != (byte)0xFF)
				{
					return false;
				}

			}
			return true;
		}

		//end of method

		//	begin of method: processData(byte[])
		private void processData(byte[] data)
		{
			var struct_type_name = this.GetType().Name;

			var byteCount = WgaTools.checkWgaMessageForErrorCodes(struct_type_name, data);
			// The answer needs 260 bytes: 4 header bytes (with the little-endian index at 2)
			// followed by the 256-byte record.
			WgaTools.checkWgaMessageForMissingBytes(struct_type_name, byteCount, 260);

			this.index = WgaBinaryTools_LowByteFirst.byteArrayToWord(data, 2);
			this.raw_value = new byte[256];
			Array.Copy(data, 4, this.raw_value, 0, 256);
		}

		//end of method

		//	begin of method: fillString(byte[], int, int, string, string)
		protected static void fillString(byte[] result, int offset, int space, string value, string context)
		{
			if (value == null)
			{
				value = "";
			}
			var iLength = value.Length;
			if (iLength > space)
			{
				throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "Value " + context + " has length " + iLength + ", maximum length is " + space);
			}
			var off = offset;
			var space_left = space;
			foreach (var c in value.ToCharArray())
			{
				if ((c < ' ') || (c > 0xFF))
				{
					throw new WgaException(WgaException.ERR_INVALID_OBJECT_STATE, "Value " + context + " contains invalid character unicode 0x" + WgaTools.formatHex4(c));
				}
				result[off++] = (byte)(c);
				space_left--;
			}
			while (space_left > 0)
			{
				result[off++] = 0;
				space_left--;
			}
		}

		//end of method

		//	begin of method: readString(byte[], int, int)
		protected static string readString(byte[] source, int offset, int space)
		{
			var sb = new StringBuilder();
			var off = offset;
			for (var i = 0; i < space; i++)
			{
				var b = source[off++];
				if (b == 0)
				{
					break;
				}
				sb.Append((char)(b & 0xFF));
			}
			return sb.ToString();
		}

		//end of method

		//	begin of method: calcChecksum(byte[])
		public static int calcChecksum(byte[] data)
		{
			// The last 4 bytes are left out because they hold the checksum itself. For a 256-byte
			// record, that covers bytes 0 to 251.
			var crc = WgaTools.calcCRC32(data, 0, (data.Length - 4), WgaTools.CRC32_DEFAULT_SEED, WgaTools.CRC32_DEFAULT_INVERT);
			return (int)crc;
		}

		//end of method

		//	begin of method: calcChecksum()
		public void calcChecksum()
		{
			if (this.raw_value.Length != 256)
			{
				throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "Array length not 256 - no version entry data");
			}
			var result = calcChecksum(this.raw_value);
			WgaBinaryTools_LowByteFirst.intToByteArray(this.raw_value, 252, result);
		}

		//end of method

		//	begin of method: createLogData(int)
		public string createLogData(int indent)
		{
			var next_indent = indent + 2;
			var sb = new WgaValueDescriptionBuilder();
			sb.appendLine(indent, "VersionEntry_RAW: ");
			sb.appendValue(next_indent, "index", index);
			sb.appendValue(next_indent, "raw_value", raw_value, true);
			return sb.getResult();
		}

		//end of method
		//	end of methods: VersionEntry_RAW.java
	}
}
