/*
 * Decodes fixed-layout byte responses into field objects: gas readings, RPM and temperature, a
 * memory block, error messages, firmware and CPU version data, and rinse status. Each constructor
 * first passes the whole array to WgaTools.checkWgaMessageForErrorCodes, which returns the byte
 * count used by every later length check. It then checks a minimum length before reading fields at
 * fixed offsets from 2 with the WgaBinaryTools_HiByteFirst readers. Types with a counted tail
 * check the length a second time once the count is known. Each createLogData builds indented text
 * with WgaValueDescriptionBuilder, and status bitmaps are expanded by a details object one level
 * deeper.
 */
namespace wga3.structs.values
{

    # region --- MeassuringValues GAS ---
    /// <summary>
    /// Gas reading; most fields it fills (co, globalStatus, errCodes and others) and the scaling
    /// getters used in the log come from MeassuringValues_BASE. Byte layout: status ints at 2 and
    /// 6, 2-byte readings from 10 to 39 with hc as a 4-byte int at 16, fuel type byte at 40,
    /// mbstatus int at 41 to 44, error count at 45, then 2-byte error codes from 46.
    /// </summary>
    public class MeassuringValuesGas : MeassuringValues_BASE, WgaStruct
    {
        public int messStatus;
        public wga3.structs.enums.FuelTypeValues fuelType;

