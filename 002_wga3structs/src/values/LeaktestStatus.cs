/*
 * Decodes a 16-byte reply into a control id, a 32-bit status bitmap, pc and retCode words and two
 * pressure readings, and formats them for the log. The checks run in order: error codes, then
 * length, then the control id once it has been looked up. When logging, the bitmap is shown in
 * binary and expanded through LeaktestStatusDetails with only_set_bits set to true.
 */
using System.Windows.Forms;
using wga3.structs.enums;
using wga3.structs;

namespace wga3.structs.values
{
    public class LeaktestStatus: WgaStruct
    {
	public LeaktestCtrlValues control;
	public int leaktestStatus;
	public int pc;
	public int retCode;
	public int druckVorPumpe;
	public int druckNachPumpe;

	public LeaktestStatus(byte[] data)
	{
	    //analog zu checkWgaMessageForMissingBytes
	    string struc = GetType().Name;
	    int byteCount = WgaTools.checkWgaMessageForErrorCodes(struc, data);
	    WgaTools.checkWgaMessageForMissingBytes(struc, byteCount, 16);

	    // Layout: word control at 2, int status at 4, words pc and retCode at 8 and 10, shorts at
	    // 12 and 14, ending at byte 16.
	    int controlId = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 2);
	    this.control = LeaktestCtrlValues.getItemForId(controlId);
	    WgaTools.checkWgaMessageForInvalidControl(struc, controlId, typeof(LeaktestCtrlValues), this.control);
	    this.leaktestStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 4);
	    this.pc = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 8);
	    this.retCode = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 10);
	    this.druckVorPumpe = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 12);
	    this.druckNachPumpe = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 14);
	}

        public string createLogData(int indent)
        {
	    int indent2 = indent + 2;
	    WgaValueDescriptionBuilder result = new WgaValueDescriptionBuilder();
	    result.appendLine(indent, "LeaktestStatus: ");
	    result.appendValue(indent2, "control", this.control);
	    // The log order differs from the field order: pc and retCode come before the status
	    // bitmap.
	    result.appendValue(indent2, "pc", this.pc);
	    result.appendValue(indent2, "retCode", this.retCode);
	    result.appendValue(indent2, "leaktestStatus", "0b" + WgaTools.formatBin32(this.leaktestStatus));
	    LeaktestStatusDetails mStateDetails = new LeaktestStatusDetails(this.leaktestStatus);
	    result.append(mStateDetails.createLogData(indent+4, true));
	    // Each pressure is printed raw and then scaled through its getter with the mBar label.
	    result.appendValue(indent2, "druckVorPumpe", this.druckVorPumpe + " (" + this.getDruckVorPumpe() + " mBar)");
	    result.appendValue(indent2, "druckNachPumpe", this.druckNachPumpe + " (" + this.getDruckNachPumpe() + " mBar)");
	    return result.getResult();
        }

	public double getDruckNachPumpe()
	{
	    // Held in tenths: a raw 1013 gives 101.3.
	    return this.druckNachPumpe / 10.0;
	}

	public double getDruckVorPumpe()
	{
	    return this.druckVorPumpe / 10.0;
	}
    }
}
