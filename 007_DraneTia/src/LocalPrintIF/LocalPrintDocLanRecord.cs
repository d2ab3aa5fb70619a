/*
 * Builds one printable detail line for a document from a document-line record and an article
 * record, copying quantities, prices, discount, lot list and custom observation pairs into the
 * inherited print properties. The constructor stores the three references and then calls SetValues
 * at once, so the LocalPrintDoc passed in must already answer IsTpDocCertificado, HdrRecord,
 * IsDocEntrada, GetListaLotes and GetLanDocObs. For a certificate-type document whose header Ass
 * is empty, the numeric values are zeroed and the lot list and custom fields stay empty. In that
 * case the article code, designations and line observation are still filled. For entry documents,
 * unit prices are hidden unless the current user has cost price enabled.
 */
using System;
using System.Collections.Generic;
using TelraNix;
using TI_PDA.BD.TBL;
using TI_PDA.Util;
using DraneTia;

namespace LocalPrintIF
{
    /// <summary>
    /// Linha de detalhe do documento na impressão. 
    /// </summary>
    public sealed class LocalPrintDocLanRecord : PrintDocLanRecord
    {
        /// <summary>
        /// Source line of the document, read for taxes, quantities, unit prices, discount and the
        /// line observation.
        /// </summary>
        TBLDocLan.Record m_Lrecord;
        /// <summary>
        /// Article record supplying the code and both designations printed on the line.
        /// </summary>
        TBLArt.Record m_Arecord;

        /// <summary>
        /// Owning print document, consulted for the document type, the header signature field, the
        /// lot list and the per-line observations.
        /// </summary>
        LocalPrintDoc m_pdoc;

        /// <summary>
        /// Inicializar objeto com os dados necessaŕios para a impressão. 
        /// </summary>
        /// <param name="lrec">Linha do documento</param>
        /// <param name="arec">Ficha técnica do artigo</param>
        /// <param name="pdoc">Objeto da classe localprintdoc que tratará da impressão</param>
        public LocalPrintDocLanRecord(TBLDocLan.Record lrec, TBLArt.Record arec, LocalPrintDoc pdoc)
        {

            m_Lrecord = lrec;
            m_Arecord = arec;

            m_pdoc = pdoc;

            // Must run after the three fields are assigned, because SetValues reads all of them;
            // every printed value is fixed here and not recomputed later.
            SetValues();
           
        }

