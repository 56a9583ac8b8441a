using System;
using wga3.structs.enums;
using wga3.structs.json;
using wga3.structs;

namespace wga3.structs.values
{
    /// <summary>
    /// Software version block, 256 bytes with the same framing as the measuring bench block: header
    /// bytes 0..3, version data, zero reserve up to 239, install data and checksum at 240..255.
    /// </summary>
    public class VersionEntry_Software : VersionEntry_RAW
    {
        public char block_type;         // int8;        absolute offset 0         // muss PC=0x50 und OTTO/KADO =0x4F sein
        public int block_version;       // int8;        absolute offset 1         // 1 bis pf 3.1.4.1, 2 ab pf 3.1.4.2 (1 von fr 26.11.2010 12:41:20)
        public string device_type;      // c16_string;  absolute offset 4	        // für welche Geräteart ist diese Version, bsh. nur am Otto genutzt, der Diagnosekanal ist nicht immer 1:1 der Otto mit seinen Anschlüssen
        public int serial_from;	        // int32;       absolute offset 20	        // für welche Seriennummern ist diese Version erlaubt
        public int serial_to;	        // int32;       absolute offset 24	        // für welche Seriennummern ist diese Version erlaubt
        public int version_id;	        // int32;       absolute offset 28	        // die VersionsID wie sie auf dem LCD angezeigt wird
        public string version_id_text;  // c16_string;  absolute offset 32  // 24 // z.B. "v03.21.08_0.0"
        public int version_date;	    // int32;       absolute offset 48
        public string version_text;	    // hl2_string;  absolute offset 52  // 40 // ab FW-Version 03.00.73?  // "HU/SA-Messung der Abgaskonzentrationen von Otto-Kraftfahrzeugen mit zugänglichem Probenahmerohr und Drei-Weg-Katalysator"
        public string version_comment;  // hl2_string;  absolute offset 92  // 40 // ab FW-Version 03.00.73?  // "Parameter Version 1st Edition"
        public int image_size;	        // int32;       absolute offset 132 // für RPM und Temp ändert sich diese zwischen Checksum- und Download-Prozess, wird vom Download-Prozess aber wieder hergestellt
        public int image_cs;	        // dword32;     absolute offset 136
        public int activation_key;	    // int32;       absolute offset 140	        // Version-Authorization
        public int header_cs;	        // dword32;     absolute offset 144	        // Version-Authorization
        public string activation_check; // c33_string;  absolute offset 148 // ab FW-Version 03.00.73?, immer 32 Zeichen lang, null - terminiert
        public int install_status;	    // int32;       absolute offset 240	        // flag field (enum)
        public int install_date;	    // int32;       absolute offset 244
        public int install_time;	    // int32;       absolute offset 248
        public int block_checksum;      // dword32;     // absolute offset 252	        // NEU: 07.12.09: Diese ist jetzt auch so wie bei den anderen Blockformaten, somit kann jetzt das Versionsformat auch gegen den Speicher per Checksum-Prozess verglichen werden -> ist somit dann nich mehr verboten ;-P
        // verboten: "reserve";

        /** to create data from user input
         */
        public VersionEntry_Software()
        {
            // compatibility for old code
            // - nop
        }

        /** convert to plain values object data holder (POCO)
         */
        public JSON_VersionEntry_Software toJsonDataHolder()
        {
            // Copies every field one to one; a field added to the block must also be added here
            // and in fromJsonDataHolder, or it is lost in JSON round trips.
            JSON_VersionEntry_Software ret_value = new JSON_VersionEntry_Software();
            ret_value.block_type = this.block_type;
            ret_value.block_version = this.block_version;
            ret_value.device_type = this.device_type;
            ret_value.serial_from = this.serial_from;
            ret_value.serial_to = this.serial_to;
            ret_value.version_id = this.version_id;
            ret_value.version_id_text = this.version_id_text;
            ret_value.version_date = this.version_date;
            ret_value.version_text = this.version_text;
            ret_value.version_comment = this.version_comment;
            ret_value.image_size = this.image_size;
            ret_value.image_cs = this.image_cs;
            ret_value.activation_key = this.activation_key;
            ret_value.header_cs = this.header_cs;
            ret_value.activation_check = this.activation_check;
            ret_value.install_status = this.install_status;
            ret_value.install_date = this.install_date;
            ret_value.install_time = this.install_time;
            ret_value.block_checksum = this.block_checksum;
            return ret_value;
        }

