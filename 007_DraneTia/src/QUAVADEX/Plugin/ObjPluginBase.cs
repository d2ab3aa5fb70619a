/*
 * Creates a plugin object by loading an assembly from a path, finding a class by name, and
 * invoking a factory method whose name is given to the constructor.
 */
using System.Diagnostics;
using System.Reflection;
using PelvoRo;

namespace QUAVADEX.Plugin
{
    /// <summary>
    /// Base de todos os objetos plugin
    /// </summary>
    public class ObjPluginBase{
        public string CreateObjMethodName { get; set; }
        
        public ObjPluginBase(string createObjMethodName) {
            CreateObjMethodName = createObjMethodName;
        }

        public CObjPlugin LoadDObjPlg(string className, string dllName)
        {
            System.Diagnostics.Trace.Assert(!(string.IsNullOrEmpty(className)), "Plg.LoadDObjPlg: O nome da classe não pode ser nulo.");
            System.Diagnostics.Trace.Assert(!(string.IsNullOrEmpty(dllName)), "Plg.LoadDObjPlg: O nome do DLL não pode ser nulo.");

            CObjPlugin o = null;
            // Load failures, such as a missing file, are not caught and reach the caller.
            var a = Assembly.LoadFrom(dllName);
            var t = a.GetType(className);
            if (t == null)
            {
                // Returns null when the class is missing. A missing factory method also gives
                // null.
                return null;
            }
            var mi = t.GetMethod(CreateObjMethodName);
            if (mi != null)
            {
                // Invoke(null, null) needs a static method without parameters. A result that is
                // not a CObjPlugin throws InvalidCastException.
                o = (CObjPlugin)mi.Invoke(null, null);
            }
            return o;
        }
    }
}
