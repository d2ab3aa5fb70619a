/*
 * Serializes one picking document from the local database into XML for the server.
 * CreateXmlRecolha reads the document row and writes root > Picking with its attributes, then one
 * SKU element per line and, inside each, one Agr element per detail row. The readers live in
 * fields so that nested methods can read the current row of an outer reader. Each element's
 * attributes are written before its child elements, as XmlWriter requires. The writer is closed
 * only when the document row exists; ServerConnection then sends strW.
 */
using System;
using System.Data.SqlServerCe;
using TI_PDA.Conn;
using TI_PDA.Util;
using TaltaNor.BD;
using TI_PDA.BD;
using Queries = TI_PDA.BD.Queries;

namespace TaltaNor.XML
{
	public class XmlRecolha : XmlBase
	{
		private const String m_doc_TagName = "Picking";
		private const String m_doc_Attr_TpDoc = "Doc";
		private const String m_doc_Attr_Obs = "obs";
        private const String m_doc_Attr_TpCod = "SkuMain";

        private const String m_Lct_TagName = "SKU";
        private const String m_Lct_Attr_AIArt = "ID";
        private const String m_Lct_Attr_CodArt = "code";        
        private const String m_Lct_Attr_Qtd = "Qty";
        private const String m_Lct_Attr_QtdAlt = "Alt";
        private const String m_Lct_Attr_Obs = "obs";

        private const String m_Agr_TagName = "Agr";
        private const String m_Agr_Attr_Lt = "lot";
        private const String m_Agr_Attr_NS = "sn";
        private const String m_Agr_Attr_DV = "Valid";
        private const String m_Agr_Attr_Qtd = "Qtd";
        private const String m_Agr_Attr_QtdAlt = "Alt";

		private Int32 m_AiDoc;
		/// <summary>
		/// Kept as fields rather than locals because the line reader's current row is read again
		/// while its detail rows are written.
		/// </summary>
		private SqlCeDataReader m_DtReader_Doc = null, m_DtReader_Lct = null, m_DtReader_Agr = null, m_DtReader_Art = null;
		
		public XmlRecolha(BDGest db, Int32 Ai_Doc): base(db, "", false)
		{
			m_AiDoc = Ai_Doc;
		}

		/// <summary>
		/// Exceptions are shown and swallowed, so the caller goes on with whatever was written;
		/// with no document row, nothing is written at all.
		/// </summary>
		public void CreateXmlRecolha()
		{
			m_DtReader_Doc = m_db.ExecReaderQuery(Queries.SELECT_Queries.GetTBL_Doc(m_AiDoc), true);
			using (m_DtReader_Doc)
			{
				try
				{
					if (m_DtReader_Doc.Read())
					{
						CreateXmlRecolhaDoc();
					}
				}
				catch (Exception e)
				{                    
					TI_PDA.MsgBox.ShowMsgBox.ShowErr(e.Message);
				}
				finally
				{
					// Closes every reader opened during the build, including inner ones left open
					// by an exception.
					if (m_DtReader_Doc != null) m_DtReader_Doc.Close();
					if (m_DtReader_Lct != null) m_DtReader_Lct.Close();
					if (m_DtReader_Agr != null) m_DtReader_Agr.Close();
					if (m_DtReader_Art != null) m_DtReader_Art.Close();
				}
			}
		}

		private void CreateXmlRecolhaDoc()
		{
			m_XmlWriter.WriteStartElement("root");
			m_XmlWriter.WriteStartElement(m_doc_TagName);
			// Attributes must go before CreateXmlRecolhaLct starts the SKU children, because
			// XmlWriter rejects attributes after a child element.
			CreateXmlRecolhaDocAttrib();
            CreateXmlRecolhaLct();                        
			m_XmlWriter.WriteEndElement();
			m_XmlWriter.WriteEndElement();
			m_XmlWriter.Close();
		}

		private void CreateXmlRecolhaDocAttrib()
		{
			Int16 tipoDoc = Convert.ToInt16(m_DtReader_Doc["TpDoc"]);                        
			// The stored document type is mapped through Code.DocID before being sent.
			m_XmlWriter.WriteAttributeString(m_doc_Attr_TpDoc, TI_PDA.Util.Code.DocID(tipoDoc).ToString());
			String sObs = m_DtReader_Doc["Obs"].ToString();			
			if (sObs.Length != 0)
				m_XmlWriter.WriteAttributeString(m_doc_Attr_Obs, sObs);

            String tipoCod = PDARegistry.IsUsingSKUMain();
            // SkuMain is sent only when the registry setting is "T".
            if (tipoCod == "T")
                m_XmlWriter.WriteAttributeString(m_doc_Attr_TpCod, tipoCod);

		}

