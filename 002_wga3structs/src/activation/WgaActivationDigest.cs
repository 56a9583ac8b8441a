/*
 * Computes an MD5 digest of a byte range and returns it as 32 uppercase hex characters. calcMD5
 * resets the four state words, feeds every full 64-byte block to process64Bytes, then copies the
 * tail into a 128-byte scratch buffer, adds the 0x80 marker and the message bit length, and
 * processes one or two final blocks. process64Bytes loads a block into X as sixteen little-endian
 * words and runs the 64 steps, each of which combines the state with one word of X and one entry
 * of T.
 */
using System.Text;

namespace wga3.structs.activation {
	public class WgaActivationDigest {
		/// <summary>
		/// A to D are the running state; they are instance fields, so one instance must not hash
		/// two inputs at the same time.
		/// </summary>
		private uint A;
		private uint B;
		private uint C;
		private uint D;

		/// <summary>
		/// Holds the 16 little-endian words of the block currently being processed.
		/// </summary>
		private int[] X = new int[16];
		/// <summary>
		/// Reads len bytes starting at ofs; for len = 100 it processes one full block, leaves 36
		/// tail bytes, puts 0x80 at index 36 and the length at 56 to 59, and hashes one final
		/// block.
		/// </summary>
		public string calcMD5(byte[] data, int ofs, int len) {
			int totProcessed = 0;
			init();

			int segments = len / 64;
			for (int i = 0; i < segments; i++) {
				process64Bytes(data, totProcessed + ofs);
				totProcessed += 64;
			}
			int remaining = len - totProcessed;

			// The buffer is freshly zeroed, so the padding after 0x80 and the upper four length
			// bytes are zero without explicit writes.
			byte[] rem = new byte[128];
			compatibility.JSystem.arraycopy(
					data, totProcessed + ofs,
					rem, 0,
					remaining);

			rem[remaining] = (byte) 0x80;

			int endPos;
			// The 0x80 byte plus the 8-byte length field need 9 bytes. With 56 or more tail bytes
			// they do not fit in one 64-byte block, so a second block is used.
			if (remaining < 56) {
				segments = 1;
				endPos = 56;
			} else {
				segments = 2;
				endPos = 120;
			}

			// Only the low 32 bits of the bit count are written, least significant byte first.
			int bitsMsgLen = len << 3;
			rem[endPos++] = (byte) bitsMsgLen;
			rem[endPos++] = (byte) (bitsMsgLen >> 8);
			rem[endPos++] = (byte) (bitsMsgLen >> 16);
			rem[endPos++] = (byte) (bitsMsgLen >> 24);

			totProcessed = 0;
			for (int i = 0; i < segments; i++) {
				process64Bytes(rem, totProcessed);
				totProcessed += 64;
			}

			StringBuilder builder = new StringBuilder();
			// Each state word is emitted low byte first, so the digest string follows the byte
			// order of the state in memory.
			appendHex8_LowFirst(builder, A);
			appendHex8_LowFirst(builder, B);
			appendHex8_LowFirst(builder, C);
			appendHex8_LowFirst(builder, D);

			return builder.ToString();
		}

		private void init() {
			A = 0x67452301;
			B = 0xEFCDAB89;
			C = 0x98BADCFE;
			D = 0x10325476;
		}

