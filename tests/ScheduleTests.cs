/*
 * Tests the scheduled-backup list in the settings window (Form2) from end to end. Each test opens
 * the main window and moves to the schedule tab through OnSchedule. It then adds rows, either
 * through the editor or directly, and pushes them through regularly_proc, timer1_Tick or
 * regularly_buckup_completion. The status column (index NEXT) holds either a countdown of minutes
 * or one of the BackupDefinitions.next_time_str texts, and the assertions fix which text each step
 * leaves. Runs execute on the main window, so tests wait for form.execute_flg to clear before
 * checking copied files. ModalCloser answers the message boxes the code shows and collects their
 * text. The last test calls the common_drive helpers directly.
 */
using System;
using System.IO;
using System.Windows.Forms;
using JALSAZO_Common;
using NUnit.Framework;

namespace FileCompBackup.Tests
{
    [TestFixture]
    public class ScheduleTests
    {
        const int NEXT = 5;   // 状態（次回）列
        /// <summary>
        /// The tests expect these status texts by index: 0 while a run is going, 1 when queued
        /// behind another run, 2 after a periodic run, 3 after a one-shot run or a drive-triggered
        /// run (and kept while that drive stays present), 4 while the drive is absent, 5 cancelled,
        /// 6 waiting for the confirmation answer, and 7 failed.
        /// </summary>
        static readonly string[] S = BackupDefinitions.next_time_str;

        /// <summary>Opens the main window and the settings window, runs act, then closes them.</summary>
        static void OnSchedule(ModalCloser closer, Action<Form1, Form2> act)
        {
            // StartForm1 returns the shown main window, and button6 opens its settings window,
            // Form2Obj; the schedule list sits on tabPage4, which is selected before act so its
            // controls are the visible ones.
            Form1 form = TestUtil.StartForm1();
            try
            {
                form.button6.PerformClick();
                TestUtil.Field<TabControl>(form.Form2Obj, "tabControl1").SelectedTab = TestUtil.Field<TabPage>(form.Form2Obj, "tabPage4");
                // Lets queued window messages run so the tab switch has taken effect before act
                // touches the controls.
                TestUtil.Pump(100);
                act(form, form.Form2Obj);
            }
            finally
            {
                // Stops the schedule timer first so no further tick starts a run during cleanup,
                // then waits up to 20 s for any run a test left going to finish before the window
                // closes.
                form.Form2Obj.timer_stop_proc();
                TestUtil.WaitFor(() => !form.execute_flg, 20000, "end of run");
                form.Close();
            }
        }

        /// <summary>A source folder with two files and an empty destination folder.</summary>
        static string[] Dirs()
        {
            // Each call makes fresh folders, so tests that need two independent jobs call it
            // twice; the nested sub/b.txt lets tests check that subfolders are copied too.
            string src = TestUtil.NewDir("src"), dst = TestUtil.NewDir("dst");
            TestUtil.Write(Path.Combine(src, "a.txt"), "a");
            TestUtil.Write(Path.Combine(src, "sub", "b.txt"), "b");
            return new string[] { src, dst };
        }

        /// <summary>A row as regularly_setting_add builds it.</summary>
        static ListViewItem Row(Form2 f2, string[] dirs, string timing, string stat, string ack = "無し", string id_kind = "", string id = "")
        {
            // Builds eleven columns: source, destination, timing text, mode, confirmation flag
            // (ack), status at index NEXT, drive ID kind, drive ID, then three empty ones. The row
            // goes straight into listView1 and does not pass through the editor's add button.
            ListViewItem item = new ListViewItem(new string[] { dirs[0], dirs[1], timing, "コピーのみ", ack, stat, id_kind, id, "", "", "" });
            TestUtil.Field<ListView>(f2, "listView1").Items.Add(item);
            return item;
        }

        static void Tick(Form2 f2)
        {
            // Calls the timer handler by name, so exactly one tick happens when the test wants it
            // instead of waiting on the real timer.
            TestUtil.Call(f2, "timer1_Tick", null, EventArgs.Empty);
        }

        static string History(Form2 f2)
        {
            // label10 shows the run history; tests look in it for the completion, error, cancel
            // and failure entries that name the source folder.
            return TestUtil.Field<Label>(f2, "label10").Text;
        }

