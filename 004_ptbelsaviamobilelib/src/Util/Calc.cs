using System;
using System.Text;

namespace pt.belsavia.mobile.lib.Util
{
    public class Calc
    {
        public const double ONEPRCT = 0.01; // one percent

        public static void ConvertToDbPrct(ref short prct)
        {
            // Only values with a magnitude under 100 are scaled, so 12 becomes 1200 while 1200
            // stays as it is; values over 327 would overflow a short, but under 100 the largest is
            // 9900.
            prct = Math.Abs(prct) < 100 ? (short)(prct * 100) : prct;
        }

        public static short ConvertToDbPrct(double prct)
        {
            // Rounds to two decimals before scaling, so 12.345 becomes 12.35 (or 12.34, depending
            // on binary representation) and is stored as 1235 or 1234.
            return (short)Math.Round(Math.Round(prct, 2) * 100);
        }

        // DB prct --> Real prct,
        public static double ConvertFromDbPrct(short prct)
        {
            // A stored 1250 gives 12.5.
            return Math.Round(prct * ONEPRCT, 2);
        }
        /// <summary>
        ///  
        ///   Y % descontados em X € 
        /// 
        ///   X = preco liquido 
        ///   Y = preco bruto
        /// 
        ///   - Preco bruto tem de vir líquido de IVA
        ///   - o desconto acontece depois do IVA !
        /// 
        ///  total a pagar em descontos desc2 e desc1:
        ///   
        ///   P = Prec * (1 - d1) * (1 - d2)
        ///   
        ///  desconto equivalente:  descEquivalente:
        ///  
        ///   P = Prec * (1 - d/100)
        ///   
        ///  desconto equivalente em prct:
        ///   
        ///   d/100 = 1 - (1-d1)*(1-d2)
        ///  
        ///   d  = (1 - ((1 - d1) * (1-d2))) * 100
        ///   
        /// </summary>
        /// 
        public static double DescComposto(params double[] arr)
        {
            // A null or empty list throws instead of returning a zero discount.
            if (arr == null || arr.Length == 0)
                throw new ArgumentNullException("Calc.DescComposto: arr");

            double n = 100 - arr[0];

            for (var i = 1; i < arr.Length; i++)
            {
                // Discounts of 10 and 20 give 90 times 0.8, so 72 remains and the combined
                // discount is 28.
                n *= (100 - arr[i]) / 100;
            }

            n = 100 - n;

            return n;
        }

        // Descontos da DB vem em centesimas, 10% vem 1000:
        public static double DescComposto(params short[] arr)
        {
            if (arr == null || arr.Length == 0)
                throw new ArgumentNullException("Calc.DescComposto: arr");

            double[] vals = new double[arr.Length];

            for (var i = 0; i < arr.Length; i++)
            {
                // Stored values are in hundredths of a percent, so 1000 becomes 10.
                vals[i] = (double)arr[i] / 100;
            }

            return DescComposto(vals);
        }

        // (preco bruto = sem iva)
        /// <summary>
        ///   Simples POC de ler o preco após descontos regulares:
        /// </summary>
        public static double Price(double price, params double[] desc)
        {
            double descNew = DescComposto(desc);
            // A price of 50 with a combined discount of 28 gives 50 minus 14, so 36.
            return price - (((price * descNew)) * ONEPRCT);
        }

        // (preco bruto = sem iva), desconto vem na escala 1000 (10% == 1000)
        public static double Price(double price, params short[] desc)
        {
            double descNew = DescComposto(desc);
            return price - (((price * descNew)) * ONEPRCT);
        }

        /// <summary>
        /// Converte um array de bytes em uma string em notação hexadecimal
        /// </summary>
        /// <param name="buffer">Buffer a converter</param>
        /// <param name="upper">Se True, representa-se as letra em maiúsculas (e.g. 'F' em vez de 'f')</param>
        public static string Bin2Hexa(byte[] buffer, bool upper)
        {
            // A null buffer throws here; an empty buffer gives an empty string.
            StringBuilder sbHexa = new StringBuilder(2 * buffer.Length);
            for (int i = 0; i < buffer.Length; i++)
                sbHexa.Append(buffer[i].ToString(upper ? "X2" : "x2"));
            return sbHexa.ToString();
        }
    }
}
