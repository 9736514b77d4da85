namespace SGCDigital
{

    public partial class RecoveryPassword
    {
        protected global::System.Web.UI.WebControls.Literal LitMsg;
        protected global::System.Web.UI.HtmlControls.HtmlForm login;
        protected global::System.Web.UI.WebControls.TextBox TxtEmpleado;
        protected global::System.Web.UI.WebControls.Button BtnGuardar;
    }
}
