/*
 * Runs scheduled backup jobs that are kept as rows of listView1, and handles the settings controls
 * of the same form. The next_time column of each row serves as the shared job state:
 * regularly_buckup_proc, under backupMutex, either starts the job through Form1Obj.buckup_proc and
 * marks it backup_exec, asks the user on a worker task via msg_check_proc (msg_check), or queues
 * it as backup_wait. regularly_buckup_completion writes the result into the single backup_exec
 * row, records history and posts the first backup_wait row back into regularly_buckup_proc. The
 * other handlers validate and edit the exclusion list listBox1 through outside_file_check, build
 * or overwrite job rows in regularly_setting_add, and apply log settings in reflect_proc. Every
 * edit marks unsaved changes through change_flg_proc.
 */
using System;
using System.Linq;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

using JALSAZO_Common;

namespace FileCompBackup
{
    public partial class Form2 : Form
    {
        /// <summary>
        /// Runs one scheduled job under backupMutex. A job whose ack (実行確認) column is "有り" first
        /// goes through a Yes/No confirmation, also when another backup is already executing. When
        /// that job comes back already marked backup_wait, it is a re-request and the prompt is
        /// skipped. If another backup is executing, the job is queued by marking it backup_wait,
        /// and regularly_buckup_completion starts it later.
        /// </summary>
        private void regularly_buckup_proc(ListViewItem item, int item_index, bool check_flg)
        {
            // WaitOne blocks until no other caller holds backupMutex, so two jobs cannot both see
            // execute_flg false and start together; the matching ReleaseMutex sits in the finally
            // block.
            backupMutex.WaitOne();

            // The early returns for a missing drive and for a pending confirmation are inside this
            // try, so the finally block still releases the mutex on those paths.
            try
            {
                // 実行前に確認が必要か（「定期バックアップ実行要求」の再要求ではない）
                bool msg_check_flg = check_flg && item.SubItems[(int)BackupDefinitions.regularly_column.ack].Text.Equals(BackupDefinitions.ack_str) &&
                    !item.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text.Equals(BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_wait]);
                // The test is Form1Obj.execute_flg, not regularly_backup_exec_flg, so any backup
                // Form1 is running makes this job ask first or queue instead of starting.
                if (!Form1Obj.execute_flg)
                {
                    bool copy_same_drive_flg;
                    bool copy_same_partition_flg;

                    string src_search_id;
                    string dst_search_id;
                    string src_partition;
                    string dst_partition;

                    // The id kind columns hold display text, which get_id_kind turns back into
                    // ID_Kind. serial_partition_split then separates the stored id into the value
                    // to search for and a partition part; regularly_setting_add builds serial ids
                    // with serial_partition_join.
                    common_drive.ID_Kind src_mount_id_kind = common_drive.get_id_kind(item.SubItems[(int)BackupDefinitions.regularly_column.src_id_kind].Text);
                    common_drive.ID_Kind dst_mount_id_kind = common_drive.get_id_kind(item.SubItems[(int)BackupDefinitions.regularly_column.dest_id_kind].Text);
                    common_drive.serial_partition_split(src_mount_id_kind, item.SubItems[(int)BackupDefinitions.regularly_column.src_id].Text, out src_search_id, out src_partition);
                    common_drive.serial_partition_split(dst_mount_id_kind, item.SubItems[(int)BackupDefinitions.regularly_column.dest_id].Text, out dst_search_id, out dst_partition);

                    // A null result means the drive recorded for this job was not found, and the
                    // job is then skipped and marked err.
                    string Tmp_src_dir = common_drive.drive_path_change(src_mount_id_kind, item.SubItems[(int)BackupDefinitions.regularly_column.src].Text, src_search_id, src_partition);
                    // The stored src and dest paths are mapped through the recorded drive
                    // identity, so a job still finds its folders after the drive has been mounted
                    // under another letter or path.
                    string Tmp_dst_dir = common_drive.drive_path_change(dst_mount_id_kind, item.SubItems[(int)BackupDefinitions.regularly_column.dest].Text, dst_search_id, dst_partition);

                    // ドライブが見つからない場合はコピーしない。
                    if (Tmp_src_dir == null || Tmp_dst_dir == null)
                    {
                        string err_msg, print_msg;
                        // The message uses the paths as stored in the row, not the resolved ones,
                        // so the log and label name the job as the user entered it.
                        string src_dst_dir_msg = "「" + item.SubItems[(int)BackupDefinitions.regularly_column.src].Text + "」→「" + item.SubItems[(int)BackupDefinitions.regularly_column.dest].Text + "」";
                        // The source is checked first, so when both drives are missing only the
                        // source is reported.
                        if (Tmp_src_dir == null)
                        {
                            err_msg = "バックアップ元のドライブ「" + common_drive.ID_Kind_str[(int)src_mount_id_kind] + "：" + item.SubItems[(int)BackupDefinitions.regularly_column.src_id].Text + "」がありません。";
                        }
                        else
                        {
                            err_msg = "バックアップ先のドライブ「" + common_drive.ID_Kind_str[(int)dst_mount_id_kind] + "：" + item.SubItems[(int)BackupDefinitions.regularly_column.dest_id].Text + "」がありません。";
                        }
                        // The same failure is both written to the log file and shown to the user
                        // through AddLabel10Text below.
                        common_log.log_output(2, DateTime.Now.ToString() + "【" + BackupDefinitions.proc_kind_str[(int)BackupDefinitions.proc_kind.regularly_back] + "エラー】" + err_msg + "(" + src_dst_dir_msg + ")");
                        print_msg = "バックアップ失敗" + src_dst_dir_msg;

                        AddLabel10Text(print_msg);

                        // err is neither backup_exec nor backup_wait, so
                        // regularly_buckup_completion will neither treat this row as finished nor
                        // start it from the queue.
                        SetViewText(item_index, (int)BackupDefinitions.regularly_column.next_time, BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.err]);
                        // No backup was started and regularly_backup_exec_flg stays unchanged; the
                        // finally block releases the mutex.
                        return;
                    }

                    // 本文継続前に、実行前に確認が必要か確認
                    if (msg_check_flg)
                    {
                        // 実行の確認の間。「次回時間」の内容から要求状況を見れるようにしておく
                        SetViewText(item_index, (int)BackupDefinitions.regularly_column.next_time, BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.msg_check]);
                        // The confirmation dialog runs on a separate task, so this method can
                        // return and release the mutex while the user decides. Until then the row
                        // shows msg_check so the pending request can be seen in the list.
                        Task.Factory.StartNew(() =>
                        {
                            // 開始許可を要求。確認メッセージへ
                            msg_check_proc(new regularly_item(item, item.Index));
                        });
                        // Nothing has started yet. msg_check_proc only marks the row backup_wait
                        // or cancel, so the job runs only when regularly_buckup_proc is called
                        // again for it; it then skips the prompt because of that mark.
                        return;
                    }
                    // This is set before the backup starts so regularly_backup_cancel can act on
                    // it, and regularly_buckup_completion (or a failed start below) clears it.
                    regularly_backup_exec_flg = true;
                    // The backup_exec marker is what regularly_buckup_completion searches for to
                    // find the row that finished, so only one row may hold it at a time.
                    SetViewText(item_index, (int)BackupDefinitions.regularly_column.next_time, BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_exec]);

