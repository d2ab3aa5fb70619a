// Stands in for a plugin DLL a customer adds to DraneTia (outside code of the host): the class QUAVADEX.Plugin.ObjPlg
// loads from the file chosen in Form_Config, through its static CreateObj(). It keeps the commands it is called with.
using System.Collections.Generic;

namespace PelvoRo
{
    public class PluginImpl : CObjPlugin
    {
        readonly List<string> m_Calls = new List<string>();

        public static CObjPlugin CreateObj() { return new PluginImpl(); }

        /// <summary>Keeps "cmd:p1,p2…" and answers 0.</summary>
        public override int Execute(ulong cmd, params object[] p)
        {
            m_Calls.Add(cmd + ":" + string.Join(",", p ?? new object[0]));
            return 0;
        }

        /// <summary>With how, the commands received so far, separated by ";".</summary>
        public override string Info(bool how)
        {
            return how ? string.Join(";", m_Calls) : "Plugin de exemplo";
        }
    }
}
