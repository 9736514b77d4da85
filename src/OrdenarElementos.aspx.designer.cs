namespace SGCDigital
{

    public partial class OrdenarElementos
    {
        protected global::System.Web.UI.WebControls.Literal LitMsg;
        protected global::System.Web.UI.WebControls.DropDownList DdlArea;
        protected global::System.Web.UI.WebControls.ListBox ListArchivos;
        protected global::System.Web.UI.WebControls.ImageButton ImgBtSubir;
        protected global::System.Web.UI.WebControls.ImageButton ImgBtBajar;
        protected global::System.Web.UI.WebControls.ImageButton ImgBtGuardar;
    }
}
