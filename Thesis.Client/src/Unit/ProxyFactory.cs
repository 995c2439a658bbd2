/*
 * Builds a ready-to-use client for the thesis web service. GetAddress picks a host from the app
 * settings according to the shared static ServerFlag, and GetProxy puts that host into the service
 * URL and applies the HTTP proxy settings from Main.ProxyDictionaryInfo. Set ServerFlag before
 * calling GetProxy, because it affects every later caller.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Thesis.Client.WebServiceForThesisClien;

namespace Thesis.Client.Unit
{
    public class ProxyFactory
    {
        /// <summary>
        /// Left unset, this is FirstDomain (the enum's zero value), so the Address setting is used.
        /// </summary>
        private static ServerIpFlag _serverFlag;

        /// <summary>
        /// 服务器ip地址标识位
        /// </summary>
        public static ServerIpFlag ServerFlag
        {
            get { return _serverFlag; }
            set { _serverFlag = value; }
        }

        /// <summary>
        ///  获取代理类
        /// </summary>
        /// <returns></returns>
        public static WebServiceForThesis GetProxy()
        {
            var ws = new WebServiceForThesis();
            string address = GetAddress();
            ws.Url = string.Format("http://{0}/{1}", address, "Ajax/WebServiceForThesis.asmx");
            //设置代理;
            if (Main.ProxyDictionaryInfo["IsProxy"] == "1")
            {
                // A proxy is used only when IsProxy is exactly "1". A ProxyPort that is not
                // numeric makes Convert.ToInt32 throw FormatException.
                WebProxy proxy = new WebProxy(Main.ProxyDictionaryInfo["ProxyIp"], Convert.ToInt32(Main.ProxyDictionaryInfo["ProxyPort"]));
                // Credentials are attached only when both the user and the password are non-empty.
                // Otherwise the proxy is used without them.
                if (!string.IsNullOrEmpty(Main.ProxyDictionaryInfo["ProxyUser"]) && !string.IsNullOrEmpty(Main.ProxyDictionaryInfo["ProxyPassword"]))
                {
                    proxy.Credentials = new NetworkCredential(Main.ProxyDictionaryInfo["ProxyUser"], Main.ProxyDictionaryInfo["ProxyPassword"]);
                }
                ws.Proxy = proxy;
            }
            return ws;
        }

        public static string GetAddress()
        {
            string address = string.Empty;
            if (_serverFlag == ServerIpFlag.FirstDomain)
            {
                address = System.Configuration.ConfigurationManager.AppSettings["Address"];
            }
            else if (_serverFlag == ServerIpFlag.SecondDomain)
            {
                address = System.Configuration.ConfigurationManager.AppSettings["SecondDomain"];
            }
            else if (_serverFlag == ServerIpFlag.DirectIp)
            {
                address = System.Configuration.ConfigurationManager.AppSettings["DirectIp"];
            }
            else
            {
                // A flag value outside the three named ones falls back to the Address setting.
                address = System.Configuration.ConfigurationManager.AppSettings["Address"];
            }

            return address;
        }

        /// <summary>
        /// 服务器ip地址标识位
        /// </summary>
        public enum ServerIpFlag
        {
            FirstDomain,
            SecondDomain,
            DirectIp
        }
    }
}
