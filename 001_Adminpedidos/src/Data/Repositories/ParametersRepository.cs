/*
 * Reads CPRECIOSCONIVA from admParametros through RepositoryBase.GetInt, on the default connection
 * or one for a given database, and reports true only when the value is 1. Failures are logged with
 * the SQL and the message, then rethrown as a new Exception that carries only the message.
 */
using Admin_pedidos.Core;
using Admin_pedidos.Data.Interfaces;
using System;
using System.Linq;
using System.Data.SqlClient;

using System.Threading.Tasks;

namespace Admin_pedidos.Data.Repositories
{
    class ParametersRepository : RepositoryBase, IParametersRepository
    {
        public Task<bool> UsePriceWithIva()
        {
            bool result = false;
            string sql = "select CPRECIOSCONIVA from admParametros";
            SqlConnection connection = GetConnection();

            try
            {
                // GetInt maps no rows, NULL and non-integer text to 0, so each of those gives
                // false. The task is returned already complete.
                result = GetInt(sql, connection) == 1;
            }
            catch (Exception ex)
            {
                json.guardarError(sql);
                json.guardarError(ex.Message);

                throw new Exception(ex.Message);
            }

            return Task.FromResult(result);
    }

        public Task<bool> UsePriceWithIva(string database)
        {
            bool result = false;
            string sql = "select CPRECIOSCONIVA from admParametros";
            SqlConnection connection = GetConnection(database);

            try
            {
                result = GetInt(sql, connection) == 1;
            }
            catch (Exception ex)
            {

                json.guardarError(sql);
                json.guardarError(ex.Message);
  
                throw new Exception(ex.Message);
            }

            return Task.FromResult(result);
        }
    }
}
