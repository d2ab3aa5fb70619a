/*
 * Reads and writes inventory count data in a SQL Server Compact database: article count rows in
 * TBL_RecInv and their detail rows (serial number, lot, expiry) in TBL_DtInv. Writes fill reusable
 * parameter arrays from an FTBLRecInv or FTBLDtInv item and hand the query text built by the base
 * class to ExecNonQuery, treating a result of 0 as success. Reads run a query from
 * Queries.SELECT_Queries, copy the first row into an item or value, and show any read error in a
 * message box instead of throwing. Removal and reset work per inventory number, with the sign of
 * NrLinha telling rows apart.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlServerCe;

using Queries = TI_PDA.BD.Queries;
using TI_PDA.BD;
using TI_PDA.MsgBox;
using TI_PDA.Util;

namespace MelnoVex.BD
{
    /// <summary>
    /// Query building, execution, existence checks and row counts come from BDGestBase; this class
    /// only supplies table names, columns and parameter values.
    /// </summary>
    public class BDGest : TI_PDA.BD.BDGestBase
    {
        /// <summary>
        /// DB_NO_ERROR is 0, the same ExecNonQuery result that the methods below treat as success.
        /// </summary>
        public enum DBOperationResult { DB_NO_ERROR = 0 }

        #region Fields

        // INSERT QUERIES
        private SqlCeParameter[] m_RecInvSqlParams = { new SqlCeParameter("@NrInv", ""),
                                                        new SqlCeParameter("@NrLinha", ""),
                                                       new SqlCeParameter("@AI_Art", ""), 
                                                       new SqlCeParameter("@Exist", ""),
                                                       new SqlCeParameter("@ExistAlt", ""), 
                                                       new SqlCeParameter("@Qtd", ""), 
                                                       new SqlCeParameter("@QtdAlt", ""),
                                                       new SqlCeParameter("@Obs", "") };

        /// <summary>
        /// Shared by InsertIntoTblDtInv and Update_TBL_DtInv; both overwrite all nine values before
        /// running, so values left over from an earlier call never reach the database.
        /// </summary>
        private SqlCeParameter[] m_DtInvSqlparams = {  new SqlCeParameter("@NrDt", ""), 
                                                        new SqlCeParameter("@AI_Inv", ""),
                                                     new SqlCeParameter("@NrSerie", ""), 
                                                     new SqlCeParameter("@Lote", ""),
                                                     new SqlCeParameter("@DtVal", ""), 
                                                     new SqlCeParameter("@Exist", ""),
                                                     new SqlCeParameter("@ExistAlt", ""), 
                                                     new SqlCeParameter("@Qtd", ""),
                                                     new SqlCeParameter("@QtdAlt", "") };

        // UPDATE QUERIES
        private SqlCeParameter[] m_RecInvUpdateSqlParams = {new SqlCeParameter("@NrLinha", ""),
                                                        new SqlCeParameter("@Exist", ""),
                                                        new SqlCeParameter("@ExistAlt", ""),
                                                        new SqlCeParameter("@Qtd", ""), 
                                                        new SqlCeParameter("@QtdAlt", ""),
                                                        new SqlCeParameter("@Obs", "") };

        /// <summary>
        /// Each SET entry lines up by position and name with m_RecInvUpdateSqlParams, so adding a
        /// column means adding it to both arrays.
        /// </summary>
        private string[] m_RecInvSET = { "NrLinha=@NrLinha", "Exist=@Exist", "ExistAlt=@ExistAlt",
                                         "Qtd=@Qtd", "QtdAlt=@QtdAlt", "Obs=@Obs" };

        /// <summary>
        /// Matches m_DtInvSqlparams entry for entry; the update therefore also rewrites NrDt and
        /// AI_Inv, the columns that identify the row.
        /// </summary>
        private string[] m_DtInvSET = { "NrDt=@NrDt", "AI_Inv=@AI_Inv", "NrSerie=@NrSerie", "Lote=@Lote",
                                        "DtVal=@DtVal", "Exist=@Exist","ExistAlt=@ExistAlt", "Qtd=@Qtd",
                                        "QtdAlt=@QtdAlt" };
        #endregion

        public BDGest()
        {
        }

        public BDGest(string conpath): base(conpath)
        {
        }

        #region INSERT

        /// <summary>
        /// Returns -2 when the article check is requested and fails, -1 when the insert fails, and
        /// otherwise the identity value produced by the insert.
        /// </summary>
        public int InsertIntoTblInv(FTBLRecInv item, bool chekArtInTblArt)
        {
            if (chekArtInTblArt)
                if (!CheckExistencia(Queries.SELECT_Queries.ExisteArtigo(item.AI_Art), false))
                    return -2;

            m_RecInvSqlParams[0].Value = item.NrInv;
            m_RecInvSqlParams[1].Value = item.NrLinha;
            m_RecInvSqlParams[2].Value = item.AI_Art;
            m_RecInvSqlParams[3].Value = item.Exist;
            m_RecInvSqlParams[4].Value = item.ExistAlt;
            m_RecInvSqlParams[5].Value = item.Qtd;
            m_RecInvSqlParams[6].Value = item.QtdAlt;
            // An empty or null observation is stored as NULL rather than as an empty string.
            m_RecInvSqlParams[7].Value = !string.IsNullOrEmpty(item.Obs) ? item.Obs : System.DBNull.Value;

            // @@IDENTITY is read right after the insert so that it returns the AI_Inv just
            // generated; any other insert in between would change it.
            if ( ExecNonQuery(CreateInsertQuery("TBL_RecInv", m_RecInvSqlParams), m_RecInvSqlParams, true) == 0 )
                return GetTblID("SELECT @@IDENTITY");

            return -1;
        }

        public int InsertIntoTblDtInv(FTBLDtInv item)
        {
            m_DtInvSqlparams[0].Value = item.NrDt;
            m_DtInvSqlparams[1].Value = item.AI_Inv;
            m_DtInvSqlparams[2].Value = item.NrSerie;
            m_DtInvSqlparams[3].Value = item.Lote;
            m_DtInvSqlparams[4].Value = item.DtVal;
            m_DtInvSqlparams[5].Value = item.Exist;
            m_DtInvSqlparams[6].Value = item.ExistAlt;
            m_DtInvSqlparams[7].Value = item.Qtd;
            m_DtInvSqlparams[8].Value = item.QtdAlt;

            // Returns the raw ExecNonQuery result, not a new id, unlike InsertIntoTblInv.
            return ExecNonQuery(CreateInsertQuery("TBL_DtInv", m_DtInvSqlparams), m_DtInvSqlparams, true);
        }
        #endregion

        #region UPDATE
        public int Update_TBL_RecInv(FTBLRecInv itIv)
        {
            m_RecInvUpdateSqlParams[0].Value = itIv.NrLinha;
            m_RecInvUpdateSqlParams[1].Value = itIv.Exist;
            m_RecInvUpdateSqlParams[2].Value = itIv.ExistAlt;
            m_RecInvUpdateSqlParams[3].Value = itIv.Qtd;
            m_RecInvUpdateSqlParams[4].Value = itIv.QtdAlt;
            m_RecInvUpdateSqlParams[5].Value = !string.IsNullOrEmpty(itIv.Obs) ? itIv.Obs : System.DBNull.Value;

            // The row is found by AI_Inv, written into the WHERE text rather than passed as a
            // parameter; NrInv and AI_Art are never changed by this update.
            string[] whereCls = { "AI_Inv=" + itIv.AI_Inv };
            string qry = CreateUpdateQuery("TBL_RecInv", m_RecInvSET, whereCls);

            return ExecNonQuery(qry, m_RecInvUpdateSqlParams, true);
        }

        public int Update_TBL_DtInv(FTBLDtInv dtiv, short old_nrDt)
        {
            m_DtInvSqlparams[0].Value = dtiv.NrDt;
            m_DtInvSqlparams[1].Value = dtiv.AI_Inv;
            m_DtInvSqlparams[2].Value = dtiv.NrSerie;
            m_DtInvSqlparams[3].Value = dtiv.Lote;
            m_DtInvSqlparams[4].Value = dtiv.DtVal;
            m_DtInvSqlparams[5].Value = dtiv.Exist;
            m_DtInvSqlparams[6].Value = dtiv.ExistAlt;
            m_DtInvSqlparams[7].Value = dtiv.Qtd;
            m_DtInvSqlparams[8].Value = dtiv.QtdAlt;

            // The row is matched on its old NrDt, so the caller can give the detail a new NrDt in
            // dtiv and still hit the existing row.
            string[] whereCls = { "AI_Inv=" + dtiv.AI_Inv, "NrDt=" + old_nrDt};
            string qry = CreateUpdateQuery("TBL_DtInv", m_DtInvSET, whereCls);

            return ExecNonQuery(qry, m_DtInvSqlparams, true);
        }
        #endregion

        public int CheckArtEmInventariacao(FTBLRecInv item)
        {
            return CheckArtEmInventariacao(item.AI_Art);
        }

        /// <summary>
        /// Returns the first column of the first row as an int, or -1 when no reader comes back,
        /// the query yields no row, or the value cannot be read as Int32.
        /// </summary>
        public int CheckArtEmInventariacao(int aiArt)
        {
            using (SqlCeDataReader rd = ExecReaderQuery(Queries.SELECT_Queries.ArtEmInventariacao(aiArt), true))
            {
                if (rd != null && rd.Read())
                {
                    int ret = -1;

                    try
                    {
                        ret = rd.GetInt32(0);
                    }
                    catch (Exception ex)
                    {
                        ShowMsgBox.ShowErr(ex.Message);
                    }
                    finally
                    {
                        rd.Close();
                        rd.Dispose();
                    }

                    return ret;
                }
            }

            return -1;
        }

        public int RemoveInventario(int nrInv, int estadocontagem)
        {
            // Remove TBL_RecInv
            string clausula = "";
            // 1 keeps only rows with positive NrLinha, -1 only negative ones, and any other value
            // (RollBack passes 0) adds no filter, so every row of the inventory goes. Example:
            // nrInv 5 with 1 gives the condition "NrInv=5  AND NrLinha>0".
            switch (estadocontagem)
            {
                case 1: clausula = string.Format(" AND {0}>0", "NrLinha");
                    break;
                case -1: clausula = string.Format(" AND {0}<0", "NrLinha");
                    break;
            }

            string qry = RemoveFromTbl("TBL_RecInv", new string[] { string.Format("{0}={1} {2}", "NrInv", nrInv, clausula) });

            return ExecNonQuery(qry, true); 
        }

        /// <summary>
        /// Runs three statements in order and stops with -1 if the first or second does not return
        /// 0; otherwise returns the result of the last delete.
        /// </summary>
        public int RemoveInventarioCascade(int nrInv) 
        {
            // REMOVE FROM DTINV
            string qry = string.Format(   "SELECT D.{5} FROM {0} R INNER JOIN {1} D ON R.{2}=D.{6} AND R.{3}={4} " + 
                                            "AND D.{5}>0",
                                        "TBL_RecInv", "TBL_DtInv", "AI_Inv", "NrInv", nrInv, "NrDt", "AI_Inv");

            // First step: deletes every TBL_DtInv row whose NrDt equals a positive NrDt of a
            // detail joined to a TBL_RecInv row of this inventory.
            string nstrQry = string.Format("DELETE FROM {0} WHERE {1} IN ({2});", "TBL_DtInv", "NrDt", qry);

            if ( ExecNonQuery(nstrQry, true) == 0)
            {
                // UPDATE TBL_RecInv
                qry = string.Format( "SELECT D.{2} FROM {0} R INNER JOIN {1} D ON R.{5}=D.{2} AND R.{3}={4} " +
                                        "AND {6}>0",
                                    "TBL_RecInv", "TBL_DtInv", "AI_Inv", "NrInv", nrInv, "AI_Inv", "NrLinha");

                // Second step: for rows of this inventory with positive NrLinha that still have a
                // joined detail, NrLinha is negated (4 becomes -4), Qtd, QtdAlt and ExistAlt go to
                // 0 and Obs is emptied.
                nstrQry = string.Format("UPDATE {0} SET {1}=(-1)*{1},{2}=0,{3}=0,{4}=0,{5}='' WHERE {6} IN ({7});",
                                        "TBL_RecInv", "NrLinha", "Qtd", "QtdAlt", "ExistAlt", "Obs", "AI_Inv", qry);

                // REMOVE FROM TBLRECINV
                if ( ExecNonQuery(nstrQry, true) == 0)
                {
                    // Third step: deletes the inventory's rows with NrLinha above 0; rows negated
                    // in the second step now have a negative NrLinha and are kept.
                    nstrQry = RemoveFromTbl("TBL_RecInv", new string[] { string.Format( "{0}={1} AND {2}>0", 
                        "NrInv", nrInv, "NrLinha") });

                    return ExecNonQuery(nstrQry, true);
                }
            }

            return -1;
        }

        public int RollBack(int nrInv)
        {
            // Estado 0 hits no case in RemoveInventario, so every TBL_RecInv row of the inventory
            // is deleted, whatever the sign of NrLinha.
            return this.RemoveInventario(nrInv, 0);
        }

        public int RemoveArtWithFlagToDelete()
        {
            return 0;
        }

        public bool ExisteLinhasNaoCont(int nrinv)
        {
            return CheckExistencia(Queries.SELECT_Queries.ExisteLinhasNaoCont(nrinv), true);
        }

        public bool ExisteInventario()
        {
            return CheckExistencia(Queries.SELECT_Queries.ExisteInventario(), true);
        }

        public bool ExisteInventario(short nrinv)
        {
            return CheckExistencia(Queries.SELECT_Queries.ExisteInventario(nrinv), true);
        }

        public bool ExisteContagem(int nrinv)
        {
            return CheckExistencia(Queries.SELECT_Queries.ExisteContagem(nrinv), true);
        }

        #region Select
        /// <summary>
        /// Returns null when no reader comes back, when no row matches, or when any column fails to
        /// convert; the error is shown to the user first.
        /// </summary>
        public FTBLRecInv GetRecInvInfo(int aiArt, short nrinv)
        {
            FTBLRecInv item = null;

            using (SqlCeDataReader rd = ExecReaderQuery(Queries.SELECT_Queries.GetTBL_RecInv(nrinv, aiArt), true))
            {
                if (rd == null)
                    return null;

                try
                {
                    if (rd.Read())
                    {
                        item = new FTBLRecInv();
                        item.AI_Inv = Convert.ToInt32(rd["AI_Inv"]);
                        item.AI_Art = Convert.ToInt32(rd["AI_Art"]);
                        item.NrInv = Convert.ToInt16(rd["NrInv"]);
                        item.NrLinha = Convert.ToInt16(rd["NrLinha"]);
                        item.Exist = convert.ToDouble(rd["Exist"]);
                        item.ExistAlt = Convert.ToInt32(rd["ExistAlt"]);
                        item.Qtd = convert.ToDouble(rd["Qtd"]);
                        item.QtdAlt = Convert.ToInt32(rd["QtdAlt"]);
                        item.Obs = rd["Obs"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    ShowMsgBox.ShowErr(ex.Message);
                    item = null;
                }
                finally
                {
                    if (rd != null)
                    {
                        rd.Close();
                        rd.Dispose();
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Returns 0 when the aggregate is NULL (no rows), -1 when no reader or row comes back or
        /// the value does not fit Int32 and then Int16, otherwise the value itself.
        /// </summary>
        private short GetNextNrLinha(string qry)
        {
            using (SqlCeDataReader rd = ExecReaderQuery(qry, true))
            {
                if (rd != null && rd.Read())
                {
                    short ret = 0;
                    try
                    {
                        ret = rd.IsDBNull(0) ? (short)0 : Convert.ToInt16(rd.GetInt32(0));
                    }
                    catch (Exception ex)
                    {
                        ShowMsgBox.ShowErr("GetNextNrLinha\n\n" + ex.Message);
                        ret = -1;
                    }
                    finally
                    {
                        rd.Close();
                        rd.Dispose();
                    }

                    return ret;
                }
            }

            return -1;
        }

        /// <summary>
        /// -1 from GetNextNrLinha becomes an exception; 0 (empty table) gives 1; any other value
        /// gives that value plus one, so a maximum of 7 yields 8.
        /// </summary>
        public short GetTBLRecInvNextMaxAbsNrLinha()
        {
            short nextnrlinha = GetNextNrLinha(Queries.SELECT_Queries.GetTBL_MaxAbsNrLinha("TBL_RecInv", "NrLinha"));
            if (nextnrlinha == -1)
                throw new Exception("Erro ao obter o proximo número de linha");
            if (nextnrlinha != 0)
                return ++nextnrlinha;
            return 1;
        }

        /// <summary>
        /// Same rule as the TBL_RecInv version, applied to NrDt of TBL_DtInv.
        /// </summary>
        public short GetTBLRecDtInvNextMaxAbsNrLinha()
        {
            short nextnrlinha = GetNextNrLinha(Queries.SELECT_Queries.GetTBL_MaxAbsNrLinha("TBL_DtInv", "NrDt"));
            if (nextnrlinha == -1)
                throw new Exception("Erro ao obter o proximo número de linha");
            if (nextnrlinha != 0)
                return ++nextnrlinha;
            return 1;
        }

        /// <summary>
        /// Returns null when no reader comes back or no row matches. A conversion error is shown,
        /// but item is not reset, so the fields filled before the failing one are still returned.
        /// </summary>
        private FTBLDtInv GetRecDtInvInfo(string qry)
        {
            FTBLDtInv item = null;

            using (SqlCeDataReader rd = ExecReaderQuery(qry, true))
            {
                if (rd == null)
                    return null;

                try
                {
                    if (rd.Read())
                    {
                        item = new FTBLDtInv();
                        item.AI_Inv = Convert.ToInt32(rd["AI_Inv"]);
                        item.NrDt = Convert.ToInt16(rd["NrDt"]);
                        item.NrSerie = rd["NrSerie"].ToString();
                        item.Lote = rd["Lote"].ToString();
                        item.DtVal = Convert.ToInt32(rd["DtVal"]);
                        item.Exist = convert.ToDouble(rd["Exist"]);
                        item.ExistAlt = Convert.ToInt32(rd["ExistAlt"]);
                        item.Qtd = convert.ToDouble(rd["Qtd"]);
                        item.QtdAlt = Convert.ToInt32(rd["QtdAlt"]);
                    }
                }
                catch (Exception ex)
                {
                    ShowMsgBox.ShowErr(ex.Message);
                }
                finally
                {
                    if (rd != null)
                    {
                        rd.Close();
                        rd.Dispose();
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// The three lookups below differ only in the column, lot, serial number or expiry, used
        /// with aiInv to pick the detail row.
        /// </summary>
        public FTBLDtInv GetRecDtInvInfo_Lote(int aiInv, string lote)
        {
            return GetRecDtInvInfo(Queries.SELECT_Queries.GetTBL_DtInv_Lote(aiInv, lote));
        }

        public FTBLDtInv GetRecDtInvInfo_NrSerie(int ai_inv, string nserie)
        {
            return GetRecDtInvInfo(Queries.SELECT_Queries.GetTBL_DtInv_NrSerie(ai_inv, nserie));
        }

        public FTBLDtInv GetRecDtInvInfo_DtVal(int ai_inv, int dtVal)
        {
            return GetRecDtInvInfo(Queries.SELECT_Queries.GetTBL_DtInv_DtVal(ai_inv, dtVal));
        }

        /// <summary>
        /// Collects the first column of every row as a boxed int; if reading fails partway, the
        /// message is shown and the ids read so far are returned.
        /// </summary>
        public ArrayList GetRecInvIrregularArts(int nrInv)
        {
            ArrayList ret = null;

            using (SqlCeDataReader rd = ExecReaderQuery(Queries.SELECT_Queries.GetRecInvIrregularAiArts(nrInv), true))
            {
                try
                {
                    ret = new ArrayList();

                    while (rd.Read())
                        ret.Add(rd.GetInt32(0));
                }
                catch (Exception ex)
                {
                    ShowMsgBox.ShowErr(ex.Message);
                }
                finally
                {
                    if (rd != null)
                    {
                        rd.Close();
                        rd.Dispose();
                    }
                }

                return ret;
            }
        }

        #endregion

        #region CONT
        public int CountRowsTblRecInv()
        {
            // Counts TBL_RecInv rows across all inventories through the base class, keyed on
            // AI_Inv.
            return CountRowsTbl(null, "TBL_RecInv", "AI_Inv", false);
        }

        public int CountRowsTblRecInv(int nrInv)
        {
            // Counting for one inventory uses a prebuilt query instead of the table and column
            // form.
            return CountRowsTbl(Queries.SELECT_Queries.CountRows__TBLRecInv(nrInv));
        }

        public int CountRowsTblRecDtInv()
        {
            return CountRowsTbl(null, "TBL_DtInv", "NrDt", false);

        }
        #endregion

        #region INVENTARIO - RESET
        /// <summary>
        /// Resets the inventory's TBL_RecInv rows, then resets TBL_DtInv for the AI_Inv range
        /// spanned by those rows; returns -1 if the first update fails or no range can be read.
        /// </summary>
        public int ResetRecInv(int nrInv, bool nlinhapositivo) 
        {
            if (  ExecNonQuery(Queries.UPDATE_Queries.ResetRecInv(nrInv, 0, nlinhapositivo), true) == 0 )
            {
                // The array created here is replaced straight away by the result of
                // GetMinMaxAI_Inv, which may be null.
                int[] aiInvAux = new int[2];
                aiInvAux = GetMinMaxAI_Inv(nrInv);
                if (aiInvAux != null)
                    return ResetDtInv(aiInvAux[0], aiInvAux[1], nlinhapositivo);
            }

            return -1;
        }

        /// <summary>
        /// Resets one TBL_RecInv row and then its details; -1 means the first update did not return
        /// 0 and the details were left alone.
        /// </summary>
        public int ResetRecInv(int nrInv, int ai_inv, bool nlinhapositivo)
        {
            int result = ExecNonQuery(Queries.UPDATE_Queries.ResetRecInv(nrInv, ai_inv, nlinhapositivo), true);

            if (result == 0)
                return ResetDtInv(ai_inv, nlinhapositivo);
            
            return -1;
        }

        /// <summary>
        /// resets tbl_dtinv
        /// </summary>
        /// <param name="minAi_inv">all ai's >= then this value</param>
        /// <param name="maxAi_inv">all ai's &lt;= than this value</param>
        public int ResetDtInv(int minAi_inv, int maxAi_inv, bool nlinhapositivo)
        {
            return ExecNonQuery(Queries.UPDATE_Queries.ResetDtInv(minAi_inv, maxAi_inv, nlinhapositivo), true);
        }

        public int ResetDtInv(int ai_inv, bool nlinhapositivo)
        {
            // Passes an NrDt of 0 to the same query builder that the NrDt overload uses.
            return ExecNonQuery(Queries.UPDATE_Queries.ResetDtInv(ai_inv, (short)0, nlinhapositivo), true);
        }

        public int ResetDtInv(int ai_inv, short nrDt, bool nlinhapositivo)
        {
            return ExecNonQuery(Queries.UPDATE_Queries.ResetDtInv(ai_inv, nrDt, nlinhapositivo), true);
        }

        /// <summary>
        /// Returns {min, max} of AI_Inv for the inventory, for example {10, 14}; returns null when
        /// no reader or row comes back, when either value is NULL (no rows), or when reading fails.
        /// </summary>
        public int[] GetMinMaxAI_Inv(int nrInv)
        {
            int[] ret = null;

            using (SqlCeDataReader rd = ExecReaderQuery(Queries.SELECT_Queries.GetTBL_RecInvMinMaxAI_Inv(nrInv), true))
            {

                if (rd != null && rd.Read())
                {
                    try
                    {
                        ret = new int[2] {-1, -1};
                        ret[0] = rd.IsDBNull(0) ? -1 : rd.GetInt32(0);
                        ret[1] = rd.IsDBNull(1) ? -1 : rd.GetInt32(1);

                        // -1 marks a missing value, so a real AI_Inv of -1 would also make the
                        // result null.
                        if (ret[0] == -1 || ret[1] == -1)
                            ret = null;
                    }
                    catch (Exception ex)
                    {
                        ShowMsgBox.ShowErr(ex.Message);
                        ret = null;
                    }
                    finally
                    {
                        rd.Close();
                        rd.Dispose();
                    }
                }

                return ret;
            }
        }
        #endregion
    }
}
