/*
 * Describes the TBL_DocLan table of document lines and gives two ways to read and write one line.
 * Record wraps a live data row and sends price-affecting edits back to its owning DocLan, while a
 * TBLDocLan instance holds one line in its own Fields array. Init builds every column definition,
 * and the class also produces the index, foreign key, grid and per-version upgrade SQL. All column
 * access goes through the ECol ordinals, so ECol, Col, MAX_COLUMNS, Init, ResetFields and
 * UpdateDBToVersion must stay in step. Discounts are kept as whole hundredths of a percent in
 * SMALLINT columns and are scaled by 100 on every read and write.
 */
using System;
using System.Text;
using System.Data;


namespace QUAVADEX.BD.TBL
{
    // 0-AI_Lan
    // 1-AI_Doc
    // 2-AI_Art
    // 3-Qtd
    // 4-QtdA
    // 5-UniB
    // 6-UniL
    // 7-Descnt
    // 8-TxIVA
    // 9-Obs
    // 10-MovStock
    // 11-QtdBonus
    // 12-Descnt1
    // 13-Descnt2
    // 14-Descnt3
    // 15-Descnt4
    // 16-Descnt5
    // 17-Descnt6
    // 18-Descnt7
    // 19-LinkFaturaTpDoc
    // 20-LinkFaturaNrDoc
    // 21-QtdMed0
    // 22-QtdMed1
    // 23-QtdMed2
    // 24-QtdMed3
    // 25-QtdMed4
    // 26-QtdMed5
    // 27-QtdMed6

    public class TBLDocLan : TBLBase
    {
        #region Nomes usados no SQL escrito à mão
        /// <summary>
        /// TBLName, TABLE_NAME and TableName are all the same string as NAME, so hand-written SQL
        /// can use whichever spelling it already uses.
        /// </summary>
        public const string TBLName = NAME;
        public const string TABLE_NAME = NAME;
        public new const string TableName = NAME;
        /// <summary>
        /// Starting capacity of the StringBuilders in QryFK; a longer statement still builds,
        /// because a StringBuilder grows past its initial capacity.
        /// </summary>
        public const int MAX_LEN_QRY_FK = 256;
        /// <summary>
        /// FN and FieldNames add nothing of their own and inherit Col's constants, so FN.Qtd,
        /// FieldNames.Qtd and Col.Qtd give the same column name.
        /// </summary>
        public class FN : Col { }
        public class FieldNames : Col { }
        #endregion

        #region Structs
        
        // extended record with decimal descontos 
        public struct RecordEx
        {
            /// <summary>
            /// RecordEx is a plain value copy of one line. It holds the values themselves, so
            /// changing a RecordEx touches neither a data row nor a DocLan and causes no price
            /// recalculation.
            /// </summary>
            public long AI_Lan;
            public long AI_Doc;
            public long AI_Art;

            /// <summary>
            /// Qtd and the other quantities are decimal, but QtdA is long, matching its BIGINT
            /// column. The Descnt fields here hold percentages such as 12.5, not the stored
            /// hundredths.
            /// </summary>
            public decimal Qtd;
            public long QtdA;
            public decimal UniB;
            public decimal UniL;
            public decimal Descnt;
            public decimal Descnt1;
            public decimal Descnt2;
            public decimal Descnt3;
            public decimal Descnt4;
            public decimal Descnt5;
            public decimal Descnt6;
            public decimal Descnt7;
            /// <summary>
            /// TxIVA keeps its sign. Record.UniB treats a negative rate as a price with tax
            /// included, while UniLIVA and UniBIVA use only its absolute value.
            /// </summary>
            public short TxIVA;
            public string Obs;
            public byte MovStock;
            public decimal QtdBonus;
            public long LinkFaturaTpDoc;
            public long LinkFaturaNrDoc;
            public decimal QtdMed0;
            public decimal QtdMed1;
            public decimal QtdMed2;
            public decimal QtdMed3;
            public decimal QtdMed4;
            public decimal QtdMed5;
            public decimal QtdMed6;

            /// <summary>
            /// Copies each value through the Record getters. A DBNull column therefore arrives as 0
            /// or an empty string, and each discount arrives already divided by 100. r must not be
            /// null.
            /// </summary>
            public RecordEx(Record r)
            {
                AI_Lan = r.AI_Lan;
                AI_Doc = r.AI_Doc;
                AI_Art = r.AI_Art;

                Qtd = r.Qtd;
                QtdA = r.QtdA;
                UniB = r.UniB;
                UniL = r.UniL;
                Descnt = r.Descnt;
                Descnt1 = r.Descnt1;
                Descnt2 = r.Descnt2;
                Descnt3 = r.Descnt3;
                Descnt4 = r.Descnt4;
                Descnt5 = r.Descnt5;
                Descnt6 = r.Descnt6;
                Descnt7 = r.Descnt7;
                TxIVA = r.TxIVA;
                Obs = r.Obs;
                MovStock = r.MovStock;
                QtdBonus = r.QtdBonus;
                LinkFaturaTpDoc = r.LinkFaturaTpDoc;
                LinkFaturaNrDoc = r.LinkFaturaNrDoc;
                QtdMed0 = r.QtdMed0;
                QtdMed1 = r.QtdMed1;
                QtdMed2 = r.QtdMed2;
                QtdMed3 = r.QtdMed3;
                QtdMed4 = r.QtdMed4;
                QtdMed5 = r.QtdMed5;
                QtdMed6 = r.QtdMed6;



            }

            /// <summary>
            /// The bool argument is never read. The values match TBLDocLan.ResetFields: every
            /// number is 0, Obs is an empty string rather than null, and MovStock starts at
            /// COM_MOVIMENTO.
            /// </summary>
            public RecordEx(bool b)
            {
                AI_Lan = 0;
                AI_Doc = 0;
                AI_Art = 0;

                Qtd = 0;
                QtdA = 0;
                UniB = 0;
                UniL = 0;
                Descnt = 0;
                Descnt1 = 0;
                Descnt2 = 0;
                Descnt3 = 0;
                Descnt4 = 0;
                Descnt5 = 0;
                Descnt6 = 0;
                Descnt7 = 0;
                TxIVA = 0;
                Obs = string.Empty;
                MovStock = (byte)DocLan.ECampoMovStock.COM_MOVIMENTO;
                QtdBonus = 0;

                LinkFaturaTpDoc = 0;
                LinkFaturaNrDoc = 0;

                QtdMed0 = 0;
                QtdMed1 = 0;
                QtdMed2 = 0;
                QtdMed3 = 0;
                QtdMed4 = 0;
                QtdMed5 = 0;
                QtdMed6 = 0;

            }
        }
        #endregion

        #region Class Record

        /// <summary>
        /// Live view over one data row. Every getter reads m_r by ECol ordinal on each call, and
        /// every setter writes straight into the row, with no cached copy. The public setters for
        /// Qtd, UniB and the eight discounts then ask m_lan to revalidate the price unless
        /// m_lan.ImportedDoc is set. The internal i-prefixed twins write the same column without
        /// that call; iQtd calls GetPrecoValidoQtd instead. Because those setters dereference
        /// m_lan, a Record built with a null DocLan can be read but not set through them.
        /// </summary>
        public class Record : IRecord
        {

            #region Variables

            // variavel do construtor
            private IDataRecordEx m_r;

            // variável com a referencia ao lançamento pai
            // útil para validar o fator do preço
            private DocLan m_lan;

            // variavel para assinalar o preço de venda pela tabela de precos 2
            // este campo não é guardado na bd
            internal bool m_iPWIVA = false;


            #endregion

            #region Property's

            /// <summary>
            /// Computed from MovStock on every read, so the only way to change it is to set
            /// MovStock. Any byte other than COM_MOVIMENTO gives false.
            /// </summary>
            public bool MovimentaStock
            {
                get
                {
                    return MovStock == (byte)DocLan.ECampoMovStock.COM_MOVIMENTO;
                }
            }

