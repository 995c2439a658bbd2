/*
 * Gathers stateless helpers. Machine identity is read through WMI (processor ID, adapter MAC, C:
 * volume serial) and DNS (first IPv4 address). Strings are formatted for IP addresses, masked ID
 * numbers, JSON literals, yyyyMMdd dates and letter column names. An XML grid is loaded into a
 * DataTable through XmlHelper.Read, and objects are serialized to binary or XML and back. No
 * member shares state with another, so calls can come in any order, but each serialization pair
 * must be used together: XmlDeserializeBinary expects the comma-separated byte list that
 * XmlSerializerBinary writes, and DeserializeBinary expects the bytes SerializeBinary returns.
 */
using System;
using System.Text;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.IO;
using System.Management;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
namespace Thesis.Utility.Common
{
    /// <summary>
    /// GetNumericalDigits, XmlStrConvertToDataTable and test are instance methods and need a Common
    /// object; every other member is static.
    /// </summary>
    public class Common
    {

        /// <summary>
        /// 获取CPUID
        /// </summary>
        /// <returns></returns>
        public static string getCPUID()
        {
            string cpuInfo = String.Empty;
            ManagementClass mc = new ManagementClass("win32_processor");
            ManagementObjectCollection moc = mc.GetInstances();

            // The first instance sets cpuInfo and the loop breaks at once, so only the first
            // processor's processorID is returned; with no instances the result is the empty
            // string.
            foreach (ManagementObject mo in moc)
            {
                if (cpuInfo == "")
                {
                    cpuInfo = mo.Properties["processorID"].Value.ToString();
                    break;
                }
            }
            return cpuInfo;
        }

        /// <summary>
        /// 取得网卡
        /// </summary>
        public static string getNetworkCardID()
        {
            ManagementClass m = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection n = m.GetInstances();
            string macaddress = "";
            // The first adapter with IPEnabled true supplies the result and ends the loop; when no
            // adapter is enabled the empty string is returned.
            foreach (ManagementObject o in n)
            {
                if ((Boolean)o["IPEnabled"] == true)
                {
                    macaddress = o["MacAddress"].ToString();
                    break;
                }
            }
            return macaddress;
        }

        /// <summary>
        /// 取得磁盘序列号
        /// </summary>
        public static string GetDiskVolumeSerialNumber()
        {
            // The key path names the C: logical disk directly; Get() loads that instance so
            // GetPropertyValue has data to read, and it throws if the path matches no disk.
            ManagementObject disk =
            new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
            disk.Get();
            return disk.GetPropertyValue("VolumeSerialNumber").ToString();
        }

