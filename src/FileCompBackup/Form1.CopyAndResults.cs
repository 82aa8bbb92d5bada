/*
 * Records the outcome of each copy, move and delete in the shared result_list, shows those
 * outcomes in the list view, and carries out the file and directory operations that produce them.
 * The copy, move and delete methods first check the BackgroundWorker for a pending cancel. They
 * then work through System.IO directly, through the parallel path, or through the Visual Basic
 * FileSystem calls, and report each stage through result_set, err_result_set and set_err_msg.
 * Entries point to a parent through parent_index: result_set raises ancestors to child_err, and
 * done_result_set marks a parent done once all of its children are done. Messages are always
 * logged, and are either shown at once or queued in copy_err_msg. parallel_copy_wait admits
 * parallel copies one at a time under mut_wait, based on their count and on free memory, and
 * counts each admitted copy in exec_count.
 */
using System;
using System.Threading;
using System.IO;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows.Forms;
using JALSAZO_Common;
using Microsoft.VisualBasic.Devices;      //「参照の追加」で、アセンブリ「Microsoft.VisualBasic」を追加する必要がある

namespace FileCompBackup {
    public partial class Form1 : System.Windows.Forms.Form {
        //---------
        // 処理結果の記録（色を変える）
        // result_index：result_listのインデックス
        // color_change：色を変えるかどうか
        private void result_set(result_struct.Result_Kind result_kind, int result_index, bool color_change, string err_msg = "")
        {
            // An index of -1 means there is no entry, so nothing is recorded or coloured. Callers
            // can therefore pass -1 freely, as dir_copy does for its nested directories.
            if (result_index != -1) {
                result_struct result = result_list[result_index];
                // A non-empty message replaces the stored one, while an empty message keeps what
                // is already there.
                if (!string.IsNullOrEmpty(err_msg)) {
                    result.err_msg = err_msg;
                }
                // Kind non changes only the message and the colour, which is how the copy methods
                // repaint an entry at their end without changing its state.
                if (result_kind != result_struct.Result_Kind.non) {
                    result.result_kind = result_kind;
                    //親に対して、子がエラーであることを知らせる。
                    while (result.parent_index != -1) { 
                        result = result_list[result.parent_index];
                        if (result.result_kind < result_struct.Result_Kind.child_err) {
                            result.result_kind = result_struct.Result_Kind.child_err;
                            if (result.list_disp) {
                                SetBackColor(result);
                            }
                        }
                    }
                    // After the walk, result is the topmost ancestor, or the entry itself when it
                    // has no parent. It is that entry's list_disp that decides whether the target
                    // row is recoloured.
                    if (!result.list_disp){
                        color_change = false;
                    }
                }
                if (color_change) {
                    // Recolours the target entry itself, fetched again by index because result may
                    // now refer to an ancestor.
                    SetBackColor(result_list[result_index]);
                }
            }
        }
        //エラー結果格納
        // src_index：対象のインデックス番号、-1の場合はsrc_pathを基に検索
        // color_change：色を変えるかどうか
        private int err_result_set(Base_Param para, result_struct.Result_Kind result_kind, int src_index, bool color_change, string src_path, string dest_path, string err_msg)
        {
            // Finds or creates the entry for src_path, sets its kind and returns its index. The
            // given src_index is used only when its stored source path equals src_path; otherwise
            // the list is searched by path, and color_change is forced on for whatever that search
            // finds.
            int result_index = -1;
            bool new_flg = false;
            if (src_index != -1 
                    && src_path == result_list[src_index].source_path) {
                result_index = src_index;
            }
            if (result_index == -1) {
                result_index = match_result(src_path);
                color_change = true;
            }
            if (result_index == -1) {

                // With no matching entry, a new one is built from the current state of the disk. A
                // file gives its length and last write time, a directory gives only its time with
                // size 0, and a missing or empty path leaves 0 and DateTime.MinValue.
                long src_size = 0;
                long dest_size = 0;
                DateTime src_mod_date = DateTime.MinValue;
                DateTime dest_mod_date = DateTime.MinValue;
                if (!string.IsNullOrEmpty(src_path)) {
                    if (System.IO.File.Exists(src_path)) {
                        System.IO.FileInfo file_info = new System.IO.FileInfo(src_path);
                        src_size = file_info.Length;
                        src_mod_date = file_info.LastWriteTime;            
                    } else if (System.IO.Directory.Exists(src_path)) {
                        System.IO.DirectoryInfo dir_info = new System.IO.DirectoryInfo(src_path);
                        src_mod_date = dir_info.LastWriteTime;
                    }
                }
                if (!string.IsNullOrEmpty(dest_path)) {
                    if (System.IO.File.Exists(dest_path)) {
                        System.IO.FileInfo file_info = new System.IO.FileInfo(dest_path);
                        dest_size = file_info.Length;
                        dest_mod_date = file_info.LastWriteTime;            
                    } else if (System.IO.Directory.Exists(dest_path)) {
                        System.IO.DirectoryInfo dir_info = new System.IO.DirectoryInfo(dest_path);
                        dest_mod_date = dir_info.LastWriteTime;
                    }
                }

                BackupDefinitions.disp_kind err_kind;
                string err_str = string.Empty;
                string act_msg = string.Empty;
                // The action word becomes part of the move and destination deletion labels. Action
                // kinds not listed leave it empty, so only the bare suffix remains.
                switch (para.act_kind) {
                    case BackupDefinitions.Action_Kind.copy_only:
                    case BackupDefinitions.Action_Kind.copy_del:
                        act_msg = "コピー";
                        break;
                    case BackupDefinitions.Action_Kind.move_only:
                    case BackupDefinitions.Action_Kind.move_del:
                        act_msg = "移動";
                        break;
                }
                // Maps the result kind onto a list display kind and a short label. Any other kind,
                // such as err, becomes a plain error row with an empty label after the error
                // prefix.
                switch (result_kind) {
                    case result_struct.Result_Kind.info_delay:
                        err_kind = BackupDefinitions.disp_kind.info_err;
                        err_str = "情報コピー遅延";
                        break;
                    case result_struct.Result_Kind.info_err:
                        err_kind = BackupDefinitions.disp_kind.info_err;
                        err_str = "情報コピー失敗";
                        break;
                    case result_struct.Result_Kind.move_del_err:
                        err_kind = BackupDefinitions.disp_kind.move_del_err;
                        err_str = act_msg + "元の削除に失敗";
                        break;
                    case result_struct.Result_Kind.dest_del_err:
                        err_kind = BackupDefinitions.disp_kind.dest_del_err;
                        err_str = act_msg + "先の削除に失敗";
                        break;
                    case result_struct.Result_Kind.access_err:
                        err_kind = BackupDefinitions.disp_kind.access_err;
                        err_str = "アクセスエラー";
                        break;
                    default:
                        err_kind = BackupDefinitions.disp_kind.err;
                        break;
                }
                // src_index goes into the same constructor position where set_list passes its own
                // src_index, and para.disp_detail_flg goes where set_list passes true.
                result_list.Add(new result_struct(err_kind, src_path, dest_path, src_mod_date, dest_mod_date,
                                                    src_size, dest_size, BackupDefinitions.out_kind_non, BackupDefinitions.disp_kind.non,
                                                    para.act_kind, src_index, para.disp_detail_flg, err_str, err_msg));
                result_index = result_list.Count - 1;
                color_change = true;
                new_flg = true;
            }
            // The kind is set directly here and then again through result_set below, which is the
            // step that also raises the parents to child_err.
            result_struct result = result_list[result_index];
            result.result_kind = result_kind;
            // A new entry is added to the list view once (an existing row is only recoloured). A
            // delayed info copy is recorded and coloured but never added.
            if (new_flg && result.list_disp && result_kind != result_struct.Result_Kind.info_delay) {
                add_list(result, para);
                result.list_disp = true;
            }
            // The returned index lets callers keep reporting on the same entry.
            result_set(result_kind, result_index, color_change, err_msg);

            return result_index;
        }
        //成功結果格納
        private void done_result_set(int result_index)
        {
            // Marks the entry done. When it has a parent, it scans the whole list for siblings,
            // and the parent is marked done and repainted only if every entry sharing that
            // parent_index is done. The check goes one level up only, and an index of -1 does
            // nothing.
            if(result_index != -1){
                result_struct result = result_list[result_index];
                result.result_kind = result_struct.Result_Kind.done;
                if (result.parent_index != -1) {    //親が存在、同じアクションなら、
                    bool all_done = true;
                    foreach (var dd in result_list) {
                        if (dd.parent_index == result.parent_index) {
                            if (dd.result_kind != result_struct.Result_Kind.done) {
                                all_done = false;
                                break;
                            }
                        }
                    }
                    // Example: parent 3 has children 4 and 5. Finishing 4 while 5 is still
                    // copy_done leaves 3 unchanged; finishing 5 afterwards marks 3 done.
                    if (all_done) {
                        result_set(result_struct.Result_Kind.done, result.parent_index, true);
                    }
                }
            }
        }
        //---------
        //並列コピーで直列にするか
        private int get_copy_delay_time(Parallel_Copy_Info parallel_info)
        {
            // Picks the polling interval for parallel_copy_wait from how close the running copies
            // are to finishing. The default is 1000 ms, 500 ms applies if some copy has less than
            // one buffer left, and 100 ms applies as soon as any copy has under 100 MiB left.
            // Example with a 256 MiB buffer: remaining sizes of 300 MiB and 200 MiB give 500 ms,
            // and adding one with 50 MiB gives 100 ms.
            int delay_time = 1000; //1秒
            // 100 MiB is 104,857,600, which fits in an int. When buf_size is 100 MiB or less, the
            // 500 ms branch is never reached, because any size below buf_size is also below this.
            int m100 = 100 * 1024 * 1024;   //100Mバイト

            // Locks on the list object itself, so this scan is excluded from other code that locks
            // the same object while changing it.
            lock (async_copy_info) {
                foreach (var pp in async_copy_info) {
                    if (pp.remain_size < m100) {
                        delay_time = 100; //0.1秒
                        break;
                    } else if (pp.remain_size < parallel_info.buf_size) {
                        delay_time = 500; //0.5秒
                    }
                }
            }
            return delay_time;
        }
        private bool parallel_copy_wait(BackgroundWorker bgWorker, DoWorkEventArgs e, Base_Param para, long file_size)
        {
            //コピー実施前に並列数、メモリをチェックして実施
            Parallel_Copy_Info parallel_info = para.parallel_info;

            // Blocks until the caller may start a parallel copy of file_size bytes, then counts it
            // in exec_count and returns true. It returns false, without counting, if a cancel is
            // seen while waiting. mut_wait lets only one caller wait at a time, so slots are
            // handed out one by one, and the finally releases it on every path, including the
            // early return.
            mut_wait.WaitOne();
            try {
                // With nothing running, the loop is skipped and the copy starts at once.
                while(parallel_info.exec_count > 0){
                    //Cancelボタンのチェック
                    if (fast_copy_cancel_check(bgWorker, e)) {
                        return false;
                    }
                    // Waits in 20 ms steps until the count matches the number of entries in
                    // async_copy_info, so the delay choice below sees every running copy. This
                    // inner wait does not check for cancellation.
                    while (parallel_info.exec_count != async_copy_info.Count) {
                        JALSAZO_Common.common.Delay(20);
                    }
                    // When the count limit is on and has been reached, waits and then checks again
                    // from the top.
                    if (parallel_info.para_limit && parallel_info.max_count <= parallel_info.exec_count) {
                        JALSAZO_Common.common.Delay(get_copy_delay_time(parallel_info));
                    } else if (!Form2Obj.checkBox12.Checked) {
                        break;
                    } else {
                        long use_mem;
                        // A copy is taken to hold at most one buffer, so the estimate is the
                        // smaller of the buffer size and the file size.
                        if (parallel_info.buf_size >= file_size) {
                            use_mem = file_size;
                        } else {
                            use_mem = parallel_info.buf_size;
                        }
                        int usable_mem_par = 0;
                        ComputerInfo PC = new ComputerInfo();
                        ulong all_mem = PC.TotalPhysicalMemory;
                        ulong free_mem = PC.AvailablePhysicalMemory;
                        if (free_mem > (ulong)(use_mem * parallel_info.mem_multiple)) {
                            // Computes the percentage of total physical memory that would stay
                            // free after reserving use_mem times mem_multiple, in KiB with integer
                            // division. Example: 16 GiB total, 8 GiB free, 64 MiB use and a
                            // multiple of 4 give (8,388,608 − 262,144) × 100 / 16,777,216 = 48.
                            usable_mem_par = (int)((ulong)(((long)(PC.AvailablePhysicalMemory / 1024) - (use_mem * parallel_info.mem_multiple) / 1024) * 100) / (all_mem / 1024));
                            if (0 <= usable_mem_par && usable_mem_par <= 100) {
                                // 100 minus that value is the share that would be in use, and the
                                // copy is admitted only when this share is below
                                // parallel_info.usable_mem_par. In the example, 52 would be in
                                // use, so a setting of 80 admits the copy and a setting of 50
                                // keeps it waiting.
                                if ((100 - usable_mem_par) < parallel_info.usable_mem_par) {
                                    break;
                                }
                            } else {
                                //マイナス値の場合、なにがしかの影響でメモリ空きがまだ無い状態なので、100ミリ秒空ける
                                JALSAZO_Common.common.Delay(100);
                                continue;
                            }
                        }
                        // Also reached when free memory does not exceed the estimate, in which
                        // case no percentage is computed.
                        JALSAZO_Common.common.Delay(get_copy_delay_time(parallel_info));
                    }
                }
                // Incremented while the mutex is still held, so the next waiter already sees this
                // copy in the count.
                parallel_info.exec_count ++ ;
            } finally {
                mut_wait.ReleaseMutex();
            }
            return true;
        }
        //--------
        //ファイル高速移動処理
        private bool fast_file_move(System.IO.FileInfo source, System.IO.FileInfo destination, int result_index, bool result_disp = false)
        {
            // Tries a same-volume move by rename and returns true only if File.Move completed
            // without an exception; on false the caller falls back to copying. Path roots are
            // compared in lower case, so C: and c: count as one volume, and different roots return
            // false without touching anything.
            bool result = true;
            try{
                if (Path.GetPathRoot(source.FullName).ToLower() == Path.GetPathRoot(destination.FullName).ToLower()) {
                    if (destination.Exists) {
                        // An existing destination is cleared of ReadOnly and deleted first,
                        // because File.Move does not replace an existing file.
                        destination.Attributes &= ~FileAttributes.ReadOnly;
                        System.IO.File.Delete(destination.FullName);
                    }
                        
                    // Attributes, the three timestamps and the access control list are read while
                    // the source path still exists, and are reapplied to the destination after the
                    // move.
                    FileAttributes fa = source.Attributes;
                    DateTime cre_time = source.CreationTime;
                    DateTime mod_time = source.LastWriteTime;
                    DateTime last_time = source.LastAccessTime;
                    System.Security.AccessControl.FileSecurity fs = source.GetAccessControl();

                    System.IO.File.Move(source.FullName, destination.FullName);

                    // The data is in place at this point, so the entry goes to copy_done. It
                    // becomes done only if file_info_copy reports success, and otherwise stays at
                    // copy_done.
                    result_set(result_struct.Result_Kind.copy_done, result_index, false);

                    if (common_file.file_info_copy(destination.FullName, fa, cre_time, mod_time, last_time, fs)) {
                        result_set(result_struct.Result_Kind.done, result_index, false);
                    }
                
                } else {
                    result = false;
                }

            } catch {
                result = false;
            }
            // result_disp repaints the entry once at the end; file_copy passes false and repaints
            // the entry itself.
            if (result_disp) {
                result_set(result_struct.Result_Kind.non, result_index, true);
            }
            return result;
        }
        //--------
        //並列ディレクトリコピー処理
        //別スレッドで動作するので、コントロールの値取得はスレッドセーフな方法でないとだめかなぁ・・・。
        private bool dir_parallel_copy (BackgroundWorker bgWorker, DoWorkEventArgs e, Base_Param para, System.IO.DirectoryInfo source, 
                                    System.IO.DirectoryInfo destination, bool disp_flg, bool disp_detail_flg, int result_index, 
                                    bool same_partition, bool main_flg = false ) {
            // Walks a directory tree recursively for the parallel copy, handling subdirectories
            // first and then files. Each file goes to file_parallel_copy after any same-named
            // destination file has been deleted. Returns false if any item failed, but true on
            // cancellation, which is signalled through e.Cancel instead. The directory's own
            // information is not copied here; at every level except the top (main_flg), an
            // info_delay entry with a level-4 trace is recorded instead.
            bool result = true;
            try{
                // Creating the destination first lets the recursive calls and the file copies
                // below write into it.
                if (! destination.Exists) {     //存在しない場合、作成
                    destination.Create();
                }
                //ファイル処理
                FileInfo[] destination_all;
                foreach (System.IO.DirectoryInfo item in source.GetDirectories()) {

                    int index2 = -1;
                    string dest_path = Path.Combine(destination.FullName, item.Name);

                    //現在の処理対象の進捗表示
                    disp_value_up(bgWorker, item.FullName, disp_flg, result_index, disp_detail_flg);

                    //まだ実行リストが作られていない時は、実行リストを作る
                    if (disp_flg && result_index == -1) {
                        // Each item gets its own list entry only at the top level, where no entry
                        // exists yet, and only with display on. Below that, every item reports to
                        // the entry passed in, so one directory row collects the results of
                        // everything under it.
                        index2 = set_list(para, result_index, BackupDefinitions.disp_kind.newDir, item.FullName, dest_path, 
                                            item.LastWriteTime, DateTime.MinValue, 0, 0);
                    } else {
                        index2 = result_index;
                    }
                    //終了処理
                    if (bgWorker != null && bgWorker.CancellationPending) {
                        // A cancel marks the current item's entry and returns true at once,
                        // leaving the rest of this level unprocessed.
                        e.Cancel = true;
                        result_set(result_struct.Result_Kind.cancel, index2, true);
                        return true;
                    }
                    // The recursive call uses the default main_flg false, so each nested directory
                    // records its own deferred information step.
                    if (! dir_parallel_copy(bgWorker, e, para, item, new System.IO.DirectoryInfo(dest_path),
                                            disp_flg, disp_detail_flg, index2, same_partition)) {
                        result = false;
                    }
                }
                // The destination listing is taken once before the loop, so matches are found
                // against the files present at that moment.
                FileInfo[] source_all = source.GetFiles();
                destination_all = destination.GetFiles();
                foreach (System.IO.FileInfo item in source_all) {
                    int index2 = -1;
                    string dest_path = Path.Combine(destination.FullName, item.Name);

                    //現在の処理対象の進捗表示
                    disp_value_up(bgWorker, item.FullName, disp_flg, result_index, disp_detail_flg);

                    //まだ実行リストが作られていない時は、実行リストを作る
                    if (disp_flg && result_index == -1) {
                        index2 = set_list(para, result_index, BackupDefinitions.disp_kind.newFile, item.FullName, dest_path, 
                                            item.LastWriteTime, DateTime.MinValue, 0, 0);
                    } else {
                        index2 = result_index;
                    }
                    //終了処理
                    if (bgWorker != null && bgWorker.CancellationPending) {
                        e.Cancel = true;
                        result_set(result_struct.Result_Kind.cancel, index2, true);
                        return true;
                    }
                    bool delete_done = true;
                    // Names are matched without regard to case. The first match is deleted even if
                    // it is read-only, and when there is no match delete_done stays true.
                    foreach (var dd in destination_all) {
                        if (String.Equals(item.Name, dd.Name, StringComparison.OrdinalIgnoreCase)) {
                            try {
                                delete_done = common_file.file_delete(dd, true, false, null);  //バックアップ先はリードオンリーでも強制的に消す
                            } catch {
                                delete_done = false;
                            }
                            break;
                        }
                    }
                    // A destination file that could not be removed is reported as dest_del_err and
                    // its copy is skipped, but the loop continues with the next file.
                    if (!delete_done) {
                        string err_msg = set_err_msg(2, "ディレクトリコピー（高速：削除）", string.Empty, string.Empty, dest_path, 
                                                        null, disp_flg, para.err_disp_delay);
                        err_result_set(para, result_struct.Result_Kind.dest_del_err, index2, false, item.FullName, dest_path, err_msg);
                        result = false;
                    } else if(!file_parallel_copy(bgWorker, e, para, item, new System.IO.FileInfo(dest_path), 
                                                    disp_flg, index2, same_partition)){
                        result = false;
                    }
                }
                // copy_done is set only when every item succeeded; after any failure, the entry
                // keeps the kind its children gave it.
                if (result) {
                    result_set(result_struct.Result_Kind.copy_done, result_index, false);
                    if (!main_flg) {
                        //ディレクトリの情報を書き入れる
                        string err_msg = set_err_msg(4, "ディレクトリコピー（高速）：情報コピー遅延", string.Empty, source.FullName, destination.FullName, 
                                                        null, disp_flg, para.err_disp_delay);
                        err_result_set(para, result_struct.Result_Kind.info_delay, result_index, false, source.FullName, destination.FullName, err_msg);
                    }
                }
            } catch (Exception e2) {
                string err_msg = set_err_msg(2, "ディレクトリコピー（高速）", string.Empty, source.FullName, destination.FullName, 
                                                e2, disp_flg, para.err_disp_delay);
                // Any exception, for example from listing or creating a directory, ends this level
                // with an err entry and a result of false.
                err_result_set(para, result_struct.Result_Kind.err, result_index, true, source.FullName, destination.FullName, err_msg);
                result = false;
            }
            if (result) {
                JALSAZO_Common.common_log.log_output(3, System.DateTime.Now.ToString() + "【並列コピー：ディレクトリ】元：" + source.FullName + " → 先：" + destination.FullName);
            }
            // Kind non only repaints the entry, after both success and failure.
            result_set(result_struct.Result_Kind.non, result_index, true);

            return result;
        }
        //---------
        //result_listとの比較結果を返す。同一のものがあれば、その部分のindexを返す。なければ-1
        private int match_result (string src_path)
        {
            //作成済みのものと比較
            for (int i = 0; i < result_list.Count; i++) {
                // Linear search with an exact, case-sensitive comparison in which the first entry
                // with this source path wins, so paths differing only in case are separate
                // entries. An empty list gives -1.
                result_struct src_result = result_list[i];

                if (src_path == src_result.source_path) {
                    return i;
                }
            }
            return -1;
        }
        //実行ログ格納
        private int set_list (Base_Param para, int src_index, BackupDefinitions.disp_kind kind, string src_path, string dest_path, 
                                    DateTime src_date, DateTime dest_date, long src_size, long dest_size,
                                    byte outside_kind = BackupDefinitions.out_kind_non, BackupDefinitions.disp_kind kind_backup = BackupDefinitions.disp_kind.non, string err_str = "")
        {
            //作成済みのものと比較
            int result_index = match_result(src_path);

            //失敗したものがあれば、そのインデックスを返す
            if (result_index != -1) {
                // Registers a path in result_list and in the list view and returns its index. A
                // path that is already present and shown returns its index without adding
                // anything. A path that is present but not shown is added to the list view from
                // its stored fields, and this call's arguments are not applied to it.
                result_struct result2 = result_list[result_index];
                if (result2.list_disp) {
                    return result_index;
                }
            } else {
                //作成済み結果リストに追記する
                result_list.Add(new result_struct(kind, src_path, dest_path, src_date, dest_date, 
                                                    src_size, dest_size, outside_kind, kind_backup,
                                                    para.act_kind, src_index, true, err_str, string.Empty));
                // New entries are appended, so the new index is the last position, and indexes
                // stay stable as long as the list is only appended to.
                result_index = result_list.Count - 1;
            }

            //リストビューにも追記する
            add_list(result_list[result_index], para);

            // Returns the entry's index whether it was found or created; a false result from
            // add_list is not passed on.
            return result_index;
        }

