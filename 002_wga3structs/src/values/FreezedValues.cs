/*
 * Decodes a measurement payload into raw integer fields and converts them to physical units on
 * request. MeassuringValues_BASE holds the shared fields and scaling getters, several of which
 * return double.MinValue to mark a missing reading. FreezedValues fills those fields from a fixed
 * 50-byte block, followed by a variable list of two-byte error codes, and adds freeze, measuring
 * and fuel-type fields. Its createLogData prints each status word in binary with its set flags
 * decoded by the matching details class, then each reading as its raw value and its scaled value.
 */
using wga3.structs.enums;

namespace wga3.structs.values {
	/// <summary>
	/// Super class for FreezedValues and MeassuringValues using the same payload structure
	/// </summary>
	public abstract class MeassuringValues_BASE : WgaStruct {

		/// <summary>
		/// The fields hold the raw integers as received; the get methods below apply fixed scale
		/// factors, so code that needs units should call them rather than read the fields.
		/// </summary>
		public int globalStatus;
		public int co;
		public int co2;
		public int o2;
		public int hc;
		public int lambda;
		public int rpm;
		public int motTemp;
		public int pef;
		public int druckVorPumpe;
		public int druckNachPumpe;
		public int mbDurchfluss;
		public int o2Voltage;
		public int coCorr2;
		public int coCorr4;
		public int mbstatus;
		public int errCount;
		public int[] errCodes;

		public abstract string createLogData(int indent);

		/// <summary>
		/// Example: co = 1234 gives 1.234. The cast to double before the division keeps the
		/// fraction that integer division would drop.
		/// </summary>
		public double getCo() {
			return (double)co / 1000;
		}

		public double getCo_Corr2() {
			return (double)coCorr2 / 1000;
		}
		public double getCo_Corr4() {
			return (double)coCorr4 / 1000;
		}

		/// <summary>
		/// co2 and o2 are in hundredths: co2 = 1450 gives 14.5.
		/// </summary>
		public double getCo2() {
			return (double)co2 / 100;
		}

		/// <summary>
		/// hc is returned unscaled.
		/// </summary>
		public double getHc() {
			return (double)hc;
		}

		public double getLambda() {
			return (double)lambda / 1000;
		}

		public double getO2() {
			return (double)o2 / 100;
		}
		public double getRpm() {
			// A zero rpm is treated as no reading and returned as double.MinValue rather than 0,
			// so callers must test for that value.
			if (rpm == 0) {
				return double.MinValue;
			}
			return (double)rpm;
		}
		public double getMotTemp() {
			// Values of 10000 and above give double.MinValue; otherwise the value is in tenths:
			// 853 gives 85.3.
			if (motTemp >= 10000) {
				return double.MinValue;
			}
			return (double)motTemp / 10;
		}
		public double getDurchfluss() {
			// A zero flow counts as missing only when druckVorPumpe is nonzero; with both at zero
			// the result is 0.0. Otherwise thousandths: 1500 gives 1.5.
			if ((mbDurchfluss == 0) && (druckVorPumpe != 0)) {
				return double.MinValue;
			}
			return (double)mbDurchfluss / 1000;
		}
		public double getDruckNachPumpe() {
			// Both pressures are in tenths: 10132 gives 1013.2.
			return (double)druckNachPumpe / 10;
		}

		public double getDruckVorPumpe() {
			return (double)druckVorPumpe / 10;
		}

		public double getPEF() {
			return (double)pef / 1000;
		}
	}
}
namespace wga3.structs.values {

	/// <summary>
	/// Class for the wga_values in global wga_live_values (wga_protocol.c)
	/// </summary>
	public class FreezedValues : MeassuringValues_BASE, WgaStruct {

		public int freezeStatus;
		public int messStatus;
		public wga3.structs.enums.FuelTypeValues fuelType;

