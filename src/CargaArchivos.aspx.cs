/*
 * Lets an administrator pick a group of the master list and keep its document links: add one, load
 * one into the fields to change it, or take one out of service. Each request gets a fresh page
 * object, so the values set on ListaMaestra live only for that request, and the record being
 * edited crosses postbacks in ViewState["IdRuta"]. Every action fills ListaMaestra, calls one
 * business method, then runs Carga_Archivos to rebind the grid and clear the fields. Each handler
 * catches its own errors and shows them through LitMsg.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SGCDigital
{
    public partial class CargaArchivos : System.Web.UI.Page
    {
        SGCDigital.Regla_de_Negocios.ListaMaestra.ListaMaestra ListaMaestra = new Regla_de_Negocios.ListaMaestra.ListaMaestra();
        DataTable dt = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Bound only on the first request; on postbacks the items come back from view
                // state. Items.Insert with a string adds the placeholder with text and value both
                // "-- Seleccione--", and it follows DataBind so the binding does not drop it.
                DdlArea.DataSource = ListaMaestra.ConsultaListaGeneral();
                DdlArea.DataValueField = "IdLista";
                DdlArea.DataTextField = "Nombre";
                DdlArea.DataBind();
                DdlArea.Items.Insert(0, "-- Seleccione--");
            }
        }

        // The group's documents, and the fields emptied for a new one.
        private void Carga_Archivos()
        {
            // Area and user type come from the session, so the grid lists what ConsultaLinks
            // returns for that user; a missing key becomes an empty string.
            ListaMaestra.IdArea = Convert.ToString(Session["Id_Area"]);
            ListaMaestra.TipoUsuario = Convert.ToString(Session["TipoUsuario"]);
            ListaMaestra.IdLista = DdlArea.SelectedValue;
            GvArchivos.DataSource = ListaMaestra.ConsultaLinks();
            GvArchivos.DataBind();
            TxtRuta.Text = "";
            TxtNombreArchivo.Text = "";
            // Actualizar stays off until a grid Editar stores a new IdRuta, so after any save or
            // delete the row must be picked again.
            BtnActualizar.Enabled = false;
        }

        /// <summary>
        /// Copies the form into ListaMaestra; it must run before RegistraRutas or ActualizaArchivo,
        /// which read these properties.
        /// </summary>
        private void Campos()
        {
            ListaMaestra.IdLista = DdlArea.SelectedValue;
            ListaMaestra.Ruta = TxtRuta.Text;
            ListaMaestra.NombreArchivo = TxtNombreArchivo.Text;
            ListaMaestra.Tipo = DdlTipo.SelectedValue;
        }

        protected void DdlArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Carga_Archivos();
            }
            catch (Exception ex)
            {
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError(ex.Message);
            }
        }

        protected void BtnGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                Campos();
                ListaMaestra.RegistraRutas();
                // If this reload fails after a successful save, the error message is shown even
                // though the record was written.
                Carga_Archivos();
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpExito("El Archivo se ha Registrado Correctamente");
            }
            catch (Exception ex)
            {
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError("Ocurrio un error al Guardar Err:" + ex.Message);
            }
        }

        protected void BtnActualizar_Click(object sender, EventArgs e)
        {
            try
            {
                Campos();
                // The id stored by the last Editar command; it is empty if no row was edited in
                // this page's view state.
                ListaMaestra.IdRuta = Convert.ToString(ViewState["IdRuta"]);
                ListaMaestra.ActualizaArchivo();
                Carga_Archivos();
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpExito("Los Cambios se han Guardado Correctamente");
            }
            catch (Exception ex)
            {
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError("Ocurrio un error al Guardar Err:" + ex.Message);
            }
        }

        // Editar loads the document into the fields; Eliminar takes it out of service.
        protected void GvArchivos_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            try
            {
                // CommandArgument is the row index, so a post of "Editar$1" picks DataKeys[1], the
                // key of the second row.
                string idRuta = GvArchivos.DataKeys[Convert.ToInt32(e.CommandArgument)].Value.ToString();
                if (e.CommandName == "Editar")
                {
                    dt = ListaMaestra.EditarArchivos(Convert.ToInt32(idRuta));
                    // Only row 0 is read; an empty result throws and ends in the error message.
                    TxtRuta.Text = dt.Rows[0]["Ruta"].ToString();
                    TxtNombreArchivo.Text = dt.Rows[0]["NombreArchivo"].ToString();
                    DdlTipo.SelectedValue = dt.Rows[0]["Tipo"].ToString();
                    ViewState["IdRuta"] = idRuta;
                    BtnActualizar.Enabled = true;
                }
                else
                {
                    // Every command name other than Editar takes this branch.
                    ListaMaestra.IdRuta = idRuta;
                    ListaMaestra.ElinarArchivo();
                    Carga_Archivos();
                    LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpExito("El Archivo se ha Eliminado Correctamente");
                }
            }
            catch (Exception ex)
            {
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError(ex.Message);
            }
        }
    }
}
