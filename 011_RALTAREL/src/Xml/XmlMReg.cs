/*
 * Loads rec elements from an XML response into the MRegF table. Response locates the root, stops
 * on rc or err attributes or on an empty root, and otherwise parses the records inside one
 * transaction. Each rec fills a fresh record from its cod attribute and takes the element text as
 * Design. The record is then inserted, or updated when the insert fails. The nested Request only
 * produces the default empty-root request text.
 */
namespace RALTAREL.Xml
{
    /// <summary>
    /// Container for the nested request and response types; it holds no state of its own.
    /// </summary>
    public class XmlMReg
    {
        public XmlMReg()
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
            public Request() : base()
            { }
        }

        // ****************
        //    RESPONSE
        // ****************
        public class Response : XmlResponse
        {
            /// <summary>
            /// Passing a database selects Write2DB mode, so ReadData calls the Write2DataBase
            /// override below.
            /// </summary>
            public Response(RALTAREL.DB.IDatabase db) : base(db) { }

            // PRIVATE *******************
            protected override int Write2DataBase(System.IO.Stream strm, int cntlen)
            {
                m_status = 0;
                Length = cntlen;

                m_XmlReader = System.Xml.XmlReader.Create(strm, SetXmlReaderSettings());

                try
                {
                    // Skips nodes up to the first RootTag element. If the stream ends first, the
                    // Name check that follows returns NO_ROOT.
                    while (m_XmlReader.Read())
                    {
                        if (m_XmlReader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            if (m_XmlReader.Name == RootTag) { break; }
                        }
                    }

                    // A missing root ends here and leaves the table as it is.
                    if (m_XmlReader.Name != RootTag)
                    {
                        return m_status = (int)XmlStatus.NO_ROOT;
                    }

                    // File not exists or any error
                    if (m_XmlReader.HasAttributes)
                    {
                        // A non-empty rc or err on the root marks an error reply; the root element
                        // read as XML becomes the EXCEPTION message.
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
                        // An empty root returns INFO before Parse runs, so the table is not
                        // truncated.
                        return m_status = ((int)XmlStatus.INFO);
                    }

                    // The reader is left on the root start tag so that Parse can read NrRecs from
                    // it.
                    return Parse(m_XmlReader);
                }
                catch (System.Exception ex)
                {
                    // Malformed XML or read failures end here; the finally block closes the reader
                    // on every path.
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
            /// Runs inside one transaction that ends with EndTransaction(true) on every exit. A
            /// missing, zero or negative NrRecs truncates the table. Otherwise each rec is inserted
            /// or updated, and the load stops with EXCEPTION when both fail.
            /// </summary>
            private int Parse(System.Xml.XmlReader reader)
            {
                long nrRecs = 0;
                double fmult = 0;
                System.Action<string> SetNrRecords = (nr) =>
                    {
                        if (!string.IsNullOrEmpty(nr))
                        {
                            nrRecs = long.Parse(nr);
                            // For 40 records fmult is 2.5, so the 10th rec reports 25. A zero
                            // count divides by 1 instead.
                            fmult = (double)(100.0 / ((nrRecs == 0) ? 1 : nrRecs));
                            SetProgBarValue(0, nrRecs.ToString() + " motivos de regularização forçada.");
                        }
                    };

                int recCounter = 0;
                try
                {
                    SetNrRecords(reader.GetAttribute(XmlAttrNrRecs));

                    m_db.BeginTransaction();

                    using (var reg = new RALTAREL.Table.MRegF(m_db))
                    {
                        // Empties MRegF and returns the status that Write2DataBase reset to OK.
                        if (nrRecs <= 0)
                        {
                            reg.Truncate();
                            return m_status;
                        }

                        reg.Record = reg.CreateRecord();
                        while (reader.Read())
                        {
                            if (reader.NodeType != System.Xml.XmlNodeType.Element) { continue; }

                            switch (reader.Name)
                            {
                                case XmlTag.Rec:
                                    // A new record for each rec keeps a missing cod from
                                    // inheriting the previous element's key.
                                    reg.Record = reg.CreateRecord();
                                    if (nrRecs <= 0) { break; }
                                    SetProgBarValue((int)(++recCounter * fmult), null);

                                    #region Load Atributes
                                    if (reader.HasAttributes)
                                    {
                                        while (reader.MoveToNextAttribute())
                                        {
                                            switch (reader.Name)
                                            {
                                                case XmlAttr.Cod:
                                                    // cod is read as an integer and stored as the record
                                                    // key; any other attribute is skipped by the default
                                                    // branch.
                                                    reg.RecordLocal.MRegF = (short)reader.ReadContentAsInt();
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }
                                        // Design is read only when the rec has attributes, so a
                                        // rec without any keeps the new record's default
                                        // description.
                                        reg.RecordLocal.Design = reader.ReadString();
                                    }
                                    #endregion  Load Atributes

                                    // Update runs only when Insert returns false. When both fail,
                                    // the table's message becomes the status text and the load
                                    // stops.
                                    if (!reg.Insert() && !reg.Update())
                                    {
                                        m_status = (int)(XmlStatus.EXCEPTION);
                                        m_statusMessage = reg.GetLastStatusMessage();
                                        return m_status;
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Parse or database exceptions set EXCEPTION and close the reader; the finally
                    // block still ends the transaction.
                    m_status = (int)(XmlStatus.EXCEPTION);
                    m_statusMessage = ex.Message;
                    Close();
                }
                finally { m_db.EndTransaction(true); }
                return m_status;
            }

            private static class XmlTag
            {
                public const string Root = "root";
                public const string Tab = "TAB";
                public const string Rec = "rec";
            }

            private static class XmlAttr
            {
                public const string Cod = "cod";
            }
        }
    }
}
