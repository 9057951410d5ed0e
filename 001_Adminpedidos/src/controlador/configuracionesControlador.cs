/*
 * Handles the SQL connection and general parameters form. probarConexion builds a SQL Server
 * connection string from five text boxes and tries to open it. On success it records every value
 * and the string in a configuracion object. registrarParametros saves parameters through the model
 * and sends three flags to the company endpoint on a background task. The remaining methods pass
 * parameter reads, download-responsible assignment and download status to the model;
 * configuracionCompleta repeats the required-settings checks of the terminal controller.
 */
using Admin_pedidos.modelo;
using Admin_pedidos.Properties;
using Admin_pedidos.util;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Threading.Tasks;
using RestSharp;

namespace Admin_pedidos.controlador
{
    class configuracionesControlador
    {
        private TextBox _servidor;
        private TextBox _instancia;
        private TextBox _Db;
        private TextBox _usuarioSQL;
        private TextBox _passSQL;

        private configuracionesModelo modelo;
        private configuracion json;
        private fGlobal util;
        /// <summary>
        /// campos is positional: 0 instance, 1 server, 2 database, 3 SQL user, 4 SQL password.
        /// </summary>
        public configuracionesControlador(object[] campos)
        {
            _instancia = (TextBox)campos[0];
            _servidor = (TextBox)campos[1];
            _Db = (TextBox)campos[2];
            _usuarioSQL = (TextBox)campos[3];
            _passSQL = (TextBox)campos[4];
            this.util = new fGlobal();
            //inicializar instancia del modelo
            this.modelo = new configuracionesModelo();
            json = new configuracion();
        }
        internal bool probarConexion()
        {
            String _servidorBuscar = _servidor.Text;
            String _instanciaBuscar = _instancia.Text;
            String _DbBuscar = _Db.Text;
            String _usuarioSQLBuscar = _usuarioSQL.Text;
            String _passSQLBuscar = _passSQL.Text;

            // Values are joined as typed. For example, server SRV and instance SQL1 give "Server
            // =SRV\SQL1; Initial Catalog=..." with SQL authentication.
            String conexiones = "Server =" + _servidorBuscar + "\\" + _instanciaBuscar + "; Initial Catalog=" + _DbBuscar + "; Uid=" + _usuarioSQLBuscar + "; Pwd=" + _passSQLBuscar + "; Integrated Security=false";

            //Instancia Conexion
            System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection();
            // The flag is cleared before the attempt, so it stays false unless the open succeeds.
            json.conexionCorrecta = "false";
            try
            {
                cn.ConnectionString = conexiones;
                
                cn.Open();
                cn.Close();
            }
            catch (ArgumentException)
            {
                // A malformed connection string is rejected by the ConnectionString setter. The
                // result is false and no other json field changes.
                return false;
            }
            catch (SqlException)
            {
                
                // On a SQL error, only the json field of the first empty box is cleared, checked
                // in the order instance, database, user, password; when the instance is empty,
                // only the instance is cleared.
                if (_instanciaBuscar.Equals(""))
                {
                    json.instancia = "";
                }
                else if (_DbBuscar.Equals(""))
                {
                    json.baseDeDatos = "";
                }
                else if (_usuarioSQLBuscar.Equals(""))
                {
                    json.usuarioSql = "";
                }
                else if (_passSQLBuscar.Equals(""))
                {
                    json.contrasenaSql = "";
                }
                json.conexionCorrecta = "false";
                return false;
            }
            // The fields are stored only after a successful open and close.
            json.servidor = _servidorBuscar;
            json.instancia = _instanciaBuscar;
            json.baseDeDatos = _DbBuscar;
            json.usuarioSql = _usuarioSQLBuscar;
            json.contrasenaSql = _passSQLBuscar;
            json.conexionSql = conexiones;
            json.conexionCorrecta = "true";


            return true;
        }


        /// <summary>
        /// Registrar parametros en la db
        /// </summary>
        /// <param name="parametros"></param>
        public void registrarParametros(Object[] parametros)
        {
            // The parameters are saved synchronously. Elements 8, 11 and 12 must be bool: volume
            // pricing, stock-only products, and selling without a pending balance. The API call
            // runs on a background task, so the caller does not wait for it and is not told the
            // outcome.
            this.modelo.updateParametros(parametros);
            Task.Run(() => {
                apiConfigApp((bool)parametros[8], (bool)parametros[11], (bool)parametros[12]);
            });
        }

        public DataTable obtenerParametros()
        {
            return this.modelo.obtenerParametros();
        }
        public void AsignarAEsteEquipoDescargaAutomatica(bool esElResponsable)
        {
            // Only true reassigns the download responsibility to this machine; false does nothing.
            if(esElResponsable)
                this.modelo.updateResponsableDescarga();
        }

        /// <summary>
        /// Sends a PUT to the company endpoint for the saved company key. Each flag is sent as 1 or
        /// 0.
        /// </summary>
        public void apiConfigApp(bool preciosPorVolumen, bool productSoloExistencia, bool venderSinSaldoPendiente) {
            var clientPut = new RestClient(API.GET_SHOW_EMPRESAS + Properties.Settings.Default.claveEmpresa);
            clientPut.Timeout = -1;
            var requestPut = new RestRequest(Method.PUT);
            requestPut.AddJsonBody(new {
                //no - false | si - true
                preciosPorVolumen = preciosPorVolumen ? 1 : 0,
                productosSoloExistencias = productSoloExistencia ? 1 : 0,
                ventaSinPagoAnterior = venderSinSaldoPendiente ? 1 : 0
            });
            var responsePut = clientPut.Execute(requestPut);
        }

        public async Task<string> buscarResponsableDescarga() {
            // Returns whatever the model reports as the current download responsible.
            return await this.modelo.ObtenerResponsableDescarga();
        }

        public bool configuracionCompleta()
        {
            // The literal "null" company database and an idAgente of "0" count as unset. The
            // supplier and consignment concept are required only when consignments are enabled.
            if (Properties.Settings.Default.empresaBd == "null")
                return false;

            if (string.IsNullOrEmpty(Properties.Settings.Default.impresora))
                return false;

            if (string.IsNullOrEmpty(Properties.Settings.Default.codigoAlmacen))
                return false;
            if (string.IsNullOrEmpty(Properties.Settings.Default.codAgente))
                return false;
            if (string.IsNullOrEmpty(Properties.Settings.Default.idAgente) || Properties.Settings.Default.idAgente == "0")
                return false;
            if (string.IsNullOrEmpty(Properties.Settings.Default.SerieAgente))
                return false;
            if (string.IsNullOrEmpty(Properties.Settings.Default.codClientePublico))
                return false;
            if (Properties.Settings.Default.CrearConsignas)
            {
                if (string.IsNullOrEmpty(Properties.Settings.Default.codProveedor))
                    return false;

                if (string.IsNullOrEmpty(Properties.Settings.Default.codConceptoCons))
                    return false;
            }
            if (string.IsNullOrEmpty(Properties.Settings.Default.codRemision))
                return false;

            return true;
        }

        internal void actualizarDescargando(bool descargando)
        {
            // Records through the model whether a download is in progress.
            this.modelo.estatusDescargando(descargando);
        }
    }
}
