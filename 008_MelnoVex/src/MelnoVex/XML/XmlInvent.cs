/*
 * Builds the XML document that sends one inventory's counted lines, those flagged to send, to the
 * server. The constructor fixes the inventory number, the DelOld and SubstCount options and which
 * attribute name carries an article code. CreateXmlInvent checks that at least one line exists and
 * then writes a root element with its attributes, one SKU element per line and one Agr element per
 * aggregate row. The reader fields are shared state: m_DtReader_Lct stays on the current line
 * while the attribute and aggregate writers read its columns, and m_DtReader_Art is reopened for
 * each line and each aggregate. Progress goes to HndPbar throughout.
 */
using System;
using System.Data.SqlServerCe;

using TI_PDA.BD;
using TI_PDA.Util;
using TI_PDA.MsgBox;
using System.Windows.Forms;
using TI_PDA.BD.Queries;
using System.Data.Common;
using MelnoVex.BD;

namespace MelnoVex.XML
{
    /*
     * Contruir XML para envio de inventário
     */
    public class XmlInvent : XmlBase
    {
        public XmlInvent(BDGest db, short nr_Inv, bool delOld, bool substCount)
            : base(db, "", false)
        {
            m_nrInvent = nr_Inv;
            m_delOld = delOld;
            // The registry code type decides the attribute name used for the code of a new
            // article: "Opcional" selects "opc", and any other value selects "code".
            if (TI_PDA.Util.PDARegistry.GetTpCodigo(false) == "Opcional")
                m_tpCod = m_Lct_Attr_CodOpc;
            else
                m_tpCod = m_Lct_Attr_CodArt;
            m_substCount = substCount;
        }

        /*
         * protocolo de comunicação para enviar o XML para a base de dados do AVALON
         * o documento guarda a informação para fazer download e actualizar a tabela TBL_Artigos 
         * com os artigos marcados como podendo ser lidos pelo PDA
         *          
         */
        public void CreateXmlInvent()
        {
            // This reader only tests whether any line flagged to send exists; if Read returns
            // false, no document is written at all.
            m_DtReader_Lct = m_db.ExecReaderQuery(SELECT_Queries.GetTBL_Inv(m_nrInvent, (int)FTBLRecInvFlags.ffToSend), true);
            try
            {
                if (m_DtReader_Lct.Read())  // ter a certeza que o update foi feito com sucesso
                {
                    CreateXmlInventDoc();   // 1 - escrever o documento do resultado do inventário 
                }
            }
            catch (Exception E)
            {
                ShowMsgBox.ShowErr(E.Message);
            }
            finally
            {
                // The finally block closes whatever the reader fields still reference, whether
                // writing succeeded or an exception was shown.
                if (m_DtReader_Lct != null)
                    m_DtReader_Lct.Close();
                if (m_DtReader_Agr != null)
                    m_DtReader_Agr.Close();
                if (m_DtReader_Art != null)
                    m_DtReader_Art.Close();
            }
        }

        /*
         * Escrever o documento xml
         */
        private void CreateXmlInventDoc()
        {
            // The root element must be started before CreateXmlInventDocAttrib runs, because its
            // attributes attach to the element that is currently open.
            m_XmlWriter.WriteStartElement("root");

            CreateXmlInventDocAttrib();

            CreateXmlInventLct();

            m_XmlWriter.WriteEndElement();
            m_XmlWriter.Close();

            HndPbar.Invoke(m_counter, (string.Format("{0}%", 100)));
        }

        private void CreateXmlInventDocAttrib()
        {
            // DelOld and SubstCount are written as "T" only when set; when false the attribute is
            // simply absent.
            m_XmlWriter.WriteAttributeString(m_inv_Attr_Armaz, TI_PDA.Util.PDARegistry.GetArmSyncArt(false)); // qual o armazém
            m_XmlWriter.WriteAttributeString(m_inv_Attr_InvNr, m_nrInvent.ToString());          // qual o número do inventário
            if (m_delOld)
                m_XmlWriter.WriteAttributeString(m_inv_Attr_DelOld, "T");               // T - deletar linhas de sincronização anteriores a este inventário
            if (m_substCount)
                m_XmlWriter.WriteAttributeString(m_inv_Attr_SubstContagem, "T");               // T - deletar linhas de contagem para este mesmo artigo
        }

