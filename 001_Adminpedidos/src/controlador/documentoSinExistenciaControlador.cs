/*
 * Narrows a list of orders to those that contain at least one product whose stock is below the
 * units requested. Order ids and short product ids are turned into parenthesised, comma-separated
 * lists. The model returns the products of those orders, and the matching is done in memory.
 */
using Admin_pedidos.modelo;
using Admin_pedidos.modelo.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Admin_pedidos.controlador
{
    class documentoSinExistenciaControlador
    {
        documentoSinExistenciaModelo modelo;
        public documentoSinExistenciaControlador()
        {
            modelo =new documentoSinExistenciaModelo();
        }
        internal void filtrarPedidos(ref List<Documento> documentos, List<Movimiento> productos)
        {
            List < int> pedidos = documentos.Select(x => x.Id).ToList();
            string sqlPedidos = pedidos.Count>0?  "(" + string.Join(",", pedidos) + ")":"";

            // For example, a product with Existencia 2 and Unidades 5 is short; one with 5 and 5
            // is not.
            List<int> productosSinExistencia = productos.Where(x => x.Existencia < x.Unidades).ToList().Select(x => x.IdProducto).ToList();
            string sqlProductSinExist = productosSinExistencia.Count>0 ? "(" + string.Join(",", productosSinExistencia) + ")":"";

            DataTable productosTodo = modelo.obtenerProductosDePedidos(sqlPedidos);
            // With no short products, no rows are selected, so the list of orders becomes empty.
            DataRow[] productosFiltrados = sqlProductSinExist != "" ? productosTodo.Select("idProducto in " + sqlProductSinExist, "sqlP") : new DataRow[0];
            List<int> idPedidosSinExistencia = productosFiltrados.Select(dr => dr.Field<int>("sqlP")).ToList();

            // The filtered list replaces the caller's list through ref. Order ids are read from
            // the sqlP column.
            documentos = documentos.Where(e => idPedidosSinExistencia.Contains(e.Id)).ToList();
        }

        internal DataTable getProductos(string idPedidos) {
            return modelo.movimientosPedidos(idPedidos);
        }

    }
}
