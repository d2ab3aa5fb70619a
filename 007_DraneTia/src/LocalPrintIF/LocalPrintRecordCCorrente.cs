/*
 * Converts one TBL_CtaLan entry into the printable fields of PrintRecordCCorrente, all set once in
 * the constructor. Dates stored as yyyyMMdd numbers become yyyy-MM-dd text, and zero becomes an
 * empty string. Null observation and reference text become empty strings. How Valor and Saldo are
 * chosen depends on whether the entry is a document header or a related line.
 */
using System;
using TI_PDA.BD.TBL;
using TelraNix;

namespace LocalPrintIF
{
    public class LocalPrintRecordCCorrente : PrintRecordCCorrente
    {
        private TBLCtaLan.Record m_record;
        private bool m_isHeader;
        private TBLCtaLan.Record m_header;

        public LocalPrintRecordCCorrente(TBLCtaLan.Record rec, string design, bool isHeader) : this(rec, design, isHeader, null) { }

        /// <summary>
        /// The header argument is used only for non-header lines. The three-argument constructor
        /// passes null.
        /// </summary>
        public LocalPrintRecordCCorrente(TBLCtaLan.Record rec, string design, bool isHeader, TBLCtaLan.Record header)
        {
            this.m_record = rec;
            this.m_isHeader = isHeader;
            this.m_header = header;
            SetValues(design);
        }

        private void SetValues(string design)
        {
            System.IFormatProvider provider = new System.Globalization.CultureInfo("pt-PT");
            if (m_record.DtLct != 0)
            {
                // A non-zero DtLct that is not a valid eight-digit yyyyMMdd value makes ParseExact
                // throw a FormatException. The same applies to DtLimite below.
                DtLan = DateTime.ParseExact(m_record.DtLct.ToString(), "yyyyMMdd", provider).ToString("yyyy-MM-dd");
            }
            else
            {
                DtLan = "";
            }

            if (m_record.DtLimite != 0)
            {
                DtLim = DateTime.ParseExact(m_record.DtLimite.ToString(), "yyyyMMdd", provider).ToString("yyyy-MM-dd");
            }
            else
            {
                DtLim = "";
            }
            NrDoc = m_record.NrDoc;
            TpDoc = DocTpDocPoc.Code((uint)m_record.TpDocPoc);
            Nome = DocTpDocPoc.Code((uint)m_record.TpDocPoc, (int)m_record.NrDoc);
            Obs = String.IsNullOrEmpty(m_record.Obs) ? "" : m_record.Obs;
            Ref = String.IsNullOrEmpty(m_record.Ref) ? "" : m_record.Ref;

            if (m_isHeader)
            {
                // A header's sign is taken from ValLct alone, and both values are negated
                // together. For example, ValLct -50 with SaldoDoc -20 prints Valor 50 and Saldo
                // 20. ValLct 50 with SaldoDoc -20 prints them unchanged.
                if (m_record.ValLct < 0)
                {
                    Valor = m_record.ValLct * -1;
                    Saldo = m_record.SaldoDoc * -1;
                }
                else
                {
                    Valor = m_record.ValLct;
                    Saldo = m_record.SaldoDoc;
                }
            }
            else
            {
                // A line with zero ValLctReg shows the header's ValLctReg negated. For example, a
                // header ValLctReg of 30 gives Valor -30. Without a header, it falls back to the
                // line's ValLct. Saldo is never sign-adjusted for lines.
                if (m_record.ValLctReg == 0 && m_header != null)
                {
                    Valor = m_header.ValLctReg * -1;
                }
                else
                {
                    Valor = (m_record.ValLctReg == 0) ? m_record.ValLct : m_record.ValLctReg;
                }
                Saldo = m_record.SaldoDoc;
            }

            Design = design;
        }
    }
}
