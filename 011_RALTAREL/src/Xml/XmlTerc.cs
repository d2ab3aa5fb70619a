/*
 * Builds the request for third-party records and loads the reply into the local database. Request
 * keeps a small XML string in step with its fields: every constructor and property setter rebuilds
 * it through SetXml. Response.Write2DataBase moves the reader to the root element, maps an empty
 * root to status 3 and a root carrying rc or err to -10000, and otherwise hands the reader to
 * Parse. Parse reads each TER element through a subtree reader into one reused CTerceiro record,
 * inserts or updates it, and advances a progress bar, all inside a single database transaction
 * that is ended in a finally block.
 */
#define USE_MARSHAL
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Windows.Forms;

using RALTAREL.Util;
using RALTAREL.Table;
using RALTAREL.DB;
using RALTAREL.Docum;


namespace RALTAREL.Xml
{
    public class XmlTerc
    {
        /// <summary>
        /// Class Request
        /// </summary>
        public class Request : XmlRequest
        {
            
            /// <summary>
            /// Class Request
            /// </summary>
            /// <param name="after"></param>
            public Request(ulong after)
                : this(string.Empty, string.Empty, after, 0)
            {
                
            }

            /// <summary>
            /// Optional range filters; SetXml leaves out TerBeg or TerEnd when its string is null
            /// or empty, and Vnd when the vendor number is zero.
            /// </summary>
            string m_TerBeg = string.Empty;
            string m_TerEnd = string.Empty;
            ulong m_After = 18001230;
            uint m_NrVend = 0;

            /// <summary>
            /// Class Request
            /// </summary>
            /// <param name="tercbeg"></param>
            /// <param name="tercend"></param>
            /// <param name="after"></param>
            /// <param name="nrVend"></param>
            public Request(string tercbeg, string tercend, ulong after, uint nrVend)
            {
                // The single-argument constructor chains here with empty range strings and vendor
                // 0, so its request carries only the after attribute.
                m_TerBeg = tercbeg;
                m_TerEnd = tercend;
                m_After  = after;
                m_NrVend = nrVend;
                
                SetXml();
            }

            protected void SetXml()
            {
                // The buffer is cleared first so that a setter calling SetXml again replaces the
                // text instead of appending a second element.
                m_Xml.Remove(0, m_Xml.Length);

                

                m_Xml.Append(Declaration);
                // Example: tercbeg "A", tercend "B", after 7 and nrVend 3 give the declaration
                // followed by <root Vnd='3' TerBeg='A' TerEnd='B' after='7'/>, where root is
                // RootTag; with the single-argument constructor only after='7' remains.
                m_Xml.AppendFormat("<{0} ", RootTag);
                if(m_NrVend != 0 )
                    m_Xml.AppendFormat("Vnd='{0}' ", m_NrVend);
                if(!string.IsNullOrEmpty(m_TerBeg))                   
                    m_Xml.AppendFormat("TerBeg='{0}' ", m_TerBeg);
                if(!string.IsNullOrEmpty(m_TerEnd)) 
                    m_Xml.AppendFormat("TerEnd='{0}' ", m_TerEnd);
                  
                m_Xml.AppendFormat("after='{0}'/>", m_After);
            }

            public string TerBeg
            {
                get { return m_TerBeg; }
                // Each setter rebuilds the whole request, so changing a value after construction
                // is reflected in the text at once.
                set{  m_TerBeg = value; SetXml(); }
            }

            public string TerEnd
            {
                get { return m_TerEnd; }
                set { m_TerEnd = value; SetXml(); }
            }

