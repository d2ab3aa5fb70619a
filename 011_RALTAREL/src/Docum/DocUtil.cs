/*
 * Moves the DocTipo and DocTipoPoc tables to and from a line-based text file, and offers one-call
 * lookups of single rows from several tables. Each export runs the table's base select and writes
 * one CRLF-terminated line per row in Encoding.Default, built from "Key:value" pairs joined by
 * '|'. It returns the number of rows written. The matching import reads that format back, skips
 * rows whose key already exists and inserts the rest. Both directions return -1 when anything
 * throws. Each lookup method opens a table object for that one call and disposes it before
 * returning the row, so calls hold no state between them.
 */
using System;
using System.IO;
using System.Data.Common;
using System.Text;

using RALTAREL.Table;
using RALTAREL.DB;

namespace RALTAREL.Docum
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of databases; every method takes the
    /// IDatabase it works on.
    /// </summary>
    public class DocUtil
    {   
        #region Serialização / Deserialização de objectos da tabela DocTipo
        /// <summary>
        /// Serializa a tabela DocTipo
        /// </summary>
        /// <param name="filename"></param>
        public int ExportListaDocTipo(string filename, IDatabase db)
        {
            // Counts the rows written. The catch overwrites it with -1, so a failure reports -1
            // even when some lines have already reached the file.
            int recs = 0;
            FileStream fs = null;
            // One builder is reused for every row and emptied at the start of each row, rather
            // than allocating a new one per line.
            StringBuilder sb = new StringBuilder();
            try
            {                
                // FileMode.Create replaces any existing file, so an export always starts from an
                // empty file. If opening fails, fs stays null and the finally block skips it.
                fs = File.Open(filename, FileMode.Create, FileAccess.Write);
                using (CDocTipo ctb = new CDocTipo(db))
                {
                    // The base select reads the whole table. The RecordSet is disposed before the
                    // table object that produced it.
                    using (RecordSet rs = ctb.GetRecordSet(ctb.GetQueryBaseSelect()))
                    {
                        DocTipoRec rec = null;

                        while (rs.Read())
                        {
                            // Rows that do not come back as DocTipoRec are skipped and not
                            // counted.
                            rec = rs.Record as DocTipoRec;
                            if (rec != null)
                            {
                                // Each line looks like
                                // TpDoc:5|Design:ABC|NrVias:2|...|FlagAcesso:0 followed by CRLF.
                                // The key names are exactly what the import switch matches, so
                                // renaming one here needs the same change there.
                                sb.Remove(0, sb.Length);
                                //serializa
                                sb.Append("TpDoc:" + rec.DocTipo + "|");
                                sb.Append("Design:" + rec.Design + "|");
                                sb.Append("NrVias:" + rec.NrVias + "|");
                                sb.Append("Flags:" + rec.Flags + "|");
                                sb.Append("LastSignature:" + rec.LastSig + "|");
                                sb.Append("SAFTTpDoc:" + rec.SAFTT + "|");
                                sb.Append("LastNrDoc:" + rec.LastNr + "|");
                                sb.Append("LastDateDoc:" + rec.LastDate + "|");
                                sb.Append("VerSign:" + rec.VerSign + "|");
                                sb.Append("PosDef:" + rec.FormName + "|");
                                sb.Append("TpDocPoc:" + rec.DocTipoPoc + "|");
                                sb.Append("NrTabCDUDoc:" + rec.NrTabCDUDoc + "|");
                                sb.Append("FlagAcesso:" + rec.FlagAcesso);
                                // The CRLF terminator lets the import take one row per ReadLine
                                // call.
                                sb.Append("\r\n");
                                //escreve no ficheiro
                                fs.Write(Encoding.Default.GetBytes(sb.ToString()), 0, Encoding.Default.GetByteCount(sb.ToString()));
                                // Incremented only after the row's bytes were written.
                                recs++;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure, from opening the file to reading a row, is reduced to -1 and the
                // exception itself is discarded.
                recs = -1;
            }
            finally
            {
                if(fs != null)
                {
                    // Flush and Close run on success and on failure, so lines written before an
                    // exception stay in the file.
                    fs.Flush();
                    fs.Close();
                }
            }
            return recs;
        }
        /// <summary>
        /// Deserializa e guarda na base dados a tabela DocTipo
        /// </summary>
        /// <param name="filename"></param>
        public int ImportListaDocTipo(string filename, IDatabase db)
        {
            // The result is the number of rows inserted. It is 0 when the file is missing or every
            // key already exists, and -1 when anything throws.
            int recs = 0;
            TextReader file = null;
            string[] fields = null;
            string[] values = null;
            try
            {                
                // A missing file is not treated as an error: the method returns 0 without touching
                // the database.
                if (File.Exists(filename))
                {
                    string line = string.Empty;
                    DocTipoRec rec = null;
                    // Reads with Encoding.Default, the same encoding the export writes with.
                    file = new StreamReader(filename, Encoding.Default);
                    using (CDocTipo ctb = new CDocTipo(db))
                    {
                        while ((line = file.ReadLine()) != null)
                        {
                            // Each line gets a fresh record, so fields absent from a line keep
                            // whatever values CreateRecord gives them.
                            rec = ctb.CreateRecord() as DocTipoRec;
                            if (rec != null)
                            {
                                // Example: "TpDoc:5|Design:ABC|NrVias:2" splits into three fields.
                                // Then "NrVias:2" splits into ["NrVias","2"] and sets NrVias to 2.
                                fields = line.Split(new char[] { '|' });
                                foreach (string f in fields)
                                {                                    
                                    // Only the text between the first and second ':' becomes the
                                    // value. A recognised key with no ':' makes values[1] throw,
                                    // which ends the whole import with -1.
                                    values = f.Split(new char[] { ':' } );
                                    // Unknown keys fall to default and are ignored, so extra
                                    // fields in a line change nothing.
                                    switch (values[0])
                                    {                                        
                                        case "TpDoc":
                                            rec.DocTipo = Convert.ToInt64(values[1]);
                                            break;
                                        case "Design":
                                            rec.Design = Convert.ToString(values[1]);
                                            break;
                                        case "NrVias":
                                            // Convert throws on text that is not a number or does
                                            // not fit the target type, for example NrVias above
                                            // 32767. That aborts the import with -1.
                                            rec.NrVias = Convert.ToInt16(values[1]);
                                            break;
                                        case "Flags":
                                            rec.Flags = Convert.ToInt64(values[1]);
                                            break;
                                        case "LastSignature":
                                            rec.LastSig = Convert.ToString(values[1]);
                                            break;
                                        case "SAFTTpDoc":
                                            rec.SAFTT = Convert.ToString(values[1]);
                                            break;
                                        case "LastNrDoc":
                                            rec.LastNr = Convert.ToInt64(values[1]);
                                            break;
                                        case "LastDateDoc":
                                            rec.LastDate = Convert.ToInt64(values[1]);
                                            break;
                                        case "VerSign":
                                            rec.VerSign = Convert.ToInt16(values[1]);
                                            break;
                                        case "PosDef":
                                            rec.FormName = Convert.ToString(values[1]);
                                            break;
                                        case "TpDocPoc":
                                            rec.DocTipoPoc = Convert.ToInt64(values[1]);
                                            break;
                                        case "NrTabCDUDoc":
                                            rec.NrTabCDUDoc = Convert.ToByte(values[1]);
                                            break;
                                        case "FlagAcesso":
                                            rec.FlagAcesso = Convert.ToInt64(values[1]);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                // A row whose DocTipo already exists is left as it is and not
                                // counted; only new keys are inserted.
                                if(ctb.GetRec(rec.DocTipo) == null)
                                {
                                    if (ctb.Insert(rec))
                                    {
                                        recs++;
                                    }
                                    else
                                    {
                                        // A failed insert becomes an exception so the catch
                                        // returns -1. Nothing in this method undoes the rows
                                        // inserted before it.
                                        throw new Exception(ctb.GetLastStatusMessage());
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                recs = -1;
            }
            finally
            {
                if(file != null)
                {
                    // Closes the reader on both paths; the table object was already disposed by
                    // its using block.
                    file.Close();
                }
            }
            return recs;
        }
        /// <summary>
        /// Serializa a tabela DocTipoPoc
        /// </summary>
        /// <param name="filename"></param>
        public int ExportListaDocTipoPoc(string filename, IDatabase db)
        {
            // Same pattern as ExportListaDocTipo but with the DocTipoPoc columns: it returns the
            // row count, or -1 if anything throws.
            int recs = 0;
            FileStream fs = null;
            StringBuilder sb = new StringBuilder();
            try
            {
                // Overwrites any existing file, just as the DocTipo export does.
                fs = File.Open(filename, FileMode.Create, FileAccess.Write);
                using (CDocTipoPoc ctb = new CDocTipoPoc(db))
                {
                    using (RecordSet rs = ctb.GetRecordSet(ctb.GetQueryBaseSelect()))
                    {
                        DocTipoPocRec rec = null;

                        while (rs.Read())
                        {
                            rec = rs.Record as DocTipoPocRec;
                            if (rec != null)
                            {
                                // Lines look like
                                // TpDocPoc:3|Design:ABC|NrVias:1|Flags:0|UltNr:10|FormDef:XYZ plus
                                // CRLF, matching the keys read by ImportListaDocTipoPoc.
                                sb.Remove(0, sb.Length);
                                //serializa
                                sb.Append("TpDocPoc:" + rec.DocTipoPoc + "|");
                                sb.Append("Design:" + rec.Design + "|");
                                sb.Append("NrVias:" + rec.NrVias + "|");
                                sb.Append("Flags:" + rec.Flags + "|");
                                sb.Append("UltNr:" + rec.LastNr + "|");
                                sb.Append("FormDef:" + rec.FormName);
                                sb.Append("\r\n");
                                //escreve no ficheiro
                                fs.Write(Encoding.Default.GetBytes(sb.ToString()), 0, Encoding.Default.GetByteCount(sb.ToString()));
                                recs++;
                            }
                        }
                    }
                }
            }
            catch
            {
                recs = -1;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Flush();
                    fs.Close();
                }
            }
            return recs;
        }
        /// <summary>
        /// Deserializa e guarda na base dados a tabela DocTipoPoc
        /// </summary>
        /// <param name="filename"></param>
        public int ImportListaDocTipoPoc(string filename, IDatabase db)
        {
            // Mirrors ImportListaDocTipo. It returns 0 for a missing file, -1 on any exception,
            // and otherwise the count of new rows inserted.
            int recs = 0;
            TextReader file = null;
            string[] fields = null;
            string[] values = null;
            try
            {
                if (File.Exists(filename))
                {
                    string line = string.Empty;
                    DocTipoPocRec rec = null;
                    file = new StreamReader(filename, Encoding.Default);
                    using (CDocTipoPoc ctb = new CDocTipoPoc(db))
                    {
                        while ((line = file.ReadLine()) != null)
                        {
                            rec = ctb.CreateRecord() as DocTipoPocRec;
                            if (rec != null)
                            {
                                fields = line.Split(new char[] { '|' });
                                foreach (string f in fields)
                                {
                                    values = f.Split(new char[] { ':' });
                                    switch (values[0])
                                    {
                                        case "TpDocPoc":
                                            rec.DocTipoPoc = Convert.ToInt64(values[1]);
                                            break;
                                        case "Design":
                                            rec.Design = Convert.ToString(values[1]);
                                            break;
                                        case "NrVias":
                                            rec.NrVias = Convert.ToInt16(values[1]);
                                            break;
                                        case "Flags":
                                            // Flags is read with Convert.ToInt16 here, so a value
                                            // in the file outside -32768..32767 throws
                                            // OverflowException and the import returns -1.
                                            rec.Flags = Convert.ToInt16(values[1]);
                                            break;
                                        case "UltNr":
                                            rec.LastNr = Convert.ToInt64(values[1]);
                                            break;
                                        case "FormDef":
                                            rec.FormName = Convert.ToString(values[1]);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                // Existing keys are skipped rather than updated, and are not
                                // counted.
                                if (ctb.GetRec(rec.DocTipoPoc) == null)
                                {
                                    if (ctb.Insert(rec))
                                    {
                                        recs++;
                                    }
                                    else
                                    {
                                        throw new Exception(ctb.GetLastStatusMessage());
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                recs = -1;
            }
            finally
            {
                if (file != null)
                {
                    file.Close();
                }
            }
            return recs;
        }
        #endregion

        /// <summary>
        /// Turns the text form of the type into the numeric key with Docum.Code, then delegates to
        /// the long overload.
        /// </summary>
        public DocTipoRec GetTipoDocumento(string docTipoDecoded, IDatabase db)
        {
            long docTipoCoded = Docum.Code(docTipoDecoded);
            return GetTipoDocumento(docTipoCoded, db);
        }

        public DocTipoRec GetTipoDocumento(long docTipoCoded, IDatabase db)
        {
            // The table object lives only for this lookup; the returned record is used after it is
            // disposed. The import above treats a null from GetRec as a key that is not present.
            using (CDocTipo c_doctipo = new CDocTipo(db))
            {
                return c_doctipo.GetRec(docTipoCoded);
            }
        }

        /// <summary>
        /// Same as GetTipoDocumento but for DocTipoPoc, with DocumPoc.Code producing the numeric
        /// key.
        /// </summary>
        public DocTipoPocRec GetTipoDocumentoCC(string docTipoPocDecoded, IDatabase db)
        {
            long docTipoPocCoded = DocumPoc.Code(docTipoPocDecoded);
            return GetTipoDocumentoCC(docTipoPocCoded, db);            
        }

        public DocTipoPocRec GetTipoDocumentoCC(long docTipoPocCoded, IDatabase db)
        {
            using (CDocTipoPoc c_doctipocc = new CDocTipoPoc(db))
            {
                return c_doctipocc.GetRec(docTipoPocCoded);
            }
        }

        public DocFchRec GetDocumento(long id, IDatabase db)
        {
            using (DocFch docFch = new DocFch(db))
            {
                return docFch.GetRec(id);
            }
        }
        public TerceiroRec GetTerceiro(long ID, IDatabase db)
        {
            using (CTerceiro cterc = new CTerceiro(db))
            {
                // The lookup goes through GetRec_ByAITerc rather than GetRec.
                return cterc.GetRec_ByAITerc(ID);
            }
        }
        public ArtRec GetArtigo(long ID, IDatabase db)
        {
            using (CArtigo cart = new CArtigo(db))
            {
                return cart.GetRec(ID);
            }
        }
        /// <summary>
        /// Finds the article by its code string instead of its numeric ID.
        /// </summary>
        public ArtRec GetArtigo(string codart, IDatabase db)
        {
            using (CArtigo cart = new CArtigo(db))
            {
                return cart.GetRec(codart);
            }
        }
        /// <summary>
        /// The CPag, MPag, MExp, MRegF and TipoSituacaoCli lookups from here on each take a short
        /// key and follow the same open, look up, dispose pattern.
        /// </summary>
        public CPagRec GetCPag(short id, IDatabase db)
        {
            using (CPag cpag = new CPag(db))
            {
                return cpag.GetRec(id);
            }
        }
        public MPagRec GetMPag(short id, IDatabase db)
        {
            using (MPag mpag = new MPag(db))
            {
                return mpag.GetRec(id);
            }
        }
        public MExpRec GetMExp(short id, IDatabase db)
        {
            using (MExp mexp = new MExp(db))
            {
                return mexp.GetRec(id);
            }
        }
        public MRegFRec GetMRegF(short id, IDatabase db)
        {
            using (MRegF mregf = new MRegF(db))
            {
                return mregf.GetRec(id);
            }
        }
        public TipoSituacaoCliRec GetTipoSituacaoCli(short id, IDatabase db)
        {
            using (TipoSituacaoCli tcli = new TipoSituacaoCli(db))
            {
                return tcli.GetRec(id);
            }
        }
    }
}
