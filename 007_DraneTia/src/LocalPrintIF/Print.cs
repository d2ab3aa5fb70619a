/*
 * Prints documents, reports and listings from the local database on a thermal, graphic or Casio
 * printer. Each method returns 0 on success and -1 on failure, with the reason in LastError. Every
 * public print method follows the same order. It builds a data source over the database and calls
 * Init, creates the printer object with SetupPrinter, and wraps both in a parser bound to the
 * definition file, code page 1252 and the image path. It then hands the parser's DoJob to DoPrint,
 * which opens and connects the printer, starts a document and page for graphic printers, and runs
 * the job for one copy. Each public method closes the printer and calls Terminate on the data
 * source in its finally block, so both are released on success, on early return and on exceptions.
 */
using System;
using System.Text;
using System.Windows.Forms;
using TI_PDA.BD;
using TI_PDA.Msg;
using TI_PDA.BD.TBL;
using TelraNix;

namespace LocalPrintIF
{
    public class Print
    {
        #region Construtores/Destrutor

        private BD_Base m_db = null;
        private string m_deffile = null;
        private string m_imgpth = null;
        /// <summary>
        /// Printer object created by SetupPrinter for the configured type; while it is null every
        /// print method returns -1 before parsing anything.
        /// </summary>
        private IPrinter m_prn = null;
        /// <summary>
        /// Passed to Connect as its silent flag on every copy printed by DoPrint.
        /// </summary>
        private bool m_silentprint = false;
        /// <summary>
        /// Window handle handed to Connect in DoPrint.
        /// </summary>
        private IntPtr m_Hnw = IntPtr.Zero;
        /// <summary>
        /// Decides which printer class SetupPrinter creates; it is set only by the constructor and
        /// defaults to ASCII.
        /// </summary>
        private TelraNix.PrinterType m_PrinterType = PrinterType.ASCII;

        /// <summary>
        /// Filled from an exception message, from the printer's own LastError or from a fixed text.
        /// It is not cleared at the start of a call, so after a graphic print that returns 0 it can
        /// still hold a message from an earlier call.
        /// </summary>
        public string LastError { get; private set; }
             
        /// <summary>
        /// Only stores its arguments; no printer is created or opened until a print method runs.
        /// </summary>
        public Print(
            BD_Base db, 
            IntPtr hnw, 
            TelraNix.PrinterType printerType,
            bool silentprint,
            string deffile, 
            string imgpth
        )
        {
            this.m_db = db;
            this.m_deffile = deffile;
            this.m_imgpth = imgpth;
            this.m_Hnw = hnw;
            this.m_PrinterType = printerType;
            this.m_silentprint = silentprint;
        }
        #endregion



        #region Public-Metodos


        /// <summary>
        /// Liga a impressora relativamente ao porto escolhido
        /// </summary>
        public void SetupPrinter()
        {
            // Each call replaces m_prn with a new printer object for the current job. Any other
            // type leaves m_prn as it was, which is null unless an earlier call set it.
            switch (m_PrinterType)
            {
                case PrinterType.ASCII:
                    m_prn = new PrnAscii();
                    break;
                case PrinterType.Graphic:
                    m_prn = new PrnGraphic();
                    break;
                case PrinterType.Casio:
                    m_prn = new PrnCasio();
                    break;
                default:
                    break;
            }   
        }

        /// <summary>
        /// Imprime Documento
        /// </summary>
        /// <param name="tpdoc">Tipo de documento</param>
        /// <param name="nrdoc">Numero do documento</param>
        /// <returns>
        /// <para>0:Ocorreu tudo bem</para>
        /// <para>-1:Ocorreu erro</para>
        /// <para>1:Chame mostrGetLastError para dados sobre o erro</para>
        /// </returns>
        public int PrintDoc(long aidoc)
        {
            // Type and number are passed as 0, so DoPrintDoc picks the id constructor; an aidoc of
            // 0 instead falls back to looking up type 0, number 0.
            return DoPrintDoc(0, 0, aidoc);
        }
       
