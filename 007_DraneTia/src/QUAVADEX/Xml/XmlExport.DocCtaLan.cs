/*
 * Builds the outgoing docum XML for one current-account document identified by its AI number.
 * Build first loads, through InitDocuments, the header row, its third party and the related
 * documents. It then writes an entry element with the account number, dates, texts, vendor and
 * value. When related documents exist, it adds an onAcc element listing each one with its settled
 * amount. The text is written into m_Xml through an XmlWriter, and Declaration is prepended once
 * the writer is closed; Quit, called from Build and from Dispose, releases the loaded documents.
 */
using System;
using System.IO;
using System.Xml;
using System.Diagnostics;

using QUAVADEX.BD;
using QUAVADEX.BD.TBL;
using QUAVADEX.Util;

namespace QUAVADEX.Xml
{
	public partial class XmlCCorrente
	{

        public class XmlBuildDocCtaLan : XmlRequestBase
        {
            /// <summary>
            /// m_Hdr holds the document being sent; m_Lan holds the documents related to it, which
            /// CreateOnAcc walks.
            /// </summary>
            private DocCtaLan m_Hdr, m_Lan;
            private DocTerc m_Terc;
            private TBLCtaLan.Record m_HdrRecord, m_LanRecord;
            private TBLTerc.Record m_TercRecord;
            private long m_AiDoc;
            /// <summary>
            /// Portuguese culture, used only when parsing the stored dates.
            /// </summary>
            private System.IFormatProvider m_fp = new System.Globalization.CultureInfo("pt-PT");
            /// <summary>
            /// Number of related documents, used as the progress divisor. It stays 1 when none are
            /// found.
            /// </summary>
            private int m_CountLan = 1;

            public XmlBuildDocCtaLan(BD_Base db, long aidoc)
                : base(db)
            { m_AiDoc = aidoc; }

            static class XmlAttr
            {
                public const string   id = "id";
                public const string   docID = "docID";
                public const string   cpart = "cpart";
                public const string   retID = "retID";
                public const string   status = "status";
                public const string   trans = "trans";
                public const string   idExtra = "idExtra";
                public const string   cta = "cta";
                public const string   ccu = "ccu";
                public const string   extra = "extra";
                public const string   remitt = "remitt";
                public const string   Doc_TipoID = "Doc.TipoID";
                public const string   Doc_Numero = "Doc.Numero";
                public const string   Data_Valor = "Data.Val";
                public const string   Data_Lanc = "Data.Lanc";
                public const string   Data_Venc = "Data.Venc";
                public const string   Lan_Obs = "Lan.Obs";
                public const string   Lan_Refer = "Lan.Refer";
                public const string   Val_Valor = "Val.Valor";
                public const string   NrVend = "C_C.NrVend";
                public const string   NrConta = "Cta.Conta";
                public const string   TipoDoc = "Doc.Tipo";
            }
            public static class XmlTag
            {
                public const string   RootD = "docum";
                public const string   entry = "entry";
                public const string   xtra = "xtra";
                public const string   rec = "rec";
                public const string   onAcc = "onAcc";
                public const string   docRef = "docRef";

                public const string   Doc_TipoID = "Doc.TipoID";
                public const string   Doc_Numero = "Doc.Numero";
                public const string   Data_Valor = "Data.Val";
                public const string   Data_Lanc = "Data.Lanc";
                public const string   Data_Venc = "Data.Venc";
                public const string   Lan_Obs = "Lan.Obs";
                public const string   Lan_Refer = "Lan.Refer";
                public const string   Val_Valor = "Val.Valor";
                public const string   NrVend = "C_C.NrVend";
                public const string   NrConta = "Cta.Conta";
                public const string   TipoDoc = "Doc.Tipo";
            }          
			
