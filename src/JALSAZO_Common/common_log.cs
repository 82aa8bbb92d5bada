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
	}
}
