/*
 * Loads products with ten price columns, taxes, base unit, promotion and status from the company
 * SQL Server database and converts each to a ProductoAPI. getProductoInsert reads the rows of
 * baseDatos.productosInsert. When the preciosMargen configuration flag is true, it sends each of
 * the ten prices through precioMinimo, which asks obtenerCostoMargen for the product's newest
 * historical cost and margin in the configured warehouse and raises any price below that cost. The
 * adjusted prices are stored in the new Productos, and ToApi adds the precioIva setting to every
 * product it converts.
 */
using Admin_pedidos.modelo.Entities.API;
using Admin_pedidos.Properties;
using Admin_pedidos.util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using Properties = Admin_pedidos.Properties;

namespace Admin_pedidos.modelo.Entities
{
    class Productos
    {
        /// <summary>
        /// Held open by getProductoInsert for the whole read; the cost lookups use their own
        /// connections built from conexionString.
        /// </summary>
        private SqlConnection ConexionDB;

        #region Propiedades
        public int Idproducto { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public int UnidadBase { get; set; }

        //esto se extraeran de la consultas principal
        public double Precio1 { get; set; }
        public double Precio2 { get; set; }
        public double Precio3 { get; set; }
        public double Precio4 { get; set; }
        public double Precio5 { get; set; }
        public double Precio6 { get; set; }
        public double Precio7 { get; set; }
        public double Precio8 { get; set; }
        public double Precio9 { get; set; }
        public double Precio10 { get; set; }

        public int Promocion { get; set; }
        public int Estatus { get; set; }
        public string UltimaModificacion { get; set; }
        public double Impuesto1 { get; set; }
        public double Impuesto2 { get; set; }
        public double Impuesto3 { get; set; }

        #endregion

        /// <summary>
        /// Kept as a field because obtenerCostoMargen builds a separate connection from it while
        /// ConexionDB is busy.
        /// </summary>
        private string conexionString = "";
        private Properties.configuracion json = new Properties.configuracion();
        public Productos()
        {
            string servidor = json.servidor;
            string instancia = json.instancia;
            string empresaBd = Properties.Settings.Default.empresaBd;
            string usuarioSql = json.usuarioSql;
            string contrasenaSql = json.contrasenaSql;
            conexionString = $"Server ={servidor}\\{instancia}; Initial Catalog={empresaBd}; Uid={usuarioSql}; Pwd={contrasenaSql}; Integrated Security=false";
            ConexionDB = new SqlConnection(conexionString);
        }

        public async Task<List<Productos>> getProductoInsert()
        {
            // Declared outside the loop so the lambda below can assign them. Every row overwrites
            // all ten before they are used, so no value carries over between products.
            double precio1 = 0, precio2 = 0, precio3 = 0, precio4 = 0, precio5 = 0, precio6 = 0, precio7 = 0, precio8 = 0, precio9 = 0, precio10 = 0;
            string codigo = "";
            try
            {
                List<Productos> pro = new List<Productos>();
                using (SqlCommand comando = new SqlCommand(baseDatos.productosInsert, this.ConexionDB))
                {
                    comando.CommandTimeout = 0;
                    this.ConexionDB.Open();
                    using (SqlDataReader reader = comando.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Read first because the margin lookups key on the product code.
                            codigo = reader["codigo"].ToString();
                            precio1 = Convert.ToDouble(reader["precio1"].ToString());
                            precio2 = Convert.ToDouble(reader["precio2"].ToString());
                            precio3 = Convert.ToDouble(reader["precio3"].ToString());
                            precio4 = Convert.ToDouble(reader["precio4"].ToString());
                            precio5 = Convert.ToDouble(reader["precio5"].ToString());
                            precio6 = Convert.ToDouble(reader["precio6"].ToString());
                            precio7 = Convert.ToDouble(reader["precio7"].ToString());
                            precio8 = Convert.ToDouble(reader["precio8"].ToString());
                            precio9 = Convert.ToDouble(reader["precio9"].ToString());
                            precio10 = Convert.ToDouble(reader["precio10"].ToString());

                            // The adjustment runs only when the configuration flag converts to
                            // true. The row is not added until all ten lookups finish, so the
                            // reader stays open on ConexionDB meanwhile.
                            if (Convert.ToBoolean(json.preciosMargen))
                                await Task.Run(async () =>
                                {
                                    // Ten lookups per product, each a separate query for the same
                                    // code; with the flag on, 500 products mean 5000 extra
                                    // queries.
                                    double precio1alt = await precioMinimo(precio1, codigo);
                                    // precioMinimo returns its input unchanged unless the price
                                    // was below cost, so only a raised price is written back.
                                    if (precio1alt != precio1)
                                    {
                                        precio1 = precio1alt;
                                    }
                                    double precio2alt = await precioMinimo(precio2, codigo);
                                    if (precio2alt != precio2)
                                    {
                                        precio2 = precio2alt;
                                    }
                                    double precio3alt = await precioMinimo(precio3, codigo);
                                    if (precio3alt != precio3)
                                    {
                                        precio3 = precio3alt;
                                    }
                                    double precio4alt = await precioMinimo(precio4, codigo);
                                    if (precio4alt != precio4)
                                    {
                                        precio4 = precio4alt;
                                    }
                                    double precio5alt = await precioMinimo(precio5, codigo);
                                    if (precio5alt != precio5)
                                    {
                                        precio5 = precio5alt;
                                    }
                                    double precio6alt = await precioMinimo(precio6, codigo);
                                    if (precio6alt != precio6)
                                    {
                                        precio6 = precio6alt;
                                    }
                                    double precio7alt = await precioMinimo(precio7, codigo);
                                    if (precio7alt != precio7)
                                    {
                                        precio7 = precio7alt;
                                    }
                                    double precio8alt = await precioMinimo(precio8, codigo);
                                    if (precio8alt != precio8)
                                    {
                                        precio8 = precio8alt;
                                    }
                                    double precio9alt = await precioMinimo(precio9, codigo);
                                    if (precio9alt != precio9)
                                    {
                                        precio9 = precio9alt;
                                    }
                                    double precio10alt = await precioMinimo(precio10, codigo);
                                    if (precio10alt != precio10)
                                    { 
                                        precio10 = precio10alt;
                                    }
                                });

                            // idProducto and the other columns come from the same current row,
                            // which the lookups never move. ultimaMod is copied with plain
                            // ToString, so unlike the agent and warehouse loaders its text follows
                            // the current culture if the column holds a date.
                            pro.Add(new Productos()
                            {
                                Idproducto = Convert.ToInt32(reader["idProducto"].ToString()),
                                Codigo = codigo,
                                Nombre = reader["nombre"].ToString(),
                                UnidadBase = Convert.ToInt32(reader["unidadBase"].ToString()),
                                Precio1 = precio1,
                                Precio2 = precio2,
                                Precio3 = precio3,
                                Precio4 = precio4,
                                Precio5 = precio5,
                                Precio6 = precio6,
                                Precio7 = precio7,
                                Precio8 = precio8,
                                Precio9 = precio9,
                                Precio10 = precio10,
                                Promocion = Convert.ToInt16(reader["promo"].ToString()),
                                Estatus = Convert.ToInt16(reader["cestatus"].ToString()),
                                UltimaModificacion = reader["ultimaMod"].ToString(),
                                Impuesto1 = Convert.ToDouble(reader["impuesto1"].ToString()),
                                Impuesto2 = Convert.ToDouble(reader["impuesto2"].ToString()),
                                Impuesto3 = Convert.ToDouble(reader["impuesto3"].ToString())
                            });
                        }
                    }
                }
                return pro;
            }
            catch
            {
                // Any failure in reading or converting drops every product read so far and returns
                // null.
                return null;
            }
            finally
            {
                this.ConexionDB.Close();
            }
        }

