/*
 * Runs the device's login sequence with the server from the main form. Assigning ClientCommsState
 * a new value sends a request: SERVER_CONNECT sends the registration XML built by registerdevice,
 * and REGISTER_CLIENT sends a login element asking for configuration. WebCallBack routes each
 * reply by its command to a handler, which parses it through the same registerdevice, sets
 * ValidationOk and queues status texts in _lstWaitMessage. updateCommView later moves those texts
 * into lstResults, one per call. InitCommThreads must run before any of this, because the setter
 * locks on Mutex_ClientCommStauts and the handlers add to _lstWaitMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TI_PDA.Util;
using QUAVADEX.Xml;

namespace TaltaNor.Forms
{
    public delegate void CommsSatusUI(int percentage, String progress);

    public partial class Form_Inicial
    {
        public int ServerRequestWait { get; set; }
        /// <summary>
        /// Members start at 1, so SERVER_CONNECT is 2 and REGISTER_CLIENT is 3; the default value 0
        /// matches none of them.
        /// </summary>
        public enum ClientCommsOpState
        {
            NOT_CONNECTED = 1,
            SERVER_CONNECT,
            REGISTER_CLIENT,
        }

        /// <summary>
        /// Writes the field directly instead of going through ClientCommsState, so no request is
        /// sent. A later assignment of REGISTER_CLIENT is then no change and sends nothing either.
        /// </summary>
        private void InitOffline()
        {
            this._clientCommsState = ClientCommsOpState.REGISTER_CLIENT;
        }


        /// <summary>
        /// Fills registerdevice and posts the body for the given command to prov.serverurl, handing
        /// the form itself to WebRequestsComms. Always returns true; other commands send nothing.
        /// </summary>
        public bool ServerWebRequestCmd(EnumCommsWebRequestCommands webRequestcmd)
        {
            ServerWebRequest webReq = new ServerWebRequest();

            switch (webRequestcmd)
            {

                case EnumCommsWebRequestCommands.ClientRegister:
                    {
                        XmlRequest xmlreq = new XmlRequest();

                        // Cleared before sending, so ValidationOk reads true only after a reply to
                        // this request sets it.
                        this.ValidationOk = false;

                        registerdevice.DevPlatform = (int)PDARegistry.Platform;
                        registerdevice.DevID = PDARegistry.DeviceID.ToString();
                        // When IPAddr is null, the previous DevIP and DevPort stay on the reused
                        // registerdevice, and GetXML sends them if they are still set.
                        if (this.IPAddr != null)
                        {
                            registerdevice.DevIP = this.IPAddr;
                            registerdevice.DevPort = IPPort;
                        }
                        registerdevice.Lat = PDARegistry.Latitude;
                        registerdevice.Long = PDARegistry.Longitude;
                        StringBuilder xmlstr = registerdevice.GetXML();

                        webReq.WebRequestsComms(this, prov.serverurl, EnumCommsWebRequestCommands.ClientRegister, xmlreq.GetBytes(xmlstr));
                    }

                    break;

                case EnumCommsWebRequestCommands.ClientParamsConfig:
                    {
                        XmlRequest xmlreq = new XmlRequest();

                        registerdevice.DevPlatform = (int)PDARegistry.Platform;
                        registerdevice.DevID = PDARegistry.DeviceID.ToString();

                        // This body is a bare login element with no XML declaration, unlike the
                        // GetXML output.
                        StringBuilder xmlstr = new StringBuilder();

                        xmlstr.Append("<login ID=\"");
                        xmlstr.Append(registerdevice.DevID);
                        xmlstr.Append("\" />");

                        webReq.WebRequestsComms(this, prov.serverurl, EnumCommsWebRequestCommands.ClientParamsConfig, xmlreq.GetBytes(xmlstr));
                    }
                    break;
            }
            return true;
        }

        // CallBack Register Device
        public void WebDataRegisterDevice(bool flag_abort, byte[] retdata)
        {
            // An abort and an empty reply both hide the progress panel and leave connected mode.
            // Only the empty reply writes a line to lstResults directly instead of queuing it.
            if (flag_abort)
            {
                this.PanelProgressBar.Visible = false;
                this.Connected_Mode(false);
                return;
            }

            if (retdata == null || retdata.Length == 0)
            {
                this.lstResults.Items.Add("ERROR Web Data Register Device");
                this.PanelProgressBar.Visible = false;
                this.Connected_Mode(false);
                return;
            }

            // The bytes are decoded with the system's default ANSI code page.
            StringBuilder xml = new StringBuilder(System.Text.Encoding.Default.GetString(retdata, 0, retdata.Length));

            // A malformed reply makes ParseXMLRegister throw, and nothing here catches it.
            int res = this.registerdevice.ParseXMLRegister(xml);
            if (res == 0)
            {
                // The checks run in order and each later match overwrites errcode, so Ok wins.
                // With both InvalidDevice and Ok set, the device message is queued and
                // ValidationOk still becomes true. Op 0, including an Op that failed to parse,
                // leaves -1 and queues the generic validation message.
                int errcode = -1;

                if ((registerdevice.Op & (ulong)EnumRegisterOp.InvalidLogin) != 0)
                {
                    errcode = 1;

                    this._lstWaitMessage.Add("Utilizador Inválido");
                }

                if ((registerdevice.Op & (ulong)EnumRegisterOp.InvalidDevice) != 0)
                {
                    errcode = 2;
                    this._lstWaitMessage.Add("Dispositivo Não Autorizado");
                }

                if ((registerdevice.Op & (ulong)EnumRegisterOp.Ok) != 0)
                {
                    errcode = 0;
                }
                if (errcode == -1)
                {
                    this._lstWaitMessage.Add("Validação de Acesso");
                }
                if (errcode == 0)
                {
                    this.ValidationOk = true;
                }
            }
            else
            {
                // ErrMsg from an rc or err reply is not shown; only this fixed text is queued.
                this._lstWaitMessage.Add("Autenticação Inválida");
            }
        }

        // callback ServerClientConfig
        public void WebDataClientParamsConfig(bool flag_abort, byte[] retdata)
        {
            if (flag_abort)
            {
                this.PanelProgressBar.Visible = false;
                this.Connected_Mode(false);
                return;
            }

            if (retdata == null || retdata.Length == 0)
            {
                this.lstResults.Items.Add("ERROR Web Data Register Client Params Config");
                this.PanelProgressBar.Visible = false;
                this.Connected_Mode(false);
                return;
            }

            // The result of ParseXMLCfg is not checked. Any non-empty reply that loads as XML
            // leads to connected mode, with Register and ValidationOk set true.
            StringBuilder xml = new StringBuilder(System.Text.Encoding.Default.GetString(retdata, 0, retdata.Length));

            this.registerdevice.ParseXMLCfg(xml);


            this.Connected_Mode(true);
            this.Register = true;
            this._lstWaitMessage.Add("Autenticação (OK)");
            this.ValidationOk = true;
        }


        /// <summary>
        /// Must be called before ClientCommsState is assigned or updateCommView runs, since a null
        /// lock object or list would throw there. It sets the field directly, so no request is
        /// sent.
        /// </summary>
        public void InitCommThreads()
        {
            _clientCommsState = ClientCommsOpState.NOT_CONNECTED;
            Mutex_ClientCommStauts = new object();
            this._lstWaitMessage = new List<string>();
        }

        public void DeInitCommThreads()
        {
        }

        /// <summary>
        /// This setter alone starts requests, and only on a change: assigning the current value
        /// does nothing. The request is started while the lock is held.
        /// </summary>
        public ClientCommsOpState ClientCommsState
        {
            set
            {
                lock (Mutex_ClientCommStauts)
                {
                    if (_clientCommsState != value)
                    {
                        this._clientCommsState = value;

                        switch (value)
                        {
                            case ClientCommsOpState.NOT_CONNECTED:
                                break;

                            case ClientCommsOpState.SERVER_CONNECT:
                                ServerWebRequestCmd(EnumCommsWebRequestCommands.ClientRegister);
                                break;

                            case ClientCommsOpState.REGISTER_CLIENT:
                                ServerWebRequestCmd(EnumCommsWebRequestCommands.ClientParamsConfig);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Commands other than the two handled here are ignored.
        /// </summary>
        public void WebCallBack(bool flag_abort, byte[] retdata, EnumCommsWebRequestCommands response)
        {
                switch (response)
                {
                    case EnumCommsWebRequestCommands.ClientRegister:
                        this.WebDataRegisterDevice(flag_abort, retdata);
                        break;

                    case EnumCommsWebRequestCommands.ClientParamsConfig:
                        this.WebDataClientParamsConfig(flag_abort, retdata);
                        break;

                }
        }


        /// <summary>
        /// Shows at most one queued message per call, oldest first, then selects it and scrolls to
        /// it.
        /// </summary>
        private void updateCommView()
        {
            if (this._lstWaitMessage.Count == 0)
            {
                return;
            }

            int nr_items = (this.lstResults).Items.Add(this._lstWaitMessage[0]);

            this.lstResults.ItemIndex = nr_items;
            this.lstResults.EnsureVisible(nr_items);

            this._lstWaitMessage.RemoveAt(0);

            // Reassigns the current value, which the setter treats as no change.
            this.ClientCommsState = _clientCommsState;
        }

        private void RegisterStopWaiting()
        {
        }
    }
}
