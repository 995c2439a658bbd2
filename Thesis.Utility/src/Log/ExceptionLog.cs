/*
 * Appends exception reports and free-text entries to log files in the Log folder under the path
 * WebUtility.SitePhysicalRoot gives, and hands the actual writing to XmlLogService. Every public
 * entry point builds a file name from the current date and tries to pick up the client IP of the
 * current web request. Each one swallows any failure, so logging never throws back to the caller.
 * General entries go to one file per month, and service entries go to one file per day.
 */
using System;
using System.Web;

namespace Thesis.Utility.Log
{
    /// <summary>
    /// 将程序的异常添加到日志中
    /// </summary>
    public class ExceptionLog
    {
        /// <summary>
        /// Folder appended to the site root; the trailing backslash lets a file name be
        /// concatenated directly.
        /// </summary>
        public const string PATH = @"Log\";

        /// <summary>
        /// 将出现的异常信息加入日志。
        /// </summary>
        /// <param name="ex">捕获的异常信息</param>
        /// <param name="thrower">产生异常的对象类型</param>
        /// <param name="filePath">日志文件路径</param>
        private static void WriteToLog(Exception ex, Type thrower, string description, string filePath)
        {
            try
            {

                DateTime systime = System.DateTime.Today;
                // Monthly file name: the year followed by the month padded to two digits, so month
                // 3 gives the year, then 03, then .config.
                string file = string.Format("{0}{1}.config", systime.Year, systime.Month.ToString().PadLeft(2, '0'));

                string ip = string.Empty;
                // Outside a web request HttpContext.Current is null, so the lookup throws and ip
                // stays empty instead of aborting the log entry.
                try
                {
                    ip = HttpContext.Current.Request.UserHostAddress;
                }
                catch (Exception)
                {

                }

                // A missing Log directory or an unwritable file makes the write throw, which the
                // surrounding catch discards, so the entry is silently lost.
                XmlLogService xmlLogService = new XmlLogService(filePath + file);
                //把异常信息输出到文件
                xmlLogService.Write(ex, thrower, ip, description);
            }
            catch (Exception)
            {

            }

        }


        /// <summary>
        /// 将出现的异常信息加入日志。
        /// </summary>
        /// <param name="ex">捕获的异常信息</param>
        /// <param name="thrower">产生异常的对象类型</param>
        public static void WriteToLog(Exception ex, Type thrower, string description)
        {

            try
            {
                //默认路径 WebUtility.SitePhysicalRoot+PATH
                string filePath = WebUtility.SitePhysicalRoot + PATH;

                // Routes through the private overload, so the path is chosen here while file
                // naming and the IP lookup happen there.
                WriteToLog(ex, thrower, description, filePath);

            }
            catch (Exception)
            {

            }



        }

        /// <summary>
        /// 将信息加入日志。
        /// </summary>
        /// <param name="sTitle">标题</param>
        /// <param name="description">描述</param>
        public static void WriteToLog(string sTitle, string description)
        {

            try
            {
                //默认路径 WebUtility.SitePhysicalRoot+PATH
                string filePath = WebUtility.SitePhysicalRoot + PATH;

                DateTime systime = System.DateTime.Today;

                string file = string.Format("{0}{1}.config", systime.Year, systime.Month.ToString().PadLeft(2, '0'));

                string ip = string.Empty;
                try
                {
                    ip = HttpContext.Current.Request.UserHostAddress;
                }
                catch (Exception)
                {

                }

                XmlLogService xmlLogService = new XmlLogService(filePath + file);
                //把信息输出到文件
                xmlLogService.Write(ip, sTitle, description);

            }
            catch (Exception)
            {

            }



        }


        /// <summary>
        /// 将出现的异常信息加入日志。
        /// </summary>
        /// <param name="ex">捕获的异常信息</param>
        /// <param name="thrower">产生异常的对象类型</param>
        public static void WriteToLog(Exception ex, Type thrower)
        {
            // Delegates with an empty description, so the Description line is written blank.
            ExceptionLog.WriteToLog(ex, thrower, string.Empty);
        }



        /// <summary>
        /// 将出现的异常信息加入日志。
        /// </summary>
        /// <param name="ex">捕获的异常信息</param>
        /// <param name="thrower">产生异常的对象类型</param>
        public static void WriteToServiceLog(Exception ex, Type thrower,string description)
        {

            try
            {
                //默认路径 WebUtility.SitePhysicalRoot+PATH
                string filePath = WebUtility.SitePhysicalRoot + PATH;

                DateTime systime = System.DateTime.Today;

                // Daily file with a Service prefix followed by the year, two-digit month and
                // two-digit day, which keeps service errors apart from the monthly files.
                string file = string.Format("Service{0}{1}{2}.config", systime.Year, systime.Month.ToString().PadLeft(2, '0'),systime.Day.ToString().PadLeft(2, '0'));

                string ip = string.Empty;
                try
                {
                    ip = HttpContext.Current.Request.UserHostAddress;
                }
                catch (Exception)
                {

                }

                XmlLogService xmlLogService = new XmlLogService(filePath + file);
                //把异常信息输出到文件
                xmlLogService.Write(ex, thrower, ip, description);
            }
            catch (Exception)
            {

            }

        }

    }


}
