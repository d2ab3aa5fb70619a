/*
 * Compares two byte arrays element by element and returns false at the first length or byte
 * mismatch.
 */
namespace RALTAREL.Util
{
    public class ArrayManipulation
    {
        public static bool CompareByteArrays(byte[] buff1, byte[] buff2)
        {
            if (buff1.Length != buff2.Length)
                return false;

            for (int i = 0; i < buff1.Length; ++i)
                if (buff1[i] != buff2[i])
                    return false;
            return true;
        }
    }
}