            /// <summary>
            /// Loads in a fixed order because each step keys on the previous one: the header by
            /// m_AiDoc, the third party by the header's AI_Terc, then the related documents by the
            /// header's type, AI_Lct, AI_Terc and AI_Reg. Returns -1 with ErrMsg when the header or
            /// third party is missing or no account prefix is configured; otherwise returns 0.
            /// </summary>
            private int InitDocuments()
            {
                System.Diagnostics.Trace.Assert(m_AiDoc != 0, "[XmlBuilDoc.Build()] O ID do documento não pode se nulo.");

                m_Hdr = new DocCtaLan(DB, DocCtaLan.Contex.User);
                object[] iaB = new object[] { m_AiDoc };
                m_Hdr.Load(DocBase.TIndex.TBLCtaLan_PK_AI_CtLan, iaB, iaB);
                m_HdrRecord = m_Hdr.First();
                if (null == m_HdrRecord)
                {
                    ErrMsg = "Documento inexistente.";
                    return -1;
                }

                m_Terc = new DocTerc(DB);
                object[] iaT = new object[] { m_HdrRecord.AI_Terc };
                m_Terc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc, iaT, iaT);
                m_TercRecord = m_Terc.First();
                if (null == m_TercRecord)
                {
                    ErrMsg = "Terceiro inexistente.";
                    return -1;
                }
                if (string.IsNullOrEmpty(DraneTia.Program.Config.CC.PrefConta))
                {
                    ErrMsg = "Não foi configurado o prefixo da conta.";
                    return -1;
                }

                m_Lan = new DocCtaLan(DB, DocCtaLan.Contex.User);
				// Related documents are optional. The count query runs only when at least one
				// exists, to size the progress bar.
				m_Lan.Load(DocCtaLan.Qry_GetDocsRelacionadosToSendToBelsaVia(m_HdrRecord.TpDocPoc, m_HdrRecord.AI_Lct, m_HdrRecord.AI_Terc, m_HdrRecord.AI_Reg).ToString(), true);
				m_LanRecord = m_Lan.First();
				if(m_LanRecord != null)
				{
					string qry = DocCtaLan.Qry_CountDocsRelacionadosToSendToBelsaVia(m_HdrRecord.TpDocPoc, m_HdrRecord.AI_Lct, m_HdrRecord.AI_Terc, m_HdrRecord.AI_Reg).ToString();
					m_CountLan = DB.ExecuteScalar<int>(qry);
				}
				
                return 0;
            }

            /// <summary>
            /// Releases the loaded documents before the base disposes, so an instance dropped after
            /// a failed Build still frees them.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
            	Quit();
            	base.Dispose(disposing);
            }
            
            private void Quit()
            {
                if (null != m_Hdr && !m_Hdr.IsDisposed)
                { m_Hdr.Dispose(); m_Hdr = null; }
                if (null != m_Lan && !m_Lan.IsDisposed)
                { m_Lan.Dispose(); m_Lan = null; }
            }

            /// <summary>
            /// Returns InitDocuments' -1 unchanged, or -1 when the entry cannot be written;
            /// otherwise returns 0 with the complete XML in m_Xml. The root carries the encoded
            /// document ID, plus retID, status and trans fixed to s.
            /// </summary>
            public int Build()
            {
				int r = InitDocuments();
				if(r != 0)
				{
            		Quit();
            		return r;
				}
                m_XmlWriter = XmlWriter.Create(m_Xml, SetXmlWriterSettings());
                m_XmlWriter.WriteStartElement(XmlTag.RootD);
                m_XmlWriter.WriteAttributeString(XmlAttr.docID, DocTpDocPoc.Code((uint)m_HdrRecord.TpDocPoc, (int)m_HdrRecord.NrDoc));
                m_XmlWriter.WriteAttributeString(XmlAttr.retID, "s");
                m_XmlWriter.WriteAttributeString(XmlAttr.status, "s");
                m_XmlWriter.WriteAttributeString(XmlAttr.trans, "s");

                if(CreateEntry() != 0) return -1;
                
                if (null != m_LanRecord)
                {
                    CreateOnAcc();
                }
                m_XmlWriter.WriteEndElement();
                m_XmlWriter.Close();
                // Inserted at position 0 after Close, so the declaration precedes the root the
                // writer produced.
                m_Xml.Insert(0, Declaration);
                Quit();
                return 0;
            }

