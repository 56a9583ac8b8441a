/*
 * Parses a device reply that carries the date and time twice, as two integers and as fixed-width
 * ANSI text, and formats them for logging.
 */
using System;

namespace wga3.structs.values
{
    /// <summary>
    /// Inside wga3.structs.values this class hides System.DateTime, so code there that needs the
    /// framework type must write System.DateTime.
    /// </summary>
    public class DateTime : WgaStruct
    {
        public int dateValue;
        public string dateText;
        public int timeValue;
        public string timeText;

        public DateTime(byte[] data)
        {
            string classname = this.GetType().Name;
            int byteCount = WgaTools.checkWgaMessageForErrorCodes(classname, data);
            // 28 bytes cover the layout: integers at offsets 2 and 6, then 10 characters of date
            // text at offset 10 and 8 characters of time text at offset 20, ending at 28.
            WgaTools.checkWgaMessageForMissingBytes(classname, byteCount, 28);

            this.dateValue = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 2);
            this.timeValue = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 6);
            this.dateText = WgaTools.byteArrayToStringAnsi(data, 10, 10);
            this.timeText = WgaTools.byteArrayToStringAnsi(data, 20, 8);
        }

        /// <summary>
        /// Helper function to create information about this container for logging.
        /// </summary>
        /// <returns>Useful information about this container.</returns>
        public string createLogData(int indent)
        {
            int _increaseIndent = indent + 2;  // Indent for values of sub-elements
            WgaValueDescriptionBuilder pdb = new WgaValueDescriptionBuilder();
            pdb.appendLine(indent, "DateTime: ");
            pdb.appendValue(_increaseIndent, "dateValue", this.dateValue);
            pdb.appendValue(_increaseIndent, "timeValue", this.timeValue);
            pdb.appendValue(_increaseIndent, "dateText", this.dateText);
            pdb.appendValue(_increaseIndent, "timeText", this.timeText);
            return pdb.getResult();
        }
    }
}