        /// <summary>
        /// Raises a price below the latest cost to the price at which the margin is that percentage
        /// of the selling price. Prices at or above cost, and products with no cost row, come back
        /// unchanged.
        /// </summary>
        private async Task<double> precioMinimo(double precio, string codProducto)
        {
            DataTable costomargen = await obtenerCostoMargen(codProducto);
            double costo = 0, margen = 0;
            if (costomargen.Rows.Count > 0 && costomargen != null)
            {
                // Only the first row is used; the query already returns the newest cost record
                // alone.
                costo = double.Parse(costomargen.Rows[0]["CCOSTOH"].ToString());
                // The margin is a percentage, so 20 means 20 percent.
                margen = double.Parse(costomargen.Rows[0]["CMARGENUTILIDAD"].ToString());
                if (precio < costo)
                {
                    // Example: cost 80, margin 20, price 70. Because 70 is below 80, the price
                    // becomes 80 / (1 - 0.2) = 100, and (100 - 80) / 100 is the 20 percent margin.
                    precio = costo / (1 - (margen / 100));
                }
            }
           return precio;
        }

        /// <summary>
        /// Returns a table with at most one row, holding the newest historical cost for the product
        /// in the configured warehouse and the product's margin. The query runs synchronously and
        /// its result is wrapped in a completed task.
        /// </summary>
        private Task<DataTable> obtenerCostoMargen(string codigoProducto)
        {
            DataTable dt = new DataTable();
            // An empty warehouse setting falls back to the code "1".
            string codigoAlmacen = string.IsNullOrEmpty(Admin_pedidos.Properties.Settings.Default.codigoAlmacen) ? "1" : Admin_pedidos.Properties.Settings.Default.codigoAlmacen;
            try
            {
                // A data adapter given a connection string opens its own connection, which is
                // needed because ConexionDB still has an open reader during these lookups.
                SqlDataAdapter da = new SqlDataAdapter(@"select top 1 cost.CCOSTOH, prod.CMARGENUTILIDAD from admCostosHistoricos cost
                    inner join admProductos prod on prod.CIDPRODUCTO = cost.CIDPRODUCTO
                    where CCODIGOPRODUCTO = @codigoProducto
                    and CIDALMACEN = (select CIDALMACEN from admAlmacenes where CCODIGOALMACEN = @codigoAlmacen)
                    order by CFECHACOSTOH desc", this.conexionString);
                // A null code is sent as an empty string so the parameter always has a value; it
                // then matches no product and the table stays empty.
                da.SelectCommand.Parameters.AddWithValue("@codigoProducto", codigoProducto ?? string.Empty);
                da.SelectCommand.Parameters.AddWithValue("@codigoAlmacen", codigoAlmacen);
                // Fill opens and closes the adapter's connection on its own.
                da.Fill(dt);
            }
            catch (Exception)
            {
            }
            // If the query fails, the table comes back empty and precioMinimo leaves the price as
            // it was.
            return Task.FromResult(dt);
        }
        
        public ProductoAPI ToApi()
        {
            // Every product gets the same precioIva setting, and Status is true only for Estatus
            // exactly 1.
            return new ProductoAPI()
            {
                ProductId = this.Idproducto,
                Code = this.Codigo,
                Name = this.Nombre,
                BaseUnit = this.UnidadBase,
                Price1 = this.Precio1,
                Price2 = this.Precio2,
                Price3 = this.Precio3,
                Price4 = this.Precio4,
                Price5 = this.Precio5,
                Price6 = this.Precio6,
                Price7 = this.Precio7,
                Price8 = this.Precio8,
                Price9 = this.Precio9,
                Price10 = this.Precio10,
                Promotion = this.Promocion,
                Tax1 = this.Impuesto1,
                Tax2 = this.Impuesto2,
                Tax3 = this.Impuesto3,
                Status = this.Estatus == 1,
                LastUpdate = this.UltimaModificacion,
                Parameters = Settings.Default.precioIva
            };
        }
    }
}
