// Stands in for the back-office HTTP/XML server that the handheld programs sync with (not in the repo).
// Start: mono BackOffice.exe <address> <port> <datafolder>   (address 127.0.0.1)
// GET /login (or /logdebug) answers the challenge in the "digest" header; any answer is accepted. When
// <datafolder>/Users.xml lists the known users (<root><user name="..."/></root>), other names are refused (401).
// The device-licence registrations (sales/RegisterMobileDev, ArtConn/RegisterMobileDev, Picking/RegistDevID) are the
// licence check: they are always refused, whatever is sent, and nothing makes them accept.
// POST /<service> sends rows of a table held in <datafolder>/<Table>.xml or keeps what it receives there.
// The clients read any rc/err attribute on the reply root as an error, so a success carries none and an
// error is <root rc="-1">text</root>; a path no client calls gets 503 (the clients' "service unavailable").
// Text is read and written in Encoding.Default, as the clients do, and replies carry no XML declaration.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace BackOffice
{
    /// <summary>What a service does with its table.</summary>
    public enum Mode { Send, Store, Both, Clear, Query, Refuse }

    /// <summary>One service path and the table behind it.</summary>
    public class Service
    {
        public string Path, Table, Rec, Key, Filter, Reply;
        public Mode Mode;
        public Service(string path, Mode mode, string table, string rec = null, string key = null, string filter = null, string reply = null)
        {
            Path = path; Mode = mode; Table = table; Rec = rec; Key = key; Filter = filter; Reply = reply;
        }
    }

    public class Program
    {
        // Rec: the record element paged (Send) or kept (Store); rows are the file root's children when null.
        // Key: a kept record replaces the rows with the same value of this attribute.
        // Filter "reqAttr=rowAttr,...": only rows whose rowAttr is one of the ';' values of the request's reqAttr;
        // the reply root repeats the request's value (the series of a consolidation is read there).
        // Reply: element placed in the <root/> answer to a kept record, for clients that look for it.
        // Both: a request with child elements is kept, one without is answered with rows.
        public static readonly Service[] Services =
        {
            new Service("Sales/SendSkuList", Mode.Send, "Artigos", "SKU"),
            new Service("Sales/SendSkuStock", Mode.Send, "Stock", "SKU"),
            new Service("Sales/SendSkuGroupList", Mode.Send, "GruposArt"),
            new Service("Sales/SendTabCPag", Mode.Send, "CPag", "rec"),
            new Service("Sales/SendTabMExp", Mode.Send, "MExp", "rec"),
            new Service("Sales/SendTabMPag", Mode.Send, "MPag", "rec"),
            new Service("Sales/SendTerList", Mode.Send, "Terceiros", "TER"),
            new Service("Sales/SendEncPend", Mode.Send, "EncPend"),
            new Service("Sales/SendListDoc", Mode.Send, "ListDoc", "DOC", null, "DocID=DocID"),
            new Service("Sales/GetListDoc", Mode.Send, "ListDoc", "DOC", null, "DocID=DocID"),
            new Service("Sales/SendLastSign", Mode.Send, "LastSign", "LastSign", null, "TpDoc=TpDoc"),
            new Service("Sales/SendMatDscnt", Mode.Send, "MatDscnt", "rec"),
            new Service("Sales/SendNegccAC", Mode.Send, "NegccAC", "rec"),
            new Service("Sales/SendListCCorrente", Mode.Send, "CCorrente", "rec"),
            new Service("Sales/SendTabCDUs", Mode.Send, "CDU", "rec"),
            new Service("Sales/SendTabEnumDiv", Mode.Send, "EnumDiv"),
            new Service("Sales/SendTabTipoSituacao", Mode.Send, "TipoSituacao", "rec"),
            new Service("Sales/SendVersaoBelsaVia", Mode.Send, "Versao"),
            new Service("Sales/SendTabMotReg", Mode.Send, "MotReg", "rec"),
            new Service("Sales/SendOnlineQry", Mode.Send, "OnlineQry", "rec"),
            new Service("Queries/Query", Mode.Query, null),
            new Service("sales/GetMobileDevCfgs", Mode.Send, "DevCfgs"),
            new Service("sales/SendTabFormulaMovimentacao", Mode.Send, "FormulaMovimentacao", "rec"),
            new Service("sales/GetTpDocFlag", Mode.Send, "TpDocFlag"),
            new Service("sales/GetATCodTransporte", Mode.Send, "ATCodTransporte", "rec", null, "DocID=DocID"),
            new Service("sales/ConsolidacaoDoc", Mode.Send, "ConsolidacaoDoc", "rec", null, "TpDoc=TpDoc,ListNrdDoc=NrDoc"),
            new Service("sales/ConsolidacaoCCorrente", Mode.Send, "ConsolidacaoCCorrente", "rec", null, "TpDoc=TpDoc,ListNrdDoc=NrDoc"),
            new Service("sales/SyncListaClientes", Mode.Both, "ListaClientes", "Tbl", "id", "Imp=id"),
            new Service("Picking/SendSkuList", Mode.Send, "PickArtigos", "SKU"),
            new Service("Picking/SendInvItems", Mode.Send, "InvItems", null, null, "InvNr=InvNr"),
            new Service("DocFch/DocInsert", Mode.Store, "DocFch", null, null, null, "document"),
            new Service("DocFch/DocDelete", Mode.Store, "DocDelete", null, null, null, "document"),
            new Service("DocFch/DocForceR", Mode.Store, "DocForceR"),
            new Service("CtaLan/CCUpdate", Mode.Store, "CtaLan", null, null, null, "docum"),
            new Service("sales/CreateCliente", Mode.Store, "Clientes", null, null, null, "docum"),
            new Service("sales/SendLogNotificacoes", Mode.Store, "LogNotificacoes"),
            new Service("sales/Inventario2Doc", Mode.Store, "Inventario2Doc"),
            new Service("sales/CleanInvent2Doc", Mode.Clear, "Inventario2Doc"),
            new Service("Picking/RecvPickList", Mode.Store, "PickList", null, null, null, "document"),
            new Service("Picking/RecvInvCount", Mode.Store, "InvCount"),
            new Service("sales/RegisterMobileDev", Mode.Refuse, null),
            new Service("ArtConn/RegisterMobileDev", Mode.Refuse, null),
            new Service("Sales/RegisterPDA", Mode.Store, "Devices", "device", "ID"),
            new Service("Picking/RegistDevID", Mode.Refuse, null),
        };

        static readonly object Lock = new object();
        static readonly Random Rnd = new Random();
        static string Folder;

        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("uso: BackOffice.exe <endereço> <porta> <pasta de dados>");
                return 2;
            }
            Folder = args[2];
            Directory.CreateDirectory(Folder);
            HttpListener http = new HttpListener();
            http.Prefixes.Add(string.Format("http://{0}:{1}/", args[0], args[1]));
            http.Start();
            Console.WriteLine("BackOffice em http://{0}:{1}/ com dados em {2}", args[0], args[1], Folder);
            while (http.IsListening)
            {
                HttpListenerContext ctx = http.GetContext();
                System.Threading.ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
            return 0;
        }

        static void Serve(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath.Trim('/');
            int status = 200;
            string reply;
            try
            {
                string body;
                using (StreamReader rd = new StreamReader(ctx.Request.InputStream, Encoding.Default))
                    body = rd.ReadToEnd();
                if (ctx.Request.HttpMethod == "GET" && (Same(path, "login") || Same(path, "logdebug")))
                {
                    // sign-in is not rebuilt: a known name gets the challenge and any answer is accepted
                    if (KnownUser(ctx.Request.Headers["name"]))
                        ctx.Response.AddHeader("digest", Rnd.Next().ToString("x8") + Rnd.Next().ToString("x8"));
                    else
                        status = 401;
                    reply = "";
                }
                else
                {
                    Service svc = Services.FirstOrDefault(s => Same(s.Path, path));
                    if (svc == null && path != "")
                    {
                        status = 503;
                        reply = "<root rc=\"-1\">Serviço indisponível</root>";
                    }
                    else lock (Lock)
                        reply = svc == null ? "<root/>" : Answer(svc, body);
                }
            }
            catch (Exception e)
            {
                reply = "<root rc=\"-1\">" + Esc(e.Message) + "</root>";
            }
            byte[] data = Encoding.Default.GetBytes(reply);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
            Console.WriteLine("{0} /{1} -> {2} bytes", ctx.Request.HttpMethod, path, data.Length);
        }

        static bool KnownUser(string name)
        {
            if (!File.Exists(Path.Combine(Folder, "Users.xml"))) return true;
            lock (Lock)
                return Load("Users").DocumentElement.SelectNodes("user").Cast<XmlElement>().Any(u => u.GetAttribute("name") == name);
        }

        static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        static string Esc(string s)
        {
            return System.Security.SecurityElement.Escape(s);
        }

        /// <summary>Computes the answer of a service from its table, changing the table where it receives.</summary>
        public static string Answer(Service svc, string body)
        {
            switch (svc.Mode)
            {
                case Mode.Store: return Store(svc, body);
                case Mode.Clear:
                    XmlDocument t = Load(svc.Table);
                    t.DocumentElement.RemoveAll();
                    Save(svc.Table, t);
                    return "<root/>";
                case Mode.Query: return Query(body);
                case Mode.Refuse: return "<root rc=\"-1\">Licença não registada no servidor</root>";
                case Mode.Both:
                    XmlDocument req = Parse(body);
                    if (req != null && req.DocumentElement.SelectNodes("*").Count > 0)
                        return Store(svc, body);
                    return Send(svc, body);
                default: return Send(svc, body);
            }
        }

        /// <summary>The table file as an XML document, an empty &lt;root/&gt; when it does not exist.</summary>
        static XmlDocument Load(string table)
        {
            XmlDocument doc = new XmlDocument();
            string file = Path.Combine(Folder, table + ".xml");
            if (File.Exists(file)) doc.Load(file);
            else doc.LoadXml("<root/>");
            return doc;
        }

        static void Save(string table, XmlDocument doc)
        {
            doc.Save(Path.Combine(Folder, table + ".xml"));
        }

        /// <summary>The request as XML; attribute values some clients leave unquoted are quoted first.</summary>
        static XmlDocument Parse(string body)
        {
            XmlDocument doc = new XmlDocument();
            try { doc.LoadXml(body); }
            catch (XmlException)
            {
                try { doc.LoadXml(Regex.Replace(body, @"(\s[\w.]+)=([^\s'""<>]+?)(?=\s|/?>)", "$1=\"$2\"")); }
                catch (XmlException) { return null; }
            }
            return doc;
        }

        /// <summary>Attributes of the request's first element, read loosely (some clients leave values unquoted).</summary>
        static Dictionary<string, string> ReqAttrs(string body)
        {
            Dictionary<string, string> at = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            Match tag = Regex.Match(body ?? "", @"<(?![?!])[^\s/>]+([^>]*)>");
            foreach (Match m in Regex.Matches(tag.Groups[1].Value, @"([\w.]+)\s*=\s*(?:'([^']*)'|""([^""]*)""|([^\s'""]+?)(?=\s|/?$))"))
                at[m.Groups[1].Value] = m.Groups[2].Value + m.Groups[3].Value + m.Groups[4].Value;
            return at;
        }

        static int Int(Dictionary<string, string> at, string name)
        {
            string v; int n;
            return at.TryGetValue(name, out v) && int.TryParse(v, out n) && n > 0 ? n : 0;
        }

        /// <summary>
        /// Rows of the table after the request's filter, one page from Next (row index) of NrRecs rows;
        /// the root carries NrRecs (rows in the page), Total and, while rows remain, Next.
        /// </summary>
        static string Send(Service svc, string body)
        {
            Dictionary<string, string> req = ReqAttrs(body);
            XmlDocument doc = Load(svc.Table);
            XmlElement root = doc.DocumentElement;
            List<XmlElement> rows = Rows(root, svc.Rec);
            List<XmlElement> parents = rows.Select(r => (XmlElement)r.ParentNode).Distinct().ToList();
            foreach (string[] f in (svc.Filter ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(f => f.Split('=')))
            {
                string want;
                if (!req.TryGetValue(f[0], out want) || want == "") continue;
                root.SetAttribute(f[0], want);
                string[] vals = want.Split(';');
                foreach (XmlElement r in rows.Where(r => !vals.Contains(r.GetAttribute(f[1]))).ToList())
                {
                    r.ParentNode.RemoveChild(r);
                    rows.Remove(r);
                }
            }
            int total = rows.Count, next = Int(req, "Next"), size = Int(req, "NrRecs");
            // a client that asks no page size (NrRecs) gets the table's PageSize rows at a time, else all
            if (size == 0 && !int.TryParse(root.GetAttribute("PageSize"), out size)) size = total;
            root.RemoveAttribute("PageSize");
            for (int i = 0; i < total; i++)
                if (i < next || i >= next + size) rows[i].ParentNode.RemoveChild(rows[i]);
            int count = Math.Max(0, Math.Min(size, total - next));
            foreach (XmlElement c in parents.Where(c => c != root && c.HasAttribute("NrRecs")))
                c.SetAttribute("NrRecs", Rows(c, svc.Rec).Count.ToString());
            if (total > 0)
            {
                root.SetAttribute("NrRecs", count.ToString());
                root.SetAttribute("Total", total.ToString());
                if (next + size < total) root.SetAttribute("Next", (next + size).ToString());
            }
            if (!root.HasChildNodes) root.IsEmpty = true;
            return root.OuterXml;
        }

        static List<XmlElement> Rows(XmlElement under, string rec)
        {
            // a record's own parts may use the same name (rec inside rec): only the outer ones count
            XmlNodeList l = under.SelectNodes(rec == null ? "*" : string.Format(".//{0}[not(ancestor::{0})]", rec));
            return l.Cast<XmlElement>().ToList();
        }

        /// <summary>
        /// Keeps the received records (the Rec elements, else the whole request) in the table;
        /// rows with the same Key are replaced.
        /// </summary>
        static string Store(Service svc, string body)
        {
            XmlDocument req = Parse(body);
            if (req == null)
                return "<root rc=\"-1\">XML inválido</root>";
            XmlDocument doc = Load(svc.Table);
            XmlElement root = doc.DocumentElement;
            List<XmlElement> recs = svc.Rec == null ? new List<XmlElement> { req.DocumentElement } : Rows(req.DocumentElement, svc.Rec);
            foreach (XmlElement r in recs)
            {
                if (svc.Key != null)
                    foreach (XmlElement old in Rows(root, r.Name).Where(o => o.GetAttribute(svc.Key) == r.GetAttribute(svc.Key)))
                        old.ParentNode.RemoveChild(old);
                root.AppendChild(doc.ImportNode(r, true));
            }
            Save(svc.Table, doc);
            int n = root.SelectNodes("*").Count;
            return svc.Reply == null ? "<root/>" : string.Format("<root><{0} docID=\"{1}\"/></root>", svc.Reply, n);
        }

        /// <summary>
        /// Runs an online query: its text (from the OnlineQry table, arguments already put in by the
        /// client) is "SELECT columns FROM Table [WHERE attr=value AND ...]". The matching rows come back as
        /// &lt;record&gt; elements with each attribute as a child element, the form the query screen reads.
        /// </summary>
        static string Query(string body)
        {
            string text = Regex.Replace((body ?? "").Trim(), @"^SELECT\s.*?\sFROM\s|\s(WHERE|AND)\s", " ", RegexOptions.IgnoreCase).Replace("'", "");
            string[] parts = text.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || !File.Exists(Path.Combine(Folder, parts[0] + ".xml")))
                return "<root rc=\"-1\">Consulta desconhecida</root>";
            XmlDocument doc = Load(parts[0]);
            StringBuilder sb = new StringBuilder("<root>");
            string[][] conds = parts.Skip(1).Select(p => p.Split(new[] { '=' }, 2)).ToArray();
            // without conditions the rows are the table's; with them, any element of it that meets them
            foreach (XmlElement r in doc.DocumentElement.SelectNodes(conds.Length == 0 ? "*" : ".//*"))
            {
                if (!conds.All(p => p.Length == 2 && r.GetAttribute(p[0]) == p[1])) continue;
                sb.Append("<record>");
                foreach (XmlAttribute a in r.Attributes)
                    sb.AppendFormat("<{0}>{1}</{0}>", a.Name, Esc(a.Value));
                sb.Append(r.InnerXml + "</record>");
            }
            return sb.Append("</root>").ToString();
        }
    }
}
