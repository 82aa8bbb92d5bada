/*
 * Runs the backup and compare screen. The click handlers check the source and destination folders
 * and choose a processing kind and an action. They then pack values from this form and from
 * Form2Obj into a Backup_Param and start backgroundWorker1 with it. exec_state_change_proc wraps
 * each run: it sets execute_flg and exec_kind and locks the buttons through button_control, and it
 * must be called with false to unlock them when a start fails. File bytes can be copied as
 * fire-and-forget tasks through file_parallel_copy and async_copy, which share the locked
 * async_copy_info list, the async_token cancellation source and the exec_count on the parallel
 * settings. Each item reports its state to a row index through result_set, err_result_set and
 * done_result_set, and info_copy_rerun later retries rows whose information copy failed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using JALSAZO_Common;

namespace FileCompBackup
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Scans the arguments for files, keeps at most the first two matches and ignores the rest.
        /// Two matches open a comparison between them, one match is only added as a display path,
        /// and none does nothing. For example, with args {"a.txt", "dir", "b.txt", "c.txt"}, where
        /// both .txt files pass the check, a.txt and b.txt are compared and c.txt is never looked
        /// at.
        /// </summary>
        private void file_comp_start(string[] args)
        {
            // 引数が存在した場合
            if (args.Length > 0)
            {
                // ファイルドラッグ・ドロップで来たか確認
                bool first = true;
                // An empty string means "not found"; the branches below test against string.Empty.
                string path_str = string.Empty;
                string path_str2 = string.Empty;
                foreach (string arg_str in args)
                {
                    // Only existing paths that common_file.IsTextFile accepts are counted; folders
                    // and other files are passed over without ending the scan.
                    if (File.Exists(arg_str) && common_file.IsTextFile(arg_str))
                    {
                        // The first match fills path_str and the second fills path_str2, after
                        // which break stops the scan.
                        if (first)
                        {
                            path_str = arg_str;
                            first = false;
                        }
                        else
                        {
                            path_str2 = arg_str;
                            break;
                        }
                    }
                }

                // ファイルドラッグ・ドロップだったら、比較ファイルへ送る（２つ飛んできても無視）
                if (path_str != string.Empty && path_str2 != string.Empty)
                {
                    // 未認証時は実行させないように
                    if (!JalneVio.Form_Version.un_auth_exec_check())
                    {
                        // On a failed check the form stays locked: button_control(false) disables
                        // the groups and menus and leaves button5 as the one enabled control among
                        // those it sets.
                        this.button_control(false);
                        return;
                    }

                    this.FormFileCompOpenObj.comp_disp(path_str, null, path_str2, null, false);
                }
                else if (path_str != string.Empty)
                {
                    // A single file is only added as a display path, without the check that guards
                    // the two-file comparison.
                    this.FormFileCompOpenObj.add_disp_path(path_str);
                }

            }

        }

        /// <summary>
        /// Resets per-run state before a new run. The visible rows and result_list are emptied
        /// together, and info_copy_rerun treats a position in result_list as the row index passed
        /// to result_set. Progress goes back to zero and exec_kind to non.
        /// </summary>
        public void clear_proc()
        {
            listView1.Items.Clear();
            result_list.Clear();

            prog_disp_value = 0;

            exec_kind = BackupDefinitions.proc_kind.non;

            chenge_file_check = false;
            copy_err_msg = string.Empty;
        }

        /// <summary>
        /// ボタンの押下可・不可の制御
        /// </summary>
        /// <param name="flg">true:ボタン可、false:ボタン不可（ただしボタン5以外は不可とする）</param>
        public void button_control(bool flg)
        {
            // The unlocked state turns on both groups and menu items 1 to 5 and turns button5 off.
            // ToolStripMenuItem_6 is only ever switched off in this method, so this branch leaves
            // it as it was.
            if (flg)
            {
                this.groupBox4.Enabled = true;
                this.groupBox3.Enabled = true;
                this.button5.Enabled = false;
                this.ToolStripMenuItem_1.Enabled = true;
                this.ToolStripMenuItem_2.Enabled = true;
                this.ToolStripMenuItem_3.Enabled = true;
                this.ToolStripMenuItem_4.Enabled = true;
                this.ToolStripMenuItem_5.Enabled = true;
            }
            else
            {
                // The locked state used while a run is active: every control set here is disabled
                // except button5.
                this.groupBox4.Enabled = false;
                this.groupBox3.Enabled = false;
                this.button5.Enabled = true;
                this.ToolStripMenuItem_1.Enabled = false;
                this.ToolStripMenuItem_2.Enabled = false;
                this.ToolStripMenuItem_3.Enabled = false;
                this.ToolStripMenuItem_4.Enabled = false;
                this.ToolStripMenuItem_5.Enabled = false;
                this.ToolStripMenuItem_6.Enabled = false;
            }
        }

        /// <summary>
        /// 実行準備・実行終了時の処理
        /// </summary>
        /// <param name="flg">true:実行準備、false:実行終了</param>
        private bool exec_state_change_proc(bool flg, BackupDefinitions.proc_kind kind)
        {
            // ret stays true unless preparation throws, so the ending branch always returns true.
            bool ret = true;

            if (flg)
            {
                try
                {
                    // Preparation sets execute_flg, zeroes the progress, shows the kind with a
                    // preparing suffix, records exec_kind and locks the buttons. The label4.Update
                    // calls repaint at once, because the handler still holds the UI thread and a
                    // normal invalidate would not paint until it returns.
                    this.execute_flg = true;
                    prog_disp_value = 0;
                    // proc_kind_str is indexed by the integer value of the enum, so every
                    // proc_kind used here needs a matching entry.
                    this.label4.Text = BackupDefinitions.proc_kind_str[(int)kind] + "：準備中";
                    this.label4.Update();

                    exec_kind = kind;

                    button_control(false);
                }
                catch (Exception e)
                {
                    // An exception is shown to the user and turned into a false return instead of
                    // being rethrown; callers then stop without starting the worker.
                    MessageBox.Show(e.Message, "実行準備中：");
                    ret = false;

                }
                finally
                {
                    // 実行準備でエラーが発生したら実行終了
                    if (ret == false)
                    {
                        // Rolling back after a failed preparation matches the ending branch, and
                        // label4 shows the kind as cancelled so it is clear the run never started.
                        this.execute_flg = false;
                        exec_kind = BackupDefinitions.proc_kind.non;
                        button_control(true);
                        this.label4.Text = BackupDefinitions.proc_kind_str[(int)kind] + "：キャンセル";
                        this.label4.Update();
                    }
                }
            }
            else
            {
                // End of a run: clears execute_flg and exec_kind, unlocks the buttons and drops
                // result_para.
                this.execute_flg = false;
                exec_kind = BackupDefinitions.proc_kind.non;
                button_control(true);
                this.result_para = null;
            }

            return ret;
        }

        /// <summary>
        /// Takes a snapshot of four comparison options from Form2Obj's check boxes into comp_size,
        /// comp_date, comp_attr and comp_verify. The values are read once, when a run starts, so
        /// changing them during a run has no effect on it.
        /// </summary>
        private Comp_Setting get_comp_setting()
        {
            return new Comp_Setting
            {
                comp_size = this.Form2Obj.checkBox6.Checked,
                comp_date = this.Form2Obj.checkBox7.Checked,
                comp_attr = this.Form2Obj.checkBox16.Checked,
                comp_verify = this.Form2Obj.checkBox19.Checked,
            };
        }

        /// <summary>
        /// 並列コピー周りの設定情報取得
        /// </summary>
        /// <returns></returns>
        private Parallel_Copy_Info get_para_setting(BackupDefinitions.proc_kind kind)
        {
            // Builds the parallel copy settings from Form2Obj, with buf_size in bytes. It returns
            // null when the limits are inconsistent or the user cancels the memory warning, and
            // callers must then stop the run.
            Parallel_Copy_Info para = new Parallel_Copy_Info();

            // 並列設定取得
            para.read_write_para = this.Form2Obj.checkBox21.Checked;
            para.para_limit = this.Form2Obj.radioButton10.Checked;
            para.para_thread = (int)this.Form2Obj.numericUpDown6.Value;
            if (this.Form2Obj.radioButton3.Checked)
            {
                try
                {
                    // The dialog value is in megabytes, and the cast to long keeps the
                    // multiplication in 64 bits; for example, 100 becomes 100 * 1024 * 1024 =
                    // 104857600 bytes.
                    para.buf_size = (long)this.Form2Obj.numericUpDown3.Value * 1024 * 1024;
                }
                catch
                {
                    common_log.log_output(2, DateTime.Now.ToString() + "【バッファサイズ取得エラー】" + "並列コピーのバッファサイズの取得に失敗しました。10MBで実行されます。");
                    // If reading the value throws, the buffer falls back to 512L * 1024 * 1024 =
                    // 536870912 bytes.
                    para.buf_size = 512L * 1024 * 1024;
                }
            }
            else
            {
                // Without radioButton3 the buffer size is int.MaxValue bytes. async_copy shrinks
                // the buffer to the file length for smaller files, so a small file does not
                // allocate that much.
                para.buf_size = int.MaxValue;
            }

            try
            {
                // A failure to read the value falls back to five parallel copies and is logged at
                // level 2.
                para.max_count = (int)this.Form2Obj.numericUpDown5.Value;
            }
            catch
            {
                common_log.log_output(2, DateTime.Now.ToString() + "【並列数取得エラー】" + "最大5で実施します。");
                para.max_count = 5;
            }

            try
            {
                // A failure to read the value falls back to 70 and is logged at level 2.
                para.usable_mem_par = (int)this.Form2Obj.numericUpDown4.Value;
            }
            catch
            {
                common_log.log_output(2, DateTime.Now.ToString() + "【メモリ使用制限取得エラー】" + "最大70%で実施します。");
                para.usable_mem_par = 70;
            }

            // Physical memory is sampled here. before_available_mem and before_total_mem keep the
            // state at the start of the run, while available_mem feeds the memory check below.
            Microsoft.VisualBasic.Devices.ComputerInfo ci = new Microsoft.VisualBasic.Devices.ComputerInfo();
            ulong available_mem = ci.AvailablePhysicalMemory;

            para.before_available_mem = ci.AvailablePhysicalMemory;
            para.before_total_mem = ci.TotalPhysicalMemory;

            // 高速コピーでのみチェックが必要なため、高速コピーとバックアップの時のみ
            if (BackupDefinitions.proc_kind.fast_copy == kind || BackupDefinitions.proc_kind.regularly_fast_copy == kind
                || BackupDefinitions.proc_kind.back == kind || BackupDefinitions.proc_kind.regularly_back == kind)
            {
                // The checks apply only when Form2Obj.radioButton7 is checked; buckup_proc tests
                // the same option before switching to a fast kind.
                if (this.Form2Obj.radioButton7.Checked)
                {
                    // At least one limit is required, checkBox12 or radioButton10 (stored as
                    // para_limit); with neither set, the run is refused.
                    if (!this.Form2Obj.checkBox12.Checked && !this.Form2Obj.radioButton10.Checked)
                    {
                        MessageBox.Show("並列コピーが有効になっていますが、並列実行数、メモリ使用制限のどちらも設定されておりません。\nメモリを圧迫するとキャッシュが始まり、動作が非常に遅くなりますので、どちらか設定してください。",
                            "並列コピーエラー", MessageBoxButtons.OK);
                        return null;
                    }
                    else if (!this.Form2Obj.checkBox12.Checked && this.Form2Obj.radioButton10.Checked &&
                        (ulong)(para.buf_size * para.mem_multiple * para.max_count) > available_mem)
                    {
                        // Reached when only radioButton10 is set and buf_size * mem_multiple *
                        // max_count exceeds free physical memory. For example, 104857600-byte
                        // buffers with max_count 5 need 524288000 times mem_multiple bytes. The
                        // user may still choose to continue.
                        string mes = "バッファサイズ（一気に読み込むサイズ）、変列実行数を考慮すると、空きメモリ量が足りません。\n継続しますか？";

                        if (DialogResult.Cancel == MessageBox.Show(mes, "実行確認", MessageBoxButtons.OKCancel))
                        {
                            return null;
                        }
                    }
                }
            }

            return para;
        }

        /// <summary>
        /// Starts a comparison of the two folders as kind comp. Unlike a backup, both folders must
        /// already exist and the action is fixed at copy_del. The comparison itself runs in
        /// backgroundWorker1 with the Backup_Param built here.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.clear_proc();

            if (this.textBox1.Text == string.Empty)
            {
                MessageBox.Show("バックアップ元が設定されていません。", "実行エラー", MessageBoxButtons.OK);
                return;
            }

            if (this.textBox2.Text == string.Empty)
            {
                MessageBox.Show("バックアップ先が設定されていません。", "実行エラー", MessageBoxButtons.OK);
                return;
            }

            // GetFullPath resolves relative input and "." or ".." segments before the existence
            // and equality checks.
            string src_path = System.IO.Path.GetFullPath(this.textBox1.Text);
            string dest_path = System.IO.Path.GetFullPath(this.textBox2.Text);
            BackupDefinitions.proc_kind kind = BackupDefinitions.proc_kind.comp;

            // 比較チェックの最初の確認
            if (!Directory.Exists(src_path))
            {
                MessageBox.Show("バックアップ元のディレクトリがありません。パスを確認してください。", "実行エラー", MessageBoxButtons.OK);
                return;
            }

            if (!Directory.Exists(dest_path))
            {
                MessageBox.Show("バックアップ先のディレクトリがありません。パスを確認してください。", "実行エラー", MessageBoxButtons.OK);
                return;
            }

            // Sameness is decided by common_path.path_equals here, while button2_Click compares
            // lower-cased strings.
            if (common_path.path_equals(src_path, dest_path))
            {
                MessageBox.Show("比較元と比較先のパスが同一です。パスを確認してください。", "実行エラー", MessageBoxButtons.OK);
                return;
            }

            // 未認証時は実行させないように
            if (!JalneVio.Form_Version.un_auth_exec_check())
            {
                this.button_control(false);
                return;
            }

            // From here the buttons are locked; the catch below unlocks them if starting the
            // worker throws.
            if (!exec_state_change_proc(true, kind))
            {
                return;
            }

            Parallel_Copy_Info para = get_para_setting(kind);
            if (para == null)
            {
                return;
            }

            BackupDefinitions.Action_Kind act_kind = BackupDefinitions.Action_Kind.copy_del;

            try
            {
                // Progress reporting and cancellation are switched on before every start, ahead of
                // RunWorkerAsync.
                this.backgroundWorker1.WorkerReportsProgress = true;
                this.backgroundWorker1.WorkerSupportsCancellation = true;

                // パスの確認
                bool same_drive;
                bool same_partition = false;
                // If the drive and partition check fails, both flags are forced to true, so the
                // run goes on as if source and destination shared a drive and a partition.
                if (!common_drive.same_drive_partition_check(src_path, dest_path, out same_drive, out same_partition))
                {
                    same_partition = true;
                    same_drive = true;
                }

                // Form2Obj.get_copy_kind turns the same-drive result into a copy kind. The
                // argument true sits in the slot that buckup_proc fills with disp_flg, so errors
                // during a comparison are shown.
                Backup_Param param = new Backup_Param(src_path, dest_path, kind, act_kind,
                                                         Form2Obj.get_copy_kind(same_drive), true,
                                                         Form2Obj.radioButton23.Checked, radioButton3.Checked,
                                                         same_partition, get_comp_setting(), get_out_side_setting(), para,
                                                         this.Form2Obj.radioButton9.Checked);
                // RunWorkerAsync returns at once and the comparison goes on in the worker. If the
                // worker is still busy it throws InvalidOperationException, which the catch below
                // handles.
                backgroundWorker1.RunWorkerAsync(param);

            }
            catch (System.Exception ex)
            {
                // The error is both shown and logged, and exec_state_change_proc(false) restores
                // the buttons that were locked above.
                MessageBox.Show("実行中にエラーが発生しました。" + ex.Message, "比較実行エラー", MessageBoxButtons.OK);
                common_log.log_output(2, DateTime.Now.ToString() + "【" + BackupDefinitions.proc_kind_str[(int)kind] + "エラー】" + ex.Message);
                exec_state_change_proc(false, kind);
            }
        }

        /// <summary>
        /// Starts a manual backup as kind back, with the action taken from the radio buttons. It
        /// repeats the source and drive checks that buckup_proc also makes, and adds a same-path
        /// test and confirmations for destructive actions. It then calls buckup_proc with disp_flg
        /// true, so errors appear in message boxes.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            BackupDefinitions.proc_kind kind = BackupDefinitions.proc_kind.back;
            this.clear_proc();

            if (this.textBox1.Text == string.Empty)
            {
                MessageBox.Show("バックアップ元が設定されていません。", "実行エラー", MessageBoxButtons.OK);
                return;
            }

            if (this.textBox2.Text == string.Empty)
            {
                MessageBox.Show("バックアップ先が設定されていません。", "実行エラー", MessageBoxButtons.OK);
                return;
            }

            string src_path = System.IO.Path.GetFullPath(this.textBox1.Text);
            string dest_path = System.IO.Path.GetFullPath(this.textBox2.Text);

            // The lower-cased copies are used only for the equality test below, so paths that
            // differ only in letter case count as the same folder.
            string src_lower = src_path.ToLower();
            string dest_lower = dest_path.ToLower();

            // バックアップの最初の確認
            if (!Directory.Exists(src_path))
            {
                MessageBox.Show("バックアップ元のディレクトリがありません。パスを確認してください。", "実行エラー", MessageBoxButtons.OK);
                return;
            }

            // A source with no files or subfolders at its top level is rejected;
            // GetFileSystemEntries with "*" lists both kinds of entry.
            string[] src_all = System.IO.Directory.GetFileSystemEntries(src_path, "*");
            if (src_all.Length == 0)
            {
                MessageBox.Show("バックアップ元のディレクトリにファイルやディレクトリがありません。", "実行エラー", MessageBoxButtons.OK);
                return;
            }

            // ドライブレターの確認
            if (!Directory.Exists(dest_path) && !Directory.Exists(System.IO.Directory.GetDirectoryRoot(dest_path)))
            {
                // The destination folder itself may be missing, since buckup_proc can create it,
                // but its root must exist; a path on a drive that is not present fails here.
                MessageBox.Show("バックアップ先のドライブがありません。環境を確認してください。", "実行エラー", MessageBoxButtons.OK);
                return;
            }

            if (src_lower.Equals(dest_lower))
            {
                MessageBox.Show("バックアップ元とバックアップ先が同一です。パスを確認してください。", "実行エラー", MessageBoxButtons.OK);
                return;
            }

            BackupDefinitions.Action_Kind act_kind = this.get_act_kind();

            // The confirmations are asked only when Form2Obj.radioButton23 is checked. copy_del
            // asks only when the destination folder already exists, while move_del always asks.
            if (Form2Obj.radioButton23.Checked)
            {
                // バックアップ先にバックアップ元の無いファイルは削除されます。同じファイルがあっても意味なし
                if (act_kind == BackupDefinitions.Action_Kind.copy_del && System.IO.Directory.Exists(dest_path))
                {
                    string mes = "バックアップ元に無いファイルは削除され、バックアップ先の状態はバックアップ元と同じとなります。\n実行しますか？";

                    // Cancel returns before exec_state_change_proc, so there is no locked state to
                    // undo.
                    if (DialogResult.Cancel == MessageBox.Show(mes, "実行確認", MessageBoxButtons.OKCancel))
                    {
                        return;
                    }
                }
                else if (act_kind == BackupDefinitions.Action_Kind.move_del)
                {
                    string mes = "バックアップ先に無い（もしくは変更された）ファイルは移動され、同じファイルはバックアップ元で削除されます。\n基本的にバックアップ元は空となります。実行しますか？";

                    if (DialogResult.Cancel == MessageBox.Show(mes, "実行確認", MessageBoxButtons.OKCancel))
                    {
                        return;
                    }
                }
            }

            // パスの確認
            bool same_drive;
            bool same_partition = false;
            // As in button1_Click, a failed drive check is treated as same drive and same
            // partition.
            if (!common_drive.same_drive_partition_check(src_path, dest_path, out same_drive, out same_partition))
            {
                same_partition = true;
                same_drive = true;
            }

            // The returned result_kind is not used here; with disp_flg true, buckup_proc and the
            // methods it calls report their failures to the user themselves.
            this.buckup_proc(src_path, dest_path, true, kind, act_kind, Form2Obj.get_copy_kind(same_drive), same_partition);
        }

        /// <summary>
        /// 操作の種類を取得
        /// </summary>
        /// <returns></returns>
        private BackupDefinitions.Action_Kind get_act_kind()
        {
            // Maps the first checked of radioButton1, 2, 5 and 6 to copy_only, copy_del, move_only
            // and move_del in that order; if none is checked the result is non.
            BackupDefinitions.Action_Kind ret = BackupDefinitions.Action_Kind.non;

            if (this.radioButton1.Checked)
            {
                ret = BackupDefinitions.Action_Kind.copy_only;
            }
            else if (this.radioButton2.Checked)
            {
                ret = BackupDefinitions.Action_Kind.copy_del;
            }
            else if (this.radioButton5.Checked)
            {
                ret = BackupDefinitions.Action_Kind.move_only;
            }
            else if (this.radioButton6.Checked)
            {
                ret = BackupDefinitions.Action_Kind.move_del;
            }

            return ret;
        }

        /// <summary>
        /// Checks the paths, may create the destination, may switch to a fast copy kind, prepares
        /// the run and starts backgroundWorker1. success means only that the worker started, or
        /// that the user declined to create the destination; cancel and err mean nothing started.
        /// disp_flg controls the error message boxes, but the errors are logged either way.
        /// </summary>
        internal BackupDefinitions.result_kind buckup_proc(string src_path, string dest_path, bool disp_flg,
                                     BackupDefinitions.proc_kind backup_kind, BackupDefinitions.Action_Kind act_kind,
                                     BackupDefinitions.Copy_Kind copy_kind, bool same_partition)
        {
            // 未認証時は実行させないように
            if (!JalneVio.Form_Version.un_auth_exec_check())
            {
                // Returns cancel rather than err, and leaves the buttons locked by
                // button_control(false).
                this.button_control(false);
                return BackupDefinitions.result_kind.cancel;
            }

            // kind may be switched below, while the log lines keep using the requested
            // backup_kind.
            BackupDefinitions.proc_kind kind = backup_kind;
            // unset_flg marks a destination that is new or empty. Together with
            // Form2Obj.radioButton7, it switches the run to a fast copy kind.
            bool unset_flg = false;

            // バックアップの最初の確認
            if (!Directory.Exists(src_path))
            {
                if (disp_flg)
                {
                    MessageBox.Show("バックアップ元のディレクトリがありません。パスを確認してください。", "実行エラー", MessageBoxButtons.OK);
                }
                common_log.log_output(2, DateTime.Now.ToString() + "【" + BackupDefinitions.proc_kind_str[(int)backup_kind] + "エラー】バックアップ元のディレクトリ「" + src_path + "」がありません。");
                return BackupDefinitions.result_kind.err;
            }

            string[] src_all = System.IO.Directory.GetFileSystemEntries(src_path, "*");
            if (src_all.Length == 0)
            {
                if (disp_flg)
                {
                    MessageBox.Show("バックアップ元のディレクトリにファイルやディレクトリがありません。", "実行エラー", MessageBoxButtons.OK);
                }
                common_log.log_output(2, DateTime.Now.ToString() + "【" + BackupDefinitions.proc_kind_str[(int)backup_kind] + "エラー】バックアップ元のディレクトリ「" + src_path + "」にファイルやディレクトリがありません。");
                return BackupDefinitions.result_kind.err;
            }

            // ドライブレターの確認・ない場合は、通常コピーに
            if (!Directory.Exists(dest_path))
            {
                // If the root of the destination is also missing, there is nowhere to create the
                // folder, so the run ends as err.
                if (!Directory.Exists(System.IO.Directory.GetDirectoryRoot(dest_path)))
                {
                    if (disp_flg)
                    {
                        MessageBox.Show("バックアップ先のドライブがありません。環境を確認してください。", "実行エラー", MessageBoxButtons.OK);
                    }
                    common_log.log_output(2, DateTime.Now.ToString() + "【" + BackupDefinitions.proc_kind_str[(int)backup_kind] + "エラー】バックアップ先のドライブ「" + dest_path + "」がありません。");
                    return BackupDefinitions.result_kind.err;
                }
                else
                {
                    // Only a manual back asks before creating the folder, and it asks even when
                    // disp_flg is false; other kinds create the folder without asking.
                    if (kind == BackupDefinitions.proc_kind.back)
                    {
                        if (DialogResult.No == MessageBox.Show("バックアップ先のディレクトリがありません。作成しますか？\n（作成しない場合は終了します）", "ディレクトリ作成", MessageBoxButtons.YesNo))
                        {
                            // Declining to create the folder is reported as success, not cancel,
                            // so callers see no error.
                            return BackupDefinitions.result_kind.success;
                        }
                        else
                        {
                            // For back, the switch also needs radioButton3 and a copy action; a
                            // move never sets unset_flg.
                            if (radioButton3.Checked && (act_kind != BackupDefinitions.Action_Kind.move_only && act_kind != BackupDefinitions.Action_Kind.move_del))
                            {
                                unset_flg = true;
                            }
                        }
                    }
                    else
                    {
                        if (act_kind != BackupDefinitions.Action_Kind.move_only && act_kind != BackupDefinitions.Action_Kind.move_del)
                        {
                            unset_flg = true;
                        }
                    }

                    try
                    {
                        // Listing the folder right after creating it checks that it can be read; a
                        // failure in either call ends the run as err before any state is locked.
                        System.IO.Directory.CreateDirectory(dest_path);
                        System.IO.Directory.GetFileSystemEntries(dest_path, "*");
                    }
                    catch (Exception ex)
                    {
                        common_log.log_output(2, DateTime.Now.ToString() + "【" + BackupDefinitions.proc_kind_str[(int)backup_kind] + "エラー】バックアップ先のディレクトリ「" + dest_path + "」の生成に失敗しました。");
                        if (disp_flg)
                        {
                            MessageBox.Show("バックアップ先のディレクトリの生成に失敗しました。" + ex.Message, "エラー", MessageBoxButtons.OK);
                        }
                        return BackupDefinitions.result_kind.err;
                    }
                }
            }
            else
            {
                string[] dest_all = System.IO.Directory.GetFileSystemEntries(dest_path, "*");
                if (dest_all.Length == 0)
                {
                    // An existing but empty destination sets unset_flg only for regularly_back, or
                    // for back with radioButton3 checked, and never for a move.
                    if (kind == BackupDefinitions.proc_kind.regularly_back || (kind == BackupDefinitions.proc_kind.back && radioButton3.Checked))
                    {
                        if (act_kind != BackupDefinitions.Action_Kind.move_only && act_kind != BackupDefinitions.Action_Kind.move_del)
                        {
                            unset_flg = true;
                        }
                    }
                }
            }

            // バックアップ先が空だったら、高速バックアップを通常バックアップにする
            if (unset_flg && Form2Obj.radioButton7.Checked)
            {
                // Example: back with copy_del into an empty destination, with radioButton3 and
                // Form2Obj.radioButton7 checked, becomes fast_copy. Any other kind that has
                // unset_flg set becomes regularly_fast_copy.
                if (kind == BackupDefinitions.proc_kind.back)
                {
                    kind = BackupDefinitions.proc_kind.fast_copy;
                }
                else
                {
                    kind = BackupDefinitions.proc_kind.regularly_fast_copy;
                }
            }

            // From here the buttons are locked, and each later failure path calls
            // exec_state_change_proc(false) before returning.
            if (!exec_state_change_proc(true, kind))
            {
                return BackupDefinitions.result_kind.cancel;
            }

            // 田レル設定情報取得
            Parallel_Copy_Info para = get_para_setting(kind);
            if (para == null)
            {
                exec_state_change_proc(false, kind);
                return BackupDefinitions.result_kind.cancel;
            }

            // The parameters carry the possibly switched kind together with the caller's disp_flg.
            Backup_Param param = new Backup_Param(src_path, dest_path, kind, act_kind,
                copy_kind, disp_flg, Form2Obj.radioButton23.Checked, radioButton3.Checked, same_partition,
                this.get_comp_setting(), this.get_out_side_setting(), para, this.Form2Obj.radioButton9.Checked);

            try
            {
                this.backgroundWorker1.WorkerReportsProgress = true;
                this.backgroundWorker1.WorkerSupportsCancellation = true;
                // success is returned as soon as the worker starts. A busy worker makes
                // RunWorkerAsync throw InvalidOperationException, and the run then ends as err.
                backgroundWorker1.RunWorkerAsync(param);
            }
            catch (System.Exception ex)
            {
                common_log.log_output(2, DateTime.Now.ToString() + "【" + BackupDefinitions.proc_kind_str[(int)backup_kind] + "エラー】" + "「" + src_path + "」実行中にエラー「" + ex.Message + "」が発生しました。");
                if (disp_flg)
                {
                    MessageBox.Show("実行中にエラーが発生しました。" + ex.Message, "エラー", MessageBoxButtons.OK);
                }
                exec_state_change_proc(false, kind);
                return BackupDefinitions.result_kind.err;
            }

            return BackupDefinitions.result_kind.success;
        }

        /// <summary>
        /// ファイル・ディレクトリ情報のコピーと結果設定
        /// </summary>
        /// <param name="para"></param>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <param name="disp_flg"></param>
        /// <param name="result_index"></param>
        /// <param name="color_flg"></param>
        /// <returns></returns>
        private bool info_copy_and_result(Base_Param para, System.IO.FileInfo source, System.IO.FileInfo destination, bool disp_flg,
            int result_index, bool color_flg)
        {
            // Copies a file's information through file_info_copy and records the outcome on row
            // result_index: info_done on success, or info_err with an error message on failure.
            // info_copy_rerun later picks up rows left as info_err.
            bool ret = true;

            // 失敗したらエラー設定をして戻る
            if (this.file_info_copy(source, destination))
            {
                // Information steps log at level 3, errors at level 2, and copies and retries at
                // level 4.
                common_log.log_output(3, DateTime.Now.ToString() + "【ファイル情報】" + "元：" + source.FullName + " → 先：" + destination.FullName);
                result_set(result_struct.Result_Kind.info_done, result_index, color_flg, "");
            }
            else
            {
                // set_err_msg returns the message text, which is passed on to err_result_set.
                // After a successful retry, info_copy_rerun calls del_err_msg with the row's
                // err_msg.
                string err_msg = set_err_msg(2, "ファイル情報コピー", string.Empty, source.FullName, destination.FullName, null,
                    disp_flg, para.err_disp_delay);
                err_result_set(para, result_struct.Result_Kind.info_err, result_index, color_flg,
                    source.FullName, destination.FullName, err_msg);
                    ret = false;
            }

            return ret;
        }

        private bool info_copy_and_result(Base_Param para, System.IO.DirectoryInfo source, System.IO.DirectoryInfo destination, bool disp_flg,
            int result_index, bool color_flg)
        {
            // Works like the file overload, for a directory, through dir_info_copy.
            bool ret = true;

            // 失敗したらエラー設定をして戻る
            if (this.dir_info_copy(source, destination))
            {
                common_log.log_output(3, DateTime.Now.ToString() + "【ディレクトリ情報】" + "元：" + source.FullName + " → 先：" + destination.FullName);
                result_set(result_struct.Result_Kind.info_done, result_index, color_flg, "");
            }
            else
            {
                string err_msg = set_err_msg(2, "ディレクトリ情報コピー", string.Empty, source.FullName, destination.FullName, null, 
                    disp_flg, para.err_disp_delay);
                err_result_set(para, result_struct.Result_Kind.info_err, result_index, color_flg,
                    source.FullName, destination.FullName, err_msg);
                    ret = false;
            }

            return ret;
        }

        /// <summary>
        /// ファイル情報のコピー
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <returns></returns>
        private bool file_info_copy(System.IO.FileInfo source, System.IO.FileInfo destination)
        {
            // Sets copy_retry_count on common_file from replay_count before each call, because the
            // retry count is read from there rather than passed in. Any exception becomes false.
            bool ret = true;
            common_file.copy_retry_count = this.replay_count;
            try
            {
                 ret = common_file.file_info_copy(source, destination, false);
            }
            catch
            {
                ret = false;
            }
            
            return ret;
        }

        /// <summary>
        /// ディレクトリ情報のコピー
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <returns></returns>
        private bool dir_info_copy(System.IO.DirectoryInfo source, System.IO.DirectoryInfo destination)
        {
            // Same pattern as file_info_copy: set the retry count, then turn exceptions into
            // false.
            bool ret = true;
            common_file.copy_retry_count = this.replay_count;
            try
            {
                ret = common_file.dir_info_copy(source, destination, false);
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 文字の色を変えたファイルのコピーリトライ
        /// </summary>
        /// <param name="para"></param>
        /// <param name="disp_flg"></param>
        private void info_copy_rerun(Base_Param para, bool disp_flg)
        {
            // Walks result_list and retries the information copy for every row left as info_err or
            // info_delay, using the list position as the row index for result updates. On success
            // the error message is withdrawn and the row is completed; for a move the source is
            // also deleted. On failure with disp_flg set, the user chooses retry, skip, or skip
            // all remaining rows.
            for (int i = 0; i < result_list.Count; i++)
            {
                result_struct data = result_list[i];
                if (data.result_kind == result_struct.Result_Kind.info_err || data.result_kind == result_struct.Result_Kind.info_delay)
                {
                    bool ret = false;
                    string kind_str;

                    // ディレクトリかファイルかを取得
                    if (System.IO.Directory.Exists(data.source_path))
                    {
                        // A source path that is not an existing directory, including one that no
                        // longer exists, is retried as a file.
                        System.IO.DirectoryInfo source = new System.IO.DirectoryInfo(data.source_path);
                        System.IO.DirectoryInfo destination = new System.IO.DirectoryInfo(data.dest_path);
                        ret = this.dir_info_copy(source, destination);
                        kind_str = "ディレクトリ";
                    }
                    else
                    {
                        System.IO.FileInfo source = new System.IO.FileInfo(data.source_path);
                        System.IO.FileInfo destination = new System.IO.FileInfo(data.dest_path);
                        ret = this.file_info_copy(source, destination);
                        kind_str = "ファイル";
                    }

                    if (ret)
                    {
                        // The success line is logged at level 4 with both paths.
                        common_log.log_output(4, DateTime.Now.ToString() + "【" + kind_str + "情報のコピーリトライに成功】" + "元：" + data.source_path + " → 先：" + data.dest_path);

                        // エラーリストから削除
                        del_err_msg(data.err_msg);

                        // 移動なら、さらにここで元を削除
                        if (data.act_kind == BackupDefinitions.Action_Kind.move_del || data.act_kind == BackupDefinitions.Action_Kind.move_only)
                        {
                            // For a move, the source is deleted only now that the data and the
                            // information are both at the destination. src_delete_and_result
                            // records done or move_del_err itself.
                            this.src_delete_and_result(para, data.source_path, data.dest_path, disp_flg, i, true);
                        }
                        else
                        {
                            this.done_result_set(i);
                        }
                        // 行の色を結果に合わせる（遅延・失敗の色のままにしない）
                        this.result_set(result_struct.Result_Kind.non, i, true);
                    }
                    else
                    {
                        // The failure is logged without a dialog (display and delay both false);
                        // the prompt below is shown separately.
                        this.set_err_msg(2, kind_str + "情報コピーリトライ", string.Empty, data.source_path, data.dest_path, null, false, false);

                        if (disp_flg)
                        {
                            common_form.ButtonTextCustomizableMessageBox msg_form = new common_form.ButtonTextCustomizableMessageBox();

                            msg_form.ButtonText.Yes = "再実行";
                            msg_form.ButtonText.No = "スキップ";
                            msg_form.ButtonText.Cancel = "以降スキップ";

                            string mes = "「" + data.source_path + "」の情報（更新日時等）のコピーで失敗しました。\n再実行しますか？スキップしますか？\n\n" + "※再実行の際はバックアップ先を使用するソフトやエクスプローラー等を終了してください";
                            DialogResult re = msg_form.Show(mes, "情報コピー再実行確認", MessageBoxButtons.YesNoCancel);

                            if (DialogResult.Yes == re)
                            {
                                // Decrementing i means the loop's i++ lands on the same row again,
                                // so Yes retries it, while No moves on to the next row.
                                i--;
                            }
                            else if (DialogResult.Cancel == re)
                            {
                                // Cancel ends the whole pass, and the remaining rows keep their
                                // info_err or info_delay state.
                                break;
                            }
                        }
                    }

                }
            }
        }

        private bool file_parallel_copy(System.ComponentModel.BackgroundWorker bgWorker, DoWorkEventArgs e, Base_Param para, System.IO.FileInfo source, System.IO.FileInfo destination,
            bool disp_flg, int result_index, bool same_partition)
        {
            // Waits for a parallel slot, then starts async_copy on a task without waiting for it;
            // async_copy records the row's outcome itself. A false from parallel_copy_wait still
            // returns true, so the caller does not count that case as a copy failure.
            bool ret = true;

            // 並列実行制御
            if (!this.parallel_copy_wait(bgWorker, e, para, source.Length))
            {
                return true;
            }

            // The token comes from async_token, so cancelling that source in
            // fast_copy_cancel_check reaches every copy started with it.
            CancellationToken cancelToken = async_token.Token;
            try
            {
                // async_copy returns void, so the task ends at its first await that does not
                // complete at once; the double-buffered path has no await and runs to the end
                // inside the task. Errors in the copy are handled by its own catch, so this catch
                // sees only failures to start the task.
                Task.Factory.StartNew(() => async_copy(source, destination, para, disp_flg, result_index, cancelToken), cancelToken);
            }
            catch (Exception ex)
            {
                // The label in the error text depends on whether the action is a move.
                string copy_or_move_str = string.Empty;
                if (para.act_kind == BackupDefinitions.Action_Kind.move_only || para.act_kind == BackupDefinitions.Action_Kind.move_del)
                {
                    copy_or_move_str = "ディレクトリ移動（並列）";
                }
                else
                {
                    copy_or_move_str = "ディレクトリコピー（並列）";
                }

                string err_msg = set_err_msg(2, copy_or_move_str, string.Empty, source.FullName, destination.FullName, ex, 
                    disp_flg, para.err_disp_delay);

                // データ更新
                err_result_set(para, result_struct.Result_Kind.err, result_index, true, source.FullName, destination.FullName, err_msg);
                ret = false;
            }

            return ret;
        }

        private async void async_copy(System.IO.FileInfo source, System.IO.FileInfo destination, Base_Param para,
            bool disp_flg, int result_index, CancellationToken cancelToken)
        {
            // Copies one file's bytes with stream calls. The finally block then closes the
            // streams, gives back the slot, copies the information, deletes the source for a move
            // and sets the row's final state. With read_write_para and a file larger than one
            // buffer, the copy is double-buffered; otherwise one buffer is read and written in
            // turn. ret carries success from the copy into finally.
            bool ret = true;

            System.IO.FileStream src_stream = null;
            System.IO.FileStream dest_stream = null;
            int bufsize = 0;
            byte[] buffer;
            byte[] buffer2 = null;
            long src_size = 0;
            string copy_or_move_str = string.Empty;

            Async_Copy_Info async_info = null;

            try
            {
                Parallel_Copy_Info parallel_info = para.parallel_info;

                if (destination.Exists)
                {
                    // Clearing ReadOnly lets FileMode.Create overwrite, or Delete remove, an
                    // existing destination.
                    destination.Attributes = destination.Attributes & (~FileAttributes.ReadOnly);
                }

                //ストリーム作成
                if (source.Length > 0)
                {
                    // FileMode.Create truncates an existing destination, so a shorter copy leaves
                    // no old bytes behind.
                    src_stream = new System.IO.FileStream(source.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                    dest_stream = new System.IO.FileStream(destination.FullName, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                    bool read_write_flg = false;

                    // 読み書き並列のチェックが必要な場合は、チェックをする
                    if (parallel_info.read_write_para)
                    {
                        // 一度に読み込む数が多い場合は、最大値としておく
                        if (parallel_info.buf_size > int.MaxValue)
                        {
                            // The size is capped at int.MaxValue, because array lengths and stream
                            // counts are int.
                            bufsize = int.MaxValue;
                        }
                        else
                        {
                            bufsize = (int)parallel_info.buf_size;
                        }

                        // ソースファイルサイズを超えるバッファーサイズなら通常の読み書き
                        if (source.Length > bufsize)
                        {
                            // Double buffering is used only when the file is larger than one whole
                            // buffer; with a 104857600-byte buffer, a 120 MiB file qualifies and a
                            // 60 MiB file does not.
                            read_write_flg = true;
                        }
                    }

                    if (read_write_flg)
                    {
                        // In double-buffered mode the configured size is split across two buffers,
                        // so 104857600 bytes gives two buffers of 52428800 bytes.
                        if (parallel_info.buf_size / 2 > int.MaxValue)
                        {
                            bufsize = int.MaxValue;
                        }
                        else
                        {
                            bufsize = (int)(parallel_info.buf_size / 2);
                        }
                        // 分割数より大きかったら、そのまま1つ
                        if (source.Length <= bufsize)
                        {
                            bufsize = (int)source.Length;
                            buffer = new Byte[bufsize];
                            buffer2 = new Byte[1];
                            src_size = bufsize + 1;
                        }
                        else
                        {
                            // Both buffers get the same size, so either one can take the next
                            // chunk.
                            buffer = new Byte[bufsize];
                            buffer2 = new Byte[bufsize];
                            // src_size is the total held by both buffers, 104857600 in that
                            // example, and goes to Async_Copy_Info along with the file length.
                            src_size = bufsize * 2;
                        }

                        // 非同期情報をセットして、リストに登録
                        async_info = new Async_Copy_Info(src_size, source.Length);
                        lock (async_copy_info)
                        {
                            async_copy_info.Add(async_info);
                        }

                        // 非同期書き込みでファイルコピー
                        bool odd_even_flg = true;
                        Task ts1 = null;
                        // Each pass reads into the current buffer and waits for the read, waits
                        // for the previous write, starts a write of the current buffer without
                        // waiting and flips buffers. So at most one write is pending, and a buffer
                        // is refilled only after its own write was waited on in the pass before.
                        for (; ; )
                        {
                            if (async_info.remain_size <= 0)
                            {
                                // Leaving the loop waits for the last write, so all bytes are
                                // written before finally closes the stream.
                                ts1.Wait();
                                break;
                            }

                            if (bufsize >= async_info.remain_size)
                            {
                                // The last read asks only for what remains; with bufsize 52428800
                                // and remain_size 20971520, the read asks for 20971520 bytes.
                                bufsize = (int)async_info.remain_size;
                            }

                            // Cancelling returns with ret false; finally still closes the streams,
                            // gives back the slot and skips the information copy.
                            if (cancelToken.IsCancellationRequested)
                            {
                                this.result_set(result_struct.Result_Kind.cancel, result_index, false, "");
                                ret = false;
                                return;
                            }

                            Task tmp_ts1 = ts1;
                            byte[] write_data = null;
                            if (odd_even_flg)
                            {
                                write_data = buffer;
                            }
                            else
                            {
                                write_data = buffer2;
                            }

                            // The read is waited on synchronously, so this path never awaits and
                            // the starting task runs the whole copy.
                            Task<int> r_ts = src_stream.ReadAsync(write_data, 0, bufsize, cancelToken);
                            r_ts.Wait();
                            // A read of 0 bytes means the source ended early, so the copy ends
                            // after this pass.
                            if (0 == r_ts.Result)
                            {
                                async_info.remain_size = 0;
                            }


                            if (tmp_ts1 != null)
                            {
                                // The previous write must finish before a new write starts on the
                                // same stream, which keeps the chunks in order.
                                tmp_ts1.Wait();
                            }

                            // Writes r_ts.Result bytes, which may be fewer than requested; a
                            // zero-byte read writes nothing.
                            ts1 = dest_stream.WriteAsync(write_data, 0, r_ts.Result, cancelToken);

                            if (odd_even_flg == true)
                            {
                                odd_even_flg = false;
                            }
                            else
                            {
                                odd_even_flg = true;
                            }

                            // remain_size drops by the bytes actually read, and the loop ends once
                            // it reaches zero or below.
                            async_info.remain_size -= r_ts.Result;
                        }
                    }
                    else
                    {
                        // 読み書き並列でない場合は、ここでバッファサイズを決める
                        if (bufsize == 0)
                        {
                            // bufsize is still zero when read_write_para is off. When it is on but
                            // the file fits in one buffer, the capped size set earlier is kept.
                            bufsize = parallel_info.buf_size > int.MaxValue ? int.MaxValue : (int)parallel_info.buf_size;
                        }

                        // 分割数より大きかったら、そのまま1つ
                        if (source.Length <= bufsize)
                        {
                            // Small files get a buffer only as big as the file; with buf_size at
                            // int.MaxValue, a 3072-byte file gets a 3072-byte buffer.
                            bufsize = (int)source.Length;
                        }

                        src_size = bufsize;

                        // 非同期情報をセットして、リストに登録
                        async_info = new Async_Copy_Info(src_size, source.Length);
                        lock (async_copy_info)
                        {
                            async_copy_info.Add(async_info);
                        }

                        buffer = new Byte[bufsize];

                        // 非同期書き込みでファイルコピー
                        while (async_info.remain_size > 0)
                        {
                            if (bufsize >= async_info.remain_size)
                            {
                                bufsize = (int)async_info.remain_size;
                            }

                            if (cancelToken.IsCancellationRequested)
                            {
                                this.result_set(result_struct.Result_Kind.cancel, result_index, false, "");
                                ret = false;
                                return;
                            }

                            // Unlike the double-buffered path, this one awaits, so the rest of the
                            // copy runs as a continuation after the starting task has already
                            // completed.
                            int read_size = await src_stream.ReadAsync(buffer, 0, bufsize, cancelToken);
                            // A read of 0 bytes means the source ended early, so the copy ends
                            // after this pass.
                            if (0 == read_size)
                            {
                                async_info.remain_size = 0;
                            }

                            // Cancellation is checked again after the read, so no write starts
                            // once the token is cancelled.
                            if (cancelToken.IsCancellationRequested)
                            {
                                this.result_set(result_struct.Result_Kind.cancel, result_index, false, "");
                                ret = false;
                                return;
                            }

                            // Awaiting the write before the next read makes the single buffer safe
                            // to reuse.
                            await dest_stream.WriteAsync(buffer, 0, read_size, cancelToken);

                            async_info.remain_size -= read_size;
                        }
                    }
                }
                else
                {
                    // An empty source skips the buffers: any existing destination is deleted and a
                    // new empty file is created, and finally closes its stream.
                    if (destination.Exists)
                    {
                        destination.Delete();
                    }
                    dest_stream = destination.Create();
                }

                // copy_done marks the bytes as copied; finally then adds the information copy, the
                // source deletion for a move and the final done.
                this.result_set(result_struct.Result_Kind.copy_done, result_index, false, "");
                return;

            }
            catch (Exception ex)
            {
                // The exception is recorded on the row as an err result, and ret false makes
                // finally skip the information copy and the deletion.
                string err_msg = set_err_msg(2, "ディレクトリ" + copy_or_move_str + "（並列）", string.Empty, 
                    source.FullName, destination.FullName, ex, disp_flg, para.err_disp_delay);

                ret = false;
                err_result_set(para, result_struct.Result_Kind.err, result_index, false, source.FullName, destination.FullName, err_msg);

                return;
            }
            finally
            {
                if (src_stream != null)
                {
                    src_stream.Close();
                    src_stream.Dispose();
                    src_stream = null;
                }

                if (dest_stream != null)
                {
                    dest_stream.Close();
                    dest_stream.Dispose();
                    dest_stream = null;
                }

                buffer = null;
                // The buffer reference is dropped and a garbage collection is forced as each file
                // ends, so large buffers are reclaimed before the next copy allocates its own.
                GC.Collect();

                // 非同期情報をリストから削除
                if (async_info != null)
                {
                    // The removal takes the same lock as the add, since several copies can end at
                    // the same time.
                    lock (async_copy_info)
                    {
                        async_copy_info.Remove(async_info);
                    }
                    async_info = null;
                }

                // exec_count is decremented on every exit, including cancellation and error,
                // because finally always runs.
                para.parallel_info.exec_count--;

                // The information copy and the source deletion happen only after a successful byte
                // copy. For a move, the source is deleted only if the information copy also
                // succeeded, and exceptions in these steps are swallowed.
                if (ret)
                {
                    // ファイル情報コピー
                    // 失敗したらエラー設定をして戻る
                    try
                    {
                        common_log.log_output(4, DateTime.Now.ToString() + "【並列" + copy_or_move_str + "】" + "元：" + source.FullName + " → 先：" + destination.FullName);
                        bool del_src_flg = false;
                        if (para.act_kind == BackupDefinitions.Action_Kind.move_only || para.act_kind == BackupDefinitions.Action_Kind.move_del)
                        {
                            del_src_flg = true;
                        }

                        // The colour flag stays false here; the row colour is applied once at the
                        // end.
                        ret = this.info_copy_and_result(para, source, destination, disp_flg, result_index, false);
                        if (ret)
                        {
                            if (del_src_flg)
                            {
                                ret = this.src_delete_and_result(para, source.FullName, destination.FullName, disp_flg, result_index, false);
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // done is set only when every step succeeded; an error or cancel state set earlier
                // stays as it is.
                if (ret)
                {
                    this.result_set(result_struct.Result_Kind.done, result_index, false, "");
                }

                // The last call, with the colour flag true, gives the row the colour of whatever
                // state it ended in.
                this.result_set(result_struct.Result_Kind.non, result_index, true, "");
            }
        }

        /// <summary>
        /// 移動の場合は、ここで元を削除
        /// </summary>
        /// <param name="para"></param>
        /// <param name="src_path"></param>
        private bool src_delete_and_result(Base_Param para, string src_path, string dest_path, bool disp_flg,
            int result_index, bool color_change)
        {
            // Deletes the source after a move through delete_proc with no message display, and
            // counts an exception as failure. Success marks the row done; failure records
            // move_del_err with an error message, and color_change is passed to err_result_set.
            bool ret = false;

            try
            {
                ret = JALSAZO_Common.common_file.delete_proc(src_path, (int)common.msg_disp_kind.non, false, false);
            }
            catch { }

            if (ret)
            {
                this.done_result_set(result_index);
            }
            else
            {
                string err_msg = set_err_msg(2, "ファイル移動（元削除）", string.Empty, src_path, dest_path, null, 
                    disp_flg, para.err_disp_delay);
                err_result_set(para, result_struct.Result_Kind.move_del_err, result_index, color_change, 
                    src_path, dest_path, err_msg);
            }

            return ret;
        }

        private bool fast_copy_cancel_check(BackgroundWorker bgWorker, DoWorkEventArgs e)
        {
            // Returns true when the worker has been asked to cancel: it sets e.Cancel and cancels
            // async_token, so every parallel copy holding that token stops at its next check. A
            // null worker is never treated as cancelled.
            if (bgWorker != null && bgWorker.CancellationPending)
            {
                e.Cancel = true;
                if (async_token != null)
                {
                    async_token.Cancel();
                }
                return true;
            }
            return false;
        }

    }
}
