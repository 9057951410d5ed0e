/*
 * Reads and maintains company records in SQL Server databases and on a remote web API. Company
 * lists come from the general database named by json.baseDeDatos or from the CSI_Servicio
 * registry. Each listed company is then given its RFC and key, read from its own database.
 * Registration adds or deletes a CSI_Empresas_RPP row, and the web API methods check RFCs and
 * keys, generate an unused 10-character key, register the company and create its key-suffixed
 * tables. Most SQL methods record a failure through json.guardarError and rethrow an exception
 * carrying only the message.
 */
using System;
using System.Collections.Generic;
using Admin_pedidos.Data.Interfaces;
using Admin_pedidos.Core;
using System.Threading.Tasks;
using Admin_pedidos.modelo.Entities.Domain;
using System.Data;
using System.Data.SqlClient;
using Admin_pedidos.util;
using System.Net.Http;
using Newtonsoft.Json;
using System.Linq;
using System.Diagnostics;
using RestSharp;
using Newtonsoft.Json.Linq;

namespace Admin_pedidos.Data.Repositories
{
    /// <summary>
    /// Each method opens its own connection by passing a database name to GetConnection, so one
    /// instance serves the general list, the CSI_Servicio registry and any company's own database.
    /// Every public method returns a Task, but those built on Task.FromResult do their SQL or HTTP
    /// work before returning and hand back a task that is already complete.
    /// </summary>
    class CompanyRepository : RepositoryBase, ICompanyRepository
    {
        /// <summary>
        /// Used only by RegisterCompany, which sends the company database's UsePriceWithIva answer
        /// with the registration.
        /// </summary>
        private readonly IParametersRepository _parametersRepository;

        public CompanyRepository(IParametersRepository parametersRepository)
        {
            _parametersRepository = parametersRepository;
        }

        #region DATABASE QUERIES
        /// <summary>
        /// Reads CRFCEMPRESA from admParametros in the given database. The query runs before the
        /// method returns, and the result is wrapped in an already-completed task, so awaiting it
        /// never yields.
        /// </summary>
        private Task<string> RFC(string database)
        {
           string data = string.Empty;
           string sql = "select CRFCEMPRESA from admParametros";
           var conn = GetConnection(database);
           try
           {
               data = GetString(sql, conn);
           }
           catch (Exception ex)
           {
               // The SQL text and the message are recorded separately. Then a new Exception with
               // only the message is thrown, so callers see neither the original exception type
               // nor its stack trace.
               json.guardarError(sql);
               json.guardarError(ex.Message);
               throw new Exception(ex.Message);
           }
           return Task.FromResult(data);
        }

        /// <summary>
        /// Reads the company key from CSI_Parametros_ADME, a table that only exists once
        /// CreateTablesDB has run on that database.
        /// </summary>
        private Task<string> CompanyKey(string database)
        {
           string data = string.Empty;
           // The existence check makes a database without CSI_Parametros_ADME answer an empty
           // string instead of failing. The outer isnull covers a table with no rows, where the
           // subquery yields NULL. Example: a fresh company database gives '', and a prepared one
           // whose claveEmpresa is NULL also gives ''.
           string sql = @"
            if exists (SELECT null FROM sysobjects WHERE name = 'CSI_Parametros_ADME' AND xtype = 'U')
            	select isnull((select isnull(claveEmpresa,'') from CSI_Parametros_ADME), '')
            else 
            	select ''";
           var conn = GetConnection(database);
           try
           {
               // A null from GetString is turned into an empty string, so a successful call never
               // returns null.
               data = GetString(sql, conn) ?? string.Empty;
           }
           catch (Exception ex)
           {
               // Same recording and message-only rethrow as in RFC.
               json.guardarError(sql);
               json.guardarError(ex.Message);
               throw new Exception(ex.Message);
           }
           return Task.FromResult(data);
        }