        public MeassuringValuesGas(byte[] data)
        {
            string logIdentifier = GetType().Name;
            int byteCount = WgaTools.checkWgaMessageForErrorCodes(logIdentifier, data);
            // 46 is the fixed part up to and including the error-count byte at 45. The extra true
            // argument appears only on first checks that come before a counted tail, not on the
            // second check of that tail.
            WgaTools.checkWgaMessageForMissingBytes(logIdentifier, byteCount, 46, true);

            globalStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 2);
            messStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 6);
            co = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 10);
            co2 = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 12);
            o2 = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 14);
            hc = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 16);
            lambda = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 20);
            rpm = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 22);
            motTemp = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 24);
            pef = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 26);
            druckVorPumpe = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 28);
            druckNachPumpe = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 30);
            mbDurchfluss = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 32);
            o2Voltage = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 34);
            coCorr2 = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 36);
            coCorr4 = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 38);
            // The single byte is masked to 0 to 255 before it is mapped to a FuelTypeValues item.
            int fuelTypeValue = data[40] & 0xFF;
            fuelType = wga3.structs.enums.FuelTypeValues.getItemForId(fuelTypeValue);
            mbstatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 41);
            errCount = data[45] & 0xFF;
            // Allocated even when the count is 0, so errCodes is never null and createLogData can
            // log an empty list.
            errCodes = new int[errCount];
            if (errCount > 0)
            {
                // Each code takes 2 bytes. For example, errCount 3 needs 46 + 6 = 52 bytes, and
                // the codes are read at 46, 48 and 50.
                WgaTools.checkWgaMessageForMissingBytes(logIdentifier, byteCount, 46 + 2 * errCount);
                int offset = 46;
                for (int i = 0; i < errCount; i++)
                {
                    errCodes[i] = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, offset);
                    offset += 2;
                }
            }
        }

        public override string createLogData(int indent)
        {
            // Field lines sit 2 columns below the header, and the bit details of each status word
            // sit 4 below it.
            int i1 = indent + 2;
            var result = new WgaValueDescriptionBuilder();
            result.appendLine(indent, "MeassuringValues: ");
            result.appendValue(i1, "globalStatus", "0b" + WgaTools.formatBin32(globalStatus));
            var globalStatusDetails = new GlobalStatusDetails(globalStatus);
            result.append(globalStatusDetails.createLogData(indent + 4));
            result.appendValue(i1, "messStatus", "0b" + WgaTools.formatBin32(messStatus));
            var messStatusDetails = new MeassuringStatusDetails(messStatus);
            result.append(messStatusDetails.createLogData(indent + 4));
            // Each raw value is logged next to its getter's scaled form, so the log shows both the
            // wire value and the converted one.
            result.appendValue(i1, "co", co + " (" + getCo() + " %)");
            result.appendValue(i1, "co2", co2 + " (" + getCo2() + " %)");
            result.appendValue(i1, "o2", o2 + " (" + getO2() + " %)");
            result.appendValue(i1, "hc", hc + " ppm");
            result.appendValue(i1, "lambda", lambda);
            result.appendValue(i1, "rpm", rpm + " 1/min");
            result.appendValue(i1, "motTemp", motTemp + " (" + getMotTemp() + " °C)");
            result.appendValue(i1, "pef", pef + " (" + getPEF() + ")");
            result.appendValue(i1, "druckVorPumpe", druckVorPumpe + " (" + getDruckVorPumpe() + " mBar)");
            result.appendValue(i1, "druckNachPumpe", druckNachPumpe + " (" + getDruckNachPumpe() + " mBar)");
            result.appendValue(i1, "mbDurchfluss", mbDurchfluss + " (" + getDurchfluss() + ") ml/min");
            result.appendValue(i1, "o2Voltage", o2Voltage + " mV");
            result.appendValue(i1, "coCorr2", coCorr2 + " (" + getCo_Corr2() + ")");
            result.appendValue(i1, "coCorr4", coCorr4 + " (" + getCo_Corr4() + ")");
            result.appendValue(i1, "fuelType", fuelType);
            result.appendValue(i1, "mbstatus", "0b" + WgaTools.formatBin32(mbstatus));
            result.appendValue(i1, "errCount", errCount);
            result.appendValue(i1, "errCodes", errCodes, false);
            return result.getResult();
        }
    }
    #endregion

    #region --- MeassuringValues RPM/TEMP ---
    /// <summary>
    /// RPM and engine-temperature reading: globalStatus int at 2 to 5, rpmTempStatus int at 6 to 9,
    /// rpm at 10 to 11, motTemp at 12 to 13. That makes 14 bytes, with no variable part.
    /// </summary>
    public class MeassuringValuesRpmTemp : MeassuringValues_BASE, WgaStruct
    {
        public int globalStatus;
        public int rpmTempStatus;
        public int rpm;
        public int motTemp;

        /// <summary>
        /// A raw rpm of 0 is returned as double.MinValue, not 0.0. Callers must treat that value as
        /// "no reading" and not as a number.
        /// </summary>
        public double getRpm()
        {
            if (rpm == 0)
            {
                return double.MinValue;
            }
            else
            {
                return rpm;
            }
        }

        /// <summary>
        /// Raw values of 10000 and above give double.MinValue. Smaller values are tenths of a
        /// degree, so 853 becomes 85.3.
        /// </summary>
        public double getMotTemp()
        {
            if (motTemp >= 10000)
            {
                return double.MinValue;
            }
            else
            {
                return (double)motTemp / 10;
            }
        }

        public MeassuringValuesRpmTemp(byte[] data)
        {
            string logIdentifier = GetType().Name;
            int byteCount = WgaTools.checkWgaMessageForErrorCodes(logIdentifier, data);
            WgaTools.checkWgaMessageForMissingBytes(logIdentifier, byteCount, 14);

            globalStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 2);
            rpmTempStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 6);
            rpm = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 10);
            motTemp = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 12);
        }

        public override string createLogData(int indent)
        {
            int i1 = indent + 2;
            var result = new WgaValueDescriptionBuilder();
            result.appendLine(indent, "MeassuringValuesRPMTemp: ");
            result.appendValue(i1, "globalStatus", "0b" + WgaTools.formatBin32(globalStatus));
            var globalStatusDetails = new GlobalStatusDetails(globalStatus);
            result.append(globalStatusDetails.createLogData(indent + 4));
            result.appendValue(i1, "rpmTempStatus", "0b" + WgaTools.formatBin32(rpmTempStatus));
            var rpmStatusDetails = new RpmTempStatusDetails(rpmTempStatus);
            result.append(rpmStatusDetails.createLogData(indent + 4));
            result.appendValue(i1, "rpm", rpm + " 1/min");
            // Only motTemp goes through its getter here, so an out-of-range temperature is logged
            // as double.MinValue. rpm is logged raw.
            result.appendValue(i1, "motTemp", motTemp + " (" + getMotTemp() + " °C)");
            return result.getResult();
        }
    }
    #endregion

    # region --- MemoryData ---
    /// <summary>
    /// Memory block reply: a 4-byte address at 2 to 5, a 2-byte length at 6 to 7, then that many
    /// value bytes from offset 8.
    /// </summary>
    public class MemoryData : WgaStruct
    {
        public int address;
        public byte[] value;

        public MemoryData(byte[] data)
        {
            string logIdentifier = GetType().Name;
            int byteCount = WgaTools.checkWgaMessageForErrorCodes(logIdentifier, data);
            // The first check only covers the header up to the length word. The value bytes are
            // checked once their length is known.
            WgaTools.checkWgaMessageForMissingBytes(logIdentifier, byteCount, 8, true);

            address = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 2);
            int val_len = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 6);

            // For example, a length of 16 needs 24 bytes in total, and the value is taken from
            // offsets 8 to 23.
            int min_data_len = 8 + val_len;
            WgaTools.checkWgaMessageForMissingBytes(logIdentifier, byteCount, min_data_len);
            value = WgaBinaryTools_HiByteFirst.byteArrayToByteArray(data, 8, val_len);
        }

        public string createLogData(int indent)
        {
            int i1 = indent + 2;
            var result = new WgaValueDescriptionBuilder();
            result.appendLine(indent, "MemoryData: ");
            result.appendValue(i1, "address", "0x" + WgaTools.formatHex8(address));
            // The logged length comes from the copied array, not from the length word.
            result.appendValue(i1, "length", value.Length);
            result.appendValue(i1, "value", value, true);
            return result.getResult();
        }
    }
    #endregion

    # region --- Messages ---
    /// <summary>
    /// Error-message reply: a deleted flag byte at 2, a count byte at 3, then that many 2-byte
    /// codes from offset 4.
    /// </summary>
    public class Messages : WgaStruct
    {
        public bool deletedMessages;
        public int errCount;
        public int[] errCodes;

        public Messages(byte[] data)
        {
            string logIdentifier = GetType().Name;
            int byteCount = WgaTools.checkWgaMessageForErrorCodes(logIdentifier, data);
            // 4 bytes cover the flag and the count. The codes are checked separately once the
            // count is read.
            WgaTools.checkWgaMessageForMissingBytes(logIdentifier, byteCount, 4, true);

            // Any non-zero byte counts as true, not only 1.
            deletedMessages = (data[2] != 0);
            errCount = data[3] & 0xFF;
            // As with the gas reading, a count of 0 leaves an empty array rather than null.
            errCodes = new int[errCount];

            if (errCount > 0)
            {
                // For example, a count of 2 needs 4 + 4 = 8 bytes, and the codes are read at 4 and
                // 6.
                WgaTools.checkWgaMessageForMissingBytes(logIdentifier, byteCount, 4 + 2 * errCount);
                int offset = 4;
                for (int i = 0; i < errCount; i++)
                {
                    errCodes[i] = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, offset);
                    offset += 2;
                }
            }
        }

        public string createLogData(int indent)
        {
            int i1 = indent + 2;
            var result = new WgaValueDescriptionBuilder();
            result.appendLine(indent, "Messages: ");
            result.appendValue(i1, "deletedMessages", deletedMessages);
            result.appendValue(i1, "errCount", errCount);
            result.appendValue(i1, "errCodes", errCodes, false);
            return result.getResult();
        }
    }
    #endregion

    # region --- PICVersionInfo ---
    /// <summary>
    /// Version reply, fixed at 11 bytes: a completeness flag at 2, 2-byte words at 3 and 5, single
    /// bytes at 7 and 8, and a word at 9 to 10.
    /// </summary>
    public class PICVersionInfo : WgaStruct
    {
        public bool data_complete;
        public int bootloader_version; // as word
        public int application_version;   // as word
        public int cpu_family;
        public int cpu_type;
        public int cpu_revision; // as word

        public PICVersionInfo(byte[] data)
        {
            string logIdentifier = GetType().Name;
            int byteCount = WgaTools.checkWgaMessageForErrorCodes(logIdentifier, data);
            WgaTools.checkWgaMessageForMissingBytes(logIdentifier, byteCount, 11);

            // Any non-zero byte at offset 2 sets data_complete.
            data_complete = (data[2] != 0) ? true : false;
            bootloader_version = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 3);
            application_version = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 5);
            // Family and type are single unsigned bytes, from 0 to 255, unlike the 2-byte word
            // fields around them.
            cpu_family = data[7] & 0xFF;
            cpu_type = data[8] & 0xFF;
            cpu_revision = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 9);
        }

        public string createLogData(int indent)
        {
            int i1 = indent + 2;
            var result = new WgaValueDescriptionBuilder();
            result.appendLine(indent, "BIOSInfo: ");
            result.appendValue(i1, "data_complete", data_complete);
            result.appendValue(i1, "bootloader_version", bootloader_version);
            result.appendValue(i1, "application_version", application_version);
            result.appendValue(i1, "cpu_family", cpu_family);
            result.appendValue(i1, "cpu_type", cpu_type);
            result.appendValue(i1, "cpu_revision", cpu_revision);
            return result.getResult();
        }
    }
    #endregion

    # region --- RinseStatus ---
    /// <summary>
    /// Rinse-cycle reply, fixed at 18 bytes: control word 2 to 3, status int 4 to 7, pc word 8 to
    /// 9, retCode word 10 to 11, hc int 12 to 15, o2 short 16 to 17.
    /// </summary>
    public class RinseStatus : WgaStruct
    {
        public wga3.structs.enums.RinseCtrlValues control;
        public int rinseStatus;
        public int pc;
        public int retCode;
        public int hc;
        public int o2;

        public RinseStatus(byte[] data)
        {
            string logIdentifier = GetType().Name;
            int byteCount = WgaTools.checkWgaMessageForErrorCodes(logIdentifier, data);
            WgaTools.checkWgaMessageForMissingBytes(logIdentifier, byteCount, 18);

            int controlValue = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 2);
            // The item is looked up first because the check below gets both the raw word and the
            // lookup result, so it can report a value that maps to no RinseCtrlValues item.
            control = wga3.structs.enums.RinseCtrlValues.getItemForId(controlValue);
            WgaTools.checkWgaMessageForInvalidControl(logIdentifier, controlValue, typeof(wga3.structs.enums.RinseCtrlValues), control);
            rinseStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 4);
            pc = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 8);
            retCode = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 10);
            hc = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 12);
            o2 = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 16);
        }

        public string createLogData(int indent)
        {
            int i1 = indent + 2;
            var result = new WgaValueDescriptionBuilder();
            result.appendLine(indent, "RinseStatus: ");
            result.appendValue(i1, "control", control);
            result.appendValue(i1, "rinseStatus", "0b" + WgaTools.formatBin32(rinseStatus));
            var rinseStatusDetails = new RinseStatusDetails(rinseStatus);
            // true restricts the bit expansion to flags that are set, so the log lists only the
            // active rinse states.
            result.append(rinseStatusDetails.createLogData(indent + 4, true));
            result.appendValue(i1, "pc", pc);
            result.appendValue(i1, "retCode", retCode);
            result.appendValue(i1, "hc", hc + " ppm");
            result.appendValue(i1, "o2", o2 + " (" + getO2() + " %)");
            return result.getResult();
        }

        /// <summary>
        /// Returns the raw ppm value unscaled, unlike getO2.
        /// </summary>
        public double getHc()
        {
            return hc;
        }

        public double getO2()
        {
            // The raw value is in hundredths of a percent, so 2095 becomes 20.95.
            return (double)o2 / 100;
        }
    }

    /// <summary>
    /// Splits a rinse status word into eight booleans, one per RinseStatusValues flag. Each flag is
    /// tested once in the constructor and kept in a readonly field, so the object never changes
    /// after it is built.
    /// </summary>
    public class RinseStatusDetails : WgaStruct
    {
        /// <summary>
        /// The raw word is kept next to the decoded flags, but nothing shown here reads it again.
        /// </summary>
        protected readonly int status;

        public readonly bool RINSE_STATUS_STARTED;
        public readonly bool RINSE_STATUS_CANCELED;
        public readonly bool RINSE_STATUS_OK;
        public readonly bool RINSE_STATUS_NOK;
        public readonly bool RINSE_STATUS_PC_START_REQUEST;
        public readonly bool RINSE_STATUS_CANCEL_REQUEST;
        public readonly bool RINSE_STATUS_MB_WARMUP;
        public readonly bool RINSE_STATUS_ENDED;

        public RinseStatusDetails(int status)
        {
            this.status = status;
            // Each flag is tested on its own with isBitSet, so any mix of bits can be set
            // together. For example, started and ended can both be true in one word.
            RINSE_STATUS_STARTED = wga3.structs.enums.RinseStatusValues.RINSE_STATUS_STARTED.isBitSet(status);
            RINSE_STATUS_CANCELED = wga3.structs.enums.RinseStatusValues.RINSE_STATUS_CANCELED.isBitSet(status);
            RINSE_STATUS_OK = wga3.structs.enums.RinseStatusValues.RINSE_STATUS_OK.isBitSet(status);
            RINSE_STATUS_NOK = wga3.structs.enums.RinseStatusValues.RINSE_STATUS_NOK.isBitSet(status);
            RINSE_STATUS_PC_START_REQUEST = wga3.structs.enums.RinseStatusValues.RINSE_STATUS_PC_START_REQUEST.isBitSet(status);
            RINSE_STATUS_CANCEL_REQUEST = wga3.structs.enums.RinseStatusValues.RINSE_STATUS_CANCEL_REQUEST.isBitSet(status);
            RINSE_STATUS_MB_WARMUP = wga3.structs.enums.RinseStatusValues.RINSE_STATUS_MB_WARMUP.isBitSet(status);
            RINSE_STATUS_ENDED = wga3.structs.enums.RinseStatusValues.RINSE_STATUS_ENDED.isBitSet(status);
        }

        public string createLogData(int indent)
        {
            // The one-argument form, which RinseStatus does not use, lists all eight flags,
            // including those that are clear.
            return createLogData(indent, false);
        }

        public string createLogData(int indent, bool only_set_bits)
        {
            var result = new WgaValueDescriptionBuilder();
            // The lines come out in a fixed order, the same order as the constructor tests the
            // flags. Adding a flag means adding it in the constructor and here.
            result.appendBitmapBitDetails(indent, wga3.structs.enums.RinseStatusValues.RINSE_STATUS_STARTED, RINSE_STATUS_STARTED, only_set_bits);
            result.appendBitmapBitDetails(indent, wga3.structs.enums.RinseStatusValues.RINSE_STATUS_CANCELED, RINSE_STATUS_CANCELED, only_set_bits);
            result.appendBitmapBitDetails(indent, wga3.structs.enums.RinseStatusValues.RINSE_STATUS_OK, RINSE_STATUS_OK, only_set_bits);
            result.appendBitmapBitDetails(indent, wga3.structs.enums.RinseStatusValues.RINSE_STATUS_NOK, RINSE_STATUS_NOK, only_set_bits);
            result.appendBitmapBitDetails(indent, wga3.structs.enums.RinseStatusValues.RINSE_STATUS_PC_START_REQUEST, RINSE_STATUS_PC_START_REQUEST, only_set_bits);
            result.appendBitmapBitDetails(indent, wga3.structs.enums.RinseStatusValues.RINSE_STATUS_CANCEL_REQUEST, RINSE_STATUS_CANCEL_REQUEST, only_set_bits);
            result.appendBitmapBitDetails(indent, wga3.structs.enums.RinseStatusValues.RINSE_STATUS_MB_WARMUP, RINSE_STATUS_MB_WARMUP, only_set_bits);
            result.appendBitmapBitDetails(indent, wga3.structs.enums.RinseStatusValues.RINSE_STATUS_ENDED, RINSE_STATUS_ENDED, only_set_bits);
            return result.getResult();
        }
    }
    #endregion
}
