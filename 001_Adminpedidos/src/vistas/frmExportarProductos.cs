/*
 * Lets the user pick a product code range and, for each of six classifier groups, a set of
 * classification values, then exports the matching products to an .xlsx file. The constructor
 * loads the six value pools and creates the controller with the progress bar, progress label, code
 * boxes and suggestion grids; Load then binds each pool and its empty selected list to a pair of
 * list boxes. The >, >>, < and << buttons move items between the paired BindingLists, which
 * refreshes the bound list boxes at once. Export turns the selected lists and the code range into
 * a filter fragment and passes it, with the chosen path, to the controller.
 */
using Admin_pedidos.controlador;
using Admin_pedidos.modelo.Entities;
using Admin_pedidos.util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Admin_pedidos.vistas
{
    public partial class frmExportarProductos : Form
    {
        /// <summary>
        /// Built in the constructor from this form's own controls; it fills the suggestion grids
        /// and runs the export, updating pbProgreso and lblProgreso.
        /// </summary>
        preciosRangoControlador controlador;
        /// <summary>
        /// Assigned only in Load, so the Enter and Leave handlers that call it depend on Load
        /// having already run.
        /// </summary>
        fGlobal util;
        /// <summary>
        /// Each classifier has a Pool list (values still available) and a Selected list (values
        /// that filter the export); an item moved by the buttons sits in exactly one of the pair.
        /// The Pool initializers are replaced by cargarClasificaciones, while the Selected lists
        /// start empty.
        /// </summary>
        private BindingList<clasificaciones> clasificacion1Pool = new BindingList<clasificaciones>();
        private BindingList<clasificaciones> clasificacion1Selected = new BindingList<clasificaciones>();
        private BindingList<clasificaciones> clasificacion2Pool = new BindingList<clasificaciones>();
        private BindingList<clasificaciones> clasificacion2Selected = new BindingList<clasificaciones>();
        private BindingList<clasificaciones> clasificacion3Pool = new BindingList<clasificaciones>();
        private BindingList<clasificaciones> clasificacion3Selected = new BindingList<clasificaciones>();
        private BindingList<clasificaciones> clasificacion4Pool = new BindingList<clasificaciones>();
        private BindingList<clasificaciones> clasificacion4Selected = new BindingList<clasificaciones>();
        private BindingList<clasificaciones> clasificacion5Pool = new BindingList<clasificaciones>();
        private BindingList<clasificaciones> clasificacion5Selected = new BindingList<clasificaciones>();
        private BindingList<clasificaciones> clasificacion6Pool = new BindingList<clasificaciones>();
        private BindingList<clasificaciones> clasificacion6Selected = new BindingList<clasificaciones>();

        /// <summary>
        /// InitializeComponent must come first because the controller receives the designer-created
        /// controls, and the pools are loaded here so they already hold the fetched lists when Load
        /// binds them.
        /// </summary>
        public frmExportarProductos()
        {
            InitializeComponent();
            cargarClasificaciones();
            controlador = new preciosRangoControlador(pbProgreso, lblProgreso, tbCodI, dgvProSuI, tbCodF, dgvProSuF);
        }

        /// <summary>
        /// Replaces the six pool fields with the lists fetched for classifier numbers 25 to 30, in
        /// that order. It must run before the list boxes are bound: a list box bound earlier would
        /// keep showing the discarded initial list.
        /// </summary>
        private void cargarClasificaciones()
        {
            var _clasificacion = new clasificaciones();
            clasificacion1Pool = _clasificacion.getClasificadores(25);
            clasificacion2Pool = _clasificacion.getClasificadores(26);
            clasificacion3Pool = _clasificacion.getClasificadores(27);
            clasificacion4Pool = _clasificacion.getClasificadores(28);
            clasificacion5Pool = _clasificacion.getClasificadores(29);
            clasificacion6Pool = _clasificacion.getClasificadores(30);
        }

        /// <summary>
        /// Runs after the constructor, so the controller and the loaded pools are already in place.
        /// </summary>
        private void frmExportarProductos_Load(object sender, EventArgs e)
        {
            controlador.cargar();
            util = new fGlobal();
            // The designer leaves both suggestion grids 14 pixels high and hidden; they get their
            // working height of 140 here and become visible once text is typed.
            dgvProSuI.Size = new Size(320, 140);
            dgvProSuF.Size = new Size(320, 140);

            // The names come back in the order of the id string, so index 0 is classifier 25 and
            // index 5 is classifier 30, matching the pools filled in cargarClasificaciones.
            var nombresClasificadores = new clasificaciones().getNombresClasificadores("25, 26, 27, 28, 29, 30");
            lblClasificacion1.Text = nombresClasificadores[0];
            lblClasificacion2.Text = nombresClasificadores[1];
            lblClasificacion3.Text = nombresClasificadores[2];
            lblClasificacion4.Text = nombresClasificadores[3];
            lblClasificacion5.Text = nombresClasificadores[4];
            lblClasificacion6.Text = nombresClasificadores[5];

            // Binding to the BindingList itself lets later Add, Remove and Clear calls on the
            // field show up in the list box without rebinding. Items display CVALORCLASIFICACION,
            // and their CIDVALORCLASIFICACION is what the export filters on.
            lbClasif1Pool.DataSource = clasificacion1Pool;
            lbClasif1Pool.DisplayMember = "CVALORCLASIFICACION";
            lbClasif1Pool.ValueMember = "CIDVALORCLASIFICACION";
            lbClasif1Selected.DataSource = clasificacion1Selected;
            lbClasif1Selected.DisplayMember = "CVALORCLASIFICACION";
            lbClasif1Selected.ValueMember = "CIDVALORCLASIFICACION";

            lbClasif2Pool.DataSource = clasificacion2Pool;
            lbClasif2Pool.DisplayMember = "CVALORCLASIFICACION";
            lbClasif2Pool.ValueMember = "CIDVALORCLASIFICACION";
            lbClasif2Selected.DataSource = clasificacion2Selected;
            lbClasif2Selected.DisplayMember = "CVALORCLASIFICACION";
            lbClasif2Selected.ValueMember = "CIDVALORCLASIFICACION";

            lbClasif3Pool.DataSource = clasificacion3Pool;
            lbClasif3Pool.DisplayMember = "CVALORCLASIFICACION";
            lbClasif3Pool.ValueMember = "CIDVALORCLASIFICACION";
            lbClasif3Selected.DataSource = clasificacion3Selected;
            lbClasif3Selected.DisplayMember = "CVALORCLASIFICACION";
            lbClasif3Selected.ValueMember = "CIDVALORCLASIFICACION";

            lbClasif4Pool.DataSource = clasificacion4Pool;
            lbClasif4Pool.DisplayMember = "CVALORCLASIFICACION";
            lbClasif4Pool.ValueMember = "CIDVALORCLASIFICACION";
            lbClasif4Selected.DataSource = clasificacion4Selected;
            lbClasif4Selected.DisplayMember = "CVALORCLASIFICACION";
            lbClasif4Selected.ValueMember = "CIDVALORCLASIFICACION";

            lbClasif5Pool.DataSource = clasificacion5Pool;
            lbClasif5Pool.DisplayMember = "CVALORCLASIFICACION";
            lbClasif5Pool.ValueMember = "CIDVALORCLASIFICACION";
            lbClasif5Selected.DataSource = clasificacion5Selected;
            lbClasif5Selected.DisplayMember = "CVALORCLASIFICACION";
            lbClasif5Selected.ValueMember = "CIDVALORCLASIFICACION";

            lbClasif6Pool.DataSource = clasificacion6Pool;
            lbClasif6Pool.DisplayMember = "CVALORCLASIFICACION";
            lbClasif6Pool.ValueMember = "CIDVALORCLASIFICACION";
            lbClasif6Selected.DataSource = clasificacion6Selected;
            lbClasif6Selected.DisplayMember = "CVALORCLASIFICACION";
            lbClasif6Selected.ValueMember = "CIDVALORCLASIFICACION";
        }

        /// <summary>
        /// Moves every pool item into the selected list, appending after anything already selected,
        /// then empties the pool; the loop only reads the pool, so adding to the other list during
        /// it is allowed. Called with an empty pool it changes nothing.
        /// </summary>
        private void AddAllClasificaciones(ref BindingList<clasificaciones> clasificacionesPool,
            ref BindingList<clasificaciones> clasificacionesSelected)
        {
            try
            {
                foreach (var clasificador in clasificacionesPool)
                    clasificacionesSelected.Add(clasificador);
                clasificacionesPool.Clear();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Moves only the item highlighted in the pool list box; with nothing highlighted,
        /// SelectedItem is null and neither list changes. The item is added to the selected list
        /// before it is removed from the pool.
        /// </summary>
        private void AddClasificacion(ref ListBox lbClasifPool, ref BindingList<clasificaciones> clasificacionesPool,
            ref BindingList<clasificaciones> clasificacionesSelected)
        {
            try
            {
                var selectedItem = (lbClasifPool.SelectedItem as clasificaciones);
                if (selectedItem != null)
                {
                    clasificacionesSelected.Add(selectedItem);
                    clasificacionesPool.Remove(selectedItem);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Mirror of AddClasificacion: the highlighted selected item goes back to the end of the
        /// pool, so a returned value does not regain its former place.
        /// </summary>
        private void RemoveClasificacion(ref ListBox lbClasifSelected,
            ref BindingList<clasificaciones> clasificacionesPool, ref BindingList<clasificaciones> clasificacionesSelected)
        {
            try
            {
                var selectedItem = (lbClasifSelected.SelectedItem as clasificaciones);
                if (selectedItem != null)
                {
                    clasificacionesPool.Add(selectedItem);
                    clasificacionesSelected.Remove(selectedItem);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Returns every selected item to the end of the pool and then clears the selected list,
        /// after which that classifier adds no condition to the export.
        /// </summary>
        private void RemoveAllClasificaciones(ref BindingList<clasificaciones> clasificacionesPool,
            ref BindingList<clasificaciones> clasificacionesSelected)
        {
            try
            {
                foreach (var clasificador in clasificacionesSelected)
                    clasificacionesPool.Add(clasificador);
                clasificacionesSelected.Clear();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// All twenty-four button handlers below differ only in which classifier's list boxes and
        /// lists they pass to the four move helpers.
        /// </summary>
        private void btnClasf1AddAll_Click(object sender, EventArgs e)
        {
            AddAllClasificaciones(ref clasificacion1Pool, ref clasificacion1Selected);
        }

        private void btnClasf1Add_Click(object sender, EventArgs e)
        {
            AddClasificacion(ref lbClasif1Pool, ref clasificacion1Pool, ref clasificacion1Selected);
        }

        private void btnClasf1Remove_Click(object sender, EventArgs e)
        {
            RemoveClasificacion(ref lbClasif1Selected, ref clasificacion1Pool, ref clasificacion1Selected);
        }

        private void btnClasf1RemoveAll_Click(object sender, EventArgs e)
        {
            RemoveAllClasificaciones(ref clasificacion1Pool, ref clasificacion1Selected);
        }

        private void btnClasf2AddAll_Click(object sender, EventArgs e)
        {
            AddAllClasificaciones(ref clasificacion2Pool, ref clasificacion2Selected);
        }

        private void btnClasf2Add_Click(object sender, EventArgs e)
        {
            AddClasificacion(ref lbClasif2Pool, ref clasificacion2Pool, ref clasificacion2Selected);
        }

        private void btnClasf2Remove_Click(object sender, EventArgs e)
        {
            RemoveClasificacion(ref lbClasif2Selected, ref clasificacion2Pool, ref clasificacion2Selected);
        }

        private void btnClasf2RemoveAll_Click(object sender, EventArgs e)
        {
            RemoveAllClasificaciones(ref clasificacion2Pool, ref clasificacion2Selected);
        }

        private void btnClasf3AddAll_Click(object sender, EventArgs e)
        {
            AddAllClasificaciones(ref clasificacion3Pool, ref clasificacion3Selected);
        }

        private void btnClasf3Add_Click(object sender, EventArgs e)
        {
            AddClasificacion(ref lbClasif3Pool, ref clasificacion3Pool, ref clasificacion3Selected);
        }

        private void btnClasf3Remove_Click(object sender, EventArgs e)
        {
            RemoveClasificacion(ref lbClasif3Selected, ref clasificacion3Pool, ref clasificacion3Selected);
        }

        private void btnClasf3RemoveAll_Click(object sender, EventArgs e)
        {
            RemoveAllClasificaciones(ref clasificacion3Pool, ref clasificacion3Selected);
        }

        private void btnClasf4AddAll_Click(object sender, EventArgs e)
        {
            AddAllClasificaciones(ref clasificacion4Pool, ref clasificacion4Selected);
        }

        private void btnClasf4Add_Click(object sender, EventArgs e)
        {
            AddClasificacion(ref lbClasif4Pool, ref clasificacion4Pool, ref clasificacion4Selected);
        }

        private void btnClasf4Remove_Click(object sender, EventArgs e)
        {
            RemoveClasificacion(ref lbClasif4Selected, ref clasificacion4Pool, ref clasificacion4Selected);
        }

        private void btnClasf4RemoveAll_Click(object sender, EventArgs e)
        {
            RemoveAllClasificaciones(ref clasificacion4Pool, ref clasificacion4Selected);
        }

        private void btnClasf5AddAll_Click(object sender, EventArgs e)
        {
            AddAllClasificaciones(ref clasificacion5Pool, ref clasificacion5Selected);
        }

        private void btnClasf5Add_Click(object sender, EventArgs e)
        {
            AddClasificacion(ref lbClasif5Pool, ref clasificacion5Pool, ref clasificacion5Selected);
        }

        private void btnClasf5Remove_Click(object sender, EventArgs e)
        {
            RemoveClasificacion(ref lbClasif5Selected, ref clasificacion5Pool, ref clasificacion5Selected);
        }

        private void btnClasf5RemoveAll_Click(object sender, EventArgs e)
        {
            RemoveAllClasificaciones(ref clasificacion5Pool, ref clasificacion5Selected);
        }

        private void btnClasf6AddAll_Click(object sender, EventArgs e)
        {
            AddAllClasificaciones(ref clasificacion6Pool, ref clasificacion6Selected);
        }

        private void btnClasf6Add_Click(object sender, EventArgs e)
        {
            AddClasificacion(ref lbClasif6Pool, ref clasificacion6Pool, ref clasificacion6Selected);
        }

        private void btnClasf6Remove_Click(object sender, EventArgs e)
        {
            RemoveClasificacion(ref lbClasif6Selected, ref clasificacion6Pool, ref clasificacion6Selected);
        }

        private void btnClasf6RemoveAll_Click(object sender, EventArgs e)
        {
            RemoveAllClasificaciones(ref clasificacion6Pool, ref clasificacion6Selected);
        }

        /// <summary>
        /// Builds a filter fragment from the selected lists and the code range, asks for the target
        /// file, and runs the export, blocking until it finishes.
        /// </summary>
        private void btnExportar_Click(object sender, EventArgs e)
        {
            // Joins the selected ids with commas, e.g. selected ids 3 and 7 give "3,7"; an empty
            // selected list gives an empty string.
            var clasificadorTablas1 = string.Join(",", clasificacion1Selected.Select(x => x.CIDVALORCLASIFICACION)
                .ToList());
            var clasificadorTablas2 = string.Join(",", clasificacion2Selected.Select(x => x.CIDVALORCLASIFICACION)
                .ToList());
            var clasificadorTablas3 = string.Join(",", clasificacion3Selected.Select(x => x.CIDVALORCLASIFICACION)
                .ToList());
            var clasificadorTablas4 = string.Join(",", clasificacion4Selected.Select(x => x.CIDVALORCLASIFICACION)
                .ToList());
            var clasificadorTablas5 = string.Join(",", clasificacion5Selected.Select(x => x.CIDVALORCLASIFICACION)
                .ToList());
            var clasificadorTablas6 = string.Join(",", clasificacion6Selected.Select(x => x.CIDVALORCLASIFICACION)
                .ToList());

            // Each classifier with a selection adds " and CIDVALORCLASIFICACIONn in (...)", and an
            // empty one adds nothing. For example, ids 3 and 7 in classifier 1 only and codes A1
            // to Z9 give " and CIDVALORCLASIFICACION1 in (3,7)  and p.CCODIGOPRODUCTO between 'A1'
            // and 'Z9' ". Because each piece begins with " and", the fragment forms a valid
            // condition only when appended after another condition.
            var clasificadores = string.Empty;
            clasificadores +=
                clasificadorTablas1 != string.Empty ? " and CIDVALORCLASIFICACION1 in (" + clasificadorTablas1 + ") " : "";
            clasificadores +=
                clasificadorTablas2 != string.Empty ? " and CIDVALORCLASIFICACION2 in (" + clasificadorTablas2 + ") " : "";
            clasificadores +=
                clasificadorTablas3 != string.Empty ? " and CIDVALORCLASIFICACION3 in (" + clasificadorTablas3 + ") " : "";
            clasificadores +=
                clasificadorTablas4 != string.Empty ? " and CIDVALORCLASIFICACION4 in (" + clasificadorTablas4 + ") " : "";
            clasificadores +=
                clasificadorTablas5 != string.Empty ? " and CIDVALORCLASIFICACION5 in (" + clasificadorTablas5 + ") " : "";
            clasificadores +=
                clasificadorTablas6 != string.Empty ? " and CIDVALORCLASIFICACION6 in (" + clasificadorTablas6 + ") " : "";
            // The code range is always appended, even when a box is blank. Doubling single quotes
            // keeps a code containing an apostrophe inside its SQL literal, which matters because
            // pasted text can still contain one even though the KeyPress handlers block typing it.
            clasificadores += " and p.CCODIGOPRODUCTO between '" + tbCodI.Text.Replace("'", "''") + "' and '" +
                              tbCodF.Text.Replace("'", "''") + "' ";

            string FullPath = "";
            var saveFileExcel = new SaveFileDialog();
            saveFileExcel.Filter = "Hoja de calculo (*.xlsx)|*.xlsx";
            saveFileExcel.FilterIndex = 1;
            // The dialog opens in the folder held in the empresaRuta setting and proposes a
            // default file name.
            saveFileExcel.InitialDirectory = Admin_pedidos.Properties.Settings.Default.empresaRuta;
            saveFileExcel.RestoreDirectory = true;
            saveFileExcel.FileName = "Catálogo de productos.xlsx";
            if (saveFileExcel.ShowDialog() == DialogResult.OK)
            {
                FullPath = saveFileExcel.FileName;
            }
            else
            {
                // Cancelling the dialog ends the export before any file is touched.
                return;
            }

            // An existing file that another process holds open cannot be replaced, so the user is
            // warned and nothing is deleted or exported.
            if (File.Exists(FullPath))
            {
                var file = new FileInfo(FullPath);
                if (IsFileLocked(file))
                {
                    MessageBox.Show(
                        "No se puede remplazar el catálogo de productos por que se encuetra abierto el archivo" +
                        "\nCerrar antes de exportar productos", "Error Exportar Productos", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }
            }

            // Removes any previous file at the path so the export writes a new one; File.Delete
            // does not throw when the file does not exist.
            File.Delete(FullPath);
            // The question is asked before the export starts, so the user is not prompted again
            // once it finishes.
            bool abrirAlFinalizar = MessageBox.Show("¿Desea abrir el archivo luego de crearlo?", "Abrir excel",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.No;
            
            // Wait blocks the UI thread until the controller's task completes, and the file is
            // opened only when the user answered Yes and the task returned true.
            Task<bool> productos = controlador.productosExcel(FullPath, clasificadores);
            productos.Wait();
            if (abrirAlFinalizar && productos.Result)
                Process.Start(FullPath);
        }

        /// <summary>
        /// Probes the file by opening it for reading with FileShare.None; if any other handle is
        /// open the open fails with an IOException and the file counts as locked. Other exception
        /// types are not caught and reach the caller, and the probe handle is closed in finally.
        /// </summary>
        protected virtual bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;
            try
            {
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                stream?.Close();
            }

            return false;
        }

        /// <summary>
        /// Each keystroke asks the controller for products matching the text, which it shows in
        /// dgvProSuI, and makes that grid visible. An exact match on the Código column stores the
        /// product id in the hidden lbPidI and shows its name in lblProdSuI.
        /// </summary>
        private void tbCodI_TextChanged(object sender, EventArgs e)
        {
            var dtPro = controlador.obtenerProducto(tbCodI.Text, dgvProSuI);
            dgvProSuI.Visible = true;
            // Quotes are doubled here for the DataTable filter expression, whose string literals
            // use the same quoting as SQL.
            DataRow[] drResultPro = dtPro.Select("Código = '" + tbCodI.Text.Replace("'", "''") + "'");
            if (drResultPro.Length != 0)
            {
                lbPidI.Text = drResultPro[0]["CIDPRODUCTO"].ToString().Trim();
                lblProdSuI.Text = drResultPro[0]["Productos"].ToString().Trim();
            }
            else if (tbCodI.Text.Equals(""))
            {
                lblProdSuI.Text = "";
            }
            else if (drResultPro.Length == 0)
            {
                lblProdSuI.Text = "";
            }
        }

        /// <summary>
        /// Same lookup as tbCodI_TextChanged, applied to the final code box, its grid and its
        /// labels.
        /// </summary>
        private void tbCodF_TextChanged(object sender, EventArgs e)
        {
            var dtPro = controlador.obtenerProducto(tbCodF.Text, dgvProSuF);
            dgvProSuF.Visible = true;
            DataRow[] drResultPro = dtPro.Select("Código = '" + tbCodF.Text.Replace("'", "''") + "'");
            if (drResultPro.Length != 0)
            {
                lbPidF.Text = drResultPro[0]["CIDPRODUCTO"].ToString().Trim();
                lblProSuF.Text = drResultPro[0]["Productos"].ToString().Trim();
            }
            else if (tbCodF.Text.Equals(""))
            {
                lblProSuF.Text = "";
            }
            else if (drResultPro.Length == 0)
            {
                lblProSuF.Text = "";
            }
        }

        private void tbCodI_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down:
                    // The down arrow passes focus into the suggestion grid only when the grid is
                    // showing and has rows, so the user can pick a row from the keyboard.
                    if (dgvProSuI.Visible == true & dgvProSuI.Rows.Count > 0)
                        dgvProSuI.Focus();
                    break;
                case Keys.F3:
                    // F3 opens the product search form; on OK the chosen code fills the box.
                    // Setting Text fires TextChanged, which shows the grid again, so hiding it
                    // must come after that assignment.
                    frmBusqueda frm = new frmBusqueda("P");
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        tbCodI.Text = frm.cod;
                        dgvProSuI.Visible = false;
                        // After the initial code is chosen, focus moves on to the final code box.
                        tbCodF.Focus();
                    }

                    break;
            }
        }

        private void tbCodF_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down:
                    if (dgvProSuF.Visible == true & dgvProSuF.Rows.Count > 0)
                        dgvProSuF.Focus();
                    break;
                // Same as the initial box, except focus stays in the final code box.
                case Keys.F3:
                    frmBusqueda frm = new frmBusqueda("P");
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        tbCodF.Text = frm.cod;
                        dgvProSuF.Visible = false;
                    }

                    break;
            }
        }

        /// <summary>
        /// Click counterpart of the F3 key in tbCodI_KeyDown, with the same order of setting the
        /// text and then hiding the grid.
        /// </summary>
        private void btnProductoInicialF3_Click(object sender, EventArgs e)
        {
            frmBusqueda frm = new frmBusqueda("P");
            if (frm.ShowDialog() == DialogResult.OK)
            {
                tbCodI.Text = frm.cod;
                dgvProSuI.Visible = false;
                tbCodF.Focus();
            }
        }

        /// <summary>
        /// Click counterpart of the F3 key in tbCodF_KeyDown.
        /// </summary>
        private void btnProductoFinalF3_Click(object sender, EventArgs e)
        {
            frmBusqueda frm = new frmBusqueda("P");
            if (frm.ShowDialog() == DialogResult.OK)
            {
                tbCodF.Text = frm.cod;
                dgvProSuF.Visible = false;
            }
        }

        /// <summary>
        /// Enter in the grid copies the current row's second cell into tbCodI; if reading
        /// CurrentRow fails, for instance when it is null, the first row is used instead.
        /// </summary>
        private void dgvProSuI_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int i;
                try
                {
                    i = dgvProSuI.CurrentRow.Index;
                }
                catch
                {
                    i = 0;
                }

                // This assignment fires tbCodI_TextChanged, which runs the lookup again and shows
                // the grid, so the grid is hidden only afterwards. Focus then moves to tbCodF with
                // the caret placed after its text.
                tbCodI.Text = dgvProSuI.Rows[i].Cells[1].Value.ToString();
                tbCodF.Focus();
                tbCodF.SelectionStart = tbCodF.Text.Length;
                dgvProSuI.Visible = false;
            }
        }

        /// <summary>
        /// Same as dgvProSuI_KeyDown for the final code, except focus is not moved.
        /// </summary>
        private void dgvProSuF_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int i;
                try
                {
                    i = dgvProSuF.CurrentRow.Index;
                }
                catch
                {
                    i = 0;
                }

                tbCodF.Text = dgvProSuF.Rows[i].Cells[1].Value.ToString();
                dgvProSuF.Visible = false;
            }
        }

        /// <summary>
        /// Marking the apostrophe as handled keeps it from being typed into the code box; text
        /// pasted in does not pass through KeyPress.
        /// </summary>
        private void tbCodI_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
            }
        }

        private void tbCodF_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Highlights the product label while its code box has focus, and the Leave handler
        /// restores it; all four handlers rely on util having been created in Load.
        /// </summary>
        private void tbCodI_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblProI);
        }

        private void tbCodI_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblProI);
        }

        private void tbCodF_Enter(object sender, EventArgs e)
        {
            util.lblColor(true, lblProF);
        }

        private void tbCodF_Leave(object sender, EventArgs e)
        {
            util.lblColor(false, lblProF);
        }
    }
}
