/*
 * Decodes and re-encodes a 256-byte BIOS version block whose numbers are little-endian. The base
 * constructors copy the block into raw_value and can verify its CRC, then updateFieldsFromRawData
 * spreads it into the public fields. calcRawDataFromFields rebuilds the same layout from those
 * fields. After editing fields, call updateRawDataFromFields and then calcChecksum, which refuses
 * to run while raw_value and the fields disagree and writes the new CRC to both block_checksum and
 * the last four bytes.
 */
namespace wga3.structs.values
{
	/// <summary>
	/// calcChecksum and createLogData hide the base members rather than override them, so a call
	/// through a VersionEntry_RAW reference runs the base versions, which skip the consistency
	/// check and leave block_checksum unchanged.
	/// </summary>
	public class VersionEntry_BIOS : VersionEntry_RAW, WgaStruct
	{
		//	wga3/structs/values/VersionEntry_BIOS.java
		//	begin of fields: VersionEntry_BIOS.java
		public char block_type;
		public int block_version;
		public int version_bios_id;
		public string version_bios_id_text;
		public int version_bios_date;
		public string version_bios_text;
		public int pic_bootloader_ver;
		public int pic_application_ver;
		public int pic_cpu_family;
		public int pic_cpu_type;
		public int pic_cpu_revision;
		public int pic_checksum;
		public int install_status;
		public int install_date;
		public int install_time;
		public int block_checksum;
		//	end of fields: VersionEntry_BIOS.java
		//	begin of constructors: VersionEntry_BIOS.java
		//	begin of constructor: VersionEntry_BIOS()
		public VersionEntry_BIOS()
		{
		}

		//	end of constructors: VersionEntry_BIOS.java
		//	begin of methods: VersionEntry_BIOS.java
		//	begin of method: VersionEntry_BIOS(byte[])
		public VersionEntry_BIOS(byte[] data) :
			base(data)
		{
			updateFieldsFromRawData();
		}

		//end of method

		//	begin of method: VersionEntry_BIOS(byte[], bool)
		public VersionEntry_BIOS(byte[] data, bool check_cs) :
			base(data, check_cs)
		{
			updateFieldsFromRawData();
		}

		//end of method

		//	begin of method: updateRawDataFromFields()
		public void updateRawDataFromFields()
		{
			this.raw_value = calcRawDataFromFields();
		}

		//end of method

