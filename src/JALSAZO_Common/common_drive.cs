using System;
using System.IO;

namespace JALSAZO_Common
{
	public class common_drive
	{
        // ドライブの識別方法（ID_Kind_strと同じ並び）
        public enum ID_Kind
        {
            non,
            serial,
            volume
        }
        public static string[] ID_Kind_str = new string[] { "", "シリアル番号", "ボリュームラベル" };

        //========================================================
        // 識別方法の文字列から識別方法を取得（不明はnon）
        //========================================================
        public static ID_Kind get_id_kind(string str)
        {
            int index = Array.IndexOf(ID_Kind_str, str);
            return index < 0 ? ID_Kind.non : (ID_Kind)index;
        }

        //========================================================
        // 2つのパスが同じドライブ、同じパーティションにあるか
        // （戻り値false：判定できなかった）
        //========================================================
        public static bool same_drive_partition_check(string path1, string path2, out bool same_drive, out bool same_partition)
        {
            same_drive = false;
            same_partition = false;
            try
            {
                DriveInfo drive1 = get_drive(path1);
                DriveInfo drive2 = get_drive(path2);
                if (null == drive1 || null == drive2)
                {
                    return false;
                }
                same_partition = drive1.Name == drive2.Name;
                // 物理ディスクの判定にはシリアル番号が要る。取れない場合はパーティションで判定
                same_drive = same_partition;
                return true;
            }
            catch
            {
                return false;
            }
        }

        // パスを含むドライブ（マウント先が最も長く一致するもの）
        internal static DriveInfo get_drive(string path)
        {
            string full = Path.GetFullPath(path);
            DriveInfo ret = null;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                string root = drive.RootDirectory.FullName;
                string root_sep = root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;
                if ((full.Equals(root, StringComparison.OrdinalIgnoreCase) || (full + Path.DirectorySeparatorChar).StartsWith(root_sep, StringComparison.OrdinalIgnoreCase))
                    && (null == ret || ret.RootDirectory.FullName.Length < root.Length))
                {
                    ret = drive;
                }
            }
            return ret;
        }

        public static void serial_partition_split(ID_Kind kind, string str, out string serial, out string partition)
        {
            throw new NotImplementedException();
        }

        public static string serial_partition_join(string serial, string partition)
        {
            throw new NotImplementedException();
        }

        public static bool get_serial_and_partition(string root, out string serial, out string partition)
        {
            throw new NotImplementedException();
        }

        public static bool drive_exists(ID_Kind kind, string path, string id, string partition)
        {
            throw new NotImplementedException();
        }

        public static string drive_path_change(ID_Kind kind, string path, string id, string partition)
        {
            throw new NotImplementedException();
        }
	}
}
