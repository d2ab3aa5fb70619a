using System;
using System.Windows.Forms;
using System.Xml;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Xml;

namespace QUAVADEX.Xml
{
    /// <summary>
    /// Groups the request and response types for the payment-condition XML exchange.
    /// </summary>
    public class XmlCPag
    {
        /// <summary>
        /// Adds nothing to XmlRequest and only gives the request a type of its own.
        /// </summary>
        public class Request : XmlRequest
        {
            #region Construtor
            public Request()
            {
            }
            #endregion Construtor

        }
        public class Response:XmlResponse
        {
            #region Construtor
             
            /// <summary>
            /// The database object passed to the base class is what Parse later uses, as m_db, to
            /// open the payment-condition recordset.
            /// </summary>
            public Response(DBObj db)
                : base(db)
            {
            }
            #endregion Construtor

            #region Propriedades

            /// <summary>
            /// Element names that Parse compares against reader node names; only Rec selects a
            /// branch there.
            /// </summary>
            private static class XmlTag
            {
                #pragma warning disable 414
                public const string Root = "root";
                #pragma warning disable 414
                public const string Tab = "TAB";
                #pragma warning disable 414
                public const string Rec = "rec";
            }
            /// <summary>
            /// Attribute names read from each rec element: the payment-condition code and its
            /// number of payment days.
            /// </summary>
            private static class XmlAttr
            {
                #pragma warning disable 414
                public const string Cod = "cod";
                #pragma warning disable 414
                public const string DPag = "DPag";
            }
            #endregion Propriedades
            #region Funcoes

            /// <summary>
            /// Returns 1 for an empty root without rc or err, -10000 with m_lastExceptionMessage set on
            /// a server error code or exception, otherwise the status from Parse.
            /// </summary>
            protected override int Write2DataBase(System.IO.Stream strm, int cntlen)
            {
                // Status and length are reset on every call, so no result from an earlier stream
                // carries over.
                this.m_status = 0;
                this.Length = cntlen;
                this.m_XmlReader = XmlReader.Create(strm, this.SetXmlReaderSettings());

                try
                {
                    // Skips the declaration and any other nodes until the first element whose name
                    // equals RootTag.
                    while (this.m_XmlReader.Read())
                    {
                        if ((this.m_XmlReader.NodeType == XmlNodeType.Element && this.m_XmlReader.Name == this.RootTag))
                        {
                            break;
                        }
                    }
                    // If the stream ends without that element, -9998 is recorded but reading still
                    // goes on; Parse returns it unchanged unless an error replaces it.
                    if (this.m_XmlReader.Name != this.RootTag)
                        this.m_status = -9998;

                    if (this.m_XmlReader.HasAttributes)
                    {
                        String rc = this.m_XmlReader.GetAttribute("rc");
                        String rcdesc = this.m_XmlReader.GetAttribute("err");
                        // Any non-empty rc or err marks a server error; the whole root element is kept as
                        // the message and nothing is written.
                        if (!(String.IsNullOrEmpty(rc) && String.IsNullOrEmpty(rcdesc)))
                        {
                            this.m_status = -10000;
                            this.m_lastExceptionMessage = this.m_XmlReader.ReadOuterXml();

                            return this.m_status;
                        }
                    }
                    // A self-closing root such as <root/> carries no records, so nothing is
                    // written.
                    if (this.m_XmlReader.IsEmptyElement)
                    {
                        return this.m_status = 1;
                    }
                    // The reader is still on the root element here, which lets Parse read its
                    // NrRecs attribute.
                    return this.Parse(m_XmlReader);
                }
                catch (Exception e)
                {
                    this.m_status = -10000;
                    this.m_lastExceptionMessage = e.Message;

                    return this.m_status;
                }
                finally
                {
                    // Runs on every path, including after Parse has already closed the reader on
                    // an exception.
                    this.Close();
                }
            }
            private int Parse(XmlReader m_Reader)
            {
                Int32 iRecs = 0;
                long lTotalRecs = 0;
                double Mult = 0;

                // Turns NrRecs into a per-record progress step; for example, NrRecs of 50 gives
                // Mult 2, so the 25th record moves the bar to 50. A count of zero divides by 1
                // instead.
                Action<String> writeTotalNumberOfRecords = (nr) =>
                {
                    if (!String.IsNullOrEmpty(nr))
                    {
                        // A non-numeric count throws here and is caught below, ending the import
                        // with -10000.
                        lTotalRecs = Int64.Parse(nr);
                        Mult = 100d / ((lTotalRecs == 0) ? 1 : lTotalRecs);
                        this.SetProgBarValue(0, (lTotalRecs.ToString() + " condições de pagamento."));
                    }
                };

                try
                {
                    writeTotalNumberOfRecords(m_Reader.GetAttribute("NrRecs"));

                    // One recordset, keyed on PK_TBL_CPag, serves every record and is disposed
                    // when reading ends or fails.
                    using (CPagRecSet rs = new CPagRecSet(this.m_db, "PK_TBL_CPag"))
                    {
                        while (m_Reader.Read())
                        {
                            if (m_Reader.NodeType == XmlNodeType.Element)
                            {
                                switch (m_Reader.Name)
                                {
                                    case XmlTag.Rec:
                                        // When NrRecs is missing or zero, lTotalRecs stays 0, so
                                        // every rec element is skipped and nothing is stored.
                                        if (lTotalRecs > 0)
                                        {
                                            this.SetProgBarValue((int)(++iRecs * Mult), null);
                                            if (m_Reader.HasAttributes)
                                            {
                                                // Walks the element's attributes and parses each
                                                // value as an integer; the cast to short wraps
                                                // values outside its range under default unchecked
                                                // arithmetic.
                                                while (m_Reader.MoveToNextAttribute())
                                                {
                                                    switch (m_Reader.Name)
                                                    {
                                                        case XmlAttr.Cod:
                                                            rs.Record.CPag = (short)m_Reader.ReadContentAsInt();
                                                            break;
                                                        case XmlAttr.DPag:
                                                            rs.Record.DiasPag = (short)m_Reader.ReadContentAsInt();
                                                            break;
                                                    }
                                                }
                                                // rs.Record is reused across records, so an
                                                // attribute missing from one rec element leaves the
                                                // value from the previous record in place.
                                                rs.Record.Design = m_Reader.ReadString();
                                            }
                                            // Get can load the stored row into rs.Record, so the
                                            // parsed values are cloned first and restored before
                                            // the write.
                                            CPagRec tmpRec = (CPagRec)rs.Record.Clone();

                                            // The code acts as an upsert: an existing code is
                                            // updated and a new code is inserted.
                                            if (rs.Get(rs.Record.CPag))
                                            {
                                                rs.Record = (CPagRec)tmpRec.Clone();
                                                if (!rs.Update())
                                                {
                                                    // The first failed write stops the import; records
                                                    // written before it stay in the table.
                                                    this.m_status = -10000;
                                                    this.m_lastExceptionMessage = rs.GetLastError();
                                                    return this.m_status;
                                                }
                                            }
                                            else
                                            {
                                                rs.Record = (CPagRec)tmpRec.Clone();

                                                if (!rs.Insert())
                                                {
                                                    this.m_status = -10000;
                                                    this.m_lastExceptionMessage = rs.GetLastError();
                                                    return this.m_status;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any read or conversion error ends the loop with the exception text kept as
                    // the message.
                    this.m_status = -10000;
                    this.m_lastExceptionMessage = e.Message;
                    this.Close();
                }
                // Returns 0 when every record was stored, unless -9998 was already set for a
                // missing root.
                return this.m_status;
            }
            #endregion Funcoes
        }
    }
}
