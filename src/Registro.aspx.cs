/*
 * Registers a new account. The first load fills DdlArea with areas. The save button runs
 * ValidaInformacion, which requires an existing employee number, a mail address ending in the one
 * accepted domain and matching passwords. On a pass it encrypts the password with the Key and IV
 * settings and stores the account through RegistraUsuario. On success it clears the form and sends
 * the browser back to Login.aspx.
 */
using EncriptaByMax;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SGCDigital
{
    public partial class Registro : System.Web.UI.Page
    {
        private SGCDigital.Regla_de_Negocios.Login.ClsLogin ClsLogin = new Regla_de_Negocios.Login.ClsLogin();
        private SGCDigital.Regla_de_Negocios.ListaMaestra.ListaMaestra ListaMaestra = new Regla_de_Negocios.ListaMaestra.ListaMaestra();
        private MXCriptography MXCriptography = new MXCriptography();

        public DataTable dt = new DataTable();

        private void Cargar_Areas()
        {
            try
            {
                dt= ListaMaestra.Consulta_Areas_Registradas();
                if(dt.Rows.Count>0)
                {
                    DdlArea.DataSource = dt;
                    DdlArea.DataValueField = "Id_Area";
                    DdlArea.DataTextField = "TxtArea";
                    DdlArea.DataBind();
                    // The placeholder is added after binding, so it is the only entry whose value
                    // is not an area id.
                    DdlArea.Items.Insert(0, "-- Seleccione--");
                }
                else
                {
                    LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpWarning("No hay Areas Cargadas en el Sistema Verifique!");
                }
            }
            catch (Exception ex)
            {
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError(ex.Message);
            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Cargar_Areas();
            }
        }



        private Boolean ValidaInformacion()
        {
            try
            {
                ClsLogin.Usuario = TxtEmpleado.Text;
                dt = ClsLogin.ValidaEmpleado();
                // No rows means the employee number is unknown or inactive, and no further check
                // runs.
                if (dt.Rows.Count <= 0)
                {
                    LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError("El numero de Empleado proporcionado no existe o esta dado de baja, no es posible continuar con tu registro");
                    return false;
                }
                else
                {
                    string mail = TxtEmail.Text;
                    int position = mail.IndexOf("@");
                    string dominio= mail.Substring(position, (mail.Length - position));
                    if(!dominio.Equals("@elretix.example", StringComparison.OrdinalIgnoreCase))
                    {
                        LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError("Es necesario que coloques el correo empresarial");
                        return false;
                    }

                }
                if(TxtPass.Text != TxtRPass.Text)
                {
                    LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError("Las contraseñas no coinciden, Verifica!");
                    return false;
                }
                // Clears a message left by an earlier failed attempt.
                LitMsg.Text = "";
                return true;
            }
            catch(Exception ex)
            {
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError(ex.Message);
                return false;
            }
        }


        private void Limpia()
        {
            TxtEmail.Text = "";
            TxtEmpleado.Text = "";
            TxtPass.Text = "";
            TxtRPass.Text = "";
            // Index 0 is the "-- Seleccione--" placeholder inserted by Cargar_Areas.
            DdlArea.SelectedIndex = 0;
            // The REFRESH header makes the browser load Login.aspx after 3 seconds, long enough to
            // read the success message.
            Response.AddHeader("REFRESH", "3;URL=Login.aspx");
        }
        protected void BtnGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidaInformacion())
                {
                    ClsLogin.Usuario = TxtEmpleado.Text;
                    ClsLogin.Password = MXCriptography.EncriptarCadena(TxtPass.Text, System.Configuration.ConfigurationManager.AppSettings["Key"], System.Configuration.ConfigurationManager.AppSettings["IV"]);
                    // While the placeholder is selected its value is its own text, so
                    // Convert.ToInt32 throws and the outer catch reports the error.
                    ClsLogin.Id_Area = Convert.ToInt32(DdlArea.SelectedValue);
                    ClsLogin.Mail = TxtEmail.Text;
                    // A false result leaves the form and the message unchanged.
                    if (ClsLogin.RegistraUsuario())
                    {
                        LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpExito("Registro Exitoso!!! En breve serás redireccionado");
                        Limpia();
                    }

                }
            }catch(Exception ex)
            {
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError("Ha ocurrido un error al registar, por favor intenta de nuevo " + ex.Message);
            }
        }
    }
}
