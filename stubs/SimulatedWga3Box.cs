// Stand-in, compiled off Windows only: the WGA3 box that the simulated radio reaches. It reads the
// request frames the PC sends over RFCOMM and answers them from its own state. It cannot use the
// protocol classes of 002 (002 references this assembly), so it names its own constants.
using System;
using System.Collections.Generic;

namespace stubs
{
	public partial class SimulatedWga3Box
	{
		// frame: STX, channel, length high, length low, payload, additive checksum of the payload
		private const byte STX = 0x02;
		// an answer's payload: one reserved byte, the command echo, the 2-byte PC error code, data
		private const byte ANSWER_RESERVED = 0x00;

		private const int CMD_GAS_MEASSUREMENT_CTRL = 0x40;
		private const int CMD_GET_GAS_VALUES = 0x41;
		private const int CMD_FREEZE_CTRL = 0x42;
		private const int CMD_GET_FREEZED_VALUES = 0x43;
		private const int CMD_ZEROCAL_CTRL = 0x48;
		private const int CMD_HCREST_CTRL = 0x49;
		private const int CMD_LEAKTEST_CTRL = 0x4b;

		private const int ERR_NONE = 0;
		private const int ERR_ParameterMissing = 2100;
		private const int ERR_ParameterInvalidControl = 2102;
		private const int ERR_ParameterInvalidCommand = 2105;

		private const int CTRL_GET_STATUS = 0;
		private const int CTRL_START = 1;
		private const int CTRL_STOP = 2;
		private const int CTRL_CONTINUE = 4;

		// status bits shared by zero calibration, HC residue and leak test
		private const int STATUS_STARTED = 0x1;
		private const int STATUS_CANCELED = 0x2;
		private const int STATUS_OK = 0x4;
		private const int STATUS_NOK = 0x8;
		private const int STATUS_CLOSE_PLUG = 0x10;
		private const int STATUS_OPEN_PLUG = 0x20;
		private const int STATUS_ENDED = 0x10000000;

		private const int MESS_STATUS_STARTED = 0x1;
		private const int MESS_STATUS_VALUES_VALID = 0x4;
		private const int MESS_STATUS_WARMUP = 0x8;
		private const int MESS_STATUS_LEAKTEST_REQ = 0x10;
		private const int MESS_STATUS_LEAKTEST_RUNNING = 0x20;
		private const int MESS_STATUS_LEAKTEST_NOK = 0x40;
		private const int MESS_STATUS_HC_REST_RUNNING = 0x80;
		private const int MESS_STATUS_HC_REST_NOK = 0x100;
		private const int MESS_STATUS_ZEROCAL_RUNNING = 0x400;
		private const int MESS_STATUS_ZEROCAL_NOK = 0x800;

		private const int GLOBAL_STATUS_ERRORS_EXIST = 16;
		private const int GLOBAL_STATUS_FREEZE_ACTIVE = 32;
		private const int GLOBAL_STATUS_FREEZE_ACTIVE_PC = 64;
		private const int GLOBAL_STATUS_GAS_RUNNING = 128;
		private const int GLOBAL_STATUS_GAS_RUNNING_PC = 256;
		private const int GLOBAL_STATUS_LEAKTEST_RUNNING = 8192;
		private const int GLOBAL_STATUS_LEAKTEST_RUNNING_PC = 16384;
		private const int GLOBAL_STATUS_ZEROCAL_RUNNING = 32768;
		private const int GLOBAL_STATUS_ZEROCAL_RUNNING_PC = 65536;
		private const int GLOBAL_STATUS_HCREST_RUNNING = 524288;
		private const int GLOBAL_STATUS_HCREST_RUNNING_PC = 1048576;

		private const int FREEZE_STATUS_STARTED = 0x1;
		private const int ZEROCAL_SOURCE_USER = 65;
		private const int FUEL_TYPE_SUPER95 = 0x5F;
		private const int ERROR_LEAKTEST_REQUIRED = 540;
		private const int ERROR_HCREST_NOK = 541;
		private const int ERROR_ZEROCAL_NOK = 542;

