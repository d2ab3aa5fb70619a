/*
 * Requests a table of payment methods from a server and loads the XML reply into the local SQL
 * Server CE table through MPagRecSet. Request builds a one-element query that names the table
 * number. Response reads the reply stream: Write2DataBase finds the root element, checks it for
 * error attributes and hands the reader to Parse. Parse updates or inserts one record per rec
 * element and moves a progress bar as it goes. Status codes and the last error message are kept in
 * the inherited fields m_status and m_lastExceptionMessage.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Xml;

namespace QUAVADEX.Xml
{
    public class XmlMPag
    {
        public XmlMPag() : base() { }

        private static class XmlAttr
        {
            #region Atributos para construir o Xml

            public const string Cod = "cod";
            public const string TpCodCC = "TpCodCC";

            #endregion
        }
        private static class XmlTag
        {
            #region Tags para construir o Xml

            public const string Root = "root";
            public const string Tab = "TAB";
            public const string Rec = "rec";

            #endregion
        }

        //############################################################
        public class Request : XmlRequest
        {
            private uint m_NrTab;

            public Request(uint nrtab) : base()
            {
                m_NrTab = nrtab;
                SetXml();
            }

            private void SetXml()
            {
                // The buffer is cleared first, so each call to SetXml, including every NrTab
                // assignment, leaves exactly one declaration and one root element.
                m_Xml.Remove(0, m_Xml.Length);
                m_Xml.Append(Declaration);
                // With nrtab 5 this appends a self-closing root element carrying nrTab='5', named
                // by RootTag.
                m_Xml.AppendFormat("<{0} nrTab='{1}'/>", RootTag, m_NrTab);
            }

            /// <summary>
            /// Assigning NrTab rebuilds the request text at once, so the XML always matches the
            /// stored number.
            /// </summary>
            public uint NrTab { get { return m_NrTab; } set { m_NrTab = value; SetXml(); } }
        }

        public class Response : XmlResponse
        {
            public Response(DBObj db) : base(db) { }

            /// <summary>
            /// Returns 1 for an empty root, Parse's result for a root with content, or a negative
            /// status on error. The finally block closes the reader on every path, including after
            /// Parse.
            /// </summary>
            protected override int Write2DataBase(Stream strm, int cntlen)
            {
                m_status = 0;
                Length = cntlen;

                m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());
                try
                {
                    while (m_XmlReader.Read())
                    {
                        // Nodes before the first element named RootTag, such as the declaration,
                        // are skipped.
                        if (m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == RootTag) break;
                    }
                    // If no such element is found, the status becomes -9998 and the code below
                    // still runs.
                    if (m_XmlReader.Name != RootTag) m_status = -9998;

                    if (m_XmlReader.HasAttributes)
                    {
                        string s = m_XmlReader.GetAttribute("rc");
                        string serr = m_XmlReader.GetAttribute("err");
                        // A non-empty rc or err attribute marks a server error, and the whole root
                        // element becomes the error message.
                        if (!string.IsNullOrEmpty(s) || !string.IsNullOrEmpty(serr))
                        {
                            m_status = -10000;
                            m_lastExceptionMessage = m_XmlReader.ReadOuterXml();
                            return m_status;
                        }
                    }
                    // A self-closing root holds no records, so status 1 is returned without
                    // touching the table.
                    if (m_XmlReader.IsEmptyElement) { return m_status = 1; }
                    return Parse(m_XmlReader);
                }
                catch (Exception ex)
                {
                    m_status = -10000; ;
                    m_lastExceptionMessage = ex.Message;
                    return m_status;
                }
                finally { Close(); }
            }

            private int Parse(XmlReader m_Reader)
            {
                try
                {
                    long nrRecs = 0;
                    int recordCount = 0;
                    double fmult = 0.0;

                    // NrRecs gives both the record count and the progress step per record. A
                    // missing or empty attribute leaves nrRecs at 0.
                    Action<string> prepNrRecs = (nr) =>
                    {
                        if (!string.IsNullOrEmpty(nr))
                        {
                            nrRecs = long.Parse(nr);
                            // For NrRecs 200, fmult is 0.5, so the 100th rec moves the bar to 50.
                            // A count of 0 is divided as 1 so there is no division by zero.
                            fmult = (100.0 / (nrRecs == 0 ? 1L : nrRecs));
                            SetProgBarValue(0, nrRecs.ToString() + " meios de pagamento.");  // inicializar progressBar
                        }
                    };
                    prepNrRecs(m_Reader.GetAttribute("NrRecs"));

                    using (MPagRecSet mpag = new MPagRecSet(m_db, "PK_TBL_MPag"))
                    {
                        while (m_Reader.Read())
                        {
                            if (m_Reader.NodeType == XmlNodeType.Element)
                            {
                                switch (m_Reader.Name)
                                {
                                    case XmlTag.Rec:
                                        // When nrRecs is 0 or below, every rec element is ignored,
                                        // so a reply without NrRecs imports nothing.
                                        if (nrRecs <= 0) break;

                                        SetProgBarValue((int)(++recordCount * fmult), null); // progressBar...

                                        if (m_Reader.HasAttributes)
                                        {
                                            // Only cod and TpCodCC are used and other attributes
                                            // are passed over; both values are read as int and
                                            // cast to short.
                                            while (m_Reader.MoveToNextAttribute())
                                            {
                                                switch (m_Reader.Name)
                                                {
                                                    case XmlAttr.Cod: mpag.Record.MPag = (short)m_Reader.ReadContentAsInt(); break;
                                                    case XmlAttr.TpCodCC: mpag.Record.TpDocPoc = (short)m_Reader.ReadContentAsInt(); break;
                                                }
                                            }
                                            // Design is filled only inside this branch, so a rec
                                            // without attributes keeps the values the previous rec
                                            // left in Record.
                                            mpag.Record.Design = m_Reader.ReadString();
                                        }

                                        // The parsed values are saved first because Get may load
                                        // the stored row into Record; they are put back before
                                        // Update or Insert.
                                        MPagRec t = (MPagRec)mpag.Record.Clone();
                                        // cod is the lookup key: an existing row is updated,
                                        // otherwise a new one is inserted. The first failing write
                                        // stops the import and keeps the record set's error.
                                        if (mpag.Get(mpag.Record.MPag))
                                        {
                                            mpag.Record = (MPagRec)t.Clone();
                                            if (!mpag.Update())
                                            {
                                                m_status = -10000;
                                                m_lastExceptionMessage = mpag.GetLastError();
                                                return m_status;
                                            }
                                            break;
                                        }

                                        mpag.Record = (MPagRec)t.Clone();
                                        if (!mpag.Insert())
                                        {
                                            m_status = -10000;
                                            m_lastExceptionMessage = mpag.GetLastError();
                                            return m_status;
                                        }

                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Format errors, such as a non-numeric NrRecs or attribute value, end up here;
                    // the reader is closed and the status is set to -10000.
                    m_status = -10000;
                    m_lastExceptionMessage = ex.Message;
                    Close();
                }
                // After a full pass this is still the 0 set in Write2DataBase, unless the root
                // element was not found.
                return m_status;
            }
        }
    }
}