            public ulong After
            {
                get { return m_After; }
                set{ m_After = value; SetXml();	}
            }
        }
        /// <summary>
        /// Class Response
        /// </summary>
        public class Response : XmlResponse
        {
            /// <summary>
            /// Attribute names read from each TER element's start tag; XmlTag below lists the names
            /// of its child elements.
            /// </summary>
            private static class XmlAttr
            {
                public const string ID = "ID";
                public const string NrCli = "NrCli";
                public const string NrFor = "NrFor";
                public const string NrFil = "NrFil";                
                public const string NIF = "NIF";
                public const string TpCli = "TpCli";
                public const string Flags = "flag";
            }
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
                public const string DscC = "DscC";
                public const string CliIsencIVA = "CliIsencIVA";
                public const string ForIsencIVA = "ForIsencIVA";
                public const string CPag = "CPag";
                public const string MExp = "MExp";
                public const string Obs = "Obs";

            }
            /// <summary>
            /// class Response
            /// </summary>
            public Response( IDatabase db)
                : base(db)
            {
            }

            public override string GetLastStatusMessage()
            {
                string msg = base.GetLastStatusMessage();
                // Status 3 marks a reply with no records; the message then adds the last
                // synchronization date, stored in PDARegistry as a yyyyMMdd number and shown in
                // the yyyy_MM_dd format.
                if (m_status == 3)
                    msg += " Última sincronização: " 
                        + DateTime.ParseExact(PDARegistry.TercSyncLastDate.ToString(), Date.Format.Fmt.yyyyMMdd.FmtToString(), Date.Format.FormatProvider).ToString(
                          DateExtention.FmtToString(Date.Format.Fmt.yyyy_MM_dd));
                return msg;

            }
            protected override int Write2DataBase( Stream strm, int cntlen)
            {
                // The status is reset on each call, so a code left from an earlier reply does not
                // carry into this one; cntlen is kept in Length.
                m_status = 0;
                Length = cntlen;
             
                m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());
                
                try
                {

                    // Skips the declaration and any other nodes until the first element named
                    // RootTag; the reader then stays on that element for the attribute checks.
                    while (m_XmlReader.Read())
                    {
                        if (m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == RootTag)
                        {   
                            break;
                        }
                    }

                    // When the stream ends without a root element the status becomes -9998, but
                    // processing still goes on to the checks below.
                    if(m_XmlReader.Name != RootTag)
                        m_status = -9998;

                    //Verifica se não tem registos
                    if (true == m_XmlReader.IsEmptyElement && string.IsNullOrEmpty(m_XmlReader.GetAttribute("rc")) && string.IsNullOrEmpty(m_XmlReader.GetAttribute("err")))
                    {
                        // An empty root element without rc or err means no records were sent, which is not an error.
                        m_status = 3;
                          
                    }else
                    {

                        //Verifica o status vindo na tag de raiz da msg
                        if (m_XmlReader.HasAttributes)
                        {
                            // A non-empty "rc" or "err" attribute marks a server error.
                            string st = m_XmlReader.GetAttribute("rc");
                            string msg = m_XmlReader.GetAttribute("err");
                            if (!string.IsNullOrEmpty(st) || !string.IsNullOrEmpty(msg))
                            {
                                m_status = -10000;
                                // ReadOuterXml captures the whole root element markup, attributes
                                // included, as the status message, and the early return still
                                // passes through the finally that closes the response.
                                m_statusMessage = m_XmlReader.ReadOuterXml();
                                return m_status;
                            }
                        }

                       
                       // Parse starts on the root element, so its first GetAttribute reads the
                       // record count from the root itself.
                       return Parse(m_XmlReader);
                        
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while reading, including a malformed document, becomes status
                    // -10000 carrying the exception text.
                    m_status = -10000;
                    m_statusMessage = ex.Message;
                }
                finally
                {
                    // Close runs on every path, including the early returns inside the try.
                    Close();
                }
                return m_status;
            }

