/*
 * Drives the administrator pages CargaAreas, CargaArchivos and OrdenarElementos by posting their
 * forms as a browser would. The results are then checked on an ordinary user's home page or in the
 * database. Each group gets a unique name from a random employee number, so runs don't collide.
 * The page controls sit inside the master page's content area, so their posted names carry a
 * prefix.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static SGCDigital.Tests.Datos;

namespace SGCDigital.Tests
{
    // The administrator's pages: Nueva Area, Cargar Archivos and Ordenar Archivos.
    public class AdministracionTests
    {
        /// <summary>
        /// This is the name prefix that ASP.NET gives to controls inside the content placeholder
        /// MainContent.
        /// </summary>
        private const string Contenido = "ctl00$MainContent$";

        /// <summary>
        /// Takes name and value pairs: Campos("DdlArea", "7") gives {"ctl00$MainContent$DdlArea":
        /// "7"}; an odd count throws at i + 1.
        /// </summary>
        private static Dictionary<string, string> Campos(params string[] nombresYValores)
        {
            var campos = new Dictionary<string, string>();
            for (int i = 0; i < nombresYValores.Length; i += 2) campos[Contenido + nombresYValores[i]] = nombresYValores[i + 1];
            return campos;
        }

        // The documents of the group, in order, as a user's home page lists them.
        private static string Inicio(string grupo)
        {
            var navegador = new Navegador();
            // Signs in as a fresh user in 'Calidad'. It returns "" for a group with no documents,
            // and it throws if the group's heading is missing, because IndexOf gives -1.
            var inicio = navegador.Login(Registrado("Secreta1"), "Secreta1");
            var seccion = inicio.Substring(inicio.IndexOf("<h3>" + grupo + "</h3>"));
            return string.Join(",", Regex.Matches(seccion.Substring(0, seccion.IndexOf("</ul>")), ">([^<>]+)</a>").Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void CreaYRenombraUnGrupo()
        {
            var nombre = "Grupo " + Empleado("Nombre");
            var administrador = Administrador();
            administrador.Get("CargaAreas.aspx");
            Assert.Contains("El Grupo se ha Registrado Correctamente", administrador.Post(Campos("TxtNombre", nombre, "TxtRuta", "http://docs/"), Contenido + "BtnGuardar"));
            // The new group's id is read from its option in the rebound dropdown.
            var grupo = Regex.Match(administrador.Html, "<option value=\"(\\d+)\">" + nombre + "</option>").Groups[1].Value;

            // Posting only a new DdlArea value raises its change event, which fills TxtNombre with
            // the group's name.
            Assert.Contains("value=\"" + nombre + "\"", administrador.Post(Campos("DdlArea", grupo)));
            Assert.Contains("Los Cambios se han Guardado Correctamente", administrador.Post(Campos("DdlArea", grupo, "TxtNombre", nombre + " renombrado", "TxtRuta", "http://docs/"), Contenido + "BtnActualizar"));
            // The renamed group is still listed for a user, with no documents, so Inicio returns
            // an empty string.
            Assert.Equal("", Inicio(nombre + " renombrado"));
        }

        [Fact]
        public void AgregaEditaYEliminaDocumentos()
        {
            var nombre = "Documentos " + Empleado("Nombre");
            // The group is made in SQL, and ToString turns its id into the value posted in the
            // form.
            var grupo = Sql("select RegistraGrupoListaMaestra($1, '')", nombre).ToString();
            var administrador = Administrador();
            administrador.Get("CargaArchivos.aspx");
            administrador.Post(Campos("DdlArea", grupo));
            foreach (var documento in new[] { "A", "B", "C" })
            {
                administrador.Post(Campos("DdlArea", grupo, "TxtRuta", "http://docs/" + documento, "TxtNombreArchivo", documento, "DdlTipo", "Consulta"), Contenido + "BtnGuardar");
            }

            // Simulates a GridView command postback: "Editar$1" is the command Editar on row index
            // 1, the second document, B.
            var editar = new Dictionary<string, string> { ["__EVENTTARGET"] = Contenido + "GvArchivos", ["__EVENTARGUMENT"] = "Editar$1" };
            Assert.Contains("value=\"http://docs/B\"", administrador.Post(editar));
            // The update uses the IdRuta that the Editar post kept in view state.
            administrador.Post(Campos("DdlArea", grupo, "TxtRuta", "http://docs/B2", "TxtNombreArchivo", "B2", "DdlTipo", "Descarga"), Contenido + "BtnActualizar");
            // Row 0 is A, so deleting it leaves B2 and C.
            var eliminar = new Dictionary<string, string> { ["__EVENTTARGET"] = Contenido + "GvArchivos", ["__EVENTARGUMENT"] = "Eliminar$0" };
            Assert.Contains("El Archivo se ha Eliminado Correctamente", administrador.Post(eliminar));

            Assert.Equal("B2,C", Inicio(nombre));
            Assert.Equal("Descarga", Sql("select t.Tipo from Ctrl_Rutas r join Cat_TipoAccesos t using (Id_Acceso) where r.NombreArchivo = 'B2' and r.IdLista = $1", int.Parse(grupo)));
        }

        [Fact]
        public void OrdenaLosDocumentosDeUnGrupo()
        {
            var nombre = "Orden " + Empleado("Nombre");
            var grupo = Sql("select RegistraGrupoListaMaestra($1, '')", nombre);
            foreach (var documento in new[] { "A", "B", "C" }) Sql("select SP_RegistraRutas($1, $2, $2, 'Consulta')", grupo, documento);
            var administrador = Administrador();
            administrador.Get("OrdenarElementos.aspx");
            administrador.Post(Campos("DdlArea", grupo.ToString()));
            // Image buttons post name.x and name.y. This first press has no ListArchivos
            // selection, and the expected C,A,B holds only if it leaves A,B,C as it is: then
            // moving C up gives A,C,B, and moving A down gives C,A,B.
            administrador.Post(Campos("DdlArea", grupo.ToString(), "ImgBtBajar.x", "1", "ImgBtBajar.y", "1"));
            administrador.Post(Campos("DdlArea", grupo.ToString(), "ListArchivos", "C", "ImgBtSubir.x", "1", "ImgBtSubir.y", "1"));
            administrador.Post(Campos("DdlArea", grupo.ToString(), "ListArchivos", "A", "ImgBtBajar.x", "1", "ImgBtBajar.y", "1"));
            // Saving is a separate press after the moves.
            Assert.Contains("Los Cambios se han Guardado Correctamente", administrador.Post(Campos("DdlArea", grupo.ToString(), "ImgBtGuardar.x", "1", "ImgBtGuardar.y", "1")));
            Assert.Equal("C,A,B", Inicio(nombre));
        }
    }
}
