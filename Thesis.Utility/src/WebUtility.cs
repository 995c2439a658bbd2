/*
 * Resolves the site's roots. Under ASP.NET hosting the physical root comes from HttpRuntime,
 * otherwise from the AppDomain base directory. A trailing separator is added if missing, so file
 * names can be appended directly. The virtual root falls back to "/" when HttpRuntime gives none.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace Thesis.Utility
{
    /// <summary>
    /// 站点的物理路径和虚拟路径
    /// </summary>
    public static class WebUtility
    {
        /// <summary>
        /// 站点的物理根目录（非 Web 程序为程序所在目录），以分隔符结尾
        /// </summary>
        public static string SitePhysicalRoot
        {
            get
            {
                string root = HostingEnvironment.IsHosted ? HttpRuntime.AppDomainAppPath : AppDomain.CurrentDomain.BaseDirectory;
                return root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// 站点的虚拟根路径，顶层为 "/"
        /// </summary>
        public static string SiteVirtualRoot
        {
            get { return HttpRuntime.AppDomainAppVirtualPath ?? "/"; }
        }
    }
}
