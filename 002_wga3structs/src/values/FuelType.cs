/*
 * Wraps one fuel-type enum item for the set and get fuel-type messages. It is either built from a
 * non-null item and serialized as its id in one byte, or parsed from a reply whose byte at index 2
 * is looked up in FuelTypeValues and checked with checkExistingEnum.
 */
using wga3.structs.enums;

namespace wga3.structs.values {

	/// <summary>
	/// Class for the payload of the message with msgid MESSAGE_ID_SET_FUEL_TYPE, MESSAGE_ID_GET_FUEL_TYPE
	/// </summary>
	public class FuelType : WgaStruct {

		public FuelTypeValues value;

		public FuelType(FuelTypeValues value) {
			if (value == null)
				throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "Invalid value for fueltype: null");
			this.value = value;
		}

		public FuelType(byte[] data) {
			string className = GetType().Name;
			int byteCount = WgaTools.checkWgaMessageForErrorCodes(className, data);
			WgaTools.checkWgaMessageForMissingBytes(className, byteCount, 3);

			// The id is looked up first, then passed with the raw byte to checkExistingEnum;
			// FUEL_TYPE_LPG only supplies the FuelTypeValues type.
			int status = data[2] & 0xff;
			this.value = FuelTypeValues.getItemForId(status);
			WgaTools.checkExistingEnum(className, FuelTypeValues.FUEL_TYPE_LPG.GetType(), status, this.value);
		}

		public byte[] createSerializedData() {
			byte[] result = new byte[1];
			// Only the low 8 bits of id are written, and the parser reads the id back from a
			// single byte.
			result[0] = (byte)this.value.id;
			return result;
		}

		public string createLogData(int indent) {
			int details_indent = indent + 2;
			WgaValueDescriptionBuilder sb = new WgaValueDescriptionBuilder();
			sb.appendLine(indent, "FuelType: ");
			sb.appendValue(details_indent, "value", this.value);

			return sb.getResult();
		}

	}
}
