/*
 * Turns one document header row, its wrapper and values the caller worked out (total discount,
 * three descriptions, custom-field values) into the flat fields of a printable header. The
 * constructor stores its inputs and then SetValues fills every field in one pass. That pass covers
 * reformatted dates, document identifier, payment and shipping codes with descriptions, seller
 * from global config, totals with a five-slot VAT breakdown, custom-field slots and signature. For
 * a certified document type that is unsigned or cancelled, totals, VAT and signature fields all
 * print as zero or empty. Otherwise totals can still be hidden from users without cost prices on
 * types passing IsDocEntrada or IsDocEncForn.
 */
using System;
using System.Collections.Generic;
using TelraNix;
using TI_PDA.BD.TBL;
using DraneTia;

namespace LocalPrintIF
{
    public sealed class LocalPrintDocHeaderRecord : PrintDocHeaderRecord
    {
        DocHdr m_dochdr;
        TBLDocHdr.Record m_record;

        private string m_MExp = string.Empty;
        private string m_MPag = string.Empty;
        private string m_CPag = string.Empty;
        private short m_NrVias;
        private decimal m_TotDesc = 0;
        private List<TBLDocObs.RecordEx> m_lstDocObs = null;
        /// <summary>
        /// Culture handed to ParseExact when reading the stored integer dates.
        /// </summary>
        private System.IFormatProvider m_FormatProvider = new System.Globalization.CultureInfo("pt-PT");

        #region Constructors
        #region public LocalPrintDocHeaderRecord(...)
        /// <summary>
        /// Null descriptions become empty strings, and lstDocObs may be null. The copy count is
        /// read from the wrapper's type record, so that record must be loaded.
        /// </summary>
        public LocalPrintDocHeaderRecord(TBLDocHdr.Record rec, DocHdr dochdr, decimal TotDesc, string mexp, string mpag, string cpag, List<TBLDocObs.RecordEx> lstDocObs)
        {
            m_record = rec;
            m_dochdr = dochdr;
            m_NrVias = m_dochdr.TpDocRecord.NrVias;
            m_TotDesc = TotDesc;
            m_MExp = mexp == null ? string.Empty : mexp;
            m_MPag = mpag == null ? string.Empty : mpag;
            m_CPag = cpag == null ? string.Empty : cpag;
            m_lstDocObs = lstDocObs;

            SetValues();
        }
        #endregion
        #endregion//Constructors

