using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Thesis.Client;
using Thesis.Client.Unit;
using Xunit;

namespace Thesis.Tests
{
    /// <summary>
    /// The tests run in the test host's own application domain (xunit.runner.json: appDomain denied), so
    /// that the client finds its entry assembly as it does when started. This points that domain's base
    /// folder and configuration file at the test assembly's, as a program's own are.
    /// </summary>
    public static class TestDomain
    {
        static bool _done;

        public static void Ensure()
        {
            if (_done)
                return;
            _done = true;
            string assembly = typeof(TestDomain).Assembly.Location;
            var setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppDomain.CurrentDomain);
            setup.ApplicationBase = Path.GetDirectoryName(assembly) + Path.DirectorySeparatorChar;
            setup.ConfigurationFile = assembly + ".config";
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            system.GetType().GetField("cfg", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(system, null);
            // System.Web takes over the configuration at its first use (WebUtility, ExceptionLog); it does so now,
            // so that every test sees the same settings.
            Assert.False(System.Web.Hosting.HostingEnvironment.IsHosted);
        }
    }

    /// <summary>
    /// Starts the stand-in server (stubs/) for the client's tests, points the client's settings at it,
    /// puts the browser stand-in on PATH and gives it a log of its own.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public static readonly string Root = FindRoot(Path.GetDirectoryName(typeof(ServerFixture).Assembly.Location));
        public readonly int Port = FreePort();
        public readonly string BrowserLog = Path.Combine(Path.GetTempPath(), "thesis-browser-" + Guid.NewGuid().ToString("N") + ".log");
        readonly Process _server;

