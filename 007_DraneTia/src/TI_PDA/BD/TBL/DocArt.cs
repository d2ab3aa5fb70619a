/*
 * Wraps the TBL_Art table for typed access. After a Load, the base class's navigation and edit
 * calls are exposed as TBLArt.Record wrappers over the base new-record and update buffers. A
 * second cursor over the unit table, opened in the constructor on its unit-code key, lets
 * GetByCodArt resolve a code either as a unit code or as an article code. Every read clears the
 * unit fields first, and GetByCodArt fills them only when the code matched a unit. The class also
 * refuses to delete an article referenced by a TBLDocLan row, hands out negative ids for locally
 * created articles, and offers a static routine that deletes finished documents and zeroes stock
 * quantities.
 */
namespace TI_PDA.BD.TBL
{
    /// <summary>
    /// Classe que representa o resultset TBL_Art da base de dados
    /// </summary>
    public class DocArt:DocBase
    {
        TBLArt.Record m_NewRecord;
        TBLArt.Record m_Record;
        /// <summary>
        /// Unit cursor owned by this object and released in Dispose.
        /// </summary>
        DocUnL   m_DocUnL = null;
        /// <summary>
        /// The unit cursor is loaded on its CodUnL primary key, so m_DocUnL.Get(value) in
        /// GetByCodArt searches by unit code.
        /// </summary>
        public DocArt(BD_Base db)
            : base(db, "TBL_Art")
        {
            m_DocUnL = new DocUnL(db);
            m_DocUnL.Load(TIndex.TBLUnL_PK_CodUnL);
        }

        /// <summary>
        /// The wrappers are rebuilt over the base buffers after each load. Until the first Load
        /// they are null, and Create, the navigation methods and ResetUnLField would throw
        /// NullReferenceException.
        /// </summary>
        public void Load(TIndex idx, object[] start, object[] end)
        {
            Load_Ex(idx, start, end);
            m_NewRecord = new TBLArt.Record(m_NewBaseRecord);
            m_Record = new TBLArt.Record(m_UpdBaseRecord);
        }

        public void Load(TIndex idx)
        {
            Load(idx, null, null);
        }


        /// <summary>
        /// Abre tabela segundo query
        /// </summary>
        /// <param name="qry">A query</param>
        /// <param name="updattable">Actualizar base de dados ?</param>
        public override void Load(string qry, bool updattable)
        {
            base.Load(qry, updattable);
            m_NewRecord = new TBLArt.Record(m_NewBaseRecord);
            m_Record = new TBLArt.Record(m_UpdBaseRecord);
        }

        public TBLArt.Record Create()
        {
            ResetUnLField();
            Create_Ex();
            return m_NewRecord;
        }


        /// <summary>
        /// Shared tail of the navigation methods: it clears the unit fields even when the move
        /// failed, then returns m_Record, or null when the base call returned null.
        /// </summary>
        TBLArt.Record ExecArt(UpdateRecord ur)
        {
            ResetUnLField();
            if (ur == null)
                return null;
            return m_Record;

        }

        public TBLArt.Record Get(params object[] value)
        {
            UpdateRecord ur = Get_Ex(value);
            return ExecArt(ur);
        }


        public TBLArt.Record Get()
        {
            return ExecArt(Get_Ex());
        }

        public TBLArt.Record Next()
        {
            return ExecArt(Next_Ex());
        }

        public TBLArt.Record First()
        {
            return ExecArt(First_Ex());
        }

        public TBLArt.Record Prev()
        {
            return ExecArt(Prev_Ex());
        }

        public TBLArt.Record Last()
        {
            return ExecArt(Last_Ex());
        }



