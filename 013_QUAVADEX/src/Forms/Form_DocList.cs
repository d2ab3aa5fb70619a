using System;

using System.Drawing;
using System.Windows.Forms;
using RALTAREL.BD;
using QUAVADEX.Ctrl;
using RALTAREL.Util;
using RALTAREL.Msg;
using RALTAREL.Docum;
using RALTAREL.BD.TBL;

namespace QUAVADEX.Forms
{
    /// <summary>
    /// Listagem dos documentos de um determinado tipo.
    /// </summary>
    public partial class Form_DocList : Form_Base
    {
        /// <summary>
        /// Referência para o objecto BD.DBObj.
        /// </summary>
        private DBObj m_db;
        /// <summary>
        /// Determina o registo activo do Tipos de documento (BD.TBL.TpDocRec)
        /// </summary>
        private TpDocRec m_TpDocRec;


        /// <summary>
        /// Construtor do ecrã de listagem de documentos.
        /// </summary>
        /// <param name="db">Referência para o objecto BD.DBObj.</param>
        /// <param name="rec">Determina o registo activo do Tipos de documento.</param>
        public Form_DocList(DBObj db, TpDocRec rec)
            : base(string.Format("{0}-{1}",rec.TpDocEx,rec.Design))
        {
            Cursor.Current = Cursors.WaitCursor;
           
            m_db = db;
            m_TpDocRec = rec;
            InitializeComponent();
            InitComponent();

            
            this.m_CtrlAdvListDoc.Tpdoc = this.m_TpDocRec;//passa o tipo de documento para cria documento conforme tipo.
            this.m_CtrlAdvListDoc.Init(db);

            //Carrega os documento
            this.m_CtrlAdvListDoc.Reload(-1);

            Cursor.Current = Cursors.Default;
        }

        private void InitComponent()
        {
            //Adiciona os controlos default
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB,m_CtrlAdvListDoc });

            //Esconde o icon do Teclado
            HideTBarWinMenuBottomKBIcon();

            //Define o Icon Menu Button (Left-Bottom)
            SetLeftBottomItem("m_NewDoc", "Criar doc.");

            //Define o Icon Menu ButtonKB (Bottom)
            this.m_iKB.Visible = true;
            this.m_iKB.Enabled = false;// inactivo fica cinzento
            this.m_iKB.ImageDefault = null;
            this.m_iKB.ImagePressed = null;

            //Define a Designação do Icon Menu Button (Right-Bottom)
            SetRightBottomItem("m_SendAll", "Enviar todos");