                    // The action column is turned back into an Action_Kind here, and that value is
                    // passed to Form1Obj.buckup_proc below.
                    BackupDefinitions.Action_Kind action_kind;
                    // action_del is a display text that is not in Action_str, so it is matched
                    // first and mapped to copy_del. Every other text is looked up by its position
                    // in Action_str.
                    if (item.SubItems[(int)BackupDefinitions.regularly_column.action].Text.Equals(BackupDefinitions.action_del))
                    {
                        // 表示上「削除有り」と表記しているので、戻す
                        action_kind = BackupDefinitions.Action_Kind.copy_del;
                    }
                    else
                    {
                        // バックアップ先削除有無
                        action_kind = (BackupDefinitions.Action_Kind)Array.IndexOf(BackupDefinitions.Action_str, item.SubItems[(int)BackupDefinitions.regularly_column.action].Text);
                    }

                    // スクレパー機能
                    bool scraper = false;
                    // The scraper setting is read from this form's checkbox at start time, not
                    // from the job row. Form1Obj.clear_proc runs only when scraper mode is on.
                    if (checkBox14.Checked)
                    {
                        scraper = true;
                        Form1Obj.clear_proc();
                    }

                    // The copy kind is stored as display text and decoded by its position in
                    // Copy_Kind_str; Copy_Kind.non stands for automatic.
                    BackupDefinitions.Copy_Kind Tmp_Copy_Kind = (BackupDefinitions.Copy_Kind)Array.IndexOf(BackupDefinitions.Copy_Kind_str, item.SubItems[(int)BackupDefinitions.regularly_column.copy_kind].Text);

                    // If the comparison cannot be made, both paths are treated as on the same drive
                    // and the same partition, so auto mode then picks the same-drive copy kind.
                    if (!common_drive.same_drive_partition_check(Tmp_src_dir, Tmp_dst_dir, out copy_same_drive_flg, out copy_same_partition_flg))
                    {
                        // Forcing both flags to true when the check fails makes the auto mode
                        // below behave as for a same-drive copy.
                        copy_same_drive_flg = true;
                        copy_same_partition_flg = true;
                    }
                    // コピー方法が自動の場合、同一ドライブかどうかで決定
                    if (Tmp_Copy_Kind == BackupDefinitions.Copy_Kind.non)
                    {
                        // Only the same-drive flag chooses the automatic kind. The same-partition
                        // flag goes to buckup_proc separately.
                        Tmp_Copy_Kind = get_copy_kind(copy_same_drive_flg);
                    }

