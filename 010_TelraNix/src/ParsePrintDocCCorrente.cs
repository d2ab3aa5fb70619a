/*
 * Supplies the placeholder values for a single account document print. GetEnumVar maps a
 * placeholder name to a VARDEF code, and GetValue turns the code into sized text. Values come from
 * m_pdoc: its document record CCDoc, a line record CCRec, the party record TerRec, the current
 * date, time and seller, and the copy number in m_nrVia.
 */
using System;
using System.Text;
namespace TelraNix
{
    public class ParsePrintDocCCorrente<T> : ParsePrintBase<T> where T : PrintDocCCorrente
    {

        /// <summary>
        /// Codes D1, D2, NF, TD, ND, V, S, O and DD read CCDoc. DL to LD read CCRec, and C1 to C6
        /// read TerRec. None (-1) marks an unknown name, and D1 starts the counted codes at 0.
        /// </summary>
        protected enum VARDEF : Int16
        {
            FNT = -3,
            IMG = -2,
            None = -1,
            D1,
            D2,
            NF,
            TD,
            ND,
            VP,
            VN,
            V,
            S,
            O,
            HO,
            D3,
            DD,

            DL,
            DV,
            NL,
            TL,
            TN,
            VL,
            SL,
            OL,
            LD,

            C1,
            C2,
            C3,
            C4,
            C5,
            C6,
            TG,
            MG,
            VA
        }


        public ParsePrintDocCCorrente(string fname, T p, Encoding pE, IPrinter prn)
            : base(fname, p, pE, prn)
        {

        }


        #region ParsePrintCCorrente

        /// <summary>
        /// The name must match exactly and by case, so 'nf' or a numeric string gives None. A known
        /// name maps to its position, for example 'NF' to 2.
        /// </summary>
        protected override Int16 GetEnumVar(String svar)
        {
            if (!Enum.IsDefined(typeof(VARDEF), svar))
                return (Int16)VARDEF.None;
            return (Int16)Enum.Parse(typeof(VARDEF), svar, false);
        }

        #region GetValue

