using System;
using System.Text;
using System.Data.SqlServerCe;
using System.Data.Common;
using RALTAREL.DB;

namespace RALTAREL.Table
{
    /// <summary>
    /// Tabela de enumerados de suporte
    /// </summary>
    public class CamposTipoLista : SQLiteTableBase
    {
        /// <summary>
        /// Número máximo de colunas da tabela.
        /// </summary>
        public const int MAX_COLUMNS = 4;

        /// <summary>
        /// Comprimento máximo da informação do campo obs.
        /// </summary>
        public const short MAXLEN_OBS = 65;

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
        public const String NAME = "TBL_EnumDiversos";

        /// <summary>
        /// Coluções da tabela.
        /// </summary>
        public class Columns : ColumColletion
        {
            public enum KeyEnum
            {
                PK_ID
            }

            /// <summary>
            /// Nomes dos campos.
            /// </summary>
            public struct Name
            {
                public const String NrTabela = "NrTabela";
                public const String NrCampo = "NrCampo";
                public const String Descricao = "Descricao";
                public const String Omissao = "Omissao";
            }

            /// <summary>
            /// Parametros utilizados nas queries
            /// </summary>
            public struct Param
            {
                public const String NrTabela = "@NrTabela";
                public const String NrCampo = "@NrCampo";
                public const String Descricao = "@Descricao";
                public const String Omissao = "@Omissao";
            }

            /// <summary>
            /// Indices das colunas de acordo com a ordem em que foram definidas
            /// </summary>
            public enum Number
            {
                NrTabela,
                NrCampo,
                Descricao,
                Omissao
            }

            /// <summary>
            /// The composite primary key is built from NrTabela then NrCampo, so one lookup list is
            /// every row sharing a NrTabela, and NrCampo must be unique only within that list.
            /// </summary>
            public Columns()
                : base(CamposTipoLista.NAME, MAX_COLUMNS)
            {
                // Each column is stored at the slot given by its Number value, so the order in the
                // Number enum must match the order used here and the record's value array.
                m_columns[(int)Number.NrTabela] = new Column(Name.NrTabela, (int)Number.NrTabela, String.Format("[{0}] SMALLINT NOT NULL DEFAULT (0)", Name.NrTabela));
                m_columns[(int)Number.NrCampo] = new Column(Name.NrCampo, (int)Number.NrCampo, String.Format("[{0}] TINYINT NOT NULL DEFAULT (0)", Name.NrCampo));
                m_columns[(int)Number.Descricao] = new Column(Name.Descricao, (int)Number.Descricao, String.Format("[{0}] NVARCHAR({1})", Name.Descricao, MAXLEN_OBS));
                m_columns[(int)Number.Omissao] = new Column(Name.Omissao, (int)Number.Omissao, String.Format("[{0}] TINYINT NOT NULL DEFAULT (0)", Name.Omissao));
                // The key is declared twice: as a PrimaryKey object for the base class and as a
                // table constraint string for the create statement. Both must list the same
                // columns in the same order.
                m_pKey = new PrimaryKey("PK_TBL_EnumDiversos", m_columns[(int)Number.NrTabela], m_columns[(int)Number.NrCampo]);
                string auxStr = TableBase.GetStmtCreatePK(true, "PK_TBL_EnumDiversos", ColumnSortModeEnum.ASC, new String[] { Name.NrTabela, Name.NrCampo }).ToString();
                m_table_constraints = new TableConstraintDefinition(new String[] { auxStr });
            }
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public CamposTipoLista(IDatabase db)
            : base(NAME, db, new Columns())
        {
        }
        /// <summary>
        /// Record para acesso rápido ao registo.
        /// </summary>
        public CamposTipoListaRec RecordLocal
        {
            get { return this.m_record as CamposTipoListaRec; }
            set { m_record = value; }
        }

        /// <summary>
        /// Obtem o registo da lista.
        /// </summary>
        /// <param name="nrtabela">Número da tabela</param>
        /// <param name="nrcampo">Número do campo</param>
        /// <returns>O registo encontrado ou nulo.</returns>
        public CamposTipoListaRec GetRec(short nrtabela, byte nrcampo)
        {
            // Returns null when no row has this exact pair of NrTabela and NrCampo.
            return this.GetRecord(this.GetCmdSelectID(nrtabela, nrcampo)) as CamposTipoListaRec;
        }

