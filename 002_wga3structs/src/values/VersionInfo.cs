/*
 * Parses a version answer. It first checks the message for error codes and for at least 32 bytes.
 * It then reads a big-endian version ID and checksum, two fixed 10-byte ANSI date strings and two
 * strings that each carry a 2-byte length prefix. It can render the fields as indented log text.
 */
namespace wga3.structs.values
{
    /** VersionInfo Structure.<br>
     *
     * This structure is used to show the current used firmware version on MessBank, (PC?) and
     * analyzer (otto/kado)
	 */
	public class VersionInfo : WgaStruct
	{
		public int versionID;
        public int checksum;
        public string versionID_Text;
        public string versionText;
        public string versionDate;
        public string installDate;


        public VersionInfo(byte[] data)
        {
            string type = GetType().Name;
            int byteCount = WgaTools.checkWgaMessageForErrorCodes(type, data);
            // The fixed part ends at offset 32: ID at 2, checksum at 6, dates at 10 and 20, and
            // the first text length word at 30.
            WgaTools.checkWgaMessageForMissingBytes(type, byteCount, 32, true);
			versionID = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 2);
            checksum = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 6);
            versionDate = WgaTools.byteArrayToStringAnsi(data, 10, 10);
            installDate = WgaTools.byteArrayToStringAnsi(data, 20, 10);
            int len = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 30);
            // The required size grows with each variable string: 32 bytes, plus the first text,
            // plus the 2-byte length of the second. For example, len 12 gives 46.
            int chkPos = 32 + len + 2;
            WgaTools.checkWgaMessageForMissingBytes(type, byteCount, chkPos, true);
            int off = 32;
            versionID_Text = WgaTools.byteArrayToStringAnsi(data, off, len);
            off += len;
            int len2 = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, off);
            off += 2;
            // Continuing the example, a len2 of 20 raises the required size from 46 to 66 bytes
            // before the second text is read.
            chkPos += len2;
            WgaTools.checkWgaMessageForMissingBytes(type, byteCount, chkPos);
            versionText = WgaTools.byteArrayToStringAnsi(data, off, len2);
        }

        public string createLogData(int indent)
        {
            int indent2 = indent + 2;
            WgaValueDescriptionBuilder vdb = new WgaValueDescriptionBuilder();
            vdb.appendLine(indent, "VersionInfo: ");
            vdb.appendValue(indent2, "versionID", versionID);
            vdb.appendValue(indent2, "checksum", "0x" + WgaTools.formatHex8(checksum));
            vdb.appendValue(indent2, "versionID_Text", versionID_Text);
            vdb.appendValue(indent2, "versionText", versionText);
            vdb.appendValue(indent2, "versionDate", versionDate);
            vdb.appendValue(indent2, "installDate", installDate);
            return vdb.getResult();
        }
    }
}
