using System;
using System.Reflection;


namespace RALTAREL.Util
{
    /// <summary>
    /// Representação da versão da aplicação. Nos 8 dígitos, os 2 primeiros representam o major, os 2ºs representam a minor, os 3ºs representam a version, e os 4ºs o build.
    /// </summary>
    public class AppVersionCtrl
    {
        /// <summary>
        /// Retorna Versão actual.
        /// </summary>
        public Version AppVersion
        {
            get
            {                
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        /// <summary>
        /// Compatibilidade de versão com o BelsaVia.
        /// </summary>
        /// <param name="belsaviaversionfromserver"></param>
        /// <param name="belsaviaversiondefinedinPDA"></param>
        public bool CompatibilidadeComVersaoBelsaVia(long belsaviaversionfromserver, long belsaviaversiondefinedinPDA)
        {
            // Equal versions count as compatible. Only a server value lower than the one defined
            // on the device fails.
            return belsaviaversionfromserver >= belsaviaversiondefinedinPDA;
        }

        /// <summary>
        /// O valor dos major, minor, version, build são guardados em 8 dígitos. Os 2 primeiros representam o major, os 2ºs representam a minor, os 3ºs representam a version, e os 4ºs o build.
        /// </summary>
        public void GetVersion(long fullversion, ref int major, ref int minor,
           ref int revision, ref int build)
        {
            // Leading zeros are added up to eight characters. For example, 1020304 becomes "01020304", which gives
            // 1, 2, 3 and 4.
            string value = fullversion.ToString();
            if (value.Length < 8)
            {
                value = value.PadLeft(8, '0');
            }
            // Each part is two digits taken from a string of at least eight characters. Any digits
            // after the eighth are ignored.
            major = Int32.Parse(value.Substring(0, 2));
            minor = Int32.Parse(value.Substring(2, 2));
            revision = Int32.Parse(value.Substring(4, 2));
            build = Int32.Parse(value.Substring(6, 2));
        }
    }
}