		/// <summary>
		/// Step constants indexed by the step number 0 to 63 passed as i to the round methods.
		/// </summary>
		private static readonly uint[] T = new uint[] {
			0xD76AA478, 0xE8C7B756, 0x242070DB, 0xC1BDCEEE,
			0xF57C0FAF, 0x4787C62A, 0xA8304613, 0xFD469501,
			0x698098D8, 0x8B44F7AF, 0xFFFF5BB1, 0x895CD7BE,
			0x6B901122, 0xFD987193, 0xA679438E, 0x49B40821,

			0xF61E2562, 0xC040B340, 0x265E5A51, 0xE9B6C7AA,
			0xD62F105D, 0x02441453, 0xD8A1E681, 0xE7D3FBC8,
			0x21E1CDE6, 0xC33707D6, 0xF4D50D87, 0x455A14ED,
			0xA9E3E905, 0xFCEFA3F8, 0x676F02D9, 0x8D2A4C8A,

			0xFFFA3942, 0x8771F681, 0x6D9D6122, 0xFDE5380C,
			0xA4BEEA44, 0x4BDECFA9, 0xF6BB4B60, 0xBEBFBC70,
			0x289B7EC6, 0xEAA127FA, 0xD4EF3085, 0x04881D05,
			0xD9D4D039, 0xE6DB99E5, 0x1FA27CF8, 0xC4AC5665,

			0xF4292244, 0x432AFF97, 0xAB9423A7, 0xFC93A039,
			0x655B59C3, 0x8F0CCC92, 0xFFEFF47D, 0x85845DD1,
			0x6FA87E4F, 0xFE2CE6E0, 0xA3014314, 0x4E0811A1,
			0xF7537E82, 0xBD3AF235, 0x2AD7D2BB, 0xEB86D391,
		};

		private static uint F(uint X, uint Y, uint Z) {
			return (X & Y) | (~X & Z);
		}

		private static uint G(uint X, uint Y, uint Z) {
			return (X & Z) | (Y & ~Z);
		}

		private static uint H(uint X, uint Y, uint Z) {
			return X ^ Y ^ Z;
		}

		private static uint I(uint X, uint Y, uint Z) {
			return Y ^ (X | ~Z);
		}

		private static void appendHex8_LowFirst(StringBuilder sb, uint value) {
			sb.Append((value & 0xff).ToString("X2"));
			sb.Append(((value >> 8) & 0xff).ToString("X2"));
			sb.Append(((value >> 16) & 0xff).ToString("X2"));
			sb.Append(((value >> 24) & 0xff).ToString("X2"));
		}

		/**
		 * Rotates a number to the left by distance binary digits.
		 *
		 * @param num      number to rotate.
		 * @param distance rotation distance.
		 *
		 * @return rotated number.
		 */
		private uint rotateLeft(uint num, int distance) {
			// C# masks shift counts to five bits, so for distance 0 the right shift by 32 leaves
			// num unchanged and the OR returns num itself.
			const int mask = 0x20;
			distance %= mask;
			uint shr = num >> (mask - distance);
			num <<= distance;
			num |= shr;
			return num;
		}

		private uint round1(uint a, uint b, uint c, uint d, int k, int s, int i) {
			// X is int, so the addition runs in long and the cast keeps only the low 32 bits,
			// which is the required modulo 2^32 sum.
			uint sum = (uint) (a + F(b, c, d) + X[k] + T[i]);
			return b + rotateLeft(sum, s);
		}

		private uint round2(uint a, uint b, uint c, uint d, int k, int s, int i) {
			uint sum = (uint) (a + G(b, c, d) + X[k] + T[i]);
			return b + rotateLeft(sum, s);
		}

		private uint round3(uint a, uint b, uint c, uint d, int k, int s, int i) {
			uint sum = (uint) (a + H(b, c, d) + X[k] + T[i]);
			return b + rotateLeft(sum, s);
		}

		private uint round4(uint a, uint b, uint c, uint d, int k, int s, int i) {
			uint sum = (uint) (a + I(b, c, d) + X[k] + T[i]);
			return b + rotateLeft(sum, s);
		}

