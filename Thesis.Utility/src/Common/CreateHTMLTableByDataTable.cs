/*
 * Renders a DataTable as an HTML table string, with optional header titles and simple cell merging
 * driven by comma-separated text parameters. GetTableHTMLByDataTable writes an optional header row
 * from ColumnTitle, then walks rows and columns with manually advanced indexes. IsMergeColumn
 * decides whether the current cell gets a colspan and how far to jump, and IsMergeRow decides how
 * many rows to advance after a row is written. All cell text and titles are HTML-encoded.
 * SortDataTable returns a sorted copy and leaves the table the renderer reads unchanged.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
namespace Thesis.Utility.Common
{
    /// <summary>
    /// 将DataTable转换为HTML中的表格
    /// </summary>
    public class CreateHTMLTableByDataTable
    {
        /// <summary>
        /// 要转换的DataTable
        /// </summary>
        public System.Data.DataTable table { get; set; }
        /// <summary>
        /// 排序列名
        /// </summary>
        public string SortField { get; set; }
        /// <summary>
        /// 排序方式
        /// </summary>
        public string SortManner { get; set; }
        /// <summary>
        /// 表头
        /// </summary>
        public string[] ColumnTitle { get; set; }
        /// <summary>
        /// 需要合并多行数组参数(形参)：“1，3” 序号为“1”到Rownum的行合并到第“1”行 总共合并“3”行
        /// </summary>
        public string[] RowsMergeParameter { get; set; }
         /// <summary>
        /// 需要合并多列数组参数(形参)：“1，2，3” 行序号为“1”到列序号为“2”往右第3列的单元格合并到“1、2”单元格
        /// </summary>
        public string[] ColumnsMergeParameter { get; set; }
       
        /// <summary>
        /// SortName is stored in SortManner; this is the only constructor that sets the title and
        /// merge arrays, so with the others the HTML has no header row and no merging.
        /// </summary>
        public CreateHTMLTableByDataTable(string SortField, string  SortName, string[] RowsMergeParameter, string[] ColumnsMergeParameter,string[] ColumnTitle, System.Data.DataTable table)
        {
            this.table = table;
            this.SortField = SortField;
            this.SortManner = SortName;
            this.RowsMergeParameter = RowsMergeParameter;
            this.ColumnsMergeParameter = ColumnsMergeParameter;
            this.ColumnTitle = ColumnTitle;


        }
        public CreateHTMLTableByDataTable(System.Data.DataTable table, string SortField)
        {
            this.table = table;
            this.SortField = SortField;
            this.SortManner = "asc";
        }
        public CreateHTMLTableByDataTable(System.Data.DataTable table, string SortField,string SortName)
        {
            this.table = table;
            this.SortField = SortField;
            this.SortManner = SortName;
        }
         /// <summary>
         /// Leaves SortField null, so SortDataTable returns null for an instance built this way
         /// unless SortField is set later.
         /// </summary>
         public CreateHTMLTableByDataTable(System.Data.DataTable table)
        {
            this.table = table;
            this.SortManner = "asc";
        }
        /// <summary>
        /// 对DataTable进行排序
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable SortDataTable()
        {
            if (SortField != null)
            {
                System.Data.DataTable dt = this.table;
                // ToTable copies the rows in view order into a new DataTable, so this.table itself
                // keeps its original order.
                System.Data.DataView dv = new System.Data.DataView(dt);
                string sortname = this.SortManner;
                if (this.SortManner == null)
                {
                    dv.Sort = this.SortField + " asc";
                }
                else
                {
                    // SortManner is appended verbatim, e.g. SortField "Score" and SortManner
                    // "desc" give the sort expression "Score desc".
                    dv.Sort = this.SortField + " " + sortname;
                }
                return dv.ToTable();
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 将DataTable转换为HTML对应的表格
        /// </summary>
        /// <returns></returns>
        public string GetTableHTMLByDataTable()
        {
            System.Data.DataTable dt = this.table;
            // A missing or empty table yields null rather than an empty table element.
            if (dt == null || dt.Rows.Count == 0)
                return null;
            string[] RowsMergeParameter = this.RowsMergeParameter;//获取合并行参数数组
            string[] ColumnsMergeParameter = this.ColumnsMergeParameter;//获取合并列参数数组
            string[] ColumnTitle = this.ColumnTitle;//获取标题栏
            System.Text.StringBuilder strTable = new System.Text.StringBuilder();
            strTable.AppendLine("<table border='1px'>");
            if (ColumnTitle != null)//合并列头
            {
                strTable.AppendLine("\t<tr>");
                for (int i = 0; i < ColumnTitle.Length; i++)
                {
                    strTable.Append("\t\t<td>");
                    strTable.Append(System.Web.HttpUtility.HtmlEncode(ColumnTitle[i]));
                    strTable.AppendLine("\t\t</td>");
                }
                strTable.AppendLine("\t</tr>");
            }
            // Both loops advance their index inside the body, because a merge can move it by more
            // than one.
            for (int i = 0; i < dt.Rows.Count; )
            {
                strTable.AppendLine("\t<tr>");
                for (int j = 0; j < dt.Columns.Count; )
                {
                    int iColumnRowNum;
                    if (this.IsMergeColumn(i, j, ColumnsMergeParameter, out iColumnRowNum))//判断该行是否合并单元格
                    {
                        // The merged cell shows only the value at column j, and the next
                        // iColumnRowNum - 1 columns of this row are not written. For parameter
                        // "0,1,3" on row 0, column 1 gets colspan='3' and j jumps from 1 to 4, so
                        // columns 2 and 3 are not output.
                        strTable.Append("\t\t<td colspan='" + iColumnRowNum + "'>");
                        strTable.Append(System.Web.HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[i][j])));
                        j =j+ iColumnRowNum;
                    }
                    else
                    {
                        strTable.Append("\t\t<td>");
                        strTable.Append(System.Web.HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[i][j])));
                        j++;
                    }
                    strTable.AppendLine("\t\t</td>");
                }
                strTable.AppendLine("\t</tr>");
                int iRowNum;
                if (this.IsMergeRow(i, RowsMergeParameter, out iRowNum))//判断该行是否合并单元格
                {
                    // No rowspan is written; the next iRowNum - 1 rows are simply not emitted. For
                    // parameter "2,3", row 2 is written and i jumps to 5, so rows 3 and 4 do not
                    // appear.
                    i = i + iRowNum;
                }
                else 
                {
                    i ++;
                }
            }
            strTable.AppendLine("</table>");
            return strTable.ToString();
        }
        /// <summary>
        /// 判断行是否合并单元格
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="RowsMergeParameter"></param>
        /// <param name="MergeNum"></param>
        /// <returns></returns>
        private bool IsMergeRow(int rowIndex, string[] RowsMergeParameter, out int MergeNum)
        {
            if (RowsMergeParameter == null)
            {
                MergeNum = 0;
                return false;
            }
            // Entries are checked in order, and the first whose leading number equals rowIndex
            // wins; indexes are zero-based because they are compared with the loop counter. An
            // entry whose first part is not an integer is ignored.
            foreach (string item in RowsMergeParameter)
            {
                string[] strArray = item.Split(',');//如果获取的值为1,3则表示2~合并到第1行。
                int iRowIndex;
                if (Int32.TryParse(strArray[0], out iRowIndex))
                {
                    if (rowIndex == iRowIndex)
                    {
                        // The count is parsed with Convert.ToInt32, so a matching entry with a
                        // non-numeric count throws FormatException, and one without a comma throws
                        // IndexOutOfRangeException.
                        MergeNum = Convert.ToInt32(strArray[1]);
                        return true;
                    }
                }
            }
            MergeNum = 0;
            return false;
        }
        /// <summary>
         /// 判断列是否合并单元格
         /// </summary>
         /// <param name="RowIndex"></param>
         /// <param name="ColumnIndex"></param>
         /// <param name="ColumnsMergeParameter"></param>
         /// <param name="MergeNum"></param>
         /// <returns></returns>
        private bool IsMergeColumn(int RowIndex, int ColumnIndex, string[] ColumnsMergeParameter, out int MergeNum)
        {
            if (ColumnsMergeParameter == null)
            {
                MergeNum = 0;
                return false;
            }
            foreach (string item in ColumnsMergeParameter)
            {
                string[] strArray = item.Split(',');//如果获取的值为1,3，3则表示1行，第二列。。向右合并3个单元格，合并为第2个单元格。总共4列
                int iRowIndex;
                int iColumnIndex;
                // Both the row and column parts must parse as integers, and both must equal the
                // current position, for an entry to match.
                if (Int32.TryParse(strArray[0], out iRowIndex) && (Int32.TryParse(strArray[1], out iColumnIndex)))
                {
                    if (RowIndex == iRowIndex && ColumnIndex == iColumnIndex)
                    {
                        // The third part is both the colspan and how far the caller moves j; a
                        // matching entry with only two parts throws IndexOutOfRangeException here.
                        MergeNum = Convert.ToInt32(strArray[2]);
                        return true;
                    }
                }
            }
            MergeNum = 0;
            return false;
        }

    }
}
