/*
 * Decodes a bootloader status reply into a status word and an error code, and expands the status
 * word into named flags for logging. BootloaderStatus reads the two numbers from the message.
 * BootloaderStatusDetails tests each flag of BootloaderStatusValues against a status word and can
 * list them. BootloaderStatus.createLogData builds a BootloaderStatusDetails from its own status
 * word and nests that output, with only_set_bits true, below the raw values.
 */
using BootloaderStatusValues = wga3.structs.enums.BootloaderStatusValues;

namespace wga3.structs.values
{
    public class BootloaderStatus : WgaStruct
    {
        public int bootloaderStatus;
        public int bootloaderError;

        public BootloaderStatus(byte[] data)
        {
            string classname = this.GetType().Name;
            // The returned count is checked against a minimum of 8, enough for offsets 0 to 7. The
            // two leading bytes are skipped, the status is read from offset 2 and the error from
            // offset 6.
            int byteCount = WgaTools.checkWgaMessageForErrorCodes(classname, data);
            WgaTools.checkWgaMessageForMissingBytes(classname, byteCount, 8);

            this.bootloaderStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 2);
            this.bootloaderError = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 6);
        }

        /// <summary>
        /// Helper function to create information about this container for logging.
        /// </summary>
        /// <returns>Useful information about this container.</returns>
        public string createLogData(int indent)
        {
            int _increaseIndent = indent + 2;  // Indent for values of sub-elements
            WgaValueDescriptionBuilder pdb = new WgaValueDescriptionBuilder();
            pdb.appendLine(indent, "BootloaderStatus: ");
            pdb.appendValue(_increaseIndent, "bootloaderError", this.bootloaderError);
            // The error is logged as a decimal number and the status as a 0b-prefixed binary
            // string, so its individual bits can be read off.
            pdb.appendValue(_increaseIndent, "bootloaderStatus", "0b" + WgaTools.formatBin32(this.bootloaderStatus));
            BootloaderStatusDetails obj = new BootloaderStatusDetails(this.bootloaderStatus);
            // Indent + 4 puts the flag lines one level below the values, which use indent + 2.
            pdb.append(obj.createLogData(indent + 4, true));
            return pdb.getResult();
        }
   }

    /// <summary>
    /// Each flag below is true when its BootloaderStatusValues bit is set in the status word.
    /// Adding a flag needs a field, a line in the constructor and an appendBitmapBitDetails call in
    /// createLogData, all kept in step.
    /// </summary>
    public class BootloaderStatusDetails : WgaStruct
    {
        protected readonly int status;
        public readonly bool BOOTLOADER_STATUS_CRC_CHECK_RUNNING;
        public readonly bool BOOTLOADER_STATUS_CRC_CHECK_BOOTLOADER_RUNNING;
        public readonly bool BOOTLOADER_STATUS_CRC_CHECK_APPLICATION_RUNNING;
        public readonly bool BOOTLOADER_STATUS_BOOTLOADER_ACTIVATED;
        public readonly bool BOOTLOADER_STATUS_APPLICATION_ACTIVATED;
        public readonly bool BOOTLOADER_STATUS_FACTORY_SOFTWARE_ACTIVATED;
        public readonly bool BOOTLOADER_STATUS_UPDATE_STARTED;
        public readonly bool BOOTLOADER_STATUS_MAGIC_DETECTED;
        public readonly bool BOOTLOADER_STATUS_BREAK_KEY_DETECTED;

        /// <summary>
        /// Computes all nine flags once from status through isBitSet, and all fields are readonly,
        /// so the instance does not change afterwards.
        /// </summary>
        public BootloaderStatusDetails(int status)
        {
            this.status = status;
            this.BOOTLOADER_STATUS_CRC_CHECK_RUNNING = BootloaderStatusValues.BOOTLOADER_STATUS_CRC_CHECK_RUNNING.isBitSet(
                status);
            this.BOOTLOADER_STATUS_CRC_CHECK_BOOTLOADER_RUNNING = BootloaderStatusValues.BOOTLOADER_STATUS_CRC_CHECK_BOOTLOADER_RUNNING.isBitSet(
                status);
            this.BOOTLOADER_STATUS_CRC_CHECK_APPLICATION_RUNNING = BootloaderStatusValues.BOOTLOADER_STATUS_CRC_CHECK_APPLICATION_RUNNING.isBitSet(
                status);
            this.BOOTLOADER_STATUS_BOOTLOADER_ACTIVATED = BootloaderStatusValues.BOOTLOADER_STATUS_BOOTLOADER_ACTIVATED.isBitSet(
                status);
            this.BOOTLOADER_STATUS_APPLICATION_ACTIVATED = BootloaderStatusValues.BOOTLOADER_STATUS_APPLICATION_ACTIVATED.isBitSet(
                status);
            this.BOOTLOADER_STATUS_FACTORY_SOFTWARE_ACTIVATED = BootloaderStatusValues.BOOTLOADER_STATUS_FACTORY_SOFTWARE_ACTIVATED.isBitSet(
                status);
            this.BOOTLOADER_STATUS_UPDATE_STARTED = BootloaderStatusValues.BOOTLOADER_STATUS_UPDATE_STARTED.isBitSet(
                status);
            this.BOOTLOADER_STATUS_MAGIC_DETECTED = BootloaderStatusValues.BOOTLOADER_STATUS_MAGIC_DETECTED.isBitSet(
                status);
            this.BOOTLOADER_STATUS_BREAK_KEY_DETECTED = BootloaderStatusValues.BOOTLOADER_STATUS_BREAK_KEY_DETECTED.isBitSet(
                status);
        }

        /// <summary>
        /// Helper function to create information about this container for logging.
        /// </summary>
        /// <returns>Useful information about this container.</returns>
        public string createLogData(int indent)
        {
            // Forwards with only_set_bits false to the two-argument overload.
            return this.createLogData(indent, false);
        }
        /// <summary>
        /// Helper function to create information about this container for logging.
        /// </summary>
        /// <returns>Useful information about this container.</returns>
        public string createLogData(int indent, bool only_set_bits)
        {
            // Each call receives a bit constant, its computed state and only_set_bits unchanged;
            // the order of the calls fixes the order of the lines in the result.
            WgaValueDescriptionBuilder pdb = new WgaValueDescriptionBuilder();
            pdb.appendBitmapBitDetails(indent, 
                BootloaderStatusValues.BOOTLOADER_STATUS_CRC_CHECK_RUNNING, 
                this.BOOTLOADER_STATUS_CRC_CHECK_RUNNING, only_set_bits);
            pdb.appendBitmapBitDetails(indent, 
                BootloaderStatusValues.BOOTLOADER_STATUS_CRC_CHECK_BOOTLOADER_RUNNING, 
                this.BOOTLOADER_STATUS_CRC_CHECK_BOOTLOADER_RUNNING, only_set_bits);
            pdb.appendBitmapBitDetails(indent, 
                BootloaderStatusValues.BOOTLOADER_STATUS_CRC_CHECK_APPLICATION_RUNNING, 
                this.BOOTLOADER_STATUS_CRC_CHECK_APPLICATION_RUNNING, only_set_bits);
            pdb.appendBitmapBitDetails(indent, 
                BootloaderStatusValues.BOOTLOADER_STATUS_BOOTLOADER_ACTIVATED, 
                this.BOOTLOADER_STATUS_BOOTLOADER_ACTIVATED, only_set_bits);
            pdb.appendBitmapBitDetails(indent, 
                BootloaderStatusValues.BOOTLOADER_STATUS_APPLICATION_ACTIVATED, 
                this.BOOTLOADER_STATUS_APPLICATION_ACTIVATED, only_set_bits);
            pdb.appendBitmapBitDetails(indent, 
                BootloaderStatusValues.BOOTLOADER_STATUS_FACTORY_SOFTWARE_ACTIVATED, 
                this.BOOTLOADER_STATUS_FACTORY_SOFTWARE_ACTIVATED, only_set_bits);
            pdb.appendBitmapBitDetails(indent, 
                BootloaderStatusValues.BOOTLOADER_STATUS_UPDATE_STARTED, 
                this.BOOTLOADER_STATUS_UPDATE_STARTED, only_set_bits);
            pdb.appendBitmapBitDetails(indent, 
                BootloaderStatusValues.BOOTLOADER_STATUS_MAGIC_DETECTED, 
                this.BOOTLOADER_STATUS_MAGIC_DETECTED, only_set_bits);
            pdb.appendBitmapBitDetails(indent, 
                BootloaderStatusValues.BOOTLOADER_STATUS_BREAK_KEY_DETECTED, 
                this.BOOTLOADER_STATUS_BREAK_KEY_DETECTED, only_set_bits);
            return pdb.getResult();
        }
    }
}
