using wga3.structs.enums;
using wga3.structs;

namespace wga3.structs.values
{
    /// <summary>
    /// One 256-byte version block of the measuring bench. Fields mirror fixed offsets in raw_value;
    /// calcRawDataFromFields and updateFieldsFromRawData must agree on every offset and length, or
    /// a round trip corrupts the block.
    /// </summary>
    public class VersionEntry_MeassuringBench : VersionEntry_RAW, WgaStruct
    {
        public char block_type;                     // int8;          absolute offset 0 // must be 'M'
        public int block_version;                   // int8;          absolute offset 1 // muss 2 oder 3 sein
        public int version_mb_id;                   // int32;         absolute offset 4 // die VersionsID wie sie auf dem LCD angezeigt wird
        public string version_mb_id_text;           // c16_string;    absolute offset 8 // 24 // z.B. "v03.20.01. hu00a"
        public int version_mb_date;                 // int32;         absolute offset 24
        public string version_mb_text;              // hl2_string;    absolute offset 28 // 40
        public string version_messbank_raw;         // c16_string;    absolute offset 68 // Kann enthalten: "Messbank" oder nur "mb2" oder "MB3"
        public string serial_number;                // c7_string;     absolute offset 84 // z.B. "002422" wird am PC als "81212002422" dargestellt
        public string model_number;                 // c5_string;     absolute offset 91 // z.B. "045C", "StartSegment"
        public string harware_part_number;          // c11_string;    absolute offset 96 // z.B. "138-01200-" obwohl hier 11 Zeichen stehen müssen werden am LCD in den unteren Stellen die drei Zeichen " 00" als Teil der Hardware-Nr. dargestellt
        public string hardware_revision;            // c3_string;     absolute offset 107 // z.B. "B"
        public string software_part_number;         // c11_string;    absolute offset 110 // PFW04/01, 138-01523-, StartSegment, auch leer
        public string software_revision;            // c3_string;     absolute offset 121 // Revision // NEU: 07.12.09: Mit Firmware 03.00.66 wird der 1. Buchstabe der MB-Hardware-Revision an die SW-Revision gehängt. Bsp.: "34 B" Diese wird so auch am MB-LCD beim Einschalten angezeigt.
        public string checksum;                     // c5_string;     absolute offset 124 // Hex-Format CRC am LCD, als positive Dezimalzahl, als Hexa-Zahl?
        public int install_status;                  // int32;         absolute offset 240 // flag field (enum)
        public int install_date;                    // int32;         absolute offset 244
        public int install_time;                    // int32;         absolute offset 248
        public int block_checksum;                  // dword32;       absolute offset 252
        // verboten: "reserve";


        // constructor to create a new dataset to be transferred
        public VersionEntry_MeassuringBench()
        {
            // nop
        }

        // constructor for read data
        public VersionEntry_MeassuringBench(byte[] data) : base(data)
        {
            updateFieldsFromRawData();
        }

        // constructor for read data
        public VersionEntry_MeassuringBench(byte[] data, bool check_cs)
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
            // A fresh buffer starts all zero in .NET, so the explicit zero writes below only make
            // the terminators and padding visible; they do not change the result.
            byte[] ret_buf = new byte[256];
            // Only the low byte of the char is stored, so a block type above 0xFF is silently
            // truncated.
            ret_buf[0] = (byte)(block_type & 0xFF);
            ret_buf[1] = (byte)(block_version & 0xFF);
            // Bytes 2 and 3 are padding so the int32 at offset 4 stays 4-byte aligned.
            ret_buf[2] = 0;
            ret_buf[3] = 0;
            WgaBinaryTools_LowByteFirst.intToByteArray(ret_buf, 4, version_mb_id);
            // Each string gets one byte less than its slot, and the byte after it is forced to 0
            // as terminator. Example: version_mb_id_text has offsets 8..22 for text and 23 for the
            // terminator, 16 bytes in all.
            fillString(ret_buf, 8, 15, version_mb_id_text, "version_mb_id_text");
            ret_buf[23] = 0;
            WgaBinaryTools_LowByteFirst.intToByteArray(ret_buf, 24, version_mb_date);
            // version_mb_text takes 39 bytes from offset 28, terminator at 67, so the next string
            // starts at 68.
            fillString(ret_buf, 28, 39, version_mb_text, "version_mb_text");
            ret_buf[67] = 0;
            fillString(ret_buf, 68, 15, version_messbank_raw, "version_messbank_raw");
            ret_buf[83] = 0;
            // serial_number is 6 characters at 84..89, terminator at 90; model_number then starts
            // at the odd offset 91.
            fillString(ret_buf, 84, 6, serial_number, "serial_number");
            ret_buf[90] = 0;
            fillString(ret_buf, 91, 4, model_number, "model_number");
            ret_buf[95] = 0;
            fillString(ret_buf, 96, 10, harware_part_number, "harware_part_number");
            ret_buf[106] = 0;
            fillString(ret_buf, 107, 2, hardware_revision, "hardware_revision");
            ret_buf[109] = 0;
            fillString(ret_buf, 110, 10, software_part_number, "software_part_number");
            ret_buf[120] = 0;
            fillString(ret_buf, 121, 2, software_revision, "software_revision");
            ret_buf[123] = 0;
            fillString(ret_buf, 124, 4, checksum, "checksum");
            ret_buf[128] = 0;

