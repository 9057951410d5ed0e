/*
 * Drives an order-line editor over WinForms controls handed in by the caller, with
 * movEditNewModelo doing all data reads and writes. cargarDatos fills the price, unit and
 * warehouse lists and then restores a stored line. ActualizarMovimiento and nuevoMovimiento read
 * the chosen price, unit, quantity and warehouse, and the precioIva setting picks the path. With
 * precioIva equal to 1 the price is taken as tax-inclusive and split back into subtotal and tax;
 * otherwise tax from _imp1 and _imp2 is added on top. Every save path raises the price through
 * precioMinimo first, and the add paths merge into an existing _dgvMov row with the same product
 * and unit.
 */
using Admin_pedidos.modelo;
using Admin_pedidos.util;
using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Admin_pedidos.controlador
{
    class movEditNewControlador
    {
        private movEditNewModelo modelo;
        private TextBox _idP, _codPro, _cantidad, _idUnidad, _imp1, _imp2;
        private ComboBox _unidad, _precio, _almacenes;
        private DataGridView _dgvPro, _dgvMov;

        /// <summary>
        /// _clista is the customer's price level, used 1-based as a column index into
        /// obtenerPrecios; _serie and _folio are only passed on to nuevoProducto.
        /// </summary>
        private int _clista, _folio;
        private string _serie;
        /// <summary>
        /// Only preciosMargen is read from this object, in precioMinimo.
        /// </summary>
        private Properties.configuracion json = new Properties.configuracion();

        /// <summary>
        /// campos is positional: each slot is cast to a fixed type, so an array in another order
        /// throws InvalidCastException here.
        /// </summary>
        public movEditNewControlador(object[] campos)
        {
            this._idP = (TextBox)campos[0];
            this._codPro = (TextBox)campos[1];
            this._cantidad = (TextBox)campos[2];
            this._unidad = (ComboBox)campos[3];//unidad
            this._precio = (ComboBox)campos[4];//precio
            this._dgvPro = (DataGridView)campos[5];
            this._idUnidad = (TextBox)campos[6];
            this._imp1 = (TextBox)campos[7];
            this._imp2 = (TextBox)campos[8];
            this._dgvMov = (DataGridView)campos[9];
            this._clista = (int)campos[10];//nivel precios cliente
            this._almacenes = (ComboBox)campos[11];
            this._serie = (string)campos[12];
            this._folio = (int)campos[13];
            this.modelo = new movEditNewModelo();
        }

        /// <summary>
        /// Searches products by the text in _codPro and binds the result to _dgvPro; hiding columns
        /// 0, 3, 4 and 5 needs at least six columns in the result.
        /// </summary>
        internal DataTable obtenerProductos()
        {
            DataTable dt = modelo.obtenerProducto(this._codPro.Text);
            this._dgvPro.DataSource = dt;
            this._dgvPro.Columns[0].Visible = false;
            this._dgvPro.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this._dgvPro.Columns[3].Visible = false;
            this._dgvPro.Columns[4].Visible = false;
            this._dgvPro.Columns[5].Visible = false;
            return dt;
        }

        /// <summary>
        /// Only the first returned row is used, and an empty result leaves the controls untouched.
        /// The lists are filled before the unit and price are selected, so the stored values have
        /// items to match.
        /// </summary>
        internal void cargarDatos(string id)
        {
            DataTable dt = modelo.obtenerMovimiento(id);
            if (dt.Rows.Count > 0)
            {
                this._codPro.Text = dt.Rows[0]["CCODIGOPRODUCTO"].ToString();
                this._dgvPro.Visible = false;
                llenarPrecios();
                llenarUnidades();
                llenarAlmacenes();
                this._cantidad.Text = dt.Rows[0]["cantidad"].ToString();
                this._unidad.SelectedValue = dt.Rows[0]["idUnidad"];
                // A stored price that is not among the list prices is appended, so that selecting
                // it finds an item; for items 100 and 90 and a stored 95, "95" becomes the third
                // item. The match compares text, so a differently formatted equal number counts as
                // missing.
                bool existe = false;
                for (int i = 0; i < this._precio.Items.Count; i++)
                {
                    if (dt.Rows[0]["precio"].ToString() == this._precio.Items[i].ToString())
                    {
                        existe = true;
                        break;
                    }
                }

                if (!existe)
                {
                    this._precio.Items.Add(dt.Rows[0]["precio"].ToString());
                }
                this._precio.SelectedItem = dt.Rows[0]["precio"].ToString();
            }
        }

        internal void llenarUnidades()
        {
            // Units come filtered by the base unit id in _idUnidad; SelectedValue later yields
            // CIDUNIDAD, which the save paths compare with that base id.
            DataTable dt = modelo.obtenerUnidades(this._idUnidad.Text);
            this._unidad.DataSource = dt;
            this._unidad.ValueMember = "CIDUNIDAD";
            this._unidad.DisplayMember = "CNOMBREUNIDAD";
        }

        internal void llenarAlmacenes()
        {
            DataTable dt = modelo.obtenerAlmacenes();
            this._almacenes.DataSource = dt;
            this._almacenes.ValueMember = "CCODIGOALMACEN";
            this._almacenes.DisplayMember = "CNOMBREALMACEN";
            // Preselects the warehouse code stored in the application settings.
            this._almacenes.SelectedValue = Admin_pedidos.Properties.Settings.Default.codigoAlmacen;
        }

        /// <summary>
        /// Each column of the first returned row is one price. Non-positive prices are skipped, so
        /// columns 100, 0 and 80 give the items "100" and "80". When none is positive, "0" is added
        /// so the list always holds an item.
        /// </summary>
        internal void llenarPrecios()
        {
            this._precio.Items.Clear();
            DataTable dt = modelo.obtenerPrecios(this._idP.Text);
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                if (Convert.ToDouble(dt.Rows[0][i].ToString()) > 0)
                {
                    this._precio.Items.Add(dt.Rows[0][i].ToString());
                }
            }
            if (this._precio.Items.Count == 0)
            {
                this._precio.Items.Add("0");
            }
        }

        internal async Task<bool> ActualizarMovimiento(string id)
        {
            // Both update paths write through actualizarMov; they differ only in how subtotal and
            // total are worked out.
            if (Properties.Settings.Default.precioIva == 1)
            {
                return await ActualizarProductoConIVA(id);
            }
            else
            {
                return await ActualizarProductoSinIVA(id);
            }
        }

        /// <summary>
        /// Reads the controls, raises the price through precioMinimo, converts units if needed,
        /// then splits the tax-inclusive total into subtotal and tax before saving.
        /// </summary>
        async private Task<bool> ActualizarProductoConIVA(string id)
        {
            string idUnidad = this._unidad.SelectedValue.ToString();
            string unidadBase = this._idUnidad.Text;
            string almacen = this._almacenes.SelectedValue.ToString().Trim();
            // lista is the 1-based position in _precio as filled by llenarPrecios, where zero
            // prices are skipped; with columns 100, 0 and 80, choosing 80 gives 2.
            int lista = this._precio.SelectedIndex + 1;
            decimal precio = Convert.ToDecimal(this._precio.SelectedItem.ToString());
            decimal cantidad = Convert.ToDecimal(this._cantidad.Text);

            //obtenemos el precio minimo
            decimal precioMin = await precioMinimo(precio);
            //comparamos los precios
            if (precioMin != precio)
            {
                MessageBox.Show(string.Format("El precio estaba debajo del Margen de Utilidad y fue cambiado (${0} -> ${1})", precio, precioMin), "Precio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                precio = precioMin;
            }
            decimal total = precio * cantidad;

            // For a unit other than the base one, total and price are divided by the conversion
            // factor; price 120, quantity 2 and factor 12 give total 20 and price 10.
            if (idUnidad != unidadBase)
            {
                decimal factor = decimal.Parse(modelo.factorConversion(idUnidad, unidadBase).Rows[0][0].ToString());
                total = (precio * cantidad) / factor;
                precio = precio / factor;
            }
            // A total of 7 gives 7 / 1.16 = 6.0345, rounded to 6.03, and tax 6.03 × 0.16 = 0.9648,
            // rounded to 0.96. decimal.Round rounds a midpoint to the even digit.
            decimal subtotal = decimal.Round(QuitarIVA(total), 2);
            decimal impuesto = decimal.Round(subtotal * (decimal)0.16, 2);
            //comparamos los totales
            decimal diff = subtotal + impuesto;
            // Rounding can make subtotal plus tax miss the total (6.03 + 0.96 = 6.99, not 7), so
            // the subtotal is taken as total minus tax (6.04) and the two parts add back up to the
            // total.
            if (diff != total)
            {
                subtotal = total - impuesto;
            }
            // The order of values is the layout actualizarMov reads; the merge branches of the add
            // paths use the same layout.
            object[] campos = { cantidad.ToString(), idUnidad, precio.ToString(), total.ToString(), lista.ToString(), subtotal.ToString(), id, almacen };
            return modelo.actualizarMov(campos);
        }

        /// <summary>
        /// Here the chosen price is tax-exclusive: the subtotal is price times quantity and the
        /// taxes are added to it.
        /// </summary>
        async private Task<bool> ActualizarProductoSinIVA(string id)
        {
            string idUnidad = this._unidad.SelectedValue.ToString();
            string unidadBase = this._idUnidad.Text;
            string almacen = this._almacenes.SelectedValue.ToString().Trim();
            int lista = this._precio.SelectedIndex + 1;
            decimal precio = Convert.ToDecimal(this._precio.SelectedItem.ToString());
            decimal cantidad = Convert.ToDecimal(this._cantidad.Text);
            decimal impuesto1 = 0, impuesto2 = 0;


            //obtenemos el precio minimo
            decimal precioMin = await precioMinimo(precio);
            //comparamos los precios
            if (precioMin != precio)
            {
                MessageBox.Show(string.Format("El precio estaba debajo del Margen de Utilidad y fue cambiado (${0} -> ${1})", precio, precioMin), "Precio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                precio = precioMin;
            }

            if (idUnidad != unidadBase)
            {
                decimal factor = decimal.Parse(modelo.factorConversion(idUnidad, unidadBase).Rows[0][0].ToString());
                precio = precio / factor;
            }
            // The subtotal is rounded before either tax is computed from it, so each tax rests on
            // the two-decimal figure.
            decimal subtotal = decimal.Round(precio * cantidad, 2);
            if (double.Parse(this._imp1.Text) > 0)
            {
                impuesto1 = subtotal * (decimal.Parse(this._imp1.Text) / 100);
                impuesto1 = decimal.Round(impuesto1, 2);
            }
            if (double.Parse(this._imp2.Text) > 0)
            {
                // The second tax is applied to subtotal plus the first tax: a subtotal of 100 with
                // rates 16 and 5 gives 16.00, then 116 × 0.05 = 5.80, and a total of 121.80.
                impuesto2 = (subtotal + impuesto1) * (decimal.Parse(this._imp2.Text) / 100);
                impuesto2 = decimal.Round(impuesto2, 2);
            }
            decimal impuesto = impuesto1 + impuesto2;
            impuesto = decimal.Round(impuesto, 2);

            decimal total = subtotal + impuesto;
            total = decimal.Round(total, 2);
            object[] campos = { cantidad.ToString(), idUnidad, precio.ToString(), total.ToString(), lista.ToString(), subtotal.ToString(), id, almacen };
            return modelo.actualizarMov(campos);
        }

        async internal Task<bool> nuevoMovimiento(string idAgente, string idPedido, string sqlP)
        {
            // precioIva chooses between the tax-inclusive and tax-exclusive add paths, as in
            // ActualizarMovimiento.
            if (Properties.Settings.Default.precioIva == 1)
            {
                return await AgregarProductoConIVA(idAgente, idPedido, sqlP);
            }
            else
            {
                return await AgregarProductoSinIVA(idAgente, idPedido, sqlP);
            }
        }

        /// <summary>
        /// Besides the tax-inclusive split, this path merges into a matching _dgvMov row and may
        /// apply volume pricing before anything is saved.
        /// </summary>
        async private Task<bool> AgregarProductoConIVA(string idA, string idP, string sqlP)
        {
            string idUnidad = this._unidad.SelectedValue.ToString();
            string unidadBase = this._idUnidad.Text;
            string almacen = this._almacenes.SelectedValue.ToString().Trim();
            int lista = this._precio.SelectedIndex + 1;
            // With no price selected the price starts at 0, and precioMinimo may then raise it.
            decimal precio = this._precio.SelectedItem != null ? Convert.ToDecimal(this._precio.SelectedItem.ToString()) : 0;
            decimal cantidad = Convert.ToDecimal(this._cantidad.Text);
            int clista = this._clista;
            int fila = 0;

            //obtenemos el precio minimo
            decimal precioMin = await precioMinimo(precio);
            //comparamos los precios
            if (precioMin != precio)
            {
                MessageBox.Show(string.Format("El precio estaba debajo del Margen de Utilidad y fue cambiado (${0} -> ${1})", precio, precioMin), "Precio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                precio = precioMin;
            }

            #region "verificar si hay algun movimiento con el mismo codProducto"
            // The first row whose product id and unit both match wins; its quantity is added to
            // the entered one, so 3 in the grid plus 2 entered becomes 5.
            bool existe = false;
            if (this._dgvMov.Rows.Count > 0)
            {
                for (int row = 0; row < this._dgvMov.Rows.Count; row++)
                {
                    existe = this._dgvMov.Rows[row].Cells["CIDPRODUCTO"].Value.ToString() == this._idP.Text
                    && this._dgvMov.Rows[row].Cells["idUnidad"].Value.ToString() == idUnidad;
                    if (existe)
                    {
                        fila = row;
                        break;
                    }
                }

            }
            if (existe)
            {
                cantidad = Convert.ToDecimal(this._dgvMov.Rows[fila].Cells["Cantidad"].Value) + cantidad;

            }
            #endregion
            //verificamos si el cliente tiene precios por volumen
            if (Admin_pedidos.Properties.Settings.Default.Volumen)
            {
                obtenerPrecioLista(cantidad, ref precio, ref clista);
            }
            //obtenemos los datos para registrar en la tabla movimiento
            decimal total = precio * cantidad;

            if (idUnidad != unidadBase)
            {
                decimal factor = decimal.Parse(modelo.factorConversion(idUnidad, unidadBase).Rows[0][0].ToString());
                total = (precio * cantidad) / factor;
                precio = precio / factor;
            }

            decimal subtotal = decimal.Round(QuitarIVA(total), 2);
            //obtenemos el impuesto del precio con iva
            decimal impuesto = decimal.Round(subtotal * (decimal)0.16, 2);
            //comparamos los totales
            decimal diff = subtotal + impuesto;
            if (diff != total)
            {
                subtotal = total - impuesto;
            }
            object[] campos;
            if (existe)
            {
                // A merge updates the matched row through its idSql, and the list written is
                // clista, the customer level or the volume list, not the selected index.
                campos = new object[] { cantidad.ToString(), idUnidad, precio.ToString(), total.ToString(), clista.ToString(), subtotal.ToString(), this._dgvMov.Rows[fila].Cells["idSql"].Value.ToString(), almacen}; 
                return modelo.actualizarMov(campos);
            }
            else
            {
                // A new line goes to nuevoProducto with order, agent and product ids first and
                // serie and folio last; it stores the selected-index list.
                campos = new object[] { idP, idA, this._idP.Text, precio.ToString(), cantidad.ToString(), idUnidad, total.ToString(), lista.ToString(), subtotal.ToString(), sqlP, almacen, this._serie, this._folio };
                return modelo.nuevoProducto(campos);
            }
        }

        /// <summary>
        /// Tax-exclusive counterpart of AgregarProductoConIVA: the same merge and volume steps,
        /// then the subtotal-plus-taxes sums of ActualizarProductoSinIVA.
        /// </summary>
        async private Task<bool> AgregarProductoSinIVA(string idA, string idP, string sqlP)
        {
            string idUnidad = this._unidad.SelectedValue.ToString();
            string unidadBase = this._idUnidad.Text;
            string almacen = this._almacenes.SelectedValue.ToString().Trim();
            int lista = this._precio.SelectedIndex + 1;
            decimal precio = this._precio.SelectedItem != null ? Convert.ToDecimal(this._precio.SelectedItem.ToString()) : 0;
            decimal cantidad = Convert.ToDecimal(this._cantidad.Text);
            decimal impuesto1 = 0, impuesto2 = 0;
            int clista = this._clista;
            int fila = 0;

            //obtenemos el precio minimo
            decimal precioMin = await precioMinimo(precio);
            //comparamos los precios
            if (precioMin != precio)
            {
                MessageBox.Show(string.Format("El precio estaba debajo del Margen de Utilidad y fue cambiado (${0} -> ${1})", precio, precioMin), "Precio", MessageBoxButtons.OK, MessageBoxIcon.Information);
                precio = precioMin;
            }

            #region "verificar si hay algun movimiento con el mismo codProducto"
            bool existe = false;
            if (this._dgvMov.Rows.Count > 0)
            {
                for (int row = 0; row < this._dgvMov.Rows.Count; row++)
                {
                    existe = this._dgvMov.Rows[row].Cells["CIDPRODUCTO"].Value.ToString() == this._idP.Text
                    && this._dgvMov.Rows[row].Cells["idUnidad"].Value.ToString() == idUnidad;
                    if (existe)
                    {
                        fila = row;
                        break;
                    }
                }

            }
            if (existe)
            {
                cantidad = Convert.ToDecimal(this._dgvMov.Rows[fila].Cells["Cantidad"].Value) + cantidad;

            }
            #endregion
            //verificamos si el cliente tiene precios por volumen
            if (Admin_pedidos.Properties.Settings.Default.Volumen)
            {
                obtenerPrecioLista(cantidad, ref precio, ref clista);
            }
            //obtenemos los datos para registrar en la tabla movimiento

            if (idUnidad != unidadBase)
            {
                decimal factor = decimal.Parse(modelo.factorConversion(idUnidad, unidadBase).Rows[0][0].ToString());
                precio = precio / factor;
            }
            decimal subtotal = decimal.Round(precio * cantidad, 2);
            if (double.Parse(this._imp1.Text) > 0)
            {
                impuesto1 = subtotal * (decimal.Parse(this._imp1.Text) / 100);
                impuesto1 = decimal.Round(impuesto1, 2);
            }
            if (double.Parse(this._imp2.Text) > 0)
            {
                impuesto2 = (subtotal + impuesto1) * (decimal.Parse(this._imp2.Text) / 100);
                impuesto2 = decimal.Round(impuesto2, 2);
            }
            decimal impuesto = impuesto1 + impuesto2;
            impuesto = decimal.Round(impuesto, 2);

            decimal total = subtotal + impuesto;
            total = decimal.Round(total, 2);
            object[] campos;
            if (existe)
            {
                campos = new object[] { cantidad.ToString(), idUnidad, precio.ToString(), total.ToString(), clista.ToString(), subtotal.ToString(), this._dgvMov.Rows[fila].Cells["idSql"].Value.ToString(), almacen };
                return modelo.actualizarMov(campos);
            }
            else
            {
                campos = new object[] { idP, idA, this._idP.Text, precio.ToString(), cantidad.ToString(), idUnidad, total.ToString(), lista.ToString(), subtotal.ToString(), sqlP, almacen, this._serie, this._folio };
                return modelo.nuevoProducto(campos);
            }
        }

        /// <summary>
        /// Raises a price below cost to cost / (1 − margen / 100); cost 80 and margen 20 turn a
        /// price of 70 into 100. A price at or above cost is returned unchanged, even when it is
        /// under that figure. With preciosMargen false, or no cost row, the price passes through.
        /// </summary>
        public async Task<decimal> precioMinimo(decimal precio)
        {
            //validamos que el usuario quiere que se valide el precio
            if (Convert.ToBoolean(this.json.preciosMargen))
            {
                //obtenemos el margen y costo del producto
                DataTable dt = await this.modelo.obtenerCostoMargen(this._codPro.Text);
                decimal costo = 0, margen = 0;
                if (dt != null && dt.Rows.Count > 0)
                {
                    costo = decimal.Parse(dt.Rows[0]["CCOSTOH"].ToString());
                    margen = decimal.Parse(dt.Rows[0]["CMARGENUTILIDAD"].ToString());

                    if (precio < costo)
                    {
                        precio = costo / (1 - (margen / 100));
                    }
                }
            }
            return precio;
        }

        /// <summary>
        /// Takes the customer's level price as the new price, then switches to the volume list for
        /// this quantity when it has one.
        /// </summary>
        public void obtenerPrecioLista(decimal cantidad, ref decimal precio, ref int lista)
        {
            decimal precioActual, precioObtenido;
            int listaN = 0;
            bool existe = this.getListaPorVolumen(ref listaN, cantidad.ToString());
            // The column is _clista − 1 because price levels are 1-based; the incoming precio is
            // overwritten whether or not a volume list exists.
            precioActual = Convert.ToDecimal(this.modelo.obtenerPrecios(this._idP.Text).Rows[0][this._clista - 1].ToString());
            precio = precioActual;
            if (existe) // si existe entonces se actualiza el precio y la lista a la que se pertenece
            {
                precioObtenido = Convert.ToDecimal(this.modelo.obtenerPrecios(this._idP.Text).Rows[0][listaN - 1].ToString());
                // The volume list is taken only when its price is not higher than the customer's
                // current price and is non-zero.
                if (precioObtenido <= precio && precioObtenido != 0)
                {
                    precio = precioObtenido;
                    lista = listaN;
                }
            }
        }

        /// <summary>
        /// Returns true and sets lista from the first matching row's lista column; with no row,
        /// lista is left as passed in and false is returned.
        /// </summary>
        public bool getListaPorVolumen(ref int lista, string cantidad)
        {
            DataTable dt = this.modelo.listaPrecioPro(this._idP.Text, cantidad);
            if (dt.Rows.Count > 0)
            {
                lista = Convert.ToInt32(dt.Rows[0]["lista"].ToString());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Divides a tax-inclusive amount by 1.16; 116 gives 100.
        /// </summary>
        private decimal QuitarIVA(decimal precio)
        {
            return precio = precio / (decimal)(1.16);
        }
    }
}
