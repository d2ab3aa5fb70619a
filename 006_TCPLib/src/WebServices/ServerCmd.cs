/*
 * Numbers the commands the server understands, starting at 0 for GetStatus and counting up in
 * declaration order. The values are implicit, so inserting or reordering members renumbers every
 * member after the change.
 */
using System.Xml.XPath;
using System.Security.Cryptography;

namespace WebServices
{
    public enum ServerCmd : int
    {
        GetStatus,
        GetConfig,
        SetConfig,
        GetDBFile,
        SetDBFile,
        SendCPag,
        SendMExp,
        SendMpag,
        SendTipoSituacaoCli,
        SendMDesconto,
        SendNegccAC,
        SendCDU,
        SendCampoTipoLista,
        SendAllCfgTables,
        GetMExp,
        GetCPag,
        GetMpag,
        GetCDU,
        GetCampoTipoLista,
        GetMDesconto,
        GetNegccAC,
        GetTipoSituacaoCli,
        GetAllCfgTables,
        SendAppUpdate,
        SendAppUpdateBin,
        SendRemoteQry,

    }
}
