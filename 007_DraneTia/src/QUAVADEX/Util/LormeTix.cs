/*
 * Provides bit operations on unsigned integers of four widths, a byte-array equality check, and
 * number conversions pinned to the en-US number format, so decimal points parse and print the same
 * on any machine. Every member is static, and the only shared state is the nfi format object, so
 * the members can be called in any order.
 */
using System;
using System.Windows.Forms;

namespace QUAVADEX.Util {
	public static class MUtil {
		//	operacoes sobre bit's
		public static void SetBit(ref ulong BitField, ushort Pos, bool On) {
			ulong Mask = (ulong)1 << Pos;
			if (On) BitField |= Mask;
			else BitField &= ~Mask;
		}
		public static void SetBit(ref uint BitField, ushort Pos, bool On) {
			uint Mask = (uint)1 << Pos;
			if (On) BitField |= Mask;
			else BitField &= ~Mask;
		}
		public static void SetBit(ref ushort BitField, ushort Pos, bool On) {
			// The shift is done in int and then truncated, so only Pos 0 to 15 reach the field.
			// For Pos 16 to 31 the mask is 0 and the value is left unchanged.
			ushort Mask = (ushort)(1 << Pos);
			if (On) BitField |= Mask;
			else BitField &= (ushort)~Mask;
		}
		public static void SetBit(ref byte BitField, ushort Pos, bool On) {
			byte Mask = (byte)(1 << Pos);
			if (On) BitField |= Mask;
			else BitField &= (byte)~Mask;
		}
		public static void SetBitOn(ref ulong BitField, ushort Pos) {
			BitField |= (ulong)1 << Pos;
		}
		public static void SetBitOff(ref ulong BitField, ushort Pos) {
			BitField &= ~((ulong)1 << Pos);
		}
		public static void SetBitOn(ref uint BitField, ushort Pos) {
			BitField |= (uint)1 << Pos;
		}
		public static void SetBitOff(ref uint BitField, ushort Pos) {
			BitField &= ~((uint)1 << Pos);
		}
		public static void SetBitOn(ref ushort BitField, ushort Pos) {
			BitField |= (ushort)(1 << Pos);
		}
		public static void SetBitOff(ref ushort BitField, ushort Pos) {
			BitField &= (ushort)~(1 << Pos);
		}
		public static void SetBitOn(ref byte BitField, ushort Pos) {
			BitField |= (byte)(1 << Pos);
		}
		public static void SetBitOff(ref byte BitField, ushort Pos) {
			BitField &= (byte)~(1 << Pos);
		}
		public static bool GetBit(uint BitField, ushort Pos) {
			return (BitField & ((uint)1 << Pos)) > 0;
		}
		public static bool GetBit(ulong BitField, ushort Pos) {
			return (BitField & ((ulong)1 << Pos)) > 0;
		}
		public static bool GetBit(ushort BitField, ushort Pos) {
			return (ushort)(BitField & (1 << Pos)) > 0;
		}
		public static bool GetBit(byte BitField, ushort Pos) {
			return (byte)(BitField & (1 << Pos)) > 0;
		}
		/// <summary>
		/// Compares lengths first, then stops at the first differing byte. Two empty arrays compare
		/// equal, and a null argument throws.
		/// </summary>
		public static bool CompareByteArrays(byte[] buff1, byte[] buff2) {
			if (buff1.Length != buff2.Length) return false;
			for(int i=0; i<buff1.Length; i++) {
				if (buff1[i] != buff2[i]) return false;
			}
			return true;
		}
	}

	public struct convert {
		/// <summary>
		/// It is built with user overrides off, so '.' stays the decimal separator whatever the
		/// machine's regional settings are.
		/// </summary>
		public static System.Globalization.NumberFormatInfo nfi = new System.Globalization.CultureInfo("en-US", false).NumberFormat;

		public static float ToSingle(object value) {
			return Convert.ToSingle(value,nfi);
		}
		public static double ToDouble(object value) {
			return Convert.ToDouble(value,nfi);
		}
		public static decimal ToDecimal(object value) {
			return Convert.ToDecimal(value,nfi);
		}
		public static string ToString(object value) {
			return Convert.ToString(value,nfi);
		}
		#region Conversões de número p/string
		/// <summary>
		/// Rounds by formatting with the N pattern and parsing the text back, both under the
		/// current culture rather than nfi. For example, 1234.567 with arred 2 becomes "1,234.57"
		/// under en-US, which parses back to 1234.57.
		/// </summary>
		public static decimal RoundX(decimal v, int arred) {
			string s = string.Format("{0:N" + arred + "}",v);
			return Convert.ToDecimal(s);
		}
		public static decimal RoundX(decimal v) {
			return RoundX(v,0);
		}
		#endregion
	}	//	convert
}	//	ns
