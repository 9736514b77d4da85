/*
 * Guards pages built on this master. With no Usuario in session it redirects to Login.aspx;
 * otherwise it shows the Administrar menu only to an admin user.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SGCDigital
{
    public partial class SiteMaster : MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Usuario"] == null)
            {
                Response.Redirect("./Login.aspx");
                return;
            }

            // Exact, case-sensitive match on the value Login copied from the user row's fifth
            // column.
            if(Session["TipoUsuario"].ToString()=="admin")
            {
                LiteralMenu.Text = "<li><a runat=\"server\">Administrar</a><ul><li><a runat=\"server\" href=\"CargaArchivos.aspx\">Cargar Archivos</a></li><li><a runat=\"server\" href=\"CargaAreas.aspx\">Nueva Area</a></li><li><a runat=\"server\" href=\"OrdenarElementos.aspx\">Ordenar Archivos</a></li></ul></li>";
            }
            else
            {
                LiteralMenu.Text ="";
            }
        }
    }
}
