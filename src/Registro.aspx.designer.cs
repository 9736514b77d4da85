namespace SGCDigital
{

    public partial class Registro
    {
        protected global::System.Web.UI.WebControls.Literal LitMsg;
        protected global::System.Web.UI.HtmlControls.HtmlForm login;
        protected global::System.Web.UI.WebControls.TextBox TxtEmpleado;
        protected global::System.Web.UI.WebControls.TextBox TxtEmail;
        protected global::System.Web.UI.WebControls.TextBox TxtPass;
        protected global::System.Web.UI.WebControls.TextBox TxtRPass;
        protected global::System.Web.UI.WebControls.DropDownList DdlArea;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Button BtnGuardar;
    }
}