		private Int32 CreateXmlRecolhaLct()
		{
			Int32 rc = 0;
			m_DtReader_Lct = m_db.ExecReaderQuery(Queries.SELECT_Queries.GetTBL_RecEV(m_AiDoc), true);
			using (m_DtReader_Lct)
			{
				while (m_DtReader_Lct.Read())
				{					
					m_XmlWriter.WriteStartElement(m_Lct_TagName);
					CreateXmlRecolhaLctAttrib();
					CreateXmlRecolhaAgr(Convert.ToInt32(m_DtReader_Lct["AI_Rec"]));
					m_XmlWriter.WriteEndElement();
				}
			}
			return rc;
		}

		private void CreateXmlRecolhaLctAttrib()
		{
            m_XmlWriter.WriteAttributeString(m_Lct_Attr_AIArt, m_DtReader_Lct["AI_Art"].ToString());			 
			// The quantity column is read by the name in m_Agr_Attr_Qtd ("Qtd"); zero quantities
			// are left out.
			if (convert.ToDouble(m_DtReader_Lct[m_Agr_Attr_Qtd]) != 0)
                m_XmlWriter.WriteAttributeString(m_Lct_Attr_Qtd, m_DtReader_Lct[m_Agr_Attr_Qtd].ToString());
			if (convert.ToDouble(m_DtReader_Lct["QtdAlt"]) != 0)
                m_XmlWriter.WriteAttributeString(m_Lct_Attr_QtdAlt, m_DtReader_Lct["QtdAlt"].ToString());
			if (m_DtReader_Lct["Obs"].ToString() != "")
                m_XmlWriter.WriteAttributeString(m_Lct_Attr_Obs, m_DtReader_Lct["Obs"].ToString());

            Int32 AI_Art = Convert.ToInt32(m_DtReader_Lct["AI_Art"]);
            // Only negative article ids get a code attribute, looked up in the article table and
            // upper-cased.
            if (AI_Art < 0)
            {
                m_DtReader_Art = m_db.ExecReaderQuery(Queries.SELECT_Queries.GetTBL_Art(AI_Art), false);
                using (m_DtReader_Art)
                    if (m_DtReader_Art.Read())
                        m_XmlWriter.WriteAttributeString(m_Lct_Attr_CodArt, m_DtReader_Art["CodArt"].ToString().ToUpper());
            }            
		}

		/// <summary>
		/// Each detail row of line aiRec becomes one Agr element; a line without details gets none.
		/// </summary>
		private void CreateXmlRecolhaAgr(Int32 aiRec)
		{
			m_DtReader_Agr = m_db.ExecReaderQuery(Queries.SELECT_Queries.GetTBL_DetEV(aiRec), false);
			using (m_DtReader_Agr)
			{
				while (m_DtReader_Agr.Read())
				{
					m_XmlWriter.WriteStartElement(m_Agr_TagName);
					CreateXmlRecolhaAgrAttrib();
					m_XmlWriter.WriteEndElement();
				}
			}
		}

		private void CreateXmlRecolhaAgrAttrib()
		{
			// Re-queries the current line's article for every detail row, because its Flags decide
			// which attributes apply.
			m_DtReader_Art = m_db.ExecReaderQuery(Queries.SELECT_Queries.GetTBL_Art(Convert.ToInt32(m_DtReader_Lct["AI_Art"])), false);
			using (m_DtReader_Art)
			{
				while (m_DtReader_Art.Read())
				{
					Int32 stockAttrib = Convert.ToInt32(m_DtReader_Art["Flags"]);
					Boolean stkNrSerie = MyUtil.GetBit(stockAttrib, Convert.ToInt32(TI_PDA.BD.StkFlags.STKCtrlNSeri));
					Boolean stkLotes = MyUtil.GetBit(stockAttrib, Convert.ToInt32(TI_PDA.BD.StkFlags.STKCtrlLotes));
					Boolean stkVal = MyUtil.GetBit(stockAttrib, Convert.ToInt32(TI_PDA.BD.StkFlags.STKCtrlDtVal));
					Boolean stkAlterno = MyUtil.GetBit(stockAttrib, Convert.ToInt32(TI_PDA.BD.StkFlags.STKCtrlQtAlt));

					if (stkNrSerie)
						m_XmlWriter.WriteAttributeString(m_Agr_Attr_NS, m_DtReader_Agr["NrSerie"].ToString().ToUpper());
					if (stkLotes)
						m_XmlWriter.WriteAttributeString(m_Agr_Attr_Lt, m_DtReader_Agr["Lote"].ToString().ToUpper());
					if (stkVal)
						m_XmlWriter.WriteAttributeString(m_Agr_Attr_DV, m_DtReader_Agr["DtValid"].ToString());
					// Qtd is written only for articles tracked by lot or validity; for example,
					// with only the lot bit set, lot and Qtd are written.
					if (stkLotes || stkVal)
						m_XmlWriter.WriteAttributeString(m_Agr_Attr_Qtd, m_DtReader_Agr[m_Agr_Attr_Qtd].ToString());
					if (stkAlterno)
						m_XmlWriter.WriteAttributeString(m_Agr_Attr_QtdAlt, m_DtReader_Agr["QtdAlt"].ToString());
				}
			}
		}
	}
}
