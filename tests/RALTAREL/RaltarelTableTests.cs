/*
 * Checks RALTAREL's table layer on a real SqlCe database: DBObj statements, a table's record sets,
 * and the document classes that number documents, total them by VAT rate and move article stock.
 * Each test gets a new class instance from xUnit, so each gets its own Picking.sdf in a new temp
 * folder, created and opened in the constructor and deleted in Dispose. The document tests first
 * build the whole schema with TableFactory, then insert a document type, an article and a third
 * party before the documents that refer to them.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Docum;
using Xunit;

// 012's tables on DBObj / TableObj / TableRecordSetObj and its documents, over the SqlCe stand-in.
public class RaltarelTableTests : IDisposable
{
    /// <summary>
    /// A folder named with a new GUID, so no two tests' databases meet.
    /// </summary>
    readonly string m_dir = Path.Combine(Path.GetTempPath(), "raltarel012_" + Guid.NewGuid().ToString("N"));
    readonly DBObj m_db;

    /// <summary>
    /// CreateDB must succeed, with its last error as the failure message, and the connection stays
    /// open for the whole test.
    /// </summary>
    public RaltarelTableTests()
    {
        m_db = new DBObj(Path.Combine(m_dir, "Picking.sdf"));
        Assert.True(m_db.CreateDB(), m_db.GetLastError());
        m_db.OpenConnection();
    }

    /// <summary>
    /// A folder that cannot be deleted is left behind and does not fail the test.
    /// </summary>
    public void Dispose()
    {
        m_db.CloseConnection();
        m_db.Dispose();
        try { Directory.Delete(m_dir, true); } catch (IOException) { }
    }

    [Fact]
    public void FailingStatementIsCaughtAsTheDatabasesError()
    {
        Assert.True(new MExp(m_db).CreateTable());
        string sql = "INSERT INTO TBL_MExp (MExp, Design) VALUES (@MExp, @Design)";
        // The first insert affects one row and sets up the duplicate key below.
        Assert.Equal(1, m_db.ExecNonQuery(sql, new SqlCeParameter("@MExp", (short)1), new SqlCeParameter("@Design", "a")));
        // A repeated key: the SqlCeException is caught by DBObj, which answers -1 and keeps the message.
        Assert.Equal(-1, m_db.ExecNonQuery(sql, new SqlCeParameter("@MExp", (short)1), new SqlCeParameter("@Design", "b")));
        Assert.False(string.IsNullOrEmpty(m_db.GetLastError()));
    }

    [Fact]
    public void TableCreatedWrittenSoughtAndRead()
    {
        MExp tbl = new MExp(m_db);
        Assert.True(tbl.CreateTable(), tbl.GetLastError());

        using (MExpRecSet rs = new MExpRecSet(m_db, MExp.Key.PK))
        {
            // Keys are inserted out of order, 3, 1, 2, so the range read below shows key order and
            // not insertion order.
            foreach (short k in new short[] { 3, 1, 2 })
            {
                rs.Record = new MExpRec { MExp = k, Design = "Modo " + k };
                Assert.True(rs.Insert(), rs.GetLastError());
            }
        }

        using (MExpRecSet rs = new MExpRecSet(m_db, MExp.Key.PK))
        {
            // Get seeks the primary key: 2 is found with its description, and 9, never inserted,
            // gives false.
            Assert.True(rs.Get((short)2));
            Assert.Equal("Modo 2", rs.Record.Design);
            Assert.False(rs.Get((short)9));
        }

        // A key range on the primary key: Read/Next walk it in key order.
        using (MExpRecSet rs = new MExpRecSet(m_db, MExp.Key.PK, new object[] { (short)2 }, new object[] { (short)3 }))
        {
            // With the range from 2 to 3, Read lands on 2, Next on 3, and the following Next gives
            // false; key 1 lies outside the range.
            Assert.True(rs.Read());
            Assert.Equal(2, rs.Record.MExp);
            Assert.True(rs.Next());
            Assert.Equal(3, rs.Record.MExp);
            Assert.False(rs.Next());
        }
    }

    [Fact]
    public void DocumentLinesMoveStockAndAreTotalled()
    {
        // Create builds every table of the schema in Portuguese.
        TableFactory factory = new TableFactory(m_db) { Language = RALTAREL.Language.LANGUAGE.PT };
        Assert.True(factory.Create(), factory.GetLastError());
        // Each table finds its version from the schema; a database just created is at the last one.
        Assert.True(factory.Update(), factory.GetLastError());

        TpDocRec tp = new TpDocRec { TpDoc = Docum.Code("S901"), Design = "Saida" };
        // The type is marked to move stock, which makes this document take from the article's
        // quantity below.
        tp.SetMovStock(true);
        // The primary key index is named, with no lower or upper bound.
        using (CTipoDoc ct = new CTipoDoc(m_db, "PK_TBL_TpDoc", null, null))
        {
            ct.Record = tp;
            Assert.True(ct.Insert(), ct.GetLastError());
        }
        long aiArt;
        using (CArtigo art = new CArtigo(m_db))
        {
            art.Record = new ArtRec { AI_Art = 7, CodArt = "A7", Design = "Artigo 7", Qtd = 10 };
            Assert.True(art.Insert(), art.GetLastError());
            // The key is read back from the record after Insert and used for every line and lookup
            // below.
            aiArt = art.Record.AI_Art;
        }
        using (CTerceiro ter = new CTerceiro(m_db))
        {
            ter.Record = new TerceiroRec { AI_Terc = 5, Nome = "Cliente" };
            Assert.True(ter.Insert(), ter.GetLastError());
        }

        using (CDocumento doc = new CDocumento(tp, m_db))
        {
            doc.Record = doc.CreateRecord();
            doc.Record.AI_Terc = 5;
            doc.Record.DtDocum = 20240115;
            Assert.True(doc.Insert(), doc.GetLastError());
            // The first document of a new type gets number 1.
            Assert.Equal(1L, doc.Record.NrDoc);

            CLancamento lan = doc.GetHndCLancamento();
            foreach (var l in new[] { new { Qtd = 2.0, UniL = 5.0, Iva = (short)23 }, new { Qtd = 1.0, UniL = 4.0, Iva = (short)23 }, new { Qtd = 3.0, UniL = 2.0, Iva = (short)6 } })
            {
                lan.Record = lan.CreateRecord();
                lan.Record.AI_Art = aiArt;
                lan.Record.Qtd = l.Qtd;
                lan.Record.UniL = l.UniL;
                // The gross unit price is set equal to the net one, so the totals below can be
                // worked out from Qtd times UniL.
                lan.Record.UniB = l.UniL;
                lan.Record.TxIVA = l.Iva;
                Assert.True(lan.Insert(), lan.GetLastError());
            }

            doc.CalcTotal();
            // One total per VAT rate (6%: 3 x 2; 23%: 2 x 5 + 1 x 4) and the gross total.
            Assert.Equal(6, doc.Record.TxIva0);
            // Here the 6% rate fills the first slot and 23% the second.
            Assert.Equal(6.0, doc.Record.IvaIncid0, 3);
            Assert.Equal(23, doc.Record.TxIva1);
            Assert.Equal(14.0, doc.Record.IvaIncid1, 3);
            // The gross total spans both rates: 10 + 4 + 6 = 20.
            Assert.Equal(20.0, doc.Record.TotBruto, 3);
        }

        // An outgoing document takes what it moves from the article's stock: 10 - (2 + 1 + 3).
        using (CArtigo art = new CArtigo(m_db))
        {
            Assert.True(art.Get(aiArt));
            Assert.Equal(4.0, art.Record.Qtd, 3);
        }

        // The document is found again by its number, with its three lines.
        using (CDocumento doc = new CDocumento(tp, 1L, m_db))
        {
            Assert.True(doc.Read());
            // CountLancamentos and a First/Next walk of a new CLancamento on the document must
            // both find the three lines.
            Assert.Equal(3, doc.CountLancamentos());
            int n = 0;
            using (CLancamento lan = new CLancamento(doc, m_db))
                for (bool ok = lan.First(); ok; ok = lan.Next()) n++;
            Assert.Equal(3, n);
        }
    }

    [Fact]
    public void CheckedLineSplitOverItsPendingLineMovesStockWithBothParts()
    {
        TableFactory factory = new TableFactory(m_db) { Language = RALTAREL.Language.LANGUAGE.PT };
        Assert.True(factory.Create(), factory.GetLastError());
        Assert.True(factory.Update(), factory.GetLastError());

        // An order whose lines stay pending, and an outgoing document checked against it.
        TpDocRec enc = new TpDocRec { TpDoc = Docum.Code("C901"), Design = "Encomenda" };
        // The order's type is not set to move stock, so its own line of 5 takes nothing from the
        // article.
        enc.SetGerarLanIrregulares(true);
        TpDocRec tp = new TpDocRec { TpDoc = Docum.Code("S902"), Design = "Saida" };
        tp.SetMovStock(true);
        using (CTipoDoc ct = new CTipoDoc(m_db, "PK_TBL_TpDoc", null, null))
        {
            foreach (TpDocRec t in new[] { enc, tp })
            {
                ct.Record = t;
                Assert.True(ct.Insert(), ct.GetLastError());
            }
        }
        long aiArt;
        using (CArtigo art = new CArtigo(m_db))
        {
            art.Record = new ArtRec { AI_Art = 7, CodArt = "A7", Design = "Artigo 7", Qtd = 10 };
            Assert.True(art.Insert(), art.GetLastError());
            aiArt = art.Record.AI_Art;
        }
        using (CTerceiro ter = new CTerceiro(m_db))
        {
            ter.Record = new TerceiroRec { AI_Terc = 5, Nome = "Cliente" };
            Assert.True(ter.Insert(), ter.GetLastError());
        }

        DocFchRec order;
        using (CDocumento doc = new CDocumento(enc, m_db))
        {
            doc.Record = doc.CreateRecord();
            doc.Record.AI_Terc = 5;
            doc.Record.DtDocum = 20240115;
            Assert.True(doc.Insert(), doc.GetLastError());
            CLancamento lan = doc.GetHndCLancamento();
            lan.Record = lan.CreateRecord();
            lan.Record.AI_Art = aiArt;
            lan.Record.Qtd = 5;
            Assert.True(lan.Insert(), lan.GetLastError());
            // The order's record is cloned before its CDocumento is disposed and is then handed to
            // the check below.
            order = (DocFchRec)doc.Record.Clone();
        }

        using (CDocumento doc = new CDocumento(tp, m_db))
        {
            doc.Record = doc.CreateRecord();
            doc.Record.AI_Terc = 5;
            doc.Record.DtDocum = 20240116;
            Assert.True(doc.Insert(), doc.GetLastError());
            // The outgoing document is checked against the order through a Conferencia holding
            // that one record.
            doc.Conf = new Conferencia(new System.Collections.Generic.List<DocFchRec> { order });

            // 8 against 5 pending: the user agrees to split it into 5 on the order's line and 3 free.
            CLancamento lan = doc.GetHndCLancamento();
            lan.HndQuestion += q => true;
            lan.Record = lan.CreateRecord();
            lan.Record.AI_Art = aiArt;
            lan.Record.Qtd = 8;
            Assert.True(lan.Insert(), lan.GetLastError());
            // The split leaves two lines on the document, 5 matched to the order's line and 3
            // free.
            Assert.Equal(2, doc.CountLancamentos());
        }

        // Both parts leave the stock: 10 - (5 + 3).
        using (CArtigo art = new CArtigo(m_db))
        {
            Assert.True(art.Get(aiArt));
            // 2 and not -3 shows that the order's own line of 5 did not move stock.
            Assert.Equal(2.0, art.Record.Qtd, 3);
        }
    }

    [Fact]
    public void DocumentTypesExportedAndImportedWhole()
    {
        Assert.True(new TpDoc(m_db).CreateTable());
        using (CTipoDoc ct = new CTipoDoc(m_db))
        {
            // The description holds a colon and accented letters, and FlagAcesso is 3, so the
            // round trip shows both come through whole.
            ct.Record = new TpDocRec { TpDoc = Docum.Code("E001"), Design = "Guia: receção", FlagAcesso = 3 };
            Assert.True(ct.Insert(), ct.GetLastError());
        }
        string file = Path.Combine(m_dir, "TpDoc.txt");
        DocUtil util = new DocUtil();
        // Export writes the types to a text file and returns 1 for the one type.
        Assert.Equal(1, util.ExportListaDocTipo(file, m_db));

        // Read into another terminal's database: the type with its whole description and last field.
        using (DBObj other = new DBObj(Path.Combine(m_dir, "Outro.sdf")))
        {
            Assert.True(other.CreateDB(), other.GetLastError());
            other.OpenConnection();
            Assert.True(new TpDoc(other).CreateTable());
            Assert.Equal(1, util.ImportListaDocTipo(file, other));
            using (CTipoDoc ct = new CTipoDoc(other))
            {
                // Get takes the type's code as a long.
                Assert.True(ct.Get((long)Docum.Code("E001")));
                Assert.Equal("Guia: receção", ct.Record.Design);
                Assert.Equal(3, ct.Record.FlagAcesso);
            }
            other.CloseConnection();
        }
    }

    [Fact]
    public void PostingIsInsertedWithADocumentTypeOfTheCurrentAccountTypes()
    {
        // The schema is created without Update.
        TableFactory factory = new TableFactory(m_db) { Language = RALTAREL.Language.LANGUAGE.PT };
        Assert.True(factory.Create(), factory.GetLastError());
        long tp = Docum.Code("R001");
        using (TpDocPocRecSet rs = new TpDocPocRecSet(m_db, TpDocPoc.Key.PK))
        {
            rs.Record = new TpDocPocRec { TpDocPoc = tp, Design = "Recibo" };
            Assert.True(rs.Insert(), rs.GetLastError());
        }
        using (CTerceiro ter = new CTerceiro(m_db))
        {
            ter.Record = new TerceiroRec { AI_Terc = 5, Nome = "Cliente" };
            Assert.True(ter.Insert(), ter.GetLastError());
        }
        using (CtaLanRecSet rs = new CtaLanRecSet(m_db, CtaLan.Key.PK))
        {
            // The posting names the third party 5 and the R001 type inserted above, and its insert
            // must succeed.
            rs.Record = new CtaLanRec { AI_Terc = 5, DtLct = 20240115, TpDocPoc = tp, NrDoc = 1, ValLct = 10 };
            Assert.True(rs.Insert(), rs.GetLastError());
        }
    }
}
