/*
 * Lets an administrator create a master-list group or change the name and route of an existing
 * one. The dropdown sets the mode: index 0 leaves the fields empty for Guardar, while any other
 * index loads that group and enables Actualizar. After each save, Carga_Grupos_Lista rebinds the
 * list so new or renamed groups appear, and it clears the fields.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SGCDigital
{
    public partial class CargaAreas : System.Web.UI.Page
    {
        SGCDigital.Regla_de_Negocios.ListaMaestra.ListaMaestra ListaMaestra = new Regla_de_Negocios.ListaMaestra.ListaMaestra();
        DataTable dt = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Carga_Grupos_Lista();
            }
        }

        // The active groups, with "-- Nuevo Grupo--" first: the fields are empty for a new group.
        private void Carga_Grupos_Lista()
        {
            DdlArea.DataSource = ListaMaestra.ConsultaListaGeneral();
            DdlArea.DataValueField = "IdLista";
            DdlArea.DataTextField = "Nombre";
            DdlArea.DataBind();
            // Inserted after DataBind so the binding does not remove it; as index 0 it is what
            // DdlArea_SelectedIndexChanged treats as no group.
            DdlArea.Items.Insert(0, "-- Nuevo Grupo--");
            TxtNombre.Text = "";
            TxtRuta.Text = "";
            BtnActualizar.Enabled = false;
        }

        protected void DdlArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TxtNombre.Text = "";
                TxtRuta.Text = "";
                // Selecting the placeholder clears the fields and disables Actualizar.
                BtnActualizar.Enabled = DdlArea.SelectedIndex > 0;
                if (BtnActualizar.Enabled)
                {
                    // The overload that takes an id returns that one group; only row 0 is read,
                    // and an empty table throws into the error message.
                    dt = ListaMaestra.ConsultaListaGeneral(Convert.ToInt32(DdlArea.SelectedValue));
                    TxtNombre.Text = dt.Rows[0]["Nombre"].ToString();
                    TxtRuta.Text = dt.Rows[0]["Ruta"].ToString();
                }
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
                ListaMaestra.NombreGrupo = TxtNombre.Text;
                ListaMaestra.Ruta = TxtRuta.Text;
                // Guardar ignores the dropdown, so pressing it while a group is selected registers
                // another group instead of changing that one.
                ListaMaestra.RegistraArea();
                Carga_Grupos_Lista();
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpExito("El Grupo se ha Registrado Correctamente");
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
                // The id is the selected value; the button is only enabled while a real group is
                // selected.
                ListaMaestra.IdLista = DdlArea.SelectedValue;
                ListaMaestra.NombreGrupo = TxtNombre.Text;
                ListaMaestra.Ruta = TxtRuta.Text;
                ListaMaestra.ActualizaArea();
                Carga_Grupos_Lista();
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpExito("Los Cambios se han Guardado Correctamente");
            }
            catch (Exception ex)
            {
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError("Ocurrio un error al Guardar Err:" + ex.Message);
            }
        }
    }
}