			/// <summary>
			/// Writes the entry element. It returns -1 only when building the account number
			/// throws, which happens before the account element is written.
			/// </summary>
			private int CreateEntry()
			{
                m_XmlWriter.WriteStartElement(XmlTag.entry);
                m_XmlWriter.WriteStartElement(XmlTag.TipoDoc);
                m_XmlWriter.WriteString(DocTpDocPoc.Code((uint)m_HdrRecord.TpDocPoc));
                m_XmlWriter.WriteEndElement();

                m_XmlWriter.WriteStartElement(XmlTag.Doc_Numero);
                m_XmlWriter.WriteString(m_HdrRecord.NrDoc.ToString());
                m_XmlWriter.WriteEndElement();

                // Client document types use the third party's client number; all others use its
                // supplier number.
                long nrCli = DocTpDocPoc.IsCli(m_HdrRecord.TpDocPoc) ? m_TercRecord.NrCli : m_TercRecord.NrFor;
                long nrFil = m_TercRecord.NrFil;
                string fmt = string.Empty;
                string nrconta = string.Empty;
                short nrDigFil = 0, nrDigCli = 0;
                try
                {
                    nrconta = DraneTia.Program.Config.CC.PrefConta;
                    nrDigCli = DraneTia.Program.Config.Terc.NrDigCli;
                    // A third party with a negative AI_Terc gets a format of nines. Because 9 is a
                    // literal character in .NET custom numeric formats, the client part then
                    // becomes that many nines. Otherwise zeros pad the number: prefix 211, 5
                    // digits and client 42 give 21100042.
                    if (m_TercRecord.AI_Terc < 0)
                    {
                        nrCli = 1;
                        fmt = new string('9', nrDigCli);
                    }
                    else
                        fmt = new string('0', nrDigCli);
                    nrconta += nrCli.ToString(fmt);
                    // For a branch account, the branch is appended padded to NrDigFilial digits:
                    // branch 3 with 2 digits turns 21100042 into 2110004203.
                    if (m_TercRecord.HasCCFilial())
                    {
                        nrDigFil = DraneTia.Program.Config.Terc.NrDigFilial;
                        fmt = new string('0', nrDigFil);
                        nrconta += nrFil.ToString(fmt);
                    }
                }
                catch(Exception e)
                {
                    ErrMsg = e.Message;
                    return -1;
                }	                

                #region header
                m_XmlWriter.WriteStartElement(XmlTag.NrConta);
                m_XmlWriter.WriteString(nrconta);
                m_XmlWriter.WriteEndElement();

                // Dates are stored as yyyyMMdd integers and written as yyyy-MM-dd; zero means
                // unset, and the element is skipped. A stored value that is not eight valid date
                // digits makes ParseExact throw, outside the try.
                if (m_HdrRecord.DtLct != 0)
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Data_Lanc);
                    m_XmlWriter.WriteString(DateTime.ParseExact(m_HdrRecord.DtLct.ToString(), "yyyyMMdd", m_fp).ToString("yyyy-MM-dd"));
                    m_XmlWriter.WriteEndElement();
                }
                if (m_HdrRecord.DtLimite != 0)
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Data_Venc);
                    m_XmlWriter.WriteString(DateTime.ParseExact(m_HdrRecord.DtLimite.ToString(), "yyyyMMdd", m_fp).ToString("yyyy-MM-dd"));
                    m_XmlWriter.WriteEndElement();
                }
                if (!string.IsNullOrEmpty(m_HdrRecord.Ref))
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Lan_Refer);
                    m_XmlWriter.WriteString(m_HdrRecord.Ref);
                    m_XmlWriter.WriteEndElement();
                }
                if (!string.IsNullOrEmpty(m_HdrRecord.Obs))
                {
                    m_XmlWriter.WriteStartElement(XmlTag.Lan_Obs);
                    m_XmlWriter.WriteString(m_HdrRecord.Obs);
                    m_XmlWriter.WriteEndElement();
                }
                // The vendor element is written only when the configured vendor number is above
                // zero.
                int nrVnd = DraneTia.Program.Config.Terc.NrVnd;
                if (nrVnd > 0)
                {
                    m_XmlWriter.WriteStartElement(XmlTag.NrVend);
                    m_XmlWriter.WriteString(nrVnd.ToString());
                    m_XmlWriter.WriteEndElement();
                }
                m_XmlWriter.WriteStartElement(XmlTag.Val_Valor);
                decimal valorDoc = DocCtaLan.GetValorDoc(
                    DB, 
                    m_HdrRecord,  
                    2);
                // Keeps whichever has the larger magnitude: the computed document value, or the
                // stored value rounded to 2 places. Computed 120.00 against stored 100.004 gives
                // 120.00. The choice is written back into the header record in memory and then
                // formatted with two decimals.
                m_HdrRecord.ValLct = Math.Abs(valorDoc) > Math.Abs(convert.RoundX(m_HdrRecord.ValLct, 2)) ?
                    valorDoc :
                    m_HdrRecord.ValLct;
                m_XmlWriter.WriteString(m_HdrRecord.ValLct.ToString("0.00", convert.nfi));
                m_XmlWriter.WriteEndElement();
                #endregion

                m_XmlWriter.WriteEndElement(); 
                return 0;
			}

            /// <summary>
            /// Walks m_Lan from its first record, writing one docRef per related document with the
            /// amount settled between it and the header. The sign follows m_Lan.IsCredito, which
            /// makes credits negative.
            /// </summary>
            private void CreateOnAcc()
            {
                m_XmlWriter.WriteStartElement(XmlTag.onAcc);
                HndPbar.Invoke(0, "A processar os lançamentos...");
                int cnt = 0;
                m_LanRecord = m_Lan.First();
                while (null != m_LanRecord)
                {
                    // Progress is capped at 99 inside the loop (for example, 3 of 4 gives 75), so
                    // 100 is reported only after the last record.
                    HndPbar.Invoke((Math.Min((++cnt * 100 / m_CountLan),99)), null);
                    m_XmlWriter.WriteStartElement(XmlTag.docRef);

                    m_XmlWriter.WriteAttributeString(XmlAttr.docID, DocTpDocPoc.Code((uint)m_LanRecord.TpDocPoc, (int)m_LanRecord.NrDoc));
                    decimal valor = 0;
                    // The link can go either way. When the related row points at the header, its
                    // own ValLctReg is used; when the header points at the related row, the
                    // header's ValLctReg is used. When neither holds, a Trace assertion fires and
                    // the amount stays 0.
                    if (m_LanRecord.AI_Reg == m_HdrRecord.AI_Lct)
                    {
                        valor = Math.Abs(m_LanRecord.ValLctReg);
                        if (m_Lan.IsCredito())
                            valor *= -1;
                    }
                    else if (m_HdrRecord.AI_Reg == m_LanRecord.AI_Lct)
                    {
                        valor = Math.Abs(m_HdrRecord.ValLctReg);
                        if (m_Lan.IsCredito())
                            valor *= -1;
                    }
                    else
                        System.Diagnostics.Trace.Assert(false, "XmlCCorrente.Buil.CreateOnAcc: relação inconsistente.");
                    m_XmlWriter.WriteAttributeString(XmlAttr.remitt, convert.RoundX(valor, 2).ToString(convert.nfi));

                    m_XmlWriter.WriteEndElement();
                    m_LanRecord = m_Lan.Next();
                }
                m_XmlWriter.WriteEndElement();
                HndPbar.Invoke(100, "A processar os lançamentos...");
            }
        }
    }
}
