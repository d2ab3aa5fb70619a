/*
 * Moves the negotiation table TBL_Negociacoes in and out of XML. Response reads a reply stream:
 * Write2DataBase finds the root element, turns an rc or err attribute into an error status, and
 * hands the rest to Parse. Parse writes each rec element into the table inside one transaction and
 * reports progress as it goes. BuildTable goes the other way, walking the table's rows and writing
 * one rec element per row under a root that carries the record count and table name. BuildTable
 * writes the same attribute names that Parse reads.
 */
using System;
using System.Xml;
using RALTAREL.DB;

namespace RALTAREL.Xml
{
    public class XmlNegccAC
    {
    	#region Request
		public class Request : XmlRequest
		{
			public Request() : base() { }
		}
		#endregion Request

		#region Response
		public class Response : XmlResponse
		{
			public Response(IDatabase db) : base(db) { }

			#region Inherited Meths
			/// <summary>
			/// Returns the status it leaves in m_status. That is -9998 when no root element is
			/// found, -10000 with a message for an error reply or an exception, 1 for an empty
			/// root, and otherwise whatever Parse returns. Close runs in the finally block on every
			/// path.
			/// </summary>
			protected override int Write2DataBase(System.IO.Stream strm, int cntlen)
			{
                m_status = 0;
				Length = cntlen;
				m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());
                try
                {
                    // Skips the declaration and any other nodes up to the first element named as
                    // the root tag.
                    while (m_XmlReader.Read())
                        if (m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == RootTag)
                            break;
                    // A missing root ends here and leaves the table as it is.
                    if (m_XmlReader.Name != RootTag)
                        return m_status = -9998;
                 
                    if (m_XmlReader.HasAttributes)
                    {
                        // An rc or err attribute on the root marks an error reply; the whole element is
                        // kept as the message.
                        string rc0 = m_XmlReader.GetAttribute("rc");
                        string rc5 = m_XmlReader.GetAttribute("err");
                        if (!string.IsNullOrEmpty(rc5) || !string.IsNullOrEmpty(rc0))
                        {
                            m_status = -10000;
                            m_statusMessage = m_XmlReader.ReadOuterXml();
                            return m_status; 
                        }
                    }
                   
                    // An empty root without rc or err means no records and counts as success.
                    if (m_XmlReader.IsEmptyElement)
                        return m_status = 1;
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
                    Close();            
                }
			}

			private static class XmlTag
			{
				public const string Root = "root";
				public const string Rec = "rec";
			}
			private static class XmlAttr
			{
				public const string ID_Terc = "ID_Terc";
                public const string ID_Art = "ID_Art";
				public const string PVenda = "PVenda";
				public const string DtPVenda = "DtPVenda";
				public const string Dscnt = "Dscnt";
				public const string DtBegDscnt = "DtBegDscnt";
				public const string DtEndDscnt = "DtEndDscnt";
				public const string DtEndNegcc = "DtEndNegcc";
			}