        [Test]
        public void DueJobAddedInEditorRunsFromTimerAndCopies()
        {
            string[] dirs = Dirs();
            using (ModalCloser closer = new ModalCloser())
            {
                OnSchedule(closer, (form, f2) =>
                {
                    // Fills in the editor as a user would: source, destination, the timing choice
                    // with interval 1 and the first unit in comboBox1, which the row shows as
                    // 周期【1分】. button11 adds the row, and closer.AllText is the failure message, so
                    // any dialog that refused the add is shown.
                    TestUtil.Field<TextBox>(f2, "textBox11").Text = dirs[0];
                    TestUtil.Field<TextBox>(f2, "textBox12").Text = dirs[1];
                    TestUtil.Field<RadioButton>(f2, "radioButton16").Checked = true;
                    TestUtil.Field<TextBox>(f2, "textBox10").Text = "1";
                    TestUtil.Field<ComboBox>(f2, "comboBox1").SelectedIndex = 0;
                    TestUtil.Field<RadioButton>(f2, "radioButton20").Checked = true;
                    TestUtil.Field<RadioButton>(f2, "radioButton18").Checked = true;
                    TestUtil.Field<Button>(f2, "button11").PerformClick();
                    ListView list = TestUtil.Field<ListView>(f2, "listView1");
                    Assert.AreEqual(1, list.Items.Count, closer.AllText);
                    Assert.AreEqual("周期【1分】", list.Items[0].SubItems[2].Text);

                    // button17 starts the schedule and label8 shows the running text. One tick
                    // makes the row due, so it gets S[0] and the run starts at once; because the
                    // timing is periodic, it ends in S[2].
                    f2.button17.PerformClick();
                    Assert.AreEqual("起動中", TestUtil.Field<Label>(f2, "label8").Text);
                    Tick(f2);
                    Assert.AreEqual(S[0], list.Items[0].SubItems[NEXT].Text);
                    TestUtil.WaitFor(() => !form.execute_flg, 20000, "scheduled run");
                    Assert.AreEqual(S[2], list.Items[0].SubItems[NEXT].Text, closer.AllText);
                    Assert.AreEqual("a", File.ReadAllText(Path.Combine(dirs[1], "a.txt")));
                    Assert.AreEqual("b", File.ReadAllText(Path.Combine(dirs[1], "sub", "b.txt")));
                    StringAssert.Contains("バックアップ完了「" + dirs[0], History(f2));

                    // a second job on the same destination that is not copy-only gets the copy-only advice
                    TestUtil.Field<TextBox>(f2, "textBox11").Text = Path.Combine(dirs[0], "sub");
                    // radioButton34 picks a mode other than copy-only. The new source lies inside
                    // the first job's source and uses the same destination, so button11 shows the
                    // advice text checked through closer.AllText.
                    TestUtil.Field<RadioButton>(f2, "radioButton34").Checked = true;
                    TestUtil.Field<Button>(f2, "button11").PerformClick();
                    StringAssert.Contains("動作モード「コピーのみ」", closer.AllText);
                });
            }
        }

