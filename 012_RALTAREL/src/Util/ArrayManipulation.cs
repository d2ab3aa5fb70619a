/*
 * Compares two byte arrays element by element: different lengths or any differing byte return
 * false at once, and equal arrays, including two empty ones, return true.
 */
namespace RALTAREL.Util
{
    /// <summary>
    /// Representação de um array de bytes
    /// </summary>
    public class ArrayManipulation 
    {
        public static bool CompareByteArrays(byte[] buff1, byte[] buff2)
        {
            if (buff1.Length != buff2.Length)
            {
                return false;
            }

            for(int i = 0; i < buff1.Length; i++)
            {
                if(buff1[i]!=buff2[i])
                {
                    return false;
                }
            
            }

            return true;
        }
        
    }
}
