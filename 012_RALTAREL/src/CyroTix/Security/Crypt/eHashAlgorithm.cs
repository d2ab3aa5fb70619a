/*
 * Selects either SHA-1 or MD5 hashing, stored as short values 0 and 1.
 */
namespace CyroTix.Security.Crypt
{
    public enum eHashAlgorithm : short { SHA1=0, MD5=1 };
}
