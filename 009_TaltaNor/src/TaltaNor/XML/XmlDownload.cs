/*
 * Reads a server reply in XML and stores the articles in it in the local database, reporting
 * progress through HndPbar. DownloadDataToTBL walks the reader that the base constructor builds.
 * It checks the root attributes for errors and paging data, then hands the root's subtree to
 * InsertIntoTBL. InsertIntoTBL sends each SKU element to ProcessXmlNodeSKU, which inserts an
 * article and gives back its ID. It sends each following UnL element to ProcessXmlNodeUnl, which
 * inserts that element's rec entries under that ID. Paging values go into the static fields Next,
 * NrRecs and TransfNumber, so every instance shares them and they outlast one reply.
 */
using System;
using System.Linq;

using System.Xml;

using TI_PDA.BD;
using TI_PDA.MsgBox;
using TI_PDA.Util;



namespace TaltaNor.XML
{
    /// <summary>
    /// Each instance parses one reply string with a forward-only reader, and DownloadDataToTBL
    /// closes that reader at the end, so one instance serves one download.
    /// </summary>
    public class XmlDownload : XmlBase
    {
        /// <summary>
        /// Incremented by ProcessXmlNodeSKU and ProcessXmlNodeUnl each time their database insert
        /// returns 0.
        /// </summary>
        public int m_NrSKU;
        public int m_NrUnL;

        //used to update progress Bar
        private int posrec;
 

        /// <summary>
        /// Passing true makes the base build an XmlReader over xml rather than a writer.
        /// </summary>
        public XmlDownload(TaltaNor.BD.BDGest db, string xml)
            : base(db, xml, true)
        {
            m_NrSKU = 0;
            m_NrUnL = 0;
        }


        #region xml->DataBase

        #region SyncXml (Table Artigos)

        /// <summary>
        /// Returns 0 once the whole reply is read. Returns -1 after showing a message on a licence
        /// error (rc -999), another error reply (rc other than 0, or err), an empty root or an
        /// insert failure.
        /// </summary>
        public int DownloadDataToTBL(string tblName)
        {
            int ret = -1;
            // Counts the SKU nodes of this reply for the progress percentage, starting again at
            // zero on each call.
            posrec = 0;

            // HndPbar must be assigned before this call, because the root element invokes it
            // whether or not it has attributes.
            bool readOk = m_XmlReader.Read();
            while (readOk)
            {
                if (m_XmlReader.NodeType == XmlNodeType.Element)
                {
                    if (m_XmlReader.Name == "root")
                    {
                        if (m_XmlReader.HasAttributes)
                        {
                            string rc = m_XmlReader.GetAttribute("rc");
                            string nrRecs = m_XmlReader.GetAttribute("NrRecs");
                            string next = m_XmlReader.GetAttribute("Next");
                            string total = m_XmlReader.GetAttribute("Total");

                            if (rc == "-999")
                            {
                                ShowMsgBox.ShowErr("Erro no licenciamento do dispositivo!");
                                return -1;
                            }
                            // Any other rc but "0", or an err, is an error reply; its text is shown.
                            string err = m_XmlReader.GetAttribute("err");
                            if ((!string.IsNullOrEmpty(rc) && rc != "0") || !string.IsNullOrEmpty(err))
                            {
                                ShowMsgBox.ShowErr("Erro devolvido pelo servidor. " + err + m_XmlReader.ReadString());
                                return -1;
                            }

                            // These conversions sit outside any try, so a non-numeric Next, NrRecs
                            // or Total throws out of this method.
                            if (!string.IsNullOrEmpty(next))
                                Next = Convert.ToInt32(next);
                            else Next = 0;


                            if (!string.IsNullOrEmpty(nrRecs))
                            {
                                NrRecs = Convert.ToInt32(nrRecs);

                                // verificar se existem mais registos por processar e
                                // calcular quantas transferências são necessárias
                                if (!string.IsNullOrEmpty(total))
                                {
                                    int nrTotRecs = Convert.ToInt32(total);
                                    // When Total fits in one batch, TransfNumber is static and
                                    // keeps the value it already had.
                                    if (nrTotRecs > NrRecs)
                                    {
                                        //caso se revele necessário efectar mais do que uma
                                        // transferencia(MYSQL LIMIT), calcula o número de transferências necessárias
                                        double calc = (nrTotRecs / (double)NrRecs);
                                        // Rounds up: Total 250 with NrRecs 100 gives calc 2.5,
                                        // which truncates to 2 and is bumped to 3 because of the
                                        // fraction, while Total 200 gives exactly 2.
                                        int numTransf = (int)calc;
                                        if (calc - numTransf != 0)
                                            numTransf++;

                                        TransfNumber = numTransf;  
                                    }
                                }
                            }
                        }
                        // An estimated record count for the status text, for example 100 per batch
                        // times 3 batches shows ~300. TransfNOfM is shown as it stands and is not
                        // changed here.
                        int nrtotalrr = NrRecs * TransfNumber;
             
                        HndPbar(0, "~" + nrtotalrr.ToString() + " artigos." + "Transf " +
                            TransfNOfM.ToString() + "/" + TransfNumber.ToString());
                    }
                       


                    // This check applies to any element reached here, so an empty root such as one
                    // with only attributes means there is nothing to sync.
                    if (m_XmlReader.IsEmptyElement)
                    {
                        HndPbar(-1, "Actualizado.");
                        ShowMsgBox.Show("Não existem artigos para actualizar. Data da última sincronização: " +
                                                PDARegistry.GetDtSyncArt(false));
                        return -1;
                    }
                }


                if (m_XmlReader.NodeType == XmlNodeType.Element)
                {
                    // For the root element this subtree spans every SKU and UnL under it. Closing
                    // it in finally leaves the outer reader on the root's end tag before the next
                    // Read.
                    XmlReader inner = m_XmlReader.ReadSubtree();

                    try
                    {
                        InsertIntoTBL(tblName, ref inner);
                    }
                    catch (Exception ex)
                    {
                        // Exceptions rethrown from ProcessXmlNodeSKU arrive here after that
                        // method's own message, so the user sees two messages.
                        ShowMsgBox.ShowErr(ex.Message);
                        return -1;
                    }
                    finally
                    {
                        inner.Close();
                    }
                }
                readOk = m_XmlReader.Read();
            }

            m_XmlReader.Close();
            ret = 0;

            return ret;
        }