        protected override string GetValue(Int16 vdef, int vlen, char align, string format, int vbeginindex)
        {
            string cVal = "";
            DType dType = DType.None;
            Decimal dVal = 0;
            Int64 iVal = 0;

            switch ((VARDEF)vdef)
            {
                case VARDEF.D3:
                    dType = DType.C;
                    // Both the date and the time are guarded here, so a missing value prints as
                    // empty text.
                    cVal = m_pdoc.DataActual == null ? String.Empty : m_pdoc.DataActual;
                    break;
                case VARDEF.HO:
                    dType = DType.C;
                    cVal = m_pdoc.HoraActual == null ? String.Empty : m_pdoc.HoraActual;
                    break;
                case VARDEF.D1:
                    dType = DType.C;
                    // The document-level codes read CCDoc, guarding both the record and the field.
                    // NF and NL both print NrDoc, but from CCDoc and CCRec respectively.
                    cVal = m_pdoc.CCDoc == null || m_pdoc.CCDoc.DtLan == null ? String.Empty : m_pdoc.CCDoc.DtLan;
                    break;
                case VARDEF.D2:
                    dType = DType.C;
                    // The null guard tests DtLim, so a missing due date prints as empty text.
                    cVal = m_pdoc.CCDoc == null || m_pdoc.CCDoc.DtLim == null ? String.Empty : m_pdoc.CCDoc.DtLim;
                    break;
                case VARDEF.NF:
                    dType = DType.I;
                    iVal = m_pdoc.CCDoc == null ? 0 : m_pdoc.CCDoc.NrDoc;
                    break;
                case VARDEF.TD:
                    dType = DType.C;
                    cVal = m_pdoc.CCDoc == null || m_pdoc.CCDoc.TpDoc == null ? String.Empty : m_pdoc.CCDoc.TpDoc;
                    break;
                case VARDEF.ND:
                    dType = DType.C;
                    cVal = m_pdoc.CCDoc == null || m_pdoc.CCDoc.Nome == null ? String.Empty : m_pdoc.CCDoc.Nome;
                    break;
                case VARDEF.VP:
                    dType = DType.I;
                    iVal = m_pdoc.NrVendedor;
                    break;
                case VARDEF.VN:
                    dType = DType.C;
                    cVal = m_pdoc.NomeVendedor;
                    break;
                case VARDEF.V:
                    dType = DType.D;
                    // The decimal codes give 0 when the record is missing, so the total formats as
                    // a zero in the second step.
                    dVal = m_pdoc.CCDoc == null ? 0 : m_pdoc.CCDoc.Valor;
                    break;
                case VARDEF.S:
                    dType = DType.D;
                    dVal = m_pdoc.CCDoc == null ? 0 : m_pdoc.CCDoc.Saldo;
                    break;
                case VARDEF.O:
                    dType = DType.C;
                    cVal = m_pdoc.CCDoc == null || m_pdoc.CCDoc.Obs == null ? String.Empty : m_pdoc.CCDoc.Obs;
                    break;
                case VARDEF.DD:
                    dType = DType.C;
                    cVal = m_pdoc.CCDoc == null || m_pdoc.CCDoc.Design == null ? String.Empty : m_pdoc.CCDoc.Design;
                    break;
                case VARDEF.DL:
                    dType = DType.C;
                    // From DL on, values come from CCRec with the same guards, so a document with
                    // no line record still prints, with empty or zero fields.
                    cVal = m_pdoc.CCRec == null || m_pdoc.CCRec.DtLan == null ? String.Empty : m_pdoc.CCRec.DtLan;
                    break;
                case VARDEF.DV:
                    dType = DType.C;
                    cVal = m_pdoc.CCRec == null || m_pdoc.CCRec.DtLim == null ? String.Empty : m_pdoc.CCRec.DtLim;
                    break;
                case VARDEF.NL:
                    dType = DType.I;
                    iVal = m_pdoc.CCRec == null ? 0 : m_pdoc.CCRec.NrDoc;
                    break;
                case VARDEF.TL:
                    dType = DType.C;
                    cVal = m_pdoc.CCRec == null || m_pdoc.CCRec.TpDoc == null ? String.Empty : m_pdoc.CCRec.TpDoc;
                    break;
                case VARDEF.TN:
                    dType = DType.C;
                    cVal = m_pdoc.CCRec == null || m_pdoc.CCRec.Nome == null ? String.Empty : m_pdoc.CCRec.Nome;
                    break;
                case VARDEF.VL:
                    dType = DType.D;
                    dVal = m_pdoc.CCRec == null ? 0 : m_pdoc.CCRec.Valor;
                    break;
                case VARDEF.SL:
                    dType = DType.D;
                    dVal = m_pdoc.CCRec == null ? 0 : m_pdoc.CCRec.Saldo;
                    break;
                case VARDEF.OL:
                    dType = DType.C;
                    cVal = m_pdoc.CCRec == null || m_pdoc.CCRec.Obs == null ? String.Empty : m_pdoc.CCRec.Obs;
                    break;
                case VARDEF.LD:
                    dType = DType.C;
                    cVal = m_pdoc.CCRec == null || m_pdoc.CCRec.Design == null ? String.Empty : m_pdoc.CCRec.Design;
                    break;
                case VARDEF.C1:
                    dType = DType.I;
                    // A missing TerRec gives zero, like the other TerRec fields.
                    // IsCliente picks whether the client or the supplier number is printed.
                    iVal = m_pdoc.TerRec == null ? 0 : (m_pdoc.IsCliente() ? m_pdoc.TerRec.NrCli : m_pdoc.TerRec.NrFor);
                    break;
                case VARDEF.C2:
                    dType = DType.C;
                    // C2 to C6 test both TerRec and the field, so either one missing prints as
                    // empty text.
                    cVal = m_pdoc.TerRec == null || m_pdoc.TerRec.Nome == null ? String.Empty : m_pdoc.TerRec.Nome;
                    break;
                case VARDEF.C3:
                    dType = DType.C;
                    cVal = m_pdoc.TerRec == null || m_pdoc.TerRec.Morada == null ? String.Empty : m_pdoc.TerRec.Morada;
                    break;
                case VARDEF.C4:
                    dType = DType.C;
                    cVal = m_pdoc.TerRec == null || m_pdoc.TerRec.Localid == null ? String.Empty : m_pdoc.TerRec.Localid;
                    break;
                case VARDEF.C5:
                    dType = DType.C;
                    cVal = m_pdoc.TerRec == null || m_pdoc.TerRec.CodPostal == null ? String.Empty : m_pdoc.TerRec.CodPostal;
                    break;
                case VARDEF.C6:
                    dType = DType.C;
                    cVal = m_pdoc.TerRec == null || m_pdoc.TerRec.NIF == null ? String.Empty : m_pdoc.TerRec.NIF;
                    break;
                // Image and font codes give empty text, which still passes through AlignData.
                case VARDEF.MG:
                case VARDEF.IMG:
                    dType = DType.C;
                    cVal = String.Empty;
                    break;
                case VARDEF.FNT:
                    dType = DType.C;
                    cVal = String.Empty;
                    break;
                case VARDEF.VA:
                    dType = DType.C;
                    // Vias 0 and 1 both give Original, 2 to 4 give the copy names, and any other
                    // value gives "...".
                    switch (m_nrVia)
                    {
                        case 0:
                        case 1:
                            cVal = "Original";
                            break;
                        case 2:
                            cVal = "Duplicado";
                            break;
                        case 3:
                            cVal = "Triplicado";
                            break;
                        case 4:
                            cVal = "Quadruplicado";
                            break;
                        default:
                            cVal = "...";
                            break;
                    }
                    break;
                default:
                    break;
            }

            switch (dType)
            {
                case DType.I:
                    cVal = iVal.ToString();
                    // Numbers are right-aligned with PadLeft only when align is the zero char;
                    // otherwise AlignData places them.
                    cVal = align == 0 ? cVal.PadLeft(vlen) : AlignData(vlen, align, cVal, vbeginindex);
                    break;
                case DType.D:
                    // The format text is placed inside a composite format item. For example,
                    // format '0.00' with value 7 gives '7.00' in a culture using a dot, and it is
                    // trimmed before sizing.
                    string s = "{0:" + format + "}";
                    cVal = String.Format(s, dVal);
                    cVal = cVal.Trim();
                    cVal = align == 0 ? cVal.PadLeft(vlen) : AlignData(vlen, align, cVal, vbeginindex);
                    break;
                case DType.C:
                    // Text always uses AlignData, whatever align holds.
                    cVal = AlignData(vlen, align, cVal, vbeginindex);
                    break;
            }

            return cVal;
        }


        #endregion


        #endregion

    }
}
