/*
 * Builds the XML request for an article download and writes the XML reply into local article
 * tables. XmlArt.Request holds the filter values and rebuilds a single self-closing root element
 * each time one of them changes. XmlArt.Response reads the reply through Write2DataBase, which
 * finds the root and turns rc/err replies and empty roots into status codes. For any other reply
 * it hands the reader to Parse, which walks the SKU, UnL and Agr elements and upserts each one
 * into CArtigo, CUniLogistica and CArtigoAgr. The status is kept in m_status, which each step
 * passes on, and a negative value stops the walk.
 */
namespace QUAVADEX.Xml
{
    using System;

    using System.IO;
    using System.Xml;

    using RALTAREL.BD;
    using RALTAREL.Docum;
    using RALTAREL.BD.TBL;
    using RALTAREL.Util;
    using RALTAREL.Xml;

    /// <summary>
    /// Only groups the Request and Response types of this exchange; it has no members of its own.
    /// </summary>
    public class XmlArt
    {
        /// <summary>
        /// Keeps the text in m_Xml matching the fields at all times, because each constructor and
        /// each property setter ends with SetXml, which rebuilds the whole text from scratch.
        /// </summary>
        public class Request: XmlRequest
        {
            /// <summary>
            /// An empty value means no bound, because SetXml leaves out SkuBeg and SkuEnd when they
            /// are null or empty.
            /// </summary>
            private string m_SkuBeg = string.Empty;
            private string m_SkuEnd = string.Empty;
            /// <summary>
            /// These initial values never reach a request, because both constructors assign every
            /// field.
            /// </summary>
            private uint m_Warehouse = 1;
            private ushort m_Description;
            private ushort m_Price;
            private ulong m_After = 20000101;
            private bool m_SkuMain;

            /// <summary>
            /// Leaves the SKU range empty, so neither SkuBeg nor SkuEnd appears in the request.
            /// </summary>
            public Request(uint warehouse, ushort description, ushort price, ulong after, bool skumain)
                :this(string.Empty, string.Empty, warehouse, description, price, after, skumain)
            { }
            /// <summary>
            /// Main constructor; the shorter one delegates here with empty range values.
            /// </summary>
            public Request(string skubeg, string skuend, uint warehouse, ushort description, ushort price, ulong after, bool skumain)
            {
                m_SkuBeg = skubeg;
                m_SkuEnd = skuend;
                m_Warehouse = warehouse;
                m_Description = description;
                m_Price = price;
                m_After = after;
                m_SkuMain = skumain;
                // Builds the text only after all fields are set, so the XML never shows a partly
                // filled request.
                SetXml();
            }
            /// <summary>
            /// Public because Next is inherited and only read here; after Next changes, call SetXml
            /// again so the text includes it.
            /// </summary>
            public void SetXml()
            {
                // Clears the builder first; without this each rebuild would append a second
                // declaration and root after the old ones.
                m_Xml.Remove(0, m_Xml.Length);
                m_Xml.Append(Declaration);
                // <root
                m_Xml.AppendFormat("<{0} ", RootTag);
                if (!string.IsNullOrEmpty(m_SkuBeg))
                {
                    m_Xml.AppendFormat("SkuBeg='{0}' ", m_SkuBeg);
                }
                if (!string.IsNullOrEmpty(m_SkuEnd))
                {
                    m_Xml.AppendFormat("SkuEnd='{0}' ", m_SkuEnd);
                }
                // These five attributes are always written, with SkuMain sent as T or F; e.g.
                // warehouse 1, description 0, price 2 and SkuMain true give Warehouse='1'
                // Description='0' Price='2' after='…' SkuMain='T'.
                m_Xml.AppendFormat("Warehouse='{0}' Description='{1}' Price='{2}' after='{3}' SkuMain='{4}' ", m_Warehouse, m_Description, m_Price, m_After, m_SkuMain? "T" : "F");

                // Next is written only when positive, so a request with Next 0 carries no Next
                // attribute.
                if (Next > 0)
                {
                    m_Xml.AppendFormat("Next='{0}' ", Next);
                }
                m_Xml.Append("/>");
            }

            /// <summary>
            /// Each setter stores the value and rebuilds the whole text, so setting several
            /// properties rebuilds it once per property.
            /// </summary>
            public string SkuBeg
            {
                get { return m_SkuBeg; }
                set 
                { 
                    m_SkuBeg = value;
                    SetXml();
                }
            }

