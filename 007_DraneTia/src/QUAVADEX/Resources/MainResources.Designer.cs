namespace QUAVADEX.Resources {
    /// <summary>
    ///   Uma classe de recurso fortemente tipado, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Essa classe foi gerada automaticamente com a classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para acrescentar ou remover um membro, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class MainResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal MainResources() {
        }
        
		/// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache, utilizada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ".Resources.MainResources", typeof(MainResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
		/// <summary>
        ///   Substitui a propriedade CurrentUICulture do encadeamento atual para todas as
        ///   pesquisas de Resource acessadas por intermédio dessa classe de Resource fortemente tipada.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Icon semelhante a (Icon).
        /// </summary>
        public static System.Drawing.Icon ArtGEST6 {
            get {
                object obj = ResourceManager.GetObject("ArtGEST6", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap box_new_48x48 {
            get {
                object obj = ResourceManager.GetObject("box_new_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap cleanDB {
            get {
                object obj = ResourceManager.GetObject("cleanDB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap closeBtn {
            get {
                object obj = ResourceManager.GetObject("closeBtn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap closeBtnPress {
            get {
                object obj = ResourceManager.GetObject("closeBtnPress", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap data_server_new {
            get {
                object obj = ResourceManager.GetObject("data_server_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap deleteDB {
            get {
                object obj = ResourceManager.GetObject("deleteDB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap deleteLct {
            get {
                object obj = ResourceManager.GetObject("deleteLct", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap deleteLct24x24 {
            get {
                object obj = ResourceManager.GetObject("deleteLct24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap deleteLct24x24_selected {
            get {
                object obj = ResourceManager.GetObject("deleteLct24x24_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap EdtLct {
            get {
                object obj = ResourceManager.GetObject("EdtLct", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap EdtLct24x24 {
            get {
                object obj = ResourceManager.GetObject("EdtLct24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap EdtLct24x24_selected {
            get {
                object obj = ResourceManager.GetObject("EdtLct24x24_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap floppy {
            get {
                object obj = ResourceManager.GetObject("floppy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap floppy_selected {
            get {
                object obj = ResourceManager.GetObject("floppy_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap invoice_Armazem_48x48 {
            get {
                object obj = ResourceManager.GetObject("invoice_Armazem-48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap invoice_Clientes_48x48 {
            get {
                object obj = ResourceManager.GetObject("invoice_Clientes-48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap invoice_new_48x48 {
            get {
                object obj = ResourceManager.GetObject("invoice_new-48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap KbOff24x24 {
            get {
                object obj = ResourceManager.GetObject("KbOff24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap KbOff24x24_Pressed {
            get {
                object obj = ResourceManager.GetObject("KbOff24x24_Pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap KBOff40x28_Pressed {
            get {
                object obj = ResourceManager.GetObject("KBOff40x28_Pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap KbOn24x24_Pressed {
            get {
                object obj = ResourceManager.GetObject("KbOn24x24_Pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap KBOn40x28_Pressed {
            get {
                object obj = ResourceManager.GetObject("KBOn40x28_Pressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap KbOn24x24 {
            get {
                object obj = ResourceManager.GetObject("KbOn24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap lupa {
            get {
                object obj = ResourceManager.GetObject("lupa", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap Next24x24 {
            get {
                object obj = ResourceManager.GetObject("Next24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap Next24x24_selected {
            get {
                object obj = ResourceManager.GetObject("Next24x24_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap PDA_new_48x48 {
            get {
                object obj = ResourceManager.GetObject("PDA_new-48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap search32x24 {
            get {
                object obj = ResourceManager.GetObject("search32x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap search32x24_selected {
            get {
                object obj = ResourceManager.GetObject("search32x24_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap sendDoc {
            get {
                object obj = ResourceManager.GetObject("sendDoc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap sendDoc_selected {
            get {
                object obj = ResourceManager.GetObject("sendDoc_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap Settings_new_48x48 {
            get {
                object obj = ResourceManager.GetObject("Settings_new-48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap skinNumb {
            get {
                object obj = ResourceManager.GetObject("skinNumb", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap skinNumbSel {
            get {
                object obj = ResourceManager.GetObject("skinNumbSel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap skinText {
            get {
                object obj = ResourceManager.GetObject("skinText", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap skinTextSel {
            get {
                object obj = ResourceManager.GetObject("skinTextSel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap Tab_DocLanc_NaoSeleccionado {
            get {
                object obj = ResourceManager.GetObject("Tab_DocLanc_NaoSeleccionado", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap Tab_DocLanc_Seleccionado {
            get {
                object obj = ResourceManager.GetObject("Tab_DocLanc_Seleccionado", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap Tab_DocObs_NaoSeleccionado {
            get {
                object obj = ResourceManager.GetObject("Tab_DocObs_NaoSeleccionado", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap Tab_DocObs_Seleccionado {
            get {
                object obj = ResourceManager.GetObject("Tab_DocObs_Seleccionado", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap Tab_DocTerceir_NaoSeleccionado {
            get {
                object obj = ResourceManager.GetObject("Tab_DocTerceir_NaoSeleccionado", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap Tab_DocTerceir_Seleccionado {
            get {
                object obj = ResourceManager.GetObject("Tab_DocTerceir_Seleccionado", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap Tab_Off_new {
            get {
                object obj = ResourceManager.GetObject("Tab_Off_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap Tab_Off_Preto96x56 {
            get {
                object obj = ResourceManager.GetObject("Tab_Off_Preto96x56", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap Tab_On_new {
            get {
                object obj = ResourceManager.GetObject("Tab_On_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap TabBackground_new {
            get {
                object obj = ResourceManager.GetObject("TabBackground_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap tBar_Icon1 {
            get {
                object obj = ResourceManager.GetObject("tBar_Icon1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap tBar1 {
            get {
                object obj = ResourceManager.GetObject("tBar1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap tBar2 {
            get {
                object obj = ResourceManager.GetObject("tBar2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap tBar60x32_selected {
            get {
                object obj = ResourceManager.GetObject("tBar60x32_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap tBar60x44_selected {
            get {
                object obj = ResourceManager.GetObject("tBar60x44_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap ToolBar1 {
            get {
                object obj = ResourceManager.GetObject("ToolBar1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap ToolBar2 {
            get {
                object obj = ResourceManager.GetObject("ToolBar2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap TB_BottomBackGround {
            get {
                object obj = ResourceManager.GetObject("TB_BottomBackGround", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap TB_BottomCenter_Pressed {
            get {
                object obj = ResourceManager.GetObject("TB_BottomCenterPressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap TB_BottomLeft_Pressed {
            get {
                object obj = ResourceManager.GetObject("TB_BottomLeftPressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap TB_BottomRight_Pressed {
            get {
                object obj = ResourceManager.GetObject("TB_BottomRightPressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap TB_TopBackGround {
            get {
                object obj = ResourceManager.GetObject("TB_TopBackGround", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap TB_TopClose_Default {
            get {
                object obj = ResourceManager.GetObject("TB_TopCloseDefault", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap TB_TopClose_Pressed {
            get {
                object obj = ResourceManager.GetObject("TB_TopClosePressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap TB_TopHome_Default {
            get {
                object obj = ResourceManager.GetObject("TB_TopHomeDefault", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap PadLock32x32 {
            get {
                object obj = ResourceManager.GetObject("PadLock32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap TB_TopHome_Pressed {
            get {
                object obj = ResourceManager.GetObject("TB_TopHomePressed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap Upload24x24 {
            get {
                object obj = ResourceManager.GetObject("Upload24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap users_new_48x48 {
            get {
                object obj = ResourceManager.GetObject("users_new-48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap web_server_new {
            get {
                object obj = ResourceManager.GetObject("web_server_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap OkBtn {
            get {
                object obj = ResourceManager.GetObject("OkBtn_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap OkBtnPress {
            get {
                object obj = ResourceManager.GetObject("OkBtnPress_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap FlashDrive32x32_Default {
            get {
                object obj = ResourceManager.GetObject("Drive-Gray-USB-icon_default", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura um recurso localizado do tipo System.Drawing.Bitmap semelhante a (Bitmap).
        /// </summary>
        public static System.Drawing.Bitmap FlashDrive32x32_Selected {
            get {
                object obj = ResourceManager.GetObject("Drive-Gray-USB-icon_default2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