        /*
         * Escrita do artigo e qtidade e agregações
         */
        private int CreateXmlInventLct()
        {
            int r = 0;
            int percent = 0;
            HndPbar.Invoke(percent, (string.Format("{0}%", percent)));  // primeiro evento na barra


            int tmp = 0;
            int currIndex = 0;

            // Obter o nr de pos a enviar
            using (SqlCeDataReader nrPosEnviar = m_db.ExecReaderQuery(SELECT_Queries.CountLinesToSend(m_nrInvent, (int)FTBLRecInvFlags.ffToSend), true))
            {
                // If the count query returns no row or NULL, tmp stays 0.
                if (nrPosEnviar.Read() && !nrPosEnviar.IsDBNull(0))
                {
                    tmp = nrPosEnviar.GetInt32(0);      // nr posicoes a enviar
                }
            }

            // This reader uses the same inventory number and flag filter as the count query, so
            // currIndex reaches tmp on the last row.
            using (m_DtReader_Lct = m_db.ExecReaderQuery(SELECT_Queries.GetTBL_Inv(m_nrInvent, (int)FTBLRecInvFlags.ffToSend), true))
            {
                while (m_DtReader_Lct.Read())
                {
                    // Integer percentage, for example the 3rd of 12 lines gives 3 * 100 / 12 = 25.
                    percent = Convert.ToInt32(((++currIndex) * 100) / tmp);
                    HndPbar.Invoke(percent, (string.Format("{0}%", percent)));    // actualizar barra

                    // Attributes are written before CreateXmlInventAgr adds child elements,
                    // because an XmlWriter cannot add attributes once element content has started.
                    m_XmlWriter.WriteStartElement(m_Lct_TagName);
                    CreateXmlInventLctAttrib();     // Propriedades do elemento que pode não ser preenchido
                    CreateXmlInventAgr(Convert.ToInt32(m_DtReader_Lct["AI_Inv"]));    //  escrita de agregações para esta linha de inventariação
                    m_XmlWriter.WriteEndElement();
                }
            }

            return r;
        }

        private void CreateXmlInventLctAttrib()
        {
            // The article row supplies the control flags. If it is not found, flags is 0, so no
            // serial or alternate-quantity control applies.
            int ai_art = Convert.ToInt32(m_DtReader_Lct["AI_Art"]);
            m_DtReader_Art = null;
            {
                // caso o artgo tenha agregações ( o caso 'count' solicitado pelo utilizador )
                bool flgCtrlNSerie;
                bool flgCtrlQtAlt;
                using (m_DtReader_Art = m_db.ExecReaderQuery(SELECT_Queries.GetTBL_Art(ai_art), false))
                {
                    if (!m_DtReader_Art.Read())
                        m_DtReader_Art = null;
                    int flags = m_DtReader_Art != null ? Convert.ToInt32(m_DtReader_Art["Flags"]) : 0;
                    flgCtrlNSerie = MyUtil.GetBit(flags, Convert.ToInt32(StkFlags.STKCtrlNSeri));
                    flgCtrlQtAlt = MyUtil.GetBit(flags, Convert.ToInt32(StkFlags.STKCtrlQtAlt));

                    m_XmlWriter.WriteAttributeString(m_Lct_Attr_AIArt, m_DtReader_Lct["AI_Art"].ToString());
                    m_XmlWriter.WriteAttributeString(m_Lct_Attr_Qtd, m_DtReader_Lct["Qtd"].ToString());

                    // Alternate quantity is sent only when the article exists, is not
                    // serial-number controlled and has the alternate-quantity bit set.
                    if (m_DtReader_Art != null && !flgCtrlNSerie)
                    {
                        if (flgCtrlQtAlt)
                            m_XmlWriter.WriteAttributeString(m_Lct_Attr_QtdAlt, m_DtReader_Lct["QtdAlt"].ToString());
                    }
                    // An empty observation produces no attribute.
                    if (m_DtReader_Lct["Obs"].ToString() != "")
                    {
                        m_XmlWriter.WriteAttributeString(m_Lct_Attr_Obs, m_DtReader_Lct["Obs"].ToString());
                    }

                    // A negative AI_Art, which the inline note describes as a new manually
                    // inserted article, also carries its upper-cased code under the attribute name
                    // chosen in the constructor.
                    if (ai_art < 0 && m_DtReader_Art != null)	// caso o artigo seja novo e tenha sido inserido como manual
                    {
                        m_XmlWriter.WriteAttributeString(m_tpCod, m_DtReader_Art["CodArt"].ToString().ToUpper());
                    }
                }
            }
        }

