/*
 * Loads company records from the SQL Empresas table, either all of them or only those a given user
 * may access, and reads a company tax id from a per-company parameters table. GetCompanies first
 * calls CompanyWithAccess, which reads the user's permission codes and turns each one into a
 * company id. It then either defers to CargaEmpresasSql or queries the listed ids itself. Both
 * load paths fill the shared diccionarioEmpresas and also return domain Empresa objects. Failed
 * queries are logged through the configuracion object and rethrown. The Task-returning methods do
 * all their work synchronously and return completed tasks.
 */
using Admin_pedidos.Core;
using Admin_pedidos.Properties;
using Admin_pedidos.modelo.Entities.Domain;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;


namespace Admin_pedidos.modelo
{
    class empresasModelo: RepositoryBase
    {
        /// <summary>
        /// Keyed by the parsed CIDEMPRESA and filled by both loaders without being cleared. Because
        /// Add throws on an existing key, loading the same company twice on one instance ends in
        /// the catch block and a rethrown exception.
        /// </summary>
        public Dictionary<int, empresas> diccionarioEmpresas = new Dictionary<int, empresas>();
        /// <summary>
        /// Supplies the connection string used by the loaders and obtenerRFC, and the guardarError
        /// logging used in the catch blocks.
        /// </summary>
        private Admin_pedidos.Properties.configuracion json = new Admin_pedidos.Properties.configuracion();
        /// <summary>
        /// Returns every company with CIDEMPRESA above 1, sorted by name. The filter skips id 1 and
        /// anything below it.
        /// </summary>
        public Task<List<Empresa>> CargaEmpresasSql()
        {
            List<Empresa> companies = new List<Empresa>();
            string sql = $"select CIDEMPRESA, CNOMBREEMPRESA, CRUTADATOS from Empresas where CIDEMPRESA > 1 order by CNOMBREEMPRESA asc";
            SqlConnection conexion = new SqlConnection(json.conexionSql);                                              
            try
            {                
                conexion.Open();                
                using (SqlCommand cmd = new SqlCommand(sql, conexion))                
                {
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {                        
                        while (reader.Read())                        
                        {                            
                            empresas empCompania = new empresas();                            
                            empCompania.id = reader["CIDEMPRESA"].ToString();
                            empCompania.nombre = reader["CNOMBREEMPRESA"].ToString();
                            empCompania.ruta = reader["CRUTADATOS"].ToString();
                            // The id is read as text and parsed back to int, so a non-numeric
                            // value throws here and is logged like a query failure.
                            diccionarioEmpresas.Add(int.Parse(empCompania.id), empCompania);
                            companies.Add(new Entities.Database.EmpresasDB { CIDEMPRESA = int.Parse(empCompania.id), CNOMBREEMPRESA = empCompania.nombre, CRUTADATOS = empCompania.ruta }.ToDomain());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The SQL is logged before the message. The rethrown exception keeps only the
                // message text, not the original exception type.
                json.guardarError(sql);
                json.guardarError(ex.Message);
                throw new Exception(ex.Message); ;
            }
            finally
            {
                // The state is checked because Open may have failed before the connection ever
                // opened.
                if (conexion.State == ConnectionState.Open)
                {
                    conexion.Close();
                }
            }
            return Task.FromResult(companies);
        }

        /// <summary>
        /// Reads the process codes enabled for the user's permission level under system '5',
        /// keeping codes at or after 'E' with ESTADO above 0. Each code becomes a company id by
        /// dropping its first character, for example "E23" becomes 23. A null user is sent as an
        /// empty string.
        /// </summary>
        private Task<List<int>> CompanyWithAccess(string user)        
        {
            var repo = new RepositoryBase();
            List<string> Permisos = new List<string>();
            string sql = $@"
            select p.PROCESO from CAC20000 p where p.IDSISTEMA = '5' 
            and p.NIVEL = (select nivel from cac10000 where CLAVE = @clave)
            and p.PROCESO >= 'E' and p.ESTADO > 0
            order by p.PROCESO";
            using (var conexion = GetConnection("RepositorioAdminPAQ"))
            {
                try
                {
                    conexion.Open();
                    SqlCommand comando = new SqlCommand(sql, conexion);
                    comando.Parameters.AddWithValue("@clave", user ?? "");
                    SqlDataReader reader = comando.ExecuteReader();
                    while (reader.Read())
                    {
                        // Trim removes column padding so that Remove(0, 1) strips exactly the
                        // leading letter.
                        Permisos.Add(reader[0].ToString().Trim());
                    }
                }
                catch (Exception ex)
                {
                    json.guardarError(sql);
                    json.guardarError(ex.Message);
                    throw new Exception(ex.Message);
                }
                finally
                {
                    conexion.Close();
                }
            }

            var companies = new List<int>();
            foreach(var company in Permisos)
            {
                // This conversion sits outside the try block, so a code whose remainder is not
                // numeric throws FormatException without being logged. "E0" yields 0, which
                // GetCompanies treats specially.
                companies.Add(System.Convert.ToInt32(company.Remove(0, 1)));
            }

            return Task.FromResult(companies);
        }
        public async Task<List<Empresa>> GetCompanies(string comercialSDKUser)
        {
            List<Empresa> companies = new List<Empresa>();

            var companyIds = await CompanyWithAccess(comercialSDKUser);

            // With no permitted ids, an empty list is returned and the dictionary is left
            // untouched.
            if (companyIds.Count > 0)
            {
                // For example, ids [3, 7] become "3,7" for the IN clause.
                string companies_ = String.Join(",", companyIds);

                // Only a single permitted id of 0 means "all companies" and delegates to
                // CargaEmpresasSql, which still excludes id 1. Ids [0, 3] join to "0,3" and take
                // the IN-query branch instead.
                if (companies_.Equals("0"))
                {
                    return await this.CargaEmpresasSql();
                }
                else
                {
                    // The list is built from ints, so the interpolated text holds only digits and
                    // commas.
                    string sql = $"select CIDEMPRESA, CNOMBREEMPRESA, CRUTADATOS from Empresas where CIDEMPRESA in ({companies_}) order by CNOMBREEMPRESA asc ";
                    Console.WriteLine("Consulta de empresas: " + sql);
                    SqlConnection conexion = new SqlConnection(json.conexionSql);
       
                    try
                    {                        
                        conexion.Open();                        
                        using (SqlCommand cmd = new SqlCommand(sql, conexion))                        
                        {                           
                            using (SqlDataReader reader = cmd.ExecuteReader())                            
                            {                                
                                while (reader.Read())                                
                                {                                   
                                    empresas empCompania = new empresas();                                    
                                    empCompania.id = reader["CIDEMPRESA"].ToString();
                                    empCompania.nombre = reader["CNOMBREEMPRESA"].ToString();
                                    empCompania.ruta = reader["CRUTADATOS"].ToString();
                                    diccionarioEmpresas.Add(int.Parse(empCompania.id), empCompania);
                                    companies.Add(new Entities.Database.EmpresasDB { CIDEMPRESA = int.Parse(empCompania.id), CNOMBREEMPRESA = empCompania.nombre, CRUTADATOS = empCompania.ruta }.ToDomain());
                                }
                            }
                        }
                    }                    
                    catch (Exception ex)                    
                    {                       
                        json.guardarError(sql);
                        json.guardarError(ex.Message);
                        throw new Exception(ex.Message); ;                        
                    }
                    finally
                    {
                        if (conexion.State == ConnectionState.Open)
                        {
                            conexion.Close();
                        }
                    }	
                }	                
            }          
            return companies;
        }

        /// <summary>
        /// Reads CRFCEMPRESA from admParametros in the database named by
        /// Settings.Default.empresaBd. If there are several rows, the last row read wins. No rows
        /// leaves an empty string. Exceptions propagate without being logged.
        /// </summary>
        public string obtenerRFC()
        {
            string rfc = "";
            string nombreBD = Settings.Default.empresaBd;
            using (SqlConnection conexion = new SqlConnection(json.conexionSql))
            {

                using (SqlCommand comando = conexion.CreateCommand())
                {

                    conexion.Open();
                    comando.CommandText = "select CRFCEMPRESA from [" + nombreBD + "].[dbo].admParametros";
                    using (SqlDataReader leer = comando.ExecuteReader())
                    {
                        while (leer.Read())
                        {

                            Object[] valores = new Object[leer.FieldCount];
                            leer.GetValues(valores);
                            // Takes the first column. A database null becomes an empty string
                            // through DBNull.ToString.
                            rfc = valores.GetValue(0).ToString();

                        }
                    }
                }
            }
            return rfc;
        }
    }

    /// <summary>
    /// Holds a company's id, name and data path as strings. The loaders parse id back to int for
    /// dictionary keys.
    /// </summary>
    public class empresas
    {
        public string id { get; set; }

        public string nombre { get; set; }

        public string ruta { get; set; }       
    }
}