        /// <summary>
        /// m_Record must hold the article being deleted, because its AI_Art is inlined into the
        /// query. A nonzero TBLDocLan id for that article blocks the delete, sets ErrMsg and
        /// returns false; otherwise the base delete runs.
        /// </summary>
        public override bool Delete(DeleteMode mode)
        {
            string qry = string.Format(
                "SELECT TOP (1) {1} FROM {0} WHERE {2}={3};",
                TBLDocLan.TABLE_NAME,
                TBLDocLan.Col.AI_Lan,
                TBLDocLan.Col.AI_Art,
                m_Record.AI_Art
            );

            if (m_db.ExecuteScalar<long>(qry) != 0)
            {
                ErrMsg = string.Format(
                    "Existe documento com lançamento associado ao artigo \"{0}\"." +
                    "Não é possível concluir a operação.",
                    m_Record.CodArt
                );
                return false;
            }

            return base.Delete(mode);
        }
        
        
        /// <summary>
        /// With auto_negative_id the new record gets an id from GenerateID before Insert_Ex. On
        /// success the update wrapper m_Record is returned, not the m_NewRecord the caller filled.
        /// </summary>
        public TBLArt.Record Insert(bool auto_negative_id)
        {
            if (auto_negative_id)
                m_NewRecord.AI_Art = GenerateID();
           
            if (Insert_Ex() != null)
                return m_Record;
            return null;
        }

        public TBLArt.Record Update()
        {
            if (Update_Ex() != null)
                return m_Record;
            return null;
        }

        /// <summary>
        /// value must not be null. Codes longer than 30 are rejected with the unit length error
        /// before any lookup. A unit-code match supplies the article id and the unit code and
        /// quantity; otherwise the code is looked up through the article-code index.
        /// </summary>
        public TBLArt.Record GetByCodArt(string value)
        {
            ResetUnLField();
                
            long aiart = 0;

            if (value.Length > 30)
            {
                ErrMsg = TBLUnL.ERR_MSG(TBLUnL.ERR.ERR_MAXLEN_UNL);
                return null;
            }
             
            TBLUnL.Record rec = m_DocUnL.Get(value);
            if (rec != null)
            {
                aiart = rec.AI_Art;
                m_Record.UnL_CodUnL = rec.CodUnL;
                m_Record.UnL_QtdL = rec.QtdL;
            }


            if (aiart != 0)
            {
                // The unit path reads by article id through Get_Ex, which needs the primary-key
                // index to be current; any other index fails an assertion and returns null.
                if (CurrentIndex != TIndex.TBLArt_PK_AI_Art)
                {
                    System.Diagnostics.Trace.Assert(
                        false,
                        "[DocArt.GetByCodArt()] Este métdo só é válido se o índice actual for chave primária." +
                        "Indice actual: " + CurrentIndex
                    );
                    return null;
                }

                
                // Get_Ex is called directly instead of Get, because Get goes through ExecArt,
                // which would clear the unit fields just set.
                if (Get_Ex(aiart) == null)
                {
                    System.Diagnostics.Trace.Assert(
                       false,
                       "[DocArt.GetByCodArt] Erro ao ler o artigo. ID = " + aiart
                   );
                    return null;
                }                
            }
            else 
            {
                // Only codes that did not match a unit are checked against the article code length
                // limit.
                if (value.Length > TBLArt.CODART_MAXLEN)
                {
                    ErrMsg = TBLArt.ERR_MSG(TBLArt.ERR.MAXLEN_CODART);
                    return null;
                }


                // Exist returns the article id found through the code index, or 0 when nothing
                // matches, which is reported with ErrCode -10.
                aiart = Exist<long>(TIndex.TBLArt_IX_CodArt, value);

                if (aiart == 0)
                {
                    ErrMsg = "Registo inexistente.";
                    ErrCode = -10;
                    return null;
                }

                if (Get_Ex(aiart) == null)
                {
                    System.Diagnostics.Trace.Assert(
                        false,
                        "[DocArt.GetByCodArt] Erro ao ler o artigo. ID = " + aiart
                    );
                    return null;
                }

            }
            
            return m_Record;
        }



