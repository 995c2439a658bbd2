/*
 * Converts a DataTable to a byte array plus an XML schema string, and back again. Serialize stores
 * each row's ItemArray in a jagged object array written with BinaryFormatter, and captures the
 * columns with WriteXmlSchema. Deserialize rebuilds the columns from that schema first, then reads
 * the rows and adds them by position. Both outputs of one Serialize call must therefore be passed
 * together.
 */
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Thesis.Utility.Common
{
    /// <summary>
    /// 对象转换
    /// </summary>
    public class DataTableConvert
    {
        /// <summary>
        /// 将DataTable序列化为字符串和byte[]流
        /// </summary>
        /// <param name="myDataTable"></param>
        /// <param name="serializedTableData"></param>
        /// <param name="tableSchema"></param>
        public static void Serialize(DataTable myDataTable, out byte[] serializedTableData, out string tableSchema)
        {
            // Only current values are kept; row state and original versions are not part of the
            // output.
            object[][] tableRows = new object[myDataTable.Rows.Count][];
            for (int i = 0; i < myDataTable.Rows.Count; i++)
            {
                tableRows[i] = myDataTable.Rows[i].ItemArray;
            }
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream dtStream = new MemoryStream();
            bf.Serialize(dtStream, tableRows);
            serializedTableData = dtStream.ToArray();
            // Serialize the schema, don't worry about the size (it is pretty small)
            StringBuilder tableSchemaStringBuilder = new StringBuilder();
            StringWriter tableSchemaStringWriter = new StringWriter(tableSchemaStringBuilder);
            myDataTable.WriteXmlSchema(tableSchemaStringWriter);
            tableSchema = tableSchemaStringBuilder.ToString();
        }

        /// <summary>
        /// 将字符串和byte[]流反序列化为DataTable（行中只允许基本类型的值）
        /// </summary>
        /// <param name="serializedTableData"></param>
        /// <param name="tableSchema"></param>
        /// <returns></returns>
        public static DataTable Deserialize(byte[] serializedTableData, string tableSchema)
        {
            DataTable newTable = new DataTable();
            StringReader tableSchemaStringReader = new StringReader(tableSchema);
            newTable.ReadXmlSchema(tableSchemaStringReader);

            // Setting Binder hands type resolution during deserialization to BasicTypeBinder; the
            // summary limits row values to basic types.
            BinaryFormatter bf = new BinaryFormatter { Binder = new BasicTypeBinder() };

            MemoryStream dtStream = new MemoryStream(serializedTableData);
            object[][] tableRows = (object[][])bf.Deserialize(dtStream);

            // MinimumCapacity reserves room for every row, and BeginLoadData suspends
            // notifications, index maintenance and constraint checks until EndLoadData applies
            // them once.
            newTable.MinimumCapacity = tableRows.Length;
            newTable.BeginLoadData();
            for (int i = 0; i < tableRows.Length; i++)
            {
                // Rows.Add matches values to columns by position, so the schema's column order
                // must match the ItemArray order written by Serialize.
                newTable.Rows.Add(tableRows[i]);
            }
            newTable.EndLoadData();

            return newTable;
        }
    }
}
