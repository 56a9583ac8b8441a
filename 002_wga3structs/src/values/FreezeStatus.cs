/*
 * Parses the freeze status reply into a control code, a freeze status word, pc, return code and
 * two further status words, and renders them for logging. FreezeStatusDetails splits the freeze
 * word into three readonly flags through FreezeStatusValues.isBitSet. FreezeStatus and
 * FreezedValues both build it and log its flags beneath the binary form of the word.
 */
using wga3.structs.enums;

namespace wga3.structs.values {
	/// <summary>
	/// Class for the wga_freeze_status in global wga_freeze_status (wga_freeze.c)
	/// </summary>
	public class FreezeStatus : WgaStruct {

		public FreezeCtrlValues control;
		public int freezeStatus;
		public int pc;
		public int retCode;
		public int messStatus;
		public int globalStatus;

		/// <summary>
		/// Creates the struct by parsing the data/payload of the specified WGA message
		/// </summary>
		/// <param name="data"></param>
		public FreezeStatus(byte[] data) {
			string className = GetType().Name;
			int byteCount = WgaTools.checkWgaMessageForErrorCodes(className, data);
			// 20 bytes: 2 leading, control (2..3), freezeStatus (4..7), pc (8..9), retCode
			// (10..11), messStatus (12..15), globalStatus (16..19).
			WgaTools.checkWgaMessageForMissingBytes(className, byteCount, 20);
			int control_id = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 2);
			this.control = FreezeCtrlValues.getItemForId(control_id);
			// The lookup must come first because the check takes the raw id together with the
			// looked-up item; FREEZE_CTRL_GET_STATUS serves only to pass the FreezeCtrlValues
			// type.
			WgaTools.checkWgaMessageForInvalidControl(className, control_id, FreezeCtrlValues.FREEZE_CTRL_GET_STATUS.GetType(), this.control);
			this.freezeStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 4);
			this.pc = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 8);
			this.retCode = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 10);
			this.messStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 12);
			this.globalStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 16);
		}

		public string createLogData(int indent) {
			int details_indent = indent + 2;
			WgaValueDescriptionBuilder sb = new WgaValueDescriptionBuilder();
			sb.appendLine(indent, "FreezeStatus: ");
			sb.appendValue(details_indent, "control", this.control);
			sb.appendValue(details_indent, "freezeStatus", "0b" + WgaTools.formatBin32(this.freezeStatus));
			FreezeStatusDetails freezeStatusDetails = new FreezeStatusDetails(this.freezeStatus);
			// The decoded flags go two spaces deeper than the field lines, with only_set_bits
			// passed as true.
			sb.append(freezeStatusDetails.createLogData(details_indent + 2, true));
			sb.appendValue(details_indent, "pc", this.pc);
			sb.appendValue(details_indent, "retCode", this.retCode);
			// messStatus and globalStatus are logged here only in binary, without the per-bit
			// breakdown that FreezedValues adds.
			sb.appendValue(details_indent, "messStatus", "0b" + WgaTools.formatBin32(this.messStatus));
			sb.appendValue(details_indent, "globalStatus", "0b" + WgaTools.formatBin32(this.globalStatus));
			return sb.getResult();
		}
	}

	/// <summary>
	/// Convenience bit mask constants for FreezeStatus.freezeStatus
	/// </summary>
	public class FreezeStatusDetails : WgaStruct {

		protected readonly int status;

		/// <summary>
		/// Each flag is computed once in the constructor from the raw word and cannot change
		/// afterwards.
		/// </summary>
		public readonly bool FREEZE_STATUS_STARTED;
		public readonly bool FREEZE_STATUS_PC_START_REQUEST;
		public readonly bool FREEZE_STATUS_CANCEL_REQUEST;

		public FreezeStatusDetails(int status) {
			this.status = status;
			this.FREEZE_STATUS_STARTED = FreezeStatusValues.FREEZE_STATUS_STARTED.isBitSet(status);
			this.FREEZE_STATUS_PC_START_REQUEST = FreezeStatusValues.FREEZE_STATUS_PC_START_REQUEST.isBitSet(status);
			this.FREEZE_STATUS_CANCEL_REQUEST = FreezeStatusValues.FREEZE_STATUS_CANCEL_REQUEST.isBitSet(status);
		}

		public string createLogData(int indent) {
			// Passes false for only_set_bits, unlike the calls from FreezeStatus and
			// FreezedValues.
			return createLogData(indent, false);
		}

		public string createLogData(int indent, bool only_set_bits) {
			WgaValueDescriptionBuilder sb = new WgaValueDescriptionBuilder();
			// The flags are appended in a fixed order: started, PC start request, cancel request.
			sb.appendBitmapBitDetails(indent, FreezeStatusValues.FREEZE_STATUS_STARTED, this.FREEZE_STATUS_STARTED, only_set_bits);
			sb.appendBitmapBitDetails(indent, FreezeStatusValues.FREEZE_STATUS_PC_START_REQUEST, this.FREEZE_STATUS_PC_START_REQUEST, only_set_bits);
			sb.appendBitmapBitDetails(indent, FreezeStatusValues.FREEZE_STATUS_CANCEL_REQUEST, this.FREEZE_STATUS_CANCEL_REQUEST, only_set_bits);
			return sb.getResult();
		}
	}
}
