/*
 * Starts a password reset for an employee number. When ValidaUsuario_Recuperar_Pass returns a row,
 * a new token is encrypted, made URL-friendly, stored against the user through RegistraToken and
 * mailed as a link to StartRecovery. Otherwise a warning is shown.
 */
using EncriptaByMax;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SGCDigital
{
    public partial class RecoveryPassword : System.Web.UI.Page
    {
        private SGCDigital.Regla_de_Negocios.Login.ClsLogin Recovery = new Regla_de_Negocios.Login.ClsLogin();
        private MXCriptography MXCriptography = new MXCriptography();
        private SGCDigital.Regla_de_Negocios.Mail.CLsEnviaMail mail = new SGCDigital.Regla_de_Negocios.Mail.CLsEnviaMail();
        DataTable dt = new DataTable();
        private string HTML;
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

        protected void BtnGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                Recovery.Usuario = TxtEmpleado.Text;
                dt = Recovery.ValidaUsuario_Recuperar_Pass();

                if(dt.Rows.Count>0)
                {
                    string Token= MXCriptography.EncriptarCadena(Regla_de_Negocios.Globales.ClsGlobales.Token(), System.Configuration.ConfigurationManager.AppSettings["Key"], System.Configuration.ConfigurationManager.AppSettings["IV"]);
                    // Characters that a query string would alter are swapped, so "ab+c/d=="
                    // becomes "ab_c7dII". The swap cannot be undone, so this altered text is what
                    // gets stored and what StartRecovery later reads back from the link.
                    Token = Token.Replace("+", "_").Replace("=", "I").Replace("/", "7").Replace("%", "7");


                    Recovery.Token= Token;
                    Recovery.Usuario = TxtEmpleado.Text;
                    Recovery.RegistraToken();
                    // Column 0 fills the greeting and column 2 is the recipient. The whole href
                    // attribute is passed because generaMail drops it in place of @PASS inside the
                    // link tag.
                    HTML=mail.generaMail(dt.Rows[0][0].ToString(), "href=\"" + System.Configuration.ConfigurationManager.AppSettings["UrlSitio"] + "/StartRecovery/?Token="+ Token +"\"");
                    mail.EnviaMail("Recuperar Contraseña", HTML, "", dt.Rows[0][2].ToString(), "");
                }
                else
                {
                    LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpWarning("Numero de Empleado Inexistente!");
                }
            }
            catch (Exception ex)
            {
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError(ex.Message);
            }
        }
    }
}
