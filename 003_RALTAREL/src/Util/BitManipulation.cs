namespace RALTAREL.Util
{
    /// <summary>
    /// Pos counts from 0 at the least-significant bit. C# masks shift counts, so an out-of-range
    /// Pos is not rejected.
    /// </summary>
    public static class BitManipulation
    {
        /// <summary>
        /// Sets one bit of a 64-bit integer (ulong) on or off depending on the value of the parameter On.
        /// </summary>
        /// <param name="BitField">Bit field to be modified.</param>
        /// <param name="Pos">Bit-position to change. 0 is least-significant.</param>
        /// <param name="On">True sets the bit to 1, False sets the bit to 0.</param>
        public static void SetBit(ref ulong BitField, ushort Pos, bool On)
        {
            // A ulong shift uses only the low 6 bits of Pos, so Pos 64 acts on bit 0 and Pos 65 on
            // bit 1.
            ulong BitMask = (ulong)1 << Pos;
            if (On)
                BitField |= BitMask;	// Turn the bit on.
            else
                BitField &= ~BitMask;   // Turn the bit off.
        }

        /// <summary>
        /// Sets one bit of a 32-bit integer (uint) on or off depending on the value of the parameter On.
        /// </summary>
        /// <param name="BitField">Bit field to be modified.</param>
        /// <param name="Pos">Bit-position to change. 0 is least-significant.</param>
        /// <param name="On">True sets the bit to 1, False sets the bit to 0.</param>
        public static void SetBit(ref uint BitField, ushort Pos, bool On)
        {
            // A uint shift uses only the low 5 bits of Pos, so Pos 32 acts on bit 0.
            uint BitMask = (uint)1 << Pos;
            if (On)
                BitField |= BitMask;    // Turn the bit on.
            else
                BitField &= ~BitMask;   // Turn the bit off.
        }

        /// <summary>
        /// Sets one bit of a 16-bit integer (ushort) on or off depending on the value of the parameter On.
        /// </summary>
        /// <param name="BitField">Bit field to be changed.</param>
        /// <param name="Pos">Bit-position to change. 0 is least-significant.</param>
        /// <param name="On">True sets the bit to 1, False sets the bit to 0.</param>
        public static void SetBit(ref ushort BitField, ushort Pos, bool On)
        {
            // The shift is done on an int and then cut to 16 bits. Pos 16 to 31 gives a zero mask,
            // so nothing changes. Pos 32 and above wrap around to bits 0 and up.
            ushort BitMask = (ushort)(1 << Pos);
            if (On)
                BitField |= BitMask;	// Turn the bit on.
            else
                BitField &= (ushort)~BitMask;   // Turn the bit off.
        }

        /// <summary>
        /// Sets one bit of an 8-bit integer (byte) on or off depending on the value of the parameter On.
        /// </summary>
        /// <param name="BitField">Bit field to be changed.</param>
        /// <param name="Pos">Bit-position to change. 0 is least-significant.</param>
        /// <param name="On">True sets the bit to 1, False sets the bit to 0.</param>
        public static void SetBit(ref byte BitField, ushort Pos, bool On)
        {
            // The shift is done on an int and cut to 8 bits. Pos 8 to 31 gives a zero mask, so the
            // byte is left as it was.
            byte BitMask = (byte)(1 << Pos);
            if (On)
                BitField |= BitMask;	// Turn the bit on.
            else
                BitField &= (byte)~BitMask;   // Turn the bit off.
        }

        /// <summary>
        /// Turns a bit of a 64-bit integer (ulong) on or off.
        /// </summary>
        /// <param name="BitField">Bit field to be modified.</param>
        /// <param name="Pos">Bit-position to change. 0 is least-significant.</param>
        public static void SetBitOn(ref ulong BitField, ushort Pos) { BitField |= (ulong)1 << Pos; }
        /// <summary>
        /// This clears bit Pos and keeps every other bit, e.g. 0b1011 with Pos 1 becomes 0b1001.
        /// </summary>
        public static void SetBitOff(ref ulong BitField, ushort Pos) { BitField &= ~((ulong)1 << Pos); }

        /// <summary>
        /// Turns a bit of a 32-bit integer (uint) on or off.
        /// </summary>
        /// <param name="BitField">Bit field to be modified.</param>
        /// <param name="Pos">Bit-position to change. 0 is least-significant.</param>
        public static void SetBitOn(ref uint BitField, ushort Pos) { BitField |= (uint)1 << Pos; }
        public static void SetBitOff(ref uint BitField, ushort Pos) { BitField &= ~((uint)1 << Pos); }

        /// <summary>
        /// Turns a bit of a 16-bit integer (ushort) on or off.
        /// </summary>
        /// <param name="BitField">Bit field to be modified.</param>
        /// <param name="Pos">Bit-position to change. 0 is least-significant.</param>
        public static void SetBitOn(ref ushort BitField, ushort Pos) { BitField |= (ushort)(1 << Pos); }
        /// <summary>
        /// When Pos is 16 to 31 the mask is ~0 cut to 0xFFFF, so the value is left unchanged.
        /// </summary>
        public static void SetBitOff(ref ushort BitField, ushort Pos) { BitField &= (ushort)~(1 << Pos); }

        /// <summary>
        /// Turns a bit of a 8-bit integer (byte) on or off.
        /// </summary>
        /// <param name="BitField">Bit field to be modified.</param>
        /// <param name="Pos">Bit-position to change. 0 is least-significant.</param>
        public static void SetBitOn(ref byte BitField, ushort Pos) { BitField |= (byte)(1 << Pos); }
        /// <summary>
        /// When Pos is 8 to 31 the mask is 0xFF, so the value is left unchanged.
        /// </summary>
        public static void SetBitOff(ref byte BitField, ushort Pos) { BitField &= (byte)~(1 << Pos); }

        /// <summary>
        /// Returns one bit from a 32-bit integer (uint)
        /// </summary>
        /// <param name="BitField">Bit field to read from</param>
        /// <param name="Pos">0-based bit position. 0 is least-significant.</param>
        /// <returns>Returns one bit from a 32-bit integer (uint)</returns>
        public static bool GetBit(uint BitField, ushort Pos) { return (BitField & ((uint)1 << Pos)) != 0; }

        /// <summary>
        /// Returns one bit from a 64-bit integer (ulong)
        /// </summary>
        /// <param name="BitField">Bit field to read from</param>
        /// <param name="Pos">0-based bit position. 0 is least-significant.</param>
        /// <returns>Returns one bit from a 64-bit integer (ulong)</returns>
        public static bool GetBit(ulong BitField, ushort Pos) { return (BitField & ((ulong)1 << Pos)) != 0; }

        /// <summary>
        /// Returns one bit from a 16-bit integer (ushort)
        /// </summary>
        /// <param name="BitField">Bit field to read from</param>
        /// <param name="Pos">0-based bit position. 0 is least-significant.</param>
        /// <returns>Returns one bit from a 16-bit integer (ushort)</returns>
        public static bool GetBit(ushort BitField, ushort Pos) { return ((ushort)(BitField & (1 << Pos)) > 0); }

        /// <summary>
        /// Returns one bit from an 8-bit integer (byte)
        /// </summary>
        /// <param name="BitField">Bit field to read from</param>
        /// <param name="Pos">0-based bit position. 0 is least-significant.</param>
        /// <returns>Returns one bit from an 8-bit integer (byte)</returns>
        public static bool GetBit(byte BitField, ushort Pos) { return ((byte)(BitField & (1 << Pos)) > 0); }
    }
}
