/*
 * Runs each test against a simulated WGA3 box, driving a Wga3Hardware instance through a
 * BluetoothSerialPortProvider connection. xUnit builds a new class instance for every test, so
 * each test gets its own box and driver. The constructor points the radio's static box at this
 * test's box and opens the connection, and Dispose closes it. Tests that close the connection part
 * way through reopen it before they end, so Dispose still finds it open. Status words are checked
 * either through the Details helper classes or as raw bit masks.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;

using stubs;
using wga3;
using wga3.structs;
using wga3.structs.enums;
using wga3.structs.values;
using win32tools.classes;
using Xunit;
using DateTime = System.DateTime;

namespace WgaTests
{
    /// <summary>
    /// Jobs 11-18: wga3.Wga3Hardware over BluetoothSerialPortProvider and the driver, against the
    /// simulated box.
    /// </summary>
    public class Wga3HardwareTests : IDisposable
    {
        /// <summary>
        /// A fresh box per test instance, so state written by one test (sysvars, dates, flash) is
        /// not seen by the next.
        /// </summary>
        private readonly SimulatedWga3Box box = new SimulatedWga3Box();
        private readonly Wga3Hardware wga3 = new Wga3Hardware(null);

        public Wga3HardwareTests()
        {
            // The radio's box field is static and shared by all instances, so it must be
            // reassigned before opening; otherwise the connection would reach a box left over from
            // an earlier test.
            SimulatedBluetoothRadio.box = box;
            wga3.openWga3_Serial(new BluetoothSerialPortProvider(DriverTests.BOX, "WGA3"));
        }

        public void Dispose()
        {
            // Every test must leave the connection open, because this close runs after each test.
            wga3.closeWga3();
        }

        /// <summary>
        /// Assert.Throws needs exactly WgaException, not a subclass. If the call returns normally
        /// or throws another type, the test fails; otherwise the error code carried by the
        /// exception is returned.
        /// </summary>
        private static int errorOf(Action call)
        {
            return Assert.Throws<WgaException>(() => call()).getErrCode();
        }

        // Job 11
        [Fact]
        public void ConnectionAndFramingErrors()
        {
            // Opening twice is refused. A sysvar number the box rejects comes back as the box's
            // own PCComm error code through the same getErrCode path as the driver's own errors.
            Assert.Equal(WgaException.ERR_WGA3_IS_OPEN, errorOf(() => wga3.openWga3_Serial(new BluetoothSerialPortProvider(DriverTests.BOX, "WGA3"))));
            Assert.Equal(PCCommErrorValues._PCCOMM_ERR_SysVarInvalidNo, errorOf(() => wga3.getSysVar(SysVarValues.SYSVAR_S0016_Drehzahl_Arbeitstakt)));

            // Each lineFault assignment replaces the previous hook. XOR with 0x55 changes the last
            // byte whatever its value, and the driver reports ERR_INVALID_ANSWER.
            box.lineFault = frame => { frame[frame.Length - 1] ^= 0x55; return frame; };
            Assert.Equal(WgaException.ERR_INVALID_ANSWER, errorOf(() => wga3.getFuelType()));
            // Forcing the first byte to 0x03 gives ERR_DATA_NOT_CONSISTENT, which is a different
            // code from the last-byte fault.
            box.lineFault = frame => { frame[0] = 0x03; return frame; };
            Assert.Equal(WgaException.ERR_DATA_NOT_CONSISTENT, errorOf(() => wga3.getFuelType()));
            // Incrementing byte 3 gives ERR_SERIAL_COMMUNICATION. The frame needs at least four
            // bytes for this hook to run.
            box.lineFault = frame => { frame[3] += 1; return frame; };
            Assert.Equal(WgaException.ERR_SERIAL_COMMUNICATION, errorOf(() => wga3.getFuelType()));
            // An empty frame is reported as ERR_DATA_NOT_CONSISTENT, the same code as the bad
            // first byte.
            box.lineFault = frame => new byte[0];
            Assert.Equal(WgaException.ERR_DATA_NOT_CONSISTENT, errorOf(() => wga3.getFuelType()));
            // A normal read then succeeds on the same connection, so the failed exchanges above do
            // not leave it unusable.
            Assert.Same(FuelTypeValues.FUEL_TYPE_SUPER95, wga3.getFuelType().value);

            // Both closeWga3 and forceCloseWga3(true) leave the instance not open, and later calls
            // fail with ERR_WGA3_IS_NOT_OPEN.
            wga3.closeWga3();
            Assert.Equal(WgaException.ERR_WGA3_IS_NOT_OPEN, errorOf(() => wga3.getFuelType()));
            wga3.openWga3_Serial(new BluetoothSerialPortProvider(DriverTests.BOX, "WGA3"));
            wga3.forceCloseWga3(true);
            Assert.Equal(WgaException.ERR_WGA3_IS_NOT_OPEN, errorOf(() => wga3.getFuelType()));
            // After the forced close, the radio counts no open links, so the forced path also
            // releases the Bluetooth connection.
            Assert.Equal(0, SimulatedBluetoothRadio.openConnections);
            // An address the simulated radio does not know fails the open with
            // ERR_OPENING_COM_PORT. A separate instance is used so this instance's state stays as
            // it is.
            Assert.Equal(WgaException.ERR_OPENING_COM_PORT, errorOf(() => new Wga3Hardware(null).openWga3_Serial(new BluetoothSerialPortProvider("001122334455", "WGA3"))));
            // Reopened so Dispose has a connection to close.
            wga3.openWga3_Serial(new BluetoothSerialPortProvider(DriverTests.BOX, "WGA3"));
        }
    
        // Job 12
        [Fact]
        public void MeasuringGasFreezeAndRpmTemp()
        {
            GasMeassurementStatus started = wga3.gasMeassurementControl(GasMeassurementCtrlValues.GAS_MEASSUREMENT_CTRL_START);
            Assert.True(new MeassuringStatusDetails(started.messStatus).MESS_STATUS_STARTED);
            Assert.True(new GlobalStatusDetails(started.globalStatus).GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING_PC);
            MeassuringValuesGas warming = wga3.getGasValues();
            Assert.True(new MeassuringStatusDetails(warming.messStatus).MESS_STATUS_WARMUP);
            // While warming up, the only error code reported is 540.
            Assert.Equal(new[] { 540 }, warming.errCodes);
            // Waits the box's warm-up time, so the next read is past warm-up and its values are
            // valid.
            Thread.Sleep(SimulatedWga3Box.WARMUP_MS);
            MeassuringValuesGas values = wga3.getGasValues();
            Assert.True(new MeassuringStatusDetails(values.messStatus).MESS_STATUS_VALUES_VALID);
            Assert.InRange(values.getLambda(), 0.5, 5.0);
            Assert.InRange(values.getMotTemp(), -50, 200);
            Assert.Same(FuelTypeValues.FUEL_TYPE_SUPER95, values.fuelType);

            // Freeze start captures a set of values. getFreezedValues keeps returning them while
            // getGasValues keeps changing.
            FreezeStatus frozen = wga3.freezeControl(FreezeCtrlValues.FREEZE_CTRL_START);
            Assert.True(new FreezeStatusDetails(frozen.freezeStatus).FREEZE_STATUS_STARTED);
            FreezedValues held = wga3.getFreezedValues();
            // 1.2 s gives the simulated live CO value time to move, so the frozen and live
            // readings can be told apart.
            Thread.Sleep(1200);
            Assert.Equal(held.co, wga3.getFreezedValues().co);
            Assert.NotEqual(held.co, wga3.getGasValues().co);
            wga3.freezeControl(FreezeCtrlValues.FREEZE_CTRL_STOP);
            Assert.False(new GlobalStatusDetails(wga3.getGasValues().globalStatus).GLOBAL_STATUS_FREEZE_ACTVE);

            // The clamp source is built from the first stroke value and 1 before the
            // RPM/temperature measurement is started.
            wga3.setRpmParameter(RpmParameter.createSource_PickupClamp(RpmStrokeValues.values()[0], 1));
            Assert.True(new RpmTempStatusDetails(wga3.rpmTempStartStop(RpmTempCtrlValues.RPMTEMP_MEASSUREMENT_CTRL_START).rpmtempStatus).RPMTEMP_STATUS_STARTED);
            MeassuringValuesRpmTemp rpm = wga3.getRpmTempMesswerte();
            Assert.InRange(rpm.getRpm(), 700, 900);
            wga3.rpmTempStartStop(RpmTempCtrlValues.RPMTEMP_MEASSUREMENT_CTRL_STOP);
            // Once stopped, getRpm returns double.MinValue rather than a reading.
            Assert.Equal(double.MinValue, wga3.getRpmTempMesswerte().getRpm());
            Assert.False(new MeassuringStatusDetails(wga3.gasMeassurementControl(GasMeassurementCtrlValues.GAS_MEASSUREMENT_CTRL_STOP).messStatus).MESS_STATUS_STARTED);
        }

        /// <summary>
        /// Calls status up to 20 times back to back, with no sleep, and returns the first whole bit
        /// word that has endedBit set. Callers can then compare the result flags together with the
        /// end bit, for example 0x10000000 | 4 = 0x10000004. If the end bit never appears, a plain
        /// Exception fails the test.
        /// </summary>
        private static int poll<T>(Func<T> status, Func<T, int> bits, int endedBit)
        {
            for (int i = 0; i < 20; i++) {
                int b = bits(status());
                if ((b & endedBit) != 0) {
                    return b;
                }
            }
            throw new Exception("did not end");
        }

        // Job 13
        [Fact]
        public void CalibrationsAndTests()
        {
            // Raw status bit masks used with poll: ENDED is bit 28, and the result flags sit in
            // the low bits.
            const int ENDED = 0x10000000, OK = 4, NOK = 8, CANCELED = 2;
            wga3.zeroCalControl(ZeroCalCtrlValues.ZEROCAL_CTRL_START);
            Assert.Equal(ENDED | OK, poll(() => wga3.zeroCalControl(ZeroCalCtrlValues.ZEROCAL_CTRL_GET_STATUS), s => s.zerocalStatus, ENDED));
            // In this test's fresh box, one zero calibration raises the null-gas counter from
            // nothing to 1.
            Assert.Equal(1L, wga3.getSysVar(SysVarValues.SYSVAR_S0003_NullgasCounter).getValueAsInt());
            // Makes the box end the HC residue test as not OK and post message 541.
            box.hcTestFails = true;
            wga3.hcRestControl(HcRestCtrlValues.HCREST_CTRL_START);
            Assert.Equal(ENDED | NOK, poll(() => wga3.hcRestControl(HcRestCtrlValues.HCREST_CTRL_GET_STATUS), s => s.hcrestStatus, ENDED));
            Assert.Contains(541, wga3.messages(false).errCodes);
            wga3.rinseControl(RinseCtrlValues.RINSE_CTRL_START);
            Assert.True(new MeassuringStatusDetails(wga3.getStatus().mess_status).MESS_STATUS_RINSE_RUNNING);
            // Stopping the rinse returns the final word directly (ended and canceled), so no
            // polling is needed.
            Assert.Equal(ENDED | CANCELED, wga3.rinseControl(RinseCtrlValues.RINSE_CTRL_STOP).rinseStatus);

            LeaktestStatus leak = wga3.leaktestControl(LeaktestCtrlValues.LEAKTEST_CTRL_START);
            // The leak test waits in the close-plug state, and GET_STATUS keeps reporting it,
            // until CONTINUE is sent.
            Assert.True(new LeaktestStatusDetails(leak.leaktestStatus).LEAKTEST_STATUS_CLOSE_PLUG);
            Assert.True(new LeaktestStatusDetails(wga3.leaktestControl(LeaktestCtrlValues.LEAKTEST_CTRL_GET_STATUS).leaktestStatus).LEAKTEST_STATUS_CLOSE_PLUG);
            wga3.leaktestControl(LeaktestCtrlValues.LEAKTEST_CTRL_CONTINUE);
            Assert.Equal(ENDED | OK, poll(() => wga3.leaktestControl(LeaktestCtrlValues.LEAKTEST_CTRL_GET_STATUS), s => s.leaktestStatus, ENDED));
            // A passed leak test records today's date as dd.MM.yyyy and removes message 540.
            Assert.Equal(DateTime.Now.ToString("dd.MM.yyyy"), wga3.getLeaktestDate().value);
            Assert.DoesNotContain(540, wga3.messages(false).errCodes);
            // Invalidating empties the stored date and sets the leak-test-required bit in the
            // measuring status.
            wga3.invalidateLeaktest();
            Assert.Equal("", wga3.getLeaktestDate().value);
            Assert.True(new MeassuringStatusDetails(wga3.getStatus().mess_status).MESS_STATUS_LEAKTEST_REQ);

            // Span calibration is polled with CONTINUE rather than GET_STATUS. The expected final
            // word is 0x10000000 | 4 | 65536 = 0x10010004.
            wga3.setSpanCalParameter(new SpanCalParameter(400, 1500, 2000));
            wga3.pruefgasKontroll(SpanCalCtrlValues.SPANCAL_CTRL_START);
            Assert.Equal(ENDED | OK | 65536, poll(() => wga3.pruefgasKontroll(SpanCalCtrlValues.SPANCAL_CTRL_CONTINUE), s => s.spancalStatus, ENDED));
            // The next span calibration is due one year after today.
            Assert.Equal(DateTime.Today.AddYears(1).ToString("dd.MM.yyyy"), wga3.getStatusEx().dateNextSpanCal);
            wga3.customerMaintenance();
            // 365 or 366, depending on whether a leap day falls within the coming year.
            Assert.InRange(wga3.getStatusEx().daysToNextMaintenance, 365, 366);
        }

        // Job 14
        [Fact]
        public void SettingsAreStoredAndReadBack()
        {
            // The box accepts only zero-padded dd.MM.yyyy, as the rejected "5.3.2024" below shows.
            wga3.setDate("05.03.2024", "14:07:09");
            wga3.structs.values.DateTime date = wga3.getDate();
            Assert.Equal("05.03.2024", date.dateText);
            // Only hours and minutes are compared, since the seconds may have moved on by the time
            // the date is read back.
            Assert.StartsWith("14:07", date.timeText);
            Assert.Equal(WgaTools.convertDateToWgaDate(new DateTime(2024, 3, 5)), date.dateValue);
            Assert.Equal(WgaException.ERR_INVALID_PARAMETER, errorOf(() => wga3.setDate("5.3.2024", "14:07:09")));
            // setLanguage returns the value now in effect.
            Assert.Same(LanguageValues.LANGUAGE_ENGLISH, wga3.setLanguage(LanguageValues.LANGUAGE_ENGLISH).value);
            Assert.Same(LanguageValues.LANGUAGE_ENGLISH, wga3.getLanguage().value);
            wga3.setDisplaySettings(new DisplaySettings(3, 7));
            Assert.Equal(7, wga3.getDisplaySettings().brightness);
            wga3.setFuelType(FuelTypeValues.FUEL_TYPE_LPG);
            Assert.Same(FuelTypeValues.FUEL_TYPE_LPG, wga3.getFuelType().value);
            // The fuel type is mirrored in sysvar S0010 as the type's id.
            Assert.Equal((long)FuelTypeValues.FUEL_TYPE_LPG.id, wga3.getSysVar(SysVarValues.SYSVAR_S0010_Kraftstoffart).getValueAsInt());

            // UserUNI stores divider 2, multiplier 3, the third range and offset 4. These are read
            // back below as div, mul and offset.
            wga3.setRpmParameter(RpmParameter.createSource_UserUNI(RpmStrokeValues.values()[1], 2, 3, RpmRangeValues.values()[2], 4,
                RpmTriggerLevelVoltageValue.values()[1], RpmCouplingValues.values()[1], RpmFilterValues.values()[1]));
            RpmParameter rpm = wga3.getRpmParameter();
            Assert.Same(RpmSourceValues.RPM_SOURCE_UserUNI, rpm.rpm_source);
            Assert.Equal(new[] { 2, 3, 4 }, new[] { rpm.div, rpm.mul, rpm.offset });
            Assert.Same(RpmRangeValues.values()[2], rpm.range);
            // A battery source with 4 cylinders replaces the UserUNI settings.
            wga3.setRpmParameter(RpmParameter.createSource_Battery(4));
            Assert.Equal(4, wga3.getRpmParameter().cylinder);

            wga3.setSpanCalParameter(new SpanCalParameter(400, 1500, 2000));
            Assert.Equal(1500, wga3.getSpanCalParameter().pruefgasCo2);
            wga3.setPassword(0x01020304);
            // The password date equals the date set at the start of this test, so moving setDate
            // after this line would break the check.
            Assert.Equal(new DateTime(2024, 3, 5), wga3.getSysVar(SysVarValues.SYSVAR_S0001_PasswordDate).getValueAsDate());
        }

        // Job 15
        [Fact]
        public void InformationFromTheBoxRecords()
        {
            wga3.gasMeassurementControl(GasMeassurementCtrlValues.GAS_MEASSUREMENT_CTRL_START);
            Status status = wga3.getStatus();
            Assert.True(new GlobalStatusDetails(status.global_status).GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING);
            // Right after the measurement starts, 540 is the only pending code.
            Assert.Equal(new[] { 540 }, status.errCodes);
            StatusEx ex = wga3.getStatusEx();
            Assert.Equal(DateTime.Now.ToString("dd.MM.yyyy"), ex.dateRTC);
            // messages(true) returns the pending code and clears it, so later reads through
            // messages(false) and getStatus find none.
            Assert.Equal(new[] { 540 }, wga3.messages(true).errCodes);
            Assert.Empty(wga3.messages(false).errCodes);
            Assert.Empty(wga3.getStatus().errCodes);

            // First throws if no index has id 3, which would fail the test before any request is
            // sent.
            VersionInfo firmware = wga3.getSoftwareVersion(SoftwareVersionIndexValues.values().First(v => v.id == 3));
            Assert.Equal("v03.21.08_0.0", firmware.versionID_Text);
            // The numeric id carries the same digits as the text: v03.21.08 gives 32108.
            Assert.Equal(32108, firmware.versionID);
            Assert.Equal("Steuerplatine WGA 3.2", wga3.getHardwareVersion(HardwareVersionIndexValues.values().First(v => v.id == 1)).versionText);
            VersionEntry_RAW entry = wga3.readVersionEntry(4);
            Assert.IsType<VersionEntry_Software>(entry);
            Assert.Equal("v03.21.08_0.0", ((VersionEntry_Software)entry).version_id_text);
            Assert.Equal(3, wga3.readPICVersion_RAW().cpu_revision);
            Assert.Equal("MB123456", wga3.readMeassuringBenchVersion_RAW().serial_number);
            BluetoothInfo bt = wga3.getBluetoothInfo();
            Assert.Equal(new[] { "0012F3306A51", "WGA3" }, new[] { bt.address, bt.name });
            Assert.Equal(SysVarValues.SYSVAR_S0007_Sprache, wga3.getSysVar(SysVarValues.SYSVAR_S0007_Sprache).nr);
        }

        // Job 16
        [Fact]
        public void PowerModes()
        {
            wga3.gasMeassurementControl(GasMeassurementCtrlValues.GAS_MEASSUREMENT_CTRL_START);
            StandbyStatus standby = wga3.gotoStandby();
            Assert.True(standby.standbyActive);
            // Entering standby stops the gas measurement started above.
            Assert.False(new GlobalStatusDetails(standby.global_status).GLOBAL_STATUS_MEASSUREMENT_GAS_RUNNING);
            wga3.rebootBootloader();
            // rebootBootloader sets the bootloader-active bit, and a plain reboot clears it again.
            Assert.True(new GlobalStatusDetails(wga3.getStatus().global_status).GLOBAL_STATUS_BOOTLOADER_ACTIVE);
            wga3.reboot();
            Assert.False(new GlobalStatusDetails(wga3.getStatus().global_status).GLOBAL_STATUS_BOOTLOADER_ACTIVE);
        }

        // Job 17
        [Fact]
        public void ServiceMemory()
        {
            wga3.writeSysVar_DWORD(new SysVar_DWORD(12, 0x12345678));
            wga3.writeSysVar_DWORD(new SysVar_DWORD(20, 7));
            Assert.Equal(0x12345678, wga3.readSysVar_DWORD(12).value);
            // Clearing the range 10 to 15 resets variable 12 to -1 (all bits set) and leaves 20
            // untouched.
            wga3.clearSysVars(10, 15);
            Assert.Equal(-1, wga3.readSysVar_DWORD(12).value);
            Assert.Equal(7, wga3.readSysVar_DWORD(20).value);
            wga3.writeConfigVar_DWORD(new SysVar_DWORD(3, 42));
            Assert.Equal(42, wga3.readConfigVar_DWORD(3).value);

            VersionEntry_Software log = new VersionEntry_Software();
            log.block_type = 'F';
            log.version_id_text = "f02.00.00";
            // raw_value is only rebuilt from the fields by this call, so it must run before the
            // block is written.
            log.updateRawDataFromFields();
            wga3.writeVersionBlock(9, true, true, log.raw_value);
            VersionEntry_Software read = (VersionEntry_Software)wga3.readVersionBlock(9, true);
            Assert.Equal("f02.00.00", read.version_id_text);
            // The box stamps the install date itself, as today in the WGA date encoding.
            Assert.Equal(WgaTools.convertDateToWgaDate(DateTime.Now), read.install_date);
            // The clone keeps the edit from changing the buffer inside the block just read. Offset
            // 32 holds the first character of the version text, so "v03.21.08" becomes
            // "q03.21.08".
            byte[] package = (byte[])wga3.readVersionBlock(5, true).raw_value.Clone();
            package[32] = (byte)'q';
            wga3.writePackageVersionInfo(package);
            Assert.Equal("q03.21.08", ((VersionEntry_Software)wga3.readVersionEntry(5)).version_id_text);

            // With these flags, block 9 and config variable 3 are erased while software block 4
            // survives. The second call erases block 4.
            wga3.clearVersionEntries(false, true, true);
            Assert.True(wga3.readVersionBlock(9, false).isUninitializedFlash());
            Assert.Equal(-1, wga3.readConfigVar_DWORD(3).value);
            Assert.False(wga3.readVersionBlock(4, true).isUninitializedFlash());
            wga3.clearVersionEntries(true, false, false);
            Assert.True(wga3.readVersionBlock(4, false).isUninitializedFlash());
        }

        // Job 18
        [Fact]
        public void FirmwareImage()
        {
            // 256 bytes, each (i*13+1) mod 256. For example, i=0 gives 1, i=1 gives 14, and i=20
            // gives 261, which wraps to 5.
            byte[] image = Enumerable.Range(0, 256).Select(i => (byte)(i * 13 + 1)).ToArray();
            wga3.writeFlash(new FlashData(0x1000, image, 0));
            // The second write starts at image offset 128 at address 0x1080, so 0x1000 to 0x10FF
            // end up holding the whole image in order.
            wga3.writeFlash(new FlashData(0x1080, image, 128));
            Assert.Equal(image.Skip(128), wga3.readFlash(0x1080).block_data);
            // 0x100A is 10 bytes past the start, so the read returns image bytes 10 to 109.
            Assert.Equal(image.Skip(10).Take(100), wga3.readMemory(0x100A, 100).value);
            // 0xFFF0 plus 32 bytes would run to 0x1000F. The box rejects this with its range error
            // code.
            Assert.Equal(PCCommErrorValues._PCCOMM_ERR_ParameterInvalidRange, errorOf(() => wga3.readMemory(0xFFF0, 32)));

            // The box's CRC over the 256 image bytes must match the host's CRC of the same bytes,
            // cast to int.
            ChecksumValues crc = wga3.calcCRC32(0x1000, 256, -1, true);
            Assert.Equal((int)WgaTools.calcCRC32(image), crc.CRC);
            using (MD5 md5 = MD5.Create()) {
                // BitConverter gives upper-case hex separated by dashes. Removing the dashes
                // yields the 32-character form the box returns.
                Assert.Equal(BitConverter.ToString(md5.ComputeHash(image)).Replace("-", ""), wga3.calcHash(0x1000, 256).hash);
            }

            // The software version block is cloned and then passed as version info to each upload
            // start below.
            byte[] vi = (byte[])wga3.readVersionBlock(4, true).raw_value.Clone();
            wga3.rebootBootloader();
            // The uploads and activations need the bootloader, which is entered just above.
            wga3.startApplicationUpload(vi);
            Assert.True(new BootloaderStatusDetails(wga3.getBootloaderStatus().bootloaderStatus).BOOTLOADER_STATUS_UPDATE_STARTED);
            wga3.activateApplication();
            Assert.True(new BootloaderStatusDetails(wga3.getBootloaderStatus().bootloaderStatus).BOOTLOADER_STATUS_APPLICATION_ACTIVATED);
            wga3.startFactorySoftwareUpload(vi);
            wga3.activateFactorySoftware();
            wga3.startFactorySoftware();
            Assert.True(new GlobalStatusDetails(wga3.getStatus().global_status).GLOBAL_STATUS_FACTORY_SOFTWARE_ACTIVE);
            wga3.activateBootloader(vi);
            Assert.True(new BootloaderStatusDetails(wga3.getBootloaderStatus().bootloaderStatus).BOOTLOADER_STATUS_BOOTLOADER_ACTIVATED);

            // Closes this connection so Wga3Hardware_Test.main can open its own link to the box.
            // The radio's count of open links must be back to zero afterwards.
            wga3.rebootBootloader();
            wga3.closeWga3();
            Wga3Hardware_Test.main(new string[0]);
            Assert.Equal(0, SimulatedBluetoothRadio.openConnections);
            // Reopened so Dispose has a connection to close. Bit 0 of the global status must be
            // clear on the new connection.
            wga3.openWga3_Serial(new BluetoothSerialPortProvider(DriverTests.BOX, "WGA3"));
            Assert.Equal(0, wga3.getStatus().global_status & 1);
        }
    }
}
