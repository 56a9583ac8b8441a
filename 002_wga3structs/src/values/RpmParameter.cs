/*
 * Holds the RPM acquisition settings for one source and converts them between objects, device
 * answers and outgoing bytes. Callers either build an instance with one createSource_ factory,
 * which fills only the fields that source uses, or parse a device answer with the byte-array
 * constructor, which checks each field as it reads it. checkAllParameters applies the same static
 * range and null checks to a built instance, and createSerializedData then writes the layout for
 * that source. Every switch keys on rpm_source.id, so fields outside the chosen source's set keep
 * their defaults and are neither written nor logged.
 */
using wga3.structs.enums;

namespace wga3.structs.values
{
    public class RpmParameter : WgaStruct
    {
        /// <summary>
        /// rpm_source decides which of the fields below carry meaning: strokes and impulses for the
        /// clamp and charge sources, impulses alone for TDTN and magnetic sensor, cylinder for
        /// battery, and the div/mul block with either the TRG or the UNI extras for the two user
        /// sources.
        /// </summary>
        public RpmSourceValues rpm_source;
        public RpmStrokeValues strokes;
        public int impulses;
        public int cylinder;
        public int div;
        public int mul;
        public RpmRangeValues range;
        public int offset;
        /// <summary>
        /// Only the UserTRG source reads and writes this percent trigger level; UserUNI uses
        /// triggerLevel_UNI below instead.
        /// </summary>
        public RpmTriggerLevelPercentValue triggerLevel_TRG;
        public RpmTriggerLevelVoltageValue triggerLevel_UNI;
        public RpmCouplingValues coupling;
        public RpmFilterValues filter;
        public RpmDischargeValues discharge;
        public int amplification;

        /// <summary>
        /// Every factory starts here. impulses starts at 1, the lowest value checkParamImpulses
        /// accepts, so sources that never set it still pass that check. strokes starts null and
        /// must be set before serializing a source that writes strokes.id.
        /// </summary>
        private RpmParameter(RpmSourceValues source)
        {
            rpm_source = source;
            strokes = null;
            impulses = 1;
        }

        /// <summary>
        /// Builds any of the five sources that take at most strokes and an impulse count, so the
        /// source can be chosen at run time. Battery and the two user sources need other fields and
        /// are refused with ERR_INVALID_PARAMETER. NotActivated is accepted and keeps takt and
        /// impulses, but serialization writes only its id byte. No range check runs here; call
        /// checkAllParameters before sending.
        /// </summary>
        public static RpmParameter createSource_Standard(RpmSourceValues source, RpmStrokeValues takt, int impulses)
        {
            switch (source.id)
            {
                case RpmSourceValues.ID_RPM_SOURCE_NotActivated:
                case RpmSourceValues.ID_RPM_SOURCE_PickupClamp:
                case RpmSourceValues.ID_RPM_SOURCE_ChargeSignal:
                case RpmSourceValues.ID_RPM_SOURCE_TDTNSignal:
                case RpmSourceValues.ID_RPM_SOURCE_MagneticSensor:
                    break;
                default:
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "Not a standard RPM source: " + source);
            }

            RpmParameter rpmParameter = new RpmParameter(source);
            rpmParameter.strokes = takt;
            rpmParameter.impulses = impulses;
            return rpmParameter;
        }

        /// <summary>
        /// Leaves every optional field at its default, and serialization then yields a single byte.
        /// </summary>
        public static RpmParameter createSource_NotActivated()
        {
            return new RpmParameter(RpmSourceValues.RPM_SOURCE_NotActivated);
        }

        public static RpmParameter createSource_PickupClamp(RpmStrokeValues strokes, int impulses)
        {
            RpmParameter rpmParameter = new RpmParameter(RpmSourceValues.RPM_SOURCE_PickupClamp);
            rpmParameter.strokes = strokes;
            rpmParameter.impulses = impulses;
            return rpmParameter;
        }

        public static RpmParameter createSource_ChargeSignal(RpmStrokeValues strokes, int impulses)
        {
            RpmParameter rpmParameter = new RpmParameter(RpmSourceValues.RPM_SOURCE_ChargeSignal);
            rpmParameter.strokes = strokes;
            rpmParameter.impulses = impulses;
            return rpmParameter;
        }

