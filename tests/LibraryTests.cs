/*
 * Checks library classes directly. It covers error and warning bookkeeping, the MD5 activation
 * digest, version entries through raw bytes and JSON, ParamEditor controls, status decoding and
 * date, time and number formatting, the logger and its writers, JSystem and JString, port
 * descriptions and the Win32 parameter structures. Only the port description test goes as far as
 * creating a driver, and none of them talk to the simulated box. The logger's writer and level are
 * static, so the logger test restores the defaults in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using basic.communication;
using compatibility;
using logger;
using wga3;
using wga3.structs;
using wga3.structs.activation;
using wga3.structs.enums;
using wga3.structs.json;
using wga3.structs.ui;
using wga3.structs.values;
using win32tools;
using win32tools.classes;
using win32tools.parameter;
using Xunit;
using DateTime = System.DateTime;

namespace WgaTests
{
    /// <summary>
    /// Library jobs 19-27 and 30 through the project's own classes.
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// Keeps the error array of every updateState call so that a test can look at the last one
        /// reported.
        /// </summary>
        private class RecordingCallback : WgaHardwareCallbackInterface
        {
            public readonly List<int[]> errors = new List<int[]>();

            public void updateState(WgaStatus status, int[] errors, int[] warnings)
            {
                this.errors.Add(errors);
            }
        }

        // Job 19
        [Fact]
        public void ErrorsAndWarningsFollowTheBoxCodes()
        {
            RecordingCallback callback = new RecordingCallback();
            Wga3ErrorsAndWarnings err = new Wga3Hardware(callback).err;
            // now is in milliseconds from JSystem, the scale the timeouts below are subtracted in.
            long now = JSystem.currentTimeMillis();

            // The five codes land in the errors (0x0a and 540), the warnings (35) or neither (149
            // and 166). The callback receives the same error array the getter returns.
            err.updateStatus(0, 0, new int[] { 540, 35, 149, 166, 0x0a });
            Assert.Equal(new[] { 0x0a, 540 }, err.getErrors());
            Assert.Equal(new[] { 35 }, err.getWarnings());
            Assert.True(err.errorLeaktestExists());
            Assert.False(err.errorLowFlowExists());
            Assert.False(err.zerocalNeeded());
            Assert.Equal(new[] { 0x0a, 540 }, callback.errors.Last());

            // the default timeout lets 0x0a expire; 540 and 35 never do
            err.updateError(0x0a, true, now - Wga3ErrorsAndWarnings.ERROR_DEFAULT_TIMEOUT - 1);
            err.updateWarning(602, true, now - 100000);
            // 603 is dated one millisecond past the warning timeout and drops out, while 602, 100
            // seconds old, stays and is listed ahead of the older 35.
            err.updateWarning(603, true, now - Wga3ErrorsAndWarnings.WARNING_DEFAULT_TIMEOUT - 1);
            err.updateInfo(521, true, now - 100000);
            Assert.Equal(new[] { 540 }, err.getErrors());
            Assert.Equal(new[] { 602, 35 }, err.getWarnings());
            Assert.Equal(new[] { 521 }, err.getInfos());

            // With 540 cleared, error 542 makes both zerocalNeeded and errorNullgasExists true.
            // Adding the low-flow error 0xA2 then makes zerocalNeeded false again.
            err.updateError(540, false, now);
            err.updateError(542, true, now);
            Assert.True(err.zerocalNeeded());
            Assert.True(err.errorNullgasExists());
            err.updateError(0xA2, true, now);
            Assert.True(err.errorLowFlowExists());
            Assert.False(err.zerocalNeeded());

            // Going unconnected empties both lists, sets the status to Unknown and reports an
            // empty error array to the callback.
            err.setToUnconnectedState(true, true);
            Assert.Empty(err.getErrors());
            Assert.Empty(err.getWarnings());
            Assert.Same(WgaStatus.Unknown, err.getStatus());
            Assert.Empty(callback.errors.Last());
        }

        // Job 20
        [Fact]
        public void ActivationDigestIsMd5()
        {
            // The data is 0, 7, 14, and so on, wrapping at 256. Digests from offset 3 use lengths
            // on both sides of MD5's padding limits: 55 bytes plus 9 padding bytes fill one
            // 64-byte block, 56 need two, and 119 is the most two blocks take. calcMD5 must give
            // upper-case hex without separators, as BitConverter does.
            byte[] data = Enumerable.Range(0, 300).Select(i => (byte)(i * 7)).ToArray();
            using (MD5 md5 = MD5.Create()) {
                foreach (int len in new[] { 55, 56, 119, 200 }) {
                    string expected = BitConverter.ToString(md5.ComputeHash(data, 3, len)).Replace("-", "");
                    Assert.Equal(expected, new WgaActivationDigest().calcMD5(data, 3, len));
                }
            }
            // Zero combined with a hash gives the hash back in upper case. Two hashes whose digits
            // pair up to 15 (0 with F, 1 with E, and so on) give all F.
            Assert.Equal("0123456789ABCDEFFEDCBA9876543210",
                WgaActivationTools.combineHash("00000000000000000000000000000000", "0123456789abcdefFEDCBA9876543210"));
            Assert.Equal("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF",
                WgaActivationTools.combineHash("0123456789ABCDEFFEDCBA9876543210", "FEDCBA98765432100123456789ABCDEF"));
        }

        /// <summary>
        /// Builds a 260-byte answer as the box sends it, with byte 2 = 5, which reads back as
        /// index, and the 256 raw bytes from offset 4.
        /// </summary>
        private static byte[] answerOf(VersionEntry_RAW entry)
        {
            byte[] answer = new byte[260];
            answer[2] = 5;
            Array.Copy(entry.raw_value, 0, answer, 4, 256);
            return answer;
        }

        // Job 21
        [Fact]
        public void VersionEntryFieldsRawDataAndJson()
        {
            VersionEntry_Software sw = new VersionEntry_Software();
            sw.block_type = 'A';
            sw.block_version = 2;
            sw.device_type = "WGA3";
            sw.serial_from = 1;
            sw.serial_to = 99999;
            sw.version_id = 32108;
            sw.version_id_text = "v03.21.08_0.0";
            sw.version_date = WgaTools.convertDateToWgaDate(new DateTime(2024, 3, 5));
            sw.version_text = "Abgasmessung";
            sw.image_cs = unchecked((int)0xCAFEBABE);
            sw.activation_check = new string('A', 32);
            // Packing comes before calcChecksum, so the checksum covers the packed bytes that the
            // reader checks.
            sw.updateRawDataFromFields();
            sw.calcChecksum();

            // With true, reading back rejects a wrong checksum, as the flipped bit below shows.
            VersionEntry_Software read = new VersionEntry_Software(answerOf(sw), true);
            Assert.Equal(5, read.index);
            Assert.Equal("v03.21.08_0.0", read.version_id_text);
            Assert.Equal(unchecked((int)0xCAFEBABE), read.image_cs);
            Assert.Equal(sw.block_checksum, read.block_checksum);

            JSON_VersionEntry_Software json = read.toJsonDataHolder();
            Assert.Equal("Abgasmessung", json.version_text);
            VersionEntry_Software copy = new VersionEntry_Software();
            // A fresh entry filled from the JSON holder and packed again must give the original
            // raw bytes, byte for byte.
            copy.fromJsonDataHolder(json);
            copy.updateRawDataFromFields();
            Assert.Equal(sw.raw_value, copy.raw_value);

            // Flipping the lowest bit of byte 60 breaks the checksum, so reading that answer
            // throws.
            sw.raw_value[60] ^= 1;
            Assert.Throws<WgaException>(() => new VersionEntry_Software(answerOf(sw), true));
            // 40 characters do not fit the version_text field, so packing throws instead of
            // cutting the text.
            sw.version_text = new string('x', 40);
            Assert.Throws<WgaException>(() => sw.updateRawDataFromFields());
        }

        // Job 22
        [Fact]
        public void ParamEditorReadsBackWhatIsEntered()
        {
            // The editors are added in this order, so items[1] to items[4] below are count,
            // factor, on and fuel.
            ParamEditor editor = new ParamEditor();
            editor.addStringEditor("name", "Name", "WGA");
            editor.addIntegerEditor("count", "Anzahl", 3);
            editor.addDoubleEditor("factor", "Faktor", null);
            editor.addBooleanEditor("on", "An", true);
            editor.addEnumEditor("fuel", "Kraftstoff", FuelTypeValues.values(), FuelTypeValues.FUEL_TYPE_SUPER95);
            using (Form form = new Form()) {
                int y = 0;
                foreach (ParamEditorItem item in editor.items) {
                    item.label.Top = y;
                    item.getControl().Top = y;
                    item.getControl().Left = 100;
                    form.Controls.Add(item.label);
                    form.Controls.Add(item.getControl());
                    y += 30;
                }
                form.Show();
                Assert.Equal("WGA", editor.getStringValue("name"));
                Assert.Equal(3, editor.getIntegerValue("count"));
                // factor was added with null, so it reads back as null, not 0.
                Assert.Null(editor.getDoubleValue("factor"));
                Assert.Equal(true, editor.getBooleanValue("on"));
                Assert.Same(FuelTypeValues.FUEL_TYPE_SUPER95, editor.getEnumValue("fuel"));

                // Spaces around an integer are accepted. The double is written with ToString, so
                // it uses the current culture's decimal separator, which the editor must read the
                // same way.
                editor.items[1].textField.Text = " 42 ";
                editor.items[2].textField.Text = (1.5).ToString();
                editor.items[3].checkBox.Checked = false;
                editor.items[4].comboBox.SelectedIndex = 0;
                Assert.Equal(42, editor.getIntegerValue("count"));
                Assert.Equal(1.5, editor.getDoubleValue("factor"));
                Assert.Equal(false, editor.getBooleanValue("on"));
                Assert.Same(FuelTypeValues.values()[0], editor.getEnumValue("fuel"));
                // Text that is not a number gives null, and so does a name that was never added.
                editor.items[1].textField.Text = "x";
                Assert.Null(editor.getIntegerValue("count"));
                Assert.Null(editor.getStringValue("unknown"));
            }
        }

        // Job 23
        [Fact]
        public void DecodingAndFormatting()
        {
            // 0x15 = 1 + 4 + 16 sets three bits, read as started, values valid and leak test
            // required. The warm-up flag stays false.
            MeassuringStatusDetails mess = new MeassuringStatusDetails(0x00000015);
            Assert.True(mess.MESS_STATUS_STARTED && mess.MESS_STATUS_VALUES_VALID && mess.MESS_STATUS_LEAKTEST_REQ);
            Assert.False(mess.MESS_STATUS_WARMUP);
            // 0x10000004 sets bits 2 and 28, read as leak test ended and OK, with NOK false.
            LeaktestStatusDetails leak = new LeaktestStatusDetails(0x10000004);
            Assert.True(leak.LEAKTEST_STATUS_ENDED && leak.LEAKTEST_STATUS_OK);
            Assert.False(leak.LEAKTEST_STATUS_NOK);

            // Dates count days, with day 1 being the second of January 2000. The 31st of February
            // gives null rather than rolling over into March.
            Assert.Equal(1, WgaTools.parseWGADate_TTMMJJJJ("02.01.2000"));
            Assert.Null(WgaTools.parseWGADate_TTMMJJJJ("31.02.2024"));
            // Converting drops the time of day, so the afternoon hour leaves no trace in the
            // formatted date.
            Assert.Equal("2024-03-05", WgaTools.formatWga3Date(WgaTools.convertDateToWgaDate(new DateTime(2024, 3, 5, 15, 0, 0))));
            // Times are seconds since midnight, 1 × 3600 + 2 × 60 + 3 = 3723. 24:00:00 does not
            // parse, yet formatting lets hours pass 24, so 90000 s gives 25:00:00.
            Assert.Equal(3723, WgaTools.parseWGATime_HHMMSS("01:02:03"));
            Assert.Null(WgaTools.parseWGATime_HHMMSS("24:00:00"));
            Assert.Equal("25:00:00", WgaTools.formatWga3Time(90000));
            // formatBin32 pads to 32 binary digits, and formatHex8 pads to 8 upper-case hex
            // digits.
            Assert.Equal("00000000000000000000000000000101", WgaTools.formatBin32(5));
            Assert.Equal("0000BEEF", WgaTools.formatHex8(0xBEEF));
            byte[] field = new byte[6];
            // AB goes into a 4-byte field at offset 1 and reads back as just AB.
            WgaTools.stringToByteArrayAnsi(field, 1, 4, "AB");
            Assert.Equal("AB", WgaTools.byteArrayToStringAnsi(field, 1, 4));
            // CBF43926 is the standard check value of CRC-32 for the ASCII digits 1 to 9.
            Assert.Equal(0xCBF43926u, WgaTools.calcCRC32(Encoding.ASCII.GetBytes("123456789")));

            // unknown ids give null, and an unknown box error code still becomes a WgaException
            Assert.Null(PCCommErrorValues.getItemForId(4711));
            // Fuel type ids do not start at 1: id 1 is unknown and id 2 is LPG.
            Assert.Null(FuelTypeValues.getItemForId(1));
            Assert.Same(FuelTypeValues.FUEL_TYPE_LPG, FuelTypeValues.getItemForId(2));
            // The bytes 0x12 0x67 make 0x1267 = 4711, high byte first. No PCCommErrorValues entry
            // has that number, yet the check still throws with it.
            WgaException e = Assert.Throws<WgaException>(() => WgaTools.checkWgaMessageForErrorCodes("ctx", new byte[] { 0x12, 0x67 }));
            Assert.Equal(4711, e.getErrCode());
            Assert.Equal("WGA error code for ctx: 4711", e.Message);
            // A known code gets its name and its number at the start of the message.
            WgaException known = WgaException.createForPcCommError(null, 2105);
            Assert.StartsWith("WGA error code: PCCOMM_ERR_ParameterInvalidCommand (2105)", known.Message);

            // A 48-byte gas record with only a few bytes set. Byte 45 = 1 and byte 47 = 0x1C leave
            // 28 as the only error code, and no fuel type is decoded.
            byte[] gas = new byte[48];
            gas[9] = 0x04;
            gas[20] = 0x03;
            gas[40] = 0x07;
            gas[45] = 1; gas[47] = 0x1C;
            MeassuringValuesGas values = new MeassuringValuesGas(gas);
            Assert.Null(values.fuelType);
            Assert.Equal(new[] { 0x1C }, values.errCodes);
            Assert.Equal(0.768, values.getLambda(), 3);
            // With byte 40 changed to 0x5F, the log text names MESS_STATUS_VALUES_VALID and lists
            // error 28 in decimal.
            gas[40] = 0x5F;
            string log = new MeassuringValuesGas(gas).createLogData(0);
            Assert.Contains("MESS_STATUS_VALUES_VALID", log);
            Assert.Contains("errCodes: [28]", log);
            // CMD_GET_LANGUAGE is logged as command 18 in decimal, followed by CRLF.
            Assert.Contains("command: 18\r\n", new WGA32Message(WgaCommand.CMD_GET_LANGUAGE).createLogData());
            // For each kind of constant, isBitMapValue must agree with whether the object is a
            // WgaConstantBitmapValue.
            foreach (WgaConstantValue v in new WgaConstantValue[] { FuelTypeValues.FUEL_TYPE_LPG, GasMeassurementCtrlValues.GAS_MEASSUREMENT_CTRL_GET_STATUS,
                HcRestCtrlValues.HCREST_CTRL_GET_STATUS, LanguageValues.LANGUAGE_GERMAN, HardwareVersionIndexValues.HW_VERSION_INDEX_MAINBOARD, GlobalStatusValues.GLOBAL_STATUS_NULL_VALUE }) {
                Assert.Equal(v is WgaConstantBitmapValue, v.isBitMapValue());
            }
        }

        // Job 25
        [Fact]
        public void LoggerWritesRecordsAtItsLevel()
        {
            string file = Path.GetTempFileName();
            TelriNoLogger log = new TelriNoLogger(ModuleEnum.DeviceWGA, typeof(LibraryTests));
            try {
                TelriNoLogger.setLogWriter(new FileLogWriter(new FileInfo(file), false));
                TelriNoLogger.setLogLevel(LogLevel.User);
                log.info(LogLevel.User, "test", "to the file");
                log.info(LogLevel.Development, "test", "not at level User");
                // The Development message is dropped at level User, and logComment writes its text
                // after a #.
                TelriNoLogger.logComment("a comment");
                string text;
                // The file is opened with FileShare.ReadWrite because the file writer may still
                // hold it open.
                using (StreamReader r = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) {
                    text = r.ReadToEnd();
                }
                Assert.Contains("to the file", text);
                Assert.DoesNotContain("not at level User", text);
                Assert.Contains("#a comment", text);
                Assert.Equal(file, TelriNoLogger.getTargetFile().FullName);

                StringWriter stream = new StringWriter();
                TelriNoLogger.setLogWriter(new PrintStreamLogWriter(stream));
                TelriNoLogger.setLogLevel(LogLevel.Development);
                // A data record is one line ending in the logger class, the tag and the record.
                // Bytes 02 41 24 show as hex and, in the ASCII dump, as $02A$: 0x02 becomes $02,
                // 0x41 is A and 0x24 is $ itself.
                log.data(LogLevel.Development, "serial", new WowSerialDataLogger(1, 7, SerialPortDataLogType.Write, new byte[] { 0x02, 0x41, 0x24 }));
                // Only the finished line redirected is logged, in quotes. The unfinished not yet
                // is never written, so the writer holds exactly two lines.
                using (StreamToLogRedirectorSysOut redirect = new StreamToLogRedirectorSysOut()) {
                    redirect.Write("redirected\r\nnot yet");
                }
                string[] lines = stream.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(2, lines.Length);
                Assert.EndsWith("|WowSerialDataLogger|serial={type:\"Write\",instance:1,handle:7,data.length:3,data.hexdump:\"02 41 24\",data.asciidump:\"$02A$\"}", lines[0]);
                Assert.EndsWith("|\"redirected\"", lines[1]);

                // At Trace level a thread whose name has a non-ASCII character logs normally, with
                // no Invalid String value text.
                TelriNoLogger.setLogLevel(LogLevel.Trace);
                System.Threading.Thread named = new System.Threading.Thread(() => log.info(LogLevel.User, "test", "from a named thread"));
                named.Name = "Zähler";
                named.Start();
                named.Join();
                Assert.Contains("from a named thread", stream.ToString());
                Assert.DoesNotContain("Invalid String value", stream.ToString());
            } finally {
                TelriNoLogger.setLogWriter(new SystemOutLogWriter());
                TelriNoLogger.setLogLevel(LogLevel.User);
            }
        }

        // Job 26
        [Fact]
        public void JSystemAndJString()
        {
            Assert.InRange(JSystem.currentTimeMillis() - (long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalMilliseconds, -1000, 1000);
            // An unset property gives null or the default passed in, and a key set twice keeps the
            // second value.
            Assert.Null(JSystem.getProperty("wga_test_unset"));
            Assert.Equal("x", JSystem.getProperty("wga_test_unset", "x"));
            JSystem.setProperty("wga_test_key", "1");
            JSystem.setProperty("wga_test_key", "2");
            Assert.Equal("2", JSystem.getProperty("wga_test_key"));
            byte[] b = { 1, 2, 3, 4 };
            // The copy within one array runs forward byte by byte: b[1] = b[0] = 1, then b[2] =
            // b[1] = 1, then b[3] = 1, giving all ones. Java's System.arraycopy would copy as if
            // through a temporary array and give 1, 1, 2, 3.
            JSystem.arraycopy(b, 0, b, 1, 3);
            Assert.Equal(new byte[] { 1, 1, 1, 1 }, b);
            // Each char keeps only its low byte, so U+0101 becomes 0x01, and null gives an empty
            // array.
            Assert.Equal(new byte[] { 0x41, 0x01 }, JString.getBytes("A\u0101"));
            Assert.Empty(JString.getBytes(null));
        }

        // Job 27
        [Fact]
        public void PortDescriptionRoundTripAndDriver()
        {
            BluetoothSerialPortProvider port = new BluetoothSerialPortProvider("0012f3306a51", "WGA 3.2 #1");
            string text = SerialPortInfo.toSerializedString(port);
            // The serialized form has one KEY:value per line. The space, dot and # of the name are
            // written as the decimal character references 32, 46 and 35, and the driver appears as
            // its assembly-qualified type name.
            Assert.Contains("NAME:WGA&#32;3&#46;2&#32;&#35;1\n", text);
            Assert.Contains("DRIVER:" + typeof(Win32BluetoothSerialPort).AssemblyQualifiedName + "\n", text);
            SerialPortInfo read = SerialPortInfo.fromSerializedString(text);
            Assert.Equal("WGA 3.2 #1", read.getPortName());
            Assert.Equal(new[] { "0012f3306a51" }, read.getPortData());
            // The provider was built without a baud rate, yet the description reads back as
            // Bluetooth with 38400.
            Assert.Equal(SerialPortProvider.PORT_TYPE_BT, read.getPortType());
            Assert.Equal(38400, read.getBaudRate());
            // Logging switched on before getDriver carries over to the created driver, which is
            // also kept as the last created.
            read.setDataLoggingOn(true);
            SerialCommunicationDriver driver = read.getDriver();
            Assert.IsType<Win32BluetoothSerialPort>(driver);
            Assert.True(driver.isDataLoggingOn());
            Assert.Same(driver, read.getLastCreatedDriver());

            // Incomplete or malformed descriptions give null rather than throwing, and a
            // SerialPortInfo of type 2 with a null last argument has no driver.
            Assert.Null(SerialPortInfo.fromSerializedString("TYPE:8\nBAUD:9600\n"));
            Assert.Null(SerialPortInfo.fromSerializedString("TYPE:x\nNAME:a\n"));
            Assert.Null(new SerialPortInfo(2, "COM1", new string[0], null).getDriver());
        }

        // Job 30
        [Fact]
        public void ParameterStructuresReadAndWriteTheirMemory()
        {
            // Element 2 is overwritten, and index 3, one past the end, throws WinException.
            P_DWORD dwords = P_DWORD.create(3, new[] { 1, -2, 3 });
            dwords.setElement(2, 0x12345678);
            Assert.Equal(new[] { 1, -2, 0x12345678 }, dwords.getValue());
            Assert.Throws<WinException>(() => dwords.getElement(3));

            P_CHAR chars = P_CHAR.create("WGA3", 8);
            Assert.Equal("WGA3", chars.getValue_String());
            // A zero-sized buffer cannot hold even one character and throws.
            Assert.Throws<WinException>(() => P_CHAR.create("a", 0));
            P_Byte parent = P_Byte.create(8, Enumerable.Repeat((byte)0xEE, 8).ToArray());
            // The view covers parent's first 4 bytes. abc and a terminating zero fill them, and
            // bytes 4 to 7 keep 0xEE, so the 4 is the view's size.
            P_CHAR.createAt(parent, 4).setValue("abc");
            Assert.Equal(new byte[] { 0x61, 0x62, 0x63, 0x00, 0xEE, 0xEE, 0xEE, 0xEE }, parent.getValue());

            P_SYSTEMTIME time = P_SYSTEMTIME.create();
            // The day of week is never set, and the conversion does not need it.
            time.set_wYear(2024); time.set_wMonth(3); time.set_wDay(5); time.set_wHour(14); time.set_wMinute(7); time.set_wSecond(9);
            Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 9), time.getTimeAsDateTime());

            P_SOCKADDR_BTH addr = P_SOCKADDR_BTH.create();
            addr.zeroMemory();
            addr.get_btAddr().setValueAsString("0012f3306a51");
            addr.get_serviceClassId().setValue("{00001101-0000-1000-8000-00805f9b34fb}");
            addr.set_port(7);
            byte[] raw = addr.getStructureData();
            // The 2-byte address family is followed by the six address bytes, low byte first, at
            // offsets 2 to 7. The GUID starts at offset 10 with its first field 0x00001101 stored
            // as 01 11 00 00, and the port is the 32-bit value at 10 + 16 = 26.
            Assert.Equal(new byte[] { 0x51, 0x6A, 0x30, 0xF3, 0x12, 0x00 }, raw.Skip(2).Take(6));
            Assert.Equal(new byte[] { 0x01, 0x11, 0x00, 0x00 }, raw.Skip(10).Take(4));
            Assert.Equal(7, BitConverter.ToInt32(raw, 26));
            // Read back, the address is upper-case hex and the GUID upper case in braces. Setting
            // a GUID without braces throws.
            Assert.Equal("0012F3306A51", addr.get_btAddr().getValueAsString());
            Assert.Equal("{00001101-0000-1000-8000-00805F9B34FB}", addr.get_serviceClassId().getValue_String());
            Assert.Throws<WinException>(() => addr.get_serviceClassId().setValue("00001101-0000-1000-8000-00805F9B34FB"));

            // A one-socket fd_set is 8 zero bytes, the 32-bit count and one 32-bit socket slot.
            P_fd_set set = P_fd_set.create(1);
            Assert.Equal(new byte[8], set.getStructureData());
            // LONG keeps 32 bits, so 0xFFFFFFFF reads as -1 and -1 is passed on as 0xFFFFFFFF.
            Assert.Equal(-1, LONG.create(0xFFFFFFFFu).getValue());
            Assert.Equal(0xFFFFFFFFu, LONG.create(-1).getParamValue());
            P_Byte bytes = P_Byte.create(2, new byte[] { 1, 2 });
            // Writing 3 bytes into a 2-byte buffer throws, and after destroy the memory can no
            // longer be read.
            Assert.Throws<WinException>(() => bytes.setValue(new byte[3]));
            bytes.destroy();
            Assert.Throws<WinException>(() => bytes.getValue());
        }
    }
}
