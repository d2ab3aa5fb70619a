/*
 * Moves the CPag table between the database and XML in both directions. BuildTable walks the table
 * and writes a root carrying the record count and the table name C.Pagamento, then one rec element
 * per row with cod and DPag attributes and the description as text. Response reads that shape
 * back: Write2DataBase finds the root and screens it for an error reply, then Parse writes each
 * rec row inside a transaction, reporting progress as it goes. Request adds nothing to its base
 * class.
 */
using System;
using System.IO;
using System.Xml;
using RALTAREL.Table;

namespace RALTAREL.Xml
{
    /// <summary>
    /// Implementation of XmlCPag for the activity
    /// </summary>
    public class XmlCPag
    {
        public class Request : Xml.XmlRequest
        {
            public Request()
            {

            }

        }  // class Request : XmlRequest

        public class Response : Xml.XmlResponse
        {
            private static class XmlTag
            {
                public const string Root = "root";
                public const string Tab = "TAB";
                public const string Rec = "rec";
            } // private static class XmlTag

            private static class XmlAttr
            {
                public const string Cod         = "cod";
                public const string DPag        = "DPag";
            } // private static class XmlAttr



            /// <summary>
            /// Construtor, chama o construtor da classe pai XmlResponse
            /// </summary>
            public Response( DB.IDatabase db ) : base( db )
            { 
            }
            protected override int Write2DataBase( System.IO.Stream strm, int cntlen )
            {
                // Resets the status so an earlier failure on this instance does not carry into
                // this call; Length takes the content length passed in.
                m_status = 0;
                Length = cntlen;
                m_XmlReader = XmlReader.Create( strm, SetXmlReaderSettings() );

            try
            {
                // Skips every node before the first element named RootTag; the break leaves the
                // reader on that element.
                while ( m_XmlReader.Read() )
                {
                    if ( m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == RootTag )
                        break;
                }

                // If the stream ends before a root element, Name no longer matches and the status
                // becomes -9998, and the table is left as it is.
                if ( m_XmlReader.Name != RootTag )
                {
                    return m_status = -9998;
                }

                /* Há atributos */
                if ( m_XmlReader.HasAttributes )
                {
                    string rc_text = m_XmlReader.GetAttribute( "rc" );
                    string rc_text_ap = m_XmlReader.GetAttribute( "err" );

                    // The values come from the "rc" and "err" attributes. Any non-empty value means the
                    // other side answered with an error, and its whole element becomes the status
                    // message.
                    if ( !String.IsNullOrEmpty( rc_text ) || !String.IsNullOrEmpty( rc_text_ap ) )
                    {
                        m_status = -10000;
                        m_statusMessage = m_XmlReader.ReadOuterXml();

                        return m_status;

                    }
                } // if  ( HasAttributes )

                // An empty root without rc or err holds no tables or records, so 1 is returned and
                // the database is left untouched.
                if ( m_XmlReader.IsEmptyElement )
                    return m_status = 1;


                // The reader is still on the root, which is where Parse looks for the record-count
                // attribute.
                return Parse( m_XmlReader );


            } // try
            catch ( Exception ex )
            {
                m_status = -10000;
                m_statusMessage = ex.Message;

                return m_status;
            } // catch
            finally
            {
                Close();
            } // finally

            } // protected override int Write2DataBase( System.IO.Stream strm, int cntlen )
            /// <summary>
            /// Reads the count from whatever element the reader rests on, so it serves both the
            /// root reached by Write2DataBase and a table subtree handed in by XmlSetGroupTables;
            /// it then scans every following element for rec.
            /// </summary>
            public int Parse( XmlReader reader )
            {

                long nrRecs = 0;
                int cntRecs = 0;
                // Progress in percent per record: with 4 records it is 25, so the third rec sets
                // the bar to 75; a count of 0 divides by 1 instead.
                double fmult = 0;


                Action<String> act_getnr_recs =
                    (nr) =>
                    {
                        if ( !String.IsNullOrEmpty( nr ) )
                        {
                            nrRecs = Int64.Parse( nr );
                            fmult = ( 100.0 / ( nrRecs == 0 ? 1 : nrRecs ) );

                            SetProgBarValue( 0, new String[] { nrRecs.ToString() + " condições de pagamento." } );

                        }
                    };

            try
            { 
                // A missing or empty count attribute leaves nrRecs at 0, which leads to the
                // truncate branch below.
                act_getnr_recs( reader.GetAttribute( XmlAttrNrRecs ) );

                // The finally block ends this transaction with true on every exit from the try,
                // including the early returns.
                m_db.BeginTransaction();

                using ( CPag table = new CPag( m_db ) )
                {
                    // A count of zero or less empties the table and returns without reading any
                    // rec element.
                    if ( nrRecs <= 0 )
                    {
                        table.Truncate();
                        return m_status;
                    } // if ( nrRecs <= 0 )

                    table.Record = table.CreateRecord();

                    while ( reader.Read() )
                    {
                        if ( reader.NodeType == XmlNodeType.Element )
                        {
                            string nName = reader.Name;
                            switch ( nName )
                            {

                                // Elements other than rec are stepped over; each rec starts from a
                                // newly created record.
                                case XmlTag.Rec: /* 'rec' Parameters */
                                {
                                    table.Record = table.CreateRecord();

                                    if ( nrRecs > 0 )
                                    {
                                        // Pre-increments the counter, so the first rec already
                                        // moves the bar by one step.
                                        SetProgBarValue( (int) ( ++cntRecs * fmult ), null );

                                        /* 'attributes' do filho 'rec' */
                                        if ( reader.HasAttributes )
                                        {
                                            // Attributes other than cod and DPag are ignored;
                                            // ReadContentAsInt throws on non-numeric text, which
                                            // the catch turns into status -10000.
                                            while ( reader.MoveToNextAttribute() )
                                            {
                                                switch ( reader.Name )
                                                {

                                                    case XmlAttr.Cod:
                                                    table.RecordLocal.CPag = (short) reader.ReadContentAsInt();
                                                    break;

                                                    case XmlAttr.DPag:
                                                    table.RecordLocal.DiasPag = (short) reader.ReadContentAsInt();
                                                    break;

                                                } // switch ( reader.Name )

                                            } // while ( reader.MoveToNextAttribute() )
                                        } // if ( reader.HasAttributes )

                                        /* Valor do filho 'rec' */
                                        table.RecordLocal.Design = reader.ReadString();
                                        // When Insert fails, Update is tried with the same record;
                                        // this path only inserts or updates, so rows not named in
                                        // the XML are not removed here.
                                        if ( !table.Insert() )
                                        {
                                            if ( !table.Update() )
                                            {
                                                // If both fail, the whole table stops at this row;
                                                // rows already written in this transaction still
                                                // reach EndTransaction(true) in the finally block.
                                                m_status = -10000;
                                                m_statusMessage = table.GetLastStatusMessage();

                                                return m_status;
                                            }
                                        }
                                    } // if ( nrRecs > 0 )
                                    break;
                                } // case XmlTag.Rec: /* 'rec' Parameters */

                            } // switch ( nName )
                        } // if ( reader.NodeType == XmlNodeType.Element )

                    } // while ( reader.Read() )

                } // using ( CPag
            }
            catch ( Exception ex )
            {
                // The catch only records the error and closes; the transaction is still ended in
                // the finally block.
                m_status = -10000;
                m_statusMessage = ex.Message;

                Close();
            } // catch                
            finally
            {
                m_db.EndTransaction( true );
            } // finally


                // When every rec was written the loop leaves m_status unchanged; after a failure
                // it is -10000.
                return m_status;
            }
        } // class Response : XmlResponse

