/*
 * Lists six login algorithm codes as short values 0 through 5.
 */
namespace QUAVADEX.Conn
{
    public enum eLoginAlg : short { SHA1=0, MD5=1, SHA1PRE=2, MD5PRE=3, BelsaVia=4, BelsaViaSHA1PRE = 5 };
}
