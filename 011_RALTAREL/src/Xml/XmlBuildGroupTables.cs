/*
 * Merges the exports of ten tables into one XML document. Each table's own builder writes its rows
 * under a table-level element, and that text is reparsed; every non-empty table is then copied, in
 * a fixed order, under a single root that carries the table count. The per-table readers are
 * opened while building but only drained after all builders have run, so they stay open until the
 * finally block closes them. A table with no records adds nothing to the output or the count, and
 * when all ten are empty no root is written and Build returns false.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using RALTAREL.DB;
using RALTAREL.Table;

namespace RALTAREL.Xml
{
    public class XmlBuildGroupTables : XmlRequest
    {
        public XmlBuildGroupTables( IDatabase db) : base(db)
        {
            // The writer fills m_Xml and is closed at the end of a successful Build, after which
            // the declaration is prepended to that buffer, so each instance yields one document.
            m_XmlWriter = XmlWriter.Create( m_Xml, SetXmlWriterSettings() );
        }

        public override bool Build()
        {
            // Becomes true only after the root is closed and the declaration added; the all-empty
            // case and every exception leave it false.
            bool status = false;
            // Counts the tables that had records and becomes the NrTabelas attribute, for example
            // 3 when only three of the ten tables hold rows.
            int nrtabs = 0;

            // Each table gets an XmlReader over a StringReader; both stay null for an empty table,
            // and the finally block closes only those that were created.
            XmlReader   CPag_xmlrdr = null;
            TextReader  CPag_xmltxt = null;

            XmlReader   MPag_xmlrdr = null;
            TextReader  MPag_xmltxt = null;

            XmlReader   MExp_xmlrdr = null;
            TextReader  MExp_xmltxt = null;

            XmlReader   CDU_xmlrdr = null;
            TextReader  CDU_xmltxt = null;

            XmlReader   TipoLista_xmlrdr = null;
            TextReader  TipoLista_xmltxt = null;

            XmlReader   TipoSituacao_xmlrdr = null;
            TextReader  TipoSituacao_xmltxt = null;

            XmlReader   NegccAC_xmlrdr = null;
            TextReader  NegccAC_xmltxt = null;

            XmlReader   MDescontos_xmlrdr = null;
            TextReader  MDescontos_xmltxt = null;

            XmlReader   DocTp_xmlrdr = null;
            TextReader  DocTp_xmltxt = null;

            XmlReader   DocTpPoc_xmlrdr = null;
            TextReader  DocTpPoc_xmltxt = null;

            try
            {
                /* Private tables */

                /* Build 'CPag' */
                XmlCPag.BuildTable cpag_build = new XmlCPag.BuildTable( m_db );
                // With MainXML false the builder skips its inner table wrapper, as
                // XmlCPag.BuildTable shows, so the rows sit directly under its outer element.
                cpag_build.MainXML  = false;
                // The builder's outer element takes the table tag instead of the group root, so
                // once copied, each table appears as one table element under the group root,
                // carrying (in XmlCPag's case) its record count and table name.
                cpag_build.RootTag  = TabTag;
                // Each builder queries the database even when its table turns out empty; an
                // exception here jumps straight to the catch.
                cpag_build.Build();

                // A table with zero records is skipped here and again at the WriteNode stage, so
                // it neither counts nor appears.
                if ( cpag_build.NrRecords > 0 )
                {
                    nrtabs++;

                    // The builder's text begins with its XML declaration, so it is reparsed rather
                    // than pasted in as a string.
                    CPag_xmltxt = new StringReader( cpag_build.XML.ToString() );
                    CPag_xmlrdr = XmlReader.Create( CPag_xmltxt, SetXmlReaderSettings() );

                    // Steps over the declaration and any other nodes ahead of the first element,
                    // so the reader rests on the table element that WriteNode copies later.
                    do
                    {
                         CPag_xmlrdr.Read();
                    } while ( CPag_xmlrdr.NodeType != XmlNodeType.Element );
                } // if ( build_cpag.NrRecords > 0 )

                /* Build 'MPag' */
                XmlMPag.BuildTable mpag_build = new XmlMPag.BuildTable( m_db );
                // The same steps as above repeat for each remaining table; only the builder class
                // differs.
                mpag_build.MainXML  = false;
                mpag_build.RootTag  = TabTag;
                mpag_build.Build();

                if ( mpag_build.NrRecords > 0 )
                {
                    nrtabs++;

                    MPag_xmltxt = new StringReader( mpag_build.XML.ToString() );
                    MPag_xmlrdr = XmlReader.Create( MPag_xmltxt, SetXmlReaderSettings() );

                    do
                    {
                         MPag_xmlrdr.Read();
                    } while ( MPag_xmlrdr.NodeType != XmlNodeType.Element );
                } // if ( build_mpag.NrRecords > 0 )

                /* Build 'MExp' */
                XmlMExp.BuildTable mexp_build = new XmlMExp.BuildTable( m_db );
                mexp_build.MainXML  = false;
                mexp_build.RootTag  = TabTag;
                mexp_build.Build();

                if ( mexp_build.NrRecords > 0 )
                {
                    nrtabs++;

                    MExp_xmltxt = new StringReader( mexp_build.XML.ToString() );
                    MExp_xmlrdr = XmlReader.Create( MExp_xmltxt, SetXmlReaderSettings() );

                    do
                    {
                         MExp_xmlrdr.Read();
                    } while ( MExp_xmlrdr.NodeType != XmlNodeType.Element );
                } // if ( build_mexp.NrRecords > 0 )

                /* Build 'CDU' */
                XmlCDU.BuildTable cdu_build = new XmlCDU.BuildTable( m_db );
                cdu_build.MainXML  = false;
                cdu_build.RootTag  = TabTag;
                cdu_build.Build();

                if ( cdu_build.NrRecords > 0 )
                {
                    nrtabs++;

                    CDU_xmltxt = new StringReader( cdu_build.XML.ToString() );
                    CDU_xmlrdr = XmlReader.Create( CDU_xmltxt, SetXmlReaderSettings() );

                    do
                    {
                         CDU_xmlrdr.Read();
                    } while ( CDU_xmlrdr.NodeType != XmlNodeType.Element );
                } // if ( build_cdu.NrRecords > 0 )

                /* Build 'TipoLista' */
                XmlCamposTipoLista.BuildTable tp_lista_build = new XmlCamposTipoLista.BuildTable( m_db );
                tp_lista_build.MainXML  = false;
                tp_lista_build.RootTag  = TabTag;
                tp_lista_build.Build();

                if ( tp_lista_build.NrRecords > 0 )
                {
                    nrtabs++;

                    TipoLista_xmltxt = new StringReader( tp_lista_build.XML.ToString() );
                    TipoLista_xmlrdr = XmlReader.Create( TipoLista_xmltxt, SetXmlReaderSettings() );

                    do
                    {
                         TipoLista_xmlrdr.Read();
                    } while ( TipoLista_xmlrdr.NodeType != XmlNodeType.Element );
                } // if ( build_tp_lista.NrRecords > 0 )

                /* Build 'TipoSituacao' */
                XmlTipoSituacao.BuildTable tp_situacao_build = new XmlTipoSituacao.BuildTable( m_db );
                tp_situacao_build.MainXML  = false;
                tp_situacao_build.RootTag  = TabTag;
                tp_situacao_build.Build();

                if ( tp_situacao_build.NrRecords > 0 )
                {
                    nrtabs++;

                    TipoSituacao_xmltxt = new StringReader( tp_situacao_build.XML.ToString() );
                    TipoSituacao_xmlrdr = XmlReader.Create( TipoSituacao_xmltxt, SetXmlReaderSettings() );

                    do
                    {
                         TipoSituacao_xmlrdr.Read();
                    } while ( TipoSituacao_xmlrdr.NodeType != XmlNodeType.Element );
                } // if ( build_tp_situacao.NrRecords > 0 )

                /* Build 'NegocC/A' */
                XmlNegccAC.BuildTable negocca_build = new XmlNegccAC.BuildTable( m_db );
                negocca_build.MainXML  = false;
                negocca_build.RootTag  = TabTag;
                negocca_build.Build();

                if ( negocca_build.NrRecords > 0 )
                {
                    nrtabs++;

                    NegccAC_xmltxt = new StringReader( negocca_build.XML.ToString() );
                    NegccAC_xmlrdr = XmlReader.Create( NegccAC_xmltxt, SetXmlReaderSettings() );

                    do
                    {
                         NegccAC_xmlrdr.Read();
                    } while ( NegccAC_xmlrdr.NodeType != XmlNodeType.Element );
                } // if ( build_negocca.NrRecords > 0 )

                /* Build 'MDescontos' */
                XmlMDescontos.BuildTable mdescontos_build = new XmlMDescontos.BuildTable( m_db );
                mdescontos_build.MainXML  = false;
                mdescontos_build.RootTag  = TabTag;
                mdescontos_build.Build();

                if ( mdescontos_build.NrRecords > 0 )
                {
                    nrtabs++;

                    MDescontos_xmltxt = new StringReader( mdescontos_build.XML.ToString() );
                    MDescontos_xmlrdr = XmlReader.Create( MDescontos_xmltxt, SetXmlReaderSettings() );

                    do
                    {
                         MDescontos_xmlrdr.Read();
                    } while ( MDescontos_xmlrdr.NodeType != XmlNodeType.Element );
                } // if ( build_mdescontos.NrRecords > 0 )

                /* Build 'DocTpEnc' */
                XmlDocTp.BuildTable doctp_build = new XmlDocTp.BuildTable( m_db );
                doctp_build.MainXML  = false;
                doctp_build.RootTag  = TabTag;
                doctp_build.Build();

                // The NrRecords test here and the one before WriteNode below must agree, since the
                // reader exists only when the count is positive.
                if ( doctp_build.NrRecords > 0)
                {
                    nrtabs++;

                    DocTp_xmltxt = new StringReader( doctp_build.XML.ToString() );
                    DocTp_xmlrdr = XmlReader.Create( DocTp_xmltxt, SetXmlReaderSettings() );

                    do
                    {
                         DocTp_xmlrdr.Read();
                    } while ( DocTp_xmlrdr.NodeType != XmlNodeType.Element );
                } // if ( build_doctp.NrRecords > 0 )

                /* Build 'DocTpPoc' */
                XmlDocTpPoc.BuildTable doctppoc_build = new XmlDocTpPoc.BuildTable( m_db );
                doctppoc_build.MainXML  = false;
                doctppoc_build.RootTag  = TabTag;
                doctppoc_build.Build();

                if ( doctppoc_build.NrRecords > 0 )
                {
                    nrtabs++;

                    DocTpPoc_xmltxt = new StringReader( doctppoc_build.XML.ToString() );
                    DocTpPoc_xmlrdr = XmlReader.Create( DocTpPoc_xmltxt, SetXmlReaderSettings() );

                    do
                    {
                         DocTpPoc_xmlrdr.Read();
                    } while ( DocTpPoc_xmlrdr.NodeType != XmlNodeType.Element );
                } // if ( build_doctppoc.NrRecords > 0 )

                // Reached when every builder reported zero records; no root element is written.
                if ( nrtabs == 0 )
                {
                    status = false;
                    // The catch uses the same code, so callers can tell this case apart only by
                    // the message, which states that no table exists.
                    m_status = -10000;
                    m_statusMessage = "Não existe nenhuma tabela.";
                } // if ( nrtabs == 0 )
                else /* nrtabs > 0 */
                {
                    // The group's own root tag wraps all tables, unlike the builders above, which
                    // were given the table tag.
                    m_XmlWriter.WriteStartElement( RootTag ); /* 'root' */

                    // Written before any table so that it is an attribute of the root; with only
                    // CPag and CDU non-empty it reads 2.
                    m_XmlWriter.WriteAttributeString( "NrTabelas",  nrtabs.ToString() );

                    // WriteNode copies the element the reader rests on together with all its
                    // descendants, and with false no DTD default attributes are added; the order
                    // of these calls fixes the order of tables in the output.
                    if ( cpag_build.NrRecords > 0 )
                        m_XmlWriter.WriteNode( CPag_xmlrdr, false );

                    if ( mpag_build.NrRecords > 0 )
                        m_XmlWriter.WriteNode( MPag_xmlrdr, false );

                    if ( mexp_build.NrRecords > 0 )
                        m_XmlWriter.WriteNode( MExp_xmlrdr, false );

                    if ( cdu_build.NrRecords > 0 )
                        m_XmlWriter.WriteNode( CDU_xmlrdr, false );

                    if ( tp_lista_build.NrRecords > 0 )
                        m_XmlWriter.WriteNode( TipoLista_xmlrdr, false );

                    if ( tp_situacao_build.NrRecords > 0 )
                        m_XmlWriter.WriteNode( TipoSituacao_xmlrdr, false );

                    if ( negocca_build.NrRecords > 0 )
                        m_XmlWriter.WriteNode( NegccAC_xmlrdr, false );

                    if ( mdescontos_build.NrRecords > 0 )
                        m_XmlWriter.WriteNode( MDescontos_xmlrdr, false );

                    if ( doctp_build.NrRecords > 0 )
                        m_XmlWriter.WriteNode( DocTp_xmlrdr, false );

                    if ( doctppoc_build.NrRecords > 0 )
                        m_XmlWriter.WriteNode( DocTpPoc_xmlrdr, false );

                    // Closes the group root opened above; each copied table element is already
                    // complete.
                    m_XmlWriter.WriteEndElement(); // root
                    // Closing flushes all buffered output into m_Xml, so the buffer holds the
                    // complete document when the declaration is inserted at its start.
                    m_XmlWriter.Close();

                    /* xml = Declaration + m_xml */
                    m_Xml.Insert( 0, Declaration );

                    status = true;
                } // else if /* nrtabs > 0 */
            } // try
            catch (Exception ex)
            {
                // Any exception from a builder, a reader or the writer lands here; status stays
                // false, the message is the exception's, and readers already opened are closed
                // below.
                m_status = -10000;
                m_statusMessage = ex.Message;
            } // catch
            finally
            {
                // Each XmlReader is closed before the StringReader it reads from.
                if ( CPag_xmlrdr != null )
                    CPag_xmlrdr.Close();

                if ( CPag_xmltxt != null )
                    CPag_xmltxt.Close();

                if ( MPag_xmlrdr != null )
                    MPag_xmlrdr.Close();

                if ( MPag_xmltxt != null )
                    MPag_xmltxt.Close();

                if ( MExp_xmlrdr != null )
                    MExp_xmlrdr.Close();

                if ( MExp_xmltxt != null )
                    MExp_xmltxt.Close();

                if ( CDU_xmlrdr != null )
                    CDU_xmlrdr.Close();

                if ( CDU_xmltxt != null )
                    CDU_xmltxt.Close();

                if ( TipoLista_xmlrdr != null )
                    TipoLista_xmlrdr.Close();

                if ( TipoLista_xmltxt != null )
                    TipoLista_xmltxt.Close();

                if ( TipoSituacao_xmlrdr != null )
                    TipoSituacao_xmlrdr.Close();

                if ( TipoSituacao_xmltxt != null )
                    TipoSituacao_xmltxt.Close();

                if ( NegccAC_xmlrdr != null )
                    NegccAC_xmlrdr.Close();

                if ( NegccAC_xmltxt != null )
                    NegccAC_xmltxt.Close();

                if ( MDescontos_xmlrdr != null )
                    MDescontos_xmlrdr.Close();

                if ( MDescontos_xmltxt != null )
                    MDescontos_xmltxt.Close();

                if ( DocTp_xmlrdr != null )
                    DocTp_xmlrdr.Close();

                if ( DocTp_xmltxt != null )
                    DocTp_xmltxt.Close();

                if ( DocTpPoc_xmlrdr != null )
                    DocTpPoc_xmlrdr.Close();

                if ( DocTpPoc_xmltxt != null )
                    DocTpPoc_xmltxt.Close();

            } // finally

            // true means m_Xml holds the declaration plus the merged document; on false, m_status
            // and m_statusMessage carry the reason.
            return status;
        }
    } // public class XmlBuildGroupTables : XmlRequest
} // namespace RALTAREL.Xml