        #region private void SetValues()
        /// <summary>
        /// All 31 custom-field value/label pairs are cleared first, so any slot that no value fills
        /// prints empty, including on the zeroed certified path.
        /// </summary>
        private void SetValues()
        {
            CDU01 = string.Empty; CDU01N = string.Empty; 
            CDU02 = string.Empty; CDU02N = string.Empty; 
            CDU03 = string.Empty; CDU03N = string.Empty; 
            CDU04 = string.Empty; CDU04N = string.Empty; 
            CDU05 = string.Empty; CDU05N = string.Empty; 
            CDU06 = string.Empty; CDU06N = string.Empty; 
            CDU07 = string.Empty; CDU07N = string.Empty; 
            CDU08 = string.Empty; CDU08N = string.Empty; 
            CDU09 = string.Empty; CDU09N = string.Empty; 
            CDU10 = string.Empty; CDU10N = string.Empty; 
            CDU11 = string.Empty; CDU11N = string.Empty; 
            CDU12 = string.Empty; CDU12N = string.Empty; 
            CDU13 = string.Empty; CDU13N = string.Empty; 
            CDU14 = string.Empty; CDU14N = string.Empty; 
            CDU15 = string.Empty; CDU15N = string.Empty;  
            CDU16 = string.Empty; CDU16N = string.Empty;  
            CDU17 = string.Empty; CDU17N = string.Empty;  
            CDU18 = string.Empty; CDU18N = string.Empty;  
            CDU19 = string.Empty; CDU19N = string.Empty;  
            CDU20 = string.Empty; CDU20N = string.Empty;  
            CDU21 = string.Empty; CDU21N = string.Empty; 
            CDU22 = string.Empty; CDU22N = string.Empty;  
            CDU23 = string.Empty; CDU23N = string.Empty;  
            CDU24 = string.Empty; CDU24N = string.Empty;  
            CDU25 = string.Empty; CDU25N = string.Empty;  
            CDU26 = string.Empty; CDU26N = string.Empty;  
            CDU27 = string.Empty; CDU27N = string.Empty;  
            CDU28 = string.Empty; CDU28N = string.Empty;  
            CDU29 = string.Empty; CDU29N = string.Empty;  
            CDU30 = string.Empty; CDU30N = string.Empty;  
            CDU31 = string.Empty; CDU31N = string.Empty;

            Int64 iVal = 0;

            iVal = m_record.DtDocum;
            // Dates are stored as yyyyMMdd integers, zero-padded to eight digits, reparsed and
            // printed as yyyy-MM-dd. A 0 means no date and gives empty; a nonzero value that is
            // not a valid date makes ParseExact throw.
            this.Data = iVal != 0 ? DateTime.ParseExact(iVal.ToString("00000000"), "yyyyMMdd", m_FormatProvider).ToString("yyyy-MM-dd") : string.Empty;

            iVal = m_record.DtLimite;
            this.DataV = iVal != 0 ? DateTime.ParseExact(iVal.ToString("00000000"), "yyyyMMdd", m_FormatProvider).ToString("yyyy-MM-dd") : string.Empty;

            // Hora is the time of printing, not a value stored with the document.
            this.Hora = DateTime.Now.ToString("HH:mm:ss");

            this.Nome = m_dochdr.TpDocRecord.Design;
            // The identifier is the decoded type and number, or "type prefix/number" when the type
            // record has a prefix.
            if (m_dochdr.TpDocRecord == null || string.IsNullOrEmpty(m_dochdr.TpDocRecord.PrefSign))
            {
                this.DocID = Docum.Decode((uint)m_record.TpDoc, (ulong)m_record.NrDoc);
            }
            else
            {
                this.DocID = string.Format("{0} {1}/{2}", QUAVADEX.BD.TBL.Docum.Decode((uint)m_record.TpDoc), 
                                                           m_dochdr.TpDocRecord.PrefSign, 
                                                           (ulong)m_record.NrDoc);
            }
            // TpDoc holds the decoded type text and TpDocL the raw numeric type.
            this.TpDoc = QUAVADEX.BD.TBL.Docum.Decode((uint)m_record.TpDoc);
            this.TpDocL = m_record.TpDoc;

            this.NrVias = m_NrVias;
            this.NrArm = m_record.NrArm;
            this.NrDoc = m_record.NrDoc;
            this.CPag = m_record.CPag;
            this.CPagNome = m_CPag;
            this.MPag = m_record.MPag;
            this.MPagNome = m_MPag;
            this.MExp = m_record.MExp;
            this.MExpNome = m_MExp;
            this.CodGuiaTransporte = string.IsNullOrEmpty(m_record.CodAT) ? string.Empty : m_record.CodAT;
            // Discount is rounded to 2 decimal places.
            this.Desconto = QUAVADEX.Util.convert.RoundX(m_record.DescontoTotal, 2);
            this.Obs = m_record.Obs;
            if (this.Obs == null) { this.Obs = string.Empty; }
            this.OpNum = 0;
            this.OpNome = string.Empty;

            // Seller comes from global config, not from the document row.
            this.VnNum = Program.Config.Terc.NrVnd;
            this.VnNome = string.IsNullOrEmpty(Program.Config.Terc.NomeVnd) ? string.Empty : Program.Config.Terc.NomeVnd;
            this.TotLiqui = m_record.TotDoc;
            this.Ass = string.Empty;
            this.Ass_Var = string.Empty;
            this.Ass_Data = string.Empty;

            // A certified type without a signature, or one that is cancelled, prints every amount
            // as 0 and every signature field as empty. This overrides the TotLiqui value set
            // above.
            if (m_dochdr.TpDocRecord.IsDocCertificado() && 
                (string.IsNullOrEmpty(m_record.Signature) ||
                 m_dochdr.IsAnulado()))
            {
                this.TotGeral = 0;
                this.TotLiqui = 0;
                this.TotBruto = 0;
                this.TotDesconts = 0;
                this.TotIVA = 0;
                this.TxIva0 = 0;
                this.TxIva1 = 0;
                this.TxIva2 = 0;
                this.TxIva3 = 0;
                this.TxIva4 = 0;
                this.IvaIncid0 = 0;
                this.IvaIncid1 = 0;
                this.IvaIncid2 = 0;
                this.IvaIncid3 = 0;
                this.IvaIncid4 = 0;
                this.IvaValor0 = 0;
                this.IvaValor1 = 0;
                this.IvaValor2 = 0;
                this.IvaValor3 = 0;
                this.IvaValor4 = 0;
                this.Ass = string.Empty;
                this.Ass_Var = string.Empty;
                this.Ass_Data = string.Empty;
            }
            else
            {
                // For types passing IsDocEntrada or IsDocEncForn, gross and grand totals show only
                // when the current user has cost prices enabled, and are 0 otherwise. Other types
                // always show them. TotLiqui keeps the document total set earlier.
                this.TotGeral = m_dochdr.TpDocRecord.IsDocEntrada() || m_dochdr.TpDocRecord.IsDocEncForn() ?
                    (Program.CurrUser.IsPrcCustoEnabled() ? m_record.TotDoc : 0) : m_record.TotDoc;
                this.TotBruto = m_dochdr.TpDocRecord.IsDocEntrada() || m_dochdr.TpDocRecord.IsDocEncForn() ?
                    (Program.CurrUser.IsPrcCustoEnabled() ? m_record.TotBruto : 0) : m_record.TotBruto;
                this.TotDesconts = m_TotDesc;
                // Total VAT is the sum of the five per-rate VAT amounts.
                this.TotIVA = m_record.IvaValor0 + m_record.IvaValor1 + m_record.IvaValor2 + m_record.IvaValor3 + m_record.IvaValor4;
                this.TxIva0 = m_record.TxIva0;
                this.TxIva1 = m_record.TxIva1;
                this.TxIva2 = m_record.TxIva2;
                this.TxIva3 = m_record.TxIva3;
                this.TxIva4 = m_record.TxIva4;
                this.IvaIncid0 = m_record.IvaIncid0;
                this.IvaIncid1 = m_record.IvaIncid1;
                this.IvaIncid2 = m_record.IvaIncid2;
                this.IvaIncid3 = m_record.IvaIncid3;
                this.IvaIncid4 = m_record.IvaIncid4;
                this.IvaValor0 = m_record.IvaValor0;
                this.IvaValor1 = m_record.IvaValor1;
                this.IvaValor2 = m_record.IvaValor2;
                this.IvaValor3 = m_record.IvaValor3;
                this.IvaValor4 = m_record.IvaValor4;

                // Each value goes into the slot matching its Linha, 1 to 31. Other line numbers
                // are ignored, and a later value with the same Linha overwrites an earlier one.
                if (m_lstDocObs != null)
                {
                    foreach (TBLDocObs.RecordEx doRecord in m_lstDocObs)
                    {
                        switch (doRecord.Linha)
                        {
                            case 1: { CDU01 = doRecord.Obs; CDU01N = doRecord.Label; } break;
                            case 2: { CDU02 = doRecord.Obs; CDU02N = doRecord.Label; } break;
                            case 3: { CDU03 = doRecord.Obs; CDU03N = doRecord.Label; } break;
                            case 4: { CDU04 = doRecord.Obs; CDU04N = doRecord.Label; } break;
                            case 5: { CDU05 = doRecord.Obs; CDU05N = doRecord.Label; } break;
                            case 6: { CDU06 = doRecord.Obs; CDU06N = doRecord.Label; } break;
                            case 7: { CDU07 = doRecord.Obs; CDU07N = doRecord.Label; } break;
                            case 8: { CDU08 = doRecord.Obs; CDU08N = doRecord.Label; } break;
                            case 9: { CDU09 = doRecord.Obs; CDU09N = doRecord.Label; } break;
                            case 10: { CDU10 = doRecord.Obs; CDU10N = doRecord.Label; } break;
                            case 11: { CDU11 = doRecord.Obs; CDU11N = doRecord.Label; } break;
                            case 12: { CDU12 = doRecord.Obs; CDU12N = doRecord.Label; } break;
                            case 13: { CDU13 = doRecord.Obs; CDU13N = doRecord.Label; } break;
                            case 14: { CDU14 = doRecord.Obs; CDU14N = doRecord.Label; } break;
                            case 15: { CDU15 = doRecord.Obs; CDU15N = doRecord.Label; } break;
                            case 16: { CDU16 = doRecord.Obs; CDU16N = doRecord.Label; } break;
                            case 17: { CDU17 = doRecord.Obs; CDU17N = doRecord.Label; } break;
                            case 18: { CDU18 = doRecord.Obs; CDU18N = doRecord.Label; } break;
                            case 19: { CDU19 = doRecord.Obs; CDU19N = doRecord.Label; } break;
                            case 20: { CDU20 = doRecord.Obs; CDU20N = doRecord.Label; } break;
                            case 21: { CDU21 = doRecord.Obs; CDU21N = doRecord.Label; } break;
                            case 22: { CDU22 = doRecord.Obs; CDU22N = doRecord.Label; } break;
                            case 23: { CDU23 = doRecord.Obs; CDU23N = doRecord.Label; } break;
                            case 24: { CDU24 = doRecord.Obs; CDU24N = doRecord.Label; } break;
                            case 25: { CDU25 = doRecord.Obs; CDU25N = doRecord.Label; } break;
                            case 26: { CDU26 = doRecord.Obs; CDU26N = doRecord.Label; } break;
                            case 27: { CDU27 = doRecord.Obs; CDU27N = doRecord.Label; } break;
                            case 28: { CDU28 = doRecord.Obs; CDU28N = doRecord.Label; } break;
                            case 29: { CDU29 = doRecord.Obs; CDU29N = doRecord.Label; } break;
                            case 30: { CDU30 = doRecord.Obs; CDU30N = doRecord.Label; } break;
                            case 31: { CDU31 = doRecord.Obs; CDU31N = doRecord.Label; } break;
                        }
                    }
                }

                // Signature fields are filled only for a certified type that has a signature.
                // Ass_Data uses SystemEntryDate in the same integer date format.
                if (m_dochdr.TpDocRecord.IsDocCertificado() && !string.IsNullOrEmpty(m_record.Signature))
                {
                    this.Ass = m_record.Signature;
                    this.Ass_Var = m_record.SignatureVar() + " - Processado por Programa certificado nº75/AT";
                    iVal = m_record.SystemEntryDate;
                    this.Ass_Data = iVal != 0 ? DateTime.ParseExact(iVal.ToString("00000000"), "yyyyMMdd", m_FormatProvider).ToString("yyyy-MM-dd") : string.Empty;
                }
            }
            // Troco is 0 on both paths.
            this.Troco = 0;
        }
        #endregion
    }
}
