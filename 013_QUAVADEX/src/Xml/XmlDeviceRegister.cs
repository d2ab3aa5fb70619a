/*
 * Builds the XML request a device sends to register itself, and reads the replies to that request
 * and to a configuration request. Callers fill the public properties, call GetXML for the request
 * text, then pass the reply to ParseXMLRegister or ParseXMLCfg. Both return 0 on success and -1
 * otherwise, and leave any server error text in ErrMsg. ParseXMLRegister also stores the returned
 * Op value, which a later GetXML call includes when it is nonzero.
 */
using System;
using System.Text;
using RALTAREL.Util;
using System.Xml;

namespace QUAVADEX.Xml
{
    public class XmlDeviceRegister
    {
        public XmlDeviceRegister()
        {

        }
        public string DevID { get; set; }
        public int DevPlatform { get; set; }
        public string DevIP { get; set; }
        public UInt32 DevPort { get; set; }
        public double Lat { get; set; }
        public double Long { get; set; }
        public UInt64 Op { get; set; }
        /// <summary>
        /// Assigned only by error replies and never reset by a successful parse, so check the
        /// return code before reading it.
        /// </summary>
        public string ErrMsg { get; private set; }

        public StringBuilder GetXML()
        {
            StringBuilder str = new StringBuilder();

            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("root");
            xmlDoc.AppendChild(root);
            XmlElement device = xmlDoc.CreateElement("device");
            root.AppendChild(device);
            device.SetAttribute("ID", DevID);
            device.SetAttribute("Tp", "WCE");

            // Starts at 0, and each SetBitOn call turns on the bit for one flag; the result is
            // written as a decimal integer.
            UInt32 appFlag = 0;

            device.SetAttribute("AppID", string.Format("{0}", (ushort)PDARegistry.AppAttrib.PDA_INFO));

            // bitmanipulation
            BitManipulation.SetBitOn(ref appFlag, (UInt16)PDARegistry.AppInfoFlagDetail.NUM_CONECTION);  // registry counter 
            BitManipulation.SetBitOn(ref appFlag, (UInt16)PDARegistry.AppInfoFlagDetail.STATUSPDA);       // register in database
            BitManipulation.SetBitOn(ref appFlag, (UInt16)PDARegistry.AppInfoFlagDetail.CONFIG);          // get pda settings  

            device.SetAttribute("AppIDFlagDetail", string.Format("{0}", appFlag));


            // The Name attribute is left out when the registry name is null or empty.
            string devName = PDARegistry.DevName;
            if (!string.IsNullOrEmpty(devName))
            {
                device.SetAttribute("Name", devName);
            }

            // IP Address do Device 
            if (!string.IsNullOrEmpty(DevIP) && DevPort != 0)
            {
                // Written as IP, a colon, then the port, and only when both are set.
                device.SetAttribute("IPAddr", string.Format("{0}:{1}", DevIP, DevPort));
            }

            // GPS Device
            if (Lat != 0 || Long != 0)
            {
                // Invariant culture keeps the decimal separator a period whatever the device's
                // culture; both coordinates are left out when both are zero.
                device.SetAttribute("Lat", Lat.ToString(System.Globalization.CultureInfo.InvariantCulture));
                device.SetAttribute("Long", Long.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            if (Op != 0)
            {
                device.SetAttribute("Op", Op.ToString());
            }


            // The declaration is prepended by hand because xmlDoc holds no declaration node and
            // InnerXml returns only the elements.
            str.Append("<?xml version=\"1.0\" encoding=\"windows-1252\"?>");
            str.Append(xmlDoc.InnerXml);


            return str;
        }

        public int ParseXMLRegister(StringBuilder xml)
        {
            // Reset first so an error or failed reply does not leave an earlier Op in place.
            Op = 0;
            int rc = -1;
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver stops external resources from being fetched; malformed text makes
            // LoadXml throw, and nothing here catches it.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml.ToString());
            XmlElement root = xmlDoc.DocumentElement;

            if (root.Attributes.Count > 0)
            {
                if (root.Attributes["rc"] != null || root.Attributes["err"] != null)
                {
                    // An rc or err attribute marks an error reply: its text goes to ErrMsg and -1
                    // is returned.
                    ErrMsg = root.InnerText;
                }
                else if (root.Attributes["Op"] != null)
                {
                    try
                    {
                        // A value that is not a number or does not fit in UInt64 is swallowed,
                        // leaving Op at 0 while the result is still 0.
                        Op = Convert.ToUInt64(root.Attributes["Op"].Value);
                    }
                    catch { }

                    rc = 0;
                }
            }
            else
            {
                // A root with no attributes counts as success only in short form, e.g. "<root/>",
                // while "<root></root>" gives -1; a root with only other attributes also gives -1.
                if (root.IsEmpty)
                {
                    rc = 0;
                }
            }

            return rc;
        }



        public int ParseXMLCfg(StringBuilder xml)
        {
            int rc = -1;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml.ToString());
            XmlElement root = xmlDoc.DocumentElement;

            if (root.Attributes.Count > 0)
            {
                if (root.Attributes["rc"] != null || root.Attributes["err"] != null)
                {
                    // Same error test as ParseXMLRegister, returning -1 at once.
                    ErrMsg = root.InnerText;
                    return rc;
                }
            }

            // No case changes a value or the result, so any reply without rc or err returns 0.
            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    switch (node.Name)
                    {
                        case "Connect":
                            break;
                        case "Empresa":
                            break;
                        case "Terceiros":
                            break;
                        case "Artigos":
                            break;
                        case "Documentos":
                            break;
                        case "CCorrente":
                            break;
                        case "Utilizadores":
                            break;
                        case "SincDocStock":
                            break;
                        case "HistoricoDoc":
                            break;
                    }
                }
            }

            return 0;
        }


    }
}