        //リストビューに追加する
        private bool add_list(result_struct result, Base_Param para)
        {
            // Builds a four-column row: the kind label, the source path, a detail text that
            // depends on the kind, and a message column that only the error kinds fill. The label
            // is looked up in disp_str by the enum's integer value, so that table must follow the
            // enum's order. Kinds without a case return false and add nothing.
            string sub_item1 = string.Empty;
            ListViewItem item;

            switch (result.disp_kind) {
                case BackupDefinitions.disp_kind.newFile:
                    item = new ListViewItem(new string[] { BackupDefinitions.disp_str[(int)result.disp_kind], result.source_path , "新規ファイル更新時間：" + result.source_time.ToString() , string.Empty});
                    break;
                case BackupDefinitions.disp_kind.chengeFile:
                    // For changed files, only the differences switched on in the compare settings
                    // are listed, whereas changed directories below list size and time differences
                    // unconditionally.
                    if (para.comp_setting.comp_size && result.source_size != result.dest_size) {
                        sub_item1 += "サイズ：" + result.source_size.ToString() + "→" + result.dest_size.ToString() + "　";
                    }
                    if (para.comp_setting.comp_date && result.source_time != result.dest_time) {
                        sub_item1 += "更新時間：" + result.source_time.ToString() + "→" + result.dest_time.ToString();
                    }
                    item = new ListViewItem(new string[] { BackupDefinitions.disp_str[(int)result.disp_kind], result.source_path , sub_item1 , string.Empty });
                    break;
                case BackupDefinitions.disp_kind.verifyFile:
                    sub_item1 += "不一致箇所：" + result.err_str;
                    item = new ListViewItem(new string[] { BackupDefinitions.disp_str[(int)result.disp_kind], result.source_path , sub_item1 , string.Empty });
                    break;
                case BackupDefinitions.disp_kind.newDir:
                    item = new ListViewItem(new string[] { BackupDefinitions.disp_str[(int)result.disp_kind], result.source_path, "新規ディレクトリ更新時間：" + result.source_time.ToString(), string.Empty });
                    break;
                case BackupDefinitions.disp_kind.chengeDir:
                    if (result.source_size != result.dest_size) {
                        sub_item1 += "サイズ：" + result.source_size.ToString() + "→" + result.dest_size.ToString() + "　";
                    }
                    if (result.source_time != result.dest_time) {
                        sub_item1 += "更新時間：" + result.source_time.ToString() + "→" + result.dest_time.ToString();
                    }
                    item = new ListViewItem(new string[] { BackupDefinitions.disp_str[(int)result.disp_kind], result.source_path, sub_item1, string.Empty });
                    break;
                case BackupDefinitions.disp_kind.delFile:
                    item = new ListViewItem(new string[] { BackupDefinitions.disp_str[(int)result.disp_kind], result.source_path, "削除ファイル更新時間：" + result.source_time.ToString(), string.Empty });
                    break;
                case BackupDefinitions.disp_kind.delDir:
                    item = new ListViewItem(new string[] { BackupDefinitions.disp_str[(int)result.disp_kind], result.source_path, "削除ディレクトリ更新時間：" + result.source_time.ToString(), string.Empty });
                    break;
                case BackupDefinitions.disp_kind.outSide:
                    // outside_kind is a bit set, and each set bit adds its label, joined by a
                    // slash. Example: the hidden and read-only bits together give
                    // 隠しファイル／読み取り専用ファイル.
                    if(BackupDefinitions.out_kind_hidden == (result.outside_kind & BackupDefinitions.out_kind_hidden)) {
                        sub_item1 += "隠しファイル";
                    }
                    if (BackupDefinitions.out_kind_system == (result.outside_kind & BackupDefinitions.out_kind_system)) {
                        if (0 < sub_item1.Length) {
                            sub_item1 += "／";
                        }
                        sub_item1 += "システムファイル";
                    }
                    if (BackupDefinitions.out_kind_readonly == (result.outside_kind & BackupDefinitions.out_kind_readonly)) {
                        if (0 < sub_item1.Length) {
                            sub_item1 += "／";
                        }
                        sub_item1 += "読み取り専用ファイル";
                    }
                    if (BackupDefinitions.out_kind_file == (result.outside_kind & BackupDefinitions.out_kind_file)) {
                        if (0 < sub_item1.Length) {
                            sub_item1 += "／";
                        }
                        sub_item1 += "対象外ファイル";
                    }
                    if (BackupDefinitions.out_kind_down == (result.outside_kind & BackupDefinitions.out_kind_down)) {
                        if (0 < sub_item1.Length) {
                            sub_item1 += "／";
                        }
                        sub_item1 += "ダウンロード中";
                    }
                    item = new ListViewItem(new string[] { BackupDefinitions.disp_str[(int)result.disp_kind], result.source_path, "対象外（" + sub_item1 + "）", string.Empty });
                    break;
                case BackupDefinitions.disp_kind.attFile:
                    item = new ListViewItem(new string[] { BackupDefinitions.disp_str[(int)result.disp_kind], result.source_path, "属性", string.Empty });
                    break;
                case BackupDefinitions.disp_kind.attDir:
                    item = new ListViewItem(new string[] { BackupDefinitions.disp_str[(int)result.disp_kind], result.source_path, "属性", string.Empty });
                    break;
                case BackupDefinitions.disp_kind.matchFile:
                    item = new ListViewItem(new string[] { BackupDefinitions.disp_str[(int)result.disp_kind], result.source_path, string.Empty, string.Empty });
                    break;
                case BackupDefinitions.disp_kind.info_err:
                case BackupDefinitions.disp_kind.move_del_err:
                case BackupDefinitions.disp_kind.dest_del_err:
                case BackupDefinitions.disp_kind.access_err:
                case BackupDefinitions.disp_kind.err:
                    // All error kinds share one layout, with err_str after the error prefix and
                    // err_msg in the fourth column.
                    item = new ListViewItem(new string[] { BackupDefinitions.disp_str[(int)result.disp_kind], result.source_path, "エラー内容：" + result.err_str, result.err_msg });
                    break;
                default:
                    return false;
            } 
            // SetListView1 receives the finished item; the stored entry is not marked as shown
            // here.
            SetListView1(item);
            return true;
        }
        //---------
        //エラーメッセージ作成処理
        private string set_err_msg(int level, string header, string detail, string source, string destination,
                                    Exception ex, bool disp_flg, bool delay_flg)
        {
            // Formats the message with err_msg_make, writes the short form to the log at the given
            // level, and returns the long form for storing in the result entry. The returned text
            // is the same string that is queued in copy_err_msg, so del_err_msg can remove it by
            // exact match.
            string level_str = string.Empty;
            string err_msg = string.Empty;
            string err_msg_full = err_msg_make(level, header, detail, source, destination, ex, ref level_str, ref err_msg);

            JALSAZO_Common.common_log.log_output(level, System.DateTime.Now.ToString() + "【" + header + level_str + "】" + err_msg);

            // Every message is logged. Errors and warnings (levels 1 to 3) reach the user when
            // display is on; traces (level 4) are only logged and returned.
            if (disp_flg && level <= 3) {
                // With delay_flg set, the message is queued in copy_err_msg instead of opening a
                // modal box, which would hold the calling thread until the user clicks OK.
                if (delay_flg) {
                    copy_err_msg += err_msg_full;
                } else {
                    MessageBox.Show(err_msg, header + level_str, MessageBoxButtons.OK);
                }
            }
            return err_msg_full;
        }
        private void del_err_msg(string msg)
        {
            // Removes every occurrence of msg from the queued text. Passing the string that
            // set_err_msg returned removes exactly that message, and removes it twice if it was
            // queued twice.
            copy_err_msg = copy_err_msg.Replace(msg, "");
        }
        //共通エラーメッセージ作成
        private string err_msg_make(int level, string header, string detail, string source, string destination, 
                                    Exception ex, ref string level_str, ref string err_msg)
        {
            // Fills level_str and err_msg through ref and returns the long form. Levels 1 to 4 map
            // to heavy error, light error, warning and trace, and any other level leaves level_str
            // as the caller passed it. Example: level 2, header ファイル削除, source a.txt, an empty
            // destination and an exception with message X give ・（ファイル削除エラー（軽））「a.txt」（エラー：X）
            // followed by a newline.
            string basic_msg = string.Empty;
            switch (level){
                case 1:
                    level_str = "エラー（重）";
                    break;
                case 2:
                    level_str = "エラー（軽）";
                    break;
                case 3:
                    level_str = "ワーニング";
                    break;
                case 4:
                    level_str = "トレース";
                    break;
            }
            basic_msg = "「" + source + "」";
            // The arrow part is left out only for an empty destination, as file deletion passes.
            if(destination != string.Empty){
                basic_msg += "→「" + destination + "」";
            }
            if (ex != null) {
                basic_msg += "（エラー：" + ex.Message + "）";
            }
            if (detail != string.Empty) {
                basic_msg += "（" + detail + "）";
            }
            err_msg = basic_msg;
            // The leading bullet and the trailing newline let several long forms be joined into
            // one list in copy_err_msg.
            return "・（" + header + level_str + "）" + basic_msg + "\n";
        }
        //---------
        //ファイルコピー処理
        //フラグについて
        //    「bgWorker, e」 バックグラウンドでの動作用
        //    「disp_flg」 処理対象をListViewに表示するかのflag
        //    「same_partition」 ファイルコピーのコピー元とコピー元が同一パーティション上だと円滑にasync_copyが動作しないため、
        //                       並列化の準備に使う昨日の場合はfalseを指定する。
        private bool file_copy (BackgroundWorker bgWorker, DoWorkEventArgs e, Base_Param para, System.IO.FileInfo source,
                                System.IO.FileInfo destination, bool disp_flg, 
                                int result_index, bool same_partition = true)
        {
            //動作の初期化
            bool result = true;
            // Copies or moves one file and reports the outcome on result_index. Returns false on
            // failure and true on success or cancellation. The mode comes from para.copy_kind and
            // para.act_kind, and same_partition is only passed on to file_parallel_copy.
            bool nomove_flg = false;

            //--------
            // キャンセルチェック
            if (bgWorker != null && bgWorker.CancellationPending) {
                // A pending cancel marks the entry and returns before anything on disk is touched.
                e.Cancel = true;    //キャンセル
                result_set(result_struct.Result_Kind.cancel, result_index, true);
                return true;
            }
            //--------
            //メッセージ用データ取得
            string act_msg = string.Empty;
            if (para.act_kind == BackupDefinitions.Action_Kind.move_only || para.act_kind == BackupDefinitions.Action_Kind.move_del) {
                act_msg = "移動";
            } else {
                act_msg = "コピー";
            }
            //--------
            //コピー実行
            switch (para.copy_kind) {
                case BackupDefinitions.Copy_Kind.normal:
                case BackupDefinitions.Copy_Kind.parallel_copy:       //並列コピーの単体処理
                    try {
                        //コピー＆移動の場合、できるならば高速移動処理（同一ディレクトリ）
                        if (para.act_kind == BackupDefinitions.Action_Kind.move_only || para.act_kind == BackupDefinitions.Action_Kind.move_del) {
                            // For moves, the rename path is tried first; if it works, the copy
                            // below is skipped and the result stays true.
                            if (fast_file_move(source, destination, result_index, false)) {
                                nomove_flg = true;
                            }
                        }
                        //コピー
                        if (!nomove_flg) {
                            //リードオンリーチェックをつけている場合でも、強制的にコピーするときは、リードオンリーを外す。
                            if (destination.Exists) {
                                // ReadOnly is cleared on an existing destination, because
                                // File.Copy with overwrite fails on a read-only target.
                                destination.Attributes &= ~FileAttributes.ReadOnly;
                            }

                            if (para.copy_kind == BackupDefinitions.Copy_Kind.parallel_copy) {
                                // Parallel mode hands the copy to file_parallel_copy, and the
                                // information step and source deletion below are not run on this
                                // path.
                                result = file_parallel_copy(bgWorker, e, para, source, destination, disp_flg, result_index, same_partition);
                            } else {
                                // Normal mode does an overwrite copy, then sets copy_done, then
                                // copies attributes and times through info_copy_and_result. Only
                                // if that step succeeds is the source deleted for a move, or the
                                // entry marked done for a copy.
                                System.IO.File.Copy(source.FullName, destination.FullName, true);
                                result_set(result_struct.Result_Kind.copy_done, result_index, false);

                                //移動処理の場合、移動元削除
                                bool src_del_flg = false;
                                if(para.act_kind == BackupDefinitions.Action_Kind.move_only || para.act_kind == BackupDefinitions.Action_Kind.move_del){
                                    src_del_flg = true;
                                }
                                //コピー結果に対する別処理
                                if (info_copy_and_result(para, source, destination, disp_flg, result_index, false)) {
                                    if(src_del_flg){
                                        src_delete_and_result(para, source.FullName, destination.FullName, disp_flg, result_index, false);
                                    } else {
                                        result_set(result_struct.Result_Kind.done, result_index, false);
                                    }
                                }
                            }
                        }
                        
                    } catch (Exception e2) {
                        // Any exception from the copy or the steps after it is logged as a light
                        // error and stored as err on the entry, with colouring forced.
                        string err_msg = set_err_msg(2, "ファイル" + act_msg, string.Empty, source.FullName, destination.FullName,
                                                        e2, disp_flg, para.err_disp_delay);
                        err_result_set(para, result_struct.Result_Kind.err, result_index, true, source.FullName, destination.FullName, err_msg);
                        result = false;
                    }
                    break;
                case BackupDefinitions.Copy_Kind.windows_add_dialog:
                case BackupDefinitions.Copy_Kind.windows_non_dialog:        //Windows標準関数
                    try{
                        Microsoft.VisualBasic.FileIO.UIOption ui_opt;
                        // Here the dialog level follows checkBox13, whereas dir_copy derives it
                        // from copy_kind.
                        if (Form2Obj.checkBox13.Checked) {
                            ui_opt = Microsoft.VisualBasic.FileIO.UIOption.AllDialogs;
                        } else {
                            ui_opt = Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs;
                        }
                        //移動処理かコピー処理化で分岐
                        if (para.act_kind == BackupDefinitions.Action_Kind.move_only || para.act_kind == BackupDefinitions.Action_Kind.move_del) {
                            // The Visual Basic FileSystem calls do the whole move or copy, so the
                            // entry goes straight to done without copy_done or a separate
                            // information step.
                            Microsoft.VisualBasic.FileIO.FileSystem.MoveFile(source.FullName, destination.FullName, ui_opt);
                        } else {
                            Microsoft.VisualBasic.FileIO.FileSystem.CopyFile(source.FullName, destination.FullName, ui_opt);
                        }
                        result_set(result_struct.Result_Kind.done, result_index, false);

                    } catch (Exception e2) {
                        string err_msg = set_err_msg(2, "ファイル" + act_msg + "（Windows標準）", string.Empty, source.FullName, 
                                                        destination.FullName, e2, disp_flg, para.err_disp_delay);
                        err_result_set(para, result_struct.Result_Kind.err, result_index, true, source.FullName, destination.FullName, err_msg);
                        result = false;
                    }
                    break;
                default:
                    result = false;         //ここには来ない。
                    break;
            }

            //ログ記録
            if (result) {
                // Files are logged at level 4, one level finer than the directories that dir_copy
                // logs at level 3.
                JALSAZO_Common.common_log.log_output(4, System.DateTime.Now.ToString() + "【ファイル" + act_msg + "】元：" + source.FullName + " → 先：" + destination.FullName);
            }

            //最後に処理したことを記録
            result_set(result_struct.Result_Kind.non, result_index, true);
            return result;
        }
        //ディレクトリコピー処理
        private bool dir_copy (BackgroundWorker bgWorker, DoWorkEventArgs e, Base_Param para, System.IO.DirectoryInfo source, 
                                System.IO.DirectoryInfo destination, BackupDefinitions.Action_Kind act_kind, BackupDefinitions.Copy_Kind copy_kind, 
                                bool disp_flg, bool disp_detail_flg, int result_index, bool same_partition )
        {
            //動作の初期化
            bool result = true;

            //--------
            // キャンセルチェック
            if (bgWorker != null && bgWorker.CancellationPending) {
                // Cancellation is checked here before anything is done, and again before each
                // subdirectory and file. Every cancel returns true with e.Cancel set.
                e.Cancel = true;    //キャンセル
                result_set(result_struct.Result_Kind.cancel, result_index, true);
                return true;
            }
            //--------
            //メッセージ用データ取得
            string act_msg = string.Empty;
            // act_kind and copy_kind come from the arguments and may differ from para. The files
            // inside still go through file_copy, which chooses its mode from para.copy_kind.
            if (act_kind == BackupDefinitions.Action_Kind.move_only || act_kind == BackupDefinitions.Action_Kind.move_del) {
                act_msg = "移動";
            } else {
                act_msg = "コピー";
            }
            //--------
            //コピー実行
            switch (copy_kind) {
                case BackupDefinitions.Copy_Kind.normal:
                case BackupDefinitions.Copy_Kind.parallel_copy:       //並列コピーの単体処理
                    try {
                        //ディレクトリがない場合作る。
                        if (! destination.Exists) {
                            // A newly created directory is not reported yet; its entry is updated
                            // only after its contents have been handled.
                            destination.Create();
                            //結果の記載はファイル処理が終わってから、後で記録する
                        }
                        //--------
                        //下位のディレクトリコピー
                        foreach (System.IO.DirectoryInfo item in source.GetDirectories()) {
                            //キャンセルチェック
                            if (bgWorker != null && bgWorker.CancellationPending) {
                                e.Cancel = true;    //キャンセル
                                result_set(result_struct.Result_Kind.cancel, result_index, true);
                                return true;
                            }
                            //現在の処理対象の表示
                            disp_value_up(bgWorker, item.FullName, disp_flg, result_index, disp_detail_flg);

                            //ディレクトリコピー
                            System.IO.DirectoryInfo item2 = 
                                    new System.IO.DirectoryInfo(Path.Combine(destination.FullName, item.Name));
                            // A subdirectory is copied only when outside_check_proc returns false,
                            // and that check is called with display on whatever disp_flg is. The
                            // recursion passes -1, so nested directories do not report on this
                            // directory's entry.
                            if (!outside_check_proc(bgWorker, para, BackupDefinitions.disp_kind.newDir, item, item2, true, result_index)) {
                                if (!dir_copy(bgWorker, e, para, item, item2,
                                               act_kind, copy_kind, disp_flg, disp_detail_flg, -1, same_partition)) {
                                    result = false;
                                }
                            }
                        }
                        //--------
                        //下位のファイルコピー
                        foreach (System.IO.FileInfo item in source.GetFiles()) {
                            //キャンセルチェック
                            if (bgWorker != null && bgWorker.CancellationPending) {
                                e.Cancel = true;    //キャンセル
                                result_set(result_struct.Result_Kind.cancel, result_index, true);
                                return true;
                            }
                            //現在の処理対象の表示
                            disp_value_up(bgWorker, item.FullName, disp_flg, result_index, disp_detail_flg);

                            //ファイルコピー
                            System.IO.FileInfo item2 = 
                                    new System.IO.FileInfo(Path.Combine(destination.FullName, item.Name));
                            // Files report on this directory's entry and are copied with
                            // same_partition true.
                            if (!outside_check_proc(bgWorker, para, BackupDefinitions.disp_kind.newFile, item, item2, disp_flg, result_index)) {
                                if (!file_copy(bgWorker, e, para, item, item2, disp_flg, result_index, true)) {
                                    result = false;
                                }
                            }
                        }
                        //--------
                        //ディレクトリの処理結果登録
                        if (result) {
                            // Once all contents have succeeded, normal mode copies the directory's
                            // attributes and times and then deletes the source for a move or marks
                            // the entry done. Parallel mode instead records info_delay with a
                            // level-4 trace and leaves the information step undone here.
                            result_set(result_struct.Result_Kind.copy_done, result_index, false);
                            if (copy_kind == BackupDefinitions.Copy_Kind.normal){
                                //ディレクトリの情報を書き入れる
                                if (info_copy_and_result(para, source, destination, disp_flg, result_index, false)) {
                                    //移動処理の場合、ディレクトリ情報設定後に移動元を削除
                                    if (act_kind == BackupDefinitions.Action_Kind.move_del || act_kind == BackupDefinitions.Action_Kind.move_only) {
                                        // For moves, the source is deleted only after the
                                        // information was written, so a failed information step
                                        // leaves the source in place.
                                        src_delete_and_result(para, source.FullName, destination.FullName, disp_flg, result_index, false);
                                    } else {
                                        result_set(result_struct.Result_Kind.done, result_index, false);
                                    }
                                }
                            } else {
                                string err_msg = set_err_msg(4, "ディレクトリ" + act_msg + "：情報コピー遅延", string.Empty, 
                                                                source.FullName, destination.FullName, null, disp_flg, true);
                                err_result_set(para, result_struct.Result_Kind.info_delay, result_index, false, 
                                                source.FullName, destination.FullName, err_msg);
                            }
                        }
                    } catch (Exception e2) {
                        string err_msg = set_err_msg(2, "ディレクトリ" + act_msg, string.Empty, source.FullName, destination.FullName, 
                                                        e2, disp_flg, para.err_disp_delay);
                        err_result_set(para, result_struct.Result_Kind.err, result_index, true, source.FullName, destination.FullName, err_msg);
                        result = false;
                    }
                    break;
                case BackupDefinitions.Copy_Kind.windows_add_dialog:
                case BackupDefinitions.Copy_Kind.windows_non_dialog:        //Windows標準関数
                    try{
                        Microsoft.VisualBasic.FileIO.UIOption ui_opt;
                        // The dialog level follows copy_kind: all dialogs for windows_add_dialog,
                        // and error dialogs only for windows_non_dialog.
                        if (copy_kind == BackupDefinitions.Copy_Kind.windows_add_dialog) {
                            ui_opt = Microsoft.VisualBasic.FileIO.UIOption.AllDialogs;
                        } else {
                            ui_opt = Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs;
                        }
                        //移動処理かコピー処理化で分岐
                        if (act_kind == BackupDefinitions.Action_Kind.move_only || act_kind == BackupDefinitions.Action_Kind.move_del) {
                            Microsoft.VisualBasic.FileIO.FileSystem.MoveDirectory(source.FullName, destination.FullName, ui_opt);
                        } else {
                            Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(source.FullName, destination.FullName, ui_opt);
                        }
                        //現在の処理対象の表示
                        if (disp_detail_flg) {
                            // These calls handle the whole tree in one step, so the progress
                            // counter is advanced afterwards by a file count of the source path.
                            Form1.prog_disp_value += common_file.file_count_proc(source.FullName, true);     //進捗表示用に全ファイル数をカウントしておく
                        }
                        result_set(result_struct.Result_Kind.done, result_index, false);

                    } catch (Exception e2) {
                        string err_msg = set_err_msg(2, "ディレクトリ" + act_msg + "（Windows標準）", string.Empty, source.FullName, destination.FullName, 
                                                        e2, disp_flg, para.err_disp_delay);
                        err_result_set(para, result_struct.Result_Kind.err, result_index, true, source.FullName, destination.FullName, err_msg);
                        result = false;
                    }
                    break;
                default:
                    result = false;         //ここには来ない。
                    break;
            }

            //ログ記録
            if (result) {
                // Successful directories are logged at level 3.
                JALSAZO_Common.common_log.log_output(3, System.DateTime.Now.ToString() + "【ディレクトリ" + act_msg + "】元：" + source.FullName + " → 先：" + destination.FullName);
            }

            //最後に処理したことを記録
            result_set(result_struct.Result_Kind.non, result_index, true);
            return result;
        }
        //--------
        //ファイル削除処理
        private bool file_del (BackgroundWorker bgWorker, DoWorkEventArgs e, Base_Param para, 
                                FileInfo source, bool disp_flg, int result_index)
        {
            //動作の初期化
            bool result = true;

            //--------
            // キャンセルチェック
            if (bgWorker != null && bgWorker.CancellationPending) {
                // Deletes one file and returns false on failure and true on success or
                // cancellation. On success the entry is marked done and repainted; on failure
                // err_result_set has already coloured it.
                e.Cancel = true;    //キャンセル
                result_set(result_struct.Result_Kind.cancel, result_index, true);
                return true;
            }
            //--------
            //コピー実行
            switch (para.copy_kind) {
                case BackupDefinitions.Copy_Kind.normal:
                case BackupDefinitions.Copy_Kind.parallel_copy:       //並列コピーの単体処理
                    try {
                        // ReadOnly is cleared first because File.Delete fails on a read-only file,
                        // and this path deletes the file permanently.
                        source.Attributes &= ~FileAttributes.ReadOnly;
                        System.IO.File.Delete(source.FullName);

                    } catch (Exception e2) {
                        string err_msg = set_err_msg(2, "ファイル削除", string.Empty, source.FullName, string.Empty, e2, disp_flg, para.err_disp_delay);
                        // The file is passed as the destination with an empty source path. The
                        // lookup therefore reuses result_index only if that entry's source path is
                        // empty; otherwise it takes the first entry with an empty source path, and
                        // failing that creates a new entry.
                        err_result_set(para, result_struct.Result_Kind.err, result_index, true, string.Empty, source.FullName, err_msg);
                        result = false;
                    }
                    break;
                case BackupDefinitions.Copy_Kind.windows_add_dialog:
                case BackupDefinitions.Copy_Kind.windows_non_dialog:        //Windows標準関数
                    try{
                        // Both Windows modes send the file to the recycle bin and show all
                        // dialogs, whichever of the two is selected.
                        Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(source.FullName, 
                                Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);

                    } catch (Exception e2) {
                        string err_msg = set_err_msg(2, "ファイル削除（Windows標準）", string.Empty, source.FullName, string.Empty, e2, disp_flg, para.err_disp_delay);
                        err_result_set(para, result_struct.Result_Kind.err, result_index, true, string.Empty, source.FullName, err_msg);
                        result = false;
                    }
                    break;
                default:
                    result = false;         //ここには来ない。
                    break;
            }
            //ログ記録
            if (result) {
                // Only a successful deletion is logged and marked done.
                JALSAZO_Common.common_log.log_output(4, System.DateTime.Now.ToString() + "【ファイル削除】元：" + source.FullName);
                result_set(result_struct.Result_Kind.done, result_index, true);
            }
            return result;
        }
    }
}
