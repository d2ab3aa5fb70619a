using System.Linq;


namespace pt.belsavia.mobile.lib.Util
{
    /// <summary>
    /// All methods take a zero-based position and do no range check, so a position beyond the width
    /// of the field is not rejected here.
    /// </summary>
    public static class BitManipulation
    {
        #region bit manipulation

        /// <summary>
        /// Set a specific bit
        /// </summary>
        /// <param name="BitField">reference to the bit field to set the bit in</param>
        /// <param name="Pos">position of the bit to set, first bit position is 0</param>
        /// <param name="On">1 = set bit on, 0 = set bit off</param>
        public static void SetBit(ref ulong BitField, ushort Pos, bool On)
        {
            // C# masks a shift count to the low six bits for a 64-bit left operand, so position 64
            // acts as position 0 and sets bit 0 instead of failing.
            ulong mask = ((ulong)1 << Pos);
            if (On)
                BitField = BitField | mask;
            else
                BitField = BitField & ~mask;
        }

        /// <summary>
        /// Set a specific bit
        /// </summary>
        /// <param name="BitField">reference to the bit field to set the bit in</param>
        /// <param name="Pos">position of the bit to set, first bit position is 0</param>
        /// <param name="On">1 = set bit on, 0 = set bit off</param>
        public static void SetBit(ref uint BitField, ushort Pos, bool On)
        {
            // For a 32-bit left operand the shift count is masked to five bits, so position 32
            // wraps to bit 0.
            uint mask = ((uint)1 << Pos);
            if (On)
                BitField = BitField | mask;
            else
                BitField = BitField & ~mask;
        }

        /// <summary>
        /// Set a specific bit
        /// </summary>
        /// <param name="BitField">reference to the bit field to set the bit in</param>
        /// <param name="Pos">position of the bit to set, first bit position is 0</param>
        /// <param name="On">1 = set bit on, 0 = set bit off</param>
        public static void SetBit(ref ushort BitField, ushort Pos, bool On)
        {
            // The shift is done in int and then narrowed, so positions 16 to 31 give a mask of
            // zero and the call leaves the field unchanged.
            ushort mask = (ushort)(1 << Pos);
            if (On)
                BitField = (ushort)(BitField | mask);
            else
                BitField = (ushort)(BitField & ~mask);
        }

        /// <summary>
        /// Set a specific bit
        /// </summary>
        /// <param name="BitField">reference to the bit field to set the bit in</param>
        /// <param name="Pos">position of the bit to set, first bit position is 0</param>
        /// <param name="On">1 = set bit on, 0 = set bit off</param>
        public static void SetBit(ref byte BitField, byte Pos, bool On)
        {
            // Positions 8 to 31 shift the bit out of the low byte, so the narrowed mask is zero
            // and nothing changes.
            byte mask = (byte)(1 << Pos);
            if (On)
                BitField = (byte)(BitField | mask);
            else
                BitField = (byte)(BitField & ~mask);
        }

        /// <summary>
        /// Set a specific bit on
        /// </summary>
        /// <param name="BitField">reference to the bit field to set the bit in</param>
        /// <param name="Pos">position of the bit to set, first bit position is 0</param>
        public static void SetBitOn(ref ulong BitField, ushort Pos)
        {
            BitField = BitField | ((ulong)1 << Pos);
        }

        /// <summary>
        /// Set a specific bit off
        /// </summary>
        /// <param name="BitField">reference to the bit field to set the bit in</param>
        /// <param name="Pos">position of the bit to set, first bit position is 0</param>
        public static void SetBitOff(ref ulong BitField, ushort Pos)
        {
            BitField = BitField & ~((ulong)1 << Pos);
        }

        /// <summary>
        /// Set a specific bit on
        /// </summary>
        /// <param name="BitField">reference to the bit field to set the bit in</param>
        /// <param name="Pos">position of the bit to set, first bit position is 0</param>
        public static void SetBitOn(ref uint BitField, ushort Pos)
        {
            BitField = BitField | ((uint)1 << Pos);
        }