		/// <summary>
		/// Length of the warm-up after measuring starts, in milliseconds.
		/// </summary>
		public const int WARMUP_MS = 3000;
		/// <summary>
		/// Status polls a zero calibration or HC test runs before it ends.
		/// </summary>
		public const int TEST_POLLS = 3;

		/// <summary>
		/// Set by a test's own call: the next zero calibration, HC test or leak test ends NOK.
		/// </summary>
		public bool zeroCalFails = false;
		public bool hcTestFails = false;
		public bool leakTestFails = false;

		private readonly Dictionary<int, Func<int, byte[], byte[]>> handlers = new Dictionary<int, Func<int, byte[], byte[]>>();
		private readonly List<byte> input = new List<byte>();

		private bool measuring = false;
		private DateTime measuringSince;
		private byte[] freezedValues = null;
		private bool leaktestPassed = false;
		private int fuelType = FUEL_TYPE_SUPER95;

		private readonly Procedure zeroCal = new Procedure();
		private readonly Procedure hcTest = new Procedure();
		private readonly Procedure leakTest = new Procedure();

		/// <summary>
		/// A test or calibration: its status bits and the status polls since it last moved on.
		/// </summary>
		private class Procedure
		{
			public int status = 0;
			public int polls = 0;

			public bool running()
			{
				return (status & STATUS_STARTED) != 0;
			}

			public void set(int status)
			{
				this.status = status;
				polls = 0;
			}

			public void cancel()
			{
				if (running()) {
					set(STATUS_CANCELED | STATUS_ENDED);
				}
			}
		}

		public SimulatedWga3Box()
		{
			handlers[CMD_GAS_MEASSUREMENT_CTRL] = gasMeassurementCtrl;
			handlers[CMD_GET_GAS_VALUES] = (ctrl, data) => answer(ERR_NONE, gasValues(null));
			handlers[CMD_FREEZE_CTRL] = freezeCtrl;
			handlers[CMD_GET_FREEZED_VALUES] = (ctrl, data) => answer(ERR_NONE, freezedValues ?? gasValues(0));
			handlers[CMD_ZEROCAL_CTRL] = zeroCalCtrl;
			handlers[CMD_HCREST_CTRL] = hcRestCtrl;
			handlers[CMD_LEAKTEST_CTRL] = leaktestCtrl;
			registerServiceHandlers();
		}

		/// <summary>
		/// Takes the bytes the PC sent and returns the answer frames of every request they
		/// complete. Bytes before an STX and frames with a wrong checksum are dropped.
		/// </summary>
		public byte[] receive(byte[] bytes)
		{
			lock (this) {
				input.AddRange(bytes);
				List<byte> output = new List<byte>();
				while (true) {
					int stx = input.IndexOf(STX);
					if (stx < 0) {
						input.Clear();
						break;
					}
					input.RemoveRange(0, stx);
					if (input.Count < 4) {
						break;
					}
					int len = (input[2] << 8) | input[3];
					if (input.Count < len + 5) {
						break;
					}
					byte[] payload = input.GetRange(4, len).ToArray();
					int channel = input[1];
					int cs = input[len + 4];
					input.RemoveRange(0, len + 5);
					if (len < 1 || checksum(payload) != cs) {
						continue;
					}
					byte[] answerFrame = frame(channel, handle(payload));
					if (lineFault != null) {
						answerFrame = lineFault(answerFrame);
						lineFault = null;
					}
					output.AddRange(answerFrame);
				}
				return output.ToArray();
			}
		}

