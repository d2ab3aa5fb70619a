/*
 * Moves the CDU table as XML in both directions. BuildTable reads every record of
 * RALTAREL.Table.CDU and writes it as a rec element with seven attributes and the description as
 * text. These sit under a root that carries the record count and table name, and the declaration
 * is prepended at the end. In database mode, Response first finds the root element. It stops on rc
 * or err attributes or on an empty root. Otherwise it parses the rec elements inside one
 * transaction, inserting or updating each record. The attribute names in the two nested XmlAttr
 * classes match one to one.
 */
namespace RALTAREL.Xml
{
    /// <summary>
    /// Container for the nested request, table builder and response types; it holds no state of its
    /// own.
    /// </summary>
    public class XmlCDU
    {
        public XmlCDU()
        {
        }

        // ****************
        //    REQUEST
        // ****************
        public class Request : XmlRequest
        {
            /// <summary>
            /// The base constructor fills the buffer with the declaration and an empty root
            /// element.
            /// </summary>
            public Request()
                : base()
            { }
        }

        /// <summary>
        /// Writes the whole CDU table into m_Xml. The writer made in the constructor is closed at
        /// the end of Build, so a second Build on the same instance cannot write through it.
        /// </summary>
        public class BuildTable : XmlRequest
        {
            public BuildTable(RALTAREL.DB.IDatabase db)
                : base(db)
            {
                // Set before the writer is created; it is written as the root's TableName
                // attribute.
                TableName = "CDU";
                // Creates a new writer over the same m_Xml buffer that the XmlRequest constructor
                // set up. Build writes through this writer.
                m_XmlWriter = System.Xml.XmlWriter.Create(m_Xml, SetXmlWriterSettings());
            }

            public override bool Build()
            {
                using (var pgp = new RALTAREL.Table.CDU(m_db))
                {
                    // The count becomes the root's NrRecs attribute. Response.Parse uses it to
                    // scale progress and to choose between truncating and loading.
                    NrRecords = pgp.CountRecord();
                    pgp.SetKeyID(0, 0, 0, 255, 0X7FFF, 255); // Optimização pois ordena por AI senão vaz scan total
                    m_XmlWriter.WriteStartElement(RootTag);
                    // Optional - just to be used in the write to the file
                    m_XmlWriter.WriteAttributeString(XmlBase.XmlAttrNrRecs, NrRecords.ToString());
                    m_XmlWriter.WriteAttributeString(XmlBase.XmlAttrTableName, TableName);
                    // GetFirst and GetNext return false at the end of the table. An empty table
                    // gives a root with NrRecs 0 and no rec children.
                    bool ok = pgp.GetFirst();
                    while (ok)
                    {
                        m_XmlWriter.WriteStartElement(XmlTag.Rec);
                        m_XmlWriter.WriteAttributeString(XmlAttr.TpTbl, pgp.RecordLocal.TipoTabela.ToString());
                        m_XmlWriter.WriteAttributeString(XmlAttr.NrTbl, pgp.RecordLocal.NrTabela.ToString());
                        m_XmlWriter.WriteAttributeString(XmlAttr.NrCmp, pgp.RecordLocal.NrCampo.ToString());
                        m_XmlWriter.WriteAttributeString(XmlAttr.Ai,    pgp.RecordLocal.AI.ToString());
                        // The mandatory flag is written as S or N. The parser treats S in any case
                        // as true and any other non-empty value as false.
                        m_XmlWriter.WriteAttributeString(XmlAttr.Obrig, pgp.RecordLocal.Obrigatorio() ? "S" : "N");
                        m_XmlWriter.WriteAttributeString(XmlAttr.TpDado,pgp.RecordLocal.TipoDados.ToString());
                        m_XmlWriter.WriteAttributeString(XmlAttr.Tabela,pgp.RecordLocal.Tabela.ToString());
                        // The description becomes the element text, which the writer escapes.
                        m_XmlWriter.WriteString(pgp.RecordLocal.Descricao);
                        m_XmlWriter.WriteEndElement();
                        ok = pgp.GetNext();
                    }
                    m_XmlWriter.WriteEndElement();

                    // Closing flushes the writer into m_Xml, so the buffer is complete before the
                    // declaration is inserted at position 0.
                    Close();
                    // The writer settings omit the declaration, so it is added here from Version
                    // and Encoding.
                    m_Xml.Insert(0, this.Declaration);
                }
                return true;
            }
            private static class XmlTag
            {
                public const string Rec = "rec";
            }

