/*
 * Starts the Windows Forms client by hooking two exception handlers, creating the main form and
 * running the message loop on it. Exceptions raised on the UI thread reach Form_UIThreadException,
 * and other unhandled exceptions reach CurrentDomain_UnhandledException. Both handlers show
 * ShowThreadExceptionDialog, and its Retry/Cancel answer decides whether the application exits.
 * The only shared state is the main form instance, kept in _pMain and exposed through PMain.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace Thesis.Client
{
    static class Program
    {
        /// <summary>
        /// Holds the form passed to Application.Run; it stays null until Main creates it, so
        /// reading PMain before that gives null.
        /// </summary>
        private static Main _pMain = null;

        public static Main PMain
        {
            get { return Program._pMain; }
        }
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // 处理 UI 线程异常
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Form_UIThreadException);

            // 处理非 UI 线程异常
            // 设置应用程序处理异常方式：ThreadException处理
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            // 处理未捕获的异常
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            // These calls must come before the first window is created, because
            // SetCompatibleTextRenderingDefault throws after that, so they stay ahead of new
            // Main().
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The form is stored before Run, so PMain already returns it while the message loop
            // runs; Run returns when this form closes or Application.Exit is called.
            _pMain = new Main();
            Application.Run(_pMain);
        }

        /// <summary>
        /// 处理 UI 线程异常
        /// </summary>
        private static void Form_UIThreadException(object sender, ThreadExceptionEventArgs t)
        {
            // Only a Cancel answer, or a failure to show the dialog, leads to an exit; Retry
            // returns from the handler and leaves the message loop running.
            bool ExitThread = false;
            System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.Cancel;
            try
            {
                result = ShowThreadExceptionDialog("系统提示", t.Exception);

                if (result == System.Windows.Forms.DialogResult.Cancel)
                    ExitThread = true;
            }
            catch (Exception)
            {
                // If the Retry/Cancel dialog cannot be shown, a plain stop box is tried, and the
                // finally forces an exit whether or not that box appears.
                try
                {
                    MessageBox.Show("对不起，应用程序内部发生严重错误，无法进行恢复，系统将关闭！！！",
                                    "系统错误！",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Stop);
                }
                finally
                {
                    ExitThread = true;
                }
            }

            // 退出程序
            if (ExitThread)
            {
                // Application.ExitThread is the fallback if Exit throws, and an exception from
                // ExitThread itself is swallowed.
                try
                {
                    Application.Exit();
                }
                catch (Exception)
                {
                    try
                    {
                        Application.ExitThread();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// 处理非 UI 线程异常
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // The cast throws when the object is not an Exception, which sends control to the
                // outer catch, its fatal-error box and Exit.
                System.Exception t = (Exception)e.ExceptionObject;

                string errorMsg = "应用程序内部错误，请联系系统管理员！！！\n\n";
                // 在EventLog窗口中加入一条错误记录
                // A user without the rights to look up or create the source gets the entry in the
                // program's own log file instead, and still sees the dialog.
                try
                {
                    // Only a SecurityException from this block is caught here, so any other
                    // event-log failure skips the dialog below and ends in the outer catch with
                    // the fatal box and Exit.
                    if (!System.Diagnostics.EventLog.SourceExists("ThreadException"))
                    {
                        System.Diagnostics.EventLog.CreateEventSource("ThreadException", "Application");
                    }
                    System.Diagnostics.EventLog myLog = new System.Diagnostics.EventLog();
                    myLog.Source = "ThreadException";
                    myLog.WriteEntry(errorMsg + t.Message + "\n\nStack Trace:\n" + t.StackTrace);
                }
                catch (System.Security.SecurityException)
                {
                    Thesis.Utility.Log.ExceptionLog.WriteToLog(t, typeof(Exception));
                }

                {
                    // Cancel is the default, so if the dialog throws, the check below still calls
                    // Exit after the fatal box; Retry is the only answer that avoids Exit here.
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.Cancel;
                    try
                    {
                        result = ShowThreadExceptionDialog("系统提示", t);
                    }
                    catch
                    {               
                        try
                        {
                            MessageBox.Show("对不起，应用程序内部发生严重错误，无法进行恢复，系统将关闭！！！",
                                            "系统错误！",
                                             MessageBoxButtons.OK,
                                             MessageBoxIcon.Stop);
                        }
                        finally
                        {
                            Application.Exit();
                        }
                    }

                    // 退出程序
                    if (result == System.Windows.Forms.DialogResult.Cancel)
                        Application.Exit();
                }
            }
            catch (System.Exception)
            {
                try
                {
                    MessageBox.Show("对不起，应用程序内部发生严重错误，无法进行恢复，系统将关闭！！！",
                                    "系统错误！",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// 显示异常
        /// </summary>
        private static System.Windows.Forms.DialogResult ShowThreadExceptionDialog(string title, System.Exception e)
        {
            string errorMsg = string.Empty;
            // The checks run top to bottom and the first match wins, so their order matters:
            // WebException and ProtocolViolationException derive from InvalidOperationException
            // and must be tested before it. For example, a DivideByZeroException matches the
            // ArithmeticException branch, while a WebException stops at its own branch and never
            // gets the invalid-call message.
            if (e is NullReferenceException)
            {
                errorMsg = "对不起，应用程序尝试取消引用空对象引用时引发异常！！\r\n如果点击【取消】将退出系统\n\n";
            }
            else if (e is TimeoutException)
            {
                errorMsg = "对不起，应用程序分配的时间过期时引发异常！！\r\n如果点击【取消】将退出系统\n\n";
            }
            else if (e is OutOfMemoryException)
            {
                errorMsg = "对不起，应用程序没有足够的内存继续执行程序时引发异常。！！\r\n如果点击【取消】将退出系统\n\n";
            }
            else if (e is IndexOutOfRangeException)
            {
                errorMsg = "对不起，应用程序试图访问索引超出数组界限的数组元素时引发异常！！\r\n如果点击【取消】将退出系统\n\n";
            }
            else if (e is ArithmeticException)
            {
                errorMsg = "对不起，应用程序算术异常，请稍后重试！！\r\n如果点击【取消】将退出系统\n\n";
            }
            else if (e is System.IO.IOException)
            {
                errorMsg = "对不起，应用程序文件I/O访问异常，请稍后重试！！\r\n如果点击【取消】将退出系统\n\n";
            }
            else if (e is System.Net.HttpListenerException)
            {
                errorMsg = "对不起，应用程序无法连接网络服务，处理 HTTP 请求发生错误时引发异常。请稍后重试！！\r\n如果点击【取消】将退出系统\n\n";
            }
            else if (e is System.Net.ProtocolViolationException)
            {
                errorMsg = "对不起，应用程序无法连接网络服务，使用网络协议期间出错时引发异常。请稍后重试！！\r\n如果点击【取消】将退出系统\n\n";
            }
            else if (e is System.Net.WebException)
            {
                errorMsg = "对不起，应用程序无法连接网络服务，通过可插接协议访问网络期间出错时引发异常。请稍后重试！！\r\n如果点击【取消】将退出系统\n\n";
            }
            else if (e is System.Web.Services.Protocols.SoapException)
            {
                errorMsg = "对不起，应用程序无法连接网络服务，使用网络协议期间出错时引发异常。请稍后重试！！\r\n如果点击【取消】将退出系统\n\n";
            }
            else if (e is InvalidOperationException)
            {
                errorMsg = "对不起，应用程序调用对于对象无效时引发异常！！\r\n如果点击【取消】将退出系统\n\n";
            }
            else
            {
                // Any exception type not matched above, such as an ArgumentException, gets this
                // network-service message.
                errorMsg = "对不起，应用程序无法连接网络服务，请稍后重试！！\r\n如果点击【取消】将退出系统\n\n";
            }

            // With only Retry and Cancel offered, callers just test for Cancel to decide on
            // exiting.
            return MessageBox.Show(errorMsg,
                                   title,
                                   MessageBoxButtons.RetryCancel,
                                   MessageBoxIcon.Asterisk);
        }
    }
}