        public int PrintDoc(long tpdoc, long nrdoc)
        {
            // aidoc 0 makes DoPrintDoc look the document up by type and number.
            return DoPrintDoc(tpdoc, nrdoc, 0);
        }


        /// <summary>
        /// Imprime documento no cliente corrente
        /// </summary>
        /// <param name="aidocFch">AI_DocFch do documento que pretende imprimir</param>
        /// <returns>
        /// <para>0:Ocorreu tudo bem</para>
        /// <para>-1:Ocorreu erro</para>
        /// <para>1:Chame mostrGetLastError para dados sobre o erro</para>
        /// </returns>
        public int PrintCC(long aidoc)
        {
            // Same id-versus-type/number choice as PrintDoc, but routed to the current-account
            // printing path.
            return DoPrintCC(0, 0, aidoc);
        }

        public int PrintCC(long tpdoc, long nrdoc)
        {
            return DoPrintCC(tpdoc, nrdoc, 0);
        }


        /// <summary>
        /// Imprime documento 
        /// </summary>
        /// <param name="tpdoc">Tipo de documento</param>
        /// <param name="nrdoc">Numero de documento</param>
        /// <param name="aidoc">AI_Doc do documento</param>
        /// <returns>
        /// <para>0:Ocorreu tudo bem</para>
        /// <para>-1:Ocorreu erro</para>
        /// <para>1:Chame mostrGetLastError para dados sobre o erro</para>
        /// </returns>
        private int DoPrintDoc(long tpdoc, long nrdoc, long aidoc)
        {
            LocalPrintDoc lp = null;
            int ret = 0;

            try
            {
                //1) Abre o documento que vai ser impresso de acordo com o tipo de busca
                lp = (aidoc != 0) ?
                    new LocalPrintDoc(m_db, aidoc) :            // using aidoc
                    new LocalPrintDoc(m_db, tpdoc, nrdoc);      // using documento e nrdoc


                // Init runs before the printer is created; if it throws, the catch records the
                // message and returns -1 without opening the printer.
                lp.Init();

                //2)Abre a comunicação com a impressora
                SetupPrinter();
                if (m_prn == null)
                {
                    ret = -1;
                    return ret;
                }


                //3) Imprime via imprimir  
                ParsePrintDoc<LocalPrintDoc> pp =new ParsePrintDoc<LocalPrintDoc>(m_deffile, lp,Encoding.GetEncoding(1252), m_prn);
                pp.ImagePath = m_imgpth;

                // A copy count of 0 is treated as one copy; with NrVias 3 the loop runs vias 1, 2
                // and 3.
                short nrvias = lp.HdrRecord.NrVias == 0 ? (short)1 : lp.HdrRecord.NrVias;
                // The loop also stops at the first copy whose result is not 0, so ret carries that
                // failure out of the method.
                for (short via = 1; via <= nrvias && ret == 0; via++)
                {
                    // DoPrint opens, connects and closes the printer for each copy. With NrVias 3
                    // the user is asked after copies 1 and 2; answering no breaks out with ret
                    // still 0, so a stopped print is reported as success.
                    ret = DoPrint(pp.DoJob, via, m_prn);


                    // 4) Se as vias não terminaram pergunta se quer imprmir
                    if (ret == 0)
                        if (nrvias > via)
                            if (!MsgBox.YesAnswer("Deseja continuar a impressão do documento?"))
                                break;


                }
            }
            catch (Exception ex)
            {
                // Any exception from loading the document, building the parser or printing becomes
                // -1 with its message in LastError.
                LastError = ex.Message;
                ret = -1;
            }
            finally
            {
                // Runs on every exit, including the early return when no printer exists; Close is
                // called here even though DoPrint already closed the printer after each copy.
                if (m_prn != null)
                    m_prn.Close();

                // Terminate releases what Init opened; lp is null only when its constructor threw.
                if (lp != null)
                    lp.Terminate();
            }
            return ret;
        }


