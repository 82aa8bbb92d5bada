/*
 * Identifies drives either by physical-disk serial plus partition index or by volume label, so a
 * stored path can be mapped to wherever that drive is mounted now. get_serial_and_partition asks
 * WMI for the disk behind a logical drive and returns false where WMI is unavailable.
 * drive_path_change scans the ready drives for the stored identity and moves the path onto the
 * matching root. get_drive and under_root pick the drive that contains a path by the longest
 * matching mount root. Stored serial identifiers join serial and partition with '#', and
 * serial_partition_split separates them again.
 */
using System;
using System.IO;
using System.Management;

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
        /// <summary>
        /// Index i here is the display string for ID_Kind value i, and get_id_kind depends on that
        /// order.
        /// </summary>
        public static string[] ID_Kind_str = new string[] { "", "シリアル番号", "ボリュームラベル" };

        //========================================================
        // 識別方法の文字列から識別方法を取得（不明はnon）
        //========================================================
        public static ID_Kind get_id_kind(string str)
        {
            // An unknown string gives -1 and maps to non; the empty string is index 0, which is
            // non too.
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
                // A path that lies on no drive returns false, with both outs left false.
                DriveInfo drive1 = get_drive(path1);
                DriveInfo drive2 = get_drive(path2);
                if (null == drive1 || null == drive2)
                {
                    return false;
                }
                same_partition = drive1.Name == drive2.Name;
                // 物理ディスクはシリアル番号で判定。取れない場合（Mono等）はパーティションで判定
                string serial1, serial2, partition;
                // Same drive means the same disk serial when WMI gives serials for both; otherwise
                // it falls back to same partition. The partition out is written twice and not
                // used.
                same_drive = get_serial_and_partition(drive1.Name, out serial1, out partition) && get_serial_and_partition(drive2.Name, out serial2, out partition)
                             ? serial1 == serial2 : same_partition;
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
            // With nested mounts several roots can contain a path, and the longest one wins.
            // Example: on Mono, / and /media/usb both contain /media/usb/a, so /media/usb is
            // chosen. Returns null when no root contains the path.
            string full = Path.GetFullPath(path);
            DriveInfo ret = null;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                string root = drive.RootDirectory.FullName;
                if (under_root(full, root) && (null == ret || ret.RootDirectory.FullName.Length < root.Length))
                {
                    ret = drive;
                }
            }
            return ret;
        }

        // シリアル番号とパーティションの区切り
        private const char serial_partition_sep = '#';

        //========================================================
        // 識別情報をシリアル番号とパーティションに分割
        // （シリアル番号以外は識別情報をそのまま返す）
        //========================================================
        public static void serial_partition_split(ID_Kind kind, string str, out string serial, out string partition)
        {
            // Null becomes empty. LastIndexOf splits at the last '#'. Example: 'ABC#2' with serial
            // gives serial 'ABC' and partition '2'; with volume the whole string stays in serial
            // and partition stays empty.
            serial = str ?? string.Empty;
            partition = string.Empty;
            int index = serial.LastIndexOf(serial_partition_sep);
            if (ID_Kind.serial == kind && index >= 0)
            {
                partition = serial.Substring(index + 1);
                serial = serial.Substring(0, index);
            }
        }

        public static string serial_partition_join(string serial, string partition)
        {
            // Inverse of serial_partition_split for the serial kind.
            return serial + serial_partition_sep + partition;
        }

        //========================================================
        // ドライブ（例：C:\）の物理ディスクのシリアル番号とパーティション番号をWMIで取得
        // （WMIがない環境（Mono）、取得できない場合はfalse：シリアル番号なし）
        //========================================================
        public static bool get_serial_and_partition(string root, out string serial, out string partition)
        {
            serial = string.Empty;
            partition = string.Empty;
            try
            {
                // The WMI DeviceID has no trailing separator, so 'C:\' becomes 'C:'.
                string disk_id = root.TrimEnd(Path.DirectorySeparatorChar);
                foreach (ManagementObject part in new ManagementObjectSearcher("ASSOCIATORS OF {Win32_LogicalDisk.DeviceID='" + disk_id + "'} WHERE AssocClass = Win32_LogicalDiskToPartition").Get())
                {
                    // Only the first disk of the first partition found is used, and its result
                    // returns at once.
                    foreach (ManagementObject disk in new ManagementObjectSearcher("ASSOCIATORS OF {Win32_DiskPartition.DeviceID='" + part["DeviceID"] + "'} WHERE AssocClass = Win32_DiskDriveToDiskPartition").Get())
                    {
                        serial = Convert.ToString(disk["SerialNumber"]).Trim();
                        partition = Convert.ToString(part["Index"]);
                        // An empty serial counts as failure even though WMI answered.
                        return serial != string.Empty;
                    }
                }
            }
            catch
            {
                serial = string.Empty;
                partition = string.Empty;
            }
            return false;
        }

        //========================================================
        // 識別情報のドライブがあるか
        //========================================================
        public static bool drive_exists(ID_Kind kind, string path, string id, string partition)
        {
            return null != drive_path_change(kind, path, id, partition);
        }

        //========================================================
        // 識別情報のドライブが今ある場所のパスに変換（ドライブがなければnull）
        // 例：ボリュームラベル「BACKUP」がE:からF:に変わった場合、E:\data → F:\data
        // （Monoではボリュームラベルはマウント先（例：/media/usb）になる）
        //========================================================
        public static string drive_path_change(ID_Kind kind, string path, string id, string partition)
        {
            try
            {
                string full = Path.GetFullPath(path);
                // non has no identity to look up, so the path is kept if its root exists and null
                // is returned otherwise.
                if (ID_Kind.non == kind)
                {
                    return Directory.Exists(Path.GetPathRoot(full)) ? full : null;
                }
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    // Drives that are not ready are skipped before their label or root is read.
                    if (!drive.IsReady)
                    {
                        continue;
                    }
                    string root = drive.RootDirectory.FullName;
                    string serial, part;
                    // volume compares the label; serial needs both the serial and the partition
                    // index to match the stored values.
                    if (ID_Kind.volume == kind ? drive.VolumeLabel == id
                                               : get_serial_and_partition(root, out serial, out part) && serial == id && part == partition)
                    {
                        // A path already on this drive is returned unchanged; otherwise its root
                        // part is replaced by this drive's root, as in the E:\data to F:\data
                        // example.
                        if (under_root(full, root))
                        {
                            return full;
                        }
                        return Path.Combine(root, full.Substring(Path.GetPathRoot(full).Length));
                    }
                }
            }
            catch
            {
            }
            // Any exception, or no matching drive, gives null, which drive_exists reports as
            // false.
            return null;
        }

        // パスがルート（マウント先）の下にあるか
        private static bool under_root(string full, string root)
        {
            // Adding a separator to both sides makes the test match whole path segments. Example:
            // root /media/usb matches /media/usb/a but not /media/usbx, since /media/usbx/ does
            // not start with /media/usb/. Case is ignored.
            string root_sep = root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;
            return full.Equals(root, StringComparison.OrdinalIgnoreCase) || (full + Path.DirectorySeparatorChar).StartsWith(root_sep, StringComparison.OrdinalIgnoreCase);
        }
	}
}
