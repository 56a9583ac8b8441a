/*
 * Parses the gas-measurement status reply, which holds a control code, the measuring status, pc, a
 * return code and the global status word. Its log breaks both status words into named flags.
 * GlobalStatusDetails turns a raw global word into twenty readonly booleans, one per
 * GlobalStatusValues member, each decided by that member's isBitSet. FreezedValues builds
 * GlobalStatusDetails the same way for its own log. A new flag needs a field, a constructor line
 * and a createLogData line, all kept in the same relative order.
 */
using wga3.structs.enums;

namespace wga3.structs.values {

	/// <summary>
	/// Class for the wga_gas_meassurement_status in global wga_status (wga_protocol.c)
	/// </summary>
	public class GasMeassurementStatus : WgaStruct {

		/// <summary>
		/// Looked up from the word at payload index 2; checkWgaMessageForInvalidControl then
		/// receives the raw id, the enum type and the lookup result.
		/// </summary>
		public GasMeassurementCtrlValues control;
		public int messStatus;
		public int pc;
		public int retCode;
		public int globalStatus;

		/// <summary>
		/// Creates the struct by parsing the data/payload of the specified WGA message
		/// </summary>
		/// <param name="data"></param>
		public GasMeassurementStatus(byte[] data) {
			string className = GetType().Name;
			int byteCount = WgaTools.checkWgaMessageForErrorCodes(className, data);
			// 16 bytes: 2 leading, control (2..3), messStatus (4..7), pc (8..9), retCode (10..11),
			// globalStatus (12..15). Compared with FreezeStatus there is no freeze word, so
			// messStatus moves to 4 and globalStatus to 12.
			WgaTools.checkWgaMessageForMissingBytes(className, byteCount, 16);
			int control_id = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 2);
			this.control = GasMeassurementCtrlValues.getItemForId(control_id);
			// Here the enum type is named directly with typeof instead of through a member's
			// GetType().
			WgaTools.checkWgaMessageForInvalidControl(className, control_id, typeof(GasMeassurementCtrlValues), this.control);
			this.messStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 4);
			this.pc = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 8);
			this.retCode = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 10);
			this.globalStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 12);
		}

		public string createLogData(int indent) {
			int details_indent = indent + 2;
			WgaValueDescriptionBuilder sb = new WgaValueDescriptionBuilder();
			sb.appendLine(indent, "GasMeassurementStatus: ");
			// The log order differs from the byte order: control, pc and retCode come first, then
			// the two status words.
			sb.appendValue(details_indent, "control", this.control);
			sb.appendValue(details_indent, "pc", this.pc);
			sb.appendValue(details_indent, "retCode", this.retCode);
			sb.appendValue(details_indent, "messStatus", "0b" + WgaTools.formatBin32(this.messStatus));
			// Both status words are decoded with only_set_bits true, and their flags sit at indent
			// + 4, two spaces below the field lines at indent + 2.
			MeassuringStatusDetails messStatusDetails = new MeassuringStatusDetails(this.messStatus);
			sb.append(messStatusDetails.createLogData(details_indent + 2, true));
			sb.appendValue(details_indent, "globalStatus", "0b" + WgaTools.formatBin32(this.globalStatus));
			GlobalStatusDetails globalStatusDetails = new GlobalStatusDetails(this.globalStatus);
			sb.append(globalStatusDetails.createLogData(details_indent + 2, true));
			return sb.getResult();
		}
	}

	/// <summary>
	/// Convenience bit mask constants for GasMeassurementStatus.globalStatus
	/// </summary>
	public class GlobalStatusDetails : WgaStruct {

		/// <summary>
		/// The raw word is kept beside the decoded flags.
		/// </summary>
		protected readonly int status;

		/// <summary>
		/// One readonly flag per GlobalStatusValues member; each _PC field pairs with the flag of
		/// the same name without the suffix.
		/// </summary>
		public readonly bool GLOBAL_STATUS_BOOTLOADER_ACTIVE;
		public readonly bool GLOBAL_STATUS_ERRORS_EXIST;
		public readonly bool GLOBAL_STATUS_FREEZE_ACTVE;
		public readonly bool GLOBAL_STATUS_FREEZE_ACTVE_PC;
		public readonly bool GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING;
		public readonly bool GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING_PC;
		public readonly bool GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING;
		public readonly bool GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING_PC;
		public readonly bool GLOBAL_STATUS_SPANCAL_RUNNING;
		public readonly bool GLOBAL_STATUS_SPANCAL_RUNNING_PC;
		public readonly bool GLOBAL_STATUS_LEAKTEST_RUNNING;
		public readonly bool GLOBAL_STATUS_LEAKTEST_RUNNING_PC;
		public readonly bool GLOBAL_STATUS_ZEROCAL_RUNNING;
		public readonly bool GLOBAL_STATUS_ZEROCAL_RUNNING_PC;
		public readonly bool GLOBAL_STATUS_RINSE_RUNNING;
		public readonly bool GLOBAL_STATUS_RINSE_RUNNING_PC;
		public readonly bool GLOBAL_STATUS_HCREST_RUNNING;
		public readonly bool GLOBAL_STATUS_HCREST_RUNNING_PC;
		public readonly bool GLOBAL_STATUS_FACTORY_SOFTWARE_ACTIVE;
		public readonly bool GLOBAL_STATUS_STOP_ALL_REQUESTED;

		public GlobalStatusDetails(int status) {
			this.status = status;
			// Each flag is fixed here by asking its own GlobalStatusValues member about the raw
			// word, independently of the other flags.
			this.GLOBAL_STATUS_BOOTLOADER_ACTIVE = GlobalStatusValues.GLOBAL_STATUS_BOOTLOADER_ACTIVE.isBitSet(status);
			this.GLOBAL_STATUS_ERRORS_EXIST = GlobalStatusValues.GLOBAL_STATUS_ERRORS_EXIST.isBitSet(status);
			this.GLOBAL_STATUS_FREEZE_ACTVE = GlobalStatusValues.GLOBAL_STATUS_FREEZE_ACTVE.isBitSet(status);
			this.GLOBAL_STATUS_FREEZE_ACTVE_PC = GlobalStatusValues.GLOBAL_STATUS_FREEZE_ACTVE_PC.isBitSet(status);
			this.GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING = GlobalStatusValues.GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING.isBitSet(status);
			this.GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING_PC = GlobalStatusValues.GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING_PC.isBitSet(status);
			this.GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING = GlobalStatusValues.GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING.isBitSet(status);
			this.GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING_PC = GlobalStatusValues.GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING_PC.isBitSet(status);
			this.GLOBAL_STATUS_SPANCAL_RUNNING = GlobalStatusValues.GLOBAL_STATUS_SPANCAL_RUNNING.isBitSet(status);
			this.GLOBAL_STATUS_SPANCAL_RUNNING_PC = GlobalStatusValues.GLOBAL_STATUS_SPANCAL_RUNNING_PC.isBitSet(status);
			this.GLOBAL_STATUS_LEAKTEST_RUNNING = GlobalStatusValues.GLOBAL_STATUS_LEAKTEST_RUNNING.isBitSet(status);
			this.GLOBAL_STATUS_LEAKTEST_RUNNING_PC = GlobalStatusValues.GLOBAL_STATUS_LEAKTEST_RUNNING_PC.isBitSet(status);
			this.GLOBAL_STATUS_ZEROCAL_RUNNING = GlobalStatusValues.GLOBAL_STATUS_ZEROCAL_RUNNING.isBitSet(status);
			this.GLOBAL_STATUS_ZEROCAL_RUNNING_PC = GlobalStatusValues.GLOBAL_STATUS_ZEROCAL_RUNNING_PC.isBitSet(status);
			this.GLOBAL_STATUS_RINSE_RUNNING = GlobalStatusValues.GLOBAL_STATUS_RINSE_RUNNING.isBitSet(status);
			this.GLOBAL_STATUS_RINSE_RUNNING_PC = GlobalStatusValues.GLOBAL_STATUS_RINSE_RUNNING_PC.isBitSet(status);
			this.GLOBAL_STATUS_HCREST_RUNNING = GlobalStatusValues.GLOBAL_STATUS_HCREST_RUNNING.isBitSet(status);
			this.GLOBAL_STATUS_HCREST_RUNNING_PC = GlobalStatusValues.GLOBAL_STATUS_HCREST_RUNNING_PC.isBitSet(status);
			// The last two flags have no _PC counterpart.
			this.GLOBAL_STATUS_FACTORY_SOFTWARE_ACTIVE = GlobalStatusValues.GLOBAL_STATUS_FACTORY_SOFTWARE_ACTIVE.isBitSet(status);
			this.GLOBAL_STATUS_STOP_ALL_REQUESTED = GlobalStatusValues.GLOBAL_STATUS_STOP_ALL_REQUESTED.isBitSet(status);
		}

		public string createLogData(int indent) {
			// Passes false for only_set_bits; the two callers in these files,
			// GasMeassurementStatus and FreezedValues, pass true.
			return createLogData(indent, false);
		}

		public string createLogData(int indent, bool only_set_bits) {
			WgaValueDescriptionBuilder sb = new WgaValueDescriptionBuilder();
			// Each call passes the enum member together with the flag already computed in the
			// constructor, so no bit is tested again here.
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_BOOTLOADER_ACTIVE, this.GLOBAL_STATUS_BOOTLOADER_ACTIVE, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_ERRORS_EXIST, this.GLOBAL_STATUS_ERRORS_EXIST, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_FREEZE_ACTVE, this.GLOBAL_STATUS_FREEZE_ACTVE, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_FREEZE_ACTVE_PC, this.GLOBAL_STATUS_FREEZE_ACTVE_PC, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING, this.GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING_PC, this.GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING_PC, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING, this.GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING_PC, this.GLOBAL_STATUS_MEASSUREMENT_RPM_TEMP_RUNNING_PC, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_SPANCAL_RUNNING, this.GLOBAL_STATUS_SPANCAL_RUNNING, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_SPANCAL_RUNNING_PC, this.GLOBAL_STATUS_SPANCAL_RUNNING_PC, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_LEAKTEST_RUNNING, this.GLOBAL_STATUS_LEAKTEST_RUNNING, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_LEAKTEST_RUNNING_PC, this.GLOBAL_STATUS_LEAKTEST_RUNNING_PC, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_ZEROCAL_RUNNING, this.GLOBAL_STATUS_ZEROCAL_RUNNING, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_ZEROCAL_RUNNING_PC, this.GLOBAL_STATUS_ZEROCAL_RUNNING_PC, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_RINSE_RUNNING, this.GLOBAL_STATUS_RINSE_RUNNING, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_RINSE_RUNNING_PC, this.GLOBAL_STATUS_RINSE_RUNNING_PC, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_HCREST_RUNNING, this.GLOBAL_STATUS_HCREST_RUNNING, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_HCREST_RUNNING_PC, this.GLOBAL_STATUS_HCREST_RUNNING_PC, only_set_bits);
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_FACTORY_SOFTWARE_ACTIVE, this.GLOBAL_STATUS_FACTORY_SOFTWARE_ACTIVE, only_set_bits);
			// The text returned holds only what these twenty calls appended, in this order.
			sb.appendBitmapBitDetails(indent, GlobalStatusValues.GLOBAL_STATUS_STOP_ALL_REQUESTED, this.GLOBAL_STATUS_STOP_ALL_REQUESTED, only_set_bits);
			return sb.getResult();
		}
	}
}
