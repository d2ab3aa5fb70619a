/*
 * Loads shipping-mode rows from an XML response into the MExp table through MExpRecSet.
 * Write2DataBase resets the status, creates the reader over the stream and advances to the root
 * element. It then stops on a server error, returns for an empty root, or passes the reader, still
 * on the root, to Parse. Parse takes the row count from the root's NrRecs attribute, then for each
 * rec element reads the cod attribute and the text into the record set's Record, and updates the
 * stored row with that key or inserts a new one. Status 0 means success; storage and parse
 * failures set -10000 with a message in m_lastExceptionMessage.
 */
using System;
using System.IO;
using System.Xml;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Xml;

namespace QUAVADEX.Xml
{
    /// <summary>
    /// <para> CLASSE 10-03-2014 17:54 </para>
    /// </summary>
    public class XmlMExp
    {
        public XmlMExp()
        { }

        public class Request : XmlRequest
        {
            public Request()
            { }
        }

        public class Response : XmlResponse
        {
            public Response(DBObj db)
                : base(db) { }

            /// <summary>
            /// Reads up to the root element and hands the rest to Parse. Returns 1 for an empty
            /// root without rc or err and -10000 for a root with rc or err set or an exception. The
            /// reader is closed on every exit.
            /// </summary>
            protected override int Write2DataBase(Stream strm, int cntlen)
            {
                // Reset so a reused Response starts from success; Parse returns this value when
                // nothing fails.
                m_status = 0;

                Length = cntlen;
                m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());
                try
                {
                    while (m_XmlReader.Read())
                    {
                        //<root>
                        //</root>
                        if (m_XmlReader.NodeType == XmlNodeType.Element &&
                            m_XmlReader.Name == RootTag)
                            break;
                    }
                    // When the stream ends without the root element, -9998 is kept and returned
                    // unless a later step overwrites it; Name is then empty, so the empty-element
                    // check fails and Parse is still called but reads nothing more.
                    if (m_XmlReader.Name != RootTag)
                        m_status = -9998;

                    // A non-empty rc or err attribute on the root signals an error from the server;
                    // the whole element becomes the error message.
                    if (m_XmlReader.HasAttributes)
                    {
                        string rc = m_XmlReader.GetAttribute("rc");
                        string msg = m_XmlReader.GetAttribute("err");
                        if (!string.IsNullOrEmpty(rc) || !string.IsNullOrEmpty(msg))
                        {
                            m_status = -10000;
                            m_lastExceptionMessage = m_XmlReader.ReadOuterXml();
                            return m_status;
                        }
                    }
                    if (m_XmlReader.IsEmptyElement)
                        return m_status = 1;

                    return Parse(m_XmlReader);
                }
                catch (Exception ex)
                {
                    m_status = -10000;
                    m_lastExceptionMessage = ex.Message;
                    return m_status;
                }
                finally
                {
                    Close();
                }
            }

            private int Parse(XmlReader m_Reader)
            {
                try
                {
                    long nrRecs = 0;
                    int progstatus = 0;
                    double fmult = 0;
                    // Called once with the root's NrRecs value; when the attribute is missing,
                    // nrRecs stays 0 and every rec element is skipped at the nrRecs check below. A
                    // non-numeric value makes long.Parse throw, which the catch turns into -10000.
                    Action<string> SetNumRecords = (nr) =>
                    {
                        if (!string.IsNullOrEmpty(nr))
                        {
                            nrRecs = long.Parse(nr);
                            // fmult turns the running count into a percent: NrRecs=50 gives 2, so
                            // the 10th rec sets the bar to 20; the 0 guard avoids dividing by
                            // zero.
                            fmult = 100d / (nrRecs == 0 ? 1 : nrRecs);
                            SetProgBarValue(0, new string[] { nrRecs.ToString() + " modos de expedição." });
                        }
                    };

                    SetNumRecords(m_Reader.GetAttribute("NrRecs"));

                    // Disposed on every return, including the early ones after a failed Update or
                    // Insert.
                    using (var recSet = new MExpRecSet(m_db, "PK_TBL_MExp"))
                    {
                        while (m_Reader.Read())
                        {
                            //<root>
                            //      <TAB NrRecs="">
                            //          <rec cod="1"></rec>
                            //       </TAB>
                            //</root>
                            if (m_Reader.NodeType == XmlNodeType.Element)
                            {
                                switch (m_Reader.Name)
                                {
                                    case XmlTag.Rec:
                                        if (nrRecs > 0)
                                        {
                                            SetProgBarValue((int)(++progstatus * fmult), null);
                                            // Without attributes Record is not touched, so it
                                            // keeps the cod and Design of the previous row, and
                                            // that row is written again.
                                            if (m_Reader.HasAttributes)
                                            {
                                                while (m_Reader.MoveToNextAttribute())
                                                {
                                                    switch (m_Reader.Name)
                                                    {
                                                        case XmlAttr.Cod:
                                                            recSet.Record.MExp = (short)m_Reader.ReadContentAsInt();
                                                            break;
                                                    }
                                                }
                                                recSet.Record.Design = m_Reader.ReadString();
                                            }

                                            // Get may load the stored row into Record, so the
                                            // parsed values are saved in this clone first and put
                                            // back before Update or Insert.
                                            MExpRec rec = recSet.Record.Clone() as MExpRec;
                                            //já existe um registo com essa chave
                                            if (recSet.Get(recSet.Record.MExp))
                                            {
                                                recSet.Record = rec.Clone() as MExpRec;
                                                if (!recSet.Update())
                                                {
                                                    // The first failed write stops the import and
                                                    // returns the record set's error text.
                                                    m_status = -10000;
                                                    m_lastExceptionMessage = recSet.GetLastError();
                                                    return m_status;
                                                }
                                            }
                                            else
                                            {
                                                recSet.Record = rec.Clone() as MExpRec;
                                                if (!recSet.Insert())
                                                {
                                                    m_status = -10000;
                                                    m_lastExceptionMessage = recSet.GetLastError();
                                                    return m_status;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_status = -10000;
                    m_lastExceptionMessage = ex.Message;
                    // Closes the reader here as well; Write2DataBase closes it again in its
                    // finally block.
                    Close();
                }
                return m_status;
            }

            #region XmlTags

            static class XmlAttr
            {
                public const string Cod = "cod";
            }

            static class XmlTag
            {
                public const string Root = "root";
                public const string Tab = "TAB";
                public const string Rec = "rec";
            }

            #endregion
        }
    }
}
