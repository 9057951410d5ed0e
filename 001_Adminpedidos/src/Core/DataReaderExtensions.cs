/*
 * Fills objects from the current result of a DbDataReader by matching each column name to a public
 * instance property of the target type, compared after ToUpper so case is ignored. MapToEntity
 * consumes at most one row and MapToList every remaining row. Both build the name lookup once per
 * call, skip columns with no matching or writable property, and turn DBNull into null.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace Admin_pedidos.Core
{
    public static class DataReaderExtensions
    {
        public static T MapToEntity<T>(this DbDataReader dr) where T : class, new()
        {
            Type type = typeof(T);
            Dictionary<string, PropertyInfo> props = new Dictionary<string, PropertyInfo>();
            // ToDictionary throws ArgumentException if T has two public properties whose names are
            // equal after ToUpper.
            props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance).ToDictionary(p => p.Name.ToUpper(), p => p);
            T item = null;
            if (dr.Read())
            {
                item = new T();

                for (int i = 0; i < dr.FieldCount; i++)
                {
                    if (props.ContainsKey(dr.GetName(i).ToUpper()))
                    {
                        var info = props[dr.GetName(i).ToUpper()];
                        if ((info != null) && info.CanWrite)
                        {
                            var val = dr.GetValue(i);
                            // Values are assigned with no conversion, so each property must accept
                            // the column's runtime type.
                            info.SetValue(item, (val == DBNull.Value) ? null : val, null);
                        }
                    }
                }
            }

            return item;
        }
        public static List<T> MapToList<T>(this DbDataReader dr) where T : new()
        {
            // A null reader, or one with no rows, yields null rather than an empty list.
            if (dr != null && dr.HasRows)
            {
                Type type = typeof(T);
                List<T> ret = new List<T>();
                Dictionary<string, PropertyInfo> props = new Dictionary<string, PropertyInfo>();
                props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance).ToDictionary(p => p.Name.ToUpper(), p => p);

                while (dr.Read())
                {
                    T item = new T();

                    for (int i = 0; i < dr.FieldCount; i++)
                    {
                        if (props.ContainsKey(dr.GetName(i).ToUpper()))
                        {
                            var info = props[dr.GetName(i).ToUpper()];
                            if ((info != null) && info.CanWrite)
                            {
                                var val = dr.GetValue(i);
                                info.SetValue(item, (val == DBNull.Value) ? null : val, null);
                            }
                        }
                    }

                    ret.Add(item);
                }

                return ret;
            }

            return null;
        }
    }
}
