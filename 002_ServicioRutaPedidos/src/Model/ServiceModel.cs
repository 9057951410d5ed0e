/*
 * Keeps per-warehouse stock tables inside company databases. It works through one connection to
 * the CSI_Servicio catalog and reaches each company database by bracketed three-part names.
 * SaveNewExistences rebuilds CSI_Existencia_ADME from movement data, MergeWithMirror copies new or
 * changed rows into CSI_ExistenciaEspejo_ADME flagged editado = '1', GetProducts_Existences pages
 * through the flagged rows, and EditToCero resets their flag. GetParameters and GetCompanies read
 * setup rows from CSI_Servicio itself. Every query method opens its own connections, and all
 * except GetCompanyKey write their statement to the shared sql field; on a caught error the
 * statement and message are recorded and whatever was gathered is returned.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ServicioRuta_Pedidos.Model.Entity;
using Admin_pedidos.Properties;

namespace ServicioRuta_Pedidos.Model
{
    class ServiceModel
    {
        /// <summary>
        /// Supplies the server, instance and SQL credentials read in the constructor, and receives
        /// error text through guardarError in every catch block.
        /// </summary>
        configuracion json = new configuracion();
        /// <summary>
        /// Used only for WriteLog calls when a query fails.
        /// </summary>
        RutaService service = new RutaService();
        string conexionString = "";
        /// <summary>
        /// Holds the statement of the most recent call, so each catch block records the SQL that
        /// failed. GetCompanyKey uses a local string instead, so the statement that GetCompanies
        /// logs is not replaced by the per-company lookups.
        /// </summary>
        string sql = "";
        /// <summary>
        /// Builds a SQL-authentication connection string for server\instance with the catalog fixed
        /// to CSI_Servicio. For example, servidor "SRV" and instancia "SQLEXPRESS" give "Server
        /// =SRV\SQLEXPRESS; Initial Catalog=CSI_Servicio; ..." followed by Uid and Pwd.
        /// </summary>
        internal ServiceModel()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string baseDatos = "CSI_Servicio";
            string usuarioSql = json.usuarioSql;
            string contrasenaSql = json.contrasenaSql;
            conexionString = "Server ="
                + servidor + @"\"
                + instancia + "; Initial Catalog="
                + baseDatos + "; Uid="
                + usuarioSql + "; Pwd="
                + contrasenaSql + "; Integrated Security=false";
        }

        /// <summary>
        /// Reads the row with the highest id in CSI_RutaMasPedidos. With no rows every property
        /// stays null. On SqlException the error is recorded and the partly or wholly empty object
        /// is still returned, so an empty object is the only sign of failure the caller sees.
        /// </summary>
        internal Parameters GetParameters()
        {
            Parameters parameters = new Parameters();
            SqlConnection con = new SqlConnection(conexionString);
            sql = "SELECT TOP 1 * FROM CSI_RutaMasPedidos order by id desc";
            try
            {
                con.Open();
                SqlCommand cmd = new SqlCommand(sql, con);
                SqlDataReader reader = cmd.ExecuteReader();

                // TOP 1 yields at most one row, so this body runs once or not at all.
                while (reader.Read())
                {
                    parameters.UsuarioSDK = reader["usuarioSDK"].ToString();
                    parameters.ContraseniaSDK = reader["contraseniaSDK"].ToString();
                    parameters.RutaEmpresa = reader["rutaEmpresa"].ToString();
                    parameters.BaseDatos = reader["baseDatosEmpresa"].ToString();
                    parameters.NombreEmpresa = reader["nombreEmpresa"].ToString();
                    parameters.ClaveEmpresa = reader["claveEmpresa"].ToString();
                }
            }
            catch (SqlException exc)
            {
                json.guardarError(sql);
                json.guardarError(exc.Message);
                service.WriteLog("Error GetParameters: " + exc.Message);
            }
            finally
            {
                // Runs on success and failure alike; Close on a connection that never opened does
                // nothing.
                con.Close();
            }
            return parameters;

        } //Fin de GetParameters

        /// <summary>
        /// Returns the claveEmpresa stored in the given company database's CSI_Parametros_ADME
        /// table. It returns an empty string when that user table is missing, when the value is
        /// NULL or when any exception occurs; this catch takes every Exception, unlike the
        /// SqlException-only catches elsewhere. The database name is spliced inside brackets, so it
        /// must be a plain database name.
        /// </summary>
        private string GetCompanyKey(string database)
        {
            string clave = string.Empty;
            // The existence check against sysobjects with xtype 'U' lets the lookup run on
            // databases without the parameters table and return '' instead of an invalid-object
            // error. The outer isnull covers an empty table, where the subquery yields NULL.
            string sqlClaveEmpresa = @"
            if exists (SELECT null FROM [" + database + @"].dbo.sysobjects WHERE name = 'CSI_Parametros_ADME' AND xtype = 'U')
            	select isnull((select isnull(claveEmpresa,'') from [" + database + @"].dbo.CSI_Parametros_ADME), '')
            else 
            	select ''";
            SqlConnection con = new SqlConnection(conexionString);
            try
            {
                con.Open();
                SqlCommand cmd = new SqlCommand(sqlClaveEmpresa, con);
                clave = cmd.ExecuteScalar().ToString();
            }
            catch (Exception exc)
            {
                json.guardarError(sqlClaveEmpresa);
                json.guardarError(exc.Message);
                service.WriteLog("Error GetCompanyKey: " + exc.Message);
            }
            finally
            {
                con.Close();
            }
            return clave;
        }

        /// <summary>
        /// Lists the companies in CSI_Empresas_RPP sorted by name, then fills each CompanyKey with
        /// a separate GetCompanyKey query against that company's own database. Companies whose
        /// lookup comes back blank keep a null key. A SqlException while reading ends the list
        /// early and returns the companies gathered so far without keys.
        /// </summary>
        public List<Company> GetCompanies()
        {
            List<Company> companies = new List<Company>();
            SqlConnection con = new SqlConnection(conexionString);
            sql = "SELECT * FROM CSI_Empresas_RPP order by empresa";
            try
            {
                con.Open();
                SqlCommand cmd = new SqlCommand(sql, con);
                SqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    // CompanyKey is not read from this row, so every company reaches the loop
                    // below with a null key.
                    Company companyActual = new Company
                    {
                        CompanyDB = reader["baseDatosEmpresa"].ToString(),
                        CompanyName = reader["empresa"].ToString(),
                        CompanyId = Convert.ToInt32(reader["idEmpresa"]),
                    };
                    companies.Add(companyActual);
                }
                // Each lookup opens its own connection while this reader's connection is still
                // open, which costs one extra round trip per company.
                for (int i = 0; i < companies.Count; i++)
                {
                    if (string.IsNullOrWhiteSpace(companies[i].CompanyKey))
                    {
                        string claveEmpresa = GetCompanyKey(companies[i].CompanyDB);
                        if (!string.IsNullOrWhiteSpace(claveEmpresa))
                        {
                            companies[i].CompanyKey = claveEmpresa;
                        }
                    }
                }
            }
            catch (SqlException exc)
            {
                json.guardarError(sql);
                json.guardarError(exc.Message);
                service.WriteLog("Error GetCompanies: " + exc.Message);
            }
            finally
            {
                con.Close();
            }
            return companies;
        } //Fin de GetCompanies  

        /// <summary>
        /// Returns the warehouses in the company's admAlmacenes except id 0 and code '999'.
        /// UltimaModificacion is not a per-row date: it is the server's current time in style 20
        /// (yyyy-mm-dd hh:mi:ss) and is identical for every row of one call.
        /// </summary>
        public List<Warehouses> GetWarehouses(string dataBase)
        {
            SqlConnection con = new SqlConnection(conexionString);
            List<Warehouses> warehouses = new List<Warehouses>();
            sql = @"select CIDALMACEN, CCODIGOALMACEN, CNOMBREALMACEN,
                    CONVERT(varchar,GETDATE(),20) ultimaMod 
                    from [" + dataBase + @"].[dbo].[admAlmacenes] where CIDALMACEN > 0 and CCODIGOALMACEN <> '999'";
            try
            {
                con.Open();
                var cmd = new SqlCommand(sql, con);
                // A timeout of 0 lets the command wait without limit instead of the default 30
                // seconds.
                cmd.CommandTimeout = 0;
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    warehouses.Add(new Warehouses
                    {
                        IdAlmacen = Convert.ToInt32(reader["CIDALMACEN"].ToString()),
                        Codigo = reader["CCODIGOALMACEN"].ToString(),
                        Nombre = reader["CNOMBREALMACEN"].ToString(),
                        UltimaModificacion = reader["ultimaMod"].ToString(),
                    });
                }
            }
            catch (SqlException exc)
            {
                json.guardarError(sql);
                json.guardarError(exc.Message);
                service.WriteLog("Error GetWarehouses: " + exc.Message);
            }
            finally
            {
                con.Close();
            }
            return warehouses;
        }

        /// <summary>
        /// Pages through mirror rows flagged editado = '1' for one warehouse, at most 5000 per
        /// call, ordered by codigo. codProduct is the last code already seen: passing "" starts
        /// from the beginning, and passing the final Codigo of one batch returns the next codes
        /// strictly after it. A list shorter than 5000 means the last page was reached, unless a
        /// SqlException cut it short. Codes compare as strings under the column's collation.
        /// </summary>
        internal List<Products> GetProducts_Existences(string dataBase, string codProduct, string warehouse)
        {
            SqlConnection con = new SqlConnection(conexionString);
            List<Products> products = new List<Products>();

            sql = @"select top 5000 * from [" + dataBase + @"].[dbo].[CSI_ExistenciaEspejo_ADME]
                    where codigo > @codigo
                    and editado = '1'
                    and almacen = @almacen
                    order by codigo";
            try
            {
                con.Open();
                var cmd = new SqlCommand(sql, con);
                cmd.CommandTimeout = 0;
                // Null arguments become empty strings, because a parameter whose Value is null
                // counts as not supplied and the query would fail.
                cmd.Parameters.AddWithValue("@codigo", codProduct ?? string.Empty);
                cmd.Parameters.AddWithValue("@almacen", warehouse ?? string.Empty);
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    products.Add(new Products
                    {
                        IdProducto = Convert.ToInt32(reader["idProducto"].ToString()),
                        Codigo = reader["codigo"].ToString(),
                        Nombre = reader["nombre"].ToString(),
                        Existencia = Convert.ToDouble(reader["existencia"].ToString()),
                        Almacen = reader["almacen"].ToString(),
                    });
                }
            }
            catch (SqlException exc)
            {
                json.guardarError(sql);
                json.guardarError(exc.Message);
                service.WriteLog("Error GetProducts_Existences: " + exc.Message);
            }
            finally
            {
                con.Close();
            }
            return products;
        }

        /// <summary>
        /// Sets editado to '0' for the listed products in one warehouse. GetProducts_Existences
        /// then stops returning them until MergeWithMirror flags them again after a stock change.
        /// </summary>
        internal void EditToCero(string dataBase, string idsProducts, string warehouse)
        {
            SqlConnection con = new SqlConnection(conexionString);
            var cmd = new SqlCommand();
            List<string> nombresIds = new List<string>();
            // Accepts a SQL-style list such as "(12, 15,'A7')". The outer parentheses are
            // stripped, the text is split on commas, and each non-empty piece is bound as its own
            // parameter, giving @id0 = 12, @id1 = 15 and @id2 = "A7".
            string[] partes = (idsProducts ?? string.Empty).Trim().TrimStart('(').TrimEnd(')').Split(',');
            for (int i = 0; i < partes.Length; i++)
            {
                string parte = partes[i].Trim();
                if (parte.Length == 0)
                {
                    continue;
                }
                // The suffix is the piece's position, so skipped empty pieces leave gaps: "(3,,5)"
                // yields @id0 and @id2.
                string nombre = "@id" + i;
                int id;
                if (int.TryParse(parte, out id))
                {
                    cmd.Parameters.AddWithValue(nombre, id);
                }
                else
                {
                    // Non-numeric pieces are bound as strings after their surrounding single
                    // quotes are dropped.
                    cmd.Parameters.AddWithValue(nombre, parte.Trim('\''));
                }
                nombresIds.Add(nombre);
            }
            // An empty list becomes IN (NULL), which matches no row, so the statement runs and
            // updates nothing instead of failing on the syntax IN ().
            string listaIds = nombresIds.Count > 0 ? "(" + string.Join(",", nombresIds) + ")" : "(NULL)";
            sql = "update [" + dataBase + "].[dbo].[CSI_ExistenciaEspejo_ADME] set editado = '0' where idProducto in " + listaIds + " and almacen = @almacen;";
            // The warehouse may arrive quoted as a SQL literal; QuitarComillas turns "'A1'" into
            // "A1" before it is bound.
            cmd.Parameters.AddWithValue("@almacen", QuitarComillas(warehouse));
            try
            {
                con.Open();
                cmd.CommandText = sql;
                cmd.Connection = con;
                cmd.CommandTimeout = 0;
                cmd.ExecuteNonQuery();
            }
            catch (SqlException exc)
            {
                json.guardarError(sql);
                json.guardarError(exc.Message);
                service.WriteLog("Error EditToCero: " + exc.Message);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Undoes SQL literal quoting. A trimmed value wrapped in single quotes loses one pair and
        /// has doubled quotes collapsed, so "'A''B'" becomes "A'B". Null gives "", and values
        /// shorter than two characters or not wrapped in quotes come back only trimmed.
        /// </summary>
        private static string QuitarComillas(string valor)
        {
            string texto = (valor ?? string.Empty).Trim();
            if (texto.Length >= 2 && texto.StartsWith("'") && texto.EndsWith("'"))
            {
                texto = texto.Substring(1, texto.Length - 2).Replace("''", "'");
            }
            return texto;
        }

        /// <summary>
        /// Rebuilds CSI_Existencia_ADME for each warehouse that GetWarehouses returns, with one
        /// batch and one connection per warehouse. It returns true if any batch affected at least
        /// one row. A warehouse whose batch fails is logged and the rest still run; with no
        /// warehouses nothing is executed and the result is false.
        /// </summary>
        internal bool SaveNewExistences(string dataBase)
        {
            // Today's date as day/month/year text, which SQL reads back with CONVERT style 103
            // (dd/mm/yyyy); the resulting datetime is midnight of today.
            string fecha = DateTime.Now.ToString("dd/MM/yyyy");
            List<Warehouses> listaAlmacenes = GetWarehouses(dataBase);
            // Once one warehouse reports affected rows this flag stays true; the count includes
            // the rows removed by the leading DELETE.
            bool indice = false;
            for (int i = 0; i < listaAlmacenes.Count; i++)
            {
                // Only products with CTIPOPRODUCTO and CSTATUSPRODUCTO equal to 1 are counted.
                // Without both the CSI_Movimiento_PC and CSI_venta_PC tables, stock is the sum of
                // inventory-affecting movements dated up to today at midnight, with
                // CAFECTAEXISTENCIA 1 adding units, 2 subtracting and other values ignored. When
                // both tables exist, that same sum is reduced by quantities from CSI_venta_PC
                // sales for the warehouse that have estatus 1 or 2, id_comercial 0 and a date up
                // to today at midnight. For example, 10 units in, 3 out and 2 sold that way give
                // 5.
                SqlConnection con = new SqlConnection(conexionString);
                // The batch first deletes this warehouse's rows plus the '0' and '999' rows, then
                // inserts fresh ones. The '0' rows hold products with no movements at all at zero
                // stock. Every warehouse's batch rebuilds them, and the delete at the start of
                // each batch keeps them from piling up as duplicates.
                sql = @"DELETE FROM [" + dataBase + "].[dbo].[CSI_Existencia_ADME] where almacen = @almacen or almacen = '0' or almacen = '999';" +
                        @"IF ((NOT EXISTS(select * from [" + dataBase + @"].[dbo].[sysobjects] where name= 'CSI_Movimiento_PC' and xtype = 'U'))
	                        or (NOT EXISTS(select * from [" + dataBase + @"].[dbo].[sysobjects] where name= 'CSI_venta_PC' and xtype = 'U')))
                        begin
	                        insert into [" + dataBase + @"].[dbo].[CSI_Existencia_ADME] select prd.CIDPRODUCTO,prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO,
	                        SUM(CASE M.CAFECTAEXISTENCIA WHEN 1 THEN M.CUNIDADES WHEN 2 THEN (M.CUNIDADES * (-1)) ELSE 0 END) existencia,
	                        GETDATE() ultActualizacion,(alm.CCODIGOALMACEN) almacen
                            from [" + dataBase + @"].[dbo].[admProductos] prd 
	                        inner join [" + dataBase + @"].[dbo].[admMovimientos] m on m.CIDPRODUCTO = prd.CIDPRODUCTO AND M.CAFECTADOINVENTARIO != 0 AND M.CFECHA <= CONVERT(datetime,'" + fecha + @"',103)  
	                        inner join [" + dataBase + @"].[dbo].[admAlmacenes] alm on alm.CIDALMACEN = m.CIDALMACEN
	                        where prd.CTIPOPRODUCTO = '1'
		                        and prd.CSTATUSPRODUCTO = '1'
		                        and alm.CCODIGOALMACEN = @almacen
	                        group by prd.CIDPRODUCTO, prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO, alm.CCODIGOALMACEN
	                        union 
	                        select prd.CIDPRODUCTO,prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO, 0 as 'existencia', GETDATE() ultActualizacion, '0' as 'almacen' from [" + dataBase + @"].[dbo].[admProductos] prd 
	                        where prd.CTIPOPRODUCTO = 1 and prd.CSTATUSPRODUCTO = 1
		                        and not exists(select null from [" + dataBase + @"].[dbo].[admMovimientos] m where m.CIDPRODUCTO = prd.CIDPRODUCTO)
	                        group by prd.CIDPRODUCTO, prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO
	                        order by prd.CIDPRODUCTO
                        end
                        else
                        begin
	                        insert into [" + dataBase + @"].[dbo].[CSI_Existencia_ADME] select prd.CIDPRODUCTO,prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO,
	                        SUM(CASE WHEN M.CAFECTAEXISTENCIA = 1 AND M.CFECHA >= convert(datetime,'" + fecha + @"',103) AND M.CFECHA <= convert(datetime,'" + fecha + @"',103) 
		                        THEN M.CUNIDADES 
		                        WHEN M.CAFECTAEXISTENCIA = 2 AND M.CFECHA >= convert(datetime,'" + fecha + @"',103) AND M.CFECHA <= convert(datetime,'" + fecha + @"',103) 
		                        THEN (M.CUNIDADES * (-1)) ELSE 0 END) -
			                        (select isnull(sum(mov.cantidad),0)
			                        from [" + dataBase + @"].[dbo].[CSI_Movimiento_PC] mov
			                        inner join [" + dataBase + @"].[dbo].[CSI_venta_PC] ven on mov.id_venta = ven.id_venta
			                        inner join [" + dataBase + @"].[dbo].[admAlmacenes] alm on ven.CIDALMACEN = alm.CIDALMACEN
			                        where ven.estatus in (1,2) and ven.id_comercial = 0
				                        and ven.fecha < convert(datetime,'" + fecha + @"',103)
				                        and mov.id_pro = prd.CIDPRODUCTO and alm.CCODIGOALMACEN = @almacen)+
	                        SUM(CASE WHEN M.CAFECTAEXISTENCIA = 1 AND M.CFECHA < convert(datetime,'" + fecha + @"',103) THEN M.CUNIDADES 
		                        WHEN M.CAFECTAEXISTENCIA = 2 AND M.CFECHA < convert(datetime,'" + fecha + @"',103) THEN (M.CUNIDADES * (-1)) ELSE 0 END) - 
		                        (select isnull(sum(mov.cantidad),0)
		                        from [" + dataBase + @"].[dbo].[CSI_Movimiento_PC] mov
		                        inner join [" + dataBase + @"].[dbo].[CSI_venta_PC] ven on mov.id_venta = ven.id_venta 
		                        inner join [" + dataBase + @"].[dbo].[admAlmacenes] alm on ven.CIDALMACEN = alm.CIDALMACEN
		                        where ven.estatus in (1,2) and ven.id_comercial = 0
			                        and ven.fecha >= convert(datetime,'" + fecha + @"',103) and ven.fecha <= convert(datetime,'" + fecha + @"',103)
			                        and mov.id_pro = prd.CIDPRODUCTO and alm.CCODIGOALMACEN = @almacen) existencia,
                            GETDATE() ultActualizacion, (alm.CCODIGOALMACEN) almacen
	                        from [" + dataBase + @"].[dbo].[admProductos] prd 
	                        left join [" + dataBase + @"].[dbo].[admMovimientos] m on m.CIDPRODUCTO = prd.CIDPRODUCTO AND M.CAFECTADOINVENTARIO != 0 
                            inner join [" + dataBase + @"].[dbo].[admAlmacenes] alm on alm.CIDALMACEN = m.CIDALMACEN
	                        where prd.CTIPOPRODUCTO = '1' 
		                        and prd.CSTATUSPRODUCTO = '1'
		                        and alm.CCODIGOALMACEN = @almacen
	                        group by prd.CIDPRODUCTO, prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO, alm.CCODIGOALMACEN
	                        union 
	                        select prd.CIDPRODUCTO, prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO, 0 as 'existencia', GETDATE() ultActualizacion, '0' as 'almacen' from [" + dataBase + @"].[dbo].[admProductos] prd 
	                        where prd.CTIPOPRODUCTO = 1 and prd.CSTATUSPRODUCTO = 1
		                        and not exists(select null from [" + dataBase + @"].[dbo].[admMovimientos] m where m.CIDPRODUCTO = prd.CIDPRODUCTO)
	                        group by prd.CIDPRODUCTO, prd.CCODIGOPRODUCTO, prd.CNOMBREPRODUCTO
	                        order by prd.CIDPRODUCTO
                        end";
                try
                {
                    con.Open();
                    var cmd = new SqlCommand(sql, con);
                    cmd.CommandTimeout = 0;
                    // Null codes are bound as empty strings so that @almacen is always supplied.
                    cmd.Parameters.AddWithValue("@almacen", listaAlmacenes[i].Codigo ?? string.Empty);

                    int upd = cmd.ExecuteNonQuery();

                    if (!indice)
                    {
                        indice = upd > 0;
                    }
                }
                catch (SqlException exc)
                {
                    json.guardarError(sql);
                    json.guardarError(exc.Message);
                    service.WriteLog("Error SaveNewExistences: " + exc.Message);
                }
                finally
                {
                    con.Close();
                }
            }
            return indice;
        }//Fin de SaveNewExistences

        /// <summary>
        /// Copies CSI_Existencia_ADME into the mirror table, so it depends on SaveNewExistences
        /// having rebuilt the source first. Rows matched on idProducto and almacen are updated and
        /// flagged editado = '1' only when existencia differs. Unmatched source rows are inserted
        /// with the flag set, and mirror rows absent from the source are left as they are.
        /// </summary>
        internal void MergeWithMirror(string dataBase)
        {
            SqlConnection con = new SqlConnection(conexionString);
            // Removing the '0' and '999' rows from the mirror first means products without
            // movements find no match, so every run re-inserts them flagged '1'.
            sql = @" Delete from [" + dataBase + @"].[dbo].[CSI_ExistenciaEspejo_ADME] where almacen = '0' or almacen = '999';
                        MERGE [" + dataBase + @"].[dbo].[CSI_ExistenciaEspejo_ADME] AS TARGET
                        USING [" + dataBase + @"].[dbo].[CSI_Existencia_ADME] AS SOURCE
                        on target.idProducto = source.idProducto and target.almacen = source.almacen
                        when matched and target.existencia <> source.existencia then						
	                        update set target.existencia = source.existencia, 
	                        target.ultActualizacion = source.ultActualizacion,
	                        target.editado = '1'
                        when not matched by target then
	                        insert (idProducto, codigo, nombre, existencia,
	                        ultActualizacion, editado,almacen)
	                        values (source.idProducto, source.codigo, source.nombre,
	                        source.existencia, source.ultActualizacion, '1', source.almacen);";
            try
            {
                con.Open();
                var cmd = new SqlCommand(sql, con);
                cmd.CommandTimeout = 0;
                cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                json.guardarError(sql);
                json.guardarError(exc.Message);
                service.WriteLog("Error MergeWithMirror: " + exc.Message);
            }
            finally
            {
                con.Close();
            }
        }//Fin de MergeWithMirror

    }
}