        /// <summary>
        /// No strokes are set because this source's layout has no strokes byte.
        /// </summary>
        public static RpmParameter createSource_TDTNSignal(int impulses)
        {
            RpmParameter rpmParameter = new RpmParameter(RpmSourceValues.RPM_SOURCE_TDTNSignal);
            rpmParameter.impulses = impulses;
            return rpmParameter;
        }

        public static RpmParameter createSource_MagneticSensor(int impulses)
        {
            RpmParameter rpmParameter = new RpmParameter(RpmSourceValues.RPM_SOURCE_MagneticSensor);
            rpmParameter.impulses = impulses;
            return rpmParameter;
        }

        /// <summary>
        /// Sets only cylinder; impulses stays at the constructor default of 1.
        /// </summary>
        public static RpmParameter createSource_Battery(int zylinder)
        {
            RpmParameter rpmParameter = new RpmParameter(RpmSourceValues.RPM_SOURCE_Battery);
            rpmParameter.cylinder = zylinder;
            return rpmParameter;
        }

        /// <summary>
        /// Fills every field the UNI layout writes. Values are stored unchecked, so an out-of-range
        /// div such as 0 is only caught by checkAllParameters, and a null strokes or enum member
        /// makes createSerializedData throw NullReferenceException.
        /// </summary>
        public static RpmParameter createSource_UserUNI(RpmStrokeValues strokes, int div, int mul, RpmRangeValues range, int offset, RpmTriggerLevelVoltageValue triggerLevel, RpmCouplingValues coupling, RpmFilterValues filter)
        {
            RpmParameter rpmParameter = new RpmParameter(RpmSourceValues.RPM_SOURCE_UserUNI);
            rpmParameter.strokes = strokes;
            rpmParameter.div = div;
            rpmParameter.mul = mul;
            rpmParameter.range = range;
            rpmParameter.offset = offset;
            rpmParameter.triggerLevel_UNI = triggerLevel;
            rpmParameter.coupling = coupling;
            rpmParameter.filter = filter;
            return rpmParameter;
        }

        /// <summary>
        /// Fills the TRG layout fields; range, offset, coupling, filter and triggerLevel_UNI stay
        /// null or zero because this source does not use them.
        /// </summary>
        public static RpmParameter createSource_UserTRG(RpmStrokeValues strokes, int div, int mul, RpmTriggerLevelPercentValue triggerLevel, RpmDischargeValues discharge, int amplification)
        {
            RpmParameter rpmParameter = new RpmParameter(RpmSourceValues.RPM_SOURCE_UserTRG);
            rpmParameter.strokes = strokes;
            rpmParameter.div = div;
            rpmParameter.mul = mul;
            rpmParameter.triggerLevel_TRG = triggerLevel;
            rpmParameter.discharge = discharge;
            rpmParameter.amplification = amplification;
            return rpmParameter;
        }

        /// <summary>
        /// Parses a device answer: a two-byte error code, then the source byte at index 2, then a
        /// tail whose layout depends on the source. Each field is checked right after it is read,
        /// and the raw byte is passed to the null checks so a failed enum lookup names the value
        /// received. On this path the impulse, cylinder, offset and amplification ranges are
        /// enforced on the data as it is read.
        /// </summary>
        public RpmParameter(byte[] data)
        {
            int taglen = data.Length;
            // Two bytes are the least that can hold the error code, so shorter input is rejected
            // before any read.
            if (taglen < 2)
            {
                throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "No error code in answer for DrehPara (minimum of 2 bytes expected, length is " + taglen + ")");
            }
            // A nonzero code becomes the WgaException code itself, so callers see the device's own
            // number rather than a generic one, and no further bytes are read.
            int errorCode = WgaBinaryTools_LowByteFirst.byteArrayToWord(data, 0);
            if (errorCode != 0)
            {
                throw new WgaException(errorCode, "WGA error code for DrehPara: " + errorCode);
            }

            if (taglen < 3)
            {
                throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for DrehPara (minimum of 4 bytes expected, length is " + taglen + ")");
            }

            // A single byte is read, so the source id is 0..255; rpm_Source_value is reused below
            // as scratch for each later enum byte.
            int rpm_Source_value = data[2];

