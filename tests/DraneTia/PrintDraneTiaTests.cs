/*
 * Runs DraneTia's print jobs against a database seeded with one day's records and compares the
 * exact bytes the ASCII printer writes to out.prn with the expected layout text. Seed builds
 * document types, a customer, two articles, an invoice and a stock entry with their lines, and two
 * current account entries linked to each other, and keeps the ids the tests later pass to the
 * jobs. Run sets the FILE port, builds a Print over one layout from the FormDef folder, runs the
 * job and reads the file back. Answer uses a WinForms timer to click through modal dialogs in
 * tests that go through forms. The last tests cover the graphic printer, the plugin hook and the
 * printer setup dialog.
 */
using System;
using System.IO;
using System.Text;
using LocalPrintIF;
using QUAVADEX.BD;
using QUAVADEX.BD.TBL;
using QUAVADEX.Util;
using TelraNix;
using TI_PDA.BD.TBL;
using Xunit;

namespace Enterprise.Tests.DraneTia
{
    /// <summary>
    /// DraneTia's print jobs through LocalPrintIF.Print with the shipped layouts, on the ASCII printer at the
    /// FILE port (out.prn), over one day's data: an invoice, a stock entry, an open invoice and a receipt.
    /// </summary>
    [Collection("DraneTia")]
    public class PrintDraneTiaTests
    {
        /// <summary>
        /// DIA is the single day given to every seeded header and account entry and passed to the
        /// day-based jobs; the other four are the type ids of the two document types and two
        /// current account types that Seed creates.
        /// </summary>
        const long DIA = 20261213, V001 = 4097, E001 = 1, A001 = 1025, B001 = 2049;
        /// <summary>
        /// The .DEF layouts beside the test binaries; Run passes both one layout file and this
        /// folder to Print.
        /// </summary>
        static readonly string Forms = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormDef");

        /// <summary>
        /// Set by Seed: the invoice header's id, the last current account entry's id (the receipt)
        /// and the customer's id. xUnit makes a new instance for each test, so each test sees only
        /// the ids of its own seeding.
        /// </summary>
        long m_AiDoc, m_AiRecibo, m_AiTerc;

        // What the printer is sent: text in code page 437, numbers as the layout formats them, today's date.
        static byte[] Bytes(string s) { return Encoding.GetEncoding(437).GetBytes(s); }
        /// <summary>
        /// Formats with two decimals, then pads on the left to the column width, so N(2.50m, 9)
        /// gives five spaces followed by "2.50".
        /// </summary>
        static string N(decimal v, int w) { return string.Format("{0:0.00}", v).PadLeft(w); }
        /// <summary>
        /// For jobs that print the run's own date rather than DIA: the 10-character date is padded
        /// on the right, so width 12 adds two trailing spaces.
        /// </summary>
        static string Today(int w) { return DateTime.Now.ToString("yyyy-MM-dd").PadRight(w); }
        // A customer made on the device takes a negative id as its number.
        string Terc(int w) { return m_AiTerc.ToString().PadLeft(w); }

        /// <summary>Runs a job of Print on the ASCII printer, FILE port, and gives what it wrote.</summary>
        static byte[] Run(BD_Base db, string form, Func<Print, int> job)
        {
            // Called first so that out.prn is deleted and the bytes read back come only from this
            // job.
            FilePort();
            // The layout file is the form name plus ".DEF"; the printer type comes from the
            // registry, where FilePort has just left the ASCII printer on the FILE port.
            Print p = new Print(db, IntPtr.Zero, PDARegistry.GetPrinterType(), true, Path.Combine(Forms, form + ".DEF"), Forms);
            // A job returns 0 on success; any other value fails the test with the printer's
            // LastError as the message.
            Assert.True(job(p) == 0, p.LastError);
            return File.ReadAllBytes("out.prn");
        }

        /// <summary>The ASCII printer set up on the FILE port, with no init sequence, as the configuration leaves it.</summary>
        static void FilePort()
        {
            // Settings made through this instance outlive it: the last test reads the stored port
            // back through a fresh PrnAscii.
            PrnAscii prn = new PrnAscii();
            // The init sequence is turned off, matching the expected bytes, which begin straight
            // with the layout's text.
            prn.SetInitSequence(false);
            ((PrinterAscii)prn).SetLastPort(TelraNix.Util.PORT.FILE);
            // File.Delete does nothing when the file is absent, so this also works on the first
            // run.
            File.Delete("out.prn");
        }

