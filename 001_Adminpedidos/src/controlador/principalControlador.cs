/*
 * Links a SQL Server company database, a remote web API and the accounting SDK for the order
 * workflow. Startup calls create or migrate the local CSI tables, register the company key and
 * create that key's remote tables. A 1.5-second timer then pulls undownloaded orders, stores them
 * locally and marks them downloaded. When automatic sending is on, it turns them into SDK
 * documents that are checked against what the SDK stored. Stock is rebuilt locally, merged into a
 * mirror table and pushed to the API in pages. Most query methods overwrite the shared sql field,
 * and behaviour hangs on Settings.Default values that cargarSettings loads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Admin_pedidos.modelo;
using Admin_pedidos.modelo.Entities;
using Admin_pedidos.modelo.Entities.Domain;
using Admin_pedidos.Properties;
using Admin_pedidos.util;
using Admin_pedidos.vistas.ClaveConfig;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace Admin_pedidos.controlador
{
    /// <summary>
    /// Each method opens its own short-lived SqlConnection from conexionString, so calls from the
    /// timer's pool thread and calls from the UI thread never share a connection object. What they
    /// do share is the sql field, the timer, the configuracion instance and Settings.Default.
    /// </summary>
    class principalControlador
    {
        /// <summary>
        /// One timer per instance, used by ejecutarHilo, obtenerDatos and detenerHilo. obtenerDatos
        /// toggles its Enabled property as a guard, so only one download pass runs at a time.
        /// </summary>
        private System.Timers.Timer timer;
        /// <summary>
        /// These six menu items are filled only by the constructor that takes the menu array, and
        /// HabilitarPorVersion enables or disables them together. With the parameterless
        /// constructor they stay null.
        /// </summary>
        private ToolStripMenuItem _pedidosToolStripMenuItem;
        private ToolStripMenuItem _historicoToolStripMenuItem;
        private ToolStripMenuItem _sincronizarToolStripMenuItem;
        private ToolStripMenuItem _liberarSeriesToolStripMenuItem;
        private ToolStripMenuItem _preciosPorVolumenToolStripMenuItem;
        private ToolStripMenuItem _configuraciónToolStripMenuItem1;

        /// <summary>
        /// Built once in either constructor from the configured server, instance and SQL
        /// credentials plus Settings.Default.empresaBd. Every company-database query in the class
        /// uses it, so pointing at another company takes a new instance.
        /// </summary>
        private String conexionString = "";
        /// <summary>
        /// Scratch text that almost every query method assigns before running its statement. The
        /// catch blocks log it through guardarError, so it holds whichever statement was assigned
        /// last.
        /// </summary>
        private String sql = "";
        /// <summary>
        /// Supplies server, instance, credentials and the preciosMargen and conexionCorrecta
        /// values, and receives error text through guardarError.
        /// </summary>
        Properties.configuracion configuracion = new Properties.configuracion();

        //Constructor que recibe los menús de la ventana principal
        public principalControlador(object[] menus)
        {
            String servidor = configuracion.servidor;
            String instancia = configuracion.instancia;
            String baseDatos = Properties.Settings.Default.empresaBd;
            String usuario = configuracion.usuarioSql;
            String pass = configuracion.contrasenaSql;

            // Example: servidor "SRV", instancia "INST" and empresaBd "adEmpresa" give "Server
            // =SRV\INST; Initial Catalog=adEmpresa; Uid=...; Pwd=...; Integrated Security=false".
            // Only SQL authentication is used.
            this.conexionString = "Server =" + servidor + "\\" + instancia + "; Initial Catalog=" + baseDatos + "; Uid=" + usuario + "; Pwd=" + pass + "; Integrated Security=false";

            // The timer is created here without an interval or a handler; ejecutarHilo supplies
            // both before starting it.
            timer = new System.Timers.Timer();

            _pedidosToolStripMenuItem = (ToolStripMenuItem)menus[0];
            _historicoToolStripMenuItem = (ToolStripMenuItem)menus[1];
            _sincronizarToolStripMenuItem = (ToolStripMenuItem)menus[2];
            _liberarSeriesToolStripMenuItem = (ToolStripMenuItem)menus[3];
            _preciosPorVolumenToolStripMenuItem = (ToolStripMenuItem)menus[4];
            _configuraciónToolStripMenuItem1 = (ToolStripMenuItem)menus[5];

        }

        //Constructor
        public principalControlador()
        {
            String servidor = configuracion.servidor;
            String instancia = configuracion.instancia;
            String baseDatos = Properties.Settings.Default.empresaBd;
            String usuario = configuracion.usuarioSql;
            String pass = configuracion.contrasenaSql;

            this.conexionString = "Server =" + servidor + "\\" + instancia + "; Initial Catalog=" + baseDatos + "; Uid=" + usuario + "; Pwd=" + pass + "; Integrated Security=false"; 

            timer = new System.Timers.Timer();
        }

        //Obtiene el nivel del usuario CONTPAQi
        internal void validarUsuario()
        {
            String servidor = configuracion.servidor;
            String instancia = configuracion.instancia;
            String usuario = configuracion.usuarioSql;
            String pass = configuracion.contrasenaSql;
            String sqlNQ = "select NIVEL from CAC10000 where CLAVE = @clave";

            using (SqlConnection conexion = new SqlConnection("Server =" + servidor + "\\" + instancia + "; Initial Catalog=RepositorioAdminPAQ; Uid=" + usuario + "; Pwd=" + pass + "; Integrated Security=false"))
            using (SqlCommand cmd = new SqlCommand(sqlNQ, conexion))
            {
                // The ?? "" guarantees the parameter has a value; an empty key simply matches no
                // row.
                cmd.Parameters.AddWithValue("@clave", Properties.Settings.Default.usuarioSDK ?? "");
                try
                {
                    conexion.Open();
                    // ExecuteScalar returns only the first column of the first row, so if several
                    // rows share the key, the first one decides the level.
                    int nQuery = (int)cmd.ExecuteScalar();
                    conexion.Close();

                    switch (nQuery)
                    {
                        case 1:
                            //Es administrador
                            Properties.Settings.Default.nivelUsuario = 1;
                            break;
                        default:
                            //No es administrador
                            Properties.Settings.Default.nivelUsuario = 0;
                            break;
                    }
                }
                catch
                {
                    Properties.Settings.Default.nivelUsuario = 0;
                    Properties.Settings.Default.Save();
                }
            }

            // Success and failure both end with the level persisted, because the catch also saves
            // before falling through to this save.
            Properties.Settings.Default.Save();
        }

        /********************************************************/
        /* Obtiene el parámetro de la empresa de mostrar precios
         * por margen de utlidad
         * */
        /********************************************************/
        public void preciosMargen()
        {
            DataTable pm = validaPreciosMargen();

            if (pm.Rows.Count > 0)
            {
                configuracion.preciosMargen = ((bool)pm.Rows[0]["preciosMargen"]).ToString();
            }
        }

        /******************************************/
        /* Valida si se ha actualizado el sistema
         * agregando la columna preciosMargen a 
         * la tabla CSI_Parametros
         * */
        /******************************************/
        private DataTable validaPreciosMargen()
        {
            DataTable pm = new DataTable();

            try
            {
                sql = "select preciosMargen from CSI_Parametros_ADME";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.Fill(pm);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:"+ex.Message,"Error validaPreciosMargen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return pm;
        }



        /// <summary>
        /// Sends one idempotent T-SQL batch that creates every missing CSI_*_ADME table and then
        /// adds, renames or drops columns so that older databases match the current layout. Every
        /// step is guarded by IF EXISTS or IF NOT EXISTS, so the batch can run at each start. The
        /// connection is opened before the try, so an unreachable server raises to the caller
        /// rather than showing the "ERROR DB" box.
        /// </summary>
        public void cargarTablas()
        {
            SqlConnection sqlcon;
            SqlDataAdapter da = new SqlDataAdapter();

            sqlcon = new SqlConnection(conexionString);
            sqlcon.Open();
            try
            {
                // The CREATE blocks run first, so every later ALTER finds its table. On a new
                // database the ALTER checks find the columns already present and skip them; on an
                // older one they add what is missing. Adding almacen to either existencia table
                // also deletes its rows, which would otherwise keep a null almacen. The batch then
                // renames remision to documentoDE and drops the nuevo column from the product,
                // agent and client tables.
                sql = $@"IF NOT EXISTS (select * from sysobjects where name='CSI_Pedidos_ADME' and xtype='U') 
                    begin
                    CREATE TABLE CSI_Pedidos_ADME
                    (idSql int primary key IDENTITY(1,1) not null,
                       idPedido int not null,
                       idAgente int not null,
                       idCliente int not null,
	                   serie varchar(3) not null,
                       folio int not null,
                       fecha date not null,
	                   total float null,
	                   contado int not null,
	                   referencia varchar(100) not null,
	                   facturado int not null,
	                   montoFactura float null,
	                   estatus int not null,
	                   cpendiete float null,
	                   comercial int null,
	                   serieFolio varchar(50),
	                   documentoDE int null,
                       salidaAlmacen int null,
                       formaPago varchar(50)
	                ) 
                end

                IF NOT EXISTS(select* from sysobjects where name= 'CSI_Movimientos_ADME' and xtype = 'U')
                begin
                    CREATE TABLE CSI_Movimientos_ADME
                    (idSql int primary key IDENTITY(1,1) not null,
	                   idMovimiento int not null,
	                   idPedido int not null,
	                   idAgente int not null,
                       serie varchar(3) not null,
                       folio int not null,
	                   idProducto int not null,
	                   precio float not null,
	                   cantidad float null,
	                   idUnidad int null,
	                   total float null,
	                   promocion int null,
	                   clista int null,
	                   facturado int null,
                       precioNeto float not null,
                       almacen varchar(255) not null
	                )
                end
                
                IF NOT EXISTS(select* from sysobjects where name= 'CSI_Producto_ADME' and xtype = 'U')
                begin
                    CREATE TABLE CSI_Producto_ADME
                    (idProducto int not null,
	                   codigo varchar(30),
	                   nombre varchar(60),
	                   unidadBase int,
                       precio1 float,
                       precio2 float,
                       precio3 float,
                       precio4 float,
                       precio5 float,
                       precio6 float,
                       precio7 float,
                       precio8 float,
                       precio9 float,
                       precio10 float,
                       impuesto1 float,
                       impuesto2 float,
                       impuesto3 float,
                       promocion int,
                       cestatus int,
                       actualizado int,
                       ultimaMod datetime
	                ) 
                end

                IF NOT EXISTS(select* from sysobjects where name= 'CSI_Abonos_ADME' and xtype = 'U')
                begin
                    CREATE TABLE CSI_Abonos_ADME
                    (idAbono int primary key IDENTITY(1,1) not null,
	                   fecha date not null,
	                   idPedido int not null,
                       idAgente int not null,
	                   agenteCobro varchar(50) not null,
                       formaPago varchar(50),
	                   cantidad float not null
	                ) 
                end

                IF NOT EXISTS(select* from sysobjects where name= 'CSI_Cliente_ADME' and xtype = 'U')
                begin
                    CREATE TABLE CSI_Cliente_ADME
                    (idCliente int,
	                    codCliente varchar(30),
	                     nombreCli varchar(60),
	                     cEstatus int,
                         clistaPrecios int,
                         actualizado int,
                         saldoVencido float default 0.0 not null, 
                         ultimaAct datetime
	                ) 
                end

                IF NOT EXISTS(select* from sysobjects where name= 'CSI_Almacen_ADME' and xtype = 'U')
                begin
                    CREATE TABLE CSI_Almacen_ADME
                    (idAlmacen int,
                        codAlmacen varchar(30),
	                     nombreAlmacen varchar(60),
                         actualizado int,
                         ultimaAct datetime
	                ) 
                end

                IF NOT EXISTS(select* from sysobjects where name= 'CSI_Unidad_ADME' and xtype = 'U')
                begin
                    CREATE TABLE CSI_Unidad_ADME
                    (idUnidad int,
                        nombreUnidad varchar(60),
	                     abreviatura varchar(3),
                         actualizado int,
                         ultimaAct datetime
	                ) 
                end
                
                IF NOT EXISTS(select* from sysobjects where name= 'CSI_ConversionUnidad_ADME' and xtype = 'U')
                begin
                    CREATE TABLE CSI_ConversionUnidad_ADME
                    (idConversion int,
	                     idUnidad1 int,
	                     idUnidad2 int,
                         factor varchar(11),
                         actualizado int,
                         ultimaAct datetime
	                ) 
                end
                
                IF NOT EXISTS(select* from sysobjects where name= 'CSI_Agente_ADME' and xtype = 'U')
                begin
                    CREATE TABLE CSI_Agente_ADME
                    (idAgente int,
                        codAgente varchar(30),
	                     cNombreAgente varchar(60),
	                     cEstatus int,
                         actualizado int,
                         ultimaAct datetime
	                ) 
                end;

                IF NOT EXISTS(select* from sysobjects where name = 'CSI_Parametros_ADME' and xtype = 'U')
                begin 
                     create table CSI_Parametros_ADME(
                        idParametros int primary key identity(1,1) not null,
                        nombreEmpresa varchar(255),
                        rfcEmpresa varchar(255),
                        claveEmpresa varchar(10),
                        usaContacto bit default 0,
                        usaRegimenFiscal bit default 0,
                        usaRepresentante bit default 0,
                        usaRFC bit default 0,
                        usaPagare bit default 0,
                        ciudadPagare varchar(255) default '',
                        interesPagare smallint default 0,
                        diasPagare smallint default 0,
                        preciosPorVolumen bit default 0,
                        ImagenLogo varchar(255) default '',
                        envioAutomatico bit default 0, 
                        descargaAutomatica bit default 0, 
                        descargando bit default 0, 
                        responsableDeDescarga varchar(255) default '', 
                        sincronizando bit default 0, 
                        preciosMargen bit default 0, 
                        venderNoSaldoPendiente bit default 0, 
                        usaCorreo bit default 0, 
                        correo varchar(75) default '', 
                        contrasena text, 
                        host_smtp varchar(255) default '', 
                        puerto int default 0, 
                        usaImap bit default 0, 
                        host_imap varchar(255) default '', 
                        puertoImap int default 0, 
                        asunto varchar(100) default '', 
                        mensaje text, 
                        soloExistencia bit default 0
                    )
                end;

                IF NOT EXISTS(select* from sysobjects where name = 'CSI_Configuraciones_ADME' and xtype = 'U')
                begin
                    create table CSI_Configuraciones_ADME(
                       idConfiguracion int primary key identity(1,1) not null,
	                    Usuario varchar(255),
	                    Impresora varchar(255),
	                    Agente varchar(50),   
	                    Remision varchar(50),
	                    Cliente varchar(50),
	                    Almacen varchar(50),
	                    Consignacion varchar(50),
	                    Proveedor varchar(50),
	                    SerieAgente varchar(3),
	                    crearConsigna bit default 0,
	                    noCopias int default 1,
                        ClientOrder bit default 0
                    ) 
                end;

                IF NOT EXISTS(select* from sysobjects where name = 'CSI_rangoPrecio_ADME' and xtype = 'U')
                begin
                    create table CSI_rangoPrecio_ADME(
                       id_cotizacion int primary key identity(1,1) not null,
	                    id_pro int null,
	                    lista int null,
	                    minimo decimal(10, 3),   
	                    maximo decimal(10, 3)   
                    ) 
                end;
                
                IF NOT EXISTS(select * from sysobjects where name = 'CSI_Existencia_ADME' and xtype='U')
                begin 
                    CREATE TABLE CSI_Existencia_ADME(
                        idProducto int not null,
                        codigo varchar(30) not null,
                        nombre varchar(60) not null,
                        existencia decimal(18, 3),
                        ultActualizacion datetime,
                        almacen varchar(30)
                    )
                end;

                IF NOT EXISTS(select * from sysobjects where name = 'CSI_ExistenciaEspejo_ADME' and xtype='U')
                begin 
                    CREATE TABLE CSI_ExistenciaEspejo_ADME(
                        idProducto int not null,
                        codigo varchar(30) not null,
                        nombre varchar(60) not null,
                        existencia decimal(18, 3),
                        ultActualizacion datetime,
                        editado bit default 0,
                        almacen varchar(30)
                    )
                end;

                IF NOT EXISTS ( SELECT *
                                FROM   sys.columns 
                                WHERE  object_id = OBJECT_ID('CSI_Movimientos_ADME')
                                    AND name = 'sqlP' )
                begin
                        ALTER TABLE CSI_Movimientos_ADME ADD sqlP int not null default 0 ;
                end;
                IF NOT EXISTS ( SELECT *
                                FROM   sys.columns 
                                WHERE  object_id = OBJECT_ID('CSI_Cliente_ADME')
                                    AND name = 'saldoVencido' )
                begin
                        ALTER TABLE CSI_Cliente_ADME ADD saldoVencido float default 0.0 not null;
                end;
                IF NOT EXISTS (SELECT * FROM sys.columns WHERE name = 'ClientOrder' AND object_id = OBJECT_ID('CSI_Configuraciones_ADME'))
                begin
                        ALTER TABLE CSI_Configuraciones_ADME ADD ClientOrder bit not null default 0 ;
                end;
                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME') AND name = 'envioAutomatico' )
                BEGIN ALTER TABLE CSI_Parametros_ADME ADD envioAutomatico bit default 0; END;
                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME') AND name = 'descargaAutomatica' )
                BEGIN ALTER TABLE CSI_Parametros_ADME ADD descargaAutomatica bit default 0; END;
                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME') AND name = 'descargando' )
                BEGIN ALTER TABLE CSI_Parametros_ADME ADD descargando bit default 0; END;
                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME') AND name = 'venderNoSaldoPendiente ' )
                BEGIN ALTER TABLE CSI_Parametros_ADME ADD venderNoSaldoPendiente  bit default 0; END;
                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME') AND name = 'responsableDeDescarga' )
                BEGIN ALTER TABLE CSI_Parametros_ADME ADD responsableDeDescarga varchar(255) default ''; END;

                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Movimientos_ADME')
                   AND name = 'detalle' ) BEGIN
                   ALTER TABLE CSI_Movimientos_ADME ADD detalle varchar(255) default ''; END;

                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Pedidos_ADME')
                   AND name = 'detalle' ) BEGIN
                   ALTER TABLE CSI_Pedidos_ADME ADD detalle varchar(255) default ''; END;

                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Pedidos_ADME')
                   AND name = 'serie' ) BEGIN
                   ALTER TABLE CSI_Pedidos_ADME ADD serie varchar(3) default ''; END;

                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Configuraciones_ADME')
                   AND name = 'SerieAgente' ) BEGIN
                   ALTER TABLE CSI_Configuraciones_ADME ADD SerieAgente varchar(3) default ''; END;

                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_MOVIMIENTOS_ADME')
                   AND name = 'serie' ) BEGIN
                   ALTER TABLE CSI_MOVIMIENTOS_ADME ADD serie varchar(3) default ''; END;

                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_MOVIMIENTOS_ADME')
                   AND name = 'folio' ) BEGIN
                   ALTER TABLE CSI_MOVIMIENTOS_ADME ADD folio int default 0; END;

                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME')
                   AND name = 'sincronizando' ) BEGIN
                   ALTER TABLE CSI_Parametros_ADME ADD sincronizando bit default 0; END;

                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME')
                   AND name = 'preciosMargen' ) BEGIN
                   ALTER TABLE CSI_Parametros_ADME ADD preciosMargen bit default 0; END;

                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Configuraciones_ADME')
                   AND name = 'crearConsigna' ) BEGIN
                   ALTER TABLE CSI_Configuraciones_ADME ADD crearConsigna bit default 0; END;

                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Configuraciones_ADME')
                   AND name = 'noCopias' ) BEGIN
                   ALTER TABLE CSI_Configuraciones_ADME ADD noCopias int default 1; END;

                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Existencia_ADME')
                   AND name = 'almacen' ) BEGIN
                   ALTER TABLE CSI_Existencia_ADME ADD almacen varchar(30);
                   DELETE FROM CSI_Existencia_ADME;
                END;

                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_ExistenciaEspejo_ADME')
                   AND name = 'almacen' ) BEGIN
                   ALTER TABLE CSI_ExistenciaEspejo_ADME ADD almacen varchar(30);
                   DELETE FROM  CSI_ExistenciaEspejo_ADME;
                END;

                IF NOT EXISTS ( SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Movimientos_ADME')
                   AND name = 'almacen' ) BEGIN
                   ALTER TABLE CSI_Movimientos_ADME ADD almacen varchar(255); END;

                IF NOT EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME') AND name = 'usaCorreo')
                BEGIN
                    ALTER TABLE CSI_Parametros_ADME ADD usaCorreo bit DEFAULT 0;
                END

                IF NOT EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME') AND name = 'correo')
                BEGIN
                    ALTER TABLE CSI_Parametros_ADME ADD correo varchar(75) DEFAULT '';
                END

                IF NOT EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME') AND name = 'contrasena')
                BEGIN
                    ALTER TABLE CSI_Parametros_ADME ADD contrasena TEXT;
                END

                IF NOT EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME') AND name = 'host_smtp')
                BEGIN
                    ALTER TABLE CSI_Parametros_ADME ADD host_smtp varchar(255) default '';
                END

                IF NOT EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME') AND name = 'puerto')
                BEGIN
                    ALTER TABLE CSI_Parametros_ADME ADD puerto int DEFAULT 0;
                END

                IF NOT EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME') AND name = 'usaImap')
                BEGIN
                    ALTER TABLE CSI_Parametros_ADME ADD usaImap bit DEFAULT 0;
                END

                IF NOT EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME') AND name = 'host_imap')
                BEGIN
                    ALTER TABLE CSI_Parametros_ADME ADD host_imap varchar(255) default '';
                END

                IF NOT EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME') AND name = 'puertoImap')
                BEGIN
                    ALTER TABLE CSI_Parametros_ADME ADD puertoImap int DEFAULT 0;
                END

                IF NOT EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME') AND name = 'asunto')
                BEGIN
                    ALTER TABLE CSI_Parametros_ADME ADD asunto varchar(100) DEFAULT '';
                END

                IF NOT EXISTS (SELECT * FROM sys.columns WHERE object_id = OBJECT_ID('CSI_Parametros_ADME') AND name = 'mensaje')
                BEGIN
                    ALTER TABLE CSI_Parametros_ADME ADD mensaje TEXT;
                END
                
                if exists (select * from sys.columns where object_id = OBJECT_ID('CSI_Pedidos_ADME') and name = 'remision') 
                begin EXEC sp_rename 'CSI_Pedidos_ADME.remision', 'documentoDE', 'COLUMN'; end;

                IF NOT EXISTS ( SELECT * FROM sys.columns  WHERE object_id = OBJECT_ID('CSI_Parametros_ADME')
                   AND name = 'soloExistencia' ) BEGIN
                   ALTER TABLE CSI_Parametros_ADME ADD soloExistencia bit default 0; END;

                if exists (SELECT null FROM INFORMATION_SCHEMA.COLUMNS WHERE COLUMN_NAME = 'nuevo' AND TABLE_NAME = 'CSI_Producto_ADME')
                begin            
                    alter table CSI_Producto_ADME drop column nuevo;
                end

                if exists (SELECT null FROM INFORMATION_SCHEMA.COLUMNS WHERE COLUMN_NAME = 'nuevo' AND TABLE_NAME = 'CSI_Agente_ADME')
                begin
                    alter table CSI_Agente_ADME drop column nuevo;
                end

                if exists (SELECT null FROM INFORMATION_SCHEMA.COLUMNS WHERE COLUMN_NAME = 'nuevo' AND TABLE_NAME = 'CSI_Cliente_ADME')
                begin
                    alter table CSI_Cliente_ADME drop column nuevo;
                end

                ";

                // The adapter only carries the command; ExecuteNonQuery sends the whole batch in a
                // single round trip.
                da.InsertCommand = new SqlCommand(sql, sqlcon);
                da.InsertCommand.ExecuteNonQuery();
                sqlcon.Close();
            }
            catch (Exception ex)
            {
                // Both the batch text and the full exception, including its stack trace, are
                // logged before the short message is shown.
                configuracion.guardarError(sql);
                configuracion.guardarError(ex.ToString());
                MessageBox.Show("Error DB:" + ex.Message, "ERROR DB", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Acts only when configuracion reports a working connection. It creates the CSI_Servicio
        /// database if absent, then calls CreateServiceTables, which in turn calls
        /// MoveOldConfiguration. Each next step sits inside the previous step's try, so it runs
        /// only if the previous statement succeeded.
        /// </summary>
        public void CreateServiceDataBase()
        {
            if (configuracion.conexionCorrecta == "true")
            {
                // Uses configuracion.baseDeDatos rather than Settings.Default.empresaBd, so this
                // catalog can differ from the one in conexionString. That does not matter here,
                // because the database check reads master.
                string connectionString = $"Server ={configuracion.servidor}" +
                    $"\\{configuracion.instancia}; Initial Catalog={configuracion.baseDeDatos};" +
                    $" Uid={configuracion.usuarioSql}; Pwd={configuracion.contrasenaSql};" +
                    $" Integrated Security=false";
                SqlDataAdapter da = new SqlDataAdapter();
                SqlConnection sqlcon = new SqlConnection(connectionString);
                string sql = $@"                   
                    IF NOT EXISTS (SELECT * FROM [master].[dbo].sysdatabases WHERE (name = 'CSI_Servicio'))
                    BEGIN
                    	CREATE DATABASE CSI_Servicio;                        
                    END;";

                try
                {
                    sqlcon.Open();
                    da.InsertCommand = new SqlCommand(sql, sqlcon);
                    da.InsertCommand.ExecuteNonQuery();
                    sqlcon.Close();
                    CreateServiceTables();
                }
                catch (Exception e)
                {
                    configuracion.guardarError(sql);
                    configuracion.guardarError(e.ToString());

                    MessageBox.Show("Error: " + e.Message,
                   "Error CreateServicesDataBase", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // Close is repeated here so the connection is released on the error path too;
                    // closing an already closed SqlConnection does nothing.
                    sqlcon.Close();
                }
            }
        }

        /// <summary>
        /// Creates two tables inside CSI_Servicio using three-part names, so the statement works
        /// from whatever catalog the connection opened. CSI_RutaMasPedidos stores SDK credentials,
        /// a company route, database, name and key. CSI_Empresas_RPP stores a company id, name,
        /// database and key.
        /// </summary>
        private void CreateServiceTables()
        {
            string connectionString = $"Server ={configuracion.servidor}" +
                    $"\\{configuracion.instancia}; Initial Catalog={configuracion.baseDeDatos};" +
                    $" Uid={configuracion.usuarioSql}; Pwd={configuracion.contrasenaSql};" +
                    $" Integrated Security=false";
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlcon = new SqlConnection(connectionString);
            string sql = $@"
                    IF NOT EXISTS(SELECT * FROM [CSI_Servicio].[dbo].sysobjects WHERE name = 'CSI_RutaMasPedidos' AND xtype = 'U')
                    BEGIN
	                    CREATE TABLE [CSI_Servicio].[dbo].[CSI_RutaMasPedidos]
	                    (
		                    id int primary key identity,
		                    usuarioSDK varchar(50) default '',
		                    contraseniaSDK text default '',
		                    rutaEmpresa varchar(255) default '',
		                    baseDatosEmpresa varchar(255) default '',
		                    nombreEmpresa varchar(255) default '',
		                    claveEmpresa varchar(10) default ''
	                    );
                    END;
                    IF NOT EXISTS(SELECT * FROM [CSI_Servicio].[dbo].sysobjects WHERE name = 'CSI_Empresas_RPP' AND xtype = 'U')
                    BEGIN
                        CREATE TABLE [CSI_Servicio].[dbo].[CSI_Empresas_RPP]
                        (
                            id int primary key identity,
                    		idEmpresa int not null default 0,
                    		empresa varchar(255) not null,
                    		baseDatosEmpresa varchar(255) not null,
                            claveEmpresa varchar(10) not null default ''
                        );
                    END;";

            try
            {
                sqlcon.Open();
                da.InsertCommand = new SqlCommand(sql, sqlcon);
                da.InsertCommand.ExecuteNonQuery();
                sqlcon.Close();
                MoveOldConfiguration();
            }
            catch (Exception e)
            {
                configuracion.guardarError(sql);
                configuracion.guardarError(e.ToString());

                MessageBox.Show("Error: " + e.Message,
                   "Error CreateServiceTables", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                sqlcon.Close();
            }
        }

        /// <summary>
        /// Runs only if some CSI_RutaMasPedidos row has a non-empty claveEmpresa and its company,
        /// found by matching the route against the companies table's CRUTADATOS, is not yet in
        /// CSI_Empresas_RPP. It then inserts every route row that joins to a company and blanks
        /// claveEmpresa on all route rows, so the copy happens once. If more than one keyed row
        /// exists, the scalar subquery raises an error and the catch reports it.
        /// </summary>
        private void MoveOldConfiguration()
        {
            string connectionString = $"Server ={configuracion.servidor}" +
                    $"\\{configuracion.instancia}; Initial Catalog={configuracion.baseDeDatos};" +
                    $" Uid={configuracion.usuarioSql}; Pwd={configuracion.contrasenaSql};" +
                    $" Integrated Security=false";
            string sql = $@"
            if exists (select null from [CSI_Servicio].[dbo].[CSI_RutaMasPedidos] where claveEmpresa != '')
            begin
            	if not exists (select null from [CSI_Servicio].[dbo].[CSI_Empresas_RPP] where idEmpresa = (
            		select CIDEMPRESA from [CompacWAdmin].[dbo].[Empresas] 
            		where CRUTADATOS = (select rutaEmpresa from [CSI_Servicio].[dbo].[CSI_RutaMasPedidos] where claveEmpresa != '')))
            	begin
            		insert into [CSI_Servicio].[dbo].[CSI_Empresas_RPP] (idEmpresa, empresa, baseDatosEmpresa, claveEmpresa) 
            		select e.CIDEMPRESA, e.CNOMBREEMPRESA, rrp.baseDatosEmpresa, rrp.claveEmpresa from [CSI_Servicio].[dbo].[CSI_RutaMasPedidos] rrp 
            		inner join [CompacWAdmin].[dbo].[Empresas] e on e.CRUTADATOS = rrp.rutaEmpresa;	
            
            		update [CSI_Servicio].[dbo].[CSI_RutaMasPedidos] set claveEmpresa = '';
            	end
            end";

            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlcon = new SqlConnection(connectionString);

            try
            {
                sqlcon.Open();
                da.InsertCommand = new SqlCommand(sql, sqlcon);
                da.InsertCommand.ExecuteNonQuery();
                sqlcon.Close();
            }
            catch (Exception e)
            {
                configuracion.guardarError(sql);
                configuracion.guardarError(e.ToString());

                MessageBox.Show("Error: " + e.Message,
                   "Error MoveOldConfiguration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                sqlcon.Close();
            }
        }

        /*****************************************************/
        /* Obtiene parámetro de la empresa
         * Si los precios son más IVA o sin IVA
         * */
        /*****************************************************/
        public void parametros()
        {
            DataTable pr = precioIva();

            if (pr.Rows.Count > 0)
            {
                Properties.Settings.Default.precioIva = Convert.ToInt16(pr.Rows[0][0].ToString());

                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Like validaPreciosMargen, it returns an empty table on any query error after showing it,
        /// so parametros leaves the setting unchanged.
        /// </summary>
        private DataTable precioIva()
        {
            DataTable temp = new DataTable();
            try
            {
                sql = " select CPRECIOSCONIVA from admParametros ";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.Fill(temp);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error precioIva", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return temp;
        }


        /*************************************************/
        /*      HILO OBTENER PEDIDOS
         * */
        /*************************************************/
        public void detenerHilo()
        {
            timer.Stop();
            timer.Close();
        }

        /// <summary>
        /// Each call attaches another Elapsed handler to the same timer, so this must run once per
        /// instance or obtenerDatos fires several times per tick.
        /// </summary>
        internal void ejecutarHilo()
        {
            //Ejecuta el hilo cada segundo y medio
            timer.Interval = 1500;
            // System.Timers.Timer has no synchronizing object set here, so obtenerDatos and every
            // message box it raises run on a thread-pool thread, not on the UI thread.
            timer.Elapsed += new ElapsedEventHandler(obtenerDatos);
            timer.Start();
        }

        /// <summary>
        /// Each tick first writes descargando = 0 and returns at once when no company key is set.
        /// Otherwise it pauses the timer and reads the download parameters. It downloads only when
        /// descargaAutomatica is on, the saved configuration is complete and the Windows user is
        /// the responsible one. Then it raises descargando, fetches the company's pending orders,
        /// hands a non-empty array to descargarPro, clears the flag and re-enables the timer.
        /// </summary>
        private async void obtenerDatos(Object sender, ElapsedEventArgs e)
        {
            actualizarDescargando(false);
            
            if (string.IsNullOrEmpty(Settings.Default.claveEmpresa))
            {
                return;
            }

            //Agregamos una bandera para que solo se realice una descarga a la vez
            timer.Enabled = false;

            //Obtenemos de forma local si es valido descargar por el momento
            DataTable descargaAutomatica = ObtenerParamDescargaAutomatica();

            // ObtenerParamDescargaAutomatica returns an empty table on error, so a failed read
            // skips the download for this tick but still reaches the re-enable at the end.
            if (descargaAutomatica != null && descargaAutomatica.Rows.Count > 0)
            {
                DataRow paramsDescarga = descargaAutomatica.Rows[0];

                // The isnull in the query keeps DBNull out, so the bit arrives as a bool whose
                // text is "True" or "False", which Convert.ToBoolean parses.
                if (Convert.ToBoolean(paramsDescarga["descargaAutomatica"].ToString()))
                {
                    // Every early return in this block resets Enabled to true first; without that,
                    // the timer would stay paused and downloads would stop for good.
                    if (!Settings.Default.ConfiguracionCompleta)
                    {
                        timer.Enabled = true;
                        return;
                    }
                    // The stored name is trimmed and compared case-sensitively with
                    // Environment.UserName, so among users sharing the database only the named one
                    // downloads. For example, "Ventas " matches the user "Ventas" but not
                    // "ventas".
                    if (paramsDescarga["responsableDeDescarga"].ToString().Trim() != Environment.UserName)
                    {
                        timer.Enabled = true;
                        return;
                    }

                    //Validamos que haya conexion a internet
                    if (fGlobal.NetworkAvailable())
                    {
                        actualizarDescargando(true);
                        try
                        {
                            //Obtenemos los datos de pedidos de la API Post              
                            HttpClient Http = new HttpClient();

                            // Example: with claveEmpresa "ABC123", the request goes to GET_PEDIDOS
                            // followed by "pedidos_ABC123/0". The response is parsed as a JSON
                            // array, so any other shape throws into the catch below.
                            var resPedido = await Http.GetStringAsync(API.GET_PEDIDOS + "pedidos_" + Settings.Default.claveEmpresa + "/0");
                            var jsonDatos = JArray.Parse(resPedido);
                            if (Convert.ToInt32(jsonDatos.Count.ToString()) > 0)
                            {
                                await descargarPro(jsonDatos);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Error:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        // Runs after both success and a caught error, so descargando is cleared on
                        // both paths before the timer resumes.
                        actualizarDescargando(false);
                    }
                }
            }

            timer.Enabled = true;
        }

        /// <summary>
        /// Writes descargando on every CSI_Parametros_ADME row; the IF EXISTS makes the statement a
        /// no-op on an empty table. The bit is written as the string '1' or '0', which SQL Server
        /// converts implicitly.
        /// </summary>
        private void actualizarDescargando(bool descargando)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlcon = new SqlConnection(conexionString);

            try
            {
                sql = $@"IF EXISTS (SELECT * FROM CSI_Parametros_ADME)
                        BEGIN	
	                        UPDATE CSI_Parametros_ADME SET descargando = '{(descargando ? "1" : "0")}'
                        END";

                sqlcon.Open();
                da.InsertCommand = new SqlCommand(sql, sqlcon);
                da.InsertCommand.ExecuteNonQuery();
                sqlcon.Close();
            }
            catch (Exception e)
            {
                sqlcon.Close();

                MessageBox.Show("Error: " + e.Message, "Error actualizarDescargando", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /**********************************/
        /* Obtiene el responsable y 
        * si la descarga automaticas esta habilitada 
        * */
        /**********************************/
        private DataTable ObtenerParamDescargaAutomatica()
        {
            DataTable descargaAutomatica = new DataTable();
            try
            {
                sql = $@"
                    select isnull(descargaAutomatica,0) descargaAutomatica, isnull(descargando,0) descargando,
                    isnull(responsableDeDescarga,'') responsableDeDescarga
                    from CSI_Parametros_ADME";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.Fill(descargaAutomatica);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error descargaAutomatica", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return descargaAutomatica;
        }


        /*******************************************/
        /*         DESCARGAR PEDIDOS DE LA API
         * */
        /*******************************************/
        internal async Task descargarPro(JArray jsonDatos)
        {
            string sqlP = "";
            List<Documento> doc = new List<Documento>();

            await Task.Run(async () =>
            {
                List<object> pedidosList = new List<object>();
                bool cambiarFolios = false;
                bool codAlmacenCorrecto = true;
                /*********************PARSE JSON USANDO NEWTONSOFT.json************************/
                foreach (JObject json in jsonDatos.Children<JObject>())
                {
                    // Compares text, so the JSON number 0 and the string "0" both count as not
                    // downloaded. A missing descargado field makes the indexer return null and
                    // ToString throw.
                    if (json["descargado"].ToString() == "0")
                    {
                        // Positions matter. registroPedido reads 0 idPedido, 1 idAgente, 2
                        // idCliente, 3 referencia, 4 fecha, 5 total, 6 contado, 7 facturado, 8
                        // montoFactura, 9 folio and 10 serie, and ultimoPedido reads 0 to 2.
                        // Position 9 is overwritten when the folio is reassigned.
                        object[] datos = {
                            json["idPedido"],
                            json["idAgente"],
                            json["idCliente"],
                            json["referencia"],
                            json["fecha"],
                            json["total"],
                            json["contado"],
                            json["facturado"],
                            json["montoFactura"],
                            json["folio"],
                            json["serie"]
                        };

                        int folio = Convert.ToInt32(datos[9]);
                        string serie = Convert.ToString(datos[10]);

                        // When the series/folio already exists locally for the configured agent,
                        // the order takes the next local folio. Example: the order arrives as
                        // A-15, A-15 exists and the highest local A folio is 20, so it is stored
                        // as A-21. Then (A, 15, 21, configured idAgente) is queued for the API.
                        // Both the check and the queued entry use Settings idAgente, not the
                        // order's idAgente.
                        if (await existeSerieFolio(folio.ToString(), serie))
                        {
                            cambiarFolios = true;

                            int nuevoFolio = obtenerSiguienteFolioLocal(serie);
                            datos[9] = nuevoFolio;

                            object[] pedidoCambio =
                            {
                                 serie,folio,nuevoFolio,Settings.Default.idAgente
                             };
                            pedidosList.Add(pedidoCambio);

                            folio = nuevoFolio;
                        }
                        // Reset for every order, so a failed header insert leaves sqlP empty and
                        // no remission is built for that order.
                        sqlP = "";
                        if (registroPedido(datos))
                        {
                            // ultimoPedido returns the newest idSql for the same idPedido, agent
                            // and client, which is the row just inserted. If it comes back empty,
                            // Rows[0] throws, the exception ends the whole batch and
                            // obtenerDatos's catch shows it.
                            DataTable dt = ultimoPedido(datos);
                            sqlP = dt.Rows[0][0].ToString();

                            // The API lookup uses the folio as the server knows it (json), while
                            // the local lines are stored with the possibly reassigned folio passed
                            // as folioRegistro.
                            await obtenerMovimiento(json["serie"].ToString(), json["idAgente"].ToString(), sqlP, json["folio"].ToString(), folio.ToString());

                            //Actualizamos a descargado el pedido en webServices
                            string query = "UPDATE pedidos_" + Properties.Settings.Default.claveEmpresa + " SET descargado = 1 where serie = '" + json["serie"] + "' and  idAgente =  " + json["idAgente"] +
                                " and  folio =  '" + json["folio"] + "' ";
                            await postProductos(query);
                        }

                        /**************** Crear Remisión **************/
                        if (Settings.Default.envioAutomatico && sqlP != "")
                        {
                            // getPedido joins client and agent codes, so an order whose client or
                            // agent has no match in the company tables yields no row, and Rows[0]
                            // below throws.
                            var pedido = getPedido(sqlP);
                            // An unknown remission concept makes obtenerDocumentoModelo return "",
                            // and Convert.ToInt32 then throws FormatException.
                            var nDE = Convert.ToInt32(obtenerDocumentoModelo(Settings.Default.codRemision));
                            // When the concept's document type is 3, the configured
                            // public-customer code is used; otherwise the order's own customer
                            // code is used.
                            var codCte = nDE == 3 ? Settings.Default.codClientePublico : pedido.Rows[0]["CCODIGOCLIENTE"].ToString();
                            var cod_alm = getAlmacenConcepto(Settings.Default.codRemision);

                            var movs = getMovimientos(sqlP);
                            List<Movimiento> movimientos = new List<Movimiento>();
                            for (int m = 0; m < movs.Rows.Count; m++)
                            {
                                // The concept's warehouse is trimmed but the line's warehouse is
                                // compared as stored. Any difference clears the batch-wide flag,
                                // which nothing sets back to true.
                                if (cod_alm.Trim() != movs.Rows[m]["almacen"].ToString())
                                {
                                    codAlmacenCorrecto = false;
                                }

                                // UltCosto comes from getMovimientos' newest historical cost and
                                // feeds both the price check in validarDocumentos and the
                                // consignment price in consignacion.
                                movimientos.Add(new Movimiento
                                {
                                    Id = Convert.ToInt32(movs.Rows[m]["idSql"].ToString()),
                                    IdProducto = Convert.ToInt32(movs.Rows[m]["idProducto"].ToString()),
                                    CodProducto = movs.Rows[m]["CCODIGOPRODUCTO"].ToString(),
                                    CodAlmacen = movs.Rows[m]["almacen"].ToString(),
                                    Unidades = Convert.ToDecimal(movs.Rows[m]["cantidad"].ToString()),
                                    Precio = Convert.ToDecimal(movs.Rows[m]["precio"].ToString()),
                                    UltCosto = Convert.ToDecimal(movs.Rows[m]["UltCosto"].ToString()),
                                    Neto = Convert.ToDecimal(movs.Rows[m]["precioNeto"].ToString()),
                                    Total = Convert.ToDecimal(movs.Rows[m]["total"].ToString()),
                                    Fecha = DateTime.Now
                                });
                            }

                            //Creamos documento y agregamos movimientos
                            doc.Add(new Documento
                            {
                                Id = Convert.ToInt32(pedido.Rows[0]["idSql"].ToString()),
                                DocumentoDe = nDE,
                                CodConcepto = Settings.Default.codRemision,
                                CodAgente = pedido.Rows[0]["CCODIGOAGENTE"].ToString(),
                                Serie = Settings.Default.serieRemision,
                                Fecha = DateTime.Now,
                                CodClienteProv = codCte,
                                Total = Convert.ToDecimal(pedido.Rows[0]["total"].ToString()),
                                Observaciones = pedido.Rows[0]["referencia"].ToString(),
                                movimientos = movimientos
                            });
                        }
                    }
                }

                // Folio changes are sent once per batch, after every order has been stored, rather
                // than one request per order.
                if (cambiarFolios)
                {
                    await Task.Run(() =>
                    {
                        refolearPedidoAPI(pedidosList);
                    });
                }

                if (Settings.Default.envioAutomatico)
                {
                    string serie = "";
                    string folio = "";
                    if (!codAlmacenCorrecto)
                    {
                        // The return leaves the Task.Run lambda, so no documents are generated for
                        // this batch while the already stored and marked orders remain.
                        MessageBox.Show("EL almacén del movimiento es diferente al configurado en el concepto.", "Enviar a comercial", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // generar stops at the first failing document, so documents earlier in the
                    // list stay created.
                    generar(doc, ref serie, ref folio);
                }
            });
        }

        /// <summary>
        /// Sends a PUT whose JSON body holds the list of [serie, original folio, new folio,
        /// idAgente] arrays together with the company key. Each inner object array serializes as a
        /// positional JSON array. A timeout of -1 waits without limit, and the response only goes
        /// to the console.
        /// </summary>
        private void refolearPedidoAPI(List<object> pedidos)
        {
            var client = new RestClient(API.PEDIDO_MOVIMIENTO);
            client.Timeout = -1;
            var request = new RestRequest(Method.PUT);
            var param = new
            {
                pedidos,
                empresa = Settings.Default.claveEmpresa
            };
            request.AddJsonBody(param);
            IRestResponse response = client.Execute(request);
            Console.WriteLine(response.Content);
        }

        /// <summary>
        /// Returns the highest local folio for the series and configured agent plus 1, or 1 when
        /// there is none. For example, folios 3, 7 and 12 in series "B" give 13. A failed lookup
        /// also comes back empty, so it too yields 1.
        /// </summary>
        private int obtenerSiguienteFolioLocal(string serie)
        {
            DataTable folioL = folioLocal(serie);
            int newFolio = 0;

            if (folioL.Rows.Count > 0)
            {
                newFolio = Convert.ToInt32(folioL.Rows[0]["folio"].ToString());
                newFolio += 1;
            }
            else
            {
                newFolio = 1;
            }
            return newFolio;
        }


        private DataTable folioLocal(object serie)
        {
            DataTable folioL = new DataTable();
            try
            {
                // Ordering by folio descending and taking the top row yields the maximum; because
                // folio is an int column the order is numeric, so 12 ranks above 7.
                sql = "select top 1 folio from CSI_Pedidos_ADME where idAgente = @idAgente and serie = @serie order by folio desc";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@idAgente", Settings.Default.idAgente ?? "");
                da.SelectCommand.Parameters.AddWithValue("@serie", Convert.ToString(serie));
                da.Fill(folioL);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error folioLocal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return folioL;
        }

        /// <summary>
        /// Runs synchronously and wraps its answer in a completed Task. The query yields 1 or 0,
        /// which Convert.ToBoolean maps to true or false. On a database error it returns true, so
        /// the caller treats the folio as taken and reassigns it.
        /// </summary>
        private Task<bool> existeSerieFolio(string folio, string serie)
        {
            sql = $@"if exists(select * from CSI_Pedidos_ADME 
                where serie = @serie and folio = @folio and idAgente = @idAgente)
	                select 1 as ExisteSerieFolio
                else
	                select 0 as ExisteSerieFolio;";

            SqlConnection cn = new SqlConnection(conexionString);
            SqlCommand cmd = new SqlCommand(sql, cn);
            cmd.Parameters.AddWithValue("@serie", serie ?? "");
            // The folio travels as a string parameter and SQL Server converts it for the
            // comparison with the int column.
            cmd.Parameters.AddWithValue("@folio", folio ?? "");
            cmd.Parameters.AddWithValue("@idAgente", Settings.Default.idAgente ?? "");

            try
            {
                cn.Open();

                var result = Convert.ToBoolean(cmd.ExecuteScalar());

                cn.Close();

                return Task.FromResult(result);
            }
            catch (Exception ex)
            {
                cn.Close();
                MessageBox.Show("Error: " + ex.Message, "Error existeSerieFolio", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return Task.FromResult(true);
        }


        /***************************/
        /*      GENERAR  REMISIÓN
         * */
        /***************************/
        private bool generar(List<Documento> doc, ref string serie, ref string folio)
        {
            int lError = 0;
            CSInformatica.SDKCom.General.FInicioSesionSDKCONTPAQi(Settings.Default.usuarioSDK, Settings.Default.passSDK);
            lError = CSInformatica.SDKCom.Empresas.FAbreEmpresa(Settings.Default.empresaRuta);
            // xFolio and sSerie are reused for every document and overwritten by each
            // FSiguienteFolio call; sSerie starts with a capacity of 12 characters.
            double xFolio = 0;
            StringBuilder sSerie = new StringBuilder(12);
            if (lError != 0)
            {
                MessageBox.Show("Error: No puede abrir la empresa", "Documentos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            //Creamos documento y agregamos movimientos
            for (int i = 0; i < doc.Count; i++)
            {
                //Si el documento es OC se crea un documento Consignación
                if (Settings.Default.CrearConsignas && doc[i].DocumentoDe != 2)
                {
                    // Shortfalls are covered by a consignment document created on the same SDK
                    // session. The company is then opened again before the remission is built.
                    // consignacion awaits only completed tasks, so it runs to its end before this
                    // line returns.
                    consignacion(doc[i].movimientos);
                    lError = CSInformatica.SDKCom.Empresas.FAbreEmpresa(Settings.Default.empresaRuta);
                    if (lError != 0)
                    {
                        MessageBox.Show("Error: No puede abrir la empresa", "Documentos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                // The folio is requested per document from the remission concept. The header below
                // takes its series from serieRemision, not from the returned sSerie.
                lError = CSInformatica.SDKCom.Documentos.FSiguienteFolio(Settings.Default.codRemision, sSerie, ref xFolio);
                if (lError != 0)
                {
                    MessageBox.Show("Error: " + string.Format(CSInformatica.SDKCom.General.RError(lError)), "Documento Siguente folio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Only concept, series, folio, date, client and agent are set here. The date is
                // written month first, so the seventh day of the third month becomes "03/07/"
                // followed by the year.
                CSInformatica.SDKCom.Estructuras.tDocumento aDocI = new CSInformatica.SDKCom.Estructuras.tDocumento
                {
                    aCodConcepto = Settings.Default.codRemision,
                    aSerie = Settings.Default.serieRemision,
                    aFolio = xFolio,
                    aFecha = doc[i].Fecha.ToString("MM/dd/yyyy"),
                    aCodigoCteProv = doc[i].CodClienteProv,
                    aCodigoAgente = doc[i].CodAgente
                };

                int lIdDocumento = 0;
                // On success lIdDocumento holds the SDK's id of the new document, which the lines,
                // actualizarVenta and validarDocumentos all use.
                lError = CSInformatica.SDKCom.Documentos.FAltaDocumento(ref lIdDocumento, ref aDocI);
                if (lError != 0)
                {
                    MessageBox.Show("Error: " + string.Format(CSInformatica.SDKCom.General.RError(lError)), "Documento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //set observaciones
                lError = CSInformatica.SDKCom.Documentos.FSetDatoDocumento("COBSERVACIONES", doc[i].Observaciones);
                // Unlike the other failures this one throws instead of returning false. The
                // exception leaves generar and ends descargarPro's task.
                if (lError != 0)
                {
                    throw new Exception($"Error: {CSInformatica.SDKCom.General.RError(lError)}");
                }

                //Iteramos los movimientos
                for (int j = 0; j < doc[i].movimientos.Count; j++)
                {
                    // Only warehouse, product, units and price are sent for each line. The totals
                    // the SDK stores are read back and compared in validarDocumentos.
                    CSInformatica.SDKCom.Estructuras.tMovimiento aMovI = new CSInformatica.SDKCom.Estructuras.tMovimiento
                    {
                        aCodAlmacen = doc[i].movimientos[j].CodAlmacen,
                        aCodProdSer = doc[i].movimientos[j].CodProducto,
                        aUnidades = Convert.ToDouble(doc[i].movimientos[j].Unidades),
                        aPrecio = Convert.ToDouble(doc[i].movimientos[j].Precio),
                    };

                    int lIdMovimiento = 0;
                    // On a line failure the document is unlocked and the SDK session is ended
                    // before generar returns false.
                    if (CSInformatica.SDKCom.Movimientos.FAltaMovimiento(lIdDocumento, ref lIdMovimiento, ref aMovI) != 0)
                    {
                        MessageBox.Show("Error: no se puede agregar el producto" + "\n" + doc[i].movimientos[j].CodProducto, "Movimiento", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        CSInformatica.SDKCom.Documentos.FDesbloqueaDocumento();
                        CSInformatica.SDKCom.General.FTerminaSDK();
                        return false;
                    }
                    else
                    {
                        // Runs after every successful line with the same arguments, so the order
                        // row is rewritten once per line. It completes synchronously, because
                        // actualizarVenta returns an already finished Task.
                        actualizarVenta(doc[i].Id.ToString(), lIdDocumento.ToString(), aDocI.aSerie + " " + aDocI.aFolio.ToString(), lIdDocumento, Settings.Default.serieRemision, xFolio, doc[i].DocumentoDe.ToString());
                        // Storing the SDK movement id lets validarDocumentos pair each sent line
                        // with the stored one.
                        doc[i].movimientos[j].IdComercial = lIdMovimiento;
                    }
                }

                CSInformatica.SDKCom.Documentos.FDesbloqueaDocumento();

                doc[i].IdComercial = lIdDocumento;

                string mensaje = "";
                // A nonzero result marks the order through pedidoConError and stops generar, so
                // later documents in the list are not created.
                var bandera = validarDocumentos(doc[i], ref mensaje);
                if (bandera != 0)
                {
                    MessageBox.Show("Error en la creación documento " + doc[i].IdComercial + "\nDocumento: " + sSerie + " " + xFolio + "\n" + mensaje, "Creación de documentos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    pedidoConError(doc[i].IdComercial);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sets estatus '6' on orders whose comercial column equals the SDK document id.
        /// actualizarVenta writes that column after the first successful line, so the order row is
        /// found by this id.
        /// </summary>
        private bool pedidoConError(int idDocumento)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlcon = new SqlConnection(conexionString);

            try
            {
                sql = "update CSI_Pedidos_ADME set estatus = '6' where comercial = '" + idDocumento + "'";
                sqlcon.Open();
                da.InsertCommand = new SqlCommand(sql, sqlcon);
                da.InsertCommand.ExecuteNonQuery();
                sqlcon.Close();
            }
            catch (Exception e)
            {
                sqlcon.Close();

                MessageBox.Show("Error: " + e.Message, "Error pedidoConError", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reloads the document from admDocumentos and admMovimientos and compares it with what was
        /// sent. A line-count mismatch stops at once and writes the order's detalle. Otherwise
        /// lines are paired by position and must share the SDK movement id; a price below last cost
        /// or a changed total writes that line's detalle. Returns 1 if any problem was found, else
        /// 0. Example: 3 lines sent, 2 stored gives 1.
        /// </summary>
        private int validarDocumentos(Documento doc, ref string mensaje)
        {
            Documento docComercial = RevisarDocumento(doc.IdComercial.ToString());
            int flag = 0;
            string detalle = "";


            int total = doc.movimientos.Count;
            int actual = 0;
            // actual only grows, so the loop ends after the last sent line unless the count check
            // returns first.
            while (total != actual)
            {
                // The count check sits inside the loop but gives the same answer on each pass, so
                // it can only fire on the first one.
                if (total != docComercial.movimientos.Count)
                {
                    //Error, no se registraron la misma cantidad de movimientos
                    mensaje = "No se registraron la misma cantidad de movimientos";
                    flag = 1;
                    detalle = "Enviado con error: No se registraron la misma cantidad de movimientos.";
                    detallePedido(doc.Id, detalle);
                    return flag;
                }

                // actual++ advances to the next pair only after both lines are taken, so sent line
                // k is compared with stored line k.
                Movimiento mov = doc.movimientos[actual];
                Movimiento movComercial = docComercial.movimientos[actual++];


                // Pairs with different SDK ids are reported as unregistered even if the same
                // product appears elsewhere in the stored list.
                if (mov.IdComercial == movComercial.IdComercial)
                {
                    // Checks the sent price against the last cost. For example, a price of 8.50
                    // against a cost of 9.00 is flagged, and the detail text quotes the sent price
                    // and the stored price side by side.
                    if (mov.Precio < mov.UltCosto)
                    {
                        mensaje = $"El precio del producto {mov.CodProducto} es menor al último costo";
                        flag = 1;
                        detalle = $"Enviado con error: El precio del producto fue cambiado (${mov.Precio} -> ${movComercial.Precio}) porque estaba debajo del Margen de Utilidad.";
                        detalleMovimiento(mov.Id, detalle);
                    }
                    else if (mov.Total != movComercial.Total)
                    {
                        // Reached only when the price passed the cost check. The decimals are
                        // compared exactly, so 100.00 against 100.01 is flagged.
                        mensaje = $"El total del producto {mov.CodProducto} no es el correcto";
                        flag = 1;
                        detalle = $"Enviado con error: El movimiento se registró con un total diferente (${mov.Total} -> ${movComercial.Total}).";
                        detalleMovimiento(mov.Id, detalle);
                    }                    
                }
                else
                {
                    //Movimientos diferentes
                    mensaje = $"No se registró el movimiento con el producto {mov.CodProducto}";
                    flag = 1;
                    detalle = $"Enviado con error: El movimiento no se registró en comercial.";
                    detalleMovimiento(mov.Id, detalle);
                }
            }

            if (flag == 1)
            {
                return flag;
            }

            return 0;
        }

        /// <summary>
        /// The row id is an int interpolated into the text, while the detail text goes in as a
        /// parameter, so quotes inside it need no escaping.
        /// </summary>
        private bool detalleMovimiento(int idMovimientoSQL, string detalle)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlcon = new SqlConnection(conexionString);

            try
            {
                sql = $@"update CSI_Movimientos_ADME set
                    detalle = @detalle where idSql = {idMovimientoSQL};";

                sqlcon.Open();
                da.InsertCommand = new SqlCommand(sql, sqlcon);
                da.InsertCommand.Parameters.AddWithValue("@detalle", detalle ?? "");
                da.InsertCommand.ExecuteNonQuery();
                sqlcon.Close();
            }
            catch (Exception e)
            {
                sqlcon.Close();

                MessageBox.Show("Error: " + e.Message, "Error detalleMovimiento", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same pattern as detalleMovimiento, applied to the order header row identified by its
        /// idSql.
        /// </summary>
        private bool detallePedido(int idPedidoSQL, string detalle)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlcon = new SqlConnection(conexionString);

            try
            {
                sql = $@"update CSI_Pedidos_ADME set
                    detalle = @detalle where idSql = {idPedidoSQL};";

                sqlcon.Open();
                da.InsertCommand = new SqlCommand(sql, sqlcon);
                da.InsertCommand.Parameters.AddWithValue("@detalle", detalle ?? "");
                da.InsertCommand.ExecuteNonQuery();
                sqlcon.Close();
            }
            catch (Exception e)
            {
                sqlcon.Close();

                MessageBox.Show("Error: " + e.Message, "Error detallePedido", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the header with one reader, closes it, then runs the lines query on the same open
        /// connection; the first reader must close first because a connection allows only one open
        /// reader by default. If no header row exists, the header fields stay at their defaults
        /// while the lines still load. Any error returns null.
        /// </summary>
        private Documento RevisarDocumento(string id)
        {
            sql = "select * from admDocumentos where CIDDOCUMENTO = @id";
            Documento doc = new Documento();
            SqlConnection cn = new SqlConnection(conexionString);
            try
            {
                cn.Open();
                using (SqlCommand cmd = new SqlCommand(sql, cn))
                {
                    cmd.Parameters.AddWithValue("@id", id ?? "");
                    SqlDataReader reader = cmd.ExecuteReader();
                    if (reader.Read())
                    {
                        doc.Id = Convert.ToInt32(reader["CIDDOCUMENTO"]);
                        doc.DocumentoDe = Convert.ToInt32(reader["CIDDOCUMENTODE"]);
                        doc.IdConcepto = Convert.ToInt32(reader["CIDCONCEPTODOCUMENTO"]);
                        doc.IdClienteProveedor = Convert.ToInt32(reader["CIDCLIENTEPROVEEDOR"]);
                        doc.Neto = Convert.ToDecimal(reader["CNETO"]);
                        doc.Impuesto1 = Convert.ToDecimal(reader["CIMPUESTO1"]);
                        doc.Impuesto2 = Convert.ToDecimal(reader["CIMPUESTO2"]);
                        doc.Total = Convert.ToDecimal(reader["CTOTAL"]);
                        doc.TotalUnidades = Convert.ToDecimal(reader["CTOTALUNIDADES"]);
                    }
                    reader.Close();
                }

                sql = "select * from admMovimientos where CIDDOCUMENTO = @id";
                using (SqlCommand cmd = new SqlCommand(sql, cn))
                {
                    cmd.Parameters.AddWithValue("@id", id ?? "");
                    SqlDataReader reader = cmd.ExecuteReader();
                    List<Movimiento> movimientos = new List<Movimiento>();
                    while (reader.Read())
                    {
                        movimientos.Add(new Movimiento
                        {
                            IdComercial = Convert.ToInt32(reader["CIDMOVIMIENTO"]),
                            IdDocumento = Convert.ToInt32(reader["CIDDOCUMENTO"]),
                            IdProducto = Convert.ToInt32(reader["CIDPRODUCTO"]),
                            IdAlmacen = Convert.ToInt32(reader["CIDALMACEN"]),
                            Unidades = Convert.ToDecimal(reader["CUNIDADES"]),
                            Precio = Convert.ToDecimal(reader["CPRECIO"]),
                            Neto = Convert.ToDecimal(reader["CNETO"]),
                            Impuesto1 = Convert.ToDecimal(reader["CIMPUESTO1"]),
                            Impuesto2 = Convert.ToDecimal(reader["CIMPUESTO2"]),
                            Total = Convert.ToDecimal(reader["CTOTAL"])
                        });
                    }
                    doc.movimientos = movimientos;
                    reader.Close();
                }
                cn.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error documento", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cn.Close();
                return null;
            }
            return doc;
        }

        /// <summary>
        /// Sends one batch of two UPDATEs separated only by whitespace. The order row gets
        /// documentoDE, the SDK document id, serieFolio, estatus '4' and cpendiete '0', and its
        /// lines, linked by sqlP, get detalle 'Finalizado'. Example: serie "R" and folio 57.0 give
        /// serieFolio "R 57", because a whole double prints without decimals.
        /// </summary>
        private Task actualizarVenta(string id, string idCome, string seFolio, int documento, string serie, double folio, string remision)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlcon = new SqlConnection(conexionString);

            try
            {
                sql = "update CSI_Pedidos_ADME set documentoDE = " + remision + ", comercial = '" + documento + "', serieFolio = @serieFolio, estatus = '4', cpendiete = '0' where idSql = '" + id + "' " +
                    $@"update CSI_Movimientos_ADME set detalle = 'Finalizado' where sqlP = '{id}'";
                sqlcon.Open();
                da.InsertCommand = new SqlCommand(sql, sqlcon);
                da.InsertCommand.Parameters.AddWithValue("@serieFolio", serie + " " + folio);
                da.InsertCommand.ExecuteNonQuery();
                sqlcon.Close();
                return Task.FromResult(0);
            }
            catch (Exception e)
            {
                sqlcon.Close();

                MessageBox.Show("Error: " + e.Message, "Error actualizarVenta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return Task.FromResult(0);
            }
        }

        /// <summary>
        /// For each line it reads current stock in the line's warehouse, counts negative stock as 0
        /// and queues the shortfall at the line's last cost. Example: 10 units asked with 4 in
        /// stock queues 6; with stock -3, all 10 are queued. One consignment document is created
        /// for all queued lines.
        /// </summary>
        private async void consignacion(List<Movimiento> movs)
        {
            List<listaConsigna> lista = new List<listaConsigna>();

            for (int k = 0; k < movs.Count; k++)
            {
                Decimal cantidad = movs[k].Unidades;
                string codProducto = movs[k].CodProducto;
                string codAlm = movs[k].CodAlmacen;
                // obtenerExistenciaActual returns an already completed Task, so this await never
                // yields and the loop runs synchronously.
                DataTable products = await obtenerExistenciaActual(codProducto, codAlm);
                decimal existencia = 0;

                if (products.Rows.Count != 0)
                {
                    existencia = Convert.ToDecimal(products.Rows[0]["existencia"].ToString());
                }
                existencia = existencia < 0 ? 0 : existencia;

                // Lines whose stock covers the quantity are left out, so a remission that needs no
                // extra stock creates no consignment.
                if (cantidad > existencia)
                {
                    try
                    {
                        lista.Add(new listaConsigna
                        {
                            codProducto = codProducto,
                            codAlmacen = codAlm,
                            cantidad = Convert.ToDecimal(cantidad - existencia),
                            precio = movs[k].UltCosto,
                        });
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error 275: " + ex.Message);
                        return;
                    }
                }
            }
            if (lista.Count > 0)
            {
                crearConsigna(lista);
            }
        }

        /// <summary>
        /// Stock is the sum of units where CAFECTAEXISTENCIA 1 adds and 2 subtracts. It covers only
        /// inventory-affecting movements dated up to today, for type-1 products, in the given
        /// warehouse. Example: inputs of 5 and 3 and an output of 2 give 6. A product with no such
        /// movements returns no row, which consignacion treats as 0.
        /// </summary>
        private Task<DataTable> obtenerExistenciaActual(string codProducto, string codAlm)
        {
            DataTable reImpresion = new DataTable();
            try
            {
                sql = $@"select p.CCODIGOPRODUCTO, p.CNOMBREPRODUCTO, 
                        SUM(CASE M.CAFECTAEXISTENCIA WHEN 1 THEN M.CUNIDADES WHEN 2 THEN 
                        (M.CUNIDADES * (-1)) ELSE 0 END) existencia from admProductos p 
                        inner join admMovimientos m on m.CIDPRODUCTO = p.CIDPRODUCTO AND M.CAFECTADOINVENTARIO != 0 
                        AND M.CFECHA <= CONVERT(datetime, '{DateTime.Now.ToString("dd/MM/yyyy")}', 103) 
                        inner join admAlmacenes alm on alm.CIDALMACEN = m.CIDALMACEN
                        where p.CTIPOPRODUCTO = 1 and alm.CCODIGOALMACEN = @codAlm
                        and p.CCODIGOPRODUCTO = @codProducto
                        group by p.CIDPRODUCTO, p.CCODIGOPRODUCTO, p.CNOMBREPRODUCTO order by p.CCODIGOPRODUCTO";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@codAlm", codAlm ?? "");
                da.SelectCommand.Parameters.AddWithValue("@codProducto", codProducto ?? "");
                da.Fill(reImpresion);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerExistenciaActual", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return Task.FromResult(reImpresion);
        }

        /// <summary>
        /// Creates one document with the consignment concept and series for the configured supplier
        /// code, then adds each shortfall line. A failing line is reported and skipped while the
        /// rest continue, so false comes only from header problems. It relies on the company opened
        /// by generar.
        /// </summary>
        private bool crearConsigna(List<listaConsigna> lista)
        {
            //Validar el valor de concepto del documento
            string conceptoConsigna = Settings.Default.codConceptoCons;
            string serieConsigna = Settings.Default.serieConceptoCons;
            string proveedor = Settings.Default.codProveedor;

            // An empty consignment concept stops here before any SDK call, so no folio is
            // consumed.
            if (conceptoConsigna.Trim() == "")
            {
                MessageBox.Show("Concepto para consignación no configurado", "Consignación", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            int lError = 0;
            double xFolio = 0;
            StringBuilder sSerie = new StringBuilder(12);
            if (lError != 0)
            {
                MessageBox.Show("Error: No puede abrir la empresa", "Consignación", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Like generar, it asks the SDK for the next folio of the concept, and the header
            // takes its series from the setting rather than from sSerie.
            lError = CSInformatica.SDKCom.Documentos.FSiguienteFolio(conceptoConsigna, sSerie, ref xFolio);
            if (lError != 0)
            {
                MessageBox.Show("Error: " + string.Format(CSInformatica.SDKCom.General.RError(lError)), "Consignación. Siguente folio", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            CSInformatica.SDKCom.Estructuras.tDocumento aDocI = new CSInformatica.SDKCom.Estructuras.tDocumento
            {
                aCodConcepto = conceptoConsigna,
                aSerie = serieConsigna,
                aFolio = xFolio,
                aFecha = DateTime.Now.ToString("MM/dd/yyyy"),
                aCodigoCteProv = proveedor,
                aSistemaOrigen = 0,
                aNumMoneda = 1,
                aTipoCambio = 1,
                aImporte = 0,
                aDescuentoDoc1 = 0,
                aDescuentoDoc2 = 0,
                aAfecta = 0
            };

            int lIdDocumento = 0;
            lError = CSInformatica.SDKCom.Documentos.FAltaDocumento(ref lIdDocumento, ref aDocI);
            if (lError != 0)
            {
                MessageBox.Show("Error: " + string.Format(CSInformatica.SDKCom.General.RError(lError)), "Consignación documento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            foreach (listaConsigna l in lista)
            {
                CSInformatica.SDKCom.Estructuras.tMovimiento aMovI = new CSInformatica.SDKCom.Estructuras.tMovimiento
                {
                    aCodAlmacen = l.codAlmacen,
                    aCodProdSer = l.codProducto,
                    aUnidades = Convert.ToDouble(l.cantidad),
                    aPrecio = Convert.ToDouble(l.precio)
                };

                int lIdMovimiento = 0;
                int lErrorMov = CSInformatica.SDKCom.Movimientos.FAltaMovimiento(lIdDocumento, ref lIdMovimiento, ref aMovI);
                if (lErrorMov != 0)
                {
                    MessageBox.Show("Error: no se puede agregar el producto " +
                            "\"" + l.codProducto + "\"" +
                            "\n, Error SDK: " + CSInformatica.SDKCom.General.RError(lErrorMov), "Consignación Movimiento", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // The document is unlocked after all lines, whether or not some of them failed.
            CSInformatica.SDKCom.Documentos.FDesbloqueaDocumento();
            return true;
        }

        /// <summary>
        /// Returns the lines of one local order, where sqlP equals the order's idSql, with agent
        /// and product codes and UltCosto. UltCosto is the newest CCOSTOH for that product in the
        /// line's warehouse, or 0 when none exists. The inner joins drop lines whose agent or
        /// product has no match in the company tables.
        /// </summary>
        private DataTable getMovimientos(string sqlP)
        {
            DataTable movimientos = new DataTable();
            try
            {
                sql = $@"select mov.idSql,mov.idMovimiento,mov.idPedido,age.CCODIGOAGENTE,mov.idProducto,
                    pro.CCODIGOPRODUCTO,mov.precio, mov.almacen,
                    ISNULL((select top 1 CCOSTOH from admCostosHistoricos where CIDPRODUCTO = mov.idProducto
                    and CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = mov.almacen)
                    order by CFECHACOSTOH desc),0) UltCosto, mov.cantidad,mov.idUnidad,mov.total,
                    mov.precioNeto,mov.sqlP from CSI_Movimientos_ADME mov 
                    inner join admAgentes age on age.CIDAGENTE = mov.idAgente
                    inner join admProductos pro on pro.CIDPRODUCTO = mov.idProducto
                    where mov.sqlP = @sqlP";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@sqlP", sqlP ?? "");
                da.Fill(movimientos);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error getMovimientos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return movimientos;
        }

        /// <summary>
        /// Returns at most one row, the order with that idSql joined to its client and agent codes,
        /// or an empty table when a join has no match or the query fails.
        /// </summary>
        private DataTable getPedido(string sqlP)
        {
            DataTable pedido = new DataTable();
            try
            {
                sql = $@"select ped.idSql,ped.idPedido,age.CCODIGOAGENTE,cli.CCODIGOCLIENTE,
                    ped.folio, ped.fecha,ped.total,ped.referencia,ped.estatus from CSI_Pedidos_ADME ped
                    inner join admClientes cli on cli.CIDCLIENTEPROVEEDOR = ped.idCliente
                    inner join admAgentes age on age.CIDAGENTE = ped.idAgente
                    where ped.idSql = @sqlP";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@sqlP", sqlP ?? "");
                da.Fill(pedido);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error getPedido", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return pedido;
        }

        /// <summary>
        /// Returns the concept's CIDDOCUMENTODE as text, or "" when the concept is not found or the
        /// query fails.
        /// </summary>
        public string obtenerDocumentoModelo(string codConcepto)
        {
            try
            {
                SqlConnection cn = new SqlConnection(conexionString);
                sql = "select CIDDOCUMENTODE from admConceptos where CCODIGOCONCEPTO = @codConcepto ";
                cn.Open();
                SqlCommand cmd = new SqlCommand(sql, cn);
                cmd.Parameters.AddWithValue("@codConcepto", codConcepto ?? "");
                SqlDataReader reader = cmd.ExecuteReader();
                string de = "";

                if (reader.Read())
                {
                    de = reader["CIDDOCUMENTODE"].ToString();
                }
                cn.Close();
                return de;
            }
            catch (Exception e)
            {
                MessageBox.Show("Error:" + e.Message, "Error obtenerDocumentoModelo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return "";
            }
        }

        /// <summary>
        /// Ordering by idSql descending makes the most recently inserted match come first, which
        /// descargarPro takes as the row registroPedido just wrote.
        /// </summary>
        internal DataTable ultimoPedido(object[] datos)
        {
            DataTable reImpresion = new DataTable();
            try
            {
                sql = $@"select top 1 idSql from CSI_Pedidos_ADME 
                        where idPedido = @idPedido and idAgente = @idAgente and idCliente = @idCliente
                        order by idSql desc";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@idPedido", datos[0]?.ToString() ?? "");
                da.SelectCommand.Parameters.AddWithValue("@idAgente", datos[1]?.ToString() ?? "");
                da.SelectCommand.Parameters.AddWithValue("@idCliente", datos[2]?.ToString() ?? "");
                da.Fill(reImpresion);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error ultimoPedido", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return reImpresion;
        }

        /// <summary>
        /// Posts the given SQL text as the insertQuery form parameter to the productos endpoint on
        /// a pool thread; the response only goes to the console.
        /// </summary>
        private async Task postProductos(string consulta)
        {
            await Task.Run(() =>
            {
                //POST de pre-productos
                RestClient postProductos = new RestClient(API.URL_BASE);
                RestRequest postProductosRR = new RestRequest("productos");
                postProductosRR.AddParameter("insertQuery", consulta);
                Console.WriteLine(postProductos.Post(postProductosRR));
            });

        }

        /// <summary>
        /// Builds GET_SHOW_MOVIMIENTOS/clave/serie/folio/idAgente; for example, clave ABC, serie A,
        /// folio 15 and agent 3 give ".../ABC/A/15/3". Each returned line is stored with
        /// folioRegistro at position 4 and sqlP at position 13. Those values tie the local lines to
        /// the header even after a refolio. An HTTP error throws out to descargarPro.
        /// </summary>
        private async Task obtenerMovimiento(string serie, string idA, string sqlP, string folio, string folioRegistro)
        {
            string uriMovimiento = API.GET_SHOW_MOVIMIENTOS + "/" + Settings.Default.claveEmpresa + "/" + serie + "/" + folio + "/" + idA;
            //COBTENER MOVIMIENTOS DE LA API
            HttpClient Http2 = new HttpClient();
            var resJson = await Http2.GetStringAsync(uriMovimiento);
            JArray jsonPreservar = JArray.Parse(resJson);
            await Task.Run(() =>
            {
                //Iteramos para repartir los datos en las consultas
                foreach (JObject json in jsonPreservar.Children<JObject>())
                {
                    // Positions follow movimientoPedidos: 0 idMovimiento, 1 idPedido, 2 idAgente,
                    // 3 serie, 4 folio, 5 idProducto, 6 precio, 7 cantidad, 8 idUnidad, 9 total,
                    // 10 promocion, 11 clista, 12 precioNeto, 13 sqlP, 14 almacen.
                    object[] datos = {
                        json["idMovimiento"],
                        json["idPedido"],
                        json["idAgente"],
                        json["serie"],
                        folioRegistro,
                        json["idProducto"],
                        json["precio"],
                        json["cantidad"],
                        json["idUnidad"],
                        json["total"],
                        json["promocion"],
                        json["clista"],
                        json["precioNeto"],
                        sqlP,
                        json["almacen"]
                    };

                    movimientoPedidos(datos);
                }
            });
        }

        /// <summary>
        /// Every value is sent as text and SQL Server converts it to the column type, so the JSON
        /// fecha and number formats must be ones SQL Server accepts. New orders always start with
        /// estatus '1'. Returns false, after a message box, on any error.
        /// </summary>
        internal bool registroPedido(object[] datos)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlcon = new SqlConnection(conexionString);

            try
            {
                sql = "INSERT INTO CSI_Pedidos_ADME (idPedido, idAgente, idCliente, referencia , folio, fecha, total , contado, facturado, montoFactura , estatus, serie) VALUES (" +
                    "@idPedido, @idAgente, @idCliente, @referencia, @folio, @fecha, @total, @contado, @facturado, @montoFactura, '1', @serie)";
                sqlcon.Open();
                da.InsertCommand = new SqlCommand(sql, sqlcon);
                da.InsertCommand.Parameters.AddWithValue("@idPedido", datos[0]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@idAgente", datos[1]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@idCliente", datos[2]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@referencia", datos[3]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@folio", datos[9]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@fecha", datos[4]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@total", datos[5]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@contado", datos[6]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@facturado", datos[7]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@montoFactura", datos[8]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@serie", datos[10]?.ToString() ?? "");
                da.InsertCommand.ExecuteNonQuery();
                sqlcon.Close();
            }
            catch (Exception e)
            {
                sqlcon.Close();

                MessageBox.Show("Error: " + e.Message, "Error registroPedido", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each line is inserted with facturado 0 and detalle 'Pendiente por surtir'. sqlP links
        /// the line to its header's idSql, which getMovimientos and actualizarVenta use later.
        /// </summary>
        internal bool movimientoPedidos(object[] datos)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlcon = new SqlConnection(conexionString);

            try
            {
                sql = "INSERT INTO CSI_Movimientos_ADME (idMovimiento, idPedido, idAgente, serie, folio , idProducto, precio, cantidad , idUnidad, total, promocion , clista, facturado, precioNeto, sqlP, detalle, almacen) VALUES (" +
                    "@idMovimiento, @idPedido, @idAgente, @serie, @folio, @idProducto, @precio, @cantidad, @idUnidad, " +
                    "@total, @promocion, @clista, 0, @precioNeto, @sqlP, 'Pendiente por surtir', @almacen)";
                sqlcon.Open();
                da.InsertCommand = new SqlCommand(sql, sqlcon);
                da.InsertCommand.Parameters.AddWithValue("@idMovimiento", datos[0]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@idPedido", datos[1]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@idAgente", datos[2]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@serie", datos[3]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@folio", datos[4]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@idProducto", datos[5]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@precio", datos[6]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@cantidad", datos[7]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@idUnidad", datos[8]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@total", datos[9]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@promocion", datos[10]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@clista", datos[11]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@precioNeto", datos[12]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@sqlP", datos[13]?.ToString() ?? "");
                da.InsertCommand.Parameters.AddWithValue("@almacen", datos[14]?.ToString() ?? "");
                da.InsertCommand.ExecuteNonQuery();
                sqlcon.Close();
            }
            catch (Exception e)
            {
                sqlcon.Close();

                MessageBox.Show("Error: " + e.Message, "Error movimientoPedidos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when the service returns a non-empty array for the key. In that case it
        /// also raises the stored version to VERSION_SYSTEM if it is lower and pushes the active
        /// company name; any error in that step is ignored. An unsuccessful response returns false.
        /// </summary>
        public bool EsClaveExistente(string clave)
        {
            var client = new RestClient(API.GET_SHOW_EMPRESAS + clave);
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);

            var response = client.Execute(request);

            if (response.IsSuccessful && response.Content != "[]")
            {
                dynamic json = JsonConvert.DeserializeObject(response.Content);
                try
                {
                    if (Convert.ToInt32(json[0]["version"].ToString()) < fGlobal.VERSION_SYSTEM)
                    {
                        actualizarVersionAPI(fGlobal.VERSION_SYSTEM, clave);
                    }
                    ActualizarNombreEmpresaAPI(clave);
                }
                catch { }

                return true;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// Asks the same empresas endpoint, here with the RFC. Any body other than "[]", including
        /// an empty body from a failed request, counts as existing.
        /// </summary>
        public Task<bool> ExisteEnWebService(string empresa)
        {
            var client = new RestClient(API.GET_SHOW_EMPRESAS + empresa);
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            var response = client.Execute(request);
            return Task.FromResult(response.Content != "[]");
        }

        /// <summary>
        /// Sends a PUT with the JSON body {"version": n} to the company's resource; the response is
        /// not read.
        /// </summary>
        private void actualizarVersionAPI(int version, string clave)
        {
            var client = new RestClient(API.GET_SHOW_EMPRESAS + clave);
            client.Timeout = -1;
            var request = new RestRequest(Method.PUT);
            var param = new
            {
                version = version
            };

            request.AddJsonBody(param);

            var response = client.Execute(request);
        }

        /// <summary>
        /// Sends a PUT with the active company name from settings; the response is not read.
        /// </summary>
        private void ActualizarNombreEmpresaAPI(string clave)
        {
            var client = new RestClient(API.GET_SHOW_EMPRESAS + clave);
            client.Timeout = -1;
            var request = new RestRequest(Method.PUT);
            var param = new
            {
                empresa = Settings.Default.empresaActiva
            };

            request.AddJsonBody(param);

            var response = client.Execute(request);
        }

        /// <summary>
        /// Puts a SELECT text carrying the stored RFC and the given key into the URL and returns
        /// true when the service answers with anything other than "[]".
        /// </summary>
        public async Task<bool> esClaveDeEmpresa(string clave)
        {
            return await Task.Run(() =>
            {
                var client = new RestClient(API.GET_VALIDAR_EMPRESA_CLAVE + "select * from empresas where rfc = '" + Settings.Default.rfcEmpresa + "' and clave_empresa = '" + clave + "'");
                client.Timeout = -1;
                var request = new RestRequest(Method.GET);

                var response = client.Execute(request);

                return response.Content != "[]";
            });
        }

        /// <summary>
        /// Draws 10 characters from the 36 upper-case letters and digits, which gives 36^10
        /// possible keys. It keeps drawing until EsClaveExistente reports the key is free, and the
        /// result leaves through the ref parameter.
        /// </summary>
        public void GenerateKey(ref string clave)
        {
            // The cryptographic generator feeds indiceAleatorio; disposing it after the loop frees
            // its resources.
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                // validate that the clave don't exists
                do
                {
                    // generate the new random clave
                    clave = new string(Enumerable.Repeat(
                        "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789",
                        10)
                        .Select(s => s[indiceAleatorio(random, s.Length)])
                        .ToArray());
                } while (EsClaveExistente(clave));
            }
        }

        /// <summary>
        /// Draws one byte and rejects values that would bias the modulo. For maximo 36, limite is
        /// 256 - (256 % 36) = 252, so bytes 252 to 255 are redrawn and each of the 36 indices keeps
        /// exactly 7 byte values.
        /// </summary>
        private static int indiceAleatorio(RandomNumberGenerator random, int maximo)
        {
            byte[] buffer = new byte[1];
            int limite = 256 - (256 % maximo);
            do
            {
                random.GetBytes(buffer);
            } while (buffer[0] >= limite);
            return buffer[0] % maximo;
        }

        /// <summary>
        /// Asigna la clave a la empresa y en caso de ser pro, valida si debe crear tablas
        /// </summary>
        /// <param name="lblClave"></param>
        public async void ValidarCrearTablas(Label lblClave)
        {
            if (lblClave != null)
            {
                lblClave.Invoke(new MethodInvoker(() =>
                {
                    lblClave.Text = "Obteniendo clave...";
                    lblClave.ForeColor = System.Drawing.Color.FromArgb(150, 26, 0);
                }));
            }

            if (fGlobal.NetworkAvailable())
            {
                if (await fGlobal.IsValidVersion())
                {
                    // PrepareCompany runs on a pool thread, so the settings and message boxes it
                    // touches are reached from that thread.
                    await Task.Run(() => PrepareCompany());
                }
                else
                {
                    MessageBox.Show("La versión de su sistema no es compatible.", "Versión", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (lblClave != null)
                {
                    lblClave.Invoke(new MethodInvoker(() =>
                    {
                        lblClave.Text = Settings.Default.claveEmpresa;
                        lblClave.ForeColor = System.Drawing.SystemColors.ControlText;
                    }));
                }
                // The null-conditional call means the menus are updated only when a label was
                // passed in.
                lblClave?.Invoke(new MethodInvoker(() =>
                {
                    HabilitarPorVersion();
                }));
            }
            else
            {
                MessageBox.Show("Verifique su conexión a internet.", "Error validarCrearTablas", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Reads the local key and checks whether the RFC is already registered remotely. With no
        /// local key it generates one; if the RFC is registered but there is no local key, it asks
        /// the user for the existing key, and the generated key is kept on cancel. It then saves
        /// key and version, posts the company, updates the remote version, optionally refreshes
        /// service data and creates the remote tables.
        /// </summary>
        private async Task PrepareCompany()
        {
            var name = Settings.Default.empresaActiva;
            var rfc = Settings.Default.rfcEmpresa;
            var clave = ObtenerClaveEmpresa();
            var existeEnWebService = ExisteEnWebService(rfc);
            // Both tasks are already complete because their methods run synchronously, so WhenAll
            // only collects results.
            await Task.WhenAll(clave, existeEnWebService);

            var key = clave.Result;
            var existeEmpresa = existeEnWebService.Result;
            bool keyExists = !string.IsNullOrEmpty(key);

            if (!keyExists)
            {
                GenerateKey(ref key);
            }

            // Example: local key present and RFC registered gives false; any other combination
            // gives true. The flag decides only whether ActualizarServicio clears stock and
            // rewrites the service key; remote tables are created in every case.
            bool crearTablasWebServices = !existeEmpresa;

            if (existeEmpresa && !keyExists)
            {
                frmNuevaClave claveWindow = new frmNuevaClave(Settings.Default.rfcEmpresa, true);

                if (claveWindow.ShowDialog() == DialogResult.OK)
                {
                    key = claveWindow.CompanyKey;
                }
                crearTablasWebServices = true;
            }

            // The key is saved before the network calls so later code reading Settings sees the
            // final key even if those calls fail.
            Settings.Default.claveEmpresa = key;
            Settings.Default.versionSystem = fGlobal.VERSION_SYSTEM;
            Settings.Default.Save();

            // PostCompany also writes the local parameters row through InsertEmpresa, so the local
            // key is stored together with the remote registration.
            var insertEmpresa = PostCompany(name, rfc, key);
            actualizarVersionAPI(fGlobal.VERSION_SYSTEM, key);
            var service = ActualizarServicio(crearTablasWebServices);
            await Task.WhenAll(insertEmpresa, service);

            await CrearTablasWebServices();
        }

        private async Task ActualizarServicio(bool actualizar)
        {
            if (actualizar == true)
            {
                var getEmpresaS = GetEmpresaService();
                var delete = DeleteExistenciaEspejo();
                await Task.WhenAll(getEmpresaS, delete);

                Empresa empresaSql = getEmpresaS.Result;
                // Rewrites the service key only when the service row points at this company's
                // database and still holds a different key. An empty Empresa from a failed read
                // never matches, so nothing changes.
                if (empresaSql.BaseDeDatos == Settings.Default.empresaBd && empresaSql.Clave != Settings.Default.claveEmpresa)
                {
                    await UpdateKeyInService(Settings.Default.claveEmpresa);
                }
            }
        }

        /// <summary>
        /// Updates every row of CSI_RutaMasPedidos with the new key. A CommandTimeout of 0 means
        /// the command waits without limit.
        /// </summary>
        private Task UpdateKeyInService(string clave)
        {
            string query = "update [CSI_Servicio].[dbo].CSI_RutaMasPedidos set claveEmpresa = @clave";
            SqlConnection sqlConnection = new SqlConnection(conexionString);

            try
            {
                using (SqlCommand command = new SqlCommand(query, sqlConnection))
                {
                    command.Parameters.AddWithValue("@clave", clave ?? "");
                    command.CommandTimeout = 0;
                    sqlConnection.Open();

                    command.ExecuteNonQuery();
                }
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "UpdateKeyInService", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                sqlConnection.Close();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Reads only the first row of CSI_RutaMasPedidos. Errors are swallowed and return an
        /// Empresa whose fields stay unset.
        /// </summary>
        private Task<Empresa> GetEmpresaService()
        {
            Empresa empresa = new Empresa();
            SqlConnection sqlConnection = new SqlConnection(conexionString);

            sql = $"select baseDatosEmpresa, nombreEmpresa, claveEmpresa from [CSI_Servicio].[dbo].CSI_RutaMasPedidos;";

            try
            {
                SqlCommand command = new SqlCommand(sql, sqlConnection);
                sqlConnection.Open();

                SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    empresa.BaseDeDatos = Convert.ToString(reader["baseDatosEmpresa"]);
                    empresa.Nombre = Convert.ToString(reader["nombreEmpresa"]);
                    empresa.Clave = Convert.ToString(reader["claveEmpresa"]);
                }
            }
            catch (Exception e)
            {

            }
            finally
            {
                sqlConnection.Close();
            }

            return Task.FromResult(empresa);
        }

        /// <summary>
        /// Empties both stock tables; the next actualizarExistenciaLocal rebuilds them and the
        /// MERGE then inserts every row with editado 1, so all stock is sent again.
        /// </summary>
        private Task DeleteExistenciaEspejo()
        {
            string query = $@"
                delete from CSI_Existencia_ADME;
                delete from CSI_ExistenciaEspejo_ADME;";

            SqlConnection sqlConnection = new SqlConnection(conexionString);

            try
            {
                using (SqlCommand command = new SqlCommand(query, sqlConnection))
                {
                    command.CommandTimeout = 0;
                    sqlConnection.Open();

                    command.ExecuteNonQuery();
                }
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "DeleteExistenciaEspejo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                sqlConnection.Close();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// versionValida switches all six menu items together, and the early return keeps the
        /// enable block from running after the disable block.
        /// </summary>
        private void HabilitarPorVersion()
        {
            if (!Settings.Default.versionValida)
            {
                _pedidosToolStripMenuItem.Enabled = false;
                _historicoToolStripMenuItem.Enabled = false;
                _sincronizarToolStripMenuItem.Enabled = false;
                _liberarSeriesToolStripMenuItem.Enabled = false;
                _configuraciónToolStripMenuItem1.Enabled = false;
                _preciosPorVolumenToolStripMenuItem.Enabled = false;
                return;
            };

            _pedidosToolStripMenuItem.Enabled = true;
            _historicoToolStripMenuItem.Enabled = true;
            _sincronizarToolStripMenuItem.Enabled = true;
            _liberarSeriesToolStripMenuItem.Enabled = true;
            _configuraciónToolStripMenuItem1.Enabled = true;
            _preciosPorVolumenToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Posts name, RFC, key, system version and precios_iva (1 or 0 from admParametros) to the
        /// service. It then writes the same data locally through InsertEmpresa whether or not the
        /// post succeeded.
        /// </summary>
        public Task PostCompany(string nombre, string rfc, string clave)
        {
            var client = new RestClient(API.POST_STORE_EMPRESAS);
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            var param = new
            {
                nombre = nombre,
                rfc = rfc,
                clave_empresa = clave,
                version = fGlobal.VERSION_SYSTEM,
                precios_iva = (usaPreciosConIVA() ? 1 : 0)
            };

            request.AddJsonBody(param);

            var response = client.Execute(request);

            InsertEmpresa(nombre, rfc, clave, fGlobal.VERSION_SYSTEM);

            return Task.CompletedTask;
        }

        /// <summary>
        /// Convert.ToBoolean maps a stored 1 to true and 0 to false, and a null scalar from an
        /// empty table to false. An error also leaves false after logging.
        /// </summary>
        private bool usaPreciosConIVA()
        {
            bool usa = false;
            sql = "select CPRECIOSCONIVA from admParametros";
            using (SqlConnection cn = new SqlConnection(conexionString))
            {
                SqlCommand cmd = new SqlCommand(sql, cn);
                try
                {
                    cn.Open();
                    usa = Convert.ToBoolean(cmd.ExecuteScalar());
                }
                catch (Exception ex)
                {
                    configuracion.guardarError(ex.Message);
                    configuracion.guardarError(sql);
                    MessageBox.Show("Ocurrio un error: " + ex.Message, "Error usaPreciosConIVA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    cn.Close();
                }
            }

            return usa;
        }

        //Query para crear tablas en el Web Service
        private async Task CrearTablasWebServices()
        {
            string clave = Settings.Default.claveEmpresa;

            // The last three ALTERs add columns that the CREATE statements above already define,
            // so they only change tables created before those columns existed. No response is
            // read, so an error from one statement does not stop the rest.
            List<string> sql = new List<string>
            {
                //Tablas CSI por sincronización
                @"CREATE TABLE  IF NOT EXISTS `agentes_" + clave + @"` (
                        `idAgente` bigint(20) unsigned NOT NULL AUTO_INCREMENT,
                        `codigo` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `nombre` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `estatus` int(11) NOT NULL,
                        `ultActualizacion` datetime NOT NULL,
                        `created_at` timestamp NULL DEFAULT NULL,
                        `updated_at` timestamp NULL DEFAULT NULL,
                        PRIMARY KEY(`idAgente`));"
                ,@" CREATE TABLE IF NOT EXISTS `clientes_" + clave + @"`(
                        `idCliente` bigint(20) unsigned NOT NULL,
                        `codigo` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `nombre` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `estatus` int(11) NOT NULL,
                        `listaPrecios` int(11) NOT NULL,
                        `saldoActual` DECIMAL(18,6) NOT NULL DEFAULT '0',
                        `created_at` timestamp NULL DEFAULT NULL,
                        `updated_at` timestamp NULL DEFAULT NULL,
                        PRIMARY KEY(`idCliente`));"
                ,@"CREATE TABLE IF NOT EXISTS `conversion_unidades_" + clave + @"`(
                        `idConversion` bigint(20) unsigned NOT NULL AUTO_INCREMENT,
                        `idUnidad1` int(11) NOT NULL,
                        `idUnidad2` int(11) NOT NULL,
                        `factorConversion` decimal(18,6) NOT NULL,
                        `created_at` timestamp NULL DEFAULT NULL,
                        `updated_at` timestamp NULL DEFAULT NULL,
                        PRIMARY KEY(`idConversion`));"
                ,@"CREATE TABLE IF NOT EXISTS `listas_precios_" + clave + @"`(
                        `idLista` int(11) NOT NULL,
                        `nombre` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `created_at` timestamp NULL DEFAULT NULL,
                        `updated_at` timestamp NULL DEFAULT NULL);"
                ,@"CREATE TABLE IF NOT EXISTS `movimientos_" + clave + @"`(
                        `idMovimiento` int(11) NOT NULL,
                        `idPedido` int(11) NOT NULL,
                        `idAgente` int(11) NOT NULL,
                        `serie` varchar(3) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `folio` int(11) NOT NULL,
                        `idProducto` int(11) NOT NULL,
                        `precio` decimal(18,4) NOT NULL,
                        `cantidad` decimal(18,4) NOT NULL,
                        `idUnidad` int(11) NOT NULL,
                        `total` decimal(18,4) NOT NULL,
                        `promocion` int(11) NOT NULL,
                        `clista` int(11) NOT NULL,
                        `precioNeto` decimal(18,4) NOT NULL,
                        `created_at` timestamp NULL DEFAULT NULL,
                        `updated_at` timestamp NULL DEFAULT NULL,
                        `almacen` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL);"
                ,@"CREATE TABLE IF NOT EXISTS `pedidos_" + clave + @"`(
                        `idPedido` int(11) NOT NULL,
                        `idAgente` int(11) NOT NULL,
                        `idCliente` int(11) NOT NULL,
                        `referencia` varchar(100) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `fecha` datetime NOT NULL,
                        `total` decimal(18,4) NOT NULL,
                        `contado` int(11) NOT NULL,
                        `facturado` int(11) NOT NULL,
                        `montoFactura` decimal(18,4) NOT NULL,
                        `descargado` int(11) NOT NULL,
                        `serie` varchar(3) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `folio` int(11) NOT NULL,
                        `created_at` timestamp NULL DEFAULT NULL,
                        `updated_at` timestamp NULL DEFAULT NULL);"
                ,@"CREATE TABLE IF NOT EXISTS `productos_" + clave + @"`(
                        `idProducto` bigint(20) unsigned NOT NULL AUTO_INCREMENT,
                        `codigo` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `nombre` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `unidadBase` int(11) NOT NULL,
                        `precio1` decimal(18,4) NOT NULL,
                        `precio2` decimal(18,4) NOT NULL,
                        `precio3` decimal(18,4) NOT NULL,
                        `precio4` decimal(18,4) NOT NULL,
                        `precio5` decimal(18,4) NOT NULL,
                        `precio6` decimal(18,4) NOT NULL,
                        `precio7` decimal(18,4) NOT NULL,
                        `precio8` decimal(18,4) NOT NULL,
                        `precio9` decimal(18,4) NOT NULL,
                        `precio10` decimal(18,4) NOT NULL,
                        `promocion` decimal(18,4) NOT NULL,
                        `impuesto1` decimal(8,4) NOT NULL,
                        `impuesto2` decimal(8,4) NOT NULL,
                        `impuesto3` decimal(8,4) NOT NULL,
                        `parametros` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `estatus` int(11) NOT NULL,
                        `ultActualizacion` datetime NOT NULL,
                        PRIMARY KEY(`idProducto`));"
                ,@"CREATE TABLE IF NOT EXISTS `unidades_" + clave + @"`(
                        `idUnidad` bigint(20) unsigned NOT NULL,
                        `nombre` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `abreviatura` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `created_at` timestamp NULL DEFAULT NULL,
                        `updated_at` timestamp NULL DEFAULT NULL,
                        PRIMARY KEY(`idUnidad`));"
                ,@"CREATE TABLE IF NOT EXISTS `rangoPrecio_" + clave + @"`(
                        `id_cotizacion` bigint(20) unsigned NOT NULL,
                        `idProducto` bigint(20) unsigned NOT NULL,
                        `lista` tinyint NOT NULL,
                        `minimo` decimal(10,3) NOT NULL,
                        `maximo` decimal(10,3) NOT NULL);"
                ,@"CREATE TABLE IF NOT EXISTS `existenciaProductos_" + clave + @"`(
                        `idProducto` bigint(20) unsigned NOT NULL,
                        `codigo` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `nombre` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `existencia` decimal(19,4) NOT NULL,
                        `ultActualizacion` datetime NOT NULL,
                        `almacen` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL);"
                ,@"CREATE TABLE IF NOT EXISTS `series_" + clave + @"`(
                        `serie` varchar(3) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `codAgente` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `agente` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `escritorio` tinyint(1) NOT NULL DEFAULT 0,
                        `movil` tinyint(1) NOT NULL DEFAULT 0,
                        `ultActualizacion` datetime NOT NULL);"
                ,@"CREATE TABLE IF NOT EXISTS `almacenes_" + clave + @"`(
                        `idAlmacen` bigint(20) unsigned NOT NULL,
                        `codAlmacen` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `nomAlmacen` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `ultActualizacion` datetime NOT NULL);"
                ,@"alter table `existenciaProductos_" + clave + @"`
                        add `almacen` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL;"
                ,@"alter table `movimientos_" + clave + @"`
                        add `almacen` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL;"
                ,@"ALTER TABLE `clientes_" + clave + @"` 
                        ADD `saldoActual` DECIMAL(18,6) NOT NULL DEFAULT '0' AFTER `listaPrecios`;"
            };

            await Task.Run(() =>
            {
                // One request per statement, in list order, so every CREATE reaches the server
                // before the ALTERs that depend on its table.
                for (int i = 0; i < sql.Count; i++)
                {
                    var client = new RestClient(API.POST_STORE_TABLAS);
                    client.Timeout = -1;
                    var request = new RestRequest(Method.POST);
                    request.AddParameter("insertQuery", sql[i]);
                    client.Execute(request);
                }
            });
        }

        /// <summary>
        /// Inserts the first parameters row or updates every existing one with name, RFC and key.
        /// Only after the database write succeeds does it copy key, RFC and version into Settings
        /// and save them.
        /// </summary>
        internal bool InsertEmpresa(string nombre, string rfc, string clave, int version)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection sqlcon = new SqlConnection(conexionString);

            try
            {
                sql = $@"IF NOT EXISTS (SELECT * FROM CSI_Parametros_ADME)
                        BEGIN	
	                        INSERT INTO CSI_Parametros_ADME (nombreEmpresa, rfcEmpresa, claveEmpresa)
	                        VALUES (@nombre,@rfc,@clave)
                        END
                        ELSE BEGIN
            	            update CSI_Parametros_ADME set
            	            nombreEmpresa = @nombre, rfcEmpresa = @rfc, claveEmpresa = @clave
                        END";

                sqlcon.Open();
                da.InsertCommand = new SqlCommand(sql, sqlcon);
                da.InsertCommand.Parameters.AddWithValue("@nombre", nombre ?? "");
                da.InsertCommand.Parameters.AddWithValue("@rfc", rfc ?? "");
                da.InsertCommand.Parameters.AddWithValue("@clave", clave ?? "");
                da.InsertCommand.ExecuteNonQuery();
                sqlcon.Close();

                Properties.Settings.Default.claveEmpresa = clave;
                Properties.Settings.Default.rfcEmpresa = rfc;
                Properties.Settings.Default.versionSystem = version;
                Properties.Settings.Default.Save();
            }
            catch (Exception e)
            {
                sqlcon.Close();

                MessageBox.Show("Error: " + e.Message, "Error insertUpdateEmpresa", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the key from the first parameters row, or "" when there are no rows or an error
        /// occurs. Convert.ToString turns a DBNull key into "".
        /// </summary>
        public Task<string> ObtenerClaveEmpresa()
        {
            string clave = string.Empty;
            //Abrir una conexion con SQl server
            SqlConnection sqlConnection = new SqlConnection(conexionString);

            string sqlQuery = $"SELECT claveEmpresa FROM CSI_Parametros_ADME; ";

            try
            {
                sqlConnection.Open();

                SqlCommand command = new SqlCommand(sqlQuery, sqlConnection);
                SqlDataReader reader = command.ExecuteReader();

                if (reader.Read())
                {
                    clave = Convert.ToString(reader["claveEmpresa"]);
                }
            }
            catch (Exception e)
            {

            }
            finally
            {
                sqlConnection.Close();
            }

            return Task.FromResult(clave);
        }

        /// <summary>
        /// Loads the current Windows user's configuration row into Settings, together with the
        /// concept's default series and the agent id, plus the download responsible from the
        /// parameters. With no row, the string settings and CrearConsignas are cleared instead;
        /// UsuarioDescarga and NoCopias keep their previous values.
        /// </summary>
        public void cargarSettings()
        {
            DataTable configuraciones = obtenerConfiguraciones(Environment.UserName);
            DataTable descargaAutomatica = ObtenerParamDescargaAutomatica();

            if (configuraciones.Rows.Count > 0)
            {
                Settings.Default.impresora = configuraciones.Rows[0]["Impresora"].ToString();
                Settings.Default.codAgente = configuraciones.Rows[0]["Agente"].ToString();
                Settings.Default.idAgente = configuraciones.Rows[0]["CIDAGENTE"].ToString();
                Settings.Default.SerieAgente = configuraciones.Rows[0]["SerieAgente"].ToString();
                Settings.Default.codRemision = configuraciones.Rows[0]["Remision"].ToString();
                Settings.Default.codClientePublico = configuraciones.Rows[0]["Cliente"].ToString();
                Settings.Default.codigoAlmacen = configuraciones.Rows[0]["Almacen"].ToString();
                Settings.Default.codConceptoCons = configuraciones.Rows[0]["Consignacion"].ToString();
                Settings.Default.codProveedor = configuraciones.Rows[0]["Proveedor"].ToString();
                Settings.Default.serieRemision = configuraciones.Rows[0]["CSERIEPOROMISION"].ToString();
                Settings.Default.UsuarioDescarga = descargaAutomatica.Rows.Count > 0 ? descargaAutomatica.Rows[0]["responsableDeDescarga"].ToString() : "";
                // The bit column prints "False" or "True", or "" for DBNull. Both "False" and ""
                // give false, and any other text gives true.
                Settings.Default.CrearConsignas = (configuraciones.Rows[0]["crearConsigna"].ToString() == "False" || configuraciones.Rows[0]["crearConsigna"].ToString() == "" ? 0 : 1) == 0 ? false : true;
                // An empty value defaults to 1 copy; for example, "3" gives 3.
                Settings.Default.NoCopias = Convert.ToInt32(configuraciones.Rows[0]["noCopias"].ToString() == "" ? "1" : configuraciones.Rows[0]["noCopias"].ToString());
                Settings.Default.Save();
            }
            else
            {
                Settings.Default.impresora = Settings.Default.codAgente = Settings.Default.idAgente = Settings.Default.SerieAgente = Settings.Default.codRemision = Settings.Default.codClientePublico = "";
                Settings.Default.codigoAlmacen = Settings.Default.codConceptoCons = Settings.Default.codProveedor = Settings.Default.serieRemision = "";
                Settings.Default.CrearConsignas = false;
                Settings.Default.Save();
            }
        }

        //Query obtener configuraciones de la base de datos
        private DataTable obtenerConfiguraciones(string Usuario)
        {
            DataTable reImpresion = new DataTable();
            try
            {
                sql = $@"select conc.CSERIEPOROMISION, age.CIDAGENTE, conf.* from csi_configuraciones_adme conf 
                        inner join admConceptos conc on conf.Remision = conc.CCODIGOCONCEPTO
                        inner join admAgentes age on age.CCODIGOAGENTE = conf.Agente
                        WHERE USUARIO = @Usuario; ";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                da.SelectCommand.Parameters.AddWithValue("@Usuario", Usuario ?? "");
                da.Fill(reImpresion);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error:" + ex.Message, "Error obtenerConfiguraciones", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return reImpresion;
        }


        /***********************************************************/
        /*    HOILO PARA ENVIAR EXISTENCIAS A SERVICIO       
         * */
        /***********************************************************/
        // existencias
        public async void enviarExistencias()
        {
            int limite = 0;
            StringBuilder insert = new StringBuilder();
            StringBuilder deleteProductos = new StringBuilder();
            await Task.Run(() =>
            {
                bool bandera;
                string producto;
                string param;
                List<Almacenes> almacenes = new Almacenes().getAlmacenes();
                // se agrega un almacen con el código 0 para hacer el recorrido de productos sin movimientos
                almacenes.Add(new Almacenes { IdAlmacenes = 0, Codigo = "0", Nombre = "0", UltimaModificacion = DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss") });
                for(int i=0; i < almacenes.Count;i++)
                {
                    bandera = true;
                    producto = "";
                    param = almacenes[i].Codigo;
                    // The loop ends when a page comes back empty. Each next page starts after the
                    // last code read, so every pass moves forward.
                    while (bandera)
                    {
                        DataTable datos = obtenerExistencias(producto, param);
                        List<int> ids = new List<int>(datos.Rows.Count);
                        //recorremos los registros obtenidos con 
                        if (datos.Rows.Count != 0)
                        {
                            foreach (DataRow dt in datos.Rows)
                            {
                                ids.Add((int)dt["idProducto"]);
                                // limite 0 starts "insert into existenciaProductos_<clave> values
                                // (...)", and later rows append " ,(...)", so each page becomes
                                // one multi-row INSERT.
                                if (limite == 0)
                                {
                                    // Text is escaped for the service's SQL: backslashes are
                                    // doubled, a single quote becomes an escaped double quote and
                                    // & is removed. For example, O'Brien becomes O\"Brien and A\B
                                    // becomes A\\B. Existence is inserted unquoted, and the
                                    // timestamp is the current time.
                                    insert.Append($"insert into existenciaProductos_" +
                                        Settings.Default.claveEmpresa + $" values ({dt["idProducto"]}, '{dt["codigo"].ToString().Replace("\\", "\\\\").Replace('\'', '\"').Replace("\"", "\\\"").Replace("&", "")}', '{dt["nombre"].ToString().Replace("\\", "\\\\").Replace('\'', '\"').Replace("\"", "\\\"").Replace("&", "")}', {dt["existencia"]}, '{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}', '{dt["almacen"].ToString().Replace("\\", "\\\\").Replace('\'', '\"').Replace("\"", "\\\"").Replace("&", "")}')");
                                }
                                else
                                {
                                    insert.Append($" ,({dt["idProducto"]}, '{dt["codigo"].ToString().Replace("\\", "\\\\").Replace('\'', '\"').Replace("\"", "\\\"").Replace("&", "")}', '{dt["nombre"].ToString().Replace("\\", "\\\\").Replace('\'', '\"').Replace("\"", "\\\"").Replace("&", "")}', {dt["existencia"]}, '{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}', '{dt["almacen"].ToString().Replace("\\", "\\\\").Replace('\'', '\"').Replace("\"", "\\\"").Replace("&", "")}')");
                                }

                                limite++;
                            }

                            // Example: ids 4, 9 and 12 give "(4,9,12)". This branch runs only when
                            // the page has rows, so the list is never empty here.
                            string uriIds = ids.Count > 0 ? "(" + String.Join(",", ids) + ")" : "";

                            // The delete also removes rows with almacen '0', so placeholder rows
                            // for a product are replaced when its warehouse rows are sent.
                            deleteProductos.Append($"delete from existenciaProductos_{Properties.Settings.Default.claveEmpresa} where idProducto in {uriIds} and (almacen = '{param.Replace("\\", "\\\\").Replace('\'', '\"').Replace("\"", "\\\"").Replace("&", "")}' or almacen = '0');");

                            // The last code of the page becomes the lower bound of the next query,
                            // and limite resets so the next page begins a new INSERT.
                            producto = datos.Rows[datos.Rows.Count - 1]["codigo"].ToString();
                            limite = 0;

                            //Borramos datos para evitar duplicidad 
                            //Delete existencia productos
                            var clientDelete = new RestClient(API.URL_BASE);
                            // The delete is posted before the insert for each page, so the
                            // service's rows for those products are replaced rather than
                            // duplicated.
                            var requestDelete = new RestRequest("productos");
                            requestDelete.AddParameter("insertQuery", deleteProductos.ToString());
                            Console.WriteLine(clientDelete.Post(requestDelete).Content);
                            deleteProductos.Clear();

                            //Insert existencia productos
                            var clientInsert = new RestClient(API.URL_BASE);
                            // The insert text holds only this page's rows because both builders
                            // are cleared after being sent.
                            var requestInsert = new RestRequest("productos");
                            requestInsert.AddParameter("insertQuery", insert.ToString());
                            Console.WriteLine(clientInsert.Post(requestInsert).Content);
                            insert.Clear();
                        }
                        else
                        {
                            bandera = false;
                        }
                    }
                }

                // Called once after every warehouse has been paged, so rows flagged while the
                // pages were running are also reset to 0.
                editadoCero();
            });
        }

        /// <summary>
        /// Resets editado on the whole mirror table. A CommandTimeout of 0 means the update waits
        /// without limit, and errors are only logged.
        /// </summary>
        private void editadoCero()
        {
            Console.WriteLine("Terminó");
            SqlConnection cn = new SqlConnection(conexionString);
            try
            {
                sql = $"update CSI_ExistenciaEspejo_ADME set editado = '0';";
                cn.Open();
                SqlCommand cmd = new SqlCommand(sql, cn);
                cmd.CommandTimeout = 0;
                cmd.ExecuteNonQuery();
                cn.Close();
            }
            catch (Exception ex)
            {
                cn.Close();
                configuracion.guardarError(sql);
                configuracion.guardarError(ex.ToString());
            }
        }


        /// <summary>
        /// Rebuilds CSI_Existencia_ADME and then merges it into the mirror. The result reflects
        /// only whether the rebuild inserted rows; the merge's result is not read.
        /// </summary>
        public async Task<bool> actualizarExistenciaLocal()
        {
            if (await guardarExistencias())
            {
                await mergeConExistenciasEspejo();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes mirror rows in warehouses '0' and '999', then merges. Rows matched by product
        /// and warehouse with a different stock are updated and flagged editado 1, and rows missing
        /// from the mirror are inserted flagged 1. Because the source always rebuilds the '0' rows,
        /// products without movements are flagged again on each run. The method contains no await,
        /// so it finishes before returning.
        /// </summary>
        private async Task<Boolean> mergeConExistenciasEspejo()
        {
            SqlConnection cn = new SqlConnection(conexionString);
            try
            {
                sql = " Delete from CSI_ExistenciaEspejo_ADME where almacen = '0' or almacen = '999';" +
                    @"MERGE CSI_ExistenciaEspejo_ADME AS TARGET
                        USING CSI_Existencia_ADME AS SOURCE
                        on target.idProducto = source.idProducto and target.almacen = source.almacen
                        when matched and target.existencia <> source.existencia
							and target.almacen = source.almacen then
	                        update set target.existencia = source.existencia, 
	                        target.ultActualizacion = source.ultActualizacion,
	                        target.editado = '1'
                        when not matched by target then
	                        insert (idProducto, codigo, nombre, existencia,
	                        ultActualizacion, editado,almacen)
	                        values (source.idProducto, source.codigo, source.nombre,
	                        source.existencia, source.ultActualizacion, '1', source.almacen);";
                cn.Open();
                SqlCommand cmd = new SqlCommand(sql, cn);
                cmd.CommandTimeout = 0;
                int ejecutar = cmd.ExecuteNonQuery();
                cn.Close();
                // ExecuteNonQuery counts rows touched by the delete and the MERGE together, so
                // deleted '0' rows alone make this true.
                return ejecutar > 0;
            }
            catch (Exception ex)
            {
                cn.Close();
                configuracion.guardarError(sql);
                configuracion.guardarError(ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// For each warehouse it deletes that warehouse's rows and the '0'/'999' rows, then inserts
        /// fresh stock. If either sales table is missing, stock comes from the company movements
        /// alone; otherwise pending sales (estatus 1 or 2 with id_comercial 0) are subtracted. Both
        /// branches add every active type-1 product without movements as warehouse '0' with stock
        /// 0. The first failure returns false.
        /// </summary>
        public async Task<Boolean> guardarExistencias()
        {
            // Day, month and year in that order match the style 103 used by every CONVERT in the
            // query.
            string fecha = DateTime.Now.ToString("dd/MM/yyyy");
            List<Almacenes> almacenes = new Almacenes().getAlmacenes();
            Boolean res = false;
            for (int i = 0; i < almacenes.Count; i++)
            {
                SqlConnection cn2 = new SqlConnection(conexionString);
                try
                {
                    // In the second branch, stock is today's movements plus earlier movements
                    // minus pending sales before today and pending sales of today. Example: 20
                    // units in before today and 5 out today give 15, and 3 pending units give 12.
                    sql = $@"DELETE FROM CSI_Existencia_ADME where almacen = @almacen or almacen = '0' or almacen = '999';
                        IF ((NOT EXISTS(select* from sysobjects where name= 'CSI_Movimiento_PC' and xtype = 'U'))
	                        or (NOT EXISTS(select* from sysobjects where name= 'CSI_venta_PC' and xtype = 'U')))
                        begin
	                        insert into CSI_Existencia_ADME select prd.CIDPRODUCTO,prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO,
	                        SUM(CASE M.CAFECTAEXISTENCIA WHEN 1 THEN M.CUNIDADES WHEN 2 THEN (M.CUNIDADES * (-1)) ELSE 0 END) existencia,
	                        GETDATE() ultActualizacion,(alm.CCODIGOALMACEN) almacen
                            from admProductos prd 
	                        inner join admMovimientos m on m.CIDPRODUCTO = prd.CIDPRODUCTO AND M.CAFECTADOINVENTARIO != 0 AND M.CFECHA <= CONVERT(datetime,'{fecha}',103)  
	                        inner join admAlmacenes alm on alm.CIDALMACEN = m.CIDALMACEN
	                        where prd.CTIPOPRODUCTO = '1'
		                        and prd.CSTATUSPRODUCTO = '1'
		                        and alm.CCODIGOALMACEN = @almacen
	                        group by prd.CIDPRODUCTO, prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO, alm.CCODIGOALMACEN
	                        union 
	                        select prd.CIDPRODUCTO,prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO, 0 as 'existencia', GETDATE() ultActualizacion, 0 as 'almacen' from admProductos prd 
	                        where prd.CTIPOPRODUCTO = 1 and prd.CSTATUSPRODUCTO = 1
		                        and not exists(select null from admMovimientos m where m.CIDPRODUCTO = prd.CIDPRODUCTO)
	                        group by prd.CIDPRODUCTO, prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO
	                        order by prd.CIDPRODUCTO
                        end
                        else
                        begin
	                        insert into CSI_Existencia_ADME select prd.CIDPRODUCTO,prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO,
	                        SUM(CASE WHEN M.CAFECTAEXISTENCIA = 1 AND M.CFECHA >= convert(datetime,'{fecha}',103) AND M.CFECHA <= convert(datetime,'{fecha}',103) 
		                        THEN M.CUNIDADES 
		                        WHEN M.CAFECTAEXISTENCIA = 2 AND M.CFECHA >= convert(datetime,'{fecha}',103) AND M.CFECHA <= convert(datetime,'{fecha}',103) 
		                        THEN (M.CUNIDADES * (-1)) ELSE 0 END) -
			                        (select isnull(sum(mov.cantidad),0)
			                        from CSI_Movimiento_PC mov
			                        inner join CSI_venta_PC ven on mov.id_venta = ven.id_venta
			                        inner join admAlmacenes alm on ven.CIDALMACEN = alm.CIDALMACEN
			                        where ven.estatus in (1,2) and ven.id_comercial = 0
				                        and ven.fecha < convert(datetime,'{fecha}',103)
				                        and mov.id_pro = prd.CIDPRODUCTO and alm.CCODIGOALMACEN = @almacen)+
	                        SUM(CASE WHEN M.CAFECTAEXISTENCIA = 1 AND M.CFECHA < convert(datetime,'{fecha}',103) THEN M.CUNIDADES 
		                        WHEN M.CAFECTAEXISTENCIA = 2 AND M.CFECHA < convert(datetime,'{fecha}',103) THEN (M.CUNIDADES * (-1)) ELSE 0 END) - 
		                        (select isnull(sum(mov.cantidad),0)
		                        from CSI_Movimiento_PC mov
		                        inner join CSI_venta_PC ven on mov.id_venta = ven.id_venta 
		                        inner join admAlmacenes alm on ven.CIDALMACEN = alm.CIDALMACEN
		                        where ven.estatus in (1,2) and ven.id_comercial = 0
			                        and ven.fecha >= convert(datetime,'{fecha}',103) and ven.fecha <= convert(datetime,'{fecha}',103)
			                        and mov.id_pro = prd.CIDPRODUCTO and alm.CCODIGOALMACEN = @almacen) existencia,
                            GETDATE() ultActualizacion, (alm.CCODIGOALMACEN) almacen
	                        from admProductos prd 
	                        left join admMovimientos m on m.CIDPRODUCTO = prd.CIDPRODUCTO AND M.CAFECTADOINVENTARIO != 0 
                            inner join admAlmacenes alm on alm.CIDALMACEN = m.CIDALMACEN
	                        where prd.CTIPOPRODUCTO = '1' 
		                        and prd.CSTATUSPRODUCTO = '1'
		                        and alm.CCODIGOALMACEN = @almacen
	                        group by prd.CIDPRODUCTO, prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO, alm.CCODIGOALMACEN
	                        union 
	                        select prd.CIDPRODUCTO,prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO, 0 as 'existencia', GETDATE() ultActualizacion, 0 as 'almacen' from admProductos prd 
	                        where prd.CTIPOPRODUCTO = 1 and prd.CSTATUSPRODUCTO = 1
		                        and not exists(select null from admMovimientos m where m.CIDPRODUCTO = prd.CIDPRODUCTO)
	                        group by prd.CIDPRODUCTO, prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO
	                        order by prd.CIDPRODUCTO
                        end";



                    cn2.Open();
                    SqlCommand cmd = new SqlCommand(sql,cn2);
                    cmd.Parameters.AddWithValue("@almacen", almacenes[i].Codigo ?? "");
                    cmd.CommandTimeout = 0;
                    int eje = cmd.ExecuteNonQuery();
                    cn2.Close();
                    // Once any warehouse pass touches rows, res stays true for the remaining
                    // passes.
                    if (!res)
                    {
                        res = eje > 0;
                    }
                }
                catch (Exception ex)
                {
                    cn2.Close();
                    configuracion.guardarError(sql);
                    configuracion.guardarError(ex.ToString());
                    return false;
                }
            }
            return res;
        }

        //Verificamos si la sincronizacion esta activa
        private Task<bool> sincronizacionActiva()
        {
            sql = "select isnull(sincronizando, 0) as sincronizando from CSI_Parametros_ADME;";

            SqlConnection cn = new SqlConnection(conexionString);
            SqlCommand cmd = new SqlCommand(sql, cn);

            try
            {
                cn.Open();

                var result = Convert.ToBoolean(cmd.ExecuteScalar());

                cn.Close();

                return Task.FromResult(result);
            }
            catch (Exception ex)
            {
                cn.Close();
                configuracion.guardarError(ex.ToString());
                configuracion.guardarError(sql);
            }

            return Task.FromResult(true);
        }

        //Activamos sincronizacion
        public void sincronizando(bool sincronizando)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlConnection cn = new SqlConnection(conexionString);

            try
            {
                sql = $@"IF EXISTS (SELECT * FROM CSI_Parametros_ADME)
                        BEGIN	
	                        UPDATE CSI_Parametros_ADME SET sincronizando = '{(sincronizando ? "1" : "0")}'
                        END";

                cn.Open();
                da.InsertCommand = new SqlCommand(sql, cn);
                da.InsertCommand.ExecuteNonQuery();
                cn.Close();
            }
            catch (Exception e)
            {
                cn.Close();

                MessageBox.Show("Error: " + e.Message, "Error sincronizando", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        //Query actualización existencias
        public DataTable obtenerExistencias(string codProducto, string codAlmacen)
        {
            DataTable productos = new DataTable();
            try
            {
                sql = $@"select top 5000 * from CSI_ExistenciaEspejo_ADME
                    where codigo > @codigo
                    and editado = '1'
                    and almacen = @almacen 
                    order by codigo";
                SqlDataAdapter da = new SqlDataAdapter(sql, conexionString);
                // Typed VarChar parameters make the comparison use the column's collation order,
                // the same order as the ORDER BY, so the next page continues exactly where this
                // one ended.
                da.SelectCommand.Parameters.Add("@codigo", SqlDbType.VarChar).Value = codProducto ?? "";
                da.SelectCommand.Parameters.Add("@almacen", SqlDbType.VarChar).Value = codAlmacen ?? "";
                da.SelectCommand.CommandTimeout = 0;
                da.Fill(productos);
            }
            catch (Exception ex)
            {
                configuracion.guardarError(sql);
                configuracion.guardarError(ex.ToString());
            }
            return productos;
        }

        /// <summary>
        /// True only when an interface is up and a request to URL_CONEXION gets any response. Any
        /// exception, including a timeout, gives false; with no timeout set, WebRequest's default
        /// of 100 seconds applies.
        /// </summary>
        public bool netAvailable()
        {
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                var myRequest = WebRequest.Create(API.URL_CONEXION);

                try
                {
                    WebResponse myResponse = myRequest.GetResponse();
                    myResponse.Close();
                    return true;
                }
                catch (Exception e)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public bool configuracionCompleta()
        {
            // Checks each required setting in order and returns false at the first gap. When a
            // code no longer exists in the company tables, the setting is cleared and saved, so
            // the next call stops at the empty-value check. The company database name is compared
            // with the literal text "null".
            if (Settings.Default.empresaBd != "null")
            {
                if (String.IsNullOrEmpty(Settings.Default.impresora))
                {
                    return false;
                }
                if (String.IsNullOrEmpty(Settings.Default.codigoAlmacen))
                {
                    return false;
                }
                // A database error inside existeAlmacen also returns false, so a connection
                // problem clears the stored warehouse as well.
                if (!existeAlmacen(Settings.Default.codigoAlmacen))
                {
                    Settings.Default.codigoAlmacen = "";
                    Settings.Default.almacen = "";
                    Settings.Default.Save();
                    return false;
                }
                if (String.IsNullOrEmpty(Settings.Default.codAgente))
                {
                    return false;
                }
                if (!existeAgente(Settings.Default.codAgente))
                {
                    Settings.Default.codAgente = "";
                    Settings.Default.idAgente = "";
                    Settings.Default.Save();
                    return false;
                }
                if (String.IsNullOrEmpty(Settings.Default.idAgente) || Settings.Default.idAgente == "0")
                {
                    return false;
                }
                if (String.IsNullOrEmpty(Settings.Default.SerieAgente))
                {
                    return false;
                }
                if (String.IsNullOrEmpty(Settings.Default.codClientePublico))
                {
                    return false;
                }
                if (!existeCliente(Settings.Default.codClientePublico))
                {
                    Settings.Default.codClientePublico = "";
                    Settings.Default.Save();
                    return false;
                }
                // Supplier, consignment concept and their existence checks apply only when
                // consignments are enabled. The supplier code is looked up in admClientes, the
                // same table used for clients.
                if (Settings.Default.CrearConsignas)
                {
                    if (String.IsNullOrEmpty(Settings.Default.codProveedor))
                    {
                        return false;
                    }
                    if (!existeCliente(Settings.Default.codProveedor))
                    {
                        Settings.Default.codProveedor = "";
                        Settings.Default.Save();
                        return false;
                    }

                    if (String.IsNullOrEmpty(Settings.Default.codConceptoCons))
                    {
                        return false;
                    }
                    if (!existeConcepto(Settings.Default.codConceptoCons))
                    {
                        Settings.Default.codConceptoCons = "";
                        Settings.Default.Save();
                        return false;
                    }
                }
                if (String.IsNullOrEmpty(Settings.Default.codRemision))
                {
                    return false;
                }
                if (!existeConcepto(Settings.Default.codRemision))
                {
                    Settings.Default.codRemision = "";
                    Settings.Default.Save();
                    return false;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        //Verifica si el código de almacén existe
        private Boolean existeAlmacen(string codigoAlmacen)
        {
            sql = "select count(*) 'Count' from admAlmacenes where CCODIGOALMACEN = @codigo";

            SqlConnection cn = new SqlConnection(conexionString);
            SqlCommand cmd = new SqlCommand(sql, cn);
            cmd.Parameters.AddWithValue("@codigo", codigoAlmacen.Trim());

            try
            {
                cn.Open();
                int count = (int)cmd.ExecuteScalar();
                return (count > 0);
            }
            catch (Exception ex)
            {
                configuracion.guardarError(ex.ToString());
                configuracion.guardarError(sql);
                MessageBox.Show("Error: " + ex.Message, "Error existeAlmacen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                cn.Close();
            }
        }

        //Verifica si el código de agente existe
        private Boolean existeAgente(string codigoAgente)
        {
            sql = "select count(*) 'Count' from admAgentes where CCODIGOAGENTE = @codigo";

            SqlConnection cn = new SqlConnection(conexionString);
            SqlCommand cmd = new SqlCommand(sql, cn);
            cmd.Parameters.AddWithValue("@codigo", codigoAgente.Trim());

            try
            {
                cn.Open();
                int count = (int)cmd.ExecuteScalar();
                return (count > 0);
            }
            catch (Exception ex)
            {
                configuracion.guardarError(ex.ToString());
                configuracion.guardarError(sql);
                MessageBox.Show("Error: " + ex.Message, "Error existeAgente", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                cn.Close();
            }
        }

        //Verifica si el código de cliente existe
        private Boolean existeCliente(string codigoCliente)
        {
            sql = "select count(*) 'Count' from admClientes where CCODIGOCLIENTE = @codigo";

            SqlConnection cn = new SqlConnection(conexionString);
            SqlCommand cmd = new SqlCommand(sql, cn);
            cmd.Parameters.AddWithValue("@codigo", codigoCliente.Trim());

            try
            {
                cn.Open();
                int count = (int)cmd.ExecuteScalar();
                return (count > 0);
            }
            catch (Exception ex)
            {
                configuracion.guardarError(ex.ToString());
                configuracion.guardarError(sql);
                MessageBox.Show("Error: " + ex.Message, "Error existeCliente", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                cn.Close();
            }
        }

        //Verifica si el código del concepto existe
        private Boolean existeConcepto(string codigoConcepto)
        {
            sql = "select count(*) 'Count' from admConceptos where CCODIGOCONCEPTO = @codigo";

            SqlConnection cn = new SqlConnection(conexionString);
            SqlCommand cmd = new SqlCommand(sql, cn);
            cmd.Parameters.AddWithValue("@codigo", codigoConcepto.Trim());

            try
            {
                cn.Open();
                int count = (int)cmd.ExecuteScalar();
                return (count > 0);
            }
            catch (Exception ex)
            {
                configuracion.guardarError(ex.ToString());
                configuracion.guardarError(sql);
                MessageBox.Show("Error: " + ex.Message, "Error existeConcepto", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Returns the code of the warehouse linked to the concept through CIDALMASUM. With no
        /// matching row ExecuteScalar yields null, and the cast keeps it null; on a query error it
        /// returns "".
        /// </summary>
        public string getAlmacenConcepto(string codConcepto)
        {
            String almacenInventario = "";
            sql = "select a.CCODIGOALMACEN from admConceptos c inner join admAlmacenes a on a.CIDALMACEN = c.CIDALMASUM where CCODIGOCONCEPTO = @codConcepto";
            SqlConnection cn = new SqlConnection(conexionString);
            SqlCommand cmd = new SqlCommand(sql, cn);
            cmd.Parameters.AddWithValue("@codConcepto", codConcepto ?? "");

            try
            {
                cn.Open();
                almacenInventario = (string)cmd.ExecuteScalar();
                return almacenInventario;
            }
            catch (Exception ex)
            {
                configuracion.guardarError(ex.ToString());
                configuracion.guardarError(sql);
                MessageBox.Show("Error: " + ex.Message, "Error getAlmacenConcepto", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return almacenInventario;
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
