/*
 * Sets, clears and tests single bits in 8, 16, 32 and 64-bit unsigned fields by position, with bit
 * 0 as the least significant. The set and clear forms take the field by ref and change it in
 * place, while GetBit takes it by value. Example: clearing position 3 of 0x0F gives 0x07, and
 * GetBit(8u, 3) is true.
 */
namespace RALTAREL.Util
{
    public static class BitManipulation
    {
        public static void SetBit(ref ulong BitField, ushort Pos, bool On)
        {
            // For ulong the shift count is taken modulo 64, and for uint modulo 32, so a Pos past
            // the width wraps: Pos 33 on a uint touches bit 1.
            ulong t = ((ulong)1) << Pos;
            if (On == true)
            {
                BitField |= t;
            }
            else
            {
                BitField &= ~t;
            }
        }

        public static void SetBit(ref uint BitField, ushort Pos, bool On)
        {
            uint t = ((uint)1) << Pos;
            if (On == true)
            {
                BitField |= t;
            }
            else
            {
                BitField &= ~t;
            }
        }

        public static void SetBit(ref ushort BitField, ushort Pos, bool On)
        {
            // Byte and ushort shifts are done in int, so Pos is taken modulo 32 and the cast drops
            // bits past the width. For example, Pos 8 to 31 on a byte gives a zero mask and leaves
            // the field unchanged.
            ushort t = (ushort)(((ushort)1) << Pos);
            if (On == true)
            {
                BitField |= t;
            }
            else
            {
                BitField &= (ushort)~t;
            }
        }

        public static void SetBit(ref byte BitField, ushort Pos, bool On)
        {
            byte t = (byte)(((byte)1) << Pos);
            if (On == true)
            {
                BitField |= t;
            }
            else
            {
                BitField &= (byte)~t;
            }
        }

        public static void SetBitOn(ref ulong BitField, ushort Pos)
        {
            BitField |= ((ulong)1) << Pos;
        }

        public static void SetBitOff(ref ulong BitField, ushort Pos)
        {
            BitField &= ~(((ulong)1) << Pos);
        }

        public static void SetBitOn(ref uint BitField, ushort Pos)
        {
            BitField |= ((uint)1) << Pos;
        }

        public static void SetBitOff(ref uint BitField, ushort Pos)
        {
            BitField &= ~(((uint)1) << Pos);
        }

        public static void SetBitOn(ref ushort BitField, ushort Pos)
        {
            BitField |= (ushort)(((ushort)1) << Pos);
        }

        public static void SetBitOff(ref ushort BitField, ushort Pos)
        {
            BitField &= (ushort)~(((ushort)1) << Pos);
        }

        public static void SetBitOn(ref byte BitField, ushort Pos)
        {
            BitField |= (byte)(((byte)1) << Pos);
        }

        public static void SetBitOff(ref byte BitField, ushort Pos)
        {
            // The mask is built as a uint here, but the cast to byte keeps the same low eight bits
            // as the other byte forms.
            BitField &= (byte)~(((uint)1) << Pos);
        }

        public static bool GetBit(uint BitField, ushort Pos)
        {
            return ((BitField & (((uint)1) << Pos)) != 0);
        }

        public static bool GetBit(ulong BitField, ushort Pos)
        {
            return ((BitField & (((ulong)1) << Pos)) != 0);
        }

        public static bool GetBit(ushort BitField, ushort Pos)
        {
            // Positions past the width of the field read as false.
            return (BitField & (((ushort)1) << Pos)) != 0 ? true : false;
        }

        public static bool GetBit(byte BitField, ushort Pos)
        {
            return (BitField & (((byte)1) << Pos)) != 0 ? true : false;
        }
    }
}
