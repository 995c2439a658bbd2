/*
 * Reads spreadsheet workbooks through OLE DB into DataSets, and also offers static file helpers.
 * GetFileDataSet builds a Jet or ACE connection string from the file extension and the HDR/IMEX
 * options. It lists the workbook's tables from the provider schema and copies each selected sheet
 * into the returned DataSet. ImportTable picks one table from that set by name. FileUtility holds
 * stateless helpers for path names, extensions, size text, image checks and directory creation.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;
using System.IO;

namespace Thesis.Utility {
    public class ExcelOper {
        public ExcelOper() {
        }
        #region 导入

        /// <summary>
        /// 文件路径地址，请设置缺省目录
        /// </summary>
        public string FilePath {
            set;
            get;
        }
        /// <summary>
        /// 获取第一个表的数据，一般导入数据都在这个表里面
        /// </summary>
        /// <param name="fileName">excel文件名</param>
        /// <param name="tableName">excel表名</param>
        /// <returns>返回导入后的DataTable</returns>
        public DataTable ImportTable(string fileName, string tableName) {
            // Reads the workbook with the default options, then looks the table up by name. An
            // unknown name gives null from the DataTableCollection indexer rather than throwing.
            // Sheet tables carry the names OLE DB reports, such as Sheet1$.
            return GetFileDataSet(fileName).Tables[tableName];
        }

        #region 获取根据 HDR IMEX 的连接字符

        /// <summary>
        /// Only the exact lowercase extension .xls selects the Jet 4.0 provider with Excel 8.0.
        /// Every other extension, including .XLS and .xlsx, falls through to ACE 12.0 with Excel
        /// 12.0.
        /// </summary>
        private string getConnStr(string sFileName, ProviderHDR oHDR, ProviderIMEX oIMEX) {
            string sExtension = System.IO.Path.GetExtension(sFileName);
            string connStr = string.Empty;
            if (sExtension == ".xls") {
                connStr =
                    "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=\"Excel 8.0;HDR={1};IMEX={2}\"";
            } else {
                connStr =
                    "Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties=\"Excel 12.0;HDR={1};IMEX={2}\"";
            }

            // HDR is written as the enum member name and IMEX as its numeric value. For example,
            // ProviderHDR.Yes gives HDR=Yes.
            return string.Format(connStr, sFileName, oHDR.ToString(), (int)oIMEX);
        }

        #endregion
        
        /// <summary>
        /// 获得文件数据集合
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>返回数据集合</returns>
        public DataSet GetFileDataSet(string fileName) {
            // HDR=Yes tells the provider to treat the first row of each sheet as column names.
            return GetFileDataSet(fileName, ProviderHDR.Yes, ProviderIMEX.Write);
        }

        /// <summary>
        /// 获得文件数据集合并且根据 HDR 及 IMEX
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="oHDR"></param>
        /// <param name="oIMEX"></param>
        /// <returns></returns>
        public DataSet GetFileDataSet(string fileName, ProviderHDR oHDR, ProviderIMEX oIMEX) {
            DataSet returnValue = new DataSet();
            // A null or empty name returns an empty DataSet without opening a connection.
            if (!String.IsNullOrEmpty(fileName)) {

                // 获得连接字符
                var connStr = getConnStr(fileName, oHDR, oIMEX);

                //连接文件
                FilePath += fileName;

                OleDbConnection conn = null;
                OleDbDataAdapter odda = null;
                DataTable tableSchema = null;

                const string selectString = "Select * FROM [{0}]";
                try {
                    conn = new OleDbConnection(connStr);
                    conn.Open();
                    string tableName = "";
                    // The restriction array keeps only schema rows whose TABLE_TYPE is TABLE. For
                    // the Excel providers these are worksheets and named ranges.
                    tableSchema = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });

                    //初始化适配器,并且填充数据返回 DataSet
                    odda = new OleDbDataAdapter();

                    for (int i = 0; i < tableSchema.Rows.Count; i++) {
                        tableName = (string)tableSchema.Rows[i]["TABLE_NAME"];
                        // Keeps names with no $, which are named ranges, and names that end in $
                        // once quotes are removed, which are whole sheets. For example, 'My
                        // Sheet$' becomes My Sheet$ and is kept. Sheet1$Print_Area contains $ but
                        // does not end with it, so it is skipped.
                        if (!tableName.Contains("$") || tableName.Replace("'", "").EndsWith("$")) {

                            odda.SelectCommand = new OleDbCommand(string.Format(selectString, tableName), conn);
                            DataSet tempDataSet = new DataSet();
                            odda.Fill(tempDataSet, tableName);
                            // Each sheet fills its own temporary DataSet and its table is copied
                            // across, because a DataTable can belong to only one DataSet. The copy
                            // keeps the table name given to Fill.
                            returnValue.Tables.Add(tempDataSet.Tables[0].Copy());
                        }
                    }

                } catch (Exception ex) {
                    throw ex;
                } finally {
                    // This cleanup runs on success and on failure, so the adapter and connection
                    // are released even when Open or Fill throws.
                    if (odda != null) {
                        odda.Dispose();
                    }
                    if (conn != null) {
                        conn.Close();
                        conn.Dispose();
                    }
                }

            }
            return returnValue;
        }
        #endregion

        #region 导出
        public string ExportToExcel() {

            return string.Empty;
        }
        /// <summary>
        /// 创建上传文件并且返回Guid
        /// </summary>
        /// <param name="sourceFile">源文件</param>
        /// <param name="path">文件路径</param>
        /// <returns>Guid类型的字符串</returns>
        public string CreateExcelFile(string sourceFile, string path) {
            // The copy is always named <guid>.xls inside path, whatever the source extension is.
            // File.Copy throws if path does not exist. The random GUID keeps names distinct across
            // uploads.
            string guid = Guid.NewGuid().ToString();
            System.IO.File.Copy(sourceFile, System.IO.Path.Combine(path, string.Format("{0}.{1}", guid, "xls")));
            return guid;
        }

        #endregion
        private void Test() {
            string test = ProviderHDR.Yes.ToString();
            Console.WriteLine(test);
        }
    }

    /// <summary>
    /// The private constructor leaves only the static members to be used.
    /// </summary>
    public sealed class FileUtility {
        private FileUtility()
        { }

        #region GetFileName

        /// <summary>
        /// 获取指定路径的文件的名称
        /// </summary>
        /// <param name="path">全路径</param>
        /// <returns>不包含扩展名的文件名</returns>
        public static string GetFileName(string path)
        {
            return GetFileName(path, false);
        }

        /// <summary>
        /// 获取路径的文件名称，不包含路径
        /// </summary>
        /// <param name="path"></param>
        /// <param name="extension">是否包含扩展名</param>
        /// <returns></returns>
        public static string GetFileName(string path, bool extension)
        {
            // A trailing separator means there is no file-name part, so the method throws. A null
            // path throws NullReferenceException at this point.
            if (path.EndsWith("/") || path.EndsWith("\\"))
            {
                throw new ArgumentException("指定的路径不包含有文件信息", path);
            }

            // Separators are normalized only to find the indexes. Substrings are taken from the
            // original path, which has the same length, so the indexes still match.
            string _path = path.Replace("\\", "/");
            int firstIndex = _path.LastIndexOf("/");
            int lastIndex = _path.LastIndexOf(".");

            // A missing dot, or a dot inside a directory name as in c:\a.b\file, means there is no
            // extension, so the name runs to the end. Example: for c:\dir\report.xls, firstIndex
            // is 6 and lastIndex is 13, and Substring(7, 6) gives report. With no separator,
            // firstIndex is -1 and the name starts at index 0.
            if (lastIndex == -1 || lastIndex < firstIndex)
            {
                lastIndex = path.Length;
            }

            if (extension)
            {
                return path.Substring(firstIndex + 1);
            }

            return path.Substring(firstIndex + 1, lastIndex - firstIndex - 1);
        }
        #endregion

        #region GetFileExtension
        /// <summary>
        /// 获取客户端上传文件的扩展名
        /// </summary>
        /// <param name="file">客户端文件实例</param>
        /// <returns></returns>
        public static string GetFileExtension(System.Web.HttpPostedFile file)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            string path = file.FileName;
            return GetFileExtension(path);
        }

        /// <summary>
        /// 获取指定路径的文件的扩展名
        /// </summary>
        /// <param name="path">选择路径</param>
        /// <returns>返回不包含小数点的扩展名</returns>
        public static string GetFileExtension(string path)
        {
            // Returns the text after the last dot, without the dot and with its case kept;
            // report.XLS gives XLS. A path with no dot gives an empty string.
            int index = path.LastIndexOf(".");

            if (index < 0)
            {
                return string.Empty;
            }

            return path.Substring(index + 1);
        }
        #endregion

        #region GetFileSizeString
        /// <summary>
        /// 获得文件的长度
        /// </summary>
        /// <param name="sizeInByte"></param>
        /// <returns></returns>
        public static string GetFileSizeString(long sizeInByte)
        {
            // Sizes under 1 MiB are shown in KB, under 1 GiB in MB, and otherwise in GB, rounded
            // to two places. For example, 1536 bytes gives 1536 / 1024 = 1.5KB. The number is
            // turned into text with the current culture's decimal separator.
            if (sizeInByte < 1048576) // 1024 * 1024
            {
                double fileSizeInKB = sizeInByte / 1024f;
                return Math.Round(fileSizeInKB, 2) + "KB";
            }
            else if (sizeInByte < 1073741824)
            {
                double fileSizeInMB = sizeInByte / 1024f / 1024f;
                return Math.Round(fileSizeInMB, 2) + "MB";
            }
            else
            {
                double fileSizeInGB = sizeInByte / 1024f / 1024f / 1024f;
                return Math.Round(fileSizeInGB, 2) + "GB";
            }
        }
        #endregion

        #region IsBitmap
        /// <summary>
        /// 判断文件是不是位图
        /// </summary>
        /// <param name="file">文件</param>
        /// <returns></returns>
        public static bool IsBitmap(System.IO.Stream file)
        {
            try
            {
                // Returns true when System.Drawing can decode the stream as an image. The bitmap
                // is disposed at once, and any exception during decoding returns false.
                using (new System.Drawing.Bitmap(file))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region IsExtensionIn
        /// <summary>
        /// 检测文件扩展名是否包含在指定的扩展名列表里
        /// </summary>
        /// <param name="fileExtend">文件实际扩展名</param>
        /// <param name="targetExtends">扩展名列表</param>
        /// <returns></returns>
        public static bool IsExtensionIn(string fileExtend, params string[] targetExtends)
        {
            // The comparison ignores case, so XLS matches xls. Each entry should take the form
            // GetFileExtension returns, which has no dot. An empty list returns false.
            foreach (var targetExtend in targetExtends)
            {
                if (String.Compare(fileExtend, targetExtend, true) == 0)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region CreateDirectory
        /// <summary>
        /// 创建指定路径的文件夹，如果文件夹存在，这跳过，不存在的建立该文件夹
        /// </summary>
        public static void CreateDirectory(string root, string path)
        {
            //直接判断目录是否存在
            DirectoryInfo dirs = new DirectoryInfo(path);
            // If the full path already exists, the method does nothing.
            if (dirs.Exists) { return; }

            //替换传入的要创建的目录
            path = path.Replace(root, string.Empty);

            //截去传入目录的结尾的“\\”
            root = root.Substring(0, root.Length - 1);

            //截去要创建目录的前半部分
            //并且拆分目录
            string[] paths = path.Split('\\');

            string filePath = null;
            string paths2 = string.Empty;

            // path is expected to start with root, and root to end in a backslash. After root is
            // removed, the remainder is split and rebuilt one segment at a time under root, and
            // each missing level is created. The last segment is never visited. For root c:\data\
            // and path c:\data\a\b\file.txt, the method creates c:\data\a and c:\data\a\b but
            // treats file.txt as a file name.
            for (int i = 0; i < paths.Length - 1; i++)
            {
                paths2 = paths2 + "\\" + paths[i];
                filePath = root + paths2;
                dirs = new DirectoryInfo(filePath);

                //目录不存在，创建目录
                if (!dirs.Exists)
                {
                    dirs.Create();
                }
            }
        }
        #endregion
    }
}
