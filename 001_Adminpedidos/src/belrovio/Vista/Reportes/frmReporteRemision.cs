using System;
using System.Windows.Forms;

using Admin_pedidos.controlador;
using Admin_pedidos.Properties;

namespace belrovio.Vista.Reportes
{
    public partial class frmReporteRemision : Form
    {
        controladorRemision controlador;

        public frmReporteRemision()
        {
            InitializeComponent();
        }

        private void frmReporteRemision_Load(object sender, EventArgs e)
        {
            // The controller reads the two dates and the browser in this order.
            Object[] objetos = { dtpInicio, dtpFin, wbDatos };
            controlador = new controladorRemision(objetos);
        }

        private async void btnCalcular_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            await controlador.cargardatos();
            Cursor = Cursors.Default;
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            var dg = new SaveFileDialog();
            dg.FilterIndex = 2;
            dg.RestoreDirectory = true;
            dg.InitialDirectory = Settings.Default.empresaRuta;
            dg.Filter = "Archivo PDF|*.pdf";
            dg.FileName = "Reporte_Remisiones_" + dtpInicio.Value.Date.ToString("ddMMyyyy") + "_" + dtpFin.Value.Date.ToString("ddMMyyyy") + ".pdf";
            controlador.htmlToPdf(dg, wbDatos);
        }
    }
}
