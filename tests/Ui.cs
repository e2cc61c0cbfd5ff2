/*
 * Drives the application's real Windows Forms from xUnit tests. It reads private fields and calls
 * private handlers by reflection, runs the message loop with DoEvents, and answers message boxes
 * from a polling timer. A Ui instance owns a unique temp working folder and that timer for one
 * test. Start logs in and returns the main window, Connect and AddReceiver wire up a scripted
 * receiver, and Dispose closes the windows at the end. Because these helpers share
 * Application.OpenForms and the process's current directory, the assembly turns off parallel test
 * runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DralaVex.Tests
{
    /// <summary>
    /// Drives the real forms from a test: private members by reflection, the message loop by
    /// DoEvents, and message boxes answered with Answer (their texts are kept in Messages).
    /// </summary>
    public class Ui : IDisposable
    {
        /// <summary>
        /// Texts of the message boxes the timer answered, in the order they were found.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Result given to each message box; Dispose sets it back to Yes.
        /// </summary>
        public DialogResult Answer = DialogResult.Yes;
        public readonly string Folder;
        /// <summary>
        /// A Windows Forms timer ticks only while a message loop runs, such as Pump or a modal
        /// form's own loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer boxCloser = new System.Windows.Forms.Timer { Interval = 100 };

        public Ui()
        {
            // Each Ui gets its own empty folder and makes it the current directory, so files the
            // forms open by relative path start fresh for each test.
            Folder = Path.Combine(Path.GetTempPath(), "dralavex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
            boxCloser.Tick += (s, e) => CloseBoxes();
            boxCloser.Start();
        }

        private void CloseBoxes()
        {
            foreach (Form form in Forms())
            {
                // Message boxes are recognised by their runtime type name, and their text is read
                // from the private msgbox_text field.
                if (form.GetType().Name != "MessageBoxForm")
                    continue;
                Messages.Add((string)Get(form, "msgbox_text"));
                // Setting DialogResult on a modal form closes it, so the code that showed the box
                // receives Answer.
                form.DialogResult = Answer;
            }
        }

        private static List<Form> Forms()
        {
            // Copies OpenForms so that forms closing while a caller loops do not change the
            // collection being walked.
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms) forms.Add(form);
            return forms;
        }

        public static object Get(object target, string name)
        {
            // Walks up the base types because private members of a base class are not returned
            // when reflecting on the derived type; at each level a field wins over a property of
            // the same name.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return f.GetValue(target);
                PropertyInfo p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (p != null) return p.GetValue(target);
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        public static T Get<T>(object target, string name) => (T)Get(target, name);

        public static object Call(object target, string name, params object[] args)
        {
            // Looks only on the target's own type, not its bases.
            MethodInfo m = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // With no arguments and a two-parameter method, the method is treated as an event
            // handler and gets null and EventArgs.Empty; Call(main, "frmAppMain_Resize") works
            // this way.
            return m.Invoke(target, args.Length == 0 && m.GetParameters().Length == 2 ? new object[] { null, EventArgs.Empty } : args);
        }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public static bool Pump(int milliseconds, Func<bool> until = null)
        {
            // The condition is tested after each DoEvents pass, about every 10 ms. Pump returns
            // true as soon as it holds and false on timeout; with no condition it returns true
            // after the full wait, so Pump(300) just waits.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (until != null && until()) return true;
                Thread.Sleep(10);
            }
            return until == null;
        }

        /// <summary>Logs in as Program.Main does and returns the main window, shown.</summary>
        public static frmAppMain Start(string user, string password)
        {
            frmLogin login = new frmLogin();
            login.Show();
            Get<TextBox>(login, "txtLoginName").Text = user;
            Get<TextBox>(login, "txtLoginPw").Text = password;
            Get<Button>(login, "btnLogin").PerformClick();
            // Gives the login handler time to run before IsOK is checked.
            Pump(200);
            Xunit.Assert.True(login.IsOK);
            // IsAdmin 1 picks the constructor taking "Admin"; any other value picks the plain one.
            frmAppMain main = login.IsAdmin == 1 ? new frmAppMain("Admin") : new frmAppMain();
            main.Show();
            // The resize handler is called by hand after Show, then the loop is pumped so the
            // window settles.
            Call(main, "frmAppMain_Resize");
            Pump(300);
            return main;
        }

        /// <summary>Today's records table, in stored order.</summary>
        public static System.Data.DataTable Today(frmAppMain main) =>
            new Common.DBSQLite().GetDataTable(main.dbName, "select * from '" + DateTime.Now.ToString("yyyyMMdd") + "' order by Number");

        /// <summary>Runs the action once on the first open form of type T (a modal dialog, say).</summary>
        public static void OnDialog<T>(Action<T> action) where T : Form
        {
            // Polls every 100 ms for a visible form of type T, and stops the timer before running
            // the action, so the action runs only once. It can be registered before the click that
            // shows a modal form, because that form's own loop keeps firing the timer.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T form = Forms().OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                action(form);
            };
            timer.Start();
        }

        /// <summary>Adds a wired receiver in Configuration > Connect, as a user does.</summary>
        public static void AddReceiver(frmAppMain main, string ip, string name)
        {
            Call(main, "connectToolStripMenuItem_Click");
            // Last picks the newest frmInternet if several are open.
            frmInternet net = (frmInternet)main.MdiChildren.Last(f => f is frmInternet);
            string[] octets = ip.Split('.');
            for (int i = 0; i < 4; i++)
                Get<TextBox>(net, "txtNetReceiverIP_" + "ABCD"[i]).Text = octets[i];
            Get<TextBox>(net, "txtNetReceiverName").Text = name;
            Get<Button>(net, "btnNetAdd").PerformClick();
            net.Close();
        }

        /// <summary>A stand-in receiver playing the script, the main window's port pointed at it, Connect pressed.</summary>
        public static ReceiverStandIn.StandIn Connect(frmAppMain main, string script)
        {
            ReceiverStandIn.StandIn standIn = new ReceiverStandIn.StandIn(script);
            // The value Start returns becomes ServerPort before the receiver is added and Connect
            // is pressed, so the connection goes to this scripted receiver; the caller must Stop
            // it.
            main.ServerPort = standIn.Start(0).ToString();
            AddReceiver(main, "127.0.0.1", "bench");
            Get<ToolStripButton>(main, "toolsBtnConnect").PerformClick();
            return standIn;
        }

        public void Dispose()
        {
            // Yes answers any box raised while the main windows close.
            Answer = DialogResult.Yes;
            foreach (Form form in Forms())
                if (form is frmAppMain main && !main.IsDisposed)
                    main.Close();
            // Pumping lets the windows close and any boxes be answered; the box timer is stopped
            // only afterwards, and the remaining forms are then disposed.
            Pump(200);
            boxCloser.Stop();
            foreach (Form form in Forms())
                form.Dispose();
            Pump(100);
        }
    }
}
