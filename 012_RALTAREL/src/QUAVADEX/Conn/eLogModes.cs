/*
 * Defines three logging modes as short values 0 to 2.
 */
namespace QUAVADEX.Conn
{
    public enum eLogModes : short { Normal = 0, Debug = 1, Test = 2 };
}
