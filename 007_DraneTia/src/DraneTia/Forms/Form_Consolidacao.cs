/*
 * Shows a screen of four buttons for terminal maintenance tasks. Two of them open
 * Form_ConsolidacaoDoc in different modes. One trims the serial numbers and lots of every
 * aggregate article record and then runs the header's stock control. The last one wipes the
 * terminal stock, and it is shown and wired only when the company configuration enables it. Each
 * database task opens its own BD_Base connection and disposes of it when the task ends.
 */
namespace DraneTia.Forms
{
    using System;
    using System.Windows.Forms;
    using Resco.Controls.DetailView;
    using TI_PDA;
    using TI_PDA.BD;
    using TI_PDA.BD.TBL;
    using TI_PDA.Msg;
    using TI_PDA.Util;

    public class Form_Consolidacao : QUAVADEX.Forms.Form_Base
    {
        #region Constructors (1)

        public Form_Consolidacao()
            : base("Consolidação")
        {
            InitializeComponent();
            this.InitComponent();
        }

        private void InitComponent()
        {
            this.HideTBarWinMenuBottomKBIcon();
            this.HideTBarWinMenuBottomRightIcon();
            this.HideTBarWinMenuBottomLeftIcon();
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dv });
            // Only the three items that are always visible get a handler here, and they are wired
            // unconditionally.
            m_dvPiConsolidaStock.Clicked += m_dvPiConsolidaStock_Clicked;
            m_dvPiConsolidaDock.Clicked += m_dvPiConsolidaDock_Clicked;
            m_dvPiConsolidaAssLastDoc.Clicked += m_dvPiConsolidaAssLastDoc_Clicked;
            // The visibility test also decides whether a click handler is attached, so a hidden
            // item never gets one.
            m_dvPiCleanStockNoBelsavia.Visible = Program.Config.Company.IsTipoMovStockSyncArm();
            if (m_dvPiCleanStockNoBelsavia.Visible)
            {
                m_dvPiCleanStockNoBelsavia.Clicked += m_dvPiCleanStockNoBelsavia_Clicked;
            }
        }

        private void m_dvPiCleanStockNoBelsavia_Clicked(object sender, ItemEventArgs e)
        {
            // Nothing happens if the user does not confirm.
            if (MsgBox.YesAnswer_Critical("Esta operação limpa o stock do terminal." + "Continuar?"))
            {
                using (BD_Base db = new BD_Base(PDARegistry.DBPathFull))
                {
                    db.OpenConnection();
                    // Any exception from clearing the stock is shown as an error box, and the
                    // finally block puts the cursor back either way.
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        DocArt.LimpaStock(db);
                    }
                    catch (Exception eX)
                    {
                        MsgBox.Err(eX.Message);
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, normalises the aggregate records, then runs the header stock
        /// control on the same connection and reports the outcome.
        /// </summary>
        private void StockControl()
        {
            if (MsgBox.YesAnswer("A actualização de stock poderá demorar. Continuar?"))
            {
                using (BD_Base db = new BD_Base(PDARegistry.DBPathFull))
                {
                    using (DocHdr hdr = new DocHdr(db))
                    {
                        db.OpenConnection();
                        // Captured by the lambda, so it stays false unless the lambda gets as far
                        // as hdr.StockControl.
                        bool Sc = false;
                        CursorState(() =>
                            {
                                using (DocArtAgr docArtsAgr = new DocArtAgr(db))
                                {
                                    // Records are walked in the order of the aggregate primary-key
                                    // index.
                                    docArtsAgr.Load(DocBase.TIndex.TBLArtAgr_PK_AI_Agr);
                                    TBLArtAgr.Record rec = docArtsAgr.First();
                                    while (rec != null)
                                    {
                                        // Null or empty values are skipped so Trim is never called
                                        // on null. For example, " L01 " becomes "L01".
                                        if (!string.IsNullOrEmpty(rec.NrSerie))
                                        {
                                            rec.NrSerie = rec.NrSerie.Trim();
                                        }
                                        if (!string.IsNullOrEmpty(rec.Lote))
                                        {
                                            rec.Lote = rec.Lote.Trim();
                                        }
                                        // Each record is written back even if nothing changed. The
                                        // record that Update returns is then replaced by Next, and
                                        // the loop ends when Next returns null.
                                        rec = docArtsAgr.Update();
                                        rec = docArtsAgr.Next();
                                    }
                                }
                                // Runs only after every record has been trimmed, so the stock
                                // control sees the trimmed serials and lots.
                                Sc = hdr.StockControl();
                            }
                        );
                        if (Sc)
                        {
                            MsgBox.Info("O stock foi actualizado com sucesso.");
                        }
                        else
                        {
                            // On failure the message text comes from the header object's ErrMsg.
                            MsgBox.Err(hdr.ErrMsg);
                        }
                    }
                }
            }
        }

        void m_dvPiConsolidaDock_Clicked(object sender, ItemEventArgs e)
        {
            // Opens modally and is disposed once the user closes it.
            using (Form_ConsolidacaoDoc f = new Form_ConsolidacaoDoc(Form_ConsolidacaoDoc.Mode.ConsolidaDoc))
            {
                f.ShowDialog();
            }
        }

        void m_dvPiConsolidaAssLastDoc_Clicked(object sender, ItemEventArgs e)
        {
            // Same dialog as the document consolidation item, but started in the GetLastDocAss
            // mode.
            using (Form_ConsolidacaoDoc f = new Form_ConsolidacaoDoc(Form_ConsolidacaoDoc.Mode.GetLastDocAss))
            {
                f.ShowDialog();
            }
        }

        void m_dvPiConsolidaStock_Clicked(object sender, ItemEventArgs e)
        {
            StockControl();
        }


        #endregion Constructors

        #region Fields (6)

        private System.ComponentModel.IContainer components = null;
        private Resco.Controls.DetailView.DetailView m_dv;
        private Resco.Controls.DetailView.ItemLink m_dvPiConsolidaStock;
        private Resco.Controls.DetailView.ItemLink m_dvPiConsolidaDock;
        private Resco.Controls.DetailView.ItemLink m_dvPiConsolidaAssLastDoc;
        private Resco.Controls.DetailView.ItemLink m_dvPiCleanStockNoBelsavia;

        #endregion Fields

        #region Methods (2)

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the detail view, docked to fill the form, and adds the four button-style links in
        /// the order they appear on screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dv = new Resco.Controls.DetailView.DetailView();
            this.m_dvPiConsolidaStock = new Resco.Controls.DetailView.ItemLink();
            this.m_dvPiConsolidaDock = new Resco.Controls.DetailView.ItemLink();
            this.m_dvPiConsolidaAssLastDoc = new Resco.Controls.DetailView.ItemLink();
            this.m_dvPiCleanStockNoBelsavia = new Resco.Controls.DetailView.ItemLink();
            this.SuspendLayout();

            // m_dv
            //
            this.m_dv.BackColor = System.Drawing.Color.LightGray;
            this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.LeftToRight);
            this.m_dv.Items.Add(this.m_dvPiConsolidaStock);
            this.m_dv.Items.Add(this.m_dvPiConsolidaDock);
            this.m_dv.Items.Add(this.m_dvPiConsolidaAssLastDoc);
            this.m_dv.Items.Add(this.m_dvPiCleanStockNoBelsavia);
            this.m_dv.LabelWidth = 0;
            this.m_dv.Location = new System.Drawing.Point(0, 0);
            this.m_dv.Name = "m_dv";
            this.m_dv.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Left;
            this.m_dv.ScrollbarWidth = 0;
            this.m_dv.Size = new System.Drawing.Size(240, 320);
            this.m_dv.TabIndex = 0;
            this.m_dv.TabStop = false;
            this.m_dv.Tag = "";
            this.m_dv.TouchScrolling = true;
            this.m_dv.UseGradient = true;


            // m_dvPiConsolidaStock
            //
            this.m_dvPiConsolidaStock.ButtonLike = true;
            this.m_dvPiConsolidaStock.Height = 20;
            this.m_dvPiConsolidaStock.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvPiConsolidaStock.LabelHeight = 10;
            this.m_dvPiConsolidaStock.Name = "m_dvPiConsolidaStock";
            this.m_dvPiConsolidaStock.RoundedCorner = Resco.Controls.DetailView.RoundedCornerStyles.All;
            this.m_dvPiConsolidaStock.Style = Resco.Controls.DetailView.RescoItemStyle.Button;
            this.m_dvPiConsolidaStock.Text = "Consolidar stock";
            this.m_dvPiConsolidaStock.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            // m_dvPiConsolidaDock
            //
            this.m_dvPiConsolidaDock.ButtonLike = true;
            this.m_dvPiConsolidaDock.Height = 20;
            this.m_dvPiConsolidaDock.LabelHeight = 10;
            this.m_dvPiConsolidaDock.Name = "m_dvPiConsolidaDock";
            this.m_dvPiConsolidaDock.Style = Resco.Controls.DetailView.RescoItemStyle.Button;
            this.m_dvPiConsolidaDock.Text = "Consolidar documentos";
            this.m_dvPiConsolidaDock.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            // m_dvPiConsolidaAssLastDoc
            //
            this.m_dvPiConsolidaAssLastDoc.ButtonLike = true;
            this.m_dvPiConsolidaAssLastDoc.Height = 20;
            this.m_dvPiConsolidaAssLastDoc.LabelHeight = 10;
            this.m_dvPiConsolidaAssLastDoc.Name = "m_dvPiConsolidaAssLastDoc";
            this.m_dvPiConsolidaAssLastDoc.Style = Resco.Controls.DetailView.RescoItemStyle.Button;
            this.m_dvPiConsolidaAssLastDoc.Text = "Consolidar assinatura ultimo doc enviado";
            this.m_dvPiConsolidaAssLastDoc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            // m_dvPiCleanStockNoBelsavia
            // 
            this.m_dvPiCleanStockNoBelsavia.ButtonLike = true;
            this.m_dvPiCleanStockNoBelsavia.Height = 20;
            this.m_dvPiCleanStockNoBelsavia.LabelHeight = 10;
            this.m_dvPiCleanStockNoBelsavia.Name = "m_dvPiCleanStockNoBelsavia";
            this.m_dvPiCleanStockNoBelsavia.Style = Resco.Controls.DetailView.RescoItemStyle.Button;
            this.m_dvPiCleanStockNoBelsavia.Text = "Limpar stock";
            this.m_dvPiCleanStockNoBelsavia.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            // Form_Conferencia
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_dv);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_Conferencia";
            this.Text = "Form_Print";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }
        #endregion Methods
    }
}
