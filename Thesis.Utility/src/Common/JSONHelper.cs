/*
 * Builds JSON text by hand from DataTable contents, appending fragments to StringBuilders, for
 * datagrids, trees, property grids and status replies carrying isErrorFlag, Msg, total and rows.
 * Row arrays come from GetDataRowToJson, which DatatableConvertToJSON and the DataTableToJson
 * overloads wrap. Tree output starts at a parent ID in DataTableConverToTreeJSON or its string-ID
 * twin and recurses through BindChildNodes or BindChildNodes2, which append into the same builder.
 * GetTreeJSONDataStruct and GetPropertyGridJSONDtStruct create empty tables whose column names
 * match what the tree and property-grid writers read. Most text passes through
 * Common.ConvertToJSONStr, but some inputs, such as Attributes, editor, check, sOptions and
 * sFooter, go in as raw JSON.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace Thesis.Utility.Common
{
    /// <summary>
    /// The class has no fields, so its instance methods share no state between calls.
    /// </summary>
    public class JSONHelper
    {
        /// <summary>
        /// 转换datatable数据为弹出框的数据格式
        /// </summary>
        /// <param name="dt"></param>
        public void GetValidDatatable(DataTable dt)
        {
            // Edits the table in place: each non-DBNull cell is replaced by its ToString text with
            // every double-quote character removed, e.g. ab"c becomes abc; DBNull cells and an
            // empty table are left untouched.
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (!(dr[dc] is DBNull))
                        {
                            dr[dc] = dr[dc].ToString().Replace("\"", string.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取datagrid的json数据（附加footer）
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="sumColumns"></param>
        /// <param name="textColumn"></param>
        /// <param name="rowsCountColumn"></param>
        /// <returns></returns>
        public static string GetDatagridJsonWithFooter(DataTable dt, IList<string> sumColumns, string textColumn, string rowsCountColumn)
        {
            StringBuilder sb = new StringBuilder();
            // total is the full row count; unlike the DataTableToJson overloads, nothing here caps
            // the number of rows written.
            sb.Append("{\"total\":" + dt.Rows.Count + ",\"rows\":");
            sb.Append("[");
            // flag is true only before the first row, so a comma goes before every later row and
            // none trails the last.
            bool flag = true;
            //构造正常数据
            if (dt.Rows.Count > 0)
            {
                // Maps each column index to its column name so the row loop can look up the key by
                // position.
                Hashtable hs = new Hashtable();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    hs.Add(i, dt.Columns[i].ColumnName);
                }
                for (int row = 0; row < dt.Rows.Count; row++)
                {
                    if (!flag)
                        sb.Append(",");
                    // AppendLine leaves line breaks in the result; this method has no pass that
                    // strips them, unlike the DataTableToJson overloads.
                    sb.AppendLine("{");
                    for (int column = 0; column < dt.Columns.Count; column++)
                    {
                        if (column > 0)
                        {
                            sb.Append(",");
                        }
                        // Every value is written as its ToString text inside quotes, so numbers
                        // and dates also become JSON strings. Column names and values are escaped.
                        sb.Append(string.Format("\"{0}\":\"{1}\"", Common.ConvertToJSONStr(hs[column].ToString()), Common.ConvertToJSONStr(dt.Rows[row][column].ToString())));
                    }
                    sb.Append("}");
                    flag = false;
                }
            }
            //构造统计行
            sb.AppendLine("],\"footer\":[{");
            // The footer is one object whose textColumn field holds the fixed label 合计:.
            // textColumn, the sum column names and rowsCountColumn are written without
            // ConvertToJSONStr.
            sb.AppendFormat("\"{0}\":\"合计:\"", textColumn);

            IList<object> sumObjs = new List<object>();
            for (int sumCol = 0; sumCol < sumColumns.Count; sumCol++)
            {
                // Compute with an empty filter sums the named column over all rows, e.g. values 10
                // and 5 give 15. The name sits inside sum(...) as an expression, so it must be a
                // column name the expression parser accepts. With no non-null values Compute
                // yields DBNull, which AppendFormat writes as an empty string.
                sumObjs.Add(dt.Compute("sum(" + sumColumns[sumCol] + ")", string.Empty));
            }
            //输出统计字段
            for (int count = 0; count < sumObjs.Count; count++)
            {
                // sumObjs has the same order as sumColumns, so index count pairs each sum with its
                // column name.
                sb.AppendFormat(",\"{0}\":\"{1}\"", sumColumns[count], sumObjs[count]);
            }
            //输出其他非统计字段
            sb.AppendFormat(",\"{0}\":\"共{1}记录\"", rowsCountColumn, dt.Rows.Count);
            // Closes the footer object, the footer array and the outer object. The field written
            // just before is the row count as 共N记录, e.g. 共3记录 for three rows.
            sb.AppendLine("}]}");
            return sb.ToString();
        }

        /// <summary>
        /// 转换datatable数据为json
        /// </summary>
        /// <param name="Dt"></param>
        /// <returns></returns>
        public string DatatableConvertToJSON(DataTable Dt)
        {
            // Emits a bare JSON array of every row, with no total or wrapper object, and every
            // value as a quoted string.
            return GetDataRowToJson(Dt.Columns, Dt.Rows);
        }

        /// <summary>
        /// 返回标标JOSN树形数据结构
        /// </summary>
        /// <returns></returns>
        public DataTable GetTreeJSONDataStruct()
        {
            // Template for the tree writers: ID and ParentID are Int32; Text, Attributes and State
            // are strings. Attributes must hold a JSON member list such as "url":"a", because the
            // tree writers wrap it in braces without quoting.
            DataTable oDt = new DataTable("HStreeJSon");
            oDt.Columns.Add("ID", Type.GetType("System.Int32"));
            oDt.Columns.Add("ParentID", Type.GetType("System.Int32"));
            oDt.Columns.Add("Text");
            oDt.Columns.Add("Attributes");
            oDt.Columns.Add("State");
            return oDt;
        }

        /// <summary>
        /// 将tree的datatable数据转成json
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="check"></param>
        /// <returns></returns>
        public string DataTableConverToTreeJSON(DataTable dt, string check)
        {
            // Starts at parent ID "0", so the top-level nodes are the rows whose ParentID is 0.
            return DataTableConverToTreeJSON(dt, check, "0");
        }

        /// <summary>
        /// 将tree的datatable数据转成json
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="check"></param>
        /// <returns></returns>
        public string DataTableConverToTreeJSON(DataTable dt, string check, string sParentID)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            if (dt.Rows.Count > 0)
            {
                // Picks the direct children of sParentID, ordered by ID ascending so that sibling
                // order is fixed. An empty table or no matching row yields "[]".
                DataRow[] drs = dt.Select(string.Format("ParentID='{0}'", sParentID), "ID asc");
                string sTextVal;
                for (int i = 0; i < drs.Length; i++)
                {
                    sb.Append("{");
                    sTextVal = drs[i]["Text"].ToString();
                    sTextVal = Common.ConvertToJSONStr(sTextVal);
                    //加入id字段
                    sb.Append("\"id\":\"" + drs[i]["ID"] + "\",");
                    //加入text字段
                    sb.Append("\"text\":\"" + sTextVal + "\"");
                    if (dt.Columns.Contains("Attributes"))
                    {
                        // Attributes goes in raw between braces, so the cell must already be JSON
                        // member text; a DBNull cell gives an empty object {}.
                        sb.Append(",\"attributes\":{" + drs[i]["Attributes"] + "}");
                    }
                    // A DBNull State has empty ToString text and is skipped. Any non-empty value
                    // other than closed becomes open, e.g. expand gives open.
                    if (dt.Columns.Contains("State") && drs[i]["State"] != null && !string.IsNullOrEmpty(drs[i]["State"].ToString()))
                    {
                        if (drs[i]["State"].ToString() == "closed")
                        {
                            sb.Append(",\"state\": \"closed\"");
                        }
                        else
                        {
                            sb.Append(",\"state\": \"open\"");
                        }
                    }
                    // A children value of -1 writes an empty children array. This is the only way
                    // for a node to carry a children key without child rows, because
                    // BindChildNodes writes nothing for a leaf.
                    if (dt.Columns.Contains("children") && !string.IsNullOrEmpty(drs[i]["children"].ToString()) && drs[i]["children"].ToString() == "-1")
                    {
                        sb.Append(",\"children\": []");
                    }
                    // check goes in unquoted, so it must be JSON literal text such as true or
                    // false; the same value is applied to every node in the tree.
                    sb.Append(",\"checked\":" + check);
                    // ID must convert to Int32 here because BindChildNodes matches on an int;
                    // DataTableConverToTreeJSON2 passes it on as text instead.
                    int ParentID = Convert.ToInt32(drs[i]["ID"]);
                    // Children are appended before the node's closing brace so they nest inside
                    // it. A comma follows every node except the last sibling.
                    if (i < drs.Length - 1)
                    {
                        //递归绑定子节点
                        sb = BindChildNodes(sb, dt, ParentID, check);
                        sb.Append("},");
                    }
                    else
                    {
                        sb = BindChildNodes(sb, dt, ParentID, check);
                        sb.Append("}");
                    }
                }
            }
            sb.Append("]");
            return sb.ToString();
        }


        /// <summary>
        /// 将tree的datatable数据转成json
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="check"></param>
        /// <returns></returns>
        public string DataTableConverToTreeJSON2(DataTable dt, string check, string sParentID)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            if (dt.Rows.Count > 0)
            {
                DataRow[] drs = dt.Select(string.Format("ParentID='{0}'", sParentID), "ID asc");
                string sTextVal;
                for (int i = 0; i < drs.Length; i++)
                {
                    sb.Append("{");
                    sTextVal = drs[i]["Text"].ToString();
                    sTextVal = Common.ConvertToJSONStr(sTextVal);
                    //加入id字段
                    sb.Append("\"id\":\"" + drs[i]["ID"] + "\",");
                    //加入text字段
                    sb.Append("\"text\":\"" + sTextVal + "\"");
                    if (dt.Columns.Contains("Attributes"))
                    {
                        sb.Append(",\"attributes\":{" + drs[i]["Attributes"] + "}");
                    }
                    if (dt.Columns.Contains("State") && drs[i]["State"] != null && !string.IsNullOrEmpty(drs[i]["State"].ToString()))
                    {
                        if (drs[i]["State"].ToString() == "closed")
                        {
                            sb.Append(",\"state\": \"closed\"");
                        }
                        else
                        {
                            sb.Append(",\"state\": \"open\"");
                        }
                    }
                    if (dt.Columns.Contains("children") && !string.IsNullOrEmpty(drs[i]["children"].ToString()) && drs[i]["children"].ToString() == "-1")
                    {
                        sb.Append(",\"children\": []");
                    }
                    sb.Append(",\"checked\":" + check);
                    // Only difference from DataTableConverToTreeJSON: the ID is passed on as text,
                    // so IDs that don't convert to a number still link children to parents.
                    string ParentID = Convert.ToString(drs[i]["ID"]);
                    if (i < drs.Length - 1)
                    {
                        //递归绑定子节点
                        sb = BindChildNodes2(sb, dt, ParentID, check);
                        sb.Append("},");
                    }
                    else
                    {
                        sb = BindChildNodes2(sb, dt, ParentID, check);
                        sb.Append("}");
                    }
                }
            }
            sb.Append("]");
            return sb.ToString();
        }

        /// <summary>
        /// 绑定子节点集合（字符串ID）
        /// </summary>
        /// <param name="json">json字符串</param>
        /// <param name="dt">包含父子关系的数据源</param>
        /// <param name="id">当前子结点的PID</param>
        /// <returns></returns>
        private StringBuilder BindChildNodes2(StringBuilder json, DataTable dt, string id, string check)
        {
            // Finds rows whose ParentID equals this node's ID. If there are none, nothing is
            // appended, so a leaf has no children key.
            DataRow[] drs = dt.Select(String.Format("ParentID='{0}'", id), "ID asc");
            string sTextVal;
            for (int i = 0; i < drs.Length; i++)
            {
                // The children array opens only before the first child and closes with the }]
                // after the last, so the brackets appear only when at least one child exists.
                if (i == 0)
                {
                    json.Append(",\"children\": [");
                }
                json.Append("{");
                sTextVal = drs[i]["Text"].ToString();
                sTextVal = Common.ConvertToJSONStr(sTextVal);
                //加入id字段
                json.Append("\"id\":\"" + drs[i]["ID"] + "\",");
                //加入text字段
                json.Append("\"text\":\"" + sTextVal + "\"");
                if (dt.Columns.Contains("Attributes"))
                {
                    json.Append(",\"attributes\":{" + drs[i]["Attributes"] + "}");
                }
                // Child nodes never read the children column, so a -1 placeholder affects only the
                // nodes at the starting level.
                if (dt.Columns.Contains("State") && drs[i]["State"] != null && !string.IsNullOrEmpty(drs[i]["State"].ToString()))
                {
                    if (drs[i]["State"].ToString() == "closed")
                    {
                        json.Append(",\"state\": \"closed\"");
                    }
                    else
                    {
                        json.Append(",\"state\": \"open\"");
                    }
                }
                json.Append(",\"checked\":" + check);
                string topicID = Convert.ToString(drs[i]["ID"]);
                // Recursion is depth-first: each child's own descendants are written before its
                // closing brace. It stops only at rows that no other row names as parent, so
                // ParentID links must form a tree without cycles.
                if (i < drs.Length - 1)
                {
                    //递归绑定子节点
                    json = this.BindChildNodes2(json, dt, topicID, check);
                    json.Append("},");
                }
                else
                {
                    json = this.BindChildNodes2(json, dt, topicID, check);
                    json.Append("}]");
                }
            }

            // Returns the same builder it was given, so the caller's reassignment keeps the same
            // instance.
            return json;
        }

        /// <summary>
        /// 将datatable数据转成json
        /// </summary>
        /// <param name="isErrorFlag">成功0、失败-1</param>
        /// <param name="sMsg">消息提示</param>
        /// <param name="total">数据总条数</param>
        /// <param name="dt">数据</param>
        /// <returns></returns>
        public static string DataTableToJson(int? isErrorFlag, string sMsg, string sValue, int total, DataTable dt)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            // isErrorFlag is written as a bare number; when null the field is left out.
            if (isErrorFlag != null)
            {
                sb.Append("\"isErrorFlag\":" + isErrorFlag.Value.ToString() + ",");
            }
            // Msg appears when there is a message or a flag; a null message with a flag becomes an
            // empty string.
            if (!string.IsNullOrEmpty(sMsg) || isErrorFlag != null)
            {
                sb.Append("\"Msg\":\"" + Common.ConvertToJSONStr(sMsg ?? "") + "\",");
            }
            // Value is written only when sValue is non-empty.
            if (!string.IsNullOrEmpty(sValue))
            {
                sb.Append("\"Value\":\"" + Common.ConvertToJSONStr(sValue) + "\",");
            }
            sb.Append("\"total\":" + total + ",");//数据总条数
            if (dt != null)
            {
                // total is also the row cap: GetDataRowToJson writes min(total, row count) rows.
                // For example, total 2 on a 5-row table writes 2 rows, and total 0 writes [].
                sb.Append("\"rows\":" + GetDataRowToJson(dt.Columns, dt.Rows, total));
            }
            else
            {
                sb.Append("\"rows\":[]");
            }
            sb.Append("}");//整个json结束符  
            // Deletes form feed, newline, carriage return, tab and vertical tab anywhere in the
            // text, including inside cell values, so the reply is one line.
            string result = System.Text.RegularExpressions.Regex.Replace(sb.ToString(), @"[\f\n\r\t\v]", "");
            return result;
        }


        /// <summary>
        /// 将datatable数据转成json
        /// </summary>
        /// <param name="isErrorFlag">成功0、失败-1</param>
        /// <param name="sMsg">消息提示</param>
        /// <param name="total">数据总条数</param>
        /// <param name="dt">数据</param>
        /// <returns></returns>
        public static string DataTableToJson(int? isErrorFlag, string sMsg, string sValue, string sFooter, 
                                        int total, DataTable dt)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            if (isErrorFlag != null)
            {
                sb.Append("\"isErrorFlag\":" + isErrorFlag.Value.ToString() + ",");
            }
            if (!string.IsNullOrEmpty(sMsg))
            {
                // sMsg goes in unquoted here, so it must already be a complete JSON value such as
                // a quoted string or an object; a null or empty sMsg gives Msg "".
                sb.Append("\"Msg\":" + sMsg + ",");
            }
            else
            {
                sb.Append("\"Msg\":\"\",");
            }
            if (!string.IsNullOrEmpty(sValue))
            {
                sb.Append("\"Value\":\"" + Common.ConvertToJSONStr(sValue) + "\",");
            }
            sb.Append("\"total\":" + total + ",");//数据总条数
            // dt is used without a null check, so this overload needs a table; total caps the rows
            // as in the other overloads.
            sb.Append("\"rows\":" + GetDataRowToJson(dt.Columns, dt.Rows, total));

            // sFooter is a JSON member list placed in a one-element footer array. Null leaves the
            // footer out, and an empty string gives [{}].
            if (sFooter != null)
            {
                sb.Append(",\"footer\":[{" + sFooter + "}]");
            }
            sb.Append("}");//整个json结束符  
            string result = System.Text.RegularExpressions.Regex.Replace(sb.ToString(), @"[\f\n\r\t\v]", "");
            return result;
        }

        /// <summary>
        /// 绑定子节点集合(方法调用方法）
        /// </summary>
        /// <param name="json">json字符串</param>
        /// <param name="dt">包含父子关系的数据源</param>
        /// <param name="id">当前子结点的PID</param>
        /// <returns></returns>
        private StringBuilder BindChildNodes(StringBuilder json, DataTable dt, int id, string check)
        {
            // Works like BindChildNodes2 but matches ParentID against an int, so every child's ID
            // must convert to Int32.
            DataRow[] drs = dt.Select(String.Format("ParentID='{0}'", id), "ID asc");
            string sTextVal;
            for (int i = 0; i < drs.Length; i++)
            {
                if (i == 0)
                {
                    json.Append(",\"children\": [");
                }
                json.Append("{");
                sTextVal = drs[i]["Text"].ToString();
                sTextVal = Common.ConvertToJSONStr(sTextVal);
                //加入id字段
                json.Append("\"id\":\"" + drs[i]["ID"] + "\",");
                //加入text字段
                json.Append("\"text\":\"" + sTextVal + "\"");
                if (dt.Columns.Contains("Attributes"))
                {
                    json.Append(",\"attributes\":{" + drs[i]["Attributes"] + "}");
                }
                if (dt.Columns.Contains("State") && drs[i]["State"] != null && !string.IsNullOrEmpty(drs[i]["State"].ToString()))
                {
                    if (drs[i]["State"].ToString() == "closed")
                    {
                        json.Append(",\"state\": \"closed\"");
                    }
                    else
                    {
                        json.Append(",\"state\": \"open\"");
                    }
                }
                json.Append(",\"checked\":" + check);
                int topicID = Convert.ToInt32(drs[i]["ID"]);
                if (i < drs.Length - 1)
                {
                    //递归绑定子节点
                    json = this.BindChildNodes(json, dt, topicID, check);
                    json.Append("},");
                }
                else
                {
                    json = this.BindChildNodes(json, dt, topicID, check);
                    json.Append("}]");
                }
            }

            return json;
        }

        /// <summary>
        /// datatable转换json返回数据格式（用于客户端判断是否加载成功）
        /// </summary>
        /// <param name="isErrorFlag"></param>
        /// <param name="sMsg"></param>
        /// <param name="total"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string DataTableToJson(int? isErrorFlag, string sMsg, int total, DataTable dt)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("{");
            if (isErrorFlag != null)
            {
                sb.Append("\"isErrorFlag\":" + isErrorFlag.Value.ToString() + ",");
            }
            // Unlike the overload taking sValue, Msg is always written, as an empty string when
            // sMsg is null or empty.
            if (!string.IsNullOrEmpty(sMsg))
            {
                sb.Append("\"Msg\":\"" + Common.ConvertToJSONStr(sMsg) + "\",");
            }
            else
            {
                sb.Append("\"Msg\":\"\",");
            }
            sb.Append("\"total\":" + total + ",");//数据总条数
            // A null table gives an empty rows array while total is still written as given.
            if (dt != null)
            {
                sb.Append("\"rows\":" + GetDataRowToJson(dt.Columns, dt.Rows, total));
            }
            else
            {
                sb.Append("\"rows\":[]");
            }
            sb.Append("}");//整个json结束符  
            string result = System.Text.RegularExpressions.Regex.Replace(sb.ToString(), @"[\f\n\r\t\v]", "");
            return result;
        }
        /// <summary>
        /// 获取表数据
        /// </summary>
        /// <param name="oDtColumnCol">结构</param>
        /// <param name="oDataRowCollection">记录</param>
        /// <returns></returns>
        public static string GetDataRowToJson(DataColumnCollection oDtColumnCol, DataRowCollection oDataRowCollection)
        {
            // Uses the row count as the cap, so every row is written.
            return GetDataRowToJson(oDtColumnCol, oDataRowCollection, oDataRowCollection.Count);
        }
        /// <summary>
        /// 获取表数据
        /// </summary>
        /// <param name="oDtColumnCol">结构</param>
        /// <param name="oDataRowCollection">记录</param>
        /// <param name="iTotal">记录</param>
        /// <returns></returns>
        public static string GetDataRowToJson(DataColumnCollection oDtColumnCol, DataRowCollection oDataRowCollection, int iTotal)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("[");

            if (oDataRowCollection.Count > 0)
            {
                // Writes the first min(iTotal, row count) rows; a zero or negative iTotal writes
                // none and returns "[]".
                for (int j = 0; j < iTotal && j < oDataRowCollection.Count; j++)
                {
                    sb.Append("{");

                    for (int i = 0; i < oDtColumnCol.Count; i++)
                    {
                        // Each cell is read by column position and written as a quoted string of
                        // its ToString text, so numbers become strings and DBNull becomes "".
                        sb.Append("\"" + Common.ConvertToJSONStr(oDtColumnCol[i].ColumnName.ToString()) + "\"" + ":" + "\"" + Common.ConvertToJSONStr(oDataRowCollection[j][i].ToString()) + "\"");
                        if (i < oDtColumnCol.Count - 1)
                        {
                            sb.Append(",");
                        }
                    }
                    sb.Append("}");

                    // A comma follows a row only if another row will be written. For example, 5
                    // rows with iTotal 3 give commas after rows 0 and 1 only.
                    if (j < oDataRowCollection.Count - 1 && j < iTotal - 1)
                    {
                        sb.Append(",");
                    }
                }
            }
            sb.Append("]");

            string result = System.Text.RegularExpressions.Regex.Replace(sb.ToString(), @"[\f\n\r\t\v]", "");
            return result;
        }

        /// <summary>
        /// datatable转换json返回数据格式（用于客户端判断是否加载成功）
        /// </summary>
        /// <param name="total"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string DataTableToJson(int total, DataTable dt)
        {
            return DataTableToJson(null, "", total, dt);
        }

        #region 自身业务
        /// <summary>
        /// Maps type IDs to editor names: 1 is text, 2 and 3 are numberbox, 4 is datebox, 5 is
        /// checkbox, 6 and 7 are combobox. Any other value, null included, falls back to text.
        /// </summary>
        public static string GetDataTypeByDataTypeID(string sTypeID)
        {
            if (sTypeID == "1")
            {
                return "text";
            }
            else if (sTypeID == "2")
            {
                return "numberbox";
            }
            else if (sTypeID == "3")
            {
                return "numberbox";
            }
            else if (sTypeID == "4")
            {
                return "datebox";
            }
            else if (sTypeID == "5")
            {
                return "checkbox";
            }
            else if (sTypeID == "6")
            {
                return "combobox";
            }
            else if (sTypeID == "7")
            {
                return "combobox";
            }
            return "text";
        }

        /// <summary>
        /// 获取datatable中指定列json数据
        /// </summary>
        /// <param name="Dt"></param>
        /// <returns></returns>
        public static string GetDtJSONByFieldList(string sFieldList, DataTable Dt)
        {
            // Field names are split on commas and used exactly as written, spaces included; each
            // must name a column of Dt or the row indexer throws. An empty table writes total 0
            // and an empty rows array.
            string[] sFields = sFieldList.Split(',');
            StringBuilder sb = new StringBuilder();
            int drTotal = Dt.Rows.Count;
            sb.Append("{\"total\":" + drTotal + ",\"rows\":[");
            if (drTotal > 0)
            {
                for (int i = 0; i < drTotal; i++)
                {
                    // The first row opens with { and each later row with ,{ so no comma trails the
                    // last row.
                    if (i == 0)
                    {
                        sb.Append("{");
                    }
                    else
                    {
                        sb.Append(",{");
                    }
                    for (int j = 0; j < sFields.Length; j++)
                    {
                        string sFieldName = Common.ConvertToJSONStr(sFields[j]);
                        string sFieldValue = Common.ConvertToJSONStr(Dt.Rows[i][sFields[j]].ToString());
                        sb.Append(string.Format("\"{0}\":\"{1}\"", sFieldName, sFieldValue));
                        if (j < sFields.Length - 1)
                        {
                            sb.Append(",");
                        }
                    }
                    sb.Append("}");
                }
            }
            sb.Append("]}");//整个json结束符  
            string result = System.Text.RegularExpressions.Regex.Replace(sb.ToString(), @"[\f\n\r\t\v]", "");
            return result;
        }

        public static string GetGridEditorJson(string sTypeID, string sOptions)
        {
            // GetDataTypeByDataTypeID returns only five names, so the final else branch is reached
            // only for combobox.
            string sType = GetDataTypeByDataTypeID(sTypeID);
            string sJsonVal = "{";
            if (sType == "text")
            {
                sJsonVal += "\"type\":\"text\"}";
            }
            else if (sType == "numberbox")
            {
                sJsonVal += "\"type\":\"numberbox\"}";
            }
            else if (sType == "datebox")
            {
                sJsonVal += "\"type\":\"datebox\"}";
            }
            else if (sType == "checkbox")
            {
                sJsonVal += "\"type\":\"checkbox\"";
                // Checkbox editors always get fixed on and off values of 是 and 否; sOptions is
                // ignored for them.
                sJsonVal += ",\"options\":{\"on\":\"是\",\"off\":\"否\"}}";
            }
            else
            {
                sJsonVal += "\"type\":\"" + sType + "\"";
                // sOptions goes in raw and must be a JSON value. For example, sTypeID 6 with
                // {"valueField":"id"} gives {"type":"combobox","options":{"valueField":"id"}}.
                sJsonVal += ",\"options\":" + sOptions + "}";
            }
            return sJsonVal;
        }
        /// <summary>
        /// 获取datatable
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPropertyGridJSONDtStruct()
        {
            // Column names match what DataTableToPropertyGridJSON reads. editor is the column it
            // writes as raw JSON, so it should hold text such as the output of GetGridEditorJson.
            DataTable oDt = new DataTable("HStreeJSon");
            oDt.Columns.Add("Name");
            oDt.Columns.Add("value");
            oDt.Columns.Add("group");
            oDt.Columns.Add("editor");
            oDt.Columns.Add("Tag");
            return oDt;
        }
        /// <summary>
        /// 转json字符串
        /// </summary>
        /// <param name="total"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string DataTableToPropertyGridJSON(int total, DataTable dt)
        {
            StringBuilder sb = new StringBuilder();
            // total is written as given and does not limit the rows; every row of dt is output.
            sb.Append("{\"total\":" + total + ",\"rows\":[");

            if (dt.Rows.Count > 0)
            {
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    sb.Append("{");

                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        // The column name is compared with EDITOR without regard to case. That
                        // cell goes in unquoted, so the client gets an editor object rather than a
                        // string.
                        if (dt.Columns[i].ColumnName.ToString().ToUpper() != "EDITOR")
                        {
                            sb.Append("\"" + Common.ConvertToJSONStr(dt.Columns[i].ColumnName.ToString()) + "\"" + ":" + "\"" + Common.ConvertToJSONStr(dt.Rows[j][i].ToString()) + "\"");
                        }
                        else
                        {
                            sb.Append("\"" + Common.ConvertToJSONStr(dt.Columns[i].ColumnName.ToString()) + "\"" + ":" + dt.Rows[j][i].ToString());
                        }
                        if (i < dt.Columns.Count - 1)
                        {
                            sb.Append(",");
                        }
                    }
                    sb.Append("}");

                    if (j < dt.Rows.Count - 1)
                    {
                        sb.Append(",");
                    }
                }
            }
            sb.Append("]}");

            string result = System.Text.RegularExpressions.Regex.Replace(sb.ToString(), @"[\f\n\r\t\v]", "");
            return result;
        }


        public void Test()
        {
            // Builds four rows of five string columns and writes the DatatableConvertToJSON array
            // to the console.
            DataTable dt = new DataTable("TestJSON");
            dt.Columns.Add("JSON1");
            dt.Columns.Add("JSON2");
            dt.Columns.Add("JSON3");
            dt.Columns.Add("JSON4");
            dt.Columns.Add("JSON5");
            dt.Rows.Add(new string[] { "1", "1", "1", "1", "1" });
            dt.Rows.Add(new string[] { "2", "2", "2", "2", "2" });
            dt.Rows.Add(new string[] { "3", "3", "3", "3", "3" });
            dt.Rows.Add(new string[] { "4", "4", "4", "4", "4" });
            Console.Write(DatatableConvertToJSON(dt));
        }
        #endregion
    }

}
