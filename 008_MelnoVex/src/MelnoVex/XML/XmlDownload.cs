using System;
using System.Xml;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Data.Common;

using MelnoVex.BD;

using TI_PDA.BD;
using TI_PDA.MsgBox;
using TI_PDA.Util;
using TI_PDA.BD.Queries;

namespace MelnoVex.XML
{
	/// <summary>
	/// Fills TBL_Artigos and TBL_UnL, or TBL_RecInv and TBL_DtInv, from the server XML held in
	/// m_XmlReader. Every counter here only grows or only decreases while records are inserted.
	/// </summary>
	public class XmlDownload : XmlBase
	{
		private int m_NrSKU;
		// novo - controla nleinhas de inventariacao 
		private short m_NrLinhaInv;
		// novo - nr do ínventario - fornecido tal como está - 2011/09/01
		private short m_NrInv;
		// novo - nlinhas de datas
		private short m_NrDt;

		private Boolean m_FlgActArt = TI_PDA.Util.PDARegistry.GetFlgActArt(true);

		public XmlDownload(BDGest db, string xml)
			: base(db, xml, true)
		{
			m_NrSKU = 0;
			// Stays -1 unless the second constructor or the NrInv setter supplies a number; the
			// value is copied into every TBL_RecInv row.
			m_NrInv = -1;
			// Local line numbers are negative and count down, e.g. if the query returns 7 the
			// first line gets -7, then -8, -9.
			m_NrLinhaInv = (short)(-1 * m_db.GetTBLRecInvNextMaxAbsNrLinha());   // para começar a inserir registos com numeros negativos, crescentes, decrescentes ou iguais?
			m_NrDt = (short)(-1 * m_db.GetTBLRecDtInvNextMaxAbsNrLinha());  // para começar a inserir registos datas com numeros negativos, crescentes, decrescentes ou iguais?
		}
		public XmlDownload(BDGest db, string xml, short nrinv)
			: base(db, xml, true)
		{
			m_NrSKU = 0;
			m_NrInv = nrinv;
			m_NrLinhaInv = (short)(-1 * m_db.GetTBLRecInvNextMaxAbsNrLinha());   // para começar a inserir registos com numeros negativos, crescentes, decrescentes ou iguais?
			m_NrDt = (short)(-1 * m_db.GetTBLRecDtInvNextMaxAbsNrLinha());  // para começar a inserir registos datas com numeros negativos, crescentes, decrescentes ou iguais?
		}

		public short NrInv
		{
			set
			{
				m_NrInv = value;
			}
			get
			{
				return m_NrInv;
			}
		}

		public int NrArtInserted
		{
			get
			{
				return m_NrSKU;
			}
		}

		public int NrUnlInserted
		{
			get
			{
				return m_NrSKU;
			}
		}

		/// <summary>
		/// Returns the next line number to be used, a negative value, not a count of rows.
		/// </summary>
		public int NrLinhaInvInserted
		{
			get
			{
				return m_NrLinhaInv;
			}
		}

		/*
		 * IMPORT DATA
		 * 
		 * Return 0: OK
		 *        - Err
		 */
		public int DownloadDataToTBL(string tblName)
		{
			int r = -1;

			// Leaves m_XmlReader on <root> and sets the static transfer counters; a non-zero
			// result has already been reported to the user.
			if ((r = CheckTblRoot(tblName)) != 0)
				return r;

			XmlReader document = null;
			switch (tblName)
			{
				case "TBL_Artigos":      // informar que está a carregar artigos
					r = ProcessArtToInsert("TBL_Artigos", m_XmlReader);        
					return r;

				case "TBL_RecInv":
					{
						while (m_XmlReader.Read())
						{
							if (m_XmlReader.NodeType == XmlNodeType.Element)
							{
								// A request holds SKULIST first, then an INV sibling; articles
								// must be in TBL_Artigos before the inventory lines that refer to
								// them.
								if (m_XmlReader.Name == "SKULIST")
								{
									r = ProcessArtToInsert("TBL_Artigos", document = m_XmlReader.ReadSubtree());
									if (document != null)
										document.Close();
									if (r != 0)
										return Err("Erro ao inserir artigo.");
									if (!m_XmlReader.ReadToNextSibling("INV"))  // pode não ter inventário
										return Err("Pedido de inventário inválido.");
								}
								// An empty <INV/> is treated as an error, not as an inventory with
								// no lines.
								if (m_XmlReader.Name == "INV")  // porque o inventário foi removido
								{
									if (!m_XmlReader.IsEmptyElement)
									{
										document = m_XmlReader.ReadSubtree();
										r = ProcessArtToInsert("TBL_RecInv", document = m_XmlReader.ReadSubtree());   // terminou aqui
									}
									else
									{
										return Err("Inventário vazio!" +
                                            "Verifique a sincronização de artigos no menu \"configurações\".");
									}
									if (document != null)
										document.Close();
									if (r != 0)
									{
										m_XmlReader.Close();
										PbarEndMsg();
										return r;
									}

									// Stops reading after the first INV element; anything after it
									// is ignored.
									break;
								}
							}
						}
					}
					break;
			}
			m_XmlReader.Close();
			PbarEndMsg();
			r = 0;
			return r;
		}

