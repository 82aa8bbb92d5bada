using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;
using System.Management;
using System.IO;
using System.Drawing;
using System.Threading;
using JALSAZO_Common;

namespace FileCompBackup {
    // メインフォーム
    public partial class Form1 : Form {

    #region イベント

        #region ＜ＢＧ処理関係＞

            /// <summary>
            /// fast_copy, comp, back(所内コピー全体処理)
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {

                // exe_backgroundWorker lets button5_Click cancel whichever worker is running; each
                // RunWorkerCompleted handler sets it back to null.
                BackgroundWorker bgWorker = (BackgroundWorker)sender;
                exe_backgroundWorker = bgWorker;

                // A fresh token source for this run: button5_Click cancels it, and
                // parallel_copy_comp_wait disposes it and nulls the field from the finally block
                // below.
                async_token = new CancellationTokenSource();
                Backup_Param para = (Backup_Param)e.Argument;
                string src_path = para.src_path;
                string dest_path = para.dest_path;
                BackupDefinitions.proc_kind proc_kind = para.proc_kind;
                BackupDefinitions.Action_Kind action_kind = para.act_kind;
                bool disp_flg = para.disp_flg;
                bool disp_detail_flg = para.disp_detail_flg;

                sleep_evasion_start();// スリープ回避開始

                common_log.log_output(2, DateTime.Now.ToString() + "【" + BackupDefinitions.proc_kind_str[(int)proc_kind] 
                                        + " 開始】元：" + src_path + " → 先：" + dest_path);

                // ファイル数の算出
                int file_count;
                // Callback given to the counting routine so it can move progressBar1 while it
                // scans.
                common_form.SetProgressBar1Callback spcb1 = new common_form.SetProgressBar1Callback(SetProgressBar1);
                SetLabel4(BackupDefinitions.proc_kind_str[(int)proc_kind] + ":ファイル数算出中(バックアップ元)");
                down_form.clear_file_data();
                // size_list stays null unless both the download output and its size check are on;
                // it goes to the source-tree count and then to down_form.set_file_data, which runs
                // after down_form was cleared so no earlier data remains.
                List<common_download_check.FileSizeData> size_list = null;
                if (para.out_setting.download && para.out_setting.down_setting.size_check) {
                    size_list = new List<common_download_check.FileSizeData>();
                }
                file_count = common_file.file_count_proc(bgWorker, e, src_path, disp_detail_flg, spcb1, true, size_list);
                down_form.set_file_data(size_list);
                // With copy_del the destination tree is counted as well, because a second, reverse
                // pass over the destination follows below.
                if (action_kind == BackupDefinitions.Action_Kind.copy_del) {
                    SetLabel4(BackupDefinitions.proc_kind_str[(int)proc_kind] + ":ファイル数算出中(バックアップ先)");
                    file_count += common_file.file_count_proc(bgWorker, e, dest_path, disp_detail_flg, spcb1);
                }
                file_count += 1;// プログレスバーの表示区切りのため「+ 1」
                // Example: 100 counted files give a bar maximum of 101, and the bar starts at
                // value 1.
                SetProgressBar1(new common_form.ProgressBar_info(0, file_count, 1));

                SetLabel4(BackupDefinitions.proc_kind_str[(int)proc_kind] + "中");

                try {
                    bool done_flg = true;

                    int min_worker_threads;
                    int min_io_threads;
                    ThreadPool.GetMinThreads(out min_worker_threads, out min_io_threads);
                    int pp_thread = para.parallel_info.para_thread;
                    // If para_thread is above the current I/O minimum, the worker-thread minimum
                    // becomes para_thread; otherwise both minimums become the I/O minimum.
                    // Example: an I/O minimum of 8 with para_thread 16 gives SetMinThreads(16, 8),
                    // and para_thread 4 gives SetMinThreads(8, 8).
                    if (min_io_threads < pp_thread) {
                        ThreadPool.SetMinThreads(pp_thread, min_io_threads);
                    } else {
                        ThreadPool.SetMinThreads(min_io_threads, min_io_threads);
                    }

                    // Fast copy, manual or regular, copies the whole tree in parallel and skips
                    // every comparison pass.
                    if ((BackupDefinitions.proc_kind.fast_copy == proc_kind || BackupDefinitions.proc_kind.regularly_fast_copy == proc_kind)) {
                        dir_parallel_copy(bgWorker, e, para, new DirectoryInfo(src_path), 
                            new DirectoryInfo(dest_path), disp_flg, disp_detail_flg, -1, para.same_partition, true);
                        // This return still runs the finally block, so pending asynchronous copies
                        // are awaited and result_para is set.
                        return;
                    }

                    // A false result from the forward pass ends the job here; the finally block
                    // still waits for the asynchronous copies.
                    if (!comp_backup_proc(bgWorker, e, para, src_path, dest_path, proc_kind, -1, disp_flg, disp_detail_flg, ref done_flg)) {
                        return;
                    }

                    // Cancellation seen between the forward and reverse passes sets e.Cancel, so
                    // RunWorkerCompleted reports the job as cancelled.
                    if (bgWorker.CancellationPending) {
                        e.Cancel = true;
                        return;
                    }
                    // ミラーリングオプションが有効な場合に不足ファイルを比較先から削除(ダイレクト比較方式の場合は処理なし)
                    if (BackupDefinitions.proc_kind.back == proc_kind || BackupDefinitions.proc_kind.regularly_back == proc_kind) {
                        // With copy_del the reverse pass runs from destination to source as del,
                        // or as regularly_del for regular runs, so it finds the entries that exist
                        // only in the destination.
                        if (action_kind == BackupDefinitions.Action_Kind.copy_del) {
                            BackupDefinitions.proc_kind target_kind;
                            if (BackupDefinitions.proc_kind.regularly_back == proc_kind) {
                                target_kind = BackupDefinitions.proc_kind.regularly_del;
                            } else {
                                target_kind = BackupDefinitions.proc_kind.del;
                            }
                            if (!comp_backup_proc(bgWorker, e, para, dest_path, src_path, target_kind, -1, disp_flg, disp_detail_flg, ref done_flg)) {
                                return;
                            }
                            // 最後にプログレスバーの表示区切りのため、「プログレスバーの最大値へ設定」
                            bgWorker.ReportProgress(progressBar1.Maximum);
                        }
                    } else if (BackupDefinitions.proc_kind.comp == proc_kind) {
                        // 比較の場合は逆方向比較を実施
                        if (!comp_backup_proc(bgWorker, e, para, dest_path, src_path, BackupDefinitions.proc_kind.comp_rev, -1, disp_flg, disp_detail_flg, ref done_flg)) {
                            // A failed reverse comparison is only logged; the job still ends
                            // without error.
                            common_log.log_output(2, DateTime.Now.ToString() + "【" + BackupDefinitions.proc_kind_str[(int)proc_kind] 
                                + " 逆比較失敗】元：" + src_path + " → 先：" + dest_path);
                        }
                    }

                } finally {
                    // Runs on every exit path, early returns and exceptions included, so
                    // asynchronous copies finish before DoWork returns and the completion event
                    // fires.
                    parallel_copy_comp_wait(bgWorker, para, proc_kind, disp_flg);
                    // info_copy_rerun is called only after every asynchronous copy has been
                    // awaited.
                    info_copy_rerun(para, disp_flg);
                    // RunWorkerCompletedEventArgs does not carry the DoWork argument, so the
                    // completion handler reads the parameter from this field.
                    result_para = para;
                }
            }

