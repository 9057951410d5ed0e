using Admin_pedidos.controlador;
using Admin_pedidos.Data.Repositories;
using System;
using System.Windows.Forms;

namespace Admin_pedidos.vistas.ClaveConfig
{
    public partial class frmNuevaClave : Form, INewKeyView
    {
        NuevaClaveController controlador;
        string rfc;
        string claveGenerada;

        public string CompanyKey { get; private set; }

        public frmNuevaClave(string rfc, bool empresaRegistrada)
        {
            InitializeComponent();
            this.rfc = rfc;
            if (empresaRegistrada)
                lblMensaje.Text = "La empresa ya está registrada en el servicio web, escriba su clave o genere una nueva.";
            controlador = new NuevaClaveController(this, new CompanyRepository(new ParametersRepository()));
        }

        private async void btnGenerar_Click(object sender, EventArgs e)
        {
            await controlador.GenerateKey();
        }

        private async void btnAceptar_Click(object sender, EventArgs e)
        {
            // When this returns true the handler stops and the dialog stays open without setting a
            // key.
            if (await controlador.ValidEmptyKey())
                return;
            if (await controlador.Confirm())
            {
                // CompanyKey is set only after Confirm succeeds, so callers read it only on
                // DialogResult.OK. Setting DialogResult closes the modal dialog.
                CompanyKey = txtClave.Text;
                DialogResult = DialogResult.OK;
            }
        }

        public string CurrentCompanyKey() => txtClave.Text;

        /// <summary>
        /// True only while the box still holds the last generated key. Editing it afterwards counts
        /// as a typed key, and the null check makes it false before any key is generated.
        /// </summary>
        public bool IsGeneratedKey() => claveGenerada != null && txtClave.Text == claveGenerada;

        public string CompanyRFC() => rfc;

        public void SetGeneratedCompanyKey(string companyKey)
        {
            claveGenerada = companyKey;
            txtClave.Text = companyKey;
        }

        public bool ShowMsgNoValidKey()
        {
            return MessageBox.Show("La clave debe tener 10 letras mayúsculas o números. ¿Desea generar una clave nueva?", "Clave no válida", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        public bool ShowMsgEmptyKey()
        {
            return MessageBox.Show("No se escribió una clave. ¿Desea generar una clave nueva?", "Clave vacía", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public bool ShowMsgNoBelongs()
        {
            return MessageBox.Show("La clave no pertenece a la empresa con RFC " + rfc + ". ¿Desea generar una clave nueva?", "Clave de otra empresa", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }
    }
}
