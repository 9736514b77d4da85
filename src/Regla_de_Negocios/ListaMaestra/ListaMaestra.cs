/*
 * Runs the master-list reads and updates. Callers set the string properties and call one method,
 * which builds a T-SQL statement into SQL, calls PreparaConexion, then runs RealizaConsulta for
 * reads or EjecutaSQL for writes. Text values are quoted after Texto doubles quotes, and ids pass
 * through Numero. Reads also leave their table in dt, so one instance keeps the last statement and
 * result until the next call overwrites them. Every method except ConsultaNombreArea rethrows
 * failures as a plain Exception with only the message.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using ClsConexionBD;

namespace SGCDigital.Regla_de_Negocios.ListaMaestra
{
    public class ListaMaestra
    {
        public string IdRuta { get; set; }
        public string IdArea { get; set; }
        public string IdLista { get; set; }
        public string NombreGrupo { get; set; }
        public string Ruta { get; set; }        
        public string NombreArchivo { get; set; }
        public string Tipo { get; set; }
          
        /// <summary>
        /// ConsultaAreas and ConsultaLinks compare this case-sensitively with "user". Any other
        /// value, including null or "User", takes the administrator procedures.
        /// </summary>
        public string TipoUsuario { get; set; }


        public DataTable dt;
        public DataSet ds;

        public string SQL;
        ClsConexionEncrip conexionEncrip = new ClsConexionEncrip();
        public string Where;
        public string OrderBy;

        /// <summary>
        /// Doubles each single quote so the value stays one SQL string literal: "O'Neil" becomes
        /// "O''Neil". Null stays null, which concatenates as nothing and leaves '' in the
        /// statement.
        /// </summary>
        private static string Texto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Accepts only text that parses as a 64-bit integer and rewrites it with invariant digits.
        /// "42" gives 42, while "abc", "" or null give the keyword NULL, so the statement still
        /// parses but passes a SQL null.
        /// </summary>
        private static string Numero(string valor)
        {
            long numero;
            return long.TryParse(valor, out numero) ? numero.ToString(CultureInfo.InvariantCulture) : "NULL";
        }

        public DataTable ConsultaAreas()
        {
            try
            {
                if (TipoUsuario == "user")
                {
                    // Only this branch filters by area; the administrator procedure gets no
                    // arguments.
                    SQL = "exec dbo.SP_ObtieneAreasPrincipales " + Numero(IdArea);
                }
                else
                {
                    SQL = "exec dbo.SP_ObtieneAreasAdministrador ";
                }

                conexionEncrip.PreparaConexion();
                dt = conexionEncrip.RealizaConsulta(SQL);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public DataTable ConsultaLinks()
        {
            try
            {
                if (TipoUsuario == "user")
                {
                    // With IdArea "3" and IdLista "x" this builds: exec dbo.ObtenerRutas 3,NULL.
                    SQL = "exec dbo.ObtenerRutas " + Numero(IdArea) + "," + Numero(IdLista);
                }
                else
                {
                    SQL = "exec dbo.ObtenerRutasAdministrador " + Numero(IdArea) + "," + Numero(IdLista);
                }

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
        /// Returns the Nombre of each master list linked to the area through Ctrl_Lista. There is
        /// no catch here, so errors reach the caller with their original type. A non-numeric IdArea
        /// produces "= NULL", which matches no rows when ANSI_NULLS is on.
        /// </summary>
        public DataTable ConsultaNombreArea()
        {
            SQL = "select c.Nombre   from Ctrl_Lista  as a inner join  Cat_Areas as b on a.Id_Area = b.Id_Area  inner join Cat_ListaMaestra as c on a.IdLista = c.IdLista where a.Id_Area = " + Numero(IdArea);
            conexionEncrip.PreparaConexion();
            dt = conexionEncrip.RealizaConsulta(SQL);
            return dt;
        }

        public void RegistraArea()
        {
            try
            {
                // The arguments are group name, then path. ActualizaArea sends the same two values
                // followed by IdLista.
                SQL = "exec dbo.RegistraGrupoListaMaestra '" + Texto(NombreGrupo) + "','" + Texto(Ruta) + "'";
                conexionEncrip.PreparaConexion();
                conexionEncrip.EjecutaSQL(SQL);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public void RegistraRutas()
        {
            try
            {
                // The argument order is IdLista, Ruta, NombreArchivo, Tipo. ActualizaArchivo sends
                // the same four with IdRuta in front.
                SQL = "exec dbo.SP_RegistraRutas " + Numero(IdLista) + ",'" + Texto(Ruta) + "','" + Texto(NombreArchivo) + "','"+ Texto(Tipo) +"'";
                conexionEncrip.PreparaConexion();
                conexionEncrip.EjecutaSQL(SQL);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public DataTable ConsultaListaGeneral()
        {
            try
            {
                SQL = " Select * from Cat_ListaMaestra where Estado ='Activo'";
                conexionEncrip.PreparaConexion();
                dt = conexionEncrip.RealizaConsulta(SQL);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public DataTable ConsultaListaGeneral(int Id)
        {
            try
            {
                // Id is an int, so it goes in as plain digits without Numero. Only active rows
                // match, so an inactive or missing list gives an empty table.
                SQL = " Select * from Cat_ListaMaestra where Estado ='Activo' and IdLista=" + Id;
                conexionEncrip.PreparaConexion();
                dt = conexionEncrip.RealizaConsulta(SQL);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


        public DataTable Consulta_Areas_Registradas()
        {
            try {
                // Lists every area except the one whose TxtArea is exactly 'Admin'.
                SQL = "Select * from Cat_Areas Where TxtArea not in('Admin')";                
                conexionEncrip.PreparaConexion();
                dt = conexionEncrip.RealizaConsulta(SQL);
                return dt;
            }
            catch (Exception ex){
                throw new Exception(ex.Message);
            }            
        }

    public DataTable EditarArchivos(int IdRegistro)
        {
            try {
                // The inner join drops a route whose Id_acceso has no Cat_TipoAccesos row, which
                // gives an empty table.
                SQL = "Select * from Ctrl_Rutas as a inner join Cat_TipoAccesos as b on a.Id_acceso= b.Id_Acceso where a.Id_Ruta=" + IdRegistro;
                conexionEncrip.PreparaConexion();
                dt = conexionEncrip.RealizaConsulta(SQL);
                return dt;
            }
            catch (Exception ex) {
                throw new Exception(ex.Message);
            }            
        }

        public void ActualizaArchivo()
        {
            try
            {
                SQL = "exec dbo.SP_ActualizaArchivos "+ Numero(IdRuta) +"," + Numero(IdLista) + ",'" + Texto(Ruta) + "','" + Texto(NombreArchivo) + "','" + Texto(Tipo) + "'";
                conexionEncrip.PreparaConexion();
                conexionEncrip.EjecutaSQL(SQL);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void ElinarArchivo()
        {
            try
            {
                // A non-numeric IdRuta sends NULL to the procedure.
                SQL = "exec dbo.SP_DarDeBajaArchivos "+ Numero(IdRuta) +"";
                conexionEncrip.PreparaConexion();
                conexionEncrip.EjecutaSQL(SQL);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void ActualizaArea()
        {
            try
            {
                SQL = "exec dbo.ActualizaArea '" + Texto(NombreGrupo) + "','" + Texto(Ruta) + "'," + Numero(IdLista) + "";
                conexionEncrip.PreparaConexion();
                conexionEncrip.EjecutaSQL(SQL);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public DataTable ConsultaDocumentos()
        {
            try
            {
                // Returns the name and position of the list's active files, sorted by Orden.
                // ActualizaOrdenamiento writes positions back, keyed by the same name and list.
                SQL = "  select NombreArchivo,Orden from ctrl_rutas where IdLista = " + Numero(IdLista) + " and Estado='Activo' order by orden ";
                conexionEncrip.PreparaConexion();
                dt = conexionEncrip.RealizaConsulta(SQL);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public void ActualizaOrdenamiento(String Documento,int Orden)
        {
            try
            {
                // The match is by file name within the list, so every row with that name, active
                // or not, gets the same Orden. For example, Documento "Plan'A.pdf", Orden 2 and
                // IdLista "5" give: Update Ctrl_Rutas Set Orden = 2 Where NombreArchivo
                // ='Plan''A.pdf' and IdLista=5.
                SQL = "Update Ctrl_Rutas Set Orden = " + Orden + " Where NombreArchivo ='" + Texto(Documento) + "' and IdLista="+ Numero(IdLista);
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
