/*
 * Finishes a password reset started from the emailed link. The first load reads Token from the
 * query string and disables the inputs when it is absent or ValidaToken finds no row. The save
 * button checks that both passwords match, encrypts the new one with the Key and IV settings and
 * calls ReestablecerContraseña for that token. It then schedules a browser redirect to the login
 * page.
 */
using EncriptaByMax;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SGCDigital
{
    public partial class StartRecovery : System.Web.UI.Page
    {
        private SGCDigital.Regla_de_Negocios.Login.ClsLogin recovery = new Regla_de_Negocios.Login.ClsLogin();
        private MXCriptography MXCriptography = new MXCriptography();
        /// <summary>
        /// A new page instance serves each request, so this field is empty on postback and the
        /// click handler reads the query string again.
        /// </summary>
        string token;
        protected void Page_Load(object sender, EventArgs e)
        {
            if(!IsPostBack)
            {   
                token = Request.QueryString["Token"];
                recovery.Token = token;
                if(token==null)
                {
                    LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError("Tu token a Expirado");
                    BloqueaControles();
                }
                else
                {
                    // Any returned row counts as a valid token; zero rows shows the same expiry
                    // message as a missing token.
                    if(recovery.ValidaToken().Rows.Count<=0)
                    {
                        LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError("Tu token a Expirado");
                        BloqueaControles();
                    }
                }
            }
        }
        private void BloqueaControles()
        {
            TxtPassword.Enabled = false;
            TxtPassword2.Enabled = false;
            BtnGuardar.Enabled = false;
        }

        protected void BtnGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                token = Request.QueryString["Token"];

                if (TxtPassword.Text != TxtPassword2.Text)
                {
                    LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError("Las contraseñas no coinciden");
                }
                else
                {
                    recovery.Token = token;
                    recovery.Password = MXCriptography.EncriptarCadena(TxtPassword.Text, System.Configuration.ConfigurationManager.AppSettings["Key"], System.Configuration.ConfigurationManager.AppSettings["IV"]);
                    recovery.ReestablecerContraseña();
                    LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpExito("Tu contraseña se reestablecio correctamente, en un momento seras redireccionado!");
                    // The link built in RecoveryPassword points to /StartRecovery/, so the page
                    // runs one folder down and "../Login.aspx" climbs back to the site root.
                    // setTimeout waits 3000 ms so the success message can be read.
                    string Redirec = " function Redirecciona()" +
                        " { " +
                        "window.location.href = \"../Login.aspx\";}" +
                        " setTimeout(\"Redirecciona()\", 3000);";
                    // true asks for the script tags to be added, and the key stops a second
                    // registration within the same request.
                    ClientScript.RegisterStartupScript(this.GetType(), "Redirecciona", Redirec, true); 
                }

            }
            catch (Exception ex)
            {
                LitMsg.Text = ex.Message;
            }

        }

        protected void Timer1_Tick(object sender, EventArgs e)
        {
            Response.Redirect("Login.aspx");
        }
    }
}