		//	begin of method: calcRawDataFromFields()
		private byte[] calcRawDataFromFields()
		{
			// Layout: 0 type, 1 version, 4 id, 8 id text (15), 24 date, 28 text (39), 68 and 70
			// words, 72 to 74 single bytes, 76 PIC checksum, then four ints at 240 to 252; every
			// other byte is written as zero.
			var result = new byte[256];
			result[0] = (byte)(block_type & 0xFF);
			result[1] = (byte)(block_version & 0xFF);
			result[2] = 0;
			result[3] = 0;
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 4, version_bios_id);
			// Text longer than 15 characters, or text holding characters below space or above
			// 0xFF, throws. Shorter text is zero-padded, and byte 23 stays zero, so a full
			// 15-character text still ends in a terminator.
			fillString(result, 8, 15, version_bios_id_text, "version__bios_id_text");
			result[23] = 0;
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 24, version_bios_date);
			fillString(result, 28, 39, version_bios_text, "version_bios_text");
			result[67] = 0;
			WgaBinaryTools_LowByteFirst.wordToByteArray(result, 68, pic_bootloader_ver);
			WgaBinaryTools_LowByteFirst.wordToByteArray(result, 70, pic_application_ver);
			result[72] = (byte)(pic_cpu_family);
			result[73] = (byte)(pic_cpu_type);
			result[74] = (byte)(pic_cpu_revision);
			result[75] = 0;
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 76, pic_checksum);
			// The reserved range 80 to 239 is always zero here, so a raw block with any nonzero
			// byte in it can never pass the comparison in calcChecksum.
			for (var i = 80; i < 240; ++i)
			{
				result[i] = 0;
			}
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 240, install_status);
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 244, install_date);
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 248, install_time);
			// Writes whatever block_checksum holds; the value is not recalculated here.
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 252, block_checksum);
			return result;
		}

		//end of method

		//	begin of method: updateFieldsFromRawData()
		public void updateFieldsFromRawData()
		{
			// Reads the same offsets that calcRawDataFromFields writes. Reserved and terminator
			// bytes are ignored, so a later rebuild may differ from raw_value there.
			this.block_type = (char)(this.raw_value[0] & 0xFF);
			this.block_version = this.raw_value[1] & 0xFF;
			this.version_bios_id = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 4);
			// readString stops at the first zero byte or after 15 bytes and maps each byte to the
			// char with the same code.
			this.version_bios_id_text = readString(this.raw_value, 8, 15);
			this.version_bios_date = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 24);
			this.version_bios_text = readString(this.raw_value, 28, 39);
			this.pic_bootloader_ver = WgaBinaryTools_LowByteFirst.byteArrayToWord(this.raw_value, 68);
			this.pic_application_ver = WgaBinaryTools_LowByteFirst.byteArrayToWord(this.raw_value, 70);
			this.pic_cpu_family = this.raw_value[72] & 0xFF;
			this.pic_cpu_type = this.raw_value[73] & 0xFF;
			this.pic_cpu_revision = this.raw_value[74] & 0xFF;
			this.pic_checksum = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 76);
			this.install_status = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 240);
			this.install_date = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 244);
			this.install_time = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 248);
			this.block_checksum = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 252);
		}

		//end of method

		//	begin of method: calcChecksum()
		public new void calcChecksum()
		{
			// Rebuilds the block from the fields and compares everything before offset 252. Any
			// mismatch, such as a field edited without updateRawDataFromFields, throws
			// ERR_INVALID_OBJECT_STATE.
			var raw_value_form_fields = calcRawDataFromFields();
			if (!WgaTools.equalsByteArrays(raw_value_form_fields, this.raw_value, 0, 252))
			{
				throw new WgaException(WgaException.ERR_INVALID_OBJECT_STATE, "Raw data and field data are different, update fields or rawdata first");
			}

			// The CRC32 covers the first 252 bytes (array length minus 4) with the default seed
			// and inversion.
			var iCRC = calcChecksum(this.raw_value);
			this.block_checksum = iCRC;
			// Keeps raw_value and block_checksum in step, so the consistency check passes again on
			// the next call.
			WgaBinaryTools_LowByteFirst.intToByteArray(this.raw_value, 252, iCRC);
		}

		//end of method

		//	begin of method: createLogData(int)
		public new string createLogData(int indent)
		{
			var next_indent = indent + 2;
			var sb = new WgaValueDescriptionBuilder();
			sb.appendLine(indent, "VersionEntry_BIOS: ");
			sb.appendValue(next_indent, "index", index);
			sb.appendValue(next_indent, "raw_value", raw_value, true);
			// Concatenating with an empty string turns the char into a one-character string.
			sb.appendValue(next_indent, "block_type", block_type + "");
			sb.appendValue(next_indent, "block_version", block_version);
			sb.appendValue(next_indent, "version_bios_id", version_bios_id);
			sb.appendValue(next_indent, "version__bios_id_text", version_bios_id_text);
			// Each date is shown both formatted and as its raw int.
			sb.appendValue(next_indent, "version_bios_date", WgaTools.formatWga3Date(version_bios_date) + " (" + version_bios_date + ")");
			sb.appendValue(next_indent, "version_bios_text", version_bios_text);
			sb.appendValue(next_indent, "pic_bootloader_ver", pic_bootloader_ver);
			sb.appendValue(next_indent, "pic_application_ver", pic_application_ver);
			sb.appendValue(next_indent, "pic_cpu_family", pic_cpu_family);
			sb.appendValue(next_indent, "pic_cpu_type", pic_cpu_type);
			sb.appendValue(next_indent, "pic_cpu_revision", pic_cpu_revision);
			sb.appendValue(next_indent, "pic_checksum", "0x" + WgaTools.formatHex8(pic_checksum));
			sb.appendValue(next_indent, "install_status", install_status);
			sb.appendValue(next_indent, "install_date", WgaTools.formatWga3Date(install_date) + " (" + install_date + ")");
			sb.appendValue(next_indent, "install_time", WgaTools.formatWga3Time(install_time));
			sb.appendValue(next_indent, "crc", "0x" + WgaTools.formatHex8(block_checksum));
			return sb.getResult();
		}

		//end of method
		//	end of methods: VersionEntry_BIOS.java
	}
}