        /// <summary>
        /// Estabelece as chaves para a obtenção do conjunto de registos.
        /// </summary>
        /// <param name="nrtabelaB">Número da tabela inicial.</param>
        /// <param name="nrtabelaE">Número da tabela final</param>
        public void SetKeyID(short nrtabelaB, byte nrcampoB, short nrtabelaE, byte nrcampoE)
        {
            // The begin and end arrays must keep NrTabela at index 0 and NrCampo at index 1,
            // because BuildRecordSetQry reads them by those positions.
            Object[] begin = new Object[2] { nrtabelaB, nrcampoB };
            Object[] end = new Object[2] { nrtabelaE, nrcampoE };
            this.SetKey((int)Columns.KeyEnum.PK_ID, begin, end);
        }

        /// <summary>
        /// Cria um novo registo, permite redefinir o criador de registo em classes dependentas.
        /// </summary>
        public override IRecord CreateRecord()
        {
            return new CamposTipoListaRec(m_columns);
        }

        /// <summary>
        /// Builds a WHERE clause from the range set by SetKeyID. Each key column is narrowed on its
        /// own, so begin (1, 5) and end (3, 2) selects NrTabela 1 to 3 and NrCampo 2 to 5, a
        /// rectangle rather than a run of keys in order.
        /// </summary>
        protected override StringBuilder BuildRecordSetQry()
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat("SELECT * FROM [{0}] WHERE", m_name);
            Columns.KeyEnum keyEnumLocal = (Columns.KeyEnum)m_keyEnum;
            switch (keyEnumLocal)
            {
                case Columns.KeyEnum.PK_ID:
                    {
                        // Convert.ToInt16 and Convert.ToByte throw OverflowException when a stored
                        // bound falls outside the column's type.
                        short lowerId = Convert.ToInt16(m_keyValBeg[0]);
                        short higthestId = Convert.ToInt16(m_keyValEnd[0]);
                        byte lowerIdbyte = Convert.ToByte(m_keyValBeg[1]);
                        byte higthestIdbyte = Convert.ToByte(m_keyValEnd[1]);
                        short swap = 0;
                        // Equal bounds produce an equality test instead of a BETWEEN with the same
                        // value on both sides.
                        if (lowerId == higthestId)
                        {
                            sql.AppendFormat(" [{0}]={1}", Columns.Name.NrTabela, higthestId);
                        }
                        else
                        {
                            // Bounds given in reverse order are swapped, because BETWEEN with a
                            // larger lower bound matches no rows.
                            if (lowerId > higthestId)
                            {
                                swap = higthestId;
                                higthestId = lowerId;
                                lowerId = swap;
                            }
                            sql.AppendFormat(" [{0}] BETWEEN {1} AND {2}", Columns.Name.NrTabela, lowerId, higthestId);
                        }
                        // This condition is always appended with AND, because the NrTabela
                        // condition above has already been written after WHERE.
                        if (lowerIdbyte == higthestIdbyte)
                        {
                            sql.AppendFormat(" AND [{0}]={1}", Columns.Name.NrCampo, higthestIdbyte);
                        }
                        else
                        {
                            if (lowerIdbyte > higthestIdbyte)
                            {
                                swap = higthestIdbyte;
                                higthestIdbyte = lowerIdbyte;
                                // swap is a short here, and it only ever holds a byte value, so
                                // converting it back to a byte cannot overflow.
                                lowerIdbyte = Convert.ToByte(swap);
                            }
                            sql.AppendFormat(" AND [{0}] BETWEEN {1} AND {2}", Columns.Name.NrCampo, lowerIdbyte, higthestIdbyte);
                        }
                    }
                    break;
            }
            return sql;
        }

        #region Commands

        /// <summary>
        /// The prepared command is built once, cached under the selID name, and reused on later
        /// calls. Only its parameter values change, at positions 0 and 1, in the order they were
        /// passed to GetCommand.
        /// </summary>
        protected DbCommand GetCmdSelectID(short nrtabela, byte nrcampo)
        {
            DbCommand cmd = GetCommand(CmdListName.selID.ToString());
            if (cmd == null)
            {
                DbParameter prm = GetDbParameter((int)Columns.Number.NrTabela);
                DbParameter prm2 = GetDbParameter((int)Columns.Number.NrCampo);
                String qry = String.Format("SELECT * FROM [{0}] WHERE [{1}]={2} AND [{3}]={4};",
                    NAME, Columns.Name.NrTabela, prm.ParameterName, Columns.Name.NrCampo, prm2.ParameterName);
                cmd = m_db.GetCommand(qry, prm, prm2);
                AddCommand(CmdListName.selID.ToString(), cmd);
            }
            // These values overwrite the parameters of the cached command, so a command returned
            // earlier by this method now carries the new key.
            cmd.Parameters[0].Value = nrtabela;
            cmd.Parameters[1].Value = nrcampo;
            return cmd;
        }
        #endregion
    }
}
