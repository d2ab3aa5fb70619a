/*
 * Reads the company's history settings from the program configuration once, when the object is
 * built. It exposes whether history is limited by days or by documents, whether it is per client,
 * and the count.
 */
using TI_PDA.BD;
using DraneTia;



namespace TI_PDA.BD.TBL
{
    /// <summary>
    /// HistoryInfo
    /// </summary>
    public class HistoryInfo
    {
        public HistoryInfo()
        {
            ByClient = DraneTia.Program.Config.Company.CliHistorico;
            ByNrDays = (DraneTia.Program.Config.Company.TpHistorico == 0);
            ByNrDocs = (DraneTia.Program.Config.Company.TpHistorico == 1);

            // A TpHistorico other than 0 or 1 sets neither flag, so the history falls back to
            // counting by days.
            if (!ByNrDays && !ByNrDocs)
            {
                ByNrDays = true;
            }

            // This one number is a day count or a document count, depending on which flag is set.
            NrDaysOrNrDocs = (int)DraneTia.Program.Config.Company.NrDiasHistorico;
        }

        public bool ByNrDays { get; private set; }

        public bool ByNrDocs { get; private set; }

        public bool ByClient { get; private set; }

        public int NrDaysOrNrDocs { get; private set; }

        public TBLConfig.eTipoMovStock TipoMovStock
        {
            get
            {
                // Unlike the other properties, this is read from the configuration on every
                // access.
                return (TBLConfig.eTipoMovStock)DraneTia.Program.Config.Company.TipoMovStock;
            }
        }

        public bool IsTipoMovStockSyncArm()
        {
            return DraneTia.Program.Config.Company.IsTipoMovStockSyncArm();
        }

        public bool IsTipoMovStockAccStock()
        {
            return DraneTia.Program.Config.Company.IsTipoMovStockAccStock();
        }
    }
}
