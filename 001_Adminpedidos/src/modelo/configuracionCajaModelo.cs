/*
 * Loads the lookup lists for a configuration screen and reads and saves per-user and company
 * settings in the company database: warehouses, document concepts, clients, suppliers, agents and
 * the series of the current Windows user. Most methods return a Task but do their work
 * synchronously and wrap the outcome with Task.FromResult; only getWarehouseValidated awaits the
 * connection and the query. Most readers pass the shared sql text and the exception to
 * guardarError before showing a message box, so sql is assigned before each adapter runs. Writers
 * open a connection, run one command and report the outcome as a bool.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Admin_pedidos.modelo
{
    class configuracionCajaModelo
    {
        /// <summary>
        /// Shared by every method; assembled once in the constructor from the configuracion values
        /// and the company database setting.
        /// </summary>
        string conexionString = "";
        string sql = "";
        Properties.configuracion json = new Properties.configuracion();
        public configuracionCajaModelo()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string bd = Properties.Settings.Default.empresaBd;
            string usuariosql = json.usuarioSql;
            string contrasenaSql = json.contrasenaSql;
            conexionString = "Server =" + servidor + "\\" + instancia + "; Initial Catalog=" + bd + "; " + "Uid=" + usuariosql + "; Pwd=" + contrasenaSql + "; Integrated Security=false";

        }
        //obtiene almacen
        public Task<DataTable> almacen()
        {
            DataTable dt = new DataTable();
            try
            {
                // Skips the warehouse with id 0 and the one coded '999'; the table keeps the raw
                // column names CCODIGOALMACEN and CNOMBREALMACEN.
                sql = "select CCODIGOALMACEN, CNOMBREALMACEN from admAlmacenes where CIDALMACEN <> 0 and CCODIGOALMACEN <> '999'";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                // The query text is logged first, then the full exception; sql was set inside the
                // try before Fill, so the logged text is this method's query.
                this.json.guardarError(sql);
                this.json.guardarError(ex.ToString());
                MessageBox.Show("Error:" + ex.Message, "Error almacen", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Task.FromResult(dt);
        }

        //obtiene conceptos de documento
        public Task<DataTable> conceptosRemisionPedido()
        {
            DataTable dt = new DataTable();
            try
            {
                // Active concepts of document types 2, 3 and 4, including each concept's default
                // series in CSERIEPOROMISION.
                sql = "select CCODIGOCONCEPTO, CNOMBRECONCEPTO, CSERIEPOROMISION from admConceptos where CESTATUS = 1 and CIDDOCUMENTODE in (2,3,4)";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                this.json.guardarError(sql);
                this.json.guardarError(ex.ToString());
                MessageBox.Show("Error:" + ex.Message, "Error conceptosRemisionPedido", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return Task.FromResult(dt);
        }

        //obtiene conceptos de documento

        public Task<DataTable> conceptosCons()
        {
            DataTable dt = new DataTable();
            try
            {
                // Same three columns as conceptosRemisionPedido, so both tables have one shape,
                // but only active concepts of document type 18.
                sql = "select CCODIGOCONCEPTO, CNOMBRECONCEPTO, CSERIEPOROMISION from admConceptos where CESTATUS = 1 and CIDDOCUMENTODE = 18";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.Fill(dt);
            }
            catch (Exception ex)
            {
                this.json.guardarError(sql);
                this.json.guardarError(ex.ToString());
                MessageBox.Show("Error:" + ex.Message, "Error conceptosCons", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Task.FromResult(dt);
        }

        public Task<DataTable> obtenerClientes(string busqueda)
        {
            DataTable tabla = new DataTable();
            try
            {
                // Unlike busquedaModelo.obtenerClientes, this query has no CESTATUS filter and no
                // ORDER BY, so clients of any status are listed and row order is left to the
                // server.
                this.sql = "select  CCODIGOCLIENTE as Código, CRAZONSOCIAL as Cliente "+
                    " from admClientes where CTIPOCLIENTE != 3 and(CCODIGOCLIENTE like '%' + @busqueda + '%' or CRAZONSOCIAL like '%' + @busqueda + '%') and CCODIGOCLIENTE != '(Ninguno)'";
                SqlDataAdapter da = new SqlDataAdapter(this.sql, this.conexionString);
                da.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                da.Fill(tabla);
            }
            catch (System.Exception ex)
            {
                this.json.guardarError(sql);
                this.json.guardarError(ex.ToString());
                MessageBox.Show("Error:" + ex.Message, "Error obtenerClientes", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Task.FromResult(tabla);
        }

        public Task<DataTable> obtenerProveedores(string busqueda)
        {
            DataTable tabla = new DataTable();
            try
            {
                // Suppliers are the CTIPOCLIENTE 3 rows; there is no status filter, and results
                // are sorted by code.
                this.sql = "select CCODIGOCLIENTE as 'Código', CRAZONSOCIAL as 'Proveedor' from admClientes where CTIPOCLIENTE = 3 "+
                    "and (CCODIGOCLIENTE like '%' + @busqueda + '%' or CRAZONSOCIAL like '%' + @busqueda + '%') order by CCODIGOCLIENTE"; ;
                SqlDataAdapter da = new SqlDataAdapter(this.sql, this.conexionString);
                da.SelectCommand.Parameters.AddWithValue("@busqueda", busqueda ?? "");
                da.Fill(tabla);
            }
            catch (System.Exception ex)
            {
                this.json.guardarError(sql);
                this.json.guardarError(ex.ToString());
                MessageBox.Show("Error:" + ex.Message, "Error obtenerProveedores", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Task.FromResult(tabla);
        }

        public Task<DataTable> obtenerAgente(string busqueda)
        {
            DataTable tabla = new DataTable();
            try
            {
                // The query has no @busqueda condition, so every agent except id 0 and types 4 and
                // 5 is returned; CIDAGENTE comes first, ahead of the code and name columns.
                this.sql = "select CIDAGENTE, CCODIGOAGENTE 'Código', CNOMBREAGENTE Agente from admAgentes where CIDAGENTE <> 0 and CTIPOAGENTE <> 4 and CTIPOAGENTE <> 5 order by CCODIGOAGENTE";
                SqlDataAdapter da = new SqlDataAdapter(this.sql, this.conexionString);
                da.Fill(tabla);
            }
            catch (System.Exception ex)
            {
                this.json.guardarError(sql);
                this.json.guardarError(ex.ToString());
                MessageBox.Show("Error:" + ex.Message, "Error obtenerAgente", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Task.FromResult(tabla);
        }

        //obtiene la serie que corresponde al vendedor que este logeado
        public Task<DataTable> obtenerSerieLocal()
        {
            DataTable dt = new DataTable();
            try
            {
                // Filters on the current Windows user name, so a user with no saved configuration
                // row gets an empty table.
                this.sql = "SELECT serieAgente FROM CSI_Configuraciones_ADME where Usuario = @usuario; ";
                SqlDataAdapter da = new SqlDataAdapter(this.sql, this.conexionString);
                da.SelectCommand.Parameters.AddWithValue("@usuario", Environment.UserName);
                da.Fill(dt);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerSerieLocal", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // On failure the returned Task is itself null rather than a Task holding an empty
                // table; awaiting it directly would throw.
                return null;
            }
            return Task.FromResult(dt);
        }

        /// <summary>
        /// Upserts the configuration row keyed on Usuario and returns true when the command ran, or
        /// false after showing the error.
        /// </summary>
        public Task<bool> InsertUpdateConfiguracion(Entities.Configuraciones config)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection cnn = new SqlConnection(this.conexionString);
            try
            {
                // The existence check and the write form one batch sent in one round trip: the
                // first save for a user inserts the row, and later saves update every column of
                // that row.
                sql = "IF NOT EXISTS (SELECT *" +
                    " FROM CSI_CONFIGURACIONES_ADME WHERE USUARIO = @usuario)" +
                    "INSERT INTO CSI_CONFIGURACIONES_ADME (Usuario, Impresora, Agente, Remision, Cliente, " +
                    " Almacen, Consignacion, Proveedor, SerieAgente, crearConsigna, noCopias) VALUES " +
                    "(@usuario, @impresora, @agente, @remision, @cliente, " +
                    "@almacen, @consignacion, @proveedor, @serieAgente, @crearConsigna, @noCopias); " +
                    "ELSE UPDATE CSI_CONFIGURACIONES_ADME SET IMPRESORA = @impresora," +
                    "AGENTE = @agente,REMISION = @remision,CLIENTE = @cliente," +
                    "ALMACEN = @almacen,CONSIGNACION = @consignacion,PROVEEDOR = @proveedor," +
                    "SERIEAGENTE = @serieAgente,crearConsigna = @crearConsigna,noCopias = @noCopias WHERE USUARIO = @usuario;";
                cnn.Open();
                // The adapter only holds the command; ExecuteNonQuery runs it directly and the
                // adapter's Update is never called.
                da.InsertCommand = new SqlCommand(sql, cnn);
                // Concatenating with "" turns a null property into an empty string, so each
                // parameter gets a value; a null Impresora is stored as ''.
                da.InsertCommand.Parameters.AddWithValue("@usuario", "" + config.Usuario);
                da.InsertCommand.Parameters.AddWithValue("@impresora", "" + config.Impresora);
                da.InsertCommand.Parameters.AddWithValue("@agente", "" + config.Agente);
                da.InsertCommand.Parameters.AddWithValue("@remision", "" + config.Remision);
                da.InsertCommand.Parameters.AddWithValue("@cliente", "" + config.Cliente);
                da.InsertCommand.Parameters.AddWithValue("@almacen", "" + config.Almacen);
                da.InsertCommand.Parameters.AddWithValue("@consignacion", "" + config.Consignacion);
                da.InsertCommand.Parameters.AddWithValue("@proveedor", "" + config.Proveedor);
                da.InsertCommand.Parameters.AddWithValue("@serieAgente", "" + config.SerieAgente);
                // These two values are sent as ToString text, and the server converts them to the
                // column types.
                da.InsertCommand.Parameters.AddWithValue("@crearConsigna", config.CrearConsigna.ToString());
                da.InsertCommand.Parameters.AddWithValue("@noCopias", config.NoCopias.ToString());
                da.InsertCommand.ExecuteNonQuery();
                cnn.Close();
                return Task.FromResult(true);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error InsertConfiguracion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return Task.FromResult(false);
            }
        }

        public Task<bool> updateCorreo(object[] parametros)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection cnn = new SqlConnection(this.conexionString);
            try
            {
                // When the table is empty the IF EXISTS skips the UPDATE, yet the method still
                // returns true; the UPDATE has no WHERE, so every existing row receives the
                // values.
                sql = @"IF EXISTS (SELECT * FROM CSI_Parametros_ADME)
                        BEGIN	
	                        UPDATE CSI_Parametros_ADME SET usaCorreo = @p0, correo = @p1, contrasena = @p2,
		                    host_smtp = @p3, puerto= @p4, usaImap= @p5, host_imap= @p6, puertoImap= @p7,
                            asunto = @p8, mensaje= @p9
                        END";
                cnn.Open();
                da.InsertCommand = new SqlCommand(sql, cnn);
                for (int i = 0; i < 10; i++)
                    da.InsertCommand.Parameters.AddWithValue("@p" + i, Convert.ToString(parametros[i]));
                da.InsertCommand.ExecuteNonQuery();
                cnn.Close();
                return Task.FromResult(true);
            }
            catch (System.Exception ex)
            {
                cnn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error updateFormato", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return Task.FromResult(false);
            }
        }

        /// <summary>
        /// Returns true only when the concept's CIDALMASUM is the id of the warehouse codAlmacen; an
        /// unknown code, NULL or non-numeric value all give false.
        /// </summary>
        public async Task<bool> getWarehouseValidated(string almacen, string codAlmacen)
        {
            bool result = false;

            SqlConnection cnn = new SqlConnection(conexionString);

            try
            {
                // The CASE returns CIDALMASUM only when it equals the id of the warehouse coded
                // codAlmacen, otherwise 0; with CIDALMASUM 4 and that warehouse's CIDALMACEN 4 the
                // value is 4 and the result true, and with id 7 it is 0 and false.
                string consulta = "SELECT CASE WHEN CIDALMASUM = (SELECT CIDALMACEN FROM admAlmacenes WHERE CCODIGOALMACEN = @codAlmacen) THEN CIDALMASUM ELSE 0 END FROM admConceptos WHERE CCODIGOCONCEPTO = @almacen; ";
                Console.WriteLine("ALMACEN CONCEPTO: " + consulta);

                using (SqlCommand command = new SqlCommand(consulta, cnn))
                {
                    // A null almacen makes Trim throw inside the try, so the error box is shown
                    // and false is returned.
                    command.Parameters.AddWithValue("@almacen", almacen.Trim());
                    command.Parameters.AddWithValue("@codAlmacen", codAlmacen ?? "");
                    await cnn.OpenAsync();
                    // If no concept has the given code ExecuteScalar gives null, and if the
                    // subquery finds more than one warehouse the server raises an error that the
                    // catch handles; both leave result false.
                    object value = await command.ExecuteScalarAsync();
                    cnn.Close();

                    // A NULL column arrives as DBNull, whose ToString is "", so TryParse fails and
                    // result stays false.
                    if (value != null && int.TryParse(value.ToString(), out int dbValue))
                    {
                        result = dbValue == 0 ? false : true;
                    }
                }
            }
            catch (Exception ex)
            {
                cnn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error al validar almacén", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            return result;
        }
    }
}