        /// <summary>Answers the next dialog the job shows (the user's part).</summary>
        static System.Windows.Forms.Timer Answer(Action<System.Windows.Forms.Form> act)
        {
            // A WinForms timer ticks on the UI thread's message loop, so it can fire while a modal
            // dialog's own loop is running and blocking the calling code.
            System.Windows.Forms.Timer tm = new System.Windows.Forms.Timer { Interval = 500 };
            // The timer keeps ticking after a dialog is handled, so each later dialog is answered
            // too until the caller disposes the timer.
            tm.Tick += (s, e) =>
            {
                // Only the first modal form found is acted on; the return stops the scan for that
                // tick.
                foreach (System.Windows.Forms.Form dlg in System.Windows.Forms.Application.OpenForms)
                    if (dlg.Modal)
                    {
                        act(dlg);
                        return;
                    }
            };
            tm.Start();
            // Handed back so the caller stops it, through a using block or Dispose.
            return tm;
        }

        /// <summary>
        /// Insert calls return the stored record, or null on failure; null fails the test with the
        /// DocBase's ErrMsg. Returning the record lets callers take the ids it was given.
        /// </summary>
        static T Ok<T>(T r, DocBase d) where T : class
        {
            Assert.True(r != null, d.ErrMsg);
            return r;
        }

