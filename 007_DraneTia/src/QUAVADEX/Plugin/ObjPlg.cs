/*
 * Loads a plugin from the file path in the company configuration and keeps the loaded object in
 * one static field, which every instance and the static IsPlgLoaded and UnloadPlg share. LoadPlg
 * checks the path, asks ObjPluginBase to load the implementation type, and on failure leaves a
 * reason in ErrMsg.
 */
using System.IO;
using QUAVADEX.Util;
using PelvoRo;

namespace QUAVADEX.Plugin
{
    public class ObjPlg : IError
    {
        public static CObjPlugin m_ObjPlugin;
        private ObjPluginBase m_ObjPluginBase;

        public ObjPlg() { m_ObjPluginBase = new ObjPluginBase("CreateObj"); }

        public bool LoadPlg()
        {
            string pluginpth = DraneTia.Program.Config.Company.Plugin;
            if (string.IsNullOrEmpty(pluginpth))
            { 
                ErrMsg = PDARegistry.ErrMsg;
                return false;
            }
            if (!File.Exists(pluginpth))
            {
                ErrMsg = string.Format("O ficheiro do plugin \"{0}\" não existe.", pluginpth);
                return false;
            }
            try 
            { 
                m_ObjPlugin = m_ObjPluginBase.LoadDObjPlg("PelvoRo.PluginImpl", pluginpth);
            } 
            catch 
            { 
                ErrMsg = "Erro ao Carregar o plugin.";
                m_ObjPlugin = null;
            }
            // Success is judged only by whether the static field now holds an object.
            return m_ObjPlugin != null;
        }

        public static void UnloadPlg() { m_ObjPlugin = null; }

        public static bool IsPlgLoaded() { return m_ObjPlugin != null; }

        public string ErrMsg{ get; private set; }

        public int ErrCode{ get; private set; }
    }
}
