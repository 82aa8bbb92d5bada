/*
 * Walks a source folder tree against a destination tree and lists each difference through
 * set_list. When the run kind allows, it copies, deletes or updates attributes as soon as each
 * difference is found. comp_backup_proc settles the direction (rev_flg) and whether to act
 * (act_flg), then hands off to comp_file_proc for one file or to comp_dir_proc, which recurses
 * through subfolders before files, in name order. File kinds come from file_kind_get and
 * exclusions from outside_kind_get. Progress is counted by disp_value_up through the shared
 * prog_disp_value and prog_top_dir. A failure becomes an error row and clears done_flg instead of
 * stopping the walk.
 */
using System;
using System.ComponentModel;
using System.IO;
using JALSAZO_Common;

namespace FileCompBackup
{
    /// <summary>
    /// 比較エンジン：フォルダを辿って差分を一覧にし、バックアップでは見つけた差分を処理する
    /// </summary>
    public partial class Form1
    {
        // 進捗（簡易表示）で数える「直下」の基準フォルダ
        private string prog_top_dir = null;

        // 属性比較で見る属性
        private const FileAttributes comp_attr_mask = FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.System | FileAttributes.Archive;

        /// <summary>
        /// 比較・バックアップ処理
        ///   comp / back / regularly_back ：src を dest と比べる（新規・変更・属性・ベリファイ・一致）
        ///   comp_rev / del / regularly_del：src（バックアップ先）にしか無いものを探す（削除）
        ///   comp・comp_rev は一覧のみ。regularly_back・regularly_del は常に、back・del は直接実行（direct_flg）の時に見つけ次第処理する。
        ///   （部分実行からのエラー行の再実行は Part_Backup_Param なので実行する）
        /// 戻り値 false：src（ファイルならその処理）が扱えず、続きを行うべきでない
        /// done_flg：一覧のみで残したもの、失敗したものがあれば false
        /// </summary>
        private bool comp_backup_proc(BackgroundWorker bgWorker, DoWorkEventArgs e, Base_Param para, string src, string dest,
                                      BackupDefinitions.proc_kind kind, int result_index, bool disp_flg, bool disp_detail_flg, ref bool done_flg)
        {
            // In the reverse kinds, src is the backup destination. Anything found only there is
            // reported as delFile or delDir.
            bool rev_flg = (kind == BackupDefinitions.proc_kind.comp_rev || kind == BackupDefinitions.proc_kind.del || kind == BackupDefinitions.proc_kind.regularly_del);
            Backup_Param back_para = para as Backup_Param;
            // Example: kind back from a Backup_Param with direct_flg false gives false, so rows
            // are only listed. The same kind from a Part_Backup_Param makes back_para null and
            // gives true.
            bool act_flg = (kind == BackupDefinitions.proc_kind.regularly_back || kind == BackupDefinitions.proc_kind.regularly_del)
                || ((kind == BackupDefinitions.proc_kind.back || kind == BackupDefinitions.proc_kind.del) && (back_para == null || back_para.direct_flg));

            // With no parent row (-1), the source root becomes the base folder for simple-mode
            // progress counting.
            if (result_index == -1)
            {
                prog_top_dir = src;
            }

            // ファイル同士（エラー行の再実行）
            if (File.Exists(src))
            {
                // File.Exists is false for folders, so folder paths fall through. A missing
                // destination file is later classified as newFile by file_kind_get.
                return comp_file_proc(bgWorker, e, para, new FileInfo(src), new FileInfo(dest), kind, rev_flg, act_flg, result_index, disp_flg, ref done_flg);
            }

            DirectoryInfo source = new DirectoryInfo(src);
            DirectoryInfo destination = new DirectoryInfo(dest);
            // 先が無いフォルダ（エラー行の再実行）は新規フォルダとして扱う
            if (!rev_flg && source.Exists && !destination.Exists)
            {
                // Without display, the row index passed in is reused, so result updates still
                // reach the row being rerun.
                int index = disp_flg ? set_list(para, result_index, BackupDefinitions.disp_kind.newDir, source.FullName, destination.FullName,
                                                source.LastWriteTime, DateTime.MinValue, 0, 0) : result_index;
                if (!act_flg)
                {
                    done_flg = false;
                    return true;
                }
                // The dir_copy result is returned directly as this call's result.
                return dir_copy(bgWorker, e, para, source, destination, para.act_kind, para.copy_kind, disp_flg, disp_detail_flg, index, para.same_partition);
            }

            return comp_dir_proc(bgWorker, e, para, source, destination, kind, rev_flg, act_flg, result_index, disp_flg, disp_detail_flg, ref done_flg);
        }

