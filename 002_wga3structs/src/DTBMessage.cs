/*
 * Holds one message payload in a fixed-size byte buffer and converts it to and from a framed
 * stream form: STX byte, channel byte, 16-bit big-endian length, payload, then an 8-bit additive
 * checksum of the payload. A request is built with initRequest followed by the append methods and
 * then serialised by writeToBoxStream. An answer is parsed by readFromBoxStream, which replaces
 * channel, length and payload, and is then read back through getData and getCommand.
 */
using System;

using wga3.structs;

namespace wga3.structs {
	public class DTBMessage {
		public const int DTB_DEFAULT_MESSAGE_SIZE = 300;

		public const int STX_BYTE = 0x2;
		public const int CHA_WGA32 = 0x50;

		private int channel; // is stored as int, to avoid missing converting to byte, but has only 8 bit of data range by design.
		/// <summary>
		/// Number of valid payload bytes in data; bytes past this index are left over from earlier
		/// use and are never copied out.
		/// </summary>
		public int length;
		private int readpos;
		private int cs; // checksum - is stored as int, to avoid missing converting to byte, but has only 8 bit of data range by design.
		private byte[] data;

		public DTBMessage(int capacity) {
			this.channel = 0x00;
			length = 0;
			readpos = 0;
			data = new byte[capacity];
		}

		public int getCapacity() {
			return data.Length;
		}

		public int getLength() {
			return length;
		}

		public int getChannel() {
			return channel;
		}

		/// <summary>
		/// In an answer the command is the second payload byte, in a request the first, so a
		/// request of one byte already reports its command.
		/// </summary>
		public int getCommand(bool isAnswer) {
			if(isAnswer) {
				if (length > 1) {
					return data[0x1];
				}
			} else {
				if (length > 0) {
					return data[0x0];
				}
			}
			return 0x00;
		}

		public byte[] getData() {
			byte[] rslt = new byte[length];
			Array.Copy(data, 0, rslt, 0, length);
			return rslt;
		}

		/// <summary>
		/// skipBytes must lie between 0 and length; a larger value gives a negative array size and
		/// the allocation throws.
		/// </summary>
		protected byte[] getData(int skipBytes) {
			byte[] rslt = new byte[(length - skipBytes)];
			Array.Copy(data, skipBytes, rslt, 0, (length - skipBytes));
			return rslt;
		}

		/// <summary>
		/// Recomputes the sum over the current payload rather than returning the value stored by
		/// readFromBoxStream.
		/// </summary>
		public int getCS() {
			return calcChecksum(data, length);
		}

		public void setChannel(int channel) {
			this.channel = channel;
		}

		/// <summary>
		/// Starts a new payload whose first byte is the command; earlier contents stay in the
		/// buffer but fall outside length.
		/// </summary>
		public void initRequest(int channel, int cmd) {
			this.channel = channel;
			readpos = 0;
			length = 0x1;
			data[0] = (byte) cmd;
		}

		public void clear() {
			length = 0;
			readpos = 0;
		}
		
		public void appendByte(int b) {
			// Bytes past the buffer capacity are dropped without an error.
			if (length >= data.Length) return;
			data[length] = (byte) b;
			length++;
		}
		
		/// <summary>
		/// Writes the high byte first and keeps only the low 16 bits, so 0x1234 appends 0x12 then
		/// 0x34.
		/// </summary>
		public void appendWord(int b) {
			appendByte((b >> 8) & 0xff);
			appendByte(b & 0xff);
		}
		
		public void appendBytes(byte[] bytes) {
			// Copies only what still fits, so an oversized array is cut off silently.
			int maxl = data.Length - length;
			int l = bytes.Length;
			if (l > maxl) l = maxl;
			Array.Copy(bytes, 0, data, length, l);
			length += l;
		}

		private int calcChecksum(byte[] data, int length) {
			int checksum = 0;
			for (int i = 0; i < length; i++) {
				checksum += data[i];
			}
			// Only the low 8 bits of the sum are kept, so payload bytes 0x80 and 0x90 give 0x110 &
			// 0xff = 0x10.
			return checksum & 0xff;
		}

		public byte[] writeToBoxStream() {
			// Five bytes of framing surround the payload; payload {0x01} on channel 0x50 becomes
			// 02 50 00 01 01 01, since the checksum covers only the payload.
			byte[] rslt  = new byte[5 + length];
			rslt[0] = STX_BYTE;
			rslt[1] = (byte) (channel & 0xff);
			rslt[2] = (byte) ((length >> 8) & 0xff);
			rslt[3] = (byte) (length & 0xff);
			Array.Copy(data, 0, rslt, 4, length);
			rslt[length + 4] = (byte) (calcChecksum(data, length) & 0xff);
			return rslt;
		}

		public void readFromBoxStream(byte[] src_data) {
			if (src_data.Length < 5) {
				throw new WgaException(WgaException.ERR_INVALID_ANSWER, "Answer is shorter than the minimum length of 5 bytes");
			}
			if (src_data[0] != STX_BYTE) {
				throw new WgaException(WgaException.ERR_INVALID_ANSWER, "Answer does not start with a STX byte");
			}
			this.channel = src_data[1];
			int hilen = src_data[2];
			int lolen = src_data[3];
			// Each length byte is 0..255, so the announced payload size ranges from 0 to 65535.
			int reclen = hilen * 256 + lolen;
			// The frame must be exactly header, payload and checksum long; extra trailing bytes
			// are rejected too.
			if (src_data.Length != (reclen + 5)) {
				throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Data length in answer and length of the answer do not fit together");
			}
			// A payload larger than the buffer capacity makes Array.Copy throw before length
			// changes.
			Array.Copy(src_data, 4, this.data, 0, reclen);
			this.length = reclen;
			this.cs = calcChecksum(this.data, this.length);
			int lastAnswerByte = src_data[src_data.Length - 1];
			// When this check fails, channel, length and payload have already been overwritten
			// with the rejected answer.
			if (cs != lastAnswerByte) {
				throw new WgaException(WgaException.ERR_INVALID_ANSWER, "Answer checksum is not valid");
			}
		}
	}
}
