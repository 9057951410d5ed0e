/*
 * Fills the order history grid from the model. It uses the search text, the date range and the
 * status combo, which are taken from the form in the constructor. cargarDatos turns the combo
 * selection into an extra SQL condition, rebinds the grid and then hides or formats fixed columns
 * by name.
 */
using Admin_pedidos.modelo;
using System.Windows.Forms;

namespace Admin_pedidos.controlador
{
    class historicoControlador
    {
        //ATRIBUTOS
        historicoModelo modelo;

        private TextBox _busqueda;
        private DateTimePicker _inicio;
        private DateTimePicker _fin;
        private CheckBox _pendiente;
        private DataGridView _datos;
        private ComboBox _cmbEstatus;
        //CONSTRUCTOR
        public historicoControlador(object[] campos)
        {
            _busqueda = (TextBox)campos[0];
            _inicio = (DateTimePicker)campos[1];
            _fin = (DateTimePicker)campos[2];
            _pendiente = (CheckBox)campos[3];
            _datos = (DataGridView)campos[4];
            _cmbEstatus = (ComboBox)campos[5];
            modelo = new historicoModelo();
        }
        //METODOS
        internal void cargarDatos()
        {
            string _filtroPendiente;
            // Index 0 or any unlisted index applies no filter. Index 3 yields "and ped.estatus =
            // '4'", so combo positions do not equal status codes from that index on.
            switch (_cmbEstatus.SelectedIndex)
            {
                case 1:
                    _filtroPendiente = "and ped.estatus = '1'";
                    break;
                case 2:
                    _filtroPendiente = "and ped.estatus = '2'";
                    break;
                case 3:
                    _filtroPendiente = "and ped.estatus = '4'";
                    break;
                case 4:
                    _filtroPendiente = "and ped.estatus = '5'";
                    break;
                case 5:
                    _filtroPendiente = "and ped.estatus = '6'";
                    break;
                default:
                    _filtroPendiente = "";
                    break;

            }
            // Columns are cleared before rebinding so the grid regenerates them from the new
            // table; the column names used below must exist in it.
            _datos.Columns.Clear();
            // The pickers pass their displayed Text, not DateTime values, so the model receives
            // dates in the picker's current format.
            _datos.DataSource = modelo.cargarDatos(_busqueda.Text, _inicio.Text, _fin.Text, _filtroPendiente);
            _datos.Columns["idSql"].Visible = false;
            _datos.Columns["idPedido"].Visible = false;
            _datos.Columns["idAgente"].Visible = false;

            _datos.Columns["Serie"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Folio"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Fecha"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Agente"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Estatus"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Serie y Folio"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            _datos.Columns["Total"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            // Total is shown as currency and right-aligned.
            _datos.Columns["Total"].DefaultCellStyle.Format = "C";
            _datos.Columns["Total"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

        }
    }
}