		/*
		* err
		*/
		private int Err(string msg)
		{
			PbarEndMsg();
			m_XmlReader.Close();
			ShowMsgBox.ShowErr(msg);
			return -1;
		}
		/*
		 * process nodes to insert
		 */
		private int ProcessArtToInsert(string tblName, XmlReader inner)
		{
			// Visits every element from the reader's current position; r holds only the result of
			// the last element.
			int r = -1;
			do
			{
				if (inner.NodeType == XmlNodeType.Element)
				{
					XmlReader sku = inner.ReadSubtree();
					try
					{
						r = InsertIntoTBL(tblName, inner);
					}
					catch (Exception msg)
					{
						// Resets the static transfer state to its starting values so a later
						// download does not reuse counters from the failed one.
						XmlBase.Next = 0;
						XmlBase.NrRecs = 1;
						XmlBase.TransfNOfM = 0;
						XmlBase.TransfNumber = 1;
						return Err(msg.Message);
					}
					finally
					{
						sku.Close();
					}
				}
			}
			while (inner.Read());

			return r;
		}

		/*
      * Colocar reader dentro do ROOT
      */
		private int CheckTblRoot(string tblname)
		{
			int r = -1;

            // posicionamento antes do TAG root
			while (m_XmlReader.Read())
			{
				// If no root is found the reader ends at EOF with an empty Name, so the check
				// below fails.
				if (m_XmlReader.NodeType == XmlNodeType.Element && m_XmlReader.Name == "root")
					break;
			}

			if (m_XmlReader.Name != "root")
			{
				return Err("O XML processado não contém a tag <root>!");
			}

            // extrair informaçOes sobre a correcto processamento do pedido
			if (m_XmlReader.Name == "root" && m_XmlReader.HasAttributes)
			{
				string rc;
				string nr_recs;
				string _next;   // qual o next do processamento
				string _total;  // qual o total de registos a processar
				rc = m_XmlReader.GetAttribute("rc");
				nr_recs = m_XmlReader.GetAttribute("NrRecs");
				_next = m_XmlReader.GetAttribute("Next");
				_total = m_XmlReader.GetAttribute("Total");

				// -999 in rc is reported as a licensing error. Any other rc but "0", or an err, is
				// an error reply, also on an empty root, and its text is shown.
				if (rc == "-999")
					return Err("Erro no licenciamento do dispositivo!");
				string err = m_XmlReader.GetAttribute("err");
				if ((!string.IsNullOrEmpty(rc) && rc != "0") || !string.IsNullOrEmpty(err))
					return Err("Erro devolvido pelo servidor. " + err + m_XmlReader.ReadString());

                // obter next
				if (!string.IsNullOrEmpty(_next))
					XmlBase.Next = Convert.ToInt32(_next);
				else
					XmlBase.Next = 0;

                // nr REGISTOS PARA ESTA TRANSFERENCIA
				if (!string.IsNullOrEmpty(nr_recs))
				{
					XmlBase.NrRecs = Convert.ToInt32(nr_recs);  // NrRecs desta transferencia 

                    // TOTAL transferencias
					if (!string.IsNullOrEmpty(_total))
					{
						// Convert.ToInt32 throws on non-numeric Next, NrRecs or Total values.
						int total = Convert.ToInt32(_total);            // total de registos a obter
						if (total > XmlBase.NrRecs)
						{
							// TransfNumber is Total/NrRecs rounded up, e.g. 2500/1000 = 2.5 gives
							// 3 transfers. When Total <= NrRecs the previous static value is kept.
							double numDesenvolvido = (total / (double)XmlBase.NrRecs);
							int numSimples = (int)numDesenvolvido;
							double dif = numDesenvolvido - numSimples;
							if (dif != 0) numSimples++;
							XmlBase.TransfNumber = numSimples;
						}
					}
				}
			}

			switch (tblname)
			{
				case ("TBL_RecInv"):
					{
					}
					break;

				case ("TBL_Artigos"):
					{
						// An empty <root/> means no article changes; the last sync date is shown
						// and -1 returned without going through Err.
						if (m_XmlReader.IsEmptyElement)
						{
							PbarEndMsg();
							m_XmlReader.Close();
							ShowMsgBox.Show("Não existem artigos para actualizar. Data da última sincronização: " +
                                TI_PDA.Util.PDARegistry.GetDtSyncArt(false));
							return -1;
						}
					}
					break;
			}

			r = 0;
			return r;
		}

