/*
 * Splits one 32-bit status word into eight named flags and writes them as log lines. Each flag is
 * computed once in the constructor by testing its HcRestStatusValues bit and is readonly
 * afterwards, so an instance is a fixed snapshot of one status value. Both createLogData overloads
 * write the flags in the same fixed order through appendBitmapBitDetails. The one-argument form
 * passes false for only_set_bits, while HcRestStatus calls the two-argument form with true.
 */
using System.Windows.Forms;
using wga3.structs.enums;
using wga3.structs;

namespace wga3.structs.values
{
    public class HcRestStatusDetails : WgaStruct
    {
	/// <summary>
	/// The raw bitmap is kept next to the derived flags and is visible to subclasses.
	/// </summary>
	protected readonly int status;
	public readonly bool HCREST_STATUS_STARTED;
	public readonly bool HCREST_STATUS_CANCELED;
	public readonly bool HCREST_STATUS_OK;
	public readonly bool HCREST_STATUS_NOK;
	public readonly bool HCREST_STATUS_PC_START_REQUEST;
	public readonly bool HCREST_STATUS_CANCEL_REQUEST;
	public readonly bool HCREST_STATUS_MB_WARMUP;
	public readonly bool HCREST_STATUS_ENDED;

	public HcRestStatusDetails(int status)
	{
	    this.status = status;
	    // Each bit is tested on its own, so several flags can be true together, and a status of 0
	    // leaves all eight false.
	    this.HCREST_STATUS_STARTED     = HcRestStatusValues.HCREST_STATUS_STARTED.isBitSet(status);
	    this.HCREST_STATUS_CANCELED    = HcRestStatusValues.HCREST_STATUS_CANCELED.isBitSet(status);
	    this.HCREST_STATUS_OK          = HcRestStatusValues.HCREST_STATUS_OK.isBitSet(status);
	    this.HCREST_STATUS_NOK         = HcRestStatusValues.HCREST_STATUS_NOK.isBitSet(status);
	    this.HCREST_STATUS_PC_START_REQUEST = HcRestStatusValues.HCREST_STATUS_PC_START_REQUEST.isBitSet(status);
	    this.HCREST_STATUS_CANCEL_REQUEST   = HcRestStatusValues.HCREST_STATUS_CANCEL_REQUEST.isBitSet(status);
	    this.HCREST_STATUS_MB_WARMUP        = HcRestStatusValues.HCREST_STATUS_MB_WARMUP.isBitSet(status);
	    this.HCREST_STATUS_ENDED       = HcRestStatusValues.HCREST_STATUS_ENDED.isBitSet(status);
	}

        public string createLogData(int indent)
        {
	    // Equivalent to calling the two-argument form with only_set_bits false.
	    return this.createLogData(indent, false);
	}

        public string createLogData(int indent, bool only_set_bits)
        {
	    WgaValueDescriptionBuilder result = new WgaValueDescriptionBuilder();
	    // The log order follows this call order, not the bit positions, so moving a line here
	    // moves it in the output.
	    result.appendBitmapBitDetails(indent, HcRestStatusValues.HCREST_STATUS_STARTED, this.HCREST_STATUS_STARTED, only_set_bits);
	    result.appendBitmapBitDetails(indent, HcRestStatusValues.HCREST_STATUS_CANCELED, this.HCREST_STATUS_CANCELED, only_set_bits);
	    result.appendBitmapBitDetails(indent, HcRestStatusValues.HCREST_STATUS_OK, this.HCREST_STATUS_OK, only_set_bits);
	    result.appendBitmapBitDetails(indent, HcRestStatusValues.HCREST_STATUS_NOK, this.HCREST_STATUS_NOK, only_set_bits);
	    result.appendBitmapBitDetails(indent, HcRestStatusValues.HCREST_STATUS_PC_START_REQUEST, this.HCREST_STATUS_PC_START_REQUEST, only_set_bits);
	    result.appendBitmapBitDetails(indent, HcRestStatusValues.HCREST_STATUS_CANCEL_REQUEST, this.HCREST_STATUS_CANCEL_REQUEST, only_set_bits);
	    result.appendBitmapBitDetails(indent, HcRestStatusValues.HCREST_STATUS_MB_WARMUP, this.HCREST_STATUS_MB_WARMUP, only_set_bits);
	    result.appendBitmapBitDetails(indent, HcRestStatusValues.HCREST_STATUS_ENDED, this.HCREST_STATUS_ENDED, only_set_bits);
	    return result.getResult();
        }
    }
}
