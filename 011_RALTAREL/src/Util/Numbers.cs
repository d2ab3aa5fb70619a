using System;
using System.Globalization;

namespace RALTAREL.Util
{
    /// <summary>
    /// Conversões e formatos de valores numéricos
    /// </summary>
    public struct Numbers
    {
        /// <summary>
        /// Tipo de casas decimais a aplicar
        /// </summary>
        public enum NrDecimaisEnum
        {
            Qtd, Valor, Preco
        }

        /// <summary>
        /// Formato numérico independente da cultura do equipamento
        /// </summary>
        public static NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;

        public static float ToSingle(object value)
        {
            return Convert.ToSingle(value, nfi);
        }

        public static double ToDouble(object value)
        {
            return Convert.ToDouble(value, nfi);
        }

        public static decimal ToDecimal(object value)
        {
            return Convert.ToDecimal(value, nfi);
        }

        public static string ToString(object value)
        {
            return Convert.ToString(value, nfi);
        }

        /// <summary>
        /// Obtem o formato com o nr. de casas decimais indicado
        /// </summary>
        /// <param name="decimals">nr. de casas decimais</param>
        /// <returns>formato</returns>
        public static string GetStringFormat(int decimals)
        {
            string fmt = "0.";
            // The result has a decimal point and as many zeros as decimals. For example, 2 gives
            // "0.00", and 0 gives "0." with no digits after the point.
            return fmt + new string('0', decimals);
        }

        /// <summary>
        /// Obtem o formato dos preços
        /// </summary>
        public static string GetStringFormatPrice()
        {
            string fmt = "#,0.";
            // The result has thousands grouping and 2 decimals, "#,0.00". For example, 1234.5
            // shows as "1,234.50" in en-US.
            return fmt + new string('0', 2);
        }

        /// <summary>
        /// Obtem o formato das quantidades
        /// </summary>
        public static string GetStringFormatQtd()
        {
            string fmt = "0.";
            // The result is always 3 decimals, "0.000".
            return fmt + new string('0', 3);
        }

        /// <summary>
        /// Arredonda o valor ao nr. de casas decimais definido para o tipo indicado
        /// </summary>
        /// <param name="val">valor</param>
        /// <param name="nrdec">tipo de casas decimais</param>
        /// <returns>valor arredondado</returns>
        public static double Round(double val, NrDecimaisEnum nrdec)
        {
            // The number of decimals is read from registry settings each call; an unknown enum
            // value returns val unrounded.
            switch (nrdec)
            {
                case NrDecimaisEnum.Preco:
                    val = Math.Round(val, PDARegistry.NrDecPreco);
                    break;

                case NrDecimaisEnum.Qtd:
                    val = Math.Round(val, PDARegistry.NrDecQtd);
                    break;

                case NrDecimaisEnum.Valor:
                    val = Math.Round(val, PDARegistry.NrDecValor);
                    break;
            }
            return val;
        }
    }
}
