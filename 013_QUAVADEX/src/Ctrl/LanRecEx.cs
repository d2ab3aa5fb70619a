/*
 * Extends the LanRec record with document, reference and quantity values held as plain
 * auto-properties, and keeps them through copying. Copy runs the base copy first and then copies
 * the extra properties only when the source is itself a LanRecEx. Clone builds a new instance
 * through the LanRecEx copy constructor, which goes through that same Copy.
 */
using System.Data.SqlServerCe;
using RALTAREL.BD.TBL;

namespace QUAVADEX.Ctrl
{
    /// <summary>
    /// <para> CLASSE 21-11-2012 17:04 </para>
    /// </summary>
    public class LanRecEx : LanRec
    {
        public LanRecEx()
            : base()
        { }

        public LanRecEx(SqlCeUpdatableRecord rec)
            : base(rec)
        { }

        public LanRecEx(LanRec rec)
            : base(rec)
        { }

        public LanRecEx(LanRecEx rec)
            : base()
        {
            m_AutoIncIndex = 0;
            Copy(rec);
        }

        public override void Copy(object another)
        {
            base.Copy(another);
            // A plain LanRec or any other type gives null here, so the extra properties keep their
            // current values and only the base fields change.
            LanRecEx rec = another as LanRecEx;
            if (rec != null)
            {
                DocID = rec.DocID;
                DataDoc = rec.DataDoc;
                Referencia = rec.Referencia;
                Regulariza = rec.Regulariza;
                QtdPendendente = rec.QtdPendendente;
                QtdRegInthisCtx = rec.QtdRegInthisCtx;
                Design = rec.Design;
            }
        }

        public override object Clone()
        {
            return new LanRecEx(this);
        }

        #region Propriedades

        public string DocID { get; set; }
        public string DataDoc { get; set; }
        public string Referencia { get; set; }
        public string Design { get; set; }
        public bool Regulariza { get; set; }

        public double QtdPendendente { get; set; }

        public double QtdRegInthisCtx { get; set; }

        #endregion
    }
}
