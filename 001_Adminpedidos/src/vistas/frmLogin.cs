/*
 * Login dialog that hands its two text boxes to the controller and closes with OK once the
 * controller accepts the credentials; a rejected attempt leaves it open.
 */
using Admin_pedidos.controlador;
using System;
using System.Windows.Forms;

namespace Admin_pedidos.vistas
{
    public partial class frmLogin : Form
    {
        internal loginControlador controlador;

        public frmLogin()
        {
            InitializeComponent();
            // The controller reads the user box first and the password box second.
            controlador = new loginControlador(new object[] { edtUsuario, edtContrasena });
        }

        private void btnEntrar_Click(object sender, EventArgs e)
        {
            if (controlador.validarLogin())
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
