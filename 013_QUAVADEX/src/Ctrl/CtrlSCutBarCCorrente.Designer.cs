namespace QUAVADEX.Ctrl
{
    partial class CtrlSCutBarCCorrente
    {
        /// <summary> 
        /// Contentor dos componentes
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Liberta os recursos em uso
        /// </summary>
        /// <param name="disposing">true se os recursos geridos devem ser libertados</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Inicialização dos componentes
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }

        #endregion
    }
}