        /// <summary>
        /// Returns one below the smallest id when that minimum is 0 or less, otherwise -1. A
        /// minimum of -5 gives -6, a minimum of 0 gives -1 and a minimum of 12 gives -1, so locally
        /// created ids are negative and below every existing one.
        /// </summary>
        public long GenerateID()
        {
            string qry =
            string.Format(
                "SELECT MIN({1}) M FROM {0};",
                TBLArt.TABLE_NAME,                                      //0
                TBLArt.Col.AI_Art                                  //1            
            );

            long minaiart = m_db.ExecuteScalar<long>(qry);
            
            if (minaiart <= 0)              
                return --minaiart;
            return -1;
        }


        /// <summary>
        /// Clears the unit code and quantity on both wrappers, so a record read by id or by
        /// navigation does not show the unit match of an earlier GetByCodArt.
        /// </summary>
        void ResetUnLField()
        {
            m_Record.UnL_CodUnL = string.Empty;
            m_NewRecord.UnL_CodUnL = string.Empty;
            m_Record.UnL_QtdL   = 0;
            m_NewRecord.UnL_QtdL = 0;
        }


        /// <summary>
        /// IsDisposed guards the body, so the unit cursor and base.Dispose are handled only on the
        /// first call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (m_DocUnL != null)
                {
                    m_DocUnL.Dispose();
                    m_DocUnL = null;
                }
                base.Dispose(disposing);
            }
        }


        /// <summary>
        /// Apaga os documentos e põe a zero as quantidades do Stock Agrupado e dos artigos
        /// </summary>
        /// <param name="db">Base de Dados</param>
        /// <returns>True; em caso de erro é lançada uma excepção</returns>
        public static bool LimpaStock(BD_Base db)
        {
            //============================================================================
            // 1) Só é possivel fazer a limpeza do stock se não existirem mais documentos 
            // por enviar.
            if (DocHdr.TemDocumentosPorEnviar(db))
            {
                // Any pending unsent document stops the routine before anything is deleted or
                // changed.
                throw new System.Exception("Existem documentos(que não são da série configurada para entrada de stock) que não foram enviados para o BELSAVIA.");
            }
            //============================================================================

            //============================================================================
            //2)Apaga os documentos que estão concluídos para ficar só os pré-documentos do stock inicial
            string qry =
            string.Format(
                "DELETE FROM {0} WHERE {1} BETWEEN {2} AND {3};",
                TBLDocFch.TABLE_NAME,                         //0
                TBLDocFch.TpDoc.COL_NAME,                     //1
                1,                                            //2
                999                                           //3
            );

            // A negative result from ExecNonQuery is treated as failure and throws with the
            // database error text; 0 affected rows is not an error.
            if (db.ExecNonQuery(qry) < 0)
                throw new System.Exception(db.ErrMsg);
            //============================================================================


            //============================================================================
            //3) Poe a quantidade do Stock Agrupado com o valor 0
            qry =
            string.Format(
                "UPDATE {0} SET {1}={3}, {2}={3};",
                TBLStkAgr.TABLE_NAME,               //0
                TBLStkAgr.Qtd.COL_NAME,             //1                    
                TBLStkAgr.QtdLog.COL_NAME,          //2
                0                                   //3                  
            );

            if (db.ExecNonQuery(qry) < 0)
                throw new System.Exception(db.ErrMsg);
            //============================================================================


            //============================================================================
            //4) Poe todas as quantidades dos artigos a zero 
            qry =
            string.Format(
                "UPDATE {0} SET {1}={3}, {2}={3};",
                TBLArt.TABLE_NAME,                  //0
                TBLArt.Col.Qtd,                //1                    
                TBLArt.Col.QtdLog,             //2            
                0                                   //3            
            );

            // Both Qtd and QtdLog of every article are set to 0, as step 3 did for the grouped
            // stock.
            if (db.ExecNonQuery(qry) < 0)
                throw new System.Exception(db.ErrMsg);
            //============================================================================

            return true;
        }
    }
}
