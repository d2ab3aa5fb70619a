/*
 * Gives typed access to the document observations table by layering TBLDocObs.Record wrappers over
 * the generic cursor and insert/update calls of DocBase. Load must run first: it calls Load_Ex and
 * then wraps the base's new-record and update-record buffers. Create then hands out the new-record
 * wrapper. Each lookup, navigation, Insert and Update method returns the update-record wrapper
 * when its _Ex counterpart yields non-null, and null otherwise.
 */
using System;
using System.Data.SqlServerCe;

namespace QUAVADEX.BD.TBL
{
    /// <summary>Tabela com as Observacções's dos documentos
    /// </summary>
    public class DocObs : DocBase
    {
        #region Variables
        /// <summary>
        /// Both wrappers are assigned only in Load, so before Load they are null and Create and the
        /// lookups return null even when the base call succeeds.
        /// </summary>
        TBLDocObs.Record m_NewRecord;
        TBLDocObs.Record m_Record;
        #endregion Variables

        public DocObs(BD_Base db)
            : base(db, TBLDocObs.NAME)
        {
        }

        public void Load(TIndex idx, Object[] start, Object[] end)
        {
            Load_Ex(idx, start, end);

            // Wrapping must follow Load_Ex so that each wrapper is built over the base record
            // buffer that exists after loading.
            m_NewRecord = new TBLDocObs.Record(m_NewBaseRecord);
            m_Record = new TBLDocObs.Record(m_UpdBaseRecord);
        }
        public void Load(TIndex idx)
        {
            Load(idx, null, null);
        }

        #region Get
        public TBLDocObs.Record Create()
        {
            //inicializa o bloco de registos NEW
            Create_Ex();
            return m_NewRecord;
        }
        public TBLDocObs.Record Get(params Object[] value)
        {
            if (Get_Ex(value) != null)
            {
                return m_Record;
            }
            return null;
        }
        public Int64 Exist(TIndex idx, params Object[] value)
        {
            return Exist<Int64>(idx, value);
        }

        public TBLDocObs.Record Get()
        {
            if (Get_Ex() != null)
            {
                return m_Record;
            }
            return null;
        }
        public TBLDocObs.Record Next()
        {
            if (Next_Ex() != null)
            {
                return m_Record;
            }
            return null;
        }
        public TBLDocObs.Record First()
        {
            if (First_Ex() != null)
            {
                return m_Record;
            }
            return null;
        }
        public TBLDocObs.Record Prev()
        {
            if (Prev_Ex() != null)
            {
                return m_Record;
            }
            return null;
        }
        public TBLDocObs.Record Last()
        {
            if (Last_Ex() != null)
            {
                return m_Record;
            }
            return null;
        }
        #endregion Get

        #region DataBase operation
        //INSERT ou UPDATE versao extensa do objeto
        /// <summary>
        /// Efetua a operacao configurda por <see cref="Create"/> ou <see cref="Get()"/>, de 
        /// acordo com os parametros indicados
        /// </summary>
        /// <returns>NULL se operacao falhou, caso contrario retorna o registo inserido ou alterado</returns>
        public TBLDocObs.Record Insert()
        {
            // On success this returns the update-record wrapper, the same one Update returns, not
            // the new-record wrapper from Create.
            if (Insert_Ex() != null)
            {
                return m_Record;
            }
            return null;
        }

        public TBLDocObs.Record Update()
        {
            if (Update_Ex() != null)
            {
                return m_Record;
            }
            return null;
        }
        #endregion DataBase operation
    }
}
