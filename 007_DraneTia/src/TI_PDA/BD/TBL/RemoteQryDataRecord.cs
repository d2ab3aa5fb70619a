using System;
using System.Collections;

namespace TI_PDA.BD.TBL
{
    /// <summary>
    /// Consulta online de TBL_RemoteQry para o combo de Form_RemoteQry. Labels guarda os nomes dos
    /// argumentos separados por ';'; as colunas do resultado são as da lista do SELECT de Qry e cada
    /// registo da resposta é um elemento cujo nome começa por "record".
    /// </summary>
    public class RemoteQryDataRecord : DataRecord
    {
        public const char LABEL_SEPARATOR = ';';
        public const string NODE_RECORD_START = "record";

        private long m_QryID;
        private short m_NrArgs;
        private string m_Name;
        private string m_Labels;
        private string m_Qry;

        public override object PK_Value { get { return QryID; } }

        public long QryID { get { return m_QryID; } set { CheckProPertyChanged("QryID", ref m_QryID, ref value); } }
        public short NrArgs { get { return m_NrArgs; } set { CheckProPertyChanged("NrArgs", ref m_NrArgs, ref value); } }
        public string Name { get { return m_Name; } set { CheckProPertyChanged("Name", ref m_Name, ref value); } }
        public string Labels { get { return m_Labels; } set { CheckProPertyChanged("Labels", ref m_Labels, ref value); } }
        public string Qry { get { return m_Qry; } set { CheckProPertyChanged("Qry", ref m_Qry, ref value); } }

        /// <summary> Um nome por argumento; os que faltam ficam "Arg n" </summary>
        public string[] GetLabels()
        {
            string[] given = (m_Labels ?? string.Empty).Split(LABEL_SEPARATOR);
            string[] labels = new string[Math.Max(m_NrArgs, given.Length)];
            for (int i = 0; i < labels.Length; i++)
                labels[i] = i < given.Length && given[i].Trim().Length > 0 ? given[i].Trim() : "Arg " + (i + 1);
            return labels;
        }

        public string GetNodeRecordStartName()
        {
            return NODE_RECORD_START;
        }

        /// <summary>
        /// Nomes das colunas do SELECT: o alias depois de AS, ou o último nome da expressão
        /// ("SELECT t.Cod, Nome AS N FROM ..." dá Cod e N).
        /// </summary>
        public ArrayList GetColumnsNames()
        {
            ArrayList names = new ArrayList();
            string q = m_Qry ?? string.Empty;
            string up = q.ToUpperInvariant();
            int beg = up.IndexOf("SELECT ");
            int end = up.IndexOf(" FROM ");
            if (beg < 0 || end < beg)
                return names;
            string list = q.Substring(beg + 7, end - beg - 7).Trim();
            if (list.ToUpperInvariant().StartsWith("TOP "))
                list = list.Substring(list.IndexOf(')') + 1);
            foreach (string col in list.Split(','))
            {
                string c = col.Trim();
                int p = c.ToUpperInvariant().LastIndexOf(" AS ");
                if (p >= 0)
                    c = c.Substring(p + 4);
                else
                {
                    p = Math.Max(c.LastIndexOf('.'), c.LastIndexOf(' '));
                    if (p >= 0) c = c.Substring(p + 1);
                }
                c = c.Trim().Trim('[', ']');
                if (c.Length > 0) names.Add(c);
            }
            return names;
        }
    }

    public class RemoteQryDataCollection : DataList<RemoteQryDataRecord>
    {
        public RemoteQryDataCollection(BD_Base db) : base(TBLRemoteQry.NAME, TBLRemoteQry.IX_PK)
        {
            DB = db;
            LoadOrd(TBLRemoteQry.Col.Name);
        }
    }
}
