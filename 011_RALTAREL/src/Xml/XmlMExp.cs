/*
 * Exchanges the MExp table, one code and a Design text per row, with a server as XML.
 * Response.Write2DataBase finds the root and turns an rc or err attribute or an empty root into a
 * status. Otherwise it passes the reader to Parse, which upserts one row per rec element inside a
 * transaction it always commits. BuildTable.Build writes the local rows in the same shape, wrapped
 * in a TabTag element when MainXML is set. Parse gets through that wrapper because it reads every
 * node below the root and acts only on rec elements.
 */
using System;
using System.Xml;
using System.IO;
using RALTAREL.DB;
using RALTAREL.Table;

namespace RALTAREL.Xml
{
  public class XmlMExp
  {
    public class Request : XmlRequest
    {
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
      /// Returns the XmlStatus as an int and keeps it in m_status. The reader is closed in the
      /// finally block on every path, including NO_ROOT and the server-error return.
      /// </summary>
      protected override int Write2DataBase(Stream strm, int cntlen)
      {
        m_status = (int)XmlStatus.OK;
        Length = cntlen;
        m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());
        #region Processar respota
        try
        {
          while (m_XmlReader.Read())
          {
            if (m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == RootTag) { break; }
          }
          // When no RootTag element is found before the stream ends, the name no longer matches
          // and MExp is not touched.
          if (m_XmlReader.Name != RootTag) { return m_status = (int)XmlStatus.NO_ROOT; }
          // verificar código de retorno do servidor
          if (m_XmlReader.HasAttributes)
          {
            string rc, rcr;
            rc = m_XmlReader.GetAttribute(XmlAttrName.rc);
            rcr = m_XmlReader.GetAttribute(XmlAttrName.err);
            // A non-empty rc or err attribute marks a server error. The whole root is kept as the
            // status message and nothing is parsed.
            if (!string.IsNullOrEmpty(rc) || !string.IsNullOrEmpty(rcr))
            {
              m_status = (int)XmlStatus.EXCEPTION;
              m_statusMessage = m_XmlReader.ReadOuterXml();
              return m_status;
            }
          }
          // An empty root element gives INFO without touching MExp. A root holding only a TabTag
          // wrapper with a zero count still reaches Parse, which truncates the table.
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
      private new static class XmlAttr
      {
        public const string Cod = "cod";
      }
      private new static class XmlTag
      {
        public const string Root = "root";
        public const string Tab = "TAB";
        public const string Rec = "rec";
      }
      /// <summary>
      /// Upserts one MExp row per rec element anywhere below the root, including inside a wrapper,
      /// since other element names fall to the default branch. Rows the XML does not name stay in
      /// the table.
      /// </summary>
      public int Parse(XmlReader reader)
      {
        int cnt = 0;
        long nrRecs = 0;
        double fmult = 0.0;
        // For 40 records fmult is 2.5, so the 7th rec reports (int)17.5 = 17. A count of 0 uses 1
        // as the divisor, and a missing attribute leaves nrRecs at 0.
        Action<string> SetNrRecs = (nr) =>
        {
          if (!string.IsNullOrEmpty(nr))
          {
            nrRecs = long.Parse(nr);
            fmult = 100.0 / (nrRecs == 0 ? 1 : nrRecs);
            SetProgBarValue(0, nrRecs.ToString() + " modos de expedição.");
          }
        };
        try
        {
          SetNrRecs(reader.GetAttribute(XmlAttrNrRecs));
          m_db.BeginTransaction();
          using (var tbl = new MExp(m_db))
          {
            // Runs before any further node is read, so a zero or missing count empties MExp and
            // returns the OK set by Write2DataBase. The finally block commits that truncation.
            if (nrRecs <= 0) { tbl.Truncate(); return m_status; }
            tbl.Record = tbl.CreateRecord();
            while (reader.Read())
            {
              switch (reader.NodeType)
              {
                case XmlNodeType.Element:
                  switch (reader.Name)
                  {
                    case XmlMExp.Response.XmlTag.Rec:
                      // A fresh record per rec keeps values from the previous element out of this
                      // one.
                      tbl.Record = tbl.CreateRecord();
                      if (nrRecs > 0)
                      {
                        SetProgBarValue((int)(++cnt * fmult), null);
                        if (reader.HasAttributes)
                        {
                          while (reader.MoveToNextAttribute())
                          {
                            switch (reader.Name)
                            {
                              // Only cod is read, and its value is cast to short without a range
                              // check.
                              case XmlMExp.Response.XmlAttr.Cod: tbl.RecordLocal.MExp = (short)reader.ReadContentAsInt(); break;
                              default: break;
                            }
                          }
                        }
                        // The element's text becomes Design, mirroring Build's WriteString. An
                        // element with no text gives an empty string.
                        tbl.RecordLocal.Design = reader.ReadString();
                        // Insert first and Update on failure, so an existing code gets its Design
                        // overwritten. If both fail, the table's message is returned.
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
          m_status = (int)XmlStatus.EXCEPTION;
          m_statusMessage = e.Message;
          Close();
        }
        finally
        {
          // Receives true on every path, so rows written before an insert failure or exception are
          // committed, not discarded.
          m_db.EndTransaction(true);
        }
        return m_status;
      }
    }
    public class BuildTable : XmlRequest
    {
      public BuildTable(IDatabase db)
        : base(db)
      {
        TableName = "M.Expedição";
        m_XmlWriter = System.Xml.XmlWriter.Create(m_Xml, SetXmlWriterSettings());
      }
      public override bool Build()
      {
        using (var rs = new MExp(m_db))
        {
          // Counted separately from the loop, this is the value Parse uses both for progress and
          // for its zero check.
          NrRecords = rs.CountRecord();
          rs.SetKeyID(0, short.MaxValue);
          m_XmlWriter.WriteStartElement(RootTag);
          m_XmlWriter.WriteAttributeString(XmlAttrNrRecs, NrRecords.ToString());
          m_XmlWriter.WriteAttributeString(XmlAttrTableName, TableName);
          // The TabTag wrapper keeps the root non-empty even with no rows. Without it, zero rows
          // make WriteEndElement close the root as an empty element, which the receiver answers
          // with INFO.
          if (MainXML) { m_XmlWriter.WriteStartElement(TabTag); }
          for (bool ok = rs.GetFirst(); ok; ok = rs.GetNext())
          {
            m_XmlWriter.WriteStartElement(XmlTag.Rec);
            m_XmlWriter.WriteAttributeString(XmlAttr.Cod, rs.RecordLocal.MExp.ToString());
            m_XmlWriter.WriteString(rs.RecordLocal.Design.ToString());
            m_XmlWriter.WriteEndElement();
          }
          if (MainXML) { m_XmlWriter.WriteEndElement(); }
          m_XmlWriter.WriteEndElement();
          Close();
          // Runs after Close, so the declaration lands at position 0, ahead of the whole document.
          m_Xml.Insert(0, Declaration);
        }
        return true;
      }
      private new static class XmlAttr
      {
        public const string Cod = "cod";
      }
      private new static class XmlTag
      {
        public const string Root = "root";
        public const string Tab = "TAB";
        public const string Rec = "rec";
      }
    }
  }
}
