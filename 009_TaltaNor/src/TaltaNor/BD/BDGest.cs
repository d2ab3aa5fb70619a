/*
 * Reads and writes three SQL Server CE tables: document headers in TBL_DocHdr, collection records
 * in TBL_Recolha (each tied to a header through AI_Doc) and their detail rows in TBL_DtlhEV (each
 * tied to a record through AI_Rec). The key each insert returns is what the next level's item
 * carries, so a header is created before its records and a record before its details. Inserts,
 * updates and deletes hand a table name, condition strings and a SqlCeParameter array to query
 * builders inherited from BDGestBase. Inserts then read the new key back with GetLastTblID.
 * Lookups take only the first row a query yields and map it into FTBLRecEV or FTBLDtEV objects.
 * Read errors are shown through ShowMsgBox and turned into null, -1 or false rather than thrown.
 */
using System;
using System.Data.SqlServerCe;
using System.Collections;

using TI_PDA.BD;
using TI_PDA.BD.Queries;
using TI_PDA.Util;
using TI_PDA.MsgBox;


namespace TaltaNor.BD
{
    /// <summary>
    /// Every ExecReaderQuery and ExecNonQuery call in this class passes true as its last argument;
    /// what that flag does is decided in BDGestBase.
    /// </summary>
    public class BDGest : BDGestBase
	{

		#region metodos simples

        public BDGest()
            : base()
        {
        }

        /// <summary>
        /// Passes the connection path straight to the base class; the parameterless constructor
        /// leaves the connection to the base default.
        /// </summary>
        public BDGest(string conpath)
            : base(conpath)
        {
        }

        // --------------------------------------------
		// Verifica se existem dados na tabela
		// --------------------------------------------

        private bool ExisteDadosNaTbl(string TblName, string qry)
		{
            // ExecReaderQuery may return null, which counts as "no data"; otherwise one successful
            // Read is enough for true, so the query only has to produce some row when a match
            // exists.
            using (SqlCeDataReader rdr = ExecReaderQuery(qry, true))
            {

                if (rdr != null && rdr.Read())
                {
                    rdr.Close();
                    return true;
                }

                return false;
            }
		}
#endregion
        #region metodos com acesso a base de Dados

		// --------------------------------------------
		// Nr de registos existentes nas tabelas
		// --------------------------------------------	
        public int CountRowsTblRec()
		{
            // The three-argument counts name a table and its key column and leave the base class
            // to build the query; the null first argument and the false flag are passed through
            // unchanged.
            return CountRowsTbl(null, "TBL_Recolha", "AI_Rec", false);
		}

        public int CountRowsTblRec(int aidoc)
        {
            // Unlike the parameterless overload, this one counts only through a prebuilt query
            // scoped to the given document.
            return base.CountRowsTbl(SELECT_Queries.CountRows__TBLRecEV(aidoc));
        }

        public int CountRowsTblRecDtEV()
        {
            return CountRowsTbl(null, "TBL_DtlhEV", "NrDt", false);
        }

        public int CountRowsTblDocHdr()
        {
            return CountRowsTbl(null, "TBL_DocHdr", "AI_Doc", false);
        }

        // --------------------------------------------
        // Verifica se a tabela é vazia
        // --------------------------------------------
        public int IsTBLEmpty(string TblName)
        {
            // Returns the int from the base CountRowsTbl unchanged, not a bool, so the caller
            // decides how to read it.
            return CountRowsTbl(TblName, true);
        }

        // --------------------------------------------
        // Verifica se ja existe dados na tabela
        // --------------------------------------------
        public bool ExisteRecolhaEV(int aiDoc)
        {
            // True as soon as the query for this document yields a row; the parameterless overload
            // below uses the query variant that takes no document.
            return ExisteDadosNaTbl("TBL_Recolha", SELECT_Queries.ExisteRecolha(aiDoc));
        }

        public bool ExisteRecolhaEV()
        {
            return ExisteDadosNaTbl("TBL_Recolha", SELECT_Queries.ExisteRecolha());
        }

