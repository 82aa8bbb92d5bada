using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using JALSAZO_Common;

namespace FileCompBackup
{
    public partial class Form1 : Form
    {
        // 設定画面・ファイル比較画面・ダウンロード中判定画面
        internal Form2 Form2Obj;
        internal FormFileCompOpen FormFileCompOpenObj;
        internal FormDownCheck down_form;

        // 実行状態
        internal bool execute_flg = false;
        private bool label4_update_flg = false;
        private bool progress_update_flg = false;
        private bool chenge_file_check = false;
        private bool form2_disp_flg = false;
        private bool outside_msg_check_flg = true;
        private bool outside_backup_flg = false;
        // 情報コピーの再試行回数
        private int replay_count = 3;

        // 比較・バックアップ結果
        internal List<result_struct> result_list = new List<result_struct>();
        private Base_Param result_para = null;
        private string title_name = string.Empty;

        // 並列コピー
        private List<Async_Copy_Info> async_copy_info = new List<Async_Copy_Info>();
        private CancellationTokenSource async_token = null;
        private Mutex mut_wait = new Mutex();
        private string copy_err_msg = string.Empty;

        private ListViewItemComparer listViewItemSorter = new ListViewItemComparer();

        // 実行中のワーカー（キャンセル用）
        internal static BackgroundWorker exe_backgroundWorker = null;
        internal static BackupDefinitions.proc_kind exec_kind = BackupDefinitions.proc_kind.non;
        internal static int prog_disp_value = 0;

        // プログラムのフォルダと、そこに置く設定ファイル・一時フォルダ
        internal static string root_path = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// The path is based on the program folder, not the current directory.
        /// </summary>
        internal static string conf_file = Path.Combine(root_path, "FileCompBackup.conf");
        internal static string temporary_dir = Path.Combine(root_path, "temp");

        /// <summary>
        /// args: ファイルをドロップして起動した場合のファイル（テキストファイル2つで比較表示）
        /// </summary>
        public Form1(string[] args)
        {
            InitializeComponent();
            title_name = this.Text;

            Form2Obj = new Form2(this);
            FormFileCompOpenObj = new FormFileCompOpen();
            down_form = new FormDownCheck(Form2Obj);

            // 前回の設定を読み込み、ログの設定を反映する
            Form2Obj.setting_info_make();
            // err_msg is read straight after the load so that later calls cannot replace it before
            // it is logged.
            common_save.load_proc(conf_file, common_encode.default_encode);
            string load_msg = common_save.err_msg;
            Form2Obj.reflect_proc(false);
            // The load error is logged only after reflect_proc has applied the saved log settings,
            // so it goes to the configured log.
            if (load_msg != string.Empty)
            {
                common_log.log_output(2, DateTime.Now.ToString() + "【設定ファイル読み込み】" + load_msg);
            }

            // 読み込み後の変更は設定変更として扱う
            Form2Obj.init_flg = false;

            // 起動時に定期バックアップの監視を開始
            if (Form2Obj.checkBox9.Checked)
            {
                Form2Obj.reqularly_timer_start();
            }

            // The comparison of dropped files starts only once the window is shown. The lambda
            // captures args for that point.
            this.Shown += (sender, e) => file_comp_start(args);
        }

        /// <summary>
        /// 認証完了時（バージョン画面から呼ばれる）
        /// </summary>
        internal void auth_ack_proc()
        {
            button_control(true);
            Form2Obj.Text = Form2Obj.Text.Replace(JalneVio.Form_Version.test_mode_str, string.Empty);
        }