        /** convert from plain values object data holder (POCO)
         */
        public void fromJsonDataHolder(JSON_VersionEntry_Software source)
        {
            // Only the fields are set; raw_value keeps its old content until
            // updateRawDataFromFields is called.
            this.block_type = source.block_type;
            this.block_version = source.block_version;
            this.device_type = source.device_type;
            this.serial_from = source.serial_from;
            this.serial_to = source.serial_to;
            this.version_id = source.version_id;
            this.version_id_text = source.version_id_text;
            this.version_date = source.version_date;
            this.version_text = source.version_text;
            this.version_comment = source.version_comment;
            this.image_size = source.image_size;
            this.image_cs = source.image_cs;
            this.activation_key = source.activation_key;
            this.header_cs = source.header_cs;
            this.activation_check = source.activation_check;
            this.install_status = source.install_status;
            this.install_date = source.install_date;
            this.install_time = source.install_time;
            this.block_checksum = source.block_checksum;
        }

        // constructor for read data
        public VersionEntry_Software(byte[] data) : base(data)
		{
			updateFieldsFromRawData();
		}

        // constructor for read data
        public VersionEntry_Software(byte[] data, bool check_cs)
            : base(data, check_cs)
		{
			updateFieldsFromRawData();
		}

        public void updateRawDataFromFields()
        {
            raw_value = calcRawDataFromFields();
        }

        private byte[] calcRawDataFromFields()
        {
            byte[] ret_buf = new byte[256];
            ret_buf[0] = (byte)(block_type & 0xFF);
            ret_buf[1] = (byte)(block_version & 0xFF);
            ret_buf[2] = 0;
            ret_buf[3] = 0;
            // device_type uses 4..18 with its terminator at 19, which places serial_from on the
            // aligned offset 20.
            fillString(ret_buf, 4, 15, device_type, "device_type");
            ret_buf[19] = 0;
            WgaBinaryTools_LowByteFirst.intToByteArray(ret_buf, 20, serial_from);
            WgaBinaryTools_LowByteFirst.intToByteArray(ret_buf, 24, serial_to);
            WgaBinaryTools_LowByteFirst.intToByteArray(ret_buf, 28, version_id);
            fillString(ret_buf, 32, 15, version_id_text, "version_id_text");
            ret_buf[47] = 0;
            WgaBinaryTools_LowByteFirst.intToByteArray(ret_buf, 48, version_date);
            fillString(ret_buf, 52, 39, version_text, "version_text");
            ret_buf[91] = 0;
            fillString(ret_buf, 92, 39, version_comment, "version_comment");
            ret_buf[131] = 0;
            WgaBinaryTools_LowByteFirst.intToByteArray(ret_buf, 132, image_size);
            // image_cs and header_cs are unsigned dwords on the wire; the cast keeps the bit
            // pattern, so values at or above 0x80000000 appear as negative ints in the fields.
            WgaBinaryTools_LowByteFirst.dwordToByteArray(ret_buf, 136, (uint)image_cs);
            WgaBinaryTools_LowByteFirst.intToByteArray(ret_buf, 140, activation_key);
            WgaBinaryTools_LowByteFirst.dwordToByteArray(ret_buf, 144, (uint)header_cs);
            // activation_check gets 32 characters at 148..179 and its terminator at 180, matching
            // the c33_string width.
            fillString(ret_buf, 148, 32, activation_check, "activation_check");
            ret_buf[180] = 0;

            // Reserve bytes 181..239 are always zero.
            for (int i = 181; i < 240; i++)
            {
                ret_buf[i] = 0;
            }

            WgaBinaryTools_LowByteFirst.intToByteArray(ret_buf, 240, install_status);
            WgaBinaryTools_LowByteFirst.intToByteArray(ret_buf, 244, install_date);
            WgaBinaryTools_LowByteFirst.intToByteArray(ret_buf, 248, install_time);
            // block_checksum is written as a signed int, while the two other checksums use the
            // dword writer; both store the same four bytes.
            WgaBinaryTools_LowByteFirst.intToByteArray(ret_buf, 252, block_checksum);

            return ret_buf;
        }

