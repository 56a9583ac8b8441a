/*
 * Splits a zero-calibration status bitmap into thirteen read-only flags, one for each
 * ZeroCalStatusValues item, each tested with isBitSet in the constructor. The raw status is kept
 * beside them. All fields are set once at construction, so a different status needs a new
 * instance. For logging, the flags are written in a fixed order, either all of them or only those
 * that are set.
 */
using wga3.structs;
using wga3.structs.enums;

namespace wga3.structs.values
{
	public class ZeroCalStatusDetails : WgaStruct
	{
		/// <summary>
		/// The bitmap as received; the flags below are derived from it once and never recomputed.
		/// </summary>
		protected readonly int status;

		/* fields for detail access
		 */
		public readonly bool ZEROCAL_STATUS_STARTED;
		public readonly bool ZEROCAL_STATUS_CANCELED;
		public readonly bool ZEROCAL_STATUS_OK;
		public readonly bool ZEROCAL_STATUS_NOK;
		public readonly bool ZEROCAL_STATUS_HC_RESTE;
		public readonly bool ZEROCAL_STATUS_CO_ERROR;
		public readonly bool ZEROCAL_STATUS_CO2_ERROR;
		public readonly bool ZEROCAL_STATUS_HC_ERROR;
		public readonly bool ZEROCAL_STATUS_O2_ERROR;
		public readonly bool ZEROCAL_STATUS_PC_START_REQUEST;
		public readonly bool ZEROCAL_STATUS_CANCEL_REQUEST;
		public readonly bool ZEROCAL_STATUS_MB_WARMUP;
		public readonly bool ZEROCAL_STATUS_ENDED;

		// Constructor fo reading data
		public ZeroCalStatusDetails(int status)
		{
			this.status = status;
			// Each flag comes from its own isBitSet test on the same status, so this code does not
			// make the flags exclude one another.
			ZEROCAL_STATUS_STARTED = ZeroCalStatusValues.ZEROCAL_STATUS_STARTED.isBitSet(status);
			ZEROCAL_STATUS_CANCELED = ZeroCalStatusValues.ZEROCAL_STATUS_CANCELED.isBitSet(status);
			ZEROCAL_STATUS_OK = ZeroCalStatusValues.ZEROCAL_STATUS_OK.isBitSet(status);
			ZEROCAL_STATUS_NOK = ZeroCalStatusValues.ZEROCAL_STATUS_NOK.isBitSet(status);
			ZEROCAL_STATUS_HC_RESTE = ZeroCalStatusValues.ZEROCAL_STATUS_HC_RESTE.isBitSet(status);
			ZEROCAL_STATUS_CO_ERROR = ZeroCalStatusValues.ZEROCAL_STATUS_CO_ERROR.isBitSet(status);
			ZEROCAL_STATUS_CO2_ERROR = ZeroCalStatusValues.ZEROCAL_STATUS_CO2_ERROR.isBitSet(status);
			ZEROCAL_STATUS_HC_ERROR = ZeroCalStatusValues.ZEROCAL_STATUS_HC_ERROR.isBitSet(status);
			ZEROCAL_STATUS_O2_ERROR = ZeroCalStatusValues.ZEROCAL_STATUS_O2_ERROR.isBitSet(status);
			ZEROCAL_STATUS_PC_START_REQUEST = ZeroCalStatusValues.ZEROCAL_STATUS_PC_START_REQUEST.isBitSet(status);
			ZEROCAL_STATUS_CANCEL_REQUEST = ZeroCalStatusValues.ZEROCAL_STATUS_CANCEL_REQUEST.isBitSet(status);
			ZEROCAL_STATUS_MB_WARMUP = ZeroCalStatusValues.ZEROCAL_STATUS_MB_WARMUP.isBitSet(status);
			ZEROCAL_STATUS_ENDED = ZeroCalStatusValues.ZEROCAL_STATUS_ENDED.isBitSet(status);
		}

		public string createLogData(int indent)
		{
			// By default every flag is listed, set or not.
			return createLogData(indent, false);
		}

		/// <summary>
		/// The lines follow the same order as the fields; ZeroCalStatus calls this with
		/// only_set_bits set to true.
		/// </summary>
		public string createLogData(int indent, bool only_set_bits)
		{
			WgaValueDescriptionBuilder vdb = new WgaValueDescriptionBuilder();
			// Each call passes the value item together with its precomputed flag, so the builder
			// never reads the raw status itself.
			vdb.appendBitmapBitDetails(indent, ZeroCalStatusValues.ZEROCAL_STATUS_STARTED, ZEROCAL_STATUS_STARTED, only_set_bits);
			vdb.appendBitmapBitDetails(indent, ZeroCalStatusValues.ZEROCAL_STATUS_CANCELED, ZEROCAL_STATUS_CANCELED, only_set_bits);
			vdb.appendBitmapBitDetails(indent, ZeroCalStatusValues.ZEROCAL_STATUS_OK, ZEROCAL_STATUS_OK, only_set_bits);
			vdb.appendBitmapBitDetails(indent, ZeroCalStatusValues.ZEROCAL_STATUS_NOK, ZEROCAL_STATUS_NOK, only_set_bits);
			vdb.appendBitmapBitDetails(indent, ZeroCalStatusValues.ZEROCAL_STATUS_HC_RESTE, ZEROCAL_STATUS_HC_RESTE, only_set_bits);
			vdb.appendBitmapBitDetails(indent, ZeroCalStatusValues.ZEROCAL_STATUS_CO_ERROR, ZEROCAL_STATUS_CO_ERROR, only_set_bits);
			vdb.appendBitmapBitDetails(indent, ZeroCalStatusValues.ZEROCAL_STATUS_CO2_ERROR, ZEROCAL_STATUS_CO2_ERROR, only_set_bits);
			vdb.appendBitmapBitDetails(indent, ZeroCalStatusValues.ZEROCAL_STATUS_HC_ERROR, ZEROCAL_STATUS_HC_ERROR, only_set_bits);
			vdb.appendBitmapBitDetails(indent, ZeroCalStatusValues.ZEROCAL_STATUS_O2_ERROR, ZEROCAL_STATUS_O2_ERROR, only_set_bits);
			vdb.appendBitmapBitDetails(indent, ZeroCalStatusValues.ZEROCAL_STATUS_PC_START_REQUEST, ZEROCAL_STATUS_PC_START_REQUEST, only_set_bits);
			vdb.appendBitmapBitDetails(indent, ZeroCalStatusValues.ZEROCAL_STATUS_CANCEL_REQUEST, ZEROCAL_STATUS_CANCEL_REQUEST, only_set_bits);
			vdb.appendBitmapBitDetails(indent, ZeroCalStatusValues.ZEROCAL_STATUS_MB_WARMUP, ZEROCAL_STATUS_MB_WARMUP, only_set_bits);
			vdb.appendBitmapBitDetails(indent, ZeroCalStatusValues.ZEROCAL_STATUS_ENDED, ZEROCAL_STATUS_ENDED, only_set_bits);
			return vdb.getResult();
		}
	}
}
