/*
 * Parses a reply holding a two-byte length at offset 2 followed by that many bytes of ANSI text,
 * and logs the resulting string.
 */
using System;


using wgaEnums = wga3.structs.enums;

namespace wga3.structs.values
{
public class StringValue : WgaStruct
{
	public string value;


public StringValue( byte[] data, wgaEnums.WgaCommand cmd)
{
// The label used for the length checks is the command's type name, or null when no command is
// given.
String thisClass = cmd != null ? cmd.GetType().Name : null;
int byteCount = WgaTools.checkWgaMessageForErrorCodes(thisClass, data); 
// This first check makes sure the length word is present before it is read.
WgaTools.checkWgaMessageForMissingBytes(thisClass, byteCount, 2+2, true); 

int string_length = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 2);
// A length of 0 needs only the 4 header bytes.
int requiredBytes = 2 + 2 + string_length;
WgaTools.checkWgaMessageForMissingBytes(thisClass, byteCount, requiredBytes); 
// Example: a length of 5 requires 9 bytes and reads bytes 4 to 8.
value = WgaTools.byteArrayToStringAnsi(data, 4, string_length);
}


public string createLogData(int indent)
{
int i2 = indent + 2;
var b2 = new WgaValueDescriptionBuilder();

b2.appendLine(indent, "StringValue: ");
b2.appendValue(i2, "value", value);

return b2.getResult();
}

} // of class StringValue
}
