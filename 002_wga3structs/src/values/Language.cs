/*
 * Reads a 4-byte reply holding one 16-bit language id at offset 2, maps it to a LanguageValues
 * item, and logs that item's selection text.
 */
using System.Windows.Forms;
using wga3.structs.enums;
using wga3.structs;

namespace wga3.structs.values
{
    public class Language : WgaStruct
    {
	public LanguageValues value;

	public Language(byte[] data)
	{
	    //analog zu checkWgaMessageForMissingBytes
	    string struc = this.GetType().Name;
	    int byteCount = WgaTools.checkWgaMessageForErrorCodes(struc, data);
	    WgaTools.checkWgaMessageForMissingBytes(struc, byteCount, 4);

	    int id = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 2);
	    this.value = LanguageValues.getItemForId(id);
    	    // The id and the lookup result go to the enum check inside the constructor, before
    	    // createLogData ever reads value.
    	    WgaTools.checkExistingEnum(struc, typeof(LanguageValues), id, value);
	}

        public string createLogData(int indent)
        {
	    int indent2 = indent + 2;
	    WgaValueDescriptionBuilder result = new WgaValueDescriptionBuilder();
	    result.appendLine(indent, "Language: ");
    	    result.appendValue(indent2, "value", this.value.createSelectionText());
	    return result.getResult();
        }
    }
}
