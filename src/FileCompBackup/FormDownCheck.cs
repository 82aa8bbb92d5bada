using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALSAZO_Common;

namespace FileCompBackup
{
    /// <summary>
    /// ダウンロード中判定の設定画面（設定画面の「ダウンロード中のファイルを除外する」から開く）。
    /// checkBox1：サイズ変化で判定、checkBox2：ファイル名で判定、listBox1：ダウンロード中のファイル名
    /// </summary>
    public partial class FormDownCheck : Form
    {
        // 実行開始時に記録したファイルサイズ（パス→サイズ。サイズ判定なしの場合はnull）
        internal Dictionary<string, long> file_data = null;

        // 変更を知らせる設定画面（名前の書式もその規則で確かめる）
        private Form2 setting_form;

        public FormDownCheck(Form2 setting_form)
        {
            InitializeComponent();
            this.setting_form = setting_form;
        }

        internal void clear_file_data()
        {
            file_data = null;
        }

        internal void set_file_data(List<common_download_check.FileSizeData> size_list)
        {
            Dictionary<string, long> data = null;
            if (null != size_list)
            {
                data = new Dictionary<string, long>();
                foreach (common_download_check.FileSizeData item in size_list)
                {
                    data[item.path] = item.size;
                }
            }
            file_data = data;
        }

        /// <summary>
        /// 設定画面に変更を知らせる（保存ボタンを有効にする。読み込み中は設定画面の側で無視される）
        /// </summary>
        private void setting_changed(object sender, EventArgs e)
        {
            groupBox1.Enabled = checkBox2.Checked;
            setting_form.change_flg_proc(true);
        }

        /// <summary>
        /// 追加：対象外ファイル名と同じ規則（設定画面の outside_file_check）で確かめる
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string str = textBox1.Text.Trim();
            if (!setting_form.outside_file_check(str, listBox1))
            {
                return;
            }
            listBox1.ClearSelected();
            listBox1.Items.Add(str);
            listBox1.SetSelected(listBox1.Items.Count - 1, true);
            setting_changed(sender, e);
        }

        /// <summary>
        /// 削除：選択した名前を消し、同じ位置（無ければ最後）を選択する
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            int index = listBox1.SelectedIndex;
            if (index == -1)
            {
                return;
            }
            for (int i = listBox1.SelectedIndices.Count - 1; i >= 0; i--)
            {
                listBox1.Items.RemoveAt(listBox1.SelectedIndices[i]);
            }
            if (listBox1.Items.Count > 0)
            {
                listBox1.SetSelected(Math.Min(index, listBox1.Items.Count - 1), true);
            }
            setting_changed(sender, e);
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox1.SelectedItems.Count > 0)
            {
                textBox1.Text = listBox1.SelectedItems[0].ToString();
            }
        }

        /// <summary>
        /// 閉じるボタンでは隠すだけ（設定は設定画面で保存する）
        /// </summary>
        private void FormDownCheck_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
