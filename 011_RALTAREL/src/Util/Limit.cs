/*
 * Declares an empty public class whose only member is a parameterless constructor.
 */
using System.Windows.Forms;

namespace RALTAREL.Util
{
    public class Limit
    {
       
        public Limit()
        {
        }
        
        
    }
}
