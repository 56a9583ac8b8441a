/*
 * Unpacks a span-calibration status word into one public read-only boolean per known flag, and
 * renders those flags as log text. The constructor sets every flag once by calling isBitSet, with
 * the given word, on the SpanCalStatusValues item of the same name. createLogData then reads only
 * those stored booleans and hands each one, with its enum item, to a WgaValueDescriptionBuilder in
 * a fixed order. All fields are readonly, so an instance describes one word for its whole life,
 * and a new word needs a new instance.
 */
using wgaEnum = wga3.structs.enums;

namespace wga3.structs.values
{
public class SpanCalStatusDetails : WgaStruct
{
	/// <summary>
	/// Raw status word as passed to the constructor. It is protected, so derived classes can see
	/// the undecoded value the flags came from.
	/// </summary>
	protected readonly int status;

	/// <summary>
	/// Each flag is decoded on its own, so nothing here stops several from being true at once, for
	/// instance a started flag together with a request flag. Callers must check whatever
	/// combinations matter to them.
	/// </summary>
	public readonly bool SPANCAL_STATUS_STARTED;
	public readonly bool SPANCAL_STATUS_CANCELED;
	public readonly bool SPANCAL_STATUS_OK;
	public readonly bool SPANCAL_STATUS_NOK;
	public readonly bool SPANCAL_STATUS_NOK_GAS;

	public readonly bool SPANCAL_STATUS_PRESS_OK;
	public readonly bool SPANCAL_STATUS_PRESS_TOO_LOW;
	public readonly bool SPANCAL_STATUS_PRESS_TOO_HIGH;

	public readonly bool SPANCAL_STATUS_LINK_REQ;
	public readonly bool SPANCAL_STATUS_UNLINK_REQ;

	public readonly bool SPANCAL_STATUS_LEAKTEST_REQ;
	public readonly bool SPANCAL_STATUS_LEAKTEST_RUNNING;
	public readonly bool SPANCAL_STATUS_LEAKTEST_NOK;

	public readonly bool SPANCAL_STATUS_ZEROCAL_REQ;
	public readonly bool SPANCAL_STATUS_ZEROCAL_RUNNING;
	public readonly bool SPANCAL_STATUS_ZEROCAL_NOK;

	public readonly bool SPANCAL_STATUS_KALI_DONE;
	public readonly bool SPANCAL_STATUS_PC_START_REQUEST;
	public readonly bool SPANCAL_STATUS_CONTINUE_REQUEST;
	public readonly bool SPANCAL_STATUS_CANCEL_REQUEST;

	public readonly bool SPANCAL_STATUS_MB_WARMUP;