            public int Parse(XmlReader reader)
            {
                long nrRecs = 0;
                double fmult = 0.0;
                // Stores the record count and the percentage step per record. Example: a count of
                // 250 gives fmult = 100 / 250 = 0.4, so the 100th TER sets the bar to 40; a count
                // of 0 is divided as 1. An empty or missing attribute leaves earlier values in
                // place, and with no count at all fmult stays 0 and the bar stays at 0.
                Action<string> setNRecs = new Action<string>((nr) =>
                {
                    if (!string.IsNullOrEmpty(nr))
                    {
                        nrRecs = long.Parse(nr);
                        fmult = (100.0 / ((nrRecs == 0) ? 1 : nrRecs));
                        SetProgBarValue(0, nrRecs.ToString() + " Terceiros");
                    }

                });
                int n = 0;

                XmlReader reader2 = null;
                try
                {
                    setNRecs(reader.GetAttribute(XmlAttrNrRecs));
                    // Every insert and update below runs inside this one transaction.
                    m_db.BeginTransaction();
                    // One CTerceiro and one record object serve every TER element; the record is
                    // reset per element and the controller is disposed when the loop ends or
                    // returns.
                    using (CTerceiro terc = new CTerceiro(m_db))
                    {
                        //força a criação de um rerord que da para reaproveitar 
                        terc.Record = terc.CreateRecord(); 
                        
                        while (reader.Read())
                        {

                            switch (reader.NodeType)
                            {
                                case XmlNodeType.Element:
                                    switch (reader.Name)
                                    {
                                        // A TERLIST element may carry the count again, replacing
                                        // the one read from the root.
                                        case "TERLIST":
                                            setNRecs(reader.GetAttribute(XmlAttrNrRecs));
                                            break;

                                        case XmlTag.Ter:
                                            // Progress is advanced before the element is read, so
                                            // it counts TER elements reached, including any that
                                            // are then skipped.
                                            SetProgBarValue((int)(++n * fmult), null);
                                            // The subtree reader is bounded to this TER element;
                                            // reading it through and closing it leaves the outer
                                            // reader at the end of this element, so the outer loop
                                            // continues with the following nodes.
                                            reader2 = reader.ReadSubtree();
                                            // The first Read puts the subtree reader on the TER
                                            // element itself; if it yields nothing, continue moves
                                            // the outer while loop to its next node.
                                            if (false == reader2.Read())
                                                continue;

                                            // Reset keeps values of the previous TER from staying
                                            // in fields that this element does not supply.
                                            terc.RecordLocal.Reset();
                                            if (true == reader2.HasAttributes)
                                            {
                                                // The first pass runs with the reader on the
                                                // element, whose name TER matches no attribute case;
                                                // MoveToNextAttribute then walks the attributes one
                                                // by one, unknown names are ignored, and
                                                // ReadContentAs converts the current attribute's
                                                // value.
                                                do
                                                {
                                                    switch (reader2.Name)
                                                    {
                                                        case XmlAttr.ID:
                                                            terc.RecordLocal.AI_Terc = reader2.ReadContentAsLong();
                                                            break;

                                                        case XmlAttr.NrCli:
                                                            terc.RecordLocal.NrCli = reader2.ReadContentAsLong();
                                                            break;

                                                        case XmlAttr.NrFor:
                                                            terc.RecordLocal.NrFor = reader2.ReadContentAsLong();
                                                            break;
                                                       
                                                        case XmlAttr.NrFil:
                                                            terc.RecordLocal.NrFil = (short)reader2.ReadContentAsInt();
                                                            break;

                                                        case XmlAttr.NIF:
                                                            terc.RecordLocal.NIF = reader2.ReadContentAsString();
                                                            break;

                                                        case XmlAttr.TpCli:
                                                            // This reads from the subtree reader, reader2.
                                                            terc.RecordLocal.TpCli = (short)reader2.ReadContentAsInt();
                                                            break;

                                                        case XmlAttr.Flags:
                                                            terc.RecordLocal.Flags = (short)reader2.ReadContentAsInt();
                                                            break;
                                                    }


                                                } while (reader2.MoveToNextAttribute());
                                            }

                                            // Read moves from the last attribute into the
                                            // element's content; child elements are matched by
                                            // name and their text read with ReadString, and
                                            // unknown elements are ignored.
                                            while (reader2.Read())
                                            {
                                                switch (reader2.NodeType)
                                                {
                                                    case XmlNodeType.Element:

                                                        switch (reader2.Name)
                                                        {
                                                            case XmlTag.Name:
                                                                terc.RecordLocal.Nome = reader2.ReadString();
                                                                break;

                                                            case XmlTag.Addr:
                                                                terc.RecordLocal.Morada = reader2.ReadString();
                                                                break;

                                                            case XmlTag.Loca:
                                                                terc.RecordLocal.Localid = reader2.ReadString();
                                                                break;

                                                            case XmlTag.CdgP:
                                                                terc.RecordLocal.CPostal = reader2.ReadString();
                                                                break;

                                                            case XmlTag.Telf:
                                                                terc.RecordLocal.Telef = reader2.ReadString();
                                                                break;
                                                            case XmlTag.Telm:
                                                                terc.RecordLocal.Telem = reader2.ReadString();
                                                                break;

                                                            case XmlTag.Eml:
                                                                terc.RecordLocal.Email = reader2.ReadString();
                                                                break;

                                                            case XmlTag.Lat:
                                                                // Latitude and longitude arrive as integers and are
                                                                // parsed with Int64.Parse under the device culture,
                                                                // unlike DscC below.
                                                                terc.RecordLocal.Latd = Int64.Parse(reader2.ReadString());
                                                                break;

                                                            case XmlTag.Lgt:
                                                                terc.RecordLocal.Long = Int64.Parse(reader2.ReadString());
                                                                break;

                                                            case XmlTag.DscC:
                                                                // The discount is parsed with the en-US format from
                                                                // Numbers.nfi, so "12.5" reads as 12.5 whatever the
                                                                // device culture.
                                                                terc.RecordLocal.DescntEx = Double.Parse(reader2.ReadString(), Numbers.nfi);
                                                                break;

                                                            case XmlTag.CPag:
                                                                // CPag and MExp must fit in a 16-bit integer; a
                                                                // value outside that range throws OverflowException
                                                                // and ends the parse through the catch below.
                                                                terc.RecordLocal.CPag = Int16.Parse(reader2.ReadString());
                                                                break;

                                                            case XmlTag.MExp:
                                                                terc.RecordLocal.MExp = Int16.Parse(reader2.ReadString());
                                                                break;

                                                            case XmlTag.Obs:
                                                                terc.RecordLocal.Obs = reader2.ReadString();
                                                                break;

                                                            case XmlTag.CliIsencIVA:
                                                                terc.RecordLocal.CliIsencIVA = reader2.ReadString();
                                                                break;

                                                            case XmlTag.ForIsencIVA:
                                                                terc.RecordLocal.ForIsencIVA = reader2.ReadString();
                                                                break; 
                                                        }
                                                        break;
                                                }
                                            }

                                            reader2.Close();

                                            //Insere ou actualiza o registo
                                            if (!terc.Insert() && !terc.Update())
                                            {
                                                //Couldn't Insert/Update
                                                m_status = -10000;
                                                // Reached only when Insert returned false and the
                                                // Update tried after it also returned false; the
                                                // parse stops with -10000 and CTerceiro's own
                                                // message, leaving the remaining TER elements
                                                // unread.
                                                m_statusMessage = terc.GetLastStatusMessage();
                                                return m_status;
                                            }
                                            break;
                                    }
                                    break;
                            }
                        }//while
                    }//using
                }
                catch (Exception ex)
                {
                    // An exception stops the parse with -10000 and its message; Close is called
                    // here as well as in the finally of Write2DataBase.
                    m_status = -10000;
                    m_statusMessage = ex.Message;
                     Close();
                }
                finally
                {
                    // EndTransaction(true) is called on every path: normal end, the early return
                    // after a failed write, and after an exception.
                    m_db.EndTransaction(true);
                } 
                // Parse assigns m_status only on failure, so on success it returns the value set
                // before the call, which Write2DataBase resets to 0 unless it changed it to -9998.
                return m_status;
            }
        }
    }
}
