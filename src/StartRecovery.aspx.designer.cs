namespace SGCDigital
{

    public partial class StartRecovery
    {
        protected global::System.Web.UI.WebControls.Literal LitMsg;
        protected global::System.Web.UI.HtmlControls.HtmlForm login;
        protected global::System.Web.UI.WebControls.TextBox TxtPassword;
        protected global::System.Web.UI.WebControls.TextBox TxtPassword2;
        protected global::System.Web.UI.WebControls.Button BtnGuardar;
    }
}