        [Test]
        public void CountdownReadsUnitAndTimingKind()
        {
            string[] dirs = Dirs();
            using (ModalCloser closer = new ModalCloser())
            {
                OnSchedule(closer, (form, f2) =>
                {
                    // A blank status makes the countdown start from the timing text, a number is
                    // the minutes left, S[2] and S[3] are finished states, and -3 is invalid.
                    ListViewItem hours = Row(f2, dirs, "周期【3時】", "");
                    ListViewItem days = Row(f2, dirs, "起動後【2日】", "");
                    ListViewItem left = Row(f2, dirs, "周期【1週】", "10");
                    ListViewItem cycle_done = Row(f2, dirs, "周期【1週】", S[2]);
                    ListViewItem start_done = Row(f2, dirs, "起動後【5分】", S[3]);
                    ListViewItem bad = Row(f2, dirs, "周期【5分】", "-3");
                    foreach (ListViewItem item in new ListViewItem[] { hours, days, left, cycle_done, start_done, bad })
                    {
                        // Each row here has 1 taken off its countdown and none reaches zero, so no
                        // run starts and execute_flg stays false.
                        TestUtil.Call(f2, "regularly_proc", item, 1, false, true);
                    }
                    // Worked values: 3 hours is 180 minutes, less 1 gives 179; 2 days is 2880,
                    // giving 2879; a stored 10 gives 9. After a periodic run, 1 week restarts at
                    // 10080, giving 10079, while the one-shot S[3] row stays finished.
                    Assert.AreEqual("179", hours.SubItems[NEXT].Text);
                    Assert.AreEqual("2879", days.SubItems[NEXT].Text);
                    Assert.AreEqual("9", left.SubItems[NEXT].Text);
                    Assert.AreEqual("10079", cycle_done.SubItems[NEXT].Text, "every: counts again after a run");
                    Assert.AreEqual(S[3], start_done.SubItems[NEXT].Text, "after start: runs once");
                    // The negative countdown is cleared to empty and reported in a dialog instead
                    // of running.
                    Assert.AreEqual("", bad.SubItems[NEXT].Text);
                    StringAssert.Contains("次回実行時間の設定に異常があります", closer.AllText);
                    Assert.IsFalse(form.execute_flg);
                });
            }
        }

        [Test]
        public void WhenPresentWaitsForDrivesAndRunsWhenBothAreThere()
        {
            string[] dirs = Dirs();
            // A drive-triggered row must name the volume label of the drive holding the temp
            // folders to count as present.
            string label = new DriveInfo(dirs[0]).VolumeLabel;
            using (ModalCloser closer = new ModalCloser())
            {
                OnSchedule(closer, (form, f2) =>
                {
                    // These are rows triggered when a drive is recognised, identified by volume
                    // label. absent and gone name a label no drive has, while kept names the real
                    // one; gone and kept start out already handled (S[3]).
                    ListViewItem absent = Row(f2, dirs, "認識時", "", "無し", "ボリュームラベル", "no_such_volume");
                    ListViewItem gone = Row(f2, dirs, "認識時", S[3], "無し", "ボリュームラベル", "no_such_volume");
                    ListViewItem kept = Row(f2, dirs, "認識時", S[3], "無し", "ボリュームラベル", label);
                    foreach (ListViewItem item in new ListViewItem[] { absent, gone, kept })
                    {
                        TestUtil.Call(f2, "regularly_proc", item, 1, false, true);
                    }
                    // A missing drive puts the row in S[4] whatever its earlier state, while a
                    // present drive that was already handled stays S[3] and does not run again.
                    Assert.AreEqual(S[4], absent.SubItems[NEXT].Text);
                    Assert.AreEqual(S[4], gone.SubItems[NEXT].Text);
                    Assert.AreEqual(S[3], kept.SubItems[NEXT].Text);
                    Assert.IsFalse(form.execute_flg);

                    // the drive comes back: the row runs and is recognised again
                    absent.SubItems[7].Text = label;
                    // With the label now matching, a row coming from S[4] runs at once (S[0]) and
                    // ends in the handled state S[3].
                    TestUtil.Call(f2, "regularly_proc", absent, 1, false, true);
                    Assert.AreEqual(S[0], absent.SubItems[NEXT].Text);
                    TestUtil.WaitFor(() => !form.execute_flg, 20000, "run");
                    Assert.AreEqual(S[3], absent.SubItems[NEXT].Text, closer.AllText);
                    Assert.IsTrue(File.Exists(Path.Combine(dirs[1], "a.txt")));
                });
            }
        }

