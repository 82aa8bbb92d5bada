/*
 * Holds small shared helpers: a thread sleep, case-insensitive name matching against wildcard
 * patterns, path comparison, file and folder pickers that write into a TextBox, and process
 * priority selection. It also covers encoding lookup by combo index, combo filling, and a message
 * box whose button captions can be replaced. Every helper is static except the message box, whose
 * ButtonText captions are set on an instance before Show is called.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace JALSAZO_Common
{
	public partial class common
	{
        //========================================================
        // 指定ミリ秒待つ（ワーカースレッド用）
        //========================================================
        public static void Delay(int ms)
        {
            // Blocks the calling thread; on the UI thread the window would freeze for that time.
            System.Threading.Thread.Sleep(ms);
        }

        //========================================================
        // 名前とワイルドカード指定の照合（大文字小文字は区別しない。「*XYZ*」は XYZ を含むもの、
        // 他は file_wild_match）
        //========================================================
        public static bool wild_name_match(string name, string wild_name)
        {
            // Both sides are lowercased invariantly, which makes the match case-insensitive,
            // including inside file_wild_match.
            string low = name.ToLowerInvariant();
            string wild = wild_name.ToLowerInvariant();
            // A pattern that starts and ends with wild_card with something between becomes a
            // substring search. Example: *tmp* matches Setup.TMP.part. The length must exceed 2,
            // so a pattern of just two wildcards goes to file_wild_match.
            if (2 < wild.Length && wild.StartsWith(wild_card) && wild.EndsWith(wild_card))
            {
                return low.Contains(wild.Substring(1, wild.Length - 2));
            }
            return file_wild_match(low, wild);
        }
	}

	public class common_path
	{
        //========================================================
        // パスの同一判定（絶対パス化、末尾の区切り無視、大文字小文字無視）
        //========================================================
        public static bool path_equals(string path1, string path2)
        {
            // Two null-or-empty paths are equal, one empty and one not are different, and neither
            // case reaches GetFullPath.
            if (string.IsNullOrEmpty(path1) || string.IsNullOrEmpty(path2))
            {
                return string.IsNullOrEmpty(path1) && string.IsNullOrEmpty(path2);
            }
            // Comparison is ordinal and ignores case. Example: C:\Data\ and c:\data are equal.
            return string.Equals(normalize(path1), normalize(path2), StringComparison.OrdinalIgnoreCase);
        }

        private static string normalize(string path)
        {
            // Relative paths resolve against the current directory, so the same relative string
            // can compare differently after that directory changes.
            string full = Path.GetFullPath(path);
            string root = Path.GetPathRoot(full);
            // ルート自体（"/" や "C:\"）は区切りを残す
            return full.Length > root.Length ? full.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) : full;
        }
	}

	public class common_dialog
	{
        //========================================================
        // フォルダを選択してテキストボックスへ設定
        //========================================================
        public static void dir_reference_to_TextBox(TextBox text_box, string root_path)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // Starts at the folder already typed if it exists, else at root_path; Cancel
                // leaves the text unchanged.
                dialog.SelectedPath = Directory.Exists(text_box.Text) ? text_box.Text : root_path;
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    text_box.Text = dialog.SelectedPath;
                }
            }
        }

        //========================================================
        // ファイルを選択してテキストボックスへ設定
        //========================================================
        public static void file_reference(TextBox text_box, string root_path)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                string dir = string.Empty;
                // An empty or invalid path makes GetFullPath throw. The catch keeps dir empty,
                // Directory.Exists on it is false, and the dialog starts at root_path.
                try
                {
                    dir = Path.GetDirectoryName(Path.GetFullPath(text_box.Text));
                }
                catch
                {
                }
                dialog.InitialDirectory = Directory.Exists(dir) ? dir : root_path;
                // Allows a file name that does not exist yet to be returned.
                dialog.CheckFileExists = false;
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    text_box.Text = dialog.FileName;
                }
            }
        }
	}

	public class common_priority
	{
        // 表示文字列と優先度（並びは同じ）
        private static readonly string[] priority_str = new string[] { "リアルタイム", "高", "通常以上", "通常", "通常以下", "低" };
        /// <summary>
        /// Shares indices with priority_str; priority_str_set and priority_change translate between
        /// the two by position.
        /// </summary>
        private static readonly ProcessPriorityClass[] priority_class = new ProcessPriorityClass[] {
            ProcessPriorityClass.RealTime, ProcessPriorityClass.High, ProcessPriorityClass.AboveNormal,
            ProcessPriorityClass.Normal, ProcessPriorityClass.BelowNormal, ProcessPriorityClass.Idle };

        //========================================================
        // 優先度の文字列をコンボボックスへ設定（現在の優先度を選択）
        //========================================================
        public static void priority_str_set(ComboBox combo)
        {
            combo.Items.Clear();
            combo.Items.AddRange(priority_str);
            // Index 3 is 通常 (Normal), kept if reading the current priority throws.
            int index = 3;
            try
            {
                // A priority missing from the table gives -1, which is clamped to 0 so
                // SelectedIndex stays valid.
                index = Math.Max(0, Array.IndexOf(priority_class, Process.GetCurrentProcess().PriorityClass));
            }
            catch
            {
            }
            combo.SelectedIndex = index;
        }

        //========================================================
        // プロセスの優先度を変更
        //========================================================
        public static bool priority_change(string str, bool disp_flg)
        {
            // An unknown string gives -1, and priority_class[-1] throws inside the try, so it is
            // reported like a refused change and returns false.
            int index = Array.IndexOf(priority_str, str);
            try
            {
                Process.GetCurrentProcess().PriorityClass = priority_class[index];
                common_log.log_output(3, DateTime.Now.ToString() + "【優先度変更】" + str);
                return true;
            }
            catch (Exception ex)
            {
                // disp_flg chooses between a message box and a silent false.
                if (disp_flg)
                {
                    MessageBox.Show("優先度「" + str + "」に変更できませんでした。" + ex.Message, "優先度変更エラー", MessageBoxButtons.OK);
                }
                return false;
            }
        }
	}

	public partial class common_encode
	{
        // 設定ファイル等の既定エンコード（リストの先頭、Default）
        public static Encoding default_encode
        {
            // Needs encode_code_list to have at least one entry.
            get { return encode_code_list[0]; }
        }

        //========================================================
        // エンコード名をコンボボックスへ設定
        //========================================================
        public static void set_encode_str_for_comboBox(ComboBox combo, int index)
        {
            combo.Items.Clear();
            combo.Items.AddRange(encode_str_list.ToArray());
            // index must lie within the list or be -1, or SelectedIndex throws.
            combo.SelectedIndex = index;
        }

        //========================================================
        // コンボボックスの位置からエンコードを取得（範囲外は既定）
        //========================================================
        public static Encoding get_encode(int index)
        {
            // Out-of-range indices, such as -1 from a combo with nothing selected, fall back to
            // the first entry instead of throwing.
            if (index < 0 || encode_code_list.Count <= index)
            {
                return encode_code_list[0];
            }
            return encode_code_list[index];
        }
	}

	public partial class common_form
	{
        //========================================================
        // コンボボックスへ項目追加と選択
        //========================================================
        public static void combo_add(ComboBox combo, string[] items, string select_str, bool clear_flg)
        {
            // With clear_flg false the items are appended after the existing ones, so repeated
            // calls can add duplicates.
            if (clear_flg)
            {
                combo.Items.Clear();
            }
            combo.Items.AddRange(items);
            combo.SelectedItem = select_str;
        }

        //========================================================
        // ボタンの文字を変更できるメッセージボックス
        //========================================================
        public class ButtonTextCustomizableMessageBox
        {
            /// <summary>
            /// Captions default to the standard Japanese button texts; change the fields on
            /// ButtonText before calling Show.
            /// </summary>
            public class Button_Text
            {
                public string OK = "OK";
                public string Yes = "はい";
                public string No = "いいえ";
                public string Cancel = "キャンセル";
            }
            public Button_Text ButtonText = new Button_Text();

            public DialogResult Show(string text, string caption, MessageBoxButtons buttons)
            {
                // A new form is built on each call and disposed when Show returns.
                using (Form form = new Form())
                {
                    form.Text = caption;
                    form.FormBorderStyle = FormBorderStyle.FixedDialog;
                    form.StartPosition = FormStartPosition.CenterScreen;
                    form.MinimizeBox = false;
                    form.MaximizeBox = false;
                    form.AutoSize = true;
                    // AutoSize with GrowAndShrink fits the form to the label and buttons. The
                    // label wraps at 600 pixels wide and grows in height as needed, since height 0
                    // in MaximumSize means no limit.
                    form.AutoSizeMode = AutoSizeMode.GrowAndShrink;

                    TableLayoutPanel table = new TableLayoutPanel() { AutoSize = true, ColumnCount = 1, Padding = new Padding(10) };
                    table.Controls.Add(new Label() { Text = text, AutoSize = true, MaximumSize = new System.Drawing.Size(600, 0) });
                    FlowLayoutPanel panel = new FlowLayoutPanel() { AutoSize = true, Anchor = AnchorStyles.Right };
                    table.Controls.Add(panel);
                    form.Controls.Add(table);

                    List<KeyValuePair<string, DialogResult>> list = new List<KeyValuePair<string, DialogResult>>();
                    // Button sets other than OKCancel, YesNo and YesNoCancel fall back to a single
                    // OK.
                    switch (buttons)
                    {
                        case MessageBoxButtons.OKCancel:
                            list.Add(new KeyValuePair<string, DialogResult>(ButtonText.OK, DialogResult.OK));
                            list.Add(new KeyValuePair<string, DialogResult>(ButtonText.Cancel, DialogResult.Cancel));
                            break;
                        case MessageBoxButtons.YesNo:
                            list.Add(new KeyValuePair<string, DialogResult>(ButtonText.Yes, DialogResult.Yes));
                            list.Add(new KeyValuePair<string, DialogResult>(ButtonText.No, DialogResult.No));
                            break;
                        case MessageBoxButtons.YesNoCancel:
                            list.Add(new KeyValuePair<string, DialogResult>(ButtonText.Yes, DialogResult.Yes));
                            list.Add(new KeyValuePair<string, DialogResult>(ButtonText.No, DialogResult.No));
                            list.Add(new KeyValuePair<string, DialogResult>(ButtonText.Cancel, DialogResult.Cancel));
                            break;
                        default:
                            list.Add(new KeyValuePair<string, DialogResult>(ButtonText.OK, DialogResult.OK));
                            break;
                    }
                    foreach (KeyValuePair<string, DialogResult> pair in list)
                    {
                        // A button's DialogResult makes a click close the modal form and return
                        // that value from ShowDialog.
                        Button button = new Button() { Text = pair.Key, DialogResult = pair.Value, AutoSize = true };
                        panel.Controls.Add(button);
                        // Esc triggers the Cancel button, or the only button when there is just
                        // OK; YesNo gets no cancel button.
                        if (pair.Value == DialogResult.Cancel || list.Count == 1)
                        {
                            form.CancelButton = button;
                        }
                    }
                    return form.ShowDialog();
                }
            }
        }
	}
}
