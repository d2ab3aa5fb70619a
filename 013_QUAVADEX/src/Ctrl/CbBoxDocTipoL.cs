/*
 * Holds document types for a bound list, with a numeric code, its decoded text and a designation,
 * where DisplayMember joins the text and designation for display. TpDocList fills itself once, in
 * its constructor, by walking every CTipoDoc record of the database. It skips the given reference
 * type itself, and it skips any type that fails the rule matching the reference's kind (entrada,
 * venda or saida). A record must pass each rule that applies to the reference.
 */
using System.ComponentModel;

using RALTAREL;
using RALTAREL.BD;
using RALTAREL.BD.TBL;

using RALTAREL.Docum;

namespace QUAVADEX.Ctrl
{
    public class CbBoxDocTipo
    {
        private long m_TpDoc;

        private string m_TpDocEx;

        private string m_Design;

        public long TpDoc { get { return m_TpDoc; } set { m_TpDoc = value; } }
        public string TpDocEx { get { return m_TpDocEx; } set { m_TpDocEx = value; } }
        public string Design { get { return m_Design; } set { m_Design = value; } }
        /// <summary>
        /// With TpDocEx "X" and an empty Design this gives "X"; with Design "Y" it gives "X - Y".
        /// </summary>
        public string DisplayMember { get { 
            if(string.IsNullOrEmpty(m_Design))return m_TpDocEx;
            return string.Format("{0} - {1}", m_TpDocEx, m_Design);
        }}
    }

    public class TpDocList<T> : BindingList<T> where T : CbBoxDocTipo,  new()
    {
        public TpDocList(DBObj db, TpDocRec doctiporec)
        {
            using (CTipoDoc TipoDocList = new CTipoDoc(db))
            {
                T ctdr = default(T);

                while(TipoDocList.Next())
                {
                    // The reference type never lists itself.
                    if (TipoDocList.Record.TpDoc == doctiporec.TpDoc)
                        continue;

                    if (doctiporec.IsDocEntrada() && !TipoDocList.Record.IsDocEncForn())
                        continue;

                    // For a sales reference, only customer order types that are not outgoing types
                    // are kept.
                    if (doctiporec.IsDocVenda() && !((!TipoDocList.Record.IsDocSaida()) && TipoDocList.Record.IsDocEncCli()))
                        continue;

                    if (doctiporec.IsDocSaida() && !((!TipoDocList.Record.IsDocVenda()) && TipoDocList.Record.IsDocEncCli()))
                        continue;
                
                    ctdr = new T();
                    ctdr.TpDoc = TipoDocList.Record.TpDoc;
                    // The text form comes from Docum.Decode on the numeric code cast to uint.
                    ctdr.TpDocEx = RALTAREL.Docum.Docum.Decode((uint)ctdr.TpDoc);
                    ctdr.Design = TipoDocList.Record.Design;

                    this.Add(ctdr);
                }
            }
        }
    }  
}
