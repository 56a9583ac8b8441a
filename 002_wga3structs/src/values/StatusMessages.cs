/*
 * Declares the field set shared by the basic and extended status replies, and parses the basic
 * one. Status reads bytes 2 to 39 at the same offsets StatusEx uses. It then takes the error count
 * from byte 40 and two-byte error codes from byte 41 onward. createLogData prints each status word
 * in binary.
 */
using System;

using wgaVals = wga3.structs.values;
using wgaEnums = wga3.structs.enums;

namespace wga3.structs.values
{
/// <summary>
/// Holds no constructor or logic; every field gets its value from the constructor of whichever
/// derived reply was parsed.
/// </summary>
public abstract class Status_BASE
{
	public int global_status;
	public int mask_stack_used;
	public int error_count;
	public int mess_status;
	public int freeze_status;
	public int rpmtemp_status;
	public int leaktest_status;
	public int rinse_status;
	public int hcrest_status;
	public int spancal_status;
	public int zerocal_status;
	/// <summary>
	/// The parsing constructors set this to ZEROCAL_SOURCE_NULL, rather than leaving it null, when
	/// the reply carries an unknown id.
	/// </summary>
	public wgaEnums.ZeroCalSourceValues zerocal_source;
	public int errCount;
	public int[] errCodes;
}

public class Status : Status_BASE, WgaStruct
{
public Status( byte[] data)
{
String thisClass = this.GetType().Name;
int byteCount = WgaTools.checkWgaMessageForErrorCodes(thisClass, data); 
// 2+39 is the offset just past the error-count byte at 40.
WgaTools.checkWgaMessageForMissingBytes(thisClass, byteCount, 2+39, true); 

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

char ZeroCalSourceValueId = (char)(data[39] & 0xFF);
zerocal_source = wgaEnums.ZeroCalSourceValues.getItemForId(ZeroCalSourceValueId);
if( zerocal_source == null) {
	zerocal_source = wgaEnums.ZeroCalSourceValues.ZEROCAL_SOURCE_NULL;
}

errCount = (data[40] & 0xFF);

errCodes = new int[errCount];
if (errCount > 0)
{
    // Example: errCount 2 requires 41+4 = 45 bytes and reads codes at 41 and 43. With a count of 0
    // this check is skipped and errCodes stays an empty array.
    WgaTools.checkWgaMessageForMissingBytes(thisClass, byteCount, 41 + 2*errCount);
    int idx = 41;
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

b2.appendLine(indent, "Status: ");

b2.appendValue(i2, "global_status", "0b" + WgaTools.formatBin32(global_status));
var gsd = new GlobalStatusDetails(global_status);
b2.append(gsd.createLogData(indent+4, true));

b2.appendValue(i2, "mask_stack_used", mask_stack_used);
// Log order differs from byte order: the error list is printed right after mask_stack_used, before
// the status words.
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

return b2.getResult();
}

} // class Status
}
