namespace SGCDigital
{

    public partial class _Default
    {
        protected global::System.Web.UI.WebControls.Literal LitMsg;
        protected global::System.Web.UI.WebControls.Literal LitLista;
    }
}
