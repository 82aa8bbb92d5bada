/*
 * Runs partial backups and path opening from the result list's context menu, and checks the tray
 * icon, all on a live Form1. SetUp puts the stubs folder first on PATH and points SHELL_OPEN_LOG
 * at a fresh file. Opening a path then runs the EXPLORER.EXE found there, and Opened waits for its
 * record, reads it and deletes it. Click first calls the private Opening handler so the items'
 * Enabled states follow the selection, then clicks an item. The last test calls part_exec_set
 * directly on hand-built result_list entries to pin down which indices a partial run queues.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace FileCompBackup.Tests
{
    /// <summary>The result list's menu (partial runs, opening paths) and the tray icon.</summary>
    [TestFixture]
    public class ListMenuTests
    {
        private string log;
        private string old_path;

        [SetUp]
        public void SetUp()
        {
            // the desktop shell stand-in (stubs/EXPLORER.EXE) and its record
            string stubs = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ListMenuTests).Assembly.Location), "../../stubs"));
            if (!Directory.Exists(stubs))
            {
                stubs = Path.Combine(Environment.GetEnvironmentVariable("PWD") ?? ".", "stubs");
            }
            log = Path.Combine(TestUtil.NewDir("shell"), "shell_open.log");
            old_path = Environment.GetEnvironmentVariable("PATH");
            // ':' is the Unix PATH separator. Putting stubs first makes its EXPLORER.EXE win over
            // any other on the path.
            Environment.SetEnvironmentVariable("PATH", stubs + ":" + old_path);
            Environment.SetEnvironmentVariable("SHELL_OPEN_LOG", log);
        }

        [TearDown]
        public void TearDown()
        {
            // Restoring PATH and clearing the variable keeps later fixtures from reaching the
            // stubs.
            Environment.SetEnvironmentVariable("PATH", old_path);
            Environment.SetEnvironmentVariable("SHELL_OPEN_LOG", null);
        }

        private static ListViewItem Row(Form1 form, string path)
        {
            foreach (ListViewItem item in form.listView1.Items)
            {
                if (item.SubItems[1].Text == path)
                {
                    return item;
                }
            }
            // Assert.Fail throws, so the return below is never reached.
            Assert.Fail("no row " + path);
            return null;
        }

        private static void Select(Form1 form, params string[] paths)
        {
            // Clearing first makes the selection exactly the given paths.
            form.listView1.SelectedItems.Clear();
            foreach (string path in paths)
            {
                Row(form, path).Selected = true;
            }
        }

        /// <summary>Opens the list's menu (its Opening sets what is enabled), clicks the item, waits for the run.</summary>
        private static void Click(Form1 form, ToolStripMenuItem menu)
        {
            // PerformClick does not raise Opening, so the private handler is called by name to set
            // which items are enabled for the current selection.
            TestUtil.Call(form, "contextMenuStrip1_Opening", form.contextMenuStrip1, new System.ComponentModel.CancelEventArgs());
            menu.PerformClick();
            TestUtil.WaitFor(() => !form.backgroundWorker2.IsBusy && !form.execute_flg, 30000, "end of run");
        }

        private string Opened(ModalCloser closer)
        {
            // The short pump lets the process finish writing. Deleting the record makes the next
            // Opened wait for a new one, and lets a later test check that no shell run happened.
            TestUtil.WaitFor(() => File.Exists(log), 5000, "shell record; messages: " + closer.AllText);
            TestUtil.Pump(100);
            string text = File.ReadAllText(log).Trim();
            File.Delete(log);
            return text;
        }

        [Test]
        public void BackupOfSelectedRowsThenAll()
        {
            string src = TestUtil.NewDir("src"), dest = TestUtil.NewDir("dst");
            foreach (string name in new[] { "a.txt", "b.txt", "c.txt", "dir/x.txt" })
            {
                TestUtil.Write(Path.Combine(src, name), name);
            }
            Form1 form = TestUtil.StartForm1();
            using (ModalCloser closer = new ModalCloser())
            {
                try
                {
                    CollectionAssert.AreEqual(new[] { "new D dir", "new F a.txt", "new F b.txt", "new F c.txt" },
                                              CompareTests.Run(form, form.button1, src, dest));
                    // nothing selected: only the runs of all rows and of excluded rows stay enabled
                    Click(form, form.ToolStripMenuItem_8);
                    StringAssert.Contains("結果が選択されておりません", closer.AllText);
                    Assert.IsFalse(form.ToolStripMenuItem_1.Enabled);
                    Assert.IsFalse(form.ToolStripMenuItem_2.Enabled);
                    Assert.IsTrue(form.ToolStripMenuItem_4.Enabled);

                    // Selecting the dir row also backs up its contents, as dir/x.txt shows.
                    Select(form, Path.Combine(src, "a.txt"), Path.Combine(src, "dir"));
                    Click(form, form.ToolStripMenuItem_1);
                    Assert.IsTrue(File.Exists(Path.Combine(dest, "a.txt")));
                    Assert.IsTrue(File.Exists(Path.Combine(dest, "dir/x.txt")));
                    Assert.IsFalse(File.Exists(Path.Combine(dest, "b.txt")));
                    Assert.IsFalse(File.Exists(Path.Combine(dest, "c.txt")));
                    // Rows that were backed up turn LightGray, and unselected rows do not.
                    Assert.AreEqual(Color.LightGray, Row(form, Path.Combine(src, "a.txt")).BackColor);
                    Assert.AreEqual(Color.LightGray, Row(form, Path.Combine(src, "dir")).BackColor);
                    Assert.AreNotEqual(Color.LightGray, Row(form, Path.Combine(src, "b.txt")).BackColor);
                    Assert.AreEqual("ファイルのバックアップ終了", form.label4.Text);

                    // done rows are not run again
                    Click(form, form.ToolStripMenuItem_1);
                    StringAssert.Contains("バックアップ可能な項目がありませんでした", closer.AllText);

                    // The run of all rows picks up the rest, after which every row is gray.
                    Click(form, form.ToolStripMenuItem_4);
                    Assert.AreEqual("c.txt", File.ReadAllText(Path.Combine(dest, "c.txt")));
                    foreach (ListViewItem item in form.listView1.Items)
                    {
                        Assert.AreEqual(Color.LightGray, item.BackColor, item.SubItems[1].Text);
                    }
                    // Exactly two dialogs appear in the whole test: one for the empty selection
                    // and one when there is nothing left to back up.
                    Assert.AreEqual(2, closer.Texts.Count, closer.AllText);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Test]
        public void ExcludedRowsAskBeforeTheyRun()
        {
            string src = TestUtil.NewDir("src"), dest = TestUtil.NewDir("dst");
            TestUtil.Write(Path.Combine(src, "a.log"), "a");
            TestUtil.Write(Path.Combine(src, "b.log"), "b");
            TestUtil.Write(Path.Combine(src, "c.txt"), "c");
            Form1 form = TestUtil.StartForm1();
            // Every dialog raised under this closer is answered Yes.
            using (ModalCloser closer = new ModalCloser(DialogResult.Yes))
            {
                try
                {
                    // checkBox3 switches the exclusion list on.
                    form.Form2Obj.checkBox3.Checked = true;
                    form.Form2Obj.listBox1.Items.Add("*.log");
                    CollectionAssert.AreEqual(new[] { "* a.log", "* b.log", "new F c.txt" }, CompareTests.Run(form, form.button1, src, dest));
                    // the excluded rows are left out of "all" and of a plain partial run
                    Click(form, form.ToolStripMenuItem_4);
                    Assert.IsTrue(File.Exists(Path.Combine(dest, "c.txt")));
                    Assert.IsFalse(File.Exists(Path.Combine(dest, "a.log")));
                    // asked once: "yes", then "apply to the rest": "yes"
                    Select(form, Path.Combine(src, "a.log"), Path.Combine(src, "b.log"));
                    Click(form, form.ToolStripMenuItem_8);
                    Assert.AreEqual("a", File.ReadAllText(Path.Combine(dest, "a.log")));
                    Assert.AreEqual("b", File.ReadAllText(Path.Combine(dest, "b.log")));
                    // Two excluded rows raise only two dialogs, because the second "Yes" applies
                    // the answer to the remaining excluded rows.
                    Assert.AreEqual(2, closer.Texts.Count, closer.AllText);
                    StringAssert.Contains("対象外ファイルです", closer.Texts[0]);
                    StringAssert.Contains("これ以降全ての対象外ファイルに適用しますか", closer.Texts[1]);
                    Assert.AreEqual(Color.LightGray, Row(form, Path.Combine(src, "b.log")).BackColor);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Test]
        public void OpeningRowPathsGoesToTheShell()
        {
            string src = TestUtil.NewDir("src"), dest = TestUtil.NewDir("dst");
            // The space in "a dir" checks that the path reaches the shell as one argument.
            TestUtil.Write(Path.Combine(src, "a dir/x.txt"), "x");
            CompareTests.Same(src, dest, "sub/chg.txt", "1");
            File.WriteAllText(Path.Combine(src, "sub/chg.txt"), "22");
            TestUtil.Write(Path.Combine(src, "gone/y.txt"), "y");
            Form1 form = TestUtil.StartForm1();
            using (ModalCloser closer = new ModalCloser())
            {
                try
                {
                    CompareTests.Run(form, form.button1, src, dest);
                    // the path column clicked twice: rows no longer in result_list order
                    TestUtil.Call(form, "listView1_ColumnClick", form.listView1, new ColumnClickEventArgs(1));
                    TestUtil.Call(form, "listView1_ColumnClick", form.listView1, new ColumnClickEventArgs(1));
                    string dir = Path.Combine(src, "a dir"), chg = Path.Combine(src, "sub/chg.txt");
                    Select(form, dir);
                    // This item opens the row's own path.
                    Click(form, form.ToolStripMenuItem_2);
                    Assert.AreEqual("EXPLORER.EXE " + dir, Opened(closer));
                    // Double-clicking the row and pressing Enter on it open the same path as the
                    // menu item.
                    TestUtil.Call(form, "listView1_DoubleClick", form.listView1, EventArgs.Empty);
                    Assert.AreEqual("EXPLORER.EXE " + dir, Opened(closer));
                    TestUtil.Call(form, "listView1_KeyDown", form.listView1, new KeyEventArgs(Keys.Return));
                    Assert.AreEqual("EXPLORER.EXE " + dir, Opened(closer));

                    Select(form, chg);
                    // For a file, this item opens the folder that holds it on the source side, and
                    // item 7 opens the matching folder on the destination side.
                    Click(form, form.ToolStripMenuItem_3);
                    Assert.AreEqual("EXPLORER.EXE " + Path.Combine(src, "sub"), Opened(closer));
                    Click(form, form.ToolStripMenuItem_7);
                    Assert.AreEqual("EXPLORER.EXE " + Path.Combine(dest, "sub"), Opened(closer));
                    // The comparison display opens with the selected source path in its path box.
                    form.CompDispToolStripMenuItem.PerformClick();
                    Assert.AreEqual(chg, form.FormFileCompOpenObj.textBox1.Text);
                    form.FormFileCompOpenObj.Hide();
                    // the destination, once backed up
                    Select(form, dir);
                    // Item 6 opens the destination copy, so the folder is backed up first to make
                    // it exist.
                    Click(form, form.ToolStripMenuItem_1);
                    Click(form, form.ToolStripMenuItem_6);
                    Assert.AreEqual("EXPLORER.EXE " + Path.Combine(dest, "a dir"), Opened(closer));
                    Assert.AreEqual(string.Empty, closer.AllText);

                    // a source that is gone gives its message
                    Directory.Delete(Path.Combine(src, "gone"), true);
                    Select(form, Path.Combine(src, "gone"));
                    Click(form, form.ToolStripMenuItem_2);
                    StringAssert.Contains("が見つかりませんでした", closer.AllText);
                    // No record file means the shell was never started.
                    Assert.IsFalse(File.Exists(log));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Test]
        public void TrayHidesAndRestoresTheWindow()
        {
            TestUtil.StartForm1().Close();
            Form1 form = new Form1(new string[0]);
            try
            {
                // what a window manager's minimise leaves (none runs under Xvfb)
                form.WindowState = FormWindowState.Minimized;
                // The Resize handler is called directly; it hides the window and shows the tray
                // icon.
                TestUtil.Call(form, "Form1_Resize", form, EventArgs.Empty);
                Assert.IsFalse(form.Visible);
                Assert.IsTrue(form.notifyIcon1.Visible);
                Assert.IsNotNull(form.notifyIcon1.Icon);
                form.DispToolStripMenuItem.PerformClick();
                // Pumping lets the queued restore take effect before the checks.
                TestUtil.Pump(500);
                Assert.IsTrue(form.Visible);
                Assert.AreEqual(FormWindowState.Normal, form.WindowState);
                Assert.IsFalse(form.notifyIcon1.Visible);
                // The end item disposes the form, which the pump lets complete.
                form.EndToolStripMenuItem.PerformClick();
                TestUtil.Pump(200);
                Assert.IsTrue(form.IsDisposed);
            }
            finally
            {
                form.Close();
            }
        }

        // ---- part_exec_set / part_child_exec_set on rows built directly ----

        private static result_struct Entry(string path, int parent, BackupDefinitions.disp_kind kind = BackupDefinitions.disp_kind.newFile,
                                           result_struct.Result_Kind state = result_struct.Result_Kind.non)
        {
            // The destination path is "/d" followed by the source path. parent is an index into
            // result_list, with -1 for a top-level row.
            result_struct r = new result_struct(kind, path, "/d" + path, DateTime.Now, DateTime.Now, 0, 0, 0, BackupDefinitions.disp_kind.newFile,
                                                BackupDefinitions.Action_Kind.copy_only, parent, true, "", "");
            r.result_kind = state;
            return r;
        }

        private static List<int> Set(Form1 form, List<int> list, bool outside, params string[] paths)
        {
            foreach (string path in paths)
            {
                ListViewItem item = new ListViewItem(new[] { "", path });
                // part_exec_set appends indices to list and must return true for every path given
                // here. It finds each row by the path in column 1.
                Assert.IsTrue((bool)TestUtil.Call(form, "part_exec_set", item, outside, list), path);
            }
            return list;
        }

        [Test]
        public void PartExecSetRules()
        {
            Form1 form = TestUtil.StartForm1();
            using (ModalCloser closer = new ModalCloser())
            {
                try
                {
                    BackupDefinitions.disp_kind dir = BackupDefinitions.disp_kind.newDir, outside = BackupDefinitions.disp_kind.outSide;
                    result_struct.Result_Kind done = result_struct.Result_Kind.done;
                    form.result_list.AddRange(new[] {
                        Entry("/s/p", -1, dir),                         // 0
                        Entry("/s/p/q", 0, dir),                        // 1
                        Entry("/s/p/q/f", 1),                           // 2
                        Entry("/s/p/done", 0, state: done),             // 3
                        Entry("/s/p/out", 0, outside),                  // 4
                        Entry("/s/top", -1),                            // 5
                        Entry("/s/donedir", -1, dir, done),             // 6
                        Entry("/s/donedir/f", 6),                       // 7
                        Entry("/s/child_err", -1, dir, result_struct.Result_Kind.child_err), // 8
                        Entry("/s/out", -1, outside),                   // 9
                    });
                    // children first, each once, even when a child row is selected too; done rows skipped
                    CollectionAssert.AreEqual(new[] { 1, 2, 0, 5 }, Set(form, new List<int>(), false, "/s/p", "/s/p/q", "/s/p/q/f", "/s/top"));
                    // a done or child_err row itself is skipped, its pending children are not
                    CollectionAssert.AreEqual(new[] { 7 }, Set(form, new List<int>(), false, "/s/donedir", "/s/child_err"));
                    // excluded rows only on request
                    CollectionAssert.IsEmpty(Set(form, new List<int>(), false, "/s/out"));
                    // With outside set, excluded rows are queued as well: row 4 comes before its
                    // parent 0, following the children-first order.
                    CollectionAssert.AreEqual(new[] { 9 }, Set(form, new List<int>(), true, "/s/out"));
                    CollectionAssert.AreEqual(new[] { 1, 2, 4, 0 }, Set(form, new List<int>(), true, "/s/p"));
                    Assert.AreEqual(string.Empty, closer.AllText);

                    // a row without a result stops with its message
                    Assert.IsFalse((bool)TestUtil.Call(form, "part_exec_set", new ListViewItem(new[] { "", "/s/none" }), false, new List<int>()));
                    StringAssert.Contains("整合性がとれません", closer.AllText);
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
