/*
 * Runs one pass of automatic synchronisation on its own database connection and Form_Sync. When
 * the program has a configuration and a login, it exports every document type whose record says
 * auto-export, then every current-account type, and imports tables if AutoSincImport is set. One
 * CancelEventArgs per worker is checked between types and before the import, so a pass can stop
 * part way. Messages and any exception text collect in one StringBuilder and are appended to the
 * log file once, at the end.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;

using QUAVADEX.BD.TBL;
using QUAVADEX.Util;
using TI_PDA.BD.TBL;
using DraneTia.Forms;

namespace QUAVADEX.Conn
{
    /// <summary>
    /// Trabalho de BackOfficeThread em cada período: exporta os documentos e recibos dos tipos marcados
    /// para exportação automática e importa as tabelas marcadas em Form_ConfigAutoImportTbl, com uma ligação
    /// à B.D. sua. O que fez e os erros ficam em LogBackOfficeSync.txt (Form_LogBackOffice).
    /// </summary>
    public class BackOfficeWorker
    {
        public const string LOG_FILE = "LogBackOfficeSync.txt";

        private BackOfficeThread m_Owner;
        public CancelEventArgs CancelEvt { get; private set; }

        public BackOfficeWorker(BackOfficeThread owner)
        {
            m_Owner = owner;
            CancelEvt = new CancelEventArgs();
        }

        public void UpdateData()
        {
            // Without configuration or login, nothing runs and nothing is logged.
            if (DraneTia.Program.Config == null || !DraneTia.Program.LoginOK)
                return;
            StringBuilder log = new StringBuilder();
            try
            {
                using (BD_Base db = new BD_Base(PDARegistry.DBPathFull))
                using (Form_Sync sync = new Form_Sync(db))
                {
                    db.OpenConnection();
                    using (DocTpDoc tp = new DocTpDoc(db))
                    {
                        tp.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);
                        // The loop ends after the last type or as soon as Cancel is set; types
                        // already sent stay sent.
                        for (TBLTpDoc.Record r = tp.First(); r != null && !CancelEvt.Cancel; r = tp.Next())
                            if (r.IsAutoExport())
                                sync.SendAllDocumentos(r.TpDoc, true, 0, long.MaxValue, true);
                    }
                    using (DocTpDocPoc tp = new DocTpDocPoc(db))
                    {
                        tp.Load(DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc);
                        for (TBLTpDocPoc.Record r = tp.First(); r != null && !CancelEvt.Cancel; r = tp.Next())
                            if (r.IsAutoExport())
                                sync.SendAllFacturas(r.TpDocPoc, true, 0, long.MaxValue);
                    }
                    if (sync.NrEnviados > 0)
                        log.AppendLine(sync.NrEnviados + " documento(s) exportado(s).");
                    // Import is skipped when the pass was cancelled or when AutoSincImport is 0.
                    if (!CancelEvt.Cancel && DraneTia.Program.Config.Doc.AutoSincImport != 0)
                    {
                        // Only a 0 result from ImportTabelas logs success; any other result leaves
                        // just what AutoSyncMsg holds.
                        if (sync.ImportTabelas(sync.InitServer(), Form_Sync.IsAutoImport) == 0)
                            log.AppendLine("Tabelas importadas.");
                    }
                    log.Append(sync.AutoSyncMsg.ToString());
                }
            }
            catch (Exception ex)
            {
                // An exception from opening the connection onwards ends the pass after the using
                // blocks dispose sync and the connection; its message is logged and not rethrown.
                log.AppendLine(ex.Message);
            }
            if (log.Length > 0)
                WriteLog(log.ToString());
        }

        private static void WriteLog(string msg)
        {
            // Appends in UTF-8 to LOG_FILE, a relative path resolved against the current
            // directory; each entry is a timestamp line followed by the message.
            using (StreamWriter w = new StreamWriter(LOG_FILE, true, Encoding.UTF8))
                w.Write(string.Format("{0:yyyy-MM-dd HH:mm:ss}{1}{2}", DateTime.Now, Environment.NewLine, msg));
        }

        public void Close() { }
    }
}
