/*
 * Builds the XML request for a list of third parties and writes the records in the reply into the
 * local database. Request keeps its filter values in fields and rebuilds the whole XML text in the
 * inherited m_Xml buffer whenever a constructor or property setter changes one of them.
 * Response.Write2DataBase opens an XmlReader on the reply stream and finds the root element. An
 * empty or error root becomes a status code; otherwise the reader goes to Parse. Parse reads the
 * record count and Next from the root, then fills a TerceiroRec from each TER element and inserts
 * or updates it by its ID, reporting through the inherited m_status and m_lastExceptionMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml;
using System.IO;

using RALTAREL.Xml;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Util;
using RALTAREL.Docum;

namespace QUAVADEX.Xml
{
    /// <summary>
    /// Groups the request builder and the reply handler for the third-party list exchange.
    /// </summary>
    public class XmlTerc
    {
        /// <summary>
        /// Request whose XML text is kept in step with its fields, so the inherited m_Xml buffer
        /// can be sent at any time after construction.
        /// </summary>
        public class Request : XmlRequest
        {
            private string m_TerBeg = string.Empty;
            private string m_TerEnd = string.Empty;
            /// <summary>
            /// Sent unchanged in the after attribute unless a constructor or the After property
            /// replaces it.
            /// </summary>
            private UInt64 m_After = 18001230;
            /// <summary>
            /// Upper bound on records per reply, always written as NrRecs; there is no constructor
            /// argument for it, only the MaxRec property.
            /// </summary>
            private UInt16 m_MaxRec = 5000;

            /// <summary>
            /// Unfiltered request: empty range bounds and vendor 0 make SetXml leave out the Vnd,
            /// TerBeg and TerEnd attributes.
            /// </summary>
            public Request(UInt64 after) : this(string.Empty, string.Empty, after, 0) { }

            /// <summary>
            /// A value of 0 means no vendor filter, because SetXml writes Vnd only when this is
            /// above zero.
            /// </summary>
            private UInt32 m_NrVend = 0;

            /// <summary>
            /// Field initializers run before this body, so m_MaxRec is already 5000 when SetXml
            /// builds the first text.
            /// </summary>
            public Request(String tercbeg, String tercend, UInt64 after, UInt32 nrVend)
            {
                m_TerBeg = tercbeg; m_TerEnd = tercend; m_After = after; m_NrVend = nrVend;
                SetXml();
            }

            /// <summary>
            /// Clears the buffer and rebuilds it from scratch, so repeated calls never stack old
            /// attributes. With vendor 19, empty bounds, MaxRec 5000 and Next 0, the result is the
            /// declaration followed by the root tag with Vnd='19' NrRecs='5000' after='18001230'
            /// and a self-closing end.
            /// </summary>
            public void SetXml()
            {
                //Pedido de Terceiros
                //<TERLIST Vnd='19' TerBeg='' TerEnd='' NrRecs='5000' after='18001230' />
                m_Xml.Remove(0, m_Xml.Length);
                m_Xml.Append(base.Declaration);
                m_Xml.AppendFormat("<{0} ", base.RootTag);
                // Optional attributes are written only when set, so the server sees no attribute
                // rather than an empty or zero one.
                if (m_NrVend > 0) m_Xml.AppendFormat("Vnd='{0}' ", m_NrVend);
                if (!string.IsNullOrEmpty(m_TerBeg)) m_Xml.AppendFormat("TerBeg='{0}' ", m_TerBeg);
                if (!string.IsNullOrEmpty(m_TerEnd)) m_Xml.AppendFormat("TerEnd='{0}' ", m_TerEnd);
                // Values are placed inside single-quoted attributes exactly as stored, with no
                // escaping of their characters.
                m_Xml.AppendFormat("NrRecs='{0}' ", m_MaxRec);
                // Next comes from the base class and is written only when positive; its setter
                // does not call SetXml here, so the text is refreshed only by the next constructor
                // call, property set or direct SetXml call.
                if (base.Next > 0) m_Xml.AppendFormat("Next='{0}' ", base.Next);
                // The after attribute also closes the element, so it must stay the last one
                // appended.
                m_Xml.AppendFormat("after='{0}'/>", m_After);
            }

            /// <summary>
            /// Every setter calls SetXml so the buffer always matches the current field values.
            /// </summary>
            public String TerBeg { get { return m_TerBeg; } set { m_TerBeg = value; SetXml(); } }
            public String TerEnd { get { return m_TerEnd; } set { m_TerEnd = value; SetXml(); } }
            public UInt64 After { get { return m_After; } set { m_After = value; SetXml(); } }
            public UInt16 MaxRec { get { return m_MaxRec; } set { m_MaxRec = value; SetXml(); } }


        }

        /// <summary>
        /// Reply handler that turns the server's third-party list into inserts and updates through
        /// CTerceiro.
        /// </summary>
        public class Response : XmlResponse
        {
            /// <summary>
            /// Names of the child elements inside each TER record that Parse maps onto TerceiroRec
            /// fields; elements with any other name are skipped.
            /// </summary>
            private static class XmlTag { 
                public const String Ter = "TER";
                public const String Name = "Name";
                public const String Addr = "Addr";
                public const String Loca = "Loca";
                public const String CdgP = "CdgP";
                public const String Telf = "Telf";
                public const String Telm = "Telm";
                public const String Eml = "Eml";
                public const String Lat = "Lat";
                public const String Lgt = "Lgt";
                public const String DscC = "DscC";
                public const String CliIsencIVA = "CliIsencIVA";
                public const String ForIsencIVA= "ForIsencIVA";
                public const String CPag = "CPag";
                public const String MExp = "MExp";
                public const String Obs = "Obs";
            }

            /// <summary>
            /// Names of the attributes on the TER start tag; flag is matched in lower case, so an
            /// attribute named Flags would be ignored.
            /// </summary>
            private static class XmlAttr {
                public const String ID = "ID";
                public const String NrCli = "NrCli";
                public const String NrFor = "NrFor";
                public const String NrFil = "NrFil";
                public const String NIF = "NIF";
                public const String TpCli = "TpCli";
                public const String Flags = "flag";
            }

            public Response(DBObj db)
                : base(db)
            {
            }

            /// <summary>
            /// Only the empty-reply code gets its own message here; every other code falls back to
            /// the base text.
            /// </summary>
            protected override String GetErrorPT(int code)
            {
                switch (code)
                {
                    case XmlResponse.EMPTY_RESPONSE:
                        // The last sync date is stored as a number, so it is turned to text,
                        // parsed with the date-only storage format and printed again with the
                        // display date format. A stored value that does not match that format
                        // makes ParseExact throw.
                        return String.Format("Não existe terceiro para atualizar. Última atualização: {0}.", 
                            DateTime.ParseExact(PDARegistry.TercSyncLastDate.ToString(),
                            DateExtention.FmtToString(Date.Format.Fmt.FMT_ONLYDATE_NOSYSTEM),
                            Date.Format.FormatProvider).ToString(
                            DateExtention.FmtToString(Date.Format.Fmt.FMT_ONLYDATE)));
                    default: return base.GetErrorPT(code);
                }
            }

            /// <summary>
            /// Returns OK, EMPTY_RESPONSE or XML_EXCEPTION, or whatever Parse returns; cntlen is
            /// only stored in Length, and the reader is closed on every path by the finally block.
            /// </summary>
            protected override int Write2DataBase(Stream strm, int cntlen)
            {
                int nRc = m_status = XmlResponse.OK;
                this.Length = cntlen;
                // The reader is kept in a field so that Close in the finally block can release it.
                this.m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());

                try
                {
                    //Verificar se existe informação a processar
                    Next = 0;
                    // Skips the declaration and any leading nodes until the first element named
                    // RootTag, leaving the reader on its start tag so that its attributes can be
                    // read.
                    while (m_XmlReader.Read())
                    {
                        if (m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == RootTag)
                            break;
                    }

                    if (m_XmlReader.Name != RootTag) m_status = ERROR_BAD_REPLY;
                    // A self-closing root element without rc or err is the reply that has nothing
                    // to update, and GetErrorPT gives it its own message.
                    if (m_XmlReader.IsEmptyElement
                        && String.IsNullOrEmpty(m_XmlReader.GetAttribute("rc"))
                        && String.IsNullOrEmpty(m_XmlReader.GetAttribute("err")))
                    {
                        return (m_status = XmlResponse.EMPTY_RESPONSE);
                    }

                    // An rc or err attribute on the root marks a server-side error; the whole root
                    // element is kept as the message text.
                    if (m_XmlReader.HasAttributes)
                    {
                        String rc = m_XmlReader.GetAttribute("rc");
                        String err = m_XmlReader.GetAttribute("err");
                        if (!String.IsNullOrEmpty(rc) || !String.IsNullOrEmpty(err))
                        {
                            m_status = XmlResponse.XML_EXCEPTION;
                            m_lastExceptionMessage = m_XmlReader.ReadOuterXml();
                            return m_status;
                        }
                    }

                    // The reader is still on the root start tag here, which Parse needs to read
                    // NrRecs and Next from it.
                    nRc = Parse(m_XmlReader);
                }
                catch (Exception e)
                {
                    // Any parse, format or database exception ends processing with its message;
                    // records already written before it remain in the database.
                    m_status = XmlResponse.XML_EXCEPTION;
                    m_lastExceptionMessage = e.Message;
                    return m_status;
                }
                finally
                {
                    this.Close();
                }

                return nRc;
            }

            /// <summary>
            /// Walks the reply from the current position to its end. On success it returns m_status
            /// unchanged, so the status the caller set before the call passes through; the first
            /// failed insert or update stops the walk.
            /// </summary>
            public int Parse(XmlReader m_Reader)
            {
                int m_count = 0;
                long nrRecs = 0;
                // Progress factor in percent per record, set by setNrRecs once the count is known;
                // it stays 0 if no NrRecs arrives, which keeps the bar at 0.
                double fmult = 0;

                Next = 0;

                XmlReader reader = null;
                try
                {
                    Action<String> setNrRecs = (nr) => {
                        if (!String.IsNullOrEmpty(nr))
                        {
                            nrRecs = Int64.Parse(nr);
                            // A zero count is treated as 1 to avoid division by zero. With NrRecs
                            // 400 the factor is 0.25, so the 200th record moves the bar to 50.
                            fmult = 100d / ((nrRecs == 0) ? 1 : nrRecs);
                            SetProgBarValue(0, String.Concat(nrRecs.ToString(), " Terceiros"));
                        }
                    };

                    //Buscar o número de registos
                    setNrRecs(m_Reader.GetAttribute("NrRecs"));
                    // Next is taken from the root element; the same string is reused for any later
                    // TERLIST element.
                    String next = m_Reader.GetAttribute("Next");
                    if (!String.IsNullOrEmpty(next)) Next = Convert.ToInt32(next);

                    // One CTerceiro instance serves every record and is disposed when the walk
                    // ends or returns early.
                    using (var t_terceiro = new CTerceiro(m_db))
                    {
                        //ler os terceiros e processá-los
                        while (m_Reader.Read())
                        {
                            switch (m_Reader.NodeType)
                            {
                                case XmlNodeType.Element:
                                    switch (m_Reader.Name)
                                    {
                                        // A TERLIST element met during the walk refreshes the
                                        // record count and progress scale; continue goes straight
                                        // to the next Read.
                                        case "TERLIST":
                                            {
                                                setNrRecs(m_Reader.GetAttribute("NrRecs"));
                                                if (!String.IsNullOrEmpty(next)) Next = Convert.ToInt32(next);
                                                continue;
                                            }

                                        case "TER":
                                            //Registo do Terceiro
                                            //<TER ID='5322' NrCli='5641' NrFor='5322' NrFil='1' TpCli='1' NIF='44444444444' flag='1'>
                                            t_terceiro.Record = t_terceiro.CreateRecord();
                                            SetProgBarValue((int)(++m_count * fmult), null);

                                            // The subtree reader confines the following loops to
                                            // this TER element, so its children cannot be mistaken
                                            // for the next record.
                                            reader = m_Reader.ReadSubtree();
                                            reader.Read(); // Read the start tag.

                                            //ler os atributos
                                            if (reader.HasAttributes)
                                            {
                                                // ID, NrCli, NrFor, NrFil and NIF are read through
                                                // the subtree reader, while TpCli and flag are read
                                                // through the outer reader, which sits on the same
                                                // node.
                                                while (reader.MoveToNextAttribute())
                                                {
                                                    switch (reader.Name)
                                                    {
                                                        case XmlAttr.ID: t_terceiro.Record.AI_Terc = reader.ReadContentAsLong(); break;
                                                        case XmlAttr.NrCli: t_terceiro.Record.NrCli = reader.ReadContentAsLong(); break;
                                                        case XmlAttr.NrFor: t_terceiro.Record.NrFor = reader.ReadContentAsLong(); break;
                                                        case XmlAttr.NrFil: t_terceiro.Record.NrFil = (Int16)reader.ReadContentAsInt(); break;
                                                        case XmlAttr.NIF: t_terceiro.Record.NIF = reader.ReadContentAsString(); break;
                                                        case XmlAttr.TpCli: t_terceiro.Record.TpCli = (Int16)m_Reader.ReadContentAsInt(); break;
                                                        case XmlAttr.Flags: t_terceiro.Record.Flags = (Int16)m_Reader.ReadContentAsInt(); break;
                                                        default:
                                                            break;
                                                    }
                                                }
                                            }

                                            //Ler os elementos
                                            while (reader.Read())
                                            {
                                                // Each known child element's text fills one record
                                                // field; text outside an element and unknown names
                                                // are skipped.
                                                if (reader.NodeType == XmlNodeType.Element)
                                                {
                                                    switch (reader.Name)
                                                    {
                                                        case XmlTag.Name: t_terceiro.Record.Nome = reader.ReadString(); break;
                                                        case XmlTag.Addr: t_terceiro.Record.Morada = reader.ReadString(); break;
                                                        case XmlTag.Loca: t_terceiro.Record.Localid = reader.ReadString(); break;
                                                        case XmlTag.CdgP: t_terceiro.Record.CPostal = reader.ReadString(); break;
                                                        case XmlTag.Telf: t_terceiro.Record.Telef = reader.ReadString(); break;
                                                        case XmlTag.Telm: t_terceiro.Record.Telem = reader.ReadString(); break;
                                                        case XmlTag.Eml: t_terceiro.Record.Email = reader.ReadString(); break;
                                                        // Lat and Lgt must be whole numbers, since
                                                        // Int64.Parse throws on a decimal point.
                                                        case XmlTag.Lat: t_terceiro.Record.Latd = Int64.Parse(reader.ReadString()); break;
                                                        case XmlTag.Lgt: t_terceiro.Record.Long = Int64.Parse(reader.ReadString()); break;
                                                        // double.Parse uses the invariant culture for the
                                                        // decimal separator.
                                                        case XmlTag.DscC: t_terceiro.Record.Descnt = double.Parse(reader.ReadString(), System.Globalization.CultureInfo.InvariantCulture); break;
                                                        // Unlike DscC, these Int16.Parse calls use the
                                                        // current culture, and a value above 32767 throws an
                                                        // OverflowException that the outer catch reports.
                                                        case XmlTag.CPag: t_terceiro.Record.CPag = Int16.Parse(reader.ReadString()); break;
                                                        case XmlTag.MExp: t_terceiro.Record.MExp = Int16.Parse(reader.ReadString()); break;
                                                        case XmlTag.Obs: t_terceiro.Record.Obs = reader.ReadString(); break;
                                                        case XmlTag.CliIsencIVA: t_terceiro.Record.CliIsencIVA = reader.ReadString(); break;
                                                        case XmlTag.ForIsencIVA: t_terceiro.Record.ForIsencIVA = reader.ReadString(); break;
                                                        default: break;
                                                    }
                                                }
                                            }

                                            // The parsed values are cloned before Get, so they can
                                            // be put back into Record whatever Get leaves there.
                                            TerceiroRec record = (TerceiroRec)t_terceiro.Record.Clone();
                                            // An ID that already exists is updated and any other
                                            // is inserted, so a record repeated in the reply is
                                            // written once and then updated.
                                            if (t_terceiro.Get(record.AI_Terc))
                                            {
                                                t_terceiro.Record = (TerceiroRec)record.Clone();
                                                // The first failed write ends Parse with the
                                                // database error message.
                                                if (!t_terceiro.Update())
                                                {
                                                    m_status=XmlResponse.XML_EXCEPTION;
                                                    m_lastExceptionMessage = t_terceiro.GetLastError();
                                                    return m_status;
                                                }
                                            }
                                            else
                                            {
                                                t_terceiro.Record = (TerceiroRec)record.Clone();
                                                if (!t_terceiro.Insert())
                                                {
                                                    m_status = XmlResponse.XML_EXCEPTION;
                                                    m_lastExceptionMessage = t_terceiro.GetLastError();
                                                    return m_status;
                                                }
                                            }

                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // The reader is closed here as well, so the rest of the reply is not read
                    // after an exception.
                    m_status = XmlResponse.XML_EXCEPTION;
                    m_lastExceptionMessage = e.Message;
                    this.Close();
                }
                return m_status;
            }
        }
    }

}