        // --------------------------------------------
		// Devolve o ultimo ID inserido na Tabela
		// --------------------------------------------
        public int GetLastTblID(string tblName, string Id)
		{
            // Reads column 0 of the first row as an int. It yields -1 when the reader is null,
            // when there is no row, or when GetInt32 throws, for example on a DBNull value.
            using (SqlCeDataReader rdr = ExecReaderQuery(SELECT_Queries.GetLastIdFromTBL(tblName, Id), true))
            {
                if (rdr == null) return -1;

                if (rdr.Read())
                {
                    // Starts at -1 so that a failed GetInt32 still leaves the error value to
                    // return after the message is shown.
                    int lastId = -1;
                    try
                    {
                        lastId = rdr.GetInt32(0);
                        
                    }
                    catch (Exception ex)
                    {
                        ShowMsgBox.ShowErr(ex.Message);
                    }
                    finally
                    {
                        rdr.Close();
                    }

                    return lastId;
                }
            }

			return -1;
		}

        // --------------------------------------------
        // Criar Cabeçalho de um documento
        // --------------------------------------------
        public int CreateDocHeader(Int16 tpDoc, string Obs)
        {
            // The -1 in the id slot is never sent to the database, because InsertIntoTblDocHeader
            // builds parameters only from TpDoc and Obs. The result is the new AI_Doc, or -1 on
            // failure.
            FTBLDocHdr newHeader = new FTBLDocHdr(-1, tpDoc, Obs);
            return InsertIntoTblDocHeader(newHeader);
        }
        

        // --------------------------------------------
        // Inserir Cabeçalho do Doc na BD
        // --------------------------------------------

        public int InsertIntoTblDocHeader(FTBLDocHdr item)
        {

            // CreateInsertQuery receives only the table name and this array. A null or empty Obs
            // is sent as DBNull, so the column holds NULL rather than an empty string.
            SqlCeParameter[] ps = { new SqlCeParameter("@TpDoc", item.TpDoc),
                                    new SqlCeParameter("@Obs",(string.IsNullOrEmpty(item.Obs) ? DBNull.Value : item.Obs))
                                  };

            // A 0 from ExecNonQuery is treated as success, and only then is the newest AI_Doc read
            // back in a separate query; any other result gives -1 without reading anything.
            if (ExecNonQuery(CreateInsertQuery("TBL_DocHdr", ps), ps, true) == 0)
                return GetLastTblID("TBL_DocHdr", "AI_Doc");
            else
                return -1;
        }


        // --------------------------------------------
        // Inserir Registo na Tabela de Recolhas E.V
        // --------------------------------------------
        public int InsertIntoTblRecolhaEV(FTBLRecEV item)
        {
  
            // The record carries the parent header's AI_Doc, so that header must already exist and
            // its key must come from CreateDocHeader or InsertIntoTblDocHeader. Obs follows the
            // same rule: empty becomes NULL.
            SqlCeParameter[] ps = { new SqlCeParameter("@AI_Doc", item.AI_Doc),
                                    new SqlCeParameter("@AI_Art", item.AI_Art),
                                    new SqlCeParameter("@Qtd", item.Qtd),
                                    new SqlCeParameter("@QtdAlt", item.QtdAlt),
                                    new SqlCeParameter("@Obs",(string.IsNullOrEmpty(item.Obs) ? DBNull.Value : item.Obs))
                                  };

            // Same success test as the header insert; on 0 the new AI_Rec is returned, otherwise
            // -1.
            if (ExecNonQuery(CreateInsertQuery("TBL_Recolha",ps),ps, true) == 0)
                return GetLastTblID("TBL_Recolha", "AI_Rec");
            else
                return -1;
        }

        // --------------------------------------------
        // Inserir Detalhe de recolhas E.V na BD
        // --------------------------------------------

