/*
 * Decodes an 18-byte reply into a control id, a 32-bit status bitmap and four readings, and
 * formats them for the log. The constructor checks error codes and length first, then looks up the
 * control id and passes both the raw id and the lookup result to a control check before it reads
 * the remaining fields. When logging, the bitmap is shown in binary and also expanded through
 * HcRestStatusDetails.
 */
using System.Windows.Forms;
using wga3.structs.enums;
using wga3.structs;

namespace wga3.structs.values
{
    public class HcRestStatus : WgaStruct
    {
	public HcRestCtrlValues control;
	public int hcrestStatus;
	public int pc;
	public int retCode;
	public int hc;
	public int o2;

	public HcRestStatus(byte[] data)
	{
	    //analog zu checkWgaMessageForMissingBytes
	    string struc = GetType().Name;
	    int byteCount = WgaTools.checkWgaMessageForErrorCodes(struc, data);
	    WgaTools.checkWgaMessageForMissingBytes(struc, byteCount, 18);

	    // Layout: word control at 2, int status at 4, words pc and retCode at 8 and 10, int hc at
	    // 12, short o2 at 16, so the last field ends at byte 18.
	    int controlId = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 2);
	    this.control = HcRestCtrlValues.getItemForId(controlId);
	    WgaTools.checkWgaMessageForInvalidControl(struc, controlId, typeof(HcRestCtrlValues), this.control);
	    this.hcrestStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 4);
	    this.pc = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 8);
	    this.retCode = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 10);
	    this.hc = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 12);
	    this.o2 = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 16);
	}

        public string createLogData(int indent)
        {
	    int indent2 = indent + 2;
	    WgaValueDescriptionBuilder result = new WgaValueDescriptionBuilder();
	    result.appendLine(indent, "HC-Rückstandstest: ");
	    result.appendValue(indent2, "control", this.control);
	    result.appendValue(indent2, "hcrestStatus", "0b" + WgaTools.formatBin32(this.hcrestStatus));
	    HcRestStatusDetails hcStatDetails = new HcRestStatusDetails(this.hcrestStatus);
	    // The details are indented two further than the other values, and true is passed for
	    // only_set_bits.
	    result.append(hcStatDetails.createLogData(indent+4, true));
	    result.appendValue(indent2, "pc", this.pc);
	    result.appendValue(indent2, "retCode", this.retCode);
	    result.appendValue(indent2, "hc", this.hc + " ppm");
	    result.appendValue(indent2, "o2", this.o2 + " (" + this.getO2() + " %)");
	    return result.getResult();
        }

	public double getHc()
	{
	    return this.hc;
	}

	public double getO2()
	{
	    // o2 is held in hundredths: a raw 2095 gives 20.95, which the log prints next to the raw
	    // value.
	    return this.o2 / 100.0;
	}
    }
}
