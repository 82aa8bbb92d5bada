using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALSAZO_Common;

namespace FileCompBackup
{
    /// <summary>
    /// ダウンロード中判定の設定画面
    /// </summary>
    public partial class FormDownCheck : Form
    {
        public CheckBox checkBox1 = new CheckBox();
        public CheckBox checkBox2 = new CheckBox();
        public ListBox listBox1 = new ListBox();

        public FormDownCheck()
        {
            this.Text = "ダウンロード中判定";
            checkBox1.Name = "checkBox1";
            checkBox2.Name = "checkBox2";
            listBox1.Name = "listBox1";
            this.Controls.AddRange(new Control[] { checkBox1, checkBox2, listBox1 });
        }

        // 実行開始時に記録したファイルサイズ（サイズ判定なしの場合はnull）
        internal List<common_download_check.FileSizeData> file_data = null;

        internal void clear_file_data()
        {
            file_data = null;
        }

        internal void set_file_data(List<common_download_check.FileSizeData> size_list)
        {
            file_data = size_list;
        }
    }
}
