/*
 * Exercises the database-backed table classes and the XML reply parsers against a SQL CE database
 * file created in its own temp folder for each test instance. The constructor creates and opens
 * the database, and each test creates only the tables it needs, so no test depends on rows from
 * another. Table tests fill RecordLocal and call Insert, then seek with SetKeyID, GetFirst and
 * GetNext, or with Get and GetRec, and read the values back. Reply tests pass a windows-1252 XML
 * string to a Response's ReadData, then reopen the table to check what was stored or left as it
 * was. Dispose closes the database before deleting the folder.
 */
using System;
using System.IO;
using System.Text;
using RALTAREL.DB;
using RALTAREL.Docum;
using RALTAREL.Table;
using RALTAREL.Xml;
using Xunit;

/// <summary>
/// 005's TableBase / RecordSet and 011's XML messages over a fresh PreAutovenda database file.
/// </summary>
public class AutoPvTests : IDisposable
{
    /// <summary>
    /// Every expected request and every reply starts with this declaration, so request comparisons
    /// include it character for character.
    /// </summary>
    const string Declaration = "<?xml version=\"1.0\" encoding=\"windows-1252\"?>";
    readonly SqlCeDatabase m_db;
    /// <summary>
    /// A GUID in "N" format gives each test instance its own folder, so parallel runs and leftover
    /// folders cannot collide.
    /// </summary>
    readonly string m_dir = Path.Combine(Path.GetTempPath(), "autopvlib_" + Guid.NewGuid().ToString("N"));

    public AutoPvTests()
    {
        // CreateDB must succeed before OpenConnection, and every test assumes an open connection
        // to an otherwise empty database.
        m_db = new SqlCeDatabase(Path.Combine(m_dir, "BelsaVia_AutoPv.SDF"));
        Assert.True(m_db.CreateDB());
        m_db.OpenConnection();
    }

    public void Dispose()
    {
        // The database is disposed first so the file is no longer held; if the delete still raises
        // IOException, the error is ignored and the temp folder stays.
        m_db.Dispose();
        try { Directory.Delete(m_dir, true); } catch (IOException) { }
    }

    [Fact]
    public void TableCreatedRecordsWrittenSoughtAndReadBack()
    {
        using (MPag mpag = new MPag(m_db))
        {
            // On the fresh file Exist is false, so Create is the step that adds the table.
            Assert.False(mpag.Exist());
            Assert.True(mpag.Create());
            Assert.True(mpag.Exist());
            string[] names = { "Numerário", "Multibanco", "Cheque" };
            for (short i = 0; i < names.Length; i++)
            {
                // Each row starts from a fresh CreateRecord, and the key MPag runs 1, 2, 3 for the
                // three names.
                mpag.Record = mpag.CreateRecord();
                mpag.RecordLocal.MPag = (short)(i + 1);
                mpag.RecordLocal.DocTipoPoc = 1025;
                mpag.RecordLocal.Design = names[i];
                Assert.True(mpag.Insert());
            }
            Assert.Equal(3, mpag.CountRecord());

            // SetKeyID(2, 3) bounds the key range: GetFirst lands on MPag 2, GetNext moves to 3,
            // and the next GetNext reports false past the upper bound.
            mpag.SetKeyID(2, 3);
            Assert.True(mpag.GetFirst());
            Assert.Equal("Multibanco", mpag.RecordLocal.Design);
            Assert.True(mpag.GetNext());
            Assert.Equal("Cheque", mpag.RecordLocal.Design);
            Assert.False(mpag.GetNext());

            // Get takes the key as a short, matching the MPag column; the loaded record becomes
            // RecordLocal, which Update writes back.
            Assert.True(mpag.Get((short)1));
            Assert.Equal("Numerário", mpag.RecordLocal.Design);
            mpag.RecordLocal.Design = "Dinheiro";
            Assert.True(mpag.Update());

            // GetRec reads the row again by key, so this checks the stored value rather than the
            // edited RecordLocal.
            Assert.Equal("Dinheiro", mpag.GetRec(1).Design);
            // A raw SELECT through GetRecordSet yields MPagRec rows; with DESC order, the first
            // Read returns MPag 3.
            using (RecordSet rs = mpag.GetRecordSet("SELECT * FROM [TBL_MPag] ORDER BY [MPag] DESC;"))
            {
                Assert.True(rs.Read());
                Assert.Equal("Cheque", ((MPagRec)rs.Record).Design);
                // The stored DocTipoPoc of 1025 is expected to appear through DocTipoPocEx as
                // "B1001".
                Assert.Equal("B1001", ((MPagRec)rs.Record).DocTipoPocEx);
            }
        }
    }

