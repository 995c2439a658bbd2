/*
 * Converts object sequences into DataTables by reflection, and sums DataTable columns per group by
 * generating C# LINQ source, compiling it in memory with CodeDOM and invoking it through
 * reflection. Sum checks the names, gets the source text from GetCompilerSource, compiles it, then
 * calls the generated DynamicCode.DynamicLinq.Sum on the same table. EnumerableToDatatable works
 * on its own, apart from the other two methods.
 */
using System.Data;
using System.CodeDom.Compiler;
using System.Reflection;
using Microsoft.CSharp;
using System.Collections.Generic;
using System.Text;

namespace Thesis.Utility.Common
{
    public class LinqHelper
    {
        /// <summary>
        /// linq结果集转datatable
        /// </summary>
        /// <param name="enumerable"></param>
        /// <returns></returns>
        public static DataTable EnumerableToDatatable(IEnumerable<object> enumerable)
        {
            // Columns come from the first item's public properties. An empty sequence returns a
            // table with no columns and no rows.
            DataTable dataTable = new DataTable();
            foreach (object item in enumerable)
            {
                // Properties are read from each item's own runtime type, so every later item's
                // property names must already exist as columns or the row indexer throws.
                PropertyInfo[] properties = item.GetType().GetProperties();
                if (dataTable.Columns.Count == 0)
                {
                    // A DataColumn can't be of a Nullable type, so such a property gets its underlying type.
                    foreach (PropertyInfo property in properties)
                    {
                        dataTable.Columns.Add(property.Name, System.Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
                    }
                }
                DataRow row = dataTable.NewRow();
                foreach (PropertyInfo property in properties)
                {
                    // A null property value is stored as DBNull, the value a DataRow uses for a
                    // missing cell.
                    row[property.Name] = property.GetValue(item, null) ?? System.DBNull.Value;
                }
                dataTable.Rows.Add(row);
            }
            return dataTable;
        }

        /// <summary>
        /// 按group求和
        /// </summary>
        /// <param name="table"></param>
        /// <param name="groupFields">分组字段集,第一个为第二个的父级,以此类推</param>
        /// <param name="sumFields">求和字段集</param>
        /// <returns></returns>
        public IList<object> Sum(DataTable table, List<string> groupFields, List<string> sumFields)
        {
            CSharpCodeProvider csharpCodeProvider = new CSharpCodeProvider();
            foreach (string field in groupFields)
            {
                // Every group and sum name must be a valid C# identifier, because
                // GetCompilerSource writes them into the source as member names. One invalid name
                // returns null before anything is compiled.
                if (!csharpCodeProvider.IsValidIdentifier(field))
                    return null;
            }
            foreach (string field in sumFields)
            {
                if (!csharpCodeProvider.IsValidIdentifier(field))
                    return null;
            }
            ICodeCompiler codeCompiler = csharpCodeProvider.CreateCompiler();
            System.CodeDom.Compiler.CompilerParameters compilerParameters = new System.CodeDom.Compiler.CompilerParameters();
            compilerParameters.ReferencedAssemblies.Add("System.dll");
            compilerParameters.ReferencedAssemblies.Add("System.Core.dll");
            compilerParameters.ReferencedAssemblies.Add("System.Data.dll");
            compilerParameters.ReferencedAssemblies.Add("System.Data.DataSetExtensions.dll");
            compilerParameters.ReferencedAssemblies.Add("System.Xml.dll");
            compilerParameters.GenerateExecutable = false;
            // The assembly is built in memory and loaded into the current process. The referenced
            // assemblies supply DataTable and the AsEnumerable and Field extensions that the
            // generated code uses.
            compilerParameters.GenerateInMemory = true;
            var result = codeCompiler.CompileAssemblyFromSource(compilerParameters, GetCompilerSource(table, groupFields, sumFields));
            // A compile error returns null, and the errors in result are not passed on. On success
            // the class is created by its fixed name and its Sum is called with the table.
            if (!result.Errors.HasErrors)
            {
                var asm = result.CompiledAssembly;
                object oLinq = asm.CreateInstance("DynamicCode.DynamicLinq");
                MethodInfo methodInfo = oLinq.GetType().GetMethod("Sum");
                return (IList<object>)methodInfo.Invoke(oLinq, new object[] { table });
            }
            return null;
        }

        private string GetCompilerSource(DataTable table, IList<string> groupFields, IList<string> sumFields)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("using System;");
            sb.AppendLine("using System.Linq;");
            sb.AppendLine("using System.Collections.Generic;");
            sb.AppendLine("using System.Data;");
            sb.Append("namespace DynamicCode");
            sb.AppendLine("{");
            sb.AppendLine("    public class DynamicLinq");
            sb.AppendLine("    {");
            sb.AppendLine("        public IList<object> Sum(DataTable table)");
            sb.AppendLine("        {");
            // For groupFields [Dept] and sumFields [Amt], the text becomes group row by new {
            // Dept=row["Dept"], } into t select new{ Dept=t.Key.Dept, Amt = t.Sum(...), }; rows
            // A,2 and A,3 yield one item with Dept A and Amt 5.
            sb.AppendLine("             var q = from row in table.AsEnumerable() group row by new {");
            foreach (string groupField in groupFields)
            {
                // The key holds the raw column values as objects, so rows share a group only when
                // all group fields compare equal.
                sb.AppendFormat("                     {0}=row[\"{0}\"],", groupField);
                sb.AppendLine();
            }
            sb.AppendLine("                 } into t select new{");
            foreach (string groupField in groupFields)
            {
                sb.AppendFormat("{0}=t.Key.{0},", groupField);
                sb.AppendLine();
            }
            foreach (string sumField in sumFields)
            {
                // Each sum reads the column as decimal? and counts nulls as 0, so sum columns must
                // hold decimal values or DBNull; otherwise Field throws when the generated Sum
                // runs.
                sb.AppendFormat("   {0} = t.Sum(row => row.Field<decimal?>(\"{0}\").GetValueOrDefault(0)),", sumField);
                sb.AppendLine();
            }

            sb.AppendLine("                     };");
            sb.AppendLine("             return q.ToList<object>();");
            sb.AppendLine("        }public string Hello(){return string.Empty;}");
            sb.AppendLine("    }");
            sb.AppendLine("}");
            return sb.ToString();
        }
    }
}
