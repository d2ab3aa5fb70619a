namespace RALTAREL.Util
{
    /// <summary>
    /// Horas.
    /// </summary>
    public class Time
    {
        /// <summary>
        /// This holds no state; it only groups the Format constants.
        /// </summary>
        public Time()
        {

        }

        /// <summary>
        /// Constantes de formatação.
        /// </summary>
        public class Format
        {
            /// <summary>
            /// Máscara usada para formatar em horas minutos e segundos
            /// </summary>
            public const string HOUR_MASK = "000000";

            /// <summary>
            /// This holds no state; the class exists for the HOUR_MASK constant.
            /// </summary>
            public Format()
            {

            }
        }
    }
}
