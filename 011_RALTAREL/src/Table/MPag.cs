#region Imports

using System;
using System.Text;
using System.Data.Common;
using RALTAREL.Util;
using RALTAREL.Common;
using RALTAREL.DB;

#endregion
namespace RALTAREL.Table
{
    /// <summary>
    /// Definição da tabela de meios de pagamento.
    /// </summary>
    public class MPag : SQLiteTableBase
    {
        /// <summary>
        /// Número máximo de colunas da tabela.
        /// </summary>
        public const int MAX_COLUMNS = 3;

        /// <summary>
        /// Comprimento máximo da informação do campo design.
        /// </summary>
        public const short MAXLEN_DESIGN = 32;

        /// <summary>
        /// Versão atual, deve ser passada para os registos, para estabelecer estruturas de colunas diferentes de acordo com a nova versão.
        /// </summary>
        public enum Version : short
        {
            Last
        }

        /// <summary>
        /// Comandos da tabela dentro da classe base.
        /// </summary>
        protected enum CmdListName
        {
            selID
        }

        /// <summary>
        /// Nome real da tabela
        /// </summary>
        public const String NAME = "TBL_MPag";

        /// <summary>
        /// Coluções da tabela.
        /// </summary>
        public class Columns : ColumColletion
        {
            public enum KeyEnum
            {
                PK_MPag
            }

            /// <summary>
            /// Nomes dos campos.
            /// </summary>
            public struct Name
            {
                public const String MPag = "MPag"; 
                public const String DocTipoPoc = "TpDocPoc"; 
                public const String Design = "Design";
            }

            /// <summary>
            /// Parametros utilizados nas queries
            /// </summary>
            public struct Param
            {
                public const String MPag = "@MPag"; 
                public const String DocTipoPoc = "@TpDocPoc"; 
                public const String Design = "@Design";
            }

            /// <summary>
            /// Indices das colunas de acordo com a ordem em que foram definidas
            /// </summary>
            public enum Number
            {
                MPag, 
                DocTipoPoc, 
                Design
            }

            public Columns()
                : base(MPag.NAME, MAX_COLUMNS)
            {
                // MPag is both the primary key and a SMALLINT, which is why the methods that read
                // it take a short.
                m_columns[(int)Number.MPag] = new Column(Name.MPag, (int)Number.MPag, String.Format("[{0}] SMALLINT PRIMARY KEY NOT NULL DEFAULT (0)", Name.MPag));
                m_columns[(int)Number.DocTipoPoc] = new Column(Name.DocTipoPoc, (int)Number.DocTipoPoc, String.Format("[{0}] BIGINT NOT NULL DEFAULT (0)", Name.DocTipoPoc));
                m_columns[(int)Number.Design] = new Column(Name.Design, (int)Number.Design, String.Format("[{0}] NVARCHAR({1})", Name.Design, MAXLEN_DESIGN));
                // The key is declared inline in the column definition, so unlike CamposTipoLista
                // no separate table constraint is added.
                m_pKey = new PrimaryKey("PK_TBL_MPag", m_columns[(int)Number.MPag]);
            }
        }
        #region Construtors

        /// <summary>
        /// Construtor
        /// </summary>
        public MPag(IDatabase db)
            : base(NAME, db, new Columns())
        {
        }
        #endregion

        /// <summary>
        /// Record para acesso rápido ao registo.
        /// </summary>
        public MPagRec RecordLocal
        {
            get { return this.m_record as MPagRec; }
            set { m_record = value; }
        }

        /// <summary>
        /// Obtem o registo de meio de pagamento.
        /// </summary>
        /// <param name="id">Identificador (já codificado)</param>
        /// <returns>O registo encontrado ou nulo.</returns>
        public MPagRec GetRec(short id)
        {
            // Returns null when no payment method has this code.
            return this.GetRecord(GetCmdSelectID(id)) as MPagRec;
        }
        /// <summary>
        /// Estabelece as chaves para a obtenção do conjunto de registos.
        /// </summary>
        /// <param name="idB">Código do meio de pagamento inicial.</param>
        /// <param name="idE">Código do meio de pagamento final</param>
        public void SetKeyID(short idB, short idE)
        {
            // The key range is one value at index 0, which BuildRecordSetQry reads back as a
            // short.
            Object[] begin = new Object[1] { idB };
            Object[] end = new Object[1] { idE };
            this.SetKey((int)Columns.KeyEnum.PK_MPag, begin, end);
        }

        /// <summary>
        /// Cria um novo registo, permite redefinir o criador de registo em classes dependentas.
        /// </summary>
        public override IRecord CreateRecord()
        {
            return new MPagRec(m_columns);
        }

        /// <summary>
        /// Builds a WHERE clause for the range of MPag codes. Equal bounds produce an equality
        /// test, and reversed bounds are swapped first.
        /// </summary>
        protected override StringBuilder BuildRecordSetQry()
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);
            Columns.KeyEnum keyEnumLocal = (Columns.KeyEnum)m_keyEnum;
            switch (keyEnumLocal)
            {
                case Columns.KeyEnum.PK_MPag:
                    {
                        // A stored bound outside the short range makes Convert.ToInt16 throw.
                        short lowerId = Convert.ToInt16(m_keyValBeg[0]);
                        short higthestId = Convert.ToInt16(m_keyValEnd[0]);
                        short swap = 0;
                        if (lowerId == higthestId)
                        {
                            sql.AppendFormat(" [{0}]={1}", Columns.Name.MPag, lowerId);
                        }
                        else
                        {
                            // BETWEEN with its bounds reversed would return no rows, so the bounds
                            // are put in order first.
                            if (lowerId > higthestId)
                            {
                                swap = higthestId;
                                higthestId = lowerId;
                                lowerId = swap;
                            }
                            sql.AppendFormat(" [{0}] BETWEEN {1} AND {2}", Columns.Name.MPag, lowerId, higthestId);
                        }
                    }
                    break;
            }
            // The statement is ended here, unlike the CamposTipoLista version, which returns it
            // without a semicolon.
            sql.Append(";");
            return sql;
        }

        #region Commands
        /// <summary>
        /// The command is built and cached on first use. Later calls only replace the single
        /// parameter value, so callers share one command object.
        /// </summary>
        protected DbCommand GetCmdSelectID(short id)
        {
            DbCommand cmd = GetCommand(CmdListName.selID.ToString());
            if (cmd == null)
            {
                DbParameter prm = GetDbParameter((int)Columns.Number.MPag);
                cmd = m_db.GetCommand(String.Format("SELECT * FROM [{0}] WHERE [{1}]={2};", NAME, Columns.Name.MPag, prm.ParameterName), prm);
                AddCommand(CmdListName.selID.ToString(), cmd);
            }
            cmd.Parameters[0].Value = id;
            return cmd;
        }
        #endregion
    }
}
