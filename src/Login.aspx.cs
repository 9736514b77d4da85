/*
 * Signs a user in from the user and pass text boxes. The button handler hands both values to
 * LoginCorrecto. LoginCorrecto encrypts the password, asks ClsLogin.ValidaUsuario for matching
 * rows and, on a hit, fills the session keys that SiteMaster checks and Salir removes. Success
 * redirects to Default.aspx and failure shows a message in LitErro.
 */
using EncriptaByMax;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SGCDigital
{
    public partial class Login : System.Web.UI.Page
    {
        private SGCDigital.Regla_de_Negocios.Login.ClsLogin validaUser = new SGCDigital.Regla_de_Negocios.Login.ClsLogin();
        private MXCriptography MXCriptography = new MXCriptography();
        DataTable dt = new DataTable();
        
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Login1_Authenticate(object sender, AuthenticateEventArgs e)
        {
            Boolean loginCorrecto = false;
            e.Authenticated = loginCorrecto;

            if (loginCorrecto)
            {
                Response.Redirect("Default.aspx");
            }
        }
        private bool LoginCorrecto(string Usuario, string Contrasena)
        {
            try
            {
                validaUser.Usuario = Usuario;
                // The password is sent in encrypted form, and Registro and StartRecovery encrypt
                // with the same Key and IV settings before storing, so the three pages must stay
                // in step on these settings.
                validaUser.Password = MXCriptography.EncriptarCadena(Contrasena, System.Configuration.ConfigurationManager.AppSettings["Key"], System.Configuration.ConfigurationManager.AppSettings["IV"]);
                dt = validaUser.ValidaUsuario();

                if (dt.Rows.Count > 0)
                {
                    // Columns are read by position, 0 to 4; TipoUsuario, taken from column 4, is
                    // the value SiteMaster compares to "admin".
                    Session["Usuario"] = dt.Rows[0][0].ToString();
                    Session["NoEmpleado"] = dt.Rows[0][1].ToString();
                    Session["Id_Area"] = dt.Rows[0][2].ToString();
                    Session["Area"] = dt.Rows[0][3].ToString();
                    Session["Listado"] = "SI";
                    Session["TipoUsuario"] = dt.Rows[0][4].ToString();
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception)
            {
                // Any exception from encryption or from the query is reported to the caller as a
                // failed login.
                return false;
            }
        }

        protected void do_login_Click(object sender, EventArgs e)
        {
            Boolean acceso = LoginCorrecto(user.Text, pass.Text);
            if (acceso)
            {
                Response.Redirect("Default.aspx");
            }
            else
            {
                LitErro.Text = "Error no se reconoce el usuario verifique!";
            }

        }
    }
}
