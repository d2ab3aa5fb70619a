/*
 * Works out which schema version a SQL Server Compact database file is at and steps it forward to
 * the newest one. The constructor opens a connection on the given file. CheckAndUpdateDatabase
 * then runs inside one transaction: GetDBVersion probes the schema from the newest version
 * downward for a marker column, table, length or index, and UpdateDB asks each table class listed
 * in UpdateDBToVersion, in a fixed order, to reach each missing version in turn. All probes and
 * table classes share the single BD_Base connection held in m_db, and ErrMsg reports a failure.
 * Close disposes that connection, so it must come after the update.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;
using QUAVADEX.BD.TBL;

namespace QUAVADEX.BD
{
    public class CtrlDbVersion
    {
        /// <summary>
        /// Each member numbers one schema step. The values must stay consecutive because
        /// GetDBVersion and UpdateDB step through them by casting integers. Every member above V0
        /// also needs a case in CheckDBVersion, or that version is never detected.
        /// </summary>
        public enum DB_VERSION
        {
            None = -1, // Para casos de B.D estar vazia
            V0 = 0, // A BD foi criada pela primeira vez na versao v11.6.0
            V1 = 1, //Adicionado o campo ValLctReg ao documento ctalan para guardar o valor do lancamento SEM RegPla
            V2 = 2, //Adicionado o campo DocEnviado ao documento ctalan para ajudar a controlar os valores a transferir 
            V3 = 3, //Adicionado o campo flags (state s; 128 - istxsensvat) ao documento tbl_terc
            V4 = 4, //Adicionado uma tabela nova TBL_CDU
            V5 = 5, //Adicionado o campo TBL_Terc.CliIsencIVA
            V6 = 6, /* criada tabela TBL_Users no base de dados logs */
            V7 = 7, /* Adicionado suporte às matriculas (NSAIDA e NENTRA)*/
            V8 = 8, /* Adicionado suporte autenticacao dos tipos de documentos, coluna flagAcesso da tabela TBL_TpDoc */
            V9 = 9, /* Alterado precisao de 15,3 para 15,5. maioririto dos campos */
            V10 = 10, /* aumentado string de design de 54 para 64 chars */
            V11 = 11, /* aumentado string de AI_PVenda de 30 para 40 chars */
            V12 = 12, /* adicionado campo preco de custo */
            V13 = 13, /* adicionado tabela de queries remotas, md5, sending tries */
            V14 = 14, /* remoção do campo Svc no RemoteQuery */
            V15 = 15, /* Chaves alternativas em tbl_Negoccio */
            V16 = 16, // Resize do campo OBS no DocCtaLan para 20 chars
            V17 = 17, // adicionado o campo anulado ao documento ctaccor
            V18 = 18, //alterada a dimensao do campo nome do tipo de situacao
            V19 = 19, // adicionado o campo artigos e serie no donumento
            V20 = 20, // Adicionado tabela para configurar o formato dos documentos
            V21 = 21, // Retirar a tabela que estava de exemplo, continua com o numero da versao superior por causa
            V22 = 22, // adicionado o campo QtdOffLine nos artigos "Limitar Quantidade Artigo em OFFLine"
            V23 = 23, // Tabela com os erros do sinc "Recolher os erros dos ficheiros de sincronizacao processados"
            V24 = 24, // Aumentar o campo obs do LCTCTACOR de 20 para 40 chars
            V25 = 25, // Incorporar suporte para assinaturas digitais em TP_DOC
            V26 = 26, // Adicionar campos "flags" na TBL_DOCFCH
            V27 = 27, // Adicionar campos "codigo de regularizacao" colocados em logs entre documentos
            V28 = 28, // Adicionar campos "QtdMed6" em TBL_Art
            V29 = 29, // Alterar campo "CodUnL" em TBL_UnL
            // assim que atinja a ultima versao actualizar estes campos
            LASTVERSION = 30
        }
        /// <summary>
        /// Target version for updates. It is the member just below LASTVERSION, which only serves
        /// as the exclusive upper bound of the scan in GetDBVersion, so adding a version means
        /// moving both.
        /// </summary>
        private const DB_VERSION LAST_DB_VERSION = DB_VERSION.V29;

        #region Construtor, Desctrutor
        private string m_FullDbPath = null;
        /// <summary>
        /// The open connection, shared by every probe and every table class object until Close sets
        /// it to null.
        /// </summary>
        private BD_Base m_db;
        #endregion
        #region Propriedades

        /// <summary>
        /// Stays null while nothing fails. On a failure UpdateDBToVersion copies in the failing
        /// table class's message, and UpdateDB then overwrites it with the number of the version
        /// that could not be reached.
        /// </summary>
        public string ErrMsg { get; private set; }
        #endregion
        #region Construtor

        /// <summary>
        /// A null or empty path throws ArgumentNullException and a missing file throws
        /// FileNotFoundException, both before any connection is made. Otherwise the connection is
        /// opened here and stays open for the life of the object.
        /// </summary>
        public CtrlDbVersion(string fulldbpath)
        {
            if (string.IsNullOrEmpty(fulldbpath))
                throw new ArgumentNullException("B.D inexistente.");
            if (!File.Exists(fulldbpath))
                throw new FileNotFoundException("B.D inexistente.");
            m_FullDbPath = fulldbpath;

            m_db = new BD_Base(m_FullDbPath);
            m_db.OpenConnection();
        }
        #endregion
        #region Fechar a Base de dados

        /// <summary>
        /// Disposes the connection once. A second call does nothing, because m_db is then null.
        /// </summary>
        public void Close()
        {
            if (m_db != null && !m_db.IsDisposed)
            {
                m_db.Dispose();
                m_db = null;
            }
        }
        #endregion
        #region Verificar e Actualizar a Base de dados

        /// <summary>
        /// Returns true when the file already is at LAST_DB_VERSION or when every missing step was
        /// applied. The version probe and all update steps run inside the transaction opened below,
        /// and EndTransaction receives the final value of res.
        /// </summary>
        public bool CheckAndUpdateDatabase()
        {
            bool res = false;
            try
            {
                m_db.BeginTransaction();
                DB_VERSION V = GetDBVersion();
                // res is set before the early return, so a file already at the latest version
                // still hands true to EndTransaction.
                res = V == LAST_DB_VERSION;
                if (res)
                    return true;
                // The assignment inside return sets res before the finally block runs, so
                // EndTransaction sees the update result; if anything throws, res stays false. V +
                // 1 on the enum gives the first missing step: a file detected as V27 gets V28 and
                // then V29.
                return (res = UpdateDB(V + 1));
            }
            finally
            {
                m_db.EndTransaction(res);
            }
        }
        #endregion
        #region Verificar se tabela tem campo

        /// <summary>
        /// Verificar se tabela tem campo
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="TableColumn"></param>
        /// <returns></returns>
        private bool ExistColumn(string TableName, string TableColumn)
        {
            // True when INFORMATION_SCHEMA.COLUMNS has at least one row for that table and column.
            // A missing table also gives false. The names go straight into the query text, so they
            // must be plain identifiers without quotes.
            bool ret = false;
            string qry = string.Format("SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='{0}' AND COLUMN_NAME='{1}';", TableName, TableColumn);
            using (SqlCeDataReader rdr = m_db.ExecReader(qry))
            {
                ret = rdr.Read();
                rdr.Close();
            }
            return ret;
        }
        

        /// <summary>
        /// True when any column anywhere in the database has precision 15 and scale 5. The query is
        /// not limited to one table, so a single such column is enough to mark V9.
        /// </summary>
        private bool CheckNumericTypeChanged()
        {
            bool ret = false;
            string qry = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE (NUMERIC_PRECISION = 15) AND (NUMERIC_SCALE = 5);";
            using (SqlCeDataReader rdr = m_db.ExecReader(qry))
            {
                ret = rdr.Read();
                rdr.Close();
            }
            return ret;
        }

        /// <summary>
        /// Marks V10: true only when TBL_Art.Design is declared with exactly 64 characters; any
        /// other length gives false.
        /// </summary>
        private bool CheckMaxLenDesignInTblArt()
        {
            bool ret = false;
            string qry = "SELECT CHARACTER_MAXIMUM_LENGTH FROM INFORMATION_SCHEMA.COLUMNS WHERE (TABLE_NAME='TBL_Art' AND COLUMN_NAME='Design');";
            ret = m_db.ExecuteScalar<int>(qry) == 64;
            return ret;
        }

        /// <summary>
        /// Verificar se tabela tipo situação o campo nome colocar 100 caracteres
        /// </summary>
        /// <returns></returns>
        private bool CheckMaxLenNomeInTblTipoSit()
        {
            bool ret = false;
            string qry = "SELECT CHARACTER_MAXIMUM_LENGTH FROM INFORMATION_SCHEMA.COLUMNS WHERE (TABLE_NAME='TBL_TipoSituacao' AND COLUMN_NAME='NomeTipoSit');";
            // An exact match is required, so a column longer than 100 also reads as not at V17.
            ret = m_db.ExecuteScalar<int>(qry) == 100;
            return ret;
        }
        #endregion
        #region Verificar se tabela exist
        /// <summary>
        /// Same row-exists test as ExistColumn, against INFORMATION_SCHEMA.TABLES.
        /// </summary>
        private bool ExistTable(string TableName)
        {
            bool ret = false;
            string qry = string.Format("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME='{0}';", TableName);
            using (SqlCeDataReader rdr = m_db.ExecReader(qry))
            {
                ret = rdr.Read();
                rdr.Close();
            }
            return ret;
        }
        #endregion
        #region Verificar se a tabela tem os campos correctos

        /// <summary>
        /// Returns true only when TBL_CtaLan.Obs is exactly 40 characters long. CheckDBVersion uses
        /// this as the marker for V15.
        /// </summary>
        private bool CheckCtaLanObsLen20()
        {
            bool ret = false;
            string qry = "SELECT CHARACTER_MAXIMUM_LENGTH FROM INFORMATION_SCHEMA.COLUMNS WHERE (TABLE_NAME = 'TBL_CtaLan') AND (COLUMN_NAME = 'Obs');";
            ret = m_db.ExecuteScalar<int>(qry) == 40;
            return ret;
        }
        /// <summary>
        /// Returns true only when TBL_CtaLan.Obs is exactly 1000 characters long. It is the marker
        /// for V23, so a file with the 40-character column answers false here.
        /// </summary>
        private bool CheckCtaLanObsLen40()
        {
            bool ret = false;
            string qry = "SELECT CHARACTER_MAXIMUM_LENGTH FROM INFORMATION_SCHEMA.COLUMNS WHERE (TABLE_NAME = 'TBL_CtaLan') AND (COLUMN_NAME = 'Obs');";
            ret = m_db.ExecuteScalar<int>(qry) == 1000;
            return ret;
        }

        /// <summary>
        /// Marker for V29, the latest version: true when TBL_UnL.CodUnL holds exactly 30
        /// characters.
        /// </summary>
        private bool CheckUnLCodUnL30()
        {
            bool ret = false;
            string qry = "SELECT CHARACTER_MAXIMUM_LENGTH FROM INFORMATION_SCHEMA.COLUMNS WHERE (TABLE_NAME = 'TBL_UnL') AND (COLUMN_NAME = 'CodUnL');";
            ret = m_db.ExecuteScalar<int>(qry) == 30;
            return ret;
        }

        /// <summary>
        /// Marker for V14: true when any index on TBL_Negociacoes covers the DtPVenda column.
        /// </summary>
        private bool CheckTBLNegoccPKFields()
        {
            bool ret = false;
            string qry = "SELECT * FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME='TBL_Negociacoes' AND COLUMN_NAME = 'DtPVenda';";
            using (SqlCeDataReader rdr = m_db.ExecReader(qry))
            {
                ret = rdr.Read();
                rdr.Close();
            }
            return ret;
        }
        #endregion
        #region Verificar qual a versao actual da base de dados
        /// <summary>
        /// Scans from the highest defined version, V29, downward and returns the first version
        /// whose marker is present. The result is the newest change found; older markers are not
        /// checked. V0 is accepted without a probe. Example: QtdMed6 exists but CodUnL is not 30
        /// characters, so V29 fails, V28 passes and V28 is returned.
        /// </summary>
        private DB_VERSION GetDBVersion()
        {
            for (int V = (int)DB_VERSION.LASTVERSION - 1; V >= 0; V--)
            {
                DB_VERSION v = (DB_VERSION)V;
                if (v == DB_VERSION.V0 || CheckDBVersion((DB_VERSION)V))
                    return (DB_VERSION)V;
            }
            return DB_VERSION.None;
        }
        /// <summary>
        /// Maps each version to the schema trace its update leaves behind. The default false covers
        /// V0, None and LASTVERSION.
        /// </summary>
        private bool CheckDBVersion(DB_VERSION V)
        {
            switch (V)
            {
                // The V1 and V2 markers are columns of TBL_CtaLan. If the table itself is missing,
                // both probes give false and the scan moves on to older versions.
                case DB_VERSION.V1: return ExistColumn("TBL_CtaLan", "ValLctReg");
                case DB_VERSION.V2: return ExistColumn("TBL_CtaLan", "DocEnviado");
                case DB_VERSION.V3: return ExistColumn("TBL_Terc", "Flags");
                case DB_VERSION.V4: return ExistTable("TBL_CDU");
                case DB_VERSION.V5: return ExistColumn("TBL_Terc", "CliIsencIVA");
                case DB_VERSION.V6: return ExistTable("TBL_Users");
                case DB_VERSION.V7: return ExistTable("TBL_TipoSituacao");
                case DB_VERSION.V8: return ExistColumn("TBL_TpDoc", "FlagAcesso");
                case DB_VERSION.V9: return CheckNumericTypeChanged();
                case DB_VERSION.V10: return CheckMaxLenDesignInTblArt();
                case DB_VERSION.V11: return ExistColumn("TBL_Art", "PrecoCusto");
                case DB_VERSION.V12: return ExistTable("TBL_RemoteQry");
                // V13 needs both conditions. Without the ExistTable test, a file lacking
                // TBL_RemoteQry would pass, because the Svc column is then absent too.
                case DB_VERSION.V13: return ExistTable("TBL_RemoteQry") && !ExistColumn("TBL_RemoteQry", "Svc");
                case DB_VERSION.V14: return CheckTBLNegoccPKFields();
                case DB_VERSION.V15: return CheckCtaLanObsLen20();
                case DB_VERSION.V16: return ExistColumn("TBL_DocFch", "Anulado");
                case DB_VERSION.V17: return CheckMaxLenNomeInTblTipoSit();
                case DB_VERSION.V18: return ExistColumn("TBL_Art", "QtdLog");
                case DB_VERSION.V19: return ExistColumn("TBL_Art", "Design01");
                case DB_VERSION.V20: return ExistTable("Config");
                case DB_VERSION.V21: return ExistColumn("TBL_Art", "QtdOffline");
                case DB_VERSION.V22: return ExistTable("ErrorSyncLog");
                case DB_VERSION.V23: return CheckCtaLanObsLen40();
                case DB_VERSION.V24: return ExistColumn("TBL_TpDoc", "PrefSign");
                case DB_VERSION.V25: return ExistColumn("TBL_DocFch", "Flags");
                case DB_VERSION.V26: return ExistColumn("TBL_DocFch", "CodRegul");
                case DB_VERSION.V27: return ExistTable("TBL_FormulaMovimentacaoArtigo");
                case DB_VERSION.V28: return ExistColumn("TBL_Art", "QtdMed6");
                case DB_VERSION.V29: return CheckUnLCodUnL30();
                default: return false;
            }
        }
        #endregion
        #region Actualizar a base de dados para uma nova versao
        /// <summary>
        /// Applies every step from initversion up to LAST_DB_VERSION inclusive and stops at the
        /// first that fails, leaving later steps unapplied. After a full run V equals
        /// LAST_DB_VERSION + 1, so the final test succeeds: initversion V28 runs V28 and V29 and
        /// ends with V = 30. If initversion is above LAST_DB_VERSION, the loop never runs and false
        /// is returned.
        /// </summary>
        private bool UpdateDB(DB_VERSION initversion)
        {
            int V;
            for (V = (int)initversion; V <= (int)LAST_DB_VERSION; V++)
                if (!UpdateDBToVersion((DB_VERSION)V))
                {
                    // V here is the target of the failing step. For example, moving from V27 fails
                    // with 28 if the first step is refused.
                    ErrMsg = "Erro ao actualizar a base de dados para a versão " + V;
                    return false;
                }
            if (V - 1 == (int)LAST_DB_VERSION)
                return true;
            return false;
        }
        /// <summary>
        /// Passes the same target version to each table class below, in a fixed order, all on the
        /// shared m_db connection that CheckAndUpdateDatabase opened a transaction on. Once one
        /// class returns false, updated stays false, every later block is skipped and ErrMsg holds
        /// that class's message. Each class object is created and disposed around its single call.
        /// </summary>
        private bool UpdateDBToVersion(DB_VERSION V)
        {
            bool updated = false;
            //TBL_Config
            using (TBLConfig dbConfig = new TBLConfig(m_db))
            {
                // TBLConfig runs first; its result seeds updated, which gates every block after
                // it.
                updated = dbConfig.UpdateDBToVersion(V);
                if (!updated)
                    ErrMsg = dbConfig.ErrMsg;
            }
            //TBL_Users
            if (updated)
                using (TBLUsers dbUsers = new TBLUsers(m_db))
                {
                    updated = dbUsers.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = dbUsers.ErrMsg;
                }
            //TBL_ErrorSyncLog
            if (updated)
                using (TBLErrorSyncLog dbErrorSyncLog = new TBLErrorSyncLog(m_db))
                {
                    updated = dbErrorSyncLog.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = dbErrorSyncLog.ErrMsg;
                }
            //TBL_Situacao
            if (updated)
                using (TBLTipoSituacao dbSit = new TBLTipoSituacao(m_db))
                {
                    updated = dbSit.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = dbSit.ErrMsg;
                }
            //TBL_Art
            if (updated)
                using (TBLArt art = new TBLArt(m_db))
                {
                    updated = art.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = art.ErrMsg;
                }
            //TBL_ArtGroup
            if (updated)
                using (TBLArtGroup artg = new TBLArtGroup(m_db))
                {
                    updated = artg.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = artg.ErrMsg;
                }
            //TBL_Art Variantes
            if (updated)
                using (TBLArtAgr arta = new TBLArtAgr(m_db))
                {
                    updated = arta.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = arta.ErrMsg;
                }
            //TBL_UnL
            if (updated)
                using (TBLUnL db = new TBLUnL(m_db))
                {
                    updated = db.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = db.ErrMsg;
                }
            //TBL_Terc
            if (updated)
                using (TBLTerc db = new TBLTerc(m_db))
                {
                    updated = db.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = db.ErrMsg;
                }
            //TBL_TercMoradasAlt
            if (updated)
                using (TBLTercMoradasAlt db = new TBLTercMoradasAlt(m_db))
                {
                    updated = db.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = db.ErrMsg;
                }
            //TBL_MatDscnt
            if (updated)
                using (TBLMatDscnt db = new TBLMatDscnt(m_db))
                {
                    updated = db.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = db.ErrMsg;
                }
            //TBL_PrecoArtNeg
            if (updated)
                using (TBLNegccArtCli dbpan = new TBLNegccArtCli(m_db))
                {
                    updated = dbpan.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = dbpan.ErrMsg;
                }
            //TBL_TpDoc
            if (updated)
                using (TBLTpDoc db = new TBLTpDoc(m_db))
                {
                    updated = db.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = db.ErrMsg;
                }
            //TBL_DocFch
            if (updated)
                using (TBLDocHdr db = new TBLDocHdr(m_db))
                {
                    updated = db.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = db.ErrMsg;
                }
            //TBL_DocLan
            if (updated)
                using (TBLDocLan db = new TBLDocLan(m_db))
                {
                    updated = db.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = db.ErrMsg;
                }
            //TBL_DocLanAgr
            if (updated)
                using (TBLDocLanAgr db = new TBLDocLanAgr(m_db))
                {
                    updated = db.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = db.ErrMsg;
                }
            //TBL_CtaCorrente
            if (updated)
                using (TBLCtaLan db = new TBLCtaLan(m_db))
                {
                    updated = db.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = db.ErrMsg;
                }
            //TBL_EnumsDiversos
            if (updated)
                using (TBLEnumsDiversos db = new TBLEnumsDiversos(m_db))
                {
                    updated = db.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = db.ErrMsg;
                }
            //TBL_CDU
            if (updated)
            {
                using (TBLCDU db = new TBLCDU(m_db))
                {
                    updated = db.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = db.ErrMsg;
                }
            }
            //TBL_DocObs
            if (updated)
            {
                using (TBLDocObs db = new TBLDocObs(m_db))
                {
                    updated = db.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = db.ErrMsg;
                }
            }
            //TBL_RemoteQry
            if (updated)
            {
                using (TBLRemoteQry db = new TBLRemoteQry(m_db))
                {
                    updated = db.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = db.ErrMsg;
                }
            }
            // TBL_ListTablCli
            if (updated)
            {
                using (TBLListTablCli db = new TBLListTablCli(m_db))
                {
                    updated = db.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = db.ErrMsg;
                }
            }
            // TBL_ListCli
            if (updated)
            {
                using (TBLListCli db = new TBLListCli(m_db))
                {
                    updated = db.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = db.ErrMsg;
                }
            }
            // TBL_FormulaMovimentacaoArtigo
            if (updated)
            {
                // Last in the list; its table is also the marker CheckDBVersion uses for V27.
                using (TBLFormulaMovimentacaoArtigo db = new TBLFormulaMovimentacaoArtigo(m_db))
                {
                    updated = db.UpdateDBToVersion(V);
                    if (!updated)
                        ErrMsg = db.ErrMsg;
                }
            }

            // True only when every class in the list accepted V.
            return updated;
        }
        #endregion
    }
}