        public ServerFixture()
        {
            TestDomain.Ensure();
            var start = new ProcessStartInfo("mono", "stubs/site/bin/ThesisServer.exe " + Port) { WorkingDirectory = Root, UseShellExecute = false };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            _server = Process.Start(start);
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Root, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("THESIS_BROWSER_LOG", BrowserLog);
            SetAddresses(Address, Address, Address);
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new WebClient().DownloadString("http://" + Address + "/Ajax/WebServiceForThesis.asmx?wsdl");
                    return;
                }
                catch (WebException)
                {
                    Thread.Sleep(200);
                }
            }
            throw new InvalidOperationException("the stand-in server did not start");
        }

        public string Address { get { return "127.0.0.1:" + Port; } }

        static string FindRoot(string dir)
        {
            while (!File.Exists(Path.Combine(dir, "Thesis.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>The client's Address, SecondDomain and DirectIp settings (App.config), as ProxyFactory reads them.</summary>
        public static void SetAddresses(string address, string secondDomain, string directIp)
        {
            typeof(System.Collections.Specialized.NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(ConfigurationManager.AppSettings, false);
            ConfigurationManager.AppSettings["Address"] = address;
            ConfigurationManager.AppSettings["SecondDomain"] = secondDomain;
            ConfigurationManager.AppSettings["DirectIp"] = directIp;
            ProxyFactory.ServerFlag = ProxyFactory.ServerIpFlag.FirstDomain;
        }

        /// <summary>The URLs the browser stand-in was given since the last call.</summary>
        public List<string> BrowserUrls()
        {
            for (int i = 0; i < 50 && !File.Exists(BrowserLog); i++)
                Thread.Sleep(100);
            Thread.Sleep(300);
            if (!File.Exists(BrowserLog))
                return new List<string>();
            List<string> urls = File.ReadAllLines(BrowserLog).ToList();
            File.Delete(BrowserLog);
            return urls;
        }

        public void Dispose()
        {
            _server.Kill();
        }
    }

    [CollectionDefinition("client")]
    public class ClientCollection : ICollectionFixture<ServerFixture>
    {
    }

    /// <summary>
    /// Drives the client's windows as a user does: modal dialogs and message boxes are answered from a
    /// timer on the UI thread, in the order they are expected.
    /// </summary>
    public static class Ui
    {
        [ThreadStatic] static Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> _expected;
        [ThreadStatic] static System.Windows.Forms.Timer _timer;
        public static readonly List<string> Messages = new List<string>();

        /// <summary>When a form of type T shows, act on it.</summary>
        public static void Expect<T>(Action<T> act) where T : Form
        {
            Expect(form => form is T, form => act((T)form));
        }

        /// <summary>When a message box shows, note its text and answer it.</summary>
        public static void ExpectMessage(DialogResult answer = DialogResult.OK)
        {
            Expect(form => form.GetType().Name == "MessageBoxForm", form =>
            {
                lock (Messages) Messages.Add((string)Field(form, "msgbox_text"));
                form.DialogResult = answer;
            });
        }

        static void Expect(Func<Form, bool> match, Action<Form> act)
        {
            if (_timer == null)
            {
                _expected = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
                _timer = new System.Windows.Forms.Timer { Interval = 50 };
                _timer.Tick += (sender, e) =>
                {
                    if (_expected.Count == 0)
                        return;
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !f.IsDisposed && _expected.Peek().Key(f));
                    if (form == null)
                        return;
                    // Run from the window's own message loop, not in this tick: the action may show the next
                    // window, and a timer does not tick again while its handler runs.
                    Action<Form> next = _expected.Dequeue().Value;
                    form.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            next(form);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex);
                        }
                    }));
                };
                _timer.Start();
            }
            _expected.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, act));
        }

        /// <summary>Types into the combo box's text as a user does, which leaves its selected item alone.</summary>
        public static void Type(ComboBox combo, string text)
        {
            Field<TextBox>(combo, "textbox_ctrl").Text = text;
        }

        /// <summary>Forgets what an earlier test still expected.</summary>
        public static void Reset()
        {
            if (_expected != null)
                _expected.Clear();
            TakeMessages();
        }

        public static bool AllAnswered { get { return _expected == null || _expected.Count == 0; } }

        /// <summary>The message boxes shown since the last call.</summary>
        public static List<string> TakeMessages()
        {
            lock (Messages)
            {
                var taken = Messages.ToList();
                Messages.Clear();
                return taken;
            }
        }

        public static object Field(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return field.GetValue(owner);
            }
            Control named = owner is Control ? ((Control)owner).Controls.Find(name, true).FirstOrDefault() : null;
            if (named != null)
                return named;
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)Field(owner, name);
        }

        /// <summary>Raises the control's Click, which runs the handlers the designer wired to it.</summary>
        public static void Click(Control control)
        {
            Raise(control, "OnClick", EventArgs.Empty);
        }

        /// <summary>A real click of the X server's mouse (xdotool) on the control's middle or the given point of it, which the window's message loop receives.</summary>
        public static Process ClickWithTheMouse(Control control, System.Drawing.Point? at = null)
        {
            System.Drawing.Point center = control.PointToScreen(at ?? new System.Drawing.Point(control.Width / 2, control.Height / 2));
            return Process.Start(new ProcessStartInfo("xdotool", string.Format("mousemove {0} {1} click 1", center.X, center.Y)) { UseShellExecute = false });
        }

        public static void ClickLink(LinkLabel link)
        {
            Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
        }

        public static void Raise(object target, string method, EventArgs args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { args.GetType() }, null)
                .Invoke(target, new object[] { args });
            Application.DoEvents();
        }

        /// <summary>Starts the main window as Program.Main does and logs in through the login window.</summary>
        public static Main StartAndLogin(string account, string password)
        {
            Expect<Login>(login =>
            {
                Type(Field<ComboBox>(login, "comboBoxADAccount"), account);
                Field<TextBox>(login, "textBoxPassword").Text = password;
                Click(Field<Button>(login, "buttonLogin"));
            });
            return Start();
        }

        public static Main Start()
        {
            var main = new Main();
            typeof(Main).Assembly.GetType("Thesis.Client.Program").GetField("_pMain", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, main);
            main.Show();
            Application.DoEvents();
            return main;
        }

        public static T Page<T>(Main main) where T : Control
        {
            return main.contentCtrl.panelContent.Controls.OfType<T>().Single();
        }
    }
}