        private int DoPrintCC(long tpdoc, long nrdoc, long aidoc)
        {
            // Same flow as DoPrintDoc, but over the current-account document source and its own
            // parser class.
            LocalPrintDocCCorrente lp = null;
            int ret = 0;

            try
            {
                //1) Abre o documento que vai ser impresso de acordo com o tipo de busca
                lp = (aidoc != 0) ?
                    new LocalPrintDocCCorrente(m_db, aidoc) :            // using aidoc
                    new LocalPrintDocCCorrente(m_db, tpdoc, nrdoc);      // using documento e nrdoc


                lp.Init();

                //2)Abre a comunicação com a impressora
                SetupPrinter();
                if (m_prn == null)
                {
                    ret = -1;
                    return ret;
                }


                //3) Imprime via imprimir  
                ParsePrintDocCCorrente<LocalPrintDocCCorrente> pp =
                    new ParsePrintDocCCorrente<LocalPrintDocCCorrente>(m_deffile, lp, Encoding.GetEncoding(1252), m_prn);
                pp.ImagePath = m_imgpth;

                // The copy count comes from the source's NrVias rather than from a header record;
                // 0 again means one copy.
                short nrvias = lp.NrVias == 0 ? (short)1 : lp.NrVias;
                for (short via = 1; via <= nrvias && ret == 0; via++)
                {
                    ret = DoPrint(pp.DoJob, via, m_prn);


                    // 4) Se as vias não terminaram pergunta se quer imprmir
                    if (ret == 0)
                        if (nrvias > via)
                            if (!MsgBox.YesAnswer("Deseja continuar a impressão do documento?"))
                                break;


                }
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                ret = -1;
            }
            finally
            {
                if (m_prn != null)
                    m_prn.Close();

                if (lp != null)
                    lp.Terminate();
            }
            return ret;
        }



        /// <summary>
        /// Imprime relatorio da listagem de artigos
        /// </summary>
        /// <returns>
        /// <para>0:Ocorreu tudo bem</para>
        /// <para>-1:Ocorreu erro</para>
        /// <para>1:Chame mostrGetLastError para dados sobre o erro</para>
        /// </returns>
        public int PrintListagemArtigos()
        {
            // Single-copy report: the data source takes only the database, and DoPrint is called
            // once with via 1.
            LocalPrintListagemArtigos lp = null;
            int ret = 0;

            try
            {
                //1) Abre listagem de artigos para o relatorio
                lp = new LocalPrintListagemArtigos(m_db);
                lp.Init();


                //2)Abre a comunicação com a impressora
                SetupPrinter();
                if (m_prn == null) 
                {
                    ret = -1;
                    return ret;
                }



                //3) imprime o listado de artigos
                ParsePrintListagemArtigos<LocalPrintListagemArtigos> pp =
                    new ParsePrintListagemArtigos<LocalPrintListagemArtigos>(m_deffile, lp, Encoding.GetEncoding(1252), m_prn);
                pp.ImagePath = m_imgpth;
                // ret takes DoPrint's result directly; there is no copy loop and no continue
                // prompt.
                ret= DoPrint(pp.DoJob, 1, m_prn);
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                ret = -1;
            }
            finally 
            {
                if (m_prn != null)
                    m_prn.Close();

                if (lp != null)
                    lp.Terminate();
            }
            return ret;
        }