        /// <summary>
        /// フォルダ1つ分の比較（下位フォルダは再帰）。フォルダが読めない場合はエラー行にして false
        /// </summary>
        private bool comp_dir_proc(BackgroundWorker bgWorker, DoWorkEventArgs e, Base_Param para, DirectoryInfo source, DirectoryInfo destination,
                                   BackupDefinitions.proc_kind kind, bool rev_flg, bool act_flg, int result_index, bool disp_flg, bool disp_detail_flg, ref bool done_flg)
        {
            DirectoryInfo[] dirs;
            FileInfo[] files;
            try
            {
                // 名前順に辿る（NTFS の一覧と同じ順。Mono の一覧は順不同）
                dirs = source.GetDirectories();
                files = source.GetFiles();
                // Case-insensitive ordinal order puts "a.txt" before "B.txt", although a
                // case-sensitive ordinal sort would put "B.txt" first.
                Array.Sort(dirs, (a, b) => string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase));
                Array.Sort(files, (a, b) => string.Compare(a.Name, b.Name, StringComparison.OrdinalIgnoreCase));
                // 削除側は比較元が読めないと全て削除対象に見えるため、先に読めることを確かめる
                if (rev_flg)
                {
                    // The returned array is discarded. The call only makes a missing or unreadable
                    // comparison folder throw into the catch below.
                    destination.GetFileSystemInfos();
                }
            }
            catch (Exception ex)
            {
                // The whole folder becomes one error row, and none of its entries are walked.
                comp_err_set(para, kind, rev_flg, result_index, source.FullName, destination.FullName, ex, disp_flg);
                done_flg = false;
                return false;
            }

