/*
 * Manages classification list boxes. establecerdatos fills a list box with the values of one
 * classification id taken from a table. changeelement and claneallclasification move one item or
 * every item from one list box to another. getclasificaciones reads the items back from a list
 * box, or fetches classifications of a type through the model.
 */
using Admin_pedidos.modelo;
using Admin_pedidos.modelo.Entities;
using Admin_pedidos.util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Admin_pedidos.controlador
{
    class controladorClasificaciones
    {
        modeloClasificacion modelo;
        string tipo;
        ListBox lbc1;
        ListBox lbc2;
        ListBox lbc3;
        ListBox lbc4;
        ListBox lbc5;
        ListBox lbc6;

        /// <summary>
        /// values[0] is the type and values 1 to 6 are list boxes. The as casts yield null instead
        /// of throwing when an element has another type.
        /// </summary>
        public controladorClasificaciones(Object[] values)
        {
            this.modelo = new modeloClasificacion();

            tipo = values[0] as string;
            lbc1 = values[1] as ListBox;
            lbc2 = values[2] as ListBox;
            lbc3 = values[3] as ListBox;
            lbc4 = values[4] as ListBox;
            lbc5 = values[5] as ListBox;
            lbc6 = values[6] as ListBox;

        }

        public DataTable obtenerclasificacion()
        {
            return this.modelo.obtenerClasificador(tipo);
        }
        public void establecerdatos(ListBox list, DataTable dt, int valor)
        {
            List<clasificaciones> coleccion = new List<clasificaciones>();
          
            // Keeps the rows whose CIDCLASIFICACION equals valor; for example, 3 gives the filter
            // CIDCLASIFICACION='3'. Column 1 becomes the text and column 0 the id. Items are
            // appended to whatever the list already holds.
            DataView view = new DataView(dt, "CIDCLASIFICACION='" + valor + "'", "", DataViewRowState.CurrentRows);
            DataTable selected = view.ToTable();
            foreach (DataRow s in selected.Rows)
            {
                list.Items.Add(new clasificaciones() { CVALORCLASIFICACION = s[1].ToString(), CIDVALORCLASIFICACION = s[0].ToString() });
            }
            list.DisplayMember = "CVALORCLASIFICACION";
            list.ValueMember = "CIDVALORCLASIFICACION";
        }

        public void changeelement(ListBox lis, ListBox lisd) {
            if (lis.SelectedItem==null)
            {
                return;
            }
            // The item is added to the destination before its index is removed from the source, so
            // the same object moves across.
            lisd.Items.Add(lis.SelectedItem);
            lis.Items.RemoveAt(lis.SelectedIndex);
        }

        public void claneallclasification(ListBox lis, ListBox lisd) {
            // Copies every item in order, then empties the source in one step.
            for (int i = 0; i < lis.Items.Count; i++)
            {
                lisd.Items.Add(lis.Items[i]);
            }
            lis.Items.Clear();
        }

        public List<clasificaciones> getclasificaciones(ListBox list) {
            List<clasificaciones> datos = new List<clasificaciones>();
            // Each item is cast to clasificaciones, so an item of any other type throws
            // InvalidCastException.
            foreach(clasificaciones item in list.Items)
            {
                datos.Add(item);
            }
            return datos;
        }
        public DataTable getclasificaciones(string tipo) {
            return this.modelo.getclasificaciones(tipo);
        }
    }
}