            //Define o template a carregar aquando definição das colunas
            this.m_CtrlAdvListDoc.SetTemplateIndex(0, 4);//Template default 
        }

        /// <summary>
        /// Identifica a opção seleccionada na toolbar de Botões.
        /// </summary>
        /// <param name="sender">É o componente que despoletou este evento.</param>
        /// <param name="e">Argumentos do evento.</param>
        override protected void m_tBarWinMenuBottom_ItemEntered(object sender, System.EventArgs e)
        {
            //Nada selecionado
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
            {
                return;
            }

            //Identifica o Item do Menu Selecionado
            switch ((TBarBottom)m_tBarWinMenuBottom.SelectedIndex)
            {
                //Left-bottom
                case TBarBottom.iLeft:
                    CreateDocument();
                    break;
                case TBarBottom.iRight:
                    m_CtrlAdvListDoc.SendAllDocs();
                    break;
 
                //Teclado
                case TBarBottom.iKB:
                // The keyboard item shares the default branch and is handled by Form_Base.
                default:
                    base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Creates a document of the list's type, then opens it in Form_Doc for editing. Returns
        /// without opening anything if the header screen is cancelled or an insert fails.
        /// </summary>
        private void CreateDocument()
        {
            //Define o numero do documento
            long nrDocumento = 0;
            RALTAREL.Docum.CDocumento Doc;
            using ( Doc= new CDocumento(m_TpDocRec, m_db))
            {
                // Must be null so Form_DocHeaderDetail starts in Ctx.New and offers "Criar doc."
                // rather than "Atualizar".
                Doc.Record = null;// Apaga o registo geral do documento dado que estamos a criar um novo ; 

                // Stock in/out types without PickWithRegEnc skip the header screen and are
                // inserted at once. Every other type goes through Form_DocHeaderDetail.
                if (!m_TpDocRec.PickWithRegEnc() && (m_TpDocRec.IsDocEntradaArmazem() || m_TpDocRec.IsDocSaidaArmazem()))
                {
                    //Documentos de ENTRADA e SAÍDA de artigos que não estão associados a um cliente ou fornecedor
                    //já que não temos aqui o form de data e terceiro criamos logo porque assim o documento pode ser criado
                    //Obtemos o terceiro temporario
                    TerceiroRec terceiro = new DocUtil().GetTerceiro(-1, m_db);
                    // Created only when GetTerceiro finds none, so later documents reuse the
                    // existing one.
                    if (terceiro == null)
                    {
                        //Se não existe criamos o terceiro Temporario
                        using (RALTAREL.Docum.CTerceiro cterceiro = new RALTAREL.Docum.CTerceiro(m_db))
                        {
                            terceiro = cterceiro.CreateRecord();
                            // AI_Terc, NrFor and NrCli all get the same number. If NextID returns
                            // 7, all three are 7.
                            terceiro.AI_Terc = cterceiro.NextID();
                            terceiro.Nome = "Terceiro temporario";
                            terceiro.NrFor = terceiro.AI_Terc;
                            terceiro.NrCli = terceiro.AI_Terc;
                            cterceiro.Record = terceiro;
                            if (cterceiro.Insert())
                            {
                                // Rebuilt from cterceiro.Record after a successful Insert, before
                                // cterceiro is disposed at the end of the using block.
                                terceiro = new TerceiroRec(cterceiro.Record);
                            }
                            else
                            {
                                // On failure no document is created and the list is left
                                // unchanged.
                                MsgBox.Err(cterceiro.GetLastError());
                                return;
                            }
                        }
                    }

                    Doc.Record = Doc.CreateRecord();
                    DateTime now = DateTime.Now;
                    Doc.Record.AI_Terc = terceiro.AI_Terc;
                    // Only the date part of now is stored. DtLimite is set to the same day as
                    // DtDocum.
                    Doc.Record.DtDocum = Date.ToLong(now.Year, now.Month, now.Day);
                    Doc.Record.DtLimite = Doc.Record.DtDocum;
                    if (Doc.Insert())
                    {
                        // NrDoc is read only after Insert succeeds and is used below to reopen the
                        // document.
                        nrDocumento = Doc.Record.NrDoc;
                    }
                    else
                    {
                        MsgBox.Err(Doc.GetLastError());
                        return;
                    }
                }
                else
                {
                    //Abrimos a janela do cabeçalho para inserir a data
                    using (Form_DocHeaderDetail f = new Form_DocHeaderDetail(m_db, m_TpDocRec, Doc))
                    {
                        f.ShowDialog();

                        // Cancelling leaves the method without opening the editor. On OK the list
                        // reloads first, so the new document shows even before Form_Doc opens.
                        if (f.DialogResult == DialogResult.OK)
                        {
                            m_CtrlAdvListDoc.Reload(0);
                        }
                        else
                        {
                            return;
                        }
                    }

                }

                //Define o numero do documento
                if (Doc != null && Doc.Record != null) nrDocumento = Doc.Record.NrDoc;
            }
            
            //Obtem o documento
            using (CDocumento doc = new CDocumento(m_TpDocRec, nrDocumento, m_db))
            {
                // The first CDocumento is already disposed here, so the document is read again by
                // number with a new object.
                bool v = doc.Read();
                // The assert only reports. When Read fails, v is false and no editor is opened.
                System.Diagnostics.Trace.Assert(v, "Form_Documento_List.m_tBarWinMenuBottom_ItemEntered: o cursor deve estar posicionado num registo.");
                if (v)
                {
                    //Apresenta os detalhes da linha do documento
                    using (Form_Doc form = new Form_Doc(m_db, m_TpDocRec, doc, Ctx.Edit))
                    {
                        // The list is reloaded whenever the editor closes, whatever its result.
                        form.ShowDialog();
                        //Notifica o objecto AdvListDoc para recarregar os documentos
                        m_CtrlAdvListDoc.Reload(0);
                    }

                }
            }

        }
    }
}