        public void updateFieldsFromRawData()
        {
            block_type = (char)(raw_value[0] & 0xFF);
            block_version = raw_value[1] & 0xFF;
            device_type = readString(raw_value, 4, 15);
            serial_from = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 20);
            serial_to = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 24);
            version_id = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 28);
            version_id_text = readString(raw_value, 32, 15);
            version_date = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 48);
            version_text = readString(raw_value, 52, 39);
            version_comment = readString(raw_value, 92, 39);
            image_size = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 132);
            // Reads back as an unsigned dword and casts to int to mirror the write path.
            image_cs = (int)WgaBinaryTools_LowByteFirst.byteArrayToDWord(raw_value, 136);
            activation_key = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 140);
            header_cs = (int)WgaBinaryTools_LowByteFirst.byteArrayToDWord(raw_value, 144);
            activation_check = readString(raw_value, 148, 32);
            install_status = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 240);
            install_date = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 244);
            install_time = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 248);
            block_checksum = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 252);
        }

        /// <summary>
        /// Same precondition as for the bench block: fields and raw_value must be in sync for bytes
        /// 0..251 before the checksum is taken.
        /// </summary>
        public void calcChecksum()
        {
            // Checksum: CRC05, Odd/even, Little endian
            byte[] calc_buf = calcRawDataFromFields();
            if (!WgaTools.equalsByteArrays(calc_buf, raw_value, 0, 252))
                throw new WgaException(WgaException.ERR_INVALID_OBJECT_STATE, "Raw data and field data are different, update fields or rawdata first");

            int crc = VersionEntry_RAW.calcChecksum(raw_value);
            block_checksum = crc;
            WgaBinaryTools_LowByteFirst.intToByteArray(raw_value, 252, crc);
        }

        public string createLogData(int indent)
        {
            int indent2 = indent + 2;
            WgaValueDescriptionBuilder vdb = new WgaValueDescriptionBuilder();
            vdb.appendLine(indent, "VersionEntry_Software: ");
            vdb.appendValue(indent2, "index", index);
            vdb.appendValue(indent2, "raw_value", raw_value, true);
            vdb.appendValue(indent2, "block_type", "" + block_type);
            vdb.appendValue(indent2, "block_version", block_version);
            vdb.appendValue(indent2, "device_type", device_type);
            vdb.appendValue(indent2, "serial_from", serial_from);
            vdb.appendValue(indent2, "serial_to", serial_to);
            vdb.appendValue(indent2, "version_id", version_id);
            vdb.appendValue(indent2, "version_id_text", version_id_text);
            vdb.appendValue(indent2, "version_date", WgaTools.formatWga3Date(version_date) + " (" + version_date + ")");
            vdb.appendValue(indent2, "version_text", version_text);
            vdb.appendValue(indent2, "version_comment", version_comment);
            vdb.appendValue(indent2, "image_size", image_size);
            vdb.appendValue(indent2, "image_cs", "0x" + WgaTools.formatHex8(image_cs));
            // activation_key is an int32 on the wire but is logged as hex.
            vdb.appendValue(indent2, "activation_key", "0x" + WgaTools.formatHex8(activation_key));
            vdb.appendValue(indent2, "header_cs", "0x" + WgaTools.formatHex8(header_cs));
            vdb.appendValue(indent2, "activation_check", activation_check);
            vdb.appendValue(indent2, "install_status", install_status);
            vdb.appendValue(indent2, "install_date", WgaTools.formatWga3Date(install_date) + " (" + install_date + ")");
            vdb.appendValue(indent2, "install_time", WgaTools.formatWga3Time(install_time));
            vdb.appendValue(indent2, "block_checksum", "0x" + WgaTools.formatHex8(block_checksum));
            return vdb.getResult();
        }
    }
}
