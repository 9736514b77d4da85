/*
 * Signs the user out by removing the six session keys Login sets, then redirects to Login.aspx.
 * SiteMaster sends later requests back there because Usuario is gone.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SGCDigital
{
    public partial class Salir : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Session.Remove("Usuario");
            Session.Remove("NoEmpleado");
            Session.Remove("Id_Area");
            Session.Remove("Area");
            Session.Remove("Listado"); 
            Session.Remove("TipoUsuario");
            Response.Redirect("Login.aspx");
        }
    }
}
