/*
 * Represents one 128-byte flash block and its address. It is parsed from a message payload, where
 * the address is four high-byte-first bytes at index 2 and the block follows at 6..133, or built
 * from a caller array. createSerializedData writes it back as 132 bytes with the address first.
 * createLogData prints the address in hex followed by the block bytes.
 */
using System;
using wga3.structs;

namespace wga3.structs.values {

	public class FlashData : WgaStruct {

		public int address;
		public byte[] block_data;

		/// <summary>
		/// Creates the struct by parsing the data/payload of the specified WGA message
		/// </summary>
		/// <param name="data"></param>
		public FlashData(byte[] data) {
			string className = GetType().Name;
			int byteCount = WgaTools.checkWgaMessageForErrorCodes(className, data);
			// 134 = 2 leading bytes + 4 address bytes + 128 block bytes.
			WgaTools.checkWgaMessageForMissingBytes(className, byteCount, 134);
			this.address = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 2);
			this.block_data = WgaBinaryTools_HiByteFirst.byteArrayToByteArray(data, 6, 128);
		}


		public FlashData(int address, byte[] data) {
			if (data.Length != 128) {
				throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "Data for Flash block only allowed with 128 bytes length");
			}
			this.address = address;
			// The caller's array is stored, not copied, so later changes to it show in block_data
			// and in every later serialization.
			this.block_data = data;
		}

		public FlashData(int address, byte[] src, int offset) {
			// Example: a 256-byte source allows offsets 0..128; offset 129 would need 257 bytes
			// and is rejected.
			if (src.Length < offset + 128) {
				throw new WgaException(WgaException.ERR_INVALID_PARAMETER, "Data for Flash block only allowed with 128 bytes length");
			}
			byte[] target = new byte[128];
			// Unlike the two-argument constructor, this one copies, so the source array can be
			// reused afterwards.
			Array.Copy(src, offset, target, 0, 128);
			this.address = address;
			this.block_data = target;
		}

		public byte[] createSerializedData() {
			// The serialized form has no two leading bytes: address at 0..3, block at 4..131.
			byte[] buffer = new byte[4 + 128];
			WgaBinaryTools_HiByteFirst.intToByteArray(buffer, 0, this.address);
			int msgIndex = 4;
			for (int i = 0; i < 128; i++) {
				buffer[msgIndex++] = this.block_data[i];
			}
			return buffer;
		}

		public string createLogData(int indent) {
			int details_indent = indent + 2;
			WgaValueDescriptionBuilder sb = new WgaValueDescriptionBuilder();
			sb.appendLine(indent, "FlashData: ");
			sb.appendValue(details_indent, "address", "0x" + WgaTools.formatHex8(this.address));
			sb.appendValue(details_indent, "value", this.block_data, true);
			return sb.getResult();
 		}

	}
}
