/*
 * Decides whether a file looks like it is still being downloaded, by name pattern, by size change
 * since a recorded start, or both, as chosen in a Down_Setting.
 */
using System.Collections.Generic;
using System.IO;

namespace JALSAZO_Common
{
	public class common_download_check
	{
        //====================================================
        // 開始時のファイルサイズ
        //====================================================
        public class FileSizeData
        {
            public string path;
            public long size;

            public FileSizeData(string path, long size)
            {
                this.path = path;
                this.size = size;
            }
        }

        //====================================================
        // ダウンロード中判定の設定
        //====================================================
        public class Down_Setting
        {
            public bool size_check;                                 // サイズ変化で判定
            public bool name_check;                                 // ファイル名で判定
            public List<string> name_list = new List<string>();     // ダウンロード中のファイル名（ワイルドカード可）
        }

        //====================================================
        // ダウンロード中のファイルか
        //   name_check：名前が name_list のどれかに合う（対象外ファイル名と同じく common.wild_name_match）
        //   size_check：今のサイズが開始時に記録したサイズ（start_size：パス→サイズ）と違う。
        //               記録の無いファイル（開始後にできたもの）はサイズでは判定しない
        //====================================================
        public static bool down_check(FileInfo file, Down_Setting setting, Dictionary<string, long> start_size)
        {
            // A name match returns true at once, without the size check.
            if (setting.name_check)
            {
                foreach (string pattern in setting.name_list)
                {
                    if (common.wild_name_match(file.Name, pattern))
                    {
                        return true;
                    }
                }
            }
            long size;
            // A null dictionary, or a file with no recorded size such as one created later, skips
            // the size check and yields false.
            if (setting.size_check && null != start_size && start_size.TryGetValue(file.FullName, out size))
            {
                // Refresh rereads the file from disk so Length is current, and a file deleted
                // since then yields false. Example: recorded 1000, now 1500, gives true.
                file.Refresh();
                return file.Exists && file.Length != size;
            }
            return false;
        }
	}
}