            private static class XmlAttr
            {
                public const string TpTbl = "Tp";
                public const string NrTbl = "Nr";
                public const string NrCmp = "cdu";
                public const string Ai    = "AI";
                public const string Obrig = "Obrig";
                public const string TpDado= "TpDados";
                public const string Tabela= "Tabela";
            }
        }

        // ****************
        //    RESPONSE
        // ****************
        public class Response : XmlResponse
        {
            /// <summary>
            /// Passing a database selects Write2DB mode, so ReadData routes the stream to
            /// Write2DataBase below.
            /// </summary>
            public Response(RALTAREL.DB.IDatabase db)
                : base(db)
            { }

            // PRIVATE *******************
            protected override int Write2DataBase(System.IO.Stream strm, int cntlen)
            {
                // Status is reset to OK and the expected length recorded before any reading.
                m_status = 0;
                Length = cntlen;

                m_XmlReader = System.Xml.XmlReader.Create(strm, SetXmlReaderSettings());

                try
                {
                    // Skips nodes up to the first element named RootTag. If the stream ends first,
                    // the reader's Name is not the root and NO_ROOT is returned.
                    while (m_XmlReader.Read())
                    {
                        if (m_XmlReader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            if (m_XmlReader.Name == RootTag) { break; }
                        }
                    }

                    if (m_XmlReader.Name != RootTag)
                    {
                        return m_status = (int)XmlStatus.NO_ROOT;
                    }

                    // File not exists or any error
                    if (m_XmlReader.HasAttributes)
                    {
                        // An rc or err attribute with any non-empty value marks an error reply.
                        // The whole root element, read as XML, becomes the EXCEPTION message.
                        string message = m_XmlReader.GetAttribute(XmlAttrName.rc);
                        string tag_err = m_XmlReader.GetAttribute(XmlAttrName.err);
                        if ((!string.IsNullOrEmpty(message)) || (!string.IsNullOrEmpty(tag_err)))
                        {
                            m_status = (int)(XmlStatus.EXCEPTION);
                            m_statusMessage = m_XmlReader.ReadOuterXml();
                            return m_status;
                        }
                    }

                    // Directory empty, without error
                    if (m_XmlReader.IsEmptyElement)
                    {
                        // An empty root element returns INFO before Parse runs, so the table is
                        // left as it is; only Parse truncates.
                        return m_status = ((int)XmlStatus.INFO);
                    }

                    // The reader still sits on the root start tag, which Parse needs in order to
                    // read NrRecs from the root's attributes.
                    return Parse(m_XmlReader);
                }
                catch (System.Exception ex)
                {
                    // Failures while locating the root, such as malformed XML, end here. The
                    // finally block closes the reader on every path.
                    m_status = (int)(XmlStatus.EXCEPTION);
                    m_statusMessage = ex.Message;

                    return m_status;
                }
                finally
                {
                    Close();
                }
            }


