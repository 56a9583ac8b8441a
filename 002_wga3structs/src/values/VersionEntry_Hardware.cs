/*
 * Decodes and re-encodes a 256-byte hardware version block that describes the mainboard, an RPM
 * module and a Bluetooth module, plus a serial number and manufacture stamp, all little-endian.
 * The base constructors load raw_value and can check its CRC, and updateFieldsFromRawData then
 * fills the fields. calcRawDataFromFields writes the inverse layout. Edits to fields reach
 * raw_value only through updateRawDataFromFields, and calcChecksum then refuses to run unless both
 * sides agree before offset 252, after which it stores the fresh CRC in block_checksum and in the
 * last four bytes.
 */
namespace wga3.structs.values
{
	/// <summary>
	/// As with the BIOS entry, calcChecksum and createLogData hide the base members, so calls
	/// through a VersionEntry_RAW reference get the base behaviour without the field check.
	/// </summary>
	public class VersionEntry_Hardware : VersionEntry_RAW, WgaStruct
	{
		//	wga3/structs/values/VersionEntry_Hardware.java
		//	begin of fields: VersionEntry_Hardware.java
		public char block_type;
		public int block_version;
		/// <summary>
		/// Up to 15 characters at offset 4, followed by a zero byte at 19.
		/// </summary>
		public string device_type;
		public int version_mainboard_id;
		public string version_mainboard_id_text;
		public int version_mainboard_date;
		public string version_mainboard_text;
		public int version_rpm_module_id;
		public string version_rpm_module_id_text;
		public int version_rpm_module_date;
		public string version_rpm_module_text;
		public int version_bluetooth_module_id;
		public string version_bluetooth_module_id_text;
		public int version_bluetooth_module_date;
		public string version_bluetooth_module_text;
		/// <summary>
		/// Int at offset 212; the text form follows at 216 with room for 20 characters.
		/// </summary>
		public int hardware_serial_number;
		public string hardware_serial_number_text;
		public int install_status;
		/// <summary>
		/// Occupies offset 244, the same slot that holds install_date in the BIOS block.
		/// </summary>
		public int hardware_manufacture_date;
		public int hardware_manufacture_time;
		public int block_checksum;
		//	end of fields: VersionEntry_Hardware.java
		//	begin of constructors: VersionEntry_Hardware.java
		//	begin of constructor: VersionEntry_Hardware()
		public VersionEntry_Hardware()
		{
		}

		//	end of constructors: VersionEntry_Hardware.java
		//	begin of methods: VersionEntry_Hardware.java
		//	begin of method: VersionEntry_Hardware(byte[])
		public VersionEntry_Hardware(byte[] data) :
			base(data)
		{
			updateFieldsFromRawData();
		}

		//end of method

