/*
 * Turns one 32-bit status word into twelve named flags and writes them as log lines. The
 * constructor sets every flag once from its LeaktestStatusValues bit, and the readonly fields then
 * keep that snapshot for the life of the object. Both createLogData overloads build their text
 * through appendBitmapBitDetails, one call per flag in a fixed order. The one-argument overload
 * passes false for only_set_bits. LeaktestStatus uses the two-argument form with true and indents
 * it four past its own heading.
 */
using System.Windows.Forms;
using wga3.structs.enums;
using wga3.structs;

namespace wga3.structs.values
{
    public class LeaktestStatusDetails : WgaStruct
    {
	/// <summary>
	/// The raw bitmap the flags were derived from, kept for subclasses.
	/// </summary>
	protected readonly int status;
	/// <summary>
	/// Each flag below equals the result of isBitSet on the matching LeaktestStatusValues item for
	/// the status passed to the constructor.
	/// </summary>
	public readonly bool LEAKTEST_STATUS_STARTED;
	public readonly bool LEAKTEST_STATUS_CANCELED;
	public readonly bool LEAKTEST_STATUS_OK;
	public readonly bool LEAKTEST_STATUS_NOK;
	/// <summary>
	/// The plug and valve flags come from separate bits, so the code lets combinations such as open
	/// and closed both be true if the device reports them.
	/// </summary>
	public readonly bool LEAKTEST_STATUS_CLOSE_PLUG;
	public readonly bool LEAKTEST_STATUS_OPEN_PLUG;
	public readonly bool LEAKTEST_STATUS_VALVE_OFF_PLUG_ON;
	/// <summary>
	/// The request flags are decoded the same way as the result flags; nothing here relates them to
	/// STARTED or ENDED.
	/// </summary>
	public readonly bool LEAKTEST_STATUS_PC_START_REQUEST;
	public readonly bool LEAKTEST_STATUS_CONTINUE_REQUEST;
	public readonly bool LEAKTEST_STATUS_CANCEL_REQUEST;
	public readonly bool LEAKTEST_STATUS_MB_WARMUP;
	public readonly bool LEAKTEST_STATUS_ENDED;

	public LeaktestStatusDetails(int status)
	{
	    this.status = status;
	    // The flags are tested one by one with no masking between them, so a status of 0 leaves
	    // all twelve false and an all-ones value sets every one.
	    this.LEAKTEST_STATUS_STARTED     = LeaktestStatusValues.LEAKTEST_STATUS_STARTED.isBitSet(status);
	    this.LEAKTEST_STATUS_CANCELED    = LeaktestStatusValues.LEAKTEST_STATUS_CANCELED.isBitSet(status);
	    this.LEAKTEST_STATUS_OK          = LeaktestStatusValues.LEAKTEST_STATUS_OK.isBitSet(status);
	    this.LEAKTEST_STATUS_NOK         = LeaktestStatusValues.LEAKTEST_STATUS_NOK.isBitSet(status);
	    this.LEAKTEST_STATUS_CLOSE_PLUG  = LeaktestStatusValues.LEAKTEST_STATUS_CLOSE_PLUG.isBitSet(status);
	    this.LEAKTEST_STATUS_OPEN_PLUG   = LeaktestStatusValues.LEAKTEST_STATUS_OPEN_PLUG.isBitSet(status);
	    this.LEAKTEST_STATUS_VALVE_OFF_PLUG_ON  	= LeaktestStatusValues.LEAKTEST_STATUS_VALVE_OFF_PLUG_ON.isBitSet(status);
	    this.LEAKTEST_STATUS_PC_START_REQUEST = LeaktestStatusValues.LEAKTEST_STATUS_PC_START_REQUEST.isBitSet(status);
	    this.LEAKTEST_STATUS_CONTINUE_REQUEST = LeaktestStatusValues.LEAKTEST_STATUS_CONTINUE_REQUEST.isBitSet(status);
	    this.LEAKTEST_STATUS_CANCEL_REQUEST   = LeaktestStatusValues.LEAKTEST_STATUS_CANCEL_REQUEST.isBitSet(status);
	    this.LEAKTEST_STATUS_MB_WARMUP        = LeaktestStatusValues.LEAKTEST_STATUS_MB_WARMUP.isBitSet(status);
	    this.LEAKTEST_STATUS_ENDED       = LeaktestStatusValues.LEAKTEST_STATUS_ENDED.isBitSet(status);
	}

        public string createLogData(int indent)
        {
	    // Equivalent to calling the two-argument form with only_set_bits false.
	    return this.createLogData(indent, false);
	}

        public string createLogData(int indent, bool only_set_bits)
        {
	    WgaValueDescriptionBuilder result = new WgaValueDescriptionBuilder();
	    // The output order is this call order, not the bit order, so adding a flag needs a field,
	    // an assignment in the constructor and a call here.
	    result.appendBitmapBitDetails(indent, LeaktestStatusValues.LEAKTEST_STATUS_STARTED, this.LEAKTEST_STATUS_STARTED, only_set_bits);
	    result.appendBitmapBitDetails(indent, LeaktestStatusValues.LEAKTEST_STATUS_CANCELED, this.LEAKTEST_STATUS_CANCELED, only_set_bits);
	    result.appendBitmapBitDetails(indent, LeaktestStatusValues.LEAKTEST_STATUS_OK, this.LEAKTEST_STATUS_OK, only_set_bits);
	    result.appendBitmapBitDetails(indent, LeaktestStatusValues.LEAKTEST_STATUS_NOK, this.LEAKTEST_STATUS_NOK, only_set_bits);
	    result.appendBitmapBitDetails(indent, LeaktestStatusValues.LEAKTEST_STATUS_CLOSE_PLUG, this.LEAKTEST_STATUS_CLOSE_PLUG, only_set_bits);
	    result.appendBitmapBitDetails(indent, LeaktestStatusValues.LEAKTEST_STATUS_OPEN_PLUG, this.LEAKTEST_STATUS_OPEN_PLUG, only_set_bits);
	    result.appendBitmapBitDetails(indent, LeaktestStatusValues.LEAKTEST_STATUS_VALVE_OFF_PLUG_ON, this.LEAKTEST_STATUS_VALVE_OFF_PLUG_ON, only_set_bits);
	    result.appendBitmapBitDetails(indent, LeaktestStatusValues.LEAKTEST_STATUS_PC_START_REQUEST, this.LEAKTEST_STATUS_PC_START_REQUEST, only_set_bits);
	    result.appendBitmapBitDetails(indent, LeaktestStatusValues.LEAKTEST_STATUS_CONTINUE_REQUEST, this.LEAKTEST_STATUS_CONTINUE_REQUEST, only_set_bits);
	    result.appendBitmapBitDetails(indent, LeaktestStatusValues.LEAKTEST_STATUS_CANCEL_REQUEST, this.LEAKTEST_STATUS_CANCEL_REQUEST, only_set_bits);
	    result.appendBitmapBitDetails(indent, LeaktestStatusValues.LEAKTEST_STATUS_MB_WARMUP, this.LEAKTEST_STATUS_MB_WARMUP, only_set_bits);
	    result.appendBitmapBitDetails(indent, LeaktestStatusValues.LEAKTEST_STATUS_ENDED, this.LEAKTEST_STATUS_ENDED, only_set_bits);
	    return result.getResult();
        }
    }
}
