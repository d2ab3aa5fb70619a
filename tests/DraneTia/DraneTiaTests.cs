using System;
using System.Reflection;
using System.Windows.Forms;
using DraneTia.Ctrl;
using DraneTia.Forms;
using QUAVADEX.BD;
using QUAVADEX.BD.TBL;
using QUAVADEX.Forms;
using QUAVADEX.Security;
using TI_PDA.BD.TBL;
using Xunit;

namespace Enterprise.Tests.DraneTia
{
    /// <summary>
    /// DraneTia's local jobs through its own classes and screens (Xvfb), each on a database of its own.
    /// </summary>
    [Collection("DraneTia")]
    public class DraneTiaTests
    {
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        [Fact]
        public void WrongPasswordIsRefusedAtLoginAndTheFirstAccountEnters()
        {
            using (DraneTiaEnv env = new DraneTiaEnv(false))
            using (Form_Inicial frm = new Form_Inicial(IntPtr.Zero))
            {
                Assert.True(frm.InitApp(), frm.ErrMsg);
                Assert.False(frm.Login("Admin", "errada"));
                Assert.Equal("Palavra passe errada.", frm.ErrMsg);
                Assert.False(global::DraneTia.Program.LoginOK);

                Assert.True(frm.Login("Admin", "admin"), frm.ErrMsg);
                Assert.True(global::DraneTia.Program.LoginOK);
                frm.Close();
                global::DraneTia.Program.m_Db.Dispose();
            }
        }

        [Fact]
        public void CustomerCreatedOnTheCardIsFoundBySearch()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                using (Form_Terceiros_Edit card = new Form_Terceiros_Edit())
                {
                    card.Context = Form_Base.Ctx.New;
                    card.Show();
                    CtrlFichaCli ficha = Field<CtrlFichaCli>(card, "m_CtrlFichaCli");
                    Field<Resco.Controls.DetailView.ItemTextBox>(ficha, "m_iName").Text = "Padaria Central";
                    Assert.True(ficha.Gravar());
                    card.Close();
                }