            // Bytes 129..239 are reserve and are always written as zero so the checksum over the
            // block is deterministic.
            for (int i = 129; i < 240; i++)
            {
                ret_buf[i] = 0;
            }

            WgaBinaryTools_LowByteFirst.intToByteArray(ret_buf, 240, install_status);
            WgaBinaryTools_LowByteFirst.intToByteArray(ret_buf, 244, install_date);
            WgaBinaryTools_LowByteFirst.intToByteArray(ret_buf, 248, install_time);
            // The stored checksum is written back unchanged here; calcChecksum has to be called to
            // refresh it after field changes.
            WgaBinaryTools_LowByteFirst.intToByteArray(ret_buf, 252, block_checksum);

            return ret_buf;
        }

        /// <summary>
        /// Reads raw_value back into the fields; raw_value must hold at least 256 bytes, otherwise
        /// the int read at 252 fails.
        /// </summary>
        public void updateFieldsFromRawData()
        {
            block_type = (char)(raw_value[0] & 0xFF);
            block_version = raw_value[1] & 0xFF;
            version_mb_id = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 4);
            version_mb_id_text = readString(raw_value, 8, 15);
            version_mb_date = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 24);
            version_mb_text = readString(raw_value, 28, 39);
            version_messbank_raw = readString(raw_value, 68, 15);
            serial_number = readString(raw_value, 84, 6);
            model_number = readString(raw_value, 91, 4);
            harware_part_number = readString(raw_value, 96, 10);
            hardware_revision = readString(raw_value, 107, 2);
            software_part_number = readString(raw_value, 110, 10);
            software_revision = readString(raw_value, 121, 2);
            checksum = readString(raw_value, 124, 4);
            install_status = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 240);
            install_date = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 244);
            install_time = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 248);
            block_checksum = WgaBinaryTools_LowByteFirst.byteArrayToInt(raw_value, 252);
        }

        /// <summary>
        /// The checksum is computed over raw_value, so raw_value must already match the fields in
        /// bytes 0..251; otherwise this throws instead of signing stale data. Bytes 252..255 hold
        /// the checksum itself and are excluded from the comparison.
        /// </summary>
        public void calcChecksum()
        {
            // Checksum: CRC05, Odd/even, Little endian
            byte[] calc_buf = calcRawDataFromFields();
            if (!WgaTools.equalsByteArrays(calc_buf, raw_value, 0, 252))
                throw new WgaException(WgaException.ERR_INVALID_OBJECT_STATE, "Raw data and field data are different, update fields or rawdata first");

            int crc = VersionEntry_RAW.calcChecksum(raw_value);
            block_checksum = crc;
            // Updates both the field and the raw bytes so the two views stay in sync.
            WgaBinaryTools_LowByteFirst.intToByteArray(raw_value, 252, crc);
        }

        public string createLogData(int indent)
        {
            int indent2 = indent + 2;
            WgaValueDescriptionBuilder vdb = new WgaValueDescriptionBuilder();
            vdb.appendLine(indent, "VersionEntry_MeassuringBench: ");
            vdb.appendValue(indent2, "index", index);
            vdb.appendValue(indent2, "raw_value", raw_value, true);
            // The char is concatenated to a string so it is logged as a character, not as its
            // numeric code.
            vdb.appendValue(indent2, "block_type", "" + block_type);
            vdb.appendValue(indent2, "block_version", block_version);
            vdb.appendValue(indent2, "version_mb_id", version_mb_id);
            vdb.appendValue(indent2, "version_mb_id_text", version_mb_id_text);
            vdb.appendValue(indent2, "version_mb_date", WgaTools.formatWga3Date(version_mb_date) + " (" + version_mb_date + ")");
            vdb.appendValue(indent2, "version_mb_text", version_mb_text);
            vdb.appendValue(indent2, "version_messbank_raw", version_messbank_raw);
            vdb.appendValue(indent2, "serial_number", serial_number);
            vdb.appendValue(indent2, "model_number", model_number);
            vdb.appendValue(indent2, "harware_part_number", harware_part_number);
            vdb.appendValue(indent2, "hardware_revision", hardware_revision);
            vdb.appendValue(indent2, "software_part_number", software_part_number);
            vdb.appendValue(indent2, "software_revision", software_revision);
            vdb.appendValue(indent2, "checksum", checksum);
            vdb.appendValue(indent2, "install_status", install_status);
            vdb.appendValue(indent2, "install_date", WgaTools.formatWga3Date(install_date) + " (" + install_date + ")");
            vdb.appendValue(indent2, "install_time", WgaTools.formatWga3Time(install_time));
            vdb.appendValue(indent2, "crc", "0x" + WgaTools.formatHex8(block_checksum));
            return vdb.getResult();
        }
    }
}
