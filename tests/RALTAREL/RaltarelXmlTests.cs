extern alias RALTAREL012;
using System;
using System.IO;
using System.Text;
using System.Xml;
using RALTAREL012::RALTAREL.BD;
using RALTAREL012::RALTAREL.BD.TBL;
using RALTAREL012::RALTAREL.Globals;
using RALTAREL012::RALTAREL.Xml;
using Xunit;

// 012's XmlRequest / XmlResponse (RALTAREL.Xml.XmlBase.cs): a request written with the library's
// writer, a reply read back through ReadData into TBL_MExp, and the reply checks of XmlResponse.
public class RaltarelXmlTests : IDisposable
{
    // The shape of the sync classes built on 012 (013's Xml/XmlMExp.cs): a request naming the
    // table, a reply whose <MExp> rows are written through the table's record set.
    class MExpRequest : XmlRequest
    {
        public MExpRequest() : base((DBObj)null)
        {
            m_XmlWriter.WriteStartElement(RootTag);
            m_XmlWriter.WriteElementString("TAB", "MExp");
            m_XmlWriter.WriteEndElement();
            Close();
        }
    }

    class MExpResponse : XmlResponse
    {
        public MExpResponse(DBObj db) : base(db) { }

        protected override int Write2DataBase(Stream strm, int cntlen)
        {
            m_status = OK;
            m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());
            using (MExpRecSet rs = new MExpRecSet(m_db, MExp.Key.PK))
            {
                while (m_XmlReader.ReadToFollowing("MExp"))
                {
                    rs.Record = new MExpRec { MExp = short.Parse(m_XmlReader.GetAttribute("id")), Design = m_XmlReader.GetAttribute("nm") };
                    if (!rs.Insert()) { m_status = EXCEPTIONINT; m_lastExceptionMessage = rs.GetLastError(); break; }
                }
            }
            Close();
            return m_status;
        }
    }

    class Reply : XmlResponse { }

    readonly string m_dir = Path.Combine(Path.GetTempPath(), "raltarel012x_" + Guid.NewGuid().ToString("N"));

    public void Dispose()
    {
        try { Directory.Delete(m_dir, true); } catch (IOException) { }
    }

    [Fact]
    public void RequestBuiltAndReplyWrittenToTable()
    {
        MExpRequest req = new MExpRequest();
        Assert.Equal("<root><TAB>MExp</TAB></root>", req.XML.ToString());
        MemoryStream sent = new MemoryStream();
        req.SendData(sent);
        Assert.Equal(req.Length, (int)sent.Length);

        using (DBObj db = new DBObj(Path.Combine(m_dir, "x.sdf")))
        {
            Assert.True(db.CreateDB());
            db.OpenConnection();
            Assert.True(new MExp(db).CreateTable());

            MExpResponse resp = new MExpResponse(db);
            int rc = resp.ReadData(new StringBuilder("<root><MExp id=\"1\" nm=\"Correio\"/><MExp id=\"2\" nm=\"Transportadora\"/></root>"), 0);
            Assert.Equal(Constants.OK, rc);

            using (MExpRecSet rs = new MExpRecSet(db, MExp.Key.PK))
            {
                Assert.True(rs.Get((short)2));
                Assert.Equal("Transportadora", rs.Record.Design);
            }
            db.CloseConnection();
        }
    }

    [Fact]
    public void ReplyWithOtherRootIsNoRoot()
    {
        Reply r = new Reply();
        int rc = r.ReadData(new StringBuilder("<?xml version=\"1.0\"?><html><body>Not Found</body></html>"), 0);
        Assert.Equal(Constants.NOROOT, rc);
        Assert.Equal("Raiz inexistente.", r.GetLastError());
    }

    [Fact]
    public void ReplyCarryingServerErrorKeepsItAsMessage()
    {
        Reply r = new Reply();
        int rc = r.ReadData(new StringBuilder("<root rc=\"-3\" err=\"Licença inválida\"/>"), 0);
        Assert.Equal(Constants.EXCDATABASE, rc);
        Assert.Contains("Licença inválida", r.GetLastError());
    }
}
