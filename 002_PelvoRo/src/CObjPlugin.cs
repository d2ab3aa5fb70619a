namespace PelvoRo
{
    /// <summary>
    /// Base for add-in modules; subclasses dispatch on the numeric cmd, and p may be empty or null.
    /// </summary>
    public abstract class CObjPlugin
    {
       /// <summary>
       /// Executes based on first parameter entered.
       /// </summary>
       /// <param name="cmd">Name of command to assign</param>
       /// <param name="p">Parameters after the command</param>
       /// <returns>Integer status.</returns>
       public abstract int Execute(ulong cmd, params object[] p);

       /// <summary>
       /// Information about the plugin.
       /// </summary>
       /// <returns>Information about the plugin</returns>
       public abstract string Info(bool how);
    }
}
