/*
 * Extends the base start-document control with a method that sets each of its eight icon bitmaps
 * from this project's resource icons.
 */
using TI_PDA.BD.TBL;

namespace DraneTia.Ctrl
{
    public class CtrlStartDoc : TI_PDA.Ctrl.CtrlStartDoc
    {
        public CtrlStartDoc():base()
        {
        }

        /// <summary>
        /// Each call converts the resource icons again with ToBitmap, so it can be used to refresh
        /// the icons after the control is built.
        /// </summary>
        public void ReloadIcons()
        {
            Icon_AddCli.Bitmap = DraneTia.Properties.Resources.AddClient.ToBitmap();
            Icon_AssociarCli.Bitmap = DraneTia.Properties.Resources.AssociarCli.ToBitmap();
            Icon_Orcamento.Bitmap = global::DraneTia.Properties.Resources.Orcamento.ToBitmap();
            Icon_Recolher.Bitmap = global::DraneTia.Properties.Resources.download.ToBitmap();
            Icon_PreVenda.Bitmap = DraneTia.Properties.Resources.PreVenda.ToBitmap();
            Icon_ListCli.Bitmap = DraneTia.Properties.Resources.ListClients.ToBitmap();
            Icon_Sincronizar.Bitmap = DraneTia.Properties.Resources.sync.ToBitmap();
            Icon_SCDoc.Bitmap = DraneTia.Properties.Resources.SC.ToBitmap();
        }
    }
}