    [Fact]
    public void InnerScopeThatFailsRollsBackTheOuterScopeToo()
    {
        using (MPag mpag = new MPag(m_db))
        {
            Assert.True(mpag.Create());
            // The inner scope returns false and the outer delegate returns Insert's result. The
            // test expects the outer call to report true, the nesting level to return to 0 and the
            // inserted row to be absent, so one failing inner scope discards the whole
            // transaction.
            Assert.True(m_db.TransactionScope(delegate
            {
                Assert.False(m_db.TransactionScope(delegate { return false; }));
                mpag.Record = mpag.CreateRecord();
                mpag.RecordLocal.MPag = 1;
                mpag.RecordLocal.Design = "Numerário";
                return mpag.Insert();
            }));
            Assert.Equal(0, m_db.TransactionLevel);
            Assert.Equal(0, mpag.CountRecord());
        }
    }

    [Fact]
    public void RequestBuiltAndReplyParsedIntoTheTable()
    {
        using (MPag mpag = new MPag(m_db)) Assert.True(mpag.Create());

        // A request for table 1 is only the declaration plus a self-closing root with nrTab in
        // single quotes; ToString gives that exact text.
        Assert.Equal(Declaration + "<root nrTab='1'/>", new XmlMPag.Request(1).XML.ToString());

        // Records may sit inside a TAB element. cod maps to MPag, TpCodCC to DocTipoPoc and the
        // element text to Design, as the reads below check.
        StringBuilder reply = new StringBuilder(Declaration +
            "<root NrRecs=\"2\"><TAB><rec cod=\"1\" TpCodCC=\"0\">Numerário</rec><rec cod=\"2\" TpCodCC=\"1025\">Multibanco</rec></TAB></root>");
        XmlMPag.Response resp = new XmlMPag.Response(m_db);
        // ReadData takes the buffer and its length; a result of 0 or more counts as success, and
        // the status message is shown when it is not.
        Assert.True(resp.ReadData(reply, reply.Length) >= 0, resp.GetLastStatusMessage());

        // A new MPag instance is opened after the import, so the checks read from the database.
        using (MPag mpag = new MPag(m_db))
        {
            Assert.Equal(2, mpag.CountRecord());
            Assert.Equal("Numerário", mpag.GetRec(1).Design);
            Assert.Equal(1025, mpag.GetRec(2).DocTipoPoc);
        }
    }

    [Fact]
    public void ReplyWithABadRootFailsAndLeavesTheTable()
    {
        using (CPag cpag = new CPag(m_db)) Assert.True(cpag.Create());
        // In this good reply the rec sits directly under root with no TAB, and it fills code 30.
        StringBuilder good = new StringBuilder(Declaration + "<root NrRecs=\"1\"><rec cod=\"30\" DPag=\"30\">30 dias</rec></root>");
        Assert.True(new XmlCPag.Response(m_db).ReadData(good, good.Length) >= 0);

        StringBuilder bad = new StringBuilder(Declaration + "<resposta NrRecs=\"1\"><rec cod=\"60\" DPag=\"60\">60 dias</rec></resposta>");
        XmlCPag.Response resp = new XmlCPag.Response(m_db);
        // A root element not named root returns the NO_ROOT status with its matching message, and
        // the row with code 60 is not stored.
        Assert.Equal((int)XmlBase.XmlStatus.NO_ROOT, resp.ReadData(bad, bad.Length));
        Assert.Equal("Não existe raiz do xml.", resp.GetLastStatusMessage());

        using (CPag cpag = new CPag(m_db))
        {
            Assert.Equal(1, cpag.CountRecord());
            Assert.Equal("30 dias", cpag.GetRec(30).Design);
        }
    }

