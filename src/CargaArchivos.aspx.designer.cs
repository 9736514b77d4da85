namespace SGCDigital
{

    public partial class CargaArchivos
    {
        protected global::System.Web.UI.WebControls.Literal LitMsg;
        protected global::System.Web.UI.WebControls.DropDownList DdlArea;
        protected global::System.Web.UI.WebControls.TextBox TxtRuta;
        protected global::System.Web.UI.WebControls.TextBox TxtNombreArchivo;
        protected global::System.Web.UI.WebControls.DropDownList DdlTipo;
        protected global::System.Web.UI.WebControls.Button BtnGuardar;
        protected global::System.Web.UI.WebControls.Button BtnActualizar;
        protected global::System.Web.UI.WebControls.GridView GvArchivos;
    }
}
