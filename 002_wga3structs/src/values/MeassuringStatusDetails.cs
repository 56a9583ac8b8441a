/*
 * Expands one 32-bit measuring status word into nineteen named flags and writes them as log lines.
 * The constructor evaluates every flag once by calling isBitSet on the matching
 * MeassuringStatusValues item, and because all the fields are readonly, an instance is a fixed
 * snapshot of the value it was built from. The two createLogData overloads share one path: the
 * one-argument form forwards with only_set_bits false, and the two-argument form calls
 * appendBitmapBitDetails once per flag in a fixed order. Callers control the indentation, so the
 * output can be nested under another struct's log block.
 */
using System.Windows.Forms;
using wga3.structs.enums;
using wga3.structs;

namespace wga3.structs.values
{
    public class MeassuringStatusDetails : WgaStruct
    {
	/// <summary>
	/// The raw bitmap the flags were derived from, kept for subclasses.
	/// </summary>
	protected readonly int status;
	/// <summary>
	/// The run state, validity and warm-up flags are independent bits: a status can report STARTED
	/// and ENDED together, and nothing here enforces a sequence between them.
	/// </summary>
	public readonly bool MESS_STATUS_STARTED;
	public readonly bool MESS_STATUS_CANCELED;
	public readonly bool MESS_STATUS_VALUES_VALID;
	public readonly bool MESS_STATUS_WARMUP;
	/// <summary>
	/// The leak test, hc-rest and zero calibration groups each split request, running and failure
	/// into separate bits, so checking one of them says nothing about the others in its group.
	/// </summary>
	public readonly bool MESS_STATUS_LEAKTEST_REQ;
	public readonly bool MESS_STATUS_LEAKTEST_RUNNING;
	public readonly bool MESS_STATUS_LEAKTEST_NOK;
	public readonly bool MESS_STATUS_HC_REST_RUNNING;
	public readonly bool MESS_STATUS_HC_REST_NOK;
	public readonly bool MESS_STATUS_ZEROCAL_REQ;
	public readonly bool MESS_STATUS_ZEROCAL_RUNNING;
	public readonly bool MESS_STATUS_ZEROCAL_NOK;
	/// <summary>
	/// The rinse, O2 and pump flags are decoded in the same way as the rest, one bit each.
	/// </summary>
	public readonly bool MESS_STATUS_RINSE_RUNNING;
	public readonly bool MESS_STATUS_O2_CHANGE_REQ;
	public readonly bool MESS_STATUS_O2_VOLTAGE_ERROR;
	public readonly bool MESS_STATUS_PUMP_OFF;
	/// <summary>
	/// The request flags sit in the same word as the status flags and are read with the same
	/// isBitSet test.
	/// </summary>
	public readonly bool MESS_STATUS_PC_START_REQUEST;
	public readonly bool MESS_STATUS_CANCEL_REQUEST;
	public readonly bool MESS_STATUS_ENDED;