        /// <summary>
        /// The order matters: the customer must exist before the headers and account entries that
        /// carry its id, and the headers and their lines before CalcTotal.
        /// </summary>
        void Seed(BD_Base db)
        {
            // The user signed in, as the login of the start screen leaves it.
            typeof(global::DraneTia.Program).GetField("CurrUser", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                .SetValue(null, new QUAVADEX.Security.UsrLogIn(db).Login("Admin", "admin"));
            // The vendor number and name that the cash sheet, stock, guide and daily movement
            // layouts print; the number comes out padded to width 5.
            global::DraneTia.Program.Config.Terc.NrVnd = 3;
            global::DraneTia.Program.Config.Terc.NomeVnd = "Rui";
            using (DocTpDoc tp = new DocTpDoc(db))
            {
                // Each Doc class here is loaded on an index before Create and Insert are used on
                // it.
                tp.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);
                foreach (var t in new[] { new { Tp = V001, Design = "Fatura" }, new { Tp = E001, Design = "Entrada" } })
                {
                    TBLTpDoc.Record r = tp.Create();
                    r.TpDoc = t.Tp;
                    r.Design = t.Design;
                    r.PosDef = "FATURA";
                    // Two copies for the invoice type and none for the stock entry; the first test
                    // relies on the invoice printing a second copy.
                    r.NrVias = (short)(t.Tp == V001 ? 2 : 0);
                    Ok(tp.Insert(), tp);
                }
            }
            using (DocTerc terc = new DocTerc(db))
            {
                terc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);
                TBLTerc.Record r = terc.Create();
                r.Nome = "Padaria Central";
                r.NrCli = 7;
                r.Morada = "Rua Direita 1";
                r.NIF = "500100200";
                // The stored record carries the customer's id, which the headers, the account
                // entries and Terc use.
                r = Ok(terc.Insert(true), terc);
                m_AiTerc = r.AI_Terc;
            }
            using (DocArt art = new DocArt(db))
            {
                art.Load(DocBase.TIndex.TBLArt_PK_AI_Art);
                foreach (var a in new[] { new { Cod = "A1", Prc = 2.50m }, new { Cod = "B2", Prc = 10m } })
                {
                    TBLArt.Record r = art.Create();
                    r.CodArt = a.Cod;
                    r.Design = "Artigo " + a.Cod;
                    r.Preco0 = a.Prc;
                    // Both articles start at 100 units; after the entry of 10 and the invoice of
                    // 4, the stock listings show 106 for A1, and 99 for B2 after the invoice's 1.
                    r.Qtd = 100;
                    r.TxIVA = 23;
                    r.QtdLog = 0;
                    Ok(art.Insert(true), art);
                }
            }
            // The invoice gets A1 with quantity 4 and B2 with 1; the stock entry gets A1 with
            // quantity 10.
            foreach (var d in new[] { new { Tp = V001, Lan = new[] { "A1", "B2" }, Qtd = 4m }, new { Tp = E001, Lan = new[] { "A1" }, Qtd = 10m } })
                using (DocHdr hdr = new DocHdr(db))
                {
                    hdr.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc);
                    TBLDocHdr.Record h = hdr.Create();
                    h.AI_Terc = m_AiTerc;
                    h.TpDoc = d.Tp;
                    h.NrArm = 1;
                    h.DtDocum = DIA;
                    // Numbers run per document type, so each header is number 1 of its type and
                    // prints with the suffix "/1".
                    h.NrDoc = hdr.GenerateNrDoc(d.Tp);
                    // The stored header brings its AI_Doc, which limits the line load below and
                    // becomes m_AiDoc for the invoice.
                    h = Ok(hdr.Insert(), hdr);
                    using (DocLan lan = new DocLan(db, hdr, h, hdr.TercRecord))
                    {
                        // The same AI_Doc as lower and upper bound, so only this header's lines
                        // are loaded.
                        lan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, new object[] { h.AI_Doc }, new object[] { h.AI_Doc });
                        foreach (string cod in d.Lan)
                        {
                            TBLDocLan.Record l = lan.Create(cod);
                            l.Qtd = cod == "A1" ? d.Qtd : 1;
                            // The price comes from the article's Preco0; for the invoice, 4 × 2.50
                            // + 1 × 10 = 20, and at the 23% rate the IVA is 4.60, for a total of
                            // 24.60, as the first test expects.
                            lan.GetPrecoValido(l);
                            Ok(lan.Insert(true), lan);
                        }
                    }
                    // Totals are computed only after all lines are inserted, then written back
                    // with Update.
                    h = hdr.CalcTotal();
                    Ok(hdr.Update(), hdr);
                    // Only the invoice's id is kept; no test prints the stock entry by id.
                    if (d.Tp == V001)
                        m_AiDoc = h.AI_Doc;
                }
            using (DocTpDocPoc poc = new DocTpDocPoc(db))
            {
                poc.Load(DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc);
                foreach (var t in new[] { new { Tp = A001, Design = "Fatura C.C." }, new { Tp = B001, Design = "Recibo" } })
                {
                    TBLTpDocPoc.Record r = poc.Create();
                    r.TpDocPoc = t.Tp;
                    r.Design = t.Design;
                    // Both current account types use the RECIBO layout.
                    r.Formulario = "RECIBO";
                    Ok(poc.Insert(), poc);
                }
            }
            using (DocCtaLan cta = new DocCtaLan(db, DocCtaLan.Contex.User))
            {
                cta.Load(DocBase.TIndex.TBLCtaLan_PK_AI_CtLan);
                long aiFat = 0;
                // The open invoice at 24.60 and the receipt at 5.
                foreach (var c in new[] { new { Tp = A001, Valor = 24.60m }, new { Tp = B001, Valor = 5m } })
                {
                    TBLCtaLan.Record r = cta.Create();
                    r.AI_Terc = m_AiTerc;
                    r.TpDocPoc = c.Tp;
                    // Numbering is per account type, so each entry is number 1 of its type.
                    r.NrDoc = cta.GenerateNrDoc(c.Tp);
                    r.DtLct = DIA;
                    r.DtLimite = DIA;
                    r.ValLct = c.Valor;
                    // The balance starts at the full value; the link made below lowers the
                    // invoice's.
                    r.SaldoDoc = c.Valor;
                    r.Obs = "";
                    r.Ref = "";
                    r = Ok(cta.Insert(), cta);
                    if (c.Tp == A001)
                        aiFat = r.AI_Lct;
                    // Overwritten on each pass, so it ends as the receipt's id.
                    m_AiRecibo = r.AI_Lct;
                }
                // The receipt pays 5 of the open invoice.
                decimal rest = 0;
                // After this returns 0, the listings show the invoice with a balance of 24.60 − 5
                // = 19.60 and the receipt with a balance of 0.
                Assert.Equal(0, cta.RelacionaDocumento(aiFat, ref rest, false));
            }
        }

        [Fact]
        public void InvoiceAndItsCopyPrintFromTheDocumentList()
        {
            // Every modal dialog the print path opens gets Yes, including the one before each
            // copy.
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (Answer(dlg => dlg.DialogResult = System.Windows.Forms.DialogResult.Yes))
            {
                Seed(env.Db);
                // The layouts in the database folder, where the program reads them.
                Directory.CreateDirectory(Path.Combine(env.Dir, "FormDef"));
                foreach (string f in Directory.GetFiles(Forms))
                    File.Copy(f, Path.Combine(env.Dir, "FormDef", Path.GetFileName(f)));
                // Needed here because the job goes through the form, not through Run.
                FilePort();
                // The row's print button; two copies: the user goes on to the second, which the FILE port holds last.
                using (global::DraneTia.Forms.Form_DocHdr_List frm = new global::DraneTia.Forms.Form_DocHdr_List(V001, 0, "Fatura", QUAVADEX.Forms.Form_Base.Ctx.Default))
                    frm.GetType().GetMethod("PrintDoc_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(frm, new object[] { m_AiDoc });
                Assert.Equal(Bytes(
                "          " + "\r\n" +
                "V001/1              " + "       " + "Duplicado  " + "\r\n" +
                "Data: " + "2026-12-13  " + "\r\n" +
                "Cliente: " + Terc(6) + " " + "Padaria Central       " + "\r\n" +
                "Rua Direita 1                   " + "\r\n" +
                "NIF: " + "500100200  " + "\r\n" +
                "Artigo     Designação         Qtd     Preço" + "\r\n" +
                "A1         " + " " + "Artigo A1         " + " " + N(4m, 9) + " " + N(2.50m, 9) + "\r\n" +
                "B2         " + " " + "Artigo B2         " + " " + N(1m, 9) + " " + N(10m, 9) + "\r\n" +
                "Total ilíquido                   " + N(20m, 12) + "\r\n" +
                "IVA                              " + N(4.60m, 12) + "\r\n" +
                "Total                            " + N(24.60m, 12) + "\r\n" +
                "Este documento não serve de factura" + "\r\n" +
                "" + "\r\n"), File.ReadAllBytes("out.prn"));
            }
        }

        [Fact]
        public void ReceiptPrintsWithTheDocumentItPays()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                Seed(env.Db);
                // The receipt lists the invoice it pays, with the 5 that was linked, and that same
                // 5 as its total.
                Assert.Equal(Bytes(
                "          " + "\r\n" +
                "B001   " + " " + "      1" + "               " + "Original   " + "\r\n" +
                "Data: " + "2026-12-13  " + "\r\n" +
                "Cliente: " + Terc(6) + " " + "Padaria Central       " + "\r\n" +
                "NIF: " + "500100200  " + "\r\n" +
                "Documento      Data           Valor" + "\r\n" +
                "A001   " + " " + "      1" + " " + "2026-12-13  " + " " + N(5m, 10) + "\r\n" +
                "Total                        " + N(5m, 10) + "\r\n" +
                "" + "\r\n"), Run(env.Db, "RECIBO", p => p.PrintCC(m_AiRecibo)));
            }
        }

        [Fact]
        public void DocumentsOfTheDayAreListed()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                Seed(env.Db);
                // Both headers of the day are listed, with the stock entry first; its total is 0
                // while the invoice shows 24.60.
                Assert.Equal(Bytes(
                "LISTAGEM DE DOCUMENTOS " + Today(12) + "\r\n" +
                "Documento            Cliente                 Total" + "\r\n" +
                "E001/1              " + " " + "Padaria Central       " + " " + N(0m, 11) + "\r\n" +
                "V001/1              " + " " + "Padaria Central       " + " " + N(24.60m, 11) + "\r\n" +
                "" + "\r\n"), Run(env.Db, "LISTDOC", p => p.PrintListagemDocs(DIA, DIA)));

                // The stock entry cancelled: the listing of cancelled documents has it, the other one the invoice.
                env.Db.ExecNonQuery("UPDATE TBL_DocFch SET Anulado=1 WHERE TpDoc=" + E001 + ";");
                // The invoice's list field "Entrega" (list 5) with its second entry picked (index 1)
                env.Db.ExecNonQuery("UPDATE TBL_TpDoc SET NrTabCDUDoc=1 WHERE TpDoc=" + V001 + ";");
                // The extra field is tied to list 5 and to the table number that the invoice type
                // was just given.
                env.Db.ExecNonQuery("INSERT INTO TBL_CDU (TipoTabela, NrTabela, NrCampo, AI, Flags, TipoDados, Tabela, Descricao) VALUES (1, 1, 1, 1, 0, 3, 5, 'Entrega');");
                env.Db.ExecNonQuery("INSERT INTO TBL_EnumDiversos (NrTabela, NrCampo, Descricao, Omissao) VALUES (5, 1, 'Manhã', 0);");
                env.Db.ExecNonQuery("INSERT INTO TBL_EnumDiversos (NrTabela, NrCampo, Descricao, Omissao) VALUES (5, 2, 'Tarde', 0);");
                // The invoice's observation holds the text '1', which selects an entry from list
                // 5.
                env.Db.ExecNonQuery("INSERT INTO TBL_DocObs (Tabela, AIRec, TpLin, Linha, Observ) VALUES (1, " + m_AiDoc + ", 0, 1, '1');");
                // Built directly, not through Run, so that the header record each listing type
                // picks can be read.
                LocalPrintListagemDocs lp = new LocalPrintListagemDocs(env.Db, DIA, DIA);
                lp.SetTpListagem(PrintListagemDocs.TpListDoc.Anulados);
                // With cancelled documents selected, the first header is the stock entry just
                // marked cancelled.
                Assert.Equal("E001/1", lp.HdrRecord.DocID);
                lp.SetTpListagem(PrintListagemDocs.TpListDoc.NaoAnulados);
                Assert.Equal("V001/1", lp.HdrRecord.DocID);
                // CDU01N carries the field's name and CDU01 the text of the entry picked.
                Assert.Equal("Entrega", lp.HdrRecord.CDU01N);
                Assert.Equal("Tarde", lp.HdrRecord.CDU01);
                // Terminate is called once the records have been checked.
                lp.Terminate();
            }
        }

        [Fact]
        public void OpenInvoicesOfTheCustomerAreListed()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                Seed(env.Db);
                // The invoice is listed at 24.60 with its 19.60 balance left after the receipt,
                // and the total line repeats both figures.
                Assert.Equal(Bytes(
                "DOCUMENTOS EM ABERTO " + Today(12) + "\r\n" +
                "Cliente: " + Terc(6) + " " + "Padaria Central       " + "\r\n" +
                "Documento      Data           Valor     Saldo" + "\r\n" +
                "A001   " + " " + "      1" + " " + "2026-12-13  " + " " + N(24.60m, 10) + " " + N(19.60m, 10) + "\r\n" +
                "Total                        " + N(24.60m, 10) + " " + N(19.60m, 10) + "\r\n" +
                "" + "\r\n"), Run(env.Db, "LISTCC_DOCS_EM_ABERTO", p => p.PrintListagemCCorrente(m_AiTerc, TipoListagem.EmAberto, 0, DIA)));
            }
        }

        [Fact]
        public void CashSheetOfTheDay()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                Seed(env.Db);
                // The receipt's value prints as −5; the invoice goes under Pendentes with its
                // balance of 19.60 and the receipt under Regularizados with a balance of 0.
                Assert.Equal(Bytes(
                "FOLHA DE CAIXA " + "2026-12-13  " + "\r\n" +
                "Vendedor: " + "    3" + " " + "Rui                 " + "\r\n" +
                "Tipo   Designação           Valor     Saldo" + "\r\n" +
                "A001   " + " " + "Fatura C.C.       " + " " + N(24.60m, 10) + " " + N(19.60m, 10) + "\r\n" +
                "B001   " + " " + "Recibo            " + " " + N(-5m, 10) + " " + N(0m, 10) + "\r\n" +
                "Pendentes" + "\r\n" +
                "A001/1        " + " " + "2026-12-13  " + " " + N(24.60m, 10) + " " + N(19.60m, 10) + "\r\n" +
                "Regularizados" + "\r\n" +
                "B001/1        " + " " + "2026-12-13  " + " " + N(-5m, 10) + " " + N(0m, 10) + "\r\n" +
                "" + "\r\n"), Run(env.Db, "CAIXA", p => p.PrintCCorrenteFolhaCaixa(DIA)));
            }
        }

        [Fact]
        public void CashSheetPrintsWithNoCurrentAccountTypes()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                // No Seed here, so the day has no account types or entries; only the vendor lines
                // come from the configuration.
                global::DraneTia.Program.Config.Terc.NrVnd = 3;
                global::DraneTia.Program.Config.Terc.NomeVnd = "Rui";
                // The block headings still print with no lines under them.
                Assert.Equal(Bytes(
                "FOLHA DE CAIXA " + "2026-12-13  " + "\r\n" +
                "Vendedor: " + "    3" + " " + "Rui                 " + "\r\n" +
                "Tipo   Designação           Valor     Saldo" + "\r\n" +
                // like the first, a later block with no entries prints no line
                "Pendentes" + "\r\n" +
                "Regularizados" + "\r\n" +
                "" + "\r\n"), Run(env.Db, "CAIXA", p => p.PrintCCorrenteFolhaCaixa(DIA)));
            }
        }

        [Fact]
        public void AvailableStockIsListed()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                Seed(env.Db);
                // Quantities are what the seeding leaves: 106 for A1 and 99 for B2.
                Assert.Equal(Bytes(
                "STOCK DISPONÍVEL" + "\r\n" +
                "Data: " + Today(12) + "\r\n" +
                "Vendedor: " + "    3" + " " + "Rui                 " + "\r\n" +
                "Código     Designação            Qtd" + "\r\n" +
                "A1         " + " " + "Artigo A1           " + " " + N(106m, 9) + "\r\n" +
                "B2         " + " " + "Artigo B2           " + " " + N(99m, 9) + "\r\n" +
                "" + "\r\n"), Run(env.Db, "STK", p => p.PrintListagemArtigos()));
            }
        }

        [Fact]
        public void TransportGuideListsTheStockEntries()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                Seed(env.Db);
                // A1's line is followed by its movements: +10 from the stock entry and −4 from the
                // invoice.
                Assert.Equal(Bytes(
                "GUIA DE CIRCULAÇÃO           " + "Original   " + "\r\n" +
                "Data: " + Today(12) + "\r\n" +
                "Vendedor: " + "    3" + " " + "Rui                 " + "\r\n" +
                "A1         " + " " + "Artigo A1           " + " " + N(106m, 9) + "\r\n" +
                "   Documento              Qtd" + "\r\n" +
                "   " + "E001/1              " + " " + N(10m, 11) + "\r\n" +
                "   " + "V001/1              " + " " + N(-4m, 11) + "\r\n" +
                "__________________________________________" + "\r\n" +
                "" + "\r\n"), Run(env.Db, "GUIA_CIRCULACAO", p => p.PrintGuiaTrasporte()));
            }
        }

        [Fact]
        public void DailyMovements()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                Seed(env.Db);
                // Both document types appear under Faturas and under Guias; under Recibos, the
                // receipt's −5 also appears as settled. The sales summary gives A1 quantities 4
                // and 10 and B2 quantity 1, for totals of 5 and 10.
                Assert.Equal(Bytes(
                "MOVIMENTO DIÁRIO " + Today(12) + "\r\n" +
                "Vendedor: " + "    3" + " " + "Rui                 " + "\r\n" +
                "Faturas" + "\r\n" +
                "E001                " + " " + "Entrada         " + " " + N(0m, 11) + "\r\n" +
                "Total                                " + N(0m, 11) + "\r\n" +
                "" + "\r\n" +
                "V001                " + " " + "Fatura          " + " " + N(24.60m, 11) + "\r\n" +
                "Total                                " + N(0m, 11) + "\r\n" +
                "" + "\r\n" +
                "Guias" + "\r\n" +
                "E001                " + " " + "Entrada         " + " " + N(0m, 11) + "\r\n" +
                "Total                                " + N(0m, 11) + "\r\n" +
                "" + "\r\n" +
                "V001                " + " " + "Fatura          " + " " + N(24.60m, 11) + "\r\n" +
                "Total                                " + N(0m, 11) + "\r\n" +
                "" + "\r\n" +
                "Recibos" + "\r\n" +
                "A001                " + " " + "Fatura C.C.     " + " " + N(24.60m, 10) + " " + N(19.60m, 10) + "\r\n" +
                "B001                " + " " + "Recibo          " + " " + N(-5m, 10) + " " + N(0m, 10) + "\r\n" +
                "Recibos regularizados" + "\r\n" +
                "B001/1              " + " " + "2026-12-13  " + " " + N(-5m, 10) + " " + N(0m, 10) + "\r\n" +
                "Total                         " + N(-5m, 11) + " " + N(0m, 11) + "\r\n" +
                "" + "\r\n" +
                "Resumo de vendas" + "\r\n" +
                "A1         " + " " + "Artigo A1       " + " " + N(4m, 9) + " " + N(10m, 9) + " " + N(0m, 9) + "\r\n" +
                "B2         " + " " + "Artigo B2       " + " " + N(1m, 9) + " " + N(0m, 9) + " " + N(0m, 9) + "\r\n" +
                "Total                       " + N(5m, 10) + " " + N(10m, 10) + " " + N(0m, 10) + "\r\n" +
                "" + "\r\n"), Run(env.Db, "MovDiario", p => p.PrintMovDiario(DIA)));
            }
        }

        [Fact]
        public void StockListPrintsOnTheGraphicPrinter()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                Seed(env.Db);
                // Graphic mode switches Print to the graphic printer path instead of the ASCII
                // one.
                global::DraneTia.Program.Config.Company.PrinterModoGrafico = true;
                // The PDF model set up, as the printer setup of the configuration leaves it.
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\VelroRex\\PrintCE\\Adobe PDF file").Close();
                // The printer model must be stored first; SetRegInfo returning false fails the
                // test.
                PrinterGraphic.PrintInfo info = new PrinterGraphic.PrintInfo();
                info.Printer = (int)PrinterGraphic.Printer.AdobePDFfile;
                Assert.True(new PrnAdobePDF().SetRegInfo(info));
                // Deleted first so that the file's existence afterwards shows that this run wrote
                // it.
                File.Delete("out1.png");
                // Built directly, not through Run, because FilePort would set up the ASCII printer
                // and Run reads out.prn.
                Print p = new Print(env.Db, IntPtr.Zero, PDARegistry.GetPrinterType(), true, Path.Combine(Forms, "STK.DEF"), Forms);
                Assert.True(p.PrintListagemArtigos() == 0, p.LastError);
                Assert.True(File.Exists("out1.png"));
            }
        }

        [Fact]
        public void PluginIsCalledWhenANewDocumentIsEdited()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                Seed(env.Db);
                // Unloaded first so the plugin named next is the one loaded when the form opens.
                QUAVADEX.Plugin.ObjPlg.UnloadPlg();
                global::DraneTia.Program.Config.Company.Plugin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PelvoRoPlugin.dll");
                // An editing form for a new V001 document, with the other arguments left at 0.
                using (global::DraneTia.Forms.Form_DocLan frm = new global::DraneTia.Forms.Form_DocLan(V001, 0, 0, 0))
                {
                    // Showing and closing the form is what runs the plugin calls checked below.
                    frm.Show();
                    frm.Close();
                }
                // The expected text is built from V001 for both entries.
                Assert.Equal(string.Format("1:{0},0;2:{0},0", V001), QUAVADEX.Plugin.ObjPlg.m_ObjPlugin.Info(true));
                // Unloaded again so later tests start without this plugin.
                QUAVADEX.Plugin.ObjPlg.UnloadPlg();
            }
        }

        [Fact]
        public void PrinterSetupStoresThePortPicked()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            using (global::DraneTia.Forms.Form_Config frm = new global::DraneTia.Forms.Form_Config())
            {
                ((PrinterAscii)new PrnAscii()).SetLastPort(TelraNix.Util.PORT.COM1);
                // The user picks FILE in the port dialog of the ASCII printer.
                System.Windows.Forms.Timer tm = Answer(dlg =>
                {
                    // Each combo box in the dialog is set to FILE.
                    foreach (System.Windows.Forms.Control c in dlg.Controls)
                        if (c is System.Windows.Forms.ComboBox)
                            ((System.Windows.Forms.ComboBox)c).SelectedItem = "FILE";
                    // Setting DialogResult closes the modal dialog and lets the handler go on and
                    // store the choice.
                    dlg.DialogResult = System.Windows.Forms.DialogResult.OK;
                });
                // The click handler is invoked through reflection with null sender and arguments.
                frm.GetType().GetMethod("m_BtnConfPrn_Clicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(frm, new object[] { null, null });
                // Stopped once the handler returns, so no later dialog is answered.
                tm.Dispose();
                // A fresh PrnAscii reads the stored port; starting from COM1 shows that the stored
                // value changed.
                Assert.Equal((int)TelraNix.Util.PORT.FILE, new PrnAscii().GetLastPort());
            }
        }
    }
}
