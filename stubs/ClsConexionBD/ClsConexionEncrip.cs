// Stand-in for the maker's ClsConexionBD library, which no registry serves: only the members that
// the business layer calls. It opens the connection string "SGCDigital" of Web.config with Npgsql on
// the PostgreSQL database that stands in for SQL Server. A stored-procedure call
// "exec [dbo.]Name args[;]" is sent as "select * from Name(args)"; every other statement as it is.
using System.Configuration;
using System.Data;
using System.Text.RegularExpressions;
using Npgsql;

namespace ClsConexionBD
{
    public class ClsConexionEncrip
    {
        private static readonly Regex Procedimiento = new Regex(@"^\s*exec\s+(?:\[?dbo\]?\.)?\[?(\w+)\]?(.*?);?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private NpgsqlConnection conexion;

        public void PreparaConexion()
        {
            conexion = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["SGCDigital"].ConnectionString);
        }

        private NpgsqlCommand Comando(string sql)
        {
            return new NpgsqlCommand(Procedimiento.Replace(sql, "select * from $1($2)"), conexion);
        }

        public DataTable RealizaConsulta(string sql)
        {
            DataTable dt = new DataTable();
            using (conexion)
            using (NpgsqlDataAdapter adaptador = new NpgsqlDataAdapter(Comando(sql)))
            {
                adaptador.Fill(dt);
            }
            return dt;
        }

        public void EjecutaSQL(string sql)
        {
            using (conexion)
            using (NpgsqlCommand comando = Comando(sql))
            {
                conexion.Open();
                comando.ExecuteNonQuery();
            }
        }
    }
}
