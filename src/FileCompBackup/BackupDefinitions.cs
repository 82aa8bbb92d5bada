/*
 * Holds the shared enums, label tables and flag constants for comparison, backup, fast-copy and
 * scheduled jobs, as static members only, with no methods or instance state. Most enums have a
 * string array beside them whose entries line up by position, so each enum value's integer equals
 * the index of its label. Every change to an enum or its array has to keep the pair the same
 * length and order.
 */
using System.Windows.Forms;


namespace FileCompBackup
{
    class BackupDefinitions
    {
        /// <summary>
        /// Values run 0 to 17 in declared order and match disp_str index for index: delFile is 5
        /// and disp_str[5] is "del F". A new member needs its text inserted at the same position in
        /// disp_str.
        /// </summary>
        public enum disp_kind
        {
            non,
            newFile,
            chengeFile,
            newDir,
            chengeDir,
            delFile,
            delDir,
            outSide,
            attFile,
            attDir,
            matchFile,
            verifyFile,
            info_delay,
            info_err,
            move_del_err,
            dest_del_err,
            access_err,
            err
        }
        public static string[] disp_str = new string[] { "", "new F", "chg F", "new D", "chg_D", "del F", "del D", "*", "att_F", "att_D", "match_F", "verify_F", "info_delay", "info_err", "move_del_err","dest_del_err","access_err", "err" };
        /// <summary>
        /// There are eleven values, 0 to 10, each matched by position in proc_kind_str. For
        /// example, comp_rev is 10, the last label.
        /// </summary>
        public enum proc_kind
        {
            non,
            comp,
            back,
            fast_copy,
            regularly_back,
            regularly_fast_copy,
            select_back,
            after_back,
            del,
            regularly_del,
            comp_rev
        }

        public static string[] proc_kind_str = new string[] { "未設定", "比較", "バックアップ", "高速コピー", "定期バックアップ", "定期高速コピー", "部分バックアップ", "比較後のバックアップ", "削除","削除（定期）","比較（逆方向）" };

        /// <summary>
        /// The values are 0 to 3 in declared order, so reordering the members renumbers every later
        /// one.
        /// </summary>
        public enum column_index
        {
            kind,
            path,
            diff_info,
            err_info
        }

        /// <summary>
        /// The three values pair by position with the three entries of timing_str.
        /// </summary>
        public enum timing//タイミング
        {
            cycle,
            startup,
            perceive
        }

        public static string[] timing_str = new string[] { "周期", "起動後", "認識時" };
        /// <summary>
        /// The opening and closing bracket characters are kept as two separate constants.
        /// </summary>
        public static string timing_start = "【";
        public static string timing_end = "】";


        /// <summary>
        /// non is 0 and its label in Action_str is the empty string, so an unset value has blank
        /// text.
        /// </summary>
        public enum Action_Kind//バックアップ時の動作区分
        {
            non,
            copy_only,
            copy_del,
            move_only,
            move_del
        }
        public static string[] Action_str = new string[] { "", "コピーのみ", "コピー＆削除", "移動のみ", "移動＆削除" };

        public enum Copy_Kind//バックアップ時の動作区分
        {
            non,
            normal,
            windows_add_dialog,
            windows_non_dialog,
            parallel_copy
        }
        public static string[] Copy_Kind_str = new string[] { "", "通常コピー", "Windows標準（有）", "Windows標準（無）", "並列コピー" };

        /// <summary>
        /// There are eleven values, 0 to 10, and inserting a member shifts the number of every
        /// member after it.
        /// </summary>
        public enum regularly_column//定期バックアップ・定期高速コピーリストビュー列
        {
            src,
            dest,
            timing,
            action,
            ack,
            next_time,
            src_id_kind,
            src_id,
            dest_id_kind,
            dest_id,
            copy_kind
        }


        /// <summary>
        /// The numbers are explicit, so they don't depend on order: only err is negative, and
        /// success is zero.
        /// </summary>
        public enum result_kind//バックアップ、高速コピー結果種別
        {
            err = -1,
            success = 0,
            cancel = 1
        }

        public enum regularly_state//定期機能状態
        {
            stop,
            start
        }

        //定期バックアップ定期高速コピー状態
        public static string[] regularly_state_str = new string[] { "停止中", "起動中" };

        /// <summary>
        /// The blank line doesn't affect numbering: cancel is 5 and next_time_str[5] is its label,
        /// and err is 7, the last entry.
        /// </summary>
        public enum next_time
        {
            backup_exec,
            backup_wait,
            backup_comp_cycle,
            backup_comp,
            perceive_wait,

            cancel,
            msg_check,
            err
        }
        public static string[] next_time_str = new string[] { "バックアップ中", "実行待ち", "済み（周期）", "済み", "接続待ち", "キャンセル", "確認待ち","失敗" };

        /// <summary>
        /// Each unit has a minute count at the same index in unit_time_int: hour is 60, day is 1440
        /// (24 × 60), week is 10080 and month is 43200 (30 days). For example, 2 days come to 2 ×
        /// 1440 = 2880 minutes.
        /// </summary>
        public enum unit_time
        {
            min,
            hour,
            day,
            week,
            month
        }

        //バックアッ、定期バックアップ時の同期時差単位
        public static string[] unit_time_str = new string[] { "分", "時", "日", "週", "月" };

        //バックアッ、定期バックアップ時の同期時差単位（定義値）
        public static int[] unit_time_int = new int[] { 1, 60, 1440, 10080, 43200 };

        /// <summary>
        /// Each constant is a distinct single bit, so they combine with bitwise OR: hidden |
        /// readonly gives 0x05, and out_kind_non (0) means no bit is set.
        /// </summary>
        public const byte out_kind_non = 0x00;
        public const byte out_kind_hidden = 0x01;
        public const byte out_kind_system = 0x02;
        public const byte out_kind_readonly = 0x04;
        public const byte out_kind_file = 0x08;
        public const byte out_kind_down = 0x10;

        public const string wild_card = "*";

        public const string action_del = "削除有り";

        /// <summary>
        /// These are the two text values for the on and off states of the same setting.
        /// </summary>
        public const string ack_str = "有り";
        public const string not_ack_str = "無し";
    }
}
