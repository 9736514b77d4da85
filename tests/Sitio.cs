using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Npgsql;
using Xunit;

namespace SGCDigital.Tests
{
    // A browser's session on the running site (./run.sh start): GET a page, post its form back;
    // both return the page's text with its HTML entities decoded.
    public class Navegador
    {
        public const string Sitio = "http://127.0.0.1:8091/";
        private readonly HttpClient cliente = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Sitio) };
        public string Html { get; private set; }
        public Uri Direccion { get; private set; }

        public string Get(string pagina)
        {
            return Leer(cliente.GetAsync(pagina).Result);
        }

        // Posts the form of the page last read with its hidden fields, the given fields and the button pressed.
        public string Post(Dictionary<string, string> campos, string boton = null)
        {
            var datos = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            foreach (var campo in campos) datos[campo.Key] = campo.Value;
            if (boton != null) datos[boton] = "x";
            var accion = WebUtility.HtmlDecode(Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
            return Leer(cliente.PostAsync(new Uri(Direccion, accion), new FormUrlEncodedContent(datos)).Result);
        }

        public string Login(string usuario, string password)
        {
            Get("Login.aspx");
            return Post(new Dictionary<string, string> { ["user"] = usuario, ["pass"] = password }, "do_login");
        }

        private string Leer(HttpResponseMessage respuesta)
        {
            Direccion = respuesta.RequestMessage.RequestUri;
            Html = respuesta.Content.ReadAsStringAsync().Result;
            if (!respuesta.IsSuccessStatusCode) throw new Exception(respuesta.StatusCode + " " + Direccion + "\n" + Html);
            return WebUtility.HtmlDecode(Html);
        }
    }

    public static class Datos
    {
        private const string Conexion = "Host=127.0.0.1;Database=sgcdigital;Username=sgcdigital;Password=sgcdigital";
        private static readonly Random azar = new Random();

        public static object Sql(string sql, params object[] valores)
        {
            using var conexion = new NpgsqlConnection(Conexion);
            conexion.Open();
            using var comando = new NpgsqlCommand(sql, conexion);
            foreach (var valor in valores) comando.Parameters.Add(new NpgsqlParameter { Value = valor });
            return comando.ExecuteScalar();
        }

        // A new employee in the personnel table, with an unused number.
        public static string Empleado(string nombre, string estatus = "Alta")
        {
            var numero = azar.Next(100000, 999999999).ToString();
            Sql("insert into Personal (Personal, Nombre, Estatus) values ($1, $2, $3)", numero, nombre, estatus);
            return numero;
        }

        // Registers a new employee through Registro.aspx in the area 'Calidad'; returns the employee number.
        public static string Registrado(string password)
        {
            var numero = Empleado("Empleado Calidad");
            var navegador = new Navegador();
            navegador.Get("Registro.aspx");
            navegador.Post(Registro(numero, numero + "@elretix.example", password, password), "BtnGuardar");
            Assert.Contains("Registro Exitoso", navegador.Html);
            return numero;
        }

        // A browser signed in as a new administrator: registered, then moved to the area 'Admin'.
        public static Navegador Administrador()
        {
            var numero = Registrado("Secreta1");
            Sql("update Usuarios set Id_Area = (select Id_Area from Cat_Areas where TxtArea = 'Admin') where Usuario = $1", numero);
            var navegador = new Navegador();
            navegador.Login(numero, "Secreta1");
            return navegador;
        }

        public static Dictionary<string, string> Registro(string numero, string mail, string password, string password2)
        {
            return new Dictionary<string, string>
            {
                ["TxtEmpleado"] = numero, ["TxtEmail"] = mail, ["TxtPass"] = password, ["TxtRPass"] = password2,
                ["DdlArea"] = Sql("select Id_Area from Cat_Areas where TxtArea = 'Calidad'").ToString(),
            };
        }
    }
}
