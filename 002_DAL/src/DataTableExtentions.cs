/*
 * Maps DataRows to new T instances by copying each column into the public writable instance
 * property of the same name, converting with Convert.ChangeType. Columns with no matching property
 * are ignored, and properties with no column keep their defaults. ConvertToList applies this to
 * every row in order.
 */
using System;
using System.Collections.Generic;
using System.Data;
namespace DAL
{
    /// <summary>
    /// DataTable 扩展
    /// </summary>
    public static class DataTableExtentions
    {
        //转换成实体类型

        public static T ConvertToEntity<T>(this DataRow tableRow) where T : new()
        {
            Type classType =typeof(T);
            T t = new T();
            foreach (DataColumn col in tableRow.Table.Columns)
            {
                string colName = col.ColumnName;
                // GetProperty is called without IgnoreCase, so column and property names must
                // match in case.
                System.Reflection.PropertyInfo pro = classType.GetProperty(colName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                if (pro != null && pro.CanWrite)
                {
                    object obj = tableRow[colName];
                    // For a string property, DBNull is skipped and the property stays null.
                    if (obj is DBNull && pro.PropertyType == typeof(string))
                    {//DBNull不能转换到String类型，如果数据表是DBNull，则为null
                        continue;
                    }else
                    {
                        //如果是Null类型，则要先取基本类型，然后再转换
                        //如果不是，则可以直接进行转换
                        bool isNullable = Nullable.GetUnderlyingType(pro.PropertyType) != null;
                        
                        // For a Nullable property, DBNull becomes null; any other value is
                        // converted to the underlying type, so an int column can fill a long?
                        // property.
                        if (isNullable)
                        {
                            if (obj is DBNull)
                            {
                                obj = null;
                            }
                            else
                            {
                                obj = Convert.ChangeType(obj, Nullable.GetUnderlyingType(pro.PropertyType));
                            }
                        }else
                        {
                            // For a DBNull value with a non-nullable, non-string property,
                            // Convert.ChangeType throws and the mapping stops.
                            obj = Convert.ChangeType(obj, pro.PropertyType);
                        }
                        pro.SetValue(t,obj,null);
                    }
                }
            }
            return t;
        }

        /// <summary>
        /// Maps each row with ConvertToEntity; an empty table gives an empty list.
        /// </summary>
        public static List <T> ConvertToList<T>(this DataTable table ) where T:new()
        {
            Type classType = typeof(T);
            
            List<T> result = new List<T>();

            foreach (DataRow row in table.Rows)
            {
                T t = ConvertToEntity<T>(row);
                result.Add(t);
            }
            return result;
        }
    }
}