            /// <summary>
            /// Loads the rec elements under the current root into the CDU table within one database
            /// transaction and returns m_status. The reader must be on the root element. A missing,
            /// zero or negative NrRecs truncates the table instead of loading. Each rec fills a
            /// fresh record from the known attributes and takes the element text as its
            /// description. The record is then inserted, or updated when the insert fails. A record
            /// that fails both stops the load with EXCEPTION. EndTransaction(true) runs on every
            /// exit.
            /// </summary>
            public int Parse(System.Xml.XmlReader reader)
            {
                long nrRecs = 0;
                double fmult = 0;
                // Sets the total and the progress factor from NrRecs. With 200 records fmult is
                // 0.5, so the 100th rec reports 50. A zero count divides by 1 instead. Non-numeric
                // text makes long.Parse throw into the catch below.
                System.Action<string> SetNrRecords = (nr) =>
                    {
                        if (!string.IsNullOrEmpty(nr))
                        {
                             nrRecs = long.Parse(nr);
                             fmult = (double)(100.0 / ((nrRecs == 0) ? 1 : nrRecs));
                             SetProgBarValue(0, nrRecs.ToString() + " CDU's.");
                        }
                    };

                int recCounter = 0;
                try
                {
                    SetNrRecords(reader.GetAttribute(XmlAttrNrRecs));

                    m_db.BeginTransaction();

                    using (var cdu = new RALTAREL.Table.CDU(m_db))
                    {
                        // Empties the table and returns the current status, which Write2DataBase
                        // has reset to OK.
                        if (nrRecs <= 0)
                        {
                            cdu.Truncate();
                            return m_status;
                        }

                        cdu.Record = cdu.CreateRecord();
                        while (reader.Read())
                        {
                            if (reader.NodeType != System.Xml.XmlNodeType.Element) { continue; }

                            switch (reader.Name)
                            {
                                case XmlTag.Rec:
                                    // A fresh record for each rec means an attribute missing from
                                    // one element leaves that field at its CreateRecord value
                                    // rather than the previous element's value.
                                    cdu.Record = cdu.CreateRecord();
                                    if (nrRecs <= 0) { break; }
                                    // The counter is incremented before scaling, so the last rec
                                    // reports about 100 when NrRecs matches the actual count.
                                    SetProgBarValue((int)(++recCounter * fmult), null);

                                    #region Load Atributes
                                    if (reader.HasAttributes)
                                    {
                                        // Attributes are matched by name, and unknown ones are
                                        // ignored. ReadContentAsInt throws on non-numeric text,
                                        // and the Convert calls throw when a value does not fit a
                                        // byte or short; either failure goes to the catch.
                                        while (reader.MoveToNextAttribute())
                                        {
                                            switch (reader.Name)
                                            {
                                                case XmlAttr.TpTbl:
                                                    cdu.RecordLocal.TipoTabela = System.Convert.ToByte(reader.ReadContentAsInt());
                                                    break;
                                                case XmlAttr.NrTbl:
                                                    cdu.RecordLocal.NrTabela = System.Convert.ToInt16(reader.ReadContentAsInt());
                                                    break;
                                                case XmlAttr.NrCmp:
                                                    cdu.RecordLocal.NrCampo = System.Convert.ToByte(reader.ReadContentAsInt());
                                                    break;
                                                case XmlAttr.Ai:
                                                    cdu.RecordLocal.AI = System.Convert.ToInt16(reader.ReadContentAsInt());
                                                    break;
                                                case XmlAttr.Obrig:
                                                    string value = reader.ReadContentAsString();
                                                    if (string.IsNullOrEmpty(value)) { break; }
                                                    // Only S, in either case, sets the flag. An empty
                                                    // value leaves the new record's value untouched.
                                                    bool bval = ((value.Equals("S", System.StringComparison.OrdinalIgnoreCase)) ? true : false);
                                                    cdu.RecordLocal.SetObrigatorio(bval);
                                                    break;
                                                case XmlAttr.TpDado:
                                                    cdu.RecordLocal.TipoDados = System.Convert.ToByte(reader.ReadContentAsInt());
                                                    break;
                                                case XmlAttr.Tabela:
                                                    cdu.RecordLocal.Tabela = System.Convert.ToInt16(reader.ReadContentAsInt());
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                    }
                                    #endregion  Load Atributes
                                    // The element's text becomes the description; an empty rec
                                    // element gives an empty string.
                                    cdu.RecordLocal.Descricao = reader.ReadString();

                                    // Update runs only when Insert returns false. When both fail,
                                    // the table's last status message becomes the status text and
                                    // loading stops; rows already written are left to the
                                    // EndTransaction call.
                                    if (!cdu.Insert() && !cdu.Update())
                                    {
                                        m_status = (int)(XmlStatus.EXCEPTION);
                                        m_statusMessage = cdu.GetLastStatusMessage();
                                        return m_status;
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }
                catch(System.Exception ex)
                {
                    // An exception also closes the reader here, and the finally block still ends
                    // the transaction.
                    m_status = (int)(XmlStatus.EXCEPTION);
                    m_statusMessage = ex.Message;
                    Close();
                }
                finally { m_db.EndTransaction(true); }
                return m_status;
            }

            /// <summary>
            /// Returns false for an empty element. Otherwise it reads forward until the reader sits
            /// on a Text node and returns true.
            /// </summary>
            static bool FindText(System.Xml.XmlReader r)
            {
                if(r.IsEmptyElement){ return false; }
                r.Read();
                while (r.NodeType != System.Xml.XmlNodeType.Text)
                {
                    r.Read();
                }
                return true;
            }

            private static class XmlTag
            {
                public const string Rec = "rec";
            }

            private static class XmlAttr
            {
                /// <summary>
                /// These names equal those in BuildTable.XmlAttr; a change to one needs the same
                /// change in the other for built tables to load.
                /// </summary>
                public const string TpTbl = "Tp";
                public const string NrTbl = "Nr";
                public const string NrCmp = "cdu";
                public const string Ai    = "AI";
                public const string Obrig = "Obrig";
                public const string TpDado= "TpDados";
                public const string Tabela= "Tabela";
            }
        }
    }
}
