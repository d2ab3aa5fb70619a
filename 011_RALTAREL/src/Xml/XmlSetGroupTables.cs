/*
 * Applies a grouped XML reply holding several tables to the database, one table at a time.
 * Write2DataBase finds the root element, turns an rc or err attribute into an error status and
 * treats an empty root as nothing to do. Otherwise Parse walks every TAB element, reads its
 * table-name attribute and hands a subtree reader over that element to the matching per-table
 * Response. The first negative status stops the walk and its message is copied up, and tables
 * handled before it are not revisited. Unrecognised names, or a TAB without a name, are skipped.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using RALTAREL.DB;

namespace RALTAREL.Xml
{
    public class XmlSetGroupTables : XmlResponse
    {
        /// <summary>
        /// Construtor, chama o construtor da classe pai XmlResponse
        /// </summary>
        public XmlSetGroupTables( IDatabase db) : base( db )
        { 

        }

        protected override int Write2DataBase( System.IO.Stream strm, int cntlen )
        {
            // Starts from 0, which Parse returns unchanged when the root holds no TAB element at
            // all.
            m_status = 0;
            Length = cntlen;
            m_XmlReader = XmlReader.Create( strm, SetXmlReaderSettings() );

            try
            {
                // Everything before the first element named RootTag is skipped; the break leaves
                // the reader on that element so its attributes can be read.
                while ( m_XmlReader.Read() )
                {
                    if ( m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == RootTag )
                        break;
                }

                // A missing root returns -9998 and leaves the tables as they are.
                if ( m_XmlReader.Name != RootTag )
                {
                    return m_status = -9998;
                }

                /* Há atributos */
                if ( m_XmlReader.HasAttributes )
                {
                    string rc_text = m_XmlReader.GetAttribute( "rc" );
                    string rc_text_ap = m_XmlReader.GetAttribute( "err" );

                    // A non-empty rc or err marks an error reply; ReadOuterXml puts the whole root
                    // element, children included, into the status message.
                    if ( !String.IsNullOrEmpty( rc_text ) || !String.IsNullOrEmpty( rc_text_ap ) )
                    {
                        m_status = -10000;
                        m_statusMessage = m_XmlReader.ReadOuterXml();

                        return m_status;

                    }
                } // if  ( HasAttributes )

                // An empty root without rc or err means no tables, so 1 is returned with nothing changed.
                if ( m_XmlReader.IsEmptyElement )
                    return m_status = 1;


                // The reader still rests on the root when Parse starts, so the loop's Reads begin
                // inside the root.
                return Parse( m_XmlReader );


            } // try
            catch ( Exception ex )
            {
                // Anything that escapes Parse ends up here as -10000 with the exception text.
                m_status = -10000;
                m_statusMessage = ex.Message;

                return m_status;
            } // catch
            finally
            {
                // Runs after Parse has finished or failed, and also after each early return above.
                Close();
            } // finally
        }

        /// <summary>
        /// Advances the outer reader through the document, passing over any element that is not TAB
        /// and handing each TAB to at most one table handler.
        /// </summary>
        public int Parse( XmlReader m_Reader )
        {
            string tableName = String.Empty;

            while ( m_Reader.Read() )
            {
                if ( m_Reader.NodeType == XmlNodeType.Element )
                {
                    string nName = m_Reader.Name;

                    switch ( nName )
                    {
                        case "TAB":
                        {
                            // ReadSubtree limits the handler to this TAB element and its
                            // descendants, so a table parser that reads to the end of its input
                            // stops at the end of its own table.
                            XmlReader subtree = m_Reader.ReadSubtree();
                            // The subtree reader starts before its first node; this Read moves it
                            // onto TAB itself, where the table name and, for C.Pagamento, the
                            // record count are read as attributes.
                            subtree.Read(); /* Read 'TAB' */

                            // tableName is replaced at each TAB, so a name never carries over to
                            // the next table.
                            tableName = subtree.GetAttribute( XmlAttrTableName );
                            if ( !String.IsNullOrEmpty( tableName ) )
                            {
                                // Names are matched ordinally and without regard to case, so
                                // c.pagamento selects the same handler; accented letters, as in
                                // M.Expedição, must still be the same characters.
                                if ( tableName.Equals( "C.Pagamento", StringComparison.OrdinalIgnoreCase ) == true )
                                {
                                    XmlCPag.Response cpag_resp = new XmlCPag.Response( m_db );
                                    // Every handler shares this object's progress-bar handle, so
                                    // all tables report to one bar, each starting again from its
                                    // own count.
                                    cpag_resp.HndPbarInfo = HndPbarInfo;

                                    // For C.Pagamento, XmlCPag.Response.Parse opens and ends its
                                    // own transaction, so each table is written in a separate
                                    // transaction rather than in one for the whole group.
                                    m_status = cpag_resp.Parse( subtree );
                                    // Only negative values stop the walk; 0 or a positive status
                                    // moves on to the next TAB.
                                    if ( m_status < 0 )
                                    {
                                        // The handler's own message is copied so the caller sees
                                        // why that table failed.
                                        m_statusMessage = cpag_resp.GetLastStatusMessage();
                                        return m_status;
                                    }
                                } // if ( tableName.Equals( 'C.Pagamento' ) == true )
                                else if ( tableName.Equals( "M.Pagamento", StringComparison.OrdinalIgnoreCase ) == true )
                                {
                                    // Each branch repeats the same steps; only the handler class
                                    // and the matched name differ.
                                    XmlMPag.Response mpag_resp = new XmlMPag.Response( m_db );
                                    mpag_resp.HndPbarInfo = HndPbarInfo;

                                    m_status = mpag_resp.Parse( subtree );
                                    if ( m_status < 0 )
                                    {
                                        m_statusMessage = mpag_resp.GetLastStatusMessage();
                                        return m_status;
                                    }
                                } // if ( tableName.Equals( 'M.Pagamento' ) == true )
                                else if ( tableName.Equals( "M.Expedição", StringComparison.OrdinalIgnoreCase ) == true )
                                {
                                    XmlMExp.Response mp_resp = new XmlMExp.Response( m_db );
                                    mp_resp.HndPbarInfo = HndPbarInfo;

                                    m_status = mp_resp.Parse( subtree );
                                    if ( m_status < 0 )
                                    {
                                        m_statusMessage = mp_resp.GetLastStatusMessage();
                                        return m_status;
                                    }
                                } // if ( table.Equals( 'M.Expedição' ) == true )
                                else if ( tableName.Equals( "CDU", StringComparison.OrdinalIgnoreCase ) == true )
                                {
                                    XmlCDU.Response cdu_resp = new XmlCDU.Response( m_db );
                                    cdu_resp.HndPbarInfo = HndPbarInfo;

                                    m_status = cdu_resp.Parse( subtree );
                                    if ( m_status < 0 )
                                    {
                                        m_statusMessage = cdu_resp.GetLastStatusMessage();
                                        return m_status;
                                    }
                                } // if ( table.Equals( 'CDU' ) == true )
                                else if ( tableName.Equals( "C.Tipo Lista", StringComparison.OrdinalIgnoreCase ) == true )
                                {
                                    XmlCamposTipoLista.Response tp_lista_resp = new XmlCamposTipoLista.Response( m_db );
                                    tp_lista_resp.HndPbarInfo = HndPbarInfo;

                                    m_status = tp_lista_resp.Parse( subtree );
                                    if ( m_status < 0 )
                                    {
                                        m_statusMessage = tp_lista_resp.GetLastStatusMessage();
                                        return m_status;
                                    }
                                } // if ( table.Equals( 'C.Tipo Lista' ) == true )
                                else if ( tableName.Equals( "Situação Cliente", StringComparison.OrdinalIgnoreCase ) == true )
                                {
                                    XmlTipoSituacao.Response tp_lista_resp = new XmlTipoSituacao.Response( m_db );
                                    tp_lista_resp.HndPbarInfo = HndPbarInfo;

                                    m_status = tp_lista_resp.Parse( subtree );
                                    if ( m_status < 0 )
                                    {
                                        m_statusMessage = tp_lista_resp.GetLastStatusMessage();
                                        return m_status;
                                    }
                                } // if ( table.Equals( 'Situação Cliente' ) == true )
                                else if ( tableName.Equals( "Negociações C/A", StringComparison.OrdinalIgnoreCase ) == true )
                                {
                                    XmlNegccAC.Response tp_lista_resp = new XmlNegccAC.Response( m_db );
                                    tp_lista_resp.HndPbarInfo = HndPbarInfo;

                                    m_status = tp_lista_resp.Parse( subtree );
                                    if ( m_status < 0 )
                                    {
                                        m_statusMessage = tp_lista_resp.GetLastStatusMessage();
                                        return m_status;
                                    }
                                } // if ( table.Equals( 'Negociações C/A' ) == true )
                                else if ( tableName.Equals( "M.Desconto", StringComparison.OrdinalIgnoreCase ) == true )
                                {
                                    XmlMDescontos.Response mdesc_resp = new XmlMDescontos.Response( m_db );
                                    mdesc_resp.HndPbarInfo = HndPbarInfo;

                                    m_status = mdesc_resp.Parse( subtree );
                                    if ( m_status < 0 )
                                    {
                                        m_statusMessage = mdesc_resp.GetLastStatusMessage();
                                        return m_status;
                                    }
                                } // if ( table.Equals( 'M.Desconto' ) == true )
                                else if ( tableName.Equals( "OnlineQry", StringComparison.OrdinalIgnoreCase ) == true )
                                {
                                    // OnlineQry is accepted here even though XmlBuildGroupTables
                                    // never writes it, so a reply can carry it alongside the table
                                    // data.
                                    XmlQryOnline.Response qryonline_resp = new XmlQryOnline.Response( m_db );
                                    qryonline_resp.HndPbarInfo = HndPbarInfo;

                                    m_status = qryonline_resp.Parse( subtree );
                                    if ( m_status < 0 )
                                    {
                                        m_statusMessage = qryonline_resp.GetLastStatusMessage();
                                        return m_status;
                                    }
                                } // if ( table.Equals( 'OnlineQry' ) == true )
                                else if ( tableName.Equals( "Documentos e Encomendas", StringComparison.OrdinalIgnoreCase ) == true )
                                {
                                    XmlDocTp.Response doctp_resp = new XmlDocTp.Response( m_db );
                                    doctp_resp.HndPbarInfo = HndPbarInfo;

                                    m_status = doctp_resp.Parse( subtree );
                                    if ( m_status < 0 )
                                    {
                                        m_statusMessage = doctp_resp.GetLastStatusMessage();
                                        return m_status;
                                    }
                                } // if ( table.Equals( 'Documentos e Encomendas' ) == true )
                                else if ( tableName.Equals( "Documentos de Contabilidade", StringComparison.OrdinalIgnoreCase ) == true )
                                {
                                    XmlDocTpPoc.Response doctppoc_resp = new XmlDocTpPoc.Response( m_db );
                                    doctppoc_resp.HndPbarInfo = HndPbarInfo;

                                    m_status = doctppoc_resp.Parse( subtree );
                                    if ( m_status < 0 )
                                    {
                                        m_statusMessage = doctppoc_resp.GetLastStatusMessage();
                                        return m_status;
                                    }
                                } // if ( table.Equals( 'Documentos de Contabilidade' ) == true )

                            } // if ( !String.IsNullOrEmpty( tableName ) )

                            // A TAB with an unknown or empty name falls through to here, and the
                            // non-TAB elements inside it are passed over by the outer loop.
                            break;
                        } // case 'TAB'
                    } // switch ( nName )

                } // if ( m_Reader.NodeType == XmlNodeType.Element )
            } // while ( m_Reader.Read() )

            // Holds the status of the last table handled, or the value set before the call when no
            // TAB was found.
            return m_status;
        } // public int Parse( XmlReader m_Reader )
    } // public class XmlSetGroupTables : XmlResponse
} // namespace RALTAREL.Xml