		/// <summary>
		/// Returns the answer payload without the reserved byte and the command echo.
		/// </summary>
		private byte[] handle(byte[] payload)
		{
			int cmd = payload[0];
			byte[] data = new byte[payload.Length - 1];
			Array.Copy(payload, 1, data, 0, data.Length);
			byte[] result;
			Func<int, byte[], byte[]> handler;
			if (!handlers.TryGetValue(cmd, out handler)) {
				result = answer(ERR_ParameterInvalidCommand, new byte[0]);
			} else {
				int ctrl = (data.Length >= 2) ? ((data[0] << 8) | data[1]) : -1;
				try {
					result = handler(ctrl, data);
				} catch (IndexOutOfRangeException) {
					// the request is shorter than the command's parameters
					result = answer(ERR_ParameterMissing, new byte[0]);
				}
			}
			byte[] full = new byte[result.Length + 2];
			full[0] = ANSWER_RESERVED;
			full[1] = (byte)cmd;
			Array.Copy(result, 0, full, 2, result.Length);
			return full;
		}

		private static byte[] frame(int channel, byte[] payload)
		{
			byte[] result = new byte[payload.Length + 5];
			result[0] = STX;
			result[1] = (byte)channel;
			result[2] = (byte)(payload.Length >> 8);
			result[3] = (byte)payload.Length;
			Array.Copy(payload, 0, result, 4, payload.Length);
			result[payload.Length + 4] = (byte)checksum(payload);
			return result;
		}

		private static int checksum(byte[] payload)
		{
			int sum = 0;
			foreach (byte b in payload) {
				sum += b;
			}
			return sum & 0xFF;
		}

		private static byte[] answer(int error, byte[] data)
		{
			byte[] result = new byte[data.Length + 2];
			result[0] = (byte)(error >> 8);
			result[1] = (byte)error;
			Array.Copy(data, 0, result, 2, data.Length);
			return result;
		}

		/// <summary>
		/// The answer of a control command: the control word, the status, the PC mode flag, the
		/// return code, then what the command adds.
		/// </summary>
		private static byte[] controlAnswer(int ctrl, int status, params byte[][] rest)
		{
			return answer(ERR_NONE, concat(word(ctrl), integer(status), word(1), word(0), concat(rest)));
		}

		/// <summary>
		/// Answer of a control command whose control word is missing or not one of the allowed.
		/// </summary>
		private static byte[] checkControl(int ctrl, params int[] allowed)
		{
			if (ctrl < 0) {
				return answer(ERR_ParameterMissing, new byte[0]);
			}
			if (Array.IndexOf(allowed, ctrl) < 0) {
				return answer(ERR_ParameterInvalidControl, new byte[0]);
			}
			return null;
		}

		private bool warm()
		{
			return (DateTime.Now - measuringSince).TotalMilliseconds >= WARMUP_MS;
		}

		private int messStatus()
		{
			int status = 0;
			if (measuring) {
				status |= MESS_STATUS_STARTED | (warm() ? MESS_STATUS_VALUES_VALID : MESS_STATUS_WARMUP);
			}
			if (!leaktestPassed) {
				status |= MESS_STATUS_LEAKTEST_REQ;
			}
			if (leakTest.running()) {
				status |= MESS_STATUS_LEAKTEST_RUNNING;
			}
			if ((leakTest.status & STATUS_NOK) != 0) {
				status |= MESS_STATUS_LEAKTEST_NOK;
			}
			if (hcTest.running()) {
				status |= MESS_STATUS_HC_REST_RUNNING;
			}
			if ((hcTest.status & STATUS_NOK) != 0) {
				status |= MESS_STATUS_HC_REST_NOK;
			}
			if (zeroCal.running()) {
				status |= MESS_STATUS_ZEROCAL_RUNNING;
			}
			if ((zeroCal.status & STATUS_NOK) != 0) {
				status |= MESS_STATUS_ZEROCAL_NOK;
			}
			if (rinse.running()) {
				status |= MESS_STATUS_RINSE_RUNNING;
			}
			return status;
		}

		/// <summary>
		/// The error codes the box reports until messages(delete) clears them.
		/// </summary>
		private readonly List<int> messages = new List<int>() { ERROR_LEAKTEST_REQUIRED };

		private List<int> errorCodes()
		{
			return new List<int>(messages);
		}

		private void report(int code)
		{
			if (!messages.Contains(code)) {
				messages.Add(code);
			}
		}

