using System;
using System.Reflection;

namespace RALTAREL.Util
{
    /// <summary>
    /// Controlo de versões da aplicação
    /// </summary>
    public class AppVersionCtrl
    {
        /// <summary>
        /// Decompõe a versão completa (MMmmrrbb) nas suas partes
        /// </summary>
        public void GetVersion(long fullversion, ref int major, ref int minor, ref int revision, ref int build)
        {
            string ver = fullversion.ToString();
            // Leading zeros are added up to eight characters. For example, 1020304
            // becomes "01020304", giving 1.2.3.4.
            if (ver.Length < 8)
            {
                ver = ver.PadLeft(8, '0');
            }
            major = int.Parse(ver.Substring(0, 2));
            minor = int.Parse(ver.Substring(2, 2));
            revision = int.Parse(ver.Substring(4, 2));
            build = int.Parse(ver.Substring(6, 2));
        }

        /// <summary>
        /// Versão da aplicação
        /// </summary>
        public Version AppVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version; }
        }

        /// <summary>
        /// Verifica se a versão do servidor é compatível com a definida no equipamento
        /// </summary>
        public bool CompatibilidadeComVersaoBelsaVia(long belsaviaversionfromserver, long belsaviaversiondefinedinPDA)
        {
            // The server version is compatible when it is equal to or newer than the device's
            // version.
            return belsaviaversionfromserver >= belsaviaversiondefinedinPDA;
        }
    }
}
