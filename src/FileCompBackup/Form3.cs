using System;
using System.Windows.Forms;

namespace FileCompBackup
{
    /// <summary>
    /// 定期バックアップのドライブ識別情報の編集画面
    /// </summary>
    public partial class Form3 : Form
    {
        public Form3(ListViewItem item, bool src_flg)
        {
            throw new NotImplementedException();
        }
    }
}