			/// <summary>
			/// Expects the reader to be on the root element. When the root's record count is zero,
			/// negative or missing, the table is emptied and the method stops. Otherwise each rec
			/// element is stored with Insert, falling back to Update when the insert fails.
			/// </summary>
			public int Parse(XmlReader reader)
			{
                long nrRecs = 0;
                int crec = 0;
                double fmult = 0;
                // Reads the record count and sets the progress step. With 4 records fmult is 25,
                // so the bar reads 25, 50, 75 and 100; a count of zero uses a divisor of 1.
                Action<string> nr = (nrn) =>
                {
                    if (!string.IsNullOrEmpty(nrn))
                    {
                        nrRecs = long.Parse(nrn);
                        fmult = 100.0 / (nrRecs == 0 ? 1 : nrRecs);
                        SetProgBarValue(0, new string[] { nrRecs + " registos." });
                    }
                };
                try
                {
                    nr(reader.GetAttribute(XmlAttrNrRecs));
                    // The transaction opens after the count is read, so the truncate or every
                    // insert and update below fall inside it.
                    m_db.BeginTransaction();
                    using (Table.Negociacoes tbl = new Table.Negociacoes(m_db))
                    {
                        if (nrRecs <= 0)
                        {
                            tbl.Truncate();
                            return m_status;
                        }

                        tbl.Record = tbl.CreateRecord();
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                switch (reader.Name)
                                {
                                    case XmlTag.Rec:
                                        // Each rec gets a fresh record, so values from the
                                        // previous rec do not carry over. An attribute that is
                                        // absent leaves its column at the new record's default.
                                        tbl.Record = tbl.CreateRecord();
                                        if (nrRecs > 0)
                                        {
                                            SetProgBarValue((int)((++crec) * fmult), null);
                                            if (reader.HasAttributes)
                                            {
                                                // Walks the attributes of the rec element and skips
                                                // any name not listed. Each value is read in XML
                                                // schema form through ReadContentAs.
                                                while (reader.MoveToNextAttribute())
                                                {
                                                    switch (reader.Name)
                                                    {
                                                        case XmlAttr.ID_Terc:
                                                            tbl.RecordLocal.AI_Terc = reader.ReadContentAsLong();
                                                            break;
                                                        case XmlAttr.ID_Art:
                                                            tbl.RecordLocal.AI_Art = reader.ReadContentAsLong();
                                                            break;
                                                        case XmlAttr.PVenda:
                                                            tbl.RecordLocal.PVenda = reader.ReadContentAsDouble();
                                                            break;
                                                        case XmlAttr.DtPVenda:
                                                            tbl.RecordLocal.DtPVenda = reader.ReadContentAsLong();
                                                            break;
                                                        case XmlAttr.Dscnt:
                                                            tbl.RecordLocal.Dscnt = reader.ReadContentAsDouble();
                                                            break;
                                                        case XmlAttr.DtBegDscnt:
                                                            tbl.RecordLocal.DtBegDscnt = reader.ReadContentAsLong();
                                                            break;
                                                        case XmlAttr.DtEndDscnt:
                                                            tbl.RecordLocal.DtEndDscnt = reader.ReadContentAsLong();
                                                            break;
                                                        case XmlAttr.DtEndNegcc:
                                                            tbl.RecordLocal.DtEndNegcc = reader.ReadContentAsLong();
                                                            break;
                                                        default:
                                                            break;
                                                    }
                                                }
                                            }
                                            // Insert is tried first and Update only when it fails,
                                            // so a row with an existing key is overwritten. If
                                            // both fail, reading stops and the table's error
                                            // message is kept.
                                            if (!tbl.Insert() && !tbl.Update())
                                            {
                                                m_status = -10000;
                                                m_statusMessage = tbl.GetLastStatusMessage();
                                                return m_status;
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {      
                    // An exception stores its message and closes the reader. The method then ends
                    // the transaction and returns -10000.
                    m_status = -10000;
                    m_statusMessage = ex.Message;
                    Close();
                }
                finally
                {
                    // Runs on every path, including the early returns and errors; commits only when
                    // no record failed, otherwise the rows written before the failure are discarded.
                    m_db.EndTransaction(m_status != (int)XmlStatus.EXCEPTION);
                }
                
                return m_status;
			}
			#endregion Inherited Meths
		}
		#endregion Response
    
		#region BuildTable

		public class BuildTable : XmlRequest
		{
			/// <summary>
			/// Prepares an XML writer over m_Xml and names the table for the root attribute.
			/// </summary>
			public BuildTable(IDatabase db) : base(db)
			{
                TableName = "Negociações C/A";
				m_XmlWriter = XmlWriter.Create(m_Xml, SetXmlWriterSettings());
			}
			#region Inherited Meths
			public override bool Build()
			{
				using (Table.Negociacoes tbl = new Table.Negociacoes(m_db))
				{
					// The count covers the whole table and is taken before the scan. It is written
					// as the root's record-count attribute, which Parse reads back to size its
					// progress steps.
					NrRecords = tbl.CountRecord();
					// Bounds from 0 to long.MaxValue on both key columns scan every row whose
					// AI_Terc and AI_Art are not negative.
					tbl.SetKeyID(0, 0, long.MaxValue, long.MaxValue);

					m_XmlWriter.WriteStartElement(RootTag);   // <root> 
					m_XmlWriter.WriteAttributeString(XmlAttrNrRecs, NrRecords.ToString());
					m_XmlWriter.WriteAttributeString(XmlAttrTableName, TableName);
					bool recFound = tbl.GetFirst();
					while (recFound)
					{
						m_XmlWriter.WriteStartElement("rec");
						 m_XmlWriter.WriteAttributeString("ID_Art", tbl.RecordLocal.AI_Art.ToString());
						 m_XmlWriter.WriteAttributeString("ID_Terc", tbl.RecordLocal.AI_Terc.ToString());
						 // Decimals are written with the invariant culture, so the separator is
						 // always a point, the form that ReadContentAsDouble in Parse reads.
						 m_XmlWriter.WriteAttributeString("PVenda", tbl.RecordLocal.PVenda.ToString(
						 System.Globalization.CultureInfo.InvariantCulture));
						 m_XmlWriter.WriteAttributeString("DtPVenda", tbl.RecordLocal.DtPVenda.ToString());
						 m_XmlWriter.WriteAttributeString("Dscnt", tbl.RecordLocal.Dscnt.ToString(
						 System.Globalization.CultureInfo.InvariantCulture));
						 m_XmlWriter.WriteAttributeString("DtBegDscnt", tbl.RecordLocal.DtBegDscnt.ToString());
						 m_XmlWriter.WriteAttributeString("DtEndDscnt", tbl.RecordLocal.DtEndDscnt.ToString());
						 m_XmlWriter.WriteAttributeString("DtEndNegcc", tbl.RecordLocal.DtEndNegcc.ToString());

						m_XmlWriter.WriteEndElement();
						recFound = tbl.GetNext();
					}
					m_XmlWriter.WriteEndElement();
					Close();

					// The declaration is put in front of the written text only after the writer
					// has been closed.
					m_Xml.Insert(0, Declaration);
				}
				return true;
			}

			private static class XmlTag
			{
				public const string Root = "root";
				public const string Rec = "rec";
			}
			private static class XmlAttr
			{
				public const string ID_Terc = "ID_Terc";
				public const string ID_Art = "ID_Art";
				public const string PVenda = "PVenda";
				public const string DtPVenda = "DtPVenda";
				public const string Dscnt = "Dscnt";
				public const string DtBegDscnt = "DtBegDscnt";
				public const string DtEndDscnt = "DtEndDscnt";
				public const string DtEndNegcc = "DtEndNegcc";
			}
			#endregion Inherited Meths
		}
		#endregion BuildTable
    }
}
