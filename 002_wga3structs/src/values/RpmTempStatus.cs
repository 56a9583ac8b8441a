/*
 * Decodes the RPM temperature status answer into fields and renders it for logging. The
 * constructor has WgaTools check the error code and the length before any read, then takes each
 * field from a fixed offset with the HiByteFirst helpers. createLogData expands the status bitmask
 * through RpmTempStatusDetails.
 */
using wga3.structs.enums;

namespace wga3.structs.values
{
    public class RpmTempStatus : WgaStruct
    {
        public RpmTempCtrlValues control;
        public int rpmtempStatus;
        public int pc;
        public int retCode;
        public int globalStatus;

        public RpmTempStatus(byte[] data)
        {
            string dataTypeName = this.GetType().Name;
            int byteCount = WgaTools.checkWgaMessageForErrorCodes(dataTypeName, data);
            // Sixteen bytes cover the last field: control word at 2, status int at 4-7, pc at 8,
            // retCode at 10, globalStatus int at 12-15.
            WgaTools.checkWgaMessageForMissingBytes(dataTypeName, byteCount, 16);

            int control_value = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 2);
            this.control = RpmTempCtrlValues.getItemForId(control_value);
            // The raw control value and the lookup result are checked together, so an unknown
            // control code is reported with its number.
            WgaTools.checkWgaMessageForInvalidControl(dataTypeName, control_value, typeof(RpmTempCtrlValues), this.control);

            this.rpmtempStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 4);
            this.pc = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 8);
            this.retCode = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 10);
            this.globalStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 12);
        }

        public string createLogData(int indent)
        {
            int varindent = indent + 2;

            WgaValueDescriptionBuilder buf = new WgaValueDescriptionBuilder();

            buf.appendLine(indent, "RpmTempStatus: ");
            buf.appendValue(varindent, "control", control);
            buf.appendValue(varindent, "rpmtempStatus", "0b" + WgaTools.formatBin32(rpmtempStatus));
            RpmTempStatusDetails rpmtempStatusDetails = new RpmTempStatusDetails(rpmtempStatus);
            // The flag details are nested at indent + 4 below the binary value, with only_set_bits
            // set to true.
            buf.append(rpmtempStatusDetails.createLogData(indent + 4, true));
            buf.appendValue(varindent, "pc", pc);
            buf.appendValue(varindent, "retCode", retCode);
            buf.appendValue(varindent, "globalStatus", "0b" + WgaTools.formatBin32(globalStatus));
            // globalStatus appears twice under one label, first as a binary string and then as a
            // decimal number.
            buf.appendValue(varindent, "globalStatus", globalStatus);

            return buf.getResult();
        }



    }
}