                using (Form_Terceiros list = new Form_Terceiros(Form_Base.Ctx.Pick))
                {
                    list.Show();
                    CtrlListCli ctrl = Field<CtrlListCli>(list, "m_CtrlListCli");
                    Field<Control>(ctrl, "m_TbFilter").Text = "Central";
                    Call(ctrl, "Search");
                    Resco.Controls.AdvancedList.AdvancedList advList = Field<Resco.Controls.AdvancedList.AdvancedList>(ctrl, "m_advList");
                    Assert.Equal(1, advList.DataRows.Count);
                    Assert.Equal("Padaria Central", advList.DataRows[0]["Nome"]);
                    list.Close();
                }
            }
        }

        [Fact]
        public void InvoiceWithTwoLinesIsSavedWithItsTotalAndTakesTheStock()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                BD_Base db = env.Db;
                const long V001 = 4097;
                using (DocTpDoc tp = new DocTpDoc(db))
                {
                    tp.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);
                    TBLTpDoc.Record r = tp.Create();
                    r.TpDoc = V001;
                    r.Design = "Fatura";
                    Assert.NotNull(tp.Insert());
                }
                long aiTerc;
                using (DocTerc terc = new DocTerc(db))
                {
                    terc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc);
                    TBLTerc.Record r = terc.Create();
                    r.Nome = "Cliente";
                    Assert.NotNull(r = terc.Insert(true));
                    aiTerc = r.AI_Terc;
                }
                using (DocArt art = new DocArt(db))
                {
                    art.Load(DocBase.TIndex.TBLArt_PK_AI_Art);
                    foreach (var a in new[] { new { Cod = "A1", Prc = 2.50m }, new { Cod = "B2", Prc = 10m } })
                    {
                        TBLArt.Record r = art.Create();
                        r.CodArt = a.Cod;
                        r.Design = "Artigo " + a.Cod;
                        r.Preco0 = a.Prc;
                        r.TxIVA = 23;
                        r.Qtd = 100;
                        r.QtdLog = 0;
                        Assert.NotNull(art.Insert(true));
                    }
                }

                using (DocHdr hdr = new DocHdr(db))
                {
                    hdr.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc);
                    TBLDocHdr.Record h = hdr.Create();
                    h.AI_Terc = aiTerc;
                    h.TpDoc = V001;
                    h.NrArm = 1;
                    h.DtDocum = 20261213;
                    h.NrDoc = hdr.GenerateNrDoc(V001);
                    Assert.NotNull(h = hdr.Insert());
                    using (DocLan lan = new DocLan(db, hdr, h, hdr.TercRecord))
                    {
                        lan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, new object[] { h.AI_Doc }, new object[] { h.AI_Doc });
                        TBLDocLan.Record l = lan.Create("A1");
                        l.Qtd = 4;
                        lan.GetPrecoValido(l);
                        Assert.NotNull(lan.Insert(true));
                        l = lan.Create("B2");
                        l.Qtd = 1;
                        lan.GetPrecoValido(l);
                        Assert.NotNull(lan.Insert(true));
                    }
                    h = hdr.CalcTotal();
                    Assert.Equal(20m, h.TotBruto);
                    Assert.Equal(24.60m, h.TotDoc);
                    Assert.NotNull(hdr.Update());
                }

                Assert.Equal(96m, db.ExecuteScalar<decimal>("SELECT Qtd FROM TBL_Art WHERE CodArt='A1'"));
                Assert.Equal(99m, db.ExecuteScalar<decimal>("SELECT Qtd FROM TBL_Art WHERE CodArt='B2'"));
                Assert.Equal(2, db.ExecuteScalar<int>("SELECT COUNT(*) FROM TBL_DocLan"));
            }
        }
    
        [Fact]
        public void ReceiptSettlesTheOpenDocument()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                BD_Base db = env.Db;
                const long A001 = 1025, B001 = 2049;
                using (DocTpDocPoc poc = new DocTpDocPoc(db))
                {
                    poc.Load(DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc);
                    TBLTpDocPoc.Record p = poc.Create();
                    p.TpDocPoc = A001;
                    p.Design = "Faturas";
                    Assert.NotNull(poc.Insert());
                    p = poc.Create();
                    p.TpDocPoc = B001;
                    p.Design = "Recibos";
                    Assert.NotNull(poc.Insert());
                }
                long aiFat;
                using (DocCtaLan cc = new DocCtaLan(db, DocCtaLan.Contex.User))
                {
                    cc.Load(DocBase.TIndex.TBLCtaLan_PK_AI_CtLan);
                    TBLCtaLan.Record fat = NewEntry(cc, A001, 24.60m);
                    Assert.NotNull(fat = cc.Insert());
                    aiFat = fat.AI_Lct;

                    TBLCtaLan.Record rec = NewEntry(cc, B001, 24.60m);
                    Assert.NotNull(cc.Insert());
                    decimal rest = 0;
                    Assert.Equal(0, cc.RelacionaDocumento(aiFat, ref rest, false));
                    Assert.True(cc.EstaSaldado());
                }
                Assert.Equal(0m, db.ExecuteScalar<decimal>("SELECT SaldoDoc FROM TBL_CtaLan WHERE TpDocPoc=1025"));
                Assert.Equal((short)1, db.ExecuteScalar<short>("SELECT DocSaldado FROM TBL_CtaLan WHERE TpDocPoc=1025"));
            }
        }

        [Fact]
        public void AdminAddsAUserWhoseNewPasswordReplacesTheOld()
        {
            using (DraneTiaEnv env = new DraneTiaEnv())
            {
                UsrLogIn login = new UsrLogIn(env.Db);
                TBLUsers.RecordEx admin = login.Login("Admin", "admin");
                UsrManager mgr = new UsrManager(env.Db, admin);
                Assert.True(mgr.CreateUser("joao", "pw1", "pw1", 1, 0, 0), mgr.ErrMsg);
                mgr.Close();

                TBLUsers.RecordEx joao = login.Login("joao", "pw1");
                Assert.NotNull(joao);
                Assert.True(joao.CanAccessTabDocumentos());
                Assert.False(joao.CanAccessTabArtigos());
                mgr = new UsrManager(env.Db, joao);
                Assert.True(mgr.ChangePwd("pw1", "pw2", "pw2"), mgr.ErrMsg);
                Assert.False(mgr.CreateUser("maria", "x", "x", 0, 0, 0));
                mgr.Close();
                Assert.Null(login.Login("joao", "pw1"));
                Assert.NotNull(login.Login("joao", "pw2"));
            }
        }

        static TBLCtaLan.Record NewEntry(DocCtaLan cc, long tpDocPoc, decimal val)
        {
            TBLCtaLan.Record r = cc.Create();
            r.TpDocPoc = tpDocPoc;
            r.NrDoc = cc.GenerateNrDoc(tpDocPoc);
            r.AI_Terc = -1;
            r.DtLct = 20261213;
            r.DtLimite = 20261213;
            r.ValLct = val;
            r.SaldoDoc = val;
            r.Obs = "";
            r.Ref = "";
            return r;
        }
    }
}
