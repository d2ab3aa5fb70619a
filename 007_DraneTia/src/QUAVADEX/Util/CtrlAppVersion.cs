/*
 * Splits an eight-digit packed version number into four two-digit parts, checks packed versions
 * against a minimum, and exposes this assembly's version.
 */
using System;
using System.Reflection;

namespace QUAVADEX.Util
{
    public class CtrlAppVersion
    {
        public void GetVersion(long fullversion, ref int major, ref int minor, ref int revision, ref int build)
        {
            // Zero-padded to eight digits, 7700000 becomes 07700000 and yields major 7, minor 70,
            // revision 0, build 0; digits past the eighth of a longer number are dropped.
            string format = "00000000";
            string ver = fullversion.ToString(format);
            major       = int.Parse(ver.Substring(0, 2));
            minor       = int.Parse(ver.Substring(2, 2));
            revision    = int.Parse(ver.Substring(4, 2));
            build       = int.Parse(ver.Substring(6, 2));
        }

        public Version AppVersion{ get { return Assembly.GetExecutingAssembly().GetName().Version; } }

        public bool CompatibilidadeComVersaoBelsaVia(long version)
        {
            return version >= BELSAVIA_VERSION_WORKING;
        }
        
        public const long BELSAVIA_VERSION_WORKING = 7700000;
    }
}