        [Test]
        public void SecondDueJobWaitsAndRunsWhenFirstCompletes()
        {
            string[] first = Dirs(), second = Dirs();
            using (ModalCloser closer = new ModalCloser())
            {
                OnSchedule(closer, (form, f2) =>
                {
                    // Both rows become due on the one manual tick. a starts (S[0]), and b, finding
                    // a run already going, is queued (S[1]). b must then reach S[2] through a's
                    // completion, which the wait message records as happening with no tick
                    // between.
                    f2.reqularly_timer_start();
                    ListViewItem a = Row(f2, first, "周期【5分】", "1");
                    ListViewItem b = Row(f2, second, "周期【5分】", "1");
                    Tick(f2);
                    Assert.AreEqual(S[0], a.SubItems[NEXT].Text);
                    Assert.AreEqual(S[1], b.SubItems[NEXT].Text);
                    TestUtil.WaitFor(() => a.SubItems[NEXT].Text == S[2] && b.SubItems[NEXT].Text == S[2] && !form.execute_flg, 30000, "both runs, no tick between");
                    Assert.IsTrue(File.Exists(Path.Combine(first[1], "a.txt")));
                    Assert.IsTrue(File.Exists(Path.Combine(second[1], "sub", "b.txt")));
                    // The history ends with the completion of the second source, so the queued run
                    // went through the same completion path as the first.
                    StringAssert.Contains("バックアップ完了「" + second[0], History(f2));
                });
            }
        }

        [Test]
        public void ConfirmAsksFromWorkerThreadAndNoCancels()
        {
            string[] dirs = Dirs();
            using (ModalCloser closer = new ModalCloser())
            {
                OnSchedule(closer, (form, f2) =>
                {
                    // Answers are handed to the confirmation dialogs in queue order: No to the
                    // first question, Yes to the second.
                    closer.Answers.Enqueue(DialogResult.No);
                    closer.Answers.Enqueue(DialogResult.Yes);
                    ListViewItem no = Row(f2, dirs, "周期【5分】", "1", "有り");
                    TestUtil.Call(f2, "regularly_proc", no, 1, false, true);
                    // With ack 有り, a due row goes to S[6] straight away and the question is asked
                    // off the UI thread. The test therefore polls for the status the answer
                    // leaves; No gives S[5].
                    Assert.AreEqual(S[6], no.SubItems[NEXT].Text);
                    TestUtil.WaitFor(() => no.SubItems[NEXT].Text == S[5], 10000, "answer No");
                    // A cancelled row is neither counted down nor asked again.
                    TestUtil.Call(f2, "regularly_proc", no, 1, false, true);
                    Assert.AreEqual(S[5], no.SubItems[NEXT].Text, "a cancelled row is skipped");

                    // Setting the countdown back to 1 makes the row due again. Yes moves it to
                    // S[1] (queued), and the run waits for a later call.
                    no.SubItems[NEXT].Text = "1";
                    TestUtil.Call(f2, "regularly_proc", no, 1, false, true);
                    TestUtil.WaitFor(() => no.SubItems[NEXT].Text == S[1], 10000, "answer Yes");
                    StringAssert.Contains("定期バックアップ実行確認", closer.AllText);
                    Assert.IsFalse(form.execute_flg, "Yes only queues the row");
                });
            }
        }

        [Test]
        public void ApprovedDriveJobRunsAtNextTick()
        {
            string[] dirs = Dirs();
            string label = new DriveInfo(dirs[0]).VolumeLabel;
            using (ModalCloser closer = new ModalCloser())
            {
                OnSchedule(closer, (form, f2) =>
                {
                    closer.Answers.Enqueue(DialogResult.Yes);
                    // The row starts absent (S[4]) with its real drive present and confirmation
                    // on. The first call asks (S[6]), Yes queues it (S[1]), and only the second
                    // call starts it (S[0]); it ends in the drive-handled state S[3].
                    ListViewItem item = Row(f2, dirs, "認識時", S[4], "有り", "ボリュームラベル", label);
                    TestUtil.Call(f2, "regularly_proc", item, 1, false, true);
                    Assert.AreEqual(S[6], item.SubItems[NEXT].Text);
                    TestUtil.WaitFor(() => item.SubItems[NEXT].Text == S[1], 10000, "answer Yes");
                    TestUtil.Call(f2, "regularly_proc", item, 1, false, true);
                    Assert.AreEqual(S[0], item.SubItems[NEXT].Text);
                    TestUtil.WaitFor(() => !form.execute_flg, 20000, "run");
                    Assert.AreEqual(S[3], item.SubItems[NEXT].Text, closer.AllText);
                    Assert.IsTrue(File.Exists(Path.Combine(dirs[1], "a.txt")));
                });
            }
        }

