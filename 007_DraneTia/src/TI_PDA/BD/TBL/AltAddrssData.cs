/*
 * Loads the alternate-address rows linked to one AI_Terc value from TBL_TercMoradasAlt into a
 * typed list and lets callers look one up by ID. Each row is an AltAddrssDataDataRecord. Every
 * property setter sends its name, backing field and new value through the base
 * CheckProPertyChanged, so all changes take the same path.
 */
using TI_PDA.Util;

namespace TI_PDA.BD.TBL
{
    public class AltAddrssData : DataList<AltAddrssDataDataRecord>
    {
        public AltAddrssData(BD_Base db, long tercID)
            : base("TBL_TercMoradasAlt", "PK_TBL_TercMoradasAlt")
        {
            base.DB = db;
            // The query is built by string formatting, with tercID written in as a number. For
            // tercID 42 the text reads "SELECT * FROM <TName> WHERE AI_Terc=42 ORDER BY Morada;".
            base.Load(string.Format("SELECT * FROM {0} WHERE {1}={2} ORDER BY {3};",
                        base.TName, "AI_Terc",
                        tercID, "Morada"));
        }

        /// <summary>
        /// Scans the loaded rows in order and returns the first one whose ID matches. It returns
        /// null when nothing matches, including when the list is empty.
        /// </summary>
        public AltAddrssDataDataRecord Find(long ID)
        {
            foreach (AltAddrssDataDataRecord row in this)
                if (row.ID == ID)
                    return row;

            return null;
        }
    }

    public class AltAddrssDataDataRecord : DataRecord
    {
        private long m_ID;
        private long m_AI_Terc;
        /// <summary>
        /// The string fields start as empty strings, so their getters return "" rather than null
        /// until a value is set.
        /// </summary>
        private string m_Nome = string.Empty;
        private string m_Morada = string.Empty;
        private string m_Localid = string.Empty;
        private string m_CPostal = string.Empty;
        private string m_Telef = string.Empty;
        private string m_Email = string.Empty;
        private long m_Latd;
        private long m_Long;

        /// <summary>
        /// Exposes ID, boxed as an object, as the record's primary-key value.
        /// </summary>
        public override object PK_Value
        {
            get { return this.m_ID; }
        }

        public long ID
        {
            get { return m_ID; }
            set { base.CheckProPertyChanged<long>("ID", ref m_ID, ref value); }
        }

        public long AI_Terc
        {
            get { return m_AI_Terc; }
            set { base.CheckProPertyChanged<long>("AI_Terc", ref m_AI_Terc, ref value); }
        }
        public long Latd
        {
            get { return m_Latd; }
            set { base.CheckProPertyChanged<long>("Latd", ref m_Latd, ref value); }
        }

        public long Long
        {
            get { return m_Long; }
            set { base.CheckProPertyChanged<long>("Long", ref m_Long, ref value); }
        }

        public string Nome
        {
            get { return m_Nome; }
            set { base.CheckProPertyChanged<string>("Nome", ref m_Nome, ref value); }
        }

        public string Morada
        {
            get { return m_Morada; }
            set { base.CheckProPertyChanged<string>("Morada", ref m_Morada, ref value); }
        }
        
        public string Localid
        {
            get { return m_Localid; }
            set { base.CheckProPertyChanged<string>("Localid", ref m_Localid, ref value); }
        }

        public string CPostal
        {
            get { return m_CPostal; }
            set { base.CheckProPertyChanged<string>("CPostal", ref m_CPostal, ref value); }
        }

        public string Telef
        {
            get { return m_Telef; }
            set { base.CheckProPertyChanged<string>("Telef", ref m_Telef, ref value); }
        }

        public string Email
        {
            get { return m_Email; }
            set { base.CheckProPertyChanged<string>("Email", ref m_Email, ref value); }
        }
    }
}