        private void InsertIntoTBL(string tblName, ref XmlReader sku)
        {
            FTBLArt currArt = new FTBLArt();
            int AI_Art;
            // Only TBL_Artigos is handled, and any other name reads nothing.
            switch (tblName)
            {  
                case "TBL_Artigos":
                    // Holds the ID of the latest SKU so that each UnL after it is stored under
                    // that ID, and 0 means no usable SKU has been seen yet.
                    AI_Art = 0;
                    while (sku.Read())
                    {
                        if (sku.NodeType == XmlNodeType.Element)
                        {
                            switch (sku.Name)
                            {
                                //first SKU Node
                                case "SKU":
                                    //process SKU node; return AI_Art
                                    currArt = ProcessXmlNodeSKU(ref sku);
                                    AI_Art = currArt.AI_Art;

                                    // Gives the percentage of this batch, capped at 99. With
                                    // NrRecs 100, the 42nd SKU has posrec 41 and reports 41.
                                    HndPbar(Math.Min(Convert.ToInt32(posrec * 100 / NrRecs), 99), null);
                                    posrec++;

                                    break;
                                case "UnL":
                                    //if a SKU main node was successfully processed
                                    if (AI_Art != 0)
                                        ProcessXmlNodeUnl(ref sku, AI_Art);
                                    break;
                            }
                        }
                    }
                    // Runs once, after every SKU and UnL node of the reply has been stored.
                    m_db.RemoveArtWithFlagToDelete();
                    break;
            }



        }

