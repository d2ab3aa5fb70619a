/*
 * Shared constants bounding values between -999999.999 and 999999.999.
 */
namespace RALTAREL.Util
{
    public class Limit
    {
        #region Atributos

        public const double MAXVALUE = 999999.999;
        public const double MINVALUE = -999999.999;
        #endregion

        
    }
}
