/*
 * Turns a scanned GS1-128 string into human-readable text, splits it into numeric application
 * identifiers and their values, and lists each pair in a three-column grid with a Portuguese
 * description. The constructor runs ReadUCC and then InsertInGrid once. Afterwards, any text box
 * change that starts with "]C1" repeats that pair of calls. ReadUCC writes the converted text into
 * txt_code, and InsertInGrid reads it back and then empties it, so the two calls must run in that
 * order. The bottom-right toolbar item runs Validate over the grid rows and closes the form with
 * OK, after which callers can read the rows back through GetValuesUCC.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Resco.Controls.OutlookControls;
using Resco.Controls.SmartGrid;
using TI_PDA.Msg;
using TI_PDA.Util;
using Column = Resco.Controls.SmartGrid.Column;

namespace DraneTia.Forms
{
    public partial class Form_Ean128Ucc : Form_Base
    {
        /// <summary>
        /// Application identifier numbers that InsertInGrid and Validate compare against the parsed
        /// CodIA values. A value such as 310 is matched whole, so "(310)" must appear with exactly
        /// those digits in the text.
        /// </summary>
        public const int UCC_CODPRINCIPAL = 1;
        public const int UCC_UNLOGISTICA = 2;
        public const int UCC_LOTE = 10;
        public const int UCC_DTVAL_MINIMA = 15;
        public const int UCC_DTVAL_MAXIMA = 17;
        public const int UCC_NUMEROSERIE = 21;
        public const int UCC_QUANTIDADE = 30;
        public const int UCC_QUANT_ALTERN = 37;
        public const int UCC_OUTRAQTD = 310;
        public const int UCC_VALORUNITARIO = 390;

        /// <summary>
        /// Column mapping built from campos; each grid row's object array is matched to the grid
        /// columns in this order.
        /// </summary>
        private Mapping map;

        QUAVADEX.Forms.Form_Base.Ctx m_ctx = QUAVADEX.Forms.Form_Base.Ctx.Default;

        string m_ucc128 = string.Empty;

        private string[] campos = { "m_desc", "m_campo", "m_valor" };

        /// <summary>
        /// One parsed element: CodIA is the number found between the parentheses and valor is the
        /// text that follows it, up to the next "(".
        /// </summary>
        public struct IA128UCC
        {
            public short CodIA;
            public string valor;
        }

        /// <summary>
        /// Uses Ctx.ReloadPacket as the context when none is supplied.
        /// </summary>
        public Form_Ean128Ucc(string ucc128) : this(ucc128, Ctx.ReloadPacket)
        {
        }

        public Form_Ean128Ucc(string ucc128, Ctx ctx)
        {
            // The code passed in is converted and shown before the TextChanged handler is
            // attached, so that first conversion does not re-enter the handler.
            Cursor.Current = Cursors.WaitCursor;

            InitializeComponent();
            m_ctx = ctx;
            m_ucc128 = ucc128;
            map = new Mapping(campos);

            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_panel });

            ShowTbarBottomIcon(TBarBottom.iRight, true);
            ShowTbarBottomIcon(TBarBottom.iKB, true);
            ShowTbarBottomIcon(TBarBottom.iLeft, true);

            SetLeftBottomItem("m_CMnuOpc", "Opções");
            SetRightBottomItem("m_CMnuInsert", "Inserir Lan.");

            ReadUCC();
            InsertInGrid();

            txt_code.TextChanged += new EventHandler(txt_code_TextChanged);

            Cursor.Current = Cursors.Default;
        }



        void txt_code_TextChanged(object sender, EventArgs e)
        {
            m_ucc128 = txt_code.Text;
            // Only text with the "]C1" prefix is converted again. Other text, such as the empty
            // string that InsertInGrid writes after filling the grid, leaves the grid as it is.
            if (m_ucc128.StartsWith("]C1"))
            {
                ReadUCC();
                InsertInGrid();
            }
        }

        void btnRead_Click(object sender, EventArgs e)
        {
            // Parses the text box as it stands without calling ReadUCC first, so the text must
            // already be in the "(AI)value" form.
            InsertInGrid();
        }

        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative selected index means no item is selected, so nothing is done.
            if (m_tBarWinMenuBottom.SelectedIndex < 0) return;
            switch ((TBarBottom)m_tBarWinMenuBottom.SelectedIndex)
            {
                case QUAVADEX.Forms.Form_Base.TBarBottom.iLeft:
                    SetCtxMenu(m_CMnu, 2, 0);
                    break;
                case QUAVADEX.Forms.Form_Base.TBarBottom.iRight:
                    InsertLan();
                    break;
                default:
                    base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Removes every parsed row; Validate then reports that no article code is defined until
        /// new rows are added.
        /// </summary>
        private void m_CMnu_Clear_Click(object sender, EventArgs e)
        {
            m_sgUcc.Rows.Clear();
        }

        void m_CMnu_Sair_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The form is closed with OK only when the grid rows pass every check in Validate; on
        /// failure Validate has already shown the message and the form stays open.
        /// </summary>
        void InsertLan()
        {
            //verificar se grid não possui campos obrigatórios
            if (Validate())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        //Converts the UCC/EAN-128 code to its human-readable form
        //and shows it in the text box
        void ReadUCC()
        {
            // Starting buffer size. On input the library receives it as the capacity of aFNC102,
            // and it comes back as the number of characters written.
            int iMaxLen2 = 128;
            char[] aFNC102 = new char[iMaxLen2];

            //Call GS1 128 conversion (the library reads the code up to its ending zero)
            int iReturnValue128 = Barcode.UCCToHumanRead((m_ucc128 + '\0').ToCharArray(), aFNC102, ref iMaxLen2);

            //Error checking
            if (iReturnValue128 != 0)
            {
                // When the call fails and reports a length other than the buffer size, the buffer
                // is reallocated to that length and the conversion is tried once more.
                if (iMaxLen2 != aFNC102.Length)
                {
                    aFNC102 = new char[iMaxLen2];
                    iReturnValue128 = Barcode.UCCToHumanRead((m_ucc128 + '\0').ToCharArray(), aFNC102, ref iMaxLen2);
                }

                if (iReturnValue128 != 0)
                {
                    // On a second failure txt_code keeps its current text, and the caller's
                    // InsertInGrid parses that text instead.
                    MsgBox.Err("Ocorreu um erro ao ler o código UCC");
                    Cursor.Current = Cursors.Default;
                    return;
                }
            }

            // Builds the string from only the iMaxLen2 characters that were written, so unused
            // trailing characters are left out of the text.
            string symbol128 = new string(aFNC102, 0, iMaxLen2);
            txt_code.Text = symbol128;
        }

        void InsertInGrid()
        {
            string uccCode = txt_code.Text;
            // Rows are appended, so rows from earlier scans stay in the grid until Limpar clears
            // it.
            List<IA128UCC> values = GetIA128UCC(uccCode);
            long x;

            foreach (IA128UCC INFO in values)
            {
                object[] data = new object[3];
                // Picks the description text; any identifier without a constant here is still
                // added, labelled "Não definido".
                switch (INFO.CodIA)
                {
                    case UCC_CODPRINCIPAL :
                        data[0] = "Cod. Principal";
                        break;
                    case UCC_UNLOGISTICA :
                        data[0] = "Uni. Logistica";
                        break;
                    case UCC_LOTE :
                        data[0] = "Lote";
                        break;
                    case UCC_DTVAL_MINIMA :
                        data[0] = "Dt. Val. Minima";
                        break;
                    case UCC_DTVAL_MAXIMA :
                        data[0] = "Dt. Val. Máxima";
                        break;
                    case UCC_NUMEROSERIE :
                        data[0] = "Nr. Série";
                        break;
                    case UCC_QUANTIDADE :
                        data[0] = "Quantidade";
                        break;
                    case UCC_QUANT_ALTERN :
                        data[0] = "Quant. Altern.";
                        break;
                    case UCC_OUTRAQTD :
                        data[0] = "Outra Qtd.";
                        break;
                    case UCC_VALORUNITARIO :
                        data[0] = "Valor Unitário";
                        break;
                    default:
                        data[0] = "Não definido";
                        break;
                }
                // CodIA is stored as a boxed short, and GetValuesUCC and Validate rely on that
                // when they cast row[1] back to short.
                data[1] = INFO.CodIA;
                // Date values are read as YYMMDD with the century fixed at 2000. For example,
                // "070315" gives AA=2007, MM=3 and DD=15, so 2007*10000 + 3*100 + 15 = 20070315.
                // The text must have at least six leading digits, or Substring or short.Parse
                // throws.
                if (INFO.CodIA == UCC_DTVAL_MINIMA ||
                    INFO.CodIA == UCC_DTVAL_MAXIMA)
                {
                    x = 0;
                    short AA = short.Parse(INFO.valor.Substring(0, 2));
                    AA += 2000;
                    short MM = short.Parse(INFO.valor.Substring(2, 2));
                    short DD = short.Parse(INFO.valor.Substring(4, 2));
                    x = ((AA * 10000) + (MM * 100) + (DD));
                    data[2] = x.ToString();
                }
                else
                {
                    data[2] = INFO.valor;
                }
                Row ucc = new Row(data, map);
                m_sgUcc.Rows.Add(ucc);
            }
            txt_code.Text = string.Empty;
            txt_code.Focus();
        }

        /// <summary>
        /// Example: "(01)123(10)AB" splits into "", "01)123" and "10)AB". The empty first piece is
        /// skipped, "01" parses to 1 with value "123", and "10" parses to 10 with value "AB". Each
        /// non-empty piece must contain ')' preceded by a number that fits in a short.
        /// </summary>
        private List<IA128UCC> GetIA128UCC(string uccCode)
        {
            List<IA128UCC> result = new List<IA128UCC>();
            string[] values = uccCode.Split('(');
            IA128UCC data;
            foreach (string code in values)
            {
                if (!string.IsNullOrEmpty(code))
                {
                    int startIndex = 0;
                    int indexOf = code.IndexOf(')');
                    
                    string value = code.Substring(startIndex, indexOf);
                    startIndex = (indexOf + 1);
                    data.CodIA = short.Parse(value);

                    value = code.Substring(startIndex, code.Length - startIndex);
                    data.valor = value;
                    
                    result.Add(data);
                }
            }

            return result;
        }

        /// <summary>
        /// Rebuilds the identifier/value pairs from the grid in row order, including rows added by
        /// btnRead_Click and the date values already turned into eight-digit numbers.
        /// </summary>
        public List<IA128UCC> GetValuesUCC()
        {
            List<IA128UCC> returnValue = new List<IA128UCC>();
            foreach (Row row in m_sgUcc.Rows)
            {
                IA128UCC col = new IA128UCC();
                col.CodIA = (short)row[1];
                col.valor = row[2].ToString();
                returnValue.Add(col);
            }
            return returnValue;
        }

        /// <summary>
        /// Compares only the code; the item's value is ignored.
        /// </summary>
        public bool Find(int type, IA128UCC item)
        {
            return (item.CodIA == type);
        }
        
        private bool Validate()
        {
            IA128UCC item;
            bool hasCodeIAUnidLogstc = false;
            bool hasCodeIACodigo = false;
            bool hasCodeIAOutraQtd = false;
            bool hasCodeIAQuantidade = false;
            bool hasCodeIAQuantAltern = false;
            // Each flag is set by the first row with that code and is not cleared by later rows,
            // so duplicate codes count the same as one.
            foreach (Row row in m_sgUcc.Rows)
            {
                item.CodIA = (short)row[1];
                item.valor = row[2].ToString();

                if (!hasCodeIAUnidLogstc)
                {
                    hasCodeIAUnidLogstc = Find(UCC_CODPRINCIPAL, item);
                }
                if (!hasCodeIACodigo)
                {
                    hasCodeIACodigo = Find(UCC_UNLOGISTICA, item);
                }
                if (!hasCodeIAOutraQtd)
                {
                    hasCodeIAOutraQtd = Find(UCC_OUTRAQTD, item);
                }
                if (!hasCodeIAQuantidade)
                {
                    hasCodeIAQuantidade = Find(UCC_QUANTIDADE, item);
                }
                if (!hasCodeIAQuantAltern)
                {
                    hasCodeIAQuantAltern = Find(UCC_QUANT_ALTERN, item);
                }
            }

            // The rules are checked in this order. At least one of identifiers 1 or 2 is needed,
            // and both together are refused. With 1, the grid also needs 30 or 310. With 2, it
            // also needs 37 or 310.
            if (!hasCodeIAUnidLogstc && !hasCodeIACodigo)
            {
                MsgBox.Err("Não está definido nenhum" +
                    " código de artigo.");
                return false;
            }
            if (hasCodeIAUnidLogstc)
            {
                if (hasCodeIACodigo)
                {
                    MsgBox.Err("Não pode definir Unidade Logitica" +
                        " e Codigo de Artigo.");
                    return false;
                }
            }
            if (hasCodeIAUnidLogstc && !hasCodeIAQuantidade && !hasCodeIAOutraQtd)
            {
                MsgBox.Err("Não foi enviado nenhum" +
                    " campo de quantidade");
                return false;
            }
            if (hasCodeIACodigo && !hasCodeIAQuantAltern && !hasCodeIAOutraQtd )
            {
                MsgBox.Err("Não foi enviado nenhum" +
                    " campo de quantidade");
                return false;
            }
            return true;
        }

    }
}
