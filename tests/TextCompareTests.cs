/*
 * Tests the text comparison window. Started with two text paths, the main window opens it showing
 * their diff; started with one text path, it puts that path in the first box. comp_disp fills
 * listView1 with one row per aligned line, marked 追加, 削除 or 変更, and writes a summary to label3.
 * Other cases cover encoding detection, a forced encoding, a missing file, a binary file and
 * common_file.IsTextFile. Each row is read back as its cells joined by '|': mark, left line
 * number, left text, right line number, right text.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using JALSAZO_Common;
using NUnit.Framework;

namespace FileCompBackup.Tests
{
    [TestFixture]
    public class TextCompareTests
    {
        /// <summary>
        /// Lines are joined with CRLF and one more is added at the end, so an n-line file holds
        /// exactly n line breaks. The encoding decides whether a BOM is written: Encoding.UTF8
        /// writes one, new UTF8Encoding(false) does not.
        /// </summary>
        private static string write(string dir, string name, Encoding encode, params string[] lines)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n", encode);
            return path;
        }

        /// <summary>
        /// Empty subitems stay as empty strings, so a line present only on the left reads as
        /// 削除|2|2||.
        /// </summary>
        private static List<string> rows(FormFileCompOpen form)
        {
            List<string> list = new List<string>();
            foreach (ListViewItem item in form.listView1.Items)
            {
                List<string> cells = new List<string>();
                foreach (ListViewItem.ListViewSubItem sub in item.SubItems)
                {
                    cells.Add(sub.Text);
                }
                list.Add(string.Join("|", cells.ToArray()));
            }
            return list;
        }

        [Test]
        public void StartWithTwoTextFilesShowsDiff()
        {
            string dir = TestUtil.NewDir("tc");
            string p1 = write(dir, "a.txt", Encoding.UTF8, "one", "two");
            string p2 = write(dir, "b.txt", Encoding.UTF8, "one", "TWO");
            // Both paths are passed to Form1 as its start arguments.
            Form1 form = TestUtil.StartForm1(p1, p2);
            try
            {
                TestUtil.WaitFor(() => form.FormFileCompOpenObj.Visible, 5000, "comparison window");
                // 'one' matches, so the first row has an empty mark; 'two' and 'TWO' differ only
                // in case yet are marked 変更, so the comparison is case-sensitive.
                CollectionAssert.AreEqual(new[] { "|1|one|1|one", "変更|2|two|2|TWO" }, rows(form.FormFileCompOpenObj));
                StringAssert.Contains(p1, form.FormFileCompOpenObj.Text);
                StringAssert.Contains(p2, form.FormFileCompOpenObj.Text);

                // 閉じると隠れるだけで、「ファイルを指定して比較」で再表示できる
                form.FormFileCompOpenObj.Close();
                TestUtil.Pump(100);
                Assert.IsFalse(form.FormFileCompOpenObj.Visible || form.FormFileCompOpenObj.IsDisposed);
                form.CompDesignationToolStripMenuItem.PerformClick();
                TestUtil.Pump(100);
                Assert.IsTrue(form.FormFileCompOpenObj.Visible);
            }
            finally
            {
                // Disposed explicitly, because closing this window only hides it.
                form.FormFileCompOpenObj.Dispose();
                form.Close();
            }
        }

        [Test]
        public void OneTextFileIsPutInFirstPathBoxAndBinaryIgnored()
        {
            string dir = TestUtil.NewDir("tc");
            string bin = Path.Combine(dir, "b.bin");
            File.WriteAllBytes(bin, new byte[] { 0x4D, 0x5A, 0x90, 0x00, 0x03, 0x00 });
            string p1 = write(dir, "a.txt", Encoding.UTF8, "one");
            // The binary file comes first and is skipped, so the text file fills the first box
            // even though it was passed second.
            Form1 form = TestUtil.StartForm1(bin, p1);
            try
            {
                TestUtil.WaitFor(() => form.FormFileCompOpenObj.Visible, 5000, "comparison window");
                Assert.AreEqual(p1, form.FormFileCompOpenObj.textBox1.Text);
                Assert.AreEqual("", form.FormFileCompOpenObj.textBox2.Text);
                // With only one path no comparison runs, so the list stays empty.
                Assert.AreEqual(0, form.FormFileCompOpenObj.listView1.Items.Count);
            }
            finally
            {
                form.FormFileCompOpenObj.Dispose();
                form.Close();
            }
        }

        [Test]
        public void DiffMarksAddedRemovedChangedAndIdentical()
        {
            string dir = TestUtil.NewDir("tc");
            string p1 = write(dir, "a.txt", Encoding.UTF8, "1", "2", "3", "4", "5");
            string p2 = write(dir, "b.txt", Encoding.UTF8, "1", "3", "4x", "5", "6");
            FormFileCompOpen form = new FormFileCompOpen();
            try
            {
                form.comp_disp(p1, null, p2, null, false);
                CollectionAssert.AreEqual(new[] { "|1|1|1|1", "削除|2|2||", "|3|3|2|3", "変更|4|4|3|4x", "|5|5|4|5", "追加|||5|6" }, rows(form));
                // Marked rows get a different background from unmarked rows, and 削除 rows differ
                // from 変更 rows.
                Assert.AreNotEqual(form.listView1.Items[0].BackColor, form.listView1.Items[1].BackColor);
                Assert.AreNotEqual(form.listView1.Items[1].BackColor, form.listView1.Items[3].BackColor);
                StringAssert.StartsWith("追加 1行、削除 1行、変更 1行", form.label3.Text);

                // 2行の置き換えと末尾の削除
                string p3 = write(dir, "c.txt", Encoding.UTF8, "x", "y", "3", "4");
                form.comp_disp(p1, null, p3, null, false);
                CollectionAssert.AreEqual(new[] { "変更|1|1|1|x", "変更|2|2|2|y", "|3|3|3|3", "|4|4|4|4", "削除|5|5||" }, rows(form));

                // A file compared with itself still lists all five lines, each one unmarked.
                form.comp_disp(p1, null, p1, null, false);
                Assert.AreEqual(5, form.listView1.Items.Count);
                StringAssert.StartsWith("同じ内容です。", form.label3.Text);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Test]
        public void EncodingsAreDetectedOrGivenAndMissingFileGivesMessage()
        {
            string dir = TestUtil.NewDir("tc");
            string[] text = { "日本語のテキストです。", "比較する行：漢字とかな" };
            // The same text is written as code page 932 and as UTF-8 without a BOM; with
            // detection, both read back to identical lines.
            string sjis = write(dir, "sjis.txt", Encoding.GetEncoding(932), text);
            string utf8 = write(dir, "utf8.txt", new UTF8Encoding(false), text);
            FormFileCompOpen form = new FormFileCompOpen();
            try
            {
                form.comp_disp(sjis, null, utf8, null, false);
                CollectionAssert.AreEqual(new[] { "|1|" + text[0] + "|1|" + text[0], "|2|" + text[1] + "|2|" + text[1] }, rows(form));
                StringAssert.StartsWith("同じ内容です。", form.label3.Text);
                // BOM付きUTF-8の判別結果はエンコードリストのUTF-8と一致する
                CollectionAssert.Contains(common_encode.encode_code_list, common_encode.get_file_encode(write(dir, "bom.txt", Encoding.UTF8, text)));

                // 指定したエンコードで読む（Shift_JISをUTF-8として読めば一致しない）
                form.comp_disp(sjis, Encoding.UTF8, utf8, null, false);
                // Reading the Shift_JIS file as UTF-8 makes both lines differ, counted as two
                // changes with no additions or removals.
                StringAssert.StartsWith("追加 0行、削除 0行、変更 2行", form.label3.Text);

                // The missing file brings up a message box; the closer answers it and records its
                // text, which names the file.
                using (ModalCloser closer = new ModalCloser())
                {
                    form.comp_disp(sjis, null, Path.Combine(dir, "none.txt"), null, false);
                    TestUtil.Pump(200);
                    StringAssert.Contains("none.txt", closer.AllText);
                }
                // A failed read clears the list rather than keeping the earlier result.
                Assert.AreEqual(0, form.listView1.Items.Count);

                // バイナリは比較しない（同じ形のメッセージを出し、結果を消す）
                string bin = Path.Combine(dir, "b.bin");
                File.WriteAllBytes(bin, new byte[] { 0x41, 0x00, 0x42 });
                // A successful comparison fills the list first, so the check below shows that the
                // binary case clears it.
                form.comp_disp(sjis, null, utf8, null, false);
                using (ModalCloser closer = new ModalCloser())
                {
                    form.comp_disp(sjis, null, bin, null, false);
                    TestUtil.Pump(200);
                    // The message quotes the full path in 「」 brackets.
                    StringAssert.Contains("「" + bin + "」", closer.AllText);
                }
                Assert.AreEqual(0, form.listView1.Items.Count);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Test]
        public void IsTextFileAcceptsTextAndBomUtf16AndRejectsBinary()
        {
            string dir = TestUtil.NewDir("tc");
            // Shift_JIS text and UTF-16 with a BOM are accepted; the binary file and a missing
            // path both return false without throwing.
            Assert.IsTrue(common_file.IsTextFile(write(dir, "s.txt", Encoding.GetEncoding(932), "日本語")));
            Assert.IsTrue(common_file.IsTextFile(write(dir, "u.txt", Encoding.Unicode, "abc")));
            string bin = Path.Combine(dir, "b.bin");
            File.WriteAllBytes(bin, new byte[] { 0x41, 0x42, 0x00, 0x43 });
            Assert.IsFalse(common_file.IsTextFile(bin));
            Assert.IsFalse(common_file.IsTextFile(Path.Combine(dir, "none.txt")));
        }
    }
}
