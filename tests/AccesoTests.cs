/*
 * Tests sign-in against the running site through Navegador and the Datos helpers, which also
 * insert rows straight into PostgreSQL. Each test makes its own employee with a random number, so
 * tests share no accounts. The tests cover the registration rules, which documents the home page
 * lists and in what order, sign-out ending the session, and that only an administrator gets the
 * admin menu.
 */
using System.Collections.Generic;
using Xunit;
using static SGCDigital.Tests.Datos;

namespace SGCDigital.Tests
{
    // Register, sign in, the home page, the master page and sign out.
    public class AccesoTests
    {
        [Fact]
        public void RegistraEntraVeSusDocumentosEnOrdenYSale()
        {
            var usuario = Registrado("Secreta1");
            // ExecuteScalar returns the IdLista from returning, which the next two statements pass
            // as $1.
            var grupo = Sql("insert into Cat_ListaMaestra (Nombre, Ruta, Estado) values ('Procedimientos de Calidad', '', 'Activo') returning IdLista");
            // Links the group to the area 'Calidad', where Registrado places the user, so the
            // group shows on that user's home page.
            Sql("insert into Ctrl_Lista (Id_Area, IdLista) select Id_Area, $1 from Cat_Areas where TxtArea = 'Calidad'", grupo);
            // The rows are inserted out of order (Orden 2 before Orden 1), plus a third row in
            // state Baja, so the page must sort by Orden and leave out the Baja row.
            Sql("insert into Ctrl_Rutas (IdLista, Ruta, NombreArchivo, Id_Acceso, Orden, Estado) values ($1, 'http://docs/segundo.pdf', 'Segundo', 1, 2, 'Activo'), ($1, 'http://docs/primero.pdf', 'Primero', 1, 1, 'Activo'), ($1, 'http://docs/baja.pdf', 'Dado de baja', 1, 3, 'Baja')", grupo);

            var navegador = new Navegador();
            var inicio = navegador.Login(usuario, "Secreta1");
            Assert.EndsWith("/Default.aspx", navegador.Direccion.AbsolutePath);
            // The page is cut to this group's section, up to its first </ul>, so links from other
            // groups can't satisfy the checks.
            var seccion = inicio.Substring(inicio.IndexOf("<h3>Procedimientos de Calidad</h3>"));
            seccion = seccion.Substring(0, seccion.IndexOf("</ul>"));
            Assert.Matches("<a href=\"http://docs/primero.pdf\"[^>]*>Primero</a>.*<a href=\"http://docs/segundo.pdf\"[^>]*>Segundo</a>", seccion);
            Assert.DoesNotContain("Dado de baja", seccion);

            navegador.Get("Salir.aspx");
            Assert.EndsWith("/Login.aspx", navegador.Direccion.AbsolutePath);
            // After Salir, Default.aspx sends the browser back to Login, so the session no longer
            // counts as signed in.
            navegador.Get("Default.aspx");
            Assert.EndsWith("/Login.aspx", navegador.Direccion.AbsolutePath);
        }

        [Fact]
        public void UnaContrasenaErroneaNoEntra()
        {
            var usuario = Registrado("Secreta1");
            var navegador = new Navegador();
            Assert.Contains("Error no se reconoce el usuario verifique!", navegador.Login(usuario, "Otra"));
            Assert.EndsWith("/Login.aspx", navegador.Direccion.AbsolutePath);
        }

        [Theory]
        [InlineData("inexistente", "@elretix.example", "Secreta1", "no existe o esta dado de baja")]
        [InlineData("baja", "@elretix.example", "Secreta1", "no existe o esta dado de baja")]
        [InlineData("alta", "@otra.example", "Secreta1", "Es necesario que coloques el correo empresarial")]
        [InlineData("alta", "", "Secreta1", "OCURRIÓ UN ERROR")]
        [InlineData("alta", "@elretix.example", "Otra", "Las contraseñas no coinciden, Verifica!")]
        public void ElRegistroRechazaDatosInvalidos(string empleado, string dominio, string password2, string mensaje)
        {
            // 999999999999 has 12 digits, more than any number Empleado draws (all below
            // 999999999), so it is never in Personal.
            var numero = empleado == "inexistente" ? "999999999999" : Empleado("Rechazado", empleado == "baja" ? "Baja" : "Alta");
            var navegador = new Navegador();
            navegador.Get("Registro.aspx");
            Assert.Contains(mensaje, navegador.Post(Registro(numero, "correo" + dominio, "Secreta1", password2), "BtnGuardar"));
            Assert.DoesNotContain("Registro Exitoso", navegador.Html);
            // count(*) is bigint in PostgreSQL and comes back as a long, hence 0L.
            Assert.Equal(0L, Sql("select count(*) from Usuarios where Usuario = $1", numero));
        }

        [Fact]
        public void UnEmpleadoNoSeRegistraDosVeces()
        {
            var usuario = Registrado("Secreta1");
            var navegador = new Navegador();
            navegador.Get("Registro.aspx");
            Assert.Contains("Ha ocurrido un error al registar", navegador.Post(Registro(usuario, usuario + "@elretix.example", "Otra1", "Otra1"), "BtnGuardar"));
            // The second registration failed and the first password still holds, so the new
            // password is refused.
            Assert.Contains("Error no se reconoce", navegador.Login(usuario, "Otra1"));
        }

        [Fact]
        public void SoloElAdministradorVeElMenuDeAdministracion()
        {
            // A plain user's home page has no Administrar menu, while the administrator's page has
            // the links to the admin pages.
            Assert.DoesNotContain("Administrar", new Navegador().Login(Registrado("Secreta1"), "Secreta1"));
            var menu = Administrador().Html;
            Assert.Contains("href=\"CargaArchivos.aspx\"", menu);
            Assert.Contains("href=\"OrdenarElementos.aspx\"", menu);
        }
    }
}
