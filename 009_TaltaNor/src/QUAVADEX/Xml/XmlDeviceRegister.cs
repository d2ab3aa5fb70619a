/*
 * Builds the device-registration request XML sent to the server and parses the two kinds of server
 * reply: the registration answer and the configuration payload. GetXML reads the public
 * properties, which the caller fills in beforehand, and returns a hand-written XML declaration
 * followed by a root element holding one device element. ParseXMLRegister writes the server's Op
 * flags back into Op, and ParseXMLCfg hands each known child section of the reply to its own
 * parser object. Both parse methods record server error text in ErrMsg. An instance can be reused,
 * so a non-zero Op from a reply is sent again by the next GetXML, and ErrMsg keeps old error text
 * because nothing clears it.
 */
using System;
using QUAVADEX.Xml;
using System.Text;
using System.Xml;
using System.Globalization;
using TI_PDA.Util;
using RALTAREL.Util;

namespace QUAVADEX.Xml
{
    public class XmlDeviceRegister
    {
        public String DevID { get; set; }
        public Int32 DevPlatform { get; set; }
        public String DevIP { get; set; }
        public UInt32 DevPort { get; set; }
        public Double Lat { get; set; }
        public Double Long { get; set; }
        public UInt64 Op { get; set; }
        /// <summary>
        /// Set only by the two parse methods, from the root's inner text, when the reply root
        /// carries an rc or err attribute.
        /// </summary>
        public String ErrMsg { get; private set; }

        public StringBuilder GetXML()
        {
            StringBuilder xmlstr = new StringBuilder();
            XmlDocument xmldoc = new XmlDocument();
            XmlElement xerootnode = xmldoc.CreateElement("root");

            xmldoc.AppendChild(xerootnode);

            XmlElement xerootnode1 = xmldoc.CreateElement("device");
            xerootnode.AppendChild(xerootnode1);

            xerootnode1.SetAttribute("ID", this.DevID);
            xerootnode1.SetAttribute("Tp", "WCE");

            // Starts at 0 and is passed by ref so the bit call can change it before it is written
            // out as the decimal AppIDFlagDetail value.
            UInt32 aff_flagdetail = 0;

            xerootnode1.SetAttribute("AppID", String.Format("{0}", (UInt16)BIZ_MessageManag.PDAAppID.RECOLHA));

            BitManipulation.SetBitOn(ref aff_flagdetail, (UInt16)App_XMLMessages.RegisterAppFlag.FLAGDETAIL);

            xerootnode1.SetAttribute("AppIDFlagDetail", String.Format("{0}", aff_flagdetail));

            String ret_str;
            ret_str = PDARegistry.GetDeviceName(false);
            if (!string.IsNullOrEmpty(ret_str))
            {
                xerootnode1.SetAttribute("Name", ret_str);
            }

            // The address is sent only when both parts are present, joined as IP:port; an empty IP
            // or port 0 drops the attribute entirely.
            if (!String.IsNullOrEmpty(this.DevIP) && this.DevPort != 0)
            {
                xerootnode1.SetAttribute("IPAddr", String.Format("{0}:{1}", this.DevIP, this.DevPort));
            }

            // Location is omitted only when both values are exactly zero. Lat 0 with a non-zero
            // Long is still sent. ToString uses the invariant culture's decimal separator.
            if (Lat != 0 || Long != 0)
            {
                xerootnode1.SetAttribute("Lat", Lat.ToString(CultureInfo.InvariantCulture));
                xerootnode1.SetAttribute("Long", Long.ToString(CultureInfo.InvariantCulture));
            }

            // Op is non-zero only if the caller set it or an earlier ParseXMLRegister left it.
            if (Op != 0)
            {
                xerootnode1.SetAttribute("Op", Op.ToString());
            }

            // The XmlDocument has no declaration node, so InnerXml lacks one and it is prepended
            // by hand; the declared encoding has to match how the caller turns this string into
            // bytes.
            xmlstr.Append("<?xml version=\"1.0\" encoding=\"windows-1252\"?>");
            xmlstr.Append(xmldoc.InnerXml);

            return xmlstr;
        }

