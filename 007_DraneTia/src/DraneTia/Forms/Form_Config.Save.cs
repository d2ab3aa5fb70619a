/*
 * Copies the values edited on the configuration detail view into the sections of Program.Config
 * and writes each section to the database. The registration, connection-test and printer handlers
 * call SaveConfig first, so each action uses the values just entered. Changing the database path
 * runs isDbVersionOK, which creates a missing database with its tables or checks and updates an
 * existing one. The device-registration and connection-test handlers open a Form_Sync for the
 * server call and always close it with Quit in a finally block. SaveConfig returns false only for
 * a failed database-path check or an unknown stock series, not for a failed section save.
 */
using System;
using Microsoft.WindowsCE.Forms;
using System.Windows.Forms;
using TI_PDA;
using QUAVADEX.Forms;
using Resco.Controls.DetailView;
using Resco.Controls.OutlookControls;

using TI_PDA.Msg;
using TelraNix;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using TI_PDA.Util;

namespace DraneTia.Forms {
    public partial class Form_Config : Form_Base {
        
	    /// <summary>
	    /// Works in three stages. First, it loops over the detail-view items and applies only those
	    /// flagged in m_item_chang. Second, it writes a fixed group of fields on every call,
	    /// whatever their change flag. Third, it saves each config section in order. The wait
	    /// cursor is restored at the end, but only when no exception escapes on the way.
	    /// </summary>
	    private bool SaveConfig() {
            int iRet;
            string s;
            bool dbOk = true;
            Cursor.Current = Cursors.WaitCursor;
            for (int i = 0; i < m_dtV.Items.Count; i++) {
                // Unchanged items are skipped, so a setting the user did not touch keeps its value
                // in Program.Config even if the control shows something else.
                if (m_item_chang[i] == false) continue;
                if (i == m_ArmSyncArt.Index) {
                    Program.Config.Company.NrArm = Convert.ToInt32(m_ArmSyncArt.Value);
                } else if (i == m_ArmSyncArtOffline.Index) {
                    Program.Config.Company.NrArmOffline = Convert.ToInt32(m_ArmSyncArtOffline.Value);
                } else if (i == m_CodSyncArt.Index) {
                    Program.Config.Art.TpCod = (short)m_CodSyncArt.SelectedIndex;
                } else if (i == m_DscSyncArt.Index) {
                    Program.Config.Art.Descricao = (short)m_DscSyncArt.SelectedIndex;
                } else if (i == m_SkuBegSyncArt.Index) {
                    Program.Config.Art.CodInicial = m_SkuBegSyncArt.Text;
                } else if (i == m_SkuEndSyncArt.Index) {
                    Program.Config.Art.CodFinal = m_SkuEndSyncArt.Text;
                } else if (i == m_SyncMaxArt.Index) {
                    // Record limits below 5 are raised to 5. For example, a value of 3 is stored
                    // as 5, and 12 stays 12.
                    ushort mx = Convert.ToUInt16(m_SyncMaxArt.NumericValue);
                    Program.Config.Art.SyncMaxRec = (mx < 5 ? (ushort)5 : mx);
                } else if (i == m_NrCliI.Index) {
                    Program.Config.Terc.NrCliI = Convert.ToInt64(m_NrCliI.Value);
                } else if (i == m_NrCliF.Index) {
                    Program.Config.Terc.NrCliF = Convert.ToInt64(m_NrCliF.Value);
                } else if (i == m_MarcasSyncTerc.Index) {
                    Program.Config.Terc.MarcasCli = Convert.ToInt16(m_MarcasSyncTerc.Value);
                } else if (i == m_SyncMaxTerc.Index) {
                    ushort mx = Convert.ToUInt16(m_SyncMaxTerc.NumericValue);
                    Program.Config.Terc.SyncMaxRec = (mx < 5 ? (ushort)5 : mx);
                } else if (i == m_Usr.Index) {
                    Program.Config.Conn.User = m_Usr.Text;
                } else if (i == m_Pass.Index) {
                    Program.Config.Conn.UserPwd = m_Pass.Text;
                } else if (i == m_Port.Index) {
                    Program.Config.Conn.ServerPort = Convert.ToInt32(m_Port.Value);
                } else if (i == m_Server.Index) {
                    Program.Config.Conn.ServerIP = m_Server.Text;
                } else if (i == m_TimeOut.Index) {
                    // The control holds seconds and the config holds milliseconds, with a floor of
                    // 5000. An entry of 2 gives 2000, which is stored as 5000; an entry of 30 is
                    // stored as 30000.
                    UInt32 mx = Convert.ToUInt32(m_TimeOut.NumericValue) * 1000;
                    Program.Config.Conn.TimeOut = (mx < 5 * 1000 ? 5 * 1000 : mx);
                } else if (i == m_BDpath.Index) {
                    // The registry path is set before the check, because isDbVersionOK reads
                    // PDARegistry.DBPathFull to create or upgrade the database. An error message
                    // left in the registry helper is shown on the path field and makes the method
                    // return false.
                    PDARegistry.BDpath = m_BDpath.Text;
                    this.DBPathChanged = isDbVersionOK();
                    if (PDARegistry.ErrMsg != string.Empty) {
                        SetToolTipErr(m_BDpath, PDARegistry.ErrMsg);
                        dbOk = false;
                    }
                }
                // This second chain starts a new if, so each index is tested here even when it
                // already matched in the chain above.
                if (i == m_PlgName.Index) {
                    Program.Config.Company.Plugin = m_PlgName.Text;
                } else if (i == m_License.Index) {
                    Program.Config.Company.Licenca = m_License.Text;
                } else if (i == m_DevName.Index) {
                    Program.Config.Company.NomeTerminal = m_DevName.Text;
                } else if (i == m_NomeVendedor.Index) {
                    Program.Config.Terc.NomeVnd = m_NomeVendedor.Text;
                } else if (i == m_NVendedor.Index) {
                    Program.Config.Terc.NrVnd = Convert.ToInt32(m_NVendedor.Value);
                } else if (i == m_NrDigitosTerc.Index) {
                    Program.Config.Terc.NrDigCli = Convert.ToInt16(m_NrDigitosTerc.Value);
                } else if (i == m_NrDigitosFillial.Index) {
                    Program.Config.Terc.NrDigFilial = Convert.ToInt16(m_NrDigitosFillial.Value);
                } else if (i == m_PrefConta.Index) {
                    Program.Config.CC.PrefConta = m_PrefConta.Text;
                } else if (i == m_NrDiasSyncCC.Index) {
                    Program.Config.CC.NrDiasEmAb = Convert.ToInt64(m_NrDiasSyncCC.Value);
                } else if (i == m_NrTercEmpresa.Index) {
                    Program.Config.Terc.NrTercEmp = Convert.ToInt64(m_NrTercEmpresa.Value);
                }
                //Historico
                else if (i == m_NrDaysHistory.Index) {
                    Program.Config.Company.NrDiasHistorico = Convert.ToInt64(m_NrDaysHistory.Value);
                } else if (i == m_TpHistoricoDoc.Index) {
                    Program.Config.Company.TpHistorico = (short)m_TpHistoricoDoc.SelectedIndex;
                } else if (i == m_ChecBoxPorCliente.Index) {
                    Program.Config.Company.CliHistorico = m_ChecBoxPorCliente.Checked;
                } 
                //Impressao em eschap
                else if (i == m_PrnGrphFlag.Index) {
                    Program.Config.Company.PrinterModoGrafico = m_PrnGrphFlag.Checked;
                } else if (i == m_PrnInitSeqFlag.Index) {
                    // The same sequence is written to the printer registry value and to the
                    // config, so both stay the same. Clearing the checkbox stores an empty string
                    // in both places.
                    PDARegistry.SetRegistryValue(
                          "HKEY_CURRENT_USER\\Software\\VelroRex\\PrintCE",
                          "InitSequence",
                          m_PrnInitSeqFlag.Checked ? "\u001BC0\u001Bg" : string.Empty,
                          Microsoft.Win32.RegistryValueKind.String);
                    Program.Config.Company.PrinterSendInitSeq = m_PrnInitSeqFlag.Checked ?
                           "\u001BC0\u001Bg" : string.Empty;
                } else if (i == m_NewKeyConf.Index) {
                    // An empty key description resets the captured key to 0. A key of 0 always
                    // gets an empty description, and the old-key field is then refreshed from the
                    // saved description.
                    if (string.IsNullOrEmpty(m_NewKeyConf.Text)) {
                        m_keyConfig = 0;
                    }
                    Program.Config.Company.BrowseKey = m_keyConfig;
                    Program.Config.Company.BrowseKeyDescrition = (m_keyConfig == 0 ? string.Empty : m_NewKeyConf.Text);
                    m_OldKeyConf.Text = Program.Config.Company.BrowseKeyDescrition;
                }
                    //Lista a carregar alternativo (if any)
                else if (i == m_ListCliToSync.Index) {
                    Program.Config.ListCli.NrList2Sync = m_ListCliToSync.Text;
                } else if (i == m_NrUserAuthentAT.Index) {
                    // Empty text means 0. Text that is not numeric makes Convert.ToInt64 throw.
                    if (!string.IsNullOrEmpty(m_NrUserAuthentAT.Text)) {
                        Program.Config.Company.UserNumberATWebServicesAuthentication = Convert.ToInt64(m_NrUserAuthentAT.Text);
                    } else {
                        Program.Config.Company.UserNumberATWebServicesAuthentication = 0;
                    }
                } else if (i == m_NrUserNotifErros.Index) {
                    // Unlike the field above, empty text falls back to 1 rather than 0.
                    if (!string.IsNullOrEmpty(m_NrUserNotifErros.Text)) {
                        Program.Config.Company.UserNumberNotif = Convert.ToInt64(m_NrUserNotifErros.Text);
                    } else {
                        Program.Config.Company.UserNumberNotif = 1;
                    }
                } else if (i == m_FlgRetalho.Index) {
                    Program.Config.Company.SetIsRetalho_VendAmbulante(m_FlgRetalho.Checked);
                                        //Preco de venda para situação de isento de IVA
                } else if (i == m_FlgPv0W_IVA.Index) {
                    // Each price-level checkbox passes its own level index, from 0 to 9, to
                    // SetPvWithIVA.
                    Program.Config.Company.SetPvWithIVA(0, m_FlgPv0W_IVA.Checked);
                } else if (i == m_FlgPv1W_IVA.Index) {
                    Program.Config.Company.SetPvWithIVA(1, m_FlgPv1W_IVA.Checked);
                } else if (i == m_FlgPv2W_IVA.Index) {
                    Program.Config.Company.SetPvWithIVA(2, m_FlgPv2W_IVA.Checked);
                } else if (i == m_FlgPv3W_IVA.Index) {
                    Program.Config.Company.SetPvWithIVA(3, m_FlgPv3W_IVA.Checked);
                } else if (i == m_FlgPv4W_IVA.Index) {
                    Program.Config.Company.SetPvWithIVA(4, m_FlgPv4W_IVA.Checked);
                } else if (i == m_FlgPv5W_IVA.Index) {
                    Program.Config.Company.SetPvWithIVA(5, m_FlgPv5W_IVA.Checked);
                } else if (i == m_FlgPv6W_IVA.Index) {
                    Program.Config.Company.SetPvWithIVA(6, m_FlgPv6W_IVA.Checked);
                } else if (i == m_FlgPv7W_IVA.Index) {
                    Program.Config.Company.SetPvWithIVA(7, m_FlgPv7W_IVA.Checked);
                } else if (i == m_FlgPv8W_IVA.Index) {
                    Program.Config.Company.SetPvWithIVA(8, m_FlgPv8W_IVA.Checked);
                } else if (i == m_FlgPv9W_IVA.Index) {
                    Program.Config.Company.SetPvWithIVA(9, m_FlgPv9W_IVA.Checked);
                }				
            }
            #region Artigo
            #region Artigo.marcas
            // From here down to the section saves, values are written on every save, whatever
            // their change flag.
            Program.Config.Art.Marcas = Convert.ToInt16(m_MarcasSyncArt.Value);
            Program.Config.Art.MarcasInc = (m_MarcasArtInclude.Checked ? true : false);
            Program.Config.Art.MarcasInc = (m_MarcasArtExclude.Checked ? false : true);
            #endregion
            #endregion

            #region Terceiros
            Program.Config.Terc.MarcasCliInc = (m_MarcasTercInclude.Checked ? true : false);
            Program.Config.Terc.MarcasCliInc = (m_MarcasTercExclude.Checked ? false : true);
            #endregion

            #region Docum
            // The sort direction and sort type for documents are taken straight from the controls.
            Program.Config.Doc.OrdAsc = m_ChkBxOrdASC.Checked;
            Program.Config.Doc.OrdTp = (short)m_TpOrdLanc.SelectedIndex;
            #endregion
            #region DatasUltimaSinc
            // A date is stored only when the field is neither empty nor "0". The chosen date is
            // formatted as yyyyMMdd and read as an eight-digit number, so the stored value can be
            // compared numerically.
            if (!(string.IsNullOrEmpty(m_DtSyncArt.Text) || m_DtSyncArt.Text == "0")) {
                Program.Config.Art.DtUltSinc = Convert.ToInt64(m_DtSyncArt.DateTime.ToString("yyyyMMdd"));
            }
            if (!(string.IsNullOrEmpty(m_DtSyncTer.Text) || m_DtSyncTer.Text == "0")) {
                Program.Config.Terc.DtUltSinc = Convert.ToInt64(m_DtSyncTer.DateTime.ToString("yyyyMMdd"));
            }
            #endregion
            #region Scheduling
            double newBgSync;
            // object.Equals is true only when Value is a boxed double zero. In that case the
            // default of 20 minutes (1,200,000 ms) is stored, but the running background process
            // is not rescheduled.
            if (object.Equals(m_BackOfficeSyncTime.Value, 0d)) {
                //20 min
                Program.Config.Conn.BackOfficeScheduling = 20 * 60 * 1000;
            } else {
                // Minutes are converted to milliseconds, so 15 becomes 900000. The background
                // process is rescheduled only when the value actually changes and the process
                // exists.
                newBgSync = Convert.ToDouble(m_BackOfficeSyncTime.Value) * 60 * 1000;
                if (Program.Config.Conn.BackOfficeScheduling != newBgSync) {
                    Program.Config.Conn.BackOfficeScheduling = newBgSync;
                    if (Program.BgProc != null) {
                        Program.BgProc.Scheduling = TimeSpan.FromMilliseconds(newBgSync);
                    }
                }
            }
            #endregion
            #region DecimalPlaces
            //Decimal Places
            Program.Config.Company.DecQtd = (short)m_DecQtd.SelectedIndex;
            // The selected index of each decimal-places list is stored as the setting.
            Program.Config.Company.DecVal = (short)m_DecValor.SelectedIndex;
            Program.Config.Company.DecPrec = (short)m_DecPreco.SelectedIndex;
            #endregion
            Program.Config.Company.MExpGeral = Convert.ToInt16(m_MExpGeral.Value);
            #region Dev
            Program.Config.Company.TpDocFatSCutFichaTerc = Convert.ToInt64(m_SCutFatura.Value);
            Program.Config.Company.TpDocEncSCutFichaTerc = Convert.ToInt64(m_SCutEncomenda.Value);
            Program.Config.Company.TpDocRecSCutFichaTerc = Convert.ToInt64(m_SCutRecibo.Value);
            Program.Config.Doc.TpDocE = Convert.ToInt64(m_TpDocEStock.Value);
            Program.Config.Doc.TpDocS = Convert.ToInt64(m_TpDocSStock.Value);
            // The stock movement type is set to 1 on every save, with no control behind it.
            Program.Config.Company.TipoMovStock = 1;
            s = m_TpDocTrxStock.Text.Trim();
            // An error is raised only when the text is non-empty, is not 4 characters long, and
            // its first character is not a known series. In that case s is reused for the message,
            // dbOk becomes false, and TpDocTrxStock keeps its old value. An empty or 4-character
            // value, or one starting with a known series, is encoded with Docum.Code.
            if (s != string.Empty &&
                s.Length != 4 &&
                !DocTpDoc.ExistSerie(s[0])) {
                s = "Série de documento de saída indefinida."
                    + "Série valida:[E|S|V|R|F|C]";
                MsgBox.Info( s);
                dbOk = false;
            } else {
                Program.Config.Doc.TpDocTrxStock = Docum.Code(s);
            }
            #endregion
            // Sections are saved in a fixed order, and the first negative result stops the rest.
            // For example, a failure in Conn leaves Doc, Company, Terc and ListCli unsaved.
            iRet = Program.Config.Art.Save(Program.Config);
            if (iRet >= 0) iRet = Program.Config.CC.Save(Program.Config);
            if (iRet >= 0) iRet = Program.Config.Conn.Save(Program.Config);
            if (iRet >= 0) iRet = Program.Config.Doc.Save(Program.Config);
            if (iRet >= 0) iRet = Program.Config.Company.Save(Program.Config);
            if (iRet >= 0) iRet = Program.Config.Terc.Save(Program.Config);
            if (iRet >= 0) iRet = Program.Config.ListCli.Save(Program.Config);
            // A save failure only shows the database error message and does not change the return
            // value.
            if (iRet < 0)  MsgBox.Err( Program.m_Db.ErrMsg);
            Cursor.Current = Cursors.Default;

            return dbOk;
        }

