using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DRAVOTRO.Tests
{
    /// <summary>
    /// Runs a test body on the one UI thread and answers what the program opens modally: message
    /// boxes get Yes/OK (or No/Cancel when Decline is set) and their texts land in Messages; other
    /// modal forms land in Dialogs and are handed to OnDialog, which closes them by default.
    /// </summary>
    public sealed class Ui
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        static Ui()
        {
            // The program reads Sys.XML beside the running exe, which here is the test host: each
            // run starts from the Sys.XML the build put beside the tests.
            string built = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Ui).Assembly.CodeBase).LocalPath), "Sys.XML");
            File.Copy(built, Path.Combine(Application.StartupPath, "Sys.XML"), true);
            Thread t = new Thread(() => { foreach (Action a in queue.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>The program's own connection to its database.</summary>
        public static readonly API.DataBaseConn Db = new API.DataBaseConn();

        public readonly List<string> Messages = new List<string>();
        public readonly List<Form> Dialogs = new List<Form>();
        public Action<Form> OnDialog = f => f.Close();
        public bool Decline;
        readonly HashSet<Form> seen = new HashSet<Form>();
        Exception failure;

        /// <summary>The Ui of the body that is running.</summary>
        public static Ui Current { get; private set; }

        public static Ui Run(Action<Ui> body)
        {
            Ui ui = Current = new Ui();
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            queue.Add(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => ui.Answer();
                timer.Start();
                try { body(ui); }
                catch (Exception ex) { error = ex; }
                finally
                {
                    timer.Dispose();
                    // A closed dialog is not an open form any more, but its timers run until it is disposed.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Concat(ui.Dialogs).ToArray()) f.Dispose();
                    done.Set();
                }
            });
            if (!done.Wait(TimeSpan.FromSeconds(60))) throw new TimeoutException("the UI did not finish; open: "
                + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + (f.Modal ? "(modal)" : ""))) + "; messages: " + string.Join(" | ", ui.Messages));
            error = error ?? ui.failure;
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return ui;
        }

        void Answer()
        {
            Form[] open = Application.OpenForms.Cast<Form>().ToArray();
            foreach (Form f in open.Where(f => f.GetType().Name == "MessageBoxForm" && seen.Add(f)))
            {
                Messages.Add(Convert.ToString(Field(f, "msgbox_text")));
                bool yesNo = Field(f, "msgbox_buttons").ToString().StartsWith("YesNo");
                DialogResult answer = yesNo ? (Decline ? DialogResult.No : DialogResult.Yes) : (Decline ? DialogResult.Cancel : DialogResult.OK);
                f.BeginInvoke(new Action(() => f.DialogResult = answer));
            }
            // Only the dialog opened last, once it is up: one that opens another from its Load
            // waits until that one is closed.
            Form top = open.LastOrDefault(f => f.Modal && f.GetType().Name != "MessageBoxForm");
            if (top == null || !top.Visible || !seen.Add(top)) return;
            Dialogs.Add(top);
            top.BeginInvoke(new Action(() =>
            {
                try { OnDialog(top); }
                catch (Exception ex) { failure = failure ?? ex; top.Close(); }
            }));
        }

        /// <summary>Sets the Sys.XML element at that position, as the program reads it.</summary>
        public static void Setting(int index, string value)
        {
            System.Xml.XmlNode main = API.DataBaseConn.Settings();
            main.ChildNodes.Item(index).InnerText = value;
            main.OwnerDocument.Save(Path.Combine(Application.StartupPath, "Sys.XML"));
        }

        /// <summary>Waits, pumping messages, until the condition holds or the time runs out.</summary>
        public static void Until(Func<bool> condition, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
        }

        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, Any).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            try { return target.GetType().GetMethod(name, Any).Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }
    }
}
