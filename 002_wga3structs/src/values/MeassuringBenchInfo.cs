/*
 * Decodes a variable-length device info reply: a completeness byte at offset 2 followed by eight
 * strings read one after another. Each string's position depends on the lengths of all the strings
 * before it, so the reads must stay in this order. The minimum length check covers only the fixed
 * start of the message; the string reads take the struct name, so they can report problems against
 * it.
 */
using wga3.structs;

namespace wga3.structs.values
{
    public class MeassuringBenchInfo : WgaStruct
    {
	public bool data_complete;
	public string version;

	public string serial_number;
	public string model_number;
	public string hw_part_number;
	public string hw_revision;
	public string sw_part_number;
	public string sw_revision;
	public string checksum;

	public MeassuringBenchInfo(byte[] data)
	{
	    //analog zu checkWgaMessageForMissingBytes
	    string struc = GetType().Name;
	    // pos first holds the value returned by the error check, which is used only for the length
	    // check, and is then reset to 3 where the first string starts.
	    int pos = WgaTools.checkWgaMessageForErrorCodes(struc, data);
	    WgaTools.checkWgaMessageForMissingBytes(struc, pos, 5, true);

	    // Any nonzero byte counts as complete.
	    this.data_complete = data[2] != 0 ? true : false;
	    pos = 3;
	    // After each read, pos advances by 2 plus the string length, which assumes two bytes ahead
	    // of each string and one byte per character. For example, a version of "1.0" read at 3
	    // puts the next string at 8.
	    this.version = WgaTools.readStringFromMessage(struc, data, pos, false); pos += 2 + this.version.Length;
	    this.serial_number = WgaTools.readStringFromMessage(struc, data, pos, false); pos += 2 + this.serial_number.Length;
	    this.model_number = WgaTools.readStringFromMessage(struc, data, pos, false); pos += 2 + this.model_number.Length;
	    this.hw_part_number = WgaTools.readStringFromMessage(struc, data, pos, false); pos += 2 + this.hw_part_number.Length;
	    this.hw_revision = WgaTools.readStringFromMessage(struc, data, pos, false); pos += 2 + this.hw_revision.Length;
	    this.sw_part_number = WgaTools.readStringFromMessage(struc, data, pos, false); pos += 2 + this.sw_part_number.Length;
	    this.sw_revision = WgaTools.readStringFromMessage(struc, data, pos, false); pos += 2 + this.sw_revision.Length;
	    // This final read is the only one that passes true, and pos is not advanced after it.
	    this.checksum = WgaTools.readStringFromMessage(struc, data, pos, true);
	}

        public string createLogData(int indent)
        {
	    int indent2 = indent + 2;
	    WgaValueDescriptionBuilder result = new WgaValueDescriptionBuilder();
	    result.appendLine(indent, "MeassuringBenchInfo: ");
	    result.appendValue(indent2, "data_complete", this.data_complete);
	    // Strings are wrapped in single quotes so that empty values or trailing spaces stay
	    // visible in the log.
	    result.appendValue(indent2, "version", "'" + this.version + "'");
	    result.appendValue(indent2, "serial_number", "'" + this.serial_number + "'");
	    result.appendValue(indent2, "model_number", "'" + this.model_number + "'");
	    result.appendValue(indent2, "hw_part_number", "'" + this.hw_part_number + "'");
	    result.appendValue(indent2, "hw_revision", "'" + this.hw_revision + "'");
	    result.appendValue(indent2, "sw_part_number", "'" + this.sw_part_number + "'");
	    result.appendValue(indent2, "sw_revision", "'" + this.sw_revision + "'");
	    result.appendValue(indent2, "checksum", "'" + this.checksum + "'");
	    return result.getResult();
        }
    }
}