    [Fact]
    public void ImportFailingPartwayLeavesTheTable()
    {
        // Terceiro 7 and Art 9 exist, so the first negotiation row refers to both. The second
        // refers to article 10, which has no row, and writes its price with a comma.
        using (Terceiro terc = new Terceiro(m_db)) { Assert.True(terc.Create()); terc.Record = terc.CreateRecord(); terc.RecordLocal.AI_Terc = 7; Assert.True(terc.Insert()); }
        using (Art art = new Art(m_db)) { Assert.True(art.Create()); art.Record = art.CreateRecord(); art.RecordLocal.AI_Art = 9; art.RecordLocal.CodArt = "A9"; Assert.True(art.Insert()); }
        using (Negociacoes tbl = new Negociacoes(m_db)) Assert.True(tbl.Create());
        StringBuilder negcc = new StringBuilder(Declaration + "<root NrRecs=\"2\"><rec ID_Terc=\"7\" ID_Art=\"9\" PVenda=\"1.25\"/>" +
            "<rec ID_Terc=\"7\" ID_Art=\"10\" PVenda=\"2,50\"/></root>");
        // The whole import reports EXCEPTION and the table stays at zero rows, so even the valid
        // first row does not remain.
        Assert.Equal((int)XmlBase.XmlStatus.EXCEPTION, new XmlNegccAC.Response(m_db).ReadData(negcc, negcc.Length));
        using (Negociacoes tbl = new Negociacoes(m_db)) Assert.Equal(0, tbl.CountRecord());

        using (RemoteQry qry = new RemoteQry(m_db)) Assert.True(qry.Create());
        // The same check for queries: the second QryID is not numeric, and neither query is kept.
        StringBuilder qrys = new StringBuilder(Declaration + "<root NrRecs=\"2\"><rec QryID=\"1\"><Name>Aux</Name></rec>" +
            "<rec QryID=\"A2\"><Name>Aux2</Name></rec></root>");
        Assert.Equal((int)XmlBase.XmlStatus.EXCEPTION, new XmlQryOnline.Response(m_db).ReadData(qrys, qrys.Length));
        using (RemoteQry qry = new RemoteQry(m_db)) Assert.Equal(0, qry.CountRecord());
    }

    [Fact]
    public void CustomerDiscountOfOnePercentReadBackAsOnePercent()
    {
        using (Terceiro terc = new Terceiro(m_db))
        {
            Assert.True(terc.Create());
            terc.Record = terc.CreateRecord();
            terc.RecordLocal.AI_Terc = 7;
            terc.RecordLocal.NrCli = 7;
            terc.RecordLocal.Nome = "Cliente";
            // Descnt is set to 1. After the insert and seek, the stored field is expected to read
            // 100 and the percent view DescntEx 1.0.
            terc.RecordLocal.Descnt = 1;
            Assert.True(terc.Insert(), terc.GetLastStatusMessage());

            terc.SetKeyID(7, 7);
            Assert.True(terc.GetFirst());
            Assert.Equal((short)100, terc.RecordLocal.Descnt);
            Assert.Equal(1.0, terc.RecordLocal.DescntEx);
        }
    }