        /*
         * Agreações de uma linha de inventário
         */
        private void CreateXmlInventAgr(int aiInv)
        {
            // Lists the aggregate rows for this inventory line that are flagged to send, and
            // writes one Agr element per row.
            using (m_DtReader_Agr = m_db.ExecReaderQuery(SELECT_Queries.GetTBL_DtInv(aiInv, (int)FTBLRecInvFlags.ffToSend), false))
            {
                while (m_DtReader_Agr.Read())   // agregações
                {
                    m_XmlWriter.WriteStartElement(m_Agr_TagName);
                    CreateXmlInventAgrAttrib();
                    m_XmlWriter.WriteEndElement();
                }
            }
        }
        private void CreateXmlInventAgrAttrib()
        {
            // Re-reads the article for every aggregate row, using the AI_Art of the line reader,
            // so m_DtReader_Lct must still be on the owning line.
            using (m_DtReader_Art = m_db.ExecReaderQuery(SELECT_Queries.GetTBL_Art(Convert.ToInt32(m_DtReader_Lct["AI_Art"])), false))
            {
                if (m_DtReader_Art.Read())
                {
                    int flags;
                    bool flgNrSerie;
                    bool flgLote;
                    bool flgDtVal;
                    bool flgQtdAlt;
                    flags = Convert.ToInt32(m_DtReader_Art["Flags"]);
                    flgNrSerie = MyUtil.GetBit(flags, Convert.ToInt32(StkFlags.STKCtrlNSeri));
                    flgLote = MyUtil.GetBit(flags, Convert.ToInt32(StkFlags.STKCtrlLotes));
                    flgDtVal = MyUtil.GetBit(flags, Convert.ToInt32(StkFlags.STKCtrlDtVal));
                    flgQtdAlt = MyUtil.GetBit(flags, Convert.ToInt32(StkFlags.STKCtrlQtAlt));

                    // Serial number and lot are upper-cased. The validity date is written as the
                    // reader's text.
                    if (flgNrSerie)
                    {
                        m_XmlWriter.WriteAttributeString(m_Agr_Attr_NS, m_DtReader_Agr["NrSerie"].ToString().ToUpper());
                    }
                    if (flgLote)
                    {
                        m_XmlWriter.WriteAttributeString(m_Agr_Attr_Lt, m_DtReader_Agr["Lote"].ToString().ToUpper());
                    }
                    if (flgDtVal)
                    {
                        m_XmlWriter.WriteAttributeString(m_Agr_Attr_DV, m_DtReader_Agr["DtVal"].ToString());
                    }

                    // Quantity is written only for lot- or validity-controlled articles. An
                    // aggregate that is only serial-controlled gets no Qty attribute.
                    if (flgLote || flgDtVal)
                    {
                        m_XmlWriter.WriteAttributeString(m_Agr_Attr_Qtd, m_DtReader_Agr["Qtd"].ToString());
                    }

                    // If the article row is missing, none of these attributes are written and the
                    // Agr element stays empty.
                    if (flgQtdAlt)
                    {
                        m_XmlWriter.WriteAttributeString(m_Agr_Attr_QtdAlt, m_DtReader_Agr["QtdAlt"].ToString());
                    }
                }
            }
        }

        short m_nrInvent;
        bool m_delOld;
        /// <summary>
        /// The current inventory line. CreateXmlInventLctAttrib, CreateXmlInventAgr and
        /// CreateXmlInventAgrAttrib all read its columns while it stays on one row.
        /// </summary>
        SqlCeDataReader m_DtReader_Lct = null;
        SqlCeDataReader m_DtReader_Agr = null;
        /// <summary>
        /// Reassigned by each attribute writer. CreateXmlInventLctAttrib sets it to null when the
        /// article is not found.
        /// </summary>
        SqlCeDataReader m_DtReader_Art = null;

        bool m_substCount;
        /// <summary>
        /// The constructor always overwrites this initial value with one of the two code attribute
        /// names.
        /// </summary>
        private String m_tpCod = "opc";
        const String m_inv_Attr_Armaz = "Warehouse";
        const String m_inv_Attr_InvNr = "InvNr";
        const String m_inv_Attr_DelOld = "DelOld";
        const String m_inv_Attr_SubstContagem = "SubstCount";

        /// <summary>
        /// Element and attribute names of each line element; both the line and aggregate elements
        /// use "Qty" and "Alt".
        /// </summary>
        const String m_Lct_TagName = "SKU";
        const String m_Lct_Attr_AIArt = "ID";
        const String m_Lct_Attr_CodArt = "code";
        // Adicionar novo codigo opcional
        const String m_Lct_Attr_CodOpc = "opc";
        const String m_Lct_Attr_Qtd = "Qty";
        const String m_Lct_Attr_QtdAlt = "Alt";
        const String m_Lct_Attr_Obs = "obs";

        /// <summary>
        /// Names used for each aggregate child of a line element.
        /// </summary>
        const String m_Agr_TagName = "Agr";
        const String m_Agr_Attr_Lt = "lot";
        const String m_Agr_Attr_NS = "sn";
        const String m_Agr_Attr_DV = "Valid";
        const String m_Agr_Attr_Qtd = "Qty";
        const String m_Agr_Attr_QtdAlt = "Alt";

    }
}