        /// <summary>
        /// Set a specific bit off
        /// </summary>
        /// <param name="BitField">reference to the bit field to set the bit in</param>
        /// <param name="Pos">position of the bit to set, first bit position is 0</param>
        public static void SetBitOff(ref uint BitField, ushort Pos)
        {
            BitField = BitField & ~((uint)1 << Pos);
        }

        /// <summary>
        /// Set a specific bit on
        /// </summary>
        /// <param name="BitField">reference to the bit field to set the bit in</param>
        /// <param name="Pos">position of the bit to set, first bit position is 0</param>
        public static void SetBitOn(ref ushort BitField, ushort Pos)
        {
            // The int result of the shift is narrowed only after the OR, so a position of 16 or
            // more leaves the field as it was.
            BitField = (ushort)(BitField | (1 << Pos));
        }

        /// <summary>
        /// Set a specific bit off
        /// </summary>
        /// <param name="BitField">reference to the bit field to set the bit in</param>
        /// <param name="Pos">position of the bit to set, first bit position is 0</param>
        public static void SetBitOff(ref ushort BitField, ushort Pos)
        {
            BitField = (ushort)(BitField & ~(1 << Pos));
        }

        /// <summary>
        /// Set a specific bit on
        /// </summary>
        /// <param name="BitField">reference to the bit field to set the bit in</param>
        /// <param name="Pos">position of the bit to set, first bit position is 0</param>
        public static void SetBitOn(ref byte BitField, ushort Pos)
        {
            // Position is a ushort here but the shift runs in int, so positions 8 to 31 clear no
            // bits and set none.
            BitField = (byte)(BitField | (1 << Pos));
        }

        /// <summary>
        /// Set a specific bit off
        /// </summary>
        /// <param name="BitField">reference to the bit field to set the bit in</param>
        /// <param name="Pos">position of the bit to set, first bit position is 0</param>
        public static void SetBitOff(ref byte BitField, ushort Pos)
        {
            // The complement is taken in int, then narrowing keeps the low byte; for position 3
            // the mask is 0xF7 and only bit 3 is cleared.
            BitField = (byte)(BitField & ~(1 << Pos));
        }

        /// <summary>
        /// Get a specific bit
        /// </summary>
        /// <param name="BitField">bit field to get the bit from</param>
        /// <param name="Pos">position of the bit to get, first bit position is 0</param>
        public static bool GetBit(uint BitField, ushort Pos)
        {
            return (((BitField & ((uint)1 << Pos)) != 0) ? true : false);
        }

        /// <summary>
        /// Get a specific bit
        /// </summary>
        /// <param name="BitField">bit field to get the bit from</param>
        /// <param name="Pos">position of the bit to get, first bit position is 0</param>
        public static bool GetBit(ulong BitField, ushort Pos)
        {
            return (((BitField & ((ulong)1 << Pos)) != 0) ? true : false);
        }

        /// <summary>
        /// Get a specific bit
        /// </summary>
        /// <param name="BitField">bit field to get the bit from</param>
        /// <param name="Pos">position of the bit to get, first bit position is 0</param>
        public static bool GetBit(ushort BitField, ushort Pos)
        {
            // Positions 16 to 31 give a zero mask, so the result is false whatever the field
            // holds.
            return ((BitField & (1 << Pos)) > 0) ? true : false;
        }

        /// <summary>
        /// Get a specific bit
        /// </summary>
        /// <param name="BitField">bit field to get the bit from</param>
        /// <param name="Pos">position of the bit to get, first bit position is 0</param>
        public static bool GetBit(byte BitField, byte Pos)
        {
            // A position of 8 or more always reads false, since the shifted bit lies above the
            // byte.
            return ((BitField & (1 << Pos)) > 0) ? true : false;
        }
        #endregion
    }
}
