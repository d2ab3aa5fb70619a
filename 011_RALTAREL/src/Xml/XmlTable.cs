/*
 * Moves a whole table between the database and XML, in both directions. XmlTableResponse reads a
 * reply stream: Write2DataBase finds the root and turns an error reply into an EXCEPTION status.
 * Otherwise it hands the reader to Parse, which writes every 'rec' element into the table from
 * CreateTable inside one transaction, with ReadRec mapping attributes to columns. XmlTableBuild
 * does the reverse: Build counts the rows, writes the root with the count and the table name, then
 * writes one 'rec' per row through WriteRec.
 */
using System;
using System.IO;
using System.Xml;
using RALTAREL.DB;
using RALTAREL.Table;

namespace RALTAREL.Xml
{
    /// <summary>
    /// Import of one table sent as 'rec' elements under the root (or a TAB of a group message), in
    /// XmlCPag's layout: NrRecs on the root, an 'rc' or 'err' attribute marks an error reply, zero records
    /// empty the table, each record is inserted or else updated, all in one transaction. By
    /// default every attribute names a column.
    /// </summary>
    public abstract class XmlTableResponse : XmlResponse
    {
        protected XmlTableResponse(IDatabase db) : base(db) { }

        protected abstract TableBase CreateTable();

        /// <summary>Progress text after the record count, e.g. "meios de pagamento.".</summary>
        protected abstract string Info { get; }

        /// <summary>
        /// Attributes whose names match no column (GetOrdinal below zero) are skipped, and values
        /// are passed as the raw attribute strings. Columns with no attribute keep whatever
        /// CreateRecord gave them.
        /// </summary>
        protected virtual void ReadRec(XmlReader reader, IRecord rec)
        {
            while (reader.MoveToNextAttribute())
            {
                int i = rec.GetOrdinal(reader.Name);
                if (i >= 0)
                    rec.SetValue(i, reader.Value);
            }
        }

