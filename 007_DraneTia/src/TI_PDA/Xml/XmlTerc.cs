/*
 * Builds the third-party list request that goes to the server and loads the server's reply into
 * the local database. XmlRequest keeps its fields and a cached XML text in step: both constructors
 * reach SetXml, and so does every property setter. On the reply side, TransferData dispatches by
 * execution mode. Write2DataBase finds the root element, turns an empty root or an rc/err
 * attribute into a response code, and otherwise passes the reader to the static Parse. Parse walks
 * each TER element, inserts or updates its third-party row, then replaces that row's alternate
 * addresses, reporting progress through a callback and stopping early when cancellation is
 * flagged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.ComponentModel;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using TI_PDA.Xml;

namespace TI_PDA.Xml
{
    /// <summary>
    /// Classe de suporte ao documento XML de terceiros
    /// </summary>
    public class XmlTerc
    {
        #region Classe aninhada - XmlRequest
        /// <summary>
        /// Representação do documento XML de solicitação de informação detalhada de terceiros
        /// <para> O documento contém a seguinte informação:</para>
        /// <para> <![CDATA[<TerListReq Vnd="" TerBeg="" TerEnd="" after="" NrRecs=""/>]]></para>
        /// </summary>
        public class XmlRequest : XmlRequestBase
        {
            /// <summary>
            /// Inicializa a instância.
            /// </summary>
            public XmlRequest(ulong after) : this(0, 0, after, 0, "") { }
            /// <summary>
            /// Inicializa a instância.
            /// </summary>
            /// <param name="tercbeg">Número inicial de terceiros.</param>
            /// <param name="tercend">Número terminal de terceiros para obter.</param>
            /// <param name="after">Data do último registo obtido.</param>
            /// <param name="prefContaCli">Prefixo das contas de cliente</param>
            /// <param name="nrVend">Número do vendedor</param>
            public XmlRequest(long tercbeg, long tercend, ulong after, uint nrVend, string prefContaCli)
            {
                // The one-argument constructor chains here with zeros for the range and vendor and
                // an empty prefix, so a request built only from a date omits Vnd and PrefContaCli.
                m_TerBeg = tercbeg;
                m_TerEnd = tercend;
                m_After = after;
                m_NrVend = nrVend;
                m_PrefContaCli = prefContaCli;
                // SetXml runs last, once every field is assigned, so the cached text reflects the
                // arguments rather than the field initialisers.
                SetXml();
            }
            /// <summary>
            /// Define a composição documento XML.
            /// </summary>
            public void SetXml()
            {
                // The builder is cleared first because SetXml runs again on every property change;
                // appending without clearing would stack a second root element onto the first.
                m_Xml.Remove(0, m_Xml.Length);
                m_Xml.Append(Declaration);
                m_Xml.AppendFormat("<{0} ", RootTag);
                // A vendor number of zero means no vendor filter, so the Vnd attribute is left out
                // entirely rather than sent as 0.
                if (m_NrVend != 0)
                {
                    m_Xml.AppendFormat("Vnd='{0}' ", m_NrVend);
                }
                // TerBeg, TerEnd, after and NrRecs are written unconditionally. For example,
                // TerBeg=1, TerEnd=100 and MaxRec=5000 add "TerBeg='1' TerEnd='100' after='…'
                // NrRecs='5000'" after the root tag.
                m_Xml.AppendFormat("TerBeg='{0}' ", m_TerBeg);
                m_Xml.AppendFormat("TerEnd='{0}' ", m_TerEnd);
                m_Xml.AppendFormat("after='{0}' ", m_After);
                m_Xml.AppendFormat("NrRecs='{0}' ", m_MaxRec);
                // A null or empty prefix suppresses the PrefContaCli attribute, so the default
                // string.Empty produces no attribute.
                if (!string.IsNullOrEmpty(m_PrefContaCli))
                {
                    m_Xml.AppendFormat("PrefContaCli='{0}' ", m_PrefContaCli);
                }
                // Marcas at its default of -1 means no flag filter. Any value of zero or more is
                // written under a name chosen by MarcasInclude, e.g. Marcas=4 with
                // MarcasInclude=true gives IncludeFlag='4', and with false gives ExcludeFlag='4'.
                if (m_Marcas > -1)
                {
                    m_Xml.AppendFormat("{0}='{1}' ", m_MarcasInclude ? "IncludeFlag" : "ExcludeFlag", m_Marcas);
                }
                // Next is only sent when positive, so a first request with Next at zero carries no
                // continuation attribute.
                if (Next > 0)
                {
                    m_Xml.AppendFormat("Next='{0}' ", Next);
                }
                // The element is self-closing; all request data travels as attributes of the
                // single root element.
                m_Xml.Append("/>");
            }

            private ulong m_After = 18001230;
            private long m_TerBeg;
            private long m_TerEnd;
            private uint m_NrVend;
            private string m_PrefContaCli = string.Empty;
            /// <summary>
            /// -1 is the "not set" marker tested in SetXml; keep it negative if the default
            /// changes, or a flag attribute will start appearing in every request.
            /// </summary>
            private Int32 m_Marcas = -1;
            private Boolean m_MarcasInclude;
            /// <summary>
            /// Default value written as NrRecs, the maximum number of records asked of the server
            /// in one reply.
            /// </summary>
            private UInt16 m_MaxRec = 5000;
            /// <summary>
            /// Obtém/Define o número inicial de consulta de terceiros.
            /// </summary>
            public long TerBeg { get { return m_TerBeg; } set { m_TerBeg = value; SetXml(); } }
            /// <summary>
            /// Obtém/Define o número terminal de consulta de terceiros.
            /// </summary>
            public long TerEnd { get { return m_TerEnd; } set { m_TerEnd = value; SetXml(); } }
            /// <summary>
            /// Obtém/Define a data a partir do qual serão obtidos os terceiros.
            /// </summary>
            public ulong After { get { return m_After; } set { m_After = value; SetXml(); } }
            /// <summary>
            /// Obtém/define o prefixo de conta cliente.
            /// </summary>
            public string PrefContaCli { get { return m_PrefContaCli; } set { m_PrefContaCli = value; SetXml(); } }
            /// <summary>
            /// Obtém se deve incluir as flags na consulta.
            /// </summary>
            public Boolean MarcasInclude { get { return m_MarcasInclude; } set { m_MarcasInclude = value; SetXml(); } }
            /// <summary>
            /// Obtém/Define a flag de inclusão/exclusão
            /// </summary>
            public Int32 Marcas { get { return m_Marcas; } set { m_Marcas = value; SetXml(); } }
            /// <summary>
            /// Obtém/Define número máximo de registos na consulta.
            /// </summary>
            public UInt16 MaxRec { get { return m_MaxRec; } set { m_MaxRec = value; SetXml(); } }
        }
        #endregion

        #region Classe ninhada - XmlResponse
        /// <summary>
        /// Interpreta a resposta à solicitação de informação sobre terceiros
        /// </summary>
        public class XmlResponse : XmlResponseBase
        {
            /// <summary>
            /// Inicializa a instância.
            /// </summary>
            public XmlResponse(BD_Base db) : base(db) { }

            /// <summary>
            /// Processa os dados recebidos do servidor.
            /// </summary>
            /// <param name="strm">Servidor de dados.</param>
            /// <param name="cntlen">Dimensão dos dados para processar.</param>
            /// <returns>
            /// OK - 0 ; Falhou - &lt; 0 (-1 quando a resposta contém mensagem de anormalidade)
            /// </returns>
            public override int TransferData(Stream strm, int cntlen)
            {
                // Init is called before dispatching, for both execution modes.
                Init();
                switch (m_ExecMode)
                {
                    case ExecMode.Write2DB:
                        return Write2DataBase(strm, cntlen);
                    case ExecMode.Write2File:
                        return Write2File(strm, cntlen);
                    default:
                        // An execution mode other than the two handled is reported through
                        // Trace.Assert and answered with -1, the same code used for any failed
                        // transfer.
                        Trace.Assert(false, "[TransferData] Modo de execução inválido.");
                        return -1;
                }
            }

            private Int32 Write2DataBase(Stream strm, Int32 cntlen)
            {
                // Length keeps the byte count handed in, and the reader is built over the raw
                // stream with the settings supplied by SetXmlReaderSettings.
                Length = cntlen;
                m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());
                // Shared finishing step: it pushes the progress bar to 100 and closes the reader.
                // The null check lets it run more than once, since the finally block calls it
                // again after the early returns, without closing the reader twice.
                Action transfCompleted = () =>
                {
                    HndPbar.Invoke(100, null);
                    if (m_XmlReader != null)
                    {
                        m_XmlReader.Close();
                        m_XmlReader = null;
                    }
                };
                try
                {
                    // Reads forward past the declaration and any other nodes until an element
                    // named RootTag is current. If the stream ends first, Read returns false and
                    // the loop breaks with a different name current, which the next test catches.
                    do
                    {
                        if (!m_XmlReader.Read())
                        {
                            break;
                        }
                    }
                    while (m_XmlReader.Name != RootTag);
                    // No root element was found, so the transfer fails with -1 and an explanatory
                    // ErrMsg.
                    if (m_XmlReader.Name != RootTag)
                    {
                        ErrMsg = "Raiz de documento inexistente.";
                        transfCompleted();
                        return -1;
                    }
                    // A root element with no content and no rc or err means the server had no
                    // records for the range. This is reported as an Empty response and counts as success.
                    if (m_XmlReader.IsEmptyElement
                        && String.IsNullOrEmpty(m_XmlReader.GetAttribute("rc"))
                        && String.IsNullOrEmpty(m_XmlReader.GetAttribute("err")))
                    {
                        ResponseCode = RespCode.Empty;
                        ResponseDescription = "0 clientes sincronizados.";
                        transfCompleted();
                        return 0;
                    }
                    // When rc or err is present, rc is tried first, so if both appear only rc is
                    // reported. MoveToAttribute leaves the reader on that attribute, which is why
                    // Name then tells the two cases apart.
                    if (m_XmlReader.HasAttributes)
                    {
                        if (m_XmlReader.MoveToAttribute("rc") || m_XmlReader.MoveToAttribute("err"))
                        {
                            if (m_XmlReader.Name == "rc")
                            {
                                ResponseCode = RespCode.RC;
                            }
                            else if (m_XmlReader.Name == "err")
                            {
                                ResponseCode = RespCode.Err;
                            }
                            // ReadOuterXml on an attribute returns its name and value as markup.
                            // That text becomes both the error message and the response
                            // description, and the transfer returns -1.
                            ErrMsg = ResponseDescription = m_XmlReader.ReadOuterXml();
                            transfCompleted();
                            return -1;
                        }
                    }
                    // Valors para ler atributos após terminar a oparação Parse
                    String lastError = "";
                    // Next, TransfNumber and TransfNOfM are copied into locals because properties
                    // cannot be passed by ref. They are written back after Parse so the values it
                    // reads from the reply reach this object.
                    Int32 next = Next;
                    Int32 transfNumber = TransfNumber;
                    Int32 transfNOfM = TransfNOfM;
                    // The reader is still on the root element here, which Parse relies on to read
                    // NrRecs, Next and Total from it before walking the children.
                    Int32 retCode = Parse(m_XmlReader, DB, ref lastError, cntlen, HndPbar, ref next, ref transfNumber, ref transfNOfM, CancelEvt);
                    Next = next;
                    TransfNumber = transfNumber;
                    TransfNOfM = transfNOfM;
                    transfCompleted();
                    // Parse returns 0 both on full success and when stopped by cancellation, so a
                    // cancelled run is still reported as OK.
                    if (retCode != 0)
                    {
                        ErrMsg = lastError;
                        return -1;
                    }
                    ResponseCode = RespCode.OK;
                    ResponseDescription = "OK";
                    return 0;
                }
                catch (Exception ex)
                {
                    // An exception leaves ResponseCode as it was and returns -1 with the exception
                    // message; the finally block still closes the reader.
                    ErrMsg = ex.Message;
                    return -1;
                }
                finally
                {
                    transfCompleted();
                }
            }
            /// <summary>
            /// Actualiza informação de terceiros na base de dados face ao documento recebido da retaguarda.
            /// </summary>
            /// <param name="m_Reader"></param>
            /// <param name="db">Documento onde será actualizada a informação.</param>
            /// <param name="errmsg"></param>
            /// <param name="cntlen">Quantidade de bytes para ler.</param>
            /// <param name="hndPbar">Manipulador do progressbar do parente.</param>
            ///<param name="Next"></param>
            /// <param name="TransfNumber"></param>
            /// <param name="TransfNOfM"></param>
            /// <param name="cancelEvt "></param>
            /// <returns>OK = 0 ; Falhou &lt; 0</returns>
            public static Int32 Parse(XmlReader m_Reader, BD_Base db, ref String errmsg, Int32 cntlen, Action<Int32, String> HndPbar, ref Int32 Next, ref Int32 TransfNumber, ref Int32 TransfNOfM, CancelEventArgs cancelEvt)
            {
                // Both table documents are loaded on their primary-key indexes before parsing,
                // because each TER record is looked up by AI_Terc and its alternate addresses are
                // deleted by third-party key.
                DocTerc Terc = new DocTerc(db);
                Terc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);
                DocTercMoradaAlt MoradasAltTerc = new DocTercMoradaAlt(db);
                MoradasAltTerc.Load(DocBase.TIndex.TBLTercMoradasAlt_PK_ID);
                TBLTerc.Record Rec = null;
                TBLTercMoradasAlt.Record RecMoralasAlt = null;

                // numReg holds the expected record count used for percentages; when it stays zero,
                // per-record progress is skipped to avoid dividing by zero.
                Int64 numReg = 0;
                int nClientesLidos = 0;
                XmlReader m_ReaderTerc = null;
                TBLTerc.RecordEx record = new TBLTerc.RecordEx();
                #region Acções terminais de processamento do documento
                // Finishing step that completes the progress bar and disposes both table
                // documents. The IsDisposed and null checks let it run from an error return, the
                // normal end and the finally block without disposing anything twice.
                Action transfCompleted = () =>
                {
                    HndPbar.Invoke(100, null);
                    if (MoradasAltTerc != null && !MoradasAltTerc.IsDisposed)
                    {
                        MoradasAltTerc.Dispose();
                        MoradasAltTerc = null;
                    }
                    if (Terc != null && !Terc.IsDisposed)
                    {
                        Terc.Dispose();
                        Terc = null;
                    }
                };
                #endregion
                try
                {

                    // These attributes are read from whichever element the reader is on when Parse
                    // is called, which from Write2DataBase is the root element.
                    String recnr = m_Reader.GetAttribute(NrRecs);
                    String nx = m_Reader.GetAttribute("Next");
                    String total = m_Reader.GetAttribute("Total");
                    
                    // A missing Next attribute resets Next to 0, so the caller's continuation
                    // value only survives if the reply repeats it.
                    if (string.IsNullOrEmpty(nx))
                    {
                        Next = 0;
                    }
                    else
                    {
                        Next = Convert.ToInt32(nx);
                    }
                    if (!string.IsNullOrEmpty(recnr))
                    {
                        numReg = Convert.ToInt64(recnr);
                        if (!string.IsNullOrEmpty(total))
                        {
                            Int32 ntotal = Convert.ToInt32(total);
                            // TransfNumber changes only when Total exceeds the records in this
                            // reply; otherwise it keeps the caller's value. For example,
                            // NrRecs=5000 and Total=12000 give 12000/5000.0 = 2.4, rounded up to 3
                            // transfers.
                            if (ntotal > numReg)
                            {
                                TransfNumber = Convert.ToInt32(Math.Ceiling(ntotal / (Double)numReg));
                            }
                        }
                        // Quando existe mais que um QK a seta de progressão do progressbar não é limpa e 
                        // não tenho a garantia que a colocação do progressbar a 100% é chamada logo de seguida.
                        // O efeito é que aparece uma barra parcial no fim do processo.
                        // Este situação resolve parcialmente esta situação.
                        // As barras parciais ainda aparecem mas de uma forma não tão marcante.
                        Int64 numTotalPerspective = numReg * TransfNumber;// No ultimo é diminuido, aqui isto é apenas para minorar os efeitos no progressbar.
                        // With the numbers above, the label shows "~15000 terceiros.Transf 1/3"
                        // when TransfNOfM is 1, since the estimate is NrRecs times the number of
                        // transfers.
                        HndPbar.Invoke(0, "~" + numTotalPerspective + " terceiros.Transf " + TransfNOfM + "/" + TransfNumber);
                    }
                    while (m_Reader.Read())
                    {
                        // Cancellation is checked once per node read. Returning 0 makes the caller
                        // treat it as success, and the rows already written stay in the database.
                        if (cancelEvt.Cancel)
                        {
                            return 0;
                        }
                        if (m_Reader.NodeType == XmlNodeType.Element)
                        {
                            switch (m_Reader.NodeType)
                            {
                                case XmlNodeType.Element:
                                    switch (m_Reader.Name)
                                    {
                                        // A TERLIST element resets the expected count and the
                                        // progress label. When its record-count attribute is
                                        // missing, numReg keeps its previous value.
                                        case "TERLIST":
                                            // Número de registo
                                            recnr = m_Reader.GetAttribute(NrRecs);

                                            if (string.IsNullOrEmpty(recnr))
                                            {
                                                // Erro, é esperado um valor para este atributo            
                                            }
                                            else
                                            {
                                                numReg = Convert.ToInt64(recnr);
                                                HndPbar.Invoke(0, numReg.ToString() + " Terceiros");
                                            }
                                            continue;
                                        case "TER":
                                            // Each TER element starts from a fresh record and a
                                            // fresh alternate-address list, so no fields or
                                            // addresses carry over from the previous third party.
                                            record = new TBLTerc.RecordEx();
                                            List<TBLTercMoradasAlt.RecordEx> listTercMoradasAlt = new List<TBLTercMoradasAlt.RecordEx>();
                                            if (numReg != 0)
                                            {
                                                // Progress is the share of TER elements seen so far.
                                                // For example, the 2500th element of 5000 gives
                                                // 2500*100/5000 = 50.
                                                HndPbar.Invoke((Int32)(++nClientesLidos * 100 / numReg), null);
                                            }
                                            // ReadSubtree confines reading to this TER element;
                                            // closing it later leaves the outer reader on the
                                            // element's end tag, so the outer loop resumes at the
                                            // next sibling.
                                            m_ReaderTerc = m_Reader.ReadSubtree();
                                            // The first Read puts the subtree reader on the TER
                                            // element itself so its attributes can be enumerated.
                                            m_ReaderTerc.Read();
                                            if (m_ReaderTerc.HasAttributes)
                                            {
                                                // Attributes are matched by name, so their order in
                                                // the element does not matter and unknown names are
                                                // ignored.
                                                while (m_ReaderTerc.MoveToNextAttribute())
                                                {
                                                    switch (m_ReaderTerc.Name)
                                                    {
                                                        case XmlAttr.ID:
                                                            record.AI_Terc = m_ReaderTerc.ReadContentAsLong();
                                                            break;
                                                        case XmlAttr.NrCli:
                                                            record.NrCli = m_ReaderTerc.ReadContentAsLong();
                                                            break;
                                                        case XmlAttr.NrFor:
                                                            record.NrFor = m_ReaderTerc.ReadContentAsLong();
                                                            break;
                                                        case XmlAttr.NrFil:
                                                            record.NrFil = (Int16)m_ReaderTerc.ReadContentAsInt();
                                                            break;
                                                        case XmlAttr.NIF:
                                                            record.NIF = m_ReaderTerc.ReadContentAsString();
                                                            break;
                                                        case XmlAttr.TpCli:
                                                            record.TpCli = (Int16)m_Reader.ReadContentAsInt();
                                                            break;
                                                        case XmlAttr.Flags:
                                                            record.Flags = (Int16)m_Reader.ReadContentAsInt();
                                                            break;
                                                        case XmlAttr.Situacao:
                                                            record.Situacao = (Int16)m_Reader.ReadContentAsInt();
                                                            break;
                                                        case XmlAttr.VndHabitual:
                                                            record.VndHabitual = m_Reader.ReadContentAsInt();
                                                            break;
                                                        case XmlAttr.PrcVenda:
                                                            record.PrcVenda = (Int16)m_Reader.ReadContentAsInt();
                                                            break;
                                                    }
                                                }
                                            }

                                            // Child elements of TER are read next; unrecognised
                                            // element names fall through the switch without
                                            // effect.
                                            while (m_ReaderTerc.Read())
                                            {
                                                if (m_ReaderTerc.NodeType == XmlNodeType.Element)
                                                {
                                                    switch (m_ReaderTerc.NodeType)
                                                    {

                                                        case XmlNodeType.Element:
                                                            switch (m_ReaderTerc.Name)
                                                            {
                                                                case XmlTag.Name:
                                                                    // ReadString returns the element's text content;
                                                                    // text fields are stored as received and trimmed to
                                                                    // length only after the whole element is read.
                                                                    record.Nome = m_ReaderTerc.ReadString();
                                                                    break;
                                                                case XmlTag.Addr:
                                                                    record.Morada = m_ReaderTerc.ReadString();
                                                                    break;
                                                                case XmlTag.Loca:
                                                                    record.Localid = m_ReaderTerc.ReadString();
                                                                    break;
                                                                case XmlTag.CdgP:
                                                                    record.CPostal = m_ReaderTerc.ReadString();
                                                                    break;
                                                                case XmlTag.Telf:
                                                                    record.Telef = m_ReaderTerc.ReadString();
                                                                    break;
                                                                case XmlTag.Telm:
                                                                    record.Telem = m_ReaderTerc.ReadString();
                                                                    break;
                                                                case XmlTag.Eml:
                                                                    record.Email = m_ReaderTerc.ReadString();
                                                                    break;
                                                                case XmlTag.Lat:
                                                                    // Numeric children go through long.Parse,
                                                                    // decimal.Parse or Int16.Parse, which use the
                                                                    // current culture and throw on malformed text. The
                                                                    // catch below turns that into an error that names
                                                                    // the record.
                                                                    record.Latd = long.Parse(m_ReaderTerc.ReadString());
                                                                    break;
                                                                case XmlTag.Lgt:
                                                                    record.Long = long.Parse(m_ReaderTerc.ReadString());
                                                                    break;
                                                                case XmlTag.Dsc00:
                                                                    record.Descnt = decimal.Parse(m_ReaderTerc.ReadString());
                                                                    break;
                                                                case XmlTag.Dsc01:
                                                                    record.Descnt1 = decimal.Parse(m_ReaderTerc.ReadString());
                                                                    break;
                                                                case XmlTag.Dsc02:
                                                                    record.Descnt2 = decimal.Parse(m_ReaderTerc.ReadString());
                                                                    break;
                                                                case XmlTag.CPag:                                             
                                                                    record.CPag = Int16.Parse(m_ReaderTerc.ReadString());
                                                                    break;
                                                                case XmlTag.MExp:                                                 
                                                                    record.MExp = Int16.Parse(m_ReaderTerc.ReadString());
                                                                    break;
                                                                case XmlTag.Obs:
                                                                    record.Obs = m_ReaderTerc.ReadString();
                                                                    break;
                                                                case XmlTag.CliIsencIVA:
                                                                    record.CliIsencIVA = (m_ReaderTerc.ReadString());
                                                                    break;
                                                                case XmlTag.ForIsencIVA:
                                                                    record.ForIsencIVA = (m_ReaderTerc.ReadString());
                                                                    break;
                                                                // The AltAddrss block gets its own subtree reader,
                                                                // so its nested Addr, Lat and similar tags are not
                                                                // mistaken for the third party's own fields.
                                                                case XmlTag.MoradasAlt:
                                                                    TBLTercMoradasAlt.RecordEx rec = null;
                                                                    XmlReader m_ReaderTercMoradasAlt = m_ReaderTerc.ReadSubtree();
                                                                    while (m_ReaderTercMoradasAlt.Read())
                                                                    {
                                                                        if ((m_ReaderTercMoradasAlt.NodeType == XmlNodeType.Element) && (m_ReaderTercMoradasAlt.Name == XmlTag.MoradaAlt))
                                                                        {
                                                                            rec = new TBLTercMoradasAlt.RecordEx();
                                                                            // Each address takes its AI_Terc from the TER ID
                                                                            // attribute, which was read before any child element
                                                                            // and is therefore already set.
                                                                            rec.AI_Terc = record.AI_Terc;
                                                                            if (m_ReaderTercMoradasAlt.HasAttributes)
                                                                            {
                                                                                // An Addrss element that has attributes must carry
                                                                                // ID, because the value goes straight to long.Parse.
                                                                                rec.ID = long.Parse(m_ReaderTercMoradasAlt.GetAttribute(XmlAttr.ID));
                                                                            }

                                                                            // A further subtree per Addrss limits the field
                                                                            // switch to that one address, so one address's
                                                                            // values cannot spill into the next.
                                                                            XmlReader m_ReaderTercMoradasAlt_Add = m_ReaderTercMoradasAlt.ReadSubtree();

                                                                            while(m_ReaderTercMoradasAlt_Add.Read())
                                                                            {
                                                                                if (m_ReaderTercMoradasAlt_Add.NodeType == XmlNodeType.Element)
                                                                                {
                                                                                    switch (m_ReaderTercMoradasAlt_Add.Name)
                                                                                    {
                                                                                        case XmlTag.MoradasAlt_Nome:
                                                                                            rec.Nome = m_ReaderTercMoradasAlt_Add.ReadString();
                                                                                            break;
                                                                                        case XmlTag.Lat:
                                                                                            rec.Latd = long.Parse(m_ReaderTercMoradasAlt_Add.ReadString());
                                                                                            break;
                                                                                        case XmlTag.Lgt:
                                                                                            rec.Long = long.Parse(m_ReaderTercMoradasAlt_Add.ReadString());
                                                                                            break;
                                                                                        case XmlTag.Addr:
                                                                                            rec.Morada = m_ReaderTercMoradasAlt_Add.ReadString();
                                                                                            break;
                                                                                        case XmlTag.Loca:
                                                                                            rec.Localid = m_ReaderTercMoradasAlt_Add.ReadString();
                                                                                            break;
                                                                                        case XmlTag.CdgP:
                                                                                            rec.CPostal = m_ReaderTercMoradasAlt_Add.ReadString();
                                                                                            break;
                                                                                        case XmlTag.Telf:
                                                                                            rec.Telef = m_ReaderTercMoradasAlt_Add.ReadString();
                                                                                            break;
                                                                                        case XmlTag.Eml:
                                                                                            rec.Email = m_ReaderTercMoradasAlt_Add.ReadString();
                                                                                            break;
                                                                                    }
                                                                                }
                                                                            }

                                                                            // Address text is cut to fixed maximum lengths
                                                                            // before storing: 64 for name and address, 32 for
                                                                            // locality and e-mail, 60 for postcode, 15 for
                                                                            // phone. For example, a 70-character name keeps its
                                                                            // first 64.
                                                                            if (!string.IsNullOrEmpty(rec.Nome) && rec.Nome.Length > 64)
                                                                            {
                                                                                rec.Nome = rec.Nome.Substring(0, 64);
                                                                            }
                                                                            if (!string.IsNullOrEmpty(rec.Morada) && rec.Morada.Length > 64)
                                                                            {
                                                                                rec.Morada = rec.Morada.Substring(0, 64);
                                                                            }
                                                                            if (!string.IsNullOrEmpty(rec.Localid) && rec.Localid.Length > 32)
                                                                            {
                                                                                rec.Localid = rec.Localid.Substring(0, 32);
                                                                            }
                                                                            if (!string.IsNullOrEmpty(rec.CPostal) && rec.CPostal.Length > 60)
                                                                            {
                                                                                rec.CPostal = rec.CPostal.Substring(0, 60);
                                                                            }
                                                                            if (!string.IsNullOrEmpty(rec.Telef) && rec.Telef.Length > 15)
                                                                            {
                                                                                rec.Telef = rec.Telef.Substring(0, 15);
                                                                            }
                                                                            if (!string.IsNullOrEmpty(rec.Email) && rec.Email.Length > 32)
                                                                            {
                                                                                rec.Email = rec.Email.Substring(0, 32);
                                                                            }
                                                                            // Addresses are only collected here; they are
                                                                            // written after the third-party row has been saved.
                                                                            listTercMoradasAlt.Add(rec);
                                                                        }
                                                                    }
                                                                    break;
                                                            }
                                                            break;
                                                    }
                                                }
                                            }
                                            // Closing the TER subtree reader is what moves the
                                            // outer reader past this element.
                                            m_ReaderTerc.Close();
                                            m_ReaderTerc = null;
                                            // The third party's own text fields get the same kind
                                            // of trimming, adding 15 for mobile, 64 for notes and
                                            // 32 for each VAT-exemption text.
                                            if (!string.IsNullOrEmpty(record.Nome) && record.Nome.Length > 64)
                                            {
                                                record.Nome = record.Nome.Substring(0, 64);
                                            }
                                            if (!string.IsNullOrEmpty(record.Morada) && record.Morada.Length > 64)
                                            {
                                                record.Morada = record.Morada.Substring(0, 64);
                                            }
                                            if (!string.IsNullOrEmpty(record.Localid) && record.Localid.Length > 32)
                                            {
                                                record.Localid = record.Localid.Substring(0, 32);
                                            }
                                            if (!string.IsNullOrEmpty(record.CPostal) && record.CPostal.Length > 60)
                                            {
                                                record.CPostal = record.CPostal.Substring(0, 60);
                                            }
                                            if (!string.IsNullOrEmpty(record.Telef) && record.Telef.Length > 15)
                                            {
                                                record.Telef = record.Telef.Substring(0, 15);
                                            }
                                            if (!string.IsNullOrEmpty(record.Telem) && record.Telem.Length > 15)
                                            {
                                                record.Telem = record.Telem.Substring(0, 15);
                                            }
                                            if (!string.IsNullOrEmpty(record.Email) && record.Email.Length > 32)
                                            {
                                                record.Email = record.Email.Substring(0, 32);
                                            }
                                            if (!string.IsNullOrEmpty(record.Obs) && record.Obs.Length > 64)
                                            {
                                                record.Obs = record.Obs.Substring(0, 64);
                                            }

                                            if (!string.IsNullOrEmpty(record.CliIsencIVA) && record.CliIsencIVA.Length > 32)
                                            {
                                                record.CliIsencIVA = record.CliIsencIVA.Substring(0, 32);
                                            }
                                            if (!string.IsNullOrEmpty(record.ForIsencIVA) && record.ForIsencIVA.Length > 32)
                                            {
                                                record.ForIsencIVA = record.ForIsencIVA.Substring(0, 32);
                                            }
                                            
                                            // An existing row with the same AI_Terc is updated in
                                            // place; otherwise a new row is created, filled from
                                            // the parsed record and inserted.
                                            Rec = Terc.Get(record.AI_Terc);
                                            if (Rec == null)
                                            {
                                                Rec = Terc.Create();
                                                record.GetData(Rec);
                                                Rec = Terc.Insert(false);
                                                if (Rec == null)
                                                {
                                                    // When Insert reports error code -9, this record is
                                                    // skipped and parsing moves on. The continue also
                                                    // skips the alternate-address step below, so that
                                                    // third party's stored addresses are left untouched.
                                                    if (Terc.ErrCode == -9)
                                                    {
                                                        continue;
                                                    }
                                                    // Any other insert failure stops the whole parse
                                                    // with the document's error message and -1; records
                                                    // saved earlier remain.
                                                    errmsg = Terc.ErrMsg;
                                                    transfCompleted();
                                                    return -1;
                                                }
                                            }
                                            else
                                            {
                                                record.GetData(Rec);
                                                Rec = Terc.Update();
                                                if (Rec == null)
                                                {
                                                    // Update failures follow the same rule as inserts:
                                                    // -9 skips the record, including its addresses, and
                                                    // anything else ends the parse with -1.
                                                    if (Terc.ErrCode == -9)
                                                    {
                                                        continue;
                                                    }
                                                    errmsg = Terc.ErrMsg;
                                                    transfCompleted();
                                                    return -1;
                                                }
                                            }

                                            #region Inserir MoradasAlt do Cliente

                                            // Existing alternate addresses are deleted before the
                                            // received ones are inserted, so the stored set
                                            // matches the reply. A TER element without AltAddrss
                                            // therefore clears that third party's addresses.
                                            MoradasAltTerc.DeleteByTerc(record.AI_Terc);

                                            if (listTercMoradasAlt.Count > 0)
                                            {
                                                foreach (TBLTercMoradasAlt.RecordEx rec in listTercMoradasAlt)
                                                {
                                                    TBLTercMoradasAlt.RecordEx recMoradas = new TBLTercMoradasAlt.RecordEx();
                                                    // Each address is copied into a fresh table record
                                                    // from Create and then inserted.
                                                    RecMoralasAlt = MoradasAltTerc.Create();
                                                    rec.GetData(RecMoralasAlt);
                                                    MoradasAltTerc.Insert();
                                                }
                                            }

                                            #endregion                                           

                                            continue;
                                    }


                                    // Elements other than TERLIST and TER, including the root, are
                                    // passed over.
                                    continue;

                            }
                        }
                    }

                    // Normal end of the document: the progress bar is completed and the table
                    // documents are released before returning 0.
                    transfCompleted();

                    return 0;
                }
                catch (Exception ex)
                {
                    // The error text names Rec's AI_Terc when a table record is held, otherwise
                    // the AI_Terc of the record being parsed. It returns -1 with no rethrow.
                    errmsg = string.Format("Erro ao processar o registo \"{0}\"- {1}", Rec != null ? Rec.AI_Terc : record.AI_Terc, ex.Message);
                    return -1;
                }
                finally
                {
                    transfCompleted();
                }
            }

            /// <summary>
            /// Attribute names read from each TER element. The Flags entry is matched as the
            /// lowercase "flag".
            /// </summary>
            private static class XmlAttr
            {
                #region Atributos do Record TER

                public const string ID = "ID";
                public const string NrCli = "NrCli";
                public const string NrFor = "NrFor";
                public const string NrFil = "NrFil";
                public const string NIF = "NIF";
                public const string TpCli = "TpCli";
                public const string Flags = "flag";
                public const string Situacao = "Situacao";
                public const string VndHabitual = "VndHabitual";
                public const string PrcVenda = "PrcVenda";

                #endregion

            }

            /// <summary>
            /// Element names read inside TER and its alternate addresses. Addr, Loca, CdgP, Telf,
            /// Eml, Lat and Lgt serve both levels, while an alternate address's name is matched as
            /// "Nome" rather than "Name".
            /// </summary>
            private static class XmlTag
            {
                public const string Ter = "TER";
                public const string Name = "Name";
                public const string Addr = "Addr";
                public const string Loca = "Loca";
                public const string CdgP = "CdgP";
                public const string Telf = "Telf";
                public const string Telm = "Telm";
                public const string Eml = "Eml";
                public const string Lat = "Lat";
                public const string Lgt = "Lgt";
                public const string Dsc00 = "Dsc0";
                public const string Dsc01 = "Dsc1";
                public const string Dsc02 = "Dsc2";
                public const string CliIsencIVA = "CliIsencIVA";
                public const string ForIsencIVA = "ForIsencIVA";
                public const string CPag = "CPag";
                public const string MExp = "MExp";                
                public const string Obs = "Obs";                
                public const string MoradasAlt = "AltAddrss";
                public const string MoradaAlt = "Addrss";
                public const string MoradasAlt_Nome = "Nome";

            }
        }

        #endregion
    }
}
