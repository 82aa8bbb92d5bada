using System.Collections.Generic;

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
	}
}
