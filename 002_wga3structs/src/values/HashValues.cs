/*
 * Parses a fixed 42-byte reply into an address, a length and a 32-character hash string, and
 * renders them as indented log text. The constructor validates the message before any field is
 * read.
 */
using wga3.structs;

namespace wga3.structs.values
{
    public class HashValues : WgaStruct
    {
	public int address;
	public int length;
	public string hash;

	public HashValues(byte[] data)
	{
	    //analog zu checkWgaMessageForMissingBytes
	    string struc = GetType().Name;
	    int byteCount = WgaTools.checkWgaMessageForErrorCodes(struc, data);
	    WgaTools.checkWgaMessageForMissingBytes(struc, byteCount, 42);

	    // The fields follow the two leading bytes back to back: big-endian ints at 2 and 6, then
	    // 32 characters from 10, which ends exactly at byte 42.
	    this.address = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 2);
	    this.length = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 6);
	    this.hash = WgaTools.byteArrayToStringAnsi(data, 10, 32);
	}

        public string createLogData(int indent)
        {
	    int indent2 = indent + 2;
	    WgaValueDescriptionBuilder result = new WgaValueDescriptionBuilder();
	    result.appendLine(indent, "ChecksumValues: ");
	    // The address is shown in hex with a 0x prefix.
	    result.appendValue(indent2, "address", "0x" + WgaTools.formatHex8(this.address));
	    result.appendValue(indent2, "length", this.length);
	    result.appendValue(indent2, "hash", this.hash);
	    return result.getResult();
        }
    }
}