		private void PbarEndMsg()
		{
			HndPbar.Invoke(100, "Concluído");
		}

		/*
		 *	INSERT INTO TABLES
		 */
		private int InsertIntoTBL(string tblName, XmlReader sku)
		{
			int r = -1;

			switch (tblName)
			{
				case ("TBL_Artigos"):
					{
						int ai_art = 0;
						int curr_idx = 0;
						// Only an estimate, hence the "~" prefix, e.g. NrRecs 1000 and 3 transfers
						// shows "~3000".
						int numRecs = XmlBase.NrRecs * XmlBase.TransfNumber;     // total de registos a importar desta transferencia
						HndPbar.Invoke(0, "~" + numRecs.ToString() + " artigos." +
                            "Transf " + XmlBase.TransfNOfM + "/" + XmlBase.TransfNumber);
						bool doIt = sku.Read();
						while (doIt)
						{
							if (sku.NodeType == XmlNodeType.Element)
							{
								switch (sku.Name)
								{
									case ("SKU"):
										ai_art = ProcessXmlNodeSKU(ref sku);
										// Progress is the share of this transfer's NrRecs, e.g.
										// 250 of 1000 gives 25; it is capped at 99 so 100 is only
										// set after the loop.
										HndPbar.Invoke(System.Math.Min(Convert.ToInt32((curr_idx * 100) / XmlBase.NrRecs), 99), null);
										curr_idx++;
										break;

									case ("UnL"):       // processar unidades logísticas
										// A UnL only attaches to the SKU just before it; when that
										// SKU failed to insert, ai_art is 0 and its units are
										// skipped.
										if (ai_art != 0)
											ProcessXmlNodeUnl(ref sku, ai_art);
										break;
								}
							}
							doIt = sku.Read();
						}
					}
					HndPbar.Invoke(100, null);
					break;

				case ("TBL_RecInv"):
					{
						int ai_inv = 0;
						int cur_i = 0;

						HndPbar.Invoke(2, "A inserir inventário...");
						// All inventory lines and aggregations go into one transaction; any failed
						// SKU line rolls back the whole inventory.
						SqlCeTransaction trans = m_db.Con.BeginTransaction();       // tudo ou nada!!
						m_db.SqlCmd.Transaction = trans;
						try
						{

						bool doIt = sku.Read();
						while (doIt)
						{
							if (sku.NodeType == XmlNodeType.Element)
							{
								switch (sku.Name)
								{
									case ("SKU"):       // SKU para inventariar
										if ((ai_inv = ProcessXmlNodeInvSKU(sku)) < 0)
										{
											trans.Rollback();   // evitar ficar estancado em tabelas em uso!!
											return -1;
										}
										break;
									case ("Agr"):       // agregados para inventariar
										// Agr rows belong to the most recent SKU line, so they
										// must follow it in the XML.
										if (ai_inv > 0) // AI_Inv
											ProcessXmlNodeInvAgr(sku, ai_inv);  // AI_Inv recentemente obtido através da inserção da agregação
										break;
								}
								// Progress compares nodes read with m_nrCharsXMLString and stops
								// at 95 until the commit.
								HndPbar.Invoke(System.Math.Min(Convert.ToInt32((100 * cur_i) / m_nrCharsXMLString), 95), null);
							}
							doIt = sku.Read();
							cur_i++;
						}

                        // recomendação feita na reunião dos sistemas  - 2012.10.09
                        m_db.RemoveArtWithFlagToDelete();

						trans.Commit();     // efectuar os commits necessários
						HndPbar.Invoke(100, null);
						}
						catch
						{
							trans.Rollback();
							throw;
						}
						finally
						{
							m_db.SqlCmd.Transaction = null;
							trans.Dispose();
						}
					}
					break;
			}
			r = 0;
			return r;
		}

