using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace JALSAZO_Common
{
	public class common_save
	{
        // 直近の保存・読み込みでのエラー内容
        public static string err_msg = string.Empty;

        public static void Clear()
        {
            throw new NotImplementedException();
        }

        public static void set_control_setting(RadioButton control, string caption = null)
        {
            throw new NotImplementedException();
        }

        public static void set_control_setting(CheckBox control, string caption = null)
        {
            throw new NotImplementedException();
        }

        public static void set_control_setting(TextBox control, string caption = null)
        {
            throw new NotImplementedException();
        }

        public static void set_control_setting(NumericUpDown control, string caption = null)
        {
            throw new NotImplementedException();
        }

        public static void set_control_setting(ListBox control, string caption = null)
        {
            throw new NotImplementedException();
        }

        public static void set_control_setting(ComboBox control, string caption = null)
        {
            throw new NotImplementedException();
        }

        public static void set_control_setting(ListView control, string caption = null, string column_caption = null, List<int> not_conf_sub_item_indexes = null)
        {
            throw new NotImplementedException();
        }

        public static bool save_proc(string conf_file, Encoding encode, string temporary_dir, bool backup_flg, List<string> header)
        {
            throw new NotImplementedException();
        }

        public static bool update_proc(string conf_file, Encoding encode, string temporary_dir, bool backup_flg)
        {
            throw new NotImplementedException();
        }
	}
}
