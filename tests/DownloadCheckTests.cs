/*
 * Checks that files which still look mid-download are kept out of a backup. FormDownCheck gathers
 * name patterns and a table of recorded file sizes. common_download_check.down_check decides for
 * one file, using a name match or a size that changed since it was recorded. The first test goes
 * through Form1's backup button. The second records sizes with common_file.file_count_proc and
 * then grows a file. The third tests name patterns alone, with no size table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NUnit.Framework;
using JALSAZO_Common;

namespace FileCompBackup.Tests
{
    [TestFixture]
    public class DownloadCheckTests
    {
        [Test]
        public void DownloadingFileIsLeftOutOfBackup()
        {
            string src = TestUtil.NewDir("src"), dest = TestUtil.NewDir("dst");
            TestUtil.Write(Path.Combine(src, "a.txt"), "a");
            TestUtil.Write(Path.Combine(src, "b.part"), "b");

            Form1 form = TestUtil.StartForm1();
            FormDownCheck down = form.down_form;
            using (ModalCloser closer = new ModalCloser())
            {
                try
                {
                    // checkBox22 in the settings form turns the download check on for the run.
                    form.Form2Obj.checkBox22.Checked = true;
                    down.Show();
                    down.checkBox1.Checked = true;
                    down.checkBox2.Checked = true;
                    foreach (string pattern in new[] { "*.part", "*.PART", "a*b*" })
                    {
                        down.textBox1.Text = pattern;
                        down.button1.PerformClick();
                    }
                    // the same name in other case and two '*' not around a string are refused, as in the exclusion list
                    CollectionAssert.AreEqual(new[] { "*.part" }, down.listBox1.Items);
                    StringAssert.Contains("すでに登録されています", closer.AllText);
                    StringAssert.Contains("書式が間違っています", closer.AllText);

                    // button2 runs the backup: b.part matches "*.part" and is left out, while
                    // a.txt is copied.
                    CollectionAssert.AreEqual(new[] { "* b.part", "new F a.txt" }, CompareTests.Run(form, form.button2, src, dest));
                    StringAssert.Contains("ダウンロード中", CompareTests.Detail(form, Path.Combine(src, "b.part")));
                    Assert.IsFalse(File.Exists(Path.Combine(dest, "b.part")));
                    Assert.AreEqual("a", File.ReadAllText(Path.Combine(dest, "a.txt")));
                    // sizes were recorded at the start, and the unchanged a.txt was copied
                    Assert.AreEqual(1, down.file_data[Path.Combine(src, "a.txt")]);

                    // With the check switched off, the next run copies b.part and leaves file_data
                    // null.
                    form.Form2Obj.checkBox22.Checked = false;
                    CollectionAssert.AreEqual(new[] { "new F b.part" }, CompareTests.Run(form, form.button2, src, dest));
                    Assert.AreEqual("b", File.ReadAllText(Path.Combine(dest, "b.part")));
                    Assert.IsNull(down.file_data);
                }
                finally
                {
                    // The download form is hidden before the main form is closed.
                    down.Hide();
                    form.Close();
                }
            }
        }

        [Test]
        public void SizeRecordedWhileCountingAndChangeDuringRun()
        {
            string dir = TestUtil.NewDir("size");
            TestUtil.Write(Path.Combine(dir, "top.txt"), "1234");
            TestUtil.Write(Path.Combine(dir, "sub/grow.bin"), "12");
            TestUtil.Write(Path.Combine(dir, "sub/deep/same.bin"), "x");

            // simple display counts only the top entries, but every file's size is recorded
            List<common_download_check.FileSizeData> list = new List<common_download_check.FileSizeData>();
            // Of the three files, only top.txt and the sub folder are counted, giving 2, yet the
            // list still receives every file with its size.
            Assert.AreEqual(2, common_file.file_count_proc(null, null, dir, false, null, true, list));
            // AreEquivalent is used because the order in which entries are listed is not fixed.
            CollectionAssert.AreEquivalent(new[] { "top.txt:4", "sub/grow.bin:2", "sub/deep/same.bin:1" },
                                           list.ConvertAll(d => d.path.Replace(dir + "/", "") + ":" + d.size));

            FormDownCheck form = new FormDownCheck(null);
            try
            {
                // The recorded sizes become the reference for the size check.
                form.set_file_data(list);
                // grow.bin goes from 2 to 4 bytes, and late.txt has no recorded size.
                File.AppendAllText(Path.Combine(dir, "sub/grow.bin"), "34");
                TestUtil.Write(Path.Combine(dir, "late.txt"), "made after the count");
                common_download_check.Down_Setting setting = new common_download_check.Down_Setting();
                setting.size_check = true;
                Func<string, bool> is_down = name => common_download_check.down_check(new FileInfo(Path.Combine(dir, name)), setting, form.file_data);

                // Only the file whose size changed counts as downloading; an unchanged file or one
                // with no record does not.
                Assert.IsTrue(is_down("sub/grow.bin"));
                Assert.IsFalse(is_down("sub/deep/same.bin"));
                Assert.IsFalse(is_down("late.txt"));
                setting.size_check = false;
                Assert.IsFalse(is_down("sub/grow.bin"));
                setting.size_check = true;
                // Once the sizes are cleared, the size check finds nothing to compare, so grow.bin
                // no longer counts.
                form.clear_file_data();
                Assert.IsFalse(is_down("sub/grow.bin"));
            }
            finally
            {
                form.Dispose();
            }
        }

        [Test]
        public void NamePatterns()
        {
            common_download_check.Down_Setting setting = new common_download_check.Down_Setting();
            setting.name_list.AddRange(new[] { "*.part", "*crdown*", "~$*", "exact.tmp" });
            // Passing null for the size table leaves the names as the only test.
            Func<string, bool> is_down = name => common_download_check.down_check(new FileInfo(Path.Combine(Path.GetTempPath(), name)), setting, null);

            setting.name_check = true;
            // Each pattern kind matches regardless of case: suffix, contains, prefix and an exact
            // name ("Exact.tmp" against "exact.tmp").
            foreach (string name in new[] { "movie.PART", "x.crdownload", "~$doc.docx", "Exact.tmp" })
            {
                Assert.IsTrue(is_down(name), name);
            }
            // The patterns are anchored. "*.part" needs the name to end there, "exact.tmp" must be
            // the whole name, "~$*" must begin the name, and "*crdown*" needs the whole inner
            // string.
            foreach (string name in new[] { "movie.part.txt", "exact.tmp.bak", "a$~.txt", "crdow.txt" })
            {
                Assert.IsFalse(is_down(name), name);
            }
            // With name_check off, even an exact suffix match is not flagged.
            setting.name_check = false;
            Assert.IsFalse(is_down("movie.part"));
        }
    }
}