            public string SkuEnd
            {
                get { return m_SkuEnd; }
                set
                {
                    m_SkuEnd = value;
                    SetXml();
                }
            }

            public uint Warehouse
            {
                get { return m_Warehouse; }
                set
                {
                    m_Warehouse = value;
                    SetXml();
                }
            }

            public ushort Description
            {
                get { return m_Description; }
                set
                {
                    m_Description = value;
                    SetXml();
                }
            }

            public ushort Price
            {
                get { return m_Price; }
                set
                {
                    m_Price = value;
                    SetXml();
                }
            }

            public ulong After
            {
                get { return m_After; }
                set
                {
                    m_After = value;
                    SetXml();
                }
            }

            public bool SkuMain
            {
                get { return m_SkuMain; }
                set
                {
                    m_SkuMain = value;
                    SetXml();
                }
            }
        }

        /// <summary>
        /// Turns the server's reply into rows in the local article, packaging and aggregate tables;
        /// Write2DataBase is the entry point and Parse does the element walk.
        /// </summary>
        public class Response : XmlResponse
        {
            public Response(DBObj db)
                :base(db)
            {}
            /// <summary>
            /// Adds a Portuguese text for status 2, the empty-reply status set by Write2DataBase;
            /// other codes go to the base.
            /// </summary>
            protected override string GetErrorPT(int code)
            {
                switch (code)
                {
                    case 2:
                        // PDARegistry.ArtSyncLastDate is parsed with the AAAAMMDD format and shown
                        // in DDMMMYYYY; ParseExact throws if the stored value does not fit that
                        // format.
                        return string.Format("Não existe artigo para atualizar. Última atualização: {0}.", 
                            DateTime.ParseExact(PDARegistry.ArtSyncLastDate.ToString(), Date.Format.Fmt.AAAAMMDD.FmtToString(), Date.Format.FormatProvider).ToString(Date.Format.Fmt.DDMMMYYYY.FmtToString()));
                    default:
                        return base.GetErrorPT(code);
                }
            }

            /// <summary>
            /// Returns 2 when the reply is an empty root, -10000 for an error reply or any
            /// exception, and otherwise what Parse returns; the reader is closed on every path.
            /// </summary>
            protected override int Write2DataBase(Stream strm, int cntlen)
            {
                string Erro, Aviso;

                // Starts at 0, the success value that the Exec methods pass through unchanged.
                m_status = 0;
                Length = cntlen;
                m_XmlReader = XmlReader.Create(strm, base.SetXmlReaderSettings());

                try
                {
                    // Skips the declaration and any other nodes up to the first element named
                    // RootTag; if the stream ends first, the reader is left off any such element.
                    while (m_XmlReader.Read())
                    {
                        if (m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == RootTag)
                        {
                            break;
                        }
                    }
                    // Sets -9998 but does not return. At the end of the stream the steps below
                    // find no attributes, so Parse reads nothing and returns this status.
                    if (m_XmlReader.Name != RootTag)
                    {
                        m_status = -9998;
                    }
                    // get error/warning atributes
                    if (m_XmlReader.HasAttributes)
                    {
                        Erro = m_XmlReader.GetAttribute("rc");
                        Aviso = m_XmlReader.GetAttribute("err");
                        // An rc or err attribute on the root marks an error reply. The whole root
                        // element is kept as the message so it can be shown to the user.
                        if (!string.IsNullOrEmpty(Erro) || !string.IsNullOrEmpty(Aviso))
                        {
                            m_status = -10000;
                            // ReadOuterXml returns the root with all its content and moves the
                            // reader past it, which does no harm because the method returns right
                            // after.
                            m_lastExceptionMessage = m_XmlReader.ReadOuterXml();
                            return m_status;
                        }
                    }
                    // A self-closing root without rc or err means the server has no products to
                    // send. Status 2 is shown through GetErrorPT as "nothing to update" together
                    // with the last sync date.
                    if (m_XmlReader.IsEmptyElement)
                    {
                        return m_status = 2;
                    }
                    // Parse takes over with the reader still on the root, which is where it reads
                    // NrRecs, Next and Total.
                    return Parse(m_XmlReader);
                }
                catch (Exception e)
                {
                    m_status = -10000;
                    m_lastExceptionMessage = e.Message;
                    return m_status;
                }
                finally
                {
                    // Runs on every path, including the early returns and the caught exception.
                    Close();
                }
            }

