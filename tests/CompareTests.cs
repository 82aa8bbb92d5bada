/*
 * Drives the main form through whole compare runs on scratch folders and checks the rows it lists.
 * Run fills the two path boxes, clicks a button and polls until both background workers have
 * stopped and execute_flg is cleared. Rows then turns each list row into a sorted "kind path"
 * string with the folder prefixes cut off, while Detail and Result read one row's detail column or
 * its result_list entry. Same and same_time build identical file pairs, and Switches sets Form2's
 * comparison check boxes. The helpers are internal, so the other fixtures reuse them for their own
 * runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace FileCompBackup.Tests
{
    [TestFixture]
    public class CompareTests
    {
        /// <summary>Fills the boxes, presses the button and waits until every worker has ended.</summary>
        internal static List<string> Run(Form1 form, Button button, string src, string dest)
        {
            form.textBox1.Text = src;
            form.textBox2.Text = dest;
            button.PerformClick();
            // Waiting on both workers and on execute_flg lets this one helper serve button1 and
            // button2 runs, which the other fixtures pass in. The 30000 ms limit and the "end of
            // run" label go to TestUtil.WaitFor.
            TestUtil.WaitFor(() => !form.backgroundWorker1.IsBusy && !form.backgroundWorker2.IsBusy && !form.execute_flg, 30000, "end of run");
            return Rows(form, src, dest);
        }

        /// <summary>Rows as "kind path" with the folders cut off ("d:" marks the destination side), sorted.</summary>
        internal static List<string> Rows(Form1 form, string src, string dest)
        {
            List<string> rows = new List<string>();
            foreach (ListViewItem item in form.listView1.Items)
            {
                // Column 0 holds the kind and column 1 the full path. The source prefix is removed
                // outright and the destination prefix becomes "d:". With src "/t/src" and dest
                // "/t/dst", "/t/src/new.txt" gives "new F new.txt" and "/t/dst/only.txt" gives
                // "del F d:only.txt".
                rows.Add(item.SubItems[0].Text + " " + item.SubItems[1].Text.Replace(src + "/", "").Replace(dest + "/", "d:"));
            }
            // The ordinal sort makes the expected arrays independent of list order and culture.
            // '*' (0x2A) sorts before lower-case letters, so excluded rows come first, then
            // "att_F", "chg", "del", "new" and "verify_F".
            rows.Sort(StringComparer.Ordinal);
            return rows;
        }

        /// <summary>
        /// Matches the full path exactly against column 1 and returns column 2 of the first match,
        /// or null when no row has that path.
        /// </summary>
        internal static string Detail(Form1 form, string path)
        {
            foreach (ListViewItem item in form.listView1.Items)
            {
                if (item.SubItems[1].Text == path)
                {
                    return item.SubItems[2].Text;
                }
            }
            return null;
        }

        internal static result_struct Result(Form1 form, string path)
        {
            // Matches on source_path only, exactly. When nothing matches, List.Find gives the
            // default of result_struct.
            return form.result_list.Find(r => r.source_path == path);
        }

        /// <summary>The same file on both sides (same content and time).</summary>
        internal static void Same(string src, string dest, string name, string text)
        {
            // Both sides get the same text and are then stamped with same_time. Size and date
            // therefore compare equal, and each test alters one side to leave a single difference.
            foreach (string dir in new[] { src, dest })
            {
                TestUtil.Write(Path.Combine(dir, name), text);
                // The stamp must follow the write, because writing sets the file's time to now.
                File.SetLastWriteTime(Path.Combine(dir, name), same_time);
            }
        }

        // whole seconds: Mono sets file times to the microsecond only
        internal static readonly DateTime same_time = new DateTime(2010, 1, 2, 3, 4, 5);

        private static void Switches(Form2 f2, bool size, bool date, bool attr, bool verify)
        {
            // at least one of size/date/attr stays checked, so switch the wanted ones on first
            f2.checkBox6.Checked |= size;
            f2.checkBox7.Checked |= date;
            f2.checkBox16.Checked |= attr;
            // With the wanted boxes already on from the |= lines, these assignments only clear the
            // unwanted ones. Going from size-only to date-only, date is switched on before size is
            // switched off, so the three are never all unchecked at once.
            f2.checkBox6.Checked = size;
            f2.checkBox7.Checked = date;
            f2.checkBox16.Checked = attr;
            // checkBox19 is the content check that the data.txt case needs.
            f2.checkBox19.Checked = verify;
        }

        [Test]
        public void CompareListsEachDifferenceOnce()
        {
            // The fixture sets up one case of each kind: a new file, a size change, a time change,
            // identical files, a new folder with nested files, a file matching the exclusion
            // pattern, a dot file, and a file and a folder present only in the destination.
            string src = TestUtil.NewDir("src"), dest = TestUtil.NewDir("dst");
            TestUtil.Write(Path.Combine(src, "new.txt"), "n");
            Same(src, dest, "size.txt", "aaaa");
            // Rewriting the destination resets its time, so it is stamped again to leave only the
            // size different.
            File.WriteAllText(Path.Combine(dest, "size.txt"), "aaa");
            File.SetLastWriteTime(Path.Combine(dest, "size.txt"), same_time);
            Same(src, dest, "time.txt", "t");
            File.SetLastWriteTime(Path.Combine(dest, "time.txt"), DateTime.Now.AddDays(-1));
            Same(src, dest, "same.txt", "s");
            Same(src, dest, "sub/same2.txt", "s");
            TestUtil.Write(Path.Combine(src, "newdir/a.txt"), "a");
            TestUtil.Write(Path.Combine(src, "newdir/deep/b.txt"), "b");
            TestUtil.Write(Path.Combine(src, "skip.LOG"), "l");
            TestUtil.Write(Path.Combine(src, ".hidden"), "h");
            TestUtil.Write(Path.Combine(dest, "only.txt"), "o");
            TestUtil.Write(Path.Combine(dest, "onlydir/c.txt"), "c");

            Form1 form = TestUtil.StartForm1();
            using (ModalCloser closer = new ModalCloser())
            {
                try
                {
                    // The pattern is lower case while the file is "skip.LOG", so the expected "*
                    // skip.LOG" row shows that matching ignores case.
                    form.Form2Obj.listBox1.Items.Add("*.log");
                    form.Form2Obj.checkBox1.Checked = true;
                    int progress = 0;
                    form.backgroundWorker1.ProgressChanged += (s, e) => progress = Math.Max(progress, e.ProgressPercentage);
                    List<string> rows = Run(form, form.button1, src, dest);

                    // Each difference appears exactly once. newdir is a single "new D" row with no
                    // rows for its files, and onlydir is a single "del D" row. same.txt and sub
                    // (identical on both sides) give no row at all.
                    CollectionAssert.AreEqual(new[] { "* .hidden", "* skip.LOG", "chg F size.txt", "chg F time.txt",
                                                      "del D d:onlydir", "del F d:only.txt", "new D newdir", "new F new.txt" }, rows);
                    StringAssert.Contains("サイズ：4→3", Detail(form, Path.Combine(src, "size.txt")));
                    StringAssert.Contains("更新時間：", Detail(form, Path.Combine(src, "time.txt")));
                    // An excluded file keeps the kind it would otherwise have (newFile), and
                    // outside_kind records why it is excluded.
                    result_struct skip = Result(form, Path.Combine(src, "skip.LOG"));
                    Assert.AreEqual(BackupDefinitions.out_kind_file, skip.outside_kind);
                    Assert.AreEqual(BackupDefinitions.disp_kind.newFile, skip.kind_backup);
                    Assert.AreEqual(BackupDefinitions.out_kind_hidden, Result(form, Path.Combine(src, ".hidden")).outside_kind);
                    Assert.AreEqual("比較終了", form.label4.Text);
                    // the bar advances once per entry counted (every entry in detailed display, top-level ones in simple display)
                    Assert.AreEqual(form.progressBar1.Maximum, progress);
                    Assert.AreEqual(21, progress);
                    // radioButton22 switches to simple display. The row count stays 8 because the
                    // rows already list only the top of each new or removed folder, but the bar's
                    // maximum drops from 21 to 15.
                    form.Form2Obj.radioButton22.Checked = true;
                    progress = 0;
                    Assert.AreEqual(8, Run(form, form.button1, src, dest).Count);
                    Assert.AreEqual(form.progressBar1.Maximum, progress);
                    Assert.AreEqual(15, progress);
                    // closer collects the text of any dialog shown while it is alive; empty means
                    // neither run raised one.
                    Assert.AreEqual(string.Empty, closer.AllText);
                }
                finally
                {
                    // Closing in finally keeps a failed assert from leaving the form open for
                    // later tests.
                    form.Close();
                }
            }
        }

        [Test]
        public void SizeTimeAttributeAndVerifySwitches()
        {
            string src = TestUtil.NewDir("src"), dest = TestUtil.NewDir("dst");
            Same(src, dest, "size.txt", "aaaa");
            File.WriteAllText(Path.Combine(dest, "size.txt"), "aaa");
            File.SetLastWriteTime(Path.Combine(dest, "size.txt"), same_time);
            Same(src, dest, "time.txt", "t");
            File.SetLastWriteTime(Path.Combine(dest, "time.txt"), DateTime.Now.AddDays(-1));
            Same(src, dest, "attr.txt", "r");
            // Only the source is made read-only, so attributes are the only difference for
            // attr.txt.
            File.SetAttributes(Path.Combine(src, "attr.txt"), FileAttributes.ReadOnly);
            Same(src, dest, "data.txt", "abcXef");
            // Same length and a restamped time leave one differing byte that only the content
            // check can see.
            File.WriteAllText(Path.Combine(dest, "data.txt"), "abcYef");
            File.SetLastWriteTime(Path.Combine(dest, "data.txt"), same_time);

            Form1 form = TestUtil.StartForm1();
            using (ModalCloser closer = new ModalCloser())
            {
                try
                {
                    Form2 f2 = form.Form2Obj;
                    Switches(f2, true, false, false, false);
                    CollectionAssert.AreEqual(new[] { "chg F size.txt" }, Run(form, form.button1, src, dest));
                    Switches(f2, false, true, false, false);
                    CollectionAssert.AreEqual(new[] { "chg F time.txt" }, Run(form, form.button1, src, dest));
                    Switches(f2, true, true, true, false);
                    // With attributes on, attr.txt shows up with the kind "att_F".
                    CollectionAssert.AreEqual(new[] { "att_F attr.txt", "chg F size.txt", "chg F time.txt" }, Run(form, form.button1, src, dest));
                    Switches(f2, true, true, false, true);
                    CollectionAssert.AreEqual(new[] { "chg F size.txt", "chg F time.txt", "verify_F data.txt" }, Run(form, form.button1, src, dest));
                    // The number matches the zero-based offset of the differing byte: 'X' and 'Y'
                    // sit at index 3.
                    Assert.AreEqual("不一致箇所：3", Detail(form, Path.Combine(src, "data.txt")));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Test]
        public void ExclusionListAndReadOnly()
        {
            string src = TestUtil.NewDir("src"), dest = TestUtil.NewDir("dst");
            // skipdir/x.txt also creates the skipdir folder in the source.
            foreach (string name in new[] { "my_TEMP_file.txt", "Exact.TXT", "old.bak", "exclude_me.txt", "keep.txt", "skipdir/x.txt" })
            {
                TestUtil.Write(Path.Combine(src, name), name);
            }
            // The destination already has skipdir, and z.bak exists only on the destination side.
            Directory.CreateDirectory(Path.Combine(dest, "skipdir"));
            TestUtil.Write(Path.Combine(dest, "z.bak"), "z");
            TestUtil.Write(Path.Combine(src, "ro.txt"), "r");
            TestUtil.Write(Path.Combine(src, "ro.bak"), "r");
            File.SetAttributes(Path.Combine(src, "ro.txt"), FileAttributes.ReadOnly);
            File.SetAttributes(Path.Combine(src, "ro.bak"), FileAttributes.ReadOnly);

            Form1 form = TestUtil.StartForm1();
            using (ModalCloser closer = new ModalCloser())
            {
                try
                {
                    // The patterns cover a contains match, an exact name, a suffix, a prefix and a
                    // full folder path. my_TEMP_file.txt and Exact.TXT show the matching ignores
                    // case.
                    foreach (string pattern in new[] { "*temp*", "exact.txt", "*.BAK", "excl*", Path.Combine(src, "skipdir") })
                    {
                        form.Form2Obj.listBox1.Items.Add(pattern);
                    }
                    // checkBox5 adds read-only files to the exclusions, which is what puts ro.txt
                    // on the list.
                    form.Form2Obj.checkBox5.Checked = true;
                    List<string> rows = Run(form, form.button1, src, dest);

                    // keep.txt is the only file not caught. z.bak is matched on the destination
                    // side too, and skipdir is matched by its full path, so its x.txt gets no row.
                    CollectionAssert.AreEqual(new[] { "* Exact.TXT", "* d:z.bak", "* exclude_me.txt", "* my_TEMP_file.txt", "* old.bak",
                                                      "* ro.bak", "* ro.txt", "* skipdir", "new F keep.txt" }, rows);
                    // ro.bak meets both rules, so outside_kind holds both flags OR'd together.
                    Assert.AreEqual(BackupDefinitions.out_kind_readonly | BackupDefinitions.out_kind_file, Result(form, Path.Combine(src, "ro.bak")).outside_kind);
                    Assert.AreEqual("対象外（読み取り専用ファイル／対象外ファイル）", Detail(form, Path.Combine(src, "ro.bak")));
                    // The excluded destination file still records delFile as what a backup would
                    // do.
                    Assert.AreEqual(BackupDefinitions.disp_kind.delFile, Result(form, Path.Combine(dest, "z.bak")).kind_backup);

                    // the group's tick box switches the whole group off
                    form.Form2Obj.checkBox3.Checked = false;
                    rows = Run(form, form.button1, src, dest);
                    // The count stays 9, but z.bak is now a plain deletion and skipdir is no
                    // longer listed as excluded.
                    Assert.AreEqual(9, rows.Count);
                    CollectionAssert.Contains(rows, "del F d:z.bak");
                    CollectionAssert.DoesNotContain(rows, "* skipdir");
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Test]
        public void CancelStopsTheRun()
        {
            string src = TestUtil.NewDir("src"), dest = TestUtil.NewDir("dst");
            // 100 folders × 20 files gives 2000 source files. Each destination folder exists but
            // is empty, so a full run would list 2000 rows; that is the bound checked below.
            for (int d = 0; d < 100; d++)
            {
                Directory.CreateDirectory(Path.Combine(dest, "d" + d));
                for (int f = 0; f < 20; f++)
                {
                    TestUtil.Write(Path.Combine(src, "d" + d, "f" + f), "x");
                }
            }
            Form1 form = TestUtil.StartForm1();
            using (ModalCloser closer = new ModalCloser())
            {
                try
                {
                    form.textBox1.Text = src;
                    form.textBox2.Text = dest;
                    form.button1.PerformClick();
                    // The cancel button is pressed only once the static exe_backgroundWorker has
                    // been set, so the run has started before it is cancelled.
                    TestUtil.WaitFor(() => Form1.exe_backgroundWorker != null, 10000, "worker start");
                    form.button5.PerformClick();
                    TestUtil.WaitFor(() => !form.backgroundWorker1.IsBusy && !form.execute_flg, 30000, "end of run");

                    Assert.AreEqual("比較はキャンセルされました。", form.label4.Text);
                    Assert.Less(form.listView1.Items.Count, 2000);
                    // After the cancel the settings group is enabled again and the cancel button
                    // is disabled.
                    Assert.IsTrue(form.groupBox4.Enabled);
                    Assert.IsFalse(form.button5.Enabled);
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