            /// <summary>
            /// Runs on the UI thread for each ReportProgress call; a value outside 0..Maximum is
            /// not assigned, which keeps ProgressBar.Value from throwing, while the label text is
            /// still updated.
            /// </summary>
            private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e) {
                if (0 <= e.ProgressPercentage && e.ProgressPercentage <= progressBar1.Maximum) {
                    progressBar1.Value = e.ProgressPercentage;
                    // progress_update_flg and label4_update_flg record that the UI changed; the
                    // backgroundWorker2 handler does not set them.
                    progress_update_flg = true;
                }

                // Everything from the first '(' onward is dropped and the new UserState, if any,
                // appended in parentheses. Example: "copying(a.txt)" with state "b.txt" becomes
                // "copying(b.txt)", and an empty or null state leaves "copying".
                string l4 = label4.Text;
                int index = l4.IndexOf("(");
                if (-1 != index) {
                    l4 = l4.Remove(index);
                }
                if ((string)e.UserState != null && (string)e.UserState != string.Empty) {
                    l4 = l4 + "(" + (string)e.UserState + ")";
                }
                label4.Text = l4;
                label4_update_flg = true;
            }
            /// <summary>
            /// スリープ回避開始
            /// </summary>
            public void sleep_evasion_start(){
                // The timers tick only on the UI thread, so a call from DoWork is passed there.
                if (InvokeRequired) {
                    Invoke(new MethodInvoker(sleep_evasion_start));
                    return;
                }
                // The timers start only while one of the workers is busy; a call made from DoWork
                // always meets this, since that worker is running.
                if (backgroundWorker1.IsBusy || backgroundWorker2.IsBusy) {
                    // PC停止防止
                    if (CheckState.Checked == Form2Obj.checkBox4.CheckState) {
                        int interval;
                        try {
                            // textBox4 holds seconds; text that does not parse as an int falls
                            // back to 60, so "30" gives 30000 ms and "abc" gives 60000 ms.
                            interval = int.Parse(Form2Obj.textBox4.Text);
                        } catch {
                            interval = 60;
                        }
                        timer1.Interval = interval * 1000;
                        timer1.Enabled = true;
                    }
                    // timer2 ticks every 50 ms whenever a worker is busy, whether or not checkBox4
                    // is checked.
                    timer2.Interval = 50;
                    timer2.Enabled = true;
                }
            }
            /// <summary>
            /// スリープ回避解除
            /// </summary>
            public void sleep_evasion_end() {
                // Both timers are stopped unconditionally; each RunWorkerCompleted handler calls
                // this near its start.
                timer1.Enabled = false;
                timer2.Enabled = false;
            }
            /// <summary>
            /// Static pass-through that returns whatever SetThreadExecutionState returns for the
            /// given flags.
            /// </summary>
            public static EXECUTION_STATE SetExecutionState(EXECUTION_STATE state) {
                return SetThreadExecutionState(state);
            }

            /// <summary>
            /// fast_copy, comp, back(所内コピー全体処理)完了ステータス
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
                // result_para is assigned in DoWork's finally block, so it is set even when the
                // code inside that try ended by exception or cancellation.
                Backup_Param param = (Backup_Param)result_para;
                sleep_evasion_end();// スリープ回避解除
                // Columns are resized only when results exist.
                if (0 < listView1.Items.Count) {
                    listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                }