            /// <summary>
            /// Reads the root's counters, then visits every element under it and dispatches SKU,
            /// UnL and Agr to the Exec methods. These share one CArtigo, and UnL and Agr rows take
            /// the AI_Art of the record it holds. ExecSku sets that record to the incoming article
            /// on insert and update, so UnL and Agr must follow their SKU. A negative status from
            /// any Exec call ends the walk at once.
            /// </summary>
            public int Parse(System.Xml.XmlReader reader)
            {
                long nrRecs = 0;
                int Exported = 0;
                // Percentage per SKU: 100 divided by the record count, with 0 treated as 1 to
                // avoid dividing by zero.
                double fmult = 0.0;

                string sNrRecs, Next, Total;
                XmlReader UnL = null, Agr = null;

                // Sets nrRecs and fmult and refreshes the progress label. It runs for the root and
                // again for each SKULIST, so a later NrRecs replaces the earlier one. long.Parse
                // throws on text that is not a number, which the catch below turns into -10000.
                Action<string> LImportNrRecs = (nr) =>
                {
                    if (!string.IsNullOrEmpty(nr))
                    {
                        nrRecs = long.Parse(nr);
                        fmult = 100.0 / ((nrRecs == 0) ? 1 : nrRecs);

                        // Estimate of all articles across transfers; e.g. NrRecs 1000 and
                        // TransfNumber 3 show ~3000 artigos.
                        long SumAllNrRecs = nrRecs * TransfNumber;
                        SetProgBarValue(0, new string[]{"~" + SumAllNrRecs.ToString() + " artigos." + 
                            "Transf " + TransfNOfM + "/" + TransfNumber});
                    }
                };

                try
                {
                    sNrRecs = reader.GetAttribute("NrRecs");
                    Next = reader.GetAttribute("Next");
                    Total = reader.GetAttribute("Total");

                    // A missing Next attribute resets base.Next to 0.
                    if (!string.IsNullOrEmpty(Next))
                    {
                        base.Next = Convert.ToInt32(Next);
                    }
                    else
                        base.Next = 0;

                    // Total is used only together with NrRecs. TransfNumber changes only when
                    // Total exceeds NrRecs and otherwise keeps its earlier value.
                    if (!string.IsNullOrEmpty(sNrRecs))
                    {
                        nrRecs = Convert.ToInt64(sNrRecs);
                        if (!string.IsNullOrEmpty(Total))
                        {
                            int iTotal = Convert.ToInt32(Total);
                            if (iTotal > nrRecs)
                            {
                                // Rounds up: Total 2500 with NrRecs 1000 gives 2.5, so 3
                                // transfers.
                                TransfNumber = (int)Math.Ceiling(iTotal / (double)nrRecs);
                            }
                        }
                    }
                    // Called after TransfNumber is set so the label uses the new count; it parses
                    // NrRecs again and sets fmult.
                    LImportNrRecs(sNrRecs);

                    // One CArtigo lives for the whole walk and is passed to every Exec call.
                    using (CArtigo Artigos = new CArtigo(m_db)) 
                    {
                        // Read visits every node in document order at any depth, so SKULIST, UnL
                        // and Agr are found wherever they sit under the root.
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                switch (reader.Name)
                                {
                                    case "SKULIST":
                                        LImportNrRecs(reader.GetAttribute("NrRecs"));
                                        break;
                                    case  "SKU":
                                        // SKU elements are skipped while nrRecs is not positive,
                                        // which happens when neither the root nor a SKULIST gave a
                                        // positive NrRecs.
                                        if (nrRecs > 0)
                                        {
                                            // The counter is raised before scaling; with fmult
                                            // 0.1, the 500th SKU sets the bar to 50.
                                            SetProgBarValue((int)(++Exported * fmult));

                                            m_status = ExecSku(reader, Artigos);
                                            if (m_status < 0)
                                                return m_status;
                                        }
                                        break;
                                    case XmlTag.UnL:
                                        // ReadSubtree gives a reader limited to this UnL element,
                                        // so its rec children are not mixed up with the Agr rec
                                        // children that share the tag name. Closing it leaves the
                                        // main reader at the end of the UnL element, so the walk
                                        // continues after it.
                                        UnL = reader.ReadSubtree();
                                        m_status = ExecUnL(UnL, Artigos);
                                        UnL.Close();
                                        if (m_status < 0)
                                            return m_status;
                                        break;
                                    // Same subtree pattern as UnL, for the aggregate list.
                                    case XmlTag.Agr:
                                        Agr = reader.ReadSubtree();
                                        m_status = ExecAgr(Agr, Artigos);
                                        Agr.Close();
                                        if (m_status < 0)
                                            return m_status;
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any parse, conversion or database exception lands here and sets -10000 with
                    // the exception message before the reader is closed.
                    m_status = -10000;
                    m_lastExceptionMessage = e.Message;
                    Close();
                }
                finally
                {
                    if (UnL != null)
                        UnL.Close();
                    if (Agr != null)
                        Agr.Close();
                }

                return m_status;
            }

            /// <summary>
            /// Le o no XML e construi o artigo na tabela de Artigos
            /// </summary>
            private int ExecSku(XmlReader reader, CArtigo Artigos)
            {
                // execute SKU

                using (CArtigo ArtigosCodArt = new CArtigo(m_db, "IX_CodArt"))
                {
                    // Builds a fresh record from the SKU's attributes and Dsc child. It then
                    // updates the stored article found by ID or code, inserts a new one, or
                    // deletes it when toDel is S. toBeDel stays false unless toDel is exactly S.
                    bool toBeDel = false;
                    // A new record per SKU, so fields absent from the attributes keep
                    // CreateRecord's defaults instead of values from the previous SKU.
                    Artigos.Record = Artigos.CreateRecord();

                    if (reader.HasAttributes)
                    {
                        // Attributes with other names, such as qty, are skipped; continue moves to
                        // the next attribute because the switch sits inside the while.
                        while (reader.MoveToNextAttribute())
                        {
                            switch (reader.Name)
                            {
                                case XmlAttr.ID:
                                    Artigos.Record.AI_Art = reader.ReadContentAsLong();
                                    continue;
                                case XmlAttr.TxIva:
                                    Artigos.Record.TxIVA = (short)reader.ReadContentAsInt();
                                    continue;
                                case XmlAttr.Code:
                                    Artigos.Record.CodArt = reader.ReadContentAsString();
                                    continue;
                                case XmlAttr.Flag:
                                    // Ctr is a bit set. Bits 4 to 8, as BitManipulation.GetBit
                                    // numbers them, switch on the serial, lot, expiry,
                                    // value-description and suspended controls. Here they are only
                                    // ever turned on.
                                    uint flagctr = (uint)reader.ReadContentAsInt();
                                    if (BitManipulation.GetBit(flagctr, 4))
                                    {
                                        Artigos.Record.SetCtrlNrSerie(true);
                                    }
                                    if (BitManipulation.GetBit(flagctr, 5))
                                    {
                                        Artigos.Record.SetCtrlLotes(true);
                                    }
                                    if (BitManipulation.GetBit(flagctr, 6))
                                    {
                                        Artigos.Record.SetCtrlDtVal(true);
                                    }
                                    if (BitManipulation.GetBit(flagctr, 7))
                                    {
                                        Artigos.Record.SetCtrlDescByValue(true);
                                    }
                                    if (BitManipulation.GetBit(flagctr, 8))
                                    {
                                        Artigos.Record.SetIsSuspenso(true);
                                    }
                                    // The low four bits hold a code rather than flags: 2 marks lot
                                    // as the main control and 3 marks expiry. For example, Ctr 18
                                    // has low bits 2.
                                    flagctr &= 0x0F;
                                    if (flagctr == 2)
                                    {
                                        Artigos.Record.SetLoteMainCtrl(true);
                                    }
                                    if (flagctr == 3)
                                    {
                                        Artigos.Record.SetDtValMainCtrl(true);
                                    }
                                    continue;
                                // Any non-zero Alt also turns on the QtdA control.
                                case XmlAttr.QtdA:
                                    Artigos.Record.QtdA = reader.ReadContentAsDouble();
                                    if (Artigos.Record.QtdA != 0)
                                    {
                                        Artigos.Record.SetCtrlQtdA(true);
                                    }
                                    continue;
                                case XmlAttr.Prc:
                                    Artigos.Record.Preco = reader.ReadContentAsDouble();
                                    continue;
                                case XmlAttr.TpArt:
                                    Artigos.Record.TpArt = (short)reader.ReadContentAsInt();
                                    continue;
                                case XmlAttr.ToDelete:
                                    toBeDel = (reader.ReadContentAsString() == "S");
                                    continue;
                                case XmlAttr.CDULan:
                                    // Convert.ToByte throws for values outside 0 to 255, which
                                    // Parse's catch turns into -10000.
                                    Artigos.Record.TabCpAdicArt = Convert.ToByte(reader.ReadContentAsInt());
                                    continue;
                                case XmlAttr.CDUAgr:
                                    Artigos.Record.TabCpAdicAgr = Convert.ToByte(reader.ReadContentAsInt());
                                    continue;
                            }
                        }//while

                        // Descricao
                        while (reader.Read())
                        {
                            // Reads forward in the shared reader to the first Dsc element and
                            // takes its text, so Parse's loop resumes after that point. This runs
                            // only when the SKU has attributes.
                            if (reader.NodeType == XmlNodeType.Element && reader.Name == XmlTag.Descri)
                            {
                                Artigos.Record.Design = reader.ReadString();
                                break;
                            }
                        }
                    }
                    /* get BD record*/
                    ArtRec rule = (ArtRec)Artigos.Record.Clone();
                    // rule keeps a copy of the parsed values apart from whatever the lookups leave
                    // in Record. Clearing this Record means a non-null value below can only come
                    // from the code lookup in the condition.
                    ArtigosCodArt.Record = null;

                    // The || skips the code lookup when the ID is found, and the else-if below
                    // then runs it. A match by code always wins: its AI_Art replaces the incoming
                    // ID and Artigos is moved to that row. So an incoming SKU whose ID differs but
                    // whose code matches updates the stored row.
                    if (Artigos.Get(rule.AI_Art) || ArtigosCodArt.Get(rule.CodArt))
                    {
                        if (ArtigosCodArt.Record != null)
                        {
                            rule.AI_Art = ArtigosCodArt.Record.AI_Art;
                            Artigos.Get(rule.AI_Art);
                        }
                        else if (ArtigosCodArt.Get(rule.CodArt))
                        {
                            rule.AI_Art = ArtigosCodArt.Record.AI_Art;
                            Artigos.Get(rule.AI_Art);
                        }

                        // When the delete succeeds the SKU is done; if it fails, the code falls
                        // through and updates the row with the incoming values instead.
                        if (toBeDel && Artigos.Delete(0)) //eliminar o antigo
                        {
                            return m_status;
                        }

                        // Writes the parsed values over the found row, with AI_Art possibly
                        // replaced by the code match.
                        Artigos.Record = (ArtRec)rule.Clone();
                        if (!Artigos.Update())
                        {
                            m_status = -10000;
                            m_lastExceptionMessage = Artigos.GetLastError();
                            return m_status;
                        }
                    }
                    else
                    {
                        Artigos.Record = (ArtRec)rule.Clone();
                        // A deletion for an article with no local row needs no action.
                        if (toBeDel)
                        {
                            return m_status;
                        }
                        if (!Artigos.Insert())
                        {
                            m_status = -10000;
                            m_lastExceptionMessage = Artigos.GetLastError();
                            return m_status;
                        }
                    }
                }
                return m_status;
            }


            /// <summary>
            /// Le a lista de embalagens em XML
            /// </summary>
            private int ExecUnL(XmlReader UnLNode, CArtigo Artigo)
            {
                // Upserts one packaging row per rec element, keyed by code, each tied to the
                // AI_Art of the record the shared CArtigo holds.
                UnLRec unl;
                using (CUniLogistica UnLs = new CUniLogistica(m_db))
                {
                    while (UnLNode.Read())
                    {
                        if (UnLNode.NodeType == XmlNodeType.Element)
                        {
                            switch (UnLNode.Name)
                            {
                                case XmlTag.UnLRec:
                                    UnLs.Record = UnLs.CreateRecord();
                                    UnLs.Record.AI_Art = Artigo.Record.AI_Art;

                                    if (UnLNode.HasAttributes)
                                    {
                                        while (UnLNode.MoveToNextAttribute())
                                        {
                                            switch (UnLNode.Name)
                                            {
                                                case XmlAttr.UnLCode:
                                                    UnLs.Record.CodUnL = UnLNode.ReadContentAsString();
                                                    continue;
                                                case XmlAttr.UnLQtd:
                                                    UnLs.Record.QtdL = UnLNode.ReadContentAsDouble();
                                                    continue;
                                            }
                                        }
                                        // The clone keeps the parsed values whatever Get leaves in
                                        // Record. It is put back before Update or Insert so the
                                        // stored row receives the incoming code and quantity.
                                        unl = (UnLRec)UnLs.Record.Clone();
                                        // Get receives only the code: a match is updated and no
                                        // match inserts a new row.
                                        if (UnLs.Get(unl.CodUnL))
                                        {
                                            UnLs.Record = unl;
                                            if (!UnLs.Update()) // Editar embalagem
                                            {
                                                m_status = -10000;
                                                m_lastExceptionMessage = UnLs.GetLastError();
                                                return m_status;
                                            }
                                        }
                                        else
                                        {
                                            UnLs.Record = unl;
                                            if (!UnLs.Insert())
                                            {
                                                m_status = -10000;
                                                m_lastExceptionMessage = UnLs.GetLastError();
                                                return m_status;
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }//while
                }
                return m_status;
            }

            /// <summary>
            /// Le a lista de agregação
            /// </summary>
            private int ExecAgr(XmlReader AgrNode, CArtigo Artigo)
            {
                // Same upsert pattern as ExecUnL for aggregate rows read from ID, sn, lot and
                // Valid, keyed by AI_Agr and linked to the current article's AI_Art.
                ArtAgrRec unl;
                using (CArtigoAgr Lottt = new CArtigoAgr(m_db))
                {
                    while (AgrNode.Read())
                    {
                        if (AgrNode.NodeType == XmlNodeType.Element)
                        {
                            switch (AgrNode.Name)
                            {
                                case XmlTag.AgrRec:
                                    Lottt.Record = Lottt.CreateRecord();
                                    Lottt.Record.AI_Art = Artigo.Record.AI_Art;

                                    if (AgrNode.HasAttributes)
                                    {
                                        while (AgrNode.MoveToNextAttribute())
                                        {
                                            switch (AgrNode.Name)
                                            {
                                                case XmlAttr.AgrID:
                                                    Lottt.Record.AI_Agr = AgrNode.ReadContentAsLong();
                                                    continue;
                                                case XmlAttr.AgrNrSerie:
                                                    Lottt.Record.NrSerie = AgrNode.ReadContentAsString();
                                                    continue;
                                                case XmlAttr.AgrLote:
                                                    Lottt.Record.Lote = AgrNode.ReadContentAsString();
                                                    continue;
                                                case XmlAttr.AgrDtVal:
                                                    // Valid is stored as a long number read straight
                                                    // from the attribute.
                                                    Lottt.Record.DtVal = AgrNode.ReadContentAsLong();
                                                    continue;
                                            }
                                        }

                                        unl = (ArtAgrRec)Lottt.Record.Clone();
                                        if (Lottt.Get(unl.AI_Agr))
                                        {
                                            Lottt.Record = unl;
                                            if (!Lottt.Update())
                                            {
                                                m_status = -10000;
                                                m_lastExceptionMessage = Lottt.GetLastError();
                                                return m_status;
                                            }
                                        }
                                        else
                                        {
                                            Lottt.Record = unl;
                                            if (!Lottt.Insert())
                                            {
                                                m_status = -10000;
                                                m_lastExceptionMessage = Lottt.GetLastError();
                                                return m_status;
                                            }
                                        }
                                    }
                                    break;
                            }
                        }
                    }//while
                }
                return m_status;
            }
            
            /// <summary>
            /// Element names; AgrRec and UnLRec are both rec, kept apart because each Exec method
            /// reads only its own subtree.
            /// </summary>
            private static class XmlTag
            {
                public const string Root = "root";
                public const string Sku = "SKU";
                public const string UnL = "UnL";
                public const string Agr = "Agr";
                public const string Descri = "Dsc";
                public const string AgrRec = "rec";
                public const string UnLRec = "rec";
            };
            /// <summary>
            /// Attribute names for each element. Several share text (ID, code, qty) without
            /// conflict, because each switch only checks the names for its own element.
            /// </summary>
            private static class XmlAttr
            {
                public const string ID = "ID";
                public const string Code = "code";
                public const string QtdA = "Alt";
                public const string Flag = "Ctr";
                public const string Descri = "Dsc";
                public const string Prc = "Prc";
                public const string TxIva = "IVA";
                public const string Qtd = "qty";
                public const string TpArt = "TpArt";
                public const string CDULan = "CDULan";
                public const string CDUAgr = "CDUAgr";
                
                /// Atributos do agregado
                public const string AgrID = "ID";
                public const string AgrNrSerie = "sn";
                public const string AgrLote = "lot";
                public const string AgrDtVal = "Valid";
                public const string AgrQtd = "qty";

                /// Atributos da embalagem
                public const string UnLCode = "code";
                public const string UnLQtd = "qty";
                /// <summary>
                /// Read in ExecSku, where only the exact value S marks the article for deletion.
                /// </summary>
                public const string ToDelete = "toDel";
            };

        }
    }
}
