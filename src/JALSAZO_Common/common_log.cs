/*
 * Holds the log settings that log_start stores, and decides what happens to an existing log file
 * when a new one starts. The log_start overload saves the encoding and Backup_Param in statics
 * before delegating, so old_log_keep, which reads log_backup_param, works with the values from the
 * latest start. old_log_keep chooses between a plain suffix rename, deletion, and a dated or
 * numbered rename with pruning, and builds every name through old_log_name.
 */
using System;
using System.IO;
using System.Text;

namespace JALSAZO_Common
{
	public partial class common_log
	{
        // ログファイルのエンコードと旧ログの残し方（log_startで指定）
        public static Encoding log_encode = null;
        public static common_file.Backup_Param log_backup_param = null;

        //=====================================================================
        // ログファイルを開いているか
        //=====================================================================
        public static bool log_execed()
        {
            return null != log_writer;
        }

        public static string get_log_file_name()
        {
            return log_file_name;
        }

        public static void set_log_file_name(string file_name)
        {
            log_file_name = file_name;
        }

        //=====================================================================
        // ログ開始（エンコードと旧ログの残し方を指定）
        //=====================================================================
        public static bool log_start(log_start_kind kind, string new_file_name, Encoding encode, common_file.Backup_Param param)
        {
            log_encode = encode;
            log_backup_param = param;
            return log_start((int)kind, new_file_name);
        }

        //=====================================================================
        // 旧ログファイルを残す（log_file_backupから）
        //   Backup_Paramなし：「_old」を付けた1つ
        //   backup_flg=false：残さない（削除）
        //   それ以外：付け加える文字列（空なら「_old」）と日時をadd_placeの位置に付ける。
        //   同名があればnumber_flgで「(連番)」を付け、なければ上書き。日時付きは新しい
        //   ものからdate_max個だけ残す（0：無制限）
        //=====================================================================
        private static void old_log_keep(string fullname)
        {
            common_file.Backup_Param param = log_backup_param;
            if (null == param)
            {
                common_file.file_rename(fullname, fullname + common.backup_extension);
                return;
            }
            if (!param.backup_flg)
            {
                File.Delete(fullname);
                return;
            }
            // A null or empty add_str falls back to common.backup_extension, the same suffix used
            // when no Backup_Param was given at all.
            string add_str = string.IsNullOrEmpty(param.add_str) ? common.backup_extension : param.add_str;
            string date_str = param.date_flg ? DateTime.Now.ToString("yyyyMMddHHmmss") : string.Empty;
            string old_name = old_log_name(fullname, param.add_place, add_str + date_str);
            // Example: for err.log with file_name_rear, "_bk" and dates off, an existing
            // err_bk.log leads to err_bk(1).log, then err_bk(2).log, stopping at the first free
            // name.
            for (int i = 1; param.number_flg && File.Exists(old_name); i++)
            {
                old_name = old_log_name(fullname, param.add_place, add_str + date_str + "(" + i + ")");
            }
            common_file.file_rename(fullname, old_name);

            // The search pattern puts "*" where the date goes, so err.log with file_name_rear and
            // "_old" matches err_old*.log. Because yyyyMMddHHmmss sorts ordinally in time order,
            // the oldest names come first. Example: 5 matches with date_max 3 delete the first 2,
            // and the file just renamed is one of the 5 counted.
            if (param.date_flg && 0 < param.date_max)
            {
                string[] files = Directory.GetFiles(Path.GetDirectoryName(fullname),
                                                    Path.GetFileName(old_log_name(fullname, param.add_place, add_str + "*")));
                Array.Sort(files, StringComparer.Ordinal);
                for (int i = 0; i < files.Length - param.date_max; i++)
                {
                    File.Delete(files[i]);
                }
            }
        }

        // 付け加える位置（拡張子の後ろ・ファイル名の前・ファイル名の後ろ）に文字列を付けた名前
        private static string old_log_name(string fullname, common_file.Add_Place_Kind add_place, string add)
        {
            string dir = Path.GetDirectoryName(fullname);
            string name = Path.GetFileName(fullname);
            if (common_file.Add_Place_Kind.file_name_flont == add_place)
            {
                return Path.Combine(dir, add + name);
            }
            if (common_file.Add_Place_Kind.file_name_rear == add_place)
            {
                // Only the last extension is split off: a.b.log becomes a.b + add + .log, and a
                // name with no extension simply gets add at its end.
                return Path.Combine(dir, Path.GetFileNameWithoutExtension(name) + add + Path.GetExtension(name));
            }
            return fullname + add;
        }
	}
}
