using System;
using wga3.structs;
using wga3.structs.enums;
using wga3.structs.values;

namespace wga3
{
    /// <summary>
    /// Hardware Klasse für die WGA
    /// </summary>
    public class Wga3Hardware : Wga3Communication
    {

        /// <summary>
        /// Initialisierung Handler für Kommunikation
        /// </summary>
        /// <param name="callback"></param>
        public Wga3Hardware(WgaHardwareCallbackInterface callback)
        {
            // The callback is stored before the error handler is created, which receives this
            // instance.
            this.callback = callback;
            err = new Wga3ErrorsAndWarnings(this);
        }

        /// <summary>
        /// read out date and time from WGA
        /// </summary>
        /// <returns></returns>
        public wga3.structs.values.DateTime getDate()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_DATE);
            WGA32Message answer = communicateWithBox(msg);

            return new wga3.structs.values.DateTime(answer.getAnswerData());
        }
        /// <summary>
        /// read out language configuration from WGA
        /// </summary>
        /// <returns></returns>
        public Language getLanguage()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_LANGUAGE);
            WGA32Message answer = communicateWithBox(msg);

            return new Language(answer.getAnswerData());
        }
        /// <summary>
        /// read out display settings (0..100% ; 0..100% ; 0..100%) from WGA
        /// </summary>
        /// <returns></returns>
        public DisplaySettings getDisplaySettings()
        {

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_DISPLAY_SETTINGS);
            WGA32Message answer = communicateWithBox(msg);

            return new DisplaySettings(answer.getAnswerData());
        }

        /// <summary>
        /// Reads out a configured sysvar
        /// </summary>
        /// <returns></returns>
        public SysVar getSysVar(SysVarValues item) {
            // A null item is rejected before sending, since its id is needed for the request.
            if (item == null) {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "getSysVar - Invalid item (null)");
            }

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_SYSVAR, item.id);
            WGA32Message answer = communicateWithBox(msg);

            return new SysVar(answer.getAnswerData());
        }

        /// <summary>
        /// read bluetooth information from WGA
        /// </summary>
        /// <returns></returns>
        public BluetoothInfo getBluetoothInfo()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_BLUETOOTH_INFO);
            WGA32Message answer = communicateWithBox(msg, true);

            return new BluetoothInfo(answer.getAnswerData());
        }

        /// <summary>
        /// read RAW PIC version information from WGA
        /// </summary>
        /// <returns></returns>
        public PICVersionInfo readPICVersion_RAW()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_READ_PIC_VERSION_RAW);
            WGA32Message answer = communicateWithBox(msg);

            return new PICVersionInfo(answer.getAnswerData());
        }

        /// <summary>
        /// read RAW Meassuring Bench version information from WGA
        /// </summary>
        /// <returns></returns>
        public MeassuringBenchInfo readMeassuringBenchVersion_RAW()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_READ_MB_VERSION_RAW);
            WGA32Message answer = communicateWithBox(msg);

            return new MeassuringBenchInfo(answer.getAnswerData());
        }
        /// <summary>
        /// set date and time in WGA
        /// </summary>
        /// <param name="datum">Date in format DD.MM.YYYY</param>
        /// <param name="zeit">Time in format HH:MM:SS</param>
        public void setDate(string datum, string zeit)
        {
            // check available for correct syntax
            string dateRegEx = @"\d{2}\x2e\d{2}\x2e\d{4}"; // = \d{2}\.\d{2}\.\d{4} : DD.MM.YYYY -> %d.%m.%Y
            if (!WgaTools.checkStringRegEx(datum, dateRegEx)) {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "setDate - Invalid date syntax");
            }

            string timeRegEx = @"\d{2}\x3a\d{2}\x3a\d{2}"; // = \d{2}\:\d{2}\:\d{2} : HH:MM:SS -> %H:%M:%S
            if (!WgaTools.checkStringRegEx(zeit, timeRegEx)) {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "setDate - Invalid time syntax");
            }

            // create data for calling
            byte[] data = new byte[18];
            // Date and time go into fixed ANSI fields: 10 characters at offset 0 and 8 at offset
            // 10, 18 bytes in total. "05.03.2024" and "14:07:09" fill both fields exactly.
            WgaTools.stringToByteArrayAnsi(data, 0, 10, datum);
            WgaTools.stringToByteArrayAnsi(data, 10, 8, zeit);
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_SET_DATE, data);

            // answer have no additional data
            WGA32Message answer = communicateWithBox(msg);

            // The device answers this command with no payload, so only its error status is
            // checked.
            WgaTools.checkAnswerForError(WgaCommand.CMD_SET_DATE, answer);
        }
        /// <summary>
        /// set language in WGA
        /// </summary>
        /// <param name="lang"></param>
        /// <returns>Returns the new language set in the device</returns>
        public Language setLanguage(LanguageValues lang)
        {
            // The device answers with its language configuration after the change, which is
            // returned so callers can see what was actually set.
            if (lang == null) {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "setLanguage - value is null");
            }

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_SET_LANGUAGE, lang.id);

            // answer data => the new language configuration
            WGA32Message answer = communicateWithBox(msg);

            return new Language(answer.getAnswerData());
        }
        /// <summary>
        /// set display settings (0..100% ; 0..100% ; 0..100%) in WGA
        /// </summary>
        /// <param name="settings"></param>
        public void setDisplaySettings(DisplaySettings settings)
        {
            // Checked before serialization, so a null argument gets a WgaException and not a
            // failure inside settings.createSerializedData.
            if (settings == null) {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "setDisplaySettings - value is null");
            }

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_SET_DISPLAY_SETTINGS, settings.createSerializedData());

            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_SET_DISPLAY_SETTINGS, answer);
        }

        /// <summary>
        /// WGA goes to sleep
        /// </summary>
        /// <returns>returns info about the changed mode in WGA (PowerMode)</returns>
        public StandbyStatus gotoStandby()
        {
            // The device answers with its new power mode, parsed as StandbyStatus.
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GOTO_STANDBY);
            WGA32Message answer = communicateWithBox(msg);

            return new StandbyStatus(answer.getAnswerData());
        }

        /// <summary>
        /// WGA Reboot in bootloader mode
        /// </summary>
        public void rebootBootloader()
        {
            // Only the device's error status is checked; the reboot itself is not confirmed here.
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_REBOOT_BOOTLOADER);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_REBOOT_BOOTLOADER, answer);
        }

        /// <summary>
        /// WGA Reboot
        /// </summary>
        public void reboot()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_REBOOT);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_REBOOT, answer);
        }

        /// <summary>
        /// request status from WGA
        /// </summary>
        /// <returns></returns>
        public Status getStatus()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_STATUS);
            WGA32Message answer = communicateWithBox(msg);

            return new Status(answer.getAnswerData());
        }
        /// <summary>
        /// request extended status from WGA
        /// </summary>
        /// <returns></returns>
        public StatusEx getStatusEx()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_STATUS_EX);
            WGA32Message answer = communicateWithBox(msg);

            return new StatusEx(answer.getAnswerData());
        }
        /// <summary>
        /// request messages from WGA
        /// </summary>
        /// <param name="deleteMessages"></param>
        /// <returns></returns>
        public Messages messages(bool deleteMessages)
        {
            // One byte: 1 tells the device to delete the messages it reports, 0 keeps them.
            byte[] data = new byte[] { (byte)((deleteMessages) ? 1 : 0) };
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_MESSAGES, data);
            WGA32Message answer = communicateWithBox(msg);

            return new Messages(answer.getAnswerData());
        }
        /// <summary>
        /// Read the date (string) of the last invalidated leaktest from hardware
        /// </summary>
        /// <returns></returns>
        public StringValue getLeaktestDate()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_LEAKTEST_DATE);
            WGA32Message answer = communicateWithBox(msg);

            // The command is passed along so StringValue knows which answer it is parsing.
            return new StringValue(answer.getAnswerData(), WgaCommand.CMD_GET_LEAKTEST_DATE);
        }

        /// <summary>
        /// Read the version of a hardware component
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public VersionInfo getHardwareVersion(HardwareVersionIndexValues index)
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_HW_VERSION, index.id);
            WGA32Message answer = communicateWithBox(msg);

            return new VersionInfo(answer.getAnswerData());
        }
        /// <summary>
        /// Read the version of a software component
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public VersionInfo getSoftwareVersion(SoftwareVersionIndexValues index)
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_SW_VERSION, index.id);
            WGA32Message answer = communicateWithBox(msg);

            return new VersionInfo(answer.getAnswerData());
        }
        /// <summary>
        /// Read a listentry (hardware, software, bham or bios version)
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public VersionEntry_RAW readVersionEntry(int index)
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_READ_VERSION_ENTRY, index);
            WGA32Message answer = communicateWithBox(msg);

            byte[] data = answer.getAnswerData();
            VersionEntry_RAW raw = new VersionEntry_RAW(data);
            // The first byte of the raw entry selects the parser: 'X' hardware, 'M' measuring
            // bench, 'B' BIOS, 'A', 'F', 'L' and 'P' software.
            switch ((char)(raw.raw_value[0])) {
                case 'X': return new VersionEntry_Hardware(data);
                case 'M': return new VersionEntry_MeassuringBench(data);
                case 'B': return new VersionEntry_BIOS(data);
                case 'A':
                case 'F':
                case 'L':
                case 'P':
                    return new VersionEntry_Software(data);
                case 'N':
                // 'N' and 'O' entries, and any unknown type, come back as the untyped raw entry,
                // so callers must not assume a subclass.
                case 'O': 
                    return raw;

                default: return raw;
            }
        }
        /// <summary>
        /// Invalidate leaktest with storing date and time of invalidation in WGA
        /// </summary>
        public void invalidateLeaktest()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_INVALIDATE_LEAKTEST);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_INVALIDATE_LEAKTEST, answer);
        }
        /// <summary>
        /// Control a start/stop of a gas meassurement
        /// </summary>
        /// <returns></returns>
        public GasMeassurementStatus gasMeassurementControl(GasMeassurementCtrlValues command)
        {
            // The same command carries start, stop or status requests; the device answers with the
            // resulting measurement status in every case.
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GAS_MEASSUREMENT_CTRL, command.id);
            WGA32Message answer = communicateWithBox(msg);

            return new GasMeassurementStatus(answer.getAnswerData());
        }
        /// <summary>
        /// Get new gas values
        /// </summary>
        /// <returns></returns>
        public MeassuringValuesGas getGasValues()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_GAS_VALUES);
            WGA32Message answer = communicateWithBox(msg);

            return new MeassuringValuesGas(answer.getAnswerData());
        }
        /// <summary>
        /// Control freezing of the gas values
        /// </summary>
        /// <returns></returns>
        public FreezeStatus freezeControl(FreezeCtrlValues control)
        {
            // The control id selects the freeze action; the answer reports the resulting freeze
            // state.
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_FREEZE_CTRL, control.id);
            WGA32Message answer = communicateWithBox(msg);

            return new FreezeStatus(answer.getAnswerData());
        }
        /// <summary>
        /// Read the freezed values
        /// </summary>
        /// <returns></returns>
        public FreezedValues getFreezedValues()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_FREEZED_VALUES);
            WGA32Message answer = communicateWithBox(msg);

            return new FreezedValues(answer.getAnswerData());
        }

        /// <summary>
        /// Read the fuel type configured in the device
        /// </summary>
        /// <returns></returns>
        public FuelType getFuelType()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_FUEL_TYPE);
            WGA32Message answer = communicateWithBox(msg);

            return new FuelType(answer.getAnswerData());
        }

        /// <summary>
        /// Set the fuel type - configured in the device
        /// </summary>
        public void setFuelType(FuelTypeValues fuel_type)
        {
            if (fuel_type == null) {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "setFuelType - value is null");
            }

            // Only the low eight bits of the id are sent, because the cast to byte drops the rest.
            // An id of 0x105 would go out as 0x05.
            byte[] data = new byte[] { (byte)fuel_type.id };
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_SET_FUEL_TYPE, data);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_SET_FUEL_TYPE, answer);
        }

        /// <summary>
        /// start, stop or status for zero-calibration mode
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public ZeroCalStatus zeroCalControl(ZeroCalCtrlValues control)
        {
            // One command covers start, stop and status; the answer is always parsed as
            // ZeroCalStatus.
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_ZEROCAL_CTRL, control.id);
            WGA32Message answer = communicateWithBox(msg);

            return new ZeroCalStatus(answer.getAnswerData());
        }
        /// <summary>
        /// start, stop or status for HC-Rest-Cal
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public HcRestStatus hcRestControl(HcRestCtrlValues control)
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_HCREST_CTRL, control.id);
            WGA32Message answer = communicateWithBox(msg);

            return new HcRestStatus(answer.getAnswerData());
        }
        /// <summary>
        /// start, stop or status for rinse mode
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public RinseStatus rinseControl(RinseCtrlValues control)
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_RINSE_CTRL, control.id);
            WGA32Message answer = communicateWithBox(msg);

            return new RinseStatus(answer.getAnswerData());
        }
        /// <summary>
        /// start, stop or status for leaktest
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public LeaktestStatus leaktestControl(LeaktestCtrlValues control)
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_LEAKTEST_CTRL, control.id);
            WGA32Message answer = communicateWithBox(msg);

            return new LeaktestStatus(answer.getAnswerData());
        }

        /// <summary>
        /// Start, stop or status rpm-temp meassurement
        /// </summary>
        /// <returns></returns>
        public RpmTempStatus rpmTempStartStop(RpmTempCtrlValues control)
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_RPMTEMP_MEASSUREMENT_CTRL, control.id);
            WGA32Message answer = communicateWithBox(msg);

            return new RpmTempStatus(answer.getAnswerData());
        }

        /// <summary>
        /// Get new rpm-temp values
        /// </summary>
        /// <returns></returns>
        public MeassuringValuesRpmTemp getRpmTempMesswerte()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_RPMTEMP_VALUES);
            WGA32Message answer = communicateWithBox(msg);

            return new MeassuringValuesRpmTemp(answer.getAnswerData());
        }

        /// <summary>
        /// Read rpm-temp parameter from device
        /// </summary>
        /// <returns></returns>
        public RpmParameter getRpmParameter()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_RPM_PARAMS);
            WGA32Message answer = communicateWithBox(msg);

            return new RpmParameter(answer.getAnswerData());
        }
        /// <summary>
        /// set rpm-temp parameter to device
        /// </summary>
        /// <returns></returns>
        public void setRpmParameter(RpmParameter para)
        {
            // check paramters before send to device
            para.checkAllParameters();

            byte[] data = para.createSerializedData();

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_SET_RPM_PARAMS, data);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_SET_RPM_PARAMS, answer);
        }

        /// <summary>
        /// Create customer maintenance action
        /// </summary>
        /// <returns></returns>
        public void customerMaintenance()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_CUSTOMER_MAINTENANCE);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_CUSTOMER_MAINTENANCE, answer);
        }

        /// <summary>
        /// start, stop or status for span calibration
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public SpanCalStatus pruefgasKontroll(SpanCalCtrlValues control)
        {
            // Start, stop or status of span calibration, selected by the control id; the answer is
            // parsed as SpanCalStatus.
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_SPANCAL_CTRL, control.id);
            WGA32Message answer = communicateWithBox(msg);

            return new SpanCalStatus(answer.getAnswerData());
        }

        /// <summary>
        /// Set parameters for span caibration
        /// </summary>
        /// <param name="param"></param>
        public void setSpanCalParameter(SpanCalParameter param)
        {
            // The parameters are serialized by SpanCalParameter itself; this method adds no checks
            // before sending.
            byte[] data = param.createSerializedData();

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_SET_SPANCAL_PARAMETER, data);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_SET_SPANCAL_PARAMETER, answer);
        }

        /// <summary>
        /// Read parameters for span caibration
        /// </summary>
        /// <returns></returns>
        public SpanCalParameter getSpanCalParameter()
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_SPANCAL_PARAMETER);
            WGA32Message answer = communicateWithBox(msg);

            return new SpanCalParameter(answer.getAnswerData());
        }

        /// <summary>
        /// Sends the password as a four-byte integer. 0x01020304 goes out as 01 02 03 04 in the
        /// helper's order.
        /// </summary>
        public void setPassword(int value)
        {
            byte[] data = new byte[4];
            WgaBinaryTools_HiByteFirst.intToByteArray(data, 0, value);

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_SET_PASSWORD, data);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_SET_PASSWORD, answer);
        }

        /// <summary>
        /// Sends a serialized DWORD system variable; the device's error status is the only result.
        /// </summary>
        public void writeSysVar_DWORD(SysVar_DWORD param)
        {
            byte[] data = param.createSerializedData();

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_WRITE_SYSVAR_DWORD, data);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_WRITE_SYSVAR_DWORD, answer);
        }

        /// <summary>
        /// Reads one DWORD system variable by block number; the answer is parsed into the same type
        /// that writeSysVar_DWORD sends.
        /// </summary>
        public SysVar_DWORD readSysVar_DWORD(int block_no)
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_READ_SYSVAR_DWORD, block_no);
            WGA32Message answer = communicateWithBox(msg);

            return new SysVar_DWORD(answer.getAnswerData());
        }

        /// <summary>
        /// Write a complete package version info / software update info (256 bytes) into flash
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public void writePackageVersionInfo(byte[] data)
        {
            // A package version info is exactly 256 bytes; null or any other length is rejected
            // before sending.
            if ((data == null) || (data.Length != 256)) {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "Length of data for Version Info is not 256 bytes!");
            }

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_WRITE_PACKAGE_VI, data);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_WRITE_PACKAGE_VI, answer);
        }

        /// <summary>
        /// Delete Pages in storage for sysvars / sensor diag info
        /// </summary>
        /// <param name="page_from"></param>
        /// <param name="page_to"></param>
        public void clearSysVars(int page_from, int page_to)
        {
            // Two words: the first page at bytes 0-1 and the last page at bytes 2-3. Pages 0 to 15
            // give 00 00 00 0F.
            byte[] data = new byte[4];
            WgaBinaryTools_HiByteFirst.wordToByteArray(data, 0, page_from);
            WgaBinaryTools_HiByteFirst.wordToByteArray(data, 2, page_to);

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_CLEAR_SYSVARS, data);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_CLEAR_SYSVARS, answer);
        }

        /// <summary>
        /// Same framing as writeSysVar_DWORD, but for the configuration area command.
        /// </summary>
        public void writeConfigVar_DWORD(SysVar_DWORD param)
        {
            byte[] data = param.createSerializedData();

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_WRITE_CONFIGVAR_DWORD, data);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_WRITE_CONFIGVAR_DWORD, answer);
        }

        /// <summary>
        /// Reads one DWORD configuration variable, parsed with the same SysVar_DWORD layout used
        /// for system variables.
        /// </summary>
        public SysVar_DWORD readConfigVar_DWORD(int block_no)
        {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_READ_CONFIGVAR_DWORD, block_no);
            WGA32Message answer = communicateWithBox(msg);

            return new SysVar_DWORD(answer.getAnswerData());
        }

        /// <summary>
        /// Clears the whole version entry section in flash including versiom infos, logbook entries and configs if enabled
        /// to write new entries into the flash section
        /// </summary>
        /// <param name="delete_vi">True - delete all Version Infos</param>
        /// <param name="delete_config">True - delete the configs</param>
        /// <param name="delete_log">True - delete the logbook entries</param>
        public void clearVersionEntries(bool delete_vi, bool delete_config, bool delete_log)
        {
            // One flag byte per section in the order version infos, configs, logbook; 1 clears the
            // section, 0 keeps it.
            byte[] data = new byte[3];
            data[0] = (byte)((delete_vi)?1:0);
            data[1] = (byte)((delete_config)?1:0);
            data[2] = (byte)((delete_log)?1:0);

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_CLEAR_VERSION_ENTRIES, data);
            // This request uses the communicateWithBox overload with true, as getBluetoothInfo
            // does; the other commands here use the single-argument form.
            WGA32Message answer = communicateWithBox(msg, true);

            WgaTools.checkAnswerForError(WgaCommand.CMD_CLEAR_VERSION_ENTRIES, answer);
        }

        /// <summary>
        /// Reads one 256-byte version block by number and returns it typed by its block type byte,
        /// or as a raw entry for unknown types; check_cs is passed to the parsed entry.
        /// </summary>
        public VersionEntry_RAW readVersionBlock(int block_no, bool check_cs) {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_READ_VERSION_BLOCK, block_no);
            WGA32Message answer = communicateWithBox(msg);


            byte[] answer_data = answer.getAnswerData();

            string funktionsName = "readVersionBlock";

            // check if error code exists
            int byteCount = WgaTools.checkWgaMessageForErrorCodes(funktionsName, answer_data);
            // The block type is read from answer_data[4], so at least five bytes must be present,
            // and any device error code must be raised before the type is read.
            WgaTools.checkWgaMessageForMissingBytes(funktionsName, byteCount, 5, true);

            // resolve block type because F is a logbook entry too!
            char block_type = (char)(answer_data[4] & 0xff);

            // 'F' and 'L' blocks are parsed as software entries here; every type not listed stays
            // a raw entry.
            switch (block_type) {
                case 'X': return new VersionEntry_Hardware(answer_data, check_cs);
                case 'M': return new VersionEntry_MeassuringBench(answer_data, check_cs);
                case 'B': return new VersionEntry_BIOS(answer_data, check_cs);
                case 'F':
                case 'L':
                    return new VersionEntry_Software(answer_data, check_cs);
                default: return new VersionEntry_RAW(answer_data, check_cs);
            }
        }

        /// <summary>
        /// Writes one 256-byte version block; the two flags tell the device whether to stamp date
        /// and time and whether to recompute the CRC.
        /// </summary>
        public void writeVersionBlock(int block_no, bool updateDateTime, bool updateCRC, byte[] data) {
            // The check runs before any buffer is built, so a null or wrongly sized block never
            // reaches the device.
            if ((data == null) || (data.Length != 256)) {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "Length of data for Version Block is not 256 bytes!");
            }

            // Layout: bytes 0-1 hold the block number as a word, byte 2 the date flag, byte 3 the
            // CRC flag, and bytes 4-259 the block data. Block 3 with both flags set starts 00 03
            // 01 01.
            byte[] send_buffer = new byte[256 + 4];

            // Only two bytes are written for block_no, so only block numbers that fit in a word
            // can be addressed.
            WgaBinaryTools_HiByteFirst.wordToByteArray(send_buffer, 0, block_no);
            send_buffer[2] = (byte)((updateDateTime)?1:0);
            send_buffer[3] = (byte)((updateCRC) ? 1 : 0);

            Array.Copy(data, 0, send_buffer, 4, 256);

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_WRITE_VERSION_BLOCK, send_buffer);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_WRITE_VERSION_BLOCK, answer);
        }

        /// <summary>
        /// Reads a block of device memory starting at address.
        /// </summary>
        public MemoryData readMemory(int address, int length) {
            // Request layout: a four-byte address followed by a two-byte length. Address
            // 0x00010000 with length 256 gives 00 01 00 00 01 00 in the helper's byte order.
            byte[] buffer = new byte[4 + 2];
            WgaBinaryTools_HiByteFirst.intToByteArray(buffer, 0, address);
            // Only two bytes are sent for length, so one request can cover at most a word-sized
            // length.
            WgaBinaryTools_HiByteFirst.wordToByteArray(buffer, 4, length);

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_READ_MEMORY, buffer);
            WGA32Message answer = communicateWithBox(msg);

            return new MemoryData(answer.getAnswerData());
        }

        /// <summary>
        /// Writes one flash chunk and checks that the device reports the same address back.
        /// </summary>
        public void writeFlash(FlashData data) {
            byte[] buffer = data.createSerializedData();

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_WRITE_FLASH, buffer);
            WGA32Message answer = communicateWithBox(msg);

            // The device error check comes first, so an error answer throws its own error and is
            // not reported as a short or inconsistent answer.
            WgaTools.checkAnswerForError(WgaCommand.CMD_WRITE_FLASH, answer);

            // check the return values ADDRESS
            byte[] answer_data = answer.getAnswerData();
            // The address is read from bytes 2-5 of the answer, so at least six bytes are
            // required.
            WgaTools.checkWgaMessageForMissingBytes("writeFlash", answer_data.Length, 6);
            int address = WgaBinaryTools_HiByteFirst.byteArrayToInt(answer_data, 2);

            // A differing address means the chunk went somewhere other than requested, so the
            // caller gets ERR_DATA_NOT_CONSISTENT instead of silent success.
            if (address != data.address) {
                throw new WgaException(WgaException.ERR_DATA_NOT_CONSISTENT, 
                    "Returned Address from write flash is 0x" + WgaTools.formatHex8(address) 
                    + " but 0x" + WgaTools.formatHex8(data.address) + " was expected!");
            }
        }

        /// <summary>
        /// Reads the flash chunk at address; the request holds only the four-byte address.
        /// </summary>
        public FlashData readFlash(int address) {
            byte[] buffer = new byte[4];
            WgaBinaryTools_HiByteFirst.intToByteArray(buffer, 0, address);

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_READ_FLASH, buffer);
            WGA32Message answer = communicateWithBox(msg);

            return new FlashData(answer.getAnswerData());
        }

        /// <summary>
        /// Has the device compute a CRC32 over a memory range with the given seed, optionally
        /// inverted.
        /// </summary>
        public ChecksumValues calcCRC32(int address, int length, int seed, bool invert) {
            // 13 bytes: address at 0-3, length at 4-7, seed at 8-11 and the invert flag (1 or 0)
            // at 12.
            byte[] buffer = new byte[13];
            WgaBinaryTools_HiByteFirst.intToByteArray(buffer, 0, address);
            WgaBinaryTools_HiByteFirst.intToByteArray(buffer, 4, length);
            WgaBinaryTools_HiByteFirst.intToByteArray(buffer, 8, seed);
            buffer[12] = (invert) ? (byte)1 : (byte)0;

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_CALC_CRC32, buffer);
            WGA32Message answer = communicateWithBox(msg);

            return new ChecksumValues(answer.getAnswerData());
        }

        /// <summary>
        /// Has the device hash a memory range; the request holds the address at bytes 0-3 and the
        /// length at bytes 4-7.
        /// </summary>
        public HashValues calcHash(int address, int length) {
            byte[] buffer = new byte[8];
            WgaBinaryTools_HiByteFirst.intToByteArray(buffer, 0, address);
            WgaBinaryTools_HiByteFirst.intToByteArray(buffer, 4, length);

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_CALC_HASH, buffer);
            WGA32Message answer = communicateWithBox(msg);

            return new HashValues(answer.getAnswerData());
        }

        /// <summary>
        /// Start upload of application
        /// </summary>
        public void startApplicationUpload(byte[] data) {
            // The upload start carries a 256-byte version info block; null or other lengths throw
            // before any traffic.
            if ((data == null) || (data.Length != 256)) {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "Length of data for Version Info is not 256 bytes!");
            }

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_START_APPLICATION_UPLOAD, data);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_START_APPLICATION_UPLOAD, answer);
        }

        /// <summary>
        /// Start upload of factory software
        /// </summary>
        public void startFactorySoftwareUpload(byte[] data) {
            // Same 256-byte rule as the application upload.
            if ((data == null) || (data.Length != 256)) {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "Length of data for Version Info is not 256 bytes!");
            }

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_START_FACTORY_SOFTWARE_UPLOAD, data);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_START_FACTORY_SOFTWARE_UPLOAD, answer);
        }

        /// <summary>
        /// Store bootloader framework version info
        /// </summary>
        /// <param name="data">Version Info Data</param>
        public void activateBootloader(byte[] data) {
            // Same 256-byte rule; the block is sent unchanged as the command data.
            if ((data == null) || (data.Length != 256)) {
                throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "Length of data for Version Info is not 256 bytes!");
            }

            WGA32Message msg = new WGA32Message(WgaCommand.CMD_ACTIVATE_BOOTLOADER, data);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_ACTIVATE_BOOTLOADER, answer);
        }

        /// <summary>
        /// Store application framework version info
        /// </summary>
        public void activateApplication() {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_ACTIVATE_APPLICATION);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_ACTIVATE_APPLICATION, answer);
        }

        /// <summary>
        /// Store factory software framework version info
        /// </summary>
        public void activateFactorySoftware() {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_ACTIVATE_FACTORY_SOFTWARE);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_ACTIVATE_FACTORY_SOFTWARE, answer);
        }

        /// <summary>
        /// Starts the bootloader and check for application on device -
        /// if available application is started
        /// </summary>
        public void startApplication() {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_START_APPLICATION);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_START_APPLICATION, answer);
        }

        /// <summary>
        /// Starts the bootloader and check for the factory software on
        /// device - if available application
        /// is started
        /// </summary>
        public void startFactorySoftware() {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_START_FACTORY_SOFTWARE);
            WGA32Message answer = communicateWithBox(msg);

            WgaTools.checkAnswerForError(WgaCommand.CMD_START_FACTORY_SOFTWARE, answer);
        }

        /// <summary>
        /// Reads the bootloader state from the device, parsed as BootloaderStatus.
        /// </summary>
        public BootloaderStatus getBootloaderStatus() {
            WGA32Message msg = new WGA32Message(WgaCommand.CMD_GET_BOOTLOADER_STATUS);
            WGA32Message answer = communicateWithBox(msg);

            return new BootloaderStatus(answer.getAnswerData());
        }
    }
}
