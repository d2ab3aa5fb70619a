using System;

namespace RALTAREL.Util
{
    public class Calc
    {
        public const double ONEPRCT = 0.01;
        #region Prct
        /// <summary>
        /// Converte percentagem dupla em percentagem short
        /// </summary>
        /// <param name="prct">percentagem dupla</param>
        public static short GetPrct(double prct)
        {
            // Rounds to two decimals first, so 0.125 becomes 0.13 before scaling.
            prct = Math.Round(prct, 2);
            // Values below 1 are treated as fractions: 0.15 becomes 15 and then 1500, while 15
            // becomes 1500 directly.
            if (prct < 1)
                prct *= 100;
            prct *= 100;
            return (short) Math.Round(prct);
        }

        /// <summary>
        /// Converte percentagem short em percentagem dupla
        /// </summary>
        /// <param name="prct">percentagem short</param>
        public static double GetPrct(short prct)
        {
	        // Values of 100 or more are scaled down by 100, so 1500 gives 15; smaller values are
	        // returned unscaled.
	        if(prct>=100)
	            return Math.Round(prct*ONEPRCT,2);
	        return Math.Round(prct*1.0f,2);
	    }
        #endregion Prct

        #region Descontos
        /// <summary>
        /// Desconto Composto
        /// </summary>
        /// <param name="arr">Desconto em %</param>
        public static double DescComposto(params double[] arr)
        {
            // Needs at least one discount; a null or empty array throws.
            if (arr == null || arr.Length == 0)
                throw new ArgumentNullException("Calc.DescComposto: Argumento inválido!");

            double data = 100 - arr[0];
            for (int i = 1; i < arr.Length; i++)
            {
                data *= (double)(100 - arr[i]) / 100;
            }
            data = (100 - data);
            return data;
        }
        #endregion Descontos
    }
}