            //--------
            // 下位のディレクトリ
            foreach (DirectoryInfo item in dirs)
            {
                // On cancellation the walk stops and returns true, so the folder is not reported
                // as failed.
                if (fast_copy_cancel_check(bgWorker, e))
                {
                    return true;
                }
                disp_value_up(bgWorker, item.FullName, disp_flg, result_index, disp_detail_flg);

                // The destination counterpart is found by the same entry name under the
                // destination folder.
                DirectoryInfo dest_item = new DirectoryInfo(Path.Combine(destination.FullName, item.Name));
                try
                {
                    if (dest_item.Exists)
                    {
                        // 対象外のフォルダには入らない（削除側は比較元の側で判定、表示は比較元の側で済み）。
                        // kind_backup は err：対象外を実行する場合はこの組を比較し直す（chenge_proc）
                        bool out_flg = rev_flg ? (outside_kind_get(para, dest_item) != BackupDefinitions.out_kind_non)
                                               : outside_check_proc(bgWorker, para, BackupDefinitions.disp_kind.err, item, dest_item, disp_flg, result_index);
                        if (out_flg)
                        {
                            comp_skip_count(item, disp_detail_flg);
                            continue;
                        }
                        // The recursion's return value is not used. An unreadable subfolder has
                        // already written its own error row and cleared done_flg.
                        comp_dir_proc(bgWorker, e, para, item, dest_item, kind, rev_flg, act_flg, result_index, disp_flg, disp_detail_flg, ref done_flg);
                        // Checked again because the recursion may have ended early on
                        // cancellation.
                        if (fast_copy_cancel_check(bgWorker, e))
                        {
                            return true;
                        }

                        // 中身の処理後に属性を比較（中身の書き込みでフォルダの日時が変わるため）
                        if (!rev_flg && para.comp_setting.comp_attr && ((item.Attributes ^ dest_item.Attributes) & comp_attr_mask) != 0)
                        {
                            // Example: source ReadOnly|Archive and destination Archive XOR to
                            // ReadOnly, which survives the mask and gives an attDir row. Bits
                            // outside comp_attr_mask, such as Directory, are ignored.
                            int index = disp_flg ? set_list(para, result_index, BackupDefinitions.disp_kind.attDir, item.FullName, dest_item.FullName,
                                                            item.LastWriteTime, dest_item.LastWriteTime, 0, 0) : -1;
                            if (!act_flg)
                            {
                                done_flg = false;
                            }
                            else if (info_copy_and_result(para, item, dest_item, disp_flg, index, true))
                            {
                                result_set(result_struct.Result_Kind.done, index, true);
                            }
                            else
                            {
                                done_flg = false;
                            }
                        }
                    }
                    else
                    {
                        // 新規フォルダ・削除フォルダは1行（中身は一覧にしない）
                        BackupDefinitions.disp_kind disp_kind = rev_flg ? BackupDefinitions.disp_kind.delDir : BackupDefinitions.disp_kind.newDir;
                        // An excluded folder gets an outSide row and is skipped along with its
                        // contents.
                        if (outside_check_proc(bgWorker, para, disp_kind, item, dest_item, disp_flg, result_index))
                        {
                            comp_skip_count(item, disp_detail_flg);
                            continue;
                        }
                        int index = disp_flg ? set_list(para, result_index, disp_kind, item.FullName, dest_item.FullName,
                                                        item.LastWriteTime, DateTime.MinValue, 0, 0) : -1;
                        bool ret = true;
                        if (!act_flg)
                        {
                            // The folder is listed but not entered, so its contents are added to
                            // detailed progress here.
                            comp_skip_count(item, disp_detail_flg);
                            done_flg = false;
                        }
                        else if (rev_flg)
                        {
                            // Counted before deleting, because the contents cannot be counted
                            // after dir_del removes them.
                            comp_skip_count(item, disp_detail_flg);
                            ret = dir_del(bgWorker, e, para, item, disp_flg, index);
                        }
                        else
                        {
                            ret = dir_copy(bgWorker, e, para, item, dest_item, para.act_kind, para.copy_kind, disp_flg, disp_detail_flg, index, para.same_partition);
                        }
                        if (!ret)
                        {
                            done_flg = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception for this subfolder, such as reading Exists or Attributes,
                    // becomes an error row, and the loop continues with the next folder.
                    comp_err_set(para, kind, rev_flg, result_index, item.FullName, dest_item.FullName, ex, disp_flg);
                    done_flg = false;
                }
            }

            //--------
            // 下位のファイル
            foreach (FileInfo item in files)
            {
                if (fast_copy_cancel_check(bgWorker, e))
                {
                    return true;
                }
                disp_value_up(bgWorker, item.FullName, disp_flg, result_index, disp_detail_flg);

                FileInfo dest_item = new FileInfo(Path.Combine(destination.FullName, item.Name));
                // The return value is not needed here, because comp_file_proc clears done_flg
                // itself on failure.
                comp_file_proc(bgWorker, e, para, item, dest_item, kind, rev_flg, act_flg, result_index, disp_flg, ref done_flg);
            }
            // Returns true even when entries failed; only an unreadable folder makes this call
            // return false.
            return true;
        }

        /// <summary>
        /// ファイル1つ分の比較と処理
        /// </summary>
        private bool comp_file_proc(BackgroundWorker bgWorker, DoWorkEventArgs e, Base_Param para, FileInfo source, FileInfo destination,
                                    BackupDefinitions.proc_kind kind, bool rev_flg, bool act_flg, int result_index, bool disp_flg, ref bool done_flg)
        {
            bool ret = true;
            try
            {
                string err_str = string.Empty;
                BackupDefinitions.disp_kind disp_kind;
                // In reverse mode a file present on both sides is skipped (non). Only a file
                // missing from the comparison side becomes delFile.
                if (rev_flg)
                {
                    // 両方にあるものは比較元の側で比較済み
                    disp_kind = destination.Exists ? BackupDefinitions.disp_kind.non : BackupDefinitions.disp_kind.delFile;
                }
                else
                {
                    disp_kind = file_kind_get(para, kind, source, destination, ref err_str);
                }
                if (disp_kind == BackupDefinitions.disp_kind.non)
                {
                    // No difference means no row and no action.
                    return true;
                }
                // An excluded file is recorded as an outSide row and is neither copied nor
                // deleted.
                if (outside_check_proc(bgWorker, para, disp_kind, source, destination, disp_flg, result_index))
                {
                    return true;
                }

                // DateTime.MinValue stands for a missing destination file in both the row and the
                // comparison below.
                DateTime dest_time = destination.Exists ? destination.LastWriteTime : DateTime.MinValue;
                // 先の方が新しい変更ファイル（比較後の実行で確認する）
                if (disp_kind == BackupDefinitions.disp_kind.chengeFile && 0 > source.LastWriteTime.CompareTo(dest_time))
                {
                    // Example: source written at 10:00 and destination at 11:00 gives CompareTo <
                    // 0, so the form-wide flag is raised. Only chengeFile can set it, and
                    // chengeFile needs an existing destination.
                    chenge_file_check = true;
                }
                // The 0 passed here as out_kind means no exclusion; err_str carries the verify
                // offset, if any.
                int index = disp_flg ? set_list(para, result_index, disp_kind, source.FullName, destination.FullName, source.LastWriteTime, dest_time,
                                                source.Length, destination.Exists ? destination.Length : 0, 0, BackupDefinitions.disp_kind.non, err_str) : -1;
                if (!act_flg)
                {
                    done_flg = false;
                    return true;
                }

                // newFile, chengeFile and verifyFile all reach the default branch and are copied.
                switch (disp_kind)
                {
                    case BackupDefinitions.disp_kind.attFile:
                        ret = info_copy_and_result(para, source, destination, disp_flg, index, true);
                        if (ret)
                        {
                            result_set(result_struct.Result_Kind.done, index, true);
                        }
                        break;
                    // For move_del, source is the original, which is removed once an identical
                    // copy exists. For mirroring in reverse, source is the backup-only file.
                    case BackupDefinitions.disp_kind.matchFile:    // 移動＆削除：両方に同じものがあれば元を削除
                    case BackupDefinitions.disp_kind.delFile:      // ミラーリング：先にしか無いものを削除
                        ret = file_del(bgWorker, e, para, source, disp_flg, index);
                        break;
                    default:
                        ret = file_copy(bgWorker, e, para, source, destination, disp_flg, index, para.same_partition);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors such as a file vanishing before its Length is read become an error row
                // for this pair.
                comp_err_set(para, kind, rev_flg, result_index, source.FullName, destination.FullName, ex, disp_flg);
                ret = false;
            }
            if (!ret)
            {
                done_flg = false;
            }
            return ret;
        }

        /// <summary>
        /// 両方にあるファイルの比較結果（差分無しは non）。
        /// サイズ・更新日時 → 内容（ベリファイ） → 属性の順に見る。移動＆削除では同じファイルは matchFile
        /// </summary>
        private BackupDefinitions.disp_kind file_kind_get(Base_Param para, BackupDefinitions.proc_kind kind, FileInfo source, FileInfo destination, ref string err_str)
        {
            if (!destination.Exists)
            {
                return BackupDefinitions.disp_kind.newFile;
            }
            Comp_Setting setting = para.comp_setting;
            // Either check alone is enough. Example: equal sizes but different times with
            // comp_date on give chengeFile without reading any contents.
            if ((setting.comp_size && source.Length != destination.Length) || (setting.comp_date && source.LastWriteTime != destination.LastWriteTime))
            {
                return BackupDefinitions.disp_kind.chengeFile;
            }
            if (setting.comp_verify)
            {
                // Reached only when size and date match or are not compared. It reads both files
                // in full, so it costs far more than the checks above.
                long pos = verify_proc(source, destination);
                if (0 <= pos)
                {
                    err_str = pos.ToString();
                    return BackupDefinitions.disp_kind.verifyFile;
                }
            }
            if (setting.comp_attr && ((source.Attributes ^ destination.Attributes) & comp_attr_mask) != 0)
            {
                return BackupDefinitions.disp_kind.attFile;
            }
            // An identical pair in a move_del run other than comp becomes matchFile, so the source
            // can be deleted; comp only lists it as no difference.
            if (kind != BackupDefinitions.proc_kind.comp && para.act_kind == BackupDefinitions.Action_Kind.move_del)
            {
                return BackupDefinitions.disp_kind.matchFile;
            }
            return BackupDefinitions.disp_kind.non;
        }

        /// <summary>
        /// 内容の比較。最初に異なるバイトの位置（同じなら -1）
        /// </summary>
        private static long verify_proc(FileInfo source, FileInfo destination)
        {
            // Two 1 MiB buffers, one for each file, are reused for every chunk.
            byte[] buf1 = new byte[1024 * 1024];
            byte[] buf2 = new byte[1024 * 1024];
            using (FileStream fs1 = source.OpenRead())
            using (FileStream fs2 = destination.OpenRead())
            {
                long pos = 0;
                for (;;)
                {
                    // read_full fills each buffer completely, so both chunks start at the same
                    // file offset. A short Read on one stream alone would misalign the comparison.
                    int len1 = read_full(fs1, buf1);
                    int len2 = read_full(fs2, buf2);
                    int len = Math.Min(len1, len2);
                    for (int i = 0; i < len; i++)
                    {
                        if (buf1[i] != buf2[i])
                        {
                            return pos + i;
                        }
                    }
                    // One file ended first, so the first difference is the end of the shorter one.
                    // Example: identical first 5 bytes, lengths 5 and 8, returns 5.
                    if (len1 != len2)
                    {
                        return pos + len;
                    }
                    // Both files ended together with all bytes equal; len1 equals len2 here.
                    if (len1 == 0)
                    {
                        return -1;
                    }
                    // pos moves by a full chunk, since len equals both read lengths at this point.
                    pos += len;
                }
            }
        }

        private static int read_full(FileStream fs, byte[] buf)
        {
            int total = 0;
            int len;
            // Stops when the buffer is full or Read returns 0 at end of stream, so a short total
            // means the end was reached.
            while (total < buf.Length && 0 < (len = fs.Read(buf, total, buf.Length - total)))
            {
                total += len;
            }
            return total;
        }

        /// <summary>
        /// 比較中のエラー（フォルダが読めない等）を結果に残し、処理は続ける。
        /// 削除側のエラー行は再実行で逆向きにコピーしないよう、先のパスを空にする
        /// </summary>
        private void comp_err_set(Base_Param para, BackupDefinitions.proc_kind kind, bool rev_flg, int result_index, string src, string dest, Exception ex, bool disp_flg)
        {
            // proc_kind_str is indexed by the enum value, so its order must follow
            // BackupDefinitions.proc_kind.
            string err_msg = set_err_msg(2, BackupDefinitions.proc_kind_str[(int)kind], string.Empty, src, dest, ex, disp_flg, para.err_disp_delay);
            err_result_set(para, result_struct.Result_Kind.err, result_index, true, src, rev_flg ? string.Empty : dest, err_msg);
        }

        // 辿らないフォルダの中身も詳細表示では数えてあるので、その分進める
        private void comp_skip_count(DirectoryInfo dir, bool disp_detail_flg)
        {
            // Detailed progress has already counted every file under the folder, so the skipped
            // ones are added here to keep the bar in step.
            if (disp_detail_flg)
            {
                try
                {
                    // A counting failure is ignored, so the progress bar just stays behind rather
                    // than the run stopping.
                    prog_disp_value += common_file.file_count_proc(dir.FullName, true);
                }
                catch
                {
                }
            }
        }

        //--------
        // 対象外の判定（対象外なら結果に「*」で残して true）
        private bool outside_check_proc(BackgroundWorker bgWorker, Base_Param para, BackupDefinitions.disp_kind kind,
                                        DirectoryInfo source, DirectoryInfo destination, bool disp_flg, int result_index)
        {
            // For folders, only the hidden, system and name-list checks in outside_kind_get can
            // apply; sizes are recorded as 0.
            byte out_kind = outside_kind_get(para, source);
            if (out_kind == BackupDefinitions.out_kind_non)
            {
                return false;
            }
            outside_set(para, kind, out_kind, source.FullName, destination.FullName, source.LastWriteTime,
                        destination.Exists ? destination.LastWriteTime : DateTime.MinValue, 0, 0, disp_flg, result_index);
            return true;
        }

        private bool outside_check_proc(BackgroundWorker bgWorker, Base_Param para, BackupDefinitions.disp_kind kind,
                                        FileInfo source, FileInfo destination, bool disp_flg, int result_index)
        {
            byte out_kind = outside_kind_get(para, source);
            if (out_kind == BackupDefinitions.out_kind_non)
            {
                return false;
            }
            outside_set(para, kind, out_kind, source.FullName, destination.FullName, source.LastWriteTime,
                        destination.Exists ? destination.LastWriteTime : DateTime.MinValue,
                        source.Length, destination.Exists ? destination.Length : 0, disp_flg, result_index);
            return true;
        }

        // kind_backup には対象外でなければなった種別を残す（対象外の実行で使う）
        private void outside_set(Base_Param para, BackupDefinitions.disp_kind kind, byte out_kind, string src, string dest,
                                 DateTime src_time, DateTime dest_time, long src_size, long dest_size, bool disp_flg, int result_index)
        {
            // The log line is written even when the row is not displayed.
            if (disp_flg)
            {
                set_list(para, result_index, BackupDefinitions.disp_kind.outSide, src, dest, src_time, dest_time, src_size, dest_size, out_kind, kind);
            }
            common_log.log_output(4, DateTime.Now.ToString() + "【対象外】" + src);
        }

        /// <summary>
        /// 対象外の理由（out_kind_* のビット）。隠し・システムはファイルとフォルダ、読み取り専用とダウンロード中はファイルのみ
        /// </summary>
        private byte outside_kind_get(Base_Param para, FileSystemInfo info)
        {
            Out_Side_Setting setting = para.out_setting;
            byte out_kind = BackupDefinitions.out_kind_non;
            // With no exclusion settings, nothing is excluded.
            if (setting == null)
            {
                return out_kind;
            }
            bool file_flg = info is FileInfo;
            FileAttributes attr = info.Attributes;
            if (setting.hidden && (attr & FileAttributes.Hidden) != 0)
            {
                // Reasons are OR-ed together. Example: a hidden read-only file, with both options
                // on, gets out_kind_hidden | out_kind_readonly.
                out_kind |= BackupDefinitions.out_kind_hidden;
            }
            if (setting.system && (attr & FileAttributes.System) != 0)
            {
                out_kind |= BackupDefinitions.out_kind_system;
            }
            if (file_flg && setting.read_only && (attr & FileAttributes.ReadOnly) != 0)
            {
                out_kind |= BackupDefinitions.out_kind_readonly;
            }
            foreach (string pattern in setting.file_list)
            {
                if (outside_name_match(info, pattern))
                {
                    out_kind |= BackupDefinitions.out_kind_file;
                    // One matching pattern is enough, so the remaining patterns are not checked.
                    break;
                }
            }
            if (file_flg && setting.download && down_check_proc(para, (FileInfo)info))
            {
                out_kind |= BackupDefinitions.out_kind_down;
            }
            return out_kind;
        }

        /// <summary>
        /// 対象外ファイル名との照合（大文字小文字は区別しない）。
        /// 区切りを含む指定はフルパス、それ以外は名前と比べる（common.wild_name_match）
        /// </summary>
        private static bool outside_name_match(FileSystemInfo info, string pattern)
        {
            // Example: "*.tmp" is compared with the entry name only, while "*\cache\" contains a
            // separator and is compared, trailing separator trimmed, with the full path minus any
            // trailing separator.
            if (pattern.IndexOf('\\') != -1 || pattern.IndexOf('/') != -1)
            {
                return common.wild_name_match(info.FullName.TrimEnd('\\', '/'), pattern.TrimEnd('\\', '/'));
            }
            return common.wild_name_match(info.Name, pattern);
        }

        /// <summary>
        /// ダウンロード中のファイルか（out_kind_down）。名前の照合と、実行開始時に記録したサイズ（down_form.file_data）との比較
        /// </summary>
        private bool down_check_proc(Base_Param para, FileInfo file)
        {
            // down_form.file_data holds the state recorded at run start that the current file is
            // checked against.
            return common_download_check.down_check(file, para.out_setting.down_setting, down_form.file_data);
        }

        /// <summary>
        /// 進捗を1件進める。file_count_proc と同じく、詳細表示では全件、簡易表示では最上位フォルダ直下のみ数える
        /// </summary>
        private void disp_value_up(BackgroundWorker bgWorker, string path, bool disp_flg, int result_index, bool disp_detail_flg)
        {
            // 実行の最初の1件は最上位フォルダの直下（高速コピー・部分実行は比較を通らないため）
            string parent = Path.GetDirectoryName(path);
            // The first counted item's parent becomes the base folder, since runs that skip
            // comp_backup_proc never set it.
            if (prog_disp_value == 0)
            {
                prog_top_dir = parent;
            }
            // Example: base D\src and item D\src\a\b.txt have parent D\src\a, which differs, so
            // simple mode does not count it.
            if (!disp_detail_flg && !common_path.path_equals(parent, prog_top_dir))
            {
                return;
            }
            prog_disp_value++;
            // bgWorker may be null, in which case only the counter moves.
            if (bgWorker != null && bgWorker.WorkerReportsProgress)
            {
                // プログレスバーは1から始まる
                bgWorker.ReportProgress(prog_disp_value + 1, path);
            }
        }

        //--------
        //ディレクトリ削除処理（file_del のフォルダ版）
        private bool dir_del(BackgroundWorker bgWorker, DoWorkEventArgs e, Base_Param para, DirectoryInfo source, bool disp_flg, int result_index)
        {
            bool result = true;

            // キャンセルチェック
            if (bgWorker != null && bgWorker.CancellationPending)
            {
                // A cancelled deletion marks its row cancel and returns true, so it is not counted
                // as a failure.
                e.Cancel = true;
                result_set(result_struct.Result_Kind.cancel, result_index, true);
                return true;
            }

            switch (para.copy_kind)
            {
                case BackupDefinitions.Copy_Kind.normal:
                case BackupDefinitions.Copy_Kind.parallel_copy:
                    try
                    {
                        // 読み取り専用のファイル・フォルダも消す
                        if (!common_file.DeleteDirectory(source, (int)common.msg_disp_kind.non))
                        {
                            // A false return is turned into an exception so both kinds of failure
                            // share the error handling below.
                            throw new IOException("ディレクトリを削除できませんでした。");
                        }
                    }
                    catch (Exception e2)
                    {
                        string err_msg = set_err_msg(2, "ディレクトリ削除", string.Empty, source.FullName, string.Empty, e2, disp_flg, para.err_disp_delay);
                        // The folder path goes in the destination slot, and the source slot is
                        // left empty.
                        err_result_set(para, result_struct.Result_Kind.err, result_index, true, string.Empty, source.FullName, err_msg);
                        result = false;
                    }
                    break;
                case BackupDefinitions.Copy_Kind.windows_add_dialog:
                case BackupDefinitions.Copy_Kind.windows_non_dialog:
                    try
                    {
                        // This path sends the folder to the recycle bin instead of deleting it
                        // permanently.
                        Microsoft.VisualBasic.FileIO.FileSystem.DeleteDirectory(source.FullName,
                                Microsoft.VisualBasic.FileIO.UIOption.AllDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                    }
                    catch (Exception e2)
                    {
                        string err_msg = set_err_msg(2, "ディレクトリ削除（Windows標準）", string.Empty, source.FullName, string.Empty, e2, disp_flg, para.err_disp_delay);
                        err_result_set(para, result_struct.Result_Kind.err, result_index, true, string.Empty, source.FullName, err_msg);
                        result = false;
                    }
                    break;
                default:
                    // Any other copy kind fails without writing an error row.
                    result = false;
                    break;
            }

            // Logging and marking the row done happen only after a successful delete.
            if (result)
            {
                common_log.log_output(3, DateTime.Now.ToString() + "【ディレクトリ削除】元：" + source.FullName);
                result_set(result_struct.Result_Kind.done, result_index, true);
            }
            return result;
        }
    }
}