        /// <summary>
        /// 終了時：定期バックアップ一覧を保存（保存失敗でキャンセルなら終了しない）、ログを閉じる
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Form2Obj.checkBox10.Checked)
            {
                // The timer is reset before the list is saved, so the saved list holds the reset
                // values.
                Form2Obj.time_reset_proc(true);
            }
            // A true result means the user cancelled after the save failed. Closing stops, and the
            // log is left open.
            if (Form2Obj.regularly_time_save_proc())
            {
                e.Cancel = true;
                return;
            }
            common_log.log_end();
        }

        #region スレッドからの画面更新

        private delegate void SetLabel4Callback(string text);
        private void SetLabel4(string text)
        {
            if (label4.InvokeRequired)
            {
                // Invoke is synchronous, so the worker thread waits until the label has been set
                // on the UI thread.
                this.Invoke(new SetLabel4Callback(SetLabel4), new object[] { text });
            }
            else
            {
                label4.Text = text;
                label4_update_flg = true;
            }
        }

        private void SetProgressBar1(common_form.ProgressBar_info prog_info)
        {
            if (progressBar1.InvokeRequired)
            {
                this.Invoke(new common_form.SetProgressBar1Callback(SetProgressBar1), new object[] { prog_info });
            }
            else
            {
                progressBar1.Minimum = prog_info.minvalue;
                // Maximum is raised to at least Minimum, because ProgressBar rejects an inverted
                // range. For example, min 0 and max -1 give a Maximum of 0.
                progressBar1.Maximum = Math.Max(prog_info.minvalue, prog_info.maxvalue);
                // Value is clamped into the range, because an out-of-range Value throws. For
                // example, 150 with a Maximum of 100 shows 100.
                progressBar1.Value = Math.Min(Math.Max(prog_info.value, progressBar1.Minimum), progressBar1.Maximum);
                progress_update_flg = true;
            }
        }

        private delegate void SetListView1Callback(ListViewItem item);
        private void SetListView1(ListViewItem item)
        {
            if (listView1.InvokeRequired)
            {
                this.Invoke(new SetListView1Callback(SetListView1), new object[] { item });
            }
            else
            {
                listView1.Items.Add(item);
            }
        }

        private delegate void SetBackColorCallback(result_struct result);
        /// <summary>
        /// 結果に応じて行の背景色を変える（済みは灰色、エラーは赤系）
        /// </summary>
        private void SetBackColor(result_struct result)
        {
            if (listView1.InvokeRequired)
            {
                this.Invoke(new SetBackColorCallback(SetBackColor), new object[] { result });
                // Without this return, the color change would also run on the worker thread after
                // the UI thread had done it.
                return;
            }
            Color color;
            switch (result.result_kind)
            {
                case result_struct.Result_Kind.done:
                    color = Color.LightGray;
                    break;
                case result_struct.Result_Kind.copy_done:
                case result_struct.Result_Kind.info_done:
                    color = Color.LightYellow;
                    break;
                case result_struct.Result_Kind.cancel:
                    color = Color.Khaki;
                    break;
                case result_struct.Result_Kind.non:
                    // non restores the list's own background color.
                    color = listView1.BackColor;
                    break;
                // Every other result kind is shown in the error color.
                default:
                    color = Color.LightPink;
                    break;
            }
            backcolor_change(result.source_path, color);
        }

        #endregion

        #region 実行中のスリープ防止

        [Flags]
        public enum EXECUTION_STATE : uint
        {
            /// <summary>
            /// Without ES_CONTINUOUS, this flag resets the idle timer only once, so it must be sent
            /// again at each interval.
            /// </summary>
            ES_SYSTEM_REQUIRED = 0x00000001
        }

        [DllImport("kernel32.dll")]
        private static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE esFlags);

        #endregion

        #region 対象外の設定

        /// <summary>
        /// 実行開始時の対象外設定（設定画面の内容の写し）
        /// </summary>
        private Out_Side_Setting get_out_side_setting()
        {
            Out_Side_Setting setting = new Out_Side_Setting();
            setting.outside_flg = Form2Obj.checkBox3.Checked;
            // The file list and attribute flags are filled only when exclusion is on. Otherwise
            // they keep their defaults.
            if (setting.outside_flg)
            {
                foreach (object item in Form2Obj.listBox1.Items)
                {
                    // The names are copied as strings, so edits in the settings screen do not
                    // reach a run that has already started.
                    setting.file_list.Add(item.ToString());
                }
                setting.hidden = Form2Obj.checkBox1.Checked;
                setting.system = Form2Obj.checkBox2.Checked;
                setting.read_only = Form2Obj.checkBox5.Checked;
            }
            // The download-in-progress settings are copied whether or not exclusion is on.
            setting.download = Form2Obj.checkBox22.Checked;
            setting.down_setting.size_check = down_form.checkBox1.Checked;
            setting.down_setting.name_check = down_form.checkBox2.Checked;
            foreach (object item in down_form.listBox1.Items)
            {
                setting.down_setting.name_list.Add(item.ToString());
            }
            return setting;
        }

        #endregion
    }
}
