/*
 * Splits an RPM temperature status bitmask into three named flags and logs them. Each flag is
 * computed once in the constructor with the matching RpmTempStatusValues bit, and both
 * createLogData overloads read the stored flags rather than the mask.
 */
using wga3.structs.enums;

namespace wga3.structs.values
{
    /// <summary>
    /// Details from WGA_RPM_TEMP_STATUS
    /// </summary>
    public class RpmTempStatusDetails: WgaStruct
    {
        protected readonly int status;

        public readonly bool RPMTEMP_STATUS_STARTED;
        public readonly bool RPMTEMP_STATUS_PC_START_REQUEST;
        public readonly bool RPMTEMP_STATUS_CANCEL_REQUEST;

        /// <summary>
        /// Only the three named bits are extracted; any other bits remain only in status.
        /// </summary>
        public RpmTempStatusDetails(int status)
        {
            this.status = status;

            this.RPMTEMP_STATUS_STARTED = RpmTempStatusValues.RPMTEMP_STATUS_STARTED.isBitSet(status);
            this.RPMTEMP_STATUS_PC_START_REQUEST = RpmTempStatusValues.RPMTEMP_STATUS_PC_START_REQUEST.isBitSet(status);
            this.RPMTEMP_STATUS_CANCEL_REQUEST = RpmTempStatusValues.RPMTEMP_STATUS_CANCEL_REQUEST.isBitSet(status);
        }

        public string createLogData(int indent)
        {
            return createLogData(indent, false);
        }

        /// <summary>
        /// only_set_bits is passed to each entry; RpmTempStatus calls this with true, while the
        /// one-argument overload passes false.
        /// </summary>
        public string createLogData(int indent, bool only_set_bits)
        {
            WgaValueDescriptionBuilder buf = new WgaValueDescriptionBuilder();

            buf.appendBitmapBitDetails(indent, RpmTempStatusValues.RPMTEMP_STATUS_STARTED, RPMTEMP_STATUS_STARTED, only_set_bits);
            buf.appendBitmapBitDetails(indent, RpmTempStatusValues.RPMTEMP_STATUS_PC_START_REQUEST, RPMTEMP_STATUS_PC_START_REQUEST, only_set_bits);
            buf.appendBitmapBitDetails(indent, RpmTempStatusValues.RPMTEMP_STATUS_CANCEL_REQUEST, RPMTEMP_STATUS_CANCEL_REQUEST, only_set_bits);

            return buf.getResult();
        }

    }
}
