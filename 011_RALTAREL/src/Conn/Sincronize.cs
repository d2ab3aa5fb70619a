using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Reflection;
using System.Globalization;
using System.IO;
using System.Xml;
using RALTAREL.DB;

namespace RALTAREL.Conn
{
  /// <summary>
  /// Runs each import or upload as its own request to the server. Every public operation connects
  /// first and reports failures through ShowErrMsg rather than throwing. Imports return 0 on
  /// success and -1 on failure or when there is nothing new.
  /// </summary>
  public class Sincronize
  {
    #region EVENTOS

    /// <summary>
    /// Backing delegates for the custom event accessors. A Func delegate with several handlers
    /// returns only the last handler's answer.
    /// </summary>
    private Func<string, bool> ad;
    /// <summary>
    /// Evento que lança o pedido de confirmação da operação
    /// </summary>
    public event Func<string, bool> YesAnswer
    {
      add { ad += value; }
      remove { ad -= value; }
    }

    private Action<string> ae;
    /// <summary>
    /// Evento para mostrar os erros da operação
    /// </summary>
    public event Action<string> ShowErrMsg
    {
      add { ae += value; }
      remove { ae -= value; }
    }

    private Action<string> af;
    /// <summary>
    /// Evento para mostrar as operações efetuadas na sincronização
    /// </summary>
    public event Action<string> ShowInfoMsg
    {
      add { af += value; }
      remove { af -= value; }
    }

    /// <summary>
    /// Evento para enviar informação da operação
    /// </summary>
    public ProgressBarStatus HndPBar = null;

    #endregion

    private HttpBase m_http;
    private IDatabase m_db;

    #region CONSTRUCTORES

    /// <summary>
    /// Construtor da class Sincronize
    /// </summary>
    public Sincronize() : this(null) { }

    //  Informação de utilizador e password para a conexão
    private string m_usr = string.Empty;
    private string m_pwd = string.Empty;
    /// <summary>
    /// Construtor da class Sincronize
    /// </summary>
    /// <param name="db">Pode enviar NULL</param>
    public Sincronize(IDatabase db)
    {
      m_db = db;
      //  Vai buscar o endereço e a porta do WebServerBH na Registry no PDA
      string addr = Util.PDARegistry.ServerAddr;
      if (string.IsNullOrEmpty(addr))
      {
        throw new Exception(Util.PDARegistry.ErrMsg);
      }
      uint port = Util.PDARegistry.ServerPort;
      if (port == 0)
      {
        throw new Exception(Util.PDARegistry.ErrMsg);
      }

      m_usr = Util.PDARegistry.UsrName;
      if (string.IsNullOrEmpty(m_usr))
      {
        throw new Exception(Util.PDARegistry.ErrMsg);
      }

      m_pwd = Util.PDARegistry.UsrPwd;
      if (string.IsNullOrEmpty(m_pwd))
      {
        throw new Exception(Util.PDARegistry.ErrMsg);
      }

      //  cria a classe HttpBase com o endereço e a porta
      m_http = new HttpBase(addr, (ushort)port);
    }

    #endregion

    #region UTIL

    /// <summary>
    /// Informa o progresso da operação na classe Sincronize
    /// </summary>
    /// <param name="value"></param>
    public void SetProgBarValue(int value, params string[] infostatus)
    {
      if (HndPBar != null)
      {
        // Callers here pass 10, 50 and 100 as the progress value, with optional status lines.
        HndPBar(value, infostatus);
      }
    }

    /// <summary>
    /// Envia as mensagens de erro na classe Sincronize
    /// </summary>
    /// <param name="msg"></param>
    private void ShowErr(string msg)
    {
      if (ae != null)
      {
        ae(msg);
      }
    }

    /// <summary>
    /// Envia mensagens de informação na classe Sincronize
    /// </summary>
    /// <param name="msg"></param>
    private void ShowInfo(string msg)
    {
      if (af != null)
      {
        af(msg);
      }
    }

    /// <summary>
    /// Pede feedback se pretende falhar ligação ao programa servidor
    /// </summary>
    /// <param name="question"></param>
    /// <returns></returns>
    private bool Question(string question)
    {
      // With no YesAnswer subscriber this is always false, so Connect makes exactly one attempt
      // and a failed connection is never retried.
      return ad != null && ad(question);
    }

    #endregion

