namespace SGCDigital
{

    public partial class CargaAreas
    {
        protected global::System.Web.UI.WebControls.Literal LitMsg;
        protected global::System.Web.UI.WebControls.DropDownList DdlArea;
        protected global::System.Web.UI.WebControls.TextBox TxtNombre;
        protected global::System.Web.UI.WebControls.TextBox TxtRuta;
        protected global::System.Web.UI.WebControls.Button BtnGuardar;
        protected global::System.Web.UI.WebControls.Button BtnActualizar;
    }
}