        /// <summary>
        /// Same single-copy flow as PrintListagemArtigos, over the transport guide source and
        /// parser.
        /// </summary>
        public int PrintGuiaTrasporte()
        {
            LocalPrintGuiaTrasporte lp = null;
            int ret = 0;

            try
            {
                lp = new LocalPrintGuiaTrasporte(m_db);

                lp.Init();

                //2)Abre a comunicação com a impressora
                SetupPrinter();
                if (m_prn == null)
                {
                    ret = -1;
                    return ret;
                }



                //3) imprime o listado de artigos
                ParsePrintGuiaTransporte<LocalPrintGuiaTrasporte> pp =
                    new ParsePrintGuiaTransporte<LocalPrintGuiaTrasporte>(m_deffile, lp, Encoding.GetEncoding(1252), m_prn);
                pp.ImagePath = m_imgpth;
                ret= DoPrint(pp.DoJob, 1, m_prn);
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                ret = -1;
            }
            finally
            {
                if (m_prn != null)
                    m_prn.Close();

                if (lp != null)
                    lp.Terminate();
            }
            return ret;
        }


        /// <summary>
        /// date is handed to the data source constructor as a long; its format is defined there,
        /// not here.
        /// </summary>
        public int PrintCCorrenteFolhaCaixa(long date)
        {
            LocalPrintCCorrenteFolhaCaixa lp = null;
            int ret = 0;

            try
            {
                lp = new LocalPrintCCorrenteFolhaCaixa(m_db, date);
                lp.Init();


                //2)Abre a comunicação com a impressora
                SetupPrinter();
                if (m_prn == null)
                {
                    ret = -1;
                    return ret;
                }


                //3) imprime o resumo
                ParsePrintCCorrenteFolhaCaixa<LocalPrintCCorrenteFolhaCaixa> pp =
                    new ParsePrintCCorrenteFolhaCaixa<LocalPrintCCorrenteFolhaCaixa>(m_deffile, lp, Encoding.GetEncoding(1252), m_prn);
                pp.ImagePath = m_imgpth;
                ret = DoPrint(pp.DoJob, 1, m_prn);

            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                ret = -1;
            }
            finally
            {
                if (m_prn != null)
                    m_prn.Close();

                if (lp != null)
                    lp.Terminate();
            }
            return ret;
        }


        public int PrintMovDiario(long date)
        {
            LocalPrintMovDiario lp = null;
            int ret = 0;

            try
            {
                // The same value is passed as both the start and the end of the range.
                lp = new LocalPrintMovDiario(m_db, date, date);
                lp.Init();


                //2)Abre a comunicação com a impressora
                SetupPrinter();
                if (m_prn == null)
                {
                    ret = -1;
                    return ret;
                }


                //3) imprime o resumo
                ParsePrintMovDiario<LocalPrintMovDiario> pp =
                    new ParsePrintMovDiario<LocalPrintMovDiario>(m_deffile, lp, Encoding.GetEncoding(1252), m_prn);
                pp.ImagePath = m_imgpth;
                ret = DoPrint(pp.DoJob, 1, m_prn);

            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                ret = -1;
            }
            finally
            {
                if (m_prn != null)
                    m_prn.Close();

                if (lp != null)
                    lp.Terminate();
            }
            return ret;
        }


        /// <summary>
        /// dateBeg and dateEnd go to the data source exactly as given; no order check is made here.
        /// </summary>
        public int PrintListagemDocs(long dateBeg, long dateEnd)
        {
            LocalPrintListagemDocs lp = null;
            int ret = 0;

            try
            {
                lp = new LocalPrintListagemDocs(m_db, dateBeg, dateEnd);
                lp.Init();


                //2)Abre a comunicação com a impressora
                SetupPrinter();
                if (m_prn == null)
                {
                    ret = -1;
                    return ret;
                }


                //3) imprime o resumo
                ParsePrintListagemDocs<LocalPrintListagemDocs> pp =
                    new ParsePrintListagemDocs<LocalPrintListagemDocs>(m_deffile, lp, Encoding.GetEncoding(1252), m_prn);
                pp.ImagePath = m_imgpth;
                ret = DoPrint(pp.DoJob, 1, m_prn);

            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                ret = -1;
            }
            finally
            {
                if (m_prn != null)
                    m_prn.Close();

                if (lp != null)
                    lp.Terminate();
            }
            return ret;
        }
        #endregion