        /// <summary>
        /// 获取MAC地址
        /// </summary>
        /// <returns></returns>
        public static string getLocalMacAddress()
        {
            string mac = null;
            using (ManagementObjectSearcher query = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration"))
            using (ManagementObjectCollection queryCollection = query.Get())
            {
                // Unlike getNetworkCardID this loop never breaks, so each IP-enabled adapter
                // overwrites mac and the last one in WMI's order wins; null, not the empty string,
                // comes back when none is enabled. Each object is disposed once it has been read.
                foreach (ManagementObject mo in queryCollection)
                {
                    if (mo["IPEnabled"].ToString() == "True")
                    {
                        mac = mo["MacAddress"].ToString();
                    }
                    mo.Dispose();
                }
            }
            return (mac);
        }

        /// <summary>
        /// 取得IP
        /// </summary>
        public static string getComputerIP()
        {
            string strHostName = Dns.GetHostName();
            IPHostEntry ipEntry = Dns.GetHostEntry(strHostName);
            // Only InterNetwork (IPv4) addresses are kept, so IPv6 entries are skipped; the first
            // IPv4 address in DNS order is returned, or the empty string when the host has none.
            IPAddress[] addr = Array.FindAll(ipEntry.AddressList, a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
            if (addr != null && addr.Length > 0)
            {
                return addr[0].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// IP栏位编码
        /// </summary>
        /// <param name="sIP"></param>
        /// <returns></returns>
        public static string doIPFormate(string sIP)
        {

            string[] ips = sIP.Split(".".ToCharArray());
            string ip = "";
            string ipdigit;
            for (int i = 0; i < 4; i++)
            {
                ipdigit = "000";
                if (ips.Length > i)
                {
                    ipdigit = ipdigit + ips[i];
                }
                ipdigit = ipdigit.Substring(ipdigit.Length - 3, 3);
                if (ip.Trim() == "")
                {
                    ip = ipdigit.Trim();
                }
                else
                {
                    ip = ip + "." + ipdigit;
                }
            }
            return ip;
        }

        /// <summary>
        /// 身份证号码加密
        /// </summary>
        /// <param name="sIdentityCard"></param>
        /// <returns></returns>
        public static string doIdentityCard(string sIdentityCard)
        {
            // The zero padding keeps Substring(0, 13) from running short, so the result is always
            // the first 13 characters plus five asterisks, 18 in all: an 18-digit number hides its
            // last five digits, and a short input such as "123" gives "1230000000000*****".
            string identityCard = sIdentityCard.Trim() + "000000000000000000";
            identityCard = identityCard.Substring(0, 13);
            identityCard = identityCard + "*****";
            return identityCard;
        }
        /// <summary>
        /// 获取一个数字指定位数的值
        /// </summary>
        /// <param name="iNumber">数字</param>
        /// <param name="iDigistFlag">取第几位的数</param>
        /// <returns></returns>
        public int GetNumericalDigits(int iNumber, int iDigistFlag)
        {
            // a becomes 10 to the power iDigistFlag. iNumber - iNumber / a * a is the remainder by
            // a (the last iDigistFlag digits), and * 10 / a keeps the highest of them, the
            // iDigistFlag-th digit from the right. For 1234 and 2: a = 100, remainder 34, 340 /
            // 100 = 3. A flag of 0 gives 0, a negative number gives a negative digit, and only
            // flags 1 to 9 are meaningful, as 10^10 exceeds int.
            int a = 1;
            for (int i = 0; i < iDigistFlag; i++)
            {
                a = a * 10;
            }
            return (iNumber - iNumber / a * a) * 10 / a;
        }
        /// <summary>
        /// 将字符串转化为JSON格式输出
        /// </summary>
        /// <param name="sStr"></param>
        /// <returns></returns>
        public static string ConvertToJSONStr(string sStr)
        {
            // The result gets no surrounding quotes, so the caller adds them, and null input
            // throws. Backslashes are escaped first; otherwise the backslashes written by the
            // later steps would be doubled again.
            if (sStr.IndexOf("\\") != -1)
            {
                sStr = sStr.Replace("\\", "\\\\");
            }
            if (sStr.IndexOf("\"") != -1)
            {
                sStr = sStr.Replace("\"", "\\\"");
            }
            if (sStr.IndexOf("\r\n") != -1)
            {
                sStr = sStr.Replace("\r\n", "\\r\\n");
            }
            if (sStr.IndexOf("\n") != -1)
            {
                sStr = sStr.Replace("\n", "\\u000a");
            }
            // 其余控制字符（单独的\r、\t等）同样写成\uXXXX
            sStr = System.Text.RegularExpressions.Regex.Replace(sStr, @"[\x00-\x1f]", m => "\\u" + ((int)m.Value[0]).ToString("x4"));
            return sStr;
        }
        /// <summary>
        /// XML格式化为DataTable
        /// </summary>
        /// <param name="sXml"></param>
        /// <returns></returns>
        public DataTable XmlStrConvertToDataTable(string sXml)
        {
            DataTable dt = new DataTable("EasyUIDataGrid");

            // Rows are the nodes XmlHelper.Read selects with the XPath /DataGrid/Rows/Row.
            XmlNodeList rowNodeList = XmlHelper.Read(sXml, "", "/DataGrid/Rows/Row");
            string colName = string.Empty;
            for (int i = 0; i < rowNodeList.Count; i++)
            {
                XmlNodeList colNodeList = rowNodeList[i].ChildNodes;
                if (colNodeList.Count > 0)
                {
                    // Columns come only from the first Row: its child element names, upper-cased,
                    // become the columns, and its values are also stored as the first data row.
                    // Two children whose names differ only in case make Columns.Add throw, and if
                    // the first Row has no children no columns are created at all.
                    if (i == 0)//创建表头
                    {
                        string[] strArr = new string[colNodeList.Count];
                        for (int j = 0; j < colNodeList.Count; j++)
                        {
                            colName = colNodeList[j].Name.ToUpper();
                            dt.Columns.Add(colName);
                            strArr[j] = colNodeList[j].InnerText;
                        }
                        dt.Rows.Add(strArr);//表头
                    }
                    else//添加数据
                    {
                        DataRow dr = dt.NewRow();
                        for (int j = 0; j < colNodeList.Count; j++)
                        {
                            colName = colNodeList[j].Name.ToUpper();
                            // A later child whose upper-cased name is not a column is dropped, and
                            // columns a row lacks stay DBNull, so ragged rows load without
                            // failing.
                            if (dt.Columns.Contains(colName))
                            {
                                dr[colName] = colNodeList[j].InnerText;
                            }
                        }
                        dt.Rows.Add(dr);
                    }
                }
            }
            return dt;
        }
        /// <summary>
            /// 格式化SAP返回的时间
            /// </summary>
            /// <param name="sSAPDatetime"></param>
            /// <returns></returns>
            public static string FormateSAPDatetime(string sSAPDatetime)
            {
                string year, month, day;

                // The input is read by position as yyyyMMdd: "20230415" gives "2023-04-15", and
                // characters after the eighth, such as a time, are ignored. Null, empty or shorter
                // input returns today's date in the same yyyy-MM-dd form.
                if (string.IsNullOrEmpty(sSAPDatetime) || sSAPDatetime.Length < 8)
                {
                    DateTime t = DateTime.Now;
                    return t.ToString("yyyy-MM-dd");
                }
                year = sSAPDatetime.Substring(0, 4);
                month = sSAPDatetime.Length > 4 ? sSAPDatetime.Substring(4, 2) : "";
                day = sSAPDatetime.Length > 6 ? sSAPDatetime.Substring(6, 2) : "";
                DateTime d;
                // TryParse uses the current culture and rejects impossible dates such as
                // "20230231", which also fall back to today; on success the substrings themselves
                // are returned, not a reformatted d.
                if (DateTime.TryParse(string.Format("{0}-{1}-{2}", year, month, day), out d))
                {
                    return string.Format("{0}-{1}-{2}", year, month, day);
                }
                return DateTime.Now.ToString("yyyy-MM-dd");
            }
        /// <summary>
        /// 将Excel式的数字列名转换为英文列名 1对应A
        /// </summary>
        /// <param name="iNumber">Excel列数1-256</param>
        /// <returns></returns>
        public static string TransferNumberToExcelColumnName(int iNumber)
        {
            string FirstCharacter = "";
            string SecondCharacter = "";
            // Inputs outside 1 to 256 skip this block and return the empty string.
            if (iNumber < 257 && iNumber>0)
            {
                // Column names count in base 26 with no zero digit, so a remainder of 0 means Z
                // and borrows one from the quotient. 26 gives "Z"; 27 gives 1 and 1, "AA"; 52
                // gives 2 and 0, reduced to 1 and Z, "AZ"; 256 gives 9 and 22, "IV". The quotient
                // is at most 9 here, so the recursive call always returns a single letter.
                int iFirstCharaterNumber = iNumber / 26;
                int iSecondCharacterNumber = iNumber % 26;
                iFirstCharaterNumber=iSecondCharacterNumber == 0 ? iFirstCharaterNumber-1 : iFirstCharaterNumber;
                if (iFirstCharaterNumber > 0)
                {
                    FirstCharacter = FirstCharacter.Trim() + TransferNumberToExcelColumnName(iFirstCharaterNumber);
                }
                // Remainders 1 to 25 map to A to Y, and 0 maps to Z.
                switch (iSecondCharacterNumber)
                {
                    case 0:
                        SecondCharacter = "Z";
                        break;
                    case 25:
                        SecondCharacter = "Y";
                        break;
                    case 24:
                        SecondCharacter = "X";
                        break;
                    case 23:
                        SecondCharacter = "W";
                        break;
                    case 22:
                        SecondCharacter = "V";
                        break;
                    case 21:
                        SecondCharacter = "U";
                        break;
                    case 20:
                        SecondCharacter = "T";
                        break;
                    case 19:
                        SecondCharacter = "S";
                        break;
                    case 18:
                        SecondCharacter = "R";
                        break;
                    case 17:
                        SecondCharacter = "Q";
                        break;
                    case 16:
                        SecondCharacter = "P";
                        break;
                    case 15:
                        SecondCharacter = "O";
                        break;
                    case 14:
                        SecondCharacter = "N";
                        break;
                    case 13:
                        SecondCharacter = "M";
                        break;
                    case 12:
                        SecondCharacter = "L";
                        break;
                    case 11:
                        SecondCharacter = "K";
                        break;
                    case 10:
                        SecondCharacter = "J";
                        break;
                    case 9:
                        SecondCharacter = "I";
                        break;
                    case 8:
                        SecondCharacter = "H";
                        break;
                    case 7:
                        SecondCharacter = "G";
                        break;
                    case 6:
                        SecondCharacter = "F";
                        break;
                    case 5:
                        SecondCharacter = "E";
                        break;
                    case 4:
                        SecondCharacter = "D";
                        break;
                    case 3:
                        SecondCharacter = "C";
                        break;
                    case 2:
                        SecondCharacter = "B";
                        break;
                    case 1:
                        SecondCharacter = "A";
                        break;
                    default:
                        SecondCharacter = "";
                        break;
                }
            }
            return FirstCharacter.Trim() + SecondCharacter.Trim();
        }
        /// <summary>
        /// 测试用
        /// </summary>
        public void test()
        {
            // Prints the ones, tens and hundreds digits of each number: 1, 0, 0 for 1001 and 1, 1,
            // 1 for 1111.
            Console.WriteLine(GetNumericalDigits(1001, 1));
            Console.WriteLine(GetNumericalDigits(1001, 2));
            Console.WriteLine(GetNumericalDigits(1001, 3));
            Console.WriteLine(GetNumericalDigits(1111, 1));
            Console.WriteLine(GetNumericalDigits(1111, 2));
            Console.WriteLine(GetNumericalDigits(1111, 3));
        }
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static byte[] SerializeBinary(object request)
        {
            // BinaryFormatter writes the whole object graph, so request and every object it
            // references must be of a [Serializable] type, or Serialize throws
            // SerializationException.
            BinaryFormatter serializer = new BinaryFormatter();
            MemoryStream memStream = new MemoryStream();
            serializer.Serialize(memStream, request);
            return memStream.ToArray();
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="buf"></param>
        /// <returns></returns>
        public static object DeserializeBinary(byte[] buf)
        {
            MemoryStream ms = new MemoryStream(buf);
            ms.Position = 0;
            // Rebuilds the graph written by SerializeBinary; the caller casts the returned object
            // to the type it expects.
            BinaryFormatter deseriabinary = new BinaryFormatter();
            object returnobj = deseriabinary.Deserialize(ms);
            ms.Close();
            return returnobj;
        }
        /// <summary>
        /// XML类型序列化成Stream字符串
        /// </summary>
        /// <param name="obj">序列化对象</param>
        /// <returns>返回序列化成功的字符串</returns>
        public static string XmlSerializerBinary(Object obj)
        {
            MemoryStream memStream = new MemoryStream();
            // The serializer is built from the runtime type, so a derived object is written with
            // its own members. That type needs a public parameterless constructor, and a null obj
            // throws at GetType.
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            try
            {
                serializer.Serialize(memStream, obj);
                byte[] objBetys = memStream.ToArray();
                StringBuilder sb = new StringBuilder();
                //转化为可在网络上传输的字符串方式
                for (int i = 0; i < objBetys.Length; i++)
                    sb.Append(objBetys[i].ToString() + ",");

                // Each byte is written in decimal and followed by a comma, so bytes 60, 63, 120
                // become "60,63,120,", and Trim removes the last comma. The text is several times
                // longer than the bytes it carries.
                return sb.ToString().Trim(',');

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// XML类型反序列化
        /// </summary>
        /// <param name="sStr">字符串类型</param>
        /// <param name="oType">XML字符串类型</param>
        /// <returns>对象</returns>
        public static Object XmlDeserializeBinary(String sStr, Type oType)
        {
            //分割成字节类型数组
            string[] strXmb = sStr.Trim().Split(',');
            // Reverses XmlSerializerBinary: "60,63,120" gives bytes 60, 63 and 120. byte.Parse
            // throws FormatException on a piece that is not a number, including the single empty
            // piece an empty sStr yields, and OverflowException above 255.
            byte[] byteObj = new byte[strXmb.Length];
            for (int i = 0; i < strXmb.Length; i++)
            {
                byteObj[i] = byte.Parse(strXmb[i]);
            }

            MemoryStream memStream = new MemoryStream(byteObj);
            // oType must match the root element the string was written from, or Deserialize throws
            // InvalidOperationException.
            XmlSerializer serializer = new XmlSerializer(oType);
            try
            {
                object retObj = serializer.Deserialize(memStream);

                return retObj;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
