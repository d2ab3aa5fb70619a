/*
 * Supplies placeholder values for an account listing. GetEnumVar maps a name to a VARDEF code, and
 * GetValue returns sized text for that code. Values come from m_pdoc: the document record CCDoc,
 * the party record Terceiro, the current date, time and seller, two totals it computes, and the
 * copy number in m_nrVia.
 */
using System;
using System.Text;
namespace TelraNix
{
    public class ParsePrintListagemCCorrente<T> : ParsePrintBase<T> where T : PrintListagemCCorrente
    {

        /// <summary>
        /// Names matched exactly by GetEnumVar. None (-1) marks an unknown name and D1 starts the
        /// counted codes at 0. TG and TS are the two listing totals.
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
            V,
            S,
            O,
            HO,
            D3,
            DD,

            C1,
            C2,
            C3,
            C4,
            C5,
            C6,
            TG,
            TS,
            MG,
            VA
        }



        public ParsePrintListagemCCorrente(string fname, T p, Encoding pE, IPrinter prn)
            : base(fname, p, pE, prn)
        {

        }

        #region ParsePrintCCorrente

        /// <summary>
        /// Case-sensitive exact match: 'tg' or '0' gives None, while 'TG' maps to its position, 18.
        /// </summary>
        protected override Int16 GetEnumVar(String svar)
        {
            if (!Enum.IsDefined(typeof(VARDEF), svar))
                return (Int16)VARDEF.None;
            return (Int16)Enum.Parse(typeof(VARDEF), svar, false);
        }

        #region GetValue

        /// <summary>
        /// The first switch picks the value and its kind, and the second formats it to width vlen.
        /// Text uses AlignData, and numbers are padded on the left when align is the zero char. A
        /// code that reaches the default case returns an empty string with no sizing.
        /// </summary>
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
                    cVal = m_pdoc.DataActual == null ? String.Empty : m_pdoc.DataActual;
                    break;
                case VARDEF.HO:
                    dType = DType.C;
                    cVal = m_pdoc.HoraActual == null ? String.Empty : m_pdoc.HoraActual;
                    break;
                case VARDEF.D1:
                    dType = DType.C;
                    // CCDoc reads guard both the record and the field, so a missing value prints
                    // as empty text or zero.
                    cVal = m_pdoc.CCDoc == null || m_pdoc.CCDoc.DtLan == null ? String.Empty : m_pdoc.CCDoc.DtLan;
                    break;
                case VARDEF.D2:
                    dType = DType.C;
                    // The guard tests DtLim, the field that is read.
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
                case VARDEF.V:
                    dType = DType.D;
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
                case VARDEF.C1:
                    dType = DType.I;
                    // A missing party gives zero for the number field.
                    iVal = m_pdoc.Terceiro == null ? 0 : (m_pdoc.IsCliente() ? m_pdoc.Terceiro.NrCli : m_pdoc.Terceiro.NrFor);
                    break;
                case VARDEF.C2:
                    dType = DType.C;
                    // C2 to C6 guard Terceiro and the field, so either one missing prints as empty
                    // text.
                    cVal = m_pdoc.Terceiro == null || m_pdoc.Terceiro.Nome == null ? String.Empty : m_pdoc.Terceiro.Nome;
                    break;
                case VARDEF.C3:
                    dType = DType.C;
                    cVal = m_pdoc.Terceiro == null || m_pdoc.Terceiro.Morada == null ? String.Empty : m_pdoc.Terceiro.Morada;
                    break;
                case VARDEF.C4:
                    dType = DType.C;
                    cVal = m_pdoc.Terceiro == null || m_pdoc.Terceiro.Localid == null ? String.Empty : m_pdoc.Terceiro.Localid;
                    break;
                case VARDEF.C5:
                    dType = DType.C;
                    cVal = m_pdoc.Terceiro == null || m_pdoc.Terceiro.CodPostal == null ? String.Empty : m_pdoc.Terceiro.CodPostal;
                    break;
                case VARDEF.C6:
                    dType = DType.C;
                    cVal = m_pdoc.Terceiro == null || m_pdoc.Terceiro.NIF == null ? String.Empty : m_pdoc.Terceiro.NIF;
                    break;
                case VARDEF.TG:
                    dType = DType.D;
                    // Both totals are computed by m_pdoc when the placeholder is reached and are
                    // formatted with the given decimal format.
                    dVal = m_pdoc.ToTalValLct();
                    break;
                case VARDEF.TS:
                    dType = DType.D;
                    dVal = m_pdoc.ToTalSaldo();
                    break;
                case VARDEF.MG:
                case VARDEF.IMG:
                    // Image and font codes give empty text, still sized by AlignData.
                    dType = DType.C;
                    cVal = String.Empty;
                    break;
                case VARDEF.FNT:
                    dType = DType.C;
                    cVal = String.Empty;
                    break;
                case VARDEF.VA:
                    dType = DType.C;
                    // Vias 0 and 1 both give Original, 2 to 4 give the copy names, and anything
                    // else gives "...".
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
                    cVal = align == 0 ? cVal.PadLeft(vlen) : AlignData(vlen, align, cVal, vbeginindex);
                    break;
                case DType.D:
                    // For example, format '0.00' with value 3.456 rounds to '3.46' in a culture
                    // using a dot. The text is trimmed, then padded to vlen.
                    string s = "{0:" + format + "}";
                    cVal = String.Format(s, dVal);
                    cVal = cVal.Trim();
                    cVal = align == 0 ? cVal.PadLeft(vlen) : AlignData(vlen, align, cVal, vbeginindex);
                    break;
                case DType.C:
                    cVal = AlignData(vlen, align, cVal, vbeginindex);
                    break;
            }

            return cVal;
        }


        #endregion


        #endregion

    }
}
