/*
 * Exports the document-type table to a text file, imports it back, and offers lookups that read
 * rows of a table through a cursor. Export writes one line per row as Key:value pairs separated by
 * '|', and import splits each line the same way. Import inserts only types whose TpDoc key is not
 * already present. Both file methods return the number of lines written or inserted, or -1 on any
 * exception. The lookup methods return null when no row matches.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;

using RALTAREL.Error;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Language;
using System.Windows.Forms;

namespace RALTAREL.Docum
{
    public class DocUtil
    {
        #region Methods
        
        public int ExportListaDocTipo( string filename, DBObj db )
        {
            int nLinhas = 0;            
            FileStream fs = null;
            StringBuilder sb = new StringBuilder();
            try 
            {
                // FileMode.Create truncates an existing file, so a previous export is overwritten.
                fs = File.Open( filename, FileMode.Create, FileAccess.Write );
                using( CTipoDoc ctipodoc = new CTipoDoc(db) )
                {
                    bool res = ctipodoc.First();
                    while( res == true )
                    {
                        // The builder is reused and cleared for each row, so each written line
                        // holds only that row's fields.
                        sb.Remove( 0, sb.Length );

                        sb.Append( "TpDoc:" + ctipodoc.Record.TpDoc + "|" );
                        sb.Append( "Design:" + ctipodoc.Record.Design + "|" );
                        sb.Append( "NrVias:" + ctipodoc.Record.NrVias + "|" );
                        sb.Append( "Flags:" + ctipodoc.Record.Flags + "|" );
                        sb.Append( "LastSignature:" + ctipodoc.Record.LastSig + "|" );
                        sb.Append( "SAFTTpDoc:" + ctipodoc.Record.SAFTT + "|" );
                        sb.Append( "LastNrDoc:" + ctipodoc.Record.LastNr + "|" );
                        sb.Append( "LastDateDoc:" + ctipodoc.Record.LastDate + "|" );
                        sb.Append( "VerSign:" + ctipodoc.Record.VerSign + "|" );
                        sb.Append( "PosDef:" + ctipodoc.Record.FormName + "|" );
                        sb.Append( "TpDocPoc:" + ctipodoc.Record.TpDocPoc + "|" );
                        sb.Append( "NrTabCDUDoc:" + ctipodoc.Record.NrTabCDUDoc + "|" );
                        // The last pair has no trailing '|'. Each line ends with CRLF, which
                        // ReadLine removes on import.
                        sb.Append( "FlagAcesso:" + ctipodoc.Record.FlagAcesso );
                        sb.Append( "\r\n" );

                        // ASCIIEncoding.Default is the inherited Encoding.Default, the system ANSI
                        // code page, and ImportListaDocTipo reads with the same encoding.
                        byte[] bytes = ASCIIEncoding.Default.GetBytes(sb.ToString());
                        fs.Write( bytes, 0, bytes.Length );
                        nLinhas++;

                        res = ctipodoc.Next();
                    } 
                }
            } 
            catch
            {
              // Any failure yields -1, but lines already written remain in the file, since the
              // finally block still flushes and closes it. An empty table gives 0 and an empty
              // file.
              nLinhas = -1;  
            }
            finally
            {
                if( fs != null )
                {
                    fs.Flush();
                    fs.Close();
                }   
            }
            return nLinhas;
        }

        public int ImportListaDocTipo( string filename, DBObj db )
        {
            int nLinhas = 0;
            TextReader tr = null;
            string[] sLinhas = null, sKeyValue = null;
            try
            {
                // A missing file returns -1 before anything is opened; the finally block still
                // runs, with tr null.
                if (File.Exists(filename) == false)
                {
                    return -1;
                }
                
                string stemp = string.Empty;
                TpDocRec tprec = null;
                tr = new StreamReader(filename, ASCIIEncoding.Default);
                
                using( CTipoDoc ctipodoc = new CTipoDoc(db) )
                {
                    while( ( stemp = tr.ReadLine() ) != null )
                    {   
                        tprec = new TpDocRec();
                        // A line is split into Key:value columns. Keys not handled below are
                        // ignored, and a field absent from the line keeps its TpDocRec default.
                        sLinhas = stemp.Split( '|' );
                        
                        foreach( string sCol in sLinhas)
                        {
                            // Splitting into at most 2 parts keeps colons inside the value:
                            // Design:A:B gives key Design and value A:B.
                            sKeyValue = sCol.Split( new char[] { ':' }, 2 );
                            switch (sKeyValue[0])
                            {
                                case "TpDoc":           
                                    // A malformed number, or a handled key with no ':' and so no
                                    // value part, throws and makes the whole import return -1.
                                    tprec.TpDoc = Convert.ToInt64( sKeyValue[1] );
                                    break;
                                case "Design":      
                                    tprec.Design = sKeyValue[1];
                                    break;
                                case "NrVias":      
                                    tprec.NrVias = Convert.ToInt16( sKeyValue[1] );
                                    break;
                                case "Flags":       
                                    tprec.Flags = Convert.ToInt64( sKeyValue[1] );
                                    break;
                                case "LastSignature":  
                                    tprec.LastSig = sKeyValue[1];
                                    break;
                                case "SAFTTpDoc":  
                                    tprec.SAFTT = sKeyValue[1];
                                    break;
                                case "LastNrDoc":  
                                    tprec.LastNr = Convert.ToInt64( sKeyValue[1]);
                                    break;
                                case "LastDateDoc":  
                                    tprec.LastDate = Convert.ToInt64(sKeyValue[1]);
                                    break;
                                case "VerSign":     
                                    tprec.VerSign = Convert.ToInt16(sKeyValue[1]);
                                    break;
                                case "PosDef":      
                                    tprec.FormName = sKeyValue[1];
                                    break;
                                case "TpDocPoc":      
                                    tprec.TpDocPoc = Convert.ToInt64(sKeyValue[1]);
                                    break;
                                case "NrTabCDUDoc":      
                                    tprec.NrTabCDUDoc = Convert.ToByte(sKeyValue[1]);
                                    break;
                                case "FlagAcesso":     
                                    tprec.FlagAcesso = Convert.ToInt64(sKeyValue[1]);
                                    break;
                            }
                        }
                        // Types that already exist are neither updated nor counted; only new TpDoc
                        // keys are inserted.
                        if( ctipodoc.Get( new object[] { tprec.TpDoc } ) == false )
                        {
                            ctipodoc.Record = tprec;
                            
                            if (ctipodoc.Insert() == true)
                            {
                                nLinhas++;
                            }
                            else
                            {
                                // An insert failure skips the remaining lines and makes the result
                                // -1. Rows inserted earlier are not undone by this method.
                                throw new Exception(ctipodoc.GetLastError());
                            }
                        }
                    }
                }
            }
            catch
            {
              nLinhas = -1;  
            }
            finally
            {
                if (tr != null)
                {
                    tr.Close();
                }
            }
            return nLinhas;
        }

        public TpDocRec GetTipoDocumento(string docTipoDecoded, DBObj db)
        {
            // The text is turned into the numeric key by Docum.Code and looked up through the long
            // overload.
            long tp = Docum.Code(docTipoDecoded);
            return this.GetTipoDocumento(tp, db);
        }

        public TpDocRec GetTipoDocumento( long docTipoCoded, DBObj db)
        {
            TpDocRec rec = null;
            // The cursor is opened on the primary-key index with docTipoCoded in both key arrays,
            // and only the first Read is used.
            using (CTipoDoc tpdoc = new CTipoDoc(db, "PK_TBL_TpDoc", new object[] { docTipoCoded }, new object[] { docTipoCoded }))
            {
                if (tpdoc.Read() == true)
                {
                    // Cloning lets the returned record outlive the cursor, which is disposed when
                    // the using block ends.
                    rec = (TpDocRec)tpdoc.Record.Clone();
                }
            }
            return rec;
        }


        public TerceiroRec GetTerceiro( long ID, DBObj db )
        {
            TerceiroRec trec = null;
            using( CTerceiro rset = new CTerceiro(db, "PK_TBL_Terc", new object[] { ID }, new object[] { ID }) )
            {
                // Only the first row read is used, and null is returned when Read finds none.
                // GetArtigo and GetArtigoAgr follow the same pattern on their own primary-key
                // indexes.
                if (rset.Read() == true)
                {
                    trec = new TerceiroRec(rset.Record);
                }
            }

            return trec;
        }

        public ArtRec GetArtigo( long ID, DBObj db )
        {
            ArtRec arec = null;
            using( CArtigo rset = new CArtigo(db, "PK_TBL_Art", new object[] { ID }, new object[] { ID }) )
            {
                if( rset.Read() == true )
                {
                    arec = new ArtRec(rset.Record);
                }
            }
            
            return arec;
        }

        public ArtAgrRec GetArtigoAgr(long ID, DBObj db)
        {
            ArtAgrRec agrrec = null;
            using (CArtigoAgr rset = new CArtigoAgr(db, "PK_TBL_StkAgr", new object[] { ID }, new object[] { ID }))
            {
                if (rset.Read() == true)
                {
                    agrrec = new ArtAgrRec(rset.Record);
                }
            }

            return agrrec;
        }

        public ArtAgrRec GetArtigoAgrLote(long aiart, string agr, DBObj db)
        {
            ArtAgrRec agrrec = null;
            // Reads rows from the IX_AI_Art index for aiart and rechecks AI_Art on each one. Lote
            // is compared with ==, which is ordinal and case-sensitive, and the first match wins.
            using (CArtigoAgr rset = new CArtigoAgr(db, "IX_AI_Art", new object[] { aiart }, new object[] { aiart }))
            {
                while( rset.Read() == true)
                {
                    if (rset.Record.AI_Art == aiart && rset.Record.Lote == agr)
                    {
                        agrrec = new ArtAgrRec(rset.Record);
                        break;
                    }
                }
            }
            return agrrec;
        }

        public ArtAgrRec GetArtigoAgrData(long aiart, long dt, DBObj db)
        {
            ArtAgrRec agrrec = null;
            using (CArtigoAgr rset = new CArtigoAgr(db, "IX_AI_Art", new object[] { aiart }, new object[] { aiart }))
            {
                while (rset.Read() == true)
                {
                    // DtVal must equal dt exactly; the first matching row for this article is
                    // returned, otherwise null.
                    if (rset.Record.AI_Art == aiart && rset.Record.DtVal == dt)
                    {
                        agrrec = new ArtAgrRec(rset.Record);
                        break;
                    }
                }
            }
            return agrrec;
        }

        public ArtAgrRec GetArtigoAgrSerie(string s, DBObj db)
        {
            ArtAgrRec agrrec = null;
            // No index or key is passed here, unlike the other lookups, so each row read is tested
            // until one matches. The comparison ignores case, so ab12 matches AB12, and a null s
            // matches only a null NrSerie.
            using (CArtigoAgr rset = new CArtigoAgr(db))
            {
                while (rset.Read() == true)
                {
                    if (String.Equals( rset.Record.NrSerie, s, StringComparison.OrdinalIgnoreCase) )
                    {
                        agrrec = new ArtAgrRec(rset.Record);
                        break;
                    }
                }
            }
            return agrrec;
        }
        #endregion 
    }    
}
