/*
 * Helpers for the handheld app. They parse numbers in a fixed en-US format, give typed access to
 * configuration strings stored under one HKEY_LOCAL_MACHINE registry key, count down days, and
 * find toolbar items by name to swap the keyboard icon. Every registry reader goes through
 * GetRegestryValue, which returns a string or null and can show an error box. The writer shows a
 * message box for its setting and returns -1 on failure.
 */
using System;
using System.IO;
using System.Globalization;
using Resco.Controls.CommonControls;
using TI_PDA.Resources;
using Microsoft.Win32;
using TI_PDA.MsgBox;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;

namespace TI_PDA.Util
{
    public static class convert
    {
        /// <summary>
        /// The culture is en-US with user overrides off, so "1.5" always parses as one and a half,
        /// whatever the device's culture.
        /// </summary>
        public static NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;

        public static float ToSingle(object value)
        {
            return Convert.ToSingle(value, nfi);
        }

        public static double ToDouble(object value)
        {
            return Convert.ToDouble(value, nfi);
        }
    }

    public static class PDARegistry
    {
        /// <summary>
        /// Returns 0 on success and -1 on failure, after showing a message box, so callers check
        /// the return code rather than catch exceptions.
        /// </summary>
        public static int SetRegistryValue(string valueName, string valor)
        {
            try
            {
                // For DB_Path, a value with no directory part, for which Path.GetDirectoryName
                // returns null, is refused before anything is written.
                if (String.Equals(valueName, "DB_Path") && Path.GetDirectoryName(valor) == null)
                {
                    ShowMsgBox.ShowErr("Diretoria inválida");
                    return -1;
                }
                // Registry.SetValue creates the key if it does not exist yet.
                Registry.SetValue("HKEY_LOCAL_MACHINE\\BelsaVia", valueName, valor);
            }
            catch (Exception Ex)
            {
                // Known value names get a specific message first; every name, known or not, then
                // gets the exception text.
                switch (valueName)
                {
                    case "DB_Path":
                        ShowMsgBox.ShowErr("Erro ao gravar a directoria da BD!");
                        break;
                    case "Serv_IP":
                        ShowMsgBox.ShowErr("Erro ao gravar o endereço do servidor!");
                        break;
                    case "porto":
                        ShowMsgBox.ShowErr("Erro ao gravar o porto do servidor!");
                        break;
                    case "NomeUser":
                        ShowMsgBox.ShowErr("Erro ao gravar o nome do utilizador!");
                        break;
                    case "PassUser":
                        ShowMsgBox.ShowErr("Erro ao gravar a pass do utilizador!");
                        break;
                    case "DtSyncArt":
                        ShowMsgBox.ShowErr("Erro ao gravar a data de última sincronização de artigos!");
                        break;
                    case "DscSyncArt":
                        ShowMsgBox.ShowErr("Erro ao gravar o código da descrição de artigo a utilizar!");
                        break;
                    case "PrcSyncArt":
                        ShowMsgBox.ShowErr("Erro ao gravar o código do preço de artigo a utilizar!");
                        break;
                    case "TpCodigo":
                        ShowMsgBox.ShowErr("Erro ao gravar o tipo de código a utilizar!");
                        break;
                    case "ArmSyncArt":
                        ShowMsgBox.ShowErr("Erro ao gravar o armazém a utilizar!");
                        break;
                    case "ListDocRec":
                        ShowMsgBox.ShowErr("Erro ao gravar a lista de Documentos de Recolha!");
                        break;
                    case "ListDocInv":
                        ShowMsgBox.ShowErr("Erro ao gravar a lista de Documentos de Inventariação!");
                        break;
                    case "ListDocVnd":
                        ShowMsgBox.ShowErr("Erro ao gravar a lista de Documentos de Vendas!");
                        break;
                    case "ListDocEnc":
                        ShowMsgBox.ShowErr("Erro ao gravar a lista de Documentos de Encomendas!");
                        break;
                    case "WritrLOG":
                        ShowMsgBox.ShowErr("Erro ao gravar a o modo debug!");
                        break;
                    case "CodArtBeg":
                        ShowMsgBox.ShowErr("Erro ao gravar o codigo inicial de artigo");
                        break;
                    case "CodArtEnd":
                        ShowMsgBox.ShowErr("Erro ao gravar o código final de artigo");
                        break;
                    case "TercBeg":
                        ShowMsgBox.ShowErr("Erro ao gravar o codigo inicial de Terceiro");
                        break;
                    case "TercEnd":
                        ShowMsgBox.ShowErr("Erro ao gravar o código final de Terceiro");
                        break;
                }

                ShowMsgBox.ShowErr(Ex.Message);
                return -1;
            }
            return 0;
        }