                // Only regular runs pass end_status on at the end.
                int end_status;
                // An error takes precedence over cancellation; on either one, the backup
                // confirmation and the copy error list below are skipped.
                if (e.Error != null) {
                    end_status = (int)BackupDefinitions.result_kind.err;
                    label4.Text = "エラー:" + e.Error.Message;
                    common_log.log_output(2, DateTime.Now.ToString() + "【エラーによる中断】" + e.Error.Message);
                } else {

                    if (e.Cancelled) {
                        end_status = (int)BackupDefinitions.result_kind.cancel;
                        label4.Text = BackupDefinitions.proc_kind_str[(int)param.proc_kind] + "はキャンセルされました。";
                        progressBar1.Value = 0;
                        label1.Text = "";
                        common_log.log_output(2, DateTime.Now.ToString() + "【キャンセルによる中断】");
                    } else {
                        end_status = (int)BackupDefinitions.result_kind.success;
                        progressBar1.Value = progressBar1.Maximum;

                        // A change exists when any result is neither outSide nor non; the loop
                        // stops at the first one.
                        bool chenge_exist_flg = false;// 変更ファイルの有無を検索
                        if (0 < result_list.Count) {
                            foreach (result_struct result_data in result_list) {
                                if (BackupDefinitions.disp_kind.outSide != result_data.disp_kind
                                    && BackupDefinitions.disp_kind.non != result_data.disp_kind) {

                                    chenge_exist_flg = true;
                                    break;
                                }
                            }
                        }

                        // Only a manual back run can offer the follow-up backup, and only when
                        // radioButton4 is checked and a change was found; every other kind just
                        // shows its finished text.
                        if (BackupDefinitions.proc_kind.back == param.proc_kind) {
                            if (radioButton4.Checked & chenge_exist_flg) {
                                label4.Text = "ファイルのバックアップ中";
                                // With chenge_file_check set, the dialog lists each chengeFile
                                // result whose source time is earlier than its destination time
                                // (CompareTo below 0), for example source 10:00 and destination
                                // 11:00.
                                if (chenge_file_check) {
                                    string msg1 = string.Empty;
                                    for (int i = 0; i < result_list.Count; i++) {
                                        if (BackupDefinitions.disp_kind.chengeFile == result_list[i].disp_kind
                                            && 0 > result_list[i].source_time.CompareTo(result_list[i].dest_time)) {

                                            msg1 += "\n[" + result_list[i].source_path + "] 元:" + result_list[i].source_time.ToString() 
                                                + " → 先:" + result_list[i].dest_time.ToString();
                                        }
                                    }
                                    string mes = "以下のファイルはバックアップ元よりバックアップ先の方が新しいファイルです。\n"
                                        + "ファイルのバックアップを実行しますか？\n\n"
                                        + "リスト内容を確認後、コンテキストメニューから実施することも可能です。\n\n"
                                        + msg1;
                                    // Yes runs after_back over every listed row through
                                    // all_chenge_proc with outSide entries left out; No keeps the
                                    // list so entries can still be run from the context menu.
                                    if (DialogResult.Yes == MessageBox.Show(mes, "実行確認", MessageBoxButtons.YesNo)) {
                                        all_chenge_proc(BackupDefinitions.proc_kind.after_back, false);
                                    } else {
                                        label4.Text = "ファイルのバックアップキャンセル";
                                    }
                                } else {
                                    string mes = "比較結果に基づきファイルのバックアップを実行しますか？\n\n"
                                        + "リスト内容を確認後、コンテキストメニューから実施することも可能です。";
                                    if (DialogResult.Yes == MessageBox.Show(mes, "実行確認", MessageBoxButtons.YesNo)) {
                                        all_chenge_proc(BackupDefinitions.proc_kind.after_back, false);
                                    } else {
                                        label4.Text = "ファイルのバックアップキャンセル";
                                    }
                                }
                            } else {
                                label4.Text = BackupDefinitions.proc_kind_str[(int)param.proc_kind] + "終了";
                            }
                        } else {
                            label4.Text = BackupDefinitions.proc_kind_str[(int)param.proc_kind] + "終了";
                        }

                        // Copy errors gathered in copy_err_msg are shown once; text longer than
                        // 1000 characters is cut to its first 1000 and a note is added.
                        if (copy_err_msg != string.Empty) {
                            if (1000 < copy_err_msg.Length) {
                                copy_err_msg = copy_err_msg.Substring(0, 1000) + "\n以下省略";
                            }

                            MessageBox.Show("以下のファイルがコピーできませんでした。\n\n【エラーファイル】\n" + copy_err_msg, "ファイルコピーエラー", MessageBoxButtons.OK);
                        }

                        common_log.log_output(2, DateTime.Now.ToString() + "【" + BackupDefinitions.proc_kind_str[(int)param.proc_kind] + " 終了】");
                    }
                }

                // Regular runs hand end_status (err, cancel or success) back to Form2Obj.
                if (param.proc_kind == BackupDefinitions.proc_kind.regularly_back || param.proc_kind == BackupDefinitions.proc_kind.regularly_fast_copy) {
                    // リアルタイム処理の完了処理
                    Form2Obj.regularly_buckup_completion(end_status);
                }
                // With the reference cleared, button5_Click does nothing until the next run.
                exe_backgroundWorker = null;

