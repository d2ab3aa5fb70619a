/*
 * Keeps the MDescontos table in step with a server over XML, in both directions.
 * Response.Write2DataBase reads the incoming stream up to the root element. It turns a server
 * error or an empty root into a status, and otherwise hands the reader to Parse. Parse upserts one
 * row per rec element inside one transaction and updates a progress bar. BuildTable.Build works
 * the other way: it walks the local table and writes a root with a record count and rec elements
 * carrying the same TpCli, TpArt, Prct and Val attributes that Parse reads.
 */
using System;
using System.Xml;
using System.IO;
using RALTAREL.DB;
using RALTAREL.Table;
using System.Globalization;

namespace RALTAREL.Xml
{
  public class XmlMDescontos
  {
    public class Request : XmlRequest
    {
      /// <summary>
      /// Only forwards to the parameterless XmlRequest constructor.
      /// </summary>
      public Request()
        : base()
      {
      }
    }
    public class Response : XmlResponse
    {
      public Response(IDatabase db)
        : base(db)
      {
      }

      /// <summary>
      /// Returns an XmlStatus code as an int and also leaves it in m_status. The reader is closed
      /// in the finally block on every exit, including the early returns, so Parse must do all of
      /// its reading before it returns.
      /// </summary>
      protected override int Write2DataBase(Stream strm, int cntlen)
      {
        // Starts as OK because Parse only overwrites m_status on failure, so a clean run returns
        // OK.
        m_status = (int)XmlStatus.OK;
        Length = cntlen;
        m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());
        #region Processar respota
        try
        {
          // Skips the declaration, comments and anything else until the first element named
          // RootTag. If the stream ends first, Name no longer matches and the next check fires.
          while (m_XmlReader.Read())
          {
            if (m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == RootTag) { break; }
          }
          // A missing root ends here and leaves the table as it is.
          if (m_XmlReader.Name != RootTag) { return m_status = (int)XmlStatus.NO_ROOT; }
          // verificar código de retorno do servidor
          if (m_XmlReader.HasAttributes)
          {
            string rc, rcr;
            rc = m_XmlReader.GetAttribute(XmlAttrName.rc);
            // A non-empty rc or err on the root is treated as a server error and the root XML is
            // kept as the message.
            rcr = m_XmlReader.GetAttribute(XmlAttrName.err);
            if (!string.IsNullOrEmpty(rc) || !string.IsNullOrEmpty(rcr))
            {
              m_status = (int)XmlStatus.EXCEPTION;
              m_statusMessage = m_XmlReader.ReadOuterXml();
              return m_status;
            }
          }
          // A self-closing root carries no rec children, so Parse is never called and MDescontos
          // is left untouched.
          if (m_XmlReader.IsEmptyElement)
          {
            return m_status = (int)XmlStatus.INFO;   // Tabela recebida está vazia e sem erro
          }
          return Parse(m_XmlReader);
        }
        catch (Exception e)
        {
          m_status = (int)XmlStatus.EXCEPTION;
          m_statusMessage = e.Message;
          return m_status;
        }
        finally
        {
          Close();
        }
        #endregion
      }
      /// <summary>
      /// The new modifier hides any inherited member of this name, so inside Response these are the
      /// attribute names a rec is read with. They must match the ones BuildTable writes.
      /// </summary>
      private new static class XmlAttr
      {
        public const string TpCli = "TpCli";
        public const string TpArt = "TpArt";
        public const string Prct = "Prct";
        public const string Val = "Val";
      }
      private new static class XmlTag
      {
        public const string Root = "root";
        public const string Rec = "rec";
      }
      /// <summary>
      /// Expects the reader on a non-empty root. Rows already in the table that the XML does not
      /// name stay in place, because only a zero or missing count removes anything.
      /// </summary>
      public int Parse(XmlReader reader)
      {
        int cnt = 0;
        long nrRecs = 0;
        double fmult = 0.0;
        // fmult turns a record number into a 0–100 progress value. For example, 200 records give
        // 0.5, so the 3rd rec shows (int)1.5 = 1. A count of 0 divides by 1, and a missing
        // attribute leaves nrRecs at 0. A non-numeric count makes long.Parse throw, which the
        // catch below reports.
        Action<string> SetNrRecs = (nr) =>
        {
          if (!string.IsNullOrEmpty(nr))
          {
            nrRecs = long.Parse(nr);
            fmult = 100.0 / (nrRecs == 0 ? 1 : nrRecs);
            SetProgBarValue(0, nrRecs.ToString() + " registos.");
          }
        };
        try
        {
          SetNrRecs(reader.GetAttribute(XmlAttrNrRecs));
          m_db.BeginTransaction();
          using (var tbl = new MDescontos(m_db))
          {
            tbl.Record = tbl.CreateRecord();
            while (reader.Read())
            {
              // The count is tested on every node read, so a zero or missing count truncates the
              // table when the first node after the root is read. This return still runs the
              // finally block, which commits the truncation because m_status is still OK.
              if (nrRecs <= 0) { tbl.Truncate(); return m_status; }
              switch (reader.NodeType)
              {
                case XmlNodeType.Element:
                  switch (reader.Name)
                  {
                    case XmlMDescontos.Response.XmlTag.Rec:
                      // Each rec starts from a fresh record, so an attribute missing from this
                      // element keeps the CreateRecord value rather than the previous row's.
                      tbl.Record = tbl.CreateRecord();
                      if (nrRecs > 0)
                      {
                        SetProgBarValue((int)(++cnt * fmult), null);
                        if (reader.HasAttributes)
                        {
                          // Attributes are matched by name in any order, and unknown names are
                          // ignored. ReadContentAsDouble follows XML number rules, so Prct and Val
                          // need a dot as the decimal separator. TpCli and TpArt are cast to short
                          // without a range check.
                          while (reader.MoveToNextAttribute())
                          {
                            switch (reader.Name)
                            {
                              case XmlMDescontos.Response.XmlAttr.TpCli: tbl.RecordLocal.TpCli = (short)reader.ReadContentAsInt(); break;
                              // An empty TpArt is skipped rather than passed to ReadContentAsInt,
                              // which would throw on it.
                              case XmlMDescontos.Response.XmlAttr.TpArt: if (!string.IsNullOrEmpty(reader.Value)) tbl.RecordLocal.TpArt = (short)reader.ReadContentAsInt(); break;
                              case XmlMDescontos.Response.XmlAttr.Prct: tbl.RecordLocal.Prct = reader.ReadContentAsDouble(); break;
                              case XmlMDescontos.Response.XmlAttr.Val: tbl.RecordLocal.Val = reader.ReadContentAsDouble(); break;
                            }
                          }
                        }
                        // Insert is tried first and Update only when it fails, so an existing key
                        // is overwritten. Only when both fail does the parse stop, using the
                        // table's own message.
                        if (!tbl.Insert() && !tbl.Update())
                        {
                          m_status = (int)XmlStatus.EXCEPTION;
                          m_statusMessage = tbl.GetLastStatusMessage();
                          return m_status;
                        }
                      }
                      break;
                    default: break;
                  }
                  break;
                default: break;
              }
            }
          }
        }
        catch (Exception e)
        {
          // Closes the reader here; the finally block then rolls back, and the status is returned
          // below.
          m_status = (int)XmlStatus.EXCEPTION;
          m_statusMessage = e.Message;
          Close();
        }
        finally
        {
          // Commits only when no database or parse error occurred; otherwise the rows written
          // before the failure are discarded.
          m_db.EndTransaction(m_status != (int)XmlStatus.EXCEPTION);
        }
        return m_status;
      }
    }
    public class BuildTable : XmlRequest
    {
      public BuildTable(IDatabase db)
        : base(db)
      {
        // Build writes TableName into the root as the XmlAttrTableName attribute.
        TableName = "M.Desconto";
        m_XmlWriter = System.Xml.XmlWriter.Create(m_Xml, SetXmlWriterSettings());
      }
      /// <summary>
      /// NrRecords comes from CountRecord, separately from the loop, and is the count Parse reads
      /// on the other side. With zero rows, WriteEndElement closes the root as an empty element,
      /// which Write2DataBase answers with INFO without parsing. The method always returns true.
      /// </summary>
      public override bool Build()
      {
        using (var rs = new MDescontos(m_db))
        {
          NrRecords = rs.CountRecord();
          rs.SetKeyID(0, 0, short.MaxValue, short.MaxValue);
          m_XmlWriter.WriteStartElement(RootTag);
          m_XmlWriter.WriteAttributeString(XmlAttrNrRecs, NrRecords.ToString());
          m_XmlWriter.WriteAttributeString(XmlAttrTableName, TableName);
          for (bool ok = rs.GetFirst(); ok; ok = rs.GetNext())
          {
            m_XmlWriter.WriteStartElement(XmlTag.Rec);
            m_XmlWriter.WriteAttributeString(XmlAttr.TpCli, rs.RecordLocal.TpCli.ToString());
            m_XmlWriter.WriteAttributeString(XmlAttr.TpArt, rs.RecordLocal.TpArt.ToString());
            // InvariantCulture gives a dot separator whatever the machine culture, which matches
            // ReadContentAsDouble in Parse.
            m_XmlWriter.WriteAttributeString(XmlAttr.Prct, rs.RecordLocal.Prct.ToString(CultureInfo.InvariantCulture));
            m_XmlWriter.WriteAttributeString(XmlAttr.Val, rs.RecordLocal.Val.ToString(CultureInfo.InvariantCulture));
            m_XmlWriter.WriteEndElement();
          }
          m_XmlWriter.WriteEndElement();
          Close();
          // Inserting at position 0 after Close puts the declaration ahead of the whole finished
          // root.
          m_Xml.Insert(0, Declaration);
        }
        return true;
      }
      private new static class XmlAttr
      {
        public const string TpCli = "TpCli";
        public const string TpArt = "TpArt";
        public const string Prct = "Prct";
        public const string Val = "Val";
      }
      private new static class XmlTag
      {
        public const string Root = "root";
        public const string Rec = "rec";
      }
    }
  }
}
