/*
 * Copies attributes, timestamps and, optionally, access-control lists from one file or folder to
 * another. It also deletes files, tests whether a file looks like text, and counts files while
 * recording their sizes. Each of the three copy methods calls info_set on every attempt. info_set
 * resets the attributes, writes the three times, rewrites them at full precision through utimensat
 * on Unix, and then restores the wanted attributes. Any exception leads to a 100 ms wait and
 * another attempt, until the shared static copy_retry_count is used up. The counting entry point
 * first runs the counting pass and then makes a separate full-tree walk for sizes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;

namespace JALSAZO_Common
{
	public partial class common_file
	{
        // 情報コピー失敗時の再試行回数
        public static int copy_retry_count = 0;

        // 旧ファイル名に付け加える位置
        public enum Add_Place_Kind
        {
            extension,          // 拡張子の後ろ（err.log_old）
            file_name_flont,    // ファイル名の前（_olderr.log）
            file_name_rear      // ファイル名の後ろ（err_old.log）
        }

        //====================================================
        // 旧ファイルの残し方
        //====================================================
        public class Backup_Param
        {
            public Add_Place_Kind add_place;    // 付け加える位置
            public string add_str;              // 付け加える文字列
            public bool date_flg;               // 日時を付け加える
            public int date_max;                // 日時付きで残す最大数（0：無制限）
            public bool number_flg;             // 同名があれば連番を付ける
            public bool backup_flg;             // 旧ファイルを残す

            /// <summary>
            /// Stores the values as given, with no checks. old_log_keep treats a null or empty
            /// add_str as the default suffix and a date_max of 0 as no limit.
            /// </summary>
            public Backup_Param(Add_Place_Kind add_place, string add_str, bool date_flg, int date_max, bool number_flg, bool backup_flg)
            {
                this.add_place = add_place;
                this.add_str = add_str;
                this.date_flg = date_flg;
                this.date_max = date_max;
                this.number_flg = number_flg;
                this.backup_flg = backup_flg;
            }
        }

        //====================================================
        // ファイル情報（属性・日時）のコピー
        //====================================================
        public static bool file_info_copy(FileInfo source, FileInfo destination, bool acl_flg)
        {
            // The loop has no exit condition of its own; it leaves only by returning true after a
            // complete info_set, or false once i reaches copy_retry_count.
            for (int i = 0; ; i++)
            {
                try
                {
                    // Refresh re-reads the source on every attempt, so a retry sees the attributes
                    // and times as they are now rather than values cached in the caller's
                    // FileInfo.
                    source.Refresh();
                    FileSecurity fs = acl_flg ? source.GetAccessControl() : null;
                    info_set(destination.FullName, false, source.Attributes, source.CreationTime, source.LastWriteTime, source.LastAccessTime, fs);
                    return true;
                }
                catch
                {
                    // copy_retry_count counts the extra attempts after the first failure. With 0,
                    // the first exception returns false; with 2, a copy that keeps failing is
                    // tried three times with two 100 ms waits.
                    if (copy_retry_count <= i)
                    {
                        return false;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        public static bool file_info_copy(string path, FileAttributes attr, DateTime cre_time, DateTime mod_time, DateTime last_time, FileSecurity fs)
        {
            for (int i = 0; ; i++)
            {
                try
                {
                    info_set(path, false, attr, cre_time, mod_time, last_time, fs);
                    return true;
                }
                catch
                {
                    if (copy_retry_count <= i)
                    {
                        return false;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        //====================================================
        // ディレクトリ情報（属性・日時）のコピー
        //====================================================
        public static bool dir_info_copy(DirectoryInfo source, DirectoryInfo destination, bool acl_flg)
        {
            // Unlike the file case, the folder's access-control list is written after info_set has
            // restored the attributes. An exception there repeats the whole attribute and time
            // write on the next attempt.
            for (int i = 0; ; i++)
            {
                try
                {
                    source.Refresh();
                    info_set(destination.FullName, true, source.Attributes, source.CreationTime, source.LastWriteTime, source.LastAccessTime, null);
                    if (acl_flg)
                    {
                        destination.SetAccessControl(source.GetAccessControl());
                    }
                    return true;
                }
                catch
                {
                    if (copy_retry_count <= i)
                    {
                        return false;
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        // 読み取り専用を外して日時を書き、最後に属性を戻す
        private static void info_set(string path, bool dir_flg, FileAttributes attr, DateTime cre_time, DateTime mod_time, DateTime last_time, FileSecurity fs)
        {
            // For a folder the reset value is the Directory flag alone, and no access-control list
            // is written here; dir_info_copy applies it itself afterward.
            if (dir_flg)
            {
                File.SetAttributes(path, FileAttributes.Directory);
                Directory.SetCreationTime(path, cre_time);
                Directory.SetLastWriteTime(path, mod_time);
                Directory.SetLastAccessTime(path, last_time);
                unix_time_set(path, mod_time, last_time);
            }
            else
            {
                File.SetAttributes(path, FileAttributes.Normal);
                File.SetCreationTime(path, cre_time);
                File.SetLastWriteTime(path, mod_time);
                File.SetLastAccessTime(path, last_time);
                unix_time_set(path, mod_time, last_time);
                if (null != fs)
                {
                    File.SetAccessControl(path, fs);
                }
            }
            File.SetAttributes(path, attr);
        }

        // Mono（Unix）の Set～Time はマイクロ秒までしか書かないため、DateTime の精度（100ナノ秒）で書き直す。
        // （書き直さないと、コピーした日時が元と一致せず、比較で変更ファイルになる）
        private static void unix_time_set(string path, DateTime mod_time, DateTime last_time)
        {
            // Both times must be later than the Unix epoch, since to_timespec would otherwise
            // yield negative seconds. Outside that case, and on other platforms, the values
            // written by the managed setters stay as they are.
            if (Environment.OSVersion.Platform == PlatformID.Unix && unix_epoch < mod_time.ToUniversalTime() && unix_epoch < last_time.ToUniversalTime())
            {
                // The array follows the utimensat order: element 0 is the access time and element
                // 1 the modification time. Flags 0 makes a symbolic link be followed.
                utimensat(-100, path, new timespec[] { to_timespec(last_time), to_timespec(mod_time) }, 0);    // -100：AT_FDCWD
            }
        }

        private static readonly DateTime unix_epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private static timespec to_timespec(DateTime time)
        {
            // Example: a time 1.5 seconds and 3 ticks after the epoch gives 15,000,003 ticks, so
            // tv_sec is 1 and tv_nsec is 5,000,003 × 100 = 500,000,300.
            long ticks = (time.ToUniversalTime() - unix_epoch).Ticks;
            return new timespec { tv_sec = ticks / TimeSpan.TicksPerSecond, tv_nsec = ticks % TimeSpan.TicksPerSecond * 100 };
        }

        /// <summary>
        /// Two 64-bit fields in declaration order, matching the C timespec where time_t and long
        /// are both 64 bits wide.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct timespec
        {
            public long tv_sec;
            public long tv_nsec;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int utimensat(int dirfd, string pathname, timespec[] times, int flags);

        //====================================================
        // ファイル削除（force_flg：読み取り専用でも削除）
        //====================================================
        public static bool file_delete(FileInfo file, bool force_flg, bool recycler_flg, List<string> err_list)
        {
            try
            {
                // Refresh makes Exists reflect the disk now. A file that is already gone counts as
                // deleted and returns true without touching err_list.
                file.Refresh();
                if (!file.Exists)
                {
                    return true;
                }
                if (force_flg && (file.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    file.Attributes &= ~FileAttributes.ReadOnly;
                }
                if (recycler_flg)
                {
                    // The Visual Basic helper sends the file to the recycle bin and shows only
                    // error dialogs. Any exception it raises goes to the same catch as a plain
                    // delete.
                    Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(file.FullName,
                        Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
                }
                else
                {
                    file.Delete();
                }
                return true;
            }
            catch
            {
                // err_list collects the full paths of files that could not be deleted. Passing
                // null only skips that record; the return value still reports the failure.
                if (null != err_list)
                {
                    err_list.Add(file.FullName);
                }
                return false;
            }
        }

        //====================================================
        // テキストファイルか（BOM付き、または制御文字を含まない）
        //====================================================
        public static bool IsTextFile(string path)
        {
            byte[] bytes;
            try
            {
                bytes = File.ReadAllBytes(path);
            }
            catch
            {
                return false;
            }
            // A non-null result from the byte-order-mark check decides at once, before the byte
            // scan. A file with a recognised mark is therefore text even if it holds bytes the
            // scan would reject.
            if (null != common_encode.DetectEncodingFromBOM(bytes))
            {
                return true;
            }
            // GetEncodeと同じ判定：0x00～0x06、0x7F、0xFFを含めばバイナリ
            foreach (byte b in bytes)
            {
                // Tab, CR and LF (0x09, 0x0A, 0x0D) pass the scan. An empty file has no bytes to
                // reject, so it is reported as text whichever branch it takes.
                if (b <= 0x06 || b == 0x7F || b == 0xFF)
                {
                    return false;
                }
            }
            return true;
        }

        //====================================================
        // 選択したファイルの実行（1件）
        //====================================================
        public static void execute_proc(string path)
        {
            execute_proc(new List<string> { path }, (int)common.msg_disp_kind.err_only, false);
        }

        //====================================================
        // ファイル数のカウントとファイルサイズの記録（size_listがnullなら記録なし）。
        // サイズは sub_count_flg によらず下位フォルダのファイルまで記録する
        //====================================================
        public static int file_count_proc(BackgroundWorker bgWorker, DoWorkEventArgs e, string path, bool sub_count_flg,
                                          common_form.SetProgressBar1Callback callback, bool fast_flg,
                                          List<common_download_check.FileSizeData> size_list)
        {
            // Counting and size recording are two separate passes over the tree. Sizes are
            // appended to size_list without clearing it, so a reused list keeps its earlier
            // entries.
            int count = file_count_main_proc(bgWorker, e, path, sub_count_flg, callback, fast_flg);
            if (null != size_list)
            {
                file_size_list_make(bgWorker, path, size_list);
            }
            return count;
        }

        private static void file_size_list_make(BackgroundWorker bgWorker, string path, List<common_download_check.FileSizeData> size_list)
        {
            // Cancellation is checked once per folder, on entry, so a cancel stops the walk at the
            // next folder rather than partway through one. A null worker never cancels.
            if (bgWorker != null && bgWorker.CancellationPending)
            {
                return;
            }
            try
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                foreach (FileInfo file in dir.GetFiles())
                {
                    size_list.Add(new common_download_check.FileSizeData(file.FullName, file.Length));
                }
                foreach (DirectoryInfo sub in dir.GetDirectories())
                {
                    // Each recursive call has its own catch, so an unreadable subfolder is skipped
                    // while its siblings are still walked. Entries added before a failure inside a
                    // folder are kept.
                    file_size_list_make(bgWorker, sub.FullName, size_list);
                }
            }
            catch
            {
                // 読めないフォルダは記録しない
            }
        }
	}
}