        #region Private-Metodos

        /// <summary>
        /// Prints one copy of a job. It dispatches on the type the printer object reports, not on
        /// m_PrinterType. It returns -1 when Connect fails, when the graphic start steps fail or
        /// when an exception occurs, and otherwise returns the job's own result. The printer is
        /// closed in finally whatever the outcome.
        /// </summary>
        private int DoPrint(Func<short, int> hndDoJob, short via, IPrinter prn)
        {
            int ret = -1;
            
            PrnGraphic prng = null;

            try
            {
                //Abre a comunicação com a impressora
                //Se houver comunicação coloca os parametros iniciais
                prn.Open();
                int respcode;
                // Connect is called on the m_prn field while Open and Close use the prn argument;
                // every caller passes m_prn, so both refer to the same object.
                if (!m_prn.Connect(m_Hnw, m_silentprint, true, out respcode))
                {
                    // A failed connect returns with ret still -1 and the printer's error text
                    // copied.
                    LastError = prn.LastError;
                    return ret;
                }

                // One-Job
                switch (prn.GetPrinterType())
                {
                    //Termica
                    case TelraNix.PrinterType.ASCII:
                        ret = hndDoJob(via);
                        LastError = prn.LastError;
                    break;

                    //"Laser"
                    case TelraNix.PrinterType.Graphic:
                        // If the object reporting Graphic is not a PrnGraphic, nothing is printed
                        // and ret stays -1 with LastError unchanged.
                        prng = prn as PrnGraphic;
                        if (prng != null)
                        {
                            // StartDoc and StartPage must each return 1; any other value stops
                            // before the job runs and sets a fixed error text.
                            if (prng.StartDoc() != 1)
                            {
                                ret = -1;
                                LastError = "Não foi possível inicializar a impressão.";
                            }
                            else
                            {
                                if (prng.StartPage() != 1)
                                {
                                    ret = -1;
                                    LastError = "Erro ao inicializar a impressão do documento.";
                                }
                                else
                                {
                                    // The font size is reset to 10 before each graphic copy;
                                    // EndDoc runs after the job whatever it returned, and the
                                    // printer's LastError is not copied in this case.
                                    prng.FontSize = 10;
                                    ret = hndDoJob(via);
                                    prng.EndDoc();
                                }
                            }
                        }
                    break;

                    case TelraNix.PrinterType.Casio:
                        ret = hndDoJob(via);
                        LastError = prn.LastError;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // ret stays -1 on an exception, and the exception message replaces LastError.
                LastError = ex.Message;
            }
            finally
            {
                prn.Close();
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// Same single-copy flow as the other listings; aiterc, tplistagem and the date range are
        /// handed to the data source unchanged.
        /// </summary>
        public int PrintListagemCCorrente
            (
                long aiterc, 
                TelraNix.TipoListagem tplistagem,
                long datebeg, 
                long dateend
            )
        {
            LocalPrintListagemCCorrente lp = null;
            int ret = 0;


            try
            {
                lp = new LocalPrintListagemCCorrente(m_db, aiterc, tplistagem, datebeg, dateend);
                lp.Init();


                //2)Abre a comunicação com a impressora
                SetupPrinter();
                if (m_prn == null)
                {
                    ret = -1;
                    return ret;
                }


                //3) imprime a listagem de artigos
                ParsePrintListagemCCorrente<LocalPrintListagemCCorrente> pp =
                    new ParsePrintListagemCCorrente<LocalPrintListagemCCorrente>(m_deffile, lp, Encoding.GetEncoding(1252), m_prn);
                pp.ImagePath = m_imgpth;
                ret = DoPrint(pp.DoJob, 1, m_prn);

            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                ret = -1;
            }
            finally
            {
                if (m_prn != null)
                    m_prn.Close();

                if (lp != null)
                    lp.Terminate();
            }
            return ret;
        }
    }
}