        public int InsertIntoTblDtlhEV(FTBLDtEV item)
        {

            // The detail row carries the AI_Rec returned by InsertIntoTblRecolhaEV. NrSerie, Lote
            // and DtValid are passed exactly as the item holds them.
            SqlCeParameter[] ps = { new SqlCeParameter("@AI_Rec", item.AI_Rec),
                                    new SqlCeParameter("@Lote", item.Lote),
                                    new SqlCeParameter("@NrSerie", item.NrSerie),
                                    new SqlCeParameter("@Qtd", item.Qtd),
                                    new SqlCeParameter("@QtdAlt", item.QtdAlt),
                                    new SqlCeParameter("@DtValid", item.DtValid)  
                                  };

            // On success returns the new NrDt read back from TBL_DtlhEV.
            if (ExecNonQuery(CreateInsertQuery("TBL_DtlhEV", ps), ps, true) == 0)
                return GetLastTblID("TBL_DtlhEV", "NrDt");
            else
                return -1;
        }


        // --------------------------------------------
        // Actualiza a Observações do documento
        // --------------------------------------------
        public int UpdateObsDoc__TBL_DocHdr(FTBLDocHdr item)
        {
            // Only Obs is changed, and null or empty is stored as NULL, matching the insert.
            SqlCeParameter[] ps = {  new SqlCeParameter("@Obs", (string.IsNullOrEmpty(item.Obs) ? DBNull.Value : item.Obs))
                                  };

            // The document key is joined into the WHERE text as a literal, while Obs travels as a
            // parameter.
            string q = CreateUpdateQuery("TBL_DocHdr", new string[] { "Obs=@Obs" },
                                                     new string[] { "AI_Doc=" + item.AI_Doc });
            
            // The ExecNonQuery result is returned as is; it is the same value the insert methods
            // compare with 0.
            return ExecNonQuery(q, ps, true);
        }


        // --------------------------------------------
        // Actualiza os Pesos da Tabela de Recolha
        // --------------------------------------------
        public int Update_TBL_RecEV(FTBLRecEV itemRec)
        {

            // Here only a null Obs becomes DBNull; an empty string is written as an empty string,
            // unlike InsertIntoTblRecolhaEV, which writes NULL for both.
            SqlCeParameter[] ps = { new SqlCeParameter("@Qtd", itemRec.Qtd),
                                    new SqlCeParameter("@QtdAlt", itemRec.QtdAlt),
                                    new SqlCeParameter("@Obs", (object)itemRec.Obs ?? DBNull.Value)
                                  };

            // Each @ name in these SET clauses must have a same-named entry in ps.
            string [] upds = new string[]{"Qtd=@Qtd","QtdAlt=@QtdAlt","Obs=@Obs"};
            // For AI_Rec 42 the condition text is "AI_Rec=42".
            string [] wheres = new string[]{"AI_Rec="+itemRec.AI_Rec};
            string q = CreateUpdateQuery("TBL_Recolha", upds, wheres);
            
            
            return ExecNonQuery(q, ps, true);
        }


        // --------------------------------------------
        // Actualiza as quantidades da Tabela de Detalhe de Recolha E.V
        // --------------------------------------------
        public int Update_TBL_DtEV(FTBLDtEV item)
        {

            // The parameters are listed in a different order from the SET list in upds; each entry
            // pairs with its clause through the shared @ name.
            SqlCeParameter[] ps = { new SqlCeParameter("@NrSerie", item.NrSerie),
                                    new SqlCeParameter("@Lote", item.Lote),
                                    new SqlCeParameter("@Qtd", item.Qtd),
                                    new SqlCeParameter("@DtValid", item.DtValid),
                                    new SqlCeParameter("@QtdAlt", item.QtdAlt)
                                  };

            string[] upds = new string[] { "NrSerie=@NrSerie", "Lote=@Lote", "Qtd=@Qtd", "QtdAlt=@QtdAlt","DtValid=@DtValid"};
            // The row is picked by its NrDt key alone, so AI_Rec is neither checked nor changed.
            string[] wheres = new string[] { "NrDt="+item.NrDt};
            string q = CreateUpdateQuery("TBL_DtlhEV", upds, wheres);


            return ExecNonQuery(q, ps, true);
        }



