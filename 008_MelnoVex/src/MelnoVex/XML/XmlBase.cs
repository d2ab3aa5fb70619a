using System;
using System.Text;

using System.IO;
using System.Xml;

namespace MelnoVex.XML
{
    /// <summary>
    /// Holds either a reader over an XML string or a writer into strW, chosen once in the
    /// constructor (as TaltaNor.XML.XmlBase, on the inventory BDGest).
    /// </summary>
    public abstract class XmlBase
    {
        //interface physical layer that points to the database     
        protected MelnoVex.BD.BDGest m_db;

        //internal variables
        public int m_nrCharsXMLString = 1;
        protected int m_counter;
        protected XmlReader m_XmlReader;
        protected XmlWriter m_XmlWriter;

        public StringReader strR;
        public StringBuilder strW;

        //used in Download
        public static int Next = 0;
        public static int NrRecs = 1;
        public static int TransfNumber;
        public static int TransfNOfM;
        //used to print to screen
        public Action<int, string> HndPbar;

        public XmlBase(MelnoVex.BD.BDGest db, string xmlDoc, bool isReader)
        {
            m_db = db;

            if (isReader) //is XmlReader
            {
                strR = new StringReader(xmlDoc);
                this.m_nrCharsXMLString = Math.Max(xmlDoc.Length / 90, 1);
                m_XmlReader = XmlReader.Create(strR);
            }
            else  //is XmlWriter
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = false; //make it false for internal server purposes
                settings.OmitXmlDeclaration = true;
                strW = new StringBuilder();
                m_XmlWriter = XmlWriter.Create(strW, settings);
            }
        }
    }
}