    /// <summary>
    /// Enviar Login e Pwd para o programa de sicronização
    /// </summary>
    /// <param name="usr"></param>
    /// <param name="pwd"></param>
    /// <returns></returns>
    public bool Connect(string usr, string pwd)
    {
      // Keeps retrying with the same credentials for as long as the user agrees. Only a "no"
      // answer, or a missing handler, ends the loop with false.
      while (!m_http.Connect(usr, pwd))
      {
        if (!Question(m_http.GetLastStatusMessage() + " Conectar?"))
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Importa para o PDA a informação dos artigos do programa WebServerBH
    /// </summary>
    public int ImportArtigos()
    {
      //  realizar teste de execução
      Stopwatch _stopWath = new Stopwatch();
      //  path da applicação
      string ApplicationPath = Path.GetDirectoryName((Assembly.GetExecutingAssembly()).GetName().CodeBase) + "\\";

      //  Abrir o ficheiro de log
      FileStream fs = null;
      // The log is opened outside the try block. An error opening it reaches the caller as an
      // exception instead of going through ShowErrMsg.
      fs = System.IO.File.Open(System.IO.Path.Combine(ApplicationPath, "Log.log"), System.IO.FileMode.Append, System.IO.FileAccess.Write);
      StringBuilder sb = new StringBuilder();
      byte[] ba = null;

      try
      {
        //  Vai buscar o valor do armazem na Registry no PDA
        uint ArtSyncArmazem = Util.PDARegistry.ArtSyncArmazem;
        //  Vai buscar os comprimentos da descrição na Registry no PDA
        ushort ArtSyncDescription = Util.PDARegistry.ArtSyncDescription;
        ushort ArtSyncPrice = Util.PDARegistry.ArtSyncPrice;
        ushort ArtSyncCode = Util.PDARegistry.ArtSyncCode;
        //  Vai buscar a data do ultima importação da informação do artigos
        ulong ArtSyncLastDate = Util.PDARegistry.ArtSyncLastDate;
        // A zero date is treated as an unreadable registry value. Nothing is sent and the stored
        // date stays as it was.
        if (ArtSyncLastDate == 0)
        {
          ShowErr(Util.PDARegistry.ErrMsg);
          return -1;
        }

        //  criar o mensagem enviada
        Xml.XmlArt.Request req = new Xml.XmlArt.Request(ArtSyncArmazem, ArtSyncDescription, ArtSyncPrice, ArtSyncLastDate, (ArtSyncCode == 0));
        //  criar mensagem de resposta
        Xml.XmlArt.Response resp = new Xml.XmlArt.Response(m_db);
        // The response reports progress itself while it reads and stores each page.
        resp.HndPbarInfo = HndPBar;
        //  enviar e receber mensagem

        // Escrever a mensagem de início no ficheiro de log
        sb = new StringBuilder("\r\n------------------------------------------------------------\r\n");
        sb.AppendFormat("Inicio > {0} \r\n", DateTime.Now.ToString("G", CultureInfo.CreateSpecificCulture("pt-PT")));
        sb.Append("------------------------------------------------------------\r\n");
        //  Converter string para byte[]
        ba = Encoding.Default.GetBytes(sb.ToString());
        //  Escrever no ficheiro de log
        fs.Write(ba, 0, ba.Length);

        //  Começa a colocar o tempo de execução do algortimo
        _stopWath.Start();

        // Paged transfer. Each request carries the Next value from the previous response, and the
        // loop stops when the server answers with Next equal to 0.
        do
        {
          req.Next = resp.Next;
          req.SetXml();

          //  Para de colocar o tempo de execução do algortimo
          _stopWath.Stop();

          // The stopwatch is paused across Connect, so time spent waiting on a retry prompt is not
          // counted in the logged duration. Connect runs again for every page.
          if (!Connect(m_usr, m_pwd))
          {
            return -1;
          }

          //  Volta a por em contador o tempo de execução do algortimo
          _stopWath.Start();

          if (m_http.SendAndReceive(
          Xml.XmlServices.Cmd(Xml.CmdRequest.SalesSendSkuList), false,
          req.Length,
          req.SendData,
          resp.ReadData
          ) != (0))
          {

            // A negative status means the response reader recorded its own error. Otherwise the
            // transport layer's message is the one that explains the failure.
            if (resp.GetLastStatus() < 0)
            {
              ShowErr(resp.GetLastStatusMessage());
            }
            else
            {
              ShowErr(m_http.GetLastStatusMessage());
            }
            return -1;
          }

          // Escrever a mensagem de cada transferência no ficheiro de log
          sb = new StringBuilder("\r\n");
          // The page number is logged before the increment below, so the first logged transfer
          // shows the counter's starting value.
          sb.AppendFormat("Trasferencia {0} > {1} \r\n", resp.TransfNOfM, DateTime.Now.ToString("G", CultureInfo.CreateSpecificCulture("pt-PT")));
          //  Converter string para byte[]
          ba = Encoding.Default.GetBytes(sb.ToString());
          //  Escrever no ficheiro de log
          fs.Write(ba, 0, ba.Length);

          //  incrementa o contador da transferencia realizada
          resp.TransfNOfM++;
        }
        while (resp.Next != 0);

        // Status 2 means the server had no changes. It returns -1 so the sync date is left
        // untouched, and the finally block still writes the end entry. The "no changes" code
        // differs per command: 2 here, 3 for customers and 1 for documents.
        if (resp.GetLastStatus() == 2)
        {
          //  Não existem alterações para enviar
          ShowInfo(resp.GetLastStatusMessage());
          return -1;
        }

        //  Escreve a última data de sincronização na Registry
        DateTime date = DateTime.Now;
        // The date is stored only after every page has succeeded, and it holds only year, month
        // and day. The next import therefore asks again for everything changed since the start of
        // today.
        Util.PDARegistry.ArtSyncLastDate = (ulong)Util.Date.ToLong(date.Year, date.Month, date.Day);
      }
      catch (Exception e)
      {
        ShowErr(e.Message);
        return -1;
      }
      finally
      {
        //  Para de colocar o tempo de execução do algortimo
        _stopWath.Stop();

        // Escrever a mensagem do fim da sincronização no ficheiro de log
        sb = new StringBuilder("\r\n------------------------------------------------------------\r\n");
        // The fields are written without zero padding. For example, 65 seconds is logged as "0
        // dias 0:1:5".
        sb.AppendFormat("Fim > {0} \r\n", DateTime.Now.ToString("G", CultureInfo.CreateSpecificCulture("pt-PT")));
        sb.AppendFormat("Tempo > {0} dias {1}:{2}:{3} \r\n",
          _stopWath.Elapsed.Days,
          _stopWath.Elapsed.Hours,
          _stopWath.Elapsed.Minutes,
          _stopWath.Elapsed.Seconds
          );
        sb.Append("------------------------------------------------------------\r\n");
        //  Converter string para byte[]
        ba = Encoding.Default.GetBytes(sb.ToString());
        //  Escrever no ficheiro de log
        fs.Write(ba, 0, ba.Length);

        //  Fecha o ficheiro de log
        if (fs != null)
        {
          // The end block is written on every exit from the try block, including the early -1
          // returns and caught exceptions.
          fs.Flush();
          fs.Close();
        }
      }

      return 0;
    }

    /// <summary>
    /// Importa para o PDA a informação dos clientes do programa WebServerBH
    /// </summary>
    public int ImportTerceiros()
    {
      try
      {
        //  Vai buscar a data da última sincronização 
        ulong TercSyncLastDate = Util.PDARegistry.TercSyncLastDate;
        // As with items, a zero last date stops the import before connecting, and it is never
        // overwritten on failure.
        if (TercSyncLastDate == 0)
        {
          ShowErr(Util.PDARegistry.ErrMsg);
          return -1;
        }

        //  Vai buscar o Nr. de vendedor da Config.CC no PDA        
        uint NrVendedor = Util.PDARegistry.NrVendedorCC;

        //  criar o mensagem enviada
        Xml.XmlTerc.Request req = new Xml.XmlTerc.Request(null, null, TercSyncLastDate, NrVendedor);
        //  criar mensagem de resposta
        Xml.XmlTerc.Response resp = new Xml.XmlTerc.Response(m_db);
        resp.HndPbarInfo = HndPBar;

        //  Enviar a informação de utilizador e pass para a conexão
        if (!Connect(m_usr, m_pwd))
        {
          return -1;
        }
        // enviar e receber mensagem
        if (m_http.SendAndReceive(
        Xml.XmlServices.Cmd(Xml.CmdRequest.SalesSendTerList),
        false,
        req.Length,
        req.SendData,
        resp.ReadData) != (0))
        {

          if (resp.GetLastStatus() < 0)
          {
            ShowErr(resp.GetLastStatusMessage());
          }
          else
          {
            ShowErr(m_http.GetLastStatusMessage());
          }

          return -1;
        }

        // Status 3 is this command's "no changes" answer. Returning -1 keeps the stored customer
        // date unchanged.
        if (resp.GetLastStatus() == 3)
        {
          //  Não existem alterações para enviar
          ShowInfo(resp.GetLastStatusMessage());
          return -1;
        }

        //  Escreve a última data de sincronização na Registry
        DateTime date = DateTime.Now;
        Util.PDARegistry.TercSyncLastDate = (ulong)Util.Date.ToLong(date.Year, date.Month, date.Day);
      }
      catch (Exception e)
      {
        ShowErr(e.Message);
        return -1;
      }

      return 0;
    }

    /// <summary>
    /// Importa para o PDA a informação dos meios de pagamento para facturação
    /// </summary>
    public int ImportMPag()
    {
      try
      {
        //  criar o mensagem enviada
        Xml.XmlMPag.Request req = new Xml.XmlMPag.Request(1);
        //  criar mensagem de resposta
        Xml.XmlMPag.Response resp = new Xml.XmlMPag.Response(m_db);
        resp.HndPbarInfo = HndPBar;

        //  Enviar a informação de utilizador e pass para a conexão
        if (!Connect(m_usr, m_pwd))
        {
          return -1;
        }
        // enviar e receber mensagem
        if (m_http.SendAndReceive(
          Xml.XmlServices.Cmd(Xml.CmdRequest.SalesSendTabMPag),
          false,
          req.Length,
          req.SendData,
          resp.ReadData) != (0))
        {

          if (resp.GetLastStatus() < 0)
          {
            ShowErr(resp.GetLastStatusMessage());
          }
          else
          {
            ShowErr(m_http.GetLastStatusMessage());
          }

          return -1;
        }
      }
      catch (Exception e)
      {
        ShowErr(e.Message);
        return -1;
      }

      return 0;
    }

    /// <summary>
    /// Importa para o PDA a informação das condições de pagamento para facturação e gravar na bd
    /// </summary>
    public int ImportCPag()
    {
      try
      {
        //  criar o mensagem enviada
        Xml.XmlCPag.Request req = new Xml.XmlCPag.Request();
        //  criar mensagem de resposta
        Xml.XmlCPag.Response resp = new Xml.XmlCPag.Response(m_db);
        resp.HndPbarInfo = HndPBar;

        //  Enviar a informação de utilizador e pass para a conexão
        if (!Connect(m_usr, m_pwd))
        {
          return -1;
        }
        // enviar e receber mensagem
        if (m_http.SendAndReceive(
          Xml.XmlServices.Cmd(Xml.CmdRequest.SalesSendTabCPag),
          false,
          req.Length,
          req.SendData,
          resp.ReadData) != (0))
        {

          if (resp.GetLastStatus() < 0)
          {
            ShowErr(resp.GetLastStatusMessage());
          }
          else
          {
            ShowErr(m_http.GetLastStatusMessage());
          }

          return -1;
        }
      }
      catch (Exception e)
      {
        ShowErr(e.Message);
        return -1;
      }

      return 0;
    }

    /// <summary>
    /// Importa para o PDA a informação das unidades de medida para os documentos de venda
    /// </summary>
    public int ImportCDU()
    {

      try
      {
        //  criar o mensagem enviada
        Xml.XmlCDU.Request req = new Xml.XmlCDU.Request();
        //  criar mensagem de resposta
        Xml.XmlCDU.Response resp = new Xml.XmlCDU.Response(m_db);
        resp.HndPbarInfo = HndPBar;

        //  Enviar a informação de utilizador e pass para a conexão
        if (!Connect(m_usr, m_pwd))
        {
          return -1;
        }
        if (m_http.SendAndReceive(
          Xml.XmlServices.Cmd(Xml.CmdRequest.SalesSendTabCDUs),
          false,
          req.Length,
          req.SendData,
          resp.ReadData) != (0))
        {

          if (resp.GetLastStatus() < 0)
          {
            ShowErr(resp.GetLastStatusMessage());
          }
          else
          {
            ShowErr(m_http.GetLastStatusMessage());
          }

          return -1;
        }
      }
      catch (Exception e)
      {
        ShowErr(e.Message);
        return -1;
      }

      return 0;
    }

    /// <summary>
    /// Importa para o PDA os campos de extensão para o tipo de lista em todos os documentos de compra e venda
    /// 
    /// </summary>
    public int ImportCamposTipoLista()
    {

      try
      {
        //  criar o mensagem enviada
        Xml.XmlCamposTipoLista.Request req = new Xml.XmlCamposTipoLista.Request();
        //  criar mensagem de resposta
        Xml.XmlCamposTipoLista.Response resp = new Xml.XmlCamposTipoLista.Response(m_db);
        resp.HndPbarInfo = HndPBar;

        //  Enviar a informação de utilizador e pass para a conexão
        if (!Connect(m_usr, m_pwd))
        {
          return -1;
        }
        if (m_http.SendAndReceive(
          Xml.XmlServices.Cmd(Xml.CmdRequest.SalesSendTabEnumDiv),
          false,
          req.Length,
          req.SendData,
          resp.ReadData) != (0))
        {

          if (resp.GetLastStatus() < 0)
          {
            ShowErr(resp.GetLastStatusMessage());
          }
          else
          {
            ShowErr(m_http.GetLastStatusMessage());
          }

          return -1;
        }
      }
      catch (Exception e)
      {
        ShowErr(e.Message);
        return -1;
      }

      return 0;
    }

    /// <summary>
    /// Importa para o PDA a última assinatura do tipo de documento indicado
    /// 
    /// </summary>
    public int ImportCamposTipoLista(string doctipo)
    {
      try
      {
        //  criar o mensagem enviada
        Xml.XmlDoc.RequestSign req = new Xml.XmlDoc.RequestSign(doctipo);
        //  criar mensagem de resposta
        Xml.XmlDoc.ResponseSign resp = new Xml.XmlDoc.ResponseSign(m_db, doctipo);
        resp.HndPbarInfo = HndPBar;

        //  Enviar a informação de utilizador e pass para a conexão
        if (!Connect(m_usr, m_pwd))
        {
          return -1;
        }
        if (m_http.SendAndReceive(
          Xml.XmlServices.Cmd(Xml.CmdRequest.SalesSendLastSign),
          false,
          req.Length,
          req.SendData,
          resp.ReadData) != (0))
        {

          if (resp.GetLastStatus() < 0)
          {
            ShowErr(resp.GetLastStatusMessage());
          }
          else
          {
            ShowErr(m_http.GetLastStatusMessage());
          }

          return -1;
        }
      }
      catch (Exception e)
      {
        ShowErr(e.Message);
        return -1;
      }

      return 0;
    }

    /// <summary>
    /// Importa para o PDA os descontos nos artigos dos documentos de compra e venda
    /// </summary>
    public int ImportMDescontos()
    {
      try
      {
        //  criar o mensagem enviada
        Xml.XmlMDescontos.Request req = new Xml.XmlMDescontos.Request();
        //  criar mensagem de resposta
        Xml.XmlMDescontos.Response resp = new Xml.XmlMDescontos.Response(m_db);
        resp.HndPbarInfo = HndPBar;

        //  Enviar a informação de utilizador e pass para a conexão
        if (!Connect(m_usr, m_pwd))
        {
          return -1;
        }
        if (m_http.SendAndReceive(
          Xml.XmlServices.Cmd(Xml.CmdRequest.SalesSendMatDscnt),
          false,
          req.Length,
          req.SendData,
          resp.ReadData) != (0))
        {

          if (resp.GetLastStatus() < 0)
          {
            ShowErr(resp.GetLastStatusMessage());
          }
          else
          {
            ShowErr(m_http.GetLastStatusMessage());
          }

          return -1;
        }
      }
      catch (Exception e)
      {
        ShowErr(e.Message);
        return -1;
      }

      return 0;
    }

    /// <summary>
    /// Importa para o PDA a informação dos códigos de contracto
    /// </summary>
    public int ImportNegoccAC()
    {
      try
      {
        //  criar o mensagem enviada
        Xml.XmlNegccAC.Request req = new Xml.XmlNegccAC.Request();
        //  criar mensagem de resposta
        Xml.XmlNegccAC.Response resp = new Xml.XmlNegccAC.Response(m_db);
        resp.HndPbarInfo = HndPBar;

        //  Enviar a informação de utilizador e pass para a conexão
        if (!Connect(m_usr, m_pwd))
        {
          return -1;
        }
        if (m_http.SendAndReceive(
          Xml.XmlServices.Cmd(Xml.CmdRequest.SalesSendNegccAC),
          false,
          req.Length,
          req.SendData,
          resp.ReadData) != (0))
        {

          if (resp.GetLastStatus() < 0)
          {
            ShowErr(resp.GetLastStatusMessage());
          }
          else
          {
            ShowErr(m_http.GetLastStatusMessage());
          }

          return -1;
        }
      }
      catch (Exception e)
      {
        ShowErr(e.Message);
        return -1;
      }

      return 0;
    }

    /// <summary>
    /// Importa para o PDA a informação do tipo de situação do cliente
    /// </summary>
    public int ImportSituacaoCli()
    {
      try
      {
        //  criar o mensagem enviada
        Xml.XmlTipoSituacao.Request req = new Xml.XmlTipoSituacao.Request();
        //  criar mensagem de resposta
        Xml.XmlTipoSituacao.Response resp = new Xml.XmlTipoSituacao.Response(m_db);
        resp.HndPbarInfo = HndPBar;

        //  Enviar a informação de utilizador e pass para a conexão
        if (!Connect(m_usr, m_pwd))
        {
          return -1;
        }
        if (m_http.SendAndReceive(
          Xml.XmlServices.Cmd(Xml.CmdRequest.SalesSendTabTipoSituacao),
          false,
          req.Length,
          req.SendData,
          resp.ReadData) != (0))
        {

          if (resp.GetLastStatus() < 0)
          {
            ShowErr(resp.GetLastStatusMessage());
          }
          else
          {
            ShowErr(m_http.GetLastStatusMessage());
          }

          return -1;
        }
      }
      catch (Exception e)
      {
        ShowErr(e.Message);
        return -1;
      }

      return 0;
    }

    /// <summary>
    /// Importa para o PDA os grupos de documento de compra e venda
    /// </summary>
    public int ImportMExp()
    {
      try
      {
        //  criar o mensagem enviada
        Xml.XmlMExp.Request req = new Xml.XmlMExp.Request();
        //  criar mensagem de resposta
        Xml.XmlMExp.Response resp = new Xml.XmlMExp.Response(m_db);
        resp.HndPbarInfo = HndPBar;

        //  Enviar a informação de utilizador e pass para a conexão
        if (!Connect(m_usr, m_pwd))
        {
          return -1;
        }
        if (m_http.SendAndReceive(
          Xml.XmlServices.Cmd(Xml.CmdRequest.SalesSendTabMExp),
          false,
          req.Length,
          req.SendData,
          resp.ReadData) != (0))
        {

          if (resp.GetLastStatus() < 0)
          {
            ShowErr(resp.GetLastStatusMessage());
          }
          else
          {
            ShowErr(m_http.GetLastStatusMessage());
          }

          return -1;
        }
      }
      catch (Exception e)
      {
        ShowErr(e.Message);
        return -1;
      }

      return 0;
    }

    /// <summary>
    /// Importa para o PDA a informação dos motivos de regularização forçada
    /// </summary>
    public int ImportMRegForc()
    {
      try
      {
        //  criar o mensagem enviada
        Xml.XmlMReg.Request req = new Xml.XmlMReg.Request();
        //  criar mensagem de resposta
        Xml.XmlMReg.Response resp = new Xml.XmlMReg.Response(m_db);
        resp.HndPbarInfo = HndPBar;

        //  Enviar a informação de utilizador e pass para a conexão
        if (!Connect(m_usr, m_pwd))
        {
          return -1;
        }
        if (m_http.SendAndReceive(
          Xml.XmlServices.Cmd(Xml.CmdRequest.SalesSendTabMotReg),
          false,
          req.Length,
          req.SendData,
          resp.ReadData) != (0))
        {

          if (resp.GetLastStatus() < 0)
          {
            ShowErr(resp.GetLastStatusMessage());
          }
          else
          {
            ShowErr(m_http.GetLastStatusMessage());
          }

          return -1;
        }
      }
      catch (Exception e)
      {
        ShowErr(e.Message);
        return -1;
      }

      return 0;
    }

    #region DOCUMENT

    /// <summary>
    /// Importa para o PDA a informação dos documentos do programa WebServerBH
    /// </summary>
    /// <param name="skulist"></param>
    /// <param name="terclist"></param>
    /// <param name="doclist"></param>
    public int ImportDocumento(bool skulist, bool terclist, params string[] doclist)
    {
      try
      {
        //  Vai buscar o valor do armazem na Registry no PDA
        uint ArtSyncArmazem = Util.PDARegistry.ArtSyncArmazem;
        //  Vai buscar os comprimentos da descrição na Registry no PDA
        ushort ArtSyncDescription = Util.PDARegistry.ArtSyncDescription;
        ushort ArtSyncPrice = Util.PDARegistry.ArtSyncPrice;
        // The same rule as in ImportArtigos: a stored code setting of 0 becomes true.
        bool ArtSynccodartigo = Util.PDARegistry.ArtSyncCode == 0 ? true : false;

        // Criar a mensagem a enviar
        Xml.XmlDoc.Request req = new Xml.XmlDoc.Request(skulist, terclist, ArtSyncArmazem, ArtSyncDescription, ArtSyncPrice, ArtSynccodartigo, doclist);
        //  Criar mensagem de resposta
        Xml.XmlDoc.Response resp = new Xml.XmlDoc.Response(m_db);
        resp.HndPbarInfo = HndPBar;

        //  Enviar a informação de utilizador e pass para a conexão
        if (!Connect(m_usr, m_pwd))
        {
          return -1;
        }
        //  enviar e receber a mensagem
        if (m_http.SendAndReceive(
          Xml.XmlServices.Cmd(Xml.CmdRequest.SalesSendListDoc),
          false,
          req.Length,
          req.SendData,
          resp.ReadData) != (0))
        {

          if (resp.GetLastStatus() < 0)
          {
            ShowErr(resp.GetLastStatusMessage());
          }
          else
          {
            ShowErr(m_http.GetLastStatusMessage());
          }

          return -1;
        }

        // Status 1 means no documents matched. It is reported as information but still counts as a
        // failure (-1).
        if (resp.GetLastStatus() == 1)
        {
          //  Não existem alterações para enviar
          ShowInfo(resp.GetLastStatusMessage());
          return -1;
        }
      }
      catch (Exception e)
      {
        ShowErr(e.Message);
        return -1;
      }

      return 0;
    }

    //  Enviar documento

    /// <summary>
    /// Enviar documento PDA
    /// </summary>
    /// <param name="doc"></param>
    public int SendDocumento(Docum.CDocumento doc)
    {
      int retorno = -1;

      try
      {
        #region CONSTROI O DOCUMENTO A ENVIAR

        Xml.XmlDoc.BuildDoc build = new Xml.XmlDoc.BuildDoc(this.m_db, doc);
        build.HndPbarInfo = this.HndPBar;

        // A negative build result is returned as is, so callers may see codes other than -1 from
        // this method.
        if ((retorno = build.BuildDocument()) < (0))
        {
          this.ShowErr(build.GetLastStatusMessage());
          return retorno;
        }

        #endregion

        #region ENVIA O DOCUMENTO PARA O SERVIDOR

        // The build may have returned a non-negative value. retorno is reset so that every later
        // early exit reports -1.
        retorno = -1;
        Xml.XmlDoc.CheckResponse resp = new Xml.XmlDoc.CheckResponse();
        resp.HndPbarInfo = HndPBar;

        SetProgBarValue(10, "A enviar o documento...");
        if (!Connect(m_usr, m_pwd))
        {
          return -1;
        }

        SetProgBarValue(50, "A enviar o documento...");
        if (m_http.SendAndReceive(
          Xml.XmlServices.Cmd(Xml.CmdRequest.DocFchDocInsert),
          false,
          build.Length,
          build.SendData,
          resp.ReadData) != (0))
        {
          if (resp.GetLastStatus() < 0)
          {
            ShowErr(resp.GetLastStatusMessage());
          }
          else
          {
            ShowErr(m_http.GetLastStatusMessage());
          }
          return retorno;
        }

        //  Apagar o documento do PDA
        if (doc.Delete(1) == false)
        {
          ShowErr(doc.GetLastStatusMessage());
          return retorno;
        }

        // Documents the build marked for forced total settlement are sent one by one after the
        // main document. Their failures are only reported; they never stop the loop or change
        // retorno.
        if (build.ForcarRegulTotal != null && build.ForcarRegulTotal.Count > (0))
        {
          using (Docum.CDocTipo dt = new Docum.CDocTipo(this.m_db))
          {
            foreach (KeyValuePair<long, Table.DocFchRec> keyDoc in build.ForcarRegulTotal)
            {
              dt.RecordLocal = dt.GetRec(keyDoc.Value.DocTipo);
              if (dt.RecordLocal != null)
              {
                using (Docum.CDocumento docs = new Docum.CDocumento(this.m_db, dt.RecordLocal.DocTipo, keyDoc.Value.NrDoc))
                {
                  if (docs.RecordLocal != null)
                  {
                    {
                      long id = docs.RecordLocal.AI_Doc;
                      // Narrows the key range to this single record, in the same way SendAllDocs
                      // opens it to 0..long.MaxValue.
                      docs.SetKeyID(id, id);
                    }

                    if (SendRegulForcadaDocum(docs) >= (0))
                    {
                      // Local removal runs only after the forced settlement was accepted. The
                      // second removal is tried only when the first one succeeded and the document
                      // has no lancamento left.
                      if (docs.Delete(3) == false)
                      {
                        this.ShowErr(docs.GetLastStatusMessage());
                      }
                      else if (docs.HasLancamento() == false)
                      {
                        if (docs.Delete(0) == false)
                        {
                          this.ShowErr(docs.GetLastStatusMessage());
                        }
                      }
                    }
                  }
                  else
                  {
                    this.ShowErr(docs.GetLastStatusMessage());
                  }
                }
              }
              else
              {
                this.ShowErr(dt.GetLastStatusMessage());
              }
            }
          }
        }

        // This check comes after the local delete and the settlements, so a status of 1 still
        // returns -1 once those steps have already happened.
        if (resp.GetLastStatus() == 1)
        {
          //  Não existem alterações para enviar
          ShowInfo(resp.GetLastStatusMessage());
          return retorno;
        }

        retorno = 0;

        #endregion
      }
      catch (Exception e)
      {
        ShowErr(e.Message);
      }
      finally
      {
        // Runs on every path, including exceptions, so the progress display always ends at 100
        // with a success or error line that matches retorno.
        SetProgBarValue(100, retorno == (0) ? "Documento enviado" : "Erro no envio do documento");
      }

      return retorno;
    }

    /// <summary>
    /// Sends every record of the given type whose Deleted flag is 0. The result is that of the last
    /// document sent, or -1 if none was sent, so earlier failures are not reflected in it.
    /// </summary>
    public int SendAllDocs(Table.DocTipoRec DocTipo)
    {
      int retorno = -1;

      using (Docum.CDocumento docs = new Docum.CDocumento(DocTipo.DocTipo, this.m_db))
      {
        docs.SetKeyID(0, long.MaxValue);
        bool ok = docs.GetFirst();
        while (ok)
        {
          if (docs.RecordLocal.Deleted == 0)
          {
            retorno = SendDocumento(docs);
          }
          ok = docs.GetNext();
        }
      }

      return retorno;
    }

    /// <summary>
    /// Builds and uploads one forced total settlement. It returns the build's negative code, -1 on
    /// connection or transfer failure, or 0 on success.
    /// </summary>
    public int SendRegulForcadaDocum(Docum.CDocumento doc)
    {
      int retorno = -1;

      Xml.XmlDoc.BuildDocRegulForcada build = new Xml.XmlDoc.BuildDocRegulForcada(this.m_db, doc);
      build.HndPbarInfo = this.HndPBar;

      if ((retorno = build.Build()) < (0))
      {
        this.ShowErr(build.GetLastStatusMessage());
        return retorno;
      }

      // The build may have returned a non-negative value, so retorno is reset before the transfer
      // steps.
      retorno = -1;
      // This response is created for the forced-settlement answer rather than for the default
      // document insert.
      Xml.XmlDoc.CheckResponse resp = new Xml.XmlDoc.CheckResponse(Xml.XmlDoc.CheckResponse.TipoResposta.DocSendedForced);
      resp.HndPbarInfo = HndPBar;


      SetProgBarValue(10, "A enviar regularização forçada total...");
      if (!Connect(m_usr, m_pwd))
      {
        return -1;
      }

      // Only the bar value moves here; no status line is passed.
      SetProgBarValue(50);
      if (m_http.SendAndReceive(
        Xml.XmlServices.Cmd(Xml.CmdRequest.DocFchDocForceR),
        false,
        build.Length,
        build.SendData,
        resp.ReadData) != (0))
      {
        if (resp.GetLastStatus() < 0)
        {
          ShowErr(resp.GetLastStatusMessage());
        }
        else
        {
          ShowErr(m_http.GetLastStatusMessage());
        }
        return retorno;
      }

      retorno = 0;

      return retorno;
    }

    #endregion

    /// <summary>
    /// Returns the server's version number, or -1 when the connection, the transfer or the parsing
    /// fails.
    /// </summary>
    public long GetVersaoBelsaVia()
    {
      long retorno = -1;
      SetProgBarValue(10, "A conectar...");
      if (!Connect(m_usr, m_pwd))
      {
        return -1;
      }

      if (HndPBar != null)
      {
        // The progress handler is attached to the HTTP layer only around this single call and
        // removed right after it.
        m_http.HndPBarStatus += HndPBar;
      }
      StringBuilder sb = m_http.SendAndReceive(Xml.XmlServices.Cmd(Xml.CmdRequest.SalesSendVersaoBelsaVia), new StringBuilder("<root/>"), false);
      if (HndPBar != null)
      {
        m_http.HndPBarStatus -= HndPBar;
      }

      if (sb != null)
      {
        // Skips the declaration and any other nodes until the root element is reached. If there is
        // no root element, or it has no versao attribute, -1 is returned with no message.
        System.Xml.XmlReader xml = System.Xml.XmlReader.Create(new StringReader(sb.ToString()));
        try
        {
          // ciclo para ler e saltar a primeira linha <?xml version="1.0" encoding="utf-8" ?>
          while (xml.Read() && (xml.NodeType != XmlNodeType.Element || xml.Name != "root")) ;

          if (xml.Name == "root" && xml.HasAttributes && xml.MoveToAttribute("versao"))
          {
            try
            {
              retorno = xml.ReadContentAsLong();
            }
            catch
            {
              // A versao value that does not parse as a long is reported by showing the whole
              // response text, and -1 is returned.
              ShowErr(sb.ToString());
            }
          }
        }
        catch (XmlException)
        {
          ShowErr(sb.ToString());
        }
        finally
        {
          xml.Close();
        }
      }
      else
      {
        ShowErr(m_http.GetLastStatusMessage());
      }

      return retorno;
    }
  }
}
