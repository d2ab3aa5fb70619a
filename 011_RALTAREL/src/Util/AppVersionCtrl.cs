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
            // Only one leading zero is added, so a 7-digit value works. For example, 1020304
            // becomes "01020304", giving 1.2.3.4.
            if (ver.Length < 8)
            {
                ver = ver.Insert(0, "0");
            }
            // Inputs under 7 digits leave fewer than 8 characters, and Substring then throws.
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
