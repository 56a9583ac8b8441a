/*
 * Static helpers that read and write primitive values, byte runs and strings at a base pointer
 * plus a byte offset in unmanaged memory. They also format integers as zero-padded decimal or hex
 * text. Every peek and poke first forms the address with IntPtr.Add(adr, ofs) and then moves data
 * through Marshal.Copy with a managed array. The caller owns the memory and must keep offsets and
 * lengths inside it.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace win32tools
{
	//
	// class Win32Base
	//
	//   Helper class providing static method to work with Win32 data
	//
	public class Win32Base
	{
		//
		//
		// raw peek/poke functions
		//
		//
		public static void doPokeByte(IntPtr adr, int ofs, byte value)
		{
			IntPtr efAdr = IntPtr.Add(adr, ofs);
			Byte[] data = new Byte[1];
			data[0] = value;
			Marshal.Copy(data, 0, efAdr, 1);
		}
		public static void doPokeShort(IntPtr adr, int ofs, Int16 value)
		{
			IntPtr efAdr = IntPtr.Add(adr, ofs);
			Int16[] data = new Int16[1];
			data[0] = value;
			Marshal.Copy(data, 0, efAdr, 1);
		}
		public static void doPokeWord(IntPtr adr, int ofs, UInt16 value)
		{
			// Reinterprets the bits instead of converting the value: 0xFFFF is written as Int16
			// -1, which gives the same two bytes.
			doPokeShort(adr, ofs, (Int16)value);
		}
		public static void doPokeInteger(IntPtr adr, int ofs, Int32 value)
		{
			IntPtr efAdr = IntPtr.Add(adr, ofs);
			Int32[] data = new Int32[1];
			data[0] = value;
			Marshal.Copy(data, 0, efAdr, 1);
		}
		public static void doPokeDWORD(IntPtr adr, int ofs, UInt32 value)
		{
			doPokeInteger(adr, ofs, (Int32)value);
		}
		public static void doPokeBytes(IntPtr adr, int ofs, Byte[] value, int offset, UInt32 count)
		{
			IntPtr efAdr = IntPtr.Add(adr, ofs);
			Marshal.Copy(value, offset, efAdr, (int)count);
		}
		protected static void doPokeStringAnsi(IntPtr adr, int ofs, string value, bool addNull)
		{
			IntPtr efAdr = IntPtr.Add(adr, ofs);
			// Each char is cut to its low 8 bits, one byte per char, so 'A' (0x41) becomes byte
			// 0x41 and a char above 0xFF keeps only its low byte.
			byte[] data = new byte[value.Length];
			char[] chars = value.ToCharArray();
			for (var i = 0; i < chars.Length; i++) {
				data[i] = (byte)(chars[i] & 0xFF);
			}
			Marshal.Copy(data, 0, efAdr, value.Length);
			if (addNull) {
				// The terminator goes right after the copied bytes, so addNull needs value.Length
				// + 1 bytes of room.
				doPokeByte(efAdr, value.Length, 0x00);
			}
		}
		public static void doPokeStringUnicode(IntPtr adr, int ofs, string value, bool addNull)
		{
			IntPtr efAdr = IntPtr.Add(adr, ofs);
			// Copies value.Length UTF-16 chars at two bytes each, and the optional 16-bit
			// terminator lands at byte offset value.Length*2, so "ab" with addNull takes six
			// bytes.
			Marshal.Copy(value.ToCharArray(), 0, efAdr, value.Length);
			if (addNull) {
				doPokeWord(efAdr, value.Length*2, 0x0000);
			}
		}

		protected static byte doPeekByte(IntPtr adr, int ofs)
		{
			IntPtr efAdr = IntPtr.Add(adr, ofs);
			byte[] data = new byte[1];
			Marshal.Copy(efAdr, data, 0, 1);
			return data[0];
		}
		protected static Int16 doPeekShort(IntPtr adr, int ofs)
		{
			IntPtr efAdr = IntPtr.Add(adr, ofs);
			Int16[] data = new Int16[1];
			Marshal.Copy(efAdr, data, 0, 1);
			return data[0];
		}
		protected static UInt16 doPeekWord(IntPtr adr, int ofs)
		{
			return (UInt16)doPeekShort(adr, ofs);
		}
		protected static Int32 doPeekInteger(IntPtr adr, int ofs)
		{
			IntPtr efAdr = IntPtr.Add(adr, ofs);
			Int32[] data = new Int32[1];
			Marshal.Copy(efAdr, data, 0, 1);
			return data[0];
		}
		protected static UInt32 doPeekDWORD(IntPtr adr, int ofs)
		{
			return (UInt32)doPeekInteger(adr, ofs);
		}
		public static void doPeekBytes(IntPtr adr, int ofs, ref Byte[] buffer, int offset, UInt32 count)
		{
			IntPtr efAdr = IntPtr.Add(adr, ofs);
			Marshal.Copy(efAdr, buffer, offset, (int)count);
		}

		protected static string doPeekStringAnsi(IntPtr adr, int ofs, UInt32 maxLen)
		{
			IntPtr efAdr = IntPtr.Add(adr, ofs);
			// All maxLen bytes are copied before scanning, so the whole range must be readable
			// even when the string ends earlier; with no zero byte the result has maxLen chars.
			Byte[] data = new Byte[maxLen];
			Marshal.Copy(efAdr, data, 0, (int)maxLen);
			StringBuilder s = new StringBuilder();
			foreach(byte b in data) {
				if (b == '\0') {
					break;
				}
				s.Append((char)b);
			}
			return s.ToString();
		}

		public static string doPeekStringUnicode(IntPtr adr, int ofs, UInt32 maxLen)
		{
			IntPtr efAdr = IntPtr.Add(adr, ofs);
			// maxLen counts chars, so 248 reads 496 bytes.
			Char[] data = new Char[maxLen];
			Marshal.Copy(efAdr, data, 0, (int)maxLen);
			StringBuilder s = new StringBuilder();
			foreach(char c in data) {
				if (c == '\0') {
					break;
				}
				s.Append(c);
			}
			return s.ToString();
		}

		//
		//
		// helper functions
		//
		//
		public static string format2(int value)
		{
			// Only 0..9 are padded to two digits (7 -> "07"); negatives and values from 10 up come
			// back as plain ToString().
			if (value < 0 || value > 9) {
				return value.ToString();
			} else {
				return "0" + value;
			}
		}
		public static string format4(int value)
		{
			var result = value.ToString();
			// Negative values skip padding, so -5 stays "-5" while 42 becomes "0042".
			if (value < 0) {
				return result;
			}
			while (result.Length < 4) {
				result = "0" + result;
			}
			return result;
		}

		public static string formatHex2(int value)
		{
			string result = value.ToString("X");
			// Adds at most one leading zero: 0xA -> "0A", while 0xAB stays "AB".
			if (result.Length == 2) {
				return result;
			}
			return "0" + result;
		}
		public static string formatHex4(int value)
		{
			string result = value.ToString("X");
			if (result.Length == 4) {
				return result;
			}
			StringBuilder sb = new StringBuilder();
			// Left-pads to four hex digits, e.g. 0x1A -> "001A". A longer result makes missing
			// negative, so the loop runs zero times and returns it unchanged.
			int missing = 4-result.Length;
			for (int i = 0; i < missing; i++) {
				sb.Append('0');
			}
			sb.Append(result);
			return sb.ToString();
		}
		public static string formatHex8(int value)
		{
			// A negative int already formats as eight two's-complement digits (-1 -> "FFFFFFFF"),
			// so only non-negative values get padded.
			string result = value.ToString("X");
			if (result.Length == 8) {
				return result;
			}
			StringBuilder sb = new StringBuilder();
			int missing = 8-result.Length;
			for (int i = 0; i < missing; i++) {
				sb.Append('0');
			}
			sb.Append(result);
			return sb.ToString();
		}
		public static string formatHex8(uint value)
		{
			string result = value.ToString("X");
			if (result.Length == 8) {
				return result;
			}
			StringBuilder sb = new StringBuilder();
			int missing = 8-result.Length;
			for (int i = 0; i < missing; i++) {
				sb.Append('0');
			}
			sb.Append(result);
			return sb.ToString();
		}

		public static bool isHexDigit(char c)
		{
			if (c >= '0' & c <= '9') return true;
			if (c >= 'a' & c <= 'f') return true;
			if (c >= 'A' & c <= 'F') return true;
			return false;
		}
		public static bool isHexDigits(string s)
		{
			// An empty string has no char to reject, so it returns true.
			char[] c = s.ToCharArray();
			foreach (var cx in c) {
				if (isHexDigit(cx) == false) {
					return false;
				}
			}
			return true;
		}
	}
}
