/*
 * Tests password recovery end to end: a request mails a link, the link opens StartRecovery with a
 * token, and the token allows one password change. Mails are read as files from a directory on the
 * test machine, and some tests set tokens straight in the database. Other cases cover an unknown
 * employee number, an address that can't be mailed, a missing token and mismatched passwords.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static SGCDigital.Tests.Datos;

namespace SGCDigital.Tests
{
    // Password recovery: the mail of RecoveryPassword.aspx and its link to StartRecovery.
    public class RecuperacionTests
    {
        /// <summary>
        /// Each received mail is one file in this directory.
        /// </summary>
        private const string Buzon = "/tmp/sgcdigital/mail/new";

        // The HTML body of the mail that the mail stand-in received for that address.
        private static string Correo(string destino)
        {
            // Single throws unless exactly one mail went to that address; random employee numbers
            // keep the addresses unique.
            var archivo = Directory.GetFiles(Buzon).Single(f => File.ReadAllText(f).Contains("\nX-RcptTo: " + destino + "\n"));
            // The headers end at the first blank line, and the body is Base64 of UTF-8 HTML.
            var partes = File.ReadAllText(archivo).Split("\n\n", 2);
            return Encoding.UTF8.GetString(Convert.FromBase64String(partes[1]));
        }

        private static Dictionary<string, string> Passwords(string password, string password2)
        {
            return new Dictionary<string, string> { ["TxtPassword"] = password, ["TxtPassword2"] = password2 };
        }

        [Fact]
        public void ElCorreoLlevaAlUsuarioACambiarSuContrasena()
        {
            var usuario = Registrado("Secreta1");
            var navegador = new Navegador();
            navegador.Get("RecoveryPassword.aspx");
            navegador.Post(new Dictionary<string, string> { ["TxtEmpleado"] = usuario }, "BtnGuardar");

            var correo = Correo(usuario + "@elretix.example");
            // The greeting uses the name "Empleado Calidad" that Registrado stored in Personal.
            Assert.Contains("Hola Empleado Calidad, Solicitaste", correo);
            var enlace = Regex.Match(correo, "href=\"(http://127\\.0\\.0\\.1:8091/StartRecovery/\\?Token=[^\"]+)\"").Groups[1].Value;
            Assert.NotEmpty(enlace);

            navegador.Get(enlace);
            Assert.Contains("se reestablecio correctamente", navegador.Post(Passwords("Nueva1", "Nueva1"), "BtnGuardar"));
            // The old password no longer works, and the new one reaches the home page.
            Assert.Contains("Error no se reconoce", new Navegador().Login(usuario, "Secreta1"));
            var entrada = new Navegador();
            entrada.Login(usuario, "Nueva1");
            Assert.EndsWith("/Default.aspx", entrada.Direccion.AbsolutePath);

            // Reopening the used link shows it as expired with the fields disabled, so a token
            // works only once.
            var expirado = navegador.Get(enlace);
            Assert.Contains("Tu token a Expirado", expirado);
            Assert.Matches("name=\"TxtPassword\" disabled=\"disabled\"", expirado);
            Assert.Matches("name=\"BtnGuardar\"[^>]*disabled=\"disabled\"", expirado);
        }

        [Fact]
        public void UnNumeroDeEmpleadoInexistenteNoRecibeCorreo()
        {
            var navegador = new Navegador();
            navegador.Get("RecoveryPassword.aspx");
            Assert.Contains("Numero de Empleado Inexistente!", navegador.Post(new Dictionary<string, string> { ["TxtEmpleado"] = "999999999999" }, "BtnGuardar"));
        }

        // The server refuses the address, or the address can't be written: the page says so.
        [Theory]
        [InlineData("josé")]
        [InlineData("jose,perez")]
        public void UnCorreoQueNoSePuedeEnviarSeReporta(string nombre)
        {
            var numero = Empleado("Empleado Calidad");
            var navegador = new Navegador();
            navegador.Get("Registro.aspx");
            // Registration accepts these addresses; only the recovery mail fails.
            Assert.Contains("Registro Exitoso", navegador.Post(Registro(numero, nombre + numero + "@elretix.example", "Secreta1", "Secreta1"), "BtnGuardar"));
            navegador.Get("RecoveryPassword.aspx");
            Assert.Contains("OCURRIÓ UN ERROR", navegador.Post(new Dictionary<string, string> { ["TxtEmpleado"] = numero }, "BtnGuardar"));
        }

        [Fact]
        public void SinTokenNoHayCambioDeContrasena()
        {
            // A request with no Token query string is treated as an expired token.
            var pagina = new Navegador().Get("StartRecovery/");
            Assert.Contains("Tu token a Expirado", pagina);
            Assert.Matches("name=\"TxtPassword\" disabled=\"disabled\"", pagina);
        }

        [Fact]
        public void ContrasenasDistintasNoSeGuardan()
        {
            var usuario = Registrado("Secreta1");
            var token = "Prueba" + usuario;
            // Sets the token directly in the database, skipping the mail.
            Sql("select ActualizaToken($1, $2)", usuario, token);
            var navegador = new Navegador();
            navegador.Get("StartRecovery/?Token=" + token);
            Assert.Contains("Las contraseñas no coinciden", navegador.Post(Passwords("Nueva1", "Nueva2"), "BtnGuardar"));
            // The token is still stored, so mismatched passwords don't use it up.
            Assert.Equal(1L, Sql("select count(*) from Usuarios where Token = $1", token));
        }
    }
}