        public class BuildTable : Xml.XmlRequest
        {
            private static class XmlTag
            {
                public const string Rec         = "rec";
            } // private static class XmlTag

            private static class XmlAttr
            {
                public const string Cod         = "cod";
                public const string DPag        = "DPag";
            } // private static class XmlAttr

            public BuildTable( DB.IDatabase db ) : base( db )
            {
                // The receiving side selects this table by this name, compared without regard to
                // case.
                TableName   = "C.Pagamento";
                m_XmlWriter = XmlWriter.Create( m_Xml, SetXmlWriterSettings() );
            }

            public override bool Build()
            {
                using ( CPag table = new CPag( m_db ) )
                {
                    // The count written as the record-count attribute comes from CountRecord
                    // before the rows are walked; a receiver truncates the table when it reads 0.
                    NrRecords = table.CountRecord();

                    table.SetKeyID( 0, Int16.MaxValue );

                    m_XmlWriter.WriteStartElement( RootTag ); /* 'root' */

                    m_XmlWriter.WriteAttributeString( XmlAttrNrRecs,   NrRecords.ToString() );
                    m_XmlWriter.WriteAttributeString( XmlAttrTableName, TableName );

                    // Only a standalone export wraps the rows in a table element; inside a group,
                    // XmlBuildGroupTables sets MainXML to false and uses the table tag as the root
                    // instead.
                    if ( MainXML )
                        m_XmlWriter.WriteStartElement( TabTag );

                    bool status = table.GetFirst();
                    while ( status )
                    {
                        m_XmlWriter.WriteStartElement( XmlTag.Rec ); /* 'rec' */

                        m_XmlWriter.WriteAttributeString( XmlAttr.Cod,  table.RecordLocal.CPag.ToString() );
                        m_XmlWriter.WriteAttributeString( XmlAttr.DPag, table.RecordLocal.DiasPag.ToString() );

                        // The description becomes the element's text, matching the ReadString in
                        // Response.Parse.
                        m_XmlWriter.WriteString( table.RecordLocal.Design.ToString() );

                         m_XmlWriter.WriteEndElement();

                        status = table.GetNext();
                    } // while ( status )

                    if ( MainXML )
                        m_XmlWriter.WriteEndElement();

                    // Ultima chamada antes do Insert
                    m_XmlWriter.WriteEndElement(); // root

                    Close();

                    /* xml = Declaration + m_xml  */
                    m_Xml.Insert( 0, Declaration );
                }

                // Returns true whenever no exception escapes; errors from the table or the writer
                // propagate to the caller.
                return true;
            }


        } // class BuildTable : XmlRequest        
    } // public class XmlCPag
} // namespace RALTAREL.Xml