            // isto é alterado somente na classe DocFch
            public long AI_Lan
            {
                // Every getter here follows the same pattern. It casts to IDataRecord to use the
                // ordinal indexer, and it returns 0 for DBNull. Convert.ToInt64 accepts whatever
                // numeric type the provider returns, such as int or decimal. AI_Lan has no setter
                // in this class.
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.AI_Lan];
                    return (o != System.DBNull.Value) ? Convert.ToInt64(o) : 0;
                }
            }

            public long AI_Doc
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.AI_Doc];
                    return (o != System.DBNull.Value) ? Convert.ToInt64(o) : 0;
                }
                // Setting AI_Doc or AI_Art only writes the row. No price revalidation follows,
                // even when the article changes.
                set { m_r.SetValue((int)ECol.AI_Doc, value); }
            }

            public long AI_Art
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.AI_Art];
                    return (o != System.DBNull.Value) ? Convert.ToInt64(o) : 0;
                }
                set { m_r.SetValue((int)ECol.AI_Art, value); }
            }


            // campos opcionais para ligar aos documentos originais
            public long LinkFaturaTpDoc
            {
                // A line with no linked document holds 0, which is the column default and also the
                // value a DBNull reads as.
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.LinkFaturaTpDoc];
                    return (o != System.DBNull.Value) ? Convert.ToInt64(o) : 0;
                }
                set { m_r.SetValue((int)ECol.LinkFaturaTpDoc, value); }
            }
            public long LinkFaturaNrDoc
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.LinkFaturaNrDoc];
                    return (o != System.DBNull.Value) ? Convert.ToInt64(o) : 0;
                }
                set { m_r.SetValue((int)ECol.LinkFaturaNrDoc, value); }
            }

            // para afetar Lan.UpdValQtd() de forma correcta após importar um doc
            internal decimal iQtd
            {
                // Reads the same column as Qtd. The setter differs from Qtd's in two ways: it has
                // no zero-to-one reset, and it calls GetPrecoValidoQtd rather than GetPrecoValido.
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.Qtd];
                    return (o != System.DBNull.Value) ? Convert.ToDecimal(o) : 0;
                }
                set
                {
                    // The quantity is written before the DocLan call, so the validation works on
                    // the new value stored in the row.
                    m_r.SetValue((int)ECol.Qtd, value);

                    if (!m_lan.ImportedDoc)
                        m_lan.GetPrecoValidoQtd(this);
                }
            }

            public decimal Qtd
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.Qtd];
                    return (o != System.DBNull.Value) ? Convert.ToDecimal(o) : 0;
                }
                // A zero quantity is replaced by 1 unless the line already has a bonus quantity.
                // With QtdBonus 0, setting Qtd to 0 stores 1; with QtdBonus 2, it stores 0. Set
                // QtdBonus before Qtd to keep a zero quantity. Negative values pass through
                // unchanged.
                set 
                { 
                    // reset qtd caso esta seja zero e sem bónus
                    if (value == 0 && this.QtdBonus == 0)
                        value = 1;
                    
                    m_r.SetValue((int)ECol.Qtd, value);

                    // Revalidation runs only after the write, so GetPrecoValido sees the stored
                    // quantity. For an imported document it is skipped, and the loaded prices are
                    // not recomputed by this setter.
                    if (!m_lan.ImportedDoc)
                        m_lan.GetPrecoValido(this);
                   
                    // This return only ends the setter early and has no other effect.
                    return;
                }
            }

            public decimal QtdBonus
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.QtdBonus];
                    return (o != System.DBNull.Value) ? Convert.ToDecimal(o) : 0;
                }
                set
                {
                    // Writes the bonus only. Changing it later does not revisit a Qtd that was
                    // already forced to 1, and it does not revalidate the price.
                    m_r.SetValue((int)ECol.QtdBonus, value);
                }
            }

            public long QtdA
            {
                get
                {
                    // QtdA is a whole number read with Convert.ToInt64 from a BIGINT column,
                    // unlike the decimal quantities.
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.QtdA];
                    return (o != System.DBNull.Value) ? Convert.ToInt64(o) : 0;
                }
                set
                {
                    m_r.SetValue((int)ECol.QtdA, value);
                }
            }

            // para afetar Lan.UpdValQtd() de forma correcta após importar um doc
            internal decimal iUniB
            {
                // Reads through UniB. The write skips both the price revalidation and the
                // tax-included flag, so an import can place a price exactly as given.
                get { return UniB; }
                set
                {
                    m_r.SetValue((int)ECol.UniB, value);
                }
            }

            public decimal UniB
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.UniB];
                    return (o != System.DBNull.Value) ? Convert.ToDecimal(o) : 0;
                }

                set
                {
                    // The price is written first, so the later GetPrecoValido call reads the new
                    // UniB from the row.
                    m_r.SetValue((int)ECol.UniB, value);

                    // Order matters here. TxIVA must already be negative when UniB is set for
                    // m_iPWIVA to be raised, and the flag is raised before GetPrecoValido so that
                    // call can see it. Nothing in this class clears m_iPWIVA once it is true.
                    if (!m_lan.ImportedDoc)
                    {
                        // a negative TxIVA sign marks a price with tax included
                        if (TxIVA < 0)
                            m_iPWIVA = true;

                        m_lan.GetPrecoValido(this);
                    }
                }
            }

            /// <summary>
            /// Setting UniL writes the row and triggers nothing, unlike UniB, so a net price
            /// assigned here is not revalidated.
            /// </summary>
            public decimal UniL
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.UniL];
                    return (o != System.DBNull.Value) ? Convert.ToDecimal(o) : 0;
                }
                set
                {
                    m_r.SetValue((int)ECol.UniL, value);
                }
            }

            // para afetar Lan.UpdValQtd() de forma correcta após importar um doc
            internal decimal iDescnt
            {
                get { return Descnt; }
                set
                {
                    // The percentage is scaled to hundredths and cast to short. The cast truncates
                    // toward zero: 12.345 becomes 1234.5, then 1234, and reads back as 12.34. It
                    // throws OverflowException for percentages above 327.67 or below -327.68. The
                    // other discount setters share this rule.
                    value *= 100;
                    m_r.SetValue((int)ECol.Descnt, (short)(value));
                }
            }

            public decimal Descnt
            {
                get
                {
                    // The column holds hundredths of a percent, so 1250 reads as 12.5 and 50 as
                    // 0.5. The other Descnt getters use the same rule.
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.Descnt];
                    short shrt = (o == System.DBNull.Value) ? (short)0 : Convert.ToInt16(o);
                    return ((decimal)shrt) / 100;
                }
                // Uses the same scaling and range as iDescnt, then revalidates the price unless
                // the document is imported.
                set
                {
                    value *= 100;
                    m_r.SetValue((int)ECol.Descnt, (short)(value));

                    if (!m_lan.ImportedDoc)
                        m_lan.GetPrecoValido(this);
                }
            }

            /// <summary>
            /// The i-prefixed discount twins from iDescnt1 to iDescnt7 each repeat iDescnt for
            /// their own column, with no revalidation.
            /// </summary>
            internal decimal iDescnt1
            {
                get { return Descnt1; }
                set
                {
                    value *= 100;
                    m_r.SetValue((int)ECol.Descnt1, (short)(value));
                }
            }

            /// <summary>
            /// Descnt1 to Descnt7 repeat Descnt for their own columns. Because each public setter
            /// revalidates after writing, setting all eight discounts in a row calls GetPrecoValido
            /// eight times, and only the last call sees every new value.
            /// </summary>
            public decimal Descnt1
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.Descnt1];
                    short shrt = (o == System.DBNull.Value) ? (short)0 : Convert.ToInt16(o);
                    return ((decimal)shrt) / 100;
                }
                set
                {
                    value *= 100;
                    m_r.SetValue((int)ECol.Descnt1, (short)(value));

                    if (!m_lan.ImportedDoc)
                        m_lan.GetPrecoValido(this);
                }
            }

            internal decimal iDescnt2
            {
                get { return Descnt2; }
                set
                {
                    value *= 100;
                    m_r.SetValue((int)ECol.Descnt2, (short)(value));
                }
            }

            public decimal Descnt2
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.Descnt2];
                    short shrt = (o == System.DBNull.Value) ? (short)0 : Convert.ToInt16(o);
                    return ((decimal)shrt) / 100;
                }
                set
                {
                    value *= 100;
                    m_r.SetValue((int)ECol.Descnt2, (short)(value));

                    if (!m_lan.ImportedDoc)
                        m_lan.GetPrecoValido(this);
                }
            }

            internal decimal iDescnt3
            {
                get { return Descnt3; }
                set
                {
                    value *= 100;
                    m_r.SetValue((int)ECol.Descnt3, (short)(value));
                }
            }

            public decimal Descnt3
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.Descnt3];
                    short shrt = (o == System.DBNull.Value) ? (short)0 : Convert.ToInt16(o);
                    return ((decimal)shrt) / 100;
                }
                set
                {
                    value *= 100;
                    m_r.SetValue((int)ECol.Descnt3, (short)(value));

                    if (!m_lan.ImportedDoc)
                        m_lan.GetPrecoValido(this);
                }
            }

            internal decimal iDescnt4
            {
                get { return Descnt4; }
                set
                {
                    value *= 100;
                    m_r.SetValue((int)ECol.Descnt4, (short)(value));
                }
            }

            public decimal Descnt4
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.Descnt4];
                    short shrt = (o == System.DBNull.Value) ? (short)0 : Convert.ToInt16(o);
                    return ((decimal)shrt) / 100;
                }
                set
                {
                    value *= 100;
                    m_r.SetValue((int)ECol.Descnt4, (short)(value));

                    if (!m_lan.ImportedDoc)
                        m_lan.GetPrecoValido(this);
                }
            }

            internal decimal iDescnt5
            {
                get { return Descnt5; }
                set
                {
                    value *= 100;
                    m_r.SetValue((int)ECol.Descnt5, (short)(value));
                }
            }

            public decimal Descnt5
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.Descnt5];
                    short shrt = (o == System.DBNull.Value) ? (short)0 : Convert.ToInt16(o);
                    return ((decimal)shrt) / 100;
                }
                set
                {
                    value *= 100;
                    m_r.SetValue((int)ECol.Descnt5, (short)(value));

                    if (!m_lan.ImportedDoc)
                        m_lan.GetPrecoValido(this);
                }
            }

            internal decimal iDescnt6
            {
                get { return Descnt6; }
                set
                {
                    value *= 100;
                    m_r.SetValue((int)ECol.Descnt6, (short)(value));
                }
            }

            public decimal Descnt6
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.Descnt6];
                    short shrt = (o == System.DBNull.Value) ? (short)0 : Convert.ToInt16(o);
                    return ((decimal)shrt) / 100;
                }
                set
                {
                    value *= 100;
                    m_r.SetValue((int)ECol.Descnt6, (short)(value));

                    if (!m_lan.ImportedDoc)
                        m_lan.GetPrecoValido(this);
                }
            }

            internal decimal iDescnt7
            {
                get { return Descnt7; }
                set
                {
                    value *= 100;
                    m_r.SetValue((int)ECol.Descnt7, (short)(value));
                }
            }

            public decimal Descnt7
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.Descnt7];
                    short shrt = (o == System.DBNull.Value) ? (short)0 : Convert.ToInt16(o);
                    return ((decimal)shrt) / 100;
                }
                set
                {
                    value *= 100;
                    m_r.SetValue((int)ECol.Descnt7, (short)(value));

                    if (!m_lan.ImportedDoc)
                        m_lan.GetPrecoValido(this);
                }
            }

            public decimal DescontoTotal
            {
                get
                {
                    // Rebuilds the array from the row on every read and passes the eight discounts
                    // already divided by 100, in column order with Descnt first. How they are
                    // combined is decided by DocLan.DescComposto.
                    return DocLan.DescComposto(new decimal[] { Descnt, Descnt1, Descnt2, Descnt3, Descnt4, Descnt5, Descnt6, Descnt7 }); 
                }
            }

            public short TxIVA
            {
                // A DBNull rate reads as 0. Setting TxIVA writes the row without revalidating, and
                // it only affects m_iPWIVA if UniB is set afterwards.
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.TxIVA];
                    return (o != System.DBNull.Value) ? Convert.ToInt16(o) : (short)0;
                }
                set { m_r.SetValue((int)ECol.TxIVA, value); }
            }

            public string Obs
            {
                // Obs is the one nullable text column. Both DBNull and an empty value read as an
                // empty string, so callers cannot tell them apart. The setter does not check
                // MAXLEN_OBS.
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.Obs];
                    return (o != System.DBNull.Value) ? Convert.ToString(o) : string.Empty;
                }
                set { m_r.SetValue((int)ECol.Obs, value); }
            }

            public byte MovStock
            {
                // A DBNull MovStock reads as 0, which MovimentaStock then compares against
                // COM_MOVIMENTO.
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.MovStock];
                    return (o != System.DBNull.Value) ? Convert.ToByte(o) : (byte)0;
                }
                set { m_r.SetValue((int)ECol.MovStock, value); }
            }

            // preco liquido, com desconto de arrasto, com iva
            public decimal UniLIVA
            {
                get
                {
                    // Math.Abs drops the tax-included sign, so the rate is applied the same way
                    // for either sign. For example, UniL 10 with TxIVA 23 or -23 gives 10 * (23 *
                    // 0.01 + 1) = 12.3.
                    decimal s = UniL * (Math.Abs(TxIVA) * 0.01M + 1.0M);
                    return s;
                }
            }
            // preco bruto, com desconto de arrasto, com iva
            public decimal UniBIVA
            {
                get
                {
                    // Uses the same formula as UniLIVA applied to UniB. The ivaincluido branch of
                    // QryLoadGrid computes it in SQL as UniB*(1+ABS(TxIVA)*0.01).
                    decimal p = UniB * (Math.Abs(TxIVA) * 0.01M + 1.0M);
                    return p;
                }
            }

            public decimal QtdMed0
            {
                // QtdMed0 to QtdMed6 are plain decimal columns. Their getters map DBNull to 0, and
                // their setters write the row without any revalidation.
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.QtdMed0];
                    return (o != System.DBNull.Value) ? Convert.ToDecimal(o) : 0;
                }
                set
                {
                    m_r.SetValue((int)ECol.QtdMed0, value);
                }
            }

            public decimal QtdMed1
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.QtdMed1];
                    return (o != System.DBNull.Value) ? Convert.ToDecimal(o) : 0;
                }
                set
                {
                    m_r.SetValue((int)ECol.QtdMed1, value);
                }
            }

            public decimal QtdMed2
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.QtdMed2];
                    return (o != System.DBNull.Value) ? Convert.ToDecimal(o) : 0;
                }
                set
                {
                    m_r.SetValue((int)ECol.QtdMed2, value);
                }
            }

            public decimal QtdMed3
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.QtdMed3];
                    return (o != System.DBNull.Value) ? Convert.ToDecimal(o) : 0;
                }
                set
                {
                    m_r.SetValue((int)ECol.QtdMed3, value);
                }
            }

            public decimal QtdMed4
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.QtdMed4];
                    return (o != System.DBNull.Value) ? Convert.ToDecimal(o) : 0;
                }
                set
                {
                    m_r.SetValue((int)ECol.QtdMed4, value);
                }
            }

            public decimal QtdMed5
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.QtdMed5];
                    return (o != System.DBNull.Value) ? Convert.ToDecimal(o) : 0;
                }
                set
                {
                    m_r.SetValue((int)ECol.QtdMed5, value);
                }
            }

            public decimal QtdMed6
            {
                get
                {
                    object o = ((System.Data.IDataRecord)m_r)[(int)ECol.QtdMed6];
                    return (o != System.DBNull.Value) ? Convert.ToDecimal(o) : 0;
                }
                set
                {
                    m_r.SetValue((int)ECol.QtdMed6, value);
                }
            }



            #endregion

            #region Work functions

            /// <summary>
            /// Keeps references only; no values are copied. Changes made elsewhere to the same row
            /// are visible here, and writes here land in that row. lan is needed by the
            /// price-affecting setters.
            /// </summary>
            public Record(IDataRecordEx r, DocLan lan)
            {
                m_r = r;
                m_lan = lan;
            }
            #endregion
        }
        #endregion

        #region Table FIELDS

        /// <summary>
        /// The ordinals are both the indices into Fields and the IDataRecord ordinals read by
        /// Record, so a row given to Record must have its columns in exactly this order. Descnt1 to
        /// Descnt7 come after QtdBonus because UpdateDBToVersion adds them with ADD COLUMN, which
        /// appends them after the existing columns.
        /// </summary>
        public enum ECol : int
        {
            AI_Lan = 0,
            AI_Doc = 1,
            AI_Art = 2,
            Qtd = 3,
            QtdA = 4,
            UniB = 5,
            UniL = 6,
            Descnt = 7,
            TxIVA = 8,
            Obs = 9,
            MovStock = 10,
            QtdBonus = 11,
            Descnt1 = 12,
            Descnt2 = 13,
            Descnt3 = 14,
            Descnt4 = 15,
            Descnt5 = 16,
            Descnt6 = 17,
            Descnt7 = 18,
            LinkFaturaTpDoc = 19,
            LinkFaturaNrDoc = 20,
            QtdMed0 = 21,
            QtdMed1 = 22,
            QtdMed2 = 23,
            QtdMed3 = 24,
            QtdMed4 = 25,
            QtdMed5 = 26,
            QtdMed6 = 27,
        }

        /// <summary>
        /// This must equal the number of ECol members: 28, covering ordinals 0 to 27. A new column
        /// needs an ECol entry, a Col name, a definition in Init, a line in ResetFields and an
        /// upgrade step.
        /// </summary>
        private const int MAX_COLUMNS = 28;

        /// <summary>
        /// These are the SQL column names. The discount names differ from the property names:
        /// Descnt maps to "Desconto", so SQL text must use these constants rather than the C#
        /// names.
        /// </summary>
        public class Col
        {
            public const string AI_Lan = "AI_Lan";
            public const string AI_Doc = "AI_Doc";
            public const string AI_Art = "AI_Art";
            public const string Qtd = "Qtd";
            public const string QtdA = "QtdA"; // para diferentes saldos finais existentes
            public const string UniB = "UniB";
            public const string UniL = "UniL";
            public const string Descnt = "Desconto";
            public const string Descnt1 = "Desconto1";
            public const string Descnt2 = "Desconto2";
            public const string Descnt3 = "Desconto3";
            public const string Descnt4 = "Desconto4";
            public const string Descnt5 = "Desconto5";
            public const string Descnt6 = "Desconto6";
            public const string Descnt7 = "Desconto7";
            public const string TxIVA = "TxIVA";
            public const string Obs = "Obs";
            public const string MovStock = "MovStock";
            public const string QtdBonus = "QtdBonus";

            public const string LinkFaturaTpDoc = "LinkFaturaTpDoc";
            public const string LinkFaturaNrDoc = "LinkFaturaNrDoc";

            public const string QtdMed0 = "QtdMed0";
            public const string QtdMed1 = "QtdMed1";
            public const string QtdMed2 = "QtdMed2";
            public const string QtdMed3 = "QtdMed3";
            public const string QtdMed4 = "QtdMed4";
            public const string QtdMed5 = "QtdMed5";
            public const string QtdMed6 = "QtdMed6";
        }

        /// <summary>
        /// DECIMAL(15,5) leaves 10 digits before the point and 5 after, so the largest value is
        /// 9999999999.99999. Init and the V6, V9 and V27 upgrades all format their column types
        /// from these two constants.
        /// </summary>
        public const byte PRECISION = 15; // total number of digits
        public const byte SCALE = 5; // number of digits after the decimal point

        #endregion

        #region Table observations
        /// <summary>
        /// This sets the NVARCHAR size of Obs in Init and the limit quoted by ERR_MSG. Longer text
        /// is not rejected by either Obs setter.
        /// </summary>
        public const short MAXLEN_OBS = 32;
        #endregion

        #region Table NAME

        /// <summary>
        /// Besides the table name, NAME is prefixed to each Field's second name, so Qtd becomes
        /// "TBL_DocLanQtd".
        /// </summary>
        public const string NAME = "TBL_DocLan";

        #endregion

        #region Table KEYS

        /// <summary>
        /// Index names used by QryIDX and by the V4 upgrade, which must create the same indexes on
        /// an existing table.
        /// </summary>
        public const string IX_PK = "PK_TBL_DocLan";
        public const string IX_AI_Doc = "IX_AI_Doc";
        public const string IX_MovStock = "IX_MovStock";
        public const string IX_AI_DocAI_LanMovStock = "IX_AI_DocAI_LanMovStock"; 

        #endregion

        #region Error codes
        /// <summary>
        /// MAXLEN_OBS is the only code, and it has the ordinal value 0.
        /// </summary>
        public enum ERR : short
        {
            MAXLEN_OBS
        }

        /// <summary>
        /// For MAXLEN_OBS it returns the message with the limit appended, which gives 32 at the
        /// end. Any other value, such as a number cast to ERR, throws ArgumentException.
        /// </summary>
        public static string ERR_MSG(ERR code)
        {
            switch (code)
            {
                case ERR.MAXLEN_OBS:
                    return "O tamanho máximo da observação é " + MAXLEN_OBS;
                default:
                    throw new ArgumentException("Código de erro indefinido.");
            }
        }
        #endregion

        #region Methods

        #region Construct

        /// <summary>
        /// Fills no Fields and sets no m_db. Init(db) must run before the table properties or
        /// UpdateDBToVersion are used.
        /// </summary>
        public TBLDocLan()
            : base(NAME, MAX_COLUMNS)
        {
        }
        #endregion

        #region Init

        public TBLDocLan(BD_Base db)
            : base(NAME, MAX_COLUMNS)
        {
            // Init runs after the base constructor, so the column array sized by MAX_COLUMNS is in
            // place before it is indexed.
            Init(db);
        }

        public override void Init(BD_Base db)
        {
            // m_db is stored first; UpdateDBToVersion runs its statements through it.
            m_db = db;

            // Chave primária de sistema
            Fields[(int)ECol.AI_Lan] = new Field(Col.AI_Lan, NAME + Col.AI_Lan, SqlDbType.BigInt);
            // IDENTITY makes the database number new lines, and IsPkey marks this column as the
            // key. Record exposes AI_Lan without a setter.
            this.Fields[(int)ECol.AI_Lan].IsPkey = true;
            this.Fields[(int)ECol.AI_Lan].ExtensiveType = string.Format("{0} BIGINT IDENTITY", this.Fields[(int)ECol.AI_Lan].Name);

            // Chave estrangeira para liga ao documento, relação de muitos para muitos
            Fields[(int)ECol.AI_Doc] = new Field(Col.AI_Doc, NAME + Col.AI_Doc, SqlDbType.BigInt);
            // IsIdx marks AI_Doc as indexed, and QryFK also ties it to the document table with
            // cascading delete.
            this.Fields[(int)ECol.AI_Doc].IsIdx = true;
            this.Fields[(int)ECol.AI_Doc].ExtensiveType = string.Format("{0} BIGINT NOT NULL", this.Fields[(int)ECol.AI_Doc].Name);
            
            // Chave estrangeira para ligar ao artigo, relação de muitos para muitos
            Fields[(int)ECol.AI_Art] = new Field(Col.AI_Art, NAME + Col.AI_Art, SqlDbType.BigInt);
            // AI_Art gets no IsIdx flag. QryFK links it to the article table.
            this.Fields[(int)ECol.AI_Art].ExtensiveType = string.Format("{0} BIGINT NOT NULL", this.Fields[(int)ECol.AI_Art].Name);

            // Each decimal column stores Precision and Scale on the Field, and then its
            // ExtensiveType formats the same two values into the DDL. Changing PRECISION or SCALE
            // therefore changes both together.
            Fields[(int)ECol.Qtd] = new Field(Col.Qtd, NAME + Col.Qtd, SqlDbType.Decimal);
            this.Fields[(int)ECol.Qtd].Precision = PRECISION;
            this.Fields[(int)ECol.Qtd].Scale = SCALE;

            // 2012.11.28
            this.Fields[(int)ECol.Qtd].ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", this.Fields[(int)ECol.Qtd].Name, this.Fields[(int)ECol.Qtd].Precision, this.Fields[(int)ECol.Qtd].Scale);

            // 2012.11.28
            Fields[(int)ECol.QtdA] = new Field(Col.QtdA, NAME + Col.QtdA, SqlDbType.BigInt);
            // QtdA is a BIGINT with default 0, matching the long type used by both property sets.
            this.Fields[(int)ECol.QtdA].ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", this.Fields[(int)ECol.QtdA].Name);
           
            this.Fields[(int)ECol.UniB] = new Field(Col.UniB, NAME + Col.UniB, SqlDbType.Decimal);
            this.Fields[(int)ECol.UniB].Precision = PRECISION;
            this.Fields[(int)ECol.UniB].Scale = SCALE;
            
            // 2012.11.28
            this.Fields[(int)ECol.UniB].ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", this.Fields[(int)ECol.UniB].Name, this.Fields[(int)ECol.UniB].Precision, this.Fields[(int)ECol.UniB].Scale);

            this.Fields[(int)ECol.UniL] = new Field(Col.UniL, NAME + Col.UniL, SqlDbType.Decimal);
            this.Fields[(int)ECol.UniL].Precision = PRECISION;
            this.Fields[(int)ECol.UniL].Scale = SCALE;

            // 2012.11.28
            this.Fields[(int)ECol.UniL].ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", this.Fields[(int)ECol.UniL].Name, this.Fields[(int)ECol.UniL].Precision, this.Fields[(int)ECol.UniL].Scale);

            // 2012.11.28
            this.Fields[(int)ECol.Descnt] = new Field(Col.Descnt, NAME + Col.Descnt, SqlDbType.SmallInt);

            // 2012.11.28
            this.Fields[(int)ECol.Descnt].ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", this.Fields[(int)ECol.Descnt].Name);
            
            // TxIVA is a signed SMALLINT, so a negative rate used as the tax-included marker can
            // be stored.
            this.Fields[(int)ECol.TxIVA] = new Field(Col.TxIVA, NAME + Col.TxIVA, SqlDbType.SmallInt);

            // 2012.11.28
            this.Fields[(int)ECol.TxIVA].ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", this.Fields[(int)ECol.TxIVA].Name);
            

            // Obs is left nullable with no default, which is why Record.Obs maps DBNull to an
            // empty string. Its length comes from MAXLEN_OBS.
            Fields[(int)ECol.Obs] = new Field(Col.Obs, NAME + Col.Obs, SqlDbType.NVarChar);
            this.Fields[(int)ECol.Obs].Size = MAXLEN_OBS;
            this.Fields[(int)ECol.Obs].ExtensiveType = string.Format("{0} NVARCHAR({1})", this.Fields[(int)ECol.Obs].Name, this.Fields[(int)ECol.Obs].Size);


            // MovStock is indexed and defaults to 1, the same default the V4 upgrade gives
            // existing rows.
            Fields[(int)ECol.MovStock] = new Field(Col.MovStock, NAME + Col.MovStock, SqlDbType.TinyInt);
            this.Fields[(int)ECol.MovStock].IsIdx = true;
            
            // 2012.11.28
            this.Fields[(int)ECol.MovStock].ExtensiveType = string.Format("{0} TINYINT NOT NULL DEFAULT '1'", this.Fields[(int)ECol.MovStock].Name);


            // QtdBonus uses the same DECIMAL(15,5) NOT NULL DEFAULT '0' shape that the V6 and V9
            // upgrades produce.
            Fields[(int)ECol.QtdBonus] = new Field(Col.QtdBonus, NAME + Col.QtdBonus, SqlDbType.Decimal);
            this.Fields[(int)ECol.QtdBonus].Precision = PRECISION;
            this.Fields[(int)ECol.QtdBonus].Scale = SCALE;
            
            // 2012.11.28
            this.Fields[(int)ECol.QtdBonus].ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", this.Fields[(int)ECol.QtdBonus].Name, this.Fields[(int)ECol.QtdBonus].Precision, this.Fields[(int)ECol.QtdBonus].Scale);
            

            // Like Descnt, each extra discount column is a SMALLINT of hundredths with default 0.
            // This matches what the V12 upgrade adds, so old lines read as 0 percent.
            this.Fields[(int)ECol.Descnt1] = new Field(Col.Descnt1, NAME + Col.Descnt1, SqlDbType.SmallInt);
            
            // 2012.11.28
            this.Fields[(int)ECol.Descnt1].ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", this.Fields[(int)ECol.Descnt1].Name);
            

            this.Fields[(int)ECol.Descnt2] = new Field(Col.Descnt2, NAME + Col.Descnt2, SqlDbType.SmallInt);
            
            // 2012.11.28
            this.Fields[(int)ECol.Descnt2].ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", this.Fields[(int)ECol.Descnt2].Name);
            

            this.Fields[(int)ECol.Descnt3] = new Field(Col.Descnt3, NAME + Col.Descnt3, SqlDbType.SmallInt);
            
            // 2012.11.28
            this.Fields[(int)ECol.Descnt3].ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", this.Fields[(int)ECol.Descnt3].Name);
            

            this.Fields[(int)ECol.Descnt4] = new Field(Col.Descnt4, NAME + Col.Descnt4, SqlDbType.SmallInt);
            
            // 2012.11.28
            this.Fields[(int)ECol.Descnt4].ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", this.Fields[(int)ECol.Descnt4].Name);
            

            this.Fields[(int)ECol.Descnt5] = new Field(Col.Descnt5, NAME + Col.Descnt5, SqlDbType.SmallInt);
            
            // 2012.11.28
            this.Fields[(int)ECol.Descnt5].ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", this.Fields[(int)ECol.Descnt5].Name);
            

            this.Fields[(int)ECol.Descnt6] = new Field(Col.Descnt6, NAME + Col.Descnt6, SqlDbType.SmallInt);
            
            // 2012.11.28
            this.Fields[(int)ECol.Descnt6].ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", this.Fields[(int)ECol.Descnt6].Name);
            

            this.Fields[(int)ECol.Descnt7] = new Field(Col.Descnt7, NAME + Col.Descnt7, SqlDbType.SmallInt);
            
            // 2012.11.28
            this.Fields[(int)ECol.Descnt7].ExtensiveType = string.Format("{0} SMALLINT NOT NULL DEFAULT '0'", this.Fields[(int)ECol.Descnt7].Name);
            
            // Both link columns are BIGINT with default 0, matching the V21 upgrade, so a line
            // without a link reads 0.
            this.Fields[(int)ECol.LinkFaturaTpDoc] = new Field(Col.LinkFaturaTpDoc, NAME + Col.LinkFaturaTpDoc, SqlDbType.BigInt);

            // 2012.11.28
            // campo opcional para referenciar documentos originais no caso de uma nota de credito
            this.Fields[(int)ECol.LinkFaturaTpDoc].ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", this.Fields[(int)ECol.LinkFaturaTpDoc].Name);
            

            this.Fields[(int)ECol.LinkFaturaNrDoc] = new Field(Col.LinkFaturaNrDoc, NAME + Col.LinkFaturaNrDoc, SqlDbType.BigInt);

            // 2012.11.28
            // campo opcional para referenciar documentos originais no caso de uma nota de credito
            this.Fields[(int)ECol.LinkFaturaNrDoc].ExtensiveType = string.Format("{0} BIGINT NOT NULL DEFAULT '0'", this.Fields[(int)ECol.LinkFaturaNrDoc].Name);

            // QtdMed0 to QtdMed6 follow the decimal pattern of Qtd and match the V27 upgrade.
            this.Fields[(int)ECol.QtdMed0] = new Field(Col.QtdMed0, NAME + Col.QtdMed0, SqlDbType.Decimal);
            this.Fields[(int)ECol.QtdMed0].Precision = PRECISION;
            this.Fields[(int)ECol.QtdMed0].Scale = SCALE;

            // 2012.11.28
            this.Fields[(int)ECol.QtdMed0].ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", this.Fields[(int)ECol.QtdMed0].Name, this.Fields[(int)ECol.QtdMed0].Precision, this.Fields[(int)ECol.QtdMed0].Scale);
            

            this.Fields[(int)ECol.QtdMed1] = new Field(Col.QtdMed1, NAME + Col.QtdMed1, SqlDbType.Decimal);
            this.Fields[(int)ECol.QtdMed1].Precision = PRECISION;
            this.Fields[(int)ECol.QtdMed1].Scale = SCALE;

            // 2012.11.28
            this.Fields[(int)ECol.QtdMed1].ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", this.Fields[(int)ECol.QtdMed1].Name, this.Fields[(int)ECol.QtdMed1].Precision, this.Fields[(int)ECol.QtdMed1].Scale);
            

            this.Fields[(int)ECol.QtdMed2] = new Field(Col.QtdMed2, NAME + Col.QtdMed2, SqlDbType.Decimal);
            this.Fields[(int)ECol.QtdMed2].Precision = PRECISION;
            this.Fields[(int)ECol.QtdMed2].Scale = SCALE;

            // 2012.11.28
            this.Fields[(int)ECol.QtdMed2].ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", this.Fields[(int)ECol.QtdMed2].Name, this.Fields[(int)ECol.QtdMed2].Precision, this.Fields[(int)ECol.QtdMed2].Scale);
            

            this.Fields[(int)ECol.QtdMed3] = new Field(Col.QtdMed3, NAME + Col.QtdMed3, SqlDbType.Decimal);
            this.Fields[(int)ECol.QtdMed3].Precision = PRECISION;
            this.Fields[(int)ECol.QtdMed3].Scale = SCALE;

            // 2012.11.28
            this.Fields[(int)ECol.QtdMed3].ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", this.Fields[(int)ECol.QtdMed3].Name, this.Fields[(int)ECol.QtdMed3].Precision, this.Fields[(int)ECol.QtdMed3].Scale);
            

            this.Fields[(int)ECol.QtdMed4] = new Field(Col.QtdMed4, NAME + Col.QtdMed4, SqlDbType.Decimal);
            this.Fields[(int)ECol.QtdMed4].Precision = PRECISION;
            this.Fields[(int)ECol.QtdMed4].Scale = SCALE;

            // 2012.11.28
            this.Fields[(int)ECol.QtdMed4].ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", this.Fields[(int)ECol.QtdMed4].Name, this.Fields[(int)ECol.QtdMed4].Precision, this.Fields[(int)ECol.QtdMed4].Scale);
            

            this.Fields[(int)ECol.QtdMed5] = new Field(Col.QtdMed5, NAME + Col.QtdMed5, SqlDbType.Decimal);
            this.Fields[(int)ECol.QtdMed5].Precision = PRECISION;
            this.Fields[(int)ECol.QtdMed5].Scale = SCALE;

            // 2012.11.28
            this.Fields[(int)ECol.QtdMed5].ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", this.Fields[(int)ECol.QtdMed5].Name, this.Fields[(int)ECol.QtdMed5].Precision, this.Fields[(int)ECol.QtdMed5].Scale);
            

            this.Fields[(int)ECol.QtdMed6] = new Field(Col.QtdMed6, NAME + Col.QtdMed6, SqlDbType.Decimal);
            this.Fields[(int)ECol.QtdMed6].Precision = PRECISION;
            this.Fields[(int)ECol.QtdMed6].Scale = SCALE;
            
            // 2012.11.28
            this.Fields[(int)ECol.QtdMed6].ExtensiveType = string.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", this.Fields[(int)ECol.QtdMed6].Name, this.Fields[(int)ECol.QtdMed6].Precision, this.Fields[(int)ECol.QtdMed6].Scale);
            

            // AddParameters runs only after all 28 fields exist. ResetFields runs last because the
            // typed getters cast Value straight to long, decimal, short, byte or string, and
            // ResetFields gives every field a value of the type its getter casts to.
            AddParameters();
            this.ResetFields();
        }
        #endregion

        #region Table properties

        /// <summary>
        /// Goes through the typed setters, so each discount is stored as the short 0 and every
        /// Value gets the type its getter expects. The values match RecordEx(bool).
        /// </summary>
        public override void ResetFields()
        {
            AI_Lan = 0;
            AI_Doc = 0;
            AI_Art = 0;
            Qtd = 0;
            QtdA = 0;
            UniB = 0;
            UniL = 0;
            Descnt = 0;
            Descnt1 = 0;
            Descnt2 = 0;
            Descnt3 = 0;
            Descnt4 = 0;
            Descnt5 = 0;
            Descnt6 = 0;
            Descnt7 = 0;
            TxIVA = 0;
            Obs = string.Empty;
            // A fresh line starts with stock movement on, the same choice as RecordEx(bool).
            MovStock = (byte)DocLan.ECampoMovStock.COM_MOVIMENTO;
            QtdBonus = 0;
            LinkFaturaTpDoc = 0;
            LinkFaturaNrDoc = 0;
            QtdMed0 = 0;
            QtdMed1 = 0;
            QtdMed2 = 0;
            QtdMed3 = 0;
            QtdMed4 = 0;
            QtdMed5 = 0;
            QtdMed6 = 0;
        }

        public long AI_Lan
        {
            // The table-level properties read and write the in-memory Fields only. Unlike Record,
            // none of their setters calls DocLan.
            get { return (long)Fields[(int)ECol.AI_Lan].Value; }
            set { Fields[(int)ECol.AI_Lan].Value = value; }
        }

        public long AI_Doc
        {
            get { return (long)Fields[(int)ECol.AI_Doc].Value; }
            set { Fields[(int)ECol.AI_Doc].Value = value; }
        }

        public long AI_Art
        {
            get { return (long)Fields[(int)ECol.AI_Art].Value; }
            set { Fields[(int)ECol.AI_Art].Value = value; }
        }

        public decimal Qtd
        {
            get { return (decimal)Fields[(int)ECol.Qtd].Value; }
            set { Fields[(int)ECol.Qtd].Value = value; }
        }

        public long QtdA
        {
            get { return (long)Fields[(int)ECol.QtdA].Value; }
            set { Fields[(int)ECol.QtdA].Value = value; }
        }

        public decimal UniB
        {
            get { return (decimal)Fields[(int)ECol.UniB].Value; }
            set { Fields[(int)ECol.UniB].Value = value; }
        }

        public decimal UniL
        {
            get { return (decimal)Fields[(int)ECol.UniL].Value; }
            set { Fields[(int)ECol.UniL].Value = value; }
        }

        /// <summary>
        /// Uses the same hundredths scaling as Record.Descnt: 750 stored reads as 7.5. The setter
        /// truncates and has the same short range, so it throws past 327.67 or -327.68.
        /// </summary>
        public decimal Descnt
        {
            get
            {
                short shrt = (short)Fields[(int)ECol.Descnt].Value;
                return ((decimal)shrt) / 100;
            }
            // 7.5 becomes 750 and 0.125 becomes 12.5, then truncates to 12, which reads back as
            // 0.12.
            set { Fields[(int)ECol.Descnt].Value = (short)(value * 100); }
        }

        public decimal Descnt1
        {
            get
            {
                short shrt = (short)Fields[(int)ECol.Descnt1].Value;
                return ((decimal)shrt) / 100;
            }
            set { Fields[(int)ECol.Descnt1].Value = (short)(value * 100); }
        }

        public decimal Descnt2
        {
            get
            {
                short shrt = (short)Fields[(int)ECol.Descnt2].Value;
                return ((decimal)shrt) / 100;
            }
            set { Fields[(int)ECol.Descnt2].Value = (short)(value * 100); }
        }

        public decimal Descnt3
        {
            get
            {
                short shrt = (short)Fields[(int)ECol.Descnt3].Value;
                return ((decimal)shrt) / 100;
            }
            set { Fields[(int)ECol.Descnt3].Value = (short)(value * 100); }
        }

        public decimal Descnt4
        {
            get
            {
                short shrt = (short)Fields[(int)ECol.Descnt4].Value;
                return ((decimal)shrt) / 100;
            }
            set { Fields[(int)ECol.Descnt4].Value = (short)(value * 100); }
        }

        public decimal Descnt5
        {
            get
            {
                short shrt = (short)Fields[(int)ECol.Descnt5].Value;
                return ((decimal)shrt) / 100;
            }
            set { Fields[(int)ECol.Descnt5].Value = (short)(value * 100); }
        }

        public decimal Descnt6
        {
            get
            {
                short shrt = (short)Fields[(int)ECol.Descnt6].Value;
                return ((decimal)shrt) / 100;
            }
            set { Fields[(int)ECol.Descnt6].Value = (short)(value * 100); }
        }

        public decimal Descnt7
        {
            get
            {
                short shrt = (short)Fields[(int)ECol.Descnt7].Value;
                return ((decimal)shrt) / 100;
            }
            set { Fields[(int)ECol.Descnt7].Value = (short)(value * 100); }
        }

        public decimal DescontoTotal
        {
            get
            {
                // Combines the in-memory discounts, not a data row, using the same
                // DocLan.DescComposto call as Record.DescontoTotal.
                return DocLan.DescComposto(new decimal[] { Descnt, Descnt1, Descnt2, Descnt3, Descnt4, Descnt5, Descnt6, Descnt7 });
            }
        }

        public short TxIVA
        {
            get { return (short)Fields[(int)ECol.TxIVA].Value; }
            set { Fields[(int)ECol.TxIVA].Value = value; }
        }

        public string Obs
        {
            get { return (string)Fields[(int)ECol.Obs].Value; }
            set { Fields[(int)ECol.Obs].Value = value; }
        }

        public byte MovStock
        {
            get { return (byte)Fields[(int)ECol.MovStock].Value; }
            set { Fields[(int)ECol.MovStock].Value = value; }
        }

        public decimal QtdBonus
        {
            get { return (decimal)Fields[(int)ECol.QtdBonus].Value; }
            set { Fields[(int)ECol.QtdBonus].Value = value; }
        }

        /// <summary>
        /// This is typed decimal, while Record.LinkFaturaTpDoc is long. ResetFields therefore
        /// leaves a decimal in Value, which is the type this getter casts to. LinkFaturaNrDoc works
        /// the same way.
        /// </summary>
        public decimal LinkFaturaTpDoc
        {
            get { return (decimal)Fields[(int)ECol.LinkFaturaTpDoc].Value; }
            set { Fields[(int)ECol.LinkFaturaTpDoc].Value = value; }
        }

        public decimal LinkFaturaNrDoc
        {
            get { return (decimal)Fields[(int)ECol.LinkFaturaNrDoc].Value; }
            set { Fields[(int)ECol.LinkFaturaNrDoc].Value = value; }
        }

        public decimal QtdMed0
        {
            get { return (decimal)Fields[(int)ECol.QtdMed0].Value; }
            set { Fields[(int)ECol.QtdMed0].Value = value; }
        }

        public decimal QtdMed1
        {
            get { return (decimal)Fields[(int)ECol.QtdMed1].Value; }
            set { Fields[(int)ECol.QtdMed1].Value = value; }
        }

        public decimal QtdMed2
        {
            get { return (decimal)Fields[(int)ECol.QtdMed2].Value; }
            set { Fields[(int)ECol.QtdMed2].Value = value; }
        }

        public decimal QtdMed3
        {
            get { return (decimal)Fields[(int)ECol.QtdMed3].Value; }
            set { Fields[(int)ECol.QtdMed3].Value = value; }
        }

        public decimal QtdMed4
        {
            get { return (decimal)Fields[(int)ECol.QtdMed4].Value; }
            set { Fields[(int)ECol.QtdMed4].Value = value; }
        }

        public decimal QtdMed5
        {
            get { return (decimal)Fields[(int)ECol.QtdMed5].Value; }
            set { Fields[(int)ECol.QtdMed5].Value = value; }
        }

        public decimal QtdMed6
        {
            get { return (decimal)Fields[(int)ECol.QtdMed6].Value; }
            set { Fields[(int)ECol.QtdMed6].Value = value; }
        }

        #endregion

        #region Query IDX's

        protected override string[] QryIDX()
        {
            // Builds the three index statements, one per name. The composite index on AI_Doc,
            // AI_Lan and MovStock passes true as the second argument, while the other two pass
            // false. The V4 upgrade creates the same two MovStock indexes.
            string[] IDX = new string[] { QryCreateIDX(IX_AI_Doc, false, new string[] { Col.AI_Doc }), 
                                          QryCreateIDX(IX_MovStock, false, new string[] {Col.MovStock}),
                                          QryCreateIDX(IX_AI_DocAI_LanMovStock, true, new string[] {Col.AI_Doc, Col.AI_Lan, Col.MovStock})};
                                          
            return IDX;
        }
        #endregion

        #region Query FK's
        protected override string[] QryFK()
        {
            // One statement per foreign key, in this order: the document link first, then the
            // article link.
            string[] FK = new string[2];

            StringBuilder SQL_FK1 = new StringBuilder(MAX_LEN_QRY_FK);
            // The constraint name is FK_ followed by the column, giving FK_AI_Doc. REFERENCES
            // without a column list points at the referenced table's primary key.
            SQL_FK1.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT FK_{1} FOREIGN KEY({1}) ", NAME, Col.AI_Doc);
            // With ON DELETE CASCADE, deleting a document row removes all of its lines, and ON
            // UPDATE CASCADE carries a changed key into AI_Doc.
            SQL_FK1.AppendFormat("REFERENCES {0} ON DELETE CASCADE ON UPDATE CASCADE;", TBLDocFch.NAME);

            StringBuilder SQL_FK2 = new StringBuilder(MAX_LEN_QRY_FK);
            SQL_FK2.AppendFormat("ALTER TABLE {0} ADD CONSTRAINT FK_{1} FOREIGN KEY({1}) ", NAME, Col.AI_Art);
            // Deleting an article likewise deletes every line that uses it, in any document.
            SQL_FK2.AppendFormat("REFERENCES {0} ON DELETE CASCADE ON UPDATE CASCADE;", TBLArtigo.NAME);

            FK[0] = SQL_FK1.ToString();
            FK[1] = SQL_FK2.ToString();
            return FK;
        }
        #endregion

        #region Standard Queries

        #region LoadGrid
        // em uso na classe DocLan para alimentar datagrid
        // nota: isto é um querie para preencher a grelha depois de escolher o documento
        public static string QryLoadGrid(long aidoc, bool ivaincluido)
        {
            // nota: o preco por linha varia consoante o cliente no prç com impostos ou ao preço s/ impostos, a BD passa a guardar a a indicação do prç por linha, mas isto ainda esta no mundo do cliente
            if (!ivaincluido)
                return string.Format("SELECT A.{3},L.{9},L.{16},L.{10},L.{11},L.{12},L.{13}*0.01 Desconto,L.{17}*0.01 Desconto1,L.{18}*0.01 Desconto2,L.{19}*0.01 Desconto3,L.{20}*0.01 Desconto4,\r\n" +
                                            "L.{21}*0.01 Desconto5,L.{22}*0.01 Desconto6,L.{23}*0.01 Desconto7,L.{14},L.{6},L.{2},L.{15},A.{7},L.{4} FROM {0} L JOIN {1} A ON L.{5}=A.{2} AND L.{4}={8};", NAME, TBLArtigo.NAME, TBLArtigo.Col.AI, TBLArtigo.Col.CodArt, Col.AI_Doc, TBLArtigo.Col.AI, Col.AI_Lan, TBLArtigo.Col.Design, aidoc, Col.Qtd, Col.UniB, Col.UniL, Col.QtdA, Col.Descnt, Col.TxIVA, Col.Obs, Col.QtdBonus, Col.Descnt1, Col.Descnt2, Col.Descnt3, Col.Descnt4, Col.Descnt5, Col.Descnt6, Col.Descnt7);
            else
            return string.Format("SELECT A.{3},L.{9},L.{16},L.{10}*(1+ABS(L.{14})*0.01) UniB,L.{11}*(1+ABS(L.{14})*0.01) UniL,L.{12},\r\n" +
                                 "L.{13}*0.01 Desconto,L.{17}*0.01 Desconto1,L.{18}*0.01 Desconto2,L.{19}*0.01 Desconto3,L.{20}*0.01 Desconto4,\r\n" +
                                 "L.{21}*0.01 Desconto5,L.{22}*0.01 Desconto6,L.{23}*0.01 Desconto7,L.{14},L.{6},L.{2},L.{15},A.{7},L.{4} FROM {0} L JOIN {1} A ON L.{5}=A.{2} AND L.{4}={8};", NAME, TBLArtigo.NAME, TBLArtigo.Col.AI, TBLArtigo.Col.CodArt, Col.AI_Doc, TBLArtigo.Col.AI, Col.AI_Lan, TBLArtigo.Col.Design, aidoc, Col.Qtd, Col.UniB, Col.UniL, Col.QtdA, Col.Descnt, Col.TxIVA, Col.Obs, Col.QtdBonus, Col.Descnt1, Col.Descnt2, Col.Descnt3, Col.Descnt4, Col.Descnt5, Col.Descnt6, Col.Descnt7);
        }
        #endregion

        #endregion

        #region Filters

        #region Update Database to new version

        /// <summary>
        /// Runs the schema steps for one version. V0, and any version without a case here, returns
        /// true without running SQL. Within a case the statements run in order and stop at the
        /// first one whose ExecNonQuery result is not 0, since the code treats 0 as success.
        /// Earlier steps are not undone in this method. On failure most cases copy m_db.ErrMsg into
        /// ErrMsg and return false.
        /// </summary>
        public override bool UpdateDBToVersion(CtrlDbVersion.DB_VERSION V)
        {
            string Qry = null;
            int n = -1;

            switch (V)
            {
                case CtrlDbVersion.DB_VERSION.V0:
                    return true;

                case CtrlDbVersion.DB_VERSION.V4:
                    // Existing lines get MovStock 1 from the default. The two indexes are only
                    // attempted once the column exists.
                    Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} TINYINT NOT NULL DEFAULT '1';", NAME, Col.MovStock);
                    n = m_db.ExecNonQuery(Qry);
                    if (n == 0)
                    {
                        // mais uma para tornar dinamico na mesma versao
                        Qry = QryCreateIDX(IX_MovStock, false, new string[] { Col.MovStock });
                        n = m_db.ExecNonQuery(Qry);
                    }
                    if (n == 0)
                    {
                        // mais uma para tornar dinamico na mesma versao
                        Qry = QryCreateIDX(IX_AI_DocAI_LanMovStock, true, new string[] { Col.AI_Doc, Col.AI_Lan, Col.MovStock });
                        n = m_db.ExecNonQuery(Qry);
                    }

                    // n holds the result of the last statement run, so a failure at any step
                    // reaches this check.
                    if (n != 0)
                        this.ErrMsg = m_db.ErrMsg;
                    return n == 0;

                case CtrlDbVersion.DB_VERSION.V6:
                    // This case returns the result without copying m_db.ErrMsg into ErrMsg, unlike
                    // the others.
                    Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdBonus, PRECISION, SCALE);
                    n = m_db.ExecNonQuery(Qry);
                    return n == 0;

                case CtrlDbVersion.DB_VERSION.V9:
                    // Each of the four decimal columns gets two statements: one sets its type to
                    // DECIMAL(15,5) NOT NULL, and a separate one sets its default to 0. The result
                    // matches the definitions in Init.
                    Qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;", NAME, Col.Qtd, PRECISION, SCALE);
                    n = m_db.ExecNonQuery(Qry);
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';", NAME, Col.Qtd);
                        n = m_db.ExecNonQuery(Qry);
                    }
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;", NAME, Col.QtdBonus, PRECISION, SCALE);
                        n = m_db.ExecNonQuery(Qry);
                    }
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';", NAME, Col.QtdBonus);
                        n = m_db.ExecNonQuery(Qry);
                    }
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;", NAME, Col.UniB, PRECISION, SCALE);
                        n = m_db.ExecNonQuery(Qry);
                    }
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';", NAME, Col.UniB);
                        n = m_db.ExecNonQuery(Qry);
                    }
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} DECIMAL({2},{3}) NOT NULL;", NAME, Col.UniL, PRECISION, SCALE);
                        n = m_db.ExecNonQuery(Qry);
                    }
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ALTER COLUMN {1} SET DEFAULT '0';", NAME, Col.UniL);
                        n = m_db.ExecNonQuery(Qry);
                    }

                    if (n != 0)
                        this.ErrMsg = m_db.ErrMsg;
                    return n == 0;

                case CtrlDbVersion.DB_VERSION.V12:
                    // Adds Descnt1 to Descnt7 as SMALLINT hundredths with default 0, so existing
                    // lines keep a total equal to their first discount. Because ADD COLUMN
                    // appends, these columns land at ordinals 12 to 18.
                    Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} SMALLINT NOT NULL DEFAULT '0';", NAME, Col.Descnt1);
                    n = m_db.ExecNonQuery(Qry);
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} SMALLINT NOT NULL DEFAULT '0';", NAME, Col.Descnt2);
                        n = m_db.ExecNonQuery(Qry);
                    }
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} SMALLINT NOT NULL DEFAULT '0';", NAME, Col.Descnt3);
                        n = m_db.ExecNonQuery(Qry);
                    }
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} SMALLINT NOT NULL DEFAULT '0';", NAME, Col.Descnt4);
                        n = m_db.ExecNonQuery(Qry);
                    }
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} SMALLINT NOT NULL DEFAULT '0';", NAME, Col.Descnt5);
                        n = m_db.ExecNonQuery(Qry);
                    }

                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} SMALLINT NOT NULL DEFAULT '0';", NAME, Col.Descnt6);
                        n = m_db.ExecNonQuery(Qry);
                    }
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} SMALLINT NOT NULL DEFAULT '0';", NAME, Col.Descnt7);
                        n = m_db.ExecNonQuery(Qry);
                    }

                    if (n != 0)
                        this.ErrMsg = m_db.ErrMsg;
                    return n == 0;

                case CtrlDbVersion.DB_VERSION.V21:
                    // campo opcional para referenciar documentos originais no caso de uma nota de credito
                    Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} BIGINT NOT NULL DEFAULT '0';", NAME, Col.LinkFaturaTpDoc);
                    n = m_db.ExecNonQuery(Qry);

                    // campo opcional para referenciar documentos originais no caso de uma nota de credito
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} BIGINT NOT NULL DEFAULT '0';", NAME, Col.LinkFaturaNrDoc);
                        n = m_db.ExecNonQuery(Qry);
                    }

                    if (n != 0)
                        this.ErrMsg = m_db.ErrMsg;
                    return n == 0;

                case CtrlDbVersion.DB_VERSION.V27:
                    // Adds QtdMed0 to QtdMed6 in order with default 0. A failure stops before the
                    // remaining columns, which leaves ordinals 21 to 27 incomplete.
                    Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdMed0, PRECISION, SCALE);
                    n = m_db.ExecNonQuery(Qry);
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdMed1, PRECISION, SCALE);
                        n = m_db.ExecNonQuery(Qry);
                    }
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdMed2, PRECISION, SCALE);
                        n = m_db.ExecNonQuery(Qry);
                    }
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdMed3, PRECISION, SCALE);
                        n = m_db.ExecNonQuery(Qry);
                    }
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdMed4, PRECISION, SCALE);
                        n = m_db.ExecNonQuery(Qry);
                    }
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdMed5, PRECISION, SCALE);
                        n = m_db.ExecNonQuery(Qry);
                    }
                    if (n == 0)
                    {
                        Qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} DECIMAL({2},{3}) NOT NULL DEFAULT '0';", NAME, Col.QtdMed6, PRECISION, SCALE);
                        n = m_db.ExecNonQuery(Qry);
                    }

                    if (n != 0)
                        this.ErrMsg = m_db.ErrMsg;
                    return n == 0;
            }

            // Reached only by versions without a case above, which need no change to this table.
            return true;
        }
        #endregion

        #endregion

        #endregion
    }
}