        public static string GetPathBD(bool showErrmsg = false)
        {
             // An empty string is returned both when the value is missing or unreadable and when
             // it has no directory part.
             string path = GetRegestryValue("DB_Path", showErrmsg);
             if (string.IsNullOrEmpty(path) || Path.GetDirectoryName(path) == null)
             {
                 return string.Empty;
             }
             return path;
        }

        public static string GetFullDBPath()
        {
            string path = string.Empty;
            if (!string.IsNullOrEmpty(GetPathBD(false)))
            {
                path = GetPathBD(false);
            }
            // The fixed database file name is always appended after a backslash, even when no
            // directory is configured.
            return path + "\\BelsaVia_DBE.SDF";
        }

        public static string GetIPServ(bool showErrmsg = false)
        {
            return GetRegestryValue("IP_Serv", showErrmsg);
        }

        public static string GetPortServ(bool showErrmsg = false)
        {
            return GetRegestryValue("Port_Serv", showErrmsg);
        }

        public static string GetTimeOut(bool showErrmsg)
        {
            return GetRegestryValue("TimeOut", showErrmsg);
        }

        public static int GetTimeOut()
        {
            // This default is kept when the value cannot be converted: an empty string fails to
            // parse and keeps it, while Convert.ToInt32 turns a null string into 0.
            int timeout = 30000;
            string timeoutstring = GetRegestryValue("TimeOut", false);
            try
            {
                timeout = Convert.ToInt32(timeoutstring);
            }
            catch
            { }
            return timeout;
        }

        public static string GetUsrNome(bool showErrmsg)
        {
            return GetRegestryValue("Usr_Nome", showErrmsg);
        }

        public static string GetUsrPass(bool showErrmsg)
        {
            return GetRegestryValue("Usr_Pass", showErrmsg);
        }

        public static string GetDtSyncArt(bool showErrmsg = false)
        {
            return GetRegestryValue("DtSyncArt", showErrmsg);
        }

        public static string GetArmSyncArt(bool showErrmsg = false)
        {
            return GetRegestryValue("ArmSyncArt", showErrmsg);
        }

        public static string GetDscSyncArt(bool showErrmsg = false)
        {
            return GetRegestryValue("DscSyncArt", showErrmsg);
        }

        public static string GetPrcSyncArt(bool showErrmsg = false)
        {
            return GetRegestryValue("PrcSyncArt", showErrmsg);
        }

        public static string GetTpCodigo(bool showErrmsg = false)
        {
            return GetRegestryValue("TpCodigo", showErrmsg);
        }

        public static string GetCodArtBeg(bool showErrmsg = false)
        {
            return GetRegestryValue("CodArtBeg", showErrmsg);
        }

        public static string GetCodArtEnd(bool showErrmsg = false)
        {
            return GetRegestryValue("CodArtEnd", showErrmsg);
        }

        public static string GetLicencaRec(bool showErrmsg = false)
        {
            return GetRegestryValue("LicencaRec", showErrmsg);
        }

        public static string GetDeviceName(bool showErrmsg = false)
        {
            return GetRegestryValue("DeviceName", showErrmsg);
        }

        public static string GetLicencaInv(bool showErrmsg)
        {
            return GetRegestryValue("LicencaInv", showErrmsg);
        }

        public static bool GetFlgActArt(bool showErrmsg)
        {
            // Only the exact text "T" counts as true; any other value, including null, is false.
            if (GetRegestryValue("Flag_Actlz_Art", showErrmsg) == "T")
            {
                return true;
            }
            return false;
        }

        public static bool GetWriteLOG(bool showErrmsg)
        {
            if (GetRegestryValue("WritrLOG", showErrmsg) == "T")
            {
                return true;
            }
            return false;
        }

