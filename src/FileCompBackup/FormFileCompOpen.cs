/*
 * Shows two text files side by side in a list view, one row per aligned line pair, colored by
 * whether the line was added, deleted, changed or equal. comp_disp reads both files through
 * read_lines, which can detect the encoding and hands it back by ref. It then turns the index
 * pairs from line_diff into list rows and a summary label. line_diff finds a longest common
 * subsequence of lines, and flush_rows pairs up the unmatched runs between matches. The form is
 * hidden rather than closed, so one instance keeps the paths that add_disp_path and the buttons
 * fill in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using JALSAZO_Common;

namespace FileCompBackup
{
    /// <summary>
    /// テキストファイル比較画面（2つのファイルを行単位で比較し、左右に並べて表示）
    /// </summary>
    public partial class FormFileCompOpen : Form
    {
        /// <summary>
        /// Holds the designer title so comp_disp can rebuild the caption from it each time, instead
        /// of appending paths to a caption that already has them.
        /// </summary>
        private string title_name = string.Empty;

        public FormFileCompOpen()
        {
            InitializeComponent();
            title_name = this.Text;
        }

        //====================================================
        // 比較して表示（encodeがnullなら自動判別、diff_only_flg：差分の行のみ表示）
        //====================================================
        public void comp_disp(string path1, Encoding encode1, string path2, Encoding encode2, bool diff_only_flg)
        {
            // Showing first lets the hidden instance kept by FormClosing be reused; Activate
            // brings it to the front in either case.
            if (!this.Visible)
            {
                this.Show();
            }
            this.Activate();

            textBox1.Text = path1;
            textBox2.Text = path2;
            // Old rows, summary and caption are cleared before reading, so a failed read leaves an
            // empty view rather than the previous comparison.
            listView1.Items.Clear();
            label3.Text = string.Empty;
            this.Text = title_name;

            string[] lines1 = read_lines(path1, ref encode1);
            // File 2 is read only when file 1 succeeded, so at most one error message appears; a
            // null from either read ends the method with the cleared view.
            string[] lines2 = (null == lines1) ? null : read_lines(path2, ref encode2);
            if (null == lines2)
            {
                return;
            }

            int add_count = 0, del_count = 0, chg_count = 0;
            listView1.BeginUpdate();
            // Each row is {index in file 1, index in file 2}, with -1 where that side has no line.
            // Example: a = {A,B,C} and b = {A,X,C} give {0,0},{1,1},{2,2}; only the middle row's
            // texts differ, so it is marked as a change.
            foreach (int[] row in line_diff(lines1, lines2))
            {
                string mark = string.Empty;
                Color color = listView1.BackColor;
                if (row[0] < 0)
                {
                    mark = "追加";
                    color = Color.PaleGreen;
                    add_count++;
                }
                else if (row[1] < 0)
                {
                    mark = "削除";
                    color = Color.LightPink;
                    del_count++;
                }
                else if (lines1[row[0]] != lines2[row[1]])
                {
                    mark = "変更";
                    color = Color.Khaki;
                    chg_count++;
                }
                else if (diff_only_flg)
                {
                    continue;
                }
                // Line numbers are shown 1-based, and the side without a line gets blank cells.
                ListViewItem item = new ListViewItem(new string[] {
                    mark,
                    row[0] < 0 ? string.Empty : (row[0] + 1).ToString(),
                    row[0] < 0 ? string.Empty : lines1[row[0]],
                    row[1] < 0 ? string.Empty : (row[1] + 1).ToString(),
                    row[1] < 0 ? string.Empty : lines2[row[1]] });
                item.BackColor = color;
                listView1.Items.Add(item);
            }
            listView1.EndUpdate();

            // By now encode1 and encode2 hold the encodings read_lines actually used, detected or
            // given, so the summary shows real encodings.
            string encode_str = "（" + encode1.WebName + " / " + encode2.WebName + "）";
            if (0 == add_count + del_count + chg_count)
            {
                label3.Text = "同じ内容です。" + encode_str;
            }
            else
            {
                label3.Text = string.Format("追加 {0}行、削除 {1}行、変更 {2}行", add_count, del_count, chg_count) + encode_str;
            }
            this.Text = title_name + " - " + path1 + " ⇔ " + path2;
        }

        //====================================================
        // パスを空いている最初の欄へ設定（空きがなければファイル2）
        //====================================================
        public void add_disp_path(string path)
        {
            // Fills file 1 only while it is empty, so the second call goes to file 2 and every
            // later call overwrites file 2.
            if (textBox1.Text == string.Empty)
            {
                textBox1.Text = path;
            }
            else
            {
                textBox2.Text = path;
            }
            if (!this.Visible)
            {
                this.Show();
            }
            this.Activate();
        }

        //====================================================
        // ファイルを行単位で読み込む（読めなければメッセージを出してnull）
        //====================================================
        private static string[] read_lines(string path, ref Encoding encode)
        {
            // Each failure shows its own message and returns null, which comp_disp treats as a
            // signal to stop.
            if (!File.Exists(path))
            {
                MessageBox.Show("「" + path + "」が見つかりません。", "比較実行エラー", MessageBoxButtons.OK);
                return null;
            }
            if (!common_file.IsTextFile(path))
            {
                MessageBox.Show("「" + path + "」はテキストファイルではありません。", "比較実行エラー", MessageBoxButtons.OK);
                return null;
            }
            try
            {
                // Detection runs only for a null encoding, and its result is written back through
                // ref for the caller to display.
                if (null == encode)
                {
                    // 判別できなければ既定のエンコード
                    encode = common_encode.get_file_encode(path) ?? common_encode.default_encode;
                }
                // Any exception from detection or reading is reported with its message below
                // instead of propagating.
                return File.ReadAllLines(path, encode);
            }
            catch (Exception ex)
            {
                MessageBox.Show("「" + path + "」を読み込めません。" + ex.Message, "比較実行エラー", MessageBoxButtons.OK);
                return null;
            }
        }

        //====================================================
        // 行単位の差分（最長共通部分列）
        // 戻り値：{ファイル1の行, ファイル2の行}の並び（-1はその側に行なし）
        // 一致しない行の並びは、削除と追加を組にして変更とする
        //====================================================
        internal static List<int[]> line_diff(string[] a, string[] b)
        {
            List<int[]> rows = new List<int[]>();
            // 先頭・末尾の一致部分は表を作らずに済ませる
            int start = 0;
            // An equal prefix and suffix are emitted as direct pairs, so the table only has to
            // cover the differing middle.
            while (start < a.Length && start < b.Length && a[start] == b[start])
            {
                start++;
            }
            int end_a = a.Length, end_b = b.Length;
            // end_a and end_b move back together, so the suffix has the same length in both
            // arrays; the loop at the end relies on that.
            while (end_a > start && end_b > start && a[end_a - 1] == b[end_b - 1])
            {
                end_a--;
                end_b--;
            }
            int n = end_a - start, m = end_b - start;
            // lcs[i, j] is the common-subsequence length of the middle of a from i and the middle
            // of b from j. Row n and column m stay 0 as the empty-suffix base. The table takes
            // (n+1)*(m+1) ints.
            int[,] lcs = new int[n + 1, m + 1];
            for (int i = n - 1; i >= 0; i--)
            {
                for (int j = m - 1; j >= 0; j--)
                {
                    lcs[i, j] = (a[start + i] == b[start + j]) ? lcs[i + 1, j + 1] + 1 : Math.Max(lcs[i + 1, j], lcs[i, j + 1]);
                }
            }

            for (int k = 0; k < start; k++)
            {
                rows.Add(new int[] { k, k });
            }
            List<int> del = new List<int>();
            List<int> ins = new List<int>();
            int x = 0, y = 0;
            // Walks forward through the middle. On a match, pending deletions and insertions are
            // flushed first, so they land before the matched row.
            while (x < n || y < m)
            {
                if (x < n && y < m && a[start + x] == b[start + y])
                {
                    flush_rows(rows, del, ins);
                    rows.Add(new int[] { start + x++, start + y++ });
                }
                else if (y >= m || (x < n && lcs[x + 1, y] >= lcs[x, y + 1]))
                {
                    del.Add(start + x++);
                }
                else
                {
                    ins.Add(start + y++);
                }
            }
            // Flushes the run left over after the last match.
            flush_rows(rows, del, ins);
            // a.Length - end_a equals b.Length - end_b, so this emits the equal suffix pairs in
            // order.
            for (int k = 0; k < a.Length - end_a; k++)
            {
                rows.Add(new int[] { end_a + k, end_b + k });
            }
            return rows;
        }

        /// <summary>
        /// Pairs the k-th deleted line with the k-th inserted line, and the longer list's extra
        /// entries get -1 on the other side. Example: del {3,4} and ins {3} give {3,3} and {4,-1}.
        /// Both lists are then cleared for the next run.
        /// </summary>
        private static void flush_rows(List<int[]> rows, List<int> del, List<int> ins)
        {
            for (int k = 0; k < Math.Max(del.Count, ins.Count); k++)
            {
                rows.Add(new int[] { k < del.Count ? del[k] : -1, k < ins.Count ? ins[k] : -1 });
            }
            del.Clear();
            ins.Clear();
        }

        //----------
        // 参照ボタン
        //----------
        private void button1_Click(object sender, EventArgs e)
        {
            common_dialog.file_reference(textBox1, Form1.root_path);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            common_dialog.file_reference(textBox2, Form1.root_path);
        }

        //----------
        // 比較ボタン
        //----------
        private void button3_Click(object sender, EventArgs e)
        {
            // Null encodings make read_lines detect each file's encoding; diff-only is off, so
            // every line is shown.
            comp_disp(textBox1.Text, null, textBox2.Text, null, false);
        }

        //----------
        // 行の列幅を画面の幅に合わせる
        //----------
        private void FormFileCompOpen_Resize(object sender, EventArgs e)
        {
            // The fixed columns keep their widths, and the two text columns split the rest evenly,
            // each at least 50. Example: client width 800 with fixed columns 60, 50 and 50 gives
            // 320 each.
            int width = (listView1.ClientSize.Width - columnHeader1.Width - columnHeader2.Width - columnHeader4.Width) / 2;
            columnHeader3.Width = Math.Max(width, 50);
            columnHeader5.Width = Math.Max(width, 50);
        }

        //----------
        // 閉じるときは隠すだけ（Form1から再表示する）
        //----------
        private void FormFileCompOpen_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close becomes a hide; other reasons, such as application shutdown, close
            // the form normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
