/*
 * Parses a zero-calibration status answer of at least 13 bytes into a control value, a 32-bit
 * status bitmap, two words and a source value, and logs them with the bitmap expanded through
 * ZeroCalStatusDetails.
 */
using wga3.structs;
using wga3.structs.enums;

namespace wga3.structs.values
{
	/** MAINPROCESS_ZEROCALIBRATION_STATUS_STRUCT.<br>
	 *
	 * This structure is used to hold the current information about the zero calibrationm process
	 */
	public class ZeroCalStatus : WgaStruct
	{
		/* object data
		 */
		public ZeroCalCtrlValues control;
		public int zerocalStatus;
		public int pc;
		public int retCode;
		public ZeroCalSourceValues zerocal_source;
		// reserve, not implemented

		public ZeroCalStatus(byte[] data)
		{
			string struct_name = GetType().Name;
			int byteCount = WgaTools.checkWgaMessageForErrorCodes(struct_name, data);
			WgaTools.checkWgaMessageForMissingBytes(struct_name, byteCount, 13);
			// Big-endian layout: control word at 2, status int at 4, pc word at 8, retCode word at
			// 10, source byte at 12.
			int v_control = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 2);
			control = ZeroCalCtrlValues.getItemForId(v_control);
			// Both the raw id and the lookup result are passed, so the check sees the received
			// value and whether it matched an item.
			WgaTools.checkWgaMessageForInvalidControl(struct_name, v_control, typeof(ZeroCalCtrlValues), control);
			zerocalStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 4);
			pc = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 8);
			retCode = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 10);
			int v_zerocal_source = data[12] & 0xFF;
			zerocal_source = ZeroCalSourceValues.getItemForId(v_zerocal_source);
			WgaTools.checkExistingEnum(struct_name, typeof(ZeroCalSourceValues), v_zerocal_source, zerocal_source);
		}

		public string createLogData(int indent)
		{
			int indent2 = indent + 2;
			WgaValueDescriptionBuilder vdb = new WgaValueDescriptionBuilder();
			vdb.appendLine(indent, "NullJustierung: ");
			vdb.appendValue(indent2, "control", (WgaConstantValue)control);
			vdb.appendValue(indent2, "zerocalStatus", "0b" + WgaTools.formatBin32(zerocalStatus));
			// The bitmap is shown in binary first, then its set bits are listed two columns deeper
			// than the other values.
			ZeroCalStatusDetails zcsd = new ZeroCalStatusDetails(zerocalStatus);
			vdb.append(zcsd.createLogData(indent + 4, true));
			vdb.appendValue(indent2, "pc", pc);
			vdb.appendValue(indent2, "retCode", retCode);
			vdb.appendValue(indent2, "zerocal_source", (WgaConstantValue)zerocal_source);
			return vdb.getResult();
		}
	}
}