        [Test]
        public void JobDueDuringAnotherRunIsAskedBeforeItRuns()
        {
            string[] first = Dirs(), second = Dirs();
            using (ModalCloser closer = new ModalCloser())
            {
                OnSchedule(closer, (form, f2) =>
                {
                    closer.Answers.Enqueue(DialogResult.Yes);
                    // a runs on the tick, while b, due at the same moment but needing
                    // confirmation, is asked in parallel; the Yes can arrive before or after a
                    // finishes.
                    ListViewItem a = Row(f2, first, "周期【5分】", "1");
                    ListViewItem b = Row(f2, second, "周期【5分】", "1", "有り");
                    Tick(f2);
                    Assert.AreEqual(S[0], a.SubItems[NEXT].Text);
                    Assert.AreEqual(S[6], b.SubItems[NEXT].Text);
                    TestUtil.WaitFor(() => b.SubItems[NEXT].Text != S[6], 10000, "answer Yes");
                    StringAssert.Contains("定期バックアップ実行確認", closer.AllText);
                    TestUtil.WaitFor(() => a.SubItems[NEXT].Text == S[2] && !form.execute_flg, 20000, "first run");
                    // After a short pump, b has either been started by a's completion or is still
                    // S[1]; in the second case the explicit call takes the place of the next tick.
                    TestUtil.Pump(200);
                    if (b.SubItems[NEXT].Text == S[1])
                    {
                        // answered after the first run ended: the next tick starts it
                        TestUtil.Call(f2, "regularly_proc", b, 1, false, true);
                    }
                    TestUtil.WaitFor(() => b.SubItems[NEXT].Text == S[2] && !form.execute_flg, 20000, "second run");
                    Assert.IsTrue(File.Exists(Path.Combine(second[1], "sub", "b.txt")));
                });
            }
        }

        [Test]
        public void CompletionSetsStatusAndFailedStartIsMarked()
        {
            string[] dirs = Dirs();
            using (ModalCloser closer = new ModalCloser())
            {
                OnSchedule(closer, (form, f2) =>
                {
                    // regularly_buckup_completion acts on the row whose status is S[0]. Code 0
                    // gives S[2] for periodic timing and S[3] for one-shot timing; 1 gives S[5]
                    // with a cancel entry; -1 gives S[7] with an error entry. The cycle row is
                    // already S[2], so the later calls only touch once.
                    ListViewItem cycle = Row(f2, dirs, "周期【5分】", S[0]);
                    f2.regularly_buckup_completion(0);
                    Assert.AreEqual(S[2], cycle.SubItems[NEXT].Text);
                    ListViewItem once = Row(f2, dirs, "起動後【5分】", S[0]);
                    f2.regularly_buckup_completion(0);
                    Assert.AreEqual(S[3], once.SubItems[NEXT].Text);
                    once.SubItems[NEXT].Text = S[0];
                    f2.regularly_buckup_completion(1);
                    Assert.AreEqual(S[5], once.SubItems[NEXT].Text);
                    once.SubItems[NEXT].Text = S[0];
                    f2.regularly_buckup_completion(-1);
                    Assert.AreEqual(S[7], once.SubItems[NEXT].Text);
                    StringAssert.Contains("バックアップエラー「" + dirs[0], History(f2));
                    StringAssert.Contains("バックアップキャンセル「", History(f2));

                    // a source that is gone: the start fails and the row is marked failed
                    ListViewItem missing = Row(f2, new string[] { dirs[0] + "_gone", dirs[1] }, "周期【5分】", "1");
                    // A missing source fails before any run starts: the row goes straight to S[7],
                    // execute_flg never sets, and regularly_backup_exec_flg, read by name, shows
                    // no scheduled run is still marked.
                    TestUtil.Call(f2, "regularly_proc", missing, 1, false, true);
                    Assert.AreEqual(S[7], missing.SubItems[NEXT].Text);
                    StringAssert.Contains("バックアップ失敗「" + dirs[0] + "_gone", History(f2));
                    Assert.IsFalse(form.execute_flg);
                    Assert.IsFalse(TestUtil.Field<bool>(f2, "regularly_backup_exec_flg"), "no scheduled run left to cancel");
                });
            }
        }