        public Int32 ParseXMLRegister(StringBuilder xml)
        {
            // Op is cleared first, so a reply without a parsable Op leaves 0 rather than the
            // previous flags.
            this.Op = 0;
            Int32 ret = -1;
            
            XmlDocument xmlresp = new XmlDocument();

            // LoadXml throws on malformed text; that exception is not caught here and reaches the
            // caller.
            xmlresp.LoadXml(xml.ToString());

            XmlElement root = xmlresp.DocumentElement;

            // The method returns 0 only when the root has an Op attribute, or has no attributes
            // and is an empty element such as <root/>. A root with rc or err sets ErrMsg and
            // returns -1. Any other shape also returns -1, for example attributes without Op, or a
            // bare root with child content.
            if (root.Attributes.Count > 0)
            {
                if ((root.Attributes["rc"] != null) || (root.Attributes["err"]) != null)
                {
                    ErrMsg = root.InnerText;
                }
                else if (root.Attributes["Op"] != null)
                {
                    // A value that is not a valid unsigned 64-bit number is swallowed, leaving Op
                    // at 0 while the method still returns 0.
                    try
                    {
                        this.Op = Convert.ToUInt64(root.Attributes["Op"].Value);
                    }
                    catch
                    {
                    }
                    ret = 0;
                }
            }
            else if (root.IsEmpty == true)
            {
                ret = 0;
            }
            return ret;
        }

        
        /// <summary>
        /// Returns -1 only when the root carries rc or err. Otherwise it returns 0 whatever the
        /// section parsers returned, since their results go into ret and are not used again.
        /// </summary>
        public Int32 ParseXMLCfg(StringBuilder xml)
        {
            Int32 ret = -1;
            XmlDocument xmlresp = new XmlDocument();

            xmlresp.LoadXml(xml.ToString());

            XmlElement root = xmlresp.DocumentElement;

            if (root.Attributes.Count > 0)
            {
                if ((root.Attributes["rc"] != null) || (root.Attributes["err"]) != null)
                {
                    ErrMsg = root.InnerText;
                    return ret;
                }
            }

            String nodename;

            // Only element children are dispatched. Text, comments and unknown element names pass
            // with nothing done, and Connect is recognised but ignored.
            foreach (XmlNode node in (root).ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                nodename = node.Name;

                switch (nodename)
                {
                    case "Connect":
                    break;

                    case "Empresa":
                        {
                            Companies comp = new Companies();

                            ret = comp.ParseXMLContent(node);
                        }
                    break;

                    case "Terceiros":
                        {
                            Clients client = new Clients();

                            ret = client.ParseXMLContent(node);
                        }
                    break;

                    case "Artigos":
                        {
                            Articles article = new Articles();

                            ret = article.ParseXMLContent(node);
                        }
                    break;

                    case "Documentos":
                        {
                            Documents doc = new Documents();

                            ret = doc.ParseXMLContent(node);
                        }
                    break;


                    case "CCorrente":
                        {
                            CurrentAccounts curr_acnt = new CurrentAccounts();

                            ret = curr_acnt.ParseXMLContent(node);
                        }
                    break;


                    case "Utilizadores":
                        {
                            Users users = new Users();

                            ret = users.ParseXMLContent(node);
                        }
                    break;

                    // SincDocStock and HistoricoDoc are both handled by DocumentDescriptor, each
                    // with a fresh instance.
                    case "SincDocStock":
                        {
                            DocumentDescriptor doc_dsc = new DocumentDescriptor();

                            ret = doc_dsc.ParseXMLContent(node);
                        }
                    break;

                    case "HistoricoDoc":
                        {
                            DocumentDescriptor doc_dsc = new DocumentDescriptor();

                            ret = doc_dsc.ParseXMLContent(node);
                        }
                    break;
                    }
                }
            return 0;
        }
    }
}
