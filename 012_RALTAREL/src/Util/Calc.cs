namespace RALTAREL.Util
{
    /// <summary>
    /// Classe utilizada para calcular percentagens.
    /// </summary>
    public class Calc
    {
        #region Prop

        /// <summary>
        /// 1% - 0,01
        /// </summary>
        public const double ONEPRCT = 0.01;
        #endregion Prop
    }
}
