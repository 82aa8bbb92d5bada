/*
 * Each test builds fresh source and destination trees through TestUtil, opens Form1 and runs a
 * backup or comparison through CompareTests.Run, which returns the listed rows as strings. A
 * ModalCloser is active around each run: the tests read dialog text from its AllText and queue
 * dialog answers in its Answers. After a run the tests check the rows, each row's background
 * colour, the status label, file contents on disk, and copied timestamps and attributes. The form
 * is closed in finally, so a failed assertion does not leave it open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace FileCompBackup.Tests
{
    [TestFixture]
    public class BackupTests
    {
        /// <summary>
        /// A fixed past time, so that copied timestamps can be told apart from times set by the
        /// copy itself.
        /// </summary>
        private static readonly DateTime old_time = new DateTime(2001, 2, 3, 4, 5, 6);

        private static List<string> Run(Form1 form, string src, string dest)
        {
            return CompareTests.Run(form, form.button2, src, dest);
        }

        private static string Read(string dir, string name)
        {
            string path = Path.Combine(dir, name);
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        private static void AllDone(Form1 form)
        {
            foreach (ListViewItem item in form.listView1.Items)
            {
                // Every row must end LightGray. The row's second column is passed as the failure
                // message, so a failing row is named.
                Assert.AreEqual(Color.LightGray, item.BackColor, item.SubItems[1].Text);
            }
        }

        [Test]
        public void BackupCopiesDifferencesDirectly()
        {
            string src = TestUtil.NewDir("src"), dest = TestUtil.NewDir("dst");
            TestUtil.Write(Path.Combine(src, "new.txt"), "new");
            CompareTests.Same(src, dest, "chg.txt", "v2");
            // Overwriting the destination copy with v1 makes the two sides differ while the source
            // keeps v2, which is why chg.txt is expected as a chg row.
            File.WriteAllText(Path.Combine(dest, "chg.txt"), "v1");
            CompareTests.Same(src, dest, "sub/same.txt", "s");
            TestUtil.Write(Path.Combine(src, "sub/in.txt"), "in");
            TestUtil.Write(Path.Combine(src, "newdir/deep/b.txt"), "b");
            TestUtil.Write(Path.Combine(src, "newdir/ro.txt"), "ro");
            File.SetLastWriteTime(Path.Combine(src, "newdir/ro.txt"), old_time);
            File.SetAttributes(Path.Combine(src, "newdir/ro.txt"), FileAttributes.ReadOnly);
            Directory.SetLastWriteTime(Path.Combine(src, "newdir"), old_time);
            TestUtil.Write(Path.Combine(dest, "only.txt"), "o");

            Form1 form = TestUtil.StartForm1();
            using (ModalCloser closer = new ModalCloser())
            {
                try
                {
                    // A new folder is listed once: newdir is a single D row while its files are
                    // copied under it. sub/same.txt and the destination-only only.txt produce no
                    // row in this run.
                    CollectionAssert.AreEqual(new[] { "chg F chg.txt", "new D newdir", "new F new.txt", "new F sub/in.txt" }, Run(form, src, dest));
                    AllDone(form);
                    Assert.AreEqual("バックアップ終了", form.label4.Text);
                    Assert.AreEqual("new", Read(dest, "new.txt"));
                    Assert.AreEqual("v2", Read(dest, "chg.txt"));
                    Assert.AreEqual("in", Read(dest, "sub/in.txt"));
                    Assert.AreEqual("b", Read(dest, "newdir/deep/b.txt"));
                    Assert.AreEqual("o", Read(dest, "only.txt"));
                    Assert.AreEqual("v2", Read(src, "chg.txt"));
                    // timestamps and attributes go with the copy
                    Assert.AreEqual(old_time, File.GetLastWriteTime(Path.Combine(dest, "newdir/ro.txt")));
                    // Masking with ReadOnly checks that bit alone, whatever other attribute bits
                    // the copy carries.
                    Assert.AreEqual(FileAttributes.ReadOnly, File.GetAttributes(Path.Combine(dest, "newdir/ro.txt")) & FileAttributes.ReadOnly);
                    // Files were copied into newdir after its creation, yet old_time is expected,
                    // so the folder's time must be set after its contents.
                    Assert.AreEqual(old_time, Directory.GetLastWriteTime(Path.Combine(dest, "newdir")));

                    // compared again, only the destination's own file differs
                    CollectionAssert.AreEqual(new[] { "del F d:only.txt" }, CompareTests.Run(form, form.button1, src, dest));
                    Assert.AreEqual(string.Empty, closer.AllText);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Test]
        public void MirrorDeletesWhatOnlyTheDestinationHas()
        {
            string src = TestUtil.NewDir("src"), dest = TestUtil.NewDir("dst");
            CompareTests.Same(src, dest, "a.txt", "a");
            TestUtil.Write(Path.Combine(dest, "old.txt"), "o");
            TestUtil.Write(Path.Combine(dest, "olddir/x.txt"), "x");
            TestUtil.Write(Path.Combine(dest, "olddir/ro.txt"), "r");
            File.SetAttributes(Path.Combine(dest, "olddir/ro.txt"), FileAttributes.ReadOnly);
            TestUtil.Write(Path.Combine(dest, "keep.log"), "k");

            Form1 form = TestUtil.StartForm1();
            using (ModalCloser closer = new ModalCloser())
            {
                try
                {
                    // radioButton2 selects the mode the test name calls mirror. The "*.log" entry
                    // in Form2Obj's listBox1 is what keeps keep.log, which appears as a "*" row
                    // and survives.
                    form.radioButton2.Checked = true;
                    form.Form2Obj.listBox1.Items.Add("*.log");
                    // olddir is listed as one D row and removed as a whole, even though ro.txt
                    // inside it is read-only.
                    CollectionAssert.AreEqual(new[] { "* d:keep.log", "del D d:olddir", "del F d:old.txt" }, Run(form, src, dest));
                    StringAssert.Contains("バックアップ元に無いファイルは削除され", closer.AllText);
                    Assert.IsFalse(File.Exists(Path.Combine(dest, "old.txt")));
                    Assert.IsFalse(Directory.Exists(Path.Combine(dest, "olddir")));
                    Assert.AreEqual("k", Read(dest, "keep.log"));
                    Assert.AreEqual("a", Read(dest, "a.txt"));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Test]
        public void MoveAndMoveAndDelete()
        {
            string src = TestUtil.NewDir("src"), dest = TestUtil.NewDir("dst");
            TestUtil.Write(Path.Combine(src, "new.txt"), "n");
            CompareTests.Same(src, dest, "chg.txt", "v2");
            File.WriteAllText(Path.Combine(dest, "chg.txt"), "v1");
            CompareTests.Same(src, dest, "same.txt", "s");
            TestUtil.Write(Path.Combine(src, "newdir/a.txt"), "a");

            Form1 form = TestUtil.StartForm1();
            using (ModalCloser closer = new ModalCloser())
            {
                try
                {
                    // After this run only same.txt is left in the source: new.txt, chg.txt and
                    // newdir were moved, while the file that already matched stays.
                    form.radioButton5.Checked = true;
                    CollectionAssert.AreEqual(new[] { "chg F chg.txt", "new D newdir", "new F new.txt" }, Run(form, src, dest));
                    AllDone(form);
                    CollectionAssert.AreEqual(new[] { Path.Combine(src, "same.txt") }, Directory.GetFileSystemEntries(src));
                    Assert.AreEqual("v2", Read(dest, "chg.txt"));
                    Assert.AreEqual("a", Read(dest, "newdir/a.txt"));

                    // move & delete: a file identical on both sides is deleted from the source
                    TestUtil.Write(Path.Combine(src, "x.txt"), "x");
                    form.radioButton6.Checked = true;
                    // same.txt is now identical on both sides, so it appears as a match_F row.
                    // With radioButton6 it is removed from the source, and x.txt is moved, leaving
                    // the source empty.
                    CollectionAssert.AreEqual(new[] { "match_F same.txt", "new F x.txt" }, Run(form, src, dest));
                    AllDone(form);
                    StringAssert.Contains("同じファイルはバックアップ元で削除されます", closer.AllText);
                    Assert.IsEmpty(Directory.GetFileSystemEntries(src));
                    Assert.AreEqual("s", Read(dest, "same.txt"));
                    Assert.AreEqual("x", Read(dest, "x.txt"));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Test]
        public void CompareFirstListsThenAsks()
        {
            string src = TestUtil.NewDir("src"), dest = TestUtil.NewDir("dst");
            TestUtil.Write(Path.Combine(src, "new.txt"), "n");
            CompareTests.Same(src, dest, "chg.txt", "v2");
            // Giving the source chg.txt the old time makes the destination copy the newer one,
            // which brings up the warning dialog checked below.
            File.SetLastWriteTime(Path.Combine(src, "chg.txt"), old_time);
            TestUtil.Write(Path.Combine(dest, "old.txt"), "o");

            Form1 form = TestUtil.StartForm1();
            using (ModalCloser closer = new ModalCloser())
            {
                try
                {
                    form.radioButton4.Checked = true;
                    // The queued No answers that warning and cancels the whole backup: new.txt is
                    // not written and the destination chg.txt keeps its own time.
                    closer.Answers.Enqueue(DialogResult.No);
                    CollectionAssert.AreEqual(new[] { "chg F chg.txt", "new F new.txt" }, Run(form, src, dest));
                    StringAssert.Contains("バックアップ先の方が新しいファイルです", closer.AllText);
                    StringAssert.Contains(Path.Combine(src, "chg.txt"), closer.AllText);
                    Assert.AreEqual("ファイルのバックアップキャンセル", form.label4.Text);
                    Assert.IsNull(Read(dest, "new.txt"));
                    Assert.AreNotEqual(old_time, File.GetLastWriteTime(Path.Combine(dest, "chg.txt")));

                    // mirror, answering yes: the listed rows are carried out afterwards
                    form.radioButton2.Checked = true;
                    // The queue is consumed in order, so OK goes to the first dialog and Yes to
                    // the second.
                    closer.Answers.Enqueue(DialogResult.OK);
                    closer.Answers.Enqueue(DialogResult.Yes);
                    CollectionAssert.AreEqual(new[] { "chg F chg.txt", "del F d:old.txt", "new F new.txt" }, Run(form, src, dest));
                    AllDone(form);
                    Assert.AreEqual("n", Read(dest, "new.txt"));
                    // The older source time now reaches the destination, so the confirmed
                    // overwrite also copied the timestamp.
                    Assert.AreEqual(old_time, File.GetLastWriteTime(Path.Combine(dest, "chg.txt")));
                    Assert.IsNull(Read(dest, "old.txt"));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Test]
        public void FastCopyToEmptyDestination()
        {
            string src = TestUtil.NewDir("src"), dest = TestUtil.NewDir("dst");
            TestUtil.Write(Path.Combine(src, "a.txt"), new string('a', 300000));
            TestUtil.Write(Path.Combine(src, "sub/deep/b.txt"), "b");
            File.SetLastWriteTime(Path.Combine(src, "sub/deep/b.txt"), old_time);
            Directory.SetLastWriteTime(Path.Combine(src, "sub/deep"), old_time);
            Directory.CreateDirectory(Path.Combine(src, "sub2/empty"));
            Directory.CreateDirectory(Path.Combine(src, "empty"));
            Directory.SetLastWriteTime(Path.Combine(src, "sub2"), old_time);

            Form1 form = TestUtil.StartForm1();
            using (ModalCloser closer = new ModalCloser())
            {
                try
                {
                    form.Form2Obj.radioButton7.Checked = true;
                    // with no limit on parallel copies the run is refused and the window is ready again
                    form.Form2Obj.radioButton11.Checked = true;
                    form.Form2Obj.checkBox12.Checked = false;
                    CollectionAssert.IsEmpty(Run(form, src, dest));
                    StringAssert.Contains("どちらも設定されておりません", closer.AllText);
                    Assert.IsTrue(form.groupBox3.Enabled);
                    // Texts is cleared so that the later empty AllText check covers only the
                    // second run.
                    closer.Texts.Clear();
                    form.Form2Obj.radioButton10.Checked = true;

                    // Only top-level entries are listed, including the empty folder. sub2 holds
                    // just an empty folder, yet it is still created and keeps the old time, so
                    // folder times are written after their contents.
                    CollectionAssert.AreEqual(new[] { "new D empty", "new D sub", "new D sub2", "new F a.txt" }, Run(form, src, dest));
                    Assert.AreEqual("高速コピー終了", form.label4.Text);
                    AllDone(form);
                    Assert.AreEqual(File.ReadAllText(Path.Combine(src, "a.txt")), Read(dest, "a.txt"));
                    Assert.AreEqual("b", Read(dest, "sub/deep/b.txt"));
                    Assert.AreEqual(old_time, File.GetLastWriteTime(Path.Combine(dest, "sub/deep/b.txt")));
                    Assert.AreEqual(old_time, Directory.GetLastWriteTime(Path.Combine(dest, "sub/deep")));
                    Assert.AreEqual(old_time, Directory.GetLastWriteTime(Path.Combine(dest, "sub2")));
                    Assert.AreEqual(string.Empty, closer.AllText);

                    // a source that is shorter than when it was listed: only what was read is written
                    string short_path = Path.Combine(src, "short.txt");
                    TestUtil.Write(short_path, new string('a', 1000));
                    FileInfo short_src = new FileInfo(short_path);
                    // Reading Length fills the FileInfo's cached state, so after the rewrite below
                    // short_src still reports 1000 bytes while the file holds 500.
                    Assert.AreEqual(1000, short_src.Length);
                    File.WriteAllText(short_path, new string('b', 500));
                    // get_para_setting and async_copy are invoked by name through TestUtil.Call
                    // with the arguments shown, bypassing the form's buttons.
                    Parallel_Copy_Info info = (Parallel_Copy_Info)TestUtil.Call(form, "get_para_setting", BackupDefinitions.proc_kind.comp);
                    Backup_Param para = new Backup_Param(src, dest, BackupDefinitions.proc_kind.fast_copy, BackupDefinitions.Action_Kind.copy_only,
                        BackupDefinitions.Copy_Kind.parallel_copy, false, false, true, true, null, null, info, true);
                    TestUtil.Call(form, "async_copy", short_src, new FileInfo(Path.Combine(dest, "short.txt")), para, false, -1, System.Threading.CancellationToken.None);
                    // Waits until info.exec_count drops below zero, passing 20000 as the limit and
                    // "end of copy" as the failure text.
                    TestUtil.WaitFor(() => info.exec_count < 0, 20000, "end of copy");
                    // The destination must hold the 500 bytes actually read, not 1000 bytes taken
                    // from the stale length.
                    Assert.AreEqual(new string('b', 500), Read(dest, "short.txt"));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Test]
        public void FailedCopyGivesErrorRowAndMessage()
        {
            string src = TestUtil.NewDir("src"), dest = TestUtil.NewDir("dst");
            TestUtil.Write(Path.Combine(src, "clash/a.txt"), "a");
            // A file named clash in the destination sits where the source folder clash must be
            // created, so that folder copy fails.
            TestUtil.Write(Path.Combine(dest, "clash"), "a file where the folder goes");
            TestUtil.Write(Path.Combine(src, "good.txt"), "g");

            Form1 form = TestUtil.StartForm1();
            using (ModalCloser closer = new ModalCloser())
            {
                try
                {
                    // one row per item: the failed row is marked, not listed again
                    CollectionAssert.AreEqual(new[] { "new D clash", "new F good.txt" }, Run(form, src, dest));
                    Assert.AreEqual(result_struct.Result_Kind.err, CompareTests.Result(form, Path.Combine(src, "clash")).result_kind);
                    foreach (ListViewItem item in form.listView1.Items)
                    {
                        // The failed row must be LightPink while every other row ends LightGray.
                        Color expected = item.SubItems[1].Text.EndsWith("clash") ? Color.LightPink : Color.LightGray;
                        Assert.AreEqual(expected, item.BackColor, item.SubItems[1].Text);
                    }
                    // The failure does not stop the rest of the run: good.txt is still copied, and
                    // the error dialog names the source folder.
                    Assert.AreEqual("g", Read(dest, "good.txt"));
                    StringAssert.Contains("以下のファイルがコピーできませんでした", closer.AllText);
                    StringAssert.Contains(Path.Combine(src, "clash"), closer.AllText);
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
