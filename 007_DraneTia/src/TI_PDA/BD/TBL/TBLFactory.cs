/*
 * Creates the application's tables one at a time on a given database and reports the first failure
 * through a shared static message. Create opens the connection and calls the generic helper for
 * each table class in a fixed order. The helper builds an instance, binds it to the database, asks
 * it to create its table and disposes it whatever the outcome.
 */
namespace TI_PDA.BD.TBL
{
    public class TBLFactory
    {
        /// <summary>
        /// Erro ocorrido ao criar ou aceder a tabelas
        /// </summary>
        public static string ErrMsg { get; private set; }


        /// <summary>
        /// Cria todas as tabelas caso elas não existam
        /// </summary>
        public static bool Create(BD_Base db)
        {
            // The connection is opened once here and reused by every table created below.
            db.OpenConnection();

            // Each check stops at the first table that fails and returns false; tables created
            // before it stay in place, the rest are not attempted, and ErrMsg holds the reason.
            if (Create<TBLConfig>(db) == false)
                return false;

            if (Create<TBLUsers>(db) == false)
                return false;

            if (Create<TBLErrorSyncLog>(db) == false)
                return false;

            if (Create<TBLTipoSituacao>(db) == false)
                return false;

            if (Create<TBLArtGroup>(db) == false)
                return false;

            if (Create<TBLListTablCli>(db) == false)
                return false;

            if (Create<TBLFormulaMovimentacaoArtigo>(db) == false)
                return false;

            if (Create<TBLArt>(db) == false)
                return false;

            if (Create<TBLUnL>(db) == false)
                return false;

            if (Create<TBLArtAgr>(db) == false)
                return false;

            if (Create<TBLMExp>(db) == false)
                return false;

            if (Create<TBLCPag>(db) == false)
                return false;

            if (Create<TBLMPag>(db) == false)
                return false;

            if (Create<TBLTerc>(db) == false)
                return false;

            if (Create<TBLTercMoradasAlt>(db) == false)
                return false;

            if (Create<TBLTpDocPoc>(db) == false)
                return false;

            if (Create<TBLTpDoc>(db) == false)
                return false;

            if (Create<TBLCtaLan>(db) == false)
                return false;

            if (Create<TBLDocHdr>(db) == false)
                return false;

            if (Create<TBLDocLan>(db) == false)
                return false;

            if (Create<TBLDocLanAgr>(db) == false)
                return false;

            if (Create<TBLMatDscnt>(db) == false)
                return false;

            if (Create<TBLNegccArtCli>(db) == false)
                return false;

            if (Create<TBLEnumsDiversos>(db) == false)
                return false;

            if (Create<TBLCDU>(db) == false)
                return false;

            if (Create<TBLDocObs>(db) == false)
                return false;

            if (Create<TBLRemoteQry>(db) == false)
                return false;

            if (Create<TBLListCli>(db) == false)
                return false;

            // Reached only when every table in the list was created without error.
            return true;
        }

        private static bool Create<T>(BD_Base db) where T: TBLBase, new()
        {
            // Checks the precondition that a database object is passed in before any table is
            // bound to it.
            System.Diagnostics.Trace.Assert(db != null, "[TBLCollection.Create<T>]: A instância da base de dados não pode ser nula.");

            // Cleared on every call, so after a fully successful run ErrMsg holds no earlier
            // failure text.
            ErrMsg = "";

            T tableInstance = new T();
            tableInstance.Init(db);
            // On failure the error text is copied from the database object before returning, so
            // callers read it from TBLFactory.ErrMsg rather than from the database.
            if (tableInstance.CreateTable() == false)
            {
                tableInstance.Dispose();
                tableInstance = null;

                ErrMsg = db.ErrMsg;
                return false;
            }

            // The instance is only needed to create its table, so it is disposed on success as
            // well.
            tableInstance.Dispose();
            tableInstance = null;

            return true;            
        }

    }
}