		/// <summary>
		/// Saves first, so registration uses the licence just typed. If GetIUD returns nothing, it
		/// has already shown the not-registered message and the handler stops. The sync form is
		/// always closed, even if registration throws.
		/// </summary>
		private void m_RegDevice_Clicked(object sender, ItemEventArgs e) {
            m_dtV.Focus();
            SaveConfig();            
            string iud = GetIUD();
            if (string.IsNullOrEmpty(iud)) {
                return;
            }

			Form_Sync f = new Form_Sync(true,this);
			try {
				Int32 iRet = f.DeveiceRegister();
                if (iRet==(int)TI_Constants.RetBackOffice.ok)
                    MsgBox.Info("O terminal ficou registado no BELSAVIA.");
			} finally {
				f.Quit();
			}            
        }

        /// <summary>
        /// With no licence, this shows the not-registered status text and returns the empty or null
        /// licence unchanged. Otherwise it derives the identifier from the licence through
        /// Device.GetIUD.
        /// </summary>
        public string GetIUD(){
            string iud=Program.Config.Company.Licenca;
            if (string.IsNullOrEmpty(iud)) {
                MsgBox.Info(Program.Config.Company.GetMsgStatusString((int)TI_Constants.SyncError.deveiceNotRegist));
                return iud;
            }
            return Device.GetIUD( iud );
        }

