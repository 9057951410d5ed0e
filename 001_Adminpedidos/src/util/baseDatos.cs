/*
 * Keeps the SQL text that copies catalog data from the adm* source tables into the CSI_*_ADME
 * tables and reads it back. Each merge* statement matches rows by id. It updates rows whose
 * compared columns differ and inserts source rows that pass its filters, setting actualizado to 1
 * in both cases. The update* strings set that flag on every row of a table, and the delete*
 * strings empty a table. The matching *Insert selects return only rows with actualizado = 1, so
 * they see what a merge or update string has flagged.
 */
using Admin_pedidos.Properties;
using Admin_pedidos.util;
using Microsoft.Win32;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Admin_pedidos.util
{
    /// <summary>
    /// Only holds public static SQL strings; nothing is executed here, so callers supply the
    /// connection and run them in whatever order they need.
    /// </summary>
    class baseDatos
    {

        public baseDatos()
        {
        }

        #region Variables

       
        /// <summary>
        /// Products are matched on idProducto = CIDPRODUCTO. A changed row gets the new code, name,
        /// base unit, ten prices, status and three taxes, and actualizado = 1, but ultimaMod is
        /// left as it was. Only the insert branch stamps ultimaMod with GETDATE(). New rows are
        /// inserted only when the code is not '(Ninguno)' and CTIPOPRODUCTO and CSTATUSPRODUCTO are
        /// both 1. Source products failing those filters never reach the target.
        /// </summary>
        public static String mergeProductos = "MERGE CSI_Producto_ADME AS TARGET " +
               "USING admProductos AS SOURCE " +
               "ON TARGET.idProducto = SOURCE.CIDPRODUCTO " +
               "WHEN MATCHED and " +
               "TARGET.codigo <> SOURCE.CCODIGOPRODUCTO " +
               "OR TARGET.nombre <> SOURCE.CNOMBREPRODUCTO " +
               "OR TARGET.unidadBase <> SOURCE.CIDUNIDADBASE " +
               "OR TARGET.precio1<> SOURCE.CPRECIO1 " +
               "OR TARGET.precio2 <> SOURCE.CPRECIO2 " +
               "OR TARGET.precio3 <> SOURCE.CPRECIO3 " +
               "OR TARGET.precio4 <> SOURCE.CPRECIO4 " +
               "OR TARGET.precio5 <> SOURCE.CPRECIO5 " +
               "OR TARGET.precio6 <> SOURCE.CPRECIO6 " +
               "OR TARGET.precio7 <> SOURCE.CPRECIO7 " +
               "OR TARGET.precio8 <> SOURCE.CPRECIO8 " +
               "OR TARGET.precio9 <> SOURCE.CPRECIO9 " +
               "OR TARGET.precio10 <> SOURCE.CPRECIO10 " +
               "OR TARGET.cestatus <> SOURCE.CSTATUSPRODUCTO " +
               "OR TARGET.impuesto1 <> SOURCE.CIMPUESTO1 " +               
               "OR TARGET.impuesto2 <> SOURCE.CIMPUESTO2 " +
               "OR TARGET.impuesto3 <> SOURCE.CIMPUESTO3 " +
               "THEN UPDATE SET TARGET.codigo = SOURCE.CCODIGOPRODUCTO, " +
               "TARGET.nombre = SOURCE.CNOMBREPRODUCTO , " +
               "TARGET.unidadBase = SOURCE.CIDUNIDADBASE , " +
               "TARGET.precio1 = SOURCE.CPRECIO1 , " +
               "TARGET.precio2 = SOURCE.CPRECIO2 , " +
               "TARGET.precio3 = SOURCE.CPRECIO3 , " +
               "TARGET.precio4 = SOURCE.CPRECIO4 , " +
               "TARGET.precio5 = SOURCE.CPRECIO5, "+
               "TARGET.precio6 = SOURCE.CPRECIO6 , " +
               "TARGET.precio7 = SOURCE.CPRECIO7 , " +
               "TARGET.precio8 = SOURCE.CPRECIO8 , " +
               "TARGET.precio9 = SOURCE.CPRECIO9 , " +
               "TARGET.precio10 = SOURCE.CPRECIO10 , " +
               "TARGET.cestatus = SOURCE.CSTATUSPRODUCTO , " +
               "TARGET.actualizado = 1 , " +
               "TARGET.impuesto1 = SOURCE.CIMPUESTO1 , " +
               "TARGET.impuesto2 = SOURCE.CIMPUESTO2 , " +
               "TARGET.impuesto3 = SOURCE.CIMPUESTO3 " +
               "WHEN NOT MATCHED BY TARGET and " +
               "SOURCE.CCODIGOPRODUCTO != '(Ninguno)' and " +
               "SOURCE.CTIPOPRODUCTO = 1 and " +
               "SOURCE.CSTATUSPRODUCTO = 1 THEN " +
               "INSERT(idProducto, codigo, nombre, precio1, precio2, precio3, precio4, precio5, precio6, precio7, precio8, precio9, precio10, cestatus, actualizado, ultimaMod, unidadBase, impuesto1,impuesto2, impuesto3) " +
               "VALUES(SOURCE.CIDPRODUCTO, " +
               "SOURCE.CCODIGOPRODUCTO, " +
               "SOURCE.CNOMBREPRODUCTO, " +
               "SOURCE.CPRECIO1, " +
               "SOURCE.CPRECIO2, " +
               "SOURCE.CPRECIO3, " +
               "SOURCE.CPRECIO4, " +
               "SOURCE.CPRECIO5, " +
               "SOURCE.CPRECIO6, " +
               "SOURCE.CPRECIO7, " +
               "SOURCE.CPRECIO8, " +
               "SOURCE.CPRECIO9, " +
               "SOURCE.CPRECIO10, " +
               "SOURCE.CSTATUSPRODUCTO, " +
               "1, " +
               "GETDATE(), " +
               "SOURCE.CIDUNIDADBASE, " +
               "SOURCE.CIMPUESTO1, " +
               "SOURCE.CIMPUESTO2, " +
               "SOURCE.CIMPUESTO3 ); ";

        /// <summary>
        /// The update strings flag every row of their table, so the matching select that follows
        /// returns the whole table and not just the rows the last merge touched.
        /// </summary>
        public static String updateProduct = "  UPDATE CSI_Producto_ADME set actualizado = 1; ";
        public static String updateClient = " UPDATE CSI_Cliente_ADME set actualizado = 1; ";
        public static String updateWarehouse = " UPDATE CSI_Almacen_ADME set actualizado = 1; ";
        public static String updateAgent = " UPDATE  CSI_Agente_ADME set actualizado = 1; ";
        public static String updateConversionUnit = " UPDATE CSI_ConversionUnidad_ADME set actualizado = 1; ";
        public static String updateUnit = " UPDATE CSI_Unidad_ADME set actualizado = 1; ";


        /// <summary>
        /// These deletes have no WHERE clause and remove every row of their table.
        /// </summary>
        public static String deleteProducts = "DELETE FROM CSI_Producto_ADME";
        public static String deleteClients = "DELETE FROM CSI_Cliente_ADME";
        public static String deleteWarehouses = "DELETE FROM CSI_Almacen_ADME";
        public static String deleteAgent = "DELETE FROM CSI_Agente_ADME";
        public static String deleteConversionUnit = "DELETE FROM CSI_ConversionUnidad_ADME";
        public static String deleteUnit = "DELETE FROM CSI_Unidad_ADME";

        /// <summary>
        /// Returns flagged products ordered by idProducto. A NULL promocion comes back as 0 under
        /// the alias promo. ultimaMod is converted with style 20, so a value reads like '2020-01-31
        /// 14:05:00' and not as a datetime.
        /// </summary>
        public static String productosInsert = "select  idProducto, codigo, nombre, unidadBase, precio1, precio2, precio3, precio4, precio5, precio6, precio7, precio8, precio9, precio10, ISNULL(promocion,0) promo, cestatus,  CONVERT(varchar,ultimaMod,20) ultimaMod, impuesto1,impuesto2, impuesto3 from CSI_Producto_ADME where actualizado = 1 order by idProducto";


        /// <summary>
        /// On insert, agents with CIDAGENTE 0 or CTIPOAGENTE 4 or 5 are skipped, and new rows get
        /// cEstatus '1'. Updates rewrite code and name and refresh ultimaAct.
        /// </summary>
        public static String mergeAgentes = "MERGE CSI_Agente_ADME AS TARGET USING admAgentes AS SOURCE ON  TARGET.idAgente = SOURCE.CIDAGENTE WHEN MATCHED AND  TARGET.codAgente <> SOURCE.CCODIGOAGENTE OR TARGET.cNombreAgente <> SOURCE.CNOMBREAGENTE THEN UPDATE SET TARGET.codAgente = SOURCE.CCODIGOAGENTE, TARGET.cNombreAgente = SOURCE.CNOMBREAGENTE, TARGET.actualizado = '1', TARGET.ultimaAct = GETDATE() WHEN NOT MATCHED BY TARGET AND SOURCE.CIDAGENTE <> 0 AND SOURCE.CTIPOAGENTE <> 4 AND SOURCE.CTIPOAGENTE <> 5 THEN INSERT(idAgente, codAgente, cNombreAgente, cEstatus, actualizado, ultimaAct) VALUES(SOURCE.CIDAGENTE, SOURCE.CCODIGOAGENTE, SOURCE.CNOMBREAGENTE, '1', '1', GETDATE());";
        public static String agentesInsert = "select * from CSI_Agente_ADME where actualizado = 1";

        /// <summary>
        /// The CTE sums overdue balances per client from admDocumentos. It counts only documents
        /// with CPENDIENTE &gt; 0, CUSACLIENTE = 1, CNATURALEZA 0 or 1 and a due date before now.
        /// Naturaleza 1 amounts are subtracted: an overdue 500 with naturaleza 0 and an overdue 200
        /// with naturaleza 1 give saldoVencido 300. The left join plus coalesce gives 0 to clients
        /// with no such documents, so they still merge. Inserts skip id 0 and CTIPOCLIENTE 3.
        /// </summary>
        public static String mergeClientes = " WITH SaldoVencidoPorCliente as (" + 
            "   SELECT CIDCLIENTEPROVEEDOR, SUM(IIF(CNATURALEZA = 1, -CPENDIENTE, CPENDIENTE)) as saldoVencido " +
            "   FROM admDocumentos " +
            "    WHERE CPENDIENTE > 0 AND CUSACLIENTE = 1 AND CNATURALEZA IN (0,1) " +
            "   AND CFECHAVENCIMIENTO < GETDATE() " +
            "   group by CIDCLIENTEPROVEEDOR) " +
            " MERGE CSI_Cliente_ADME AS TARGET" +
            " USING (" +
            "   select src.*, coalesce(svc.saldoVencido,0) as saldoVencido" +
            "   from admClientes src" +
            "   left join SaldoVencidoPorCliente svc on src.CIDCLIENTEPROVEEDOR = svc.CIDCLIENTEPROVEEDOR " +
            " ) " +
            " AS SOURCE" +
            " ON  TARGET.idCliente = SOURCE.CIDCLIENTEPROVEEDOR WHEN MATCHED AND " +
            " (TARGET.codCliente <> SOURCE.CCODIGOCLIENTE " +
            "  OR TARGET.nombreCli <> SOURCE.CRAZONSOCIAL " +
            "  OR TARGET.clistaPrecios <> SOURCE.CLISTAPRECIOCLIENTE " +
            "  OR TARGET.cEstatus <> SOURCE.CESTATUS " +
            "  OR TARGET.saldoVencido <> SOURCE.saldoVencido ) " +
            " THEN " +
            " UPDATE SET " +
            " TARGET.codCliente = SOURCE.CCODIGOCLIENTE, " +
            " TARGET.nombreCli = SOURCE.CRAZONSOCIAL, " +
            " TARGET.clistaPrecios = SOURCE.CLISTAPRECIOCLIENTE, " +
            " TARGET.cEstatus = SOURCE.CESTATUS, " +
            " TARGET.saldoVencido = SOURCE.saldoVencido, " +
            " TARGET.actualizado = '1', TARGET.ultimaAct = GETDATE() WHEN NOT MATCHED BY TARGET AND SOURCE.CIDCLIENTEPROVEEDOR <> 0 " +
            " AND SOURCE.CTIPOCLIENTE <> 3 " +
            " THEN " +
            " INSERT " +
            " (idCliente, " +
            " codCliente, " +
            " nombreCli, " +
            " cEstatus, " +
            " clistaPrecios, " +
            " saldoVencido, " +
            " actualizado, " +
            " ultimaAct) " +
            " VALUES(" +
            " SOURCE.CIDCLIENTEPROVEEDOR, " +
            " SOURCE.CCODIGOCLIENTE, " +
            " SOURCE.CRAZONSOCIAL, " +
            " SOURCE.CESTATUS, " +
            " SOURCE.CLISTAPRECIOCLIENTE, " +
            " SOURCE.saldoVencido," +
            " '1', " +
            " GETDATE());";
        /// <summary>
        /// Reads every column of the client rows flagged by the merge or by updateClient.
        /// </summary>
        public static String clientesInsert = "select * from CSI_Cliente_ADME where actualizado = 1";

        /// <summary>
        /// Units are keyed on CIDUNIDAD. The name and abbreviation are compared and copied, and id
        /// 0 is never inserted.
        /// </summary>
        public static String mergeUnidades = "MERGE CSI_Unidad_ADME AS TARGET USING admUnidadesMedidaPeso AS SOURCE ON " +
            " TARGET.idUnidad = SOURCE.CIDUNIDAD WHEN MATCHED AND TARGET.nombreUnidad <> SOURCE.CNOMBREUNIDAD OR TARGET.abreviatura <> SOURCE.CABREVIATURA " +
            " THEN UPDATE SET TARGET.nombreUnidad = SOURCE.CNOMBREUNIDAD, TARGET.abreviatura = SOURCE.CABREVIATURA, TARGET.actualizado = '1', TARGET.ultimaAct = GETDATE() " +
            " WHEN NOT MATCHED BY TARGET AND SOURCE.CIDUNIDAD <> 0 " +
            " THEN INSERT(idUnidad, nombreUnidad, abreviatura, actualizado, ultimaAct) " +
            " VALUES(SOURCE.CIDUNIDAD, SOURCE.CNOMBREUNIDAD, SOURCE.CABREVIATURA, '1', GETDATE());";
        public static String unidadesInsert = "select * from CSI_Unidad_ADME where actualizado = 1";

        /// <summary>
        /// Conversions are keyed on the source CIDAUTOINCSQL, not on the unit pair. Unlike the
        /// other merges, the insert branch has no filter, so every unmatched source row is added.
        /// </summary>
        public static String mergeConversion = " MERGE CSI_ConversionUnidad_ADME AS TARGET USING admConversionesUnidad AS SOURCE " +
            " ON TARGET.idConversion = SOURCE.CIDAUTOINCSQL " +
            " WHEN MATCHED AND TARGET.idUnidad1 <> SOURCE.CIDUNIDAD1 OR TARGET.idUnidad2 <> SOURCE.CIDUNIDAD2 OR TARGET.factor <> SOURCE.CFACTORCONVERSION " +
            " THEN UPDATE SET " +
            " TARGET.idUnidad1 = SOURCE.CIDUNIDAD1, TARGET.idUnidad2 = SOURCE.CIDUNIDAD2, TARGET.factor = SOURCE.CFACTORCONVERSION, TARGET.actualizado = '1', TARGET.ultimaAct = GETDATE()" +
            " WHEN NOT MATCHED BY TARGET THEN INSERT(idConversion, idUnidad1, idUnidad2, factor, actualizado, ultimaAct) " +
            " VALUES(SOURCE.CIDAUTOINCSQL, SOURCE.CIDUNIDAD1, SOURCE.CIDUNIDAD2, CFACTORCONVERSION, '1', GETDATE());";
        /// <summary>
        /// Returns the conversion rows flagged actualizado = 1, with all columns.
        /// </summary>
        public static String conversionInsert = "select * from CSI_ConversionUnidad_ADME where actualizado = 1";

        /// <summary>
        /// Reads the ten price-list names from admParametros, in the same order as precio1 through
        /// precio10 of the product table.
        /// </summary>
        public static string listaPrecios = "select  CNOMBRELISTA1, CNOMBRELISTA2, CNOMBRELISTA3, CNOMBRELISTA4, CNOMBRELISTA5, CNOMBRELISTA6, CNOMBRELISTA7, CNOMBRELISTA8, CNOMBRELISTA9, CNOMBRELISTA10 from admParametros";

        /// <summary>
        /// Reads the whole volume price range table with no filter and no flag check.
        /// </summary>
        public static string preciosPorVolumen = "select  * from CSI_rangoPrecio_ADME";

        /// <summary>
        /// Warehouses are keyed on CIDALMACEN. Inserts skip id 0 and the warehouse coded '999'.
        /// </summary>
        public static String mergeAlmacenes = "MERGE CSI_Almacen_ADME AS TARGET" +
            " USING admAlmacenes AS SOURCE" +
            " ON TARGET.idAlmacen = SOURCE.CIDALMACEN " +
            " WHEN MATCHED AND TARGET.codAlmacen <> SOURCE.CCODIGOALMACEN OR TARGET.nombreAlmacen <> SOURCE.CNOMBREALMACEN " +
            " THEN UPDATE SET TARGET.codAlmacen = SOURCE.CCODIGOALMACEN, TARGET.nombreAlmacen = SOURCE.CNOMBREALMACEN, TARGET.actualizado = '1', TARGET.ultimaAct = GETDATE() " +
            " WHEN NOT MATCHED BY TARGET AND SOURCE.CIDALMACEN <> 0 AND SOURCE.CCODIGOALMACEN <> '999'" +
            " THEN INSERT(idAlmacen, codAlmacen, nombreAlmacen, actualizado, ultimaAct) " +
            " VALUES(SOURCE.CIDALMACEN, SOURCE.CCODIGOALMACEN, SOURCE.CNOMBREALMACEN, '1', GETDATE());";
        /// <summary>
        /// Returns the warehouses flagged by mergeAlmacenes or updateWarehouse.
        /// </summary>
        public static String almacenesInsert = "select * from CSI_Almacen_ADME where actualizado = 1";

        #endregion
    }
}
