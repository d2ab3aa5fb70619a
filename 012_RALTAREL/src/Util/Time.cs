/*
 * Holds one six-zero format mask constant under Time.Format.
 */
namespace RALTAREL.Util
{
    public class Time
    {
        public class Format
        {
            #region atributos constantes

            public const string HOUR_MASK = @"000000";

            #endregion
        }
    }
}
