using System;
using System.Text;
using System.Windows.Forms;

namespace FileCompBackup
{
    /// <summary>
    /// テキストファイル比較画面
    /// </summary>
    public partial class FormFileCompOpen : Form
    {
        public FormFileCompOpen()
        {
            this.Text = "ファイル比較";
        }

        public void comp_disp(string path1, Encoding encode1, string path2, Encoding encode2, bool disp_flg)
        {
            throw new NotImplementedException();
        }

        public void add_disp_path(string path)
        {
            throw new NotImplementedException();
        }
    }
}