                    // Any result other than success ends the run here: the row is set to err at
                    // once.
                    if (Form1Obj.buckup_proc(Tmp_src_dir, Tmp_dst_dir, scraper, BackupDefinitions.proc_kind.regularly_back, action_kind, Tmp_Copy_Kind, copy_same_partition_flg) == BackupDefinitions.result_kind.success)
                    {
                        // The row stays backup_exec until regularly_buckup_completion replaces
                        // that mark with the final result.
                        AddLabel10Text("バックアップ開始「" + item.SubItems[(int)BackupDefinitions.regularly_column.src].Text + "」→「" + item.SubItems[(int)BackupDefinitions.regularly_column.dest].Text + "」");
                    }
                    else
                    {
                        AddLabel10Text("バックアップ失敗「" + item.SubItems[(int)BackupDefinitions.regularly_column.src].Text + "」→「" + item.SubItems[(int)BackupDefinitions.regularly_column.dest].Text + "」");
                        SetViewText(item_index, (int)BackupDefinitions.regularly_column.next_time, BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.err]);
                        // Clearing the flag on a failed start keeps regularly_backup_cancel from
                        // calling CancelAsync for a run that never began.
                        regularly_backup_exec_flg = false;
                    }
                }
                else if (msg_check_flg)
                {
                    // 実行中のバックアップの後に回す前に確認する（はいで実行待ち、いいえでキャンセル）
                    SetViewText(item_index, (int)BackupDefinitions.regularly_column.next_time, BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.msg_check]);
                    // item.Index is read inside the lambda when the task runs, not at this call.
                    // If rows move before the user answers, the reply is written to the position
                    // read at that moment.
                    Task.Factory.StartNew(() => msg_check_proc(new regularly_item(item, item.Index)));
                }
                else
                {
                    // This is the queue marker. regularly_buckup_completion starts the first row
                    // holding backup_wait once the running backup ends.
                    item.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text = BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_wait];
                }
            }
            finally
            {
                // A Mutex must be released by the thread that acquired it, which is one reason the
                // confirmation dialogs run on separate tasks instead of being awaited while the
                // mutex is held.
                backupMutex.ReleaseMutex();
            }
            return;
        }

        /// <summary>
        /// Runs on a worker task, not the UI thread. "No" marks the row cancel, and "Yes" marks it
        /// backup_wait so a later call starts it without asking again. The index is the one
        /// captured when the request was made.
        /// </summary>
        private void msg_check_proc(object obj)
        {
            // The callers shown pass a regularly_item that holds the row and an index, and the
            // index, not the item, is used for the writes below.
            regularly_item reg_item = (regularly_item)obj;
            ListViewItem item = reg_item.item;
            int item_index = reg_item.item_index;

            // On this worker task the modal dialog blocks only the task, so the UI and other job
            // handling keep running while the question is open.
            DialogResult ret = MessageBox.Show("「" + item.SubItems[(int)BackupDefinitions.regularly_column.src].Text + "」→「" + item.SubItems[(int)BackupDefinitions.regularly_column.dest].Text + "」のバックアップを実施しますか？\n\n\tバックアップを実行する場合、「はい」\n\tバックアップしない場合、「いいえ」\nを押してください。", "定期バックアップ実行確認", MessageBoxButtons.YesNo);

            // Neither answer starts the backup here. Yes only leaves the row marked backup_wait,
            // for regularly_buckup_completion or the next call to regularly_buckup_proc to pick
            // up.
            if (DialogResult.No == ret)
            {
                SetViewText(item_index, (int)BackupDefinitions.regularly_column.next_time, BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.cancel]);
            }
            else if (DialogResult.Yes == ret)
            {
                // 実行要求
                SetViewText(item_index, (int)BackupDefinitions.regularly_column.next_time, BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_wait]);
            }
        }

        /// <summary>
        /// Returns true only when a scheduled backup is marked running here, Form1 reports a run in
        /// progress and its worker exists. The row is not changed here, because the cancel result
        /// comes back through regularly_buckup_completion.
        /// </summary>
        private bool regularly_backup_cancel()
        {
            if (regularly_backup_exec_flg && Form1Obj.execute_flg)
            {
                // キャンセルは直ちに反映するため、直接BackgroundWorkerを叩く。
                if (Form1.exe_backgroundWorker != null)
                {
                    // CancelAsync only requests a stop by setting CancellationPending; the backup
                    // ends when the worker notices the request.
                    Form1.exe_backgroundWorker.CancelAsync();
                    return true;
                }
                // Both flags say a backup is running, but with no worker object there is nothing
                // to cancel, so the caller is told that cancelling did not happen.
                return false;
            }
            return false;
        }

        /// <summary>
        /// Takes the int form of BackupDefinitions.result_kind. It clears the running flag, updates
        /// the one backup_exec row and its history, and then hands at most one queued row to
        /// regularly_buckup_proc.
        /// </summary>
        public void regularly_buckup_completion(int result_kind)
        {
            int item_index = -1;

            // The flag is cleared first, so regularly_backup_cancel stops acting on the finished
            // run even if no row is found below.
            regularly_backup_exec_flg = false;

            // 定期バックアップ実行中の項目を確認(実行中は複数存在しない)
            foreach (ListViewItem item in listView1.Items)
            {
                // The first match wins. This relies on regularly_buckup_proc marking only one row
                // backup_exec at a time.
                if (item.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text.Equals(BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_exec]))
                {
                    item_index = item.Index;
                    break;
                }
            }

            // This happens when no row still shows backup_exec, for example when the row was
            // deleted while its backup ran. The source name is then recovered from label10 for the
            // log.
            if (item_index == -1)
            {
                // 設定項目が実行中に削除されていたら起こる
                string msg = "不明";
                // For label10 text such as バックアップ開始「C:\data」→「D:\bk」, the part between the first 「
                // and the next 」 is taken. Without either bracket the name stays 不明.
                int start = label10.Text.IndexOf("「");
                if (start != -1)
                {
                    int end = label10.Text.IndexOf("」", start);
                    if (end != -1)
                    {
                        // In that example 「 is at index 8 and 」 at 16, so Substring(9, 7) yields
                        // C:\data.
                        msg = label10.Text.Substring(start + "「".Length, end - start - "「".Length);
                    }
                }
                common_log.log_output(2, DateTime.Now.ToString() + "【定期バックアップのリスト更新失敗】定期バックアップ中にバックアップ元「" + msg + "」がリストから削除された可能性があります。");
            }
            else
            {
                // 次回時間にセット。
                string tmp_next_time = string.Empty;
                string fin_msg = string.Empty;
                // Any value other than success, cancel or err leaves both strings empty: the
                // next_time cell is then cleared, and the history reads バックアップ「…」→「…」.
                if (result_kind == (int)BackupDefinitions.result_kind.success)
                {
                    // Jobs whose timing text starts with timing_str[cycle] (周期) get
                    // backup_comp_cycle; all others get backup_comp.
                    if (listView1.Items[item_index].SubItems[(int)BackupDefinitions.regularly_column.timing].Text.IndexOf(BackupDefinitions.timing_str[(int)BackupDefinitions.timing.cycle]) == 0)
                    {
                        tmp_next_time = BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_comp_cycle];
                    }
                    else
                    {
                        tmp_next_time = BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_comp];
                    }
                    // fin_msg becomes part of the history line, for example
                    // バックアップ完了「C:\data」→「D:\bk」.
                    fin_msg = "完了";

                }
                else if (result_kind == (int)BackupDefinitions.result_kind.cancel)
                {
                    tmp_next_time = BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.cancel];
                    fin_msg = "キャンセル";
                }
                else if (result_kind == (int)BackupDefinitions.result_kind.err)
                {
                    tmp_next_time = BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.err];
                    fin_msg = "エラー";
                }

                // Writing the result replaces backup_exec, so this row will not be mistaken for
                // the running job by a later completion.
                listView1.Items[item_index].SubItems[(int)BackupDefinitions.regularly_column.next_time].Text = tmp_next_time;

                add_regularly_history("バックアップ" + fin_msg + "「" + listView1.Items[item_index].SubItems[(int)BackupDefinitions.regularly_column.src].Text + "」→「" + listView1.Items[item_index].SubItems[(int)BackupDefinitions.regularly_column.dest].Text + "」");
            }

            // Only the first waiting row is started, with check_flg true. Because that row already
            // holds backup_wait, it runs without a confirmation. Any further rows wait for the next
            // completion.
            foreach (ListViewItem item in listView1.Items)
            {
                // Rows are scanned in list order, so the queued row nearest the top runs first,
                // whatever order the rows were queued in.
                if (item.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text.Equals(BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_wait]))
                {
                    // 待機中の次の定期バックアップを実行。Form1はこの呼び出しの後に実行中を解除するので、その後で開始する
                    ListViewItem next_item = item;
                    // next_item is copied so that the lambda captures this row. If Form1's
                    // execute_flg is still set when the posted call runs, the row (already
                    // backup_wait, so no prompt) takes the queue branch and is marked backup_wait
                    // again.
                    Form1Obj.BeginInvoke((MethodInvoker)(() => regularly_buckup_proc(next_item, next_item.Index, true)));
                    break;
                }
            }
        }

        /// <summary>
        /// Saves only the job list to Form1.conf_file. It returns true only when saving failed with
        /// a non-empty list, disp_flg was set and the user pressed Cancel in the prompt that offers
        /// to stop exiting.
        /// </summary>
        public bool regularly_time_save_proc(bool disp_flg = true)
        {
            bool backup_return_flg = false;

            // common_save is shared, so it is cleared before listView1 is registered as the only
            // control to write.
            common_save.Clear();

            // 定期実行
            common_save.set_control_setting(listView1);

            // リストが0の場合は保存失敗を通知しない。
            if (!common_save.update_proc(Form1.conf_file, common_encode.default_encode, Form1.temporary_dir, false))
            {
                // A failed save with an empty list is neither logged nor shown.
                if (listView1.Items.Count > 0)
                {
                    common_log.log_output(2, DateTime.Now.ToString() + "【設定ファイル保存エラー】" + common_save.err_msg);
                    // With disp_flg false a failure is still logged, but the method returns false.
                    if (disp_flg)
                    {
                        string err_msg = "バックアップ設定の自動更新に失敗しました。" + "\n" + "終了しますか？終了をキャンセルしますか？" + "\n\n" + common_save.err_msg;
                        if (DialogResult.Cancel == MessageBox.Show(err_msg, "バックアップ設定更新エラー", MessageBoxButtons.OKCancel))
                        {
                            backup_return_flg = true;
                        }
                    }
                }
            }
            return backup_return_flg;
        }

        /// <summary>
        /// Lets only the digits 0 to 9 and backspace (0x08) through. For example '5' passes, while
        /// '-', 'a' and control keys such as Ctrl+C (0x03) are swallowed by setting Handled.
        /// </summary>
        private void decimal_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == '.' || e.KeyChar < '0' || '9' < e.KeyChar) && e.KeyChar != 0x08)
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Shared handler for controls whose change only needs to mark the settings as unsaved.
        /// </summary>
        private void ChangedCheck(object sender, EventArgs e)
        {
            change_flg_proc(true);
        }


        /// <summary>
        /// While init_flg is true, as during loading, calls are ignored unless force_flg is set.
        /// The save button button1 is enabled exactly when change_flg is true.
        /// </summary>
        public void change_flg_proc(bool flg, bool force_flg = false)
        {
            if (force_flg || !init_flg)
            {
                change_flg = flg;
                button1.Enabled = flg;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            save_proc(true);
        }

        private void button22_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Opens a folder browser that starts at Form1.root_path and writes the chosen folder
            // into the text box.
            common_dialog.dir_reference_to_TextBox(textBox1, Form1.root_path);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            common_dialog.dir_reference_to_TextBox(textBox2, Form1.root_path);
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // Copies the source and destination paths from the main form into this form; button10
            // copies them the other way.
            textBox1.Text = Form1Obj.textBox1.Text;
            textBox2.Text = Form1Obj.textBox2.Text;
        }

        private void button10_Click(object sender, EventArgs e)
        {
            Form1Obj.textBox1.Text = textBox1.Text;
            Form1Obj.textBox2.Text = textBox2.Text;
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // An empty text box is ignored without a message; the other rules are checked in
            // add_outside_file.
            if (string.Empty != textBox3.Text)
            {
                if (add_outside_file(textBox3.Text))
                {
                    ChangedCheck(sender, e);
                }
            }
        }

        /// <summary>
        /// Returns true only when the entry passed outside_file_check and was added, so callers
        /// mark unsaved changes only in that case.
        /// </summary>
        private bool add_outside_file(string str)
        {
            if (outside_file_check(str))
            {
                // すべて未選択化
                for (int i = 0; i < listBox1.Items.Count; i++)
                {
                    // Clearing every selection first means that only the new entry ends up
                    // selected, even when listBox1 allows several selections.
                    listBox1.SetSelected(i, false);
                }

                // リストの一番下に表示
                listBox1.Items.Add(str);
                listBox1.SetSelected(listBox1.Items.Count - 1, true);
                // Setting TopIndex to the last index scrolls the new entry into view.
                listBox1.TopIndex = listBox1.Items.Count - 1;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rules for an exclusion entry. It must not be empty. It must not match an existing entry,
        /// compared case-insensitively. It may contain one '*' anywhere, or exactly two with one at
        /// each end and at least one character between. "*.tmp" and "*abc*" pass, while "**",
        /// "a*b*" and "*a*b*" fail. The list is listBox1 unless another is given (the download-check
        /// window's name list follows the same rules).
        /// </summary>
        internal bool outside_file_check(string str, ListBox list = null)
        {
            int ext_file_strp, ext_file_strp1;
            // A list passed by the caller is checked instead of listBox1; the wildcard rules stay
            // the same.
            ListBox entries = list ?? listBox1;

            // Only the exact empty string is rejected here, and without a message; text of spaces
            // only passes.
            if (str == string.Empty)
            {
                return false;
            }

            for (int i = 0; i < entries.Items.Count; i++)
            {
                // Both sides are lowercased, so "ABC.txt" counts as a duplicate of "abc.TXT".
                // Editing an entry back to its own text also fails here.
                if (entries.Items[i].ToString().ToLower().Equals(str.ToLower()))
                {
                    MessageBox.Show("すでに登録されています。", "対象外ファイル名 重複エラー", MessageBoxButtons.OK);
                    return false;
                }
            }

            ext_file_strp = 0;
            ext_file_strp1 = 0;

            // 「*」が複数の場合のエラー処理
            if (-1 != (ext_file_strp = str.IndexOf("*")))
            {
                // The second search starts just after the first '*'. When there is no second '*',
                // the entry is accepted with its single wildcard anywhere, including "*" alone.
                if (-1 != (ext_file_strp1 = str.IndexOf("*", ext_file_strp + "*".Length)))
                {
                    // Trace: "**" gives 0 and 1, which are adjacent, so it fails; "a*b*" fails
                    // because the first '*' is not at 0; "*abc*" gives 0 and 4 = length - 1, so it
                    // passes. A third '*' cannot slip through, because the second one found is
                    // then not the last character.
                    if (ext_file_strp + "*".Length == ext_file_strp1 || ext_file_strp != 0 || ext_file_strp1 != str.Length - "*".Length)
                    {
                        MessageBox.Show("ワイルドカード「*」が2つ以上で記述されており、書式が間違っています。\n2つ使う場合は、文字列を挟む(*XYZ*)場合のみ使用可能です。\n変更してください。", "対象外ファイル名 設定エラー", MessageBoxButtons.OK);
                        return false;
                    }
                }
            }

            // Reached for a string with no '*', one '*', or a '*' at each end with text between.
            return true;
        }

        /// <summary>
        /// Deletes the selected entries and then selects the entry that now sits where the first
        /// deleted one was, or the last entry if none is there.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            bool change = false;
            int new_index = -1;

            // The loop goes from the highest selected index down, so removing an entry does not
            // shift the indices still to be removed, and new_index ends as the lowest one.
            // Example: with 2 and 5 selected out of 7 entries, 5 is removed, then 2, and index 2
            // of the remaining 5 is selected.
            for (int i = listBox1.SelectedIndices.Count; i > 0; i--)
            {
                new_index = listBox1.SelectedIndices[i - 1];
                listBox1.Items.RemoveAt(listBox1.SelectedIndices[i - 1]);
                change = true;
            }

            if (change == true)
            {
                ChangedCheck(sender, e);

                // When the deleted entries were at the end, the lowest deleted index is past the
                // end, so the last remaining entry is selected instead; an emptied list selects
                // nothing.
                if (listBox1.Items.Count > new_index)
                {
                    listBox1.SetSelected(new_index, true);
                }
                else if (listBox1.Items.Count > 0)
                {
                    listBox1.SetSelected(listBox1.Items.Count - 1, true);
                }
            }
        }

        /// <summary>
        /// The check box enables or disables everything in groupBox16 and also counts as an unsaved
        /// change.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            // 有効化チェックボックスと連動させる。
            groupBox16.Enabled = checkBox3.Checked ? true : false;
            ChangedCheck(sender, e);
        }


        private void button7_Click(object sender, EventArgs e)
        {
            common_dialog.file_reference(textBox3, Form1.root_path);
        }

        private void button8_Click(object sender, EventArgs e)
        {
            // ShowDialog does not dispose the form when it closes, so it is disposed explicitly
            // once the dialog returns.
            JalneVio.Form_Version form = new JalneVio.Form_Version(Form1Obj.auth_ack_proc);
            form.ShowDialog();
            form.Dispose();
        }

        private void comp_condition_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps at least one of checkBox6, checkBox7 and checkBox16 checked: when unchecking
            // leaves none, checkBox7 is rechecked if checkBox6 was the sender, and otherwise
            // checkBox6 is.
            if (checkBox6.Checked == false && checkBox7.Checked == false && checkBox16.Checked == false)
            {
                if (sender == checkBox6)
                {
                    checkBox7.Checked = true;
                }
                else
                {
                    checkBox6.Checked = true;
                }
            }
            // groupBox36 depends only on checkBox6 and checkBox7; checkBox16 alone leaves it
            // disabled.
            groupBox36.Enabled = (checkBox6.Checked || checkBox7.Checked);
            ChangedCheck(sender, e);
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            // numericUpDown3 is usable only while radioButton3 is selected.
            if (radioButton3.Checked == true)
            {
                numericUpDown3.Enabled = true;
            }
            else
            {
                numericUpDown3.Enabled = false;
            }
            bufsize_Changed(sender, e);
        }

        /// <summary>
        /// Marks both unsaved settings and pending log settings, and enables button9 so that
        /// reflect_proc can be run on its own.
        /// </summary>
        private void ReflectCheck(object sender, EventArgs e)
        {
            change_flg_proc(true);
            reflect_flg = true;
            button9.Enabled = true;
        }

        /// <summary>
        /// Applies the log settings from the form to common_log. It returns false only when logging
        /// is on with no file name, and it does nothing but return true when reflect_flg is false.
        /// </summary>
        public bool reflect_proc(bool disp_flg)
        {
            if (reflect_flg == true)
            {
                common_log.log_start_kind log_kind = common_log.log_start_kind.start;
                string log_change_str = string.Empty;

                // ログ出力有効時にファイル名が未設定であると通知する。
                if (checkBox8.Checked == true && string.IsNullOrEmpty(textBox8.Text))
                {
                    // The failure is returned to the caller even when disp_flg is false; only the
                    // message is suppressed.
                    if (disp_flg)
                    {
                        MessageBox.Show("ログファイル名が設定されていません。", "ログ設定エラー", MessageBoxButtons.OK);
                    }
                    return false;
                }

                try
                {
                    // log_count_max値の更新
                    UInt64 log_count_max_val = UInt64.Parse(textBox6.Text);

                    // UInt64.Parse rejects empty, negative or non-numeric text, which leads to the
                    // default of 500 below; a value such as 3000000000 is clamped to 2147483647
                    // with a notice.
                    if (Int32.MaxValue < log_count_max_val)
                    {
                        if (disp_flg)
                        {
                            MessageBox.Show("最大ログ数が設定可能な最大（" + int.MaxValue.ToString() + "）をオーバーしています。" + "\n" + "最大数を設定します。", "ログ設定エラー", MessageBoxButtons.OK);
                        }
                        log_count_max_val = int.MaxValue;
                    }
                    // After clamping, the value fits in int, so this cast cannot overflow.
                    common_log.log_count_max = (int)log_count_max_val;
                }
                catch
                {
                    if (disp_flg)
                    {
                        MessageBox.Show("最大ログ数の取得に失敗しました。初期値：500を設定します。", "ログ設定エラー", MessageBoxButtons.OK);
                    }
                    common_log.log_count_max = 500;
                }

                try
                {
                    // log_level値の更新
                    common_log.log_level = (int)numericUpDown2.Value;
                }
                catch
                {
                    // If converting the numeric control's value to int throws, the level falls
                    // back to 2.
                    common_log.log_level = 2;
                }

                // Once logging has already started, a different non-empty name is held as a change
                // request for log_start; otherwise the name is set directly. The change reaches
                // log_start only when output is currently off.
                if (common_log.log_execed() == true)
                {
                    // ログファイル名が変更された場合
                    if (textBox8.Text != string.Empty && !common_log.get_log_file_name().Equals(textBox8.Text))
                    {
                        log_kind = common_log.log_start_kind.change;
                        log_change_str = textBox8.Text;
                    }
                }
                else
                {
                    if (textBox8.Text != string.Empty)
                    {
                        common_log.set_log_file_name(textBox8.Text);
                    }
                }

                // ログ作成設定がチェックされている場合
                if (CheckState.Checked == checkBox8.CheckState)
                {
                    // Logging is started only when output is off, so pressing reflect again while
                    // logging runs does not restart it.
                    if (common_log.log_output_flg == false)
                    {
                        common_log.log_output_flg = true;

                        // The place for adding to backup file names is the extension unless
                        // radioButton29 (front of the name) or radioButton30 (rear of the name) is
                        // selected.
                        common_file.Add_Place_Kind backup_ext_pos = common_file.Add_Place_Kind.extension;
                        if (radioButton29.Checked == true)
                        {
                            backup_ext_pos = common_file.Add_Place_Kind.file_name_flont;
                        }
                        else if (radioButton30.Checked == true)
                        {
                            backup_ext_pos = common_file.Add_Place_Kind.file_name_rear;
                        }

                        // Text in textBox5 that cannot be parsed as an int gives 0.
                        int spdate_add_max = 0;
                        try
                        {
                            spdate_add_max = int.Parse(textBox5.Text);
                        }
                        catch
                        {
                            // 取得に失敗した場合は0
                        }
                        // The parameter object is filled from the form's backup options, and
                        // log_start receives it together with the encoding picked in comboBox3.
                        common_file.Backup_Param param = new common_file.Backup_Param(backup_ext_pos
                                                                                        , textBox13.Text

                                                                                        , radioButton25.Checked
                                                                                        , spdate_add_max
                                                                                        , radioButton27.Checked
                                                                                        , checkBox17.Checked
                        );
                        // ログの出力を開始
                        common_log.log_start(log_kind, log_change_str, common_encode.get_encode(comboBox3.SelectedIndex), param);
                    }
                }
                else
                {
                    // The flag is cleared before log_end, so the output is marked off before the
                    // log file is finished.
                    if (common_log.log_output_flg == true)
                    {
                        // ログファイルの出力をOFF
                        common_log.log_output_flg = false;
                        // ファイルの出力を完了
                        common_log.log_end();
                    }
                }
                // 反映し終わった後、「反映」ボタンを無効化
                button9.Enabled = false;
            }
            // Also reached when nothing needed reflecting.
            return true;
        }

        private void button9_Click(object sender, EventArgs e)
        {
            reflect_proc(true);
        }

        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            // Although this handler is named after radioButton5, groupBox6 and checkBox23 follow
            // radioButton7, and checkBox13 follows radioButton12.
            groupBox6.Enabled = (radioButton7.Checked == true) ? true : false;
            checkBox23.Enabled = (radioButton7.Checked == true) ? true : false;

            if (radioButton12.Checked == true)
            {
                checkBox13.Enabled = true;
            }
            else
            {
                checkBox13.Enabled = false;
            }

            ChangedCheck(sender, e);
        }

        private void radioButton11_CheckedChanged(object sender, EventArgs e)
        {
            // numericUpDown5 is disabled while radioButton11 is selected and enabled otherwise.
            if (radioButton11.Checked == true)
            {
                numericUpDown5.Enabled = false;
            }
            else
            {
                numericUpDown5.Enabled = true;
            }
            ChangedCheck(sender, e);
        }



        /// <summary>
        /// Dropped text is used as it is. For dropped files only the first path is put in textBox3,
        /// because the loop breaks after one pass.
        /// </summary>
        private void textBox3_DragDrop(object sender, DragEventArgs e)
        {
            // ドロップされたのが文字列であることを確認
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                // テキストを取得
                textBox3.Text = (string)e.Data.GetData(DataFormats.Text);
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // ドラッグアンドドロップされたファイル名を取得
                string[] strNames = (string[])e.Data.GetData(DataFormats.FileDrop);

                for (int i = 0; i < strNames.Length; i++)
                {
                    // ドロップされたファイルの名前をテキストボックスに表示
                    string fullpath = strNames[i];
                    textBox3.Text = fullpath;
                    break;
                }
            }
        }

        /// <summary>
        /// Every drag is accepted on entry whatever its data; the drop handler ignores formats
        /// other than text and files.
        /// </summary>
        private void textBox3_DragEnter(object sender, DragEventArgs e)
        {
            // 一旦すべてドロップ許可指定
            e.Effect = DragDropEffects.All;
            return;
        }

        private void textBox3_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// Dropped text is added as one entry. Each dropped file path is validated and added on its
        /// own, so every duplicate shows its own message while valid paths are still added.
        /// </summary>
        private void listBox1_DragDrop(object sender, DragEventArgs e)
        {
            // ドロップされたのが文字列であることを確認
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                string tmp = (string)e.Data.GetData(DataFormats.Text);
                if (add_outside_file(tmp))
                {
                    ChangedCheck(sender, e);
                }
                return;
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // ドラッグアンドドロップされたファイル名を取得

                string[] strNames = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Paths are added in the order the drop supplies them, and each successful add
                // marks the settings as changed.
                for (int i = 0; i < strNames.Length; i++)
                {
                    // ドロップされたファイルの名前をリストに追加
                    string fullpath = strNames[i];
                    if (add_outside_file(fullpath))
                    {
                        ChangedCheck(sender, e);
                    }
                }
                return;
            }
        }
        private void listBox1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void listBox1_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// Copies the first selected entry into textBox3, where it can be edited and written back
        /// through the overwrite menu item.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox1.SelectedItems.Count > 0)
            {
                textBox3.Text = listBox1.SelectedItems[0].ToString();
            }
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // Adds a new job; the index 0 is ignored because over_write is false.
            regularly_setting_add(sender, e, false, 0);
        }

        private void button21_Click(object sender, EventArgs e)
        {
            // Only the first selected row is overwritten.
            if (listView1.SelectedItems.Count > 0)
            {
                regularly_setting_add(sender, e, true, listView1.SelectedItems[0].Index);
            }
            else
            {
                MessageBox.Show("設定が選択されておりません。", "設定上書きエラー", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Builds a job row from the form and either appends it or replaces the row at index. On
        /// overwrite, or when the user confirms overwriting a matching source, the old row's drive
        /// identity is compared with the new one before it is replaced.
        /// </summary>
        private void regularly_setting_add(object sender, EventArgs e, bool over_write, int index)
        {
            string timing_str = string.Empty;
            string action_str = string.Empty;
            string ack_text = string.Empty;

            string src_media_name = string.Empty;
            string dst_media_name = string.Empty;

            common_drive.ID_Kind src_id_val = common_drive.ID_Kind.non;
            common_drive.ID_Kind dst_id_val = common_drive.ID_Kind.non;

            string copy_mode_str = string.Empty;
            string msg = string.Empty;

            DialogResult ret;

            int ins_index = -1;

            // Source and destination must be non-empty; each missing one stops with its own
            // message before any path is resolved.
            if (textBox11.Text == string.Empty)
            {
                MessageBox.Show("バックアップ元が設定されていません。", "定期実行設定エラー", MessageBoxButtons.OK);
                return;
            }
            if (textBox12.Text == string.Empty)
            {
                MessageBox.Show("バックアップ先が設定されていません。", "定期実行設定エラー", MessageBoxButtons.OK);
                return;
            }

            // GetFullPath resolves relative text against the current directory, so the stored
            // paths and the checks below always use absolute paths.
            string full_src_path = Path.GetFullPath(textBox11.Text);
            string full_dst_path = Path.GetFullPath(textBox12.Text);

            // The lowercased copies make both the same-path check and the duplicate search below
            // case-insensitive.
            string low_src_path = full_src_path.ToLower();
            string low_dst_path = full_dst_path.ToLower();

            if (low_src_path.Equals(low_dst_path))
            {
                MessageBox.Show("バックアップ元とバックアップ先が同一です。パスを確認してください。", "定期実行設定エラー", MessageBoxButtons.OK);
                return;
            }

            // ドライブの識別情報を取得
            if (checkBox15.Checked)
            {
                // バックアップ元
                string root = Path.GetPathRoot(full_src_path);
                // Drive identity is collected only when checkBox15 is set and the root exists;
                // otherwise the kind stays non and the name empty. radioButton31 chooses serial
                // plus partition, and otherwise the volume label is used, where an empty label
                // also leaves the kind non.
                if (Directory.Exists(root))
                {
                    if (radioButton31.Checked)
                    {
                        string src_partition;
                        if (common_drive.get_serial_and_partition(root, out src_media_name, out src_partition))
                        {
                            src_id_val = common_drive.ID_Kind.serial;
                            src_media_name = common_drive.serial_partition_join(src_media_name, src_partition);
                        }
                    }
                    else
                    {
                        // DriveInfo is built from the full path: its drive letter on Windows, the
                        // mount point holding it under Mono (where every root is "/").
                        DriveInfo info = new DriveInfo(full_src_path);
                        if (info != null)
                        {
                            src_media_name = info.VolumeLabel;
                            if (!string.IsNullOrEmpty(src_media_name))
                            {
                                src_id_val = common_drive.ID_Kind.volume;
                            }
                        }
                    }
                }

                // バックアップ先
                root = Path.GetPathRoot(full_dst_path);
                // The destination identity follows the same rules as the source.
                if (Directory.Exists(root))
                {
                    if (radioButton31.Checked)
                    {
                        string dst_partition;
                        if (common_drive.get_serial_and_partition(root, out dst_media_name, out dst_partition))
                        {
                            dst_id_val = common_drive.ID_Kind.serial;
                            dst_media_name = common_drive.serial_partition_join(dst_media_name, dst_partition);
                        }
                    }
                    else
                    {
                        DriveInfo info = new DriveInfo(full_dst_path);
                        if (info != null)
                        {
                            dst_media_name = info.VolumeLabel;
                            if (!string.IsNullOrEmpty(dst_media_name))
                            {
                                dst_id_val = common_drive.ID_Kind.volume;
                            }
                        }
                    }
                }
            }

            // The duplicate search runs only for new entries and stops at the first row that
            // matches, either by source or by destination.
            if (over_write == false)
            {
                // バックアップ元・先の重複チェック
                foreach (ListViewItem item in listView1.Items)
                {
                    // A row matches only when the path, compared case-insensitively, and the
                    // stored identity string are both equal, so the same path on a drive with a
                    // different identity counts as a new job.
                    if (low_src_path.Equals(item.SubItems[(int)BackupDefinitions.regularly_column.src].Text.ToLower()) && src_media_name == item.SubItems[(int)BackupDefinitions.regularly_column.src_id].Text)
                    {
                        // Index + 1 shows the row number counting from 1.
                        msg = (item.Index + 1).ToString() + "つ目の設定とバックアップ元が重複しています。上書きしますか？" + "\n" + "\t上書きする場合は「はい」" + "\n" + "\t新規登録する場合は「いいえ」" + "\n" + "\tキャンセルする場合は「キャンセル」" + "\n" + "を押してください。";

                        ret = MessageBox.Show(msg, "定期実行設定確認", MessageBoxButtons.YesNoCancel);
                        if (DialogResult.Cancel == ret)
                        {
                            return;
                        }
                        else if (DialogResult.Yes != ret)
                        {
                            // 新規登録
                            break;
                        }
                        // Yes turns this add into an overwrite of the matched row; No breaks out
                        // with ins_index still -1, so a new row is appended.
                        ins_index = item.Index;
                        break;
                    }

                    // Reached only if the source did not match this row. A shared destination only
                    // warns, and any answer but No continues as a new row.
                    if (low_dst_path.Equals(item.SubItems[(int)BackupDefinitions.regularly_column.dest].Text.ToLower()) && dst_media_name == item.SubItems[(int)BackupDefinitions.regularly_column.dest_id].Text)
                    {
                        msg = (item.Index + 1).ToString() + "つ目の設定とバックアップ先が重複しております。" + "\n" + "バックアップは可能ですが、継続しますか？";
                        // The copy-only advice is added unless both the new job and the matching row
                        // are already copy-only.
                        if (radioButton20.Checked == false || !item.SubItems[(int)BackupDefinitions.regularly_column.action].Text.Equals(BackupDefinitions.Action_str[(int)BackupDefinitions.Action_Kind.copy_only]))
                        {
                            msg += "\n\n継続する場合、互いのデータを削除させないために、動作モード「コピーのみ」でご利用ください。";
                        }

                        if (DialogResult.No == MessageBox.Show(msg, "定期実行設定確認", MessageBoxButtons.YesNo))
                        {
                            return;
                        }
                        break;
                    }
                }
            }
            else
            {
                // An overwrite from button21 uses the selected row's index directly and skips the
                // duplicate search.
                ins_index = index;
            }

            // The timing text is the startup or cycle word, then timing_start, the interval, the
            // unit from comboBox1 and timing_end; for cycle with "30" it becomes timing_str[cycle]
            // + timing_start + "30" + the unit + timing_end. regularly_buckup_completion
            // recognises cycle jobs by this prefix.
            if (radioButton15.Checked == true || radioButton16.Checked == true)
            {
                if (textBox10.Text == string.Empty)
                {
                    MessageBox.Show("実行間隔の時間が設定されていません。", "定期実行設定エラー", MessageBoxButtons.OK);
                    return;
                }

                if (radioButton15.Checked == true)
                {
                    timing_str = BackupDefinitions.timing_str[(int)BackupDefinitions.timing.startup];
                }
                else
                {
                    timing_str = BackupDefinitions.timing_str[(int)BackupDefinitions.timing.cycle];
                }
                // The interval is copied from textBox10 as typed; only emptiness is checked here.
                timing_str += BackupDefinitions.timing_start + textBox10.Text + comboBox1.Text + BackupDefinitions.timing_end;
            }
            else
            {
                // The remaining choice stores the perceive word with no interval.
                timing_str = BackupDefinitions.timing_str[(int)BackupDefinitions.timing.perceive];
            }

            // A source or destination folder that does not exist yet only warns; the job can still
            // be registered.
            if (Directory.Exists(full_src_path) == false && DialogResult.No == MessageBox.Show("現状、バックアップ元が存在しません。継続しますか？", "定期実行設定確認", MessageBoxButtons.YesNo))
            {
                return;
            }

            if (Directory.Exists(full_dst_path) == false && DialogResult.No == MessageBox.Show("現状、バックアップ先が存在しません。継続しますか？", "定期実行設定確認", MessageBoxButtons.YesNo))
            {
                return;
            }

            // If none of the four action buttons is checked, action_str stays empty.
            if (radioButton20.Checked == true)
            {
                action_str = BackupDefinitions.Action_str[(int)BackupDefinitions.Action_Kind.copy_only];
            }
            else if (radioButton21.Checked == true)
            {
                action_str = BackupDefinitions.Action_str[(int)BackupDefinitions.Action_Kind.copy_del];
            }
            else if (radioButton33.Checked == true)
            {
                action_str = BackupDefinitions.Action_str[(int)BackupDefinitions.Action_Kind.move_only];
            }
            else if (radioButton34.Checked == true)
            {
                action_str = BackupDefinitions.Action_str[(int)BackupDefinitions.Action_Kind.move_del];
            }

            // ack_str is the value regularly_buckup_proc compares against to decide whether a run
            // needs confirmation.
            if (radioButton18.Checked == true)
            {
                ack_text = BackupDefinitions.not_ack_str;
            }
            else
            {
                ack_text = BackupDefinitions.ack_str;
            }

            // Clearing the current selection leaves only the added or overwritten row selected.
            foreach (ListViewItem selected in listView1.SelectedItems)
            {
                selected.Selected = false;
            }

            // The identities stored in the row being replaced are read back so that a change can
            // be shown before it is overwritten.
            if (ins_index != -1)
            {
                // 上書き
                ListViewItem tmp_item = listView1.Items[ins_index];
                string settings_msg = string.Empty;

                common_drive.ID_Kind src_id_val_pri = common_drive.get_id_kind(tmp_item.SubItems[(int)BackupDefinitions.regularly_column.src_id_kind].Text);
                string src_media_name_pri = tmp_item.SubItems[(int)BackupDefinitions.regularly_column.src_id].Text;
                common_drive.ID_Kind dst_id_val_pri = common_drive.get_id_kind(tmp_item.SubItems[(int)BackupDefinitions.regularly_column.dest_id_kind].Text);
                string dst_media_name_pri = tmp_item.SubItems[(int)BackupDefinitions.regularly_column.dest_id].Text;

                // A side is reported only when it had a stored identity that differs; a side
                // without one is never asked about.
                if (string.IsNullOrEmpty(src_media_name_pri) == false && src_media_name_pri != src_media_name)
                {
                    settings_msg += "バックアップ元の識別情報：" + (src_id_val_pri != common_drive.ID_Kind.non ? "(" + common_drive.ID_Kind_str[(int)src_id_val_pri] + ")" + src_media_name_pri : "なし") + "→" + (src_id_val != common_drive.ID_Kind.non ? "(" + common_drive.ID_Kind_str[(int)src_id_val] + ")" + src_media_name : "なし") + "\n";
                }
                if (string.IsNullOrEmpty(dst_media_name_pri) == false && dst_media_name_pri != dst_media_name)
                {
                    settings_msg += "バックアップ先の識別情報：" + (dst_id_val_pri != common_drive.ID_Kind.non ? "(" + common_drive.ID_Kind_str[(int)dst_id_val_pri] + ")" + dst_media_name_pri : "なし") + "→" + (dst_id_val != common_drive.ID_Kind.non ? "(" + common_drive.ID_Kind_str[(int)dst_id_val] + ")" + dst_media_name : "なし") + "\n";
                }

                if (string.IsNullOrEmpty(settings_msg) == false)
                {
                    // The custom buttons map Yes to 更新 (take the new identity), No to 維持 (keep the
                    // old one) and Cancel to aborting the whole edit.
                    JALSAZO_Common.common_form.ButtonTextCustomizableMessageBox dialog = new common_form.ButtonTextCustomizableMessageBox();
                    dialog.ButtonText.Yes = "更新";
                    dialog.ButtonText.No = "維持";
                    dialog.ButtonText.Cancel = "キャンセル";

                    settings_msg = "識別情報が以前の設定から変化しています。\n更新しますか？維持しますか？\n\n" + settings_msg + "\n※識別情報はコンテキストメニューから変更可能です。";
                    DialogResult result = dialog.Show(settings_msg, "識別情報更新確認", MessageBoxButtons.YesNoCancel);

                    if (result == DialogResult.No)
                    {
                        // No restores both sides, including a side that was not shown because it
                        // previously had no identity, so that side goes back to empty.
                        src_id_val = src_id_val_pri;
                        src_media_name = src_media_name_pri;
                        dst_id_val = dst_id_val_pri;
                        dst_media_name = dst_media_name_pri;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        // キャンセルならここで終了。
                        return;
                    }
                }

                // The column order must follow BackupDefinitions.regularly_column, because the
                // columns are read back by those indices elsewhere. The conf column is written
                // empty.
                tmp_item = new ListViewItem(new string[] {full_src_path, full_dst_path,
                                                                        timing_str, action_str, ack_text,
                    /* conf */                                           string.Empty, 
                                                                        common_drive.ID_Kind_str[(int)src_id_val], src_media_name,
                                                                        common_drive.ID_Kind_str[(int)dst_id_val], dst_media_name,
                    /* option */                                        copy_mode_str });

                // The replacement item starts unchecked and unselected, which is why Checked and
                // Selected are set again.
                listView1.Items[ins_index] = tmp_item;
                listView1.Items[ins_index].Checked = true;
                listView1.Items[ins_index].Selected = true;
            }
            else
            {
                // A new row is appended at the end, checked, selected and scrolled into view.
                listView1.Items.Add(new ListViewItem(new string[] { full_src_path, full_dst_path,
                                                                        timing_str, action_str, ack_text,
                    /* conf */                                           string.Empty,
                                                                        common_drive.ID_Kind_str[(int)src_id_val], src_media_name,
                                                                        common_drive.ID_Kind_str[(int)dst_id_val], dst_media_name,
                    /* option */                                         copy_mode_str }));

                listView1.Items[listView1.Items.Count - 1].Checked = true;
                listView1.Items[listView1.Items.Count - 1].Selected = true;
                listView1.EnsureVisible(listView1.Items.Count - 1);
            }

            // Column widths are recalculated after every add or overwrite.
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            ChangedCheck(sender, e);
        }

        /// <summary>
        /// Writes textBox3 over the first selected entry after validation. Text that equals an
        /// existing entry ignoring case, including the entry itself, is rejected as a duplicate.
        /// </summary>
        private void OverWriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listBox1.SelectedItems.Count > 0)
            {
                if (outside_file_check(textBox3.Text))
                {
                    listBox1.Items[listBox1.SelectedIndex] = textBox3.Text;
                    ChangedCheck(sender, e);
                }
            }
        }

        /// <summary>
        /// Each selected entry is replaced by its file name part, for example C:\a\x.txt becomes
        /// x.txt, when that name passes outside_file_check.
        /// </summary>
        private void FileOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listBox1.SelectedIndices.Count; i++)
            {
                string str = Path.GetFileName(listBox1.Items[listBox1.SelectedIndices[i]].ToString());
                if (outside_file_check(str))
                {
                    listBox1.Items[listBox1.SelectedIndices[i]] = str;
                    ChangedCheck(sender, e);
                }
            }
        }

        /// <summary>
        /// Each selected entry is replaced by the name of its parent folder, for example
        /// C:\a\b\x.txt becomes b. A bare name such as x.txt yields an empty string, which is
        /// rejected without a message.
        /// </summary>
        private void DirOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listBox1.SelectedIndices.Count; i++)
            {
                string str = Path.GetFileName(Path.GetDirectoryName(listBox1.Items[listBox1.SelectedIndices[i]].ToString()));
                if (outside_file_check(str))
                {
                    listBox1.Items[listBox1.SelectedIndices[i]] = str;
                    ChangedCheck(sender, e);
                }
            }
        }

        /// <summary>
        /// Wraps each selected entry in '*', so abc becomes *abc*. An entry that already starts
        /// with '*' becomes "**…", which fails the adjacency rule.
        /// </summary>
        private void WildAddToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listBox1.SelectedIndices.Count; i++)
            {
                string str = "*" + listBox1.Items[listBox1.SelectedIndices[i]].ToString() + "*";
                if (outside_file_check(str))
                {
                    listBox1.Items[listBox1.SelectedIndices[i]] = str;
                    ChangedCheck(sender, e);
                }
            }
        }

        /// <summary>
        /// Removes every '*' from each selected entry, so *.tmp becomes .tmp, and the result is
        /// validated like a new entry.
        /// </summary>
        private void WildDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listBox1.SelectedIndices.Count; i++)
            {
                string str = listBox1.Items[listBox1.SelectedIndices[i]].ToString().Replace("*", string.Empty);
                if (outside_file_check(str))
                {
                    listBox1.Items[listBox1.SelectedIndices[i]] = str;
                    ChangedCheck(sender, e);
                }
            }
        }

        /// <summary>
        /// Enter without Ctrl moves the focus forward to the next tab stop, wrapping around at the
        /// end; Ctrl+Enter is left to the text box.
        /// </summary>
        private void textBox3_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && e.Control == false)
            {
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }
    }
}