        [Test]
        public void IdEditorWritesYesKeepsNoAndCancelStops()
        {
            string[] dirs = Dirs();
            using (ModalCloser closer = new ModalCloser())
            {
                OnSchedule(closer, (form, f2) =>
                {
                    // Two selected drive-triggered rows each have the ID "/".
                    // ID_Edit_ToolStripMenuItem_Click opens one dialog per row and side, source
                    // then destination, and OtherDialog scripts each dialog as it appears.
                    ListViewItem r1 = Row(f2, dirs, "認識時", "", "無し", "ボリュームラベル", "/");
                    ListViewItem r2 = Row(f2, Dirs(), "認識時", "", "無し", "ボリュームラベル", "/");
                    r1.Selected = r2.Selected = true;
                    int shown = 0;
                    closer.OtherDialog = f =>
                    {
                        shown++;
                        // First dialog (row 1 source): checks that it names the source and the ID
                        // kind, enters a new ID and confirms with button1. The second dialog (row
                        // 1 destination) gets button2, and the third (row 2 source) gets button3,
                        // which ends the loop so no fourth dialog opens.
                        if (shown == 1)
                        {
                            StringAssert.Contains(dirs[0], TestUtil.Field<Label>(f, "label1").Text);
                            Assert.AreEqual("ボリュームラベル", TestUtil.Field<ComboBox>(f, "comboBox1").Text);
                            TestUtil.Field<TextBox>(f, "textBox1").Text = "/media/usb";
                            TestUtil.Field<Button>(f, "button1").PerformClick();
                        }
                        else
                        {
                            TestUtil.Field<Button>(f, shown == 2 ? "button2" : "button3").PerformClick();
                        }
                    };
                    TestUtil.Call(f2, "ID_Edit_ToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.AreEqual(3, shown, "row 1 source, row 1 destination, row 2 source, then stop");
                    // The confirmed ID lands in column 7, button2 leaves destination column 8
                    // empty, row 2 keeps its old ID, and the written ID sets change_flg.
                    Assert.AreEqual("/media/usb", r1.SubItems[7].Text);
                    Assert.AreEqual("", r1.SubItems[8].Text);
                    Assert.AreEqual("/", r2.SubItems[7].Text);
                    Assert.IsTrue(f2.change_flg);
                });
            }
        }

        [Test]
        public void DrivePathChangeAndSameDriveCheck()
        {
            // Checks the common_drive helpers on their own, with no window open.
            string dir = TestUtil.NewDir("drv");
            string label = new DriveInfo(dir).VolumeLabel;
            string id, part;
            // drive_path_change returns the path when a volume label matches its drive and null
            // when it does not. For the non kind, which needs no ID, it returns the path
            // unchanged.
            Assert.AreEqual(dir, common_drive.drive_path_change(common_drive.ID_Kind.volume, dir, label, ""));
            Assert.IsNull(common_drive.drive_path_change(common_drive.ID_Kind.volume, dir, "no_such_volume", ""));
            Assert.AreEqual(dir, common_drive.drive_path_change(common_drive.ID_Kind.non, dir, "", ""));
            Assert.IsFalse(common_drive.get_serial_and_partition(Path.GetPathRoot(dir), out id, out part), "no WMI under Mono");
            Assert.IsFalse(common_drive.drive_exists(common_drive.ID_Kind.serial, dir, "S1", "0"));
            // serial_partition_join and split round-trip a serial that itself contains #. For the
            // volume kind, split leaves "A#B" whole as the ID and returns an empty partition.
            common_drive.serial_partition_split(common_drive.ID_Kind.serial, common_drive.serial_partition_join("WD#1", "2"), out id, out part);
            Assert.AreEqual("WD#1|2", id + "|" + part);
            common_drive.serial_partition_split(common_drive.ID_Kind.volume, "A#B", out id, out part);
            Assert.AreEqual("A#B|", id + "|" + part);

            bool same_drive, same_partition;
            // A folder and a path inside it share drive and partition, so the result and both out
            // flags are true.
            Assert.IsTrue(common_drive.same_drive_partition_check(dir, Path.Combine(dir, "x"), out same_drive, out same_partition));
            Assert.IsTrue(same_drive && same_partition);
        }
    }
}
