/*
 * Lets the user choose values for six classifications. Each classification has a source list box
 * (lbCla1 to lbCla6) and a selected list box (lbCla1S to lbCla6S), with buttons and double-clicks
 * moving items between them. The constructor only stores tipo; Load creates the controller, fills
 * the source lists and titles the six labels, so every handler depends on Load having run first.
 * The "<" and "<<" buttons of a group are kept enabled only while its selected list holds items.
 * When Aceptar is clicked, the six selected lists are read into l1 to l6 and the form closes with
 * DialogResult.OK, which callers can check before reading those fields.
 */
using Admin_pedidos.controlador;
using Admin_pedidos.modelo.Entities;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Admin_pedidos.vistas.Reportes
{
    public partial class frmClasificiones : Form
    {
        /// <summary>
        /// Classification kind passed by the caller. It is compared with "C" in Load and handed to
        /// the controller both in its constructor and in getclasificaciones.
        /// </summary>
        private string tipo;

        /// <summary>
        /// Created in Load, not in the constructor, so it is null until the form has loaded.
        /// </summary>
        controladorClasificaciones controlador;
       /// <summary>
       /// Results of the dialog, one list per selected list box, in the same order. They stay null
       /// unless Aceptar is clicked.
       /// </summary>
       public List<clasificaciones> l1, l2, l3, l4, l5, l6;
        public frmClasificiones(string tipo)
        {
            // The designer controls must exist before Load touches the labels and list boxes.
            this.InitializeComponent();
            this.tipo = tipo;
        }

        private void frmClasificiones_Load(object sender, EventArgs e)
        {
            // Only the "C" kind gets a custom title; otherwise the designer's Text value stays.
            if (tipo== "C")
            {
                this.Text = "Clasificaciones del cliente";
            }
            

             // The controller receives tipo first, then the six labels in classification order,
             // all packed into one object array.
             this.controlador =new controladorClasificaciones(new object[] { tipo,this.lbc1,this.lbc2,this.lbc3,this.lbc4,this.lbc5,this.lbc6});

            // This single result feeds all six source lists below, so the data is fetched once
            // rather than per list.
            var datosClasificaciones = this.controlador.obtenerclasificacion();

            // The source lists are filled only for tipo "C"; for any other value they start empty,
            // and the move buttons have nothing to move.
            if (tipo=="C")
            {
                // Each source list gets the same data with a different third argument, 7 through
                // 12 in order, so lbCla1 pairs with 7 and lbCla6 with 12.
                this.controlador.establecerdatos(this.lbCla1, datosClasificaciones, 7);
                this.controlador.establecerdatos(this.lbCla2, datosClasificaciones, 8);
                this.controlador.establecerdatos(this.lbCla3, datosClasificaciones, 9);
                this.controlador.establecerdatos(this.lbCla4, datosClasificaciones, 10);
                this.controlador.establecerdatos(this.lbCla5, datosClasificaciones, 11);
                this.controlador.establecerdatos(this.lbCla6, datosClasificaciones, 12);
            }
            // Items that arrive in the selected lists are shown by their CVALORCLASIFICACION
            // member and keyed by CIDVALORCLASIFICACION; both names must match members of the
            // moved items.
            this.lbCla1S.DisplayMember ="CVALORCLASIFICACION";
            this.lbCla1S.ValueMember ="CIDVALORCLASIFICACION";
            this.lbCla2S.DisplayMember ="CVALORCLASIFICACION";
            this.lbCla2S.ValueMember ="CIDVALORCLASIFICACION";
            this.lbCla3S.DisplayMember ="CVALORCLASIFICACION";
            this.lbCla3S.ValueMember ="CIDVALORCLASIFICACION";
            this.lbCla4S.DisplayMember ="CVALORCLASIFICACION";
            this.lbCla4S.ValueMember ="CIDVALORCLASIFICACION";
            this.lbCla5S.DisplayMember ="CVALORCLASIFICACION";
            this.lbCla5S.ValueMember ="CIDVALORCLASIFICACION";
            this.lbCla6S.DisplayMember ="CVALORCLASIFICACION";
            this.lbCla6S.ValueMember ="CIDVALORCLASIFICACION";

           // The returned table must have at least six rows. Row 0 titles lbc1 and row 5 titles
           // lbc6, each taken from column 1.
           var clasificaciones= this.controlador.getclasificaciones(this.tipo);
            this.lbc1.Text= clasificaciones.Rows[0][1].ToString();
            this.lbc2.Text = clasificaciones.Rows[1][1].ToString();
            this.lbc3.Text = clasificaciones.Rows[2][1].ToString();
            this.lbc4.Text = clasificaciones.Rows[3][1].ToString();
            this.lbc5.Text = clasificaciones.Rows[4][1].ToString();
            this.lbc6.Text = clasificaciones.Rows[5][1].ToString();
        }

        private void lbCla2S_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

       

        /// <summary>
        /// Moves the chosen item from source to selected. The back buttons are enabled only
        /// afterwards, once the selected list is known to hold something; nothing here disables
        /// them.
        /// </summary>
        private void btn1D_Click(object sender, EventArgs e)
        {
            this.controlador.changeelement(this.lbCla1,this.lbCla1S);

            if (this.lbCla1S.Items.Count > 0)
            {
                this.btn1I.Enabled = true;
                this.btn1AI.Enabled = true;
            }
        }

        /// <summary>
        /// The source count is checked before moving everything, because after
        /// claneallclasification the source would be empty and the check would always fail. For
        /// example, with 3 items in lbCla1, the buttons enable and then all 3 move to lbCla1S.
        /// </summary>
        private void btn1AD_Click(object sender, EventArgs e)
        {
            if (this.lbCla1.Items.Count > 0)
            {
                this.btn1I.Enabled = true;
                this.btn1AI.Enabled = true;
            }
            this.controlador.claneallclasification(this.lbCla1, this.lbCla1S);
        }

        /// <summary>
        /// After moving one item back, both back buttons follow the new selected count. For
        /// example, going from 1 item to 0 disables them, while going from 2 to 1 keeps them
        /// enabled.
        /// </summary>
        private void btn1I_Click(object sender, EventArgs e)
        {
            this.controlador.changeelement(this.lbCla1S, this.lbCla1);
            this.btn1I.Enabled = this.lbCla1S.Items.Count == 0 ? false : true;
            this.btn1AI.Enabled = this.lbCla1S.Items.Count == 0 ? false : true;
        }

        /// <summary>
        /// Disabling happens first with no check, since moving every item back always leaves the
        /// selected list empty.
        /// </summary>
        private void btn1AI_Click(object sender, EventArgs e)
        {
            this.btn1I.Enabled = false;
            this.btn1AI.Enabled = false;

            this.controlador.claneallclasification(this.lbCla1S, this.lbCla1);
        }

  

        /// <summary>
        /// Same pattern as group 1, for classification 2; its "&lt;&lt;" button is named btn2IA.
        /// </summary>
        private void btn2D_Click(object sender, EventArgs e)
        {
            this.controlador.changeelement(this.lbCla2, this.lbCla2S);
            if (this.lbCla2S.Items.Count > 0)
            {
                this.btn2I.Enabled = true;
                this.btn2IA.Enabled = true;
            }
        }

        /// <summary>
        /// Checks lbCla2 before the bulk move, for the same reason as in group 1.
        /// </summary>
        private void btn2AD_Click(object sender, EventArgs e)
        {
            if (this.lbCla2.Items.Count > 0)
            {
                this.btn2I.Enabled = true;
                this.btn2IA.Enabled = true;
            }
            this.controlador.claneallclasification(this.lbCla2, this.lbCla2S);
        }

        /// <summary>
        /// Recomputes both back buttons from lbCla2S after the move.
        /// </summary>
        private void btn2I_Click(object sender, EventArgs e)
        {
            this.controlador.changeelement(this.lbCla2S, this.lbCla2);
            this.btn2I.Enabled = this.lbCla2S.Items.Count == 0 ? false : true;
            this.btn2IA.Enabled = this.lbCla2S.Items.Count == 0 ? false : true;
        }

        /// <summary>
        /// The selected list ends empty, so both back buttons are switched off.
        /// </summary>
        private void btn2IA_Click(object sender, EventArgs e)
        {
            this.btn2I.Enabled = false;
            this.btn2IA.Enabled = false;
            this.controlador.claneallclasification(this.lbCla2S, this.lbCla2);
        }


        /// <summary>
        /// Group 3 repeats group 1's rules on lbCla3 and lbCla3S.
        /// </summary>
        private void btn3D_Click(object sender, EventArgs e)
        {
            this.controlador.changeelement(this.lbCla3, this.lbCla3S);
            if (this.lbCla3S.Items.Count > 0)
            {
                this.btn3I.Enabled = true;
                this.btn3AI.Enabled = true;
            }
        }

        /// <summary>
        /// The count must be read before claneallclasification empties lbCla3.
        /// </summary>
        private void btn3AD_Click(object sender, EventArgs e)
        {
            if (this.lbCla3.Items.Count > 0)
            {
                this.btn3I.Enabled = true;
                this.btn3AI.Enabled = true;
            }
            this.controlador.claneallclasification(this.lbCla3, this.lbCla3S);
        }

        /// <summary>
        /// Back-button state follows lbCla3S's count after the move.
        /// </summary>
        private void btn3I_Click(object sender, EventArgs e)
        {
            this.controlador.changeelement(this.lbCla3S, this.lbCla3);
            this.btn3I.Enabled = this.lbCla3S.Items.Count == 0 ? false : true;
            this.btn3AI.Enabled = this.lbCla3S.Items.Count == 0 ? false : true;
        }

        /// <summary>
        /// Moves all of lbCla3S back, leaving nothing to return.
        /// </summary>
        private void btn3AI_Click(object sender, EventArgs e)
        {
            this.btn3I.Enabled = false;
            this.btn3AI.Enabled = false;
            this.controlador.claneallclasification(this.lbCla3S, this.lbCla3);
        }


        /// <summary>
        /// Group 4 repeats the same move-and-enable rules on lbCla4 and lbCla4S.
        /// </summary>
        private void btn4D_Click(object sender, EventArgs e)
        {
            this.controlador.changeelement(this.lbCla4, this.lbCla4S);
            if (this.lbCla4S.Items.Count > 0)
            {
                this.btn4I.Enabled = true;
                this.btn4AI.Enabled = true;
            }
        }

        /// <summary>
        /// The count is read before the bulk move empties lbCla4.
        /// </summary>
        private void btn4AD_Click(object sender, EventArgs e)
        {
            if (this.lbCla4.Items.Count > 0)
            {
                this.btn4I.Enabled = true;
                this.btn4AI.Enabled = true;
            }
            this.controlador.claneallclasification(this.lbCla4, this.lbCla4S);
        }

        /// <summary>
        /// Back-button state follows lbCla4S's count after the move.
        /// </summary>
        private void btn4I_Click(object sender, EventArgs e)
        {
            this.controlador.changeelement(this.lbCla4S, this.lbCla4);
            this.btn4I.Enabled = this.lbCla4S.Items.Count == 0 ? false : true;
            this.btn4AI.Enabled = this.lbCla4S.Items.Count == 0 ? false : true;
        }

        /// <summary>
        /// Moving everything back empties lbCla4S, so both back buttons turn off.
        /// </summary>
        private void btn4AI_Click(object sender, EventArgs e)
        {
            this.btn4I.Enabled = false;
            this.btn4AI.Enabled = false;
            this.controlador.claneallclasification(this.lbCla4S, this.lbCla4);
        }



        /// <summary>
        /// Group 5 repeats the rules on lbCla5 and lbCla5S.
        /// </summary>
        private void btn5D_Click(object sender, EventArgs e)
        {
            this.controlador.changeelement(this.lbCla5, this.lbCla5S);
            if (this.lbCla5S.Items.Count > 0)
            {
                this.btn5I.Enabled = true;
                this.btn5AI.Enabled = true;
            }
        }

        /// <summary>
        /// The count is read before lbCla5 is emptied.
        /// </summary>
        private void btn5AD_Click(object sender, EventArgs e)
        {
            if (this.lbCla5.Items.Count > 0)
            {
                this.btn5I.Enabled = true;
                this.btn5AI.Enabled = true;
            }
            this.controlador.claneallclasification(this.lbCla5, this.lbCla5S);
        }

        /// <summary>
        /// Back-button state follows lbCla5S's count after the move.
        /// </summary>
        private void btn5I_Click(object sender, EventArgs e)
        {
            this.controlador.changeelement(this.lbCla5S, this.lbCla5);
            this.btn5I.Enabled = this.lbCla5S.Items.Count == 0 ? false : true;
            this.btn5AI.Enabled = this.lbCla5S.Items.Count == 0 ? false : true;
        }

        /// <summary>
        /// lbCla5S ends empty.
        /// </summary>
        private void btn5AI_Click(object sender, EventArgs e)
        {
            this.btn5I.Enabled = false;
            this.btn5AI.Enabled = false;
            this.controlador.claneallclasification(this.lbCla5S, this.lbCla5);
        }



        /// <summary>
        /// Group 6 repeats the rules on lbCla6 and lbCla6S.
        /// </summary>
        private void btn6D_Click(object sender, EventArgs e)
        {
            this.controlador.changeelement(this.lbCla6, this.lbCla6S);
            if (this.lbCla6S.Items.Count > 0)
            {
                this.btn6I.Enabled = true;
                this.btn6AI.Enabled = true;
            }
        }

        /// <summary>
        /// The count is read before lbCla6 is emptied.
        /// </summary>
        private void btn6AD_Click(object sender, EventArgs e)
        {
            if (this.lbCla6.Items.Count > 0)
            {
                this.btn6I.Enabled = true;
                this.btn6AI.Enabled = true;
            }
            this.controlador.claneallclasification(this.lbCla6, this.lbCla6S);
        }

        /// <summary>
        /// Back-button state follows lbCla6S's count after the move.
        /// </summary>
        private void btn6I_Click(object sender, EventArgs e)
        {
            this.controlador.changeelement(this.lbCla6S, this.lbCla6);
            this.btn6I.Enabled = this.lbCla6S.Items.Count == 0 ? false : true;
            this.btn6AI.Enabled = this.lbCla6S.Items.Count == 0 ? false : true;
        }

        /// <summary>
        /// lbCla6S ends empty.
        /// </summary>
        private void btn6AI_Click(object sender, EventArgs e)
        {
            this.btn6I.Enabled = false;
            this.btn6AI.Enabled = false;
            this.controlador.claneallclasification(this.lbCla6S, this.lbCla6);
        }


        /// <summary>
        /// A double-click on a source list does the same as its "&gt;" button, so any change to one
        /// should also go into the other.
        /// </summary>
        private void lbCla1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.controlador.changeelement(this.lbCla1, this.lbCla1S);

            if (this.lbCla1S.Items.Count > 0)
            {
                this.btn1I.Enabled = true;
                this.btn1AI.Enabled = true;
            }
        }

        /// <summary>
        /// A double-click on a selected list does the same as its "&lt;" button.
        /// </summary>
        private void lbCla1S_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.controlador.changeelement(this.lbCla1S, this.lbCla1);
            this.btn1I.Enabled = this.lbCla1S.Items.Count == 0 ? false : true;
            this.btn1AI.Enabled = this.lbCla1S.Items.Count == 0 ? false : true;
        }

        private void lbCla2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.controlador.changeelement(this.lbCla2, this.lbCla2S);
            if (this.lbCla2S.Items.Count > 0)
            {
                this.btn2I.Enabled = true;
                this.btn2IA.Enabled = true;
            }
        }

        /// <summary>
        /// This is the handler the designer wires to lbCla2S; it mirrors btn2I_Click.
        /// </summary>
        private void lbCla2S_MouseDoubleClick_1(object sender, MouseEventArgs e)
        {
            this.controlador.changeelement(this.lbCla2S, this.lbCla2);
            this.btn2I.Enabled = this.lbCla2S.Items.Count == 0 ? false : true;
            this.btn2IA.Enabled = this.lbCla2S.Items.Count == 0 ? false : true;
        }

        private void lbCla3_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.controlador.changeelement(this.lbCla3, this.lbCla3S);
            if (this.lbCla3S.Items.Count > 0)
            {
                this.btn3I.Enabled = true;
                this.btn3AI.Enabled = true;
            }
        }

        private void lbCla3S_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.controlador.changeelement(this.lbCla3S, this.lbCla3);
            this.btn3I.Enabled = this.lbCla3S.Items.Count == 0 ? false : true;
            this.btn3AI.Enabled = this.lbCla3S.Items.Count == 0 ? false : true;
        }

        private void lbCla4_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.controlador.changeelement(this.lbCla4, this.lbCla4S);
            if (this.lbCla4S.Items.Count > 0)
            {
                this.btn4I.Enabled = true;
                this.btn4AI.Enabled = true;
            }
        }

        private void lbCla4S_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.controlador.changeelement(this.lbCla4S, this.lbCla4);
            this.btn4I.Enabled = this.lbCla4S.Items.Count == 0 ? false : true;
            this.btn4AI.Enabled = this.lbCla4S.Items.Count == 0 ? false : true;
        }

        private void lbCla5_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.controlador.changeelement(this.lbCla5, this.lbCla5S);
            if (this.lbCla5S.Items.Count > 0)
            {
                this.btn5I.Enabled = true;
                this.btn5AI.Enabled = true;
            }
        }

        private void lbCla5S_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.controlador.changeelement(this.lbCla5S, this.lbCla5);
            this.btn5I.Enabled = this.lbCla5S.Items.Count == 0 ? false : true;
            this.btn5AI.Enabled = this.lbCla5S.Items.Count == 0 ? false : true;
        }

        private void lbCla6_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.controlador.changeelement(this.lbCla6, this.lbCla6S);
            if (this.lbCla6S.Items.Count > 0)
            {
                this.btn6I.Enabled = true;
                this.btn6AI.Enabled = true;
            }
        }

        private void lbCla6S_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.controlador.changeelement(this.lbCla6S, this.lbCla6);
            this.btn6I.Enabled = this.lbCla6S.Items.Count == 0 ? false : true;
            this.btn6AI.Enabled = this.lbCla6S.Items.Count == 0 ? false : true;
        }

        /// <summary>
        /// Each selected list box is turned into a list through the ListBox overload of
        /// getclasificaciones, which is separate from the tipo overload used in Load. Setting
        /// DialogResult before Close is what lets a ShowDialog caller see OK.
        /// </summary>
        private void button25_Click(object sender, EventArgs e)
        {
            this.l1 = this.controlador.getclasificaciones(this.lbCla1S);
            this.l2 = this.controlador.getclasificaciones(this.lbCla2S);
            this.l3 = this.controlador.getclasificaciones(this.lbCla3S);
            this.l4 = this.controlador.getclasificaciones(this.lbCla4S);
            this.l5 = this.controlador.getclasificaciones(this.lbCla5S);
            this.l6 = this.controlador.getclasificaciones(this.lbCla6S);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
