using System;
using System.Linq;
using System.Text;

using System.IO;
using System.Xml;

namespace TaltaNor.XML
{
    /// <summary>
    /// Holds either a reader over an XML string or a writer into strW, chosen once in the
    /// constructor. The other one stays null.
    /// </summary>
    public abstract class XmlBase
    {
        //interface physical layer that points to the database     
        protected TaltaNor.BD.BDGest m_db;
        
        //internal variables
        public int m_nrCharsXMLString = 1;
        protected XmlReader m_XmlReader;
        protected XmlWriter m_XmlWriter;

        public StringReader strR;
        public StringBuilder strW;



        //used in Download
        public static int Next = 0;
        /// <summary>
        /// Starts at 1 because it is the divisor of the download progress percentage.
        /// </summary>
        public static int NrRecs = 1;

        /// <summary>
        /// Static, so the transfer count and position are shared by every instance and kept between
        /// the batches of one download.
        /// </summary>
        public static int TransfNumber;
        public static int TransfNOfM;
        //used to print to screen
        public Action<int, string> HndPbar;

        private XmlWriterSettings settings;

        public XmlBase(TaltaNor.BD.BDGest db, string xmlDoc, bool isReader)
        {
            //1 - database interface
            m_db = db;

            if (isReader) //is XmlReader
            {
                //3 - the string that contains the xml that we're going to parse 
                strR = new StringReader(xmlDoc);
                // One ninetieth of the input length, never below 1. For example, 900 chars gives
                // 10 and 50 chars gives 1.
                this.m_nrCharsXMLString = Math.Max(xmlDoc.Length / 90, 1);

                try
                {
                    //4 - the interpreter of our xml 
                    m_XmlReader = XmlReader.Create(strR);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else  //is XmlWriter
            {
                settings = new XmlWriterSettings();
                
                settings.Indent = false; //make it false for internal server purposes
                // Output starts directly with the first element; no XML declaration is written.
                settings.OmitXmlDeclaration = true;

                strW = new StringBuilder();

                try
                {
                    m_XmlWriter = XmlWriter.Create(strW, settings);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            
        }

        public BD.BDGest Db
        {
            get { return m_db; }
            set { m_db = value; }
        }

        /// <summary>
        /// The base always returns 0; subclasses that override it supply their own result.
        /// </summary>
        public virtual int CheckXmlResponse(bool showErrMsg)
        {

            return 0;
        }
    }
}