	public MeassuringStatusDetails(int status)
	{
	    this.status = status;
	    // Each assignment is independent, so a status of 0 leaves all nineteen flags false, and
	    // setting an extra bit in the status changes only the flag mapped to that bit.
	    this.MESS_STATUS_STARTED   		= MeassuringStatusValues.MESS_STATUS_STARTED.isBitSet(status);
	    this.MESS_STATUS_CANCELED   	= MeassuringStatusValues.MESS_STATUS_CANCELED.isBitSet(status);
	    this.MESS_STATUS_VALUES_VALID  	= MeassuringStatusValues.MESS_STATUS_VALUES_VALID.isBitSet(status);
	    this.MESS_STATUS_WARMUP   		= MeassuringStatusValues.MESS_STATUS_WARMUP.isBitSet(status);
	    this.MESS_STATUS_LEAKTEST_REQ	= MeassuringStatusValues.MESS_STATUS_LEAKTEST_REQ.isBitSet(status);
	    this.MESS_STATUS_LEAKTEST_RUNNING	= MeassuringStatusValues.MESS_STATUS_LEAKTEST_RUNNING.isBitSet(status);
	    this.MESS_STATUS_LEAKTEST_NOK	= MeassuringStatusValues.MESS_STATUS_LEAKTEST_NOK.isBitSet(status);
	    this.MESS_STATUS_HC_REST_RUNNING    = MeassuringStatusValues.MESS_STATUS_HC_REST_RUNNING.isBitSet(status);
	    this.MESS_STATUS_HC_REST_NOK    	= MeassuringStatusValues.MESS_STATUS_HC_REST_NOK.isBitSet(status);
	    this.MESS_STATUS_ZEROCAL_REQ  	= MeassuringStatusValues.MESS_STATUS_ZEROCAL_REQ.isBitSet(status);
	    this.MESS_STATUS_ZEROCAL_RUNNING    = MeassuringStatusValues.MESS_STATUS_ZEROCAL_RUNNING.isBitSet(status);
	    this.MESS_STATUS_ZEROCAL_NOK	= MeassuringStatusValues.MESS_STATUS_ZEROCAL_NOK.isBitSet(status);
	    this.MESS_STATUS_RINSE_RUNNING	= MeassuringStatusValues.MESS_STATUS_RINSE_RUNNING.isBitSet(status);
	    this.MESS_STATUS_O2_CHANGE_REQ	= MeassuringStatusValues.MESS_STATUS_O2_CHANGE_REQ.isBitSet(status);
	    this.MESS_STATUS_O2_VOLTAGE_ERROR   = MeassuringStatusValues.MESS_STATUS_O2_VOLTAGE_ERROR.isBitSet(status);
	    this.MESS_STATUS_PUMP_OFF		= MeassuringStatusValues.MESS_STATUS_PUMP_OFF.isBitSet(status);
	    this.MESS_STATUS_PC_START_REQUEST   = MeassuringStatusValues.MESS_STATUS_PC_START_REQUEST.isBitSet(status);
	    this.MESS_STATUS_CANCEL_REQUEST    	= MeassuringStatusValues.MESS_STATUS_CANCEL_REQUEST.isBitSet(status);
	    this.MESS_STATUS_ENDED   		= MeassuringStatusValues.MESS_STATUS_ENDED.isBitSet(status);
	}

        public string createLogData(int indent)
        {
	    // Equivalent to calling the two-argument form with only_set_bits false.
	    return this.createLogData(indent, false);
	}

        public string createLogData(int indent, bool only_set_bits)
        {
	    WgaValueDescriptionBuilder result = new WgaValueDescriptionBuilder();
	    // The order of these calls fixes the order of the log lines. Adding a flag takes three
	    // matching edits: a field, an assignment in the constructor and a call here. Leaving one
	    // out either drops the flag from the log or leaves a field that is always false.
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_STARTED		, this.MESS_STATUS_STARTED		, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_CANCELED		, this.MESS_STATUS_CANCELED		, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_VALUES_VALID	, this.MESS_STATUS_VALUES_VALID		, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_WARMUP		, this.MESS_STATUS_WARMUP		, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_LEAKTEST_REQ	, this.MESS_STATUS_LEAKTEST_REQ		, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_LEAKTEST_RUNNING	, this.MESS_STATUS_LEAKTEST_RUNNING, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_LEAKTEST_NOK	, this.MESS_STATUS_LEAKTEST_NOK		, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_HC_REST_RUNNING	, this.MESS_STATUS_HC_REST_RUNNING	, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_HC_REST_NOK	, this.MESS_STATUS_HC_REST_NOK	, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_ZEROCAL_REQ	, this.MESS_STATUS_ZEROCAL_REQ	, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_ZEROCAL_RUNNING	, this.MESS_STATUS_ZEROCAL_RUNNING	, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_ZEROCAL_NOK	, this.MESS_STATUS_ZEROCAL_NOK	, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_RINSE_RUNNING	, this.MESS_STATUS_RINSE_RUNNING	, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_O2_CHANGE_REQ	, this.MESS_STATUS_O2_CHANGE_REQ	, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_O2_VOLTAGE_ERROR	, this.MESS_STATUS_O2_VOLTAGE_ERROR	, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_PUMP_OFF		, this.MESS_STATUS_PUMP_OFF		, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_PC_START_REQUEST	, this.MESS_STATUS_PC_START_REQUEST	, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_CANCEL_REQUEST	, this.MESS_STATUS_CANCEL_REQUEST	, only_set_bits);
	    result.appendBitmapBitDetails(indent, MeassuringStatusValues.MESS_STATUS_ENDED		, this.MESS_STATUS_ENDED		, only_set_bits);
	    // The builder is new for each call, so repeated calls on the same instance return the same
	    // text for the same arguments.
	    return result.getResult();
        }
    }
}
