/*
 * Holds the data passed between the form and its background workers: result_struct rows that make
 * up the result list, the compare, exclusion and parallel-copy settings, and the parameter objects
 * handed to a worker run. Backup_Param carries a source and destination pair for a compare or
 * backup walk. Part_Backup_Param carries its own copy of the result indexes to rerun. Both share
 * the settings stored by Base_Param. ListViewItemComparer sorts the result list view by one column
 * and flips direction when the same column is chosen again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using JALSAZO_Common;

namespace FileCompBackup
{
    /// <summary>
    /// One entry of Form1.result_list. It is a class, so the code can change an element it took
    /// from the list.
    /// </summary>
    class result_struct
    {
        /// <summary>
        /// States that need no more work sort before child_err, error states after it.
        /// </summary>
        public enum Result_Kind
        {
            /// <summary>
            /// Every new entry starts here through the field initializer below, before any result
            /// has been set for it.
            /// </summary>
            non,
            cancel,
            copy_done,
            info_done,
            done,
            child_err,
            info_delay,
            info_err,
            move_del_err,
            dest_del_err,
            access_err,
            err
        }

        /// <summary>
        /// Kind of difference this row shows; exclusion rows use outSide, and kind_backup then
        /// keeps the kind the row would otherwise have had.
        /// </summary>
        public BackupDefinitions.disp_kind disp_kind;
        public string source_path;
        public string dest_path;
        /// <summary>
        /// When the destination does not exist, the comparer passes DateTime.MinValue for dest_time
        /// and 0 for dest_size.
        /// </summary>
        public DateTime source_time;
        public DateTime dest_time;
        public long source_size;
        public long dest_size;
        /// <summary>
        /// Holds the out_kind_* reason bits for an exclusion row; ordinary difference rows are
        /// created with 0.
        /// </summary>
        public byte outside_kind;
        public BackupDefinitions.disp_kind kind_backup;
        public BackupDefinitions.Action_Kind act_kind;
        public int parent_index;
        public bool list_disp;
        /// <summary>
        /// For verifyFile rows the comparer passes the first differing byte offset as decimal text
        /// here.
        /// </summary>
        public string err_str;
        public string err_msg;
        /// <summary>
        /// Only this field is not set by the constructor, so every entry begins as non.
        /// </summary>
        public Result_Kind result_kind = Result_Kind.non;

        public result_struct(BackupDefinitions.disp_kind kind, string src, string dest, DateTime src_time, DateTime dest_time,
                             long src_size, long dest_size, byte outside_kind, BackupDefinitions.disp_kind kind_backup,
                             BackupDefinitions.Action_Kind act, int parent_index, bool list_disp, string err_str, string err_msg)
        {
            this.disp_kind = kind;
            this.source_path = src;
            this.dest_path = dest;
            this.source_time = src_time;
            this.dest_time = dest_time;
            this.source_size = src_size;
            this.dest_size = dest_size;
            this.outside_kind = outside_kind;
            this.kind_backup = kind_backup;
            this.act_kind = act;
            this.parent_index = parent_index;
            this.list_disp = list_disp;
            this.err_str = err_str;
            this.err_msg = err_msg;
        }
    }

    /// <summary>
    /// 比較条件
    /// </summary>
    class Comp_Setting
    {
        /// <summary>
        /// Read by file_kind_get: size or date differences give chengeFile, verify compares the
        /// bytes, and attr compares the ReadOnly, Hidden, System and Archive bits.
        /// </summary>
        public bool comp_size;
        public bool comp_date;
        public bool comp_attr;
        public bool comp_verify;
    }

    /// <summary>
    /// 対象外の条件（実行開始時の設定画面の内容）
    /// </summary>
    class Out_Side_Setting
    {
        public bool outside_flg;                                    // 対象外ファイル名一覧を使う
        public List<string> file_list = new List<string>();         // 対象外ファイル名（ワイルドカード可）
        /// <summary>
        /// hidden and system exclude both files and folders; read_only and download exclude files
        /// only, as outside_kind_get checks.
        /// </summary>
        public bool hidden;
        public bool system;
        public bool read_only;
        public bool download;                                       // ダウンロード中のファイルを除外
        /// <summary>
        /// Reference object passed to common_download_check.down_check together with the sizes
        /// recorded at the start of the run.
        /// </summary>
        public common_download_check.Down_Setting down_setting = new common_download_check.Down_Setting();
    }

    /// <summary>
    /// 並列コピーの設定と実行状況
    /// </summary>
    class Parallel_Copy_Info
    {
        public bool read_write_para;
        public bool para_limit;
        public int para_thread;
        public long buf_size;
        public int max_count;
        public int usable_mem_par;
        public ulong before_available_mem;
        public ulong before_total_mem;
        // A running copy may hold twice its buffer (the read and the write buffer).
        public long mem_multiple = 2;
        public int exec_count = 0;
    }

    /// <summary>
    /// 非同期コピー1件の残りサイズ
    /// </summary>
    class Async_Copy_Info
    {
        public long src_size;
        public long remain_size;

        /// <summary>
        /// remain_size starts from the fileLength argument and is kept separate from src_size.
        /// </summary>
        public Async_Copy_Info(long src_size, long fileLength)
        {
            this.src_size = src_size;
            this.remain_size = fileLength;
        }
    }

    /// <summary>
    /// 実行パラメータの共通部分
    /// </summary>
    class Base_Param : IDisposable
    {
        public BackupDefinitions.proc_kind proc_kind;
        public BackupDefinitions.Action_Kind act_kind;
        public BackupDefinitions.Copy_Kind copy_kind;
        public bool disp_flg;
        public bool disp_detail_flg;
        public bool same_partition;
        public bool err_disp_delay;
        public Comp_Setting comp_setting;
        public Out_Side_Setting out_setting;
        public Parallel_Copy_Info parallel_info;

        /// <summary>
        /// Protected, so only Backup_Param and Part_Backup_Param create parameters. The setting
        /// objects are classes and are stored by reference, so the worker sees the same instances
        /// as the caller.
        /// </summary>
        protected Base_Param(BackupDefinitions.proc_kind proc_kind, BackupDefinitions.Action_Kind act_kind, BackupDefinitions.Copy_Kind copy_kind,
                             bool disp_flg, bool disp_detail_flg, bool same_partition, Comp_Setting comp_setting,
                             Out_Side_Setting out_setting, Parallel_Copy_Info parallel_info, bool err_disp_delay)
        {
            this.proc_kind = proc_kind;
            this.act_kind = act_kind;
            this.copy_kind = copy_kind;
            this.disp_flg = disp_flg;
            this.disp_detail_flg = disp_detail_flg;
            this.same_partition = same_partition;
            this.comp_setting = comp_setting;
            this.out_setting = out_setting;
            this.parallel_info = parallel_info;
            this.err_disp_delay = err_disp_delay;
        }

        /// <summary>
        /// Empty by default so any parameter object can be disposed the same way; Part_Backup_Param
        /// overrides it.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// バックアップ・比較（backgroundWorker1）のパラメータ
    /// </summary>
    class Backup_Param : Base_Param
    {
        public string src_path;
        public string dest_path;
        /// <summary>
        /// When true, back and del runs act on each difference as it is found; when false they only
        /// list. comp_backup_proc treats any parameter that is not a Backup_Param as direct.
        /// </summary>
        public bool direct_flg;

        public Backup_Param(string src_path, string dest_path, BackupDefinitions.proc_kind proc_kind, BackupDefinitions.Action_Kind act_kind,
                            BackupDefinitions.Copy_Kind copy_kind, bool disp_flg, bool disp_detail_flg, bool direct_flg, bool same_partition,
                            Comp_Setting comp_setting, Out_Side_Setting out_setting, Parallel_Copy_Info parallel_info, bool err_disp_delay)
            : base(proc_kind, act_kind, copy_kind, disp_flg, disp_detail_flg, same_partition, comp_setting, out_setting, parallel_info, err_disp_delay)
        {
            this.src_path = src_path;
            this.dest_path = dest_path;
            this.direct_flg = direct_flg;
        }
    }

    /// <summary>
    /// 部分実行（backgroundWorker2）のパラメータ。実行リストは呼び出し側が消すので複製して持つ。
    /// </summary>
    class Part_Backup_Param : Base_Param
    {
        public List<int> backup_exec_list;
        public bool outside_exec;

        public Part_Backup_Param(List<int> backup_exec_list, BackupDefinitions.proc_kind proc_kind, BackupDefinitions.Action_Kind act_kind,
                                 BackupDefinitions.Copy_Kind copy_kind, bool outside_exec, bool disp_flg, bool disp_detail_flg, bool same_partition,
                                 Comp_Setting comp_setting, Out_Side_Setting out_setting, Parallel_Copy_Info parallel_info, bool err_disp_delay)
            : base(proc_kind, act_kind, copy_kind, disp_flg, disp_detail_flg, same_partition, comp_setting, out_setting, parallel_info, err_disp_delay)
        {
            // Copying means the caller can clear its own list while the worker runs. A null list
            // throws ArgumentNullException here.
            this.backup_exec_list = new List<int>(backup_exec_list);
            this.outside_exec = outside_exec;
        }

        public override void Dispose()
        {
            // Clears only the worker's private copy, never the caller's list.
            backup_exec_list.Clear();
        }
    }

    /// <summary>
    /// 定期バックアップの確認待ち項目
    /// </summary>
    class regularly_item
    {
        public ListViewItem item;
        public int item_index;

        public regularly_item(ListViewItem item, int item_index)
        {
            this.item = item;
            this.item_index = item_index;
        }
    }

    /// <summary>
    /// 結果一覧の列ソート。同じ列をもう一度指定すると逆順になる。
    /// </summary>
    class ListViewItemComparer : IComparer
    {
        private int column = 0;
        private int order = 1;

        public int Column
        {
            get { return column; }
            set
            {
                // Example: column 0 with order 1. Setting Column to 0 gives order -1. Setting it
                // to 2 then gives 1, and setting 2 again gives -1.
                order = (value == column) ? -order : 1;
                column = value;
            }
        }

        public int Compare(object x, object y)
        {
            ListViewItem item_x = (ListViewItem)x;
            ListViewItem item_y = (ListViewItem)y;
            // A row with fewer subitems than the column index sorts as an empty string, so it
            // comes first in ascending order.
            string str_x = column < item_x.SubItems.Count ? item_x.SubItems[column].Text : string.Empty;
            string str_y = column < item_y.SubItems.Count ? item_y.SubItems[column].Text : string.Empty;
            // Columns are compared as text, so numeric columns sort by characters: "10" comes
            // before "9".
            return order * string.Compare(str_x, str_y, StringComparison.CurrentCulture);
        }
    }
}
