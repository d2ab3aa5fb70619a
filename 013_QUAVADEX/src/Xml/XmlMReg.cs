/*
 * Imports forced-regularisation reasons from an XML response into the MotReg table. Write2DataBase
 * moves the reader to the root, stops on a server error attribute or an empty root, and otherwise
 * hands the reader, still on the root, to Parse. Parse takes the record count from the root, then
 * upserts each rec element by its cod key and advances a progress bar. Both methods report through
 * m_status and m_lastExceptionMessage, and m_status keeps the 0 set at entry when every record is
 * stored.
 */
using System;
using System.IO;
using System.Xml;

using RALTAREL;
using RALTAREL.Xml;
using RALTAREL.BD.TBL;

namespace QUAVADEX.Xml
{
    public class XmlMReg
    {

        public class Request : XmlRequest
        {
            public Request() : base() { }
        }

        public class Response : XmlResponse
        {
            #region Tags & Attrs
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
            #endregion

            public Response(RALTAREL.BD.DBObj db) : base(db) { }

            /// <summary>
            /// Returns 1 for an empty root without rc or err, -10000 on a server error or exception,
            /// otherwise the result of Parse. The stream is always closed on the way out.
            /// </summary>
            protected override int Write2DataBase(Stream strm, int cntlen)
            {
                m_status = 0;
                this.Length = cntlen;
                m_XmlReader = XmlReader.Create(strm, base.SetXmlReaderSettings());

                try
                {
                    // Skips the prolog and any other nodes until the root element is reached.
                    while (m_XmlReader.Read())
                    {
                        if (m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == base.RootTag)
                            break;
                    }

                    // If the stream ends without the root, the status becomes -9998, but the
                    // checks below still run on the reader's current node.
                    if (m_XmlReader.Name != base.RootTag) m_status = -9998;

                    // An "rc" or "err" attribute on the root carries a server error. The whole root element
                    // is kept as the message instead of being parsed.
                    if (m_XmlReader.HasAttributes)
                    {
                        string rc = m_XmlReader.GetAttribute("rc");
                        string rt = m_XmlReader.GetAttribute("err");
                        if (!string.IsNullOrEmpty(rc) || !string.IsNullOrEmpty(rt))
                        {
                            m_status = -10000;
                            m_lastExceptionMessage = m_XmlReader.ReadOuterXml();
                            return m_status;
                        }
                    }

                    // An empty root element without an error attribute means there are no reasons to
                    // import, which counts as success.
                    if (m_XmlReader.IsEmptyElement) return (m_status = 1);

                    // The reader is still on the root here, so Parse can read the NrRecs attribute
                    // from it.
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
                    this.Close();
                }              
            }

            private int Parse(XmlReader m_Reader)
            {
                long nrRecs = 0;
                int recno = 0;
                double fmult = 0;

                try
                {
                    // Parses the declared record count and sets the progress step as a percentage
                    // per record. For example, NrRecs "4" gives fmult 25, so records 1 to 4 report
                    // 25, 50, 75 and 100. A count of 0 divides by 1 instead of 0.
                    Action<string> setnrRecs = (nr) =>
                    {
                        if (!string.IsNullOrEmpty(nr))
                        {
                            nrRecs = System.Int64.Parse(nr);
                            fmult = (double)(100.0 / ((nrRecs == 0) ? 1 : nrRecs));
                            SetProgBarValue(0, string.Concat(nrRecs.ToString(), " motivos de regularização forçada."));
                        }
                    };

                    // Without an NrRecs attribute, nrRecs stays 0 and every rec element below is
                    // ignored.
                    setnrRecs(m_Reader.GetAttribute("NrRecs"));

                    // The recordset's Record serves as the buffer that the parsed attributes and
                    // text are written into.
                    using (MotivoRegRecSet MotRegRS = new MotivoRegRecSet(m_db, "PK_TBL_MotReg"))
                    {
                        while (m_Reader.Read())
                        {
                            if (m_Reader.NodeType == XmlNodeType.Element)
                            {
                                switch (m_Reader.Name)
                                {
                                    case XmlTag.Rec:
                                        {
                                            // A declared count of zero or less means no rec is
                                            // stored.
                                            if (nrRecs <= 0) continue;

                                            SetProgBarValue((int)(++recno * fmult), null);

                                            if (m_Reader.HasAttributes)
                                            {
                                                // Only the cod attribute is used, cast to short as
                                                // the table key. Any other attributes are passed
                                                // over.
                                                while (m_Reader.MoveToNextAttribute())
                                                {
                                                    switch (m_Reader.Name)
                                                    {
                                                        case XmlAttr.Cod:
                                                            MotRegRS.Record.MotReg = (short)m_Reader.ReadContentAsInt();
                                                            break;
                                                    }
                                                }
                                                // Design is taken from ReadString after the
                                                // attribute walk.
                                                MotRegRS.Record.Design = m_Reader.ReadString();
                                            }

                                            // The parsed values are copied before Get, because Get
                                            // may replace Record. The copy is put back before
                                            // Update or Insert.
                                            MotivoRegRec newrec = (MotivoRegRec)MotRegRS.Record.Clone();

                                            // An existing key is updated, and a new one is
                                            // inserted. The first failing write stops the import
                                            // with -10000 and the recordset's error text.
                                            if (MotRegRS.Get(MotRegRS.Record.MotReg))
                                            {
                                                MotRegRS.Record = (MotivoRegRec)newrec.Clone();
                                                if (!MotRegRS.Update())
                                                {
                                                    m_status = -10000;

                                                    m_lastExceptionMessage = MotRegRS.GetLastError();

                                                    return m_status;
                                                }
                                            }
                                            else
                                            {
                                                MotRegRS.Record = (MotivoRegRec)newrec.Clone();
                                                if (!MotRegRS.Insert())
                                                {
                                                    m_status = -10000;

                                                    m_lastExceptionMessage = MotRegRS.GetLastError();

                                                    return m_status;
                                                }
                                            }
                                            break;
                                        }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception during parsing or a database call ends the import with -10000
                    // and the exception message.
                    m_status = -10000;

                    m_lastExceptionMessage = e.Message;

                    this.Close();
                }
                return m_status;
            }
        }
    }
}
