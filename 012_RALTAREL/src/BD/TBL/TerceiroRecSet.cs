/*
 * Specialises the generic record set for TBL_Terc rows held as TerceiroRec, fixing the table name
 * in the constructors and adding a primary-key range helper, a new-identifier helper and two extra
 * error messages.
 */
using System;

using System.Data.SqlServerCe;
using System.Data.Common;

namespace RALTAREL.BD.TBL
{
    public class TerceiroRecSet : TableRecordSetObj<TerceiroRec>
    {

        public TerceiroRecSet(DBObj db, String indexname)
            : this(db, indexname, null, null)
        { }

        public TerceiroRecSet(DBObj db, String indexname, object[] start, object[] end)
            : this(db, indexname, start, end, ResultSetOptions.Scrollable | ResultSetOptions.Updatable | ResultSetOptions.Sensitive)
        { }

        public TerceiroRecSet(DBObj db, String indexname, object[] start, object[] end, ResultSetOptions opt)
            : base(db, "TBL_Terc", indexname, start, end, opt)
        { }

        public TerceiroRecSet(String qry, DBObj db, params SqlCeParameter[] parameters)
            : base(db, qry, parameters)
        { }

        /// <summary>
        /// Reopens the cursor on PK_TBL_Terc, bounded by the two AI_Terc values.
        /// </summary>
        public void SetKeyAITerc(long aiterI, long aiterF)
        {
            ResultSetOptions opt = ResultSetOptions.Scrollable | ResultSetOptions.Updatable | ResultSetOptions.Sensitive;
            SetKey("PK_TBL_Terc", new object[] { aiterI }, new object[] { aiterF }, opt);
        }

        /// <summary>
        /// Derives a negative identifier from the smallest AI_Terc: a minimum of -5 gives -6, while
        /// a minimum of 0 gives -1 and a positive minimum such as 12 also gives -1.
        /// </summary>
        public long NextID()
        {
            string qry = string.Format("SELECT MIN({1}) M FROM {0};", "TBL_Terc", "AI_Terc");

            long next = m_db.ExecScalar<long>(qry);
            if (next <= 0) next--;
            else next = -1;
            return next;
        }


        public override bool Insert()
        {
            
            bool flag = base.Insert();
            return flag;
        }
       
        /// <summary>
        /// Adds codes -9987 and -9986; other codes fall back to the base messages.
        /// </summary>
        protected override string GetErrorPT(int code)
        {
            switch (code)
            {
                case -9987:
                    return "Terceiro sem NIF.";
                case -9986:
                    return "NIF existente.";
                default:
                    return base.GetErrorPT(code);
            }
        }
    }
}
