/*
 * Parses a standby-status reply into three values: byte 2 as an on/off flag (any nonzero value
 * counts as true), byte 3 as a menu level from 0 to 255, and bytes 4 to 7 as the global status
 * word. createLogData prints that word in binary and then expands it through GlobalStatusDetails.
 */
using System;


namespace wga3.structs.values
{
public class StandbyStatus : WgaStruct
{
	public bool standbyActive;
	public int menuLevel;
	public int global_status;


public StandbyStatus( byte[] data)
{
String thisClass = this.GetType().Name;
int byteCount = WgaTools.checkWgaMessageForErrorCodes(thisClass, data); 
// 2+6 covers the two leading bytes plus the six read below, ending with the 4-byte word at offset
// 4.
WgaTools.checkWgaMessageForMissingBytes(thisClass, byteCount, 2+6); 

int ti;
ti = data[2] & 0xFF;
standbyActive = ( ti != 0);

menuLevel = data[3] & 0xFF;

global_status = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 4);
}


public string createLogData(int indent)
{
int i2 = indent + 2;
var b2 = new WgaValueDescriptionBuilder();

b2.appendLine(indent, "StandbyStatus: ");

b2.appendValue(i2, "standbyActive", standbyActive);
b2.appendValue(i2, "menuLevel", menuLevel);
b2.appendValue(i2, "global_status", "0b" + WgaTools.formatBin32(global_status));

var gsd = new GlobalStatusDetails(global_status);
b2.append(gsd.createLogData(indent+4, true));

return b2.getResult();
}

}
}
