namespace SGCDigital
{

    public partial class SiteMaster
    {
        protected global::System.Web.UI.ScriptManager MainSM;
        protected global::System.Web.UI.WebControls.Literal LiteralMenu;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
    }
}
