/*
 * Appends human-readable log records to a single text file whose path is fixed at construction.
 * Despite the class name the output is plain tab-aligned text, not XML. Each record starts with a
 * separator line of equals signs and ends with a blank line. Both public Write methods open the
 * file in append mode and close it before returning, so no handle is held between calls.
 */
using System;
using System.IO;
using System.Text;

namespace Thesis.Utility.Log
{
    public class XmlLogService
    {
        /// <summary>
        /// Full path of the log file; the constructor stores it unchanged.
        /// </summary>
        private string _fileToWrite;
 

        public XmlLogService(string fileToWrite)
        {
            _fileToWrite = fileToWrite;
        }
        

        /// <summary>
        /// 向文件中写入异常信息
        /// </summary>
        /// <param name="ex">异常类型</param>
        /// <param name="thrower">抛出异常的对象类型</param>
        /// <param name="ipAddress">客户端IP地址</param>
        public void Write(Exception ex, Type thrower, string ipAddress,string description)
        {
            // Flattens the exception into strings. A missing inner exception is written as the
            // text Null, and only the inner exception's type name is recorded, not its message.
            Write(ex.GetType().ToString(), DateTime.Now, thrower.ToString(), ipAddress, ex.Message,
            ex.InnerException == null ? "Null" : ex.InnerException.GetType().ToString(), ex.Source, ex.StackTrace, description);
        }


     
        /// <summary>
        /// 向文件中写入信息
        /// </summary>
        /// <param name="ipAddress">客户端IP地址</param>
        /// <param name="sTitle">标题</param>
        /// <param name="description">描述</param>
        public void Write(string ipAddress, string sTitle, string description)
        {
            // FileMode.Append creates the file if it does not exist but throws if the directory is
            // missing; errors propagate to the caller.
            using (FileStream fstream = new FileStream(_fileToWrite, FileMode.Append, FileAccess.Write))
            {
                // GB2312 encoding lets Chinese text in titles and messages be stored; readers must
                // decode the file with the same encoding.
                using (StreamWriter writer = new StreamWriter(fstream, Encoding.GetEncoding("gb2312")))
                {


                    writer.WriteLine("===========================================");
                    writer.WriteLine("Title:\t\t\t{0}", sTitle);
                    writer.Write("Description:\t{0}", description);
                    writer.WriteLine();
                    writer.WriteLine("IP:\t\t\t\t{0}", ipAddress);
                  
                    writer.WriteLine();

                }
            }
        }

        /// <summary>
        /// 向文件中写入异常信息
        /// </summary>
        /// <param name="name">异常类型</param>
        /// <param name="date">异常产生时间</param>
        /// <param name="thrower">抛出异常的对象类型</param>
        /// <param name="ipAddress">客户端IP地址</param>
        /// <param name="message">异常信息</param>
        /// <param name="innerException">内部异常信息</param>
        /// <param name="source">异常来源</param>
        /// <param name="stackTrace">异常堆栈跟踪</param>
        private void Write(string name, DateTime date, string thrower, string ipAddress, string message, string innerException, string source, string stackTrace,string description)
        {
            using (FileStream fstream = new FileStream(_fileToWrite, FileMode.Append, FileAccess.Write))
            {
                using (StreamWriter writer = new StreamWriter(fstream, Encoding.GetEncoding("gb2312")))
                {
                    writer.WriteLine("===========================================");
                    // The time is formatted with the current culture's default DateTime format.
                    writer.WriteLine("Time:\t\t\t{0}", date);
                    writer.WriteLine("Name:\t\t\t{0}", name);
                    writer.WriteLine("Description:\t{0}", description);
                    writer.WriteLine("Thrower:\t\t{0}", thrower);
                    writer.WriteLine("IP:\t\t\t\t{0}", ipAddress);
                    writer.WriteLine("Message:\t\t{0}", message);
                    writer.WriteLine("InnerException:\t{0}", innerException);
                    writer.WriteLine("Source:\t\t\t{0}", source);
                    writer.WriteLine("StackTrace:\t\t{0}", stackTrace);
                    writer.WriteLine();

                }
            }
        }
    }
}
