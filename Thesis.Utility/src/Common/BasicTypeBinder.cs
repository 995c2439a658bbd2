/*
 * Limits binary deserialization to primitive-like values and arrays of them. BindToType resolves
 * the assembly-qualified name, strips array ranks down to the element type, and throws
 * SerializationException for any element outside the allowed set. It acts only when assigned as a
 * formatter's Binder before Deserialize runs.
 */
using System;
using System.Runtime.Serialization;

namespace Thesis.Utility.Common
{
    /// <summary>
    /// 二进制反序列化时只还原基本类型（数字、字符串、日期、DBNull等）及其数组，其他类型一律拒绝
    /// </summary>
    internal sealed class BasicTypeBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // A name that cannot be resolved gives null here and is rejected below instead of
            // being returned.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            Type element = type;
            // Jagged and multi-rank arrays such as int[][] or string[,] unwrap to int or string,
            // so arrays are judged by their innermost element.
            while (element != null && element.IsArray)
            {
                element = element.GetElementType();
            }
            // DBNull 以 UnitySerializationHolder 的形式写入
            if (element == null || !(element.IsPrimitive || element == typeof(object) || element == typeof(string) || element == typeof(decimal)
                || element == typeof(DateTime) || element == typeof(TimeSpan) || element == typeof(Guid) || element == typeof(DBNull)
                || element.FullName == "System.UnitySerializationHolder"))
            {
                throw new SerializationException("不允许反序列化的类型: " + typeName);
            }
            return type;
        }
    }
}
