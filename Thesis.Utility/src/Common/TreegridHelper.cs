/*
 * Turns a DataTable into JSON for easyUI treegrids and comboboxes. The tree builders first call
 * GetTreegridJSONDtStruct to add the ID, _parentId, state and LINENUM columns. They then number
 * the existing rows and create summary rows: an optional root, then one row per group, or per day
 * and per name. The sum columns of those rows come from DataTable.Compute. The new rows are
 * appended to the same table before DataTableToJson serializes it, so the caller's table is
 * changed in place. A child links to its parent by holding the parent's ID in _parentId, and rows
 * left with no _parentId sit at the top level.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace Thesis.Utility.Common
{
    public class TreegridHelper : JSONHelper
    {
        #region Treegrid/Combobox提取JSON方法
        /// <summary>
        /// System.Data.DataTable 转 easyUI的treegrid Json数据格式
        /// </summary>
        /// <param name="dt">数据</param>
        /// <param name="rowCount">数据总数</param>
        /// <param name="textField">text列</param>
        /// <param name="sumField">求和列</param>
        /// <param name="sum">求和</param>
        /// <returns>easyUI的treegrid Json数据格式</returns>
        public static string DataTableToTreegridJSON(DataTable dt, int rowCount, string textField, string sumField, decimal sum) {
            // Builds the base JSON, then splices a footer array in front of its last closing
            // brace. The footer is one object: textField holds the total label, sumField holds sum
            // as a bare number, and iconCls is icon-sum. If the base JSON has no } after its first
            // character, the builder stays empty and an empty string is returned.
            string json = DataTableToJson(rowCount, dt);
            int insertIndex = json.LastIndexOf("}");

            StringBuilder sb = new StringBuilder();
            if (insertIndex > 0) {
                sb.Append(json.Substring(0, insertIndex));
                sb.Append(",\"footer\":[{\"");
                sb.AppendFormat("{0}\":\"合计：\",",textField);
                // sum is formatted with the invariant culture, so it is 12.5 whatever the current
                // culture's decimal separator.
                sb.AppendFormat("\"{0}\":{1},",sumField,sum.ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append("\"iconCls\":\"icon-sum\"}]");
                // Puts back the closing brace that the Substring cut off.
                sb.Append("}");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes a JSON array with one object per row. Each object is keyed by the valueField and
        /// textField names, and both values are strings passed through Common.ConvertToJSONStr. The
        /// table must have a selected column, since every row reads it. A row gets selected:true
        /// only when that column's text is exactly "selected"; a DBNull value gives an empty string
        /// and is not selected.
        /// </summary>
        public static string DataTableToComboboxJSON(DataTable dt,string valueField, string textField)
        {
            StringBuilder json = new StringBuilder();

            json.Append("[");

            bool isFirst = true;
            foreach (DataRow row in dt.Rows)
            {
                // The comma goes before every object except the first, so an empty table gives [].
                if (!isFirst)
                {
                    json.Append(",");
                }

                json.Append("{\"");
                json.Append(Common.ConvertToJSONStr(valueField));
                json.Append("\":\"");
                json.Append(Common.ConvertToJSONStr(row[valueField].ToString()));
                json.Append("\",\"");
                json.Append(Common.ConvertToJSONStr(textField));
                json.Append("\":\"");
                json.Append(Common.ConvertToJSONStr(row[textField].ToString()));
                json.Append("\"");
                if (!string.IsNullOrEmpty(row["selected"].ToString()) && row["selected"].ToString() == "selected")
                {
                    json.Append(",\"selected\":true");
                }
                
                json.Append("}");

                if (isFirst)
                {
                    isFirst = false;
                }
            }

            json.Append("]");

            return json.ToString();
        }
        #endregion

        #region 生成Treegrid树型json格式数据
        /// <summary>
        /// System.Data.DataTable 转 easyUI的treegrid Json数据格式
        /// </summary>
        /// <param name="dt">dt数据</param>
        /// <param name="treeFieldName">tree表达式字段</param>
        /// <param name="sumColumnList">合计的列表达式字段</param>
        /// <returns>转换为Treegrid树型结构后的Json</returns>
        public static string ConvertToTreegridJSON(DataTable dt, string treeFieldName, List<string> sumColumnList)
        {            
            // The count passed on is read after GetTreegridData has appended the root and group
            // rows, so it includes them: three data rows in two groups give 3 + 1 + 2 = 6.
            GetTreegridData(dt, treeFieldName, sumColumnList);//转换结构           
            return DataTableToJson(dt.Rows.Count, dt);
        }

        /// <summary>
        /// System.Data.DataTable 转 easyUI的treegrid Json数据格式,不显示合计行
        /// </summary>
        /// <param name="dt">dt数据</param>
        /// <param name="treeFieldName">tree表达式字段</param>
        /// <param name="sumColumnList">合计的列表达式字段</param>
        /// <returns>转换为Treegrid树型结构后的Json</returns>
        public static string ConvertToTreegridJSONWithoutRoot(DataTable dt, string treeFieldName, List<string> sumColumnList)
        {
            // With no root row, three data rows in two groups give a count of 3 + 2 = 5.
            GetTreegridDataWithoutRoot(dt, treeFieldName, sumColumnList);//转换结构           
            return DataTableToJson(dt.Rows.Count, dt);
        }

        public static string ConvertToTreegridJSON(DataTable dt, string sMsg, string treeFieldName, List<string> sumColumnList,int i)
        {
            GetTreegridData(dt, treeFieldName, sumColumnList);//转换结构           
            // Builds the same tree as ConvertToTreegridJSON(dt, treeFieldName, sumColumnList), but
            // passes sMsg to a DataTableToJson overload with null as its first argument.
            return DataTableToJson(null,sMsg,dt.Rows.Count, dt);
        }

        public static string ConvertToTreegridJSON(DataTable dt, string treeFieldName, string groupField, List<string> sumColumnList)
        {
            // groupField becomes the outer level (dayField in GetTreegridData) and treeFieldName
            // the inner level, giving root, group, name and data rows.
            GetTreegridData(dt, treeFieldName, groupField, sumColumnList);//转换结构
            return DataTableToJson(dt.Rows.Count, dt);
        }

        public static string ConvertToTreegridJSONWithoutRoot(DataTable dt, string treeFieldName, string groupField, List<string> sumColumnList)
        {
            // Builds the same two-level tree with no root row, so the groupField rows form the top
            // level.
            GetTreegridDataWithoutRoot(dt, treeFieldName, groupField, sumColumnList);//转换结构
            return DataTableToJson(dt.Rows.Count, dt);
        }

        /// <summary>
        /// Adds each of the four tree columns only when it is missing, so a column that already
        /// exists keeps its type and values. Every tree builder calls this first, because assigning
        /// to a column the table lacks throws.
        /// </summary>
        private static void GetTreegridJSONDtStruct(DataTable dt)
        {
            if (!dt.Columns.Contains("ID"))
            {
                dt.Columns.Add("ID", typeof(int));
            }
            if (!dt.Columns.Contains("_parentId"))
            {
                dt.Columns.Add("_parentId", typeof(int));
            }
            if (!dt.Columns.Contains("state"))
            {
                dt.Columns.Add("state", typeof(string));
            }
            if (!dt.Columns.Contains("LINENUM"))
            {
                dt.Columns.Add("LINENUM", typeof(int));
            }
        }

        /// <summary>
        /// Groups rows by treeField into one closed group row per distinct value. Group rows get no
        /// _parentId, so they form the top level. treeDataIndex advances once for every data row
        /// and once more for each new group. For sorted A, A, B: group A gets ID 1, rows 2 and 3 go
        /// under 1, group B gets ID 4, row 5 goes under 4. LINENUM runs 1 to 3 and the labels
        /// become A(2) and B(1).
        /// </summary>
        private static void GetTreegridDataWithoutRoot(DataTable dt, string treeField, List<string> sumColumns)
        { 
            GetTreegridJSONDtStruct(dt);
            List<DataRow> newRows = new List<DataRow>();
            List<string> parentRecord = new List<string>();
            int treeDataIndex = 0;
            int parentId = 1;
            int LINENUM = 1;
            int childCount = 0;
            // Sorting by treeField keeps equal values together, so a group is complete as soon as
            // a new value appears.
            DataRow[] tempRows = dt.Select("", treeField + " asc");
            DataRow parentRow = null;
            foreach (DataRow row in tempRows)
            {
                string treeValue = row[treeField].ToString();
                treeDataIndex++;
                if (parentRecord.Count == 0 || !parentRecord.Contains(treeValue))
                {
                    // Closes the previous group by appending its child count to its label; the
                    // last group is closed after the loop.
                    if (parentRow != null)
                    {
                        parentRow[treeField] = string.Format("{0}({1})", parentRow[treeField], childCount);
                    }

                    childCount = 1;
                    // Each group row sums its columns only over rows with the same treeField
                    // value. The value is put inside quotes in the filter, with ' doubled.
                    parentRow = dt.NewRow(); foreach (DataColumn col in dt.Columns)
                    {
                        if (sumColumns.Contains(col.ColumnName))
                        {
                            parentRow[col.ColumnName] = dt.Compute(string.Format("sum({0})", col.ColumnName), string.Format("{0}='{1}'", treeField, treeValue.Replace("'", "''")));
                        }
                    }

                    parentId = treeDataIndex;
                    parentRow[treeField] = treeValue;
                    parentRow["ID"] = treeDataIndex;
                    parentRow["state"] = "closed";
                    newRows.Add(parentRow);
                    parentRecord.Add(treeValue);
                    // The second increment reserves the next ID for the data row that opened this
                    // group.
                    treeDataIndex++;
                }
                else
                {
                    childCount++;
                }
                // Each data row points to the group that was current when it was read.
                row["_parentId"] = parentId;
                row["ID"] = treeDataIndex;
                row["LINENUM"] = LINENUM;
                LINENUM++;
            }

            if (parentRow != null)
            {
                parentRow[treeField] = string.Format("{0}({1})", parentRow[treeField], childCount);
            }
            // Group rows are held in newRows and added only now, so every Select and Compute call
            // in the loop sees only the original data rows.
            foreach (DataRow newrow in newRows)
            {
                dt.Rows.Add(newrow);
            }
        }

        /// <summary>
        /// Uses the same grouping as the method above, under a root row with ID 1. The root's label
        /// is 合计 plus the data row count, and its sums cover every row. Numbering starts after the
        /// root: sorted A, A, B give group A ID 2 with rows 3 and 4, and group B ID 5 with row 6.
        /// </summary>
        private static void GetTreegridData(DataTable dt, string treeField, List<string> sumColumns)
        {
            GetTreegridJSONDtStruct(dt);
            DataRow rootRow = dt.NewRow();
            List<DataRow> newRows = new List<DataRow>();
            // dt.Rows.Count is read before any row is added, so it counts only data rows.
            rootRow[treeField] = string.Format("合计({0})", dt.Rows.Count);
            foreach (DataColumn col in dt.Columns)
            {
                if (sumColumns.Contains(col.ColumnName))
                {
                    // An empty filter makes Compute sum the column over every row in the table.
                    rootRow[col.ColumnName] = dt.Compute(string.Format("sum({0})", col.ColumnName), string.Empty);
                }
            }
            // The root goes into newRows first, so it is appended ahead of the group rows.
            newRows.Add(rootRow);
            rootRow["ID"] = 1;
            rootRow["state"] = "open";

            List<string> parentRecord = new List<string>();
            int treeDataIndex = 1;
            int parentId = 1;
            int LINENUM = 1;
            int childCount = 0;
            DataRow[] tempRows = dt.Select("", treeField + " asc");
            DataRow parentRow = null;
            foreach (DataRow row in tempRows)
            {
                string treeValue = row[treeField].ToString();
                treeDataIndex++;
                if (parentRecord.Count == 0 || !parentRecord.Contains(treeValue))
                {
                    if (parentRow != null)
                    {
                        parentRow[treeField] = string.Format("{0}({1})", parentRow[treeField], childCount);
                    }

                    childCount = 1;
                    parentRow = dt.NewRow();
                    foreach (DataColumn col in dt.Columns)
                    {
                        if (sumColumns.Contains(col.ColumnName))
                        {
                            parentRow[col.ColumnName] = dt.Compute(string.Format("sum({0})", col.ColumnName), string.Format("{0}='{1}'", treeField, treeValue.Replace("'", "''")));
                        }
                    }
                    parentId = treeDataIndex;
                    // Every group hangs under the root row's ID 1, while the root itself has no
                    // _parentId.
                    parentRow["_parentId"] = 1;
                    parentRow[treeField] = treeValue;
                    parentRow["ID"] = treeDataIndex;
                    parentRow["state"] = "closed";
                    newRows.Add(parentRow);
                    parentRecord.Add(treeValue);
                    treeDataIndex++;
                }
                else
                {
                    childCount++;
                }
                row["_parentId"] = parentId;
                row["ID"] = treeDataIndex;
                row["LINENUM"] = LINENUM;
                LINENUM++;
            }
            if (parentRow != null)
            {
                parentRow[treeField] = string.Format("{0}({1})", parentRow[treeField], childCount);
            }
            foreach (DataRow newrow in newRows)
            {
                dt.Rows.Add(newrow);
            }
        }

        /// <summary>
        /// Flat variant with a single level under the root. The root gets ID 1 and open state. Data
        /// rows keep their table order, with IDs from 2 and LINENUM from 1, so three rows get IDs
        /// 2, 3 and 4. The table is serialized here, and the count includes the root.
        /// </summary>
        public static string GetAcceptanceTreeGrid(DataTable dt, string treeField, IList<string> sumColumns)
        {
            GetTreegridJSONDtStruct(dt);
            DataRow rootRow = dt.NewRow();
            rootRow[treeField] = string.Format("合计({0})", dt.Rows.Count);
            foreach (DataColumn col in dt.Columns)
            {
                if (sumColumns.Contains(col.ColumnName))
                {
                    rootRow[col.ColumnName] = dt.Compute(string.Format("sum({0})", col.ColumnName), string.Empty);
                }
            }
            rootRow["ID"] = 1;
            rootRow["state"] = "open";

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dt.Rows[i]["ID"] = i + 2;
                dt.Rows[i]["LINENUM"] = i + 1;
                dt.Rows[i]["_parentId"] = 1;
                dt.Rows[i]["state"] = "open";
            }
            // The root is added after the loop; added before it, the loop would also renumber the
            // root and give it _parentId 1.
            dt.Rows.Add(rootRow);

            return DataTableToJson(dt.Rows.Count, dt);
        }

        /// <summary>
        /// Builds a three-level tree. The root has ID 1. Under it is one closed row per distinct
        /// dayField value; under each day, one row per distinct nameField value within that day;
        /// under each name row, its data rows. Day rows take IDs from 2 upward in day order, and
        /// each name row is followed by its data rows. Example, with D1 holding N1 twice and D2
        /// holding N2 once: D1 is 2, D2 is 3, N1 is 4 with rows 5 and 6, N2 is 7 with row 8, and
        /// LINENUM runs 1 to 3.
        /// </summary>
        private static void GetTreegridData(DataTable dt, string nameField, string dayField, List<string> sumColumns)
        {
            GetTreegridJSONDtStruct(dt);
            DataRow rootRow = dt.NewRow();
            List<DataRow> newRows = new List<DataRow>();
            rootRow[nameField] = string.Format("合计({0})", dt.Rows.Count);
            foreach (DataColumn col in dt.Columns)
            {
                if (sumColumns.Contains(col.ColumnName))
                {
                    rootRow[col.ColumnName] = dt.Compute(string.Format("sum({0})", col.ColumnName), string.Empty);
                }
            }
            newRows.Add(rootRow);
            rootRow["ID"] = 1;
            rootRow["state"] = "open";

            //记录索引
            int searchIndex = 1;

            //记录行
            int LINENUM = 1;

            //获取按日期内的排序数据
            DataRow[] tempRows = dt.Select("", dayField + " asc");
            //日期米娜转行对象
            DataRow dayRow = null;
            //日期集合
            List<string> days = new List<string>();
            // Collects the distinct day values in ascending order, since tempRows is sorted by
            // dayField.
            for (int i = 0; i < tempRows.Length; i++)
            {
                //获取编号
                string day = tempRows[i][dayField].ToString();
                if (days.Count == 0 || !days.Contains(day))
                {
                    days.Add(day);
                }
            }
            //树表ID集合
            List<int> treeDayIDs = new List<int>();
            //使用Where后数据
            DataRow[] wheredTempRows;
            // Day rows are made first so their IDs are known later, when name rows take _parentId
            // from treeDayIDs, which is indexed in the same order as days.
            for (int i = 0; i < days.Count; i++)
            {
                searchIndex++;
                //验收单车间行
                dayRow = dt.NewRow();
                //验收班号
                string dayValue = days[i];
                foreach (DataColumn col in dt.Columns)
                {
                    if (sumColumns.Contains(col.ColumnName))
                    {
                        dayRow[col.ColumnName] = dt.Compute(string.Format("sum({0})", col.ColumnName), string.Format("{0}='{1}'", dayField, dayValue.Replace("'", "''")));
                    }
                }
                dayRow["ID"] = searchIndex;
                dayRow["_parentId"] = 1;
                dayRow["state"] = "closed";
                treeDayIDs.Add(searchIndex);
                // The day label counts that day's data rows, not its distinct names: D1(2) in the
                // example.
                wheredTempRows = dt.Select(string.Format("{0}='{1}'", dayField, dayValue.Replace("'", "''")),
                           string.Format("{0} asc", nameField));
                dayRow[nameField] = dayValue + "(" + wheredTempRows.Length + ")";
                newRows.Add(dayRow);
            }

            //记录父节点
            List<List<string>> parentRecords = new List<List<string>>();
            // Builds the distinct nameField values for each day, in ascending order;
            // parentRecords[i] belongs to days[i].
            for (int i = 0; i < days.Count; i++)
            {
                List<string> tempNames = new List<string>();
                string tempDay = days[i];
                wheredTempRows = dt.Select(string.Format("{0}='{1}'", dayField, tempDay.Replace("'", "''")),
                            string.Format("{0} asc", nameField));
                for (int j = 0; j < wheredTempRows.Length; j++)
                {
                    if (tempNames.Count == 0 || !tempNames.Contains(wheredTempRows[j][nameField].ToString()))
                    {
                        tempNames.Add(wheredTempRows[j][nameField].ToString());
                    }
                }
                parentRecords.Add(tempNames);
            }

            for (int i = 0; i < parentRecords.Count; i++)
            {
                for (int j = 0; j < parentRecords[i].Count; j++)
                {
                    string dayRecord = days[i];
                    string record = parentRecords[i][j];
                    // Takes one ID for the name row, then one per data row below it, so a name's
                    // rows get the IDs right after it.
                    searchIndex++;
                    dayRow = dt.NewRow();
                    dayRow["ID"] = searchIndex;
                    //获取当前采制样信息
                    wheredTempRows = dt.Select(string.Format("{0}='{1}' and {2}='{3}'", dayField, dayRecord.Replace("'", "''"), nameField, record.Replace("'", "''")),
                               string.Format("{0} asc", nameField));

                    //获取车间行下所有的记录的行
                    for (int k = 0; k < wheredTempRows.Length; k++)
                    {
                        searchIndex++;
                        wheredTempRows[k]["ID"] = searchIndex;
                        wheredTempRows[k]["_parentId"] = dayRow["ID"];
                        wheredTempRows[k]["LINENUM"] = LINENUM;
                        LINENUM++;
                    }
                    dayRow[nameField] = record + "(" + wheredTempRows.Length + ")";
                    // Links the name row to its day row through the ID saved at the same index.
                    dayRow["_parentId"] = treeDayIDs[i];

                    //添加Poss合计栏
                    newRows.Add(dayRow);
                    foreach (DataColumn col in dt.Columns)
                    {
                        if (sumColumns.Contains(col.ColumnName))
                        {
                            // These sums cover only the rows that match both the day and the name.
                            dayRow[col.ColumnName] = dt.Compute(string.Format("sum({0})", col.ColumnName), string.Format("{0}='{1}' and {2}='{3}'", dayField, dayRecord.Replace("'", "''"), nameField, record.Replace("'", "''")));
                        }
                    }
                }
            }

            // Root, day and name rows are appended only now, after every Select and Compute call
            // has run on the data rows alone.
            foreach (DataRow newrow in newRows)
            {
                dt.Rows.Add(newrow);
            }
        }

        /// <summary>
        /// Builds the same day/name/data tree as the overload above, but with no root. Day rows
        /// take IDs from 1 and have no _parentId, so they form the top level, and name rows are
        /// also marked closed. The same example gives D1 1, D2 2, N1 3 with rows 4 and 5, and N2 6
        /// with row 7.
        /// </summary>
        private static void GetTreegridDataWithoutRoot(DataTable dt, string nameField, string dayField, List<string> sumColumns)
        {
            GetTreegridJSONDtStruct(dt);
            //记录第一级合计行对象
            List<DataRow> parentRows = new List<DataRow>();

            //记录子行
            int searchIndex = 0;

            //记录行
            int LINENUM = 1;

            //获取按日期内的排序数据
            DataRow[] tempRows = dt.Select("", dayField + " asc");

            //日期米娜转行对象
            DataRow dayRow = null;
            //日期集合
            List<string> days = new List<string>();
            for (int i = 0; i < tempRows.Length; i++)
            {
                //获取编号
                string day = tempRows[i][dayField].ToString();
                if (days.Count == 0 || !days.Contains(day))
                {
                    days.Add(day);
                }
            }
            //树表ID集合
            List<int> treeDayIDs = new List<int>();
            //使用Where后数据
            DataRow[] wheredTempRows;
            for (int i = 0; i < days.Count; i++)
            {
                searchIndex++;
                //验收单车间行
                dayRow = dt.NewRow();
                //验收班号
                string dayValue = days[i];
                foreach (DataColumn col in dt.Columns)
                {
                    if (sumColumns.Contains(col.ColumnName))
                    {
                        dayRow[col.ColumnName] = dt.Compute(string.Format("sum({0})", col.ColumnName), string.Format("{0}='{1}'", dayField, dayValue.Replace("'", "''")));
                    }
                }
                dayRow["ID"] = searchIndex;
                dayRow["state"] = "closed";
                treeDayIDs.Add(searchIndex);
                wheredTempRows = dt.Select(string.Format("{0}='{1}'", dayField, dayValue.Replace("'", "''")),
                           string.Format("{0} asc", nameField));
                dayRow[nameField] = dayValue + "(" + wheredTempRows.Length + ")";
                parentRows.Add(dayRow);
            }

            //记录父节点
            List<List<string>> parentRecords = new List<List<string>>();
            for (int i = 0; i < days.Count; i++)
            {
                List<string> tempNames = new List<string>();
                string tempDay = days[i];
                wheredTempRows = dt.Select(string.Format("{0}='{1}'", dayField, tempDay.Replace("'", "''")),
                            string.Format("{0} asc", nameField));
                for (int j = 0; j < wheredTempRows.Length; j++)
                {
                    if (tempNames.Count == 0 || !tempNames.Contains(wheredTempRows[j][nameField].ToString()))
                    {
                        tempNames.Add(wheredTempRows[j][nameField].ToString());
                    }
                }
                parentRecords.Add(tempNames);
            }

            for (int i = 0; i < parentRecords.Count; i++)
            {
                for (int j = 0; j < parentRecords[i].Count; j++)
                {
                    string dayRecord = days[i];
                    string record = parentRecords[i][j];
                    searchIndex++;
                    dayRow = dt.NewRow();
                    dayRow["ID"] = searchIndex;
                    //获取当前采制样信息
                    wheredTempRows = dt.Select(string.Format("{0}='{1}' and {2}='{3}'", dayField, dayRecord.Replace("'", "''"), nameField, record.Replace("'", "''")),
                               string.Format("{0} asc", nameField));

                    //获取车间行下所有的记录的行
                    for (int k = 0; k < wheredTempRows.Length; k++)
                    {
                        searchIndex++;
                        wheredTempRows[k]["ID"] = searchIndex;
                        wheredTempRows[k]["_parentId"] = dayRow["ID"];
                        wheredTempRows[k]["LINENUM"] = LINENUM;
                        LINENUM++;
                    }
                    dayRow[nameField] = record + "(" + wheredTempRows.Length + ")";
                    dayRow["_parentId"] = treeDayIDs[i];
                    dayRow["state"] = "closed";

                    //添加子结点
                    parentRows.Add(dayRow);

                    //添加Poss合计栏
                    foreach (DataColumn col in dt.Columns)
                    {
                        if (sumColumns.Contains(col.ColumnName))
                        {
                            dayRow[col.ColumnName] = dt.Compute(string.Format("sum({0})", col.ColumnName), string.Format("{0}='{1}' and {2}='{3}'", dayField, dayRecord.Replace("'", "''"), nameField, record.Replace("'", "''")));
                        }
                    }
                }
            }

            foreach (DataRow newrow in parentRows)
            {
                dt.Rows.Add(newrow);
            }
        }
        #endregion
    }
}