        /// <summary>
        /// Saves the settings, then asks the server for its version through a temporary sync form.
        /// A version of 0 or less shows nothing here. Otherwise the handler reports either an
        /// incompatibility or "Conexão OK", and the sync form is closed in finally in all cases.
        /// </summary>
        private void m_BtnTestConn_Clicked(object sender, ItemEventArgs e) {
            m_dtV.Focus();
            SaveConfig();
            Form_Sync fSync = null;
            string s;
            fSync = new Form_Sync(true, this);
            try {
                Int64 verBelsaVia = fSync.GetVersaoBelsaVia();
                if(verBelsaVia > 0) {
                    CtrlAppVersion verDim = new CtrlAppVersion();
                    s = verDim.AppVersion.ToString();
                    if(verDim.CompatibilidadeComVersaoBelsaVia(verBelsaVia) == false) {
                        // GetVersion splits a packed version number into four parts through ref
                        // arguments. Only the first three parts of each version appear in the
                        // message.
                        int a=0, i=0, m=0, b=0, seta=0, setv=0, setr=0, setb=0;
                        //db
                        verDim.GetVersion(verBelsaVia, ref seta, ref setv, ref setr, ref setb);
                        //app
                        verDim.GetVersion((long)TI_Constants.GetVersaoMinimaBelsaVia.AppVersion, ref a, ref i, ref m, ref b);

                        MsgBox.Info(string.Format("Esta versão da aplicação não é suportada em versões do BELSAVIA inferiores a {0}.{1}.{2}\r\n"
                                                + "   A versão atual do AARSOFT é {3}.{4}.{5}"
                                , a, i, m
                                , seta, setv, setr));
                    } else {
                        MsgBox.Info("Conexão OK");
                    }
                }
            } finally {
                fSync.Quit();
            }
        }

