/*
 * Registered controls are held in the static setting_list, and every save, update or load walks
 * that list in registration order. save_proc writes any header lines followed by one block per
 * control. update_proc reads the existing file, swaps each control's block in place and appends
 * new ones, so blocks of controls not registered now are kept. Both pass the lines to write_file,
 * which writes a temporary file and then has it replace the target. load_proc groups the file into
 * blocks by key, applies them with value=False blocks last, and keeps going past bad lines or
 * values, collecting them in err_msg.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace JALSAZO_Common
{
	/// <summary>
	/// 画面の設定値の保存と読み込み。set_control_settingで登録したコントロールを、
	/// 1コントロール1ブロックのテキストで保存する。
	///   [フォーム名.コントロール名]
	///   caption=表示名
	///   value=値              （チェック状態、テキスト、数値、選択項目）
	///   item=項目             （リストボックス、項目ごと）
	///   row=チェック\t列0\t列1…（リストビュー、行ごと）
	/// 値のタブ・改行・\は \t \n \r \\ と書く。
	/// </summary>
	public class common_save
	{
        // 直近の保存・読み込みでのエラー内容
        public static string err_msg = string.Empty;

        private class setting_item
        {
            public Control control;
            public string caption;
        }
        /// <summary>
        /// Static and shared by every form. Entries stay until Clear, and registering the same
        /// control twice produces two identical blocks on save.
        /// </summary>
        private static List<setting_item> setting_list = new List<setting_item>();

        //========================================================
        // 登録内容のクリア
        //========================================================
        public static void Clear()
        {
            setting_list.Clear();
        }

        public static void set_control_setting(RadioButton control, string caption = null)
        {
            add(control, caption ?? control.Text);
        }

        public static void set_control_setting(CheckBox control, string caption = null)
        {
            // With a caption, the checkbox's own text is appended: caption "Log " and text "On"
            // store "Log On".
            add(control, caption == null ? control.Text : caption + control.Text);
        }

        public static void set_control_setting(TextBox control, string caption = null)
        {
            add(control, caption);
        }

        public static void set_control_setting(NumericUpDown control, string caption = null)
        {
            add(control, caption);
        }

        public static void set_control_setting(ListBox control, string caption = null)
        {
            add(control, caption);
        }

        public static void set_control_setting(ComboBox control, string caption = null)
        {
            add(control, caption);
        }

        public static void set_control_setting(ListView control, string caption = null, string column_caption = null, List<int> not_conf_sub_item_indexes = null)
        {
            add(control, caption);
        }

        /// <summary>
        /// Only the control reference is kept. Its key is computed through FindForm at each save or
        /// load, so a control may be registered before it is placed on its form.
        /// </summary>
        private static void add(Control control, string caption)
        {
            setting_list.Add(new setting_item() { control = control, caption = caption });
        }

        //========================================================
        // 登録したコントロールで設定ファイルを作り直す
        //========================================================
        public static bool save_proc(string conf_file, Encoding encode, string temporary_dir, bool backup_flg, List<string> header)
        {
            err_msg = string.Empty;
            List<string> lines = new List<string>();
            if (null != header)
            {
                lines.AddRange(header);
            }
            foreach (setting_item item in setting_list)
            {
                lines.AddRange(make_block(item));
            }
            return write_file(conf_file, encode, temporary_dir, backup_flg, lines);
        }

        //========================================================
        // 設定ファイルのうち、登録したコントロールのブロックだけを書き換える
        //========================================================
        public static bool update_proc(string conf_file, Encoding encode, string temporary_dir, bool backup_flg)
        {
            err_msg = string.Empty;
            List<string> lines = new List<string>();
            try
            {
                // A missing file is not an error: the line list starts empty and every block is
                // appended.
                if (File.Exists(conf_file))
                {
                    lines.AddRange(File.ReadAllLines(conf_file, encode));
                }
            }
            catch (Exception ex)
            {
                err_msg = "「" + conf_file + "」を読み込めませんでした。" + ex.Message;
                return false;
            }
            foreach (setting_item item in setting_list)
            {
                string head = "[" + key(item.control) + "]";
                // A header is matched against whole lines, and only the first occurrence of a key
                // is replaced.
                int start = lines.IndexOf(head);
                List<string> block = make_block(item);
                if (-1 == start)
                {
                    lines.AddRange(block);
                }
                else
                {
                    int end = start + 1;
                    // A block ends at the next line starting with "[", or at the end of the file.
                    // Data lines always start with a name and "=", so only headers can start with
                    // "[". Example: for the lines "[F.a]", "value=1", "[F.b]" with start 0, end is
                    // 2, so two lines are replaced by the new block.
                    while (end < lines.Count && !lines[end].StartsWith("["))
                    {
                        end++;
                    }
                    lines.RemoveRange(start, end - start);
                    lines.InsertRange(start, block);
                }
            }
            return write_file(conf_file, encode, temporary_dir, backup_flg, lines);
        }

        //========================================================
        // 設定ファイルを読み込み、登録したコントロールへ設定する
        // （ファイルがない・読めない場合はfalse。読めない値は初期値のまま、err_msgに記録）
        //========================================================
        public static bool load_proc(string conf_file, Encoding encode)
        {
            err_msg = string.Empty;
            string[] lines;
            try
            {
                lines = File.ReadAllLines(conf_file, encode);
            }
            catch (Exception ex)
            {
                err_msg = "設定ファイル「" + conf_file + "」を読み込めませんでした。初期値で動作します。（" + ex.Message + "）";
                return false;
            }

            Dictionary<string, List<string>> blocks = new Dictionary<string, List<string>>();
            List<string> block = null;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                // A header must both start with "[" and end with "]". A repeated key keeps only
                // its last block, because the dictionary entry is overwritten.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    block = new List<string>();
                    blocks[line.Substring(1, line.Length - 2)] = block;
                }
                else if (null != block && -1 != line.IndexOf('='))
                {
                    block.Add(line);
                }
                else if (line.Length > 0)
                {
                    // Empty lines are skipped. Any other line that fits neither form, including a
                    // name=value line before the first header, is reported by its 1-based line
                    // number.
                    err_msg += (i + 1) + "行目が読めません。";
                }
            }

            // オフにする値は後から設定する（「1つはオン」を保つチェックボックス等が、
            // 途中ですべてオフになって別の項目をオンにしないように）
            List<setting_item> order = new List<setting_item>();
            // Example: radio buttons registered as B then A, with A saved True and B saved False,
            // are applied as A then B.
            order.AddRange(setting_list.FindAll(item => !off_value(blocks, item)));
            order.AddRange(setting_list.FindAll(item => off_value(blocks, item)));
            foreach (setting_item item in order)
            {
                List<string> values;
                if (blocks.TryGetValue(key(item.control), out values))
                {
                    try
                    {
                        // An exception while setting one control is recorded and the loop moves
                        // on, so a bad value affects only that control.
                        set_value(item.control, values);
                    }
                    catch
                    {
                        err_msg += "「" + key(item.control) + "」の値が読めません。";
                    }
                }
            }
            if (err_msg != string.Empty)
            {
                err_msg = "設定ファイル「" + conf_file + "」の一部が壊れています。その項目は初期値のままです。" + err_msg;
            }
            // true means only that the file could be read; any partial errors are in err_msg.
            return true;
        }

        private static bool off_value(Dictionary<string, List<string>> blocks, setting_item item)
        {
            List<string> values;
            // Matches the exact text written by make_block, where bool.ToString gives "True" or
            // "False".
            return blocks.TryGetValue(key(item.control), out values) && values.Contains("value=False");
        }

        // フォームの種類とコントロール名（フォームが違えば同じ名前でも別の設定）
        private static string key(Control control)
        {
            Form form = control.FindForm();
            // A control that is not on any form gets a key of "." followed by its name.
            return (null == form ? string.Empty : form.GetType().Name) + "." + control.Name;
        }

        private static List<string> make_block(setting_item item)
        {
            List<string> block = new List<string>();
            Control c = item.control;
            block.Add("[" + key(c) + "]");
            if (!string.IsNullOrEmpty(item.caption))
            {
                block.Add("caption=" + escape(item.caption));
            }
            if (c is CheckBox)
            {
                block.Add("value=" + ((CheckBox)c).Checked.ToString());
            }
            else if (c is RadioButton)
            {
                block.Add("value=" + ((RadioButton)c).Checked.ToString());
            }
            else if (c is NumericUpDown)
            {
                // The invariant culture keeps "." as the decimal point whatever the locale,
                // matching the parse in set_value.
                block.Add("value=" + ((NumericUpDown)c).Value.ToString(CultureInfo.InvariantCulture));
            }
            else if (c is ComboBox)
            {
                ComboBox combo = (ComboBox)c;
                // With nothing selected an empty value is stored. On load, set_value finds it only
                // if the list has an empty item; otherwise it throws and the control is reported
                // as unreadable.
                block.Add("value=" + escape(null == combo.SelectedItem ? string.Empty : combo.SelectedItem.ToString()));
            }
            else if (c is ListBox)
            {
                foreach (object obj in ((ListBox)c).Items)
                {
                    block.Add("item=" + escape(obj.ToString()));
                }
            }
            else if (c is ListView)
            {
                foreach (ListViewItem row in ((ListView)c).Items)
                {
                    // SubItems includes the item's own text as its first entry, so a row line is
                    // the checked flag followed by every column. Tabs inside texts are escaped, so
                    // the tab is a safe separator. Example: a checked row with texts a and b is
                    // written as row=True, tab, a, tab, b.
                    string line = "row=" + row.Checked.ToString();
                    foreach (ListViewItem.ListViewSubItem sub in row.SubItems)
                    {
                        line += "\t" + escape(sub.Text);
                    }
                    block.Add(line);
                }
            }
            else
            {
                // TextBox and any other control type not matched above are stored through Text.
                block.Add("value=" + escape(c.Text));
            }
            return block;
        }

        private static void set_value(Control c, List<string> values)
        {
            string value = null;
            List<string> items = new List<string>();
            foreach (string line in values)
            {
                // The line is split at the first "=", so an "=" inside a value is kept. A later
                // value line overrides an earlier one, and caption lines are ignored.
                int i = line.IndexOf('=');
                string name = line.Substring(0, i);
                string data = line.Substring(i + 1);
                if (name == "value")
                {
                    value = data;
                }
                else if (name == "item" || name == "row")
                {
                    items.Add(data);
                }
            }

            if (c is ListBox)
            {
                ListBox list = (ListBox)c;
                list.Items.Clear();
                foreach (string item in items)
                {
                    list.Items.Add(unescape(item));
                }
            }
            else if (c is ListView)
            {
                // All rows are built before the view is cleared, so a bool.Parse failure leaves
                // the current rows untouched.
                List<ListViewItem> rows = new List<ListViewItem>();
                foreach (string item in items)
                {
                    string[] cols = item.Split('\t');
                    List<string> texts = new List<string>();
                    for (int i = 1; i < cols.Length; i++)
                    {
                        texts.Add(unescape(cols[i]));
                    }
                    ListViewItem row = new ListViewItem(texts.ToArray());
                    row.Checked = bool.Parse(cols[0]);
                    rows.Add(row);
                }
                ListView view = (ListView)c;
                view.Items.Clear();
                view.Items.AddRange(rows.ToArray());
            }
            else if (null == value)
            {
                return;
            }
            else if (c is CheckBox)
            {
                ((CheckBox)c).Checked = bool.Parse(value);
            }
            else if (c is RadioButton)
            {
                ((RadioButton)c).Checked = bool.Parse(value);
            }
            else if (c is NumericUpDown)
            {
                NumericUpDown num = (NumericUpDown)c;
                // Out-of-range numbers are clamped rather than rejected: a saved 150 with Maximum
                // 100 becomes 100. A value that cannot be parsed throws and is reported by
                // load_proc.
                num.Value = Math.Min(num.Maximum, Math.Max(num.Minimum, decimal.Parse(value, CultureInfo.InvariantCulture)));
            }
            else if (c is ComboBox)
            {
                ComboBox combo = (ComboBox)c;
                int index = combo.Items.IndexOf(unescape(value));
                if (-1 == index)
                {
                    // The exception reaches the catch in load_proc, which records this control as
                    // unreadable and leaves its selection unchanged.
                    throw new FormatException(value);
                }
                combo.SelectedIndex = index;
            }
            else
            {
                c.Text = unescape(value);
            }
        }

        // 一時ファイルへ書いてから置き換える
        private static bool write_file(string conf_file, Encoding encode, string temporary_dir, bool backup_flg, List<string> lines)
        {
            try
            {
                // Without a temporary directory, the temporary file is placed beside the target.
                // CreateDirectory does nothing if the folder already exists.
                string dir = string.IsNullOrEmpty(temporary_dir) ? Path.GetDirectoryName(Path.GetFullPath(conf_file)) : temporary_dir;
                Directory.CreateDirectory(dir);
                string tmp = Path.Combine(dir, Path.GetFileName(conf_file) + common.temp_extension);
                File.WriteAllLines(tmp, lines.ToArray(), encode);
                bool wait_flg = false;
                // The replacement is left to file_rename together with backup_flg. A false result
                // gets its own message, while exceptions from any step land in the catch below.
                if (!common_file.file_rename(tmp, conf_file, backup_flg, ref wait_flg))
                {
                    err_msg = "「" + conf_file + "」を置き換えられませんでした。";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                err_msg = "「" + conf_file + "」を書き込めませんでした。" + ex.Message;
                return false;
            }
        }

        private static string escape(string str)
        {
            // Backslashes are doubled first, so the backslashes added for tab and line breaks are
            // not doubled again. Example: a, tab, b, backslash is written as the six characters
            // a\tb\\.
            return str.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string unescape(string str)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                // After a backslash, t, r and n become control characters, and any other
                // character, including a second backslash, is taken literally. A backslash in last
                // position is kept as it is.
                if (str[i] == '\\' && i + 1 < str.Length)
                {
                    i++;
                    sb.Append(str[i] == 't' ? '\t' : str[i] == 'r' ? '\r' : str[i] == 'n' ? '\n' : str[i]);
                }
                else
                {
                    sb.Append(str[i]);
                }
            }
            return sb.ToString();
        }
	}
}
