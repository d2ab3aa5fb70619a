/*
 * Reads the server's version reply, or writes the raw reply to a file, depending on the execution
 * mode. CheckResponse scans to the root element. When the root carries a versao attribute, its
 * text is stored in ResponseDescription and 0 is returned; an rc or err attribute instead becomes
 * the error text and -1 is returned. The progress bar is set to 50 at the start and to 100 in
 * finally, and the reader is closed on every path.
 */
using System;

namespace TI_PDA.Xml
{
    public class XmlVersaoBelsaVia
    {

        public class XmlReQuest:QUAVADEX.Xml.XmlRequestBase
        {
        };
  
        
        public class XmlResponse:QUAVADEX.Xml.XmlResponseBase
        {

            static class XmlTag
            {
                public const string Root = "root";
            }

            static class XmlAttr
            {
                public const string versao = "versao";
            }

            /// <summary>
            /// Only CheckResponse and Write2File are handled; any other mode fails an assertion and
            /// returns -1.
            /// </summary>
            public override int TransferData(System.IO.Stream strm, int cntlen)
            {
                Init();

                switch (m_ExecMode)
                {
                    case ExecMode.CheckResponse:
                        return CheckResponse(strm,cntlen);

                    case ExecMode.Write2File:
                        return Write2File(strm, cntlen);

                    default:
                        System.Diagnostics.Trace.Assert(false, "[TransferData] Modo de execução inválido.");
                        return -1;
                }
            }


            #region CheckResponse
            int CheckResponse(System.IO.Stream strm, int cntlen)
            {
                Length = cntlen;
                m_XmlReader = System.Xml.XmlReader.Create(strm, SetXmlReaderSettings());

                Action CloseXmlReader = delegate()
                {
                    if (m_XmlReader != null)
                    {
                        m_XmlReader.Close();
                        m_XmlReader = null;
                    }
                };

                try
                {
                    HndPbar(50, null);
                    do
                    {
                        if (!m_XmlReader.Read())
                            break;
                    } while (m_XmlReader.Name != RootTag);

                    if (m_XmlReader.Name != RootTag)
                    {
                        ErrMsg = "Raiz de documento inexistente.";
                        CloseXmlReader();
                        return -1;
                    }

                    // A root with no attributes, or with none of versao, rc or err, still returns
                    // 0 without setting ResponseDescription here.
                    if (m_XmlReader.HasAttributes)
                    {
                        // versao is checked first, so a root that carries both versao and err is
                        // treated as success.
                        if (m_XmlReader.MoveToAttribute(XmlAttr.versao))
                        {
                            ResponseDescription = m_XmlReader.ReadContentAsString();
                        }
                        else if (m_XmlReader.HasAttributes)
                        {
                            if (m_XmlReader.MoveToAttribute("rc") || m_XmlReader.MoveToAttribute("err"))
                            {
                                if (m_XmlReader.Name == "rc")
                                    ResponseCode = RespCode.RC;
                                else if (m_XmlReader.Name == "err")
                                    ResponseCode = RespCode.Err;

                                ErrMsg =
                                ResponseDescription = m_XmlReader.ReadOuterXml();
                                CloseXmlReader();
                                return -1;
                            }
                        }
                    }

                    return 0;
                }
                catch (Exception ex)
                {
                    // Unlike the rc/err case, an exception is also shown to the user in an error
                    // message box.
                    ErrMsg = ex.Message;
                    Msg.MsgBox.Err(ErrMsg);
                    return -1;

                }
                finally
                {
                    CloseXmlReader();
                    HndPbar(100, null);
                }
            }
            #endregion
        }
    }
}