		private int ProcessXmlNodeInvSKU(XmlReader SKUNode)
		{
			FTBLRecInv rec_inv = new FTBLRecInv();

			// The line number is used up even if the insert then fails.
			rec_inv.NrLinha = m_NrLinhaInv--; // a inserção feita ao AVALON é a sincronização;
			rec_inv.NrInv = m_NrInv;    // nr do ÍNventário   2011/09/01 em comparação com o antigo código.

			int r = -1;
			try
			{
				if (SKUNode.HasAttributes)
				{
					while (SKUNode.MoveToNextAttribute())   // explorar atributos
					{
						switch (SKUNode.Name)
						{
							case ("ID"):
								rec_inv.AI_Art = Convert.ToInt32(SKUNode.Value);
								break;
							case ("bal"):       // qtidade de existencias na loja
								rec_inv.Exist = TI_PDA.Util.convert.ToDouble(SKUNode.Value);
								break;
						}
					}
					HndPbar.Invoke(-1, "A inserir inventário...AI_ART= " + rec_inv.AI_Art);

                    // insert into TBL_RecInv - 2012.09.24
					r = m_db.InsertIntoTblInv(rec_inv, !m_FlgActArt);
					if (r == -1)
						ShowMsgBox.ShowErr("Erro ao inserir a linha de inventariação! O inventário foi cancelado.");
					else if (r == -2)
						ShowMsgBox.ShowErr("Artigo inexistente! O inventário foi cancelado.");
					else if (r == -3)
						ShowMsgBox.ShowErr("Artigo em inventariação! O inventário foi cancelado.");

					// A positive value is the new AI_Inv. -1, -2 and -3 are the error codes shown
					// above.
					return r;   // devolver AI_Inv = última coluna inserida
				}
			}
			catch (Exception EE)
			{
				m_db.RollBack(rec_inv.NrInv);       // Fez rollback do insert da tabela do inventário
				ShowMsgBox.ShowErr(string.Format("r={0} AI_ART={1}\n{2}", r, rec_inv.AI_Art, EE.Message));
				return -1;  // retornar erro
			}

			// An SKU without attributes also returns -1, which the caller treats as a failure.
			return -1;
		}       // ProcessXmlNodeInvSKU

		private void ProcessXmlNodeInvAgr(XmlReader SKUNode, int aiInv)
		{
			try
			{
				if (SKUNode.HasAttributes)
				{
					FTBLDtInv dtRec_inv = new FTBLDtInv();
					dtRec_inv.AI_Inv = aiInv;
					// The number is taken before the insert and given back on failure, so the next
					// aggregation reuses it.
					dtRec_inv.NrDt = m_NrDt--;

					while (SKUNode.MoveToNextAttribute())   // explorar atributos
					{
						switch (SKUNode.Name)
						{
							case ("sn"):
								dtRec_inv.NrSerie = SKUNode.Value;
								break;
							case ("bal"):       // qtidade de existencias na loja
								dtRec_inv.Exist = TI_PDA.Util.convert.ToDouble(SKUNode.Value);
								break;
							case ("Valid"):     // data de validade
								// Valid is an integer date converted through MyUtil.SetDate and
								// MyUtil.GetDate.
								dtRec_inv.DtVal = MyUtil.GetDate(MyUtil.SetDate(Convert.ToInt32(SKUNode.Value)));
								break;
							case "lot":
								dtRec_inv.Lote = SKUNode.Value;
								break;
						}
					}
					HndPbar.Invoke(-1, "A inserir Agregações...AI_Inv= " + dtRec_inv.AI_Inv);
					if (m_db.InsertIntoTblDtInv(dtRec_inv) != 0)
					{
						m_NrDt++;
						ShowMsgBox.ShowErr("Erro ao inserir agregaçao.");
					}
				}
			}
			catch (System.Exception er)
			{
				ShowMsgBox.ShowErr("Erro ao processar o SKUNode de Agregações.");
				// Rethrown so InsertIntoTBL stops before committing.
				throw er;
			}
		}       // ProcessXmlNodeInvAgr