    [Fact]
    public void ArticleWithAgrControlUpdatedToTheSumOfItsAgrRows()
    {
        using (Art art = new Art(m_db))
        using (ArtAgr agr = new ArtAgr(m_db))
        {
            Assert.True(art.Create());
            Assert.True(agr.Create());
            art.Record = art.CreateRecord();
            art.RecordLocal.AI_Art = 5;
            art.RecordLocal.CodArt = "A5";
            // Flags = 1 is the agr-control setting under which Update is expected to take the
            // article's Qtd from its ArtAgr rows.
            art.RecordLocal.Flags = 1;
            Assert.True(art.Insert(), art.GetLastStatusMessage());
            for (int i = 1; i <= 2; i++)
            {
                agr.Record = agr.CreateRecord();
                agr.RecordLocal.AI_Agr = i;
                agr.RecordLocal.AI_Art = 5;
                agr.RecordLocal.Lote = "L" + i;
                // Qtd is i + 2, so the two rows hold 3 and 4, and their sum is 7.
                agr.RecordLocal.Qtd = i + 2;
                Assert.True(agr.Insert(), agr.GetLastStatusMessage());
            }

            // Update runs with no field changed; the Qtd of 7.0 read back can only come from the
            // two agr rows.
            Assert.True(art.Update(), art.GetLastStatusMessage());
            art.SetKeyID(5, 5);
            Assert.True(art.GetFirst());
            Assert.Equal(7.0, art.RecordLocal.Qtd);
        }
    }

    [Fact]
    public void ExpiryOrLotControlAloneBecomesTheMainControl()
    {
        // Uses bare ArtRec objects with no database: turning on either expiry-date control or lot
        // control alone is expected to make HasCtrlAgr true.
        ArtRec dtval = new ArtRec();
        dtval.SetCtrlDtVal(true);
        Assert.True(dtval.HasCtrlAgr());
        ArtRec lote = new ArtRec();
        lote.SetCtrlLotes(true);
        Assert.True(lote.HasCtrlAgr());
    }

    [Fact]
    public void DiscountOfOnePercentSetAsPercentStaysOnePercent()
    {
        // DocLanRec's DescntEx setter turns 1 percent into a raw Descnt of 100, and TerceiroRec's
        // DescntEx returns the 1 it was given.
        DocLanRec lan = new DocLanRec();
        lan.DescntEx = 1;
        Assert.Equal((short)100, lan.Descnt);
        TerceiroRec terc = new TerceiroRec();
        terc.DescntEx = 1;
        Assert.Equal(1.0, terc.DescntEx);
    }

    [Fact]
    public void ReplyWithOnlyAnErrorOnItsRootFailsAndLeavesTheTable()
    {
        using (MExp mexp = new MExp(m_db)) Assert.True(mexp.Create());
        // One good row is loaded first, so the later error replies are checked against a table
        // that is not empty.
        StringBuilder good = new StringBuilder(Declaration + "<root NrRecs=\"1\"><rec cod=\"1\">Transportadora</rec></root>");
        Assert.True(new XmlMExp.Response(m_db).ReadData(good, good.Length) >= 0);

        // A root with err and text but no records returns EXCEPTION rather than an empty import,
        // and the earlier row stays.
        StringBuilder bad = new StringBuilder(Declaration + "<root err=\"-1\">Serviço indisponível</root>");
        Assert.Equal((int)XmlBase.XmlStatus.EXCEPTION, new XmlMExp.Response(m_db).ReadData(bad, bad.Length));
        using (MExp mexp = new MExp(m_db)) Assert.Equal(1, mexp.CountRecord());
        // A self-closing root with the error attribute is an error too, not an empty table.
        foreach (XmlResponse resp in new XmlResponse[] { new XmlMExp.Response(m_db), new XmlCPag.Response(m_db), new XmlMPag.Response(m_db) })
        {
            // The self-closing error root is checked on three response types through their shared
            // XmlResponse base.
            StringBuilder empty = new StringBuilder(Declaration + "<root err=\"-1\"/>");
            Assert.Equal((int)XmlBase.XmlStatus.EXCEPTION, resp.ReadData(empty, empty.Length));
        }

        // The customer's export reason is read from the table that was left.
        using (CTerceiro terc = new CTerceiro(m_db))
        {
            // Only MExp is set on a new TerceiroRec; GetHndMExp looks up that code in the MExp
            // table and returns a handle holding the stored row.
            terc.Record = new TerceiroRec { MExp = 1 };
            Assert.Equal("Transportadora", terc.GetHndMExp().RecordLocal.Design);
        }
    }
}