                param.Dispose();
                // Passing false ends the running state; select_change_proc passes true before it
                // starts backgroundWorker2.
                exec_state_change_proc(false, param.proc_kind);
            }

            /// <summary>
            /// Blocks the worker thread until parallel_info.exec_count reaches zero, showing how
            /// many asynchronous copies have finished, then disposes async_token. exec_count is the
            /// number of copies still outstanding, and this method only reads it.
            /// </summary>
            private void parallel_copy_comp_wait(BackgroundWorker bgWorker, Base_Param para, BackupDefinitions.proc_kind kind, bool disp_flg){
                Parallel_Copy_Info pp_info = para.parallel_info;

                if (0 < pp_info.exec_count) {
                    string pp_mes = string.Empty;
                    string wait_mes ;
                    // The heading tells whether cancellation was requested, since the wait takes
                    // place on both paths.
                    if (bgWorker.CancellationPending) {
                        wait_mes = "キャンセル中\n";
                    } else {
                        wait_mes = "終了待ち\n";
                    }

                    // pp_count_max is the number outstanding when waiting began; pp_count counts
                    // how many have finished since then.
                    int pp_count_max = pp_info.exec_count;
                    int pp_count = 0;
                    if (disp_flg) {
                        pp_mes = BackupDefinitions.proc_kind_str[(int)kind] + "による非同期でのコピー処理中です。 ";
                        SetLabel4(wait_mes + pp_mes + pp_count.ToString() + " / " + pp_count_max.ToString());
                        SetProgressBar1(new common_form.ProgressBar_info(0, pp_count_max + 1, pp_count + 1));
                    }
                    while (0 < pp_info.exec_count) {
                        // Each pass waits get_copy_delay_time(pp_info) before exec_count is
                        // checked again.
                        common.Delay(get_copy_delay_time(pp_info));
                        if (disp_flg) {
                            // The finished count is pp_count_max minus what remains, and the label
                            // and bar change only when it moves. Example: 5 outstanding at the
                            // start and 2 left give "3 / 5" and bar value 4 of 6.
                            int i = pp_count_max - pp_info.exec_count;
                            if (pp_count != i) {
                                pp_count = i;
                                SetLabel4(wait_mes + pp_mes + pp_count.ToString() + " / " + pp_count_max.ToString());
                                SetProgressBar1(new common_form.ProgressBar_info(0, pp_count_max + 1, pp_count + 1));
                            }
                        }
                    }
                    if (disp_flg) {
                        pp_mes = BackupDefinitions.proc_kind_str[(int)kind] + "による非同期でのコピー処理が完了しました。";
                        SetLabel4(wait_mes + pp_mes);
                        SetProgressBar1(new common_form.ProgressBar_info(0, pp_count_max + 1, pp_count_max + 1));
                    }
                }

                // Disposed on every call, even when nothing was pending; the null makes
                // button5_Click skip the token cancel.
                async_token.Dispose();
                async_token = null;
            }

            /// <summary>
            /// Collects every listed row, selected or not, and runs the collection with the given
            /// kind; a row with no matching result aborts the whole run after part_exec_set's
            /// message.
            /// </summary>
            private void all_chenge_proc(BackupDefinitions.proc_kind kind, bool outSide_exe_flg) {
                List<int> backup_exec_list = new List<int>();
                try {
                    foreach (ListViewItem item in listView1.Items) {
                        if (!part_exec_set(item, outSide_exe_flg, backup_exec_list)) {
                            return;
                        }
                    }
                    select_change_proc(kind, outSide_exe_flg, backup_exec_list);
                } finally {
                    backup_exec_list.Clear();
                    backup_exec_list = null;
                }
            }
        #endregion

        #region ＜バックアップ対象元パス・バックアップ対象先・ドラック＆ドロップ操作＞
            private void button3_Click(object sender, EventArgs e) {
                // Directory pickers fill textBox1 here and textBox2 in button4_Click, both
                // starting from root_path.
                common_dialog.dir_reference_to_TextBox(textBox1, root_path);
            }

            private void button4_Click(object sender, EventArgs e) {
                common_dialog.dir_reference_to_TextBox(textBox2, root_path);
            }

            /// <summary>
            /// The worker stops at its next CancellationPending check, and async_token cancels the
            /// asynchronous copies that watch it; the button is disabled so the request goes out
            /// once per run.
            /// </summary>
            private void button5_Click(object sender, EventArgs e) {
                if (exe_backgroundWorker != null) {
                    label1.Text += "キャンセル中（ファイルコピー中の場合、完了後にキャンセル）";
                    exe_backgroundWorker.CancelAsync();
                    if (async_token != null) {
                        async_token.Cancel();
                    }
                    button5.Enabled = false;
                }


            }

            private void textBox1_MouseDown(object sender, MouseEventArgs e) {
            
            }

            private void groupBox1_MouseDown(object sender, MouseEventArgs e) {
                // Pressing on the group box starts a drag carrying textBox1's text, which a text
                // box drop target takes as text.
                DoDragDrop(textBox1.Text, DragDropEffects.Copy);
            }

            private void textBox1_DragEnter(object sender, DragEventArgs e) {
                e.Effect = DragDropEffects.All;
            }

            private void textBox1_DragOver(object sender, DragEventArgs e) {
                e.Effect = DragDropEffects.All;
            }

            /// <summary>
            /// Dropped text is used as is; for dropped files or folders only the first path is
            /// taken, and a file is replaced by its folder, for example C:\a\b.txt becomes C:\a.
            /// </summary>
            private void textBox1_DragDrop(object sender, DragEventArgs e) {
                if (e.Data.GetDataPresent(DataFormats.Text)) {
                    textBox1.Text = (string)(e.Data.GetData(DataFormats.Text));
                } else if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                    string[] s = (string[])e.Data.GetData(DataFormats.FileDrop);
                    for (int i = 0; i < s.Length; i++) {
                        string paths = s[i];
                        string path = paths;
                        if (File.Exists(paths)) {
                            path = Path.GetDirectoryName(paths);
                        }
                        textBox1.Text = path;
                        break;
                    }
                }
            }

            private void textBox2_MouseDown(object sender, MouseEventArgs e) {

            }

            private void groupBox2_MouseDown(object sender, MouseEventArgs e) {
                // Same drag source as groupBox1_MouseDown, carrying textBox2's text.
                DoDragDrop(textBox2.Text, DragDropEffects.Copy);
            }

            private void textBox2_DragEnter(object sender, DragEventArgs e) {
                e.Effect = DragDropEffects.All;
            }

            private void textBox2_DragOver(object sender, DragEventArgs e) {
                e.Effect = DragDropEffects.All;
            }

            /// <summary>
            /// Same rules as textBox1_DragDrop, applied to textBox2.
            /// </summary>
            private void textBox2_DragDrop(object sender, DragEventArgs e) {
                if (e.Data.GetDataPresent(DataFormats.Text)) {
                    textBox2.Text = (string)(e.Data.GetData(DataFormats.Text));
                } else if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                    string[] s = (string[])e.Data.GetData(DataFormats.FileDrop);
                    for (int i = 0; i < s.Length; i++) {
                        string paths = s[i];
                        string path = paths;
                        if (File.Exists(paths)) {
                            path = Path.GetDirectoryName(paths);
                        }
                        textBox2.Text = path;
                        break;
                    }
                }
            }

            private void button6_Click(object sender, EventArgs e) {
                // Shows Form2Obj and brings it to the front; form2_disp_flg records that it was
                // opened here.
                Form2Obj.Show();
                Form2Obj.Activate();
                form2_disp_flg = true;
            }

            private void listView1_ColumnClick(object sender, ColumnClickEventArgs e) {
                // リストビューアイテムソーターを一時的に入れ替え
                listView1.ListViewItemSorter = listViewItemSorter;
                // クリックされた列をリストビューアイテムソーターに教える
                listViewItemSorter.Column = e.Column;
                // 入れ替えられたソート順でListViewをソート
                listView1.Sort();
            }

        #endregion

        #region ＜部分実行イベント＞

            /// <summary>
            /// バックアップ実行
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void ToolStripMenuItem_1_Click(object sender, EventArgs e) {
                // Runs the selected rows with outSide entries left out.
                part_exec(false);
            }

            /// <summary>
            /// 対象外ファイルのバックアップ実行
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void ToolStripMenuItem_8_Click(object sender, EventArgs e) {
                // Runs the selected rows with outSide entries included.
                part_exec(true);
            }

            private void part_exec(bool out_side_exec) {
                // An empty selection is rejected before any state changes.
                if (listView1.SelectedItems.Count == 0) {
                    // 未選択時
                    MessageBox.Show("結果が選択されておりません。ご確認ください。", "実行エラー", MessageBoxButtons.OK);
                    return;
                }

                // Turns the outSide prompt in chenge_proc back on for this run.
                outside_msg_check_flg = true;
                List<int> backup_exec_list = new List<int>();

                try {
                    // Each selected row adds its own index and its pending descendants without
                    // duplicates; one unmatched row aborts everything.
                    foreach (ListViewItem item in listView1.SelectedItems) {
                        if (!part_exec_set(item, out_side_exec, backup_exec_list)) {
                            return;
                        }
                    }

                    // The outSide choice only decides which indices were collected; false is
                    // passed on, so collected outSide entries reach chenge_proc's outSide branch
                    // and its prompt.
                    select_change_proc(BackupDefinitions.proc_kind.select_back, false, backup_exec_list);
                } finally {
                    backup_exec_list.Clear();
                    backup_exec_list = null;
                }
            }

            /// <summary>
            /// Finds the first result whose source_path matches the row's path column, adds its
            /// qualifying descendants, then adds the result itself unless it is done, child_err, or
            /// an excluded outSide entry. Returns false, after a message, when no result matches
            /// the row.
            /// </summary>
            private bool part_exec_set(ListViewItem item, bool outSide_exe, List<int> backup_exec_list) {
                bool find_flg = false;
                for (int i = 0; i < result_list.Count; i++) {
                    result_struct result = result_list[i];
                    if (common_path.path_equals(result.source_path, item.SubItems[(int)BackupDefinitions.column_index.path].Text)) {
                        // Descendants are added even when the matched result itself is skipped, so
                        // a done folder's unfinished children still run.
                        part_child_exec_set(i, outSide_exe, backup_exec_list);
                        if (result.result_kind != result_struct.Result_Kind.done 
                            && result.result_kind != result_struct.Result_Kind.child_err) {
                            if (outSide_exe || result.disp_kind != BackupDefinitions.disp_kind.outSide) {
                                // IndexOf keeps each index once when selected rows overlap, for
                                // example a folder and a file inside it.
                                if (-1 == backup_exec_list.IndexOf(i)) {
                                    backup_exec_list.Add(i);
                                }
                            }
                        }
                        find_flg = true;
                        break;
                    }
                }
                if (!find_flg) {
                    MessageBox.Show("表示している内容と内部のデータの整合性がとれません。\n再度、比較もしくはバックアップを実行してください。", "部分実行エラー", MessageBoxButtons.OK);
                }
                return find_flg;
            }

            /// <summary>
            /// Recursively adds the results below parent_index through their parent_index links,
            /// skipping done entries and, unless out_side_exec is set, outSide entries, together
            /// with their subtrees. Returns whether any direct child qualified.
            /// </summary>
            private bool part_child_exec_set(int parent_index, bool out_side_exec, List<int> backup_exec_list) {
                bool sub_find_flg = false;
                for (int j = 0; j < result_list.Count; j++) {
                    result_struct result2 = result_list[j];
                    if (parent_index == result2.parent_index) {
                        if (result2.result_kind != result_struct.Result_Kind.done) {
                            if (out_side_exec || result2.disp_kind != BackupDefinitions.disp_kind.outSide) {
                                sub_find_flg = true;
                                if (-1 == backup_exec_list.IndexOf(j)) {
                                    backup_exec_list.Add(j);
                                    // Recursion happens only for a newly added index, so each
                                    // subtree is walked at most once.
                                    part_child_exec_set(j, out_side_exec, backup_exec_list);
                                }
                            }
                        }
                    }
                }

                return sub_find_flg;
            }


            /// <summary>
            /// 選択された項目をバックアップ
            /// </summary>
            private void select_change_proc(BackupDefinitions.proc_kind proc_kind, bool outside_exec, List<int> backup_exec_list) {
                // A null or empty list gives a message and leaves the running state unchanged.
                if (backup_exec_list == null || 0 == backup_exec_list.Count) {
                    MessageBox.Show("バックアップ可能な項目がありませんでした。\n" + 
                        "既に実行されている場合、欄が灰色となっております。\n" +
                        "選択された項目をご確認ください。", "実行エラー", MessageBoxButtons.OK);
                    return;
                }

                // A false result from exec_state_change_proc(true, ...) stops the start.
                if (!exec_state_change_proc(true, proc_kind)) {
                    return;
                }

                Parallel_Copy_Info para = get_para_setting(proc_kind);
                if (para == null) {
                    return;
                }

                backgroundWorker2.WorkerReportsProgress = true;
                backgroundWorker2.WorkerSupportsCancellation = true;
                // Drive and partition are judged from the first queued entry only and apply to the
                // whole run; if the check fails, both are assumed to be the same.
                result_struct result = result_list[backup_exec_list[0]];
                bool same_drive;
                bool same_partition;
                if(!common_drive.same_drive_partition_check(result.source_path, result.dest_path, out same_drive, out same_partition)){
                    same_partition = true;
                    same_drive = true;
                }
                Part_Backup_Param param = new Part_Backup_Param(
                    backup_exec_list, proc_kind, get_act_kind(),
                    Form2Obj.get_copy_kind(same_drive), outside_exec, true,
                    Form2Obj.radioButton23.Checked, same_partition,
                    get_comp_setting(), get_out_side_setting(), para,
                    Form2Obj.radioButton9.Checked
                    );
                // The parameter reaches backgroundWorker2_DoWork as e.Argument.
                backgroundWorker2.RunWorkerAsync(param);
            }

            /// <summary>
            /// 選択されたアイテムをバックアップ実行(select_back, select_comp)
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e) {
                BackgroundWorker bgWorker = (BackgroundWorker)sender;
                exe_backgroundWorker = bgWorker;

                Part_Backup_Param param = (Part_Backup_Param)e.Argument;
                // A new token for this run, disposed by parallel_copy_comp_wait in the finally
                // block.
                async_token = new CancellationTokenSource();

                BackupDefinitions.proc_kind proc_kind = param.proc_kind;
                bool disp_flg = param.disp_flg;
                bool disp_detail_flg = param.disp_detail_flg;

                int file_count = 0;
                sleep_evasion_start();// スリープ回避開始

                common_form.SetProgressBar1Callback spcb1 = new common_form.SetProgressBar1Callback(SetProgressBar1);

                common_log.log_output(2, DateTime.Now.ToString() + "【" + BackupDefinitions.proc_kind_str[(int)param.proc_kind] + " 開始】ファイル数：" + param.backup_exec_list.Count.ToString());

                // ファイル数の算出
                SetLabel4(BackupDefinitions.proc_kind_str[(int)proc_kind] + ":ファイル数算出中");
                List<string> path_list = new List<string>();
                foreach (int index in param.backup_exec_list) {
                    path_list.Add(result_list[index].source_path);
                }
                // Counts the files under each queued source path, plus 1 as in backgroundWorker1;
                // for example 40 files give a bar maximum of 41 starting at 1.
                file_count = common_file.file_count_proc(bgWorker, e, path_list, disp_detail_flg, spcb1) + 1;
                SetProgressBar1(new common_form.ProgressBar_info(0, file_count, 1));

                SetLabel4(BackupDefinitions.proc_kind_str[(int)proc_kind] + "中");

                try{
                    // チェックされたファイルのバックアップを順番に実行
                    foreach (int result_index in param.backup_exec_list) {
                        // Cancellation is checked before each queued entry; the entry reached is
                        // marked cancel and the ones after it are left unchanged.
                        if (bgWorker.CancellationPending) {
                            e.Cancel = true;
                            result_set(result_struct.Result_Kind.cancel, result_index, true);
                            return;
                        } else {
                            bool outside_exe_flg = false;
                            // Forced outSide execution applies only to outSide entries, and only
                            // when outside_exec was set.
                            if (result_list[result_index].disp_kind == BackupDefinitions.disp_kind.outSide && param.outside_exec == true) {
                                outside_exe_flg = true;
                            }
                            // A failing entry does not stop the loop.
                            chenge_proc(bgWorker, e, result_index, param, outside_exe_flg, disp_flg, disp_detail_flg);
                        }
                    }
                } finally {
                    // Waits for asynchronous copies on every exit path before the parameter is
                    // stored for backgroundWorker2_RunWorkerCompleted.
                    parallel_copy_comp_wait(bgWorker, param, proc_kind, disp_flg);
                    path_list.Clear();
                    path_list = null;
                    result_para = param;
                }
            }

            /// <summary>
            /// 処理変更処理
            /// </summary>
            /// <param name="bgWorker"></param>
            /// <param name="e"></param>
            /// <param name="result_index"></param>
            /// <param name="para"></param>
            /// <param name="outside_exe_flg"></param>
            /// <param name="disp_flg"></param>
            /// <returns></returns>
            private bool chenge_proc(BackgroundWorker bgWorker, DoWorkEventArgs e, int result_index, Part_Backup_Param para, bool outside_exe_flg, bool disp_flg, bool disp_detail_flg) {
                // Runs one result entry: its unfinished children first, then the entry itself by
                // result_kind or, for a fresh entry, by its display kind. It marks the entry done
                // when every step succeeds and returns false if any failed; an index of -1 returns
                // false at once.
                if (-1 == result_index) {
                    return false;
                }
                BackupDefinitions.disp_kind execute_kind;
                bool ret_flg = true;

                result_struct result = result_list[result_index];
                // 子フォルダ実行
                for (int i = 0; i < result_list.Count; i++) {
                    // Children are handled depth-first before the parent, so a folder's contents
                    // are processed before the folder entry; a failing child makes the result
                    // false but does not stop the parent.
                    result_struct result_child = result_list[i];
                    if (result_index == result_child.parent_index && result_child.result_kind != result_struct.Result_Kind.done) {
                        if (!chenge_proc(bgWorker, e, i, para, outside_exe_flg, disp_flg, disp_detail_flg)) {
                            ret_flg = false;
                        }
                    }
                }


                // Forced outSide execution uses kind_backup instead of the displayed kind.
                if (outside_exe_flg) {
                    execute_kind = result.kind_backup;
                } else {
                    execute_kind = result.disp_kind;
                }

                try {
                    // Entries whose copy already ran repeat only the follow-up step: copy_done and
                    // info_err redo info_copy_and_result, and move_del_err redoes the source
                    // delete.
                    switch (result.result_kind) {
                        case result_struct.Result_Kind.copy_done:
                        case result_struct.Result_Kind.info_err: {
                                // A source that is no longer a file or a folder is passed over,
                                // and with ret_flg still true the entry is marked done.
                                if (File.Exists(result.source_path)) {
                                    FileInfo src_info = new FileInfo(result.source_path);
                                    FileInfo dest_info = new FileInfo(result.dest_path);
                                    if (!info_copy_and_result(para, src_info, dest_info, disp_flg, result_index, true)) {
                                        ret_flg = false;
                                    }
                                    break;
                                } else if (Directory.Exists(result.source_path)) {
                                    DirectoryInfo src_info = new DirectoryInfo(result.source_path);
                                    DirectoryInfo dest_info = new DirectoryInfo(result.dest_path);
                                    if (!info_copy_and_result(para, src_info, dest_info, disp_flg, result_index, true)) {
                                        ret_flg = false;
                                    }
                                    break;
                                }
                                break;
                            }
                        case result_struct.Result_Kind.move_del_err: {
                                if (!src_delete_and_result(para, result.source_path, result.dest_path, disp_flg, result_index, true)) {
                                    ret_flg = false;
                                }
                                break;
                            }
                        case result_struct.Result_Kind.done:
                            break;
                        case result_struct.Result_Kind.child_err://親フォルダで処理済なので処理しない
                            break;
                        default: {
                                // Fresh entries act on execute_kind.
                                switch (execute_kind) {
                                    case BackupDefinitions.disp_kind.newFile:
                                    case BackupDefinitions.disp_kind.chengeFile:
                                    case BackupDefinitions.disp_kind.verifyFile: { // verifyは後段でファイルコピー
                                            if (!file_copy(bgWorker, e, para, new FileInfo(result.source_path), new FileInfo(result.dest_path), disp_flg, result_index, para.same_partition)) {
                                                ret_flg = false;
                                            }
                                            break;
                                        }
                                    case BackupDefinitions.disp_kind.newDir: {
                                            if (!dir_copy(bgWorker, e, para, new DirectoryInfo(result.source_path), new DirectoryInfo(result.dest_path), para.act_kind, para.copy_kind, disp_flg, disp_detail_flg, result_index, para.same_partition)) {
                                                ret_flg = false;
                                            }
                                            break;
                                        }
                                    case BackupDefinitions.disp_kind.delFile: {
                                            if (!file_del(bgWorker, e, para, new FileInfo(result.source_path), disp_flg, result_index)) {
                                                ret_flg = false;
                                            }
                                            break;
                                        }
                                    case BackupDefinitions.disp_kind.delDir: {
                                            if (!dir_del(bgWorker, e, para, new DirectoryInfo(result.source_path), disp_flg, result_index)) {
                                                ret_flg = false;
                                            }
                                            break;
                                        }
                                    case BackupDefinitions.disp_kind.outSide: {	// 対象外
                                            // 対象外ファイル実行フラグがオフの場合、かつ、メッセージフラグがオフの場合は子階層の比較を行う。
                                            // 対象外ファイル実行フラグがオフの場合、かつ、メッセージフラグがオンの場合は「はい」、「いいえ」、「キャンセル」ボタンで分岐する。
                                            if (outside_msg_check_flg) {
                                                // 処理実行確認メッセージ
                                                DialogResult message_ret = MessageBox.Show("「" + result.source_path + "」は対象外ファイルです。" 
                                                    + "バックアップを実施しますか？\n"
                                                    + "実施する場合は「はい」、実施しない場合は「いいえ」、中断する場合は「キャンセル」を押してください。", 
                                                    "対象外ファイルの実行確認", MessageBoxButtons.YesNoCancel);
                                                // Yes goes on to the run below; answering Yes in the
                                                // second dialog also turns the prompt off and runs
                                                // every later outSide entry.
                                                if (DialogResult.Yes == message_ret) {
                                                    if (DialogResult.Yes == MessageBox.Show("これ以降全ての対象外ファイルに適用しますか？", 
                                                        "適用範囲確認", MessageBoxButtons.YesNo)) {
                                                        outside_msg_check_flg = false;
                                                        outside_backup_flg = true;
                                                    }
                                                } else if (DialogResult.No == message_ret) {
                                                    // No skips this entry without marking it done;
                                                    // answering Yes in the second dialog skips every
                                                    // later outSide entry without asking.
                                                    if (DialogResult.Yes == MessageBox.Show("これ以降全ての対象外ファイルに適用しますか？", "適用範囲確認", MessageBoxButtons.YesNo)) {
                                                        outside_msg_check_flg = false;
                                                        outside_backup_flg = false;
                                                    }

                                                    return ret_flg;
                                                } else if(DialogResult.Cancel == message_ret){
                                                    // Cancel marks the job cancelled and asks the worker
                                                    // to stop; backgroundWorker2_DoWork then marks the
                                                    // next queued entry cancel.
                                                    e.Cancel = true;
                                                    bgWorker.CancelAsync();
                                                    return ret_flg;
                                                }
                                            } else if(!outside_backup_flg) {
                                                // With the prompt off, a remembered No skips the
                                                // entry.
                                                return ret_flg;
                                            }
                                            
                                            // The entry is run again with forced execution, so
                                            // execute_kind is kind_backup on the second call.
                                            if (!chenge_proc(bgWorker, e, result_index, para, true, disp_flg, disp_detail_flg)) {
                                                ret_flg = false;
                                            }
                                            break;
                                        }
                                    case BackupDefinitions.disp_kind.attFile: {
                                            if (!info_copy_and_result(para, new FileInfo(result.source_path), new FileInfo(result.dest_path), disp_flg, result_index, true)) {
                                                ret_flg = false;
                                            }
                                            break;
                                        }
                                    case BackupDefinitions.disp_kind.attDir: {
                                            if (!info_copy_and_result(para, new DirectoryInfo(result.source_path), new DirectoryInfo(result.dest_path), disp_flg, result_index, true)) {
                                                ret_flg = false;
                                            }
                                            break;
                                        }
                                    case BackupDefinitions.disp_kind.matchFile: {//ファイル比較の場合
                                            // matchFile entries are removed with file_del, as
                                            // delFile entries are.
                                            if (!file_del(bgWorker, e, para, new FileInfo(result.source_path), disp_flg, result_index)) {
                                                ret_flg = false;
                                            }
                                            break;
                                        }
                                    case BackupDefinitions.disp_kind.dest_del_err:
                                    case BackupDefinitions.disp_kind.err: {
                                            // Errored entries with both paths are run again as a
                                            // full back between them; an entry missing a path
                                            // falls through with ret_flg still true and is marked
                                            // done below.
                                            if (!string.IsNullOrEmpty(result.source_path) && !string.IsNullOrEmpty(result.dest_path)) {
                                                bool done_flg = false;
                                                ret_flg = comp_backup_proc(bgWorker, e, para, result.source_path, result.dest_path, BackupDefinitions.proc_kind.back, result_index, disp_flg, disp_detail_flg, ref done_flg);
                                                if (ret_flg) {
                                                    result_set(result_struct.Result_Kind.done, result_index, true);
                                                }
                                            }
                                            break;
                                        }
                                    default:
                                        // An unknown kind shows a message but leaves ret_flg true,
                                        // so the entry is still marked done.
                                        MessageBox.Show("表示種別エラー：", execute_kind.ToString());
                                        break;
                                }
                                break;
                            }
                    }

                    if (ret_flg) {
                        done_result_set(result_index);
                    }

                } catch (Exception ex) {
                    // Any exception marks the entry err with the text from set_err_msg and returns
                    // false; the child loop above is outside this try.
                    string err_message = set_err_msg(2, BackupDefinitions.disp_str[(int)execute_kind]
                        , "", result.source_path, result.dest_path, ex, true, 
                        para.err_disp_delay);
                    err_result_set(para, result_struct.Result_Kind.err, result_index, true, result.source_path, result.dest_path, err_message);

                    return false;
                }
                return ret_flg;
            }

            /// <summary>
            /// Same label handling as backgroundWorker1_ProgressChanged, but label4 is rewritten
            /// directly and no update flags are set.
            /// </summary>
            private void backgroundWorker2_ProgressChanged(object sender, ProgressChangedEventArgs e) {
                if (0 <= e.ProgressPercentage && e.ProgressPercentage <= progressBar1.Maximum) {
                    progressBar1.Value = e.ProgressPercentage;
                }
                int index = label4.Text.IndexOf("(");
                if (-1 != index) {
                    label4.Text = label4.Text.Remove(index);
                }
                if ((string)e.UserState != null && (string)e.UserState != string.Empty) {
                    label4.Text = label4.Text + "(" + (string)e.UserState + ")";
                }
            }

            /// <summary>
            /// 全体処理完了ステータス
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
                // Stored by the finally block of backgroundWorker2_DoWork.
                Part_Backup_Param param = (Part_Backup_Param)result_para;

                // スリープ回避解除
                sleep_evasion_end();

                if (e.Error != null) {
                    label4.Text = "エラー:" + e.Error.Message;
                    common_log.log_output(2, DateTime.Now.ToString() + "【エラーによる中断】" + e.Error.Message);
                } else {
                    if (e.Cancelled) {
                        label4.Text = "キャンセルされました。";
                        progressBar1.Value = 0;
                        label1.Text = "";
                        common_log.log_output(2, DateTime.Now.ToString() + "【キャンセルによる中断】");
                    } else {
                        progressBar1.Value = progressBar1.Maximum;

                        label4.Text = "ファイルのバックアップ終了";

                        common_log.log_output(2, DateTime.Now.ToString() + "【" + BackupDefinitions.proc_kind_str[(int)param.proc_kind] + " 終了】ファイル数：" + param.backup_exec_list.Count.ToString());

                    }
                }

                // Columns are resized on every outcome.
                listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

                // Unlike the whole-tree handler, copy errors are shown here on every outcome and
                // without the 1000-character cut.
                if (copy_err_msg != string.Empty) {
                    MessageBox.Show("以下のファイルがコピーできませんでした。\n\n【エラーファイル】\n" + copy_err_msg, 
                        "ファイルコピーエラー", MessageBoxButtons.OK);
                }

                exe_backgroundWorker = null;

                param.Dispose();
                exec_state_change_proc(false, param.proc_kind);
            }

            /// <summary>
            /// リストビューの背景色を変更
            /// </summary>
            /// <param name="path"></param>
            /// <param name="color"></param>
            private void backcolor_change(string path, Color color) {
                // Colours every row whose path column equals path exactly, an ordinal
                // case-sensitive match, unlike the common_path.path_equals match used in
                // part_exec_set.
                for (int i = 0; i < listView1.Items.Count; i++) {
                    if (path.Equals(listView1.Items[i].SubItems[(int)BackupDefinitions.column_index.path].Text)) {
                        listView1.Items[i].BackColor = color;
                    }
                }
            }
            

        #endregion

        #region ＜リストビュー・コンテキストメニュー関係＞
            private void contextMenuStrip1_Opening(object sender, CancelEventArgs e) {
                // Row-specific actions need a selection, while clearing and copying the list need
                // only one row to exist.
                if (0 < listView1.SelectedItems.Count) {
                    // 1行以上選択時
                    ToolStripMenuItem_1.Enabled = true; //バックアップ実行
                    ToolStripMenuItem_2.Enabled = true; //算出部分表示
                    ToolStripMenuItem_3.Enabled = true; //バックアップ対象元フォルダを開く
                    ToolStripMenuItem_6.Enabled = true;  //バックアップ対象先フォルダを開く
                    ToolStripMenuItem_7.Enabled = true;  //バックアップ済みファイルを開く
                    this.CompDispToolStripMenuItem.Enabled = true;      //比較結果表示
                } else {
                    // 1行も選択されてない時
                    ToolStripMenuItem_1.Enabled = false;
                    ToolStripMenuItem_2.Enabled = false;
                    ToolStripMenuItem_3.Enabled = false;
                    ToolStripMenuItem_6.Enabled = false;
                    ToolStripMenuItem_7.Enabled = false;
                    this.CompDispToolStripMenuItem.Enabled = false;
                }

                if (0 < listView1.Items.Count) {
                    // 1行以上ある時
                    ToolStripMenuItem_4.Enabled = true; //リストビューを全て削除
                    ToolStripMenuItem_5.Enabled = true; //リストビューの内容をコピー
                } else {
                    // 1行もない時
                    ToolStripMenuItem_4.Enabled = false;
                    ToolStripMenuItem_5.Enabled = false;
                }
            }
        #endregion

    #endregion
    }

}