		private int globalStatus()
		{
			int status = 0;
			if (errorCodes().Count > 0) {
				status |= GLOBAL_STATUS_ERRORS_EXIST;
			}
			if (freezedValues != null) {
				status |= GLOBAL_STATUS_FREEZE_ACTIVE | GLOBAL_STATUS_FREEZE_ACTIVE_PC;
			}
			if (measuring) {
				status |= GLOBAL_STATUS_GAS_RUNNING | GLOBAL_STATUS_GAS_RUNNING_PC;
			}
			if (leakTest.running()) {
				status |= GLOBAL_STATUS_LEAKTEST_RUNNING | GLOBAL_STATUS_LEAKTEST_RUNNING_PC;
			}
			if (zeroCal.running()) {
				status |= GLOBAL_STATUS_ZEROCAL_RUNNING | GLOBAL_STATUS_ZEROCAL_RUNNING_PC;
			}
			if (hcTest.running()) {
				status |= GLOBAL_STATUS_HCREST_RUNNING | GLOBAL_STATUS_HCREST_RUNNING_PC;
			}
			return status | serviceGlobalStatus();
		}

		/// <summary>
		/// The gas values in the layout of the gas value answer, or, given a freeze status, of the
		/// frozen values answer. The values drift slowly with the
		/// time since measuring started; the engine warms up to 90 °C.
		/// </summary>
		private byte[] gasValues(int? freezeStatus)
		{
			double t = measuring ? (DateTime.Now - measuringSince).TotalSeconds : 0;
			double co = 0.150 + 0.050 * Math.Sin(t / 7);
			double co2 = 14.50 + 0.30 * Math.Sin(t / 11);
			double o2 = 0.60 + 0.20 * Math.Sin(t / 13);
			double hc = 45 + 10 * Math.Sin(t / 5);
			double lambda = 1.005 + 0.020 * Math.Sin(t / 17);
			double temp = Math.Min(90.0, 20.0 + t);
			List<byte> data = new List<byte>();
			data.AddRange(integer(globalStatus()));
			if (freezeStatus.HasValue) {
				data.AddRange(integer(freezeStatus.Value));
			}
			data.AddRange(integer(messStatus()));
			data.AddRange(word((int)(co * 1000)));
			data.AddRange(word((int)(co2 * 100)));
			data.AddRange(word((int)(o2 * 100)));
			data.AddRange(integer((int)hc));
			data.AddRange(word((int)(lambda * 1000)));
			data.AddRange(word(measuring ? (int)(800 + 30 * Math.Sin(t / 3)) : 0));
			data.AddRange(word((int)(temp * 10)));
			data.AddRange(word(520));
			data.AddRange(word(9800));
			data.AddRange(word(10100));
			data.AddRange(word(1200));
			data.AddRange(word(12));
			data.AddRange(word((int)(co * 10 / (co + co2) * 1000)));
			data.AddRange(word((int)(co * 15 / (co + co2) * 1000)));
			data.Add((byte)fuelType);
			data.AddRange(integer(0));
			List<int> errors = errorCodes();
			data.Add((byte)errors.Count);
			foreach (int code in errors) {
				data.AddRange(word(code));
			}
			return data.ToArray();
		}

		private byte[] gasMeassurementCtrl(int ctrl, byte[] data)
		{
			byte[] invalid = checkControl(ctrl, CTRL_GET_STATUS, CTRL_START, CTRL_STOP);
			if (invalid != null) {
				return invalid;
			}
			if (ctrl == CTRL_START && !measuring) {
				measuring = true;
				measuringSince = DateTime.Now;
			} else if (ctrl == CTRL_STOP) {
				measuring = false;
				freezedValues = null;
			}
			return controlAnswer(ctrl, messStatus(), integer(globalStatus()));
		}