		/// <summary>
		/// Creates the struct by parsing the data/payload of the specified WGA message
		/// </summary>
		/// <param name="data"></param>
		public FreezedValues(byte[] data) {
			string className = GetType().Name;
			int byteCount = WgaTools.checkWgaMessageForErrorCodes(className, data);
			// 50 bytes cover the fixed part, offsets 2 through 49; the trailing error codes are
			// checked separately once their count is known.
			WgaTools.checkWgaMessageForMissingBytes(className, byteCount, 50, true);
			this.globalStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 2);
			this.freezeStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 6);
			this.messStatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 10);
			// Thirteen 16-bit readings fill offsets 14..43, except hc, which is a 32-bit value at
			// 20..23.
			this.co = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 14);
			this.co2 = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 16);
			this.o2 = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 18);
			this.hc = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 20);
			this.lambda = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 24);
			this.rpm = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 26);
			this.motTemp = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 28);
			this.pef = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 30);
			this.druckVorPumpe = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 32);
			this.druckNachPumpe = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 34);
			this.mbDurchfluss = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 36);
			this.o2Voltage = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 38);
			this.coCorr2 = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 40);
			this.coCorr4 = WgaBinaryTools_HiByteFirst.byteArrayToShort(data, 42);
			// A single byte at 44, value 0..255. Unlike FuelType, no checkExistingEnum call
			// follows, so the id is not validated here.
			int fuel_type_id = data[44] & 0xff;
			this.fuelType = FuelTypeValues.getItemForId(fuel_type_id);
			// mbstatus is a 32-bit word at 45..48, off a 4-byte boundary; the one-byte error count
			// follows at 49.
			this.mbstatus = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 45);
			this.errCount = data[49] & 0xff;
			// An array is created even for zero errors, so errCodes is never null after parsing.
			this.errCodes = new int[this.errCount];
			if (this.errCount > 0) {
				// Example: errCount 3 needs 56 bytes and reads codes at 50, 52 and 54; the largest
				// count, 255, needs 560 bytes.
				WgaTools.checkWgaMessageForMissingBytes(className, byteCount, 50 + (2 * this.errCount));
				int offset = 50;
				for (int i = 0; i < this.errCount; i++) {
					this.errCodes[i] = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, offset);
					offset += 2;
				}
			}
		}

		public override string createLogData(int indent) {
			int details_indent = indent + 2;
			WgaValueDescriptionBuilder sb = new WgaValueDescriptionBuilder();
			sb.appendLine(indent, "FreezedValues: ");
			sb.appendValue(details_indent, "freezeStatus", "0b" + WgaTools.formatBin32(this.freezeStatus));
			FreezeStatusDetails freezeStatusDetails = new FreezeStatusDetails(this.freezeStatus);
 			// Each status word is followed by its set flags from the matching details class,
 			// indented two spaces further.
 			sb.append(freezeStatusDetails.createLogData(details_indent + 2, true));

			sb.appendValue(details_indent, "globalStatus", "0b" + WgaTools.formatBin32(this.globalStatus));
			GlobalStatusDetails globalStatusDetails = new GlobalStatusDetails(this.globalStatus);
			sb.append(globalStatusDetails.createLogData(details_indent + 2, true));

			sb.appendValue(details_indent, "messStatus", "0b" + WgaTools.formatBin32(this.messStatus));
			MeassuringStatusDetails messStatusDetails = new MeassuringStatusDetails(this.messStatus);
			sb.append(messStatusDetails.createLogData(details_indent + 2, true));

			sb.appendValue(details_indent, "co", this.co + " (" + this.getCo() + " %)");
			sb.appendValue(details_indent, "co2", this.co2 + " (" + this.getCo2() + " %)");
			sb.appendValue(details_indent, "o2", this.o2 + " (" + this.getO2() + " %)");
			sb.appendValue(details_indent, "hc", this.hc + " ppm");
			// lambda and rpm are logged raw without their getters, so rpm 0 shows as 0 here, while
			// getMotTemp and getDurchfluss can print double.MinValue.
			sb.appendValue(details_indent, "lambda", this.lambda);
			sb.appendValue(details_indent, "rpm", this.rpm + " 1/min");
			sb.appendValue(details_indent, "motTemp", this.motTemp + " (" + this.getMotTemp() + " °C)");
			sb.appendValue(details_indent, "pef", this.pef + " (" + this.getPEF() + ")");
			sb.appendValue(details_indent, "druckVorPumpe", this.druckVorPumpe + " (" + this.getDruckVorPumpe() + " mBar)");
			sb.appendValue(details_indent, "druckNachPumpe", this.druckNachPumpe + " (" + this.getDruckNachPumpe() + " mBar)");
			sb.appendValue(details_indent, "mbDurchfluss", this.mbDurchfluss + " (" + this.getDurchfluss() + ") ml/min");
			sb.appendValue(details_indent, "o2Voltage", this.o2Voltage + " mV");
			sb.appendValue(details_indent, "coCorr2", this.coCorr2 + " (" + this.getCo_Corr2() + ")");
			sb.appendValue(details_indent, "coCorr4", this.coCorr4 + " (" + this.getCo_Corr4() + ")");
			sb.appendValue(details_indent, "fuelType", this.fuelType);
			sb.appendValue(details_indent, "mbstatus", "0b" + WgaTools.formatBin32(this.mbstatus));
			sb.appendValue(details_indent, "errCount", this.errCount);
			sb.appendValue(details_indent, "errCodes", this.errCodes, false);
			return sb.getResult();
		}
	}
}