        /// <summary>
        /// Inicializa os valores do objeto: extrai da linha do documento e da ficha do artigo os dados necessários para a impressao
        /// </summary>
        private void SetValues()
        {
            #region CDUs
            // Each of the 31 value/label pairs starts empty, so a slot with no matching
            // observation prints blank instead of null.
            CDU01 = string.Empty;
            CDU01N = string.Empty;
            CDU02 = string.Empty;
            CDU02N = string.Empty;
            CDU03 = string.Empty;
            CDU03N = string.Empty;
            CDU04 = string.Empty;
            CDU04N = string.Empty;
            CDU05 = string.Empty;
            CDU05N = string.Empty;
            CDU06 = string.Empty;
            CDU06N = string.Empty;
            CDU07 = string.Empty;
            CDU07N = string.Empty;
            CDU08 = string.Empty;
            CDU08N = string.Empty;
            CDU09 = string.Empty;
            CDU09N = string.Empty;
            CDU10 = string.Empty;
            CDU10N = string.Empty;
            CDU11 = string.Empty;
            CDU11N = string.Empty;
            CDU12 = string.Empty;
            CDU12N = string.Empty;
            CDU13 = string.Empty;
            CDU13N = string.Empty;
            CDU14 = string.Empty;
            CDU14N = string.Empty;
            CDU15 = string.Empty;
            CDU15N = string.Empty;
            CDU16 = string.Empty;
            CDU16N = string.Empty;
            CDU17 = string.Empty;
            CDU17N = string.Empty;
            CDU18 = string.Empty;
            CDU18N = string.Empty;
            CDU19 = string.Empty;
            CDU19N = string.Empty;
            CDU20 = string.Empty;
            CDU20N = string.Empty;
            CDU21 = string.Empty;
            CDU21N = string.Empty;
            CDU22 = string.Empty;
            CDU22N = string.Empty;
            CDU23 = string.Empty;
            CDU23N = string.Empty;
            CDU24 = string.Empty;
            CDU24N = string.Empty;
            CDU25 = string.Empty;
            CDU25N = string.Empty;
            CDU26 = string.Empty;
            CDU26N = string.Empty;
            CDU27 = string.Empty;
            CDU27N = string.Empty;
            CDU28 = string.Empty;
            CDU28N = string.Empty;
            CDU29 = string.Empty;
            CDU29N = string.Empty;
            CDU30 = string.Empty;
            CDU30N = string.Empty;
            CDU31 = string.Empty;
            CDU31N = string.Empty;
            #endregion
            // Set empty before the branch so the zeroed certificate case still leaves a defined
            // lot list.
            ListaLotes = string.Empty;
            // A certificate-type document with a null or empty header Ass takes this branch, which
            // clears every numeric value on the line.
            if (m_pdoc.IsTpDocCertificado() && string.IsNullOrEmpty(m_pdoc.HdrRecord.Ass))
            {
                TxIVA = 0;
                Qtd = 0;
                QtdA = 0;
                QtdBonus = 0;
                UniBruto = 0;
                UniLiqui = 0;
                Desconto = 0;
            }
            else
            {
                // The rate is stored as its absolute value, so a record rate of -23 prints as 23.
                TxIVA = System.Math.Abs(m_Lrecord.TxIVA);
                Qtd = m_Lrecord.Qtd;
                QtdA = m_Lrecord.QtdA;
                QtdBonus = m_Lrecord.QtdBonus;
                // On entry documents both unit prices become 0 unless Program.CurrUser allows cost
                // prices; other document types always print the record values.
                UniBruto = (m_pdoc.IsDocEntrada() && !Program.CurrUser.IsPrcCustoEnabled()) ? 0 : m_Lrecord.UniB;
                UniLiqui = (m_pdoc.IsDocEntrada() && !Program.CurrUser.IsPrcCustoEnabled()) ? 0 : m_Lrecord.UniL;
                // The total line discount is rounded to two decimal places by convert.RoundX, e.g.
                // 12.3456 becomes 12.35.
                Desconto = convert.RoundX(m_Lrecord.DescontoTotal, 2);
                // The lot list comes from the owning document object, not from this line's record.
                ListaLotes = m_pdoc.GetListaLotes();
                // Observations come from the owning document; a null list leaves every CDU pair as
                // the empty strings set above.
                List<TBLDocObs.RecordEx> lstLanDocObs = m_pdoc.GetLanDocObs();
                if(lstLanDocObs !=null)
                {
                    foreach (TBLDocObs.RecordEx rec in lstLanDocObs)
                    {
                        // Linha values 1 to 31 map to CDU01..CDU31, with Obs as the value and
                        // Label as its caption. Any other Linha is ignored. If two records share a
                        // Linha, the later one in the list overwrites the earlier.
                        switch (rec.Linha)
                        {
                            case 1:
                                CDU01 = rec.Obs;
                                CDU01N = rec.Label;
                                break;
                            case 2:
                                CDU02 = rec.Obs;
                                CDU02N = rec.Label;
                                break;
                            case 3:
                                CDU03 = rec.Obs;
                                CDU03N = rec.Label;
                                break;
                            case 4:
                                CDU04 = rec.Obs;
                                CDU04N = rec.Label;
                                break;
                            case 5:
                                CDU05 = rec.Obs;
                                CDU05N = rec.Label;
                                break;
                            case 6:
                                CDU06 = rec.Obs;
                                CDU06N = rec.Label;
                                break;
                            case 7:
                                CDU07 = rec.Obs;
                                CDU07N = rec.Label;
                                break;
                            case 8:
                                CDU08 = rec.Obs;
                                CDU08N = rec.Label;
                                break;
                            case 9:
                                CDU09 = rec.Obs;
                                CDU09N = rec.Label;
                                break;
                            case 10:
                                CDU10 = rec.Obs;
                                CDU10N = rec.Label;
                                break;
                            case 11:
                                CDU11 = rec.Obs;
                                CDU11N = rec.Label;
                                break;
                            case 12:
                                CDU12 = rec.Obs;
                                CDU12N = rec.Label;
                                break;
                            case 13:
                                CDU13 = rec.Obs;
                                CDU13N = rec.Label;
                                break;
                            case 14:
                                CDU14 = rec.Obs;
                                CDU14N = rec.Label;
                                break;
                            case 15:
                                CDU15 = rec.Obs;
                                CDU15N = rec.Label;
                                break;
                            case 16:
                                CDU16 = rec.Obs;
                                CDU16N = rec.Label;
                                break;
                            case 17:
                                CDU17 = rec.Obs;
                                CDU17N = rec.Label;
                                break;
                            case 18:
                                CDU18 = rec.Obs;
                                CDU18N = rec.Label;
                                break;
                            case 19:
                                CDU19 = rec.Obs;
                                CDU19N = rec.Label;
                                break;
                            case 20:
                                CDU20 = rec.Obs;
                                CDU20N = rec.Label;
                                break;
                            case 21:
                                CDU21 = rec.Obs;
                                CDU21N = rec.Label;
                                break;
                            case 22:
                                CDU22 = rec.Obs;
                                CDU22N = rec.Label;
                                break;
                            case 23:
                                CDU23 = rec.Obs;
                                CDU23N = rec.Label;
                                break;
                            case 24:
                                CDU24 = rec.Obs;
                                CDU24N = rec.Label;
                                break;
                            case 25:
                                CDU25 = rec.Obs;
                                CDU25N = rec.Label;
                                break;
                            case 26:
                                CDU26 = rec.Obs;
                                CDU26N = rec.Label;
                                break;
                            case 27:
                                CDU27 = rec.Obs;
                                CDU27N = rec.Label;
                                break;
                            case 28:
                                CDU28 = rec.Obs;
                                CDU28N = rec.Label;
                                break;
                            case 29:
                                CDU29 = rec.Obs;
                                CDU29N = rec.Label;
                                break;
                            case 30:
                                CDU30 = rec.Obs;
                                CDU30N = rec.Label;
                                break;
                            case 31:
                                CDU31 = rec.Obs;
                                CDU31N = rec.Label;
                                break;
                        }
                    }
                }

            }

            
            // Total quantity adds bonus units, e.g. Qtd 10 and QtdBonus 2 give 12; in the zeroed
            // certificate case it is 0.
            QtdTot = Qtd + QtdBonus;
            // Article fields are filled in both branches, so even a zeroed line still shows what
            // was sold.
            CodArt = m_Arecord.CodArt;
            // A null or empty designation prints as an empty string; the same applies to the
            // second designation and the line observation below.
            DesignArt = (string.IsNullOrEmpty(m_Arecord.Design)) ? string.Empty : m_Arecord.Design;
            DesignArt01 = (string.IsNullOrEmpty(m_Arecord.Design01)) ? string.Empty : m_Arecord.Design01;
            Obs = (string.IsNullOrEmpty(m_Lrecord.Obs)) ? string.Empty : m_Lrecord.Obs;

            if (Obs == null)
                Obs = string.Empty;
            
        }
    }
}