		private byte[] freezeCtrl(int ctrl, byte[] data)
		{
			byte[] invalid = checkControl(ctrl, CTRL_GET_STATUS, CTRL_START, CTRL_STOP);
			if (invalid != null) {
				return invalid;
			}
			if (ctrl == CTRL_START) {
				freezedValues = gasValues(FREEZE_STATUS_STARTED);
			} else if (ctrl == CTRL_STOP) {
				freezedValues = null;
			}
			return controlAnswer(ctrl, (freezedValues != null) ? FREEZE_STATUS_STARTED : 0, integer(messStatus()), integer(globalStatus()));
		}

		/// <summary>
		/// Start, stop or poll a calibration or test: it runs TEST_POLLS status polls, then ends
		/// OK, or NOK when fails is set; a NOK reports errorCode.
		/// </summary>
		private void control(Procedure p, int ctrl, ref bool fails, int errorCode)
		{
			if (ctrl == CTRL_START) {
				p.set(STATUS_STARTED);
			} else if (ctrl == CTRL_STOP) {
				p.cancel();
			} else if (p.running() && ++p.polls >= TEST_POLLS) {
				p.set((fails ? STATUS_NOK : STATUS_OK) | STATUS_ENDED);
				if (fails) {
					report(errorCode);
				} else if (p == zeroCal) {
					zeroCalCount++;
				}
				fails = false;
			}
		}

		private byte[] zeroCalCtrl(int ctrl, byte[] data)
		{
			byte[] invalid = checkControl(ctrl, CTRL_GET_STATUS, CTRL_START, CTRL_STOP);
			if (invalid != null) {
				return invalid;
			}
			control(zeroCal, ctrl, ref zeroCalFails, ERROR_ZEROCAL_NOK);
			return controlAnswer(ctrl, zeroCal.status, new byte[] { ZEROCAL_SOURCE_USER });
		}

		private byte[] hcRestCtrl(int ctrl, byte[] data)
		{
			byte[] invalid = checkControl(ctrl, CTRL_GET_STATUS, CTRL_START, CTRL_STOP);
			if (invalid != null) {
				return invalid;
			}
			control(hcTest, ctrl, ref hcTestFails, ERROR_HCREST_NOK);
			return controlAnswer(ctrl, hcTest.status, integer(hcTest.running() ? 12 - 3 * hcTest.polls : 3), word(2090));
		}

		/// <summary>
		/// The leak test asks to close the probe and waits for CONTINUE, builds up pressure for
		/// TEST_POLLS polls, asks to open the probe and ends after TEST_POLLS more polls.
		/// </summary>
		private byte[] leaktestCtrl(int ctrl, byte[] data)
		{
			byte[] invalid = checkControl(ctrl, CTRL_GET_STATUS, CTRL_START, CTRL_STOP, CTRL_CONTINUE);
			if (invalid != null) {
				return invalid;
			}
			if (ctrl == CTRL_START) {
				leakTest.set(STATUS_STARTED | STATUS_CLOSE_PLUG);
			} else if (ctrl == CTRL_STOP) {
				leakTest.cancel();
			} else if (ctrl == CTRL_CONTINUE) {
				if (leakTest.status == (STATUS_STARTED | STATUS_CLOSE_PLUG)) {
					leakTest.set(STATUS_STARTED);
				}
			} else if (leakTest.status == STATUS_STARTED && ++leakTest.polls >= TEST_POLLS) {
				leakTest.set(STATUS_STARTED | STATUS_OPEN_PLUG);
			} else if (leakTest.status == (STATUS_STARTED | STATUS_OPEN_PLUG) && ++leakTest.polls >= TEST_POLLS) {
				leakTest.set((leakTestFails ? STATUS_NOK : STATUS_OK) | STATUS_ENDED);
				leaktestPassed = !leakTestFails;
				if (leaktestPassed) {
					leaktestDate = now();
					messages.Remove(ERROR_LEAKTEST_REQUIRED);
				} else {
					report(ERROR_LEAKTEST_REQUIRED);
				}
				leakTestFails = false;
			}
			bool pressure = leakTest.status == STATUS_STARTED;
			return controlAnswer(ctrl, leakTest.status, word(pressure ? 9500 - 100 * leakTest.polls : 9800), word(pressure ? 10600 : 10100));
		}
	}
}
