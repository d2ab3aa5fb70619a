using System;
using System.Xml;

using RALTAREL.DB;

namespace RALTAREL.Xml
{
	public class XmlVersaoBelsaVia
	{
		#region Constructor
		public XmlVersaoBelsaVia(){}
		#endregion Constructor
	
		/// <summary>
		/// Class that populates a requet to the belsaVia ws.
		/// </summary>
		public class Request : XmlRequest
		{
			#region Constructor
			public Request()
			{}
			#endregion Constructor
		}

		public class Response : XmlResponse
		{
			#region Constructor
			public Response()
			{
				RootTag = XmlTag.Root;
			}
			#endregion Constructor
		
			#region Methods
			/// <summary>
			/// Version checking checking.
			/// </summary>
			/// <param name="strm">Xml stream.</param>
			/// <param name="cntlen">Stream total length.</param>
			/// <returns>If all goes well returns DbStatus.OK, else returns DbStatus.EXCEPTION.
			///		To obtain the error/X.getstatusmessage, use LastStatusMessage method.</returns>
			protected override int Check(System.IO.Stream strm, int cntlen)
			{
				// The status starts as Ok and is only changed by the checks below.
				m_status = (int)DB.DbStatus.OK;

				Length = cntlen;

				m_XmlReader = XmlReader.Create(strm, SetXmlReaderSettings());

				try
				{
					SetProgBarValue(20);

					// Search for root tag
					while(m_XmlReader.Read())
					{
						if (m_XmlReader.NodeType == XmlNodeType.Element)
						{
							if (m_XmlReader.Name == RootTag)
								break;
						}
					}

					// Recebido um xml inválido. Não contém a tag root.
					if (m_XmlReader.Name != RootTag)
						m_status = (int)XmlStatus.NO_ROOT;

					// The attributes read are those of the root element the reader stopped on.
					if (m_XmlReader.HasAttributes)
					{
					
						string rc = m_XmlReader.GetAttribute("rc");
						string err = m_XmlReader.GetAttribute("err");
						string ver = m_XmlReader.GetAttribute(XmlAttr.versao);
						
						SetProgBarValue(50);
						// The reply counts as an error if rc or err is present or if versao is
						// missing. The whole element then becomes the message. On success the
						// message holds the version string.
						if ( string.IsNullOrEmpty(rc) == false ||
								string.IsNullOrEmpty(err) == false ||
								string.IsNullOrEmpty(ver) == true)
						{
							m_status = (int)DbStatus.EXCEPTION;
							m_statusMessage = m_XmlReader.ReadOuterXml();
						}
						else
						{
							m_status = (int)DbStatus.OK;
							m_statusMessage = ver;
						}
					}
				}
				catch(Exception ex)
				{
					m_status = (int)DbStatus.EXCEPTION;
					m_statusMessage = ex.Message;
				}
				finally
				{
					// The progress bar always ends at 100 and the reader is closed, whatever the
					// outcome.
					SetProgBarValue(100);
					Close();
				}

				return m_status;
			}
			#endregion Methods

			#region XML tags
			private static class XmlTag
			{
				public const string Root = "root";
			}

			private static class XmlAttr
			{
				public const string versao = "versao";
			}
			#endregion XML tags
		}
	}
}
