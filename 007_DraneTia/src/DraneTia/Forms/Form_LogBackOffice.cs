/*
 * Shows a text log file in a read-only, vertically scrolling rich text box that fills the form.
 * The constructor creates the text box, orders the child controls and hides two bottom toolbar
 * icons through base-class helpers. It then reads the whole file straight away, so the text is
 * loaded once for each form instance.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Resco.Controls.DetailView;
using QUAVADEX.Forms;
using System.IO;

namespace DraneTia.Forms
{
    public class Form_LogBackOffice : Form_Base
    {
        private System.ComponentModel.IContainer components;
        private Resco.Controls.RichTextBox.RichTextBox m_rtb;

        public Form_LogBackOffice() : base("Log BackOffice Sync")
        {
            InitializeComponent();

            InitComponent();

            // ReadLog has to run after InitializeComponent, because it appends to m_rtb and that
            // control is created there.
            ReadLog();
        }

        private void InitComponent()
        {
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_rtb });
            //------------------------------
            HideTBarWinMenuBottomKBIcon();
            //------------------------------
            HideTBarWinMenuBottomLeftIcon();
        }

        public void ReadLog()
        {
            FileStream f = null;
            StreamReader str = null;

            try
            {
                // The relative file name is opened read-only; if it is missing or unreadable, the
                // exception message goes to a message box and the text box stays empty.
                f = new FileStream("LogBackOfficeSync.txt", FileMode.Open, FileAccess.Read);
                str = new StreamReader(f, System.Text.Encoding.UTF8);
                string TextoFicheiro = str.ReadToEnd();
                m_rtb.AppendText(TextoFicheiro);
            }
            catch (Exception ex)
            {
                TI_PDA.Msg.MsgBox.Info(ex.Message);
            }
            finally
            {
                // Both are null-checked because either constructor may have thrown; the reader is
                // closed before the stream beneath it.
                if (str != null)
                {
                    str.Close();
                }
                if (f != null)
                {
                    f.Close();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            m_rtb = new Resco.Controls.RichTextBox.RichTextBox();
            SuspendLayout();
            //
            // m_rtb
            //
            m_rtb.Dock = DockStyle.Fill;
            m_rtb.Location = new Point(0, 0);
            m_rtb.Name = "m_rtb";
            m_rtb.ReadOnly = true;
            m_rtb.ScrollBars = ScrollBars.Vertical;
            m_rtb.Size = new Size(240, 320);
            m_rtb.TabIndex = 0;
            //
            // Form_LogBackOffice
            //
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            ClientSize = new Size(240, 320);
            Controls.Add(m_rtb);
            Location = new Point(0, 0);
            MinimizeBox = false;
            Name = "Form_LogBackOffice";
            Text = "Form_LogBackOffice";
            WindowState = FormWindowState.Maximized;
            ResumeLayout(false);
        }
    }
}