		/*
		 * INSERT UNIDADE LOGISTICA em Tabela
		 */
		private void ProcessXmlNodeUnl(ref XmlReader UnidLNode, int AI_Art)
		{
			try
			{
				XmlReader unlNode = UnidLNode.ReadSubtree();

				bool flgRead = unlNode.Read();
				while (flgRead)
				{
					if (unlNode.NodeType == XmlNodeType.Element)
					{
						// Element and attribute names are compared case-insensitively. Each
						// successful unit insert also increments m_NrSKU.
						if (String.Equals(unlNode.Name, "rec", StringComparison.CurrentCultureIgnoreCase) && unlNode.HasAttributes)
						{
							FTBLUnL newUnl = new FTBLUnL();
							newUnl.AI_Art = AI_Art;
							bool flgRead_Att = unlNode.MoveToFirstAttribute();
							while (flgRead_Att)
							{
								if (String.Equals(unlNode.Name, "Code", StringComparison.CurrentCultureIgnoreCase))
								{
									newUnl.CodUnL = unlNode.Value;
								}
								else if (String.Equals(unlNode.Name, "qty", StringComparison.CurrentCultureIgnoreCase))
								{
									newUnl.QtdL = TI_PDA.Util.convert.ToDouble(unlNode.Value);
								}
								flgRead_Att = unlNode.MoveToNextAttribute();
							}
							if (m_db.InsertIntoTblUnL(newUnl) == 0)
								m_NrSKU++;  // nr de artigos inseridos
						}
					}
					flgRead = unlNode.Read();
				}
				if (unlNode != null)
					unlNode.Close();
			}

			catch
			{
			}
		}

		/*
		 * INSERT INTO TABLE ARTIGOS
		 */
		private int ProcessXmlNodeSKU(ref XmlReader SKUNode)
		{
			try
			{
				if (SKUNode.HasAttributes)
				{
					bool toDel = false;
					FTBLArt f_Art = new FTBLArt();
					while (SKUNode.MoveToNextAttribute())   // explorar atributos
					{
						switch (SKUNode.Name)
						{
							case ("ID"):
								f_Art.AI_Art = Convert.ToInt32(SKUNode.Value);
								break;
							case ("Code"):
								f_Art.CodArt = SKUNode.Value;
								break;
							case ("Dsc"):
								f_Art.Design = SKUNode.Value;
								break;
							case ("toDel"):
								// Only "S", in either case, marks the article for deletion.
								toDel = (String.Equals(SKUNode.Value, "S", StringComparison.CurrentCultureIgnoreCase));

								if (toDel)
									MyUtil.SetBit(ref f_Art.Flags,
										Convert.ToInt16(StkFlags.STKTODELETE), true);
								break;
							case ("Prc"):
								f_Art.Preco = TI_PDA.Util.convert.ToDouble(SKUNode.Value);
								break;
							case ("Alt"):
								f_Art.QtdAlt = TI_PDA.Util.convert.ToDouble(SKUNode.Value);
								if (f_Art.QtdAlt != 0)
									MyUtil.SetBit(ref f_Art.Flags,
										Convert.ToInt16(StkFlags.STKCtrlQtAlt), true);
								break;
							case ("Ctr"):
								int flagSeries;
								flagSeries = Convert.ToInt32(SKUNode.Value);
								// Bits 4, 5 and 6 of Ctr map to serial number, expiry date and lot
								// control.
								if (MyUtil.GetBit(flagSeries, 4))
								{
									MyUtil.SetBit(ref f_Art.Flags,
										Convert.ToInt16(StkFlags.STKCtrlNSeri), true);
								}
								if (MyUtil.GetBit(flagSeries, 5))
								{
									MyUtil.SetBit(ref f_Art.Flags,
										Convert.ToInt16(StkFlags.STKCtrlDtVal), true);
								}
								if (MyUtil.GetBit(flagSeries, 6))
								{
									MyUtil.SetBit(ref f_Art.Flags,
										Convert.ToInt16(StkFlags.STKCtrlLotes), true);
								}

								// Despreza flags que não dizem respeito ao TBL_Artigo
								flagSeries &= 0x0F;
								break;
						}
					}
					if (m_db.InsertIntoTblArt(f_Art) == 0)
					{
						m_NrSKU++;
						return f_Art.AI_Art;
					}
				}
			}
			catch (System.Exception eRR)
			{
				ShowMsgBox.ShowErr("Erro ao processar o SKUNode de artigo.");
				throw eRR;
			}
			// 0 means the article was not inserted; the caller then skips its UnL nodes.
			return 0;
		}
	}
}
