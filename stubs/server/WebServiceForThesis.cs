// Stand-in for the thesis web service (http://{address}/Ajax/WebServiceForThesis.asmx): it is not part
// of the product. Its accounts, prices and first orders come from ../site/App_Data/thesis.xml; new
// accounts and orders live while it runs. It does the checking systems' part plainly: a thesis is
// stored in yuanwen/, and asking its status counts its words with Thesis.Utility's WordCountCalculator
// and writes a small report beside it.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;
using Thesis.Utility.Common;

namespace ThesisServer
{
    /// <summary>What the client reads of an account after its login.</summary>
    public class LoginInfo
    {
        public string Nick_id;
        public string CurrentVersion;
        public DataSet PriceDs;
        public string ApiTypeWF;
        public string ApiTypePP;
        public string ApiTypePR;
        public string ApiTypeWP;
        public string ApiTypeTurnitin;
        public string ApiTypeTurnitinUK;
    }

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class WebServiceForThesis : WebService
    {
        const string Pending = "已提交，正在检测";
        const string Done = "检测完成";
        const string Failed = "检测失败";
        static readonly string[] MiddleCheck = { "PP", "WP", "PR", "TURNITINUK", "CQVIP" };
        static readonly string[] FirstCheck = { "WF", "ZN", "TURNITIN" };
        static readonly object Lock = new object();
        static DataSet _data;

        static string SiteFolder(string name)
        {
            return Path.Combine(HttpRuntime.AppDomainAppPath, name);
        }

        /// <summary>The accounts, prices and orders, read from the data file once.</summary>
        static DataSet Data
        {
            get
            {
                if (_data == null)
                {
                    var data = new DataSet();
                    data.ReadXml(Path.Combine(SiteFolder("App_Data"), "thesis.xml"));
                    DataTable orders = data.Tables["orders"];
                    orders.Columns.Add("time", typeof(DateTime));
                    orders.Columns.Add("yuanwen");
                    foreach (DataRow order in orders.Rows)
                    {
                        order["time"] = DateTime.Now.AddDays(-int.Parse((string)order["age_days"]));
                        Store(order);
                    }
                    _data = data;
                }
                return _data;
            }
        }

        /// <summary>Keeps the order's original in yuanwen/, as the 原文下载 link reads it.</summary>
        static void Store(DataRow order)
        {
            order["yuanwen"] = order["tid"] + ".txt";
            if ((string)order["thesis_type"] == "TURNITIN" || (string)order["thesis_type"] == "TURNITINUK")
                order["xt_bz"] = ReportName(order);
            Directory.CreateDirectory(SiteFolder("yuanwen"));
            File.WriteAllText(Path.Combine(SiteFolder("yuanwen"), (string)order["yuanwen"]), order["content"].ToString());
        }

        static string ReportName(DataRow order)
        {
            return order["wf_id"] + "_report.txt";
        }

        static DataRow User(string column, string value)
        {
            return Data.Tables["users"].Rows.Cast<DataRow>().FirstOrDefault(u => (string)u[column] == value);
        }

        static DataRow Order(string wf_id)
        {
            return Data.Tables["orders"].Rows.Cast<DataRow>().FirstOrDefault(o => (string)o["wf_id"] == wf_id);
        }

        [WebMethod]
        public bool LoginForAll(string ad, string password, out LoginInfo loginInfr)
        {
            lock (Lock)
            {
                loginInfr = null;
                DataRow user = User("ad", ad);
                if (user == null || (string)user["password"] != password)
                    return false;

                var prices = new DataSet();
                prices.Tables.Add(Data.Tables["prices"].Copy());
                loginInfr = new LoginInfo
                {
                    Nick_id = (string)user["nick_id"],
                    CurrentVersion = (string)user["CurrentVersion"],
                    PriceDs = prices,
                    ApiTypeWF = (string)user["ApiTypeWF"],
                    ApiTypePP = (string)user["ApiTypePP"],
                    ApiTypePR = (string)user["ApiTypePR"],
                    ApiTypeWP = (string)user["ApiTypeWP"],
                    ApiTypeTurnitin = (string)user["ApiTypeTurnitin"],
                    ApiTypeTurnitinUK = (string)user["ApiTypeTurnitinUK"]
                };
                return true;
            }
        }

        [WebMethod]
        public DataSet GetOrderList(string nick_id, DateTime startTime, DateTime endTime, string orderNumber, string orderNumber2, string systemType)
        {
            lock (Lock)
            {
                string[] systems = systemType == "MiddleCheck" ? MiddleCheck : systemType == "FirstCheck" ? FirstCheck : new[] { systemType };
                var list = new DataTable("orders");
                foreach (string column in new[] { "thesis_type", "status", "wf_id", "money", "zhanghao_bz", "time", "yuanwen", "tid", "xt_bz" })
                    list.Columns.Add(column, Data.Tables["orders"].Columns[column].DataType);
                // The range covers whole days, so an order placed after the end picker was set still counts.
                foreach (DataRow order in Data.Tables["orders"].Select("", "time desc"))
                {
                    var time = (DateTime)order["time"];
                    if ((string)order["nick_id"] == nick_id && systems.Contains((string)order["thesis_type"])
                        && time.Date >= startTime.Date && time.Date <= endTime.Date
                        && (string.IsNullOrEmpty(orderNumber) || (string)order["tid"] == orderNumber))
                    {
                        // The client asks no status of a WF order: the service moves it on itself.
                        if ((string)order["thesis_type"] == "WF")
                            Check((string)order["wf_id"]);
                        list.Rows.Add(list.Columns.Cast<DataColumn>().Select(c => order[c.ColumnName]).ToArray());
                    }
                }
                var result = new DataSet();
                result.Tables.Add(list);
                return result;
            }
        }

        /// <summary>Asks the order's checking system: a pending thesis is checked now.</summary>
        static string Check(string wf_id)
        {
            lock (Lock)
            {
                DataRow order = Order(wf_id);
                if (order == null)
                    return "";
                if ((string)order["status"] == Pending)
                {
                    string thesis = File.ReadAllText(Path.Combine(SiteFolder("yuanwen"), (string)order["yuanwen"]));
                    int words = WordCountCalculator.CalculateNoSpace(thesis);
                    if (words == 0)
                    {
                        order["status"] = Failed;
                    }
                    else
                    {
                        File.WriteAllText(Path.Combine(SiteFolder("yuanwen"), ReportName(order)), string.Format(
                            "检测报告\r\n订单号: {0}\r\n检测系统: {1}\r\n题目: {2}\r\n作者: {3}\r\n字数: {4}\r\n",
                            order["tid"], order["thesis_type"], order["title"], order["author"], words));
                        order["status"] = Done;
                    }
                }
                return (string)order["status"];
            }
        }

        /// <summary>WP and CQVIP (both checked at 维普网): "status^wf_id"; an order of an XMLRPC account must send the validate code.</summary>
        static string CheckWithValidateCode(string wf_id, string validateCode)
        {
            DataRow order;
            lock (Lock) order = Order(wf_id);
            if (order != null && string.IsNullOrEmpty(validateCode) && (string)User("nick_id", (string)order["nick_id"])["ApiTypeWP"] == "XMLRPC")
                return "登录维普网失败";
            return Check(wf_id) + "^" + wf_id;
        }

        [WebMethod]
        public string CanDownloadPPReport(string wf_id) { return Check(wf_id); }

        [WebMethod]
        public string CanDownloadPPReport2(string wf_id) { return Check(wf_id); }

        [WebMethod]
        public string CanDownloadPRReport(string wf_id) { return Check(wf_id); }

        [WebMethod]
        public string CanDownloadWPReport(string wf_id, string validateCode) { return CheckWithValidateCode(wf_id, validateCode); }

        [WebMethod]
        public string CanDownloadCQVIPReport(string wf_id, string validateCode) { return CheckWithValidateCode(wf_id, validateCode); }

        [WebMethod]
        public string CanDownloadTurnitinReport(string wf_id, string s) { return Check(wf_id); }

        [WebMethod]
        public string CanDownloadTurnitinUKReport(string wf_id, string s) { return Check(wf_id); }

        /// <summary>The address of a checked order's report; "" while it has none.</summary>
        [WebMethod]
        public string GetDownloadReport(string wf_id, string s)
        {
            lock (Lock)
            {
                DataRow order = Order(wf_id);
                if (order == null || (string)order["status"] != Done)
                    return "";
                return string.Format("http://{0}/yuanwen/{1}", Context.Request.Url.Authority, ReportName(order));
            }
        }

        [WebMethod]
        public bool Register(string ad, string password, string email, out string message)
        {
            lock (Lock)
            {
                if (string.IsNullOrEmpty(ad) || string.IsNullOrEmpty(password) || string.IsNullOrEmpty(email))
                {
                    message = "请填写完整的注册信息！";
                    return false;
                }
                if (User("ad", ad) != null)
                {
                    message = "该账号已被注册，请换一个账号！";
                    return false;
                }
                DataTable users = Data.Tables["users"];
                DataRow defaults = Data.Tables["defaults"].Rows[0];
                DataRow user = users.NewRow();
                user["ad"] = ad;
                user["password"] = password;
                user["email"] = email;
                user["nick_id"] = (users.Rows.Cast<DataRow>().Max(u => int.Parse((string)u["nick_id"])) + 1).ToString();
                user["CurrentVersion"] = defaults["CurrentVersion"];
                foreach (string api in new[] { "WF", "PP", "PR", "WP", "Turnitin", "TurnitinUK" })
                    user["ApiType" + api] = defaults["ApiType"];
                users.Rows.Add(user);
                message = "注册成功，请使用新账号登录。";
                return true;
            }
        }

        /// <summary>Whether the e-mail address is the account's; the stand-in mails nothing.</summary>
        [WebMethod]
        public bool FindPassword(string ad, string email, out string message)
        {
            lock (Lock)
            {
                DataRow user = User("ad", ad);
                if (user == null || !string.Equals((string)user["email"], email, StringComparison.OrdinalIgnoreCase))
                {
                    message = "账号与邮箱不匹配，请确认后重试。";
                    return false;
                }
                message = "密码已发送到您的邮箱：" + email;
                return true;
            }
        }

        /// <summary>
        /// A new, pending order of the thesis; priceKey names the system's price columns (pp, bcx, tur_gj, ...).
        /// The money is the thesis' words times the user's price per its unit; message is the new order's tid.
        /// </summary>
        [WebMethod]
        public bool SubmitThesis(string nick_id, string thesisType, string priceKey, string title, string author, string content, out string message)
        {
            lock (Lock)
            {
                DataRow user = User("nick_id", nick_id);
                if (user == null)
                {
                    message = "账号不存在，请重新登录！";
                    return false;
                }
                string version = (string)user["CurrentVersion"];
                string column = priceKey + (version == "高级版" ? "_gaoji_bili" : version == "专业版" ? "_zhuanye_bili" : "_bili");
                string[] price = ((string)Data.Tables["prices"].Rows[0][column]).Split(':');
                int words = WordCountCalculator.CalculateNoSpace(content ?? "");

                DataTable orders = Data.Tables["orders"];
                DataRow order = orders.NewRow();
                order["tid"] = (orders.Rows.Cast<DataRow>().Max(o => long.Parse((string)o["tid"])) + 1).ToString();
                order["wf_id"] = thesisType + order["tid"];
                order["nick_id"] = nick_id;
                order["thesis_type"] = thesisType;
                order["status"] = Pending;
                order["money"] = Math.Round(words * decimal.Parse(price[1], CultureInfo.InvariantCulture) / decimal.Parse(price[0]), 2).ToString(CultureInfo.InvariantCulture);
                order["zhanghao_bz"] = title;
                order["age_days"] = "0";
                order["time"] = DateTime.Now;
                order["xt_bz"] = priceKey == "bcx" ? "1" : "0";
                order["title"] = title;
                order["author"] = author;
                order["content"] = content ?? "";
                Store(order);
                orders.Rows.Add(order);
                message = (string)order["tid"];
                return true;
            }
        }
    }
}