        public static string IsUsingSKUMain()
        {
            // Reports a string flag, "T" or "F", rather than a bool.
            if (GetTpCodigo(false) == "Principal")
            {
                return "T";
            }
            return "F";
        }


        public static string GetListaDocsRec(bool showErrmsg = false)
        {
            return GetRegestryValue("Lista_Doc_Rec", showErrmsg);
        }

        public static string GetListaDocsInv(bool showErrmsg)
        {
            return GetRegestryValue("Lista_Doc_Inv", showErrmsg);
        }

        public static string GetListaDocsVnd(bool showErrmsg)
        {
            return GetRegestryValue("Lista_Doc_Vnd", showErrmsg);
        }

        public static string GetListaDocsEnc(bool showErrmsg)
        {
            return GetRegestryValue("Lista_Doc_Enc", showErrmsg);
        }
        public static string GetTercBeg(bool showErrmsg)
        {
            return GetRegestryValue("TercBeg", showErrmsg);
        }

        public static string GetTercEnd(bool showErrmsg)
        {
            return GetRegestryValue("TercEnd", showErrmsg);
        }

        public static string GetXMLQueryTerc()
        {
            return "";
        }

        private static string GetRegestryValue(string valueName, bool showErrmsg)
        {
            try
            {
                // Registry.GetValue returns the "" default when the name is absent under an
                // existing key, and null when the key itself is missing. A value that is not a
                // string fails the cast.
                return (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\BelsaVia", valueName, "");
            }
            catch (Exception)
            {
                // Every exception, including that failed cast, is swallowed and null is returned.
                // The message box appears only when requested.
                if (showErrmsg)
                {
                    ShowMsgBox.ShowErr("Erro ao carregar as configurações do registro!");
                }
            }
            return null;
        }

        public static string GetFimExperimentacaoMsg()
        {
            return "Atenção, terminou o prazo da licença de utilização do software. Contacte o seu fornecedor.";
        }

          public static int ContagemDecrescente(DateTime dend)
        {
           DateTime dactual = DateTime.Now;
           // TimeSpan.Days truncates toward zero: 36 hours left gives 1, and the count turns
           // negative only once the end is more than a full day past.
           return (dend - dactual).Days;            
        }

         public static int ContagemDecrescente()
        {
            return ContagemDecrescente(new DateTime(3000,6,30,23,59,59));
        }


    }

    public static class PDAKeyboard
    {
        public static void ShowKeyboardIcon(ToolbarControl tBar, string ItemName)
        {
            // GetItemIndex returns -1 for an unknown name, so the named item must exist on the
            // toolbar.
            ChangeKBicon(true, tBar, PDAToolBar.GetItemIndex(tBar, ItemName));
        }

        public static void HideKeyboardIcon(ToolbarControl tBar, string ItemName)
        {
            ChangeKBicon(false, tBar, PDAToolBar.GetItemIndex(tBar, ItemName));
        }


        private static void ChangeKBicon(bool isOpen, ToolbarControl tBar, int index)
        {
            // An open keyboard gets the KbOff image and a closed one gets KbOn. Both the default
            // and pressed states are set, so pressing the item does not switch icons.
            if (isOpen)
            {
                tBar.Items[index].ImageDefault = MainResources.KbOff24x24;
                tBar.Items[index].ImagePressed = MainResources.KbOff24x24;
            }
            else
            {
                tBar.Items[index].ImageDefault = MainResources.KbOn24x24;
                tBar.Items[index].ImagePressed = MainResources.KbOn24x24;
            }
        }
    }

    public static class PDAToolBar
    {
        public static int GetItemIndex(ToolbarControl tBar, string ItemName)
        {
            for (int i = 0; i < tBar.Items.Count; i++)
            {
                // A case-sensitive match on Name. The first matching item wins, and -1 means none
                // matched.
                if (tBar.Items[i].Name.Equals(ItemName))
                {
                    return i;
                }
            }
            return -1;
        }

        public static void ReDrawFormCloseBtn(ToolbarControl toolbar, int itemIndex, int formWidth)
        {
            // The item spans the form width minus 30 pixels and is 20 pixels high, so a 240-pixel
            // form gives 210 × 20.
            toolbar.Items[itemIndex].CustomSize = new System.Drawing.Size(formWidth - 30, 20);
        }
    }
}