        /// <summary>
        /// There are two branches. If the database file is missing, it is created and its tables
        /// are built through TBLFactory. If the file exists, CtrlDbVersion checks and updates its
        /// schema. Any failure or exception shows a message and returns false. dbVer is closed in
        /// finally only on the existing-file branch, because the new-database branch disposes its
        /// BD_Base through using.
        /// </summary>
        public bool isDbVersionOK(){
            CtrlDbVersion dbVer = null;
            try {
                string dbPathFull=PDARegistry.DBPathFull;
                if (!BD_Base.ExistsFile(dbPathFull)) {
                    using (BD_Base db = new BD_Base(dbPathFull)) {
                        if (db.CreateDB()) {
                            // Table creation is run through CursorState. A false result shows the
                            // database's error message and reports failure, even though the empty
                            // database file has already been created.
                            if(!CursorState( ()=>{ return TBLFactory.Create(db); }) ){
                                MsgBox.Err( db.ErrMsg);
                                return false;
                            }
                            return true;
                        } else {
                            MsgBox.Err( db.ErrMsg);
                            return false;
                        }
                    } 
                } else {
                    dbVer = new CtrlDbVersion(PDARegistry.DBPathFull);
                    if (dbVer.CheckAndUpdateDatabase()) {
                        return true;
                    } else {
                        MsgBox.Err( dbVer.ErrMsg);
                        return false;
                    }
                }
            } catch (Exception exception) {
                MsgBox.Err(exception.Message);
                return false;
            } finally {
                if (dbVer != null) {
                    dbVer.Close();
                }
            }
        }
        
