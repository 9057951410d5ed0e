/*
 * Backs a new-order form: the constructor takes the form's controls by position, and each method
 * reads their text, asks nuevoPedidoModelo for data and writes the results back into grids, labels
 * and text boxes. Client and product lookups fill grids. The price methods choose between the
 * client's list and a quantity-based list, and can raise a price to a cost-plus-margin minimum.
 * folio takes the next folio from the API when the connection check passes. guardarPedido uses a
 * local folio while the label reads "0", stores the order and its lines locally, then sends them
 * to the API on a background task.
 */
using Admin_pedidos.modelo;
using Admin_pedidos.modelo.Entities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Admin_pedidos.controlador
{
    public class nuevoPedidoControlador
    {
        private nuevoPedidoModelo modelo;

        private TextBox _idSQl, _codCliente, _idCli, _codPro, _cantidad, _uniB, _idPro, _referencia, _idLCli, _precio;

        private ComboBox _unidad;
        private DataGridView _dgvMov, _dgvCliente, _dgvProducto,_dgvPrecios;
        private Label _folio, _fecha, _total, _serie, _existencia;

        /// <summary>
        /// Configuration object; only precioMinimo reads it, through preciosMargen.
        /// </summary>
        private Properties.configuracion json = new Properties.configuracion ();
        

        /// <summary>
        /// campos must hold the controls in exactly this index order (0 to 19). A wrong type at an
        /// index makes the `as` cast yield null, which fails only later when that field is used.
        /// </summary>
        public nuevoPedidoControlador(object[] campos)
        {
            _idSQl = campos[0] as TextBox;
            _codCliente = campos[1] as TextBox;
            _idCli = campos[2] as TextBox;
            _dgvCliente = campos[3] as DataGridView;
            _codPro = campos[4] as TextBox;
            _dgvProducto = campos[5] as DataGridView;
            _cantidad = campos[6] as TextBox;
            _unidad = campos[7] as ComboBox;
            _precio = campos[8] as TextBox;
            _uniB = campos[9] as TextBox;
            _dgvMov = campos[10] as DataGridView;
            _idPro = campos[11] as TextBox;
            _folio = campos[12] as Label;
            _serie = campos[13] as Label;
            _fecha = campos[14] as Label;
            _total = campos[15] as Label;
            _referencia = campos[16] as TextBox;
            _idLCli = campos[17] as TextBox;
            _existencia = campos[18] as Label;
            _dgvPrecios = campos[19] as DataGridView;
            modelo = new nuevoPedidoModelo ();
            
        }

        /// <summary>
        /// Returns true only when a network interface is up and a request to util.API.URL_CONEXION
        /// yields a response. Any exception, such as a timeout or an HTTP error status raised as
        /// WebException, gives false. GetResponse is synchronous, so the caller's thread waits for
        /// it.
        /// </summary>
        public bool netAvailable()
        {
            bool hayInternet;
            if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
            {
                System.Net.WebRequest req = System.Net.WebRequest.Create(new Uri(util.API.URL_CONEXION));
                try
                {
                    System.Net.WebResponse resp = req.GetResponse();
                    hayInternet = true;
                    resp.Close();
                }
                catch(Exception)
                {
                    hayInternet = false;
                }
                               
            }
            else
            {
                hayInternet = false;               
            }
            return hayInternet;

        }

        /// <summary>
        /// async void, so callers cannot await it or see its exceptions. A label reading "0" marks
        /// that no server folio was obtained and is shown in red until the API answers.
        /// </summary>
        internal async void folio()
        {
            if(_folio.Text=="0")
            {
                _folio.BackColor = Color.Red;
                _folio.ForeColor = Color.White;
            }
           
            int folio = 0;
            if (netAvailable())
            {
                // The API returns the last folio used for the series, so it is incremented: an API
                // answer of 41 shows 42. Without a connection the label keeps its text and
                // colours.
                folio = await modelo.folioAPI(_serie.Text);
                folio++;
                _folio.Text = folio.ToString();
                _folio.BackColor = Color.FromArgb(251, 251, 251); //restauration..
                _folio.ForeColor = SystemColors.ControlText;    //restauration..
            }
            else
            {
                MessageBox.Show("Verifique su conexión a internet.", "Advertencia folio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Binds the client grid and returns the same table to the caller. The result needs at
        /// least four columns, because columns 0 and 3 are hidden by index.
        /// </summary>
        internal DataTable obtenercliente()
        {
            DataTable resultado = modelo.obtenerCliente(_codCliente.Text);
            _dgvCliente.DataSource = resultado;
            _dgvCliente.Columns[0].Visible = false;
            _dgvCliente.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            _dgvCliente.Columns[3].Visible = false;
            _dgvCliente.Visible = true;
            return resultado;
        }

        /// <summary>
        /// Like obtenercliente, but it needs at least six columns, hides 0, 3, 4 and 5, and leaves
        /// the grid's visibility to the caller.
        /// </summary>
        internal DataTable obtenerProductos()
        {
            DataTable resultado = modelo.obtenerProducto(_codPro.Text);
            _dgvProducto.DataSource = resultado;
            _dgvProducto.Columns[0].Visible = false;
            _dgvProducto.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            _dgvProducto.Columns[3].Visible = false;
            _dgvProducto.Columns[4].Visible = false;
            _dgvProducto.Columns[5].Visible = false;
            return resultado;
        }

        internal void llenarPrecios()
        {
            // The DataSource is cleared before Rows.Clear, because clearing rows of a data-bound
            // grid throws. If the model returns no rows, the grid stays empty.
            _dgvPrecios.DataSource = null;
            _dgvPrecios.Rows.Clear();

            // Obtenemos la tabla de precios del producto
            DataTable tablaP = modelo.obtenerPreciosGrid(_idPro.Text,_precio.Text);

            // Verificamos si hay precios disponibles
            if (tablaP.Rows.Count > 0)
            {
                // Crear un nuevo DataTable para almacenar los precios filtrados y convertidos
                DataTable preciosFiltrados = new DataTable();
                preciosFiltrados.Columns.Add("Lista", typeof(string)); // Columna para el nombre de la lista
                preciosFiltrados.Columns.Add("Precio", typeof(double)); // Columna para el precio convertido

                // Set when any column of row 0 parses as a positive number whose text contains
                // _precio.Text as a substring. With price "12" and row "12.5", "0", "112", lists 1
                // and 3 are shown.
                bool esPosibleFacturar = false; // Variable para verificar si el precio seleccionado está en la lista

                // Bucle que recorre las columnas de la tabla de precios
                for (int i = 0; i < tablaP.Columns.Count; i++)
                {
                    // Obtener el valor de la celda (convertido a string)
                    string valorCelda = tablaP.Rows[0][i].ToString();

                    // Intentar convertir el valor a double
                    if (double.TryParse(tablaP.Rows[0][i].ToString(), out double valor) && valor > 0 && valorCelda.Contains(_precio.Text))
                    {
                        // Añadir el valor convertido a la tabla de precios filtrados
                        preciosFiltrados.Rows.Add("Lista " + (i + 1), valor);

                        esPosibleFacturar = true; // Si se encuentra el precio, marcamos como posible de facturar
                    }
                }

                // Si se encontró el precio, actualizar el DataGridView con la tabla filtrada
                if (esPosibleFacturar)
                {
                    _dgvPrecios.DataSource = preciosFiltrados;

                    // Formatear el DataGridView después de establecer el DataSource
                    if (_dgvPrecios.Columns.Count > 0)
                    {
                        _dgvPrecios.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        _dgvPrecios.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                }
                else
                {
                    // When no list matches, every column is still listed with price 0, so the grid
                    // shows how many lists exist.
                    for (int i = 0; i < tablaP.Columns.Count; i++)
                    {
                        preciosFiltrados.Rows.Add("Lista " + (i + 1), 0d);
                    }

                    _dgvPrecios.DataSource = preciosFiltrados;

                    // Formatear el DataGridView después de establecer el DataSource
                    if (_dgvPrecios.Columns.Count > 0)
                    {
                        _dgvPrecios.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        _dgvPrecios.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                }
            }
        }

        /// <summary>
        /// _uniB holds the base unit used to look up the units; the combo returns CIDUNIDAD as its
        /// value and shows CNOMBREUNIDAD.
        /// </summary>
        internal void llenarUnidades()
        {
            DataTable resultado = modelo.obtenerUnidades(_uniB.Text);
            _unidad.DataSource = resultado;
            _unidad.ValueMember = "CIDUNIDAD";
            _unidad.DisplayMember = "CNOMBREUNIDAD";
        }

        /// <summary>
        /// Only cell [0][0] of the result is read. An empty table throws, and the text is parsed
        /// with the current culture.
        /// </summary>
        public decimal obtenerFactor(string idU, string unidadBase){
            return Decimal.Parse(modelo.factorConversion(idU, unidadBase).Rows[0][0].ToString());
        }



        internal bool guardarPedido(string contado, string facturado, string montoF, string pendiente)
        {            
            DataTable idPedido = modelo.ultimoPedido();
            int id;
            // The next local id is the last id plus one (57 becomes 58), or 1 when no order exists
            // yet.
            if (idPedido.Rows.Count > 0)
            {
                id = Convert.ToInt32(idPedido.Rows[0][0].ToString());
                id++;

            }
            else
            {
                id = 1;
            }

            // The positions in this array are reused below: 0 id, 3 folio, 4 date, 5 total, 6 to 9
            // payment fields, 10 reference, 11 series. Trim('$') strips a '$' only at the ends, so
            // "$1250.50" parses as 1250.5 in the current culture.
            string[] datosPedido = new string[]
              {
               id.ToString(), Properties.Settings.Default.idAgente,_idCli.Text,
              _folio.Text, _fecha.Text,Convert.ToDouble(_total.Text.Trim('$')).ToString(),contado,
              facturado,montoF,pendiente,_referencia.Text,_serie.Text
              };

            int folio = 0;
            // A "0" label means the API folio was never obtained, so the next local folio for the
            // series is stored instead. The label itself is not changed.
            if(_folio.Text == "0")
            {
                folio = obtenerSiguienteFolioLocal();
                datosPedido[3] = folio + "";
            }

            if (modelo.nuevoPedido(datosPedido))
            {
                // The stored order's key is read back by matching datosPedido; it can differ from
                // id and is attached to every line.
                string idPed = modelo.ultimoPedido(datosPedido).Rows[0][0].ToString();

                List<MovimientoPost> movimientos = new List<MovimientoPost>();

                // Grid cells map by index: 2 product, 7 price, 5 quantity, 1 unit, 10 total, 0
                // list, 8 net price. A null cell Value throws on ToString.
                for (int i = 0; i < _dgvMov.Rows.Count; i++)
                {
                    string[] datosMov = new string[]
                    {
                    id.ToString(), Properties.Settings.Default.idAgente,_dgvMov.Rows[i].Cells[2].Value.ToString(),
                    _dgvMov.Rows[i].Cells[7].Value.ToString(),_dgvMov.Rows[i].Cells[5].Value.ToString(),_dgvMov.Rows[i].Cells[1].Value.ToString(),
                    _dgvMov.Rows[i].Cells[10].Value.ToString(),_dgvMov.Rows[i].Cells[0].Value.ToString(),_dgvMov.Rows[i].Cells[8].Value.ToString(),_serie.Text,_folio.Text,idPed,Properties.Settings.Default.codigoAlmacen.Trim()
                    };
                    // Lines get the same local folio as the order header when the label reads "0".
                    if (_folio.Text == "0")
                    {
                        datosMov[10] = folio + "";
                    }
                    // The target table name is built from the company key. idMovimiento and
                    // promocion are always "0".
                    movimientos.Add(new MovimientoPost()
                    {
                        tabla = "movimientos_" + Properties.Settings.Default.claveEmpresa,
                        idMovimiento = "0",
                        idPedido = datosMov[0],
                        idAgente = datosMov[1],
                        serie = datosMov[9],
                        folio = datosMov[10],
                        idProducto = datosMov[2],
                        precio = datosMov[3],
                        cantidad = datosMov[4],
                        idUnidad = datosMov[5],
                        total = datosMov[6],
                        promocion = "0",
                        clista = datosMov[7],
                        precioNeto = datosMov[8],
                        almacen = datosMov[12]
                    });

                    // Each line is stored locally as it is built, inside the loop.
                    modelo.nuevoMov(datosMov);

                }
                // The send is not awaited, so true is returned before it finishes and its
                // exceptions are not seen here. In this array, index 3 is "0" and the folio moves
                // to index 5. montoF, pendiente and the reference are not included.
                Task.Run(()=> modelo.registrarPedido(new object[] { datosPedido[0], datosPedido[1], datosPedido[2], "0", datosPedido[4], datosPedido[3], datosPedido[5], datosPedido[6], datosPedido[7], null, idPed, datosPedido[11] },movimientos));
                return true;
            }
            return false;
        }

        /// <summary>
        /// The last local folio for the series plus one (e.g. 9 becomes 10), or 1 when the series
        /// has none.
        /// </summary>
        private int obtenerSiguienteFolioLocal()
        {
            int folio = 0;
            DataTable ultimofolio = modelo.folioLocal(_serie.Text);
            if(ultimofolio.Rows.Count > 0)
            {
                folio = Convert.ToInt32( ultimofolio.Rows[0]["folio"].ToString());
                folio++;
            }
            else
            {
                folio = 1;
            }
            return folio;
        }

        /// <summary>
        /// This local _cantidad shadows the field, so the quantity comes only from cantidadText.
        /// Unparseable text becomes 0. lista is changed only when a volume row is found.
        /// </summary>
        public bool getListaPorVolumen(ref int lista,string cantidadText)
        {
            Decimal _cantidad = 0;
            Decimal.TryParse(cantidadText, out _cantidad);
            DataTable tabla = modelo.listaPrecioPro(_idPro.Text, _cantidad.ToString());
            if(tabla.Rows.Count >0)
            {
                lista = Convert.ToInt32(tabla.Rows[0]["lista"].ToString());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows the price with two decimals (12.5 becomes "12.50") and hides the price-list grid.
        /// </summary>
        public void getDefaultPrice(int idProduct, int listaCliente)
        {
            double precio = modelo.obtenerPrecioProducto(idProduct, listaCliente);
            _precio.Text = precio.ToString("0.00");
            _dgvPrecios.Visible = false;
        }

        public void getDefaultList()
        {
            // _idCli must contain integer text, or Convert.ToInt32 throws.
            int lista = modelo.obtenerClienteLista(Convert.ToInt32(_idCli.Text));
            _idLCli.Text = lista.ToString("0");
        }

        /// <summary>
        /// Sets list 0 (a manually entered price) when the typed price equals no numeric value in
        /// the product's row 0. Decimal equality ignores scale, so "12.50" matches 12.5.
        /// </summary>
        public void setClistaZero()
        {
            DataTable tabla = modelo.obtenerPrecios(_idPro.Text);
            List<decimal> precios = new List<decimal>();
            foreach(DataColumn column in tabla.Columns)
            {
                Decimal precio;
                if(Decimal.TryParse(tabla.Rows[0][column].ToString(), out precio))
                {
                    precios.Add(precio);
                }
            }
            // An empty or non-numeric _precio makes Convert.ToDecimal throw.
            if(!precios.Contains(Convert.ToDecimal(_precio.Text)))
            {
                _idLCli.Text = "0";
            }
        }

        /// <summary>
        /// Works out the final price in two steps. First it takes the client-list price, then it
        /// lets a quantity-based list undercut it. Example: client list 1 at 100 and the quantity
        /// maps to list 3 at 90, giving precio 90 and lista 3. If list 3 is 0 or 110, precio stays
        /// 100 and lista is unchanged.
        /// </summary>
        public void obtenerPrecioLista(Decimal cantidad,ref Decimal precio,ref int lista)
        {
            Decimal precioF, precioTabla;
            int listaT = 0;
            
            bool usarListaTabla = getListaPorVolumen(ref listaT,cantidad.ToString());



            DataTable tabla = modelo.obtenerPrecios(_idPro.Text);
            List<decimal> precios = new List<decimal>();
            foreach (DataColumn column in tabla.Columns)
            {
                Decimal pre;
                if (Decimal.TryParse(tabla.Rows[0][column].ToString(), out pre))
                {
                    precios.Add(pre);
                }
            }
            // List 0 keeps the price already entered; any other list must be between 1 and the
            // column count.
            int listaCli = Convert.ToInt32(_idLCli.Text);
            // List numbers are 1-based, so client list 2 reads column index 1.
            precioF = listaCli > 0 ? Convert.ToDecimal(tabla.Rows[0][listaCli - 1].ToString()) : precio;
            precio = precioF;
            Console.WriteLine("precio que contiene: " + _precio.Text);
            // This repeats the setClistaZero check against the price typed in the text box, not
            // the computed precio.
            if (!precios.Contains(Convert.ToDecimal(_precio.Text)))
            {
                _idLCli.Text = "0";
            }

            if (usarListaTabla)
            {
                tabla = modelo.obtenerPrecios(_idPro.Text);
                // listaT is a 1-based list number, like listaCli.
                precioTabla = Convert.ToDecimal(tabla.Rows[0][listaT-1].ToString());
                // The volume list is used only when its price is non-zero and not above the
                // client-list price. Otherwise lista stays as passed in.
                if (precioTabla <= precioF && precioTabla != 0)
                {
                    precio = precioTabla;
                    lista = listaT;
                }
            }
        }

        /// <summary>
        /// preciosMargen must be text Convert.ToBoolean accepts ("True" or "False"). Only a price
        /// below cost is raised, to cost / (1 - margin/100): cost 80 and margin 20 give 100. A
        /// price of 90 at cost 80 is returned unchanged.
        /// </summary>
        public async Task<decimal> precioMinimo(decimal precio)
        {
            if (Convert.ToBoolean(json.preciosMargen))
            {
                DataTable resultado = await modelo.obtenerCostoMargen(_codPro.Text);

                decimal costoPro = 0;
                decimal margen = 0;
                if (resultado.Rows.Count > 0 && resultado != null)
                {
                    costoPro = decimal.Parse(resultado.Rows[0]["CCOSTOH"].ToString());
                    margen = decimal.Parse(resultado.Rows[0]["CMARGENUTILIDAD"].ToString());

                    if (precio < costoPro)
                    {
                        
                        precio = (costoPro / (1 - (margen / 100)));
                    }
                }
            }
            return precio;
        }
        public void obtenerExistencia()
        {            
            // Stock is shown with two decimals and group separators, e.g. 1234.5 as "1,234.50" in
            // an English culture.
            decimal existencia = modelo.obtenerExistencia(_codPro.Text);
            _existencia.Text = existencia.ToString("N2");
        }


        /// <summary>
        /// Divides by 1.16, so 116 becomes 100. The assignment to the parameter has no effect
        /// outside the method.
        /// </summary>
        public decimal QuitarIVA(decimal precio)
        {
            return precio = precio / 1.16M;
        }
    }
}
