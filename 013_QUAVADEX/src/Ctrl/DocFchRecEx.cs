/*
 * Extends DocFchRec with five extra properties: text fields and a selection flag. Copy fills them
 * only when the source is another DocFchRecEx.
 */
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using System.Data.SqlServerCe;

namespace QUAVADEX.Ctrl
{
    public class DocFchRecEx : DocFchRec
    {
        public DocFchRecEx() : base() { }
        public DocFchRecEx(SqlCeUpdatableRecord rec) : base(rec) { }
        public DocFchRecEx(DocFchRec rec) : base(rec) { }
        /// <summary>
        /// The parameterless base constructor runs first. m_AutoIncIndex is set to zero before Copy
        /// runs.
        /// </summary>
        public DocFchRecEx(LanRecEx rec)
        {
            this.m_AutoIncIndex = 0;
            this.Copy(rec);
        }

        public override void Copy(object another)
        {
            base.Copy(another);
            var another2 = another as DocFchRecEx;

            // For any other source type, the as-cast yields null, so the five extra properties
            // keep their current values.
            if (another2 != null)
            {

                this.Descricao = another2.Descricao;
                this.DataDoc = another2.DataDoc;
                this.NomeTerc = another2.NomeTerc;
                this.TpDoc_NrDoc = another2.TpDoc_NrDoc;
                this.Selected = another2.Selected;
            }
        }

        public override object Clone()
        {
            // Passing this resolves to the DocFchRec constructor overload.
            return new DocFchRecEx(this);
        }

        public string Descricao { get; set; }
        public string DataDoc { get; set; }
        public string NomeTerc { get; set; }
        public string TpDoc_NrDoc { get; set; }
        public bool Selected { get; set; }
    }
}