        /// <summary>
        /// A company whose RFC or key can't be read keeps them empty and stays listed; the error is
        /// logged here, as the callers run this from an async lambda that nothing awaits.
        /// </summary>
        async private Task CompleteCompanyInfo(Empresa company)
        {
            // Both reads end in Task.FromResult, so each runs its query during the call itself.
            // The RFC query finishes before the key query starts, and WhenAll only combines two
            // finished tasks.
            try
            {
                var db = company.BaseDeDatos;
                var rfcTask = RFC(db);
                var companyKeyTask = CompanyKey(db);

                // Ejecuta las tareas de forma independiente para evitar el error "MARS" cuando se intenta ejecutar dos instrucciones a la vez.
                await Task.WhenAll(rfcTask, companyKeyTask);

                // Result doesn't block here, because WhenAll has already completed both tasks.
                company.RFC = rfcTask.Result;
                company.Clave = companyKeyTask.Result;
            }
            catch (Exception ex)
            {
                // The assignments come only after both reads succeed, so a failure in either
                // leaves both RFC and Clave unchanged. The company name in the message identifies
                // which database failed.
                json.guardarError("CompleteCompanyInfo " + company.Nombre + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Lists the companies from the general database, sorted by name, and fills in each one's
        /// RFC and key from its own database.
        /// </summary>
        public Task<List<Empresa>> GetAllCompanies()
        {
            var data = new List<Empresa>();
            // CIDEMPRESA > 1 leaves out ids 1 and below. Example: rows with ids 1, 2 and 5 give
            // only companies 2 and 5, ordered by CNOMBREEMPRESA.
            string sql = "select CIDEMPRESA, CNOMBREEMPRESA, CRUTADATOS from Empresas where CIDEMPRESA > 1 order by CNOMBREEMPRESA asc ";    
            var conn = GetConnection(json.baseDeDatos);
            try
            {
                // Se consultan las empresas.
                data = (GetList<modelo.Entities.Database.EmpresasDB>(sql, conn) ?? new List<modelo.Entities.Database.EmpresasDB>())
                        .ConvertAll(x => { return x.ToDomain(); });

                // Se consultan el RFC y la Clave para cada empresa.
                data.ForEach(async (company) =>
                {
                    // ForEach doesn't wait for async lambdas. Here, though, every await inside
                    // CompleteCompanyInfo meets an already-completed task, so each call runs to
                    // its end before ForEach moves on. By the time the list is returned, every
                    // company has been filled in, or left unchanged if its reads failed.
                    await CompleteCompanyInfo(company);
                });

            }
            catch (Exception ex)
            {
                // Only a failure of the list query itself reaches this catch. Per-company failures
                // are absorbed in CompleteCompanyInfo, so one unreadable company database doesn't
                // stop the listing.
                json.guardarError(sql);
                json.guardarError(ex.Message);
                throw new Exception(ex.Message);
            }
            return Task.FromResult(data);

        }

        /// <summary>
        /// Lists only the companies registered in CSI_Empresas_RPP of the CSI_Servicio database,
        /// then completes them the same way as GetAllCompanies.
        /// </summary>
        public Task<List<Empresa>> GetCompaniesForService()
        {
            var data = new List<Empresa>();
            // distinct collapses several registry rows for the same company into one result row.
            // The inner join drops registry ids with no matching company. Unlike GetAllCompanies,
            // there is no CIDEMPRESA filter here.
            string sql = @"
            select distinct e.CIDEMPRESA, e.CNOMBREEMPRESA, e.CRUTADATOS from CSI_Empresas_RPP ce
            inner join [CompacWAdmin].dbo.Empresas e on e.CIDEMPRESA = ce.idEmpresa order by e.CNOMBREEMPRESA asc ";
           
            var conn = GetConnection("CSI_Servicio");
            try
            {
                // Se consultan las empresas.
                data = (GetList<modelo.Entities.Database.EmpresasDB>(sql, conn) ?? new List<modelo.Entities.Database.EmpresasDB>())
                        .ConvertAll(x => { return x.ToDomain(); });

                // Se consultan el RFC y la Clave para cada empresa.
                data.ForEach(async (company) =>
                {
                    // Runs through to the end for each company before the list is returned, as in
                    // GetAllCompanies.
                    await CompleteCompanyInfo(company);
                });

            }
            catch (Exception ex)
            {
                // Failures of the registry query are recorded and rethrown with only the message.
                json.guardarError(sql);
                json.guardarError(ex.Message);
                throw new Exception(ex.Message);
            }
            return Task.FromResult(data);
        }

        /// <summary>
        /// Adds a company to the CSI_Empresas_RPP registry, keeping at most one row per idEmpresa.
        /// </summary>
        public Task<bool> AddCompanyToService(Empresa company)
        {
            bool success = false;
            // The not-exists guard makes the call repeatable: a second call for the same company
            // inserts nothing and still reports success. Example: two calls for id 7 give a count
            // of 1 and then 0, and both return true.
            string sql = @"
            declare @company_id int;
            set @company_id = @idEmpresa;
            if not exists (select null from CSI_Empresas_RPP where idEmpresa = @company_id)
            	insert into CSI_Empresas_RPP 
            	(idEmpresa, empresa, baseDatosEmpresa, claveEmpresa) 
            	values
            	(@company_id, @empresa, @baseDatosEmpresa, @claveEmpresa)";
            var conn = GetConnection("CSI_Servicio");
            try
            {
                // The connection is opened here and closed in finally on every path, including
                // when ExecuteNonQuery throws.
                conn.Open();
                var command = new SqlCommand(sql, conn);
                command.Parameters.AddWithValue("@idEmpresa", company.IdEmpresa);
                // A null name, database or key is stored as an empty string rather than sent as a
                // null parameter.
                command.Parameters.AddWithValue("@empresa", company.Nombre ?? string.Empty);
                command.Parameters.AddWithValue("@baseDatosEmpresa", company.BaseDeDatos ?? string.Empty);
                command.Parameters.AddWithValue("@claveEmpresa", company.Clave ?? string.Empty);
                // count is 1 when the row was inserted and 0 when the company was already
                // registered. Only the trace text depends on it.
                int count = command.ExecuteNonQuery();
                Trace.TraceInformation($"AddCompanyToService: {(count > 0 ? "Inserted" : "No affected")}");
                // success is set whenever the command runs, and every failure throws, so this
                // method never returns false.
                success = true;
            }
            catch (Exception ex)
            {
                json.guardarError(sql);
                json.guardarError(ex.Message);
                throw new Exception(ex.Message);
            }
            finally
            {
                conn.Close();
            }
            return Task.FromResult(success);
        }

        /// <summary>
        /// Removes every CSI_Empresas_RPP row carrying the company's id. Removing a company that
        /// isn't registered affects no rows and still returns true.
        /// </summary>
        public Task<bool> RemoveCompanyToService(Empresa company)
        {
            bool success = false;
            // Example: IdEmpresa 12 gives the statement delete from CSI_Empresas_RPP where
            // idEmpresa = 12.
            string sql = $"delete from CSI_Empresas_RPP where idEmpresa = {company.IdEmpresa}";
            var conn = GetConnection("CSI_Servicio");
            try
            {
                conn.Open();
                int count = new SqlCommand(sql, conn).ExecuteNonQuery();
                // As in AddCompanyToService, a count of 0 changes only the trace text, not the
                // result.
                Trace.TraceInformation($"RemoveCompanyToService: {(count > 0 ? "deleted" : "No affected")}");
                success = true;
            }
            catch (Exception ex)
            {
                json.guardarError(sql);
                json.guardarError(ex.Message);
                throw new Exception(ex.Message);
            }
            finally
            {
                // Closed on every path, as in AddCompanyToService.
                conn.Close();
            }
            return Task.FromResult(success);
        }

        /// <summary>
        /// Looks up companies with this RFC by appending it to the GET_SHOW_EMPRESAS URL. The
        /// request runs synchronously, and the returned task is already complete.
        /// </summary>
        public Task<bool> CompanyExistsOnWebservice(string rfc)
        {
            var client = new RestClient(API.GET_SHOW_EMPRESAS + rfc);
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            var response = client.Execute(request);
            // An empty JSON array means no match. Any other body, including one with several
            // entries, gives true.
            return Task.FromResult(response.Content != "[]");
        }

        /// <summary>
        /// Produces a 10-character key of uppercase letters and digits that
        /// CompanyKeyExistsOnWebservice doesn't report as taken.
        /// </summary>
        public async Task<string> GenerateKey()
        {
            var random = new Random();
            string key = string.Empty;
            do
            {
                // Repeat yields the 36-character alphabet ten times, and one random character is
                // taken from each copy, giving 36^10 possible keys. Example: indexes 0, 35 and 26
                // give 'A', '9' and '0'.
                key = new string(Enumerable.Repeat("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789", 10)
                  .Select(s => s[random.Next(s.Length)]).ToArray());
            } while (await CompanyKeyExistsOnWebservice(key));
            // The loop ends on the first key for which the check returns false. That check also
            // returns false for an unsuccessful response, so a failed request ends the loop with
            // the current key.
            return key;
        }
        #endregion
        #region WEB SERVICE QUERIES

        // Clave no en uso actualmente.
        public Task<bool> CompanyKeyExistsOnWebservice(string companyKey)
        {
            // Uses the same GET_SHOW_EMPRESAS endpoint as the RFC check, with the key appended
            // instead.
            var client = new RestClient(API.GET_SHOW_EMPRESAS + companyKey);
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            IRestResponse response = client.Execute(request);
            // Returns true only when the request succeeded and the body isn't exactly []. A failed
            // request therefore reads as a key not in use.
            return Task.FromResult(response.IsSuccessful && response.Content != "[]");
        }

        // Se registra una empresa en el webservice.
        public async Task RegisterCompany(Empresa company)
        {
            // Posts the company's name, RFC and key to POST_STORE_EMPRESAS, together with the
            // system version and the UsePriceWithIva answer for its database.
            var client = new RestClient(API.POST_STORE_EMPRESAS);
            client.Timeout = -1;
            var request = new RestRequest(Method.POST);
            // UsePriceWithIva is awaited while this object is built, so that database read
            // finishes before the request is sent. The property names become the JSON keys, so
            // renaming one changes what the web service receives.
            var model = new
            {
                Nombre = company.Nombre,
                RFC = company.RFC,
                Clave = company.Clave,
                SystemVersion = fGlobal.VERSION_SYSTEM,
                UsePriceWithIva = await _parametersRepository.UsePriceWithIva(company.BaseDeDatos)
            };
            request.AddJsonBody(model);
            IRestResponse response = client.Execute(request);
        }

        // Se actualizan datos de empresa.
        public Task UpdateCompanyInfo(Empresa company)
        {
            // Single quotes are doubled because the values are spliced into SQL string literals.
            // Example: the name Tienda's becomes 'Tienda''s' in the script. A null field
            // interpolates as nothing, so it is stored as an empty string.
            string nombre = company.Nombre?.Replace("'", "''");
            string rfc = company.RFC?.Replace("'", "''");
            string clave = company.Clave?.Replace("'", "''");
            // Keeps CSI_Parametros_ADME to one row: the first call inserts, and later calls update
            // every row with the same values. CompanyKey reads claveEmpresa back from here. That
            // column is varchar(10), which a GenerateKey key fills exactly.
            string sql = $@"
            IF NOT EXISTS (SELECT * FROM CSI_Parametros_ADME)
            BEGIN	
            	INSERT INTO CSI_Parametros_ADME (nombreEmpresa, rfcEmpresa, claveEmpresa)
            	VALUES ('{nombre}','{rfc}','{clave}')
            END
            ELSE BEGIN
            	update CSI_Parametros_ADME set
            	nombreEmpresa = '{nombre}', rfcEmpresa = '{rfc}', claveEmpresa = '{clave}'
            END";
            // Runs against the company's own database. The script needs CSI_Parametros_ADME to
            // exist there, which CreateTablesDB provides.
            var conn = GetConnection(company.BaseDeDatos);
            ExecuteQuery(sql, conn, "UpdateCompanyInfo");
            return Task.CompletedTask;
        }

        public Task CreateTablesDB(string database)
        {
            // Brings a company database's CSI_*_ADME tables up to date, with each step checking
            // before it acts. Tables are created only when missing, and later columns are added
            // only when missing. remision is renamed to documentoDE while it still exists, and any
            // nuevo columns are dropped. On a fresh database, the checks skip columns the CREATE
            // statements already define. Adding almacen to CSI_Existencia_ADME or
            // CSI_ExistenciaEspejo_ADME also deletes every row of that table, in the run that adds
            // the column.
            string sql = @"
                IF NOT EXISTS (select * from sysobjects where name='CSI_Pedidos_ADME' and xtype='U') 
                begin
                    CREATE TABLE CSI_Pedidos_ADME
                    (idSql int primary key IDENTITY(1,1) not null,
					idPedido int not null,
					idAgente int not null,
					idCliente int not null,
					serie varchar(3) not null,   folio int not null,   fecha date not null,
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
					    noCopias int default 1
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
                
                IF NOT EXISTS(select * from sysobjects where name = 'CSI_Existencia_ADME' and xtype='U') begin
                    CREATE TABLE CSI_Existencia_ADME(
                        idProducto int not null,
                        codigo varchar(30) not null,
                        nombre varchar(60) not null,
                        existencia decimal(18, 3),
                        ultActualizacion datetime,
                        almacen varchar(30)
                    )
                end;

                IF NOT EXISTS(select * from sysobjects where name = 'CSI_ExistenciaEspejo_ADME' and xtype='U') begin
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

                IF NOT EXISTS ( SELECT * FROM   sys.columns 
                          WHERE  object_id = OBJECT_ID('CSI_Movimientos_ADME')
                            AND name = 'sqlP' ) 
                 begin 
                        ALTER TABLE CSI_Movimientos_ADME ADD sqlP int not null default 0 ;
                 end; 

                IF NOT EXISTS (
	                SELECT * FROM sys.columns 
	                WHERE object_id = OBJECT_ID('CSI_Parametros_ADME')
	                AND name = 'envioAutomatico'
	                ) 
                BEGIN
	                ALTER TABLE CSI_Parametros_ADME ADD envioAutomatico bit default 0;
                END;

                IF NOT EXISTS (
	                SELECT * FROM sys.columns 
	                WHERE object_id = OBJECT_ID('CSI_Parametros_ADME')
	                AND name = 'descargaAutomatica'
	                ) 
                BEGIN
	                ALTER TABLE CSI_Parametros_ADME ADD descargaAutomatica bit default 0;
                END;

                IF NOT EXISTS (
	                SELECT * FROM sys.columns 
	                WHERE object_id = OBJECT_ID('CSI_Parametros_ADME')
	                AND name = 'descargando'
	                ) 
                BEGIN
	                ALTER TABLE CSI_Parametros_ADME ADD descargando bit default 0;
                END;
                IF NOT EXISTS (
	                SELECT * FROM sys.columns 
	                WHERE object_id = OBJECT_ID('CSI_Parametros_ADME')
	                AND name = 'responsableDeDescarga'
	                ) 
                BEGIN
	                ALTER TABLE CSI_Parametros_ADME ADD responsableDeDescarga varchar(255) default '';
                END;

                IF NOT EXISTS ( SELECT * FROM sys.columns 
                           WHERE  object_id = OBJECT_ID('CSI_Movimientos_ADME')
                             AND name = 'detalle' ) 
                BEGIN
                    ALTER TABLE CSI_Movimientos_ADME ADD detalle varchar(255) default '';
                END;
                IF NOT EXISTS ( SELECT * FROM sys.columns 
                           WHERE  object_id = OBJECT_ID('CSI_Pedidos_ADME')
                             AND name = 'detalle' ) 
                BEGIN
                    ALTER TABLE CSI_Pedidos_ADME ADD detalle varchar(255) default '';
                END;

                IF NOT EXISTS ( SELECT * FROM sys.columns 
                           WHERE  object_id = OBJECT_ID('CSI_Pedidos_ADME')
                             AND name = 'serie' ) 
                BEGIN
                    ALTER TABLE CSI_Pedidos_ADME ADD serie varchar(3) default '';
                END;

                IF NOT EXISTS ( SELECT * FROM sys.columns 
                           WHERE  object_id = OBJECT_ID('CSI_Configuraciones_ADME')
                             AND name = 'SerieAgente' ) 
                BEGIN
                    ALTER TABLE CSI_Configuraciones_ADME ADD SerieAgente varchar(3) default '';
                END;

                IF NOT EXISTS ( SELECT * FROM sys.columns 
                           WHERE  object_id = OBJECT_ID('CSI_MOVIMIENTOS_ADME')
                             AND name = 'serie' ) 
                BEGIN
                    ALTER TABLE CSI_MOVIMIENTOS_ADME ADD serie varchar(3) default '';
                END;

                IF NOT EXISTS ( SELECT * FROM sys.columns 
                           WHERE  object_id = OBJECT_ID('CSI_MOVIMIENTOS_ADME')
                             AND name = 'folio' ) 
                BEGIN
                    ALTER TABLE CSI_MOVIMIENTOS_ADME ADD folio int default 0;
                END;

                IF NOT EXISTS ( SELECT * FROM sys.columns 
                           WHERE  object_id = OBJECT_ID('CSI_Parametros_ADME')
                             AND name = 'sincronizando' ) 
                BEGIN
                    ALTER TABLE CSI_Parametros_ADME ADD sincronizando bit default 0;
                END;

                IF NOT EXISTS ( SELECT * FROM sys.columns 
                           WHERE  object_id = OBJECT_ID('CSI_Parametros_ADME')
                             AND name = 'preciosMargen' ) 
                BEGIN
                    ALTER TABLE CSI_Parametros_ADME ADD preciosMargen bit default 0;
                END;

                IF NOT EXISTS ( SELECT * FROM sys.columns 
                           WHERE  object_id = OBJECT_ID('CSI_Configuraciones_ADME')
                             AND name = 'crearConsigna' ) 
                BEGIN
                    ALTER TABLE CSI_Configuraciones_ADME ADD crearConsigna bit default 0;
                END;

                IF NOT EXISTS ( SELECT * FROM sys.columns 
                           WHERE  object_id = OBJECT_ID('CSI_Configuraciones_ADME')
                             AND name = 'noCopias' ) 
                BEGIN
                    ALTER TABLE CSI_Configuraciones_ADME ADD noCopias int default 1;
                END;

                IF NOT EXISTS ( SELECT * FROM sys.columns 
                           WHERE  object_id = OBJECT_ID('CSI_Existencia_ADME')
                             AND name = 'almacen' ) 
                BEGIN
                    ALTER TABLE CSI_Existencia_ADME ADD almacen varchar(30);
                    
                    DELETE FROM CSI_Existencia_ADME;
                END;

                IF NOT EXISTS ( SELECT * FROM sys.columns 
                           WHERE  object_id = OBJECT_ID('CSI_ExistenciaEspejo_ADME')
                             AND name = 'almacen' ) 
                BEGIN
                    ALTER TABLE CSI_ExistenciaEspejo_ADME ADD almacen varchar(30);
                    
                    DELETE FROM  CSI_ExistenciaEspejo_ADME;
                END;

                IF NOT EXISTS ( SELECT * FROM sys.columns 
                           WHERE  object_id = OBJECT_ID('CSI_Movimientos_ADME')
                             AND name = 'almacen' ) 
                BEGIN
                    ALTER TABLE CSI_Movimientos_ADME ADD almacen varchar(255);
                END;

                if exists (select * from sys.columns where object_id = OBJECT_ID('CSI_Pedidos_ADME') and name = 'remision') 
	                begin
		                EXEC sp_rename 'CSI_Pedidos_ADME.remision', 'documentoDE', 'COLUMN';
	                end;

                IF NOT EXISTS ( SELECT * FROM sys.columns 
                           WHERE  object_id = OBJECT_ID('CSI_Parametros_ADME')
                             AND name = 'soloExistencia' ) 
                BEGIN
                    ALTER TABLE CSI_Parametros_ADME ADD soloExistencia bit default 0;
                END;

                if exists (SELECT null FROM INFORMATION_SCHEMA.COLUMNS WHERE COLUMN_NAME = 'nuevo' AND TABLE_NAME = 'CSI_Producto_ADME')
	                begin
		                alter table CSI_Producto_ADME drop column nuevo;
	                end; 

                if exists (SELECT null FROM INFORMATION_SCHEMA.COLUMNS WHERE COLUMN_NAME = 'nuevo' AND TABLE_NAME = 'CSI_Agente_ADME')
	                begin
		                alter table CSI_Agente_ADME drop column nuevo;
	                end;

                if exists (SELECT null FROM INFORMATION_SCHEMA.COLUMNS WHERE COLUMN_NAME = 'nuevo' AND TABLE_NAME = 'CSI_Cliente_ADME')
	                begin
		                alter table CSI_Cliente_ADME drop column nuevo;
	                end;
                ";
            var conn = GetConnection(database);
            // The script has no GO separators, so it is sent and run as one batch.
            ExecuteQuery(sql, conn, "CreateTablesDB");
            return Task.CompletedTask;
        }

        // Crea la base de datos para el cliente.
        public async Task CreateTablesWS(string companykey)
        {
            // One statement per table, each table name ending in the company key so every company
            // gets its own set. Example: key AB12CD34EF gives agentes_AB12CD34EF,
            // clientes_AB12CD34EF and so on. The key goes straight into backtick-quoted names,
            // which GenerateKey's letters and digits suit.
            List<string> sql = new List<string>
            {
                @"CREATE TABLE  IF NOT EXISTS `agentes_" + companykey + @"` (
                        `idAgente` bigint(20) unsigned NOT NULL AUTO_INCREMENT,
                        `codigo` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `nombre` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `estatus` int(11) NOT NULL,
                        `ultActualizacion` datetime NOT NULL,
                        `created_at` timestamp NULL DEFAULT NULL,
                        `updated_at` timestamp NULL DEFAULT NULL,
                        PRIMARY KEY(`idAgente`));",

                 $@" CREATE TABLE IF NOT EXISTS `clientes_" + companykey + $@"`(
                        `idCliente` bigint(20) unsigned NOT NULL,
                        `codigo` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `nombre` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `estatus` int(11) NOT NULL,
                        `listaPrecios` int(11) NOT NULL,
                        `created_at` timestamp NULL DEFAULT NULL,
                        `updated_at` timestamp NULL DEFAULT NULL,
                        PRIMARY KEY(`idCliente`));",

                  $@"CREATE TABLE IF NOT EXISTS `conversion_unidades_" + companykey + $@"`(
                        `idConversion` bigint(20) unsigned NOT NULL AUTO_INCREMENT,
                        `idUnidad1` int(11) NOT NULL,
                        `idUnidad2` int(11) NOT NULL,
                        `factorConversion` decimal(18,6) NOT NULL,
                        `created_at` timestamp NULL DEFAULT NULL,
                        `updated_at` timestamp NULL DEFAULT NULL,
                        PRIMARY KEY(`idConversion`));",

                 $@"CREATE TABLE IF NOT EXISTS `listas_precios_" + companykey + $@"`(
                        `idLista` int(11) NOT NULL,
                        `nombre` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `created_at` timestamp NULL DEFAULT NULL,
                        `updated_at` timestamp NULL DEFAULT NULL);",

                 $@"CREATE TABLE IF NOT EXISTS `movimientos_" + companykey + $@"`(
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
                        `almacen` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL);",
            
                 $@"CREATE TABLE IF NOT EXISTS `pedidos_" + companykey + $@"`(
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
                        `updated_at` timestamp NULL DEFAULT NULL);",

