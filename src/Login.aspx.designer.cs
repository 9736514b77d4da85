namespace SGCDigital
{

    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm login;
        protected global::System.Web.UI.WebControls.TextBox user;
        protected global::System.Web.UI.WebControls.TextBox pass;
        protected global::System.Web.UI.WebControls.Label LitErro;
        protected global::System.Web.UI.WebControls.Button do_login;
    }
}
