/*
 * Builds the signed-in user's home page list: a heading and a bulleted list for each group from
 * ConsultaAreas, each holding that group's links from ConsultaLinks, which open in a new window.
 * Names are HTML-encoded and routes attribute-encoded, so a name "A & B" is written as "A &amp;
 * B".
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;

namespace SGCDigital
{
    public partial class _Default : System.Web.UI.Page
    {
        private SGCDigital.Regla_de_Negocios.ListaMaestra.ListaMaestra ListaMaestra = new Regla_de_Negocios.ListaMaestra.ListaMaestra();

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ListaMaestra.IdArea = Convert.ToString(Session["Id_Area"]);
                ListaMaestra.TipoUsuario = Convert.ToString(Session["TipoUsuario"]);
                string lista = "";
                foreach (DataRow grupo in ListaMaestra.ConsultaAreas().Rows)
                {
                    lista += "<h3>" + HttpUtility.HtmlEncode(grupo["Nombre"]) + "</h3><ul>";
                    // ConsultaLinks reads IdLista from the shared object, so IdLista is set for
                    // each group before the call.
                    ListaMaestra.IdLista = grupo["IdLista"].ToString();
                    foreach (DataRow documento in ListaMaestra.ConsultaLinks().Rows)
                    {
                        lista += "<li><a href=\"" + HttpUtility.HtmlAttributeEncode(documento["Ruta"].ToString()) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(documento["NombreArchivo"]) + "</a></li>";
                    }
                    lista += "</ul>";
                }
                // Assigned only after every group is read, so an error shows the message and no
                // partial list.
                LitLista.Text = lista;
            }
            catch (Exception ex)
            {
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError(ex.Message);
            }
        }
    }
}
