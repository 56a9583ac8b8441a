/*
 * Combines two 32-digit hex strings by XOR of each digit pair, giving an uppercase 32-digit
 * result; characters that are not hex digits count as 0, and strings shorter than 32 characters
 * make the indexing throw.
 */
namespace wga3.structs.activation {
	public class WgaActivationTools {
		public static string combineHash(string source1, string source2) {
			char[] s1 = source1.ToCharArray();
			char[] s2 = source2.ToCharArray();
			char[] dest = new char[32];
			for (int i = 0; i < 32; i++) {
				int v1 = valHex(s1[i]);
				int v2 = valHex(s2[i]);
				int v = v1 ^ v2;
				dest[i] = strHex(v);
			}
			return new string(dest);
		}
		
		private static int valHex(char c) {
			if (c >= '0' && c <= '9') return (sbyte) (c - '0');
			if (c >= 'A' && c <= 'F') return (sbyte) (10 + c - 'A');
			if (c >= 'a' && c <= 'f') return (sbyte) (10 + c - 'a');
			return 0;
		}

		private static char strHex(int b) {
			// XOR of two values in 0..15 stays in 0..15, so combineHash always gets a hex digit
			// back.
			if (b <= 9) return (char) ('0' + b);
			if (b <= 0xf) return (char) ('A' + (b - 10));
			return '?';
		}	
	}
}