            this.rpm_source = RpmSourceValues.getItemForId(rpm_Source_value);
            checkParamSource(this.rpm_source, rpm_Source_value);

            // Each case checks its own minimum length before indexing, so a short answer throws
            // ERR_INVALID_DATA_LENGTH instead of IndexOutOfRangeException. Offsets match the
            // serialized layout shifted up by the two error-code bytes.
            switch (this.rpm_source.id)
            {
                case RpmSourceValues.ID_RPM_SOURCE_NotActivated:
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_PickupClamp:
                case RpmSourceValues.ID_RPM_SOURCE_ChargeSignal:
                    // Needs byte 3 (strokes) and byte 4 (impulses), hence at least 5 bytes.
                    if (data.Length < 5)
                    {
                        throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for DrehPara (minimum of 5 bytes expected, length is " + taglen + ")");
                    }
                    rpm_Source_value = data[3];
                    this.strokes = RpmStrokeValues.getItemForId(rpm_Source_value);
                    checkParamStrokes(this.strokes, rpm_Source_value);
                    // The byte is read unsigned, so a value such as 40 is taken as is and then
                    // rejected by the 1..32 check.
                    this.impulses = data[4];
                    checkParamImpulses(this.impulses);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_TDTNSignal:
                case RpmSourceValues.ID_RPM_SOURCE_MagneticSensor:
                    if (data.Length < 4)
                    {
                        throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for DrehPara (minimum of 4 bytes expected, length is " + taglen + ")");
                    }
                    this.impulses = data[3];
                    checkParamImpulses(this.impulses);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_Battery:
                    if (data.Length < 4)
                    {
                        throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for DrehPara (minimum of 4 bytes expected, length is " + taglen + ")");
                    }
                    // Cylinder shares the inclusive 1..32 range with impulses.
                    this.cylinder = data[3];
                    checkParamCylinder(this.cylinder);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_UserTRG:
                    // Layout: 3 strokes, 4-5 div, 6-7 mul, 8 percent trigger level, 9 discharge,
                    // 10 amplification, so reading index 10 needs at least 11 bytes.
                    if (data.Length < 11)
                    {
                        throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for DrehPara (minimum of 11 bytes expected, length is " + taglen + ")");
                    }
                    rpm_Source_value = data[3];
                    this.strokes = RpmStrokeValues.getItemForId(rpm_Source_value);
                    checkParamStrokes(this.strokes, rpm_Source_value);
                    // div and mul are two-byte words read with the same helper as the error code,
                    // matching what createSerializedData writes at offsets 2 and 4.
                    this.div = WgaBinaryTools_LowByteFirst.byteArrayToWord(data, 4);
                    this.mul = WgaBinaryTools_LowByteFirst.byteArrayToWord(data, 6);
                    rpm_Source_value = data[8];
                    this.triggerLevel_TRG = RpmTriggerLevelPercentValue.getItemForId(rpm_Source_value);
                    checkParamTriggerLevelTrg(this.triggerLevel_TRG, rpm_Source_value);
                    rpm_Source_value = data[9];
                    this.discharge = RpmDischargeValues.getItemForId(rpm_Source_value);
                    checkParamDischarge(this.discharge, rpm_Source_value);
                    this.amplification = data[10];
                    checkParamAmplification(this.amplification);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_UserUNI:
                    // Layout: 3 strokes, 4-5 div, 6-7 mul, 8 range, 9-10 offset, 11 voltage
                    // trigger level, 12 coupling, 13 filter, so reading index 13 needs at least 14
                    // bytes.
                    if (data.Length < 14)
                    {
                        throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for DrehPara (minimum of 14 bytes expected, length is " + taglen + ")");
                    }
                    rpm_Source_value = data[3];
                    this.strokes = RpmStrokeValues.getItemForId(rpm_Source_value);
                    checkParamStrokes(this.strokes, rpm_Source_value);
                    this.div = WgaBinaryTools_LowByteFirst.byteArrayToWord(data, 4);
                    this.mul = WgaBinaryTools_LowByteFirst.byteArrayToWord(data, 6);
                    rpm_Source_value = data[8];
                    this.range = RpmRangeValues.getItemForId(rpm_Source_value);
                    checkParamRange(this.range, rpm_Source_value);
                    // offset spans a full word, so values up to 3000 fit, unlike the single-byte
                    // fields.
                    this.offset = WgaBinaryTools_LowByteFirst.byteArrayToWord(data, 9);
                    checkParamOffset(this.offset);
                    rpm_Source_value = data[11];
                    this.triggerLevel_UNI = RpmTriggerLevelVoltageValue.getItemForId(rpm_Source_value);
                    checkParamTriggerLevelUni(this.triggerLevel_UNI, rpm_Source_value);
                    rpm_Source_value = data[12];
                    this.coupling = RpmCouplingValues.getItemForId(rpm_Source_value);
                    checkParamCoupling(this.coupling, rpm_Source_value);
                    rpm_Source_value = data[13];
                    this.filter = RpmFilterValues.getItemForId(rpm_Source_value);
                    checkParamFilter(this.filter, rpm_Source_value);
                    break;
                // An id the lookup maps but no case handles is reported as an invalid answer
                // rather than accepted with empty fields.
                default:
                    throw new WgaException(WgaException.ERR_INVALID_ANSWER, "Not Implemented SOURCE for DrehPara");
            }
        }

        /// <summary>
        /// Writes the request form of the settings: the same layout the constructor parses but
        /// without the two leading error-code bytes, so every offset is two lower. Each narrowing
        /// uses checked, so a value outside 0..255, such as impulses 300 or a negative
        /// amplification, throws OverflowException instead of wrapping. Fields are not
        /// range-checked here; run checkAllParameters first, which also turns a null strokes or
        /// enum into a WgaException rather than a NullReferenceException.
        /// </summary>
        public byte[] createSerializedData()
        {
            byte[] result;
            switch (rpm_source.id)
            {
                case RpmSourceValues.ID_RPM_SOURCE_PickupClamp:
                case RpmSourceValues.ID_RPM_SOURCE_ChargeSignal:
                    // Three bytes: source id, strokes id, impulses.
                    result = new byte[3];
                    result[0] = checked((byte)rpm_source.id);
                    result[1] = checked((byte)strokes.id);
                    result[2] = checked((byte)impulses);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_TDTNSignal:
                case RpmSourceValues.ID_RPM_SOURCE_MagneticSensor:
                    result = new byte[2];
                    result[0] = checked((byte)rpm_source.id);
                    result[1] = checked((byte)impulses);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_Battery:
                    result = new byte[2];
                    result[0] = checked((byte)rpm_source.id);
                    result[1] = checked((byte)cylinder);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_UserTRG:
                    // Nine bytes: 0 source, 1 strokes, 2-3 div, 4-5 mul, 6 trigger level, 7
                    // discharge, 8 amplification. For example div 1000 would not fit a byte but
                    // fits the two-byte word at 2-3.
                    result = new byte[9];
                    result[0] = checked((byte)rpm_source.id);
                    result[1] = checked((byte)strokes.id);
                    WgaBinaryTools_LowByteFirst.wordToByteArray(result, 2, div);
                    WgaBinaryTools_LowByteFirst.wordToByteArray(result, 4, mul);
                    result[6] = checked((byte)triggerLevel_TRG.id);
                    result[7] = checked((byte)discharge.id);
                    result[8] = checked((byte)amplification);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_UserUNI:
                    // Twelve bytes: 0 source, 1 strokes, 2-3 div, 4-5 mul, 6 range, 7-8 offset, 9
                    // trigger level, 10 coupling, 11 filter.
                    result = new byte[12];
                    result[0] = checked((byte)rpm_source.id);
                    result[1] = checked((byte)strokes.id);
                    WgaBinaryTools_LowByteFirst.wordToByteArray(result, 2, div);
                    WgaBinaryTools_LowByteFirst.wordToByteArray(result, 4, mul);
                    result[6] = checked((byte)range.id);
                    WgaBinaryTools_LowByteFirst.wordToByteArray(result, 7, offset);
                    result[9] = checked((byte)triggerLevel_UNI.id);
                    result[10] = checked((byte)coupling.id);
                    result[11] = checked((byte)filter.id);
                    break;
                // Any id without its own case, not only NotActivated, is written as the single
                // NotActivated id byte, so this branch does not throw for an unknown source.
                case RpmSourceValues.ID_RPM_SOURCE_NotActivated:
                default:
                    result = new byte[1];
                    result[0] = checked((byte)RpmSourceValues.RPM_SOURCE_NotActivated.id);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Builds a readable dump: the header at indent, then each field two columns deeper. Only
        /// the fields the current source uses are listed, mirroring createSerializedData, and an id
        /// with no case logs just the source. rpm_source must be non-null because its id is read
        /// for the switch.
        /// </summary>
        public string createLogData(int indent)
        {
            int varindent = indent + 2;

            WgaValueDescriptionBuilder buf = new WgaValueDescriptionBuilder();

            buf.appendLine(indent, "RpmParameter: ");
            buf.appendValue(varindent, "rpm_source", rpm_source);
            switch (rpm_source.id)
            {
                case RpmSourceValues.ID_RPM_SOURCE_PickupClamp:
                case RpmSourceValues.ID_RPM_SOURCE_ChargeSignal:
                    buf.appendValue(varindent, "strokes", strokes);
                    buf.appendValue(varindent, "impulses", impulses);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_TDTNSignal:
                case RpmSourceValues.ID_RPM_SOURCE_MagneticSensor:
                    buf.appendValue(varindent, "impulses", impulses);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_Battery:
                    buf.appendValue(varindent, "cylinder", cylinder);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_UserTRG:
                    buf.appendValue(varindent, "strokes", strokes);
                    buf.appendValue(varindent, "div", div);
                    buf.appendValue(varindent, "mul", mul);
                    buf.appendValue(varindent, "triggerLevel_TRG", triggerLevel_TRG);
                    buf.appendValue(varindent, "discharge", discharge);
                    // The amplification field is logged under the label verstaerkung, so searches
                    // in the log must use that name.
                    buf.appendValue(varindent, "verstaerkung", amplification);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_UserUNI:
                    buf.appendValue(varindent, "strokes", strokes);
                    buf.appendValue(varindent, "div", div);
                    buf.appendValue(varindent, "mul", mul);
                    buf.appendValue(varindent, "range", range);
                    buf.appendValue(varindent, "offset", offset);
                    buf.appendValue(varindent, "triggerLevel_UNI", triggerLevel_UNI);
                    buf.appendValue(varindent, "coupling", coupling);
                    buf.appendValue(varindent, "filter", filter);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_NotActivated:
                    break;
            }

            return buf.getResult();
        }

        /// <summary>
        /// Checks a built instance before it is serialized: the source must be non-null, then only
        /// the fields that source uses are checked. The null checks get no raw value here, so their
        /// messages leave out the "source value was invalid" part. An id without a case here throws
        /// ERR_INVALID_PARAMETER.
        /// </summary>
        public void checkAllParameters()
        {
            // Must run first, because the switch below reads rpm_source.id and would throw
            // NullReferenceException on null.
            checkParamSource(this.rpm_source);
            switch (this.rpm_source.id)
            {
                case RpmSourceValues.ID_RPM_SOURCE_NotActivated:
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_PickupClamp:
                case RpmSourceValues.ID_RPM_SOURCE_ChargeSignal:
                    checkParamStrokes(strokes);
                    checkParamImpulses(impulses);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_TDTNSignal:
                case RpmSourceValues.ID_RPM_SOURCE_MagneticSensor:
                    checkParamImpulses(impulses);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_Battery:
                    checkParamCylinder(cylinder);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_UserTRG:
                    checkParamStrokes(strokes);
                    checkParamDiv(div);
                    checkParamMul(mul);
                    checkParamTriggerLevelTrg(triggerLevel_TRG);
                    checkParamDischarge(discharge);
                    checkParamAmplification(amplification);
                    break;
                case RpmSourceValues.ID_RPM_SOURCE_UserUNI:
                    checkParamStrokes(strokes);
                    checkParamDiv(div);
                    checkParamMul(mul);
                    checkParamRange(range);
                    checkParamOffset(offset);
                    checkParamTriggerLevelUni(triggerLevel_UNI);
                    checkParamCoupling(coupling);
                    checkParamFilter(filter);
                    break;
                default:
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "Not Implemented SOURCE for DrehPara: " + rpm_source);
            }
        }

        /// <summary>
        /// Null check shared in form by every enum-backed field: the parser passes the raw byte so
        /// the message shows which id failed to map, while checkAllParameters passes nothing. The
        /// integer checks below instead test an inclusive range.
        /// </summary>
        public static void checkParamSource(RpmSourceValues rpm_source, int? source_value = null)
        {
            if (rpm_source == null)
            {
                if (source_value != null)
                {
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.rpm_source is null (source value was invalid: " + source_value + ")");
                }
                else
                {
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.rpm_source is null");
                }
            }
        }

        public static void checkParamStrokes(RpmStrokeValues strokes, int? source_value = null)
        {
            if (strokes == null)
            {
                if (source_value != null)
                {
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.strokes is null (source value was invalid: " + source_value + ")");
                }
                else
                {
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.strokes is null");
                }
            }
        }

        public static void checkParamImpulses(int impulses)
        {
            // Inclusive 1..32: 0 and 33 are rejected, 1 and 32 pass.
            if (impulses < 1 || impulses > 32)
            {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.impulses is out of range (valid range 1..32)");
            }
        }

        public static void checkParamCylinder(int cylinder)
        {
            if (cylinder < 1 || cylinder > 32)
            {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.cylinder is out of range (valid range 1..32)");
            }
        }

        public static void checkParamDiv(int div)
        {
            // Inclusive 1..1000, so zero is refused; 1000 fits because div is serialized as a
            // two-byte word.
            if (div < 1 || div > 1000)
            {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.div is out of range (valid range 1..1000)");
            }
        }

        public static void checkParamMul(int mul)
        {
            if (mul < 1 || mul > 1000)
            {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.mul is out of range (valid range 1..1000)");
            }
        }

        public static void checkParamOffset(int offset)
        {
            // Inclusive 0..3000; unlike div and mul, zero is allowed here.
            if (offset < 0 || offset > 3000)
            {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.offset is out of range (valid range 0..3000)");
            }
        }

        public static void checkParamAmplification(int amplification)
        {
            // Inclusive 0..15; the parser reads a full byte, so 16..255 from the device are
            // rejected here.
            if (amplification < 0 || amplification > 15)
            {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.amplification is out of range (valid range 0..15)");
            }
        }

        /// <summary>
        /// Used only for the UserTRG source, with the same null-and-raw-value pattern as
        /// checkParamSource.
        /// </summary>
        public static void checkParamTriggerLevelTrg(RpmTriggerLevelPercentValue triggerLevel_TRG, int? source_value = null)
        {
            if (triggerLevel_TRG == null)
            {
                if (source_value != null)
                {
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.triggerLevel_TRG is null (source value was invalid: " + source_value + ")");
                }
                else
                {
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.triggerLevel_TRG is null");
                }
            }
        }

        public static void checkParamTriggerLevelUni(RpmTriggerLevelVoltageValue triggerLevel_UNI, int? source_value = null)
        {
            if (triggerLevel_UNI == null)
            {
                if (source_value != null)
                {
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.triggerLevel_UNI is null (source value was invalid: " + source_value + ")");
                }
                else
                {
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.triggerLevel_UNI is null");
                }
            }
        }

        public static void checkParamCoupling(RpmCouplingValues coupling, int? source_value = null)
        {
            if (coupling == null)
            {
                if (source_value != null)
                {
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.coupling is null (source value was invalid: " + source_value + ")");
                }
                else
                {
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.coupling is null");
                }
            }
        }

        public static void checkParamFilter(RpmFilterValues filter, int? source_value = null)
        {
            if (filter == null)
            {
                if (source_value != null)
                {
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.filter is null (source value was invalid: " + source_value + ")");
                }
                else
                {
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.filter is null");
                }
            }
        }

        public static void checkParamDischarge(RpmDischargeValues discharge, int? source_value = null)
        {
            if (discharge == null)
            {
                if (source_value != null)
                {
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.discharge is null (source value was invalid: " + source_value + ")");
                }
                else
                {
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.discharge is null");
                }
            }
        }

        public static void checkParamRange(RpmRangeValues range, int? source_value = null)
        {
            if (range == null)
            {
                if (source_value != null)
                {
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.range is null (source value was invalid: " + source_value + ")");
                }
                else
                {
                    throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "RpmParameter.range is null");
                }
            }
        }

    }
}
