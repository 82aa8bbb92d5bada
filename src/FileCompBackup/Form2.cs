/*
 * Settings window for the backup tool, hidden rather than destroyed when the user closes it. The
 * constructor fills the combo boxes and the worker-thread limit. setting_info_make registers this
 * form's option controls, plus some on Form1 and its down_form, with common_save, and save_proc
 * runs reflect_proc before writing them to Form1.conf_file. The scheduled-backup timer is started
 * and stopped by button17/button18. Each tick turns elapsed seconds into whole minutes and passes
 * the listView1 rows to regularly_proc, which counts down a minute value or watches for drives,
 * and hands due rows to regularly_buckup_proc. SetViewText and AddLabel10Text let other threads
 * update the list and the history through Invoke.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using Microsoft.VisualBasic;
using System.Collections.Generic;

using JALSAZO_Common;
using Microsoft.Win32;

namespace FileCompBackup{
    /// <summary>
    /// Form2 の概要の説明です。
    /// </summary>
    public partial class Form2 : System.Windows.Forms.Form{
        /// <summary>
        /// Main form passed to the constructor; this form reads its execute_flg, its radio buttons
        /// and its down_form controls, and the static Form1.conf_file names the settings file.
        /// </summary>
        private Form1 Form1Obj;
        /// <summary>
        /// Read by Form2_FormClosing to decide whether to offer saving; save_proc calls
        /// change_flg_proc(false, false) after a successful write.
        /// </summary>
        public  bool   change_flg;

        private bool   reflect_flg;
        /// <summary>
        /// Consulted by button18_Click: when true, stopping the monitor first asks whether the
        /// running backup should also be cancelled.
        /// </summary>
        private bool regularly_backup_exec_flg;
        private bool context_disp_init;

        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.TextBox textBox3;

        public  System.Windows.Forms.CheckBox checkBox4;
        public System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button button7;

        public  System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.TextBox textBox2;
        public System.Windows.Forms.CheckBox checkBox2;
        public System.Windows.Forms.CheckBox checkBox1;
        public System.Windows.Forms.ListBox listBox1;
        public System.Windows.Forms.CheckBox checkBox3;
        public System.Windows.Forms.RadioButton radioButton2;
        public System.Windows.Forms.RadioButton radioButton1;

        private System.Windows.Forms.Button button8;

        public System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.GroupBox groupBox5;
        public System.Windows.Forms.CheckBox checkBox7;
        public System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.RadioButton radioButton4;
        public System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button9;
        public  System.Windows.Forms.TextBox textBox8;
        public System.Windows.Forms.CheckBox checkBox8;

        private System.Windows.Forms.GroupBox groupBox7;
        public System.Windows.Forms.RadioButton radioButton7;

        private System.Windows.Forms.GroupBox groupBox9;
        public System.Windows.Forms.RadioButton radioButton9;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.GroupBox groupBox11;

        private System.Windows.Forms.GroupBox groupBox12;
        public System.Windows.Forms.RadioButton radioButton11;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.Button button10;
        public System.Windows.Forms.Button button1;

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem OverWriteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ChangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FileOnlyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DirOnlyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem WildAddToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem WildDeleteToolStripMenuItem;
        public System.Windows.Forms.GroupBox groupBox8;
        public System.Windows.Forms.RadioButton radioButton12;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.GroupBox groupBox15;
        private System.Windows.Forms.GroupBox groupBox18;
        /// <summary>
        /// Paired with radioButton14 for timer1_Tick: when this one is checked every row of
        /// listView1 is processed on each tick; when radioButton14 is checked only ticked rows are;
        /// when neither is, no row is processed.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton13;
        private System.Windows.Forms.GroupBox groupBox17;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox11;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.RadioButton radioButton16;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.GroupBox groupBox21;
        private System.Windows.Forms.RadioButton radioButton18;
        private System.Windows.Forms.GroupBox groupBox22;
        private System.Windows.Forms.RadioButton radioButton20;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        /// <summary>
        /// Tick handler timer1_Tick drives all scheduled work; its Interval is set from
        /// interval_watch_time in reqularly_timer_start, not in the designer path shown here.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.Button button20;
        private System.Windows.Forms.Button button19;
        /// <summary>
        /// Schedule rows: each sub-item is addressed by BackupDefinitions.regularly_column, and the
        /// next_time column holds either a status string from next_time_str, an empty string, or a
        /// remaining count in minutes written by regularly_proc.
        /// </summary>
        public System.Windows.Forms.ListView listView1;
        public System.Windows.Forms.RadioButton radioButton14;
        public System.Windows.Forms.Button button17;
        /// <summary>
        /// Start-at-launch option; button17_Click offers to set it and button18_Click offers to
        /// clear it, so the prompts only appear when the box is in the opposite state.
        /// </summary>
        public System.Windows.Forms.CheckBox checkBox9;
        private System.Windows.Forms.RadioButton radioButton17;
        private System.Windows.Forms.RadioButton radioButton19;
        private System.Windows.Forms.RadioButton radioButton21;
        private System.Windows.Forms.TextBox textBox10;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.GroupBox groupBox25;
        public System.Windows.Forms.CheckBox checkBox10;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem TimerResetToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox26;
        /// <summary>
        /// When checked, Form2_FormClosing skips the unsaved-changes prompt and just hides the
        /// window.
        /// </summary>
        public System.Windows.Forms.CheckBox checkBox11;
        private System.Windows.Forms.Button button21;
        private System.Windows.Forms.ToolStripMenuItem SettingOverWriteToolStripMenuItem;
        public System.Windows.Forms.CheckBox checkBox12;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ToolStripMenuItem BackupExecToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BackupCancelToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox23;
        /// <summary>
        /// Shows the monitor state text taken from regularly_state_str, switched between start and
        /// stop by reqularly_timer_start and timer_stop_proc.
        /// </summary>
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox27;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem HistoryClearToolStripMenuItem;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.GroupBox groupBox6;
        public System.Windows.Forms.CheckBox checkBox13;
        private System.Windows.Forms.ToolStripMenuItem SettingDeleteStripMenuItem1;
        private System.Windows.Forms.Button button22;
        private System.Windows.Forms.ToolStripMenuItem TimerSetStripMenuItem1;
        private System.Windows.Forms.ToolStripTextBox TimerSetStripTextBox1;
        private System.Windows.Forms.GroupBox groupBox28;
        private System.Windows.Forms.RadioButton radioButton15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox groupBox24;
        public System.Windows.Forms.CheckBox checkBox14;
        private System.Windows.Forms.Label label13;
        public System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.GroupBox groupBox29;
        public System.Windows.Forms.RadioButton radioButton23;
        public System.Windows.Forms.RadioButton radioButton22;
        public System.Windows.Forms.NumericUpDown numericUpDown2;
        private System.Windows.Forms.GroupBox groupBox30;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button button23;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.CheckBox checkBox15;
        private System.Windows.Forms.ToolTip toolTip1;
        private IContainer components;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        public System.Windows.Forms.RadioButton radioButton10;
        public System.Windows.Forms.NumericUpDown numericUpDown3;
        public System.Windows.Forms.NumericUpDown numericUpDown4;
        private System.Windows.Forms.GroupBox groupBox31;
        private System.Windows.Forms.ComboBox comboBox2;
        public System.Windows.Forms.NumericUpDown numericUpDown5;
        public System.Windows.Forms.CheckBox checkBox16;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// Worker-thread count; the constructor sets both its Value and its Minimum to the thread
        /// pool's current minimum, so the user can raise it but not go below that figure.
        /// </summary>
        public System.Windows.Forms.NumericUpDown numericUpDown6;
        private System.Windows.Forms.GroupBox groupBox33;
        private System.Windows.Forms.GroupBox groupBox34;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton radioButton27;
        private TextBox textBox5;
        private System.Windows.Forms.RadioButton radioButton26;
        private System.Windows.Forms.RadioButton radioButton25;
        private System.Windows.Forms.RadioButton radioButton24;
        private System.Windows.Forms.CheckBox checkBox17;
        private System.Windows.Forms.GroupBox groupBox32;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.GroupBox groupBox35;
        private System.Windows.Forms.Label label18;
        public System.Windows.Forms.RadioButton radioButton29;
        public System.Windows.Forms.RadioButton radioButton30;
        public TextBox textBox13;
        public System.Windows.Forms.RadioButton radioButton28;
        public TextBox textBox6;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.RadioButton radioButton32;
        private System.Windows.Forms.RadioButton radioButton31;
        private System.Windows.Forms.ToolStripMenuItem ID_Edit_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ID_Edit_src_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ID_Edit_dest_ToolStripMenuItem;
        private System.Windows.Forms.Button button24;
        private System.Windows.Forms.RadioButton radioButton33;
        public System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton34;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ToolStripMenuItem CopyModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        public System.Windows.Forms.CheckBox checkBox18;
        public System.Windows.Forms.CheckBox checkBox19;
        private System.Windows.Forms.GroupBox groupBox36;
        public System.Windows.Forms.CheckBox checkBox20;
        public System.Windows.Forms.CheckBox checkBox21;
        public System.Windows.Forms.CheckBox checkBox22;
        private System.Windows.Forms.Button button25;
        public System.Windows.Forms.CheckBox checkBox23;
        public  bool init_flg = true;
        /// <summary>
        /// Seconds between timer ticks; reqularly_timer_start multiplies it by 1000 for
        /// timer1.Interval, and timer1_Tick divides the Interval back by 1000 to know how many
        /// seconds passed. A change only takes effect at the next reqularly_timer_start, because
        /// Interval is assigned there.
        /// </summary>
        public  int interval_watch_time = 60;
        /// <summary>
        /// Seconds counted by timer1_Tick that do not yet make a whole minute.
        /// </summary>
        private int total_watch_time = 0;
        /// <summary>
        /// Lets one scheduled job at a time decide whether to start.
        /// </summary>
        private Mutex backupMutex = new Mutex();
        /// <summary>
        /// The owning Form1 must be passed in, because closing, saving and setting_info_make all
        /// dereference Form1Obj.
        /// </summary>
        public Form2(Form1 f_obj){
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // Stored right after InitializeComponent and before any other setup, so later
            // constructor steps and handlers can reach the main form.
            Form1Obj   = f_obj;

            // 経過・残り妥当文字列設定
            common_form.combo_add( comboBox1, BackupDefinitions.unit_time_str, BackupDefinitions.unit_time_str[(int)BackupDefinitions.unit_time.hour], true );

            // ファイルエンコードコンボボックス初期設定
            JALSAZO_Common.common_encode.set_encode_str_for_comboBox( comboBox3, 0 );

            common_priority.priority_str_set( comboBox2 );

            // GetMinThreads reports the pool's current minimum worker and completion-port counts;
            // only the worker count is used, and completion_port_threads is ignored.
            System.Threading.ThreadPool.GetMinThreads( out int worker, out int completion_port_threads );
            // Value is assigned before Minimum; the designer's Maximum must be at least this
            // count, or the NumericUpDown throws ArgumentOutOfRangeException here.
            numericUpDown6.Value   = worker;
            numericUpDown6.Minimum = worker;


            // コピー方法文字列設定
            foreach ( string str in BackupDefinitions.Copy_Kind_str ) {
                toolStripComboBox1.Items.Add( str );
            }

            // The suffix is appended to whatever caption the designer set, so the window title is
            // the designer text plus this fixed string.
            this.Text += "（v2.05（試供品モード））";

            // Runs as the last constructor step, after all combo boxes and limits are filled.
            log_content_disp();
        }

        
        
        /// <summary>
        /// Form2_FormClosing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form2_FormClosing( object sender, System.Windows.Forms.FormClosingEventArgs e ){
            // Only a user-initiated close is intercepted; for a Windows shutdown the close is
            // logged and allowed to proceed, and any other close reason passes through untouched.
            if (e.CloseReason == CloseReason.UserClosing) {
                // The save prompt appears only when settings changed, the main form is not
                // executing, and "don't save settings" (checkBox11) is off; otherwise the form is
                // hidden without asking.
                if (change_flg  &&  !Form1Obj.execute_flg && !checkBox11.Checked) {
                    DialogResult result = MessageBox.Show(  "設定が変更されましたが保存されていません。設定を保存しますか？",
                                                                "設定の保存",
                                                                MessageBoxButtons.YesNoCancel
                                                            );
                    // Yes saves silently (disp_flg false), so a save error is logged but no dialog
                    // follows; No falls through and hides without saving.
                    if (DialogResult.Yes == result) {
                        save_proc(false);
                    }
                    else if(DialogResult.Cancel == result) {
                        // Cancel keeps the window open and visible: returning here skips the Hide
                        // below.
                        e.Cancel = true;
                        return;
                    }
                }
                // Cancelling the close and hiding keeps this instance and all its control state
                // alive, so the same Form2 can be shown again later.
                e.Cancel = true;
                this.Hide();
            }
            else if (e.CloseReason == CloseReason.WindowsShutDown) {
                // Only a log line at level 1 is written; e.Cancel is left false so the shutdown is
                // not blocked.
                common_log.log_output(1, DateTime.Now.ToString() + "【シャットダウンによる終了】設定画面で受信");
            }
        }


        /// <summary>
        /// 設定情報作成
        /// </summary>
        public void setting_info_make() {
            // 設定保存クリア
            common_save.Clear();

            // 設定項目のセット
            common_save.set_control_setting(Form1Obj.radioButton1 );     // 対象「ドライブ」対象
            // common_save.Clear() runs first, so each call rebuilds the entire registration list
            // from the controls' current state; these first registrations read option buttons that
            // live on Form1, not on this form.
            common_save.set_control_setting(Form1Obj.radioButton2 );     // 対象「フォルダ」対象
            common_save.set_control_setting(Form1Obj.radioButton5 );     // 対象「上書き」対象
            common_save.set_control_setting(Form1Obj.radioButton3 );     // 対象「ドライブ」方法
            common_save.set_control_setting(Form1Obj.radioButton4 );     // 対象「フォルダ」方法
            // The controls from here on belong to this form; the order of the calls is the order
            // in which common_save receives them.
            common_save.set_control_setting(textBox1     );              // 使用儈ドライブ
            common_save.set_control_setting(textBox2     );              // 使用側フォルダ
            common_save.set_control_setting(radioButton5 );              // ファイル名/最終更新日比較
            common_save.set_control_setting(radioButton12);              // 最終更新日時照合オプション
            // The second argument is radioButton12's caption plus a tab; renaming that radio
            // button therefore changes the string passed for checkBox13, and checkBox23 below is
            // tied to radioButton7 the same way.
            common_save.set_control_setting( checkBox13, radioButton12.Text + "\t" );
                                                                     // 時刻を無視
            common_save.set_control_setting(radioButton7 );              // ファイル名比較
            common_save.set_control_setting(checkBox23, radioButton7.Text + "\t" );
                                                                     // 拡張子を無視
            common_save.set_control_setting(checkBox6    );              // 存在しないフォルダをコピー
            common_save.set_control_setting(checkBox7    );              // 同時にサブフォルダもコピー
            common_save.set_control_setting(checkBox19);                 // すでに存在するフォルダを削除
            common_save.set_control_setting(checkBox16);                 // 指定容量を超えるファイルをコピーしない
            common_save.set_control_setting(radioButton10);              // MBで指定
            // Numeric and text entries receive a string built from a tab and the captions of the
            // nearby radio button and label, so editing those captions changes what is passed for
            // these values.
            common_save.set_control_setting(numericUpDown5, "\t" + radioButton10.Text + "：" + label15.Text );
                                                                     // MBで指定の数値
            common_save.set_control_setting(numericUpDown6, "\t" + label16.Text );
                                                                     // ワーカースレッド数
            common_save.set_control_setting(radioButton11);              // KBで指定
            common_save.set_control_setting(radioButton3 );              // 実コピー
            common_save.set_control_setting(numericUpDown3, "\t" + radioButton3.Text + "：" + label2.Text );
                                                                     // 実コピー時スレッド数
            common_save.set_control_setting(radioButton4 );              // 比較のみ
            common_save.set_control_setting(checkBox12);                 // 差分のみフォルダを出力
            common_save.set_control_setting(numericUpDown4, "\t" + checkBox12.Text + "：" + label9.Text );
                                                                     // 比較時スレッド数
            common_save.set_control_setting(checkBox20);                 // 時刻検索精度を上げる
            common_save.set_control_setting(checkBox21);                 // 時刻検索を厳密に行う
            common_save.set_control_setting(radioButton8);               // ファイル時刻よりシステム時刻優先
            common_save.set_control_setting(radioButton9);               // ファイル時刻優先
            common_save.set_control_setting(radioButton22);              // ファイル時刻よりシステム時刻優先
            common_save.set_control_setting(radioButton23);              // ファイル時刻優先
            common_save.set_control_setting(checkBox4   );               // 終了時にファイルにログを出力
            common_save.set_control_setting(textBox4 , "\t" +  label1.Text  );
                                                                     // ログファイル名
            common_save.set_control_setting(checkBox2   );               // ログファイル上書き
            common_save.set_control_setting(checkBox1   );               // 終ボタン押下でアプリケーション終了
            common_save.set_control_setting(checkBox5   );               // 1回実行するごとに履歴をクリアする
            common_save.set_control_setting(checkBox3   );               // 起動時履歴クリア
            common_save.set_control_setting(listBox1    );               // コピー除外預念中リスト
            common_save.set_control_setting(checkBox22 ); // コピー除外文字列セット
            common_save.set_control_setting(radioButton1);               // 日時バックアップ
            common_save.set_control_setting(radioButton2);               // 時間バックアップ
            common_save.set_control_setting(radioButton13);              // 全部実行
            common_save.set_control_setting(radioButton14);              // チェックした行を実行
            common_save.set_control_setting(checkBox14);                 // 自動実行時表示

            // Names five listView1 columns (src, dest, timing, src_id, dest_id) and passes them as
            // the fourth argument; the next_time, src_id_kind and dest_id_kind columns used by
            // regularly_proc are not in it.
            List<int> not_conf_sub_item_indexes = new List<int>() {(int)BackupDefinitions.regularly_column.src, (int)BackupDefinitions.regularly_column.dest, (int)BackupDefinitions.regularly_column.timing, (int)BackupDefinitions.regularly_column.src_id, (int)BackupDefinitions.regularly_column.dest_id };
            // The two nulls are passed in place of the prefix and the following argument for this
            // list view entry.
            common_save.set_control_setting(listView1   , null, null, not_conf_sub_item_indexes);               // 定期バックアップ設定リスト
            not_conf_sub_item_indexes.Clear();
            not_conf_sub_item_indexes = null;

            common_save.set_control_setting(checkBox9);                  // 終了時と同時に定期バックアップを開始
            common_save.set_control_setting(checkBox10);                 // アプリケーション終了時にタイマーリセット
            common_save.set_control_setting(checkBox18);                 // タイマー起動時終了経過時間クリア
            common_save.set_control_setting(checkBox11);                 // 設定を保存しない
            // comboBox2 is the priority list filled by common_priority.priority_str_set in the
            // constructor; it is passed with an explicit null second argument.
            common_save.set_control_setting(comboBox2, null );           // 優先度
            common_save.set_control_setting(checkBox8 );                 // 最新ログ優先
            common_save.set_control_setting(numericUpDown2, "\t" + label4.Text );
                                                                     // プロセス数の倍数
            common_save.set_control_setting(textBox6, "\t" + label3.Text );
                                                                     // ワーカースレッド操作インターバル
            common_save.set_control_setting(textBox8 );                  // ログファイル参照時デフォルトパス
            // comboBox3 holds the encoding names filled by set_encode_str_for_comboBox in the
            // constructor.
            common_save.set_control_setting(comboBox3, "\t" + label17.Text );
                                                                     // 読み込みエンコード
            common_save.set_control_setting(checkBox17);                 // BOMなしUTF-8
            common_save.set_control_setting(radioButton24);              // カレントディレクトリ
            common_save.set_control_setting(radioButton25);              // マイドキュメント
            common_save.set_control_setting(textBox5, "\t" + label5.Text );
                                                                     // アプリケーション終了時保存先
            common_save.set_control_setting(radioButton26 );             // カレントディレクトリ
            common_save.set_control_setting(radioButton27 );             // ランチャー
            common_save.set_control_setting(textBox13, "\t" +  label18.Text );
                                                                      // バックアップファイル保存先

            common_save.set_control_setting(radioButton28 );             // 指定フォルダ
            common_save.set_control_setting(radioButton29 );             // カレントディレクトリ
            common_save.set_control_setting(radioButton30 );             // ランチャー

            // These three controls belong to Form1's down_form and all share the same fixed prefix
            // followed by a tab.
            common_save.set_control_setting(Form1Obj.down_form.checkBox1, "ダウンロード中判定\t");            // 作業中ファイルを無視する
            common_save.set_control_setting(Form1Obj.down_form.checkBox2, "ダウンロード中判定\t");            // ファイルからコピー除外文字列を現定
            common_save.set_control_setting(Form1Obj.down_form.listBox1, "ダウンロード中判定\t");             // コピー除外文字列リスト
        }


        /// <summary>
        /// 設定保存処理
        /// </summary>
        /// <param name="disp_flg">true :メッセージ表示あり</param>
        public void save_proc(bool disp_flg){
            // reflect_proc runs first with the same disp_flg, then the controls are gathered, so
            // the values gathered are those on the controls after reflect_proc has run.
            reflect_proc( disp_flg );
            setting_info_make();
            // The gathered settings are written to Form1.conf_file in
            // common_encode.default_encode; a true return is treated as success even when
            // common_save.err_msg is not empty.
            if (common_save.save_proc(Form1.conf_file, common_encode.default_encode, null, false, null )) {
                // 成功
                change_flg_proc(false , false );


                // A successful save can still report a partial problem in err_msg; it is always
                // logged at level 2, while the dialog appears only when disp_flg is true.
                if ( String.IsNullOrEmpty(common_save.err_msg ) == false ) {
                    JALSAZO_Common.common_log.log_output(2, DateTime.Now.ToString() + "【設定ファイル保存情報】" + JALSAZO_Common.common_save.err_msg );
                    if ( disp_flg == true ) {
                        MessageBox.Show(  "設定ファイルの生成に一部失敗しました。\n\n" + JALSAZO_Common.common_save.err_msg,
                                            "設定保存情報",
                                            MessageBoxButtons.OK
                                        );
                    }
                }
            }
            else {
                // 失敗
                JALSAZO_Common.common_log.log_output(2, DateTime.Now.ToString() + "【設定ファイル保存エラー】" + JALSAZO_Common.common_save.err_msg );
                // On a failed save the change state is not reset, so a later close still offers to
                // save.
                if ( disp_flg == true ) {
                    MessageBox.Show(  "設定ファイルの生成に失敗しました。\n\n" + JALSAZO_Common.common_save.err_msg,
                                        "設定保存エラー",
                                        MessageBoxButtons.OK
                                    );
                }
            }
        }


        /// <summary>
        /// 定期バックアップ開始ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button17_Click( object sender, EventArgs e ){
            // The timer starts before the question, so monitoring runs whatever the user answers.
            reqularly_timer_start();

            // The prompt is shown only when checkBox9 is off; Yes ticks it, No leaves it off.
            if ( checkBox9.Checked == false && DialogResult.Yes == MessageBox.Show(    "起動時に自動実行しますか？",
                                                                                        "自動実行確認",
                                                                                        MessageBoxButtons.YesNo
                                                                                    )) {
                // Setting Checked from code raises the checkbox's change events just as a click
                // would.
                checkBox9.Checked = true;
            }
        }


        /// <summary>
        /// 定期タイマー経過処理開始
        /// </summary>
        public void reqularly_timer_start() {
            // The start and stop buttons are toggled so only the action that fits the current
            // state is available; timer_stop_proc reverses both.
            button17.Enabled  = false;
            button18.Enabled  = true;
            timer1.Enabled  = true;
            // With the default interval_watch_time of 60 this gives 60000 ms, i.e. one tick per
            // minute.
            timer1.Interval = interval_watch_time*1000;    // 監視ツールによってタイムアウトで、強制終了されないようにためのインターバル
            // Start is called after Enabled was already set to true; total_watch_time is not reset
            // here, so leftover seconds from an earlier run are carried over.
            timer1.Start();
            label8.Text       = BackupDefinitions.regularly_state_str[(int)BackupDefinitions.regularly_state.start];
            // A history entry is written for every start, including starts made from code rather
            // than by the button.
            add_regularly_history( "定期バックアップ監視開始" );
        }


        /// <summary>
        /// 定期バックアップ中止処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button18_Click( object sender, EventArgs e ){
            // The question is asked only while a scheduled backup is running; otherwise the
            // monitor stops straight away.
            if ( regularly_backup_exec_flg == true ) {
                DialogResult ans = MessageBox.Show( "定期バックアップを実施中です。\nバックアップをキャンセルしますか？\n\n" +
                                                    "\tバックアップをキャンセルする場合、はい\n" +
                                                    "\tバックアップを継続して停止する場合、いいえ\n" +
                                                    "\t停止しない場合、キャンセル\n" +
                                                    "を押してください。"
                                                    , "定期バックアップ停止確認"
                                                    , MessageBoxButtons.YesNoCancel
                                                );
                // Yes cancels the running backup and then stops the monitor; No leaves the backup
                // running but still stops the monitor.
                if ( ans == DialogResult.Yes ) {
                    regularly_backup_cancel();
                }else if ( ans == DialogResult.Cancel ) {
                    // Cancel leaves both the backup and the monitor running and skips the
                    // auto-start question.
                    return;
                }
            }
            // Reached for Yes, No, or when no backup is running.
            timer_stop_proc();

            // Offered only when auto-start is currently on; Yes clears it.
            if ( checkBox9.Checked == true && DialogResult.Yes == MessageBox.Show(    "起動時の自動実行を解除しますか？",
                                                                                       "自動実行確認",
                                                                                       MessageBoxButtons.YesNo
                                                                                   )) {
                checkBox9.Checked = false;
            }
        }


        /// <summary>
        /// Public counterpart of reqularly_timer_start; callable from outside the button handler to
        /// stop monitoring without any prompts.
        /// </summary>
        public void timer_stop_proc() {
            button17.Enabled  = true;
            button18.Enabled  = false;
            // Stop plus Enabled = false halt further ticks; total_watch_time keeps whatever
            // seconds remain.
            timer1.Stop();
            timer1.Enabled  = false;
            label8.Text       = BackupDefinitions.regularly_state_str[(int)BackupDefinitions.regularly_state.stop];
            // A history entry is added for every stop, whether it came from the button or from
            // other code.
            add_regularly_history( "定期バックアップ監視開始終了" );
        }


        /// <summary>
        /// 定期タイマー経過処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick( object sender, EventArgs e ){
            // Seconds since the last tick are recovered from Interval; an Interval under 1000 ms
            // would add 0 seconds here.
            total_watch_time += timer1.Interval / 1000;

            // Only whole minutes are handed on and the leftover seconds are kept; e.g. with a
            // 90-second interval the first tick gives 1 minute and keeps 30, the second makes 120,
            // giving 2 minutes and keeping 0.
            int time = total_watch_time / 60;
            // Keeping the remainder means no second is lost across ticks even when the interval is
            // not a multiple of 60.
            total_watch_time = total_watch_time % 60;

            // Rows are still processed when time is 0, so drive-triggered rows are checked on
            // every tick even if no whole minute has passed.
            if ( listView1.Items.Count > 0 ) {
                if ( radioButton13.Checked == true ) {
                    // Rows are handled one after another in list order on the UI thread; a backup
                    // started for one row by regularly_buckup_proc comes before the next row is
                    // examined.
                    foreach ( ListViewItem item in listView1.Items ) {
                        regularly_proc(item, time);
                    }
                }
                else if ( radioButton14.Checked == true ) {
                    // Unticked rows are skipped entirely: neither their countdown nor their drive
                    // watch advances while unticked.
                    foreach ( ListViewItem item in listView1.Items ) {
                        if ( item.Checked == true ) {
                            regularly_proc(item, time);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 定期バックアップ監視処理
        /// </summary>
        /// <param name="item">監視対象listViewItem</param>
        /// <param name="progress_time_min">経過時間（分）</param>
        /// <param name="perceive_flg">true :明示的認識 false:通常認識</param>
        /// <param name="perceive_exec_flg">true :認識時 即実行 false:通常</param>
        /// <returns></returns>
        private void regularly_proc(ListViewItem item,int progress_time_min, bool perceive_flg = false, bool perceive_exec_flg = true){
            // The next_time column doubles as a status field: it holds either a status string from
            // next_time_str, an empty string, or a remaining count in minutes.
            string stat     = item.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text;
            // The timing text decides the mode: drive-triggered when it equals
            // timing_str[perceive], otherwise an interval parsed below.
            string timing   = item.SubItems[(int)BackupDefinitions.regularly_column.timing].Text;

            // Items whose status equals next_time_str[backup_exec], [cancel] or [msg_check] are
            // skipped by the monitor, whatever their timing or drives.
            if ( stat.Equals(BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.cancel]) || stat.Equals(BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.msg_check]) || stat.Equals(BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_exec])  ) {
                return;
            }

            // A timing equal to timing_str[perceive] makes the item drive-triggered. It reacts to
            // its source and destination drives being present, not to a countdown.
            if ( BackupDefinitions.timing_str[(int)BackupDefinitions.timing.perceive].Equals(timing)){
                // 起動時
                common_drive.ID_Kind src_kind = JALSAZO_Common.common_drive.get_id_kind(item.SubItems[(int)BackupDefinitions.regularly_column.src_id_kind].Text);
                // The stored ID is split into a search ID and a partition according to its kind,
                // for both source and destination, before the existence checks.
                string src_search_id;
                string src_partition;
                common_drive.serial_partition_split(src_kind, item.SubItems[(int)BackupDefinitions.regularly_column.src_id].Text, out src_search_id, out src_partition);


                common_drive.ID_Kind dest_kind = JALSAZO_Common.common_drive.get_id_kind(item.SubItems[(int)BackupDefinitions.regularly_column.dest_id_kind].Text);
                string dest_search_id;
                string dest_partition;
                common_drive.serial_partition_split(dest_kind, item.SubItems[(int)BackupDefinitions.regularly_column.dest_id].Text, out dest_search_id, out dest_partition);


                // Both drives are checked on every call for a drive-triggered row, before its
                // status is examined, even in states that do not use the result.
                bool src_drive_exists       = common_drive.drive_exists(src_kind        , item.SubItems[(int)BackupDefinitions.regularly_column.src].Text, src_search_id, src_partition);
                bool dest_drive_exists      = common_drive.drive_exists(dest_kind       , item.SubItems[(int)BackupDefinitions.regularly_column.dest].Text, dest_search_id,dest_partition);

                // A recognised item (backup_comp) stays idle while both drives remain present.
                // Losing either drive sets it back to perceive_wait, so the next appearance of both
                // drives is handled as new.
                if ( BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_comp].Equals(stat ) ) {  // 認識済み
                    // While both drives stay present nothing happens and the row stays in
                    // backup_comp, so one connection produces one backup.
                    if ( src_drive_exists == false  ||  dest_drive_exists == false ) {
                        // ドライブ消失
                        item.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text   = BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.perceive_wait]; // 未認識へ
                        return;
                    }
                } else if ( stat == BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.perceive_wait] || stat == string.Empty) {
                    // From perceive_wait or an empty status, finding both drives is treated as a
                    // new connection.
                    if ( src_drive_exists == true  &&  dest_drive_exists == true ) {
                        //認識
                        if ( perceive_exec_flg == true ) {
                            // 即実行
                            regularly_buckup_proc(item, item.Index, true);
                            // With the default perceive_exec_flg of true the backup starts on the
                            // same tick the drives are found; passing false only marks the row
                            // backup_wait, and the next call runs it.
                            return;
                        }
                        else {
                            //認識したのみ
                            item.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text   = BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_wait];
                            // The backup_wait status makes the next call for this row go to the
                            // run branch below.
                            return;
                        }
                    } else {
                        //未認識
                        if ( item.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text.Equals(string.Empty) ) {
                            item.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text   = BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.perceive_wait];
                            return;
                        }
                    }
                } else if ( stat.Equals(BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_wait]) ) {
                    // バックアップ実行即（実行前の確認で許可された）
                    regularly_buckup_proc( item, item.Index, true);
                    // Any other status on a drive-triggered row, such as a leftover number, is
                    // left as it is and nothing runs.
                    return;
                }
            } else {
                // 定期
                if ( perceive_flg == false  ) {
                    // Interval-timed rows are processed only when perceive_flg is false; with it
                    // true the call does nothing for them. opt_status ends up as the remaining
                    // minutes, and 0 means nothing to count.
                    long opt_status = 0;
                    // An interval-timed item in status backup_comp is not counted down.
                    if ( BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_comp].Equals(stat ) ) {
                        // 認識済み 前にドライブもないから。何も処理なし
                        return;
                    } else if ( stat == string.Empty || stat.Equals(BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_comp_cycle]) || stat.Equals(BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.err]) ) {
                        // ないか。待機中か。ロック中
                        for ( int i = 0; i < BackupDefinitions.unit_time_str.Length; i++ ) {
                            // The first entry of unit_time_str, in array order, whose text occurs
                            // anywhere in timing is used; if none occurs, opt_status stays 0 and
                            // the row is left untouched.
                            if ( -1 != timing.IndexOf( BackupDefinitions.unit_time_str[ i ]) ) {
                                try{
                                    // The digits picked from timing are multiplied by that unit's
                                    // factor from unit_time_int; e.g. digits 3 with a factor of 60
                                    // give a countdown of 180.
                                    opt_status = long.Parse(common.decimal_pickup(timing)) * BackupDefinitions.unit_time_int[i];
                                }
                                catch {
                                    MessageBox.Show(    "「" + item.SubItems[(int)BackupDefinitions.regularly_column.src].Text + "」→「" + item.SubItems[(int)BackupDefinitions.regularly_column.dest].Text + "」の" + "時間の設定に異常があります。\n" +
                                                            "時間設定を変更してください。",
                                                        "定期バックアップ設定エラー",
                                                         MessageBoxButtons.OK
                                                    );
                                }
                                // The loop stops after the first matching unit even when parsing
                                // failed; a failed parse leaves opt_status at 0, so the row's
                                // status is not changed and it is parsed again next tick.
                                break;
                            }
                        }
                    } else if ( stat.Equals(BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_wait]) ) {
                        // バックアップ実行即
                        regularly_buckup_proc( item, item.Index, true);
                        // A row marked backup_wait runs on this tick without counting down.
                        return;
                    } else if ( common.int_str_judge(stat,ref opt_status) <= 0 ){
                        // 負数指定
                        MessageBox.Show(    "「" + item.SubItems[(int)BackupDefinitions.regularly_column.src].Text + "」→「" + item.SubItems[(int)BackupDefinitions.regularly_column.dest].Text + "」の" + "次回実行時間の設定に異常があります。\n" +
                                                "次回時間をクリアします。",
                                            "定期バックアップ設定エラー",
                                             MessageBoxButtons.OK
                                        );
                        // A count judged zero or negative is cleared to empty, so the next tick
                        // restarts the countdown from the timing text.
                        item.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text = string.Empty;
                        return;
                    }
                    // Reached with a count from the timing text (fresh start) or from the stored
                    // number; the elapsed minutes are taken off in the same tick, e.g. a fresh 180
                    // with 1 minute elapsed is stored as 179.
                    if ( opt_status > 0 ) {
                        // A stored count of 1 with 1 minute elapsed reaches 0; the elapsed time
                        // can also overshoot, e.g. 2 minus 3 gives -1, and both cases count as
                        // due.
                        opt_status = opt_status - progress_time_min;
                        // Due rows start the backup at once; regularly_buckup_proc is given the
                        // row, its index and true, and the remaining count is not written back.
                        if (  opt_status <= 0 ) {
                            regularly_buckup_proc( item, item.Index, true);
                            return;
                        }
                        else {
                            // The remaining minutes are written back as plain digits, which is the
                            // form the int_str_judge branch reads on the next tick.
                            item.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text = opt_status.ToString();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// スレッドからリスト値を設定
        /// </summary>
        /// <param name="index"></param>
        /// <param name="sub_index"></param>
        /// <param name="text"></param>
        private delegate void SetViewTextCallback( int index, int sub_index, string text );
        /// <summary>
        /// Can be called from any thread; index and sub_index address listView1 and must still be
        /// valid when the UI thread runs the update.
        /// </summary>
        private void SetViewText( int index, int sub_index, string text ) {
            // Invoke is used rather than BeginInvoke, so a worker thread calling this waits until
            // the UI thread has written the text.
            if  ( listView1.InvokeRequired ) {
                SetViewTextCallback d = new SetViewTextCallback(SetViewText);
                // The call re-enters this same method on the UI thread, where InvokeRequired is
                // false and the else branch does the write.
                this.Invoke(d, new object[] { index, sub_index, text } );
            }
            else {
                // Runs only on the thread that owns listView1, the only thread allowed to change
                // its sub-items.
                listView1.Items[index].SubItems[sub_index].Text = text ;
             }
        }


        /// <summary>
        /// 履歴へログ出力
        /// </summary>
        /// <param name="text"></param>
        private delegate void AddLabel10Callback( string text );
        /// <summary>
        /// Lets worker threads add a history entry; label10's InvokeRequired decides whether to
        /// marshal, and the UI-thread branch goes through add_regularly_history.
        /// </summary>
        private void AddLabel10Text(  string text ) {
            if  ( label10.InvokeRequired ) {
                AddLabel10Callback d = new AddLabel10Callback(AddLabel10Text);
                // Invoke blocks the calling thread until the entry has been added on the UI
                // thread, so entries from one thread keep their order.
                this.Invoke(d, new object[] { text } );
            }
            else {
                // By this point the code is on the UI thread, so add_regularly_history is called
                // directly here, as reqularly_timer_start and timer_stop_proc do.
                add_regularly_history( text );
             }
        }
    }
}