                  $@"CREATE TABLE IF NOT EXISTS `productos_" + companykey + $@"`(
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
                        PRIMARY KEY(`idProducto`));",

                 $@"CREATE TABLE IF NOT EXISTS `unidades_" + companykey + $@"`(
                        `idUnidad` bigint(20) unsigned NOT NULL,
                        `nombre` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `abreviatura` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `created_at` timestamp NULL DEFAULT NULL,
                        `updated_at` timestamp NULL DEFAULT NULL,
                        PRIMARY KEY(`idUnidad`));",

                    $@"CREATE TABLE IF NOT EXISTS `rangoPrecio_" + companykey + $@"`(
                        `id_cotizacion` bigint(20) unsigned NOT NULL,
                        `idProducto` bigint(20) unsigned NOT NULL,
                        `lista` tinyint NOT NULL,
                        `minimo` decimal(10,3) NOT NULL,
                        `maximo` decimal(10,3) NOT NULL);",

                    $@"CREATE TABLE IF NOT EXISTS `existenciaProductos_" + companykey + $@"`(
                        `idProducto` bigint(20) unsigned NOT NULL,
                        `codigo` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `nombre` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `existencia` decimal(19,4) NOT NULL,
                        `ultActualizacion` datetime NOT NULL,
                        `almacen` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL);",

                    $@"CREATE TABLE IF NOT EXISTS `series_" + companykey + $@"`(
                        `serie` varchar(3) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `codAgente` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `agente` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `escritorio` tinyint(1) NOT NULL DEFAULT 0,
                        `movil` tinyint(1) NOT NULL DEFAULT 0,
                        `ultActualizacion` datetime NOT NULL);",

                    $@"CREATE TABLE IF NOT EXISTS `almacenes_" + companykey + $@"`(
                        `idAlmacen` bigint(20) unsigned NOT NULL,
                        `codAlmacen` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `nomAlmacen` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL,
                        `ultActualizacion` datetime NOT NULL);",

                 $@"alter table `existenciaProductos_" + companykey + $@"`
                        add `almacen` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL;",

                $@"alter table `movimientos_" + companykey + $@"`
                        add `almacen` varchar(255) COLLATE utf8mb4_unicode_ci NOT NULL;"
            };  
         
            // Task.Run moves the blocking HTTP calls off the caller's thread. The returned task
            // completes only after every statement has been posted.
            await Task.Run(()=>
            {
                // Statements are posted one request at a time in list order, so each CREATE is
                // sent before the ALTER statements at the end.
                for (int i = 0; i < sql.Count; i++)
                {
                    // A new client is built for each statement, all pointing at the same
                    // POST_STORE_TABLAS endpoint.
                    var client1 = new RestClient(API.POST_STORE_TABLAS);
                    client1.Timeout = -1;
                    var request1 = new RestRequest(Method.POST);
                    // Each POST carries exactly one statement, as the insertQuery parameter. A
                    // statement that fails on the server doesn't stop the later ones from being
                    // sent.
                    request1.AddParameter("insertQuery", sql[i]);
                    IRestResponse response1 = client1.Execute(request1);
                }
            });
        }

        #endregion
    }
}
