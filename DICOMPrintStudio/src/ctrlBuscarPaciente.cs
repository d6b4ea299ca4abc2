/*
 * Runs a patient search panel. The text box, the calendar and the buttons choose a criterion,
 * listarPacientes queries DataManager and fills the grid, and clicks on grid rows go through
 * checkManager to tick or untick patients. Three records of the ticked patients must move
 * together: the selectedPatientIds slots, the sorted name list on the left, and the shared
 * Globals.selectedPatientCount. The select button passes the ticked ids to Workflow and
 * Globals.listSelectedPatients through LoadSelectedPatients, then raises evtPacientesSelecionados.
 * Delete and restore act on the ticked grid rows and then rerun the last search.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DICOMPrintStudio.Resources;

namespace DICOMPrintStudio
{
    public partial class ctrlBuscarPaciente : UserControl
    {
        private DataManager dataManager;
        /// <summary>
        /// Holds the last criterion given to listarPacientes. Delete, restore and unticking the
        /// deleted-list box rerun it.
        /// </summary>
        private string criterioDeBusca = "recentes";
        /// <summary>
        /// Each slot holds a ticked patient id, or -1 when free. checkManager keeps the filled
        /// slots packed at the front, so selectedPatientCount is also the index of the next free
        /// slot.
        /// </summary>
        private int[] selectedPatientIds = new int[Config.maxAllowedSelectedPatients];
        /// <summary>
        /// Raised by the select button after LoadSelectedPatients has filled
        /// Globals.listSelectedPatients.
        /// </summary>
        public event EventHandler<EventArgs> evtPacientesSelecionados;

        public ctrlBuscarPaciente()
        {
            this.InitializeComponent();
            this.dataManager = new DataManager();
            // listarPacientes below recomputes this from the marked list, which is still empty
            // here.
            DICOMPrintStudio.Tapete.Globals.selectedPatientCount = 0;
            listarPacientes();
        }

        /// <summary>
        /// Resets the panel to a fresh search: empty text, today's date, no marked names, all slots
        /// free, then the recent listing. btnLimparSelecionados also uses it to discard a
        /// selection.
        /// </summary>
        public void Init()
        {
            this.btnLimparSelecionados.Visible = false;
            // Types the date column as DateTime, since listarPacientes stores parsed dates there
            // and sorts on it.
            this.Data.ValueType = typeof(DateTime);
            this.grdResultadosDaBusca.ClearSelection();
            this.txtBuscarPorNome.Focus();
            this.txtBuscarPorNome.Text = "";
            this.calBuscarPorData.SetDate(DateTime.Today);
            this.lstPacientesMarcados.Items.Clear();
            // A value of -1 marks a free slot. checkManager, LoadSelectedPatients and the ticked
            // test in listarPacientes treat any value of 0 or more as an id.
            for (int i = 0; i < Config.maxAllowedSelectedPatients; i++) {
                this.selectedPatientIds[i] = -1;
            }
            this.listarPacientes();
        }

        private void btnSelecionarPacientes_Click(object sender, EventArgs e)
        {
            // Nothing happens unless at least one patient is ticked.
            if (DICOMPrintStudio.Tapete.Globals.selectedPatientCount > 0) {
                this.LoadSelectedPatients();
                this.evtPacientesSelecionados(this, new EventArgs());
            }
        }

        /// <summary>
        /// Rebuilds the grid for one criterion: "nome", "codigo", "data", or anything else for the
        /// recent list. The deleted-patients checkbox decides whether excluded patients are
        /// included.
        /// </summary>
        private void listarPacientes(string criterio = "recentes")
        {
            DataSet dataSet = new DataSet();
            bool incluirExcluidos = false;
            this.grdResultadosDaBusca.Rows.Clear();
            // The ticked list and id slots stay across listings, so the count is taken from the
            // list and the rows already ticked show ticked again.
            DICOMPrintStudio.Tapete.Globals.selectedPatientCount = lstPacientesMarcados.Items.Count;
            this.criterioDeBusca = criterio;

            if (checkListarExcluidos.Checked)
                incluirExcluidos = true;

            switch (criterio)
            {
                // A name or code search with empty text skips the query, so the DataSet keeps no
                // tables.
                case "nome":
                    if (this.txtBuscarPorNome.Text != "")
                        dataSet = dataManager.buscarPacientes("nome", this.txtBuscarPorNome.Text, incluirExcluidos);
                    break;
                case "codigo":
                    if (this.txtBuscarPorNome.Text != "")
                        dataSet = dataManager.buscarPacientes("codigo", this.txtBuscarPorNome.Text, incluirExcluidos);
                    break;
                case "data":
                    // For a one-day selection, Start and End are the same day, so the value passed
                    // becomes "'d' AND 'd'" with the same yyyy-MM-dd date on both sides.
                    string strStarData = string.Format("{0:yyyy-MM-dd}", this.calBuscarPorData.SelectionRange.Start);
                    string strEndData = string.Format("{0:yyyy-MM-dd}", this.calBuscarPorData.SelectionRange.End);
                    dataSet = dataManager.buscarPacientes("datas", "'" + strStarData + "' AND '" + strEndData + "'", incluirExcluidos);
                    break;
                // Unknown criteria, including "excluidos", fall through to this recent query.
                case "recentes":
                default:
                    dataSet = dataManager.buscarPacientes("recentes", "", incluirExcluidos);
                    break;

            }

            // The grid was cleared and does not allow user-added rows, so Rows[i] is always the
            // row just added.
            int i = 0;
            if (dataSet.Tables.Count != 0)
            {
                foreach (DataRow row in dataSet.Tables[0].Rows)
                {

                    this.grdResultadosDaBusca.Rows.Add();
                    // Only checkManager ticks: the grid's own toggle of the box stays off.
                    this.grdResultadosDaBusca.Rows[i].Cells[0].ReadOnly = true;
                    // A row shows as ticked when its id is already in a slot, so ticks made under
                    // earlier listings survive a new search.
                    this.grdResultadosDaBusca.Rows[i].Cells[0].Value = Array.IndexOf(this.selectedPatientIds, Convert.ToInt32(row["id"])) >= 0;
                    this.grdResultadosDaBusca.Rows[i].Cells[1].Value = row["nome"];
                    // Patients with an empty codigo show their database id in the code column.
                    if (row["codigo"].ToString().Length > 0)
                    {
                        this.grdResultadosDaBusca.Rows[i].Cells[2].Value = row["codigo"].ToString();

                    }
                    else
                    {
                        this.grdResultadosDaBusca.Rows[i].Cells[2].Value = row["id"].ToString();
                    }
                    // The image date is used when present; otherwise the insertion date is shown.
                    if (row["data_imagens"].ToString() != string.Empty)
                    {
                        this.grdResultadosDaBusca.Rows[i].Cells[3].Value =
                            DICOMPrintStudio.Data.DataFormat.deStringParaData(row["data_imagens"].ToString());
                    }
                    else
                    {
                        this.grdResultadosDaBusca.Rows[i].Cells[3].Value =
                            DICOMPrintStudio.Data.DataFormat.deStringParaData(row["data_de_insercao"].ToString());
                    }
                    // Column 4 is the hidden patientId column. checkManager, delete and restore
                    // read the id from here.
                    this.grdResultadosDaBusca.Rows[i].Cells[4].Value = row["id"];
                    // An empty image count is shown as 0 rather than left blank.
                    this.grdResultadosDaBusca.Rows[i].Cells[5].Value = (row["quant_imagens"].ToString() == string.Empty) ? 0 : Convert.ToInt64(row["quant_imagens"]);
                    i = i + 1;
                }
            }
            else
            {
                // Reached whenever the DataSet has no tables, including the empty-text name or
                // code case above.
                MessageBox.Show("Verifique nas configurações se o caminho para o banco de dados está correto.");
            }

            this.grdResultadosDaBusca.ClearSelection();
            // Sorts on the date column, newest first. This runs after filling, so the row indices
            // used above are unaffected.
            this.grdResultadosDaBusca.Sort(this.grdResultadosDaBusca.Columns[3], System.ComponentModel.ListSortDirection.Descending);
        }

        /// <summary>
        /// Clears both inputs so a later Buscar does not reuse them, then lists recent patients.
        /// </summary>
        private void btnListarRecentes_Click(object sender, EventArgs e)
        {
            this.txtBuscarPorNome.Text = "";
            this.calBuscarPorData.SetDate(DateTime.Today);
            this.listarPacientes();
        }

        private void grdResultadosDaBusca_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Toggles the tick for a clicked row and keeps the slots, the name list and the shared
        /// count in step.
        /// </summary>
        void checkManager(int columnIndex, int rowIndex)
        {
            // When the first entry of the shared list has EhNovo set, that list and the count are
            // reset before the toggle.
            if ((DICOMPrintStudio.Tapete.Globals.listSelectedPatients.Count > 0) && DICOMPrintStudio.Tapete.Globals.listSelectedPatients[0].EhNovo)
            {
                DICOMPrintStudio.Tapete.Globals.listSelectedPatients.Clear();
                DICOMPrintStudio.Tapete.Globals.selectedPatientCount = 0;
            }

            // Header clicks arrive with row -1 and are ignored.
            if (rowIndex > -1)
            {
                // A clicked checkbox cell is made read-only, so only this method changes its
                // value.
                if (this.grdResultadosDaBusca[columnIndex, rowIndex].ValueType.Equals(typeof(bool)))
                {
                    this.grdResultadosDaBusca[columnIndex, rowIndex].ReadOnly = true;
                }

                DataGridViewRow dataGridViewRow = this.grdResultadosDaBusca.Rows[rowIndex];

                // An unset checkbox counts as unticked.
                if (((DataGridViewCheckBoxCell)dataGridViewRow.Cells[0]).Value == null)
                {
                    ((DataGridViewCheckBoxCell)dataGridViewRow.Cells[0]).Value = false;
                }
                // Unticking path: the count drops, the name is removed from the list, and the id
                // leaves its slot.
                if ((bool)((DataGridViewCheckBoxCell)dataGridViewRow.Cells[0]).Value)
                {
                    DICOMPrintStudio.Tapete.Globals.selectedPatientCount--;
                    // FindString returns the first list item that begins with this row's name.
                    int indice = this.lstPacientesMarcados.FindString(grdResultadosDaBusca[1, rowIndex].Value.ToString());
                    if (indice >= 0)
                        this.lstPacientesMarcados.Items.RemoveAt(indice);

                    // The later slots shift left by one. For example, [7, 12, 5, -1] with 12
                    // unticked becomes [7, 5, -1, -1].
                    int posicao = Array.IndexOf(this.selectedPatientIds, Convert.ToInt32(dataGridViewRow.Cells[4].Value.ToString()));
                    if (posicao >= 0)
                    {
                        for (int j = posicao; j < this.selectedPatientIds.Length - 1; j++)
                            this.selectedPatientIds[j] = this.selectedPatientIds[j + 1];
                        this.selectedPatientIds[this.selectedPatientIds.Length - 1] = -1;
                    }

                    ((DataGridViewCheckBoxCell)dataGridViewRow.Cells[0]).Value = false;
                    return;
                }

                // When all slots are taken, a further click leaves the row unticked.
                if (DICOMPrintStudio.Tapete.Globals.selectedPatientCount == Config.maxAllowedSelectedPatients && !(bool)((DataGridViewCheckBoxCell)dataGridViewRow.Cells[0]).Value)
                {
                    this.grdResultadosDaBusca[columnIndex, rowIndex].ReadOnly = true;
                    ((DataGridViewCheckBoxCell)dataGridViewRow.Cells[0]).Value = false;
                }

                // The id goes into the slot at index count. For example, with 4 slots and a count
                // of 2, it lands in slot 2 and the count becomes 3.
                if (DICOMPrintStudio.Tapete.Globals.selectedPatientCount < Config.maxAllowedSelectedPatients && !(bool)((DataGridViewCheckBoxCell)dataGridViewRow.Cells[0]).Value)
                {
                    this.selectedPatientIds[DICOMPrintStudio.Tapete.Globals.selectedPatientCount] = Convert.ToInt32(dataGridViewRow.Cells[4].Value.ToString());
                    ((DataGridViewCheckBoxCell)dataGridViewRow.Cells[0]).Value = true;
                    this.lstPacientesMarcados.Items.Add(grdResultadosDaBusca[1, rowIndex].Value.ToString());
                    this.btnLimparSelecionados.Visible = true;
                    DICOMPrintStudio.Tapete.Globals.selectedPatientCount++;
                }
            }
        }

        private void grdResultadosDaBusca_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            checkManager(e.ColumnIndex, e.RowIndex);
        }

        private void grdResultadosDaBusca_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the shared selection from the slots. Workflow and Globals.listSelectedPatients
        /// are reset, then one Paciente is created per filled slot. Afterwards every slot is free,
        /// the marked list is empty, and the shared count equals the number of patients loaded.
        /// </summary>
        public void LoadSelectedPatients()
        {
            Config.LoadXMLConfigs();

            DicomConfig.LoadXMLConfigs();

            Workflow.reset();
            DICOMPrintStudio.Tapete.Globals.listSelectedPatients.Clear();
            DICOMPrintStudio.Tapete.Globals.selectedPatientCount = 0;
            for (int i = 0; i < Config.maxAllowedSelectedPatients; i++)
            {
                if (this.selectedPatientIds[i] >= 0)
                {
                    Paciente p = new Paciente(this.selectedPatientIds[i]);
                    Workflow.adicionaPaciente(p);
                    DICOMPrintStudio.Tapete.Globals.listSelectedPatients.Add(p);
                    DICOMPrintStudio.Tapete.Globals.selectedPatientCount++;
                    // Frees the slot once its patient has been handed over.
                    this.selectedPatientIds[i] = -1;
                }
            }
            this.lstPacientesMarcados.Items.Clear();
        }

        /// <summary>
        /// Calls excluirPaciente for each row ticked in the current grid. Then it clears the slots
        /// and the marked list, and resets Workflow and the shared selection.
        /// </summary>
        private void deleteSelectedPatients()
        {

            Workflow.reset();
            DICOMPrintStudio.Tapete.Globals.listSelectedPatients.Clear();
            DICOMPrintStudio.Tapete.Globals.selectedPatientCount = 0;
            int i = 0;
            for (i = 0; i < grdResultadosDaBusca.Rows.Count; i++)
            {
                DataGridViewRow dgvRow = grdResultadosDaBusca.Rows[i];
                if (dgvRow.Cells[0].Value != null)
                {
                    if ((bool)dgvRow.Cells[0].Value)
                    {
                        int id = Convert.ToInt32(dgvRow.Cells[4].Value.ToString());
                        this.dataManager.excluirPaciente(id);
                    }
                }
            }
            // The count above is read back from the marked list, which empties with the id slots.
            this.lstPacientesMarcados.Items.Clear();
            for (i = 0; i < Config.maxAllowedSelectedPatients; i++)
                this.selectedPatientIds[i] = -1;
        }

        /// <summary>
        /// Works like deleteSelectedPatients, but calls restaurarPaciente for each ticked row.
        /// </summary>
        private void restoreSelectedPatients()
        {

            Workflow.reset();
            DICOMPrintStudio.Tapete.Globals.listSelectedPatients.Clear();
            DICOMPrintStudio.Tapete.Globals.selectedPatientCount = 0;
            int i = 0;
            for (i = 0; i < grdResultadosDaBusca.Rows.Count; i++)
            {
                DataGridViewRow dgvRow = grdResultadosDaBusca.Rows[i];
                if (dgvRow.Cells[0].Value != null)
                {
                    if ((bool)dgvRow.Cells[0].Value)
                    {
                        int id = Convert.ToInt32(dgvRow.Cells[4].Value.ToString());
                        this.dataManager.restaurarPaciente(id);
                    }
                }
            }
            // The count above is read back from the marked list, which empties with the id slots.
            this.lstPacientesMarcados.Items.Clear();
            for (i = 0; i < Config.maxAllowedSelectedPatients; i++)
                this.selectedPatientIds[i] = -1;
        }

        /// <summary>
        /// Chooses the criterion from the text box. "123" parses as Int32 and searches by code,
        /// "12a" searches by name, and empty text searches by the calendar range.
        /// </summary>
        public void Buscar()
        {
            if (this.txtBuscarPorNome.Text != "")
            {
                int num;
                if (Int32.TryParse(this.txtBuscarPorNome.Text, out num))
                {
                    this.listarPacientes("codigo");
                }
                else
                {
                    this.listarPacientes("nome");
                }
            }
            else
            {
                this.listarPacientes("data");
            }
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            Buscar();
        }

        /// <summary>
        /// Clearing the text makes the next Buscar use the date route.
        /// </summary>
        private void calBuscarPorData_DateChanged(object sender, DateRangeEventArgs e)
        {
            this.txtBuscarPorNome.Text = "";
        }

        private void txtBuscarPorNome_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnBuscar_Click(sender, e);
                // Stops the Enter key from also reaching the text box.
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Runs only when something is ticked, then repeats the last search so the deleted rows
        /// drop out.
        /// </summary>
        private void btnExcluirPacientes_Click(object sender, EventArgs e)
        {

            if (DICOMPrintStudio.Tapete.Globals.selectedPatientCount > 0)
            {
                deleteSelectedPatients();
                this.listarPacientes(criterioDeBusca);
            }
        }

        private void btnListarExcluidos_Click(object sender, EventArgs e)
        {
            // No switch case matches "excluidos", so this lists recent patients. It also stores
            // "excluidos" as the last criterion.
            this.listarPacientes("excluidos");
        }

        /// <summary>
        /// Switches the panel between normal mode and listing deleted patients. In deleted mode,
        /// selecting and deleting are disabled and restore is shown.
        /// </summary>
        private void checkListarExcluidos_CheckedChanged(object sender, EventArgs e)
        {
            if (checkListarExcluidos.Checked)
            {
                btnSelecionarPacientes.Enabled = false;
                btnExcluirPacientes.Enabled = false;
                btnRestaurarPacientes.Visible = true;
                grdResultadosDaBusca.ForeColor = Color.Firebrick;
                // This call sets criterioDeBusca to "recentes", so unticking the box afterwards
                // reruns the recent listing.
                this.listarPacientes();
            }
            else
            {
                btnSelecionarPacientes.Enabled = true;
                btnExcluirPacientes.Enabled = true;
                btnRestaurarPacientes.Visible = false;
                grdResultadosDaBusca.ForeColor = Color.Black;
                this.listarPacientes(criterioDeBusca);
            }
        }

        private void btnRestaurarPacientes_Click(object sender, EventArgs e)
        {
            // Runs only when something is ticked, then repeats the last search.
            if (DICOMPrintStudio.Tapete.Globals.selectedPatientCount > 0)
            {
                restoreSelectedPatients();
                this.listarPacientes(criterioDeBusca);
            }
        }

        private void grdResultadosDaBusca_MouseEnter(object sender, EventArgs e)
        {
            // Gives the grid focus on hover, so it takes keyboard input without a click first.
            grdResultadosDaBusca.Focus();
        }

        private void pnlPatientSearchForm_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Imports images from a folder the user picks, reports how many were imported, saves the
        /// folder as the next starting path, and refreshes the recent listing.
        /// </summary>
        private void btnImportarSD_Click(object sender, EventArgs e)
        {
            string sdCardPath = Config.caminhoSDCard;

            ImportarCartaoSD SDCardImportService = new ImportarCartaoSD();

            FolderBrowserDialog SelectedSDCard = new FolderBrowserDialog();

            // The dialog opens at the last saved folder when one is stored.
            if (sdCardPath != "")
            {
                SelectedSDCard.SelectedPath = sdCardPath;
            }

            // Cancelling returns before any import or config change.
            if (SelectedSDCard.ShowDialog() == DialogResult.OK)
            {
                sdCardPath = SelectedSDCard.SelectedPath;
            }
            else { return; }

            SDCardImportService.Start(sdCardPath);

            MessageBox.Show(SDCardImportService.numeroDeImagensImportadas.ToString() + " Imagens importadas");

            // Storing the path lets the next import open at the same folder.
            Config.updateXMLfield("caminhoSDCard", sdCardPath);

            //Atualizando as listagens na aba de busca
            this.txtBuscarPorNome.Text = "";
            this.calBuscarPorData.SetDate(DateTime.Today);
            this.listarPacientes();
        }

        /// <summary>
        /// Empties the shared selection and the marked list. Init then frees the slots, hides this
        /// button and relists.
        /// </summary>
        private void btnLimparSelecionados_Click(object sender, EventArgs e)
        {
            DICOMPrintStudio.Tapete.Globals.listSelectedPatients.Clear();
            DICOMPrintStudio.Tapete.Globals.selectedPatientCount = 0;
            lstPacientesMarcados.Items.Clear();
            this.Init();
        }
    }
}