        /// <summary>
        /// Opens the graphic or ASCII printer driver according to the graphics checkbox, then
        /// connects it to get the last port used. For an ASCII printer that connected, the port is
        /// stored with SetLastPort, where 0 means success. A port of -1 or a non-zero result shows
        /// a configuration error. A failed connection shows the driver's LastError, and the driver
        /// is always closed when it was created.
        /// </summary>
        private void m_BtnConfPrn_Clicked(object sender, ItemEventArgs e) {
            IPrinter PrnGlobal = null;
            try {
                if (m_PrnGrphFlag.Checked) {
                    PrnGlobal = new PrnGraphic();
                } else {
                    PrnGlobal = new PrnAscii();
                }
                PrnGlobal.Open();
                int iPortLast;
                bool ret = PrnGlobal.Connect(Handle, false, false, out iPortLast);
                
                if (ret && PrnGlobal is PrnAscii) {
                    bool okPort = false;
                    PrnAscii prAsci = PrnGlobal as PrnAscii;
                    if (prAsci != null && iPortLast != -1) {
                        okPort = prAsci.SetLastPort((TelraNix.Util.PORT)iPortLast) == 0;
                    }
                    if (!okPort) {
                        MsgBox.Err("Não foi possível configurar a impressora.");
                    }
                }

                if (!ret) {
                    MsgBox.Info(PrnGlobal.LastError);
                }
            } catch (Exception exc) {
                MsgBox.Err(exc.Message);
            } finally {
                if (PrnGlobal != null) {
                    PrnGlobal.Close();
                }
            }
        }

        #region private void Form_Config_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        private void Form_Config_Closing(object sender, System.ComponentModel.CancelEventArgs e){
            OnClosing();
        }

        private void OnClosing(){
        } 
        #endregion
        
        #region protected override void Dispose(bool disposing)
        /// <summary>
        /// The designer components are disposed only on an explicit dispose, and the base form is
        /// disposed in every case.
        /// </summary>
        protected override void Dispose(bool disposing){
            if (disposing && (components != null)){
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
	}
}
