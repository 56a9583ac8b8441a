/*
 * Parses an extended status reply into the shared Status_BASE fields plus dates and day counters,
 * then renders all of it as log text. Up to byte 39 the layout matches Status. Bytes 40 to 83 then
 * hold date fields and day counts, the error count sits at byte 84, and two-byte error codes
 * follow from byte 85.
 */
using System;

using wgaVals = wga3.structs.values;
using wgaEnums = wga3.structs.enums;

namespace wga3.structs.values
{
public class StatusEx : Status_BASE, WgaStruct
{
	public string dateRTC;
	public string dateNextMaintenance;
	public int daysToNextMaintenance;
	public string dateNextSpanCal;
	public int daysToNextSpanCal;
	public string dateLeaktest;

public StatusEx( byte[] data)
{
String thisClass = this.GetType().Name;
int byteCount = WgaTools.checkWgaMessageForErrorCodes(thisClass, data); 
// 85 is the offset just past the error-count byte at 84.
WgaTools.checkWgaMessageForMissingBytes(thisClass, byteCount, 85); 

global_status = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 2);
mask_stack_used = data[6] & 0xFF;
mess_status = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 7);
freeze_status = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 11);
rpmtemp_status = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 15);
leaktest_status = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 19);
rinse_status = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 23);
hcrest_status = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 27);
spancal_status = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 31);
zerocal_status = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 35);

// getItemForId yields null for an id the enum does not know. That null is replaced with
// ZEROCAL_SOURCE_NULL, so createLogData always has an item to print.
char ZeroCalSourceValueId = (char)(data[39] & 0xFF);
zerocal_source = wgaEnums.ZeroCalSourceValues.getItemForId(ZeroCalSourceValueId);
if( zerocal_source == null) {
	zerocal_source = wgaEnums.ZeroCalSourceValues.ZEROCAL_SOURCE_NULL;
}

// Each date field is 10 bytes of ANSI text. The two day counts are two-byte values at offsets 60
// and 72, placed between the dates.
dateRTC = WgaTools.byteArrayToStringAnsi(data, 40, 10);
dateNextMaintenance = WgaTools.byteArrayToStringAnsi(data, 50, 10);
daysToNextMaintenance = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 60);
dateNextSpanCal = WgaTools.byteArrayToStringAnsi(data, 62, 10);
daysToNextSpanCal = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 72);
dateLeaktest = WgaTools.byteArrayToStringAnsi(data, 74, 10);

errCount = (data[84] & 0xFF);

// The array is sized before any check, so a count of 0 gives an empty array rather than null, and
// no second length check is made.
errCodes = new int[errCount];
if (errCount > 0)
{
    // Example: errCount 3 requires 85+6 = 91 bytes and reads codes at 85, 87 and 89. The largest
    // possible count, 255, requires 595 bytes.
    WgaTools.checkWgaMessageForMissingBytes(thisClass, byteCount, 85 + 2*errCount);
    int idx = 85;
    for (int i = 0; i < errCount; i++)
    {
        errCodes[i] = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, idx);
        idx += 2;
    }
}
}


public string createLogData(int indent)
{
int i2 = indent + 2;
var b2 = new WgaValueDescriptionBuilder();

b2.appendLine(indent, "StatusEx: ");

// The global word is printed in binary, and its decoded bits are then nested four columns in with
// only_set_bits passed as true.
b2.appendValue(i2, "global_status", "0b" + WgaTools.formatBin32(global_status));
var gsd = new GlobalStatusDetails(global_status);
b2.append(gsd.createLogData(indent+4, true));

b2.appendValue(i2, "mask_stack_used", mask_stack_used);
b2.appendValue(i2, "errCount", errCount);
b2.appendValue(i2, "errCodes", errCodes, false);
b2.appendValue(i2, "mess_status", "0b" + WgaTools.formatBin32(mess_status));
b2.appendValue(i2, "freeze_status", "0b" + WgaTools.formatBin32(freeze_status));
b2.appendValue(i2, "rpmtemp_status", "0b" + WgaTools.formatBin32(rpmtemp_status));
b2.appendValue(i2, "leaktest_status", "0b" + WgaTools.formatBin32(leaktest_status));
b2.appendValue(i2, "rinse_status", "0b" + WgaTools.formatBin32(rinse_status));
b2.appendValue(i2, "hcrest_status", "0b" + WgaTools.formatBin32(hcrest_status));
b2.appendValue(i2, "spancal_status", "0b" + WgaTools.formatBin32(spancal_status));
b2.appendValue(i2, "zerocal_status", "0b" + WgaTools.formatBin32(zerocal_status));
b2.appendValue(i2, "zerocal_source", zerocal_source);

b2.appendValue(i2, "dateRTC", dateRTC);
b2.appendValue(i2, "dateNextMaintenance", dateNextMaintenance);
b2.appendValue(i2, "daysToNextMaintenance", daysToNextMaintenance);
b2.appendValue(i2, "dateNextSpanCal", dateNextSpanCal);
b2.appendValue(i2, "daysToNextSpanCal", daysToNextSpanCal);
b2.appendValue(i2, "dateLeaktest", dateLeaktest);

return b2.getResult();
}


} // class StatusEx
}
