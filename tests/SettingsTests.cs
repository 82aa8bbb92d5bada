/*
 * Tests the settings side of the program. It covers saving Form2 options to the settings file and
 * reading them back at a new start, loading a damaged file, the wildcard rules of the exclusion
 * list, keeping one comparison switch on, and the static common_log writer with its rotation of
 * old files. Settings round-trips go through Open, which repeats the start-up path on a chosen
 * conf_file. LogOff resets the static log state around every test so results do not carry over
 * between them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using JALSAZO_Common;
using NUnit.Framework;

namespace FileCompBackup.Tests
{
    [TestFixture]
    public class SettingsTests
    {
        // Starts the main window as Main does, with the given settings file.
        static Form1 Open(string conf)
        {
            // conf_file is static and is set before the window is built. trial_check runs under a
            // ModalCloser so any dialog it shows is dismissed, and it must pass before Form1 is
            // created.
            Form1.conf_file = conf;
            using (new ModalCloser())
            {
                Assert.IsTrue(Program.trial_check());
            }
            Form1 form = new Form1(new string[0]);
            form.Show();
            TestUtil.Pump(100);
            return form;
        }

        // Brings the settings tab holding the control to the front (hidden buttons do not click).
        static void ShowTab(Control c)
        {
            // Walks up the parents to the enclosing TabPage and selects it, so the control must
            // sit inside a tab page of a TabControl.
            while (!(c is TabPage))
            {
                c = c.Parent;
            }
            ((TabControl)c.Parent).SelectedTab = (TabPage)c;
        }

        // Logging is static: each test starts and ends with it off, as a new process would.
        [SetUp, TearDown]
        public void LogOff()
        {
            // log_end closes any log still open once the flag is cleared. The level of 2, the
            // 500-line limit and the null encoding and backup parameters are the state every test
            // starts from.
            common_log.log_output_flg = false;
            common_log.log_end();
            common_log.log_level = 2;
            common_log.log_count_max = 500;
            common_log.log_encode = null;
            common_log.log_backup_param = null;
        }

        [Test]
        public void SettingsSavedWithButton1ComeBackAtNextStart()
        {
            // The first half changes options on several tabs and saves them with button1. The
            // second half reopens the same conf with a new Form1 and checks that each value came
            // back.
            string dir = TestUtil.NewDir("settings");
            string log = Path.Combine(dir, "run.log");
            Form1 form = TestUtil.StartForm1();
            string conf = Form1.conf_file;
            Form2 f2 = form.Form2Obj;
            try
            {
                form.button6.PerformClick();       // the settings window
                f2.checkBox16.Checked = true;      // attributes only: the load must not turn size/date back on
                f2.checkBox6.Checked = false;
                f2.checkBox7.Checked = false;
                f2.radioButton7.Checked = true;
                f2.checkBox21.Checked = true;
                f2.numericUpDown5.Value = 8;
                ShowTab(f2.listBox1);
                // textBox3 and button6 here are Form2's exclusion entry controls, not the main
                // window's button6.
                TestUtil.Field<TextBox>(f2, "textBox3").Text = "*.tmp";
                TestUtil.Field<Button>(f2, "button6").PerformClick();
                f2.checkBox8.Checked = true;
                f2.textBox8.Text = log;
                f2.numericUpDown2.Value = 4;
                TestUtil.Field<ComboBox>(f2, "comboBox3").SelectedIndex = 6;   // UTF-8
                // A value with a space and a tab checks that text is stored and read back without
                // being cut or trimmed.
                f2.textBox1.Text = "/src a\tb";
                Assert.IsTrue(f2.button1.Enabled);
                f2.button1.PerformClick();
                Assert.IsFalse(f2.change_flg);
            }
            finally
            {
                form.Close();
            }

            // LogOff stops any logging the first window started, so log_execed after Open shows
            // that the load itself turned logging on from the saved file.
            LogOff();
            form = Open(conf);
            f2 = form.Form2Obj;
            try
            {
                Assert.IsFalse(f2.checkBox6.Checked);
                Assert.IsFalse(f2.checkBox7.Checked);
                Assert.IsTrue(f2.checkBox16.Checked);
                Assert.IsTrue(f2.radioButton7.Checked);
                Assert.IsFalse(f2.radioButton5.Checked);
                Assert.IsTrue(f2.checkBox21.Checked);
                Assert.AreEqual(8, f2.numericUpDown5.Value);
                CollectionAssert.AreEqual(new[] { "*.tmp" }, f2.listBox1.Items);
                Assert.AreEqual(log, f2.textBox8.Text);
                Assert.AreEqual("/src a\tb", f2.textBox1.Text);
                // Log level 4 and UTF-8 come from the saved numericUpDown2 and comboBox3 index 6.
                Assert.AreEqual(4, common_log.log_level);
                Assert.AreEqual(Encoding.UTF8, common_log.log_encode);
                Assert.IsTrue(common_log.log_execed());
                // Loading leaves change_flg clear, yet an edit after the load still sets it.
                Assert.IsFalse(f2.change_flg);
                f2.checkBox5.Checked = !f2.checkBox5.Checked;
                Assert.IsTrue(f2.change_flg, "changes after the load mark the settings changed");
            }
            finally
            {
                f2.change_flg = false;
                form.Close();
            }
            // The reopened window's log is read as UTF-8, the encoding that was saved, and holds
            // the line written when logging starts.
            StringAssert.Contains("ログ収集開始", File.ReadAllText(log, Encoding.UTF8));
        }

        [Test]
        public void DamagedSettingsFileKeepsDefaultsAndIsLogged()
        {
            string dir = TestUtil.NewDir("damaged");
            string log = Path.Combine(dir, "run.log");
            string conf = Path.Combine(dir, "FileCompBackup.conf");
            File.WriteAllLines(conf, new[] {
                "[Form2.checkBox8]", "value=True",
                "[Form2.textBox8]", "value=" + log,
                "[Form2.checkBox6]", "value=maybe",
                "[Form2.comboBox2]", "value=no such priority",
                "[Form2.numericUpDown5]", "value=12",
                "garbage line",
            });
            Form1 form = Open(conf);
            try
            {
                // A value that cannot be read (maybe for a check box, an unknown combo text)
                // leaves that control at its default and is logged by name, while the valid
                // numericUpDown5 value is still applied.
                Assert.IsTrue(form.Form2Obj.checkBox6.Checked, "default kept");
                Assert.AreEqual(12, form.Form2Obj.numericUpDown5.Value, "readable values are still used");
            }
            finally
            {
                form.Close();
            }
            string text = File.ReadAllText(log);
            StringAssert.Contains("【設定ファイル読み込み】", text);
            StringAssert.Contains("Form2.checkBox6", text);
            StringAssert.Contains("Form2.comboBox2", text);
            StringAssert.Contains("11行目", text);
        }

        [Test]
        public void ExclusionEntriesFollowTheWildcardRules()
        {
            Form1 form = TestUtil.StartForm1();
            Form2 f2 = form.Form2Obj;
            try
            {
                form.button6.PerformClick();
                ShowTab(f2.listBox1);
                using (ModalCloser closer = new ModalCloser())
                {
                    // outside_file_check accepts * only at the start, the end or both, and refuses
                    // a doubled * or one in the middle. It rejects empty text without a dialog and
                    // shows one dialog for each other rejected pattern; closer.Texts counts those
                    // dialogs.
                    Func<string, bool> check = s => f2.outside_file_check(s);
                    Assert.IsFalse(check(""));
                    Assert.IsTrue(check("*.tmp"));
                    Assert.IsTrue(check("abc*"));
                    Assert.IsTrue(check("*abc*"));
                    Assert.AreEqual(0, closer.Texts.Count);
                    foreach (string bad in new[] { "**", "a*b*", "*a*b", "*a*b*" })
                    {
                        Assert.IsFalse(check(bad), bad);
                        // Pumping between checks lets each dialog be recorded before the next
                        // check runs.
                        TestUtil.Pump(100);
                    }
                    Assert.AreEqual(4, closer.Texts.Count);
                    StringAssert.Contains("(*XYZ*)", closer.Texts[3]);

                    // Added through the box and button6, then a duplicate in another case
                    TextBox box = TestUtil.Field<TextBox>(f2, "textBox3");
                    Button add = TestUtil.Field<Button>(f2, "button6");
                    box.Text = "Thumbs.db";
                    add.PerformClick();
                    // Duplicates are compared without regard to case, so thumbs.DB is refused and
                    // the fifth dialog text says so.
                    box.Text = "thumbs.DB";
                    add.PerformClick();
                    TestUtil.Pump(100);
                    CollectionAssert.AreEqual(new[] { "Thumbs.db" }, f2.listBox1.Items);
                    StringAssert.Contains("すでに登録されています。", closer.Texts[4]);

                    // The list's menu: wildcards added, then removed
                    f2.listBox1.SelectedIndex = 0;
                    // WildAddToolStripMenuItem wraps the selected entry in * on both sides. A
                    // second wrap would give **Thumbs.db**, which the same rules refuse, and
                    // WildDelete strips the stars again.
                    TestUtil.Field<ToolStripMenuItem>(f2, "WildAddToolStripMenuItem").PerformClick();
                    Assert.AreEqual("*Thumbs.db*", f2.listBox1.Items[0]);
                    TestUtil.Field<ToolStripMenuItem>(f2, "WildAddToolStripMenuItem").PerformClick();
                    TestUtil.Pump(100);
                    Assert.AreEqual("*Thumbs.db*", f2.listBox1.Items[0], "**Thumbs.db** is refused");
                    TestUtil.Field<ToolStripMenuItem>(f2, "WildDeleteToolStripMenuItem").PerformClick();
                    Assert.AreEqual("Thumbs.db", f2.listBox1.Items[0]);

                    // A file dropped on the list is an entry; on a path box of the main window, its folder
                    string dropped = Path.Combine(TestUtil.NewDir("drop"), "x.log");
                    TestUtil.Write(dropped, "x");
                    DataObject data = new DataObject(DataFormats.FileDrop, new[] { dropped });
                    // The handlers are called by name with a built DragEventArgs carrying a
                    // FileDrop list. The list adds the file's full path as a new entry, while the
                    // main window's textBox1 takes the file's folder.
                    TestUtil.Call(f2, "listBox1_DragDrop", f2.listBox1, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                    Assert.AreEqual(dropped, f2.listBox1.Items[1]);
                    TestUtil.Call(form, "textBox1_DragDrop", form.textBox1, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                    Assert.AreEqual(Path.GetDirectoryName(dropped), form.textBox1.Text);
                }
            }
            finally
            {
                f2.change_flg = false;
                form.Close();
            }
        }

        [Test]
        public void OneComparisonSwitchStaysOn()
        {
            Form1 form = TestUtil.StartForm1();
            Form2 f2 = form.Form2Obj;
            try
            {
                // With attributes (checkBox16) off, size and date (checkBox6, checkBox7) cannot
                // both be off, so clearing the last one turns the other back on.
                f2.checkBox16.Checked = false;
                f2.checkBox7.Checked = false;
                f2.checkBox6.Checked = false;      // the last one: date comes back
                Assert.IsTrue(f2.checkBox7.Checked);
                Assert.IsFalse(f2.checkBox6.Checked);
                f2.checkBox7.Checked = false;      // any other last one: size comes back
                Assert.IsTrue(f2.checkBox6.Checked);
                f2.checkBox16.Checked = true;
                f2.checkBox6.Checked = false;      // attributes alone is enough
                Assert.IsFalse(f2.checkBox6.Checked || f2.checkBox7.Checked);
            }
            finally
            {
                f2.change_flg = false;
                form.Close();
            }
        }

        [Test]
        public void LogWritesUpToItsLevelAndKeepsOldFilesAsChosen()
        {
            string dir = TestUtil.NewDir("log");
            string log = Path.Combine(dir, "app.log");
            // log_count is private and static; it is set through reflection so each start counts
            // lines from zero. With log_count_max at 3, the seven lines below force a rotation.
            FieldInfo count = typeof(common_log).GetField("log_count", BindingFlags.NonPublic | BindingFlags.Static);
            Action<common_file.Backup_Param> start = param =>
            {
                count.SetValue(null, 0);
                common_log.log_output_flg = true;
                common_log.log_start(common_log.log_start_kind.start, log, Encoding.UTF8, param);
            };
            // Level 3 admits messages of level 3 and lower, and log_output returns false for the
            // level-4 message it drops.
            common_log.log_level = 3;
            common_log.log_count_max = 3;

            // Rotation: the old file gets "_bak" at the end of the name, "(1)" when taken
            start(new common_file.Backup_Param(common_file.Add_Place_Kind.file_name_rear, "_bak", false, 0, true, true));
            Assert.IsTrue(common_log.log_output(3, "level3"));
            Assert.IsFalse(common_log.log_output(4, "level4"));
            for (int i = 0; i < 7; i++)
            {
                common_log.log_output(1, "line" + i);
            }
            // After rotation, the old file under the _bak name holds the early lines and the live
            // app.log holds the latest. app_bak(1).log exists because a later rotation found
            // app_bak.log already taken.
            common_log.log_end();
            string text = File.ReadAllText(Path.Combine(dir, "app_bak.log"), Encoding.UTF8);
            StringAssert.Contains("level3", text);
            StringAssert.DoesNotContain("level4", text);
            StringAssert.Contains("line6", File.ReadAllText(log, Encoding.UTF8));
            Assert.IsTrue(File.Exists(Path.Combine(dir, "app_bak(1).log")));
            CollectionAssert.AreEqual(new byte[] { 0xEF, 0xBB, 0xBF }, File.ReadAllBytes(log).Take(3));

            // Without a name given, "_old" in front of the name, replaced each time
            start(new common_file.Backup_Param(common_file.Add_Place_Kind.file_name_flont, "", false, 0, false, true));
            common_log.log_end();
            start(new common_file.Backup_Param(common_file.Add_Place_Kind.file_name_flont, "", false, 0, false, true));
            common_log.log_end();
            // Two starts leave a single _oldapp.log, so the second old file replaced the first
            // instead of getting a number.
            Assert.AreEqual(new[] { "_oldapp.log" }, Directory.GetFiles(dir, "_old*").Select(Path.GetFileName).ToArray());

            // Dated old files after the extension, at most 2 kept
            for (int i = 0; i < 3; i++)
            {
                start(new common_file.Backup_Param(common_file.Add_Place_Kind.extension, "_", true, 2, true, true));
                common_log.log_end();
            }
            // Three starts leave only two dated app.log_ files, matching the limit of 2 given in
            // the parameters.
            Assert.AreEqual(2, Directory.GetFiles(dir, "app.log_2*").Length);

            // checkBox17 off: the old file is not kept
            int files = Directory.GetFiles(dir).Length;
            start(new common_file.Backup_Param(common_file.Add_Place_Kind.extension, "_bak", false, 0, false, false));
            common_log.log_end();
            // The file count is unchanged after one more start and end, so the previous log was
            // not kept under any name.
            Assert.AreEqual(files, Directory.GetFiles(dir).Length);
        }
    }
}
