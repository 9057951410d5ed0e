using Admin_pedidos.util;
using System.Windows.Forms;

namespace Admin_pedidos.vistas
{
    public partial class frmAyuda : Form
    {
        public frmAyuda()
        {
            InitializeComponent();
            lblVersion.Text = "Versión " + fGlobal.VERSION_SYSTEM;
        }
    }
}
