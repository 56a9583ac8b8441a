/*
 * Holds a contrast and brightness pair. It is either parsed from a received message, where the two
 * values sit at bytes 2 and 3, or built from caller values checked to the range 0..9.
 * createSerializedData turns the pair into two bytes and createLogData renders it as indented
 * text.
 */
using System.Windows.Forms;

namespace wga3.structs.values {

	public class DisplaySettings : WgaStruct {
		public int contrast;
		public int brightness;

		/// <summary>
		/// The parsed values are not range-checked, so any byte value 0..255 is kept as received.
		/// </summary>
		public DisplaySettings(byte[] data) {
			string className = GetType().Name;
			// byteCount comes from the error-code check, so that check must run before the length
			// check that uses it.
			int byteCount = WgaTools.checkWgaMessageForErrorCodes(className, data);
			WgaTools.checkWgaMessageForMissingBytes(className, byteCount, 4);

			contrast = data[2];
			brightness = data[3];
		}

		public DisplaySettings(int contrast, int brightness) {
			if (contrast < 0 || contrast > 9)
				throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "Invalid value for contrast:" + contrast + " (range 0..9)");
			if (brightness < 0 || brightness > 9)
				throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "Invalid value for brightness:" + brightness + " (range 0..9)");
			this.brightness = brightness;
			this.contrast = contrast;
		}

		public byte[] createSerializedData() {
			byte[] buffer = new byte[2];
			// Only the two values are written, at 0 and 1, without the two leading bytes the
			// parser skips; the byte casts keep the low 8 bits.
			buffer[0] = (byte)contrast;
			buffer[1] = (byte)brightness;
			return buffer;
		}

		public string createLogData(int indent) {
			int details_indent = indent + 2;
			WgaValueDescriptionBuilder sb = new WgaValueDescriptionBuilder();
			sb.appendLine(indent, "DisplaySettings: ");
			sb.appendValue(details_indent, "contrast", contrast);
			sb.appendValue(details_indent, "brightness", brightness);
			return sb.getResult();
		}

	}
}
