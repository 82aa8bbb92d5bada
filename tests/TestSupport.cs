/*
 * Gives the UI tests two helpers. ModalCloser polls the open forms on a WinForms timer, answers
 * modal message boxes with queued or default results, and records their captions and texts.
 * TestUtil pumps the message loop, makes temporary folders and files, reaches non-public fields
 * and methods by reflection, and starts the main window with fresh settings. A ModalCloser acts
 * only when its timer ticks in some message loop on the test thread, either a modal dialog's own
 * loop or Pump and WaitFor. It must therefore exist before the code that opens a dialog runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace FileCompBackup.Tests
{
    /// <summary>
    /// Answers the message boxes the program opens (MessageBox and the program's own button-text
    /// box), so no test waits on a modal window, and records what they said.
    /// </summary>
    class ModalCloser : IDisposable
    {
        /// <summary>
        /// Each answered message box adds one entry: its caption and its text joined by '|'.
        /// </summary>
        public readonly List<string> Texts = new List<string>();
        public DialogResult DefaultAnswer;
        /// <summary>Answers used in order before DefaultAnswer.</summary>
        public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
        /// <summary>Called for any other modal form (Form3, the version window...).</summary>
        public Action<Form> OtherDialog;

        /// <summary>
        /// A WinForms timer ticks on the thread that created it, so Poll runs on the UI thread
        /// inside whatever loop is pumping, including a modal dialog's own loop.
        /// </summary>
        private readonly Timer timer = new Timer();
        /// <summary>
        /// A dialog stays in OpenForms until its answer closes it, so without this set later ticks
        /// would answer it again and use up further queued answers.
        /// </summary>
        private readonly HashSet<Form> handled = new HashSet<Form>();

        public ModalCloser(DialogResult default_answer = DialogResult.OK)
        {
            DefaultAnswer = default_answer;
            timer.Interval = 50;
            timer.Tick += (s, e) => Poll();
            timer.Start();
        }

        /// <summary>
        /// Joins all recorded entries with newlines, so a test can search every dialog text at
        /// once.
        /// </summary>
        public string AllText
        {
            get { return string.Join("\n", Texts.ToArray()); }
        }

        public void Poll()
        {
            List<Form> forms = new List<Form>();
            // Copies OpenForms first, because answering or opening a form while enumerating could
            // change the collection.
            lock (Application.OpenForms)
            {
                foreach (Form f in Application.OpenForms)
                {
                    forms.Add(f);
                }
            }
            foreach (Form form in forms)
            {
                // Only visible modal forms are handled, so modeless windows such as the main and
                // settings windows are skipped.
                if (handled.Contains(form) || !form.Visible || !form.Modal)
                {
                    continue;
                }
                string name = form.GetType().Name;
                // MessageBoxForm is matched by type name, and any form whose exact type is Form
                // also counts as a message box; every other modal type goes to OtherDialog or
                // stays open.
                if (name == "MessageBoxForm" || form.GetType() == typeof(Form))
                {
                    handled.Add(form);
                    Texts.Add(form.Text + "|" + message_text(form));
                    // Queued answers are used first, in order. With Yes queued and default OK, the
                    // first box gets Yes and every later one gets OK.
                    DialogResult answer = Answers.Count > 0 ? Answers.Dequeue() : DefaultAnswer;
                    // Setting DialogResult on a modal form ends its ShowDialog; BeginInvoke defers
                    // this until Poll has returned to the form's message loop.
                    form.BeginInvoke((MethodInvoker)(() => form.DialogResult = answer));
                }
                else if (OtherDialog != null)
                {
                    handled.Add(form);
                    Form other = form;
                    // OtherDialog runs later on the form's thread and must close the form itself,
                    // or the modal dialog stays open.
                    form.BeginInvoke((MethodInvoker)(() => OtherDialog(other)));
                }
            }
        }

        /// <summary>
        /// Uses the form's private msgbox_text field when its type has one. Otherwise it
        /// concatenates the text of every Label found at any depth, with no separator.
        /// </summary>
        private static string message_text(Form form)
        {
            FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (field != null)
            {
                return (string)field.GetValue(form);
            }
            string text = string.Empty;
            foreach (Control c in all_controls(form))
            {
                if (c is Label)
                {
                    text += c.Text;
                }
            }
            return text;
        }

        /// <summary>
        /// Yields controls depth first, with each parent before its children.
        /// </summary>
        private static IEnumerable<Control> all_controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control cc in all_controls(c))
                {
                    yield return cc;
                }
            }
        }

        public void Dispose()
        {
            // After this, dialogs that open are no longer answered.
            timer.Stop();
            timer.Dispose();
        }
    }

    static class TestUtil
    {
        /// <summary>Pumps the message loop until cond holds; fails after timeout_ms.</summary>
        public static void WaitFor(Func<bool> cond, int timeout_ms = 20000, string what = "condition")
        {
            // cond is checked before each pump, so a condition that is already true returns
            // without pumping; Assert.Fail throws, which ends the loop on timeout.
            DateTime end = DateTime.Now.AddMilliseconds(timeout_ms);
            while (!cond())
            {
                if (DateTime.Now > end)
                {
                    Assert.Fail("timed out waiting for " + what);
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>Pumps the message loop for ms milliseconds.</summary>
        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>A fresh folder under the system temp folder.</summary>
        public static string NewDir(string name = "t")
        {
            // Eight hex digits of a new GUID keep folder names apart between tests, giving for
            // example fcb_tc_ followed by eight digits.
            string dir = Path.Combine(Path.GetTempPath(), "fcb_" + name + "_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static void Write(string path, string text)
        {
            // Missing parent folders are created first, so a file in a new subfolder can be
            // written.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>Reads a private or internal field of the form (controls declared private in Form2.cs).</summary>
        public static T Field<T>(object obj, string name)
        {
            // Searches the object's runtime type for an instance field of any visibility; the cast
            // throws if the field holds something other than T.
            FieldInfo f = obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            return (T)f.GetValue(obj);
        }

        /// <summary>Calls a private method of the object.</summary>
        public static object Call(object obj, string name, params object[] args)
        {
            // Matches only on name and parameter count and takes the first match; a static method
            // is invoked with a null target.
            foreach (MethodInfo m in obj.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
            {
                if (m.Name == name && m.GetParameters().Length == args.Length)
                {
                    return m.Invoke(m.IsStatic ? null : obj, args);
                }
            }
            throw new MissingMethodException(name);
        }

        /// <summary>
        /// Passes the trial check as Main does (answering its notice) and opens the main window,
        /// with the settings file in a fresh folder.
        /// </summary>
        public static Form1 StartForm1(params string[] args)
        {
            // Pointing the static conf_file at a new folder gives every started window fresh
            // settings rather than those left by an earlier test.
            Form1.conf_file = Path.Combine(NewDir("conf"), "FileCompBackup.conf");
            // The closer answers the trial notice with OK. It is disposed before the main window
            // opens, so it cannot answer the test's own dialogs.
            using (ModalCloser closer = new ModalCloser())
            {
                Assert.IsTrue(Program.trial_check(), "trial check");
            }
            Form1 form = new Form1(args);
            form.Show();
            // Pumping lets the window's load and first paint run before the test uses it.
            Pump(100);
            return form;
        }
    }
}
