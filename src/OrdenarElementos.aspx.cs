/*
 * Lets a user reorder the documents of a chosen list and save that order. The first load fills
 * DdlArea from ConsultaListaGeneral. Picking a list sets IdLista and fills ListArchivos from
 * ConsultaDocumentos. MoveTop and MoveBottom swap the selected entry with a neighbour on the
 * server, and Guardar writes each entry's position back. Every postback clears LitMsg first, so a
 * message lasts one round trip.
 */
using EncriptaByMax;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SGCDigital
{
    public partial class OrdenarElementos : System.Web.UI.Page
    {
        SGCDigital.Regla_de_Negocios.ListaMaestra.ListaMaestra ListaMaestra = new Regla_de_Negocios.ListaMaestra.ListaMaestra();
        DataTable dt = new DataTable();

        protected void Page_Load(object sender, EventArgs e)
        {
            if(!IsPostBack)
            {
                Carga_Grupos_Lista();
            }
            else
            {
                LitMsg.Text = "";
            }
        }

        private void Carga_Grupos_Lista()
        {
            dt = ListaMaestra.ConsultaListaGeneral();
            if (dt.Rows.Count > 0)
            {
                DdlArea.DataSource = dt;
                DdlArea.DataValueField = "IdLista";
                DdlArea.DataTextField = "Nombre";
                DdlArea.DataBind();
                DdlArea.Items.Insert(0, "-- Seleccione--");
            }
            else
            {
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpWarning("No hay Grupos Cargados en el Sistema Verifique!");
            }
        }

        protected void MoveTop(object sender, EventArgs e)
        {
            // Index 0 cannot move up and -1 means nothing is selected. For items A, B, C with C
            // selected, inserting "C" at 1 gives A, C, B, C and pushes the selected C to index 3,
            // which RemoveAt then drops, leaving A, C, B. position is captured first because
            // SelectedIndex shifts after the insert.
            if (ListArchivos.SelectedIndex > 0)
            {
                int position = ListArchivos.SelectedIndex;
                ListArchivos.Items.Insert(ListArchivos.SelectedIndex - 1, ListArchivos.SelectedItem.ToString());
                ListArchivos.Items.RemoveAt(ListArchivos.SelectedIndex);
                ListArchivos.SelectedIndex = position - 1;
            }
        }
        protected void MoveBottom(object sender, EventArgs e)
        {
            // Moves the selected entry down by copying its lower neighbour above it. With A
            // selected in A, B, C, inserting "B" at 0 gives B, A, B, C, and removing index
            // SelectedIndex + 1, now 2, leaves B, A, C with A still selected. The last entry is
            // excluded because it has no lower neighbour.
            if (ListArchivos.SelectedIndex >= 0 && ListArchivos.SelectedIndex < (ListArchivos.Items.Count - 1))
            {
                ListArchivos.Items.Insert(ListArchivos.SelectedIndex, ListArchivos.Items[ListArchivos.SelectedIndex + 1].ToString());
                ListArchivos.Items.RemoveAt(ListArchivos.SelectedIndex + 1);
            }
        }

        protected void Guardar(object sender, EventArgs e)
        {
            try
            {
                ListaMaestra.IdLista = DdlArea.SelectedValue;

                for (int i = 0; i < ListArchivos.Items.Count; i++)
                {
                    // Positions are 1-based and follow the list's current order; an exception
                    // partway stops the loop, and updates already sent are not undone here.
                    ListaMaestra.ActualizaOrdenamiento(ListArchivos.Items[i].ToString(), (i + 1));
                }

                LitMsg.Text =  Regla_de_Negocios.Globales.ClsGlobales.PopUpExito("Los Cambios se han Guardado Correctamente");
            }
            catch (Exception ex)
            {
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError("Ocurrio un error al Guardar Err:" + ex.Message);
            }
        }

        protected void DdlArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Cleared first so entries from the previously chosen list never mix with the new
                // ones.
                ListArchivos.Items.Clear();
                ListaMaestra.IdLista = DdlArea.SelectedValue;
                dt = ListaMaestra.ConsultaDocumentos();
                if(dt.Rows.Count>0)
                {
                    for(int i=0;i<dt.Rows.Count;i++)
                    {
                        ListArchivos.Items.Add(dt.Rows[i][0].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                LitMsg.Text = Regla_de_Negocios.Globales.ClsGlobales.PopUpError("Ocurrio un error al Cargar los Documentos Err:" + ex.Message);
            }
        }
    }
}
