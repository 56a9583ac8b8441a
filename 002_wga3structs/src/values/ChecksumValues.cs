using System;

namespace wga3.structs.values
{
    public class ChecksumValues : WgaStruct
    {
        /// <summary>
        /// Physical address to calculate the checksum over.
        /// </summary>
        public int address;
        /// <summary>
        /// Length of the part to calculate the checksum over.
        /// </summary>
        public int length;
        /// <summary>
        /// Seed value to be used, if any.
        /// </summary>
        public int seed;
        /// <summary>
        /// Flags if the calculated checksum is to be inverted.
        /// </summary>
        public bool invert;
        /// <summary>
        /// Checksum over the area.
        /// </summary>
        public int CRC;

        public ChecksumValues(byte[] data)
        {
            string classname = this.GetType().Name;
            int byteCount = WgaTools.checkWgaMessageForErrorCodes(classname, data);
            // Offsets 2 to 18 hold address(4), length(4), seed(4), invert(1) and CRC(4), all high
            // byte first, which adds up to 19 bytes.
            WgaTools.checkWgaMessageForMissingBytes(classname, byteCount, 19);

            this.address = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 2);
            this.length = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 6);
            this.seed = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 10);
            this.invert = (data[14] != 0);
            // Starts at the odd offset 15, right after the one-byte invert flag.
            this.CRC = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 15);
        }

        /// <summary>
        /// Helper function to create information about this container for logging.
        /// </summary>
        /// <returns>Useful information about this container.</returns>
        public string createLogData(int indent)
        {
            int _increaseIndent = indent + 2;  // Indent for values of sub-elements
            WgaValueDescriptionBuilder pdb = new WgaValueDescriptionBuilder();
            pdb.appendLine(indent, "ChecksumValues: ");
            pdb.appendValue(_increaseIndent, "address", "0x" + WgaTools.formatHex8(this.address));
            pdb.appendValue(_increaseIndent, "length", this.length);
            pdb.appendValue(_increaseIndent, "seed", "0x" + WgaTools.formatHex8(this.seed));
            pdb.appendValue(_increaseIndent, "invert", this.invert);
            pdb.appendValue(_increaseIndent, "CRC", "0x" + WgaTools.formatHex8(this.CRC));
            return pdb.getResult();
        }
    }
}
