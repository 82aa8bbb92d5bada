using System;
using System.IO;
using System.Windows.Forms;

using JALSAZO_Common;

namespace FileCompBackup
{
    /// <summary>
    /// 定期バックアップのドライブ識別情報の編集画面
    /// 更新（Yes）：行の識別種別・識別情報を書き換え、変更しない（No）：そのまま、キャンセル：残りの編集を中止
    /// </summary>
    public partial class Form3 : Form
    {
        private ListViewItem item;
        private int kind_column;
        private int id_column;

        public Form3(ListViewItem item, bool src_flg)
        {
            InitializeComponent();

            this.item = item;
            kind_column = (int)(src_flg ? BackupDefinitions.regularly_column.src_id_kind : BackupDefinitions.regularly_column.dest_id_kind);
            id_column = (int)(src_flg ? BackupDefinitions.regularly_column.src_id : BackupDefinitions.regularly_column.dest_id);
            string path = item.SubItems[(int)(src_flg ? BackupDefinitions.regularly_column.src : BackupDefinitions.regularly_column.dest)].Text;

            this.Text += src_flg ? "（バックアップ元）" : "（バックアップ先）";
            label1.Text = (src_flg ? "バックアップ元：" : "バックアップ先：") + path;

            // 識別方法の選択肢（並びはID_Kindと同じ）
            comboBox1.Items.Add("なし");
            comboBox1.Items.Add(common_drive.ID_Kind_str[(int)common_drive.ID_Kind.serial]);
            comboBox1.Items.Add(common_drive.ID_Kind_str[(int)common_drive.ID_Kind.volume]);
            comboBox1.SelectedIndex = (int)common_drive.get_id_kind(item.SubItems[kind_column].Text);
            textBox1.Text = item.SubItems[id_column].Text;

            // 参考：パスのドライブの現在のボリュームラベル
            try
            {
                label4.Text = "現在のボリュームラベル：" + new DriveInfo(Path.GetFullPath(path)).VolumeLabel;
            }
            catch
            {
                label4.Text = "現在のボリュームラベル：（取得できません）";
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBox1.Enabled = comboBox1.SelectedIndex != (int)common_drive.ID_Kind.non;
        }

        //----------
        // 更新：行に書き込む
        //----------
        private void button1_Click(object sender, EventArgs e)
        {
            common_drive.ID_Kind kind = (common_drive.ID_Kind)comboBox1.SelectedIndex;
            string id = common_drive.ID_Kind.non == kind ? string.Empty : textBox1.Text;
            if (common_drive.ID_Kind.non != kind && id == string.Empty)
            {
                MessageBox.Show("識別情報を入力してください。", "識別情報編集エラー", MessageBoxButtons.OK);
                return;
            }
            item.SubItems[kind_column].Text = common_drive.ID_Kind_str[(int)kind];
            item.SubItems[id_column].Text = id;
            this.DialogResult = DialogResult.Yes;
        }
    }
}