        // --------------------------------------------
        // Remover registo da Tabela de DocHeader
        // --------------------------------------------
        public int RemoveRowTblDocHdr(int aiDoc)
        {
            // Deletes from TBL_DocHdr only; records in TBL_Recolha with this AI_Doc are not
            // touched by this call.
            return ExecNonQuery(RemoveFromTbl("TBL_DocHdr",new string[]{"AI_Doc="+aiDoc}), true);
        }

        // -------------------------------------------------------
        // Remover registo da Tabela de Detalhe de Recolha E.V
        // -------------------------------------------------------
        public int RemoveRowNrSerieTblDtlhEV_nrSerie(int aiRec, string nrSerie)
        {
            // A null serial becomes an empty string, so this deletes rows whose NrSerie is an
            // empty string. Rows where NrSerie is NULL never match an equality test.
            SqlCeParameter[] ps = { new SqlCeParameter("@NrSerie", nrSerie ?? string.Empty) };
            // Both the AI_Rec and the NrSerie conditions are handed to RemoveFromTbl; the serial
            // goes in as a parameter and the key as literal text.
            return ExecNonQuery(RemoveFromTbl("TBL_DtlhEV", new string[] { "AI_Rec=" + aiRec, "NrSerie=@NrSerie" }), ps, true);
        }

        public int RemoveRowLoteTblDtlhEV_Lote(int aiRec, string lote)
        {
            // Same rule as the serial delete: a null lote is matched as an empty string, not as
            // NULL.
            SqlCeParameter[] ps = { new SqlCeParameter("@Lote", lote ?? string.Empty) };
            return ExecNonQuery(RemoveFromTbl("TBL_DtlhEV", new string[] { "AI_Rec=" + aiRec, "Lote=@Lote" }), ps, true);
        }

        public int RemoveRowLoteTblDtlhEV(int nrDtlh)
        {
            // Filters on NrDt only, so exactly the detail row with that key is targeted whatever
            // its lote.
            return ExecNonQuery(RemoveFromTbl("TBL_DtlhEV", new string[] { "NrDt=" + nrDtlh }), true);
        }

        // ------------------------------------------------
        // Remover registo da Tabela de Recolha EV
        // ------------------------------------------------
        public int RemoveRowTblRecEV(int aiRec)
        {
            // Removes only the TBL_Recolha row; its TBL_DtlhEV detail rows are not deleted here.
            return ExecNonQuery(RemoveFromTbl("TBL_Recolha", new string[] { "AI_Rec=" + aiRec }), true);
        }


        public int RemoveArtWithFlagToDelete()
        {
            return 0;
        }


