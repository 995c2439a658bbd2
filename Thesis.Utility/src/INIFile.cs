/*
 * Reads and writes string values in INI files located in the application's base directory, through
 * the Win32 private-profile functions in kernel32. Each public method rebuilds the full path on
 * every call, so no state is kept between calls. The two-argument get and the three-argument set
 * use AppConfig.ini, and the other two overloads take a file name relative to the base directory.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Thesis.Utility
{
    public class INIFile
    {
        #region "API函数声明"

        [DllImport("kernel32")]
        //在指定INI节点下写入字符串函数
        private static extern bool WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// Copies the value into retVal, at most size characters including the terminating null,
        /// and falls back to def when the section or key is absent.
        /// </summary>
        [DllImport("kernel32")]
        //在指定INI节点下读取字符串函数
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        #endregion

        /// <summary>
        /// 根据Key读取Value
        /// </summary>
        /// <param name="section">节点名称[如[TypeName]]</param>
        /// <param name="key">Key</param>
        /// <returns>Value</returns>
        public string GetValueByKey(string section, string key)
        {
            string m_sProjectPath = System.AppDomain.CurrentDomain.BaseDirectory;
            // The 500-character buffer caps the result: longer values come back cut to fit, and a
            // missing key yields the empty default.
            StringBuilder temp = new StringBuilder("", 500);
            int i = GetPrivateProfileString(section, key, "", temp, 500, m_sProjectPath + @"\AppConfig.ini");
            return temp.ToString();
        }


        public string GetValueByKey(string sConfigFile, string section, string key)
        {
            string m_sProjectPath = System.AppDomain.CurrentDomain.BaseDirectory;
            StringBuilder temp = new StringBuilder("", 500);
            // Only the file name is trimmed here; the matching set overload passes it untrimmed.
            int i = GetPrivateProfileString(section, key, "", temp, 500, m_sProjectPath + @"\" + sConfigFile.Trim());
            return temp.ToString();
        }

        /// <summary>
        /// 在INI文件中，指定Section下写入Key及其对应的Value
        /// </summary>
        /// <param name="section">节点名称[如[TypeName]]</param>
        /// <param name="key">Key</param>
        /// <param name="sValue">Value</param>
        /// <returns>true or flase</returns>
        public bool SetValueByKey(string section, string key, string sValue)
        {
            string m_sProjectPath = System.AppDomain.CurrentDomain.BaseDirectory;
            StringBuilder temp = new StringBuilder("", 500);
            return WritePrivateProfileString(section, key, sValue, m_sProjectPath + @"\AppConfig.ini");
        }


        public bool SetValueByKey(string sConfigFile, string section, string key, string sValue)
        {
            string m_sProjectPath = System.AppDomain.CurrentDomain.BaseDirectory;
            StringBuilder temp = new StringBuilder("", 500);
            return WritePrivateProfileString(section, key, sValue, m_sProjectPath + @"\" + sConfigFile);
        }
    }
}
