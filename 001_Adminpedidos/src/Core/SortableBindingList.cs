using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Admin_pedidos.Core
{
    /// <summary>
    /// A BindingList that a DataGridView can sort by clicking column headers; sorting reorders the
    /// underlying list in place.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool isSorted;
        private ListSortDirection sortDirection;
        private PropertyDescriptor sortProperty;

        // Constructor
        public SortableBindingList() : base()
        {
        }

        // Método para realizar la ordenación
        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            ((List<T>)Items).Sort(new PropertyComparer<T>(prop, direction));
            isSorted = true;
            sortDirection = direction;
            sortProperty = prop;

            // Asegurarse de que la UI se actualiza
            this.ResetBindings();
        }

        // Método para quitar la ordenación
        protected override void RemoveSortCore()
        {
            isSorted = false;
            // Removing the sort leaves the items in their sorted order; only the sort state is
            // cleared.
            sortDirection = ListSortDirection.Ascending;
            sortProperty = null;

            // Asegurarse de que la UI se actualiza
            this.ResetBindings();
        }

        // Propiedad para obtener el estado de ordenación
        protected override bool IsSortedCore
        {
            get { return isSorted; }
        }

        // Propiedad para obtener la propiedad de ordenación
        protected override PropertyDescriptor SortPropertyCore
        {
            get { return sortProperty; }
        }

        // Propiedad para obtener la dirección de ordenación
        protected override ListSortDirection SortDirectionCore
        {
            get { return sortDirection; }
        }

        // Propiedad para indicar si soporta ordenación
        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        // Método para ordenar manualmente
        public void Sort(string propertyName, ListSortDirection direction)
        {
            // The property name is matched ignoring case; an unknown name leaves the list
            // unchanged.
            var prop = TypeDescriptor.GetProperties(typeof(T)).Find(propertyName, true);
            if (prop != null)
            {
                ApplySortCore(prop, direction);
            }
        }
    }

    // Clase para comparar propiedades de los elementos de la lista
    public class PropertyComparer<T> : IComparer<T>
    {
        private PropertyDescriptor property;
        private ListSortDirection direction;

        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            this.property = property;
            this.direction = direction;
        }

        public int Compare(T x, T y)
        {
            object xValue = property.GetValue(x);
            object yValue = property.GetValue(y);

            // The default comparer needs IComparable values, with null ordering first; mixed or
            // non-comparable types throw during the sort.
            int result = Comparer<object>.Default.Compare(xValue, yValue);

            if (direction == ListSortDirection.Descending)
            {
                result = -result;
            }

            return result;
        }
    }
}
