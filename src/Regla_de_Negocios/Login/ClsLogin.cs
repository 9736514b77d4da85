/*
 * Builds and runs the login and password-reset statements. Callers fill Usuario, Password, Mail,
 * Id_Area or Token, and each method quotes text through Texto, stores the EXEC text in SQL and
 * runs it after PreparaConexion. The reset methods share the Token property: RegistraToken saves
 * it with Usuario, ValidaToken looks it up alone, and ReestablecerContraseña sends it with the new
 * Password. Every method rethrows failures as a plain Exception carrying only the message.
 */
using System;
using System.Web;
using System.Data;
using ClsConexionBD;
using System.Security.Cryptography;

namespace SGCDigital.Regla_de_Negocios.Login
{
    public class ClsLogin
    {
        public string Usuario { get; set; }
        public string Password { get; set; }
        public int Id_Area { get; set; }
        public string Mail { get; set; }
        public string Token { get; set; }

        public DataTable dt;
        public DataSet ds;

        public string SQL;

        public string Where;
        ClsConexionEncrip conexionEncrip = new ClsConexionEncrip();
        public string OrderBy;

        private static string Texto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        public DataTable ValidaUsuario()
        {
            try
            {
                // Usuario and Password go in as two quoted literals exactly as given. The returned
                // table holds whatever rows the procedure yields, so callers judge success from
                // its contents.
                SQL = "exec ValidaUsuario '" + Texto(Usuario) + "','" + Texto(Password) + "';";
                conexionEncrip.PreparaConexion();
                dt = conexionEncrip.RealizaConsulta(SQL);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public DataTable ValidaEmpleado()
        {
            try
            {
                // Only Usuario is sent; Password and the other properties are ignored here.
                SQL = "exec ValidaEmpleado_Intelisis '" + Texto(Usuario) + "'";
                conexionEncrip.PreparaConexion();
                dt = conexionEncrip.RealizaConsulta(SQL);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns true whenever the statement runs without an exception and never returns false;
        /// failures surface only as the rethrown Exception. Id_Area is an int, so it goes in
        /// unquoted.
        /// </summary>
        public Boolean RegistraUsuario()
        {
            try
            {
                SQL = "exec RegistraUsuario '" + Texto(Usuario) + "','" + Texto(Mail) + "','" + Texto(Password) + "'," + Id_Area;
                conexionEncrip.PreparaConexion();
                // This uses RealizaConsulta rather than EjecutaSQL, and the table is kept in dt
                // but not returned.
                dt = conexionEncrip.RealizaConsulta(SQL);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public DataTable ValidaUsuario_Recuperar_Pass()
        {
            try
            {
                SQL = "exec dbo.[ValidaUsuario_Recuperar_Pass] '" + Texto(Usuario) + "'";
                conexionEncrip.PreparaConexion();
                dt = conexionEncrip.RealizaConsulta(SQL);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void RegistraToken()
        {
            try
            {
                SQL = "Exec dbo.ActualizaToken '" + Texto(Usuario) + "','" + Texto(Token) + "'";
                conexionEncrip.PreparaConexion();
                conexionEncrip.EjecutaSQL(SQL);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public DataTable ValidaToken()
        {
            try
            {
                // Only the token is sent, so Usuario need not be set before this call.
                SQL = "exec dbo.ValidaToken '" + Texto(Token) + "'";
                conexionEncrip.PreparaConexion();
                dt = conexionEncrip.RealizaConsulta(SQL);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void ReestablecerContraseña()
        {
            try
            {
                // Only the token and the new password are sent. Usuario is left out, so the
                // account can be told only from the token value.
                SQL = "exec dbo.ReestablecerContraseña '" + Texto(Token) + "','" + Texto(Password) + "'";
                conexionEncrip.PreparaConexion();
                conexionEncrip.EjecutaSQL(SQL);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}
