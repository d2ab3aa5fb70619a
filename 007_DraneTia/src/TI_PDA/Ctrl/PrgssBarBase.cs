/*
 * Tracks a bounded integer progress value and a status text, for progress bars or blocks that
 * report task progress. Value and Step are checked against Min and Max each time they are set.
 * Out-of-range input throws IndexOutOfRangeException, whose message is built by Err and also kept
 * in ErrMsg. NextStep and SetVals both update the value through the checked Value setter.
 */
using System;

namespace TI_PDA.Ctrl
{
    public class PrgssBarBase
    {
        /// <summary>
        /// Construtor para QProgressBar do Qwik ou blocos que controlem o progresso de uma tarefa.
        /// </summary>
		public PrgssBarBase()
			: this(0, 100, 0)
		{}
		public PrgssBarBase(int min, int max)
			: this (min, max, min)
		{ }
		/// <summary>
		/// The raw arguments are checked and val is stored straight into m_val, so (10, 5) or (0,
		/// 100, 101) throws before any property is set; ErrMsg is cleared first so a new instance
		/// starts with no message.
		/// </summary>
		public PrgssBarBase(int min, int max, int val)
        {
            ErrMsg = "";

            if (min > max || val > max || val < min)
            {
                throw new System.IndexOutOfRangeException(Err(ErrCod.InvalidArgument));
            }

            Min = min;
            Max = max;
            m_val = val;
        }

        #region Propriedades
        /// <summary>
        /// Min and Max can be changed later without rechecking Value or Step, so the current Value
        /// may then lie outside the new range.
        /// </summary>
        public int Max { get; set; }
        public int Min { get; set; }

        public int EndValue;

        private string m_status = "";
        public string Status
        {
            get { return m_status; }
            set
            {
                // Null or empty text is ignored and the previous status is kept.
                if (!string.IsNullOrEmpty(value))
                {
                    m_status = value;
                }
            }
        }

		/// <summary>
		/// Actualiza o Valor e o Status
		/// </summary>
		/// <param name="val">Novo Valor</param>
		/// <param name="info">Nova Mensagem de Status</param>
		public void SetVals(int val, string info)
		{
			// Value is set first, so an out-of-range val throws before Status changes.
			Value = val;
			Status = info;
		}

        private int m_Step = 1;
        public int Step
        {
            get { return m_Step; }
            set
            {
                // Step is limited to the same Min..Max window as Value, so with the default 0..100
                // range a step of 150 or -1 is rejected.
                if (value < Min || value > Max)
                {
                    throw new System.IndexOutOfRangeException(Err(ErrCod.IndexOutOfBound, "[Step]"));
                }
                m_Step = value;
            }
        }

        public int NextStep(params string[] info)
        {
            // Only the first string is used; no arguments, null or an empty first string leave
            // Status unchanged.
            if (info != null && info.Length > 0 && info[0] != "")
            {
                Status = info[0];
            }

            // The sum goes through the Value setter: with range 0..100, step 10 and value 95, the
            // sum 105 throws and Value stays 95.
            Value += m_Step;
            return Value;
        }

        private int m_val;
        public int Value
        {
            get { return m_val; }
            set
            {
                if (value < Min || value > Max)
                {
                    throw new System.IndexOutOfRangeException(Err(ErrCod.IndexOutOfBound, "[Value]"));
                }

                m_val = value;
            }
        }

        public string ErrMsg { get; private set; }
		#endregion

		#region Trato de Erros
		/// <summary>
        /// Enum de códigos de Erro
        /// </summary>
        protected enum ErrCod : short
        {
            None = 0,
            InvalidArgument = 1,
            IndexOutOfBound
        };

        /// <summary>
        /// Função de histórico de erros
        /// </summary>
        /// <param name="err">Código do erro associado</param>
        /// <returns>Mensagem de erro correpondente</returns>
        private string Err(ErrCod err)
        {
            return Err(err, null);
        }

        private string Err(ErrCod err, string exc)
        {
            ErrMsg = "";

            switch(err)
            {
                case ErrCod.InvalidArgument:
                    ErrMsg = "Argumento inválido! ";
                    break;
                case ErrCod.IndexOutOfBound:
                    ErrMsg = "Valor fora do limite! ";
                    break;
            }

            // The suffix names the failing member, so IndexOutOfBound with "[Value]" gives "Valor
            // fora do limite! [Value]"; for None only the suffix remains.
            return ErrMsg += (exc != null ? exc : "");
        }
		#endregion

		public delegate void HndSetStatus(string info);
	    public delegate void HndSetPbarValue(int val);
		public delegate void HndSetVals(int val, string info);
    }
}