        //process Unidade de Alteração (UnL)
        private void ProcessXmlNodeUnl(ref System.Xml.XmlReader UnidLNode, int AI_Art)
        {
            
            // Any exception is swallowed here, so a bad UnL loses its remaining rec entries while
            // the download goes on.
            try
            {
                // Closing this nested reader at the end leaves sku on the UnL end tag, so
                // InsertIntoTBL resumes with the next sibling.
                System.Xml.XmlReader unid = UnidLNode.ReadSubtree();

                bool readOk = unid.Read();
                while (readOk)
                {
                    // Only rec elements that have attributes become rows, and the rec, Code and
                    // qty names match without regard to case.
                    if ((unid.NodeType == XmlNodeType.Element) &&
                        (string.Equals(unid.Name, "rec", StringComparison.OrdinalIgnoreCase)) &&
                        (unid.HasAttributes))
                    {
                        TI_PDA.BD.FTBLUnL CurrUnL = new TI_PDA.BD.FTBLUnL();

                        CurrUnL.AI_Art = AI_Art;

                        bool att_ok = unid.MoveToFirstAttribute();

                        while (att_ok)
                        {
                            
                            if (string.Equals(unid.Name, "Code", StringComparison.OrdinalIgnoreCase))
                                CurrUnL.CodUnL = unid.Value;
                            else if (string.Equals(unid.Name, "qty", StringComparison.OrdinalIgnoreCase))
                                CurrUnL.QtdL = convert.ToDouble(unid.Value);
                            att_ok = unid.MoveToNextAttribute();
                        }

                        if (m_db.InsertIntoTblUnL(CurrUnL) == 0)
                        {
                            this.m_NrSKU++;
                        }
                    }
                    readOk = unid.Read();
                }

                if (unid != null) unid.Close();
            }
            catch
            {
            }
        }

        private FTBLArt ProcessXmlNodeSKU(ref System.Xml.XmlReader SKUNode)
        {
            FTBLArt currArt = new FTBLArt();

            try
            {
                bool toDel = false;
                if (SKUNode.HasAttributes)
                {
                    // On an element, MoveToNextAttribute goes to the first attribute, so this loop
                    // visits each attribute once and ignores unknown names.
                    while (SKUNode.MoveToNextAttribute())
                    {
                        switch (SKUNode.Name)
                        {
                            case "ID":
                                {
                                    currArt.AI_Art = Convert.ToInt32(SKUNode.Value);
                                    break;
                                }
                            case "Code":
                                {
                                    currArt.CodArt = SKUNode.Value;
                                    break;
                                }
                            case "Dsc":
                                {
                                    currArt.Design = SKUNode.Value;
                                    break;
                                }
                            case "toDel":
                                {
                                    // Only S, in either case, marks the article, and that sets bit
                                    // 10 of Flags.
                                    toDel = string.Equals(SKUNode.Value, "S", StringComparison.OrdinalIgnoreCase);
                                    if (toDel)
                                        MyUtil.SetBit(ref currArt.Flags, 10, true);

                                    break;
                                }
                            //6 - Prc1
                            case "Prc":
                                {
                                    currArt.Preco = convert.ToDouble(SKUNode.Value);
                                    break;
                                }
                            case "Alt":
                                {
                                    currArt.QtdAlt = convert.ToDouble(SKUNode.Value);
                                    // A nonzero Alt also sets bit 3 of Flags.
                                    if (currArt.QtdAlt != 0)
                                        MyUtil.SetBit(ref currArt.Flags, 3, true);
                                    break;
                                }
                            case "Ctr":
                                {
                                    int bf = Convert.ToInt32(SKUNode.Value);
                                    // Bits 4, 5 and 6 of Ctr, as MyUtil.GetBit reads them, map
                                    // onto Flags bits 2, 0 and 1.
                                    if (MyUtil.GetBit(bf, 4))
                                        MyUtil.SetBit(ref currArt.Flags, 2, true);
                                    if (MyUtil.GetBit(bf, 5))
                                        MyUtil.SetBit(ref currArt.Flags, 0, true);
                                    if (MyUtil.GetBit(bf, 6))
                                        MyUtil.SetBit(ref currArt.Flags, 1, true);

                                    bf = (bf & 15);
                                    break;
                                }
                        }
                    }
                    // Whatever this insert returns, currArt is returned with its parsed ID, so the
                    // UnL nodes that follow are still stored under it.
                    if (m_db.InsertIntoTblArt(currArt) == 0)
                    {
                        this.m_NrSKU++;
                        return currArt;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is shown here and the exception rethrown, so DownloadDataToTBL shows
                // a second message and returns -1.
                ShowMsgBox.ShowErr("Erro ao processar o SKUNode de artigo");
                throw (ex);
            }

            return  currArt;
            
        }
 
        /// <summary>
        /// Moves r forward to the first text node inside a non-empty element and returns true, or
        /// returns false without moving on an empty element.
        /// </summary>
        private static bool FindText(System.Xml.XmlReader r)
        {
            if (r.IsEmptyElement)
                return false;

            r.Read();
            while (r.NodeType != XmlNodeType.Text)
                r.Read();

            return true;
        }

        #endregion 

        #endregion

    }
}