        // --------------------------------------------
        // Obtem informação sobre recolhas
        // --------------------------------------------
        public FTBLRecEV GetRecInfo(int aiArt, int aiDoc)
        {
            // Stays null when the reader is null, when no row matches, or when a conversion
            // throws.
            FTBLRecEV resultado = null;

            // The query helper takes the document first and the article second, the reverse of
            // this method's parameter order.
            using (SqlCeDataReader rdr = ExecReaderQuery(SELECT_Queries.GetTBL_RecEV(aiDoc, aiArt), true))
            {
                if (rdr == null) return null;

                try
                {
                    if (rdr.Read())
                    {
                        // A DBNull in any of the Convert.ToInt32 columns throws
                        // InvalidCastException, which is caught and turns the result into null. A
                        // NULL Obs comes back as an empty string, because DBNull.ToString returns
                        // an empty string.
                        resultado = new FTBLRecEV(Convert.ToInt32(rdr["AI_Rec"]),
                                                  Convert.ToInt32(rdr["AI_Doc"]),
                                                  Convert.ToInt32(rdr["AI_Art"]),
                                                  convert.ToDouble(rdr["Qtd"]),
                                                  Convert.ToInt32(rdr["QtdAlt"]),
                                                  rdr["Obs"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    ShowMsgBox.ShowErr(ex.Message);
                }
                finally
                {
                    if (rdr != null) rdr.Close();
                }
                return resultado;
            }

        }

        /// <summary>
        /// Shared by the four public detail lookups, which differ only in the query they build.
        /// When several rows match, only the first read is returned.
        /// </summary>
        private FTBLDtEV GetRecDtEVInfo(string qry)
        {
            FTBLDtEV resultado = null;

            using (SqlCeDataReader rdr = ExecReaderQuery(qry, true))
            {
                if (rdr == null) return null;

                try
                {
                    if (rdr.Read())
                    {
                        // The constructor takes AI_Rec, NrDt, NrSerie, Lote, DtValid, Qtd, QtdAlt,
                        // an order different from the insert's parameters. NULL NrSerie or Lote
                        // values arrive as empty strings, the same value the remove methods use in
                        // place of null.
                        resultado = new FTBLDtEV(Convert.ToInt32(rdr["AI_Rec"]),
                                                  Convert.ToInt32(rdr["NrDt"]),
                                                  rdr["NrSerie"].ToString(),
                                                  rdr["Lote"].ToString(),
                                                  Convert.ToInt32(rdr["DtValid"]),
                                                  convert.ToDouble(rdr["Qtd"]),
                                                  Convert.ToInt32(rdr["QtdAlt"]));
                    }
                }
                catch (Exception ex)
                {
                    ShowMsgBox.ShowErr(ex.Message);
                }
                finally
                {
                    if (rdr != null) rdr.Close();
                }
                return resultado;
            }
        }


        
        public FTBLDtEV GetRecDtEVInfo_Lote(int aiRec, string lote)
        {
            return GetRecDtEVInfo(SELECT_Queries.GetTBL_DtEV_Lote(aiRec, lote));
        }

        public FTBLDtEV GetRecDtEVInfo_NrSerie(int aiRec, string nserie)
        {
            return GetRecDtEVInfo(SELECT_Queries.GetTBL_DtEV_NrSerie(aiRec, nserie));
        }

        /// <summary>
        /// Without an AI_Rec, this lookup is not limited to one record, and the first row the query
        /// yields is returned.
        /// </summary>
        public FTBLDtEV GetRecDtEVInfo_NrSerie(string nserie)
        {
            return GetRecDtEVInfo(SELECT_Queries.GetTBL_DtEV_NrSerie(nserie));
        }

        public FTBLDtEV GetRecDtEVInfo_DtVal(int aiRec, int dtVal)
        {
            return GetRecDtEVInfo(SELECT_Queries.GetTBL_DtEV_DtVal(aiRec, dtVal));
        }




        // --------------------------------------------
        // Obtem Artigo não identificado em recolhas E.V
        // --------------------------------------------
        public ArrayList GetRecEVIrregularArts(int aiDoc)
        {
            // The list is created before reading, so a failure partway through still returns the
            // ids gathered so far after the message is shown.
            ArrayList arts = null;

            using (SqlCeDataReader rdr = ExecReaderQuery(SELECT_Queries.GetRecEVIrregularAiArts(aiDoc), true))
            {
                try
                {
                    arts = new ArrayList();

                    while (rdr.Read())
                    {
                        // Ints are stored boxed in the ArrayList, so callers must cast each item
                        // back to int.
                        arts.Add(rdr.GetInt32(0));
                    }
                }
                catch (Exception ex)
                {
                    ShowMsgBox.ShowErr(ex.Message);
				}
                finally
                {
                    if (rdr != null) rdr.Close();
                }

                return arts;
            }
        }

        /// <summary>
        /// True when the query yields any row for this article in the other documents; a read error
        /// shows a message and leaves the result false.
        /// </summary>
        public bool ExisteEsteArtigoNoutrosDocs(int aiDoc, int aiArt)
        {
            bool existe = false;

            using (SqlCeDataReader rdr = ExecReaderQuery(SELECT_Queries.ExisteEsteArtigoNoutrosDocs(aiDoc, aiArt), true))
            {
                try
                {
                    if (rdr.Read())
                        existe = true;
                }
                catch (Exception ex)
                {
                    ShowMsgBox.ShowErr(ex.Message);
				}
                finally
                {
                    if (rdr != null) rdr.Close();
                }

                return existe;
            }
        }


        #endregion
    }
}
