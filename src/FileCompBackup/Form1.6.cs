using System;
using System.ComponentModel;
using System.IO;
using JALSAZO_Common;

namespace FileCompBackup
{
    public partial class Form1
    {
        private bool comp_backup_proc(BackgroundWorker bgWorker, DoWorkEventArgs e, Base_Param para, string src, string dest,
                                      BackupDefinitions.proc_kind kind, int result_index, bool disp_flg, bool disp_detail_flg, ref bool done_flg)
        {
            throw new NotImplementedException();
        }

        private bool outside_check_proc(BackgroundWorker bgWorker, Base_Param para, BackupDefinitions.disp_kind kind,
                                        DirectoryInfo source, DirectoryInfo destination, bool disp_flg, int result_index)
        {
            throw new NotImplementedException();
        }

        private bool outside_check_proc(BackgroundWorker bgWorker, Base_Param para, BackupDefinitions.disp_kind kind,
                                        FileInfo source, FileInfo destination, bool disp_flg, int result_index)
        {
            throw new NotImplementedException();
        }

        private void disp_value_up(BackgroundWorker bgWorker, string path, bool disp_flg, int result_index, bool disp_detail_flg)
        {
            throw new NotImplementedException();
        }

        private bool dir_del(BackgroundWorker bgWorker, DoWorkEventArgs e, Base_Param para, DirectoryInfo source, bool disp_flg, int result_index)
        {
            throw new NotImplementedException();
        }
    }
}
