/*
 * Backs the schedule-list part of Form2. listView1 holds one backup row per entry, and its
 * sub-item columns are indexed by BackupDefinitions.regularly_column. Selecting a row parses its
 * timing, action, confirmation and drive-ID texts back into the edit controls. Button and
 * context-menu handlers delete, reorder, re-time, cancel or run the selected rows, and edit their
 * drive IDs through modal Form3 dialogs. Edits are reported through ChangedCheck or
 * change_flg_proc. The context_disp_init flag is raised while the context menu fills itself, so
 * that setting toolStripComboBox1 then does not rewrite any rows.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using JALSAZO_Common;

namespace FileCompBackup
{
    public partial class Form2 : Form
    {
        //----------
        // ボタン#12
        //----------
        private void button12_Click(object sender, System.EventArgs e)
        {
            //削除する
            int delete_point = -1;
            bool erase_flg = false; //削除した場合にtrue
            // Each selected row is handled on its own. Only a row whose backup is running asks
            // first, and Cancel skips just that row, so the other selected rows are still deleted.
            foreach (ListViewItem listItem in listView1.SelectedItems)
            {
                // The next_time column holds either a time or a status text;
                // next_time_str[backup_exec] marks a row whose backup is running now.
                if (listItem.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text.Equals(BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_exec]))
                {
                    //Yes:     バックアップを中断して削除する。
                    //No:      バックアップは継続して削除する。
                    //Cancel:  削除をキャンセルする。
                    DialogResult dlg_res = MessageBox.Show("バックアップ元「" + listItem.SubItems[(int)BackupDefinitions.regularly_column.src].Text + "」はバックアップを実施中です。\nバックアップを中止して、削除してよろしいですか？\n\n\tバックアップを中断して削除する場合、はい\n\tバックアップは継続して削除する場合、いいえ\n\t削除をキャンセルする場合、キャンセル\nを押してください。",
                                                           "削除確認",
                                                           MessageBoxButtons.YesNoCancel);
                    // Yes asks the shared Form1.exe_backgroundWorker to stop and then falls
                    // through to delete the row. No skips the cancel request but still deletes the
                    // row.
                    if (System.Windows.Forms.DialogResult.Yes == dlg_res)
                    {
                        Form1.exe_backgroundWorker.CancelAsync();
                    }
                    else if (System.Windows.Forms.DialogResult.Cancel == dlg_res)
                    {
                        // Cancel keeps this row in the list and moves on to the next selected row.
                        continue;
                    }
                }
                // Keeps the index of the last removed row so that, after the loop, the selection
                // can move to whatever row now sits there. Example: with rows 0–4, removing row 2
                // leaves 4 rows and the old row 3 (now at index 2) is selected. Removing row 4
                // leaves Count 4, which is not greater than 4, so the last row (index 3) is
                // selected instead.
                delete_point = listItem.Index;
                listView1.Items.Remove(listItem);
                erase_flg = true;
            }
            if (erase_flg)
            {
                // Resizing, reselection and ChangedCheck run only when at least one row was really
                // removed. A loop where every row was cancelled changes nothing.
                listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

                //項目をしているの調整
                if (listView1.Items.Count > delete_point)
                {
                    listView1.Items[delete_point].Selected = true;
                }
                else if (listView1.Items.Count > 0)
                {
                    listView1.Items[listView1.Items.Count - 1].Selected = true;
                }
                this.ChangedCheck(sender, e);
            }
        }

        //----------
        // ボタン#19 行選択上へ
        //----------
        private void button19_Click(object sender, System.EventArgs e)
        {
            // Moves each selected row up one place by removing it and reinserting it at index k-1.
            // Example: a row at index 3 ends up at index 2 and the row that was at 2 slides down
            // to 3.
            foreach (ListViewItem listItem in listView1.SelectedItems)
            {
                int k = listItem.Index;
                // The top row (index 0) has nowhere to go and is left in place without a change
                // notification.
                if (k > 0)
                {
                    listView1.Items.RemoveAt(k);
                    listView1.Items.Insert(k - 1, listItem);
                    // ChangedCheck is called once per row that actually moved.
                    this.ChangedCheck(sender, e);
                }
            }
        }

        //↓----------++
        // ボタン#20
        //----------
        //      行下へ 
        //----------
        private void button20_Click(object sender, System.EventArgs e)
        {
            // Walks the selection from its last entry to its first, the reverse order of button19,
            // and moves each row down one place.
            for (int i = listView1.SelectedItems.Count; i > 0; i--)
            {
                ListViewItem listItem = listView1.SelectedItems[i - 1];
                int k = listItem.Index;
                // The bottom row (index Count-1) cannot move down and is skipped.
                if (k < listView1.Items.Count - 1)
                {
                    listView1.Items.RemoveAt(k);
                    listView1.Items.Insert(k + 1, listItem);
                    this.ChangedCheck(sender, e);
                }
            }
        }

        private void radioButton16_CheckedChanged(object sender, EventArgs e)
        {
            // The interval group is enabled only for the repeating timing (周期) and the after-start
            // timing (起動後).
            if (radioButton16.Checked || radioButton15.Checked)
            {
                groupBox28.Enabled = true;
                // label12 shows 毎 ("every") for the repeating timing and 後 ("after") for the
                // after-start timing, so the interval text reads correctly.
                if (radioButton16.Checked)
                {
                    label12.Text = "毎";
                }
                else
                {
                    label12.Text = "後";
                }
            }
            else
            {
                groupBox28.Enabled = false;
            }
        }

        private void add_regularly_history(string str)
        {
            // The newest entry is put in front with the current time and a full-width colon, so
            // label10 lists entries newest first. Nothing is trimmed here;
            // HistoryClearToolStripMenuItem_Click empties the label.
            label10.Text = DateTime.Now.ToString() + "：" + str + "\n" + label10.Text;
        }

        //----------
        // ボタン#15 フォーム#1とフォーム#2を同期
        //----------
        private void button15_Click(object sender, System.EventArgs e)
        {
            textBox11.Text = textBox1.Text;
            textBox12.Text = textBox2.Text;
        }

        //----------
        // ボタン#16 フォーム#2とフォーム#1を同期
        //----------
        private void button16_Click(object sender, System.EventArgs e)
        {
            // Copies the source and destination boxes of the main form, Form1Obj, into the
            // schedule edit boxes.
            textBox11.Text = Form1Obj.textBox1.Text;
            textBox12.Text = Form1Obj.textBox2.Text;
        }

        private void textBox10_TextChanged(object sender, System.EventArgs e)
        {
            string str = string.Empty;
            long base_time;
            int value;

            //取得
            try
            {
                // int.Parse throws on any text it rejects, including empty text, letters or a
                // number beyond int range. The catch then warns, uses int.MaxValue and writes that
                // value back.
                value = int.Parse(textBox10.Text);
            }
            catch
            {
                MessageBox.Show("「" + int.MaxValue.ToString() + "」以内の値を設定してください。\n最大値に設定します。",
                                "定期実行時間設定エラー", MessageBoxButtons.OK);
                value = int.MaxValue;
                // Setting Text raises this handler again, and that second pass parses int.MaxValue
                // successfully.
                textBox10.Text = int.MaxValue.ToString();
            }

            //定期実行間隔確認
            try
            {
                // value is cast to long before multiplying so the product is not limited to 32
                // bits. Dividing back by the same unit and comparing with value detects a product
                // that wrapped past long. Example: 1000 × 60 = 60000, and 60000 / 60 = 1000, so no
                // warning is shown.
                base_time = (long)value * BackupDefinitions.unit_time_int[comboBox1.SelectedIndex];
                if (base_time / BackupDefinitions.unit_time_int[comboBox1.SelectedIndex] != value)
                {
                    MessageBox.Show("定期実行の時間が「" + base_time.ToString() + "」分となりましたが、最大「" + long.MaxValue.ToString() + "」までです。\n値を小さくしてください。",
                               "定期実行時間設定エラー", MessageBoxButtons.OK);
                }
            }
            catch
            {
                // Reached when the lookup or the arithmetic throws, for example when
                // comboBox1.SelectedIndex is -1 and the array index is out of range. Only a
                // message is shown and no value is changed.
                MessageBox.Show("定期実行の時間が「" + value.ToString() + "」×「" + BackupDefinitions.unit_time_int[comboBox1.SelectedIndex].ToString() + "」の演算に失敗しました。\n値を小さくしてください。",          //定期実行の時間が「999」×「」の演算に失敗しました。
                                "定期実行時間設定エラー", MessageBoxButtons.OK);
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the first selected row is loaded into the edit controls. Any control whose
            // column text matches none of the checked strings keeps its previous state. For
            // example, an action text equal to none of the four listed strings leaves
            // radioButton21/20/33/34 as they were.
            if (1 <= listView1.SelectedItems.Count)
            {
                // button21 is usable only while at least one row is selected.
                button21.Enabled = true;

                //タイマー関連初期化
                ListViewItem listItem = listView1.SelectedItems[0];
                string timing = string.Empty;

                // The src and dest columns go straight into the source and destination edit boxes.
                textBox11.Text = listItem.SubItems[(int)BackupDefinitions.regularly_column.src].Text;
                textBox12.Text = listItem.SubItems[(int)BackupDefinitions.regularly_column.dest].Text;

                // タイミング
                timing = listItem.SubItems[(int)BackupDefinitions.regularly_column.timing].Text;
                // An exact match on timing_str[perceive] (認識時) means drive-recognition timing
                // (radioButton17); a leading timing_str[cycle] means a repeating timer
                // (radioButton16); any other text is the after-start timing 起動後 (radioButton15).
                if (timing.Equals(BackupDefinitions.timing_str[(int)BackupDefinitions.timing.perceive]))
                {
                    //起動時
                    radioButton17.Checked = true;
                }
                else
                {
                    // IndexOf == 0 means the timing text starts with the cycle string. Containing
                    // that string later in the text does not count as repeating.
                    if (timing.IndexOf(BackupDefinitions.timing_str[(int)BackupDefinitions.timing.cycle]) == 0)
                    {
                        //延々と
                        radioButton16.Checked = true;
                    }
                    else
                    {
                        //実行終了後
                        radioButton15.Checked = true;
                    }

                    //単位のパース
                    int stind = 0;
                    int unit_num = -1;
                    // Scans unit_time_str in order, and the first unit string found anywhere in
                    // the timing text wins. Its index is used directly as comboBox1.SelectedIndex.
                    for (int i = 0; i < BackupDefinitions.unit_time_str.Length; i++)
                    {
                        if ((stind = timing.IndexOf(BackupDefinitions.unit_time_str[i])) != -1)
                        {
                            unit_num = i;
                            break;
                        }
                    }
                    // When no unit string is found, stind keeps the -1 from the last IndexOf and
                    // the interval falls back to "10". Otherwise the whole timing text is passed
                    // to common.decimal_pickup and the result becomes textBox10's text.
                    if (stind != -1)
                    {
                        //定期実行間隔
                        textBox10.Text = common.decimal_pickup(timing);

                        // 単位
                        if (unit_num != -1)
                        {
                            comboBox1.SelectedIndex = unit_num;
                        }
                    }
                    else
                    {
                        //定期実行間隔
                        textBox10.Text = "10";
                    }
                }

                //削除動作
                if (listItem.SubItems[(int)BackupDefinitions.regularly_column.action].Text.Equals(BackupDefinitions.action_del) || listItem.SubItems[(int)BackupDefinitions.regularly_column.action].Text.Equals(BackupDefinitions.Action_str[(int)BackupDefinitions.Action_Kind.copy_del]))
                {
                    //削除する
                    radioButton21.Checked = true;
                }
                else if (listItem.SubItems[(int)BackupDefinitions.regularly_column.action].Text.Equals(BackupDefinitions.Action_str[(int)BackupDefinitions.Action_Kind.copy_only]))
                {
                    //削除しない
                    radioButton20.Checked = true;
                }
                else if (listItem.SubItems[(int)BackupDefinitions.regularly_column.action].Text.Equals(BackupDefinitions.Action_str[(int)BackupDefinitions.Action_Kind.move_only]))
                {
                    //新しいファイルで上書きする
                    radioButton33.Checked = true;
                }
                else if (listItem.SubItems[(int)BackupDefinitions.regularly_column.action].Text.Equals(BackupDefinitions.Action_str[(int)BackupDefinitions.Action_Kind.move_del]))
                {
                    //古いファイルで上書きする
                    radioButton34.Checked = true;
                }

                // バックアップ動作設定
                if (listItem.SubItems[(int)BackupDefinitions.regularly_column.ack].Text.Equals(BackupDefinitions.not_ack_str))
                {
                    // An ack column equal to not_ack_str selects radioButton18; any other text
                    // selects radioButton19.
                    radioButton18.Checked = true;
                }   // 無し
                else
                {
                    radioButton19.Checked = true;
                }

                //ドライブ情報
                common_drive.ID_Kind src_id_knd = common_drive.get_id_kind(listItem.SubItems[(int)BackupDefinitions.regularly_column.src_id_kind].Text);
                // The drive-ID option is switched on when either side has an ID kind other than
                // non.
                common_drive.ID_Kind dest_id_knd = common_drive.get_id_kind(listItem.SubItems[(int)BackupDefinitions.regularly_column.dest_id_kind].Text);
                if (common_drive.ID_Kind.non != src_id_knd || common_drive.ID_Kind.non != dest_id_knd)
                {
                    //有効
                    checkBox15.Checked = true;

                    // The ID kind comes from the source when it has one, otherwise from the
                    // destination. Example: src non and dest volume selects radioButton32. Any
                    // kind other than serial or volume leaves both radio buttons unchanged.
                    if (common_drive.ID_Kind.serial == ((common_drive.ID_Kind.non != src_id_knd) ? src_id_knd : dest_id_knd))
                    {
                        radioButton31.Checked = true;
                    }
                    else if (common_drive.ID_Kind.volume == ((common_drive.ID_Kind.non != src_id_knd) ? src_id_knd : dest_id_knd))
                    {
                        radioButton32.Checked = true;
                    }
                }
                else
                {
                    //無効
                    checkBox15.Checked = false;
                }
            }
            else
            {
                // With no selection, only button21 is disabled; the edit controls keep the last
                // row's values.
                button21.Enabled = false;
            }
        }

        //----------
        //タイマーリセット
        //----------
        private void TimerResetToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The menu command resets only the selected rows and clears every next_time text among
            // them.
            time_reset_proc();
        }
        /// <summary>
        /// Empties the next_time column. all_flg chooses all rows rather than only the selected
        /// ones. cancel_only_flg limits the clearing to rows showing the cancelled status text,
        /// which BackupCancelToolStripMenuItem_Click writes.
        /// </summary>
        public void time_reset_proc(bool all_flg = false, bool cancel_only_flg = false)
        {
            bool chg_flg = false;
            if (all_flg)
            {
                //すべて
                foreach (ListViewItem listItem in listView1.Items)
                {
                    // With cancel_only_flg, only rows holding the cancelled marker
                    // next_time_str[cancel] are cleared; otherwise every row in scope is cleared.
                    if (!cancel_only_flg || listItem.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text == BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.cancel])
                    {
                        listItem.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text = string.Empty;
                        chg_flg = true;
                    }
                }
            }
            else
            {
                //選択行
                foreach (ListViewItem listItem in listView1.SelectedItems)
                {
                    if (!cancel_only_flg || listItem.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text == BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.cancel])
                    {
                        listItem.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text = string.Empty;
                        chg_flg = true;
                    }
                }
            }
            // Columns are resized only when some row changed. No change notification is raised
            // here.
            if (chg_flg)
            {
                listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }

        //----------
        //ID編集
        //----------
        private void ID_Edit_ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // For each selected row, opens the source-ID dialog first, then the destination-ID
            // dialog. Cancel in either one stops the whole loop, and any other non-Yes result just
            // moves on. Example: Yes on source and Cancel on destination still counts as an edit,
            // so the columns are resized.
            bool edit_flg = false;
            bool cancel = false;
            foreach (ListViewItem listItem in listView1.SelectedItems)
            {
                if (id_edit(listItem, true, out cancel))
                {
                    edit_flg = true;
                }
                else if (cancel)
                {
                    break;
                }
                if (id_edit(listItem, false, out cancel))
                {
                    edit_flg = true;
                }
                else if (cancel)
                {
                    break;
                }
            }
            if (edit_flg)
            {
                listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }
        /// <summary>
        /// Same loop as ID_Edit_ToolStripMenuItem_Click, but it opens only the source-ID dialog for
        /// each row.
        /// </summary>
        private void ID_Edit_src_ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            bool edit_flg = false;
            bool cancel = false;
            foreach (ListViewItem listItem in listView1.SelectedItems)
            {
                if (id_edit(listItem, true, out cancel))
                {
                    edit_flg = true;
                }
                else if (cancel)
                {
                    break;
                }
            }
            if (edit_flg)
            {
                listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }
        /// <summary>
        /// Same loop, but it opens only the destination-ID dialog for each row.
        /// </summary>
        private void ID_Edit_dest_ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            bool edit_flg = false;
            bool cancel = false;
            foreach (ListViewItem listItem in listView1.SelectedItems)
            {
                if (id_edit(listItem, false, out cancel))
                {
                    edit_flg = true;
                }
                else if (cancel)
                {
                    break;
                }
            }
            if (edit_flg)
            {
                listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
        }
        /// <summary>
        /// Shows Form3 modally for one row and one side (src_flg true is the source). Yes marks the
        /// settings changed and returns true. Cancel sets cancel_flg so callers stop their loops.
        /// Any other result does neither.
        /// </summary>
        private bool id_edit(ListViewItem item, bool src_flg, out bool cancel_flg)
        {
            bool ret = false;
            cancel_flg = false;
            Form3 form3_obj = new Form3(item, src_flg);
            DialogResult dr = form3_obj.ShowDialog();
            if (dr == System.Windows.Forms.DialogResult.Yes)
            {
                change_flg_proc(true, false);
                ret = true;
            }
            else if (dr == System.Windows.Forms.DialogResult.Cancel)
            {
                cancel_flg = true;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed
            // explicitly once its result has been read.
            form3_obj.Dispose();
            return ret;
        }

        //----------
        //コピーモード変更
        //----------
        private void CopyModeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Steps to the next copy kind and wraps to 0 after the last entry of Copy_Kind_str.
            // Example: with 3 kinds, index 2 becomes 0, and -1 becomes 0. Setting SelectedIndex
            // raises SelectedIndexChanged, which applies the choice to the selected rows.
            int kind_num = toolStripComboBox1.SelectedIndex;
            kind_num++;
            if (kind_num >= BackupDefinitions.Copy_Kind_str.Length)
            {
                kind_num = 0;
            }
            toolStripComboBox1.SelectedIndex = kind_num;
        }
        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While contextMenuStrip2_Opening is loading the combo from the first selected row,
            // context_disp_init is true. This stops that value from being written back over every
            // selected row.
            if (!context_disp_init)
            {
                copy_mode_change();
            }
        }
        private void toolStripComboBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter without Ctrl re-applies the current combo choice even when the index did not
            // change.
            if (Keys.Return == e.KeyCode)
            {
                if (false == e.Control)
                {
                    copy_mode_change();
                }
            }
        }
        /// <summary>
        /// Writes the chosen Copy_Kind_str text into the copy_kind column of every selected row,
        /// calling change_flg_proc once per row. It does nothing during menu initialisation or when
        /// no entry is chosen (-1).
        /// </summary>
        private void copy_mode_change()
        {
            if (context_disp_init)
            {
                return;
            }
            if (-1 == toolStripComboBox1.SelectedIndex)
            {
                return;
            }
            foreach (ListViewItem item in listView1.SelectedItems)
            {
                item.SubItems[(int)BackupDefinitions.regularly_column.copy_kind].Text = BackupDefinitions.Copy_Kind_str[toolStripComboBox1.SelectedIndex];
                change_flg_proc(true, false);
            }
        }

        private void SettingOverWriteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context-menu overwrite command reuses button21's handler.
            button21_Click(sender, e);
        }

        private void SettingDeleteStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The context-menu delete command reuses button12's handler, including the
            // confirmation for running backups.
            button12_Click(sender, e);
        }

        private void BackupExecToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView1.SelectedItems)
            {
                // Each selected row is passed to regularly_buckup_proc together with its current
                // list index.
                regularly_buckup_proc(item, item.Index, false);
            }
        }

        private void BackupCancelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView1.SelectedItems)
            {
                // A row with a running backup is handed to regularly_backup_cancel. The row is
                // marked cancelled only when that call returns false; on true its text is left as
                // it is.
                if (item.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text.Equals(BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.backup_exec]))
                {
                    if (!regularly_backup_cancel())
                    {
                        item.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text = BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.cancel];
                    }
                }
                else
                {
                    // A row that is not running is marked cancelled at once.
                    // TimerSetStripMenuItem1_Click then skips that row, and time_reset_proc with
                    // cancel_only_flg clears it.
                    item.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text = BackupDefinitions.next_time_str[(int)BackupDefinitions.next_time.cancel];
                }
            }
        }

        private void HistoryClearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            label10.Text = String.Empty;
        }

        private void checkBox12_CheckedChanged(object sender, EventArgs e)
        {
            // numericUpDown4 is editable only while checkBox12 is checked.
            if (checkBox12.Checked)
            {
                numericUpDown4.Enabled = true;
            }
            else
            {
                numericUpDown4.Enabled = false;
            }

            this.ChangedCheck(sender, e);
        }

        private void button13_Click(object sender, EventArgs e)
        {
            // Opens common_dialog.dir_reference_to_TextBox for textBox11, starting from
            // Form1.root_path.
            common_dialog.dir_reference_to_TextBox(textBox11, Form1.root_path);
        }

        private void button14_Click(object sender, EventArgs e)
        {
            // Same as button13, but the dialog's target is textBox12.
            common_dialog.dir_reference_to_TextBox(textBox12, Form1.root_path);
        }

        //----------
        //タイマーセット
        //----------
        private void TimerSetStripMenuItem1_Click(object sender, EventArgs e)
        {
            // An empty box does nothing. Text that long.Parse rejects, such as a number beyond
            // long range, returns silently without touching any row.
            if (TimerSetStripTextBox1.Text!=string.Empty)
            {
                bool chg_flg = false;
                long time;
                try
                {
                    time = long.Parse(TimerSetStripTextBox1.Text);
                }
                catch
                {
                    return;
                }

                foreach (ListViewItem listItem in listView1.SelectedItems)
                {
                    bool find_flg = false;

                    string str = listItem.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text;
                    // A row whose next_time column holds any status text from next_time_str keeps
                    // it; only a row with another text gets the new time.
                    foreach (string item in BackupDefinitions.next_time_str)
                    {
                        if (item.Equals(str))
                        {
                            find_flg = true;
                            break;
                        }
                    }

                    if (!find_flg)
                    {
                        listItem.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text = time.ToString();
                        chg_flg = true;
                    }
                }

                // The change notification and closing the menu happen only when at least one row
                // changed. If every selected row held a status text, the menu stays open.
                if (chg_flg)
                {
                    this.ChangedCheck(sender, e);
                    contextMenuStrip2.Close();
                }
            }
        }
        private void TimerSetStripTextBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter without Ctrl applies the typed time, just like the menu command.
            if (Keys.Return == e.KeyCode)
            {
                if (false == e.Control)
                {
                    this.TimerSetStripMenuItem1_Click(sender, e);
                }
            }
        }

        //----------
        //TimerSetStripTextBox入力制限
        //----------
        private void TimerSetStripTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the digits 0–9 and backspace (0x08) get through; every other character,
            // including other control characters, is marked handled and dropped.
            if (e.KeyChar < '0' || '9' < e.KeyChar)
            {
                // 数字以外は受付ない
                if (e.KeyChar != 0x08)
                    e.Handled = true;
            }
        }

        //----------
        //Form2表示
        //----------
        private void Form2_Shown(object sender, EventArgs e)
        {
            // Columns are sized to their headers once the form is first shown.
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        //----------
        //TextBox11（コピー元）
        //----------
        private void textBox11_DragDrop(object sender, DragEventArgs e)
        {
            // Plain text takes priority and is used as the path exactly as dropped.
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                //テキストファイルでドロップ　c:\temp\test.txt
                textBox11.Text = (string)e.Data.GetData(DataFormats.Text);
                return;
            }
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                //フォルダやファイルでドロップ　エクスプローラやデスクトップなどからドロップされたときは"FileDrop"型
                string[] s = (string[])e.Data.GetData(DataFormats.FileDrop);
                // The loop returns on its first pass, so only the first dropped path is used. An
                // empty array leaves the box unchanged.
                for (int i = 0; i < s.Length; i++)
                {
                    string filename = s[i];
                    textBox11.Text = filename;
                    return;
                }
                return;
            }
        }
        private void textBox11_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag is accepted whatever its format; the drop handler ignores formats other
            // than Text and FileDrop.
            e.Effect = DragDropEffects.All;
        }
        private void textBox11_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        //----------
        //TextBox12（コピー先）
        //----------
        private void textBox12_DragDrop(object sender, DragEventArgs e)
        {
            // Same handling as textBox11_DragDrop: text first, otherwise the first dropped path.
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                //テキストファイルでドロップ　c:\temp\test.txt
                textBox12.Text = (string)e.Data.GetData(DataFormats.Text);
                return;
            }
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                //フォルダやファイルでドロップ　エクスプローラやデスクトップなどからドロップされたときは"FileDrop"型
                string[] s = (string[])e.Data.GetData(DataFormats.FileDrop);
                for (int i = 0; i < s.Length; i++)
                {
                    string filename = s[i];
                    textBox12.Text = filename;
                    return;
                }
                return;
            }
        }
        private void textBox12_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }
        private void textBox12_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        //==================================================
        // ToDoリスト
        //==================================================
        //----------
        //ToDoリスト TextBox1（FormToDoのコピー元）
        //----------
        private void textBox1_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                //テキストファイルでドロップ　c:\temp\test.txt
                textBox1.Text = (string)e.Data.GetData(DataFormats.Text);
                return;
            }
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                //フォルダやファイルでドロップ　エクスプローラやデスクトップなどからドロップされたときは"FileDrop"型
                string[] s = (string[])e.Data.GetData(DataFormats.FileDrop);
                for (int i = 0; i < s.Length; i++)
                {
                    string filename = s[i];
                    textBox1.Text = filename;
                    return;
                }
                return;
            }
        }
        private void textBox1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }
        private void textBox1_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        //----------
        // ToDoリスト TextBox2（FormToDoのコピー先）
        //----------
        private void textBox2_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                //テキストファイルでドロップ　c:\temp\test.txt
                textBox2.Text = (string)e.Data.GetData(DataFormats.Text);
                return;
            }
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                //フォルダやファイルでドロップ　エクスプローラやデスクトップなどからドロップされたときは"FileDrop"型
                string[] s = (string[])e.Data.GetData(DataFormats.FileDrop);
                for (int i = 0; i < s.Length; i++)
                {
                    string filename = s[i];
                    textBox2.Text = filename;
                    return;
                }
                return;
            }
        }
        private void textBox2_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }
        private void textBox2_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void contextMenuStrip2_Opening(object sender, CancelEventArgs e)
        {
            bool menu_enable = false;
            // Raised so that loading toolStripComboBox1 below does not call copy_mode_change; it
            // is lowered again at the end of this handler.
            context_disp_init = true;

            if (listView1.SelectedItems.Count > 0)
            {
                ListViewItem listitem = listView1.SelectedItems[0];
                long time = 0;

                menu_enable = true;
                // Only a numeric next_time column is copied into the timer box; otherwise the box
                // keeps its previous text.
                if (0 < common.int_str_judge(listitem.SubItems[(int)BackupDefinitions.regularly_column.next_time].Text, ref time))
                {
                    TimerSetStripTextBox1.Text = time.ToString();
                }
                // Array.IndexOf gives -1 for a copy_kind text not found in Copy_Kind_str, which
                // leaves the combo without a selection. copy_mode_change ignores -1.
                toolStripComboBox1.SelectedIndex = Array.IndexOf(BackupDefinitions.Copy_Kind_str, listitem.SubItems[(int)BackupDefinitions.regularly_column.copy_kind].Text); 
            }

            //メニュー処理
            foreach (ToolStripItem item in contextMenuStrip2.Items)
            {
                // The history-clear item is always usable; every other item is enabled only when a
                // row is selected.
                if (item.Name == "HistoryClearToolStripMenuItem")
                {
                    item.Enabled = true;
                }
                else
                {
                    item.Enabled = menu_enable;
                }
            }

            context_disp_init = false;
        }

        private void numericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            // Applies the value through ReflectCheck, then refreshes the description of what the
            // chosen log level records.
            ReflectCheck(sender, e);
            log_content_disp();
        }

        /// <summary>
        /// The levels add up: each level includes the lines of every lower level. Example: value 3
        /// shows the first three lines, and value 0 shows an empty label.
        /// </summary>
        private void log_content_disp()
        {
            string disp_str = string.Empty;
            //レベル1
            if (numericUpDown2.Value >= 1)
            {
                disp_str += "起動・終了" + "\n";
            }

            if (numericUpDown2.Value >= 2)
            {
                disp_str += "バックアップの実行、エラー" + "\n";
            }

            if (numericUpDown2.Value >= 3)
            {
                disp_str += "ディレクトリのコピー箇所やワーニング" + "\n";
            }

            if (numericUpDown2.Value >= 4)
            {
                disp_str += "ファイルのコピー箇所やワーニング";
            }

            label14.Text = disp_str;
        }

        private void button23_Click(object sender, EventArgs e)
        {
            // Opens common_dialog.file_reference for textBox8, starting from Form1.root_path.
            common_dialog.file_reference(textBox8, Form1.root_path);
        }

        private void checkBox17_CheckedChanged(object sender, EventArgs e)
        {
            // groupBox33 is enabled only while checkBox17 is checked, then the change is applied
            // through ReflectCheck.
            groupBox33.Enabled = checkBox17.Checked;
            ReflectCheck(sender, e);
        }

        private void button24_Click(object sender, EventArgs e)
        {
            // Passes textBox8's text as given to common_file.execute_proc.
            common_file.execute_proc(textBox8.Text);
        }

        private void sleep_setting_changed(object sender, EventArgs e)
        {
            // Calls Form1Obj.sleep_evasion_start before marking the settings changed.
            Form1Obj.sleep_evasion_start();
            change_flg_proc(true, false);
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The settings are marked changed only when common_priority.priority_change reports
            // success for the chosen item.
            if (common_priority.priority_change(comboBox2.SelectedItem.ToString(), true))
            {
                change_flg_proc(true, false);
            }
        }

        private void radioButton25_CheckedChanged(object sender, EventArgs e)
        {
            // groupBox34 is usable only while radioButton25 is selected.
            groupBox34.Enabled = radioButton25.Checked;
            ReflectCheck(sender, e);
        }

        private void checkBox15_CheckedChanged(object sender, EventArgs e)
        {
            // The serial and volume choices are usable only while the drive-ID option is checked.
            radioButton31.Enabled = checkBox15.Checked;
            radioButton32.Enabled = checkBox15.Checked;
        }

        /// <summary>
        /// Turns the copy-mode options into a Copy_Kind. With no mode selected the result is non.
        /// radioButton12 picks between the dialog and no-dialog kinds using checkBox13.
        /// </summary>
        internal BackupDefinitions.Copy_Kind get_copy_kind(bool same_drive)
        {
            BackupDefinitions.Copy_Kind ret = BackupDefinitions.Copy_Kind.non;
            if (radioButton5.Checked)
            {
                ret = BackupDefinitions.Copy_Kind.normal;
            }
            else if (radioButton12.Checked)
            {
                //windows
                if (checkBox13.Checked)
                {
                    ret = BackupDefinitions.Copy_Kind.windows_add_dialog;
                }
                else
                {
                    ret = BackupDefinitions.Copy_Kind.windows_non_dialog;
                }
            }
            else if (radioButton7.Checked)
            {
                // For parallel mode, checkBox20 together with same_drive falls back to normal
                // copying. Example: checkBox20 checked and same_drive true gives normal;
                // checkBox20 checked and same_drive false gives parallel_copy.
                if ((checkBox20.Checked) && (same_drive))
                {
                    ret = BackupDefinitions.Copy_Kind.normal;
                }
                else
                {
                    ret = BackupDefinitions.Copy_Kind.parallel_copy;
                }
            }
            return ret;
        }

        private void numericUpDown5_ValueChanged(object sender, EventArgs e)
        {
            change_flg_proc(true, false);
        }

        private void bufsize_Changed(object sender, EventArgs e)
        {
            change_flg_proc(true, false);
        }

        private void numericUpDown4_ValueChanged(object sender, EventArgs e)
        {
            change_flg_proc(true, false);
        }

        private void checkBox22_CheckedChanged(object sender, EventArgs e)
        {
            // button25 is enabled only while checkBox22 is checked.
            button25.Enabled = checkBox22.Checked;
            change_flg_proc(true, false);
        }

        private void button25_Click(object sender, EventArgs e)
        {
            // Show alone does not bring a form that is already open to the front, so Activate
            // follows it.
            Form1Obj.down_form.Show();
            Form1Obj.down_form.Activate();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container before the base Form releases its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