		//	begin of method: VersionEntry_Hardware(byte[], bool)
		public VersionEntry_Hardware(byte[] data, bool check_cs) :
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
			// Layout: 0 type, 1 version, 4 device type, then three groups of id int, 15-character
			// id text, date int and 39-character text at 20, 84 and 148, serial int at 212,
			// 20-character serial text at 216, and four ints at 240 to 252. Every gap byte is
			// written as zero.
			var result = new byte[256];
			result[0] = (byte)(block_type & 0xFF);
			result[1] = (byte)(block_version & 0xFF);
			result[2] = 0;
			result[3] = 0;
			// fillString rejects text longer than the given space or containing characters below
			// space or above 0xFF, and pads the rest with zeros; the following zero byte keeps a
			// full-length text terminated.
			fillString(result, 4, 15, device_type, "device_type");
			result[19] = 0;
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 20, version_mainboard_id);
			fillString(result, 24, 15, version_mainboard_id_text, "version_mainboard_id_text");
			result[39] = 0;
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 40, version_mainboard_date);
			fillString(result, 44, 39, version_mainboard_text, "version_mainboard_text");
			result[83] = 0;
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 84, version_rpm_module_id);
			fillString(result, 88, 15, version_rpm_module_id_text, "version_rpm_module_id_text");
			result[103] = 0;
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 104, version_rpm_module_date);
			fillString(result, 108, 39, version_rpm_module_text, "version_rpm_module_text");
			result[147] = 0;
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 148, version_bluetooth_module_id);
			fillString(result, 152, 15, version_bluetooth_module_id_text, "version_bluetooth_module_id_text");
			result[167] = 0;
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 168, version_bluetooth_module_date);
			fillString(result, 172, 39, version_bluetooth_module_text, "version_bluetooth_module_text");
			result[211] = 0;
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 212, hardware_serial_number);
			// The serial text takes bytes 216 to 235, so the zero at 236 and the loop over 237 to
			// 239 fill the gap up to the int at 240.
			fillString(result, 216, 20, hardware_serial_number_text, "hardware_serial_number_text");
			result[236] = 0;
			for (var i = 237; i <= 239; ++i)
			{
				result[i] = 0;
			}
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 240, install_status);
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 244, hardware_manufacture_date);
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 248, hardware_manufacture_time);
			// block_checksum is copied as it stands; only calcChecksum computes a new value.
			WgaBinaryTools_LowByteFirst.intToByteArray(result, 252, block_checksum);
			return result;
		}

		//end of method

		//	begin of method: updateFieldsFromRawData()
		public void updateFieldsFromRawData()
		{
			// Mirrors the offsets written by calcRawDataFromFields; gap bytes are not read, so
			// nonzero data there will later fail the comparison in calcChecksum.
			this.block_type = (char)(this.raw_value[0] & 0xFF);
			this.block_version = this.raw_value[1] & 0xFF;
			this.device_type = readString(this.raw_value, 4, 15);
			this.version_mainboard_id = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 20);
			this.version_mainboard_id_text = readString(this.raw_value, 24, 15);
			this.version_mainboard_date = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 40);
			this.version_mainboard_text = readString(this.raw_value, 44, 39);
			this.version_rpm_module_id = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 84);
			this.version_rpm_module_id_text = readString(this.raw_value, 88, 15);
			this.version_rpm_module_date = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 104);
			this.version_rpm_module_text = readString(this.raw_value, 108, 39);
			this.version_bluetooth_module_id = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 148);
			this.version_bluetooth_module_id_text = readString(this.raw_value, 152, 15);
			this.version_bluetooth_module_date = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 168);
			this.version_bluetooth_module_text = readString(this.raw_value, 172, 39);
			this.hardware_serial_number = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 212);
			// Reads at most 20 bytes and stops early at a zero, so a full 20-character serial is
			// read without needing the terminator.
			this.hardware_serial_number_text = readString(this.raw_value, 216, 20);
			this.install_status = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 240);
			this.hardware_manufacture_date = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 244);
			this.hardware_manufacture_time = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 248);
			this.block_checksum = WgaBinaryTools_LowByteFirst.byteArrayToInt(this.raw_value, 252);
		}

		//end of method

		//	begin of method: calcChecksum()
		public new void calcChecksum()
		{
			// Any raw byte that the fields cannot reproduce, such as a stray byte after a string
			// terminator or in 237 to 239, makes this comparison fail and throws
			// ERR_INVALID_OBJECT_STATE.
			var raw_value_form_fields = calcRawDataFromFields();
			if (!WgaTools.equalsByteArrays(raw_value_form_fields, this.raw_value, 0, 252))
			{
				throw new WgaException(WgaException.ERR_INVALID_OBJECT_STATE, "Raw data and field data are different, update fields or rawdata first");
			}

			// The CRC32 runs over the first 252 bytes with the default seed and inversion, leaving
			// out the checksum slot itself.
			var iCRC = calcChecksum(this.raw_value);
			this.block_checksum = iCRC;
			// Updates raw_value as well, so the block can be sent without rebuilding it.
			WgaBinaryTools_LowByteFirst.intToByteArray(this.raw_value, 252, iCRC);
		}

		//end of method

		//	begin of method: createLogData(int)
		public new string createLogData(int indent)
		{
			var next_indent = indent + 2;
			var sb = new WgaValueDescriptionBuilder();
			sb.appendLine(indent, "VersionEntry_Hardware: ");
			sb.appendValue(next_indent, "index", index);
			sb.appendValue(next_indent, "raw_value", raw_value, true);
			// Concatenating with an empty string logs the type character as text.
			sb.appendValue(next_indent, "block_type", block_type + "");
			sb.appendValue(next_indent, "block_version", block_version);
			sb.appendValue(next_indent, "device_type", device_type);
			sb.appendValue(next_indent, "version_mainboard_id", version_mainboard_id);
			sb.appendValue(next_indent, "version_mainboard_id_text", version_mainboard_id_text);
			// Each date is logged in formatted form followed by its raw int.
			sb.appendValue(next_indent, "version_mainboard_date", WgaTools.formatWga3Date(version_mainboard_date) + " (" + version_mainboard_date + ")");
			sb.appendValue(next_indent, "version_mainboard_text", version_mainboard_text);
			sb.appendValue(next_indent, "version_rpm_module_id", version_rpm_module_id);
			sb.appendValue(next_indent, "version_rpm_module_id_text", version_rpm_module_id_text);
			sb.appendValue(next_indent, "version_rpm_module_date", WgaTools.formatWga3Date(version_rpm_module_date) + " (" + version_rpm_module_date + ")");
			sb.appendValue(next_indent, "version_rpm_module_text", version_rpm_module_text);
			sb.appendValue(next_indent, "version_bluetooth_module_id", version_bluetooth_module_id);
			sb.appendValue(next_indent, "version_bluetooth_module_id_text", version_bluetooth_module_id_text);
			sb.appendValue(next_indent, "version_bluetooth_module_date", WgaTools.formatWga3Date(version_bluetooth_module_date) + " (" + version_bluetooth_module_date + ")");
			sb.appendValue(next_indent, "version_bluetooth_module_text", version_bluetooth_module_text);
			sb.appendValue(next_indent, "hardware_serial_number", hardware_serial_number);
			sb.appendValue(next_indent, "hardware_serial_number_text", hardware_serial_number_text);
			sb.appendValue(next_indent, "install_status", install_status);
			sb.appendValue(next_indent, "hardware_manufacture_date", WgaTools.formatWga3Date(hardware_manufacture_date) + " (" + hardware_manufacture_date + ")");
			// The time is logged only in formatted form.
			sb.appendValue(next_indent, "hardware_manufacture_time", WgaTools.formatWga3Time(hardware_manufacture_time));
			sb.appendValue(next_indent, "crc", "0x" + WgaTools.formatHex8(block_checksum));
			return sb.getResult();
		}

		//end of method
		//	end of methods: VersionEntry_Hardware.java
	}
}
