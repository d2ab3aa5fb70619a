using System;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

using RALTAREL.DB;
using RALTAREL.Table;

namespace RALTAREL.Xml
{
    /// <summary>
    /// Request / Response. Processa dados de entrada (Request).
    /// Trata os dados de resposta e guarda na base de dados (Response). 
    /// XmlQryOnline. Processo para receber os dados referentes às Queries do Online
    /// </summary>
    public class XmlQryOnline
    {
        /// <summary>
        /// Element names the XML reader matches against; "Lables" is spelled as the server sends
        /// it, and the record's name travels in the "Name" element.
        /// </summary>
        private static class XmlTag
        {
            public const string Root             = "root";
            public const string Rec              = "rec";
            public const string Labels           = "Lables";
            public const string Design         = "Name";
            public const string Qry              = "Qry";
        }
        private static class XmlAttr
        {
            public const string QryID            = "QryID";
        }
        public XmlQryOnline()
        {
        }
        public class Request : XmlRequest
        {
            public Request()
                :
                base()
            {

            }
        }

        #region Response
        /// <summary>
        /// Resposta a pedido de actualização da lista de queries remote (TBL_RemoteQry).
        // Ex:
        //  <root>
        //  <data nrrecs="2">
        //      <rec QryID="10100">
        //          <Name><![CDATA[4096_04_Aux]]></Name>
        //          <Lables><![CDATA[Nº documento:   ;cd_doc]]></Lables>
        //          <Qry><![CDATA[SELECT Count(*) 
        //              FROM DF_Dado aD
        //              INNER JOIN DF_Linha aL ON (aD.Serie = aL.Serie AND aD.IDDoc=aL.IDDoc)
        //              WHERE aD.Serie='A' AND aD.Numero = @P0Arg]]>
        //          </Qry>
        //      </rec>
        //      <rec QryID="10101">
        //          <Name><![CDATA[4096_05_Aux]]></Name>
        //          <Lables><![CDATA[Entidade:;Data inicio:;Data fim:]]></Lables>
        //          <Qry><![CDATA[SELECT Count(*) As Num 
        //              FROM DF_Dado aD 
        //              INNER JOIN DF_Linha aL ON (aD.Serie = aL.Serie AND aD.IDDoc = aL.IDDoc) 
        //              WHERE aD.EntidadeID = '@P0Arg' AND (aD.DataDoc BETWEEN @P1Arg  AND @P2Arg)
        //          ]]></Qry>
        //      </rec>
        //  </data>
        //  </root>
        /// </summary>
        public class Response : XmlResponse
        {
            public Response(IDatabase db)
                :
                base(db)
            {

            }
            protected override int Write2DataBase(Stream strm, int cntlen)
            {
                // Status and length are reset on every call, because the response object keeps
                // them between calls.
                m_status = 0;
                Length = cntlen;

                m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());
                string err = string.Empty;
                string rc = string.Empty;
                try
                {
                    // Skips the declaration and any leading nodes until the first root element.
                    while (m_XmlReader.Read())
                    {
                        if (m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == RootTag)
                        {
                            break;
                        }
                    }

                    // A stream with no root returns -9998 and leaves the table as it is.
                    if (m_XmlReader.Name != RootTag)
                    {
                        return m_status = -9998;
                    }

                    //Check xml root attributes
                    if (m_XmlReader.HasAttributes)
                    {
                        rc = m_XmlReader.GetAttribute("rc");
                        err = m_XmlReader.GetAttribute("err");
                        if (!string.IsNullOrEmpty(rc) || !string.IsNullOrEmpty(err))
                        {
                            m_status = -10000;
                            // ReadOuterXml moves the reader past the root, so it must be the last
                            // read on this path.
                            m_statusMessage = m_XmlReader.ReadOuterXml();
                            return m_status;
                        }
                    }

                    //empty node <root ... /> without rc or err
                    if (m_XmlReader.IsEmptyElement)
                    {
                        return m_status = 1;
                    }
                    //parse xml
                    return Parse(m_XmlReader);
                }
                catch (Exception ex)
                {
                    m_status = -10000;
                    m_statusMessage = ex.Message;
                    return m_status;
                }
                finally
                {
                    // Runs on every path, including after Parse returns.
                    Close();
                }
            }
            /// <summary>
            /// // Ex:
            //  <root>
            //  <data nrrecs="2">
            //      <rec QryID="10100">
            //          <Name><![CDATA[4096_04_Aux]]></Name>
            //          <Lables><![CDATA[Nº documento:   ;cd_doc]]></Lables>
            //          <Qry><![CDATA[SELECT Count(*) 
            //              FROM DF_Dado aD
            //              INNER JOIN DF_Linha aL ON (aD.Serie = aL.Serie AND aD.IDDoc=aL.IDDoc)
            //              WHERE aD.Serie='A' AND aD.Numero = @P0Arg]]>
            //          </Qry>
            //      </rec>
            //      <rec QryID="10101">
            //          <Name><![CDATA[4096_05_Aux]]></Name>
            //          <Lables><![CDATA[Entidade:;Data inicio:;Data fim:]]></Lables>
            //          <Qry><![CDATA[SELECT Count(*) As Num 
            //              FROM DF_Dado aD 
            //              INNER JOIN DF_Linha aL ON (aD.Serie = aL.Serie AND aD.IDDoc = aL.IDDoc) 
            //              WHERE aD.EntidadeID = '@P0Arg' AND (aD.DataDoc BETWEEN @P1Arg  AND @P2Arg)
            //          ]]></Qry>
            //      </rec>
            //  </data>
            //  </root>
            /// </summary>
            /// <param name="reader"></param>
            /// <returns></returns>
            public int Parse(XmlReader reader)
            {
                // fmult turns the record count into a percent step: 4 records give 25.0, so the
                // third rec moves the bar to 75.
                long nrRecs = 0;
                int count = 0;
                double fmult = 0.0;
                Action<string> SetNRecs = nr => 
                {
                    if(!string.IsNullOrEmpty(nr))
                    {
                        // Throws FormatException on a non-numeric nrrecs; the catch below turns
                        // that into status -10000.
                        nrRecs = long.Parse(nr);
                        // A count of zero divides by 1 to avoid a division by zero, though the
                        // nrRecs <= 0 check below returns before any progress is shown.
                        fmult = 100.0 / ((nrRecs == 0) ? 1.0 : nrRecs); 
                        SetProgBarValue(0, new string[] { nrRecs.ToString() + " Queries." });
                    }
                };
                try
                {
                    // The attribute is read from the node the reader is on when Parse is entered;
                    // if nrrecs is missing there, nrRecs stays 0 and the table gets truncated.
                    SetNRecs(reader.GetAttribute(XmlAttrNrRecs));

                    // Every insert and update of this batch runs in one transaction, and the
                    // finally below commits it only when no error occurred.
                    m_db.BeginTransaction();

                    //recupera registos do Tabela 
                    using (RemoteQry tmpT = new RemoteQry(m_db))
                    {
                        // A count of zero or less means the server list is empty, so all locally
                        // stored queries are removed.
                        if (nrRecs <= 0)
                        {
                            tmpT.Truncate();
                            return m_status;
                        }

                        // A single record object is reused for every rec. Fields that a later rec
                        // does not carry keep the previous rec's values.
                        tmpT.Record = tmpT.CreateRecord();
                        while (reader.Read())
                        {
                            //node exterior a <db>
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                switch(reader.Name)
                                {
                                    case XmlTag.Rec:
                                        if(nrRecs > 0)
                                        {
                                            // Progress is an integer percent from 0 to 100,
                                            // computed with the fmult step.
                                            SetProgBarValue((int)((++count) * fmult), null);
                                        }
                                        //parse nodes...
                                        using (XmlReader subReader = reader.ReadSubtree())
                                        {
                                            while (subReader.Read())
                                            {
                                                //parse nodes...
                                                if (subReader.NodeType == XmlNodeType.Element)
                                                {
                                                    switch (subReader.Name)
                                                    {
                                                        // The subtree's first element is the rec itself, and
                                                        // that is where the QryID attribute is read.
                                                        case XmlTag.Rec:
                                                            if (subReader.HasAttributes)
                                                            {
                                                                while (subReader.MoveToNextAttribute()) 
                                                                { 
                                                                    if(subReader.Name == XmlAttr.QryID)
                                                                    {
                                                                        // Throws on a non-numeric QryID, which aborts the
                                                                        // whole batch through the outer catch.
                                                                        tmpT.RecordLocal.IDQry = subReader.ReadContentAsLong();
                                                                    }
                                                                }              
                                                            }
                                                            break;
                                                        case XmlTag.Design:
                                                            tmpT.RecordLocal.Nome = subReader.ReadString();
                                                            break;
                                                        case XmlTag.Qry:
                                                            // A text that still holds a literal CDATA wrapper is
                                                            // captured up to the first ']'. A real CDATA section
                                                            // reaches here already unwrapped and is kept whole.
                                                            string txt = subReader.ReadString();
                                                            Regex rex = new Regex(@"\<\!\[CDATA\[(?<text>[^\]]*)\]\]\>");
                                                            if (rex.IsMatch(txt))
                                                            {
                                                                Match match = rex.Match(txt);
                                                                tmpT.RecordLocal.Qry = match.Groups["text"].Value;
                                                            }
                                                            else
                                                            {
                                                                tmpT.RecordLocal.Qry = txt;
                                                            }
                                                            break;
                                                        case XmlTag.Labels:
                                                            tmpT.RecordLocal.Labels = subReader.ReadString();
                                                            if (!string.IsNullOrEmpty(tmpT.RecordLocal.Labels))
                                                            {
                                                                // NrArgs is the number of ';'-separated labels.
                                                                // "Entidade:;Data inicio:;Data fim:" gives 3, and a
                                                                // trailing ';' adds one more, empty, label.
                                                                string[] args = tmpT.RecordLocal.Labels.Split(new char[] { ';' });
                                                                tmpT.RecordLocal.NrArgs = (short)args.Length;
                                                            }
                                                            break;
                                                        default:
                                                            break;
                                                    }
                                                }
                                            }
                                        }
                                        // Upsert: the insert fails for an existing QryID, so an
                                        // update is tried next. Only when both fail does the batch
                                        // stop.
                                        if (!tmpT.Insert())
                                        {
                                            if (!tmpT.Update())
                                            {
                                                m_status = -10000;
                                                m_statusMessage = tmpT.GetLastStatusMessage();
                                                return m_status;
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    m_status = -10000;
                    m_statusMessage = e.Message;
                    // The reader is closed here, and Write2DataBase closes it again in its own
                    // finally.
                    Close();
                }
                finally
                {
                    m_db.EndTransaction(m_status != (int)XmlStatus.EXCEPTION);
                }
                return m_status;
            }
            public int ParseRec(XmlReader recNode)
            {
                // Always returns 0 and reads nothing.
                return 0;
            }
        }
        #endregion
    }
}