	public readonly bool SPANCAL_STATUS_ENDED;


/// <summary>
/// Every assignment pairs a field with the enum item of the same name. Adding a flag means adding a
/// field, an assignment here and a matching call in createLogData(int, bool); without that call,
/// the new flag never appears in the log.
/// </summary>
public SpanCalStatusDetails( int status)
{
this.status = status;
// The word goes unchanged to each item's isBitSet, so which bit a flag stands for is decided by
// SpanCalStatusValues and not by this class.
SPANCAL_STATUS_STARTED		= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_STARTED.isBitSet(status);
SPANCAL_STATUS_CANCELED		= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_CANCELED.isBitSet(status);
SPANCAL_STATUS_OK			= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_OK.isBitSet(status);
SPANCAL_STATUS_NOK			= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_NOK.isBitSet(status);
SPANCAL_STATUS_NOK_GAS		= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_NOK_GAS.isBitSet(status);

SPANCAL_STATUS_PRESS_OK		= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_PRESS_OK.isBitSet(status);
SPANCAL_STATUS_PRESS_TOO_LOW= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_PRESS_TOO_LOW.isBitSet(status);
SPANCAL_STATUS_PRESS_TOO_HIGH= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_PRESS_TOO_HIGH.isBitSet(status);

SPANCAL_STATUS_LINK_REQ		= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_LINK_REQ.isBitSet(status);
SPANCAL_STATUS_UNLINK_REQ	= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_UNLINK_REQ.isBitSet(status);

SPANCAL_STATUS_LEAKTEST_REQ	= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_LEAKTEST_REQ.isBitSet(status);
SPANCAL_STATUS_LEAKTEST_RUNNING=wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_LEAKTEST_RUNNING.isBitSet(status);
SPANCAL_STATUS_LEAKTEST_NOK	= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_LEAKTEST_NOK.isBitSet(status);

SPANCAL_STATUS_ZEROCAL_REQ	= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_ZEROCAL_REQ.isBitSet(status);
SPANCAL_STATUS_ZEROCAL_RUNNING=wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_ZEROCAL_RUNNING.isBitSet(status);
SPANCAL_STATUS_ZEROCAL_NOK	= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_ZEROCAL_NOK.isBitSet(status);

SPANCAL_STATUS_KALI_DONE	= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_KALI_DONE.isBitSet(status);
SPANCAL_STATUS_PC_START_REQUEST=wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_PC_START_REQUEST.isBitSet(status);
SPANCAL_STATUS_CONTINUE_REQUEST=wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_CONTINUE_REQUEST.isBitSet(status);
SPANCAL_STATUS_CANCEL_REQUEST=wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_CANCEL_REQUEST.isBitSet(status);

SPANCAL_STATUS_MB_WARMUP	= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_MB_WARMUP.isBitSet(status);

SPANCAL_STATUS_ENDED		= wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_ENDED.isBitSet(status);
}


/// <summary>
/// Shorthand for the two-argument form with only_set_bits set to false.
/// </summary>
public string createLogData(int indent)
{ return createLogData(indent, false); }

/// <summary>
/// Emits one entry per flag, all at the same indent, in the order the fields are declared.
/// only_set_bits is forwarded unchanged to every call, so any filtering it causes happens inside
/// appendBitmapBitDetails.
/// </summary>
public string createLogData(int indent, bool only_set_bits)
{
var b2 = new WgaValueDescriptionBuilder();

// Each call receives an enum item together with the boolean the constructor decoded for it. Keep
// each item matched with its own field, since a mismatched pair would label one flag with another
// flag's state.
b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_STARTED, SPANCAL_STATUS_STARTED, only_set_bits);
b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_CANCELED, SPANCAL_STATUS_CANCELED, only_set_bits);
b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_OK, SPANCAL_STATUS_OK, only_set_bits);
b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_NOK, SPANCAL_STATUS_NOK, only_set_bits);
b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_NOK_GAS, SPANCAL_STATUS_NOK_GAS, only_set_bits);

b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_PRESS_OK, SPANCAL_STATUS_PRESS_OK, only_set_bits);
b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_PRESS_TOO_LOW, SPANCAL_STATUS_PRESS_TOO_LOW, only_set_bits);
b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_PRESS_TOO_HIGH, SPANCAL_STATUS_PRESS_TOO_HIGH, only_set_bits);

b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_LINK_REQ, SPANCAL_STATUS_LINK_REQ, only_set_bits);
b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_UNLINK_REQ, SPANCAL_STATUS_UNLINK_REQ, only_set_bits);

b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_LEAKTEST_REQ, SPANCAL_STATUS_LEAKTEST_REQ, only_set_bits);
b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_LEAKTEST_RUNNING, SPANCAL_STATUS_LEAKTEST_RUNNING, only_set_bits);
b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_LEAKTEST_NOK, SPANCAL_STATUS_LEAKTEST_NOK, only_set_bits);

b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_ZEROCAL_REQ, SPANCAL_STATUS_ZEROCAL_REQ, only_set_bits);
b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_ZEROCAL_RUNNING, SPANCAL_STATUS_ZEROCAL_RUNNING, only_set_bits);
b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_ZEROCAL_NOK, SPANCAL_STATUS_ZEROCAL_NOK, only_set_bits);

b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_KALI_DONE, SPANCAL_STATUS_KALI_DONE, only_set_bits);
b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_PC_START_REQUEST, SPANCAL_STATUS_PC_START_REQUEST, only_set_bits);
b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_CONTINUE_REQUEST, SPANCAL_STATUS_CONTINUE_REQUEST, only_set_bits);
b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_CANCEL_REQUEST, SPANCAL_STATUS_CANCEL_REQUEST, only_set_bits);

b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_MB_WARMUP, SPANCAL_STATUS_MB_WARMUP, only_set_bits);

b2.appendBitmapBitDetails(indent, wgaEnum.SpanCalStatusValues.SPANCAL_STATUS_ENDED, SPANCAL_STATUS_ENDED, only_set_bits);


// The builder is local, so each call starts from an empty result.
return b2.getResult();
}

}
}
