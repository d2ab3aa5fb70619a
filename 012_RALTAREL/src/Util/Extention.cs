/*
 * Declares the empty class RALTAREL.Util.Extention, which has no members.
 */
namespace RALTAREL.Util
{
    public class Extention
    {
    }
}