		private void process64Bytes(byte[] data, int offset) {
			int ofs = offset;
			for (int i = 0; i < 16; i++) {
				// Bytes are assembled little-endian; a top byte of 0x80 or more makes the int
				// negative, but its bit pattern is what later gets added.
				X[i] = data[ofs++] | (data[ofs++] << 8) | (data[ofs++] << 16) |
				       (data[ofs++] << 24);
			}

			// The state from before this block is saved so it can be added back after the 64
			// steps.
			uint ga = A;
			uint gb = B;
			uint gc = C;
			uint gd = D;

			// Each group of four steps rotates which state word is updated, A, D, C, B, with the
			// shift sizes repeating per round.
			A = round1(A, B, C, D, 0, 7, 0);
			D = round1(D, A, B, C, 1, 12, 1);
			C = round1(C, D, A, B, 2, 17, 2);
			B = round1(B, C, D, A, 3, 22, 3);

			A = round1(A, B, C, D, 4, 7, 4);
			D = round1(D, A, B, C, 5, 12, 5);
			C = round1(C, D, A, B, 6, 17, 6);
			B = round1(B, C, D, A, 7, 22, 7);

			A = round1(A, B, C, D, 8, 7, 8);
			D = round1(D, A, B, C, 9, 12, 9);
			C = round1(C, D, A, B, 10, 17, 10);
			B = round1(B, C, D, A, 11, 22, 11);

			A = round1(A, B, C, D, 12, 7, 12);
			D = round1(D, A, B, C, 13, 12, 13);
			C = round1(C, D, A, B, 14, 17, 14);
			B = round1(B, C, D, A, 15, 22, 15);

			A = round2(A, B, C, D, 1, 5, 16);
			D = round2(D, A, B, C, 6, 9, 17);
			C = round2(C, D, A, B, 11, 14, 18);
			B = round2(B, C, D, A, 0, 20, 19);

			A = round2(A, B, C, D, 5, 5, 20);
			D = round2(D, A, B, C, 10, 9, 21);
			C = round2(C, D, A, B, 15, 14, 22);
			B = round2(B, C, D, A, 4, 20, 23);

			A = round2(A, B, C, D, 9, 5, 24);
			D = round2(D, A, B, C, 14, 9, 25);
			C = round2(C, D, A, B, 3, 14, 26);
			B = round2(B, C, D, A, 8, 20, 27);

			A = round2(A, B, C, D, 13, 5, 28);
			D = round2(D, A, B, C, 2, 9, 29);
			C = round2(C, D, A, B, 7, 14, 30);
			B = round2(B, C, D, A, 12, 20, 31);

			A = round3(A, B, C, D, 5, 4, 32);
			D = round3(D, A, B, C, 8, 11, 33);
			C = round3(C, D, A, B, 11, 16, 34);
			B = round3(B, C, D, A, 14, 23, 35);

			A = round3(A, B, C, D, 1, 4, 36);
			D = round3(D, A, B, C, 4, 11, 37);
			C = round3(C, D, A, B, 7, 16, 38);
			B = round3(B, C, D, A, 10, 23, 39);

			A = round3(A, B, C, D, 13, 4, 40);
			D = round3(D, A, B, C, 0, 11, 41);
			C = round3(C, D, A, B, 3, 16, 42);
			B = round3(B, C, D, A, 6, 23, 43);

			A = round3(A, B, C, D, 9, 4, 44);
			D = round3(D, A, B, C, 12, 11, 45);
			C = round3(C, D, A, B, 15, 16, 46);
			B = round3(B, C, D, A, 2, 23, 47);

			A = round4(A, B, C, D, 0, 6, 48);
			D = round4(D, A, B, C, 7, 10, 49);
			C = round4(C, D, A, B, 14, 15, 50);
			B = round4(B, C, D, A, 5, 21, 51);

			A = round4(A, B, C, D, 12, 6, 52);
			D = round4(D, A, B, C, 3, 10, 53);
			C = round4(C, D, A, B, 10, 15, 54);
			B = round4(B, C, D, A, 1, 21, 55);

			A = round4(A, B, C, D, 8, 6, 56);
			D = round4(D, A, B, C, 15, 10, 57);
			C = round4(C, D, A, B, 6, 15, 58);
			B = round4(B, C, D, A, 13, 21, 59);

			A = round4(A, B, C, D, 4, 6, 60);
			D = round4(D, A, B, C, 11, 10, 61);
			C = round4(C, D, A, B, 2, 15, 62);
			B = round4(B, C, D, A, 9, 21, 63);

			// Adding the saved values chains this block's result into the next block.
			A += ga;
			B += gb;
			C += gc;
			D += gd;
		}
	}
}