        protected override int Write2DataBase(Stream strm, int cntlen)
        {
            // The status is reset on each call, and Parse hands it back unchanged when every
            // record goes in, so 0 is the result of a successful non-empty import.
            m_status = 0;
            Length = cntlen;
            m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());
            try
            {
                // Skips the declaration and any other nodes up to the first element named RootTag.
                // If there is none, the reader ends with an empty Name, which the next check turns
                // into NO_ROOT.
                while (m_XmlReader.Read())
                {
                    if (m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == RootTag)
                        break;
                }
                if (m_XmlReader.Name != RootTag)
                    return m_status = (int)XmlStatus.NO_ROOT;
                // A non-empty rc or err attribute marks an error answer: the whole root element,
                // as text, becomes the status message, and no table is touched.
                if (!String.IsNullOrEmpty(m_XmlReader.GetAttribute(XmlAttrName.rc)) || !String.IsNullOrEmpty(m_XmlReader.GetAttribute(XmlAttrName.err)))
                {
                    m_status = (int)XmlStatus.EXCEPTION;
                    m_statusMessage = m_XmlReader.ReadOuterXml();
                    return m_status;
                }
                // An empty root element carries no records and returns status 1 before any
                // transaction begins.
                if (m_XmlReader.IsEmptyElement)
                    return m_status = 1;
                return Parse(m_XmlReader);
            }
            catch (Exception ex)
            {
                // Any failure while reading, a malformed NrRecs in Parse included, ends here with
                // the exception's message. The finally block closes the reader on every path.
                m_status = (int)XmlStatus.EXCEPTION;
                m_statusMessage = ex.Message;
                return m_status;
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// The reader must sit on the element that holds NrRecs. Parse returns m_status as it
        /// stands, so a caller that did not reset it gets its earlier value back on success.
        /// </summary>
        public int Parse(XmlReader reader)
        {
            long nrRecs = 0;
            int cntRecs = 0;
            string nr = reader.GetAttribute(XmlAttrNrRecs);
            // A missing NrRecs counts as zero and empties the table below, while Int64.Parse
            // throws on text that is not a number.
            if (!String.IsNullOrEmpty(nr))
                nrRecs = Int64.Parse(nr);
            SetProgBarValue(0, new String[] { nrRecs.ToString() + " " + Info });
            m_db.BeginTransaction();
            try
            {
                using (TableBase table = CreateTable())
                {
                    // When no records are announced, the table is truncated and no 'rec' elements
                    // are read.
                    if (nrRecs <= 0)
                    {
                        table.Truncate();
                        return m_status;
                    }
                    // Reads to the end of the stream and takes each element named 'rec' it meets.
                    // The percent is cnt*100/NrRecs: NrRecs 4 gives 25, 50, 75, 100, and more
                    // records than announced go past 100.
                    while (reader.Read())
                    {
                        if (reader.NodeType != XmlNodeType.Element || reader.Name != "rec")
                            continue;
                        SetProgBarValue((int)(++cntRecs * 100.0 / nrRecs), null);
                        table.Record = table.CreateRecord();
                        ReadRec(reader, table.Record);
                        // Insert is tried first and Update only when it fails. When both fail, the
                        // import stops at that record with the table's own message.
                        if (!table.Insert() && !table.Update())
                        {
                            m_status = (int)XmlStatus.EXCEPTION;
                            m_statusMessage = table.GetLastStatusMessage();
                            return m_status;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_status = (int)XmlStatus.EXCEPTION;
                m_statusMessage = ex.Message;
                Close();
            }
            finally
            {
                // The transaction is ended with true on every path, the early returns and the
                // caught exception included.
                m_db.EndTransaction(true);
            }
            return m_status;
        }
    }

    /// <summary>
    /// Export of a whole table as 'rec' elements, with NrRecs and TableName on the root (TAB in a
    /// group message); TableName routes it back in XmlSetGroupTables. By default every column
    /// becomes an attribute.
    /// </summary>
    public abstract class XmlTableBuild : XmlRequest
    {
        protected XmlTableBuild(IDatabase db, string tableName) : base(db)
        {
            TableName = tableName;
        }

        protected abstract TableBase CreateTable();

        /// <summary>
        /// Null columns write no attribute. Other values use the invariant culture, so a decimal
        /// 2.5 is written as "2.5" on any machine.
        /// </summary>
        protected virtual void WriteRec(IRecord rec)
        {
            for (int i = 0; i < rec.FieldCount; i++)
            {
                if (!rec.IsDBNull(i))
                    m_XmlWriter.WriteAttributeString(rec.GetName(i), Convert.ToString(rec.GetValue(i), System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        public override bool Build()
        {
            using (TableBase table = CreateTable())
            {
                // NrRecords comes from CountRecord before the rows are read, and the importer's
                // progress divides by it.
                NrRecords = table.CountRecord();
                m_XmlWriter.WriteStartElement(RootTag);
                m_XmlWriter.WriteAttributeString(XmlAttrNrRecs, NrRecords.ToString());
                m_XmlWriter.WriteAttributeString(XmlAttrTableName, TableName);
                // With MainXML the rows go inside a TAB element, while NrRecs and TableName stay
                // on the root. The two MainXML checks must stay paired so the elements close in
                // order.
                if (MainXML)
                    m_XmlWriter.WriteStartElement(TabTag);
                using (RecordSet rs = new RecordSet(m_db.ExecReader(string.Format("SELECT * FROM [{0}];", table.Name)), table))
                {
                    while (rs.Read())
                    {
                        m_XmlWriter.WriteStartElement("rec");
                        WriteRec(rs.Record);
                        m_XmlWriter.WriteEndElement();
                    }
                }
                if (MainXML)
                    m_XmlWriter.WriteEndElement();
                m_XmlWriter.WriteEndElement();
                Close();
                // The declaration is prepended to the built text only after the writer is closed.
                m_Xml.Insert(0, Declaration);
            }
            return true;
        }
    }
}
